/*
 * Shows a single icon from a fixed set of Image components, chosen by a category string, a unit
 * type and a code. Start and every setImage call first disable all images, so at most one stays
 * enabled. A combination with no match leaves them all hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvUiItem : MonoBehaviour
{
    public Image img_Car01_a;
    public Image img_Car01_b;
    public Image img_Car01_c;
    public Image img_Car01_d;
    public Image img_Car01_e;
    public Image img_Flag01_a;
    public Image img_Loot01_a;

    // Use this for initialization
	void Start()
    {
        hideAllImages();
	}

    /// <summary>
    /// Only the "unit" category is handled. For LAND_MOBILE, codes 1 to 5 map to img_Car01_a to
    /// img_Car01_e, and FLAG and LOOT accept code 1 only. For example, ("unit", LAND_MOBILE, 3)
    /// enables img_Car01_c alone.
    /// </summary>
    public void setImage(string _Type, int _UnitTypeId, int _Code)
    {
        hideAllImages();

        if (_Type == "unit")
        {
            if (_UnitTypeId == UnitTypes.LAND_MOBILE)
            {
                if (_Code == 1)
                {
                    img_Car01_a.enabled = true;
                }

                if (_Code == 2)
                {
                    img_Car01_b.enabled = true;
                }

                if (_Code == 3)
                {
                    img_Car01_c.enabled = true;
                }

                if (_Code == 4)
                {
                   img_Car01_d.enabled = true;
                }

                if (_Code == 5)
                {
                    img_Car01_e.enabled = true;
                }
            }

            if (_UnitTypeId == UnitTypes.FLAG)
            {
                if (_Code == 1)
                {
                    img_Flag01_a.enabled = true;
                }
            }

            if (_UnitTypeId == UnitTypes.LOOT)
            {
                if (_Code == 1)
                {
                    img_Loot01_a.enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Disables all seven images. setImage relies on this to leave only one visible, and each field
    /// must be assigned.
    /// </summary>
    public void hideAllImages()
    {
        img_Car01_a.enabled = false;
        img_Car01_b.enabled = false;
        img_Car01_c.enabled = false;
        img_Car01_d.enabled = false;
        img_Car01_e.enabled = false;
        img_Flag01_a.enabled = false;
        img_Loot01_a.enabled = false;
    }
}

/*
 * Drives the in-game HUD. initcomp links this component to the core object and a target marker,
 * hides the popup panels, shows the loading panel and initialises the mini map, full map and
 * indicator. When tickComp is called, it hides the timed missile/text popup and reopens the
 * indicator after a delay. Both checks compare timestamps taken from scrCore.ccvSecond using
 * scrCore.getSecodDif. The other methods copy values from scrCore and its aiCore into text fields.
 * They also fill the two unit-info panels from the mbvStUnit on goSource or goTarget.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvUi : MonoBehaviour
{
    public GameObject goCore;
    public GameObject goSource;
    public GameObject goTarget;
    public GameObject goSelect;
    public GameObject goTargetPoint;

    /// <summary>
    /// Only assigned in initcomp, so initcomp must run before any method that reads scrCore or the
    /// panel scripts, or those calls hit a null reference.
    /// </summary>
    private mbvCore     scrCore;
    private mbvStUnit   scrStUnit;
   
    /// <summary>
    /// Timestamps from scrCore.ccvSecond taken when a popup opens; tickComp measures elapsed time
    /// from tmcMissileShow.
    /// </summary>
    public long tmcMissileShow;
    public long tmcToolTip1Show;

    //In Game
    public GameObject pnlReserve;
    public GameObject pnlLoading;
    public GameObject pnlMissileInfo;
    public Text txtMissileInfo;
    public GameObject pnlMoney1;
    
    public Text txtMoney1;
    public GameObject pnlMarket;
    public mbvMarket scrMarket;
    public GameObject pnlGameOver;
    public mbvGameOver scrGameOver;

    public GameObject pnlIndicator;
    public mbvIndicator scrIndicator;


    public GameObject pnlUnitInfo1;
    public Text txtHealthInfo1;
    public Image imgPercentFront1;
    public Image imgItemInfo1;

    public GameObject pnlUnitInfo2;
    public Text txtHealthInfo2;
    public Image imgPercentFront2;
    public Image imgItemInfo2;

    public GameObject pnlMiniMap;
    public mbvMiniMap scrMiniMap;

    public GameObject pnlMap;
    public mbvMap scrMap;

    public GameObject pnlToolTip1;
    public Image imgArrow1;
    public Text txtToolTip1;
    private Vector2 vecPosToolTip1 = new Vector2(0, 0);

    void Start()
    {
      
    }

    public void initcomp(GameObject _goCore, GameObject _goTargetPoint)
    {
        goCore = _goCore;
        goTargetPoint = _goTargetPoint;
        // Shrinks the target marker to half size on each axis.
        goTargetPoint.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);

        scrCore = goCore.GetComponent<mbvCore>();
        scrMarket = pnlMarket.GetComponent<mbvMarket>();
        scrGameOver = pnlGameOver.GetComponent<mbvGameOver>();

     
        // All popups start hidden and the loading panel visible until hideLoading is called.
        pnlReserve.SetActive(false);
        pnlMarket.SetActive(false);
        pnlGameOver.SetActive(false);
        pnlMissileInfo.SetActive(false);
        pnlToolTip1.SetActive(false);
        pnlMap.SetActive(false);
        pnlIndicator.SetActive(false);

        pnlLoading.SetActive(true);

        scrMiniMap = pnlMiniMap.GetComponent<mbvMiniMap>();
        scrMiniMap.initComp();

        scrMap = pnlMap.GetComponent<mbvMap>();
        scrMap.initComp();

        scrIndicator = pnlIndicator.GetComponent<mbvIndicator>();
        scrIndicator.initComp();
    }

    /// <summary>
    /// The goSource parameter shadows the goSource field, so this does not change the object
    /// refreshUnitInfo1 reads.
    /// </summary>
    public void showUnitDetail(GameObject goSource)
    {
        // Selection only works in test mode. The selection and name label are cleared first, so
        // clicking something that is not a unit deselects it.
        if (scrCore.isTest)
        {
            goSelect = null;
            scrCore.txtSU_UnitName.text = string.Empty;

            if (scrCore.isUnit(goSource))
            {

                goSelect = goSource;
                scrStUnit = goSelect.GetComponent<mbvStUnit>();

                scrCore.cvsSelUnit.enabled = true;

                scrCore.txtSU_UnitName.text = goSelect.name;
            }
        }
    }

    public void showMissileInfo(int _count)
    {
        pnlMissileInfo.SetActive(true);
        // Fills the "{0}" placeholder of the localized "Mis-Left" text with the count; a count of
        // 3 puts "3" in its place.
        txtMissileInfo.text = LangTexts.getLangText("Mis-Left").Replace("{0}", string.Empty + _count);
        // Starts the three-second display window that tickComp checks.
        tmcMissileShow = scrCore.ccvSecond;
    }

    /// <summary>
    /// Reuses the missile popup for arbitrary text, with the same timed hide.
    /// </summary>
    public void showText(string _Text)
    {
        pnlMissileInfo.SetActive(true);
        txtMissileInfo.text = _Text;
        tmcMissileShow = scrCore.ccvSecond;
    }



    /// <summary>
    /// Positions the tooltip by screen percentage. Any type or id not handled below keeps ratio
    /// (0,0) and the default arrow offset of -35 with no rotation.
    /// </summary>
    public void showToolTip1(int _Type, int _Id, string _Text)
    {
        txtToolTip1.text = _Text;

        pnlToolTip1.SetActive(true);
        tmcToolTip1Show = scrCore.ccvSecond;

        int direction = 0;
        int addY = -35;

        float ratX = 0;
        float ratY = 0;

        // Type 1 sits near the top-left at 10%/15%. Its arrow is turned 180 degrees and moved to
        // +35, so it appears on the other side of the panel.
        if (_Type == 1)
        {
            ratX = 10;
            ratY = 15;
            direction = 180;
            addY = 35;
        }

        // Type 2 uses ids 1 to 3, which sit 11 percentage points apart horizontally on the same
        // 72% row.
        if (_Type == 2)
        {
            if (_Id == 1)
            {
                ratX = 67;
                ratY = 72;
            }

            if (_Id == 2)
            {
                ratX = 78;
                ratY = 72;
            }

            if (_Id == 3)
            {
                ratX = 89;
                ratY = 72;
            }
        }


        imgArrow1.GetComponent<RectTransform>().rotation = Quaternion.Euler(0, 0, direction);
        imgArrow1.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, addY);

        pnlToolTip1.GetComponent<RectTransform>().anchoredPosition = getPosByRatio(ratX, ratY);
    }

    public Vector2 getPosByRatio2(float _RatX, float _RatY)
    {
        return new Vector2(0, 0);
    }

    /// <summary>
    /// Turns percentages of the screen size into pixel offsets. On a 1920x1080 screen, (67, 72)
    /// gives 19.2*67 = 1286.4 and -(10.8*72) = -777.6. The reference factors of 1 leave these
    /// unchanged.
    /// </summary>
    public Vector2 getPosByRatio(float _RatX,  float _RatY)
    {
        Vector2 posx = new Vector2(0, 0);

        float scrRefW = 1f;
        float scrRefH = 1f;

        float scrNowW = Screen.width/100f;
        float scrNowH = Screen.height/100f;

        posx.x = scrNowW * scrRefW * _RatX;
        // Y is negated, so a larger ratio moves the panel downward.
        posx.y = scrNowH * scrRefH * -_RatY;

        return posx;
    }

    public void tickComp()
    {
        if (pnlMissileInfo.activeSelf)
        {
            // Hides the popup once getSecodDif reports more than 3 since it was shown.
            if (scrCore.getSecodDif(tmcMissileShow) > 3)
            {
                pnlMissileInfo.SetActive(false);
            }
        }

        // Reopens the indicator only if it is hidden and has a positive hide timestamp. More than
        // 1 must have passed since hiding, and the game must not be over.
        if (!pnlIndicator.activeSelf && scrCore.getSecodDif(scrIndicator.tmcIndicatorHide) > 1 && scrIndicator.tmcIndicatorHide > 0 && !scrCore.isGameOver())
        {
            scrIndicator.showComp();
        }
    }

    public void refreshTxtMoney1()
    {
        // Writes through scrCore.scrUi, so it updates whichever mbvUi instance the core
        // references.
        scrCore.scrUi.txtMoney1.text = scrCore.numberFormat2(scrCore.aiCore.ccvMoney1);
    }

    //INTERFACE UPDATE
    public void refreshTxtMis1Count()
    {
        scrCore.txtMis1Count.text = scrCore.numberFormat2(scrCore.aiCore.ccvMis1);
    }

    public void refreshTxtMis2Count()
    {
        scrCore.txtMis2Count.text = scrCore.numberFormat2(scrCore.aiCore.ccvMis2);
    }

    public void refreshTxtMis3Count()
    {
        scrCore.txtMis3Count.text = scrCore.numberFormat2(scrCore.aiCore.ccvMis3);
    }

    public void refreshUnitStatus(string _Text)
    {
        scrCore.txtSU_Genel.text = _Text;
    }

    /// <summary>
    /// Does nothing while goSource is null. It never hides the panel itself; hideInfo or another
    /// caller must do that.
    /// </summary>
    public void refreshUnitInfo1()
    {
        //SHOW ENEMY UNIT CAR INFO PANEL
        if (goSource != null)
        {
            mbvStUnit scrStUnit = goSource.GetComponent<mbvStUnit>();

            int health = scrStUnit.ccvHealth;
            int healthMax = scrStUnit.ccvHealthMax;

            // Health as a rounded percentage, shifted so that full health gives 0. With 45 of 60
            // health, 75 becomes -25.
            int percentf = (int)Mathf.Round((float)health / healthMax * 100f);
            int percentCalc = percentf-100;

            // The front bar slides left by that amount, so it sits at 0 when full and at -100 when
            // empty.
            imgPercentFront1.rectTransform.anchoredPosition = new Vector2(percentCalc, -2);

            txtHealthInfo1.text = scrCore.numberFormat1(health);

           pnlUnitInfo1.SetActive(true);

            imgItemInfo1.GetComponent<mbvUiItem>().setImage("unit", scrStUnit.ccvUnitTypeId, scrStUnit.ccvUnitKindId);
        }
    }

    /// <summary>
    /// Same as refreshUnitInfo1, but reads goTarget and fills the second panel.
    /// </summary>
    public void refreshUnitInfo2()
    {
        if (goTarget != null)
        {
            mbvStUnit scrStUnit = goTarget.GetComponent<mbvStUnit>();

            int health = scrStUnit.ccvHealth;
            int healthMax = scrStUnit.ccvHealthMax;

            int percentf = (int)Mathf.Round((float)health / healthMax * 100f);
            int percentCalc = percentf - 100;

            imgPercentFront2.rectTransform.anchoredPosition = new Vector2(percentCalc, -2);

           
            txtHealthInfo2.text = scrCore.numberFormat1(health);
            
            pnlUnitInfo2.SetActive(true);

            imgItemInfo2.GetComponent<mbvUiItem>().setImage("unit", scrStUnit.ccvUnitTypeId, scrStUnit.ccvUnitKindId);
        }
    }

   

    /// <summary>
    /// Visibility of the panel is left to mbvGameOver.showComp, while hideGameOver deactivates the
    /// panel directly.
    /// </summary>
    public void showGameOver(string _WinType)
    {
        scrGameOver.showComp(_WinType);
    }

    public void hideGameOver()
    {
        pnlGameOver.SetActive(false);
    }

    public void hideLoading()
    {
        pnlLoading.SetActive(false);
    }



    //BACK TO LOBBY BUTTON
    public void click_BackToLobby()
    {
        // Loads the lobby scene by name; this replaces the current scene and everything in it.
        Application.LoadLevel("scnLobby");
    }

    public void hideInfo(GameObject _cvsPnl)
    {
        _cvsPnl.SetActive(false);
    }

    /// <summary>
    /// Matches by GameObject name only, so any selected object with the same name counts.
    /// </summary>
    public bool isSelected(string _UnitName)
    {
        if (goSelect != null && goSelect.name == _UnitName)
        {
            return true;
        }

        return false;
    }
}

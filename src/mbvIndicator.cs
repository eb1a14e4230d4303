using UnityEngine;
using UnityEngine.UI;

public class mbvIndicator : MonoBehaviour {

	public GameObject goCore;
	public mbvCore scrCore;
	
	public Text txtLabel;
	public GameObject goItem;

	public long tmcIndicatorHide;
	
	// Use this for initialization
	void Start () {

		scrCore = goCore.GetComponent<mbvCore>();
	
	} // func 

	public void initComp()
	{
		scrCore = goCore.GetComponent<mbvCore>();
	} // func 
	
	// Update is called once per frame
	void Update () {
	
	} // func 

	public void showComp()
	{
		tmcIndicatorHide = 0;
		configComp();
		gameObject.SetActive(true);
	} // func 

	public void configComp()
	{

		int vvThisBasePointLevelId = scrCore.basePointLevel.ccvBasePointLevelId;
		int vvThisUnitKindId = 0;


		// Kind 4 units first..
		vvThisUnitKindId = 4;
		if (scrCore.theUnitMain.getBasePointLevelUnitCount(vvThisBasePointLevelId, UnitTypes.LAND_MOBILE, vvThisUnitKindId) > 0) {
			goItem.GetComponent<mbvUiItem>().setImage("unit", UnitTypes.LAND_MOBILE, vvThisUnitKindId); // unit icon 
			return;
		} // if 


		// Then the metal units, kind 2
		vvThisUnitKindId = 2;
		if (scrCore.theUnitMain.getBasePointLevelUnitCount(vvThisBasePointLevelId, UnitTypes.LAND_MOBILE, vvThisUnitKindId) > 0) {
			goItem.GetComponent<mbvUiItem>().setImage("unit", UnitTypes.LAND_MOBILE, vvThisUnitKindId); // unit icon 
			return;
		} // if

		// Then the flag units, kind 5
		vvThisUnitKindId = 5;
		if (scrCore.theUnitMain.getBasePointLevelUnitCount(vvThisBasePointLevelId, UnitTypes.LAND_MOBILE, vvThisUnitKindId) > 0) {
			goItem.GetComponent<mbvUiItem>().setImage("unit", UnitTypes.LAND_MOBILE, vvThisUnitKindId); // unit icon 
			return;
		} // if 



		// *** Check Loot..
		vvThisUnitKindId = 1;
		if (scrCore.theUnitMain.getBasePointLevelUnitCount(vvThisBasePointLevelId, UnitTypes.LOOT, vvThisUnitKindId) > 0) {
			goItem.GetComponent<mbvUiItem>().setImage("unit", UnitTypes.LOOT, vvThisUnitKindId); // unit icon 
			return;
		} // if 

		// When the level is empty, this advances scrCore.basePointLevel for good and checks the
		// next level.
		vvThisBasePointLevelId++;
		scrCore.basePointLevel = scrCore.theUnitMain.getBasePointLevel(vvThisBasePointLevelId);
		if (scrCore.basePointLevel == null) {
			// Past the last level the flag icon is shown.
			goItem.GetComponent<mbvUiItem>().setImage("unit", UnitTypes.FLAG, 1); // unit icon 
		} else
		{
			configComp();
		} // if 
		

	} // func 

	public void hideComp()
	{
		// Records the second of hiding, and showComp clears it again.
		tmcIndicatorHide = scrCore.ccvSecond;



		gameObject.SetActive(false);
	} // func 

} // cls

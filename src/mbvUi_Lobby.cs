/*
 * Lobby screen: Start loads the saved values, shows level and money, marks the lobby as loaded and
 * fits a turret to the turning display car. click_ToArena charges the buy-in and opens the arena
 * scene, and click_Reset clears the saved values.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvUi_Lobby : MonoBehaviour {

	public GameObject goMesh_Car01b; 
	public GameObject goAcc_Turret1a; 

	// Exp - Level
	public GameObject pnlValue_Level;
	public mbvValue_Level scrValue_Level;

	// Money
	public GameObject pnlValue_Money1;
	public mbvValue_Money1 scrValue_Money1;

	// Values
	public int ccvBuyin;

	// Use this for initialization
	void Start () {

		ccvBuyin = 380;

		scrValue_Level = pnlValue_Level.GetComponent<mbvValue_Level>();
		scrValue_Money1 = pnlValue_Money1.GetComponent<mbvValue_Money1>();

		// load Values
		AppValues.loadPlayerPrefs();

		// for test
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			AppValues.appExp = 1500;
		}
		// Saving here writes back any value set above.
		AppValues.savePlayerPrefs();

		refreshValues();

		AppValues.appIsLobbyLoaded = true;

		goMesh_Car01b.GetComponent<mbvStUnit>().isTurretEnable = true;
		goMesh_Car01b.GetComponent<mbvStUnit>().setTurret( genTurrent(1));
	} // func 

	public void refreshValues()
	{

		scrValue_Level.setExp(AppValues.appExp);
		scrValue_Money1.setValue(AppValues.appMoney1);
	} // func


	// Update is called once per frame
	void Update () {

		// Turns the display car 80 degrees per second about its vertical axis.
		goMesh_Car01b.transform.Rotate(new Vector3(0, wDt(80f) , 0));

		// **** (Android) Handle Back
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		} // if 
		
	} // func 

	public void click_ToArena()
	{
		// The stake is held in appMoney1_Game, which game over adds back to appMoney1 along with
		// the round's changes. Too little money does nothing.
		if (ccvBuyin <= AppValues.appMoney1) {
			AppValues.appBuyin            = ccvBuyin;
			AppValues.appMoney1 -= ccvBuyin;
			AppValues.appMoney1_Game     = ccvBuyin;
			AppValues.appExp_Game        = 0;
			
			Application.LoadLevel("scnArena");
		}
		else
		{
			
		}
		
	}

	public void click_Reset()
	{
		AppValues.resetPlayerPrefs();
		refreshValues();
	}
	
	public float wDt(float _Value)
	{
		return _Value * Time.deltaTime;
	}

	public GameObject genTurrent(int ppTurrentType) {
		GameObject goItem = null;

		Vector3 vvPos      = new Vector3(0, 0, 0);
		Quaternion vvQua    = Quaternion.Euler(0, 0, 0);

		// Only type 1 has a prefab; any other type returns null.
		if (ppTurrentType == 1) {
			goItem = Instantiate(goAcc_Turret1a, vvPos, vvQua) as GameObject;
		} // if 

		if (goItem) {
			goItem.SetActive(true);
		} // if 

		return goItem;
	} // func 

} // cls

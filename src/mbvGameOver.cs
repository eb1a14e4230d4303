/*
 * Ends an arena round. showComp caches its component references, shows the panel and an AdMob
 * interstitial, and sets the header texts for a win or a loss. It then folds the round's money and
 * experience into the saved totals, stores the missile counts and saves before refreshValues fills
 * the labels. refreshValues relies on the references showComp caches, so it must run after it.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvGameOver : MonoBehaviour {

	public GameObject goCore;
	public mbvCore scrCore;
		
	public Text txtHeader;
	public Text txtStatus;
	public Text txtValue1;
	public Text txtValue2;	
	public Text txtValue3;
	public Text txtExp1;

	// Exp - Level
	public GameObject pnlValue_Level;
	public mbvValue_Level scrValue_Level;

	// Money
	public GameObject pnlValue_Money1;
	public mbvValue_Money1 scrValue_Money1;

	// Use this for initialization
	void Start () {

	} // func



	public void showComp(string _WinType)
	{
		scrCore = goCore.GetComponent<mbvCore>();

		scrValue_Level = pnlValue_Level.GetComponent<mbvValue_Level>();
		scrValue_Money1 = pnlValue_Money1.GetComponent<mbvValue_Money1>();
		

		gameObject.SetActive(true);

		// **** For Ad Mob...
		GameObject.Find("Admob").GetComponent<AdmobInterstitial>().reklamGosterCalis();
		
		if (_WinType == "won") {
			txtHeader.text = "Congratulations!!!";
			txtStatus.text = LangTexts.getLangText("GOver_Won");
		} else if (_WinType == "lost") {
			txtHeader.text = "Game Over";
			txtStatus.text = LangTexts.getLangText("GOver_Lost");
		} // if 

		// The lobby took the buy-in from appMoney1 and seeded appMoney1_Game with it, so this
		// returns the stake plus whatever the round changed.
		AppValues.appMoney1 += AppValues.appMoney1_Game;
		AppValues.appExp += AppValues.appExp_Game;
		AppValues.appLevel = Level.GetCurrentLevel(AppValues.appExp);

		// **** Save Missile and upgrades...
		AppValues.appMis1 = scrCore.aiCore.ccvMis1;
		AppValues.appMis2 = scrCore.aiCore.ccvMis2;
		AppValues.appMis3 = scrCore.aiCore.ccvMis3;



		AppValues.savePlayerPrefs();

		refreshValues();
	} // func 

	/// <summary>
	/// Example: a buy-in of 380 and round money of 250 give (-) 380, (+) 250 and (-) 130; an
	/// untouched stake of 380 shows (+) 0.
	/// </summary>
	public void refreshValues()
	{

		// *** (-) Buyin
		txtValue1.text = "(-) " + scrCore.numberFormat1(AppValues.appBuyin);

		// ***  (+) Earn
		txtValue2.text = "(+) " + scrCore.numberFormat1(AppValues.appMoney1_Game);
		
		// **** Summary
		int vvSum = AppValues.appMoney1_Game - AppValues.appBuyin;
		// The sign is written separately, so the number is shown without its minus.
		txtValue3.text = "(" + getSign(vvSum) +  ") " + scrCore.numberFormat1(Mathf.Abs(vvSum));

		txtExp1.text = scrCore.numberFormat1(AppValues.appExp_Game);


		scrValue_Level.setExp(AppValues.appExp);
		scrValue_Money1.setValue(AppValues.appMoney1);

	} // func

	public string getSign(int _value)
	{
		string vvOut = "+";
		// Zero counts as "+".
		if (_value < 0) {
			vvOut = "-";
		} // if 
		return vvOut;
	}

	

} // cls

/*
 * Shows experience as the amount earned within the current level, along with the level number and
 * a bar placed by percent of progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvValue_Level : MonoBehaviour {

	public Text txtLabel;
	public Text txtValue;
	public Text txtLevel;

	public Image imgFront;

	public int ccvExp;
	public int ccvLevel;

	// Use this for initialization
	void Start () {
	
	} // func

	public void setExp(int _Exp)
	{
		ccvExp = _Exp;
		ccvLevel = Level.GetCurrentLevel(ccvExp);

		int vvXPForCurrentLevel = Level.GetXPNeededForLevel(ccvLevel);
		int vvXPForNextLevel    = Level.GetXPNeededForLevel(ccvLevel + 1);
		
		int vvXPEarnedForCurrentLevel = ccvExp - vvXPForCurrentLevel;
		int vvXPDifferenceBetweenCurrentAndNextLevel = vvXPForNextLevel - vvXPForCurrentLevel;		
		
		int vv_Percent = (int)Mathf.Round((float)vvXPEarnedForCurrentLevel / vvXPDifferenceBetweenCurrentAndNextLevel * 100);		

		float vvWidth = 1.31f;
		// The bar runs from x -127 at 0% to 4 at 100%; halfway through a level puts it at -61.5.
		float vvPos   = -127f + vvWidth * vv_Percent;
		
		imgFront.rectTransform.anchoredPosition = new Vector2(vvPos, -1.72f);

		txtValue.text = numberFormat1(vvXPEarnedForCurrentLevel);
		txtLevel.text = string.Empty + ccvLevel;
	}

	public string numberFormat1(int _value)
	{
		// Groups thousands with the current culture's separator, then turns commas into dots, so
		// 1234567 can read 1.234.567.
		string vvOut = _value.ToString("n0");
		vvOut        = vvOut.Replace(",", ".");
		return vvOut;
	}
} // cls

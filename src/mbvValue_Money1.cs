/*
 * Writes a money amount into its label with thousands grouped by dots where the culture groups
 * with commas, so 2500 reads 2.500.
 */
using UnityEngine;
using UnityEngine.UI;

public class mbvValue_Money1 : MonoBehaviour {

	public Text txtLabel;
	public Text txtValue;

	// Use this for initialization
	void Start () {
	
	} // func 

	public void setValue(int _Value)
	{
		txtValue.text = numberFormat1(_Value);
	}

	public string numberFormat1(int _value)
	{
		string vvOut = _value.ToString("n0");
		vvOut        = vvOut.Replace(",", ".");
		return vvOut;
	}

} // cls

using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads an interstitial ad at Start; mbvGameOver finds this script on "Admob" and shows the ad.
/// </summary>
public class AdmobInterstitial : MonoBehaviour {

	public string ccvAdUnitId = string.Empty;

	private InterstitialAd interstitial;

	// Use this for initialization
	void Start () {

		interstitial = new InterstitialAd(ccvAdUnitId);
		interstitial.LoadAd(new AdRequest());

	} // func 

	/// <summary>
	/// Shows the ad only when it has loaded.
	/// </summary>
	public void reklamGosterCalis()
	{
		if (interstitial.IsLoaded()) {
			interstitial.Show();
		} // if 
	} // func 

} // cls

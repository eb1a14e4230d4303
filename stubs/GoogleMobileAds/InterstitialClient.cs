// Stand-in for the Google Mobile Ads plugin's platform client (GoogleMobileAds.Common): loading an
// ad marks it loaded at once, showing it logs the showing and clears the mark. No ad is fetched.
// Plain own code; not Google's source.
using GoogleMobileAds.Api;
using UnityEngine;

namespace GoogleMobileAds.Common
{
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		private string ccvAdUnitId;
		private bool isLoaded;

		public void CreateInterstitialAd(string adUnitId) { this.ccvAdUnitId = adUnitId; }
		public void LoadAd(AdRequest request) { this.isLoaded = true; }
		public bool IsLoaded() { return this.isLoaded; }

		public void ShowInterstitial()
		{
			Debug.Log("Google Mobile Ads stand-in: interstitial " + this.ccvAdUnitId + " shown");
			this.isLoaded = false;
		} // func

		public void DestroyInterstitial() { this.isLoaded = false; }
	} // cls
}

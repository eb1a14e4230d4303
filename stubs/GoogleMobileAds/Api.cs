// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api): the ad types the game calls,
// compiled with the game as the plugin is in Unity. No ad network is reached.
// Plain own code with only the members the game calls; not Google's source.
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public class AdSize { }

	public class AdRequest { }

	/// <summary>
	/// An interstitial ad; each call is handed to its platform client.
	/// </summary>
	public class InterstitialAd
	{
		private IGoogleMobileAdsInterstitialClient client;

		public InterstitialAd(string ppAdUnitId)
		{
			this.client = new InterstitialClient();
			this.client.CreateInterstitialAd(ppAdUnitId);
		} // func

		public void LoadAd(AdRequest ppRequest) { this.client.LoadAd(ppRequest); }
		public bool IsLoaded() { return this.client.IsLoaded(); }
		public void Show() { this.client.ShowInterstitial(); }
		public void Destroy() { this.client.DestroyInterstitial(); }
	} // cls
}

// Stand-in for the Unity Ads service (UnityEngine.Advertisements): no ad is fetched or played.
// Once initialized an ad is always ready, and showing one reports it as watched to the end.
// Plain own code with only the members the game calls; not Unity's source.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	} // cls

	public static class Advertisement
	{
		private static bool isInitialized;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string ppGameId) { isInitialized = true; }

		public static bool IsReady(string ppPlacementId = null) { return isInitialized; }

		public static void Show(string ppPlacementId, ShowOptions ppOptions)
		{
			Debug.Log("Unity Ads stand-in: ad " + ppPlacementId + " shown");
			ppOptions.resultCallback(ShowResult.Finished);
		} // func
	} // cls
}

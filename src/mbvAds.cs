/*
 * Shows a rewarded Unity Ads video when the watch-and-earn button is clicked, and adds 100 money
 * through the core's AI object once the ad finishes.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class mbvAds : MonoBehaviour {

	public GameObject goCore;
	public mbvCore scrCore;

	// Use this for initialization
	void Start () {
		scrCore = goCore.GetComponent<mbvCore>();
	} // func 


	public void click_WatchAndEarn()
	{
		showUnityAds("rewardedVideo");
	} // func 

	public void showUnityAds(string _zone = null) {
		if (Advertisement.IsReady(_zone)) {
        
			Advertisement.Show(_zone, new ShowOptions() { resultCallback = result => {
				
				
				// Only a finished view pays; skipped or failed results add nothing.
				if (result.ToString() == "Finished") {

					scrCore.aiCore.addMoney1(100);						

				} // if 


			} // {
            }); // Show 
			
		}

	}



} // cls

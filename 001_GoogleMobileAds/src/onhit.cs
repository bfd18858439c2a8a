using UnityEngine;
using GoogleMobileAds.Api;

// Sits in every level scene. MyTouchN sets isadd when the level-complete panel opens; the next
// Update shows one interstitial unless UnityAdTimeHandler's cooldown is running, then starts it.
public class onhit : MonoBehaviour
{
	public static bool isadd;

	private string adUnitId = "level_complete_interstitial";

	// Update is called once per frame
	void Update ()
	{
		if (isadd && !UnityAdTimeHandler.isUnityAdTimerRunning)
		{
			InterstitialAd interstitial = new InterstitialAd(adUnitId);
			interstitial.LoadAd(new AdRequest.Builder().Build());
			if (interstitial.IsLoaded())
			{
				interstitial.Show();
				UnityAdTimeHandler.isUnityAdTimerRunning = true;
			}
		}
		isadd = false;
	}
}

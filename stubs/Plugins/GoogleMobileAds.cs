// Stand-in for Google Mobile Ads (no network, no money): CustomNativeTemplateAd, and the
// interstitial onhit shows. LoadAd loads at once; Show shows a loaded ad once, writes a line
// through Debug.Log and counts it. Host-facing: InterstitialAd.ShowCount, InterstitialAd.Reset().
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd { }

	public class AdRequest
	{
		AdRequest() { }

		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public static int ShowCount { get; private set; }

		public void LoadAd(AdRequest request) { loaded = true; }

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			ShowCount++;
			Debug.Log("Interstitial ad shown: " + adUnitId);
		}

		public static void Reset() { ShowCount = 0; }
	}
}

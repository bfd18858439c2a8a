/*
 * The same script runs on a rate prompt's cancel and ok buttons, told apart by transform name.
 * Cancel hides the prompt; ok checks reachability and either opens the store page and records the
 * rating, or shows a no-internet message for a while. Update re-applies the prompt's visibility
 * from g every frame.
 */
using UnityEngine;

public class rate_ok_can : MonoBehaviour {
	public GameObject rate_msg;
	private int increase_coin = 50;
	public static bool isInternetOn;
	public GameObject no_internet_msg;
	private int i = 0;
	private int g;
	private bool show;
	public bool internetPossiblyAvailable;
	
	private string RATE_US_MARKET_LINK="https://play.google.com/store/apps/details?id=com.tallenix.english_word_puzzle";

	// Use this for initialization
	public void Start () {
		// "Rate" stays 0 until an accepted tap finds internet; only InternetAvailable stores 1 and
		// sets g, which hides the prompt at once and from the next Start.
		g = PlayerPrefs.GetInt("Rate");
		if(g==0)
		{
			rate_msg.SetActive(true);
		} else {
			rate_msg.SetActive(false);
		}
		
		no_internet_msg.transform.renderer.enabled=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(g==0)
		{
			rate_msg.SetActive(true);
		} else {
			rate_msg.SetActive(false);
		}
		// show starts a frame counter: the message stays visible for 100 Update calls, about 1.7
		// seconds at 60 frames per second, then hides and the counter resets.
		if(show)
		{
			i++;
			no_internet_msg.transform.renderer.enabled=true;
		}
		if(i>=100)
		{
			show=false;
			no_internet_msg.transform.renderer.enabled=false;
			i=0;
		}
	}

	void OnMouseDown(){
		if (transform.name == "cancel_click") {
			rate_msg.SetActive(false);
		}
		if (transform.name == "ok_click") {
			// Only carrier data and local network count as online; NotReachable falls to default
			// and triggers the no-internet message.
			switch (Application.internetReachability)
			{ 
			case NetworkReachability.ReachableViaCarrierDataNetwork: 
				internetPossiblyAvailable = true; 
				break; 
			case NetworkReachability.ReachableViaLocalAreaNetwork: 
				internetPossiblyAvailable = true; 
				break; 
			default: 
				internetPossiblyAvailable = false; 
				break; 
			} 	
			
			if (internetPossiblyAvailable == false) { 
				show=true;
				InternetIsNotAvailable(); 
			} else {
				InternetAvailable(); 
			}
		}
	}

	private void InternetIsNotAvailable() {
	}

	
	private void InternetAvailable() {
		FlurryManager.logEvent("Rate Us Click");
		Application.OpenURL(RATE_US_MARKET_LINK);
		PlayerPrefs.SetInt("Rate",1);
		g = 1;
		PlayerPrefs.Save ();
	}
}

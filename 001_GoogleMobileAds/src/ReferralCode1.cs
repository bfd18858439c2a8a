/*
 * Referral-code panel buttons backed by a Parse cloud function. The same script sits on several
 * objects and branches on the object's name. The opener checks connectivity and swaps the Coins
 * panel for the referral panel, "cancel" swaps back, and "ref_ok" sends the typed code. The cloud
 * reply arrives on a task continuation that only sets flags. Update acts on those flags: it
 * credits coins once, moves the loading object and times the two error messages.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Parse;

public class ReferralCode1 : MonoBehaviour
{
    public GameObject msg;
    public GameObject msg1;
	string strReferralCode;
	// A per referral count that will be added to user's account when ok is pressed
	int perReferralValue = 100;
	/// <summary>
	/// These flags are written by the Parse continuation and read by Update, which does the Unity
	/// and PlayerPrefs work.
	/// </summary>
	bool allowToIncrementPref = false;
	bool resetLoading = false;
	/// <summary>
	/// Frame counters for the two message timers; each message hides after 100 frames.
	/// </summary>
	public int i;
	public int j;
	bool show;
	bool show1;
	
	string stringToEdit; // referral code entered by user
	public TextMesh stringToCopy;
	public GameObject text;
	public GameObject ref_panel;
	public GameObject coin_panel;
	public GameObject loading;
    public GameObject moving;

    // Use this for initialization
    void Start ()
	{
		stringToCopy = GameObject.Find("code_char").GetComponent<TextMesh>();
		text = GameObject.Find ("coin_msg");
		ref_panel = GameObject.Find ("ref_code");
		coin_panel = GameObject.Find ("Coins");
		loading = GameObject.Find ("loading");
        msg = GameObject.Find("not_available");
        // Both error messages start hidden and are shown through show and show1.
        msg.renderer.enabled = false;
        msg1 = GameObject.Find("referral_not_available");
        msg1.renderer.enabled = false;
        strReferralCode = PlayerPrefs.GetString("myReferralCode");
	}
	
	void OnMouseDown()
	{
		audio.Play();
		if (gameObject.transform.name == "ref_ok")
		{
			print(stringToEdit);
			// Entering the player's own code shows referral_not_available without contacting the
			// server.
			if (strReferralCode == stringToEdit)
			{
				show1 = true;
			}
			else if (stringToEdit != string.Empty && stringToEdit != null)
			{
				// Moves loading to y 0 while the request runs; Update or incrementPlayerPref puts
				// it back at y 40.
				loading.transform.position = new Vector3(loading.transform.position.x, 0, 
				                                         loading.transform.position.z);
				incrementReferralCodeUsedCount(stringToEdit);
			}
		}
		else if (gameObject.transform.name == "cancel")
		{
			ref_panel.GetComponent<Animator>().SetBool("on", false);
			coin_panel.GetComponent<Animator>().SetBool("on", true);
		}
		else
		{
			FlurryManager.logEvent("Referral Code Click");
			// Only LAN or carrier data counts as connected; otherwise the not_available message is
			// shown.
			bool isConnected = Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork ||
			                   Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork;
			if (!isConnected)
			{
                show = true;
                print("yes");
			}
			else
			{
				ref_panel.GetComponent<Animator>().SetBool("on", true);
				coin_panel.GetComponent<Animator>().SetBool("on", false);
				
				// To get my referral code (each user has his own referral code)
				strReferralCode = PlayerPrefs.GetString("myReferralCode");
			}
		}
	}
	
	private void incrementReferralCodeUsedCount(string pReferralCodeToBeChecked)
	{
		IDictionary<string, object> slothParameters = new Dictionary<string, object>();
		slothParameters.Add("referral_code", pReferralCodeToBeChecked);

		ParseCloud.CallFunctionAsync<string>("referral_code_function", slothParameters).ContinueWith(t => {
			// A failed or cancelled call is handled the same way as a rejected code.
			if (t.IsFaulted || t.IsCanceled)
			{
				resetLoading = true;
				show1 = true;
				return;
			}
			print(">>>>>>  " + t.Result);
			if (t.Result == "count_updated")
			{
				// Coins are credited on the next Update through incrementPlayerPref.
				allowToIncrementPref = true;
			}
			else
			{
				resetLoading = true;
				show1 = true;
			}
		});
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (allowToIncrementPref)
		{
			incrementPlayerPref();
		}
		if (resetLoading)
		{
			resetLoading = false;
			loading.transform.position = new Vector3(loading.transform.position.x, 40, 
			                                         loading.transform.position.z);
		}
		// After a redemption the Referral pref is 1, so this button stays hidden and unclickable
		// from then on.
		if (PlayerPrefs.GetInt("Referral") == 1)
		{
			transform.collider.enabled = false;
			transform.renderer.enabled = false;
		}
		// The typed code is read from the code_char TextMesh every frame.
		stringToEdit = stringToCopy.text;
		text.GetComponent<TextMesh>().text =  
			"Enter your friend's Referral code & get\n" + 
				perReferralValue + " coins each.";
		if (show1 == true)
		{
			j++;
			msg1.renderer.enabled = true;
		}
		if (j>=100)
		{
			show1 = false;
			msg1.renderer.enabled = false;
			j = 0;
		}
		
		if (show == true)
		{
			i++;
			msg.renderer.enabled = true;
		}
		if (i >= 100)
		{
			show = false;
			msg.renderer.enabled = false;
			i = 0;
		}
		
		strReferralCode = PlayerPrefs.GetString("myReferralCode");
	}
	
	/// <summary>
	/// Clears its flag first so it runs once per accepted code. It then closes the panel and adds
	/// perReferralValue, so 250 coins become 350, and marks the referral as used.
	/// </summary>
	private void incrementPlayerPref()
	{
		allowToIncrementPref = false;
		loading.transform.position = new Vector3(loading.transform.position.x, 40, 
		                                         loading.transform.position.z);
		ref_panel.GetComponent<Animator>().SetBool("on", false);
		coin_panel.GetComponent<Animator>().SetBool("on", true);
		int thisPlayerCoinBalance = PlayerPrefs.GetInt("coins");
		thisPlayerCoinBalance += perReferralValue;
		PlayerPrefs.SetInt("coins", thisPlayerCoinBalance);
		PlayerPrefs.SetInt("Referral", 1);
		PlayerPrefs.Save();
	}
}

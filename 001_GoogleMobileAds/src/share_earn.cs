/*
 * Shows the player's referral code and usage in the msg text every frame. A press plays audio and
 * logs a Flurry event, and a release swaps the Coins panel for the ref panel.
 */
using UnityEngine;

public class share_earn : MonoBehaviour
{
    private GameObject text;
 
    private Animator ref_anim;
    private Animator coin_anim;

	// Use this for initialization
	void Start ()
    {

        coin_anim = GameObject.Find("Coins").GetComponent<Animator>();
        ref_anim = GameObject.Find("ref").GetComponent<Animator>();
        text = GameObject.Find("msg");
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Unset keys read as an empty string and 0; earned coins are the use count times 100, so 3
        // uses show 300.
        text.GetComponent<TextMesh>().text = "Ask your friends to use your Referral code \n& get 100 coins each for every use.\n\nReferral Code - " + PlayerPrefs.GetString("myReferralCode") + "\n\n\n\nReferral code used - " + PlayerPrefs.GetInt("referralUsedCount") +
            "\nCoins earned through referral code - " + PlayerPrefs.GetInt("referralUsedCount") * 100;

	
	}

    void OnMouseDown()
    {

        audio.Play();
        FlurryManager.logEvent("Share & Earn Click");
        
    }
    void OnMouseUp()
    {
        ref_anim.SetBool("on", true);
        coin_anim.SetBool("on", false);

    }
}

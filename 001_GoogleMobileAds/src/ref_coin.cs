/*
 * On press, plays the attached audio; on release, swaps the Coins panel for the ref_code panel
 * through their Animator "on" flags. Update rewrites the coin_msg text every frame.
 */
using UnityEngine;

public class ref_coin : MonoBehaviour
{
    private GameObject text;

    private Animator ref_anim;
    private Animator coin_anim;

	// Use this for initialization
	void Start ()
    {

        coin_anim  = GameObject.Find("Coins").GetComponent<Animator>();
        ref_anim = GameObject.Find("ref_code").GetComponent<Animator>();
        text = GameObject.Find("coin_msg");
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        text.GetComponent<TextMesh>().text = "Enter your friend's Referral code & get\n100 coins each.";

	
	}

    void OnMouseDown()
    {
        audio.Play();
        
    }
    void OnMouseUp()
    {
        ref_anim.SetBool("on", true);
        coin_anim.SetBool("on", false);

    }
}

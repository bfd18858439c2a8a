/*
 * Drives a menu of sliding panels, where each clicked object acts according to its GameObject
 * name. Pressing an object snaps a panel to the origin. Releasing it sets the "on" Animator flags
 * of the Coins, ref and ref_code panels. The release reaches Update through the mouseup flag and
 * the static button_click.count, which Update resets to 0 after acting. Start must run first,
 * since it caches the panels that Update and OnMouseDown use, and the other object stays hidden
 * while any panel's "on" flag is set.
 */
using UnityEngine;

public class rajmudra_main : MonoBehaviour
{
    private GameObject coin_panel;
    private GameObject ref_panel;
    private GameObject refcode_panel;
    private GameObject loading;
    public GameObject other;

    /// <summary>
    /// Set in OnMouseUp, then consumed and cleared by Update.
    /// </summary>
    private bool mouseup;
    private bool show;

    private int i;

	// Use this for initialization
	void Start ()
    {
        show = false;

        // Find only locates active objects; if a panel is missing, Update throws on its first
        // frame when it reads that panel's Animator.
        coin_panel = GameObject.Find("Coins");
        ref_panel  = GameObject.Find("ref");
        refcode_panel = GameObject.Find("ref_code");

        loading = GameObject.Find("loading");
	
	}

    void OnMouseDown()
    {
        // The matching panel moves to x 0, y 0, and its z is kept so its depth is unchanged.
        if (transform.name == "coin_panel")
        {
            coin_panel.transform.position = new Vector3(0, 0, coin_panel.transform.position.z);
        }
        if (transform.name == "ref_back")
        {
            ref_panel.transform.position = new Vector3(0, 0, ref_panel.transform.position.z);
        }
        if (transform.name == "refcode_back")
        {
            refcode_panel.transform.position = new Vector3(0, 0, refcode_panel.transform.position.z);
        }
        if (transform.name == "loading_panel")
        {
            loading.transform.position = new Vector3(0, 0, loading.transform.position.z);
        }
    }
	
	// Update is called once per frame
	void Update ()
    {

        // This runs every frame before the click handling, so the visibility of other always
        // follows the three panels' flags.
        if (coin_panel.GetComponent<Animator>().GetBool("on") || ref_panel.GetComponent<Animator>().GetBool("on") || refcode_panel.GetComponent<Animator>().GetBool("on"))
        {
            other.SetActive(false);
        }
        else
        {
            other.SetActive(true);
        }

      
        // Each release adds one to the shared counter, and the block below clears both values in
        // the same frame.
        if (mouseup)
        {
            button_click.count++;
            

  
        }

        // rajmudra opens Coins, and coin_back closes it; refcoin_back and refcoin_bk close ref or
        // ref_code and reopen Coins.
        if (button_click.count >= 1)
        {
            transform.GetComponent<Renderer>().enabled = true;
            if(transform.name == "rajmudra")
            {
                coin_panel.GetComponent<Animator>().SetBool("on" , true);
                other.SetActive(false);
            }

            if (transform.name == "coin_back")
            {
                coin_panel.GetComponent<Animator>().SetBool("on" , false);
                other.SetActive(true);
            }
            if (transform.name == "refcoin_back")
            {
                ref_panel.GetComponent<Animator>().SetBool("on", false);
                coin_panel.GetComponent<Animator>().SetBool("on", true);
            }
            if (transform.name == "refcoin_bk")
            {
                refcode_panel.GetComponent<Animator>().SetBool("on", false);
                coin_panel.GetComponent<Animator>().SetBool("on", true);
            }
            mouseup = false;
            button_click.count = 0;
        }

	
	}




    void OnMouseUp()
    {
        mouseup = true;

        
    }
}

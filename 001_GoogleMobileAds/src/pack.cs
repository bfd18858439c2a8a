/*
 * Handles the buttons of the unlock dialog that level_select raises. A release goes through the
 * shared button_click counter and is then acted on by object name. panel moves the Unlock object
 * to y 0. yes spends coins to raise UnlockPack past pack.p_no and load that level; if coins are
 * short, it swaps in a second message with an ok button. no or ok restore the question and lower
 * the Unlock animator's on flag. Start must find every named object first.
 */
using UnityEngine;
using System;

public class pack : MonoBehaviour {
    private bool mouseup = false;
    /// <summary>
    /// Set by level_select to the gated level clicked.
    /// </summary>
    public static int p_no;
    public static int pack1=1;
    private GameObject unlock;
    private GameObject msg1,msg2;
    private GameObject yes,no,yes1,no1,ok,ok1;
    private Animator unlock_anim;
    static private int mincoin=150;
    private void Start() {
        
        unlock_anim = GameObject.Find("Unlock").GetComponent<Animator>();
        unlock = GameObject.Find("Unlock");
        yes=GameObject.Find("yes");
        yes1=GameObject.Find("yes1");
        no=GameObject.Find("no");
        no1=GameObject.Find("no1");
        msg1=GameObject.Find("Main_msg");
        msg2=GameObject.Find("2ndMain");
        ok=GameObject.Find("ok");
        ok1=GameObject.Find("ok1");
    }

    // Update is called once per frame
    private void Update() {
        if (mouseup)
            button_click.count++;

        if (button_click.count >= 1) {
            GetComponent<Renderer>().enabled=true;
            if (transform.name == "panel")
            {
                unlock.transform.position = new Vector3(unlock.transform.position.x, 0, unlock.transform.position.z);

            }
            if (transform.name == "yes" ) 
            {
                // With 200 coins and p_no 61, coins drop to 50 and UnlockPack becomes 62, so
                // level_select's test 62 > 61 passes, and Level 61 loads; a missing coins key
                // reads 0 and takes the else branch.
                if(PlayerPrefs.GetInt("coins")>=mincoin)
                {
                    int i=PlayerPrefs.GetInt("coins");
                    i-=mincoin;
                    PlayerPrefs.SetInt("coins",i);
                    PlayerPrefs.SetInt("UnlockPack",p_no+1);
                    string str="Level "+Convert.ToString(p_no);
                    Application.LoadLevel(str);
                }
                else
                {
                    msg1.renderer.enabled=false;
		            no1.renderer.enabled=false;
                    yes1.renderer.enabled=false;
                    yes.renderer.enabled=false;
                    yes.collider.enabled = false;
                    no.renderer.enabled=false;
                     no.collider.enabled = false;
                     msg2.renderer.enabled=true;
                     ok.renderer.enabled=true;
                     ok.collider.enabled = true;
                     ok1.renderer.enabled=true;
                }
            }
            
            if (transform.name == "no" || transform.name=="ok") 
            {
                msg1.renderer.enabled=true;
		        no1.renderer.enabled=true;
                yes1.renderer.enabled=true;
               yes.renderer.enabled=true;
                yes.collider.enabled = true;
                no.renderer.enabled=true;
                 no.collider.enabled = true;
                 msg2.renderer.enabled=false;
                 ok.renderer.enabled=false;
                 ok.collider.enabled = false;
                 ok1.renderer.enabled=false;
                unlock_anim.SetBool("on", false);

            }
            // Reset here after every handled release, as in level_select.
            Time.timeScale = 1; 
            mouseup = false;
            button_click.count = 0; 
            
        }
    }

    private void OnMouseUp() {
        mouseup = true;
    }
}

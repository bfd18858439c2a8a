/*
 * Runs each numbered level button on a level-select screen. Start reads the button's number from
 * its object name and shows or hides its label and collider against the saved LevelCount. It also
 * marks opened packs from UnlockPack and places moving_empty by the saved Latest level. Update
 * repeats the visibility test each frame and, once a release has passed through the shared
 * button_click counter, loads the matching Level scene. Levels 31, 61, 91, 121, 151 and 181 are
 * gated: while one is locked, the click raises the Unlock animator and hands the level number to
 * pack through pack.p_no.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class level_select : MonoBehaviour {
    /// <summary>
    /// Set by OnMouseUp and read in the next Update; cleared only after the load block runs.
    /// </summary>
    private bool mouseup = false;
    /// <summary>
    /// Public, but Start overwrites it with the number parsed from the object name, so an Inspector
    /// value is lost.
    /// </summary>
    public int lno;
    private GameObject p2;
    private GameObject p3;
    private GameObject p4;
    private GameObject p5;
    private GameObject p6;
    private GameObject p7;
    /// <summary>
    /// Also reassigned in Start to the TextMesh on the object named after this one plus d, so the
    /// label always shows the button's own name.
    /// </summary>
    public TextMesh original;
    /// <summary>
    /// Static, so one flag is shared by every level button and outlives scene loads. While it is
    /// false, each button above LevelCount is hidden; while true, the first button at or below
    /// LevelCount to check it is shown and clears it again.
    /// </summary>
    public static bool go=false;
    private Animator unlock_anim;
    public static int a = 1;
    static private Dictionary<string, int> kb;

    private void Start() {
    
        // GameObject.Find returns null for a missing name, so pack_open2 to pack_open7 and Unlock
        // must exist in the scene or the lines below that use them throw.
        p2 = GameObject.Find("pack_open2");
        p3 = GameObject.Find("pack_open3");
        p4 = GameObject.Find("pack_open4");
        p5 = GameObject.Find("pack_open5");
        p6 = GameObject.Find("pack_open6");
        p7 = GameObject.Find("pack_open7");
        // This is the Animator of the same Unlock object that pack controls; this script only ever
        // sets its on flag to true.
        unlock_anim = GameObject.Find("Unlock").GetComponent<Animator>();

        // The object name must be a plain integer within Int16 range: "37" gives 37, a name such
        // as "Level37" throws a FormatException and a value above 32767 an OverflowException,
        // stopping Start before anything else is set up.
        lno = Convert.ToInt16(transform.name);
        // The label is found by name, so button "37" needs an object called "37d" carrying a
        // TextMesh.
        original = GameObject.Find(transform.name + "d").GetComponent<TextMesh>();
        original.text = transform.name;
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh save every button numbered
        // 1 or more fails the first test and, with go false, is hidden along with its collider.
        // With LevelCount 10 and go false, button 12 is hidden and button 5 keeps whatever state
        // the scene gave it.
        if (lno <= PlayerPrefs.GetInt("LevelCount") && go==true)
        {
            original.GetComponent<Renderer>().enabled = true;
            transform.collider.enabled=true;
            // Clearing the shared flag here lets only one button per raise of go be re-enabled
            // this way; later buttons at or below LevelCount match neither branch and keep their
            // current state.
            go=false;
        }
        else if(lno > PlayerPrefs.GetInt("LevelCount") && go==false)
        {
            original.GetComponent<Renderer>().enabled = false;
            // With the collider off, Unity sends no mouse events to this object, so OnMouseUp
            // never sets mouseup and the level cannot be opened from here.
            transform.collider.enabled = false;
        }


        
        // Each opened-pack marker appears once UnlockPack passes the first level of its block.
        // UnlockPack is a single number, so a stored 92 shows pack_open2, pack_open3 and
        // pack_open4 at once; a missing key reads as 0 and shows none.
        if(PlayerPrefs.GetInt("UnlockPack")>31)
            p2.renderer.enabled=true;
        if(PlayerPrefs.GetInt("UnlockPack")>61)
            p3.renderer.enabled=true;
        if(PlayerPrefs.GetInt("UnlockPack")>91)
            p4.renderer.enabled=true;
        if(PlayerPrefs.GetInt("UnlockPack")>121)
            p5.renderer.enabled=true;
        if(PlayerPrefs.GetInt("UnlockPack")>151)
            p6.renderer.enabled=true;
        if(PlayerPrefs.GetInt("UnlockPack")>181)
            p7.renderer.enabled=true;


        // moving_empty gets one y value per range of Latest: up to 24 gives 116, 25–43 gives 89,
        // 44–66 gives 62, 67–90 gives 35, 91–114 gives 6, 115–133 gives -22, 134–156 gives -49,
        // 157–180 gives -76, higher gives -105. Latest 50 falls in 44–66 and sets y to 62; a
        // missing key reads as 0 and gives 116. Every button runs this, but all read the same key,
        // so the result is the same whichever runs last.
        if(PlayerPrefs.GetInt("Latest")<=24)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,116,0);
        else if(PlayerPrefs.GetInt("Latest")<=43)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,89,0); 
        else if(PlayerPrefs.GetInt("Latest")<=66)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,62,0); 
        else if(PlayerPrefs.GetInt("Latest")<=90)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,35,0); 
        else if(PlayerPrefs.GetInt("Latest")<=114)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,6,0); 
        else if(PlayerPrefs.GetInt("Latest")<=133)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,-22,0);
        else if(PlayerPrefs.GetInt("Latest")<=156)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,-49,0); 
        else if(PlayerPrefs.GetInt("Latest")<=180)
            GameObject.Find("moving_empty").transform.position=new Vector3(0,-76,0);   
        else
            GameObject.Find("moving_empty").transform.position=new Vector3(0,-105,0);      
    }

    // Update is called once per frame
    private void Update() {
        
        // The visibility test from Start is repeated every frame, so changes to LevelCount or go
        // made while this screen is open take effect without reloading it.
        if (lno <= PlayerPrefs.GetInt("LevelCount") && go==true)
        {
            original.GetComponent<Renderer>().enabled = true;
            transform.collider.enabled = true;
            go = false;
        }
        else if (lno > PlayerPrefs.GetInt("LevelCount") && go==false)
        {
            original.GetComponent<Renderer>().enabled = false;
            transform.collider.enabled = false;
        }
       
        
        // A recorded release adds to button_click.count, a static counter that pack also uses;
        // mouseup stays true until the block below clears it.
        if (mouseup)
            button_click.count++;

        // Any nonzero count enters this block, whichever script raised it. In the usual path the
        // increment above and the reset at the end of this block happen in the same Update call,
        // so the count is back to 0 before another button's Update reads it.
        if (button_click.count >= 1) {
            // The switch keys on the object name, not on lno, so the name must match a case
            // exactly: "037" parses to 37 in Start but falls through to default here.
            string str = transform.name;
	        GetComponent<Renderer>().enabled=true;
            switch (str)
            {
                // Each ungated case loads the scene called Level followed by its number; that
                // scene has to be in the build's scene list for Application.LoadLevel to find it.
                case "1":
                    Application.LoadLevel("Level 1");
                    break;
                case "2":
                    Application.LoadLevel("Level 2");
                    break;
                case "3":
                    Application.LoadLevel("Level 3");

                    break;
                case "4":
                    Application.LoadLevel("Level 4");

                    break;
                case "5":
                    Application.LoadLevel("Level 5");

                    break;
                case "6":
                    Application.LoadLevel("Level 6");

                    break;
                case "7":
                    Application.LoadLevel("Level 7");

                    break;
                case "8":
                    Application.LoadLevel("Level 8");

                    break;
                case "9":
                    Application.LoadLevel("Level 9");

                    break;
                case "10":
                    Application.LoadLevel("Level 10");

                    break;
                case "11":
                    Application.LoadLevel("Level 11");

                    break;
                case "12":
                    Application.LoadLevel("Level 12");

                    break;
                case "13":
                    Application.LoadLevel("Level 13");

                    break;
                case "14":
                    Application.LoadLevel("Level 14");

                    break;
                case "15":
                    Application.LoadLevel("Level 15");

                    break;
                case "16":
                    Application.LoadLevel("Level 16");

                    break;
                case "17":
                    Application.LoadLevel("Level 17");

                    break;
                case "18":
                    Application.LoadLevel("Level 18");

                    break;
                case "19":
                    Application.LoadLevel("Level 19");

                    break;
                case "20":
                    Application.LoadLevel("Level 20");

                    break;
                case "21":
                    Application.LoadLevel("Level 21");

                    break;
                case "22":
                    Application.LoadLevel("Level 22");

                    break;
                case "23":
                    Application.LoadLevel("Level 23");

                    break;
                case "24":
                    Application.LoadLevel("Level 24");

                    break;
                case "25":
                    Application.LoadLevel("Level 25");

                    break;
                case "26":
                    Application.LoadLevel("Level 26");

                    break;
                case "27":
                    Application.LoadLevel("Level 27");

                    break;
                case "28":
                    Application.LoadLevel("Level 28");

                    break;
                case "29":
                    Application.LoadLevel("Level 29");

                    break;
                case "30":
                    Application.LoadLevel("Level 30");

                    break;
                // Level 31 loads only when UnlockPack is above 31. Otherwise the Unlock animator's
                // on flag is raised and pack.p_no is set to 31, which pack's yes button later uses
                // both to store UnlockPack and to pick the scene to load. With UnlockPack 0 the
                // click raises the dialog; after a purchase stores 32, the same click loads Level
                // 31.
                case "31":
                    if(PlayerPrefs.GetInt("UnlockPack")>31)
                        Application.LoadLevel("Level 31");
                    else
                        {
                            unlock_anim.SetBool("on",true);
                            pack.p_no=31;
                        }

                    break;
                // Levels 32 to 60 load with no UnlockPack check; whether they can be clicked rests
                // only on the LevelCount test that turns their colliders on or off.
                case "32":
                    Application.LoadLevel("Level 32");

                    break;
                case "33":
                    Application.LoadLevel("Level 33");

                    break;
                case "34":
                    Application.LoadLevel("Level 34");

                    break;
                case "35":
                    Application.LoadLevel("Level 35");

                    break;
                case "36":
                    Application.LoadLevel("Level 36");

                    break;
                case "37":
                    Application.LoadLevel("Level 37");

                    break;
                case "38":
                    Application.LoadLevel("Level 38");

                    break;
                case "39":
                    Application.LoadLevel("Level 39");

                    break;
                case "40":
                    Application.LoadLevel("Level 40");

                    break;
                case "41":
                    Application.LoadLevel("Level 41");

                    break;
                case "42":
                    Application.LoadLevel("Level 42");

                    break;
                case "43":
                    Application.LoadLevel("Level 43");

                    break;
                case "44":
                    Application.LoadLevel("Level 44");

                    break;
                case "45":
                    Application.LoadLevel("Level 45");

                    break;
                case "46":
                    Application.LoadLevel("Level 46");

                    break;
                case "47":
                    Application.LoadLevel("Level 47");

                    break;
                case "48":
                    Application.LoadLevel("Level 48");

                    break;
                case "49":
                    Application.LoadLevel("Level 49");

                    break;
                case "50":
                    Application.LoadLevel("Level 50");

                    break;
                case "51":
                    Application.LoadLevel("Level 51");

                    break;
                case "52":
                    Application.LoadLevel("Level 52");

                    break;
                case "53":
                    Application.LoadLevel("Level 53");

                    break;
                case "54":
                    Application.LoadLevel("Level 54");

                    break;
                case "55":
                    Application.LoadLevel("Level 55");

                    break;
                case "56":
                    Application.LoadLevel("Level 56");

                    break;
                case "57":
                    Application.LoadLevel("Level 57");

                    break;
                case "58":
                    Application.LoadLevel("Level 58");

                    break;
                case "59":
                    Application.LoadLevel("Level 59");

                    break;
                case "60":
                    Application.LoadLevel("Level 60");

                    break;
                // Same gate at 61. Because a purchase stores one UnlockPack value, buying this one
                // first stores 62, which also passes the test for 31.
                case "61":
                    if(PlayerPrefs.GetInt("UnlockPack")>61)
                        Application.LoadLevel("Level 61");
                    else
                        {
                            unlock_anim.SetBool("on",true);
                            pack.p_no=61;
                        }

                    break;
                case "62":
                    Application.LoadLevel("Level 62");

                    break;
                case "63":
                    Application.LoadLevel("Level 63");

                    break;
                case "64":
                    Application.LoadLevel("Level 64");

                    break;
                case "65":
                    Application.LoadLevel("Level 65");

                    break;
                case "66":
                    Application.LoadLevel("Level 66");

                    break;
                case "67":
                    Application.LoadLevel("Level 67");

                    break;
                case "68":
                    Application.LoadLevel("Level 68");

                    break;
                case "69":
                    Application.LoadLevel("Level 69");

                    break;
                case "70":
                    Application.LoadLevel("Level 70");

                    break;
                case "71":
                    Application.LoadLevel("Level 71");

                    break;
                case "72":
                    Application.LoadLevel("Level 72");

                    break;
                case "73":
                    Application.LoadLevel("Level 73");

                    break;
                case "74":
                    Application.LoadLevel("Level 74");

                    break;
                case "75":
                    Application.LoadLevel("Level 75");

                    break;
                case "76":
                    Application.LoadLevel("Level 76");

                    break;
                case "77":
                    Application.LoadLevel("Level 77");

                    break;
                case "78":
                    Application.LoadLevel("Level 78");

                    break;
                case "79":
                    Application.LoadLevel("Level 79");

                    break;
                case "80":
                    Application.LoadLevel("Level 80");

                    break;
                case "81":
                    Application.LoadLevel("Level 81");

                    break;
                case "82":
                    Application.LoadLevel("Level 82");

                    break;
                case "83":
                    Application.LoadLevel("Level 83");

                    break;
                case "84":
                    Application.LoadLevel("Level 84");

                    break;
                case "85":
                    Application.LoadLevel("Level 85");

                    break;
                case "86":
                    Application.LoadLevel("Level 86");

                    break;
                case "87":
                    Application.LoadLevel("Level 87");

                    break;
                case "88":
                    Application.LoadLevel("Level 88");

                    break;
                case "89":
                    Application.LoadLevel("Level 89");

                    break;
                case "90":
                    Application.LoadLevel("Level 90");

                    break;
                // With UnlockPack 62 the test 62 > 91 fails, so the dialog rises with p_no 91; a
                // successful purchase stores 92 and the next click loads Level 91 directly.
                case "91":
                    if(PlayerPrefs.GetInt("UnlockPack")>91)
                        Application.LoadLevel("Level 91");
                    else
                        {
                            unlock_anim.SetBool("on",true);
                            pack.p_no=91;
                        }

                    break;
                case "92":
                    Application.LoadLevel("Level 92");

                    break;
                case "93":
                    Application.LoadLevel("Level 93");

                    break;
                case "94":
                    Application.LoadLevel("Level 94");

                    break;
                case "95":
                    Application.LoadLevel("Level 95");

                    break;
                case "96":
                    Application.LoadLevel("Level 96");

                    break;
                case "97":
                    Application.LoadLevel("Level 97");

                    break;
                case "98":
                    Application.LoadLevel("Level 98");

                    break;
                case "99":
                    Application.LoadLevel("Level 99");

                    break;
                case "100":
                    Application.LoadLevel("Level 100");

                    break;
                case "101":
                    Application.LoadLevel("Level 101");

                    break;
                case "102":
                    Application.LoadLevel("Level 102");

                    break;
                case "103":
                    Application.LoadLevel("Level 103");

                    break;
                case "104":
                    Application.LoadLevel("Level 104");

                    break;
                case "105":
                    Application.LoadLevel("Level 105");

                    break;
                case "106":
                    Application.LoadLevel("Level 106");

                    break;
                case "107":
                    Application.LoadLevel("Level 107");

                    break;
                case "108":
                    Application.LoadLevel("Level 108");

                    break;
                case "109":
                    Application.LoadLevel("Level 109");

                    break;
                case "110":
                    Application.LoadLevel("Level 110");

                    break;
                case "111":
                    Application.LoadLevel("Level 111");

                    break;
                case "112":
                    Application.LoadLevel("Level 112");

                    break;
                case "113":
                    Application.LoadLevel("Level 113");

                    break;
                case "114":
                    Application.LoadLevel("Level 114");

                    break;
                case "115":
                    Application.LoadLevel("Level 115");

                    break;
                case "116":
                    Application.LoadLevel("Level 116");

                    break;
                case "117":
                    Application.LoadLevel("Level 117");

                    break;
                case "118":
                    Application.LoadLevel("Level 118");

                    break;
                case "119":
                    Application.LoadLevel("Level 119");

                    break;
                case "120":
                    Application.LoadLevel("Level 120");

                    break;
                // The threshold 121 matches the one Start uses for pack_open5, so that marker is
                // visible exactly when this case loads the level directly.
                case "121":
                    if(PlayerPrefs.GetInt("UnlockPack")>121)
                        Application.LoadLevel("Level 121");
                    else
                        {
                            unlock_anim.SetBool("on",true);
                            pack.p_no=121;
                        }

                    break;
                case "122":
                    Application.LoadLevel("Level 122");

                    break;
                case "123":
                    Application.LoadLevel("Level 123");

                    break;
                case "124":
                    Application.LoadLevel("Level 124");

                    break;
                case "125":
                    Application.LoadLevel("Level 125");

                    break;
                case "126":
                    Application.LoadLevel("Level 126");

                    break;
                case "127":
                    Application.LoadLevel("Level 127");

                    break;
                case "128":
                    Application.LoadLevel("Level 128");

                    break;
                case "129":
                    Application.LoadLevel("Level 129");

                    break;
                case "130":
                    Application.LoadLevel("Level 130");

                    break;
                case "131":
                    Application.LoadLevel("Level 131");

                    break;
                case "132":
                    Application.LoadLevel("Level 132");

                    break;
                case "133":
                    Application.LoadLevel("Level 133");

                    break;
                case "134":
                    Application.LoadLevel("Level 134");

                    break;
                case "135":
                    Application.LoadLevel("Level 135");

                    break;
                case "136":
                    Application.LoadLevel("Level 136");

                    break;
                case "137":
                    Application.LoadLevel("Level 137");

                    break;
                case "138":
                    Application.LoadLevel("Level 138");

                    break;
                case "139":
                    Application.LoadLevel("Level 139");

                    break;
                case "140":
                    Application.LoadLevel("Level 140");

                    break;
                case "141":
                    Application.LoadLevel("Level 141");

                    break;
                case "142":
                    Application.LoadLevel("Level 142");

                    break;
                case "143":
                    Application.LoadLevel("Level 143");

                    break;
                case "144":
                    Application.LoadLevel("Level 144");

                    break;
                case "145":
                    Application.LoadLevel("Level 145");

                    break;
                case "146":
                    Application.LoadLevel("Level 146");

                    break;
                case "147":
                    Application.LoadLevel("Level 147");

                    break;
                case "148":
                    Application.LoadLevel("Level 148");

                    break;
                case "149":
                    Application.LoadLevel("Level 149");

                    break;
                case "150":
                    Application.LoadLevel("Level 150");

                    break;
                // Setting on to true while the dialog is already up only overwrites p_no with 151;
                // pack's no and ok buttons are what set on back to false.
                case "151":
                    if(PlayerPrefs.GetInt("UnlockPack")>151)
                        Application.LoadLevel("Level 151");
                    else
                        {
                            unlock_anim.SetBool("on",true);
                            pack.p_no=151;
                        }

                    break;
                case "152":
                    Application.LoadLevel("Level 152");

                    break;
                case "153":
                    Application.LoadLevel("Level 153");

                    break;
                case "154":
                    Application.LoadLevel("Level 154");

                    break;
                case "155":
                    Application.LoadLevel("Level 155");

                    break;
                case "156":
                    Application.LoadLevel("Level 156");

                    break;
                case "157":
                    Application.LoadLevel("Level 157");

                    break;
                case "158":
                    Application.LoadLevel("Level 158");

                    break;
                case "159":
                    Application.LoadLevel("Level 159");

                    break;
                case "160":
                    Application.LoadLevel("Level 160");

                    break;
                case "161":
                    Application.LoadLevel("Level 161");

                    break;
                case "162":
                    Application.LoadLevel("Level 162");

                    break;
                case "163":
                    Application.LoadLevel("Level 163");

                    break;
                case "164":
                    Application.LoadLevel("Level 164");

                    break;
                case "165":
                    Application.LoadLevel("Level 165");

                    break;
                case "166":
                    Application.LoadLevel("Level 166");

                    break;
                case "167":
                    Application.LoadLevel("Level 167");

                    break;
                case "168":
                    Application.LoadLevel("Level 168");

                    break;
                case "169":
                    Application.LoadLevel("Level 169");

                    break;
                case "170":
                    Application.LoadLevel("Level 170");

                    break;
                case "171":
                    Application.LoadLevel("Level 171");

                    break;
                case "172":
                    Application.LoadLevel("Level 172");

                    break;
                case "173":
                    Application.LoadLevel("Level 173");

                    break;
                case "174":
                    Application.LoadLevel("Level 174");

                    break;
                case "175":
                    Application.LoadLevel("Level 175");

                    break;
                case "176":
                    Application.LoadLevel("Level 176");

                    break;
                case "177":
                    Application.LoadLevel("Level 177");

                    break;
                case "178":
                    Application.LoadLevel("Level 178");

                    break;
                case "179":
                    Application.LoadLevel("Level 179");

                    break;
                case "180":
                    Application.LoadLevel("Level 180");

                    break;
                // 181 is the last gated level; its unlock stores UnlockPack 182, and levels 182 to
                // 200 below load without any check in this switch.
                case "181":
                    if(PlayerPrefs.GetInt("UnlockPack")>181)
                        Application.LoadLevel("Level 181");
                    else
                        {
                            unlock_anim.SetBool("on",true);
                            pack.p_no=181;
                        }

                    break;
                case "182":
                    Application.LoadLevel("Level 182");

                    break;
                case "183":
                    Application.LoadLevel("Level 183");

                    break;
                case "184":
                    Application.LoadLevel("Level 184");

                    break;
                case "185":
                    Application.LoadLevel("Level 185");

                    break;
                case "186":
                    Application.LoadLevel("Level 186");

                    break;
                case "187":
                    Application.LoadLevel("Level 187");

                    break;
                case "188":
                    Application.LoadLevel("Level 188");

                    break;
                case "189":
                    Application.LoadLevel("Level 189");

                    break;
                case "190":
                    Application.LoadLevel("Level 190");

                    break;
                case "191":
                    Application.LoadLevel("Level 191");

                    break;
                case "192":
                    Application.LoadLevel("Level 192");

                    break;
                case "193":
                    Application.LoadLevel("Level 193");

                    break;
                case "194":
                    Application.LoadLevel("Level 194");

                    break;
                case "195":
                    Application.LoadLevel("Level 195");

                    break;
                case "196":
                    Application.LoadLevel("Level 196");

                    break;
                case "197":
                    Application.LoadLevel("Level 197");

                    break;
                case "198":
                    Application.LoadLevel("Level 198");

                    break;
                case "199":
                    Application.LoadLevel("Level 199");

                    break;
                // 200 is the highest name handled; a button named 201 gets past the parse in Start
                // but reaches default here and loads nothing.
                case "200":
                    Application.LoadLevel("Level 200");

                    break;
                // An unmatched name loads nothing, yet the lines after the switch still run,
                // resetting the time scale and clearing the click state.
                default:
                    break;
            }
            // Time.timeScale is global and persists across scene loads, so it is set back to 1
            // after every handled click, whether or not a level was loaded.
            Time.timeScale = 1;

            mouseup = false;
            // Resetting the shared counter keeps other level buttons and pack from acting on this
            // click.
            button_click.count = 0; 
        }
    }

    /// <summary>
    /// Unity calls this when the mouse button is released after a press on this object's collider;
    /// only the flag is set here so the work runs in Update.
    /// </summary>
    private void OnMouseUp() {
        mouseup = true;
    }
}

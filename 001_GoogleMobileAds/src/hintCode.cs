/*
 * Runs a paid hint dialog for the current level. Clicks on objects carrying this script are
 * recorded in OnMouseUp, counted through the shared button_click.count and handled in Update by
 * the clicked object's name: bulb opens the dialog through the Hint animator's on parameter, yes
 * sets show to 1 or 2 from the saved coin balance, and no and ok close it. Each press first
 * rebuilds, from the loaded level index, a bool array copied from that level's MyTouch type and a
 * parallel word array. With show at 1, Update charges minCoin, gathers the words whose flag is
 * true and displays one of them at random.
 */
using UnityEngine;
using System.Collections.Generic;

public class hintCode : MonoBehaviour
{
	/// <summary>
	/// Index into flagString while Update walks flagArray. It starts at -1 so the first increment
	/// lands on 0, and the loop puts it back to -1 once it reaches the last word. When the two
	/// arrays have equal length, it therefore holds -1 between picks.
	/// </summary>
	int count = -1;
	/// <summary>
	/// Filled in OnMouseDown for the loaded level. Entry i decides whether entry i of flagString
	/// can be the hint. It is public, so for a level the switch does not handle, the inspector
	/// value or the previous press's value stays in use.
	/// </summary>
	public bool[] flagArray;
	public string[] flagString;
	int strLen;
	/// <summary>
	/// Static, so every hintCode instance shares this list. It holds the eligible words for one
	/// pick and is cleared right after that pick, so it is empty between picks. Entries are stored
	/// as object, and ToString gets the text back.
	/// </summary>
	static List<object> finalList=new List<object>();
	/// <summary>
	/// Count of eligible words at pick time; random is then drawn from 0 to listLen - 1.
	/// </summary>
	int listLen;
	int random;
	/// <summary>
	/// Overwritten with Application.loadedLevel on every press, so any inspector value only lasts
	/// until the first click.
	/// </summary>
	public int lvl_no;
	/// <summary>
	/// Price of one hint and the lowest balance that lets yes proceed. With a saved balance of 30,
	/// yes sets show to 1 and the charge leaves 5; with 20, show becomes 2 and nothing is charged.
	/// </summary>
	int minCoin = 25;
	
	/// <summary>
	/// Parts of the hint popup. Update and OnMouseDown show or hide bg, the hint text and the close
	/// sprite together, and they toggle the close collider with them.
	/// </summary>
	SpriteRenderer close;
	SpriteRenderer bg;
	TextMesh hint;
	GameObject hint_page;
	
	/// <summary>
	/// The on parameter of hint_anim is the open state of the dialog. Update reads the on
	/// parameters of pause_anim and light only to hide the popup.
	/// </summary>
	Animator pause_anim;
	Animator hint_anim;
	Animator level_anim;
	Animator light;
	/// <summary>
	/// Set by OnMouseUp and consumed by Update, which turns one release into one increment of
	/// button_click.count and then clears the flag.
	/// </summary>
	bool mouseup;
	
	/// <summary>
	/// Pending action for this instance's next Update: 0 means none, 1 means charge and show a
	/// hint, and 2 means switch to the second message with the ok button. Only the yes branch sets
	/// it, and the block that acts on it resets it to 0.
	/// </summary>
	int show;
	
	/// <summary>
	/// Dialog pieces found by name in Start. msg1, yes, no, yes1 and no1 form the confirm state,
	/// and msg2, ok and ok1 form the other state. Only yes, no and ok get their colliders toggled,
	/// so only those can be clicked.
	/// </summary>
	GameObject back;
	GameObject coin;
	GameObject rajmudra;
	GameObject bulb;
	GameObject msg1;
	GameObject msg2;
	GameObject yes;
	GameObject no;
	GameObject yes1;
	GameObject no1;
	GameObject ok;
	GameObject ok1;
	/// <summary>
	/// Caches scene objects by name, so each named object must exist in the loaded scene when this
	/// runs; otherwise the GetComponent call on the null result throws. It then sets the confirm
	/// layout and hides the popup, the same state Update restores every frame while the dialog is
	/// closed.
	/// </summary>
	void Start ()
	{
		// Each instance of this script repeats these lookups by the same names, so the instances
		// work on the same dialog and popup objects found in the scene.
		pause_anim = GameObject.Find ("Pause").GetComponent <Animator> ();
		hint_anim = GameObject.Find ("Hint").GetComponent <Animator> ();
		level_anim = GameObject.Find ("LevelComplete").GetComponent <Animator> ();
		
		back = GameObject.Find ("previous");
		coin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		hint_page = GameObject.Find ("Hint");
		msg1 = GameObject.Find ("Main_msg");
		msg2 = GameObject.Find ("2ndMain");
		no = GameObject.Find ("no");
		yes=GameObject.Find("yes");
		no1 = GameObject.Find ("no1");
		yes1 = GameObject.Find ("yes1");
		ok = GameObject.Find ("ok");
		ok1 = GameObject.Find ("ok1");
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		// Confirm layout: the main message and the yes/no pair are visible, and yes and no are
		// clickable.
		msg1.GetComponent<Renderer> ().enabled = true;
		yes1.GetComponent<Renderer> ().enabled = true;
		no1.GetComponent<Renderer> ().enabled = true;
		yes.GetComponent<Renderer> ().enabled = true;
		yes.GetComponent<Collider> ().enabled = true;
		no.GetComponent<Renderer> ().enabled = true;
		no.GetComponent<Collider> ().enabled = true;
		
		// The alternate layout is hidden and the ok collider is turned off, so only one button set
		// can receive clicks at a time.
		msg2.GetComponent<Renderer> ().enabled = false;
		ok.GetComponent<Renderer> ().enabled = false;
		ok.GetComponent<Collider> ().enabled = false;
		ok1.GetComponent<Renderer> ().enabled = false;
		
		
		// Starts with the dialog closed. Update reads this parameter each frame to decide which
		// layout to enforce.
		hint_anim.SetBool ("on", false);

		hint = GameObject.Find ("hint_show").GetComponent<TextMesh> ();
		close = GameObject.Find ("hint_close").GetComponent<SpriteRenderer> ();
		bg = GameObject.Find ("hint_back").GetComponent<SpriteRenderer> ();
		
		// The popup stays hidden until a paid pick succeeds. Turning off the close collider also
		// stops hint_close from receiving a press while the popup is hidden.
		bg.enabled = false;
		hint.transform.renderer.enabled = false;
		close.enabled = false;
		close.collider.enabled = false;
		
}
	
	/// <summary>
	/// Handles, in this order: restoring the confirm layout while the dialog is closed, a pending
	/// paid hint, a pending second message, hiding the popup under other overlays, and finally a
	/// click recorded by OnMouseUp. Because the click is handled last, a show value set by yes is
	/// acted on in the next frame's Update, provided the dialog is still on then.
	/// </summary>
	void Update ()
	{
		// Runs every frame while the dialog is closed, so whichever layout was shown last, the
		// next opening starts from the yes/no confirm layout.
		if (!hint_anim.GetBool ("on")) {
			msg1.GetComponent<Renderer> ().enabled = true;
			yes1.GetComponent<Renderer> ().enabled = true;
			no1.GetComponent<Renderer> ().enabled = true;
			yes.GetComponent<Renderer> ().enabled = true;
			yes.GetComponent<Collider> ().enabled = true;
			no.GetComponent<Renderer> ().enabled = true;
			no.GetComponent<Collider> ().enabled = true;
		
			msg2.GetComponent<Renderer> ().enabled = false;
			ok.GetComponent<Renderer> ().enabled = false;
			ok.GetComponent<Collider> ().enabled = false;
			ok1.GetComponent<Renderer> ().enabled = false;
		}
		
		// Reached one frame after yes was handled with enough coins. The use counter and the
		// balance are written to PlayerPrefs before any word is chosen, so both change even when
		// no flag is true and nothing is shown.
		if (hint_anim.GetBool ("on") && show == 1) {
			// PlayerPrefs.GetInt returns 0 for a key that is not set yet, so the first hint stores
			// 1.
			int hint_use_count = PlayerPrefs.GetInt ("total_hint_used_count");
			PlayerPrefs.SetInt ("total_hint_used_count", hint_use_count + 1);
			
			// With a saved balance of 100 this stores 75; the balance was checked against minCoin
			// when yes was handled, one frame earlier.
			int curBalance = PlayerPrefs.GetInt ("coins");
			PlayerPrefs.SetInt ("coins", curBalance - minCoin);
				#region RANDOM STRING MAKING
				// strLen is the word count for this level, taken from the arrays built on this
				// instance's last press.
				strLen=flagString.Length;
				// Walks the flags in order and advances count alongside, so flagArray[i] lines up
				// with flagString[i]. For level 1 with flags false, true, false, true, false,
				// count moves from 0 to 4, the second and fourth words are added, and the check at
				// count 4 returns count to -1.
				foreach (bool checkFlag in flagArray) {
					// Keeps count from stepping past the last word index. With equal-length arrays
					// and count starting at -1, the reset below fires first, so this test passes
					// on every flag.
					if(count<strLen){
						count+=1;
						}
					if (checkFlag == true) {
						// Only the word is stored, not its index, so the pick below works on text
						// alone.
						finalList.Add (flagString[count]);
					}
					// Wraps count back to -1 after the last word, so the next pick starts again at
					// index 0. A flagArray longer than flagString would also start over at word 0.
					if (count == strLen - 1) {
						count = (-1);
					}
				}
				
				// Number of true flags, which is 0 when none are set.
				listLen=finalList.Count;
				
				// With no eligible word the popup stays hidden, while the counter and balance
				// updates above remain in effect.
				if (listLen > 0) {
					// Unity's integer Random.Range excludes the upper bound, so with 3 eligible
					// words the index is 0, 1 or 2.
					random=Random.Range (0, listLen);	
					// The popup parts are shown together, and the close collider is enabled so
					// hint_close can receive OnMouseDown.
					hint.transform.renderer.enabled = true;
					bg.enabled = true;
					hint.text = finalList [random].ToString ();
					close.enabled = true;
					close.collider.enabled = true;
				}
				// Clearing here keeps the shared static list empty for the next pick by any
				// instance. Without it, words from earlier picks or other levels would stay
				// eligible.
				finalList.Clear();
				#endregion
			// Clearing show and closing the dialog in the same frame makes this block run once per
			// yes click. Closing also makes the next Update restore the confirm layout.
			show = 0;
			// Setting on to false before the overlay check below keeps that check from hiding the
			// hint just shown, unless the light or pause animator is on.
			hint_anim.SetBool ("on", false);
		}
		
		// Reached one frame after yes was handled with fewer than minCoin coins. The dialog stays
		// open and switches to msg2 with an ok button, and clicking ok closes it.
		if (hint_anim.GetBool ("on") && show == 2) {

			msg1.GetComponent<Renderer> ().enabled = false;
			yes1.GetComponent<Renderer> ().enabled = false;
			no1.GetComponent<Renderer> ().enabled = false;
			yes.GetComponent<Renderer> ().enabled = false;
			yes.GetComponent<Collider> ().enabled = false;
			no.GetComponent<Renderer> ().enabled = false;
			no.GetComponent<Collider> ().enabled = false;
			
			ok.GetComponent<Renderer> ().enabled = true;
			ok.GetComponent<Collider> ().enabled = true;
			ok1.GetComponent<Renderer> ().enabled = true;
			msg2.GetComponent<Renderer> ().enabled = true;
			// Reset so the swap happens once. The layout then stays until the dialog closes and
			// the first block restores the confirm layout.
			show=0;
		}
		// The popup is hidden whenever the light, pause or hint animator has on set, so it never
		// sits over those overlays. Only another paid pick shows it again.
		if (light.GetBool ("on") || pause_anim.GetBool ("on")||hint_anim.GetBool("on")) {
			bg.enabled=false;
			hint.renderer.enabled=false;
			close.enabled=false;
			close.collider.enabled=false;
		}
		
		// A release on this object adds one to the shared counter. The check just below runs in
		// the same Update, so this instance handles its own click in the same frame.
		if (mouseup) {

			// The counter is read through the type name, so one value is shared by all instances
			// of this script.
			button_click.count++;
		}
		
		// Any instance whose Update sees the counter at 1 or more acts on its own object name and
		// resets the counter. The first instance to reach this check after an increment therefore
		// consumes the click, and objects with other names only clear it.
		if (button_click.count >= 1) {
			
			// The bulb opens the dialog and sets global_pause.f to 1. Nothing in this code sets it
			// back.
			if (transform.name == "bulb") {
				global_pause.f = 1;
				hint_anim.SetBool ("on", true);
			}
			// The balance is checked at click time, and the charge happens one frame later in the
			// show == 1 block. With exactly 25 coins show becomes 1; with 24 it becomes 2.
			if (transform.name == "yes") {
				
				if (PlayerPrefs.GetInt ("coins") >= minCoin) {
					show = 1;
				} else {
					show = 2;
				}
			}
			// no leaves the confirm layout and ok leaves the second message. Both close the
			// dialog, and the next frame restores its layout.
			if (transform.name == "no"||transform.name=="ok") {
				hint_anim.SetBool ("on", false);
			}
			// Both are cleared together so one release triggers one action, even when the name
			// matched none of the branches.
			mouseup = false;
			button_click.count = 0;
		}
	}
	
	/// <summary>
	/// Unity calls this when a press that began on this object's collider is released. It only
	/// records the release for Update, so an object whose collider is off, such as ok in the
	/// confirm layout, never gets here.
	/// </summary>
	void OnMouseUp ()
	{
		
		mouseup = true;
	}
	
	/// <summary>
	/// Runs on press, before OnMouseUp. For the yes button, the word arrays for the current level
	/// are therefore rebuilt before the click reaches Update and before the following frame reads
	/// them for a pick.
	/// </summary>
	void OnMouseDown ()
	{
		// Hides the same popup parts that the paid pick shows, and turns off the close collider so
		// it cannot be pressed while hidden.
		if (transform.name == "hint_close") {
			hint.renderer.enabled = false;
			close.enabled = false;
			bg.enabled=false;
			close.collider.enabled = false;
		}	
		
		// Moves the Hint object to y = 0 and keeps its x and z. Nothing in this code moves it
		// back.
		if (transform.name == "hint_panel") {
			hint_page.transform.position = new Vector3 (hint_page.transform.position.x, 0, hint_page.transform.position.z);
		}
    #region GETFLAG
        // Application.loadedLevel is the build index of the loaded scene and selects the case
        // below. This part runs on every press of any object carrying this script, whatever its
        // name.
        lvl_no=Application.loadedLevel;

        // Each case copies the current values of one MyTouch type's flags into a new bool array
        // and sets a string array in the same order. Later changes to those flags are not seen
        // until the next press. In each case here the two arrays have the same length, which the
        // count loop in Update relies on to keep flags and words aligned.
        switch (lvl_no)
        {
            case (1):
                // Five flags from MyTouch1 pair by position with the five words below. If only the
                // first and last flags are true, finalList holds the first and last words and
                // Random.Range(0, 2) picks one of them.
                flagArray = new bool[]{
                                MyTouch1.ton,MyTouch1.ear,MyTouch1.ski,MyTouch1.nos,MyTouch1.eye
                                      };
                flagString = new string[]{
                                "Tongue","Ears","Skin","Nose","Eyes"
                                         };
                break;
            case (2):
                // Six MyTouch2 flags against six words. With all six true, listLen is 6 and the
                // index runs from 0 to 5.
                flagArray = new bool[]{
                                MyTouch2.gau,MyTouch2.gra,MyTouch2.ora,MyTouch2.man,MyTouch2.app,MyTouch2.str
                                      };
                flagString = new string[]{
                                "Guava","Grapes","Orange","Mango","Apple","Strawberry"
                                         };
                break;

            case (3):
                // Eight flags and eight words; the loop walks count from 0 to 7 and resets it to
                // -1 at the eighth.
                flagArray = new bool[]{
				                	    MyTouch3.wol,MyTouch3.leo,MyTouch3.tig,MyTouch3.cee,MyTouch3.fox,MyTouch3.ele,MyTouch3.lio,MyTouch3.gir
                                      };
                flagString = new string[]{
                                        "Wolf","Leopard","Tiger","Cheetah","Fox","Elephant","Lion","Giraffe"
                                         };
                break;
            case (4):
                // Six flags and six words. With none true, listLen is 0 and the popup stays
                // hidden, but the charge still applies.
                flagArray = new bool[]{
                                    MyTouch4.cap,MyTouch4.sco,MyTouch4.can,MyTouch4.vir,MyTouch4.pis,MyTouch4.ari
                                      };
                flagString = new string[]{
                                        "Capricorn","Scorpio","Cancer","Virgo","Pisces","Aries"
                                         };
                break;
            case (5):
                // Six flags from MyTouch5 line up with six words. A single true flag makes that
                // word the hint, since Random.Range(0, 1) returns 0.
                flagArray = new bool[]{
                                         MyTouch5.lib,MyTouch5.gem,MyTouch5.aqu,MyTouch5.leo,MyTouch5.tau,MyTouch5.sag
                                };
                flagString = new string[]{
                                             "Libra","Gemini","Aquarius","Leo","Taurus","Sagittarius"
                                         };
                break;
            case (6):
                // Ten flags and ten words. Three true flags give an index of 0, 1 or 2 into
                // finalList.
                flagArray = new bool[]{
                                         MyTouch6.mar,MyTouch6.ear,MyTouch6.moo,MyTouch6.sat,MyTouch6.plu,MyTouch6.sun,MyTouch6.mer,MyTouch6.ven,MyTouch6.nep,MyTouch6.jup
                                };
                flagString = new string[]{
                                             "Mars","Earth","Moon","Saturn","Pluto","Sun","Mercury","Venus","Neptune","Jupiter"
                                         };
                break;
            case (7):
                // Ten flags paired with ten words. The string literal below spans an extra line
                // but still holds ten entries.
                flagArray = new bool[]{
                                         MyTouch7.ame,MyTouch7.afr,MyTouch7.ant,MyTouch7.atl,MyTouch7.arc,MyTouch7.eur,MyTouch7.aus,MyTouch7.asi,MyTouch7.pac,MyTouch7.ind
                                      };
                flagString = new string[]{
                                             "America","Africa","Antarctica","Atlantic","Arctic","Europe","Australia","Asia","Pacific","Indian"
                                         
                                         };
                break;
            case (8):
                // Six flags and six words; the chosen word is displayed exactly as spelled here.
                flagArray = new bool[]{
                                         MyTouch8.enc,MyTouch8.jou,MyTouch8.refe,MyTouch8.dic,MyTouch8.mag,MyTouch8.nov
                                      };
                flagString = new string[]{
                                             "Encyclopedia","Journaliz","Reference","Dictionary","Magazine","Novel"
                                         };
								break;
            case (9):
                // Seven flags against seven words. If the third and seventh are true, finalList is
                // the third word followed by the seventh.
                flagArray = new bool[]{
                                         MyTouch9.spo,MyTouch9.jou,MyTouch9.des,MyTouch9.act,MyTouch9.sin,MyTouch9.lyr,MyTouch9.tea
                                      };
				flagString = new string[]{
                                             "Sportsman","Journalist","Designer","Actor","Singer","Lyricist","Teacher"
                                         };
                break;
            case (10):
                // Seven flags and seven words from MyTouch10; count reaches 6 on the last flag and
                // is reset to -1.
                flagArray = new bool[]{
                                         MyTouch10.wri,MyTouch10.ind,MyTouch10.anc,MyTouch10.doc,MyTouch10.arc,MyTouch10.mus,MyTouch10.eng
                                      };
                flagString = new string[]{
                                             "Writer","Industrialist","Anchor","Doctor","Architect","Musician","Engineer"
                                         };
                break;
            case (11):
                // Seven flags and seven words. Order matters: reordering only one of the two
                // arrays would pair flags with the wrong words.
                flagArray = new bool[]{
                                         MyTouch11.sto,MyTouch11.pla,MyTouch11.rev,MyTouch11.nex,MyTouch11.forr,MyTouch11.exi,MyTouch11.pau
                                      };
                flagString = new string[]{
                                             "Stop","Play","Reverse","Next","Forward","Exit","Pause"
                                         };
                break;
            case (12):
                // Eight flags and eight words; with four true, listLen is 4 and random lands in 0
                // to 3.
                flagArray = new bool[]{
                                         MyTouch12.wha,MyTouch12.tel,MyTouch12.vib,MyTouch12.sky,MyTouch12.fac,MyTouch12.twi,MyTouch12.mes,MyTouch12.hik
                                      };
                flagString = new string[]{
                                             "Whatsapp","Telegram","Viber","Skype","Facebook","Twitter","Messenger","Hike"
                                         };
                break;
            case (13):
                // Six flags and six words. The values are copied at press time, so a flag that
                // turns true afterwards is ignored until the next press.
                flagArray = new bool[]{
                                         MyTouch13.ero,MyTouch13.evo,MyTouch13.slu,MyTouch13.sna,MyTouch13.tor,MyTouch13.slo
                                      };
                flagString = new string[]{
                                             "Erosion","Evolution","Slug","Snail","Tortoise","Sloth"
                                         };
                break;
            case (14):
                // Ten flags and ten words; the tenth flag pairs with index 9, the last value count
                // reaches before it resets.
                flagArray = new bool[]{
                                         MyTouch14.har,MyTouch14.flu,MyTouch14.cui,MyTouch14.sit,MyTouch14.tri,MyTouch14.flum,MyTouch14.tru,MyTouch14.pia,MyTouch14.mar,MyTouch14.vee
                                      };
                flagString = new string[]{
                                             "Harmonium","Flute","Cuica","Sitar","Triangle","Flumpet","Trumphets","Piano","Marimba","Veena"
                                         };
                break;
            case (15):
                // Six flags and six words. With the second and fifth flags true, Random.Range(0,
                // 2) returning 1 shows the fifth word.
                flagArray = new bool[]{
                                         MyTouch15.mul,MyTouch15.lit,MyTouch15.blu,MyTouch15.pea,MyTouch15.peac,MyTouch15.che
                                      };
                flagString = new string[]{
                                             "Mulberry","Litchi","Blueberry","Pears","Peach","Cherry"
				                         };
                break;
            case (16):
                // Five flags and five words; the words containing spaces appear unchanged in the
                // TextMesh.
                flagArray = new bool[]{
                                         MyTouch16.bou,MyTouch16.tof,MyTouch16.dai,MyTouch16.fiv,MyTouch16.gal
                                      };
                flagString = new string[]{
                                             "Bournville","Toffee","Dairy Milk","Five Star","Galaxy"
                                         };
                break;
            case (17):
                // Six flags and six words; with every flag false, finalList stays empty and the
                // display block is skipped.
                flagArray = new bool[]{
                                         MyTouch17.den,MyTouch17.tem,MyTouch17.len,MyTouch17.forc,MyTouch17.hea,MyTouch17.imp
                                      };
                flagString = new string[]{
                                             "Density","Temperature","Length","Force","Heat","Impulse"
                                         };
                break;
            case (18):
                // Six flags and six words, paired index by index from 0 to 5.
                flagArray = new bool[]{
                                         MyTouch18.pan,MyTouch18.lg,MyTouch18.son,MyTouch18.phi,MyTouch18.sam,MyTouch18.cro
                                      };
                flagString = new string[]{
                                             "Panasonic","LG","Sony","Philips","Samsung","Croma"
                                         };
                break;
            case (19):
                // Five flags and five words; a single true flag among the five always yields its
                // own word.
                flagArray = new bool[]{
                                         MyTouch19.tos,MyTouch19.del,MyTouch19.len,MyTouch19.vio,MyTouch19.app
						                };
                flagString = new string[]{
                                             "Toshiba","Dell","Lenovo","Vaio","Apple"
                                         };
								break;
            case (20):
                // Seven flags and seven words; listLen can be anything from 0 to 7 for this level.
                flagArray = new bool[]{
                                         MyTouch20.fli,MyTouch20.jab,MyTouch20.eba,MyTouch20.sna,MyTouch20.olx,MyTouch20.ama,MyTouch20.ali
                                      };
                flagString = new string[]{
                                             "Flipkart","Jabong","ebay","Snapdeal","OLX","Amazon","Alibaba"
                                         };
                break;
            case (21):
                // Seven flags and seven words; with all true, each word has a one in seven chance.
                flagArray = new bool[]{
                                         MyTouch21.ros,MyTouch21.sun,MyTouch21.dai,MyTouch21.lav,MyTouch21.lot,MyTouch21.lil,MyTouch21.jas
                                      };
                flagString = new string[]{
                                             "Rose","Sunflower","Daisy","Lavender","Lotus","Lily","Jasmine"
                                         };
                break;
            case (22):
                // Eight flags and eight words; the sixth flag maps to index 5 of the word list.
                flagArray = new bool[]{
                                         MyTouch22.boo,MyTouch22.jpe,MyTouch22.jav,MyTouch22.rea,MyTouch22.web,MyTouch22.java,MyTouch22.url,MyTouch22.lin
                                      };
                flagString = new string[]{
                                             "Bookmark","Jpeg","Javascript","Real Audio","Web server","Java","Url","Link"
                                         };
                break;
            case (23):
                // Seven flags and seven words. With the first, fourth and sixth true, finalList
                // holds those three words in that order.
                flagArray = new bool[]{
                                         MyTouch23.coi,MyTouch23.wit,MyTouch23.bil,MyTouch23.bal,MyTouch23.bor,MyTouch23.cre,MyTouch23.loa
                                      };
                flagString = new string[]{
                                             "Coin","Withdraw","Bill","Balance","Borrow","Credit","Loan"
                                         };
                break;
            case (24):
                // Eight flags against eight words; count visits 0 through 7 once per pick.
                flagArray = new bool[]{
                                         MyTouch24.mah,MyTouch24.ford,MyTouch24.aud,MyTouch24.bmw,MyTouch24.nis,MyTouch24.ren,MyTouch24.hon,MyTouch24.fia
                                      };
                flagString = new string[]{
                                             "Mahindra","Ford","Audi","BMW","Nissan","Renault","Honda","Fiat"
                                         };
                break;
            case (25):
                // Eight flags and eight words; the one word containing a space is still shown as a
                // single hint line.
                flagArray = new bool[]{
                                         MyTouch25.the,MyTouch25.gau,MyTouch25.bea,MyTouch25.ano,MyTouch25.tri,MyTouch25.mic,MyTouch25.tes,MyTouch25.bur
                                      };
                flagString = new string[]{
                                             "Thermometer","Gauge","Beaker","Anod","Tripod","Microscope","Test Tube","Burner"
                                         };
                break;
            case (26):
                // Six flags and six words; with five true, listLen is 5 and random is 0 to 4.
                flagArray = new bool[]{
                                         MyTouch26.mam,MyTouch26.car,MyTouch26.amp,MyTouch26.omn,MyTouch26.rep,MyTouch26.her
                                      };
                flagString = new string[]{
                                             "Mammal","Carnivorous","Amphibian","Omnivorous","Reptile","Herbivorous"
                                         };
                break;
            case (27):
                // Seven flags and seven words; a true last flag adds the seventh word at the end
                // of finalList.
                flagArray = new bool[]{
                                         MyTouch27.dis,MyTouch27.nic,MyTouch27.sta,MyTouch27.ndt,MyTouch27.car,MyTouch27.cen,MyTouch27.ani
                                      };
                flagString = new string[]{
                                            "Discovery","Nickelodeon","Star","Ndtv","Cartoon Network","Central","Animal Planet"
                                         };
                break;
            case (28):
                // Eight flags and eight words; two true flags give an even choice between their
                // words.
                flagArray = new bool[]{
                                         MyTouch28.dov,MyTouch28.bat,MyTouch28.woo,MyTouch28.kin,MyTouch28.duc,MyTouch28.spa,MyTouch28.cra,MyTouch28.owl
                                      };
                flagString = new string[]{
                                             "Dove","Bat","Woodpecker","Kingfisher","Duck","Sparrow","Crane","Owl"
                                         };
                break;
            case (29):
                // Ten flags and ten words; with all ten true, each word has a one in ten chance.
                flagArray = new bool[]{
                                         MyTouch29.fru,MyTouch29.ant,MyTouch29.eui,MyTouch29.joy,MyTouch29.dis,MyTouch29.tru,MyTouch29.ang,MyTouch29.lov,MyTouch29.sad,MyTouch29.env
                                      };
                flagString = new string[]{
                                            "Frustration","Anticipation","Guilty","Joy","Disgust","Trust","Anger","Love","Sadness","Envy"
                                         };
                break;
            case (30):
                // Eight flags and eight words, copied into new arrays on every press.
                flagArray = new bool[]{
                                            MyTouch30.cho,MyTouch30.sta,MyTouch30.boa,MyTouch30.cre,MyTouch30.cla,MyTouch30.ban,MyTouch30.arm,MyTouch30.flo
                                      };
                flagString = new string[]{
                                            "Choir","Staff","Board","Crew","Class","Band","Army","Flock"
                                         };
                break;
            case (31):
                // Eight flags and eight words. With the second and third flags true, index 0 shows
                // the second word and index 1 the third.
                flagArray = new bool[]{
                                         MyTouch31.aud,MyTouch31.gro,MyTouch31.tro,MyTouch31.cro,MyTouch31.gan,MyTouch31.epa,MyTouch31.tea,MyTouch31.bun
                                      };
                flagString = new string[]{
                                             "Audience","Group","Troupe","Crowd","Gang","Epa nfl","Team","Bunch"
                                         };
                break;
            case (32):
                // Five flags and five words, so listLen is at most 5.
                flagArray = new bool[]{
                                         MyTouch32.xen,MyTouch32.arg,MyTouch32.kry,MyTouch32.neo,MyTouch32.rad
                                      };
                flagString = new string[]{
                                             "Xenon","Argon","Krypton","Neon","Radon"
                                         };
                break;
            case (33):
                // Eight flags and eight words; flags are read from MyTouch33 at press time only.
                flagArray = new bool[]{
                                         MyTouch33.tam,MyTouch33.tur,MyTouch33.gin,MyTouch33.saf,MyTouch33.min,MyTouch33.pep,MyTouch33.ani,MyTouch33.sal
                                      };
                flagString = new string[]{
                                             "Tamarind","Turmeric","Ginger","Saffron","Mint","Pepper","Aniseed","Salt"
                                         };
                break;
            case (34):
                // Nine flags and nine words; count runs from 0 to 8 and resets at the ninth flag.
                flagArray = new bool[]{
                                         MyTouch34.kru,MyTouch34.tan,MyTouch34.gar,MyTouch34.mer,MyTouch34.hip,MyTouch34.sal,MyTouch34.bal,MyTouch34.jiv,MyTouch34.zum
                                      };
                flagString = new string[]{
                                             "Krumping","Tango","Garba","Merengue","Hiphop","Salsa","Ballet","Jive","Zumba"
                                         };
                break;
            case (35):
                // Six flags and six words. Only true flags contribute, so with every flag true all
                // six words are offered.
                flagArray = new bool[]{
                                         MyTouch35.fla,MyTouch35.kat,MyTouch35.jaz,MyTouch35.moo,MyTouch35.bha,MyTouch35.cha
                                      };
                flagString = new string[]{
                                             "Flamenco","Kathak","Jazz","Moonwalk","Bhangra","Chachak"
                                         };
                break;
            case (36):
                // Seven flags and seven words; with just the fifth flag true, the word at index 4
                // is the hint.
                flagArray = new bool[]{
                                         MyTouch36.dha,MyTouch36.was,MyTouch36.osl,MyTouch36.amm,MyTouch36.pari,MyTouch36.teh,MyTouch36.lon
                                      };
                flagString = new string[]{
                                             "Dhaka","Washington","Oslo","Amman","Paris","Tehran","London"
                                         };
                break;
            case (37):
                // Seven flags and seven words in matching order, index 0 through 6.
                flagArray = new bool[]{
                                         MyTouch37.joh,MyTouch37.nai,MyTouch37.rom,MyTouch37.ber,MyTouch37.jak,MyTouch37.ath,MyTouch37.mad
                                      };
                flagString = new string[]{
                                             "Johannesburg","Nairobi","Rome","Bern","Jakarta","Athens","Madrid"
                                         };
                break;
            case (38):
                // Nine flags and nine words; with three true, Random.Range(0, 3) chooses among
                // them.
                flagArray = new bool[]{
                                         MyTouch38.her,MyTouch38.mag,MyTouch38.emp,MyTouch38.whe,MyTouch38.sta,MyTouch38.str,MyTouch38.tow,MyTouch38.pap,MyTouch38.empr
                                      };
                flagString = new string[]{
                                             "Hermit","Magician","Emperor","Wheel","Star","Strength","Tower","Papesse","Empress"
                                         };
                break;
            case (39):
                // Ten flags and ten words; listLen ranges from 0 to 10 for this level.
                flagArray = new bool[]{
                                         MyTouch39.joe,MyTouch39.faw,MyTouch39.cat,MyTouch39.tad,MyTouch39.lal,MyTouch39.chi,MyTouch39.kit,MyTouch39.pig,MyTouch39.owl,MyTouch39.foa
                                      };
                flagString = new string[]{
                                             "Joey","Fawn","Caterpillar","Tadpole","Lale","Chick","Kitten","Piglet","Owlet","Foal"
                                         };
                break;
            case (40):
                // Eight flags and eight words. The first flag is compared with the first word
                // because count starts each pick at -1.
                flagArray = new bool[]{
                                         MyTouch40.tou,MyTouch40.rub,MyTouch40.dia,MyTouch40.pea,MyTouch40.moo,MyTouch40.emb,MyTouch40.cor,MyTouch40.amb
                                      };
                flagString = new string[]{
                                             "Tourmaline","Ruby","Diamond","Pearl","Moonstone","Emerald","Coral","Amber"
                                         };
                break;
            case (41):
                // Nine flags and nine words; the last pair sits at index 8.
                flagArray = new bool[]{
                                         MyTouch41.jad,MyTouch41.sap,MyTouch41.top,MyTouch41.iol,MyTouch41.jas,MyTouch41.pfr,MyTouch41.ivo,MyTouch41.she,MyTouch41.opa
                                      };
                flagString = new string[]{
                                             "Jade","Sapphire","Topaz","Iolite","Jasper","Peridot","Ivory","Shells","Opal"
                                         };
                break;
            case (42):
                // Six flags and six words; with only the third flag true, finalList has a single
                // entry at index 0.
                flagArray = new bool[]{
                                         MyTouch42.dir,MyTouch42.lon,MyTouch42.cli,MyTouch42.lat,MyTouch42.glo,MyTouch42.pop
                                      };
                flagString = new string[]{
                                             "Direction","Longitude","Climate","Latitude","Globe","Population"
                                         };
                break;
            case (43):
                // Four flags and four words, the shortest list in the switch, so listLen is at
                // most 4.
                flagArray = new bool[]{
                                         MyTouch43.the,MyTouch43.bar,MyTouch43.ane,MyTouch43.van
                                      };
                flagString = new string[]{
                                             "Thermometer","Barometer","Anemometer","Vane"
                                         };
                break;
            case (44):
                // Five flags and five words; with flags two and five true, the hint is the second
                // or the fifth word.
                flagArray = new bool[]{
                                         MyTouch44.squ,MyTouch44.sub,MyTouch44.div,MyTouch44.mul,MyTouch44.add
                                      };
                flagString = new string[]{
                                             "Square","Subtract","Divide","Multiply","Add"
                                         };
                break;
            case (45):
                // Five flags and five words; the two words with spaces are displayed as written.
                flagArray = new bool[]{
                                         MyTouch45.jak,MyTouch45.sup,MyTouch45.jam,MyTouch45.spi,MyTouch45.iro
                                      };
                flagString = new string[]{
                                             "Jackie Chan","Superman","James Bond","Spiderman","Ironman"
                                         };
                break;
            case (46):
                // Six flags and six words; with all true, index 5 is the sixth word.
                flagArray = new bool[]{
                                         MyTouch46.gra,MyTouch46.dau,MyTouch46.gran,MyTouch46.aun,MyTouch46.fat,MyTouch46.mot
                                      };
                flagString = new string[]{
                                             "Grandmother","Daughter","Grandfather","Aunt","Father","Mother"
                                         };
                break;
            case (47):
                // Six flags and six words; false flags add nothing to finalList.
                flagArray = new bool[]{
                                            MyTouch47.spo,MyTouch47.kni,MyTouch47.pla,MyTouch47.gla,MyTouch47.fork,MyTouch47.bea
                                      };
                flagString = new string[]{
                                            "Spoon","Knife","Plate","Glass","Fork","Beater"
                                         };
                break;
            case (48):
                // Eight flags and eight words. With four true and random at 3, the fourth eligible
                // word is shown.
                flagArray = new bool[]{
                                            MyTouch48.ava,MyTouch48.flo,MyTouch48.vol,MyTouch48.lan,MyTouch48.cyc,MyTouch48.tsu,MyTouch48.bli,MyTouch48.ear
                                      };
                flagString = new string[]{
                                             "Avalanche","Flood","Volcano","Landslide","Cyclone","Tsunami","Blizzard","Earthquake"
                                         };
                break;
            case (49):
                // Seven flags and seven words; count resets after index 6.
                flagArray = new bool[]{
                                            MyTouch49.sha,MyTouch49.boo,MyTouch49.sca,MyTouch49.pen,MyTouch49.era,MyTouch49.col,MyTouch49.refi
                                      };
                flagString = new string[]{
                                             "Sharpener","Book","Scale","Pencil","Eraser","Colors","Refill"
                                         };
                break;
            case (50):
                // Seven flags and seven words, built as new arrays so the arrays from an earlier
                // press are replaced.
                flagArray = new bool[]{
                                            MyTouch50.bla,MyTouch50.tie,MyTouch50.shi,MyTouch50.tac,MyTouch50.tea,MyTouch50.top,MyTouch50.shr
                                      };
                flagString = new string[]{
                                             "Blazer","Tie","Shirt","Jacket","Jeans","Top","Shrug"
                                         };
                break;
            case (51):
                // Seven flags and seven words; the second flag maps to index 1.
                flagArray = new bool[]{
                                        MyTouch51.fou,MyTouch51.mas,MyTouch51.eye,MyTouch51.oin,MyTouch51.lip,MyTouch51.per,MyTouch51.koh
                                      };
                flagString = new string[]{
                                            "Foundation","Mascara","Eyeliner","Ointment","Lipstick","Perfume","Kohl"
                                         };
                break;
            case (52):
                // Seven flags and seven words; with no flag true, the pick is skipped entirely.
                flagArray = new bool[]{
                                        MyTouch52.sun,MyTouch52.ply,MyTouch52.ste,MyTouch52.rub,MyTouch52.vin,MyTouch52.pla,MyTouch52.gla
                                      };
                flagString = new string[]{
                                            "Sunmica","Plywood","Steel","Rubber","Vineer","Plastic","Glass"
                                         };
                break;
            case (53):
                // Ten flags and ten words; two true flags give an index of 0 or 1.
                flagArray = new bool[]{
                                        MyTouch53.emp,MyTouch53.prin,MyTouch53.kni,MyTouch53.pal,MyTouch53.kin,MyTouch53.fort,MyTouch53.epr,MyTouch53.quee,MyTouch53.empi,MyTouch53.pri
                                      };
                flagString = new string[]{
                                            "Emperor","Prince","Knight","Palace","King","Fort","Princess","Queen","Empire","Prison"
                                         };
                break;
            case (54):
                // Seven flags and seven words; the seventh pair is the last one the loop checks.
                flagArray = new bool[]{
                                        MyTouch54.cha,MyTouch54.fig,MyTouch54.batt,MyTouch54.mass,MyTouch54.con,MyTouch54.qua,MyTouch54.war
                                      };
                flagString = new string[]{
                                            "Chaos","Fight","Battle","Massacre","Conflict","Quarrel","War"
                                         };
                break;
            case (55):
                // Seven flags and seven words; the string array below is indented differently but
                // pairs the same way.
                flagArray = new bool[]{
                                        MyTouch55.con,MyTouch55.can,MyTouch55.quo,MyTouch55.jes,MyTouch55.car,MyTouch55.bis,MyTouch55.fat
                                      };
					flagString = new string[]{
                                            "Confessional","Candels","Quoir","Jesus","Carols","Bishop","Father"
                                         };
                break;
            case (56):
                // Six flags and six words; the one word containing a space is shown whole.
                flagArray = new bool[]{
                                         MyTouch56.but,MyTouch56.ice,MyTouch56.che,MyTouch56.butt,MyTouch56.pan,MyTouch56.cur
                                      };
                flagString = new string[]{
                                             "Butter","Ice Cream","Cheese","Buttermilk","Paneer","Curd"
                                         };
                break;
            case (57):
                // Six flags and six words, each word a two-part phrase with a space, shown as one
                // hint.
                flagArray = new bool[]{
                                         MyTouch57.lau,MyTouch57.cup,MyTouch57.too,MyTouch57.bla,MyTouch57.bre,MyTouch57.tom
                                      };
                flagString = new string[]{
                                             "Laurel Hardy","Cup Saucer","Toothbrush Toothpaste","Black White","Bread Butter","Tom Jerry"
                                         };
                break;
            case (58):
                // Six flags and six words; again each word is a phrase with a space.
                flagArray = new bool[]{
                                        MyTouch58.sal,MyTouch58.loc,MyTouch58.nut,MyTouch58.tvr,MyTouch58.cam,MyTouch58.rom
                                      };
                flagString = new string[]{
                                            "Salt Pepper","Lock Keys","Nut Bolt","TV Remote","Camera Photo","Romeo Juliet"
                                         };
                break;
            case (59):
                // Six flags and six words; with three true, listLen is 3.
                flagArray = new bool[]{
                                         MyTouch59.tub,MyTouch59.pon,MyTouch59.oce,MyTouch59.riv,MyTouch59.dam,MyTouch59.lak
                                      };
                flagString = new string[]{
                                             "Tubewell","Pond","Ocean","River","Dams","Lake"
                                         };
                break;
            case (60):
                // Six flags and six words; a true first flag puts the first word at index 0 of
                // finalList.
                flagArray = new bool[]{
                                         MyTouch60.tra,MyTouch60.per,MyTouch60.rol,MyTouch60.rot,MyTouch60.vib,MyTouch60.ran
                                      };
                flagString = new string[]{
                                             "Translatory","Periodic","Rolling","Rotatory","Vibratory","Random"
                                         };
                break;
            case (61):
                // Seven flags and seven words; with flags four and six true, finalList is the
                // fourth word followed by the sixth.
                flagArray = new bool[]{
                                         MyTouch61.dis,MyTouch61.uni,MyTouch61.disp,MyTouch61.amp,MyTouch61.osc,MyTouch61.sca,MyTouch61.vec
                                      };
                flagString = new string[]{
                                             "Distance","Uniform","Displacement","Amplitude","Oscillation","Scalar","Vector"
                                         };
                break;
            case (62):
                // Seven flags and seven words; listLen ranges from 0 to 7.
                flagArray = new bool[]{
                                         MyTouch62.lit,MyTouch62.geog,MyTouch62.alg,MyTouch62.phy,MyTouch62.his,MyTouch62.bio,MyTouch62.lan
                                      };
                flagString = new string[]{
                                             "Literature","Geography","Algebra","Physics","History","Biology","Language"
                                         };
                break;
            case (63):
                // Six flags and six words; count walks from 0 to 5.
                flagArray = new bool[]{
                                         MyTouch63.roa,MyTouch63.bak,MyTouch63.gri,MyTouch63.dee,MyTouch63.sha,MyTouch63.fer
                                      };
                flagString = new string[]{
                                             "Roast","Bake","Grill","Deepery","Shallowfry","Ferment"
                                         };
                break;
            case (64):
                // Five flags and five words; with all true, each word has a one in five chance.
                flagArray = new bool[]{
                                         MyTouch64.lea,MyTouch64.str,MyTouch64.fee,MyTouch64.sky,MyTouch64.air
                                      };
                flagString = new string[]{
                                             "Leavls","Stress","Feelings","Sky","Air"
                                         };
                break;
            case (65):
                // Six flags and six words, matched by position only.
                flagArray = new bool[]{
                                         MyTouch65.ptr,MyTouch65.cer,MyTouch65.med,MyTouch65.pri,MyTouch65.awa,MyTouch65.mom
                                      };
                flagString = new string[]{
                                             "Trophy","Certificate","Medals","Prize","Award","Momento"
                                         };
                break;
            case (66):
                // Six flags and six words; with a single true flag, Random.Range(0, 1) returns 0.
                flagArray = new bool[]{
                                         MyTouch66.umb,MyTouch66.bje,MyTouch66.flo,MyTouch66.gum,MyTouch66.rai,MyTouch66.dro
                                      };
                flagString = new string[]{
                                             "Umbrella","Jerking","Flood","Gumboots","Raincoat","Drought"
                                         };
                break;
            case (67):
                // Six flags and six words, each displayed exactly as typed here.
                flagArray = new bool[]{
                                         MyTouch67.movv,MyTouch67.pow,MyTouch67.wor,MyTouch67.ace,MyTouch67.ene,MyTouch67.outt
                                      };
                flagString = new string[]{
                                             "Movie Maker","PowerPoint","Word","Access","OneNote","Outlook"
                                         };
                break;
            case (68):
                // Five flags and five words; with two true, each has an equal chance.
                flagArray = new bool[]{
                                         MyTouch68.ann,MyTouch68.tri,MyTouch68.bir,MyTouch68.mir,MyTouch68.eng
                                      };
                flagString = new string[]{
                                             "Anniversary","Trip","Birthday","Marriage","Engagement"
                                         };
                break;
            case (69):
                // Seven flags and seven words; index 6 is the last pair.
                flagArray = new bool[]{
                                         MyTouch69.psy,MyTouch69.phy,MyTouch69.car,MyTouch69.der,MyTouch69.neu,MyTouch69.gym,MyTouch69.ort
                                      };
                flagString = new string[]{
                                             "Psycho","Physio","Cardio","Dermato","Neuro","Gynaec","Ortho"
                                         };
                break;
            case (70):
                // Six flags and six words; the odd indentation of the lines below does not change
                // the pairing.
                flagArray = new bool[]{
                                        MyTouch70.the,MyTouch70.mer,MyTouch70.sun,MyTouch70.tem,MyTouch70.ele,MyTouch70.fir
                                      };
					flagString = new string[]{
                                            "Thermometer","Mercury","Sun","Temperature","Electricity","Fire"
                                         };
								 break;
            case (71):
                // Six flags and six words; with the first and last true, the hint is the first or
                // the sixth word.
                flagArray = new bool[]{
                                         MyTouch71.sub,MyTouch71.vap,MyTouch71.exp,MyTouch71.sol,MyTouch71.con,MyTouch71.fus
                                      };
                flagString = new string[]{
                                          "Sublimation","Vaporization","Expansion","Solidification","Condensation","Fusion"
                                         };
                break;
            case (72):
                // Six flags and six words. Copying at press time fixes these values for the pick
                // that follows.
                flagArray = new bool[]{
                                         MyTouch72.refr,MyTouch72.heaa,MyTouch72.bir,MyTouch72.hea,MyTouch72.ven,MyTouch72.mon
                                      };
                flagString = new string[]{
                                             "Refrigerator","Heater","Birds","Heat","Ventilator","Monsoon"
                                         };
                break;
            case (73):
                // Seven flags and seven words; listLen ranges from 0 to 7.
                flagArray = new bool[]{
                                         MyTouch73.dri,MyTouch73.vid,MyTouch73.gma,MyTouch73.ima,MyTouch73.neww,MyTouch73.cal,MyTouch73.web
                                      };
					flagString = new string[]{
                                             "Drive","Videos","Gmail","Images","News","Calendar","Web"
                                         };
				break;
            case (74):
                // Seven flags and seven words; one word contains a space and is shown whole.
                flagArray = new bool[]{
                                         MyTouch74.art,MyTouch74.act,MyTouch74.dir,MyTouch74.pro,MyTouch74.actr,MyTouch74.cin,MyTouch74.spo
                                      };
                flagString = new string[]{
                                             "Artists","Actor","Director","Producer","Actress","Cinematographer","Spot boy"
                                         };
                break;
            case (75):
                // Six flags and six words; each word pairs with the flag at the same index.
                flagArray = new bool[]{
                                        MyTouch75.gla,MyTouch75.ice,MyTouch75.esk,MyTouch75.iceb,MyTouch75.igl,MyTouch75.pen
                                      };
                flagString = new string[]{
                                            "Glacier","Iceberg","Eskimo","Icebox","Igloo","Penguin"
                                         };
                break;
            case (76):
                // Six flags and six words; with four true, random is 0 to 3.
                flagArray = new bool[]{
                                         MyTouch76.ska,MyTouch76.hoc,MyTouch76.bra,MyTouch76.cre,MyTouch76.age,MyTouch76.lan
                                      };
                flagString = new string[]{
                                            "Skater","Hockey","Braker","Cream","Age","Lander"
                                         };
                break;
            case (77):
                // Six flags and six words; the single two-word entry is shown as one hint.
                flagArray = new bool[]{
                                            MyTouch77.spi,MyTouch77.oni,MyTouch77.rad,MyTouch77.pot,MyTouch77.cau,MyTouch77.bit
                                      };
                flagString = new string[]{
                                            "Spinach","Onion","Radish","Potato","Cauliflower","Bitter gourd"
                                         };
                break;
            case (78):
                // Six flags and six words, one of them two words long.
                flagArray = new bool[]{
                                           MyTouch78.tel,MyTouch78.tea,MyTouch78.mic,MyTouch78.refr,MyTouch78.was,MyTouch78.mix
                                      };
                flagString = new string[]{
                                           "Television","Teapoy","Microwave","Refrigerator","Washing Machine","Mixer"
                                         };
                break;
            case (79):
                // Eight flags and eight words; count resets after index 7.
                flagArray = new bool[]{
                                           MyTouch79.ear,MyTouch79.bra,MyTouch79.ank,MyTouch79.cha,MyTouch79.rin,MyTouch79.wri,MyTouch79.nec,MyTouch79.loc
                                      };
                flagString = new string[]{
                                           "Earrings","Bracelet","Anklet","Chain","Rings","Wristbands","Necklace","Locket"
                                         };
                break;
            case (80):
                // Five flags and five words, so listLen is at most 5.
                flagArray = new bool[]{
                                            MyTouch80.inf,MyTouch80.blo,MyTouch80.lig,MyTouch80.app,MyTouch80.ros
                                      };
                flagString = new string[]{
                                            "Infra","Blood","Light","Apple","Rose"
                                         };
                break;
            case (81):
                // Eight flags and eight words; the eighth flag maps to index 7.
                flagArray = new bool[]{
                                            MyTouch81.str,MyTouch81.bon,MyTouch81.dea,MyTouch81.dum,MyTouch81.ach,MyTouch81.cur,MyTouch81.kid,MyTouch81.stre
                                      };
                flagString = new string[]{
                                             "Stroke","Bones","Deaf","Dumb","Ache","Cure","Kidney","Stretcher"
                                         };
                break;
            case (82):
                // Six flags and six words, aligned index by index.
                flagArray = new bool[]{
                                            MyTouch82.pas,MyTouch82.gal,MyTouch82.boy,MyTouch82.newt,MyTouch82.gil,MyTouch82.fib
                                      };
                flagString = new string[]{
                                            "Pascal","Galilei","Boyle","Newton","Gilbert","Fibonacci"
                                         };
                break;
            case (83):
                // Six flags and six words; two true flags mean Random.Range(0, 2).
                flagArray = new bool[]{
                                            MyTouch83.eul,MyTouch83.tho,MyTouch83.wat,MyTouch83.bha,MyTouch83.her,MyTouch83.newm
                                      };
                flagString = new string[]{
                                            "Euler","Thomson","Watt","Bhabha","Hertz","Newman"
                                         };
                break;
            case (84):
                // Five flags and five words; with all false, the display block is skipped.
                flagArray = new bool[]{
                                           MyTouch84.far,MyTouch84.ohm,MyTouch84.boy,MyTouch84.kal,MyTouch84.pyt
                                      };
                flagString = new string[]{
                                            "Faraday","Ohm","Boyle","Kalam","Pythagoras"
                                         };
                break;
            case (85):
                // Six flags and six words; count ends at 5 and resets.
                flagArray = new bool[]{
                                           MyTouch85.cuc,MyTouch85.tom,MyTouch85.cor,MyTouch85.mus,MyTouch85.cab,MyTouch85.car
                                      };
                flagString = new string[]{
                                            "Cucumber","Tomato","Corn","Mushroom","Cabbage","Carrot"
                                         };
                break;
            case (86):
                // Seven flags and seven words; one word has a space.
                flagArray = new bool[]{
                                           MyTouch86.mon,MyTouch86.moi,MyTouch86.swe,MyTouch86.woo,MyTouch86.muf,MyTouch86.jac,MyTouch86.glo
                                      };
                flagString = new string[]{
                                            "Monkey Cap","Moisturizer","Sweater","Wool","Muffler","Jacket","Gloves"
                                         };
                break;
            case (87):
                // Six flags and six words; with the first, third and fifth flags true, finalList
                // has three entries.
                flagArray = new bool[]{
                                            MyTouch87.pap,MyTouch87.egg,MyTouch87.but,MyTouch87.man,MyTouch87.crt,MyTouch87.cab
                                      };
                flagString = new string[]{
                                            "Papaya","Egg","Butter","Mango","Carrot","Cabbage"
                                         };
                break;
            case (88):
                // Seven flags and seven words; a true fourth flag contributes the word at index 3.
                flagArray = new bool[]{
                                            MyTouch88.mut,MyTouch88.tom,MyTouch88.cer,MyTouch88.yea,MyTouch88.pea,MyTouch88.gra,MyTouch88.pot
                                      };
                flagString = new string[]{
                                            "Mutton","Tomato","Cereals","Yeast","Peanuts","Grain","Potato"
                                         };
                break;
            case (89):
                // Six flags and six words; listLen ranges from 0 to 6.
                flagArray = new bool[]{
                                            MyTouch89.gra,MyTouch89.aml,MyTouch89.cuc,MyTouch89.gua,MyTouch89.ora,MyTouch89.lem
                                      };
                flagString = new string[]{
                                            "Grapes","Amla","Cucumber","Guava","Orange","Lemon"
                                         };
                break;
            case (90):
                // Seven flags and seven words. Each pick reads these arrays as they stood at the
                // last press.
                flagArray = new bool[]{
                                            MyTouch90.hem,MyTouch90.tol,MyTouch90.kin,MyTouch90.dic,MyTouch90.sha,MyTouch90.row,MyTouch90.fau
                                      };
                flagString = new string[]{
                                            "Hemingway","Tolstoy","King","Dickens","Shakespeare","Rowling","Faulkner"
                                         };
                break;
            case (91):
                // Seven flags and seven words; with all true, random at 6 shows the last word.
                flagArray = new bool[]{
                                            MyTouch91.lah,MyTouch91.gre,MyTouch91.fra,MyTouch91.chr,MyTouch91.jam,MyTouch91.bro,MyTouch91.eio
                                      };
                flagString = new string[]{
                                            "Lahiri","Green","Franklin","Christie","James","Brown","Eliot"
                                         };
                break;
            case (92):
                // Six flags and six words; one word contains a space.
                flagArray = new bool[]{
                                            MyTouch92.ump,MyTouch92.sta,MyTouch92.bow,MyTouch92.glo,MyTouch92.wic,MyTouch92.bat
                                      };
                flagString = new string[]{
                                            "Umpire","Stadium","Bowler","Gloves","Wicket keeper","Batsman"
                                         };
                break;
            case (93):
                // Five flags and five words; count walks from 0 to 4.
                flagArray = new bool[]{
                                            MyTouch93.mot,MyTouch93.doc,MyTouch93.raf,MyTouch93.yat,MyTouch93.sub
                                      };
                flagString = new string[]{
                                            "Motorboat","Dockyard","Raft","Yacht","Submarine"
                                         };
                break;
            case (94):
                // Six flags and six words; with only the second flag true, only the second word
                // can appear.
                flagArray = new bool[]{
                                            MyTouch94.hoo,MyTouch94.ras,MyTouch94.sur,MyTouch94.wes,MyTouch94.glo,MyTouch94.boo
                                      };
                flagString = new string[]{
                                            "Hoods","Rashvest","Surfwax","Wetsuit","Gloves","Boots"
                                         };
                break;
            case (95):
                // Seven flags and seven words, index 0 through 6.
                flagArray = new bool[]{
                                            MyTouch95.bal,MyTouch95.bed,MyTouch95.bat,MyTouch95.ter,MyTouch95.kit,MyTouch95.por,MyTouch95.ver
                                      };
                flagString = new string[]{
                                            "Balcony","Bedroom","Bathroom","Terrace","Kitchen","Porch","Veranda"
                                         };
                break;
            case (96):
                // Seven flags and seven words; with five true, random is 0 to 4.
                flagArray = new bool[]{
                                            MyTouch96.sun,MyTouch96.sca,MyTouch96.gla,MyTouch96.sto,MyTouch96.scr,MyTouch96.glo,MyTouch96.cap
                                      };
                flagString = new string[]{
                                            "Suncoat","Scarf","Glaze","Stole","Sunscreen","Gloves","Cap"
                                         };
                break;
            case (97):
                // Six flags and six words; false flags are skipped, but count still advances past
                // them.
                flagArray = new bool[]{
                                            MyTouch97.bio,MyTouch97.tor,MyTouch97.lam,MyTouch97.can,MyTouch97.sta,MyTouch97.lum
                                      };
                flagString = new string[]{
                                            "Bioluminescence","Torch","Lamp","Candle","Stars","Lumen"
                                         };
                break;
            case (98):
                // Six flags and six words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch98.lap,MyTouch98.des,MyTouch98.com,MyTouch98.ipa,MyTouch98.not,MyTouch98.pal
                                      };
                flagString = new string[]{
                                            "Laptop","Desktop","Computer","Ipad","Notebook","Palmtop"
                                         };
                break;
            case (99):
                // Eight flags and eight words; the four words with spaces are shown whole.
                flagArray = new bool[]{
                                            MyTouch99.nin,MyTouch99.pop,MyTouch99.osw,MyTouch99.tom,MyTouch99.ric,MyTouch99.pin,MyTouch99.nod,MyTouch99.dor
                                      };
                flagString = new string[]{
                                            "Ninja Hattori","Popeye","Oswald","Tom and Jerry","Richie Rich","Pink Panther","Noddy","Doraemon"
                                         };
                break;
            case (100):
                // Eight flags and eight words; the closing brace below is indented differently but
                // the array still has eight entries.
                flagArray = new bool[]{
                                             MyTouch100.com,MyTouch100.exc,MyTouch100.das,MyTouch100.ful,MyTouch100.quee,MyTouch100.sen,MyTouch100.parr,MyTouch100.col
									  };
                flagString = new string[]{
                                            "Commas","Exclamation","Dash","Fullstop","Question","Semicolon","Parenthesis","Colon"
                                         };
                break;
            case (101):
                // Eight flags and eight words; listLen ranges from 0 to 8.
                flagArray = new bool[]{
                                             MyTouch101.com,MyTouch101.pre,MyTouch101.let,MyTouch101.sto,MyTouch101.parr,MyTouch101.ess,MyTouch101.dia,MyTouch101.poe
                                      };
                flagString = new string[]{
                                            "Comprehension","Precis","Letter","Story","Paragraph","Essay","Dialogue","Poem"
                                         };
                break;
            case (102):
                // Nine flags and nine words; count resets at index 8.
                flagArray = new bool[]{
                                            MyTouch102.inn,MyTouch102.res,MyTouch102.lou,MyTouch102.mot,MyTouch102.hot,MyTouch102.caf,MyTouch102.con,MyTouch102.ban,MyTouch102.lod
                                      };
                flagString = new string[]{
                                            "Inns","Restaurant","Lounge","Motel","Hotel","Cafe","Conference","Banquet","Lodge"
                                         };
                break;
            case (103):
                // Seven flags and seven words; with three true, each has a one in three chance.
                flagArray = new bool[]{
                                            MyTouch103.mag,MyTouch103.sea,MyTouch103.lea,MyTouch103.mon,MyTouch103.nig,MyTouch103.coa,MyTouch103.art
                                      };
                flagString = new string[]{
                                            "Magic","Sea","Leather","Money","Night","Coal","Art"
                                         };
                break;
            case (104):
                // Nine flags and nine words; the ninth pair sits at index 8.
                flagArray = new bool[]{
                                            MyTouch104.the,MyTouch104.ant,MyTouch104.pai,MyTouch104.twe,MyTouch104.syr,MyTouch104.cot,MyTouch104.tap,MyTouch104.sci,MyTouch104.ban
                                      };
                flagString = new string[]{
                                            "Thermometer","Antiseptic","Painkillers","Tweezers","Syringe","Cotton","Tape","Scissor","Bandages"
                                         };
                break;
            case (105):
                // Eight flags and eight words; with flags two and eight true, finalList is the
                // second word followed by the eighth.
                flagArray = new bool[]{
                                            MyTouch105.cul,MyTouch105.far,MyTouch105.sow,MyTouch105.sca,MyTouch105.plo,MyTouch105.har,MyTouch105.tra,MyTouch105.win
                                      };
                flagString = new string[]{
                                            "Cultivation","Farming","Sowing","Scarecrow","Ploughing","Harvesting","Tractor","Winnowing"
                                         };
                break;
            case (106):
                // Ten flags and ten words; count walks from 0 to 9.
                flagArray = new bool[]{
                                            MyTouch106.tep,MyTouch106.bed,MyTouch106.sho,MyTouch106.bea,MyTouch106.sof,MyTouch106.tro,MyTouch106.cha,MyTouch106.tab,MyTouch106.din,MyTouch106.rac
                                      };
                flagString = new string[]{
                                            "Teapoy","Bed","Showcase","Beanbag","Sofa","Trolley","Chair","Table","Dinning","Rack"
                                         };
                break;
            case (107):
                // Six flags and six words; listLen ranges from 0 to 6.
                flagArray = new bool[]{
                                            MyTouch107.met,MyTouch107.pup,MyTouch107.lar,MyTouch107.cat,MyTouch107.chr,MyTouch107.egg
                                      };
                flagString = new string[]{
                                            "Metamorphosis","Pupa","Larvae","Caterpillar","Chrysalis","Egg"
                                         };
                break;
            case (108):
                // Eight flags and eight words; a single true flag fixes the hint.
                flagArray = new bool[]{
                                            MyTouch108.sai,MyTouch108.pot,MyTouch108.bar,MyTouch108.car,MyTouch108.gol,MyTouch108.bla,MyTouch108.cob,MyTouch108.cra
                                      };
                flagString = new string[]{
                                            "Sailor","Potter","Barber","Carpenter","Goldsmith","Blacksmith","Cobbler","Craftsman"
                                         };
                break;
            case (109):
                // Eight flags and eight words, matched by position.
                flagArray = new bool[]{
                                            MyTouch109.wha,MyTouch109.whil,MyTouch109.how,MyTouch109.whom,MyTouch109.whos,MyTouch109.whic,MyTouch109.whe,MyTouch109.who
                                      };
                flagString = new string[]{
                                            "What","While","How","Whom","Whose","Which","Where","Who"
                                         };
                break;
            case (110):
                // Five flags and five words. Pairing is purely positional, so each flag selects
                // the word at its own index whatever either one holds.
                flagArray = new bool[]{
                                            MyTouch110.gan,MyTouch110.bey,MyTouch110.ako,MyTouch110.gom,MyTouch110.bei
                                      };
                flagString = new string[]{
                                            "Gangnam","Beyonce","Akon","Gomez","Shakira"
                                         };
                break;
            case (111):
                // Six flags and six words; with all true, the index is 0 to 5.
                flagArray = new bool[]{
                                            MyTouch111.haw,MyTouch111.san,MyTouch111.mal,MyTouch111.bal,MyTouch111.bor,MyTouch111.fij
                                      };
                flagString = new string[]{
                                            "Hawaii","Santorini","Maldives","Bali","Borabora","Fiji"
                                         };
                break;
            case (112):
                // Six flags and six words; the text shown is taken from this array unchanged.
                flagArray = new bool[]{
                                            MyTouch112.fev,MyTouch112.dia,MyTouch112.leu,MyTouch112.pne,MyTouch112.chi,MyTouch112.can
                                      };
                flagString = new string[]{
                                            "Fever","Diabetes","Leukoderma","Pneumonia","Chickenpox","Canser"
                                         };
                break;
            case (113):
                // Six flags and six words; two true flags give an even choice.
                flagArray = new bool[]{
                                            MyTouch113.iph,MyTouch113.nok,MyTouch113.pan,MyTouch113.htc,MyTouch113.sam,MyTouch113.mot
                                      };
                flagString = new string[]{
                                            "iPhone","Nokia","Panasonic","htc","Samsung","Motorola"
                                         };
                break;
            case (114):
                // Six flags and six words; count resets after index 5.
                flagArray = new bool[]{
                                            MyTouch114.moc,MyTouch114.fra,MyTouch114.lat,MyTouch114.ame,MyTouch114.cap,MyTouch114.esp
                                      };
                flagString = new string[]{
                                            "Mochaccino","Frappe","Latte","Americano","Cappuccino","Espresso"
                                         };
                break;
            case (115):
                // Eight flags and eight words; with the last three true, random 0 to 2 picks among
                // the sixth to eighth words.
                flagArray = new bool[]{
                                            MyTouch115.hyd,MyTouch115.cer,MyTouch115.ari,MyTouch115.cor,MyTouch115.cra,MyTouch115.gem,MyTouch115.aqu,MyTouch115.leo
                                      };
                flagString = new string[]{
                                            "Hydra","Cerberus","Aries","Corona","Crater","Gemini","Aquarius","Leo"
                                         };
                break;
            case (116):
                // Eight flags and eight words, so listLen is at most 8.
                flagArray = new bool[]{
                                            MyTouch116.lim,MyTouch116.can,MyTouch116.pas,MyTouch116.dus,MyTouch116.pal,MyTouch116.kni,MyTouch116.col,MyTouch116.tex
                                      };
                flagString = new string[]{
                                            "Lime","Canvas","Pastel","Dust","Palette","Knife","Colours","Texture"
                                         };
                break;
            case (117):
                // Seven flags and seven words; the last flag pairs with index 6.
                flagArray = new bool[]{
                                            MyTouch117.inc,MyTouch117.pre,MyTouch117.pal,MyTouch117.sal,MyTouch117.can,MyTouch117.mol,MyTouch117.ton
                                      };
                flagString = new string[]{
                                            "Incisor","Premolar","Palate","Saliva","Canine","Molar","Tongue"
                                         };
                break;
            case (118):
                // Eight flags and eight words; with no true flag there is no popup for this pick.
                flagArray = new bool[]{
                                            MyTouch118.flo,MyTouch118.bra,MyTouch118.sap,MyTouch118.ste,MyTouch118.see,MyTouch118.fru,MyTouch118.tru,MyTouch118.lea
                                      };
                flagString = new string[]{
                                            "Flowers","Branches","Sap","Stem","Seed","Fruits","Trunk","Leaves"
                                         };
                break;
            case (119):
                // Six flags and six words; one word has a space.
                flagArray = new bool[]{
                                            MyTouch119.sat,MyTouch119.mit,MyTouch119.aml,MyTouch119.san,MyTouch119.tul,MyTouch119.nee
                                      };
                flagString = new string[]{
                                            "Sativa","Mint","Amla","Sandal Wood","Tulsi","Neem"
                                         };
                break;
            case (120):
                // Five flags and five words; listLen ranges from 0 to 5.
                flagArray = new bool[]{
                                            MyTouch120.bas,MyTouch120.gol,MyTouch120.cri,MyTouch120.ten,MyTouch120.wal
                                      };
                flagString = new string[]{
                                            "Basketball","Golf","Cricket","Tennis","Wallyball"
                                         };
                break;
            case (121):
                // Six flags and six words, paired index by index.
                flagArray = new bool[]{
                                            MyTouch121.him,MyTouch121.nil,MyTouch121.wha,MyTouch121.asi,MyTouch121.pac,MyTouch121.eve
                                      };
                flagString = new string[]{
                                            "Himalaya","Nile","Whale","Asia","Pacific","Everest"
                                         };
                break;
            case (122):
                // Ten flags and ten words; with seven true, random is 0 to 6.
                flagArray = new bool[]{
                                            MyTouch122.whi,MyTouch122.sem,MyTouch122.cou,MyTouch122.raw,MyTouch122.mod,MyTouch122.dar,MyTouch122.uns,MyTouch122.bit,MyTouch122.com,MyTouch122.mil
                                      };
                flagString = new string[]{
                                            "White","Semisweet","Couverture","Raw","Modeling","Dark","Unsweetened","Bittersweet","Compound","Milk"
                                         };
                break;
            case (123):
                // Six flags and six words; count walks from 0 to 5.
                flagArray = new bool[]{
                                            MyTouch123.mine,MyTouch123.her,MyTouch123.our,MyTouch123.my,MyTouch123.thei,MyTouch123.your
                                      };
                flagString = new string[]{
                                            "Mine","Her","Our","My","Their","Your"
                                         };
                break;
            case (124):
                // Eight flags and eight words; one word has a space.
                flagArray = new bool[]{
                                            MyTouch124.con,MyTouch124.cus,MyTouch124.coo,MyTouch124.can,MyTouch124.ice,MyTouch124.pas,MyTouch124.dou,MyTouch124.cak
                                      };
                flagString = new string[]{
                                            "Confectionary","Custards","Cookies","Candies","Ice Creams","Pastries","Doughnuts","Cake"
                                         };
                break;
            case (125):
                // Eight flags and eight words; finalList follows flag order, not the order in
                // which flags became true.
                flagArray = new bool[]{
                                            MyTouch125.cont,MyTouch125.dee,MyTouch125.ass,MyTouch125.jud,MyTouch125.refl,MyTouch125.cons,MyTouch125.med,MyTouch125.bel
                                      };
                flagString = new string[]{
                                            "Contemplate","Deem","Assume","Judge","Reflect","Consider","Mediate","Believe"
                                         };
                break;
            case (126):
                // Eleven flags and eleven words, tied for the longest list here; count runs from 0
                // to 10.
                flagArray = new bool[]{
                                            MyTouch126.cla,MyTouch126.pep,MyTouch126.adv,MyTouch126.nou,MyTouch126.adj,MyTouch126.pro,MyTouch126.con,MyTouch126.art,MyTouch126.pun,MyTouch126.ten,MyTouch126.ver
                                      };
                flagString = new string[]{
                                            "Clauses","Preposition","Adverb","Noun","Adjective","Pronoun","Conjunction","Articles","Punctuation","Tenses","Verb"
                                         };
                break;
            case (127):
                // Nine flags and nine words; index 8 is the last pair.
                flagArray = new bool[]{
                                            MyTouch127.deb,MyTouch127.fis,MyTouch127.inf,MyTouch127.def,MyTouch127.bas,MyTouch127.acc,MyTouch127.reb,MyTouch127.inh,MyTouch127.tre
                                      };
                flagString = new string[]{
                                             "Debtor","Fiscal","Inflation","Defer","Base","Account","Rebates","Inherits","Trends"
                                         };
                break;
            case (128):
                // Seven flags and seven words; listLen ranges from 0 to 7.
                flagArray = new bool[]{
                                           MyTouch128.yie,MyTouch128.pri,MyTouch128.qui,MyTouch128.tru,MyTouch128.iss,MyTouch128.equ,MyTouch128.asse
                                      };
                flagString = new string[]{
                                            "Yield","Principal","Quid","Trusts","Issue","Equity","Assets"
                                         };
                break;
            case (129):
                // Nine flags and nine words; with two true, Random.Range(0, 2) decides.
                flagArray = new bool[]{
                                           MyTouch129.dro,MyTouch129.mur,MyTouch129.yel,MyTouch129.gas,MyTouch129.scr,MyTouch129.rum,MyTouch129.bla,MyTouch129.roa,MyTouch129.thu
                                      };
                flagString = new string[]{
                                            "Drone","Murmur","Yell","Gasp","Screech","Rumble","Blare","Roar","Thud"
                                         };
                break;
            case (130):
                // Ten flags and ten words; count resets after index 9.
                flagArray = new bool[]{
                                            MyTouch130.cal,MyTouch130.penc,MyTouch130.pen,MyTouch130.boo,MyTouch130.scr,MyTouch130.com,MyTouch130.era,MyTouch130.glo,MyTouch130.cha,MyTouch130.rul
                                      };
                flagString = new string[]{
                                            "Calculator","Pencil","Pen","Book","Screen","Computer","Eraser","Globe","Chalk","Ruler"
                                         };
                break;
            case (131):
                // Eight flags and eight words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch131.fac,MyTouch131.sho,MyTouch131.eye,MyTouch131.han,MyTouch131.tho,MyTouch131.hea,MyTouch131.ear,MyTouch131.toe
                                      };
                flagString = new string[]{
                                            "Face","Shoulders","Eyes","Hands","Thumb","Head","Ears","Toes"
                                         };
                break;
            case (132):
                // Nine flags and nine words; with only the ninth true, the ninth word is the hint.
                flagArray = new bool[]{
                                            MyTouch132.tha,MyTouch132.unt,MyTouch132.bel,MyTouch132.aro,MyTouch132.nea,MyTouch132.abo,MyTouch132.thr,MyTouch132.und,MyTouch132.bes
                                      };
                flagString = new string[]{
                                            "Than","Until","Below","Around","Near","Above","Through","Under","Beside"
                                         };
                break;
            case (133):
                // Eight flags and eight words, so listLen is at most 8.
                flagArray = new bool[]{
                                            MyTouch133.con,MyTouch133.dis,MyTouch133.sto,MyTouch133.fin,MyTouch133.ces,MyTouch133.ter,MyTouch133.hal,MyTouch133.clo
                                      };
                flagString = new string[]{
                                            "Conclude","Discontinuance","Stop","Finish","Cessation","Terminate","Halt","Close"
                                         };
                break;
            case (134):
                // Five flags and five words; count walks from 0 to 4.
                flagArray = new bool[]{
                                            MyTouch134.inte,MyTouch134.inv,MyTouch134.ent,MyTouch134.fer,MyTouch134.ken
                                      };
                flagString = new string[]{
                                            "Interested","Involved","Enthusiastic","Fervent","Keen"
                                         };
                break;
            case (135):
                // Five flags and five words; with all true, each has a one in five chance.
                flagArray = new bool[]{
                                            MyTouch135.ela,MyTouch135.defi,MyTouch135.jus,MyTouch135.cla,MyTouch135.inte
                                      };
                flagString = new string[]{
                                            "Elaborate","Define","Justify","Clarify","Interpret"
                                         };
                break;
            case (136):
                // Six flags and six words, their values fixed at press time.
                flagArray = new bool[]{
                                            MyTouch136.imp,MyTouch136.ina,MyTouch136.err,MyTouch136.inc,MyTouch136.uns,MyTouch136.mis
                                      };
                flagString = new string[]{
                                            "Improper","Inaccurate","Erroneous","Incorrect","Unsuitable","Mistaken"
                                         };
                break;
            case (137):
                // Seven flags and seven words; index 6 is the last pair.
                flagArray = new bool[]{
                                            MyTouch137.exp,MyTouch137.exh,MyTouch137.emp,MyTouch137.cons,MyTouch137.spe,MyTouch137.exe,MyTouch137.vti
                                      };
                flagString = new string[]{
                                            "Expend","Exhaust","Employ","Consume","Spend","Exercise","Utilize"
                                         };
                break;
            case (138):
                // Five flags and five words; listLen ranges from 0 to 5.
                flagArray = new bool[]{
                                            MyTouch138.tar,MyTouch138.cit,MyTouch138.oxa,MyTouch138.mal,MyTouch138.ace
                                      };
                flagString = new string[]{
                                            "Tartaric","Citric","Oxalic","Malic","Acetic"
                                         };
                break;
            case (139):
                // Five flags and five words, matched by index.
                flagArray = new bool[]{
                                            MyTouch139.asc,MyTouch139.lac,MyTouch139.cor,MyTouch139.tan,MyTouch139.conc
                                      };
                flagString = new string[]{
                                            "Ascorbic","Lactic","Corrosive","Tannic","Concentrated"
                                         };
                break;
            case (140):
                // Eight flags and eight words; with flags three and four true, random at 0 gives
                // the third word.
                flagArray = new bool[]{
                                            MyTouch140.rad,MyTouch140.neu,MyTouch140.numb,MyTouch140.she,MyTouch140.mas,MyTouch140.vale,MyTouch140.pro,MyTouch140.nuc
                                      };
                flagString = new string[]{
                                            "Radiation","Neutron","Number","Shells","Mass","Valence","Proton","Nucleus"
                                         };
                break;
            case (141):
                // Six flags and six words; one word has a space.
                flagArray = new bool[]{
                                            MyTouch141.red,MyTouch141.pla,MyTouch141.ena,MyTouch141.oil,MyTouch141.gre,MyTouch141.coa
                                      };
                flagString = new string[]{
                                            "Redlead","Plastic","Enamel","Oil Paint","Grease","Coal"
                                         };
                break;
            case (142):
                // Six flags and six words, one of them two words long.
                flagArray = new bool[]{
                                            MyTouch142.gal,MyTouch142.all,MyTouch142.alu,MyTouch142.elc,MyTouch142.tin,MyTouch142.cat
                                      };
                flagString = new string[]{
                                            "Galvanization","Alloy","Aluminium","Electroplating","Tin Plating","Cathodic"
                                         };
                break;
            case (143):
                // Eight flags and eight words; count resets at index 7.
                flagArray = new bool[]{
                                            MyTouch143.ter,MyTouch143.pol,MyTouch143.sat,MyTouch143.bro,MyTouch143.mus,MyTouch143.cra,MyTouch143.lea,MyTouch143.bra
                                      };
                flagString = new string[]{
                                            "Tericot","Polyester","Satin","Brocade","Muslin","Crape","Leather","Brasso"
                                         };
                break;
            case (144):
                // Eight flags and eight words; listLen ranges from 0 to 8.
                flagArray = new bool[]{
                                            MyTouch144.jea,MyTouch144.chi,MyTouch144.gor,MyTouch144.can,MyTouch144.nyl,MyTouch144.cot,MyTouch144.woo,MyTouch144.sil
                                      };
                flagString = new string[]{
                                            "Jeans","Chiffon","Georgette","Canvas","Nylon","Cotton","Wool","Silk"
                                         };
                break;
            case (145):
                // Five flags and five words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch145.iro,MyTouch145.cal,MyTouch145.fat,MyTouch145.vit,MyTouch145.cho
                                      };
                flagString = new string[]{
                                            "Iron","Calcium","Fats","Vitamin","Cholesterol"
                                         };
                break;
            case (146):
                // Five flags and five words; with all false, the display is skipped.
                flagArray = new bool[]{
                                            MyTouch146.pro,MyTouch146.nia,MyTouch146.fol,MyTouch146.rib,MyTouch146.fib
                                      };
                flagString = new string[]{
                                            "Protein","Niacin","Folic","Riboflavin","Fibre"
                                         };
                break;
            case (147):
                // Seven flags and seven words; with four true, random is 0 to 3.
                flagArray = new bool[]{
                                            MyTouch147.pai,MyTouch147.bea,MyTouch147.emo,MyTouch147.car,MyTouch147.per,MyTouch147.lap,MyTouch147.eng
                                      };
                flagString = new string[]{
                                            "Painting","Beading","Embroidery","Carving","Perfumery","Lapidary","Engraving"
                                         };
                break;
            case (148):
                // Seven flags and seven words; one word has a space.
                flagArray = new bool[]{
                                            MyTouch148.kni,MyTouch148.cal,MyTouch148.whi,MyTouch148.sti,MyTouch148.gla,MyTouch148.sew,MyTouch148.upp
                                      };
                flagString = new string[]{
                                            "Knitting","Calligraphy","Whittling","Stitching","Glass Blowing","Sewing","Puppetry"
                                         };
                break;
            case (149):
                // Eight flags and eight words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch149.smi,MyTouch149.win,MyTouch149.smil,MyTouch149.pou,MyTouch149.sle,MyTouch149.gri,MyTouch149.tir,MyTouch149.ang
                                      };
                flagString = new string[]{
                                            "Smirking","Winking","Smiling","Pouting","Sleepy","Grinning","Tired","Angry"
                                         };
                break;
            case (150):
                // Seven flags and seven words; index 6 is the last pair.
                flagArray = new bool[]{
                                            MyTouch150.cry,MyTouch150.ast,MyTouch150.flu,MyTouch150.diz,MyTouch150.dis,MyTouch150.fro,MyTouch150.con
                                      };
                flagString = new string[]{
                                            "Crying","Astonished","Flushed","Dizzy","Disappointed","Frowning","Confused"
                                         };
                break;
            case (151):
                // Ten flags and ten words; count walks from 0 to 9.
                flagArray = new bool[]{
                                            MyTouch151.dee,MyTouch151.nec,MyTouch151.api,MyTouch151.pol,MyTouch151.bee,MyTouch151.wor,MyTouch151.apio,MyTouch151.hon,MyTouch151.pro,MyTouch151.que
                                      };
                flagString = new string[]{
                                            "Deedance","Nectar","Apiculture","Pollen","Beeswax","Worker","Apiology","Honeycomb","Propolis","Queen"
                                         };
                break;
            case (152):
                // Eight flags and eight words; with one true flag, Random.Range(0, 1) is 0.
                flagArray = new bool[]{
                                            MyTouch152.sub,MyTouch152.kin,MyTouch152.gen,MyTouch152.cla,MyTouch152.fam,MyTouch152.phy,MyTouch152.ord,MyTouch152.tri
                                      };
                flagString = new string[]{
                                            "Subfamily","Kingdom","Genus","Class","Family","Phylum","Order","Tribes"
                                         };
                break;
            case (153):
                // Eight flags and eight words; listLen ranges from 0 to 8.
                flagArray = new bool[]{
                                            MyTouch153.com,MyTouch153.ove,MyTouch153.twi,MyTouch153.ump,MyTouch153.piv,MyTouch153.hom,MyTouch153.acc,MyTouch153.sta
                                      };
                flagString = new string[]{
                                            "Comeback","Overcome","Twilight","Umpire","Pivot","Homerun","Accelerntion","Stadium"
                                         };
                break;
            case (154):
                // Six flags and six words, paired by index.
                flagArray = new bool[]{
                                             MyTouch154.sou,MyTouch154.cor,MyTouch154.rea,MyTouch154.hyd,MyTouch154.iso,MyTouch154.syn
                                      };
                flagString = new string[]{
                                            "Soluble","Corrosion","Reaction","Hydrate","Isotope","Synthesis"
                                         };
                break;
            case (155):
                // Nine flags and nine words; with all true, the index is 0 to 8.
                flagArray = new bool[]{
                                            MyTouch155.tre,MyTouch155.des,MyTouch155.cha,MyTouch155.bal,MyTouch155.dec,MyTouch155.ent,MyTouch155.cli,MyTouch155.con,MyTouch155.fea
                                      };
                flagString = new string[]{
                                            "Trekking","Destination","Chance","Balance","Decisions","Enthusiasm","Climbing","Confidance","Fear"
                                         };
                break;
            case (156):
                // Eight flags and eight words; finalList keeps flag order.
                flagArray = new bool[]{
                                            MyTouch156.tec,MyTouch156.per,MyTouch156.sub,MyTouch156.dri,MyTouch156.fla,MyTouch156.blo,MyTouch156.off,MyTouch156.reb
                                      };
                flagString = new string[]{
                                            "Technical","Perimeter","Substitute","Dribble","Flagrant","Block","Officiate","Rebound"
                                         };
                break;
            case (157):
                // Eight flags and eight words; count resets after index 7.
                flagArray = new bool[]{
                                            MyTouch157.vio,MyTouch157.piv,MyTouch157.dom,MyTouch157.reg,MyTouch157.sho,MyTouch157.vic,MyTouch157.inte,MyTouch157.dun
                                      };
                flagString = new string[]{
                                            "Violation","Pivot","Dominati","Regulations","Shooter","Victorious","Intensity","Dunk"
                                         };
                break;
            case (158):
                // Seven flags and seven words, matched by position.
                flagArray = new bool[]{
                                            MyTouch158.cho,MyTouch158.bal,MyTouch158.gif,MyTouch158.mas,MyTouch158.cak,MyTouch158.can,MyTouch158.dec
                                      };
                flagString = new string[]{
                                            "Chocolate","Balloons","Gifts","Masks","Cake","Candles","Decoration"
                                         };
                break;
            case (159):
                // Eight flags and eight words; with three true, random is 0 to 2.
                flagArray = new bool[]{
                                            MyTouch159.mum,MyTouch159.exc,MyTouch159.dei,MyTouch159.imm,MyTouch159.pyr,MyTouch159.ant,MyTouch159.art,MyTouch159.tom
                                      };
                flagString = new string[]{
                                            "Mummification","Excavator","Deity","Immortality","Pyramid","Antiquity","Artifact","Tomb"
                                         };
                break;
            case (160):
                // Six flags and six words; listLen ranges from 0 to 6.
                flagArray = new bool[]{
                                            MyTouch160.neg,MyTouch160.opa,MyTouch160.ill,MyTouch160.ape,MyTouch160.lig,MyTouch160.len
                                      };
                flagString = new string[]{
                                            "Negative","Opaque","Illuminate","Aperture","Light","Lens"
                                         };
                break;
            case (161):
                // Eight flags and eight words, matched by index.
                flagArray = new bool[]{
                                            MyTouch161.emu,MyTouch161.pro,MyTouch161.rep,MyTouch161.dev,MyTouch161.exp,MyTouch161.blu,MyTouch161.tra,MyTouch161.foc
                                      };
                flagString = new string[]{
                                            "Emulsion","Process","Reproducible","Develop","Expose","Blur","Transparent","Focus"
                                         };
                break;
            case (162):
                // Eight flags and eight words; the eighth pair sits at index 7.
                flagArray = new bool[]{
                                            MyTouch162.vol,MyTouch162.refr,MyTouch162.fus,MyTouch162.sat,MyTouch162.abr,MyTouch162.mol,MyTouch162.cat,MyTouch162.dil
                                      };
                flagString = new string[]{
                                            "Volatile","Refractory","Fusion","Saturated","Abrasive","Molecule","Catalyst","Dilute"
                                         };
                break;
            case (163):
                // Seven flags and seven words; with the first and second true, finalList is the
                // first word followed by the second.
                flagArray = new bool[]{
                                            MyTouch163.tel,MyTouch163.obs,MyTouch163.equ,MyTouch163.ecl,MyTouch163.ast,MyTouch163.sol,MyTouch163.cor
                                      };
                flagString = new string[]{
                                            "Telescopic","Observation","Equinox","Eclipse","Astronomer","Solstice","Corona"
                                         };
                break;
            case (164):
                // Eight flags and eight words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch164.cur,MyTouch164.cry,MyTouch164.ske,MyTouch164.pet,MyTouch164.cov,MyTouch164.cac,MyTouch164.supe,MyTouch164.dra
                                      };
                flagString = new string[]{
                                            "Curse","Crypt","Skeletion","Petrify","Coven","Cackle","Superstition","Dracula"
                                         };
                break;
            case (165):
                // Eight flags and eight words; count walks from 0 to 7.
                flagArray = new bool[]{
                                            MyTouch165.saf,MyTouch165.exp,MyTouch165.sur,MyTouch165.off,MyTouch165.cor,MyTouch165.fie,MyTouch165.tro,MyTouch165.bow
                                      };
                flagString = new string[]{
                                            "Safety","Expansion","Surrender","Official","Corner","Fieldgoal","Trounce","Bowl"
                                         };
                break;
            case (166):
                // Eight flags and eight words, so listLen is at most 8.
                flagArray = new bool[]{
                                            MyTouch166.scr,MyTouch166.fai,MyTouch166.ove,MyTouch166.off,MyTouch166.opp,MyTouch166.kic,MyTouch166.rece,MyTouch166.def
                                      };
                flagString = new string[]{
                                            "Screen","Failure","Overtime","Offense","Opponent","Kickoff","Receive","Defense"
                                         };
                break;
            case (167):
                // Nine flags and nine words; with five true, random is 0 to 4.
                flagArray = new bool[]{
                                            MyTouch167.aqu,MyTouch167.vit,MyTouch167.pis,MyTouch167.mon,MyTouch167.arg,MyTouch167.vin,MyTouch167.api,MyTouch167.mic,MyTouch167.flo
                                      };
                flagString = new string[]{
                                            "Aqua","Viti","Pisci","Mono","Argi","Vini","Api","Micro","Flori"
                                         };
                break;
            case (168):
                // Seven flags and seven words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch168.pro,MyTouch168.cal,MyTouch168.div,MyTouch168.com,MyTouch168.plu,MyTouch168.sets,MyTouch168.thed
                                      };
                flagString = new string[]{
                                            "Protractor","Calculator","Divider","Compass","Plumbline","Setsquares","Thedolite"
                                         };
                break;
            case (169):
                // Six flags and six words, paired by index.
                flagArray = new bool[]{
                                            MyTouch169.arw,MyTouch169.ara,MyTouch169.hob,MyTouch169.gol,MyTouch169.bag,MyTouch169.gan
                                      };
                flagString = new string[]{
                                            "Arwen","Aragorn","Hobbit","Gollum","Baggins","Gandalf"
                                         };
                break;
            case (170):
                // Eleven flags and eleven words; count runs from 0 to 10 and resets at the
                // eleventh.
                flagArray = new bool[]{
                                            MyTouch170.fir,MyTouch170.rol,MyTouch170.zip,MyTouch170.sky,MyTouch170.mon,MyTouch170.fla,MyTouch170.evo,MyTouch170.oct,MyTouch170.kam,MyTouch170.rot,MyTouch170.hur
                                      };
                flagString = new string[]{
                                            "Fireball","Roller Coaster","Zipper","Skycoat","Monster","Flat","Evolution","Octopus","Kamikaze","Rotor","Hurricane"
                                         };
                break;
            case (171):
                // Eleven flags and eleven words; with all true, each has a one in eleven chance.
                flagArray = new bool[]{
                                            MyTouch171.dra,MyTouch171.zom,MyTouch171.sas,MyTouch171.chi,MyTouch171.hyd,MyTouch171.scy,MyTouch171.sph,MyTouch171.uni,MyTouch171.gho,MyTouch171.ort,MyTouch171.elf
                                      };
                flagString = new string[]{
                                            "Dragon","Zombie","Sasquatch","Chimera","Hydra","Scylla","Sphinx","Unicorn","Ghost","Orthos","Elf"
                                         };
                break;
            case (172):
                // Six flags and six words; listLen ranges from 0 to 6.
                flagArray = new bool[]{
                                            MyTouch172.fre,MyTouch172.edu,MyTouch172.inf,MyTouch172.equ,MyTouch172.cul,MyTouch172.rel
                                      };
                flagString = new string[]{
                                            "Freedom","Educational","Information","Equality","Cultural","Religion"
                                         };
                break;
            case (173):
                // Six flags and six words; each word contains a space and is shown whole.
                flagArray = new bool[]{
                                            MyTouch173.fri,MyTouch173.tro,MyTouch173.arc,MyTouch173.tor,MyTouch173.troz,MyTouch173.toc
                                      };
                flagString = new string[]{
                                            "Frigid Zone","Tropic of Cancer","Arctic Circle","Torrid Zone","Tropical Zone","Tropic of Capricorn"
                                         };
                break;
            case (174):
                // Five flags and five words; one has a space.
                flagArray = new bool[]{
                                            MyTouch174.vert,MyTouch174.gri,MyTouch174.tim,MyTouch174.mer,MyTouch174.pol
                                      };
                flagString = new string[]{
                                            "Vertical","Grid","Time Zone","Meridian","Pole"
                                         };
                break;
            case (175):
                // Seven flags and seven words; one has a space.
                flagArray = new bool[]{
                                            MyTouch175.cor,MyTouch175.wea,MyTouch175.fri,MyTouch175.anem,MyTouch175.pre,MyTouch175.wins,MyTouch175.winv
                                      };
                flagString = new string[]{
                                            "Coriolis","Weathercock","Friction","Anemography","Pressure","Windsock","Wind vane"
                                         };
                break;
            case (176):
                // Seven flags and seven words; count walks from 0 to 6.
                flagArray = new bool[]{
                                            MyTouch176.atm,MyTouch176.lit,MyTouch176.bio,MyTouch176.soi,MyTouch176.hyd,MyTouch176.cru,MyTouch176.roc
                                      };
                flagString = new string[]{
                                            "Atmosphere","Lithosphere","Biosphere","Soil","Hydrosphere","Crust","Rocks"
                                         };
                break;
            case (177):
                // Five flags and five words, paired by index.
                flagArray = new bool[]{
                                            MyTouch177.pul,MyTouch177.osc,MyTouch177.ato,MyTouch177.book,MyTouch177.cli
                                      };
                flagString = new string[]{
                                            "Pulitzer","Oscar","Atom","Booker","Clio"
                                         };
                break;
            case (178):
                // Five flags and five words; two of them contain spaces.
                flagArray = new bool[]{
                                            MyTouch178.sca,MyTouch178.bea,MyTouch178.spr,MyTouch178.mas,MyTouch178.rul
                                      };
                flagString = new string[]{
                                            "Scale","Beam Balance","Spring Balance","Mass","Ruler"
                                         };
                break;
            case (179):
                // Six flags and six words; listLen ranges from 0 to 6.
                flagArray = new bool[]{
                                            MyTouch179.pit,MyTouch179.vib,MyTouch179.mus,MyTouch179.pro,MyTouch179.noi,MyTouch179.win
                                      };
                flagString = new string[]{
                                            "Pitch","Vibration","Music","Propagate","Noise","Wind"
                                         };
                break;
            case (180):
                // Five flags and five words, matched by index.
                flagArray = new bool[]{
                                            MyTouch180.man,MyTouch180.swi,MyTouch180.wash,MyTouch180.cle,MyTouch180.bat
                                      };
                flagString = new string[]{
                                            "Manufacturing","Swimming","Washing","Cleaning","Bathing"
                                         };
                break;
            case (181):
                // Seven flags and seven words; with two true, the choice between them is even.
                flagArray = new bool[]{
                                            MyTouch181.clo,MyTouch181.bal,MyTouch181.dec,MyTouch181.cat,MyTouch181.hea,MyTouch181.comb,MyTouch181.dis
                                      };
                flagString = new string[]{
                                            "Closecontact","Balance","Decomposition","Catalyst","Heat","Combinations","Displacement"
                                         };
                break;
            case (182):
                // Five flags and five words; three of them contain spaces.
                flagArray = new bool[]{
                                            MyTouch182.car,MyTouch182.nit,MyTouch182.azo,MyTouch182.aci,MyTouch182.wat
                                      };
                flagString = new string[]{
                                            "Carbon Dioxide","Nitrogen","Azote","Acid Rain","Water Vapour"
                                         };
                break;
            case (183):
                // Eight flags and eight words; count resets after index 7.
                flagArray = new bool[]{
                                            MyTouch183.bon,MyTouch183.eli,MyTouch183.col,MyTouch183.gan,MyTouch183.hitl,MyTouch183.ter,MyTouch183.vic,MyTouch183.kin
                                      };
                flagString = new string[]{
                                            "Bonaparte","Elizabeth","Columbus","Gandhi","Hitler","Teresa","Victoria","King"
                                         };
                break;
            case (184):
                // Six flags and six words, paired by index.
                flagArray = new bool[]{
                                            MyTouch184.maxw,MyTouch184.ford,MyTouch184.jou,MyTouch184.wat,MyTouch184.wil,MyTouch184.boe
                                      };
                flagString = new string[]{
                                            "Maxwell","Ford","Joule","Watson","Wilson","Boehm"
                                         };
                break;
            case (185):
                // Six flags and six words; with only the fourth true, the word at index 3 is
                // shown.
                flagArray = new bool[]{
                                            MyTouch185.refl,MyTouch185.mir,MyTouch185.ang,MyTouch185.inc,MyTouch185.lat,MyTouch185.nor
                                      };
                flagString = new string[]{
                                            "Reflection","Mirror","Angle","Incident","Lateralinversion","Normal"
                                         };
                break;
            case (186):
                // Five flags and five words, so listLen is at most 5.
                flagArray = new bool[]{
                                            MyTouch186.coll,MyTouch186.sew,MyTouch186.cla,MyTouch186.mic,MyTouch186.san
                                      };
                flagString = new string[]{
                                            "Colloids","Sewage","Clay","Microorganism","Sand"
                                         };
                break;
            case (187):
                // Five flags and five words; one has a space.
                flagArray = new bool[]{
                                            MyTouch187.rap,MyTouch187.jas,MyTouch187.ari,MyTouch187.cin,MyTouch187.sno
                                      };
                flagString = new string[]{
                                            "Rapunzel","Jasmine","Ariel","Cinderella","Snow White"
                                         };
                break;
            case (188):
                // Five flags and five words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch188.mer,MyTouch188.mul,MyTouch188.aur,MyTouch188.bel,MyTouch188.poc
                                      };
                flagString = new string[]{
                                            "Merida","Mulan","Aurora","Belle","Pocahontas"
                                         };
                break;
            case (189):
                // Six flags and six words; one has a space.
                flagArray = new bool[]{
                                            MyTouch189.mcd,MyTouch189.pep,MyTouch189.piz,MyTouch189.dom,MyTouch189.nes,MyTouch189.kfc
                                      };
                flagString = new string[]{
                                            "Mcdonald","PepsiCo","Pizza Hut","Dominos","Nestle","KFC"
                                         };
                break;
            case (190):
                // Six flags and six words; count walks from 0 to 5.
                flagArray = new bool[]{
                                            MyTouch190.inva,MyTouch190.rom,MyTouch190.ind,MyTouch190.per,MyTouch190.may,MyTouch190.egy
                                      };
                flagString = new string[]{
                                            "Indusvalley","Roman","Indus","Persian","Mayan","Egyptian"
                                         };
                break;
            case (191):
                // Five flags and five words, aligned by position.
                flagArray = new bool[]{
                                            MyTouch191.dou,MyTouch191.twi,MyTouch191.pai,MyTouch191.twin,MyTouch191.dup
                                      };
                flagString = new string[]{
                                            "Double","Twice","Pair","Twin","Duplex"
                                         };
                break;
            case (192):
                // Five flags and five words; with all true, random is 0 to 4.
                flagArray = new bool[]{
                                            MyTouch192.mel,MyTouch192.dry,MyTouch192.oxi,MyTouch192.eva,MyTouch192.pho
                                      };
                flagString = new string[]{
                                            "Melt","Dry","Oxidation","Evaporation","Photosynthesis"
                                         };
                break;
            case (193):
                // Six flags and six words, paired by index.
                flagArray = new bool[]{
                                            MyTouch193.rev,MyTouch193.fal,MyTouch193.rol,MyTouch193.spr,MyTouch193.rot,MyTouch193.move
                                      };
                flagString = new string[]{
                                            "Revolve","Fall","Roll","Spread","Rotate","Move"
                                         };
                break;
            case (194):
                // Five flags and five words; listLen ranges from 0 to 5.
                flagArray = new bool[]{
                                            MyTouch194.wri,MyTouch194.loc,MyTouch194.wal,MyTouch194.cha,MyTouch194.rin
                                      };
                flagString = new string[]{
                                            "Wristband","Locket","Wallet","Chain","Ring"
                                         };
                break;
            case (195):
                // Six flags and six words, matched by position.
                flagArray = new bool[]{
                                            MyTouch195.bhu,MyTouch195.pak,MyTouch195.nep,MyTouch195.sri,MyTouch195.ind,MyTouch195.bang
                                      };
                flagString = new string[]{
                                            "Bhutan","Pakistan","Nepal","Srilanka","India","Bangladesh"
                                         };
                break;
            case (196):
                // Five flags and five words; with three true, random is 0 to 2.
                flagArray = new bool[]{
                                            MyTouch196.mec,MyTouch196.ele,MyTouch196.che,MyTouch196.ecal,MyTouch196.civ
                                      };
                flagString = new string[]{
                                            "Mechanical","Electronics","Chemical","Electrical","Civil"
                                         };
                break;
            case (197):
                // Eight flags and eight words, paired by index.
                flagArray = new bool[]{
                                            MyTouch197.oxf,MyTouch197.cam,MyTouch197.man,MyTouch197.colu,MyTouch197.how,MyTouch197.ber,MyTouch197.imp,MyTouch197.ucl
                                      };
                flagString = new string[]{
                                            "Oxford","Cambridge","Manchester","Columbia","Howard","Berkeley","Imperial","Ucla"
                                         };
                break;
            case (198):
                // Six flags and six words; one has a space.
                flagArray = new bool[]{
                                            MyTouch198.atl,MyTouch198.hog,MyTouch198.midd,MyTouch198.mat,MyTouch198.pan,MyTouch198.nar
                                      };
                flagString = new string[]{
                                            "Atlantis","Hogwart","Middle Earth","Matrix","Pandora","Narnia"
                                         };
                break;
            case (199):
                // Eight flags and eight words; count resets after index 7.
                flagArray = new bool[]{
                                            MyTouch199.hea,MyTouch199.soc,MyTouch199.twe,MyTouch199.jea,MyTouch199.sho,MyTouch199.sun,MyTouch199.cli,MyTouch199.cho
                                      };
                flagString = new string[]{
                                            "Headphones","Socks","Tweezers","Jeans","Shoes","Sunglasses","Clippers","Chopsticks"
                                         };
                break;
            case (200):
                // Eight flags and eight words, the highest level index handled; higher indexes
                // fall through to default.
                flagArray = new bool[]{
                                            MyTouch200.dum,MyTouch200.hag,MyTouch200.hog,MyTouch200.lov,MyTouch200.lup,MyTouch200.vol,MyTouch200.wea,MyTouch200.sna
                                      };
                flagString = new string[]{
                                            "Dumbledore","Hagrid","Hogwarts","Lovegood","Lupin","Voldemort","Weasley","Snape"
                                         };
                break;
            // Index 0 and any index above 200 leave flagArray and flagString as they were, from an
            // earlier press or from the inspector.
            default:
                break;
        }
    #endregion

    }
}

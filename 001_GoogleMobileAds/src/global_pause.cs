/*
 * Runs the overlay panels and button clicks of a Unity scene. Each copy of the script sits on a
 * clickable object and acts according to that object's name. Start looks up panels, their
 * Animators and the HUD objects by name. OnMouseDown moves a panel to y = 0 on the press itself,
 * while OnMouseUp only raises a flag that the next Update turns into a bump of button_click.count.
 * That Update then toggles Animator "on" bools, moves the plane, updates the pause counters or
 * loads a scene. Every frame outside MainScreen, Update also hides or shows the HUD buttons
 * according to the pause, hint and level-complete Animators.
 */
using UnityEngine;

/// <summary>
/// One instance can sit on each clickable object; the instances share f and button_click.count,
/// while the other fields belong to each instance and are filled in by Start.
/// </summary>
public class global_pause : MonoBehaviour {

	/// <summary>
	/// Start reassigns every one of these public references with GameObject.Find, so values set in
	/// the Inspector are replaced, or become null if no active object has the searched name.
	/// </summary>
	public GameObject back;
	public GameObject pause;
	/// <summary>
	/// Found under the name "GameObject"; the hrajmudra and previous branches move it to x = 0, y =
	/// 0 and keep its z.
	/// </summary>
	public GameObject plane;
	/// <summary>
	/// Inside Update a local int named level hides this field, so the scene switch there reads the
	/// build index and not this object.
	/// </summary>
	public GameObject level;
	/// <summary>
	/// Only the renderer of hcoin is toggled by the HUD block in Update; unlike back, bulb and
	/// rajmudra, its collider is left as it is.
	/// </summary>
	public GameObject coin;
	public GameObject rajmudra;
	public GameObject bulb;
	public GameObject coin_panel;
	public GameObject ref_panel;
	public GameObject refcode_panel;
	public GameObject hint_page;
	public GameObject loading;
	public GameObject cam;

	/// <summary>
	/// pause_anim, hint_anim and level_anim are assigned only outside MainScreen and stay null
	/// there; the HUD block in Update checks the same scene name before reading them.
	/// </summary>
	private Animator pause_anim;
	private Animator hint_anim;
	private Animator level_anim;
	/// <summary>
	/// coin_anim, ref_anim and refcode_anim are looked up in every scene, MainScreen included, and
	/// are driven by the hrajmudra, coin_back, refcoin_back and refcoin_bk branches of Update.
	/// </summary>
	private Animator coin_anim;
	private Animator ref_anim;
	private Animator refcode_anim;

	/// <summary>
	/// Static, so all instances and other classes see one value; in this file only the hrajmudra,
	/// previous and play branches write it.
	/// </summary>
	public static int f;

	// Use this for initialization
	void Start () {
		// Application.loadedLevelName is the active scene's name; in MainScreen the Pause, Hint
		// and LevelComplete Animators are not looked up, so their fields keep the default null.
		if(Application.loadedLevelName!="MainScreen")
		{
			// GameObject.Find sees only active objects and returns null when none matches, and
			// calling GetComponent on that null throws, so these objects must be active when Start
			// runs.
			pause_anim = GameObject.Find("Pause").GetComponent<Animator>();
			hint_anim = GameObject.Find("Hint").GetComponent<Animator>();
			level_anim = GameObject.Find("LevelComplete").GetComponent<Animator>();
		}
		// These three lookups run in every scene, so each scene that holds this script needs
		// active objects named Coins, ref and ref_code at startup.
		coin_anim = GameObject.Find ("Coins").GetComponent<Animator> ();
		ref_anim = GameObject.Find ("ref").GetComponent<Animator> ();
		refcode_anim = GameObject.Find ("ref_code").GetComponent<Animator> ();
		// Starts the frame timer idle, so i only begins counting once show becomes true.
		show = false;
		loading = GameObject.Find("loading");
		cam = GameObject.Find ("Camera");
		hint_page = GameObject.Find ("Hint");
		back = GameObject.Find("previous");
		// Pause, LevelComplete, Coins, ref and ref_code are each found twice, once for the
		// Animator and once for the GameObject, so each pair refers to the same object.
		pause = GameObject.Find("Pause");
		plane = GameObject.Find("GameObject");
		level = GameObject.Find ("LevelComplete");
		coin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		coin_panel = GameObject.Find ("Coins");
		ref_panel = GameObject.Find ("ref");
		refcode_panel = GameObject.Find ("ref_code");
	}

	/// <summary>
	/// Set by OnMouseUp and cleared at the end of the click block in Update, so one release is
	/// handled once.
	/// </summary>
	bool mouseup;
	/// <summary>
	/// show and i make a frame timer: while show is true, i counts Update calls, and both reset
	/// once i reaches 100.
	/// </summary>
	bool show;
	int i;

	/// <summary>
	/// Unity calls this on the press over this object's collider, so these panel moves happen
	/// before the release actions in Update. Each branch matches this object's name and moves one
	/// panel to y = 0, keeping x and z; a panel at (5, 12, -1) ends at (5, 0, -1).
	/// </summary>
	void OnMouseDown()
	{
		if (transform.name == "coin_panel") 
		{
			coin_panel.transform.position = new Vector3 (coin_panel.transform.position.x,0,coin_panel.transform.position.z); 
		}
		if (transform.name == "ref_back") 
		{
			ref_panel.transform.position = new Vector3 (ref_panel.transform.position.x,0,ref_panel.transform.position.z); 
		}
		if (transform.name == "first_ref_back") 
		{
			// first_ref_code has no field and is looked up by name three times in this line; if no
			// active object has that name, Find returns null and the access throws.
			GameObject.Find ("first_ref_code").transform.position = new Vector3 (GameObject.Find ("first_ref_code").transform.position.x,0,GameObject.Find ("first_ref_code").transform.position.z); 
		}
		if (transform.name == "refcode_back") 
		{
			refcode_panel.transform.position = new Vector3 (refcode_panel.transform.position.x,0,refcode_panel.transform.position.z); 
		}
		if (transform.name == "loading_panel") 
		{
			// Unlike the other branches, this one also zeroes x: a loading panel at (3, 4, 2) ends
			// at (0, 0, 2).
			loading.transform.position = new Vector3 (0,0,loading.transform.position.z);
		}
		if(transform.name ==  "panel1")
		{
			// Here level is still the GameObject field; the int with the same name exists only
			// inside Update.
			level .transform.position = new Vector3 (level.transform.position.x,0,level.transform.position.z);
		}
		if(transform.name ==  "panel")
		{
			pause .transform.position = new Vector3 (pause.transform.position.x,0,pause.transform.position.z);
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(Application.loadedLevelName!="MainScreen")
		{
			// While the pause or hint Animator has "on" set, back, bulb and rajmudra lose both
			// renderer and collider, so they can be neither seen nor clicked, while hcoin only
			// loses its renderer.
			if (pause_anim.GetBool("on") || hint_anim.GetBool("on")) 
			{
				back.GetComponent<Renderer>().enabled=false;
				back.GetComponent<Collider>().enabled=false;
				bulb.GetComponent<Renderer>().enabled=false;
				bulb.GetComponent<Collider>().enabled=false;
				coin .GetComponent<Renderer>().enabled=false;
				rajmudra.GetComponent<Renderer>().enabled=false;
				rajmudra.GetComponent<Collider>().enabled=false;
			}

			// The HUD returns only when all three Animators are off. If level-complete is on while
			// pause and hint are off, neither branch runs and the HUD keeps the state it last had.
			if (pause_anim.GetBool ("on") == false  && level_anim.GetBool ("on") == false && hint_anim.GetBool("on")==false ) 
			{
				back.GetComponent<Renderer> ().enabled = true;
				back.GetComponent<Collider> ().enabled = true; 
				bulb.GetComponent<Renderer> ().enabled = true; 
				bulb.GetComponent<Collider> ().enabled = true;
				coin.GetComponent<Renderer> ().enabled = true;
				rajmudra.GetComponent<Renderer> ().enabled = true; 
				rajmudra.GetComponent<Collider> ().enabled = true; 
			}
		}
		// i grows only while show is true; at 100 Update calls both reset, which is about 1.7
		// seconds at 60 frames per second.
		if (show) 
		{
			i++;
		}
		if (i >= 100) 
		{
			show = false;
			i = 0; 
		}
			// The release flag from OnMouseUp becomes a bump of button_click.count; reached
			// through the type, that counter is shared with every instance and with any code that
			// writes it.
			if (mouseup == true) 
			{
				button_click.count++;
			}
			// An instance whose Update finds the count at 1 or more runs the branch for its own
			// name, then clears the count and its own mouseup at the end of this block.
			if (button_click.count >= 1) 
			{
			// This runs after the HUD hide step above, so the clicked object's own renderer is on
			// for the rest of this frame even if that step just turned it off; the step runs again
			// next frame.
			transform.GetComponent<Renderer> ().enabled = true;
				if (transform.name == "hrajmudra") 
				{
				// transform.camera is the legacy shortcut to the Camera component of the object
				// found as "Camera"; disabling it stops that camera from rendering, and coin_back
				// is the branch here that enables it again.
				cam.transform.camera.enabled = false;
					plane.transform.position = new Vector3 (0, 0, plane.transform.position.z);
					coin_anim.SetBool ("on", true);
					// BackClick.pauseCounter is increased on every panel open and close here, and f
					// records whether a panel is open.
					BackClick.pauseCounter++;
					f = 1;
				}
				// coin_back closes the coin panel and turns the camera back on; refcoin_back and
				// refcoin_bk reopen the coin panel while closing the ref or ref_code panel.
				if (transform.name == "coin_back") 
				{
					coin_anim.SetBool ("on", false);
				cam.transform.camera.enabled = true;
				}
				if (transform.name == "refcoin_back") 
				{
					coin_anim.SetBool ("on", true);
					ref_anim.SetBool ("on", false);
				}
			if(transform.name == "refcoin_bk")
			{
				coin_anim.SetBool("on",true);
				refcode_anim.SetBool("on",false);
			}
				// pause_anim is assigned only outside MainScreen, so this branch and play need a
				// scene other than MainScreen.
				if (transform.name == "previous") 
				{
					plane.transform.position = new Vector3 (0, 0, plane.transform.position.z);
					// Setting the pause Animator's "on" bool makes the HUD block hide back, bulb,
					// hcoin and rajmudra from the next frame on.
					pause_anim.SetBool ("on", true);
					BackClick.pauseCounter++;
					f = 1;
				}
				if (transform.name == "play") 
				{
					// Closing the pause panel clears the bool the HUD block watches, so the HUD
					// returns on a later frame if hint and level-complete are also off.
					pause_anim.SetBool ("on", false);
					BackClick.pauseCounter++;
					f = 0;
					// This file sets Time.timeScale only here, to 1, which is normal speed.
					Time.timeScale = 1;
				}

			// This local int hides the level GameObject field for the rest of Update; it holds the
			// active scene's build index from Application.loadedLevel.
			int level = Application.loadedLevel;

			// The levels button loads Packs from any scene; execution continues past the call, so
			// the switch below and the resets at the end still run.
			if (transform.name == "levels") 
			{
				Application.LoadLevel ("Packs");
			}
			// For build index n from 1 to 199, a click on next loads the scene named Level n+1,
			// except indices 30, 60, 90, 120, 150, 160 and 180, which load Packs, as does 200.
			// Index 0, any index above 200 and any other object name do nothing.
			switch (level) 
			{
			case 1:
				switch (transform.name) 
				{
				// Only the object named next acts; every other name leaves this inner switch
				// without a scene change.
				case "next":
					Application.LoadLevel ("Level 2");
					break;
				}
				break;
			case 2:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 3");
					break;
				}
				break;
			case 3:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 4");
					break;
				}
				break;
			case 4:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 5");
					break;
				}
				break;
			case 5:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 6");
					break;
				}
				break;
			case 6:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 7");
					break;
				}
				break;
			case 7:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 8");
					break;
				}
				break;
			case 8:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 9");
					break;
				}
				break;
			case 9:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 10");
					break;
				}
				break;
			case 10:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 11");
					break;
				}
				break;
			case 11:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 12");
					break;
				}
				break;
			case 12:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 13");
					break;
				}
				break;
			case 13:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 14");
					break;
				}
				break;
			case 14:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 15");
					break;
				}
				break;
			case 15:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 16");
					break;
				}
				break;
			case 16:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 17");
					break;
				}
				break;
			case 17:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 18");
					break;
				}
				break;
			case 18:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 19");
					break;
				}
				break;
			case 19:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 20");
					break;
				}
				break;
			case 20:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 21");
					break;
				}
				break;
			case 21:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 22");
					break;
				}
				break;
			case 22:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 23");
					break;
				}
				break;
			case 23:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 24");
					break;
				}
				break;
			case 24:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 25");
					break;
				}
				break;
			case 25:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 26");
					break;
				}
				break;
			case 26:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 27");
					break;
				}
				break;
			case 27:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 28");
					break;
				}
				break;
			case 28:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 29");
					break;
				}
				break;
			case 29:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 30");
					break;
				}
				break;
			// Index 30 ends a run: next goes to Packs, and index 31 below resumes at Level 32.
			case 30:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 31:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 32");
					break;
				}
				break;
			case 32:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 33");
					break;
				}
				break;
			case 33:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 34");
					break;
				}
				break;
			case 34:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 35");
					break;
				}
				break;
			case 35:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 36");
					break;
				}
				break;
			case 36:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 37");
					break;
				}
				break;
			case 37:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 38");
					break;
				}
				break;
			case 38:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 39");
					break;
				}
				break;
			case 39:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 40");
					break;
				}
				break;
			case 40:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 41");
					break;
				}
				break;
			case 41:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 42");
					break;
				}
				break;
			case 42:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 43");
					break;
				}
				break;
			case 43:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 44");
					break;
				}
				break;
			case 44:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 45");
					break;
				}
				break;
			case 45:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 46");
					break;
				}
				break;
			case 46:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 47");
					break;
				}
				break;
			case 47:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 48");
					break;
				}
				break;
			case 48:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 49");
					break;
				}
				break;
			case 49:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 50");
					break;
				}
				break;
			case 50:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 51");
					break;
				}
				break;
			case 51:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 52");
					break;
				}
				break;
			case 52:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 53");
					break;
				}
				break;
			case 53:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 54");
					break;
				}
				break;
			case 54:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 55");
					break;
				}
				break;
			case 55:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 56");
					break;
				}
				break;
			case 56:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 57");
					break;
				}
				break;
			case 57:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 58");
					break;
				}
				break;
			case 58:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 59");
					break;
				}
				break;
			case 59:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 60");
					break;
				}
				break;
			// Index 60 loads Packs like every multiple of 30 up to 180, and 61 resumes at Level
			// 62.
			case 60:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 61:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 62");
					break;
				}
				break;
			case 62:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 63");
					break;
				}
				break;
			case 63:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 64");
					break;
				}
				break;
			case 64:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 65");
					break;
				}
				break;
			case 65:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 66");
					break;
				}
				break;
			case 66:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 67");
					break;
				}
				break;
			case 67:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 68");
					break;
				}
				break;
			case 68:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 69");
					break;
				}
				break;
			case 69:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 70");
					break;
				}
				break;
			case 70:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 71");
					break;
				}
				break;
			case 71:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 72");
					break;
				}
				break;
			case 72:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 73");
					break;
				}
				break;
			case 73:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 74");
					break;
				}
				break;
			case 74:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 75");
					break;
				}
				break;
			case 75:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 76");
					break;
				}
				break;
			case 76:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 77");
					break;
				}
				break;
			case 77:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 78");
					break;
				}
				break;
			case 78:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 79");
					break;
				}
				break;
			case 79:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 80");
					break;
				}
				break;
			case 80:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 81");
					break;
				}
				break;
			case 81:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 82");
					break;
				}
				break;
			case 82:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 83");
					break;
				}
				break;

			case 83:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 84");
					break;
				}
				break;

			case 84:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 85");
					break;
				}
				break;
			case 85:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 86");
					break;
				}
				break;
			case 86:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 87");
					break;
				}
				break;
			case 87:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 88");
					break;
				}
				break;
			case 88:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 89");
					break;
				}
				break;
			case 89:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 90");
					break;
				}
				break;
			case 90:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 91:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 92");
					break;
				}
				break;
			case 92:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 93");
					break;
				}
				break;
			case 93:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 94");
					break;
				}
				break;
			case 94:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 95");
					break;
				}
				break;
			case 95:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 96");
					break;
				}
				break;
			case 96:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 97");
					break;
				}
				break;
			case 97:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 98");
					break;
				}
				break;
			case 98:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 99");
					break;
				}
				break;
			case 99:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 100");
					break;
				}
				break;
			case 100:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 101");
					break;
				}
				break;
			case 101:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 102");
					break;
				}
				break;
			case 102:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 103");
					break;
				}
				break;
			case 103:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 104");
					break;
				}
				break;
			case 104:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 105");
					break;
				}
				break;
			case 105:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 106");
					break;
				}
				break;
			case 106:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 107");
					break;
				}
				break;
			case 107:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 108");
					break;
				}
				break;
			case 108:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 109");
					break;
				}
				break;
			case 109:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 110");
					break;
				}
				break;
			case 110:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 111");
					break;
				}
				break;
			case 111:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 112");
					break;
				}
				break;
			case 112:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 113");
					break;
				}
				break;
			case 113:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 114");
					break;
				}
				break;
			case 114:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 115");
					break;
				}
				break;
			case 115:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 116");
					break;
				}
				break;
			case 116:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 117");
					break;
				}
				break;
			case 117:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 118");
					break;
				}
				break;
			case 118:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 119");
					break;
				}
				break;
			case 119:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 120");
					break;
				}
				break;
			case 120:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 121:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 122");
					break;
				}
				break;
			case 122:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 123");
					break;
				}
				break;
			case 123:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 124");
					break;
				}
				break;
			case 124:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 125");
					break;
				}
				break;
			case 125:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 126");
					break;
				}
				break;
			case 126:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 127");
					break;
				}
				break;
			case 127:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 128");
					break;
				}
				break;
			case 128:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 129");
					break;
				}
				break;
			case 129:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 130");
					break;
				}
				break;
			case 130:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 131");
					break;
				}
				break;
			case 131:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 132");
					break;
				}
				break;
			case 132:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 133");
					break;
				}
				break;
			case 133:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 134");
					break;
				}
				break;
			case 134:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 135");
					break;
				}
				break;
			case 135:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 136");
					break;
				}
				break;
			case 136:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 137");
					break;
				}
				break;
			case 137:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 138");
					break;
				}
				break;
			case 138:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 139");
					break;
				}
				break;
			case 139:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 140");
					break;
				}
				break;
			case 140:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 141");
					break;
				}
				break;
			case 141:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 142");
					break;
				}
				break;
			case 142:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 143");
					break;
				}
				break;
			case 143:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 144");
					break;
				}
				break;
			case 144:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 145");
					break;
				}
				break;
			case 145:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 146");
					break;
				}
				break;
			case 146:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 147");
					break;
				}
				break;
			case 147:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 148");
					break;
				}
				break;
			case 148:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 149");
					break;
				}
				break;
			case 149:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 150");
					break;
				}
				break;
			// Index 150 loads Packs; the next case, 151, resumes with Level 152.
			case 150:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 151:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 152");
					break;
				}
				break;
			case 152:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 153");
					break;
				}
				break;
			case 153:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 154");
					break;
				}
				break;
			case 154:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 155");
					break;
				}
				break;
			case 155:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 156");
					break;
				}
				break;
			case 156:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 157");
					break;
				}
				break;
			case 157:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 158");
					break;
				}
				break;
			case 158:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 159");
					break;
				}
				break;
			case 159:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 160");
					break;
				}
				break;
			// Index 160 also loads Packs, between the stops at 150 and 180, so 161 resumes at
			// Level 162.
			case 160:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 161:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 162");
					break;
				}
				break;
			case 162:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 163");
					break;
				}
				break;
			case 163:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 164");
					break;
				}
				break;
			case 164:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 165");
					break;
				}
				break;
			case 165:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 166");
					break;
				}
				break;
			case 166:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 167");
					break;
				}
				break;
			case 167:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 168");
					break;
				}
				break;
			case 168:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 169");
					break;
				}
				break;
			case 169:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 170");
					break;
				}
				break;
			case 170:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 171");
					break;
				}
				break;
			case 171:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 172");
					break;
				}
				break;
			case 172:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 173");
					break;
				}
				break;
			case 173:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 174");
					break;
				}
				break;
			case 174:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 175");
					break;
				}
				break;
			case 175:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 176");
					break;
				}
				break;
			case 176:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 177");
					break;
				}
				break;
			case 177:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 178");
					break;
				}
				break;
			case 178:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 179");
					break;
				}
				break;
			case 179:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 180");
					break;
				}
				break;
			case 180:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			case 181:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 182");
					break;
				}
				break;
			case 182:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 183");
					break;
				}
				break;
			case 183:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 184");
					break;
				}
				break;
			case 184:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 185");
					break;
				}
				break;
			case 185:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 186");
					break;
				}
				break;
			case 186:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 187");
					break;
				}
				break;
			case 187:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 188");
					break;
				}
				break;
			case 188:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 189");
					break;
				}
				break;
			case 189:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 190");
					break;
				}
				break;
			case 190:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 191");
					break;
				}
				break;
			case 191:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 192");
					break;
				}
				break;
			case 192:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 193");
					break;
				}
				break;
			case 193:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 194");
					break;
				}
				break;
			case 194:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 195");
					break;
				}
				break;
			case 195:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 196");
					break;
				}
				break;
			case 196:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 197");
					break;
				}
				break;
			case 197:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 198");
					break;
				}
				break;
			case 198:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 199");
					break;
				}
				break;
			case 199:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Level 200");
					break;
				}
				break;
			// Index 200 is the highest handled case and loads Packs; no index above it has a next
			// target.
			case 200:
				switch (transform.name) {

				case "next":
					Application.LoadLevel ("Packs");
					break;
				}
				break;
			// Build index 0 and every index above 200 land here and cause no scene change.
			default:
				break;
			}
			// Both are cleared only inside the count check, so a release stays pending until a
			// frame where that check passes.
			mouseup = false;
			button_click.count = 0;
			}
	}
	/// <summary>
	/// Unity calls this when the mouse button is released after a press on this collider; it only
	/// sets a flag, and the click work happens in the next Update.
	/// </summary>
	void OnMouseUp()
	{
		mouseup = true;
	}
}

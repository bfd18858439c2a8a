/*
 * Gates the scene's touch input and handles the Escape key for a set of sliding panels (pause,
 * level complete, coins, hint, ref, loading), each counted as closed when its transform sits at y
 * = 40. Start looks every panel and animator up by name, records the current level index under
 * "Latest" in PlayerPrefs, and parks all six panels at y = 40. Every frame, Update checks those
 * six positions: when all are closed it turns on the static work flag of MyTouch1 to MyTouch200
 * and the PinchZoom component, and otherwise turns them off and resets the view. Escape presses
 * are then routed by the animators' "on" booleans, and pauseCounter alternates the pause panel
 * between opening and closing.
 */
using UnityEngine;

/// <summary>
/// Must sit on a GameObject that also has a Camera and a PinchZoom component, because Start and
/// Update read both from this object.
/// </summary>
public class BackClick : MonoBehaviour {
	
	// Use this for initialization
	
	public GameObject Pause,Level,coin_panel,hint_page,ref_panel,loading;
	public GameObject plane;
	public GameObject back;
	public GameObject coin;
	public GameObject rajmudra;
	public GameObject bulb;
	public GameObject cam;
	private SpriteRenderer close,bg;
	private TextMesh hint;
	/// <summary>
	/// Counts Escape presses that reach the pause branch, and only its parity is used: odd opens
	/// the pause panel, even closes it. It is static, so one value is shared by every instance, and
	/// Start sets it back to 0 each time the scene loads.
	/// </summary>
	public static int pauseCounter =0;
	/// <summary>
	/// Each animator's "on" bool is the flag Update reads to tell which panel is currently showing
	/// when Escape is pressed.
	/// </summary>
	private Animator hint_anim,level_anim,pause_anim,coin_anim,ref_anim,refcode_anim,light;
	/// <summary>
	/// Must run before the first Update, which dereferences every field looked up here. Each Find
	/// followed by GetComponent throws a NullReferenceException if no object has that exact name.
	/// </summary>
	void Start () {
		// Saves the index of the scene now loaded, so "Latest" always holds the most recently
		// entered level.
		PlayerPrefs.SetInt ("Latest", Application.loadedLevel);
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		level_anim=GameObject.Find("LevelComplete").GetComponent<Animator> ();
		hint_anim=GameObject.Find("Hint").GetComponent<Animator> ();
		pause_anim=GameObject.Find("Pause").GetComponent<Animator> ();
		coin_anim=GameObject.Find ("Coins").GetComponent<Animator> ();
		ref_anim=GameObject.Find ("ref").GetComponent<Animator> ();
		refcode_anim=GameObject.Find ("ref_code").GetComponent<Animator> ();
		// The object named "Camera" is a separate camera from the one on this GameObject; Update
		// enables it again when the pause panel closes.
		cam = GameObject.Find("Camera");
		back = GameObject.Find ("previous");
		Pause = GameObject.Find ("Pause");
		plane=GameObject.Find ("GameObject");
		Level = GameObject.Find ("LevelComplete");
		coin_panel = GameObject.Find ("Coins");
		coin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		hint_page = GameObject.Find("Hint");
		ref_panel = GameObject.Find("ref");
		loading = GameObject.Find ("loading");
		hint = GameObject.Find ("hint_show").GetComponent<TextMesh> ();
		close = GameObject.Find ("hint_close").GetComponent<SpriteRenderer> ();
		bg = GameObject.Find ("hint_back").GetComponent<SpriteRenderer> ();
		// Resets the static counter so a reloaded scene starts with the next Escape opening the
		// pause panel instead of closing it.
		pauseCounter = 0;
		// Parking all six panels at y = 40 (keeping each z) is what makes the first Update see
		// every panel as closed and turn touch input on.
		Pause.transform.position = new Vector3 (0,40,Pause.transform.position.z);
		Level.transform.position = new Vector3 (0,40,Level.transform.position.z);
		coin_panel.transform.position = new Vector3 (0,40,coin_panel.transform.position.z);
		hint_page.transform.position = new Vector3 (0,40,hint_page.transform.position.z);
		ref_panel.transform.position = new Vector3 (0, 40, ref_panel.transform.position.z);
		loading.transform.position = new Vector3 (0, 40, loading.transform.position.z);
		// Uses the Camera component on this same GameObject, the one Update resets to size 14.
		camera.orthographicSize = 14;
	}

	// Update is called once per frame
	void Update () {
		// The test uses exact float equality, so a panel partway through a slide counts as open.
		// For example, a panel whose y is 39.9 still blocks input until it reaches exactly 40.
		if (loading.transform.position.y == 40 && Pause.transform.position.y == 40 && Level.transform.position.y == 40 && coin_panel.transform.position.y == 40 && hint_page.transform.position.y==40 && ref_panel.transform.position.y==40) {
			// Input is allowed, so the static work flag of every MyTouch class from 1 to 200 is
			// set, ten at a time in descending order within each group of ten.
			MyTouch10.work = true;
			MyTouch9.work = true;
			MyTouch8.work = true;
			MyTouch7.work = true;
			MyTouch6.work = true;
			MyTouch5.work = true;
			MyTouch4.work = true;
			MyTouch3.work = true;
			MyTouch2.work = true;
			MyTouch1.work = true;
			MyTouch20.work = true;
			MyTouch19.work = true;
			MyTouch18.work = true;
			MyTouch17.work = true;
			MyTouch16.work = true;
			MyTouch15.work = true;
			MyTouch14.work = true;
			MyTouch13.work = true;
			MyTouch12.work = true;
			MyTouch11.work = true;
			MyTouch30.work = true;
			MyTouch29.work = true;
			MyTouch28.work = true;
			MyTouch27.work = true;
			MyTouch26.work = true;
			MyTouch25.work = true;
			MyTouch24.work = true;
			MyTouch23.work = true;
			MyTouch22.work = true;
			MyTouch21.work = true;
			MyTouch40.work = true;
			MyTouch39.work = true;
			MyTouch38.work = true;
			MyTouch37.work = true;
			MyTouch36.work = true;
			MyTouch35.work = true;
			MyTouch34.work = true;
			MyTouch33.work = true;
			MyTouch32.work = true;
			MyTouch31.work = true;
			MyTouch50.work = true;
			MyTouch49.work = true;
			MyTouch48.work = true;
			MyTouch47.work = true;
			MyTouch46.work = true;
			MyTouch45.work = true;
			MyTouch44.work = true;
			MyTouch43.work = true;
			MyTouch42.work = true;
			MyTouch41.work = true;
			MyTouch60.work = true;
			MyTouch59.work = true;
			MyTouch58.work = true;
			MyTouch57.work = true;
			MyTouch56.work = true;
			MyTouch55.work = true;
			MyTouch54.work = true;
			MyTouch53.work = true;
			MyTouch52.work = true;
			MyTouch51.work = true;
			MyTouch70.work = true;
			MyTouch69.work = true;
			MyTouch68.work = true;
			MyTouch67.work = true;
			MyTouch66.work = true;
			MyTouch65.work = true;
			MyTouch64.work = true;
			MyTouch63.work = true;
			MyTouch62.work = true;
			MyTouch61.work = true;
			MyTouch80.work = true;
			MyTouch79.work = true;
			MyTouch78.work = true;
			MyTouch77.work = true;
			MyTouch76.work = true;
			MyTouch75.work = true;
			MyTouch74.work = true;
			MyTouch73.work = true;
			MyTouch72.work = true;
			MyTouch71.work = true;
			MyTouch90.work = true;
			MyTouch89.work = true;
			MyTouch88.work = true;
			MyTouch87.work = true;
			MyTouch86.work = true;
			MyTouch85.work = true;
			MyTouch84.work = true;
			MyTouch83.work = true;
			MyTouch82.work = true;
			MyTouch81.work = true;
			MyTouch100.work = true;
			MyTouch99.work = true;
			MyTouch98.work = true;
			MyTouch97.work = true;
			MyTouch96.work = true;
			MyTouch95.work = true;
			MyTouch94.work = true;
			MyTouch93.work = true;
			MyTouch92.work = true;
			MyTouch91.work = true;
			MyTouch110.work = true;
			MyTouch109.work = true;
			MyTouch108.work = true;
			MyTouch107.work = true;
			MyTouch106.work = true;
			MyTouch105.work = true;
			MyTouch104.work = true;
			MyTouch103.work = true;
			MyTouch102.work = true;
			MyTouch101.work = true;
			MyTouch120.work = true;
			MyTouch119.work = true;
			MyTouch118.work = true;
			MyTouch117.work = true;
			MyTouch116.work = true;
			MyTouch115.work = true;
			MyTouch114.work = true;
			MyTouch113.work = true;
			MyTouch112.work = true;
			MyTouch111.work = true;
			MyTouch130.work = true;
			MyTouch129.work = true;
			MyTouch128.work = true;
			MyTouch127.work = true;
			MyTouch126.work = true;
			MyTouch125.work = true;
			MyTouch124.work = true;
			MyTouch123.work = true;
			MyTouch122.work = true;
			MyTouch121.work = true;
			MyTouch140.work = true;
			MyTouch139.work = true;
			MyTouch138.work = true;
			MyTouch137.work = true;
			MyTouch136.work = true;
			MyTouch135.work = true;
			MyTouch134.work = true;
			MyTouch133.work = true;
			MyTouch132.work = true;
			MyTouch131.work = true;
			MyTouch150.work = true;
			MyTouch149.work = true;
			MyTouch148.work = true;
			MyTouch147.work = true;
			MyTouch146.work = true;
			MyTouch145.work = true;
			MyTouch144.work = true;
			MyTouch143.work = true;
			MyTouch142.work = true;
			MyTouch141.work = true;
			MyTouch160.work = true;
			MyTouch159.work = true;
			MyTouch158.work = true;
			MyTouch157.work = true;
			MyTouch156.work = true;
			MyTouch155.work = true;
			MyTouch154.work = true;
			MyTouch153.work = true;
			MyTouch152.work = true;
			MyTouch151.work = true;
			MyTouch170.work = true;
			MyTouch169.work = true;
			MyTouch168.work = true;
			MyTouch167.work = true;
			MyTouch166.work = true;
			MyTouch165.work = true;
			MyTouch164.work = true;
			MyTouch163.work = true;
			MyTouch162.work = true;
			MyTouch161.work = true;
			MyTouch180.work = true;
			MyTouch179.work = true;
			MyTouch178.work = true;
			MyTouch177.work = true;
			MyTouch176.work = true;
			MyTouch175.work = true;
			MyTouch174.work = true;
			MyTouch173.work = true;
			MyTouch172.work = true;
			MyTouch171.work = true;
			MyTouch190.work = true;
			MyTouch189.work = true;
			MyTouch188.work = true;
			MyTouch187.work = true;
			MyTouch186.work = true;
			MyTouch185.work = true;
			MyTouch184.work = true;
			MyTouch183.work = true;
			MyTouch182.work = true;
			MyTouch181.work = true;
			MyTouch200.work = true;
			MyTouch199.work = true;
			MyTouch198.work = true;
			MyTouch197.work = true;
			MyTouch196.work = true;
			MyTouch195.work = true;
			MyTouch194.work = true;
			MyTouch193.work = true;
			MyTouch192.work = true;
			MyTouch191.work = true;
			// Pinch zooming is enabled only while no panel is showing.
			GetComponent<PinchZoom> ().enabled = true;
		} else {
			// Some panel is off y = 40, so every MyTouch work flag is cleared each frame for as
			// long as it stays there.
			MyTouch10.work = false;
			MyTouch9.work = false;
			MyTouch8.work = false;
			MyTouch7.work = false;
			MyTouch6.work = false;
			MyTouch5.work = false;
			MyTouch4.work = false;
			MyTouch3.work = false;
			MyTouch2.work = false;
			MyTouch1.work = false;
			MyTouch20.work = false;
			MyTouch19.work = false;
			MyTouch18.work = false;
			MyTouch17.work = false;
			MyTouch16.work = false;
			MyTouch15.work = false;
			MyTouch14.work = false;
			MyTouch13.work = false;
			MyTouch12.work = false;
			MyTouch11.work = false;
			MyTouch30.work = false;
			MyTouch29.work = false;
			MyTouch28.work = false;
			MyTouch27.work = false;
			MyTouch26.work = false;
			MyTouch25.work = false;
			MyTouch24.work = false;
			MyTouch23.work = false;
			MyTouch22.work = false;
			MyTouch21.work = false;
			MyTouch40.work = false;
			MyTouch39.work = false;
			MyTouch38.work = false;
			MyTouch37.work = false;
			MyTouch36.work = false;
			MyTouch35.work = false;
			MyTouch34.work = false;
			MyTouch33.work = false;
			MyTouch32.work = false;
			MyTouch31.work = false;
			MyTouch50.work = false;
			MyTouch49.work = false;
			MyTouch48.work = false;
			MyTouch47.work = false;
			MyTouch46.work = false;
			MyTouch45.work = false;
			MyTouch44.work = false;
			MyTouch43.work = false;
			MyTouch42.work = false;
			MyTouch41.work = false;
			MyTouch60.work = false;
			MyTouch59.work = false;
			MyTouch58.work = false;
			MyTouch57.work = false;
			MyTouch56.work = false;
			MyTouch55.work = false;
			MyTouch54.work = false;
			MyTouch53.work = false;
			MyTouch52.work = false;
			MyTouch51.work = false;
			MyTouch70.work = false;
			MyTouch69.work = false;
			MyTouch68.work = false;
			MyTouch67.work = false;
			MyTouch66.work = false;
			MyTouch65.work = false;
			MyTouch64.work = false;
			MyTouch63.work = false;
			MyTouch62.work = false;
			MyTouch61.work = false;
			MyTouch80.work = false;
			MyTouch79.work = false;
			MyTouch78.work = false;
			MyTouch77.work = false;
			MyTouch76.work = false;
			MyTouch75.work = false;
			MyTouch74.work = false;
			MyTouch73.work = false;
			MyTouch72.work = false;
			MyTouch71.work = false;
			MyTouch90.work = false;
			MyTouch89.work = false;
			MyTouch88.work = false;
			MyTouch87.work = false;
			MyTouch86.work = false;
			MyTouch85.work = false;
			MyTouch84.work = false;
			MyTouch83.work = false;
			MyTouch82.work = false;
			MyTouch81.work = false;
			MyTouch100.work = false;
			MyTouch99.work = false;
			MyTouch98.work = false;
			MyTouch97.work = false;
			MyTouch96.work = false;
			MyTouch95.work = false;
			MyTouch94.work = false;
			MyTouch93.work = false;
			MyTouch92.work = false;
			MyTouch91.work = false;
			MyTouch110.work = false;
			MyTouch109.work = false;
			MyTouch108.work = false;
			MyTouch107.work = false;
			MyTouch106.work = false;
			MyTouch105.work = false;
			MyTouch104.work = false;
			MyTouch103.work = false;
			MyTouch102.work = false;
			MyTouch101.work = false;
			MyTouch120.work = false;
			MyTouch119.work = false;
			MyTouch118.work = false;
			MyTouch117.work = false;
			MyTouch116.work = false;
			MyTouch115.work = false;
			MyTouch114.work = false;
			MyTouch113.work = false;
			MyTouch112.work = false;
			MyTouch111.work = false;
			MyTouch130.work = false;
			MyTouch129.work = false;
			MyTouch128.work = false;
			MyTouch127.work = false;
			MyTouch126.work = false;
			MyTouch125.work = false;
			MyTouch124.work = false;
			MyTouch123.work = false;
			MyTouch122.work = false;
			MyTouch121.work = false;
			MyTouch140.work = false;
			MyTouch139.work = false;
			MyTouch138.work = false;
			MyTouch137.work = false;
			MyTouch136.work = false;
			MyTouch135.work = false;
			MyTouch134.work = false;
			MyTouch133.work = false;
			MyTouch132.work = false;
			MyTouch131.work = false;
			MyTouch150.work = false;
			MyTouch149.work = false;
			MyTouch148.work = false;
			MyTouch147.work = false;
			MyTouch146.work = false;
			MyTouch145.work = false;
			MyTouch144.work = false;
			MyTouch143.work = false;
			MyTouch142.work = false;
			MyTouch141.work = false;
			MyTouch160.work = false;
			MyTouch159.work = false;
			MyTouch158.work = false;
			MyTouch157.work = false;
			MyTouch156.work = false;
			MyTouch155.work = false;
			MyTouch154.work = false;
			MyTouch153.work = false;
			MyTouch152.work = false;
			MyTouch151.work = false;
			MyTouch170.work = false;
			MyTouch169.work = false;
			MyTouch168.work = false;
			MyTouch167.work = false;
			MyTouch166.work = false;
			MyTouch165.work = false;
			MyTouch164.work = false;
			MyTouch163.work = false;
			MyTouch162.work = false;
			MyTouch161.work = false;
			MyTouch180.work = false;
			MyTouch179.work = false;
			MyTouch178.work = false;
			MyTouch177.work = false;
			MyTouch176.work = false;
			MyTouch175.work = false;
			MyTouch174.work = false;
			MyTouch173.work = false;
			MyTouch172.work = false;
			MyTouch171.work = false;
			MyTouch190.work = false;
			MyTouch189.work = false;
			MyTouch188.work = false;
			MyTouch187.work = false;
			MyTouch186.work = false;
			MyTouch185.work = false;
			MyTouch184.work = false;
			MyTouch183.work = false;
			MyTouch182.work = false;
			MyTouch181.work = false;
			MyTouch200.work = false;
			MyTouch199.work = false;
			MyTouch198.work = false;
			MyTouch197.work = false;
			MyTouch196.work = false;
			MyTouch195.work = false;
			MyTouch194.work = false;
			MyTouch193.work = false;
			MyTouch192.work = false;
			MyTouch191.work = false;
			// Disabling PinchZoom stops further zooming, and the next two steps undo any zoom or
			// pan already applied.
			GetComponent<PinchZoom> ().enabled = false;
			// Recentres the plane at x = 0, y = 0 and keeps its z, so a panel always opens over an
			// unpanned view.
			plane.transform.position = new Vector3 (0, 0, plane.transform.position.z);
			// Puts back the size that Start set, undoing any pinch zoom.
			camera.orthographicSize = 14;
		}
		
		// Checks run in a fixed order, and the first panel found "on" decides what Escape does.
		// Only the final else reaches the pause toggle.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			

			// While the level-complete panel is showing, Escape does nothing.
			if (level_anim.GetBool ("on") == true)
				return;

			// Escape from the ref panel goes back to the coins panel by swapping the two animator
			// flags, without touching pauseCounter.
			if (ref_anim.GetBool("on") == true) {
				
				coin_anim.SetBool ("on", true);
				ref_anim.SetBool("on",false);
				return;
			}
			// The hint panel ignores Escape entirely; it is closed some other way.
			if (hint_anim.GetBool ("on") == true) {

			return;
			}
			// When ref_code is on and loading sits at y = 0, the empty branch runs and nothing
			// changes. No return follows, but the pause branch is the else of this if, so it is
			// skipped as well.
			if (refcode_anim.GetBool ("on") == true) {
			
			if(loading.transform.position.y == 0){
				
			}
				else {
				// If loading is not at y = 0, Escape returns from ref_code to the coins panel in
				// the same way as from ref.
				coin_anim.SetBool ("on", true);
				refcode_anim.SetBool ("on",false);
				return;
				}
			}
			else {
				// Reached only when none of the level-complete, ref, hint or ref_code flags is on.
				// Example: from 0 the first press makes 1 (odd) and opens pause, and the second
				// makes 2 (even) and closes it.
				pauseCounter++;
				// Before the pause panel opens, the view is recentred and unzoomed, the same reset
				// Update applies whenever a panel is open.
				if(pauseCounter%2!=0){
					plane.transform.position=new Vector3(0,0,plane.transform.position.z);
					GetComponent<Camera>().orthographicSize=14;
					pause_anim.SetBool ("on", true);
				
			}
				// This is a separate if rather than an else, but it cannot also fire after the
				// block above because the parity does not change between the two tests.
				if(pauseCounter%2==0){
					// Re-enables the camera on the object named "Camera" when the pause panel
					// closes.
					cam.transform.camera.enabled=true;
					// Restores normal game time when the pause panel closes.
					Time.timeScale = 1;
					
					
					
					// Closing the pause panel also clears the coins flag, so a coins panel opened
					// from pause is dismissed with it.
					coin_anim.SetBool ("on", false);
					pause_anim.SetBool ("on", false);
				}

			}
		}
	}
}

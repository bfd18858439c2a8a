/*
 * Runs a one-finger drag-and-join puzzle scene. Update raycasts the first touch, takes the parent
 * of the hit collider, and sends the touch phases to ObjBegan, ObjMove and ObjEnded. Those move
 * either the board (named "GameObject", clamped by zoom) or a piece, lifted to z -2. Six frames
 * after a drag ends, Join uses JoiningFlag to read the distances and transforms exposed by
 * ForJoin169, then merges each of the six groups whose pieces all line up. When every group is
 * merged, it plays the end effects, pushes totals to a Parse table and sets over, so Update shows
 * LevelComplete about 180 frames later.
 */
using Parse;
using UnityEngine;
public class MyTouch169 : MonoBehaviour {
	/// <summary>
	/// Index of the last slot written in pos during the current drag; -1 means nothing has been
	/// recorded yet.
	/// </summary>
	private int i=-1;
	/// <summary>
	/// Limit for the connect sound: count is raised before the check, so joins 1 to 5 play it and
	/// the sixth join does not, leaving that frame to the success clip.
	/// </summary>
	private int w1=6;
	/// <summary>
	/// One flag per group, true while that group is still unjoined. They are static, so they
	/// outlive a scene load and Start must reset them. Touch handling in Update runs only while at
	/// least one is true.
	/// </summary>
	public static bool arw,ara,hob,gol,bag,gan;
	/// <summary>
	/// Per-piece alignment flags, rewritten by JoiningFlag for unjoined groups only. Join merges a
	/// group only when all of that group's flags are true.
	/// </summary>
	private bool FaR,FwR,Fr1R,Fg2R,Fo2R,Fb2R,FiR,Fo1R,Fl1R,Fa3D,Fg4D,FaD,Fn1D,Fa1D;
	/// <summary>
	/// Trail of distinct positions visited by a dragged piece while NewRay.flag is false. ObjEnded
	/// walks back along it through j.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Read position in pos for ObjEnded. ObjMove sets it equal to i after each recorded step, and
	/// ObjEnded decrements it to step back.
	/// </summary>
	private int j;
	private bool music;
	private bool isdown;
	/// <summary>
	/// Piece position at touch start; ObjEnded falls back to it once j has stepped back to -1.
	/// </summary>
	private Vector3 scanPos; 
	/// <summary>
	/// Gap between the piece and the finger's world point, so the piece keeps its grab point
	/// instead of jumping its centre under the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Its z is the screen depth passed to ScreenToWorldPoint on every move, so the dragged object
	/// stays at its starting depth.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Last recorded position; new positions equal to it are not appended to pos.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;  
	private float l;
	private Transform t;
	/// <summary>
	/// False as soon as two or more touches are seen, and true again only when no finger is down. A
	/// pinch therefore cannot turn into a drag until every finger lifts.
	/// </summary>
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over is set by Join when the puzzle is finished and makes Update count frames in timer. work
	/// going false stops all touch handling.
	/// </summary>
	public static bool over,work;
	private int timer;
	private Animator light;
	/// <summary>
	/// Receives every piece at the end; Join then moves it to the origin.
	/// </summary>
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of group joins so far; wait counts frames since a drag ended.
	/// </summary>
	private int count,wait;
	/// <summary>
	/// Raised when a touch ends on something that was hit; it starts the wait before Join.
	/// </summary>
	private bool w;
	public AudioClip connect,success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	private int lno;
	private int coin;
	/// <summary>
	/// Looks up scene objects by name, so each named object must exist in the loaded scene. The
	/// end-of-level effects start hidden and inactive.
	/// </summary>
	void Start() {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Static group flags keep their values across scene loads, so they are set back to true
		// here.
		arw = ara = hob = gol = bag = gan = true;
		FaR = FwR = Fr1R = Fg2R = Fo2R = Fb2R = FiR = Fo1R = Fl1R = Fa3D = Fg4D = FaD = Fn1D = Fa1D  = false;	
		music = true;
		// Scene index, used later as the analytics event name.
		lno = Application.loadedLevel;
		print (lno);
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count = 0;
		mov = true;
		// Blob light stays off until Join sets "on" at the finish.
		light.SetBool ( "on", false);
		over = false;
		timer = 0;
		work = true;
	}
	void Update () {
		// This runs once per raise of soldavik_demo.incr_coin. Coins are added only on the first clear
		// of a level. Example: on level 3 with LevelCount 3, coins go up by 5 and LevelCount
		// becomes 4. A replay then sees 4 > 3 and adds nothing.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Delay before Join: w is set late in a frame, so wait reads 1 on the next frame and
		// reaches 6 on the sixth, when Join runs and both values reset.
		if (w) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		// Counts frames after the finish; once timer passes 180, the LevelComplete animator is
		// turned on and work stops input.
		if (over) {
			timer ++;
		}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool ( "on", true);
			onhit.isadd = true;
		}
		// A single finger drags, two or more block dragging, and none clears the block.
		int ctouch = Input.touchCount;
		if (ctouch == 0) {
			mov = true;
		}
		if (ctouch >= 2) {
			mov = false;
		}
		if (arw || ara || hob || gol || bag || gan){
			if (mov && work && ctouch == 1) {
				Touch touch = Input.GetTouch (0); 
				if(touch.phase == TouchPhase.Began) { 
					Ray ray = Camera.main.ScreenPointToRay(touch.position); 
					RaycastHit hit; 
					// g is cleared at each touch start, so later phases of a touch that hit
					// nothing are skipped by the g != null checks.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
						// Plane and the listed names are excluded here. Any other hit object drags
						// its parent, but parents in the following list are only reassigned their
						// own position and never move.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
							t = g.transform.parent;
							i=j=-1;
							print (t.name);
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							else {
								// Pieces are lifted to z -2 while dragged; ObjEnded drops them to
								// -1.
								t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
								ObjBegan (t);
							}
						}
						// A hit on Plane drags its parent, the board, with no depth change.
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
				// Moved and Stationary are handled the same way, so ObjMove (and JoiningFlag) run
				// on every held frame, even without motion.
				if(g != null && touch.phase == TouchPhase.Moved) { 
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					else {
						t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjMove (t);
					}
					}
					if (g.name == "Plane") {
						ObjMove (t);
					}
				}
				if(g != null && touch.phase == TouchPhase.Stationary) { 
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
							ObjMove (t);
						}
					}
					if (g.name == "Plane") {
						ObjMove (t);
					}
				}
				// On release the object is snapped, and w starts the countdown to Join.
				if(g != null && touch.phase == TouchPhase.Ended) { 
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					else {
						t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjEnded (t);
					}
						}
						if (g.name == "Plane") {
							ObjEnded (t);
						}
						w = true;
				}
			}
		}
	}
	/// <summary>
	/// Records the start position and depth, plus the grab offset. Example: piece at (3, 2) and
	/// finger mapping to (2.5, 2) gives an x offset of 0.5, so the piece stays half a unit right of
	/// the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position; 
		if (t1.name != "GameObject") {
		}
	}
	void ObjMove(Transform t1)	
	{
		// Finger position at the depth found in ObjBegan, shifted by offset, is where the object
		// should be.
		Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 currentObjectPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		
		// The board is clamped to a box that grows as the zoom (orthographicSize of the camera on
		// this GameObject) shrinks. Example: size 12.5 clamps x and y to ±3; size 10.5 clamps x to
		// ±4 and y to ±5. Sizes outside 8 to 15 match no band, so the board does not move. Size
		// exactly 14.4 falls in the ±1 band.
		if (t1.name == "GameObject" ) {
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f){
				if (currentObjectPosition.x > 0) { currentObjectPosition.x = 0; }
				if (currentObjectPosition.x < (-0)) { currentObjectPosition.x = -0; }
				if (currentObjectPosition.y > 0) { currentObjectPosition.y = 0; }
				if (currentObjectPosition.y < (-0)) { currentObjectPosition.y = -0; }
				t1.position = currentObjectPosition;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4){
				if (currentObjectPosition.x > 1) { currentObjectPosition.x = 1; }
				if (currentObjectPosition.x < (-1)) { currentObjectPosition.x = -1; }
				if (currentObjectPosition.y > 1) { currentObjectPosition.y = 1; }
				if (currentObjectPosition.y < (-1)) { currentObjectPosition.y = -1; }
				t1.position = currentObjectPosition;
			}
			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f){
				if (currentObjectPosition.x > 2) { currentObjectPosition.x = 2; }
				if (currentObjectPosition.x < (-2)) { currentObjectPosition.x = -2; }
				if (currentObjectPosition.y > 2) { currentObjectPosition.y = 2; }
				if (currentObjectPosition.y < (-2)) { currentObjectPosition.y = -2; }
				t1.position = currentObjectPosition;
			}	
			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f){
				if (currentObjectPosition.x > 3) { currentObjectPosition.x = 3; }
				if (currentObjectPosition.x < (-3)) { currentObjectPosition.x = -3; }
				if (currentObjectPosition.y > 3) { currentObjectPosition.y = 3; }
				if (currentObjectPosition.y < (-3)) { currentObjectPosition.y = -3; }
				t1.position = currentObjectPosition;
			}
			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f){
				if (currentObjectPosition.x > 3) { currentObjectPosition.x = 3; }
				if (currentObjectPosition.x < (-3)) { currentObjectPosition.x = -3; }
				if (currentObjectPosition.y > 4) { currentObjectPosition.y = 4; }
				if (currentObjectPosition.y < (-4)) { currentObjectPosition.y = -4; }
				t1.position = currentObjectPosition;
			}
			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f){
				if (currentObjectPosition.x > 4) { currentObjectPosition.x = 4; }
				if (currentObjectPosition.x < (-4)) { currentObjectPosition.x = -4; }
				if (currentObjectPosition.y > 5) { currentObjectPosition.y = 5; }
				if (currentObjectPosition.y < (-5)) { currentObjectPosition.y = -5; }
				t1.position = currentObjectPosition;
			}
			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f){
				if (currentObjectPosition.x > 4) { currentObjectPosition.x = 4; }
				if (currentObjectPosition.x < (-4)) { currentObjectPosition.x = -4; }
				if (currentObjectPosition.y > 6) { currentObjectPosition.y = 6; }
				if (currentObjectPosition.y < (-6)) { currentObjectPosition.y = -6; }
				t1.position = currentObjectPosition;
			}
			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f){
				if (currentObjectPosition.x > 5) { currentObjectPosition.x = 5; }
				if (currentObjectPosition.x < (-5)) { currentObjectPosition.x = -5; }
				if (currentObjectPosition.y > 7) { currentObjectPosition.y = 7; }
				if (currentObjectPosition.y < (-7)) { currentObjectPosition.y = -7; }
				t1.position = currentObjectPosition;
			}
		} else {
			// Pieces follow the finger unclamped. While NewRay.flag is false, each position that
			// differs from the last recorded one is appended to pos, and j follows i.
			t1.position = currentObjectPosition;		
			if (NewRay.flag == false) {
				if(i == -1){
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
				else{
					if (t1.position != TempPos) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
				}
				j = i;
			}
			// Alignment flags are refreshed on every move, not only when the drag ends.
			JoiningFlag ();
		}
	}
	void ObjEnded(Transform t1) 
	{
		// Mathf.Round goes to the nearest integer, and halves go to the even one: 2.6 becomes 3,
		// 2.5 becomes 2 and 3.5 becomes 4.
		float vrX = Mathf.Round(t1.position.x);
		float vrY = Mathf.Round(t1.position.y);
		// The board is snapped on x and y and keeps its z.
		if (t1.name == "GameObject"){
			t1.position = new Vector3 (vrX, vrY, t1.position.z);
		}
		if (t1.name != "GameObject" ) {
			// When NewRay.flag is true, the piece returns to the last recorded path point,
			// rounded, or to TempPos if nothing was recorded. Otherwise it snaps where it was
			// released.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2.0f);
				}
			} else {
				t1.position = new Vector3(vrX,vrY, -2.0f);
			}
			// The piece then settles at z -1. If NewRay.flag is still true, it steps back along
			// pos one or two points. Example: j = 4 with the flag still true after the first step
			// ends at rounded pos[2]. Once j hits -1, it uses scanPos, the drag start.
			// NewRay.doray is cleared on every path.
			if (NewRay.flag) {
				if(j == -1){
					t1.position = new Vector3(TempPos.x,TempPos.y, -1.0f);
					NewRay.doray = false;
				}
				else{
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1.0f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1.0f);
					if (NewRay.flag) {
						if(j == -1){
							t1.position = new Vector3(scanPos.x,scanPos.y, -1.0f);
						}
						else{
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1.0f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1.0f);
						}
					}
					NewRay.doray = false;
				}
			} else {
				t1.position = new Vector3(t1.position.x,t.position.y, -1.0f);
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Each group merges once. It needs its static flag still set and every one of its piece flags
	/// true. par starts as plane and ends as the parent of the last group merged in this call.
	/// </summary>
	void Join(){
		Transform par = plane;
		JoiningFlag();
		JoiningFlag();
		Transform[] nameChildren;
		// Each descendant of a moving piece, other than the piece root (matched by name, since
		// GetComponentsInChildren includes the root), has its children detached and is reparented
		// under the anchor's parent. Descendants with the group's tag get their renderer shown.
		// The tag differs for some pieces: Hb2R uses RunL, Ho1R uses RunR and HaD uses RunD.
		if (arw && FaR && FwR) {
			count ++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin169.MaR.parent;
			nameChildren = ForJoin169.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.HaR.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.HwR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.HwR.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			// Clearing the group flag stops it merging again, and stops JoiningFlag from
			// rechecking it.
			arw = false;
		}
		if (ara && Fr1R && Fg2R) {
			count ++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin169.Mr1R.parent;
			nameChildren = ForJoin169.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Hr1R.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.Hg2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Hg2R.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			ara = false;
		}
		if (hob && Fo2R && Fb2R && FiR) {
			count ++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin169.Mo2R.parent;
			nameChildren = ForJoin169.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Ho2R.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.Hb2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Hb2R.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "RunL")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.HiR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.HiR.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			hob = false;
		}
		if (gol && Fo1R && Fl1R) {
			count ++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin169.Mo1R.parent;
			nameChildren = ForJoin169.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Ho1R.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "RunR")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.Hl1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Hl1R.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			gol = false;
		}
		if (bag && Fa3D && Fg4D) {
			count ++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin169.Ma3D.parent;
			nameChildren = ForJoin169.Ha3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Ha3D.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.Hg4D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Hg4D.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			bag = false;
		}
		if (gan && FaD && Fn1D && Fa1D) {
			count ++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin169.MaD.parent;
			nameChildren = ForJoin169.HaD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.HaD.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "RunD")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Hn1D.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			nameChildren = ForJoin169.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform childs in nameChildren) {
				if (childs.name != ForJoin169.Ha1D.transform.name) {
					childs.DetachChildren();
					childs.parent = par;
					if (childs.tag == "Run")
						childs.renderer.enabled = true;
				}
			}
			gan = false;
		}
		// music guards this block so the finish runs once. Zoom, the back button, hint and coin
		// icons and BackClick are disabled, and the end particles are shown.
		if (!arw && !ara && !hob && !gol && !bag && !gan && music) {
			pinch = (PinchZoom) GetComponent(typeof(PinchZoom));
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
			audio.clip = success;
			audio.Play ();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// Every descendant of par is moved under mid. Then mid and the board are recentred and
			// the zoom is fixed at 12.
			nameChildren = par.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childs in nameChildren) {
				if (childs.name != mid.name) {
					childs.DetachChildren();
					childs.parent = mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ( "on", true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// soldavik_demo.dowork is raised only on a first clear, matching the coin rule in Update.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent ("Level "+ lno);

			// Totals are read into locals before the query starts, so the callback stores the
			// values from this moment. The callback writes them to the first row matching the
			// current user's name and starts a save that nothing waits on.
			var query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
			});
		}
	}
	/// <summary>
	/// A piece flag is true only when three things hold: the ForJoin169 distance is under 0.6, the
	/// moving piece's collider has the expected name, and its coordinate exactly equals the
	/// anchor's. Groups bag and gan compare x; the others compare y. Exact float equality depends
	/// on both positions being snapped, as ObjEnded does. Example: distance 0.4 with y 3 and 3
	/// passes; y 3 and 2 fails. Joined groups are skipped, so their flags keep their last values.
	/// </summary>
	void JoiningFlag(){
		if (bag) {
				if (ForJoin169.Da3D < 0.6f && ForJoin169.Ha3D.collider.name == "g3"){
					if (ForJoin169.Ha3D.collider.transform.position.x == ForJoin169.Ma3D.position.x){
						Fa3D = true;
					} else {
						Fa3D = false;
					}
				} else {
					Fa3D = false;
				}
				if (ForJoin169.Dg4D < 0.6f && ForJoin169.Hg4D.collider.name == "i"){
					if (ForJoin169.Hg4D.collider.transform.position.x == ForJoin169.Mg4D.position.x){
						Fg4D = true;
					} else {
						Fg4D = false;
					}
				} else {
					Fg4D = false;
				}
			}
			if (gan) {
				if (ForJoin169.DaD < 0.6f && ForJoin169.HaD.collider.name == "n1"){
					if (ForJoin169.HaD.collider.transform.position.x == ForJoin169.MaD.position.x){
						FaD = true;
					} else {
						FaD = false;
					}
				} else {
					FaD = false;
				}
				if (ForJoin169.Dn1D < 0.6f && ForJoin169.Hn1D.collider.name == "d"){
					if (ForJoin169.Hn1D.collider.transform.position.x == ForJoin169.Mn1D.position.x){
						Fn1D = true;
					} else {
						Fn1D = false;
					}
				} else {
					Fn1D = false;
				}
				if (ForJoin169.Da1D < 0.6f && ForJoin169.Ha1D.collider.name == "l1"){
					if (ForJoin169.Ha1D.collider.transform.position.x == ForJoin169.Ma1D.position.x){
						Fa1D = true;
					} else {
						Fa1D = false;
					}
				} else {
					Fa1D = false;
				}
			}
			// Same checks as above on y, for the four groups arw, ara, hob and gol.
			if (arw) {
				if (ForJoin169.DaR < 0.6f && ForJoin169.HaR.collider.name == "r"){
					if (ForJoin169.HaR.collider.transform.position.y == ForJoin169.MaR.position.y){
						FaR = true;
					} else {
						FaR = false;
					}
				} else {
					FaR = false;
				}
				if (ForJoin169.DwR < 0.6f && ForJoin169.HwR.collider.name == "e"){
					if (ForJoin169.HwR.collider.transform.position.y == ForJoin169.MwR.position.y){
						FwR = true;
					} else {
						FwR = false;
					}
				} else {
					FwR = false;
				}
			}
			if (ara) {
				if (ForJoin169.Dr1R < 0.6f && ForJoin169.Hr1R.collider.name == "a2"){
					if (ForJoin169.Hr1R.collider.transform.position.y == ForJoin169.Mr1R.position.y){
						Fr1R = true;
					} else {
						Fr1R = false;
					}
				} else {
					Fr1R = false;
				}
				if (ForJoin169.Dg2R < 0.6f && ForJoin169.Hg2R.collider.name == "o"){
					if (ForJoin169.Hg2R.collider.transform.position.y == ForJoin169.Mg2R.position.y){
						Fg2R = true;
					} else {
						Fg2R = false;
					}
				} else {
					Fg2R = false;
				}
			}
			// hob is the only y-compared group with three pieces, so Join waits for all three
			// flags.
			if (hob) {
				if (ForJoin169.Do2R < 0.6f && ForJoin169.Ho2R.collider.name == "b1"){
					if (ForJoin169.Ho2R.collider.transform.position.y == ForJoin169.Mo2R.position.y){
						Fo2R = true;
					} else {
						Fo2R = false;
					}
				} else {
					Fo2R = false;
				}
				if (ForJoin169.Db2R < 0.6f && ForJoin169.Hb2R.collider.name == "i"){
					if (ForJoin169.Hb2R.collider.transform.position.y == ForJoin169.Mb2R.position.y){
						Fb2R = true;
					} else {
						Fb2R = false;
					}
				} else {
					Fb2R = false;
				}
				if (ForJoin169.DiR < 0.6f && ForJoin169.HiR.collider.name == "t"){
					if (ForJoin169.HiR.collider.transform.position.y == ForJoin169.MiR.position.y){
						FiR = true;
					} else {
						FiR = false;
					}
				} else {
					FiR = false;
				}
			}
			if (gol) {
				if (ForJoin169.Do1R < 0.6f && ForJoin169.Ho1R.collider.name == "l1"){
					if (ForJoin169.Ho1R.collider.transform.position.y == ForJoin169.Mo1R.position.y){
						Fo1R = true;
					} else {
						Fo1R = false;
					}
				} else {
					Fo1R = false;
				}
				if (ForJoin169.Dl1R < 0.6f && ForJoin169.Hl1R.collider.name == "l"){
					if (ForJoin169.Hl1R.collider.transform.position.y == ForJoin169.Ml1R.position.y){
						Fl1R = true;
					} else {
						Fl1R = false;
					}
				} else {
					Fl1R = false;
				}
			}
	}
}

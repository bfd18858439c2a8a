/*
 * Runs a touch-driven puzzle level. One finger drags pieces or pans the board, while two fingers
 * block dragging until every finger lifts. Released pieces snap to whole units or step back along
 * their recorded path. Six frames after each release, Join has JoiningFlag re-check every pending
 * connection against the ForJoin34 statics, merges each matched group under a shared parent, and
 * clears that group's static flag so it joins only once. When all nine flags are false, a one-time
 * completion sequence runs, and Update later shows the LevelComplete animation and awards coins.
 */
using UnityEngine;
using System.Linq;
using Parse;
public class MyTouch34 : MonoBehaviour {
	/// <summary>
	/// Each of these nine statics marks one pending join. Start sets all of them true and Join sets
	/// each false once its pieces connect. Touch handling in Update stops once all are false.
	/// </summary>
	public static bool kru ;
	public static bool tan;
	public static bool gar ; 
	public static bool mer ; 
	public static bool hip ; 
	public static bool sal ;
	public static bool bal; 
	public static bool jiv ;
	public static bool zum; 
	/// <summary>
	/// Index of the last entry written to pos during the current drag, where -1 means none. Update
	/// resets it on every Began, so the record is per drag.
	/// </summary>
	private int i = -1; 
	/// <summary>
	/// Join plays the connect clip only while count is below this. With nine joins, joins 1 to 8
	/// play it and the ninth leaves the sound to the success clip.
	/// </summary>
	private int w1 = 9;
	/// <summary>
	/// Match flags written by JoiningFlag. A join in Join needs every flag of its group true in the
	/// same call.
	/// </summary>
	private bool FrR; 
	private bool FmR; 
	private bool FiR; 
	private bool Fn1R; 
	private bool Fr1R; 
	private bool FeR; 
	private bool Fn2R ;
	private bool Fm2D; private bool FlD; private bool Fp1D; 
	private bool Fb1D; private bool Fl1D; private bool Fi1D; 
	/// <summary>
	/// Read cursor into pos for stepping back in ObjEnded. ObjMove keeps it equal to i after each
	/// recording.
	/// </summary>
	private int j;
	/// <summary>
	/// Guards the completion block in Join; it is set false there, so that block runs once.
	/// </summary>
	private bool music ;
	private bool isdown ; 
	private Vector3 scanPos ;
	private Vector3 offset ;
	private Vector3 screenPoint ; 
	private Vector3 TempPos ;
	private Vector3 q ; 
	private Vector3 Border ; 
	/// <summary>
	/// Drag path of the held piece, filled by ObjMove. It has room for 5000 entries and i restarts
	/// at -1 on each Began.
	/// </summary>
	private Vector3[] pos = new Vector3[5000] ; 
	private float l ;
	private Transform t ; 
	private bool mov ;
	private ParticleEmitter p ; 
	private ParticleEmitter p1 ; 
	private ParticleEmitter p2 ; 
	private ParticleEmitter p3 ;
	private Transform level ; 
	private Transform plane ;
	private PinchZoom pinch ;
	private GameObject g ;
	private float dist ; 
	/// <summary>
	/// over makes Update count frames toward the LevelComplete animation. work gates all touch
	/// handling and is cleared when that animation starts.
	/// </summary>
	public static bool over ;
	public static bool work ;
	private int timer ;
	private Animator light ;
	public Transform mid ;
	public static int levelno ; 
	private int count ;
	private int wait ;
	/// <summary>
	/// Raised when a touch ends; it makes Update count wait frames before calling Join.
	/// </summary>
	private bool w ;
	public AudioClip connect ;
	public AudioClip success ; 
	private GameObject back ; 
	private GameObject hcoin ; 
	private GameObject bulb ;
	private GameObject rajmudra ;
	private int lno ;
	private int coin; 
	// Use this for initialization
	void Start()
	{  	
		// Scene objects are looked up by name once here, and the completion block in Join hides or
		// shows them later. Each named object has to exist, or the chained GetComponent calls fail
		// at load.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>(); 
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>() ;
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>() ;
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>() ;
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>() ;
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every join starts pending and no match flag is set. The end particles stay off and
		// hidden until completion turns them on.
		zum = jiv = bal = sal = hip = mer = gar = tan = kru = true;
		FrR = FmR = FiR = Fn1R = Fr1R = FeR = Fn2R = Fm2D = FlD = Fp1D = Fb1D = Fl1D = Fi1D = false;
		music = true;  
		// The build index is kept for the event logged on completion.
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
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update()
	{
		// LevelCount is set to the current build index plus one, and the award only happens when
		// the stored value is not past the current level. Example: on level 3 with LevelCount 3,
		// coins grow by 5 and LevelCount becomes 4, while a later replay of level 3 finds 4 > 3
		// and adds nothing. incr_coin is cleared either way, so each raise is handled once.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1 ;
			coin = PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel ) {
				coin = coin + 5 ;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true ;
			}
			soldavik_demo.incr_coin = false;
		}		
		// Join runs on the sixth frame after a release. wait counts up to 6, the check passes at
		// 6, and then both wait and w reset.
		if(w)
		{
			wait++;
		}
		if(wait > 5)		
		{
			Join();
			wait = 0;
			w = false ;
		}
		// After completion the timer counts frames. Past 180 frames, touch handling is switched
		// off and the LevelComplete animator and onhit.isadd are set.
		if(over)
		{
			timer++;
		}
		if(timer > 180)
		{
			over = false ;
			work = false ;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true ;
		}
		// Dragging needs exactly one finger. Once two touch, mov stays false until every finger
		// lifts, so the finger left over from a pinch does not start a drag.
		int fingerCount = Input.touchCount ; 
		if (fingerCount == 0) 
		{
			mov = true ;
		}
		if (fingerCount >= 2) 
		{ 
			mov = false;
		}	
		// Touches are handled only while at least one join is still pending.
		if (kru || tan || gar || mer || hip || sal || bal || jiv || zum) 
		{
			if(mov && work && fingerCount == 1) {
				Touch touch = Input.GetTouch(0); 
				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay(touch.position) ;  
					RaycastHit hitObj ;
					g = null;
					if (Physics.Raycast(ray, out hitObj)) { 
						g = hitObj.collider.gameObject ;
						// Hits on Plane, on the objects named L, B, U and R, and on the named
						// buttons are left out here. For any other hit, the parent transform is
						// the thing moved.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") { 
							t = g.transform.parent ; 
							// Resetting both cursors keeps ObjEnded from stepping back into
							// positions recorded during an earlier drag.
							i = -1;
							j = -1;
							print(t.name) ;
							// Parents with these names are not moved; the position write keeps
							// every coordinate.
							if(t.name =="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {  
								t.position = new Vector3(t.position.x, t.position.y,t.position.z);
							} else { 
								// Other pieces are held at z -2 while dragged, and ObjEnded puts
								// them at z -1 on release.
								t.position = new Vector3(t.position.x, t.position.y, -2f) ;
								ObjBegan(t) ;
							}
						}
						// A hit on Plane drags its parent with no z change. ObjMove clamps that
						// parent only if it is named GameObject.
						if(g.name == "Plane") {
							t = g.transform.parent ; 
							ObjBegan(t) ;
						} 
					}
				}   
				if(g != null && touch.phase == TouchPhase.Moved) {
					// g and t are set by a Began hit; after a Began that hit nothing g is null
					// and the moves are skipped.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") { 
						if(t.name =="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3(t.position.x, t.position.y,t.position.z);
						} else { 
							t.position = new Vector3(t.position.x, t.position.y, -2f) ;
							ObjMove(t) ; 
						}
					}  
					if(g.name == "Plane") {
						ObjMove(t) ;
					}
				}
				// A finger held still still goes through ObjMove, so the match flags keep being
				// re-checked.
				if(g != null && touch.phase == TouchPhase.Stationary) {
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") { 
						if(t.name =="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") { 
							t.position = new Vector3(t.position.x, t.position.y,t.position.z);
						} else { 
							t.position = new Vector3(t.position.x, t.position.y, -2f) ;
							ObjMove(t) ;
						}
					}  
					if(g.name == "Plane") {
						ObjMove(t) ;
					}
				}
				// Release snaps the piece or steps it back. w is raised for any release that
				// followed a hit, including hits on parents that are not moved.
				if (g != null && touch.phase == TouchPhase.Ended) {  
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") { 
						if(t.name =="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") { 
							t.position = new Vector3(t.position.x, t.position.y,t.position.z);
						} else {  
							t.position = new Vector3(t.position.x, t.position.y, -2f) ;
							ObjEnded(t) ; 
						} 
					}  
					if(g.name == "Plane") {
						ObjEnded(t) ;
					}
					w = true;
				}
			}
		} 
	}
	
	/// <summary>
	/// Records the drag start. scanPos is where a full step-back returns, screenPoint fixes the
	/// depth that touches are projected at, and offset keeps the grab point under the finger.
	/// Example: a piece at (2,3) touched where the projection lands on (2.4,2.8) gets offset
	/// (-0.4,0.2), so it does not jump to the finger.
	/// </summary>
	void ObjBegan(Transform t1){
		scanPos = t1.position; 
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);  
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z)); 
		TempPos = t1.position ;
	} 
	
	/// <summary>
	/// Projects the touch at the depth taken in ObjBegan and adds the grab offset. The board is
	/// then clamped, while a piece follows freely, records its path and re-checks matches.
	/// </summary>
	void ObjMove(Transform t1) {  
		Vector3 newPos1 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);  
		Vector3 newPos = Camera.main.ScreenToWorldPoint(newPos1) + offset;
		// camera is this object's Camera. The board may pan only within a box that widens as the
		// orthographic size shrinks, and outside sizes 8 to 15 no band matches, so the board stays
		// put. Example: size 10.5 falls in the 10 to 11 band, so a target of (6,-7) becomes
		// (4,-5).
		if (t1.name == "GameObject") {
				// Above 14.4 and up to 15 both limits are 0, so the board is held at the origin.
				if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
				{
					if(newPos.x > 0f)
					{
						newPos.x = 0f ;
					}
					if(newPos.x < -0f)
					{
						newPos.x = -0f ;
					}
					if(newPos.y > 0f)
					{
						newPos.y = 0f ;
					}
					if(newPos.y < -0f)
					{
						newPos.y = -0f ;
					}
					t1.position = newPos ;
				}
				if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
				{
					if(newPos.x > 1f)
					{
						newPos.x = 1f ;
					}
					if(newPos.x < -1f)
					{
						newPos.x = -1f ;
					}
					if(newPos.y > 1f)
					{
						newPos.y = 1f ;
					}
					if(newPos.y < -1f)
					{
						newPos.y = -1f ;
					}
					t1.position = newPos ;
				} 
				if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
				{
					if(newPos.x > 2f)
					{
						newPos.x = 2f ;
					}
					if(newPos.x < -2f)
					{
						newPos.x = -2f ;
					}
					if(newPos.y > 2f)
					{
						newPos.y = 2f ;
					}
					if(newPos.y < -2f)
					{
						newPos.y = -2f ;
					}
					t1.position = newPos ;
				}
				if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
				{
					if(newPos.x > 3f)
					{
						newPos.x = 3f ;
					}
					if(newPos.x < -3f)
					{
						newPos.x = -3f ;
					}
					if(newPos.y > 3f)
					{
						newPos.y = 3f ;
					}
					if(newPos.y < -3f)
					{
						newPos.y = -3f ;
					}
					t1.position = newPos ;
				}
				if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
				{
					if(newPos.x > 3f)
					{
						newPos.x = 3f ;
					}
					if(newPos.x < -3f)
					{
						newPos.x = -3f ;
					}
					if(newPos.y > 4f)
					{
						newPos.y = 4f ;
					}
					if(newPos.y < -4f)
					{
						newPos.y = -4f ;
					}
					t1.position = newPos ;
				}
				if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
				{
					if(newPos.x > 4f)
					{
						newPos.x = 4f ;
					}
					if(newPos.x < -4f)
					{
						newPos.x = -4f ;
					}
					if(newPos.y > 5f)
					{
						newPos.y = 5f ;
					}
					if(newPos.y < -5f)
					{
						newPos.y = -5f ;
					}
					t1.position = newPos ;
				}
				if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
				{
					if(newPos.x > 4f)
					{
						newPos.x = 4f ;
					}
					if(newPos.x < -4f)
					{
						newPos.x = -4f ;
					}
					if(newPos.y > 6f)
					{
						newPos.y = 6f ;
					}
					if(newPos.y < -6f)
					{
						newPos.y = -6f ;
					}
					t1.position = newPos ;
				}
				if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
				{
					if(newPos.x > 5f)
					{
						newPos.x = 5f ;
					}
					if(newPos.x < -5f)
					{
						newPos.x = -5f ;
					}
					if(newPos.y > 7f)
					{
						newPos.y = 7f ;
					}
					if(newPos.y < -7f)
					{
						newPos.y = -7f ;
					}
					t1.position = newPos ;
				}
		   } else { 
				t1.position = newPos;
				// While NewRay.flag is set nothing is recorded, so pos ends with positions reached
				// while the flag was clear. After the first entry, a new one is added only when
				// the piece has moved since the previous entry.
				if(!NewRay.flag) {
					if(i == -1) {  
						i = i + 1; 
						TempPos = t1.position; 
						pos[i] = TempPos ; 
					} else if(t1.position != TempPos) {   
						i = i + 1 ; 
						TempPos = t1.position ;  
						pos[i] = TempPos ; 
					}  
					j = i ;
				} 
				
				// Match flags follow the piece during the drag. Join calls JoiningFlag again
				// before reading them.
				JoiningFlag();
		   } 
	} 

	/// <summary>
	/// Snaps a released object to whole units with Mathf.Round, which rounds halves to even, so 2.5
	/// becomes 2 and 3.5 becomes 4. z1 holds the rounded y, since movement is in the x/y plane.
	/// </summary>
	void ObjEnded(Transform t1) {
		float x1 = Mathf.Round(t1.position.x); 
		float z1 = Mathf.Round(t1.position.y); 
		if(t1.name == "GameObject") { 
			t1.position = new Vector3(x1,z1, t1.position.z);   
		} 
		// This first pass sets a piece at z -2. With the flag set it goes to the latest recorded
		// point, or to the drag start if none was recorded; without the flag it goes to its own
		// rounded spot.
		if (t1.name != "GameObject") {
			if(NewRay.flag) {
				if(j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f) ;
				}
			} else {
				t1.position = new Vector3(x1, z1, -2f) ;
			} 
			// Stepping back once and then again if still flagged moves the piece up to two
			// recorded steps back along its path. If j reaches -1, it goes back to where the drag
			// began.
			if(NewRay.flag) {
				if(j == -1) { 
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f) ; 
					NewRay.doray = false ;
				} else {
					// Example with pos[0] to pos[3] recorded and j = 3: the first pass put the
					// piece at pos[3], this step moves it to pos[2], and a further step ends at
					// pos[1], each rounded and at z -1.
					j-- ;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f) ; 
					if(NewRay.flag) {
						if(j == -1) { 
							t1.position = new Vector3(scanPos.x, scanPos.y, -1f) ;
						} else {
							j-- ;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f) ; 
						}
					}
					NewRay.doray = false ;
				}
			} else { 
				// Without the flag, the piece keeps its rounded spot and drops to z -1. t is the
				// same transform Update passed in as t1, and doray is cleared on all three paths
				// of this pass.
				t1.position = new Vector3(t1.position.x, t.position.y, -1f) ; 
				NewRay.doray = false ;
			}
		}  
	}
	
	/// <summary>
	/// Starts with t2 set to the board. Both JoiningFlag calls refresh every pending match flag
	/// from the current positions before any group is tested.
	/// </summary>
	void Join() {	 
		Transform t2 = plane ;
		JoiningFlag() ;
		JoiningFlag() ;
		// Each block fires when its join is pending and all of its match flags are set. The
		// transforms under the ForJoin34 H value, except any with the H value's own name, move
		// directly under the paired M transform's parent, and those carrying the block's tag get
		// their renderer turned on. Clearing the static afterwards stops the block from firing
		// again.
		if(kru && FrR && FmR && FiR) {
			count++;
			// Example: the fifth join makes count 5, which is below 9, so connect plays.
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.MrR.parent ;
			Transform[] children = ForJoin34.HrR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.HrR.transform.name){ 
					// Each transform's children are detached first, then the transform itself is
					// reparented. Because the array also holds deeper descendants, each of them is
					// reparented in its own turn, so the group ends flat under t2.
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "Run") {
						child1.renderer.enabled = true ;
					} 
				} 
			} 
		   	children = ForJoin34.HmR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child2 in children) {
		   		if(child2.name != ForJoin34.HmR.transform.name){ 
					child2.DetachChildren();
					child2.parent = t2;
					if(child2.tag == "Run") {
						child2.renderer.enabled = true ;
					} 
				} 
			} 
		   	children = ForJoin34.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child3 in children) {
		   		if(child3.name != ForJoin34.HiR.transform.name){ 
					child3.DetachChildren();
					child3.parent = t2;
					if(child3.tag == "Run") {
						child3.renderer.enabled = true ;
					}  
				} 
			} 
			kru = false ;
		}
		if(tan && Fn1R) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.Mn1R.parent ;
			Transform[] children = ForJoin34.Hn1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.Hn1R.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "Run") {
						child1.renderer.enabled = true ;
					}  
				} 
			} 
			tan = false ;
		}
		if(mer && FeR && Fn2R) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.MeR.parent ;
			Transform[] children = ForJoin34.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.HeR.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "Run") {
						child1.renderer.enabled = true ;
					} 
				} 
			} 
		   	children = ForJoin34.Hn2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child2 in children) {
		   		if(child2.name != ForJoin34.Hn2R.transform.name){ 
					child2.DetachChildren();
					child2.parent = t2;
					if(child2.tag == "Run") {
						child2.renderer.enabled = true ;
					} 
				} 
			} 
			mer = false ;
		}
		if(gar && Fr1R) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.Mr1R.parent ;
			Transform[] children = ForJoin34.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.Hr1R.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "Run") {
						child1.renderer.enabled = true ;
					}  
				} 
			} 
			gar = false ;
		}
		if(zum && Fm2D) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.Mm2D.parent ;
			Transform[] children = ForJoin34.Hm2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.Hm2D.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "Run") {
						child1.renderer.enabled = true ;
					}  
				} 
			} 
			zum = false ;
		}
		if(sal && FlD) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.MlD.parent ;
			Transform[] children = ForJoin34.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.HlD.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					// Tags differ by block, so only renderers tagged for this join are shown.
					if(child1.tag == "RunD") {
						child1.renderer.enabled = true ;
					}  
				} 
			} 
			sal = false ;
		}
		if(hip && Fp1D) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.Mp1D.parent ;
			Transform[] children = ForJoin34.Hp1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.Hp1D.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "RunU") {
						child1.renderer.enabled = true ;
					}  
				} 
			} 
			hip = false ;
		}
		if(bal && Fb1D && Fl1D) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.Mb1D.parent ;
			Transform[] children = ForJoin34.Hb1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.Hb1D.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "Run") {
						child1.renderer.enabled = true ;
					}  
				} 
			}
		   	children = ForJoin34.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child2 in children) {
		   		if(child2.name != ForJoin34.Hl1D.transform.name){ 
					child2.DetachChildren();
					child2.parent = t2;
					if(child2.tag == "RunL") {
						child2.renderer.enabled = true ;
					} 
				} 
			} 
			bal = false ;
		}
		if(jiv && Fi1D) {
			count++;
			if(count < w1) {
				audio.clip = connect ;
				audio.Play();
			}
			t2 = ForJoin34.Mi1D.parent ;
			Transform[] children = ForJoin34.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
		   		if(child1.name != ForJoin34.Hi1D.transform.name){ 
					child1.DetachChildren();
					child1.parent = t2;
					if(child1.tag == "RunR") {
						child1.renderer.enabled = true ;
					}  
				} 
			} 
			jiv = false ;
		}
		// Runs in the call that clears the last pending join, and music false keeps it from
		// repeating. t2 is then the parent used by the last join made in this call.
		if(kru == false && tan == false && gar == false && mer == false && hip == false && sal == false && bal == false && jiv == false && zum == false && music == true) {
			// Zoom, back navigation and the objects found in Start are switched off or hidden.
			pinch = GetComponent<PinchZoom>() ;
			pinch.enabled = false ;
			music = false ;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
			audio.clip = success ;
			audio.Play();
			p.enabled = true; 
			p.renderer.enabled = true;   
			p1.enabled = true; 
			p1.renderer.enabled = true; 
			p2.enabled = true; 
			p2.renderer.enabled = true; 
			p3.enabled = true; 
			p3.renderer.enabled = true; 
			// Every transform under t2 except those named like mid moves straight under mid. mid
			// and the board then go to the origin at size 12, whose pan limit in ObjMove is ±3.
			Transform[] children = t2.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child1 in children) {
				if(child1.name != mid.name) {
					child1.DetachChildren();
					child1.parent = mid;
				}
			}
			mid.position = new Vector3(0f, 0f, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0f, 0f, plane.position.z);
			light.SetBool("on",true);
			// over starts the frame count in Update that leads to LevelComplete.
			over = true;
			levelno = Application.loadedLevel + 1 ;
			// soldavik_demo.dowork is raised only on a first clear. The coin award in Update then fires
			// once soldavik_demo sets incr_coin.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel ) {
				soldavik_demo.dowork = true ;
			}
			FlurryManager.logEvent("Level "+lno);
			// The user's row is looked up by name. The totals are read from PlayerPrefs before the
			// query, so the continuation, which the task library may run off the main thread, uses
			// only plain locals.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// t here is the finished query task, not the field t. SaveAsync is started without
			// being awaited.
			query.FirstAsync().ContinueWith(t => {
				ParseObject UserData = t.Result;
				UserData["total_coin_count"] = totalCoins;
				UserData["total_hint_used_count"] = totalHints;
				UserData.SaveAsync ();
			});
		}
	}
	/// <summary>
	/// Recomputes the match flags of each pending join and leaves the flags of finished joins as
	/// they were. A flag is true only when ForJoin34's D value for that pair is below 0.6, the hit
	/// collider has the expected name, and that collider lines up exactly with the M transform.
	/// Exact float equality holds after ObjEnded snaps pieces to whole units. Example: collider x
	/// 3, M x 3 and D 0.4 set the flag, while collider x 3.2 clears it.
	/// </summary>
	void JoiningFlag() {
		if(zum) {
			// This pair and the others before the kru block compare x.
			if(ForJoin34.Dm2D < 0.6f && ForJoin34.Hm2D.collider.name == "b") {
				if(ForJoin34.Hm2D.collider.transform.position.x == ForJoin34.Mm2D.position.x){
					Fm2D = true ;
				} else {
					Fm2D = false ;
				}
			} else {
				Fm2D = false;
			}
		}
		if(sal) {
			if(ForJoin34.DlD < 0.6f && ForJoin34.HlD.collider.name == "s1") {
				if(ForJoin34.HlD.collider.transform.position.x == ForJoin34.MlD.position.x){
					FlD = true ;
				} else {
					FlD = false ;
				}
			} else {
				FlD = false;
			}
		}
		if(hip) {
			if(ForJoin34.Dp1D < 0.6f && ForJoin34.Hp1D.collider.name == "h1") {
				if(ForJoin34.Hp1D.collider.transform.position.x == ForJoin34.Mp1D.position.x){
					Fp1D = true ;
				} else {
					Fp1D = false ;
				}
			} else {
				Fp1D = false;
			}
		}
		if(bal) {
			if(ForJoin34.Db1D < 0.6f && ForJoin34.Hb1D.collider.name == "a3") {
				if(ForJoin34.Hb1D.collider.transform.position.x == ForJoin34.Mb1D.position.x){
					Fb1D = true ;
				} else {
					Fb1D = false ;
				}
			} else {
				Fb1D = false;
			}
			if(ForJoin34.Dl1D < 0.6f && ForJoin34.Hl1D.collider.name == "l2") {
				if(ForJoin34.Hl1D.collider.transform.position.x == ForJoin34.Ml1D.position.x){
					Fl1D = true ;
				} else {
					Fl1D = false ;
				}
			} else {
				Fl1D = false;
			}
		}
		if(jiv) {
			if(ForJoin34.Di1D < 0.6f && ForJoin34.Hi1D.collider.name == "v") {
				if(ForJoin34.Hi1D.collider.transform.position.x == ForJoin34.Mi1D.position.x){
					Fi1D = true ;
				} else {
					Fi1D = false ;
				}
			} else {
				Fi1D = false;
			}
		}
		// From here on, the pairs compare y instead of x.
		if(kru) {
			if(ForJoin34.DrR < 0.6f && ForJoin34.HrR.collider.name == "u") {
				if(ForJoin34.HrR.collider.transform.position.y == ForJoin34.MrR.position.y){
					FrR = true ;
				} else {
					FrR = false ;
				}
			} else {
				FrR = false;
			}
			if(ForJoin34.DmR < 0.6f && ForJoin34.HmR.collider.name == "p") {
				if(ForJoin34.HmR.collider.transform.position.y == ForJoin34.MmR.position.y){
					FmR = true ;
				} else {
					FmR = false ;
				}
			} else {
				FmR = false;
			}
			if(ForJoin34.DiR < 0.6f && ForJoin34.HiR.collider.name == "n") {
				if(ForJoin34.HiR.collider.transform.position.y == ForJoin34.MiR.position.y){
					FiR = true ;
				} else {
					FiR = false ;
				}
			} else {
				FiR = false;
			}
		}
		if(tan) {
			if(ForJoin34.Dn1R < 0.6f && ForJoin34.Hn1R.collider.name == "g1") {
				if(ForJoin34.Hn1R.collider.transform.position.y == ForJoin34.Mn1R.position.y){
					Fn1R = true ;
				} else {
					Fn1R = false ;
				}
			} else {
				Fn1R = false;
			}
		}
		if(gar) {
			if(ForJoin34.Dr1R < 0.6f && ForJoin34.Hr1R.collider.name == "b1") {
				if(ForJoin34.Hr1R.collider.transform.position.y == ForJoin34.Mr1R.position.y){
					Fr1R = true ;
				} else {
					Fr1R = false ;
				}
			} else {
				Fr1R = false;
			}
		}
		if(mer) {
			if(ForJoin34.DeR < 0.6f && ForJoin34.HeR.collider.name == "r2") {
				if(ForJoin34.HeR.collider.transform.position.y == ForJoin34.MeR.position.y){
					FeR = true ;
				} else {
					FeR = false ;
				}
			} else {
				FeR = false;
			}
			if(ForJoin34.Dn2R < 0.6f && ForJoin34.Hn2R.collider.name == "g3") {
				if(ForJoin34.Hn2R.collider.transform.position.y == ForJoin34.Mn2R.position.y){
					Fn2R = true ;
				} else {
					Fn2R = false ;
				}
			} else {
				Fn2R = false ;
			}
		}
	}
}

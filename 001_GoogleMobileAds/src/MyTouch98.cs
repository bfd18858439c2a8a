/*
 * Runs one puzzle level. Single-finger drags either move pieces or pan the board, pieces snap to
 * whole units when released, and matching pieces are merged group by group until all six groups
 * are done. Update sends each touch phase to ObjBegan, ObjMove or ObjEnded, using the object hit
 * when the touch began, and a release starts a short frame delay after which Join runs. Join
 * refreshes readiness flags through JoiningFlag, which reads distances and hit objects held in
 * ForJoin98, and reparents each ready group's pieces under one parent. When every group is joined,
 * it locks input, plays the finish effects, saves progress to Parse and starts the timer that
 * Update uses to show the level-complete panel.
 */
using UnityEngine;
using Parse;
using System.Linq;

public class MyTouch98 : MonoBehaviour {
	/// <summary>
	/// Six per-group pending flags. Start sets each to true, and Join clears one once its group has
	/// been merged. When all six are false, Update ignores touches, and the completion block in
	/// Join can run.
	/// </summary>
	public static bool lap;
	public static bool des;
	public static bool com;
	public static bool ipa;
	public static bool not;
	public static bool pal;

	/// <summary>
	/// Readiness flags written by JoiningFlag. Join merges a group only when all of its flags are
	/// true: one flag for the ipa group and two for each of the other groups.
	/// </summary>
	private bool FaR = false;
	private bool FtR = false;
	private bool FsR = false;
	private bool Ft2R = false;
	private bool Fm1R = false;
	private bool Ft3R = false;
	private bool Fp1D = false;
	private bool Ft1D = false;
	private bool Fo2D = false;
	private bool Fa2D = false;
	private bool FmD = false;

	/// <summary>
	/// Indexes into pos. i is the last slot written during the current drag, and j is the slot
	/// ObjEnded steps back from. -1 means nothing has been recorded; Update resets both to -1 on
	/// each new touch.
	/// </summary>
	private int i = -1;
	private int j;
	/// <summary>
	/// Join plays the connect sound only while count is below this value. With six groups, the
	/// first five joins play it, but the sixth join makes count 6, so only the success clip is
	/// heard.
	/// </summary>
	private int w1 = 6;
	private bool music;
	private bool isdown;

	/// <summary>
	/// Positions recorded during one drag, written only when the piece has actually moved since the
	/// last entry. It holds at most 5000 entries per drag.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;

	private Transform t;
	private bool mov;
	private ParticleEmitter p, p1, p2, p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over is set by Join when the level is finished and starts the timer in Update. work gates
	/// all touch handling and is cleared when the level-complete panel is shown.
	/// </summary>
	public static bool over; 
	public static bool work; 
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	private int wait;
	private bool w;
	public AudioClip connect;
	public AudioClip success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	private int lno;
	private int coin;
	void Start () {

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		pal = not = ipa = com = des = lap = true;
		FaR = FtR = FsR = Ft2R = Fm1R = Ft3R = Fp1D = Ft1D = Fo2D = Fa2D = FmD = false;
		music = true;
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
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}

	void Update () {
		// Runs when another script sets soldavik_demo.incr_coin. Coins are paid only when this scene is
		// at or beyond the furthest unlocked level, so replaying an old level awards nothing; e.g.
		// LevelCount 4 on scene 4 gives +5 coins and LevelCount 5.
		if(soldavik_demo.incr_coin){			
			// levelno is the index of the next scene. It is stored as LevelCount, so the following
			// level counts as unlocked.
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// A release sets w. The counter then runs for six frames before Join is called, so
		// snapping in ObjEnded and any ForJoin98 updates happen before the flags are re-read.
		if (w) {			
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		if(over){
			timer++;
		}
		// Fires once timer passes 180 frames after completion. It hides nothing itself: it turns
		// on the LevelComplete animator and stops input by clearing work. timer is never reset
		// here, so these assignments repeat on every later frame.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}		
		int touchcount = Input.touchCount;

		// Once a second finger touches, dragging stays off until every finger is lifted. This
		// keeps a pinch from turning into a drag when one finger comes up first.
		if (touchcount == 0) {
			mov = true;
		}
		if (touchcount >= 2) {
			mov = false;
		}
		// Touches are handled only while at least one group is still pending.
		if (!lap && !des && !com && !ipa && !not && !pal) {
		} else {
			if(mov && work){
				if (touchcount == 1) {	// one finger touched only
					Touch touch = Input.GetTouch (0);
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						g = null;
						if (Physics.Raycast (ray, out hit)) { // touch detection
							g = hit.collider.gameObject;
							// Border pieces, the plane and menu buttons are excluded. For any
							// other hit, the collider's parent is the object to drag.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
								i = j = -1;
								print (t.name);
								// Parents belonging to UI panels are assigned their own position,
								// so they stay where they are. Every other parent is lifted to z =
								// -2 while it is dragged.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									t.position = new Vector3 (t.position.x, t.position.y, -2f);
									ObjBegan (t);
								}
							}
							// A hit on the plane drags the plane's parent. When that parent is
							// named GameObject, ObjMove clamps the pan and ObjEnded snaps it.
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);
							}
						}
					}
					// g and t come from the Began hit. A touch that starts off any collider leaves
					// g null, and these checks skip it.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);
						}
					}
					if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);
						}
					}
					if (g != null && touch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjEnded (t);
							}
						}
						if (g.name == "Plane") {
							ObjEnded (t);
						}
						// Every release of a tracked touch starts the Join delay, whether a piece
						// or the board was dragged.
						w = true;
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Stores the offset between the object and the finger in world space, taken at the object's
	/// screen depth. ObjMove adds this offset back so the object keeps the point where it was
	/// grabbed instead of jumping under the finger. The field scanPos keeps this starting position,
	/// and ObjEnded uses it later as the drag's origin.
	/// </summary>
	private void ObjBegan(Transform t1){
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch (0).position.x,Input.GetTouch (0).position.y,screenPoint.z));
		TempPos = t1.position;
		if ( t1.name != "GameObject") {

			
		}

	}

	private void ObjMove(Transform t1){
		// Uses the screen depth stored by ObjBegan, so the finger maps onto the same plane the
		// object started on.
		Vector3 v = new Vector3 (Input.GetTouch (0).position.x,Input.GetTouch (0).position.y, screenPoint.z);
		// This local shadows the field scanPos. The field therefore keeps the drag's starting
		// position.
		Vector3 scanPos = Camera.main.ScreenToWorldPoint (v) + offset;
		// The board's pan range depends on the camera's orthographic size. A larger size means a
		// wider view and a tighter bound. For example, size 12.5 limits x and y to [-3, 3], size
		// 10.5 limits x to [-4, 4] and y to [-5, 5], and a size above 14.4 pins the board at the
		// origin. Sizes below 8 or above 15 match no band, so the board does not move.
		if(t1.name == "GameObject"){
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15){
				if (scanPos.x > 0) {
					scanPos.x = 0;
				}
				if (scanPos.x < -0) {
					scanPos.x = -0;
				}
				if (scanPos.y > 0) {
					scanPos.y = 0;
				}
				if (scanPos.y < -0) {
					scanPos.y = -0;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4){
				if (scanPos.x > 1) {
					scanPos.x = 1;
				}
				if (scanPos.x < -1) {
					scanPos.x = -1;
				}
				if (scanPos.y > 1) {
					scanPos.y = 1;
				}
				if (scanPos.y < -1) {
					scanPos.y = -1;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14){
				if (scanPos.x > 2) {
					scanPos.x = 2;
				}
				if (scanPos.x < -2) {
					scanPos.x = -2;
				}
				if (scanPos.y > 2) {
					scanPos.y = 2;
				}
				if (scanPos.y < -2) {
					scanPos.y = -2;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13){
				if (scanPos.x > 3) {
					scanPos.x = 3;
				}
				if (scanPos.x < -3) {
					scanPos.x = -3;
				}
				if (scanPos.y > 3) {
					scanPos.y = 3;
				}
				if (scanPos.y < -3) {
					scanPos.y = -3;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12){
				if (scanPos.x > 3) {
					scanPos.x = 3;
				}
				if (scanPos.x < -3) {
					scanPos.x = -3;
				}
				if (scanPos.y > 4) {
					scanPos.y = 4;
				}
				if (scanPos.y < -4) {
					scanPos.y = -4;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11){
				if (scanPos.x > 4) {
					scanPos.x = 4;
				}
				if (scanPos.x < -4) {
					scanPos.x = -4;
				}
				if (scanPos.y > 5) {
					scanPos.y = 5;
				}
				if (scanPos.y < -5) {
					scanPos.y = -5;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10){
				if (scanPos.x > 4) {
					scanPos.x = 4;
				}
				if (scanPos.x < -4) {
					scanPos.x = -4;
				}
				if (scanPos.y > 6) {
					scanPos.y = 6;
				}
				if (scanPos.y < -6) {
					scanPos.y = -6;
				}
				t1.position = scanPos;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9){
				if (scanPos.x > 5) {
					scanPos.x = 5;
				}
				if (scanPos.x < -5) {
					scanPos.x = -5;
				}
				if (scanPos.y > 7) {
					scanPos.y = 7;
				}
				if (scanPos.y < -7) {
					scanPos.y = -7;
				}
				t1.position = scanPos;
			}

		}
		else{
			t1.position = scanPos;
		}
		// For a piece, each new position is added to pos unless NewRay.flag is set. This keeps the
		// path that ObjEnded walks back along, and JoiningFlag is re-run on every move.
		if (t1.name != "GameObject") {
			if(!NewRay.flag){
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else {
					// Stationary frames call this too, so only a real change of position adds an
					// entry. That stops repeated identical entries from filling pos.
					if (t1.position != TempPos) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
				}
				j = i;
				
			}
			
			JoiningFlag ();

		}
	}

	private void ObjEnded(Transform t1){
		// Rounds to whole units. Touch-driven positions are fractional, and the exact x and y
		// comparisons in JoiningFlag depend on pieces sitting on this grid.
		float l = Mathf.Round (t1.position.x);
		float m = Mathf.Round (t1.position.y);

		if(t1.name == "GameObject"){
			t1.position = new Vector3(l,m,t1.position.z);
		}
		
		if (t1.name != "GameObject") {
			// When NewRay.flag is set (presumably the piece overlaps another), the piece goes back
			// along its recorded path: up to two steps from pos[j], or to its start position if
			// nothing was recorded. With j at 0, the first decrement makes it -1, and the piece
			// goes back to where the drag began.
			if(NewRay.flag){
				if(j == -1){
					t1.position = TempPos;
				}
				else{
					// Worked case: with pos[0] to pos[3] recorded, so j = 3, the piece is placed
					// at rounded pos[3]. The block below then moves it to pos[2] and then to
					// pos[1] while NewRay.flag stays set.
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),(float)-2);
				}
			}
			else{
			// With no flag set, the piece is snapped to the grid in its dropped position.
			t1.position = new Vector3(l,m,(float)-2);

			}
			if (NewRay.flag) {
				if (j == -1) {
					// With nothing recorded, TempPos still holds the start position set in
					// ObjBegan. The piece is returned there and dropped to the resting depth of
					// -1.
					t1.position = new Vector3 (TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,(float)-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),(float)-1);
					if (NewRay.flag) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x,scanPos.y,-1);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x,scanPos.y,-1) : new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			}
			else{
				// Both paths end at z = -1, the resting depth, below the -2 that Update uses while
				// a piece is being dragged.
				t1.position = new Vector3(t1.position.x,t.position.y,(float)-1);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// Called by Update a few frames after a release. It merges every pending group whose readiness
	/// flags are all true; several groups can be merged in one call. joined starts as the plane and
	/// ends up as the parent used by the last group merged in this call. The completion block below
	/// uses that parent.
	/// </summary>
	private void Join(){
		Transform joined = plane;
		// Run twice so the flags reflect the positions after snapping before any group is tested.
		JoiningFlag();
		JoiningFlag();
		if (lap && FaR && FtR) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			joined = ForJoin98.MaR.parent;
			// GetComponentsInChildren includes the root itself, so the name check skips it. Each
			// descendant first hands its own children up to the scene root and is then moved under
			// joined. The whole subtree therefore ends up as direct children of joined. Children
			// tagged Run become visible as part of the join.
			Transform[] baccha = ForJoin98.HaR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha) {
				if (t3.name != ForJoin98.HaR.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			Transform[] baccha1 = ForJoin98.HtR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha1) {
				if (t3.name != ForJoin98.HtR.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			// Clearing the group flag means the group is merged and counted only once, and
			// JoiningFlag stops updating its readiness flags.
			lap = false;
		}
		
		if (des && FsR && Ft2R) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			joined = ForJoin98.MsR.parent;
			Transform[] baccha = ForJoin98.HsR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha) {
				if (t3.name != ForJoin98.HsR.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			Transform[] baccha1 = ForJoin98.Ht2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha1) {
				if (t3.name != ForJoin98.Ht2R.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			des = false;			
		}
		
		if (com && Fm1R && Ft3R) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			joined = ForJoin98.Mm1R.parent;
			Transform[] baccha = ForJoin98.Hm1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha) {
				if (t3.name != ForJoin98.Hm1R.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			Transform[] baccha1 = ForJoin98.Ht3R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha1) {
				if (t3.name != ForJoin98.Ht3R.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			com = false;			
		}
		
		if (ipa && Fp1D) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			joined = ForJoin98.Mp1D.parent;
			Transform[] baccha = ForJoin98.Hp1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha) {
				if (t3.name != ForJoin98.Hp1D.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			ipa = false;			
		}
		
		if (not && Ft1D && Fo2D) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			joined = ForJoin98.Mt1D.parent;
			Transform[] baccha = ForJoin98.Ht1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha) {
				if (t3.name != ForJoin98.Ht1D.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			Transform[] baccha1 = ForJoin98.Ho2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha1) {
				if (t3.name != ForJoin98.Ho2D.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					// For this one group, the pieces revealed on the second piece are the ones
					// tagged RunU rather than Run.
					if (t3.tag == "RunU") {
						t3.renderer.enabled = true;
					}
				}
			}
			not = false;			
		}
		
		
		if (pal && Fa2D && FmD) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			joined = ForJoin98.Ma2D.parent;
			Transform[] baccha = ForJoin98.Ha2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha) {
				if (t3.name != ForJoin98.Ha2D.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			Transform[] baccha1 = ForJoin98.HmD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in baccha1) {
				if (t3.name != ForJoin98.HmD.transform.name) {
					t3.DetachChildren ();
					t3.parent = joined;
					if (t3.tag == "Run") {
						t3.renderer.enabled = true;
					}
				}
			}
			pal = false;
		}
		
		// music limits this block to one run. It can only become true in the same call that clears
		// the last group flag, so joined is always a parent that was set in this call.
		if (!lap && !des && !com && !ipa && !not && !pal &&music) {
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			GetComponent<BackClick>().enabled = false;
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
			// Gathers the merged pieces under mid, then centres mid and the plane and resets the
			// zoom so the finished picture is fully shown.
			Transform[] hulk = joined.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t4 in hulk) {
				if (t4.name != mid.name) {
					t4.DetachChildren ();
					t4.parent = mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);	
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update that leads to the level-complete panel.
			over = true;
			levelno = Application.loadedLevel+1;
			// The unlock is handed to soldavik_demo only on first completion, using the same rule as
			// the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				soldavik_demo.dowork = true;
			FlurryManager.logEvent("Level "+lno); 			
			// Looks up the row for the signed-in user by user name and writes the current coin and
			// hint totals to it. The totals are read here, on the main thread, before the
			// asynchronous continuation runs.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
												var result = t.Result;
												result["total_coin_count"] = totalCoins;
												result["total_hint_used_count"] = totalHints;
												result.SaveAsync();
			});
		}		
	}

	/// <summary>
	/// Recomputes the readiness flags for each group that is still pending. A flag is true when the
	/// matching ForJoin98 distance is below 0.6, the hit collider has the expected name, and the
	/// two objects are exactly aligned. Groups whose flags end in D compare x positions; groups
	/// ending in R compare y positions. Exact equality only holds once both pieces have been
	/// rounded to whole units by ObjEnded. Flags of groups that have already joined keep their last
	/// value.
	/// </summary>
	private void JoiningFlag()
	{
		if (ipa) {
			if(ForJoin98.Dp1D<0.6 && ForJoin98.Hp1D.collider.name=="a1" && ForJoin98.Hp1D.collider.transform.position.x == ForJoin98.Mp1D.position.x) {
				Fp1D=true;
			} else {
				Fp1D=false;
			}
		}
		if (not) {
			if(ForJoin98.Dt1D<0.6 && ForJoin98.Ht1D.collider.name=="e" && ForJoin98.Ht1D.collider.transform.position.x == ForJoin98.Mt1D.position.x) {
				Ft1D=true;
			} else {
				Ft1D=false;
			}
			if(ForJoin98.Do2D<0.6 && ForJoin98.Ho2D.collider.name=="o3" && ForJoin98.Ho2D.collider.transform.position.x == ForJoin98.Mo2D.position.x) {
				Fo2D=true;
			} else {
				Fo2D=false;
			}
		}
		if (pal) {
			if(ForJoin98.Da2D<0.6 && ForJoin98.Ha2D.collider.name=="l1" && ForJoin98.Ha2D.collider.transform.position.x == ForJoin98.Ma2D.position.x) {
				Fa2D=true;
			} else {
				Fa2D=false;
			}
			if(ForJoin98.DmD<0.6 && ForJoin98.HmD.collider.name=="t4" && ForJoin98.HmD.collider.transform.position.x == ForJoin98.MmD.position.x) {
				FmD=true;
			} else {
				FmD=false;
			}
		}
		if (lap) {
			if(ForJoin98.DaR<0.6 && ForJoin98.HaR.collider.name=="p" && ForJoin98.HaR.collider.transform.position.y == ForJoin98.MaR.position.y) {
				FaR=true;
			} else {
				FaR=false;
			}
			if(ForJoin98.DtR<0.6 && ForJoin98.HtR.collider.name=="o" && ForJoin98.HtR.collider.transform.position.y == ForJoin98.MtR.position.y) {
				FtR=true;
			} else {
				FtR=false;
			}
		}
		if (des) {
			if(ForJoin98.DsR<0.6 && ForJoin98.HsR.collider.name=="k" && ForJoin98.HsR.collider.transform.position.y == ForJoin98.MsR.position.y) {
				FsR=true;
			} else {
				FsR=false;
			}
			if(ForJoin98.Dt2R<0.6 && ForJoin98.Ht2R.collider.name=="o4" && ForJoin98.Ht2R.collider.transform.position.y == ForJoin98.Mt2R.position.y) {
				Ft2R=true;
			} else {
				Ft2R=false;
			}
		}
		if (com) {
			if(ForJoin98.Dm1R<0.6 && ForJoin98.Hm1R.collider.name=="p4" && ForJoin98.Hm1R.collider.transform.position.y == ForJoin98.Mm1R.position.y) {
				Fm1R=true;
			} else {
				Fm1R=false;
			}
			if(ForJoin98.Dt3R<0.6 && ForJoin98.Ht3R.collider.name=="e2" && ForJoin98.Ht3R.collider.transform.position.y == ForJoin98.Mt3R.position.y) {
				Ft3R=true;
			} else {
				Ft3R=false;
			}
		}
	}
}

/*
 * Runs one puzzle level. A single finger drags either the board, clamped to bounds that depend on
 * camera zoom, or a piece. A piece's path is recorded so it can be stepped back when NewRay.flag
 * is set. On release the piece snaps to whole-number coordinates, and six frames later Join uses
 * JoiningFlag to reread the distances and hit objects exposed by ForJoin109, merging each of eight
 * groups once its readiness flags hold. When every group has merged, input is shut off, effects
 * and sounds play, progress is reported to analytics and Parse, and after 180 more frames the
 * level-complete panel animates in.
 */
using UnityEngine;
using Parse;

public class MyTouch109 : MonoBehaviour {
	/// <summary>
	/// Eight pending-join flags, one per group. Start sets them all true and Join clears each one
	/// when that group merges; all false means the level is solved, and other scripts can read them
	/// because they are static.
	/// </summary>
	public static bool wha;
	public static bool whil;
	public static bool how;
	public static bool whom;
	public static bool whos;
	public static bool whic;
	public static bool whe;
	public static bool who;
	/// <summary>
	/// Readiness flags written by JoiningFlag; a group merges in Join only when its one or two
	/// flags are all true.
	/// </summary>
	private bool FaR;
	private bool Fw3R;
	private bool FiR;
	private bool Fh3R;
	private bool FhR;
	private bool Fw1R;
	private bool Fo1R;
	private bool Fe1D;
	private bool Fw4D;
	private bool FiD;
	private bool Fw2D;

	/// <summary>
	/// Index in pos of the last position recorded while NewRay.flag was false; ObjEnded steps
	/// backward from it, and -1 means nothing was recorded.
	/// </summary>
	private int j=0;
	/// <summary>
	/// Stays true until the completion block in Join has run, so that block fires once.
	/// </summary>
	private bool music;

	// @@ FOR DRAGGING.......

	private bool isdown;
	/// <summary>
	/// Drag state set by ObjBegan: the start position, the grab offset and the screen depth;
	/// TempPos also tracks the newest recorded position.
	/// </summary>
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	
	/// <summary>
	/// Index of the newest entry in pos, -1 when empty; it is reset at each touch Began.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// Drag path of the current piece, one entry per move to a new position, with a fixed capacity
	/// of 5000.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];// ARRAY CONTAINING POSITIONS
	
	private Vector3 q, Border;
	private float l;
	private Transform t;
	private bool mov;

	/// <summary>
	/// Four end-of-level emitters, hidden in Start and shown at completion.
	/// </summary>
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	/// <summary>
	/// Only joins whose running count is below this value play the connect clip, so the first seven
	/// joins do and later ones do not.
	/// </summary>
	private int w1=8;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the 180-frame countdown in Update; work gates all touch handling and is cleared
	/// when that countdown ends.
	/// </summary>
	public static bool over;
	public static bool work;
	private int timer;
	private Animator light;
	/// <summary>
	/// Receives every merged piece at completion and is then centred.
	/// </summary>
	public Transform mid;

	/// <summary>
	/// Index of the scene after this one, set when coins are granted and at completion.
	/// </summary>
	public static int levelno;

	private int count;
	/// <summary>
	/// wait counts frames after a release while w is set; see Update.
	/// </summary>
	private int wait;

	private bool w;

	public AudioClip connect;
	public AudioClip success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	 
	/// <summary>
	/// Scene index captured in Start and sent with the completion analytics event.
	/// </summary>
	private int lno;

	private int coin;
	/// <summary>
	/// Looks up scene objects by name, hides the four emitters and their renderers, and puts every
	/// flag into the unsolved state.
	/// </summary>
	void Start () {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();

		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		wha = whil = how = whom = whos = whic = whe = who = true;

		FaR = Fw3R = FiR = Fh3R = FhR = Fw1R = Fo1R = Fe1D = Fw4D = FiD = Fw2D = false;

		music = true;

		lno = Application.loadedLevel;//for flurry
		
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
		// Coins are granted only when the stored LevelCount does not exceed the current scene
		// index. On scene 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4; replaying
		// with LevelCount 4 gives nothing. The trigger is cleared either way.
		if (soldavik_demo.incr_coin) {
			
			levelno = Application.loadedLevel + 1;
			
			coin = PlayerPrefs.GetInt ("coins");
			
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin += 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			
			soldavik_demo.incr_coin = false;
		}
		// w is set on touch release, and Join runs in the frame where wait reaches 6, the sixth
		// Update after the release.
		if (w) {
			wait++;
		}
		if (wait>5) {
			Join();
			wait = 0;
			w = false;
		}
		if (over) {
			timer++;
		}
		// After more than 180 frames of over, touch input is shut off and the level-complete panel
		// animates in.
		if (timer>180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		int touchCount = Input.touchCount;
		// Lifting every finger re-enables dragging. Two or more fingers disable it, so a
		// multi-finger gesture never drags, and dragging stays off until all fingers are up.
		if(touchCount == 0)
		{
			mov = true;
		}
		if(touchCount >= 2)
		{
			mov = false;
		}

		// Once all eight groups have merged, touches are ignored.
		if (!wha && !whil && !how && !whom && !whos && !whic && !whe && !who) {
		} else if (mov && work && touchCount == 1) {
				Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Began) {
					Ray ray1 = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					
					// g is cleared at every touch start, so a touch that hits no collider leaves g
					// null, and the later phases do nothing until the next touch.
					g = null;
					if (Physics.Raycast (ray1, out hit)) {
						g = hit.collider.gameObject;
						
						// A hit on any collider not named here selects that collider's parent as
						// the dragged object.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
						
							i = j = -1;
						
							print (t.name);

							// Parents with these names keep their position and are not dragged;
							// anything else is raised to z -2 for the drag.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjBegan (t);
							}
						}

						// Touching the plane selects its parent, which ObjMove pans as the board
						// when that parent is named GameObject.
						if (g.name == "Plane") {
							t= g.transform.parent;
						
							ObjBegan (t);
						}
					}
				}

				// Moved and Stationary both call ObjMove, so a held finger still reruns
				// JoiningFlag each frame; pos grows only when the position changes.
				if (g != null && touch.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading") {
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
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading") {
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
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjEnded (t);
						}
					}

					if (g.name == "Plane") {
						ObjEnded (t);
					}
					// Arms the delayed Join after the release has snapped the object.
					w = true;

				}
			}
	}

	/// <summary>
	/// Stores the start position and the offset between the object and the touch point at the
	/// object's screen depth, so ObjMove keeps the grab point under the finger instead of jumping
	/// the object's origin to it.
	/// </summary>
	void ObjBegan (Transform t1) {	
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;  // REMEMBER INITIAL POSITION
					
		if (t1.name != "GameObject") {
		}

	}
	void ObjMove (Transform t1) {

		// Converts the touch back to world space at the depth saved in ObjBegan and adds the grab
		// offset.
		Vector3 sp = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 cp = Camera.main.ScreenToWorldPoint (sp) + offset;

				// The board is clamped to a box around the origin that shrinks as the orthographic
				// size grows. At size 12.5 the band from 12 to 13 applies, so cp (4.2, -1) becomes
				// (3, -1). Above 14.4 up to 15 the board is pinned to the origin, and a size
				// outside every band leaves it where it is.
				if (t1.name == "GameObject") {
					if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
						if (cp.x > 0) {
							cp.x = 0;
						}
						if (cp.x < -0) {
							cp.x = -0;
						}
						if (cp.y > 0) {
							cp.y = 0;
						}
						if (cp.y < -0) {
							cp.y = -0;
						}
						t1.position = cp;
					}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
				if (cp.x > 1) {
					cp.x = 1;
				}
				if (cp.x < -1) {
					cp.x = -1;
				}
				if (cp.y > 1) {
					cp.y = 1;
				}
				if (cp.y < -1) {
					cp.y = -1;
				}
				t1.position = cp;
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if (cp.x > 2) {
					cp.x = 2;
				}
				if (cp.x < -2) {
					cp.x = -2;
				}
				if (cp.y > 2) {
					cp.y = 2;
				}
				if (cp.y < -2) {
					cp.y = -2;
				}
				t1.position = cp;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				if (cp.x > 3) {
					cp.x = 3;
				}
				if (cp.x < -3) {
					cp.x = -3;
				}
				if (cp.y > 3) {
					cp.y = 3;
				}
				if (cp.y < -3) {
					cp.y = -3;
				}
				t1.position = cp;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
				if (cp.x > 3) {
					cp.x = 3;
				}
				if (cp.x < -3) {
					cp.x = -3;
				}
				if (cp.y > 4) {
					cp.y = 4;
				}
				if (cp.y < -4) {
					cp.y = -4;
				}
				t1.position = cp;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
				if (cp.x > 4) {
					cp.x = 4;
				}
				if (cp.x < -4) {
					cp.x = -4;
				}
				if (cp.y > 5) {
					cp.y = 5;
				}
				if (cp.y < -5) {
					cp.y = -5;
				}
				t1.position = cp;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				if (cp.x > 4) {
					cp.x = 4;
				}
				if (cp.x < -4) {
					cp.x = -4;
				}
				if (cp.y > 6) {
					cp.y = 6;
				}
				if (cp.y < -6) {
					cp.y = -6;
				}
				t1.position = cp;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
				if (cp.x > 5) {
					cp.x = 5;
				}
				if (cp.x < -5) {
					cp.x = -5;
				}
				if (cp.y > 7) {
					cp.y = 7;
				}
				if (cp.y < -7) {
					cp.y = -7;
				}
				t1.position = cp;
			}
				}
				else {
					// A piece follows the finger freely, but its path is recorded only while
					// NewRay.flag is false, so j keeps pointing at the last position reached
					// before the flag was set.
					t1.position = cp;
				
					if (!NewRay.flag) //flag = true when dark road is blocked
					{
						// The first call stores the position unconditionally; later calls append
						// only when the piece has moved, so consecutive entries in pos always
						// differ.
						if (i == -1) {  // STORING THE POSITIONS (PROPERLY)
							i++;
							TempPos = t1.position;
							pos [i] = TempPos;
						} else {
							if (t1.position != TempPos) {
								i++;
								TempPos = t1.position;
								pos [i] = TempPos;
							}
						}
						j=i;
					}
					// Recomputes the readiness flags on every drag frame.
					JoiningFlag();
							
				}
	}

	/// <summary>
	/// Snaps the released object; pieces settle at z -1 after dragging at -2.
	/// </summary>
	void ObjEnded (Transform t1) {
		float xP= Mathf. Round(t1.position.x);
		float yP= Mathf. Round(t1.position.y);
		
		// The board snaps to whole-number x and y.
		if (t1.name == "GameObject") {
			t1.position = new Vector3(xP,yP,t1.position.z);
		}
		if (t1.name != "GameObject") {
			// When NewRay.flag is set, the piece first returns to the last recorded position,
			// rounded, or to TempPos if nothing was recorded; otherwise it snaps in place.
			if(NewRay.flag)
			{
				if(j==-1)
					t1.position = TempPos;
				else
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
			}
			else
			{
				t1.position = new Vector3(xP,yP, -2);
			}
					
			// With the flag set, the piece then backs off up to two more recorded entries. With
			// pos holding A, B, C and j at 2, it ends at rounded A; with j at 1, it runs out and
			// lands at scanPos, the drag start. NewRay.doray is cleared on every path.
			if(NewRay.flag)
			{
					if(j == -1)
					{
						t1.position = new Vector3(TempPos.x, TempPos.y, -1);
						NewRay.doray = false;
					}
					else 
					{
						j--;
						t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					
					if(NewRay.flag)
					{
					if(j == -1)
					{
						t1.position = new Vector3(scanPos.x, scanPos.y, -1);
					}
					else 
					{
						j--;
						t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					}
					}
						NewRay.doray = false;
						
					}
			}
			else
			{
				// When not blocked, the piece keeps its rounded x and y and drops to z -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Merges each pending group whose readiness flags hold by reparenting every descendant of the
	/// group's ForJoin109 H object under the parent of the matching M object. Once no group is
	/// pending, it runs the completion sequence.
	/// </summary>
	void Join () {

		// parent ends as the target of the last group merged in this call, and the completion
		// block moves everything under it to mid.
		Transform parent = plane;
		// Readiness is recomputed from ForJoin109's current values before any group is tested.
		JoiningFlag();
		JoiningFlag();
					
					if (wha && FaR) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.MaR.parent;
						
						// GetComponentsInChildren returns a snapshot that includes the root
						// itself, which the name check skips. Detaching each descendant's children
						// flattens the hierarchy, so every transform ends directly under the new
						// parent; only those with the matching tag are made visible.
						Transform[] grandChildren = ForJoin109.HaR.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.HaR.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
						// Clearing the group flag makes each merge happen once.
						wha = false;
				}
					// Groups with two readiness flags need both before merging, and both H objects
					// go under the first M object's parent.
					if (whil && Fw3R && FiR) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.Mw3R.parent;
					
						Transform[] grandChildren = ForJoin109.Hw3R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.Hw3R.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
												
						grandChildren = ForJoin109.HiR.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.HiR.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
						whil = false;
					}
					if (how && Fh3R) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.Mh3R.parent;
						
						Transform[] grandChildren = ForJoin109.Hh3R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.Hh3R.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
						how = false;
				}
					if (whom && Fw1R && Fo1R) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.Mw1R.parent;
					
						Transform[] grandChildren = ForJoin109.Hw1R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.Hw1R.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
												
						grandChildren = ForJoin109.Ho1R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.Ho1R.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
						whom = false;
					}
					// This group reveals transforms tagged RunR rather than Run.
					if (whos && FhR) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.MhR.parent;
						
						Transform[] grandChildren = ForJoin109.HhR.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.HhR.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "RunR")
									t.renderer.enabled = true;
							}
						}
						whos = false;
					}
					// Here the first H object reveals RunU and the second reveals Run.
					if (whic && Fw4D && FiD) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.Mw4D.parent;
						
						Transform[] grandChildren = ForJoin109.Hw4D.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.Hw4D.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "RunU")
									t.renderer.enabled = true;
							}
						}
						
						grandChildren = ForJoin109.HiD.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.HiD.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
						whic = false;
					}
					if (whe && Fe1D) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.Me1D.parent;
					
						Transform[] grandChildren = ForJoin109.He1D.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.He1D.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "Run")
									t.renderer.enabled = true;
							}
						}
						whe = false;
					}
					// This group reveals transforms tagged RunL.
					if (who && Fw2D) {
						count++;
						if (count < w1) {
							audio.clip = connect;
							audio.Play ();
						}
						parent = ForJoin109.Mw2D.parent;
					
						Transform[] grandChildren = ForJoin109.Hw2D.transform.GetComponentsInChildren<Transform>();
						foreach (Transform t in grandChildren)
						{ 
							if (t.name != ForJoin109.Hw2D.transform.name)
							{
								t.DetachChildren();
								t.parent = parent;
								if (t.tag == "RunL")
									t.renderer.enabled = true;
							}
						}
						who = false;
					}
				
			
			// The music check makes the completion block run once, even though Join can be called
			// again after the last merge.
			if (!wha && !whil && !how && !whom && !whos && !whic && !whe && !who && music) {
				// Disables zoom, BackClick, and the renderers and colliders of the objects found
				// in Start, so that only the success effects remain active.
				pinch = GetComponent<PinchZoom>();
				pinch.enabled=false;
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

				// Gathers everything under the last merge target into mid, then recentres mid and
				// the board and fixes the zoom at 12.
				Transform[] grandChildren = parent.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t in grandChildren)
				{ 
					if (t.name != mid.name)
					{
							t.DetachChildren();
							t.parent = mid;
					}
				}
				mid.position = new Vector3(0, 0, mid.position.z);
				camera.orthographicSize = 12;
				plane.position = new Vector3(0, 0, plane.position.z);
				light.SetBool ("on", true); 
				// Starts the 180-frame countdown in Update.
				over = true;
				levelno =  Application.loadedLevel + 1;
				// Only a first clear of this level raises soldavik_demo.dowork.
				if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
					soldavik_demo.dowork = true;
				}
				
				FlurryManager.logEvent("Level " + lno);//for flurry

				
				// Looks up the row whose user_name matches the current Parse user and writes the
				// coin and hint totals. Those totals are read from PlayerPrefs now, before the
				// asynchronous query returns, and the save is started without waiting.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t => {
					ParseObject user = t.Result;
					// Update the achieved score. 
					user["total_coin_count"] = totalCoins;
					user["total_hint_used_count"]=totalHints;
					user.SaveAsync();
				});
			}
	}



	/// <summary>
	/// Sets a pending group's readiness flag true when three tests pass: its ForJoin109 distance is
	/// below 0.6, the hit collider has the expected name, and that collider's position equals the M
	/// object's on one axis by exact float comparison. With Dw4D at 0.4, a collider named h6 and
	/// both x values 3, Fw4D becomes true; a distance of exactly 0.6 fails. Flags of groups already
	/// merged are left unchanged.
	/// </summary>
	void JoiningFlag () {
		if (whic) {
			if (ForJoin109.Dw4D < 0.6 && ForJoin109.Hw4D.collider.name == "h6") {
				if (ForJoin109.Hw4D.collider.transform.position.x == ForJoin109.Mw4D.position.x) {
					Fw4D = true;
				} else {
					Fw4D = false;
				}
			} else
				Fw4D = false;
			
			if (ForJoin109.DiD < 0.6 && ForJoin109.HiD.collider.name == "c") {
				if (ForJoin109.HiD.collider.transform.position.x == ForJoin109.MiD.position.x) {
					FiD = true;
				} else {
					FiD = false;
				}
			} else
				FiD = false;
		}
		if (who) {
			if (ForJoin109.Dw2D < 0.6 && ForJoin109.Hw2D.collider.name == "h2") {
				if (ForJoin109.Hw2D.collider.transform.position.x == ForJoin109.Mw2D.position.x) {
					Fw2D = true;
				} else {
					Fw2D = false;
				}
				
			} else
				Fw2D = false;
		}

				if (whe) {
					if (ForJoin109.De1D < 0.6 && ForJoin109.He1D.collider.name == "r") {
						if (ForJoin109.He1D.collider.transform.position.x == ForJoin109.Me1D.position.x) {
							Fe1D = true;
						} else
							Fe1D = false;
					
					
					} else
						Fe1D = false;
				}

				// From here on, the alignment test compares y instead of x.
				if (wha) {
					if (ForJoin109.DaR < 0.6 && ForJoin109.HaR.collider.name == "t") {
						if (ForJoin109.HaR.collider.transform.position.y == ForJoin109.MaR.position.y) {
							FaR = true;
						} else
							FaR = false;
					} else
						FaR = false;
				}

				if (whil) {
					if (ForJoin109.Dw3R < 0.6 && ForJoin109.Hw3R.collider.name == "h5") {
						if (ForJoin109.Hw3R.collider.transform.position.y == ForJoin109.Mw3R.position.y) {
							Fw3R = true;
						} else {
							Fw3R = false;
						}
					} else
						Fw3R = false;

					if (ForJoin109.DiR < 0.6 && ForJoin109.HiR.collider.name == "l") {
						if (ForJoin109.HiR.collider.transform.position.y == ForJoin109.MiR.position.y) {
							FiR = true;
						} else {
							FiR = false;
						}
					} else
						FiR = false;
				}

				if (how) {
					if (ForJoin109.Dh3R < 0.6 && ForJoin109.Hh3R.collider.name == "o2") {
						if (ForJoin109.Hh3R.collider.transform.position.y == ForJoin109.Mh3R.position.y) {
							Fh3R = true;
						} else
							Fh3R = false;
					} else
						Fh3R = false;
				}

				if (whom) {
					if (ForJoin109.Dw1R < 0.6 && ForJoin109.Hw1R.collider.name == "h1") {
						if (ForJoin109.Hw1R.collider.transform.position.y == ForJoin109.Mw1R.position.y) {
							Fw1R = true;
						} else {
							Fw1R = false;
						}
					} else
						Fw1R = false;

					if (ForJoin109.Do1R < 0.6 && ForJoin109.Ho1R.collider.name == "m") {
						if (ForJoin109.Ho1R.collider.transform.position.y == ForJoin109.Mo1R.position.y) {
							Fo1R = true;
						} else {
							Fo1R = false;
						}
					} else
						Fo1R = false;
				}
				if (whos) {
					if (ForJoin109.DhR < 0.6 && ForJoin109.HhR.collider.name == "o") {
						if (ForJoin109.HhR.collider.transform.position.y == ForJoin109.MhR.position.y) {
							FhR = true;
						} else
							FhR = false;
					} else
						FhR = false;
				}
			}
}

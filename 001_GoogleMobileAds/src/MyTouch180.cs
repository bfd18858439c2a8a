/*
 * Lets one finger drag word pieces or pan the board, snaps pieces to whole units on release, and
 * joins groups of pieces once they line up with the partners exposed through the static fields of
 * ForJoin180. Update reads the touch phases in order: Began picks the object and calls ObjBegan,
 * Moved and Stationary call ObjMove, and Ended calls ObjEnded and sets w so that Join runs six
 * frames later. JoiningFlag recomputes the per-piece readiness flags, and Join uses them to merge
 * each group whose flags are all true under one parent. The five static group flags are shared
 * with other scripts, and when every one of them is false the level-complete sequence runs once,
 * including a Parse sync of coin and hint totals.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;

public class MyTouch180 : MonoBehaviour
{
	
	//Changeable
	public static bool man,swi,wash,cle,bat;
	/// <summary>
	/// Per-piece readiness flags. JoiningFlag rewrites them only while the owning group is
	/// unjoined, and Join requires every flag of a group to be true.
	/// </summary>
	private bool Fa3R,Fu1R,Fc1R,Fr1R,Fi5R,Fi6R,FlD,
	Fa2D,Fn5D,FaD,Fi3D,Fw1D,FsD,Fi1D;
	//For Multi Touch
	private int i = -1, j, w1 = 5; //For Drag
	/// <summary>
	/// music is true until the completion block in Join has run, so that block runs only once.
	/// </summary>
	private bool music, isdown;
	//Changeable
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the object and the finger at touch start, added back in ObjMove so
	/// the object keeps its grip point instead of jumping under the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Only its z is reused, as the screen depth for ScreenToWorldPoint during the drag.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 TempPos;
	/// <summary>
	/// Path of distinct positions recorded while NewRay.flag is false, indexed 0..i.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private Vector3 q, Border;
	private float l;
	private Transform t; //tag portion
	private bool mov;
	/// <summary>
	/// Hidden in Start and shown together when the level is complete.
	/// </summary>
	private ParticleEmitter p, p1, p2, p3;
	private Transform level, plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// Set by Join on completion; while true, Update counts timer up each frame.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Gates all drag input; cleared once timer passes 180.
	/// </summary>
	public static bool work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release.
	/// </summary>
	private int count, wait;
	private bool w;
	public AudioClip connect, success;
	private GameObject back, hcoin, bulb, rajmudra;
	private int lno, coin;
	/// <summary>
	/// Finds the scene objects by name, so each named object must exist when the scene starts or
	/// the later calls on the null result throw.
	/// </summary>
	void Start ()
	{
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
		man = swi = wash = cle = bat = true;
		Fa3R = Fu1R = Fc1R = Fr1R = Fi5R = Fi6R = FlD = Fa2D = Fn5D = FaD = Fi3D = Fw1D = Fi1D = FsD = false;
		music = true;
		
		// Build index of the current scene, used in the analytics event name.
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
	/// <summary>
	/// Runs the reward check, the delayed Join, the completion timer and then the touch handling,
	/// in that order, each frame.
	/// </summary>
	void Update ()
	{
		// Gives the level reward at most once: at build index 3 with a saved LevelCount of 3,
		// coins rise by 5 and LevelCount becomes 4, so a replay of index 3 later finds 4 > 3 and
		// adds nothing.
		if (soldavik_demo.incr_coin == true) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			// Cleared whether or not a reward was given, so the check runs for one frame per
			// request.
			soldavik_demo.incr_coin = false;
		}
		if (w == true) {
			wait++;
		}
		// w is set on release after this check has run in that frame, so wait reaches 6 on the
		// sixth later frame and Join runs then, after the snap in ObjEnded.
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		if (over == true) {
			timer++;
		}
		// With over set on completion, this passes on the 181st frame, ends input and starts the
		// level-complete animation.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		// A second finger turns dragging off, and it only comes back when every finger has lifted,
		// so lifting one finger of a pinch does not resume a drag.
		int n = Input.touchCount; //for two finger
		if (n == 0) {
			mov = true;
		}
		if (n >= 2) {
			mov = false;
		}

		// Touch input is handled only while at least one group is still unjoined.
		if (man == true || swi == true || wash == true || cle == true || bat == true) { 
			if (mov == true && work == true) { //for Drag
				if (n == 1) { //set only if one finger is aplied
					Touch touch = Input.GetTouch (0);
					// A new touch clears g first, so a raycast miss leaves g null and the later
					// phases do nothing.
					if (touch.phase == TouchPhase.Began) {	
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit; //to find object on touch
						g = null;
						if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
							// The hit collider only selects the object; the transform that moves
							// is its parent t, and the listed collider names are never dragged.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								//for all collider check
								t = g.transform.parent;
								// Starts a new drag with an empty path history.
								i = j = -1;
								print (t.name);
								// Parents with these names stay where they are; any other parent
								// is raised to z = -2 while it is dragged.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjBegan (t);
								}
							}
							// A hit on the plane drags its parent, the board, which ObjMove clamps
							// to the zoom level.
							if (g.name == "Plane") { //for large green plane..setting it's priority last
								t = g.transform.parent;
								ObjBegan (t);
							}
						}
					}
					// g and t come from the Began phase, and these phases do nothing unless it
					// hit a collider.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);
						}	
					}
					// A finger held still still calls ObjMove, so the object keeps tracking the
					// finger's current point and JoiningFlag keeps running.
					if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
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
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjEnded (t);
							}
						}
						if (g.name == "Plane") {
							ObjEnded (t);
						}
						// Every release schedules Join, even for a board pan.
						w = true;
					}
				}
			
			}
		}
	}

	
	/// <summary>
	/// Example: an object at world (3, 2) with the finger mapping to (2.5, 2) at the object's depth
	/// gives offset (0.5, 0, 0).
	/// </summary>
	void ObjBegan (Transform t1)
	{		
		scanPos = t1.position;	
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Moves the dragged transform to the finger's world point plus offset, clamping the board and
	/// recording the path for pieces.
	/// </summary>
	void ObjMove (Transform t1)
	{
		Vector3 v3 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 cursorPos = Camera.main.ScreenToWorldPoint (v3) + offset;
		// The board's pan range shrinks as orthographicSize grows: at size 12.5 the [12, 13) band
		// clamps x and y to ±3, so (5, -1) becomes (3, -1); a size of 14.4 falls in the second
		// band, and a size below 8 or above 15 matches no band, so the board does not move.
		if (t1.name == "GameObject") {
			// camera here is the Camera component on this script's own GameObject.
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
				if (cursorPos.x > 0) {
					cursorPos.x = 0;
				}
				if (cursorPos.x < -0) {
					cursorPos.x = -0;
				}
				if (cursorPos.y > 0) {
					cursorPos.y = 0;
				}
				if (cursorPos.y < -0) {
					cursorPos.y = -0;
				}
				t1.position = cursorPos;	
			}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
				if (cursorPos.x > 1) {
					cursorPos.x = 1;
				}
				if (cursorPos.x < -1) {
					cursorPos.x = -1;
				}
				if (cursorPos.y > 1) {
					cursorPos.y = 1;
				}
				if (cursorPos.y < -1) {
					cursorPos.y = -1;
				}
				t1.position = cursorPos;	
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if (cursorPos.x > 2) {
					cursorPos.x = 2;
				}
				if (cursorPos.x < -2) {
					cursorPos.x = -2;
				}
				if (cursorPos.y > 2) {
					cursorPos.y = 2;
				}
				if (cursorPos.y < -2) {
					cursorPos.y = -2;
				}
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				if (cursorPos.x > 3) {
					cursorPos.x = 3;
				}
				if (cursorPos.x < -3) {
					cursorPos.x = -3;
				}
				if (cursorPos.y > 3) {
					cursorPos.y = 3;
				}
				if (cursorPos.y < -3) {
					cursorPos.y = -3;
				}
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
				if (cursorPos.x > 3) {
					cursorPos.x = 3;
				}
				if (cursorPos.x < -3) {
					cursorPos.x = -3;
				}
				if (cursorPos.y > 4) {
					cursorPos.y = 4;
				}
				if (cursorPos.y < -4) {
					cursorPos.y = -4;
				}
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
				if (cursorPos.x > 4) {
					cursorPos.x = 4;
				}
				if (cursorPos.x < -4) {
					cursorPos.x = -4;
				}
				if (cursorPos.y > 5) {
					cursorPos.y = 5;
				}
				if (cursorPos.y < -5) {
					cursorPos.y = -5;
				}
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				if (cursorPos.x > 4) {
					cursorPos.x = 4;
				}
				if (cursorPos.x < -4) {
					cursorPos.x = -4;
				}
				if (cursorPos.y > 6) {
					cursorPos.y = 6;
				}
				if (cursorPos.y < -6) {
					cursorPos.y = -6;
				}
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
				if (cursorPos.x > 5) {
					cursorPos.x = 5;
				}
				if (cursorPos.x < -5) {
					cursorPos.x = -5;
				}
				if (cursorPos.y > 7) {
					cursorPos.y = 7;
				}
				if (cursorPos.y < -7) {
					cursorPos.y = -7;
				}
				t1.position = cursorPos;
			}
		} else {
			// Pieces follow the finger with no clamp.
			t1.position = cursorPos;
			
			// Records a point only when the position has changed, so pos holds the path without
			// repeats; j is kept equal to the newest index.
			if (NewRay.flag == false) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
				j = i;
			}
			// Refreshes the readiness flags on every move.
			JoiningFlag ();
			
		}
	}

	/// <summary>
	/// Snaps to whole units with Mathf.Round, which sends halves to the even integer: (3.4, -1.6)
	/// becomes (3, -2) and 2.5 becomes 2; the local w1 here is the rounded y and hides the field of
	/// the same name.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float v1 = Mathf.Round (t1.position.x);
		float w1 = Mathf.Round (t1.position.y);
		// The board is snapped on x and y and keeps its depth.
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (v1, w1, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// While NewRay.flag is true, the piece goes back along its recorded path rather than
			// staying where it was dropped.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);   // new target position
				}
			}
			// With the flag false, the piece stays at its snapped spot at drag depth -2.
			if (NewRay.flag == false) {
				t1.position = new Vector3 (v1, w1, -2);
			}
			if (NewRay.flag == true) {
				if (j == -1) {
					// No recorded path: the piece returns to TempPos, the start position ObjBegan
					// stored, at resting depth -1.
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);   // new target position
					NewRay.doray = false;
				} else {
					// Steps back up to two recorded points: with j = 4 the piece ends at pos[2];
					// with j = 1 the second step reaches -1 and the piece returns to scanPos, the
					// drag start.
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);   // new target position
					if (NewRay.flag == true) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);   // new target position
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);   // new target position
						}
					}
					NewRay.doray = false;
				}
				
			} else {
				// Lowers the snapped piece to resting depth -1, since dragging lifted it to -2.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}		
	}
	/// <summary>
	/// mytr starts as the board and becomes the parent of each group joined in this call; the
	/// completion block moves that last value's children.
	/// </summary>
	void Join ()
	{
		Transform mytr = plane;
		// Readiness is recomputed from the final snapped positions before any group is tested.
		JoiningFlag ();
		JoiningFlag ();
		//man
		if (man == true && Fa3R == true && Fu1R == true && Fc1R == true && Fr1R == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			mytr = ForJoin180.Ma3R.parent;
			Transform[] childrens = ForJoin180.Ha3R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Ha3R.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					// Only children with the listed tag get their renderer turned on; the tag
					// differs per partner.
					if (child.tag == "RunR") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hu1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hu1R.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hc1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hc1R.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hr1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hr1R.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			// Clearing the flag makes this merge run once and stops JoiningFlag from updating this
			// group.
			man = false;
		}
		//swi
		if (swi == true && Fi6R == true && Fi5R == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			mytr = ForJoin180.Mi6R.parent;
			Transform[] childrens = ForJoin180.Hi6R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hi6R.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hi5R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hi5R.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "RunL") {
						child.renderer.enabled = true;
					}
				}
			}
				
			swi = false;
		}
		//cle
		if (cle == true && FlD == true && Fa2D == true && Fn5D == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			mytr = ForJoin180.MlD.parent;
			Transform[] childrens = ForJoin180.HlD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.HlD.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Ha2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Ha2D.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hn5D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hn5D.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			cle = false;
		}
		//bat
		if (bat == true && FaD == true && Fi3D == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			mytr = ForJoin180.MaD.parent;
			Transform[] childrens = ForJoin180.HaD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.HaD.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "RunU") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hi3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hi3D.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			bat = false;
		}
		//wash
		if (wash == true && Fw1D == true && FsD == true && Fi1D == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			mytr = ForJoin180.Mw1D.parent;
			Transform[] childrens = ForJoin180.Hw1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hw1D.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.HsD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.HsD.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			childrens = ForJoin180.Hi1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != ForJoin180.Hi1D.transform.name) {
					child.DetachChildren ();
					child.parent = mytr;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			wash = false;
		}
		// Completion runs once, guarded by music: it locks zoom and the back button, hides the
		// hint and coin controls, plays the success clip and starts the particle effects.
		if (man == false && swi == false && wash == false && cle == false && bat == false && music == true) {
			pinch = GetComponent<PinchZoom> ();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick> ().enabled = false;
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
			// Moves every descendant of mytr except mid itself under mid, flattening the finished
			// word into one hierarchy.
			Transform[] childrens = mytr.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childrens) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			}
			// Recentres the word and the board and fixes the zoom at 12, a value in the [12, 13)
			// pan band.
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame delay in Update before the level-complete panel animates.
			over = true;

			levelno = Application.loadedLevel + 1;
			// Uses the same first-completion test as the reward in Update, so dowork is set only
			// if this level has not yet been counted.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork=true;
			}

			FlurryManager.logEvent ("Level "+lno);
			// The online totals are read from PlayerPrefs when the query is sent, not when it
			// finishes. The save is started but not awaited, and t.Result is used without
			// checking whether the query failed or found no row.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync ().ContinueWith ((Task<ParseObject> t) => {
				ParseObject dt=t.Result;
				dt["total_coin_count"]=totalCoins;
				dt["total_hint_used_count"]=totalHints;
				dt.SaveAsync();
				return ;
				});
		}
		
	}
	/// <summary>
	/// For each unjoined group, sets a piece flag only if three things hold: the ForJoin180
	/// distance is below 0.6, the object held in its H field has the expected name (a collider's
	/// name is its GameObject's name), and one coordinate equals that of its M transform exactly. D
	/// groups compare x and R groups compare y, and exact float equality can hold because ObjEnded
	/// rounds positions to whole units.
	/// </summary>
	void JoiningFlag ()
	{
		//cle
		if (cle) {
			// Any one failing test clears the flag, so a piece that moves away loses its readiness
			// on the next check.
			if (ForJoin180.DlD < 0.6 && ForJoin180.HlD.collider.name == "e" && ForJoin180.HlD.collider.transform.position.x == ForJoin180.MlD.position.x) {
				FlD = true;
			} else {
				FlD = false;
			}
			if (ForJoin180.Da2D < 0.6 && ForJoin180.Ha2D.collider.name == "n5" && ForJoin180.Ha2D.collider.transform.position.x == ForJoin180.Ma2D.position.x) {
				Fa2D = true;
			} else {
				Fa2D = false;
			}
			if (ForJoin180.Dn5D < 0.6 && ForJoin180.Hn5D.collider.name == "i4" && ForJoin180.Hn5D.collider.transform.position.x == ForJoin180.Mn5D.position.x) {
				Fn5D = true;
			} else {
				Fn5D = false;
			}
		}
		//bat
		if (bat) {
			if (ForJoin180.DaD < 0.6 && ForJoin180.HaD.collider.name == "t" && ForJoin180.HaD.collider.transform.position.x == ForJoin180.MaD.position.x) {
				FaD = true;
			} else {
				FaD = false;
			}
			if (ForJoin180.Di3D < 0.6 && ForJoin180.Hi3D.collider.name == "n1" && ForJoin180.Hi3D.collider.transform.position.x == ForJoin180.Mi3D.position.x) {
				Fi3D = true;
			} else {
				Fi3D = false;
			}
		}
		//wash
		if (wash) {
			if (ForJoin180.Dw1D < 0.6 && ForJoin180.Hw1D.collider.name == "a4" && ForJoin180.Hw1D.collider.transform.position.x == ForJoin180.Mw1D.position.x) {
				Fw1D = true;
			} else {
				Fw1D = false;
			}
			if (ForJoin180.DsD < 0.6 && ForJoin180.HsD.collider.name == "h" && ForJoin180.HsD.collider.transform.position.x == ForJoin180.MsD.position.x) {
				FsD = true;
			} else {
				FsD = false;
			}
			if (ForJoin180.Di1D < 0.6 && ForJoin180.Hi1D.collider.name == "n1" && ForJoin180.Hi1D.collider.transform.position.x == ForJoin180.Mi1D.position.x) {
				Fi1D = true;
			} else {
				Fi1D = false;
			}
		}
		//man
		if (man) {
			// The R groups compare y instead of x.
			if (ForJoin180.Da3R < 0.6 && ForJoin180.Ha3R.collider.name == "n5" && ForJoin180.Ha3R.collider.transform.position.y == ForJoin180.Ma3R.position.y) {
				Fa3R = true;
			} else {
				Fa3R = false;
			}
			if (ForJoin180.Du1R < 0.6 && ForJoin180.Hu1R.collider.name == "f" && ForJoin180.Hu1R.collider.transform.position.y == ForJoin180.Mu1R.position.y) {
				Fu1R = true;
			} else {
				Fu1R = false;
			}
			if (ForJoin180.Dc1R < 0.6 && ForJoin180.Hc1R.collider.name == "t1" && ForJoin180.Hc1R.collider.transform.position.y == ForJoin180.Mc1R.position.y) {
				Fc1R = true;
			} else {
				Fc1R = false;
			}
			if (ForJoin180.Dr1R < 0.6 && ForJoin180.Hr1R.collider.name == "i3" && ForJoin180.Hr1R.collider.transform.position.y == ForJoin180.Mr1R.position.y) {
				Fr1R = true;
			} else {
				Fr1R = false;
			}
		}
		//swi
		if (swi) {
			if (ForJoin180.Di6R < 0.6 && ForJoin180.Hi6R.collider.name == "m1" && ForJoin180.Hi6R.collider.transform.position.y == ForJoin180.Mi6R.position.y) {
				Fi6R = true;
			} else {
				Fi6R = false;
			}
			if (ForJoin180.Di5R < 0.6 && ForJoin180.Hi5R.collider.name == "n4" && ForJoin180.Hi5R.collider.transform.position.y == ForJoin180.Mi5R.position.y) {
				Fi5R = true;
			} else {
				Fi5R = false;
			}
		}
	}

}

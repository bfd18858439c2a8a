/*
 * Lets the player drag puzzle pieces with one finger, pan the board, detect when pieces sit in
 * their matching places, merge them, and then finish the level. Update sends each touch phase to
 * ObjBegan, ObjMove or ObjEnded for the touched object's parent, and a finger lift starts a short
 * frame delay after which Join runs. JoiningFlag sets a match flag for each piece pair from
 * ForJoin65 distances and positions. Join reparents matched pieces under a shared parent and
 * clears the static pending flags. When all six are cleared, Join plays the finish effects, saves
 * progress and starts a frame timer that Update uses to show the LevelComplete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch65 : MonoBehaviour
{
	/// <summary>
	/// Index of the last position recorded in pos during the current drag; -1 means none yet. It is
	/// reset together with j at each touch Began.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// count must stay below this for the connect sound to play on a join, so with 8 only the first
	/// seven joins play it.
	/// </summary>
	private int w1 = 8;
	/// <summary>
	/// Path of a dragged piece, one entry per changed position. It holds up to 5000 entries per
	/// drag, since i restarts at -1 on each Began.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Match flags set by JoiningFlag, one per piece pair; Join reads them to decide which groups
	/// to merge.
	/// </summary>
	private bool FoR, FrR, FfR, FaR, FeD, Fi2D, FaD, Fa3D, FoD, Fe2D;
	private int j;
	private bool music;
	/// <summary>
	/// Pending groups: each stays true until Join merges that group. All are set true in Start;
	/// when all six are false, Update ignores touches and Join runs the finish sequence.
	/// </summary>
	public static bool ptr, cer, med, pri, awa, mom;
	private bool isdown;
	/// <summary>
	/// Also the fallback spot ObjEnded uses when stepping back past the first recorded path entry.
	/// </summary>
	private Vector3 scanPos;//world space
	/// <summary>
	/// World offset from the finger to the object at Began, added in ObjMove so the object keeps
	/// its grip point instead of jumping to the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Screen-space position of the object at Began; only its z (depth) is reused to turn later
	/// touch points back into world points.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p, p1, p2, p3;
	private Transform level, plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the 180-frame countdown to the LevelComplete panel; work false stops all
	/// dragging.
	/// </summary>
	public static bool over = false, work;
	private int timer = 0;
	private Animator light;
	public Transform mid;
	public static int levelno = 0;
	/// <summary>
	/// count counts joins and is used only for the sound threshold; wait counts frames after a
	/// finger lift; lno is the loaded scene index, used in the analytics event.
	/// </summary>
	private int count, wait, lno, coin;
	public AudioClip connect, success;
	private GameObject back, hcoin, bulb, rajmudra;
	/// <summary>
	/// Set when a touch ends; Update then counts frames in wait and calls Join.
	/// </summary>
	private bool w = false;	

	void Start ()
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// All six groups start pending and all match flags unset, so a new scene begins unsolved.
		mom = awa = pri = med = cer = ptr = true;
		FoR = FrR = FfR = FaR = FeD = Fi2D = FaD = Fa3D = FoD = Fe2D=false;
		music = true;
		lno = Application.loadedLevel;	
		print(lno);
		// Finish particle emitters stay off and hidden until Join completes the puzzle.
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

	void Update ()
	{
		//level complete
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt ("LevelCount")<=Application.loadedLevel){
			coin = coin + 5;
			PlayerPrefs.SetInt("LevelCount",levelno);
			PlayerPrefs.SetInt ("coins", coin);
			PlayerPrefs.Save ();
			level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		//wait
		if (w)
			wait++;
		// Join runs on the sixth frame after a finger lift (wait goes 1 to 6), not in the same
		// frame as ObjEnded.
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		if (over)
			timer++;
		// About 180 frames after completion, dragging is disabled and the LevelComplete panel is
		// animated in. timer is not reset, so this block runs again on each later frame.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool ("on", true);
			onhit.isadd = true;
		}
		int touchCount = Input.touchCount;
		// mov goes false as soon as a second finger is down and returns true only when all fingers
		// are lifted, so a pinch never turns into a drag while one finger stays.
		if (touchCount == 0)
			mov = true;
		if (touchCount >= 2)
			mov = false;
		// Once every group is joined, no further touch is processed.
		if(ptr==false && cer==false && med==false && pri==false && awa==false && mom==false){
			return;
		}
		if (mov && work && touchCount == 1) {

			Touch touch = Input.GetTouch (0);
			//Touch began:when we first touch s screen
			if (touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (touch.position);// fiig m screen to game levels
				RaycastHit hit;
				// g is cleared before the raycast, so a touch that hits nothing leaves g null and
				// the Moved, Stationary and Ended phases of that touch are skipped.
				g = null;
				if (Physics.Raycast (ray, out hit)) {//checking wheather we touch something
					g = hit.collider.gameObject;
					// Objects with these names are never dragged; for any other hit, its parent is
					// the unit that moves.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						t = g.transform.parent;
						// A new drag starts with an empty path.
						i = j = -1;
						print (t.name);
						// UI parents are left where they are; puzzle pieces are lifted to z -2
						// while dragged and handed to ObjBegan.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjBegan (t);
						}
					}
					// Touching Plane pans its parent; ObjMove clamps that parent when it is named
					// GameObject.
					if (g.name == "Plane") {
						t = g.transform.parent;
						ObjBegan (t);

					}
				}
			
			}
			//Touch moves:when we move our finger on the screen
			if (g != null && touch.phase == TouchPhase.Moved) {
			
				
				// Moved repeats the Began filtering on the same g and t, so it relies on ObjBegan
				// having run for this touch.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"||t.name == "ref"||t.name=="loading") {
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
			//Touch stationary: when we put our finger on the screen but dont move our fingers
			if (g != null && touch.phase == TouchPhase.Stationary) {
			
				// Same routing as Moved, so a stationary finger still calls ObjMove; a new path
				// entry is recorded only when the position changed, so holding still adds nothing.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"||t.name == "ref"||t.name=="loading") {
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
			//Touch ended: when we leave our finger from the screen
			if (g != null && touch.phase == TouchPhase.Ended) {
				// On lift the piece is snapped or sent back by ObjEnded, and w arms the delayed
				// Join.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"||t.name == "ref"||t.name=="loading") {
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					} else {
						t.position = new Vector3 (t.position.x, t.position.y, -2);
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
	
	/// <summary>
	/// Stores the start position, its screen depth and the finger-to-object offset that ObjMove
	/// needs; it must run before ObjMove for the same drag.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		//fig the world space pos of obj
		scanPos = t1.position;
		//find waht the actual screenspace of the object is
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		// Object position minus the first touch's world point, taken at the object's own depth.
		offset = (scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z)));
		TempPos = t1.position;

		if (t1.name != "GameObject") {
		}
	}
	
	void ObjMove (Transform t1)
	{
		// The current touch point is projected at the depth saved in ObjBegan and then shifted by
		// offset, giving the object's new world position under the finger.
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);			
		//world space of the pos of the map
		Vector3 position = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// Board panning: the allowed range shrinks as orthographicSize grows. Example: size 12.5
		// gives limits of 3, so a target of (4.2, -1) becomes (3, -1). Sizes outside 8 to 15 match
		// no branch, and the board is not moved.
		if (t1.name == "GameObject") {
			// Above size 14.4 the board is locked at the origin.
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15) {
				if (position.x > 0)
					position.x = 0;
				if (position.x < -0)
					position.x = -0;
				if (position.y > 0)
					position.y = 0;
				if (position.y < -0)
					position.y = -0;
				t1.position = position;				
			}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f) {
				if (position.x > 1)
					position.x = 1;
				if (position.x < -1)
					position.x = -1;
				if (position.y > 1)
					position.y = 1;
				if (position.y < -1)
					position.y = -1;
				t1.position = position;				
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if (position.x > 2)
					position.x = 2;
				if (position.x < -2)
					position.x = -2;
				if (position.y > 2)
					position.y = 2;
				if (position.y < -2)
					position.y = -2;
				t1.position = position;				
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				if (position.x > 3)
					position.x = 3;
				if (position.x < -3)
					position.x = -3;
				if (position.y > 3)
					position.y = 3;
				if (position.y < -3)
					position.y = -3;
				t1.position = position;				
			}
			// From size 11 down, the vertical limit grows faster than the horizontal one.
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
				if (position.x > 3)
					position.x = 3;
				if (position.x < -3)
					position.x = -3;
				if (position.y > 4)
					position.y = 4;
				if (position.y < -4)
					position.y = -4;
				t1.position = position;				
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
				if (position.x > 4)
					position.x = 4;
				if (position.x < -4)
					position.x = -4;
				if (position.y > 5)
					position.y = 5;
				if (position.y < -5)
					position.y = -5;
				t1.position = position;				
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				if (position.x > 4)
					position.x = 4;
				if (position.x < -4)
					position.x = -4;
				if (position.y > 6)
					position.y = 6;
				if (position.y < -6)
					position.y = -6;
				t1.position = position;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
				if (position.x > 5)
					position.x = 5;
				if (position.x < -5)
					position.x = -5;
				if (position.y > 7)
					position.y = 7;
				if (position.y < -7)
					position.y = -7;
				t1.position = position;
			}
		} else {
			
			// The path is recorded only while NewRay.flag is false. The first move always stores
			// pos[0]; later moves store only when the position differs from the last stored one. j
			// follows i so ObjEnded can walk back from the latest entry.
			t1.position = position;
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
			// Match flags are refreshed on every move of a piece.
			JoiningFlag ();
		}
	}
	
	void ObjEnded (Transform t1)
	{
		//snap it to a grid
		float newposx = Mathf.Round (t1.position.x);
		// The board snaps to whole units. A piece either snaps in place or, when NewRay.flag is
		// set, is put back along its recorded path.
		float newposy = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (newposx, newposy, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// With NewRay.flag set, the piece first goes to the rounded latest path point, or to
			// TempPos if nothing was recorded.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
			} else {
				t1.position = new Vector3 (newposx, newposy, -2);
				
			}

			// Final placement at resting depth z -1. With the flag set, the piece steps back up to
			// two path entries and falls back to scanPos once j passes -1. Example: with entries 0
			// to 4 and j at 4 it ends at rounded pos[2]; with j at 0 it ends at scanPos.
			// NewRay.doray is cleared on every branch.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);

					if (NewRay.flag) {
						if (j == -1) {
							
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
							
						}

						else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}
					}
					
					NewRay.doray = false;
				}
				
				
			} else {
				// Without the flag the already snapped x and y are kept; y is read from t, the
				// transform Update passed in as t1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}	

	void Join ()
	{
		// Obj starts as the board and is replaced by the target parent of each group merged in
		// this call; the finish block moves the children of the last one under mid.
		Transform Obj = plane;
		// Flags are refreshed before any group is checked.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] Child;
		//incr count when joining pic to correct position
		if (ptr == true) {
			if (FoR == true) {

                    count++; 
                    if (count < w1){
						audio.clip = connect;
						audio.Play ();
					}

				Obj = ForJoin65.MoR.parent;
				Child = ForJoin65.HoR.transform.GetComponentsInChildren<Transform> ();
              
				foreach (Transform t in Child) {
 
                    if (t.name != ForJoin65.HoR.transform.name) {
                        t.DetachChildren ();
                        t.parent = Obj;
                        if (t.tag == "Run") {
                            t.renderer.enabled = true;
                        }
                    }
                
                }
                
               
                ptr = false;             

			} 

		}
		if (cer == true) {
			// This group needs three matches at once.
			if (FrR == true && FfR == true && FaR == true) {
				
				count++;
				if (count < w1){
					audio.clip = connect;
					audio.Play ();
				}	
				Obj = ForJoin65.MrR.parent;
				Child = ForJoin65.HrR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.HrR.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				Child = ForJoin65.HfR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.HfR.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				Child = ForJoin65.HaR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.HaR.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				cer = false;				
				
			}
		}
		if (med == true) {
			if (FeD == true) {				
				
				count++;
				if (count < w1){
					audio.clip = connect;
					audio.Play ();
				}	
				
				Obj = ForJoin65.MeD.parent;
				Child = ForJoin65.HeD.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.HeD.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				med = false;

				
			}
		}
		if (pri == true) {
			if (Fi2D == true) {
				
				count++;
				if (count < w1){
					audio.clip = connect;
					audio.Play ();
				}	
				
				
				Obj = ForJoin65.Mi2D.parent;
				Child = ForJoin65.Hi2D.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.Hi2D.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				pri = false;
		
				
			}
		}
		if (awa == true) {
			if (FaD == true && Fa3D == true) {
			
				count++;
				if (count < w1){
					audio.clip = connect;
					audio.Play ();
				}	
	
				Obj = ForJoin65.MaD.parent;
				Child = ForJoin65.HaD.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.HaD.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				Child = ForJoin65.Ha3D.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.Ha3D.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				awa = false;
			}
		}
		if (mom == true) {
			if (FoD == true && Fe2D == true) {
		
				count++;
				if (count < w1){
					audio.clip = connect;
					audio.Play ();
				}	
				Obj = ForJoin65.MoD.parent;
				Child = ForJoin65.HoD.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.HoD.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						// The first piece of this group reveals children tagged RunD instead of
						// Run.
						if (t.tag == "RunD") {
							t.renderer.enabled = true;
						}
					}
				}
				Child = ForJoin65.He2D.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in Child) {
					if (t.name != ForJoin65.He2D.transform.name) {
						t.DetachChildren ();
						t.parent = Obj;
						if (t.tag == "Run") {
							t.renderer.enabled = true;
						}
					}
				}
				mom = false;				
				
			}
		}
		//if all pic joins and music is needed to gtt played ,the gettin into music loop

		if (ptr == false && cer == false && med == false && pri == false && awa == false && mom == false && music == true) {
				// Zoom and the HUD objects are turned off and hidden, and the finish sound and
				// particles start.
				pinch = gameObject.GetComponent<PinchZoom> ();
				pinch.enabled = false;
				music = false;
				back.renderer.enabled = false;
				back.collider.enabled = false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled = false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				gameObject.GetComponent<BackClick> ().enabled = false;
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

	
			// All descendants of the last merged parent are gathered under mid. Then mid and the
			// board are centred, and the camera is set to size 12, which falls in the board's
			// limit-3 branch.
			Child = Obj.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform t in Child) {
				if (t.name != mid.name) {
					t.DetachChildren ();
					t.parent = mid;
				}
			}
				mid.position = new Vector3 (0, 0, mid.position.z);
				camera.orthographicSize = 12f;
				plane.position = new Vector3 (0, 0, plane.position.z);
				light.SetBool ("on", true);
				// over starts Update's 180-frame timer for the LevelComplete panel.
				over = true;
				levelno = Application.loadedLevel + 1;
				// dowork is set only on the first completion of this level, using the same
				// LevelCount test as the coin award in Update.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
					soldavik_demo.dowork = true;
				}
			FlurryManager.logEvent("Level "+lno);
			ParseQuery<ParseObject> query=ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			// Coins and hint count are read here and captured, so the query continuation uses only
			// these ints and the Parse object. The first UserDataTable row whose user_name matches
			// the current user gets both totals and is saved.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t=>{
					
					ParseObject id=t.Result;
					id["total_coin_count"]=totalCoins;
					id["total_hint_used_count"]=totalHints;
					id.SaveAsync();
					
				}
					
				);
			
			}
	}
	
	/// <summary>
	/// A pair matches when its ForJoin65 distance is under 0.6, the H piece's collider has the
	/// expected name, and one coordinate is exactly equal: x for the D pairs, y for the R pairs.
	/// Every failed test sets the flag false, so a flag drops again when a piece moves away. Only
	/// pending groups are evaluated, and merged groups keep their last flag values.
	/// </summary>
	void JoiningFlag ()
	{
		
		if (med == true) {
			if (ForJoin65.DeD < 0.6f) {
				if (ForJoin65.HeD.collider.name == "d") {
					// Exact float equality holds only when both x values are identical, for
					// example both rounded to the same whole number.
					if (ForJoin65.HeD.collider.transform.position.x == ForJoin65.MeD.transform.position.x) {
						FeD = true;
					}else {
						FeD = false;
					}
				}else {
					FeD = false;
				}
			}else {
				FeD = false;
			}
		}
		if (pri == true) {
			if (ForJoin65.Di2D < 0.6f) {
				if (ForJoin65.Hi2D.collider.name == "z") {
					if (ForJoin65.Hi2D.collider.transform.position.x == ForJoin65.Mi2D.transform.position.x) {
						Fi2D = true;
					}
					else {
						Fi2D=false;
					}
				}
				else {
					Fi2D=false;
				}
			}
			else {
				Fi2D=false;
			}
		}

		if (awa == true) {
			if (ForJoin65.DaD < 0.6f) {
				if (ForJoin65.HaD.collider.name == "w") {
					if (ForJoin65.HaD.collider.transform.position.x == ForJoin65.MaD.transform.position.x) {
						FaD = true;
					}else {
						FaD = false;
					}
				}else{
					FaD = false;
				}
			}else {
				FaD = false;
			}
			// The awa group checks two pairs, and both must hold for Join.
			if (ForJoin65.Da3D < 0.6f) {
				if (ForJoin65.Ha3D.collider.name == "r4") {
					if (ForJoin65.Ha3D.collider.transform.position.x == ForJoin65.Ma3D.transform.position.x) {
						Fa3D = true;
					}
					else {
						Fa3D=false;
					}
				}
				else {
					Fa3D=false;
				}
			}
			else {
				Fa3D=false;
			}

		}

		if (mom == true) {
                if (ForJoin65.DoD < 0.6f) {
                    if (ForJoin65.HoD.collider.name == "m2") {
                        if (ForJoin65.HoD.collider.transform.position.x == ForJoin65.MoD.transform.position.x) {
                            FoD = true;
                        } else {
                            FoD = false;
                        }
                    } else {
                        FoD = false;
                    }
                } else {
                    FoD = false;
                }
            if (ForJoin65.De2D < 0.6f) {
				if (ForJoin65.He2D.collider.name == "n") {
					if (ForJoin65.He2D.collider.transform.position.x == ForJoin65.Me2D.transform.position.x) {
						Fe2D = true;
					}
					else {
						Fe2D=false;
					}
				}
				else {
					Fe2D=false;
				}
			}
			else {
				Fe2D=false;
			}
		}

		// Row pairs compare y instead of x.
		if (ptr == true) {
                if (ForJoin65.DoR < 0.6f) {
                    if (ForJoin65.HoR.collider.name == "p") {
						if (ForJoin65.HoR.collider.transform.position.y == ForJoin65.MoR.transform.position.y) {
							FoR = true;
						}else {
							FoR = false;
						}
					}else {
						FoR = false;
					}
				}else {
					FoR = false;
				}

			
		}
		// cer needs all three of its pairs true in the same check.
		if (cer == true) {
			if (ForJoin65.DrR < 0.6f) {
				if (ForJoin65.HrR.collider.name == "t3") {
					if (ForJoin65.HrR.collider.transform.position.y == ForJoin65.MrR.transform.position.y) {
						FrR = true;
					}else {
						FrR = false;
					}
				}else {
					FrR = false;
				}
				
			}else {
				FrR = false;
			}
			if (ForJoin65.DfR < 0.6f) {
				if (ForJoin65.HfR.collider.name == "i2") {
					if (ForJoin65.HfR.collider.transform.position.y == ForJoin65.MfR.transform.position.y) {
						FfR = true;
					}else{
						FfR = false;
					}
				}else {
					FfR = false;
				}
			}else {
				FfR = false;
			}
					if (ForJoin65.DaR < 0.6f) {
						if (ForJoin65.HaR.collider.name == "t2") {
							if (ForJoin65.HaR.collider.transform.position.y == ForJoin65.MaR.transform.position.y) {
								FaR = true;
							}else {
								FaR = false;
							}
						}else {
							FaR = false;
						}
					}else {
						FaR = false;
					}
					
				
		}
	}
	
}

/*
 * Runs one touch-driven puzzle level: the player drags pieces or pans the board, and pieces join
 * into seven groups once each of their links sits close to its target and lines up with it
 * exactly. Update sends a single touch through ObjBegan, ObjMove and ObjEnded. A release sets w,
 * and six frames later Join runs. Join calls JoiningFlag, which turns the distances and hit
 * objects kept in ForJoin176 into per-link flags, then reparents every group whose links are all
 * set. When the seven static group flags are all false, Join plays the finish effects, turns off
 * zoom and the HUD buttons, writes coin and hint totals to a Parse row and sets over. Update then
 * counts 180 frames before it shows the level-complete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch176 : MonoBehaviour
{
		/// <summary>
		/// One flag per group, true while that group is still unjoined; Join clears a flag as its
		/// group joins, and all seven false means the level is solved. They are static, so they
		/// keep their values across scene loads, and Start sets them back to true.
		/// </summary>
		public static bool atm, lit, bio, soi, hyd, cru, roc;
		/// <summary>
		/// Per-link flags written by JoiningFlag. Each is true while one hit object lies within 0.6
		/// of its target and shares its row (names ending in R compare y) or its column (names
		/// ending in D compare x). Join needs every link of a group to be set.
		/// </summary>
		private bool FtR, FpR, Ft1R, Fs2R, Fh2R, Fi1R, Fp3R, Fe4R;
		private bool FhD, FdD, Fs3D, Fe5D, FuD;
		private bool Fo3D;
		private bool Fo1D;
		private bool Fr2R;
		/// <summary>
		/// Trail index that ObjEnded drops the piece back to; it is copied from i while recording,
		/// and ObjEnded steps it back.
		/// </summary>
		private int j;
		private bool music;
	
		/// <summary>
		/// Index of the newest entry in pos, or -1 when the current drag has recorded nothing yet;
		/// every touch start resets it.
		/// </summary>
		private int i = -1;//to strore array index value
		/// <summary>
		/// Positions the dragged piece has passed through in the current drag, one entry per
		/// change, filled by ObjMove while NewRay.flag is false; the array has room for 5000.
		/// </summary>
		private Vector3[] pos = new Vector3[5000];
		private bool isdown;

		/// <summary>
		/// Where the piece stood when the drag began; ObjEnded returns the piece here when stepping
		/// back runs past the first trail entry.
		/// </summary>
		private Vector3 scanPos;
		/// <summary>
		/// World-space gap between the piece and the finger at touch start; ObjMove adds it on
		/// every move, so the piece keeps its grip point instead of jumping under the finger.
		/// </summary>
		private Vector3 offset;
		/// <summary>
		/// Screen position of the piece at touch start; its z keeps the finger's projection at the
		/// piece's depth for the whole drag.
		/// </summary>
		private Vector3 screenPoint;
		private Vector3 TempPos;
		private Vector3 q;
		private Vector3 Border;
		private float l;
		private Transform t;
		private bool mov;
		private ParticleEmitter p, p1, p2, p3;
		private Transform level;
		private Transform plane;
		private PinchZoom pinch;
		private GameObject g;
		private float dist;
		public static bool over, work;
		/// <summary>
		/// Frames counted since over was set; at 181 the level-complete animation starts.
		/// </summary>
		private int timer;
		private Animator light;
		public Transform mid;
		public static int levelno;
		private int count;
		/// <summary>
		/// Frames counted since a release while w is set; Join runs when it passes 5.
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
		/// Count limit for the connect sound: only joins 1 to 6 play it.
		/// </summary>
		private int w1 = 7;
		private int lno;
		private int coin;

		/// <summary>
		/// Each GameObject.Find result is used at once, so every named object must exist in the
		/// scene or Start throws.
		/// </summary>
		void Start ()
		{
				back = GameObject.Find ("previous");
				hcoin = GameObject.Find ("hcoin");
				bulb = GameObject.Find ("bulb");
				rajmudra = GameObject.Find ("hrajmudra");
				level = GameObject.Find ("LevelComplete").gameObject.GetComponent<Transform> ();
				plane = GameObject.Find ("GameObject").gameObject.GetComponent<Transform> ();
				p = GameObject.Find ("sha_end").gameObject.GetComponent<ParticleEmitter> ();
				p1 = GameObject.Find ("de_end").gameObject.GetComponent<ParticleEmitter> ();
				p2 = GameObject.Find ("ko_end").gameObject.GetComponent<ParticleEmitter> ();
				p3 = GameObject.Find ("bda_end").gameObject.GetComponent<ParticleEmitter> ();
				light = GameObject.Find ("Blob Light Projector").gameObject.GetComponent<Animator> ();
				// Every group is marked pending again, because static values from an earlier play
				// would otherwise carry over.
				roc = cru = hyd = soi = bio = lit = atm = true;
				FtR = FpR = Ft1R = Fs2R = Fh2R = Fi1R = Fp3R = Fe4R = FhD = FdD = Fs3D = Fe5D = FuD = Fo3D = Fo1D = Fr2R = false;
				music = true;
				lno = Application.loadedLevel;
				print (lno);
				// The four finish emitters stay off and hidden until Join detects that the level
				// is solved.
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
				// Runs once for each time incr_coin is set. It grants 5 coins only when the saved
				// LevelCount is not beyond this level. Example: on level index 3 with LevelCount
				// 3, coins rise by 5 and LevelCount becomes 4. A later replay sees 4 > 3, grants
				// nothing, but still clears the flag.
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
				// After a release, wait climbs by one per frame; on the sixth frame it exceeds 5,
				// Join runs, and the counter is cleared.
				if (w) {
						wait++;
				}
				if (wait > 5) {
						Join ();
						wait = 0;
						w = false;
				}
				if (over) {
						timer++;
				}
				// Once timer passes 180 frames, work goes false and blocks all further touch
				// handling. timer is not reset, so these assignments repeat on every later frame.
				if (timer > 180) {
						over = false;
						work = false;
						level.GetComponent<Animator> ().SetBool ("on", true);
						onhit.isadd = true;
				}
				int touchcount = Input.touchCount;
		
				// Two or more fingers mean a pinch, which blocks dragging until every finger has
				// lifted and mov turns true again.
				if (touchcount == 0) {
						mov = true;
				}
		
				if (touchcount >= 2) {
						mov = false;
				} 
				// When every group has joined, touches are ignored here.
				if (!atm && !lit && !bio && !soi && !hyd && !cru && !roc) {
						
				} else if (mov && work && touchcount == 1) {
						Touch touch = Input.GetTouch (0);
				
						//raycast to take transforms of object.....
						if (touch.phase == TouchPhase.Began) {  
								Ray ray = Camera.main.ScreenPointToRay (touch.position);
								RaycastHit hit;       
						 
								// g is cleared first, so a touch that hits nothing leaves no
								// selection, and the Moved, Stationary and Ended branches skip it.
								g = null;
								if (Physics.Raycast (ray, out hit)) {
										g = hit.collider.gameObject;
								
										// A hit on the board plane or on any of these named
										// objects does not drag the hit object's parent.
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
												// The parent of the hit collider is what moves, and
												// i and j are reset so a new trail starts for this
												// drag.
												t = g.transform.parent;
												i = j = -1;
					
												print (t.name);
						
												// HUD parents are left exactly where they are; any
												// other parent is brought to z -2 and starts a drag.
												if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
														t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
												} else {
														t.position = new Vector3 (t.position.x, t.position.y, -2);
														ObjBegan (t);
												}
										 }
							//touching on object such as plane
										if (g.name == "Plane") {
												// A touch on the plane drags the plane's parent,
												// which ObjMove handles as the board when it is
												// named GameObject.
												t = g.transform.parent;
												ObjBegan (t);
										}
								}
						}
				
						//if phase is moved....
						if (g != null && touch.phase == TouchPhase.Moved) { 
								// Same filter as at touch start, applied to the g and t chosen
								// then, because later phases do no raycast of their own.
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

						//if touch is stationary....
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
			
						//if touch Ended....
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
								// Any release with a selection schedules Join six frames later.
								w = true;	
						}
				}
		}
	
	
//-----------------------------------------------
		
		//useful functions
	
	

		void ObjBegan (Transform t1)
		{
				// The start position, its screen depth and the finger-to-piece offset are kept so
				// that ObjMove can turn later finger positions into piece positions.
				scanPos = t1.position;
				screenPoint = Camera.main.WorldToScreenPoint (scanPos);
				offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
				TempPos = t1.position;//temp position 

				if (t1.name != "GameObject") {
				}
		}
	
		void ObjMove (Transform t1)
		{
				//parallax
				Vector3 screenPointMove = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
				// Target position is the finger projected at the piece's depth plus the grip
				// offset.
				Vector3 currentPos = Camera.main.ScreenToWorldPoint (screenPointMove) + offset;
		
				// The board pans within limits that widen as the orthographic size shrinks. camera
				// is the Camera on this same object. Outside the sizes 8 to 15 no band matches and
				// the board does not move.
				if (t1.name == "GameObject") {
				
			
						// Example: at size 12.5 the [12, 13) band applies, so a target of (4.2,
						// -1) is clamped to (3, -1); above 14.4 up to 15 the board is pinned at
						// (0, 0).
						if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
								if (currentPos.x > 0) {
										currentPos.x = 0;
								}
								if (currentPos.x < -0) {
										currentPos.x = -0;
								}
								if (currentPos.y > 0) {
										currentPos.y = 0;
								}
								if (currentPos.y < -0) {
										currentPos.y = -0;
								}
								t1.position = currentPos;
						}
			
						if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
								if (currentPos.x > 1) {
										currentPos.x = 1;
								}
								if (currentPos.x < -1) {
										currentPos.x = -1;
								}
								if (currentPos.y > 1) {
										currentPos.y = 1;
								}
								if (currentPos.y < -1) {
										currentPos.y = -1;
								}
					
								t1.position = currentPos;
						}
			
						if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
								if (currentPos.x > 2) {
										currentPos.x = 2;
								}
								if (currentPos.x < -2) {
										currentPos.x = -2;
								}
								if (currentPos.y > 2) {
										currentPos.y = 2;
								}
								if (currentPos.y < -2) {
										currentPos.y = -2;
								}
					
								t1.position = currentPos;
						}
					
						if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
								if (currentPos.x > 3) {
										currentPos.x = 3;
								}
								if (currentPos.x < -3) {
										currentPos.x = -3;
								}
								if (currentPos.y > 3) {
										currentPos.y = 3;
								}
								if (currentPos.y < -3) {
										currentPos.y = -3;
								}	
								t1.position = currentPos;
						}
			
						if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
								if (currentPos.x > 3) {
										currentPos.x = 3;
								}
								if (currentPos.x < -3) {
										currentPos.x = -3;
								}
								if (currentPos.y > 4) {
										currentPos.y = 4;
								}
								if (currentPos.y < -4) {
										currentPos.y = -4;
								}
				
								t1.position = currentPos;
						}
			
						if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				
								if (currentPos.x > 4) {
										currentPos.x = 4;
								}
								if (currentPos.x < -4) {
										currentPos.x = -4;
								}
								if (currentPos.y > 5) {
										currentPos.y = 5;
								}
								if (currentPos.y < -5) {
										currentPos.y = -5;
								}
				
								t1.position = currentPos;
						}
			
						if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				
								if (currentPos.x > 4) {
										currentPos.x = 4;
								}
								if (currentPos.x < -4) {
										currentPos.x = -4;
								}
								if (currentPos.y > 6) {
										currentPos.y = 6;
								}
								if (currentPos.y < -6) {
										currentPos.y = -6;
								}
				
								t1.position = currentPos;
						}
			
						if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				
								if (currentPos.x > 5) {
										currentPos.x = 5;
								}
								if (currentPos.x < -5) {
										currentPos.x = -5;
								}
								if (currentPos.y > 7) {
										currentPos.y = 7;
								}
								if (currentPos.y < -7) {
										currentPos.y = -7;
								}
				
								t1.position = currentPos;
						}
				
				
				} else {
						// Pieces follow the finger freely, with no bounds.
						t1.position = currentPos;
			
						// The trail is recorded only while NewRay.flag is false. Once it turns
						// true, j holds the last position reached before that.
						if (!NewRay.flag) {						//new ray
								//only add values in array until ray is detecting...................
								if (i == -1) {
										i++;
										TempPos = t1.position;
										pos [i] = TempPos;
								} else if (t1.position != TempPos) {
										i++;
										TempPos = t1.position;  
										pos [i] = TempPos;	
								}
								//store no of elements in variable
								j = i;
									
						}
			
			
			
						// Link flags are checked again on every move of a piece.
						JoiningFlag ();		
				}
		}
	
		/// <summary>
		/// Snaps the released board or piece to whole x and y. A piece ends at z -1; where
		/// NewRay.flag is set, it is pulled back along its trail, and doray is cleared.
		/// </summary>
		void ObjEnded (Transform t1)
		{
		//for round camera and border position values......
				float lastposx = Mathf.Round (t1.position.x);
				float lastposy = Mathf.Round (t1.position.y);
				if (t1.name == "GameObject") {
						t1.position = new Vector3 (lastposx, lastposy, t1.position.z);
				}
		
		
		//for objects
				if (t1.name != "GameObject") {
						// First placement at z -2: the original spot when no trail was recorded,
						// otherwise the newest recorded position, rounded.
						if (NewRay.flag) {	 // new ray
								if (j == -1) {
										t1.position = TempPos;
								} else {
										t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
								}
						} else {
								t1.position = new Vector3 (lastposx, lastposy, -2);
						}
						// This block overrides the one above. Trace with j = 4 at release: pos[4],
						// then pos[3], then finally pos[2], rounded at z -1. With j = 1 it runs
						// pos[1], pos[0], then scanPos.
						if (NewRay.flag) {	// new ray
								if (j == -1) {
										t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
										NewRay.doray = false;
								} else {
				
										// Steps back one more recorded position, so a drop on a
										// contact lands two samples before the release; at j -1 it
										// goes back to where the drag began.
										j--; 
										t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					
										if (NewRay.flag) {		// new ray	
												if (j == -1) {
														t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
												} else {
								
														// Third step back along the trail; at j -1 it goes
														// back to where the drag began.
														j--; 
														t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
								
												}
										}
					
										NewRay.doray = false;
								}
								
						} else {
								// Without the flag, the x and y already rounded above are kept and
								// only z moves to -1.
								t1.position = new Vector3 (t1.position.x, t.position.y, -1);
								NewRay.doray = false;
						}
				}

		}

		/// <summary>
		/// Each group fires once, when it is still pending and all of its link flags are set.
		/// Firing plays the connect sound, moves the group's hit-object hierarchy under its
		/// target's parent and clears the group flag. tparent begins as the board and ends as the
		/// parent of the last group joined in this call.
		/// </summary>
		void Join ()
		{
				Transform tparent = plane;
				JoiningFlag ();
				JoiningFlag ();
		
				Transform[] ltr;
		
				// Group of two row links, FtR and FpR.
				if (atm && FtR && FpR) {//for first object ...........
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						// The hit pieces are moved under the parent of this group's target object.
						tparent = ForJoin176.MtR.transform.parent;
						// GetComponentsInChildren returns the root and all its active descendants;
						// the root is skipped by name. Each child releases its own children and is
						// parented to tparent. Those released children are still in the array, so
						// they are reparented in turn, which flattens the whole hierarchy under
						// tparent.
						ltr = ForJoin176.HtR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.HtR.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										// Only transforms tagged Run have their renderer switched
										// on.
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
						ltr = ForJoin176.HpR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.HpR.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
						atm = false;
				}
		
		
		
				// Group of four row links.
				if (lit && Ft1R && Fs2R && Fh2R && Fr2R) {
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						tparent = ForJoin176.Mt1R.transform.parent;
		
						ltr = ForJoin176.Ht1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Ht1R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
						ltr = ForJoin176.Hs2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Hs2R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
						ltr = ForJoin176.Hh2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Hh2R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
						ltr = ForJoin176.Hr2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Hr2R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
						lit = false;
				}
				// Group of three row links; the Hp3R pieces reveal transforms tagged RunR instead
				// of Run.
				if (bio && Fi1R && Fp3R && Fe4R) {
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						tparent = ForJoin176.Mi1R.transform.parent;
						ltr = ForJoin176.Hi1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
								if (t.name != ForJoin176.Hi1R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
						ltr = ForJoin176.Hp3R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
								if (t.name != ForJoin176.Hp3R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "RunR") {
												t.renderer.enabled = true;
										}
								}
						}
						ltr = ForJoin176.He4R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
								if (t.name != ForJoin176.He4R.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
						bio = false;
				}
		
		
				// Single column link.
				if (soi && Fo1D) {
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						tparent = ForJoin176.Mo1D.transform.parent;
						ltr = ForJoin176.Ho1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Ho1D.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
			
						soi = false;
				}
		
				// Group of four column links; the HdD pieces reveal transforms tagged RunD.
				if (hyd && FhD && FdD && Fs3D && Fe5D) {
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						tparent = ForJoin176.MhD.transform.parent;
						ltr = ForJoin176.HhD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.HhD.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
			
						ltr = ForJoin176.HdD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.HdD.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "RunD") {
												t.renderer.enabled = true;
										}
								}
						}
			
						ltr = ForJoin176.Hs3D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Hs3D.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
						ltr = ForJoin176.He5D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.He5D.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
			
						hyd = false;
				}
		
		
				// Single column link.
				if (cru && FuD) {
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						tparent = ForJoin176.MuD.transform.parent;
						ltr = ForJoin176.HuD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
								if (t.name != ForJoin176.HuD.transform.name) {
										t.DetachChildren ();
										t.parent = tparent; 
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
						cru = false;
				}
		
				// Single column link.
				if (roc && Fo3D) {
						count++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
			
						tparent = ForJoin176.Mo3D.transform.parent;
						ltr = ForJoin176.Ho3D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != ForJoin176.Ho3D.transform.name) {
										t.DetachChildren ();
										t.parent = tparent;
										if (t.tag == "Run") {
												t.renderer.enabled = true;
										}
								}
						}
			
						roc = false;
				}
				// music makes the finish run once, in the same call that clears the last group
				// flag.
				if (!atm && !lit && !bio && !soi && !hyd && !cru && !roc && music) {
						// Zoom, the back, coin, hint and other buttons and the BackClick handler
						// are shut off, so the solved layout cannot be changed.
						pinch = GetComponent<PinchZoom> ();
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
						// Every transform under the last joined group's parent, that parent
						// included, except one named like mid, is flattened under mid.
						ltr = tparent.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform t in ltr) {
				
								if (t.name != mid.name) {
										t.DetachChildren ();
										t.parent = mid;
								}
						}
						// The assembled layout, the board and the view are brought back to the
						// origin at size 12, a size whose pan limits are ±3.
						mid.position = new Vector3 (0, 0, mid.position.z);
						camera.orthographicSize = 12f;
						plane.position = new Vector3 (0, 0, plane.position.z);
						light.SetBool ("on", true);
			
						over = true;
			
						// levelno points at the next level index, for use by other scripts.
						levelno = Application.loadedLevel + 1;
						// Coins are awarded only when this level has not been completed before;
						// the award itself happens in Update once soldavik_demo.incr_coin is set.
						if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
								soldavik_demo.dowork = true;
						}
						// The analytics event is tagged with this scene's build index.
						FlurryManager.logEvent ("Level " + lno);
						// Selects the UserDataTable row whose user_name matches the logged-in
						// user's name.
						ParseQuery<ParseObject> query = from scores in ParseObject.GetQuery ("UserDataTable")
								where scores ["user_name"] == ParseUser.CurrentUser.Username
										select scores;
					
			
						// Totals are read before the query starts; the continuation writes these
						// captured values.
						int totalCoins = PlayerPrefs.GetInt ("coins");
						int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
						// The first matching row gets both totals, then is saved in the
						// background; nothing here waits for the save or checks its result.
						query.FirstAsync ().ContinueWith (t => {        
								ParseObject scoresParseObject = t.Result;
								scoresParseObject ["total_coin_count"] = totalCoins;
								scoresParseObject ["total_hint_used_count"] = totalHints;
								scoresParseObject.SaveAsync ();
						});
				}
		}
	
		/// <summary>
		/// A link counts as set only when three checks pass: the ForJoin176 distance is under 0.6,
		/// the hit collider has the expected name, and the aligned coordinate matches exactly, x
		/// for D links and y for R links. Groups already joined are skipped, so their flags keep
		/// their last values.
		/// </summary>
		private void JoiningFlag ()
		{
		
				//so
				if (soi) {
						// Example: distance 0.3, collider named i, and x 5 on both sides gives
						// true; x 5 against 4.99 gives false. The match relies on the whole-number
						// snapping done in ObjEnded.
						if (ForJoin176.Do1D < 0.6f && ForJoin176.Ho1D.collider.name == "i") {
								if (ForJoin176.Ho1D.collider.transform.position.x == ForJoin176.Mo1D.position.x) {
										Fo1D = true;
								} else
										Fo1D = false;
						} else {
								Fo1D = false;
						}
				}
		
				if (hyd) {
						if (ForJoin176.DhD < 0.6f && ForJoin176.HhD.collider.name == "y") {
								if (ForJoin176.HhD.collider.transform.position.x == ForJoin176.MhD.position.x) {
										FhD = true;
								} else
										FhD = false;
						} else {
								FhD = false;
						}
			
						if (ForJoin176.DdD < 0.6f && ForJoin176.HdD.collider.name == "r1") {
								if (ForJoin176.HdD.collider.transform.position.x == ForJoin176.MdD.position.x) {
										FdD = true;
								} else
										FdD = false;
						} else {
								FdD = false;
						}
			
						if (ForJoin176.Ds3D < 0.6f && ForJoin176.Hs3D.collider.name == "p2") {
								if (ForJoin176.Hs3D.collider.transform.position.x == ForJoin176.Ms3D.position.x) {
										Fs3D = true;
								} else
										Fs3D = false;
						} else {
								Fs3D = false;
						}
			
						if (ForJoin176.De5D < 0.6f && ForJoin176.He5D.collider.name == "r4") {
								if (ForJoin176.He5D.collider.transform.position.x == ForJoin176.Me5D.position.x) {
										Fe5D = true;
								} else
										Fe5D = false;
						} else {
								Fe5D = false;
						}
				}
		
				if (cru) {
						if (ForJoin176.DuD < 0.6f && ForJoin176.HuD.collider.name == "s6") {
								if (ForJoin176.HuD.collider.transform.position.x == ForJoin176.MuD.position.x) {
										FuD = true;
								} else
										FuD = false;
						} else {
								FuD = false;
						}
				}
		
				if (roc) {
						if (ForJoin176.Do3D < 0.6f && ForJoin176.Ho3D.collider.name == "c1") {
								if (ForJoin176.Ho3D.collider.transform.position.x == ForJoin176.Mo3D.position.x) {
										Fo3D = true;
								} else
										Fo3D = false;
						} else {
								Fo3D = false;
						}
				}
		//atm
				if (atm) {
						// Row links compare y, where the column links above compare x.
						if (ForJoin176.DtR < 0.6f && ForJoin176.HtR.collider.name == "m") {
								if (ForJoin176.HtR.collider.transform.position.y == ForJoin176.MtR.position.y) {
										FtR = true;
				
								} else {
										FtR = false;
								}
						} else {
								FtR = false;
						}
			
						if (ForJoin176.DpR < 0.6f && ForJoin176.HpR.collider.name == "h") {
								if (ForJoin176.HpR.collider.transform.position.y == ForJoin176.MpR.position.y) {
										FpR = true;
								} else
										FpR = false;
						} else {
								FpR = false;
						}
				}
		
		
				// Four row links of the lit group; all four must be set for it to join.
				if (lit) {
						if (ForJoin176.Dt1R < 0.6f && ForJoin176.Ht1R.collider.name == "h1") {
								if (ForJoin176.Ht1R.collider.transform.position.y == ForJoin176.Mt1R.position.y) {
										Ft1R = true;
								} else {
										Ft1R = false;
								}
						} else {
								Ft1R = false;
						}
			
						if (ForJoin176.Ds2R < 0.6f && ForJoin176.Hs2R.collider.name == "p1") {
								if (ForJoin176.Hs2R.collider.transform.position.y == ForJoin176.Ms2R.position.y) {
										Fs2R = true;
								} else {
										Fs2R = false;
								}
						} else {
								Fs2R = false;
						}
			
						if (ForJoin176.Dh2R < 0.6f && ForJoin176.Hh2R.collider.name == "e2") {
								if (ForJoin176.Hh2R.collider.transform.position.y == ForJoin176.Mh2R.position.y) {
										Fh2R = true;
								} else {
										Fh2R = false;
								}
						} else {
								Fh2R = false;
						}
			
						if (ForJoin176.Dr2R < 0.6f && ForJoin176.Hr2R.collider.name == "e3") {
								if (ForJoin176.Hr2R.collider.transform.position.y == ForJoin176.Mr2R.position.y) {
										Fr2R = true;
								} else {
										Fr2R = false;
								}
						} else {
								Fr2R = false;
						}
				}
		
				// Three row links of the bio group.
				if (bio) {
						if (ForJoin176.Di1R < 0.6f && ForJoin176.Hi1R.collider.name == "o4") {
								if (ForJoin176.Hi1R.collider.transform.position.y == ForJoin176.Mi1R.position.y) {
										Fi1R = true;
								} else
										Fi1R = false;
						} else {
								Fi1R = false;
						}
			
						if (ForJoin176.Dp3R < 0.6f && ForJoin176.Hp3R.collider.name == "h3") {
								if (ForJoin176.Hp3R.collider.transform.position.y == ForJoin176.Mp3R.position.y) {
										Fp3R = true;
								} else
										Fp3R = false;
						} else {
								Fp3R = false;
						}
			
						if (ForJoin176.De4R < 0.6f && ForJoin176.He4R.collider.name == "r3") {
								if (ForJoin176.He4R.collider.transform.position.y == ForJoin176.Me4R.position.y) {
										Fe4R = true;
								} else
										Fe4R = false;
						} else {
								Fe4R = false;
						}
				}
		}
}

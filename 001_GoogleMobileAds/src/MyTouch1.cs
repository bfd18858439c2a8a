/*
 * Runs one level of a drag-and-join puzzle. A touch or mouse press picks an object by raycast, its
 * parent transform follows the pointer with a grab offset, and on release it snaps to whole-number
 * coordinates. While a piece is dragged, each new position is added to a history, and JoiningFlag
 * sets per-pair readiness flags from ForJoin1 values, collider names and aligned coordinates. Six
 * frames after a release with no new grab, Join merges each ready pair under one parent and clears
 * that pair's static flag. When all five are cleared, it plays the completion effects, recentres
 * the scene, and writes the coin and hint totals to a Parse table.
 */
using System;
using UnityEngine;
using Parse;


public class MyTouch1 : MonoBehaviour {
	
	/// <summary>
	/// Positions of the piece being dragged, recorded in order; i is the last written slot, and
	/// both i and j go back to -1 on each new grab.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// One static flag per pair, true while that pair is still unjoined; Join clears it, and the
	/// level counts as solved once all five are false.
	/// </summary>
	public static bool ton;
	public static bool ear;
	public static bool ski;
	public static bool nos;
	public static bool eye;
	/// <summary>
	/// Readiness flags recomputed by JoiningFlag; the ton pair needs both FnR and FuR, and each
	/// other pair needs one flag.
	/// </summary>
	private bool FnR,FuR,FaR,FkR,Fo1D,FyD;
	private int i=-1,j;
	/// <summary>
	/// Stays true until the completion block in Join first runs, so that block runs only once.
	/// </summary>
	private bool music;
	private bool isdown;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	public static bool over;
	public static bool work;
	/// <summary>
	/// Counts frames after over is set; once it passes 180 the level-complete panel is animated in.
	/// </summary>
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	/// <summary>
	/// wait counts frames while w is set; a grab resets both, so Join only runs after a release
	/// that no new grab follows.
	/// </summary>
	private int wait;
	private bool w; 
	/// <summary>
	/// The connect sound plays only while count &lt; 5, so joins 1 to 4 play it and the fifth,
	/// which finishes the level, does not.
	/// </summary>
	private int w1 = 5;
	
	public AudioClip connect;
	public AudioClip success;
	
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	
	private int lno;
	private int coin;
 
	/// <summary>
	/// Caches scene objects by name, so each named object must exist in the loaded scene.
	/// </summary>
	void Start () {
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");

		
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		// The pair flags are static and keep their values across scene loads, so each level start
		// resets them here.
		ton = eye = nos = ski = ear = true;
		FnR = FuR = FaR = FkR = Fo1D = FyD = false;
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
	
	
	
	// Update is called once per frame
		void Update () {
			
			// Coins are granted once per frame in which soldavik_demo.incr_coin is set, and only if
			// this level has not been cleared before. For example, on loaded level 3 with
			// LevelCount 3, coins rise by 5 and LevelCount becomes 4, so a replay adds nothing.
			if (soldavik_demo.incr_coin) {
				
				levelno = Application.loadedLevel + 1;
				coin = PlayerPrefs.GetInt("coins");
	
				if ( PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ) {
					coin = coin + 5 ;
					PlayerPrefs.SetInt("LevelCount",levelno );
					
					PlayerPrefs.SetInt("coins", coin ); 
					PlayerPrefs.Save();
					
					level_select.go = true;
				}
				
				soldavik_demo.incr_coin = false;
			}
				
			
			// A release sets w, and Join runs on the sixth frame after it (wait goes 1..6, and 6 >
			// 5 fires).
			if ( w )
						wait++;
					
					if ( wait > 5 ){
						Join ();
						wait = 0;
						w = false;
					}
						
						if ( over )
							timer++;
						
						// About three seconds at 60 fps after completion, input is turned off
						// through work and the LevelComplete animator is switched on.
						if ( timer > 180 ) {
							
							over = false;
							work = false;
							
							level.GetComponent<Animator>().SetBool("on",true);
							
							onhit.isadd = true;
						}
						
						
			// Two or more fingers turn dragging off until every finger is lifted, so a pinch
			// gesture never moves a piece.
			int touchCount = Input.touchCount;
			if ( touchCount == 0)
				mov = true;
			if ( touchCount >= 2 ) 
				mov = false;
			
			// Input is handled only while some pair is still unjoined and work is true.
			if ( ton || ear || ski || nos || eye ) {
				if (mov && work) {
					if(touchCount == 1) {
						Touch t1 = Input.GetTouch(0);
						if (t1.phase == TouchPhase.Began) {
							
							Ray ray = Camera.main.ScreenPointToRay(t1.position);
							RaycastHit hit;
							g = null;
							if  (Physics.Raycast(ray, out hit)) {
								g = hit.collider.gameObject;
								
								// Hits on these named objects do not start a drag. g keeps its
								// value between frames, so every later phase check and the
								// mouse-up path act on the object grabbed here, and skip a touch
								// or click that hit nothing (g is null).
								if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
									t = g.transform.parent;
									i=j=-1;
									print(t.name);
									// Pieces under these parents are reassigned their own
									// position, so they never move. Other pieces are lifted to z =
									// -2 while held.
									if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
										t.position = new Vector3(t.position.x, t.position.y, t.position.z);
									else {
										t.position = new Vector3(t.position.x, t.position.y, -2f);
										ObjBegan(t);
									}
								}
							
								// A hit on the Plane drags its parent, which ScreenSizeFixer
								// clamps if that parent is named GameObject.
								if(g.name=="Plane") {
									t=g.transform.parent;
									ObjBegan(t);
								}
							}
						}
						
						
						// Moved and Stationary both call ObjMove, so a held finger keeps
						// reapplying the clamped or recorded position every frame.
						if (g != null && t1.phase == TouchPhase.Moved) {
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
									t.position = new Vector3(t.position.x, t.position.y, t.position.z);
								else {
									t.position = new Vector3(t.position.x, t.position.y, -2f);
									ObjMove(t);
								}
							}
							if(g.name=="Plane")
								ObjMove(t);
						}
						
						if(g != null && t1.phase == TouchPhase.Stationary) {
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
									t.position = new Vector3(t.position.x, t.position.y, t.position.z);
								else {
									t.position = new Vector3(t.position.x, t.position.y, -2f);
									ObjMove(t);
								}
							}
							if(g.name=="Plane")
								ObjMove(t);
						}
						
						if(g != null && t1.phase == TouchPhase.Ended) {
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
									t.position = new Vector3(t.position.x, t.position.y, t.position.z);
								else {
									t.position = new Vector3(t.position.x, t.position.y, -2f);
									ObjEnded(t);
								}
							}
							if(g.name=="Plane")
								ObjEnded(t);
							
							// Schedules Join through the wait counter.
							w = true;
						}	
					}
					
					
					// The mouse path mirrors the touch path; isdown then drives OnMouseDrag on
					// every frame until the button is released.
					if(Input.GetMouseButtonDown(0)) {
						print("mouse down");
						Ray ray =  Camera.main.ScreenPointToRay (Input.mousePosition);
						RaycastHit hit;
						g = null;
						if(Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
							
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								isdown=true;
								t = g.transform.parent;
								i=j=-1;
								print(t.name);
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
									t.position = new Vector3(t.position.x, t.position.y, t.position.z);
								else {
									t.position = new Vector3(t.position.x, t.position.y, -2f);
									ObjBeganMouse(t);	
								}
							}
							
							if(g.name=="Plane") {
								isdown=true;
								t=g.transform.parent;
								ObjBeganMouse(t);	
							}
						}
					} 
					if(Input.GetMouseButtonUp(0) && g != null) {
						print("mouse up");
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							isdown = false;
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							else {
								t.position = new Vector3(t.position.x, t.position.y, -2f);
								ObjEnded(t);
							}
						}
						if(g.name=="Plane") {
							isdown = false;
							ObjEnded(t);
						}
						w = true;
					}
				}
			}
				
				
			if (isdown) {
				OnMouseDrag ();
			}


		}

		
		/// <summary>
		/// Called from Update while isdown is set, and uses the g and t chosen at mouse-down.
		/// </summary>
		void OnMouseDrag() {
		print("OnMouseDrag");
		if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref"|| t.name == "loading")
					t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				else {
					t.position = new Vector3(t.position.x, t.position.y, -2f);
					ObjMoveMouse(t);
				}
			}
			if(g.name=="Plane")
				ObjMoveMouse(t);
		}
		
		/// <summary>
		/// Stores the gap between the piece and the cursor's world point at the piece's screen
		/// depth, so the piece keeps its grab point. For example, a piece at (2,3) clicked where
		/// the world point is (2.5,3.2) gets offset (-0.5,-0.2); moving the cursor to (4.5,3.2)
		/// places it at (4,3).
		/// </summary>
		void ObjBeganMouse(Transform t1) {
			wait = 0;
			w = false;
			
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint(scanPos);
			offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

			TempPos = t1.position;
		}
		
		/// <summary>
		/// Adds the grab offset from ObjBeganMouse to the cursor's world point at the stored depth.
		/// </summary>
		void ObjMoveMouse(Transform t1) {
			Vector3 curPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
			Vector3 curScreenPoint = Camera.main.ScreenToWorldPoint(curPosition)+offset;
			
			ScreenSizeFixer(t1, curScreenPoint);
		}
		
		/// <summary>
		/// Same as ObjBeganMouse but reads touch 0, which Update only calls when exactly one touch
		/// is present.
		/// </summary>
		void ObjBegan(Transform t1) {
			wait = 0;
			w = false;
			
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint(scanPos);
			offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

			TempPos = t1.position;
		}
		
		void ObjMove(Transform t1) {
			Vector3 curPosition = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 curScreenPoint = Camera.main.ScreenToWorldPoint(curPosition)+offset;
			
			ScreenSizeFixer(t1, curScreenPoint);
		}
		
		/// <summary>
		/// The background named GameObject is clamped to a square or box that shrinks as this
		/// camera's orthographicSize grows. For example, size 12.5 gives x and y within ±3, and
		/// size 10.5 gives x within ±4 and y within ±5. For sizes below 8 or above 15 no branch
		/// matches and the background does not move.
		/// </summary>
		void ScreenSizeFixer(Transform t1, Vector3 curPosition) {
				if (t1.name == "GameObject") {
					if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
						if (curPosition.x > 0)
							curPosition.x = 0; // right border
						if (curPosition.x < -0)
							curPosition.x = -0; // left border
						if (curPosition.y > 0)
							curPosition.y = 0; // top border
						if (curPosition.y < -0)
							curPosition.y = -0; // bottom border
						t1.position = curPosition;
					} else if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
						if (curPosition.x > 1)
							curPosition.x = 1; // right border
						if (curPosition.x < -1)
							curPosition.x = -1; // left border
						if (curPosition.y > 1)
							curPosition.y = 1; // top border
						if (curPosition.y < -1)
							curPosition.y = -1; // bottom border
						t1.position = curPosition;
					} else if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
						if (curPosition.x > 2)
							curPosition.x = 2; // right border
						if (curPosition.x < -2)
							curPosition.x = -2; // left border
						if (curPosition.y > 2)
							curPosition.y = 2; // top border
						if (curPosition.y < -2)
							curPosition.y = -2; // bottom border
						t1.position = curPosition;
						
					} else if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
						if (curPosition.x > 3)
							curPosition.x = 3; // right border
						if (curPosition.x < -3)
							curPosition.x = -3; // left border
						if (curPosition.y > 3)
							curPosition.y = 3; // top border
						if (curPosition.y < -3)
							curPosition.y = -3; // bottom border
						t1.position = curPosition;
					} else if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
						if (curPosition.x > 3)
							curPosition.x = 3; // right border
						if (curPosition.x < -3)
							curPosition.x = -3; // left border
						if (curPosition.y > 4)
							curPosition.y = 4; // top border
						if (curPosition.y < -4)
							curPosition.y = -4; // bottom border
						t1.position = curPosition;
					} else if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
						if (curPosition.x > 4)
							curPosition.x = 4; // right border
						if (curPosition.x < -4)
							curPosition.x = -4; // left border
						if (curPosition.y > 5)
							curPosition.y = 5; // top border
						if (curPosition.y < -5)
							curPosition.y = -5; // bottom border
						t1.position = curPosition;
					} else if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
						if (curPosition.x > 4)
							curPosition.x = 4; // right border
						if (curPosition.x < -4)
							curPosition.x = -4; // left border
						if (curPosition.y > 6)
							curPosition.y = 6; // top border
						if (curPosition.y < -6)
							curPosition.y = -6; // bottom border
						t1.position = curPosition;
					} else if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
						if (curPosition.x > 5)
							curPosition.x = 5; // right border
						if (curPosition.x < -5)
							curPosition.x = -5; // left border
						if (curPosition.y > 7)
							curPosition.y = 7; // top border
						if (curPosition.y < -7)
							curPosition.y = -7; // bottom border
						t1.position = curPosition;
					}
				} else {
		
					// Pieces follow the pointer without a limit.
					t1.position = curPosition;
					
					
					// While NewRay.flag is clear, the first move always records and later moves
					// record only when the position changed; j tracks the newest entry for
					// ObjEnded.
					if(!NewRay.flag) {
						if(i==-1) {
							i++;
							TempPos = t1.position;
							pos[i] = TempPos;
						}
						else {
							if(t1.position != TempPos) {
								i++;
								TempPos = t1.position;
								pos[i] = TempPos;
							}
						}
						
						
						j = i;
					}
					
					// Keeps the readiness flags current during the drag.
					JoiningFlag();
				}
		}
		
		/// <summary>
		/// Snaps the released object to rounded x and y; for example, (2.6,-1.4) becomes (3,-1).
		/// </summary>
		void ObjEnded(Transform t1) {
			
			float v = Mathf.Round(t1.position.x);
			// This local w hides the field w, so the Join scheduling flag is not changed here.
			float w = Mathf.Round(t1.position.y);
			
			// Back Game Object
			if(t1.name == "GameObject") {
				t1.position = new Vector3(v,w,t1.position.z);
			}
			
				// While NewRay.flag is set, the piece is moved back through its history, and
				// NewRay.doray is cleared on each path.
				if(t1.name != "GameObject") {
					if(NewRay.flag) {
						if(j==-1)
							t1.position = scanPos;
						else
							t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);
					}
					else
						t1.position = new Vector3(v, w, -2f);
					
					// With the flag still set, j is stepped back twice from the newest entry. For
					// example, j = 4 leaves the piece at rounded pos[2], and j = 1 or j = 0 sends
					// it back to its drag start, at z = -1.
					if(NewRay.flag) {
						if(j==-1) {
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
							NewRay.doray = false;
						}
						else {
							j--;
							// When j is 0 this makes it -1; the piece then goes to the drag start.
							t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
							
							if(NewRay.flag) {
								if(j==-1) {
									t1.position = new Vector3(scanPos.x, scanPos.y, -1);
								}
								else {
									j--;
									t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
								}	
							}
							NewRay.doray = false;
						}
					}
					else {
						// Without the flag, the piece keeps the rounded position set just above
						// and drops to z = -1.
						t1.position = new Vector3(t1.position.x, t.position.y, -1);
						NewRay.doray = false;
					}
				}           
			}
			
		/// <summary>
		/// x starts as the plane and is replaced by the parent of each pair joined in this call, so
		/// the completion block collects the parent of the last pair joined.
		/// </summary>
		void Join() {
			Transform x = plane;
			
			// Recomputes the flags against the positions ObjEnded just snapped.
			JoiningFlag();
			JoiningFlag();
			
			// Both halves of the ton pair are moved under MnR's parent.
			if (ton && FnR && FuR) {
				count++;
				if ( count < w1 ){
					audio.clip = connect;
					audio.Play ();
				}
				
				x = ForJoin1.MnR.parent;
				Transform[] t = ForJoin1.HnR.transform.GetComponentsInChildren<Transform>();
				// GetComponentsInChildren includes the root, which the name test skips. The array
				// is filled before the loop, so children freed by DetachChildren are still
				// reparented to x when their turn comes.
				foreach (Transform t1 in t) {
					if (t1.name != ForJoin1.HnR.transform.name) {
						t1.DetachChildren ();
						t1.parent = x;
						if(t1.tag == "Run")
							t1.renderer.enabled = true;
					}
				}
				
				t = ForJoin1.HuR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in t) {
					if (t1.name != ForJoin1.HuR.transform.name) {
						t1.DetachChildren ();
						t1.parent = x;
						if(t1.tag == "Run")
							t1.renderer.enabled = true;
					}
				}
				ton = false;
			}
			
			if (ear && FaR) {
				count++;
				if ( count < w1 ){
					audio.clip = connect;
					audio.Play ();
				}
				
				x = ForJoin1.MaR.parent;
				Transform[] t = ForJoin1.HaR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in t) {
					if (t1.name != ForJoin1.HaR.transform.name) {
						t1.DetachChildren ();
						t1.parent = x;
						if(t1.tag == "Run")
							t1.renderer.enabled = true;
					}
				}
				ear = false;
			}
			
			if (ski && FkR) {
				count++;
				if ( count < w1 ){
					audio.clip = connect;
					audio.Play ();
				}
				
				x = ForJoin1.MkR.parent;
				Transform[] t = ForJoin1.HkR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in t) {
					if (t1.name != ForJoin1.HkR.transform.name) {
						t1.DetachChildren ();
						t1.parent = x;
						if(t1.tag == "Run")
							t1.renderer.enabled = true;
					}
				}
				ski = false;
			}
			
			// This pair shows renderers tagged RunU, while the other pairs use Run.
			if (nos && Fo1D) {
				count++;
				if ( count < w1 ){
					audio.clip = connect;
					audio.Play ();
				}
				
				x = ForJoin1.Mo1D.parent;
				Transform[] t = ForJoin1.Ho1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in t) {
					if (t1.name != ForJoin1.Ho1D.transform.name) {
						t1.DetachChildren ();
						t1.parent = x;
						if(t1.tag == "RunU")
							t1.renderer.enabled = true;
					}
				}
				nos = false;
			}
			
			if (eye && FyD) {
				count++;
				if ( count < w1 ){
					audio.clip = connect;
					audio.Play ();
				}
				
				x = ForJoin1.MyD.parent;
				Transform[] t = ForJoin1.HyD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in t) {
					if (t1.name != ForJoin1.HyD.transform.name) {
						t1.DetachChildren ();
						t1.parent = x;
						if(t1.tag == "Run")
							t1.renderer.enabled = true;
						
					}
				}
				eye = false;
			}
			
			// Completion: pinch zoom, the back control and the hint and coin icons are turned off,
			// the success sound plays and all four particle emitters start.
			if (!ton && !ear && !ski && !nos && !eye && music) {
				
				pinch = gameObject.GetComponent<PinchZoom>();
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
				audio.Play();
				
				p.enabled = true;
				p.renderer.enabled = true;
				p1.enabled = true;
				p1.renderer.enabled = true;
				p2.enabled = true;
				p2.renderer.enabled = true;
				p3.enabled = true;
				p3.renderer.enabled = true;
				
				
				// Moves every transform under x, including x itself unless its name matches mid,
				// under mid.
				Transform[] t = x.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in t) {
					if (t1.name != mid.name) {
						t1.DetachChildren ();
						t1.parent = mid;
					}
				}
				
				mid.position = new Vector3(0,0,mid.position.z);
				// At size 12, ScreenSizeFixer limits the background to ±3 on both axes.
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
				
				light.SetBool("on",true);
				
				over = true;
				
				levelno = Application.loadedLevel + 1;
	
				// This is the same first-clear test used in Update; soldavik_demo.dowork is set only on
				// a level's first clearance.
				if ( PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ) {
					soldavik_demo.dowork = true;
				}
				
				// The event name uses the loaded level index stored in Start.
				FlurryManager.logEvent("Level "+lno);
				
				// Finds the row whose user_name matches the current Parse user, and writes the
				// coin and hint totals read here, before the query finishes.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t1 => {
                    ParseObject q1 = t1.Result;

                    q1["total_coin_count"] = totalCoins;
                    q1["total_hint_used_count"] = totalHints;
                    
                    q1.SaveAsync();
                });
				
				
			}
		}
		
		
		/// <summary>
		/// For each pair not yet joined, its flag is true only when the ForJoin1 value is below
		/// 0.6, the collider has the expected name, and one coordinate matches exactly: x for the
		/// nos and eye pairs, y for the others. The exact match works after ObjEnded rounds
		/// positions to whole numbers. Flags of pairs already joined are left as they are.
		/// </summary>
		void JoiningFlag() {
			if(nos) {
				if(ForJoin1.Do1D < 0.6) {
					if( (ForJoin1.Ho1D.collider.name=="s1")){
						if(ForJoin1.Ho1D.collider.transform.position.x == ForJoin1.Mo1D.position.x){
							Fo1D = true;						
						} else {
							Fo1D = false;
						}
					} else {
						Fo1D = false;
					}
				} else {
					Fo1D = false;
				}
			}
			
			if(eye) {
				if(ForJoin1.DyD < 0.6) {
					if( (ForJoin1.HyD.collider.name=="e1")) {
						if(ForJoin1.HyD.collider.transform.position.x == ForJoin1.MyD.position.x){
							FyD = true;
						} else {
							FyD = false;
						}
					} else {
						FyD = false;
					}
				} else {
					FyD = false;
				}
			}
			if(ton) {
				if ( ForJoin1.DnR < 0.6) {
					if((ForJoin1.HnR.collider.name=="g")) {
						if(ForJoin1.HnR.collider.transform.position.y == ForJoin1.MnR.position.y){
							FnR = true;						
						} else {
							FnR = false;
						}
					} else {
						FnR = false;
					}
				} else {
					FnR = false;
				}
				
				if ( ForJoin1.DuR < 0.6) {
					if((ForJoin1.HuR.collider.name=="e")) {
						if(ForJoin1.HuR.collider.transform.position.y == ForJoin1.MuR.position.y){
							FuR = true;						
						} else {
							FuR = false;
						}
					} else {
						FuR = false;
					}
				} else {
					FuR = false;
				}
			}
			
			if(ear) {
				if(ForJoin1.DaR < 0.6) {
					if((ForJoin1.HaR.collider.name=="r")) {
						if(ForJoin1.HaR.collider.transform.position.y == ForJoin1.MaR.position.y){
							FaR = true;						
						} else {
							FaR = false;
						}
					} else {
						FaR = false;
					}
				} else {
					FaR = false;
				}
			}
			
			if(ski) {
				if(ForJoin1.DkR < 0.6) {
					if((ForJoin1.HkR.collider.name=="i")) {
						if(ForJoin1.HkR.collider.transform.position.y == ForJoin1.MkR.position.y){
							FkR = true;						
						} else {
							FkR = false;
						}
					} else {
						FkR = false;
					}
				} else {
					FkR = false;
				}
			}
		}
		
}

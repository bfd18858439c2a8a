/*
 * Runs a drag-and-join puzzle scene. Single-finger touches raycast to pick a piece or the board,
 * drag it under the finger, and snap it to whole-unit positions on release. While a piece moves,
 * JoiningFlag sets per-link flags from values and hit objects exposed by ForJoin117. Six frames
 * after a release, Join reparents each group whose links are all set under its anchor's parent and
 * clears that group's static flag. Once all seven groups are joined, Join plays the finish
 * effects, sends totals to a Parse row and sets over, and 180 frames later Update shows the
 * level-complete animator.
 */
using UnityEngine;
using Parse;

public class MyTouch117 : MonoBehaviour
{
		/// <summary>
		/// One flag per joinable group. Each is true until Join merges that group, then false for
		/// the rest of the scene. Start sets them back to true because static fields keep their
		/// values when the scene is reloaded.
		/// </summary>
		public static bool inc, pre, pal, sal, can, mol, ton;
		/// <summary>
		/// Per-link readiness flags. JoiningFlag recomputes them while their group is still
		/// pending, and Join needs every link of a group set before merging it.
		/// </summary>
		bool FnR = false, Fi1R = false, Fe1R = false, Fo1R = false, Fl3R = false, FlD = false, FcD = false, Fi2D = false, Fn1D = false, Fo2D = false;
		int j;
		/// <summary>
		/// i indexes the newest entry written into pos during a drag (-1 means none yet). w1 caps
		/// how many joins play the connect clip.
		/// </summary>
		int i = -1, w1 = 7;
		bool music = true;
		bool isdown;
		Vector3 scanPos, offset, screenPoint;
		Vector3 TempPos, q;
		Vector3 Border;
		/// <summary>
		/// Positions a piece passed through while dragged. ObjEnded walks back through them via j
		/// to find an earlier grid cell when a release is rejected.
		/// </summary>
		Vector3[] pos = new Vector3[5000];
		float l;
		Transform t;
		bool mov;
		ParticleEmitter p, p1, p2, p3;
		Transform level, plane;
		PinchZoom pinch;
		GameObject g;
		float dist;
		/// <summary>
		/// over starts the frame timer toward the level-complete screen. work gates all touch
		/// handling and is cleared once that screen is shown.
		/// </summary>
		public static bool over = false, work = false;
		int timer;
		Animator light;
		public Transform mid;
		public static int levelno = 0;
		int count = 0;
		int wait = 0;
		bool w = false;
		public AudioClip connect, success;
		GameObject back, hcoin;
		GameObject bulb;
		GameObject rajmudra;
		int lno;
		int coin;
		/// <summary>
		/// Finds scene objects by name, so the scene must contain each named object or the
		/// GetComponent chains fail. It then resets every group and link flag, hides the four
		/// end-of-level emitters and turns the light off. Setting work true is what lets Update
		/// accept touches.
		/// </summary>
		void Start()
		{
				back = GameObject.Find ("previous");
				hcoin = GameObject.Find ("hcoin");
				bulb = GameObject.Find ("bulb");
				rajmudra = GameObject.Find ("hrajmudra");
				level = GameObject.Find ("LevelComplete").GetComponent <Transform> ();
				plane = GameObject.Find ("GameObject").GetComponent <Transform> ();
				p = GameObject.Find ("sha_end").GetComponent <ParticleEmitter> ();
				p1 = GameObject.Find ("de_end").GetComponent <ParticleEmitter> ();
				p2 = GameObject.Find ("ko_end").GetComponent <ParticleEmitter> ();
				p3 = GameObject.Find ("bda_end").GetComponent <ParticleEmitter> ();
				light = GameObject.Find ("Blob Light Projector").GetComponent <Animator> ();
				ton = mol = can = sal = pal = pre = inc = true;
				FnR = Fi1R = Fe1R = Fo1R = Fl3R = FlD = FcD = Fi2D = Fn1D = Fo2D = false;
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
		void Update()
		{
			// The coin award is applied on the frame after soldavik_demo raises incr_coin. It gives +5
			// coins and sets LevelCount to this scene index + 1, only when LevelCount is still at
			// or below the current index, so repeats award nothing.
			if(soldavik_demo.incr_coin){
				levelno = Application.loadedLevel+1;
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
			// w is raised on touch release. Join runs on the sixth frame afterwards: wait counts
			// 1..6, and the check needs wait > 5.
			if(w){
				wait++;
			}
			if(wait>5){
				Join ();
				wait = 0;
				w = false;
			}
			// over is set by Join at completion. After 180 counted frames input is disabled and
			// the level-complete animator is switched on. The block repeats every later frame
			// because timer is never reset here.
			if (over) {
				timer++;
			}
			if(timer>180){
				over = false;
				work = false;
				level.GetComponent <Animator> ().SetBool ("on", true);
				onhit.isadd=true;
			}
			// Two or more fingers clear mov, and it stays cleared until every finger is lifted. A
			// pinch that ends with one finger still down therefore does not turn into a drag.
			int n = Input.touchCount;
			if (n == 0) {
					mov = true;
			}
			if (n >= 2) {
					mov = false;
			}
			// Once all seven groups are joined, touch input is ignored entirely.
			if (!inc && !pre && !pal && !sal && !can && !mol && !ton) {
			
			}
			else if (mov && work && n == 1) {
			
					Touch t1 = Input.GetTouch (0);
					if (t1.phase == TouchPhase.Began) {
					
							// Hits on the board surface ("Plane") and on the listed button/border
							// objects are excluded from piece dragging. For other hits, the hit
							// object's parent is what moves.
							Ray ray = Camera.main.ScreenPointToRay (t1.position);
							RaycastHit hit;
							g = null;
							if (Physics.Raycast (ray, out hit)) {
									g = hit.collider.gameObject;
									if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
										t = g.transform.parent;
										// i and j reset so a new drag starts with an empty
										// position history.
										i = j = -1;
										print (t.name);
										// Parents that are UI panels keep their position (the
										// assignment is a no-op). Any other parent is lifted to z
										// = -2 and its grab offset recorded.
										if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
												t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
										} else {
														t.position = new Vector3 (t.position.x, t.position.y, -2f);
														ObjBegan (t);
										}
									}
									// Touching the board drags its parent; ObjMove clamps that
									// parent by zoom level when it is named "GameObject".
									if (g.name == "Plane") {
										t = g.transform.parent;
										ObjBegan (t);
									}
							}
					}
			
					// The Moved, Stationary and Ended branches reuse the g and t picked at Began.
					// If the Began hit nothing, g is null and they do nothing.
					if (g != null && t1.phase == TouchPhase.Moved) {
			
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint" || t.name == "ref" ||t.name == "loading") {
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
			
					if (g != null && t1.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint" || t.name == "ref" ||t.name == "loading") {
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
					if (g != null && t1.phase == TouchPhase.Ended) {
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {			
									if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint" || t.name == "ref" ||t.name == "loading") {
											t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									} else {
										t.position = new Vector3 (t.position.x, t.position.y, -2f);
										ObjEnded (t);
									}
							}
							if (g.name == "Plane") {
								ObjEnded (t);
							}
						// Set on every release, even when the touch hit nothing, so a Join pass
						// follows every release.
						w = true;
				}
			}
		}
		/// <summary>
		/// Stores the drag start (scanPos and TempPos), the object's screen depth and the
		/// world-space gap between object and finger. ObjMove adds that gap back, so the piece
		/// keeps the point where it was grabbed instead of jumping its centre under the finger.
		/// </summary>
		void ObjBegan(Transform t1)
		{
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);
			offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
			TempPos = t1.position; 
		}
			
		void ObjMove(Transform t1)
		{
			// Reuses the depth captured in ObjBegan so the finger maps onto the plane the object
			// started on.
			Vector3 CurrentTouch = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
			Vector3 Currentpos = Camera.main.ScreenToWorldPoint (CurrentTouch) + offset;
			// The object named "GameObject" is panned within a box that grows as the camera zooms
			// in. For example, at orthographicSize 12.5 the limits are ±3 on both axes, so (4.2,
			// -5) becomes (3, -3). At sizes outside 8..15 no band matches and the object does not
			// move.
			if (t1.name == "GameObject") {
					if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
							if (Currentpos.x > 0)
									Currentpos.x = 0;
							if (Currentpos.x < -0)
									Currentpos.x = -0;
							if (Currentpos.y > 0)
									Currentpos.y = 0;
							if (Currentpos.y < -0)
									Currentpos.y = -0;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
							if (Currentpos.x > 1)
									Currentpos.x = 1;
							if (Currentpos.x < -1)
									Currentpos.x = -1;
							if (Currentpos.y > 1)
									Currentpos.y = 1;
							if (Currentpos.y < -1)
									Currentpos.y = -1;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
							if (Currentpos.x > 2)
									Currentpos.x = 2;
							if (Currentpos.x < -2)
									Currentpos.x = -2;
							if (Currentpos.y > 2)
									Currentpos.y = 2;
							if (Currentpos.y < -2)
									Currentpos.y = -2;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
							if (Currentpos.x > 3)
									Currentpos.x = 3;
							if (Currentpos.x < -3)
									Currentpos.x = -3;
							if (Currentpos.y > 3)
									Currentpos.y = 3;
							if (Currentpos.y < -3)
									Currentpos.y = -3;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
							if (Currentpos.x > 3)
									Currentpos.x = 3;
							if (Currentpos.x < -3)
									Currentpos.x = -3;
							if (Currentpos.y > 4)
									Currentpos.y = 4;
							if (Currentpos.y < -4)
									Currentpos.y = -4;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
							if (Currentpos.x > 4)
									Currentpos.x = 4;
							if (Currentpos.x < -4)
									Currentpos.x = -4;
							if (Currentpos.y > 5)
									Currentpos.y = 5;
							if (Currentpos.y < -5)
									Currentpos.y = -5;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
							if (Currentpos.x > 4)
									Currentpos.x = 4;
							if (Currentpos.x < -4)
									Currentpos.x = -4;
							if (Currentpos.y > 6)
									Currentpos.y = 6;
							if (Currentpos.y < -6)
									Currentpos.y = -6;
							t1.position = Currentpos;
			
					}
					if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
							if (Currentpos.x > 5)
									Currentpos.x = 5;
							if (Currentpos.x < -5)
									Currentpos.x = -5;
							if (Currentpos.y > 7)
									Currentpos.y = 7;
							if (Currentpos.y < -7)
									Currentpos.y = -7;
							t1.position = Currentpos;
			
					}
			} else {
			
					// Pieces follow the finger freely. While NewRay.flag is clear, each new
					// distinct position is appended to pos, so the history only holds spots where
					// the flag was not raised.
					t1.position = Currentpos;
					if (!NewRay.flag) {
					if (i == -1) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					} else if (t1.position != TempPos) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
					// j tracks the newest recorded entry, giving ObjEnded a starting point for
					// rewinding.
					j = i;
				}
				// Link flags are refreshed during the drag, so Join sees the latest placement when
				// it runs after release.
				JoiningFlag ();
			}
			
		}
		void ObjEnded(Transform t1)
		{
				// Rounds to whole units. For example, a release at (2.6, -1.4) snaps to (3, -1).
				float x = Mathf.Round (t1.position.x);
				float y = Mathf.Round (t1.position.y);
				if (t1.name == "GameObject") {
						t1.position = new Vector3 (x, y, t1.position.z);
				}
				
				 if (t1.name != "GameObject") {
				// If NewRay.flag is set on release, the piece goes to the newest recorded spot,
				// rounded. If nothing was recorded, it goes back to its starting position;
				// otherwise it snaps where it was dropped.
				if (NewRay.flag) {
					if (j == -1) {
						t1.position = TempPos;
					} else {
						t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
					}
				} else {
					t1.position = new Vector3 ((float)(x), (float)(y), -2f);
				}
						// This second pass settles the piece at z = -1 and clears NewRay.doray on
						// every path. It also moves it back through pos when the flag is set. For
						// example, with pos = {(1.2,0.8), (2.4,1.1)} and j = 1, the first step
						// puts it at (1,1,-1). If the flag is still set, j drops to -1 and it
						// returns to scanPos.
						if (NewRay.flag ) {
							if (j == -1) {
								t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
								NewRay.doray = false;
							} else {
								// Steps back one recorded position, then possibly a second, so a
								// piece released onto an occupied spot returns to an earlier grid
								// cell. When j reaches -1, on either step, it goes back to where the
								// drag began.
								j = j - 1;
								t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
								if (NewRay.flag ) {
									if (j == -1) {
										t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
									} else {
										j = j - 1;
										t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
									}
								}
								 NewRay.doray = false;
							}
						} else {
								// The flag is clear, so the rounded x,y from above are kept and
								// the piece is set down at z = -1.
								t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
								 NewRay.doray = false;
						}
			}
	}
	void Join()
	{
			// target stays plane unless a group joins in this call. In that case it becomes the
			// parent of the last joined group's anchor, and the completion block gathers that
			// object's children.
			Transform target = plane;
			JoiningFlag ();
			JoiningFlag ();
			Transform[] pt;
			// A group merges only when its pending flag and all its link flags are true. Every
			// transform under the H object, except the root itself (matched by name), is detached
			// from its own children and reparented onto the anchor's parent. Children tagged "Run"
			// are made visible, and clearing the group flag stops it merging twice.
			if (inc && FnR && Fi1R) {
				count++;
				// With w1 = 7, the connect clip plays for the first six joins only.
				if(count<w1){
					audio.clip = connect;
				audio.Play ();}
					target = ForJoin117.MnR.parent;
					pt = ForJoin117.HnR.transform.GetComponentsInChildren<Transform>();
					foreach (Transform t1 in pt) {
					if (t1.name != ForJoin117.HnR.transform.name) {
						t1.DetachChildren ();
						t1.parent = target;
						if (t1.tag == "Run") {
							t1.renderer.enabled = true;
						}
					}
					}
				pt = ForJoin117.Hi1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in pt) {
					if (t1.name != ForJoin117.Hi1R.transform.name) {
						t1.DetachChildren ();
						t1.parent = target;
						if (t1.tag == "Run") {
							t1.renderer.enabled = true;
						}
					}
				}
					inc = false;
			}
			if (pre && Fe1R && Fo1R) {
				count++;
				if(count<w1){
					audio.clip = connect;
				audio.Play ();}
					target = ForJoin117.Me1R.parent;
					pt = ForJoin117.He1R.transform.GetComponentsInChildren<Transform>();
					foreach (Transform t1 in pt) {
						if (t1.name != ForJoin117.He1R.transform.name) {
							t1.DetachChildren ();
							t1.parent = target;
							if (t1.tag == "Run") {
								t1.renderer.enabled = true;
							}
						}
					}
				pt = ForJoin117.Ho1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in pt) {
					if (t1.name != ForJoin117.Ho1R.transform.name) {
						t1.DetachChildren ();
						t1.parent = target;
						if (t1.tag == "Run") {
							t1.renderer.enabled = true;
						}
					}
				}
					pre = false;
			}
			if (pal && Fl3R) {
				count++;
				if(count<w1){
					audio.clip = connect;
				audio.Play ();}
					target = ForJoin117.Ml3R.parent;
					pt = ForJoin117.Hl3R.transform.GetComponentsInChildren<Transform>();
					foreach (Transform t1 in pt) {
						if (t1.name != ForJoin117.Hl3R.transform.name) {
							t1.DetachChildren ();
							t1.parent = target;
							if (t1.tag == "Run") {
								t1.renderer.enabled = true;
							}
						}
					}
					pal = false;
			}
		if (sal && FlD) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play ();}
				target = ForJoin117.MlD.parent;
				pt = ForJoin117.HlD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in pt) {
					if (t1.name != ForJoin117.HlD.transform.name) {
						t1.DetachChildren ();
						t1.parent = target;
						if (t1.tag == "Run") {
							t1.renderer.enabled = true;
						}
					}
				}
				sal = false;
			}
			if (can && FcD && Fi2D) {
				count++;
				if(count<w1){
					audio.clip = connect;
				audio.Play ();}
					target = ForJoin117.McD.parent;
					pt = ForJoin117.HcD.transform.GetComponentsInChildren<Transform>();
					foreach (Transform t1 in pt) {
						if (t1.name != ForJoin117.HcD.transform.name) {
							t1.DetachChildren ();
							t1.parent = target;
							if (t1.tag == "Run") {
								t1.renderer.enabled = true;
							}
						}
					}
				pt = ForJoin117.Hi2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform t1 in pt) {
					if (t1.name != ForJoin117.Hi2D.transform.name) {
						t1.DetachChildren ();
						t1.parent = target;
						if (t1.tag == "Run") {
							t1.renderer.enabled = true;
						}
					}
				}
					can = false;
			}
			if (mol && Fo2D) {
				count++;
				if(count<w1){
					audio.clip = connect;
				audio.Play ();}
					target = ForJoin117.Mo2D.parent;
					pt = ForJoin117.Ho2D.transform.GetComponentsInChildren<Transform>();
					foreach (Transform t1 in pt) {
						if (t1.name != ForJoin117.Ho2D.transform.name) {
							t1.DetachChildren ();
							t1.parent = target;
							if (t1.tag == "Run") {
								t1.renderer.enabled = true;
							}
						}
					}
					mol = false;
			}
			if (ton && Fn1D) {
				count++;
				if(count<w1){
					audio.clip = connect;
				audio.Play ();}
					target = ForJoin117.Mn1D.parent;
					pt = ForJoin117.Hn1D.transform.GetComponentsInChildren<Transform>();
					foreach (Transform t1 in pt) {
						if (t1.name != ForJoin117.Hn1D.transform.name) {
							t1.DetachChildren ();
							t1.parent = target;
							if (t1.tag == "Run") {
								t1.renderer.enabled = true;
							}
						}
					}
					ton = false;
			}
			// music is cleared inside, so the completion sequence runs once even though Join keeps
			// being called after later releases.
			if (!inc && !pre && !pal && !sal && !can && !mol && !ton && music) {
					// Pinch zoom, the back button and the hint/coin UI are disabled, so the
					// finished layout cannot be zoomed or navigated away from before the
					// level-complete screen.
					pinch = GetComponent <PinchZoom> ();
					pinch.enabled = false;
					music = false;
			    back.renderer.enabled = false;
	            back.collider.enabled=false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled=false;
				gameObject.GetComponent <BackClick>().enabled=false;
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
					// Everything under target is moved under mid, and then the whole group, the
					// board and the zoom are reset to centred, fixed values. The finished layout
					// is therefore shown the same way whatever the player's last pan and zoom.
					pt = target.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in pt) {
						if (t1.name != mid.name) {
							t1.DetachChildren ();
							t1.parent = mid;
						}
					}
					mid.position = new Vector3 (0, 0, mid.position.z);
					camera.orthographicSize = 12;
					plane.position = new Vector3 (0, 0, plane.position.z);
			
					light.SetBool ("on", true);
			
					over = true;
					levelno = Application.loadedLevel+1;
					// dowork is raised only when this level has not been credited before
					// (LevelCount at or below this scene index). The coin award itself happens in
					// Update.
					if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
							soldavik_demo.dowork = true;
					}
					FlurryManager.logEvent ("Level "+lno);
				// Looks up the first UserDataTable row whose user_name matches the logged-in user
				// and writes the current coin and hint totals into it. The totals are read here,
				// before the asynchronous query. Inside the continuation, t is the finished query
				// task, not the dragged Transform field.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync().ContinueWith(t => {
						ParseObject user = t.Result;
						user["total_coin_count"]=totalCoins;
						user["total_hint_used_count"]=totalHints;
						user.SaveAsync ();
				});
			}
	}
	/// <summary>
	/// Each pending group's links are recomputed on every call. A link is set only when the
	/// ForJoin117 value is below 0.6, the hit collider has the expected name, and its position
	/// matches the anchor's exactly on one axis: x for the D-suffixed links, y for the R-suffixed
	/// ones. A link can also fall back to false if the pieces move apart before Join runs.
	/// </summary>
	void JoiningFlag()
	{
		if (sal) {
				if (ForJoin117.DlD < 0.6 && ForJoin117.HlD.collider.name == "i" && ForJoin117.HlD.collider.transform.position.x == ForJoin117.MlD.position.x) {
						FlD = true; 
				} else {
						FlD = false;
				}
			}
			if (can ) {
			if (ForJoin117.DcD < 0.6 && ForJoin117.HcD.collider.name == "a2" && ForJoin117.HcD.collider.transform.position.x == ForJoin117.McD.position.x) {
						FcD = true;
				} else {
						FcD = false;
				}
			if (ForJoin117.Di2D < 0.6 && ForJoin117.Hi2D.collider.name == "n3" && ForJoin117.Hi2D.collider.transform.position.x == ForJoin117.Mi2D.position.x) {
						Fi2D = true;
				} else {
						Fi2D = false;
				}
			}
			if (mol) {
					if (ForJoin117.Do2D < 0.6 && ForJoin117.Ho2D.collider.name == "l2" && ForJoin117.Ho2D.collider.transform.position.x == ForJoin117.Mo2D.position.x) {
						Fo2D = true;
				} else {
						Fo2D = false;
				}
			}
			if (ton ) {
					if (ForJoin117.Dn1D < 0.6 && ForJoin117.Hn1D.collider.name == "g" && ForJoin117.Hn1D.collider.transform.position.x == ForJoin117.Mn1D.position.x) {
							Fn1D = true;
				} else {
							Fn1D = false;
				}
			}
			if (inc ) {
					if (ForJoin117.DnR < 0.6 && ForJoin117.HnR.collider.name == "c" && ForJoin117.HnR.collider.transform.position.y == ForJoin117.MnR.position.y) {
							FnR = true;
				} else {
							FnR = false;
				}
				if (ForJoin117.Di1R < 0.6 && ForJoin117.Hi1R.collider.name == "s1" && ForJoin117.Hi1R.collider.transform.position.y == ForJoin117.Mi1R.position.y) {
							Fi1R = true;
				} else {
							Fi1R = false;
				}
			}
			if (pre ) {
					if (ForJoin117.De1R < 0.6 && ForJoin117.He1R.collider.name == "m" && ForJoin117.He1R.collider.transform.position.y == ForJoin117.Me1R.position.y) {
							Fe1R = true;
				} else {
							Fe1R = false;
				}
					if (ForJoin117.Do1R < 0.6 && ForJoin117.Ho1R.collider.name == "l1" && ForJoin117.Ho1R.collider.transform.position.y == ForJoin117.Mo1R.position.y) {
							Fo1R = true;
				} else {
							Fo1R = false;
				}
			}
			if (pal ) {
					if (ForJoin117.Dl3R < 0.6 && ForJoin117.Hl3R.collider.name == "a5" && ForJoin117.Hl3R.collider.transform.position.y == ForJoin117.Ml3R.position.y) {
							Fl3R = true;
				} else {
							Fl3R = false;
				}
			}
	}
 }

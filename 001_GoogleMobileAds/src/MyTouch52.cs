/*
 * Lets one finger drag scene objects by their parent transform or pan the background, records the
 * path a dragged object takes, snaps it on release, and attaches groups of objects once they line
 * up. Update drives it: a touch start raycasts and picks the hit object's parent, ObjBegan stores
 * a grab offset, ObjMove follows the finger (clamping the pan by camera zoom or recording the path
 * in pos), and ObjEnded rounds the final position. Each release sets w, and a few frames later
 * Update calls Join, which refreshes the part flags through JoiningFlag and reparents every group
 * whose flags are all true. When all seven static group flags are false, Join runs a one-time
 * completion sequence and sets over, and Update shows the LevelComplete animator 180 frames later.
 * The static flags are shared with other scripts and are reset in Start.
 */
using UnityEngine;
using Parse;

public class MyTouch52 : MonoBehaviour
{
		/// <summary>
		/// Group flags: each stays true until Join attaches that group, then goes false for good.
		/// Once all seven are false, Update stops dragging and Join runs the completion block.
		/// </summary>
		public static bool sun, ply, ste, rub, vin, pla, gla;
		/// <summary>
		/// Part flags set by JoiningFlag. A group joins only when all of its flags are true: sun
		/// needs Fu1R, FmR and FcR; ply needs Fl1R and FwR; ste needs FtR; rub needs Fu1D and Fb1D;
		/// vin needs Fn1D; pla needs FlD and Fs1D; gla needs Fl2D.
		/// </summary>
		bool Fu1R, FmR, FcR, Fl1R, FwR, FtR, Fu1D, Fb1D, Fn1D, FlD, Fs1D, Fl2D;
		int j;
		/// <summary>
		/// Lets the completion block in Join run once; it is cleared there.
		/// </summary>
		bool music;
		bool isdown = false;
		Vector3 scanPos;
		Vector3 offset;
		Vector3 screenPoint;
		Vector3 TempPos, q;
		Vector3 Border;
		float l;
		/// <summary>
		/// i is the index of the last entry written to pos, and -1 means nothing has been recorded
		/// yet. w1 limits the connect sound: a join plays it only while count &lt; 7.
		/// </summary>
		int i = -1, w1 = 7;
		Transform t;
		/// <summary>
		/// Cleared once two or more fingers are down and set again only when no finger remains, so
		/// a pinch that ends with one finger still down does not turn into a drag.
		/// </summary>
		bool mov;
		ParticleEmitter p, p1, p2, p3;
		/// <summary>
		/// Path of the current drag, indexed by i; i goes back to -1 at each new touch, so entries
		/// from earlier drags are overwritten.
		/// </summary>
		Vector3[] pos = new Vector3[5000];
		Transform level;
		Transform plane;
		PinchZoom pinch;
		GameObject g;
		float dist;
		/// <summary>
		/// over starts the frame timer in Update. work gates dragging and goes false once the
		/// LevelComplete animator is switched on.
		/// </summary>
		public static bool over, work;
		int timer;
		Animator light;
		public Transform mid;
		public static int levelno;
		/// <summary>
		/// count is the number of groups joined so far; wait counts frames after a release until
		/// Join runs.
		/// </summary>
		int count, wait;
		bool w;
		public AudioClip connect;
		public AudioClip success;
		GameObject back, hcoin, bulb, rajmudra;
		int lno;
		int coin;

		// Use this for initialization
		void Start ()
		{
				// Each lookup uses an exact scene object name. GetComponent on a lookup that found
				// nothing would throw here, so these names must match the scene.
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
				// Every group starts unjoined and every part flag starts false, so nothing joins
				// before JoiningFlag has run.
				gla = pla = vin = rub = ste = ply = sun = true;
				Fu1R = FmR = FcR = Fl1R = FwR = FtR = Fu1D = Fb1D = Fn1D = FlD = Fs1D = Fl2D = false;
				music = true;
				// Scene index, used later to name the analytics event.
				lno = Application.loadedLevel;
				print (lno);
				// The four emitters stay off and invisible until the completion block in Join
				// turns them on.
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
				// soldavik_demo.incr_coin is a one-shot request from another script, so it is cleared
				// at the end whether or not coins were awarded.
				if (soldavik_demo.incr_coin == true) {
						// Example: in scene 3, levelno is 4. If the stored LevelCount is 3 or
						// less, coins rise by 5 and LevelCount becomes 4. A later replay of scene
						// 3 then sees 4 > 3 and awards nothing.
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
				// w is set on the frame a touch ends. wait only counts from the next frame, so
				// wait > 5 holds on the sixth frame after the release, and Join runs then.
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
				// timer stops at 181 because over is cleared, but it is never reset, so this block
				// runs again on every later frame with the same values.
				if (timer > 180) {
						over = false;
						work = false;
						level.GetComponent<Animator> ().SetBool ("on", true);
						onhit.isadd = true;
				}
		
				//mobile code
		
				int numOfTouches = Input.touchCount;
		
				// mov is cleared on any multi-touch and restored only when the screen is clear
				// (see the mov field).
				if (numOfTouches == 0)
						mov = true;
		
				if (numOfTouches >= 2)
						mov = false;
		
				// With every group joined there is nothing left to drag, so touches are ignored.
				if (!sun && !ply && !ste && !rub && !vin && !pla && !gla) {
						//nothing to move
				} else {
						if (mov && work) {
								if (numOfTouches == 1) {
								
										// Only the first touch is read; other fingers have already
										// cleared mov.
										Touch touch = Input.GetTouch (0);
								
										if (touch.phase == TouchPhase.Began) {
												Ray ray = Camera.main.ScreenPointToRay (touch.position);
												RaycastHit hit;
												// g is cleared on every touch start, so a touch that
												// hits no collider leaves g null and its later
												// phases do nothing.
												g = null;
												if (Physics.Raycast (ray, out hit)) {
														g = hit.collider.gameObject;
														// The plane and the listed UI collider names are
														// never dragged this way. For any other hit, the
														// parent transform is what moves.
														if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
																t = g.transform.parent;
																// Restarts the path record for this drag: i = -1
																// makes ObjMove write pos[0] first.
																i = j = -1;//set count again to zero
																print (t.name as string);
																// Parents with these names are left in place; the
																// assignment writes back the same position. ObjBegan
																// is not called for them.
																if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
																		|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
																		t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
																} else {
																		// Brings the dragged parent to z = -2 while it is
																		// held; ObjEnded later puts it at z = -1.
																		t.position = new Vector3 (t.position.x, t.position.y, -2);
																		ObjBegan (t);//check for begining code
																}
														}
														// Touching the plane pans its parent. ObjMove clamps
														// this pan when that parent is named GameObject.
														if (g.name == "Plane") {
																t = g.transform.parent;
																ObjBegan (t);//check for begining code
														}
												}
										}
								
										// Moved and Stationary both call ObjMove, so the position,
										// path and part flags keep updating while the finger is
										// held still.
										if (g != null && touch.phase == TouchPhase.Moved) {
												if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
														if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
																|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
																t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
														} else {
																t.position = new Vector3 (t.position.x, t.position.y, -2);
																ObjMove (t);//check for move code
														}
												}
												if (g.name == "Plane") {
														ObjMove (t);//check for move code
												}
										}
								
										if (g != null && touch.phase == TouchPhase.Stationary) {
												if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
														if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
																|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
																t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
														} else {
																t.position = new Vector3 (t.position.x, t.position.y, -2);
																ObjMove (t);//check for move code
														}
												}
												if (g.name == "Plane") {
														ObjMove (t);//check for move code
												}
										}
								
										// ObjEnded snaps the object. w is set for any touch that
										// began on a collider, even an excluded one, so every such
										// release schedules Join.
										if (g != null && touch.phase == TouchPhase.Ended) {
												if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
														if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
																|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
																t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
														} else {
																t.position = new Vector3 (t.position.x, t.position.y, -2);
																ObjEnded (t);//check for end code
														}
												}
												if (g.name == "Plane") {
														ObjEnded (t);//check for end code
												}
												w = true;
										}
								}
						}
				}
		}
		//Begining Code
		void ObjBegan (Transform t1)
		{
				// Stores the start position in scanPos; ObjEnded returns the object here when the
				// path is used up.
				scanPos=(Vector3)t1.position;
				screenPoint = Camera.main.WorldToScreenPoint (scanPos);//get into the world point
				// The offset is the object position minus the world point under the finger, taken
				// at the object's screen depth. Example: object at (2,3) and finger at (1.5,3.2)
				// give offset (0.5,-0.2,0), so the object does not jump to the finger.
				offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
				TempPos = t1.position;
		}
		//Movement code
		void ObjMove (Transform t1)
		{
				// Uses the screen depth stored in ObjBegan, so ObjMove must follow an ObjBegan for
				// the same object. This local p hides the emitter field p.
				Vector3 p = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
				Vector3 objPos = Camera.main.ScreenToWorldPoint (p) + offset;
				// The pan is clamped by this camera's orthographic size; a smaller size allows a
				// wider range. Example: size 12.5 falls in [12,13), so a target of (5,-1) becomes
				// (3,-1). Sizes in (14.4,15] clamp to 0, which blocks panning. Below 8 or above 15
				// no band matches and the position is left unchanged.
				if (t1.name == "GameObject") {
						if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f) {
								if (objPos.x > 0) {
										objPos.x = 0;
								}
								if (objPos.x < -0) {
										objPos.x = -0;
								}
								if (objPos.y > 0) {
										objPos.y = 0;
								}
								if (objPos.y < -0) {
										objPos.y = -0;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
								if (objPos.x > 1) {
										objPos.x = 1;
								}
								if (objPos.x < -1) {
										objPos.x = -1;
								}
								if (objPos.y > 1) {
										objPos.y = 1;
								}
								if (objPos.y < -1) {
										objPos.y = -1;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
								if (objPos.x > 2) {
										objPos.x = 2;
								}
								if (objPos.x < -2) {
										objPos.x = -2;
								}
								if (objPos.y > 2) {
										objPos.y = 2;
								}
								if (objPos.y < -2) {
										objPos.y = -2;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
								if (objPos.x > 3) {
										objPos.x = 3;
								}
								if (objPos.x < -3) {
										objPos.x = -3;
								}
								if (objPos.y > 3) {
										objPos.y = 3;
								}
								if (objPos.y < -3) {
										objPos.y = -3;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
								if (objPos.x > 3) {
										objPos.x = 3;
								}
								if (objPos.x < -3) {
										objPos.x = -3;
								}
								if (objPos.y > 4) {
										objPos.y = 4;
								}
								if (objPos.y < -4) {
										objPos.y = -4;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
								if (objPos.x > 4) {
										objPos.x = 4;
								}
								if (objPos.x < -4) {
										objPos.x = -4;
								}
								if (objPos.y > 5) {
										objPos.y = 5;
								}
								if (objPos.y < -5) {
										objPos.y = -5;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
								if (objPos.x > 4) {
										objPos.x = 4;
								}
								if (objPos.x < -4) {
										objPos.x = -4;
								}
								if (objPos.y > 6) {
										objPos.y = 6;
								}
								if (objPos.y < -6) {
										objPos.y = -6;
								}
								t1.position = objPos;
						}
						if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
								if (objPos.x > 5) {
										objPos.x = 5;
								}
								if (objPos.x < -5) {
										objPos.x = -5;
								}
								if (objPos.y > 7) {
										objPos.y = 7;
								}
								if (objPos.y < -7) {
										objPos.y = -7;
								}
								t1.position = objPos;
						}
				} else {
						//move the validated object only so it can easily be placed on the appropriate location
						t1.position = objPos;//move the object where the mouse is
				 
		//code for joining the point where your mouse moves and path enabling you to make your path according to your choice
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
								j = i;
						}
						// Part flags are refreshed on every move frame, not only on release.
						JoiningFlag ();//for joining
				}
		
		}
		//end point code
		void ObjEnded (Transform t1)
		{
				// Rounding gives whole-unit positions, which the exact coordinate comparisons in
				// JoiningFlag depend on.
				float x = (Mathf.Round (t1.position.x));
				float y = (Mathf.Round (t1.position.y));
				if (t1.name == "GameObject") {
						t1.position = new Vector3 (x, y, t1.position.z);//sets the level in straight line.
				}
				if (t1.name != "GameObject") {
			
						// When NewRay.flag is true, the object goes back along its path. With no
						// path (j == -1) it returns to TempPos; otherwise it goes to the rounded
						// last recorded point.
						if (NewRay.flag == true) {
								if (j == -1) {
										t1.position = TempPos;
								} else {
										t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
								}
						} else {
								t1.position = new Vector3 (x, y, -2);//set your choice object to its nearest place.
						}
				 
						// This block overrides the previous one. It puts the object at z = -1 and
						// steps j back up to twice. Example: j = 4 moves to pos[3] and then to
						// pos[2], so the object ends two entries back. j = 1 ends at scanPos, and
						// so does j = 0.
						if (NewRay.flag == true) {
								if (j == -1) {
										t1.position = new Vector3 (TempPos.x, TempPos.y, -1);//set your choice object to its nearest place.
										NewRay.doray = false;

								} else {
										j--;
										t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
										if (NewRay.flag == true) {
												if (j == -1) {
														t1.position = new Vector3 (scanPos.x, scanPos.y, -1);//set your choice object to its nearest place.
												} else {
														j--;
														t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
												}
										}
										NewRay.doray = false;
								}
						} else {
								// Callers always pass the field t, so t.position.y is the y that
								// was just rounded.
								t1.position = new Vector3 (t1.position.x, t.position.y, -1);//set your choice object to its nearest place.
								NewRay.doray = false;
						}
			
				}
		}
		//join method
		void  Join ()
		{
				// par starts as plane so that the completion block has a root even if no group
				// joins in this call. Each group that joins replaces it with its own parent.
				Transform par = plane;
				// Flags are refreshed from current positions, after the release snap, before any
				// group is checked.
				JoiningFlag ();
				JoiningFlag ();
				// Pattern shared by every group: count rises, the connect sound plays while count
				// < 7, the parts are attached, and the group flag is cleared so the group never
				// joins twice.
				if (sun) {
						if (Fu1R == true && FmR == true && FcR == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								// All parts of the group move under the same parent.
								par = ForJoin52.Mu1R.parent;
								// The descendant array is built before the loop. DetachChildren
								// therefore only frees grandchildren, and those are reparented
								// when the loop reaches them, so every descendant ends up as a
								// direct child of par. The name check skips the root itself, which
								// GetComponentsInChildren includes.
								foreach (Transform child in ForJoin52.Hu1R.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hu1R.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												// Only children tagged Run become visible on
												// joining.
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
				
								foreach (Transform child in ForJoin52.HmR.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.HmR.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
				
								foreach (Transform child in ForJoin52.HcR.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.HcR.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								sun = false;
						}
				}
				if (ply) {
						if (Fl1R == true && FwR == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								par = ForJoin52.Ml1R.parent;
								foreach (Transform child in ForJoin52.Hl1R.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hl1R.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
				
								foreach (Transform child in ForJoin52.HwR.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.HwR.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								ply = false;
						}
				}
				if (ste) {
						if (FtR == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								par = ForJoin52.MtR.parent;
								foreach (Transform child in ForJoin52.HtR.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.HtR.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								ste = false;
						}
				}
				if (rub) {
						if (Fu1D == true && Fb1D == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								par = ForJoin52.Mu1D.parent;
								foreach (Transform child in ForJoin52.Hu1D.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hu1D.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
				
								foreach (Transform child in ForJoin52.Hb1D.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hb1D.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								rub = false;
						}
				}
				if (vin) {
						if (Fn1D == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								par = ForJoin52.Mn1D.parent;
								foreach (Transform child in ForJoin52.Hn1D.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hn1D.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								vin = false;
						}
				}
				if (pla) {
						if (FlD == true && Fs1D == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								par = ForJoin52.MlD.parent;
								foreach (Transform child in ForJoin52.HlD.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.HlD.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												// In this group, the first part reveals children
												// tagged RunU and the second reveals those tagged
												// Run.
												if (child.tag == "RunU") {
														child.renderer.enabled = true;
												}
										}
								}
				
								foreach (Transform child in ForJoin52.Hs1D.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hs1D.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								pla = false;
						}
				}
				if (gla) {
						if (Fl2D == true) {
								count++;
								if (count < w1) {
										this.audio.clip = connect;
										this.audio.Play ();
								}
								par = ForJoin52.Ml2D.parent;
								foreach (Transform child in ForJoin52.Hl2D.transform.GetComponentsInChildren<Transform>()) {
										if (child.name != ForJoin52.Hl2D.transform.name) {
												child.DetachChildren ();
												child.parent = par;
												if (child.tag == "Run") {
														child.renderer.enabled = true;
												}
										}
								}
								gla = false;
						}
				}
				// Runs once, on the call where the last group joins, because music is cleared
				// inside.
				if (!sun && !ply && !ste && !rub && !vin && !pla && !gla && music) {
						pinch = this.GetComponent<PinchZoom> ();
						pinch.enabled = false;
						music = false;
						back.renderer.enabled = false;
						back.collider.enabled = false;
						hcoin.renderer.enabled = false;
						rajmudra.renderer.enabled = false;
						rajmudra.collider.enabled = false;
						bulb.renderer.enabled = false;
						bulb.collider.enabled = false;
						this.gameObject.GetComponent<BackClick> ().enabled = false;
						this.audio.clip = success;
						this.audio.Play ();
						p.enabled = true;
						p.renderer.enabled = true;
						p1.enabled = true;
						p1.renderer.enabled = true;
						p2.enabled = true;
						p2.renderer.enabled = true;
						p3.enabled = true;
						p3.renderer.enabled = true;
			
				
						// par is the parent of the last group joined in this call, or plane if
						// none joined. Everything under it is gathered under mid, which is then
						// centred.
						foreach (Transform child in par.transform.GetComponentsInChildren<Transform>()) {//move complete level to center
								if (child.name != mid.name) {
										child.DetachChildren ();
										child.parent = mid;
								}
						}
						mid.position = new Vector3 (0, 0, mid.position.z);
						// After this, no drag code runs because every group flag is false, so this
						// zoom and the centred plane stay as set.
						camera.orthographicSize = 12;
						plane.position = new Vector3 (0, 0, plane.position.z);
						light.SetBool ("on", true);
						over = true;
						levelno = Application.loadedLevel + 1;
						// The coin award is only requested here if this level has not been beaten
						// before. The payout happens in Update through soldavik_demo.incr_coin, using
						// the same LevelCount check.
						if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
								soldavik_demo.dowork = true;
						}
						// The event name is "Level " followed by the scene index, for example
						// "Level 5".
						FlurryManager.logEvent ("Level " + lno);
						var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
						// Both values are read here on the main thread, before the query starts,
						// so the callback only uses copies.
						int totalCoins = PlayerPrefs.GetInt("coins");
						int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
						// In this lambda, t is the query task and hides the Transform field t.
						query.FirstAsync ().ContinueWith (t =>
                {
				
                        ParseObject user_object = t.Result;
                        // This callback runs off the main thread. It uses only the PlayerPrefs
                        // values read before it and does not touch scene objects.
                        user_object ["total_coin_count"] = totalCoins ;
				        user_object["total_hint_used_count"] = totalHints;
                        user_object.SaveAsync();
                });
				}
		}
		//joinning flag
		void JoiningFlag ()
		{
				// Flags are only refreshed for groups that are not yet joined; a joined group's
				// flags keep their last values. For the R groups, JoiningFlag applies the same
				// test but compares y instead of x.
				if (rub) {
						// A part counts as placed when ForJoin52.Du1D is below 0.6, the collider
						// has the expected name, and the x positions are exactly equal. Example:
						// 0.4, name b, x 3 and 3 sets Fu1D; x 3 and 2.999 clears it.
						if (ForJoin52.Du1D < 0.6f && ForJoin52.Hu1D.collider.name == "b" && ForJoin52.Hu1D.collider.transform.position.x == ForJoin52.Mu1D.position.x) {
								Fu1D = true;
						} else {
								Fu1D = false;
						}
						if (ForJoin52.Db1D < 0.6f && ForJoin52.Hb1D.collider.name == "e" && ForJoin52.Hb1D.collider.transform.position.x == ForJoin52.Mb1D.position.x) {
								Fb1D = true;
						} else {
								Fb1D = false;
						}
				}
				if (vin) {
						if (ForJoin52.Dn1D < 0.6f && ForJoin52.Hn1D.collider.name == "e1" && ForJoin52.Hn1D.collider.transform.position.x == ForJoin52.Mn1D.position.x) {
								Fn1D = true;
						} else {
								Fn1D = false;
						}
				}
				if (pla) {
						if (ForJoin52.DlD < 0.6f && ForJoin52.HlD.collider.name == "a" && ForJoin52.HlD.collider.transform.position.x == ForJoin52.MlD.position.x) {
								FlD = true;
						} else {
								FlD = false;
						}
						if (ForJoin52.Ds1D < 0.6f && ForJoin52.Hs1D.collider.name == "t1" && ForJoin52.Hs1D.collider.transform.position.x == ForJoin52.Ms1D.position.x) {
								Fs1D = true;
						} else {
								Fs1D = false;
						}
				}
				if (gla) {
						if (ForJoin52.Dl2D < 0.6f && ForJoin52.Hl2D.collider.name == "a1" && ForJoin52.Hl2D.collider.transform.position.x == ForJoin52.Ml2D.position.x) {
								Fl2D = true;
						} else {
								Fl2D = false;
						}
				}
		
				if (sun) {

						// Same test as the D parts, but on y: the collider name and exact y
						// equality with the matching M transform.
						if (ForJoin52.Du1R < 0.6f && ForJoin52.Hu1R.collider.name == "n" && ForJoin52.Hu1R.collider.transform.position.y == ForJoin52.Mu1R.position.y) {
								Fu1R = true;
						} else {
								Fu1R = false;
						}
						if (ForJoin52.DmR < 0.6f && ForJoin52.HmR.collider.name == "i" && ForJoin52.HmR.collider.transform.position.y == ForJoin52.MmR.position.y) {
								FmR = true;
						} else {
								FmR = false;
						}
						if (ForJoin52.DcR < 0.6f && ForJoin52.HcR.collider.name == "a" && ForJoin52.HcR.collider.transform.position.y == ForJoin52.McR.position.y) {
								FcR = true;
						} else {
								FcR = false;
						}
				}
				if (ply) {
						if (ForJoin52.Dl1R < 0.6f && ForJoin52.Hl1R.collider.name == "y" && ForJoin52.Hl1R.collider.transform.position.y == ForJoin52.Ml1R.position.y) {
								Fl1R = true;
						} else {
								Fl1R = false;
						}
						if (ForJoin52.DwR < 0.6f && ForJoin52.HwR.collider.name == "o" && ForJoin52.HwR.collider.transform.position.y == ForJoin52.MwR.position.y) {
								FwR = true;
						} else {
								FwR = false;
						}
				}
				if (ste) {
						if (ForJoin52.DtR < 0.6f && ForJoin52.HtR.collider.name == "e3" && ForJoin52.HtR.collider.transform.position.y == ForJoin52.MtR.position.y) {
								FtR = true;
						} else {
								FtR = false;
						}
				}
		}
}

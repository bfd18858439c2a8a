/*
 * Drives one puzzle level through single-finger touch: a touch that starts on a piece lifts it to
 * z = -2 and drags it with the finger, and a touch on the board plane pans the board within limits
 * set by the camera's orthographic size. On release, pieces snap to whole units or step back along
 * their recorded path, and six frames later Join checks the ForJoin62 static values to merge
 * finished groups. When every group flag is cleared, the level-complete sequence plays once, the
 * Parse user row is updated and, after 180 more frames, the LevelComplete animator is switched on.
 * Coins are added in Update when soldavik_demo.incr_coin is raised, and only on a level's first
 * clear.
 */
using UnityEngine;
using Parse;

	public class MyTouch62 : MonoBehaviour
	{
		/// <summary>
		/// Per-piece ready flags, all cleared in Start and recomputed by JoiningFlag; Join merges a
		/// group only when every flag it checks is true.
		/// </summary>
		bool FtR, FaR, Fo3R, FpR, Fg4R, Fy3R, Fi3R, FiD, FoD, Fo3D, Fg5D, FaD, FgD, Fg4D;
		/// <summary>
		/// Group flags, all set true in Start and each cleared by Join once its group is merged;
		/// touch input runs only while at least one is still true.
		/// </summary>
		public static bool lit, geog, alg, phy, his, bio, lan;
		/// <summary>
		/// Index into pos for the drag path. i is the last slot written and j is the slot ObjEnded
		/// steps back from; -1 means nothing is recorded yet for the current touch.
		/// </summary>
		int i=-1, j;
		bool music;
		bool isdown;
		Vector3 scanPos;
		Vector3 offset;
		Vector3 screenPoint;
		Vector3 TempPos;
		Vector3 q;
		Vector3 Border;
		float l;
		Transform t;
		bool mov;
		/// <summary>
		/// Positions visited during one drag, written by ObjMove only when the piece has moved
		/// since the last entry.
		/// </summary>
		Vector3[] pos=new Vector3[5000];
		ParticleEmitter p, p1, p2, p3;
		Transform level, plane;
		PinchZoom pinch;
		GameObject g;
		float dist;
		/// <summary>
		/// over starts the frame timer in Update, and work gates touch handling; Update clears both
		/// once the timer passes 180.
		/// </summary>
		public static bool over;
		public static bool work;
		int timer;

		private Animator light;
		public Transform mid;
		public static int levelno;
		/// <summary>
		/// count counts merged groups, and the connect sound plays only while count &lt; w1 (8), so
		/// at most seven joins play it.
		/// </summary>
		int count, w1 = 8;
		int wait;
		bool w;
		public AudioClip connect, success;
		GameObject back, hcoin, bulb, rajmudra;
	
		private int lno;
		int coin;


		/// <summary>
		/// Looks up scene objects by name, so each of those names must exist in the loaded scene,
		/// or the later GetComponent and renderer calls fail.
		/// </summary>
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

			// Every group starts unjoined and every ready flag starts false, so no merge can
			// happen before JoiningFlag has run.
			lan = bio = his = phy = alg = geog = lit = true;
			FtR = FaR = Fo3R = FpR = Fg4R = Fy3R = Fi3R = FiD = FoD = Fo3D = Fg5D = FaD = FgD = Fg4D = false;
			music = true;//to play music just for once
			lno=Application.loadedLevel;
			print(lno);
			// The end-of-level particle emitters stay hidden until Join turns them on in the
			// completion block.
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
		/// Each frame this pays any pending coin reward, runs the delayed Join, advances the
		/// level-complete timer and then handles a single touch.
		/// </summary>
		void Update ()
		{if(soldavik_demo.incr_coin==true){
				levelno=Application.loadedLevel + 1;
				coin =PlayerPrefs. GetInt ("coins");
				// This is a first-clear check on the scene index. For example, with loadedLevel 3
				// and LevelCount 3, the player gains 5 coins and LevelCount becomes 4. On a
				// replay, 4 <= 3 fails and no coins are given, but incr_coin is still reset.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
					coin = coin + 5;
					PlayerPrefs.SetInt ("LevelCount", levelno);
					PlayerPrefs.SetInt ("coins", coin);
					PlayerPrefs.Save ();
					level_select.go = true;
				}
				soldavik_demo.incr_coin=false;
			}
			// ObjEnded sets w. Join runs on the sixth frame after, once wait reaches 6, and then
			// the counter resets.
			if (w) {
				wait++;
			}
			if (wait > 5) {
				Join ();
				wait=0;
				w=false;
			}
			if (over) {
				timer++;
			}
			// timer is never reset, so once it passes 180 this block runs again every frame after
			// that, setting the animator bool and onhit.isadd each time.
			if (timer > 180) {
				over = false;
				work = false;

				level.GetComponent<Animator> ().SetBool ("on", true);
				onhit.isadd = true ;
			}
			// Two or more fingers block dragging until every finger is lifted, so ending a pinch
			// with one finger still down does not move anything.
			int nTouch = Input.touchCount;
			
			if (nTouch == 0)
				mov = true;
			if (nTouch >= 2) {

				mov = false;
			}
			if (lit || geog || alg || phy || his || bio || lan) {
				if (mov && work && nTouch == 1) {
					Touch fingerIndex1 = Input.GetTouch (0);			
					if (fingerIndex1.phase == TouchPhase.Began) {
						Ray tRay = Camera.main.ScreenPointToRay (fingerIndex1.position);
						RaycastHit hit;
						// g is cleared on every new touch. If the ray hits nothing, g stays null
						// and the Moved, Stationary and Ended branches skip that touch.
						g = null;
						if (Physics.Raycast (tRay, out hit)) {
							g = hit.collider.gameObject;
							// The listed names are ignored here. Any other hit collider belongs to
							// a piece whose parent transform t is what gets moved.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
								// Resetting both indices starts a fresh path, so ObjEnded can only
								// step back through positions from this drag.
								i = j = -1;
								print (t.name);

								// Parents with these names are left where they are, since the
								// assignment keeps the same position, and no drag begins. All
								// other parents are raised to z = -2 before ObjBegan stores their
								// start.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjBegan (t);
								}
							}
							// The plane's parent is dragged without a change of z, and ObjMove and
							// ObjEnded treat it as the board through its name "GameObject".
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);
							}
						}
					}

					// Moved and Stationary both call ObjMove, so a resting finger keeps
					// re-applying the drag offset and the join check.
					if (g != null && fingerIndex1.phase == TouchPhase.Moved) {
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

					if (g != null && fingerIndex1.phase == TouchPhase.Stationary) {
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


					// w is set even when the touched object was ignored, so every ended touch on a
					// hit collider schedules a Join.
					if (g != null && fingerIndex1.phase == TouchPhase.Ended) {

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
						w=true;
					}
				}
			}
		}
		/// <summary>
		/// Stores the start position and the offset from the finger's world point to the object, so
		/// ObjMove keeps that gap instead of snapping the object's centre under the finger.
		/// </summary>
		void ObjBegan (Transform t1)
		{
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);
			// Using the object's own screen depth keeps the finger's world point in the object's z
			// plane, so the offset only carries the x/y gap.
			offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));

			TempPos = t1.position;
			if (t1.name != "GameObject") {
			}
		}
		/// <summary>
		/// Places the object at the finger's world point plus the ObjBegan offset. The board is
		/// clamped by zoom, while a piece moves freely, records its path and refreshes the join
		/// flags.
		/// </summary>
		void ObjMove (Transform t1)
		{
			Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			// The zoom bands clamp the board to a square or rectangle around the origin. For
			// example, at size 12.5 both x and y are held within ±3, and at 9.5 x is held within
			// ±4 and y within ±6. Outside 8–15 no band matches, so the board does not move at all.
			if (t1.name == "GameObject") {

				// This band starts just above 14.4, so a size of exactly 14.4 falls in the next
				// band with a ±1 limit, while here the board is pinned to 0.
				if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
					if (curPosition.x > 0) {
						curPosition.x = 0;
					}
					if (curPosition.x < -0) {
						curPosition.x = -0;
					}
					if (curPosition.y > 0) {
						curPosition.y = 0;
					}
					if (curPosition.y < -0) {
						curPosition.y = -0;
					}
					t1.position = curPosition;

					
				}
				if (camera.orthographicSize >=14 && camera.orthographicSize <= 14.4) {
					if (curPosition.x > 1) {
						curPosition.x = 1;
					}
					if (curPosition.x < -1) {
						curPosition.x = -1;
					}
					if (curPosition.y > 1) {
						curPosition.y = 1;
					}
					if (curPosition.y < -1) {
						curPosition.y = -1;
					}
					t1.position = curPosition;
				}

				if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
					if (curPosition.x > 2) {
						curPosition.x = 2;
					}
					if (curPosition.x < -2) {
						curPosition.x = -2;
					}
					if (curPosition.y > 2) {
						curPosition.y = 2;
					}
					if (curPosition.y < -2) {
						curPosition.y = -2;
					}
					t1.position = curPosition;
				}

				if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
					if (curPosition.x > 3) {
						curPosition.x = 3;
					}
					if (curPosition.x < -3) {
						curPosition.x = -3;
					}
					if (curPosition.y > 3) {
						curPosition.y = 3;
					}
					if (curPosition.y < -3) {
						curPosition.y = -3;
					}
					t1.position = curPosition;
				}

				if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
					if (curPosition.x > 3) {
						curPosition.x = 3;
					}
					if (curPosition.x < -3) {
						curPosition.x = -3;
					}
					if (curPosition.y > 4) {
						curPosition.y = 4;
					}
					if (curPosition.y < -4) {
						curPosition.y = -4;
					}
					t1.position = curPosition;
				}

				if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
					if (curPosition.x > 4) {
						curPosition.x = 4;
					}
					if (curPosition.x < -4) {
						curPosition.x = -4;
					}
					if (curPosition.y > 5) {
						curPosition.y = 5;
					}
					if (curPosition.y < -5) {
						curPosition.y = -5;
					}
					t1.position = curPosition;
				}

				if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
					if (curPosition.x > 4) {
						curPosition.x = 4;
					}
					if (curPosition.x < -4) {
						curPosition.x = -4;
					}
					if (curPosition.y > 6) {
						curPosition.y = 6;
					}
					if (curPosition.y < -6) {
						curPosition.y = -6;
					}
					t1.position = curPosition;
				}

				if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
					if (curPosition.x > 5) {
						curPosition.x = 5;
					}
					if (curPosition.x < -5) {
						curPosition.x = -5;
					}
					if (curPosition.y > 7) {
						curPosition.y = 7;
					}
					if (curPosition.y < -7) {
						curPosition.y = -7;
					}
					t1.position = curPosition;
				}
			}
			// While NewRay.flag is true, the piece still follows the finger, but no path entries
			// are added, so j keeps the last position recorded before the flag was raised.
			if (t1.name != "GameObject") {
				t1.position = curPosition;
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
				JoiningFlag ();
			}
		}
		/// <summary>
		/// On release the board snaps to whole units. A piece either snaps to the grid at z = -1,
		/// or, when NewRay.flag is set, goes back along its recorded path. NewRay.doray is cleared
		/// in every piece branch.
		/// </summary>
		void ObjEnded (Transform t1)
		{
			// Mathf.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
			float x = Mathf.Round (t1.position.x);
			float y = Mathf.Round (t1.position.y);
			if (t1.name == "GameObject") {
				t1.position = new Vector3 (x , y , t1.position.z);
			}
			if (t1.name != "GameObject") {
				// This first placement at z = -2 is overwritten by the z = -1 block below in every
				// branch.
				if (NewRay.flag) {
					if (j == -1) {
						t1.position = TempPos;
					} else {
						t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
					}
				} else {
					t1.position = new Vector3 (x, y, -2f);
				}


				// With the flag set, the piece steps back two recorded positions. For example,
				// with j = 3 it ends at pos[1] rounded. With j = 1 it passes pos[0] and ends at
				// scanPos. With j = -1 it goes back to TempPos.
				if (NewRay.flag) {
					if (j == -1) {
						t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
		NewRay.doray=false;
					} else {
						j--;
						t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						// NewRay.flag cannot change between the two checks, so this second step
						// always runs when the first did.
						if (NewRay.flag) {
							if (j == -1) {
								t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
	
							} else {
								j--;
								t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
							}
						}
		NewRay.doray=false;
					}
				} else {
					// The y value comes from the field t, the parent chosen in Update, which is
					// the same transform that Update passed in as t1.
					t1.position = new Vector3 (t1.position.x, t.position.y, -1);
					NewRay.doray=false;
				}
			}
		}
		/// <summary>
		/// Merges each group whose ready flags all hold by moving the pieces under its H transforms
		/// to the parent of its M transform. When the last group is merged, it runs the one-time
		/// completion sequence.
		/// </summary>
		void Join ()
		{
			Transform parent1 = plane;
			// The flags are refreshed from the current ForJoin62 values before any group is
			// tested.
			JoiningFlag ();
			JoiningFlag ();
			Transform[] All;
			
			if (lit == true) {

				if (FtR == true && FaR == true) {
					count++;
					// The sound and the count are tied to merges, not touches, so a group adds to
					// count only once, because its flag is cleared after merging.
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					// parent1 ends as the parent of the last group merged in this call, and the
					// completion block below collects its children from there.
					parent1 = ForJoin62.MtR.parent;
					
					// The array is taken before any reparenting, so detaching inside the loop does
					// not change which transforms are visited. The root itself is skipped by name
					// comparison.
					All = ForJoin62.HtR.transform.GetComponentsInChildren<Transform> ();	

					foreach (Transform child in All) {
						if (child.name != ForJoin62.HtR.transform.name) {
							// Detaching first means each descendant is reparented on its own,
							// which flattens the hierarchy under parent1 instead of moving whole
							// subtrees.
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}

					All = ForJoin62.HaR.transform.GetComponentsInChildren<Transform> ();

					foreach (Transform child in All) {
						if (child.name != ForJoin62.HaR.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}
					// Clearing the group flag stops both this merge and JoiningFlag's checks for
					// the group in later calls.
					lit = false;	
				}
			}
			if (geog == true) {
				
				if (Fo3R == true && FpR == true) {
					count++;
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					parent1 =  ForJoin62.Mo3R.parent;					
					All = ForJoin62.Ho3R.transform.GetComponentsInChildren<Transform> ();
					
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Ho3R.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}

					All = ForJoin62.HpR.transform.GetComponentsInChildren<Transform> ();
					
					foreach (Transform child in All) {
						if (child.name != ForJoin62.HpR.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}
					geog = false;
				}
			}
			if (alg == true) {
				
				if (Fg4R == true) {
					count++;
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					parent1 =  ForJoin62.Mg4R.parent;
					All = ForJoin62.Hg4R.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Hg4R.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}					
					alg = false;
				}
			}

			if (phy == true) {
				
				if (Fy3R == true && Fi3R == true) {
					count++;
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					parent1 =  ForJoin62.My3R.parent;
					All = ForJoin62.Hy3R.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Hy3R.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}

					All = ForJoin62.Hi3R.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Hi3R.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}
					phy = false;
				}
			}
			if (his == true) {
				if (FiD == true && FoD == true) {
					count++;
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					parent1 =  ForJoin62.MiD.parent;
					All = ForJoin62.HiD.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.HiD.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}

					All = ForJoin62.HoD.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.HoD.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							// Unlike the other groups, this second his set reveals children tagged
							// "RunU" rather than "Run".
							if (child.tag == "RunU") {
								child.renderer.enabled = true;
							}
						}
					}
					his = false;
				}
			}
			if (bio == true) {
				if (Fo3D == true && Fg5D == true) {
					count++;
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					parent1 = ForJoin62.Mo3D.parent;
					All = ForJoin62.Ho3D.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Ho3D.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}

					All = ForJoin62.Hg5D.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Hg5D.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}
					bio = false;
				}
			}
			if (lan == true) {
				
				if (FaD == true && FgD == true && Fg4D == true) {
					count++;
					if (count < w1) {
						this.audio.clip = connect;	
						this.audio.Play ();
					}
					parent1 =  ForJoin62.MaD.parent;
					All = ForJoin62.HaD.transform.GetComponentsInChildren<Transform> ();		

					foreach (Transform child in All) {
						if (child.name != ForJoin62.HaD.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}

					All = ForJoin62.HgD.transform.GetComponentsInChildren<Transform> ();	
					foreach (Transform child in All) {
						if (child.name != ForJoin62.HgD.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}
					All = ForJoin62.Hg4D.transform.GetComponentsInChildren<Transform> ();		
					foreach (Transform child in All) {
						if (child.name != ForJoin62.Hg4D.transform.name) {
							child.DetachChildren ();
							child.parent = parent1;		
							if (child.tag == "Run") {
								child.renderer.enabled = true;
							}
						}
					}
					lan = false;
				}
			}
			// The completion sequence can only start in a call that merged the last group, so
			// parent1 here is that group's M parent.
			if (lit == false && geog == false && alg == false && phy == false && his == false && bio == false && lan == false) {
				

				// music makes this block run once, even though Join keeps being called after every
				// later touch.
				if (music == true) {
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
					gameObject.GetComponent<BackClick>().enabled=false;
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
					// Every descendant of parent1 except mid is moved under mid, so recentring mid
					// and resetting the zoom and board brings the finished picture to the origin.
					All = parent1.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in All) {
						if (child.name != mid.name) {
							child.DetachChildren ();
							child.parent = mid;	
						}
					}
					mid.position = new Vector3 (0, 0, mid.position.z);
					camera.orthographicSize = 12;
					plane.position = new Vector3 (0, 0, plane.position.z);					
					light.SetBool ("on", true);
					// over starts the 180-frame countdown in Update that shows the LevelComplete
					// animator.
					over = true;
					levelno=Application.loadedLevel + 1;
					// The coin reward itself is raised through soldavik_demo, and Update only pays it
					// on a first clear.
					if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
						soldavik_demo.dowork = true;
					}
					// lno holds the scene index stored in Start, so the event name is "Level "
					// followed by that index.
					FlurryManager.logEvent ("Level " + lno);

					// This updates the player's row in the UserDataTable looked up by user name.
					// The values are read from PlayerPrefs when the query is sent.
					ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
						.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
					                                               
						
					// The two totals are read here, once, and the callback writes these captured
					// values rather than reading PlayerPrefs again.
					int totalCoins = PlayerPrefs.GetInt("coins");
					int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
					// The callback runs when the query task finishes and uses the first row that
					// matches the current user's name.
					query.FirstAsync().ContinueWith(t => {
						
						ParseObject firstObject = t.Result;
						firstObject["total_coin_count"]=totalCoins;
						firstObject["total_hint_used_count"]=totalHints;
						firstObject.SaveAsync();
						
					});
				}
			}
		}

		/// <summary>
		/// Recomputes the ready flags of every group that is still unjoined from ForJoin62 static
		/// values. A flag is true only when its distance is below 0.60, the hit collider has the
		/// expected name and one coordinate matches the M transform exactly.
		/// </summary>
		void JoiningFlag ()
		{
			if (his == true) {
				// For his, bio and lan the match is on x, and for lit, geog, alg and phy it is on
				// y. Because == is used on floats, the positions must be identical, as they can be
				// after ObjEnded rounds a piece to whole units.
				if (ForJoin62.DiD < 0.60f && ForJoin62.HiD.collider.name == "s") {
					if (ForJoin62.HiD.collider.transform.position.x == ForJoin62.MiD.position.x) {
						FiD = true;
					} else {
						FiD = false;
					}
				} else {
					FiD = false;
				}
				if (ForJoin62.DoD < 0.60f && ForJoin62.HoD.collider.name == "r4") {
					if (ForJoin62.HoD.collider.transform.position.x == ForJoin62.MoD.position.x) {
						FoD = true;
					} else {
						FoD = false;
					}
				} else {
					FoD = false;
				}
			}
			if (bio == true) {
				if (ForJoin62.Do3D < 0.60f && ForJoin62.Ho3D.collider.name == "l4") {
					if (ForJoin62.Ho3D.collider.transform.position.x == ForJoin62.Mo3D.position.x) {
						Fo3D = true;
					} else {
						Fo3D = false;
					}
				} else {
					Fo3D = false;
				}
				if (ForJoin62.Dg5D < 0.60f && ForJoin62.Hg5D.collider.name == "y3") {
					if (ForJoin62.Hg5D.collider.transform.position.x == ForJoin62.Mg5D.position.x) {
						Fg5D = true;
					} else {
						Fg5D = false;
					}
				} else {
					Fg5D = false;
				}
			}
			if (lan == true) {
				if (ForJoin62.DaD < 0.60f && ForJoin62.HaD.collider.name == "n") {
					if (ForJoin62.HaD.collider.transform.position.x == ForJoin62.MaD.position.x) {
						FaD = true;
					} else {
						FaD = false;
					}
				} else {
					FaD = false;
				}

				if (ForJoin62.DgD < 0.60f && ForJoin62.HgD.collider.name == "u2") {
					if (ForJoin62.HgD.collider.transform.position.x == ForJoin62.MgD.position.x) {
						FgD = true;
					} else {
						FgD = false;
					}
				} else {
					FgD = false;
				}

				if (ForJoin62.Dg4D < 0.60f && ForJoin62.Hg4D.collider.name == "e7") {
					if (ForJoin62.Hg4D.collider.transform.position.x == ForJoin62.Mg4D.position.x) {
						Fg4D = true;
					} else {
						Fg4D = false;
					}
				} else {
					Fg4D = false;
				}
			}
			if (lit == true) {
				// For example, DtR = 0.4 with collider "e" but a y of 2.0 against 3.0 still gives
				// FtR = false, so lit cannot merge yet.
				if (ForJoin62.DtR < 0.60f && ForJoin62.HtR.collider.name == "e") {
					if (ForJoin62.HtR.collider.transform.position.y == ForJoin62.MtR.position.y) {
						FtR = true;
					} else {
						FtR = false;
					}
				} else {
					FtR = false;
				}
				if (ForJoin62.DaR < 0.60f && ForJoin62.HaR.collider.name == "t2") {
					if (ForJoin62.HaR.collider.transform.position.y == ForJoin62.MaR.position.y) {
						FaR = true;
					} else {
						FaR = false;
					}
				} else {
					FaR = false;
				}
			}
			
			if (geog == true) {
				if (ForJoin62.Do3R < 0.60f && ForJoin62.Ho3R.collider.name == "g3") {
					if (ForJoin62.Ho3R.collider.transform.position.y == ForJoin62.Mo3R.position.y) {
						Fo3R = true;
					} else {
						Fo3R = false;
					}
				} else {
					Fo3R = false;
				}
				if (ForJoin62.DpR < 0.60f && ForJoin62.HpR.collider.name == "h2") {
					if (ForJoin62.HpR.collider.transform.position.y == ForJoin62.MpR.position.y) {
						FpR = true;
					} else {
						FpR = false;
					}
				} else {
					FpR = false;
				}
			}
			if (alg == true) {
				if (ForJoin62.Dg4R < 0.60f && ForJoin62.Hg4R.collider.name == "e6") {
					if (ForJoin62.Hg4R.collider.transform.position.y == ForJoin62.Mg4R.position.y) {
						Fg4R = true;
					} else {
						Fg4R = false;
					}
				} else {
					Fg4R = false;
				}
			}
			if (phy == true) {
				
				
				if (ForJoin62.Dy3R < 0.60f && ForJoin62.Hy3R.collider.name == "s2") {
					if (ForJoin62.Hy3R.collider.transform.position.y == ForJoin62.My3R.position.y) {
						Fy3R = true;
					} else {
						Fy3R = false;
					}
				} else {
					Fy3R = false;
				}
				if (ForJoin62.Di3R < 0.60f && ForJoin62.Hi3R.collider.name == "c") {
					if (ForJoin62.Hi3R.collider.transform.position.y == ForJoin62.Mi3R.position.y) {
						Fi3R = true;
					} else {
						Fi3R = false;
					}
				} else {
					Fi3R = false;
				}
			}
		}
	}

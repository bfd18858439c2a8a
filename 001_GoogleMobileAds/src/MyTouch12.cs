/*
 * Lets the player drag pieces and a board with one finger, and ends the level once every group of
 * pieces has been joined. Update raycasts the first touch and routes its phases to ObjBegan,
 * ObjMove and ObjEnded, which drag either the parent of the touched piece or the board named
 * "GameObject". A touch end sets w, and six frames later Join calls JoiningFlag to turn distances
 * and hit colliders read from ForJoin12 into per-piece flags, then reparents each group whose
 * flags are all set. Once all eight static group flags are false, Join runs the completion
 * effects, sets over so Update shows the level-complete panel after 180 frames, and sends coin and
 * hint totals to Parse.
 */
using UnityEngine;
using Parse;


public class MyTouch12 : MonoBehaviour
{
	/// <summary>
	/// One flag per group. All start true in Start, and Join sets a flag false once that group is
	/// joined. Touch input is handled only while at least one is still true, and Join's completion
	/// block needs all of them false.
	/// </summary>
	public static bool wha, tel, vib, sky, fac, twi, mes, hik;

	/// <summary>
	/// Per-piece placement flags that JoiningFlag recomputes. Flags ending in R are matched on
	/// equal y and flags ending in D on equal x. Join needs every flag of a group to be true before
	/// it joins that group.
	/// </summary>
	private bool FaR, FsR, Fe1R, Fe2R, FrR, FvR,
		Fb1R, FyD, FaD, Fw1D, Ft2D, FbD, Fs2D, FnD, Fi1D;

	/// <summary>
	/// Index of the last entry written to pos during the current drag; -1 means nothing is recorded
	/// yet.
	/// </summary>
	private int  i = -1;
	/// <summary>
	/// Cursor into pos: ObjMove sets it equal to i, and ObjEnded steps it backwards when
	/// NewRay.flag is set.
	/// </summary>
	private int  j;

	private bool music;

	private bool isdown;
	/// <summary>
	/// scanPos is the piece's position when the touch began, and offset is the grab offset that
	/// stops the piece jumping to the finger. screenPoint.z is the depth reused for every
	/// touch-to-world conversion, and TempPos is the last position recorded.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos, q;

	/// <summary>
	/// Distinct positions of the dragged piece during the current touch, written from index 0
	/// upwards. Began resets i and j to -1 for each piece touched, so earlier entries are simply
	/// overwritten.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// The connect sound plays only while count is below this, so only the first seven group joins
	/// play it.
	/// </summary>
	int w1 = 8;

	private Vector3 Border;
	private float l;

	private Transform t;

	/// <summary>
	/// Cleared when two or more fingers are down and set again only when no finger is down, so
	/// lifting one finger of a pinch does not start a drag.
	/// </summary>
	private bool mov;

	private ParticleEmitter p, p1, p2, p3;

	private Transform level, plane;

	private PinchZoom pinch;

	private GameObject g;

	private float dist;

	/// <summary>
	/// over starts the 180-frame countdown in Update. work false blocks any further dragging.
	/// </summary>
	public static bool over, work;

	private int timer;

	private Animator light;
	public Transform mid;

	/// <summary>
	/// Index of the next level, computed as the loaded level plus one.
	/// </summary>
	public static int levelno;

	/// <summary>
	/// count is the number of groups joined so far. wait counts frames while w is set.
	/// </summary>
	private int count, wait;

	private bool w;

	public AudioClip connect, success;

  /// <summary>
  /// Buttons hidden and disabled by Join when the level is completed.
  /// </summary>
  private  GameObject back, hcoin, bulb, rajmudra;

	/// <summary>
	/// lno is the scene index captured in Start and used as the analytics event name.
	/// </summary>
	private int lno, coin;

	/// <summary>
	/// Each name looked up here must exist in the scene. If it does not, GameObject.Find returns
	/// null and the chained GetComponent throws.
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

		// Every group starts unjoined and every piece unplaced. music true lets Join's completion
		// block run exactly once.
		hik = mes = twi = fac = sky = vib = tel = wha = true;
		FaR = FsR = Fe1R = Fe2R = FrR = FvR = Fb1R = FyD = FaD = Fw1D = Ft2D = FbD = Fs2D = FnD = Fi1D = false;
		music = true;

		lno = Application.loadedLevel;
		print (lno);

		// The end-of-level particle emitters stay hidden until Join completes the level.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;

		count = 0;

		// mov and work both start true, so dragging is allowed from the first frame.
		mov = true;

		light.SetBool ("on", false);

		over = false;
		timer = 0;

		work = true;
	}

	
	void  Update ()
	{
		// Coins are awarded only on the first clear of a level. Example: LevelCount 3 in scene 3
		// adds 5 coins and stores LevelCount 4, so a replay of scene 3 sees 4 > 3 and adds
		// nothing. The flag is cleared in both cases, so each request is handled once.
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


		// Ended sets w on frame F. wait reaches 6 on frame F+6, so Join runs then and the counter
		// resets.
		if (w) {
			wait++;
		}

		if(wait > 5){
			Join ();
			wait = 0;
			w = false;
		}

		// The timer is not reset here, so once it passes 180 frames these assignments repeat on
		// every later frame.
		if (over) {
			timer++;
		}

		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}

		int touchcount = Input.touchCount;

		if (touchcount == 0) {
			mov = true;
		}

		if (touchcount >= 2) {
			mov = false; 
		}

		if (wha || tel || vib || sky || fac || twi || mes || hik) {

			// Drags are handled only for a single finger, when no second finger has touched since
			// the last full release, and while work is true.
			if (mov && work && touchcount == 1) {
				Touch touch = Input.GetTouch (0);
			

				switch (touch.phase) {
				
				case TouchPhase.Began:
					{  
						// If the ray hits nothing, g stays null, and the Moved, Stationary and
						// Ended phases then do nothing for this touch.
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						
						RaycastHit hit;
						g = null;
						if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
							// Hits on the plane, the border names and the button names are not
							// dragged here. Any other hit drags the parent of the hit collider.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;

								// A new piece starts a fresh position history.
								i = j = -1;

								print (t.name);					

								// The parents listed here are never moved by touch. Any other
								// parent is held at z = -2 while dragged, and ObjEnded sets z to
								// -1 on release.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" ||
									t.name == "Question" || t.name == "Coins" || t.name == "Hint" ||
									t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjBegan (t);
								}


							}
							// A hit on "Plane" drags its parent, the board, which ObjMove clamps
							// and ObjEnded snaps to whole units.
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);
							}
						}
					}
					break;

				case TouchPhase.Moved:
					{
						// t is kept from Began, so the same object follows the finger for the
						// whole touch.
						if (g == null) break;
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
							g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" ||
								t.name == "Question" || t.name == "Coins" || t.name == "Hint" ||
								t.name == "ref" || t.name == "loading") {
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
					break;

				// Stationary is routed exactly like Moved, so the object keeps tracking the finger
				// even when it has not moved.
				case TouchPhase.Stationary:
					{
						if (g == null) break;
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
							g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" ||
								t.name == "Question" || t.name == "Coins" || t.name == "Hint" ||
								t.name == "ref" || t.name == "loading") {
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
					break;

				case TouchPhase.Ended:

					{
						if (g == null) break;
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
							g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" ||
								t.name == "Question" || t.name == "Coins" || t.name == "Hint" ||
								t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjEnded (t);
							} 

						} 
						if (g.name == "Plane") {
							ObjEnded (t);
						}

						// Schedules the deferred Join check that Update runs six frames later.
						w = true;
					}
					break;
			
					}

				}




			}
		}



	/// <summary>
	/// Stores the grab offset between the object and the finger at the object's own depth. Example:
	/// a piece at world (3, 2) with the touch at (2.5, 2) gives offset (0.5, 0, 0), so a finger
	/// later at (4, 1) places the piece at (4.5, 1).
	/// </summary>
	private void ObjBegan (Transform t1)
	{

		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint 
									(new Vector3 (
										Input.GetTouch (0).position.x,
										Input.GetTouch (0).position.y,
										screenPoint.z));
		TempPos = t1.position;
		if (t1.name != "GameObject") {
		}
	
	}


	/// <summary>
	/// The new position is the finger's world point plus the grab offset. The board is clamped to a
	/// box that widens as the camera's orthographicSize shrinks, while any other object moves
	/// freely and its path is recorded.
	/// </summary>
	private void ObjMove (Transform t1)
	{
		Vector3 curScreenPoint = new Vector3 (
			Input.GetTouch (0).position.x, 
			Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 newPos = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

		if (t1.name == "GameObject") {

			// camera here is this object's own camera, although Camera.main is used for the
			// conversion. From sizes above 14.4 up to 15 the board is pinned at the origin.
			// Outside the range 8 to 15 no band matches, so the board does not move at all.
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				
				if (newPos.x > 0)
					newPos.x = 0;
				if (newPos.x < -0)
					newPos.x = -0;
				if (newPos.y > 0)
					newPos.y = 0;
				if (newPos.y < -0)
					newPos.y = -0;

				t1.position = newPos;
			}

			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				
				if (newPos.x > 1)
					newPos.x = 1;
				if (newPos.x < -1)
					newPos.x = -1;
				if (newPos.y > 1)
					newPos.y = 1;
				if (newPos.y < -1)
					newPos.y = -1;

				t1.position = newPos;
			}
			
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				
				if (newPos.x > 2)
					newPos.x = 2;
				if (newPos.x < -2)
					newPos.x = -2;
				if (newPos.y > 2)
					newPos.y = 2;
				if (newPos.y < -2)
					newPos.y = -2;

				t1.position = newPos;
			}

			// Example: at size 12.5 a drag to (4.2, -3.6) is clamped to (3, -3).
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
			
				if (newPos.x > 3)
					newPos.x = 3;
				if (newPos.x < -3)
					newPos.x = -3;
				if (newPos.y > 3)
					newPos.y = 3;
				if (newPos.y < -3)
					newPos.y = -3;

				t1.position = newPos;
			}

			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
					
				if (newPos.x > 3)
					newPos.x = 3;
				if (newPos.x < -3)
					newPos.x = -3;
				if (newPos.y > 4)
					newPos.y = 4;
				if (newPos.y < -4)
					newPos.y = -4;

				t1.position = newPos;
			}

			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
					
				if (newPos.x > 4)
					newPos.x = 4;
				if (newPos.x < -4)
					newPos.x = -4;
				if (newPos.y > 5)
					newPos.y = 5;
				if (newPos.y < -5)
					newPos.y = -5;
						

				t1.position = newPos;
			}

			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
					
				if (newPos.x > 4)
					newPos.x = 4;
				if (newPos.x < -4)
					newPos.x = -4;
				if (newPos.y > 6)
					newPos.y = 6;
				if (newPos.y < -6)
					newPos.y = -6;
	
				t1.position = newPos;
			}

			// At the smallest band the box is wider in y than in x: a drag to (6, 8) ends at (5,
			// 7).
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				
				if (newPos.x > 5)
					newPos.x = 5;
				if (newPos.x < -5)
					newPos.x = -5;
				if (newPos.y > 7)
					newPos.y = 7;
				if (newPos.y < -7)
					newPos.y = -7;

				t1.position = newPos;
			}
		}

		else {
			t1.position = newPos;

			// While NewRay.flag is set the path is not extended, so ObjEnded can step back through
			// positions recorded before it was set.
			if (!NewRay.flag) {
				// The first move always records an entry. After that, only a change of position
				// adds one, so a stationary finger does not fill the array.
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

			// Placement flags are refreshed on every move, so Join sees current values when it
			// runs.
			JoiningFlag ();
		}
	}

	/// <summary>
	/// Snaps the released object to whole units. Example: the board at (2.6, -1.4) lands at (3,
	/// -1). A piece is snapped the same way unless NewRay.flag is set, in which case it is moved
	/// back along its recorded path.
	/// </summary>
	private void ObjEnded (Transform t1)
	{
		float x, y;
		x = Mathf.Round (t1.position.x);
		y = Mathf.Round (t1.position.y);


		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		if (t1.name != "GameObject") {

			// With NewRay.flag set, the piece first goes to the rounded last recorded entry. If
			// nothing was recorded, it goes to TempPos, which is then its position at touch start.
			if (NewRay.flag) {

				if (j == -1) {

					t1.position = TempPos;



				} else {

					t1.position = new Vector3 (
						Mathf.Round (pos [j].x), 
						Mathf.Round (pos [j].y), -2);

				}

			} else {


				t1.position = new Vector3 (x, y, -2);
			}


			// Steps j back up to two more entries, falling back to scanPos when j reaches -1.
			// Example: with entries 0 and 1 and j = 1, the piece goes to pos[1], then pos[0], and
			// finally to scanPos. j is not restored afterwards.
			if (NewRay.flag) {

				if (j == -1) {

					t1.position = new Vector3 (
						TempPos.x, 
						TempPos.y, -1);
					NewRay.doray = false;

				} else {

					j--;

					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (
						Mathf.Round (pos [j].x), 
						Mathf.Round (pos [j].y), -1);

					// NewRay.flag is unchanged since the outer test, so this inner block always
					// runs here.
					if (NewRay.flag) {
				
						if (j == -1) {

							t1.position = new Vector3 (
								scanPos.x, 
								scanPos.y, -1);
				
			
				
						} else {
				
							j--;

							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (
								Mathf.Round (pos [j].x), 
								Mathf.Round (pos [j].y), -1);
							
			
						}
			
					}

					 
					NewRay.doray = false;

				}

			} else {


				// With no NewRay.flag, the piece keeps its snapped x and y and only moves to z =
				// -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// Joins every group whose piece flags are all true. It plays the connect sound, moves every
	/// descendant of each of the group's pieces directly under the parent of the group's first
	/// marker, and clears the group flag so that group is joined only once. r keeps the parent of
	/// the last group joined in this call.
	/// </summary>
	private void Join ()
	{
		

		Transform r = plane;

		JoiningFlag ();
		JoiningFlag ();

		Transform[] child;

		if (wha && FaR && FsR) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}
			r = ForJoin12.MaR.parent;


		
			child = ForJoin12.HaR.transform.GetComponentsInChildren<Transform> ();

			// GetComponentsInChildren includes the root itself, so the name test skips it, along
			// with any descendant that has the same name. DetachChildren first flattens the
			// hierarchy, so every descendant ends up directly under r.
			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HaR.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					// Only descendants with the expected tag are shown. Some pieces use "RunD",
					// "RunU" or "RunR" instead of "Run".
					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

         
         
			child = ForJoin12.HsR.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HsR.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}



			wha = false;
		}

		if (tel && Fe1R && Fe2R && FrR) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}


			r = ForJoin12.Me1R.parent;

			

			child = ForJoin12.He1R.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.He1R.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			child = ForJoin12.He2R.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.He2R.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			child = ForJoin12.HrR.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HrR.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}
		
			tel = false;
		}

		if (vib && FvR && Fb1R) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}

			r = ForJoin12.MvR.parent;

			

			child = ForJoin12.HvR.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HvR.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			child = ForJoin12.Hb1R.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.Hb1R.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;
					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			vib = false;
		}

		if (sky && FyD) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}

			r = ForJoin12.MyD.parent;

			child = ForJoin12.HyD.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HyD.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "RunD") {
						child [i].renderer.enabled = true;
					}
				}
			}
			sky = false;
		}

		if (fac && FaD && FbD) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}

			r = ForJoin12.MaD.parent;

			child = ForJoin12.HaD.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HaD.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;
					if (child [i].tag == "RunU") {
						child [i].renderer.enabled = true;
					}
				}
			}

			child = ForJoin12.HbD.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HbD.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;
					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			fac = false;
		}

		if (twi && Fw1D && Ft2D) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}

			r = ForJoin12.Mw1D.parent;

			child = ForJoin12.Hw1D.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.Hw1D.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}

				}
			}

			child = ForJoin12.Ht2D.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.Ht2D.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}
			twi = false;
		}

		if (mes && Fs2D && FnD) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}

			r = ForJoin12.Ms2D.parent;

			child = ForJoin12.Hs2D.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.Hs2D.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			child = ForJoin12.HnD.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.HnD.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;

					if (child [i].tag == "RunR") {
						child [i].renderer.enabled = true;
					}
				}
			}

			mes = false;
		}

		if (hik && Fi1D) {

			count++;

			if (count < w1) {
				audio.clip = connect; 
				audio.Play ();
			}

			r = ForJoin12.Mi1D.parent;

			child = ForJoin12.Hi1D.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != ForJoin12.Hi1D.transform.name) {
					child [i].DetachChildren ();
					child [i].parent = r;
					if (child [i].tag == "Run") {
						child [i].renderer.enabled = true;
					}
				}
			}

			hik = false;
		}
		// Runs once, in the call that clears the last group flag. It disables pinch zoom, the
		// buttons and BackClick, plays the success effects, gathers the joined pieces under mid,
		// recentres the view and starts the end-of-level countdown.
		if (!wha && !tel && !vib && !sky && !fac && !twi && !mes && !hik && music) {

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

			// Every descendant of the last joined group's parent is moved under mid, so centring
			// mid centres the whole picture.
			child = r.transform.GetComponentsInChildren<Transform> ();

			for (int i = 0; i < child.Length; i++) {
				if (child [i].name != mid.name) {
					child [i].DetachChildren ();
					child [i].parent = mid;
				}
			}

			mid.position = new Vector3 (
				0,
				0,
				mid.position.z);
			
			
			// Fixes the zoom at 12. The board is reset to the origin, inside the ±3 clamp that
			// ObjMove uses for that size.
			camera.orthographicSize = 12;					
			plane.position = new Vector3 (
				0,
				0,
				plane.position.z);
			
		
			light.SetBool ("on", true); 
			
			// Update counts 180 frames from here before showing the level-complete panel.
			over = true;
			levelno = (Application.loadedLevel) + 1;

			// Same first-clear test as in Update. soldavik_demo.dowork is only requested when this
			// level has not been cleared before.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}

			
			// The event name is the scene index captured in Start.
			FlurryManager.logEvent ("Level " + lno);

			// Finds the row for the current user's name. The totals are read from PlayerPrefs
			// before the asynchronous call, so the continuation uses only the captured ints.
			ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);

			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync ().ContinueWith (t => {

				// The first matching row receives the two totals and is saved without waiting for
				// the result.
				ParseObject user = t.Result;
				user ["total_coin_count"] = totalCoins;
				user ["total_hint_used_count"] = totalHints;
               user.SaveAsync ();
        });
			
		}

	}

	/// <summary>
	/// Recomputes the placement flags, but only for groups that are still unjoined; a joined
	/// group's flags keep their last values. A flag is true when its ForJoin12 distance is below
	/// 0.6, the recorded hit collider has the expected name, and that collider's x (for D) or y
	/// (for R) exactly equals the matching marker's. Example: distance 0.4, collider "t" and both y
	/// values 3 set FaR; a y of 2.9 against 3 clears it.
	/// </summary>
	private void JoiningFlag ()
	{
		

		if (sky) {
			if (ForJoin12.DyD < 0.6 && ForJoin12.HyD.collider.name == "p1" &&
				ForJoin12.HyD.collider.transform.position.x == ForJoin12.MyD.position.x) {

				FyD = true;
			} else {
				FyD = false;

			}
		}


		if (fac) {
			if (ForJoin12.DaD < 0.6 && ForJoin12.HaD.collider.name == "c" &&
				ForJoin12.HaD.collider.transform.position.x == ForJoin12.MaD.position.x) {

				FaD = true;
			} else {
				FaD = false;

			}

			if (ForJoin12.DbD < 0.6 && ForJoin12.HbD.collider.name == "o" &&
				ForJoin12.HbD.collider.transform.position.x == ForJoin12.MbD.position.x) {

				FbD = true;
			} else {
				FbD = false;

			}
		}


		if (twi) {
			
			if (ForJoin12.Dw1D < 0.6 && ForJoin12.Hw1D.collider.name == "i" &&
				ForJoin12.Hw1D.collider.transform.position.x == ForJoin12.Mw1D.position.x) {
				Fw1D = true;
			} else {
				Fw1D = false;

			}


			if (ForJoin12.Dt2D < 0.6 && ForJoin12.Ht2D.collider.name == "t3" &&
				ForJoin12.Ht2D.collider.transform.position.x == ForJoin12.Mt2D.position.x) {

				Ft2D = true;
			} else {
				Ft2D = false;

			}


		}


		if (mes) {
			
			if (ForJoin12.Ds2D < 0.6 && ForJoin12.Hs2D.collider.name == "s3" &&
				ForJoin12.Hs2D.collider.transform.position.x == ForJoin12.Ms2D.position.x) {
				Fs2D = true;
			} else {
				Fs2D = false;

			}

			if (ForJoin12.DnD < 0.6 && ForJoin12.HnD.collider.name == "g1" &&
				ForJoin12.HnD.collider.transform.position.x == ForJoin12.MnD.position.x) {
				FnD = true;
			} else {
				FnD = false;
			}
		}



		if (hik) {
			
			if (ForJoin12.Di1D < 0.6 && ForJoin12.Hi1D.collider.name == "k2" &&
				ForJoin12.Hi1D.collider.transform.position.x == ForJoin12.Mi1D.position.x) {
				Fi1D = true;
			} else {
				Fi1D = false;

			}
		}

		// The y comparisons use exact float equality, so they match only when both positions are
		// identical, such as whole-number positions snapped by ObjEnded.
		if (wha) {

			if (ForJoin12.DaR < 0.6 && ForJoin12.HaR.collider.name == "t" &&
				ForJoin12.HaR.collider.transform.position.y == ForJoin12.MaR.position.y) {
				FaR = true;
			} else {
				FaR = false;
			}

			if (ForJoin12.DsR < 0.6 && ForJoin12.HsR.collider.name == "a1" &&
				ForJoin12.HsR.collider.transform.position.y == ForJoin12.MsR.position.y) {
				FsR = true;
			} else {
				FsR = false;
				
			}		
		}

		if (tel) {

			if (ForJoin12.De1R < 0.6 && ForJoin12.He1R.collider.name == "l" &&
				ForJoin12.He1R.collider.transform.position.y == ForJoin12.Me1R.position.y) {
				Fe1R = true;
			} else {
				Fe1R = false;
			}


			if (ForJoin12.De2R < 0.6 && ForJoin12.He2R.collider.name == "g" &&
				ForJoin12.He2R.collider.transform.position.y == ForJoin12.Me2R.position.y) {
				Fe2R = true;
			} else {
				Fe2R = false;
			}


			if (ForJoin12.DrR < 0.6 && ForJoin12.HrR.collider.name == "a2" &&
				ForJoin12.HrR.collider.transform.position.y == ForJoin12.MrR.position.y) {
				FrR = true;
			} else {
				FrR = false;
			}
			 
		}

		if (vib) {

			if (ForJoin12.DvR < 0.6 && ForJoin12.HvR.collider.name == "i1" &&
				ForJoin12.HvR.collider.transform.position.y == ForJoin12.MvR.position.y) {
				FvR = true;
			} else {
				FvR = false;
			}

			if (ForJoin12.Db1R < 0.6 && ForJoin12.Hb1R.collider.name == "e7" &&
				ForJoin12.Hb1R.collider.transform.position.y == ForJoin12.Mb1R.position.y) {
				Fb1R = true;
			} else {
				Fb1R = false;
			}
		}
	
	}


}

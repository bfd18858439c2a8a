/*
 * Handles single-finger touch input for a puzzle scene: it drags pieces, pans the background, and
 * finishes the level when every group of pieces has been joined. A raycast on touch Began picks a
 * collider, and its parent transform is the object moved. That parent is either the background
 * named "GameObject", which is reached through "Plane" and panned within bounds set by the
 * camera's orthographic size, or a piece that is lifted to z -2 and follows the finger while its
 * path is stored in pos. On release, pieces snap to whole units, or step back along that path when
 * NewRay.flag is set. Six Update frames later, Join refreshes the pair flags through JoiningFlag,
 * which reads ForJoin46 values, and then reparents each matched group. When all six group flags
 * are false, Join runs the finish sequence once, and Update counts 180 frames before turning on
 * the LevelComplete animator.
 */
using UnityEngine;
using Parse;
using UnityEngine;



public class MyTouch46 : MonoBehaviour
{
	/// <summary>
	/// Group flags. Each stays true until Join merges its group. Update only handles touch while at
	/// least one is true, and Join runs the finish sequence once all six are false.
	/// </summary>
	public static bool gra,dau,gran,aun,fat,mot;

	/// <summary>
	/// Pair match results, written by JoiningFlag and read by Join. Each one is recomputed only
	/// while its group flag is true, so after a group joins, its flags keep their last value.
	/// </summary>
	bool Fa1R, FmR, Fh1R, FuD, FtD, Fa5D, Fa1D, FfD, Ft1D, Ft2D;
	/// <summary>
	/// j is the path slot ObjEnded steps back from. w1 limits the connect sound: because the test
	/// is count&lt;6, only the first five joins play it.
	/// </summary>
	int j, w1 = 6;
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	/// <summary>
	/// Drag path buffer with a fixed 5000 slots. i marks the last filled slot, and -1 means empty.
	/// Each distinct position during a drag takes one slot.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	/// <summary>
	/// over starts the frame countdown to the LevelComplete animation. work gates all touch
	/// handling and is cleared when that countdown passes 180.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	float dist;
	/// <summary>
	/// Reset to -1 together with j on every touch Began, so each drag records a fresh path.
	/// </summary>
	int i = -1;
	Animator light;
	public Transform mid;
	public static int levelno=0;
	int count = 0;
	/// <summary>
	/// w and wait delay Join. The release frame sets w, wait then rises once per frame, and Join
	/// runs in the sixth Update after release, when wait reaches 6.
	/// </summary>
	int wait = 0;
	bool w=false;
	public AudioClip connect, success;

	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;




	// Use this for initialization
	void Start ()
	{
		// These objects are hidden and their colliders disabled by Join's finish sequence.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		

		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Every group starts unjoined and every pair check starts false. music guards the finish
		// sequence so it runs once.
		mot = fat = aun = gran = dau = gra = true;
		Fa1R = FmR = Fh1R = FuD = FtD = Fa5D = Fa1D = FfD = Ft1D = Ft2D = false;
		
		music = true;

		// lno names the analytics event logged when the level finishes.
		lno = Application.loadedLevel;
		print (lno);

		// The celebration emitters stay hidden until Join's finish sequence enables them and their
		// renderers.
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

		light.SetBool("on",false);

		over = false;
		timer = 0;
		work = true;

	}
	
	// Update is called once per frame
	void Update ()
	{

		// Coin award. Five coins are granted only when the saved LevelCount is at most the current
		// level index. For example, on level 3 with LevelCount 3, coins rise by 5 and LevelCount
		// becomes 4; a replay then sees 4 > 3 and grants nothing. The request flag is cleared
		// either way.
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
			
			soldavik_demo.incr_coin = false;
		}



		if (w == true) {
			wait++;		
		}

		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;

		}
		// After the finish sequence, this counts frames; past 180 it disables input through work
		// and sets the LevelComplete animator's "on" flag.
		if (over) {
			timer++;
		}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		
		// No fingers re-enables dragging, while two or more disable it until all fingers lift, so
		// a multi-touch gesture does not turn into a drag when one finger stays down.
		int tc = Input.touchCount;

		if (tc == 0) {
			mov = true;
		}

		if (tc >= 2) {
			mov = false;
		}
	 

		if (gra == true || dau == true || gran == true || aun == true || fat == true || mot == true) {

			 if (mov && work && tc == 1) {
	 
					Touch t0 = Input.GetTouch (0);
	 

				// g is cleared before the raycast, so a touch that hits nothing leaves g null and
				// the later phases skip it.
				if (t0.phase == TouchPhase.Began) {
					
					Ray ray = Camera.main.ScreenPointToRay (t0.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
							// Colliders named Plane, L, B, U, R, levels, next, replay or play are
							// not dragged as pieces. For any other hit, the parent is moved,
							// unless it is one of the listed UI parents, which keep their
							// position. A piece is pulled to z -2 while held.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
								i = j = -1;
								print (t.name);
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading") {
					
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								else {
									t.position = new Vector3 (t.position.x, t.position.y, -2f);
									ObjBegan (t);
								}
							}
							// A Plane hit moves its parent, which ObjMove pans as the background
							// when that parent is named "GameObject".
							if (g.name == "Plane") {
							t = g.transform.parent;
								ObjBegan (t);
							}
					}
				}
				// Both Moved and Stationary call ObjMove, so path recording and the match checks
				// also run while the finger rests.
				if (g != null && t0.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" ||  t.name=="Hint" || t.name=="ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);
						}
					}
				if (g != null && t0.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name=="Hint" ||  t.name=="ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);
						}
					}
				// Every release with a remembered hit schedules Join, including releases on the
				// background or UI.
				if (g != null && t0.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);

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
	}

	/// <summary>
	/// Stores the start position in scanPos, which ObjEnded falls back to. It also stores the
	/// object's screen depth and the offset between object and touch point, so the object keeps its
	/// grip. Example: object at x 2 and touch at x 1.5 give offset 0.5, so a finger at x 3 puts the
	/// object at 3.5.
	/// </summary>
	void ObjBegan (Transform t1)
	{

				scanPos = t1.position;
				screenPoint = Camera.main.WorldToScreenPoint (scanPos);
				offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x , Input.GetTouch (0).position.y, screenPoint.z));
				TempPos = t1.position;

				if (t1.name != "GameObject") {
				}
	}

	void ObjMove (Transform t1)
	{

		// Reuses screenPoint.z and offset from ObjBegan, so ObjBegan must have run for this touch
		// first.
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch ( 0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

		// Background pan limits shrink as orthographic size grows. A size of 15 locks the
		// background at 0, 12.5 allows ±3, and 8.5 allows x ±5 and y ±7. Sizes outside 8 to 15
		// match no band, so the background does not move. camera is the Camera on this script's
		// own GameObject.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				
				if (curPosition.x > 0)
					curPosition.x = 0;
				if (curPosition.x < -0)
					curPosition.x = -0;
				if (curPosition.y > 0)
					curPosition.y = 0;
				if (curPosition.y < -0)
					curPosition.y = -0;
				
				t1.position = curPosition;
			} 
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				
				if (curPosition.x > 1)
					curPosition.x = 1;
				if (curPosition.x < -1)
					curPosition.x = -1;
				if (curPosition.y > 1)
					curPosition.y = 1;
				if (curPosition.y < -1)
					curPosition.y = -1;
				
				t1.position = curPosition;
			} 
			
			
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				
				if (curPosition.x > 2)
					curPosition.x = 2;
				if (curPosition.x < -2)
					curPosition.x = -2;
				if (curPosition.y > 2)
					curPosition.y = 2;
				if (curPosition.y < -2)
					curPosition.y = -2;
				
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				if (curPosition.y > 3)
					curPosition.y = 3;
				if (curPosition.y < -3)
					curPosition.y = -3;
				
				t1.position = curPosition;
			}
			
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				if (curPosition.y > 4)
					curPosition.y = 4;
				if (curPosition.y < -4)
					curPosition.y = -4;
				
				t1.position = curPosition;
			}
			
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				if (curPosition.y > 5)
					curPosition.y = 5;
				if (curPosition.y < -5)
					curPosition.y = -5;
				
				t1.position = curPosition;
			}
			
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				if (curPosition.y > 6)
					curPosition.y = 6;
				if (curPosition.y < -6)
					curPosition.y = -6;
				
				t1.position = curPosition;
			}
			
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				
				if (curPosition.x > 5)
					curPosition.x = 5;
				if (curPosition.x < -5)
					curPosition.x = -5;
				if (curPosition.y > 7)
					curPosition.y = 7;
				if (curPosition.y < -7)
					curPosition.y = -7;
				
				t1.position = curPosition;
			}
		} else {
			t1.position = curPosition;
			if (NewRay.flag == false) {
				if (i == -1) {
					++i;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else if (t1.position != TempPos) {
					++i;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
				j = i;
			}
			// Refreshes the pair flags on every move, so they reflect the piece's current spot.
			JoiningFlag ();
		}
	}

	void ObjEnded (Transform t1)
	{
		// Rounds to the nearest whole unit, so a piece or background at 2.4 lands on 2.
		float x = (Mathf.Round (t1.position.x));
		float y = (Mathf.Round (t1.position.y));
		// The background snaps to whole units and keeps its own depth.
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);

		}
		if (t1.name != "GameObject") {
			// With NewRay.flag set, the piece goes back along its recorded path. If nothing was
			// recorded, it returns to TempPos. Otherwise it moves one entry back, or two if the
			// flag is still set, reaching scanPos once j hits -1. Example: j 4 ends at pos[2],
			// rounded.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = TempPos;
				}
				else {
				t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else {
				// Without the flag, the piece keeps its rounded release spot at depth -2 before
				// the final drop below.
				t1.position = new Vector3 (x, y, -2f);
			}

			// Every branch leaves the piece at z -1, below the -2 drag depth, and clears
			// NewRay.doray.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);

					if (NewRay.flag == true) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
			} else {
				// t1 is the same transform as the field t when this is called from Update.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}


	/// <summary>
	/// lev starts as the background plane. It only changes when a group joins in this call, and the
	/// finish sequence reparents lev's descendants.
	/// </summary>
	void Join()
	{
		Transform lev = plane;
			// Refreshes all pair flags before any group is tested.
			JoiningFlag ();JoiningFlag ();
			// A group joins only when its flag and every pair flag it needs are true. Every
			// descendant of each moving part, except the root itself, is detached from its own
			// children and placed under the target's parent. Renderers tagged Run are shown, or
			// RunL and RunD for two of the parts. Clearing the group flag stops a second merge.
			if (gra == true && Fa1R == true && FmR == true && Fh1R == true) {


					count++;
					if(count<w1)
					{
					audio.clip=connect;
					audio.Play();
					}

					lev = ForJoin46.Ma1R.parent;
					Transform[] child1 = ForJoin46.Ha1R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child1) {
						if (k.name != ForJoin46.Ha1R.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					Transform[] child2 = ForJoin46.HmR.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child2) {
						if (k.name != ForJoin46.HmR.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					Transform[] child3 = ForJoin46.Hh1R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child3) {
						if (k.name != ForJoin46.Hh1R.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					gra = false;
			}
		
			// Same merge pattern for the two-part dau group.
			if (dau == true && FuD == true && FtD == true) {


					count++;
					if(count<w1)
					{
					audio.clip=connect;
					audio.Play();
					}

					lev = ForJoin46.MuD.parent;
					Transform[] child4 = ForJoin46.HuD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child4) {
						if (k.name != ForJoin46.HuD.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					Transform[] child5 = ForJoin46.HtD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child5) {
						if (k.name != ForJoin46.HtD.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					dau = false;
			}
			
			// aun needs only one pair match.
			if (aun == true && Fa1D == true) {

					count++;
					if(count<w1)
					{
					audio.clip=connect;
					audio.Play();
					}

					lev = ForJoin46.Ma1D.parent;
					Transform[] child7 = ForJoin46.Ha1D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child7) {
						if (k.name != ForJoin46.Ha1D.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					aun = false;
			}
			
			// In this group, the first part shows RunL-tagged renderers instead of Run.
			if (gran == true && Fa5D == true && FfD == true) {

					count++;
					if(count<w1)
					{
					audio.clip=connect;
					audio.Play();
					}

					lev = ForJoin46.Ma5D.parent;
					Transform[] child8 = ForJoin46.Ha5D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child8) {
						if (k.name != ForJoin46.Ha5D.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="RunL")
						{
							k.renderer.enabled = true;
						}
						}
					}
					Transform[] child9 = ForJoin46.HfD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child9) {
						if (k.name != ForJoin46.HfD.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					gran = false;
			}
			
			// fat and mot each merge a single part; mot shows RunD-tagged renderers.
			if (fat == true && Ft1D == true) {

					count++;
					if(count<w1)
					{
					audio.clip=connect;
					audio.Play();
					}

					lev = ForJoin46.Mt1D.parent;
					Transform[] child10 = ForJoin46.Ht1D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child10) {
						if (k.name != ForJoin46.Ht1D.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="Run")
						{
							k.renderer.enabled = true;
						}
						}
					}
					fat = false;
			}
			
			if (mot == true && Ft2D == true) {

					count++;
					if(count<w1)
					{
					audio.clip=connect;
					audio.Play();
					}

					lev = ForJoin46.Mt2D.parent;
					Transform[] child11 = ForJoin46.Ht2D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform k in child11) {
						if (k.name != ForJoin46.Ht2D.transform.name) {
							k.DetachChildren ();
						k.parent = lev;
						if(k.tag=="RunD")
						{
							k.renderer.enabled = true;
						}
						}
					}
					mot = false;
			}
		
		// Finish sequence, run once because music is cleared. It disables pinch zoom, hides the
		// back, coin, bulb and rajmudra objects, disables BackClick, plays success and starts the
		// emitters. It then moves every descendant of lev under mid and recenters mid, the camera
		// size and the plane.
		if ((gra == false && dau == false && gran == false && aun == false && fat == false && mot == false) && music == true) {
						

						pinch = (PinchZoom)GetComponent ("PinchZoom");
						pinch.enabled = false;
						music = false;
				
				back.renderer.enabled = false;
				back.collider.enabled = false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled = false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				
				((BackClick)gameObject.GetComponent ("BackClick")).enabled=false;
				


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
						Transform[] child6 = lev.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform k in child6) {
								if (k.name != mid.name) {
										k.DetachChildren ();
										k.parent = mid;
								}
						}

						mid.position = new Vector3 (0f, 0f, mid.position.z);
						camera.orthographicSize = 12;
						plane.position = new Vector3 (0f, 0f, plane.position.z);
				
				
				light.SetBool("on",true);

						// Starts the 180-frame countdown in Update.
						over = true;


					levelno = Application.loadedLevel + 1;
					
					 // Uses the same first-completion test as the coin award to raise
					 // soldavik_demo.dowork.
					 if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
						soldavik_demo.dowork=true;				
						}

				FlurryManager.logEvent("Level "+lno);



				// Fetches the Parse row whose user_name equals the logged-in user's name, to
				// overwrite its coin and hint totals.
				var userdata = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);

				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				// The lambda's t is the query task, not the dragged-transform field. The totals
				// are taken from PlayerPrefs when the query is sent.
				userdata.FirstAsync().ContinueWith(t =>{

					// Result is the first matching row; SaveAsync is started without waiting for
					// it.
					ParseObject u = t.Result;

					u["total_coin_count"] = totalCoins;
					u["total_hint_used_count"] = totalHints;

					u.SaveAsync();
				});



				}
	}


	/// <summary>
	/// For each unjoined group, a pair flag is true only when three things hold: the ForJoin46
	/// distance value is below 0.6, the part's collider has the expected name, and one coordinate
	/// equals the target's exactly. Exact float equality means a match usually needs whole-unit
	/// positions, such as after ObjEnded's rounding; a piece dragged to x 2.4 fails against a
	/// target at 2.
	/// </summary>
	void JoiningFlag()
	{
				if (dau == true) {
						if (ForJoin46.DuD < 0.6 && ForJoin46.HuD.collider.name == "g") {
								if (ForJoin46.HuD.collider.transform.position.x == ForJoin46.MuD.position.x) {
										FuD = true;
								} else {
										FuD = false;
								}
						} else {
								FuD = false;
						}
						
			
						if (ForJoin46.DtD < 0.6 && ForJoin46.HtD.collider.name == "e") {
								if (ForJoin46.HtD.collider.transform.position.x == ForJoin46.MtD.position.x) {
										FtD = true;
								} else {
				FtD = false;
				}
			} else {
				FtD = false;
			}
		}
		
		if (aun == true) {
			if (ForJoin46.Da1D < 0.6 && ForJoin46.Ha1D.collider.name == "u1") {
				if (ForJoin46.Ha1D.collider.transform.position.x == ForJoin46.Ma1D.position.x) {
					Fa1D = true;
				} else {
					Fa1D = false;
				}
			} else {
				Fa1D = false;
			}
		}
		
		if (gran == true) {
			if (ForJoin46.Da5D < 0.6 && ForJoin46.Ha5D.collider.name == "n1") {
				if (ForJoin46.Ha5D.collider.transform.position.x == ForJoin46.Ma5D.position.x) {
					Fa5D = true;
				} else {
					Fa5D = false;
				}
			} else {
				Fa5D = false;
			}
			if (ForJoin46.DfD < 0.6 && ForJoin46.HfD.collider.name == "a3") {
				if (ForJoin46.HfD.collider.transform.position.x == ForJoin46.MfD.position.x) {
					FfD = true;
				} else {
					FfD = false;
				}
			} else {
				FfD = false;
			}
		}
		
		if (fat == true) {
			if (ForJoin46.Dt1D < 0.6 && ForJoin46.Ht1D.collider.name == "h3") {
				if (ForJoin46.Ht1D.collider.transform.position.x == ForJoin46.Mt1D.position.x) {
					Ft1D = true;
				} else {
					Ft1D = false;
				}
			} else {
				Ft1D = false;
			}
		}
		
		if (mot == true) {
			if (ForJoin46.Dt2D < 0.6 && ForJoin46.Ht2D.collider.name == "h2") {
				if (ForJoin46.Ht2D.collider.transform.position.x == ForJoin46.Mt2D.position.x) {
						 Ft2D = true;
				} else {
				  Ft2D = false;
				}
			} else {
				Ft2D = false;
			}
		}

				// The gra pairs compare y coordinates, while the other groups compare x.
				if (gra == true) {
						if (ForJoin46.Da1R < 0.6 && ForJoin46.Ha1R.collider.name == "n") {
								if (ForJoin46.Ha1R.collider.transform.position.y == ForJoin46.Ma1R.position.y) {
										Fa1R = true;
								} else {
										Fa1R = false;
								}
						} else {
								Fa1R = false;
						}
						if (ForJoin46.DmR < 0.6 && ForJoin46.HmR.collider.name == "o") {
								if (ForJoin46.HmR.collider.transform.position.y == ForJoin46.MmR.position.y) {
										FmR = true;
								} else {
										FmR = false;
								}
						} else {
								FmR = false;
						}
						if (ForJoin46.Dh1R < 0.6 && ForJoin46.Hh1R.collider.name == "e1") {
								if (ForJoin46.Hh1R.collider.transform.position.y == ForJoin46.Mh1R.position.y) {
										Fh1R = true;
								} else {
								Fh1R = false;
								}
						} else {
								Fh1R = false;
						}
				}
	}

}

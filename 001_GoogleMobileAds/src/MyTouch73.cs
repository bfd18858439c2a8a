/*
 * Lets one finger drag objects and pan the board in a level, then merges object groups as they
 * meet until the level is cleared. Update reads the touch each frame and raycasts when a touch
 * begins. It routes the hit object's parent through ObjBegan, ObjMove and ObjEnded, and a release
 * sets w so that Join runs a few frames later. JoiningFlag turns the distances and transforms
 * published by ForJoin73 into readiness flags, and Join reparents each ready group and clears its
 * public static group flag. Once all seven group flags are false, Join runs the completion
 * sequence once, saves progress and copies the coin and hint totals to a Parse row. Update then
 * shows the level-complete animation after 180 frames.
 */
using UnityEngine;
using Parse;

public class MyTouch73 : MonoBehaviour
{
	/// <summary>
	/// Index of the last entry written to pos, where -1 means nothing is recorded yet. It is reset
	/// to -1 together with j when a touch begins on a movable object.
	/// </summary>
	int i = -1;
	/// <summary>
	/// Record of the distinct positions along the current drag. ObjMove fills it while NewRay.flag
	/// is clear, and ObjEnded reads it back. ObjMove's local pos hides this field, so it is reached
	/// there as this.pos.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Seven group flags, each true while that group is still unjoined. Join sets each one false
	/// once its readiness flags hold, and the level completes when all seven are false. Because
	/// they are static they outlive a scene load, which is why Start sets them back to true.
	/// </summary>
	public static bool dri, vid, gma, ima, neww, cal, web;
	/// <summary>
	/// Readiness flags, one per pairing checked in JoiningFlag. Some groups need two of them before
	/// Join merges them; for example, gma needs both FgR and Fi3R.
	/// </summary>
	bool FrR = false, Fd2R = false, FgR = false, Fi3R = false, FeD = false, FwD = false, Fi2D = false, FgD = false, FlD = false, FnD = false, FwR = false;
	/// <summary>
	/// j is the read cursor into pos, which ObjEnded moves back from i. w1 caps the connect sound:
	/// it plays only while count is below 7, so only for the first six joins.
	/// </summary>
	int j = 0, w1 = 7;
	/// <summary>
	/// Guards the completion block in Join so that it runs once, even though Join keeps being
	/// called after every group has joined.
	/// </summary>
	bool music=true;
	bool isdown = false;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the 180-frame countdown to the level-complete animation. work must be true for
	/// touches to move anything, and it is cleared when that animation starts.
	/// </summary>
	public static bool over,work;
	int timer = 0,lno;
	Animator light;
	public Transform mid;
	/// <summary>
	/// Index of the next scene (loadedLevel + 1), written in both Update and Join.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// count tallies joins made in this scene. wait counts frames after a release before Join runs.
	/// coin holds the stored coin total while the reward is applied.
	/// </summary>
	int count = 0, wait = 0,coin;
	bool w = false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;


	/// <summary>
	/// Every object looked up by name here must exist when Start runs, since GetComponent is called
	/// directly on each Find result.
	/// </summary>
	void Start ()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		web = cal = neww = ima = gma = vid = dri = true;
		FrR = Fd2R = FgR = Fi3R = FeD = FwD = Fi2D = FgD = FlD = FnD = FlD = FwR = false;
		music = true;
		// Scene index, later sent with the analytics event when the level completes.
		lno =Application.loadedLevel;
		print (lno);
		// The emitters and their renderers stay off until Join's completion block turns them on.
		p.enabled = false;
		p.renderer.enabled=false;
		p1.enabled = false;
		p1.renderer.enabled=false;
		p2.enabled = false;
		p2.renderer.enabled=false;
		p3.enabled = false;
		p3.renderer.enabled=false;
		count = 0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
		
	}


	void Update ()
	{
		// Consumes a one-shot request set on soldavik_demo. The 5-coin reward is granted only
		// while the stored LevelCount does not exceed this scene's index, and LevelCount is then
		// raised past it. For example, at scene 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4, so replaying scene 3 earns nothing more.
		if (soldavik_demo.incr_coin) {
			levelno = (Application.loadedLevel) + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin+=5;
				PlayerPrefs.SetInt ("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}	
		soldavik_demo.incr_coin = false;		
		}
		// While w is set, wait rises once per frame, and Join runs on the sixth frame (wait 6 >
		// 5). Both counters then reset.
		if(w)
		{
			wait++;
			
		}
		if(wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}

		// After Join sets over, timer counts frames. Past 180 frames, the level-complete animator
		// is switched on, work stops all dragging, and onhit.isadd is set.
		if (over) {
			timer++;
		}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool("on",true);
			onhit.isadd = true;
		} 
	// mov latches. Two or more fingers disable dragging, and dragging comes back only after every
	// finger lifts, so lifting one finger of a pinch does not start a drag.
	int c = Input.touchCount;

	if(c == 0)
	{
		mov = true;
	}
	if(c >= 2)
	{
		mov = false;
	}
		// All touch input is ignored once every group has joined.
		if (dri == false && vid == false && gma == false && ima == false && neww == false && cal == false && web == false) {
		}
		else			
		{
						// Only a single touch drives dragging; each phase block below reads that
						// same touch.
						if (mov && work &&  c==1) {
							Touch touch = Input.GetTouch(0);
							if (touch.phase == TouchPhase.Began) {
								
								Ray ray = Camera.main.ScreenPointToRay (touch.position);
								RaycastHit hit;
				
								// g is cleared first, so a touch that begins on nothing causes the
								// Moved, Stationary and Ended blocks to be skipped until the next
								// touch begins.
								g = null;
								if (Physics.Raycast (ray, out hit)) {
									g = hit.collider.gameObject;
									// Objects with these names are never dragged themselves. Of
									// them, only Plane moves anything, by dragging its parent in
									// the check after this block.
									if (g.name != "Plane"  &&  g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"  && g.name != "play") {
											t = g.transform.parent;
											// A new drag on a movable object restarts the position
											// record.
											i = j = -1;
										print(t.name);
										// Objects under these parents stay where they are: the
										// position is reassigned unchanged and no drag starts.
										if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint"  || t.name=="ref" || t.name=="loading")
									{
										t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									}
										else
										{
										// A held object is pulled to z = -2; ObjEnded sets z to -1
										// when it is released.
										t.position = new Vector3 (t.position.x, t.position.y, -2);
										ObjBegan (t);
									}
								}
								// Touching Plane drags its parent instead.
								if (g.name == "Plane") {
									t = g.transform.parent;
									ObjBegan (t);
									
								}
							}
						} 
								// Both Moved and Stationary call ObjMove, so the object tracks the
								// finger even on frames without motion. t still holds the parent
								// chosen when the touch began.
								if (g != null && touch.phase == TouchPhase.Moved) {
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"  && g.name != "play") {
									if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint"  || t.name=="ref" || t.name=="loading" )
									{
										t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									}
									else
									{
										t.position = new Vector3 (t.position.x, t.position.y, -2);

									ObjMove (t);
									}
								}
			
								if (g.name == "Plane") {
									
									ObjMove (t);
								}
			 
						}
						if (g != null && touch.phase == TouchPhase.Stationary) {
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"  && g.name != "play") {
									if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint"  || t.name=="ref" || t.name=="loading" )
									{
										t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									}
									else
									{
										t.position = new Vector3 (t.position.x, t.position.y, -2);

										ObjMove (t);
									}
								
								}

								if (g.name == "Plane") {
										
										ObjMove (t);
								}
						}
								// On release, ObjEnded places the object and w starts the
								// countdown to Join. w is set for every release whose touch began
								// on a hit, including UI parents and Plane.
								if (g != null && touch.phase == TouchPhase.Ended) {
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"  && g.name != "play") {
											if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint"  || t.name=="ref" || t.name=="loading" )
										{
												t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
										}
											else
											{
												t.position = new Vector3 (t.position.x, t.position.y, -2);

												ObjEnded (t);
											}
				
										}

										if (g.name == "Plane")
										{
											ObjEnded(t);
										}
									w = true;
					}
			
				}
		}


		}
	
	/// <summary>
	/// Stores the grab state. scanPos is the drag start, which ObjEnded can fall back to, and
	/// screenPoint.z is the depth used to turn finger positions into world points. offset keeps the
	/// grabbed point under the finger instead of jumping the object's centre to it; an object at x
	/// = 3 grabbed at world x = 2.5 gets offset.x = 0.5.
	/// </summary>
	void ObjBegan(Transform t1)
		{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

		/// <summary>
		/// Moves t1 to the finger position plus offset, at the depth captured in ObjBegan. The
		/// object named GameObject pans inside bounds picked from this object's camera size. Any
		/// other object follows freely, adds its new position to the record and refreshes the
		/// readiness flags.
		/// </summary>
		void ObjMove (Transform t1)
	{
		
		Vector3 curPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 pos = Camera.main.ScreenToWorldPoint (curPos) + offset;
		// Each band clamps x and y to a box that widens as orthographicSize shrinks. Size 12.5
		// falls in [12, 13) and limits both axes to ±3, and size 8.5 allows x ±5 and y ±7. Sizes
		// from just above 14.4 up to 15 pin the board at the origin. Outside 8 to 15, no band
		// matches and the position is not updated.
		if (t1.name == "GameObject") {
			if ((camera.orthographicSize > 14.4) && (camera.orthographicSize <= 15)) {
				if (pos.x > 0f) {
					pos.x = 0f;
				}
				if (pos.x < -0f) {
					pos.x = -0f;
				}
				if (pos.y > 0f) {
					pos.y = 0f;
				}
				if (pos.y < -0f) {
					pos.y = -0f;
				}
				t1.position = pos;
			}
			if ((camera.orthographicSize >= 14f) && (camera.orthographicSize <= 14.4)) {
				if (pos.x > 1) {
					pos.x = 1;
				}
				if (pos.x < -1) {
					pos.x = -1;
				}
				if (pos.y > 1) {
					pos.y = 1;
				}
				if (pos.y < -1) {
					pos.y = -1;
				}
				t1.position = pos;
			}
			if ((camera.orthographicSize >= 13) && (camera.orthographicSize < 14)) {
				if (pos.x > 2f) {
					pos.x = 2f;
				}
				if (pos.x < -2f) {
					pos.x = -2f;
				}
				if (pos.y > 2f) {
					pos.y = 2f;
				}
				if (pos.y < -2f) {
					pos.y = -2f;
				}
				t1.position = pos;
			}
			if ((camera.orthographicSize >= 12) && (camera.orthographicSize < 13)) {
				if (pos.x > 3f) {
					pos.x = 3f;
				}
				if (pos.x < -3f) {
					pos.x = -3f;
				}
				if (pos.y > 3f) {
					pos.y = 3f;
				}
				if (pos.y < -3f) {
					pos.y = -3f;
				}
				t1.position = pos;
			}
			if ((camera.orthographicSize >= 11) && (camera.orthographicSize < 12)) {
				if (pos.x > 3f) {
					pos.x = 3f;
				}
				if (pos.x < -3f) {
					pos.x = -3f;
				}
				if (pos.y > 4f) {
					pos.y = 4f;
				}
				if (pos.y < -4f) {
					pos.y = -4f;
				}
				t1.position = pos;
			}

			if ((camera.orthographicSize >= 10) && (camera.orthographicSize < 11)) {
				if (pos.x > 4f) {
					pos.x = 4f;
				}
				if (pos.x < -4f) {
					pos.x = -4f;
				}
				if (pos.y > 5f) {
					pos.y = 5f;
				}
				if (pos.y < -5f) {
					pos.y = -5f;
				}
				t1.position = pos;
			}
			if ((camera.orthographicSize >= 9) && (camera.orthographicSize < 10)) {
				if (pos.x > 4f) {
					pos.x = 4f;
				}
				if (pos.x < -4f) {
					pos.x = -4f;
				}
				if (pos.y > 6f) {
					pos.y = 6f;
				}
				if (pos.y < -6f) {
					pos.y = -6f;
				}
				t1.position = pos;
			}
			if ((camera.orthographicSize >= 8) && (camera.orthographicSize < 9)) {
				if (pos.x > 5f) {
					pos.x = 5f;
				}
				if (pos.x < -5f) {
					pos.x = -5f;
				}
				if (pos.y > 7f) {
					pos.y = 7f;
				}
				if (pos.y < -7f) {
					pos.y = -7f;
				}
				t1.position = pos;
			}
		} else {
			t1.position = pos;
			// Positions are recorded only while NewRay.flag is clear, and only when they differ
			// from the last stored one, so a stationary finger adds nothing. j follows i so that
			// ObjEnded starts from the newest entry.
			if (!NewRay.flag) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					this.pos [i] = TempPos;
				} else {
					if( t1.position != TempPos)
					{
						i++;
						TempPos = t1.position;
						this.pos [i] = TempPos;
					}
				}
			
			j = i;
			}
			// Recomputed on every move, so the readiness flags follow the dragged object.
			JoiningFlag ();
		} 
	}
	
		/// <summary>
		/// Snaps the released object to whole-number x and y; the object named GameObject gets only
		/// this snap. For any other object with NewRay.flag clear, it is snapped and set to z = -1.
		/// With NewRay.flag set, it steps back two entries along the drag record, or to a start
		/// position when fewer remain, and NewRay.doray is cleared.
		/// </summary>
		void ObjEnded (Transform t1)
	{

		// Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
		float oi = Mathf.Round (t1.position.x);
		float io = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (oi, io, t1.position.z);
		}

		if (t1.name != "GameObject") {

			// This placement keeps z = -2; the block below decides the final position and sets z =
			// -1.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
			} else {
			
				t1.position = new Vector3 (oi, io, -2);

			}

			// Traced cases: with entries 0 to 4 recorded (j = 4), the object ends at the rounded
			// pos[2]. With j = 1, it steps to pos[0] and then to scanPos. With j = 0, it goes
			// straight to scanPos, and with j = -1 it returns to TempPos.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				}
				else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					if (NewRay.flag) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
							
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);	
						}
					}
						NewRay.doray = false;
				}
			} else {
				// Keeps the snapped x and y from above. y is read from the field t, which is the
				// same transform Update passed in.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}


	}

	
	/// <summary>
	/// Merges every pending group whose readiness flags hold. Its transforms are moved under the
	/// parent of the matching M transform from ForJoin73, and its group flag is cleared so it never
	/// merges again. Each merge advances count, and once the last group clears, the completion
	/// block runs.
	/// </summary>
	void Join ()
	{
		// T starts as the board and ends as the parent of the last group merged in this call; the
		// completion block gathers everything under it.
		Transform T = plane;
		// The readiness flags are refreshed from ForJoin73 before any group is tested.
		JoiningFlag ();
		JoiningFlag ();
		if (dri == true) {
			if (dri == true && FrR == true) {
				// The connect sound plays for joins 1 to 6 only; the seventh and final join is
				// followed by the success clip in the completion block.
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.MrR.parent;
				// GetComponentsInChildren includes the root itself, which the name test skips.
				// Every other transform is detached from its own children and reparented, which
				// flattens the whole subtree under T. Those tagged Run get their renderer enabled.
				Transform[] a = ForJoin73.HrR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HrR.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				dri = false;
			}
		}
		if (vid == true) {
			if (vid == true && Fd2R == true) {
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.Md2R.parent;
				Transform[] a = ForJoin73.Hd2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.Hd2R.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				vid = false;
			}
		}

		if (gma == true) {
			// This group needs both of its readiness flags, and it merges two subtrees under the
			// same T.
			if (gma == true && FgR == true && Fi3R == true) {
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.MgR.parent;
				Transform[] a = ForJoin73.HgR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HgR.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				a = ForJoin73.Hi3R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.Hi3R.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				gma = false;
			}
		}
		if (web == true) {
			if (web == true && FwR == true) {
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.MwR.parent;
				Transform[] a = ForJoin73.HwR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HwR.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				web = false;
			}
		}	
		if (neww == true) {
			if (neww == true && FeD == true && FwD == true) {
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.MeD.parent;
				Transform[] a = ForJoin73.HeD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HeD.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				a = ForJoin73.HwD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HwD.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					// The second subtree of this group reveals objects tagged RunU rather than
					// Run.
					if(c.tag == "RunU")
					{
						c.renderer.enabled = true;
					}
					}
				}
				neww = false;
			}
		}
		if (ima == true) {
			if (ima == true && Fi2D == true && FgD == true) {
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.Mi2D.parent;
				Transform[] a = ForJoin73.Hi2D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.Hi2D.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				a = ForJoin73.HgD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HgD.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				ima = false;
			}
		}
		if (cal == true) {
			if (cal == true && FlD == true && FnD == true) {
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T = ForJoin73.MlD.parent;
				Transform[] a = ForJoin73.HlD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HlD.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				a = ForJoin73.HnD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in a) {
					if(c.name != ForJoin73.HnD.transform.name)
					{
					c.DetachChildren ();
					c.parent = T;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
					}
				}
				cal = false;
			}
		}
		// Runs once, guarded by music. It disables pinch zoom, the previous, hcoin, bulb and
		// hrajmudra objects, and BackClick. It then plays the success clip and starts the four
		// emitters.
		if (dri == false && vid == false && gma == false && ima == false && neww == false && cal == false && web == false  && music) {
			pinch = transform.GetComponent<PinchZoom>();
			pinch.enabled = false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			gameObject.GetComponent<BackClick>().enabled=false;
			this.audio.clip = success;
			this.audio.Play();
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			// Every transform under T except mid is moved under mid. mid is then centred, the
			// camera size is reset to 12 and the board returns to the origin.
			Transform[] a = T.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform c in a) {
				if(c.name != mid.name)
				{
				c.DetachChildren ();
				c.parent = mid;
				}
			}
			mid.position = new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0f,0f,plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame countdown in Update.
			over = true;
			levelno = Application.loadedLevel + 1;
			// Only a first clear of this level (stored LevelCount not past the current index) sets
			// soldavik_demo.dowork; replays of an earlier level leave it unset.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}
			// lno is the scene index read in Start.
			FlurryManager.logEvent("Level "+lno);
			// PlayerPrefs is read here on the main thread, so the continuation below uses only the
			// copied ints.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Requires a current Parse user, whose Username selects the UserDataTable row.
			var query = ParseObject.GetQuery("UserDataTable")
								.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// Runs off the main thread once the query completes; t.Result is the first
			// UserDataTable row whose user_name matches the current Parse user, and the coin and
			// hint totals read from PlayerPrefs above are copied into it before saving.
			query.FirstAsync().ContinueWith(t => {
				ParseObject completed_Level = t.Result;
				completed_Level["total_coin_count"] = totalCoins;
				completed_Level["total_hint_used_count"] = totalHints;
				completed_Level.SaveAsync();
			});

		}
	}
	
	/// <summary>
	/// For each pending group, sets each readiness flag true only when three things hold. The
	/// ForJoin73 distance for that pairing must be under 0.6, the hit collider must have the
	/// expected name, and its coordinate must equal the M transform's. Otherwise the flag is set
	/// false, so a flag drops back if the object moves away.
	/// </summary>
	void JoiningFlag ()
	{
		if (ima == true) {
						// The float == needs an exact match, which the whole-number snapping in
						// ObjEnded can produce.
						if (ForJoin73.Di2D < 0.6 && ForJoin73.Hi2D.collider.name == "m") {
								if (ForJoin73.Hi2D.collider.transform.position.x == ForJoin73.Mi2D.position.x) {
										Fi2D = true;
								} else {
										Fi2D = false;
								}
						} else {
								Fi2D = false;
						}
						if (ForJoin73.DgD < 0.6 && ForJoin73.HgD.collider.name == "e5") {
								if (ForJoin73.HgD.collider.transform.position.x == ForJoin73.MgD.position.x) {
										FgD = true;
								} else {
										FgD = false;
								}
						} else {
								FgD = false;
						}
				}
		if (neww == true) {
			if (ForJoin73.DeD < 0.6 && ForJoin73.HeD.collider.name == "w") {
				if (ForJoin73.HeD.collider.transform.position.x == ForJoin73.MeD.position.x) {
					FeD = true;
				} else {
					FeD = false;
				}
			} else {
				FeD = false;
			}
				if (ForJoin73.DwD < 0.6 && ForJoin73.HwD.collider.name == "s") {
						if (ForJoin73.HwD.collider.transform.position.x == ForJoin73.MwD.position.x) {
								FwD = true;
						} else {
								FwD = false;
						}
				} else {
						FwD = false;
				}
		}
		if (cal == true) {
				if (ForJoin73.DlD < 0.6 && ForJoin73.HlD.collider.name == "e4") {
						if (ForJoin73.HlD.collider.transform.position.x == ForJoin73.MlD.position.x) {
								FlD = true;
						} else {
								FlD = false;
						}
				} else {
						FlD = false;
				}
				if (ForJoin73.DnD < 0.6 && ForJoin73.HnD.collider.name == "d3") {
						if (ForJoin73.HnD.collider.transform.position.x == ForJoin73.MnD.position.x) {
								FnD = true;
						} else {
								FnD = false;
						}
				} else {
						FnD = false;
				}
		}
		// The pairings from here on compare y instead of x.
		if (dri == true) {
						if (ForJoin73.DrR < 0.6 && ForJoin73.HrR.collider.name == "i") {
								if (ForJoin73.HrR.collider.transform.position.y == ForJoin73.MrR.position.y) {
										FrR = true;
								} else {
										FrR = false;
								}
						} else {
								FrR = false;
						}
				}
		if (vid == true) {
						if (ForJoin73.Dd2R < 0.6 && ForJoin73.Hd2R.collider.name == "e3") {
								if (ForJoin73.Hd2R.collider.transform.position.y == ForJoin73.Md2R.position.y) {
										Fd2R = true;
								} else {
										Fd2R = false;
								}
						} else {
								Fd2R = false;
						}
				}
		if (gma == true) {
						if (ForJoin73.DgR < 0.6 && ForJoin73.HgR.collider.name == "m2") {
								if (ForJoin73.HgR.collider.transform.position.y == ForJoin73.MgR.position.y) { 
										FgR = true;
								} else {
										FgR = false;
								}
						} else {
								FgR = false;
						}
						if (ForJoin73.Di3R < 0.6 && ForJoin73.Hi3R.collider.name == "l1") {
								if (ForJoin73.Hi3R.collider.transform.position.y == ForJoin73.Mi3R.position.y) { 
										Fi3R = true;
								} else {
										Fi3R = false;
								}
						} else {
								Fi3R = false;
						}
				}
		if (web == true) {
			if (ForJoin73.DwR < 0.6 && ForJoin73.HwR.collider.name == "e2") {
				if (ForJoin73.HwR.collider.transform.position.y == ForJoin73.MwR.position.y) { 
					FwR = true;
				} else {
					FwR = false;
				}
			} else {
				FwR = false;
			}
		}
	}

}

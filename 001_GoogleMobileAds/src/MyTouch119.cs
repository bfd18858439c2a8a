/*
 * Drives one puzzle level from touch input: a single finger drags a piece (the parent of the
 * touched collider) or pans the board, two or more fingers block dragging, and a release snaps the
 * piece to whole units. Six static group flags start true, and each is cleared once its pieces
 * line up with partners described by ForJoin119. JoiningFlag computes the per-piece alignment
 * flags during drags, and Join, run on the sixth frame after every release, merges matched pieces
 * under a shared parent. When all six groups are cleared the level completes: controls are hidden,
 * effects and sound play, an analytics event and the player's Parse row are updated, and after a
 * 180-frame countdown the LevelComplete animator is switched on.
 */
using UnityEngine;
using Parse;


public class MyTouch119 : MonoBehaviour
{

	/// <summary>
	/// One flag per group still unjoined. Start sets all six true and Join clears each when its
	/// group connects, so all false means the level is solved. They are static, so Start must reset
	/// them on every load.
	/// </summary>
	public static bool sat;
	public static bool mit;
	public static bool aml;
	public static bool san;
	public static bool tul;
	public static bool nee;

	/// <summary>
	/// Per-piece alignment flags written by JoiningFlag and read by Join; a group joins only when
	/// all of its flags are true.
	/// </summary>
	bool FmR=false,Fa1R=false,FvR=false,Fi1R=false,FaD=false,Fa2D=false,FoD=false,Fl2D=false,FeD=false;
	/// <summary>
	/// Index into pos of the position a release falls back to; ObjEnded walks it backwards.
	/// </summary>
	int j=0;
	bool music;
	bool isdown = false;
	Vector3 scanPos,offset,screenPoint;	
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Index of the last entry recorded in pos, or -1 before the first move; Update resets i and j
	/// to -1 at each touch Began.
	/// </summary>
	int i = -1;
	/// <summary>
	/// Path of distinct positions for one drag; with 5000 slots and i reset per drag, a drag can
	/// record at most 5000 distinct positions.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Cleared as soon as two or more fingers touch and set again only when no finger is down.
	/// </summary>
	private bool mov;
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	Transform level;
	Transform plane;

	PinchZoom pinch;
	GameObject g;

	float dist;

	/// <summary>
	/// over runs the completion countdown in Update; work is cleared when it ends, which stops all
	/// touch handling.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;

	Animator light;

	public Transform mid;

	public static int levelno;

	int count = 0;

	/// <summary>
	/// The connect clip plays only while count is below this, so the first five joins are heard and
	/// a sixth is silent.
	/// </summary>
	int w1 = 6;

	/// <summary>
	/// After a release w is set, and wait counts frames until Join runs.
	/// </summary>
	int wait = 0;
	bool w = false;

	public AudioClip connect;
	public AudioClip success;

	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;

	int lno;
	int coin;

	/// <summary>
	/// Every object looked up by name here must exist in the scene, since each result is used
	/// without a null check.
	/// </summary>
	void Start ()
	{

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
			
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		// Static values survive scene loads, so every group is reopened here.
		nee = tul = san = aml = mit = sat = true;
		FmR = false;Fa1R = false;FvR = false;Fi1R = false;FaD = false;Fa2D = false;FoD = false;Fl2D = false;FeD = false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// Effects stay hidden, as emitter and renderer, until Join completes the level.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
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

				// Coin award raised by soldavik_demo: a level pays 5 coins only on its first
				// finish. Example: level index 7 with LevelCount 7 adds 5 coins and stores
				// LevelCount 8; replaying level 7 then finds 8 > 7 and pays nothing. The flag is
				// cleared either way.
				if (soldavik_demo.incr_coin) {
						levelno = Application.loadedLevel + 1;
						coin = PlayerPrefs.GetInt ("coins");
						if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
								coin = coin + 5;
								PlayerPrefs.SetInt("LevelCount", levelno);
								PlayerPrefs.SetInt ("coins", coin);
								PlayerPrefs.Save ();
						level_select.go = true;
						}
						soldavik_demo.incr_coin = false;
			}
				// Checked before this frame's touch handling, so Join runs on the sixth Update
				// after the release that set w.
				if (w) {
						wait++;
				}
				if (wait > 5) {
						Join ();
						wait = 0;
						w = false;
				}

		// Countdown started by Join; once it passes 180 frames, touches are disabled, the
		// LevelComplete animator is switched on and onhit.isadd is raised.
		if (over) {
			timer++;
		}
		if (timer > 180) {
			over = false;
			work = false;
			(level).GetComponent<Animator> ().SetBool("on", true);
			onhit.isadd = true;
		}

		// Two or more fingers clear mov, and it stays cleared until every finger lifts.
		int numberOfTouches = Input.touchCount;

		if (numberOfTouches == 0) {
			mov = true;
		}

		if (numberOfTouches >= 2) {
			mov = false;
		}

		// With all groups joined, touches are ignored.
		if (!(sat || mit || aml || san || tul || nee)) {

		} 
		else {

			// Dragging needs exactly one finger, no pinch in progress, and work still set.
			if (mov && work && numberOfTouches == 1) {
				Touch theTouch = Input.GetTouch (0);


				if (theTouch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (theTouch.position); 
					RaycastHit hit;
					// Cleared first so a touch that hits nothing leaves no target for the later
					// phases.
					g = null;
					if (Physics.Raycast (ray, out hit)) { 
						
						g = hit.collider.gameObject;
						// The excluded names are never dragged as pieces; any other hit moves its
						// parent transform.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						t = g.transform.parent;
						// A new drag starts with an empty path.
						i = j = -1;
						print (t.name);
						// Parents with these panel names are given their own position back, so
						// they never move.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);

						} else {
							// Lifted to z -2 while held; ObjEnded puts it down at z -1.
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjBegan (t);
						}
					}
						// Touching the plane pans its parent, the board.
						if (g.name == "Plane") {
						t = g.transform.parent;
						ObjBegan (t);
						}
					}

				}


				// Moved and Stationary both call ObjMove, so the piece keeps tracking the finger
				// and JoiningFlag keeps running while the finger rests.
				if (g != null && theTouch.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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


				if (g != null && theTouch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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


				// Ended settles the piece or board through ObjEnded.
				if (g != null && theTouch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);

						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjEnded (t);
						}
					}
						if (g.name == "Plane") {
							ObjEnded (t);
						}
					// Set for any touch that began on a collider, whatever it hit, which schedules
					// Join through the delay in Update.
					w = true;

				}
			}
		}
	}

	/// <summary>
	/// Stores the start position and the offset between the object and the world point under the
	/// finger at the object's screen depth, so ObjMove keeps the grab point under the finger.
	/// Example: piece at (3, 2) and finger at (2.6, 2.3) give an offset of (0.4, -0.3) in x and y.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));

		// Start position, used by ObjEnded when the drag recorded nothing.
		TempPos = t1.position;
		if (t1.name != "GameObject") {

        }

	}

	void ObjMove (Transform t1)
	{

		// The finger is projected at the depth stored by ObjBegan, then the offset is added.
		Vector3 currentScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint (currentScreenPoint) + offset;
		// Board panning, clamped to a range that narrows as orthographicSize grows. Example: at
		// size 10.5 a target of (6, -7) becomes (4, -5). Outside sizes 8 to 15 no band matches and
		// the board stays put. camera is the Camera on this script's own GameObject.
		if (t1.name == "GameObject") {
				if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
						// At the widest zoom the board is pinned at the origin.
						if (currentPosition.x > 0) {
								currentPosition.x = 0;
						}
						if (currentPosition.x < -0) {
								currentPosition.x = -0;
						}
						if (currentPosition.y > 0) {
								currentPosition.y = 0;
						}
						if (currentPosition.y < -0) {
								currentPosition.y = -0;
						}
						t1.position = currentPosition;
				}


				if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
						if (currentPosition.x > 1) {
								currentPosition.x = 1;
						}
						if (currentPosition.x < -1) {
								currentPosition.x = -1;
						}
						if (currentPosition.y > 1) {
								currentPosition.y = 1;
						}
						if (currentPosition.y < -1) {
								currentPosition.y = -1;
						}
						t1.position = currentPosition;
				}
				if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
						if (currentPosition.x > 2) {
								currentPosition.x = 2;
						}
						if (currentPosition.x < -2) {
								currentPosition.x = -2;
						}
						if (currentPosition.y > 2) {
								currentPosition.y = 2;
						}
						if (currentPosition.y < -2) {
								currentPosition.y = -2;
						}
						t1.position = currentPosition;
				}
				if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
						if (currentPosition.x > 3) {
								currentPosition.x = 3;
						}
						if (currentPosition.x < -3) {
								currentPosition.x = -3;
						}
						if (currentPosition.y > 3) {
								currentPosition.y = 3;
						}
						if (currentPosition.y < -3) {
								currentPosition.y = -3;
						}
						t1.position = currentPosition;
				}
				if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
						if (currentPosition.x > 3) {
								currentPosition.x = 3;
						}
						if (currentPosition.x < -3) {
								currentPosition.x = -3;
						}
						if (currentPosition.y > 4) {
								currentPosition.y = 4;
						}
						if (currentPosition.y < -4) {
								currentPosition.y = -4;
						}
						t1.position = currentPosition;
				}
				if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
						if (currentPosition.x > 4) {
								currentPosition.x = 4;
						}
						if (currentPosition.x < -4) {
								currentPosition.x = -4;
						}
						if (currentPosition.y > 5) {
								currentPosition.y = 5;
						}
						if (currentPosition.y < -5) {
								currentPosition.y = -5;
						}
						t1.position = currentPosition;
				}
				if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
						if (currentPosition.x > 4) {
								currentPosition.x = 4;
						}
						if (currentPosition.x < -4) {
								currentPosition.x = -4;
						}
						if (currentPosition.y > 6) {
								currentPosition.y = 6;
						}
						if (currentPosition.y < -6) {
								currentPosition.y = -6;
						}
						t1.position = currentPosition;
				}
				if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
						if (currentPosition.x > 5) {
								currentPosition.x = 5;
						}
						if (currentPosition.x < -5) {
								currentPosition.x = -5;
						}
						if (currentPosition.y > 7) {
								currentPosition.y = 7;
						}
						if (currentPosition.y < -7) {
								currentPosition.y = -7;
						}
						t1.position = currentPosition;
				}


		}
		else {
			// Pieces follow the finger without clamping.
			t1.position = currentPosition;
			// While NewRay.flag is clear, each new distinct position is appended and j follows it;
			// while it is set nothing is recorded, so j keeps the last position recorded before.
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
			// Alignment is refreshed on every move, not only on release.
			JoiningFlag ();
		}

	}



	/// <summary>
	/// Mathf.Round sends halves to the even whole number, so 2.5 becomes 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded (Transform t1)
	{	
		
		float x2 = Mathf.Round (t1.position.x);

		float y2 = Mathf.Round (t1.position.y);

		if (t1.name == "GameObject") {
						t1.position = new Vector3 (x2, y2, t1.position.z);
		}

		if (t1.name != "GameObject") {


				// With NewRay.flag set, the piece returns to a recorded position rather than where
				// it was dropped.
				if (NewRay.flag) {
						if (j == -1) {
								t1.position = TempPos;
						} else {
								t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
								
						}
				} else {
						t1.position = new Vector3 (x2, y2, -2);
				}

		// Steps back through the path up to two entries before j and sets the piece down at z -1.
		// Example: with pos[0..4] and j = 4 it ends at rounded pos[2]; with j = 0 it ends at
		// scanPos, the drag's start. NewRay.doray is cleared on every path of this block.
		if (NewRay.flag) {
			if (j == -1) {
				t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
				NewRay.doray = false;
			} else {
				j--;
				t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
				
				if (NewRay.flag) {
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
						// Without the flag the snapped x and y stay as they are, since t is the
						// same transform Update passed in, and only z becomes -1.
						t1.position = new Vector3 (t1.position.x, t.position.y, -1);
						NewRay.doray = false;
				}
			}
	}

	/// <summary>
	/// Merges each open group whose flags are all true: every descendant of the group's H
	/// transforms is flattened and reparented under the parent of the matching M transform, shown
	/// if tagged, and the group is cleared for good.
	/// </summary>
	void Join ()
	{
		// Starts as the board; each group joined in this call replaces it, and the completion
		// block gathers children from the last value.
		Transform myTransform1 = plane;
		JoiningFlag ();
		JoiningFlag ();
		Transform[] children;

		// sat needs two aligned pieces, san three, the others one.
		if (sat && Fa1R && FvR) {
			count++;
			if(count<w1){
			audio.clip = connect;
			audio.Play();}
			myTransform1 = ForJoin119.Ma1R.parent;
			// GetComponentsInChildren returns the root and every descendant as an array; the root
			// is skipped by name, and DetachChildren before reparenting leaves each descendant a
			// direct child of the target.
			children = ForJoin119.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.Ha1R.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			children = ForJoin119.HvR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.HvR.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			sat = false;

		}
		if (mit && Fi1R) {
			count++;
			if(count<w1){
			audio.clip = connect;
			audio.Play();}
			myTransform1 = ForJoin119.Mi1R.parent;
			children = ForJoin119.Hi1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.Hi1R.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			mit = false;
		}


		if (aml && FmR) {
			count++;
			if(count<w1){
			audio.clip = connect;
			audio.Play();}
			myTransform1 = ForJoin119.MmR.parent;
			children = ForJoin119.HmR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.HmR.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			aml = false;
		}


		if (san && FaD && Fa2D && FoD) {
			count++;
			if(count<w1){
			audio.clip = connect;
			audio.Play();}
			myTransform1 = ForJoin119.MaD.parent;
			children = ForJoin119.HaD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.HaD.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			children = ForJoin119.Ha2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.Ha2D.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			children = ForJoin119.HoD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.HoD.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			san = false;
		}
		if (tul && Fl2D) {
			count++;
			if(count<w1){
			audio.clip = connect;
			audio.Play();}
			myTransform1 = ForJoin119.Ml2D.parent;
			children = ForJoin119.Hl2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.Hl2D.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					// This group shows children tagged RunU instead of Run.
					if (child.tag == "RunU") {
						child.renderer.enabled = true;
					}
				}
			}
			tul = false;
		}
		if (nee && FeD) {
			count++;
			if(count<w1){
			audio.clip = connect;
			audio.Play();}
			myTransform1 = ForJoin119.MeD.parent;
			children = ForJoin119.HeD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin119.HeD.transform.name) {
					child.DetachChildren ();
					child.parent = myTransform1;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			nee = false;
		}

		// Runs once, because music is cleared inside.
		if (!sat && !mit && !aml && !san && !tul && !nee && music) {
						// Pinch zoom, BackClick and the back, coin, hint and rajmudra objects are
						// switched off.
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
			(gameObject.GetComponent<BackClick> ()).enabled = false;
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
				// Moves everything under the last target parent, that parent included unless it
				// shares mid's name, under mid, then centres mid and the board and sets zoom to
				// 12.
				children = myTransform1.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in children) {
					if (child.name != mid.name) {
						child.DetachChildren ();
                        child.parent = mid;
					}
				}
				mid.position = new Vector3 (0f, 0f, mid.position.z);
				camera.orthographicSize = 12f;
				plane.position = new Vector3 (0f, 0f, plane.position.z);
			
				light.SetBool ("on", true);
				// Starts the 180-frame countdown in Update.
				over = true;
				levelno = Application.loadedLevel + 1;
						// Only on a level's first completion is soldavik_demo.dowork raised.
						if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
								soldavik_demo.dowork = true;
								

						}

			// Logs the loaded level index.
			FlurryManager.logEvent ("Level " +lno);

			// A Parse user must be logged in, as CurrentUser.Username is read directly. Totals are
			// read into locals first, so the continuation writes this moment's values into the
			// first row whose user_name matches, then saves it.
			var query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject user = t.Result;
				user["total_coin_count"] = totalCoins;
				user["total_hint_used_count"] = totalHints;
				user.SaveAsync();
			});

				}
	}
	
	/// <summary>
	/// Recomputes the flags of groups still open; flags of joined groups keep their last value. A
	/// flag is true only when the ForJoin119 distance is below 0.6, the H transform's collider has
	/// the expected name, and one coordinate equals the M transform's exactly, x for the D pieces
	/// and y for the R pieces. Example: distance 0.5 with x 3 on both sides sets it; x 3 against
	/// 3.0001 clears it.
	/// </summary>
	void JoiningFlag ()
	{
		if (san) {
			if ((ForJoin119.DaD < 0.6 && ForJoin119.HaD.collider.name == "n") &&
            		(((ForJoin119.HaD.collider).transform.position.x == ForJoin119.MaD.position.x))) {
				FaD = true;
			} else
				FaD = false;
			if ((ForJoin119.Da2D < 0.6 && ForJoin119.Ha2D.collider.name == "l") &&
			    (((ForJoin119.Ha2D.collider).transform.position.x == ForJoin119.Ma2D.position.x))) {
				Fa2D = true;
			} else
				Fa2D = false;
			if ((ForJoin119.DoD < 0.6 && ForJoin119.HoD.collider.name == "o1") &&
			    (((ForJoin119.HoD.collider).transform.position.x == ForJoin119.MoD.position.x))) {
				FoD = true;
			} else
				FoD = false;
		}
		if(tul){
			if((ForJoin119.Dl2D<0.6 && ForJoin119.Hl2D.collider.name=="s1") &&
			   (((ForJoin119.Hl2D.collider).transform.position.x==ForJoin119.Ml2D.position.x)))
			{
				Fl2D=true;
			}
			else 
				Fl2D=false;
		}
		if(nee){
			if((ForJoin119.DeD<0.6 && ForJoin119.HeD.collider.name=="e1") &&
			   (((ForJoin119.HeD.collider).transform.position.x==ForJoin119.MeD.position.x)))
			{
				FeD=true;
			}
			else 
				FeD=false;
		}
		if (sat) {
			if ((ForJoin119.Da1R < 0.6 && ForJoin119.Ha1R.collider.name == "t") &&
			    (((ForJoin119.Ha1R.collider).transform.position.y == ForJoin119.Ma1R.position.y))) {
				Fa1R = true;
			} else
				Fa1R = false;
			if ((ForJoin119.DvR < 0.6 && ForJoin119.HvR.collider.name == "a4") &&
			    (((ForJoin119.HvR.collider).transform.position.y == ForJoin119.MvR.position.y))) {
				FvR = true;
			} else
				FvR = false;
		}
		if (aml) {
			if ((ForJoin119.DmR < 0.6 && ForJoin119.HmR.collider.name == "l1") &&
			    (((ForJoin119.HmR.collider).transform.position.y == ForJoin119.MmR.position.y))) {
				FmR = true;
			} else
				FmR = false;
		}
		if (mit) {
			if ((ForJoin119.Di1R < 0.6 && ForJoin119.Hi1R.collider.name == "n2") &&
			    (((ForJoin119.Hi1R.collider).transform.position.y == ForJoin119.Mi1R.position.y))) {
				Fi1R = true;
			} else
				Fi1R = false;
		}	
	}

}

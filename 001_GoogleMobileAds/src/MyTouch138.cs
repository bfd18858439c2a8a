/*
 * Runs a single-touch drag-and-snap puzzle. A touch that begins on a collider selects that
 * collider's parent transform, which then follows the finger, keeping the gap it had when the
 * touch began, and snaps to whole units on release. The transform named "GameObject" pans within
 * limits set by the camera's orthographic size. Other pieces are lifted to z -2 and their
 * positions are recorded in pos, so they can be stepped back along that history when NewRay.flag
 * is set. A few frames after each release, Join uses JoiningFlag's checks against ForJoin138
 * values to link groups and clear tar, cit, oxa, mal and ace; clearing the last one finishes the
 * level, and Update shows LevelComplete 180 frames later.
 */
using Parse;
using UnityEngine;

public class MyTouch138 : MonoBehaviour
{
    /// <summary>
    /// Index of the newest entry in pos; -1 means nothing has been recorded since the current touch
    /// began.
    /// </summary>
    int i = -1;
    /// <summary>
    /// The connect sound plays only while count is below this, so only for the first four links.
    /// </summary>
    int w1 = 5;
    /// <summary>
    /// Each flag stays true until Join links its group; Start resets all five to true, and Update
    /// ignores touches once all are false.
    /// </summary>
    public static bool tar, cit, oxa, mal, ace;
    /// <summary>
    /// Match results written by JoiningFlag and read by Join: tar needs FrR and Fa1R, cit needs
    /// Fi1R, oxa needs FxR and Fl1R, mal needs FaD, and ace needs FcD and Ft3D.
    /// </summary>
    bool FrR, Fa1R, Fi1R, FxR, Fl1R, FaD, FcD, Ft3D;
    /// <summary>
    /// History of the distinct positions of the dragged piece, filled from index 0 by ObjMove after
    /// each touch begins.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Index of the entry ObjEnded returns to; it tracks i during a drag and steps back on release
    /// while NewRay.flag is set.
    /// </summary>
    int j;
    bool music;
    bool isdown;
    Vector3 scanPos;
    /// <summary>
    /// World-space gap between the piece and the touch point at Began, added back in ObjMove so the
    /// piece does not jump under the finger.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Only its z (the piece's depth from the camera at Began) is reused, so later touches map onto
    /// the piece's plane.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Last recorded position, used to skip duplicate entries and as the release position when
    /// nothing was recorded.
    /// </summary>
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    Transform t;
    /// <summary>
    /// Goes false as soon as two fingers are down and returns to true only when no finger is down,
    /// so one finger left after a pinch does not drag.
    /// </summary>
    bool mov;
    ParticleEmitter p;
    ParticleEmitter p1;
    ParticleEmitter p2;
    ParticleEmitter p3;
    Transform level;
    Transform plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// Raised by Join when the level is finished; while it is true, Update counts frames in timer.
    /// </summary>
    public static bool over;
    /// <summary>
    /// Gates all touch handling; cleared when the LevelComplete animation is started.
    /// </summary>
    public static bool work;
    int timer;
    Animator light;
    public Transform mid;
    /// <summary>
    /// Index of the next level (loaded level + 1), also what gets stored as LevelCount.
    /// </summary>
    public static int levelno;
    int count;
    /// <summary>
    /// With w, delays Join: w is armed on touch end, and wait counts frames until Join runs.
    /// </summary>
    int wait;
    bool w;
    public AudioClip connect;
    public AudioClip success;
    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;
    /// <summary>
    /// Loaded level index captured at Start and used in the logged event name.
    /// </summary>
    int lno;
	int coin;

	void Start ()
	{
        // Each of these named objects must exist, because the results are dereferenced with no
        // null check.
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		ace = mal = oxa = cit = tar = true;
		// Every match flag starts false, so no link can happen before JoiningFlag has evaluated
		// positions.
		Fi1R = Fl1R = FrR = Fa1R = FxR = FaD = FcD = Ft3D = false;
		music = true;
        lno = Application.loadedLevel;
        print(lno);
		// The four emitters stay stopped and hidden until Join finishes the level.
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
		// Pays the level reward once per raised flag. There are 5 coins only if the saved
		// LevelCount has not passed this level: LevelCount 3 on level 3 gives +5 and stores 4,
		// while replaying level 2 afterwards gives nothing. The flag is cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin += 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Join runs on the sixth frame after a touch ends, then both the counter and the trigger
		// reset.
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
		// 180 frames after completion, touches are switched off and the LevelComplete animator is
		// shown; timer is not reset, so these assignments repeat on later frames.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		// A pinch with two or more fingers blocks dragging until every finger lifts.
		int touchCount = Input.touchCount;
		if (touchCount == 0) {
			mov = true;
		}
		if (touchCount >= 2) {
			mov = false;
		}
		// Touches are handled only while at least one group is still unlinked.
		if (!tar && !cit && !oxa && !mal && !ace) {
		} else {
			if (mov && work) {
				if (touchCount == 1) {
					Touch touch = Input.GetTouch (0);
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						g = null;
						if (Physics.Raycast (ray, out hit)) {

							g = hit.collider.gameObject;
							// g and t are set only on Began; the later phases reuse them, so a
							// touch whose Began missed every collider leaves g null and is
							// skipped.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								// Colliders named Plane, L, B, U, R, levels, next, replay and play
								// are never dragged as pieces; any other hit moves its parent.
								t=g.transform.parent;
                                // Resetting both indices makes the new drag record its history
                                // from pos[0].
                                i = j = -1;
                                print(t.name);
								// These parents are left where they are: their position is
								// reassigned unchanged.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
									|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" 
                                    || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									// A held piece sits at z -2; ObjEnded sets its resting z.
									t.position=new Vector3(t.position.x,t.position.y, -2);
									ObjBegan(t);
								}
							}
							// A hit on "Plane" drags its parent, and ObjMove clamps that drag only
							// when the parent is named "GameObject".
							if (g.name == "Plane") {
								t=g.transform.parent;
								ObjBegan(t);
							}
						}
					}
					// Moved and Stationary both call ObjMove, so the piece keeps tracking the
					// finger even while it rests.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
								|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position=new Vector3(t.position.x,t.position.y, -2);
								ObjMove(t);
							}
						}
						if (g.name == "Plane") {
							ObjMove(t);
						}
					}
					if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
								|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position=new Vector3(t.position.x,t.position.y, -2);
								ObjMove(t);
							}
						}
						if (g.name == "Plane") {
							ObjMove(t);
						}
					}
					// On release the piece is snapped, then the delayed Join is armed, after a
					// board drag as well.
					if (g != null && touch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
								|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position=new Vector3(t.position.x,t.position.y, -2);
								ObjEnded(t);
							}
						}
						if (g.name == "Plane") {
							ObjEnded(t);
						}
						w = true;
					}
				}
			}
		}
	}

	void ObjBegan (Transform t1)
	{
		// Example: a piece at (3,2) touched where the world point is (3.4,1.8) gives offset
		// (-0.4,0.2).
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
		// This start position is also ObjEnded's fallback when the drag recorded nothing.
		TempPos = t1.position;
		
		if (t1.name != "GameObject") {
		}
	}
	
	void ObjMove (Transform t1)
	{
		// The depth from Began keeps the converted touch on the same plane as the piece.
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
		// The board's x and y limits depend on the camera's orthographic size: the smaller the
		// size, the wider the range. Size 12.5 clamps both to ±3, and 10.5 clamps x to ±4 and y to
		// ±5. Below 8 or above 15 no band matches and the board does not move.
		if (t1.name == "GameObject") {
			// Just above 14.4 up to 15 the board is pinned at the origin; exactly 14.4 falls in
			// the ±1 band.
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
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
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
		} else {
			// Any other piece follows the touch freely. Only while NewRay.flag is false is each
			// new distinct position appended to pos, with j following it.
			t1.position = curPosition;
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
			// Match flags are re-evaluated on every drag frame, before any snapping.
			JoiningFlag ();
		}
	}
	
	void ObjEnded (Transform t1)
	{
		// Both the board and the pieces round to the nearest whole unit, so (2.6,-1.4) becomes
		// (3,-1).
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// With NewRay.flag set, the piece goes to the last recorded entry instead of where it
			// was released, or back to TempPos if nothing was recorded.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y),-2);
				}
			} else {
				t1.position = new Vector3 (x, y, -2);
			}
			// It then steps back up to two entries and rests at z -1. Starting from j 4 it ends on
			// pos[2]; from j 1 or 0 the history runs out and it returns to its Began position,
			// scanPos.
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
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}
					}
					NewRay.doray = false;
				}
			} else {
				// With no flag, the piece keeps its rounded position and drops to its resting z of
				// -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}

	void Join ()
	{
		// g1 stays plane unless a group links in this call, so a finish right after an earlier
		// link gathers plane's children into mid.
		Transform g1 = plane;
		JoiningFlag ();
		JoiningFlag ();
		// A group links once: its static flag must still be true and every match flag it needs
		// must be set.
		if (tar && FrR == true && Fa1R == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			g1 = ForJoin138.MrR.parent;
			// Each child under the H transform moves to the matching M transform's parent, and the
			// ones tagged Run become visible. DetachChildren sends grandchildren to the root, but
			// they are also in the array and get reparented on their own turn.
			Transform[] children = ForJoin138.HrR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.HrR.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			children = ForJoin138.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.Ha1R.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			tar = false;
		}
		if (cit && Fi1R == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			g1 = ForJoin138.Mi1R.parent;
			Transform[] children = ForJoin138.Hi1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.Hi1R.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			cit = false;
		}
		if (oxa && FxR == true && Fl1R == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			g1 = ForJoin138.MxR.parent;
			Transform[] children = ForJoin138.HxR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.HxR.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			children = ForJoin138.Hl1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.Hl1R.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					// In this group only, the tag that turns on the renderer is RunR.
					if(child.tag=="RunR"){
						child.renderer.enabled=true;
					}
				}
			}
			oxa = false;
		}
		if (mal && FaD == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			g1 = ForJoin138.MaD.parent;
			Transform[] children = ForJoin138.HaD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.HaD.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			mal = false;
		}
		if (ace && FcD == true && Ft3D == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			g1 = ForJoin138.McD.parent;
			Transform[] children = ForJoin138.HcD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.HcD.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			children = ForJoin138.Ht3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin138.Ht3D.transform.name) {
					child.DetachChildren ();
					child.parent = g1;
					if(child.tag=="Run"){
						child.renderer.enabled=true;
					}
				}
			}
			ace = false;
		}
		// The finish runs once: clearing music blocks it on later calls. It disables pinch, back
		// and hint controls, plays success and starts the emitters.
		if (tar == false && cit == false && oxa == false && mal == false && ace == false && music == true) {
			pinch = GetComponent<PinchZoom> ();
			pinch.enabled = false;
			music=false;
            back.renderer.enabled = false;
            back.collider.enabled = false;
            hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			GetComponent<BackClick> ().enabled = false;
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
			// Everything under g1, except a transform named like mid, moves under mid. Then mid
			// and plane are recentred, and the camera size is set to 12, where ObjMove's ±3 band
			// applies.
			Transform[] children = g1.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
            camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ("on", true);
			over = true;
            levelno = Application.loadedLevel + 1;
			// Only a first clear of this level sets soldavik_demo.dowork; replays still log the event
			// and push totals.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
            }
            FlurryManager.logEvent("Level " + lno);
            // The totals are read now, before the asynchronous query. The continuation writes them
            // onto the first row whose user_name matches the current Parse user and saves it.
            var query = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(t => { 
				ParseObject scoreToUpdate = t.Result; 
				scoreToUpdate["total_coin_count"] = totalCoins; 
				scoreToUpdate["total_hint_used_count"] = totalHints;
				scoreToUpdate.SaveAsync(); });
		}
	}


	/// <summary>
	/// For each group still unlinked, a link matches when its ForJoin138 distance is under 0.6, the
	/// hit collider has the expected name, and one coordinate equals the M transform's exactly.
	/// That coordinate is x for mal and ace and y for tar, cit and oxa. Flags of groups already
	/// linked keep their last values.
	/// </summary>
	void JoiningFlag ()
	{
		//1
		if (mal) {
			if (ForJoin138.DaD < 0.6 && ForJoin138.HaD.collider.name == "l") {
				if (ForJoin138.HaD.collider.transform.position.x == ForJoin138.MaD.position.x) {
					FaD = true;
				} else {
					FaD = false;
				}
			} else {
				FaD = false;
			}
		}
		//2
		if (ace) {
			if (ForJoin138.DcD < 0.6 && ForJoin138.HcD.collider.name == "e") {
				if (ForJoin138.HcD.collider.transform.position.x == ForJoin138.McD.position.x) {
					FcD = true;
				} else {
					FcD = false;
				}
			} else {
				FcD = false;
			}
			if (ForJoin138.Dt3D < 0.6 && ForJoin138.Ht3D.collider.name == "i3") {
				if (ForJoin138.Ht3D.collider.transform.position.x == ForJoin138.Mt3D.position.x) {
					Ft3D = true;
				} else {
					Ft3D = false;
				}
			} else {
				Ft3D = false;
			}
		}
		//3
		if (tar) {
			if (ForJoin138.DrR < 0.6 && ForJoin138.HrR.collider.name == "t1") {
				if (ForJoin138.HrR.collider.transform.position.y == ForJoin138.MrR.position.y) {
					FrR = true;
				} else {
					FrR = false;
				}
			} else {
				FrR = false;
			}
			if (ForJoin138.Da1R < 0.6 && ForJoin138.Ha1R.collider.name == "r1") {
				if (ForJoin138.Ha1R.collider.transform.position.y == ForJoin138.Ma1R.position.y) {
					Fa1R = true;
				} else {
					Fa1R = false;
				}
			} else {
				Fa1R = false;
			}
		}
		//4
		if (cit) {
			if (ForJoin138.Di1R < 0.6 && ForJoin138.Hi1R.collider.name == "t2") {
				if (ForJoin138.Hi1R.collider.transform.position.y == ForJoin138.Mi1R.position.y) {
					Fi1R = true;
				} else {
					Fi1R = false;
				}
			} else {
				Fi1R = false;
			}
		}
		//5
		if (oxa) {
			if (ForJoin138.DxR < 0.6 && ForJoin138.HxR.collider.name == "a3") {
				if (ForJoin138.HxR.collider.transform.position.y == ForJoin138.MxR.position.y) {
					FxR = true;
				} else {
					FxR = false;
				}
			} else {
				FxR = false;
			}
			if (ForJoin138.Dl1R < 0.6 && ForJoin138.Hl1R.collider.name == "i4") {
				if (ForJoin138.Hl1R.collider.transform.position.y == ForJoin138.Ml1R.position.y) {
					Fl1R = true;
				} else {
					Fl1R = false;
				}
			} else {
				Fl1R = false;
			}
		}
	}
}

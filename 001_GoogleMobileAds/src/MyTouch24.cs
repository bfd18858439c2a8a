/*
 * Runs a touch-driven joining puzzle. A single-finger touch raycasts into the scene and drags the
 * hit object's parent, or the board when "Plane" is hit, and on release the object is snapped to
 * whole units. Each drag frame records positions in pos and calls JoiningFlag, which recomputes
 * per-pair flags from ForJoin24 values. Six frames after a touch ends, Join reparents every group
 * whose flags are all set and clears that group's static flag. Once all eight are cleared, Join
 * plays the success effects, recentres the board and saves totals to a Parse row, and Update
 * raises LevelComplete 181 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch24 : MonoBehaviour
{
	/// <summary>
	/// Each starts true in Start and is set false by Join once its group is joined, so a group
	/// joins at most once. When all eight are false, Update ignores touches and Join runs its
	/// completion block. They are static, so other classes can read them and they keep their values
	/// across scene loads until Start resets them.
	/// </summary>
	static public bool mah, ford, aud, bmw, nis, ren, hon, fia;
	Vector3 scanPos;
	Vector3 offset, screenPoint;
	Vector3 TempPos;
	public static bool over, work;
	/// <summary>
	/// Pair flags recomputed by JoiningFlag and read by Join in groups: FaR, FiR and FnR for mah;
	/// Fo1R for ford; FuR for aud; FbD for bmw; FoD for hon; Fi1D and Fs1D for nis; FeD and Fa3D
	/// for ren; Fi2D for fia.
	/// </summary>
	bool FaR, FiR, FnR, Fo1R, FuR, FbD, Fi2D, FoD, Fi1D, Fs1D, FeD, Fa3D;
	Vector3 q, Border;
	float l;
	int timer;
	int j;
	/// <summary>
	/// Index of the last entry written to pos, with -1 meaning none yet. Each new touch resets it,
	/// and j follows it while dragging and is stepped back in ObjEnded.
	/// </summary>
	int i = -1;
	Transform t;
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level;
	bool music;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	bool isdown;
	Animator light;
	float dist;
	/// <summary>
	/// The connect clip plays only while count &lt; 8 after the increment, so only the first seven
	/// joins in a scene play it.
	/// </summary>
	int w1=8;
	public  Transform mid;
	public static int levelno;
	int count, wait;
	bool w;
	public AudioClip connect, success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	/// <summary>
	/// Positions recorded during one drag, indexed by i. Because i resets on each new touch, later
	/// drags overwrite entries from earlier ones.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	// Use this for initialization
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
		// Static flags outlive a scene load, so every group is reopened here and the pair flags
		// cleared before play starts.
		mah = ford = aud = bmw = nis = ren = hon = fia = true;
		FaR = FiR = FnR = Fo1R = FuR = FbD = Fi2D = FoD = Fi1D = Fs1D = FeD = Fa3D = false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// The four emitters stay hidden and inactive until Join's completion block turns them on.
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
	void Update ()
	{
		// Awards 5 coins only if the stored LevelCount is at most this scene's index. For example,
		// at index 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4, so a replay adds
		// nothing. The trigger is cleared either way, so this runs once per request.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			  if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// w is set when a touch ends. Wait then counts frames, and Join runs on the sixth frame,
		// once the released object has been snapped.
		if (w) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		// Join sets over on completion. Timer then counts frames, and after 181 of them touches
		// are disabled and the LevelComplete animator is switched on. Timer is not reset, so this
		// block repeats on every later frame.
		if (over) {
			timer++;
		}

		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		// Two or more fingers turn dragging off until all fingers are lifted, so a pinch can't
		// also move a piece.
		int n = Input.touchCount;
		if (n == 0) {
			mov = true;
		} if (n >= 2) {
			mov = false;
		}
		if (!mah && !ford && !aud && !bmw && !nis && !ren && !hon && !fia) {

		} else {
			// Only one finger, with dragging and work both enabled, reaches the phase handling.
			// Otherwise an ongoing drag simply stops updating.
			if (mov && work && n == 1) {	
				Touch touch = Input.GetTouch (0);

				if (touch.phase == TouchPhase.Began) {
					Ray ray;
					ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;	
					
					// G is cleared first, so a touch that hits nothing leaves the Moved,
					// Stationary and Ended branches inactive for the rest of that touch.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;  
						
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
							// Drag history is kept per touch, so recording starts again from index
							// -1.
							i = j = -1;
							print (t.name);
							// Parents with these names are left where they are, since the
							// assignment rewrites the same position. Any other parent is lifted to
							// z = -2 and gets its grab offset recorded.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjBegan (t);
							}
						}
						// Hitting "Plane" drags its parent, which ObjMove treats as the board when
						// that parent is named "GameObject".
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
	
				if (g != null && touch.phase == TouchPhase.Moved) {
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
				// Stationary frames also call ObjMove, so JoiningFlag keeps running even when the
				// finger is still.
				if (g != null && touch.phase == TouchPhase.Stationary) {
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
				if (g != null && touch.phase == TouchPhase.Ended) {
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
					// Set for any ended touch whose Began hit something, including objects that
					// were skipped. This schedules Join.
					w = true;

				}
			}
		}
	}

	/// <summary>
	/// Stores the starting position (scanPos), its screen depth, and the gap between the piece and
	/// the finger's world point at that depth. For example, with the piece at (2,1) and the finger
	/// at (1.5,1), the offset is (0.5,0), so the piece keeps that gap instead of jumping under the
	/// finger.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
		if (t1.name != "GameObject") {

		}
	}

	void ObjMove (Transform t1)
	{
		// The finger is projected at the depth stored in ObjBegan and the grab offset is added
		// back.
		Vector3 cursorPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 q = Camera.main.ScreenToWorldPoint (cursorPoint) + offset;
		// Board drags are clamped by this object's camera orthographicSize, and larger sizes allow
		// a smaller range. At size 12.5, x and y stay within ±3; at 9.5, x stays within ±4 and y
		// within ±6. Above 14.4 and up to 15 the board is pinned to 0. Above 15 or below 8 no
		// branch matches and the board does not move.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				if (q.x > 0f)
					q.x = 0f;
				if (q.x < -0f)
					q.x = -0f;
				if (q.y > 0f)
					q.y = 0f;
				if (q.y < -0f)
					q.y = -0f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f) {
				if (q.x > 1f)
					q.x = 1f;
				if (q.x < -1f)
					q.x = -1f;
				if (q.y > 1f)
					q.y = 1f;
				if (q.y < -1f)
					q.y = -1f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14f) {
				if (q.x > 2f)
					q.x = 2f;
				if (q.x < -2f)
					q.x = -2f;
				if (q.y > 2f)
					q.y = 2f;
				if (q.y < -2f)
					q.y = -2f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13f) {
				if (q.x > 3f)
					q.x = 3f;
				if (q.x < -3f)
					q.x = -3f;
				if (q.y > 3f)
					q.y = 3f;
				if (q.y < -3f)
					q.y = -3f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12f) {
				if (q.x > 3f)
					q.x = 3f;
				if (q.x < -3f)
					q.x = -3f;
				if (q.y > 4f)
					q.y = 4f;
				if (q.y < -4f)
					q.y = -4f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11f) {
				if (q.x > 4f)
					q.x = 4f;
				if (q.x < -4f)
					q.x = -4f;
				if (q.y > 5f)
					q.y = 5f;
				if (q.y < -5f)
					q.y = -5f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10f) {
				if (q.x > 4f)
					q.x = 4f;
				if (q.x < -4f)
					q.x = -4f;
				if (q.y > 6f)
					q.y = 6f;
				if (q.y < -6f)
					q.y = -6f;
				t1.position = q;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9f) {
				if (q.x > 5f)
					q.x = 5f;
				if (q.x < -5f)
					q.x = -5f;
				if (q.y > 7f)
					q.y = 7f;
				if (q.y < -7f)
					q.y = -7f;
				t1.position = q;
			}
		} else {
			// Other pieces follow the finger directly. While NewRay.flag is false, the first frame
			// and each frame that changes position append to pos. For example, moves A, A, B give
			// pos[0]=A and pos[1]=B, with i=j=1.
			t1.position = q;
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
			// Pair flags are refreshed on every drag frame, so they reflect where the piece is
			// now.
			JoiningFlag ();
		}
	}

	void ObjEnded (Transform t1)
	{   
		float x;
		float y;
		// Rounded coordinates drive both the board snap and the piece snap, so positions land on
		// whole units.
		x = Mathf.Round (t1.position.x);
		y = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {

			// The board keeps its z; only x and y are snapped.
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		// When NewRay.flag is set on release, the piece is put back one or two recorded positions
		// before j, rounded to whole units. If j drops to -1 it returns to scanPos, its position
		// when the touch began.
		if (t1.name != "GameObject") {
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
				}
			} else
				t1.position = new Vector3 (x, y, -2f);
			if (NewRay.flag == true) {
				if (j == -1) {
					// If nothing was recorded, the piece returns to TempPos, its start position
					// from ObjBegan, at z = -1.
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				} else {
					// j is at least 0 here, so after the decrement it is at least -1. If it
					// becomes -1, the piece goes back to scanPos instead of reading pos[j].
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
					if (NewRay.flag == true) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
						} else {
							// Second step back. For example, with j = 2 the piece ends at rounded
							// pos[0], two entries before the last recorded one.
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
			} else {
				// The dropped piece settles at z = -1, in front of the plain layers but behind the
				// z = -2 used while dragging.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}
	
	void Join ()
	{
		Transform t;
		// T begins as plane, so the completion block still has a root if no group joins in this
		// call. Otherwise t is the target parent of the last group joined here.
		t = plane;
		// Pair flags are refreshed from the current ForJoin24 values before any group is tested.
		JoiningFlag ();
		JoiningFlag ();
		// A group joins only while it is still open and all of its pair flags are set. Every
		// descendant of each H object moves under the M object's parent, while
		// GetComponentsInChildren also returns the H root, which the name check skips. Because the
		// array is built first, children freed by DetachChildren are still in it and are
		// reparented too, which flattens the hierarchy. Objects tagged Run are made visible.
		if (mah && FaR && FiR && FnR) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.MaR.parent;
			Transform[] childrens24 = ForJoin24.HaR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HaR.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			childrens24 = ForJoin24.HiR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HiR.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			childrens24 = ForJoin24.HnR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HnR.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			
			mah = false;
		}
		if (ford && Fo1R) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.Mo1R.parent;
			Transform[] childrens24 = ForJoin24.Ho1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.Ho1R.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					// Ford's pieces are revealed by the tag RunU, not Run.
					if (g.tag == "RunU") {
						g.renderer.enabled = true;
					}
				}
			}	
			ford = false;
		}
		if (aud && FuR) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.MuR.parent;
			Transform[] childrens24 = ForJoin24.HuR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HuR.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}	
			aud = false;
		}
		if (bmw && FbD) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.MbD.parent;
			Transform[] childrens24 = ForJoin24.HbD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HbD.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}	
			bmw = false;
		}
		if (hon && FoD) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.MoD.parent;
			Transform[] childrens24 = ForJoin24.HoD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HoD.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}	
			hon = false;	
		}
		if (nis && Fi1D && Fs1D) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.Mi1D.parent;
			Transform[] childrens24 = ForJoin24.Hi1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.Hi1D.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			childrens24 = ForJoin24.Hs1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.Hs1D.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}	
			nis = false;
		}
		if (ren && FeD && Fa3D) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.MeD.parent;
			Transform[] childrens24 = ForJoin24.HeD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.HeD.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			childrens24 = ForJoin24.Ha3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.Ha3D.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}	
			ren = false;
		}
		if (fia && Fi2D) {	
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t = ForJoin24.Mi2D.parent;
			Transform[] childrens24 = ForJoin24.Hi2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform g in childrens24) {
				if (g.name != ForJoin24.Hi2D.transform.name) {
					g.DetachChildren ();
					g.parent = t;
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}	
			fia = false;
		}
		// Music guards the completion block, so it runs only once per scene.
		if (mah == false && ford == false && aud == false && bmw == false && nis == false && ren == false && hon == false && fia == false) {
			if (music == true) {
				// Pinch zoom, back navigation, the coin display and the bulb and hrajmudra
				// controls are switched off before the win effects start.
				pinch = (PinchZoom)this.GetComponent ("PinchZoom");
				pinch.enabled = false;
				music = false;
				back.renderer.enabled = false;
				back.collider.enabled = false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled = false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				base.gameObject.GetComponent<BackClick> ().enabled = false;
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
				// Everything under the last join target except mid is moved under mid, so the
				// whole assembled set can be recentred as one.
				Transform[] childrens = t.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform g in childrens) {
					if (g.name != mid.name) {
						g.DetachChildren ();
						g.parent = mid;
					}
				}
			 
				     
				// Recentres the assembly and board and zooms the camera to 12, a size whose clamp
				// allows ±3.
				mid.position = new Vector3 (0f, 0f, mid.position.z);
				camera.orthographicSize = 12f;
				plane.position = new Vector3 (0, 0, plane.position.z);
				
				light.SetBool ("on", true);
				over = true;
				levelno = Application.loadedLevel + 1;
				// Same first-completion test as the coin award in Update, so dowork is raised only
				// on the first clear of this level.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
					soldavik_demo.dowork=true;
				}
				FlurryManager.logEvent ("Level " + lno);			
				// Finds the UserDataTable row whose user_name matches the current Parse user. The
				// totals are read from PlayerPrefs before the async query, so the continuation
				// writes the values held at completion.
				ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync ().ContinueWith (task => {
					ParseObject update_table = task.Result;
					
					update_table["total_coin_count"] = totalCoins;
					update_table["total_hint_used_count"] = totalHints;				
					
					// The save is started without waiting for its result.
					update_table.SaveAsync ();
				});
			
			
			}
			

			
		}
	}

	/// <summary>
	/// For each open group, a pair flag becomes true only when its ForJoin24 D value is below 0.6,
	/// the H object's collider has the expected name, and that collider's position equals the M
	/// transform's. D-suffixed pairs compare x and R-suffixed pairs compare y. The comparison is
	/// exact, and ObjEnded rounds piece positions to whole units. Flags of groups already joined
	/// are no longer updated.
	/// </summary>
	void JoiningFlag ()
	{
		if (bmw) {
			if (ForJoin24.DbD < 0.6f && ForJoin24.HbD.collider.name == "m") {
				if (ForJoin24.HbD.collider.transform.position.x == ForJoin24.MbD.position.x) {
					FbD = true;		
				} else {
					FbD = false;
				}
			} else {
				FbD = false;
			}
		}
		if (hon) {
			if (ForJoin24.DoD < 0.6f && ForJoin24.HoD.collider.name == "n1") {
				if (ForJoin24.HoD.collider.transform.position.x == ForJoin24.MoD.position.x) {
					FoD = true;		
				} else {
					FoD = false;
				}
			} else {
				FoD = false;
			}
		}
		if (nis) {
			if (ForJoin24.Di1D < 0.6f && ForJoin24.Hi1D.collider.name == "s") {
				if (ForJoin24.Hi1D.collider.transform.position.x == ForJoin24.Mi1D.position.x) {
					Fi1D = true;		
				} else {
					Fi1D = false;
				}
			} else {
				Fi1D = false;
			}
			if (ForJoin24.Ds1D < 0.6f && ForJoin24.Hs1D.collider.name == "a5") {
				if (ForJoin24.Hs1D.collider.transform.position.x == ForJoin24.Ms1D.position.x) {
					Fs1D = true;		
				} else {
					Fs1D = false;
				}
			} else {
				Fs1D = false;
			}
		}
		if (ren) {
			if (ForJoin24.DeD < 0.6f && ForJoin24.HeD.collider.name == "n2") {
				if (ForJoin24.HeD.collider.transform.position.x == ForJoin24.MeD.position.x) { 
					FeD = true;		
				} else {
					FeD = false;
				}
			} else {
				FeD = false;
			}
			if (ForJoin24.Da3D < 0.6f && ForJoin24.Ha3D.collider.name == "u1") {
				if (ForJoin24.Ha3D.collider.transform.position.x == ForJoin24.Ma3D.position.x) {
					Fa3D = true;		
				} else {
					Fa3D = false;
				}
			} else {
				Fa3D = false;
			}
		}
		if (fia) {
			if (ForJoin24.Di2D < 0.6f && ForJoin24.Hi2D.collider.name == "a4") {
				if (ForJoin24.Hi2D.collider.transform.position.x == ForJoin24.Mi2D.position.x) {
					Fi2D = true;		
				} else {
					Fi2D = false;
				}
			} else {
				Fi2D = false;
			}
		}
		
		// Mah needs all three of its pairs (FaR, FiR, FnR) before Join will merge it.
		if (mah) {
			if (ForJoin24.DaR < 0.6f && ForJoin24.HaR.collider.name == "h") {
				if (ForJoin24.HaR.collider.transform.position.y == ForJoin24.MaR.position.y) {
					FaR = true;
				} else {
					FaR = false;
				}
			} else {
				FaR = false;
			}
			if (ForJoin24.DiR < 0.6f && ForJoin24.HiR.collider.name == "n") {
				if (ForJoin24.HiR.collider.transform.position.y == ForJoin24.MiR.position.y) {
					FiR = true;
				} else {
					FiR = false;
				}
			} else {
				FiR = false;
			}
			
			if (ForJoin24.DnR < 0.6f && ForJoin24.HnR.collider.name == "d") {
				if (ForJoin24.HnR.collider.transform.position.y == ForJoin24.MnR.position.y) {
					FnR = true;
				} else {
					FnR = false;
				}
			} else {
				FnR = false;
			}
		}
		if (ford) {
			if (ForJoin24.Do1R < 0.6f && ForJoin24.Ho1R.collider.name == "r1") {
				if (ForJoin24.Ho1R.collider.transform.position.y == ForJoin24.Mo1R.position.y) {
					Fo1R = true;
				} else {
					Fo1R = false;
				}
			} else {
				Fo1R = false;
			}
		}
		if (aud) {
			if (ForJoin24.DuR < 0.6f && ForJoin24.HuR.collider.name == "d2") {
				if (ForJoin24.HuR.collider.transform.position.y == ForJoin24.MuR.position.y) {
					FuR = true;
				} else {
					FuR = false;
				}
			} else {
				FuR = false;
			}
		}
		
	}
}

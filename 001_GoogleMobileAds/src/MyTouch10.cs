/*
 * Runs one drag-and-join puzzle level. A single touch drags either the parent of the touched piece
 * or the board plane through ObjBegan, ObjMove and ObjEnded, which snaps it on release. A few
 * frames after each release, Join reads the alignment flags that JoiningFlag derives from
 * ForJoin10's distances and hit colliders. Seven static group flags start true, and each is
 * cleared when that group's pieces are merged under a shared parent, with a connect sound. Once
 * all are cleared, Join ends the level once: it locks zoom and several controls, plays effects,
 * centers the assembled result, logs a Flurry event and writes coin and hint totals to the user's
 * Parse row. Update later triggers the LevelComplete animator and grants coins when soldavik_demo
 * raises incr_coin.
 */
using UnityEngine;
using Parse;

public class MyTouch10 : MonoBehaviour
{

	/// <summary>
	/// One flag per group still waiting to be joined; Join clears each when its group merges, and
	/// the level ends once all seven are false. They are static and keep their values across scene
	/// loads, so Start sets them back to true.
	/// </summary>
	public static bool wri, ind, anc, doc, arc, mus, eng;
	/// <summary>
	/// Per-piece alignment results written by JoiningFlag; Join merges a group only when all of
	/// that group's flags are true. The R flags test equal y positions and the D flags equal x
	/// positions.
	/// </summary>
	bool FrR, FnR, Fr3R, FlR, FoR, FuR, Fc2R, Fn2R, FcD, Ft1D, FsD, Fc1D, FgD, Fn3D;
	/// <summary>
	/// i is the last index written to pos and j the entry ObjEnded falls back to; both are -1 at
	/// the start of a drag, meaning nothing is recorded. w1 is the join count below which the
	/// connect sound still plays.
	/// </summary>
	int i = -1, j, w1 = 7;
	/// <summary>
	/// Guards the end-of-level block in Join so it runs once, even though Join keeps running after
	/// every release.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// Trail of distinct positions a dragged piece passed through while NewRay.flag was clear,
	/// indexed by i.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;

	float l;
	Transform t;
	/// <summary>
	/// Cleared when two or more touches are down and set again only when none are, so a finger left
	/// over from a pinch does not start a drag.
	/// </summary>
	bool mov = true;
	
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;

	PinchZoom pinch;
	GameObject g;

	float dist;
	
	/// <summary>
	/// Set by Join when the level is finished; Update counts timer frames while it holds.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Touch dragging is processed only while this is true; Update clears it when the LevelComplete
	/// animator is triggered.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	
	/// <summary>
	/// loadedLevel + 1, which is also the value LevelCount is raised to when coins are granted.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far, compared with w1 for the connect sound.
	/// </summary>
	int count;
	/// <summary>
	/// wait counts Update frames after w is set by a release, until Join runs.
	/// </summary>
	int wait;
	bool w;

	public AudioClip connect, success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;

	int coin;
	/// <summary>
	/// Looks up scene objects by name and resets all level state; every lookup assumes the named
	/// object exists. The four particle emitters start disabled and hidden until Join enables them
	/// at the end.
	/// </summary>
	void Start ()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		eng = mus = arc = doc = anc = ind = wri = true;
		FrR = FnR = Fr3R = FlR = FoR = FuR = Fc2R = Fn2R = FcD = Ft1D = FsD = Fc1D = FgD = Fn3D = false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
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
		// Coin award requested by soldavik_demo. LevelCount is raised to loadedLevel + 1 here, so
		// the test passes only while it is still at or below this level. With loaded level 3 and
		// LevelCount 3, the player gains 5 coins and LevelCount becomes 4; on a replay 4 <= 3
		// fails and nothing is added.
		if(soldavik_demo.incr_coin == true)
		{
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");

			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			// Cleared whether or not coins were granted, so each request is handled once.
			soldavik_demo.incr_coin = false;
		}

		if (w) {
			wait++;
		}
		
		// wait climbs 1, 2, … 6 and fires above 5, so Join runs on the sixth Update after a
		// release rather than in the same frame as ObjEnded. The reset lets the next release start
		// a fresh count.
		if (wait > 5) {
			
			Join ();
			wait=0;
			w=false;
		}

		if (over) {
			timer++;
		}
		// After Join sets over, 180 Update frames pass before dragging is stopped, the
		// LevelComplete animator is triggered and onhit.isadd is raised.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
			
		}

		int cnt = Input.touchCount;
		if (cnt == 0) {
						mov = true;
				}
		if (cnt >= 2) {
						mov = false;
				}

		// Touch handling runs only while a group is unjoined, no multi-touch gesture is in
		// progress, work is true and exactly one finger is down.
		if (wri || ind || anc || doc || arc || mus || eng) {
			if (mov && work && cnt == 1) {
				Touch touch0 = Input.GetTouch (0);
				if (touch0.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (touch0.position);
					RaycastHit hit;
					// g is reset on each new touch, so a touch that hits nothing leaves g null and
					// the later phases do nothing.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
						
						// Hits on Plane, L, B, U, R and the menu objects are excluded here. For
						// any other hit, it is the parent transform that moves.
						if (g.gameObject.name != "Plane" && g.gameObject.name != "L" && g.gameObject.name != "B" && g.gameObject.name != "U" && g.gameObject.name != "R" && g.gameObject.name != "levels" && g.gameObject.name != "next" && g.gameObject.name != "replay" && g.gameObject.name != "play") {
							t = g.transform.parent;
							// Starting a drag empties the trail, so ObjEnded cannot fall back to
							// positions from an earlier drag.
							i = j = -1;
							print (t.name);
							// Parents with these names have their position reassigned unchanged,
							// so they stay put. Any other parent is lifted to z -2 while it is
							// dragged.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);

							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjBegan (t);
							}
						}
						// Touching the plane drags its parent, which ObjMove clamps by zoom level
						// instead of recording a trail.
						if (g.gameObject.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
							
						}
					}
				}
				// Moved and Stationary are handled alike, so the dragged object keeps tracking the
				// finger's current position.
				if (g != null && touch0.phase == TouchPhase.Moved) {
					if (g.gameObject.name != "Plane" && g.gameObject.name != "L" && g.gameObject.name != "B" && g.gameObject.name != "U" && g.gameObject.name != "R" && g.gameObject.name != "levels" && g.gameObject.name != "next" && g.gameObject.name != "replay" && g.gameObject.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjMove (t);
							
						}
					}
					if (g.gameObject.name == "Plane") {
						ObjMove (t);
					}
				}
				if (g != null && touch0.phase == TouchPhase.Stationary) {
					if (g.gameObject.name != "Plane" && g.gameObject.name != "L" && g.gameObject.name != "B" && g.gameObject.name != "U" && g.gameObject.name != "R" && g.gameObject.name != "levels" && g.gameObject.name != "next" && g.gameObject.name != "replay" && g.gameObject.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjMove (t);
							
						}
					}
					if (g.gameObject.name == "Plane") {
						ObjMove (t);
					}
				}


				if (g != null && touch0.phase == TouchPhase.Ended) {
					if (g.gameObject.name != "Plane" && g.gameObject.name != "L" && g.gameObject.name != "B" && g.gameObject.name != "U" && g.gameObject.name != "R" && g.gameObject.name != "levels" && g.gameObject.name != "next" && g.gameObject.name != "replay" && g.gameObject.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjEnded (t);
						}
					}
					
					if (g.gameObject.name == "Plane") {
						ObjEnded (t);
					}
					// Any release of a tracked hit, moved or not, schedules a Join.
					w = true;
				}
			}
		}

	}
	/// <summary>
	/// Stores the offset between the object and the touch point at the object's screen depth, so
	/// ObjMove keeps the same grip instead of jumping the object's center to the finger. scanPos is
	/// also the start position ObjEnded returns to when the trail runs out.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	/// <summary>
	/// Converts the current touch to world space at the depth stored by ObjBegan, then adds the
	/// grab offset.
	/// </summary>
	void ObjMove (Transform t1)
	{
		
		Vector3 a = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 b = Camera.main.ScreenToWorldPoint (a) + offset;
		// The board's pan range grows as this object's own camera zooms in (smaller orthographic
		// size). It runs from no movement above 14.4 up to x ±5, y ±7 between 8 and 9. At size
		// 12.5, a target of (4.2, -3.7) is clamped to (3, -3). Outside 8 to 15 no branch matches,
		// and the board does not move.
		if (t1.name == "GameObject") {
						if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f) {
								if (b.x > 0)
										b.x = 0;
								if (b.x < -0)
										b.x = -0;
								if (b.y > 0)
										b.y = 0;
								if (b.y < -0)
										b.y = -0;
								t1.position = b;
						}
						
						if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4) {
								if (b.x > 1)
										b.x = 1;
								if (b.x < -1)
										b.x = -1;
								if (b.y > 1)
										b.y = 1;
								if (b.y < -1)
										b.y = -1;
								t1.position = b;
						}
			
						if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (b.x > 2)
					b.x = 2;
				if (b.x < -2)
					b.x = -2;
				if (b.y > 2)
					b.y = 2;
				if (b.y < -2)
					b.y = -2;
				t1.position = b;
			}

			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
								if (b.x > 3)
										b.x = 3;
								if (b.x < -3)
										b.x = -3;
								if (b.y > 3)
										b.y = 3;
								if (b.y < -3)
										b.y = -3;
								t1.position = b;
						}

			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
								if (b.x > 3)
										b.x = 3;
								if (b.x < -3)
										b.x = -3;
								if (b.y > 4)
										b.y = 4;
								if (b.y < -4)
										b.y = -4;
								t1.position = b;
						}

			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
								if (b.x > 4)
										b.x = 4;
								if (b.x < -4)
										b.x = -4;
								if (b.y > 5)
										b.y = 5;
								if (b.y < -5)
										b.y = -5;
								t1.position = b;
						}

			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
								if (b.x > 4)
										b.x = 4;
								if (b.x < -4)
										b.x = -4;
								if (b.y > 6)
										b.y = 6;
								if (b.y < -6)
										b.y = -6;
								t1.position = b;
						}
						
						if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
								if (b.x > 5)
										b.x = 5;
								if (b.x < -5)
										b.x = -5;
								if (b.y > 7)
										b.y = 7;
								if (b.y < -7)
										b.y = -7;
								t1.position = b;
						}

				} else {
						// Pieces follow the finger without clamping.
						t1.position = b;
			// While NewRay.flag is clear, each frame that changes the position appends it to pos.
			// While it is set nothing is appended, so j keeps pointing at the last position
			// recorded before it was set.
			if (!NewRay.flag) {
								if (i == -1) {
										i++;
										TempPos = t1.position;
										pos [i] = TempPos;
								} else {
										if (t1.position != TempPos) {
												i++;
												TempPos = t1.position;
												pos [i] = TempPos;
												
										}
								}
								j = i;
						}
			// Alignment flags are refreshed on every move; Join reads them after the release.
			JoiningFlag ();
				}
	}
	/// <summary>
	/// Snaps the released object to whole world units with Mathf.Round, which rounds halves to even
	/// (2.5 gives 2, 3.5 gives 4); the exact-equality tests in JoiningFlag rely on these whole
	/// values. The board only snaps, while pieces end at z -1, behind the drag layer at -2.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		
		if (t1.name != "GameObject") {
			
			// With NewRay.flag set, the piece is sent back along its trail rather than left where
			// it was dropped.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
				}
			} else {
				t1.position = new Vector3 (x, y, -2f);
			}
			// Net effect of the step-back below: with j = 4 the piece lands on rounded pos[2], and
			// with j of 0 or 1 it returns to scanPos, the drag's start. With j = -1, meaning
			// nothing was recorded, it returns to TempPos.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
					if (NewRay.flag) {

						if (j == -1) {
						t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						}
					}
					NewRay.doray = false;
					
				}
			} else {
				
				// Without NewRay.flag the piece keeps its rounded spot and only drops to z -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
				
				NewRay.doray = false;
			}
		}
		
	}
	/// <summary>
	/// Refreshes the flags, then merges each unjoined group whose flags all pass. Every transform
	/// below each of the group's H pieces is detached from its own children and reparented under
	/// the M piece's parent, flattening the hierarchy under one parent. Descendants with the listed
	/// tag get their renderer switched on.
	/// </summary>
	void Join ()
	{
		// Starts as the board and ends as the parent of the last group merged in this call; the
		// end-of-level block gathers everything under it.
		Transform parent = plane;
		JoiningFlag ();
		JoiningFlag ();
		Transform[] children1;
		if (wri) {
			if (FrR) {
				count++;
				// count reaches 7 on the seventh group, so with w1 = 7 that join plays no connect
				// sound and the success clip plays alone.
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.MrR.parent;
				// GetComponentsInChildren returns the H piece itself along with all its
				// descendants, so the name test skips it. The array is taken before reparenting,
				// so descendants unparented by DetachChildren are still visited.
				children1 = ForJoin10.HrR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HrR.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
								}
						}
				
				}
				// Clearing the group flag stops further checks and merges for this group.
				wri = false;
			}
		}
		if (ind) {
			
			// All four pieces of this group must pass in the same check before any of them merge.
			if (FnR && FuR && Fr3R && FlR) {
				
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.MnR.parent;
				children1 = ForJoin10.HnR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HnR.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
								}

						}
						
				}
				
				children1 = ForJoin10.HuR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HuR.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}

						}
						
				}
				
				children1 = ForJoin10.Hr3R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.Hr3R.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;

								
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				
						children1 = ForJoin10.HlR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform rtt in children1) {
								
								if (rtt.name != ForJoin10.HlR.transform.name) {				
										rtt.DetachChildren ();
										rtt.parent = parent;
						
										if(rtt.tag == "Run"){
											rtt.renderer.enabled = true;
											}
										
								}
								
						}
						ind = false;
				}
		}
		if (anc) {
		
			if (Fn2R) {
				
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.Mn2R.parent;
				children1 = ForJoin10.Hn2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.Hn2R.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}

						
						}
						
				}
				anc = false;
		}
		
		}
		if (doc) {
			if (FoR && Fc2R) {
				
				count ++;
				
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.MoR.parent;
				children1 = ForJoin10.HoR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HoR.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}

						}
						
				}
				children1 = ForJoin10.Hc2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.Hc2R.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;

								
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				doc = false;
		}
		
		}
		if (arc) {
			if (FcD && Ft1D) {
	
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.McD.parent;
				children1 = ForJoin10.HcD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HcD.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				
				children1 = ForJoin10.Ht1D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.Ht1D.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;

								
								// Pieces in these groups enable their own tag (RunU, RunL, RunD)
								// rather than Run.
								if(rtt.tag == "RunU"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				arc = false;
		}
		
		}
		if (mus) {
			
			if (FsD && Fc1D) {
				
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.MsD.parent;
				children1 = ForJoin10.HsD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HsD.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;

								
								if(rtt.tag == "RunL"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				children1 = ForJoin10.Hc1D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.Hc1D.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				mus = false;
				
		}
		}
		if (eng) {
			
			if (FgD && Fn3D) {
				
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent = ForJoin10.MgD.parent;
				children1 = ForJoin10.HgD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.HgD.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;

								
								if(rtt.tag == "RunD"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				children1 = ForJoin10.Hn3D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform rtt in children1) {
						
						if (rtt.name != ForJoin10.Hn3D.transform.name) {				
								rtt.DetachChildren ();
								rtt.parent = parent;
								if(rtt.tag == "Run"){
									rtt.renderer.enabled = true;
									}
						}
						
				}
				eng = false;
				
		}
		}


		// Runs once, after the last group has merged; clearing music keeps later Join calls from
		// repeating it.
		if (wri==false && ind == false && anc == false && doc == false && arc == false && mus == false && eng == false && music) {
			// Pinch zoom, BackClick and the back, coin, bulb and rajmudra objects are switched
			// off, the last three with their colliders where they have them.
			pinch = GetComponent<PinchZoom> ();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			
			hcoin.renderer.enabled=false;

			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			
			gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip = success;
			audio.Play();
			p.enabled = true;
			p.renderer.enabled=true;
			p1.enabled = true;
			p1.renderer.enabled=true;
			p2.enabled = true;
			p2.renderer.enabled=true;
			p3.enabled = true;
			p3.renderer.enabled=true;
			// Every descendant of the final parent is moved under mid, which is then centered
			// along with the board at a fixed zoom of 12.
			foreach (Transform rtt in parent.transform.GetComponentsInChildren<Transform> ()) {
				if (rtt.name != mid.name) {				
					rtt.DetachChildren ();
					rtt.parent = mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3 (0, 0, plane.position.z);

			light.SetBool ("on", true);
			
			
			// Starts the frame count in Update that triggers LevelComplete after 180 frames.
			over = true;
			levelno = Application.loadedLevel+1;

			// This uses the same once-per-level check as the coin award in Update, which soldavik_demo
			// triggers.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent("Level "+lno);
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			// Totals are read from PlayerPrefs before the query is sent, so the Parse row gets the
			// values as of this moment. The continuation takes the first row whose user_name
			// matches the current user and saves both counts. Its t is the query task, not the
			// dragged transform field.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject user = t.Result;
				user["total_coin_count"] = totalCoins;
				user["total_hint_used_count"] = totalHints;
				user.SaveAsync();
			});

					}
				
		
		}
	/// <summary>
	/// Recomputes the alignment flag of each piece in every unjoined group. A flag is true only
	/// when ForJoin10's distance for that piece is under 0.6, its H collider has the expected name,
	/// and the H and M positions are exactly equal on one axis: x for D pieces, y for R pieces. A
	/// distance of 0.59 with a matching name and equal coordinates passes, while 0.6 fails. Any
	/// failed test sets the flag false, so a piece moved out of place loses its flag.
	/// </summary>
	void JoiningFlag ()
	{

				if (arc) {
						if (ForJoin10.DcD < 0.6 && ForJoin10.HcD.collider.name == "h") {
								if (ForJoin10.HcD.collider.transform.position.x == ForJoin10.McD.position.x) {
										
										
										FcD = true;
										
								} else {
										FcD = false;
								}
						} else {
								FcD = false;
						}
						if (ForJoin10.Dt1D < 0.6 && ForJoin10.Ht1D.collider.name == "e1") {
								if (ForJoin10.Ht1D.collider.transform.position.x == ForJoin10.Mt1D.position.x) {
										
										
										Ft1D = true;
								} else {
										Ft1D = false;
								}
						} else {
								Ft1D = false;
						}

				}
		if (mus) {
			if (ForJoin10.DsD < 0.6 && ForJoin10.HsD.collider.name == "i1") {
				if (ForJoin10.HsD.collider.transform.position.x == ForJoin10.MsD.position.x) {
										
										
										FsD = true;
								} else {
										FsD = false;
								}
						} else {
								FsD = false;
						}
						if (ForJoin10.Dc1D < 0.6 && ForJoin10.Hc1D.collider.name == "i2") {
								if (ForJoin10.Hc1D.collider.transform.position.x == ForJoin10.Mc1D.position.x) {
										
										
										Fc1D = true;
								} else {
										Fc1D = false;
								}
						} else {
								Fc1D = false;
						}
				}
		if (eng) {
						if (ForJoin10.DgD < 0.6 && ForJoin10.HgD.collider.name == "i4") {
								if(ForJoin10.HgD.collider.transform.position.x == ForJoin10.MgD.position.x) {
										
										
										FgD = true;
								} else {
										FgD = false;
								}
						} else {
								FgD = false;
						}
						if (ForJoin10.Dn3D < 0.6 && ForJoin10.Hn3D.collider.name == "e3") {
								if (ForJoin10.Hn3D.collider.transform.position.x == ForJoin10.Mn3D.position.x) {
										
										
										Fn3D = true;
								} else {
										Fn3D = false;
								}
						} else {
								Fn3D = false;
						}
				}
		if (wri) {
						if (ForJoin10.DrR < 0.6 && ForJoin10.HrR.collider.name == "i") {
								if (ForJoin10.HrR.collider.transform.position.y == ForJoin10.MrR.position.y) {
										
										
										FrR = true;
								} else {
										FrR = false;
								}
						} else {
								FrR = false;
						}
				}
		if (ind) {
						if (ForJoin10.DnR < 0.6 && ForJoin10.HnR.collider.name == "d1") {
								if (ForJoin10.HnR.collider.transform.position.y == ForJoin10.MnR.position.y) {
										
										
										FnR = true;
								} else {
										FnR = false;
								}
						} else {
								FnR = false;
						}
						if (ForJoin10.DuR < 0.6 && ForJoin10.HuR.collider.name == "s1") {
								if (ForJoin10.HuR.collider.transform.position.y == ForJoin10.MuR.position.y) {
										
										
										FuR = true;
								} else {
										FuR = false;
								}
						} else {
								FuR = false;
						}
						if (ForJoin10.Dr3R < 0.6 && ForJoin10.Hr3R.collider.name == "i1") {
								if (ForJoin10.Hr3R.collider.transform.position.y == ForJoin10.Mr3R.position.y) {
										
										
										Fr3R = true;
								} else {
										Fr3R = false;
								}
						} else {
								Fr3R = false;
						}
						if (ForJoin10.DlR < 0.6 && ForJoin10.HlR.collider.name == "i4") {
								if (ForJoin10.HlR.collider.transform.position.y == ForJoin10.MlR.position.y) {
										
										
										FlR = true;
								} else {
										FlR = false;
								}
						} else {
								FlR = false;
						}
				}
		if (anc) {
						if (ForJoin10.Dn2R < 0.6 && ForJoin10.Hn2R.collider.name == "c3") {
								if (ForJoin10.Hn2R.collider.transform.position.y == ForJoin10.Mn2R.position.y) {
										
										
										Fn2R = true;
								} else {
										Fn2R = false;
								}
						} else {
								Fn2R = false;
						}

				}
		if (doc) {
				if (ForJoin10.DoR < 0.6 && ForJoin10.HoR.collider.name == "c2") {
						if (ForJoin10.HoR.collider.transform.position.y == ForJoin10.MoR.position.y) {

								
								FoR = true;
						} else {
							FoR = false;
						}
				} else {
					FoR = false;
				}
				if (ForJoin10.Dc2R < 0.6 && ForJoin10.Hc2R.collider.name == "t3") {
						if (ForJoin10.Hc2R.collider.transform.position.y == ForJoin10.Mc2R.position.y) {
								
								
								Fc2R = true;
						} else {
								Fc2R = false;
						}
				} else {
						Fc2R = false;
				}
		}			
	}
}

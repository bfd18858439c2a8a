/*
 * Drives a touch drag-and-join puzzle level. Single-finger drags move either separate pieces or
 * the whole board, and each release starts a delayed check of whether pieces sit against their
 * partners. Update sends each touch phase to ObjBegan, ObjMove and ObjEnded, which share the drag
 * offset, the screen depth and a history of positions in pos. Six frames after a release, Join
 * refreshes the match flags through JoiningFlag. It then reparents each group whose flags all
 * match and clears that group's static flag. Once all eight group flags are false, Join runs a
 * one-time completion block, and 180 frames later Update shows the level-complete panel.
 */
using System;
using UnityEngine;
using Parse;

/// <summary>
/// Uses this object's camera, audio, PinchZoom and BackClick components, so it must sit on an
/// object that carries them.
/// </summary>
public class MyTouch133 : MonoBehaviour
{
	/// <summary>
	/// Per-piece match flags set by JoiningFlag. Names ending R belong to the con, dis, sto and fin
	/// groups and are matched on y; names ending D belong to ces, ter, hal and clo and are matched
	/// on x. Join joins a group only when all of its flags are true.
	/// </summary>
	bool FoR, FlR, Fs1R, Fn1R, Fi2R, Fa1R, Ft2R, Fi3R, Fi4R, FeD, Fs1D, Fi1D, Fe1D, FmD, Fn3D, Fa2D, Fl1D;
	
	/// <summary>
	/// One flag per piece group, set true in Start and cleared by Join when that group is joined.
	/// While a flag is true, JoiningFlag keeps re-checking its group; once all are false, Update
	/// stops handling touches.
	/// </summary>
	public static bool con, dis, sto, fin, ces, ter, hal, clo;
	
	/// <summary>
	/// i is the index of the newest entry written to pos during a drag, and j is the entry ObjEnded
	/// rolls back from. Both are -1 when nothing has been recorded since the last Began.
	/// </summary>
	int i = -1,j;
	  
	/// <summary>
	/// music guards the completion block in Join so it runs only once.
	/// </summary>
	bool music, isdown;
	/// <summary>
	/// Drag state shared by ObjBegan, ObjMove and ObjEnded: the start position, the
	/// finger-to-object offset, the object's screen point (its z is reused as the depth) and the
	/// last recorded position.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos;
	Vector3 q, Border;
	float l;
	/// <summary>
	/// The connect sound plays only while the joined-group count is below this. With eight groups,
	/// joins one to seven play it and the eighth leaves the sound to success.
	/// </summary>
	int w1 = 8;

	/// <summary>
	/// Positions recorded while dragging a piece, written only when NewRay.flag is false and the
	/// position has changed. ObjEnded steps back through them.
	/// </summary>
	Vector3 [] pos = new Vector3[5000];
	/// <summary>
	/// Parent of the collider hit at Began, and the object the later touch phases move.
	/// </summary>
	Transform t;
	bool mov; //move sector touch
	
	/// <summary>
	/// Hidden in Start and shown by the completion block.
	/// </summary>
	ParticleEmitter p,p1,p2,p3;
	Transform level, plane;
	PinchZoom pinch;
	/// <summary>
	/// Object hit at Began. It is reset to null on every Began, so a touch that hits nothing leaves
	/// the later phases doing nothing.
	/// </summary>
	GameObject g;
	
	float dist;
	/// <summary>
	/// over makes Update count frames after completion; work false stops all drag handling.
	/// </summary>
	public static bool over, work;
	int timer;
	
	Animator light;
	/// <summary>
	/// Receives every descendant of the last joined group when the puzzle completes, and is then
	/// centred.
	/// </summary>
	public Transform mid;

	public static int levelno;
	/// <summary>
	/// count tallies joined groups; wait counts frames since a release while w is set.
	/// </summary>
	int count, wait;
	bool w;
	public AudioClip connect, success;
	
	GameObject back, hcoin, bulb, rajmudra;
	/// <summary>
	/// Scene index read in Start and used to name the Flurry event.
	/// </summary>
	int lno;

	int coin;
	
	/// <summary>
	/// Caches scene objects by name, hides the four end particle emitters and marks every group
	/// unjoined. The group flags are static and would otherwise keep their values across scene
	/// loads.
	/// </summary>
	void Start ()
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb =  GameObject.Find ("bulb");
		rajmudra =  GameObject.Find ("hrajmudra");
		
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();

		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		clo = hal = ter = ces = fin = sto = dis = con = true;
		
		FoR = FlR = Fs1R = Fn1R = Fi2R = Fa1R = Ft2R = Fi3R = Fi4R = FeD = Fs1D = Fi1D = Fe1D = FmD = Fn3D = Fa2D = Fl1D = false;
		

		music = true;

		lno = Application.loadedLevel;
		
		print(lno);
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

	}//start ending
	
	void Update ()
	{  
		// Coin award, set off when soldavik_demo raises incr_coin. LevelCount holds the furthest
		// unlocked level, and coins are added only when it is not past this scene. For example,
		// scene 4 with LevelCount 4 gives +5 coins and LevelCount 5; replaying with LevelCount 5
		// gives nothing.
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
			
			// Cleared in both cases, so each trigger is checked once.
			soldavik_demo.incr_coin = false;
		} 

		// Delays Join after a release. w is set on Ended, and since this check runs before the
		// touch code, wait reaches 6 and Join runs on the sixth Update after the release.
		if (w == true) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}

		// After completion, over counts frames. Past 180, the level-complete panel animates in,
		// work stops touch handling and onhit.isadd is raised.
		if (over == true) {
			timer++;
		}
		if (timer > 3*60) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);

			//for interstitial
			onhit.isadd = true;
			
		}

		int touchcount = Input.touchCount;
		
		// A second finger means a pinch. mov then stays false until every finger lifts, so a
		// finger left down after pinching can't drag.
		if (touchcount == 0) {
			mov = true;
		}	 
		if (touchcount >= 2) { 
			mov = false;
		}	   
		// With every group joined the puzzle is finished and no touch is handled.
		if (con == false && dis == false && sto == false && fin == false && ces == false && ter == false && hal == false && clo == false) {
			return;
		}		   
		// Only single-finger touches drive drags, and only while work is true.
		if (mov == true  && work == true && touchcount == 1) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (Input.GetTouch (0).position);
				RaycastHit hit;
				g = null;
				// A hit on Plane drags the board. Hits on L, B, U, R and the menu buttons are
				// ignored, and any other hit drags its parent.
				if (Physics.Raycast (ray, out hit)) {
					g = hit.collider.gameObject;
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") { 
						
						t = g.transform.parent;
						
						// A new drag starts with an empty position history.
						i = j = -1;

						print (t.name);
						// Parents with these names are UI or camera objects; their position is
						// reassigned unchanged and they are never dragged. Other parents are
						// lifted to z -2 while dragged.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjBegan (t);
						}
					}
					// Plane drags its parent with no z change; ObjMove clamps it only if that
					// parent is named GameObject.
					if (g.name == "Plane") {
						t = g.transform.parent;
						ObjBegan (t);

					}

				}			 

			}
			// These phase branches rely on g and t from the Began of this touch. If it hit
			// nothing, g is null and they do nothing.
			if (g != null && Input.GetTouch (0).phase == TouchPhase.Moved) {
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
			// A held finger is handled like a move, so the piece keeps tracking and the match
			// flags keep updating.
			if (g != null && Input.GetTouch (0).phase == TouchPhase.Stationary) {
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
			if (g != null && Input.GetTouch (0).phase == TouchPhase.Ended) {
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
				// Arms the delayed Join in Update.
				w = true;
			}//end 
							
		}//if(/mov==true)   
	}//update end

	/// <summary>
	/// Records where the drag started and the offset between the object and the world point under
	/// the finger at the object's screen depth. ObjMove adds that offset back, so the object keeps
	/// its place under the finger instead of jumping to it.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
		TempPos = t1.position;
	}

	void ObjMove (Transform t1)
	{
		// Reuses the depth from ObjBegan, so the finger maps onto the object's own plane.
		Vector3 mousePos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 targetPos;
		targetPos = (Camera.main.ScreenToWorldPoint (mousePos) + offset);
		
		// Board drag: the pan is clamped to a box that widens as orthographicSize shrinks. For
		// example, size 12.5 allows ±3 on both axes, 10.5 allows x ±4 and y ±5, and 14.7 locks the
		// board at 0. A size outside 8 to 15 matches no band and leaves the board where it is.
		if (t1.name == "GameObject") {

			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				if (targetPos.x > 0.0f)
					targetPos.x = 0.0f;
				if (targetPos.x < (-0.0f))
					targetPos.x = -0.0f;
				if (targetPos.y > 0.0f)
					targetPos.y = 0.0f;
				if (targetPos.y < (-0.0f))
					targetPos.y = -0.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				if (targetPos.x > 1.0f)
					targetPos.x = 1.0f;
				if (targetPos.x < (-1.0f))
					targetPos.x = -1.0f;
				if (targetPos.y > 1.0f)
					targetPos.y = 1.0f;
				if (targetPos.y < (-1.0f))
					targetPos.y = -1.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (targetPos.x > 2.0f)
					targetPos.x = 2.0f;
				if (targetPos.x < (-2.0f))
					targetPos.x = -2.0f;
				if (targetPos.y > 2.0f)
					targetPos.y = 2.0f;
				if (targetPos.y < (-2.0f))
					targetPos.y = -2.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (targetPos.x > 3.0f)
					targetPos.x = 3.0f;
				if (targetPos.x < (-3.0f))
					targetPos.x = -3.0f;
				if (targetPos.y > 3.0f)
					targetPos.y = 3.0f;
				if (targetPos.y < (-3.0f))
					targetPos.y = -3.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				if (targetPos.x > 3.0f)
					targetPos.x = 3.0f;
				if (targetPos.x < (-3.0f))
					targetPos.x = -3.0f;
				if (targetPos.y > 4.0f)
					targetPos.y = 4.0f;
				if (targetPos.y < (-4.0f))
					targetPos.y = -4.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				if (targetPos.x > 4.0f)
					targetPos.x = 4.0f;
				if (targetPos.x < (-4.0f))
					targetPos.x = -4.0f;
				if (targetPos.y > 5.0f)
					targetPos.y = 5.0f;
				if (targetPos.y < (-5.0f))
					targetPos.y = -5.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				if (targetPos.x > 4.0f)
					targetPos.x = 4.0f;
				if (targetPos.x < (-4.0f))
					targetPos.x = -4.0f;
				if (targetPos.y > 6.0f)
					targetPos.y = 6.0f;
				if (targetPos.y < (-6.0f))
					targetPos.y = -6.0f;
				t1.position = targetPos;
			}//end 
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				if (targetPos.x > 5.0f)
					targetPos.x = 5.0f;
				if (targetPos.x < (-5.0f))
					targetPos.x = -5.0f;
				if (targetPos.y > 7.0f)
					targetPos.y = 7.0f;
				if (targetPos.y < (-7.0f))
					targetPos.y = -7.0f;
				t1.position = targetPos;
			}//end 
		} else {

			// Piece drag: the piece follows the finger with no clamp.
			t1.position = targetPos;
			
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows i. While it is true nothing is recorded, so j stays on the last position
			// seen with the flag false.
			if (NewRay.flag == false) {
				if (i == -1) {
					i = i + 1;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else if (t1.position != TempPos) {
					i = i + 1;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
				j = i;
			}//if(flag==false)

			// Match flags are refreshed on every move, so they follow the piece's current spot.
			JoiningFlag ();
		}
	}//move end

	/// <summary>
	/// Snaps the dropped object to whole-number x and y. For a piece with NewRay.flag set, it
	/// instead walks the piece back through pos; in every piece case it ends at z -1 and
	/// NewRay.doray is cleared.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float x1, y1;
		x1 = Mathf.Round (t1.position.x);
		y1 = Mathf.Round (t1.position.y);

		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x1, y1, t1.position.z);

		}

		if (t1.name != "GameObject") {

			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}				
			} else {
				t1.position = new Vector3 (x1, y1, -2);
			}//if(flag)
			
			// With the flag set, the piece steps back two entries from j, falling back to scanPos
			// (the drag start) when the history runs out. For example, pos = [A, B, C] with j = 2
			// ends at rounded A, j = 1 ends at scanPos, and j = -1 returns to TempPos.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				} else {
					j = j - 1;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);

					if (NewRay.flag) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
						} else {
							j = j - 1;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}//if(j==-1)							
					}
					NewRay.doray = false;
				}
			} else {
				// Without the flag, only z changes: the piece drops back to -1 after the snap
				// above.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}//if(flag)			
		}

	}

	/// <summary>
	/// Runs six frames after a release. It recomputes the match flags, then handles each unjoined
	/// group whose flags are all true: it plays connect, moves every descendant of that group's H
	/// objects under the parent of its M transform, and clears the group flag so the group joins
	/// only once.
	/// </summary>
	void Join ()
	{
		// t3 starts as the board and is replaced by the parent of each group joined in this call.
		// The completion block gathers from whichever was set last.
		Transform t3 = plane;
		
		JoiningFlag (); 
		JoiningFlag ();  

		if (con == true && FoR == true && FlR == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			
			t3 = ForJoin133.MoR.parent;
			Transform[] childts1R;
			// GetComponentsInChildren includes the root, so the name check skips it. All
			// descendants are listed before any reparenting, and each one detaches its own
			// children and moves under t3, which flattens the whole subtree into direct children
			// of t3. Renderers tagged Run are switched on as they join.
			childts1R = ForJoin133.HoR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ct in childts1R) {
				if (ct.name != ForJoin133.HoR.transform.name) {
					ct.DetachChildren ();
					
					ct.parent = t3;
					if (ct.tag == "Run")
						ct.renderer.enabled = true;
				}
			}//end 
			
			childts1R = ForJoin133.HlR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ct in childts1R) {
				if (ct.name != ForJoin133.HlR.transform.name) {
					ct.DetachChildren ();
					
					ct.parent = t3;
					if (ct.tag == "Run")
						ct.renderer.enabled = true;
				}
			}//end	
			con = false;
		}
		if (dis == true && Fs1R == true && Fn1R == true && Fi2R == true && Fa1R == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t3 = ForJoin133.Ms1R.parent;
			Transform[] childts2R;
			childts2R = ForJoin133.Hs1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2R) {
				if (ch.name != ForJoin133.Hs1R.transform.name) {
					ch.DetachChildren ();

					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}//end 
			
			childts2R = ForJoin133.Hn1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2R) {
				if (ch.name != ForJoin133.Hn1R.transform.name) {
					ch.DetachChildren ();
					
					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}//end 
			
			childts2R = ForJoin133.Hi2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2R) {
				if (ch.name != ForJoin133.Hi2R.transform.name) {
					ch.DetachChildren ();
					
					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}//end

			childts2R = ForJoin133.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2R) {
				if (ch.name != ForJoin133.Ha1R.transform.name) {
					ch.DetachChildren ();
					
					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}//end  
			dis = false;
		}
		if (sto == true && Ft2R == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t3 = ForJoin133.Mt2R.parent;
			Transform[] childts3R;
			childts3R = ForJoin133.Ht2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform co in childts3R) {
				if (co.name != ForJoin133.Ht2R.transform.name) {
					co.DetachChildren ();

					co.parent = t3;
					// This group switches on renderers tagged RunR rather than Run.
					if (co.tag == "RunR") {
						co.renderer.enabled = true;
					}
				}
			}//end 
			sto = false;
		}
		if (fin == true && Fi3R == true && Fi4R == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t3 = ForJoin133.Mi3R.parent;
			Transform[] childts4R;
			childts4R = ForJoin133.Hi3R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform con in childts4R) {
				if (con.name != ForJoin133.Hi3R.transform.name) {
					con.DetachChildren ();

					con.parent = t3;
					if (con.tag == "Run")
						con.renderer.enabled = true;
				}
			}//end 
			
			childts4R = ForJoin133.Hi4R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform con in childts4R) {
				if (con.name != ForJoin133.Hi4R.transform.name) {
					con.DetachChildren ();
					
					con.parent = t3;
					if (con.tag == "Run")
						con.renderer.enabled = true;
				}
			}//end  
			fin = false;
		}

		if (ces == true && FeD == true && Fs1D == true && Fi1D == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			
			t3 = ForJoin133.MeD.parent;
			Transform[] childts1;
			childts1 = ForJoin133.HeD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ct in childts1) {
				if (ct.name != ForJoin133.HeD.transform.name) {
					ct.DetachChildren (); 
				
					ct.parent = t3;
					if (ct.tag == "Run")
						ct.renderer.enabled = true;
				}
			}//end 
			childts1 = ForJoin133.Hs1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ct in childts1) {
				if (ct.name != ForJoin133.Hs1D.transform.name) {
					ct.DetachChildren ();
					
					ct.parent = t3; 
					if (ct.tag == "Run")
						ct.renderer.enabled = true;
				}
			}//end 
			childts1 = ForJoin133.Hi1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ct in childts1) {
				if (ct.name != ForJoin133.Hi1D.transform.name) {
					ct.DetachChildren ();
					
					ct.parent = t3; 
					if (ct.tag == "Run")
						ct.renderer.enabled = true;
				}
			}//end  
			ces = false;
		}
		if (ter == true && Fe1D == true && FmD == true && Fn3D == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			
			t3 = ForJoin133.Me1D.parent;
			Transform[] childts2;
			childts2 = ForJoin133.He1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2) {
				if (ch.name != ForJoin133.He1D.transform.name) { 
					ch.DetachChildren (); 
				
					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}//end
			childts2 = ForJoin133.HmD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2) {
				if (ch.name != ForJoin133.HmD.transform.name) {
					ch.DetachChildren ();
					
					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}//end
			childts2 = ForJoin133.Hn3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ch in childts2) {
				if (ch.name != ForJoin133.Hn3D.transform.name) {
					ch.DetachChildren ();
					
					ch.parent = t3;
					if (ch.tag == "Run")
						ch.renderer.enabled = true;
				}
			}
			//end  
			ter = false;
		}
		if (hal == true && Fa2D == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}

			t3 = ForJoin133.Ma2D.parent;
			Transform[] childts3;
			childts3 = ForJoin133.Ha2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform co in childts3) {
				if (co.name != ForJoin133.Ha2D.transform.name) {
					co.DetachChildren (); 
				
					co.parent = t3;
					if (co.tag == "Run")
						co.renderer.enabled = true;
				}
			}//end 
			hal = false;
		}
		if (clo == true && Fl1D == true) {
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			t3 = ForJoin133.Ml1D.parent;
			Transform[] childts4;
			childts4 = ForJoin133.Hl1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform con in childts4) {
				if (con.name != ForJoin133.Hl1D.transform.name) {
					con.DetachChildren (); 
				
					con.parent = t3;
					if (con.tag == "Run")
						con.renderer.enabled = true;
				}
			}//end 
			clo = false;
		} 

		// Completion, run once because music is cleared here. It disables pinch zoom and
		// BackClick, hides back, hcoin, rajmudra and bulb (disabling the colliders of all but
		// hcoin), plays success and starts the four particle emitters.
		if (con == false && dis == false && sto == false && fin == false && ces == false && ter == false && hal == false && clo == false && music == true) {  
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

			gameObject.GetComponent<BackClick>().enabled = false;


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

			Transform[] child;
			// Every descendant of t3 is flattened under mid. Then mid and the board are centred
			// and the zoom is set to 12.
			child = t3.transform.GetComponentsInChildren<Transform> ();

			foreach (Transform c in child) {
				if (c.name != mid.transform.name) {
					c.DetachChildren ();
					
					c.parent = mid;
				}
			}//end 

			mid.position = new Vector3 (0.0f, 0.0f, mid.position.z);
			camera.orthographicSize = 12f;
			
			plane.position = new Vector3 (0.0f, 0.0f, plane.position.z);
			
			light.SetBool ("on", true);
			// over starts the 180-frame countdown in Update.
			over = true;
			levelno = Application.loadedLevel + 1;

			// Same furthest-level test as the coin award, so only a first clear sets
			// soldavik_demo.dowork.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}

			// The Flurry event is named after the scene index read in Start.
			FlurryManager.logEvent("Level "+lno);


			// Uploads the saved coin and hint totals to the current user's UserDataTable row. The
			// totals are read now, before the query completes, and the continuation writes them to
			// the first matching row.
			var query3 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query3.FirstAsync().ContinueWith(t =>
				                        {
				ParseObject save = t.Result;
				
				save["total_coin_count"] = totalCoins;
				
				save["total_hint_used_count"] = totalHints;
				
				save.SaveAsync();
				
			});

		}//if()
	}//JoiningCelebration

	/// <summary>
	/// For each unjoined group, sets a piece's flag when three checks pass: its ForJoin133 distance
	/// is under 0.6, its H value's collider has the expected name, and that collider's position
	/// equals the M transform on one axis. Any failed check clears the flag, so a piece moved away
	/// loses its match. Flags of joined groups are left as they were.
	/// </summary>
	void JoiningFlag ()
	{
		//Center Line
		if (ces == true) {
			if (ForJoin133.DeD < 0.6f && ForJoin133.HeD.collider.name == "s") {
				// The x values are compared exactly; ObjEnded snaps dropped pieces to whole
				// numbers, which matters here.
				if ((ForJoin133.HeD.collider.transform.position.x == ForJoin133.MeD.position.x)) {
					FeD = true;
				} else {
					FeD = false;
				}//if()
			} else {
				FeD = false;
			}//if()

			if (ForJoin133.Ds1D < 0.6f && ForJoin133.Hs1D.collider.name == "a") {
				if ((ForJoin133.Hs1D.collider.transform.position.x == ForJoin133.Ms1D.position.x)) {
					Fs1D = true;
				} else {
					Fs1D = false;
				}//if()
			} else {
				Fs1D = false;
			}//if()

			if (ForJoin133.Di1D < 0.6f && ForJoin133.Hi1D.collider.name == "o2") {
				if ((ForJoin133.Hi1D.collider.transform.position.x == ForJoin133.Mi1D.position.x)) {
					Fi1D = true;
				} else {
					Fi1D = false;
				}//if()
			} else {
				Fi1D = false;
			}//if()
		}//end

		
		//Ter line
		if (ter == true) {
			if (ForJoin133.De1D < 0.6f && ForJoin133.He1D.collider.name == "r") {
				if ((ForJoin133.He1D.collider.transform.position.x == ForJoin133.Me1D.position.x)) {
					Fe1D = true;
				} else {
					Fe1D = false;
				}//if()
			} else {
				Fe1D = false;
			}//if()

			if (ForJoin133.DmD < 0.6f && ForJoin133.HmD.collider.name == "i3") {
				if ((ForJoin133.HmD.collider.transform.position.x == ForJoin133.MmD.position.x)) {
					FmD = true;
				} else {
					FmD = false;
				}//if()
			} else {
				FmD = false;
			}//if()

			if (ForJoin133.Dn3D < 0.6f && ForJoin133.Hn3D.collider.name == "a3") {
				if ((ForJoin133.Hn3D.collider.transform.position.x == ForJoin133.Mn3D.position.x)) {
					Fn3D = true;
				} else {
					Fn3D = false;
				}//if()
			} else {
				Fn3D = false;
			}//if()

		}//end

		//Hypo Line
		if (hal == true) {
			if (ForJoin133.Da2D < 0.6f && ForJoin133.Ha2D.collider.name == "l2") {
				if ((ForJoin133.Ha2D.collider.transform.position.x == ForJoin133.Ma2D.position.x)) {
					Fa2D = true;
				} else {
					Fa2D = false;
				}//if()
			} else {
				Fa2D = false;
			}//if()
		}//end

		//Clo Line
		if (clo == true) {
			if (ForJoin133.Dl1D < 0.6f && ForJoin133.Hl1D.collider.name == "o3") {
				if ((ForJoin133.Hl1D.collider.transform.position.x == ForJoin133.Ml1D.position.x)) {
					Fl1D = true;
				} else {
					Fl1D = false;
				}//if()
			} else {
				Fl1D = false;
			}//if()
		}//end

		//Right Double
		if (con == true) {
			// Right-side pieces compare y instead of x.
			if (ForJoin133.DoR < 0.6f && ForJoin133.HoR.collider.name == "n") {
				if ((ForJoin133.HoR.collider.transform.position.y == ForJoin133.MoR.position.y)) {
					FoR = true;
				} else {
					FoR = false;
				}
			} else {
				FoR = false;
			}

			if (ForJoin133.DlR < 0.6f && ForJoin133.HlR.collider.name == "u") {
				if ((ForJoin133.HlR.collider.transform.position.y == ForJoin133.MlR.position.y)) {
					FlR = true;
				} else {
					FlR = false;
				}
			} else {
				FlR = false;
			}
		}
		//stright
		if (dis == true) {
			if (ForJoin133.Ds1R < 0.6f && ForJoin133.Hs1R.collider.name == "c2") {
				if ((ForJoin133.Hs1R.collider.transform.position.y == ForJoin133.Ms1R.position.y)) {
					Fs1R = true;
				} else {
					Fs1R = false;
				}
			} else {
				Fs1R = false;
			}
			
			if (ForJoin133.Dn1R < 0.6f && ForJoin133.Hn1R.collider.name == "t5") {
				if ((ForJoin133.Hn1R.collider.transform.position.y == ForJoin133.Mn1R.position.y)) {
					Fn1R = true;
				} else {
					Fn1R = false;
				}
			} else {
				Fn1R = false;
			}

			if (ForJoin133.Di2R < 0.6f && ForJoin133.Hi2R.collider.name == "n4") {
				if ((ForJoin133.Hi2R.collider.transform.position.y == ForJoin133.Mi2R.position.y)) {
					Fi2R = true;
				} else { 
					Fi2R = false;
				}
			} else {
				Fi2R = false;
			}
			if (ForJoin133.Da1R < 0.6f && ForJoin133.Ha1R.collider.name == "n5") {
				if ((ForJoin133.Ha1R.collider.transform.position.y == ForJoin133.Ma1R.position.y)) {
					Fa1R = true;
				} else {
					Fa1R = false;
				}
			} else {
				Fa1R = false;
			}

		}//dis two
		//sto
		if (sto == true) {
			// sto has a single piece, so Ft2R alone decides it, as Fa2D and Fl1D do for hal and
			// clo.
			if (ForJoin133.Dt2R < 0.6f && ForJoin133.Ht2R.collider.name == "o2") {
				if ((ForJoin133.Ht2R.collider.transform.position.y == ForJoin133.Mt2R.position.y)) {
					Ft2R = true;
				} else {
					Ft2R = false;
				}
			} else {
				Ft2R = false;
			}
		}
		//fin
		if (fin == true) {
			// fin needs both of its pieces matched.
			if (ForJoin133.Di3R < 0.6f && ForJoin133.Hi3R.collider.name == "n6") {
				if ((ForJoin133.Hi3R.collider.transform.position.y == ForJoin133.Mi3R.position.y)) {
					Fi3R = true;
				} else {
					Fi3R = false;
				}
			} else {
				Fi3R = false;
			}
			
			if (ForJoin133.Di4R < 0.6f && ForJoin133.Hi4R.collider.name == "s4") {
				if ((ForJoin133.Hi4R.collider.transform.position.y == ForJoin133.Mi4R.position.y)) {
					Fi4R = true;
				} else {
					Fi4R = false;
				}
			} else {
				Fi4R = false;
			}
		}//fin two

	}//JoiningFlag
}

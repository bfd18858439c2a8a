/*
 * Runs a drag-and-join puzzle level by single touch. Update raycasts the first touch and either
 * drags the hit collider's parent or pans the board through ObjBegan, ObjMove and ObjEnded; six
 * frames after the finger lifts, it calls Join. JoiningFlag turns ForJoin40's distances, collider
 * names and coordinates into per-part flags. Join reparents each group whose parts are all set and
 * clears that group's static flag. When all eight group flags are false, Join plays the success
 * effects, centres the result, marks the level for reward and writes coin and hint totals to a
 * Parse row; 181 frames later Update shows the level-complete animation.
 */
using UnityEngine;
using Parse;
using System.Linq;

public class MyTouch40 : MonoBehaviour
{
	
	/// <summary>
	/// One flag per group, true while that group is still unjoined. Join clears each flag once the
	/// group's parts connect, and Update ignores touches once all eight are false.
	/// </summary>
	public static bool tou, rub, dia, pea, moo, emb, cor, amb;
	
	/// <summary>
	/// Per-part alignment flags, written by JoiningFlag and read by Join. Names ending in R are
	/// tested on the y coordinate and names ending in D on x.
	/// </summary>
	bool Fr1R, Fo1R, Fm1R, FlR, Fa3R, Fm2R, Fe2R, Fo1D, FsD, Fo4D, Fm3D, FaD, Fr1D, Fb2D;
	/// <summary>
	/// i is the last filled slot of pos, and j is the slot ObjEnded falls back to; both are -1 for
	/// a fresh drag. w1 limits the connect sound: joins numbered 1 to 7 play it, so the eighth and
	/// last join is left to the success clip.
	/// </summary>
	int i = -1, j, w1 = 8;
	bool music, isdown;
	/// <summary>
	/// Trail of the distinct positions a piece passes through during the current drag, filled from
	/// slot 0 by ObjMove. i is reset at each new drag, so the trail holds one drag at a time.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// scanPos is the object's position when the touch began and is the final fallback in ObjEnded.
	/// offset is the grab offset, screenPoint.z is the depth used to project touches, and TempPos
	/// is the last recorded trail position.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos;
	Vector3 q, Border;
	float l;
	Transform t;
	/// <summary>
	/// False from the moment two or more fingers are down until every finger lifts, so a pinch
	/// never drags a piece.
	/// </summary>
	bool mov = true;
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	
	/// <summary>
	/// over starts the completion timer, and work set to false blocks all dragging once the
	/// level-complete screen is shown.
	/// </summary>
	public static bool over, work;
	/// <summary>
	/// Frames counted while over is true.
	/// </summary>
	int timer = 0;
	Animator light;
	public Transform mid;
	public static int levelno;
	
	/// <summary>
	/// Groups joined so far, compared against w1 to decide whether the connect sound plays.
	/// </summary>
	int count = 0;
	
	/// <summary>
	/// Frames counted since a touch ended; Join runs when this passes 5.
	/// </summary>
	int wait = 0;
	bool w = false;
	public AudioClip connect, success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	
	// Use this for initialization
	void Start ()
	{
		
		// Every lookup goes by scene object name, so a renamed object leaves its field null or
		// makes a GetComponent call here fail.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		// All groups start unjoined and all part flags start false, so nothing can join before
		// JoiningFlag has checked real positions.
		amb = cor = emb = moo = pea = dia = rub = tou = true;
		Fr1R = Fo1R = Fm1R = FlR = Fa3R = Fm2R = Fe2R = Fo1D = FsD = Fo4D = Fm3D = FaD = Fr1D = Fb2D = false;
		music = true;
		
		lno = Application.loadedLevel;
		
		print (lno);
		
		// The four end-of-level particle emitters stay off and hidden until Join completes the
		// level.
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
	
	// Update is called once per frame
	void Update ()
	{
		
		// Set from soldavik_demo; coins are only granted the first time a level is passed, when the
		// saved LevelCount is not ahead of this scene index. Example: LevelCount 3, scene 3, coins
		// 20 gives coins 25 and LevelCount 4; replaying scene 3 then grants nothing.
		if (soldavik_demo.incr_coin) {
			
			levelno=Application.loadedLevel+1;
			
			coin=PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel){
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins", coin);
				
				PlayerPrefs.Save();
				level_select.go=true;
			}
			
			soldavik_demo.incr_coin=false;
		}
		
		// Releasing a touch sets w. wait reaches 6 on the sixth frame after that, and only then
		// does Join run once and the countdown clear. A second release inside that window does not
		// restart the count.
		if (w) {
			wait++;
		}
		
		if (wait > 5) {
			Join ();
			wait = 0;
			w=false;
			
		}
		
		if (over) {		
			timer++;
		}
		
		// Once over has been true for 181 frames, the level-complete animator is switched on and
		// work goes false, which shuts off the drag handling below.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		
		int a = Input.touchCount;
		
		// Lifting every finger re-enables dragging. Two or more fingers disable it, and it stays
		// disabled even after dropping back to one finger.
		if (a == 0) {
			mov = true;
		}
		
		if (a >= 2) {
			mov = false;
		}
		
		// The empty branch means that once every group is joined, touches are ignored.
		if (!tou && !rub && !dia && !pea && !moo && !emb && !cor && !amb) {
		
		} else {
			
			if (mov && work) {
			
				if (a == 1) {
				
					Touch touch = Input.GetTouch (0);
				
					if (touch.phase == TouchPhase.Began) {
					
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
					
						// g is cleared before the raycast, so a touch that starts on empty space
						// leaves g null for the rest of that touch.
						g = null;
						if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
						
							
							// Edge, navigation and button colliders are never dragged; a hit on
							// "Plane" is handled separately below as a board pan.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							
								// The dragged object is the hit collider's parent, and the trail
								// indices are reset for the new drag. Moved, Stationary and Ended
								// reuse g and t from Began, and skip a touch that began on
								// nothing (g is null).
								t = g.transform.parent;
								i = j = -1;
							
								print (t.name);
								
								// Parents with these names are interface panels. They stay at
								// their depth and get no drag state.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									// A dragged piece is lifted to z -2 for the drag, and ObjEnded
									// lowers it to -1 on release.
									t.position = new Vector3 (t.position.x, t.position.y, -2f);
									ObjBegan (t);
								}
							}
						
						
							// A touch on the plane pans its parent, which ObjMove recognises by
							// the name GameObject.
							if (g.name == "Plane") {
							
								t = g.transform.parent;
								ObjBegan (t);
							
							
							}
					
						}
					
					}
				
					// Moved and Stationary take the same path, so the piece keeps following the
					// finger and JoiningFlag keeps running while the finger rests.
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
					// On release the object is snapped in place and Join is scheduled.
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
					
						// Set for every release that hit something, including panels and the
						// plane, so Join also runs after those.
						w = true;
					
					}
				}
			}
		}	
	}
	
	/// <summary>
	/// Stores the offset between the object and the touch point projected at the object's screen
	/// depth. ObjMove then keeps that offset instead of jumping the object's centre to the finger.
	/// Example: an object at (3,1) touched at the world point (2.5,1) gives offset (0.5,0).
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
		// Reuses screenPoint.z from ObjBegan, so every ObjMove must follow an ObjBegan for the
		// same drag.
		Vector3 curscreenpos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 cursorpos = Camera.main.ScreenToWorldPoint (curscreenpos) + offset;
		
		// The board moves only inside bands of this object's camera's orthographic size, and each
		// band clamps x and y to a box that widens as the view zooms in. Example: at size 12.5
		// both axes are clamped to ±3, so a cursor at (4.2,-1) puts the board at (3,-1). Outside 8
		// to 15 no band matches, and the board does not move.
		if (t1.name == "GameObject") {
			// The most zoomed-out band pins the board to the origin. A size of exactly 14.4 falls
			// into the next band, because this test is strict.
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				
				if (cursorpos.x > 0) {
					cursorpos.x = 0;
				}
			
				if (cursorpos.x < -0) {
					cursorpos.x = -0;
				}
			
				if (cursorpos.y > 0) {
					cursorpos.y = 0;
				}
			
				if (cursorpos.y < -0) {
					cursorpos.y = -0;
				}
				t1.position = cursorpos;
			}
		
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
			
				if (cursorpos.x > 1f) {
					cursorpos.x = 1;
				}
			
				if (cursorpos.x < -1f) {
					cursorpos.x = -1;
				}
			
				if (cursorpos.y > 1) {
					cursorpos.y = 1;
				}
			
				if (cursorpos.y < -1f) {
					cursorpos.y = -1;
				}
				t1.position = cursorpos;
			}
		
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
			
			
				if (cursorpos.x > 2f) {
					cursorpos.x = 2;
				}
			
				if (cursorpos.x < -2f) {
					cursorpos.x = -2;
				}
			
				if (cursorpos.y > 2f) {
					cursorpos.y = 2;
				}
			
				if (cursorpos.y < -2f) {
					cursorpos.y = -2;
				}
				t1.position = cursorpos;
			}
		
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
			
				if (cursorpos.x > 3f) {
					cursorpos.x = 3;
				}
			
				if (cursorpos.x < -3f) {
					cursorpos.x = -3;
				}
			
				if (cursorpos.y > 3f) {
					cursorpos.y = 3;
				}
			
				if (cursorpos.y < -3f) {
					cursorpos.y = -3;
				}
				t1.position = cursorpos;
			}
		
			// From here down the y limit grows faster than the x limit; size 11.5 allows x within
			// ±3 but y within ±4.
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
			
				if (cursorpos.x > 3f) {
					cursorpos.x = 3;
				}
			
				if (cursorpos.x < -3) {
					cursorpos.x = -3;
				}
			
				if (cursorpos.y > 4f) {
					cursorpos.y = 4;
				}
			
				if (cursorpos.y < -4) {
					cursorpos.y = -4;
				}
				t1.position = cursorpos;
			}
		
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
			
				if (cursorpos.x > 4f) {
					cursorpos.x = 4;
				}
			
				if (cursorpos.x < -4) {
					cursorpos.x = -4;
				}
			
				if (cursorpos.y > 5) {
					cursorpos.y = 5;
				}
			
				if (cursorpos.y < -5) {
					cursorpos.y = -5;
				}
				t1.position = cursorpos;
			}
		
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
			
				if (cursorpos.x > 4f) {
					cursorpos.x = 4;
				}
			
				if (cursorpos.x < -4) {
					cursorpos.x = -4;
				}
			
				if (cursorpos.y > 6) {
					cursorpos.y = 6;
				}
			
				if (cursorpos.y < -6) {
					cursorpos.y = -6;
				}
				t1.position = cursorpos;
			}
		
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
			
				if (cursorpos.x > 5f) {
					cursorpos.x = 5;
				}
			
				if (cursorpos.x < -5) {
					cursorpos.x = -5;
				}
			
				if (cursorpos.y > 7) {
					cursorpos.y = 7;
				}
			
				if (cursorpos.y < -7) {
					cursorpos.y = -7;
				}
				t1.position = cursorpos;
			}
		
		} else {
			
			// A piece follows the finger freely. Only while NewRay.flag is false is a position
			// appended to the trail, and only if it differs from the last one, so stationary
			// frames add nothing. On the first move, i goes from -1 to 0 and fills slot 0.
			t1.position = cursorpos;
			if (NewRay.flag == false) {
			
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
				// j tracks the newest trail entry, so a release starts stepping back from there.
				j = i;
			}
			
			// Part flags are refreshed on every move frame, so they reflect the last position
			// before release.
			JoiningFlag ();
		}
	}
	
	/// <summary>
	/// Drops the dragged object on whole-unit x and y. The board keeps its z. While NewRay.flag is
	/// false, a piece is rounded where it lies. While the flag is true, the piece is walked back
	/// along the trail, or to its start position when the trail runs out.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float xNew = Mathf.Round (t1.position.x);
		float yNew = Mathf.Round (t1.position.y);
		
		if (t1.name == "GameObject") {
		
			t1.position = new Vector3 (xNew, yNew, t1.position.z);
		}

		if (t1.name != "GameObject") {
		
			// This placement at depth -2 is overwritten by the block below in every case.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round(pos [j].x), Mathf.Round(pos [j].y), -2f);
				}
			} else {
				t1.position = new Vector3 (xNew, yNew, -2f);
			}

		
			// Example: j = 3 places the piece at rounded pos[2] after the first step back and at
			// rounded pos[1] after the second, both at z -1. j = 0 falls back to scanPos. j = -1,
			// when nothing was recorded, restores TempPos.
			if (NewRay.flag == true) {
				if (j == -1) {
				
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
					// NewRay.doray is cleared on every path a piece takes here.
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round(pos [j].x), Mathf.Round(pos [j].y), -1f);
					if (NewRay.flag == true) {
						if (j == -1) {
					
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round(pos [j].x), Mathf.Round(pos [j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
		
			} else {
			
				// The piece is lowered back to depth -1 after the drag.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
			
				NewRay.doray = false;
			}

		}
	}
	
	/// <summary>
	/// Refreshes the part flags twice, then joins every still-open group whose parts are all
	/// aligned. The descendants of each H transform, except ones sharing its name, are detached
	/// from their own children and moved under the parent of the matching M transform. Those
	/// carrying the group's tag have their renderer shown. Clearing the group flag makes each join
	/// happen only once.
	/// </summary>
	void Join ()
	{
		// par ends as the parent of the last group joined in this call and stays plane if nothing
		// joins.
		Transform par = plane;
		JoiningFlag ();
		JoiningFlag ();
		
		if (rub && Fr1R) {
			count++;
			
			// Example: the third join makes count 3, which is below 8, so connect plays. The
			// eighth join makes count 8 and stays silent.
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Mr1R.parent;
			Transform[] c = ForJoin40.Hr1R.transform.GetComponentsInChildren<Transform> ();
		
			// c is an array taken before the loop, so detaching children inside it does not change
			// which transforms are visited. Every descendant ends up as a direct child of par.
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Hr1R.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
		
			rub = false;
		
		}
		
		if (tou && Fo1R && Fm1R && FlR) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Mo1R.parent;
			Transform[] c = ForJoin40.Ho1R.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Ho1R.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			c = ForJoin40.Hm1R.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Hm1R.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			c = ForJoin40.HlR.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.HlR.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			tou = false;
		
		}
		
		if (dia && Fa3R && Fm2R) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Ma3R.parent;
			Transform[] c = ForJoin40.Ha3R.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Ha3R.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			c = ForJoin40.Hm2R.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Hm2R.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			dia = false;
		
		}
		
		if (pea && Fe2R) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Me2R.parent;
			Transform[] c = ForJoin40.He2R.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.He2R.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			pea = false;
		
		}
		
		if (moo && Fo1D && FsD && Fo4D) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Mo1D.parent;
			Transform[] c = ForJoin40.Ho1D.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Ho1D.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			c = ForJoin40.HsD.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.HsD.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			c = ForJoin40.Ho4D.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Ho4D.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			moo = false;
		
		}
		
		if (emb && Fm3D && FaD) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Mm3D.parent;
			Transform[] c = ForJoin40.Hm3D.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Hm3D.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					// This part shows renderers tagged RunD, while the other part of this group
					// uses Run.
					if (g.tag == "RunD") {
						g.renderer.enabled = true;
					}
				}
			}
			c = ForJoin40.HaD.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.HaD.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			emb = false;
		
		}
		
		if (cor && Fr1D) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Mr1D.parent;
			Transform[] c = ForJoin40.Hr1D.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Hr1D.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					// This group shows renderers tagged RunU.
					if (g.tag == "RunU") {
						g.renderer.enabled = true;
					}
				}
			}
			cor = false;
		
		}
		
		if (amb && Fb2D) {
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin40.Mb2D.parent;
			Transform[] c = ForJoin40.Hb2D.transform.GetComponentsInChildren<Transform> ();
		
			foreach (Transform g in c) {
			
				if (g.name != ForJoin40.Hb2D.transform.name) {
					g.DetachChildren ();
					g.parent = par;
				
					if (g.tag == "Run") {
						g.renderer.enabled = true;
					}
				}
			}
			amb = false;
		
		}
		
		// music goes false inside this block, so completion runs only once. The all-false state
		// first appears in the call that cleared the last group, so par is that group's parent.
		if (!tou && !rub && !dia && !pea && !moo && !emb && !cor && !amb && music) {
			// Pinch zoom, the back button, the coin and hint icons and BackClick are switched off,
			// so the finished level cannot be navigated or zoomed.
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
			gameObject.GetComponent<BackClick> ().enabled = false;
			
			audio.clip = success;
			audio.Play ();
			

			p.enabled = true;
			p.renderer.enabled=true;
			p1.enabled = true;
			p1.renderer.enabled=true;
			p2.enabled = true;
			p2.renderer.enabled=true;
			p3.enabled = true;
			p3.renderer.enabled=true;
			// Flattens the finished pieces under mid, so moving mid to the origin next centres the
			// whole result.
			Transform[] c = par.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform g in c) {
				if (g.name != mid.name) {
					g.DetachChildren ();
					g.parent = mid;
				}
			}
			

			mid.position = new Vector3 (0f, 0f, mid.position.z);
			
			// Zoom and board pan are reset to a fixed view of size 12 at the origin.
			camera.orthographicSize = 12f;
			plane.position = new Vector3 (0f, 0f, plane.position.z);
			
			light.SetBool ("on", true);
			
			// Starts the 181-frame count in Update that leads to the level-complete animation.
			over = true;
			
			levelno=Application.loadedLevel+1;
			
			// Only sets soldavik_demo.dowork here; the coins themselves are added in Update when
			// soldavik_demo.incr_coin comes back.
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			// Logs the completed level by its scene index.
			FlurryManager.logEvent("Level "+lno);
			
			// Finds the first UserDataTable row whose user_name is the signed-in Parse user and
			// writes the local coin and hint totals to it. The totals are read here, before the
			// query runs, so a coin reward that Update adds afterwards is not included.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject currentUser = t.Result;
				currentUser["total_coin_count"] = totalCoins;
				currentUser["total_hint_used_count"] = totalHints;
				currentUser.SaveAsync();
			});

		
		}
		
	}
	
	/// <summary>
	/// For each group still open, sets a part's flag only when three tests pass: its ForJoin40
	/// distance is under 0.6, the collider on its H transform has the expected name, and that
	/// collider's x (D parts) or y (R parts) exactly equals its M marker's. Any failed test clears
	/// the flag. Equality is exact, with no tolerance.
	/// </summary>
	void JoiningFlag ()
	{
		
		
		if (moo) {
		
			// Example: a distance of 0.4 with collider n1 and matching x sets Fo1D; the same case
			// with x off by 0.01 clears it.
			if (ForJoin40.Do1D < 0.6f && ForJoin40.Ho1D.collider.name == "n1") {
				if (ForJoin40.Ho1D.collider.transform.position.x == ForJoin40.Mo1D.position.x) {
					Fo1D = true;
				} else {
					Fo1D = false;
				}
			
			} else {
				Fo1D = false;
			}
		
			if (ForJoin40.DsD < 0.6f && ForJoin40.HsD.collider.name == "t1") {
			
				if (ForJoin40.HsD.collider.transform.position.x == ForJoin40.MsD.position.x) {
					FsD = true;
				
				} else {
					FsD = false;
				
				}
			
			} else {
				FsD = false;
			}
		
			if (ForJoin40.Do4D < 0.6f && ForJoin40.Ho4D.collider.name == "n3") {
			
				if (ForJoin40.Ho4D.collider.transform.position.x == ForJoin40.Mo4D.position.x) {
					Fo4D = true;
				
				} else {
					Fo4D = false;
				
				}
			
			} else {
				Fo4D = false;
			}
		
		
		}
		
		
		if (emb) {
		
			if (ForJoin40.Dm3D < 0.6f && ForJoin40.Hm3D.collider.name == "e4") {
			
				if (ForJoin40.Hm3D.collider.transform.position.x == ForJoin40.Mm3D.position.x) {
					Fm3D = true;
				} else {
					Fm3D = false;
				}
			} else {
				Fm3D = false;
			}
		
			if (ForJoin40.DaD < 0.6f && ForJoin40.HaD.collider.name == "l1") {
			
				if (ForJoin40.HaD.collider.transform.position.x == ForJoin40.MaD.position.x) {
					FaD = true;
				} else {
					FaD = false;
				}
			} else {
				FaD = false;
			}
		
		}
		
		if (cor) {
		
			if (ForJoin40.Dr1D < 0.6f && ForJoin40.Hr1D.collider.name == "a2") {
			
				if (ForJoin40.Hr1D.collider.transform.position.x == ForJoin40.Mr1D.position.x) {
					Fr1D = true;
				} else {
					Fr1D = false;
				}
			} else {
				Fr1D = false;
			}
		
		}
		
		if (amb) {
		
			if (ForJoin40.Db2D < 0.6f && ForJoin40.Hb2D.collider.name == "e2") {
			
				if (ForJoin40.Hb2D.collider.transform.position.x == ForJoin40.Mb2D.position.x) {
					Fb2D = true;
				} else {
					Fb2D = false;
				}
			} else {
				Fb2D = false;
			}
		
		}
		
		// The R groups compare the y coordinate instead of x.
		if (rub) {
			
			if (ForJoin40.Dr1R < 0.6f && ForJoin40.Hr1R.collider.name == "u1") {
			
				if (ForJoin40.Hr1R.collider.transform.position.y == ForJoin40.Mr1R.position.y) {
					Fr1R = true;
				} else {
					Fr1R = false;
				}
			} else {
				Fr1R = false;
			}

			
		}
		
		if (tou) {
		
			if (ForJoin40.Do1R < 0.6f && ForJoin40.Ho1R.collider.name == "u") {
			
				if (ForJoin40.Ho1R.collider.transform.position.y == ForJoin40.Mo1R.position.y) {
					Fo1R = true;
				} else {
					Fo1R = false;
				}
			} else {
				Fo1R = false;
			}
		
			if (ForJoin40.Dm1R < 0.6f && ForJoin40.Hm1R.collider.name == "a1") {
			
				if (ForJoin40.Hm1R.collider.transform.position.y == ForJoin40.Mm1R.position.y) {
					Fm1R = true;
				} else {
					Fm1R = false;
				}
			} else {
				Fm1R = false;
			}
		
			if (ForJoin40.DlR < 0.6f && ForJoin40.HlR.collider.name == "i") {
			
			
				if (ForJoin40.HlR.collider.transform.position.y == ForJoin40.MlR.position.y) {
					FlR = true;
				} else {
					FlR = false;
				}
			} else {
				FlR = false;
			}
		
		}
		
		if (dia) {
		
			if (ForJoin40.Da3R < 0.6f && ForJoin40.Ha3R.collider.name == "m2") {
			
				if (ForJoin40.Ha3R.collider.transform.position.y == ForJoin40.Ma3R.position.y) {
					Fa3R = true;
				} else {
					Fa3R = false;
				}
			} else {
				Fa3R = false;
			}
		
			if (ForJoin40.Dm2R < 0.6f && ForJoin40.Hm2R.collider.name == "o3") {
			
				if (ForJoin40.Hm2R.collider.transform.position.y == ForJoin40.Mm2R.position.y) {
					Fm2R = true;
				} else {
					Fm2R = false;
				}
			} else {
				Fm2R = false;
			}
		
		}
		
		// The last group. Join reads every flag set here, so all of them are current when it
		// decides what to join.
		if (pea) {
		
			if (ForJoin40.De2R < 0.6f && ForJoin40.He2R.collider.name == "a5") {
			
				if (ForJoin40.He2R.collider.transform.position.y == ForJoin40.Me2R.position.y) {
					Fe2R = true;
				} else {
					Fe2R = false;
				}
			} else {
				Fe2R = false;
			}
		
		}
	}  
	
}

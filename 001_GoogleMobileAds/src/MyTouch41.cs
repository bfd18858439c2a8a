/*
 * Runs a drag-and-join puzzle scene. Touch or mouse input picks a piece or the board by raycast,
 * drags it at a fixed depth and snaps it to whole coordinates on release. While a piece moves, its
 * path is stored in pos, so a release with NewRay.flag set walks the piece back two recorded
 * steps. Six frames after each release, Join re-evaluates nine piece pairs through JoiningFlag,
 * using values read from ForJoin41, and reparents each matched group under its partner's parent.
 * Once all nine are joined, it plays the finish effects, gathers the pieces under mid, starts a
 * 180-frame countdown to the level-complete panel and sends the coin and hint totals to the
 * current user's Parse row.
 */
using UnityEngine;
using Parse;

public class MyTouch41 : MonoBehaviour
{
	/// <summary>
	/// One flag per pending pair. Start sets each one true, and Join sets it false once that pair
	/// has been merged. When all nine are false, the level is finished and Update ignores input.
	/// </summary>
	public static bool jad, sap, top, iol, jas, pfr, ivo, she, opa;
	/// <summary>
	/// Readiness flags that JoiningFlag recomputes. Join merges a pair only when its pending flag
	/// and all of its readiness flags are true; the sap pair needs three and the pfr pair needs
	/// two.
	/// </summary>
	bool  FjR = false, Fa1R = false, Fp1R = false, FiR = false, Fo1R = false , Fl2R = false, FsD = false, FfD = false, FvD = false , Fe2D = false, Fi1D = false, Fp3D = false;
	/// <summary>
	/// Index of the last entry written to pos for the current drag. A value of -1 means nothing has
	/// been recorded since the grab.
	/// </summary>
	int i = -1;
	/// <summary>
	/// Cursor into pos that ObjEnded steps backwards from. ScreenSizeFixer sets it to i after each
	/// recorded move.
	/// </summary>
	int j;
	/// <summary>
	/// One-shot guard, so the completion block at the end of Join runs a single time.
	/// </summary>
	private bool music;
	/// <summary>
	/// True between a mouse press on a draggable object and its release. While it is true, Update
	/// calls OnMouseDrag every frame.
	/// </summary>
	bool isdown = false;
	/// <summary>
	/// World position of the grabbed transform at the moment of the grab. ObjEnded returns the
	/// piece here when the trail runs out.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the object and the pointer at the grab. It is added back on every
	/// move, so the object keeps its grip point instead of jumping under the pointer.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Screen-space position of the grabbed object. Its z is reused as the depth for every later
	/// pointer conversion, so dragging stays on one plane.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Last position appended to pos. A new entry is written only when the piece has moved away
	/// from it.
	/// </summary>
	Vector3 TempPos;
	/// <summary>
	/// Limit for the connect sound: only joins whose running count is below 9 play it.
	/// </summary>
	int w1 = 6 + 3;
	Vector3 q;
	/// <summary>
	/// Trail of distinct positions for the current drag, indexed 0..i. It has room for 5000
	/// entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 Border;
	float l;
	/// <summary>
	/// Parent transform of the object hit at the start of the current touch or click. All later
	/// phases move or drop this one shared transform.
	/// </summary>
	Transform t;
	/// <summary>
	/// Cleared while two or more fingers are down, so a pinch does not drag a piece. It is restored
	/// only when every finger has lifted.
	/// </summary>
	private bool mov;
	/// <summary>
	/// Finish effects, hidden in Start and switched on together when the level is completed.
	/// </summary>
	ParticleEmitter p, p1, p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	/// <summary>
	/// Object hit by the most recent press, or null when the press hit nothing. The later touch
	/// phases and the mouse release read it.
	/// </summary>
	GameObject g;
	float dist;
	/// <summary>
	/// Set by Join on completion. While it is true, Update counts timer up toward showing the
	/// level-complete panel.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Cleared once the level-complete panel is shown; after that, touch and mouse presses are
	/// ignored.
	/// </summary>
	public static bool work;
	int timer = 0;
	/// <summary>
	/// Container that every joined piece is moved under when the level is completed.
	/// </summary>
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of pair joins made so far in this scene. It is compared with w1 to decide whether the
	/// connect sound plays.
	/// </summary>
	int count = 0;
	/// <summary>
	/// Frames counted since a release raised w. Join runs when it passes 5.
	/// </summary>
	int wait = 0;
	/// <summary>
	/// Set on every touch end or mouse release to schedule Join. A new grab clears it, which
	/// cancels a pending Join.
	/// </summary>
	bool w=false;
	Animator light;
	public AudioClip connect;
	public AudioClip success;
	/// <summary>
	/// Scene controls that are hidden, and partly made unclickable, once the puzzle is completed.
	/// </summary>
	GameObject back;
	GameObject hcoin,bulb,rajmudra;
	int lno,coin;
	
	/// <summary>
	/// Looks up the scene objects by name, hides the finish effects and resets every pair, flag and
	/// counter. This lets a fresh scene load start with all nine pairs pending.
	/// </summary>
	void Start()
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		// The static flags outlive the scene, so they must be reset here or a replayed level would
		// start already solved.
		opa = she = ivo = pfr = jas = iol = top = sap = jad = true;
		FjR = Fa1R = Fp1R = FiR = Fo1R = Fl2R = FsD = FfD = FvD = Fe2D = Fi1D = Fp3D = false;
		music = true;
		// Scene index. It is printed and later sent as the Flurry event name.
		lno = Application.loadedLevel;
		print (lno);
		p.enabled = false; p.renderer.enabled = false;
		p1.enabled = false; p1.renderer.enabled = false;
		p2.enabled = false; p2.renderer.enabled = false;
		p3.enabled = false; p3.renderer.enabled = false;
		count = 0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}

	void Update()
	{
		// Runs once when another script raises soldavik_demo.incr_coin. LevelCount holds the first
		// level not yet rewarded. Example: in scene 4 with LevelCount 4, coins rise by 5 and
		// LevelCount becomes 5, so replaying scene 4 later adds nothing.
		if (soldavik_demo.incr_coin == true) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
			coin = coin + 5;
			PlayerPrefs.SetInt ("LevelCount", levelno);
			PlayerPrefs.SetInt ("coins", coin);
			PlayerPrefs.Save();
			level_select.go = true;
			}
			// Cleared whether or not coins were awarded.
			soldavik_demo.incr_coin = false;
		}
		// A release sets w on a frame after this check has already run. So wait reaches 6 on the
		// sixth following frame, and Join runs then. A new grab within those frames resets wait
		// and w, and the Join is skipped.
		if (w == true) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}

		// Example: Join sets over, and on the 181st frame after that the level-complete animator
		// is switched on, onhit.isadd is set and input stops through work.
		if (over == true) {
			timer++;
			}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd=true;
		}

		// Zero touches re-enables dragging and two or more disable it. With exactly one finger,
		// mov keeps its last value, so a pinch that drops to one finger still cannot drag.
		int touch = Input.touchCount;
	 	if (touch == 0) {
			mov = true;
		}
		if (touch >= 2) {
			mov = false;
		}
		
		// Empty branch: once all nine pairs are merged, no touch or mouse press is handled.
		if ((jad == false) && (sap == false ) &&(top == false) && (iol == false) && (jas == false) &&(pfr == false) &&(ivo == false) && (she == false) &&(opa == false)) {
						} else {
			
		
		if (mov == true && work==true) {
						if (touch == 1) {
								Touch touch1 = Input.GetTouch (0);
								if (touch1.phase == TouchPhase.Began) {
										Ray ray = Camera.main.ScreenPointToRay (touch1.position);
										RaycastHit hit;

										// Cleared before each raycast, so a press on empty space
										// leaves g null and the later phases skip the gesture.
										g = null;
										if (Physics.Raycast (ray, out hit)) {
												g = hit.collider.gameObject;
												// Hits on the board surface ("Plane"), the L, B, U
												// and R objects and the level-navigation buttons are
												// never dragged as pieces. Only "Plane" has its own
												// branch below.
												if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
														t = g.transform.parent;
														i = j = -1;
														print (t.name);
														// For these parents the position is written back
														// unchanged, so menu and panel groups are never
														// dragged.
														if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
																t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
														} else {
															
																// A grabbed piece is moved to z = -2 before its
																// start position is stored, so scanPos carries that
																// depth.
																t.position = new Vector3 (t.position.x, t.position.y, -2);
																ObjBegan (t);
														}
												}
												// Hitting the board drags the board's parent. Unlike
												// a piece grab, i and j are not reset here.
												if (g.name == "Plane") {
														t = g.transform.parent;
														ObjBegan (t);
												}

										}
								}
								// These later phases reuse g and t from TouchPhase.Began, so a
								// gesture that began without a raycast hit neither moves nor
								// ends anything (g is null).
								if (g != null && touch1.phase == TouchPhase.Moved) {
										
										
									if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
										if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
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
								if (g != null && touch1.phase == TouchPhase.Stationary) {
									
										
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
											if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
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
								if (g != null && touch1.phase == TouchPhase.Ended) {
										
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
											if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
													t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
											} else {
											
													t.position = new Vector3 (t.position.x, t.position.y, -2);
													ObjEnded (t);
											}
										}
										if (g.name == "Plane") {
												ObjEnded (t);
										}
										// Every finger lift schedules Join, including one on an
										// object that was not moved.
										w=true;
								}
						}
						// Mouse input is checked inside the mov and work test but outside the
						// single-touch branch, so it is handled alongside touch.
						if (Input.GetMouseButtonDown (0)) {
							
								print ("mouse down");
								Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
								RaycastHit hit;

								g = null;
								if (Physics.Raycast (ray, out hit)) {
										g = hit.collider.gameObject;
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
												isdown = true;
												t = g.transform.parent;
												i = j = -1;
												print (t.name);
												if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
														t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
												} else {
												
														t.position = new Vector3 (t.position.x, t.position.y, -2);
														ObjBeganMouse (t);
												}
										}
										if (g.name == "Plane") {
												isdown = true;
												t = g.transform.parent;
												ObjBeganMouse (t);
										}
								}
						
			
								}
						if (Input.GetMouseButtonUp (0) && g != null) {
						print ("mouse up");
						// Uses g from the mouse-down; a release after a click on nothing does
						// nothing.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
								isdown = false;
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
										t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
								
										t.position = new Vector3 (t.position.x, t.position.y, -2);
										ObjEnded (t);
								}
						}
						if (g.name == "Plane") {
								isdown = false;
								ObjEnded (t);
						}
						// Schedules Join the same way a finger lift does.
						w=true;
						
				}

		}
				}

		// This check sits outside the mov and work tests, so a mouse drag that is already under
		// way keeps following the pointer.
		if (isdown == true) {
			OnMouseDrag ();
		}
	}

	/// <summary>
	/// Called from Update each frame while the mouse button is held on a draggable target. It
	/// applies the same name filters as a press and moves the held transform through ObjMoveMouse.
	/// </summary>
	void OnMouseDrag()
	{
		print ("OnMouseDrag");
		if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"&&g.name != "next"&&g.name != "replay"&&g.name != "play") {
				if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"|| t.name == "Hint"|| t.name == "ref"|| t.name == "loading") {
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
				} else {
				
						t.position = new Vector3 (t.position.x, t.position.y, -2);
						ObjMoveMouse (t);
				}
		}
		if (g.name == "Plane") {
				ObjMoveMouse (t);
	}
	}


	/// <summary>
	/// Mouse counterpart of ObjBegan. It cancels any pending Join and records the start position,
	/// the screen depth and the pointer-to-object offset that ObjMoveMouse relies on.
	/// </summary>
	void ObjBeganMouse(Transform t1)
	{
		wait = 0;
		w=false;
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		TempPos = t1.position;

	}

	void ObjMoveMouse(Transform t1)
	{
		// The pointer is projected at the depth stored at the grab, so the object moves on a plane
		// parallel to the screen.
		Vector3 mousePosition1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(mousePosition1) + offset;
		ScreenSizeFixer (t1, curPosition);
	}

	/// <summary>
	/// Touch version of the grab setup. It reads finger 0, which Update only does when exactly one
	/// touch is down.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		wait = 0;
		w=false;
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
		
	}
	
	/// <summary>
	/// Projects finger 0 at the grab depth, adds the grab offset and hands the result to
	/// ScreenSizeFixer. The touch path calls it for both moving and stationary phases.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 mousePosition1 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (mousePosition1) + offset;
		ScreenSizeFixer (t1, curPosition);
	}

	/// <summary>
	/// Applies a proposed position. The board ("GameObject") is kept within a window that depends
	/// on the zoom of this object's own camera, and any other piece is moved freely and its path is
	/// recorded.
	/// </summary>
	void ScreenSizeFixer(Transform t1 , Vector3 curPosition)
		{
		if (t1.name == "GameObject") {
			
			// The size bands do not overlap, and each one clamps x and y separately. Example: at
			// size 12.5 a pointer target of (5, -1) becomes (3, -1). At size 14.7 the board is
			// pinned to the origin. At a size below 8 or above 15 no band matches and the board
			// does not move.
			if((camera.orthographicSize>14.4)&&(camera.orthographicSize<=15))
				{
					if(curPosition.x>0)
					{
						curPosition.x=0;
					}
					if(curPosition.x<-0)
					{
						curPosition.x=-0;
					}
					if(curPosition.y>0)
					{
						curPosition.y=0;
					}
					if(curPosition.y<-0)
					{
						curPosition.y=-0;
					}
					t1.position=curPosition;
				}			
			if((camera.orthographicSize>=14)&&(camera.orthographicSize<=14.4))
				{
					if(curPosition.x>1)
					{
						curPosition.x=1;
					}
					if(curPosition.x<-1)
					{
						curPosition.x=-1;
					}
					if(curPosition.y>1)
					{
						curPosition.y=1;
					}
					if(curPosition.y<-1)
					{
						curPosition.y=-1;
					}
					t1.position=curPosition;
				}
			if((camera.orthographicSize>=13)&&(camera.orthographicSize<14))
				{
					if(curPosition.x>2)
					{
						curPosition.x=2;
					}
					if(curPosition.x<-2)
					{
						curPosition.x=-2;
					}
					if(curPosition.y>2)
					{
						curPosition.y=2;
					}
					if(curPosition.y<-2)
					{
						curPosition.y=-2;
					}
					t1.position=curPosition;
				}
			if((camera.orthographicSize>=12)&&(camera.orthographicSize<13))
				{
					if(curPosition.x>3)
					{
						curPosition.x=3;
					}
					if(curPosition.x<-3)
					{
						curPosition.x=-3;
					}
					if(curPosition.y>3)
					{
						curPosition.y=3;
					}
					if(curPosition.y<-3)
					{
						curPosition.y=-3;
					}
					t1.position=curPosition;
				}
			if((camera.orthographicSize>=11)&&(camera.orthographicSize<12))
				{
					if(curPosition.x>3)
					{
						curPosition.x=3;
					}
					if(curPosition.x<-3)
					{
						curPosition.x=-3;
					}
					if(curPosition.y>4)
					{
						curPosition.y=4;
					}
					if(curPosition.y<-4)
					{
						curPosition.y=-4;
					}
					t1.position=curPosition;
				}
			if((camera.orthographicSize>=10)&&(camera.orthographicSize<11))
				{
					if(curPosition.x>4)
					{
						curPosition.x=4;
					}
					if(curPosition.x<-4)
					{
						curPosition.x=-4;
					}
					if(curPosition.y>5)
					{
						curPosition.y=5;
					}
					if(curPosition.y<-5)
					{
						curPosition.y=-5;
					}
					t1.position=curPosition;
				}
			if((camera.orthographicSize>=9)&&(camera.orthographicSize<10))
				{
					if(curPosition.x>4)
					{
						curPosition.x=4;
					}
					if(curPosition.x<-4)
					{
						curPosition.x=-4;
					}
					if(curPosition.y>6)
					{
						curPosition.y=6;
					}
					if(curPosition.y<-6)
					{
						curPosition.y=-6;
					}
					t1.position=curPosition;
				}
			if((camera.orthographicSize>=8)&&(camera.orthographicSize<9))
				{
					if(curPosition.x>5)
					{
						curPosition.x=5;
					}
					if(curPosition.x<-5)
					{
						curPosition.x=-5;
					}
					if(curPosition.y>7)
					{
						curPosition.y=7;
					}
					if(curPosition.y<-7)
					{
						curPosition.y=-7;
					}
					t1.position=curPosition;
				}
		}
				else {
								// Pieces are not clamped; they follow the pointer exactly.
								t1.position = curPosition;
			// The trail is only extended while NewRay.flag is false.
			if(NewRay.flag==false)
			{
				// The first call after a grab always records an entry, even if the piece has not
				// moved yet. After that, only a change of position adds one. Example: positions A,
				// A, B give pos[0]=A, pos[1]=B, i=1.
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
				// Keeps the step-back cursor at the newest entry, so ObjEnded starts from the
				// latest valid position.
				j = i;
			}
							// Re-evaluates the join flags after every move, so they reflect the
							// piece's current place.
							JoiningFlag ();

								}
		}

		/// <summary>
		/// Drops the held transform. The board is snapped to whole x and y. A piece is snapped to
		/// whole coordinates at z = -1, or, when NewRay.flag is set, sent back along its recorded
		/// trail.
		/// </summary>
		void ObjEnded(Transform t1)
		{
		// Mathf.Round rounds halves to the nearest even number, so x = 2.5 becomes 2 and 3.5
		// becomes 4.
		float x1 = Mathf.Round(t1.position.x);
		float y1 = Mathf.Round(t1.position.y);
		if (t1.name == "GameObject") {

			t1.position=new Vector3(x1,y1,t1.position.z);
		}
		
						if (t1.name != "GameObject") {
						
						// This first placement is overwritten by the block below, which always
						// assigns a position again.
						if (NewRay.flag == true) {
								if (j == -1) {
										t1.position = scanPos;
								} else {
										t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
								}
						} else {
								t1.position = new Vector3 (x1, y1, -2);
						}
						// With the flag set, the piece goes back two entries from j, falling back
						// to scanPos whenever the cursor runs out. Example: j = 5 ends at the
						// rounded pos[3]. j = 1 goes to pos[0] and then to scanPos. j = -1 goes
						// straight to scanPos. In every case z becomes -1.
						if (NewRay.flag == true) {
							if (j == -1) {
								t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
							
								NewRay.doray = false;
							} else {
								j--;
								t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1); 
								// Nothing in between changes NewRay.flag, so this second step-back
								// always runs when the first one did.
								if (NewRay.flag == true) {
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
							// Without the flag, the piece keeps its rounded x and moves to z = -1.
							// Its y is read from the field t, which is the same transform because
							// Update always passes t.
							t1.position = new Vector3 (t1.position.x, t.position.y, -1);
							NewRay.doray = false;
						}

				}
		
		}

		/// <summary>
		/// Runs six frames after a release. For each pending pair whose readiness flags are all
		/// true, it plays the connect sound, moves every transform under the moving side H* into
		/// the parent of the matching M* transform and marks the pair done. It then runs the
		/// completion sequence once no pair is left.
		/// </summary>
		void Join()
	{
		// Starts as the board. Each join replaces it with the receiving parent, so the completion
		// block gathers from the last group joined in this call, or from the board if none joined.
		Transform text = plane;
		// Flags are refreshed here because they may be out of date since the last move.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] benbs1;
		if ((jad == true) && (FjR == true)) {
						count ++;
						// count has already been raised, so joins 1 to 8 play the connect sound
						// and the ninth does not.
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.MjR.parent;
				
						// GetComponentsInChildren returns a fixed array that includes the root,
						// which the name test skips. DetachChildren unparents grandchildren before
						// they are reached, and the loop later reparents them too. So every
						// descendant ends up as a direct child of text.
						Transform[] benbs = ForJoin41.HjR.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.HjR.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										// Objects tagged "Run" are made visible as soon as they
										// join a group.
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						// Clearing the pending flag stops this pair from being joined again and
						// stops JoiningFlag from recomputing it.
						jad = false;
				}
		// This pair needs three readiness flags, and all three moving groups go under Ma1R's
		// parent.
		if ((sap == true) && (Fa1R == true) && (Fp1R == true) && (FiR == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.Ma1R.parent;
				
						Transform[] benbs = ForJoin41.Ha1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.Ha1R.transform.name) {
										child.DetachChildren ();

										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						Transform[] benbs2 = ForJoin41.Hp1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in benbs2) {
								if (child.name != ForJoin41.Hp1R.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						Transform[] benbs3 = ForJoin41.HiR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in benbs3) {
								if (child.name != ForJoin41.HiR.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						sap = false;
				}
		if ((top == true) && (Fo1R == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.Mo1R.parent;
				
						Transform[] benbs = ForJoin41.Ho1R.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.Ho1R.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						top = false;
				}
		if ((iol == true) && (Fl2R == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.Ml2R.parent;
				
						Transform[] benbs = ForJoin41.Hl2R.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.Hl2R.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						iol = false;
				}
		if ((jas == true) && (FsD == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.MsD.parent;
				
						Transform[] benbs = ForJoin41.HsD.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.HsD.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						jas = false;
				}
		// This pair needs two readiness flags, and both moving groups go under MfD's parent.
		if ((pfr == true) && (FfD == true) && (Fi1D == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.MfD.parent;
				
						Transform[] benbs = ForJoin41.HfD.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.HfD.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						Transform[] benbs2 = ForJoin41.Hi1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in benbs2) {
								if (child.name != ForJoin41.Hi1D.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						pfr = false;
				}
		if ((ivo == true) && (FvD == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.MvD.parent;
				
						Transform[] benbs = ForJoin41.HvD.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.HvD.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						ivo = false;
				}
		if ((she == true) && (Fe2D == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.Me2D.parent;
				
						Transform[] benbs = ForJoin41.He2D.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.He2D.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						she = false;
				}
		if ((opa == true) && (Fp3D == true)) {
						count ++;
						if (count < w1) {
								audio.clip = connect;
								audio.Play ();
						}
						text = ForJoin41.Mp3D.parent;
				
						Transform[] benbs = ForJoin41.Hp3D.transform.GetComponentsInChildren<Transform> ();

						foreach (Transform child in benbs) {
								if (child.name != ForJoin41.Hp3D.transform.name) {
										child.DetachChildren ();
										child.parent = text;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
				
						opa = false;
				}
		// The music guard keeps this block from running twice, since Join is called again after
		// every later release.
		if ((jad == false) && (sap == false) && (top == false) && (iol == false) && (jas == false) && (pfr == false) && (ivo == false) && (she == false) && (opa == false) && music) {
						// Pinch zoom and the back control are switched off before the camera is
						// reset below, so the final view stays fixed.
						pinch = this.GetComponent<PinchZoom> ();
						pinch.enabled = false;

						music = false;
			back.renderer.enabled =false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick>().enabled=false;
								audio.clip = success;
								audio.Play ();
								p.enabled = true; p.renderer.enabled = true;
								p1.enabled = true; p1.renderer.enabled = true;
								p2.enabled = true; p2.renderer.enabled = true;
								p3.enabled = true; p3.renderer.enabled = true;
								// Collects everything under text, except objects named like mid,
								// into mid, so the finished picture can be centred as one object.
								benbs1 = text.transform.GetComponentsInChildren<Transform> ();
								foreach (Transform child in benbs1) {
										if (child.name != mid.name) {

												child.DetachChildren ();
												child.parent = mid;
										}
								} 
								mid.position = new Vector3 (0f, 0, mid.position.z);
								// Size 12 falls in ScreenSizeFixer's ±3 band, and the board is
								// recentred at (0, 0) within it.
								camera.orthographicSize = 12;

								plane.position = new Vector3 (0f, 0, plane.position.z);
		light.SetBool("on",true);
													// Starts the 180-frame countdown in Update that
													// shows the level-complete panel and stops input.
													over = true;
								levelno = (Application.loadedLevel + 1);
								// Same rule as the coin award in Update: only a level not rewarded
								// yet sets soldavik_demo.dowork.
								if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
								soldavik_demo.dowork = true;
								}
								// Uses the scene index stored in Start.
								FlurryManager.logEvent("Level "+lno);
								// Looks up the first UserDataTable row whose user_name matches the
								// signed-in Parse user.
								var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
								// The totals are read from PlayerPrefs now, before the query runs,
								// so the callback sends the values held at completion time.
								int totalCoins = PlayerPrefs.GetInt("coins");
								int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
								// Here t is the task returned by FirstAsync, not the field t. The
								// continuation writes both totals into the found row and starts a
								// save without waiting for it.
								query.FirstAsync().ContinueWith(t => {
									ParseObject gameScore = t.Result;
									gameScore["total_coin_count"]=totalCoins;
									gameScore["total_hint_used_count"]=totalHints;
									gameScore.SaveAsync();
								});
						}
	
		}
	
	/// <summary>
	/// Recomputes each readiness flag for the pairs still pending. Completed pairs keep their last
	/// value, which Join no longer reads.
	/// </summary>
	void JoiningFlag()
	{
	
		if (jas == true) {
			// A flag is true only when ForJoin41's value for that pair is below 0.6, the collider
			// recorded in its H* hit has the expected name, and the two positions match exactly on
			// one axis. Pairs whose flags end in D compare x, and pairs ending in R compare y.
			if (ForJoin41.DsD < .6f && ForJoin41.HsD.collider.name == "p2") {
				// The comparison is an exact float equality. ObjEnded snaps dropped pieces to
				// whole numbers, which is what lets equal coordinates compare equal.
				if (ForJoin41.HsD.collider.transform.position.x == ForJoin41.MsD.position.x) {
					FsD = true;
				
				} else {
					FsD = false;
				}
			} else {
				FsD = false;
			}
		}
		// Both of this pair's flags are evaluated independently, and Join needs both of them.
		if (pfr == true) {
			if (ForJoin41.DfD < .6f && ForJoin41.HfD.collider.name == "r2") {
				if (ForJoin41.HfD.collider.transform.position.x == ForJoin41.MfD.position.x) {
					
					FfD = true;
				} else {
					FfD = false;
				}
				} else {
					FfD = false;
				}
			if (ForJoin41.Di1D < .6f && ForJoin41.Hi1D.collider.name == "d1") {
				if (ForJoin41.Hi1D.collider.transform.position.x == ForJoin41.Mi1D.position.x) {
					
					Fi1D = true;
				} else {
					Fi1D = false;
				}
			} else {
				Fi1D = false;
			}
		}
		if (ivo == true) {
					if (ForJoin41.DvD < .6f && ForJoin41.HvD.collider.name == "o") {
							if (ForJoin41.HvD.collider.transform.position.x == ForJoin41.MvD.position.x) {
									FvD = true;
							} else {
									FvD = false;
							}
					} else {
						FvD = false;
					}
		}
		if (she == true) {
					if (ForJoin41.De2D < .6f && ForJoin41.He2D.collider.name == "l") {
							if (ForJoin41.He2D.collider.transform.position.x == ForJoin41.Me2D.position.x ) {
									Fe2D = true;
							} else {
									Fe2D = false;
							}
					} else {
						Fe2D = false;
					}
		}
		if (opa == true) {
					if (ForJoin41.Dp3D < .6f && ForJoin41.Hp3D.collider.name == "a4") {
							if (ForJoin41.Hp3D.collider.transform.position.x == ForJoin41.Mp3D.position.x) {
									Fp3D = true;
							} else {
									Fp3D = false;
							}
					} else {
						Fp3D = false;
					}
		}

		// The pairs from here on compare the y coordinate.
		if (jad == true) {
					if (ForJoin41.DjR < .6f && ForJoin41.HjR.collider.name == "a2") {
							if (ForJoin41.HjR.collider.transform.position.y == ForJoin41.MjR.position.y) {
									FjR = true;
							} else {
									FjR = false;
							}
					} else {
							FjR = false;
					}
		}
		// All three of this pair's flags must hold at once for Join to merge it.
		if (sap == true) {
					if (ForJoin41.Da1R < .6f && ForJoin41.Ha1R.collider.name == "p") {
							if (ForJoin41.Ha1R.collider.transform.position.y == ForJoin41.Ma1R.position.y) {
									Fa1R = true;
							} else {
									Fa1R = false;
							}
					} else {
						Fa1R = false;
					}
					if (ForJoin41.Dp1R < .6f && ForJoin41.Hp1R.collider.name == "h") {
							if (ForJoin41.Hp1R.collider.transform.position.y == ForJoin41.Mp1R.position.y) {
									Fp1R = true;
							} else {
									Fp1R = false;
							}
					} else {
						Fp1R = false;
					}
					if (ForJoin41.DiR < .6f && ForJoin41.HiR.collider.name == "r") {
							if (ForJoin41.HiR.collider.transform.position.y == ForJoin41.MiR.position.y) {
									FiR = true;
							} else {
									FiR = false;
							}
					} else {
						FiR = false;
					}
		}
		if (top == true) {
					if (ForJoin41.Do1R < .6f && ForJoin41.Ho1R.collider.name == "p4") {
							if (ForJoin41.Ho1R.collider.transform.position.y == ForJoin41.Mo1R.position.y) {
									Fo1R = true;
							} else {
									Fo1R = false;
							}
					} else {
						Fo1R = false;
					}
		}
		if (iol == true) {
					if (ForJoin41.Dl2R < .6f && ForJoin41.Hl2R.collider.name == "i3") {
							if (ForJoin41.Hl2R.collider.transform.position.y == ForJoin41.Ml2R.position.y) {
									Fl2R = true;
							} else {
									Fl2R = false;
							}
					} else {
						Fl2R = false;
					}
		}
	}


}

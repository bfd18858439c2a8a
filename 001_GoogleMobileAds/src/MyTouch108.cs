/*
 * Runs one puzzle level in which the player drags pieces by touch, pans the board and joins pieces
 * into eight groups. Update turns single-finger touches into ObjBegan, ObjMove and ObjEnded calls
 * on the parent of whatever the ray hit. ObjMove records a trail of positions and calls
 * JoiningFlag, which sets one link flag per pending connection from the distances and hits held in
 * ForJoin108. A few frames after each release, Join merges every group whose links are all set.
 * When all eight are merged it plays the finish effects, saves totals through Parse, and 180
 * frames later shows the level-complete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch108 : MonoBehaviour {
	/// <summary>
	/// One flag per group, true while that group is still unjoined. Join clears each one once, and
	/// the level counts as finished when all eight are false.
	/// </summary>
	public static bool sai,pot,bar,car,gol,bla,cob,cra;
	/// <summary>
	/// Link flags that JoiningFlag recomputes. Each is true only while one piece sits against its
	/// partner, and Join needs every link of a group to be set before it merges that group.
	/// </summary>
	private bool FsR,Fa2R,FcR,FpR,Ft1R,Fi1R,Ft2R,Ft3R,FlD,FmD,Fl1D,Fs1D,Fi1D,Fb2D,Fr3D,FfD,Fm2D;
	/// <summary>
	/// Index into pos of the position a dropped piece returns to. It is -1 when nothing was
	/// recorded in the current drag, and ObjEnded may step it backwards.
	/// </summary>
	private int j;
	private bool music,isdown;
	/// <summary>
	/// scanPos is where the dragged object stood at touch start. screenPoint keeps its screen
	/// depth, and offset keeps the gap between the object and the finger in world space.
	/// </summary>
	private Vector3 scanPos, offset,screenPoint;
	/// <summary>
	/// During a piece drag, this holds the start position at first and then the last recorded trail
	/// entry.
	/// </summary>
	Vector3 TempPos, q, Border;
	float l;
	Transform t;
	/// <summary>
	/// False once two or more fingers touch, as in a pinch. It returns to true only when no finger
	/// is down, so a finger left over from a pinch does not drag anything.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the timer that leads to the completion panel. work gates all dragging and is
	/// turned off once that panel is shown.
	/// </summary>
	public static bool over, work;
	/// <summary>
	/// Counts frames while over is set.
	/// </summary>
	int timer;
	Animator light;
	public Transform mid;
	/// <summary>
	/// Number of the next level. Other classes can read it because it is public static.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// Index of the last entry written to pos. It is -1 at the start of each drag.
	/// </summary>
	int i = -1;
	/// <summary>
	/// Trail of the positions a piece passed through while NewRay.flag was false during one drag.
	/// It has room for 5000 entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// count is the number of groups joined so far. wait counts frames after a release before Join
	/// runs.
	/// </summary>
	int count=0,wait;
	/// <summary>
	/// Join plays the connect clip only while count is below this value, so with 8 the first seven
	/// joins get the clip.
	/// </summary>
	int w1=8;
	/// <summary>
	/// Set when a touch ends, which arms the wait counter.
	/// </summary>
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	// Use this for initialization
	void Start () {
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Every group starts pending and every link starts unset.
		sai=pot=bar=car=gol=bla=cob=cra=true;
		FsR=Fa2R=FcR=FpR=Ft1R=Fi1R=Ft2R=Ft3R=FlD=FmD=Fl1D=Fs1D=Fi1D=Fb2D=Fr3D=FfD=Fm2D=false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// The four finish emitters stay hidden until Join finds all groups joined.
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
	void Update () {
		// Runs once each time soldavik_demo raises incr_coin, then clears the flag.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			// Pays only the first time a level is cleared. With LevelCount at 4 and loaded level
			// 4, the player gets 5 coins and LevelCount becomes 5. Replaying level 4 afterwards
			// reads 5, which is greater than 4, so nothing is paid.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount",levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// The release sets w at the end of a frame. wait then reaches 6 on the sixth later frame,
		// and only then does Join run, after ObjEnded has already snapped the piece.
		if (w) {
			wait++;
		}
		if (wait > 5) {
						Join ();
						wait = 0;
						w = false;
				}

		// After completion, timer grows by one per frame. Past 180 frames, dragging stops and the
		// LevelComplete animator is turned on.
		if (over) {
						timer++;
				}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
				}
		// Only exactly one finger drives the drag code below.
		int length = Input.touchCount;
		if (length == 0) {
						mov = true;
				}
		if (length >= 2) {
						mov = false;
				}
		// Touch handling stops entirely once every group has been joined.
		if (sai==true || pot==true || bar==true || car==true || gol==true || bla==true || cob==true || cra==true) {
			if (mov == true && work == true) {
				if (length == 1) {
					Touch touch = Input.GetTouch (0);
					// The object hit on touch begin is kept in g, and its parent in t, for the
					// whole touch. Every later phase acts on that same parent.
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						g = null;
						if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
							// The board plane, the L/B/U/R objects and the menu buttons are not
							// dragged here. For these, g is set but t keeps its earlier value.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
                                // Clears the trail and the return index for the new drag.
                                i = j = -1;
                                print(t.name);
								// Objects under these parents are interface elements. The
								// assignment leaves them where they are and starts no drag.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									// Lifts the piece to z = -2 while it is held. ObjEnded puts it
									// back at z = -1.
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjBegan (t);
								}
							}

							// Touching the plane drags the plane's parent. ObjMove pans it only
							// when that parent is named GameObject.
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);
							}

						}
					}
			
					// Moved, Stationary and Ended all reuse g and t from the Began frame. If the
					// touch started on nothing, g is null and they do nothing.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name == "ref" || t.name == "loading") {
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
			
					// A finger held still is handled like a move. The piece stays under the finger
					// and the link flags keep being refreshed.
					if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"  && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name == "ref" || t.name == "loading") {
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
			
					// The release snaps or returns the piece through ObjEnded.
					if (g != null && touch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);

								ObjEnded (t);
							}
						}
						if (g.name == "Plane") {
							ObjEnded (t);
						}

						// This is set for any release that started on a hit, buttons included, so
						// Join runs after every such touch.
						w = true;
						
					}
				}
			}
		}
	} // Endfor Update Methods

	/// <summary>
	/// Must run on touch begin before any ObjMove, because ObjMove reads screenPoint and offset
	/// from it. Both come from the first touch.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		// The touch is projected at the object's own screen depth. The offset then keeps the grab
		// point fixed, so the object does not jump to center on the finger.
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	/// <summary>
	/// Called every Moved or Stationary frame. It moves t1 to the finger position plus offset. The
	/// board is clamped by zoom, while a piece moves freely and records its trail.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// Board pan limits depend on the orthographicSize of the camera on this object. The closer
		// the zoom, the wider the allowed pan. At sizes below 8 or above 15 no band matches and
		// the board does not move.
		if (t1.name == "GameObject") {
						// For example, at size 12.5 the band from 12 to 13 applies, and a target
						// of (4.2, -1) becomes (3, -1). Above 14.4, up to 15, the board is held at
						// the origin.
						if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15) {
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

						// A piece follows the finger directly, with no limits.
						t1.position = curPosition;

						// Positions are recorded only while NewRay.flag is false. A new entry is
						// added only when the piece has actually moved since the last one.
						if (NewRay.flag == false) {
								if (i == -1) {
										i = i + 1;
										TempPos = t1.position;
										pos [i] = TempPos;
										
								} else {

										if (t1.position != TempPos) {
												i = i + 1;
												TempPos = t1.position;
												pos [i] = TempPos;
												
										}
								}
								// The return index follows the newest recorded entry.
								j = i;

						}
						// Link flags are refreshed on every move frame, as well as by Join.
						JoiningFlag ();
				}



		
	}

	/// <summary>
	/// Runs on release. The board is snapped to whole units. A piece is snapped to whole units
	/// where NewRay.flag is false; otherwise it goes back along its recorded trail, or to its start
	/// if nothing was recorded.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// For example, a piece released at (2.6, -1.4) with the flag false settles at (3, -1, -1).
		// These whole-number coordinates let the exact comparisons in JoiningFlag match.
		float x1 = Mathf.Round (t1.position.x);
		float y1 = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
						t1.position = new Vector3 (x1, y1, t1.position.z);
				}
		
		if (t1.name != "GameObject") {

						// j is -1 when no position was recorded in this drag, so TempPos still
						// holds the start from ObjBegan.
						if (NewRay.flag == true) {
								if (j == -1) {
										t1.position = TempPos;
								} else {
										t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
								}
						} else {
								t1.position = new Vector3 (x1, y1, -2);
						}

			
						// Steps back one more recorded entry, and a second one if the flag is
						// still set, then settles at z = -1. If j is 0 here, it reaches -1 and
						// the piece goes back to where the drag began.
						if (NewRay.flag == true) {
								if (j == -1) {
										t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
										NewRay.doray = false;
								} else {
										j = j - 1;
										t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
										if (NewRay.flag == true) {
												if (j == -1) {
														t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
												} else {
														j = j - 1;
														t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
												}
										}
										
										NewRay.doray = false;
								}
						} else {
								// The field t is the same transform that Update passed in as t1.
								// The piece keeps its snapped x and y and drops to z = -1.
								// NewRay.doray is cleared on every piece release.
								t1.position = new Vector3 (t1.position.x, t.position.y, -1);
								NewRay.doray = false;
						}
				}
		
		
		
	}



	/// <summary>
	/// Merges every pending group whose link flags are all set. It reparents that group's pieces
	/// under a shared parent and marks the group done. When no group is left, it runs the finish
	/// sequence once.
	/// </summary>
	void Join()
	{
		// Ends up as the parent of the last group joined in this call, or plane if none was
		// joined. The finish sequence gathers pieces from it.
		Transform c=plane;
		// Flags are recomputed here, because pieces may have been snapped since the last move
		// frame.
		JoiningFlag ();
		JoiningFlag ();
		// Every group block follows the same pattern. It counts the join, plays the connect clip,
		// and moves all of its listed pieces under the parent of the group's first M transform.
		if (sai == true && FsR == true && Fi1R == true) {
			count++;
			// count only rises, once per group, so at most 8 is reached. The eighth join gets no
			// connect clip, and the success clip plays in the same call instead.
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.MsR.parent;
			// GetComponentsInChildren includes the root itself, which the name check below skips.
			// The list is taken before any reparenting, so grandchildren are still visited.
			list = ForJoin108.HsR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.HsR.transform.name)
				{
					// Detaching first flattens the tree, so each transform ends up directly under
					// c rather than nested.
					trans.DetachChildren();
					trans.parent = c;
					// Only children tagged Run are made visible when joined.
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hi1R.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			// Clearing the group flag makes each group's merge happen only once.
			sai=false;
		}

		if(pot==true && Ft2R==true && Ft3R==true)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.Mt2R.parent;
			list = ForJoin108.Ht2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Ht2R.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.Ht3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Ht3R.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			pot = false;
		}
		if (bar == true && Fa2R == true) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}

			Transform[] list;
			c = ForJoin108.Ma2R.parent;
			list = ForJoin108.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Ha2R.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			bar = false;
		}
		if (car == true && FcR == true && FpR == true && Ft1R == true) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.McR.parent;
			list = ForJoin108.HcR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.HcR.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.HpR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.HpR.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Ht1R.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			car = false;
		}
		if (gol == true && FlD == true && FmD == true) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.MlD.parent;
			list = ForJoin108.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.HlD.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.HmD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.HmD.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			gol = false;
		}
		if (bla == true && Fl1D == true && Fs1D == true && Fi1D == true) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.Ml1D.parent;
			list = ForJoin108.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hl1D.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.Hs1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hs1D.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					// This piece uses the tag RunU instead of Run for the parts it shows.
					if(trans.tag=="RunU")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hi1D.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			bla = false;
		}
		if (cra == true && Fr3D == true && FfD == true && Fm2D == true) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.Mr3D.parent;
			list = ForJoin108.Hr3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hr3D.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.HfD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.HfD.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					// This piece uses the tag RunD instead of Run.
					if(trans.tag=="RunD")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			list = ForJoin108.Hm2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hm2D.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			cra = false;
		}
		if (cob == true && Fb2D == true ) {
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			Transform[] list;
			c = ForJoin108.Mb2D.parent;
			list = ForJoin108.Hb2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in list)
			{
				if(trans.name!=ForJoin108.Hb2D.transform.name)
				{
					trans.DetachChildren();
					trans.parent = c;
					if(trans.tag=="Run")
					{
						trans.renderer.enabled = true;
					}
				}
			}
			cob = false;
		}
		// True only once all eight groups have been merged.
		if (sai == false && pot == false && bar == false && car == false && gol == false && bla == false && cob == false && cra == false) {
			// music is true only until this block runs, so the finish sequence runs once per level
			// load.
			if(music==true)
			{
				pinch = GetComponent<PinchZoom> ();
				pinch.enabled=false;
				music=false;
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
				p.renderer.enabled = true;
				p1.enabled = true;
				p1.renderer.enabled = true;
				p2.enabled = true;
				p2.renderer.enabled = true;
				p3.enabled = true;
				p3.renderer.enabled = true;
				Transform[] list;
				
				// Gathers every piece under c into mid. The check skips any transform named like
				// mid.
				list = c.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in list)
				{
					if(trans.name != mid.name)
					{
						trans.DetachChildren();
						trans.parent = mid;
					}
					
				}
				
				// Centers the finished picture, resets the zoom to 12 and re-centers the board.
				mid.position = new Vector3(0,0,mid.position.z);
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool ("on", true);
				// Starts the 180-frame count in Update that leads to the LevelComplete panel.
				over = true;
				levelno = Application.loadedLevel + 1;
				// Same first-clear rule as the coin reward: it is raised only while LevelCount is
				// still at or below this level.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
					soldavik_demo.dowork = true;
				}
				FlurryManager.logEvent ("Level " + lno);
				
				// Runs on a background task. t here is the query task, not the dragged transform
				// field. The PlayerPrefs values it writes are the ones read when the query was
				// sent.
				var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				// Read before the query is sent, so coins paid later in Update are not part of
				// this save.
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync ().ContinueWith (t => {
					var thisuser = t.Result;
					thisuser ["total_coin_count"] = totalCoins;
					thisuser ["total_hint_used_count"] = totalHints;
					thisuser.SaveAsync ();
				});
			}
		}
	}

	/// <summary>
	/// Recomputes each link flag of every pending group. A link is true only if its distance in
	/// ForJoin108 is under 0.6, its hit collider has the expected name, and one coordinate matches
	/// exactly. It is false otherwise, so the flags always reflect the latest positions.
	/// </summary>
	void JoiningFlag()
	{
		if (gol == true) {
			// For example, DlD = 0.4 with collider d at x = 3 and MlD at x = 3 gives true. An x of
			// 2.999 or a distance of 0.6 gives false. These groups compare x.
			if (ForJoin108.DlD < 0.6f && ForJoin108.HlD.collider.name == "d") {
				if (ForJoin108.HlD.collider.transform.position.x == ForJoin108.MlD.position.x) {
					FlD = true;
				} else {
					FlD = false;
				}
			} else {
				FlD = false;
			}
			if (ForJoin108.DmD < 0.6f && ForJoin108.HmD.collider.name == "i") {
				if (ForJoin108.HmD.collider.transform.position.x == ForJoin108.MmD.position.x) {
					FmD = true;
				} else {
					FmD = false;
				}
			} else {
				FmD = false;
			}
		}
		if (bla == true) {
			if (ForJoin108.Dl1D < 0.6f && ForJoin108.Hl1D.collider.name == "a") {
				if (ForJoin108.Hl1D.collider.transform.position.x == ForJoin108.Ml1D.position.x) {
					Fl1D = true;
				} else {
					Fl1D = false;
				}
			} else {
				Fl1D = false;
			}
			if (ForJoin108.Ds1D < 0.6f && ForJoin108.Hs1D.collider.name == "m1") {
				if (ForJoin108.Hs1D.collider.transform.position.x == ForJoin108.Ms1D.position.x) {
					Fs1D = true;
				} else {
					Fs1D = false;
				}
			} else {
				Fs1D = false;
			}
			if (ForJoin108.Di1D < 0.6f && ForJoin108.Hi1D.collider.name == "t4") {
				if (ForJoin108.Hi1D.collider.transform.position.x == ForJoin108.Mi1D.position.x) {
					Fi1D = true;
				} else {
					Fi1D = false;
				}
			} else {
				Fi1D = false;
			}

		}
		if (cob == true) {
			if (ForJoin108.Db2D < 0.6f && ForJoin108.Hb2D.collider.name == "b3") {
				if (ForJoin108.Hb2D.collider.transform.position.x == ForJoin108.Mb2D.position.x) {
					Fb2D = true;
				} else {
					Fb2D = false;
				}
			} else {
				Fb2D = false;
			}
		}
		if (cra == true) {
			if (ForJoin108.Dr3D < 0.6f && ForJoin108.Hr3D.collider.name == "a4") {
				if (ForJoin108.Hr3D.collider.transform.position.x == ForJoin108.Mr3D.position.x) {
					Fr3D = true;
				} else {
					Fr3D = false;
				}
			} else {
				Fr3D = false;
			}
			if (ForJoin108.DfD < 0.6f && ForJoin108.HfD.collider.name == "t3") {
				if (ForJoin108.HfD.collider.transform.position.x == ForJoin108.MfD.position.x) {
					FfD = true;
				} else {
					FfD = false;
				}
			} else {
				FfD = false;
			}
			if (ForJoin108.Dm2D < 0.6f && ForJoin108.Hm2D.collider.name == "a5") {
				if (ForJoin108.Hm2D.collider.transform.position.x == ForJoin108.Mm2D.position.x) {
					Fm2D = true;
				} else {
					Fm2D = false;
				}
			} else {
				Fm2D = false;
			}
		}
		// The sai, pot, bar and car groups compare y instead of x.
		if (sai == true) {
			if (ForJoin108.DsR < 0.6f && ForJoin108.HsR.collider.name == "a1") {
				if (ForJoin108.HsR.collider.transform.position.y == ForJoin108.MsR.position.y) {
					FsR = true;
				} else {
					FsR = false;
				}
			} else {
				FsR = false;
			}
			if (ForJoin108.Di1R < 0.6f && ForJoin108.Hi1R.collider.name == "l2") {
				if (ForJoin108.Hi1R.collider.transform.position.y == ForJoin108.Mi1R.position.y) {
					Fi1R = true;
				} else {
					Fi1R = false;
				}
			} else {
				Fi1R = false;
			}

		}
		if (pot == true) {
			if (ForJoin108.Dt2R < 0.6f && ForJoin108.Ht2R.collider.name == "t3") {
				if (ForJoin108.Ht2R.collider.transform.position.y == ForJoin108.Mt2R.position.y) {
					Ft2R = true;
				} else {
					Ft2R = false;
				}
			} else {
				Ft2R = false;
			}
			if (ForJoin108.Dt3R < 0.6f && ForJoin108.Ht3R.collider.name == "e3") {
				if (ForJoin108.Ht3R.collider.transform.position.y == ForJoin108.Mt3R.position.y) {
					Ft3R = true;
				} else {
					Ft3R = false;
				}
			} else {
				Ft3R = false;
			}
		}
		if (bar == true) {
			if (ForJoin108.Da2R < 0.6f && ForJoin108.Ha2R.collider.name == "r") {
				if (ForJoin108.Ha2R.collider.transform.position.y == ForJoin108.Ma2R.position.y) {
					Fa2R = true;
				} else {
					Fa2R = false;
				}
			} else {
				Fa2R = false;
			}

		}
		if (car == true) {
			if (ForJoin108.DcR < 0.6f && ForJoin108.HcR.collider.name == "a3") {
				if (ForJoin108.HcR.collider.transform.position.y == ForJoin108.McR.position.y) {
					FcR = true;
				} else {
					FcR = false;
				}
			} else {
				FcR = false;
			}
			if (ForJoin108.DpR < 0.6f && ForJoin108.HpR.collider.name == "e1") {
				if (ForJoin108.HpR.collider.transform.position.y == ForJoin108.MpR.position.y) {
					FpR = true;
				} else {
					FpR = false;
				}
			} else {
				FpR = false;
			}
			if (ForJoin108.Dt1R < 0.6f && ForJoin108.Ht1R.collider.name == "e2") {
				if (ForJoin108.Ht1R.collider.transform.position.y == ForJoin108.Mt1R.position.y) {
					Ft1R = true;
				} else {
					Ft1R = false;
				}
			} else {
				Ft1R = false;
			}
		}
	}
}

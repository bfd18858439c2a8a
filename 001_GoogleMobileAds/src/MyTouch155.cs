/*
 * Runs one level: single-finger drags move either a piece or, through the Plane collider, the
 * whole board, and releasing a drag schedules a check of whether pieces now line up with their
 * targets. Update routes each touch phase to ObjBegan, ObjMove and ObjEnded, which share the drag
 * state in offset, scanPos, TempPos and the pos history; ObjEnded snaps the piece or, when
 * NewRay.flag is raised, steps it back along that history. Six Updates after a touch ends, Join
 * refreshes the piece flags through JoiningFlag and merges each group whose pieces all match. When
 * all nine group flags are clear it plays the win sequence, records progress, and starts a
 * countdown that shows the LevelComplete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch155 : MonoBehaviour
{
	/// <summary>
	/// Nine static group flags, tre through fea: each stays true while its group of pieces is
	/// unmerged, and Join clears it when it merges that group. Update handles drags only while at
	/// least one is true. Being static, they outlive a scene load, which is why Start sets them all
	/// back to true.
	/// </summary>
	public static bool tre = false;

	public static bool des = false;
	public static bool cha = false;
	public static bool bal = false;

	public static bool dec = false;
	public static bool ent = false;

	public static bool cli = false;
	
	public static bool con = false;

	public static bool fea = false;

		/// <summary>
		/// Per-piece match flags written only by JoiningFlag: names ending in R come from a y
		/// comparison, names ending in D from an x comparison. Join needs every flag of a group,
		/// for example FeR and FiR for tre, or Fn4D, Fd1D and Fn6D for con.
		/// </summary>
		private bool FeR = false;
	
		private bool FiR = false;
	
		private bool FdR = false;
	
		private bool FsR = false;
	
		private bool Fi2R = false;
	
		private bool Ft3R = false;
	
		private bool Fa4R = false;
	
		private bool Fl1R = false;
	
		private bool Fn7R = false;
	
		private bool Fi1D = false;
	
		private bool Fo1D = false;
	
		private bool FnD = false;
	
		private bool FsD = false;
	
		private bool FmD = false;
	
		private bool Fe1D = false;
	
		private bool Fn4D = false;
	
		private bool Fd1D = false;

		private bool Fn6D = false;

	
	/// <summary>
	/// Caches the scene objects this script needs, hides the four end-of-level particle emitters
	/// and resets every flag and counter, including the statics over and work that Update reads, so
	/// a reloaded level starts with all nine groups open and dragging enabled.
	/// </summary>
	void Start ()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		con = true;
		fea = true;
		cli = true;
		ent = true;
		dec = true;
		bal = true;
		cha = true;
		des = true;
		tre = true;
		FeR = FiR = FdR = FsR = Fi2R = Ft3R = Fa4R = Fl1R = Fn7R = Fi1D = Fo1D = FnD = FsD = FmD = Fe1D = Fn4D = Fd1D = Fn6D = false;
		music = true;
		// lno keeps the scene index for the analytics event sent from Join.
		lno=Application.loadedLevel;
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
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;


	}
	
	/// <summary>
	/// i is the index of the last sample written to pos in the current drag, and j is the sample
	/// ObjEnded rolls back from; both are -1 when no sample exists. w1 limits the connect sound: it
	/// plays only while count is below 9.
	/// </summary>
	int i = -1,j,w1 = 9;
	/// <summary>
	/// Path history of the dragged piece, filled by ObjMove from index 0 upward and restarted only
	/// when a new drag sets i back to -1; it has room for 5000 samples.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	bool music,isdown; 
	/// <summary>
	/// scanPos is the piece's position when the drag began, screenPoint supplies the camera depth
	/// used to turn touch positions back into world points, and offset keeps the grabbed point
	/// under the finger.
	/// </summary>
	Vector3 scanPos, offset, screenPoint;
	/// <summary>
	/// mov is cleared as soon as two or more fingers are down and restored only when none are, so a
	/// pinch cannot turn into a drag partway through.
	/// </summary>
	bool mov;
	/// <summary>
	/// TempPos is the last recorded drag position, used to skip repeated samples and as the
	/// fallback return point in ObjEnded.
	/// </summary>
	Vector3 TempPos, q, Border;
	Transform t;
	float l;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	GameObject g;
	PinchZoom pinch;
	float dist;
	/// <summary>
	/// over starts the end-of-level countdown in Update; work gates all dragging and is cleared
	/// when the LevelComplete panel is shown.
	/// </summary>
	public static bool over,work;

	int timer = 0;
	/// <summary>
	/// Runs once per frame: it first applies a pending coin award, then advances the join delay and
	/// the end-of-level countdown, and finally routes the single active touch to ObjBegan, ObjMove
	/// or ObjEnded.
	/// </summary>
	void Update()
	{
		// The award runs only when the saved LevelCount is not above the current scene index,
		// meaning the level has not been completed before. Example: in scene 4 with LevelCount 4,
		// coins rise by 5 and LevelCount becomes 5; replaying scene 4 later leaves both unchanged.
		// incr_coin is cleared either way.
		if (soldavik_demo.incr_coin) {
				
						levelno = Application.loadedLevel+1;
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
		// After a touch ends, w is set and wait counts frames; on the sixth Update wait exceeds 5
		// and Join runs once, so merging happens a few frames after release rather than in the
		// same frame.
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

		// timer counts Updates from the moment Join sets over; once it passes 180 the
		// LevelComplete animation starts, work stops any further dragging, and onhit.isadd is
		// raised.
		if (timer > 180) {
						over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
			
				}

		int t1 = Input.touchCount;

		if (t1 == 0) {
						mov = true;
				}

		if (t1 >= 2) {

						mov = false;
				}
		if (tre || des || cha || bal || dec || ent || cli || con || fea) {

				
				

						// Drags are handled only with exactly one finger down, no earlier
						// multi-touch in the same gesture, and work still true.
						if (mov && work && t1 == 1) {
				
								Touch touch = Input.GetTouch (0);

								// g is reset before the raycast so that a hit from an earlier
								// touch cannot be reused.
								if (touch.phase == TouchPhase.Began) {
										Ray ray = Camera.main.ScreenPointToRay (touch.position);
										RaycastHit h;
										g=null;
										if (Physics.Raycast(ray,out h))
										{		g=h.collider.gameObject;

												// Colliders named Plane, L, B, U, R, levels, next,
												// replay and play never start a piece drag. For any
												// other collider the parent transform is what moves,
												// and a new drag clears the path history through i
												// and j.
												if(g.name!="Plane" && g.name!="L" &&  g.name!="B" &&  g.name!="U" &&  g.name!="R" &&  g.name!="levels" &&  g.name!="next" &&  g.name!="replay" &&  g.name!="play")
												{
													t=g.transform.parent;
													
													i=j=-1;
													print(t.name);
													// Parents with these names keep their position and
													// get no drag state; every other parent is lifted to
													// z -2 while it is dragged.
													if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera" || t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref"||t.name == "loading"){
														t.position = new Vector3(t.position.x,t.position.y,t.position.z);
													}
													else{
														t.position=new Vector3(t.position.x,t.position.y, -2f);
														
														ObjBegan(t);}
												
												}
												// Touching the Plane collider drags its parent
												// instead, which ObjMove treats as the board when
												// that parent is named GameObject.
												if(g.name=="Plane")
												{
													t = g.transform.parent;
													ObjBegan(t);
												}
											}
								}

								// Moved, Stationary and Ended all rely on g and t from the Began
								// branch of this touch, and skip it if that Began hit nothing.
								if (g != null && touch.phase == TouchPhase.Moved) {
										if(g.name!="Plane" && g.name!="L" &&  g.name!="B" &&  g.name!="U" &&  g.name!="R" &&  g.name!="levels" &&  g.name!="next" &&  g.name!="replay" &&  g.name!="play")
										{
											if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera" || t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref"||t.name == "loading"){
													t.position = new Vector3(t.position.x,t.position.y,t.position.z);
													
												}
												else{
													t.position=new Vector3(t.position.x,t.position.y, -2f);
													ObjMove(t);
												}
												
										}
										if(g.name=="Plane")
										{
											ObjMove(t);
										}
				
								}
				
								// Stationary frames also call ObjMove, so the dragged object keeps
								// tracking the finger even when the touch reports no movement.
								if (g != null && touch.phase == TouchPhase.Stationary) {
										if(g.name!="Plane" && g.name!="L" &&  g.name!="B" &&  g.name!="U" &&  g.name!="R" &&  g.name!="levels" &&  g.name!="next" &&  g.name!="replay" &&  g.name!="play")
										{
											if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera" || t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref"||t.name == "loading"){
													t.position = new Vector3(t.position.x,t.position.y,t.position.z);
												}
												else{
													t.position=new Vector3(t.position.x,t.position.y, -2f);



													ObjMove(t);}
											
										}
										if(g.name=="Plane")
										{
											ObjMove(t);
										}
										
								}
				
								if (g != null && touch.phase == TouchPhase.Ended) {
										if(g.name!="Plane" && g.name!="L" &&  g.name!="B" &&  g.name!="U" &&  g.name!="R" &&  g.name!="levels" &&  g.name!="next" &&  g.name!="replay" &&  g.name!="play")
										{
												
											if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera" || t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref"||t.name == "loading"){
													t.position = new Vector3(t.position.x,t.position.y,t.position.z);
												}
												else{
													t.position=new Vector3(t.position.x,t.position.y, -2f);
													ObjEnded(t);}
										
										}
										if(g.name=="Plane")
										{
											ObjEnded(t);
										}
										
												// Set for every Ended touch that began on a
												// collider, even an excluded one, so any such
												// release schedules Join.
												w=true;
										
								}
						}
				}
	}

	/// <summary>
	/// Records where the dragged transform started and the offset between it and the finger's world
	/// point at the object's own screen depth, so ObjMove can move it without a jump. It must run
	/// before ObjMove in the same drag, since ObjMove reuses screenPoint and offset.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	void ObjMove(Transform t1)
	{
		// The touch is projected back at the depth saved in ObjBegan, so the object stays at the
		// same distance from the camera while the finger moves.
		Vector3 scanPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 pos = Camera.main.ScreenToWorldPoint (scanPos) + offset;

		
		// The board, named GameObject, is clamped to a window around the origin that widens as
		// this object's camera orthographicSize shrinks. Example: at size 12.5 both axes are held
		// within ±3; at size 10.5, x stays within ±4 and y within ±5. Sizes outside 8 to 15 match
		// no band, so the board does not move.
		if (t1.name == "GameObject") {
				// Above 14.4 and up to 15 the window is a single point, so the board stays
				// centred; exactly 14.4 falls only into the next band.
				if (camera.orthographicSize <= 15f && camera.orthographicSize > 14.4) {
						
						if(pos.x>0)
						{
						pos.x = 0;
						}
						if(pos.x<-0)
						{
						pos.x =-0;
						}
						if(pos.y>0)
						{
						pos.y = 0;
						}
						if(pos.y<-0)
						{
						pos.y =-0;
						}
					
						t1.position = pos;
				}
				
				if (camera.orthographicSize <= 14.4 && camera.orthographicSize >= 14f) {
						
						if(pos.x>1)
						{
						pos.x = 1;
						}
						if(pos.x<-1)
						{
						pos.x =-1;
						}
						if(pos.y>1)
						{
						pos.y = 1;
						}
						if(pos.y<-1)
						{
						pos.y =-1;
						}
			
						
						t1.position = pos;
				}

				if (camera.orthographicSize < 14f && camera.orthographicSize >= 13f) {

						if(pos.x>2)
						{
						pos.x = 2;
						}
						if(pos.x<-2)
						{
						pos.x =-2;
						}
						if(pos.y>2)
						{
						pos.y = 2;
						}
						if(pos.y<-2)
						{
						pos.y =-2;
						}
				
						t1.position = pos;
				}
				
				if (camera.orthographicSize < 13f && camera.orthographicSize >= 12f) {
						
						if(pos.x>3)
						{
						pos.x = 3;
						}
						if(pos.x<-3)
						{
						pos.x =-3;
						}
						if(pos.y>3)
						{
						pos.y = 3;
						}
						if(pos.y<-3)
						{
						pos.y =-3;
						}

						t1.position = pos;
				}
				
				if (camera.orthographicSize < 12f && camera.orthographicSize >= 11f) {
						
						if(pos.x>3)
						{
						pos.x = 3;
						}
						if(pos.x<-3)
						{
						pos.x =-3;
						}
						if(pos.y>4)
						{
						pos.y = 4;
						}
						if(pos.y<-4)
						{
						pos.y =-4;
						}
			
						t1.position = pos;
						
				}
				
				if (camera.orthographicSize < 11f && camera.orthographicSize >= 10f) {
						
						if(pos.x>4)
						{
						pos.x = 4;
						}
						if(pos.x<-4)
						{
						pos.x =-4;
						}
						if(pos.y>5)
						{
						pos.y = 5;
						}
						if(pos.y<-5)
						{
						pos.y =-5;
						}

						t1.position = pos;
						
				}
				
				if (camera.orthographicSize < 10f && camera.orthographicSize >= 9f) {
						
						if(pos.x>4)
						{
						pos.x = 4;
						}
						if(pos.x<-4)
						{
						pos.x =-4;
						}
						if(pos.y>6)
						{
						pos.y = 6;
						}
						if(pos.y<-6)
						{
						pos.y =-6;
						}

						t1.position = pos;
						
				}
				
				
				if (camera.orthographicSize < 9f && camera.orthographicSize >= 8f) {
						
						if(pos.x>5)
						{
						pos.x = 5;
						}
						if(pos.x<-5)
						{
						pos.x =-5;
						}
						if(pos.y>7)
						{
						pos.y = 7;
						}
						if(pos.y<-7)
						{
						pos.y =-7;
						}
			
						t1.position = pos;
						
				}

		} else {
			// A piece follows the finger freely; no grid or bounds apply until ObjEnded.
			t1.position = pos;
			// While NewRay.flag is clear, each distinct position is appended to pos, and repeats
			// from Stationary frames are skipped by the TempPos comparison. j is kept equal to i,
			// so it always names the newest sample.
			if(!NewRay.flag)
			  {
			         if(i==-1)
			         {
			            i++;
			            TempPos=t1.position;
			            this.pos[i]=TempPos;
			         }
			         else if(t1.position!=TempPos)
			         {
			            i++;
			            TempPos=t1.position;
			            this.pos[i]=TempPos;
			         }
			         j=i;
			  }
			// Piece flags are refreshed on every move frame, not only when Join runs.
			JoiningFlag ();
				
		}
	}

	/// <summary>
	/// Finishes a drag. The board is snapped to whole-number x and y. A piece is snapped to whole
	/// numbers at z -2 and then set down at z -1; when NewRay.flag is raised it is instead sent
	/// back along the pos history, or to its start if nothing was recorded, and NewRay.doray is
	/// cleared.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		// Mathf.Round snaps to the nearest whole number, for example 2.6 becomes 3 and -1.4
		// becomes -1.
		float x1=Mathf.Round(t1.position.x);
		float y1=Mathf.Round(t1.position.y);
		
		if (t1.name == "GameObject") {
						
						t1.position = new Vector3(x1,y1,t1.position.z);

				}

		if (t1.name != "GameObject") {
						
						// With NewRay.flag raised, this first placement uses the newest recorded
						// sample, or TempPos when none was recorded.
						if(NewRay.flag)
						{
						if(j==-1)
						{
				        t1.position = TempPos;
						}
						else{
						t1.position= new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
						
						}
						}
				        else{
				        t1.position = new Vector3 (x1, y1,-2f);
						
				        }
						// This block overrides the placement above, moving j back up to two
						// samples and setting z to -1. Example: with j at 4, the piece ends on
						// pos[2], rounded; with j at 1 or 0, the steps reach -1 and the piece
						// lands on scanPos.
						if(NewRay.flag)
					{
			            if(j==-1)
			            {
			              t1.position= new Vector3(TempPos.x,TempPos.y,-1f);
			              NewRay.doray=false;
			            }
			            else{
			            // When the history runs out (j reaches -1) the piece goes back to where
			            // the drag began.
			            j--;
			            
			            t1.position= j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
			            // This repeated check takes the second step back whenever samples remain
			            // after the first.
			            if(NewRay.flag)
			              {
			               
			                if(j==-1)
			                {
			                    t1.position= new Vector3(scanPos.x,scanPos.y,-1f);
			                }
			                else{
			                     j--;
			                     t1.position= j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
			                }
			              
			              }
			              NewRay.doray=false;
			            }
						
					}
						else{
						// Without NewRay.flag, the snapped piece only drops from z -2 to z -1; t
						// is the same transform that Update passed in.
						t1.position = new Vector3(t1.position.x,t.position.y,-1f);
						NewRay.doray=false;
						
						}
		}
	}

	/// <summary>
	/// Refreshes the piece flags, then merges each still-open group whose flags are all true: it
	/// counts the group, plays the connect clip, moves every descendant of the group's H objects
	/// under the parent of its M object, and shows descendants with the group's tag. Clearing a
	/// merged group's static flag keeps it from merging twice. Once all nine are clear, the win
	/// sequence runs once, guarded by music.
	/// </summary>
	void Join(){
				// t2 starts as the board and ends up as the parent chosen by the last group merged
				// in this call, which the win sequence then gathers under mid.
				Transform t2 = plane;

		JoiningFlag ();
		JoiningFlag ();

		if (tre == true && FeR == true && FiR == true) {
				count++;
					// count rises once per merged group; the connect clip plays only for the first
					// eight, because the ninth merge makes count 9, which is not below w1.
					if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
				t2 = ForJoin155.MeR.parent;
				// GetComponentsInChildren also returns the root, which the name check skips. The
				// array is captured before anything changes, so calling DetachChildren on each
				// entry flattens the hierarchy while still visiting every node, leaving each
				// descendant directly under t2.
				Transform[] c = ForJoin155.HeR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c1 in c) {
						if (c1.name != ForJoin155.HeR.transform.name) {
								c1.DetachChildren ();
								c1.parent = t2;
								// Only descendants with the Run tag get their renderer turned on;
								// others keep their current visibility.
								if(c1.tag=="Run")
								{
								c1.renderer.enabled=true;
								}
						}
				}

				c = ForJoin155.HiR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c2 in c) {
						if (c2.name != ForJoin155.HiR.transform.name) {
								c2.DetachChildren ();
								c2.parent = t2;
								if(c2.tag=="Run")
								{
								c2.renderer.enabled=true;
								}
						}
				}

				tre = false;
		}

		if (des == true && FdR == true && FsR == true && Fi2R == true && Ft3R == true) {
			count++;
			if (count<w1)
			{
			audio.clip=connect;
			audio.Play();}
						t2 = ForJoin155.MdR.parent;

						Transform[] c = ForJoin155.HdR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.HdR.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
										if(c1.tag=="Run")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.HsR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c2 in c) {
								if (c2.name != ForJoin155.HsR.transform.name) {
										c2.DetachChildren ();
										c2.parent = t2;
										if(c2.tag=="Run")
										{
										c2.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.Hi2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c3 in c) {
								if (c3.name != ForJoin155.Hi2R.transform.name) {
										c3.DetachChildren ();
										c3.parent = t2;
										if(c3.tag=="Run")
										{
										c3.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.Ht3R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c3 in c) {
								if (c3.name != ForJoin155.Ht3R.transform.name) {
										c3.DetachChildren ();
										c3.parent = t2;
										if(c3.tag=="Run")
										{
										c3.renderer.enabled=true;
										}
								}
						}
						des = false;
				}

				if (cha == true && Fa4R == true) {
				count++;
					if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
						t2 = ForJoin155.Ma4R.parent;

						Transform[] c = ForJoin155.Ha4R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.Ha4R.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="Run")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						cha = false;

				}

				if (bal == true && Fl1R == true && Fn7R == true) {
				count++;
			if (count<w1)
			{
			audio.clip=connect;
			audio.Play();}
						t2 = ForJoin155.Ml1R.parent;

						Transform[] c = ForJoin155.Hl1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.Hl1R.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="Run")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.Hn7R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c2 in c) {
								if (c2.name != ForJoin155.Hn7R.transform.name) {
										c2.DetachChildren ();
										c2.parent = t2;
											if(c2.tag=="Run")
										{
										c2.renderer.enabled=true;
										}
								}
						}

				bal = false;
				}

				if (dec == true && Fi1D == true && Fo1D == true) {
				count++;
						if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
						t2 = ForJoin155.Mi1D.parent;

						Transform[] c = ForJoin155.Hi1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.Hi1D.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="Run")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.Ho1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c2 in c) {
								if (c2.name != ForJoin155.Ho1D.transform.name) {
										c2.DetachChildren ();
										c2.parent = t2;
										
										// This group shows RunD-tagged descendants from Ho1D but
										// Run-tagged ones from Hi1D; ent and fea likewise use RunU
										// and RunL for some of their pieces.
										if(c2.tag=="RunD")
										{
										c2.renderer.enabled=true;
										}
								}
						}

			dec = false;
				}

				if (ent == true && FnD == true && FsD == true) {
				count++;
						if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
						t2 = ForJoin155.MnD.parent;

						Transform[] c = ForJoin155.HnD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.HnD.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="RunU")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.HsD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c2 in c) {
								if (c2.name != ForJoin155.HsD.transform.name) {
										c2.DetachChildren ();
										c2.parent = t2;
													if(c2.tag=="Run")
										{
										c2.renderer.enabled=true;
										}	
								}
						}

						ent = false;
				}

				if (cli == true && FmD == true) {
				count++;
				if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
						t2 = ForJoin155.MmD.parent;

						Transform[] c = ForJoin155.HmD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.HmD.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="Run")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						cli = false;
				}

				if (fea == true && Fe1D == true) {
				count++;
					if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
						t2 = ForJoin155.Me1D.parent;

						Transform[] c = ForJoin155.He1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.He1D.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="RunL")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						fea = false;
				}

				if (con == true && Fn4D == true && Fd1D == true && Fn6D == true) {
				count++;
						if (count<w1)
				{
				audio.clip=connect;
				audio.Play();}
						t2 = ForJoin155.Mn4D.parent;

						Transform[] c = ForJoin155.Hn4D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c1 in c) {
								if (c1.name != ForJoin155.Hn4D.transform.name) {
										c1.DetachChildren ();
										c1.parent = t2;
											if(c1.tag=="Run")
										{
										c1.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.Hd1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c2 in c) {
								if (c2.name != ForJoin155.Hd1D.transform.name) {
										c2.DetachChildren ();
										c2.parent = t2;
											if(c2.tag=="Run")
										{
										c2.renderer.enabled=true;
										}
								}
						}

						c = ForJoin155.Hn6D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform c3 in c) {
								if (c3.name != ForJoin155.Hn6D.transform.name) {
										c3.DetachChildren ();
										c3.parent = t2;
											if(c3.tag=="Run")
										{
										c3.renderer.enabled=true;
										}
								}
						}

						con = false;
				}
		// Runs when every group flag is false; music is cleared inside, so later Join calls cannot
		// repeat the win sequence.
		if (!tre && !des && !cha && !bal && !dec && !ent && !cli && !con && !fea && music) {
			pinch = gameObject.GetComponent<PinchZoom>();
			// Pinch zoom, the back, hcoin, rajmudra and bulb objects, and BackClick are switched
			// off before the success clip and the four particle emitters start.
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
			audio.clip=success;
			audio.Play();
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			
			// Descendants of t2 are flattened under mid, skipping any named like mid. Then mid and
			// the board are moved to the origin and orthographicSize is set to 12, so the solved
			// layout is centred.
			Transform[] c=t2.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c1 in c)
			{
				if(c1.name != mid.name)
				{
				c1.DetachChildren();
				c1.parent=mid;
				}
			}
		
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			
			light.SetBool("on",true);
			over=true;
			
			levelno = Application.loadedLevel+1;
			// Coins are not added here; soldavik_demo.dowork is raised only for a first completion, and
			// the award in Update uses the same LevelCount test.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				soldavik_demo.dowork=true;
			
			// The analytics event uses the scene index saved in Start.
			FlurryManager.logEvent("Level "+lno);

			

			// The first Parse row whose user_name matches the signed-in user receives the current
			// coin and hint totals. Both values are read from PlayerPrefs before the query is
			// sent, and the save inside ContinueWith is started without waiting for it.
			var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject obj = t.Result;
				obj["total_coin_count"]=totalCoins;
				
				obj["total_hint_used_count"]=totalHints;
				obj.SaveAsync();
			});
			
		}

	}



	/// <summary>
	/// Recomputes the match flag of each piece in every group that is still open; merged groups are
	/// skipped and their flags left as they were. A flag is true only when three tests pass: the
	/// ForJoin155 distance for that piece is below 0.6, the hit collider has one specific name, and
	/// that collider's x (D flags) or y (R flags) equals the matching M transform's coordinate. Any
	/// failed test sets the flag back to false.
	/// </summary>
	void JoiningFlag ()
	{
		if (dec == true) {
			if (ForJoin155.Di1D < .6 && ForJoin155.Hi1D.collider.name == "s2") {
				// The comparison is exact float equality: a collider at x 3 matches an M at x 3,
				// but not one at x 3.01.
				if (ForJoin155.Hi1D.collider.transform.position.x == ForJoin155.Mi1D.position.x) {
						
						Fi1D = true;
				} 
				else{
					Fi1D = false; }
			} 

			else {
				Fi1D = false;
			}

			if (ForJoin155.Do1D < .6 && ForJoin155.Ho1D.collider.name == "n8") {
				if (ForJoin155.Ho1D.collider.transform.position.x == ForJoin155.Mo1D.position.x) {
					
						Fo1D = true;
				} 
				else{
					Fo1D = false; }
				} 
			else {
				Fo1D = false;}
		}

		if (ent == true) {
			if (ForJoin155.DnD < .6 && ForJoin155.HnD.collider.name == "t1") {
				if (ForJoin155.HnD.collider.transform.position.x == ForJoin155.MnD.position.x) {
					
						FnD = true;
				} 
				else{
					FnD = false; }
			} 
			else {
				FnD = false;
			}
			if (ForJoin155.DsD < .6 && ForJoin155.HsD.collider.name == "i4") {
				if (ForJoin155.HsD.collider.transform.position.x == ForJoin155.MsD.position.x) {
						
						FsD = true;
				} 
				else{
				FsD = false; }
			} 
			else {
				FsD = false;}
		}

		if (cli == true) {
			if (ForJoin155.DmD < .6 && ForJoin155.HmD.collider.name == "b") {
				if (ForJoin155.HmD.collider.transform.position.x == ForJoin155.MmD.position.x) {
				
						FmD = true;
				} 
				else{
					FmD = false; }
			} 
			else {
				FmD = false;
			}
		}

		if (fea == true) {
			if (ForJoin155.De1D < .6 && ForJoin155.He1D.collider.name == "a") {
				if (ForJoin155.He1D.collider.transform.position.x == ForJoin155.Me1D.position.x) {
					
						Fe1D = true;
				} 
				else{
					Fe1D = false; }
			} 
			else {
				Fe1D = false;
			}
		}
		if (con == true) {
			if (ForJoin155.Dn4D < .6 && ForJoin155.Hn4D.collider.name == "f1") {
				if (ForJoin155.Hn4D.collider.transform.position.x == ForJoin155.Mn4D.position.x) {
					
						Fn4D = true;
				} 
				else{
					Fn4D = false; }
			} 

			else {
				Fn4D = false;
			}
			if (ForJoin155.Dd1D < .6 && ForJoin155.Hd1D.collider.name == "a2") {
				if (ForJoin155.Hd1D.collider.transform.position.x == ForJoin155.Md1D.position.x) {
		
						Fd1D = true;
				} 
				else{
					Fd1D = false; }
			} 
			else {
				Fd1D = false;
			}
			if (ForJoin155.Dn6D < .6 && ForJoin155.Hn6D.collider.name == "c6") {
				if (ForJoin155.Hn6D.collider.transform.position.x == ForJoin155.Mn6D.position.x) {
					
						Fn6D = true;
				} 
				else{
					Fn6D = false; }
			} 
			else {
				Fn6D = false;
			}
		}

		// tre and every group after it compare y instead of x.
		if (tre == true) {
			if (ForJoin155.DeR < .6 && ForJoin155.HeR.collider.name == "k") {
				if (ForJoin155.HeR.collider.transform.position.y == ForJoin155.MeR.position.y) {
					
						FeR = true;
				} 
				else{
					FeR = false; }
			} 

			else {
				FeR = false;
			}

			if (ForJoin155.DiR < .6 && ForJoin155.HiR.collider.name == "n1") {
				if (ForJoin155.HiR.collider.transform.position.y == ForJoin155.MiR.position.y) {
			
						FiR  = true;
				} 
				else{
					FiR = false; }
			} 
			else {
				FiR = false;
			}


		}

		if (des == true) {
			if (ForJoin155.DdR < .6 && ForJoin155.HdR.collider.name == "e3") {
				if (ForJoin155.HdR.collider.transform.position.y == ForJoin155.MdR.position.y) {
				
						FdR = true;
				} 
				else{
			FdR = false; }
			} 
			else {
				FdR = false;
			}

			if (ForJoin155.DsR < .6 && ForJoin155.HsR.collider.name == "t2") {
				if (ForJoin155.HsR.collider.transform.position.y == ForJoin155.MsR.position.y) {
				
						FsR = true;
				} 
				else{
					FsR = false; }
			} 
			else {
				FsR = false;
			}

			if (ForJoin155.Di2R < .6 && ForJoin155.Hi2R.collider.name == "n2") {
				if (ForJoin155.Hi2R.collider.transform.position.y == ForJoin155.Mi2R.position.y) {
						
						Fi2R = true;
				} 
				else{
					Fi2R = false; }
			} 
			else {
				Fi2R = false;
			}


			if (ForJoin155.Dt3R < .6 && ForJoin155.Ht3R.collider.name == "i3") {
				if (ForJoin155.Ht3R.collider.transform.position.y == ForJoin155.Mt3R.position.y) {
					
						Ft3R = true;
				} 
				else{
					Ft3R = false; }
			} 
			else {
				Ft3R = false;
			}
		}

		if (cha == true) {
			if (ForJoin155.Da4R < .6 && ForJoin155.Ha4R.collider.name == "n8") {
				if (ForJoin155.Ha4R.collider.transform.position.y == ForJoin155.Ma4R.position.y) {
						
						Fa4R = true;
				} 
				else{
					Fa4R = false; }
			} 
			else {
				Fa4R = false;
			}
		}

		if (bal == true) {
			if (ForJoin155.Dl1R < .6 && ForJoin155.Hl1R.collider.name == "a3") {
				if (ForJoin155.Hl1R.collider.transform.position.y == ForJoin155.Ml1R.position.y) {
					
						Fl1R = true;
				} 
				else{
					Fl1R = false; }
			} 

			else {
				Fl1R = false;
			}

			if (ForJoin155.Dn7R < .6 && ForJoin155.Hn7R.collider.name == "c3") {
				if (ForJoin155.Hn7R.collider.transform.position.y == ForJoin155.Mn7R.position.y) {
			
						Fn7R = true;
				} 
				else{
					Fn7R = false; }

			} 	
			else {
				Fn7R = false;
			}

		}
		 
	}
	/// <summary>
	/// Number of groups merged so far; reset in Start.
	/// </summary>
	int count;
	/// <summary>
	/// Frames counted since w was set by a released touch.
	/// </summary>
	int wait;
	/// <summary>
	/// Raised on touch release and cleared once Join has run.
	/// </summary>
	bool w;
	/// <summary>
	/// Next scene index, written by the coin award and by the win sequence.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// Set outside this script; receives every piece in the win sequence and is moved to the
	/// origin.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Animator found on the Blob Light Projector object, switched off in Start and on in the win
	/// sequence.
	/// </summary>
	Animator light;
	/// <summary>
	/// connect plays on each of the first eight merges, and success plays once when the last group
	/// is merged.
	/// </summary>
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// coin is a working copy of the saved coins value during the award in Update.
	/// </summary>
	int lno,coin;
}

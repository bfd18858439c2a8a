/*
 * Runs one drag-and-join puzzle level. Update handles one finger at a time: it raycasts, drags the
 * hit piece (or pans the board when the plane is hit), and on release ObjEnded snaps the piece to
 * whole units. About six frames after each released touch, Join calls JoiningFlag. JoiningFlag
 * sets per-piece match flags from the distances and hit colliders that ForJoin79 publishes, and
 * Join reparents each fully matched group under a shared parent and clears that group's static
 * flag. When all eight group flags are false, Join runs the completion sequence once. Update then
 * counts frames until it shows the level-complete animator, and it grants coins whenever
 * soldavik_demo.incr_coin is set.
 */
using UnityEngine;
using Parse;

public class MyTouch79 : MonoBehaviour
{
	/// <summary>
	/// i indexes the last position recorded in pos, with -1 meaning nothing is recorded. w1 limits
	/// the connect sound: count is raised before it is compared, so with w1 = 8 only joins 1 to 7
	/// play it.
	/// </summary>
	int i = -1,w1=8;
	/// <summary>
	/// Holds the distinct positions a piece passes through during one drag while NewRay.flag is
	/// false. ObjEnded steps back through them when NewRay.flag is true.
	/// </summary>
	Vector3[] pos = new Vector3[5000]; 
	/// <summary>
	/// One flag per joinable group; each stays true until Join merges that group. They are static,
	/// so they outlive the scene and Start must reset them.
	/// </summary>
	public static bool ear, bra, ank, cha, rin, wri, nec, loc;
	/// <summary>
	/// Match flags recomputed by JoiningFlag. A group joins only when all of its flags are true,
	/// for example ear needs FrR and FiR, and wri needs FrD, Fs2D and Fa2D.
	/// </summary>
	bool FrR, FiR, Fn2R, Fr4R, Fe2R, FhR, Fi4R, Fk3R, Fe5R, FrD, Fs2D, Fa2D, Fe2D, Fl3D, Fa5D, Fc2D, Fe4D;

	/// <summary>
	/// Index into pos of the position ObjEnded restores; ObjMove keeps it equal to i during a drag.
	/// </summary>
	int j;
	/// <summary>
	/// music guards the completion block in Join, so the success sound, the particles and the save
	/// happen on one call only.
	/// </summary>
	bool music, isdown;
	/// <summary>
	/// scanPos is the piece position when the touch began, offset is the gap between the piece and
	/// the touch in world space, and screenPoint.z is the depth used for every screen-to-world
	/// conversion in the drag.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos,q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared as soon as two fingers are down and set again only when no finger is down, so
	/// lifting one finger of a pinch never starts a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the completion timer. work false stops all touch handling once the
	/// level-complete screen is shown.
	/// </summary>
	public static bool over, work;
	/// <summary>
	/// Counts frames after completion. Since it is never reset, the block at the 180-frame mark
	/// repeats on every later frame.
	/// </summary>
	int timer;
	Animator light ;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames since w was armed.
	/// </summary>
	int	count ,wait;
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;

	int lno;
	int coin;
	/// <summary>
	/// Caches scene objects by name and puts every flag into its starting state. The static group
	/// flags need this reset because their values persist across level loads.
	/// </summary>
	void Start()
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
	
	

		ear =bra =ank =cha =rin =wri =nec =loc =true;

		FrR = FiR = Fn2R = Fr4R = Fe2R = FhR = Fi4R = Fk3R = Fe5R = FrD = Fs2D = Fa2D = Fe2D = Fl3D = Fa5D = Fc2D = Fe4D =false;
		music = true;
		lno = Application.loadedLevel;
	

		print (lno);

	

		// The four end-of-level particle emitters start hidden and inactive; the completion block
		// in Join turns them on.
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
		over=false;
		timer = 0;
		work = true;
	}
	
	void Update()
	{
		// Grants five coins only the first time a level is counted. For example, with LevelCount 3
		// and loaded level 3, 3 <= 3 holds, so coins rise by 5 and LevelCount becomes 4; on a
		// replay of level 3, 4 <= 3 fails and nothing is added. The flag is cleared in both cases.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			
			coin = PlayerPrefs.GetInt("coins");
			
			
			
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// The frame that arms w gives no increment, so wait reaches 6 and Join runs on the sixth
		// frame after the touch ended.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait= 0 ;
			w = false;
		}
		if(over==true)
		{
			timer=timer+1;
		}
		// At 60 frames per second, 180 frames is about three seconds between completion and the
		// level-complete animation.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		int nooftou = Input.touchCount;
		if (nooftou == 0)
			mov = true;

		if (nooftou >= 2)
			mov = false;
	
		// Input is ignored once every group is joined.
		if(ear==false&&rin==false&&bra==false&&cha==false&&ank==false&&wri==false&&nec==false&&loc==false)
		{}
		else if (mov == true&& work==true&&(nooftou == 1)) 
		{
		
			
			// Only the first touch is read; the mov and count checks above allow a single finger
			// only.
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began)
			{
				Ray ray=Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				g = null;
				if (Physics.Raycast (ray, out hit)) {
					g=hit.collider.gameObject;
					// UI and border colliders are excluded by name; hitting them never starts a
					// drag. g and t keep this hit, so the later phases act on it.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" &&g.name!="next" && g.name!="replay"&& g.name!="play")
					{
						// Pieces are dragged through the parent of the hit collider. For the
						// listed UI parents, the position is written back unchanged and no drag
						// state is recorded. Resetting i and j starts a fresh path for the new
						// drag.
						t=g.transform.parent;
						i = j = -1;
						print(t.name);
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" ||t.name=="Hint" || t.name=="ref" || t.name=="loading"){
							t.position=new Vector3(t.position.x,t.position.y, t.position.z);
						} else {
							// Lifts the piece to z -2 while it is held; ObjEnded lowers it to -1
							// on release.
							t.position = new Vector3(t.position.x, t.position.y, -2.0f);
							ObjBegan (t);
						}
					}
					// A hit on the plane pans its parent (the board) rather than moving a piece.
					if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// Moved and Stationary both call ObjMove, so the piece keeps following the finger. A
			// null g means Began hit nothing, and then every later phase does nothing.
			if (touch.phase == TouchPhase.Moved && g != null)
			{	if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" &&g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else {
						t.position = new Vector3(t.position.x, t.position.y, -2.0f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			if(touch.phase==TouchPhase.Stationary && g != null)
			{	if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay"&& g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins"|| t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else {
						t.position = new Vector3(t.position.x, t.position.y, -2.0f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			if(touch.phase==TouchPhase.Ended && g != null)
			{	if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"&& g.name!="next" && g.name!="replay"&& g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins"|| t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else {
						t.position = new Vector3(t.position.x, t.position.y, -2.0f);
						ObjEnded(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjEnded(t);
				}
				// Arms the deferred Join for every ended touch that hit a collider, including taps on UI.
				w=true;
			}
		}
	}
	
	/// <summary>
	/// Stores the offset between the object and the touch so the object keeps its grab point. For
	/// example, with a piece at (2,3) and a touch mapped to (1.5,3.2), offset is (0.5,-0.2), and
	/// the piece does not jump under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		 scanPos = t1.position;
         screenPoint = Camera.main.WorldToScreenPoint(scanPos);
         offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		TempPos = t1.position;
	}


	/// <summary>
	/// Converts the current touch to a world position, keeping the grab offset from ObjBegan. The
	/// board ("GameObject") is clamped to a box that shrinks as camera.orthographicSize grows. For
	/// example, size 12.5 limits x and y to ±3, and size 9.5 limits x to ±4 and y to ±6. In the
	/// 14.4 to 15 band the board stays at the origin. Sizes above 15 or below 8 match no band, so
	/// the board does not move.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 touchPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(touchPoint) + offset;

		if (t1.name == "GameObject")
		{

			 
			
			
			// camera here is the Camera component on this script's own GameObject, and its
			// orthographicSize is what pinch zoom changes.
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if (curPosition.x > 0)
					curPosition.x = 0;
				if (curPosition.x < -0)
					curPosition.x = -0;
				
				if (curPosition.y > 0)
					curPosition.y = 0;
				if (curPosition.y < -0)
					curPosition.y = -0;
				t1.position = curPosition;
				
				
			}
			
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if (curPosition.x > 1)
					curPosition.x = 1;
				if (curPosition.x < -1)
					curPosition.x = -1;
				
				if (curPosition.y > 1)
					curPosition.y = 1;
				if (curPosition.y <- 1)
					curPosition.y = -1;
				t1.position = curPosition;
				
			}
			
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if (curPosition.x > 2)
					curPosition.x = 2;
				if (curPosition.x < -2)
					curPosition.x = -2;
				
				if (curPosition.y > 2)
					curPosition.y = 2;
				if (curPosition.y < -2)
					curPosition.y = -2;
				t1.position = curPosition;
				
			}
			
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				
				if (curPosition.y > 3)
					curPosition.y = 3;
				if (curPosition.y < -3)
					curPosition.y = -3;
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				
				if (curPosition.y > 4)
					curPosition.y = 4;
				if (curPosition.y < -4)
					curPosition.y = -4;
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				
				if (curPosition.y > 5)
					curPosition.y = 5;
				if (curPosition.y < -5)
					curPosition.y = -5;
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				
				if (curPosition.y > 6)
					curPosition.y = 6;
				if (curPosition.y < -6)
					curPosition.y = -6;
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if (curPosition.x > 5)
					curPosition.x = 5;
				if (curPosition.x < -5)
					curPosition.x = -5;
				
				if (curPosition.y > 7)
					curPosition.y = 7;
				if (curPosition.y < -7)
					curPosition.y = -7;
				t1.position = curPosition;
			}
				
		} 
		else
		{		
			
			
			// Pieces follow the finger without limits. The first move always records index 0;
			// later moves record only when the position has changed, so a stationary finger adds
			// no entries.
			t1.position = curPosition;
			if (NewRay.flag == false)
			{
				if (i == -1)
				{
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
				}
                else if (t1.position != TempPos)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                j = i;
            }
			
			

			
			// Refreshes the match flags on every move, so Join sees current values.
			JoiningFlag();
		}
		
	}
	
	
	/// <summary>
	/// Board releases snap to the nearest whole x and y. Mathf.Round sends halves to the even
	/// integer, so 2.5 becomes 2.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float f = Mathf.Round(t1.position.x);
		float g = Mathf.Round(t1.position.y);

		if (t1.name == "GameObject")
		{
			t1.position=new Vector3(f,g, t1.position.z);
			
		}
		if (t1.name != "GameObject")
		{
			// When NewRay.flag is true, the piece returns along its recorded path, at most two
			// entries. For example, j = 4 gives pos[2]. j = 1 steps to pos[0] and then to scanPos,
			// the drag start. j = -1, meaning no moves were recorded, restores TempPos.
			if (NewRay.flag == true)
			{
                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                {
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2.0f);
                }
			}
			else
			{
				// Otherwise the piece is rounded in place, for example (2.4,3.6) becomes (2,4,-2).
				t1.position = new Vector3(f, g, -2.0f);
			}

			if (NewRay.flag == true) {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1.0f);
                    NewRay.doray = false;
                }
                else
                {
    				j--;
                   	t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1.0f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1.0f);

                    if (NewRay.flag == true)
                    {
                        if (j == -1)
                        {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1.0f);
                        }
                        else
                        {
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1.0f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1.0f);
                        }
                    }
                    NewRay.doray = false;
                }
			}
			else
			{
				// t is the field; Update always passes it as t1, so this keeps the rounded x and y
				// and only drops the piece to z -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1.0f);
				NewRay.doray = false;
			}
		}	
	}
	/// <summary>
	/// parent starts as the plane and ends as the parent of the last group joined in this call. On
	/// the completing call, that is the hierarchy moved under mid.
	/// </summary>
	void Join()
	{
			Transform parent=plane;

			JoiningFlag ();
			JoiningFlag ();
			
			// Each group block follows one pattern. It counts the join, plays connect while count
			// < w1, takes the parent of the group's first M transform, and moves the pieces of
			// each H transform under it.
			if(ear==true && FrR&&FiR)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.MrR.parent;
			// GetComponentsInChildren includes the root, so the name check skips the H transform
			// itself. The array is captured first, so DetachChildren cannot hide any descendant,
			// and every descendant ends up directly under parent.
			Transform[] t2 = ForJoin79.HrR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!= ForJoin79.HrR.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!= ForJoin79.HiR.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

				ear=false;
			}
		
			
			if(rin ==true && Fn2R  )
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.Mn2R.parent;
			Transform[] t2 = ForJoin79.Hn2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.Hn2R.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}
					rin = false;
			

			}

			
			if(bra ==true && Fr4R && Fe2R)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.Mr4R.parent;
			Transform[] t2 = ForJoin79.Hr4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.Hr4R.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.He2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!=ForJoin79.He2R.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}
			bra=false;
		}
		
			
			if(cha ==true && FhR && Fi4R)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.MhR.parent;
			Transform[] t2 = ForJoin79.HhR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.HhR.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.Hi4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!=ForJoin79.Hi4R.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}
		
					cha = false;
		}
		
			
			if(ank ==true && Fk3R && Fe5R)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.Mk3R.parent;
			Transform[] t2 = ForJoin79.Hk3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.Hk3R.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.He5R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!=ForJoin79.He5R.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					// This piece shows renderers tagged "RunR" rather than "Run".
					if(m.tag=="RunR")
					{
						m.renderer.enabled=true;
					}
				}
			}

					ank=false;
		}
		
			
			if(wri==true && FrD && Fs2D && Fa2D)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.MrD.parent;
			Transform[] t2 = ForJoin79.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.HrD.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					// This piece shows renderers tagged "RunU" rather than "Run".
					if(m.tag=="RunU")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.Hs2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!=ForJoin79.Hs2D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t4 = ForJoin79.Ha2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t4)
			{
				if(m.name!=ForJoin79.Ha2D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}
				
					wri=false;
		}
		
			
			if(nec==true &&  Fe2D && Fl3D && Fa5D)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.Me2D.parent;
			Transform[] t2 = ForJoin79.He2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.He2D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.Hl3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!=ForJoin79.Hl3D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t4 = ForJoin79.Ha5D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t4)
			{
				if(m.name!=ForJoin79.Ha5D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}
					nec=false;
		}
		
			
			if(loc==true &&  Fc2D && Fe4D)
			{
			count=count+1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent=ForJoin79.Mc2D.parent;
			Transform[] t2 = ForJoin79.Hc2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t2)
			{
				if(m.name!=ForJoin79.Hc2D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}

			Transform[] t3 = ForJoin79.He4D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t3)
			{
				if(m.name!=ForJoin79.He4D.transform.name)
				{
					m.DetachChildren();
					m.parent=parent;
					if(m.tag=="Run")
					{
						m.renderer.enabled=true;
					}
				}
			}
					loc=false;
		}

		// All eight groups are joined. The block disables zoom and the back, hint and coin UI,
		// plays success, and starts the particles and the light. It gathers the pieces under mid,
		// recenters mid and the plane at camera size 12, and sets over to start the timer.
		if(ear==false && bra==false && ank==false && cha==false && rin==false && wri==false && nec==false && loc==false && music==true)
		{
			
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled = false;
			hcoin.renderer.enabled =false;
			rajmudra.renderer.enabled =false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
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

			Transform[] t4 = parent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform m in t4)
			{
				if(m.name!=mid.name)
				{
					m.DetachChildren();
					m.parent=mid;
				}
			}
			

			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno = Application.loadedLevel + 1;
			
			
			// Flags soldavik_demo.dowork only when this level has not yet been counted in
			// LevelCount.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork=true;
			}

			FlurryManager.logEvent ("Level " + lno);
			
			// The totals are read into locals before the query, so the continuation, which
			// ContinueWith may run off Unity's main thread, uses only captured values.
			int coinTotal = PlayerPrefs.GetInt ("coins");
			int hintTotal = PlayerPrefs.GetInt ("total_hint_used_count");
			var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name",ParseUser.CurrentUser.Username);
			// Inside the lambda, t is the query task, not the transform field. It updates the
			// first UserDataTable row whose user_name is the current user's name.
			query.FirstAsync().ContinueWith(t => {
				ParseObject obj = t.Result; 
				
				obj["total_coin_count"] = coinTotal;
				obj["total_hint_used_count"] = hintTotal;
				obj.SaveAsync ();
			});

		}
	}
	
	/// <summary>
	/// Recomputes match flags only for groups not yet joined. A flag is true when ForJoin79's
	/// distance is below 0.6, the hit collider has the expected name, and that collider's position
	/// equals the M transform's: x for the D pieces, y for the R pieces. For example, DrR 0.4 with
	/// collider "r2" and equal y sets FrR, while DrR 0.6 fails because the test is strict. The
	/// comparison is exact float equality, so any fractional difference fails.
	/// </summary>
	void JoiningFlag()
	{
		if(wri==true)
		{
			if(ForJoin79.DrD<0.6f&& ForJoin79.HrD.collider.name=="i3" )
			{
				if(ForJoin79.HrD.collider.transform.position.x==ForJoin79.MrD.position.x)
				{
					FrD=true;
				}
				else
				{
					FrD=false;
				}
			}
			else
			{
				FrD=false;
			}
			
			if(ForJoin79.Ds2D<0.6f && ForJoin79.Hs2D.collider.name=="t" )
			{
				if(ForJoin79.Hs2D.collider.transform.position.x==ForJoin79.Ms2D.position.x)
				{
					Fs2D=true;
				}
				else
				{
					Fs2D=false;
				}
			}
			else
			{
				Fs2D=false;
			}
			
		 if(ForJoin79.Da2D<0.6f && ForJoin79.Ha2D.collider.name=="n4" )
				{
				if(ForJoin79.Ha2D.collider.transform.position.x==ForJoin79.Ma2D.position.x)
				{
					Fa2D=true;
				}
				else
				{
					Fa2D=false;
				}
			}
			else
			{
				Fa2D=false;
			}
		}
		
		if(nec==true)
		{
			if(ForJoin79.De2D<0.6f&& ForJoin79.He2D.collider.name=="c3" )
			{
				if(ForJoin79.He2D.collider.transform.position.x==ForJoin79.Me2D.position.x)
				{
					Fe2D=true;
				}
				else
				{
					Fe2D=false;
				}
			}
			else
			{
				Fe2D=false;
			}
			
		if(ForJoin79.Dl3D<0.6f && ForJoin79.Hl3D.collider.name=="a5" )
				{
				if(ForJoin79.Hl3D.collider.transform.position.x==ForJoin79.Ml3D.position.x)
				{
					Fl3D=true;
				}
				else
				{
					Fl3D=false;
				}
			}
			else
			{
				Fl3D=false;
			}
			
		if(ForJoin79.Da5D<0.6f  && ForJoin79.Ha5D.collider.name=="c4" )
				{
					if(ForJoin79.Ha5D.collider.transform.position.x==ForJoin79.Ma5D.position.x)
					{
						Fa5D=true;
					}
					else
					{
						Fa5D=false;
					}
				}
				else
				{
					Fa5D=false;
				}
		}
		
		if(loc==true)
		{
			if(ForJoin79.Dc2D<0.6f && ForJoin79.Hc2D.collider.name=="k2" )
			{
				if(ForJoin79.Hc2D.collider.transform.position.x==ForJoin79.Mc2D.position.x)
				{
					Fc2D=true;
				}
				else
				{
					Fc2D=false;
				}
			}
			else
			{
				Fc2D=false;
			}
			
			if(ForJoin79.De4D<0.6f && ForJoin79.He4D.collider.name=="t3")
			{
					if(ForJoin79.He4D.collider.transform.position.x==ForJoin79.Me4D.position.x)
					{
						Fe4D=true;
					}
					else
					{
						Fe4D=false;
					}
				}
				else
				{
					Fe4D=false;
				}
		}
		if(ear==true)
		{
			if(ForJoin79.DrR<0.6f &&  ForJoin79.HrR.collider.name=="r2")
			{
				if(ForJoin79.HrR.collider.transform.position.y==ForJoin79.MrR.position.y)
				{
					FrR=true;
				}
				else
				{
					FrR=false;
				}
			}
			else
			{
				FrR=false;
			}
			if(ForJoin79.DiR<0.6f && ForJoin79.HiR.collider.name=="n" )
			{
				if(ForJoin79.HiR.collider.transform.position.y==ForJoin79.MiR.position.y)
				{
					FiR=true;
				}
				else
				{
					FiR=false;
				}
			}
			else
			{
				FiR=false;
			}
		}
		
		if(rin==true)
			
		{

			if(ForJoin79.Dn2R<0.6f && ForJoin79.Hn2R.collider.name=="g1" )
			{
				if(ForJoin79.Hn2R.collider.transform.position.y==ForJoin79.Mn2R.position.y)
				{
					Fn2R=true;		}
				else
				{
					Fn2R=false;
				}
			}
			else
			{
				Fn2R=false;
			}
		}
		
		if(bra==true)
		{
			if(ForJoin79.Dr4R<0.6f && ForJoin79.Hr4R.collider.name=="a3" )
			{
				if(ForJoin79.Hr4R.collider.transform.position.y==ForJoin79.Mr4R.position.y)
				{
					Fr4R=true;
				}
				else
				{
					Fr4R=false;
				}
			}
			else
			{
				Fr4R=false;
			}
			if(ForJoin79.De2R<0.6f &&  ForJoin79.He2R.collider.name=="l")
			{
				if(ForJoin79.He2R.collider.transform.position.y==ForJoin79.Me2R.position.y)
				{
					Fe2R=true;
				}
				else
				{
					Fe2R=false;
				}
			}
			else
			{
				Fe2R=false;
			}
		}
		
		if(cha==true)
		{
			
			if(ForJoin79.DhR<0.6f && ForJoin79.HhR.collider.name=="a4" )
			{
				if(ForJoin79.HhR.collider.transform.position.y==ForJoin79.MhR.position.y)
				{
					FhR=true;
				}
				else
				{
					FhR=false;
				}
			}
			else
			{
				FhR=false;
			}
			if(ForJoin79.Di4R<0.6f && ForJoin79.Hi4R.collider.name=="n3" )
			{
				if(ForJoin79.Hi4R.collider.transform.position.y==ForJoin79.Mi4R.position.y)
				{
					Fi4R=true;
				}
				else
				{
					Fi4R=false;
				}
			}
			else
			{
				Fi4R=false;
			}
		}
		
		if(ank==true)
		{	if(ForJoin79.Dk3R<0.6f && ForJoin79.Hk3R.collider.name=="l4")
			{
				if(ForJoin79.Hk3R.collider.transform.position.y==ForJoin79.Mk3R.position.y)
				{
					Fk3R=true;
				}
				else
				{
					Fk3R=false;
				}
			}
			else
			{
				Fk3R=false;
			}
			if(ForJoin79.De5R<0.6f  && ForJoin79.He5R.collider.name=="t3")
			{
				if(ForJoin79.He5R.collider.transform.position.y==ForJoin79.Me5R.position.y)
				{
					Fe5R=true;
				}
				else
				{
					Fe5R=false;
				}
			}
			else
			{
				Fe5R=false;
			}
		}
		
	}
}

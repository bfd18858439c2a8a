/*
 * Runs one puzzle level in which pieces are dragged with a single touch until they join into
 * words. Update routes each touch phase to ObjBegan, ObjMove or ObjEnded, which drag a piece's
 * parent or pan the board and snap positions to whole units on release. A few frames after
 * release, Update calls Join. Join refreshes the per-piece flags through JoiningFlag, which reads
 * ForJoin8's distances and transforms, and merges every group whose pieces all line up. When all
 * six groups are merged, it plays the finish sequence and stores coin and hint totals both locally
 * and through Parse.
 */
using UnityEngine;
using System.Linq;
using Parse;

public class MyTouch8 : MonoBehaviour
{
	/// <summary>
	/// One flag per word group: true while the group still waits to be joined, false once Join has
	/// merged it; other classes can read these because they are static.
	/// </summary>
	public static bool enc, jou, refe, dic, mag, nov;
	
	/// <summary>
	/// Per-piece alignment flags, rewritten by JoiningFlag while their group is pending; Join
	/// merges a group only when every flag in it is true.
	/// </summary>
	bool FnR, FlR, FoR, Fd1R, FuR, Fn4R, Fl1R, Fe1D, Fe3D, FvD, FtD, FaD, Fa1D, Fa3D, Fi4D;
	
	/// <summary>
	/// Index of the last entry written to pos; -1 means nothing has been recorded for the current
	/// drag.
	/// </summary>
	private int i = -1;		
	/// <summary>
	/// Join plays the connect sound only while count is below this value, so with six groups the
	/// sixth merge (count 6) is silent and the success clip plays instead.
	/// </summary>
	private int w1 = 6;
	/// <summary>
	/// Index in pos that ObjEnded falls back to when NewRay.flag is set; ObjMove keeps it equal to
	/// i.
	/// </summary>
	private int j;	
	
	/// <summary>
	/// Guard so the completion block in Join runs once, even though Join can be called again later.
	/// </summary>
	bool music;
	bool isdown = false; 	
	
	/// <summary>
	/// scanPos is where the dragged object sat when the touch began; offset keeps the grab point
	/// under the finger; TempPos is the last recorded drag position.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos;
	/// <summary>
	/// Trail of distinct positions a piece passes through while NewRay.flag is false, filled from
	/// index 0 on each drag.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	
	private Vector3 q;
	Vector3 Border;
	float l;
	
	Transform t;
	
	/// <summary>
	/// Dragging is allowed only while this is true. It turns false as soon as two or more fingers
	/// are down and turns true again only when no fingers are touching, so a finger left over from
	/// a pinch cannot start a drag.
	/// </summary>
	bool mov;	
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the level-complete countdown in Update; work gates all touch handling and is
	/// cleared when that countdown ends.
	/// </summary>
	public static bool over, work;
	/// <summary>
	/// Frames counted since over was set.
	/// </summary>
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	/// <summary>
	/// wait counts frames after a touch ends while w is set; Update calls Join when it passes 5.
	/// </summary>
	int wait;
	bool w;
	
	
	public AudioClip connect;
	public AudioClip success;
	
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	
	int lno;
	int coin;
	
	/// <summary>
	/// Looks up the scene objects by name, so each name must exist in the scene or the following
	/// GetComponent calls fail. It then resets the level state: all groups pending and all piece
	/// flags false.
	/// </summary>
	void Start()
	{
		
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		enc = jou = refe = dic = mag = nov = true;
		
		FnR = FlR = FoR = Fd1R = FuR = Fn4R = Fl1R = Fe1D = Fe3D = FvD = FtD = FaD = Fa1D = Fa3D = Fi4D = false;
		
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		
		// The four end-of-level particle effects stay hidden and inactive until Join completes the
		// level.
		p.enabled=false;	p.renderer.enabled=false;
		p1.enabled=false;	p1.renderer.enabled=false;
		p2.enabled=false;	p2.renderer.enabled=false;
		p3.enabled=false;	p3.renderer.enabled=false;
		
		count = 0;
		mov = true;
		
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	
	/// <summary>
	/// Drives everything frame by frame. In order, it handles the coin award, the delayed Join, the
	/// completion countdown, and then single-touch dragging.
	/// </summary>
	void Update()
	{
		// Coin award runs once per set of soldavik_demo.incr_coin and is skipped when the stored
		// LevelCount is already past this level, so replaying a finished level grants nothing.
		// Example: on level 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4.
		if(soldavik_demo.incr_coin == true)
		{
			levelno = Application.loadedLevel + 1;
			
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			
			soldavik_demo.incr_coin = false;
		}
	
		// Example: the frame a touch ends sets w after this check, so wait is 1 on the next frame,
		// and Join runs on the sixth frame after release, when wait reaches 6.
		if(w == true)
		{
			wait++;
		}
		if(wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}
		
		// After completion, this counts frames. On the 181st frame the LevelComplete panel is
		// animated in and touch input is shut off. timer is not reset, so the block below keeps
		// running on every later frame.
		if(over==true) 
		{
		timer++;
		}
		
		if(timer>180) 
		{
		over = false;
		work = false;
		level.GetComponent<Animator>().SetBool("on",true);
		onhit.isadd=true;
		}
		
		int num_touch = Input.touchCount ;
		
		if(num_touch == 0)	mov = true;
		if(num_touch >=2)	mov = false;
		
		// Once every group is joined, touches are ignored. The coin, Join and timer logic above
		// still run.
		if(enc == false && jou == false && refe == false && dic == false && mag == false &&  nov == false)	return;
		
		if(mov && work && num_touch==1)
		{
			Touch touch=Input.GetTouch(0);		
			
			if(touch.phase==TouchPhase.Began)
			{
				Ray r=Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				g=null;
				if(Physics.Raycast(r,out hit))
				{
					
					g=hit.collider.gameObject;
					
					// A hit on any of these named objects starts no drag. Any other hit drags the
					// parent of the collider, not the collider itself.
					if(g.name!="Plane" && g.name!="L"  && g.name!="B" && g.name!="U" && g.name!="R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")			
					{
						t=g.transform.parent;
						
						// A new drag starts with an empty position trail.
						i = -1;
						j = -1;
						
						print(t.name);
						
						// Parents that are UI panels are assigned their own position, which leaves
						// them where they are, and they are not dragged.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							// A dragged piece is lifted to z = -2 while held. ObjEnded sets it
							// back to -1 when the touch is released.
							t.position = new Vector3(t.position.x,t.position.y,-2f);
							ObjBegan(t);
						}
					}
					
					// A hit on Plane drags its parent. If that parent is named GameObject, ObjMove
					// pans it within zoom-dependent limits.
					if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// Moved and Stationary reuse g and t from Began; a touch whose Began ray hit nothing
			// leaves g null and is skipped.
			if(g!=null && touch.phase==TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L"  && g.name!="B" && g.name!="U" && g.name!="R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")			
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			if(g!=null && touch.phase==TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L"  && g.name!="B" && g.name!="U" && g.name!="R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")			
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			if(g!=null && touch.phase==TouchPhase.Ended)
			{
				if(g.name!="Plane" && g.name!="L"  && g.name!="B" && g.name!="U" && g.name!="R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")			
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjEnded(t);
					}
				}
				
				if(g.name=="Plane")
				{
					ObjEnded(t);
				}
				// Schedules Join once the release snapping has settled; see the wait counter
				// above.
				w = true;
			}
		}
	}
		
	/// <summary>
	/// Records the starting position and the offset between the object and the touch. ObjMove
	/// relies on both, so it must run on Began before any Moved frame.
	/// </summary>
	void ObjBegan(Transform t1)
	{
			scanPos = t1.position;
			screenPoint= Camera.main.WorldToScreenPoint(scanPos);
			// The touch is projected at the object's own screen depth, so the offset is purely
			// positional. Example: a piece at (2,1) touched at world point (2.3,0.8) gives an
			// offset of (-0.3,0.2).
			offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
			
			TempPos=t1.position;
	}
	
	/// <summary>
	/// Places the held object under the finger, keeping the grab offset. The board is clamped
	/// according to zoom; a piece moves freely and its path is recorded.
	/// </summary>
	void ObjMove(Transform t1)
	{
			Vector3 Mouse_screenPoint=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
			Vector3 curpos=Camera.main.ScreenToWorldPoint(Mouse_screenPoint)+offset;
			
			// The board's x and y limits shrink as the orthographic size grows. If the size is
			// outside 8..15, no branch matches and the board does not move.
			if(t1.name=="GameObject")
			{
				// Example: at size 12.5 the limit band is ±3, so a target of (4.2,-1) is clamped
				// to (3,-1). At size 14.7 the board is pinned to (0,0).
				if(camera.orthographicSize>14.4f && camera.orthographicSize<=15)
				{
					if(curpos.x>0)		curpos.x=0;
					if(curpos.x<-0)		curpos.x=-0;
					if(curpos.y>0)		curpos.y=0;
					if(curpos.y<-0)		curpos.y=-0;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f)
				{
					if(curpos.x>1)		curpos.x=1;
					if(curpos.x<-1)		curpos.x=-1;
					if(curpos.y>1)		curpos.y=1;
					if(curpos.y<-1)		curpos.y=-1;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
				{
					if(curpos.x>2)		curpos.x=2;
					if(curpos.x<-2)		curpos.x=-2;
					if(curpos.y>2)		curpos.y=2;
					if(curpos.y<-2)		curpos.y=-2;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=12f && camera.orthographicSize<13f)
				{
					if(curpos.x>3)		curpos.x=3;
					if(curpos.x<-3)		curpos.x=-3;
					if(curpos.y>3)		curpos.y=3;
					if(curpos.y<-3)		curpos.y=-3;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=11f && camera.orthographicSize<12f)
				{
					if(curpos.x>3)		curpos.x=3;
					if(curpos.x<-3)		curpos.x=-3;
					if(curpos.y>4)		curpos.y=4;
					if(curpos.y<-4)		curpos.y=-4;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=10f && camera.orthographicSize<11f)
				{
					if(curpos.x>4)		curpos.x=4;
					if(curpos.x<-4)		curpos.x=-4;
					if(curpos.y>5)		curpos.y=5;
					if(curpos.y<-5)		curpos.y=-5;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=9f && camera.orthographicSize<10f)
				{
					if(curpos.x>4)		curpos.x=4;
					if(curpos.x<-4)		curpos.x=-4;
					if(curpos.y>6)		curpos.y=6;
					if(curpos.y<-6)		curpos.y=-6;
					
					t1.position=curpos;
				}
				
				else if(camera.orthographicSize>=8f && camera.orthographicSize<9f)
				{
					if(curpos.x>5)		curpos.x = 5;
					if(curpos.x<-5)		curpos.x = -5;
					if(curpos.y>7)		curpos.y = 7;
					if(curpos.y<-7)		curpos.y = -7;
					
					t1.position=curpos;
				}
			}
			
			else
			{
				// Pieces follow the finger without limits.
				t1.position=curpos;	
				
				// Positions are recorded only while NewRay.flag is false, and only when they
				// differ from the last one, so holding still adds no entries.
				if(!NewRay.flag)
					{
					if(i == -1)
					{
						i++;
						TempPos=t1.position;
						pos[i] = TempPos;
					}
					
					else if(t1.position != TempPos)
					{	
						i++;
						TempPos=t1.position;
						pos[i] = TempPos;
					}
					
					j = i;
				}
					
					// Alignment flags are refreshed on every drag frame, not only when Join runs.
					JoiningFlag();
			}
	}
	
	/// <summary>
	/// Settles the object on release. The board snaps to whole units. A piece snaps and is lowered
	/// to z = -1; when NewRay.flag is set, it is pushed back along its recorded trail instead.
	/// </summary>
	void ObjEnded(Transform t1)
	{
			float snapX=Mathf.Round(t1.position.x);
			float snapY=Mathf.Round(t1.position.y);
			
			// Rounding keeps positions on whole units, which the exact == comparisons in
			// JoiningFlag test against.
			if(t1.name=="GameObject")
			{
				t1.position=new Vector3(snapX,snapY,t1.position.z);
			}
			
			else 
			{
				// If nothing was recorded (j == -1), the piece returns to TempPos; otherwise it
				// goes to the rounded last recorded position.
				if(NewRay.flag)
				{
					if(j==-1)
					{
						t1.position=TempPos;
					}
					else
					{
						t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
					}
				}
				
				else
				{
					t1.position=new Vector3(snapX,snapY,-2f);
				}
				
				// This second pass lowers the piece to z = -1 and clears NewRay.doray on every
				// path.
				if(NewRay.flag)
				{
					if(j == -1)
					{
						t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
						NewRay.doray = false;
					}
					else
					{
						// While NewRay.flag stays set, the piece steps back two trail entries.
						// Example: j = 3 ends at rounded pos[1]. j = 1 steps to pos[0] and then to
						// -1, which places the piece at scanPos, its drag start.
						j--;
						t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						
						if(NewRay.flag)
						{
							if(j == -1)
							{
								t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
							}
							else
							{
								j--;
								t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
							}
						}
						NewRay.doray = false;
					}
				}
				else
				{
					// Without the flag, the snapped x and y stay; only the depth changes.
					t1.position = new Vector3(t1.position.x,t.position.y,-1f);
					NewRay.doray = false;
				}
			}
	}
	
	/// <summary>
	/// Merges every pending group whose flags are all true. It moves each piece's descendants under
	/// the parent of that group's M transform, reveals the tagged renderers, and clears the group
	/// flag so the group never merges twice. It then runs the completion sequence once, when no
	/// group is left.
	/// </summary>
	private void Join()
	{
		// mother stays the plane if no group merges in this call; otherwise it ends as the parent
		// used by the last group merged.
		Transform mother = plane; 
		
		// Flags are recomputed from ForJoin8's current values before any group is tested.
		JoiningFlag();
		JoiningFlag();
		
		if(enc == true && FnR==true && FlR==true && FoR==true && Fd1R==true)
		{
			count++;
			// count rises once per merged group, giving 1 through 6 across the level.
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			mother=ForJoin8.MnR.parent;
				
			// GetComponentsInChildren returns the root as well, so the name check skips the root
			// (and anything sharing its name). Only the descendants are re-parented, after their
			// own children are detached.
			Transform[] childrn = ForJoin8.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HnR.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						// Only children with the tag checked here are made visible. The tag
						// differs by group: RunD in one group, RunU and RunL in another.
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.HlR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HlR.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HoR.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.Hd1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.Hd1R.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			// Clearing the group flag also makes JoiningFlag stop updating this group's piece
			// flags.
			enc = false;
		}
		
		if(jou == true && FuR==true && Fn4R==true && Fl1R==true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			mother=ForJoin8.MuR.parent;
				
			Transform[] childrn = ForJoin8.HuR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HuR.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.Hn4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.Hn4R.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.Hl1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.Hl1R.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "RunD")
							child.renderer.enabled = true;
					}
			}
			jou = false;
		}
		
		if(refe == true && Fe1D==true && Fe3D==true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			mother=ForJoin8.Me1D.parent;
				
			Transform[] childrn = ForJoin8.He1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.He1D.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.He3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.He3D.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			refe = false;
		}
		
		if(dic == true && FtD==true && FaD==true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			mother=ForJoin8.MtD.parent;
				
			Transform[] childrn = ForJoin8.HtD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HtD.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "RunU")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.HaD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HaD.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "RunL")
							child.renderer.enabled = true;
					}
			}
			
			dic = false;
		}
		
		if(mag == true && Fa1D==true && Fa3D==true && Fi4D==true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			mother=ForJoin8.Ma1D.parent;
				
			Transform[] childrn = ForJoin8.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.Ha1D.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.Ha3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.Ha3D.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			childrn = ForJoin8.Hi4D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.Hi4D.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			mag = false;
		}
		
		if(nov == true && FvD==true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			mother=ForJoin8.MvD.parent;
				
			Transform[] childrn = ForJoin8.HvD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in childrn)
			{
					if(child.name!=ForJoin8.HvD.transform.name)
					{
						child.DetachChildren();
						child.parent=mother;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
			}
			
			nov = false;
		}
		
		// Runs when the last group is merged. The music flag stops it from running again.
		if(enc == false && jou == false && refe ==false && dic == false && mag==false && nov==false && music==true)
		{
				pinch=GetComponent<PinchZoom>();
				pinch.enabled=false;
				
				// mother2 is the parent used by the last group merged in this call, or the plane
				// if none merged.
				Transform mother2 = mother.transform;
				
				music = false;
				back.renderer.enabled=false;
				back.collider.enabled=false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled = false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
				
				BackClick play = gameObject.GetComponent<BackClick>();
				play.enabled = false;
				
				audio.clip = success;
				audio.Play();
				
				//Particle
				p.enabled=true;	p.renderer.enabled=true;
				p1.enabled=true;p1.renderer.enabled=true;
				p2.enabled=true;p2.renderer.enabled=true;
				p3.enabled=true;p3.renderer.enabled=true;
				
				// Every descendant except those named like mid is moved under mid, so the whole
				// assembled set can be centred as one.
				Transform[] childrn = mother2.GetComponentsInChildren<Transform>();
					foreach(Transform child in childrn)
					{
						if(child.name!=mid.name)
						{
							child.DetachChildren();
							child.parent=mid;
						}
					}
				
				// The view is reset to a fixed zoom of 12, with mid and the plane centred at the
				// origin.
				mid.position = new Vector3(0,0,mid.position.z);
				camera.orthographicSize = 12f;
				plane.position = new Vector3(0,0,plane.position.z);
				
				light.SetBool("on",true);
				// Starts the 180-frame countdown in Update before the LevelComplete panel appears.
				over=true;
				
			    levelno = Application.loadedLevel + 1;
				
				// soldavik_demo.dowork is only set on first completion; the coin award in Update also
				// checks the same LevelCount condition.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				soldavik_demo.dowork = true;
			
				FlurryManager.logEvent ("Level " + lno);
		
				// Finds the Parse row whose user_name matches the logged-in user. If
				// ParseUser.CurrentUser is null, the query cannot be built.
				var userQuery = from row in ParseObject.GetQuery("UserDataTable")
						where row.Get<string>("user_name") == ParseUser.CurrentUser.Username
						select row;
						
					// Both totals are read from PlayerPrefs before the asynchronous query starts;
					// the continuation uses these captured copies. The save is not awaited, and
					// its result is not checked.
					int totalCoins = PlayerPrefs.GetInt("coins");
					int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
					userQuery.FirstAsync().ContinueWith(t =>
					{		
									ParseObject table_data = t.Result;
									
									table_data["total_coin_count"] = totalCoins;
									table_data["total_hint_used_count"] = totalHints;
									
									table_data.SaveAsync();
					});
		}
	}
	
	
	/// <summary>
	/// Recomputes the piece flags of each pending group. A flag is true only when three conditions
	/// hold: ForJoin8's distance for that piece is under 0.6, the piece's collider has the expected
	/// name, and one coordinate exactly equals that of its M transform. Flags of groups already
	/// merged keep their last value.
	/// </summary>
	void JoiningFlag()
	{
		if(refe == true)
		{
			// Groups whose flags end in D compare x coordinates. Example: De1D = 0.4, collider
			// named r1, and x 3 versus 3 make Fe1D true; x 3 versus 2 makes it false.
			if(ForJoin8.De1D < 0.6f && ForJoin8.He1D.collider.name=="r1")
			{
				if(ForJoin8.He1D.collider.transform.position.x == ForJoin8.Me1D.position.x)
				{
					Fe1D = true;
				}
				else
				{
					Fe1D = false;
				}
			}
			else
			{
				Fe1D = false;
			}
			if(ForJoin8.De3D < 0.6f && ForJoin8.He3D.collider.name=="n2")
			{
				if(ForJoin8.He3D.collider.transform.position.x == ForJoin8.Me3D.position.x)
				{
					Fe3D = true;
				}
				else
				{
					Fe3D = false;
				}
			}
			else
			{
				Fe3D = false;
			}
			
		}
		
		if(dic == true)
		{
			if(ForJoin8.DtD < 0.6f && ForJoin8.HtD.collider.name=="i1")
			{
				if(ForJoin8.HtD.collider.transform.position.x == ForJoin8.MtD.position.x)
				{
					FtD = true;
				}
				else
				{
					FtD = false;
				}
			}
			else
			{
				FtD = false;
			}
			if(ForJoin8.DaD < 0.6f && ForJoin8.HaD.collider.name=="r2")
			{
				if(ForJoin8.HaD.collider.transform.position.x == ForJoin8.MaD.position.x)
				{
					FaD = true;
				}
				else
				{
					FaD = false;
				}
			}
			else
			{
				FaD = false;
			}
		}
		
		if(mag == true)
		{
			if(ForJoin8.Da1D < 0.6f && ForJoin8.Ha1D.collider.name=="g")
			{
				if(ForJoin8.Ha1D.collider.transform.position.x == ForJoin8.Ma1D.position.x)
				{
					Fa1D = true;
				}
				else
				{
					Fa1D = false;
				}
			}
			else
			{
				Fa1D = false;
			}
			if(ForJoin8.Da3D < 0.6f && ForJoin8.Ha3D.collider.name=="z")
			{
				if(ForJoin8.Ha3D.collider.transform.position.x == ForJoin8.Ma3D.position.x)
				{
					Fa3D = true;
				}
				else
				{
					Fa3D = false;
				}
			}
			else
			{
				Fa3D = false;
			}
			if(ForJoin8.Di4D < 0.6f && ForJoin8.Hi4D.collider.name=="n5")
			{
				if(ForJoin8.Hi4D.collider.transform.position.x == ForJoin8.Mi4D.position.x)
				{
					Fi4D = true;
				}
				else
				{
					Fi4D = false;
				}
			}
			else
			{
				Fi4D = false;
			}
		}
		
		if(nov == true)
		{
			if(ForJoin8.DvD < 0.6f && ForJoin8.HvD.collider.name=="e5")
			{
				if(ForJoin8.HvD.collider.transform.position.x == ForJoin8.MvD.position.x)
				{
					FvD = true;
				}
				else
				{
					FvD = false;
				}
			}
			else
			{
				FvD = false;
			}
		}
		
		// Groups whose flags end in R compare y coordinates instead of x; the distance and
		// collider-name rules are the same.
		if(enc == true)
		{
			if(ForJoin8.DnR < 0.6f && ForJoin8.HnR.collider.name=="c")
			{
				if(ForJoin8.HnR.collider.transform.position.y == ForJoin8.MnR.position.y)
				{
					FnR = true;
				}
				else
				{
					FnR = false;
				}
			}
			else
			{
				FnR = false;
			}
			if(ForJoin8.DlR < 0.6f && ForJoin8.HlR.collider.name=="o")
			{
				if(ForJoin8.HlR.collider.transform.position.y == ForJoin8.MlR.position.y)
				{
					FlR = true;
				}
				else
				{
					FlR = false;
				}
			}
			else
			{
				FlR = false;
			}
			if(ForJoin8.DoR < 0.6f && ForJoin8.HoR.collider.name=="p")
			{
				if(ForJoin8.HoR.collider.transform.position.y == ForJoin8.MoR.position.y)
				{
					FoR = true;
				}
				else
				{
					FoR = false;
				}
			}
			else
			{
				FoR = false;
			}
			if(ForJoin8.Dd1R < 0.6f && ForJoin8.Hd1R.collider.name=="i2")
			{
				if(ForJoin8.Hd1R.collider.transform.position.y == ForJoin8.Md1R.position.y)
				{
					Fd1R = true;
				}
				else
				{
					Fd1R = false;
				}
			}
			else
			{
				Fd1R = false;
			}
		}
		
		if(jou == true)
		{
			if(ForJoin8.DuR < 0.6f && ForJoin8.HuR.collider.name=="r2")
			{
				if(ForJoin8.HuR.collider.transform.position.y == ForJoin8.MuR.position.y)
				{
					FuR = true;
				}
				else
				{
					FuR = false;
				}
			}
			else
			{
				FuR = false;
			}
			if(ForJoin8.Dn4R < 0.6f && ForJoin8.Hn4R.collider.name=="a2")
			{
				if(ForJoin8.Hn4R.collider.transform.position.y == ForJoin8.Mn4R.position.y)
				{
					Fn4R = true;
				}
				else
				{
					Fn4R = false;
				}
			}
			else
			{
				Fn4R = false;
			}
			if(ForJoin8.Dl1R < 0.6f && ForJoin8.Hl1R.collider.name=="i3")
			{
				if(ForJoin8.Hl1R.collider.transform.position.y == ForJoin8.Ml1R.position.y)
				{
					Fl1R = true;
				}
				else
				{
					Fl1R = false;
				}
			}
			else
			{
				Fl1R = false;
			}
		}
	}
	
}

/*
 * Lets one finger drag scene objects or pan the board, snaps them to whole-number positions on
 * release, and merges groups of objects once they line up. Update sends each touch phase to
 * ObjBegan, ObjMove and ObjEnded, and six frames after a release it calls Join. Join refreshes the
 * per-object flags through JoiningFlag and re-parents each finished group. Positions and distances
 * come from static fields on ForJoin22, and when NewRay.flag is raised a dropped object is sent
 * back along the history kept in pos. Once all eight group flags are cleared it plays the win
 * effects, writes coin and hint totals to the current user's Parse row, and shows the
 * level-complete panel 181 frames later.
 */
using UnityEngine;
using Parse;
public class MyTouch22 : MonoBehaviour 
{
	/// <summary>
	/// Each of these eight group flags starts true and is cleared by Join when its group merges;
	/// input is handled only while at least one is still true, and all false triggers completion.
	/// </summary>
	public static bool boo;//1
	public static bool jpe;//2
	public static bool jav;//3
	public static bool rea;//4
	public static bool web;//5
	public static bool java;//6
	public static bool url;//7
	public static bool lin;//8
	/// <summary>
	/// Per-object alignment flags rebuilt by JoiningFlag: the ones ending in R need a matching y
	/// coordinate, the ones ending in D a matching x coordinate.
	/// </summary>
	private bool FoR=false,FkR=false,FaR=false,FpR=false,Fv1R=false,Fs1R=false,Fr1R=false,Fe3R=false,Fl1R=false,FuR=false;
	private bool FeD=false,FbD=false,Fe1D=false,Fv2D=false,FvD=false,FuD=false,Fi1D=false;
	/// <summary>
	/// i is the index of the last entry written to pos during a drag, -1 when none; j is the cursor
	/// ObjEnded steps back from.
	/// </summary>
	private int i = -1, j;
	/// <summary>
	/// Position history of the current drag, refilled from index 0 at every touch Began.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// music guards the completion block in Join so it runs at most once per scene.
	/// </summary>
	private bool music = true, isdown;
	/// <summary>
	/// scanPos is the object's position at touch Began and the fallback once the history is used
	/// up; offset keeps the grab point under the finger; screenPoint.z gives the depth for
	/// screen-to-world conversion.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint,TempPos,q,Border;
	private float l;
	private Transform t;
	/// <summary>
	/// False from the moment two or more touches are down until every touch lifts, so a pinch never
	/// turns into a drag.
	/// </summary>
	private bool mov=true;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level;
	private Transform plane;
	PinchZoom pinch;
	GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame count in timer; work false stops all touch handling.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far; the connect sound plays only while it is below w1.
	/// </summary>
	int count=0;
	
	int w1=8;
	/// <summary>
	/// After a touch ends, w is raised and wait counts frames until Join runs.
	/// </summary>
	int wait=0;
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	
	/// <summary>
	/// Objects that are hidden and made untouchable once the level is complete.
	/// </summary>
	GameObject back,hcoin,bulb,rajmudra;
	
	/// <summary>
	/// lno holds the loaded scene index and is used in the Flurry event name.
	/// </summary>
	int lno,coin;
	// Use this for initialization
	void Start ()
	{
		// Everything here is looked up by object name, so renaming a scene object breaks the
		// lookup.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Static fields keep their values across scene loads, so the group flags are set back to
		// true on every Start.
		boo=jpe=jav=rea=web=java=url=lin=true;
		FoR=FkR=FaR=FpR=Fv1R=Fs1R=Fr1R=Fe3R=Fl1R=FuR=FeD=FbD=Fe1D=Fv2D=FvD=FuD=Fi1D=false;
		music=true;
		
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level particle emitters stay off and hidden until Join finishes the
		// level.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The coin reward runs once, when another script raises soldavik_demo.incr_coin. It is paid
		// only if this level has not been passed before. Example: on level 3 with LevelCount 3,
		// coins rise by 5 and LevelCount becomes 4, so a replay of level 3 pays nothing.
		if(soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin=coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// w is set when a touch ends, and wait then counts one per frame; Join runs on the sixth
		// frame after the release, when wait reaches 6.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		
		// Once completion sets over, timer counts frames; after 180 of them input is switched off
		// and the LevelComplete panel's animator is turned on.
		if(over)
		{
			timer++;
		}
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		// With no touches down dragging is allowed again; two or more touches block it until then.
		if(Input.touchCount==0)
		{
			mov=true;
		}
		
		if(Input.touchCount>=2)
		{
			mov=false;
		}
		if(boo||jpe||jav||rea||web||java||url||lin)
		{
			
			if(mov)
			{
				if(Input.touchCount==1)
				{
					if(work)
					{
						
						// Only the first touch is read, and each phase below reuses g and t from
						// the most recent Began.
						Touch touch=Input.GetTouch(0);
						if(touch.phase==TouchPhase.Began)
						{
							Ray ray= Camera.main.ScreenPointToRay(touch.position);
							RaycastHit hit1;
							// g is cleared on each Began, so a touch that hits nothing leaves the
							// later phases inert through their g != null checks.
							g=null;
							if(Physics.Raycast (ray,out hit1))
							{
								
								g=hit1.collider.gameObject;
								// Hits on "Plane" are handled separately below, and hits on the
								// other listed names never start a drag.
								if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay" &&g.name!="play")
								{
									// The object dragged is the parent of the collider that was
									// hit, not the collider itself.
									t= g.transform.parent;
									i = -1;
									j=-1;
									print(t.name);
									// Objects whose parent is one of these panels stay where they
									// are and are not dragged.
									if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
									{
										t.position=new Vector3(t.position.x,t.position.y,t.position.z);
									}
									else
									{
										// A dragged object is lifted to z = -2 while held;
										// ObjEnded puts it down at z = -1.
										t.position=new Vector3(t.position.x,t.position.y,-2);
										ObjBegan(t);
									}
									
								}
								// Touching "Plane" drags its parent, which ObjMove treats as the
								// board when that parent is named "GameObject".
								if(g.name=="Plane")
								{
									t= g.transform.parent;
									ObjBegan(t);
								}
								
							}
						}
						// Moved and Stationary both call ObjMove, so a held finger keeps
						// re-applying the offset and re-checking joins.
						if(g!=null && touch.phase==TouchPhase.Moved)
						{
							if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay" &&g.name!="play")
							{
								
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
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
							if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay" &&g.name!="play")
							{
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjMove(t);
								}
							}
							if(g.name=="Plane")
							{
								ObjMove(t);
							}
						}
						if (g != null && touch.phase == TouchPhase.Ended) 
						{
							if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay" &&g.name!="play")
							{
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjEnded(t);
								}
							}
							if(g.name=="Plane")
							{
								ObjEnded(t);
							}
							// Join is scheduled for every release with a hit, even when nothing
							// was dragged.
							w=true;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Records where the object starts and the world-space offset from the touch to it. Example:
	/// object at (3, 2) and touch mapping to (2.5, 2) gives offset (0.5, 0), so the object does not
	/// jump under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// The touch is converted at the object's own screen depth, so the offset has no depth
		// error.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos=t1.position;
	}
	/// <summary>
	/// Moves the held object to the touch point plus the stored offset. The board is clamped by
	/// zoom level, and any other object is moved freely and its path is recorded.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 cursorPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
		// Board panning limits depend on this object's orthographic camera size. Example: size
		// 12.5 falls in the 12 to 13 band and clamps x and y to ±3; size 11.5 clamps x to ±3 and y
		// to ±4. Above 14.4 up to 15 the board is pinned at 0, and outside 8 to 15 no band
		// matches, so the board does not move.
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15.0f)
			{
				if(cursorPosition.x>0)
				{
					cursorPosition.x=0;
				}
				if(cursorPosition.x<-0)
				{
					cursorPosition.x=-0;
				}
				if(cursorPosition.y>0)
				{
					cursorPosition.y=0;
				}
				if(cursorPosition.y<-0)
				{
					cursorPosition.y=-0;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(cursorPosition.x>1)
				{
					cursorPosition.x=1;
				}
				if(cursorPosition.x<-1)
				{
					cursorPosition.x=-1;
				}
				if(cursorPosition.y>1)
				{
					cursorPosition.y=1;
				}
				if(cursorPosition.y<-1)
				{
					cursorPosition.y=-1;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(cursorPosition.x>2)
				{
					cursorPosition.x=2;
				}
				if(cursorPosition.x<-2)
				{
					cursorPosition.x=-2;
				}
				if(cursorPosition.y>2)
				{
					cursorPosition.y=2;
				}
				if(cursorPosition.y<-2)
				{
					cursorPosition.y=-2;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(cursorPosition.x>3)
				{
					cursorPosition.x=3;
				}
				if(cursorPosition.x<-3)
				{
					cursorPosition.x=-3;
				}
				if(cursorPosition.y>3)
				{
					cursorPosition.y=3;
				}
				if(cursorPosition.y<-3)
				{
					cursorPosition.y=-3;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(cursorPosition.x>3)
				{
					cursorPosition.x=3;
				}
				if(cursorPosition.x<-3)
				{
					cursorPosition.x=-3;
				}
				if(cursorPosition.y>4)
				{
					cursorPosition.y=4;
				}
				if(cursorPosition.y<-4)
				{
					cursorPosition.y=-4;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(cursorPosition.x>4)
				{
					cursorPosition.x=4;
				}
				if(cursorPosition.x<-4)
				{
					cursorPosition.x=-4;
				}
				if(cursorPosition.y>5)
				{
					cursorPosition.y=5;
				}
				if(cursorPosition.y<-5)
				{
					cursorPosition.y=-5;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(cursorPosition.x>4)
				{
					cursorPosition.x=4;
				}
				if(cursorPosition.x<-4)
				{
					cursorPosition.x=-4;
				}
				if(cursorPosition.y>6)
				{
					cursorPosition.y=6;
				}
				if(cursorPosition.y<-6)
				{
					cursorPosition.y=-6;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(cursorPosition.x>5)
				{
					cursorPosition.x=5;
				}
				if(cursorPosition.x<-5)
				{
					cursorPosition.x=-5;
				}
				if(cursorPosition.y>7)
				{
					cursorPosition.y=7;
				}
				if(cursorPosition.y<-7)
				{
					cursorPosition.y=-7;
				}
				t1.position = cursorPosition;
			}
		}
		else
		{
			// An object other than the board follows the finger with no limits.
			t1.position = cursorPosition;
			//snapping
			if(NewRay.flag==false)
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
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// Join flags are refreshed during the drag as well, not only on release.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Drops the held object. The board snaps to whole x and y; any other object snaps to the grid,
	/// or is walked back through its history when NewRay.flag is set, and ends at z = -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// Mathf.Round sends .5 to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(x,y,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// When NewRay.flag is raised the object first goes back to its last recorded position,
			// rounded, or to TempPos if nothing was recorded.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position=new Vector3(x,y,-2);
			}
			
			// This second pass lowers the object to z = -1 and, while NewRay.flag still reads
			// true, steps back up to two more history entries. Example with j = 3: pos[3], then
			// pos[2], then pos[1]; when j runs out at -1, scanPos from Began is used.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					
					NewRay.doray=false;
				}
			}
			else
			{
				// The y is read through the field t, which Update passes in as t1, so both name
				// the same transform; the snapped x and y are kept and only z drops to -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
		
	}
	/// <summary>
	/// Checks each open group and, when all of its alignment flags hold, flattens the hierarchy
	/// under each of that group's H transforms into the parent of its M transform, then clears the
	/// group flag so it joins only once. When the last group closes it runs the completion
	/// sequence.
	/// </summary>
	void Join()
	{
		// root stays plane unless a group joins in this call; otherwise it ends as the parent of
		// the last group joined, in the order tested below.
		Transform root=plane;
		JoiningFlag();
		JoiningFlag();
		if(boo)
		{
			if(FoR && FkR && FaR)
			{
				count++;
				// Each group adds to count once, so it reaches at most 8; with w1 = 8 the connect
				// sound plays for the first seven joins, and the eighth is followed by the success
				// sound below.
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.MoR.parent;
				// GetComponentsInChildren also returns the H transform itself, which the name test
				// skips.
				Transform[] slaveo = ForJoin22.HoR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slaveo1 in slaveo)
				{
					if(slaveo1.name!=ForJoin22.HoR.transform.name)
					{
						// The child list is collected before the loop, so detaching and
						// re-parenting in place moves every descendant directly under root, with
						// no nesting left.
						slaveo1.DetachChildren();
						slaveo1.parent=root;
						// Only descendants tagged "Run" are made visible by the join.
						if(slaveo1.tag=="Run")
						{
							slaveo1.renderer.enabled=true;
						}
					}
				}
				Transform[] slavek = ForJoin22.HkR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavek1 in slavek)
				{
					if(slavek1.name!=ForJoin22.HkR.transform.name)
					{
						slavek1.DetachChildren();
						slavek1.parent=root;
						if(slavek1.tag=="Run")
						{
							slavek1.renderer.enabled=true;
						}
					}
				}
				Transform[] slavea = ForJoin22.HaR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavea1 in slavea)
				{
					if(slavea1.name!=ForJoin22.HaR.transform.name)
					{
						slavea1.DetachChildren();
						slavea1.parent=root;
						if(slavea1.tag=="Run")
						{
							slavea1.renderer.enabled=true;
						}
					}
				}
				boo=false;
			}
			
		}
		if(jpe)
		{
			if(FpR)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.MpR.parent;
				Transform[] slavep = ForJoin22.HpR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavep1 in slavep)
				{
					if(slavep1.name!=ForJoin22.HpR.transform.name)
					{
						slavep1.DetachChildren();
						slavep1.parent=root;
						if(slavep1.tag=="Run")
						{
							slavep1.renderer.enabled=true;
						}
					}
				}
				jpe=false;
			}
		}
		if(jav)
		{
			if(Fv1R && Fs1R && Fr1R)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.Mv1R.parent;
				Transform[] slavev = ForJoin22.Hv1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavev1 in slavev)
				{
					if(slavev1.name!=ForJoin22.Hv1R.transform.name)
					{
						slavev1.DetachChildren();
						slavev1.parent=root;
						if(slavev1.tag=="Run")
						{
							slavev1.renderer.enabled=true;
						}
					}
				}
				Transform[] slaves = ForJoin22.Hs1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slaves1 in slaves)
				{
					if(slaves1.name!=ForJoin22.Hs1R.transform.name)
					{
						slaves1.DetachChildren();
						slaves1.parent=root;
						if(slaves1.tag=="Run")
						{
							slaves1.renderer.enabled=true;
						}
					}
				}
				Transform[] slaver = ForJoin22.Hr1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slaver1 in slaver)
				{
					if(slaver1.name!=ForJoin22.Hr1R.transform.name)
					{
						slaver1.DetachChildren();
						slaver1.parent=root;
						if(slaver1.tag=="Run")
						{
							slaver1.renderer.enabled=true;
						}
					}
				}
				jav=false;
			}
		}
		if(rea)
		{
			if(Fe3R && Fl1R && FuR)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.Me3R.parent;
				Transform[] slavee = ForJoin22.He3R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavee1 in slavee)
				{
					if(slavee1.name!=ForJoin22.He3R.transform.name)
					{
						slavee1.DetachChildren();
						slavee1.parent=root;
						if(slavee1.tag=="Run")
						{
							slavee1.renderer.enabled=true;
						}
					}
				}
				Transform[] slavel = ForJoin22.Hl1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavel1 in slavel)
				{
					if(slavel1.name!=ForJoin22.Hl1R.transform.name)
					{
						slavel1.DetachChildren();
						slavel1.parent=root;
						if(slavel1.tag=="Run")
						{
							slavel1.renderer.enabled=true;
						}
					}
				}
				Transform[] slavedu = ForJoin22.HuR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavedu1 in slavedu)
				{
					if(slavedu1.name!=ForJoin22.HuR.transform.name)
					{
						slavedu1.DetachChildren();
						slavedu1.parent=root;
						if(slavedu1.tag=="Run")
						{
							slavedu1.renderer.enabled=true;
						}
					}
				}
				rea=false;
			}
		}
		
		if(web)
		{
			// This group needs all four of its x-aligned flags.
			if(FeD && FbD && Fe1D && Fv2D)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.MeD.parent;
				Transform[] slaveS = ForJoin22.HeD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slaveS1 in slaveS)
				{
					if(slaveS1.name!=ForJoin22.HeD.transform.name)
					{
						slaveS1.DetachChildren();
						slaveS1.parent=root;
						if(slaveS1.tag=="Run")
						{
							slaveS1.renderer.enabled=true;
						}
					}
				}
				Transform[] slavesb = ForJoin22.HbD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavesb1 in slavesb)
				{
					if(slavesb1.name!=ForJoin22.HbD.transform.name)
					{
						slavesb1.DetachChildren();
						slavesb1.parent=root;
						// Under HbD the tag that turns a renderer on is "RunU", not "Run".
						if(slavesb1.tag=="RunU")
						{
							slavesb1.renderer.enabled=true;
						}
					}
				}
				Transform[] slavere = ForJoin22.He1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavere1 in slavere)
				{
					if(slavere1.name!=ForJoin22.He1D.transform.name)
					{
						slavere1.DetachChildren();
						slavere1.parent=root;
						if(slavere1.tag=="Run")
						{
							slavere1.renderer.enabled=true;
						}
					}
				}
				Transform[] slaveve = ForJoin22.Hv2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slaveve1 in slaveve)
				{
					if(slaveve1.name!=ForJoin22.Hv2D.transform.name)
					{
						slaveve1.DetachChildren();
						slaveve1.parent=root;
						if(slaveve1.tag=="Run")
						{
							slaveve1.renderer.enabled=true;
						}
					}
				}
				web=false;
			}
		}
		
		if(java)
		{
			if(FvD)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.MvD.parent;
				Transform[] slavev = ForJoin22.HvD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavev1 in slavev)
				{
					if(slavev1.name!=ForJoin22.HvD.transform.name)
					{
						slavev1.DetachChildren();
						slavev1.parent=root;
						if(slavev1.tag=="Run")
						{
							slavev1.renderer.enabled=true;
						}
					}
				}
				java=false;
			}
		}
		if(url)
		{
			if(FuD)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.MuD.parent;
				Transform[] slaveu = ForJoin22.HuD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slaveu1 in slaveu)
				{
					if(slaveu1.name!=ForJoin22.HuD.transform.name)
					{
						slaveu1.DetachChildren();
						slaveu1.parent=root;
						if(slaveu1.tag=="Run")
						{
							slaveu1.renderer.enabled=true;
						}
					}
				}
				url=false;
			}
		}
		if(lin)
		{
			if(Fi1D)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				root=ForJoin22.Mi1D.parent;
				Transform[] slavei = ForJoin22.Hi1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform slavei1 in slavei)
				{
					if(slavei1.name!=ForJoin22.Hi1D.transform.name)
					{
						slavei1.DetachChildren();
						slavei1.parent=root;
						if(slavei1.tag=="Run")
						{
							slavei1.renderer.enabled=true;
						}
					}
				}
				lin=false;
			}
		}
		
		// All group flags are false here only in the call that cleared the last one, and music
		// makes this block run once.
		if(boo==false && jpe==false && jav==false && rea==false && web==false && java==false && url==false && lin==false && music==true)
		{
			// Pinch zoom, the back button handler and the listed UI objects are switched off so
			// the finished layout cannot be changed or left by those paths.
			pinch = GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			this.gameObject.GetComponent<BackClick> ().enabled = false;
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
			// Every object under the final root is re-parented to mid, which is then centred with
			// the board and the camera zoom reset to 12.
			Transform[] slave = root.transform.GetComponentsInChildren<Transform>();
			foreach(Transform slave1 in slave)
			{
				if(slave1.name!=mid.name)
				{
					slave1.DetachChildren();
					slave1.parent=mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Setting over starts the frame count in Update that shows the level-complete panel.
			over=true;
			
			
			
			levelno=Application.loadedLevel+1;
			// Same test as the coin reward, so soldavik_demo.dowork is raised only on a first
			// completion.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);

			// Coins and hints are read before the async query, so the callback writes the totals
			// as they were at completion into the user's first matching UserDataTable row.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				
				ParseObject data=t.Result;
				data["total_coin_count"]=totalCoins;
				data["total_hint_used_count"]=totalHints;
				data.SaveAsync();
			});
			
		}
		
	}
	/// <summary>
	/// Rebuilds the per-object alignment flags for every group still open. A flag is true only when
	/// ForJoin22 reports that object's distance below 0.6, its H collider has the expected name,
	/// and the collider's x (for the first four groups) or y (for the last four) is exactly equal
	/// to its M transform's. Because the test uses exact float equality, it can hold only when both
	/// coordinates are identical, as after ObjEnded rounds a dropped object to whole numbers. Each
	/// flag is recomputed from scratch, so moving an object away clears it again.
	/// </summary>
	void JoiningFlag()
	{
		//nor
		if(web)
		{
			if(ForJoin22.DeD<0.6 && ForJoin22.HeD.collider.name=="b")
			{
				if(ForJoin22.HeD.collider.transform.position.x==ForJoin22.MeD.position.x)
				{
					FeD=true;
				}
				else
				{
					FeD=false;
				}
			}
			else
			{
				FeD=false;
			}
			if(ForJoin22.DbD<0.6 && ForJoin22.HbD.collider.name=="s")
			{
				if(ForJoin22.HbD.collider.transform.position.x==ForJoin22.MbD.position.x)
				{
					FbD=true;
				}
				else
				{
					FbD=false;
				}
			}
			else
			{
				FbD=false;
			}
			if(ForJoin22.De1D<0.6 && ForJoin22.He1D.collider.name=="r2")
			{
				if(ForJoin22.He1D.collider.transform.position.x==ForJoin22.Me1D.position.x)
				{
					Fe1D=true;
				}
				else
				{
					Fe1D=false;
				}
			}
			else
			{
				Fe1D=false;
			}
			
			if(ForJoin22.Dv2D<0.6 && ForJoin22.Hv2D.collider.name=="e2")
			{
				if(ForJoin22.Hv2D.collider.transform.position.x==ForJoin22.Mv2D.position.x)
				{
					Fv2D=true;
				}
				else
				{
					Fv2D=false;
				}
			}
			else
			{
				Fv2D=false;
			}
			
		}
		if(java)
		{
			if(ForJoin22.DvD<0.6 && ForJoin22.HvD.collider.name=="a1")
			{
				if(ForJoin22.HvD.collider.transform.position.x==ForJoin22.MvD.position.x)
				{
					FvD=true;
				}
				else
				{
					FvD=false;
				}
			}
			else
			{
				FvD=false;
			}
		}
		if(url)
		{
			if(ForJoin22.DuD<0.6 && ForJoin22.HuD.collider.name=="r4")
			{
				if(ForJoin22.HuD.collider.transform.position.x==ForJoin22.MuD.position.x)
				{
					FuD=true;
				}
				else
				{
					FuD=false;
				}
			}
			else
			{
				FuD=false;
			}
		}
		if(lin)
		{
			if(ForJoin22.Di1D<0.6 && ForJoin22.Hi1D.collider.name=="n")
			{
				if(ForJoin22.Hi1D.collider.transform.position.x==ForJoin22.Mi1D.position.x)
				{
					Fi1D=true;
				}
				else
				{
					Fi1D=false;
				}
			}
			else
			{
				Fi1D=false;
			}
		}
		
		
		//small
		if(boo)
		{
			if(ForJoin22.DoR<0.6 && ForJoin22.HoR.collider.name=="o1")
			{
				if(ForJoin22.HoR.collider.transform.position.y==ForJoin22.MoR.position.y)
				{
					FoR=true;
				}
				else
				{
					FoR=false;
				}
			}
			else
			{
				FoR=false;
			}
			if(ForJoin22.DkR<0.6 && ForJoin22.HkR.collider.name=="m")
			{
				if(ForJoin22.HkR.collider.transform.position.y==ForJoin22.MkR.position.y)
				{
					FkR=true;
				}
				else
				{
					FkR=false;
				}
			}
			else
			{
				FkR=false;
			}
			if(ForJoin22.DaR<0.6 && ForJoin22.HaR.collider.name=="r")
			{
				if(ForJoin22.HaR.collider.transform.position.y==ForJoin22.MaR.position.y)
				{
					FaR=true;
				}
				else
				{
					FaR=false;
				}
			}
			else
			{
				FaR=false;
			}
			
		}
		
		if(jpe)
		{
			if(ForJoin22.DpR<0.6 && ForJoin22.HpR.collider.name=="e1")
			{
				if(ForJoin22.HpR.collider.transform.position.y==ForJoin22.MpR.position.y)
				{
					FpR=true;
				}
				else
				{
					FpR=false;
				}
			}
			else
			{
				FpR=false;
			}
			
		}
		
		if(jav)
		{
			if(ForJoin22.Dv1R<0.6 && ForJoin22.Hv1R.collider.name=="a2")
			{
				if(ForJoin22.Hv1R.collider.transform.position.y==ForJoin22.Mv1R.position.y)
				{
					Fv1R=true;
				}
				else
				{
					Fv1R=false;
				}
			}
			else
			{
				Fv1R=false;
			}
			if(ForJoin22.Ds1R<0.6 && ForJoin22.Hs1R.collider.name=="c")
			{
				if(ForJoin22.Hs1R.collider.transform.position.y==ForJoin22.Ms1R.position.y)
				{
					Fs1R=true;
				}
				else
				{
					Fs1R=false;
				}
			}
			else
			{
				Fs1R=false;
			}
			if(ForJoin22.Dr1R<0.6 && ForJoin22.Hr1R.collider.name=="i1")
			{
				if(ForJoin22.Hr1R.collider.transform.position.y==ForJoin22.Mr1R.position.y)
				{
					Fr1R=true;
				}
				else
				{
					Fr1R=false;
				}
			}
			else
			{
				Fr1R=false;
			}
		}
		
		if(rea)
		{
			if(ForJoin22.De3R<0.6 && ForJoin22.He3R.collider.name=="a3")
			{
				if(ForJoin22.He3R.collider.transform.position.y==ForJoin22.Me3R.position.y)
				{
					Fe3R=true;
				}
				else
				{
					Fe3R=false;
				}
			}
			else
			{
				Fe3R=false;
			}
			if(ForJoin22.Dl1R<0.6 && ForJoin22.Hl1R.collider.name=="a4")
			{
				if(ForJoin22.Hl1R.collider.transform.position.y==ForJoin22.Ml1R.position.y)
				{
					Fl1R=true;
				}
				else
				{
					Fl1R=false;
				}
			}
			else
			{
				Fl1R=false;
			}
			if(ForJoin22.DuR<0.6 && ForJoin22.HuR.collider.name=="d")
			{
				if(ForJoin22.HuR.collider.transform.position.y==ForJoin22.MuR.position.y)
				{
					FuR=true;
				}
				else
				{
					FuR=false;
				}
			}
			else
			{
				FuR=false;
			}
		}
		
	}
}

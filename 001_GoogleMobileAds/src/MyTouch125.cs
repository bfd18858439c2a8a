/*
 * Runs the single-finger drag-and-join puzzle for one scene. Update reads touch phases, raycasts
 * to pick a piece or the board, and sends Began, Moved/Stationary and Ended to ObjBegan, ObjMove
 * and ObjEnded. While a piece moves, ObjMove records its path and calls JoiningFlag, which
 * refreshes the link flags from ForJoin125's values, hits and positions. On the sixth frame after
 * a release, Update calls Join, which merges each group whose links all hold and clears that
 * group's static flag. When all eight group flags are false, Join plays the success effects and
 * saves progress, and about 180 frames later Update shows the LevelComplete animation.
 */
using UnityEngine;

public class MyTouch125 : MonoBehaviour {

	/// <summary>
	/// Eight group flags, set true in Start. Join clears one when its group is merged, and once all
	/// are false Update stops taking input. They are static, so they are reset only by Start.
	/// </summary>
	public static bool cont,dee,ass,jud,refl,cons,med,bel;
	/// <summary>
	/// Per-link flags recomputed by JoiningFlag; a group in Join merges only when all of its links
	/// are true. Flags ending in D compare x positions and those ending in R compare y positions.
	/// </summary>
	bool FoR,Fe3R,FpR,Fa2R,Fs1R,FdR,Fe5R,Fe6R,Fl1R,Fo1D,Fs1D,FdD,Fe4D,Fi1D,Fe8D,Fi2D;

	/// <summary>
	/// i is the index of the last recorded drag point in pos, with -1 meaning none yet; j is the
	/// point ObjEnded backs off from. w1 is 8: Join plays the connect clip only while count stays
	/// below it.
	/// </summary>
	int j,i=-1,w1=8;
	/// <summary>
	/// Guards the completion block in Join so that it runs once; set true in Start and false at
	/// completion.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// scanPos and offset are set by ObjBegan: the object's start position and the world offset
	/// from the finger to it, so the object keeps its grab point instead of jumping its pivot under
	/// the finger.
	/// </summary>
	Vector3 scanPos;
	Vector3 offset;

	/// <summary>
	/// Drag path of the current piece, one entry per frame in which its position changed, with room
	/// for 5000 points.
	/// </summary>
	Vector3 []pos=new Vector3[5000];
	Vector3 screenPoint;
	/// <summary>
	/// Last recorded position; ObjMove appends to pos only when the piece has moved off it, and
	/// ObjEnded returns the piece here when no point was recorded.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
		
	float l;
	Vector3 Border;	
	Transform t;
	/// <summary>
	/// False from the moment two or more fingers touch until all fingers lift, so the end of a
	/// pinch does not turn into a drag.
	/// </summary>
	bool mov=true;
		
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
		
	GameObject g;
	private float dist;

	/// <summary>
	/// over starts the completion timer in Update; work gates all drag input and is cleared once
	/// that timer passes 180 frames.
	/// </summary>
	public static bool over,work;
	
	int timer=0;
		
	Animator light;
		
	public Transform mid;
		
	public static int levelno;
		
	/// <summary>
	/// count is the number of groups merged so far; w is raised when a touch ends and wait counts
	/// frames until Join runs.
	/// </summary>
	int count=0,wait=0;
	bool w=false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
		
	int lno;
	int coin;
		
	// Use this for initialization
	void Start () 
	{
		// GameObject.Find returns null for a name missing from the scene, and the GetComponent and
		// renderer calls that follow would then throw.
		back=GameObject.Find ("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");

		level=GameObject.Find ("LevelComplete").GetComponent<Transform>();			
		plane=GameObject.Find ("GameObject").GetComponent<Transform>();			
		p=GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();

		// Resets the static group and link flags so a reloaded level starts with every group
		// unjoined.
		cont=dee=ass=jud=refl=cons=med=bel=true;
			
		FoR=Fe3R=FpR=Fa2R=Fs1R=FdR=Fe5R=Fe6R=Fl1R=Fo1D=Fs1D=FdD=Fe4D=Fi1D=Fe8D=Fi2D=false;

		light=GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
			
		music=true;

		lno=Application.loadedLevel;
		print (lno);
				
		// The four end-of-level particle emitters stay hidden until Join detects completion.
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
			
		// Awards 5 coins only when the saved LevelCount is not above the current scene index. For
		// scene 4 with LevelCount 4, coins rise by 5 and LevelCount becomes 5; replaying scene 4
		// then finds 5 <= 4 false and gives nothing. The request flag is cleared either way.
		if(soldavik_demo.incr_coin==true)
		{
			levelno=Application.loadedLevel+1;
					
			coin=PlayerPrefs.GetInt("coins");
					
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin=coin+5;						
				PlayerPrefs.SetInt("LevelCount",levelno);					
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();									
				level_select.go=true;
			}				
			soldavik_demo.incr_coin=false;
		}
			
			
		// w is raised after a touch ends. This check runs before touch handling, so wait reaches 6
		// and Join runs on the sixth frame after the release, after ObjEnded has set final
		// positions.
		if(w==true)
		{
			wait++;
					
		}
		if(wait>5)
		{
			Join();
			wait=0;					
			w=false;		
		}
					
		// over is set by Join at completion; once timer passes 180 the LevelComplete animator is
		// turned on and work stops further input.
		if(over==true)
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
			
		int touches=Input.touchCount;
						
		if(touches==0)
		{
			mov=true;
		}
						
		if(touches>=2)
		{
			mov=false;
		}
			
		// Once every group is merged, all touch handling is skipped.
		if(cont==false&&dee==false&&ass==false&&jud==false&&refl==false&&cons==false&&med==false&&bel==false)
		{
					
		}
		else
		{
			if(mov==true&&work==true)
			{
						
				// Only a single touch drives dragging; g and t keep the target picked at Began for
				// the later phases of that touch.
				if (touches == 1)
				{
					Touch touch = Input.GetTouch (0);
										
					if(touch.phase==TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
									
						RaycastHit hit;

						// g is cleared first, so a touch that begins where the ray hits nothing
						// skips the Moved, Stationary and Ended branches below.
						g = null;
						if (Physics.Raycast (ray, out hit))
						{
							g = hit.collider.gameObject;
							// Hits on these names are not dragged as pieces; of them only Plane is
							// handled, below, as a drag of its parent.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
									&& g.name != "R" && g.name != "levels" && g.name != "next"
									&& g.name != "replay" && g.name != "play")
							{
										
										
								t = g.transform.parent;
										
								// Starting a new drag clears the recorded path.
								i = j = -1;
								print (t.name);

								// Objects under these parents stay where they are; the assignment
								// writes back the same position.
								if (t.name == "Pause" || t.name == "LevelComplete" ||
											t.name == "Camera" || t.name == "Question" || t.name == "Coins" ||
											t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								else
								{
									// Other pieces are lifted to z -2 while held, and ObjEnded
									// later sets them to z -1.
									t.position = new Vector3 (t.position.x, t.position.y, -2f);
									ObjBegan (t);
								}
							}

							// Touching the Plane drags its parent; ObjMove clamps that drag when
							// the parent is named GameObject.
							if(g.name=="Plane")
							{
									t=g.transform.parent;
									ObjBegan(t);
							}
						}
									
					}
								
					// Moved and Stationary both call ObjMove, so the path and link flags keep
					// updating while the finger holds still.
					if (g != null && touch.phase == TouchPhase.Moved)
					{									
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
								&& g.name != "R" && g.name != "levels" && g.name != "next"
								&& g.name != "replay" && g.name != "play")
						{
									
							if (t.name == "Pause" || t.name == "LevelComplete" ||
									t.name == "Camera" || t.name == "Question" || t.name == "Coins" ||
									t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
										
							
						}

						if (g.name == "Plane")
						{
							ObjMove (t);
						}
					}
								
					if (g != null && touch.phase == TouchPhase.Stationary)
					{
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
								&& g.name != "R" && g.name != "levels" && g.name != "next"
								&& g.name != "replay" && g.name != "play")
						{
									
							if (t.name == "Pause" || t.name == "LevelComplete" ||
									t.name == "Camera" || t.name == "Question" || t.name == "Coins" ||
									t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);

								ObjMove (t);
							}
						}
									
						if (g.name == "Plane")
						{
							ObjMove (t);
						}
					}
					
					// After the drop, w schedules Join for a later frame.
					if (g != null && touch.phase == TouchPhase.Ended)
					{

						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
							&& g.name != "R" && g.name != "levels" && g.name != "next"
							&& g.name != "replay" && g.name != "play")
						{

							if (t.name == "Pause" || t.name == "LevelComplete" ||
								t.name == "Camera" || t.name == "Question" || t.name == "Coins" ||
								t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);

								ObjEnded (t);
							}
						}

						if (g.name == "Plane")
						{
							ObjEnded (t);
						}
						w=true;						
					}
				}
			}	
		}						
	}

		/// <summary>
		/// screenPoint.z keeps the object's depth from the camera so that later ScreenToWorldPoint
		/// calls project the finger onto that same depth. Example: an object at (3,2) grabbed where
		/// the finger maps to (2.5,2.4) gives offset (0.5,-0.4), which later moves add back.
		/// </summary>
		void ObjBegan(Transform t1)
		{
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint(scanPos);
			offset = scanPos -Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));

			TempPos=t1.position;

						
			if(t1.name!="GameObject")
			{
			}
		}
					
		/// <summary>
		/// The target position is the finger's world point at the grabbed depth plus the grab
		/// offset.
		/// </summary>
		void ObjMove(Transform t1)
		{
			Vector3 touchPosition = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 position = Camera.main.ScreenToWorldPoint(touchPosition)+ offset;						
						
			// The board pan is bounded by this object's camera orthographic size: the larger the
			// size, the tighter the bound. It is locked at 0 for sizes above 14.4 and reaches ±5
			// in x and ±7 in y for sizes from 8 to below 9. A size outside 8 to 15 matches no
			// band, and the board does not move. Example: size 12.5 with target (4.2,-3.7) gives
			// (3,-3).
			if(t1.name=="GameObject")
			{
				if(camera.orthographicSize>14.4&&camera.orthographicSize<=15f)
				{
					if(position.x>0f)
					{
						position.x=0f;
					}
					if(position.x<-0f)
					{
						position.x=-0f;
					}
					if(position.y>0f)
					{
						position.y=0f;
					}
					if(position.y<-0f)
					{
						position.y=-0f;
					}
					t1.position=position;
					
				}
				// A size of exactly 14.4 falls only into this band, since the band above requires
				// more than 14.4.
				if(camera.orthographicSize>=14f&&camera.orthographicSize<=14.4)
				{
					if(position.x>1f)
					{
						position.x=1f;
					}
					if(position.x<-1f)
					{
						position.x=-1f;
					}
					if(position.y>1f)
					{
						position.y=1f;
					}
					if(position.y<-1f)
					{
						position.y=-1f;
					}
					
					t1.position=position;
					
				}
				if(camera.orthographicSize>=13f&&camera.orthographicSize<14f)
				{
					if(position.x>2f)
					{
						position.x=2f;
					}
					if(position.x<-2f)
					{
						position.x=-2f;
					}
					if(position.y>2f)
					{
						position.y=2f;
					}
					if(position.y<-2f)
					{
						position.y=-2f;
					}
					
					t1.position=position;
					
				}
				if(camera.orthographicSize>=12f&&camera.orthographicSize<13f)
				{
					if(position.x>3f)
					{
						position.x=3f;
					}
					if(position.x<-3f)
					{
						position.x=-3f;
					}
					if(position.y>3f)
					{
						position.y=3f;
					}
					if(position.y<-3f)
					{
						position.y=-3f;
					}
					
					t1.position=position;
					
				}
				if(camera.orthographicSize>=11f&&camera.orthographicSize<12f)
				{
					if(position.x>3f)
					{
						position.x=3f;
					}
					if(position.x<-3f)
					{
						position.x=-3f;
					}
					if(position.y>4f)
					{
						position.y=4f;
					}
					if(position.y<-4f)
					{
						position.y=-4f;
					}
					
					t1.position=position;
				}
				if(camera.orthographicSize>=10f&&camera.orthographicSize<11f)
				{
					if(position.x>4f)
					{
						position.x=4f;
					}
					if(position.x<-4f)
					{
						position.x=-4f;
					}
					if(position.y>5f)
					{
						position.y=5f;
					}
					if(position.y<-5f)
					{
						position.y=-5f;
					}
					
					t1.position=position;
				}
				if(camera.orthographicSize>=9f&&camera.orthographicSize<10f)
				{
					if(position.x>4f)
					{
						position.x=4f;
					}
					if(position.x<-4f)
					{
						position.x=-4f;
					}
					if(position.y>6f)
					{
						position.y=6f;
					}
					if(position.y<-6f)
					{
						position.y=-6f;
					}
					
					t1.position=position;
				}
				if(camera.orthographicSize>=8f&&camera.orthographicSize<9f)
				{
					if(position.x>5f)
					{
						position.x=5f;
					}
					if(position.x<-5f)
					{
						position.x=-5f;
					}
					if(position.y>7f)
					{
						position.y=7f;
					}
					if(position.y<-7f)
					{
						position.y=-7f;
					}
					
					t1.position=position;
				}
							
			}	
			else
			{
				// Pieces follow the finger without clamping.
				t1.position=position;		

					
				// While NewRay.flag is false, each frame with a new position is appended to pos
				// and j follows the newest entry. While it is true nothing is recorded, so j keeps
				// the last point reached before that.
				if(NewRay.flag==false)
				{
					if(i==-1)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
								
					else if(t1.position!=TempPos)
					{									
						i++;
						TempPos=t1.position;							
						pos[i]=TempPos;
					}
							
						j=i;
				}							
				// Refreshes the link flags on every move frame.
				JoiningFlag();				
			}						
		}
				
		/// <summary>
		/// Snaps the released object to whole units in x and y; pieces end up at z -1.
		/// </summary>
		void ObjEnded(Transform t1)
		{
			float x=Mathf.Round(t1.position.x);
			float y = Mathf.Round(t1.position.y);
			if(t1.name=="GameObject")
			{
				t1.position=new Vector3(x,y,t1.position.z);
			}	
					
			if(t1.name!="GameObject")
			{
				// When NewRay.flag is true, the piece is not left where it was released: it goes
				// to the last recorded point, or to TempPos if none was recorded.
				if(NewRay.flag==true)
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
					t1.position=new Vector3(x,y,-2f);
				}
						
						
			// It then backs off up to two more recorded points. Example: with pos[0..3] recorded
			// and j at 3, j drops to 2 and then 1, and the piece ends at rounded pos[1]. With j at
			// 1, j drops to 0 and then -1, and the piece returns to scanPos, its position at
			// ObjBegan.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
					// NewRay.doray is cleared on every path through this block.
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);

					if(NewRay.flag==true)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}



						
					NewRay.doray=false;
				}
			}
			else
			{
				// t is the same Transform that every caller in Update passes in as t1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
		}					
		}
					
		/// <summary>
		/// a starts as plane; each group merged below replaces it with that group's target parent,
		/// which the completion block then gathers under mid.
		/// </summary>
		void Join()
		{
			Transform a=plane;
			// Link flags are recomputed from the current, snapped positions before any group is
			// tested.
			JoiningFlag();
			JoiningFlag();
					
			// A group merges once, when its flag is still true and all of its link flags hold; its
			// flag is then cleared so later calls skip it.
			if(cont==true)
			{
				if(FoR==true&&Fe3R==true&&FpR==true&&Fa2R==true)
				{					
					// The connect clip plays for merges 1 to 7. The eighth merge makes count 8,
					// which is not below w1, so only the success clip below plays.
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					
					// GetComponentsInChildren includes the root itself, so the name test keeps the
					// root in place while every descendant moves under a. DetachChildren on each
					// one flattens the hierarchy, since the detached children are also in the list
					// and are reparented in turn. Descendants tagged Run have their renderers
					// shown.
					a=ForJoin125.MoR.parent;
					Transform[] children = ForJoin125.HoR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.HoR.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}	
							
					children = ForJoin125.He3R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.He3R.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}	
					
					children = ForJoin125.HpR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.HpR.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}	
							
					children = ForJoin125.Ha2R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Ha2R.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}						
							
					cont=false;		
				}					
			}
					
					
			if(dee==true)
			{
				if(Fe5R==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					
					a=ForJoin125.Me5R.parent;
					Transform[] children = ForJoin125.He5R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.He5R.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							// This group shows objects tagged RunR rather than Run.
							if(row.tag=="RunR")
							{
								row.renderer.enabled=true;
							}
						}
					}
							
					dee=false;		
				}					
			}
			
			if(ass==true)
			{
				if(Fs1R==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					a=ForJoin125.Ms1R.parent;
					Transform[] children = ForJoin125.Hs1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Hs1R.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}
							
					ass=false;		
				}					
			}
			
			if(jud==true)
			{
				if(FdR==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					a=ForJoin125.MdR.parent;
					Transform[] children = ForJoin125.HdR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.HdR.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}
							
					jud=false;		
				}					
			}
					
			if(refl==true)
			{
				if(Fe6R==true&&Fl1R==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					a=ForJoin125.Me6R.parent;
					Transform[] children = ForJoin125.He6R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.He6R.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}	
							
					children = ForJoin125.Hl1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Hl1R.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}
							
					refl=false;		
				}					
			}

			if(cons==true)
			{
				if(Fo1D==true&&Fs1D==true&&FdD==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					a=ForJoin125.Mo1D.parent;
					Transform[] children = ForJoin125.Ho1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Ho1D.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}	
							
					children = ForJoin125.Hs1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Hs1D.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}
					
					children = ForJoin125.HdD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.HdD.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}				
							
							
					cons=false;		
				}					
			}
					
			if(med==true)
			{
				if(Fe4D==true&&Fi1D==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					a=ForJoin125.Me4D.parent;
					Transform[] children = ForJoin125.He4D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.He4D.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}	
							
					children = ForJoin125.Hi1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Hi1D.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}
							
					med=false;		
				}					
			}
					
			if(bel==true)
			{
				if(Fe8D==true&&Fi2D==true)
				{					
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play ();
					}
					a=ForJoin125.Me8D.parent;
					Transform[] children = ForJoin125.He8D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.He8D.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							// The first part of this group shows objects tagged RunD; its second
							// part uses Run.
							if(row.tag=="RunD")
							{
								row.renderer.enabled=true;
							}
						}
					}	
							
					children = ForJoin125.Hi2D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform row in children) 
					{
						if(row.name!=ForJoin125.Hi2D.transform.name)
						{
							row.DetachChildren();
							row.parent=a;
							if(row.tag=="Run")
							{
								row.renderer.enabled=true;
							}
						}
					}
							
					bel=false;		
				}					
			}
			
			// Runs once, when the last group is merged; music prevents repeats.
			if(cont==false&&dee==false&&ass==false&&jud==false&&refl==false&&
					cons==false&&med==false&&bel==false&&music==true)
			{
				
				// Disables zoom, hides the named UI objects and turns off their colliders, and
				// disables BackClick.
				pinch=this.GetComponent<PinchZoom>();
				pinch.enabled=false;									
				music=false;					
				back.renderer.enabled=false;
				back.collider.enabled=false;
				hcoin.renderer.enabled=false;				
				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
					
				this.gameObject.GetComponent<BackClick>().enabled=false;
					
				audio.clip=success;
				audio.Play ();
				p.enabled=true;
				p.renderer.enabled=true;
				p1.enabled=true;
				p1.renderer.enabled=true;
				p2.enabled=true;
				p2.renderer.enabled=true;
				p3.enabled=true;
				p3.renderer.enabled=true;
													
				// Moves every descendant of the last merged parent under mid, flattened the same
				// way. Then mid, the board and the camera are centered, with the camera at
				// orthographic size 12.
				Transform[] children = a.transform.GetComponentsInChildren<Transform>();
				foreach(Transform row in children) 
				{
					if(row.name!=mid.name)
					{
						row.DetachChildren();
						row.parent=mid;
					}
				}	
					
				mid.position=new Vector3(0,0,mid.position.z);
				camera.orthographicSize=12f;
				plane.position=new Vector3(0,0,plane.position.z);
					
				light.SetBool("on",true);
				
				over=true;												
				levelno=Application.loadedLevel+1;
					
				// Same test as the coin award in Update: dowork is set only while LevelCount has
				// not yet passed this level.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				{
					soldavik_demo.dowork=true;	
				}
					
				FlurryManager.logEvent("Level "+lno);
					
				// Looks up the current user's row in UserDataTable and writes the saved coin and
				// hint totals to it. The totals are read before the asynchronous call, so the
				// continuation stores the values from completion time. Inside the lambda, t is the
				// query task, not the Transform field.
				Parse.ParseQuery<Parse.ParseObject> query =Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",Parse.ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t =>{
					Parse.ParseObject obj=t.Result;
					
					obj["total_coin_count"]=totalCoins;
					obj["total_hint_used_count"]=totalHints;
					obj.SaveAsync();													
				});
			}
		}
		
		/// <summary>
		/// Each link is true only when the matching ForJoin125 D value is below 0.6, the hit
		/// collider has the expected name, and the collider's position equals the target's exactly
		/// in one axis. The comparison has no tolerance, so it relies on equal values such as those
		/// from the whole-unit snapping in ObjEnded. Example: Do1D at 0.4, a collider named n and
		/// both x values at 3 set Fo1D; an x of 3.2 against 3 clears it. Groups already merged are
		/// skipped, and their flags keep their last values.
		/// </summary>
		void JoiningFlag()
		{
			if(cons==true)
			{
				if(ForJoin125.Do1D<0.6&&ForJoin125.Ho1D.collider.name=="n")
				{
					if(ForJoin125.Ho1D.collider.transform.position.x==ForJoin125.Mo1D.position.x)
					{
						Fo1D=true;
					}
					else
					{
						Fo1D=false;
					}
				}
				else
				{
					Fo1D=false;
				}
						
				if(ForJoin125.Ds1D<0.6&&ForJoin125.Hs1D.collider.name=="i")
				{
					if(ForJoin125.Hs1D.collider.transform.position.x==ForJoin125.Ms1D.position.x)
					{
						Fs1D=true;
					}
					else
					{
						Fs1D=false;
					}
				}
				else
				{
					Fs1D=false;
				}	
						
				if(ForJoin125.DdD<0.6&&ForJoin125.HdD.collider.name=="e2")
				{
					if(ForJoin125.HdD.collider.transform.position.x==ForJoin125.MdD.position.x)
					{
						FdD=true;
					}
					else
					{
						FdD=false;
					}
				}
				else
				{
					FdD=false;
				}
			}
					
			if(med==true)
			{
				if(ForJoin125.De4D<0.6&&ForJoin125.He4D.collider.name=="d1")
				{
					if(ForJoin125.He4D.collider.transform.position.x==ForJoin125.Me4D.position.x)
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
						
				if(ForJoin125.Di1D<0.6&&ForJoin125.Hi1D.collider.name=="a1")
				{
					if(ForJoin125.Hi1D.collider.transform.position.x==ForJoin125.Mi1D.position.x)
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
					
			if(bel==true)
			{
				if(ForJoin125.De8D<0.6&&ForJoin125.He8D.collider.name=="l")
				{
					if(ForJoin125.He8D.collider.transform.position.x==ForJoin125.Me8D.position.x)
					{
						Fe8D=true;
					}
					else
					{
						Fe8D=false;
					}
				}
				else
				{
					Fe8D=false;
				}
						
				if(ForJoin125.Di2D<0.6&&ForJoin125.Hi2D.collider.name=="e10")
				{
					if(ForJoin125.Hi2D.collider.transform.position.x==ForJoin125.Mi2D.position.x)
					{
						Fi2D=true;
					}
					else
					{
						Fi2D=false;
					}
				}
				else
				{
					Fi2D=false;
				}	
			}
					
						
			// Links for the R groups compare y positions instead of x.
			if(cont==true)
			{
				if(ForJoin125.DoR<0.6&&ForJoin125.HoR.collider.name=="n1")
				{
					if(ForJoin125.HoR.collider.transform.position.y==ForJoin125.MoR.position.y)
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
						
				if(ForJoin125.De3R<0.6&&ForJoin125.He3R.collider.name=="m1")
				{
					if(ForJoin125.He3R.collider.transform.position.y==ForJoin125.Me3R.position.y)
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
						
				if(ForJoin125.DpR<0.6&&ForJoin125.HpR.collider.name=="l")
				{
					if(ForJoin125.HpR.collider.transform.position.y==ForJoin125.MpR.position.y)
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
						
				if(ForJoin125.Da2R<0.6&&ForJoin125.Ha2R.collider.name=="t3")
				{
					if(ForJoin125.Ha2R.collider.transform.position.y==ForJoin125.Ma2R.position.y)
					{
						Fa2R=true;
					}
					else
					{
						Fa2R=false;
					}
				}
				else
				{
					Fa2R=false;
				}
			}
					
			if(dee==true)
			{
				if(ForJoin125.De5R<0.6&&ForJoin125.He5R.collider.name=="e10")
				{
					if(ForJoin125.He5R.collider.transform.position.y==ForJoin125.Me5R.position.y)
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
					
			if(ass==true)
			{
				if(ForJoin125.Ds1R<0.6&&ForJoin125.Hs1R.collider.name=="u")
				{
					if(ForJoin125.Hs1R.collider.transform.position.y==ForJoin125.Ms1R.position.y)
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
			}
					
			if(jud==true)
			{
				if(ForJoin125.DdR<0.6&&ForJoin125.HdR.collider.name=="g")
				{
					if(ForJoin125.HdR.collider.transform.position.y==ForJoin125.MdR.position.y)
					{
						FdR=true;
					}
					else
					{
						FdR=false;
					}
				}
				else
				{
					FdR=false;
				}
			}
					
			if(refl==true)
			{
				if(ForJoin125.De6R<0.6&&ForJoin125.He6R.collider.name=="f")
				{
					if(ForJoin125.He6R.collider.transform.position.y==ForJoin125.Me6R.position.y)
					{
						Fe6R=true;
					}
					else
					{
						Fe6R=false;
					}
				}
				else
				{
					Fe6R=false;
				}
						
				if(ForJoin125.Dl1R<0.6&&ForJoin125.Hl1R.collider.name=="e7")
				{
					if(ForJoin125.Hl1R.collider.transform.position.y==ForJoin125.Ml1R.position.y)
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
			}
		}
	}

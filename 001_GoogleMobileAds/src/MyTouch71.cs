/*
 * Lets the player drag puzzle pieces with one finger, snaps them to whole units on release, and
 * checks a few frames later whether groups of pieces have been placed together. Update sends each
 * touch phase to ObjBegan, ObjMove or ObjEnded; ObjMove records the dragged piece's path in pos,
 * and ObjEnded uses that path to step a piece back while NewRay.flag is set. A release sets w, so
 * Join runs six frames later; Join calls JoiningFlag to refresh the link flags from ForJoin71's
 * values, then regroups each satisfied group under one parent and clears that group's static flag.
 * When all six static flags are false, the level-end sequence plays effects and syncs coins, and
 * 181 frames later it starts the level-complete animation.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;
using System;
public class MyTouch71 : MonoBehaviour {
	/// <summary>
	/// One public flag per group of links; true means the group is not yet joined. Start sets all
	/// six true, and Join clears each one when its group is joined. Update stops handling touches
	/// once all six are false.
	/// </summary>
	public static bool sub;
	public static bool  vap;
	public static bool exp;
	public static bool 	sol;
	public static bool con;
	public static bool 	fus;
	/// <summary>
	/// Per-link flags written only by JoiningFlag and read by Join, which needs every flag of a
	/// group to be true. Names ending in R are checked by y alignment and those ending in D by x
	/// alignment.
	/// </summary>
	private bool FbR;private bool 	FmR;private bool FtR;private bool 	Fp2R;private bool 	FrR; 
	private bool Fa4R;private bool 	Fi9R;private bool FxD;private bool 	FaD;private bool 	FiD;
	private bool Fo2D;private bool 	Fd2D;private bool Fi6D;private bool 	Ft2D;private bool 	FnD;
	/// <summary>
	/// j indexes the newest pos entry of the current drag, and ObjEnded walks it backwards; -1
	/// means no entry is available.
	/// </summary>
	private bool 	Fn2D;private bool Fa2D;private bool 	FuD;private bool 	Fi4D;private int 	j;
   private bool music;
	 private bool isdown = false;
	/// <summary>
	/// scanPos is the grabbed object's position at touch start, offset keeps the finger's grab
	/// point on the object while dragging, and screenPoint.z is the depth used to turn touch
	/// coordinates into world points.
	/// </summary>
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint, TempPos;
	private Vector3 q,Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3; 
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;GameObject g;
	/// <summary>
	/// Drag path of the current piece, holding at most 5000 positions (indices 0 to 4999); i is the
	/// last written index, reset to -1 on each new grab.
	/// </summary>
	private Vector3[] pos=new Vector3[5000];
	private int	i=-1;
	/// <summary>
	/// The connect sound plays only while count is below w1: with 6, the first five group joins
	/// play it and a sixth does not.
	/// </summary>
	private int w1=6;private float dist;
	/// <summary>
	/// over starts the frame countdown to the level-complete animation; clearing work stops all
	/// touch dragging.
	/// </summary>
	public static bool over;
	public static bool work;private int  timer;
	private Animator light;
	public Transform mid;
	/// <summary>
	/// count is the number of groups joined so far; w marks a pending Join and wait counts frames
	/// since that release.
	/// </summary>
	public static int levelno;private int count;private int wait;private bool w;
	public AudioClip connect,success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	private int lno,coin;
	private static Action<Task<ParseObject>> va;
    /// <summary>
    /// Caches scene objects by name. If a name is missing, GameObject.Find returns null and the
    /// GetComponent calls here throw, so each named object must exist in the scene.
    /// </summary>
    void Start()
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
		// Every group starts unjoined and every link flag starts false, so Join can't regroup
		// anything until JoiningFlag sees pieces in place.
		fus=con=sol=exp=vap=sub=true;
		FbR=FmR=FtR=Fp2R=FrR=Fa4R=Fi9R=FxD=FaD=FiD=Fo2D=Fd2D=Fi6D=Ft2D=FnD=Fn2D=Fa2D=FuD=Fi4D=false;
		music=true;
		// lno is the scene index, used later in the analytics event name.
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters stay hidden and inactive until Join finishes the level.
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
		// When soldavik_demo.incr_coin is raised, 5 coins are added only if LevelCount shows this
		// level was not cleared before. Example: on scene 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4; a replay then reads 4 > 3 and adds nothing. The flag is cleared in
		// both cases, so each raise is handled once.
		if(soldavik_demo.incr_coin)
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
		// w is checked before this frame's touch, so a release sets it for the next frame; wait
		// then reaches 6 on the sixth Update, which runs Join and resets the counter.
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
		// over is set at level end; timer exceeds 180 on the 181st frame after that. Nothing here
		// resets timer, so the block below keeps running each frame once reached.
		if(over)
		{
			timer++;
		} 
		if(timer>180)
		{
				over=false;
				work=false; 
                // Disabling work blocks further dragging, then the LevelComplete animator is
                // switched on and onhit.isadd is raised.
                level.GetComponent<Animator>().SetBool("on",true); 
				onhit.isadd=true;  
		}  
		// With no fingers down, dragging is allowed again. Two or more fingers block it, and it
		// stays blocked until every finger is lifted, even if only one remains.
		int k=Input.touchCount;
		if(k==0)
		{
			mov=true;
		}
		if(k>=2)
		{
			mov=false; 
		}
		// Once every group is joined, touches are no longer processed here.
		if(sub==false && vap==false && exp==false && sol==false && con==false && fus==false)
		{
		}
		else
		{
			// Only a single touch drives dragging, and only while work is still true.
			if(mov && work && k==1)
			{
				Touch myTouch=Input.GetTouch(0);
					if(myTouch.phase==TouchPhase.Began)
					{
						Ray ray=Camera.main.ScreenPointToRay(myTouch.position);
						RaycastHit hit;
						// g is reset on every touch start, so a ray that hits nothing leaves g
						// null and the later phases of that touch do nothing.
						g=null;
						if(Physics.Raycast(ray,out hit))
						{
							g=hit.collider.gameObject;
							// Touches on the listed names are not dragged by this branch; Plane is
							// handled separately below. For any other hit, the collider's parent
							// is the object that moves.
							if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
							{
								t=g.transform.parent;
								// Each new grab starts a fresh path, so ObjMove records from index
								// 0.
								i=j=-1;
								print(t.name);
								// Parents with these names are left where they are and ObjBegan is
								// skipped for them.
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									// A dragged piece is raised to z = -2 while held; ObjEnded
									// puts it back at z = -1 on release.
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjBegan(t);
								}
							}
							// A hit on Plane drags its parent. If that parent is named GameObject,
							// ObjMove clamps it as a pan and records no path.
							if(g.name=="Plane")
							{
								t=g.transform.parent;
								ObjBegan(t);
							}
						}
					}
					// Moved and Stationary both go through ObjMove, so the piece keeps tracking
					// the finger. A stationary finger gives the same position, and ObjMove's
					// TempPos check keeps it from being recorded twice.
					if(g!=null && myTouch.phase==TouchPhase.Moved)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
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
					if(g!=null && myTouch.phase==TouchPhase.Stationary)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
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
					// On release the piece is snapped or stepped back, and w is set whenever the
					// touch started on a collider, even one on a fixed parent, so Join runs after
					// each such release.
					if(g!=null && myTouch.phase==TouchPhase.Ended)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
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
						w=true;
                    }
			}
			
		}
	}
	/// <summary>
	/// offset is the object's position minus the finger's world point at the object's screen depth.
	/// Example: object at (3, 2) and finger mapping to (2.5, 2) gives an x offset of 0.5, so the
	/// object keeps that gap while dragged. TempPos starts as the grab position, which ObjEnded
	/// falls back to when nothing was recorded.
	/// </summary>
	void ObjBegan(Transform t1)
	{
      scanPos =t1.position;
      screenPoint = Camera.main.WorldToScreenPoint(scanPos);
	  offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
	  TempPos=t1.position;
	  if(t1.name!="GameObject")
	  {
	  }
   	}
	/// <summary>
	/// Computes the finger's world point plus offset. An object named GameObject is panned inside
	/// limits chosen by the camera's orthographicSize; any other object follows the finger freely
	/// and its path is recorded.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 v1 = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 scanPos2 = Camera.main.ScreenToWorldPoint(v1)+ offset;
		if(t1.name=="GameObject")
		{
			// The limits depend on the zoom band: a larger size gives a tighter limit. Example:
			// size 12.5 falls in [12, 13), so a target of (5, -1) becomes (3, -1). At sizes above
			// 14.4 up to 15 the pan is held at the origin. Below 8 or above 15 no band matches and
			// the object does not move.
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if(scanPos2.x>0)
				{
					scanPos2.x=0;
				}
				if(scanPos2.x<-0)
				{
					scanPos2.x=-0;
				}
				if(scanPos2.y>0)
				{
					scanPos2.y=0;
				}
				if(scanPos2.y<-0)
				{
					scanPos2.y=-0;
				}
				t1.position=scanPos2;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(scanPos2.x>1)
				{
					scanPos2.x=1;
				}
				if(scanPos2.x<-1)
				{
					scanPos2.x=-1;
				}
				if(scanPos2.y>1)
				{
					scanPos2.y=1;
				}
				if(scanPos2.y<-1)
				{
					scanPos2.y=-1;
				}
				t1.position=scanPos2;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(scanPos2.x>2)
				{
					scanPos2.x=2;
				}
				if(scanPos2.x<-2)
				{
					scanPos2.x=-2;
				}
				if(scanPos2.y>2)
				{
					scanPos2.y=2;
				}
				if(scanPos2.y<-2)
				{
					scanPos2.y=-2;
				}
				t1.position=scanPos2;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(scanPos2.x>3)
				{
					scanPos2.x=3;
				}
				if(scanPos2.x<-3)
				{
					scanPos2.x=-3;
				}
				if(scanPos2.y>3)
				{
					scanPos2.y=3;
				}
				if(scanPos2.y<-3)
				{
					scanPos2.y=-3;
				}
				t1.position=scanPos2;
			}
			// From this band on, the x and y limits differ; for example, [11, 12) allows x within
			// ±3 and y within ±4.
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(scanPos2.x>3)
				{
					scanPos2.x=3;
				}
				if(scanPos2.x<-3)
				{
					scanPos2.x=-3;
				}
				if(scanPos2.y>4)
				{
					scanPos2.y=4;
				}
				if(scanPos2.y<-4)
				{
					scanPos2.y=-4;
				}
				t1.position=scanPos2;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(scanPos2.x>4)
				{
					scanPos2.x=4;
				}
				if(scanPos2.x<-4)
				{
					scanPos2.x=-4;
				}
				if(scanPos2.y>5)
				{
					scanPos2.y=5;
				}
				if(scanPos2.y<-5)
				{
					scanPos2.y=-5;
				}
				t1.position=scanPos2;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(scanPos2.x>4)
				{
					scanPos2.x=4;
				}
				if(scanPos2.x<-4)
				{
					scanPos2.x=-4;
				}
				if(scanPos2.y>6)
				{
					scanPos2.y=6;
				}
				if(scanPos2.y<-6)
				{
					scanPos2.y=-6;
				}
				t1.position=scanPos2;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(scanPos2.x>5)
				{
					scanPos2.x=5;
				}
				if(scanPos2.x<-5)
				{
					scanPos2.x=-5;
				}
				if(scanPos2.y>7)
				{
					scanPos2.y=7;
				}
				if(scanPos2.y<-7)
				{
					scanPos2.y=-7;
				}
				t1.position=scanPos2;
			}
		}
		else
		{
			// While NewRay.flag is false, each new distinct position is appended to pos, and j
			// follows i. Example: frames at (1,1), (1,1), (2,1) store pos[0]=(1,1) and
			// pos[1]=(2,1), leaving i=j=1.
			t1.position=scanPos2;
			if(NewRay.flag == false)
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
			// The link flags are refreshed on every move, so they follow the live layout.
			JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Mathf.Round returns the even integer for halves, so 2.5 snaps to 2 and 3.5 to 4.
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(x,y,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the piece goes back to its newest recorded position, rounded,
			// or to TempPos if nothing was recorded. Otherwise it keeps its rounded position.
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

			// Second pass: puts the piece back at z = -1 and clears NewRay.doray in every branch.
			// With the flag set and a path recorded, j steps back twice. Example: j=3 lands on
			// pos[1], while j=1 steps to 0, then to -1, and lands at scanPos, the grab start.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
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
					NewRay.doray = false;
				}
			}
			else
			{
				// t is the field Update passes in as t1, so both refer to the same transform here.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			} 
		}
	}
	/// <summary>
	/// haste starts as plane and ends up as the parent of the last group joined in this call. That
	/// is the transform the level-end block gathers from.
	/// </summary>
	void Join()
	{
		Transform haste=plane;
		JoiningFlag();JoiningFlag();
		Transform[] childTransforms;
		// For each unjoined group whose link flags are all true: count goes up, the connect sound
		// may play, and every descendant of each listed ForJoin71 H transform is moved under the
		// parent of the group's first M transform. Renderers on children with the matching tag are
		// enabled.
		if(sub && FbR && FmR && FtR)
		{	
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				haste=ForJoin71.MbR.parent;
				// GetComponentsInChildren collects the whole subtree, including its root, before
				// any change. The root, and any child with the same name, are skipped.
				// DetachChildren then flattens the rest so that each one ends up directly under
				// haste.
				childTransforms =ForJoin71.HbR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HbR.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.HmR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HmR.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.HtR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HtR.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				
				// Clearing the flag makes later calls skip this group, so each group joins at most
				// once per Start.
				sub=false;
		}
		if(vap && Fp2R && FrR && Fa4R && Fi9R)
		{	
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
				haste=ForJoin71.Mp2R.parent;
				childTransforms =ForJoin71.Hp2R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Hp2R.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.HrR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HrR.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Ha4R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Ha4R.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Hi9R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Hi9R.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				vap=false;
		}
		if(exp && FxD && FaD && FiD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
				haste=ForJoin71.MxD.parent;
				childTransforms =ForJoin71.HxD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HxD.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.HaD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HaD.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.HiD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HiD.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				exp=false;
		}
		if(sol && Fo2D && Fd2D && Fi6D && Ft2D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
				haste=ForJoin71.Mo2D.parent;
				childTransforms =ForJoin71.Ho2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Ho2D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						// This group's first piece enables children tagged RunU, not Run; the con
						// and fus groups likewise use RunL and RunD for one piece each.
						if(child.tag=="RunU")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Hd2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Hd2D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Hi6D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Hi6D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Ht2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Ht2D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				sol=false;
		}
		if(con && FnD && Fn2D && Fa2D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
				haste=ForJoin71.MnD.parent;
				childTransforms =ForJoin71.HnD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HnD.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Hn2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Hn2D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="RunL")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Ha2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Ha2D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				con=false;
		}
		if(fus && FuD && Fi4D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
				haste=ForJoin71.MuD.parent;
				childTransforms =ForJoin71.HuD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.HuD.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				childTransforms =ForJoin71.Hi4D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=ForJoin71.Hi4D.transform.name)
					{
						child.DetachChildren();
						child.parent=haste;
						if(child.tag=="RunD")
						{
							child.renderer.enabled=true;
						}
					}
				}
				fus=false;
		}
		// music guards the level-end block so it runs once, even though Join keeps being called.
		// It turns off pinch zoom, the back, coin, hint and rajmudra controls and BackClick, then
		// plays the success clip and starts all four emitters.
		if(sub==false && vap==false && exp==false && sol==false && con==false && fus==false && music)
		{
                pinch=GetComponent<PinchZoom>();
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
				// Everything under haste, including haste itself, is moved under mid, skipping
				// only children named like mid. mid and plane are then centred at the origin with
				// the zoom set to 12.
				childTransforms =haste.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in childTransforms)
				{
					if(child.name!=mid.name)
					{
						child.DetachChildren();
						child.parent=mid;
					}
				}
				mid.position=new Vector3(0,0,mid.position.z);
				camera.orthographicSize=12;
                plane.position=new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				// Setting over starts Update's countdown to the LevelComplete animation.
				over=true;
				levelno=Application.loadedLevel+1;
				// soldavik_demo.dowork is set only the first time this level is cleared, matching the
				// reward rule in Update.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				{
					soldavik_demo.dowork=true;
				}
				// The event name uses the scene index read in Start, for example "Level 7".
				FlurryManager.logEvent("Level "+lno.ToString());
				// Looks up the current user's row by user name and writes the coin and hint totals
				// read at that moment. The coins added later through soldavik_demo.incr_coin reach the
				// backend on a later sync.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// Neither the query task nor SaveAsync's task is awaited, so Join returns before
				// the row is read or saved.
				query.FirstAsync().ContinueWith(t => {
				ParseObject Obj = t.Result;
				Obj["total_coin_count"] = totalCoins;
				Obj["total_hint_used_count"]=totalHints; 
				Obj.SaveAsync();
				return;

				});
		}
	} 
	/// <summary>
	/// For each group still unjoined, a link flag becomes true only when three things hold: the
	/// ForJoin71 D value is below 0.6, the collider of the H member has the expected name, and its
	/// transform matches the M transform exactly on one axis. Example: DxD 0.4, collider named p
	/// and equal x set FxD; DxD 0.6 clears it, since the test is strict. Flags of groups already
	/// joined are not refreshed and keep their last value.
	/// </summary>
	void JoiningFlag()
	{
	if(exp)
		{
			if(ForJoin71.DxD<0.6 && ForJoin71.HxD.collider.name=="p")
			{
				// The test is exact float equality; positions snapped by ObjEnded hold whole-unit
				// values, so pieces in the same column compare equal.
				if(ForJoin71.HxD.collider.transform.position.x==ForJoin71.MxD.position.x)
				{
					FxD=true;
				}
				else
				{
					FxD=false;
				}
			}
			else
			{
				FxD=false;
			}
			 if(ForJoin71.DaD<0.6 && ForJoin71.HaD.collider.name=="n3")
			{
				if(ForJoin71.HaD.collider.transform.position.x==ForJoin71.MaD.position.x)
				{
					FaD=true;
				}
				else
				{
					FaD=false;
				}
			}
			else 
			{
				FaD=false;
			}
			if(ForJoin71.DiD<0.6 && ForJoin71.HiD.collider.name=="o8")
			{
				if(ForJoin71.HiD.collider.transform.position.x==ForJoin71.MiD.position.x)
				{
					FiD=true;
				}
				else
				{
					FiD=false;
				}
			}
			else
			{
				FiD=false;
			}
		}
		if(sol)
		{
			if(ForJoin71.Do2D<0.6 && ForJoin71.Ho2D.collider.name=="l2")
			{
				if(ForJoin71.Ho2D.collider.transform.position.x==ForJoin71.Mo2D.position.x)
				{
					Fo2D=true;
				}
				else
				{
					Fo2D=false;
				}
			}
			else
			{
				Fo2D=false;
			}
			if(ForJoin71.Dd2D<0.6 && ForJoin71.Hd2D.collider.name=="i5")
			{
				if(ForJoin71.Hd2D.collider.transform.position.x==ForJoin71.Md2D.position.x)
				{
					Fd2D=true;
				}
				else
				{
					Fd2D=false;
				}
			}
			else
			{
				Fd2D=false;
			}
			if(ForJoin71.Di6D<0.6 && ForJoin71.Hi6D.collider.name=="c2")
			{
				if(ForJoin71.Hi6D.collider.transform.position.x==ForJoin71.Mi6D.position.x)
				{
					Fi6D=true;
				}
				else
				{
					Fi6D=false;
				}
			}
			else
			{
				Fi6D=false;
			}
			if(ForJoin71.Dt2D<0.6 && ForJoin71.Ht2D.collider.name=="i1")
			{
				if(ForJoin71.Ht2D.collider.transform.position.x==ForJoin71.Mt2D.position.x)
				{
					Ft2D=true;
				}
				else
				{
					Ft2D=false;
				}
			}
			else
			{
				Ft2D=false;
			}
		}
		if(con)
		{
			if(ForJoin71.DnD<0.6 && ForJoin71.HnD.collider.name=="d")
			{
				if(ForJoin71.HnD.collider.transform.position.x==ForJoin71.MnD.position.x)
				{
					FnD=true;
				}
				else
				{
					FnD=false;
				}
			}
			else
			{
				FnD=false;
			}
			if(ForJoin71.Dn2D<0.6 && ForJoin71.Hn2D.collider.name=="s3")
			{
				if(ForJoin71.Hn2D.collider.transform.position.x==ForJoin71.Mn2D.position.x)
				{
					Fn2D=true;
				}
				else
				{
					Fn2D=false;
				}
			}
			else
			{
				Fn2D=false;
			}
			if(ForJoin71.Da2D<0.6 && ForJoin71.Ha2D.collider.name=="t4")
			{
				if(ForJoin71.Ha2D.collider.transform.position.x==ForJoin71.Ma2D.position.x)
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
		if(fus)
		{
			if(ForJoin71.DuD<0.6 && ForJoin71.HuD.collider.name=="s4")
			{
				if(ForJoin71.HuD.collider.transform.position.x==ForJoin71.MuD.position.x)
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
			if(ForJoin71.Di4D<0.6 && ForJoin71.Hi4D.collider.name=="o4")
			{
				if(ForJoin71.Hi4D.collider.transform.position.x==ForJoin71.Mi4D.position.x)
				{
					Fi4D=true;
				}
				else
				{
					Fi4D=false;
				}
			}
			else
			{
				Fi4D=false;
			}
			
		}
		// The sub and vap groups compare y instead of x, so their pieces must share a row.
		if(sub)
		{
			if(ForJoin71.DbR<0.6 && ForJoin71.HbR.collider.name=="l")
			{
				if(ForJoin71.HbR.collider.transform.position.y==ForJoin71.MbR.position.y)
				{
					FbR=true;
				}
				else
				{
					FbR=false;
				}
			}
			else
			{
				FbR=false;
			}
			if(ForJoin71.DmR<0.6 && ForJoin71.HmR.collider.name=="a2")
			{
				if(ForJoin71.HmR.collider.transform.position.y==ForJoin71.MmR.position.y)
				{
					FmR=true;
				}
				else
				{
					FmR=false;
				}
			}
			else
			{
				FmR=false;
			}
			if(ForJoin71.DtR<0.6 && ForJoin71.HtR.collider.name=="i7")
			{
				if(ForJoin71.HtR.collider.transform.position.y==ForJoin71.MtR.position.y)
				{
					FtR=true;
				}
				else
				{
					FtR=false;
				}
			}
			else
			{
				FtR=false;
			}
		}
		if(vap)
		{
			if(ForJoin71.Dp2R<0.6 && ForJoin71.Hp2R.collider.name=="o5")
			{
				if(ForJoin71.Hp2R.collider.transform.position.y==ForJoin71.Mp2R.position.y)
				{
					Fp2R=true;
				}
				else
				{
					Fp2R=false;
				}
			}
			else
			{
				Fp2R=false;
			}
			if(ForJoin71.DrR<0.6 && ForJoin71.HrR.collider.name=="i8")
			{
				if(ForJoin71.HrR.collider.transform.position.y==ForJoin71.MrR.position.y)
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
			if(ForJoin71.Da4R<0.6 && ForJoin71.Ha4R.collider.name=="t3")
			{
				if(ForJoin71.Ha4R.collider.transform.position.y==ForJoin71.Ma4R.position.y)
				{
					Fa4R=true;
				}
				else
				{
					Fa4R=false;
				}
			}
			else
			{
				Fa4R=false;
			}
			if(ForJoin71.Di9R<0.6 && ForJoin71.Hi9R.collider.name=="o6")
			{
				if(ForJoin71.Hi9R.collider.transform.position.y==ForJoin71.Mi9R.position.y)
				{
					Fi9R=true;
				}
				else
				{
					Fi9R=false;
				}
			}
			else
			{
				Fi9R=false;
			}
		}
	}
}

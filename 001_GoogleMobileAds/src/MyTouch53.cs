/*
 * Handles one puzzle level's touch input and piece joining. One finger drags a tapped piece's
 * parent, or the board named "GameObject"; two or more fingers suspend dragging. Update routes
 * touch phases to ObjBegan, ObjMove and ObjEnded, which share the drag offset, screen depth and
 * the position trail in pos, i and j. Six frames after a touch ends, Join calls JoiningFlag to
 * rebuild alignment flags from ForJoin53's static fields, then reparents each matched group and
 * clears its static flag. Once every group flag is false, Join plays the finish effects and saves
 * totals to Parse, and Update later shows the level-complete animator.
 */
using UnityEngine;
using Parse;
using System;

public class MyTouch53 : MonoBehaviour {
	/// <summary>
	/// One flag per group, true while that group is still unjoined. Start sets all ten true, and
	/// Join clears each one once, when its pair flags hold. Update stops handling touches once all
	/// ten are false.
	/// </summary>
	public static bool emp,prin,kni,pal,kin,fort,epr,quee,empi,pri;
	/// <summary>
	/// Pair flags rebuilt by JoiningFlag. Names ending in R compare y positions, and names ending
	/// in D compare x positions. Join reads them to decide which groups to merge.
	/// </summary>
	private bool FpR,Fe1R,Fr2R,FcR,FiR,Fi2R,FaR,Fa1R,Fo1R,Fe1D,Fr3D,Fn1D,Fm1D,Fi2D,Fr4D,Fe5D,Fs1D;
	/// <summary>
	/// i is the index of the last recorded trail point (-1 means none), and j is the cursor
	/// ObjEnded steps back from. w1 limits the connect sound: because the test is count&lt;w1, only
	/// the first nine joins play it.
	/// </summary>
	private int i=-1,j,w1=10;
	private bool music;
	private bool isdown=false;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	/// <summary>
	/// Trail of dragged positions, holding up to 5000 entries. ObjMove adds a point only when the
	/// position has changed since the last one.
	/// </summary>
	private Vector3 []pos=new Vector3[5000];
	private Vector3 q,Border;
	private float l;
	private Transform t;
	/// <summary>
	/// Set false as soon as two or more fingers touch, and true again only when no finger is down.
	/// A pinch that drops to one finger therefore never starts a drag.
	/// </summary>
	private bool mov=false;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts Update's frame timer. work gates all touch handling and goes false when the
	/// level-complete panel is shown.
	/// </summary>
	public static bool over,work;
	private int timer=0;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count numbers the joins made so far, for the sound limit. wait counts frames after a touch
	/// ends.
	/// </summary>
	private int count=0,wait=0;
	private bool w = false;
	public AudioClip connect;
	public AudioClip success;
	
	private GameObject back,hcoin,bulb,rajmudra;
	
	private int lno,coin;
	
	/// <summary>
	/// Caches scene objects by name and resets this level's state. The static flags must be reset
	/// here, because static fields keep their values across scene loads.
	/// </summary>
	void Start () {
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		pri=empi=quee=epr=fort=kin=pal=kni=prin=emp=true;
		FpR=Fe1R=Fr2R=FcR=FiR=Fi2R=FaR=Fa1R=Fo1R=Fe1D=Fr3D=Fn1D=Fm1D=Fi2D=Fr4D=Fe5D=Fs1D=false;
		music = true;
		// lno is the scene index. It forms the analytics event name sent when the level completes.
		lno=Application.loadedLevel;
		print(lno);
		// Hides all four finish particle emitters; they are turned on only by Join's completion
		// branch.
		p.enabled = false;
		p.renderer.enabled=false;
		p1.enabled = false;
		p1.renderer.enabled=false;
		p2.enabled = false;
		p2.renderer.enabled=false;
		p3.enabled = false;
		p3.renderer.enabled=false;
		
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;	timer=0;
		work=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Grants the level reward once per incr_coin signal. Coins rise only when the saved
		// LevelCount is at or below this scene's index. Example: at scene 3 with LevelCount 3,
		// coins go up by 5 and LevelCount becomes 4; a replay then finds 4 > 3 and adds nothing.
		// The signal is cleared in both cases.
		if(soldavik_demo.incr_coin )
		{
			levelno = Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		
		// Delays Join after a drop. Ended sets w, and wait then counts one per frame, so Join runs
		// on the sixth frame, when wait reaches 6.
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
		
		// After the puzzle is finished, timer counts frames. After 180 of them the level-complete
		// animator turns on and touch input stops. Clearing over freezes timer at 181, so this
		// block keeps running every later frame.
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
		
		int touchCount = Input.touchCount;
		if (touchCount == 0)
			mov=true;
		
		if (touchCount >= 2)
			mov=false;
		
		// When every group is joined, touches are ignored; the empty branch only blocks the one
		// below.
		if(!emp && !prin && !kni && !pal && !kin && !fort && !epr && !quee && !empi && !pri)
		{
			
		}
		else if (mov == true && work==true && touchCount == 1)
			{
	        	// g and t are set only on Began, and the later phases reuse them. A Began that
	        	// hits nothing leaves g null, so the Moved, Stationary and Ended checks skip that
	        	// touch.
	        	Touch touch = Input.GetTouch(0);
	       		if (touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g=null;
					if (Physics.Raycast(ray,out hit ))
					{
						g=hit.collider.gameObject;
						// Colliders with these names are not draggable here. "Plane" is handled
						// separately below.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!= "next" && g.name!="replay" && g.name!="play")
						{
							t=g.transform.parent;
							// Starts a fresh trail for this drag, so ObjEnded can only step back
							// through positions from this drag.
							i=j=-1;
							print(t.name);
							// Parents with these names stay where they are, because the assignment
							// writes back the same position. Any other parent is lifted to z = -2
							// while it is held.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"  )
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							else
							{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
							}
						}
						// A Plane hit drags its parent without a z lift or trail reset. ObjMove
						// clamps that parent only when it is named "GameObject".
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							
							ObjBegan(t);
						}
					}
				}
				
				// Moved and Stationary both follow the finger, so a piece held still still re-runs
				// the trail and flag logic every frame.
				if (g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!= "next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"  )
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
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
				
				if (g != null && touch.phase == TouchPhase.Stationary)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!= "next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"  )
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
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
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!= "next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" ||  t.name=="loading" )
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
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
					// Arms the delay that leads to Join; see the wait counter above.
					w=true;
				}
			}
		
	}
	
	/// <summary>
	/// Stores the difference between the object and the finger's world point, measured at the
	/// object's screen depth. This stops the object jumping to the finger. Example: object at (3,2)
	/// with the finger mapping to (2.5,2) gives an x offset of 0.5, kept for the whole drag.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
        screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		// Reuses screenPoint.z from ObjBegan, so the finger maps onto the same depth plane every
		// frame.
		Vector3 tmp = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
               
       		Vector3 objPosition = Camera.main.ScreenToWorldPoint(tmp)+ offset;
    		// Panning the board is clamped by this object's own camera size. A smaller size allows
    		// a wider pan. Example: size 12.5 falls in [12,13), so a target of (4,-5) is clamped
    		// to (3,-3). Sizes outside 8 to 15 match no band, so the board does not move. Exactly
    		// 14.4 uses the ±1 band.
    		if(t1.name=="GameObject")
    		{
				if(camera.orthographicSize>14.4 && camera.orthographicSize <= 15)
				{
					if(objPosition.x>0)
					objPosition.x=0;
					if(objPosition.x<-0)
					objPosition.x=-0;
					if(objPosition.y>0)
					objPosition.y=0;
					if(objPosition.y<-0)
					objPosition.y=-0;
					t1.position=objPosition;
				}
				
				if(camera.orthographicSize>=14 && camera.orthographicSize <= 14.4)
				{
					if(objPosition.x>1)
					objPosition.x=1;
					if(objPosition.x<-1)
					objPosition.x=-1;
					if(objPosition.y>1)
					objPosition.y=1;
					if(objPosition.y<-1)
					objPosition.y=-1;
					t1.position=objPosition;
				}
				
				if(camera.orthographicSize>=13 && camera.orthographicSize < 14)
				{
					if(objPosition.x>2)
					objPosition.x=2;
					if(objPosition.x<-2)
					objPosition.x=-2;
					if(objPosition.y>2)
					objPosition.y=2;
					if(objPosition.y<-2)
					objPosition.y=-2;
					t1.position=objPosition;
				}
				if(camera.orthographicSize>=12 && camera.orthographicSize < 13)
				{
					if(objPosition.x>3)
					objPosition.x=3;
					if(objPosition.x<-3)
					objPosition.x=-3;
					if(objPosition.y>3)
					objPosition.y=3;
					if(objPosition.y<-3)
					objPosition.y=-3;
					t1.position=objPosition;
				}
				if(camera.orthographicSize>=11 && camera.orthographicSize < 12)
				{
					if(objPosition.x>3)
					objPosition.x=3;
					if(objPosition.x<-3)
					objPosition.x=-3;
					if(objPosition.y>4)
					objPosition.y=4;
					if(objPosition.y<-4)
					objPosition.y=-4;
					t1.position=objPosition;
				}
				if(camera.orthographicSize>=10 && camera.orthographicSize < 11)
				{
					if(objPosition.x>4)
					objPosition.x=4;
					if(objPosition.x<-4)
					objPosition.x=-4;
					if(objPosition.y>5)
					objPosition.y=5;
					if(objPosition.y<-5)
					objPosition.y=-5;
					t1.position=objPosition;
				}
				if(camera.orthographicSize>=9 && camera.orthographicSize < 10)
				{
					if(objPosition.x>4)
					objPosition.x=4;
					if(objPosition.x<-4)
					objPosition.x=-4;
					if(objPosition.y>6)
					objPosition.y=6;
					if(objPosition.y<-6)
					objPosition.y=-6;
					t1.position=objPosition;
				}
				if(camera.orthographicSize>=8 && camera.orthographicSize < 9)
				{
					if(objPosition.x>5)
					objPosition.x=5;
					if(objPosition.x<-5)
					objPosition.x=-5;
					if(objPosition.y>7)
					objPosition.y=7;
					if(objPosition.y<-7)
					objPosition.y=-7;
					t1.position=objPosition;
				}
    		}
		else
		{
		// The piece follows the finger exactly. While NewRay.flag is false, each new position is
		// appended to the trail and j is set to the newest entry. While it is true, nothing is
		// recorded, so the trail keeps the positions from before. JoiningFlag then re-evaluates
		// alignment on every move frame.
		t1.position=objPosition;
		if(!NewRay.flag)
		{
			if(i==-1)
				{
				i=i+1;
				TempPos=t1.position;
				pos[i]=TempPos;
				}
				 else	if(t1.position!=TempPos)
				{
				i=i+1;
				TempPos=t1.position;
				pos[i]=TempPos;
				}
			j=i;
		}
		JoiningFlag();
		}
	}
	
	void ObjEnded(Transform t1)
	{
		float x,y;
		  // Snaps to whole units with Mathf.Round, which sends halves to the even number. Example:
		  // (2.6, -1.4) becomes (3, -1), and 2.5 becomes 2.
		  x=Mathf.Round(t1.position.x);
          		y=Mathf.Round(t1.position.y);
            if(t1.name=="GameObject")
            {
				x=Mathf.Round(t1.position.x);
          		y=Mathf.Round(t1.position.y);
          		t1.position=new Vector3(x,y,t1.position.z);
            }
			if(t1.name!="GameObject")
			{
				// When NewRay.flag is set on release, the piece goes back to its last trail point,
				// rounded. If no point was recorded, it goes back to TempPos.
				if(NewRay.flag)
				{
				if(j==-1)
				t1.position=TempPos;
				else 
				t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
				else
				t1.position=new Vector3(x,y,-2);
				
				// Then it steps back up to two more trail entries and drops to z = -1. If j
				// reaches -1, it uses scanPos, the drag's start position. Example: j = 4 ends at
				// pos[2]; j = 0 ends at scanPos.
				if(NewRay.flag)
				{
					if(j==-1){
					t1.position=new Vector3(TempPos.x,TempPos.y,-1); NewRay.doray=false;}
					else
					{
						j--;
						t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
				if(NewRay.flag)
				{
					if(j==-1){
					t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
					else
					{
						j--;
						t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					}
				}	
				NewRay.doray=false;}
				}
				else
					
					{t1.position=new Vector3(t1.position.x,t.position.y,-1); NewRay.doray=false;}
			}
	}
	 /// <summary>
	 /// Merges each pending group whose pair flags all hold, in a fixed order. Flags are first
	 /// rebuilt from ForJoin53's current values. par ends as the target parent of the last group
	 /// merged in this call, and the completion block uses it.
	 /// </summary>
	 void Join()
	 {
		Transform par=plane;

		JoiningFlag();
		JoiningFlag();
		Transform []childObjects;
		if(emp && FpR && Fe1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			// The target is the parent of the M side. Every descendant of the H side moves under
			// it, first dropping its own children so they are moved one by one.
			// GetComponentsInChildren includes the root itself, and the name check excludes it.
			// Only children tagged "Run" become visible.
			par=ForJoin53.MpR.parent;
			childObjects=ForJoin53.HpR.transform.GetComponentsInChildren<Transform>();
					
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.HpR.transform.name)
				{
					t1.DetachChildren();
					
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.He1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.He1R.transform.name)
				{
					t1.DetachChildren();
					
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			emp=false;
		}
		
		if(prin && Fr2R && FcR)
		{	
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Mr2R.parent;
			childObjects=ForJoin53.Hr2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hr2R.transform.name)
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.HcR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.HcR.transform.name )
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			prin=false;
		}
		
		if(kni && FiR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.MiR.parent;
			childObjects=ForJoin53.HiR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.HiR.transform.name )
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			kni=false;
		}
		
		if(pal && FaR && Fa1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.MaR.parent;
			childObjects=ForJoin53.HaR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.HaR.transform.name)
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.Ha1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Ha1R.transform.name)
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			pal=false;
		}
		
		if(kin && Fi2R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Mi2R.parent;
			childObjects=ForJoin53.Hi2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hi2R.transform.name)
					{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			kin=false;
		}
		
		if(fort && Fo1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Mo1R.parent;
			childObjects=ForJoin53.Ho1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Ho1R.transform.name )
					{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
					t1.renderer.enabled=true;
				}
			}
			fort=false;
		}
		
		// This three-way group needs all three x-aligned flags. Its middle part reveals
		// "RunU"-tagged children instead of "Run".
		if(epr && Fr3D && Fn1D && Fe5D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Mr3D.parent;
			childObjects=ForJoin53.Hr3D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hr3D.transform.name)
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
					t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.Hn1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hn1D.transform.name )
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="RunU")
						t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.He5D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.He5D.transform.name )
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
					t1.renderer.enabled=true;
				}
			}
			epr=false;
		}
		
		// This single-pair group reveals "RunL"-tagged children.
		if(quee && Fe1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Me1D.parent;
			childObjects=ForJoin53.He1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.He1D.transform.name)
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="RunL")
						t1.renderer.enabled=true;
				}
			}
			quee=false;
		}
		
		if(empi && Fm1D && Fi2D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Mm1D.parent;
			childObjects=ForJoin53.Hm1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hm1D.transform.name )
				{	t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.Hi2D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hi2D.transform.name )
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			empi=false;
		}
		
		if(pri && Fr4D && Fs1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
	       		audio.Play();
			}
			par=ForJoin53.Mr4D.parent;
			childObjects=ForJoin53.Hr4D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hr4D.transform.name )
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			
			childObjects=ForJoin53.Hs1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=ForJoin53.Hs1D.transform.name)
				{
					t1.DetachChildren();
					t1.parent=par;
					if(t1.tag=="Run")
						t1.renderer.enabled=true;
				}
			}
			pri=false;
		}
		
		// Runs once, in the call that clears the last group; clearing music prevents a repeat. It
		// turns off pinch zoom, the back, coin, bulb and stamp controls and BackClick. It plays
		// success and starts the four emitters, moves everything under par beneath mid, and
		// re-centres mid and the board at camera size 12.
		if(!emp && !prin && !kni && !pal && !kin && !fort && !epr && !quee && !empi && !pri && music)
		{
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music = false;
			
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
			
			p.enabled = true;
			p.renderer.enabled=true;
			p1.enabled = true;
			p1.renderer.enabled=true;
			p2.enabled = true;
			p2.renderer.enabled=true;
			p3.enabled = true;
			p3.renderer.enabled=true;
			childObjects=par.transform.GetComponentsInChildren<Transform>();
					
			foreach (Transform t1 in childObjects )
			{
				if (t1.name!=mid.name)
				{
					t1.DetachChildren();
					t1.parent=mid;
				}
			}
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts Update's 180-frame countdown to the level-complete panel. dowork is signalled
			// only when the saved LevelCount shows this scene has not been counted yet.
			over=true;
			levelno = Application.loadedLevel+1;
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);
			
			
			// Looks up the current user's row in UserDataTable by user_name and writes the coin
			// and hint totals. The totals are read before the async call, so the continuation
			// saves those values even if PlayerPrefs changes later. ContinueWith runs after the
			// query finishes, not within this frame.
			var query =ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject userItem = t.Result;
				userItem["total_coin_count"]=totalCoins;
				userItem["total_hint_used_count"]=totalHints;
				userItem.SaveAsync();
			});
		}
	}
	
	/// <summary>
	/// For each pending group, a flag is true only when three things hold. ForJoin53's distance for
	/// that pair must be under 0.6. The H side's collider name must equal the fixed expected name.
	/// Its transform must equal the M side's on one axis: x for D flags, y for R flags. The
	/// comparison is exact float equality, which whole-number positions from ObjEnded's rounding
	/// can meet.
	/// </summary>
	void JoiningFlag()
	{
		// This group needs three x-aligned pairs. Join merges it only when all three flags hold
		// together.
		if(epr)
		{
			
			if(ForJoin53.Dr3D<0.6 && ForJoin53.Hr3D.collider.name==Convert.ToString("i"))
			{
				if(ForJoin53.Hr3D.collider.transform.position.x==ForJoin53.Mr3D.position.x)
				Fr3D=true;
				else 
				Fr3D=false;
			}
			else 
			Fr3D=false;
			
			if(ForJoin53.Dn1D<0.6 && ForJoin53.Hn1D.collider.name==Convert.ToString("c1"))
			{
				if(ForJoin53.Hn1D.collider.transform.position.x==ForJoin53.Mn1D.position.x)
				Fn1D=true;
				else 
				Fn1D=false;
			}
			else 
			Fn1D=false;
			
			if(ForJoin53.De5D<0.6 && ForJoin53.He5D.collider.name==Convert.ToString("s3"))
			{
				if(ForJoin53.He5D.collider.transform.position.x==ForJoin53.Me5D.position.x)
				Fe5D=true;
				else 
				Fe5D=false;
			}
			else 
			Fe5D=false;
		}
		
		// This group has a single x-aligned pair.
		if(quee)
		{
			if(ForJoin53.De1D<0.6 && ForJoin53.He1D.collider.name==Convert.ToString("e2"))
			{
				if(ForJoin53.He1D.collider.transform.position.x==ForJoin53.Me1D.position.x)
				Fe1D=true;
				else 
				Fe1D=false;
			}
			else 
			Fe1D=false;
		}
		
		// Two x-aligned pairs.
		if(empi)
		{
			if(ForJoin53.Dm1D<0.6 && ForJoin53.Hm1D.collider.name==Convert.ToString("p2"))
			{
				if(ForJoin53.Hm1D.collider.transform.position.x==ForJoin53.Mm1D.position.x)
				Fm1D=true;
				else 
				Fm1D=false;
			}
			else 
			Fm1D=false;
			
			if(ForJoin53.Di2D<0.6 && ForJoin53.Hi2D.collider.name==Convert.ToString("r5"))
			{
				if(ForJoin53.Hi2D.collider.transform.position.x==ForJoin53.Mi2D.position.x)
				Fi2D=true;
				else 
				Fi2D=false;
			}
			else 
			Fi2D=false;
		}
		
		// Two x-aligned pairs.
		if(pri)
		{
			if(ForJoin53.Dr4D<0.6 && ForJoin53.Hr4D.collider.name==Convert.ToString("i3"))
			{
				if(ForJoin53.Hr4D.collider.transform.position.x==ForJoin53.Mr4D.position.x)
				Fr4D=true;
				else 
				Fr4D=false;
			}
			else 
			Fr4D=false;
			
			if(ForJoin53.Ds1D<0.6 && ForJoin53.Hs1D.collider.name==Convert.ToString("o1"))
			{
				if(ForJoin53.Hs1D.collider.transform.position.x==ForJoin53.Ms1D.position.x)
				Fs1D=true;
				else 
				Fs1D=false;
			}
			else 
			Fs1D=false;
		}
		
		// From this point the groups align on y. This one has two pairs.
		if(emp)
		{
			if(ForJoin53.DpR<0.6 && ForJoin53.HpR.collider.name==Convert.ToString("e1"))
			{
				if(ForJoin53.HpR.collider.transform.position.y==ForJoin53.MpR.position.y)
				FpR=true;
				else 
				FpR=false;
			}
			else 
			FpR=false;
			
			if(ForJoin53.De1R<0.6 && ForJoin53.He1R.collider.name==Convert.ToString("r"))
			{
				if(ForJoin53.He1R.collider.transform.position.y==ForJoin53.Me1R.position.y)
				Fe1R=true;
				else 
				Fe1R=false;
			}
			else 
			Fe1R=false;
		}
		
		// Two y-aligned pairs.
		if(prin)
		{
			if(ForJoin53.Dr2R<0.6 && ForJoin53.Hr2R.collider.name==Convert.ToString("i1"))
			{
				if(ForJoin53.Hr2R.collider.transform.position.y==ForJoin53.Mr2R.position.y)
				Fr2R=true;
				else 
				Fr2R=false;
			}
			else 
			Fr2R=false;
			
			if(ForJoin53.DcR<0.6 && ForJoin53.HcR.collider.name==Convert.ToString("e3"))
			{
				if(ForJoin53.HcR.collider.transform.position.y==ForJoin53.McR.position.y)
				FcR=true;
				else 
				FcR=false;
			}
			else 
			FcR=false;
		}
		
		// A single y-aligned pair.
		if(kni)
		{
			if(ForJoin53.DiR<0.6 && ForJoin53.HiR.collider.name==Convert.ToString("g"))
			{
				if(ForJoin53.HiR.collider.transform.position.y==ForJoin53.MiR.position.y)
				FiR=true;
				else 
				FiR=false;
			}
			else 
			FiR=false;
		}
		
		// Two y-aligned pairs; the second expects the same collider name as the three-way group
		// above.
		if(pal)
		{
			if(ForJoin53.DaR<0.6 && ForJoin53.HaR.collider.name==Convert.ToString("l"))
			{
				if(ForJoin53.HaR.collider.transform.position.y==ForJoin53.MaR.position.y)
				FaR=true;
				else 
				FaR=false;
			}
			else 
			FaR=false;
				
			if(ForJoin53.Da1R<0.6 && ForJoin53.Ha1R.collider.name==Convert.ToString("c1"))
			{
				if(ForJoin53.Ha1R.collider.transform.position.y==ForJoin53.Ma1R.position.y)
				Fa1R=true;
				else 
				Fa1R=false;
			}
			else 
			Fa1R=false;
		}
		
		// A single y-aligned pair.
		if(kin)
		{
			if(ForJoin53.Di2R<0.6 && ForJoin53.Hi2R.collider.name==Convert.ToString("n3"))
			{
				if(ForJoin53.Hi2R.collider.transform.position.y==ForJoin53.Mi2R.position.y)
				Fi2R=true;
				else 
				Fi2R=false;
			}
			else 
			Fi2R=false;
		}
		
		// A single y-aligned pair. It is the last check before Join reads the flags.
		if(fort)
		{
			if(ForJoin53.Do1R<0.6 && ForJoin53.Ho1R.collider.name==Convert.ToString("r6"))
			{
				if(ForJoin53.Ho1R.collider.transform.position.y==ForJoin53.Mo1R.position.y)
				Fo1R=true;
				else 
				Fo1R=false;
			}
			else 
			Fo1R=false;
		}
	}
}

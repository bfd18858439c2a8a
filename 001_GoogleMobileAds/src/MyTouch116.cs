/*
 * Drives a touch puzzle in one scene. A single-finger drag moves a piece or pans the board. On
 * release, a piece snaps to whole-number coordinates, or, when NewRay.flag is set, it is stepped
 * back along its recorded trail. Six frames after each release, Update calls Join, which re-checks
 * alignment through JoiningFlag using distances and hits published by ForJoin116, then reparents
 * each matched group under its target. Eight static pending flags, one per group, drive both
 * steps; once all are cleared the board is gathered under mid, effects play, progress is logged
 * and sent to Parse, and 180 frames later the level-complete animator is triggered.
 */
using UnityEngine;
using Parse;

public class MyTouch116 : MonoBehaviour
{
	
	/// <summary>
	/// Eight pending groups, each true until Join attaches it and reset to true in Start. When all
	/// are false the level is complete and Update stops handling touches.
	/// </summary>
	public static bool lim,can,pas,dus,pal,kni,col,tex;		
	/// <summary>
	/// Per-link match flags, refreshed by JoiningFlag and read by Join; a group joins only when
	/// every one of its links is true.
	/// </summary>
	bool FiR=false,FaR=false,FvR=false,Fu1R=false,Fa1R=false,Fl1R=false,Fe1R=false;
	bool Fi1D=false,Fl1D=false,FuD=false,FxD=false,Fu1D=false;
	bool Fs1R=false;
	
	/// <summary>
	/// i is the index of the newest entry in pos for the current drag, -1 before any entry; j
	/// copies it and is what ObjEnded steps back through.
	/// </summary>
	int i=-1,j;
	/// <summary>
	/// Trail of distinct positions a piece passes through while NewRay.flag is false, restarted at
	/// each touch Began.
	/// </summary>
	Vector3[] pos=new Vector3[5000];	
	/// <summary>
	/// One-shot guard so the completion block in Join runs once.
	/// </summary>
	bool music;
	
	bool isdown=false;
	/// <summary>
	/// World position of the dragged object at touch Began; ObjEnded returns the piece here when
	/// stepping back empties the trail.
	/// </summary>
	Vector3 scanPos;	
	/// <summary>
	/// Difference between the object and the touch point in world space, so the object keeps its
	/// grab point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;	
	/// <summary>
	/// Only its z, the object's screen depth, is used, to unproject later touches at that same
	/// depth.
	/// </summary>
	Vector3 screenPoint;	
	
	/// <summary>
	/// Last recorded trail position; ObjBegan sets it to the start position.
	/// </summary>
	Vector3 TempPos;	
	Vector3 q;
	Vector3 Border;
	float l;
	/// <summary>
	/// The connect clip plays only while count is below this, so joins 1 to 7 play it and the
	/// eighth join, which completes the level, is followed by the success clip alone.
	/// </summary>
	int w1=8;	
	
	/// <summary>
	/// Parent of the touched collider, found at Began and reused by the later phases of the same
	/// touch.
	/// </summary>
	Transform t;
	/// <summary>
	/// Set false once two or more fingers are down and true again only when all fingers lift, so a
	/// pinch never turns into a drag.
	/// </summary>
	bool mov;
	
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	
	/// <summary>
	/// over starts the completion countdown; work gates all touch handling and is cleared when the
	/// countdown ends.
	/// </summary>
	public static bool over=false,work;
	int timer=0;    
	Animator light;	
	public Transform mid;
	public static int levelno;
	
	/// <summary>
	/// count is the number of joins made so far; wait counts frames after a release while iw is
	/// set.
	/// </summary>
	int count=0,wait=0;
	bool iw=false;	
	
	public AudioClip connect,success;
	/// <summary>
	/// Caches scene objects by name, marks all eight groups pending and all links unmatched, hides
	/// the four end-of-level emitters, turns the light off and opens touch handling.
	/// </summary>
	void Start ()
	{	   
		back=GameObject.Find("previous");	
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");	
       
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();

        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		lim=can=pas=dus=pal=kni=col=tex=true;
		FiR=FaR=FvR=Fs1R=Fu1R=Fa1R=Fl1R=Fe1R=Fi1D=Fl1D=FuD=FxD=Fu1D=false;
		
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		
		p.enabled = false;
		p.GetComponent<Renderer>().enabled = false;
        p1.enabled = false;
        p1.GetComponent<Renderer>().enabled = false;
        p2.enabled = false;
        p2.GetComponent<Renderer>().enabled = false;
        p3.enabled = false;
        p3.GetComponent<Renderer>().enabled = false;
		count=0;
		
		mov=true;
     	light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	
	void Update ()
	{	    
		// Five coins are granted only the first time this level is passed, detected by LevelCount
		// not yet exceeding the loaded scene index. Example: on scene 4 with LevelCount 4, coins
		// rise by 5 and LevelCount becomes 5, so replaying scene 4 later adds nothing.
		if(soldavik_demo.incr_coin)
		{	levelno=Application.loadedLevel+1;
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
		
		// Join is delayed after a release: iw is set at Ended, and on the sixth following frame
		// wait passes 5, Join runs and the delay resets.
		if(iw)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;
			iw=false;	
		}
		
		// After completion, over counts frames; once timer passes 180, touches stop and the
		// level-complete animator and onhit.isadd are set. timer is not reset, so this block
		// repeats on every later frame.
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
		
		int touchCount=Input.touchCount;
		if(touchCount==0)
		{	mov=true;	}
		if(touchCount>=2)
		{	mov=false;	}

		// With every group joined, touches are ignored.
		if(lim==false && can==false && pas==false && dus==false && pal==false && kni==false && col==false && tex==false)
		{
			;
		}
		else if(mov && work==true && touchCount==1)		
		{			
			Touch touch=Input.GetTouch(0);//Get The Touch
			
			if(touch.phase==TouchPhase.Began)	//Check whether Touch Began							
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);//get ray from touch posion
				RaycastHit hit; //Hit point in 3D.
				g=null;
				if (Physics.Raycast (ray, out hit))//check whether the ray hits any one ya not
				{
					g=hit.collider.gameObject;//set gameObj to the obj that is touched.
					// The plane, the board edges and the menu buttons (matched by collider name)
					// are not dragged this way; anything else moves its parent transform.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						t=g.transform.parent;
						i=j=-1;	//some logic to store touched points
						print(t.name);
						// These parents are panels; assigning back their unchanged position leaves
						// them where they are.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							// z -2 marks the piece as being dragged; ObjEnded puts it back at -1.
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);	//call the item
						}
                    }
					
					// Touching the plane drags its parent, which ObjMove clamps when that parent
					// is named GameObject.
					if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}		
			
			// Moved and Stationary reuse g and t from Began, so a drag that starts where the
			// raycast hits nothing (g null) is skipped.
			if(g!=null && touch.phase==TouchPhase.Moved)	//Touch_Moved
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						
						ObjMove(t);		//Call the item
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}				
			}
			
			if(g!=null && touch.phase==TouchPhase.Stationary)	//Touch_Stationary
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);		//Call the item
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			
			if(g!=null && touch.phase==TouchPhase.Ended)	//touch_ended
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjEnded(t);	//call the item
					}
				}
				if(g.name=="Plane")
				{
					ObjEnded(t);
				}
				// Schedules Join after the delay counted at the top of Update.
				iw=true;
			}		
		}
	}
	
	/// <summary>
	/// Records the drag start that ObjMove and ObjEnded read: start position, screen depth and the
	/// grab offset between object and finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{	
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));		
		TempPos=t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		// The finger is unprojected at the depth captured in ObjBegan and shifted by offset, so
		// the object moves by exactly the finger's world displacement.
		Vector3 curPos=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 objPos=Camera.main.ScreenToWorldPoint(curPos)+offset;
		// Board pan on the camera attached to this object: the allowed distance from the origin
		// grows as orthographicSize shrinks. Example: at size 12.5 the limits are ±3 on both axes,
		// so a drag to (5,-1) becomes (3,-1); above 14.4 up to 15 the board is held at the origin.
		// Sizes outside 8 to 15 match no branch, and the board does not move.
		if(t1.name=="GameObject")
		{	
			if(GetComponent<Camera>().orthographicSize>14.4 && GetComponent<Camera>().orthographicSize<=15)
			{
				if(objPos.x>0)
				{
					objPos.x=0;
				}
				if(objPos.x<-0)
				{
					objPos.x=-0;
				}
				if(objPos.y>0)
				{
					objPos.y=0;
				}
				if(objPos.y<-0)
				{
					objPos.y=-0;
				}
				t1.position=objPos;
			}	
			
			if(GetComponent<Camera>().orthographicSize>=14 && GetComponent<Camera>().orthographicSize<=14.4)
			{
				if(objPos.x>1)
				{
					objPos.x=1;
				}
				if(objPos.x<-1)
				{
					objPos.x=-1;
				}
				if(objPos.y>1)
				{
					objPos.y=1;
				}
				if(objPos.y<-1)
				{
					objPos.y=-1;
				}
				t1.position=objPos;
			}
			
			if(GetComponent<Camera>().orthographicSize>=13 && GetComponent<Camera>().orthographicSize<14)
			{
				if(objPos.x>2)
				{
					objPos.x=2;
				}
				if(objPos.x<-2)
				{
					objPos.x=-2;
				}
				if(objPos.y>2)
				{
					objPos.y=2;
				}
				if(objPos.y<-2)
				{
					objPos.y=-2;
				}
				t1.position=objPos;
			}
			
			if(GetComponent<Camera>().orthographicSize>=12 && GetComponent<Camera>().orthographicSize<13)
			{
				if(objPos.x>3)
				{
					objPos.x=3;
				}
				if(objPos.x<-3)
				{
					objPos.x=-3;
				}
				if(objPos.y>3)
				{
					objPos.y=3;
				}
				if(objPos.y<-3)
				{
					objPos.y=-3;
				}
				t1.position=objPos;
			}
			
			// From size 12 down, the y limit is larger than the x limit, for example ±3 on x and
			// ±4 on y for sizes 11 up to 12.
			if(GetComponent<Camera>().orthographicSize>=11 && GetComponent<Camera>().orthographicSize<12)
			{
				if(objPos.x>3)
				{
					objPos.x=3;
				}
				if(objPos.x<-3)
				{
					objPos.x=-3;
				}
				if(objPos.y>4)
				{
					objPos.y=4;
				}
				if(objPos.y<-4)
				{
					objPos.y=-4;
				}
				t1.position=objPos;
			}	
			
			if(GetComponent<Camera>().orthographicSize>=10 && GetComponent<Camera>().orthographicSize<11)
			{
				if(objPos.x>4)
				{
					objPos.x=4;
				}
				if(objPos.x<-4)
				{
					objPos.x=-4;
				}
				if(objPos.y>5)
				{
					objPos.y=5;
				}
				if(objPos.y<-5)
				{
					objPos.y=-5;
				}
				t1.position=objPos;
			}	
			
			if(GetComponent<Camera>().orthographicSize>=9 && GetComponent<Camera>().orthographicSize<10)
			{
				if(objPos.x>4)
				{
					objPos.x=4;
				}
				if(objPos.x<-4)
				{
					objPos.x=-4;
				}
				if(objPos.y>6)
				{
					objPos.y=6;
				}
				if(objPos.y<-6)
				{
					objPos.y=-6;
				}
				t1.position=objPos;
			}
			if(GetComponent<Camera>().orthographicSize>=8 && GetComponent<Camera>().orthographicSize<9)
			{
				if(objPos.x>5)
				{
					objPos.x=5;
				}
				if(objPos.x<-5)
				{
					objPos.x=-5;
				}
				if(objPos.y>7)
				{
					objPos.y=7;
				}
				if(objPos.y<-7)
				{
					objPos.y=-7;
				}
				t1.position=objPos;
			}
		}
		else
		{
			// Pieces follow the finger without limits.
			t1.position=objPos;
			
			// The trail is recorded only while NewRay.flag is false, so the step-back in ObjEnded
			// can land only on positions reached before the flag was raised.
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i++;
					
					//fetching current position (while moving..)
					TempPos=t1.position;
					
					//updating current position to array..
					pos[i]=TempPos;
				}
				else
				{
					// Only a changed position is appended, so a finger held still adds no entries.
					if(t1.position != TempPos)
					{
						i++;
						
						//fetching current position (while moving..)
						TempPos=t1.position;
						
						//updating current position to array..
						pos[i]=TempPos;
					}
				}
				j=i;
			}
			
			// Refreshes link flags on every move so they reflect the piece's current position.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps the released object to whole-number x and y with Mathf.Round, which rounds .5 to the
	/// nearest even value (2.5 becomes 2, 3.5 becomes 4). The board keeps its z; a piece either
	/// settles at the snapped spot or, when NewRay.flag is set, is moved back along its trail.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(x,y,t1.position.z);
		}
		
		if(t1.name!="GameObject")
		{	
			// This first pass puts the piece at the last trail entry, or at TempPos when nothing
			// was recorded; the block below then moves it further back.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
				}
				
			}
			else
			{
				t1.position=new Vector3(x,y,-2);
			}
			
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					// Steps back one or two more entries than the last recorded one. With a trail
					// of only one entry j reaches -1, and a trail of two reaches -1 on the second
					// step; at -1 the piece goes back to where the drag began.
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
					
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
				// Rest depth is -1; y is read from t, the field holding the same transform passed
				// in as t1. Example: a release at (3.4,-1.6) ends at (3,-2,-1).
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}
	
	/// <summary>
	/// Attaches each group whose links all match. Each such group increments count and may play the
	/// connect clip. It then moves every transform under its H objects beneath the parent of its
	/// target, shows those tagged Run (RunU, RunD or RunL for some links) and clears its pending
	/// flag so it never joins twice.
	/// </summary>
	void Join()
	{
		Transform parent;
		Transform [] child;
		parent=plane;
		
		// Flags are recomputed from the positions ObjEnded just snapped, before any group is
		// tested.
		JoiningFlag();
		JoiningFlag();
		
		if(lim && FiR)
		{
			count++;
			
			if(count<w1)
			{
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.MiR.parent;
			child=ForJoin116.HiR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				// GetComponentsInChildren includes the root itself, so the root is skipped by
				// name; each transform drops its own children first, and they are reparented when
				// the loop reaches them.
				if(single.name!=ForJoin116.HiR.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled = true; }
				}
			}
			lim=false;
		}
		if(can && FaR && FvR)
		{	
			count++;
			
			if(count<w1)
			{ 
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.MaR.parent;
			child=ForJoin116.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.HaR.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			
			child=ForJoin116.HvR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.HvR.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			can=false;
		}
		
		if(pas && Fs1R)
		{ 
			count++;
			
			if(count<w1)
			{ 
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.Ms1R.parent;
			child=ForJoin116.Hs1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Hs1R.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			pas=false;
		}
		
		if(dus && Fu1R)
		{
			count++;
			
			if(count<w1)
			{
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.Mu1R.parent;
			child=ForJoin116.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Hu1R.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			dus=false;
		}
		
		if(pal && Fa1R && Fe1R && Fl1R)
		{
			count++;
			
			if(count<w1)
			{
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.Ma1R.parent;
			child=ForJoin116.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Ha1R.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			
			child=ForJoin116.Hl1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Hl1R.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			
			child=ForJoin116.He1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.He1R.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			pal=false;
		}
		
		if(kni && Fi1D)
		{
			count++;
			
			if(count<w1)
			{
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}

			
			parent=ForJoin116.Mi1D.parent;
			child=ForJoin116.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Hi1D.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="RunU")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			kni=false;
		}
		
		if(col && Fl1D && FuD)
		{
			count++;
			
			if(count<w1)
			{
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.Ml1D.parent;
			child=ForJoin116.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Hl1D.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			
			child=ForJoin116.HuD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.HuD.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="RunD")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			col=false;
		}
		
		if(tex && FxD && Fu1D)
		{
			count++;
			
			if(count<w1)
			{
				GetComponent<AudioSource>().clip=connect;
				GetComponent<AudioSource>().Play();
			}
			
			parent=ForJoin116.MxD.parent;
			child=ForJoin116.HxD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.HxD.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="Run")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			
			child=ForJoin116.Hu1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=ForJoin116.Hu1D.transform.name)
				{
					single.DetachChildren();
					single.parent=parent;
					
					if(single.tag=="RunL")
					{	single.GetComponent<Renderer>().enabled=true;	}
				}
			}
			tex=false;
		}		
		
		
		// Completion runs once, in the same call that joins the last group, guarded by music.
		if(lim==false && can==false && pas==false && dus==false && pal==false && kni==false && col==false && tex==false && music==true)
		{
			
			// Freezes zoom and hides and disables back, hcoin, bulb, rajmudra and BackClick, so
			// the finished board can't be changed.
			pinch=GetComponent<PinchZoom>();
			
			pinch.enabled=false;
			
			music=false;
			
			back.GetComponent<Renderer>().enabled = false;
			back.gameObject.GetComponent<Collider>().enabled = false;
			hcoin.GetComponent<Renderer>().enabled = false;
			bulb.GetComponent<Renderer>().enabled = false;
			bulb.GetComponent<Collider>().enabled = false;
			rajmudra.GetComponent<Renderer>().enabled = false;
			rajmudra.GetComponent<Collider>().enabled = false;
			this.gameObject.GetComponent<BackClick>().enabled=false;
			
			GetComponent<AudioSource>().clip=success;
			GetComponent<AudioSource>().Play();
			
			p.enabled=true;
			p.GetComponent<Renderer>().enabled = true;

            p1.enabled = true;
            p1.GetComponent<Renderer>().enabled = true;

            p2.enabled = true;
            p2.GetComponent<Renderer>().enabled = true;

            p3.enabled = true;
            p3.GetComponent<Renderer>().enabled = true;

			// parent is the target parent of the last group joined in this call, or plane if none
			// was; everything under it is gathered under mid, which is then centred, with the
			// camera reset to size 12.
			child=parent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform single in child)
			{       
				if(single.name!=mid.name)
				{
					single.DetachChildren();
					single.parent=mid;
				}
			}

			mid.position=new Vector3(0,0,mid.position.z);
	        GetComponent<Camera>().orthographicSize = 12;

			plane.position=new Vector3(0,0,plane.position.z);

			light.SetBool("on", true);
			// Starts the 180-frame countdown in Update.
			over=true;

			levelno=Application.loadedLevel+1;
			// Shares the LevelCount test with the coin reward in Update, which soldavik_demo.incr_coin
			// triggers later.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			
			// The event name uses the scene index captured in Start.
			FlurryManager.logEvent("Level "+lno);

			
			// The coin and hint totals are read before the query starts, so the continuation,
			// which may run off Unity's main thread, only uses plain ints. The first UserDataTable
			// row whose user_name equals the current Parse user gets both totals and is saved.
			ParseQuery<ParseObject> query=ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t=>{
				ParseObject user=t.Result;
				user["total_coin_count"]=totalCoins;
				user["total_hint_used_count"]=totalHints;
				user.SaveAsync();	
			});	

		}
	}
	
	/// <summary>
	/// A link matches when ForJoin116 reports its distance under 0.6, its hit collider has the
	/// expected name, and that collider's position equals the target's exactly on one axis: x for
	/// the D-suffixed links, y for the R-suffixed ones. Exact equality can hold because ObjEnded
	/// snaps pieces to whole numbers. Example: distance 0.4, collider m, both y equal to 3 gives
	/// FiR true. Links of groups already joined are left unchanged.
	/// </summary>
	void JoiningFlag()	//detecting matching item for joining
	{
		if(kni)
		{
			if((ForJoin116.Di1D)<0.6f && ForJoin116.Hi1D.collider.name=="f")
			{    
				if((ForJoin116.Hi1D.collider.transform.position.x)==(ForJoin116.Mi1D.position.x))
				{	
					Fi1D=true;
				} // end of if		
				else
				{	Fi1D=false;	} 		// end of else
			}
			else
			{	Fi1D=false;	}
		}
		
		if(col)
		{
			if((ForJoin116.Dl1D)<0.6f && ForJoin116.Hl1D.collider.name=="o1")
			{    
				if((ForJoin116.Hl1D.collider.transform.position.x)==(ForJoin116.Ml1D.position.x))
				{	
					Fl1D=true;
				} // end of if		
				else
				{	Fl1D=false;	} 		// end of else
			}
			else
			{	Fl1D=false;	}
			
			if((ForJoin116.DuD)<0.6f && ForJoin116.HuD.collider.name=="r")
			{    
				if((ForJoin116.HuD.collider.transform.position.x)==(ForJoin116.MuD.position.x))
				{	
					FuD=true;
				} // end of if		
				else
				{	FuD=false;	} 		// end of else
			}
			else
			{	FuD=false;	}
		}
		
		if(tex)
		{	
			if((ForJoin116.DxD)<0.6f && ForJoin116.HxD.collider.name=="t1")
			{    
				if((ForJoin116.HxD.collider.transform.position.x)==(ForJoin116.MxD.position.x))
				{	
					FxD=true;
				} // end of if		
				else
				{	FxD=false;	} 		// end of else
			}
			else
			{	FxD=false;	}
			
			if((ForJoin116.Du1D)<0.6f && ForJoin116.Hu1D.collider.name=="r1")
			{    
				if((ForJoin116.Hu1D.collider.transform.position.x)==(ForJoin116.Mu1D.position.x))
				{	
					Fu1D=true;
				} // end of if		
				else
				{	Fu1D=false;	} 		// end of else
			}
			else
			{	Fu1D=false;	}
		}
		
		if(lim)
		{
			if((ForJoin116.DiR)<0.6f && ForJoin116.HiR.collider.name=="m")
			{ 
				if((ForJoin116.HiR.collider.transform.position.y)==(ForJoin116.MiR.position.y))
				{	
					FiR=true;
				}
				else
				{	FiR=false;	}
			}
			else
			{	FiR=false;	}
		}
		
		if(can)
		{
			if((ForJoin116.DaR)<0.6f && ForJoin116.HaR.collider.name=="n")
			{ 
				if((ForJoin116.HaR.collider.transform.position.y)==(ForJoin116.MaR.position.y))
				{	
					FaR=true;
				}
				else
				{	FaR=false;	}
			}
			else
			{	FaR=false;	} 
			
			if((ForJoin116.DvR)<0.6f && ForJoin116.HvR.collider.name=="a2")
			{ 
				if((ForJoin116.HvR.collider.transform.position.y)==(ForJoin116.MvR.position.y))
				{	
					FvR=true;
				}
				else
				{	FvR=false;	}
			}
			else
			{	FvR=false;	} 	
		}
		
		if(pas)
		{
			if((ForJoin116.Ds1R)<0.6f && ForJoin116.Hs1R.collider.name=="t")
			{ 
				if((ForJoin116.Hs1R.collider.transform.position.y)==(ForJoin116.Ms1R.position.y))
				{	
					Fs1R=true;
				}
				else
				{	Fs1R=false;	}
			}
			else
			{	Fs1R=false;	} 
		}
		
		if(dus)
		{
			if((ForJoin116.Du1R)<0.6f && ForJoin116.Hu1R.collider.name=="s2")
			{ 
				if((ForJoin116.Hu1R.collider.transform.position.y)==(ForJoin116.Mu1R.position.y))
				{	
					Fu1R=true;
				}
				else
				{	Fu1R=false;	}
			}
			else
			{	Fu1R=false;	} 
		}
		
		if(pal)
		{
			if((ForJoin116.Da1R)<0.6f && ForJoin116.Ha1R.collider.name=="l1")
			{ 
				if((ForJoin116.Ha1R.collider.transform.position.y)==(ForJoin116.Ma1R.position.y))
				{	
					Fa1R=true;
				}
				else
				{	Fa1R=false;	}
			}
			else
			{	Fa1R=false;	} 
			
			if((ForJoin116.Dl1R)<0.6f && ForJoin116.Hl1R.collider.name=="l2")
			{ 
				if((ForJoin116.Hl1R.collider.transform.position.y)==(ForJoin116.Ml1R.position.y))
				{	
					Fl1R=true;
				}
				else
				{	Fl1R=false;	}
			}
			else
			{	Fl1R=false;	} 
			
			if((ForJoin116.De1R)<0.6f && ForJoin116.He1R.collider.name=="t3")
			{ 
				if((ForJoin116.He1R.collider.transform.position.y)==(ForJoin116.Me1R.position.y))
				{	
					Fe1R=true;
				}
				else
				{	Fe1R=false;	}
			}
			else
			{	Fe1R=false;	} 
		}
	}
	/// <summary>
	/// Scene objects cached in Start and hidden at completion.
	/// </summary>
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// Scene index captured in Start and used in the analytics event name.
	/// </summary>
	private int lno;
    /// <summary>
    /// Working copy of the stored coin total during the reward step in Update.
    /// </summary>
    int coin;
}

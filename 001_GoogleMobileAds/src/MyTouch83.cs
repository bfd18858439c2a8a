/*
 * Drives a drag-to-join puzzle level: a single touch raycasts into the scene, drags the hit piece
 * or the board (clamped by camera zoom), and snaps it to whole units on release, stepping it back
 * along its recorded path while NewRay.flag is set. Six frames after a touch ends, Join refreshes
 * JoiningFlag, which tests ForJoin83 values, collider names and exact axis alignment for six piece
 * groups, and reparents each matched group under its target's parent. When all six static group
 * flags are false, the level ends: controls are hidden, particles and the success clip play,
 * pieces are gathered under mid, and progress goes to PlayerPrefs, soldavik_demo, FlurryManager
 * and a Parse row. About 180 frames later, Update raises the LevelComplete animator and stops
 * touch input.
 */
using UnityEngine;
using Parse;

public class MyTouch83 : MonoBehaviour 
{
/// <summary>
/// Each flag stays true while its piece group is unjoined. Join clears it once, and the level ends
/// when all six are false. They are static and keep their values across scene loads, so Start
/// resets them.
/// </summary>
public static bool eul=true,tho=true,wat=true,bha=true,her=true,newm=true;
/// <summary>
/// Index of the last position recorded in pos during the current drag. -1 means nothing has been
/// recorded yet.
/// </summary>
private int i=-1;
/// <summary>
/// Join plays the connect clip only while its running count is below this, so the first five joins
/// are heard. The sixth join plays success instead.
/// </summary>
private int w1=6;

/// <summary>
/// Readiness flags written by JoiningFlag. A group joins only when all of its flags are true: tho
/// needs three, bha and newm need two each, and the others need one.
/// </summary>
private bool FuR=false,FtR=false,FoR=false,Fo1R=false,FaR=false,Fh2R=false,Fb1R=false,FeD=false,Fe2D=false,FwD=false;

/// <summary>
/// Index ObjEnded rolls back from. ObjMove sets it equal to i, and ObjEnded counts it down.
/// </summary>
private int j;
private bool music;
private bool isdown;
private Vector3 scanPos, offset;
private Vector3 screenPoint, TempPos;
/// <summary>
/// Path of a piece during one drag. ObjMove fills it and ObjEnded reads it backwards. It holds up
/// to 5000 positions, and i returns to -1 each time a new piece is grabbed.
/// </summary>
private Vector3[] pos=new Vector3[5000];
private Vector3 q;
private Vector3 Border;
private float l;
private Transform t;
private Transform level,plane;
/// <summary>
/// False from the moment two or more fingers touch until every finger lifts.
/// </summary>
private bool mov;
private ParticleEmitter p,p1,p2,p3;

private PinchZoom pinch;
private GameObject g;
private float dist;
public static bool over;
public static bool work;
/// <summary>
/// Frames counted since over was set.
/// </summary>
private int timer;
private Animator light;
public Transform mid;
public static int levelno;
/// <summary>
/// Frames counted since a touch ended while w is true.
/// </summary>
private int wait;
private bool w;
public AudioClip connect;
public AudioClip success;
private GameObject back,hcoin,bulb,rajmudra;
private int lno;
private int coin;

/// <summary>
/// Caches scene objects by name, so each named object must exist when the scene loads, or the
/// GetComponent calls on a missing object throw. It also hides the four end-of-level emitters and
/// turns touch input (work) back on for the new level.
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
		eul=tho=wat=bha=her=newm=true;
		FuR=FtR=FoR=Fo1R=FaR=Fh2R=Fb1R=FeD=Fe2D=FwD=false;
		music=true;
		// Kept for the FlurryManager event name logged when the level ends.
		lno=Application.loadedLevel;
		print(lno);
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
int count=0;
void Update()
{
		// Runs once per incr_coin signal, because the signal is cleared whether or not coins were
		// added. Example: with level 7 loaded and LevelCount 7, coins rise by 5 and LevelCount
		// becomes 8. On a replay LevelCount 8 is above 7, so nothing is added.
		if(soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// After a touch ends, w counts Update calls. Join runs on the sixth call and the counter
		// rearms.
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
		// over is set by Join at completion. After 181 frames the LevelComplete animator turns on,
		// work becomes false so the touch block below stops, and onhit.isadd is raised.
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
		int touchCount=Input.touchCount;
		// Dragging stays off after a pinch until every finger lifts, so a finger left on screen
		// does not grab a piece.
		if(touchCount==0)
		{
			mov=true;
		}
		if(touchCount==2 || touchCount>2)
		{
			mov=false;
		}
		// Touch handling runs only while at least one group is still unjoined.
		if(eul==true || tho==true || wat==true || bha==true || her==true || newm==true)
		{
			if(mov==true && work==true && touchCount==1)
			{
				Touch touch=Input.GetTouch(0);
				if(touch.phase==TouchPhase.Began)
				{
				var mouseRay=Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hitInfo;
					// g is cleared on each new touch, so a touch that hits nothing skips every
					// later phase.
					g=null;
					if(Physics.Raycast(mouseRay,out hitInfo))
					{
						g=hitInfo.collider.gameObject;

						// Hits on these named objects are not dragged here. Plane is handled
						// separately below.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							// Pieces are moved through the hit collider's parent. Resetting i and
							// j starts a fresh path for this drag.
							t=g.transform.parent;
							i=-1;	j=-1;
							print(t.name);
							// Children of these UI parents stay where they are and get no drag
							// setup.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								// A held piece is pulled to z -2. ObjEnded drops it back to z -1.
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjBegan(t);
							}
						}
						// The board is grabbed through Plane's parent. ObjMove clamps it only when
						// that parent is named GameObject.
						if(g.name=="Plane")
						{
								t=g.transform.parent;
								ObjBegan(t);
						}
					}
				}
				// Moved and Stationary run the same logic, so a resting finger keeps calling
				// ObjMove and JoiningFlag every frame.
				if(g!=null && touch.phase==TouchPhase.Moved)
				{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
									t.position=new Vector3(t.position.x,t.position.y,-2f);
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
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
									t.position=new Vector3(t.position.x,t.position.y,-2f);
									ObjMove(t);
							}
						}
						if(g.name=="Plane")
						{
								ObjMove(t);
						}
				}
				// Release settles the piece or board through ObjEnded.
				if(g!=null && touch.phase==TouchPhase.Ended)
				{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
									t.position=new Vector3(t.position.x,t.position.y,-2f);
									ObjEnded(t);
							}
						
						}
						if(g.name=="Plane")
						{
								ObjEnded(t);
						}
						// Any touch that hit something arms the delayed Join, even a touch on an
						// ignored object.
						w=true;
				}
			}
		}
}
/// <summary>
/// Records the grab. scanPos is the start position and the final rollback target in ObjEnded.
/// screenPoint keeps the screen depth ObjMove projects at. offset is the world-space gap between
/// object and finger, so the object keeps its place under the finger instead of jumping to it.
/// </summary>
void ObjBegan(Transform t1)
{		
	scanPos = t1.position;
	screenPoint = Camera.main.WorldToScreenPoint(scanPos);
	offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
	TempPos=t1.position;
}

void ObjMove(Transform t1)
{
	// The finger is projected at the grab depth, then offset is added back.
	Vector3 cursorPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
	Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
	// The board is boxed around the origin, and the box widens as the camera zooms in (smaller
	// orthographicSize). Example: at size 12.5, a target of (4.2, -1) becomes (3, -1). Sizes below
	// 8 or above 15 match no range, so the board does not move.
	if(t1.name=="GameObject")
	{
			// From just above 14.4 up to 15, the board is pinned at x 0, y 0.
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15.0f)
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
				t1.position=cursorPosition;
				
			}
				// Exactly 14.4 falls in this range, not the one above.
				if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f)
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
				t1.position=cursorPosition;
				
			}
			
			else if(camera.orthographicSize>=13 && camera.orthographicSize<14)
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
				t1.position=cursorPosition;
				
			}
			else if(camera.orthographicSize>=12 && camera.orthographicSize<13)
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
				t1.position=cursorPosition;
				
			}
			else if(camera.orthographicSize>=11 && camera.orthographicSize<12)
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
				t1.position=cursorPosition;
				
			}
			else if(camera.orthographicSize>=10 && camera.orthographicSize<11)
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
				t1.position=cursorPosition;
				
			}
			else if(camera.orthographicSize>=9 && camera.orthographicSize<10)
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
				t1.position=cursorPosition;
				
			}
			else if(camera.orthographicSize>=8 && camera.orthographicSize<9)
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
				t1.position=cursorPosition;
			}
	}
	else
	{
	
			// Pieces follow the finger freely. While NewRay.flag is false, each new distinct
			// position is appended to pos.
			t1.position=cursorPosition;
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i+=1;
					TempPos=t1.position;
					pos[i]=TempPos;			
				}	
				else
				{
					// Only changed positions are appended, so a resting finger does not fill the
					// buffer.
					if(t1.position!=TempPos)
					{
						i+=1;
						 TempPos=t1.position;
						pos[i]=TempPos;
					}
				}
				j=i;
			}
			// Readiness flags update during the drag, but joining waits for Join after release.
			JoiningFlag();
	}
}
/// <summary>
/// Settles t1 on release. The board snaps to whole-unit x and y. A piece snaps to whole units at z
/// -1, unless NewRay.flag is set, in which case it returns along its recorded path.
/// </summary>
void ObjEnded(Transform t1)
{	
	var x=Mathf.Round(t1.position.x);
	var y=Mathf.Round(t1.position.y);
	if(t1.name=="GameObject")
	{
			t1.position=new Vector3(x,y,t1.position.z);
	}
	if(t1.name!="GameObject")
	{
			// With NewRay.flag set, the piece ends two recorded steps back. Example: j 4 ends at
			// the rounded pos[2]; j 1 or 0 ends at scanPos, the drag's start; j -1 returns to
			// TempPos.
			if(NewRay.flag==true)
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
				t1.position=new Vector3(x,y,-2);
			
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					// Every release path clears NewRay.doray.
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag==true)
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
				// Keeps the rounded x and y set above and moves the piece to z -1. Here t is the
				// same Transform Update passed in as t1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
	}
}

/// <summary>
/// For each unjoined group whose flags are all true, Join counts the join and plays connect for the
/// first five. It then moves every transform under the group's H objects beneath the parent of the
/// matching M object, showing parts tagged Run, and clears the group flag so the group joins only
/// once.
/// </summary>
void Join()
{
		// ll starts as the board and ends as the parent of the last group joined in this call. The
		// completion block gathers pieces from it.
		Transform ll;
		ll=plane;
		// Flags are recomputed here against the positions ObjEnded has just snapped.
		JoiningFlag();
		JoiningFlag();
		if(eul==true && FuR==true)
		{	
			count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			ll=ForJoin83.MuR.parent;
			// GetComponentsInChildren includes the root, and the name test skips it. The array is
			// collected first, so grandchildren are still visited after DetachChildren. Each
			// descendant ends up as a direct child of ll.
			var children = ForJoin83.HuR.transform.GetComponentsInChildren<Transform>();
			 
				foreach (Transform child in children)
				 {
					if (child.name != ForJoin83.HuR.transform.name) 
					{
						child.DetachChildren();
						child.parent = ll;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				eul=false;
		}
		// All three tho pieces must be aligned before any of them moves.
		if(tho==true && FtR==true && FoR==true && Fo1R==true)
		{
			count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			ll=ForJoin83.MtR.parent;
			var children2 = ForJoin83.HtR.transform.GetComponentsInChildren<Transform>();
			var children3=ForJoin83.HoR.transform.GetComponentsInChildren<Transform>();
			var children4=ForJoin83.Ho1R.transform.GetComponentsInChildren<Transform>();

			 
				foreach (Transform child2 in children2)
				 {
					if (child2.name != ForJoin83.HtR.transform.name) 
					{
						child2.DetachChildren();
						child2.parent = ll;
						if(child2.tag=="Run")
						{
							child2.renderer.enabled=true;
						}
					}
				}
			 
				foreach (Transform child3 in children3)
				 {
					if (child3.name != ForJoin83.HoR.transform.name) 
					{
						child3.DetachChildren();
						child3.parent = ll;
						if(child3.tag=="Run")
						{
							child3.renderer.enabled=true;
						}
					}
				}
				foreach (Transform child4 in children4)
				 {
					if (child4.name != ForJoin83.Ho1R.transform.name) 
					{
						child4.DetachChildren();
						child4.parent = ll;
						if(child4.tag=="Run")
						{
							child4.renderer.enabled=true;
						}
					}
				}
				tho=false;
		}

			if(wat==true && FaR==true )
			{	
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
				ll=ForJoin83.MaR.parent;
				var children5 = ForJoin83.HaR.transform.GetComponentsInChildren<Transform>();
				 
					foreach (Transform child5 in children5)
					 {
						if (child5.name != ForJoin83.HaR.transform.name) 
						{
							child5.DetachChildren();
							child5.parent = ll;
							if(child5.tag=="Run")
							{
								child5.renderer.enabled=true;
							}
						}
					}
					wat=false;
			}
		if(bha==true && Fh2R==true && Fb1R==true)
		{	
			count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
		}
			ll=ForJoin83.Mh2R.parent;
			var children6 = ForJoin83.Hh2R.transform.GetComponentsInChildren<Transform>();
			var children7=ForJoin83.Hb1R.transform.GetComponentsInChildren<Transform>();

			 
				foreach (Transform child6 in children6)
				 {
					if (child6.name != ForJoin83.Hh2R.transform.name) 
					{
						child6.DetachChildren();
						child6.parent = ll;
						if(child6.tag=="Run")
						{
							child6.renderer.enabled=true;
						}
					}
				}
				foreach (Transform child7 in children7)
				 {
					if (child7.name != ForJoin83.Hb1R.transform.name) 
					{
						child7.DetachChildren();
						child7.parent = ll;
						if(child7.tag=="Run")
						{
							child7.renderer.enabled=true;
						}
					}
				}
				bha=false;
		}
		if(her==true && FeD==true )
		{
			count++;	
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			ll=ForJoin83.MeD.parent;
			var children8 = ForJoin83.HeD.transform.GetComponentsInChildren<Transform>();
			 
				foreach (Transform child8 in children8)
				 {
					if (child8.name != ForJoin83.HeD.transform.name) 
					{
						child8.DetachChildren();
						child8.parent = ll;
						if(child8.tag=="Run")
						{
							child8.renderer.enabled=true;
						}
					}
				}
				her=false;
		}
		if(newm==true &&  Fe2D==true && FwD==true)
		{	
			count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			ll=ForJoin83.Me2D.parent;
			var children9 = ForJoin83.He2D.transform.GetComponentsInChildren<Transform>();
			var children10=ForJoin83.HwD.transform.GetComponentsInChildren<Transform>();
			 
				foreach (Transform child9 in children9)
				 {
					if (child9.name != ForJoin83.He2D.transform.name) 
					{
						child9.DetachChildren();
						child9.parent = ll;
						if(child9.tag=="Run")
						{
							child9.renderer.enabled=true;
						}
					}
				}
				foreach (Transform child10 in children10)
				 {
					if (child10.name != ForJoin83.HwD.transform.name) 
					{
						child10.DetachChildren();
						child10.parent = ll;
						// This group shows children tagged RunU rather than Run.
						if(child10.tag=="RunU")
						{
							child10.renderer.enabled=true;
						}
					}
				}
				newm=false;
		}

		// music makes the completion block run once, even if Join is called again after every
		// group is cleared.
		if(eul==false && tho==false && wat==false && bha==false && her==false && newm==false && music==true)
		{
			// Turns off pinch zoom, back navigation, the coin, bulb and the other controls, so the
			// finished board cannot be changed.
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

			BackClick bck = gameObject.GetComponent<BackClick>();
			bck.enabled = false;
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
			// Everything under ll, ll included unless it shares mid's name, is flattened under
			// mid. mid and the board are then centred and the camera is set to size 12.
			var children11 = ll.transform.GetComponentsInChildren<Transform>();
			 
				foreach (Transform child11 in children11)
				 {
					if (child11.name != mid.name) 
					{
						child11.DetachChildren();
						child11.parent = mid;
					}
				}
				mid.position=new Vector3(0,0,mid.position.z);
				camera.orthographicSize=12;
				plane.position=new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				// Starts the Update timer that shows the level-complete screen after 180 frames.
				over=true;
				levelno=Application.loadedLevel+1;

				// The coin award only happens when this level has not been cleared before, meaning
				// the saved LevelCount is not past the loaded level. soldavik_demo.dowork hands that
				// off, and Update applies the coins once soldavik_demo.incr_coin is set.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			// The event name uses the level index read in Start.
			FlurryManager.logEvent("Level "+lno);
	// This call assumes a row for the current user already exists and that ParseUser.CurrentUser
	// is set. The saved values are the coin and hint totals read from PlayerPrefs before the
	// query.
	ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
  .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
// Update applies coin awards at its start, which has already run this frame, so any award
// triggered by dowork comes after this total is read.
int totalCoins = PlayerPrefs.GetInt("coins");
int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
query.FirstAsync()
    .ContinueWith(t =>
    {
        // t here is the finished query task, not the Transform field t. Nothing waits on the save
        // task it returns.
        ParseObject obj = t.Result;
         obj["total_coin_count"]=totalCoins;
         obj["total_hint_used_count"]=totalHints;
        return obj.SaveAsync();
    });

		}
}
/// <summary>
/// Recomputes the flags of each still-unjoined group. A flag is true only when its ForJoin83 D
/// value is below 0.6, the H collider has the expected name, and that collider lies exactly on the
/// M transform's x (for her and newm) or y (for the others). Flags of groups already joined are
/// left as they were.
/// </summary>
void JoiningFlag()
{
		if(her==true)
		{
			if(ForJoin83.DeD<0.6f && ForJoin83.HeD.collider.name=="r1")
			{
				if(ForJoin83.HeD.collider.transform.position.x==ForJoin83.MeD.position.x)
				{	
						FeD=true;
				}
				else
					FeD=false;
			}
			else
				FeD=false;
		}

		if(newm==true)
		{
			if(ForJoin83.De2D<0.6f&& ForJoin83.He2D.collider.name=="w")
			{
				if(ForJoin83.He2D.collider.transform.position.x==ForJoin83.Me2D.position.x)
				{	
						Fe2D=true;
				}
				else
					Fe2D=false;
			}
			else
				Fe2D=false;

			if(ForJoin83.DwD<0.6f&& ForJoin83.HwD.collider.name=="m1")
			{
				if(ForJoin83.HwD.collider.transform.position.x==ForJoin83.MwD.position.x)
				{	
						FwD=true;
				}
				else
					FwD=false;
			}
			else
				FwD=false;
		}
		if(eul==true)
		{
			// Example: DuR 0.4, collider l at y 3 and MuR at y 3 sets FuR. The same collider at y
			// 3.2 clears it, because the test is exact equality.
			if(ForJoin83.DuR<0.6f&& ForJoin83.HuR.collider.name=="l")
			{
				if(ForJoin83.HuR.collider.transform.position.y==ForJoin83.MuR.position.y)
				{	
						FuR=true;
				}
				else
					FuR=false;
			}
			else
				FuR=false;
		}
			
		// Each of the three tho checks sets or clears its own flag independently.
		if(tho==true)
		{
				if(ForJoin83.DtR<0.6f&& ForJoin83.HtR.collider.name=="h1")
				{
					if(ForJoin83.HtR.collider.transform.position.y==ForJoin83.MtR.position.y)
					{	
						FtR=true;
					}
					else
						FtR=false;
				}
				else
					FtR=false;
				if(ForJoin83.DoR<0.6f&& ForJoin83.HoR.collider.name=="m")
				{
					if(ForJoin83.HoR.collider.transform.position.y==ForJoin83.MoR.position.y)
					{	
						FoR=true;
					}
					else
						FoR=false;
				}
				else
					FoR=false;
				if(ForJoin83.Do1R<0.6f&& ForJoin83.Ho1R.collider.name=="n")
				{
					if(ForJoin83.Ho1R.collider.transform.position.y==ForJoin83.Mo1R.position.y)
					{	
						Fo1R=true;
					}
					else
						Fo1R=false;
				}
				else
					Fo1R=false;
		}

		if(wat==true)
		{
			if(ForJoin83.DaR<0.6f && ForJoin83.HaR.collider.name=="t2")
			{
				if(ForJoin83.HaR.collider.transform.position.y==ForJoin83.MaR.position.y)
				{	
					FaR=true;
				}
				else
					FaR=false;
		}
		else
			FaR=false;
		}

		
		// bha needs both Fh2R and Fb1R, each checked against its own M transform's y.
		if(bha==true)
		{
				if(ForJoin83.Dh2R<0.6f&& ForJoin83.Hh2R.collider.name=="a1")
				{
					if(ForJoin83.Hh2R.collider.transform.position.y==ForJoin83.Mh2R.position.y)
					{	
							Fh2R=true;
					}
					else
						Fh2R=false;
				}
				else
					Fh2R=false;

				if(ForJoin83.Db1R<0.6f&& ForJoin83.Hb1R.collider.name=="h3")
				{
					if(ForJoin83.Hb1R.collider.transform.position.y==ForJoin83.Mb1R.position.y)

					{	
							Fb1R=true;
					}
					else
						Fb1R=false;
				}
				else
				Fb1R=false;
		}

	}
}

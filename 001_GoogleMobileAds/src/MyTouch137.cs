/*
 * Runs a single-finger drag puzzle. A drag moves either a panned background, clamped by camera
 * zoom, or the parent of a touched object, whose drag path is recorded. On release the dragged
 * object snaps to whole-number coordinates. Six frames after each release, Join re-evaluates
 * alignment flags from values that ForJoin137 exposes statically, and for every group that
 * qualifies it reparents that group's objects under one shared parent. Once all seven groups are
 * joined, it plays the success effects, locks the UI, shows the level-complete animation after a
 * 180-frame delay, and pushes coin and hint totals to the user's Parse row.
 */
using UnityEngine;
using Parse;

public class MyTouch137 : MonoBehaviour {
		
	/// <summary>
	/// Index of the last position written to pos during the current drag; -1 means nothing has been
	/// recorded yet.
	/// </summary>
	private int i=-1;
	/// <summary>
	/// Drag path buffer: ObjMove appends a point each time the dragged object's position changes
	/// while NewRay.flag is false, up to 5000 entries.
	/// </summary>
	private Vector3[] pos=new Vector3[5000];
	/// <summary>
	/// The connect sound plays only while count is below this value, so only the first six joins
	/// (count 1 to 6) play it.
	/// </summary>
	private int w1=7;
	/// <summary>
	/// One flag per joinable group: true means not yet joined. Join clears each flag once its group
	/// connects, and all seven false means the level is solved.
	/// </summary>
	public static bool exp,exh,emp,cons,spe,exe,vti;
	/// <summary>
	/// Alignment conditions recomputed by JoiningFlag; each group in Join needs its own subset of
	/// these to be true at the same time.
	/// </summary>
	private bool FeR,Fe1R,Fx2R,FuR,Fp2R,Fn2R,Fu1R,FeD,Fx1D,FrD,FiD,FtD,FlD;
	/// <summary>
	/// Cursor into pos that ObjEnded walks backwards to undo recent drag steps; -1 makes it fall
	/// back to the drag's start position.
	/// </summary>
	private int j;
	/// <summary>
	/// Guards the completion block in Join so it runs only once.
	/// </summary>
	private bool music;
	private bool isdown;
	private Vector3 scanPos;
	/// <summary>
	/// Difference between the object and the touch's world point, added back in ObjMove so the
	/// object does not jump to sit under the finger.
	/// </summary>
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	/// <summary>
	/// Set false as soon as two or more fingers are down, and true again only when all fingers
	/// lift, so a pinch never turns into a drag.
	/// </summary>
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	/// <summary>
	/// Collider hit when the touch began, or null on a miss; the Moved, Stationary and Ended
	/// branches act only when it is set.
	/// </summary>
	private GameObject g;
	private float dist;
	public static bool over;
	/// <summary>
	/// Cleared once the completion timer expires, which stops all further drags.
	/// </summary>
	public static bool work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release before Join
	/// runs.
	/// </summary>
	private int count,wait;
	private bool w;
	public AudioClip connect;
	public AudioClip success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	private int lno;
	private int coin;
	
	void Start(){
		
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
		// Every level starts with all groups unjoined and no alignment conditions met.
		exp=exh=emp=cons=spe=exe=vti=true;
		FeR=Fe1R=Fx2R=FuR=Fp2R=Fn2R=Fu1R=FeD=Fx1D=FrD=FiD=FtD=FlD=false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters stay hidden until the completion block in Join turns them
		// on.
		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;
		count=0;mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	} 
	
	void Update () {
			
		// Adds 5 coins only if the stored LevelCount is not above the current level index, so
		// replays give nothing. Example: LevelCount 3 on level 3 gives coins +5 and LevelCount 4.
		// The flag is cleared either way so this runs once per raise.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;	
		}
		// w is set on touch end. wait then counts 1..6 over the next frames, and on the sixth
		// frame Join runs and both are reset.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;w=false;
		}
		
		// over is set by the completion block in Join; after 181 counted frames the level-complete
		// animator turns on and input stops.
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
		int finger_count=Input.touchCount;
					
		if(finger_count==0)
			mov=true;
		if(finger_count>=2)
			mov=false;
		
		// With every group joined, touches are ignored entirely.
		if(!(exp || exh || emp || cons || spe || exe || vti))
		{
		}
		else if(mov && work && finger_count==1)
		{
			Touch touch=Input.GetTouch(0);
				if(touch.phase==TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g=null;
					if(Physics.Raycast(ray,out hit))
					{
						g=hit.collider.gameObject;
						
						// Colliders with these names never start an object drag, and a "Plane" hit
						// is handled below. For any other hit the collider's parent is the object
						// that moves.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							t=g.transform.parent;
							i=j=-1;
							print(t.name);
							// These parents are UI groups: their position is reassigned unchanged,
							// so they stay put. Any other parent is brought to z = -2 and its drag
							// starts.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins"|| t.name=="Hint" || t.name=="ref" || t.name=="loading")
					 			t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
							}
								
						}
									
						// A hit on Plane drags the Plane's parent, which ObjMove clamps when it is
						// named "GameObject".
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							ObjBegan(t);
						}
								
					}
				}
				
				// Moved and Stationary both call ObjMove, so the object keeps tracking the finger
				// even while it is held still.
				if(g!=null && touch.phase== TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					 		t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjMove(t);
						}	
					}
					
					if(g.name=="Plane")
						ObjMove(t);
				}
				
				if(g!=null && touch.phase==TouchPhase.Stationary)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
						ObjMove(t);
				}
			
				// The release snaps the object, and w schedules Join for six frames later whether
				// or not anything moved.
				if(g!=null && touch.phase==TouchPhase.Ended)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					 		t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjEnded(t);
						}
					}
					if(g.name=="Plane")
						ObjEnded(t);	
					w=true;	
				}
				
			}
							
	}
	/// <summary>
	/// Stores the start position and its screen depth, and the offset between the object and the
	/// touch projected to that depth. TempPos starts the path comparison in ObjMove.
	/// </summary>
	void ObjBegan(Transform t1)
	{	
		    		scanPos=t1.position;
					screenPoint = Camera.main.WorldToScreenPoint(scanPos);
					offset =scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
					TempPos=t1.position;	
	}
	/// <summary>
	/// Projects the current touch to the depth saved in ObjBegan and adds the offset, giving the
	/// position that keeps the grab point under the finger.
	/// </summary>
	void ObjMove(Transform t1)
	{	
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
				Vector3 curPos =Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
				
		// The panned background is clamped to a box whose half-size depends on this camera's
		// orthographic size. At size 12.5, for example, x and y stay within ±3. A size below 8 or
		// above 15 matches no band, and the position is not updated.
		if(t1.name=="GameObject")
		{		
			// The first band is a separate if. At exactly 14.4 it fails the strict > test, and the
			// 14.0 to 14.4 band below applies.
			if((camera.orthographicSize>14.4) && camera.orthographicSize<=15)
			{
				if(curPos.x>0)
					curPos.x=0f;
				if(curPos.x<-0f)
					curPos.x=-0f;
				if(curPos.y>0)
					curPos.y=0f;
				if(curPos.y<-0f)
					curPos.y=-0f;
			
				t1.position=curPos;
			}
			if((camera.orthographicSize>=14.0) && camera.orthographicSize<=14.4)
			{
				if(curPos.x>1)
					curPos.x=1f;
				if(curPos.x<-1f)
					curPos.x=-1f;
				if(curPos.y>1)
					curPos.y=1f;
				if(curPos.y<-1f)
					curPos.y=-1f;
			
				t1.position=curPos;
			}
			else if((camera.orthographicSize>=13.0) && camera.orthographicSize< 14.0)
			{
				if(curPos.x>2)
					curPos.x=2f;
				if(curPos.x<-2f)
					curPos.x=-2f;
				if(curPos.y>2)
					curPos.y=2f;
				if(curPos.y<-2f)
					curPos.y=-2f;
			
				t1.position=curPos;
			}
			else if((camera.orthographicSize>=12.0) && camera.orthographicSize<13.0)
			{
				if(curPos.x>3)
					curPos.x=3f;
				if(curPos.x<-3f)
					curPos.x=-3f;
				if(curPos.y>3)
					curPos.y=3f;
				if(curPos.y<-3f)
					curPos.y=-3f;
			
				t1.position=curPos;				
			}
			else if((camera.orthographicSize>=11.0) && camera.orthographicSize<12.0)
			{
				if(curPos.x>3)
					curPos.x=3f;
				if(curPos.x<-3f)
					curPos.x=-3f;
				if(curPos.y>4)
					curPos.y=4f;
				if(curPos.y<-4f)
					curPos.y=-4f;
			
				t1.position=curPos;				
			}
			else if((camera.orthographicSize>=10.0) && camera.orthographicSize<11.0)
			{
				if(curPos.x>4)
					curPos.x=4f;
				if(curPos.x<-4f)
					curPos.x=-4f;
				if(curPos.y>5)
					curPos.y=5f;
				if(curPos.y<-5f)
					curPos.y=-5f;
			
				t1.position=curPos;				
			}
			else if((camera.orthographicSize>=9.0) && camera.orthographicSize<10.0)
			{
				if(curPos.x>4)
					curPos.x=4f;
				if(curPos.x<-4f)
					curPos.x=-4f;
				if(curPos.y>6)
					curPos.y=6f;
				if(curPos.y<-6f)
					curPos.y=-6f;
			
				t1.position=curPos;				
			}
			else if((camera.orthographicSize>=8.0) && camera.orthographicSize<9.0)
			{
				if(curPos.x>5)
					curPos.x=5f;
				if(curPos.x<-5f)
					curPos.x=-5f;
				if(curPos.y>7)
					curPos.y=7f;
				if(curPos.y<-7f)
					curPos.y=-7f;
			
				t1.position=curPos;				
			}
		}
		else
		{
			// Other objects follow the finger freely. While NewRay.flag is false, each new
			// distinct position is appended to pos and j tracks it, so j keeps pointing at the
			// last point recorded before the flag turned on.
			t1.position=curPos;
			if(!NewRay.flag)
			{
				if(i==-1)
				{
					// First call of a drag: i goes from -1 to 0 and the current position becomes
					// pos[0].
					i++;TempPos=t1.position;pos[i]=TempPos;
				}
				if(t1.position!=TempPos)
				{
					i++;TempPos=t1.position;pos[i]=TempPos;
				}
				j=i;
			}
			// Alignment is re-evaluated on every move step, not just on release.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps on release. Mathf.Round rounds halves to the even number, so 2.5 becomes 2 and 3.5
	/// becomes 4.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float q1=Mathf.Round(t1.position.x);float r1=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
			t1.position=new Vector3(q1,r1,t1.position.z);
		
		if(t1.name!="GameObject")
		{
			// If NewRay.flag is set at release, the object returns to its last recorded path
			// point, or to TempPos when none was recorded. Otherwise it snaps to the rounded drop
			// point.
			if(NewRay.flag)
			{
				if(j==-1)
					t1.position=TempPos;
				else
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
			}
			else
				t1.position=new Vector3(q1,r1,-2);
			
			// With the flag still set, j is stepped back by up to two recorded points, ending at
			// scanPos when fewer remain. For example j = 5 ends at pos[3], and j = 1 ends at
			// scanPos. Every branch sets z to -1 and clears NewRay.doray.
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
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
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
				// t is the same transform Update passed in as t1, so this keeps the snapped x and
				// y and only sets z to -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}	
	}
	
	/// <summary>
	/// Each group block runs only while the group is unjoined and its alignment flags are true. It
	/// counts the join, and moves every descendant of that group's H transforms under the parent of
	/// its M transform. The group flag is then cleared so the join happens once.
	/// </summary>
	void Join()
	{
		// Defaults to plane. After the group blocks it holds the parent of the last group joined
		// in this call, which the completion block empties into mid.
		Transform tt=plane;
		JoiningFlag();
		JoiningFlag();
		if(exp && FeR && Fe1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.MeR.parent;
			// GetComponentsInChildren returns the root itself plus its active descendants. The
			// name check skips the root, and also skips any descendant that shares its name.
			Transform[] trans = ForJoin137.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HeR.transform.name)
				{
					// The array is captured first, so detaching children here still lets the loop
					// visit and reparent them later as direct children of tt. The "Run" tagged
					// ones are made visible.
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			trans = ForJoin137.He1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.He1R.transform.name)
				{	x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			exp=false;
		}
		if(exh && Fx2R && FuR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.Mx2R.parent;
			Transform[] trans = ForJoin137.Hx2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.Hx2R.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			trans = ForJoin137.HuR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HuR.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			exh=false;
		}
		if(emp && Fp2R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.Mp2R.parent;
			Transform[] trans = ForJoin137.Hp2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.Hp2R.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			emp=false;
		}
		if(cons && Fn2R && Fu1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.Mn2R.parent;
			Transform[] trans = ForJoin137.Hn2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.Hn2R.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					// This group shows descendants tagged "RunR" under its first transform, while
					// the other blocks mostly use "Run".
					if(x.tag=="RunR")
						x.renderer.enabled=true;
				}
			}
			trans = ForJoin137.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.Hu1R.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			cons=false;
		}
		if(spe && FeD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.MeD.parent;
			Transform[] trans = ForJoin137.HeD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HeD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			spe=false;
		}
		if(exe && Fx1D && FrD && FiD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.Mx1D.parent;
			Transform[] trans = ForJoin137.Hx1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.Hx1D.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			trans = ForJoin137.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HrD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			trans = ForJoin137.HiD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HiD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			exe=false;
		}
		if(vti && FtD && FlD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin137.MtD.parent;
			Transform[] trans = ForJoin137.HtD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HtD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					// Here the first transform's visible descendants are those tagged "RunD".
					if(x.tag=="RunD")
						x.renderer.enabled=true;
				}
			}
			trans = ForJoin137.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != ForJoin137.HlD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
						x.renderer.enabled=true;
				}
			}
			vti=false;
		}
		// Runs once all seven groups are joined. It freezes zoom and the back control, hides the
		// coin, seal and hint UI and their colliders, and starts the success sound and emitters.
		if(!(exp || exh || emp || cons || spe || exe || vti) && music) 
		{
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;bulb.collider.enabled=false;
			this.gameObject.GetComponent<BackClick>().enabled=false;
			
			audio.clip=success;
			audio.Play();
			p.enabled=true;p.renderer.enabled=true;
			p1.enabled=true;p1.renderer.enabled=true;
			p2.enabled=true;p2.renderer.enabled=true;
			p3.enabled=true;p3.renderer.enabled=true;
			// Everything under tt except mid itself, matched by name, becomes a direct child of
			// mid, which is then centred together with the plane at zoom 12.
			Transform[] trans = tt.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in trans)
			{	
				if(x.name != mid.name)
				{
					x.DetachChildren();
					x.parent=mid;
				}
			}
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update that shows the level-complete animation.
			over=true;
			
			levelno = Application.loadedLevel+1;
			// Uses the same first-clear test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			
			FlurryManager.logEvent("Level "+lno);
				
			// Looks up the current user's row in UserDataTable.
			var query = ParseObject.GetQuery("UserDataTable")
                         .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            // The totals are read here on the main thread because the continuation may run on
            // another thread, where Unity's PlayerPrefs cannot be called.
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(t =>
            {
                var  data = t.Result;
                data["total_coin_count"] = totalCoins;
                data["total_hint_used_count"] = totalHints;
                data.SaveAsync();
            });
		}
		
	}
	
	/// <summary>
	/// For each unjoined group, a flag is true only when three conditions hold: ForJoin137's
	/// distance value is strictly below 0.6, the hit collider has the expected name, and one
	/// coordinate matches exactly. R-suffixed flags compare y and D-suffixed flags compare x.
	/// Example: DeD 0.4, collider "n" and equal x set FeD, while DeD 0.6 clears it. Flags of groups
	/// already joined keep their last value.
	/// </summary>
	void JoiningFlag()
	{
		if(spe)
		{
			// The coordinate test is exact float equality, so the positions must be identical, not
			// merely close.
			if(ForJoin137.DeD<0.6f && ForJoin137.HeD.collider.name=="n" && ForJoin137.HeD.collider.transform.position.x==ForJoin137.MeD.position.x)
				FeD=true;
			else
				FeD=false;
		}
		if(exe)
		{
			if(ForJoin137.Dx1D<0.6f && ForJoin137.Hx1D.collider.name=="e2" && ForJoin137.Hx1D.collider.transform.position.x==ForJoin137.Mx1D.position.x)
				Fx1D=true;
			else
				Fx1D=false;	
			if(ForJoin137.DrD<0.6f && ForJoin137.HrD.collider.name=="c" && ForJoin137.HrD.collider.transform.position.x==ForJoin137.MrD.position.x)
				FrD=true;
			else
				FrD=false;
			if(ForJoin137.DiD<0.6f && ForJoin137.HiD.collider.name=="s2" && ForJoin137.HiD.collider.transform.position.x==ForJoin137.MiD.position.x)
				FiD=true;
			else
				FiD=false;
		}
		if(vti)
		{
			if(ForJoin137.DtD<0.6f && ForJoin137.HtD.collider.name=="i1" && ForJoin137.HtD.collider.transform.position.x==ForJoin137.MtD.position.x)
				FtD=true;
			else
				FtD=false;	
			if(ForJoin137.DlD<0.6f && ForJoin137.HlD.collider.name=="i2" && ForJoin137.HlD.collider.transform.position.x==ForJoin137.MlD.position.x)
				FlD=true;
			else
				FlD=false;
		}
		if(exp)
		{
			if(ForJoin137.DeR<0.6f && ForJoin137.HeR.collider.name=="x" && ForJoin137.HeR.collider.transform.position.y==ForJoin137.MeR.position.y)
				FeR=true;
			else
				FeR=false;	
			if(ForJoin137.De1R<0.6f && ForJoin137.He1R.collider.name=="n1" && ForJoin137.He1R.collider.transform.position.y==ForJoin137.Me1R.position.y)
				Fe1R=true;
			else
				Fe1R=false;
		}
		if(exh)
		{
			if(ForJoin137.Dx2R<0.6f && ForJoin137.Hx2R.collider.name=="h" && ForJoin137.Hx2R.collider.transform.position.y==ForJoin137.Mx2R.position.y)
				Fx2R=true;
			else
				Fx2R=false;	
			if(ForJoin137.DuR<0.6f && ForJoin137.HuR.collider.name=="s1" && ForJoin137.HuR.collider.transform.position.y==ForJoin137.MuR.position.y)
				FuR=true;
			else
				FuR=false;
		}
		if(emp)
		{
			if(ForJoin137.Dp2R<0.6f && ForJoin137.Hp2R.collider.name=="l" && ForJoin137.Hp2R.collider.transform.position.y==ForJoin137.Mp2R.position.y)
				Fp2R=true;
			else
				Fp2R=false;
		}
		if(cons)
		{
			if(ForJoin137.Dn2R<0.6f && ForJoin137.Hn2R.collider.name=="s2" && ForJoin137.Hn2R.collider.transform.position.y==ForJoin137.Mn2R.position.y)
				Fn2R=true;
			else
				Fn2R=false;
			if(ForJoin137.Du1R<0.6f && ForJoin137.Hu1R.collider.name=="m" && ForJoin137.Hu1R.collider.transform.position.y==ForJoin137.Mu1R.position.y)
				Fu1R=true;
			else
				Fu1R=false;
		}
	}
}

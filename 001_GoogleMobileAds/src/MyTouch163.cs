/*
 * Lets the player drag scene pieces with one finger, snaps them to whole-unit positions on
 * release, and joins groups of pieces once every piece in a group is aligned with its target.
 * Update reads the touch and raycasts on Began to pick the hit object's parent. It then routes
 * each touch phase to ObjBegan, ObjMove or ObjEnded, and an ended touch schedules Join six frames
 * later. Join calls JoiningFlag to refresh per-piece flags from distances and transforms read from
 * ForJoin163, reparents the pieces of each finished group, and clears that group's static flag.
 * When all seven static flags are false it runs the level-complete sequence. Start must reset the
 * shared static flags before any touch is handled.
 */
using UnityEngine;
using Parse;
using System.Linq;

public class MyTouch163 : MonoBehaviour
{
	/// <summary>
	/// Seven public static group flags, readable by other scripts. Each is true while its group is
	/// unjoined; Start sets all of them, Join clears one per finished group, and Update ignores
	/// touches once all are false.
	/// </summary>
	public static bool tel;
	public static bool obs;
	public static bool equ;
	public static bool ecl;
	public static bool ast;
	public static bool sol;
	public static bool cor;
	/// <summary>
	/// Per-piece alignment flags written only by JoiningFlag. Join needs every flag of a group to
	/// be true; the R flags are checked on y and the D flags on x.
	/// </summary>
	private bool FlR=false;
	private bool FcR=false;
	private bool Fs3R=false;
	private bool FvR=false;
	private bool Fi4R=false;
	private bool Fe2R=false;
	private bool Fi2R=false;
	private bool FuR=false;
	private bool Fn3R=false;
	private bool Fc1D=false;
	private bool Fo3D=false;
	private bool FoD=false;
	private bool Ft1D=false;
	private bool Fs3D=false;
	private bool Fn2D=false;
	
	/// <summary>
	/// Index into pos of the position ObjEnded returns to when NewRay.flag is set; -1 means no
	/// recorded position.
	/// </summary>
	private int j=0;
	private bool music=true;
	/// <summary>
	/// Caps the connect sound: count is incremented before the check count &lt; 7, so only the
	/// first six finished groups play it and the seventh does not.
	/// </summary>
	private int w1=7;
	private bool isdown=false;
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the grabbed object and the touch point, set by ObjBegan and added in
	/// ObjMove so the grab point stays under the finger; screenPoint.z keeps the object's depth
	/// during the drag.
	/// </summary>
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov=true;
	
	/// <summary>
	/// Distinct positions recorded during one drag when NewRay.flag is off; i is the last written
	/// slot, and -1 means nothing has been recorded yet.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private int i = -1;
	
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// Setting over starts the 180-frame countdown in Update; work set to false stops all touch
	/// handling.
	/// </summary>
	public  static bool over=false;
	public  static bool work=true;
	private int timer=0;
	private Animator light;
	public Transform mid;
	/// <summary>
	/// Next scene index, loadedLevel + 1, set both when the level completes and when the coin
	/// reward is applied.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// count counts finished groups for the sound cap; wait counts frames since the last ended
	/// touch while w is set.
	/// </summary>
	private int count=0,wait=0;
	private bool w=false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	private int lno;
	private int coin;
	
	// Use this for initialization
	void Start () {
		// Scene objects are found by name, so a renamed or missing object makes the following
		// GetComponent or renderer access throw.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Static fields keep their values across scene loads, so without this reset a replayed
		// level would start with groups already marked as joined.
		cor=sol=ast=ecl=equ=obs=tel=true;
		FlR=FcR=Fs3R=FvR=Fi4R=Fe2R=Fi2R=FuR=Fn3R=Fc1D=Fo3D=FoD=Ft1D=Fs3D=Fn2D=false;
		music=true;
		// Kept only for the analytics event name sent at completion.
		lno = Application.loadedLevel;
		
		print (lno);
		// All four particle emitters stay hidden and inactive until Join enables them at
		// completion.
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
		// Clearing over, timer and work here makes a reloaded scene accept touches again and not
		// reopen the completion panel.
		over=false;
		timer=0;
		work=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Applies the coin reward once another script sets soldavik_demo.incr_coin. It only pays
		// on a first clear: with loadedLevel 3 and LevelCount 3, coins rise by 5 and LevelCount
		// becomes 4; on a replay LevelCount is 4 > 3, so nothing is paid. The flag is cleared in
		// both cases.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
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
		
		// Delays Join after a release. w is set after this check on the Ended frame, so wait
		// reaches 6 on the sixth following frame, and Join runs then.
		if (w) {
			wait++;		
		}
		if (wait>5) {
			Join();
			wait=0;
			w=false;	
		}
		// When the timer passes 180 frames after over is set, touches stop and the LevelComplete
		// animator opens. timer is never reset, so these assignments repeat on every later frame.
		if (over) {
			timer++;		
		}
		if (timer>180) {
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		// Dragging is turned off as soon as two or more fingers are down. It stays off until every
		// finger lifts, so lifting one finger of a two-finger gesture does not start a drag.
		int tC = Input.touchCount;
		if(tC == 0)
		{
			mov = true;
		}
		
		if(tC >= 2)
		{
			mov=false;
			
		}
		
		// Once every group is joined, touch input is no longer processed.
		if(!tel && !obs && !equ && !ecl && !ast && !sol && !cor)
			return;
		
		if(mov == true && work==true)
		{
			if(tC == 1)
			{
				Touch touch = Input.GetTouch(0);
				if(touch.phase == TouchPhase.Began)
				{
					// Construct a ray from the current touch coordinates				
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					
					// g is cleared on each Began, so a touch that hits nothing leaves the later
					// phases inactive for that touch.
					g = null;
					if(Physics.Raycast(ray, out hit))
					{
						g = hit.collider.gameObject;
						
						// The listed names are never dragged directly, and Plane is handled below.
						// Any other hit moves its parent, not the collider itself.
						if ((g.name != "Plane") && (g.name != "L") &&(g.name != "B") && (g.name != "U" )&& (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))				
						{
							t = g.transform.parent;
							// Resetting i and j starts a new position history for this drag.
							i = j = -1;
							
							Debug.Log(t.name);
							// Parents with these names keep their position, because the assignment
							// below writes back the same values. All other parents are pulled to z
							// = -2 and their grab offset is captured.
							if((t.name == "Pause") ||(t.name == "LevelComplete")||(t.name=="Camera") || (t.name == "Question") || (t.name == "Coins") ||(t.name=="Hint") || (t.name =="ref") || (t.name=="loading"))
							
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
							}

						}
						
						// A Plane hit drags its parent without changing z; ObjMove clamps the move
						// only when that parent is named GameObject.
						if ((g.name == "Plane"))
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				
				// The Moved, Stationary and Ended branches reuse g and t from the Began touch and
				// do nothing unless that Began hit something.
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					// Same filtering as on Began; a moving finger keeps the piece at z = -2 and
					// follows the touch.
					if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") &&(g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))				
					{
						if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera") || (t.name == "Question") || (t.name == "Coins")|| (t.name=="Hint") || (t.name =="ref") || (t.name=="loading"))							
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{	t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjMove(t);
						}
					}
					
					if ((g.name == "Plane"))
					{
						ObjMove(t);
					}							
				}
				
				// A finger that stays still is handled like a moving one, so the piece keeps
				// tracking the touch.
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))				
					{
						if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera") || (t.name == "Question") || (t.name == "Coins") ||(t.name=="Hint") || (t.name =="ref") || (t.name=="loading"))
							
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							
							ObjMove(t);
						}
						
					}
					
					if ((g.name == "Plane"))
					{
						ObjMove(t);
					}	
				}
				
				// Release snaps the piece through ObjEnded. w is set for every hit, including
				// excluded names, so Join always runs six frames later.
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if ((g.name != "Plane") && (g.name != "L") &&(g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))				
					{
						if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera") || (t.name == "Question") || (t.name == "Coins") ||(t.name=="Hint")|| (t.name =="ref") || (t.name=="loading"))
							
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjEnded(t);
						}
					}
					
					if ((g.name == "Plane"))
					{
						ObjEnded(t);
					}	
					w=true;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Captures the drag start. For example, an object at (3, 2, -2) touched where the screen point
	/// maps to (2.5, 2.2, -2) gives offset (0.5, -0.2, 0). scanPos is also the fallback position
	/// that ObjEnded returns to.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);						
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
		
	}
	
	void ObjMove(Transform t1)
	{		
		// Uses the depth captured in ObjBegan so the touch converts to world space at the object's
		// own depth.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The object named GameObject is clamped to a box that shrinks as the camera's
		// orthographic size grows. At size 10.5, x is held to [-4, 4] and y to [-5, 5], so (6, -7)
		// becomes (4, -5). Above 14.4 and up to 15 it is held at (0, 0). At sizes below 8 or above
		// 15 no band matches, and the position is not changed.
		if(t1.name=="GameObject")
		{
			// camera is the Camera component on this same GameObject.
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if(curPosition.x>0) 
					curPosition.x = 0; 
				if(curPosition.x<-0) 
					curPosition.x = -0; 
				if(curPosition.y>0) 
					curPosition.y = 0; 
				if(curPosition.y<-0) 
					curPosition.y = -0;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			
			{
				if(curPosition.x>1) 
					curPosition.x = 1; 
				if(curPosition.x<-1) 
					curPosition.x = -1; 
				if(curPosition.y>1) 
					curPosition.y = 1; 
				if(curPosition.y<-1) 
					curPosition.y = -1;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
				
			{
				if(curPosition.x>2) 
					curPosition.x = 2; 
				if(curPosition.x<-2) 
					curPosition.x = -2; 
				if(curPosition.y>2) 
					curPosition.y = 2; 
				if(curPosition.y<-2) 
					curPosition.y = -2;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
				
			{
				if(curPosition.x>3) 
					curPosition.x = 3; 
				if(curPosition.x<-3) 
					curPosition.x = -3; 
				if(curPosition.y>3) 
					curPosition.y = 3; 
				if(curPosition.y<-3) 
					curPosition.y = -3;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
				
			{
				if(curPosition.x>3) 
					curPosition.x = 3; 
				if(curPosition.x<-3) 
					curPosition.x = -3; 
				if(curPosition.y>4) 
					curPosition.y = 4; 
				if(curPosition.y<-4) 
					curPosition.y = -4;
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(curPosition.x>4) 
					curPosition.x = 4; 
				if(curPosition.x<-4) 
					curPosition.x = -4; 
				if(curPosition.y>5) 
					curPosition.y = 5; 
				if(curPosition.y<-5) 
					curPosition.y = -5;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(curPosition.x>4) 
					curPosition.x = 4; 
				if(curPosition.x<-4) 
					curPosition.x = -4; 
				if(curPosition.y>6) 
					curPosition.y = 6; 
				if(curPosition.y<-6) 
					curPosition.y = -6;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(curPosition.x>5) 
					curPosition.x = 5; 
				if(curPosition.x<-5) 
					curPosition.x = -5; 
				if(curPosition.y>7) 
					curPosition.y = 7; 
				if(curPosition.y<-7) 
					curPosition.y = -7;
				t1.position = curPosition;
			}
			
		}
		else
		{
			// Other pieces follow the finger without any bounds.
			t1.position = curPosition;
			
			
			// While NewRay.flag is off, each position that differs from the last recorded one is
			// stored, and j follows the newest entry. Frames where the piece did not move add
			// nothing.
			if(!NewRay.flag)
			{
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}		
				
				
				else if(t1.position != TempPos)
				{	i++;
					TempPos = t1.position;
					pos[i] = TempPos;		
				}
				j = i;
				
				
			}
			// Flags are refreshed on every move frame, so they always reflect the piece's latest
			// position.
			JoiningFlag();
		}
	}
	
	void ObjEnded(Transform t1)
	{
		// Mathf.Round sends a halfway value to the even integer, so 2.5 becomes 2 and 3.5 becomes
		// 4.
		int Tempx = (int)(Mathf.Round(t1.position.x));
		int Tempy = (int)(Mathf.Round(t1.position.y));
		if(t1.name=="GameObject")
		{
			// The board-like object snaps to whole units and keeps its z.
			t1.position = new Vector3(Tempx,Tempy,t1.position.z);
		}
		
		if(t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece returns to its last recorded position, rounded, or
			// to TempPos if nothing was recorded. Otherwise it snaps in place at z = -2.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				
				else
				{
					
					t1.position = new Vector3((Mathf.Round(pos[j].x)),(Mathf.Round(pos[j].y)),-2);
				}
			}
			
			else
			{
				t1.position = new Vector3(Tempx,Tempy,-2);
			}
			
			
			// Sets the resting z of -1 and clears NewRay.doray on every path. With the flag set
			// and a history present, the piece steps back two recorded positions, falling back to
			// scanPos at -1. For example, j = 3 ends at pos[1], and j = 1 ends at scanPos.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				
				else
				{	
					j = j-1;
					
					t1.position = j == -1 ? new Vector3( scanPos.x, scanPos.y ,-1) : new Vector3( (Mathf.Round(pos[j].x)), (Mathf.Round(pos[j].y)) ,-1);
					
					// NewRay.flag is checked again here, so the second step back happens only
					// while the flag is still set.
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						
						else
						{	
							j = j-1;
							t1.position = j == -1 ? new Vector3( scanPos.x, scanPos.y ,-1) : new Vector3( (Mathf.Round(pos[j].x)), (Mathf.Round(pos[j].y)) ,-1);
						}
						
						
					}	
					
					NewRay.doray = false;
					
				}
			}
			else
			{
				// Without the flag, only z changes, so the piece rests at -1 in front of z = 0.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
			
			
		}					
	}
	
	
	/// <summary>
	/// tempParent starts as plane and ends as the parent of the last group joined in this call; the
	/// completion block moves that hierarchy under mid.
	/// </summary>
	void Join ()
	{
		Transform tempParent=plane;
		// Flags are refreshed from the positions snapped by ObjEnded before any group is tested.
		JoiningFlag();
		JoiningFlag();
		
		
		// Pattern used for each group: when the group is pending and all its flags are set,
		// descendants of each H transform move under the M transform's parent. Renderers are
		// turned on only for the tag named in each loop, and the group flag is cleared so the
		// group joins only once.
		if ((tel==true)&&(FlR==true)&&(FcR==true))
		{			
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.MlR.parent;
			// GetComponentsInChildren returns the root as well, and the name check skips it; a
			// child that shares the root's name is skipped too.
			Transform[] child = ForJoin163.HlR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.HlR.transform.name)
				{
					
					// Detaching first makes every nested transform, already present in the list,
					// move to the new parent on its own instead of with its old parent.
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.HcR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.HcR.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			tel = false;
		}
		
		if ((obs==true)&&(Fs3R==true)&&(FvR==true)&&(Fi4R==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.Ms3R.parent;
			Transform[] child = ForJoin163.Hs3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hs3R.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.HvR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.HvR.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.Hi4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hi4R.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			obs = false;
		}
		if ((equ==true)&&(FuR==true)&&(Fn3R==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.MuR.parent;
			Transform[] child = ForJoin163.HuR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.HuR.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.Hn3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hn3R.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "RunR")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			
			
			equ = false;
		}
		
		if ((ecl==true)&&(Fe2R==true)&&(Fi2R==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.Me2R.parent;
			Transform[] child = ForJoin163.He2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.He2R.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hi2R.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			ecl = false;
		}
		
		
		if ((ast==true)&&(Fs3D==true)&&(Fn2D==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.Ms3D.parent;
			Transform[] child = ForJoin163.Hs3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hs3D.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hn2D.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			
			ast = false;
		}
		if ((sol==true)&&(FoD==true)&&(Ft1D==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.MoD.parent;
			Transform[] child = ForJoin163.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.HoD.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "RunD")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.Ht1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Ht1D.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			sol = false;
		}
		if((cor==true)&&(Fc1D==true)&&(Fo3D==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			tempParent = ForJoin163.Mc1D.parent;
			Transform[] child = ForJoin163.Hc1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Hc1D.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			child = ForJoin163.Ho3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)  
			{	
				if(c.name != ForJoin163.Ho3D.transform.name)
				{
					
					c.DetachChildren();
					c.parent = tempParent;
					if(c.tag == "Run")
					{
						c.renderer.enabled = (true);
					}
					
				}
				
				
			}
			
			
			cor = false;
		}
		
		
		// music guards the completion sequence so it runs only once, even though Join runs after
		// every release.
		if((tel==false && obs==false && equ == false && ecl == false && ast == false && sol == false && cor == false)&&(music==true))//all things are joined
		{
			// Pinch zoom, the back, hint and coin objects, and BackClick are turned off so the
			// finished layout stays fixed.
			pinch=base.GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			(gameObject.GetComponent<BackClick>() as BackClick).enabled=false;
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
			
			
			Transform[] list = tempParent.transform.GetComponentsInChildren<Transform>();
			
			// The loop variable t hides the field t only inside this loop, so the dragged-piece
			// field is not changed.
			foreach(Transform t in list)  
			{
				if(t.name != mid.name)
				{
					t.DetachChildren();
					t.parent = mid;
				}
				
			}
			// Centres the joined pieces, resets zoom to 12 and recentres the board before the
			// light animation starts.
			mid.position = new Vector3(0,0,mid.position.z);
			
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			
			// Starts the 180-frame countdown in Update that opens the LevelComplete panel.
			over=true;
			levelno = Application.loadedLevel+1;
			// Only a first clear triggers the reward flow; soldavik_demo later sets incr_coin, which
			// Update handles.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);
			var Datatable = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			// Totals are read on the main thread because PlayerPrefs cannot be read from inside
			// the continuation.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The continuation runs off the main thread, so the PlayerPrefs values are read
			// before it; it also needs a logged-in ParseUser and an existing row for that user.
			Datatable.FirstAsync().ContinueWith(t =>{
				ParseObject data = t.Result;
				data ["total_coin_count"]=totalCoins;
				data ["total_hint_used_count"]=totalHints;
				// SaveAsync is started without waiting for it or checking its result.
				data.SaveAsync();
			});
		}
	}
	
	/// <summary>
	/// For each pending group, a piece flag is set only when the ForJoin163 distance is below 0.6,
	/// the H transform's collider has the expected name, and its x (D flags) or y (R flags) exactly
	/// equals the M transform's. Otherwise the flag is cleared. Because the float comparison is
	/// exact, any fractional offset fails. Flags of groups already joined keep their last values.
	/// </summary>
	void JoiningFlag()
	{
		if (ast==true)
		{
			if (ForJoin163.Ds3D <0.6&&ForJoin163.Hs3D.collider.name=="t2")
			{
				if (ForJoin163.Hs3D.collider.transform.position.x == ForJoin163.Ms3D.position.x)
				{
					Fs3D=true;
				}
				else Fs3D=false;
			}
			else Fs3D=false;
			if (ForJoin163.Dn2D <0.6&&ForJoin163.Hn2D.collider.name=="o7")
			{
				if (ForJoin163.Hn2D.collider.transform.position.x == ForJoin163.Mn2D.position.x)
				{
					Fn2D=true;
				}
				else Fn2D=false;
			}
			else Fn2D=false;
			
		}
		if (sol==true)
		{
			if (ForJoin163.DoD <0.6&&ForJoin163.HoD.collider.name=="l1")
			{
				if (ForJoin163.HoD.collider.transform.position.x == ForJoin163.MoD.position.x)
				{
					FoD=true;
				}
				else FoD=false;
			}
			else FoD=false;
			if (ForJoin163.Dt1D <0.6&&ForJoin163.Ht1D.collider.name=="i1")
			{
				if (ForJoin163.Ht1D.collider.transform.position.x == ForJoin163.Mt1D.position.x)
				{
					Ft1D=true;
				}
				else Ft1D=false;
			}
			else Ft1D=false;
		}
		if (cor==true)
		{
			if (ForJoin163.Dc1D <0.6&&ForJoin163.Hc1D.collider.name=="o2")
			{
				if (ForJoin163.Hc1D.collider.transform.position.x == ForJoin163.Mc1D.position.x)
				{
					Fc1D=true;
				}
				else Fc1D=false;
			}
			else Fc1D=false;
			if (ForJoin163.Do3D <0.6&&ForJoin163.Ho3D.collider.name=="n")
			{
				if (ForJoin163.Ho3D.collider.transform.position.x == ForJoin163.Mo3D.position.x)
				{
					Fo3D=true;
				}
				else Fo3D=false;
			}
			else Fo3D=false;
			
		}
		// The R groups compare y instead of x; the distance limit and name check work the same
		// way.
		if (tel==true)
		{
			if (ForJoin163.DlR <0.6&&ForJoin163.HlR.collider.name=="e1")
			{
				if (ForJoin163.HlR.collider.transform.position.y == ForJoin163.MlR.position.y)
				{
					FlR=true;
				}
				else FlR=false;
			}
			else FlR=false;
			if (ForJoin163.DcR <0.6&&ForJoin163.HcR.collider.name=="o1")
			{
				if (ForJoin163.HcR.collider.transform.position.y == ForJoin163.McR.position.y)
				{
					FcR=true;
				}
				else FcR=false;
			}
			else FcR=false;
		}
		if (obs==true)
		{
			if (ForJoin163.Ds3R <0.6&&ForJoin163.Hs3R.collider.name=="e4")
			{
				if (ForJoin163.Hs3R.collider.transform.position.y == ForJoin163.Ms3R.position.y)
				{
					Fs3R=true;
				}
				else Fs3R=false;
			}
			else Fs3R=false;
			if (ForJoin163.DvR <0.6&&ForJoin163.HvR.collider.name=="a1")
			{
				if (ForJoin163.HvR.collider.transform.position.y == ForJoin163.MvR.position.y)
				{
					FvR=true;
				}
				else FvR=false;
			}
			else FvR=false;
			if (ForJoin163.Di4R <0.6&&ForJoin163.Hi4R.collider.name=="o4")
			{
				if (ForJoin163.Hi4R.collider.transform.position.y == ForJoin163.Mi4R.position.y)
				{
					Fi4R=true;
				}
				else Fi4R=false;
			}
			else Fi4R=false;
		}
		if (equ==true)
		{
			if (ForJoin163.DuR <0.6&&ForJoin163.HuR.collider.name=="i3")
			{
				if (ForJoin163.HuR.collider.transform.position.y == ForJoin163.MuR.position.y)
				{
					FuR=true;
				}
				else FuR=false;
			}
			else FuR=false;
			if (ForJoin163.Dn3R <0.6&&ForJoin163.Hn3R.collider.name=="o6")
			{
				if (ForJoin163.Hn3R.collider.transform.position.y == ForJoin163.Mn3R.position.y)
				{
					Fn3R=true;
				}
				else Fn3R=false;
			}
			else Fn3R=false;
		}
		
		if (ecl==true)
		{
			if (ForJoin163.De2R <0.6&&ForJoin163.He2R.collider.name=="c3")
			{
				if (ForJoin163.He2R.collider.transform.position.y == ForJoin163.Me2R.position.y)
				{
					Fe2R=true;
				}
				else Fe2R=false;
			}
			else Fe2R=false;
			if (ForJoin163.Di2R <0.6&&ForJoin163.Hi2R.collider.name=="p1")
			{
				if (ForJoin163.Hi2R.collider.transform.position.y == ForJoin163.Mi2R.position.y)
				{
					Fi2R=true;
				}
				else Fi2R=false;
			}
			else Fi2R=false;
		}
		
	}
}

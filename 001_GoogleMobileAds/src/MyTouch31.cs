/*
 * Runs a letter-joining puzzle level. A single touch drags either a letter piece or, through the
 * plane, the whole board, while two or more touches leave the view to PinchZoom. Update sends each
 * touch phase to ObjBegan, ObjMove and ObjEnded, which share the drag offset, the start position
 * and a recorded path that ObjEnded steps back along when NewRay.flag is set. Shortly after each
 * release, Join reads the flags that JoiningFlag derives from ForJoin31 and merges each matched
 * group of pieces under one parent. Once all eight groups are merged, effects and sound play,
 * progress is saved locally and sent to Parse, and Update later shows the level-complete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch31 : MonoBehaviour
{

	/// <summary>
	/// Index of the last position recorded in pos during the current drag; -1 means nothing has
	/// been recorded yet. Update resets it to -1 on each touch Began.
	/// </summary>
	private int i=-1;
	/// <summary>
	/// Join plays the connect sound only while count is below this. Each of the eight groups adds
	/// one to count, so the eighth join (count 8) skips it and the success clip plays instead.
	/// </summary>
	private int w1 = 8; //no. used in joining
	
	private Vector3 scanPos;		
	private Vector3 offset;				
	private Vector3 screenPoint;
	private Vector3 TempPos;				
	/// <summary>
	/// Written by ObjMove each time a dragged piece changes position, and read back by ObjEnded
	/// through j.
	/// </summary>
	private Vector3[] pos = new Vector3[5000]; //longest path taken by any alphabet stored here		
	/// <summary>
	/// Each of these eight statics stays true until its group of pieces has been merged by Join,
	/// which then sets it false. Input is ignored once all eight are false.
	/// </summary>
	public static bool aud ; //To make sure this game object dnt move after joining
	public static bool gro;
	public static bool tro;
	public static bool cro;
	public static bool gan;
	public static bool epa;
	public static bool tea;
	public static bool bun;
			
	private bool FuR ; //If the start of ray repective to part(R,neck) is touched or not
	private bool FdR ; //If the start of ray repective to part(R1,neck) is touched or not
	private bool FnR ; //If the start of ray repective to part(g,neck) is touched or not
	private bool FrR ; //If the start of ray repective to part(R2,neck) is touched or not
	private bool Fu3R ; //If the start of ray repective to part(R3,neck) is touched or not
	private bool Fn2R ; //If the start of ray repective to part(R4,neck) is touched or not
	private bool Fu2R ; //If the start of ray repective to part(R5,neck) is touched or not
	private bool FaD ; //If the start of ray repective to part(D,neck) is touched or not
	private bool FrD ; //If the start of ray repective to part(D1,neck) is touched or not
	private bool FpD ; //If the start of ray repective to part(D2,neck) is touched or not
	private bool Fe1D ; //If the start of ray repective to part(D3,neck) is touched or not
	private bool Fu2D ; //If the start of ray repective to part(D4,neck) is touched or not
	/// <summary>
	/// Copy of i made in ObjMove. ObjEnded decrements it to step back along pos, and -1 means back
	/// at the drag start.
	/// </summary>
	private int j = 0; //to track index of start of ray
	/// <summary>
	/// One-shot guard so the level-finish block in Join runs only once.
	/// </summary>
	private bool music = true;
	private bool isdown = false;

	private Vector3 q;
	private Vector3 Border;
	private float l = 0f;
	
	private Transform t =null;
	/// <summary>
	/// False from the moment a second finger touches until every finger is lifted, so a pinch never
	/// turns into a drag.
	/// </summary>
	private bool mov = true;
	
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	
	
	private Transform level;
	private Transform plane;
	
	private PinchZoom pinch;
	
	
	private GameObject g;
	private float dist;
	
	
	public static bool over = false;
	/// <summary>
	/// Set in Start and cleared when the level-complete panel is shown; dragging only runs while it
	/// is true.
	/// </summary>
	public static bool work = false; //block alpahbet movement till previous stuff from previous level is properly destroyed
	/// <summary>
	/// Frames counted since the level was finished. Update reacts once it passes 180.
	/// </summary>
	private int timer;
	
	private Animator light;
	
	public Transform mid;
	public static int levelno = 0;
	private int count = 0;
	
	/// <summary>
	/// Frames counted after a release. Join runs once it passes 5.
	/// </summary>
	private int wait = 0;
	private bool w = false;
	
	public AudioClip connect ;
	public AudioClip success ;
	
	private GameObject back ;
	private GameObject hcoin ;
	private GameObject bulb ;
	private GameObject rajmudra ;
	private int lno ;
    

	private int coin = 0;
	
	// Use this for initialization
	void Start () {
		
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
        level = GameObject.Find("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find("GameObject").GetComponent<Transform> ();
		
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		aud = gro = tro = cro = gan = epa = tea = bun = true; 
		FuR = FdR = FnR = FrR = Fu3R = Fn2R = Fu2R = FaD = FrD = FpD = Fe1D = Fu2D = false;
		music = true;
		
		lno = Application.loadedLevel ;
		print(lno);
		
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
		
		over = false;
		timer = 0;
		
		work = true;
		
		
    }
	
	// Update is called once per frame
	void Update () {
		if(soldavik_demo.incr_coin)
		{
			// Level index that will be stored as LevelCount if this level has not been cleared
			// before.
			levelno = Application.loadedLevel+1;
				coin = PlayerPrefs.GetInt("coins");
		
				// Awards coins only the first time a level is cleared. Example: with loadedLevel 3
				// and LevelCount 3, coins rise by 5 and LevelCount becomes 4, so replaying level 3
				// later adds nothing.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{    
					coin = coin + 5;
						PlayerPrefs.SetInt("LevelCount",levelno);
					
						PlayerPrefs.SetInt("coins",coin);
						
						PlayerPrefs.Save();
						level_select.go = true;
				}
			    
				// The request is consumed whether or not coins were awarded.
				soldavik_demo.incr_coin= false;
		}
		if(w)
		{
			wait++;
		}
		// w is set on a touch release. Because this check runs before the touch handling, Join
		// fires on the sixth frame after that release.
		if(wait > 5)
		{
			Join();
			wait = 0;
			w= false;
		}
		if(over){
			timer ++;
		}
		
		// Once past 180 frames the panel is shown. Since timer stops changing but stays above 180,
		// this block runs again every later frame.
		if(timer>180){ 	
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int tc = Input.touchCount;
		if(tc == 0)
		{
			mov = true;
		}
		if(tc >= 2)
		{
			mov = false;
		}
		// After every group has joined, touch input is ignored.
		if((aud||gro||tro||cro||gan||epa||tea||bun) ==false)
		{
		}
		else
		{
			// Dragging needs exactly one touch, mov still true (no pinch since the last full lift)
			// and work set.
			if( mov && work && tc == 1)
			{
				Touch t = Input.GetTouch(0);
				
				if(t.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(t.position);
					RaycastHit rayHit;
					// Cleared so that a touch landing on nothing leaves the later phases with
					// nothing to act on.
					g = null;
					if( Physics.Raycast(ray, out rayHit)) 
					{
						g = rayHit.collider.gameObject;
						// Hits on the board plane and on these named objects do not drag a piece.
						// The plane is handled separately below.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name!="next" && g.name!="replay" && g.name!= "play")
						{
							this.t = g.transform.parent;
							// Starts a new drag with an empty path.
							i = j = -1;
							print(this.t.name);	
							// Children of these panel and camera objects have their position
							// assigned back unchanged, so they are never dragged.
							if(this.t.name =="Pause" || this.t.name =="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name =="Coins" || this.t.name =="Hint" || this.t.name =="ref" || this.t.name =="loading")
								this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
							else{						
							// A piece is held at z -2 while it is touched. ObjEnded puts it back
							// at -1.
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);
							ObjBegan(this.t);
							}
						}
						// Touching the plane pans its parent, the board root, which ObjMove clamps
						// by zoom level.
						if(g.name == "Plane")
						{
							this.t = g.transform.parent;
							ObjBegan(this.t);
						}
					}
				}
				if(g != null && t.phase == TouchPhase.Moved)
				{
					// g is set at Began, to null when the raycast hits nothing, and the later
					// phases then do nothing.
					if( g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name!="next" && g.name!="replay" && g.name!= "play")
					{
		            
						if(this.t.name =="Pause" || this.t.name =="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name =="Coins" || this.t.name =="Hint" || this.t.name =="ref" || this.t.name =="loading")
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
						else {
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);
							ObjMove(this.t);
						}
					}
					if(g.name == "Plane")
						ObjMove(this.t);
				}
				if(g != null && t.phase == TouchPhase.Stationary)
				{
					if( g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name!="next" && g.name!="replay" && g.name!= "play")
					{
						
						if(this.t.name =="Pause" || this.t.name =="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name =="Coins" || this.t.name =="Hint" || this.t.name =="ref" || this.t.name =="loading")
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
						else {
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);
							ObjMove(this.t);
						}
					}
					if(g.name == "Plane")
						ObjMove(this.t);
				}
				if(g != null && t.phase == TouchPhase.Ended)
				{
					if( g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name!="next" && g.name!="replay" && g.name!= "play")
					{
						
						if(this.t.name =="Pause" || this.t.name =="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name =="Coins" || this.t.name =="Hint" || this.t.name =="ref" || this.t.name =="loading")
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
						else {
							this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);
							ObjEnded(this.t);
						}
					}
					if(g.name == "Plane")
						ObjEnded(this.t);
					
					// Starts the short wait before Join checks for new alignments.
					w = true;
				}
			}
		}
	}
	
	//To track the rays
	void ObjBegan(Transform t1)			
	{	
		// scanPos keeps the position at touch-down. ObjEnded falls back to it when stepping back
		// along the path reaches the start.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// The offset between the object and the finger's world point at the object's screen depth
		// stops the object from jumping under the finger.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	
	void ObjMove(Transform t1)	
	{
		Vector3 screendPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint(screendPoint) + offset;
		
		if(t1.name == "GameObject")
		{
			// Board panning is clamped more loosely the more the camera is zoomed in. Example: at
			// orthographicSize 12.5 both x and y are held within ±3, at 8.5 x is held within ±5
			// and y within ±7. Sizes above 15 or below 8 match no band, so the board does not
			// move.
			if(this.camera.orthographicSize > 14.4f && this.camera.orthographicSize<=15)
			{
				if(curPos.x > 0)
					curPos.x = 0;
				if(curPos.x < -0)
					curPos.x = -0;
				if(curPos.y > 0)
					curPos.y = 0;
				if(curPos.y < -0)
					curPos.y = -0;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 14 && this.camera.orthographicSize <= 14.4f)
			{
				if(curPos.x > 1)
					curPos.x = 1;
				if(curPos.x < -1)
					curPos.x = -1;
				if(curPos.y > 1)
					curPos.y = 1;
				if(curPos.y < -1)
					curPos.y = -1;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 13 && this.camera.orthographicSize < 14)
			{
				if(curPos.x > 2)
					curPos.x = 2;
				if(curPos.x < -2)
					curPos.x = -2;
				if(curPos.y > 2)
					curPos.y = 2;
				if(curPos.y < -2)
					curPos.y = -2;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 12 && this.camera.orthographicSize < 13)
			{
				if(curPos.x > 3)
					curPos.x = 3;
				if(curPos.x < -3)
					curPos.x = -3;
				if(curPos.y > 3)
					curPos.y = 3;
				if(curPos.y < -3)
					curPos.y = -3;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 11 && this.camera.orthographicSize < 12)
			{
				if(curPos.x > 3)
					curPos.x = 3;
				if(curPos.x < -3)
					curPos.x = -3;
				if(curPos.y > 4)
					curPos.y = 4;
				if(curPos.y < -4)
					curPos.y = -4;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 10 && this.camera.orthographicSize < 11)
			{
				if(curPos.x > 4)
					curPos.x = 4;
				if(curPos.x < -4)
					curPos.x = -4;
				if(curPos.y > 5)
					curPos.y = 5;
				if(curPos.y < -5)
					curPos.y = -5;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 9 && this.camera.orthographicSize < 10)
			{
				if(curPos.x > 4)
					curPos.x = 4;
				if(curPos.x < -4)
					curPos.x = -4;
				if(curPos.y > 6)
					curPos.y = 6;
				if(curPos.y < -6)
					curPos.y = -6;
				t1.position =  curPos;
			}
			if(this.camera.orthographicSize >= 8 && this.camera.orthographicSize < 9)
			{
				if(curPos.x > 5)
					curPos.x = 5;
				if(curPos.x < -5)
					curPos.x = -5;
				if(curPos.y > 7)
					curPos.y = 7;
				if(curPos.y < -7)
					curPos.y = -7;
				t1.position =  curPos;
			}
		}
		else
		{
		// Pieces follow the finger with no limits.
		t1.position = curPos;
		
			// The path is recorded only while NewRay.flag is false. While it is set, neither i nor
			// j changes.
			if(!NewRay.flag)
			{	
		if(i == -1)
		{
			i++;
			TempPos = t1.position;
			pos[i] = TempPos;
		}
		else
		{
			// Only distinct positions are stored, so a still finger adds no entries.
			if(t1.position != TempPos)
			{
				i++;
				TempPos = t1.position;
				pos[i] = TempPos;
			}
			
		}
			j = i;
			}
		
		// Alignment flags are refreshed on every drag frame as well as in Join.
		JoiningFlag();
		}
		
	}
	
	void ObjEnded(Transform t1)			
	{
		float rx = Mathf.Round(t1.position.x);
		float ry = Mathf.Round(t1.position.y);
		// The board snaps to whole-number x and y on release.
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(rx,ry,t1.position.z);
		}
		if(t1.name != "GameObject")
		{	
			// With NewRay.flag set, the piece is sent back along its recorded path instead of
			// staying where it was dropped.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
			t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
			t1.position = new Vector3(rx,ry,-2);
			}
			
			// This block overrides the position set just above and drops z to -1. It steps back up
			// to two entries. Example: with j 3 the piece ends at rounded pos[1]. With j 0 it ends
			// at scanPos.
			if(NewRay.flag)
			{
				if(j == -1)
				{
				t1.position = new Vector3(TempPos.x,TempPos.y,-1);
						// Each release path clears NewRay.doray.
						NewRay.doray = false;
				}
				else
				{
					j--;
			t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// Without NewRay.flag, the piece keeps its snapped x and y and only z returns to
				// -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
	}
	
	void Join()
	{
		// c is the plane unless a group joins in this call. It is reused below as the root whose
		// children are moved under mid.
		Transform c = plane;
		// Flags are re-derived from ForJoin31's current values before any group is tested.
		JoiningFlag();
		JoiningFlag();
		// This group needs all three of its flags true at once. Each group is merged at most once,
		// because its static is cleared afterwards.
		if(aud && FuR && FdR && FnR)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
		    // The matched pieces move under the parent of the target transform.
		    c = ForJoin31.MuR.parent;
			// The array is collected before reparenting, so it includes nested descendants and the
			// root itself, which the name test skips.
			Transform[] ca = ForJoin31.HuR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
				{
					if (x.name != ForJoin31.HuR.transform.name)
					{
				// Detaching first makes every descendant a direct child of c instead of moving
				// whole subtrees.
				x.DetachChildren ();
				x.parent = c;
				// Only children with this tag have their renderer turned on. Other groups use the
				// tags RunU, RunR and RunD.
				if (x.tag == "Run")
					x.renderer.enabled = true;
					}
			}
			
				ca = ForJoin31.HdR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
				{
					if (x.name != ForJoin31.HdR.transform.name)
					{
				x.DetachChildren ();
				x.parent = c;
				if (x.tag == "Run")
					x.renderer.enabled = true;
					}
				}
			
				ca = ForJoin31.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
					if (x.name != ForJoin31.HnR.transform.name)
					{
				x.DetachChildren ();
				x.parent = c;
				if (x.tag == "Run")
					x.renderer.enabled = true;
					}
				}
			
			aud = false;
			
		}
		
		if(gro && FrR)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.MrR.parent;
			Transform[] ca = ForJoin31.HrR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
				if(x.name != ForJoin31.HrR.transform.name)
				{
					x.DetachChildren();
					x.parent = c;
					if(x.tag == "Run")
						x.renderer.enabled = true;
				}
			}
			gro = false;
		}
		
		if(bun && Fu3R && Fn2R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.Mu3R.parent;
			Transform[] ca = ForJoin31.Hu3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
				{
					if (x.name != ForJoin31.Hu3R.transform.name)
					{
				x.DetachChildren ();
				x.parent = c;
				if (x.tag == "Run")
					x.renderer.enabled = true;
					}
				}
			
				ca = ForJoin31.Hn2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
				{
					if (x.name != ForJoin31.Hn2R.transform.name)
					{
				x.DetachChildren ();
				x.parent = c;
				if (x.tag == "Run")
					x.renderer.enabled = true;
					}
				}
			
			bun = false;
			
		}
		if(gan && FaD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.MaD.parent;
			Transform[] ca = ForJoin31.HaD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
				if(x.name != ForJoin31.HaD.transform.name)
				{
					x.DetachChildren();
					x.parent = c;
					if(x.tag == "Run")
						x.renderer.enabled = true;
				}
			}
			gan = false;
		}
		if(cro && FrD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.MrD.parent;
			Transform[] ca = ForJoin31.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
				if(x.name != ForJoin31.HrD.transform.name)
				{
					x.DetachChildren();
					x.parent = c;
					if(x.tag == "RunU")
						x.renderer.enabled = true;
				}
			}
			cro = false;
		}
		if(epa && FpD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.MpD.parent;
			Transform[] ca = ForJoin31.HpD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
					if(x.name != ForJoin31.HpD.transform.name)
					{
				x.DetachChildren();
				x.parent = c;
				if(x.tag == "RunR")
					x.renderer.enabled = true;
					}
			}
			epa = false;
		}
		if(tea && Fe1D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.Me1D.parent;
			Transform[] ca = ForJoin31.He1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
					if(x.name != ForJoin31.He1D.transform.name)
					{
				x.DetachChildren();
				x.parent = c;
				if(x.tag == "Run")
					x.renderer.enabled = true;
					}
			}
			tea = false;
		}
		if(tro && Fu2D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			c = ForJoin31.Mu2D.parent;
			Transform[] ca = ForJoin31.Hu2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in ca)
			{
					if(x.name != ForJoin31.Hu2D.transform.name)
					{
				x.DetachChildren();
				x.parent = c;
				if(x.tag == "RunD")
					x.renderer.enabled = true;
					}
			}
			tro = false;
		}
		
		// All eight groups are merged. The music guard keeps this finish sequence to a single run.
		if((aud||gro||tro||cro||gan||epa||tea||bun) == false && music == true)
		{
			// Pinch zoom and the back, coin, hint and seal controls are turned off so the board
			// cannot change during the finish.
			pinch = this.GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			
			back.renderer.enabled = false;
	        back.collider.enabled = false;
	        hcoin.renderer.enabled = false;
	        rajmudra.renderer.enabled = false;
	        rajmudra.collider.enabled = false;
	        bulb.renderer.enabled = false;
	        bulb.collider.enabled = false;

			BackClick mc = this.gameObject.GetComponent<BackClick> ();
			mc.enabled = false;

			//play music
			audio.clip = success;
				audio.Play ();
			
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			//gen other logic
			Transform[] ca = c.transform.GetComponentsInChildren<Transform>();
			
			// Everything under the last join target is flattened under mid, which is then centred
			// together with the plane at a fixed zoom of 12.
			foreach(Transform x in ca )
				{
					if ( x.name != mid.name)
					{
				x.DetachChildren ();
				x.parent = mid;
					}
				}
			
			mid.position = new Vector3(0, 0, mid.position.z);
            
			camera.orthographicSize = 12;
			
			plane.position = new Vector3(0, 0, plane.position.z);
            
			
			light.SetBool("on",true);
			// Starts the frame timer that Update uses to show the level-complete panel.
			over = true;

				levelno = Application.loadedLevel+1;
				// Only sets soldavik_demo.dowork for a level that has not been cleared before; the coin
				// award itself happens in Update when soldavik_demo.incr_coin is raised.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					// Flagged only on a first clear, matching the test Update uses for the coin
					// award.
					soldavik_demo.dowork = true;
				    
				}
			

			
			FlurryManager.logEvent("Level "+lno);
			
			// Looks up the row for the current Parse user by username and writes the coin and hint
			// totals to it.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// The totals are read from PlayerPrefs here, before the asynchronous query, and
			// captured by the continuation.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"]=totalHints;
				obj.SaveAsync();
			});
			
			
		}
	}
	
	//To joing the alphabets at  the end of level
	void JoiningFlag()
	{
		//Flag for D
		if(tro)
		{
		// A flag is true only when ForJoin31 reports a distance under 0.6, the expected piece name
		// and an exactly equal coordinate. In this group x is compared; in the R group below y is
		// compared. Exact equality holds once both positions have the same value, as the
		// whole-number snap in ObjEnded gives a dropped piece.
		if(ForJoin31.Du2D < 0.6 && ForJoin31.Hu2D.collider.name == "p1" && ForJoin31.Hu2D.collider.transform.position.x == ForJoin31.Mu2D.position.x)
					Fu2D = true;
				else
					Fu2D = false;
		}
		
		//flag for n1
		if(gan)
		{
		if(ForJoin31.DaD < 0.6 && ForJoin31.HaD.collider.name == "n1" && ForJoin31.HaD.collider.transform.position.x == ForJoin31.MaD.position.x)
					FaD = true;
				else
					FaD = false;
		}
		//flag for o
		if(cro)
		{
		if(ForJoin31.DrD < 0.6 && ForJoin31.HrD.collider.name == "o" && ForJoin31.HrD.collider.transform.position.x == ForJoin31.MrD.position.x)
					FrD = true;
				else
					FrD = false;
		}
		//flag for a2
		if(epa)
		{
		if(ForJoin31.DpD < 0.6 && ForJoin31.HpD.collider.name == "a2" && ForJoin31.HpD.collider.transform.position.x == ForJoin31.MpD.position.x)
					FpD = true;
				else
					FpD = false;
		}
		//flag for a1
		if(tea)
		{
		if(ForJoin31.De1D < 0.6 && ForJoin31.He1D.collider.name == "a1" && ForJoin31.He1D.collider.transform.position.x == ForJoin31.Me1D.position.x)
					Fe1D = true;
				else
					Fe1D = false;
		}
		
		
		//flag for R
		if(aud)
		{
		// The first group needs three separate matches, each with its own piece name, before Join
		// can merge it.
		if(ForJoin31.DuR < 0.6 && ForJoin31.HuR.collider.name == "d" && ForJoin31.HuR.collider.transform.position.y == ForJoin31.MuR.position.y)
					FuR = true;
				else
					FuR = false;
		
		if(ForJoin31.DdR < 0.6 && ForJoin31.HdR.collider.name == "i" && ForJoin31.HdR.collider.transform.position.y == ForJoin31.MdR.position.y)
					FdR = true;
				else
					FdR = false;
			
		if(ForJoin31.DnR < 0.6 && ForJoin31.HnR.collider.name == "c1" && ForJoin31.HnR.collider.transform.position.y == ForJoin31.MnR.position.y)
					FnR = true;
				else
					FnR = false;
		}	
		//Flage for R1
		if(gro)
		{
		if(ForJoin31.DrR < 0.6 && ForJoin31.HrR.collider.name == "o1" && ForJoin31.HrR.collider.transform.position.y == ForJoin31.MrR.position.y)
					FrR = true;
				else
					FrR = false;
		}
		//Flag for R2
		if(bun)
		{
		// This group needs two matches, and Join tests Fu3R and Fn2R together.
		if(ForJoin31.Du3R < 0.6 && ForJoin31.Hu3R.collider.name == "n2" && ForJoin31.Hu3R.collider.transform.position.y == ForJoin31.Mu3R.position.y)
					Fu3R = true;
				else
					Fu3R = false;
			
		//Flag for R3
		if(ForJoin31.Dn2R < 0.6 && ForJoin31.Hn2R.collider.name == "c2" && ForJoin31.Hn2R.collider.transform.position.y == ForJoin31.Mn2R.position.y)
					Fn2R = true;
				else
					Fn2R = false;
		}
		
	}
}

/*
 * Runs one drag-and-join puzzle level from single-finger touches. On Began a raycast picks a piece
 * or the board, Moved and Stationary drag it, and Ended snaps it and sets w so that Join runs a
 * few frames later. Join calls JoiningFlag to refresh per-piece flags from values published by
 * ForJoin143. It then merges each group whose flags all hold under a shared parent and clears that
 * group's static bool. When all eight bools are false, the level finishes once: input and UI are
 * switched off, effects start, and coin and hint totals go to PlayerPrefs and a Parse user record.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;
public class MyTouch143 : MonoBehaviour {
	/// <summary>
	/// One bool per group, all set true in Start. Join clears one when its pieces are matched; when
	/// all are false, Update stops handling touches and Join runs the completion block.
	/// </summary>
	public  static bool ter, pol, sat, bro, mus, cra, lea, bra;
	/// <summary>
	/// Per-piece match flags. JoiningFlag rewrites them only for groups that are still unjoined,
	/// and Join reads them. A group joins only when every flag it tests is true in the same call.
	/// </summary>
	private bool FrR,		Fc1R,	Fo1R,	FyR,	Ft2R,	Fa1R,	Ft3R,	FuR,	Fs3R,	Fr2R,	Fc2R,	FrD,	Fe2D,	Fr1D,	FhD,	Fs2D;

	/// <summary>
	/// i is the index of the newest entry in pos, and j is the entry ObjEnded steps back from. Both
	/// are reset to -1 when a non-board piece is touched, meaning nothing is recorded yet.
	/// </summary>
	private int i = -1, j;
	private bool  music, isdown;
	private Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	private float l;
	private Transform t;
	private bool mov;
	/// <summary>
	/// Holds each distinct position a dragged piece passes through while NewRay.flag is false, with
	/// room for 5000 entries.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private ParticleEmitter p, p1, p2, p3;	
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame timer once the level is complete. work gates all touch handling and is
	/// cleared when timer passes 180.
	/// </summary>
	public static bool over,work;private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	/// <summary>
	/// w is raised when a touch ends, and wait counts frames while it is up. w1 limits the connect
	/// sound to joins made while count is below 8, so the first seven.
	/// </summary>
	private int wait;bool w ; int w1 = 8;public AudioClip connect,success;
    GameObject back,hcoin,bulb,rajmudra;
    /// <summary>
    /// lno keeps the loaded level index for the analytics event name.
    /// </summary>
    int lno;int coin;
	// Use this for initialization
    void Start()
    {
        
        // Each lookup needs an object with exactly this name in the scene. GameObject.Find returns
        // null otherwise, and the later GetComponent or renderer access then throws.
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();	
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts unjoined and every flag false, so a join needs JoiningFlag to confirm
		// positions first.
		bra = lea = cra = mus = bro = sat = pol = ter = true;
		FrR = Fc1R = Fo1R = FyR = Ft2R = Fa1R = Ft3R = FuR = Fs3R = Fr2R = Fc2R = FrD = Fe2D = Fr1D = FhD = Fs2D = false;
		music = true;
        lno = Application.loadedLevel;
        print(lno);
		// The four end emitters stay hidden and inactive until Join's completion block turns them
		// on.
		p.enabled= false;
		p.renderer.enabled = false;
		p1.enabled= false;
		p1.renderer.enabled = false;
		p2.enabled= false;
		p2.renderer.enabled = false;
		p3.enabled= false;
		p3.renderer.enabled = false;
		count = 0;
		mov = true;
		// over and work are static, so they keep values across scene loads and must be reset here
		// for a new or replayed level.
		light.SetBool ("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
    void Update()
    {
        // Runs when another script raises soldavik_demo.incr_coin. It awards 5 coins only if the
        // stored LevelCount does not exceed this level index, then advances LevelCount. Example:
        // level 3 with LevelCount 3 gives +5 coins and LevelCount 4; a replay then finds 4 > 3 and
        // adds nothing.
        if (soldavik_demo.incr_coin)
        {
            levelno = Application.loadedLevel + 1;
             coin = PlayerPrefs.GetInt("coins");
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }
		// Delays Join after a release. wait goes 1, 2 … and Join runs on the frame where it
		// reaches 6, after which both wait and w are reset.
		if (w) {
			wait ++;		
		}
		
		if (wait>5) {
			Join ();
			wait = 0;
			w = false;	
		}
		
		// Counts frames after completion. Past 180 frames the level-complete animator is switched
		// on, work stops input, and onhit.isadd is set.
		if (over) {
			
			timer++;
		}
		
		if (timer>180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		// Two or more fingers turn dragging off, and only lifting every finger (touchCount 0)
		// turns it back on. A finger left down after a pinch therefore drags nothing.
		int td = Input.touchCount;  
		
		if (td == 0){
			mov = true;	
		}
		
		if (td >= 2){
			
			mov = false;
			
		}
		// With all groups joined, touches are ignored.
		if(!ter && !pol && !sat && !bro && !mus && !cra && !lea && !bra )
		{
		}
		else
		if(mov && work)
		{
			// single finger movement or tap
			if(td == 1){
				Touch tt = Input.GetTouch (0);
				// The raycast picks the touched object. The board, the named button objects and a
				// miss are not dragged as pieces. Children of the listed UI parents keep their
				// position, and a hit on Plane drags its parent, the board.
				if (tt.phase == TouchPhase.Began){
					
					Ray r = Camera.main.ScreenPointToRay(tt.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast(r, out hit))
					{ 
						g = hit.collider.gameObject;
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" &&  g.name != "replay"  && g.name != "play")
						{
							t = g.transform.parent;
							// Starting a new piece drag discards the position history of the
							// previous one.
							i = j = -1;
							print(t.name);
							if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								// A held piece is placed at z -2. ObjEnded puts it back to z -1 on
								// release.
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
							}
						}
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);	
						}
					}
					
					
				}
				// change in touch
				if (g != null && tt.phase == TouchPhase.Moved)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				if (g != null && tt.phase == TouchPhase.Stationary)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				// finger removed
				if(g != null && tt.phase == TouchPhase.Ended)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjEnded(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjEnded(t);
					}
					w=true;
				}
			}
		}
	}
	/// <summary>
	/// Stores the difference between the object's position and the touch point projected at the
	/// object's screen depth. ObjMove adds it back so the object keeps its grab point instead of
	/// jumping to the finger. Example: piece at (2,3), touch at (1.5,3.2) gives offset (0.5,-0.2).
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		scanPos = (Vector3)t1.transform.position; // position of  cube
		screenPoint = Camera.main.WorldToScreenPoint(scanPos); // screenpoint w.r.t camera
		offset = (Vector3)scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.transform.position;
	}
	/// <summary>
	/// Rebuilds the world point under the finger at the depth saved by ObjBegan and adds the grab
	/// offset.
	/// </summary>
	private void ObjMove(Transform t1)
	{
		Vector3 curren = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z); // screenpoint w.r.t camera
		Vector3 curpos = Camera.main.ScreenToWorldPoint(curren) + offset;
		// The board is panned within limits that grow as the camera zooms in (smaller
		// orthographicSize). Size 12.5 keeps x and y in [-3,3], size 10.5 keeps x in [-4,4] and y
		// in [-5,5], and above 14.4 the board stays at 0. Sizes over 15 or under 8 match no band,
		// so the board does not move at all.
		if(t1.name == "GameObject")
		{
			// boundary game object
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
			{
				if(curpos.x > 0)
				{
					curpos.x = 0;
				}
				if(curpos.x<-0)
				{
					curpos.x=-0;
				}
				if(curpos.y > 0)
				{
					curpos.y = 0;
				}
				if(curpos.y < -0)
				{
					curpos.y = -0;
				}
				t1.transform.position = curpos;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(curpos.x > 1)
				{
					curpos.x = 1;
				}
				if(curpos.x<-1)
				{
					curpos.x=-1;
				}
				if(curpos.y > 1)
				{
					curpos.y =1;
				}
				if(curpos.y < -1)
				{
					curpos.y = -1;
				}	
				t1.transform.position = curpos;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(curpos.x > 2)
				{
					curpos.x = 2;
				}
				if(curpos.x<-2)
				{
					curpos.x=-2;
				}
				if(curpos.y > 2)
				{
					curpos.y =2;
				}
				if(curpos.y < -2)
				{
					curpos.y = -2;
				}	
				t1.transform.position = curpos;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curpos.x > 3)
				{
					curpos.x = 3;
				}
				if(curpos.x<-3)
				{
					curpos.x=-3;
				}
				if(curpos.y > 3)
				{
					curpos.y =3;
				}
				if(curpos.y < -3)
				{
					curpos.y = -3;
				}	
				t1.transform.position = curpos;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curpos.x > 3)
				{
					curpos.x = 3;
				}
				if(curpos.x<-3)
				{
					curpos.x=-3;
				}
				if(curpos.y > 4)
				{
					curpos.y =4;
				}
				if(curpos.y < -4)
				{
					curpos.y = -4;
				}	
				t1.transform.position = curpos;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(curpos.x > 4)
				{
					curpos.x = 4;
				}
				if(curpos.x<-4)
				{
					curpos.x=-4;
				}
				if(curpos.y > 5)
				{
					curpos.y =5;
				}
				if(curpos.y < -5)
				{
					curpos.y = -5;
				}		
				t1.transform.position = curpos;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(curpos.x > 4)
				{
					curpos.x = 4;
				}
				if(curpos.x<-4)
				{
					curpos.x=-4;
				}
				if(curpos.y > 6)
				{
					curpos.y =6;
				}
				if(curpos.y < -6)
				{
					curpos.y = -6;
				}	
				t1.transform.position = curpos;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curpos.x > 5)
				{
					curpos.x = 5;
				}
				if(curpos.x<-5)
				{
					curpos.x=-5;
				}
				if(curpos.y > 7)
				{
					curpos.y =7;
				}
				if(curpos.y < -7)
				{
					curpos.y = -7;
				}	
				t1.transform.position = curpos;
			}
		}
		else
		{
			// A piece follows the finger freely. While NewRay.flag is false, each new distinct
			// position is appended and j follows i. While it is true, nothing is added, so the
			// history ends at the last spot reached before the flag rose.
			t1.transform.position = curpos;
			if(!NewRay.flag)
			{
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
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
			// Flags are refreshed on every move, not only on release.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Snaps the released object to whole units with Mathf.Round, which rounds halves to even, so
	/// 2.5 becomes 2 and 3.5 becomes 4. The board is only snapped.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		float x = t1.transform.position.x;
		float y = t1.transform.position.y;
		x = Mathf.Round(x);
		y = Mathf.Round(y);
		if(t1.name == "GameObject")
		{
			t1.transform.position = new Vector3(x,y,t1.transform.position.z); 	
		}
		if(t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece goes back along its recorded history instead of
			// staying where it was dropped.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.transform.position = TempPos;
				}
				else
				{
					x = pos[j].x;
					y = pos[j].y;
					t1.transform.position = new Vector3(Mathf.Round(x),Mathf.Round(y),-2);
				}
			}
			else
			{
				t1.transform.position = new Vector3(x,y,-2); 	
			}
			// This block steps back up to two more entries and sets z to -1. With j=4 the piece
			// lands at rounded pos[2]. With j=1 or j=0 it ends at scanPos, its position when the
			// drag began. With j=-1 it returns to TempPos.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.transform.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					j--;
					x = j==-1 ? scanPos.x : pos[j].x;
					y = j==-1 ? scanPos.y : pos[j].y;
					t1.transform.position = new Vector3(Mathf.Round(x),Mathf.Round(y),-1);
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.transform.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							x = j==-1 ? scanPos.x : pos[j].x;
							y = j==-1 ? scanPos.y : pos[j].y;
							t1.transform.position = new Vector3(Mathf.Round(x),Mathf.Round(y),-1);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// The y comes from the field t, which Update always passes in as t1, so it is the
				// rounded y written just above.
				t1.transform.position = new Vector3(t1.transform.position.x,t.transform.position.y,-1); 	
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// grp starts as the board and is replaced by the parent of each group joined in this call. The
	/// completion block regathers everything under mid from grp. JoiningFlag runs twice before any
	/// group is tested.
	/// </summary>
	private void Join() 
	{
		Transform grp = plane; 
		JoiningFlag();
		JoiningFlag();
		// Each join follows the same pattern. Every descendant of a matched piece, except the
		// piece itself, drops its own children and is reparented under the anchor's parent, and
		// children tagged Run become visible. count rises per join, and the group bool is cleared
		// so the group joins only once.
		if(ter && FrR && Fc1R)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.MrR.parent;
			Transform[] all = ForJoin143.HrR.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.HrR.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			all = ForJoin143.Hc1R.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Hc1R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			ter = false;
		}
		if(pol && Fo1R && FyR && Ft2R)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.Mo1R.parent;
			Transform[] all = ForJoin143.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.HyR.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;			
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			all = ForJoin143.HyR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.HyR.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			
			all = ForJoin143.Ht2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Ht2R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			pol = false;
		}
		if(sat && Fa1R && Ft3R)
		{
			count ++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			grp = ForJoin143.Ma1R.parent;
			Transform[] all = ForJoin143.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Ha1R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			
			all = ForJoin143.Ht3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Ht3R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			sat = false;
		}
		if(mus && FuR && Fs3R)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.MuR.parent;
			Transform[] all = ForJoin143.HuR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.HuR.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			
			
			all = ForJoin143.Hs3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Hs3R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			mus = false;
		}
		if(bro && Fr2R && Fc2R)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.Mr2R.parent;
			Transform[] all = ForJoin143.Hr2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Hr2R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			
			all = ForJoin143.Hc2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Hc2R.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			bro = false;
		}
		// This group depends on a single flag, so one matched piece is enough.
		if(cra && FrD)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.MrD.parent;
			Transform[] all = ForJoin143.HrD.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.HrD.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			cra = false;
		}
		if(lea && Fe2D && FhD)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.Me2D.parent;
			
			Transform[] all = ForJoin143.He2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.He2D.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					// This piece reveals children tagged RunU, not Run.
					if(child.tag == "RunU")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			
			
			
			all = ForJoin143.HhD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.HhD.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			lea = false;
		}
		if(bra && Fr1D && Fs2D)
		{
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			grp = ForJoin143.Mr1D.parent;
			
			Transform[] all = ForJoin143.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Hr1D.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			
			
			all = ForJoin143.Hs2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != ForJoin143.Hs2D.transform.name)
				{
					child.DetachChildren();
					child.parent = grp;
					// This piece reveals children tagged RunL, not Run.
					if(child.tag == "RunL")
					{
						child.renderer.enabled = true;		
					}
				}
			}
			bra = false;
		}
		// Completion runs once, because music is cleared inside it. It disables pinch zoom, the
		// back control and BackClick, hides the coin, bulb and other HUD objects, and plays the
		// success clip. It starts the particles, moves every object under grp beneath mid,
		// recentres mid and the board, and sets the zoom to 12.
		if (!ter && !pol && !sat && !bro && !mus && !cra && !lea && !bra && music)
		{
			pinch = gameObject.GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
            back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
            gameObject.GetComponent<BackClick>().enabled = false;
			audio.clip = success;
			audio.Play();
			p.enabled= true;
			p.renderer.enabled = true;
			p1.enabled= true;
			p1.renderer.enabled = true;
			p2.enabled= true;
			p2.renderer.enabled = true;
			p3.enabled= true;
			p3.renderer.enabled = true;
			Transform[] all = grp.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all) 
			{
				if(child.name != mid.name)
				{
					child.DetachChildren();
					child.parent = mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool ("on",true);
			// over starts Update's 180-frame countdown to the level-complete panel.
			over = true;
			levelno = Application.loadedLevel + 1;
            // Uses the same first-completion test as the coin reward in Update, and raises
            // soldavik_demo.dowork only on a level not finished before.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
			// The event name carries the scene index captured in Start.
			FlurryManager.logEvent("Level " + lno);
            ParseQuery<ParseObject> user = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);

            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The save runs on the task continuation after the query returns. It copies the
            // PlayerPrefs coin and hint totals read before the query into the first matching
            // record for the current user's name.
            user.FirstAsync().ContinueWith((Task<ParseObject> t) =>
            {
                ParseObject UserData = t.Result;
                UserData["total_coin_count"] = totalCoins;
                UserData["total_hint_used_count"] = totalHints;
                UserData.SaveAsync();
            });
		}
	}
	/// <summary>
	/// For each unjoined group, a piece flag becomes true only if three things hold. Its distance
	/// value from ForJoin143 is below 0.6, its hit collider has the expected name, and the
	/// collider's coordinate exactly equals the anchor's. The D pieces compare x and the R pieces
	/// compare y. Example: DrD 0.4, collider "a", both x equal 3 gives FrD true; x 3 against 2
	/// gives false.
	/// </summary>
	private void JoiningFlag()
	{
		if(cra) 
		{
			// The exact float equality only holds once ObjEnded has snapped the piece to whole
			// units.
			if(ForJoin143.DrD < 0.6 && ForJoin143.HrD.collider.name == "a")
			{
				if(ForJoin143.HrD.collider.transform.position.x == ForJoin143.MrD.position.x)
				{
					FrD = true;
				}
				else
				{
					FrD = false;
				}
			}
			else
			{
				FrD = false;
			}
		}
		
		// This group needs both its pieces confirmed in the same call, each against its own
		// anchor.
		if(lea)
		{
			if(ForJoin143.De2D < 0.6  && ForJoin143.He2D.collider.name == "a2")
			{
				if(ForJoin143.He2D.collider.transform.position.x == ForJoin143.Me2D.position.x)
				{
					Fe2D = true;
				}
				else
				{
					Fe2D = false;
				}
			}
			else
			{
				Fe2D = false;
			}
			if(ForJoin143.DhD < 0.6  && ForJoin143.HhD.collider.name == "e5")
			{
				if(ForJoin143.HhD.collider.transform.position.x == ForJoin143.MhD.position.x)
				{
					FhD = true;
				}
				else
				{
					FhD = false;
				}
			}
			else
			{
				FhD = false;
			}
		}
		if(bra)
		{
			if(ForJoin143.Dr1D < 0.6  && ForJoin143.Hr1D.collider.name == "a3")
			{
				if(ForJoin143.Hr1D.collider.transform.position.x == ForJoin143.Mr1D.position.x)
				{
					Fr1D = true;
				}
				else
				{
					Fr1D = false;
				}
			}
			else
			{
				Fr1D = false;
			}
			if(ForJoin143.Ds2D < 0.6  && ForJoin143.Hs2D.collider.name == "s3")
			{
				if(ForJoin143.Hs2D.collider.transform.position.x == ForJoin143.Ms2D.position.x)
				{
					Fs2D = true;
				}
				else
				{
					Fs2D = false;
				}
			}
			else
			{
				Fs2D = false;
			}
		}
		// From here on the groups compare y positions instead of x.
		if(ter) 
		{
			if(ForJoin143.DrR < 0.6 && ForJoin143.HrR.collider.name == "i")
			{
				if(ForJoin143.HrR.collider.transform.position.y == ForJoin143.MrR.position.y)
				{
					FrR = true;
				}
				else
				{
					FrR = false;
				}
			}
			else
			{
				FrR = false;
			}
			
			if(ForJoin143.Dc1R < 0.6 && ForJoin143.Hc1R.collider.name == "o")
			{
				if(ForJoin143.Hc1R.collider.transform.position.y == ForJoin143.Mc1R.position.y)
				{
					Fc1R = true;
				}
				else
				{
					Fc1R = false;
				}
			}
			else
			{
				Fc1R = false;
			}
		}
		if(pol) 
		{
			if(ForJoin143.Do1R < 0.6 && ForJoin143.Ho1R.collider.name == "l")
			{
				if(ForJoin143.Ho1R.collider.transform.position.y == ForJoin143.Mo1R.position.y)
				{
					Fo1R = true;
				}
				else
				{
					Fo1R = false;
				}
			}
			else
			{
				Fo1R = false;
			}
			if(ForJoin143.DyR < 0.6 && ForJoin143.HyR.collider.name == "e3")
			{
				if(ForJoin143.HyR.collider.transform.position.y == ForJoin143.MyR.position.y)
				{
					FyR = true;
				}
				else
				{
					FyR = false;
				}
			}
			else
			{
				FyR = false;
			}
			if(ForJoin143.Dt2R < 0.6 && ForJoin143.Ht2R.collider.name == "e4")
			{
				if(ForJoin143.Ht2R.collider.transform.position.y == ForJoin143.Mt2R.position.y)
				{
					Ft2R = true;
				}
				else
				{
					Ft2R = false;
				}
			}
			else
			{
				Ft2R = false;
			}
		}
		if(sat) 
		{
			if(ForJoin143.Da1R < 0.6 && ForJoin143.Ha1R.collider.name == "t3")
			{
				if(ForJoin143.Ha1R.collider.transform.position.y == ForJoin143.Ma1R.position.y)
				{
					Fa1R = true;
				}
				else
				{
					Fa1R = false;
				}
			}
			else
			{
				Fa1R = false;
			}
			
			if(ForJoin143.Dt3R < 0.6 && ForJoin143.Ht3R.collider.name == "i1")
			{
				if(ForJoin143.Ht3R.collider.transform.position.y == ForJoin143.Mt3R.position.y)
				{
					Ft3R = true;
				}
				else
				{
					Ft3R = false;
				}
			}
			else
			{
				Ft3R = false;
			}
		}
		// The group's two flags are set independently, and Join requires both at once.
		if(bro) 
		{
			if(ForJoin143.Dr2R < 0.6 && ForJoin143.Hr2R.collider.name == "o2")
			{
				if(ForJoin143.Hr2R.collider.transform.position.y == ForJoin143.Mr2R.position.y)
				{
					Fr2R = true;
				}
				else
				{
					Fr2R = false;
				}
			}
			else
			{
				Fr2R = false;
			}
			
			
			if(ForJoin143.Dc2R < 0.6 && ForJoin143.Hc2R.collider.name == "a4")
			{
				if(ForJoin143.Hc2R.collider.transform.position.y == ForJoin143.Mc2R.position.y)
				{
					Fc2R = true;
				}
				else
				{
					Fc2R = false;
				}
			}
			else
			{
				Fc2R = false;
			}
			
		}
		// Like the others, this group's flags are left unchanged once mus is false, so they keep
		// their last values.
		if(mus)
		{
			if(ForJoin143.DuR < 0.6 && ForJoin143.HuR.collider.name == "s3")
			{
				if(ForJoin143.HuR.collider.transform.position.y == ForJoin143.MuR.position.y)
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
			
			
			if(ForJoin143.Ds3R < 0.6 && ForJoin143.Hs3R.collider.name == "l1")
			{
				if(ForJoin143.Hs3R.collider.transform.position.y == ForJoin143.Ms3R.position.y)
				{
					Fs3R = true;
				}
				else
				{
					Fs3R = false;
				}
			}
			else
			{
				Fs3R = false;
			}
		}
	}
}

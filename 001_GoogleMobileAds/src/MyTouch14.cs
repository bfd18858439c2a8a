/*
 * Runs one assembly puzzle level. A single finger drags either the board or a piece, pieces snap
 * to whole units on release, and groups of pieces that sit on their targets are merged into their
 * target's parent. Update reads touches and passes the touched parent transform to ObjBegan,
 * ObjMove and ObjEnded in phase order; ObjBegan must run first because it stores the grab offset
 * and depth that the others use. ObjMove also refreshes the per-piece match flags through
 * JoiningFlag, and six frames after a touch ends Update calls Join, which merges every group whose
 * flags are all set. When all ten static group flags are false, Join plays the success effects,
 * tidies the scene, records progress in PlayerPrefs, Flurry and Parse, and starts the frame timer
 * that shows LevelComplete.
 */
using UnityEngine;
using Parse;

public class MyTouch14 : MonoBehaviour 
{
	/// <summary>
	/// One flag per piece group, true while the group is still loose. Join clears it after merging
	/// that group, Update handles touches only while at least one is true, and Join's completion
	/// block runs once all ten read false.
	/// </summary>
	public static bool har;
	public static bool flu;
	public static bool cui;
	public static bool sit;
	public static bool tri;
	public static bool flum;
	public static bool tru;
	public static bool pia;
	public static bool mar;
	public static bool vee;

	/// <summary>
	/// Match flags for the pieces of the har, flu, cui, sit and tri groups, written by JoiningFlag.
	/// Each is true only when its piece lines up with its target on the y axis, and Join needs
	/// every flag of a group at the same time.
	/// </summary>
	private bool FrR;
	private bool FoR;
	private bool Fi1R;
	private bool Fu1R;
	private bool Fu2R;
	private bool Fi2R;
	private bool Fi4R;
	private bool Fi3R;
	private bool FgR;

	/// <summary>
	/// Match flags for the flum, tru, pia, mar and vee groups; JoiningFlag sets these by comparing
	/// the x axis instead of y.
	/// </summary>
	private bool FfD;
	private bool Fp2D;
	private bool FmD;
	private bool Fh1D;
	private bool Fa1D;
	private bool Fm1D;
	private bool Fi2D;
	private bool Fe1D;

	
	public AudioClip connect;
	public AudioClip success;
	/// <summary>
	/// Index into pos of the position ObjEnded falls back to; -1 means nothing was recorded for the
	/// current drag.
	/// </summary>
	private int j;
	/// <summary>
	/// Join plays the connect clip only while count is below this value. count rises before the
	/// check, so joins one to nine play it and the tenth, which finishes the level, plays only
	/// success.
	/// </summary>
	private int w1 = 10;
	/// <summary>
	/// Guards Join's completion block so that it runs once per load; Start sets it to true.
	/// </summary>
	private bool music;
	
	/// <summary>
	/// Cached in Start. The completion block hides all four and also turns off the colliders of
	/// back, rajmudra and bulb.
	/// </summary>
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	
	/// <summary>
	/// Positions the dragged piece passed through while NewRay.flag was false, with one entry per
	/// change of position. i is the last written index, and both i and j go back to -1 on each
	/// Began that picks something other than the plane.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private int i=-1;
	
	private bool isdown = false;
	/// <summary>
	/// World position of the dragged transform at Began; ObjEnded falls back to it when stepping
	/// back runs past pos[0].
	/// </summary>
	private Vector3 scanPos;
	private Vector3 offset;
	/// <summary>
	/// Screen position of the transform at Began. Only its z, the depth, is reused to turn later
	/// touch points back into world points.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Last recorded position. ObjBegan sets it, and ObjMove updates it on each record. ObjMove
	/// compares against it to skip frames where nothing changed, and ObjEnded uses it when j is -1.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	/// <summary>
	/// Parent of the collider hit at Began; the Moved, Stationary and Ended phases of the same
	/// touch act on it.
	/// </summary>
	private Transform t;
	/// <summary>
	/// Cleared when two or more fingers are down and set again only when none are. So after a
	/// pinch, lifting one finger does not turn the remaining finger into a drag.
	/// </summary>
	private bool mov;
	/// <summary>
	/// Legacy particle emitters, hidden in Start and shown by the completion block.
	/// </summary>
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	private Transform level;
	/// <summary>
	/// The board, found by the name GameObject. ObjMove clamps it, ObjEnded rounds it, and the
	/// completion block puts it back at the origin.
	/// </summary>
	private Transform plane;
	private PinchZoom pinch;
	/// <summary>
	/// Object hit at Began. It stays null when the ray hit nothing, and then the later phases of
	/// that touch do nothing.
	/// </summary>
	private GameObject g;
	private float dist;
	/// <summary>
	/// Scene index of this level, used in the Flurry event name.
	/// </summary>
	private int lno;
	/// <summary>
	/// Set by the completion block. While it is true, Update adds one to timer every frame.
	/// </summary>
	public static bool over = false;
	/// <summary>
	/// Touch handling runs only while this is true; Update clears it once timer passes 180.
	/// </summary>
	public static bool work;
	private int timer=0;
	private Animator light;
	private int coin;

	/// <summary>
	/// Receives every transform under the last join parent at completion, and is then moved to the
	/// origin.
	/// </summary>
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined since Start; each group adds one, so it ends at most at ten.
	/// </summary>
	private int count=0;
	/// <summary>
	/// w is raised when a touch that hit something ends, and wait then counts frames until Join
	/// runs.
	/// </summary>
	private int wait=0;
	private bool w=false;
	
	void Start () 
	{
		// Each of these names must exist in the loaded scene, because GameObject.Find returns null
		// otherwise and the chained GetComponent calls would throw.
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

		// These flags are static, so they keep their values across scene loads. Resetting them
		// here makes every visit start with all ten groups loose and no piece matched.
		har = flu = cui = sit = tri = flum = tru = pia = mar = vee = true;
		FrR = FoR = Fi1R = Fu1R = Fu2R = Fi2R = Fi4R = Fi3R = FgR = false;
		FfD = Fp2D = FmD = Fh1D = Fa1D = Fm1D = Fi2D = Fe1D = false;
					
		music=true;
		lno = Application.loadedLevel;
		print(lno);
		// Both the emitter and its renderer are turned off so that nothing shows until completion
		// turns them back on.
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
		over = false;
		timer=0;
		work = true;
	}
	/// <summary>
	/// Per-frame driver. It handles, in this order, the external coin request, the delayed Join,
	/// the completion timer and then touch input.
	/// </summary>
	void Update()
	{
		// The coin grant is triggered from outside through soldavik_demo.incr_coin. It applies the same
		// LevelCount check as Join, so each level pays 5 coins at most once, and then sets
		// LevelCount to this level + 1.
		if(soldavik_demo.incr_coin==true)
		{
				levelno = Application.loadedLevel + 1;
				coin = PlayerPrefs.GetInt("coins");
				
				// PlayerPrefs.GetInt returns 0 for a missing key, so the first level always pays.
				// Example: at scene index 14 with a stored LevelCount of 14, coins go up by 5 and
				// LevelCount becomes 15; a replay reads 15 and skips.
				if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
				{
					coin = coin + 5;
					PlayerPrefs.SetInt("LevelCount", levelno);
					PlayerPrefs.SetInt("coins", coin);
		         	PlayerPrefs.Save();
					level_select.go=true;
				}



	// Cleared whether or not coins were paid, so each request is handled once.
	soldavik_demo.incr_coin=false;
		}
		// This check runs before touch handling, so the frame that ends a touch does not count.
		// wait then goes 1, 2, 3, 4, 5, 6, and Join runs on the sixth frame after release.
		if(w==true){
						wait=wait+1;
		}
		if(wait>5){
			Join();
			wait=0;
			w=false;
		}
		//timer
		if(over==true)
		{
			// The timer counts frames, so the 180-frame delay lasts about three seconds at 60
			// frames per second.
			timer++;
		}
		
		// Once timer reaches 181 it stops growing, because over is now false. These assignments
		// therefore repeat on every later frame, and work going false ends touch handling.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int touches = Input.touchCount;
		if(touches==0)
		{
			mov=true;
		}
		if(touches>=2)
		{
			mov=false;
		}
		//*************TOUCH*CONTROLS***************
		if(har==true ||flu==true ||cui==true ||sit==true ||tri==true ||flum==true ||tru==true ||pia==true ||mar==true ||vee==true)
				
		{
		// Only a single finger drags, and only while both mov and work allow it.
		if(mov == true && work == true && touches == 1)
		{
			// Get touch object
			Touch touch = Input.GetTouch(0);
			
	    	if (touch.phase == TouchPhase.Began)
			{
				// The ray comes from Camera.main, while ObjMove reads orthographicSize from the
				// camera on this object.
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				
				// Reset first, so a touch that hits nothing leaves g null for its later phases.
				g=null;
				if(Physics.Raycast (ray, out hit))
				{		
					g=hit.collider.gameObject;
					// Colliders with these names are never dragged through this branch; Plane is
					// handled below, where its parent is dragged as the board. A touch on any of
					// them still leaves g set, so its Ended phase still raises w.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&  g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						t = g.transform.parent;
						// The path of this drag is recorded from pos[0]. This reset also runs for
						// the fixed parents listed next.
						i = j = -1;
						print(t.name);
						// Parents with these names stay fixed. The assignment writes back their
						// own position and ObjBegan is not called, so they never move.
						if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera"||t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}else
						{
							// A piece is lifted to z = -2 while it is held; ObjEnded sets it down
							// at z = -1.
							t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjBegan(t);
						}
						
					}
					// The board's parent is dragged without any change to its z.
					if(g.name == "Plane")
					{
						t = g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			
			// g and t come from the Began of this touch. A Moved, Stationary or Ended phase of
			// a touch that hit nothing finds g null and does nothing.
			if (g != null && touch.phase == TouchPhase.Moved)
			{
				// Uses the same filters as Began, so only a transform that ObjBegan prepared is
				// moved.
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera"||t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				if(g.name == "Plane"){ 
					ObjMove(t); }
   			}
			
			if (g != null && touch.phase == TouchPhase.Stationary)
			{
				// A finger held still still calls ObjMove. That re-clamps the board and re-runs
				// JoiningFlag, but it adds a path entry only if the position differs from TempPos.
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera"||t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				if(g.name == "Plane"){ 
					ObjMove(t); }
			}
			if (g != null && touch.phase == TouchPhase.Ended)
			{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
								if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera"||t.name == "Question"||t.name == "Coins"||t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
										t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}else
								{
										t.position = new Vector3(t.position.x,t.position.y,-2f);
										ObjEnded(t);
								}
				}
				if(g.name == "Plane"){
					ObjEnded(t); }
				// Set for every touch whose Began hit a collider, whatever its name, so Join also
				// follows a tap on a fixed panel.
				w=true;
    		}
		}
		}
	}
	
	void ObjBegan (Transform t1)
	{
		// Example: a piece at world (2, 3) grabbed by a finger at world (2.5, 3) gives an offset
		// of (-0.5, 0). When the finger later reaches (4.5, 3), ObjMove places the piece at (4,
		// 3), so the piece does not jump to the finger.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint 
		(
			new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z)
		);
		TempPos = t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		// Depends on ObjBegan having stored screenPoint and offset for this touch; the same depth
		// keeps the transform on its plane.
		Vector3 cur = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint (cur)+ offset;
		
		if(t1.name == "GameObject")
		{

			// Bands of orthographicSize clamp the board's x and y to a box that grows as the size
			// shrinks. The bands do not overlap, so at most one applies. Above 14.4 the board is
			// pinned at 0, 0. Below 8 or above 15 no band matches and the board does not move.
			// Example: at size 12.5, curPos (4.2, -1.7) becomes (3, -1.7).
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{
				if(curPos.x > 0)
				{
					curPos.x = 0f;
				}
				if(curPos.x < -0)
				{
					curPos.x = -0f;
				}
				if(curPos.y > 0)
				{
					curPos.y = 0f;
				}
				if(curPos.y < -0)
				{
					curPos.y = -0f;
				}
				t1.position = curPos;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				if(curPos.x > 1)
				{
					curPos.x = 1f;
				}
				if(curPos.x < -1)
				{
					curPos.x = -1f;
				}
				if(curPos.y > 1)
				{
					curPos.y = 1f;
				}
				if(curPos.y < -1)
				{
					curPos.y = -1f;
				}
				t1.position = curPos;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14f)
			{
				if(curPos.x > 2)
				{
					curPos.x = 2f;
				}
				if(curPos.x < -2)
				{
					curPos.x = -2f;
				}
				if(curPos.y > 2)
				{
					curPos.y = 2f;
				}
				if(curPos.y < -2)
				{
					curPos.y = -2f;
				}
				t1.position = curPos;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13f)
			{
				if(curPos.x > 3f)
				{
					curPos.x = 3f;
				}
				if(curPos.x < -3f)
				{
					curPos.x = -3f;
				}
				if(curPos.y > 3f)
				{
					curPos.y = 3f;
				}
				if(curPos.y < -3f)
				{
					curPos.y = -3f;
				}
				t1.position = curPos;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12f)
			{
				if(curPos.x > 3f)
				{
					curPos.x = 3f;
				}
				if(curPos.x < -3f)
				{
					curPos.x = -3f;
				}
				if(curPos.y > 4f)
				{
					curPos.y = 4f;
				}
				if(curPos.y < -4f)
				{
					curPos.y = -4f;
				}
				t1.position = curPos;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11f)
			{
				if(curPos.x > 4f)
				{
					curPos.x = 4f;
				}
				if(curPos.x < -4f)
				{
					curPos.x = -4f;
				}
				if(curPos.y > 5f)
				{
					curPos.y = 5f;
				}
				if(curPos.y < -5f)
				{
					curPos.y = -5f;
				}
			
				t1.position = curPos;
			}
			

			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10f)
			{
				if(curPos.x > 4f)
				{
					curPos.x = 4f;
				}
				if(curPos.x < -4f)
				{
					curPos.x = -4f;
				}
				if(curPos.y > 6f)
				{
					curPos.y = 6f;
				}
				if(curPos.y < -6f)
				{
					curPos.y = -6f;
				}
				t1.position = curPos;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9f)
			{
				if(curPos.x > 5f)
				{
					curPos.x = 5f;
				}
				if(curPos.x < -5f)
				{
					curPos.x = -5f;
				}
				if(curPos.y > 7f)
				{
					curPos.y = 7f;
				}
				if(curPos.y < -7f)
				{
					curPos.y = -7f;
				}
				t1.position = curPos;
			}
		}
		
		else
		{
		// A piece follows the finger without any limits.
		t1.position = curPos;
		// Recording pauses while NewRay.flag is true, so j keeps pointing at the last position
		// reached with the flag false.
		if(NewRay.flag == false)
		{
		if(i == -1)
		{
			i++;
		 	TempPos = t1.position;
			pos[i] = TempPos;
		}
		else
		{
			// An entry is added only when the position changed, so a finger held still does not
			// fill pos.
			if(t1.position != TempPos)
			{
				i++;
			 	TempPos = t1.position;
				pos[i] = TempPos;
			}
		}
		j = i;
		}
		// Re-evaluated on every move so that the match flags follow the piece as it is dragged.
		JoiningFlag();
		}
	}
	
	/// <summary>
	/// Sets down whatever was dragged. The board snaps to whole units. A piece also snaps, unless
	/// NewRay.flag is set, in which case it is moved back along its recorded path.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// Mathf.Round sends halves to the even integer, so 3.4 becomes 3, 2.5 becomes 2, and 3.5
		// becomes 4.
		float a = Mathf.Round(t1.position.x);
		float b = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(a,b,t1.position.z);
		}
		if(t1.name != "GameObject")
		{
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
			t1.position = new Vector3(a,b,-2);
		}
		// Example with the flag set and j = 3: the first block placed the piece at pos[3]. Here j
		// drops to 2, and if the flag still reads true it drops to 1. The piece therefore ends at
		// most two entries before the last one recorded, or at scanPos, with z -1.
		if(NewRay.flag)
		{
			if(j == -1)
			{
				t1.position = new Vector3(TempPos.x,TempPos.y,-1);
				NewRay.doray = false;
			}
			else
			{
				// Stepping j back can make it -1; the piece then goes back to where the drag began
				// instead of reading pos[j].
				j--;
				t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				// NewRay.flag is read again after the piece has moved; only if it still reads true
				// does the piece step back one more entry.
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
			// t is the same transform as t1 on every call from Update, so this keeps x and y and
			// only changes z to -1.
			t1.position = new Vector3(t1.position.x,t.position.y,-1);
			NewRay.doray = false;
		}
		}
	}
	
	/// <summary>
	/// Runs six frames after a touch ends. It refreshes the match flags, merges each loose group
	/// whose flags are all true under the parent of that group's target, and finishes the level
	/// once no group is left.
	/// </summary>
	void Join()
	{
		//assemble completion
	
		Transform parent = plane;
		// Flags of groups that are already joined are not refreshed and keep their last value.
		// That is harmless, because each block below checks the group flag first.
		JoiningFlag();
		JoiningFlag();
		//HaR***********************************
		if(har == true && FrR == true && FoR == true && Fi1R == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			// All pieces of a group go under the parent of the group's first target.
			// GetComponentsInChildren includes the root itself, which the name test skips. The
			// list is taken before any change, and DetachChildren lets every descendant be
			// reparented on its own, which flattens the hierarchy under parent.
			parent = ForJoin14.MrR.parent;
			Transform[] allC = ForJoin14.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.HrR.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						// Only descendants with this tag are made visible. Some loops below look
						// for RunR, RunU, RunL or RunD instead.
						if(c.tag == "Run")
						{	
							c.renderer.enabled = true;
						}
				}
			}
			allC = ForJoin14.HoR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.HoR.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{	
							c.renderer.enabled = true;
						}
				}
			}
			allC = ForJoin14.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hi1R.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			
			// Cleared so this group is not merged again and count rises only once for it.
			har = false;
	
		}
		
		//FLUTE************************************
		if(flu == true && Fu1R == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Mu1R.parent;
			Transform[] allC = ForJoin14.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hu1R.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				
				}
			}
			
			flu = false;
	
		}
		//CUI**************************
		if(cui == true && Fu2R == true && Fi2R == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Mu2R.parent;
			Transform[] allC = ForJoin14.Hu2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hu2R.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "RunR")
						{
							c.renderer.enabled = true;
						}
					
				}
			}
			allC = ForJoin14.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hi2R.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
					
				}
			}
			
			cui = false;
	
		}
		//SITAR*************************
		if(sit == true && Fi4R == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Mi4R.parent;
			Transform[] allC = ForJoin14.Hi4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hi4R.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			sit = false;
		}
		//TRIANGLE*****************************
		if(tri == true && Fi3R == true && FgR == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Mi3R.parent;
			Transform[] allC = ForJoin14.Hi3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hi3R.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			allC = ForJoin14.HgR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.HgR.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			tri = false;
		}
		//FLUTEM*******************************************
		if(flum == true&& FfD == true && Fp2D == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.MfD.parent;
			Transform[] allC = ForJoin14.HfD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.HfD.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			allC = ForJoin14.Hp2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hp2D.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			flum = false;
		}
		//SITARM*************************************
		if(tru == true && FmD == true && Fh1D == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.MmD.parent;
			Transform[] allC = ForJoin14.HmD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.HmD.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			allC = ForJoin14.Hh1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hh1D.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "RunU")
						{
							c.renderer.enabled = true;
						}
				}
			}
			tru = false;
		}
		//PIANO**********************************
		if(pia == true && Fa1D == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Ma1D.parent;
			Transform[] allC = ForJoin14.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Ha1D.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "RunL")
						{
							c.renderer.enabled = true;
						}
				}
			}
			pia = false;
		}
		//MARIMBA********************************
		if(mar == true&& Fm1D == true && Fi2D == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Mm1D.parent;
			Transform[] allC = ForJoin14.Hm1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hm1D.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "Run")
						{
							c.renderer.enabled = true;
						}
				}
			}
			allC = ForJoin14.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.Hi2D.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "RunD")
						{
							c.renderer.enabled = true;
						}
				}
			}
			mar = false;
		}
		//VEENA*********************************
		if(vee == true && Fe1D == true)
		{
				count++;
				if(count < w1){
				audio.clip = connect;
				audio.Play();
				}
			parent = ForJoin14.Me1D.parent;
			Transform[] allC = ForJoin14.He1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != ForJoin14.He1D.transform.name)
				{
					c.DetachChildren();
					c.parent = parent;
						if(c.tag == "RunU")
						{
							c.renderer.enabled = true;
						}
				}
			}
			vee = false;
		}	
		
		// music keeps this block to a single run even though Join keeps being called after later
		// touches.
		if(har == false && flu== false && cui== false && sit== false && tri== false && flum== false && tru== false && pia== false && mar== false && vee== false && music == true)
		{
				// Turns off the PinchZoom component on this object so the camera size set below is
				// kept.
				pinch = (PinchZoom) this.GetComponent(typeof(PinchZoom));
				pinch.enabled =false;
				music=false;
				back.renderer.enabled=false;
				back.collider.enabled=false;
				hcoin.renderer.enabled=false;
				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
				((BackClick)gameObject.GetComponent(typeof(BackClick))).enabled=false;
		
				
				audio.clip = success;
				audio.Play();
		
				p.enabled=true;
				p.renderer.enabled=true;
				p1.enabled=true;
				p1.renderer.enabled=true;
				p2.enabled=true;
				p2.renderer.enabled=true;
				p3.enabled=true;
				p3.renderer.enabled=true;
				
			// parent is the target parent of the last group joined in this call. The list includes
			// parent itself, so every transform in it whose name differs from mid's ends up
			// directly under mid.
			Transform[] allC = parent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in allC)
			{
				if (c.name != mid.name)
				{
					
               		c.DetachChildren();
					c.parent = mid;
    			}
			}
				
				mid.position=new Vector3(0,0,mid.position.z);
				
				// The view is reset to orthographicSize 12 with the board at the origin, so the
				// assembled result is shown centred.
				camera.orthographicSize = 12f;
				plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				// Starts the 180-frame timer in Update that leads to the LevelComplete animation.
				over = true;
				
				levelno=Application.loadedLevel + 1; 
				
				// Uses the same first-completion test as the coin grant in Update, but here it
				// only raises soldavik_demo.dowork; coins are paid when incr_coin is set.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					soldavik_demo.dowork=true;
				}
				
				// The event name carries the scene index stored in Start, for example Level 14.
				FlurryManager.logEvent("Level " + lno);
				
				// Finds the UserDataTable row whose user_name equals the name of the current Parse
				// user.
				ParseQuery<ParseObject> query5 = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
    			int totalCoins = PlayerPrefs.GetInt("coins");
    			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
    			// The continuation runs on a worker thread, so PlayerPrefs is read before it and
    			// it only saves the record; t.Result throws here if the query failed or found no
    			// row for the current user name.
    			query5.FirstAsync().ContinueWith(t => {
		    	ParseObject bar = t.Result;
			bar["total_coin_count"]= totalCoins;
			bar["total_hint_used_count"]= totalHints;
		    bar.SaveAsync();
		    return;
			});
				
		}
	}
	
	/// <summary>
	/// Recomputes the match flag of every piece in groups that are still loose. A flag is true only
	/// when three tests pass: the piece's ForJoin14 value whose name starts with D is below 0.6,
	/// the piece's collider has the expected name, and the piece equals its target on one axis.
	/// That axis is x for flum, tru, pia, mar and vee, and y for the other five.
	/// </summary>
	void JoiningFlag()
	{
		if(flum == true)
		{
			// The position test is an exact float comparison. A piece at x 3.0 matches a target at
			// 3.0, but one left at 3.0001 does not, so the test relies on the rounding done in
			// ObjEnded.
			if(ForJoin14.DfD < 0.6f && ForJoin14.HfD.collider.name == "l1")
			{
			if(ForJoin14.HfD.collider.transform.position.x == ForJoin14.MfD.position.x)
			{
				FfD = true;
			}
			else FfD = false;
			}
			else FfD = false;
			if(ForJoin14.Dp2D < 0.6f && ForJoin14.Hp2D.collider.name == "e3")
			{
			if(ForJoin14.Hp2D.collider.transform.position.x == ForJoin14.Mp2D.position.x)
			{
				Fp2D = true;
			}
			else Fp2D = false;
			}
			else Fp2D = false;
		}
		/*Sitar*/
		if(tru == true)
		{
			if(ForJoin14.DmD < 0.6f && ForJoin14.HmD.collider.name == "p1")
			{
			if(ForJoin14.HmD.collider.transform.position.x == ForJoin14.MmD.position.x)
			{
			FmD = true;
			}
			else FmD = false;
			}
			else FmD = false;
			if(ForJoin14.Dh1D < 0.6f && ForJoin14.Hh1D.collider.name == "e2")
			{
			if(ForJoin14.Hh1D.collider.transform.position.x == ForJoin14.Mh1D.position.x)
			{
			Fh1D = true;
			}
			else Fh1D = false;
			}
			else Fh1D = false;
		}
		/*Piano*/
		if(pia == true)
		{
			if(ForJoin14.Da1D < 0.6f && ForJoin14.Ha1D.collider.name == "n")
			{
			if(ForJoin14.Ha1D.collider.transform.position.x == ForJoin14.Ma1D.position.x)
			{
				Fa1D = true;
			}
			else Fa1D = false;
			}
			else Fa1D = false;
		}
		/*Marimba*/
		if(mar == true)
		{
			if(ForJoin14.Dm1D < 0.6f && ForJoin14.Hm1D.collider.name == "a5")
			{
			if(ForJoin14.Hm1D.collider.transform.position.x == ForJoin14.Mm1D.position.x)
			{
			Fm1D = true;
			}
			else Fm1D = false;
			}
			else Fm1D = false;
			if(ForJoin14.Di2D < 0.6f && ForJoin14.Hi2D.collider.name == "m3")
			{
			if(ForJoin14.Hi2D.collider.transform.position.x == ForJoin14.Mi2D.position.x)
			{
			Fi2D = true;
			}
			else Fi2D = false;
			}
			else Fi2D = false;
		}
		/*Veenam*/
		if(vee == true)
		{
			if(ForJoin14.De1D < 0.6f && ForJoin14.He1D.collider.name == "n1")
			{
			if(ForJoin14.He1D.collider.transform.position.x == ForJoin14.Me1D.position.x)
			{
				Fe1D = true;
			}
			else Fe1D = false;
			}
			else Fe1D = false;
		}	
			
		// The groups below compare the y axis, so a piece here can be off on x and still match.
		if(har == true)
		{
			if(ForJoin14.DrR < 0.6f && ForJoin14.HrR.collider.name == "m")
			{
			if(ForJoin14.HrR.collider.transform.position.y ==ForJoin14.MrR.position.y)
			{
				FrR = true;
			}
			else FrR = false;
			}
			else FrR = false;
			if(ForJoin14.DoR < 0.6f && ForJoin14.HoR.collider.name == "n")
			{
			if(ForJoin14.HoR.collider.transform.position.y ==ForJoin14.MoR.position.y)
			{
				FoR = true;
			}
			else FoR = false;
			}
			else FoR = false;
			if(ForJoin14.Di1R < 0.6f && ForJoin14.Hi1R.collider.name == "u4")
			{
			if(ForJoin14.Hi1R.collider.transform.position.y ==ForJoin14.Mi1R.position.y)
			{
				Fi1R = true;
			}
			else Fi1R = false;
			}
			else Fi1R = false;
		}
		/*Flute*/ 
		if(flu == true)
		{
			if(ForJoin14.Du1R < 0.6f && ForJoin14.Hu1R.collider.name == "t1")
			{
			if(ForJoin14.Hu1R.collider.transform.position.y ==ForJoin14.Mu1R.position.y)
			{
				Fu1R = true;
			}
			else Fu1R = false;
			}
			else Fu1R = false;
		}
		/*Cui*/ 
		if(cui == true)
		{
			if(ForJoin14.Du2R < 0.6f && ForJoin14.Hu2R.collider.name == "i2")
			{
			if(ForJoin14.Hu2R.collider.transform.position.y ==ForJoin14.Mu2R.position.y)
			{
				Fu2R = true;
			}
			else Fu2R = false;
			}
			else Fu2R = false;
			if(ForJoin14.Di2R < 0.6f && ForJoin14.Hi2R.collider.name == "c1")
			{
			if(ForJoin14.Hi2R.collider.transform.position.y ==ForJoin14.Mi2R.position.y)
			{
				Fi2R = true;
			}
			else Fi2R = false;
			}
			else Fi2R = false;
		}
		/*Sitar*/ 
		if(sit == true)
		{
			if(ForJoin14.Di4R < 0.6f && ForJoin14.Hi4R.collider.name == "t3")
			{
			if(ForJoin14.Hi4R.collider.transform.position.y ==ForJoin14.Mi4R.position.y)
			{
				Fi4R = true;
			}
			else Fi4R = false;
			}
			else Fi4R = false;
		}
		/*Triangle*/
		if(tri == true)
		{
			if(ForJoin14.Di3R < 0.6f && ForJoin14.Hi3R.collider.name == "a4")
			{
			if(ForJoin14.Hi3R.collider.transform.position.y ==ForJoin14.Mi3R.position.y)
			{
				Fi3R = true;
			}
			else Fi3R = false;
			}
			else Fi3R = false;
			if(ForJoin14.DgR < 0.6f && ForJoin14.HgR.collider.name == "l2")
			{
			if(ForJoin14.HgR.collider.transform.position.y == ForJoin14.MgR.position.y)
			{
				FgR = true;
			}
			else FgR = false;
			}
			else FgR = false;
		}
	}
}

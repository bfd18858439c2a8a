/*
 * A Unity touch controller for one puzzle level, attached to the object that carries the camera,
 * audio source, PinchZoom and BackClick components. A single finger drags either the board (the
 * parent of "Plane") or a piece, and the board's pan is clamped by camera zoom. On release a piece
 * is snapped to whole units or stepped back along its recorded trail. Six frames later Join asks
 * JoiningFlag to test ForJoin17's distances, collider names and coordinates for six groups, and
 * merges every group that matches. When all groups are merged, the completion sequence plays,
 * analytics and Parse totals are sent, and after a frame timer the LevelComplete animator is
 * triggered.
 */
using UnityEngine;
using System;
using Parse;
using System.Threading.Tasks;
using System.Linq;

/// <summary>
/// Reads camera.orthographicSize, audio and sibling components from its own gameObject, so it must
/// sit on the camera object that also has an AudioSource, PinchZoom and BackClick.
/// </summary>
public class MyTouch17 : MonoBehaviour {
	
	/// <summary>
	/// Six static group flags. Start sets them true, and Join clears each one when its group
	/// merges. When all six are false, Update stops handling touches and Join runs the completion
	/// step. Because they are static, they keep their values across scene loads until Start resets
	/// them.
	/// </summary>
	public static bool den;
	public static bool tem;
	public static bool len;
	public static bool forc;
	public static bool hea;
	public static bool imp;
	
	/// <summary>
	/// Per-connection match results written by JoiningFlag and read by Join. A group merges only
	/// when all of its flags are true in the same Join call.
	/// </summary>
	private bool FeR;
	private bool FsR;
	private bool Fe1R;
	private bool Fe2R;
	private bool Ft2R;
	private bool Fe4R;
	private bool Fr2R;
	private bool FeD;
	private bool FiD;
	private bool FpD;
	private bool FlD;
	
	/// <summary>
	/// Index of the last recorded trail entry in pos, or -1 when none. ObjEnded decrements it while
	/// rewinding.
	/// </summary>
	private int j;
	private bool music;
	private bool isdown;
	
	/// <summary>
	/// Write index into pos for the current drag. It is reset to -1 together with j whenever a
	/// piece is picked up.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// Join plays the connect clip only while count is below this value, so with 6 only the first
	/// five merges play it.
	/// </summary>
	private int w1 = 6;
	
	/// <summary>
	/// Position of the grabbed object at touch start. ObjEnded returns a piece here when rewinding
	/// runs past the first trail entry.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the object and the touch point at Began. ObjMove adds it so the
	/// object keeps its grip point instead of jumping to the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Trail of distinct positions a piece passes through during one drag. ObjMove fills it from
	/// index 0 upward while NewRay.flag is false.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Only its z is used: the screen depth at which ObjMove converts finger positions back to
	/// world space.
	/// </summary>
	private Vector3 screenPoint;
	private Vector3 TempPos;
    private Vector3 q;
	private Vector3 Border;

	
	private float l;
	

	
	private Transform t;
	/// <summary>
	/// False while two or more fingers are down, so a pinch zoom does not also drag the board or a
	/// piece.
	/// </summary>
	private bool mov;
	
	
	
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	
	
	
	
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame timer that leads to the LevelComplete animation. work gates all touch
	/// dragging and is turned off when that timer expires.
	/// </summary>
	public static bool over;
	public static bool work; 
	private int timer;
	private Animator light;
	public Transform mid;
	public  static int levelno;
	private int count;
	

	/// <summary>
	/// w is raised when a touch ends, and wait counts frames until Join is run.
	/// </summary>
	private int wait;
	private bool w;
	public AudioClip connect;
	public AudioClip success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject  rajmudra;
	
	private int lno;
	
	private int coin;

	//Delegate Functions
	
	static System.Action<Task<ParseObject>>qx;


	// Use this for initialization
	
	void Start () 
	{
		
		// Each lookup is by scene object name. If one of these objects is renamed, Find returns
		// null and the following member access throws.
		back          =  GameObject.Find("previous");
		hcoin          =  GameObject.Find("hcoin");
		bulb            =   GameObject.Find("bulb");
		rajmudra     =    GameObject.Find("hrajmudra");
		
		
		light    = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		
		level  = GameObject.Find("LevelComplete").GetComponent<Transform>();
		
		plane    = GameObject.Find("GameObject").GetComponent<Transform>();
		
		p   =  GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1  =  GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2  =  GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3  =  GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		
		// Static flags survive scene reloads, so they are reset here for a fresh level.
		den = tem = len = forc = hea = imp = true;
		FeR = FsR = Fe1R = Fe2R = Ft2R = Fe4R = Fr2R = FeD = FiD = FpD = FlD = false;
		
		
		music = true;
		
		
		// Scene index, used later to name the level-completion analytics event.
		lno = Application.loadedLevel;
		print(lno);
		
		// All four end-of-level particle emitters stay hidden and inactive until Join's completion
		// step enables them.
		p.enabled = false;
		p.renderer.enabled = false;
		
		p1.enabled = false;
		p1.renderer.enabled = false;
		
		p2.enabled = false;
		p2.renderer.enabled = false;
		
		p3.enabled = false;
		p3.renderer.enabled = false;
		
		// Number of merges so far, compared with w1 to decide whether the connect clip plays.
		count = 0;
		
		
		mov = true;
		
		light.SetBool("on", false);
		
		over = false;
		timer = 0;
		
		// Enables touch dragging for this level.
		work = true; 
		
	}
	
	
	
	
	// Update is called once per frame
	
	void Update () 
	{
		
		// Coin award, run when another script raises soldavik_demo.incr_coin. Five coins are added
		// only if the saved LevelCount does not exceed the current scene index. For example, on
		// scene 3 with LevelCount 3, coins go from 20 to 25 and LevelCount becomes 4. A replay of
		// scene 3 then finds 4 > 3 and adds nothing.
		if(soldavik_demo.incr_coin)
		{
			levelno   =    Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			
			if( PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel )
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins" , coin);
				PlayerPrefs.Save ();
				level_select.go =  true;
			}
			// Cleared whether or not coins were added, so each raise is handled once.
			soldavik_demo.incr_coin = false;
		}
		
		
		// After a release, wait rises by one per frame and Join runs when it reaches 6. Join
		// therefore sees the position that ObjEnded set six frames earlier.
		if (w)
		{
			wait = wait + 1;
		}
		if (wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}
		
		// Set by the completion step. Once timer passes 180 frames (about three seconds at 60
		// fps), dragging is switched off and the LevelComplete animator is triggered.
		if(over)
		{
			timer = timer + 1;	
		}
		
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
			
		}
		
		
		// Dragging is re-allowed only after every finger has lifted, so a pinch cannot turn into a
		// drag partway through.
		if(Input.touchCount == 0)
		{
			mov = true;
			
		}
		
		if (Input.touchCount>= 2)
		{
			mov = false;
			
		}
		
		
		
		
		// Once every group is merged, touch handling stops for the rest of the level, while the
		// coin and timer logic above keeps running.
		if(den == false  && tem == false && len == false && forc == false && hea == false && imp == false )
		{
			return;
		}
		
		
		
		if(  mov == true )
		{
			if(work == true)
			{
				
				// Only exactly one touch is handled; two or more are treated as pinch zoom.
				if(Input.touchCount == 1)
				{
					Touch touch = Input.GetTouch(0);
					
					
					if(touch.phase == TouchPhase.Began)
					{
						
						
						g = null;
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						
						RaycastHit hit;
						
						
						if (Physics.Raycast(ray,out hit))
						
						{
							
							
							g  = hit.collider.gameObject;
							
							
							
							// Hits on these names never start a piece drag. "Plane" is handled
							// below as the board, and the rest are ignored here.
							if( (g.name != "Plane" ) && 
							   (g.name != "L" )   && 
							   (g.name != "B" )   &&   
							   (g.name != "U" )   &&        
							   (g.name != "R" )    &&       
							   (g.name != "levels" )  &&  
							   (g.name != "next" )  &&   
							   (g.name != "replay" )  &&         
							   (g.name != "play"  ))
								
							{
								// The dragged unit is the hit collider's parent, so a piece moves
								// together with all of its children.
								t = g.transform.parent;
								
								// Clears the trail for the new drag.
								i = j = -1;
								
								
								
								
								print( t.name );
								
								// UI parents are left in place: the assignment keeps the same
								// position, and no drag is started.
								if( t.name == "Pause" || t.name == "LevelComplete" || 
								   
								   t.name == "Camera" ||  t.name == "Question"  
								   || t.name == "Coins" || t.name == "Hint"  ||
								   
								   t.name == "ref"  || t.name == "loading" )
								{
									t.position =  new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									
									
									
									// The held piece is lifted to z = -2, and ObjEnded drops it to
									// -1 on release.
									t.position =  new Vector3(t.position.x,t.position.y,-2f);
									ObjBegan(t);
									
								}
								
								
								
								
							}
							
							// A hit on "Plane" drags its parent, the board, without changing its
							// z.
							if(g.name == "Plane")
							{
								
								
								t = g.transform.parent;
								ObjBegan(t);
								
							}
							
						}
					}
					
					// g and t are only set on Began, so Moved, Stationary and Ended act on the
					// object picked at the start of the touch. If the touch did not begin on a
					// collider, g is null and the remaining phases are skipped.
					if(g == null) return;
					// Moved and Stationary repeat the same name checks as Began, then call
					// ObjMove.
					if(touch.phase == TouchPhase.Moved)
					{
						
						if( (g.name != "Plane" ) && 
						   (g.name != "L" )   && 
						   (g.name != "B" )   &&   
						   (g.name != "U" )   &&        
						   (g.name != "R" )    &&       
						   (g.name != "levels" )  &&  
						   (g.name != "next" )  &&   
						   (g.name != "replay" )  &&         
						   (g.name != "play"  ))
						{
							
							
							
							
							if( t.name == "Pause" ||  
							   t.name == "LevelComplete" ||  t.name == "Camera" ||  
							   t.name == "Question" ||  t.name == "Coins" ||  t.name == "Hint" ||
							   t.name == "ref" || t.name == "loading" )
							{
								
								t.position =  new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								
								t.position =  new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
							
						}
						
						if(g.name == "Plane")
						{
							
							ObjMove(t);
						}
						
					}
					// Stationary also calls ObjMove, so the object tracks the finger on every
					// frame. The trail still records only positions that changed.
					if(touch.phase == TouchPhase.Stationary)
					{
						
						if( (g.name != "Plane" ) && 
						   (g.name != "L" )   && 
						   (g.name != "B" )   &&   
						   (g.name != "U" )   &&        
						   (g.name != "R" )    &&       
						   (g.name != "levels" )  &&  
						   (g.name != "next" )  &&   
						   (g.name != "replay" )  &&         
						   (g.name != "play"  ))
						{
							
							
							
							
							if( t.name == "Pause" ||  
							   t.name == "LevelComplete" ||  t.name == "Camera" ||  
							   t.name == "Question" ||  t.name == "Coins" ||  t.name == "Hint" ||
							   t.name == "ref" || t.name == "loading" )
							{
								
								t.position =  new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								
								t.position =  new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
							
						}
						
						
						
						
						
						if(g.name == "Plane")
						{
							
							ObjMove(t);
						}
						
					}
					
					// Release: pieces and the board are snapped by ObjEnded. UI parents are left
					// untouched.
					if(touch.phase == TouchPhase.Ended)
					{
						
						if( (g.name != "Plane" ) && 
						   (g.name != "L" )   && 
						   (g.name != "B" )   &&   
						   (g.name != "U" )   &&        
						   (g.name != "R" )    &&       
						   (g.name != "levels" )  &&  
						   (g.name != "next" )  &&   
						   (g.name != "replay" )  &&         
						   (g.name != "play"  ))
						{
							
							
							
							if( t.name == "Pause" ||  
							   t.name == "LevelComplete" ||  t.name == "Camera" ||  
							   t.name == "Question" ||  t.name == "Coins" ||  t.name == "Hint" ||
							   t.name == "ref" || t.name == "loading" )
							{
								t.position =  new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position =  new Vector3(t.position.x,t.position.y,-2f);
								ObjEnded(t);
							}
							
						}
						
						if(g.name == "Plane")
						{
							
							ObjEnded(t);
						}
						
						// Schedules the delayed Join check for every lifted touch that began on a collider,
						// including touches on UI or the board.
						w = true;
					}
				}
			}
		}
		
		
	}
	
	
	/// <summary>
	/// Records the grab point so that ObjMove can preserve it: the object's screen depth and its
	/// world offset from the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		// The finger position is projected to world space at the object's own depth, so the offset
		// has no depth error.
		offset=  scanPos - Camera.main.ScreenToWorldPoint(new Vector3(((Input.GetTouch(0).position.x)),((Input.GetTouch(0).position.y)),screenPoint.z) );
		
		
		// Starting position of the grab. ObjEnded falls back to it when no trail was recorded.
		TempPos = t1.position;
		
	}
	
	/// <summary>
	/// Projects the current finger position into world space at the grab depth and adds the grab
	/// offset. The board is then clamped to a pan box that depends on zoom. A piece is placed
	/// freely, its trail is extended, and match flags are refreshed.
	/// </summary>
	void ObjMove(Transform t1)
	{
		
		Vector3 q = new Vector3((Input.GetTouch(0).position.x),(Input.GetTouch(0).position.y),screenPoint.z);
		
		
		Vector3 objPos = Camera.main.ScreenToWorldPoint(q) + offset;
		
		
		// Board pan limits by orthographic size: (14.4, 15] no pan; [14, 14.4] ±1; [13, 14) ±2;
		// [12, 13) ±3; [11, 12) ±3 in x and ±4 in y; [10, 11) ±4/±5; [9, 10) ±4/±6; [8, 9) ±5/±7.
		// For example, at size 12.5 a target of (4.2, -3.6) becomes (3, -3). With a size outside 8
		// to 15, no band matches and the board stays put.
		if( (t1.name == "GameObject") )
		{
			
			
			// The bands are separate ifs, but their ranges do not overlap, so at most one of them
			// assigns the position.
			if((camera.orthographicSize > 14.4f)  && (camera.orthographicSize <= 15f))
			{
				if(objPos.x > 0)
				{
					objPos.x = 0;
					
				}
				if(objPos.x < -0)
				{
					objPos.x = -0;
					
				}
				if(objPos.y > 0)
				{
					objPos.y = 0;
					
				}
				if(objPos.y < -0)
				{
					objPos.y = -0;
					
				}
				
				t1.position = objPos;
			}
			
			
			if((camera.orthographicSize >= 14)  && (camera.orthographicSize <= 14.4f))
			{
				if(objPos.x > 1)
				{
					objPos.x = 1;
					
				}
				if(objPos.x < -1)
				{
					objPos.x = -1;
					
				}
				if(objPos.y > 1)
				{
					objPos.y = 1;
					
				}
				if(objPos.y < -1)
				{
					objPos.y = -1;
					
				}
				
				t1.position = objPos;
			}
			
			if((camera.orthographicSize >= 13)  && (camera.orthographicSize < 14f))
			{
				if(objPos.x > 2)
				{
					objPos.x = 2;
					
				}
				if(objPos.x < -2)
				{
					objPos.x = -2;
					
				}
				if(objPos.y > 2)
				{
					objPos.y = 2;
					
				}
				if(objPos.y < -2)
				{
					objPos.y = -2;
					
				}
				
				t1.position = objPos;
			}
			
			if((camera.orthographicSize >= 12)  && (camera.orthographicSize < 13f))
			{
				
				if(objPos.x > 3)
				{
					objPos.x = 3;
					
				}
				if(objPos.x < -3)
				{
					objPos.x = -3;
					
				}
				if(objPos.y > 3)
				{
					objPos.y = 3;
					
				}
				if(objPos.y < -3)
				{
					objPos.y = -3;
					
				}
				
				t1.position = objPos;
			}
			if((camera.orthographicSize >= 11)  && (camera.orthographicSize < 12f))
			{
				
				if(objPos.x > 3)
				{
					objPos.x = 3;
					
				}
				if(objPos.x < -3)
				{
					objPos.x = -3;
					
				}
				if(objPos.y > 4)
				{
					objPos.y = 4;
					
				}
				if(objPos.y < -4)
				{
					objPos.y = -4;
					
				}
				
				t1.position = objPos;
			}
			if((camera.orthographicSize >= 10)  && (camera.orthographicSize < 11f))
			{
				
				if(objPos.x > 4)
				{
					objPos.x = 4;
					
				}
				if(objPos.x < -4)
				{
					objPos.x = -4;
					
				}
				if(objPos.y > 5)
				{
					objPos.y = 5;
					
				}
				if(objPos.y < -5)
				{
					objPos.y = -5;
					
				}
				
				t1.position = objPos;
			}
			if((camera.orthographicSize >= 9)  && (camera.orthographicSize < 10f))
			{
				
				if(objPos.x > 4)
				{
					objPos.x =4;
					
				}
				if(objPos.x < -4)
				{
					objPos.x = -4;
					
				}
				if(objPos.y > 6)
				{
					objPos.y = 6;
					
				}
				if(objPos.y < -6)
				{
					objPos.y = -6;
					
				}
				
				t1.position = objPos;
			}
			
			if((camera.orthographicSize >= 8)  && (camera.orthographicSize < 9f))
			{
				
				if(objPos.x > 5)
				{
					objPos.x =5;
					
				}
				if(objPos.x < -5)
				{
					objPos.x = -5;
					
				}
				if(objPos.y > 7)
				{
					objPos.y = 7;
					
				}
				if(objPos.y < -7)
				{
					objPos.y = -7;
					
				}
				
				t1.position = objPos;
			}
			
			
			
		}	
		
		
		
		
		else
		{
			// Pieces are not clamped.
			t1.position = objPos;
			
			
			//code for deleting when reach initial position
			
			if(NewRay.flag == false)
			{
				// While NewRay.flag is false, the trail grows. The first call stores the current
				// position at index 0, later calls append only when the piece has actually moved,
				// and j follows i so that ObjEnded knows the last entry.
				if(i == -1)
				{
					i = i+1;
					TempPos = t1.position;
					pos[i] = TempPos;
					
				}
				
				else if(t1.position != TempPos)
				{
					i = i+1;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			
			// Match flags are recomputed while a piece is dragged, not only at Join time.
			JoiningFlag();
			
		}
		
	}
	
	/// <summary>
	/// On release, the board snaps to whole units in x and y. A piece snaps to its rounded current
	/// position, or, when NewRay.flag is set, is stepped back along its trail. The piece ends at z
	/// = -1, and NewRay.doray is cleared.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		// Mathf.Round sends exact halves to the even neighbour, so 2.5 becomes 2 and 3.5 becomes
		// 4.
		float  x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		
		
		
		if(t1.name == "GameObject")
		{
			
			t1.position = new Vector3(x,y,t1.position.z);
			
		}
		
		if(t1.name != "GameObject")
		{
			
			if(NewRay.flag == true)
			{
				// With no recorded trail, the piece returns to where the grab started.
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-2f);
					
				}
			}
			else
			{
				t1.position = new Vector3(x,y,-2f);
			}
			
			//code for deleting when reach initial position
			
			if(NewRay.flag == true)
			{
				// The trail is rewound by two entries, falling back to scanPos whenever j reaches
				// -1. For example, with entries 0 to 4 and j = 4, the piece lands on rounded
				// pos[2]. With j = 1 it lands on scanPos.
				if(j == -1)
				{
					
					
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
					
				}
				
				else 
				{
					j = j-1;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					
					
					if(NewRay.flag == true)
					{
						if(j == -1)
						{
							
							
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
							
						}
						else 
						{
							j = j-1;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray = false;
					
				}
				
			}
			
			
			else 
				
			{
				
				// Keeps the piece's x and y and drops it to the resting depth of -1.
				t1.position = new Vector3(t1.position.x,t .position.y  ,-1f);
				NewRay.doray = false;
				
				
			}
			
			
			
		}
	}
	
	/// <summary>
	/// Tests each still-open group. When all of a group's flags are true, every descendant of each
	/// of its pieces moves under the parent of the group's target, tagged renderers are shown, and
	/// the group's static flag is cleared so it merges only once. When the last group closes, runs
	/// the completion sequence a single time.
	/// </summary>
	void Join ()
	{
		// This local j hides the trail index field. It starts as plane and is replaced by each
		// merged group's target parent, and the completion step gathers the children of whatever
		// it holds last.
		Transform j = plane;
		
		Transform[] child1;
		
		// Refreshes all match flags from ForJoin17's current values before the groups are tested.
		JoiningFlag();
		JoiningFlag();
		if( ((den == true) && (FeR ==true) && (FsR ==true)) )
		{
			count = count+1;
			if (count< w1 )
			{
				audio.clip = connect;
				audio.Play();
			}
			
			j = ForJoin17.MeR.parent;
			
			// GetComponentsInChildren includes the root itself, which is skipped by name. Each
			// remaining transform is detached from its children and moved under j, so the
			// hierarchy is flattened there. Renderers tagged "Run" become visible.
			child1 =  ForJoin17.HeR.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.HeR.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			
			
			child1 =  ForJoin17.HsR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.HsR.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			den = false;
		}
		
		if( ((tem == true) && (Fe1R ==true) && (Fe2R ==true) && (Ft2R ==true)) )
		{
			count = count + 1;
			
			if (count< w1 )
			{
				audio.clip = connect;
				audio.Play();
			}
			
			j = ForJoin17.Me1R.parent;
			
			
			child1 =  ForJoin17.He1R.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.He1R.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			
			
			
			child1 =  ForJoin17.He2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.He2R.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			
			child1 =  ForJoin17.Ht2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.Ht2R.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			tem = false;
		}
		
		if( ((len == true) && (Fe4R ==true)) )
		{
			count = count +1;
			
			if (count< w1 )
			{
				audio.clip = connect;
				audio.Play();
			}
			
			j = ForJoin17.Me4R.parent;
			
			child1 =  ForJoin17.He4R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.He4R.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			len = false;
		}
		
		if( ((forc == true) && (Fr2R ==true)) )
		{
			count = count+1;
			
			if (count< w1 )
			{
				audio.clip = connect;
				audio.Play();
			}
			
			j = ForJoin17.Mr2R.parent;
			
			child1 =  ForJoin17.Hr2R.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.Hr2R.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					// This group reveals renderers tagged "RunL" instead of "Run".
					if(g.tag == "RunL")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			forc = false;
		}
		
		if( ((imp == true) && (FiD ==true) && (FpD ==true) && (FlD ==true)) )
		{
			count = count+1;
			if (count< w1 )
			{
				audio.clip = connect;
				audio.Play();
			}
			
			j = ForJoin17.MiD.parent;
			
			child1 =  ForJoin17.HiD.transform.GetComponentsInChildren<Transform>();
			
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.HiD.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					// For this piece, the revealed renderers are the ones tagged "RunU".
					if(g.tag == "RunU")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			
			child1 =  ForJoin17.HpD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.HpD.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
					
				}
			}
			
			child1 =  ForJoin17.HlD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.HlD.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			imp = false;
		}
		
		if( ((hea == true) && (FeD ==true) ) )
		{
			count = count+1;
			if (count< w1 )
			{
				audio.clip = connect;
				audio.Play();
			}
			
			j = ForJoin17.MeD.parent;
			
			child1 =  ForJoin17.HeD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != ForJoin17.HeD.transform.name)
				{
					g.DetachChildren();
					g.parent = j;
					if(g.tag == "Run")
					{
						g.renderer.enabled = true;
					}
					
				}
			}
			hea = false;
		}
		
		// Completion runs when all six groups are closed. music is cleared immediately, so this
		// block runs once per level.
		if (den == false  && tem == false && len == false && forc == false && hea == false && imp == false && music == true)
		{
			
			// Pinch zoom, the back button, the coin, hint and other HUD objects, and BackClick are
			// disabled, so the final view cannot be changed or left.
			pinch = gameObject.GetComponent<PinchZoom>();
			pinch.enabled = false;
			
			music = false;
			
			
			back.renderer.enabled  =  false;
			back.collider.enabled  =  false;
			
			hcoin.renderer.enabled  = false;
			rajmudra.renderer.enabled  = false;
			rajmudra.collider.enabled  = false;
			
			bulb.renderer.enabled  =   false;
			bulb.collider.enabled  =   false;
			
			
			
			
			gameObject.GetComponent<BackClick>().enabled =  false;
			
			audio.clip = success;
			audio.Play();
			
			p.enabled = true;
			p.renderer.enabled = true;
			
			p1.enabled = true;
			p1.renderer.enabled = true;
			
			p2.enabled = true;
			p2.renderer.enabled = true;
			
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			// Every transform under j except mid is flattened into mid. Then mid and the board are
			// recentred and the zoom is set to 12, which is in the ±3 pan band.
			child1 =  j.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform g in child1)
			{
				if(g.name != mid.name)
				{
					g.DetachChildren();
					g.parent = mid;
				}
			}
			
			
			mid.position = new Vector3(0,0,mid.position.z);					
			camera.orthographicSize = 12f;
			
			
			
			
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on", true);
			
			// Starts the 180-frame timer in Update that shows LevelComplete.
			over = true;
			
			levelno   =    Application.loadedLevel + 1;
			
			
			
			// Same first-clear test as the coin award in Update; only then is soldavik_demo.dowork
			// raised, so replays never trigger the award path.
			if( PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel )
			{
				soldavik_demo.dowork =  true;
			}
			
			
			// The event name is "Level " plus the scene index captured in Start.
			FlurryManager.logEvent("Level "+lno);  //------> Level Completions
			
			
			
			// Totals are read here on the main thread, because PlayerPrefs is used before the
			// query's continuation runs elsewhere.
			int coinTotal = PlayerPrefs.GetInt("coins");
			int hintTotal = PlayerPrefs.GetInt("total_hint_used_count");
			// Needs a logged-in Parse user; if CurrentUser is null, reading Username throws here.
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			
			// The continuation runs off the main thread once the query finishes; it uses
			// PlayerPrefs values read above and calls SaveAsync without waiting for or checking its result. If
			// the first-row lookup fails or finds no row, t.Result throws inside the task instead
			// of in Update.
			query1.FirstAsync().ContinueWith(t => 
			                                 {
				var u1 = t.Result;
				
				
				 // Pushes the device totals as they stand at completion time; the 5-coin award is
				 // added later in Update, once soldavik_demo.incr_coin is set, so it may not be in this
				 // upload.
				 u1["total_coin_count"] = coinTotal;
				u1["total_hint_used_count"] = hintTotal;
				
				u1.SaveAsync();
				
				return;
				
			});
			
		}
	}
	
	
	/// <summary>
	/// For each open group, sets every connection flag true only when three things hold:
	/// ForJoin17's distance for it is under 0.6, the named collider has the expected name, and that
	/// collider's coordinate exactly equals the target's. Groups den, tem, len and forc compare y,
	/// while hea and imp compare x. Flags of closed groups are left as they were.
	/// </summary>
	void JoiningFlag ()
	{
		if(hea == true)
		{
			// For example, distance 0.4, collider "a" and equal x values give FeD true. The test
			// is exact, so x = 3.0 against 2.99 gives false.
			if((ForJoin17.DeD < 0.6) && (ForJoin17.HeD.collider.name == "a" ))
			{
				if(ForJoin17.HeD.collider.transform.position.x == ForJoin17.MeD.position.x )
				{
					FeD = true;
				}
				else 
				{
					FeD = false;
				}
			}
			
			else 
			{
				FeD = false;
			}
			
			
			
		}
		if(imp == true)
		{
			if((ForJoin17.DiD < 0.6) && (ForJoin17.HiD.collider.name == "m" ))
			{
				if(ForJoin17.HiD.collider.transform.position.x == ForJoin17.MiD.position.x )
				{
					FiD = true;
				}
				else 
				{
					FiD = false;
				}
			}
			
			else 
			{
				FiD = false;
			}
			
			
			
			if((ForJoin17.DpD < 0.6) && (ForJoin17.HpD.collider.name == "u1" ))
			{
				if(ForJoin17.HpD.collider.transform.position.x == ForJoin17.MpD.position.x )
				{
					FpD = true;
				}
				else 
				{
					FpD = false;
				}
			}
			
			else 
			{
				FpD = false;
			}
			
			
			
			
			if((ForJoin17.DlD < 0.6) && (ForJoin17.HlD.collider.name == "s1" ))
			{
				if(ForJoin17.HlD.collider.transform.position.x == ForJoin17.MlD.position.x )
				{
					FlD = true;
				}
				else 
				{
					FlD = false;
				}
			}
			
			else 
			{
				FlD = false;
			}
			
			
			
		}
		
		
		
		
		
		
		
		// In this group the collider must be named "n" and "i" for its two connections, and y, not
		// x, must match exactly.
		if(den == true)
		{
			if((ForJoin17.DeR < 0.6) && (ForJoin17.HeR.collider.name == "n" ))
			{
				if(ForJoin17.HeR.collider.transform.position.y == ForJoin17.MeR.position.y )
				{
					FeR = true;
				}
				else 
				{
					FeR = false;
				}
			}
			
			else 
			{
				FeR = false;
			}
			
			
			
			if((ForJoin17.DsR < 0.6) && (ForJoin17.HsR.collider.name == "i" ))
			{
				if(ForJoin17.HsR.collider.transform.position.y == ForJoin17.MsR.position.y )
				{
					FsR = true;
				}
				else 
				{
					FsR = false;
				}
			}
			
			else 
			{
				FsR = false;
			}
			
		}
		
		// All three connections must match for tem to merge: colliders "m1", "r" and "u", each at
		// its target's y.
		if(tem == true)
		{
			if((ForJoin17.De1R < 0.6) && (ForJoin17.He1R.collider.name == "m1" ))
			{
				if(ForJoin17.He1R.collider.transform.position.y == ForJoin17.Me1R.position.y )
				{
					Fe1R = true;
				}
				else 
				{
					Fe1R = false;
				}
			}
			
			else 
			{
				Fe1R = false;
			}
			
			
			
			if((ForJoin17.De2R < 0.6) && (ForJoin17.He2R.collider.name == "r" ))
			{
				if(ForJoin17.He2R.collider.transform.position.y == ForJoin17.Me2R.position.y )
				{
					Fe2R = true;
				}
				else 
				{
					Fe2R = false;
				}
			}
			
			else 
			{
				Fe2R = false;
			}
			
			
			
			if((ForJoin17.Dt2R < 0.6) && (ForJoin17.Ht2R.collider.name == "u" ))
			{
				if(ForJoin17.Ht2R.collider.transform.position.y == ForJoin17.Mt2R.position.y )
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
		
		// Single-connection groups: len needs collider "n1" and forc needs "c", each at its
		// target's y.
		if(len == true)
		{
			if((ForJoin17.De4R < 0.6) && (ForJoin17.He4R.collider.name == "n1" ))
			{
				if(ForJoin17.He4R.collider.transform.position.y == ForJoin17.Me4R.position.y )
				{
					Fe4R = true;
				}
				else 
				{
					Fe4R = false;
				}
			}
			
			else 
			{
				Fe4R = false;
			}
			
		}
		
		if(forc == true)
		{
			if((ForJoin17.Dr2R < 0.6) && (ForJoin17.Hr2R.collider.name == "c" ))
			{
				if(ForJoin17.Hr2R.collider.transform.position.y == ForJoin17.Mr2R.position.y )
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
			
		}
		
	}
}

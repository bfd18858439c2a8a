/*
 * Drives single-finger touch play for one level: a touch that starts on a piece drags that piece,
 * and a touch that starts on the object named Plane pans its parent inside limits set by the
 * camera's orthographic size. Update sends each touch phase to ObjBegan, ObjMove or ObjEnded,
 * which share the grab offset, the start position and a trail of visited positions in pos. Six
 * frames after a drag ends, Join reads ForJoin33's distances and transforms through JoiningFlag
 * and, for each of eight static groups whose conditions hold, reparents the group's pieces and
 * clears the group. When no group is left, Join plays the completion effects and syncs progress to
 * PlayerPrefs and Parse, after which Update runs a 180-frame countdown and stops input.
 */
using UnityEngine;
using Parse;

public class MyTouch33 : MonoBehaviour
{

	/// <summary>
	/// One flag per group of pieces that still has to be joined; Start sets all eight to true and
	/// Join clears each once, and touch input is only handled while at least one is still true.
	/// </summary>
	public static bool tam, tur, gin, saf, min, pep, ani, sal;
	/// <summary>
	/// Per-piece readiness flags written by JoiningFlag and read by Join; a group is joined only
	/// when all of its flags are true.
	/// </summary>
	bool FaR, FrR, FiR, FuR, FeR, Fn3R, FaD, FfD, Fr1D, FnD, Fe1D, Fn2D, Fs2D;
	
	int        j;
	bool       music;
	bool       isdown;
	Vector3    scanPos;
	Vector3    offset;
	Vector3    screenPoint;
	Vector3    TempPos;
	Vector3    q;
	Vector3    Border;
	float      l;
	Transform  t;
	bool       mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	
	
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the post-completion frame countdown in Update; work gates all touch handling and
	/// is cleared when that countdown ends.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count,wait;
	/// <summary>
	/// i indexes the last trail entry written to pos and j is the read cursor ObjEnded steps back
	/// with; -1 means empty. w1 caps how many joins play the connect clip.
	/// </summary>
	int i=-1,w1=8;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// Trail buffer of the distinct positions a piece passes through while NewRay.flag is false;
	/// ObjEnded walks back through it.
	/// </summary>
	Vector3[]  pos = new Vector3[5000];
	int lno,coin;
	
	// Use this for initialization
	void Start () 
	{
			back = GameObject.Find("previous");
			hcoin = GameObject.Find("hcoin");
			bulb = GameObject.Find("bulb");
		    rajmudra=GameObject.Find("hrajmudra");
			level = GameObject.Find("LevelComplete").GetComponent<Transform>();
			plane = GameObject.Find("GameObject").GetComponent<Transform>(); 
			p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
			p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
			p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
			p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
			light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
			// The group flags are static, so they are set again here; otherwise a level would
			// start with the values left by the previous run.
			sal = ani = pep = min = saf = gin = tur = tam = true;
		FaR = FrR = FiR = FuR = FeR = Fn3R = FaD = FfD = Fr1D = FnD = Fe1D = Fn2D = Fs2D = false;
		music = true;
			// Kept so Join can log the level index when the level is completed.
			lno = Application.loadedLevel;
		print (lno);
		// All four emitters stay disabled and hidden until Join's completion branch turns them on.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Coin reward for completing the level. LevelCount holds the lowest level index not yet
		// cleared, so coins are only added the first time. Example: on level 5 with LevelCount 5,
		// coins rise by 5 and LevelCount becomes 6; a replay then sees 6 > 5 and adds nothing. The
		// flag is cleared in either case so this runs once.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Counts frames after a touch ends. wait is incremented before it is tested, so Join runs
		// on the sixth frame after the release and the counter resets.
		if(w) 
			wait ++;
		if(wait>5)
		{
			Join ();
			wait = 0;
			w = false;
		}
		
		// Frame countdown after completion. Once it passes 180 frames, input is switched off
		// through work and the LevelComplete animator is started. timer is not reset, so this
		// block runs again on every later frame.
		if(over)
			timer ++;
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		// After a touch with two or more fingers, dragging stays disabled until every finger is
		// lifted, so a pinch cannot turn into a drag when one finger lifts first.
		int touchCount = Input.touchCount;
		if(touchCount == 0)
		{
			mov = true;
		}
		if(touchCount >= 2)
		{		
			mov = false;
		}
		if(tam || tur || gin || saf ||min ||pep ||ani || sal)
		{
			if(mov==true && work == true)
			{
				if(touchCount == 1)
				{
					Touch touch = Input.GetTouch(0);
					
				
					if(touch.phase == TouchPhase.Began)
					{	
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						// g is cleared first so a touch that hits nothing leaves the later phases
						// idle.
						g = null;
						if(Physics.Raycast(ray , out hit))
						{
							g = hit.collider.gameObject;
							// Hits on the Plane object and on the listed named colliders are not
							// dragged as pieces; the Plane case is handled below.
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								t=g.transform.parent;
								// A new drag starts with an empty trail, so ObjEnded never walks
								// back into the previous drag's positions.
								i=j=-1;
								print(t.name);
								// Parents with these names get their position written back
								// unchanged, which keeps them from being dragged; all other
								// parents are lifted to z = -2 while held.
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2.0f);
									ObjBegan (t);
								}
							}
							// For the Plane, its parent is what moves; ObjMove then applies the
							// orthographic-size limits when that parent is named GameObject.
							if(g.name == "Plane")
							{
								t=g.transform.parent;
								ObjBegan (t);
							}
						}
						
					}
					// Moved and Stationary read g and t from Began; if a touch begins without
					// hitting anything, g is null and they do nothing.
					if(g != null && touch.phase == TouchPhase.Moved)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2.0f);
								ObjMove(t);
							}
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
					}
					if(g != null && touch.phase == TouchPhase.Stationary)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2.0f);
								ObjMove(t);
							}
						}
						if(g.name=="Plane")
						{
							ObjMove (t);
						}
					}
					if(g != null && touch.phase == TouchPhase.Ended)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"|| t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2.0f);
								ObjEnded(t);
							}
						}
						if(g.name=="Plane")
						{
							ObjEnded (t);
						}
						// Any completed touch on a hit object arms the delayed Join, including
						// ones that moved nothing.
						w = true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Records where the drag starts and how far the finger's world point is from the object.
	/// Example: an object at (3, 2) touched at a world point of (2.5, 2.2) gives offset (0.5,
	/// -0.2), so the object keeps that distance from the finger instead of jumping to it.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos     = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
		// screenPoint.z holds the object's depth from the camera; reusing it makes
		// ScreenToWorldPoint return a point at the object's depth.
		offset      = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
		if(t1.name == "GameObject")
		{
		}
	}
	/// <summary>
	/// Moves the dragged transform to the finger plus the grab offset. A transform named GameObject
	/// is clamped by orthographic size; any other transform follows freely and records its trail,
	/// then refreshes the join flags.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 testVec = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 curPos  = Camera.main.ScreenToWorldPoint(testVec) + offset;	
		
		
		if(t1.name == "GameObject")
		{
			// Bands by orthographic size; the limit on x and y grows as the size shrinks. Example:
			// at size 12.5 the [12, 13) band applies, so (4.2, -1) becomes (3, -1). Exactly 14.4
			// falls in the second band because the first needs more than 14.4. Below 8 or above 15
			// no band matches and the position is not changed.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
			{
				if(curPos.x > 0)
					curPos.x = 0;
				if(curPos.x < -0)
					curPos.x = -0;
				if(curPos.y > 0)	
					curPos.y = 0;
				if(curPos.y < -0)
					curPos.y = -0;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(curPos.x > 1)
					curPos.x = 1;
				if(curPos.x < -1)
					curPos.x = -1;
				if(curPos.y > 1)	
					curPos.y = 1;
				if(curPos.y < -1)
					curPos.y = -1;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(curPos.x > 2)
					curPos.x = 2;
				if(curPos.x < -2)
					curPos.x = -2;
				if(curPos.y > 2)	
					curPos.y = 2;
				if(curPos.y < -2)
					curPos.y = -2;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curPos.x > 3)
					curPos.x = 3;
				if(curPos.x < -3)
					curPos.x = -3;
				if(curPos.y > 3)	
					curPos.y = 3;
				if(curPos.y < -3)
					curPos.y = -3;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curPos.x > 3)
					curPos.x = 3;
				if(curPos.x < -3)
					curPos.x = -3;
				if(curPos.y > 4)	
					curPos.y = 4;
				if(curPos.y < -4)
					curPos.y = -4;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(curPos.x > 4)
					curPos.x = 4;
				if(curPos.x < -4)
					curPos.x = -4;
				if(curPos.y > 5)	
					curPos.y = 5;
				if(curPos.y < -5)
					curPos.y = -5;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(curPos.x > 4)
					curPos.x = 4;
				if(curPos.x < -4)
					curPos.x = -4;
				if(curPos.y > 6)	
					curPos.y = 6;
				if(curPos.y < -6)
					curPos.y = -6;
				t1.position = curPos;
			}
			else if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curPos.x > 5)
					curPos.x = 5;
				if(curPos.x < -5)
					curPos.x = -5;
				if(curPos.y > 7)	
					curPos.y = 7;
				if(curPos.y < -7)
					curPos.y = -7;
				t1.position = curPos;
			}
		}
		else
		{
			t1.position = curPos;
			// While NewRay.flag is false, each new distinct position is appended. Repeated frames
			// at the same spot add nothing, so j ends on the last free position reached.
			if(NewRay.flag == false) 
			{
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position != TempPos)
				{
					i ++;
					TempPos = t1.position;
				    pos[i] = TempPos;
				}
				j = i;
			}
			// Flags are refreshed on every move, so Join sees the state of the final drop
			// position.
			JoiningFlag ();
		}
		
	}
	/// <summary>
	/// Drops the dragged transform. The GameObject is snapped to whole x and y. A piece is snapped
	/// to whole units at z = -1, or, when NewRay.flag is set, sent back through its trail.
	/// </summary>
	void ObjEnded(Transform t1)
	{	
		// Mathf.Round puts drop positions on whole units. Example: (2.6, -1.4) becomes (3, -1).
		float l = Mathf.Round(t1.position.x);
		float m  = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position= new Vector3(l,m,t1.position.z);
		}
		
		if(t1.name != "GameObject")
		{

				// With NewRay.flag set, the piece first goes to its last recorded free position,
				// or to its saved start position if no trail exists. The block below then
				// overrides this.
				if(NewRay.flag)
				{
					if(j == -1)
					{
						t1.position = TempPos;
					} 
					else
					{
						t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round (pos[j].y),-2.0f);
					}
				}
				else
				{
					t1.position=new Vector3(l,m,-2.0f);
				}
			
			// Steps back two trail entries in total, using scanPos once the cursor passes the
			// first entry. Example: j = 3 ends at rounded pos[1]; j = 1 or j = 0 ends at scanPos;
			// j = -1 uses TempPos. Each result is set down at z = -1.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1.0f);
					NewRay.doray = false;
				} 
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round (pos[j].y),-1.0f);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1.0f);
						} 
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round (pos[j].y),-1.0f);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				t1.position=new Vector3(t1.position.x,t.position.y,-1.0f);
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Joins every group whose flags are all true after a fresh JoiningFlag pass. It moves the
	/// children of that group's ForJoin33 H transforms under the parent of the matching M transform
	/// and clears the group. Groups are checked in a fixed order, and several can join in one call.
	/// </summary>
	void Join()
	{
		Transform parent1 = plane;
		// parent1 starts as the board and is replaced by each group that joins, so the completion
		// branch uses the parent of the last group joined in this call.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] children;
		if(tam == true)
		{
			if(FaR == true && FrR == true && FiR == true)
			{
				count ++;
				// count is incremented first, so only the first seven joins overall play the
				// connect clip; the eighth does not.
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.MaR.parent;
				// GetComponentsInChildren includes the root itself, which the name check skips.
				// The array is built before any reparenting, so grandchildren are also moved one
				// by one after DetachChildren frees them.
				children = ForJoin33.HaR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HaR.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				children = ForJoin33.HrR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HrR.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				children = ForJoin33.HiR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HiR.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				tam = false;
			}
		}
		if(tur == true)
		{
			if(FuR == true && FeR == true)
			{
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.MuR.parent;
				children = ForJoin33.HuR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HuR.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				children = ForJoin33.HeR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HeR.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						// This group's second piece shows children tagged RunU rather than Run.
						if(child.tag == "RunU")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				tur = false;
			}
		}
		if(gin == true)
		{
			if(Fn3R == true)
			{
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.Mn3R.parent;
				children = ForJoin33.Hn3R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.Hn3R.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				gin = false;
			}
		}
		if(sal == true)
		{
			if(FaD == true)
			{ 
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.MaD.parent;
				children = ForJoin33.HaD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HaD.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				sal = false;
			}
		}
		if(saf == true)
		{
			if(FfD == true && Fr1D == true)
			{ 
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.MfD.parent;
				children = ForJoin33.HfD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HfD.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				children = ForJoin33.Hr1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.Hr1D.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				saf = false;
			}
		}
		if(min == true)
		{
			if(FnD == true)
			{ 
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.MnD.parent;
				children = ForJoin33.HnD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.HnD.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				min = false;
			}
		}
		if(ani == true)
		{
			if(Fn2D == true && Fs2D == true)
			{			   
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.Mn2D.parent;
				children = ForJoin33.Hn2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.Hn2D.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				children = ForJoin33.Hs2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.Hs2D.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				ani = false;
				
			}	
		}
		if(pep == true)
		{
			if(Fe1D == true)
			{ 
				count ++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent1 = ForJoin33.Me1D.parent;
				children = ForJoin33.He1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != ForJoin33.He1D.transform.name)
					{
						child.DetachChildren();
						child.parent=parent1;
						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}  
				}
				pep = false;
			}
		}
		
		
		
		// Runs once, guarded by music, on the call that clears the last group. It turns off pinch
		// zoom and the on-screen controls, plays the success clip and the emitters, then gathers
		// parent1's children under mid and centres mid, the board and the camera.
		if(tam == false && tur == false && gin == false && saf == false && min == false && pep == false && ani == false && sal == false)
		{
			if(music == true)
			{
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
				gameObject.GetComponent<BackClick>().enabled = false;
				audio.clip = success ;
				audio.Play();
				p.enabled = true;
				p.renderer.enabled = true;
				p1.enabled = true;
				p1.renderer.enabled = true;
				p2.enabled = true;
				p2.renderer.enabled = true;
				p3.enabled = true;
				p3.renderer.enabled = true;				
				children = parent1.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
				{
					if(child.name != mid.name)
					{
						child.DetachChildren();
						child.parent = mid;
					}
				}
				mid.position = new Vector3 (0,0,mid.position.z);
				// Sets the orthographic size of the camera on this object to 12, which falls in
				// the [12, 13) band of ObjMove.
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
			   light.SetBool("on",true);
				over = true;
				levelno = Application.loadedLevel + 1;
				// The coin reward waits for soldavik_demo.incr_coin in Update; it is only granted when
				// this level has not been cleared before.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				FlurryManager.logEvent("Level " + lno);
				// The totals are read from PlayerPrefs now and captured by the continuation. The
				// coins added in Update after soldavik_demo.incr_coin are therefore not part of
				// this save.
				var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// The continuation sets the counts on the first matching Parse row and saves it
				// without waiting for the result.
				query.FirstAsync().ContinueWith(t =>
				                                {
					ParseObject h1 = t.Result;
					h1["total_coin_count"] = totalCoins;
					h1["total_hint_used_count"] = totalHints;
					h1.SaveAsync();
				});
			}
		}
	}
	
	/// <summary>
	/// Recomputes the readiness flag of each piece in every group that is still active; flags of
	/// groups already joined keep their last value. A flag is true only when ForJoin33 reports a
	/// distance under 0.6, the H transform's collider has the expected name, and one coordinate
	/// matches its M transform exactly.
	/// </summary>
	void JoiningFlag()
	{
		if(sal == true)
		{
			// For the D flags the x coordinates must be equal, with no tolerance.
			if(ForJoin33.DaD < 0.6 && ForJoin33.HaD.collider.name=="l" && ForJoin33.HaD.collider.transform.position.x == ForJoin33.MaD.position.x)
			{
				FaD=true;
			}
			else
			{
				FaD = false;
			}
		}
		if(saf == true)
		{	
			if(ForJoin33.DfD < 0.6 && ForJoin33.HfD.collider.name=="f1" && ForJoin33.HfD.collider.transform.position.x == ForJoin33.MfD.position.x)
			{
				FfD=true;
			}
			else
			{
				FfD = false;
			}
			if(ForJoin33.Dr1D < 0.6 && ForJoin33.Hr1D.collider.name=="o" && ForJoin33.Hr1D.collider.transform.position.x == ForJoin33.Mr1D.position.x)
			{
				Fr1D=true;
			}
			else
			{
				Fr1D = false;
			}
		}
		if(min == true)
		{
			if(ForJoin33.DnD < 0.6 && ForJoin33.HnD.collider.name=="t1" && ForJoin33.HnD.collider.transform.position.x == ForJoin33.MnD.position.x)
			{
				FnD=true;
			}
			else
			{
				FnD = false;
			}
		}
		if(ani == true)
		{
			if(ForJoin33.Dn2D < 0.6 && ForJoin33.Hn2D.collider.name=="i1" && ForJoin33.Hn2D.collider.transform.position.x == ForJoin33.Mn2D.position.x)
			{
				Fn2D=true;
			}
			else
			{
				Fn2D = false;
			}
			if(ForJoin33.Ds2D < 0.6 && ForJoin33.Hs2D.collider.name=="e2" && ForJoin33.Hs2D.collider.transform.position.x == ForJoin33.Ms2D.position.x)
			{
				Fs2D=true;
			}
			else
			{
				Fs2D = false;
			}
		}
		if(pep == true)
		{
			if(ForJoin33.De1D < 0.6 && ForJoin33.He1D.collider.name=="p1" && ForJoin33.He1D.collider.transform.position.x == ForJoin33.Me1D.position.x)
			{
				Fe1D=true;
			}
			else
			{
				Fe1D = false;
			}
		}
		if(tam == true)
		{
			// For the R flags the y coordinates must be equal, with no tolerance.
			if(ForJoin33.DaR < 0.6 && ForJoin33.HaR.collider.name=="m" && ForJoin33.HaR.collider.transform.position.y == ForJoin33.MaR.position.y)
			{
				FaR=true;
			}
			else
			{
				FaR = false;
			}
			if(ForJoin33.DrR < 0.6 && ForJoin33.HrR.collider.name=="i" && ForJoin33.HrR.collider.transform.position.y == ForJoin33.MrR.position.y)
			{
				FrR=true;
			}
			else
			{
				FrR = false;
			}
			if(ForJoin33.DiR < 0.6 && ForJoin33.HiR.collider.name=="n1" && ForJoin33.HiR.collider.transform.position.y == ForJoin33.MiR.position.y)
			{
				FiR=true;
			}
			else
			{
				FiR = false;
			}
		}
		if(tur == true)
		{
			if(ForJoin33.DuR < 0.6 && ForJoin33.HuR.collider.name=="r2" && ForJoin33.HuR.collider.transform.position.y == ForJoin33.MuR.position.y)
			{
				FuR=true;
			}
			else
			{
				FuR = false;
			}
			if(ForJoin33.DeR < 0.6 && ForJoin33.HeR.collider.name=="r3" && ForJoin33.HeR.collider.transform.position.y == ForJoin33.MeR.position.y)
			{
				FeR=true;
			}
			else
			{
				FeR = false;
			}
		}
		if(gin == true)
		{
			if(ForJoin33.Dn3R < 0.6 && ForJoin33.Hn3R.collider.name=="g1" && ForJoin33.Hn3R.collider.transform.position.y == ForJoin33.Mn3R.position.y)
			{
				Fn3R=true;
			}
			else
			{
				Fn3R = false;
			}
		}
	}
}

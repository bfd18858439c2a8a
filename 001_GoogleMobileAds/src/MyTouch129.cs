/*
 * Runs a touch-driven tile puzzle level. One finger drags a tile or pans the board, and two or
 * more fingers hand control to pinch zoom. Releasing a tile snaps it to whole units or steps it
 * back along the path it was dragged through. Six frames after each release, Join rechecks which
 * of nine piece pairs line up, using JoiningFlag and values read from ForJoin129, and reparents
 * each matched pair under one parent. The nine static flags start true and drop to false as pairs
 * join; when all are false the completion sequence runs once, and 180 frames later the
 * LevelComplete panel animates in, with coins and progress kept in PlayerPrefs and totals sent to
 * a Parse table.
 */
using UnityEngine;
using Parse;

public class MyTouch129 : MonoBehaviour {
	
	/// <summary>
	/// One flag per piece pair still to be joined. Start sets all nine true and Join clears each
	/// one as its pair connects; when all nine are false the level is done and touch input is
	/// ignored.
	/// </summary>
	public static bool dro, mur, yel, gas, scr, rum, bla, roa, thu;
	
	/// <summary>
	/// Index of the next level, set to the loaded level plus one when coins are awarded or the
	/// level completes.
	/// </summary>
	public static int levelno;
	
	/// <summary>
	/// Readiness flags for the pieces of each pair, recomputed by JoiningFlag. A pair joins only
	/// when every flag it needs is true; for example, scr needs FcR, Fe2R and Fc1R.
	/// </summary>
	private bool FrR, Fu1R, Fm1R, Fl1R, Fa1R, FcR, Fc1R, Fe2R, FuD, FbD, FaD, Fr2D, FhD;
	private int j;
	/// <summary>
	/// i is the last filled slot of pos and j the slot the tile returns to on release; both are -1
	/// until a drag records a position. w1 is compared with count so the connect sound plays only
	/// for joins 1 through 8.
	/// </summary>
	private int i = -1, w1 = 9;
	
	private bool music;
	
	private bool isdown;
	
	private Vector3 scanPos;
	
	private Vector3 offset;
	
	private Vector3 screenPoint;

	private Vector3 TempPos; 
	
	private Vector3 q;
	
	private Vector3 Border;
	
	private float l;
	
	private Transform t;
	
	/// <summary>
	/// Positions a tile passes through in the current drag, filled from slot 0 by ObjMove. i
	/// indexes this array directly, so one drag fits at most 5000 distinct positions.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	/// <summary>
	/// False from the moment two or more fingers touch until every finger lifts, so a pinch never
	/// turns into a drag.
	/// </summary>
	private bool mov;
	
	ParticleEmitter p,p1,p2,p3;
	
	Transform level,plane;
	
	PinchZoom pinch;
	
	GameObject g;
	
	private float dist;
	/// <summary>
	/// over starts the 180-frame wait before the LevelComplete panel appears. work is cleared when
	/// that panel appears, and from then on it blocks all drag handling.
	/// </summary>
	public static bool over, work;
	int timer = 0;
	
	Animator light;
	
	public Transform mid;
	
	/// <summary>
	/// count tallies the joins done so far; wait counts frames since a release while w is set.
	/// </summary>
	private int  count,wait;
	
	/// <summary>
	/// Set when a touch ends, so that Update calls Join six frames later.
	/// </summary>
	bool w;
	
	public AudioClip connect, success;
	
	
	GameObject back,hcoin,bulb,rajmudra;
	
	/// <summary>
	/// lno is the loaded level index, used for the analytics event; coin holds the coin total read
	/// from PlayerPrefs.
	/// </summary>
	int lno,coin;

	// Use this for initialization
	void Start () {

		// The objects named here must exist when the level loads, because the lines below call
		// GetComponent on each Find result straight away.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		// load game objects
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		
		//initialize flag true
		thu = roa = bla = rum = scr = gas = yel = mur = dro = true;
		
		//initialize
		FrR = Fu1R = Fm1R = Fl1R = Fa1R = FcR =Fc1R = Fe2R = FuD = FbD = FaD = Fr2D = FhD = false;
		
		// music guards the completion block in Join so that it runs only once per level load.
		music = true;
		
		// Kept for the analytics event logged at completion.
		lno = Application.loadedLevel;
		print(lno);
		
		//disable all
		p.enabled = false;
		// Emitter and renderer both stay off until the level is completed, when Join switches all
		// four emitters on together.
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
		
		// These statics outlive the scene, so they are reset here; otherwise values left from a
		// previous level would carry over.
		over = false;
		
		timer = 0;
		
		work = true;
		
		
	}
	
	
	/// <summary>
	/// Each frame this awards the first-clear coin reward, advances the two frame counters and
	/// tracks the finger count. It then routes a single touch through raycast, drag and release
	/// handling.
	/// </summary>
	void Update () {
		
		// logic for coin count
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			// The reward is paid only while LevelCount is not past this level, so replaying a
			// cleared level adds nothing. Example: on level 4 with LevelCount 4, coins rise by 5
			// and LevelCount becomes 5; a second clear then sees 5 > 4 and skips.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{				
				//update coin
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);	
				PlayerPrefs.Save();
				level_select.go = true;		
			}			
			// Cleared in both branches so the reward check runs once per signal.
			soldavik_demo.incr_coin = false;
		}
		
		// wait for delay
		if(w)
		{
			// wait goes up before the test below, so Join runs on the sixth frame after w is set,
			// and then both reset.
			wait++;
		}
		if(wait > 5 )
		{
			Join();
			wait = 0;
			w = false;				
		}
		
		// wait for delay
		if(over)
		{
			timer++;
		}
		// timer advances only while over is true. Once it passes 180 frames, the panel animates in
		// and work blocks further dragging.
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;			
		}
		
		// touch count + disable pinch
		int c = Input.touchCount;
		// Zero fingers re-enable dragging and two or more disable it. With exactly one finger, mov
		// keeps its previous value, so a finger left down after a pinch cannot drag.
		if(c == 0)
		{
			mov = true;
		}
		if(c >= 2)
		{
			mov = false;
		}
		
		// Once all nine pairs are joined, no touch is processed.
		if(!dro && !mur && !yel && !gas && !scr && !rum && !bla && !roa && !thu)
		{
	
		}
		else
		{
			
			// touch action
			if(mov && work)
			{
				if(c == 1)
				{
					Touch t0 = Input.GetTouch(0);
					// g is a field kept across frames, so the Moved, Stationary and Ended branches
					// act on whatever was hit when the touch began. A Began that hits nothing sets
					// g to null, and the rest of that touch is ignored.
					if (t0.phase == TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay(new Vector2(t0.position.x,t0.position.y));							
						RaycastHit hit;
						g = null;
						if(Physics.Raycast(ray,out hit))
						{							
							g = hit.collider.gameObject;
							// Hits on the named board edges and menu buttons are left alone here.
							// A tile is the parent of the collider that was hit, so that parent
							// transform is what gets moved.
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								t = g.transform.parent;								
								// A new drag discards the previous path history.
								i = j = -1;
								print(t.name);
								
								// Named UI parents are skipped; assigning them their own position
								// leaves them where they are.
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									// Dragged tiles sit at depth -2 during the drag; ObjEnded
									// later sets them to -1.
									t.position = new Vector3(t.position.x,t.position.y,-2);						
									ObjBegan(t);
								}								
							}
							// Touching the Plane drags its parent, which ObjMove treats as the
							// board and pans within zoom-dependent limits.
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								ObjBegan(t);
							}
						}
							
					}
							
					// Moved and Stationary both call ObjMove, so the tile keeps tracking the
					// finger and the join flags are refreshed even while the finger holds still.
					if(g != null && t0.phase == TouchPhase.Moved)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
							
					if (g != null && t0.phase == TouchPhase.Stationary)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
							
					// On release the tile or board is snapped. w is set whenever g was hit,
					// including excluded names, so every touch that began on a collider leads to a
					// Join check six frames later.
					if (g != null && t0.phase == TouchPhase.Ended)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
												
						w = true;
					}
					
				}			
			}
		}
	}
	
	// movement actions
	void ObjBegan(Transform t1)
	{
		// Stores the offset between the object and the world point under the finger, at the
		// object's screen depth, so later moves keep that offset instead of centring the object on
		// the finger. scanPos also serves as the fallback return point in ObjEnded.
		scanPos = t1.position;		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);

		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		TempPos=t1.position;
	}
		 
	void ObjMove(Transform t1)
	{			
		// Uses the depth saved in ObjBegan, so the finger maps onto the same plane the object was
		// grabbed on.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The board is clamped to a box that widens as orthographicSize shrinks. Example: at size
		// 12.5 the limit is ±3 on both axes, so (4.2, -1) becomes (3, -1). At sizes below 8 or
		// above 15 the board does not move. camera here is the camera on this component's own
		// object.
		if(t1.name == "GameObject")
		{
			// Above 14.4 and up to 15 the board is pinned at the origin; 14.4 itself falls in the
			// next range.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15.0f)
			{
				if (curPosition.x > 0f)
				{
					curPosition.x = 0f;
				}		
			
				if (curPosition.x < -0f)
				{
					curPosition.x = -0f;
				}
		
				if (curPosition.y > 0f)
				{
					curPosition.y = 0f;
				}
				
				if (curPosition.y < -0f)
				{
					curPosition.y = -0f;
				}	
			t1.position = curPosition;    
			}
			if(camera.orthographicSize >= 14.0f && camera.orthographicSize <= 14.4f)
			{
				if (curPosition.x > 1f)
				{
					curPosition.x = 1f;
				}		
			
				if (curPosition.x < -1f)
				{
					curPosition.x = -1f;
				}
		
				if (curPosition.y > 1f)
				{
					curPosition.y = 1f;
				}
				
				if (curPosition.y < -1f)
				{
					curPosition.y = -1f;
				}	
				
				t1.position = curPosition;
		    }
			
			if(camera.orthographicSize >= 13.0f && camera.orthographicSize < 14.0f)
			{
				if (curPosition.x > 2f)
				{
					curPosition.x = 2f;
				}		
		
				if (curPosition.x < -2f)
				{
					curPosition.x = -2f;
				}

				if (curPosition.y > 2f)
				{
					curPosition.y = 2f;
				}
		
				if (curPosition.y < -2f)
				{
					curPosition.y = -2f;
				}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12.0f && camera.orthographicSize < 13.0f)
			{
				if (curPosition.x > 3f)
				{
					curPosition.x = 3f;
				}			
		
				if (curPosition.x < -3f)
				{
					curPosition.x = -3f;
				}
 
				if (curPosition.y > 3f)
				{
					curPosition.y = 3f;
				}
		
				if (curPosition.y < -3f)
				{
					curPosition.y = -3f;
				}
				
				t1.position = curPosition;
			}
			// From this range on, x and y get different limits, with y allowed more travel than x.
			if(camera.orthographicSize >= 11.0f && camera.orthographicSize < 12.0f)
			{
				if (curPosition.x > 3f)
				{
					curPosition.x = 3f;
				}			
		
				if (curPosition.x < -3f)
				{
					curPosition.x = -3f;
				}

				if (curPosition.y > 4f)
				{
					curPosition.y = 4f;
				}
		
				if (curPosition.y < -4f)
				{
					curPosition.y = -4f;
				}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10.0f && camera.orthographicSize < 11.0f)
			{
				if (curPosition.x > 4f)
				{
					curPosition.x = 4f;
				}			
		
				if (curPosition.x < -4f)
				{
					curPosition.x = -4f;
				}

				if (curPosition.y > 5f)
				{
					curPosition.y = 5f;
				}
		
				if (curPosition.y < -5f)
				{
					curPosition.y = -5f;
				}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9.0f && camera.orthographicSize < 10.0f)
			{
				if (curPosition.x > 4f)
				{
					curPosition.x = 4f;
				}			
		
				if (curPosition.x < -4f)
				{
					curPosition.x = -4f;
				}

				if (curPosition.y > 6f)
				{
					curPosition.y = 6f;
				}
		
				if (curPosition.y < -6f)
				{
					curPosition.y = -6f;
				}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8.0f && camera.orthographicSize < 9.0f)
			{
				if (curPosition.x > 5f)
				{
					curPosition.x = 5f;
				}			
		
				if (curPosition.x < -5f)
				{
					curPosition.x = -5f;
				}

				if (curPosition.y > 7f)
				{
					curPosition.y = 7f;
				}
		
				if (curPosition.y < -7f)
				{
					curPosition.y = -7f;
				}
				
				t1.position = curPosition;
			}
		}
		else
		{
			
			// Tiles follow the finger with no bounds.
			t1.position = curPosition;
			
			// The path is recorded only while NewRay.flag is false. An entry is added only when
			// the position has changed, so a still finger adds nothing, and j tracks the newest
			// entry as the return point.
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
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// Refreshing the flags on every move keeps them current for Join.
			JoiningFlag();
		}
	}
		
	/// <summary>
	/// Snaps the object on release. The board is rounded to whole units. A tile is also rounded
	/// unless NewRay.flag is set; in that case it goes back up to two entries along its recorded
	/// path, or to where the drag began if the path runs out. Example: with pos[0..3] recorded and
	/// j = 3 the tile ends on pos[1] rounded; with j = 1 it ends at scanPos.
	/// </summary>
	void ObjEnded(Transform t1)
	{
				
		float nx = Mathf.Round(t1.position.x);
		float ny = Mathf.Round(t1.position.y);
		
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(nx,ny,t1.position.z);
		}
		if (t1.name != "GameObject")
		{			
			// The depth of -2 set in this block is overwritten below, where every tile branch ends
			// at depth -1.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					t1.position = TempPos ;  
				}
				else
				{
					t1.position = new Vector3(Mathf.Round (pos[j].x),Mathf.Round (pos[j].y),-2);
				}
			}
			else
			{
				t1.position = new Vector3(nx,ny,-2);	
			}
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					// j is -1 when no position was recorded during this drag, so the tile returns
					// to TempPos, which ObjBegan set to where the drag began.
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);   
					NewRay.doray = false;
				}
				else
				{	
					// Each step back drops one more recorded position, so the tile returns to
					// where it was before touching the blocked spot. If j becomes -1, it goes
					// back to where the drag began.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round (pos[j].x),Mathf.Round (pos[j].y),-1); 
					if(NewRay.flag == true)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);   
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round (pos[j].x),Mathf.Round (pos[j].y),-1);	  
						}
					}
					NewRay.doray = false;
				}		
			}
			else
			{
				// t is the same transform Update passed in as t1, so this keeps the rounded x and
				// y set above and only changes depth.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);				
				NewRay.doray = false;
			}	
		}				
	}
	
	// joining logic
	void Join()
	{
		// a starts as the board and ends as the parent of the last pair joined in this call. The
		// completion block below moves that parent's whole subtree under mid.
		Transform a = plane;
		
		// Flags are recomputed here because ObjEnded may have moved the tile after the last
		// refresh in ObjMove.
		JoiningFlag();
		JoiningFlag();
		
		Transform[] child;
		
		// Every pair follows the same steps. count goes up, and the connect clip plays for the
		// first eight joins; the ninth and last reaches w1 = 9 and gets only the success clip
		// later. Each transform under the H piece except the H piece itself is detached from its
		// own children and reparented under the M piece's parent, and those tagged Run are shown.
		// Clearing the pair flag last stops the pair from joining twice.
		if(dro == true && FrR == true)
		{
			count++;

			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.MrR.parent;
			
			// GetComponentsInChildren returns the root and every descendant before any
			// reparenting, so detaching children loses none of them. The name test skips the root,
			// and would also skip any descendant that shares its name.
			child = ForJoin129.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.HrR.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			dro = false;
		}
		// mur needs both of its readiness flags, and both pieces' subtrees go under the same
		// parent a.
		if(mur == true && Fu1R == true && Fm1R == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.Mu1R.parent;
			child = ForJoin129.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.Hu1R.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			child = ForJoin129.Hm1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.Hm1R.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			mur = false;
		}
		if(yel == true && Fl1R == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.Ml1R.parent;
			child = ForJoin129.Hl1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.Hl1R.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			yel = false;
		}
		if(gas == true && Fa1R == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.Ma1R.parent;
			child = ForJoin129.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.Ha1R.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			gas = false;
		}
		// scr needs three flags and gathers three subtrees under the parent of McR.
		if(scr == true && FcR == true && Fe2R == true && Fc1R == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.McR.parent;
			child = ForJoin129.HcR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.HcR.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					// This group shows transforms tagged RunR, while every other group uses Run.
					if(child2.tag == "RunR")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			child = ForJoin129.He2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.He2R.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			child = ForJoin129.Hc1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.Hc1R.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}			
			
			scr = false;
		}
		if(rum == true && FuD == true && FbD == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.MuD.parent;
			child = ForJoin129.HuD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.HuD.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			child = ForJoin129.HbD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.HbD.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			rum = false;
		}
		if(bla == true && FaD == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.MaD.parent;
			child = ForJoin129.HaD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.HaD.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			bla = false;
		}
		if(roa == true && Fr2D == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.Mr2D.parent;
			child = ForJoin129.Hr2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.Hr2D.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					if(child2.tag=="Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			roa = false;
		}
		if(thu == true && FhD == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			
			a = ForJoin129.MhD.parent;
			child = ForJoin129.HhD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in child)
			{
				if (child2.name != ForJoin129.HhD.transform.name)
				{
					child2.DetachChildren();
					child2.parent=a;
					if(child2.tag == "Run")
					{
						child2.renderer.enabled = true;
					}
				}
			}
			
			thu = false;
		}
		
		// level complete
		if(dro==false && mur==false && yel==false && gas==false && scr==false && rum==false && bla==false && roa==false && thu==false && music==true)
		{
			// Reached once all nine pairs are joined; setting music false makes it run only once.
			// Pinch zoom, back handling and the HUD objects are switched off, and the success clip
			// and the four end emitters start. The joined tree then moves under mid, and the board
			// and mid are recentred at zoom 12.
			pinch = gameObject.GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;	
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled =false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			
			gameObject.GetComponent<BackClick>().enabled = false;
			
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

			child = a.transform.GetComponentsInChildren<Transform>();
			// Every descendant of a is detached and parented straight to mid, except mid itself,
			// which is matched by name.
			foreach (Transform c in child)
			{
				if (c.name != mid.name)
				{
					c.DetachChildren();
					c.parent = mid;
					
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			// A size of 12 puts the view in the 12-to-13 band of ObjMove's pan limits, which is
			// ±3.
			camera.orthographicSize = 12f;
			plane.position=new Vector3(0,0,plane.position.z);

			light.SetBool("on",true);

			// Starts the 180-frame countdown in Update that brings in the LevelComplete panel.
			over = true;
									
			levelno = Application.loadedLevel + 1;
			// Uses the same first-clear test as the coin reward in Update, so soldavik_demo.dowork
			// is raised only when this level has not been cleared before.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
	
			FlurryManager.logEvent("Level " + lno);
			
			// The upload runs off the main thread with totals read from PlayerPrefs before it. t
			// here is the task, which shadows the Transform field. If no row matches or no user is
			// logged in, t.Result or Username fails, and the result is never checked.
			ParseQuery<ParseObject> all = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			all.FirstAsync().ContinueWith(t => {
				ParseObject all1 = t.Result;
				all1["total_coin_count"] = totalCoins;
				all1["total_hint_used_count"] = totalHints;
		                all1.SaveAsync();
               
            	});
			
			
		}		

	}
	
	//flag
	void JoiningFlag()
	{
		// For each unjoined pair, a piece's flag is true only when three checks pass: its
		// ForJoin129 distance value is below 0.6, the H entry's collider has the expected name,
		// and that collider's x exactly equals the M transform's x. The x test applies to rum,
		// bla, roa and thu; dro, mur, yel, gas and scr test y instead. Example: DuD 0.4, collider
		// named m and both x at 3 give FuD true, while DuD of exactly 0.6 gives false. Flags of
		// pairs already joined keep their last value.
		if(rum == true)
		{
			if(ForJoin129.DuD < 0.6 && ForJoin129.HuD.collider.name == "m")
			{
				if(ForJoin129.HuD.collider.transform.position.x == ForJoin129.MuD.position.x)
				{
					FuD = true;
				}
				else
				{
					FuD = false;		
				}
				
			}
			else
			{
					FuD = false;
			}
			
			// The two rum pieces are tested independently; Join needs FuD and FbD together.
			if(ForJoin129.DbD < 0.6 && ForJoin129.HbD.collider.name == "l")
			{
				if(ForJoin129.HbD.collider.transform.position.x == ForJoin129.MbD.position.x)
				{
					FbD = true;
				}
				else
				{
					FbD = false;	
				}
				
			}
			else
			{
				FbD = false;	
			}
		}
		if(bla == true)
		{
			if(ForJoin129.DaD < 0.6 && ForJoin129.HaD.collider.name == "r3")
			{
				if(ForJoin129.HaD.collider.transform.position.x == ForJoin129.MaD.position.x)
				{
					FaD = true;
				}
				else
				{
					FaD = false;	
				}
				
			}
			else
			{
				FaD = false;	
			}
		}
		if(roa == true)
		{
			if(ForJoin129.Dr2D < 0.6 && ForJoin129.Hr2D.collider.name == "o1")
			{
				if(ForJoin129.Hr2D.collider.transform.position.x == ForJoin129.Mr2D.position.x)
				{
					Fr2D = true;
				}
				else
				{
					Fr2D = false;	
				}
				
			}
			else
			{
				Fr2D = false;
			}
		}
		if(thu == true)
		{
			if(ForJoin129.DhD < 0.6 && ForJoin129.HhD.collider.name == "u3")
			{
				if(ForJoin129.HhD.collider.transform.position.x == ForJoin129.MhD.position.x)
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

		// From here on the test compares y instead of x.
		if(dro == true)
		{
			if(ForJoin129.DrR < 0.6 && ForJoin129.HrR.collider.name == "o")
			{
				if(ForJoin129.HrR.collider.transform.position.y == ForJoin129.MrR.position.y)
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
		}
		if(mur == true)
		{
			if(ForJoin129.Du1R < 0.6 && ForJoin129.Hu1R.collider.name == "r1")
			{
				if(ForJoin129.Hu1R.collider.transform.position.y == ForJoin129.Mu1R.position.y)
				{
					Fu1R = true;
				}
				else
				{
					Fu1R = false;
				}

			}
			else
			{
				Fu1R = false;
			}
			
			if(ForJoin129.Dm1R < 0.6 && ForJoin129.Hm1R.collider.name == "u2")
			{
				if(ForJoin129.Hm1R.collider.transform.position.y == ForJoin129.Mm1R.position.y)
				{
					Fm1R = true;
				}
				else
				{
					Fm1R = false;
				}
			}
			else
			{
				Fm1R = false;
			}
		}
		if(yel == true)
		{
			if(ForJoin129.Dl1R < 0.6 && ForJoin129.Hl1R.collider.name == "l2")
			{
				if(ForJoin129.Hl1R.collider.transform.position.y == ForJoin129.Ml1R.position.y)
				{
					Fl1R = true;
				}
				else
				{
					Fl1R = false;
				}
				
			}
			else
			{
				Fl1R = false;
			}
		}
		if(gas == true)
		{
			if(ForJoin129.Da1R < 0.6 && ForJoin129.Ha1R.collider.name == "s")
			{
				if(ForJoin129.Ha1R.collider.transform.position.y == ForJoin129.Ma1R.position.y)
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
		}
		if(scr == true)
		{

			// Each of scr's three checks compares against its own M transform, and Join needs all
			// three to pass.
			if(ForJoin129.DcR < 0.6 && ForJoin129.HcR.collider.name == "r3")
			{
				if(ForJoin129.HcR.collider.transform.position.y == ForJoin129.McR.position.y)
				{
					FcR = true;
				}
				else
				{
					FcR = false;
				}

			}
			else
			{
				FcR = false;
			}
			
			if(ForJoin129.De2R < 0.6 && ForJoin129.He2R.collider.name == "e4")
			{
				if(ForJoin129.He2R.collider.transform.position.y == ForJoin129.Me2R.position.y)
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
			
			if(ForJoin129.Dc1R < 0.6 && ForJoin129.Hc1R.collider.name == "h")
			{
				if(ForJoin129.Hc1R.collider.transform.position.y == ForJoin129.Mc1R.position.y)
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
	}
}

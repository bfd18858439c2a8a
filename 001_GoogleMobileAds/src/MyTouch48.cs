/*
 * Runs a touch-driven joining puzzle in one Unity scene. Update raycasts under a single finger and
 * routes the Began, Moved/Stationary and Ended phases to ObjBegan, ObjMove and ObjEnded, which
 * drag either a piece's parent or the whole board and snap it on release. Six frames after a
 * release, Join asks JoiningFlag which pieces line up with their targets in ForJoin48; for each of
 * eight groups whose pieces all match, it flattens the pieces' hierarchies under the target's
 * parent and clears that group's static flag. When the last group clears, the completion block
 * hides controls, plays effects, records progress in PlayerPrefs and pushes coin and hint totals
 * to a Parse table. NewRay.flag decides whether a released piece is sent back along its recorded
 * path.
 */
using UnityEngine; 
using Parse;


public class MyTouch48: MonoBehaviour
{
	/// <summary>
	/// Eight group flags, each true until Join attaches that group's pieces. They are static so
	/// other scripts can read them, and Start sets them all back to true on each scene load. Once
	/// all are false, Update stops handling drags.
	/// </summary>
	public static bool ava, flo, vol, lan, cyc, tsu, bli, ear; 
    /// <summary>
    /// Per-piece match flags written by JoiningFlag and read by Join. Names ending in R are matched
    /// on y, names ending in D on x.
    /// </summary>
    bool Fl5R, FvR, Fa1R, Fc2R, Fc3R, Fa4R, Fn4R, Fs1R, Fi2R, Fc1D, FoD, FuD, Fa3D, FiD, Fz1D, Fa6D, Fh1D, Fu1D;
    int j ;
    bool music, isdown;
    /// <summary>
    /// scanPos is where the current drag started, offset keeps the finger-to-object gap from
    /// ObjBegan, screenPoint.z is the depth reused by ObjMove, and TempPos is the last recorded
    /// path sample.
    /// </summary>
    Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
    float l;
    Transform t;
    bool mov;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    /// <summary>
    /// i indexes the last entry written to pos, with -1 meaning none yet; w1 is the join count
    /// below which the connect clip plays.
    /// </summary>
    int i=-1, w1=8;
    GameObject g;
    float dist;
    /// <summary>
    /// over starts the frame timer after completion; work gates touch handling and is cleared when
    /// the completion panel appears.
    /// </summary>
    public static bool over, work;
    int timer;
    Animator light;
    /// <summary>
    /// Path samples of the dragged piece, one per change of position. i restarts from -1 at each
    /// new touch on a piece, so one drag has room for 5000 samples.
    /// </summary>
    Vector3[] pos = new Vector3 [5000];
    /// <summary>
    /// Receives every transform of the finished assembly on completion and is then centered.
    /// </summary>
    public Transform mid;
    public static int levelno;
	/// <summary>
	/// Groups joined so far in this scene, compared with w1 to decide whether the connect clip
	/// plays.
	/// </summary>
	int count;
	
	/// <summary>
	/// Counts frames after a release while w is true; Join runs once it passes 5.
	/// </summary>
	int wait;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
    GameObject hcoin;
    GameObject bulb;
     GameObject rajmudra;
	/// <summary>
	/// Scene index read in Start and used in the analytics event name.
	/// </summary>
	int lno;
    int coin;
	
	/// <summary>
	/// Looks up scene objects by name, so each named object must exist for the later member
	/// accesses to work. It then resets all group and piece flags, hides the four end particle
	/// emitters, turns the light animator off and re-enables touch handling.
	/// </summary>
	void Start ()
	{
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
         bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		ear = bli = tsu = cyc = lan = vol = flo = ava = true;
		Fl5R = FvR = Fa1R = Fc2R = Fc3R = Fa4R = Fn4R = Fs1R = Fi2R = Fc1D = FoD = FuD = Fa3D = FiD = Fz1D = Fa6D = Fh1D = Fu1D = false;
		music = true;
		
		lno = Application.loadedLevel;
		print (lno);
		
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
	
	void Update ()
	{
        // When soldavik_demo.incr_coin is raised, 5 coins are added only on the first completion
        // of this level. With the scene at index 3 and LevelCount 3, coins rise by 5 and
        // LevelCount becomes 4; replaying index 3 later finds 4 > 3 and adds nothing. The flag is
        // cleared either way.
        if (soldavik_demo.incr_coin == true)
        {
             levelno = (Application.loadedLevel+1);
            coin = PlayerPrefs.GetInt("coins");
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel )
            {
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins",coin);
                PlayerPrefs.Save();
			    level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }	
		// w is set by a touch release in an earlier frame, so Join runs on the sixth Update after
		// it. Another release in the meantime does not restart the count.
		if (w)
		{
			wait++;
		}
		
		if (wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}	

		// After completion, timer counts frames. On the 181st frame the LevelComplete animator is
		// switched on and work goes false, which stops further drags.
		if (over)
		{
			timer++;
		}
		
		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
            onhit.isadd = true;
		}
		
		// Two or more touches block dragging, and dragging resumes only after every finger has
		// lifted. A pinch that ends with one finger still down therefore does not turn into a
		// drag.
		int tc = Input.touchCount;
		if (tc == 0)   mov = true;
		if (tc >= 2)   mov = false;
		
		// All groups joined: touches are ignored.
		if (!ava && !flo && !vol && !lan && !cyc && !tsu && !bli && !ear)
		{ 

		}
		
		else
		{
			if (mov && work)
			{
				if (tc == 1)
				{
					Touch touch = Input.GetTouch(0);
				
					if (touch.phase == TouchPhase.Began)
					{
						// The raycast from the main camera picks the collider under the finger. g
						// keeps that hit for the later phases of the same touch and stays null
						// when nothing was hit, so the other phases then do nothing.
						Ray r = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit h;
						
						g = null;
						if(Physics.Raycast(r,out h))
						{
							g = h.collider.gameObject;
							
							// Colliders with these names are never dragged through this branch;
							// "Plane" is handled below by moving its parent.
							if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								// The collider's parent is what moves. i and j are reset so that
								// ObjMove's path recording starts fresh for this drag.
								t = g.transform.parent;
								i = j = -1;
								print (t.name);
								
								// Parents with these names keep their position. Any other parent
								// is treated as a draggable piece and lifted to z = -2 while held.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								
								else
								{
									t.position = new Vector3 (t.position.x, t.position.y, -2f);
									ObjBegan (t);
								}
							}
							
							// Touching "Plane" drags its parent, which ObjMove treats as the board
							// when that parent is named "GameObject".
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								ObjBegan (t);
							
							}
						}
					}
				
					// Moved and Stationary both go through ObjMove, which places t under the
					// finger again. A stationary finger normally yields the same position, so no
					// new path sample is added.
					if (g != null && touch.phase == TouchPhase.Moved)
					{
						if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
								
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
						
						
					}
				
					if (g != null && touch.phase == TouchPhase.Stationary)
					{
						if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
								
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
					}
				
					// On release ObjEnded snaps the piece or board, and w schedules a Join check a
					// few frames later.
					if (g != null && touch.phase == TouchPhase.Ended)
					{
						if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
								
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjEnded (t);
							}
						}	
						if(g.name == "Plane")
						{
							ObjEnded (t);
						}
						
						w = true;
					}
				
					
				}
			}
		}
		
	}
	
	/// <summary>
	/// Stores the start position and the world-space gap between the object and the finger,
	/// measured at the object's own screen depth. The object then keeps that gap instead of jumping
	/// its center to the finger. screenPoint.z is kept for ObjMove.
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
		// The finger point is projected at the depth saved in ObjBegan, and the saved offset is
		// added back.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The board's allowed pan range shrinks as the orthographic size grows, clamped per band.
		// Size 12.5 falls in [12,13), so a target of (4.2, -1) becomes (3, -1). Sizes outside 8 to
		// 15 match no band, and the board stays put. camera here is the camera on this GameObject.
		if (t1.name == "GameObject")
		{
			// At exactly 14.4 this band is skipped and the next one applies; above 14.4 the board
			// is pinned at x = 0, y = 0.
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) 
			{
				if (curPosition.x >  0f ) curPosition.x = 0f ;
				if (curPosition.x <  -0f ) curPosition.x = -0f ;
				if (curPosition.y >  0f ) curPosition.y = 0f ;
				if (curPosition.y < -0f) curPosition.y = -0f ;   
				t1.position = curPosition;
			}  
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f ) 
			{
				if (curPosition.x > 1f ) curPosition.x = 1f ;
				if (curPosition.x < -1f ) curPosition.x = -1f ;
				if (curPosition.y > 1f ) curPosition.y = 1f ;
				if (curPosition.y < -1f ) curPosition.y = -1f ; 
				t1.position = curPosition;
			}   
		
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f ) 
			{
				if (curPosition.x > 2f ) curPosition.x = 2f ; 
				if (curPosition.x < -2f ) curPosition.x = -2f ;
				if (curPosition.y > 2f ) curPosition.y = 2f ;
				if (curPosition.y < -2f ) curPosition.y = -2f ; 
				t1.position = curPosition;
			}   
		 
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f ) 
			{
				if (curPosition.x > 3f ) curPosition.x = 3f ; 
				if (curPosition.x < -3f ) curPosition.x = -3f  ;
				if (curPosition.y > 3f ) curPosition.y = 3f ;
				if (curPosition.y < -3f ) curPosition.y = -3f ; 
				t1.position = curPosition;
			}   
		
			// From size 11 downward the vertical range widens faster than the horizontal one.
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f ) 
			{
				if (curPosition.x > 3f ) curPosition.x = 3f ; 
				if (curPosition.x < -3f ) curPosition.x = -3f  ;
				if (curPosition.y > 4f ) curPosition.y = 4f ;
				if (curPosition.y < -4f ) curPosition.y = -4f ; 
				t1.position = curPosition;
			}   
		
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f ) 
			{
				if (curPosition.x > 4f ) curPosition.x = 4f ; 
				if (curPosition.x < -4f ) curPosition.x = -4f  ;
				if (curPosition.y > 5f ) curPosition.y = 5f ;
				if (curPosition.y < -5f ) curPosition.y = -5f ; 
				t1.position = curPosition;
			}   
			
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f ) 
			{
				if (curPosition.x > 4f ) curPosition.x = 4f ; 
				if (curPosition.x < -4f ) curPosition.x = -4f  ;
				if (curPosition.y > 6f ) curPosition.y = 6f ;
				if (curPosition.y < -6f ) curPosition.y = -6f ; 
				t1.position = curPosition;
			}
			
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f ) 
			{
				if (curPosition.x > 5f ) curPosition.x = 5f ; 
				if (curPosition.x < -5f ) curPosition.x = -5f  ;
				if (curPosition.y > 7f ) curPosition.y = 7f ;
				if (curPosition.y < -7f ) curPosition.y = -7f ; 
				t1.position = curPosition;
			}
		}
			
		else
		{
			// Pieces follow the finger with no clamp. While NewRay.flag is false, each changed
			// position is appended to pos so ObjEnded can retrace it. Once the flag is set,
			// recording stops and j stays at the last sample taken before that.
			t1.position = curPosition ;
			if(!NewRay.flag)
			{
				if (i == -1) 
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
			
				else if (t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
		
			// Match flags are refreshed on every move, so they describe the piece's current spot.
			JoiningFlag ();
		}
		
	}
	
	/// <summary>
	/// Snaps the released object to whole-number x and y. A piece ends at z = -1, and NewRay.doray
	/// is cleared on every path a piece takes through here.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float ClickPos1 = Mathf.Round (t1.position.x );
		float ClickPos2 = Mathf.Round (t1.position.y );
	
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3 (ClickPos1, ClickPos2, t1.position.z);
		}
		
		if (t1.name != "GameObject")
		{
			// When NewRay.flag is set at release, the piece is sent back along its recorded path
			// instead of staying where it was dropped.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3 (Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -2f);
				}
			}
			else
			{
				t1.position = new Vector3 (ClickPos1 , ClickPos2 , -2f);
			}
			
			
			// Steps back two recorded samples from j and falls back to the drag start scanPos when
			// the path runs out. With j = 5 the piece lands on rounded pos[3]; with j = 1 or j = 0
			// it lands on scanPos. With nothing recorded (j = -1) it returns to TempPos, which
			// still holds the start position. NewRay.flag is not changed between the two reads, so
			// the second step always happens here.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}
						
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -1f);
					
					if (NewRay.flag)
					{
						if (j == -1)
						{
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
						}
								
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
			}	
	
			else
			{
				// Without NewRay.flag the rounded position is kept, and only z drops from -2 to
				// -1.
				t1.position = new Vector3 (t1.position.x , t.position.y , -1f);
				NewRay.doray = false;
			}
		}
		
	}
	
	/// <summary>
	/// Refreshes the match flags, then handles each still-open group whose piece flags are all
	/// true. For each piece of such a group, it takes every transform under the piece's H object,
	/// detaches that transform's own children and reparents it to the parent of the matching M
	/// object, so the subtree ends up flat under one parent. Descendants detached early are still
	/// reached later in the same loop, because the array was captured first.
	/// </summary>
	void Join ()
	{
		// Ends up as the target parent of the last group joined in this call; the completion block
		// collects it under mid.
		Transform t5 = plane;
		JoiningFlag ();
		JoiningFlag ();
		 
		Transform [] c ;
		
		// count starts at 0 and w1 is 8, so the connect clip plays for joins 1 to 7. The eighth
		// and last join gets only the success clip below.
		if (ava && (FvR && Fa1R && Fc2R))
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.MvR.parent;
			c = ForJoin48.HvR.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				// The H object itself is skipped by name, so any descendant sharing that name is
				// skipped too.
				if (c1.name != ForJoin48.HvR.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					// Only children with the given tag are made visible. Most pieces use "Run",
					// but some below use "RunD", "RunR", "RunU" or "RunL".
					if (c1.tag == "Run")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Ha1R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.Ha1R.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					if (c2.tag == "Run")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Hc2R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c3 in c)
			{
				if (c3.name != ForJoin48.Hc2R.transform.name)
				{
					c3.DetachChildren ();
					c3.parent = t5;
					if (c3.tag == "Run")
					{
						c3.renderer.enabled = true;
					}
				}
				
			}

			// Clearing the group flag makes later Join calls skip this group and stops JoiningFlag
			// from recomputing its piece flags.
			ava = false;
		}
		
		
		
		
		// flo has a single piece, so it joins as soon as Fl5R is set.
		if (flo && Fl5R)
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.Ml5R.parent;
			c = ForJoin48.Hl5R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.Hl5R.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if (c1.tag == "Run")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			flo = false;
		}
		

		
		
		
		if (vol && Fc3R && Fa4R)
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.Mc3R.parent;
			c = ForJoin48.Hc3R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.Hc3R.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if (c1.tag == "Run")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Ha4R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.Ha4R.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					if (c2.tag == "Run")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			vol = false;
		}
		
		if (lan && (Fn4R && Fs1R && Fi2R))
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.Mn4R.parent;
			c = ForJoin48.Hn4R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.Hn4R.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if (c1.tag == "RunD")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Hs1R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.Hs1R.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					if (c2.tag == "Run")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Hi2R.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c3 in c)
			{
				if (c3.name != ForJoin48.Hi2R.transform.name)
				{
					c3.DetachChildren ();
					c3.parent = t5;
					if (c3.tag == "Run")
					{
						c3.renderer.enabled = true;
					}
				}
				
			}
			
			lan = false;
		}
		
		
		
		
		if (cyc && (Fc1D && FoD))
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.Mc1D.parent;
			c = ForJoin48.Hc1D.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.Hc1D.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if(c1.tag == "RunR")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.HoD.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.HoD.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					if (c2.tag == "RunU")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			cyc = false;
		}
		
		if (tsu && (FuD && Fa3D))
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.MuD.parent;
			c = ForJoin48.HuD.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.HuD.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if (c1.tag == "Run")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Ha3D.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.Ha3D.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					if (c2.tag == "Run")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			tsu = false ;
		}
		
		if (bli && (FiD && Fz1D))
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.MiD.parent;
			c = ForJoin48.HiD.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.HiD.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if (c1.tag == "Run")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Hz1D.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.Hz1D.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					
					if (c2.tag == "RunL")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			bli = false ;
		}
		
		if (ear && (Fa6D && Fh1D && Fu1D))
		{
			count ++;
			if (count < w1)
			{
				audio.clip = connect ;
				audio.Play ();
			}
			t5 = ForJoin48.Ma6D.parent;
			c = ForJoin48.Ha6D.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != ForJoin48.Ha6D.transform.name)
				{
					c1.DetachChildren ();
					c1.parent = t5;
					if (c1.tag == "Run")
					{
						c1.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Hh1D.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c2 in c)
			{
				if (c2.name != ForJoin48.Hh1D.transform.name)
				{
					c2.DetachChildren ();
					c2.parent = t5;
					if (c2.tag == "Run")
					{
						c2.renderer.enabled = true;
					}
				}
				
			}
			
			c = ForJoin48.Hu1D.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c3 in c)
			{
				if (c3.name != ForJoin48.Hu1D.transform.name)
				{
					c3.DetachChildren ();
					c3.parent = t5;
					if (c3.tag == "Run")
					{
						c3.renderer.enabled = true;
					}
				}
				
			}
			
			ear = false;
		}
		
		 

		// Runs once: music is set false inside, so later Join calls with all groups cleared do
		// nothing here.
		if (!ava && !flo && !vol && !lan && !cyc && !tsu && !bli && !ear && music)
		{
			// Disables pinch zoom and BackClick. It hides the back, hcoin, rajmudra and bulb
			// objects and disables the colliders of all but hcoin.
			pinch = GetComponent<PinchZoom>();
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
			audio.Play ();
			
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;

			// Makes t5 and everything under it direct children of mid, skipping anything named
			// like mid. It then centers mid and the plane and sets the zoom to 12.
			c = t5.transform.GetComponentsInChildren<Transform> () as Transform [];
			foreach (Transform c1 in c)
			{
				if (c1.name != mid.name)
				{
					c1.DetachChildren ();
					c1.parent = mid;
				}
			}
			
			mid.position = new Vector3 (0f, 0f, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3 (0f, 0f, plane.position.z);
			
			// Setting over starts the 180-frame delay in Update before the LevelComplete panel
			// opens.
			light.SetBool("on",true);
			over = true;
		
			
			// dowork is raised only on a first completion, using the same LevelCount test as the
			// coin award in Update.
			levelno = (Application.loadedLevel+1);
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel )
            {
                soldavik_demo.dowork = true;
            }
            
            // The event name carries the scene index read in Start, for example "Level 3".
            FlurryManager.logEvent("Level " + lno);
  
            // Finds the current Parse user's row in UserDataTable by user name and overwrites its
            // coin and hint totals with the local PlayerPrefs values.
            var query = ParseObject.GetQuery("UserDataTable")
                .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);

            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs off Unity's main thread. It uses only the PlayerPrefs values
            // read before it and the Parse object.
            query.FirstAsync().ContinueWith(t =>
            {             
                ParseObject go = t.Result;
                go["total_coin_count"] = totalCoins;
                go["total_hint_used_count"] = totalHints;
                go.SaveAsync();
            });
		}
	}
	
	/// <summary>
	/// For each group still open, sets each piece flag only when three checks pass. ForJoin48's D
	/// value for the piece must be below 0.60, H's collider must have the expected name, and the H
	/// collider's x (D pieces) or y (R pieces) must equal the M transform's. Any failed check
	/// clears the flag, so flags follow the current layout rather than latching.
	/// </summary>
	void JoiningFlag ()
	{
		if (cyc)
		{
			if (ForJoin48.Dc1D < 0.60f && ForJoin48.Hc1D.collider.name == "l")
			{
				// Equality is exact, so it succeeds only when both coordinates are identical, for
				// example after ObjEnded has rounded the piece to whole numbers and the target
				// also sits on whole numbers.
				if (ForJoin48.Hc1D.collider.transform.position.x == ForJoin48.Mc1D.position.x)
				{
					Fc1D = true;
				}
				else Fc1D = false;
				
			}
			else Fc1D = false;
		
			if (ForJoin48.DoD < 0.60f && ForJoin48.HoD.collider.name == "n")
			{
				if (ForJoin48.HoD.collider.transform.position.x == ForJoin48.MoD.position.x)
				{
					FoD = true;
				}
				else FoD = false;
			
			}
			else FoD = false;
		
		}
		
		
		
		
		if (tsu)
		{
			if (ForJoin48.DuD < 0.60f && ForJoin48.HuD.collider.name == "n2")
			{
				if (ForJoin48.HuD.collider.transform.position.x == ForJoin48.MuD.position.x)
				{
					FuD = true;
				}
				else FuD = false;
				
			}
			else FuD = false; 
		
			if (ForJoin48.Da3D < 0.60f && ForJoin48.Ha3D.collider.name == "m")
			{
				if (ForJoin48.Ha3D.collider.transform.position.x == ForJoin48.Ma3D.position.x)
				{
					Fa3D = true;
				}
				else Fa3D = false;
			
			}
			else Fa3D = false; 
		
		}

		
		
		
		if (bli)
		{
			if (ForJoin48.DiD < 0.60f && ForJoin48.HiD.collider.name == "z")
			{
				if (ForJoin48.HiD.collider.transform.position.x == ForJoin48.MiD.position.x)
				{
					FiD = true;
				}
				else FiD = false;
				
			}
			else FiD = false;
		
			if (ForJoin48.Dz1D < 0.60f && ForJoin48.Hz1D.collider.name == "a4")
			{
				if (ForJoin48.Hz1D.collider.transform.position.x == ForJoin48.Mz1D.position.x)
				{
					Fz1D = true;
				}
				else Fz1D = false;
			
			}
			else Fz1D = false;
		
		}
		
		
		
		
		if (ear)
		{
			if (ForJoin48.Da6D < 0.60f && ForJoin48.Ha6D.collider.name == "r1")
			{
				if (ForJoin48.Ha6D.collider.transform.position.x == ForJoin48.Ma6D.position.x)
				{
					Fa6D = true;
				}
				else Fa6D = false;
				
			}
			else Fa6D = false;
		
			if (ForJoin48.Dh1D < 0.60f && ForJoin48.Hh1D.collider.name == "q")
			{
				if (ForJoin48.Hh1D.collider.transform.position.x == ForJoin48.Mh1D.position.x)
				{
					Fh1D = true;
				}
				else Fh1D = false;
			
			}
			else Fh1D = false;
			
			if (ForJoin48.Du1D < 0.60f && ForJoin48.Hu1D.collider.name == "a7")
			{
				if (ForJoin48.Hu1D.collider.transform.position.x == ForJoin48.Mu1D.position.x)
				{
					Fu1D = true;
				}
				else Fu1D = false;
			
			}
			else Fu1D = false;
		
		}
		
		
	
		

		
		// R pieces compare y instead of x; otherwise the checks are the same as for the D pieces
		// above.
		if (ava)
		{
			if (ForJoin48.DvR < 0.60f && ForJoin48.HvR.collider.name == "a2")
			{
				if (ForJoin48.HvR.collider.transform.position.y == ForJoin48.MvR.position.y)
				{
					FvR = true;
				}
				else FvR = false;
				
			}
			else FvR = false;
		
			if (ForJoin48.Da1R < 0.60f && ForJoin48.Ha1R.collider.name == "n1")
			{
				if (ForJoin48.Ha1R.collider.transform.position.y == ForJoin48.Ma1R.position.y)
				{
					Fa1R = true;
				}
				else Fa1R = false;
			
			}
			else Fa1R = false;
			
			if (ForJoin48.Dc2R < 0.60f && ForJoin48.Hc2R.collider.name == "h")
			{
				if (ForJoin48.Hc2R.collider.transform.position.y == ForJoin48.Mc2R.position.y)
				{
					Fc2R = true;
				}
				else Fc2R = false;
			
			}
			else Fc2R = false;
				
		}
		
		
		
		
		
		if (flo)
		{
			
			if (ForJoin48.Dl5R < 0.60f && ForJoin48.Hl5R.collider.name == "o")
			{
				if (ForJoin48.Hl5R.collider.transform.position.y == ForJoin48.Ml5R.position.y)
				{
					Fl5R = true;
				}
				else Fl5R = false;
				
			}
			else Fl5R = false;
				
		}

				
		
		
		
		
		if (vol)
		{
			if (ForJoin48.Dc3R < 0.60f && ForJoin48.Hc3R.collider.name == "a4")
			{
				if (ForJoin48.Hc3R.collider.transform.position.y == ForJoin48.Mc3R.position.y)
				{
					Fc3R = true;
				}
				else Fc3R = false;
				
			}
			else Fc3R = false;
		
			if (ForJoin48.Da4R < 0.60f && ForJoin48.Ha4R.collider.name == "n3")
			{
				if (ForJoin48.Ha4R.collider.transform.position.y == ForJoin48.Ma4R.position.y)
				{
					Fa4R = true;
				}
				else Fa4R = false;
			
			}
			else Fa4R = false; 
				
		}

		
		
		
		
		// lan needs all three of its pieces to match before Join attaches any of them.
		if (lan)
		{
			
			if (ForJoin48.Dn4R < 0.60f && ForJoin48.Hn4R.collider.name == "d1")
			{
				if (ForJoin48.Hn4R.collider.transform.position.y == ForJoin48.Mn4R.position.y)
				{
					Fn4R = true;
				}
				else Fn4R = false;
				
			}
			else Fn4R = false;
		
			if (ForJoin48.Ds1R < 0.60f && ForJoin48.Hs1R.collider.name == "l4")
			{
				if (ForJoin48.Hs1R.collider.transform.position.y == ForJoin48.Ms1R.position.y)
				{
					Fs1R = true;
				}
				else Fs1R = false;
			
			}
			else Fs1R = false;
			
			if (ForJoin48.Di2R < 0.60f && ForJoin48.Hi2R.collider.name == "d2")
			{
				if (ForJoin48.Hi2R.collider.transform.position.y == ForJoin48.Mi2R.position.y)
				{
					Fi2R = true;
				}
				else Fi2R = false;
			
			}
			else Fi2R = false;
		
		}
		
	}
}

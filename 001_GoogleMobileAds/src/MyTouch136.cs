/*
 * Runs a single-finger drag-and-drop puzzle. Update reads touches, raycasts when a touch begins,
 * and routes the hit piece or the board through ObjBegan, ObjMove and ObjEnded. Those move the
 * object with the finger, clamp board pans by camera zoom and snap drops to whole units. ObjMove
 * records each new piece position in pos, so ObjEnded can step a piece back along that trail while
 * NewRay.flag is set. On the sixth frame after a touch ends, Join refreshes the per-piece
 * alignment flags through JoiningFlag, using distances and anchors read from ForJoin136, then
 * merges each fully aligned group under one parent and clears its static pending flag. When all
 * six pending flags are clear, Join ends the level: it plays effects, logs an event through
 * FlurryManager and saves totals to Parse, and Update triggers the LevelComplete animator 180
 * frames later.
 */
using UnityEngine;
using Parse;
public class MyTouch136 : MonoBehaviour {
	
	/// <summary>
	/// Pending flags for the six piece groups, all set true in Start. Join clears each one once its
	/// group is merged, and Update stops handling touches when all six are false. They are public
	/// and static, so one value is shared by every instance.
	/// </summary>
	public static bool imp,ina,err,inc,uns,mis;
	/// <summary>
	/// Per-piece alignment results written by JoiningFlag. A group merges only when every flag it
	/// checks is true.
	/// </summary>
	bool FmR,Fo3R,FnR,FcR,Fu2R,Fa2R,FD,Fr1D,Fe1D,Fn1D,Fo2D,Fe2D,Fn2D,Fu2D,Fa1D,Fi4D,Ft2D,FkD;
	/// <summary>
	/// i is the last filled index of pos while a drag is recorded, and j is the index ObjEnded
	/// steps back from. Both are -1 when nothing has been recorded since the touch began.
	/// </summary>
	int i=-1,j=-1;
	/// <summary>
	/// Join plays the connect clip only while count is below this value, so merges 1 through 5 play
	/// it and the sixth, at count 6, does not; the success clip plays at completion instead.
	/// </summary>
	int w1 = 6;
	/// <summary>
	/// Trail of distinct positions a piece takes during one drag. It is refilled from index 0 after
	/// each touch start on a piece, because Update resets i to -1.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// One-shot guard that lets the completion block in Join run only once.
	/// </summary>
	bool music = true;
	bool isdown = false;
	/// <summary>
	/// scanPos is where the dragged transform stood at touch start, and screenPoint is its screen
	/// projection, whose z keeps the drag at the same depth. offset is the world gap between the
	/// object and the finger, and TempPos is the last recorded position.
	/// </summary>
	private Vector3 scanPos,
			offset,
			screenPoint,TempPos;
	Vector3 q,Border;
	float l;
	Transform t;
	bool mov = true;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;

	PinchZoom pinch;
	GameObject g;
	float dist;
	
	/// <summary>
	/// over starts the completion timer. work gates all touch handling and is cleared once the
	/// level-complete animator has been triggered.
	/// </summary>
	public static bool over,work;
	/// <summary>
	/// Frames counted since over was set.
	/// </summary>
	int timer;
	
	UnityEngine.Animator light;
	/// <summary>
	/// Receives every transform of the finished figure so that it can be placed at the origin as
	/// one unit.
	/// </summary>
	public Transform mid;
	
	/// <summary>
	/// Index of the next scene, written whenever progress is saved.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// Number of groups merged so far; it is compared with w1.
	/// </summary>
	int count=0;

	
	/// <summary>
	/// Frame countdown started when a touch ends; Join runs once it passes 5.
	/// </summary>
	int wait=0;
	bool w = false;
	
	/// <summary>
	/// connect plays for each merge below the w1 limit, and success plays once at completion.
	/// </summary>
	public AudioClip connect;
	public AudioClip success;
	
	/// <summary>
	/// HUD objects that are hidden, and in most cases made unclickable, when the level completes.
	/// </summary>
	GameObject back,hcoin,bulb,rajmudra;
	
	/// <summary>
	/// lno holds the scene index used for the analytics event; coin is a working copy of the saved
	/// coin total.
	/// </summary>
	int lno,coin;
	// Use this for initialization
	void Start () {
	
		// Caches scene objects by name, and each Find expects the named object to exist. The four
		// end-of-level emitters start hidden and are switched on only by Join.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
	
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// All six groups start pending and every per-piece flag starts false, so nothing can merge
		// until JoiningFlag sees alignment.
		mis= uns=inc=err=ina=imp = true;
		FmR=Fo3R=FnR=FcR=Fu2R=Fa2R=FD=Fr1D=Fe1D=Fn1D=Fo2D=Fe2D=Fn2D=Fu2D=Fa1D=Fi4D=Ft2D=FkD=false;
		
		music = true;
		
		lno = Application.loadedLevel;
		
		print(lno);
		
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		
		// Resets shared state. Static fields keep their values across scene loads, so over and
		// work would otherwise carry over from a previous level.
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	
	#region For Mobile
	// Update is called once per frame
	void Update () {
		

		// Coin reward path, triggered when another script raises soldavik_demo.incr_coin. Coins
		// are added only if the saved LevelCount does not exceed the current scene index. With
		// scene 3 and LevelCount 3, the player gains 5 coins and LevelCount becomes 4; replaying
		// scene 3 later finds 4 > 3 and adds nothing.
		if(soldavik_demo.incr_coin == true)
		{
			levelno = Application.loadedLevel+1;
			
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
			  {
				coin +=5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			
			 }
			
			// Lowered even when no coins were granted, so each request is handled once.
			soldavik_demo.incr_coin = false;
		}

		
		// A touch end sets w. The counter then rises once per Update, Join fires on the sixth
		// Update after the release when wait reaches 6, and the countdown resets.
		if(w == true)
		{
			wait++;
		}
		if(wait > 5)
		{
			Join ();
			wait = 0;
			w = false;
		}

		
		// After Join marks the level over, 180 frames must pass. On the next frame touch handling
		// stops, the LevelComplete animator is switched on and onhit.isadd is raised.
		if(over == true)
		{
			timer++;
		}
		
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		// A second finger disables dragging for the rest of that gesture. mov returns to true only
		// when every finger is lifted, so going from two fingers back to one does not start a
		// drag.
		int touchCount = Input.touchCount;
		
		if(touchCount == 0)
		{
			mov = true;
		}
		
		if(touchCount >= 2)
		{
			mov = false;
		}
		
		// Once all six groups are merged, no further touch input is processed.
		if((!imp) && (!ina) && (!err) && (!inc) && (!uns) && (!mis))
		{
			return;
		}
		
		if((mov == true) && (work == true))
		{
			// Only single-finger input drives dragging. g is kept between frames, so the Moved,
			// Stationary and Ended phases act on the object hit at Began. It is set to null before
			// the raycast, so a touch that starts on nothing is ignored.
			if(touchCount == 1 )
			{
				Touch touch = Input.GetTouch (0);
				
				if(touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast(ray, out hit))
					{
						g = hit.collider.gameObject;
						
						// Board edges, the plane and menu buttons are excluded here. For any other
						// hit, the collider's parent is what gets dragged.
						if((g.name != "Plane")&&(g.name != "L")&&(g.name != "B")&&(g.name != "U")&&(g.name != "R")&&(g.name != "levels")&&(g.name != "next")&&(g.name != "replay")&&(g.name != "play"))
						{
							t = g.transform.parent;
							
							// Starts a fresh trail for this drag.
							i = j = -1;
							print(t.name);
							// Interface parents are left where they are, since the assignment
							// keeps the same position. Anything else is a puzzle piece and is
							// lifted to z -2 while held.
							if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera")||(t.name == "Question")||(t.name == "Coins")||(t.name == "Hint")||(t.name == "ref")||(t.name == "loading"))
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2.0f);
								ObjBegan(t);
							}
							
						}
						
						// Touching the plane pans its parent, and ObjMove clamps that pan by zoom
						// level.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				// Moved and Stationary both call ObjMove, so a still finger keeps re-applying the
				// position and re-running the join checks.
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					if((g.name != "Plane")&&(g.name != "L")&&(g.name != "B")&&(g.name != "U")&&(g.name != "R")&&(g.name != "levels")&&(g.name != "next")&&(g.name != "replay")&&(g.name != "play"))
					{
						if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera")||(t.name == "Question")||(t.name == "Coins")||(t.name == "Hint")||(t.name == "ref")||(t.name == "loading"))
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
						
					}
					
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
					
				}
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					if((g.name != "Plane")&&(g.name != "L")&&(g.name != "B")&&(g.name != "U")&&(g.name != "R")&&(g.name != "levels")&&(g.name != "next")&&(g.name != "replay")&&(g.name != "play"))
					{
						if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera")||(t.name == "Question")||(t.name == "Coins")||(t.name == "Hint")||(t.name == "ref")||(t.name == "loading"))
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
						
					}
					
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				// On release the piece or board is placed by ObjEnded. w then starts the countdown
				// to Join for any hit object, including interface ones.
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if((g.name != "Plane")&&(g.name != "L")&&(g.name != "B")&&(g.name != "U")&&(g.name != "R")&&(g.name != "levels")&&(g.name != "next")&&(g.name != "replay")&&(g.name != "play"))
					{
						if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera")||(t.name == "Question")||(t.name == "Coins")||(t.name == "Hint")||(t.name == "ref")||(t.name == "loading"))
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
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
	/// <summary>
	/// Records the drag start. The object's screen depth is kept in screenPoint.z so that later
	/// finger positions convert back to world points at the same depth. offset keeps the grab point
	/// under the finger: an object at x 2 touched at world x 2.5 gets offset x -0.5, so it does not
	/// jump to centre under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
		
		if(t1.name != "GameObject")
		{
		
		}
	}
	
	/// <summary>
	/// Moves the dragged transform to the finger position plus offset. The board, named GameObject,
	/// is clamped per axis by this object's camera size. A piece moves freely while its trail is
	/// recorded and the join flags are refreshed.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,
                Input.GetTouch(0).position.y,
                screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		
		
		if(t1.name == "GameObject")
		{
			// A larger orthographic size shows more of the board, so the allowed pan shrinks.
			// Above 14.4 and up to 15 the board is pinned at the origin, and each lower band
			// widens the limits. Sizes outside 8 to 15 match no band, so the board does not move.
			if((camera.orthographicSize > 14.4f)&&(camera.orthographicSize <= 15.0f))
			{
				if(curPosition.x > 0)
				{
					curPosition.x = 0;
				}
				if(curPosition.x < -0)
				{
					curPosition.x = -0;
				}
				if(curPosition.y > 0)
				{
					curPosition.y = 0;
				}
				if(curPosition.y < -0)
				{
					curPosition.y = -0;
				}
				
				t1.position = curPosition;
			}
			
			if((camera.orthographicSize >= 14.0f)&&(camera.orthographicSize <= 14.4f))
			{
				if(curPosition.x > 1)
				{
					curPosition.x = 1;
				}
				if(curPosition.x < -1)
				{
					curPosition.x = -1;
				}
				if(curPosition.y > 1)
				{
					curPosition.y = 1;
				}
				if(curPosition.y < -1)
				{
					curPosition.y = -1;
				}
				
				t1.position = curPosition;
			}
			
			if((camera.orthographicSize >= 13.0f)&&(camera.orthographicSize < 14.0f))
			{
				if(curPosition.x > 2)
				{
					curPosition.x = 2;
				}
				if(curPosition.x < -2)
				{
					curPosition.x = -2;
				}
				if(curPosition.y > 2)
				{
					curPosition.y = 2;
				}
				if(curPosition.y < -2)
				{
					curPosition.y = -2;
				}
				
				t1.position = curPosition;
			}
			
			// Example: at size 12.5, a drag to (5, -1) is clamped to (3, -1).
			if((camera.orthographicSize >= 12.0f)&&(camera.orthographicSize < 13.0f))
			{
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				if(curPosition.y < -3)
				{
					curPosition.y = -3;
				}
				
				t1.position = curPosition;
			}
			
			// From this band down, the y limit grows faster than the x limit. For example, size
			// 10.5 allows x within plus or minus 4 and y within plus or minus 5.
			if((camera.orthographicSize >= 11.0f)&&(camera.orthographicSize < 12.0f))
			{
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				if(curPosition.y < -4)
				{
					curPosition.y = -4;
				}
				
				t1.position = curPosition;
			}
			
			if((camera.orthographicSize >= 10.0f)&&(camera.orthographicSize < 11.0f))
			{
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				if(curPosition.y < -5)
				{
					curPosition.y = -5;
				}
				
				t1.position = curPosition;
			}
			
			if((camera.orthographicSize >= 9.0f)&&(camera.orthographicSize < 10.0f))
			{
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				if(curPosition.y < -6)
				{
					curPosition.y = -6;
				}
				
				t1.position = curPosition;
			}
			
			if((camera.orthographicSize >= 8.0f)&&(camera.orthographicSize < 9.0f))
			{
				if(curPosition.x > 5)
				{
					curPosition.x = 5;
				}
				if(curPosition.x < -5)
				{
					curPosition.x = -5;
				}
				if(curPosition.y > 7)
				{
					curPosition.y = 7;
				}
				if(curPosition.y < -7)
				{
					curPosition.y = -7;
				}
				
				t1.position = curPosition;
			}
		}	
		else
		{
			t1.position = curPosition;
			

			// While NewRay.flag is false, each position that differs from the last recorded one is
			// appended to pos, and j follows i. Once the flag is true, recording stops, so j
			// points at the last position reached while the flag was false. Example: moving
			// through (1,0), (1,0), (2,0) stores two entries and leaves i and j at 1.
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
					if(t1.position != TempPos)
					{
						i++;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
				}
				
				j = i;
			}
			
			// Refreshes the alignment flags on every move so they match the piece's current spot.
			JoiningFlag();
		}
		
       
	}
	
	/// <summary>
	/// Places a released transform. The board snaps to whole units. A piece snaps to whole units
	/// when NewRay.flag is false; when the flag is true, the piece is moved back along its recorded
	/// trail. On every path a piece ends at z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x,y;
		
		x = Mathf.Round(t1.position.x);
		y = Mathf.Round(t1.position.y);
		
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(x,y,t1.position.z);
		}
		
		
		
		if(t1.name != "GameObject")
		{
			// First placement at z -2. The block below sets the final position: with the flag true
			// it overrides this placement, and with the flag false it keeps these snapped x and y
			// and only changes z.
			if(NewRay.flag == true)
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
				t1.position = new Vector3(x,y,-2);
			}
			

			// With the flag true, the piece steps back up to two entries from j, one step at a
			// time. With j = 4 it lands on rounded pos[2]. With j = 1 it runs out and returns to
			// scanPos, its position at touch start. doray is cleared on every path.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					
	            	// With no trail, the piece returns to TempPos, which still holds the
	            	// touch-start position from ObjBegan.
	            	t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					j--;
					
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag == true)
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
				// t is the field set in Update and is the same transform passed in as t1, so this
				// keeps the snapped x and y and settles the piece at z -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
		
	}
#endregion
	/// <summary>
	/// Merges every group whose per-piece flags are all true. Each merge reparents the transforms
	/// under each of the group's H pieces to the parent of its M anchor and reveals renderers with
	/// the expected tag. It also counts the merge and clears the group's pending flag, so the group
	/// merges only once.
	/// </summary>
	void Join()
	{
		// Starts as the board. Each merge replaces it with the anchor parent, and the completion
		// block gathers everything under its last value.
		Transform p;
		
		p	= plane;
		
		// Flags are refreshed before the checks so they reflect the positions ObjEnded has just
		// set.
		JoiningFlag();
		JoiningFlag();

		if((imp == true)&&(FmR == true)&&(Fo3R == true))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin136.MmR.parent;
			
			Transform[] a;
			// GetComponentsInChildren also returns the H transform itself, which the name check
			// skips. Each descendant first detaches its own children and is then reparented to p.
			// The detached children come later in the same array and are reparented too, so every
			// active transform in the subtree ends up directly under p.
			a = ForJoin136.HmR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.HmR.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					// Only children with this tag are made visible. The first loop of some groups
					// uses RunR, RunD or RunU instead.
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Ho3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Ho3R.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			imp = false;
		}
		
		if((ina == true)&&(FnR == true)&&(FcR == true)&&(Fu2R == true)&&(Fa2R == true))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin136.MnR.parent;
			
			Transform[] a;
			a = ForJoin136.HnR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.HnR.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "RunR")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.HcR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.HcR.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Hu2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Hu2R.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Ha2R.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			ina = false;
		}
		
		if((err == true)&&(Fr1D == true)&&(Fe1D == true))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin136.Mr1D.parent;
			
			Transform[] a;
			a = ForJoin136.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Hr1D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.He1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.He1D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			err = false;
		}
		
		if((inc == true)&&(Fn1D == true)&&(Fo2D == true)&&(Fe2D == true))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin136.Mn1D.parent;
			
			Transform[] a;
			a = ForJoin136.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Hn1D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Ho2D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.He2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.He2D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			inc = false;
		}
		
		if((uns == true)&&(Fn2D == true)&&(Fu2D == true)&&(Fa1D == true))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin136.Mn2D.parent;
			
			Transform[] a;
			a = ForJoin136.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Hn2D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "RunD")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Hu2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Hu2D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Ha1D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			uns = false;
		}
		
		if((mis == true)&&(Fi4D == true)&&(Ft2D == true)&&(FkD == true))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin136.Mi4D.parent;
			
			Transform[] a;
			a = ForJoin136.Hi4D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Hi4D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "RunU")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.Ht2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.Ht2D.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			a = ForJoin136.HkD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != ForJoin136.HkD.transform.name)
				{
					child.DetachChildren();
					child.parent = p;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			mis = false;
		}
		
		// Completion requires all six groups merged; music guards it so it runs once.
		if((imp == false)&&(ina == false)&&(err == false)&&(inc == false)&&(uns == false)&&(mis == false)&&(music == true))
		{
			// Pinch zoom and BackClick are disabled, and the HUD objects found in Start are
			// hidden, most also losing their colliders.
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
			
			audio.clip = success;
			audio.Play();

			// this.p is the emitter field; the bare p used below is the local transform from the
			// merges.
			this.p.enabled = true;
			this.p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			Transform[] a;
			// Every active transform under p except those named like mid is moved under mid. Then
			// mid and the board are placed at the origin and the camera is reset to size 12, so
			// the finished figure sits at the centre.
			a = p.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in a)
			{
				if(child.name != mid.name)
				{
					child.DetachChildren();
					child.parent = mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12.0f;
			plane.position = new Vector3(0,0,plane.position.z);
			
			light.SetBool("on",true);
			over = true;//enable Complete Level box
			
			levelno = Application.loadedLevel + 1;
			
			// Only a first clear of this scene, where the saved LevelCount is not beyond the
			// current index, raises soldavik_demo.dowork.
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
			  {
				soldavik_demo.dowork = true;
			 }
						
			FlurryManager.logEvent("Level "+ lno);

			// Looks up the current Parse user's row in UserDataTable. The coin and hint totals are
			// read from PlayerPrefs before the query starts, so the continuation only writes those
			// captured ints. Inside the lambda, t is the query task, not the t field.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
	
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => 
			{
				ParseObject user_data = t.Result;
				
				user_data["total_coin_count"] = totalCoins;
				
				user_data["total_hint_used_count"] = totalHints;
				
				user_data.SaveAsync();	
			});
	
		}
	}
	
	/// <summary>
	/// Recomputes the per-piece flags only for groups still pending; merged groups keep their last
	/// values. A flag is true only when all three hold: ForJoin136 reports a distance under 0.6,
	/// the H piece's collider has the expected name, and that collider's x (flags ending in D) or y
	/// (flags ending in R) exactly equals the matching M anchor. Example: distance 0.4, collider o
	/// at x 3 and Mr1D at x 3 sets Fr1D; an x of 3.0001 clears it.
	/// </summary>
	void JoiningFlag()
	{
		// Each flag depends only on ForJoin136 values and positions, never on another flag, so the
		// order of these groups does not change the result.
		if(err == true)
		{
			if((ForJoin136.Dr1D < 0.6f)&&(ForJoin136.Hr1D.collider.name == "o"))//1
			{
			
				if(ForJoin136.Hr1D.collider.transform.position.x == ForJoin136.Mr1D.position.x)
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
			
			if((ForJoin136.De1D < 0.6f)&&(ForJoin136.He1D.collider.name == "o1"))//1
			{
			
				if(ForJoin136.He1D.collider.transform.position.x == ForJoin136.Me1D.position.x)
				{
					Fe1D = true;
				}
				else
				{
					Fe1D = false;
				}
			}
			else
			{
				Fe1D = false;
			}
		}
		
		if(inc == true)
		{
			if((ForJoin136.Dn1D < 0.6f)&&(ForJoin136.Hn1D.collider.name == "c"))//2
			{
			
				if(ForJoin136.Hn1D.collider.transform.position.x == ForJoin136.Mn1D.position.x)
				{
					Fn1D = true;
				}
				else
				{
					Fn1D = false;
				}
			}
			else
			{
				Fn1D = false;
			}
			
			if((ForJoin136.Do2D < 0.6f)&&(ForJoin136.Ho2D.collider.name == "r2"))//2
			{
			
				if(ForJoin136.Ho2D.collider.transform.position.x == ForJoin136.Mo2D.position.x)
				{
					Fo2D = true;
				}
				else
				{
					Fo2D = false;
				}
			}
			else
			{
				Fo2D = false;
			}
			
			if((ForJoin136.De2D < 0.6f)&&(ForJoin136.He2D.collider.name == "c1"))//2
			{
			
				if(ForJoin136.He2D.collider.transform.position.x == ForJoin136.Me2D.position.x)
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
		}
		
		if(uns == true)
		{
			if((ForJoin136.Dn2D < 0.6f)&&(ForJoin136.Hn2D.collider.name == "s1"))//3
			{
			
				if(ForJoin136.Hn2D.collider.transform.position.x == ForJoin136.Mn2D.position.x)
				{
					Fn2D = true;
				}
				else
				{
					Fn2D = false;
				}
			}
			else
			{
				Fn2D = false;
			}
			
			if((ForJoin136.Du2D < 0.6f)&&(ForJoin136.Hu2D.collider.name == "i2"))//3
			{
			
				if(ForJoin136.Hu2D.collider.transform.position.x == ForJoin136.Mu2D.position.x)
				{
					Fu2D = true;
				}
				else
				{
					Fu2D = false;
				}
			}
			else
			{
				Fu2D = false;
			}
			
			if((ForJoin136.Da1D < 0.6f)&&(ForJoin136.Ha1D.collider.name == "b"))//3
			{
			
				if(ForJoin136.Ha1D.collider.transform.position.x == ForJoin136.Ma1D.position.x)
				{
					Fa1D = true;
				}
				else
				{
					Fa1D = false;
				}
			}
			else
			{
				Fa1D = false;
			}
		}
		
		if(mis == true)
		{
			if((ForJoin136.Di4D < 0.6f)&&(ForJoin136.Hi4D.collider.name == "s2"))//4
			{
			
				if(ForJoin136.Hi4D.collider.transform.position.x == ForJoin136.Mi4D.position.x)
				{
					Fi4D = true;
				}
				else
				{
					Fi4D = false;
				}
			}
			else
			{
				Fi4D = false;
			}
			
			if((ForJoin136.Dt2D < 0.6f)&&(ForJoin136.Ht2D.collider.name == "a3"))//4
			{
			
				if(ForJoin136.Ht2D.collider.transform.position.x == ForJoin136.Mt2D.position.x)
				{
					Ft2D = true;
				}
				else
				{
					Ft2D = false;
				}
			}
			else
			{
				Ft2D = false;
			}
			
			if((ForJoin136.DkD < 0.6f)&&(ForJoin136.HkD.collider.name == "e5"))//4
			{
			
				if(ForJoin136.HkD.collider.transform.position.x == ForJoin136.MkD.position.x)
				{
					FkD = true;
				}
				else
				{
					FkD = false;
				}
			}
			else
			{
				FkD = false;
			}
		}
			
			
			
		// The two groups below compare y instead of x.
		if(imp == true)
		{
			if((ForJoin136.DmR < 0.6f)&&(ForJoin136.HmR.collider.name == "p"))//1
			{
			
				if(ForJoin136.HmR.collider.transform.position.y == ForJoin136.MmR.position.y)
				{
					FmR = true;
				}
				else
				{
					FmR = false;
				}
			}
			else
			{
				FmR = false;
			}
			
			if((ForJoin136.Do3R < 0.6f)&&(ForJoin136.Ho3R.collider.name == "p1"))//1
			{
			
				if(ForJoin136.Ho3R.collider.transform.position.y == ForJoin136.Mo3R.position.y)
				{
					Fo3R = true;
				}
				else
				{
					Fo3R = false;
				}
			}
			else
			{
				Fo3R = false;
			}
		}
		
		if(ina == true)
		{
			if((ForJoin136.DnR < 0.6f)&&(ForJoin136.HnR.collider.name == "a"))//2
			{
			
				if(ForJoin136.HnR.collider.transform.position.y == ForJoin136.MnR.position.y)
				{
					FnR = true;
				}
				else
				{
					FnR = false;
				}
			}
			else
			{
				FnR = false;
			}
			
			if((ForJoin136.DcR < 0.6f)&&(ForJoin136.HcR.collider.name == "c2"))//2
			{
			
				if(ForJoin136.HcR.collider.transform.position.y == ForJoin136.McR.position.y)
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
			
			if((ForJoin136.Du2R < 0.6f)&&(ForJoin136.Hu2R.collider.name == "r4"))//2
			{
			
				if(ForJoin136.Hu2R.collider.transform.position.y == ForJoin136.Mu2R.position.y)
				{
					Fu2R = true;	
				}
				else
				{
					Fu2R = false;
				}
			}
			else
			{
				Fu2R = false;
			}
			
			if((ForJoin136.Da2R < 0.6f)&&(ForJoin136.Ha2R.collider.name == "t2"))//2
			{
			
				if(ForJoin136.Ha2R.collider.transform.position.y == ForJoin136.Ma2R.position.y)
				{
					Fa2R = true;
				}
				else
				{
					Fa2R = false;
				}
			}
			else
			{
				Fa2R = false;
			}
		}
	}
}

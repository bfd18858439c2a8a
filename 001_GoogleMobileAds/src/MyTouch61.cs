/*
 * Runs one drag-and-join puzzle level from single-finger touch input. A touch that begins on a
 * piece's collider picks that collider's parent, drags it with a fixed finger offset, and on
 * release snaps it to whole units; dragging the transform named "GameObject" instead pans it
 * within bounds set by the camera's orthographic size. Six frames after a touch ends, Join
 * refreshes per-piece flags from ForJoin61's static distances and transforms, and moves the
 * children of each completed group under a shared parent. Once all seven static group flags are
 * false, it shows the success state, logs to Flurry and updates the user's Parse record. After
 * that, Update waits 180 frames, then blocks input and raises the level-complete animator.
 */
using UnityEngine;
using Parse;

public class MyTouch61 : MonoBehaviour {
	/// <summary>
	/// One flag per group that is still unjoined. Start sets all seven true, and Join clears each
	/// one when its pieces connect. Update reads touches only while any flag is true, and the
	/// completion block runs once all of them are false.
	/// </summary>
	public static bool dis;
	public static bool uni;
	public static bool disp;
	public static bool amp;
	public static bool osc;
	public static bool sca;
	public static bool vec;
	
	/// <summary>
	/// Per-piece readiness, rewritten by JoiningFlag on each call. Join only joins a group when
	/// every flag belonging to it is true.
	/// </summary>
	bool FtR, FnR, Fi2R, Fo2R, Fi3R, FpR, Fc5R, Fe4R, Fm3R, Fl4R, Ft3R, Fc3D, Fl2D, Fa5D, FcD, FlD, Fc4D;
	
	/// <summary>
	/// Index into pos of the drag step ObjEnded will fall back to. It is -1 when nothing is
	/// recorded, and ObjEnded may walk it backwards.
	/// </summary>
	int j;		//counter 4 check
	/// <summary>
	/// Loaded level index plus one, stored as the new "LevelCount" when a level is completed for
	/// the first time.
	/// </summary>
	public static int levelno;
	
	/// <summary>
	/// i is the last written slot of pos, with -1 meaning empty. The connect sound plays only while
	/// count &lt; w1, so with w1 = 7 the seventh join (count 7) plays only the success clip.
	/// </summary>
	int i = -1, w1 = 7;	//counter	//w1 should equal to # of joins
	/// <summary>
	/// Drag history. While NewRay.flag is false, ObjMove appends a slot for each frame in which the
	/// piece's position changed.
	/// </summary>
	Vector3[] pos = new Vector3[5000];	//temporary position storage
	
	/// <summary>
	/// Stays true until the completion block runs, then is cleared so that block runs only once.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// Piece position when the touch began, used by ObjEnded as the final fallback when the history
	/// runs out.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World offset between the piece and the finger, kept so the piece does not jump to the
	/// finger's point.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Only its z (screen depth) is reused when converting later touch positions back to world
	/// space.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Last recorded drag position, also restored by ObjEnded when no history exists.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	
	
	Transform t;
	/// <summary>
	/// Cleared as soon as two or more touches are seen, and set again only when no finger remains.
	/// A second finger therefore blocks dragging until every finger lifts.
	/// </summary>
	bool mov;
	
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	
	Transform level;
	Transform plane;
	
	PinchZoom pinch;
	
	GameObject g;
	float dist;
	
	/// <summary>
	/// over starts the frame timer after completion. work is set false when that timer expires,
	/// which stops all drag handling.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	/// <summary>
	/// Receives every transform gathered from the last joined group when the level completes.
	/// </summary>
	public Transform mid;
	
	/// <summary>
	/// count is the number of groups joined so far. wait counts frames after a touch ends, and w
	/// arms that count.
	/// </summary>
	int count = 0;
	int wait = 0;
	bool w = false;
	public AudioClip connect, success;
	
	GameObject back, hcoin, bulb, rajmudra;
	
	/// <summary>
	/// Loaded level index, sent as part of the Flurry event name.
	/// </summary>
	int lno;
	int coin;

	// Use this for initialization
	void Start () {
		// Each named object must exist in the scene. GameObject.Find returns null otherwise, and
		// the later member access on that null throws.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Every group starts unjoined and every piece flag starts not ready.
		vec = sca = osc = amp = disp = uni = dis = true;
		FtR = FnR = Fi2R = Fo2R = Fi3R = FpR = Fc5R = Fe4R = Fm3R = Fl4R = Ft3R = Fc3D = Fl2D = Fa5D = FcD = FlD = Fc4D = false;
		//music initialised	
		music = true;
		
		lno = Application.loadedLevel;
		print(lno);
		
		// Particle effects stay hidden and inactive until the completion block turns them on.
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
		// Light off, no completion pending and input enabled, so dragging can begin.
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame	
	void Update ()
	{
		// Coins are only added when "LevelCount" is not past this level. For example, on level 4
		// with "LevelCount" 4, coins rise by 5 and "LevelCount" becomes 5; replaying level 4 then
		// finds 5 > 4 and adds nothing. The trigger flag is cleared either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{coin += 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// w is set in the frame a touch ends. wait reaches 6 on the sixth following frame, which
		// makes wait > 5 true, so Join runs then and the counter is rearmed.
		if(w)
		{
			wait++;
		}
		if(wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}
		
		// After completion sets over, timer passes 180 on the 181st frame. That disables input,
		// plays the LevelComplete animator and sets onhit.isadd.
		if(over)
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
		
		int n = Input.touchCount;
		
		// Zero touches re-enables dragging after a multi-finger gesture.
		if( n == 0)
		{
			mov =true;
		}
		
		if( n >= 2 )
		{
			mov = false;
		}
		
		// Touches are ignored once every group is joined.
		if(dis || uni || disp || amp || osc || sca || vec )
		{
			
			if (n == 1 && work && mov)
			{
				
				Touch touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					
					// g is cleared first, so a touch that began on nothing is ignored in its later
					// phases.
					g = null;
					if (Physics.Raycast(ray, out hit))
					{
						
						g = hit.collider.gameObject;
						
						// Colliders with these names are not draggable pieces. For any other
						// collider, its parent transform is what moves.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent;
							
							// A new drag starts with empty history, so ObjEnded cannot fall back
							// to an earlier drag's positions.
							i = j = -1;
							
							print (t.name);
							
							// Parents with these names are left where they are and never passed to
							// the drag methods.
							if(t.name == "Pause" ||
							   t.name == "LevelComplete"||
							   t.name == "Camera"||
							   t.name == "Question" ||
							   t.name == "Coins" ||
							   t.name == "Hint" ||
							   t.name == "ref" ||
							   t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								// z = -2 lifts the dragged piece in front while it moves; ObjEnded
								// drops it back to z = -1.
								t.position = new Vector3(t.position.x,t.position.y,-2.0f);
								ObjBegan(t);
							}
						}
						
						// A touch on "Plane" drags that collider's parent. ObjMove applies bounds
						// only when that parent is named "GameObject".
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" ||
						   t.name == "LevelComplete"||
						   t.name == "Camera"||
						   t.name == "Question" ||
						   t.name == "Coins" ||
						   t.name == "Hint" ||
						   t.name == "ref" ||
						   t.name == "loading")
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
				// Stationary frames also call ObjMove, but the history only grows when the
				// position actually changed.
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" ||
						   t.name == "LevelComplete"||
						   t.name == "Camera"||
						   t.name == "Question" ||
						   t.name == "Coins" ||
						   t.name == "Hint" ||
						   t.name == "ref" ||
						   t.name == "loading")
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
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" ||
						   t.name == "LevelComplete"||
						   t.name == "Camera"||
						   t.name == "Question" ||
						   t.name == "Coins" ||
						   t.name == "Hint" ||
						   t.name == "ref" ||
						   t.name == "loading")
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
					
					// Arms the delayed Join for any touch that began on some collider, buttons
					// included.
					w = true;
				}
			}
		}
	} //end of update
	
	/// <summary>
	/// Stores the start position and its screen depth, and takes the offset from the finger's world
	/// point. For example, a piece at (3,2) with the finger at world (2.5,2.2) gives offset
	/// (0.5,-0.2); moving the finger to (4.5,2.2) then places the piece at (5,2).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Converts the current touch to world space at the stored depth and adds the offset.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 currentScreenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);	
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenSpace) + offset;
		
		// Clamps the board to a box that widens as orthographic size shrinks. A size of 12.5 falls
		// in [12,13), giving ±3 on both axes; a size of 10.5 gives x ±4 and y ±5. Sizes above 14.4
		// up to 15 pin the board at the origin. A size outside 8 to 15 matches no band, so the
		// board does not move.
		if(t1.name == "GameObject")
		{
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
			{
				if(currentPosition.x > 0)
				{currentPosition.x = 0;}
				if(currentPosition.x < -0)
				{currentPosition.x = -0;}
				if(currentPosition.y > 0)
				{currentPosition.y = 0;}
				if(currentPosition.y < -0)
				{currentPosition.y = -0;}
				
				t1.position = currentPosition;
			}
			
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(currentPosition.x > 1)
				{currentPosition.x = 1;}
				if(currentPosition.x < -1)
				{currentPosition.x = -1;}
				if(currentPosition.y > 1)
				{currentPosition.y = 1;}
				if(currentPosition.y < -1)
				{currentPosition.y = -1;}
				
				t1.position = currentPosition;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(currentPosition.x > 2)
				{currentPosition.x = 2;}
				if(currentPosition.x < -2)
				{currentPosition.x = -2;}
				if(currentPosition.y > 2)
				{currentPosition.y = 2;}
				if(currentPosition.y < -2)
				{currentPosition.y = -2;}
				
				t1.position = currentPosition;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(currentPosition.x > 3)
				{currentPosition.x = 3;}
				if(currentPosition.x < -3)
				{currentPosition.x = -3;}
				if(currentPosition.y > 3)
				{currentPosition.y = 3;}
				if(currentPosition.y < -3)
				{currentPosition.y = -3;}
				
				t1.position = currentPosition;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(currentPosition.x > 3)
				{currentPosition.x = 3;}
				if(currentPosition.x < -3)
				{currentPosition.x = -3;}
				if(currentPosition.y > 4)
				{currentPosition.y = 4;}
				if(currentPosition.y < -4)
				{currentPosition.y = -4;}
				
				t1.position = currentPosition;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(currentPosition.x > 4)
				{currentPosition.x = 4;}
				if(currentPosition.x < -4)
				{currentPosition.x = -4;}
				if(currentPosition.y > 5)
				{currentPosition.y = 5;}
				if(currentPosition.y < -5)
				{currentPosition.y = -5;}
				
				t1.position = currentPosition;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(currentPosition.x > 4)
				{currentPosition.x = 4;}
				if(currentPosition.x < -4)
				{currentPosition.x = -4;}
				if(currentPosition.y > 6)
				{currentPosition.y = 6;}
				if(currentPosition.y < -6)
				{currentPosition.y = -6;}
				
				t1.position = currentPosition;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(currentPosition.x > 5)
				{currentPosition.x = 5;}
				if(currentPosition.x < -5)
				{currentPosition.x = -5;}
				if(currentPosition.y > 7)
				{currentPosition.y = 7;}
				if(currentPosition.y < -7)
				{currentPosition.y = -7;}
				
				t1.position = currentPosition;
			}

		}
		else
		{
			// Pieces follow the finger without bounds.
			t1.position = currentPosition;
			
			// History is recorded only while NewRay.flag is false. The first frame writes slot 0,
			// and later frames write only when the position differs from the last recorded one. j
			// tracks i, so ObjEnded starts from the newest entry.
			if(!NewRay.flag)
			{
				if(i == -1)
				{
					i = i + 1;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				
				else if(t1.position != TempPos)
				{
					i = i + 1;
					TempPos = t1.position;
					
					pos[i] = TempPos;
				}
				j = i;
			}
			
			// Refreshes the piece flags on each drag frame, not only in Join.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		
		float m = Mathf.Round(t1.position.y);
		
		// The board snaps to whole units and keeps its depth.
		if(t1.name == "GameObject"){
			t1.position = new Vector3(x,m,t1.position.z);
		}
		
		if(t1.name != "GameObject")
		{
			// When NewRay.flag is set, the piece returns to its last recorded position (rounded),
			// or to TempPos if nothing was recorded. Otherwise it snaps to its rounded current
			// position.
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
				t1.position = new Vector3(x,m,-2);
			}
			
			
			// This second pass sets the resting depth -1. While NewRay.flag holds, it also steps
			// back through the history. For example, with j = 3 the piece lands on pos[1], since j
			// is decremented twice. With j = 0, j becomes -1 and the piece goes back to scanPos.
			// NewRay.doray is cleared on every path.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					j = j - 1;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);	
					
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j = j - 1;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);	
						}
						
					}
					
					NewRay.doray = false;
				}
			}
			else
			{
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}	
	}
	
	/// <summary>
	/// par defaults to plane. Each group joined in this call overwrites it with that group's M
	/// transform parent, so the completion block gathers from the parent of the last group joined.
	/// </summary>
	void Join()
	{
		Transform par = plane;
		
		// Refreshes every unjoined group's piece flags from ForJoin61's current values before any
		// group is tested.
		JoiningFlag();
		
		JoiningFlag();
		
		if(dis)
		{
			// Joins dis only when both of its piece flags are ready.
			if(FtR && FnR)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.MtR.parent;
				
				// GetComponentsInChildren includes the root itself, so the name test skips it. The
				// array is captured before any reparenting. DetachChildren plus setting parent
				// moves every descendant directly under par, which flattens the hierarchy.
				// Descendants tagged "Run" become visible.
				Transform[] allChildren = ForJoin61.HtR.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.HtR.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.HnR.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.HnR.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				// Clearing the group flag makes this join happen once, and JoiningFlag stops
				// updating its pieces.
				dis = false;
			}
			
		}
		
		if(uni)
		{
			if(Fi2R && Fo2R)
			{
				
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.Mi2R.parent;
				
				Transform[] allChildren = ForJoin61.Hi2R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hi2R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.Ho2R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Ho2R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				uni = false;
			}
		}
		
		//disp
		if(disp)
		{
			// disp needs all four of its piece flags.
			if(Fi3R  && FpR && Fc5R && Fe4R)
			{
				
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.Mi3R.parent;
				
				Transform[] allChildren = ForJoin61.Hi3R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hi3R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.HpR.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.HpR.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.Hc5R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hc5R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.He4R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.He4R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				disp = false;
			}
		}
		
		
		//amp
		if(amp)
		{
			// amp needs all three of its piece flags.
			if(Fm3R && Fl4R  && Ft3R)
			{
				
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.Mm3R.parent;
				
				Transform[] allChildren = ForJoin61.Hm3R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hm3R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.Hl4R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hl4R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.Ht3R.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Ht3R.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				amp = false;
			}
		}
		
		if(osc)
		{
			if(Fc3D && Fl2D  && Fa5D)
			{
				
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.Mc3D.parent;
				
				Transform[] allChildren = ForJoin61.Hc3D.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hc3D.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.Hl2D.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hl2D.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						// In this group the descendants revealed are tagged "RunL", and in the
						// next loop "RunD", rather than "Run".
						if(child.tag == "RunL")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.Ha5D.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Ha5D.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "RunD")
							child.renderer.enabled = true;
					}
				}
				osc = false;
			}
		}
		
		if(sca)
		{
			if(FcD && FlD )
			{
				
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.McD.parent;
				
				Transform[] allChildren = ForJoin61.HcD.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.HcD.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin61.HlD.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.HlD.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						// In the second member of this group only descendants tagged "RunU" are
						// revealed.
						if(child.tag == "RunU")
							child.renderer.enabled = true;
					}
				}
				
				sca = false;
			}
		}
		
		if(vec)
		{
			// vec has a single piece flag, and only "RunR"-tagged descendants are revealed.
			if(Fc4D)
			{
				
				count++;
				if(count < w1)
				{
					audio.clip = connect;audio.Play();}
				
				par = ForJoin61.Mc4D.parent;
				
				Transform[] allChildren = ForJoin61.Hc4D.transform.GetComponentsInChildren<Transform> ();
				
				foreach(Transform child in allChildren)
				{
					if(child.name != ForJoin61.Hc4D.transform.name)
					{
						child.DetachChildren();
						child.parent = par;
						
						if(child.tag == "RunR")
							child.renderer.enabled = true;
					}
				}
				
				vec = false;
			}
		}
		
		
		// Runs in the same Join call that clears the last group flag. music keeps it from
		// repeating.
		if( !dis && !uni && !disp && !amp && !osc && !sca && !vec && music)
		{
			// Zoom, the back button and the listed objects' renderers and colliders are switched
			// off so the finished level cannot be altered.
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
			this.gameObject.GetComponent<BackClick>().enabled = false;
			
			audio.clip = success;audio.Play();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			// Every descendant of par except ones named like mid is moved directly under mid. mid
			// is then centred, the camera is set to size 12 and plane returns to the origin.
			Transform[] allChildren1 = par.transform.GetComponentsInChildren<Transform> ();
			
			foreach(Transform child in allChildren1)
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
			
			// over = true starts the 180-frame countdown in Update.
			light.SetBool("on",true);
			over = true;
			levelno = Application.loadedLevel + 1;			
			// Uses the same first-completion test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent("Level " + lno);
			
			
			// Finds the first row whose user_name matches the logged-in user. The coin and hint
			// totals are read here, before the continuation, so the callback only uses the
			// captured ints; t inside it is the task, not the field t.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject gameScore = t.Result;
				gameScore["total_coin_count"] = totalCoins;
				gameScore["total_hint_used_count"] = totalHints;
				gameScore.SaveAsync();
				return;
			});
			
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// For each still-unjoined group, a piece flag becomes true only when three conditions hold:
	/// ForJoin61's distance for it is strictly under 0.6, its H collider has the expected name, and
	/// that collider's coordinate exactly equals the matching M transform's. For example, DtR 0.4
	/// with collider "a" and equal y values sets FtR; DtR 0.6 clears it. Flags of groups already
	/// joined are left unchanged.
	/// </summary>
	void JoiningFlag()
	{
		//start for osc
		if(osc)
		{
			if(ForJoin61.Dc3D < 0.6 && ForJoin61.Hc3D.collider.name == "i2" )
			{
				if(ForJoin61.Hc3D.collider.transform.position.x == ForJoin61.Mc3D.position.x)
					Fc3D = true;
				else Fc3D = false;
			}
			else Fc3D = false;
			
			if(ForJoin61.Dl2D < 0.6 && ForJoin61.Hl2D.collider.name == "l3" )
			{
				if(ForJoin61.Hl2D.collider.transform.position.x == ForJoin61.Ml2D.position.x)
					Fl2D = true;
				else Fl2D = false;
			}
			else Fl2D = false;
			
			if(ForJoin61.Da5D < 0.6 && ForJoin61.Ha5D.collider.name == "t3" )
			{
				if(ForJoin61.Ha5D.collider.transform.position.x == ForJoin61.Ma5D.position.x)
					Fa5D = true;
				else Fa5D = false;
			}
			else Fa5D = false;
		}
		//end for osc
		
		//start for scale
		if(sca)
		{
			if(ForJoin61.DcD < 0.6 && ForJoin61.HcD.collider.name == "a2" )
			{
				if(ForJoin61.HcD.collider.transform.position.x == ForJoin61.McD.position.x)
					FcD = true;
				else FcD = false;
			}
			else FcD = false;
			
			if(ForJoin61.DlD < 0.6 && ForJoin61.HlD.collider.name == "a3" )
			{
				if(ForJoin61.HlD.collider.transform.position.x == ForJoin61.MlD.position.x)
					FlD = true;
				else FlD = false;
			}
			else FlD = false;
		}
		//end for scale
		
		//start for vec
		if(vec)
		{
			if(ForJoin61.Dc4D < 0.6 && ForJoin61.Hc4D.collider.name == "t2" )
			{
				
				if(ForJoin61.Hc4D.collider.transform.position.x == ForJoin61.Mc4D.position.x)
					Fc4D = true;
				else Fc4D = false;
			}
			else Fc4D = false;
		}
		//end for vec
		
		//start for dis
		if(dis)
		{
			if(ForJoin61.DtR < 0.6 && ForJoin61.HtR.collider.name == "a" )
			{
				if(ForJoin61.HtR.collider.transform.position.y == ForJoin61.MtR.position.y)
					FtR = true;
				else FtR = false;
			}
			else FtR = false;
			if(ForJoin61.DnR < 0.6 && ForJoin61.HnR.collider.name == "c1" )
			{
				if(ForJoin61.HnR.collider.transform.position.y == ForJoin61.MnR.position.y)
					FnR = true;
				else FnR = false;
			}
			else FnR = false;
		}
		//end for dis
		
		//start for uni
		if(uni)
		{
			if(ForJoin61.Di2R < 0.6  && ForJoin61.Hi2R.collider.name == "f")
			{
				if(ForJoin61.Hi2R.collider.transform.position.y == ForJoin61.Mi2R.position.y)
					Fi2R = true;
				else Fi2R = false;
			}
			else Fi2R = false;
			
			if(ForJoin61.Do2R < 0.6  && ForJoin61.Ho2R.collider.name == "r" )
			{
				if(ForJoin61.Ho2R.collider.transform.position.y == ForJoin61.Mo2R.position.y)
					Fo2R = true;
				else Fo2R = false;
			}
			else Fo2R = false;
		}
		//end for uni
		
		//start for disp
		if(disp)
		{
			if(ForJoin61.Di3R < 0.6 && ForJoin61.Hi3R.collider.name == "s3" )
			{
				if(ForJoin61.Hi3R.collider.transform.position.y == ForJoin61.Mi3R.position.y)
					Fi3R = true;
				else Fi3R = false;
			}
			else Fi3R = false;
			
			if(ForJoin61.DpR < 0.6 && ForJoin61.HpR.collider.name == "l3" )
			{
				if(ForJoin61.HpR.collider.transform.position.y == ForJoin61.MpR.position.y)
					FpR = true;
				else FpR = false;
			}
			else FpR = false;
			
			if(ForJoin61.Dc5R < 0.6 && ForJoin61.Hc5R.collider.name == "e2" )
			{
				if(ForJoin61.Hc5R.collider.transform.position.y == ForJoin61.Mc5R.position.y)
					Fc5R = true;
				else Fc5R = false;
			}
			else Fc5R = false;
			
			if(ForJoin61.De4R < 0.6  && ForJoin61.He4R.collider.name == "n3")
			{
				if(ForJoin61.He4R.collider.transform.position.y == ForJoin61.Me4R.position.y)
					Fe4R = true;
				else Fe4R = false;
			}
			else Fe4R = false;
		}
		//end for disp
		
		//start for amp
		if(amp)
		{
			if(ForJoin61.Dm3R < 0.6  && ForJoin61.Hm3R.collider.name == "p2" )
			{
				if(ForJoin61.Hm3R.collider.transform.position.y == ForJoin61.Mm3R.position.y)
					Fm3R = true;
				else Fm3R = false;
			}
			else Fm3R = false;
			
			if(ForJoin61.Dl4R < 0.6 && ForJoin61.Hl4R.collider.name == "i5" )
			{
				if(ForJoin61.Hl4R.collider.transform.position.y == ForJoin61.Ml4R.position.y)
					Fl4R = true;
				else Fl4R = false;
			}
			else Fl4R = false;
			
			if(ForJoin61.Dt3R < 0.6  && ForJoin61.Ht3R.collider.name == "u2")
			{
				if(ForJoin61.Ht3R.collider.transform.position.y == ForJoin61.Mt3R.position.y)
					Ft3R = true;
				else Ft3R = false;
			}
			else Ft3R = false;
		}
		//end for amp
	}
}

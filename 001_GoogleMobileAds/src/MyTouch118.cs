/*
 * Runs one touch-driven puzzle level: one finger drags either a piece (the parent of the collider
 * that was hit) or the board, and two or more fingers pause dragging. On each drag frame
 * JoiningFlag reads distances and transforms from ForJoin118 to decide which of eight groups are
 * lined up. Six frames after a finger lifts, Join reparents each lined-up group onto its match and
 * clears that group's static flag. When all eight flags are false, Join runs the completion
 * sequence once and starts the frame timer in Update that plays the LevelComplete animation. Coins
 * are added in Update when soldavik_demo.incr_coin is set.
 */
using UnityEngine;
using Parse;

public class MyTouch118 : MonoBehaviour
{
	/// <summary>
	/// Eight static pending flags, flo through lea. Start sets them all true, and Join clears each
	/// one when its group joins. The level counts as complete once all eight are false. Being
	/// static, they outlive a scene load, which is why Start resets them.
	/// </summary>
	public static bool flo;
	public static bool bra;
	public static bool sap;
	public static bool ste;
	public static bool see;
	public static bool fru;
	public static bool tru;
	public static bool lea;
	
	/// <summary>
	/// Index of the last entry written to pos during the current drag; -1 means nothing has been
	/// recorded yet. Each new touch Began resets it.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// Index of the path entry that ObjEnded returns to. ObjMove sets it to i only while
	/// NewRay.flag is false, so it stays at the last position recorded before the flag went up.
	/// </summary>
	private int j;
	/// <summary>
	/// Join-readiness flags written by JoiningFlag. Names ending in R need an exact y match between
	/// the two transforms; names ending in D need an exact x match.
	/// </summary>
	private bool Ft1R, Fr1R, FcR, Fs4R, FoR, FeR;
	private bool FeD,FiD,Fr1D,Fr2D;
	private bool FvD;
	
	/// <summary>
	/// One-shot guard: it stays true until the completion block in Join runs, so that block never
	/// repeats.
	/// </summary>
	private bool music;
	
	/// <summary>
	/// Join plays the connect sound only while count is below this value. With 8, the first seven
	/// joins play it and the eighth does not.
	/// </summary>
	int w1 = 8; 

	/// <summary>
	/// Path of distinct positions a piece passes through while dragged, filled by ObjMove from
	/// index 0 up to i.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	private bool isdown;	
	/// <summary>
	/// World position of the piece at touch Began; ObjEnded falls back to it when stepping back
	/// runs out of recorded entries.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// Gap between the piece and the touch point projected to the piece's depth. Adding it back in
	/// ObjMove keeps the grab point under the finger instead of snapping the piece's centre to it.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Screen-space position of the piece at Began; its z is reused as the depth for every later
	/// touch projection.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Last recorded drag position. ObjMove compares against it so that only changed positions are
	/// appended to pos.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
		
	private float l;
	
	private Transform t;
	private bool  mov;
	private ParticleEmitter p, p1, p2, p3;	
	private Transform level, plane;
	private PinchZoom pinch;
	private GameObject g;
	
	private float dist;
	/// <summary>
	/// Set by Join on completion; while it is true, Update counts frames in timer.
	/// </summary>
	public static bool  over = false;
	/// <summary>
	/// Gates all touch handling in Update. It is cleared once the LevelComplete animation is
	/// triggered, so input stops after the level ends.
	/// </summary>
	public static bool work;
	private int timer = 0;
	private Animator light;
	
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far. Inside Update a local count holding the touch count hides
	/// this field.
	/// </summary>
	int count=0;
	int wait=0;
	/// <summary>
	/// Raised when a touch ends. Update then counts frames in wait and calls Join on the sixth
	/// frame.
	/// </summary>
	bool w=false;
	
	public AudioClip connect,success;
	
	
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	
	int coin;
	
	/// <summary>
	/// Caches scene objects by name, so every looked-up name must exist in the scene or the
	/// GetComponent calls fail. It also resets the static flags and join state and hides the four
	/// end-of-level particle emitters.
	/// </summary>
	void Start ()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = (GameObject.Find("sha_end").GetComponent<ParticleEmitter>());
		p1 = (GameObject.Find("de_end").GetComponent<ParticleEmitter>());
		p2 = (GameObject.Find("ko_end").GetComponent<ParticleEmitter>());
		p3 = (GameObject.Find("bda_end").GetComponent<ParticleEmitter>());
		light = (GameObject.Find("Blob Light Projector").GetComponent<Animator>());
		
		lea = tru = fru = see = ste = sap = bra = flo = true;
		
		Ft1R = Fr1R = FcR = Fs4R = FoR = FeR = FeD = FiD = Fr1D = Fr2D = FvD = false;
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
		
		count=0;
		
		mov = true;
		
		light.SetBool("on",false);
		
		over = false;
		
		timer = 0;
		
		work = true;
	}
    /// <summary>
    /// Runs in this order each frame: the coin reward, the delayed Join, the LevelComplete timer,
    /// then single-touch dragging.
    /// </summary>
    void Update ()
    {
		// Gives 5 coins only the first time a level is completed. For example, with loadedLevel 3
		// and LevelCount 3, coins rise by 5 and LevelCount becomes 4; on a replay, 4 <= 3 fails
		// and nothing is added. The trigger flag is cleared either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;

			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{

				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt ("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			
			}
			soldavik_demo.incr_coin = false;
		}
		
		// Example: a touch ends in frame N and sets w. Frames N+1 to N+6 raise wait to 6, and 6 >
		// 5 calls Join, which then sees the positions ObjEnded has already snapped.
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
		
		if(over)
		{
			timer++;
		}
		// After the 180th counted frame over is cleared and timer stops growing, so this block
		// runs again on every later frame.
		if(timer > 180)
		{
			over = false;
			work = false;

			level.GetComponent<Animator>().SetBool("on",true);
			
			onhit.isadd = true;

		}
		int count = Input.touchCount;
		
		// Once two fingers are down, mov stays false until every finger lifts, so a pinch never
		// turns into a drag when one finger is lifted first.
		if(count == 0)
		{
			mov = true;
		}
		if(count >= 2)
		{
			mov =false;
		}
		
		if(flo || bra || sap || ste || see || fru || tru || lea)
		{
			// Input is handled only while at least one group is pending, work is set, mov is set
			// and exactly one touch is down.
			if(mov && work && count == 1)
        	{              
        		Touch touch = Input.GetTouch(0);
           		if (touch.phase == TouchPhase.Began)
         			{
    					Ray ray = Camera.main.ScreenPointToRay(touch.position);
   						RaycastHit hit;
       					g = null;
       					if(Physics.Raycast(ray, out hit))
        				{
							g = hit.collider.gameObject;
							// Hits on these named colliders are not dragged as pieces; Plane is
							// handled separately below.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
				          		t = g.transform.parent;
								// A new drag starts with an empty path history.
								i = j = -1;
								print(t.name);
								// Parents with these names are left where they are and are never
								// passed to ObjBegan, so they cannot be dragged.
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||t.name == "loading")
								{
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
				           			// Pulls the piece to z -2 while it is held; ObjEnded later
				           			// sets z to -1.
				           			t.position = new Vector3(t.position.x, t.position.y, -2);
				           			ObjBegan(t);
								}
							}
							// A hit on Plane drags its parent and does not change z. ObjMove
							// clamps the move only when that parent is named GameObject.
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								ObjBegan(t);
							}
        				}
					}
   
           		// Moved and Stationary reuse g and t from Began, so they act only on a drag that
           		// started with a hit; otherwise g is null.
           		if (g != null && touch.phase == TouchPhase.Moved)
           		{
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||t.name == "loading")
								{
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
					           			t.position = new Vector3(t.position.x, t.position.y, -2);
						           		ObjMove(t);
								}
							}
							if(g.name == "Plane")
							{
								ObjMove(t);
							}
        			}
           		if (g != null && touch.phase == TouchPhase.Stationary)
           		{
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||t.name == "loading")
								{
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
					           			t.position = new Vector3(t.position.x, t.position.y, -2);
						           		ObjMove(t);
								}
							}
							if(g.name == "Plane")
							{
								ObjMove(t);
							}
        			}
        		if (g != null && touch.phase == TouchPhase.Ended)
           		{
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
					           	if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||t.name == "loading")
								{
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
					           			t.position = new Vector3(t.position.x, t.position.y, -2);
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
	/// Records the start state of a drag (start position, screen depth and grab offset) that
	/// ObjMove and ObjEnded rely on. It must run at Began, before either of them.
	/// </summary>
	void	ObjBegan(Transform t1)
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
	/// Moves the dragged transform so it follows the finger at the depth recorded in ObjBegan. The
	/// board is clamped by zoom level; a piece moves freely, and its path is recorded and join
	/// flags are refreshed.
	/// </summary>
	void	ObjMove(Transform t1)
	{
	    Vector3 point = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(point) + offset;
   		
		// The board's allowed offset grows as the camera zooms in. Example: at orthographicSize
		// 10.5 the 10 to 11 band applies, so a target of (6, -7) becomes (4, -5). Outside the 8 to
		// 15 range no band matches and the board does not move.
		if(t1.name == "GameObject")
		{
					
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15.0f)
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
			
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f)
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
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14.0f)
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
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13.0f)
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
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12.0f)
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
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11.0f)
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
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10.0f)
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
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9.0f)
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
			// A piece is placed first and recorded after, so pos holds the positions it actually
			// took.
			t1.position = curPosition;	
			// While NewRay.flag is set, no positions are recorded and j keeps its earlier value.
			// This is the entry ObjEnded steps back from.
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
				// j follows i while recording, so by default ObjEnded returns to the latest
				// recorded position.
				j = i;
			}
		// Join flags are refreshed on every drag frame, but only Join acts on them.
		JoiningFlag();

		}
	}
	
	
	/// <summary>
	/// Snaps the released transform to whole-number x and y. For a piece, it then settles it at z
	/// -1; if NewRay.flag is set, it first moves the piece back along its recorded path.
	/// </summary>
	void	ObjEnded(Transform t1)
	{	
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			// Rounding is what lets the exact coordinate comparisons in JoiningFlag succeed.
			// Example: a board at (2.6, -1.4) snaps to (3, -1).
			t1.position = new Vector3(x , y , t1.position.z);
		}	
		if(t1.name != "GameObject")
		{	
			// With NewRay.flag set, the piece first goes to its last recorded point, or to TempPos
			// if nothing was recorded.
			if(NewRay.flag)
			{
	     	   if(j == -1) 
    	   		{
        			t1.position = TempPos;
       			}
       			else
   	    		{
       			 	t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2.0f);
  		    	}
	    	 }
   	    	 else
   	    	 {
      	      	t1.position = new Vector3(x , y , -2);
   	    	 }		

			// With the flag set, the piece steps back two recorded entries and clamps at scanPos.
			// Example: j = 3 ends on pos[1], while j = 1 or j = 0 ends at scanPos. In every case z
			// becomes -1 and NewRay.doray is cleared.
			if(NewRay.flag)
			{
	       		if(j == -1)
       			{
           			t1.position = new Vector3(TempPos.x,TempPos.y ,-1.0f);
     		 		NewRay.doray = false;
       			}
       			else
       			{
       				// Each step back reads pos[j - 1]; when j is already 0, it goes to the drag start.
       				j--;
  			     	t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1.0f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1.0f);
 			      	if(NewRay.flag)
        			{
        				if(j == -1)
           				{
    	       				t1.position = new Vector3(scanPos.x,scanPos.y ,-1.0f);
       					}
        				else
        				{
        				 	j--;
  		    		 		t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1.0f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1.0f);
       					}
        			}
  		     	 	NewRay.doray = false;
       			}
       			
		   }
      	 	else
       		{
			    // Without the flag, the piece keeps its snapped place and only drops to z -1.
			    t1.position = new Vector3(t1.position.x, t.position.y, -1);
			    NewRay.doray = false;
    	   }
      	 }

	}

	
	/// <summary>
	/// Merges each group whose join flags are all true: every descendant of its H transform is
	/// moved under the parent of the matching M transform, and some tagged renderers are shown.
	/// Each group merges once because its static flag is then cleared. When no group is left
	/// pending, it plays the completion sequence.
	/// </summary>
	void Join()
	{
		Transform obj = plane;
      	// Flags are recomputed here so that Join decides on the positions after ObjEnded's
      	// snapping.
      	JoiningFlag();
		JoiningFlag();
		
		// The flo and bra groups each need two flags to be true; every other group needs one.
		if(flo && FoR && FeR)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			// obj ends up as the target parent of the last group merged in this call, and the
			// completion block below collects its children.
			obj = ForJoin118.MoR.parent;
			// GetComponentsInChildren includes the H transform itself, which is skipped by name.
			// Objects that are inactive at this moment are not returned and so are not moved.
			Transform[] f = ForJoin118.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in f)
			{
				if(tr.name != ForJoin118.HoR.transform.name)
				{
					// The array is fetched before the loop, so grandchildren detached here are
					// still in it and get reparented to obj when their own turn comes.
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			Transform[] e = ForJoin118.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in e)
			{
				if(tr.name != ForJoin118.HeR.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			flo=false;
		}
		if(bra && Fr1R && FcR)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}

			obj = ForJoin118.Mr1R.parent;
			Transform[] t = ForJoin118.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in t)
			{
				if(tr.name !=ForJoin118.Hr1R.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			Transform[] e = ForJoin118.HcR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in e)
			{
				if(tr.name != ForJoin118.HcR.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			bra=false;
		}
		if(ste && Ft1R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			obj = ForJoin118.Mt1R.parent;
			Transform[] t = (ForJoin118.Ht1R.transform.GetComponentsInChildren<Transform>());
			foreach(Transform tr in t)
			{
				if(tr.name !=ForJoin118.Ht1R.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			ste=false;
		}
		if(sap && Fs4R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			obj = ForJoin118.Ms4R.parent;
			
			Transform[] t = ForJoin118.Hs4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in t)
			{
				if(tr.name != ForJoin118.Hs4R.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			sap=false;
		}
		if(see && FeD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			obj = ForJoin118.MeD.parent;
			Transform[] t = ForJoin118.HeD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in t)
			{
				if(tr.name != ForJoin118.HeD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			see=false;
		}
		if(fru && (Fr1D && FiD))
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			obj = ForJoin118.Mr1D.parent;
			Transform[] t = ForJoin118.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in t)
			{
				if(tr.name != ForJoin118.Hr1D.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			Transform[] u = ForJoin118.HiD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in u)
			{
				if(tr.name != ForJoin118.HiD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					// This group shows renderers tagged RunU for the HiD side, where the others
					// use Run.
					if(tr.tag == "RunU")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			fru=false;
		}
		if(tru && Fr2D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			obj = ForJoin118.Mr2D.parent;
			Transform[] e = ForJoin118.Hr2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in e)
			{
				if(tr.name != ForJoin118.Hr2D.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					// This group shows renderers tagged RunD instead of Run.
					if(tr.tag == "RunD")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			tru=false;
		}
		if(lea && FvD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			obj = ForJoin118.MvD.parent;
			Transform[] u = ForJoin118.HvD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform tr in u)
			{
				if(tr.name != ForJoin118.HvD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = obj;
					if(tr.tag == "Run")
					{
						tr.renderer.enabled = true;
					}
				}
			}
			lea=false;
		}
		
		// Completion: pinch zoom, the BackClick component, the back button, the hint controls and
		// the coin display are turned off, the success sound and the end particles start, and
		// everything is gathered under mid.
		if(flo == false && bra == false && sap == false && ste == false && see == false && fru == false && tru == false && lea == false)
		{
			if(music == true)
			{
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
				
				p.enabled = true;
				p.renderer.enabled = true;
				
				p1.enabled = true;
				p1.renderer.enabled = true;
				
				p2.enabled = true;
				p2.renderer.enabled = true;
				
				p3.enabled = true;
				p3.renderer.enabled = true;

				// Every transform under obj except the one named like mid is moved under mid, so
				// the finished picture moves as one.
				Transform[] t = obj.transform.GetComponentsInChildren<Transform>();
				foreach(Transform tr in t)
				{
					if(tr.name != mid.name)
					{
						tr.DetachChildren();
						tr.parent = mid;
					}
				}
					mid.position = new Vector3(0 , 0 , mid.position.z);
					// Sets the zoom to 12, which falls in ObjMove's 12 to 13 band, where the board
					// is clamped to ±3.
					camera.orthographicSize = 12;

				plane.position = new Vector3(0 , 0 , plane.position.z);

				light.SetBool("on",true);
				
				over = true;		//to add level complete UI after 3 seconds

				// levelno is also set by the coin step in Update; both write the next level's
				// index.
				levelno = Application.loadedLevel + 1;
				
				// dowork is raised only on a first completion, using the same LevelCount test as
				// the coin reward.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				// lno was captured in Start, so the logged name carries the index of the loaded
				// scene.
				FlurryManager.logEvent("Level "  +lno);
				
				// Profile sync reads coin and hint totals from PlayerPrefs when the query is sent,
				// so it sends whatever is stored then. A missing row or a failed query leaves
				// t1.Result unusable, and the save result is not checked.
				var query = ParseObject.GetQuery("UserDataTable")
					  		.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t1 =>
						{
							ParseObject obj1 = t1.Result;
       			 			obj1["total_coin_count"] = totalCoins;
							obj1["total_hint_used_count"] = totalHints; 
							obj1.SaveAsync();
							
							});
			}
		}
	}
	
	/// <summary>
	/// For each group still pending, sets its join flags true only when all three checks pass: the
	/// ForJoin118 distance is below 0.6, the H collider has the expected name, and the two
	/// transforms share the same x (groups ending in D) or the same y (groups ending in R). Flags
	/// of groups that have already merged are left as they were.
	/// </summary>
	void JoiningFlag()
	{
	if(see)
	{
		// The coordinates are compared for exact float equality, so a pair whose shared coordinate
		// differs at all after snapping is not flagged.
		if((ForJoin118.DeD < 0.6f) && (ForJoin118.HeD.collider.name =="e1") && ForJoin118.HeD.collider.transform.position.x == ForJoin118.MeD.position.x)
		{
			FeD=true;

		}
		else
		{	
			FeD=false;
		}
	}
	if(fru)
	{
		if(ForJoin118.Dr1D < 0.6f && ForJoin118.Hr1D.collider.name =="u" && ForJoin118.Hr1D.collider.transform.position.x == ForJoin118.Mr1D.position.x)
		{
			Fr1D=true;

		}
		else
		{	
			Fr1D=false;
		}
		if(ForJoin118.DiD < 0.6f && ForJoin118.HiD.collider.name =="t" && ForJoin118.HiD.collider.transform.position.x == ForJoin118.MiD.position.x)
		{
			FiD=true;

		}
		else
		{	
			FiD=false;
		}
	}
	if(tru)
	{
		if(ForJoin118.Dr2D < 0.6f && ForJoin118.Hr2D.collider.name =="u1" && ForJoin118.Hr2D.collider.transform.position.x == ForJoin118.Mr2D.position.x)
		{
			Fr2D=true;
			
		}
		else
		{	
			Fr2D=false;
		}
	}
	if(lea)
	{		
		if(ForJoin118.DvD < 0.6f && ForJoin118.HvD.collider.name =="e4" && ForJoin118.HvD.collider.transform.position.x == ForJoin118.MvD.position.x)
		{
			FvD=true;
			
		}
		else
		{	
			FvD=false;
		}
	}
		
	if(flo)
	{
		if((ForJoin118.DoR < 0.6f) && (ForJoin118.HoR.collider.name =="w") && ForJoin118.HoR.collider.transform.position.y == ForJoin118.MoR.position.y)
		{
			FoR=true;
			
		}
		else
		{	
			FoR=false;
		}
		if((ForJoin118.DeR < 0.6f) && (ForJoin118.HeR.collider.name =="r") && ForJoin118.HeR.collider.transform.position.y == ForJoin118.MeR.position.y)
		{
			FeR=true;
			
		}
		else
		{	
			FeR=false;
		}
	}
	if(bra)
	{
		if((ForJoin118.Dr1R < 0.6f) && (ForJoin118.Hr1R.collider.name =="a") && ForJoin118.Hr1R.collider.transform.position.y == ForJoin118.Mr1R.position.y)
		{
			Fr1R=true;
			
		}
		else
		{	
			Fr1R=false;
		}
		if((ForJoin118.DcR < 0.6f) && (ForJoin118.HcR.collider.name =="m1") && ForJoin118.HcR.collider.transform.position.y == ForJoin118.McR.position.y)
		{
			FcR=true;
			
		}
		else
		{	
			FcR=false;
		}
	}
	if(ste)
	{
		if((ForJoin118.Dt1R < 0.6f) && (ForJoin118.Ht1R.collider.name =="e2") && ForJoin118.Ht1R.collider.transform.position.y == ForJoin118.Mt1R.position.y)
		{
			Ft1R=true;

		}
		else
		{
			Ft1R=false;
		}
	}
	if(sap)
	{
		if((ForJoin118.Ds4R < 0.6f) && (ForJoin118.Hs4R.collider.name =="a2") && ForJoin118.Hs4R.collider.transform.position.y == ForJoin118.Ms4R.position.y)
		{
			Fs4R=true;

		}
		else
		{
			Fs4R=false;
		}
	}
}
}

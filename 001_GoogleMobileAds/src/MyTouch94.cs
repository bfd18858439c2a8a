/*
 * Drives one drag-and-join puzzle level: single-finger touches pick up pieces or pan the
 * background, and six groups of pieces join once their parts sit in matching spots. Update reads
 * the touch phase, hit-tests with a ray, and sends the touched parent to ObjBegan, ObjMove or
 * ObjEnded. While a piece is dragged, ObjMove records its path in pos, and on release ObjEnded
 * either snaps it to whole units or walks it back along that path when NewRay.flag is set. Six
 * frames after each release, Join reparents every group whose flags from JoiningFlag are all true.
 * When the last group is joined, it shows the win effects, saves progress and pushes totals to
 * Parse.
 */
using UnityEngine;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Parse;

public class MyTouch94 : MonoBehaviour {
	/// <summary>
	/// One flag per group, true until Join merges that group; being static, the values carry across
	/// scene loads until Start resets them.
	/// </summary>
	public static bool hoo, ras, sur, wes, glo, boo;
	/// <summary>
	/// Per-link readiness flags, rewritten by JoiningFlag on each check; Join needs every flag of a
	/// group to be true before it merges that group.
	/// </summary>
	private bool Fo3R = false , FrR = false, FhR = false, FvR = false, Fs3R = false, FeD = false, FlD = false, FrD = false, Fo2D = false, FvD = false, FuD = false, Fw1D = false;
	/// <summary>
	/// i is the last written slot of pos and j the slot used for walking back; -1 in both means no
	/// path is recorded yet.
	/// </summary>
	private int i = -1, j;
	
	private bool music = true;
	private bool isdown;
	/// <summary>
	/// scanPos is the piece's position when the drag began, offset is the gap between the piece and
	/// the finger in world space, and screenPoint.z keeps the drag depth.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	private float l;
	private Transform t;
	private bool mov = true;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	public static bool over;
	public static bool work;
	/// <summary>
	/// Frames counted since over was set; past 180 the level-complete panel animates in.
	/// </summary>
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	/// <summary>
	/// Frames counted since the last release; Join runs once it exceeds 5.
	/// </summary>
	private int wait  = 0;
	/// <summary>
	/// Path of distinct positions during the current drag, filled from index 0 by ObjMove and read
	/// backwards by ObjEnded.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];


	private bool w = false;
	public AudioClip connect, success;

	private GameObject back,hcoin,hrajmudra;
	/// <summary>
	/// Join plays the connect sound only while count stays below this, so joins 1 to 5 play it and
	/// later ones don't.
	/// </summary>
	private int w1= 6;

	private GameObject bulb;
	/// <summary>
	/// Build index of the loaded scene, used in the LevelCount check and the analytics event.
	/// </summary>
	private int lno;
	private int coin;
	/// <summary>
	/// Looks up the scene objects by name, hides the four end-of-level emitters and resets the
	/// per-level state.
	/// </summary>
	void Start () 
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find("bulb");
		hrajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent< ParticleEmitter >();
		p1 = GameObject.Find("de_end").GetComponent< ParticleEmitter >();
		p2 = GameObject.Find("ko_end").GetComponent< ParticleEmitter >();
		p3 = GameObject.Find("bda_end").GetComponent< ParticleEmitter >();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// The group flags are static, so they must be reset here or a replayed level would start
		// already joined.
		hoo =  ras  = sur =  wes = glo = boo = true;
		Fo3R = FrR = FhR = FvR = Fs3R = FeD = FlD = FrD = Fo2D = FvD = FuD = Fw1D = false;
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
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	

	/// <summary>
	/// Runs each frame: the coin award, the delayed Join, the end timer, and then touch handling
	/// for one finger.
	/// </summary>
	void Update (){
		if(soldavik_demo.incr_coin == true)//This piece of code increases the coin after a level completion, only for new levels
		{
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			// Example: at scene 3 with LevelCount 3 the player gains 5 coins and LevelCount
			// becomes 4; on a replay 4 <= 3 fails, so nothing is added.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;//This conditional variable stores the signal if its a new level or not. This variable is later used in level select to allow the unlock animation
			}		
			soldavik_demo.incr_coin = false;
		}
		// w is raised on touch release, so Join runs on the sixth frame after the finger lifts.
		if(w)
			wait++;
		if(wait>5){
			Join ();
			wait = 0;
			w = false;
		}

		if(over)
		{
			timer++;
		}
		// timer is not reset here, so the panel's "on" state and onhit.isadd are set once over has
		// run for 181 frames.
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd =  true;
		}
		
		int touchCount = Input.touchCount;
		// Two or more fingers block dragging until every finger lifts, so a pinch, or a finger
		// left down after one, never moves a piece.
		if(touchCount == 0)
		{
			mov = true;
		}
		if(touchCount >= 2)
		{
			mov = false;
		}
		// Once every group is joined, touches are ignored.
		if( hoo == false && ras == false && sur == false && wes == false && glo == false && boo == false) 
		{
		}
		else if (mov == true && work == true)//Once the levels have joined (when the bool variables are made false), then there shouldn't be any movement.
		{ 
			if(touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				
				if (touch.phase == TouchPhase.Began)//Check for state of Touch
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					
					// Cleared so that a touch which hits nothing makes the later phase checks
					// skip.
					g = null;
					if (Physics.Raycast(ray, out hit))		   
					{
						g = hit.collider.gameObject;//Gets the collider if the object got touched
						// Hits on these named colliders are not dragged here; "Plane" is handled
						// below.
						if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
						{  
							t = g.transform.parent;
							i = j = -1;
							print(t.name);
							// Parents with these names are left where they are rather than
							// dragged.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);	
							}
							else
							{
								// A held piece is kept at z -2, and ObjEnded puts it back to -1
								// when released.
								t.position = new Vector3(t.position.x,t.position.y,-2.0f);	
								ObjBegan(t);
							}
						}
						// Touching the plane drags its parent, which ObjMove treats as the
						// pannable background when it is named "GameObject".
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}	
					}
				}
				if(g != null && touch.phase == TouchPhase.Moved)//Check for state of movement
				{
					if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
				// A stationary finger runs the same step as a moving one, so path recording and
				// flag checks keep going while the finger rests.
				if(g != null && touch.phase == TouchPhase.Stationary)//Check for state of movement
				{
					if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
				// After the drop is handled, w starts the six-frame countdown to Join.
				if(g != null && touch.phase == TouchPhase.Ended)//Check for state of movement
				{
					if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
					w =  true;
				}
			}
		}
	}
	/// <summary>
	/// Records the start position and the world-space offset between the piece and the finger, so
	/// the piece keeps the point where it was grabbed instead of jumping its center to the finger.
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos );
		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x ,Input.GetTouch(0).position.y, screenPoint.z) );
		TempPos = t1.position;
	}
	/// <summary>
	/// Moves the touched parent to follow the finger: the background is clamped by zoom level, and
	/// a piece moves freely and has its path recorded.
	/// </summary>
	private void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x ,Input.GetTouch(0).position.y, screenPoint.z);
		// The finger's screen point is projected at the depth stored in ObjBegan, then shifted by
		// offset.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// Background panning limits depend on this object's camera orthographicSize; outside 8 to
		// 15 no band matches and the background stays put.
		if (t1.name=="GameObject")
		{
			// In this band both limits are zero, so the background is held at the origin.
			if(camera.orthographicSize <= 15f && camera.orthographicSize > 14.4f)
			{
				
				if(curPosition.x > 0f)
					curPosition.x = 0f;
				if(curPosition.x < -0f)
					curPosition.x = -0f;
				
				if(curPosition.y > 0f)
					curPosition.y = 0f;
				if(curPosition.y < -0f)
					curPosition.y = -0f;

				t1.position =  curPosition;
			}

			if(camera.orthographicSize <= 14.4f && camera.orthographicSize >= 14f)
			{
				if(curPosition.x > 1f)
					curPosition.x = 1f;
				if(curPosition.x < -1f)
					curPosition.x = -1f;
				
				if(curPosition.y > 1f)
					curPosition.y = 1f;
				if(curPosition.y < -1f)
					curPosition.y = -1f;
				
				t1.position =  curPosition;
			}

			if(camera.orthographicSize < 14.0f && camera.orthographicSize >= 13.0f)
			{
				if(curPosition.x > 2f)
					curPosition.x = 2f;
				if(curPosition.x < -2f)
					curPosition.x = -2f;
				
				if(curPosition.y > 2f)
					curPosition.y = 2f;
				if(curPosition.y < -2f)
					curPosition.y = -2f;
				
				t1.position =  curPosition;
			}
			// Example: at size 12.5 a target of (4.2, -1) is clamped to (3, -1).
			if(camera.orthographicSize < 13f && camera.orthographicSize >= 12f)
			{
				if(curPosition.x > 3f)
					curPosition.x = 3f;
				if(curPosition.x < -3f)
					curPosition.x = -3f;
				
				if(curPosition.y > 3f)
					curPosition.y = 3f;
				if(curPosition.y < -3f)
					curPosition.y = -3f;
				
				t1.position =  curPosition;
			}

			if(camera.orthographicSize < 12f && camera.orthographicSize >= 11f)
			{
				if(curPosition.x > 3f)
					curPosition.x = 3f;
				if(curPosition.x < -3f)
					curPosition.x = -3f;
				
				if(curPosition.y > 4f)
					curPosition.y = 4f;
				if(curPosition.y < -4f)
					curPosition.y = -4f;
				
				t1.position =  curPosition;
			}
			if(camera.orthographicSize < 11f && camera.orthographicSize >= 10f)
			{
				
				
				if(curPosition.x > 4f)
					curPosition.x = 4f;
				if(curPosition.x < -4f)
					curPosition.x = -4f;
				
				if(curPosition.y > 5f)
					curPosition.y = 5f;
				if(curPosition.y < -5f)
					curPosition.y = -5f;
				
				t1.position =  curPosition;
			}
			if(camera.orthographicSize < 10f && camera.orthographicSize >= 9f)
			{
				if(curPosition.x > 4f)
					curPosition.x = 4f;
				if(curPosition.x < -4f)
					curPosition.x = -4f;
				
				if(curPosition.y > 6f)
					curPosition.y = 6f;
				if(curPosition.y < -6f)
					curPosition.y = -6f;
				
				t1.position =  curPosition;
			}

			if(camera.orthographicSize < 9f && camera.orthographicSize >= 8f)
			{
				if(curPosition.x > 5f)
					curPosition.x = 5f;
				if(curPosition.x < -5f)
					curPosition.x = -5f;
				
				if(curPosition.y > 7f)
					curPosition.y = 7f;
				if(curPosition.y < -7f)
					curPosition.y = -7f;
				
				t1.position =  curPosition;
			}
		}
		else 
		{
			// Pieces are not clamped; they follow the finger anywhere.
			t1.position = curPosition;
			// A position is added to pos only when it differs from the last one, so a resting
			// finger adds nothing.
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
				// j follows i while recording, so a drop walks back starting from the newest
				// point.
				j = i;
			}
			// Flags are refreshed on every move, so they always describe the piece's current
			// placement.
			JoiningFlag();
		}
	}
	/// <summary>
	/// On release the background snaps to whole units, and a piece either snaps to whole units or
	/// steps back along its recorded path when NewRay.flag is set.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		// Only x and y are rounded; the background keeps its z.
		if (t1.name=="GameObject")
		{
			t1.position = new Vector3(x,y,t1.position.z);
		}

		if (t1.name!="GameObject")
		{

			
			// When NewRay.flag is set, the piece goes to its starting TempPos if no path was
			// recorded, or else to the newest recorded point, rounded.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
				}
			}
			
			else
				t1.position = new Vector3(x,y,-2.0f);
			
			// Steps back two recorded points. Example: j=5 ends at rounded pos[3]; j=1 goes to
			// pos[0], then j becomes -1 and the piece lands on scanPos.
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
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
					if(NewRay.flag) 
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1.0f);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
						}
					}
					NewRay.doray = false;
				}
				
			}
			else
			{
				// Without the flag, the rounded x and y from above are kept and z goes to -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1.0f);
				NewRay.doray = false;
			}
		}
		
	}
	/// <summary>
	/// Merges each still-unjoined group whose link flags are all true, and when none remain it runs
	/// the level-complete sequence once.
	/// </summary>
	private void Join()
	{
		// Stays plane if no group joins in this call; otherwise it ends as the parent of the last
		// group merged.
		Transform joined = plane;
		// Refreshes every flag from the current ForJoin94 values before the group checks below.
		JoiningFlag();
		JoiningFlag();

		// This group needs only one flag; the next one needs four.
		if(hoo == true && Fo3R == true)
		{
			count++;
			// count rises on every join, so the sound stops after the fifth.
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
				
			}
			joined = ForJoin94.Mo3R.parent;
			
			// The descendant list is taken before any change, and each entry is detached from its
			// own children and then reparented, so every descendant ends up a direct child of
			// joined; the root is skipped by name.
			Transform[] Tbuf = ForJoin94.Ho3R.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.Ho3R.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			// Clearing the flag stops the group from being merged again and from being checked by
			// JoiningFlag.
			hoo = false;

		}

		if(ras == true && FrR == true && FhR == true && FvR == true && Fs3R == true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
				
			}
			joined = ForJoin94.MrR.parent;
			
			Transform[] Tbuf = ForJoin94.HrR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HrR.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			Tbuf = ForJoin94.HhR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HhR.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			Tbuf = ForJoin94.HvR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HvR.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			Tbuf = ForJoin94.Hs3R.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.Hs3R.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			ras = false;
		}

		if(sur == true && FrD== true && Fw1D == true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
				
			}
			joined = ForJoin94.MrD.parent;
			
			Transform[] Tbuf = ForJoin94.HrD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HrD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			Tbuf = ForJoin94.Hw1D.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.Hw1D.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}

			sur = false;

		}
		
		if(wes == true && FeD == true && FuD == true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
				
			}
			joined = ForJoin94.MeD.parent;
			
			Transform[] Tbuf = ForJoin94.HeD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HeD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					// This group and the next two show children with the tags RunU, RunL and RunD,
					// while the other merges show those tagged Run.
					if(tr.tag == "RunU")
						tr.renderer.enabled = true;
				}
			}
			
			Tbuf = ForJoin94.HuD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HuD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}

			wes = false;
		}
		
		if(glo == true && FlD==true && FvD==true)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
				
			}
			joined = ForJoin94.MlD.parent;
			
			Transform[] Tbuf = ForJoin94.HlD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HlD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "RunL")
						tr.renderer.enabled = true;
				}
			}

			Tbuf = ForJoin94.HvD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.HvD.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "Run")
						tr.renderer.enabled = true;
				}
			}
			glo = false;

		}

		if(boo == true && Fo2D == true )
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
				
			}
			joined = ForJoin94.Mo2D.parent;
			
			Transform[] Tbuf = ForJoin94.Ho2D.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != ForJoin94.Ho2D.transform.name)
				{
					tr.DetachChildren();
					tr.parent = joined;
					if(tr.tag == "RunD")
						tr.renderer.enabled = true;
				}
			}
			boo = false;

		}

		// music starts true and is cleared inside, so this sequence runs once per level load even
		// if Join is called again.
		if(hoo == false && ras == false && sur == false && wes == false && glo == false && boo == false && music)
		{ 
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			hrajmudra.renderer.enabled = false;
			hrajmudra.collider.enabled = false;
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
			// Moves everything under the last joined parent to mid, flattening the hierarchy as in
			// the group merges above.
			p3.renderer.enabled = true;Transform[] Tbuf = joined.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform tr in Tbuf)
			{
				if(tr.name != mid.name)
				{
					tr.DetachChildren();
					tr.parent = mid;
				}
			}
			// Centers mid and the background and sets a fixed zoom so the finished picture is
			// framed the same way each time.
			mid.position = new Vector3(0,0, mid.position.z);
			camera.orthographicSize=12f;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the Update timer that brings in the level-complete panel about 180 frames
			// later.
			over = true;
			levelno = Application.loadedLevel+1;
			// LevelCount is still unchanged at this point, so a value at or below the current
			// level marks a first completion; dowork is raised here and the coin award itself
			// happens in Update through soldavik_demo.incr_coin.
			if(PlayerPrefs.GetInt("LevelCount") <= lno)
			{
				soldavik_demo.dowork = true;
			}
			// The event name includes the scene index, so each level is logged under its own name.
			FlurryManager.logEvent("Level "+lno);

			// Finds the first UserDataTable row whose user_name matches the current Parse user,
			// then writes the coin and hint totals to it and saves it asynchronously.
			ParseQuery<ParseObject> value = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// Both totals are read before the query starts, so the callback writes the values from
			// the moment the level was finished.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			value.FirstAsync().ContinueWith(t =>
			{
				ParseObject objVal = t.Result;
					objVal["total_coin_count"] = totalCoins;
					objVal["total_hint_used_count"] = totalHints;						
					objVal.SaveAsync();
			});
			
			
		}
		
		
	}
	
	/// <summary>
	/// Sets each link flag of the groups that are still unjoined; a flag is true only when its
	/// ForJoin94 distance is below 0.6, the touching collider has the expected name, and one
	/// coordinate matches exactly.
	/// </summary>
	private void JoiningFlag()
	{
		if(sur == true)
		{
			// Every failed test sets the flag back to false, so moving a piece away cancels a
			// match it had before.
			if(ForJoin94.DrD < 0.6f && ForJoin94.HrD.collider.name == "f")
			{
				if(ForJoin94.HrD.collider.transform.position.x == ForJoin94.MrD.position.x)
				{
					FrD=true;
				}
				else { FrD=false;}
			}
			else { FrD=false;}
			
			if(ForJoin94.Dw1D < 0.6f && ForJoin94.Hw1D.collider.name == "a1")
			{
				if(ForJoin94.Hw1D.collider.transform.position.x == ForJoin94.Mw1D.position.x)
				{
					Fw1D=true;
				}
				else { Fw1D=false;}
			}
			else { Fw1D=false;}
		}

		if(wes == true)
		{
			
			if(ForJoin94.DeD < 0.6f && ForJoin94.HeD.collider.name == "t")
			{
				if(ForJoin94.HeD.collider.transform.position.x == ForJoin94.MeD.position.x )
				{
					FeD=true;
				}
				else { FeD=false;}
			}
			else { FeD=false;}
			
			if(ForJoin94.DuD < 0.6f && ForJoin94.HuD.collider.name == "i")
			{	
				if(ForJoin94.HuD.collider.transform.position.x == ForJoin94.MuD.position.x )
				{
					FuD=true;
				}
				else { FuD=false;}
			}
			else { FuD=false;}
		}
		
		if(glo == true)
		{
			if(ForJoin94.DlD < 0.6f && ForJoin94.HlD.collider.name == "o")
			{
				if(ForJoin94.HlD.collider.transform.position.x == ForJoin94.MlD.position.x)
				{
					FlD=true;
				}
				else { FlD=false;}
			}
			else { FlD=false;}
			
			if(ForJoin94.DvD < 0.6f && ForJoin94.HvD.collider.name == "e1")
			{
				if(ForJoin94.HvD.collider.transform.position.x == ForJoin94.MvD.position.x)
				{
					FvD=true;
				}
				else { FvD=false;}
			}
			else { FvD=false;}
		}

		if(boo == true)
		{
			 if(ForJoin94.Do2D < 0.6f && ForJoin94.Ho2D.collider.name == "t1")
			{
				if(ForJoin94.Ho2D.collider.transform.position.x == ForJoin94.Mo2D.position.x)
				{
					Fo2D=true;
				}
				else { Fo2D=false;}
			}
			else { Fo2D=false;}
		}
		
		if(hoo == true)
		{
			// The last two groups compare y positions, while the first four compare x; both tests
			// use exact float equality with no tolerance.
			if(ForJoin94.Do3R < 0.6f && ForJoin94.Ho3R.collider.name == "d")
			{
				if(ForJoin94.Ho3R.collider.transform.position.y == ForJoin94.Mo3R.position.y)
				{
					Fo3R=true;
				}
				else { Fo3R=false;}
			}
			else { Fo3R=false;}
		}
		
		if(ras == true)
		{
			if(ForJoin94.DrR < 0.6f && ForJoin94.HrR.collider.name == "a")
			{
				if(ForJoin94.HrR.collider.transform.position.y == ForJoin94.MrR.position.y)
				{
					FrR=true;
				}
				else { FrR=false;}
			}
			else { FrR=false;}
			
			if(ForJoin94.DhR < 0.6f && ForJoin94.HhR.collider.name == "v")
			{	
				if(ForJoin94.HhR.collider.transform.position.y == ForJoin94.MhR.position.y)
				{
					FhR=true;
				}
				else { FhR=false;}
			}
			else { FhR=false;}
			
			if(ForJoin94.DvR < 0.6f && ForJoin94.HvR.collider.name == "e2") 
			{
				if(ForJoin94.HvR.collider.transform.position.y == ForJoin94.MvR.position.y)
				{
					FvR=true;
				}
				else { FvR=false;}
			}
			else { FvR=false;}
			
			
			if(ForJoin94.Ds3R < 0.6f && ForJoin94.Hs3R.collider.name == "t1") 
			{
				if(ForJoin94.Hs3R.collider.transform.position.y == ForJoin94.Ms3R.position.y)
				{
					Fs3R=true;
				}
				else { Fs3R=false;}
			}
			else { Fs3R=false;}
		}

	}
} 

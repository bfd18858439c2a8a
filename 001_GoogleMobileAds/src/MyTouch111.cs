/*
 * Handles single-finger dragging in a level and detects when its groups of objects join. Update
 * turns a touch into ObjBegan, ObjMove and ObjEnded calls on the touched object's parent, or on
 * the plane's parent when the plane is hit. ObjMove follows the finger, clamps the board by zoom
 * and records the drag path; ObjEnded snaps to whole units or steps back along that path when
 * NewRay.flag is set. Six Updates after each release, Join refreshes the link flags through
 * JoiningFlag, reparents each ready group under its partner's parent and clears that group's
 * static flag. Once all six are clear it runs the win sequence, 181 frames before Update shows the
 * LevelComplete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch111 : MonoBehaviour {
	/// <summary>
	/// One pending flag per join group. Start sets all of them true, and Join clears each one as
	/// its group joins. Touch handling in Update stops once all six are false. Being static, they
	/// keep their values across scene loads, which is why Start resets them.
	/// </summary>
	public static bool haw, san, mal, bal, bor, fij;	
	/// <summary>
	/// Per-link readiness flags written by JoiningFlag and read by Join. haw, san, mal and bor each
	/// need two of them true, while bal and fij need one each.
	/// </summary>
	bool FnR, FrR, FaR, Fa1R, Fl1R, Fi5R, Fa2D, Fr1D, Fb2D, Fi2D;
	/// <summary>
	/// i is the index of the last position stored in pos during a drag, and j is the entry ObjEnded
	/// falls back to; -1 means nothing is recorded. Update resets both when a new non-plane object
	/// is grabbed.
	/// </summary>
	int i = -1, j;
	/// <summary>
	/// Join plays the connect sound only while count stays below this, so only the first five joins
	/// play it.
	/// </summary>
	int w1 = 6;
	bool music;
	bool isdown;
	/// <summary>
	/// Path of the current drag. ObjMove appends one entry each time the dragged object's position
	/// changes while NewRay.flag is false.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Position the object had when the touch began. ObjEnded returns to it when stepping back runs
	/// past the first recorded entry.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// Object position minus the touch point unprojected at the object's depth. ObjMove adds it
	/// back so the grabbed point stays under the finger instead of the object jumping to center on
	/// it.
	/// </summary>
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the completion timer. work false blocks all further dragging once the
	/// LevelComplete animation starts.
	/// </summary>
	public static bool over,work;
	int timer;
	public Transform mid;
	Animator light;
	public static int levelno;
	/// <summary>
	/// count is the number of joins made so far, compared with w1; wait is the number of frames
	/// since w was set.
	/// </summary>
	int count,wait;
	/// <summary>
	/// Set when a touch ends, so that Join runs a few frames later.
	/// </summary>
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;

	/// <summary>
	/// Scene index of this level, used in the analytics event name.
	/// </summary>
	int lno=0,coin;

	void Start () {		
		// GameObject.Find returns null when no object has the name, so each of these objects must
		// exist, or the later calls on them throw.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find ("LevelComplete").transform;
		plane = GameObject.Find ("GameObject").transform;
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		// Statics keep their values from a previously loaded level, so every group is marked
		// pending again here.
		haw = san = mal = bal = bor =fij = true;
		FnR = FrR = FaR = Fa1R = Fl1R = Fi5R = Fa2D = Fr1D = Fb2D = Fi2D = false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// The end particles stay off and hidden until Join's win sequence turns them on.
		p.enabled = false;
		p.renderer.enabled=false;
		p1.enabled = false;
		p1.renderer.enabled=false;
		p2.enabled = false;
		p2.renderer.enabled=false;
		p3.enabled = false;
		p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer = 0;
		work=true;
	}

	void Update () 
	{
		// Raised elsewhere, handled once, then cleared below. Coins are granted only when the
		// stored LevelCount does not exceed this scene's index. For example, scene 3 with
		// LevelCount 3 adds 5 coins and stores 4, so replaying scene 3 later adds nothing.
		if(soldavik_demo.incr_coin)
		{

			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go=true;
			}

			soldavik_demo.incr_coin = false;
		}
		// Delays Join after a release. The Update after the release makes wait 1; on the sixth
		// such Update wait reaches 6, Join runs and the counter resets. A release in between does
		// not restart the count.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;
			w = false;
		}

		// After 181 counted frames the level-complete panel is shown and dragging stops. timer is
		// not reset, so this block repeats on each later frame with the same values.
		if(over)
			timer++;

		if (timer > 180) 
		{
			
				over=false;
				work=false;
				level.GetComponent<Animator>().SetBool ("on", true);
				onhit.isadd=true;
		}
		// mov latches. Two or more fingers disable dragging, and only a frame with no touches
		// enables it again, so lifting one finger of a pinch does not start a drag.
		int cnt = Input.touchCount;

		if(cnt==0)
		{
			mov=true;
		}
		
		if(cnt>=2)
		{
			mov=false;
		}

		if(haw || san ||mal || bal ||bor ||fij)  //Condition to avoid update after the level is complete
		{					
			if(mov && work && cnt == 1)		//Condition added to allow game to only allow single touch on screen
			{
				Touch touch = Input.GetTouch(0);  //To cast touch results into a variable

				if(touch.phase == TouchPhase.Began)  //To check and run code at the beginning of touch on the screen
				{
					Ray theRay = Camera.main.ScreenPointToRay(touch.position);   //Raycast to find which object is touched
					RaycastHit hit;
					// Cleared first so that a touch hitting nothing leaves g null, and the Moved,
					// Stationary and Ended branches below then do nothing for it.
					g = null;
					if(Physics.Raycast (theRay, out hit))				//Returns true if touch is detected, name of touched object stored in hit.collider
					{
						g = hit.collider.gameObject;
					// Hits on the plane and on these named objects are not dragged this way. For
					// any other hit, the parent transform is what moves.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")  //Code does not work if these object are touched
					{
						t = g.transform.parent;						
						// A new drag starts with an empty path.
						i = j = -1;
						print(t.name);
						// Parents with these names keep their position. Any other parent is set to
						// z -2 for the drag, and ObjBegan records its start.
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
							ObjBegan(t);
						}
					}
					// Touching the plane drags its parent, and i and j are left as they were.
					if(g.name == "Plane")
					{
						t = g.transform.parent;
						ObjBegan(t);
					}
					}
				}

				// Moved and Stationary both call ObjMove, so the position is recomputed on every
				// frame the finger is down, even without motion.
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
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
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
							ObjMove(t);
						}

					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				
				// Every release that started on a hit object schedules Join through w, whatever
				// that object was.
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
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

	void ObjBegan(Transform t1)
	{
		// Stores the start position and its screen depth, then the offset between the object and
		// the touch point unprojected at that same depth; ObjMove reuses both. Example: an object
		// at x 3 and a touch unprojecting to x 2.5 give an offset x of 0.5.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		TempPos = t1.position;
	}
	
	void ObjMove(Transform t1)  //For updating the object
	{
		// Unprojects the current touch at the depth stored by ObjBegan and adds the grab offset.
		Vector3 q = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint(q) + offset;

		
	// The board is clamped to a box that shrinks as orthographicSize, read from this object's
	// camera, grows. For example, size 12.5 allows x and y within -3..3, and size 10.5 allows x
	// within -4..4 and y within -5..5. Above 14.4 and up to 15 the board is pinned at 0. Below 8
	// or above 15 no band matches, so the board does not move.
	if(t1.name=="GameObject")
		{
			
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{				
				if(curPos.x >  0)
				{
					curPos.x = 0;				
				}	
				if(curPos.x < -0)
				{
					curPos.x = -0;				
				}

				if(curPos.y >  0)
				{
					curPos.y = 0;				
				}	
				if(curPos.y < -0)
				{
					curPos.y = -0;				
				}
				t1.position = curPos;							
			}
			
			if(camera.orthographicSize >=14 && camera.orthographicSize <= 14.4f)
			{
				if(curPos.x >  1)
				{
					curPos.x = 1;				
				}	
				if(curPos.x < -1)
				{
					curPos.x = -1;				
				}

				if(curPos.y >  1)
				{
					curPos.y = 1;				
				}	
				if(curPos.y < -1)
				{
					curPos.y = -1;				
				}
				t1.position = curPos;				
			}
			
			if(camera.orthographicSize >=13 && camera.orthographicSize < 14)
			{
				if(curPos.x >  2)
				{
					curPos.x = 2;				
				}	
				if(curPos.x < -2)
				{
					curPos.x = -2;				
				}

				if(curPos.y >  2)
				{
					curPos.y = 2;				
				}	
				if(curPos.y < -2)
				{
					curPos.y = -2;				
				}
				t1.position = curPos;
			}
			
			if(camera.orthographicSize >=12 && camera.orthographicSize < 13)
			{
				if(curPos.x >  3)
				{
					curPos.x = 3;				
				}	
				if(curPos.x < -3)
				{
					curPos.x = -3;				
				}

				if(curPos.y >  3)
				{
					curPos.y = 3;				
				}	
				if(curPos.y < -3)
				{
					curPos.y = -3;				
				}
				t1.position = curPos;
			}
			
			if(camera.orthographicSize >=11 && camera.orthographicSize < 12)
			{
				if(curPos.x >  3)
				{
					curPos.x = 3;				
				}	
				if(curPos.x < -3)
				{
					curPos.x = -3;				
				}

				if(curPos.y >  4)
				{
					curPos.y = 4;				
				}	
				if(curPos.y < -4)
				{
					curPos.y = -4;				
				}
				t1.position = curPos;
			}
			
			if(camera.orthographicSize >=10 && camera.orthographicSize < 11)
			{
				if(curPos.x >  4)
				{
					curPos.x = 4;				
				}	
				if(curPos.x < -4)
				{
					curPos.x = -4;				
				}

				if(curPos.y >  5)
				{
					curPos.y = 5;				
				}	
				if(curPos.y < -5)
				{
					curPos.y = -5;				
				}
				t1.position = curPos;
			}
			
			if(camera.orthographicSize >=9 && camera.orthographicSize < 10)
			{
				if(curPos.x >  4)
				{
					curPos.x = 4;				
				}	
				if(curPos.x < -4)
				{
					curPos.x = -4;				
				}

				if(curPos.y >  6)
				{
					curPos.y = 6;				
				}	
				if(curPos.y < -6)
				{
					curPos.y = -6;				
				}
				t1.position = curPos;
			}
			
			if(camera.orthographicSize >=8 && camera.orthographicSize < 9)
			{
				if(curPos.x >  5)
				{
					curPos.x = 5;				
				}	
				if(curPos.x < -5)
				{
					curPos.x = -5;				
				}

				if(curPos.y >  7)
				{
					curPos.y = 7;				
				}	
				if(curPos.y < -7)
				{
					curPos.y = -7;				
				}
				t1.position = curPos;
			}
		}
		else
		{					
			t1.position = curPos;

			// While NewRay.flag is false, a position is appended only when it differs from the
			// last stored one, and j follows i so ObjEnded knows the newest entry. Example:
			// positions A, A, B give pos[0]=A, pos[1]=B and i=j=1.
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

				// Refreshes the link flags after every move of a non-board object.
				JoiningFlag();
		}
	}
	
	void ObjEnded(Transform t1)  //Called after touch phase ends
	{
		// Both axes are rounded to whole units, and the board keeps its z.
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);

		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(x, y, t1.position.z);
		}

		// The second NewRay.flag check below decides the final position and overwrites what the
		// first one sets. The object always ends at z -1.
		if(t1.name != "GameObject")
		{		
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}

				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);	
				}
			}

			else
			{
				t1.position = new Vector3(x, y, -2f);
			}

			// When NewRay.flag is set at release, the object steps back up to two stored entries,
			// or goes to scanPos when the entries run out. Example: with entries 0..4 and j 4 it
			// ends at rounded pos[2]; with j 1 it ends at scanPos; with j -1 it goes to TempPos.
			// doray is cleared in each case.
			if(NewRay.flag == true)
			{
				if (j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}

				else
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);	
					if(NewRay.flag == true)
					{
						if(j == -1)
						{							
							t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
						}

						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);	
						}
					}
					NewRay.doray = false;
				}
			}

			else
			{
				// Without the flag the object keeps its rounded grid position and returns to z -1.
				t1.position = new Vector3(t1.position.x , t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}
	
	void Join ()   //When Joing condition satisfied the code written here is executed
	{
		// m falls back to the board's transform until a joining group supplies its partner's
		// parent.
		Transform m = plane;
		// The flags are refreshed before testing. Every group that is still pending and has all
		// its flags true joins in this same call, so several can join at once.
		JoiningFlag();
		JoiningFlag();
		
		if (haw == true && FaR == true && Fa1R == true)
		{
			count++;
			if(count < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			// Every descendant of HaR, except the root itself (matched by name), is detached from
			// its own children and reparented under m; those tagged Run are made visible. Inside
			// these loops p is the loop Transform, not the ParticleEmitter field.
			m = ForJoin111.MaR.parent;
			
			Transform[] h1 = ForJoin111.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h1)
			{				
				if (p.name != ForJoin111.HaR.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}				
			}	
			
			h1 = ForJoin111.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h1)
			{
				if (p.name != ForJoin111.Ha1R.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}				
			}	
			
			// Clearing the group flag makes JoiningFlag and Join skip this group from now on.
			haw = false;			
		}
		
		// The remaining groups repeat the same steps with their own ForJoin111 transforms.
		if (san == true && FnR == true && FrR == true)
		{	
			count++;
			if(count < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			m = ForJoin111.MnR.parent;
			
			Transform[] h2 = ForJoin111.HnR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h2)
			{
				if (p.name != ForJoin111.HnR.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}				
			}	
			
			h2 = ForJoin111.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h2)
			{
				if (p.name != ForJoin111.HrR.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}								
			}
			san = false;
		}
		
		if (mal == true && Fl1R == true && Fi5R == true)
		{
			count++;		
			if(count < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			m = ForJoin111.Ml1R.parent;
			
			Transform[] h3 = ForJoin111.Hl1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h3)
			{
				if (p.name != ForJoin111.Hl1R.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}				
			}	
			
			h3 = ForJoin111.Hi5R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h3)
			{
				if (p.name != ForJoin111.Hi5R.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}								
			}
			mal = false;
		}		
		
		// This group has a single link, and it makes objects tagged RunU visible rather than Run.
		if (bal == true && Fa2D == true)
		{	
			count++;
			if(count < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			m = ForJoin111.Ma2D.parent;
			
			Transform[] h4 = ForJoin111.Ha2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h4)
			{
				if (p.name != ForJoin111.Ha2D.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "RunU")
					{
						p.renderer.enabled = true;
					}
				}				
			}	

            bal = false;
        }
		
		if (bor == true && Fr1D == true && Fb2D == true)
		{	
			count++;
			if(count < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			m = ForJoin111.Mr1D.parent;
			
			Transform[] h5 = ForJoin111.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h5)
			{
				if (p.name != ForJoin111.Hr1D.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}				
			}	
			
			h5 = ForJoin111.Hb2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h5)
			{
				if (p.name != ForJoin111.Hb2D.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}								
			}

            bor = false;
        }
		
		if (fij == true && Fi2D == true)
		{	
			count++;
			if(count < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			m = ForJoin111.Mi2D.parent;
			
			Transform[] h6 = ForJoin111.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h6)
			{
				if (p.name != ForJoin111.Hi2D.transform.name)
				{
					
					p.DetachChildren ();
					p.parent = m;
					if(p.tag == "Run")
					{
						p.renderer.enabled = true;
					}
				}				
			}

            fij = false;
        }
		
		// music guards the win sequence so it runs once. This point is first reached in the call
		// that made the last join, so m is the parent from the last group joined in that call.
		if(haw == false && san == false && mal == false && bal == false && bor == false && fij == false && music == true)  //Code run after last join happen
		{
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;

			hcoin.renderer.enabled = false;

			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled=false;

			audio.clip=success;
			audio.Play();

			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;

			// Everything under that parent, except objects named like mid, is moved under mid. mid
			// and the board are then centered at a fixed zoom of 12.
			Transform[] h7 = m.transform.GetComponentsInChildren<Transform>();
			foreach (Transform p in h7)
			{
				if (p.name != mid.name)
				{
					
					p.DetachChildren ();
					p.parent = mid;					
				}				
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);

			light.SetBool("on",true);
			// Starts Update's 181-frame countdown to the LevelComplete animation.
			over=true;	
			levelno = Application.loadedLevel+1;
			// Same first-completion test as the coin grant in Update, so dowork is set only when
			// this level has not been credited yet.
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent ("Level "+lno);

			// Matches the row whose user_name equals the signed-in user's username.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// PlayerPrefs is read here, on the main thread, before the asynchronous query starts.
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// The continuation runs after the query finishes, possibly off the main thread. It
			// writes the totals read from PlayerPrefs when the query was sent to the current
			// user's row.
			query.FirstAsync().ContinueWith(t => 
			{
				// t here is the finished query task, not the dragged transform field.
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
			});


		}		
	}
	
	/// <summary>
	/// A link flag is true only when its ForJoin111 distance is under 0.6, the expected collider
	/// name is hit, and one coordinate equals the partner's exactly. That coordinate is x for the
	/// D-suffixed links and y for the R-suffixed ones. The comparison is an exact float equality,
	/// and ObjEnded rounds released objects to whole units. Example: Da2D 0.4, collider l and both
	/// x equal to 3 give Fa2D true; Da2D 0.7 gives false.
	/// </summary>
	void JoiningFlag()  //Function for all joining conditions, always keep checking wether Join is possible or not
	{
		// Flags of groups that have already joined are no longer updated.
		if (bal == true)
		{
			if (ForJoin111.Da2D < 0.6f && ForJoin111.Ha2D.collider.name == "l")
			{					
				if(ForJoin111.Ha2D.collider.transform.position.x == ForJoin111.Ma2D.position.x )
				{
					Fa2D = true;				
				}
				else
				{
					Fa2D = false;
				}				
			}
			else
			{
				Fa2D = false;
			}
		}

		if(bor == true)
		{
			if (ForJoin111.Dr1D < 0.6f && ForJoin111.Hr1D.collider.name == "a3")
			{					
				if(ForJoin111.Hr1D.collider.transform.position.x == ForJoin111.Mr1D.position.x )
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
			
			if (ForJoin111.Db2D < 0.6f && ForJoin111.Hb2D.collider.name == "o1")
			{					
				if(ForJoin111.Hb2D.collider.transform.position.x == ForJoin111.Mb2D.position.x )
				{
					Fb2D = true;				
				}
				else
				{
					Fb2D = false;
				}				
			}
			else
			{
				Fb2D = false;
			}
		}

		if(fij == true)
		{
			if (ForJoin111.Di2D < 0.6f && ForJoin111.Hi2D.collider.name == "j")
			{					
				if(ForJoin111.Hi2D.collider.transform.position.x == ForJoin111.Mi2D.position.x )
				{
					Fi2D = true;				
				}
				else
				{
					Fi2D = false;
				}				
			}
			else
			{
				Fi2D = false;
			}
		}

		// These three groups compare y instead of x.
		if(haw == true)   //Code for each joining condition in the level
		{
			if (ForJoin111.DaR < 0.6f && ForJoin111.HaR.collider.name == "w")
			{					
				if(ForJoin111.HaR.collider.transform.position.y == ForJoin111.MaR.position.y )
				{								
						FaR = true;
				}
				else
				{
					FaR = false;
				}				
			}
			else
			{
				FaR = false;
			}
			
			if (ForJoin111.Da1R < 0.6f && ForJoin111.Ha1R.collider.name == "i")
			{
				if(ForJoin111.Ha1R.collider.transform.position.y == ForJoin111.Ma1R.position.y)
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
		
		if(san == true)
		{			
			if (ForJoin111.DnR < 0.6f && ForJoin111.HnR.collider.name == "t")
			{					
				if(ForJoin111.HnR.collider.transform.position.y == ForJoin111.MnR.position.y )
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
			
			if (ForJoin111.DrR < 0.6f && ForJoin111.HrR.collider.name == "i2")
			{					
				if(ForJoin111.HrR.collider.transform.position.y == ForJoin111.MrR.position.y )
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
		
		if(mal == true)
		{
			if (ForJoin111.Dl1R < 0.6f && ForJoin111.Hl1R.collider.name == "d")
			{					
				if(ForJoin111.Hl1R.collider.transform.position.y == ForJoin111.Ml1R.position.y )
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
			
			if (ForJoin111.Di5R < 0.6f && ForJoin111.Hi5R.collider.name == "v")
			{					
				if(ForJoin111.Hi5R.collider.transform.position.y == ForJoin111.Mi5R.position.y )
				{								
						Fi5R = true;
				}
				else
				{
					Fi5R = false;
				}				
			}
			else
			{
				Fi5R = false;
			}
		}										
	}	
}

/*
 * Runs one puzzle level on a touch screen: a one-finger drag moves either the board, clamped by
 * camera zoom, or a piece, whose path is recorded while NewRay.flag is clear and walked back on
 * release while it is set. Each release snaps the piece to whole coordinates, and six frames later
 * Join uses the alignment flags from JoiningFlag to reparent each aligned group under its
 * ForJoin121 target. When all six group flags are cleared it plays the finish effects, recentres
 * the view, raises soldavik_demo.dowork on a first clear, logs an event and saves coin and hint
 * totals to Parse. Update also awards coins whenever soldavik_demo.incr_coin is raised.
 */
using UnityEngine;
using Parse;

public class MyTouch121 : MonoBehaviour
{
	/// <summary>
	/// One flag per piece group, true while that group is still unjoined; Join clears each one
	/// once, and all six false stops touch handling. They are static, and statics keep their values
	/// across scene loads, which is why Start sets them back to true.
	/// </summary>
	public static bool him,nil,wha,asi,pac,eve;
	/// <summary>
	/// Per-piece alignment results written by JoiningFlag and read by Join; the R flags compare y
	/// coordinates, the D flags compare x coordinates.
	/// </summary>
	bool FmR,Fa2R,Fl1R;								/// variables
	bool FhD,FsD,Fa1D,FfD,FvD,Fe3D;

	/// <summary>
	/// i is the index of the last recorded trail entry in pos and j the entry ObjEnded steps back
	/// from; both are -1 when nothing is recorded, and touching a new piece resets them.
	/// </summary>
	int i = -1;
	int j;
	/// <summary>
	/// The connect clip plays only while count is below this, so of six group joins the first five
	/// play it and the sixth does not.
	/// </summary>
	int w1 = 6;
	/// <summary>
	/// Drag trail: the first move and each later change of position add one entry, so 5000 entries
	/// bound what a single drag can record.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// Once-only guard for the level-complete block in Join.
	/// </summary>
	bool music = true;
	bool isdown = false;

	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q = Vector3.zero;
	Vector3 Border = Vector3.zero;
	float l;
	Transform t;

	/// <summary>
	/// Cleared by any touch with two or more fingers and set again only when no finger touches, so
	/// a pinch does not turn into a drag when one finger lifts first.
	/// </summary>
	bool mov = true;

	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	
	PinchZoom pinch;
	
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame counter in Update; work gates all touch handling.
	/// </summary>
	public static bool over=false;
	public static bool work=false;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count=0;
	/// <summary>
	/// wait counts frames after a release while w is set; Join runs once it passes 5.
	/// </summary>
	int wait=0;
	bool w = false;
	
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	/// <summary>
	/// Finds scene objects by name, so each named object must exist or the GetComponent calls
	/// throw; the four finish emitters stay hidden until Join enables them, and work turns input
	/// on.
	/// </summary>
	void Start ()
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();	
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();	
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();	
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();	
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		eve=pac=asi=wha=nil=him=true;
		
		FmR = Fa2R = Fl1R=FhD=FsD=Fa1D=FfD=FvD=Fe3D=false;	/// values in  variables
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
		over=false;
		timer = 0;
		work = true;
	}
	void Update ()
	{
		// Awards 5 coins only when the stored LevelCount is not beyond the current level index,
		// then moves LevelCount to the next index, so replaying a cleared level gives nothing. For
		// example on level 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4; a second
		// clear sees 4 > 3 and skips.
		if (soldavik_demo.incr_coin == true)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// A release sets w; wait then rises once per frame, so Join runs on the sixth frame after
		// the release frame and both counters reset.
		if (w == true)
			wait++;
		if (wait > 5)
		{
			Join ();
			wait = 0;
			w = false;
		}
		// After Join sets over, the LevelComplete animator starts after 180 more frames and work
		// shuts off touch input.
		if (over == true)
			timer++;
		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int touchCount = Input.touchCount;
		if (touchCount == 0)
			mov = true;
		if (touchCount >= 2)
			mov = false;
		// With every group joined no touch is handled; otherwise only one-finger touches are, and
		// only while mov and work are both true.
		if (him == false && nil == false && wha == false && asi == false && pac == false && eve == false)
		{
		}
		else if (mov == true && work == true)
		{
			if (touchCount == 1)///// touch one
			{
				Touch touch = Input.GetTouch (0);
				
				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay ((Vector3)touch.position);
					RaycastHit hit;
				
					g = null;
					if (Physics.Raycast (ray, out hit))
					{
						g = hit.collider.gameObject;
						// Hits on Plane, on L, B, U, R or on the menu buttons are not treated as
						// pieces here.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent;
							// Starting a new drag clears the trail.
							i = j = -1;
							print (t.name);
							// Children of these named parents stay where they are; any other
							// parent is a piece, lifted to z -2 while dragged.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjBegan (t);
							}
						}
						// A hit on Plane drags its parent; ObjMove treats a parent named
						// GameObject as the board.
						if (g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
				// Moved and Stationary use g and t from the Began hit. If that touch hit nothing,
				// g is null and they do nothing.
				if (g != null && touch.phase == TouchPhase.Moved)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
					{
						ObjMove (t);
					}
				}//   touch moved
				if (g != null && touch.phase == TouchPhase.Stationary)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
					{
						ObjMove (t);
					}
				}//  touch stationary
				if (g != null && touch.phase == TouchPhase.Ended)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjEnded (t);
						}
					}
					if (g.name == "Plane")
					{
						ObjEnded (t);
					}
					// Every release that began on a hit schedules Join, even for the board or
					// buttons.
					w = true;
				}
			}// touch one
		}// work true
		}//update
		/// <summary>
		/// Stores the offset between the object and the touch point unprojected at the object's own
		/// screen depth, so ObjMove keeps the grabbed spot under the finger instead of jumping the
		/// object's centre to it. scanPos and TempPos keep the start position for ObjEnded.
		/// </summary>
		void ObjBegan (Transform t1)
		{
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);
			offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
			TempPos = t1.position;
			if (t1.name != "GameObject")
			{
			}
		}
		void ObjMove (Transform t1)
		{
			// Uses screenPoint.z and offset from ObjBegan, so ObjBegan must have run for this
			// touch first.
			Vector3 scanPos1 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
			
			scanPos1 = (Camera.main.ScreenToWorldPoint (scanPos1)) + offset;
			// The board is clamped tighter as orthographicSize grows: pinned at the origin above
			// 14.4 up to 15, widening to ±5 in x and ±7 in y from 8 to 9. For example at size 12.5
			// a drag to (4.2, -3.7) becomes (3, -3). Outside 8 to 15 no range matches and the
			// board stays put. camera is the Camera on this script's own GameObject.
			if (t1.name == "GameObject")
			{
				if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
				{
					if (scanPos1.x > 0)
						scanPos1.x = 0;
					if (scanPos1.x < -0f)
						scanPos1.x = -0f;
					if (scanPos1.y > 0)
						scanPos1.y = 0;
					if (scanPos1.y < -0f)
						scanPos1.y = -0f;
					t1.position = scanPos1;
				}

				if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
				{
					if (scanPos1.x > 1)
						scanPos1.x = 1;
					if (scanPos1.x < -1)
						scanPos1.x = -1;
					if (scanPos1.y > 1)
						scanPos1.y = 1;
					if (scanPos1.y < -1)
						scanPos1.y = -1;
					t1.position = scanPos1;
				}

				if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
				{
					if (scanPos1.x > 2)
						scanPos1.x = 2;
					if (scanPos1.x < -2)
						scanPos1.x = -2;
					if (scanPos1.y > 2)
						scanPos1.y = 2;
					if (scanPos1.y < -2)
						scanPos1.y = -2;
					t1.position = scanPos1;
				}

				if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
				{
					if (scanPos1.x > 3)
						scanPos1.x = 3;
					if (scanPos1.x < -3)
						scanPos1.x = -3;
					if (scanPos1.y > 3)
						scanPos1.y = 3;
					if (scanPos1.y < -3)
						scanPos1.y = -3;
					t1.position = scanPos1;
				}

				if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
				{
					if (scanPos1.x > 3)
						scanPos1.x = 3;
					if (scanPos1.x < -3)
						scanPos1.x = -3;
					if (scanPos1.y > 4)
						scanPos1.y = 4;
					if (scanPos1.y < -4)
						scanPos1.y = -4;
					t1.position = scanPos1;
				}

				if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
				{
					if (scanPos1.x > 4)
						scanPos1.x = 4;
					if (scanPos1.x < -4)
						scanPos1.x = -4;
					if (scanPos1.y > 5)
						scanPos1.y = 5;
					if (scanPos1.y < -5)
						scanPos1.y = -5;
					t1.position = scanPos1;
				}

				if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
				{
					if (scanPos1.x > 4)
						scanPos1.x = 4;
					if (scanPos1.x < -4)
						scanPos1.x = -4;
					if (scanPos1.y > 6)
						scanPos1.y = 6;
					if (scanPos1.y < -6)
						scanPos1.y = -6;
					t1.position = scanPos1;
				}
				if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
				{
					if (scanPos1.x > 5)
						scanPos1.x = 5;
					if (scanPos1.x < -5)
						scanPos1.x = -5;
					if (scanPos1.y > 7)
						scanPos1.y = 7;
					if (scanPos1.y < -7)
						scanPos1.y = -7;
					t1.position = scanPos1;
				}
			}else
			{
				// Pieces follow the finger without clamping. While NewRay.flag is clear the trail
				// grows and j follows i; while it is set the trail stays frozen.
				t1.position = scanPos1;
				if (NewRay.flag == false)
				{
					if (i == -1)
					{
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
					else if (t1.position != TempPos)
					{
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
					j = i;
				}

				// Flags are re-evaluated on every move frame, so they follow the piece's current
				// position.
				JoiningFlag();
			}
		}
		/// <summary>
		/// Snaps the released object to whole x and y values, which the exact coordinate equality
		/// in JoiningFlag depends on.
		/// </summary>
		void ObjEnded (Transform t1)
		{
			float k = Mathf.Round (t1.position.x);
			float m = Mathf.Round (t1.position.y);
		
		// The board keeps its own z.
		if (t1.name == "GameObject")
			{
				t1.position = new Vector3 (k, m, t1.position.z);
			}
			
			if (t1.name != "GameObject")
			{
				
				// When NewRay.flag is set on release, the piece goes back along its trail: to the
				// start position if nothing was recorded, otherwise to earlier recorded entries.
				// With only one recorded entry, j-- reaches -1 and it goes back to the drag start.
				if (NewRay.flag == true)
				{
					if (j == -1)
					{
						t1.position = TempPos;
					} else
					{
						t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
					}
				} else
				{
					t1.position = new Vector3 (k, m, -2f);
				}
				
				// This second pass sets the resting z of -1 and steps further back along the
				// trail: from j it goes back up to two entries, so with j = 4 the piece ends at
				// rounded pos[2]; once j reaches -1 it lands on the drag start scanPos. Every path
				// clears NewRay.doray.
				if (NewRay.flag == true)
				{
					if (j == -1)
					{
						t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
						NewRay.doray=false;
					} else
					{
						j--;
						t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						if (NewRay.flag == true)
						{
							if (j == -1)
							{
								t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
							} else
							{
								j--;
								t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
							}
						}
						NewRay.doray=false;
					}
					
				} 
				else
				{
					// Without NewRay.flag the snapped x and y from above stay and only z drops to
					// -1.
					t1.position = new Vector3 (t1.position.x,t.position.y, -1f);
					NewRay.doray=false;
				}
			}
			
		}
		/// <summary>
		/// For each group still pending whose alignment flags are all true, counts the join, plays
		/// the connect clip and moves everything under the group's ForJoin121 H pieces onto the
		/// parent of its M transform, then clears the group flag so that group joins only once.
		/// </summary>
		void Join()
		{
			
			Transform t2 = plane;
		// JoiningFlag runs again here so the flags reflect the snapped position ObjEnded set on
		// release.
		JoiningFlag ();
		
		JoiningFlag ();
		
			Transform [] al;
			if (him == true && FmR == true && Fa2R == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play ();
				}
				t2 = ForJoin121.MmR.parent;
			
			// GetComponentsInChildren includes the root, hence the name check. The array is taken
			// before any change, and DetachChildren puts each descendant directly under t2 rather
			// than carrying its own children along. Only Run-tagged transforms are made visible.
			al=ForJoin121.HmR.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.HmR.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				al=ForJoin121.Ha2R.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.Ha2R.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				him = false;
			}
			if (nil == true && Fl1R == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play ();
				}
				t2 = ForJoin121.Ml1R.parent; 
				al=ForJoin121.Hl1R.transform.GetComponentsInChildren<Transform>();
				
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.Hl1R.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				nil = false;
			}
			if (wha == true && FhD == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play ();
				}
				t2 = ForJoin121.MhD.parent; 
				al=ForJoin121.HhD.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.HhD.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				wha = false;
			}
			if (asi == true && FsD == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play ();
				}
				t2 = ForJoin121.MsD.parent; 
				al=ForJoin121.HsD.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.HsD.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				asi = false;
			}
			if (pac == true && Fa1D == true && FfD == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play ();
				}
				t2 = ForJoin121.Ma1D.parent; 
				al=ForJoin121.Ha1D.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.Ha1D.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				al=ForJoin121.HfD.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.HfD.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				pac = false;
			}
			if (eve == true && FvD == true && Fe3D == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play ();
				}
				t2 = ForJoin121.MvD.parent; 
				al=ForJoin121.HvD.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.HvD.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				al=ForJoin121.He3D.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform a in al)
				{
					if (a.name != ForJoin121.He3D.transform.name)
					{
						a.DetachChildren ();
						a.parent = t2;
						if (a.tag == "Run")
							a.renderer.enabled = true;
					}
				}
				eve = false;
			}
			// music keeps this block to one run. t2 is the target parent of the last group joined
			// in this call, in the order him, nil, wha, asi, pac, eve, or plane if none joined;
			// its whole subtree except mid is flattened under mid before mid and plane are centred
			// and zoom is set to 12.
			if (him == false && nil == false && wha == false && asi == false && pac == false && eve == false && music == true)
			{
				pinch =	GetComponent<PinchZoom>();
				pinch.enabled =	false;	//unity 4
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
				audio.Play ();
				p.enabled = true;
				p.renderer.enabled = true;
				p1.enabled = true;	
				p1.renderer.enabled = true;
				p2.enabled = true;	
				p2.renderer.enabled = true;	
				p3.enabled = true;	
				p3.renderer.enabled = true;	
				
			
				al=t2.transform.GetComponentsInChildren<Transform>();
				foreach (Transform ams in al)
				{
					if (ams.name != mid.name)
					{	
						ams.DetachChildren ();
						ams.parent = mid;
					}
				}
			
				mid.position = new Vector3 (0, 0, mid.position.z);
				camera.orthographicSize = 12.0f;
				plane.position = new Vector3 (0, 0, plane.position.z);
				light.SetBool("on",true );
			// over starts the 180-frame countdown in Update to the LevelComplete animation.
			over=true;
			levelno=Application.loadedLevel+1;
			// soldavik_demo.dowork is set only on the first clear, matching the coin rule in Update.
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
			soldavik_demo.dowork=true;
					

			}
			
			FlurryManager.logEvent("Level "+lno);
			
			// Finds the first UserDataTable row for the signed-in user, so ParseUser.CurrentUser
			// must be set. The coin and hint totals are read before the query so the continuation,
			// which ContinueWith can run off Unity's main thread, only touches the ParseObject.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
		    {	
					ParseObject user_data_obj = t.Result;
				
				user_data_obj["total_coin_count"] = totalCoins;
				user_data_obj["total_hint_used_count"] = totalHints;
				user_data_obj.SaveAsync();
					
		});
		}
	}
	
	
	
	
	/// <summary>
	/// Recomputes the alignment flags of each group still pending; flags of joined groups keep
	/// their last value. A piece counts as aligned only when its ForJoin121 D value is under 0.6,
	/// its H collider has one expected name, and that collider's x (D flags) or y (R flags) equals
	/// the matching M transform's exactly. The test is exact float equality, so it holds only for
	/// identical coordinates, as after ObjEnded's rounding.
	/// </summary>
	void JoiningFlag ()
	{
		if (wha == true)
		{
			
			if (ForJoin121.DhD < 0.6 && ForJoin121.HhD.collider.name == "a4")
			{
				if (ForJoin121.HhD.collider.transform.position.x == ForJoin121.MhD.position.x)
				{
					FhD = true;
				} else
				{
					FhD = false;
				}
			} else
			{
				FhD = false;
			}
		}
		if (asi == true)
		{
			
			if (ForJoin121.DsD < 0.6 && ForJoin121.HsD.collider.name == "i1")
			{
				if (ForJoin121.HsD.collider.transform.position.x == ForJoin121.MsD.position.x)
				{
					FsD = true;
				} else
				{
					FsD = false;
				}
			} else
			{
				FsD = false;
			}
		}
		if (pac == true)
		{
			
			if (ForJoin121.Da1D < 0.6 && ForJoin121.Ha1D.collider.name == "c")
			{
				if (ForJoin121.Ha1D.collider.transform.position.x == ForJoin121.Ma1D.position.x)
				{
					Fa1D = true;
				} else
				{
					Fa1D = false;
				}
			} else
			{
				Fa1D = false;
			}
			if (ForJoin121.DfD < 0.6 && ForJoin121.HfD.collider.name == "i3")
			{
				if (ForJoin121.HfD.collider.transform.position.x == ForJoin121.MfD.position.x)
				{
					FfD = true;
				} else
				{
					FfD = false;
				}
			} else
			{
				FfD = false;
			}
		}
		if (eve == true)
		{
			
			if (ForJoin121.DvD < 0.6 && ForJoin121.HvD.collider.name == "e2")
			{
				if (ForJoin121.HvD.collider.transform.position.x == ForJoin121.MvD.position.x)
				{
					FvD = true;
				} else
				{
					FvD = false;
				}
			} else
			{
				FvD = false;
			}
			if (ForJoin121.De3D < 0.6 && ForJoin121.He3D.collider.name == "s1")
			{
				if (ForJoin121.He3D.collider.transform.position.x == ForJoin121.Me3D.position.x)
				{
					Fe3D = true;
				} else
				{
					Fe3D = false;
				}
			} else
			{
				Fe3D = false;
			}
		}
		// Unlike the groups above, him and nil compare y coordinates.
		if (him == true)
		{
			if (ForJoin121.DmR < 0.6 && ForJoin121.HmR.collider.name == "a")
			{
				if (ForJoin121.HmR.collider.transform.position.y == ForJoin121.MmR.position.y)
				{
					FmR = true;
				} else
				{
					FmR = false;
				}
			} else
			{
				FmR = false;
			}
			if (ForJoin121.Da2R < 0.6 && ForJoin121.Ha2R.collider.name == "y")
			{
				if (ForJoin121.Ha2R.collider.transform.position.y == ForJoin121.Ma2R.position.y)
				{
					Fa2R = true;
				} else
				{
					Fa2R = false;
				}
			} else
			{
				Fa2R = false;
			}
		}
		if (nil == true)
		{
			if (ForJoin121.Dl1R < 0.6 && ForJoin121.Hl1R.collider.name == "e1")
			{
				if (ForJoin121.Hl1R.collider.transform.position.y == ForJoin121.Ml1R.position.y)
				{
					Fl1R = true;
				} else
				{
					Fl1R = false;
				}
			} else
			{
				Fl1R = false;
			}
		}
	}
}

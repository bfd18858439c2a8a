/*
 * Runs one puzzle level of drag-and-join pieces. A single-finger touch is raycast to pick a piece
 * or the board, the piece is dragged with a fixed grab offset, and on release it is snapped to
 * whole numbers or stepped back along its recorded path when NewRay.flag is set. A few frames
 * after each release Join refreshes the connection flags through JoiningFlag and merges every
 * pending group whose required flags are all true. Once all six static group flags are false, Join
 * plays the completion effects, centres the board and saves coin and hint totals to a Parse table.
 * Update then waits 180 frames before turning on the level-complete animator.
 */
using UnityEngine;
using Parse;
public class MyTouch63 : MonoBehaviour {

	//flag for find path for Square
	public static bool roa;
	/// <summary>
	/// With roa, these six static group flags start true in Start and are set false by Join once
	/// their group is merged, so each group joins at most once.
	/// </summary>
	public static bool bak;
	public static bool gri;
	public static bool dee;
	public static bool sha;
	public static bool fer;
	/// <summary>
	/// Connection flags recomputed by JoiningFlag; a group merges only when all of its own flags
	/// are true, e.g. dee needs Fe3R and Fe4R, sha needs FhD, Fa2D, Fl2D and Fr3D.
	/// </summary>
	bool FaR;
	bool Fr2R;
	bool Fa2R;
	bool Fe3R;
	bool Fe4R;
	bool Fe3D;
	bool Fe5D;
	bool FhD;
	bool Fa2D;
	bool Fl2D;
	bool Fr3D;
	//end

	private int j;
	/// <summary>
	/// Set true in Start and cleared by the completion block in Join, so that block runs once per
	/// level load.
	/// </summary>
	private bool music;
	/// <summary>
	/// Index of the last entry written to pos for the current drag; -1 means nothing recorded yet,
	/// and each new touch on a piece resets it and j to -1.
	/// </summary>
	private int i=-1;
	private bool isdown;
	/// <summary>
	/// Join plays the connect clip only while count &lt; 6, i.e. for the first five group merges.
	/// </summary>
	private int w1=6;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	/// <summary>
	/// Drag path of the held piece: ObjMove appends a position only when it differs from the
	/// previous one, and ObjEnded walks back through it using j.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 q;
	private Vector3 Border ;
	float l;
	Transform t; 
	bool mov;//to check mouse drag or two fingers pinch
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
	/// Set by Join on completion; while true Update adds one to timer each frame.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Gates touch handling in Update; cleared once the completion delay passes.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	/// <summary>
	/// Frames counted since a release set w; Join runs when this passes 5.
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
	/// Build index of the loaded scene, used only in the analytics event name.
	/// </summary>
	int lno;
	int coin;


	/// <summary>
	/// Looks up scene objects by exact name, so every name used here must exist in the scene or the
	/// GetComponent calls fail.
	/// </summary>
	void Start () 
	{
		print ("player : "+PlayerPrefs.GetInt ("LevelCount"));
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Static fields keep their values across scene loads, so the group flags must be reset
		// here for a replayed level to start unsolved.
		fer = sha = dee = gri = bak = roa = true;	
		FaR = Fr2R = Fa2R = Fe3R = Fe4R = Fe3D = Fe5D = FhD = Fa2D = Fl2D = Fr3D = false;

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
		light.SetBool ("on", false);
		over = false;
		timer=0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// One-shot request raised outside this class; it is cleared below whether or not a reward
		// was given.
		if (soldavik_demo.incr_coin) 
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			// Rewards only a first clear: with LevelCount 3 on level 3, coins rise by 5 and
			// LevelCount becomes 4; replaying level 2 then changes nothing.
			if( PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel )
			{
				coin=coin+5;
			PlayerPrefs.SetInt("LevelCount", levelno);
			PlayerPrefs.SetInt("coins",coin);	
			PlayerPrefs.Save ();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		
		// w is set after every release that had a raycast target, piece or not; wait counts up
		// from the next frame and Join runs on the sixth, then both reset.
		if (w) 
		{
			wait++;		
		}
		if (wait > 5) 
		{
						Join ();
						wait=0;
						w=false;
				}
		if(over == true)
		{
			timer ++;
		}
		//after puzzle completed
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		
		// mov is forced false by two or more fingers and only restored when no fingers remain, so
		// a pinch cannot turn into a drag until all fingers lift.
		int touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			mov=true;
		}
		if(touchCount >= 2)
		{
			mov=false;
		}
		
		
		// Once every group is merged, touches are ignored.
		if(roa==false && bak==false && gri==false && dee==false && sha==false && fer==false)
		{
		
		}
		// if puzzle is not completed yet
		else
		{
		if(mov==true && work==true && touchCount == 1)
		{
		if(Input.GetTouch(0).phase == TouchPhase.Began)
		{		
			Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			// Cleared first so a touch that hits nothing leaves no target for the Moved,
			// Stationary and Ended phases.
			g = null;
		
			//1
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit))
			{	
				g =  hit.collider.gameObject;
				// Hits on the board or on these named controls skip the piece path; only the Plane
				// case below still drags.
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"  ) 
				{
					
					t=g.transform.parent;
					i=j=-1;
					print(t.name);
					// Children of these UI parents keep their position and are never dragged.
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name== "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						// Held pieces sit at z -2 while dragged; ObjEnded puts them back at z -1.
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjBegan(t);
					}
				}

			
				//2
				if(g.name=="Plane")
				{
					// Touching the board drags its parent; ObjMove clamps it only when that parent
					// is named GameObject.
					t=g.transform.parent;
					ObjBegan(t);
				}
				
			
			}
		}
		
		//if screen touched - Moved
		if(g != null && Input.GetTouch(0).phase == TouchPhase.Moved)
		{
			
		 	// 1
			if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
			{

				// Moved and Stationary repeat the Began filtering on the g and t stored at touch
				// start, so a drag stays on the object first touched.
				if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name== "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
				t.position = new Vector3(t.position.x,t.position.y,-2);
				ObjMove(t);
				}
			}
			
		
			// 2
			if(g.name=="Plane")
			{
				ObjMove(t);
			}
			
		
			
		}
		
		//if screen touched - Stationary
		if(g != null && Input.GetTouch(0).phase == TouchPhase.Stationary)
		{
			// 1
			if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
			{
				if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name== "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
				t.position = new Vector3(t.position.x,t.position.y,-2);
				ObjMove(t);
				}
			}

			// 2
			if(g.name=="Plane")
			{
				ObjMove(t);
			}
		}
		
		//if screen touch up- Ended
		if(g != null && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			// 1
			if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
			{	
				if(t.name=="Pause"  || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name== "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
				t.position = new Vector3(t.position.x,t.position.y,-2);
				ObjEnded(t);
				}
			}

			//2
			if(g.name=="Plane")
			{
				ObjEnded(t);
			}

				//wait a few frames before joining
				w = true;
			
		}
	
	}
      }
	}
	/// <summary>
	/// Records the drag start: scanPos is the fallback position for ObjEnded, and screenPoint.z
	/// keeps the object's depth for later screen-to-world conversions.
	/// </summary>
	void ObjBegan(Transform t1)
	{
				scanPos = t1.position;
				screenPoint = Camera.main.WorldToScreenPoint( scanPos );
				
				//for Utils TouchDelta
				offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x , Input.GetTouch(0).position.y, screenPoint.z ) );
				// Seeds TempPos so the first recorded move is compared with the start position.
				TempPos=t1.position;

			
			
		if(t1.name != "GameObject")
		{
		}
	}
	
	
	/// <summary>
	/// Maps the finger to world space at the stored depth and adds offset so the grab point stays
	/// under the finger; e.g. a piece at x 3 grabbed at world x 2.5 stays half a unit right of the
	/// finger.
	/// </summary>
	void ObjMove(Transform t1)
	{
		var curScreenPoint = new Vector3(Input.GetTouch(0).position.x , Input.GetTouch(0).position.y, screenPoint.z );
		var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			
				
				//board movement differnt at different level && pinch function also useed
				if(t1.name == "GameObject")
				{
					// The board's pan range shrinks as zoom grows: size 12.5 clamps x and y to ±3,
					// size 10.5 clamps x to ±4 and y to ±5; sizes above 15 or below 8 match no
					// band, so the board does not move.
					if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
					{											
						if(curPosition.x>0)curPosition.x=0;
						if(curPosition.x<-0)curPosition.x=-0;
						if(curPosition.y>0)curPosition.y=0;
						if(curPosition.y<-0)curPosition.y=-0;
						t1.position = curPosition;
					}
					// Size exactly 14.4 falls only in this band, since the band above needs more
					// than 14.4.
					if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
					{
						if(curPosition.x>1)curPosition.x=1;
						if(curPosition.x<-1)curPosition.x=-1;
						if(curPosition.y>1)curPosition.y=1;
						if(curPosition.y<-1)curPosition.y=-1;
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
					{
						if(curPosition.x>2)curPosition.x=2;
						if(curPosition.x<-2)curPosition.x=-2;
						if(curPosition.y>2)curPosition.y=2;
						if(curPosition.y<-2)curPosition.y=-2;
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
					{
						if(curPosition.x>3)curPosition.x=3;
						if(curPosition.x<-3)curPosition.x=-3;
						if(curPosition.y>3)curPosition.y=3;
						if(curPosition.y<-3)curPosition.y=-3;
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
					{
						if(curPosition.x>3)curPosition.x=3;
						if(curPosition.x<-3)curPosition.x=-3;
						if(curPosition.y>4)curPosition.y=4;
						if(curPosition.y<-4)curPosition.y=-4;
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
					{
						if(curPosition.x>4)curPosition.x=4;
						if(curPosition.x<-4)curPosition.x=-4;
						if(curPosition.y>5)curPosition.y=5;
						if(curPosition.y<-5)curPosition.y=-5;
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
					{
						if(curPosition.x>4)curPosition.x=4;
						if(curPosition.x<-4)curPosition.x=-4;
						if(curPosition.y>6)curPosition.y=6;
						if(curPosition.y<-6)curPosition.y=-6;
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
					{
						if(curPosition.x>5)curPosition.x=5;
						if(curPosition.x<-5)curPosition.x=-5;
						if(curPosition.y>7)curPosition.y=7;
						if(curPosition.y<-7)curPosition.y=-7;
						t1.position = curPosition;
					}
				}
					
				else
				{
					// Pieces follow the finger unclamped; path points are recorded only while
					// NewRay.flag is false.
					t1.position = curPosition;
					
					//if point is not in array not check
					if(NewRay.flag==false)
					{
						if(i==-1)
						{
							i++;
							TempPos=t1.position;
							pos[i]= TempPos;
						}
						else
						{
							if(t1.position!=TempPos)
							{
								i++;
								TempPos=t1.position;
								pos[i]= TempPos;
							}
						}
						
						// j tracks the newest recorded point, which ObjEnded uses as its step-back
						// start.
						j = i;
					}
						// Connection flags are refreshed on every drag step, not only on release.
						JoiningFlag();
				}
			
			}
	
	/// <summary>
	/// The board is snapped to whole x and y. A piece is placed at its rounded position when
	/// NewRay.flag is false, and otherwise moved back along pos, falling back to scanPos or TempPos
	/// when the path runs out.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// Mathf.Round sends .5 to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
		float x1 = Mathf.Round(t1.position.x);
		float y1 = Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(x1,y1,t1.position.z);
		}
		
			if(t1.name != "GameObject")
			{
				//last position from array
				if(NewRay.flag==true)
				{
					// j == -1 means no point was recorded during this drag, so the piece returns
					// to TempPos.
					if(j==-1)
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
					t1.position = new Vector3(x1,y1,-2);
				}
				
				//move to diff position
				if(NewRay.flag==true)
				{
					// Steps back one recorded point, and a second one if the flag is still true;
					// e.g. with j 4 the piece lands on pos[3], then pos[2]. Reaching j -1 sends it
					// to scanPos, the drag start.
					if(j==-1)
					{
						t1.position = new Vector3(TempPos.x,TempPos.y,-1);
						NewRay.doray = false;
					}
					else
					{
						j--;
						t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						
						//check
						if(NewRay.flag==true)
						{
							if(j==-1)
							{
								t1.position = new Vector3(scanPos.x,scanPos.y,-1);
							}
							else
							{
								j--;
								t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);					
							}
						}
						NewRay.doray = false;
					}
				}
				else
				{
					// With the flag false the rounded x and y set above are kept and only z drops
					// to -1.
					t1.position = new Vector3(t1.position.x,t.position.y,-1);
					NewRay.doray = false;
				}
			}
	}
	
	//finnaly path found
	void Join()
	{
		
		// parent starts as the board and is replaced by each group merged in this call; the
		// completion block below moves the children of whichever parent was assigned last.
		Transform parent=plane;
		JoiningFlag ();
		JoiningFlag ();

		
		//for square
				if(roa == true)
				{
					// Each group merge counts once, plays the connect clip for the first five
					// merges, moves the group's pieces under the parent of its matching ForJoin63
					// transform, and clears the group flag.
					if(FaR == true)
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						parent = ForJoin63.MaR.parent;
						
						// GetComponentsInChildren also returns the root itself; the name test
						// skips it and any child with the same name.
						Transform[] children = ForJoin63.HaR.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.HaR.transform.name))
							{
								// Detaching before reparenting leaves every listed descendant as a
								// direct child of parent instead of nested under another piece.
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")// mid line dota 
								{
									child.renderer.enabled =true ;
								}
							}
						}
						roa=false;			
					}
					
				}
				if(gri == true)
				{
					if(Fr2R == true)
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						parent = ForJoin63.Mr2R.parent;
						Transform[] children = ForJoin63.Hr2R.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.Hr2R.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}	
						gri=false;	
					}
				}
				if(dee == true)
				{
					if(Fe3R == true && Fe4R == true)
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						parent = ForJoin63.Me3R.parent;
						Transform[] children = ForJoin63.He3R.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.He3R.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						// dee and fer move two piece sets under one parent, both taken from the
						// first set's ForJoin63 transform.
						children = ForJoin63.He4R.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.He4R.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						dee=false;	
					}
				}
				if(bak == true)
				{
					if(Fa2R == true)
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						parent = ForJoin63.Ma2R.parent;
						Transform[] children = ForJoin63.Ha2R.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.Ha2R.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}	
							}
						}
						bak=false;	
					}
				}
				if(fer == true)
				{
					if(Fe3D == true && Fe5D == true)
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						parent = ForJoin63.Me3D.parent;
						Transform[] children = ForJoin63.He3D.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.He3D.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						children = ForJoin63.He5D.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.He5D.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						fer=false;	
					}
				}
				if(sha == true)
				{
					if(FhD == true && Fa2D == true && Fl2D == true && Fr3D == true )
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						parent = ForJoin63.MhD.parent;
						Transform[] children = ForJoin63.HhD.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.HhD.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						children = ForJoin63.Ha2D.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.Ha2D.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								// Two of sha's sets reveal children tagged RunU and RunD instead
								// of Run.
								if(child.tag == "RunU")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						children = ForJoin63.Hl2D.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.Hl2D.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "RunD")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						children = ForJoin63.Hr3D.transform.GetComponentsInChildren<Transform>();
						foreach(var child in children)
						{
							if((child.name!= ForJoin63.Hr3D.transform.name))
							{
								child.DetachChildren();
								child.parent = parent;
								if(child.tag == "Run")
								{
									child.renderer.enabled =true ;
								}
							}
						}
						sha=false;	
					}
				}
		
		//if puzzle completed
		if(roa==false && bak==false && gri==false && dee==false && sha==false && fer==false && music == true)
		{	
			// Completion turns off pinch zoom, back handling and the listed buttons, so the
			// finished board cannot be changed further.
			pinch = this.GetComponent<PinchZoom>();
			pinch.enabled = false;
		
			
			//some changes in detail
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			this.gameObject.GetComponent<BackClick>().enabled=false;
			
			audio.clip=success;
			audio.Play();
		
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			
			//move to mid board
			Transform[] children1 = parent.transform.GetComponentsInChildren<Transform>();
			// Every transform under the last parent except mid itself is moved under mid, then mid
			// and the board are centred and the zoom is fixed at 12.
			foreach(var child in children1)
			{
				if((child.name!= mid.name))
				{
					child.DetachChildren();
					child.parent = mid;
					
				}
			}
			// Only x and y are reset; z is kept so depth order stays the same.
			mid.position = new Vector3(0,0,mid.position.z);
					
			camera.orthographicSize=12;
			plane.position = new Vector3(0,0,plane.position.z);
				
			light.SetBool("on",true);
			
			over = true;	
			levelno=Application.loadedLevel+1;
			// The same first-clear test as the coin award, so soldavik_demo.dowork is only set the
			// first time this level is beaten.
			if( PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel )
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);
			// The totals are read into locals before the asynchronous query, so the saved values
			// are those at completion time.
			int coinTotal = PlayerPrefs.GetInt("coins");
			int hintTotal = PlayerPrefs.GetInt("total_hint_used_count");
			// Finds the first UserDataTable row whose user_name is the current user's name; this
			// needs a logged-in ParseUser.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			// The lambda parameter t is the query task and hides the field t inside the lambda.
			query.FirstAsync().ContinueWith(t => {
				ParseObject header = t.Result;

				header["total_coin_count"] = coinTotal;
				header["total_hint_used_count"] = hintTotal;
				
				header.SaveAsync();
			});

		}
	}
	
	//check if square with correct position
	void JoiningFlag()
	{
			//for square
			if(sha == true)
				{
					// For each pending group, a flag is true only when the ForJoin63 distance is
					// under 0.6, the hit collider has the expected name, and the coordinates match
					// exactly as floats, with no tolerance.
					if(ForJoin63.DhD<.6f && ForJoin63.HhD.collider.name=="a2")
					{
						// The sha and fer groups compare x coordinates; roa, bak, gri and dee
						// compare y.
						if(ForJoin63.HhD.collider.transform.position.x==ForJoin63.MhD.position.x)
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
					if(ForJoin63.Da2D<.6f && ForJoin63.Ha2D.collider.name=="l1")
					{
						if(ForJoin63.Ha2D.collider.transform.position.x==ForJoin63.Ma2D.position.x)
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
					if(ForJoin63.Dl2D<.6f && ForJoin63.Hl2D.collider.name=="o2")
					{
						if(ForJoin63.Hl2D.collider.transform.position.x==ForJoin63.Ml2D.position.x)
						{
							Fl2D = true;					
						}
						else
						{
							Fl2D = false;
						}
					}
					else
					{
						Fl2D = false;
					}
					if(ForJoin63.Dr3D<.6f && ForJoin63.Hr3D.collider.name=="y2")
					{
						if(ForJoin63.Hr3D.collider.transform.position.x==ForJoin63.Mr3D.position.x)
						{
							Fr3D = true;					
						}
						else
						{
							Fr3D = false;
						}
					}
					else
					{
						Fr3D = false;
					}
				}

			// Groups already merged are skipped, so their flags keep the value they had at merge
			// time.
			if(fer == true)
				{
					if(ForJoin63.De3D<.6f && ForJoin63.He3D.collider.name=="r4")
					{
						if(ForJoin63.He3D.collider.transform.position.x==ForJoin63.Me3D.position.x)
						{
							Fe3D = true;					
						}
						else
						{
							Fe3D = false;
						}
					}
					else
					{
						Fe3D = false;
					}
					if(ForJoin63.De5D<.6f && ForJoin63.He5D.collider.name=="n")
					{
						if(ForJoin63.He5D.collider.transform.position.x==ForJoin63.Me5D.position.x)
						{
							Fe5D = true;					
						}
						else
						{
							Fe5D = false;
						}
					}
					else
					{
						Fe5D = false;
					}
				}
		
			//for circle
				if(roa == true)
				{
					
					// Example: FaR turns true only when DaR is below 0.6, HaR has hit collider s,
					// and that collider's y equals MaR's y exactly.
					if(ForJoin63.DaR<.6f && ForJoin63.HaR.collider.name=="s")
					{
						if(ForJoin63.HaR.collider.transform.position.y==ForJoin63.MaR.position.y)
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
				}
				if(bak == true)
				{
					if(ForJoin63.Da2R<.6f && ForJoin63.Ha2R.collider.name=="k")
					{
						if(ForJoin63.Ha2R.collider.transform.position.y==ForJoin63.Ma2R.position.y)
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
				if(gri == true)
				{
					if(ForJoin63.Dr2R<.6f && ForJoin63.Hr2R.collider.name=="i")
					{
						if(ForJoin63.Hr2R.collider.transform.position.y==ForJoin63.Mr2R.position.y)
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
				if(dee == true)
				{
					if(ForJoin63.De3R<.6f && ForJoin63.He3R.collider.name=="p")
					{
						if(ForJoin63.He3R.collider.transform.position.y==ForJoin63.Me3R.position.y)
						{
							Fe3R = true;					
						}
						else
						{
							Fe3R = false;
						}
					}
					else
					{
						Fe3R = false;
					}
					if(ForJoin63.De4R<.6f && ForJoin63.He4R.collider.name=="r3")
					{
						if(ForJoin63.He4R.collider.transform.position.y==ForJoin63.Me4R.position.y)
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
				
		
		
	}
	


}

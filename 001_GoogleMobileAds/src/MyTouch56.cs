/*
 * Runs one level of a tile-dragging puzzle: single-finger touches drag either a tile or the whole
 * board, and six static group flags track which letter groups still need to be joined. Update
 * sends touch phases to ObjBegan, ObjMove and ObjEnded, which share the grab offset, the start
 * position and the trail held in pos, i and j. Six frames after a finger lifts, Join refreshes the
 * alignment flags through JoiningFlag and reparents every group whose pieces all line up with
 * their anchors. When the last group joins, Join plays the finish effects, syncs coin and hint
 * totals to Parse, and sets over so that Update shows the level-complete panel 180 frames later.
 */
using UnityEngine;
using Parse;
using System.Linq;
using System;
using System.Threading.Tasks;

public class MyTouch56 : MonoBehaviour {
	/// <summary>
	/// One flag per letter group, true while the group is still unjoined; Start sets all six to
	/// true, and Join clears each one once it merges that group. Being static, they keep their
	/// values across scene loads until Start runs again.
	/// </summary>
	public static bool but, ice, che,butt,pan,cur;
	/// <summary>
	/// Per-piece alignment flags written by JoiningFlag; Join merges a group only when every flag
	/// belonging to it is true.
	/// </summary>
	bool FuR, FcR, Fe1R, Fe2R, FhR, Fe4R, FuD, Fr1D, Fi1D, FaD, Fu1D;
	/// <summary>
	/// i is the last written index in pos and j is the last index recorded while NewRay.flag was
	/// false; a touch Began on a tile resets both to -1.
	/// </summary>
	int i = -1, j;
	/// <summary>
	/// Join plays the connect sound only while count is below this, so the first five joins get it.
	/// </summary>
	int w1 = 6;
	
	/// <summary>
	/// One-shot latch: the completion block in Join runs only while this is true and clears it.
	/// </summary>
	bool music;
	/// <summary>
	/// Trail of distinct positions a tile passed through during the current drag, used by ObjEnded
	/// to step a blocked tile back.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	bool isdown;
	/// <summary>
	/// scanPos and TempPos hold where the dragged object was at touch Began; offset keeps the grab
	/// point fixed under the finger; screenPoint.z supplies the depth used for screen-to-world
	/// conversion.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	
	float l;
	Transform t;
	/// <summary>
	/// Cleared as soon as two or more fingers are down and set again only when no finger is
	/// touching, so a pinch can never turn into a drag.
	/// </summary>
	bool mov = true;
	ParticleEmitter p,p1,p2,p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	
	float dist;
	/// <summary>
	/// Set when the level is finished; Update then counts timer frames toward showing the
	/// LevelComplete panel.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Gates all touch dragging; Update clears it when the LevelComplete panel is shown.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	
	public static int levelno;
	
	int count;
	int wait;
	/// <summary>
	/// Set when a touch ends; Update then counts frames in wait and calls Join after the sixth.
	/// </summary>
	bool w = false;
	
	public AudioClip connect;
	public AudioClip success;
	
	void Start () {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p=GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1=GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2=GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3=GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		
		// Static flags survive a scene reload, so they are reset here on each level start.
		but = cur = pan = butt = che = ice = true;
		FuR = FcR = Fe1R = Fe2R = FhR = Fe4R = FuD = Fr1D = Fi1D = FaD = Fu1D = false;
		
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// All four end-of-level particle emitters start hidden; only the completion block in Join
		// turns them on.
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
		timer = 0;
		work = true;
		
	}
	
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	
	static System.Action<Task<ParseObject>> tw; 
	/// <summary>
	/// Each frame, Update grants a pending coin award, runs the delayed Join, advances the
	/// end-of-level timer, and routes a single touch to the drag handlers.
	/// </summary>
	void Update () {
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			// Coins are granted only if LevelCount does not yet exceed this level's index, so
			// replaying a cleared level adds nothing. Example: on level 3 with LevelCount 3, the
			// player gains 5 coins and LevelCount becomes 4.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// wait climbs by one per frame while w is set, so Join runs on the sixth frame after a
		// touch ends.
		if(w)
		{
			wait++;
		}
		if (wait > 5) {
			Join();
			wait=0;
			w=false;
		}
		
		// Only timer++ sits under this if; the check below still runs every frame, but timer grows
		// only while over is set, so the panel appears after 181 such frames.
		if (over == true)
						timer++;
				
				if (timer > 180) {
			over=false;
			work=false;
						level.GetComponent<Animator> ().SetBool ("on", true);
						onhit.isadd=true;
				}
				
				// finger is also required to equal 1 below, so drags never run while two fingers
				// are down.
				int finger=Input.touchCount;
				if (finger == 0) {
						mov = true;
				} 
				if (finger >= 2) {
						mov = false;
				}
				
				// Once every group is joined, touch input is ignored.
				if (but == false && ice == false && che == false && butt == false && pan == false && cur == false) {
				} else {		
						if (mov&&work&&finger == 1) {
								Touch touch = Input.GetTouch(0);	
								if (touch.phase == TouchPhase.Began) {
										Ray r=Camera.main.ScreenPointToRay(touch.position);
										RaycastHit hit;
										// g is a field read by the later phases, so a Began that
										// hits nothing must clear it.
										g=null;
										if(Physics.Raycast(r,out hit))
										{
											g=hit.collider.gameObject;
											
											// Hits on these named objects never start a tile drag;
											// "Plane" is handled separately below.
											if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
											{
												t=g.transform.parent;
												// A fresh drag starts with an empty trail.
												i=j=-1;
												print(t.name);
												
												// Objects whose parent has one of these UI names are
												// not moved; their position is written back
												// unchanged.
												if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
												{
													t.position = new Vector3(t.position.x, t.position.y, t.position.z);
												}
												else
												{
													// A dragged tile is held at z -2 for the whole drag;
													// ObjEnded sets z to -1 on release.
													t.position =new Vector3(t.position.x, t.position.y, -2f);
													ObjBegan(t);
												}
											}
											
											// Touching the plane drags its parent as a unit;
											// ObjMove clamps that parent only when its name is
											// "GameObject".
											if(g.name=="Plane")
											{
												t=g.transform.parent;
												ObjBegan(t);
											}
										}
								}
								
								// The Moved, Stationary and Ended branches read g and t from
								// Began, so a touch whose Began missed every collider finds g
								// null and is skipped.
								if (g != null && touch.phase == TouchPhase.Moved) {
									if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
									{
											if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
											{
												t.position = new Vector3(t.position.x, t.position.y, t.position.z);
											}
											else
											{
												t.position = new Vector3(t.position.x, t.position.y, -2f);
												ObjMove(t);
											}
											
									}
									if(g.name=="Plane")
									{
										ObjMove(t);
									}
								}

								if (g != null && touch.phase == TouchPhase.Stationary) {
									if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
									{
											if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
											{
												t.position = new Vector3(t.position.x, t.position.y, t.position.z);
											}
											else
											{
												t.position = new Vector3(t.position.x, t.position.y, -2f);
												ObjMove(t);
											}
									}
									if(g.name=="Plane")
									{
										ObjMove(t);
									}
								}
				
								if (g != null && touch.phase == TouchPhase.Ended) {
										if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
										{
											if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
											{
												t.position = new Vector3(t.position.x, t.position.y, t.position.z);
											}
											else
											{
												t.position =new Vector3(t.position.x, t.position.y, -2f);
												ObjEnded(t);
											}
											
										}
										if(g.name=="Plane")
										{
											ObjEnded(t);
										}
										// Set for every ended touch that hit something, including
										// the excluded names, so Join runs after each one.
										w=true;
									}
								}
						}		
		}

		/// <summary>
		/// Records where t1 starts and the offset between it and the finger, so ObjMove can move it
		/// without snapping its centre to the touch point.
		/// </summary>
		void ObjBegan(Transform t1)
		{
			scanPos=t1.position;
			screenPoint = Camera.main.WorldToScreenPoint(scanPos);
			// The touch is converted at the object's own screen depth, so the offset is a pure
			// in-plane difference.
			offset =scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
			TempPos=t1.position;
			
			if(t1.name!="GameObject")
			{
			}
		}
		
		/// <summary>
		/// Moves t1 to the finger position plus the grab offset: the board is clamped to a range
		/// that depends on the zoom, and a tile is moved freely while its path is recorded.
		/// </summary>
		void ObjMove(Transform t1)
		{
			Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			
			// The allowed pan range grows as the orthographic size falls (more zoom). If the size
			// lies outside 8 to 15, no band matches and the board does not move at all.
			if(t1.name=="GameObject")
			{
				// At the widest zoom band the board is pinned to the origin on both axes.
				if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f)
				{
					if(curPosition.x>0)
					{
						curPosition.x=0;
					}
					if(curPosition.x<-0)
					{
						curPosition.x=-0;
					}
					if(curPosition.y>0)
					{
						curPosition.y=0;
					}
					if(curPosition.y<-0)
					{
						curPosition.y=-0;
					}
					
					t1.position=curPosition;
				}
				// A size of exactly 14.4 falls in this band and not the one above it, because that
				// band excludes 14.4.
				if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f)
				{
					if(curPosition.x>1)
					{
						curPosition.x=1;
					}
					if(curPosition.x<-1)
					{
						curPosition.x=-1;
					}
					if(curPosition.y>1)
					{
						curPosition.y=1;
					}
					if(curPosition.y<-1)
					{
						curPosition.y=-1;
					}
					
					t1.position=curPosition;
				}
				
				if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
				{
					if(curPosition.x>2)
					{
						curPosition.x=2;
					}
					if(curPosition.x<-2)
					{
						curPosition.x=-2;
					}
					if(curPosition.y>2)
					{
						curPosition.y=2;
					}
					if(curPosition.y<-2)
					{
						curPosition.y=-2;
					}
					
					t1.position=curPosition;
				}
				
				if(camera.orthographicSize>=12f && camera.orthographicSize<13f)
				{
					if(curPosition.x>3)
					{
						curPosition.x=3;
					}
					if(curPosition.x<-3)
					{
						curPosition.x=-3;
					}
					if(curPosition.y>3)
					{
						curPosition.y=3;
					}
					if(curPosition.y<-3)
					{
						curPosition.y=-3;
					}
					
					t1.position=curPosition;
				}
				
				// From here the y range is wider than the x range. Example: at size 10.5, a target
				// of (6, -7) is clamped to (4, -5).
				if(camera.orthographicSize>=11f && camera.orthographicSize<12f)
				{
					if(curPosition.x>3)
					{
						curPosition.x=3;
					}
					if(curPosition.x<-3)
					{
						curPosition.x=-3;
					}
					if(curPosition.y>4)
					{
						curPosition.y=4;
					}
					if(curPosition.y<-4)
					{
						curPosition.y=-4;
					}
					
					t1.position=curPosition;
				}
				
				if(camera.orthographicSize>=10f && camera.orthographicSize<11f)
				{
					if(curPosition.x>4)
					{
						curPosition.x=4;
					}
					if(curPosition.x<-4)
					{
						curPosition.x=-4;
					}
					if(curPosition.y>5)
					{
						curPosition.y=5;
					}
					if(curPosition.y<-5)
					{
						curPosition.y=-5;
					}
					
					t1.position=curPosition;
				}
				
				if(camera.orthographicSize>=9f && camera.orthographicSize<10f)
				{
					if(curPosition.x>4)
					{
						curPosition.x=4;
					}
					if(curPosition.x<-4)
					{
						curPosition.x=-4;
					}
					if(curPosition.y>6)
					{
						curPosition.y=6;
					}
					if(curPosition.y<-6)
					{
						curPosition.y=-6;
					}
					
					t1.position=curPosition;
				}
				
				if(camera.orthographicSize>=8f && camera.orthographicSize<9f)
				{
					if(curPosition.x>5)
					{
						curPosition.x=5;
					}
					if(curPosition.x<-5)
					{
						curPosition.x=-5;
					}
					if(curPosition.y>7)
					{
						curPosition.y=7;
					}
					if(curPosition.y<-7)
					{
						curPosition.y=-7;
					}
					
					t1.position=curPosition;
				}
				
			}
			else
			{
				// A tile follows the finger directly, and its position is written before the trail
				// and the join checks run.
				t1.position = curPosition;
				
				// The trail grows only while NewRay.flag is false, so pos[j] keeps the last
				// position recorded before the flag turned true.
				if(!NewRay.flag)
				{
					if(i==-1)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
					
					else
					{
						// A frame whose position equals the last recorded one adds no entry, so a
						// tile held still does not fill the trail.
						if(t1.position!=TempPos)
						{
							i++;
							TempPos=t1.position;
							pos[i]=TempPos;
						}
					}
					
					j=i;
				}
				
				// Alignment flags are refreshed on every move frame, not only when Join runs.
				JoiningFlag();
			}
			
		}
		
		/// <summary>
		/// Snaps the released object to whole-number x and y; a tile is also sent back along its
		/// trail when NewRay.flag is set.
		/// </summary>
		void ObjEnded(Transform t1)
		{
			// Example: a release at (2.6, -1.4) gives x 3 and y -1.
			float x=Mathf.Round(t1.position.x);
			float y=Mathf.Round(t1.position.y);
			if(t1.name=="GameObject")
			{
				t1.position = new Vector3(x, y, t1.position.z);
			}
			
			if(t1.name!="GameObject")
			{
				// When flagged, the tile goes to the last position recorded, rounded; if nothing
				// was recorded it goes to TempPos, its start position.
				if(NewRay.flag)
				{
					if(j==-1)
					{
						t1.position = TempPos;
					}
						
					else
					{
						t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
					}
					
				}
				
				else
				{
					// Example: an unflagged tile released at (2.6, -1.4) lands at (3, -1, -2)
					// here, and the block below changes z to -1.
					t1.position = new Vector3(x, y, -2f);
				}
					
				
					// This second pass sets the final z of -1 and clears NewRay.doray in each
					// branch.
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position = new Vector3(TempPos.x, TempPos.y, -1);
							NewRay.doray=false;
						}

						else
						{
							// Steps back one or two trail entries, to the positions before the
							// blocked one. When the trail runs out (j reaches -1) the tile goes
							// back to where the drag began.
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
							if(NewRay.flag)
							{
								if(j==-1)
									t1.position = new Vector3(scanPos.x, scanPos.y, -1);
								else
								{
									j--;
									t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
								}
							}
							
							NewRay.doray=false;
						}
						
					}
					
					else
					{
						// t is the same transform that Update passed in as t1, so this only
						// changes z to -1.
						t1.position = new Vector3(t1.position.x, t.position.y, -1);
						NewRay.doray=false;
					}
			
			}
			
			
		}
		
		/// <summary>
		/// Merges every ready group under its anchor's parent and, once all six are merged,
		/// finishes the level.
		/// </summary>
		void Join()
		{
			Transform parent=plane;
			// Flags are refreshed here because positions were rounded in ObjEnded after the last
			// refresh in ObjMove.
			JoiningFlag ();
			JoiningFlag ();
			
			Transform[] allChildren;
			
			// The flag is cleared at the end of the block, so each group joins once.
			if(but==true&&FuR==true)
				{
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					// The whole group ends up under this parent, which the completion block below
					// uses as the source.
					parent = ForJoin56.MuR.parent;

					// GetComponentsInChildren includes the root itself; the name test below skips
					// it, so only its descendants move.
					allChildren = ForJoin56.HuR.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.HuR.transform.name)
						{
							// Each child first releases its own children, which are reached later
							// in the same array, so the group is left flat under parent.
							child.DetachChildren();
							child.parent=parent;
							// Only children with this tag are shown; the group handled with HuD
							// checks "RunU" and the one with HaD checks "RunL".
							if(child.tag == "Run")
								child.renderer.enabled=true;

						}
					}

					but = false;
				}
				
				if(ice==true&&FcR==true&&Fe1R==true&&Fe2R==true)
				{
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					
					parent = ForJoin56.McR.parent;
					allChildren = ForJoin56.HcR.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.HcR.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}

					
					 allChildren = ForJoin56.He1R.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.He1R.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}


					allChildren = ForJoin56.He2R.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.He2R.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}


					ice = false;
				}
				
				if(che==true&&FhR==true&&Fe4R==true)
				{
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					
					parent = ForJoin56.MhR.parent;
					
					allChildren = ForJoin56.HhR.transform.GetComponentsInChildren<Transform>();
					
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.HhR.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}


					
					 allChildren = ForJoin56.He4R.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.He4R.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}

					che = false;
				}

				// This group checks x equality in JoiningFlag, and its HuD children use the "RunU"
				// tag.
				if(butt==true&&FuD==true&&Fr1D==true&&Fi1D==true)
				{
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					
					parent = ForJoin56.MuD.parent;
					
					allChildren = ForJoin56.HuD.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.HuD.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "RunU")
								child.renderer.enabled=true;
						}
					}


					allChildren = ForJoin56.Hr1D.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.Hr1D.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}


					allChildren = ForJoin56.Hi1D.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.Hi1D.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}


					butt = false;
				}

				if(pan==true&&FaD==true)
				{
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					
					parent = ForJoin56.MaD.parent;
					
					allChildren = ForJoin56.HaD.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.HaD.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "RunL")
								child.renderer.enabled=true;
						}
					}


					pan = false;
				}
				
				if(cur==true&&Fu1D==true)
				{
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					
					parent = ForJoin56.Mu1D.parent;
					
					allChildren = ForJoin56.Hu1D.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren)
					{
						
						if(child.name != ForJoin56.Hu1D.transform.name)
						{
							child.DetachChildren();
							child.parent=parent;
							if(child.tag == "Run")
								child.renderer.enabled=true;
						}
					}


					cur = false;
				}
				
				// music keeps this block from running a second time even though all six flags stay
				// false.
				if(but == false && ice == false && che == false && butt == false && pan == false && cur == false && music == true) {
						
						pinch = GetComponent<PinchZoom> ();
						pinch.enabled = false;
						
						music = false;
						
						back.renderer.enabled=false;
						back.collider.enabled=false;
						
						hcoin.renderer.enabled=false;
						
						rajmudra.renderer.enabled=false;
						rajmudra.collider.enabled=false;
						
						bulb.renderer.enabled=false;
						bulb.collider.enabled=false;
						gameObject.GetComponent<BackClick> ().enabled = false;
						
						audio.clip=success;
						audio.Play ();
						
						p.enabled=true;
						p.renderer.enabled=true;
						
						p1.enabled=true;
						p1.renderer.enabled=true;
						
						p2.enabled=true;
						p2.renderer.enabled=true;
					
						p3.enabled=true;
						p3.renderer.enabled=true;
						
						// parent is the anchor parent of the last group joined in this call, or
						// plane if no group joined; its whole subtree is flattened under mid.
						allChildren = parent.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in allChildren)
						{
						
							if(child.name != mid.name)
							{
								child.DetachChildren();
								child.parent=mid;
							}
						}
						mid.position=new Vector3(0,0,mid.position.z);
						// The board, mid and zoom are reset so the finished result is shown
						// centred at a fixed size.
						camera.orthographicSize=12f;
						plane.position = new Vector3 (0f, 0f, plane.position.z);
						light.SetBool ("on", true);
						// Starts the Update timer that shows the LevelComplete panel and stops
						// touch input.
						over = true;
						levelno=Application.loadedLevel+1;
						// Hands the coin award to the first block of Update via soldavik_demo, only for
						// a level not cleared before.
						if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
						{
							soldavik_demo.dowork=true;
						}
							FlurryManager.logEvent ("Level "+lno);
						// Looks up the first UserDataTable row whose user_name matches the current
						// Parse user.
						ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
						// Both totals are read now, before the query starts; the continuation
						// writes these captured values rather than reading PlayerPrefs when the
						// query completes.
						int totalCoins = PlayerPrefs.GetInt("coins");
						int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
						query.FirstAsync().ContinueWith((Task<ParseObject> t) =>
						                                             {
																			ParseObject b = t.Result;
																			b["total_coin_count"]=totalCoins;
																			b["total_hint_used_count"]=totalHints;
																			b.SaveAsync();
						});
				}

		}
		
		/// <summary>
		/// Sets each alignment flag for groups that are still pending. A flag is cleared when its
		/// ForJoin56 value is not below 0.6 or when the reported collider has the wrong name. If
		/// both tests pass but the coordinate differs, the flag keeps its old value.
		/// </summary>
		void JoiningFlag()
		{
				if(butt==true)
				{
					// The collider name pins which piece must be the neighbour, so a different
					// piece at the same spot does not count.
					if(ForJoin56.DuD<0.6 && ForJoin56.HuD.collider.name=="t2")
					{
						// Groups whose flags end in D compare x, so the piece must lie exactly in
						// the anchor's column; rounding in ObjEnded makes exact equality
						// reachable.
						if(ForJoin56.HuD.collider.transform.position.x == ForJoin56.MuD.position.x )
					    {
							FuD=true;
						}
						
					}
					
					else
					{
						FuD=false;
					}
					
					if(ForJoin56.Dr1D<0.6 && ForJoin56.Hr1D.collider.name=="m1")
					{
						if(ForJoin56.Hr1D.collider.transform.position.x == ForJoin56.Mr1D.position.x )
					    {
							Fr1D=true;
						}
						
					}
					
					else
					{
						Fr1D=false;
					}
					
					if(ForJoin56.Di1D<0.6 && ForJoin56.Hi1D.collider.name=="l")
					{
						if(ForJoin56.Hi1D.collider.transform.position.x == ForJoin56.Mi1D.position.x )
					    {
							Fi1D=true;
						}
						
					}
					
					else
					{
						Fi1D=false;
					}
				}
			
			if(pan == true)
			{
				if(ForJoin56.DaD<0.6 && ForJoin56.HaD.collider.name=="n")
				{
					if(ForJoin56.HaD.collider.transform.position.x == ForJoin56.MaD.position.x )
				    {
						FaD=true;
					}
					
				}
			
				else
				{
					FaD=false;
				}
			}
			
			if(cur == true)
			{
				if(ForJoin56.Du1D<0.6 && ForJoin56.Hu1D.collider.name=="r4")
				{
					if(ForJoin56.Hu1D.collider.transform.position.x == ForJoin56.Mu1D.position.x )
				    {
						Fu1D=true;
					}
					
				}
				
				else
				{
					Fu1D=false;
				}
			}
			
			// Groups whose flags end in R compare y, so the piece must lie exactly on the anchor's
			// row.
			if(but == true)
			{
				if(ForJoin56.DuR<0.6 && ForJoin56.HuR.collider.name=="t")
				{
					if(ForJoin56.HuR.collider.transform.position.y == ForJoin56.MuR.position.y )
				    {
						FuR=true;
					}
					
				}
				
				else
				{
					FuR=false;
				}
			}
			
			if(ice == true)
			{
				if(ForJoin56.DcR<0.6 && ForJoin56.HcR.collider.name=="e1")
				{
					if(ForJoin56.HcR.collider.transform.position.y == ForJoin56.McR.position.y )
				    {
						FcR=true;
					}
					
				}
				
				else
				{
					FcR=false;
				}
				
				if(ForJoin56.De1R<0.6 && ForJoin56.He1R.collider.name=="c1")
				{
					if(ForJoin56.He1R.collider.transform.position.y == ForJoin56.Me1R.position.y )
				    {
						Fe1R=true;
					}
					
				}
				
				else
				{
					Fe1R=false;
				}
				
				if(ForJoin56.De2R<0.6 && ForJoin56.He2R.collider.name=="a")
				{
					if(ForJoin56.He2R.collider.transform.position.y == ForJoin56.Me2R.position.y )
				    {
						Fe2R=true;
					}
					
				}
				
				else
				{
					Fe2R=false;
				}
			}
			
			if(che == true)
			{
				if(ForJoin56.DhR<0.6 && ForJoin56.HhR.collider.name=="e4")
				{
					if(ForJoin56.HhR.collider.transform.position.y == ForJoin56.MhR.position.y )
				    {
						FhR=true;
					}
					
				}
				
				else
				{
					FhR=false;
				}
				
				if(ForJoin56.De4R<0.6 && ForJoin56.He4R.collider.name=="e5")
				{
					if(ForJoin56.He4R.collider.transform.position.y == ForJoin56.Me4R.position.y )
				    {
						Fe4R=true;
					}
					
				}
				
				else
				{
					Fe4R=false;
				}
			}
		}
}

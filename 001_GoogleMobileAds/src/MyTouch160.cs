/*
 * Lets the player drag puzzle pieces or pan the board with one finger, snaps them to whole-unit
 * positions on release, and merges groups of pieces once the distances and positions in ForJoin160
 * line up. Update sends each touch phase to ObjBegan, ObjMove and ObjEnded, which share the grab
 * offset, start position and recorded drag path in fields. A finished touch sets w, and a few
 * frames later Join calls JoiningFlag to refresh the per-piece match flags, then reparents each
 * fully matched group and clears one of six static group flags. Once all six are cleared Join runs
 * the win sequence and syncs coin totals to Parse, and Update later shows the level-complete panel
 * and awards coins.
 */
using UnityEngine;
using Parse;

public class MyTouch160: MonoBehaviour
{
	/// <summary>
	/// Per-piece match flags. JoiningFlag sets them from the ForJoin160 distances and positions,
	/// and Join reads them to decide whether a whole group can be joined.
	/// </summary>
	private bool FeR;
	private bool FtR;
	private bool FqR;
	private bool Fl2R;
	private bool FmR;
	private bool Fn1R;
	private bool FpD;
	private bool Ft1D;
	private bool FiD;
	private bool Fe4D;

	/// <summary>
	/// Index into pos of the last recorded drag position. ObjEnded steps back from it when
	/// NewRay.flag is set, and -1 means nothing was recorded.
	/// </summary>
	private int j;

	bool music;
	bool isdown;

	/// <summary>
	/// i is the last written slot of pos, with -1 meaning empty. w1 caps the connect sound: count
	/// &lt; 6 lets it play for the first five joins only.
	/// </summary>
	int i = -1, w1 = 6;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	/// <summary>
	/// Drag path of the current piece. An entry is added only when the position changes, and i and
	/// j are reset to -1 at each new touch on a piece.
	/// </summary>
	Vector3[] pos =  new Vector3[5000];
	
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	/// <summary>
	/// Six group flags, true while that group is still unjoined. Update handles touches only while
	/// at least one is true, and Join clears each one and runs the win sequence when all are false.
	/// </summary>
	public static bool neg,opa,ill,ape,lig,len;
	Transform t;
	bool mov;
	
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over makes Update count timer frames toward the level-complete panel. work set to false
	/// stops all touch handling.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of joins made so far. wait counts frames after a touch ends while w is
	/// set.
	/// </summary>
	int count, wait;
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;

	/// <summary>
	/// Finds the scene objects by name, hides and stops the four end-of-level particle emitters,
	/// and resets every group and match flag, so each level load starts with all groups unjoined.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		neg = opa = ill = ape = lig = len = true;
		FeR = FtR = FqR = Fl2R = FmR = Fn1R = FpD = Ft1D = FiD = Fe4D = false;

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
		light.SetBool("on", false);
		over = false;
		timer = 0;
		work = true;
	}

	void Update()
	{
		// Runs once per raised incr_coin, because the flag is cleared afterwards. Coins are added
		// only if the stored LevelCount is not above the current level index. For example, at
		// level 3 with LevelCount 3 the player gains 5 coins and LevelCount becomes 4, and
		// replaying level 3 later adds nothing because 4 > 3.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends. wait then climbs by one each frame and Join runs when it
		// reaches 6, which is the sixth Update after the release, after which the counter is
		// reset.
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
		// over is set by the win sequence in Join. After more than 180 frames the panel animator
		// is switched on and work is cleared, so no further drags are accepted.
		if(over)
		{
			timer++;
		}

		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd = true;
		}

		int touchCount = Input.touchCount;

		// Two or more fingers turn dragging off until every finger is lifted, so a pinch that
		// leaves one finger down does not become a drag.
		if(touchCount == 0)
			mov = true;
		if(touchCount >= 2)
			mov = false;

		if(neg == true || opa == true || ill == true || ape == true || lig == true || len == true)
		{
			if (mov == true && work == true)
			{
				if (touchCount == 1 ) 
				{
					// single touch (mouse)
					Touch touch = Input.GetTouch (0);
					// we also check if this is the start of a new touch:
					if (touch.phase == TouchPhase.Began) 
					{
						// g is cleared before the raycast, so the Moved, Stationary and Ended
						// branches ignore a touch that began over nothing.
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit ht;
						g = null;
						if(Physics.Raycast(ray,out ht))
						{
							g = ht.collider.gameObject;
							// Board edges and the named buttons are never dragged. For everything
							// else the parent of the hit collider is moved, so a whole joined
							// group travels together.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
							    && g.name != "R" && g.name != "levels") 
							{
								if (g.name != "next" && g.name != "replay" && g.name != "play") 
								{
									t = g.transform.parent;
									i = j = -1;
									print(t.name);
									if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
										|| t.name == "Question" || t.name == "Coins" || t.name == "Hint"
										|| t.name == "ref" || t.name == "loading")
									{
										// Writing back the same position leaves children of these
										// UI parents where they are.
										t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									}
									else
									{
										// Pieces sit at z -2 while held, and ObjEnded drops them
										// to z -1.
										t.position = new Vector3 (t.position.x, t.position.y, -2);
										// this stores the initial touch position
										ObjBegan (t);
									}
								}
							}
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								// this stores the initial touch position
								ObjBegan (t);
							}
						}
					}

					// Moved and Stationary both call ObjMove, so the piece keeps tracking the
					// finger even on frames without motion.
					if (g != null && touch.phase == TouchPhase.Moved) 
					{
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
						    && g.name != "R" && g.name != "levels") 
						{
							if (g.name != "next" && g.name != "replay" && g.name != "play") 
							{
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
									|| t.name == "Question" || t.name == "Coins" || t.name == "Hint"
									|| t.name == "ref" || t.name == "loading") 
								{
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								else 
								{
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjMove (t);
								}
							}
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
					}

					if (g != null && touch.phase == TouchPhase.Stationary) 
					{
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
						    && g.name != "R" && g.name != "levels") 
						{
							if (g.name != "next" && g.name != "replay" && g.name != "play") 
							{
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
									|| t.name == "Question" || t.name == "Coins" || t.name == "Hint"
									|| t.name == "ref" || t.name == "loading") 
								{
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								else 
								{
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjMove (t);
								}
							}
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
					}

					if (g != null && touch.phase == TouchPhase.Ended) 
					{
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U"
						    && g.name != "R" && g.name != "levels") 
						{
							if (g.name != "next" && g.name != "replay" && g.name != "play") 
							{
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
									|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" 
									|| t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								else 
								{
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjEnded (t);
								}
							}
						}

						if(g.name == "Plane")
						{
							ObjEnded(t);
						}
						// Join is scheduled for any touch that began on a hit object, including
						// board pans, so groups are rechecked after every release.
						w = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Stores the world-space gap between the object and the finger at the object's screen depth.
	/// ObjMove adds this gap back so the object keeps its grab point instead of jumping to the
	/// finger. TempPos and scanPos both hold the start position.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}

	/// <summary>
	/// Converts the finger back to world space at the depth saved in ObjBegan and adds the grab
	/// offset.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 v = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 change = Camera.main.ScreenToWorldPoint(v) + offset;

		// The board, found as plane in Start, is panned within limits that grow as
		// orthographicSize shrinks. At size 12.5 both axes clamp to ±3, at 8.5 x clamps to ±5 and
		// y to ±7, and above 14.4 up to 15 the board is pinned to 0. Sizes outside 8 to 15 match
		// no band, so the board does not move.
		if (t1.name == "GameObject")
		{
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{
				if(change.x > 0f){change.x = 0f;}
				if(change.x < -0f){change.x = -0f;}
				if(change.y > 0f){change.y = 0f;}
				if(change.y < -0f){change.y = -0f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				if(change.x > 1f){change.x = 1f;}
				if(change.x < -1f){change.x = -1f;}
				if(change.y > 1f){change.y = 1f;}
				if(change.y < -1f){change.y = -1f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
			{
				if(change.x > 2f){change.x = 2f;}
				if(change.x < -2f){change.x = -2f;}
				if(change.y > 2f){change.y = 2f;}
				if(change.y < -2f){change.y = -2f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
			{
				if(change.x > 3f){change.x = 3f;}
				if(change.x < -3f){change.x = -3f;}
				if(change.y > 3f){change.y = 3f;}
				if(change.y < -3f){change.y = -3f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
			{
				if(change.x > 3f){change.x = 3f;}
				if(change.x < -3f){change.x = -3f;}
				if(change.y > 4f){change.y = 4f;}
				if(change.y < -4f){change.y = -4f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
			{
				if(change.x > 4f){change.x = 4f;}
				if(change.x < -4f){change.x = -4f;}
				if(change.y > 5f){change.y = 5f;}
				if(change.y < -5f){change.y = -5f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
			{
				if(change.x > 4f){change.x = 4f;}
				if(change.x < -4f){change.x = -4f;}
				if(change.y > 6f){change.y = 6f;}
				if(change.y < -6f){change.y = -6f;}
				t1.position = change;
			}
			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
			{
				if(change.x > 5f){change.x = 5f;}
				if(change.x < -5f){change.x = -5f;}
				if(change.y > 7f){change.y = 7f;}
				if(change.y < -7f){change.y = -7f;}
				t1.position = change;
			}
		}
		else
		{
			// Pieces follow the finger without limits.
			t1.position = change;

			//For Adding to array
			if (!NewRay.flag)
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

			//For Joining
			JoiningFlag();
		}
	}

	/// <summary>
	/// Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float temp1 = Mathf.Round(t1.position.x);
		float temp2 = Mathf.Round(t1.position.y);

		// The board snaps to the nearest whole-unit position on release.
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(temp1, temp2, t1.position.z);
		}

		if (t1.name != "GameObject")
		{
			// When NewRay.flag is set, the piece is pulled back along its recorded path instead of
			// staying under the finger.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = TempPos;
				}
				else 
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position = new Vector3(temp1, temp2, -2);
			}

			// Backs the piece up two recorded entries and sets z to -1. With j at 4 it lands on
			// the rounded pos[2]. With j at 1 or 0 it runs out of entries and returns to scanPos,
			// the drag start, and with j at -1 it goes back to TempPos. NewRay.doray is cleared on
			// every path.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);

					if (NewRay.flag)
					{
						if (j == -1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// The field t and t1 are the same transform at every call site here.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// par starts as the board and is replaced by the target parent of each group joined in this
	/// call. The win sequence reparents from whichever was set last.
	/// </summary>
	void Join()
	{
		Transform par = plane;

		//To see if flag is true for when the objects are close enough to be joined
		JoiningFlag();
		JoiningFlag();
		
		if(neg == true)
		{
			// For each unjoined group whose piece flags are all true, every descendant of each
			// moving piece, except the piece root, is detached from its own children and moved
			// under the target piece's parent, which flattens them into one group. Children with
			// the tag for that group get their renderers switched on, and the group flag is
			// cleared so it is joined only once.
			if (FeR == true && FtR == true)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				par = ForJoin160.MeR.parent;
				Transform[] TAr;
				TAr = ForJoin160.HeR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.HeR.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				
				TAr = ForJoin160.HtR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.HtR.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				neg = false;
			}
		}

		if(opa == true)
		{
			if (FqR == true)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				par = ForJoin160.MqR.parent;
				Transform[] TAr;
				TAr = ForJoin160.HqR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.HqR.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				opa = false;
			}
		}

		if(ill == true)
		{
			if (Fl2R == true && FmR == true && Fn1R == true)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				par = ForJoin160.Ml2R.parent;
				Transform[] TAr;
				TAr = ForJoin160.Hl2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.Hl2R.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				
				TAr = ForJoin160.HmR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.HmR.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				
				TAr = ForJoin160.Hn1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.Hn1R.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				ill = false;
			}
		}

		if(ape == true)
		{
			if (FpD == true && Ft1D == true)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				par = ForJoin160.MpD.parent;
				Transform[] TAr;
				TAr = ForJoin160.HpD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.HpD.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						// This group shows RunU children from one piece and RunL children from the
						// other, instead of Run.
						if(TA.tag == "RunU")
							TA.renderer.enabled = true;
					}
				}

				TAr = ForJoin160.Ht1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.Ht1D.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "RunL")
							TA.renderer.enabled = true;
					}
				}
				ape = false;
			}
		}

		if(lig == true)
		{
			if(FiD == true)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				par = ForJoin160.MiD.parent;
				Transform[] TAr;
				TAr = ForJoin160.HiD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.HiD.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				lig = false;
			}
		}

		if(len == true)
		{
			if(Fe4D == true)
			{
				count++;
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				par = ForJoin160.Me4D.parent;
				Transform[] TAr;
				TAr = ForJoin160.He4D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform TA in TAr)
				{
					if (TA.name != ForJoin160.He4D.transform.name)
					{
						TA.DetachChildren();
						TA.parent = par;
						if(TA.tag == "Run")
							TA.renderer.enabled = true;
					}
				}
				len = false;
			}
		}

		// music lets this block run only once. It turns off pinch zoom, the back, coin, seal and
		// bulb controls, plays the success clip and starts the particle emitters.
		if(neg == false && opa == false && ill == false && ape == false && lig == false && len == false && music == true)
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
			GetComponent<AudioSource>().clip = success;
			GetComponent<AudioSource>().Play();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;

			// Collects everything under the last joined parent into mid, then recenters mid and
			// the board at zoom 12 so the finished picture is framed. Setting over starts the
			// 180-frame countdown in Update.
			Transform[] TAr;
			TAr = par.transform.GetComponentsInChildren<Transform>();
			foreach (Transform TA in TAr)
			{
				if (TA.name != mid.name)
				{
					TA.DetachChildren();
					TA.parent = mid;
				}
			}

			mid.position = new Vector3(0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0, 0, plane.position.z);
			light.SetBool("on", true);
			over = true;

			levelno = Application.loadedLevel + 1;
			// Sets soldavik_demo.dowork only on the first clear. The coin award itself happens later in
			// Update through soldavik_demo.incr_coin.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}

			// The event is logged with the scene index saved in Start.
			FlurryManager.logEvent("Level " + lno);
			// Sends the local coin and hint totals to the current user's Parse row. The
			// continuation runs off the main thread, so PlayerPrefs is read before it; it reads
			// Result without a check for failure or for no matching row.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject updateUser = t.Result;
				updateUser["total_coin_count"] = totalCoins;
				updateUser["total_hint_used_count"] = totalHints;
				updateUser.SaveAsync();
			});
		}
	}

	/// <summary>
	/// A piece counts as matched only while its distance in ForJoin160 is under 0.6, its collider
	/// has the expected name, and one coordinate equals the target's exactly. The D pieces compare
	/// x and the R pieces compare y. Because the equality is exact, a piece resting at a fractional
	/// coordinate does not match a target on a whole unit. Any failed test resets the flag, so a
	/// piece moved away loses its match before Join reads it.
	/// </summary>
	void JoiningFlag()
	{
		if (ape == true)
		{
			if (ForJoin160.DpD < 0.6f && ForJoin160.HpD.collider.name == "e2")
			{
				if (ForJoin160.HpD.collider.transform.position.x == ForJoin160.MpD.position.x)
				{
					FpD = true;
				}
				else 
				{
					FpD = false;
				}
			}
			else 
			{
				FpD = false;
			}
			
			if (ForJoin160.Dt1D < 0.6f && ForJoin160.Ht1D.collider.name == "u1")
			{
				if (ForJoin160.Ht1D.collider.transform.position.x == ForJoin160.Mt1D.position.x)
				{
					Ft1D = true;
				}
				else 
				{
					Ft1D = false;
				}
			}
			else 
			{
				Ft1D = false;
			}
		}
		
		if (lig == true)
		{
			if (ForJoin160.DiD < 0.6f && ForJoin160.HiD.collider.name == "g1")
			{
				if (ForJoin160.HiD.collider.transform.position.x == ForJoin160.MiD.position.x)
				{
					FiD = true;
				}
				else 
				{
					FiD = false;
				}
			}
			else 
			{
				FiD = false;
			}
		}

		if (len == true)
		{
			if (ForJoin160.De4D < 0.6f && ForJoin160.He4D.collider.name == "n2")
			{
				if (ForJoin160.He4D.collider.transform.position.x == ForJoin160.Me4D.position.x)
				{
					Fe4D = true;
				}
				else 
				{
					Fe4D = false;
				}
			}
			else 
			{
				Fe4D = false;
			}
		}
		
		// Groups that are already joined are skipped, so their flags keep their last values, but
		// Join no longer reads them.
		if (neg == true)
		{
			if (ForJoin160.DeR < 0.6f && ForJoin160.HeR.collider.name == "g")
			{
				if (ForJoin160.HeR.collider.transform.position.y == ForJoin160.MeR.position.y)
				{
					FeR = true;
				}
				else 
				{
					FeR = false;
				}
			}
			else 
			{
				FeR = false;
			}
			
			if (ForJoin160.DtR < 0.6f && ForJoin160.HtR.collider.name == "i")
			{
				if (ForJoin160.HtR.collider.transform.position.y == ForJoin160.MtR.position.y)
				{
					FtR = true;
				}
				else 
				{
					FtR = false;
				}
			}
			else 
			{
				FtR = false;
			}
		}

		if (opa == true)
		{
			if (ForJoin160.DqR < 0.6f && ForJoin160.HqR.collider.name == "u")
			{
				if (ForJoin160.HqR.collider.transform.position.y == ForJoin160.MqR.position.y)
				{
					FqR = true;
				}
				else 
				{
					FqR = false;
				}
			}
			else 
			{
				FqR = false;
			}
		}

		if (ill == true)
		{
			if (ForJoin160.Dl2R < 0.6f && ForJoin160.Hl2R.collider.name == "u1")
			{
				if (ForJoin160.Hl2R.collider.transform.position.y == ForJoin160.Ml2R.position.y)
				{
					Fl2R = true;
				}
				else 
				{
					Fl2R = false;
				}
			}
			else 
			{
				Fl2R = false;
			}
			
			if (ForJoin160.DmR < 0.6f && ForJoin160.HmR.collider.name == "i2")
			{
				if (ForJoin160.HmR.collider.transform.position.y == ForJoin160.MmR.position.y)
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
			
			if (ForJoin160.Dn1R < 0.6f && ForJoin160.Hn1R.collider.name == "a2")
			{
				if (ForJoin160.Hn1R.collider.transform.position.y == ForJoin160.Mn1R.position.y)
				{
					Fn1R = true;
				}
				else 
				{
					Fn1R = false;
				}
			}
			else 
			{
				Fn1R = false;
			}
		}
	}
}

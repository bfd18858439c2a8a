/*
 * Runs a one-finger drag puzzle. Pieces are dragged, snapped to whole units on release, and joined
 * into groups when ForJoin152 reports a pair close enough and lined up. Update reads the single
 * touch, raycasts when it begins, and passes the hit's parent Transform through ObjBegan, ObjMove
 * and ObjEnded. The board object named GameObject is panned instead, within limits set by the
 * camera's orthographic size. Six frames after a release, Join refreshes the alignment flags
 * through JoiningFlag and reparents each completed group. Once all eight static pending flags are
 * cleared, the level-complete sequence runs, saves progress to PlayerPrefs and sends totals to
 * Parse without waiting.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;
using System;


public class MyTouch152 : MonoBehaviour {
	/// <summary>
	/// Eight pending-join flags, all set true in Start. Join clears each one when its group
	/// connects, and dragging is only handled while at least one is still true.
	/// </summary>
	public static bool sub,kin,gen,cla,fam,phy,ord,tri;
	/// <summary>
	/// Alignment results written by JoiningFlag. Each is true only while its pair is within 0.6 and
	/// lined up exactly on one axis; Join reads them to decide which groups connect.
	/// </summary>
	bool FbR, FmR, FnR, FoR, Fn1R, FaD, FfD, FyD, Fi1D, FrD, Fb1D;
	/// <summary>
	/// i indexes the newest recorded drag position in pos and j is a cursor into it. Both are reset
	/// to -1 when a new touch begins, meaning nothing is recorded yet.
	/// </summary>
	int i=-1;
	int j;
	/// <summary>
	/// music lets the completion block run only once. w1 is the join count below which the connect
	/// sound plays: count reaches 8 on the eighth join, so that join plays only the success sound.
	/// </summary>
	bool music=true;int w1=8;
	/// <summary>
	/// Piece position when the touch began. ObjEnded returns the piece here when stepping back
	/// through pos reaches -1.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the piece and the finger at touch start. ObjMove adds it back so the
	/// piece keeps its grip point instead of jumping to the finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Its z, the piece's depth from the camera, is reused so later touch positions convert to
	/// world points at that same depth.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Positions visited while dragging with NewRay.flag false. It holds up to 5000 entries per
	/// drag, because i is reset on each new touch.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Newest recorded drag position; a new entry is added only when the piece actually moves away
	/// from it.
	/// </summary>
	Vector3 TempPos;
	Vector3 q,Border;
	float l;
	Transform t;
	bool isdown;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	GameObject back,hcoin,bulb,rajmudra;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the completion timer. When work is false, all dragging stops.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release before Join
	/// runs.
	/// </summary>
	int count = 0,wait=0;
	/// <summary>
	/// Set when a touch ends on a remembered hit; while it is set, Update counts wait toward the
	/// delayed Join.
	/// </summary>
	private bool w=false;
	public AudioClip connect,success;
	private static Action<Task<ParseObject>> abg;

	int lno,coin;

	// Use this for initialization
	void Start () 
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
		tri=ord=phy=fam=cla=gen=kin=sub=true;

		FbR=FmR=FnR=FoR=Fn1R= FaD= FfD= FyD= Fi1D=FrD=Fb1D = false;
		music = true;
		// Scene index kept for the analytics event name at completion.
		lno = Application.loadedLevel;
		
		
			print(lno);
		
		
		// The four end-of-level particle emitters stay off and hidden until the puzzle is
		// complete.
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
	
	// Update is called once per frame
	void Update ()
	{

		// This block runs in whatever frame soldavik_demo.incr_coin is set, not only right after a
		// win, and it always clears the flag, so each set of the flag is handled once.
		if(soldavik_demo.incr_coin)
		{
				levelno = Application.loadedLevel+1;
				coin = PlayerPrefs.GetInt("coins");
				// Coins are given only on a first clear. Example: at level 5 with LevelCount 5, 5
				// coins are added and LevelCount becomes 6, so replaying level 5 adds nothing.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					coin = coin + 5;
					PlayerPrefs.SetInt("LevelCount",levelno);
					PlayerPrefs.SetInt("coins",coin);
					PlayerPrefs.Save();
					level_select.go = true;
				}
			soldavik_demo.incr_coin=false;
		}
		// w is set on the release frame, so wait reaches 6 and Join runs on the sixth Update after
		// the release.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait = 0;
			w=false;
		}
		if(over)
		{
			timer++;
		}
		// After 181 frames of over, dragging stops and the LevelComplete panel is animated in.
		// timer is not reset, so this block repeats on every later frame.
		if(timer>180)
		{
			over= false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		// A second finger blocks dragging until every finger lifts, because mov only returns to
		// true at zero touches. A pinch therefore can't turn into a drag when one finger leaves.
		int a=Input.touchCount;
		if(a==0)
		{
			mov=true;
		}
		if(a>=2)
		{
			mov = false;
		}
		if(sub ||kin ||gen || cla ||fam ||phy || ord || tri)
		{
			
			if(mov && work)
			{
				if (a == 1){
					Touch touch = Input.GetTouch(0);
					
					if(touch.phase == TouchPhase.Began)
					{	
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						// g is cleared first, so a touch that hits nothing leaves every later
						// phase of that gesture inert.
						g = null;
						if(Physics.Raycast(ray,out hit))
						{
							g = hit.collider.gameObject;
							
							// A hit on a piece child drags its parent. The board collider Plane is
							// handled below, and touches on the listed button names are not
							// dragged.
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name !="U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								
								t = g.transform.parent;
								i = j = -1;
								print(t.name);
								// Touched UI groups stay where they are; their position is written
								// back unchanged. Pieces are brought forward to z -2 while held.
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position = new Vector3(t.position.x,t.position.y,-2);
									
									ObjBegan(t);
								}
								
							}
							// Plane's parent is the board itself, which ObjMove pans within
							// zoom-based limits.
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								
								ObjBegan(t);
							}
							
						}
						
					}
					// Moved and Stationary are handled the same way, so the held object follows
					// the finger on every frame.
					if(g != null && touch.phase == TouchPhase.Moved)
					{
						
						if(g.name != "Plane" && g.name != "L" && g.name != "B"&& g.name !="U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2);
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
						if(g.name != "Plane" && g.name!= "L" && g.name != "B" && g.name!="U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
							
						}
						if(g.name == "Plane")
						{
							ObjMove(t);
						}
						
					}
					// On release the object is snapped, then w schedules the delayed Join. This
					// happens for any remembered hit, buttons included.
					if(g != null && touch.phase == TouchPhase.Ended)
					{
						if(g.name != "Plane" && g.name != "L" && g.name !="B" && g.name != "U" && g.name!="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{	
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2);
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
	}
	
	/// <summary>
	/// Records the grab: the start position, the piece's screen depth, and the finger-to-piece
	/// offset that ObjMove keeps constant.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}
	void ObjMove(Transform t1)
	{
		// Touch converted to a world point at the depth saved by ObjBegan, then shifted by offset.
		Vector3 currentScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 currentPosition =  Camera.main.ScreenToWorldPoint (currentScreenPoint) + offset;
		
		// The board pans only inside a box that shrinks as orthographicSize grows. Example: size
		// 12.5 falls in the 12-to-13 band, so x and y clamp to ±3; at 14.7 both clamp to 0. Sizes
		// below 8 or above 15 match no band, and the board stays put.
		if(t1.name == "GameObject")
		{
			if((camera.orthographicSize > 14.4) && (camera.orthographicSize <=15))
			{
				
				if(currentPosition.x >0)
				{
					currentPosition.x = 0;
				}
				if(currentPosition.x < -0)
				{
					currentPosition.x = -0;
				}
				if(currentPosition.y >0)
				{
					currentPosition.y = 0;
				}
				if(currentPosition.y < -0)
				{
					currentPosition.y = -0;
				}
				
				t1.position = currentPosition;
			}
			
			if((camera.orthographicSize >= 14) && (camera.orthographicSize <=14.4))
			{
				
				if(currentPosition.x >1)
				{
					currentPosition.x = 1;
				}
				if(currentPosition.x < -1)
				{
					currentPosition.x = -1;
				}
				if(currentPosition.y > 1)
				{
					currentPosition.y = 1;
				}
				if(currentPosition.y < -1)
				{
					currentPosition.y = -1;
				}
				
				t1.position = currentPosition;
			}
			if((camera.orthographicSize >= 13) && (camera.orthographicSize <14))
			{
				
				if(currentPosition.x >2)
				{
					currentPosition.x = 2;
				}
				if(currentPosition.x < -2)
				{
					currentPosition.x = -2;
				}
				if(currentPosition.y >2)
				{
					currentPosition.y = 2;
				}
				if(currentPosition.y < -2)
				{
					currentPosition.y = -2;
				}
				
				t1.position = currentPosition;
			}
			if((camera.orthographicSize >= 12) && (camera.orthographicSize <13))
			{
				
				if(currentPosition.x >3)
				{
					currentPosition.x = 3;
				}
				if(currentPosition.x < -3)
				{
					currentPosition.x = -3;
				}
				if(currentPosition.y >3)
				{
					currentPosition.y = 3;
				}
				if(currentPosition.y < -3)
				{
					currentPosition.y = -3;
				}
				
				t1.position = currentPosition;
			}
			// From size 12 down, the vertical limit grows faster than the horizontal one: at 9.5,
			// x clamps to ±4 and y to ±6.
			if((camera.orthographicSize >= 11) && (camera.orthographicSize <12))
			{
				if(currentPosition.x >3)
				{
					currentPosition.x = 3;
				}
				if(currentPosition.x < -3)
				{
					currentPosition.x = -3;
				}
				if(currentPosition.y >4)
				{
					currentPosition.y = 4;
				}
				if(currentPosition.y < -4)
				{
					currentPosition.y = -4;
				}
				
				t1.position = currentPosition;
			}
			if((camera.orthographicSize >= 10) && (camera.orthographicSize <11))
			{
				
				if(currentPosition.x >4)
				{
					currentPosition.x = 4;
				}
				if(currentPosition.x < -4)
				{
					currentPosition.x = -4;
				}
				if(currentPosition.y >5)
				{
					currentPosition.y = 5;
				}
				if(currentPosition.y < -5)
				{
					currentPosition.y = -5;
				}
				
				t1.position = currentPosition;
			}
			if((camera.orthographicSize >= 9) && (camera.orthographicSize <10))
			{
				
				if(currentPosition.x >4)
				{
					currentPosition.x = 4;
				}
				if(currentPosition.x < -4)
				{
					currentPosition.x = -4;
				}
				if(currentPosition.y >6)
				{
					currentPosition.y = 6;
				}
				if(currentPosition.y < -6)
				{
					currentPosition.y = -6;
				}
				
				t1.position = currentPosition;
			}
			if((camera.orthographicSize >= 8) && (camera.orthographicSize <9))
			{
				if(currentPosition.x >5)
				{
					currentPosition.x = 5;
				}
				if(currentPosition.x < -5)
				{
					currentPosition.x = -5;
				}
				if(currentPosition.y >7)
				{
					currentPosition.y = 7;
				}
				if(currentPosition.y < -7)
				{
					currentPosition.y = -7;
				}
				
				t1.position = currentPosition;
			}
		}
		else
		{
			t1.position = currentPosition;
			// Only moves made while NewRay.flag is false are recorded, so pos ends at the last
			// position before the flag was raised. j follows i so ObjEnded can step back from the
			// newest entry.
			if(!NewRay.flag)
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
				j=i;
			}
			// Alignment flags are refreshed on every drag frame, but groups are joined only by
			// Join after release.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps a released object to whole units. Pieces settle at z -1, unlike the -2 used while they
	/// are held.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(x,y,t1.position.z);
		}
		
		if(t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece returns to its recorded path instead of where it was
			// dropped: to TempPos if nothing was recorded, otherwise to the rounded newest entry.
			if(NewRay.flag)
			{
				
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position= new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
					
				}
				
			}
			else
			{
				t1.position = new Vector3(x,y,-2);
			}
			// Under the flag this pass steps j back twice. Example: with pos holding p0, p1, p2
			// and j = 2, the piece goes to round(p1) and then round(p0). If stepping reaches -1,
			// it returns to scanPos.
			if(NewRay.flag)
			{
				
				if(j==-1)
				{
					
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
					
				}
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position= j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
					
				
			}
			else
			{
				// Without the flag, the snapped x and y are kept and only z changes to -1. y is
				// read from the field t, which Update passed in as t1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
	}
	
	void Join()
	{
		#region chain
		// tempP starts as the board. It ends as the parent of the target in the last group joined
		// during this call, and the completion block gathers everything from it.
		Transform tempP = plane;
		JoiningFlag();
		JoiningFlag();
		// Each group joins once. When its flags hold, count rises and the connect sound plays
		// while count is below w1. Every descendant of the H side is moved under the M side's
		// parent and tagged parts are shown. The pending flag is then cleared, so the group never
		// runs again.
		if(sub ==true)
		{
			if(FbR==true && FmR == true)
			{
				count++;
				if(count < w1)
				{
							audio.clip = connect;
							audio.Play();
				}
				tempP = ForJoin152.MbR.parent;
				
				// GetComponentsInChildren includes the root itself, which is skipped by name.
				// DetachChildren flattens the nesting, and each collected part is reparented on
				// its own.
				Transform[] childH = ForJoin152.HbR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.HbR.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				childH = ForJoin152.HmR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.HmR.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				
				sub = false;
				
			}

		}
		if(kin ==true)
		{
			if(FnR == true && FoR == true)
			{
				count++;
				if(count < w1)
				{
							audio.clip = connect;
							audio.Play();
				}
				tempP = ForJoin152.MnR.parent;
				Transform[] childH = ForJoin152.HnR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.HnR.transform.name)
					{
						g.DetachChildren();
						g.parent =tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				childH = ForJoin152.HoR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.HoR.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				
				kin = false;
			}
		}
		if(gen == true)
		{
			if(Fn1R == true)
			{
				
				count++;
				if(count < w1)
				{
							audio.clip = connect;
							audio.Play();
				}
				tempP = ForJoin152.Mn1R.parent;
				
				Transform[] childH = ForJoin152.Hn1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.Hn1R.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						// This group shows parts tagged RunR rather than Run.
						if(g.tag == "RunR")
							g.renderer.enabled=true;
					}
				}
				gen = false;
			
			}
		}
		if(cla ==true)
		{
			if(FaD == true)
			{
				count++;
				if(count < w1)
				{
							audio.clip = connect;
							audio.Play();
				}
				tempP = ForJoin152.MaD.parent;
				
				Transform[] childH = ForJoin152.HaD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.HaD.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				cla = false;
								
			}
		}
		if(fam ==true)
		{
			if(FfD == true && Fi1D == true)
			{	
				count++;
				if(count < w1)
				{
							audio.clip = connect;
							audio.Play();
				}
				tempP = ForJoin152.MfD.parent;
				
				Transform[] childH = ForJoin152.HfD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.HfD.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				childH = ForJoin152.Hi1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.Hi1D.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				fam = false;
				
			}
		}
		if(phy==true)
		{
				if(FyD == true)
				{
					
					count++;
					if(count < w1)
					{
							audio.clip = connect;
							audio.Play();
					}
					tempP = ForJoin152.MyD.parent;
						
						Transform[] childH = ForJoin152.HyD.transform.GetComponentsInChildren<Transform>();
						foreach(Transform g in childH)
						{
							
							if(g.name != ForJoin152.HyD.transform.name)
							{
								g.DetachChildren();
								g.parent = tempP;
								// This group shows parts tagged RunD.
								if(g.tag == "RunD")
								{
									g.renderer.enabled = true;
								}
							}
	                    }
						phy = false;
				}

		}
		if(ord == true)
		{
				if(FrD == true)
				{
					
					count++;
					if(count < w1)
					{
							audio.clip = connect;
							audio.Play();
					}
					tempP = ForJoin152.MrD.parent;
						
						Transform[] childH = ForJoin152.HrD.transform.GetComponentsInChildren<Transform>();
						foreach(Transform g in childH)
						{
							
							if(g.name != ForJoin152.HrD.transform.name)
							{
								g.DetachChildren();
								g.parent = tempP;
								if(g.tag == "Run")
								{
									g.renderer.enabled = true;
								}
							}
	                    }
						ord = false;
				}
		}
		if(tri==true)
		{
			if(Fb1D == true)
			{
				
				count++;
				if(count < w1)
				{
							audio.clip = connect;
							audio.Play();
				}
				tempP = ForJoin152.Mb1D.parent;
				Transform[] childH = ForJoin152.Hb1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform g in childH)
				{
					
					if(g.name != ForJoin152.Hb1D.transform.name)
					{
						g.DetachChildren();
						g.parent = tempP;
						if(g.tag == "Run")
						{
							g.renderer.enabled = true;
						}
					}
				}
				tri = false;
				
			}

		}

		
		// Runs on the Join call that clears the last pending flag. Setting music to false keeps it
		// from running again.
		if(sub == false && kin == false&& gen == false && cla == false && fam == false && phy == false&& ord == false && tri == false && music == true)
		{
			#region game complete part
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
			tempP = tempP.transform;
			// Every part under tempP moves under mid. mid is then centred together with the board
			// at a fixed zoom of 12.
			Transform[] childM = tempP.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in childM)
			{
						
						if(a.name != mid.name)
						{
							a.DetachChildren();
							a.parent = mid;
						}
			}
			mid.position =new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the timer in Update that brings in the LevelComplete panel.
			over= true;
				levelno = Application.loadedLevel+1;
				// Only a level not yet passed by LevelCount sets soldavik_demo.dowork.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				// Event name uses the scene index read in Start, e.g. "Level 7".
				FlurryManager.logEvent("Level "+lno);
			// The cloud sync is not awaited and the game does not wait for it. It sends the
			// PlayerPrefs totals as they were when the query was sent, and t.Result is used with
			// no check for a failed task or an empty result.
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query1.FirstAsync().ContinueWith(t =>
			                                 {
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
				return;
			});

			#endregion

		}
		#endregion chain
	}
	/// <summary>
	/// Sets each alignment flag of a pending group. A flag is true only when ForJoin152's distance
	/// is below 0.6, the collider has the expected name, and the two positions match exactly on one
	/// axis: x for the D flags, y for the R flags. Because the float comparison is exact, any
	/// fractional mismatch leaves the flag false. Flags of joined groups are left as they are, and
	/// Join never reads them again.
	/// </summary>
	void JoiningFlag()
	{
		if(cla == true)
		{
			// Example: a distance of 0.5 with collider s and equal x sets FaD; a distance of 0.6
			// or any x mismatch clears it.
			if(ForJoin152.DaD < 0.6 && ForJoin152.HaD.collider.name == "s")
			{
				if(ForJoin152.HaD.collider.transform.position.x == ForJoin152.MaD.position.x)
				{
					FaD = true;
				}
				else
				{
					FaD = false;
				}
				
			}
			else
			{
				FaD = false;
			}
			
		}
		if(fam == true)
		{
			if(ForJoin152.DfD < 0.6&& ForJoin152.HfD.collider.name =="a2")
			{
				if(ForJoin152.HfD.collider.transform.position.x == ForJoin152.MfD.position.x)
				{
					FfD = true;
				}
				else
				{
					FfD = false;
				}
				
			}
			else
			{
				FfD = false;
			}
			
			// fam needs both FfD and Fi1D, and each is checked on its own here.
			if(ForJoin152.Di1D < 0.6&& ForJoin152.Hi1D.collider.name =="l3")
			{
				if(ForJoin152.Hi1D.collider.transform.position.x == ForJoin152.Mi1D.position.x)
				{
					Fi1D = true;
				}
				else
				{
					Fi1D = false;
				}
				
			}
			else
			{
				Fi1D = false;
			}
		}
		if(phy == true)
		{
			if(ForJoin152.DyD < 0.6 && ForJoin152.HyD.collider.name =="l2")
			{
				if(ForJoin152.HyD.collider.transform.position.x == ForJoin152.MyD.position.x)
				{
					FyD = true;
				}
				else
				{
					FyD = false;
				}
				
			}
			else
			{
				FyD = false;
			}
		}
		if(ord == true)
		{
			if(ForJoin152.DrD < 0.6 && ForJoin152.HrD.collider.name == "d1")
			{
				if(ForJoin152.HrD.collider.transform.position.x == ForJoin152.MrD.position.x)
				{
					FrD = true;
				}
				else
				{
					FrD = false;
				}
				
			}
			else
			{
				FrD = false;
			}
		}
		if(tri == true)
		{
			if(ForJoin152.Db1D < 0.6 && ForJoin152.Hb1D.collider.name =="e1")
			{
				if(ForJoin152.Hb1D.collider.transform.position.x == ForJoin152.Mb1D.position.x)
				{
					Fb1D = true;
				}
				else
				{
					Fb1D = false;
				}
				
			}
			else
			{
				Fb1D = false;
			}
		}
		
		// The R groups compare y instead of x.
		if(sub == true)
		{
			if(ForJoin152.DbR < 0.6 && ForJoin152.HbR.collider.name =="f")
			{
				if(ForJoin152.HbR.collider.transform.position.y == ForJoin152.MbR.position.y)
				{
					FbR = true;
				}
				else
				{
					FbR = false;
				}
				
			}
			else
			{
				FbR = false;
			}
			
			if(ForJoin152.DmR < 0.6 && ForJoin152.HmR.collider.name =="i")
			{
				if(ForJoin152.HmR.collider.transform.position.y == ForJoin152.MmR.position.y)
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
			
		}

		if(kin == true)
		{
			if(ForJoin152.DnR < 0.6 && ForJoin152.HnR.collider.name =="k1")
			{
				if(ForJoin152.HnR.collider.transform.position.y == ForJoin152.MnR.position.y)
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
			if(ForJoin152.DoR < 0.6 && ForJoin152.HoR.collider.name =="m2")
			{
				if(ForJoin152.HoR.collider.transform.position.y == ForJoin152.MoR.position.y)
				{
					FoR = true;
				}
				else
				{
					FoR = false;
				}
				
			}
			else
			{
				FoR = false;
			}
			
		}
		
		if(gen == true)
		{
			if(ForJoin152.Dn1R < 0.6 && ForJoin152.Hn1R.collider.name =="u2")
			{
				if(ForJoin152.Hn1R.collider.transform.position.y == ForJoin152.Mn1R.position.y)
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

/*
 * Runs a drag-and-join puzzle level. A single-finger touch picks a piece by raycast and drags its
 * parent, and each release snaps the piece to whole-number positions. ObjBegan, ObjMove and
 * ObjEnded share the drag state (offset, depth, the pos path and its indices i and j), and each
 * release schedules Join a few frames later. JoiningFlag turns distances and transforms read from
 * ForJoin70 into per-link flags, and Join merges under one parent each group whose links all hold,
 * then clears that group's static flag. When all six group flags are false, effects play, the
 * LevelComplete animator starts after a delay, coins are awarded once per level through
 * PlayerPrefs, and totals go to a Parse table.
 */
using UnityEngine;
using Parse;

public class MyTouch70 : MonoBehaviour {
	/// <summary>
	/// One flag per group of pieces. Start sets each to true, and Join sets it to false once that
	/// group is merged; Update ignores touches once all six are false.
	/// </summary>
	public static bool the;
	public static bool mer;
	public static bool sun;
	public static bool tem, ele, fir;
	/// <summary>
	/// i is the index of the last entry written to pos during the current drag, and j is the entry
	/// ObjEnded snaps back to; both are -1 when nothing is recorded. Through count, w1 limits the
	/// connect sound to the first five joins.
	/// </summary>
	int i = -1,w1 = 6;
	/// <summary>
	/// Positions a dragged piece passed through while NewRay.flag was false. An entry is added only
	/// when the position differs from the previous one.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Per-link flags written by JoiningFlag. Join merges a group only when every link flag tested
	/// for that group is true.
	/// </summary>
	private bool FeR, FoR, Fe3R, Fr3R, Fu2R, FeD, Fe7D, Ft5D, Fe3D, Fr3D, Fc3D, Fr2D;
	private int j;
	bool music =true;
	bool isdown;
	/// <summary>
	/// Drag anchors set in ObjBegan. scanPos is where the piece started, offset is the gap between
	/// the piece and the touch's world point so the piece keeps that gap instead of jumping under
	/// the finger, and screenPoint.z is the depth reused for later touch conversions.
	/// </summary>
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	/// <summary>
	/// TempPos holds the start position or the last recorded path entry.
	/// </summary>
	Vector3 TempPos,q,Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Setting over starts the end-of-level countdown in Update. Clearing work stops all touch
	/// dragging.
	/// </summary>
	public static bool over, work;
	/// <summary>
	/// Frames counted since over was set.
	/// </summary>
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far. wait counts frames since a release raised w.
	/// </summary>
	int count = 0,wait=0;
	bool w =false;
	public AudioClip connect,success;
	GameObject back, hcoin, bulb, rajmudra;
	int lno, coin;
	
	// Use this for initialization
	void Start () 
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		
		// Statics keep their values across scene loads, so every group is reopened and every link
		// cleared here.
		the = fir = ele = tem = sun = mer = true;
		FeR = FoR = Fe3R = Fr3R = Fu2R = FeD = Fe7D = Ft5D = Fe3D = Fr3D = Fc3D = Fr2D = false;
		
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// The four completion emitters stay off and hidden until Join finishes the level.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		
		count =0;
		mov = true;
		
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Awards coins once per level. With loadedLevel 7 and LevelCount 7, coins rise by 5 and
		// LevelCount becomes 8; on a replay LevelCount 8 exceeds 7, so nothing is added. The flag
		// is cleared in both cases.
		if (soldavik_demo.incr_coin == true)
						{
							levelno = Application.loadedLevel + 1;
							coin = PlayerPrefs.GetInt("coins");
							if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
							{
								coin += 5;
								PlayerPrefs.SetInt("LevelCount",levelno);
								PlayerPrefs.SetInt("coins",coin);
								PlayerPrefs.Save();
								level_select.go = true;
							}
							soldavik_demo.incr_coin = false;
						}
		
		// A release sets w. Because this check runs before touch handling, wait reaches 6 on the
		// sixth frame after the release, and Join runs then rather than in the release frame.
		if (w == true) {
						wait++;				
				}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;				
		}
		
		if (over == true) {
						timer++;
				}
		
		// over is cleared but timer stays above 180, so this block runs again on every later
		// frame, and work stays false.
		if (timer > 180)
				{
					over = false;
					work = false;
					level.GetComponent<Animator>().SetBool("on",true);
					onhit.isadd = true;
				}
		int fingerCount = Input.touchCount;
		
		// Once two fingers touch, dragging is blocked until every finger lifts, because only a
		// zero count sets mov back to true.
		if(fingerCount == 0)
		{
			mov =true;
		}
		
		if(fingerCount >= 2)
		{
			mov = false;
		}
		
		// When every group is joined, touches are ignored.
		if(the==false && mer==false && sun==false && tem==false && ele==false && fir==false)
		{
			
		}
		else
		{	
		if (mov == true && work == true && fingerCount == 1) 
		{
			Touch touch=Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
			{
				Ray myRay = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit myHit;
				g = null;
				if(Physics.Raycast(myRay, out myHit))
				{
					g = myHit.collider.gameObject;
					// Objects named Plane, L, B, U, R, levels, next, replay or play are not
					// dragged in this branch. For any other hit, the collider's parent is what
					// moves.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						t=g.transform.parent;
						// The path indices reset only for this branch, not for board drags.
						i=j=-1;
						print(t.name);
						
						// Parents in this list keep their position unchanged. Any other piece is
						// lifted to z = -2 while it is held.
						if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2 );
							ObjBegan(t);
						}
						
					}
					// A hit on Plane pans the board through its parent transform.
					if(g.name == "Plane")
							{	t=g.transform.parent;
								ObjBegan(t);
							}	
				}
				
				
			
			}
			
			// These phases reuse g and t from the Began phase. A touch that began on nothing
			// leaves g null, and they skip it.
			if(g != null && touch.phase == TouchPhase.Moved)
			{
				
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y ,-2 );
						ObjMove(t);
					}
				}
				if(g.name == "Plane")	
					ObjMove(t);
			}
			
			// A stationary finger still calls ObjMove, so the piece keeps tracking the same touch
			// point.
			if(g != null && touch.phase == TouchPhase.Stationary)
			{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y ,-2 );
						ObjMove(t);
					}
				}
				if(g.name == "Plane")			
					ObjMove(t);
			}
			      
			if(g != null && touch.phase == TouchPhase.Ended)
			{		
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
				if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{    
					t.position = new Vector3(t.position.x,t.position.y ,-2 );
					ObjEnded(t);
				}
				}
				if(g.name == "Plane")			
				ObjEnded(t);
				// Join is scheduled after any release that hit something, including the excluded
				// names.
				w = true;
				
			}
			}
		}		
	}
		
/// <summary>
/// Must run before ObjMove for the same touch, because ObjMove relies on offset and screenPoint.z
/// from here.
/// </summary>
void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// offset is the piece's position minus the touch's world point at the piece's depth.
		offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}



void ObjMove(Transform t1)
{
	Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
	// Adding offset keeps the original gap between the finger and the piece.
	Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
	// The board's pan range shrinks as the camera zooms out. With orthographicSize 12.5, x and y
	// are clamped to ±3; above 14.4 up to 15 the board is held at 0. At sizes below 8 or above 15,
	// no branch matches and the board does not move.
	if(t1.name == "GameObject")
	{
	if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15) 
	{
	if(curPosition.x>0)
	curPosition.x =0;
	if(curPosition.x<-0)
	curPosition.x =-0;
	if(curPosition.y>0)
	curPosition.y =0;
	if(curPosition.y<-0)
	curPosition.y =-0;
	t1.position=curPosition;
	}
	if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) 
	{
	if(curPosition.x>1)
	curPosition.x =1;
	if(curPosition.x<-1)
	curPosition.x =-1;
	if(curPosition.y >1)
	curPosition.y =1;
	if(curPosition.y <-1)
	curPosition.y =-1;
	t1.position=curPosition;
	}
	if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) 
	{
	if(curPosition.x>2)
	curPosition.x =2;
	if(curPosition.x<-2)
	curPosition.x =-2;
	if(curPosition.y>2)
	curPosition.y =2;
	if(curPosition.y <-2)
	curPosition.y =-2;
	t1.position=curPosition;		
	}
	if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) 
	{
	if(curPosition.x>3)
	curPosition.x =3;
	if(curPosition.x<-3)
	curPosition.x =-3;
	if(curPosition.y >3)
	curPosition.y =3;
	if(curPosition.y <-3)
	curPosition.y =-3;
	t1.position=curPosition;
	}
	if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) 
	{
	if(curPosition.x>3)
	curPosition.x =3;
	if(curPosition.x<-3)
	curPosition.x =-3;
	if(curPosition.y>4)
	curPosition.y =4;
	if(curPosition.y <-4)
	curPosition.y =-4;
	t1.position=curPosition;		
	}
	if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) 
	{
	if(curPosition.x>4)
	curPosition.x =4;
	if(curPosition.x<-4)
	curPosition.x =-4;
	if(curPosition.y >5)
	curPosition.y =5;
	if(curPosition.y <-5)
	curPosition.y =-5;
	t1.position=curPosition;
	}
	if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) 
	{
	if(curPosition.x>4)
	curPosition.x =4;
	if(curPosition.x<-4)
	curPosition.x =-4;
	if(curPosition.y>6)
	curPosition.y =6;
	if(curPosition.y <-6)
	curPosition.y =-6;
	t1.position=curPosition;		
	}
	if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) 
	{
	if(curPosition.x>5)
	curPosition.x =5;
	if(curPosition.x<-5)
	curPosition.x =-5;
	if(curPosition.y >7)
	curPosition.y =7;
	if(curPosition.y <-7)
	curPosition.y =-7;
	t1.position=curPosition;
	}
	}	
	else
	{	
	
// Pieces follow the finger without clamping.
t1.position = curPosition;

// The path is recorded only while NewRay.flag is false, so j ends on the last entry recorded
// before the flag was raised.
if(NewRay.flag==false)
{
	if(i==-1)
				{
					i++;
					TempPos =t1.position;
					pos[i]=TempPos;
				}
				else if(t1.position != TempPos)
				{
					i++;
					TempPos =t1.position;
					pos[i]=TempPos;
				}
			j=i;
}
				
				
				// Link flags are refreshed on every move of a piece, not only on release.
				JoiningFlag();
	}
	}
	
void ObjEnded(Transform t1)
{
	// Rounding makes the final positions whole numbers, so the exact equality tests in JoiningFlag
	// can match. For example, 2.4 becomes 2 and 2.6 becomes 3.
	float l = Mathf.Round(t1.position.x);
	float m = Mathf.Round(t1.position.y);
	
	
	// The board snaps to whole-number x and y and keeps its z.
	if(t1.name =="GameObject")
	{
	t1.position = new Vector3(l,m,t1.position.z);
	}
	
	if(t1.name != "GameObject" )
	{
	
	
	
	// With the flag set on release, the piece returns to the last recorded path position, or to
	// TempPos if nothing was recorded.
	if(NewRay.flag)
	{
		if(j==-1)
		{
		t1.position = TempPos;
		}
	else
	{
		t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2 );
	}
	}
	
	else
	  {
	
	t1.position = new Vector3(l,m ,-2 );
	}
	
	
	// When NewRay.flag is set on release, the piece steps back through the recorded path: one
	// entry, then a second if the flag is still set, landing on a rounded earlier position at z =
	// -1. With j at 0 the first step makes j -1, and the piece goes back to where the drag
	// began.
	if(NewRay.flag==true)
	{
		if(j==-1)
		{
			t1.position = new Vector3(TempPos.x,TempPos.y ,-1 );
			NewRay.doray = false;
		}
		else
		{
			j--;
			t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y ,-1 ) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y) ,-1 );
			
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position = new Vector3(scanPos.x,scanPos.y ,-1 );
					
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y ,-1 ) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y) ,-1 );
				}
				
			}
			NewRay.doray = false;
		}
	}
	else
	{
		// Without the flag, the piece keeps the rounded x and y and settles from z = -2 to z = -1.
		t1.position = new Vector3(t1.position.x,t.position.y,-1 );
		NewRay.doray = false;
	}

	}
	}
	
	
	/// <summary>
	/// Called from Update on the sixth frame after a release. Each open group whose link flags are
	/// all true is merged, and the level completes when the last group closes.
	/// </summary>
	void Join()
	{
			Transform par1 = plane;
			// Link flags are refreshed before the group tests below.
			JoiningFlag();
		JoiningFlag();
			
		
		
			if(the && FeR && FoR && Fe3R)
			{
				count++;
				// w1 is 6, so joins 1 to 5 play the connect clip. The sixth and final join plays
				// only the success clip further down.
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				par1 = ForJoin70.MeR.parent;
				// GetComponentsInChildren includes the root, so the name check skips it.
				// DetachChildren runs before reparenting, but the array was collected first, so
				// every descendant ends up as a direct child of par1.
				Transform[] childs = ForJoin70.HeR.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.HeR.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						// Children tagged Run become visible once their group is joined.
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				childs = ForJoin70.HoR.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.HoR.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				childs = ForJoin70.He3R.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.He3R.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				// Clearing the group flag keeps the group from merging again and stops JoiningFlag
				// from checking its links.
				the = false;				
			}
			// This group has a single link, so one flag is enough to merge it.
			if(mer && Fr3R)
			{
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				par1 = ForJoin70.Mr3R.parent;
				Transform[] childs = ForJoin70.Hr3R.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.Hr3R.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				mer = false;
			}
			
			if(sun && Fu2R)
			{
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				par1 = ForJoin70.Mu2R.parent;
				Transform[] childs = ForJoin70.Hu2R.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.Hu2R.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				sun = false;
			}
			
			// The three groups below use links whose flags JoiningFlag sets by comparing x
			// positions.
			if(tem && FeD && Fe7D && Ft5D)
			{
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				par1 = ForJoin70.MeD.parent;
				Transform[] childs = ForJoin70.HeD.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.HeD.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				childs = ForJoin70.He7D.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.He7D.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				childs = ForJoin70.Ht5D.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.Ht5D.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				tem = false;			
			}
			if(ele && Fe3D && Fr3D && Fc3D)
			{
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				par1 = ForJoin70.Me3D.parent;
				Transform[] childs = ForJoin70.He3D.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.He3D.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				childs = ForJoin70.Hr3D.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.Hr3D.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				childs = ForJoin70.Hc3D.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.Hc3D.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				
				ele = false;		
			}
			if(fir && Fr2D)
			{
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				par1 = ForJoin70.Mr2D.parent;
				Transform[] childs = ForJoin70.Hr2D.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != ForJoin70.Hr2D.transform.name)
					{
						child.DetachChildren();
						child.parent = par1;
						if(child.tag == "Run")
							child.renderer.enabled = true;
					}
				}
				fir = false;
			}
			
			// music guards this block so it runs only once, even though Join keeps being called
			// after later releases.
			if(the == false && mer==false && sun == false && tem ==false && ele == false && fir == false && music == true)
			{
				// Pinch zoom, the back, coin, hint and rajmudra objects, and BackClick are turned
				// off so the finished board can't be changed or left from here.
				pinch = this.GetComponent<PinchZoom>();
				pinch.enabled=false;
	            music = false;
				back.renderer.enabled = false;
				back.collider.enabled = false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled= false;
				rajmudra.collider.enabled = false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				audio.clip=success;
				this.gameObject.GetComponent<BackClick>().enabled = false;
				audio.Play();
				p.enabled = true;
				p.renderer.enabled = true;
				p1.enabled = true;
				p1.renderer.enabled = true;
				p2.enabled = true;
				p2.renderer.enabled = true;
				p3.enabled = true;
				p3.renderer.enabled = true;
				// par1 is the parent used by the last group joined in this call. Every transform
				// in its hierarchy, par1 included, except one named like mid is moved under mid.
				Transform[] childs = par1.transform.GetComponentsInChildren<Transform>();
				foreach( Transform child in childs)
				{
					if(child.name != mid.name)
					{
						child.DetachChildren();
						child.parent = mid;
					}
				}
				// The merged pieces and the board are centered, and the camera is set to size 12.
				mid.position = new Vector3(0,0,mid.position.z);
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
				
				
				light.SetBool("on",true);
				// Setting over starts Update's frame count, which shows LevelComplete once it
				// passes 180.
				over = true;
				
				levelno = Application.loadedLevel +1;
				
				// The coin award itself happens in Update when soldavik_demo.incr_coin is raised; this
				// check only triggers it when the current level has not been counted before, so
				// replaying a finished level gives no coins.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				
				// Logs an analytics event tagged with the level index read in Start.
				FlurryManager.logEvent("Level "+ lno);
				
				
				 // Finds the row for the current Parse user by user_name and writes the current
				 // coin and hint totals to it.
				 var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                // These totals are read here, before the query's continuation runs.
                int totalCoins = PlayerPrefs.GetInt("coins");
                int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
                query.FirstAsync().ContinueWith(t => {
                    // The continuation reads t.Result directly; here t is the query task, not the
                    // dragged transform field.
                    ParseObject userdata = t.Result;

                 userdata["total_coin_count"]=totalCoins;
                 userdata["total_hint_used_count"]=totalHints;
                 userdata.SaveAsync();
                }); 
				
			}
	}
	
	
	/// <summary>
	/// Only open groups are checked. A link holds when its ForJoin70 distance is under 0.6, the hit
	/// collider has the expected name, and one coordinate matches exactly; otherwise the flag is
	/// set to false, so a link can come undone before its group is merged.
	/// </summary>
	void JoiningFlag()
	{
		if(tem)
		{
			// For example, DeD of 0.4 with collider m4 whose x equals MeD's x sets FeD. A distance
			// of 0.6 or more, or any other collider name, clears it.
			if(ForJoin70.DeD < 0.6 && ForJoin70.HeD.collider.name == "m4")
			{
				if(ForJoin70.HeD.collider.transform.position.x == ForJoin70.MeD.position.x)
				FeD = true;
				else
				FeD = false;
			}
			else
			FeD = false;

			if(ForJoin70.De7D < 0.6 && ForJoin70.He7D.collider.name == "r5")
			{
				if(ForJoin70.He7D.collider.transform.position.x == ForJoin70.Me7D.position.x)
				Fe7D = true;
				else
				Fe7D = false;
			}
			else
			Fe7D = false;
			
			if(ForJoin70.Dt5D < 0.6 && ForJoin70.Ht5D.collider.name == "u2")
			{
				if(ForJoin70.Ht5D.collider.transform.position.x == ForJoin70.Mt5D.position.x)
				Ft5D = true;
				else
				Ft5D = false;
			}
			else
			Ft5D = false;

		}
		if(ele)
		{
		{
			if(ForJoin70.De3D < 0.6 && ForJoin70.He3D.collider.name == "c")
			{
				if(ForJoin70.He3D.collider.transform.position.x == ForJoin70.Me3D.position.x)
				Fe3D = true;
				else
				Fe3D = false;
			}
			else
			Fe3D = false;

			if(ForJoin70.Dr3D < 0.6 && ForJoin70.Hr3D.collider.name == "i2")
			{
				if(ForJoin70.Hr3D.collider.transform.position.x == ForJoin70.Mr3D.position.x)
				Fr3D = true;
				else
				Fr3D = false;
			}
			else
			Fr3D = false;

			if(ForJoin70.Dc3D < 0.6 && ForJoin70.Hc3D.collider.name == "i3")
			{
				if(ForJoin70.Hc3D.collider.transform.position.x == ForJoin70.Mc3D.position.x)
				Fc3D = true;
				else
				Fc3D = false;
			}
			else
			Fc3D = false;
		}
		}
		if(fir)
		{
			if(ForJoin70.Dr2D < 0.6 && ForJoin70.Hr2D.collider.name == "e5")
			{
				if(ForJoin70.Hr2D.collider.transform.position.x == ForJoin70.Mr2D.position.x)
				Fr2D = true;
				else
				Fr2D = false;
			}
			else
			Fr2D = false;
		}
		if(the)
		{
			// The links of the, mer and sun compare y positions, while those of tem, ele and fir
			// compare x positions.
			if(ForJoin70.DeR < 0.6 && ForJoin70.HeR.collider.name == "r")
			{
				if(ForJoin70.HeR.collider.transform.position.y == ForJoin70.MeR.position.y)
				FeR = true;
				else
				FeR = false;
			}
			else
			FeR = false;

			if(ForJoin70.DoR < 0.6 && ForJoin70.HoR.collider.name == "m2")
			{
				if(ForJoin70.HoR.collider.transform.position.y == ForJoin70.MoR.position.y)
				FoR = true;
				else
				FoR = false;
			}
			else
			FoR = false;

			if(ForJoin70.De3R < 0.6 && ForJoin70.He3R.collider.name == "t3")
			{
				if(ForJoin70.He3R.collider.transform.position.y == ForJoin70.Me3R.position.y)
				Fe3R = true;
				else
				Fe3R = false;
			}
			else
			Fe3R = false;
		}
		
		if(mer)
		{
			if(ForJoin70.Dr3R < 0.6 && ForJoin70.Hr3R.collider.name == "c2")
			{
				if(ForJoin70.Hr3R.collider.transform.position.y == ForJoin70.Mr3R.position.y)
				Fr3R = true;
				else
				Fr3R = false;
			}
			else
			Fr3R = false;
		}
		
		if(sun)
		{
			if(ForJoin70.Du2R < 0.6 && ForJoin70.Hu2R.collider.name == "n")
			{
				if(ForJoin70.Hu2R.collider.transform.position.y == ForJoin70.Mu2R.position.y)
				Fu2R = true;
				else
				Fu2R = false;
			}
			else
			Fu2R = false;
		}

}
}

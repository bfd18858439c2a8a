/*
 * Handles a drag-and-join puzzle scene, where single-finger touches either drag a piece (the
 * parent of the collider hit by a ray) or pan the board, while two or more fingers block dragging
 * until all fingers lift. While dragging, a piece keeps its path of positions so it can be stepped
 * back on release if NewRay.flag is set, and it snaps to whole-number x and y when let go. A few
 * frames after each release, Join reads the distances and hits held in ForJoin60 through
 * JoiningFlag. For each group whose pieces all line up, it moves their child transforms under a
 * shared parent. When all six group flags (tra, per, rol, rot, vib, ran) are cleared, it plays the
 * win effects and saves progress to PlayerPrefs, Flurry and a Parse user row, and about 180 frames
 * later raises the level-complete panel.
 */
using UnityEngine;
using Parse;
  
public class MyTouch60 : MonoBehaviour
{	
	/// <summary>
	/// The six static group flags are set to true in Start, and each is cleared once its group has
	/// been joined. While any of them is still true, Update keeps taking touches and JoiningFlag
	/// keeps checking that group.
	/// </summary>
	public static bool tra;
	public static bool per;
	public static bool rol;
	public static bool rot;
	public static bool vib;
	public static bool ran;

	/// <summary>
	/// These per-piece join flags are rewritten by JoiningFlag each time it runs. Join reads them,
	/// and a group joins only when all of its flags are true at once.
	/// </summary>
	private bool FaR=false,FsR=false,Ft2R=false,Fo2R=false,Fl2R=false,FeR=false,Fi1R=false,Fo4R=false;
	private bool FoD=false,FaD=false,Fo2D=false,FiD=false,Fr2D=false,Ft4D=false,Fn1D=false;
	/// <summary>
	/// j is the index in pos of the last position recorded while nothing blocked the piece;
	/// ObjEnded counts it down to step the piece back.
	/// </summary>
	private int j;
	private bool music=false;
	
	private Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	private float l;
	
	private Transform t;
	private bool mov;

	/// <summary>
	/// i is the index of the newest sample in pos and is -1 when none has been recorded. Each
	/// touch-begin on a piece resets it to -1, so pos only ever holds the current drag, up to 5000
	/// samples. w1 limits how many joins play the connect clip.
	/// </summary>
	private int i=-1,w1=6;
	private Vector3[] pos=new Vector3[5000];
	private ParticleEmitter p,p1,p2,p3;
	private bool isdown;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;	
	/// <summary>
	/// over starts the completion timer in Update. work gates all touch input and is cleared once
	/// the timer runs out.
	/// </summary>
	public static bool over=false;
	public static bool work=false;
	/// <summary>
	/// Counts frames from completion; after it passes 180 the level-complete animator is switched
	/// on.
	/// </summary>
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count goes up by one per group joined, so it reaches 6 when the last group joins.
	/// </summary>
	private int count=0;
	/// <summary>
	/// w is set when a touch ends; wait then counts frames, and Join runs once wait passes 5.
	/// </summary>
	private int wait=0;
	private bool w=false;
	public AudioClip connect;
	public AudioClip success;

	private GameObject back,hcoin,bulb,rajmudra;

	private int lno;
	private int coin;

	/// <summary>
	/// Looks up scene objects by name and resets the per-scene state: all six groups still open,
	/// all join flags false, the win particles hidden, and input enabled through work.
	/// </summary>
	void Start ()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");

		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		tra=per=rol=rot=vib=ran=true;
		FaR=FsR=Ft2R=Fo2R=Fl2R=FeR=Fi1R=Fo4R=FoD=FaD=Fo2D=FiD=Fr2D=Ft4D=Fn1D=false;
		music = true;
		// The loaded scene index is stored so that the analytics event logged at completion can
		// name the level.
		lno = Application.loadedLevel;
		print (lno);
		
		p.enabled=false;
		p.GetComponent<Renderer>().enabled=false;	
		p1.enabled=false;
		p1.GetComponent<Renderer>().enabled=false;	
		p2.enabled=false;
		p2.GetComponent<Renderer>().enabled=false;	
		p3.enabled=false;
		p3.GetComponent<Renderer>().enabled=false;
		count=0;
		mov=true;
		light.SetBool ("on",false);
		over=false;
		timer=0;
		work = true;
	}
	void Update ()
	{
		// soldavik_demo.incr_coin is a one-shot request: it is cleared whatever the outcome. Five
		// coins are given only when the saved LevelCount is at or below this scene's index, that
		// is, on the first clear. LevelCount then moves to index + 1, so a replay gives nothing.
		// Example: on scene 4 with LevelCount 4, coins go up by 5 and LevelCount becomes 5.
		if(soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)	
			{
				coin = coin+5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				
				level_select.go = true;
			}
			soldavik_demo.incr_coin =false;
		}
		// Join is delayed rather than run at once. wait reaches 6 on the sixth frame after the
		// release, and Join then runs once and the counter resets.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join ();
			wait=0;
			w=false;
		}
		if(over==true)
		{
			timer++;
		}
		// timer is not reset here, so once past 180 this block runs again on every later frame.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator> ().SetBool ("on",true);
			
			onhit.isadd=true;
			
		}
		int fingerCount = Input.touchCount;
		
		// A second finger turns dragging off for the rest of the gesture, so pinch-zooming cannot
		// also move a piece; dragging comes back only after every finger has lifted.
		if (fingerCount == 0)
		{
			mov=true;
		}
		if (fingerCount >= 2)
		{
			mov=false;
		}
		// After all six groups have joined, this whole block is skipped and touches no longer move
		// anything.
		if(tra||per||rol||rot||vib||ran)
		{
			if(mov&&work)
			{
				if(fingerCount == 1)
				{
					
					Touch touch = Input.GetTouch(0);
					
					// Only the touch-begin phase casts a ray. Later phases reuse g and t, so one
					// gesture keeps acting on whatever it first hit. A miss leaves g null, and
					// then the later phases do nothing.
					if(touch.phase == TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						g=null;
						if (Physics.Raycast(ray, out hit))
						{
							g=hit.collider.gameObject;
							// Colliders named Plane, L, B, U or R and the button names are not
							// treated as pieces. The first group goes through the Plane branch
							// below, and the others are ignored, though their release still
							// schedules Join.
							if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
							{
								t=g.transform.parent;
								
								// Starting a new piece drag throws away the old path, so stepping
								// back on release can only return to points from this drag.
								i=j=-1;
								print (t.name);
								
								// Parents with these UI names get their position reassigned
								// unchanged and are never dragged. Every other parent is lifted to
								// z = -2 while it is held.
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjBegan(t);
								}
								
							}
							// Touching Plane drags its parent. ObjMove clamps that parent only
							// when it is named GameObject, which is the object stored in plane by
							// Start.
							if(g.name=="Plane")
							{
								t=g.transform.parent;
								ObjBegan(t);
							}
						}
						
						
					}
					
					// The moved and stationary phases do the same thing, so a finger held still
					// keeps the piece following it.
					if(g != null && touch.phase == TouchPhase.Moved)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
						}
						if(g.name=="Plane")
						{
							ObjMove(t);
						}
						
					}
					
					if(g != null && touch.phase == TouchPhase.Stationary){	
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);	
								ObjMove(t);
							}
						}
						if(g.name=="Plane")
						{
							ObjMove(t);
						}
					}
					
					// Release snaps the piece or board, and setting w schedules Join for a few
					// frames later.
					if (g != null && touch.phase == TouchPhase.Ended)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjEnded(t);
							}
						}
						if(g.name=="Plane")
						{
							ObjEnded(t);
						}
						w=true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Records where the object started and its screen depth. It also records the offset between
	/// the object and the touch point at that depth, so the object keeps its grip point instead of
	/// jumping under the finger. TempPos starts at the original position, which ObjEnded falls back
	/// to if no path was recorded.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(
			new Vector3(Input.GetTouch(0).position.x, 
			            Input.GetTouch(0).position.y, screenPoint.z));
		TempPos=t1.position;
	}
	
	/// <summary>
	/// The touch is projected back to the same depth found in ObjBegan, and the grab offset is
	/// added, so the object follows the finger one to one.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		if(t1.name=="GameObject")
		{
			// The board is clamped to a box that grows as the camera's orthographic size shrinks,
			// so that more zoom allows more panning. Example: at size 10.5, a drag to (6, -7) is
			// clamped to (4, -5). At a size above 14.4 and up to 15 it is pinned to (0, 0). At
			// sizes below 8 or above 15, no band matches and the board does not move.
			if(GetComponent<Camera>().orthographicSize > 14.4f && GetComponent<Camera>().orthographicSize <= 15)
			{
				
				if (curPosition.x > 0)
				{
					curPosition.x = 0;
				}
				if (curPosition.x < -0)
				{
					curPosition.x = -0;
				}
				if (curPosition.y > 0)
				{
					curPosition.y = 0;
				}
				if(curPosition.y < -0)
				{
					curPosition.y = -0;
				}
				t1.position = curPosition;	
			}
			if(GetComponent<Camera>().orthographicSize >= 14 && GetComponent<Camera>().orthographicSize <= 14.4f)
			{
				
				if (curPosition.x > 1)
				{
					curPosition.x = 1;
				}
				if (curPosition.x < -1)
				{
					curPosition.x = -1;
				}
				if (curPosition.y > 1)
				{
					curPosition.y = 1;
				}
				if(curPosition.y < -1)
				{
					curPosition.y = -1;
				}
				t1.position = curPosition;	
			}
			if(GetComponent<Camera>().orthographicSize >= 13 && GetComponent<Camera>().orthographicSize < 14)
			{

				if (curPosition.x > 2)
				{
					curPosition.x = 2;
				}
				if (curPosition.x < -2)
				{
					curPosition.x = -2;
				}
				if (curPosition.y > 2)
				{
					curPosition.y = 2;
				}
				if(curPosition.y < -2)
				{
					curPosition.y = -2;
				}
				t1.position = curPosition;	
			}
			
			if(GetComponent<Camera>().orthographicSize >= 12 && GetComponent<Camera>().orthographicSize < 13)
			{
				
				if (curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if (curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if (curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				if(curPosition.y < -3)
				{
					curPosition.y = -3;
				}
				t1.position = curPosition;	
			}
			
			if(GetComponent<Camera>().orthographicSize >= 11 && GetComponent<Camera>().orthographicSize < 12)
			{
				
				if (curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if (curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if (curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				if(curPosition.y < -4)
				{
					curPosition.y = -4;
				}
				t1.position = curPosition;	
			}
			
			if(GetComponent<Camera>().orthographicSize >= 10 && GetComponent<Camera>().orthographicSize < 11)
			{
				
				if (curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if (curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if (curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				if(curPosition.y < -5)
				{
					curPosition.y = -5;
				}
				t1.position = curPosition;	
			}
			
			if(GetComponent<Camera>().orthographicSize >= 9 && GetComponent<Camera>().orthographicSize < 10)
			{
				
				if (curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if (curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if (curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				if(curPosition.y < -6)
				{
					curPosition.y = -6;
				}
				t1.position = curPosition;	
			}
			
			if(GetComponent<Camera>().orthographicSize >= 8 && GetComponent<Camera>().orthographicSize < 9)
			{
				
				if (curPosition.x > 5)
				{
					curPosition.x = 5;
				}
				if (curPosition.x < -5)
				{
					curPosition.x = -5;
				}
				if (curPosition.y > 7)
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
			// A piece always follows the finger. Its path is recorded only while NewRay.flag is
			// false, so the last entry in pos is the last position where that flag was clear.
			t1.position = curPosition;	
			if(NewRay.flag==false)
			{
				// The first sample is always stored; after that, a sample is stored only when the
				// position has changed. A stationary finger therefore does not fill the 5000-slot
				// buffer.
				if (i == -1)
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
			// The flags are refreshed while dragging, but groups are joined only in Join.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps the released object to whole-number x and y, which is what lets the exact coordinate
	/// checks in JoiningFlag succeed. The board keeps its z. A piece is first put at z = -2 and
	/// then settles at z = -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		float roundX = Mathf.Round(t1.position.x);
		float roundY = Mathf.Round(t1.position.y);
		if (t1.name=="GameObject")
		{
			t1.position=new Vector3(roundX,roundY,t1.position.z);
		}
		if (t1.name != "GameObject")
		{
			// If NewRay.flag is set on release, the piece goes back along its recorded path
			// instead of staying where it was dropped. With no path (j == -1), it returns to
			// TempPos, which is still the start position.
			if(NewRay.flag==true)
			{
				if (j==-1)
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
				t1.position=new Vector3(roundX,roundY,-2);
			}
			
			// When blocked, the piece steps back two samples from the last clear position, with
			// each step rounded. Example: j = 5 gives pos[3]. If j reaches -1 along the way, the
			// start position scanPos is used.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag==true)
					{
						if (j==-1)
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
				// When nothing blocked the piece, it stays at the rounded spot from above and only
				// its z changes to -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
	}
	
	
	/// <summary>
	/// a starts as the board and ends up as the target parent of the last group joined in this
	/// call. The completion step below gathers its pieces from that parent.
	/// </summary>
	void Join()
	{
		Transform a=plane;
		
		// Join refreshes the join flags itself, so it always works from the positions as they are
		// after the snap and the frame delay.
		JoiningFlag();
		JoiningFlag();
		Transform[] Allchildren;
		// Each group joins only while its static flag is still set, so it happens once. Clearing
		// the flag at the end also stops JoiningFlag from checking it again.
		if(tra==true && FaR==true && FsR==true && Ft2R==true)
		{
			count++;
			// The connect clip plays for the first five joins. The sixth join, which makes count
			// 6, plays nothing here, and the success clip plays instead.
			if(count < w1)
			{
				GetComponent<AudioSource>().clip = connect;
				GetComponent<AudioSource>().Play();
			}
			a = ForJoin60.MaR.parent;
			// Every transform under the hit piece except the piece itself, matched by name, is
			// flattened and moved under the M* object's parent. Tagged ones are made visible, so
			// the joined group then moves as one.
			Allchildren = ForJoin60.HaR.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g in Allchildren)
			{
				if (g.name!=ForJoin60.HaR.transform.name)
				{
					g.DetachChildren();
					g.parent = a;
					if(g.tag=="Run")
						g.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.HsR.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g1 in Allchildren)
			{
				if (g1.name!=ForJoin60.HsR.transform.name)
				{
					g1.DetachChildren();
					g1.parent = a;
					if(g1.tag=="Run")
						g1.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Ht2R.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g2 in Allchildren)
			{
				if (g2.name!=ForJoin60.Ht2R.transform.name)
				{
					g2.DetachChildren();
					g2.parent = a;
					if(g2.tag=="Run")
						g2.GetComponent<Renderer>().enabled=true;
				}
			}
			tra=false;
		}
		if(rol==true && Fo2R==true && Fl2R==true)
		{
			count++;
			if(count < w1)
			{
				GetComponent<AudioSource>().clip = connect;
				GetComponent<AudioSource>().Play();
			}
			a = ForJoin60.Mo2R.parent;
			Allchildren = ForJoin60.Ho2R.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g in Allchildren)
			{
				if (g.name!=ForJoin60.Ho2R.transform.name)
				{
					g.DetachChildren();
					g.parent = a;
					if(g.tag=="Run")
						g.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Hl2R.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g1 in Allchildren)
			{
				if (g1.name!=ForJoin60.Hl2R.transform.name)
				{
					g1.DetachChildren();
					g1.parent = a;
					if(g1.tag=="Run")
						g1.GetComponent<Renderer>().enabled=true;
				}
			}
			rol=false;
		}
		
		if(per==true && FeR==true && Fi1R==true && Fo4R==true)
		{
			count++;
			if(count < w1)
			{
				GetComponent<AudioSource>().clip = connect;
				GetComponent<AudioSource>().Play();
			}
			a = ForJoin60.MeR.parent;
			Allchildren = ForJoin60.HeR.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g in Allchildren)
			{
				if (g.name!=ForJoin60.HeR.transform.name)
				{
					g.DetachChildren();
					g.parent = a;
					if(g.tag=="Run")
						g.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Hi1R.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g1 in Allchildren)
			{
				if (g1.name!=ForJoin60.Hi1R.transform.name)
				{
					g1.DetachChildren();
					g1.parent = a;
					if(g1.tag=="Run")
						g1.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Ho4R.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g2 in Allchildren)
			{
				if (g2.name!=ForJoin60.Ho4R.transform.name)
				{
					g2.DetachChildren();
					g2.parent = a;
					if(g2.tag=="Run")
						g2.GetComponent<Renderer>().enabled=true;
				}
			}
			per=false;
		}
		
		
		if(rot==true && FoD==true && FaD==true && Fo2D==true)
		{
			count++;
			if(count < w1)
			{
				GetComponent<AudioSource>().clip = connect;
				GetComponent<AudioSource>().Play();
			}
			a = ForJoin60.MoD.parent;
			Allchildren = ForJoin60.HoD.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g in Allchildren)
			{
				if (g.name!=ForJoin60.HoD.transform.name)
				{
					g.DetachChildren();
					g.parent = a;
					if(g.tag=="Run")
						g.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.HaD.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g1 in Allchildren)
			{
				if (g1.name!=ForJoin60.HaD.transform.name)
				{
					g1.DetachChildren();
					g1.parent = a;
					if(g1.tag=="Run")
						g1.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Ho2D.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g2 in Allchildren)
			{
				if (g2.name!=ForJoin60.Ho2D.transform.name)
				{
					g2.DetachChildren();
					g2.parent = a;
					if(g2.tag=="Run")
						g2.GetComponent<Renderer>().enabled=true;
				}
			}
			rot=false;
		}
		
		if(vib==true && FiD==true && Fr2D==true && Ft4D==true)
		{
			count++;
			if(count < w1)
			{
				GetComponent<AudioSource>().clip = connect;
				GetComponent<AudioSource>().Play();
			}
			a = ForJoin60.MiD.parent;
			Allchildren = ForJoin60.HiD.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g in Allchildren)
			{
				if (g.name!=ForJoin60.HiD.transform.name)
				{
					g.DetachChildren();
					g.parent = a;
					// This group shows children tagged RunL, Run and RunU, and the last group
					// shows RunD, unlike the plain Run tag used elsewhere.
					if(g.tag=="RunL")
						g.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Hr2D.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g1 in Allchildren)
			{
				if (g1.name!=ForJoin60.Hr2D.transform.name)
				{
					g1.DetachChildren();
					g1.parent = a;
					if(g1.tag=="Run")
						g1.GetComponent<Renderer>().enabled=true;
				}
			}
			Allchildren = ForJoin60.Ht4D.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g2 in Allchildren)
			{
				if (g2.name!=ForJoin60.Ht4D.transform.name)
				{
					g2.DetachChildren();
					g2.parent = a;
					if(g2.tag=="RunU")
						g2.GetComponent<Renderer>().enabled=true;
				}
			}
			vib=false;
		}
		
		if(ran==true && Fn1D==true)
		{
			count++;
			if(count < w1)
			{
				GetComponent<AudioSource>().clip = connect;
				GetComponent<AudioSource>().Play();
			}
			a = ForJoin60.Mn1D.parent;
			Allchildren = ForJoin60.Hn1D.transform .GetComponentsInChildren<Transform>();
			foreach (Transform g in Allchildren)
			{
				if (g.name!=ForJoin60.Hn1D.transform.name)
				{
					g.DetachChildren();
					g.parent = a;
					if(g.tag=="RunD")
						g.GetComponent<Renderer>().enabled=true;
				}
			}
			ran=false;
		}
		// music makes the completion run only once. Later Join calls find every group flag already
		// false and skip this block.
		if(tra==false && per==false && rol==false && rot==false && vib==false && ran==false)
		{
			if(music==true)
			{
				pinch=GetComponent<PinchZoom>();
				pinch.enabled=false;
				music=false;
				// Pinch zoom, the back button and the hint and coin controls are hidden or
				// disabled, so that nothing can be used during the win sequence.
				back.GetComponent<Renderer>().enabled=false;back.GetComponent<Collider>().enabled=false;
				hcoin.GetComponent<Renderer>().enabled=false;
				rajmudra.GetComponent<Renderer>().enabled=false;rajmudra.GetComponent<Collider>().enabled=false;
				bulb.GetComponent<Renderer>().enabled=false; bulb.GetComponent<Collider>().enabled=false;
				GetComponent<BackClick>().enabled=false;
				
				GetComponent<AudioSource>().clip=success;
				GetComponent<AudioSource>().Play();
				p.enabled=true;p.GetComponent<Renderer>().enabled=true;
				p1.enabled=true;p1.GetComponent<Renderer>().enabled=true;
				p2.enabled=true;p2.GetComponent<Renderer>().enabled=true;
				p3.enabled=true;p3.GetComponent<Renderer>().enabled=true;
				// Everything under a, except mid itself, is moved under mid. Then mid and the
				// board are centred and the zoom is reset to 12, so the finished picture is framed
				// the same way each time.
				Allchildren = a.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform g in Allchildren)
				{
					if (g.name!=mid.name)
					{
						g.DetachChildren();
						g.parent = mid;
					}
				}
				mid.position=new Vector3(0,0,mid.position.z);
				GetComponent<Camera>().orthographicSize = 12; 
				plane.position=new Vector3(0,0,plane.position.z);
				light.SetBool ("on",true);
				// Setting over starts the frame timer in Update that later opens the
				// level-complete panel.
				over=true;
				levelno=Application.loadedLevel+1;
				// This uses the same "not cleared before" test as the coin award. The coins
				// themselves are added in Update once soldavik_demo.incr_coin is set.
				if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)	
				{
					soldavik_demo.dowork=true;
				}
				
				FlurryManager.logEvent ("Level "+lno);
				
				// The coin and hint totals are read now, on the main thread. The Parse row found
				// for the current user name is updated in the continuation after the query
				// returns.
				ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync ().ContinueWith (t => {
					ParseObject jbUser = t.Result;
					jbUser ["total_coin_count"] = totalCoins;
					jbUser ["total_hint_used_count"] = totalHints;
					jbUser.SaveAsync ();
				});
			}
		}
	}

	//joining functions
	void JoiningFlag()
	{
		// Each check is true when the distance value stored in ForJoin60 is under 0.6, the hit's
		// collider has the expected name, and the two pieces share a coordinate exactly. Example:
		// DoD = 0.4 with collider t1 and equal x gives true, while DoD = 0.6 fails. Groups whose
		// flags end in D compare x, and groups ending in R compare y.
		if(rot==true)
		{
			FoD = ForJoin60.DoD < 0.6 && ForJoin60.HoD.collider.name == "t1"
				&& ForJoin60.HoD.collider.transform.position.x == ForJoin60.MoD.position.x;
			FaD = ForJoin60.DaD < 0.6 && ForJoin60.HaD.collider.name == "t3"
				&& ForJoin60.HaD.collider.transform.position.x == ForJoin60.MaD.position.x;
			Fo2D = ForJoin60.Do2D < 0.6 && ForJoin60.Ho2D.collider.name == "r5"
				&& ForJoin60.Ho2D.collider.transform.position.x == ForJoin60.Mo2D.position.x;
		}
		if(vib==true)
		{
			FiD = ForJoin60.DiD < 0.6 && ForJoin60.HiD.collider.name == "b"
				&& ForJoin60.HiD.collider.transform.position.x == ForJoin60.MiD.position.x;
			Fr2D = ForJoin60.Dr2D < 0.6 && ForJoin60.Hr2D.collider.name == "a2"
				&& ForJoin60.Hr2D.collider.transform.position.x == ForJoin60.Mr2D.position.x;
			Ft4D = ForJoin60.Dt4D < 0.6 && ForJoin60.Ht4D.collider.name == "o3"
				&& ForJoin60.Ht4D.collider.transform.position.x == ForJoin60.Mt4D.position.x;
		}
		if(ran==true)
		{
			Fn1D = ForJoin60.Dn1D < 0.6 && ForJoin60.Hn1D.collider.name == "d1"
				&& ForJoin60.Hn1D.collider.transform.position.x == ForJoin60.Mn1D.position.x;
		}
		// Exact float equality holds only because ObjEnded rounds every released piece to whole
		// numbers.
		if(tra==true)
		{
			FaR = ForJoin60.DaR < 0.6 && ForJoin60.HaR.collider.name == "n"
				&& ForJoin60.HaR.collider.transform.position.y == ForJoin60.MaR.position.y;
			FsR = ForJoin60.DsR < 0.6 && ForJoin60.HsR.collider.name == "l"
				&& ForJoin60.HsR.collider.transform.position.y == ForJoin60.MsR.position.y;
			Ft2R = ForJoin60.Dt2R < 0.6 && ForJoin60.Ht2R.collider.name == "o1"
				&& ForJoin60.Ht2R.collider.transform.position.y == ForJoin60.Mt2R.position.y;
		}
		if(rol==true)
		{
			Fo2R = ForJoin60.Do2R < 0.6 && ForJoin60.Ho2R.collider.name == "l1"
				&& ForJoin60.Ho2R.collider.transform.position.y == ForJoin60.Mo2R.position.y;
			Fl2R = ForJoin60.Dl2R < 0.6 && ForJoin60.Hl2R.collider.name == "i3"
				&& ForJoin60.Hl2R.collider.transform.position.y == ForJoin60.Ml2R.position.y;
		}
		if(per==true)
		{
			FeR = ForJoin60.DeR < 0.6 && ForJoin60.HeR.collider.name == "r6"
				&& ForJoin60.HeR.collider.transform.position.y == ForJoin60.MeR.position.y;
			Fi1R = ForJoin60.Di1R < 0.6 && ForJoin60.Hi1R.collider.name == "o4"
				&& ForJoin60.Hi1R.collider.transform.position.y == ForJoin60.Mi1R.position.y;
			Fo4R = ForJoin60.Do4R < 0.6 && ForJoin60.Ho4R.collider.name == "d1"
				&& ForJoin60.Ho4R.collider.transform.position.y == ForJoin60.Mo4R.position.y;
		}
	}
}

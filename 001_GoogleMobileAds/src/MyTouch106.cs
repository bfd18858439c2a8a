/*
 * Runs one word-building puzzle level on a touch screen. One finger drags a letter tile or pans
 * the board, and two fingers stop dragging until every finger is lifted. A released tile snaps to
 * whole-number x and y. Six frames after each release, Join rebuilds per-tile alignment flags from
 * ForJoin106's values, and for every word whose tiles all line up it moves them under that word's
 * anchor and clears the word's static flag. Once the tenth word is done, progress goes to
 * PlayerPrefs and Parse, effects start, and 180 frames later the level-complete animation plays
 * and touch input stops.
 */
using UnityEngine;
using Parse;

public class MyTouch106 : MonoBehaviour 
{
	/// <summary>
	/// i is the index of the last entry written to pos in the current drag, and j is the cursor
	/// that ObjEnded walks back from. Both reset to -1 whenever a new tile is touched.
	/// </summary>
	private int i = -1,j;
	/// <summary>
	/// One flag per letter tile, rewritten by JoiningFlag. Join reads them in groups, one group per
	/// word, and joins a word only when every flag in its group is true.
	/// </summary>
	private bool FhR,FwR,Fs1R,FbR,Fe1R,FpR,Fa4R,Fb2R,FoD,FrD,FlD,Fh1D,Fa6D,Fi2D,Fi1D,Fa5D;
	private bool music;
	/// <summary>
	/// The ten static word flags start true in Start, and Join clears each one when its word is
	/// joined. Update handles touches only while at least one is still true.
	/// </summary>
	public static bool tep;
	public static bool bed;
	public static bool sho;
	public static bool bea;
	public static bool sof;
	public static bool tro;
	public static bool cha;
	public static bool tab;
	public static bool din;
	public static bool rac;
	private bool isdown;
	private Vector3 scanPos, offset,screenPoint,TempPos,q;
	/// <summary>
	/// Holds the distinct tile positions recorded while NewRay.flag is false, valid indices 0 to
	/// 4999. A single drag that records more than 5000 positions would index past the end and
	/// throw.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over drives the 180-frame countdown in Update. work gates all touch input and is cleared
	/// when that countdown ends.
	/// </summary>
	public static bool over;
	public static bool work;
	private int timer;
	private Animator light;
	/// <summary>
	/// Every joined piece is moved under mid when the level finishes, so the finished result can be
	/// recentred as one object.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// levelno is the scene index plus one, which is the value stored as LevelCount when a level is
	/// completed for the first time.
	/// </summary>
	public static int levelno;
	void Start () 
	{
		// These four objects are hidden, and three of them have their colliders disabled, once
		// every word is joined.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");

		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		// The board is the Transform named GameObject, the same name that ObjMove and ObjEnded
		// test to tell the board apart from tiles.
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		// Every word starts unjoined and every tile unaligned. music guards the finish block in
		// Join so that it runs only once.
		rac=din=tab=cha=tro=sof=bea=sho=bed=tep=true;
		FhR=FwR=Fs1R=FbR=Fe1R=FpR=Fa4R=Fb2R=FoD=FrD=FlD=Fh1D=Fa6D=Fi2D=Fi1D=Fa5D=false;
		music=true;

		// lno becomes part of the analytics event name logged when the level is completed.
		lno=Application.loadedLevel;

		print(lno);

		// The four end-of-level emitters stay off and invisible until Join switches them on.
		p.enabled=false;
		p.renderer.enabled=false;
		
		p1.enabled=false;
		p1.renderer.enabled=false;
		
		p2.enabled=false;
		p2.renderer.enabled=false;
		
		p3.enabled=false;
		p3.renderer.enabled=false;

		// count numbers the joined words for the connect-sound limit, and mov allows one-finger
		// dragging.
		count=0;mov=true;
		
		light.SetBool("on",false);
		
		over=false;
		
		timer=0;
		work=true;
	}
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	// Update is called once per frame
	void Update () 
	{
		// Example: on scene 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4.
		// Replaying scene 3 later finds 4 > 3 and grants nothing. The signal is cleared either
		// way, so it is handled once.
		if(soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{	
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}

		// w is set when a touch ends, and wait then counts frames. Join runs on the sixth Update
		// after the release, and both values are reset for the next release.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;w=false;
		}
		
		// After the last word joins, timer counts frames. Once it passes 180, input is disabled,
		// the LevelComplete animator is switched on and onhit.isadd is set.
		if(over)
		{
			timer++;
		}
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		int touchCount = Input.touchCount;
		
		// Lifting every finger re-enables dragging, and two or more fingers disable it. After a
		// pinch, no drag can start until all fingers are up.
		if(touchCount == 0)
		{
			mov=true;
		}
		if(touchCount >=2)
		{
			mov=false;
		}
		
		// Once every word is joined, touches are ignored entirely.
		if(tep==true || bed==true || sho==true || bea==true || sof==true || tro==true || cha==true || tab==true || din==true ||rac==true)
		{
			if(mov && work && touchCount==1)
			{
				Touch oneFinger = Input.GetTouch(0);
				
				if (oneFinger.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(oneFinger.position);
					RaycastHit hit;
					// g is cleared on each new touch and kept through the later phases. If the ray
					// hits nothing, g stays null and the Moved, Stationary and Ended branches skip
					// that touch.
					g=null;
					if (Physics.Raycast(ray,out hit ))
					{
						g=hit.collider.gameObject;
						// Hits on the plane and on the listed edge and button colliders are not
						// dragged here. For any other hit, the parent of the collider is the
						// object that moves.
						if(g.name!="Plane"&& g.name!="L" && g.name!="B"&& g.name!="U"&& g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							t = g.transform.parent;
							// A new drag starts with no recorded path.
							i = j = -1;
							print(t.name);
							// Parents with these names are left in place, since the assignment
							// writes back the same coordinates. Any other parent is treated as a
							// letter tile and brought to z -2 while it is dragged.
							if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" || t.name=="loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x, t.position.y,-2);
								ObjBegan(t);
							}
						}
						// Touching the plane grabs its parent, so the whole board pans, within the
						// zoom-based limits set in ObjMove.
						if(g.name=="Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				
				if (g != null && oneFinger.phase == TouchPhase.Moved)
				{
					if(g.name!="Plane"&& g.name!="L" && g.name!="B"&& g.name!="U"&& g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y,-2);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}
				
				// A finger held still is handled like a move, so the object keeps tracking the
				// touch point every frame.
				if (g != null && oneFinger.phase == TouchPhase.Stationary)
				{
					if(g.name!="Plane"&& g.name!="L" && g.name!="B"&& g.name!="U"&& g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y,-2);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}
				
				if (g != null && oneFinger.phase == TouchPhase.Ended)
				{
					if(g.name!="Plane"&& g.name!="L" && g.name!="B"&& g.name!="U"&& g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y,-2);
							ObjEnded(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjEnded(t);
					}
					// Any touch that ends with a hit schedules Join, including touches on the
					// board and on the excluded objects.
					w=true;
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the object's start position and its screen depth, plus the offset between its
	/// position and the touch point projected to that depth. ObjMove adds this offset, so the
	/// grabbed point stays under the finger instead of the object's origin jumping to it.
	/// </summary>
	private void ObjBegan(Transform t1) 
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos -Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
	}
	
	private void ObjMove(Transform t1) 
	{
		Vector3 currentScreenPoint;
		
		// Projecting at the depth captured in ObjBegan keeps the object moving in a plane parallel
		// to the screen.
		currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint)+offset;
		
		// The board's pan limit grows as the orthographic size shrinks. Above 14.4 up to 15 the
		// board is held at the origin, and at 12.5 a drag to (4.2, -1) is clamped to (3, -1).
		// Sizes below 8 or above 15 match no band, and then the board is not moved at all.
		if(t1.name=="GameObject")
		{
			// camera is the Camera attached to this script's own GameObject.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize<=15)
			{
				if(currentPosition.x > 0)
				{
					currentPosition.x = 0;
				}
				
				if(currentPosition.x < -0)
				{
					currentPosition.x =-0;
				}
				
				if(currentPosition.y > 0)
				{
					currentPosition.y = 0;
				}
				
				if(currentPosition.y < -0)
				{
					currentPosition.y =-0;
				}
				t1.position=currentPosition;
			}
			
			// A size of exactly 14.4 falls in this band, because the band above requires more than
			// 14.4.
			if(camera.orthographicSize >= 14 && camera.orthographicSize<=14.4)
			{
				if(currentPosition.x > 1)
				{
					currentPosition.x = 1;
				}
				
				if(currentPosition.x < -1)
				{
					currentPosition.x =-1;
				}
				
				if(currentPosition.y > 1)
				{
					currentPosition.y = 1;
				}
				
				if(currentPosition.y < -1)
				{
					currentPosition.y =-1;
				}
				t1.position=currentPosition;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize<14)
			{
				if(currentPosition.x > 2)
				{
					currentPosition.x = 2;
				}
				
				if(currentPosition.x < -2)
				{
					currentPosition.x =-2;
				}
				
				if(currentPosition.y > 2)
				{
					currentPosition.y = 2;
				}
				
				if(currentPosition.y < -2)
				{
					currentPosition.y =-2;
				}
				t1.position=currentPosition;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize<13)
			{
				
				if(currentPosition.x > 3)
				{
					currentPosition.x = 3;
				}
				
				if(currentPosition.x < -3)
				{
					currentPosition.x =-3;
				}
				
				if(currentPosition.y > 3)
				{
					currentPosition.y = 3;
				}
				
				if(currentPosition.y < -3)
				{
					currentPosition.y =-3;
				}
				t1.position=currentPosition;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize<12)
			{
				
				if(currentPosition.x > 3)
				{
					currentPosition.x = 3;
				}
				
				if(currentPosition.x < -3)
				{
					currentPosition.x =-3;
				}
				
				if(currentPosition.y > 4)
				{
					currentPosition.y = 4;
				}
				
				if(currentPosition.y < -4)
				{
					currentPosition.y =-4;
				}
				t1.position=currentPosition;
			}
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize<11)
			{
				
				if(currentPosition.x > 4)
				{
					currentPosition.x = 4;
				}
				
				if(currentPosition.x < -4)
				{
					currentPosition.x =-4;
				}
				
				if(currentPosition.y > 5)
				{
					currentPosition.y = 5;
				}
				
				if(currentPosition.y < -5)
				{
					currentPosition.y =-5;
				}
				t1.position=currentPosition;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize<10)
			{
				
				if(currentPosition.x > 4)
				{
					currentPosition.x = 4;
				}
				
				if(currentPosition.x < -4)
				{
					currentPosition.x =-4;
				}
				
				if(currentPosition.y > 6)
				{
					currentPosition.y = 6;
				}
				
				if(currentPosition.y < -6)
				{
					currentPosition.y =-6;
				}
				t1.position=currentPosition;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize<9)
			{
				
				if(currentPosition.x > 5)
				{
					currentPosition.x = 5;
				}
				
				if(currentPosition.x < -5)
				{
					currentPosition.x =-5;
				}
				
				if(currentPosition.y > 7)
				{
					currentPosition.y = 7;
				}
				
				if(currentPosition.y < -7)
				{
					currentPosition.y =-7;
				}
				t1.position=currentPosition;
			}
		}
		else
		{
			// A tile follows the finger freely. Its path is recorded only while NewRay.flag is
			// false, and an entry is added only when the position differs from the last one
			// stored, so frames without movement add nothing.
			t1.position=currentPosition;
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i++;  
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				else if(t1.position!=TempPos)
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				// j keeps pace with i, so ObjEnded starts walking back from the newest entry.
				j=i;
			}
			// Alignment flags are refreshed on every move, not only at release.
			JoiningFlag();
		}		
	}
	
	/// <summary>
	/// On release the board snaps to whole-number x and y. When NewRay.flag is true, a tile is sent
	/// back along the path recorded in ObjMove, up to two entries; otherwise it snaps to the
	/// nearest whole numbers. Every tile ends at z -1, one step behind the -2 used while dragging,
	/// and NewRay.doray is cleared.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		float x,y;
		x=Mathf.Round(t1.position.x);
		y=Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(x,y,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			if(NewRay.flag==true)
			{
				// j of -1 means nothing was recorded in this drag, so TempPos still holds the
				// start position from ObjBegan and the tile returns there.
				if(j==-1)
				{
					t1.position= TempPos;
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
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					// Example: with pos[0]=(1.2,3), pos[1]=(1.6,3), pos[2]=(2.1,3) and j=2, the
					// tile first goes to (2,3,-2). Stepping to j=1 gives (2,3,-1), and the second
					// step to j=0 gives (1,3,-1). Any step that reaches -1 returns the tile to
					// scanPos.
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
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
					NewRay.doray=false;
				}
			}
			else
			{
				// Keeps the rounded x and y set above and changes only z. t is the same Transform
				// that was passed in as t1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}
	
	/// <summary>
	/// Refreshes the tile flags, then checks the words in a fixed order. Each unjoined word whose
	/// flags are all true has its tiles' contents moved under its anchor's parent, and its word
	/// flag is cleared. Several words can join in one call, and the finish block runs once, after
	/// the last one.
	/// </summary>
	private void Join()
	{
		Transform target;
		target=plane;
		JoiningFlag();
		JoiningFlag();
		if(tep && Fe1R && FpR)
		{
			// count numbers joins across the level. With w1 = 10 and ten words, joins 1 to 9 play
			// the connect clip and the tenth does not, so success is the clip heard at the end.
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.Me1R.parent;
			// GetComponentsInChildren returns the tile root too, which the name test skips. Each
			// descendant has its own children detached before it moves, and those children, being
			// in the same array, are reparented on their own iteration. Only descendants tagged
			// Run become visible.
			Transform[] child = ForJoin106.He1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.He1R.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}					
				}
			}
			child = ForJoin106.HpR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HpR.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}						
				}
			}
			tep=false;
		}	
		
		if(sho && FhR && FwR && Fs1R)
		{
			count++;
			
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			target=ForJoin106.MhR.parent;
			Transform[] child = ForJoin106.HhR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HhR.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			child = ForJoin106.HwR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HwR.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			child = ForJoin106.Hs1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Hs1R.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			sho=false;
		}	
		
		if(bed && FbR)
		{
			count++;
			
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			target=ForJoin106.MbR.parent;
			Transform[] child = ForJoin106.HbR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HbR.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}						
				}
			}
			bed=false;
		}	
		
		if(bea && Fa4R && Fb2R)
		{
			count++;
			
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			target=ForJoin106.Ma4R.parent;
			Transform[] child = ForJoin106.Ha4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Ha4R.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			child = ForJoin106.Hb2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Hb2R.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			bea=false;
		}
		if(sof && FoD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.MoD.parent;
			Transform[] child = ForJoin106.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HoD.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run" )
					{
						c.renderer.enabled=true;	
					}
				}
			}
			sof=false;
		}
		if(tro && FrD && FlD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.MrD.parent;
			Transform[] child = ForJoin106.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HrD.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					// This tile shows descendants tagged RunU rather than Run.
					if(c.tag == "RunU" )
					{
						c.renderer.enabled=true;	
					}
				}
			}
			child = ForJoin106.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.HlD.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			tro=false;
		}	
		if(cha && Fh1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.Mh1D.parent;
			Transform[] child = ForJoin106.Hh1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Hh1D.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			cha=false;
		}
		if(tab && Fa6D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.Ma6D.parent;
			Transform[] child = ForJoin106.Ha6D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Ha6D.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					// This tile shows descendants tagged RunD rather than Run.
					if(c.tag == "RunD")
					{
						c.renderer.enabled=true;	
					}						
				}
			}
			tab=false;
		}
		if(din && Fi2D && Fi1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.Mi2D.parent;
			Transform[] child = ForJoin106.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Hi2D.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			child = ForJoin106.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Hi1D.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					// This second tile shows descendants tagged RunL rather than Run.
					if(c.tag == "RunL")
					{
						c.renderer.enabled=true;	
					}
				}
			}
			din=false;
		}
		if(rac && Fa5D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			target=ForJoin106.Ma5D.parent;
			Transform[] child = ForJoin106.Ha5D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in child)
			{
				if(c.name!=ForJoin106.Ha5D.transform.name)
				{
					c.DetachChildren();
					c.parent = target;
					if(c.tag == "Run")
					{
						c.renderer.enabled=true;	
					}
				}
			}	
			rac=false;
		}	
		
		// music limits this block to a single run. target here is the anchor parent of the last
		// word joined in this call, in the order the words are checked.
		if(tep==false && bed==false && sho==false && bea==false && sof==false && tro==false && cha==false && tab==false && din ==false && rac==false && music)
		{
			// Pinch zoom, the back, hint and coin objects and BackClick are turned off for the
			// finish sequence.
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			GetComponent<BackClick>().enabled=false;
			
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
			
			// Every piece under target except mid itself is moved under mid. Then mid and the
			// board are reset to x and y 0 and the zoom to size 12, so the finished result is
			// centred.
			var child = target.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in child)
			{
				if(c.name!=mid.name)
				{
					c.DetachChildren();
					c.parent = mid;
				}
			}
			mid.position = new Vector3(0 , 0,mid.position.z);
			camera.orthographicSize=12;
			plane.position = new Vector3(0 , 0,plane.position.z);
			light.SetBool("on",true);
			// Starts the countdown in Update that ends in the level-complete animation.
			over=true;
			
			levelno=Application.loadedLevel+1;
			// Coins are not added here. Setting soldavik_demo.dowork only starts the reward; Update
			// later grants the coins when soldavik_demo.incr_coin is seen.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{	
				soldavik_demo.dowork=true;
			}
			// The event name carries the scene index read in Start.
			FlurryManager.logEvent("Level " + lno);		
			ParseQuery<ParseObject> query=ParseObject.GetQuery( "UserDataTable").WhereEqualTo("user_name" , ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The coin and hint totals are read from PlayerPrefs when the query is sent, not when
			// it returns. The save is fired without waiting for the result.
			query.FirstAsync().ContinueWith(t =>
				{
					// If the query task faulted, reading t.Result rethrows inside the continuation
					// and nothing is saved.
					ParseObject userdata=t.Result;
					userdata["total_coin_count"]=totalCoins;
					userdata["total_hint_used_count"]=totalHints;
			       userdata.SaveAsync();
			       
			}); 
		}		
	}
	int count,wait;
	int w1=10;	
	bool w;
	public AudioClip connect,success;
	
	/// <summary>
	/// Recomputes the flags of every word still unjoined; flags of joined words keep their last
	/// value. A tile's flag is true only when its ForJoin106 D value is below 0.6, its H collider
	/// has the expected name, and its coordinate equals the anchor's. Tiles whose flags end in D
	/// compare x and those ending in R compare y.
	/// </summary>
	void JoiningFlag()
	{
		if(sof)
		{
			if( ForJoin106.DoD < 0.6 && ForJoin106.HoD.collider.name=="f")
			{	
				// This is an exact float comparison, so an x of 2.001 against an anchor at 2
				// counts as not aligned.
				if(ForJoin106.HoD.collider.transform.position.x==ForJoin106.MoD.position.x)
				{
					FoD=true;
				}
				else
				{
					 FoD=false;
				}
			}
			else
			{
				FoD=false;
			}	
		}
		
		if(tro)
		{
			if( ForJoin106.DrD < 0.6 && ForJoin106.HrD.collider.name=="o1")
			{
				if(ForJoin106.HrD.collider.transform.position.x==ForJoin106.MrD.position.x)
				{	
					FrD=true;
				}
				else
				{
					 FrD=false;
				}
			}
			else
			{
	  			FrD=false;
	  		}
			if( ForJoin106.DlD < 0.6 && ForJoin106.HlD.collider.name=="l1")
			{	
				if(ForJoin106.HlD.collider.transform.position.x==ForJoin106.MlD.position.x)
				{
					FlD=true;
				}
				else
				{
					 FlD=false;
				}
			}
			else
			{
	  			FlD=false;
	  		}
		}
		if(cha)
		{
			if( ForJoin106.Dh1D < 0.6 && ForJoin106.Hh1D.collider.name=="a2")
			{
				if(ForJoin106.Hh1D.collider.transform.position.x==ForJoin106.Mh1D.position.x)
				{
					Fh1D=true;
				}
				else
				{
				 	Fh1D=false;
				}
			}
			else
			{
		  		Fh1D=false;
		  	}
		}
		if(tab)
		{
			if( ForJoin106.Da6D < 0.6 && ForJoin106.Ha6D.collider.name=="b")
			{
				if(ForJoin106.Ha6D.collider.transform.position.x==ForJoin106.Ma6D.position.x)
				{
					Fa6D=true;
				}
				else
				{
					 Fa6D=false;
				}
			}
			else
			{
		  		Fa6D=false;
		  	}
		}
		if(din)
		{
			if( ForJoin106.Di2D < 0.6 && ForJoin106.Hi2D.collider.name=="n")
			{
				if(ForJoin106.Hi2D.collider.transform.position.x==ForJoin106.Mi2D.position.x)
				{	
					Fi2D=true;
				}
				else
				{
	  				Fi2D=false;
	  			}
			}
			else
			{
	  			Fi2D=false;
	  		}
  
			if( ForJoin106.Di1D < 0.6 && ForJoin106.Hi1D.collider.name=="n2")
			{
				if(ForJoin106.Hi1D.collider.transform.position.x==ForJoin106.Mi1D.position.x)
				{
					Fi1D=true;
				}
				else
				{
		  			Fi1D=false;
		  		}
			}
			else
			{
				Fi1D=false;
			}
		}
		if(rac)
		{
			if( ForJoin106.Da5D < 0.6 && ForJoin106.Ha5D.collider.name=="c1")
			{
				if(ForJoin106.Ha5D.collider.transform.position.x==ForJoin106.Ma5D.position.x)
				{
					Fa5D=true;
				}
				else
				{
			  		Fa5D=false;
			  	}
			}
			else
			{
				Fa5D=false;
			}
		}
			
		// From here on the tiles compare y positions instead of x.
		if(tep)
		{
			if( ForJoin106.De1R < 0.6 && ForJoin106.He1R.collider.name=="a3")
			{
				if(ForJoin106.He1R.collider.transform.position.y==ForJoin106.Me1R.position.y)
				{
					Fe1R=true;
				}
				else
				{
					Fe1R=false;
				}
			}
			else
			{
		  		Fe1R=false;
		  	}
	
			if( ForJoin106.DpR < 0.6 && ForJoin106.HpR.collider.name=="o2")
			{
				if(ForJoin106.HpR.collider.transform.position.y==ForJoin106.MpR.position.y)
				{
					FpR=true;
				}
				else
				{
					 FpR=false;
				}
			}
			else
			{
		  		FpR=false;
		  	}
		}
		if(bed)
		{
			if( ForJoin106.DbR < 0.6 && ForJoin106.HbR.collider.name=="e4")
			{
				if(ForJoin106.HbR.collider.transform.position.y==ForJoin106.MbR.position.y)
				{
					FbR=true;
				}
				else
				{
				 	FbR=false;
				}
			}
			else
			{
		  		FbR=false;
		  	}
		}
		if(sho)
		{
			if( ForJoin106.DhR < 0.6 && ForJoin106.HhR.collider.name=="o1")
			{
				if(ForJoin106.HhR.collider.transform.position.y==ForJoin106.MhR.position.y)
				{
					FhR=true;
				}
				else
				{
					 FhR=false;
				}
			}
			else
			{
		  		FhR=false;
		  	}
  
			if( ForJoin106.DwR < 0.6 && ForJoin106.HwR.collider.name=="c")
			{
				if(ForJoin106.HwR.collider.transform.position.y==ForJoin106.MwR.position.y)
				{
					FwR=true;
				}
				else
				{
		 			FwR=false;
		 		}
			}
			else
			{
				FwR=false;
			}
  
			if( ForJoin106.Ds1R < 0.6 && ForJoin106.Hs1R.collider.name=="e2")
			{	
				if(ForJoin106.Hs1R.collider.transform.position.y==ForJoin106.Ms1R.position.y)
				{
					Fs1R=true;
				}
				else
				{
					 Fs1R=false;
				}
			}
			else
			{
				Fs1R=false;
			}
		}
		if(bea)
		{
			if( ForJoin106.Da4R < 0.6 && ForJoin106.Ha4R.collider.name=="n2")
			{
				if(ForJoin106.Ha4R.collider.transform.position.y==ForJoin106.Ma4R.position.y)
				{
					Fa4R=true;
				}
				else
				{
		 			Fa4R=false;
		 		}
			}
			else
			{
		  		Fa4R=false;
	  		}
	
			if( ForJoin106.Db2R < 0.6 && ForJoin106.Hb2R.collider.name=="a5")
			{
				if(ForJoin106.Hb2R.collider.transform.position.y==ForJoin106.Mb2R.position.y)
				{
					Fb2R=true;
				}
				else
				{
					 Fb2R=false;
				}
			}
			else
			{
	  			Fb2R=false;
	  		}
		}
	}
}

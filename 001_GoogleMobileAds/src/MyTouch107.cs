/*
 * Drives one puzzle level: single-finger drags move letter pieces or pan the background, each
 * release snaps the dragged object to whole-number coordinates, and groups of pieces merge once
 * ForJoin107 reports them aligned. Update polls the touch each frame, calling ObjBegan on Began,
 * ObjMove on Moved or Stationary, and ObjEnded on Ended. After any release it counts six frames
 * and then calls Join. Join refreshes the alignment flags through JoiningFlag and reparents each
 * finished group into one hierarchy. Once all six groups are merged it ends the level, saves
 * progress and sends totals to Parse; the static flags are shared with other scripts.
 */
using UnityEngine;
using Parse;

public class MyTouch107 : MonoBehaviour
{
	/// <summary>
	/// Group flags: each stays true until Join merges that group, then it is cleared. Update
	/// accepts drags only while at least one is true, and Join finishes the level once all six are
	/// false.
	/// </summary>
	public static bool met,pup,lar,cat,chr,egg;
	/// <summary>
	/// Index of the last written slot in pos; reset to -1 at every new touch on a piece.
	/// </summary>
	int i=-1;
	/// <summary>
	/// Per-piece alignment results written by JoiningFlag. Names ending in R are compared on y and
	/// those ending in D on x; a group joins only when all of its flags are true at once.
	/// </summary>
	bool FeR=false,Fa1R=false,FrR=false,Fo1R=false,FuR=false,Fr3R=false,FaD=false,Fe1D=false,Fp2D=false,FlD=false,FgD=false,Fr4D=false,FsD=false,Fl2D=false;
	/// <summary>
	/// The connect sound plays only while count is below this, so only for the first five joins.
	/// </summary>
	int w1=6;
	/// <summary>
	/// Cursor into pos that ObjEnded walks back from; it follows i while the trail is being
	/// recorded.
	/// </summary>
	int j=0;
 	/// <summary>
 	/// Trail of the distinct positions a dragged piece passed through while NewRay.flag was false.
 	/// </summary>
 	Vector3[] pos=new Vector3[5000];
	bool music;
	bool isdown;
	Vector3 scanPos, offset, screenPoint, TempPos,q,Border;
	float l;
	Transform t;
	bool mov;
	private ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	private PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Starts the frame countdown in Update that leads to the level-complete animation.
	/// </summary>
	public static bool  over=false;
	/// <summary>
	/// Gates all touch handling; cleared when the countdown ends, which freezes input.
	/// </summary>
	public static bool work=false;
	/// <summary>
	/// Frames counted since over was set.
	/// </summary>
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far; compared with w1 to decide whether the connect sound plays.
	/// </summary>
	int count;
	/// <summary>
	/// Frames counted since the last release; Join runs when it passes 5.
	/// </summary>
	int wait;
	/// <summary>
	/// Set on every touch release to start the wait count.
	/// </summary>
	bool w;
	public AudioClip  connect;
	public AudioClip  success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	// Use this for initialization
	void Start ()
	{
		// Scene objects are looked up by name, so a missing or renamed object gives null and the
		// following GetComponent or renderer calls fail.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Static fields keep their values across scene loads, so every group flag and both state
		// flags are reset here for a fresh level.
		met=pup=lar=cat=chr=egg=true;
		FeR=Fa1R=FrR=Fo1R=FuR=Fr3R=FaD=Fe1D=Fp2D=FlD=FgD=Fr4D=FsD=Fl2D=false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level particle emitters stay hidden until Join turns them on.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Awards 5 coins only when the saved LevelCount is at most the current scene index, which
		// means the first clear of this level. Example: loadedLevel 7 with LevelCount 7 adds 5
		// coins and stores 8, while a later replay finds 8 > 7 and adds nothing. The flag is
		// cleared either way.
		if(soldavik_demo.incr_coin == true){
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// A release sets w, so Join runs on the sixth Update after it, when wait reaches 6.
		if(w)
			wait++;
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
		// timer is never reset, so once it passes 180 this branch runs again every frame, setting
		// the animator flag and onhit.isadd each time.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		// Zero fingers re-enables dragging, and two or more disables it until every finger lifts.
		// A pinch therefore can't turn into a drag when one finger stays down.
		int touches=Input.touchCount;
		if(touches==0)
			mov=true;
		if(touches>=2)
			mov=false;
		if(met || pup || lar || cat || chr || egg)
		{
			if(mov==true && work==true && touches == 1)
			{
				Touch touch = Input.GetTouch(0);
				// g is cleared first, so a raycast miss leaves it null and the later phases ignore
				// this touch.
				if (touch.phase == TouchPhase.Began) 
				{//on touch start
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g=null;
					if(Physics.Raycast(ray, out hit)) 
					{//ray casting
						g=hit.collider.gameObject;
						// The collider hit belongs to a child, so the parent transform t is what
						// gets moved. Objects with the names listed here are skipped, and Plane is
						// handled below.
						if(g.name!="Plane"&& g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							t=g.transform.parent;
							i=j=-1;
							print (t.name);
							// Children of these parents keep their position, since the assignment
							// writes back the same values. Any other parent is pulled to z -2 and
							// its drag begins.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x, t.position.y, -2f);
								ObjBegan(t);
							}
						}
						// Touching Plane drags its parent, which ObjMove recognises by the name
						// "GameObject" and clamps as the background.
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				// Moved and Stationary both run ObjMove, so the object is re-placed from the
				// current finger point on every frame the touch lasts.
				if (g != null && touch.phase == TouchPhase.Moved) {//drag
					if(g.name!="Plane"&& g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x, t.position.y, -2f);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}
				if (g != null && touch.phase == TouchPhase.Stationary) {//on hold
					if(g.name!="Plane"&& g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x, t.position.y, -2f);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}
		
				if (g != null && touch.phase == TouchPhase.Ended) {//touch end
					if(g.name!="Plane"&& g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x, t.position.y, -2f);
							ObjEnded(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjEnded(t);
					}
					// Set on every release that hit something, including the background, so Join
					// always runs after it.
					w=true;
				}
			}
		}
	}
	void ObjBegan(Transform t1)
	{
		// Records the offset between the object and the finger's world point at the object's
		// screen depth. Example: an object at (3,2) with the finger mapping to (2.5,2) gives an
		// offset of (0.5,0), so the object keeps its grip instead of jumping under the finger.
		scanPos = t1.position;//getting position of touch manipulated object
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos=t1.position;
	}
	void ObjMove(Transform t1)
	{
		// The finger point is converted to world space at the depth saved in ObjBegan, then the
		// saved offset is added.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);//updating current screen position 	
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;//updating current world position
	
		// The pan range shrinks as the camera's orthographic size grows. Example: a size of 12.5
		// falls in [12,13), so a drag to (5,-1) is clamped to (3,-1). Sizes above 15 or below 8
		// match no band, and the background does not move.
		if(t1.name == "GameObject")
		{
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if(curPosition.x>0)
					curPosition.x=0;
				if(curPosition.x< -0)
					curPosition.x=-0;
				if(curPosition.y>0)
					curPosition.y=0;
				if(curPosition.y< -0)
					curPosition.y=-0;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(curPosition.x>1)
					curPosition.x=1;
				if(curPosition.x< -1)
					curPosition.x=-1;
				if(curPosition.y>1)
					curPosition.y=1;
				if(curPosition.y< -1)
					curPosition.y=-1;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(curPosition.x>2)
					curPosition.x=2;
				if(curPosition.x< -2)
					curPosition.x=-2;
				if(curPosition.y>2)
					curPosition.y=2;
				if(curPosition.y< -2)
					curPosition.y=-2;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(curPosition.x>3)
					curPosition.x=3;
				if(curPosition.x< -3)
					curPosition.x=-3;
				if(curPosition.y>3)
					curPosition.y=3;
				if(curPosition.y< -3)
					curPosition.y=-3;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(curPosition.x>3)
					curPosition.x=3;
				if(curPosition.x< -3)
					curPosition.x=-3;
				if(curPosition.y>4)
					curPosition.y=4;
				if(curPosition.y< -4)
					curPosition.y=-4;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(curPosition.x>4)
					curPosition.x=4;
				if(curPosition.x< -4)
					curPosition.x=-4;
				if(curPosition.y>5)
					curPosition.y=5;
				if(curPosition.y< -5)
					curPosition.y=-5;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(curPosition.x>4)
					curPosition.x=4;
				if(curPosition.x< -4)
					curPosition.x=-4;
				if(curPosition.y>6)
					curPosition.y=6;
				if(curPosition.y< -6)
					curPosition.y=-6;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(curPosition.x>5)
					curPosition.x=5;
				if(curPosition.x< -5)
					curPosition.x=-5;
				if(curPosition.y>7)
					curPosition.y=7;
				if(curPosition.y< -7)
					curPosition.y=-7;
				t1.position = curPosition;
			}
		}
		else	
		{
			// Pieces follow the finger without clamping. While NewRay.flag is false, each new
			// position unlike the last one is appended to pos, and j keeps up with i. Once the
			// flag is true the trail stops growing and j stays at its last slot.
			t1.position = curPosition;
		if(NewRay.flag==false)
		{
			if(i==-1)
			{
			i++;
			TempPos=t1.position;
			pos[i]=TempPos;
			}
			else
			{			
				if(t1.position!=TempPos)
				{
				i++;
				TempPos=t1.position;
				pos[i]=TempPos;
				}
			}
		j=i;
		}
		// Alignment flags are recomputed on every move so they reflect the piece's current
		// position.
		JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Releases snap to the nearest whole unit; the background keeps its z.
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position=new Vector3(x,y,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
				t1.position=TempPos;
				}
				else
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
			}
			else
				t1.position=new Vector3(x,y,-2);
						
			// When NewRay.flag is set at release, the piece ends at z -1 two trail entries before
			// its last recorded one, or at its start position if fewer exist. Examples: j=4 lands
			// on rounded pos[2]; j=1 or j=0 lands on scanPos; j=-1 lands on TempPos.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					// NewRay.doray is cleared on every release path of a piece.
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				
					if(NewRay.flag==true)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray=false;
				}
			}
			else
			{
				// Without the flag the piece keeps its snapped position and moves to z -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				
				NewRay.doray=false;
			}
		}
		
		
	}
	void Join()
	{
		// parent becomes the parent of the M-piece of each group joined in this call. The final
		// block therefore gathers the hierarchy of the last group to join.
		Transform parent=plane;
		// The flags are recomputed after ObjEnded has snapped the piece, so exact-coordinate
		// matches can succeed.
		JoiningFlag();
		JoiningFlag();
			// To merge a group, every descendant of each H-piece is reparented directly under
			// parent, apart from the piece itself, which GetComponentsInChildren also returns.
			// Detaching children first flattens the nesting, and descendants tagged Run become
			// visible.
			if(met==true && FeR==true && Fa1R==true && FrR==true && Fo1R==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent=ForJoin107.MeR.parent;
				Transform[] t9=ForJoin107.HeR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t9)
				{
					if(trans.name!=ForJoin107.HeR.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t5=ForJoin107.Ha1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t5)
				{
					if(trans.name!=ForJoin107.Ha1R.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t13=ForJoin107.HrR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t13)
				{
					if(trans.name!=ForJoin107.HrR.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t1=ForJoin107.Ho1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t1)
				{
					if(trans.name!=ForJoin107.Ho1R.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				// Clearing the flag stops this group from being checked or merged again.
				met=false;
			}
			if(pup==true && FuR==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent=ForJoin107.MuR.parent;
				Transform[] t1=ForJoin107.HuR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t1)
				{
					if(trans.name!=ForJoin107.HuR.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				pup=false;
			}
			if(lar==true && Fr3R==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent=ForJoin107.Mr3R.parent;
				Transform[] t1=ForJoin107.Hr3R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t1)
				{
					if(trans.name!=ForJoin107.Hr3R.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				lar=false;
			}
			// In this group each piece reveals children with its own tag (RunU, RunL or Run).
			if(cat==true && FaD==true && Fe1D==true && Fp2D==true && FlD==true)
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				parent=ForJoin107.MaD.parent;
				Transform[] t7=ForJoin107.HaD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t7)
				{
					if(trans.name!=ForJoin107.HaD.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="RunU")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t4=ForJoin107.He1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t4)
				{
					if(trans.name!=ForJoin107.He1D.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="RunL")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t6=ForJoin107.Hp2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t6)
				{
					if(trans.name!=ForJoin107.Hp2D.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t8=ForJoin107.HlD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t8)
				{
					if(trans.name!=ForJoin107.HlD.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				cat=false;
			}
			if(egg==true && FgD==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent=ForJoin107.MgD.parent;
				Transform[] t1=ForJoin107.HgD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t1)
				{
					if(trans.name!=ForJoin107.HgD.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				egg=false;
			}
			// The first piece in this group reveals children tagged RunD, and the rest reveal Run.
			if(chr==true && Fr4D==true && FsD==true && Fl2D==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				parent=ForJoin107.Mr4D.parent;
				Transform[] t7=ForJoin107.Hr4D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t7)
				{
					if(trans.name!=ForJoin107.Hr4D.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="RunD")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t4=ForJoin107.HsD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t4)
				{
					if(trans.name!=ForJoin107.HsD.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				Transform[] t6=ForJoin107.Hl2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform trans in t6)
				{
					if(trans.name!=ForJoin107.Hl2D.transform.name)
					{
						trans.DetachChildren();
						trans.parent=parent;
						if(trans.tag=="Run")
						{
							trans.renderer.enabled=true;
						}
					}
				}
				chr=false;
			}
		// music makes this block run only once. It disables pinch zoom and the on-screen controls,
		// plays the success clip and starts the particles.
		if(met==false && pup==false && lar==false && cat==false && chr==false && egg==false && music==true)
		{
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip = success;
			audio.Play();	
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			// Everything under the final parent, including parent itself, is moved under mid; only
			// transforms named like mid are skipped.
			Transform[] t1=parent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform trans in t1)
			{
				if(trans.name!=mid.name)
				{
					trans.DetachChildren();
					trans.parent=mid;
				}
			}
			// Recentres the merged word and the background at a fixed zoom, then sets over so
			// Update starts its 180-frame countdown.
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
			// Uses the same first-clear test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
                soldavik_demo.dowork = true;	
			}
			// Logs the completed level with the scene index captured in Start.
			FlurryManager.logEvent("Level "+lno);
			
			/*  code for parse information */
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The continuation runs after the query finishes, possibly off the main thread. It
			// writes the totals that PlayerPrefs held when the query was sent.
			query.FirstAsync().ContinueWith(t =>
			{	
				ParseObject user_data = t.Result;
                user_data["total_coin_count"] = totalCoins;
                user_data["total_hint_used_count"] = totalHints;
                user_data.SaveAsync();
			});
        }
	}
	/// <summary>
	/// A piece flag is true only when three things hold: the ForJoin107 distance is below 0.6, the
	/// H-piece collider has the expected name, and a coordinate matches exactly (x for D groups, y
	/// for R groups). Exact equality works because releases snap to whole numbers, so 3.0 against
	/// 3.0 passes and 3.0001 fails. Flags of groups already joined are no longer refreshed.
	/// </summary>
	void JoiningFlag()
	{	
		if (cat==true) 
		{ 
				if(ForJoin107.DaD<0.6 && ForJoin107.HaD.collider.name=="t1")
				{
					if(ForJoin107.HaD.collider.transform.position.x==ForJoin107.MaD.position.x)
						FaD=true;
					else
						FaD=false;
				}
				else
					FaD=false;
				if(ForJoin107.De1D<0.6 && ForJoin107.He1D.collider.name=="r1")
				{
					if(ForJoin107.He1D.collider.transform.position.x==ForJoin107.Me1D.position.x)
						Fe1D=true;
					else
						Fe1D=false;
				}
				else
					Fe1D=false;
				if(ForJoin107.Dp2D<0.6 && ForJoin107.Hp2D.collider.name=="i")
				{
					if(ForJoin107.Hp2D.collider.transform.position.x==ForJoin107.Mp2D.position.x)
						Fp2D=true;
					else
						Fp2D=false;
				}
				else
					Fp2D=false;
				if(ForJoin107.DlD<0.6 && ForJoin107.HlD.collider.name=="l1")
				{
					if(ForJoin107.HlD.collider.transform.position.x==ForJoin107.MlD.position.x)
						FlD=true;
					else
						FlD=false;
				}
				else
					FlD=false;
		}	
		if (chr==true) 
		{ 
			if(ForJoin107.Dr4D<0.6 && ForJoin107.Hr4D.collider.name=="y")
				{
					if(ForJoin107.Hr4D.collider.transform.position.x==ForJoin107.Mr4D.position.x)
						Fr4D=true;
					else
						Fr4D=false;
				}
				else
					Fr4D=false;
				if(ForJoin107.DsD<0.6 && ForJoin107.HsD.collider.name=="a2")
				{
					if(ForJoin107.HsD.collider.transform.position.x==ForJoin107.MsD.position.x)
						FsD=true;
					else
						FsD=false;
				}
				else
					FsD=false;
				if(ForJoin107.Dl2D<0.6 && ForJoin107.Hl2D.collider.name=="i1")
				{
					if(ForJoin107.Hl2D.collider.transform.position.x==ForJoin107.Ml2D.position.x)
						Fl2D=true;
					else
						Fl2D=false;
				}
				else
					Fl2D=false;
		}	
		if (egg==true)
		{
		if(ForJoin107.DgD<0.6 && ForJoin107.HgD.collider.name=="g1")
				{
					if(ForJoin107.HgD.collider.transform.position.x==ForJoin107.MgD.position.x)
						FgD=true;
					else
						FgD=false;
				}
				else
					FgD=false;
		}
		// The R groups compare y positions instead of x.
		if (met==true) 
		{
			if(ForJoin107.DeR<0.6 && ForJoin107.HeR.collider.name=="t1")
				{
					if(ForJoin107.HeR.collider.transform.position.y==ForJoin107.MeR.position.y)
						FeR=true;
					else
						FeR=false;
				}
				else
					FeR=false;
				if(ForJoin107.Da1R<0.6 && ForJoin107.Ha1R.collider.name=="m1")
				{
					if(ForJoin107.Ha1R.collider.transform.position.y==ForJoin107.Ma1R.position.y)
						Fa1R=true;
					else
						Fa1R=false;
				}
				else
					Fa1R=false;
				if(ForJoin107.DrR<0.6 && ForJoin107.HrR.collider.name=="p")
				{
					if(ForJoin107.HrR.collider.transform.position.y==ForJoin107.MrR.position.y)
						FrR=true;
					else
						FrR=false;
				}
				else
					FrR=false;
				if(ForJoin107.Do1R<0.6 && ForJoin107.Ho1R.collider.name=="s")
				{
					if(ForJoin107.Ho1R.collider.transform.position.y==ForJoin107.Mo1R.position.y)
						Fo1R=true;
					else
						Fo1R=false;
				}
				else
					Fo1R=false;
		}
		if(pup==true)
		{
			if(ForJoin107.DuR<0.6 && ForJoin107.HuR.collider.name=="p2")
				{
					if(ForJoin107.HuR.collider.transform.position.y==ForJoin107.MuR.position.y)
						FuR=true;
					else
						FuR=false;
				}
				else
					FuR=false;
		}
		if(lar==true)
		{
			if(ForJoin107.Dr3R<0.6 && ForJoin107.Hr3R.collider.name=="v")
				{
					if(ForJoin107.Hr3R.collider.transform.position.y==ForJoin107.Mr3R.position.y)
						Fr3R=true;
					else
						Fr3R=false;
				}
				else
					Fr3R=false;
		}
		
	}
}

/*
 * Runs one puzzle level: a single finger drags whatever object a raycast hits, or pans the board
 * when the hit is "Plane", and two or more fingers block dragging. Update sends each touch phase
 * to ObjBegan, ObjMove or ObjEnded. A release sets a countdown that, a few frames later, calls
 * Join. Join refreshes the F flags through JoiningFlag from values held in ForJoin50 and regroups
 * matched pieces under a shared parent. The seven static bools bla to shr start true and each is
 * cleared when its group joins; once all are false, Join plays the completion effects, records
 * progress and saves totals through Parse, and Update later shows LevelComplete.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Parse;

public class MyTouch50: MonoBehaviour {

	/// <summary>
	/// i is the index of the last entry written to pos in the current drag, with -1 meaning none;
	/// w1 is the join count from which the connect sound is skipped, so with seven groups, joins 1
	/// to 6 play it and the seventh does not.
	/// </summary>
	private int i= -1,w1=7;
	/// <summary>
	/// scanPos is the dragged object's position when the touch began; ObjEnded returns the piece
	/// there once its path history is used up.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the grab point and the object, added back in ObjMove so the object
	/// keeps its grab point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// screenPoint keeps the object's screen depth from ObjBegan, and every drag conversion uses
	/// it; TempPos is the last position recorded in pos.
	/// </summary>
	private Vector3 screenPoint,TempPos,q,Border;
	private float l;
	
	private Transform t;
	private bool mov=true;
	/// <summary>
	/// Index into pos that ObjEnded steps back from; it copies i after each recorded move while
	/// NewRay.flag is false.
	/// </summary>
	int j = 0;
	bool music = true;
	bool isdown = false;
	
	/// <summary>
	/// Completion particles, hidden in Start and shown together when the last group joins.
	/// </summary>
	private ParticleEmitter p,p1,p2,p3;
	
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	
	private float dist;
	/// <summary>
	/// Positions of the dragged piece, one entry per change of position; i restarts at -1 on every
	/// new touch, so entries from earlier drags are overwritten.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	
	/// <summary>
	/// Match flags written by JoiningFlag and read by Join; the groups tac, tea and shr need two
	/// flags each.
	/// </summary>
	private bool FaR=false,FiR=false,Fh1R=false,FaD=false,FeD=false,FkD=false,FnD=false,FhD=false,Ft1D=false,Fr1D=false;
	
	/// <summary>
	/// One flag per join group, true until that group has joined; they are static, so they keep
	/// their values across scene loads and Start sets them again.
	/// </summary>
	public static bool bla=true,tie=true,shi=true,tac=true,tea=true,top=true,shr=true;
	/// <summary>
	/// over starts the frame timer for the completion panel; work must be true for touches to be
	/// handled.
	/// </summary>
	public static bool over=false,work=false;
	private int timer=0;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of joins made; wait counts frames after a release until Join runs.
	/// </summary>
	private int count,wait;
	public AudioClip connect,success;
	bool w =false;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	
	
	void  Start (){	
	
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();

		
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> () as Animator;
		// Static values survive a scene load, so a replayed level must reset them here or it would
		// start already joined.
		bla=tie=shi=tac=tea=top=shr=true;
		FaR=FiR=Fh1R=FaD=FeD=FkD=FnD=FhD=Ft1D=Fr1D=false;
		music = true;
		
		
		lno = Application.loadedLevel;

		print(lno);
		
		// Emitters and their renderers stay off until Join finishes the level.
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
		
		light.SetBool ("on",false);
		
		over = false;
		timer=0;
		// Turns touch handling on; Update turns it off again once the completion panel is shown.
		work=true;
		
	}
	
	void  Update (){
		// Awards coins only on a first clear: on scene index 3 with LevelCount 3, coins rise by 5
		// and LevelCount becomes 4, and a replay then finds 4 > 3 and adds nothing. The flag is
		// cleared in either case.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel +1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;}
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends, after this check in that frame, so wait reaches 6 and Join
		// runs on the sixth Update after the release.
		if(w){
		wait++;
		}
		if(wait>5)
		{
			Join();
			wait =0;
			w = false;
			
		}
		if(over==true){
			timer++;
		}
		// timer first counts in the frame Join sets over, so the panel appears after 181 frames;
		// since timer stays above 180, this block runs again every later frame.
		if(timer>180){
			over = false;
			work=false;
			
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
				
		// Once a second finger lands, dragging stays blocked until every finger lifts, because
		// dropping back to one touch does not set mov again.
		int touchcount = Input.touchCount;
		if(touchcount==0)
		{mov=true;}
		if(touchcount>=2)
		{mov=false;}
		if(bla||tie||shi||tac||tea||top||shr){
		if(mov&&work){
		if(touchcount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// g is cleared on each new touch; if the ray misses, the Moved, Stationary and
				// Ended steps skip until the next hit.
				g = null;
				if (Physics.Raycast(ray, out hit))
				{
					 g = hit.collider.gameObject;
					// Hits on Plane and on the listed named objects are not dragged this way; for
					// any other hit, the parent transform is what moves.
					if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
					{
					t=g.transform.parent;
					
					// A new drag starts with an empty path history.
					i=j=-1;
					print (t.name);
					// Parents with these names stay where they are; any other parent is lifted to
					// z = -2 while it is dragged.
					if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjBegan(t);
					}
					
					}
					// A hit on Plane drags its parent; when that parent is named GameObject,
					// ObjMove clamps it by zoom level.
					if(g.name=="Plane")
						{
						t=g.transform.parent;
						ObjBegan(t);
						}
				}
			}
			// Moved and Stationary both call ObjMove, so the object follows the finger on every
			// frame of the touch.
			if(g != null && touch.phase == TouchPhase.Moved)
			{
				if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
				{
					if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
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
			if(g != null && touch.phase == TouchPhase.Stationary)
			{
				if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
				{
					if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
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
			// Ended snaps the object through ObjEnded and then starts the delayed Join.
			if(g != null && touch.phase == TouchPhase.Ended)
			{	if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
				{
					if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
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
				w = true;
			}
		}
		}
	}
	}
	
	/// <summary>
	/// Must run before ObjMove in a drag, since ObjMove reads screenPoint and offset set here.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);

		// The touch point is taken at the object's own screen depth, so the offset lies in the
		// object's plane.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos=t1.position;
	}
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The board's pan range depends on this object's camera.orthographicSize: at 12.5, x and y
		// are held to ±3; at 8.5, x to ±5 and y to ±7; between 14.4 and 15 the board is pinned at
		// 0. Sizes outside 8 to 15 match no band, so the board does not move.
		if(t1.name=="GameObject")
		{
		if((camera.orthographicSize>14.4)&&(camera.orthographicSize<=15f))
			{
				if(curPosition.x>0f)
					curPosition.x=0f;
				if(curPosition.x<(-0f))
					curPosition.x=(-0f);
				if(curPosition.y>0f)
					curPosition.y=0f;
				if(curPosition.y<(-0f))
					curPosition.y=(-0f);
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=14f)&&(camera.orthographicSize<=14.4))
			{
				if(curPosition.x>1f)
					curPosition.x=1f;
				if(curPosition.x<-1f)
					curPosition.x=-1f;
				if(curPosition.y>1f)
					curPosition.y=1f;
				if(curPosition.y<-1f)
					curPosition.y=-1f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=13f)&&(camera.orthographicSize<14f))
			{
				if(curPosition.x>2f)
					curPosition.x=2f;
				if(curPosition.x<-2f)
					curPosition.x=-2f;
				if(curPosition.y>2f)
					curPosition.y=2f;
				if(curPosition.y<-2f)
					curPosition.y=-2f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=12f)&&(camera.orthographicSize<13f))
			{
				if(curPosition.x>3f)
					curPosition.x=3f;
				if(curPosition.x<-3f)
					curPosition.x=-3f;
				if(curPosition.y>3f)
					curPosition.y=3f;
				if(curPosition.y<-3f)
					curPosition.y=-3f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=11f)&&(camera.orthographicSize<12f))
			{
				if(curPosition.x>3f)
					curPosition.x=3f;
				if(curPosition.x<-3f)
					curPosition.x=-3f;
				if(curPosition.y>4f)
					curPosition.y=4f;
				if(curPosition.y<-4f)
					curPosition.y=-4f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=10f)&&(camera.orthographicSize<11f))
			{
				if(curPosition.x>4f)
					curPosition.x=4f;
				if(curPosition.x<-4f)
					curPosition.x=-4f;
				if(curPosition.y>5f)
					curPosition.y=5f;
				if(curPosition.y<-5f)
					curPosition.y=-5f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=9f)&&(camera.orthographicSize<10f))
			{
				if(curPosition.x>4f)
					curPosition.x=4f;
				if(curPosition.x<-4f)
					curPosition.x=-4f;
				if(curPosition.y>6f)
					curPosition.y=6f;
				if(curPosition.y<-6f)
					curPosition.y=-6f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=8f)&&(camera.orthographicSize<9f))
			{
				if(curPosition.x>5f)
					curPosition.x=5f;
				if(curPosition.x<-5f)
					curPosition.x=-5f;
				if(curPosition.y>7f)
					curPosition.y=7f;
				if(curPosition.y<-7f)
					curPosition.y=-7f;
				t1.position = curPosition;
			}
		}
		else{
		// Pieces follow the finger with no bounds.
		t1.position=curPosition;
		// The path is recorded only while NewRay.flag is false and only when the position has
		// changed, so j keeps pointing at the last position before the flag turned on.
		if(NewRay.flag==false)
		{
		if(i==-1){
			i++;
			TempPos=t1.position;
			pos[i]=TempPos;
		}
		else {
		if(t1.position!=TempPos){
			i++;
			TempPos=t1.position;
			pos[i]=TempPos;
			}
		}
		j = i;
		}
		// Match flags are refreshed on every move of a piece.
		JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Rounding snaps to whole units: a release at (2.6, -1.4) lands on (3, -1).
		float ax= Mathf.Round(t1.position.x);
		float ay= Mathf.Round( t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(ax,ay,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
		// When NewRay.flag is set on release, the piece is moved back along its recorded path, at
		// most two entries. It snaps to rounded coordinates, or returns to where the drag began
		// when the history is used up. The final z = -1 puts it back on the board layer.
		if(NewRay.flag)
		{
			if(j==-1)
			{
				t1.position=TempPos;
			}
			else
			{
				t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
			}
		}
		else
		{
			t1.position=new Vector3(ax,ay,-2);
		}	
		
		if(NewRay.flag)
		{
			if(j==-1)
			{
				t1.position=new Vector3(TempPos.x,TempPos.y,-1);
				NewRay.doray=false;
			}
			else
			{
				// Worked example: with j = 3 the piece ends at the rounded pos[1]; with j = 0 the
				// first decrement makes j -1 and it ends at scanPos.
				j--;
				t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				if(NewRay.flag){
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
				// NewRay.doray is cleared after every piece release, on both branches.
				NewRay.doray=false;
			}
		}
		else
		{
			t1.position=new Vector3(t1.position.x,t.position.y,-1);	
			NewRay.doray=false;	
		}
		}
	}
	
	/// <summary>
	/// Parent starts as the board; each join that runs in this call replaces it, so at completion
	/// it is the parent used by the last group joined in the call.
	/// </summary>
	void Join()
	{	
	Transform Parent;
	Parent=plane;
	JoiningFlag();
	JoiningFlag();
	// For a group that is not yet joined and whose flag is set, this counts the join and moves
	// every transform under ForJoin50.HaR, except ones sharing its name, to the parent of
	// ForJoin50.MaR. Then it shows renderers tagged "Run" and clears bla so this happens once.
	if(bla&&FaR)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.MaR.parent;
		Transform[] m;
		// GetComponentsInChildren collects the whole subtree before the loop, and DetachChildren
		// runs on each entry before it is reparented, so nested pieces all become direct children
		// of Parent.
		m = ForJoin50.HaR.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HaR.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		bla=false;
	}
	if(tie&&FiR)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.MiR.parent;
		Transform[] m;
		m = ForJoin50.HiR.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HiR.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		tie=false;
	}
	if(shi&&Fh1R)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.Mh1R.parent;
		Transform[] m;
		m = ForJoin50.Hh1R.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.Hh1R.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		shi=false;
	}
	// The two-part groups need both flags at once; the HkD part here shows renderers tagged "RunU"
	// instead of "Run".
	if(tac&&FaD&&FkD)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.MaD.parent;
		Transform[] m;
		m = ForJoin50.HaD.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HaD.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}	
		m = ForJoin50.HkD.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HkD.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="RunU")
				{curr.renderer.enabled=true;}
			}
		}
		tac=false;
	}
	if(tea&&FeD&&FnD)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.MeD.parent;
		Transform[] m;
		m = ForJoin50.HeD.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HeD.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		m = ForJoin50.HnD.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HnD.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		tea=false;
	}
	if(top&&Ft1D)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.Mt1D.parent;
		Transform[] m;
		m = ForJoin50.Ht1D.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.Ht1D.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		top=false;
	}
	// The HhD part shows renderers tagged "RunL"; the Hr1D part shows ones tagged "Run".
	if(shr&&FhD&&Fr1D)
	{
		count++;
		if(count>=w1)
		{}
		else{
		audio.clip=connect;
		audio.Play();}
		Parent=ForJoin50.MhD.parent;
		Transform[] m;
		m = ForJoin50.HhD.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.HhD.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="RunL")
				{
				curr.renderer.enabled=true;
				}
			}
		}
		m = ForJoin50.Hr1D.transform.GetComponentsInChildren<Transform>();
		foreach (Transform curr in m)
		{
			if(curr.name!=ForJoin50.Hr1D.transform.name)
			{
				curr.DetachChildren();
				curr.parent=Parent;
				if(curr.tag=="Run")
				{curr.renderer.enabled=true;}
			}
		}
		shr=false;
	}
	
	// music acts as a run-once guard, so completion happens only the first time every group is
	// found joined.
	if(bla==false&&tie==false&&shi==false&&tac==false&&tea==false&&top==false&&shr==false&&music==true)
	{
	
	// Pinch zoom, the back button, the hint and coin objects and BackClick are turned off so the
	// finished board cannot be changed.
	pinch=GetComponent("PinchZoom")as PinchZoom;
	pinch.enabled=false;
	music = false;
	back.renderer.enabled = false;
	back.collider.enabled = false;
	
	hcoin.renderer.enabled = false;
	rajmudra.renderer.enabled = false;
	rajmudra.collider.enabled = false;
	bulb.renderer.enabled = false;
	bulb.collider.enabled = false;
	gameObject.GetComponent<BackClick>().enabled = false;

	
	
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
	Transform[] m;
		m = Parent.transform.GetComponentsInChildren<Transform>();
		// Everything under the last used parent, except transforms named like mid, is flattened
		// under mid, which is then centred with the board at zoom 12.
		foreach (Transform curr in m)
		{
			if(curr.name!=mid.name)
			{
				curr.DetachChildren();
				curr.parent=mid;
			}
		}
	mid.position=new Vector3(0,0,mid.position.z);
	camera.orthographicSize = 12;
	plane.position=new Vector3(0,0,plane.position.z);
	
	light.SetBool("on",true);
	
	over=true;
	
	levelno = Application.loadedLevel +1;
	// Same first-clear test as in Update: dowork is set only when LevelCount is no higher than
	// this scene's index.
	if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
		soldavik_demo.dowork = true;
	
	FlurryManager.logEvent("Level "+lno);
	
		// The totals are read before the query starts; the continuation writes them into the first
		// UserDataTable row whose user_name is the current user, then saves it asynchronously.
		ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username); ;
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		query.FirstAsync().ContinueWith(t => {
			ParseObject parseObject = t.Result;
			parseObject["total_coin_count"] = totalCoins;
			parseObject["total_hint_used_count"] = totalHints;
			parseObject.SaveAsync();
		});
	
	
	
	
	}
	}
	
	/// <summary>
	/// For each group not yet joined, a flag turns true only when its ForJoin50 distance value is
	/// below 0.6 and the H object's collider has the expected name. Its x must also equal the M
	/// position's x for the D flags, or its y for the R flags. With DaD at 0.4, collider "c" and
	/// equal x values, FaD is true; at exactly 0.6 it is false. The positions are compared as exact
	/// floats, and groups already joined keep their last flag values.
	/// </summary>
	void JoiningFlag()
	{
	if(tac)
	{
		if((ForJoin50.DaD<.6f)&&(ForJoin50.HaD.collider.name=="c"))
		{
			if(ForJoin50.HaD.collider.transform.position.x==ForJoin50.MaD.position.x)
			{
			FaD=true;
			}
			else FaD=false;
		}
		else FaD=false;
		if((ForJoin50.DkD<.6f)&&(ForJoin50.HkD.collider.name=="e2"))
		{
			if(ForJoin50.HkD.collider.transform.position.x==ForJoin50.MkD.position.x)
			{
			FkD=true;
			}
			else FkD=false;
		}
		else FkD=false;
	}
	if(tea)
	{
		if((ForJoin50.DeD<.6f)&&(ForJoin50.HeD.collider.name=="a1"))
		{
			if(ForJoin50.HeD.collider.transform.position.x==ForJoin50.MeD.position.x)
			{
			FeD=true;
			}
			else FeD=false;
		}
		else FeD=false;
		if((ForJoin50.DnD<.6f)&&(ForJoin50.HnD.collider.name=="s1"))
		{
		if(ForJoin50.HnD.collider.transform.position.x==ForJoin50.MnD.position.x)
			{
			FnD=true;
			}
			else FnD=false;
		}
		else FnD=false;
	}
	if(top)
	{
		if((ForJoin50.Dt1D<.6f)&&(ForJoin50.Ht1D.collider.name=="o"))
		{
			if((ForJoin50.Ht1D.collider.transform.position.x)==(ForJoin50.Mt1D.position.x))
			{
			Ft1D=true;
			}
			else Ft1D=false;
		}
		else Ft1D=false;
	}
	if(shr)
	{
		if((ForJoin50.DhD<.6f) &&(ForJoin50.HhD.collider.name=="r1"))
		{
		if(ForJoin50.HhD.collider.transform.position.x==ForJoin50.MhD.position.x)
			{
			FhD=true;
			}
			else FhD=false;
		}
		else FhD=false;
		if((ForJoin50.Dr1D<.6f)&&(ForJoin50.Hr1D.collider.name=="u"))
		{
			if(ForJoin50.Hr1D.collider.transform.position.x==ForJoin50.Mr1D.position.x)
			{
			Fr1D=true;
			}
			else Fr1D=false;
		}
		else Fr1D=false;
	}
	if(bla)
	{
		if((ForJoin50.DaR<.6f)&&(ForJoin50.HaR.collider.name=="z"))
		{
			if(ForJoin50.HaR.collider.transform.position.y==ForJoin50.MaR.position.y)
			{
			FaR=true;
			}
			else FaR=false;
		}
		else FaR=false;
	}
	if(tie)
	{
		if((ForJoin50.DiR<.6f)&&(ForJoin50.HiR.collider.name=="e2"))
		{
			if(ForJoin50.HiR.collider.transform.position.y==ForJoin50.MiR.position.y)
			{
			FiR=true;
			}
			else FiR=false;
		}
		else FiR=false;
	}
	if(shi)
	{
		if((ForJoin50.Dh1R<.6f)&& (ForJoin50.Hh1R.collider.name=="i1"))
		{
		if(ForJoin50.Hh1R.collider.transform.position.y==ForJoin50.Mh1R.position.y)
			{
			Fh1R=true;
			}
			else Fh1R=false;
		}
		else Fh1R=false;
	}
	}
}

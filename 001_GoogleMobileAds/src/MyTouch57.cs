/*
 * Lets one finger drag puzzle pieces or pan the board, then snaps each release to whole numbers,
 * steps blocked pieces back and joins pieces into six groups until the level is solved. Update
 * routes each touch phase to ObjBegan, ObjMove and ObjEnded, which share the drag offset, the
 * start position and the pos history indexed by i and j. Releasing a touch that began on a
 * collider schedules Join six frames later. Join refreshes the link flags through JoiningFlag,
 * merges every group whose links all hold, and runs the win sequence when the last group joins. A
 * 180-frame timer then raises the LevelComplete panel and stops all dragging.
 */
using UnityEngine;
using Parse;

public class MyTouch57 : MonoBehaviour {
	/// <summary>
	/// i and j index pos during a drag and are -1 while the history is empty; count tallies joined
	/// groups, and w1 is the count below which the connect sound plays.
	/// </summary>
	int i=-1,j,w1=6,count;
	/// <summary>
	/// One flag per piece group, true while that group is still unjoined; Join clears each one as
	/// it merges, and once all six are false Update stops handling touches.
	/// </summary>
	public static bool lau,cup,too,bla,bre,tom;
	/// <summary>
	/// Link flags set by JoiningFlag; a group joins only when all of its own links are true at
	/// once. music guards the win sequence so it runs a single time.
	/// </summary>
	bool FaR,FnR,Fr1R,Fu1R,Fa4R,Fe4R,FlD,FkD,Fh2D,Fo1D,FbD,FrD,Ft5D,Fh4D,Fr1D,Fd1D,Fu1D,Fo2D,Fe5D,music,isdown;
	
	/// <summary>
	/// over starts the frame timer after the win; work false blocks dragging once the completion
	/// panel shows.
	/// </summary>
	public static bool over,work;
	/// <summary>
	/// Drag state from ObjBegan: scanPos is the start position, screenPoint its screen depth,
	/// offset the gap from the touch point to the object, and TempPos the last recorded position.
	/// </summary>
	Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	float l; 
	Transform t;
	/// <summary>
	/// Positions a piece passes through during one drag, recorded only while NewRay.flag is false,
	/// so ObjEnded can step back to earlier spots.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// timer counts frames after the win; wait counts frames after a release until Join runs.
	/// </summary>
	int timer,wait;
	Animator light;
	/// <summary>
	/// Set on touch end so that wait starts counting toward the delayed Join.
	/// </summary>
	bool w;
	public AudioClip connect,success;
	public Transform mid;
	
	public static int levelno;
	GameObject back,hcoin,bulb,rajmudra;
	int lno,coin;
	
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null for a missing name, so each of these objects must exist in
		// the scene or the GetComponent calls and later renderer changes throw.
		back=GameObject.Find ("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group begins unjoined and every link unset.
		lau=too=bre=bla=cup=tom=true;	
		FaR=FnR=Fr1R=Fu1R=Fa4R=Fe4R=FlD=FkD=Fh2D=Fo1D=FbD=FrD=Ft5D=Fh4D=Fr1D=Fd1D=Fu1D=Fo2D=Fe5D=false;	
		music=true;
		
		// Index of the loaded scene, sent later with the Flurry event.
		lno = Application.loadedLevel;
		print (lno);
		// The four end-of-level emitters stay off and hidden until Join enables them.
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
	void Update () {
		// Runs once per raise of soldavik_demo.incr_coin, which this block clears. Coins are added
		// only the first time a level is cleared: with LevelCount 4 on loaded level 4, 5 coins are
		// added and LevelCount becomes 5, so replaying level 4 finds 5 <= 4 false and adds
		// nothing.
		if(soldavik_demo.incr_coin){
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// wait climbs one per frame after a release; when it passes 5, on the sixth frame, Join
		// runs and w and wait reset, so Join runs once per release.
		if(w){
			wait++;
		}
		if(wait>5){
			Join();
			wait=0;
			w = false;
		}
		// After the win, timer counts frames; past 180 the LevelComplete animator turns on and
		// work stops further drags.
		if(over)
		timer++;
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
				
		// A second finger, as in a pinch zoom, blocks dragging until every finger is lifted, so a
		// pinch that ends with one finger still down cannot turn into a drag.
		int touchcount=Input.touchCount;
		if(touchcount==0)
		{mov=true;}
		if(touchcount>=2)
		{mov=false;}
		// Once all six groups are joined no touch is handled at all; otherwise a drag needs mov,
		// work and exactly one touch.
		if(!lau && !cup && !too && !bla && !bre && !tom)
		{
		}
		else if(mov && work && touchcount==1)
		{

		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
				{
			Ray ray=Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
			// g is cleared first so a touch that begins on empty space leaves the later phases of
			// that touch with nothing to move.
			g=null;
			if(Physics.Raycast(ray,out hit))
			{				
		g=hit.collider.gameObject;
		// Colliders with these names are never lifted or dragged here; Plane instead drags its
		// parent below.
		if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
				t = g.transform.parent;
				// Resets the position history so each drag starts with an empty record.
				i=-1;
				j=-1;
				print(t.name);
				// Objects under these parents keep their position unchanged, so their children
				// cannot be dragged; any other parent is lifted to z -2 and starts a drag.
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				else
				{
					t.position=new Vector3(t.position.x,t.position.y,-2);
					ObjBegan(t);
				}
			}
		// Touching Plane drags its parent without changing z; ObjMove clamps that parent only if
		// it is named GameObject.
		if(g.name == "Plane")
		{
			t=g.transform.parent;
			ObjBegan(t);
		}
			}
				}
		if (g != null && touch.phase == TouchPhase.Moved) 
				{
		// The Moved, Stationary and Ended branches reuse g and t from Began, so a touch whose
		// Began missed every collider (g null) is skipped here.
		if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
		if(g.name == "Plane")
					ObjMove(t);
				}
		// A finger held still still goes through ObjMove, so the history and link flags stay
		// current while it rests.
		if (g != null && touch.phase == TouchPhase.Stationary) 
				{
		if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
		if(g.name == "Plane")
					ObjMove(t);
				}
		if (g != null && touch.phase == TouchPhase.Ended)
				{
		if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjEnded(t);
					}
			}
		if(g.name == "Plane")
					ObjEnded(t);
			// Any release of a touch that began on a collider schedules Join, whether a piece, the
			// board or a UI child was touched.
			w=true;
				}
		}
	}
	
	/// <summary>
	/// Stores the object's position and its world-space gap from the finger at the object's screen
	/// depth, so ObjMove keeps that gap and the object does not jump under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos=t1.position;
	}
	
	/// <summary>
	/// Places the object at the finger plus the stored offset. The board is clamped by zoom level;
	/// a piece moves freely, records its path and refreshes the link flags.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 mpos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 cpos = Camera.main.ScreenToWorldPoint(mpos) + offset;
		if(t1.name=="GameObject")
		{
			// camera is the Camera on this same object. The board's range widens as
			// orthographicSize shrinks: size 15 allows no pan, size 10.5 allows x within 4 and y
			// within 5 of the origin, so a request of (6, -7) becomes (4, -5). Outside sizes 8 to
			// 15 the board does not move.
			if((camera.orthographicSize>14.4) && (camera.orthographicSize<=15))
			{
				if(cpos.x>0)
				{
					cpos.x = 0;
				}
				if(cpos.x<-0)
				{
					cpos.x = -0;
				}
				if(cpos.y>0)
				{
					cpos.y = 0;
				}
				if(cpos.y<-0)
				{
					cpos.y = -0;
				}
			t1.position=cpos;
			}
		// 14.4 itself falls in this band, since the band above starts just past 14.4.
		if((camera.orthographicSize>=14) && (camera.orthographicSize<=14.4))
		{
			if(cpos.x>1)
			{
				cpos.x = 1;
			}
			if(cpos.x<-1)
			{
				cpos.x = -1;
			}
			if(cpos.y>1)
			{
				cpos.y = 1;
			}
			if(cpos.y<-1)
			{
				cpos.y = -1;
			}
			t1.position=cpos;
		}
		if((camera.orthographicSize>=13) && (camera.orthographicSize<14))
			{
			if(cpos.x>2)
			{
				cpos.x = 2;
			}
			if(cpos.x<-2)
			{
				cpos.x = -2;
			}
			if(cpos.y>2)
			{
				cpos.y = 2;
			}
			if(cpos.y<-2)
			{
				cpos.y = -2;
			}
			t1.position=cpos;
		}
		if((camera.orthographicSize>=12) && (camera.orthographicSize<13))
		{
			
			if(cpos.x>3)
			{
				cpos.x = 3;
			}
			if(cpos.x<-3)
			{
				cpos.x = -3;
			}
			if(cpos.y>3)
			{
				cpos.y = 3;
			}
			if(cpos.y<-3)
			{
				cpos.y = -3;
			}
		t1.position=cpos;
		}
		// From this band down the y limit grows faster than the x limit.
		if((camera.orthographicSize>=11) && (camera.orthographicSize<12))
		{
			if(cpos.x>3)
			{
				cpos.x = 3;
			}
			if(cpos.x<-3)
			{
				cpos.x = -3;
			}
			if(cpos.y>4)
			{
				cpos.y = 4;
			}
			if(cpos.y<-4)
			{
				cpos.y = -4;
			}
			t1.position=cpos;
		}
		if((camera.orthographicSize>=10) && (camera.orthographicSize<11))
		{
			if(cpos.x>4)
			{
				cpos.x = 4;
			}
			if(cpos.x<-4)
			{
				cpos.x = -4;
			}
			if(cpos.y>5)
			{
				cpos.y = 5;
			}
			if(cpos.y<-5)
			{
				cpos.y = -5;
			}
			t1.position=cpos;
		}
		if((camera.orthographicSize>=9) && (camera.orthographicSize<10))
		{
			if(cpos.x>4)
			{
				cpos.x = 4;
			}
			if(cpos.x<-4)
			{
				cpos.x = -4;
			}
			if(cpos.y>6)
			{
				cpos.y = 6;
			}
			if(cpos.y<-6)
			{
				cpos.y = -6;
			}
			t1.position=cpos;
		}
		if((camera.orthographicSize>=8) && (camera.orthographicSize<9))
		{
			if(cpos.x>5)
			{
				cpos.x = 5;
			}
			if(cpos.x<-5)
			{
				cpos.x = -5;
			}
			if(cpos.y>7)
			{
				cpos.y = 7;
			}
			if(cpos.y<-7)
			{
				cpos.y = -7;
			}
			t1.position=cpos;
		}

		}
		else
		{
			t1.position=cpos;
			
			// While NewRay.flag is set the piece still follows the finger but nothing is recorded,
			// so pos[j] stays the last spot reached with the flag clear.
			if(!NewRay.flag)
			{
			// The first call of a drag always records; after that an entry is added only when the
			// position differs from the last one, so a resting finger adds nothing.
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
			j=i;
			}
			
			// Link flags follow the piece during the drag; Join recomputes them before use.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Settles an object after release. The board snaps to whole x and y; a piece snaps to whole x
	/// and y, or returns to a recorded spot if NewRay.flag is set, and then drops to z -1.
	/// Mathf.Round sends halves to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float a=Mathf.Round(t1.position.x);
		float b=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position= new Vector3(a,b,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			if(NewRay.flag)
			{
				// j at -1 means no position was recorded this drag, so TempPos still holds the
				// start position from ObjBegan.
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position= new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
				}
			}
			else
			{
					// With the flag clear, a release at (2.4, -1.6) snaps to (2, -2, -2) here and
					// drops to z -1 below.
					t1.position= new Vector3(a,b,-2.0f);
			}
				
			// Tiles settle at z = -1 after a drag, one step behind the -2 used while dragging.
			// When blocked, the tile steps back one recorded position and, if still blocked, one
			// more. When j reaches -1 it goes back to where the drag began.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					
					t1.position= new Vector3(TempPos.x,TempPos.y,-1.0f);
					NewRay.doray=false;
				}
				else
				{
					// With j at 3 the piece moves to pos[2] and, if the flag is still set, to
					// pos[1]; with j at 0 it goes straight back to scanPos.
					j--;
					t1.position= j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
					
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position= new Vector3(scanPos.x,scanPos.y,-1.0f);
						}
						else
						{
							j--;
							t1.position= j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
						}
					}
					// NewRay.doray is cleared on every piece release, blocked or not.
					NewRay.doray=false;
				}
			}
			else
			{
				// Keeps the snapped x and y; t is the same transform Update passed in as t1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1.0f);
				NewRay.doray=false;
			}
				
			}
	}
	
	/// <summary>
	/// Merges each unjoined group whose links all hold by moving every descendant of the group's
	/// listed pieces under mp, the parent of that group's first M transform, such as
	/// ForJoin57.MaR.parent.
	/// </summary>
	void Join()//whenever end point of two blocks will be joined
	{
		Transform mp=plane;
		// Flags are recomputed here because ObjEnded moves pieces after the last ObjMove, so the
		// flags from the drag can be stale.
		JoiningFlag();
		JoiningFlag();
		
		Transform[] b;
		if(lau && FaR && FnR && Fr1R)
		{
				// Six groups each join once, so count reaches 6 only on the last join; 6 < w1 is
				// false then, so the first five joins play connect and the last plays only
				// success.
				count++; 
				if(count<w1)
				{
				audio.clip=connect; 
				audio.Play();
				}
			mp=ForJoin57.MaR.parent;
			// GetComponentsInChildren returns the whole subtree including its root, which the name
			// test skips along with any node sharing its name. Each node drops its own children
			// before moving, so the subtree ends up as flat children of mp, and the array
			// collected beforehand still reaches every node.
			b=ForJoin57.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.HaR.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					// Only descendants tagged Run are shown on joining.
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.HnR.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}		
				
			b=ForJoin57.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hr1R.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				// Clearing the group flag stops Join and JoiningFlag from handling this group
				// again.
				lau=false;	
		}
		if(cup && Fu1R && Fa4R && Fe4R)
		{
				count++; 
				if(count<w1)
				{
				audio.clip=connect; 
				audio.Play();
				}
			mp=ForJoin57.Mu1R.parent;
			b=ForJoin57.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hu1R.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.Ha4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Ha4R.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}		
				
			b=ForJoin57.He4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.He4R.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				cup=false;	
		}
		if(bla && FlD && FkD && Fh2D)
		{
				count++; 
				if(count<w1)
				{
				audio.clip=connect; 
				audio.Play();
				}
			mp=ForJoin57.MlD.parent;
			b=ForJoin57.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.HlD.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.HkD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.HkD.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}		
				
			b=ForJoin57.Hh2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hh2D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				bla=false;	
		}
		if(too && Fo1D && FbD && FrD && Ft5D && Fh4D)
		{
				count++; 
				if(count<w1)
				{
				audio.clip=connect; 
				audio.Play();
				}
			mp=ForJoin57.Mo1D.parent;
			b=ForJoin57.Ho1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Ho1D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.HbD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.HbD.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					// This piece shows descendants tagged RunU instead of Run.
					if(t2.tag=="RunU")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.HrD.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}		
				
			b=ForJoin57.Ht5D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Ht5D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.Hh4D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hh4D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				too=false;	
		}		
		if(bre && Fr1D && Fd1D && Fu1D)
		{
				count++;
				if(count<w1)
				{ 
				audio.clip=connect; 
				audio.Play();
				}
			mp=ForJoin57.Mr1D.parent;
			b=ForJoin57.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hr1D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.Hd1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hd1D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				
			b=ForJoin57.Hu1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Hu1D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				bre=false;	
		}		
	if(tom && Fo2D && Fe5D)
		{
				count++; 
				if(count<w1)
				{
				audio.clip=connect; 
				audio.Play();
				}
			mp=ForJoin57.Mo2D.parent;
			b=ForJoin57.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.Ho2D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					if(t2.tag=="Run")
					{
						t2.renderer.enabled = true;
					}
				}
			}
			
			b=ForJoin57.He5D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in b)
			{ 
				if(t2.name!=ForJoin57.He5D.transform.name)
				{
					t2.DetachChildren();
					t2.parent = mp;
					// This piece shows descendants tagged RunL instead of Run.
					if(t2.tag=="RunL")
					{
						t2.renderer.enabled = true;
					}
				}
			}
				tom=false;	
		}	
		// The win sequence runs once, guarded by music. Group flags clear only in Join, so mp here
		// is the parent used by the last group merged in this same call.
		if(!lau && !cup && !too && !bla && !bre && !tom && music)
		{
			// Pinch zoom, the back, hcoin, bulb and rajmudra objects and the BackClick script are
			// switched off so nothing else reacts during the win.
			pinch=this.GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick> ().enabled = false;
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
			// Everything under mp is flattened under mid, which is then centred on x and y, with
			// the zoom set to 12 and the board moved to the origin.
			Transform[] par=mp.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t2 in par)
			{ 
				if(t2.name!=mid.name)
				{
						t2.DetachChildren();
					t2.parent = mid;
				}
			}
			mid.position= new Vector3(0.0f,0.0f,mid.position.z);
			
			camera.orthographicSize= 12;
			plane.position= new Vector3(0.0f,0.0f,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update to the LevelComplete panel.
			over=true;
			levelno = Application.loadedLevel + 1;
			// dowork is set only when this level had not been cleared before, by the same
			// LevelCount test Update uses for coins.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
								soldavik_demo.dowork = true;
						}
			FlurryManager.logEvent("Level " + lno);
			// The coin and hint totals are read into locals before the query; the continuation
			// writes them to the first UserDataTable row whose user_name matches the current Parse
			// user and saves it asynchronously.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject myData = t.Result;
				myData["total_coin_count"] = totalCoins;
				myData["total_hint_used_count"] = totalHints;
				myData.SaveAsync();
				return;
			});
		}
	}
	
	/// <summary>
	/// Sets each link flag of every unjoined group. A flag is true only when ForJoin57's distance
	/// for that link is under 0.6, the hit collider has the one expected name, and its position
	/// equals the target exactly, on x for the D links or on y for the R links. For example, DlD
	/// 0.4 with a collider named a2 at x 3 and MlD at x 3 sets FlD; at x 2.5 it stays false.
	/// </summary>
	void JoiningFlag()//checks whether to join the blocks or not
	{
		if(bla)
		{
			if(ForJoin57.DlD<0.6f && ForJoin57.HlD.collider.name=="a2")
			{	
				// Floats are compared exactly, so an x of 2.9999 fails against 3; ObjEnded's
				// rounding puts released pieces on whole numbers.
				if(ForJoin57.HlD.collider.transform.position.x==ForJoin57.MlD.position.x)
				{
					FlD=true;
				}
				else
					FlD=false;
			}
			else
				FlD=false;

			if(ForJoin57.DkD<0.6f && ForJoin57.HkD.collider.name=="w")
			{	
				if(ForJoin57.HkD.collider.transform.position.x==ForJoin57.MkD.position.x)
				{
					FkD=true;
				}
				else
					FkD=false;
			}
			else
				FkD=false;
	
			if(ForJoin57.Dh2D<0.6f && ForJoin57.Hh2D.collider.name=="i")
			{	
				if(ForJoin57.Hh2D.collider.transform.position.x==ForJoin57.Mh2D.position.x)
				{
					Fh2D=true;
				}
				else
					Fh2D=false;
			}
			else
				Fh2D=false;
		}
		
		if(too)
		{
			if(ForJoin57.Do1D<0.6f && ForJoin57.Ho1D.collider.name=="t1")
			{	
				if(ForJoin57.Ho1D.collider.transform.position.x==ForJoin57.Mo1D.position.x)
				{
					Fo1D=true;
				}
				else
					Fo1D=false;
			}
			else
				Fo1D=false;
			
			if(ForJoin57.DbD<0.6f && ForJoin57.HbD.collider.name=="r")
			{	
				if(ForJoin57.HbD.collider.transform.position.x==ForJoin57.MbD.position.x)
				{
					FbD=true;
				}
				else
					FbD=false;
			}
			else
				FbD=false;
	
			if(ForJoin57.DrD<0.6f && ForJoin57.HrD.collider.name=="u3")
			{	
				if(ForJoin57.HrD.collider.transform.position.x==ForJoin57.MrD.position.x)
				{
					FrD=true;
				}
				else
					FrD=false;
			}
			else
				FrD=false;
	
			if(ForJoin57.Dt5D<0.6f && ForJoin57.Ht5D.collider.name=="o3")
			{	
				if(ForJoin57.Ht5D.collider.transform.position.x==ForJoin57.Mt5D.position.x)
				{
					Ft5D=true;
				}
				else
					Ft5D=false;
			}
			else
				Ft5D=false;
			
			if(ForJoin57.Dh4D<0.6f && ForJoin57.Hh4D.collider.name=="p1")
			{	
				if(ForJoin57.Hh4D.collider.transform.position.x==ForJoin57.Mh4D.position.x)
				{
					Fh4D=true;
				}
				else
					Fh4D=false;
			}
			else
				Fh4D=false;
		}
		
		if(bre)
		{
			if(ForJoin57.Dr1D<0.6f && ForJoin57.Hr1D.collider.name=="e2")
			{	
				if(ForJoin57.Hr1D.collider.transform.position.x==ForJoin57.Mr1D.position.x)
				{
					Fr1D=true;
				}
				else
					Fr1D=false;
			}
			else
				{
					Fr1D=false;
				}
				
	
			if(ForJoin57.Dd1D<0.6f && ForJoin57.Hd1D.collider.name=="b3")
			{	
				if(ForJoin57.Hd1D.collider.transform.position.x==ForJoin57.Md1D.position.x)
				{
					Fd1D=true;
				}
				else
					Fd1D=false;
			}
			else
				Fd1D=false;
	
			if(ForJoin57.Du1D<0.6f && ForJoin57.Hu1D.collider.name=="t4")
			{	
				if(ForJoin57.Hu1D.collider.transform.position.x==ForJoin57.Mu1D.position.x)
				{
					Fu1D=true;
				}
				else
					Fu1D=false;
			}
			else
				Fu1D=false;
		}
	
		if(tom)
		{
			if(ForJoin57.Do2D<0.6f && ForJoin57.Ho2D.collider.name=="m")
			{	
				if(ForJoin57.Ho2D.collider.transform.position.x==ForJoin57.Mo2D.position.x)
				{
					Fo2D=true;
				}
				else
					Fo2D=false;
			}
			else
				Fo2D=false;
	
			if(ForJoin57.De5D<0.6f && ForJoin57.He5D.collider.name=="r3")
			{	
				if(ForJoin57.He5D.collider.transform.position.x==ForJoin57.Me5D.position.x)
				{
					Fe5D=true;
				}
				else
					Fe5D=false;
			}
			else
				Fe5D=false;
		}
		
		if(lau)
		{
			// The R links compare y rather than x.
			if(ForJoin57.DaR<0.6f && ForJoin57.HaR.collider.name=="u")
			{	
				if(ForJoin57.HaR.collider.transform.position.y==ForJoin57.MaR.position.y)
				{
					FaR=true;
				}
				else
					FaR=false;
			}
			else
				FaR=false;
	
			if(ForJoin57.DnR<0.6f && ForJoin57.HnR.collider.name=="h1")
			{	
				if(ForJoin57.HnR.collider.transform.position.y==ForJoin57.MnR.position.y)
				{
					FnR=true;
				}
				else
					FnR=false;
			}
			else
				FnR=false;
	
			if(ForJoin57.Dr1R<0.6f && ForJoin57.Hr1R.collider.name=="d")
			{	
				if(ForJoin57.Hr1R.collider.transform.position.y==ForJoin57.Mr1R.position.y)
				{
					Fr1R=true;
				}
				else
					Fr1R=false;
			}
			else
				Fr1R=false;
		}
		
		if(cup)
		{
			if(ForJoin57.Du1R<0.6f && ForJoin57.Hu1R.collider.name=="p")
			{	
				if(ForJoin57.Hu1R.collider.transform.position.y==ForJoin57.Mu1R.position.y)
				{
					Fu1R=true;
				}
				else
					Fu1R=false;
			}
			else
				Fu1R=false;
	
			if(ForJoin57.Da4R<0.6f && ForJoin57.Ha4R.collider.name=="u2")
			{	
				if(ForJoin57.Ha4R.collider.transform.position.y==ForJoin57.Ma4R.position.y)
				{
					Fa4R=true;
				}
				else
					Fa4R=false;
			}
			else
				Fa4R=false;
	
			// Two links expect a collider named r3: He4R here and He5D in the tom group.
			if(ForJoin57.De4R<0.6f && ForJoin57.He4R.collider.name=="r3")
			{	
				if(ForJoin57.He4R.collider.transform.position.y==ForJoin57.Me4R.position.y)
				{
					Fe4R=true;
				}
				else
					Fe4R=false;
			}
			else
				Fe4R=false;
		}
	}
}

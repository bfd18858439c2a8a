/*
 * Runs a single-touch drag puzzle. Each frame Update reads one touch, raycasts to find the touched
 * object, and moves that object's parent through ObjBegan, ObjMove and ObjEnded; touching "Plane"
 * pans the board instead. While a piece is dragged, its positions are recorded in pos, so ObjEnded
 * can step it back when NewRay.flag is set. A finished touch starts a short frame countdown, after
 * which Join calls JoiningFlag to set the link flags from the statics in ForJoin174, then
 * reparents every completed group. Once all five groups are joined, Join plays the finish effects,
 * starts the level-complete timer and pushes the coin and hint totals to Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch174 : MonoBehaviour {
	
	/// <summary>
	/// i is the index of the last entry written to pos, and -1 means nothing has been recorded this
	/// drag. w1 caps the connect sound: count is raised before the check, so only the first four
	/// joins play it when w1 is 5.
	/// </summary>
	int i= -1,w1=5;
	/// <summary>
	/// Holds the distinct positions a piece passed through during the current drag while
	/// NewRay.flag was clear. i resets on each new touch, so the entries start again from index 0.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Group flags stay true until Join merges that group. They are static, so Start resets them,
	/// because statics outlive a scene load.
	/// </summary>
	public static bool vert,gri,tim,mer,pol;
	/// <summary>
	/// Link flags are recomputed by JoiningFlag. A group joins only when every one of its links is
	/// true at the same time.
	/// </summary>
	bool FeR,FiR,FaR,Fr2R,Fi2R,Fe2R,Fo1R,Fr1D,Fi1D,FoD;
	/// <summary>
	/// j is the index in pos that ObjEnded falls back to. It follows i while recording and counts
	/// down when ObjEnded steps a piece back.
	/// </summary>
	int j=0;
	/// <summary>
	/// Guards the finish block in Join so it runs only once per level.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// scanPos and TempPos are the drag's start position and its last recorded position. offset and
	/// screenPoint keep the grab point and the depth between touch frames.
	/// </summary>
	Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over makes Update count timer. work is cleared once the timer passes 180, which blocks all
	/// further dragging.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far, used for the sound cap. wait counts frames
	/// between the end of a touch and the call to Join.
	/// </summary>
	int count,wait;
	bool w;
	public AudioClip connect, success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno,coin;
	/// <summary>
	/// Finds scene objects by name, and calling GetComponent on a name that isn't found throws. The
	/// end-of-level emitters and the light start hidden or off until Join turns them on.
	/// </summary>
	void Start () {
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		vert=gri=tim=mer=pol=true;	
		FeR=FiR=FaR=Fr2R=Fi2R=Fe2R=Fo1R=Fr1D=Fi1D=FoD=false;
		music= true;
		lno = Application.loadedLevel;
		print (lno);
		p.enabled=false;	p.renderer.enabled=false;
		p1.enabled=false;	p1.renderer.enabled=false;
		p2.enabled=false;	p2.renderer.enabled=false;
		p3.enabled=false;	p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	// Update is called once per frame
	void Update () {
		// Pays the reward only if the saved LevelCount is at most the current level index. For
		// example, finishing level 3 with LevelCount 3 adds 5 coins and stores LevelCount 4, so
		// replaying level 3 pays nothing. incr_coin is cleared in either case.
		if (soldavik_demo.incr_coin == true)
		{
			levelno=Application.loadedLevel+1;
			coin =  PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin = false;
			
		}
		if(w) //for countinuous connection sound
			wait++;	
		// Join runs on the sixth frame after w is set, because wait is raised before this test.
		// wait and w are then reset.
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		if(over)	//for next level show timer
			timer++;
		// Past 180 frames the level-complete animator is switched on and work is cleared. timer is
		// never reset, so this block runs again on every later frame.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int tc = Input.touchCount;
		// Once two or more fingers are seen, dragging stays blocked until every finger lifts and
		// touchCount returns to 0.
		if(tc==0)
			mov=true;
		
		if(tc>=2)
			mov=false;
		
		// Touch handling stops once all five groups are joined.
		if(vert || gri || tim || mer || pol)
		{
			if(mov && work)	//for multiple touch remove
			{
				if(tc == 1)	//if tuouch count 1
				{
					Touch _t = Input.GetTouch(0);	
					if(_t.phase == TouchPhase.Began){
						RaycastHit h;
						Ray camray=Camera.main.ScreenPointToRay(_t.position);
						// g is cleared at each new touch, so the Moved, Stationary and Ended
						// branches ignore a touch whose ray hit nothing.
						g=null;
						if(Physics.Raycast(camray,out h))
						{
							g=h.collider.gameObject;	//detect object
							// These colliders are board edges and buttons and are not dragged.
							// "Plane" also appears here but is handled by the pan branch below.
							if(g.name=="Plane" || g.name=="L" || g.name=="B" || g.name == "U" || g.name=="R" || g.name=="levels" || g.name =="next" || g.name =="replay" || g.name == "play") //not move
							{	}
							else
							{
								// The parent is what moves, so a piece made of several colliders
								// drags as one unit. Parents with the names in the next test are
								// left where they are.
								t=g.transform.parent;	//get parent from object
								i=j=-1;
								print(t.name);
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")//not move
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									// z -2 lifts the dragged piece in front of the others.
									// ObjEnded later sets it to -1.
									t.position=new Vector3(t.position.x,t.position.y,-2f);	//move selected object
									ObjBegan(t);
								}
							}
							// Panning moves the Plane's parent. ObjMove clamps it only when that
							// parent is named "GameObject".
							if(g.name=="Plane")		//for handdrag
							{
								t=g.transform.parent;
								ObjBegan(t);
							}
						}
					}
					if(g != null && _t.phase == TouchPhase.Moved)
					{
						{
							if(g.name=="Plane" || g.name=="L" || g.name=="B" || g.name == "U" || g.name=="R" || g.name=="levels" || g.name =="next" || g.name =="replay" || g.name == "play")
							{	}
							else
							{
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2f);
									ObjMove(t);
								}
							}
							if(g.name=="Plane")		//hand drag
							{
								ObjMove(t);
							}
							
						}
					}
					// Stationary also calls ObjMove so the piece stays under the finger. No entry
					// is recorded, because the position has not changed.
					if(g != null && _t.phase == TouchPhase.Stationary)
					{
						if(g.name=="Plane" || g.name=="L" || g.name=="B" || g.name == "U" || g.name=="R" || g.name=="levels" || g.name =="next" || g.name =="replay" || g.name == "play")
						{	}
						else
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
						}
						if(g.name =="Plane")	//hand drag
						{
							ObjMove(t);
						}
					}
					if(g != null && _t.phase == TouchPhase.Ended)
					{
						
						if(g.name=="Plane" || g.name=="L" || g.name=="B" || g.name == "U" || g.name=="R" || g.name=="levels" || g.name =="next" || g.name =="replay" || g.name == "play")
						{	}
						else
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name== "loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjEnded(t);	
							}
						}
						if(g.name =="Plane")	//hand drag
						{
							ObjEnded(t);
						}
						// Any finished touch that hit something schedules Join, including touches
						// on pieces that have not moved.
						w=true;
					}
				}
			}
		}
	}
	/// <summary>
	/// Stores the vector from the touch's world point to the object at the object's screen depth.
	/// Adding it back in ObjMove keeps the grab point under the finger instead of snapping the
	/// piece's centre to it.
	/// </summary>
	void ObjBegan(Transform t1){
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
	}
	void ObjMove(Transform t1){
		Vector3 v3=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3	pos=Camera.main.ScreenToWorldPoint(v3)+offset;
		// Pan limits depend on zoom: the smaller the orthographic size, the wider the pan. For
		// example, size 12.5 clamps to ±3 on both axes, while size 15 pins the board at 0. Sizes
		// above 15 or below 8 match no band, so the board does not move.
		if(t1.name=="GameObject"){	//hand drag with boundry
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15f){
				if(pos.x>0)
					pos.x=0;
				if(pos.x<-0)
					pos.x=-0;
				if(pos.y>0)
					pos.y=0;
				if(pos.y<-0)
					pos.y=-0;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4){
				if(pos.x>1)
					pos.x=1;
				if(pos.x<-1)
					pos.x=-1;
				if(pos.y>1)
					pos.y=1;
				if(pos.y<-1)
					pos.y=-1;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
			{
				if(pos.x>2)
					pos.x=2;
				if(pos.x<-2)
					pos.x=-2;
				if(pos.y>2)
					pos.y=2;
				if(pos.y<-2)
					pos.y=-2;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=12f && camera.orthographicSize<13f)
			{
				if(pos.x>3)
					pos.x=3;
				if(pos.x<-3)
					pos.x=-3;
				if(pos.y>3)
					pos.y=3;
				if(pos.y<-3)
					pos.y=-3;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=11f && camera.orthographicSize<12f)
			{
				if(pos.x>3)
					pos.x=3;
				if(pos.x<-3)
					pos.x=-3;
				if(pos.y>4)
					pos.y=4;
				if(pos.y<-4)
					pos.y=-4;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=10f && camera.orthographicSize<11f)
			{
				if(pos.x>4)
					pos.x=4;
				if(pos.x<-4)
					pos.x=-4;
				if(pos.y>5)
					pos.y=5;
				if(pos.y<-5)
					pos.y=-5;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=9f && camera.orthographicSize<10f)
			{
				if(pos.x>4)
					pos.x=4;
				if(pos.x<-4)
					pos.x=-4;
				if(pos.y>6)
					pos.y=6;
				if(pos.y<-6)
					pos.y=-6;
				t1.position=pos;
			}
			
			if(camera.orthographicSize>=8f && camera.orthographicSize<9f)
			{
				if(pos.x>5)
					pos.x=5;
				if(pos.x<-5)
					pos.x=-5;
				if(pos.y>7)
					pos.y=7;
				if(pos.y<-7)
					pos.y=-7;
				t1.position=pos;
			}
		}
		else{
			// A position is recorded only while NewRay.flag is clear and it differs from the last
			// one, so pos holds the path up to the moment the flag was raised.
			t1.position=pos;
			if(!NewRay.flag){
				if(i==-1)
				{
					i++;
					TempPos=t1.position;
					this.pos[i]=TempPos;
				}
				else if(t1.position!=TempPos)
				{
					i++;
					TempPos=t1.position;
					this.pos[i]=TempPos;
				}
				j=i;
			}
			// Refreshes the link flags on every move, so Join sees where the pieces currently are.
			JoiningFlag();
		}
	}
	void ObjEnded(Transform t1){
		// Rounding snaps to whole units. For example, (2.6, -0.4) becomes (3, 0).
		float tx = Mathf.Round(t1.position.x);
		float ty = Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject"){
			t1.position=new Vector3(tx,ty,t1.position.z);
		}
		if(t1.name!="GameObject"){		
			// If the flag is set on release, the piece goes to the last position recorded before
			// the flag, rounded. With j at -1 nothing was recorded, so it returns to TempPos.
			if(NewRay.flag){
				if(j==-1){
					t1.position=TempPos;
				}
				else{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else{
				t1.position=new Vector3(tx,ty,-2);
			}
			if(NewRay.flag){
				if(j==-1){
					// z -1 marks a piece as set down. Clearing doray follows every release of a
					// piece.
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);	//for object locked			
					NewRay.doray = false;
				}
				else{
					// The piece steps back one recorded position, and a second one if the flag is
					// still set, before it is set down at z -1. When j reaches -1 it goes back to
					// where the drag began.
					j=j-1;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);		//for object locked					
					if(NewRay.flag){
						if(j==-1){
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);		//for object locked							
						}
						else{
							j=j-1;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);		//for object locked	
						}
					}
					NewRay.doray = false;
				}
			}
			else{
				// With no flag, the snapped x and y from the rounding above are kept and only z
				// changes.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);		//for object locked			
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Each group still pending with all its links true is merged once: count is raised, the
	/// connect sound may play, every descendant of each of its H pieces is moved under the parent
	/// of its M piece, and the group flag is cleared. t is left pointing at the last merged parent,
	/// or plane if none merged in this call.
	/// </summary>
	void Join(){
		Transform t=plane;
		JoiningFlag();
		JoiningFlag();
		if(vert && FeR && FiR && FaR){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t=ForJoin174.MeR.parent;	Transform[] t2;
			// GetComponentsInChildren includes the root itself, so the name test skips it.
			// DetachChildren runs before reparenting, so each transform moves on its own and the
			// hierarchy becomes flat under t.
			t2=ForJoin174.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.HeR.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run")
						t11.renderer.enabled=true;
				}
			}
			t2=ForJoin174.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.HiR.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run"){	t11.renderer.enabled=true;	}
				}
			}
			t2=ForJoin174.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.HaR.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run"){	t11.renderer.enabled=true;	}
				}
			}
			vert=false;
		}
		if(gri && Fr2R){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t=ForJoin174.Mr2R.parent;	Transform[] t2;
			t2=ForJoin174.Hr2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.Hr2R.transform.name){
					t11.DetachChildren();	t11.parent=t;
					// This group reveals children tagged "RunR", and pol uses "RunD", while the
					// other groups use "Run".
					if(t11.tag=="RunR")
						t11.renderer.enabled=true;
				}
			}
			gri=false;
		}
		if(tim && Fi2R && Fe2R && Fo1R){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t=ForJoin174.Mi2R.parent;	Transform[] t2;
			t2=ForJoin174.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.Hi2R.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run")
						t11.renderer.enabled=true;
				}
			}
			t2=ForJoin174.He2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.He2R.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run"){	t11.renderer.enabled=true;	}
				}
			}
			t2=ForJoin174.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.Ho1R.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run"){	t11.renderer.enabled=true;	}
				}
			}
			tim=false;
		}
		if(mer && Fr1D && Fi1D){
			count++;
			if(count<w1){
				audio.clip=connect;audio.Play();
			}
			t=ForJoin174.Mr1D.parent;	Transform[] t2;
			t2=ForJoin174.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.Hr1D.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run")
						t11.renderer.enabled=true;
				}
			}
			t2=ForJoin174.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.Hi1D.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="Run"){	t11.renderer.enabled=true;	}
				}
			}
			mer=false;
		}
		if(pol && FoD){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t=ForJoin174.MoD.parent;	Transform[] t2;
			t2=ForJoin174.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t11 in t2){
				if(t11.name!=ForJoin174.HoD.transform.name){
					t11.DetachChildren();	t11.parent=t;
					if(t11.tag=="RunD")
						t11.renderer.enabled=true;
				}
			}
			pol=false;
		}
		// Runs the finish sequence the first time all five flags are false. PinchZoom is disabled
		// first, so it does not undo the zoom reset below.
		if(vert==false && gri==false && tim==false && mer==false && pol == false)
		{
			if(music)
			{
				pinch=GetComponent<PinchZoom>();
				pinch.enabled=false;
				music=false;
				back.renderer.enabled = false;
				back.collider.enabled = false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				GetComponent<BackClick>().enabled=false;
				audio.clip=success;
				audio.Play();
				p.enabled=true;	p.renderer.enabled=true;
				p1.enabled=true;	p1.renderer.enabled=true;
				p2.enabled=true;	p2.renderer.enabled=true;
				p3.enabled=true;	p3.renderer.enabled=true;
				// Gathers everything under t into mid, then centres mid and the plane at zoom 12,
				// so the finished picture is shown whole.
				Transform[] children=t.GetComponentsInChildren<Transform>();
				foreach(Transform child in children){
					if(child.name!=mid.name)
					{
						child.DetachChildren();
						child.parent=mid;
					}
				}
				mid.position=new Vector3(0,0,mid.position.z);
				camera.orthographicSize=12;
				plane.position=new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				over=true;
				levelno=Application.loadedLevel+1;
				// The coin reward is not given here. soldavik_demo.dowork is set, and the payout
				// happens later in Update when soldavik_demo.incr_coin is set.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				FlurryManager.logEvent("Level "+lno);
				
				// The online totals are read from PlayerPrefs when the level ends, not when the
				// callback runs. FirstAsync is given a continuation that reads t1.Result, which
				// throws if the query failed.
				var userQuery = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				userQuery.FirstAsync ().ContinueWith(t1 => 
				                                     {
					ParseObject user = t1.Result;
					user["total_coin_count"]= totalCoins;
					user["total_hint_used_count"]=totalHints;
					user.SaveAsync(); // the async version
				
				});	

				
			}
		}
	}
	/// <summary>
	/// A link counts when its ForJoin174 distance is below 0.6, the hit collider has the expected
	/// name, and the piece lines up exactly with its M partner. The mer and pol groups compare x,
	/// and the others compare y. This exact float comparison relies on ObjEnded rounding positions
	/// to whole numbers, and any failed test clears the flag again.
	/// </summary>
	void JoiningFlag()
	{
		if(mer)
		{
			if(ForJoin174.Dr1D < 0.6 && ForJoin174.Hr1D.collider.name=="i1"){	if(ForJoin174.Hr1D.collider.transform.position.x==ForJoin174.Mr1D.position.x)	Fr1D=true;	else   Fr1D=false;	}	else   Fr1D=false;
			if(ForJoin174.Di1D < 0.6 && ForJoin174.Hi1D.collider.name=="d1"){	if(ForJoin174.Hi1D.collider.transform.position.x==ForJoin174.Mi1D.position.x)	Fi1D=true;  else	Fi1D=false;	}else   Fi1D=false;
		}
		if(pol){if(ForJoin174.DoD < 0.6 && ForJoin174.HoD.collider.name=="l"){if(ForJoin174.HoD.collider.transform.position.x==ForJoin174.MoD.position.x)FoD=true;else FoD=false;}else FoD=false;}
		if(vert){	//same as above for all joinings
			if(ForJoin174.DeR < 0.6 && ForJoin174.HeR.collider.name=="r"){if(ForJoin174.HeR.collider.transform.position.y==ForJoin174.MeR.position.y)FeR=true;else FeR=false;}else FeR=false;
			if(ForJoin174.DiR < 0.6 && ForJoin174.HiR.collider.name=="c"){if(ForJoin174.HiR.collider.transform.position.y==ForJoin174.MiR.position.y)FiR=true;else FiR=false;}else FiR=false;
			if(ForJoin174.DaR < 0.6 && ForJoin174.HaR.collider.name=="l"){if(ForJoin174.HaR.collider.transform.position.y==ForJoin174.MaR.position.y)FaR=true;else FaR=false;}else FaR=false;
		}
		if(gri){if(ForJoin174.Dr2R < 0.6 && ForJoin174.Hr2R.collider.name=="i1"){if(ForJoin174.Hr2R.collider.transform.position.y==ForJoin174.Mr2R.position.y)Fr2R=true;else Fr2R=false;}else Fr2R=false;}
		if(tim){
			if(ForJoin174.Di2R < 0.6 && ForJoin174.Hi2R.collider.name=="m1"){if(ForJoin174.Hi2R.collider.transform.position.y==ForJoin174.Mi2R.position.y)Fi2R=true;else Fi2R=false;}else Fi2R=false;
			if(ForJoin174.De2R < 0.6 && ForJoin174.He2R.collider.name=="z"){if(ForJoin174.He2R.collider.transform.position.y==ForJoin174.Me2R.position.y)Fe2R=true;else Fe2R=false;}else Fe2R=false;
			if(ForJoin174.Do1R < 0.6 && ForJoin174.Ho1R.collider.name=="n1"){if(ForJoin174.Ho1R.collider.transform.position.y==ForJoin174.Mo1R.position.y)Fo1R=true;else Fo1R=false;}else Fo1R=false;
		}
	}
}

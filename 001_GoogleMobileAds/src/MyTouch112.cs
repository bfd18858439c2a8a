/*
 * Runs the touch input for a drag-and-join puzzle level, checks each frame whether pieces have
 * been dropped into place, and finishes the level when every group is joined. A touch that begins
 * on a piece drags that piece's parent. A touch on the board pans it within limits set by the
 * camera zoom. On release the dragged object snaps to whole-number coordinates, or steps back
 * along its recorded path when NewRay.flag is set. A few frames after any release, Join reads the
 * flags that JoiningFlag derives from ForJoin112's static values and reparents every group that
 * has lined up. When all six static group flags are false, Join hides the UI, plays the success
 * effects, stores progress and pushes the coin and hint totals to Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch112 : MonoBehaviour
{
	/// <summary>
	/// Each flag stays true while its group is still unjoined, and Join clears it once. Update only
	/// handles touches while at least one is true. Static fields keep their values across scene
	/// loads in Unity, so Start sets them all back to true.
	/// </summary>
	public static bool fev,dia,leu,pne,chi,can;
	/// <summary>
	/// Per-piece readiness flags written by JoiningFlag and read by Join. FeR belongs to fev; FaR
	/// and FtR to dia; FuR, Fd1R and Fr2R to leu; FnD, FmD and Fn1D to pne; FhD, Fc1D and Fn2D to
	/// chi; Fa2D and FsD to can.
	/// </summary>
	bool FeR,FaR,FtR,FuR,Fd1R,Fr2R,FnD,FmD,Fn1D,FhD,Fc1D,Fn2D,Fa2D,FsD;
	/// <summary>
	/// i is the index of the last position written to pos, and -1 means none yet. j is the cursor
	/// ObjEnded walks backwards. Both are reset to -1 whenever a touch begins on a piece.
	/// </summary>
	int i=-1,j;
	/// <summary>
	/// Guards the completion block in Join so it runs only once.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// Position of the dragged transform when the touch began. ObjEnded falls back to it when the
	/// backward walk runs out of recorded positions.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the object and the finger, added back in ObjMove so the object keeps
	/// its grip point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q,Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared as soon as two or more fingers are down and set again only when no finger is down.
	/// Lifting one finger of a pinch therefore does not turn into a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the completion countdown in Update, and work false blocks all touch handling.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far. It is incremented before it is compared with w1 (6), so
	/// joins 1 to 5 play the connect clip and the sixth plays none, leaving the success clip alone.
	/// </summary>
	int count,wait;
	/// <summary>
	/// Set when a touch ends; Update then counts frames in wait before calling Join.
	/// </summary>
	bool w;
	public AudioClip connect,success;
	
	GameObject back,hcoin,bulb,rajmudra;

	int w1=6;
	/// <summary>
	/// Positions recorded during the current drag, indexed by i, holding at most 5000 entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	int lno;
	int coin;
	
	void Start ()
	{
		// Every name looked up here must exist in the loaded scene, because each result is used
		// without a null check.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Must run before any touch so that Update's any-group check passes and Join sees every
		// group as pending.
		can=chi=pne=leu=dia=fev=true;
		FeR=FaR=FtR=FuR=Fd1R=Fr2R=FnD=FmD=Fn1D=FhD=Fc1D=Fn2D=Fa2D=FsD=false;
		
		music=true;
		// The level index feeds only the analytics event name in Join.
		lno=Application.loadedLevel;
		print(lno);
		// All four emitters stay hidden and off until Join reaches completion.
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
	
	void Update ()
	{
		// Awards coins once when another script raises soldavik_demo.incr_coin. Coins are added
		// only if this is the newest unlocked level. Example: loaded level 3 with LevelCount 3
		// gives +5 coins and LevelCount 4, while a replay with LevelCount 4 gives nothing. The
		// flag is cleared either way.
		if (soldavik_demo.incr_coin)
		{
			levelno= Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
					coin = coin+5;
					PlayerPrefs.SetInt("LevelCount",levelno);
					PlayerPrefs.SetInt("coins",coin);
					PlayerPrefs.Save();
					
					level_select.go = true;
				
			}
			
			soldavik_demo.incr_coin = false;
		}
		
		
		// The release sets w at the end of frame N. wait then reaches 1 in frame N+1 and first
		// exceeds 5 in frame N+6, so Join runs six Update calls after the release.
		if(w)
		{
			wait++;
		}
		
		if(wait>5)
		{
			  Join();
			  wait=0;
			  w=false;
		}
		
		if(over)
		{
			timer++;
		}
		
		// After 180 Update calls with over set, input stops, the LevelComplete animator turns on
		// and onhit.isadd is raised. timer is not reset here, so this block repeats on later
		// frames.
		if(timer>180) 
		{
			over=false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		int touchcount=Input.touchCount;
		
		
		// Whether a drag may start is decided by finger count before any phase is handled.
		if(touchcount==0) mov=true;
		if(touchcount>=2) mov=false;
		
		if(fev || dia || leu || pne || chi || can)
		{
			if (mov && work && touchcount==1)
			{
				Touch touch = Input.GetTouch(0);
				// g is cleared first, so if the ray hits nothing the Moved, Stationary and Ended
				// branches all skip this touch.
				if(touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g=null;
					if(Physics.Raycast(ray,out hit))
					{
						g=hit.collider.gameObject;
						// Hits on these named colliders start no piece drag, and "Plane" is
						// handled separately below.
						if(g.name!="Plane" && g.name!="L"&& g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
						{
							// The parent of the hit collider is what gets dragged, not the
							// collider's own object.
							t=g.transform.parent;
							i=j=-1;
							print (t.name);
							// Parents with these names are reassigned their own position and are
							// never passed to ObjBegan, so they do not move.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"
								|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading" )
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								// z = -2 lifts the piece in front while dragging, and ObjEnded
								// lowers it to -1 on release.
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								
								ObjBegan(t);
							}
						}
						// The board's parent is dragged without changing its z.
						if(g.name=="Plane"){
							 t=g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L"&& g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"
							|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading" )
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2f);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}

				// A stationary finger still calls ObjMove, so recording and JoiningFlag keep
				// running while the finger rests.
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					if(g.name!="Plane" && g.name!="L"&& g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"
							|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading" )
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2f);
							ObjMove(t);
						} 
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}

				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name!="Plane" && g.name!="L"&& g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
					{
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"
							|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading" )
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2f);
							ObjEnded(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjEnded(t);
					}
					
					// Set for every ended touch that hit something, including UI parents, so Join
					// also runs after a tap.
					w=true;
				}
			}
		}
	}

	/// <summary>
	/// Example: a piece at (3, 2) touched where the finger maps to (2.5, 2.2) stores offset (0.5,
	/// -0.2), and that offset is added on every later move.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// Converting at the object's own screen depth keeps the finger point on the same plane as
		// the object.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;

		// Only the transform named "GameObject" is panned, and its range depends on the
		// orthographic size of this object's camera. A smaller size allows a wider range: size
		// 12.5 clamps both axes to ±3, and size 10.5 clamps x to ±4 and y to ±5. If the size is
		// below 8 or above 15, no band matches and the board does not move.
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{ 
				if(curPosition.x>0) curPosition.x=0;
				if(curPosition.x<-0) curPosition.x=-0;
				if(curPosition.y>0) curPosition.y=0;
				if(curPosition.y<-0) curPosition.y=-0;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{ 
				if(curPosition.x>1) curPosition.x=1;
				if(curPosition.x<-1) curPosition.x=-1;
				if(curPosition.y>1) curPosition.y=1;
				if(curPosition.y<-1) curPosition.y=-1;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{ 
				if(curPosition.x>2) curPosition.x=2;
				if(curPosition.x<-2) curPosition.x=-2;
				if(curPosition.y>2) curPosition.y=2;
				if(curPosition.y<-2) curPosition.y=-2;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{ 
				if(curPosition.x>3) curPosition.x=3;
				if(curPosition.x<-3) curPosition.x=-3;
				if(curPosition.y>3) curPosition.y=3;
				if(curPosition.y<-3) curPosition.y=-3;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{ 
				if(curPosition.x>3) curPosition.x=3;
				if(curPosition.x<-3) curPosition.x=-3;
				if(curPosition.y>4) curPosition.y=4;
				if(curPosition.y<-4) curPosition.y=-4;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{ 
				if(curPosition.x>4) curPosition.x=4;
				if(curPosition.x<-4) curPosition.x=-4;
				if(curPosition.y>5) curPosition.y=5;
				if(curPosition.y<-5) curPosition.y=-5;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{ 
				if(curPosition.x>4) curPosition.x=4;
				if(curPosition.x<-4) curPosition.x=-4;
				if(curPosition.y>6) curPosition.y=6;
				if(curPosition.y<-6) curPosition.y=-6;
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{ 
				if(curPosition.x>5) curPosition.x=5;
				if(curPosition.x<-5) curPosition.x=-5;
				if(curPosition.y>7) curPosition.y=7;
				if(curPosition.y<-7) curPosition.y=-7;
				t1.position=curPosition;
			}
		} 
		else
		{
			// Pieces follow the finger without limits.
			t1.position =curPosition;		
		
			// Positions are recorded only while NewRay.flag is false. The first call stores the
			// current position, and later calls append only when the position has changed, so a
			// resting finger adds nothing. j is kept equal to i so ObjEnded starts from the newest
			// entry.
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
					j=i;
			}
			
			// Flags are refreshed on every move so Join sees the latest state.
			JoiningFlag();
		}
	}

	void ObjEnded(Transform t1)
	{
		// Example of the whole-number snap: x 2.4 becomes 2 and y -1.6 becomes -2.
		float sx=Mathf.Round(t1.position.x);
		float sy=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			// The board keeps its z and only snaps x and y.
			t1.position=new Vector3(sx,sy,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the piece first goes to the newest recorded position. If
			// nothing was recorded, it goes back to TempPos, its place at touch start.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else
			{
				t1.position=new Vector3(sx,sy,-2f);
			}

			// With the flag set, the piece steps back one more recorded position, and a second
			// step follows while the flag is still set. Example: with j = 4 it ends at pos[2],
			// rounded. With j = 0 the first step leaves j at -1, and the piece returns to scanPos.
			// Every branch ends at z -1 and clears NewRay.doray.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
						}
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
				// Without the flag, the piece keeps its snapped x and y and drops to z -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
		}
	}

	void Join()
	{
		
			// a defaults to the board and is replaced by the parent of each group joined in this
			// call.
			Transform a=plane;
			// Flags are recomputed against the snapped positions before any group is tested.
			JoiningFlag();
			JoiningFlag();

			// For each pending group, a group joins only when all of its piece flags are true. A
			// join plays the connect sound while count stays below w1 and moves the pieces under
			// a. Clearing the group flag keeps the group from joining twice.
			if(fev==true && FeR==true)
			{
				count++;
				if(count<w1) 
				{
				audio.clip=connect;
				audio.Play();
				}
				a=ForJoin112.MeR.parent;
				// GetComponentsInChildren includes the root itself, which the name test skips.
				// DetachChildren before reparenting flattens the hierarchy, so every descendant
				// ends up directly under a.
				Transform[] ts=ForJoin112.HeR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in ts){
		  			if(t.name!=ForJoin112.HeR.transform.name){
		  				t.DetachChildren();
		  				t.parent=a;
                        // Only descendants with the matching tag have their renderer switched on.
                        // The tag differs per piece: "RunU", "RunL" and "RunD" are used below.
                        if(t.tag=="Run")
                        {
                            t.GetComponent<Renderer>().enabled = true;
                        }
		  			}
				}
				fev=false;
			}

			// Both pieces of the dia group move under MaR's parent.
			if(dia==true && FaR==true && FtR==true)
			{
				count++;
				if(count<w1) 
				{
				audio.clip=connect;
				audio.Play();
				}
				a=ForJoin112.MaR.parent;
				Transform[] tss=ForJoin112.HaR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HaR.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="Run")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				tss=ForJoin112.HtR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HtR.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
                        if (ts.tag == "Run")
                        {
                            ts.GetComponent<Renderer>().enabled = true;
                        }
		  			}
				}
				dia=false;
			}

			// All three leu pieces move under MuR's parent.
			if(leu==true && FuR==true && Fd1R==true && Fr2R==true)
			{
				count++;
				if(count<w1) 
				{
				audio.clip=connect;
				audio.Play();
				}
				a=ForJoin112.MuR.parent;
				Transform[] tss=ForJoin112.HuR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HuR.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="Run")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				tss=ForJoin112.Hd1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.Hd1R.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="Run")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				tss=ForJoin112.Hr2R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.Hr2R.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
                        if (ts.tag == "Run")
                        {
                            ts.GetComponent<Renderer>().enabled = true;
                        }
		  			}
				}
				leu=false;
			}

			// The pne group uses the "RunU" tag for HnD's descendants and "Run" for the other two
			// pieces.
			if(pne==true && FnD==true && FmD==true && Fn1D==true )
			{
				count++;
				if(count<w1) 
				{
				audio.clip=connect;
				audio.Play();
				}
				a=ForJoin112.MnD.parent;
				Transform[] tss=ForJoin112.HnD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HnD.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="RunU")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				
				tss=ForJoin112.HmD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HmD.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
                        if (ts.tag == "Run")
                        {
                            ts.GetComponent<Renderer>().enabled = true;
                        }
		  			}
				}
				
				tss=ForJoin112.Hn1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.Hn1D.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
                        if (ts.tag == "Run")
                        {
                            ts.GetComponent<Renderer>().enabled = true;
                        }
		  			}
				}
				pne=false;
			}
			
			// Hc1D's descendants use the "RunL" tag.
			if(chi==true && FhD==true && Fc1D==true && Fn2D==true )
			{
				count++;
				if(count<w1) 
				{
				audio.clip=connect;
				audio.Play();
				}
				a=ForJoin112.MhD.parent;
				
				Transform[] tss=ForJoin112.HhD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HhD.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="Run")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				
				tss=ForJoin112.Hc1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.Hc1D.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="RunL")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				
				tss=ForJoin112.Hn2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.Hn2D.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
                        if (ts.tag == "Run")
                        {
                            ts.GetComponent<Renderer>().enabled = true;
                        }
		  			}
				}
				chi=false;
			}
			
			// HsD's descendants use the "RunD" tag.
			if(can==true && Fa2D==true && FsD==true )
			{
				count++;
				if(count<w1) 
				{
				audio.clip=connect;
				audio.Play();
				}
				a=ForJoin112.Ma2D.parent;
				Transform[] tss=ForJoin112.Ha2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.Ha2D.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="Run")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				
				tss=ForJoin112.HsD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss){
		  			if(ts.name!=ForJoin112.HsD.transform.name){
		  				ts.DetachChildren();
		  				ts.parent=a;
		  				if(ts.tag=="RunD")
		  				{
		  					ts.GetComponent<Renderer>().enabled=true;
		  				}
		  			}
				}
				can=false;
			}
			
			// Runs when every group is joined and music is still true; music is then set false so
			// the block does not run again.
			if(fev==false && dia==false && leu==false && pne==false && chi==false && can==false && music==true)
			{
				// Zoom, the back button, the coin and hint UI and BackClick are all disabled so
				// nothing moves the finished picture.
				pinch=GetComponent<PinchZoom>();
				pinch.enabled=false;
				music=false;
				
				back.GetComponent<Renderer>().enabled = false;
				back.GetComponent<Collider>().enabled = false;
				hcoin.GetComponent<Renderer>().enabled = false;
				rajmudra.GetComponent<Renderer>().enabled = false;
				rajmudra.GetComponent<Collider>().enabled = false;
				bulb.GetComponent<Renderer>().enabled = false;
				bulb.GetComponent<Collider>().enabled = false;
				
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
				
				// Everything under a, the parent from the last group joined in this call, is moved
				// under mid.
				Transform[] tss=a.transform.GetComponentsInChildren<Transform>();
				foreach(Transform ts in tss)
				{
		  			if(ts.name!=mid.name)
					{
		  				ts.DetachChildren();
		  				ts.parent=mid;
					}
				}
				
				// Centres the result at zoom 12. Setting over starts the 180-frame countdown that
				// shows LevelComplete.
				mid.position=new Vector3(0,0,mid.position.z);
				camera.orthographicSize=12;
				plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				
				over=true;
				
				levelno= Application.loadedLevel+1;
					
						// Uses the same newest-level test as the coin award in Update.
						if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
						{
							soldavik_demo.dowork = true;
												
						}
						FlurryManager.logEvent("Level "+lno);
						
						// Coin and hint totals are read here, before the continuation, so the
						// async callback only uses the copied ints. The query matches the row
						// whose user_name equals the current Parse user's name.
						ParseQuery<ParseObject> query= ParseObject.GetQuery ("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
						int totalCoins = PlayerPrefs.GetInt("coins");
						int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
						// The lambda's t is the query task, not the dragged-transform field.
						// SaveAsync is started without waiting for its result.
						query.FirstAsync().ContinueWith(t =>
						{
								ParseObject obj = t.Result;
								obj["total_coin_count"] = totalCoins;
								obj["total_hint_used_count"] = totalHints;
								obj.SaveAsync();
			                 
			            });
			}
		
	}

	/// <summary>
	/// For each pending group, a piece flag is true only if three things hold: its ForJoin112
	/// distance is below 0.6, its hit collider has the expected name, and one coordinate equals
	/// that of its M transform exactly. pne, chi and can compare x, while fev, dia and leu compare
	/// y. The float test is exact, so any fractional offset fails. Flags of joined groups are not
	/// refreshed.
	/// </summary>
	void JoiningFlag()
	{
		if( pne==true )
		{
			if(ForJoin112.DnD<0.6f && ForJoin112.HnD.collider.name=="e1")
			{
				if(ForJoin112.HnD.collider.transform.position.x==ForJoin112.MnD.position.x)
				{
					FnD=true;
				}
				else
				{
					FnD=false;
				}
			}
			else
			{
				FnD=false;
			}
			
			if(ForJoin112.DmD<0.6f && ForJoin112.HmD.collider.name=="o" )
			{
				if(ForJoin112.HmD.collider.transform.position.x==ForJoin112.MmD.position.x)
				{
					FmD=true;
				}
				else
				{
					FmD=false;
				}
			}
			else
			{
				FmD=false;
			}
			
			if(ForJoin112.Dn1D<0.6f && ForJoin112.Hn1D.collider.name=="i")
			{
				if(ForJoin112.Hn1D.collider.transform.position.x==ForJoin112.Mn1D.position.x)
				{
					Fn1D=true;
				}
				else
				{
					Fn1D=false;
				}
			}
			else
			{
				Fn1D=false;
			}
		}

		if(chi==true)
		{
			
			if(ForJoin112.DhD<0.6f && ForJoin112.HhD.collider.name=="i1" )
			{
				if(ForJoin112.HhD.collider.transform.position.x==ForJoin112.MhD.position.x)
				{
					FhD=true;
				}
				else
				{
					FhD=false;
				}
			}
			else
			{
				FhD=false;
			}
			
			if(ForJoin112.Dc1D<0.6f && ForJoin112.Hc1D.collider.name=="k" )
			{
				if(ForJoin112.Hc1D.collider.transform.position.x==ForJoin112.Mc1D.position.x)
				{
					Fc1D=true;
				}
				else
				{
					Fc1D=false;
				}
			}
			else
			{
				Fc1D=false;
			}
			
			if(ForJoin112.Dn2D<0.6f && ForJoin112.Hn2D.collider.name=="p1")
			{
				if(ForJoin112.Hn2D.collider.transform.position.x==ForJoin112.Mn2D.position.x)
				{
					Fn2D=true;
				}
				else
				{
					Fn2D=false;
				}
			}
			else
			{
				Fn2D=false;
			}
			
		}
		
		
		if(can==true )
		{
			
			if(ForJoin112.Da2D<0.6f && ForJoin112.Ha2D.collider.name=="n3")
			{
				if(ForJoin112.Ha2D.collider.transform.position.x==ForJoin112.Ma2D.position.x)
				{
					Fa2D=true;
				}
				else
				{
					Fa2D=false;
				}
			}
			else
			{
				Fa2D=false;
			}
			
			if(ForJoin112.DsD<0.6f && ForJoin112.HsD.collider.name=="e3" )
			{
				if(ForJoin112.HsD.collider.transform.position.x==ForJoin112.MsD.position.x)
				{
					FsD=true;
				}
				else
				{
					FsD=false;
				}
			}
			else
			{
				FsD=false;
			}
		}

		// For the fev, dia and leu groups, alignment is tested on y instead of x.
		if(fev==true)
		{
			if(ForJoin112.DeR<0.6f && ForJoin112.HeR.collider.name=="v")
			{
				if(ForJoin112.HeR.collider.transform.position.y==ForJoin112.MeR.position.y)
				{
					FeR=true;
				}
				else
				{
					FeR=false;
				}
			}
			else
			{
				FeR=false;
			}
		}
		
		if(dia==true)
		{
			if(ForJoin112.DaR<0.6f && ForJoin112.HaR.collider.name=="b")
			{
				if(ForJoin112.HaR.collider.transform.position.y==ForJoin112.MaR.position.y)
				{
					FaR=true;
				}
				else
				{
					FaR=false;
				}
			}
			else
			{
				FaR=false;
			}
			
			if(ForJoin112.DtR<0.6f && ForJoin112.HtR.collider.name=="e3")
			{
				if(ForJoin112.HtR.collider.transform.position.y==ForJoin112.MtR.position.y)
				{
					FtR=true;
				}
				else
				{
					FtR=false;
				}
			}
			else
			{
				FtR=false;
			}
		}

		if(leu==true)
		{
			if(ForJoin112.DuR<0.6f && ForJoin112.HuR.collider.name=="k1" )
			{
				if(ForJoin112.HuR.collider.transform.position.y==ForJoin112.MuR.position.y)
				{
					FuR=true;
				}
				else
				{
					FuR=false;
				}
			}
			else
			{
				FuR=false;
			}
			
			if(ForJoin112.Dd1R<0.6f && ForJoin112.Hd1R.collider.name=="e4")
			{
				if(ForJoin112.Hd1R.collider.transform.position.y==ForJoin112.Md1R.position.y)
				{
					Fd1R=true;
				}
				else
				{
					Fd1R=false;
				}
			}
			else
			{
				Fd1R=false;
			}
			
			if(ForJoin112.Dr2R<0.6f && ForJoin112.Hr2R.collider.name=="m1" )
			{
				if(ForJoin112.Hr2R.collider.transform.position.y==ForJoin112.Mr2R.position.y)
				{
					Fr2R=true;
				}
				else
				{
					Fr2R=false;
				}
			}
			else
			{
				Fr2R=false;
			}
		}
	}
}

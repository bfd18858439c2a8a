/*
 * Runs one drag-and-join puzzle level. A single touch drags either a piece (the parent of the hit
 * collider) or the board object named "GameObject", and a second finger stops dragging until every
 * finger lifts. While a piece moves, ObjMove records its path and JoiningFlag sets per-joint flags
 * from ForJoin146 distances, collider names and coordinates; ObjEnded snaps the piece or rewinds
 * it along that path on release. Six frames after a release, Update calls Join, which attaches
 * each group whose joints all match and clears that group's pending flag. Once all five groups are
 * attached, Join plays the finish effects and saves progress with Parse, and 180 frames later
 * Update shows the level-complete panel and stops input.
 */
using UnityEngine;
using Parse;
using Facebook.MiniJSON;

public class MyTouch146 : MonoBehaviour
{
	/// <summary>
	/// Index into pos of the position ObjEnded rewinds to; ObjMove sets it to i after each step,
	/// and ObjEnded walks it backward.
	/// </summary>
	private int j;
	/// <summary>
	/// Pending flags for the five joint groups. Start sets each to true and Join clears it once its
	/// group is attached; touch handling stops when all five are false.
	/// </summary>
	public static bool pro;
	public static bool nia;
	public static bool fol;
	public static bool rib;
	public static bool fib;
	
	/// <summary>
	/// Per-joint match flags written by JoiningFlag. Join needs FiD, FoD, FlD and FvD together for
	/// rib, Fr1R and FtR together for pro, and one flag for each of the other groups.
	/// </summary>
	private bool Fr1R=false;
	private bool FtR=false;
	private bool Fa1R=false;
	private bool FiD=false;
	private bool FoD=false;
	private bool FlD=false;
	private bool FvD=false;
	private bool Fo2D=false;
	private bool Fb1D=false;
	
	/// <summary>
	/// One-shot guard so the completion block in Join runs only once.
	/// </summary>
	private bool music;
	
	private bool isdown;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	
	private float l;
	private Transform t;
	
	private bool mov;
	
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	
	private Transform level;
	private Transform plane;
	
	private PinchZoom pinch;

	private GameObject g;

	private float dist;

	/// <summary>
	/// Index of the last entry written to pos, or -1 when nothing has been recorded for the current
	/// drag.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// Joins counted below this value play the connect sound, so only the first four joins are
	/// heard.
	/// </summary>
	private int w1 = 5;
	/// <summary>
	/// Path of distinct positions for the dragged piece, indexed by i; one drag can record at most
	/// 5000 of them.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	public static bool over;
	/// <summary>
	/// Touch handling runs only while this is true; Update clears it when the level-complete panel
	/// is shown.
	/// </summary>
	public static bool work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	/// <summary>
	/// wait counts frames while w is set; w is set when a touch ends, so Join runs after a short
	/// delay.
	/// </summary>
	private int wait;
	private bool w;
	
	public AudioClip connect;
	public AudioClip success;

	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;

	private int lno;
	private int coin;
	
	/// <summary>
	/// Caches scene objects by name, hides the four finish emitters and resets the level state,
	/// including the static group flags that other scripts can read.
	/// </summary>
	void Start()
	{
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
		rib = fib= fol= nia =pro= true;
		Fr1R=FtR=Fa1R=FiD=FoD=FvD=Fo2D=Fb1D=false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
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

	void Update()
	{
		// Rewards a level only the first time. With loadedLevel 3 and a saved LevelCount of 3,
		// coins rise by 5 and LevelCount becomes 4; on a replay LevelCount is 4, which is greater
		// than 3, so nothing is added.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");

			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}

			soldavik_demo.incr_coin = false;
		}
		
		// w set on the release frame makes wait reach 6 six frames later, and only then does Join
		// run; the count and w are reset so Join runs once per release.
		if(w)
		{
			wait++;
		}
		if(wait>5){Join ();wait=0;w=false;}
			
		// After completion, timer counts frames; on the 181st frame the level-complete animator is
		// switched on and work is cleared to block further drags.
		if(over){timer++;}
		if(timer>180)
		{
		 	over=false;
		 	work=false;
		 	level.GetComponent<Animator> ().SetBool ("on", true);
		 	onhit.isadd=true;

		}
		
		
		// A second finger turns dragging off for the rest of that gesture; it is turned back on
		// only once no finger is down.
		int tool = Input.touchCount;
		if(tool==0){  mov=true;  }
		if(tool>=2){  mov=false; }
		if(!pro && !nia && !rib && !fol && !fib)
		{
			
		}
		else if (mov && work && tool == 1) 
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) 
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit ;
				// Cleared first so a touch that hits nothing leaves g null and the later phases do
				// nothing.
				g=null;
				if (Physics.Raycast (ray, out hit))
				{
					g=hit.collider.gameObject;
						// Hits on the plane, on the objects named L, B, U and R, and on the
						// navigation buttons are not dragged as pieces. Any other hit moves its
						// parent.
						if(g.name!="Plane" && g.name!="L" &&  g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{

							t=g.transform.parent;
							// A new grab starts a fresh path, so rewinding cannot reach positions
							// from an earlier drag.
							i=j=-1;print(t.name);
							// Parents that are UI containers stay where they are. Every other
							// parent is lifted to z -2 while it is dragged.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								
							}
							
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjBegan(t);
							}
						}
						// A hit on Plane drags its parent, the board, subject to ObjMove's
						// zoom-based clamp.
						if(g.name=="Plane")
						{
						t=g.transform.parent;
						
						ObjBegan(t);
						}
						
					}
				}
			if (g != null && touch.phase == TouchPhase.Moved) 
			{
					if(g.name!="Plane" &&  g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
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
			// A still finger is handled like a moving one, so the clamp and the flag updates keep
			// running.
			if (g != null && touch.phase == TouchPhase.Stationary) 
			{
					if(g.name!="Plane" &&  g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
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
			if (g != null && touch.phase == TouchPhase.Ended) 
			{
				
				if(g.name!="Plane" &&  g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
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
				
				// Schedules Join. This is set for any ended touch that began on a collider,
				// including UI objects.
				w=true;
			}
		}
	}
	/// <summary>
	/// Stores the grab offset between the object and the touch's world point at the object's screen
	/// depth. For example, an object at x 2 grabbed where the touch maps to x 2.5 gets an offset of
	/// -0.5, so ObjMove keeps it under the same spot of the finger instead of centring it.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
	}
	void ObjMove(Transform t1)
	{
			// Reuses the depth from ObjBegan so the touch maps onto the object's own plane.
			Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;
			// The board's pan range grows as orthographicSize shrinks. At size 12.5 it is held
			// within ±3 on both axes, at 10.5 within ±4 on x and ±5 on y, and above 14.4 it is
			// pinned to 0. A size outside 8 to 15 matches no band, so the board does not move.
			if(t1.name=="GameObject")
			{
					if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f)
					{		if(curPosition.x>0f) {curPosition.x=0f;}
							if(curPosition.x<-0f){curPosition.x=-0f;}
							if(curPosition.y>0f) {curPosition.y=0f;}
							if(curPosition.y<-0f){curPosition.y=-0f;}
						t1.position=curPosition;
					}
					if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f)
					{	
							if(curPosition.x>1f) {curPosition.x=1f;}
							if(curPosition.x<-1f){curPosition.x=-1f;}
							if(curPosition.y>1f) {curPosition.y=1f;}
							if(curPosition.y<-1f){curPosition.y=-1f;}
					  
					  	  t1.position=curPosition;
					}
					if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
					{
						
							if(curPosition.x>2f) {curPosition.x=2f;}
							if(curPosition.x<-2f){curPosition.x=-2f;}
							if(curPosition.y>2f) {curPosition.y=2f;}
							if(curPosition.y<-2f){curPosition.y=-2f;}
						t1.position=curPosition;
						
					}
					if(camera.orthographicSize>=12f && camera.orthographicSize<13f)
					{
							if(curPosition.x>3f) {curPosition.x=3f;}
							if(curPosition.x<-3f){curPosition.x=-3f;}
							if(curPosition.y>3f) {curPosition.y=3f;}
							if(curPosition.y<-3f){curPosition.y=-3f;}
						t1.position=curPosition;
					}
					if(camera.orthographicSize>=11f && camera.orthographicSize<12f)
					{
							if(curPosition.x>3f) {curPosition.x=3f;}
							if(curPosition.x<-3f){curPosition.x=-3f;}
							if(curPosition.y>4f) {curPosition.y=4f;}
							if(curPosition.y<-4f){curPosition.y=-4f;}
						t1.position=curPosition;
					}
					if(camera.orthographicSize>=10f && camera.orthographicSize<11f)
					{
							if(curPosition.x>4f) {curPosition.x=4f;}
							if(curPosition.x<-4f){curPosition.x=-4f;}
							if(curPosition.y>5f) {curPosition.y=5f;}
							if(curPosition.y<-5f){curPosition.y=-5f;}
						t1.position=curPosition;
					}
					if(camera.orthographicSize>=9f && camera.orthographicSize<10f)
					{
							if(curPosition.x>4f) {curPosition.x=4f;}
							if(curPosition.x<-4f){curPosition.x=-4f;}
							if(curPosition.y>6f) {curPosition.y=6f;}
							if(curPosition.y<-6f){curPosition.y=-6f;}
						t1.position=curPosition;
					}
					if(camera.orthographicSize>=8f && camera.orthographicSize<9f)
					{
							if(curPosition.x>5f) {curPosition.x=5f;}
							if(curPosition.x<-5f){curPosition.x=-5f;}
							if(curPosition.y>7f) {curPosition.y=7f;}
							if(curPosition.y<-7f){curPosition.y=-7f;}
						t1.position=curPosition;
					}
			}
			
			else
			{
				t1.position=curPosition;
				// While NewRay.flag is false, a new entry is added only when the piece has moved
				// since the last entry, so a still finger does not fill pos.
				if(!NewRay.flag)
				{
					if(i==-1){
						i++;	
						TempPos=t1.position;
						pos[i]=TempPos;
					}
					else if(t1.position!=TempPos){
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
					j=i;
				}
				// Joint flags are refreshed on every drag frame of a piece, not only on release.
				JoiningFlag();
				
			}
			
	}
	
	/// <summary>
	/// Settles a released object. The board snaps to whole-number x and y. A piece either snaps the
	/// same way or, while NewRay.flag is set, steps back through its recorded path, and it ends at
	/// z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float xPos=Mathf.Round(t1.position.x),yPos=Mathf.Round(t1.position.y);
			
			if(t1.name=="GameObject")
			{
				t1.position=new Vector3(xPos,yPos,t1.position.z);
			}
			
			if(t1.name!="GameObject")
			{
				if(NewRay.flag)
				{
					// With nothing recorded, the piece returns to where the drag started.
					if(j==-1){
						
						t1.position=TempPos;
					}
					else{
						t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
						
					}
				}
				else
				{
					
					t1.position=new Vector3(xPos,yPos,-2f);

				}
				// With NewRay.flag set, the piece moves back up to two recorded steps and lands on
				// scanPos when the path runs out. From j 5 it ends at rounded pos[3]; from j 1 or
				// j 0 it ends at scanPos.
				if(NewRay.flag){
						if(j==-1)
						{
							t1.position=new Vector3(TempPos.x,TempPos.y,-1f);

							NewRay.doray=false;
							
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
							
							if(NewRay.flag){
								if(j==-1)
								{
									t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
									
								}
								else
								{
									j--;
									t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
								}}
							NewRay.doray=false;
						}
					}
					else{
						// The snapped x and y from above are kept and only z drops back to -1. t
						// is the field holding the same transform that Update passed in.
						t1.position=new Vector3(t1.position.x,t.position.y,-1f);
						NewRay.doray=false;
					}
			}
	}
	
	/// <summary>
	/// Checks each pending group and attaches those whose joints all match, then finishes the level
	/// once none is left. a starts as the board and becomes the parent that the last attached group
	/// moved into; the completion block gathers everything under mid from there.
	/// </summary>
	void Join()
	{
		Transform a=plane;
		
			
		JoiningFlag();
		JoiningFlag();
			
			Transform[] om;
			
		if(pro)
		{
				if(Fr1R && FtR)
				{
					count++;
					
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					
					// Every descendant of the hit object, except the object itself (matched by
					// name), loses its children and is reparented under the target's parent, which
					// merges the dragged piece into the target. Descendants tagged Run are made
					// visible.
					a=ForJoin146.Mr1R.parent;
					om=ForJoin146.Hr1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.Hr1R.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
					om=ForJoin146.HtR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.HtR.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
				
				// Clearing the group flag makes this join happen once and stops JoiningFlag from
				// testing the group again.
				pro=false;
				}
			
		}
		
		if(nia)
		{
				if(Fa1R)
				{
					count++;if(count<w1)
					{
					audio.clip=connect;
						audio.Play();
					}
					a=ForJoin146.Ma1R.parent;
					om=ForJoin146.Ha1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.Ha1R.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
				
				nia=false;
				}
			
		}
		
		if(rib)
		{
			
			if(FiD && FoD && FlD && FvD)
				{
					count++;if(count<w1)
					{
					audio.clip=connect;
						audio.Play();
					}
					a=ForJoin146.MiD.parent;
					om=ForJoin146.HiD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.HiD.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							// The rib group reveals RunU children on its first hit object and RunL
							// children on its fourth, and Run children on the other two.
							if(ot.tag=="RunU"){
								ot.renderer.enabled=true;
							}
						}
						
					}
					om=ForJoin146.HoD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.HoD.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
					om=ForJoin146.HlD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.HlD.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
					om=ForJoin146.HvD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.HvD.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="RunL"){
								ot.renderer.enabled=true;
							}
						}
						
					}
				
				rib=false;
				}
			
		}
		
		if(fol)
		{
			
				if(Fo2D)
				{
					count++;if(count<w1)
					{
					audio.clip=connect;
						audio.Play();
					}
					
					a=ForJoin146.Mo2D.parent;
					om=ForJoin146.Ho2D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.Ho2D.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
				
				fol=false;
				}
			
		}
		
		if(fib)
		{
			
				if(Fb1D)
				{
					count++;if(count<w1)
					{
					audio.clip=connect;
						audio.Play();
					}
					a=ForJoin146.Mb1D.parent;
					om=ForJoin146.Hb1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=ForJoin146.Hb1D.transform.name)
						{
							ot.DetachChildren();
							ot.parent=a;
							
							if(ot.tag=="Run"){
								ot.renderer.enabled=true;
							}
						}
						
					}
				
				fib=false;
				}
			
		}
			// Runs once, in the same call that attaches the last group. It freezes zoom and the
			// side controls, shows the effects and recentres the view.
			if(!pro && !nia && !rib && !fol && !fib && music)
				{
				
					pinch=GetComponent<PinchZoom>();pinch.enabled=false;
					music=false;
					back.renderer.enabled=false;
					back.collider.enabled=false;
					hcoin.renderer.enabled=false;
					rajmudra.renderer.enabled=false;
					rajmudra.collider.enabled=false;

					bulb.renderer.enabled=false;
					bulb.collider.enabled=false;
					this.gameObject.GetComponent<BackClick>().enabled=false;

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
					// Collects the merged puzzle under mid so it can be centred as one object.
					om=a.transform.GetComponentsInChildren<Transform>();
					foreach(Transform ot in om)
					{
						if(ot.name!=mid.name)
						{
							ot.DetachChildren();
							ot.parent=mid;
							
						}
					}
					mid.position=new Vector3(0,0,mid.position.z);
					this.camera.orthographicSize=12f;
					plane.position=new Vector3(0,0,plane.position.z);
					light.SetBool("on",true);
					over=true;
					levelno=Application.loadedLevel+1;
					// dowork is set only when this level had not been completed before, matching
					// the reward check in Update.
					if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){soldavik_demo.dowork=true;}

					
					FlurryManager.logEvent("Level "+lno);

					/* For Parse */
					ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
					// Coin and hint totals are read here, before the query starts. The
					// continuation writes them to the first UserDataTable row whose user_name
					// matches the current user and saves it without waiting.
					int totalCoins = PlayerPrefs.GetInt("coins");
					int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
					
					query.FirstAsync().ContinueWith(t => {
					ParseObject user_puzzle_count_value = t.Result;
						user_puzzle_count_value["total_coin_count"] = totalCoins;
						user_puzzle_count_value["total_hint_used_count"] = totalHints;
						user_puzzle_count_value.SaveAsync();           
					});
				}
	}

	/// <summary>
	/// Sets a joint flag only when three tests pass: the ForJoin146 distance is below 0.6, the hit
	/// collider has the expected name, and its coordinate exactly equals the marker's (x for the D
	/// joints, y for the pro and nia joints). Any failed test clears the flag, so a piece pulled
	/// away loses its match. For example, distance 0.4, name "b" and x 3 against 3 sets FiD, but x
	/// 3.2 clears it; ObjEnded's rounding is what puts pieces on whole numbers.
	/// </summary>
	void JoiningFlag()
	{
			
			if(rib)
			{
				if(ForJoin146.DiD<0.6f && ForJoin146.HiD.collider.name=="b")
				{
				
					if (ForJoin146.HiD.collider.transform.position.x==ForJoin146.MiD.position.x)
					{FiD=true;}
					else{FiD=false;}
				
				
				}
				else{FiD=false;}
				if(ForJoin146.DoD<0.6f && ForJoin146.HoD.collider.name=="f1")
				{
				
					if (ForJoin146.HoD.collider.transform.position.x==ForJoin146.MoD.position.x)
					{FoD=true;}
					else{FoD=false;}
				
				
				}
				else{FoD=false;}

				if(ForJoin146.DlD<0.6f && ForJoin146.HlD.collider.name=="a")
				{
				
					if (ForJoin146.HlD.collider.transform.position.x==ForJoin146.MlD.position.x)
					{FlD=true;}
					else{FlD=false;}
				
				
				}
				else{FlD=false;}
				if(ForJoin146.DvD<0.6f && ForJoin146.HvD.collider.name=="i3")
				{
				
					if (ForJoin146.HvD.collider.transform.position.x==ForJoin146.MvD.position.x)
					{FvD=true;}
					else{FvD=false;}
				
				}
				else{FvD=false;}
			
			}
			
			if(fol)
			{
				if(ForJoin146.Do2D<0.6f && ForJoin146.Ho2D.collider.name=="l1")
				{
				
					if (ForJoin146.Ho2D.collider.transform.position.x==ForJoin146.Mo2D.position.x)
					{Fo2D=true;}
					else{Fo2D=false;}
				
				
				}
				else{Fo2D=false;}
			
			}
			
			if(fib)
			{
				if(ForJoin146.Db1D<0.6f && ForJoin146.Hb1D.collider.name=="r2")
				{
				
					if (ForJoin146.Hb1D.collider.transform.position.x==ForJoin146.Mb1D.position.x)
					{Fb1D=true;}
					else{Fb1D=false;}
				
				
				}
				else{Fb1D=false;}
			
			}
			// pro needs both Fr1R and FtR; each is compared on y rather than x.
			if(pro)
			{
				
				if(ForJoin146.Dr1R<0.6f && ForJoin146.Hr1R.collider.name=="o")
				{
					if (ForJoin146.Hr1R.collider.transform.position.y==ForJoin146.Mr1R.position.y)
					{Fr1R=true;
					}
					else{Fr1R=false;}
				
				
				}
				else{Fr1R=false;}
				if(ForJoin146.DtR<0.6f && ForJoin146.HtR.collider.name=="e")
				{
					if (ForJoin146.HtR.collider.transform.position.y==ForJoin146.MtR.position.y)
					{FtR=true;}
					else{FtR=false;}
				
				
				}
				else{FtR=false;}

			}
			
			// nia has a single joint, so Fa1R alone lets Join attach that group.
			if(nia)
			{
				if(ForJoin146.Da1R<0.6f && ForJoin146.Ha1R.collider.name=="c1")
				{
					
					if (ForJoin146.Ha1R.collider.transform.position.y==ForJoin146.Ma1R.position.y)
					{
						Fa1R=true;
						
						}
					else{Fa1R=false;}
				
				
				}
				else{Fa1R=false;}
			
			}

	}
	
	
}

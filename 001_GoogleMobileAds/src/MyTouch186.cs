/*
 * Runs single-touch dragging for one puzzle level: a touch that begins on a piece or on the board
 * picks a transform by raycast, later phases move it, and lifting the finger snaps it to
 * whole-number coordinates or walks it back along its recorded path. Each release sets a short
 * frame delay, after which Join calls JoiningFlag to test piece alignment against the static
 * positions and distances in ForJoin186. Join reparents each fully aligned group under its
 * target's parent. When all five groups are joined, the level ends: UI is hidden, the emitters
 * start, progress is stored in PlayerPrefs and sent to Parse. Update then waits 180 frames before
 * showing the completion panel.
 */
using UnityEngine;
using Parse;

public class MyTouch186 : MonoBehaviour {
	
	/// <summary>
	/// Where the held piece was when the touch began; ObjEnded returns the piece here when stepping
	/// back passes the first recorded entry.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the piece and the finger, set in ObjBegan so the piece keeps its
	/// grip point instead of jumping under the finger.
	/// </summary>
	private Vector3 offset;
	private Vector3 screenPoint;
	/// <summary>
	/// Last recorded drag position; ObjMove appends to pos only when the piece has moved away from
	/// it.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	
	/// <summary>
	/// Alignment results written by JoiningFlag: coll needs FlR, Fo1R and FdR, sew needs FwR, and
	/// cla needs FcR before Join merges that group.
	/// </summary>
	private bool FcR;
	private bool FlR;
	private bool Fo1R;
	private bool FdR;
	private bool FwR;
	
	/// <summary>
	/// mic needs FiD, FoD, Fr1D, Fa3D and Fi2D together; san needs Fa1D alone.
	/// </summary>
	private bool Fa1D;
	private bool FiD;
	private bool FoD;
	private bool Fr1D;
	private bool Fa3D;
	private bool Fi2D;
	
	/// <summary>
	/// Group flags: true means the group is still unjoined. Start sets all five true, Join clears
	/// each once, and all false ends the level and stops touch handling in Update.
	/// </summary>
	public static bool coll=false;
	public static bool sew=false;
	public static bool cla=false;
	public static bool mic=false;
	public static bool san=false;
	/// <summary>
	/// Index of the last entry written to pos; -1 means no path yet. j is the cursor ObjEnded steps
	/// back from.
	/// </summary>
	private int i=-1;
	/// <summary>
	/// The connect sound plays only while count &lt; 5, so only the first four joins make it.
	/// </summary>
	private int w1=5;
	private int j;
	private Transform t;
	/// <summary>
	/// Guards the completion block in Join so it runs once per scene start.
	/// </summary>
	private bool music;
	/// <summary>
	/// Cleared as soon as two or more fingers are down and set again only when none are, so a pinch
	/// never turns into a drag halfway through.
	/// </summary>
	private bool mov;
	private bool isdown=false;
	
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
	/// Static flags are reset in Start because their values would otherwise carry over from a
	/// previous level.
	/// </summary>
	public static bool over=false;
	public static bool work;
	private int timer=0;
	private int count=0;
	
	private Animator light;
	public Transform mid;
	
	public static int levelno;
	/// <summary>
	/// w and wait delay Join after a release: w starts the count, and Join runs on the sixth frame
	/// after it starts.
	/// </summary>
	private int wait=0;
	private bool w=false;
	
	public AudioClip connect,success;
	
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	/// <summary>
	/// Drag path buffer of 5000 positions, filled by ObjMove and read backwards by ObjEnded.
	/// </summary>
	private Vector3[] pos=new Vector3[5000] ;
	private int lno;
	// Use this for initialization
	void  Start () {
		// Scene objects are looked up by name once, so every name used here must exist in the
		// level or the later calls fail.
		back = GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level =GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
	
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts unjoined and every alignment flag starts false.
		san=mic=cla=sew=coll=true;
		FcR=FlR=Fo1R=FdR=FwR=Fa1D=FiD=FoD=Fr1D=Fa3D=Fi2D=false;
		music=true;
		lno = Application.loadedLevel;
		print (lno);
		
		// The four end-of-level emitters are kept off and invisible until Join starts them on
		// completion.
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

int coin ;	
	// Update is called once per frame
	void Update () {
	
		// Coins are awarded only on a first clear. For example, at level index 3 with LevelCount
		// 3, the player gains 5 coins and LevelCount becomes 4; replaying with LevelCount 4 gives
		// nothing. The request flag is cleared in either case.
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
		
		if (w) {
			wait++;
		}
		// wait rises only while w is set, so Join runs once per release, about six frames after
		// it.
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		
		if (over) {
			timer++;
		}
		// 180 frames is about three seconds at 60 fps after completion; touch handling then stops
		// because work is false.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
	
		int iTouchCount = Input.touchCount;

		if (iTouchCount == 0) {
			mov = true;
		}
	
	
	
		if (iTouchCount >= 2) {
			mov = false;
		}
	
	



		// The empty branch ignores all touches once every group has been joined.
		if (!coll && !sew && !cla && !mic && !san) {
		
		} else if (mov && work) {
			if (iTouchCount == 1) {
		
				Touch touch = Input.GetTouch (0);
		

				if (touch.phase == TouchPhase.Began) {

					Ray ray = Camera.main.ScreenPointToRay (touch.position);
				
					RaycastHit hit;
					// g is cleared first, so a touch that began on nothing leaves Moved,
					// Stationary and Ended with nothing to act on.
					g = null;
					if (Physics.Raycast (ray, out hit)) {

						g = hit.collider.gameObject;

						// Hits on the board ("Plane") and on the listed names are not dragged as
						// pieces by this branch; the board is handled just below.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							// The dragged object is the parent of the collider that was hit.
							// Resetting i and j starts a new path for this drag.
							t = g.transform.parent;
							i=j=-1;
							print(t.name);
							// Parents with these names stay where they are, since their position
							// is rewritten unchanged. Any other parent is raised to z = -2 while
							// held, and ObjEnded lowers it to z = -1.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
							
								ObjBegan (t);
							}
						
						
						}
						// A hit on the board drags its parent; ObjMove clamps that drag only when
						// the parent is named "GameObject".
						if (g.name == "Plane") {
							t=g.transform.parent;
							ObjBegan (t);

						}
					
					}
					
					
				}
			
			
			
				if (g != null && touch.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							
							ObjMove (t);
						}
						
						
						
					}
					if (g.name == "Plane") {
					
						ObjMove (t);
					}
				
				}
			
			
				// Stationary also calls ObjMove, so JoiningFlag keeps updating while the finger
				// rests.
				if (g != null && touch.phase == TouchPhase.Stationary) {
				
				
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							
							ObjMove (t);
						}
						
						
						
					}
					if (g.name == "Plane") {
					
						ObjMove (t);
					
					}
				}
			
			
			
				if (g != null && touch.phase == TouchPhase.Ended) {
				
				
				
				
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							
							ObjEnded (t);
						}
						
						
						
					}
					if (g.name == "Plane") {
						ObjEnded (t);
					}
				
					// Join is scheduled after every release, including releases on the board.
					w = true;
				}

			}
		}



	}
	private void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// Example: the piece is at (3,2) and the touch maps to (2.5,1.5), so offset is (0.5,0.5);
		// moving the finger to (4.5,1.5) then places the piece at (5,2).
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
	
		
		TempPos = t1.position;
		if (t1.name != "GameObject")
		{
		}
	}


	
	
	private void ObjMove(Transform t1)
	{
		
		
		// Reusing screenPoint.z keeps the drag at the depth the piece had when the touch began.
		var curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// Board drags are clamped to a box that shrinks as the zoom value grows. For example, size
		// 12.5 limits both axes to ±3, and size 8.5 limits x to ±5 and y to ±7. Above 15 or below
		// 8 no range matches and the board does not move.
		if(t1.name=="GameObject")
		{
			// The camera read here is on this object, so the script must sit on the camera that
			// PinchZoom resizes.
			if(this.camera.orthographicSize>14.4f && this.camera.orthographicSize<=15)
			{
				if(curPosition.x>0)
					curPosition.x=0;
				if(curPosition.x<-0)
					curPosition.x=-0;
				if(curPosition.y>0)
					curPosition.y=0;
				if(curPosition.y<-0)
					curPosition.y=-0;
				t1.position=curPosition;
			}
			
			if(this.camera.orthographicSize>=14 && this.camera.orthographicSize<=14.4f)
			{
				if(curPosition.x>1)
					curPosition.x=1;
				if(curPosition.x<-1)
					curPosition.x=-1;
				if(curPosition.y>1)
					curPosition.y=1;
				if(curPosition.y<-1)
					curPosition.y=-1;
				t1.position=curPosition;
			}
			
			if(this.camera.orthographicSize>=13 && this.camera.orthographicSize<14)
			{
				if(curPosition.x>2)
					curPosition.x=2;
				if(curPosition.x<-2)
					curPosition.x=-2;
				if(curPosition.y>2)
					curPosition.y=2;
				if(curPosition.y<-2)
					curPosition.y=-2;
				t1.position=curPosition;
			}
			if(this.camera.orthographicSize>=12 && this.camera.orthographicSize<13)
			{
				if(curPosition.x>3)
					curPosition.x=3;
				if(curPosition.x<-3)
					curPosition.x=-3;
				if(curPosition.y>3)
					curPosition.y=3;
				if(curPosition.y<-3)
					curPosition.y=-3;
				t1.position=curPosition;
			}
			if(this.camera.orthographicSize>=11 && this.camera.orthographicSize<12)
			{
				if(curPosition.x>3)
					curPosition.x=3;
				if(curPosition.x<-3)
					curPosition.x=-3;
				if(curPosition.y>4)
					curPosition.y=4;
				if(curPosition.y<-4)
					curPosition.y=-4;
				t1.position=curPosition;
			}
			if(this.camera.orthographicSize>=10 && this.camera.orthographicSize<11)
			{
				if(curPosition.x>4)
					curPosition.x=4;
				if(curPosition.x<-4)
					curPosition.x=-4;
				if(curPosition.y>5)
					curPosition.y=5;
				if(curPosition.y<-5)
					curPosition.y=-5;
				t1.position=curPosition;
			}
			if(this.camera.orthographicSize>=9 && this.camera.orthographicSize<10)
			{
				if(curPosition.x>4)
					curPosition.x=4;
				if(curPosition.x<-4)
					curPosition.x=-4;
				if(curPosition.y>6)
					curPosition.y=6;
				if(curPosition.y<-6)
					curPosition.y=-6;
				t1.position=curPosition;
			}
			if(this.camera.orthographicSize>=8 && this.camera.orthographicSize<9)
			{
				if(curPosition.x>5)
					curPosition.x=5;
				if(curPosition.x<-5)
					curPosition.x=-5;
				if(curPosition.y>7)
					curPosition.y=7;
				if(curPosition.y<-7)
					curPosition.y=-7;
				t1.position=curPosition;
			}
			
		}
		else
		{
			t1.position = curPosition;

			// The path is recorded only while NewRay.flag is false; an entry is added only when
			// the position changes, and j tracks the newest one.
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i++;
					TempPos = t1.position;
					pos[i]=TempPos;
				}
				else if(t1.position!=TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i]=TempPos;
				}
				
				j=i;
			}
			// Alignment is re-checked on every move so Join sees up-to-date flags.
			JoiningFlag();
		}
		
	}
	
	private void ObjEnded(Transform t1)
	{
		// The drop point is rounded to whole units, for example (2.6,-1.4) becomes (3,-1), and
		// JoiningFlag's exact coordinate tests rely on this.
		float l=Mathf.Round(t1.position.x);
		float m=Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(l,m,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// When NewRay.flag is set, the piece is sent back along its path instead of staying
			// where it was dropped.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
				
			}
			else
			{
				t1.position = new Vector3(l, m, -2f);
			}
			
			
			// The piece steps back two entries; if that passes the first entry it goes to scanPos.
			// For example, j = 5 ends at rounded pos[3], while j = 1 or j = 0 ends at scanPos, all
			// at z = -1.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=((new Vector3(TempPos.x,TempPos.y,-1f)));
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position =j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : ((new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f)));
					if(NewRay.flag==true)
					{
						if(j==-1)
						{
							t1.position=((new Vector3(scanPos.x,scanPos.y,-1f)));
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : ((new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f)));
						}
					}
					NewRay.doray=false;
				}
				
			}
			else
			{
				// With no step back, the piece keeps its snapped x and y and drops to z = -1;
				// Update passes t in as t1, so both name the same transform.
				t1.position = (new Vector3(t1.position.x, t.position.y, -1));
				NewRay.doray=false;		
			}
			
		}
		
	}
	
	private void Join()
	{
		Transform parent1=plane;
		// Alignment flags are refreshed before the group tests below read them.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] s;
		// A group joins once all its alignment flags are set. Each moving piece's descendants are
		// moved under the target's parent, "Run"-tagged parts become visible, and the group flag
		// is cleared so the group never joins again.
		if(coll && FlR && Fo1R && FdR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			parent1=ForJoin186.MlR.parent;
			s=ForJoin186.HlR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				// GetComponentsInChildren also returns the root itself, which the name check
				// skips.
				if(child.name!=ForJoin186.HlR.transform.name)
				{
					// The array holds every descendant, so detaching first and then reparenting
					// each one leaves them all as direct children of parent1.
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			
			s=ForJoin186.Ho1R.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.Ho1R.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			
			s=ForJoin186.HdR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.HdR.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			coll=false;
		}
		if(sew && FwR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent1=ForJoin186.MwR.parent;
			s=ForJoin186.HwR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.HwR.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					// This group shows parts tagged "RunR" rather than "Run".
					if(child.tag=="RunR")
						child.renderer.enabled=true;
				}
			}
			sew=false;
		}
		if(cla && FcR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent1=ForJoin186.McR.parent;
			s=ForJoin186.HcR.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.HcR.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			cla=false;
		}
		
		
		
		if(mic && FiD && FoD && Fr1D && Fa3D && Fi2D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent1=ForJoin186.MiD.parent;
			s=ForJoin186.HiD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.HiD.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			
			s=ForJoin186.HoD.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.HoD.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			s=ForJoin186.Hr1D.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.Hr1D.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			s=ForJoin186.Ha3D.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.Ha3D.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			s=ForJoin186.Hi2D.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.Hi2D.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			mic=false;
		}
		
		
		if(san && Fa1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent1=ForJoin186.Ma1D.parent;
			s=ForJoin186.Ha1D.transform.GetComponentsInChildren<Transform>();	
			foreach(Transform child in s)
			{
				if(child.name!=ForJoin186.Ha1D.transform.name)
				{
					child.DetachChildren();
					
					child.parent=parent1;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			san=false;
		}
		
		// Completion runs only when every group is joined and music has not yet been cleared.
		if(coll==false && sew==false && cla==false && mic==false && san==false && music)
		{
			// Zoom, back navigation, coin, hint and other buttons are turned off so the finished
			// picture cannot be changed.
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
			gameObject.GetComponent<BackClick>().enabled=false;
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
			// parent1 is the target parent of the last group joined in this call, or plane if none
			// joined; everything under it except mid is moved to mid.
			s=parent1.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in s)
			{
				if(child.name!=mid.name)
				{
					child.DetachChildren();
					child.parent=mid;
				}
			}	
			// The merged picture is centered, zoom is set to 12, and the board returns to the
			// origin.
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			light.SetBool("on",true);
			over=true;
			
			
			levelno=Application.loadedLevel + 1;
			
			// dowork is requested only on a first clear, by the same LevelCount test as the coin
			// award.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
						
			{
				soldavik_demo.dowork = true;
			}
			
			FlurryManager.logEvent("Level "+lno);
			
			
		
			
			//Parse update
			var query = ParseObject.GetQuery ("UserDataTable")
				.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			// Coins and hints are read into locals here, so the Parse continuation only uses these
			// two ints.
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync ().ContinueWith (t => {
		
				
				// t in this lambda is the query task, not the transform field; its Result is the
				// first row that matches the current username.
				ParseObject getUserData = t.Result;
			
				getUserData ["total_coin_count"] = totalCoins;
				getUserData ["total_hint_used_count"] = totalHints;
				getUserData.SaveAsync ();
			});

		}
	}
	/// <summary>
	/// For each group still unjoined, a flag is set only when the stored distance is below 0.6, the
	/// collider has the expected name, and one coordinate matches the target exactly. D-suffixed
	/// flags compare x and R-suffixed flags compare y, so x = 3 against 3 passes but 3 against
	/// 3.0001 fails.
	/// </summary>
	private void JoiningFlag()
	{
		if(mic)	
		{
			if(ForJoin186.DiD<0.6f && ForJoin186.HiD.collider.name=="c")
			{
				if(ForJoin186.HiD.collider.transform.position.x==ForJoin186.MiD.position.x)
				{
					FiD=true;
				}
				else
				{
					FiD=false;
				}
			}
			else
			{
				FiD=false;
			}
			
			if(ForJoin186.DoD<0.6f && ForJoin186.HoD.collider.name=="o2")
			{
				if(ForJoin186.HoD.collider.transform.position.x==ForJoin186.MoD.position.x)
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
			
			if(ForJoin186.Dr1D<0.6f && ForJoin186.Hr1D.collider.name=="g")
			{
				if(ForJoin186.Hr1D.collider.transform.position.x==ForJoin186.Mr1D.position.x)
				{
					Fr1D=true;
				}
				else
				{
					Fr1D=false;
				}
			}
			else
			{
				Fr1D=false;
			}
			
			if(ForJoin186.Da3D<0.6f && ForJoin186.Ha3D.collider.name=="n1")
			{
				if(ForJoin186.Ha3D.collider.transform.position.x==ForJoin186.Ma3D.position.x)
				{
					Fa3D=true;
				}
				else
				{
					Fa3D=false;
				}
			}
			else
			{
				Fa3D=false;
			}
			
			if(ForJoin186.Di2D<0.6f && ForJoin186.Hi2D.collider.name=="s2")
			{
				if(ForJoin186.Hi2D.collider.transform.position.x==ForJoin186.Mi2D.position.x)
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
		}
		if(san)
		{
			if(ForJoin186.Da1D<0.6f && ForJoin186.Ha1D.collider.name=="n")
			{
				if(ForJoin186.Ha1D.collider.transform.position.x==ForJoin186.Ma1D.position.x)
				{
					Fa1D=true;
				}
				else
				{
					Fa1D=false;
				}
			}
			else
			{
				Fa1D=false;
			}
		}
		
		
		// Groups that are already joined are skipped, so their flags keep their last values.
		if(coll)
		{
			if(ForJoin186.DlR<0.6f && ForJoin186.HlR.collider.name=="l2")
			{
				if(ForJoin186.HlR.collider.transform.position.y==ForJoin186.MlR.position.y)
				{
					FlR=true;
				}
				else
				{
					FlR=false;
				}
			}
			else
			{
				FlR=false;
			}
			
			if(ForJoin186.Do1R<0.6f && ForJoin186.Ho1R.collider.name=="i1")
			{
				if(ForJoin186.Ho1R.collider.transform.position.y==ForJoin186.Mo1R.position.y)
				{
					Fo1R=true;
				}
				else
				{
					Fo1R=false;
				}
			}
			else
			{
				Fo1R=false;
			}
			
			if(ForJoin186.DdR<0.6f && ForJoin186.HdR.collider.name=="s")
			{
				if(ForJoin186.HdR.collider.transform.position.y==ForJoin186.MdR.position.y)
				{
					FdR=true;
				}
				else
				{
					FdR=false;
				}
			}
			else
			{
				FdR=false;
			}
		}
		if(sew)
		{
			if(ForJoin186.DwR<0.6f && ForJoin186.HwR.collider.name=="a2")
			{
				if(ForJoin186.HwR.collider.transform.position.y==ForJoin186.MwR.position.y)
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
		}
		if(cla)
		{
			if(ForJoin186.DcR<0.6f && ForJoin186.HcR.collider.name=="l1")
			{
				if(ForJoin186.HcR.collider.transform.position.y==ForJoin186.McR.position.y)
				{
					FcR=true;
				}
				else
				{
					FcR=false;
				}
			}
			else
			{
				FcR=false;
			}
		}
	}
	
	
}

/*
 * Runs one puzzle level in which the player drags pieces around with a single finger and they
 * merge into fixed groups once they sit in the right places. Update drives touch handling: a
 * raycast picks a piece, ObjBegan records a grab offset, ObjMove drags it or pans the board within
 * zoom-dependent limits, and ObjEnded snaps it to whole units or steps it back along its recorded
 * path. A few frames after each release, Join calls JoiningFlag to refresh the per-piece flags
 * from distances and hit colliders published by ForJoin58. Join then reparents each completed
 * group and, once all six groups are done, plays the finish sequence, stores progress and pushes
 * coin and hint totals to a Parse table.
 */
using UnityEngine;
using Parse;

public class MyTouch58 : MonoBehaviour
{ 
	
	/// <summary>
	/// Per-piece flags that JoiningFlag sets each time it runs, and Join reads them; a group merges
	/// only when all of its own flags are true together.
	/// </summary>
	private bool FoR=false,FeR=false;
	private bool FaR=false,FpR=false,Fe1R=false,Fp2R=false;
	private bool Ft1R=false,Fo2R=false;
	private bool Fr3R=false,Fo3R=false;
	private bool FaD=false,Fa1D=false,Ft4D=false;
	private bool FoD=false,FjD=false,FuD=false,Fi1D=false;
	/// <summary>
	/// Six group flags, all true at Start and each cleared once Join has merged that group; touch
	/// input is handled only while at least one of them is still true.
	/// </summary>
	public static bool sal,  loc,nut,tvr,cam,rom;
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
	/// <summary>
	/// Path history of the dragged piece, one entry per frame in which its position changed; i is
	/// the last written slot, and j is the slot ObjEnded falls back to.
	/// </summary>
	private Vector3[] pos=new Vector3[5000];
	/// <summary>
	/// w1 caps the connect sound: it plays only while the running merge count is below 8.
	/// </summary>
	private int i=-1,j,w1=8;
	/// <summary>
	/// Frames counted since the last release; Join runs once it passes 5, so on the sixth frame
	/// after w was set.
	/// </summary>
	private int wait;
	private bool w;
	
	public float rotateSpeed=7.0f;
	public float zoomSpeed=0.3f;
	
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	
	//for pinch zoom
	private PinchZoom pinch;
	private bool music;
	private GameObject g;
	private float dist;
	
	/// <summary>
	/// over starts the countdown to the level-complete panel; work false blocks all further
	/// dragging.
	/// </summary>
	public static bool over, work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count = 0;
	public AudioClip connect,success;
	private GameObject back,hcoin,bulb,rajmudra;
	
	int lno;

	int coin;
	
	/// <summary>
	/// Looks up scene objects by name, hides the four end-of-level particle emitters and resets
	/// flags and counters for a fresh level.
	/// </summary>
	void Start () {
		
		back=GameObject.Find("previous");
		hcoin= GameObject.Find("hcoin");
		bulb= GameObject.Find("bulb");
		rajmudra= GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// All six groups start unmerged, so Join can merge each one exactly once.
		rom=cam=tvr=nut=loc=sal=true;
		FoR=FeR=FaR=FpR=Fe1R=Fp2R=Ft1R=Fo2R=Fr3R=Fo3R=FaD=Fa1D=Ft4D=FoD=Fi1D=FuD=Fi1D=false;
		music=true;
		
		lno=Application.loadedLevel;
		print(lno);
		
		// The emitters are switched off, and so are their renderers, so nothing shows until the
		// finish sequence in Join turns both back on.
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
		
		over = false;
		timer = 0;
		work = true;
	}

	/// <summary>
	/// Runs the per-frame bookkeeping (coin reward, delayed Join, completion timer) and then routes
	/// a single-finger touch through the Began, Moved, Stationary and Ended handlers.
	/// </summary>
	void Update () {
		// One-time reward per level: it pays only if the stored LevelCount is at most the current
		// level index, then raises LevelCount past it. Example: level 7 with LevelCount 7 adds 5
		// coins and stores 8, so a replay of level 7 gets nothing.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// Join is held back until some frames after a release, so ObjEnded's snapped position is
		// in place before the flags are checked.
		if(w) { wait ++; }
		if(wait > 5) { Join (); wait = 0; w = false; }
		// After the finish sequence sets over, the panel appears once timer passes 180 frames;
		// work is also cleared, which stops dragging.
		if(over) { timer ++; }
		if(timer > 180) { over = false; work = false; level.GetComponent<Animator>().SetBool("on",true); onhit.isadd = true; }
		int finCount=Input.touchCount;
		
		// Once two or more fingers touch, mov stays false until every finger is lifted, so a pinch
		// gesture cannot turn into a drag halfway through.
		if(finCount==0){mov=true;}
		if(finCount>=2){mov=false;}
		
		if(sal || loc || nut || tvr || cam || rom ){
		
		// Only the first touch is read, and only while exactly one finger is down.
		if(mov && work && finCount==1){
			Touch touch=Input.GetTouch(0);
			
			if(touch.phase==TouchPhase.Began){
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hitInfo;
					
				// g is cleared on each new touch, so when the raycast misses, the later phases of
				// that touch do nothing.
				g = null;
				if (Physics.Raycast(ray,out hitInfo)){
					
					g = hitInfo.collider.gameObject;
					// Hits on Plane, on the listed control objects and on UI parents are kept out
					// of piece dragging; the object actually moved is the hit collider's parent.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
					t=g.transform.parent;
					i=j=-1;
					print(t.name);
				
					// Parents with these names are left where they are (the position is reassigned
					// unchanged); any other parent is lifted to z = -2 while it is held.
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);}
						
					else{
						t.position=new Vector3(t.position.x,t.position.y,-2.0f);
						ObjBegan(t);	
						}		
					}
					// A hit on Plane drags its parent instead, and ObjMove treats a transform
					// named GameObject as the board, panning it within limits.
					if(g.name=="Plane"){
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
						
			}
			
			// Moved and Stationary take the same path, so the piece keeps following the finger
			// even in frames where the touch has not moved.
			if(g!=null && touch.phase==TouchPhase.Moved){

				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);}
					else{
						t.position=new Vector3(t.position.x,t.position.y,-2.0f);
						ObjMove(t);	
						}
				}
				
				if(g.name=="Plane"){
						ObjMove(t);
				}
				
			}
			if(g!=null && touch.phase==TouchPhase.Stationary){

				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading" ){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);}
					else{
						t.position=new Vector3(t.position.x,t.position.y,-2.0f);
						ObjMove(t);	
						}
				}
				
				if(g.name=="Plane"){
						ObjMove(t);
				}
				
			}
			
			// On release, the piece is settled by ObjEnded and w arms the delayed Join in later
			// frames.
			if(g!=null && touch.phase==TouchPhase.Ended){
			
				
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading" ){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);}
					else{
						t.position=new Vector3(t.position.x,t.position.y,-2.0f);
						ObjEnded(t);	
						}
				}
				
				if(g.name=="Plane"){
						ObjEnded(t);
				}
				w = true;
			}
		}
		}
		
	
	}
	
	/// <summary>
	/// Stores where the grab started (scanPos, which is also the final fallback in ObjEnded) and
	/// the world offset between the piece and the finger at the piece's screen depth. Example:
	/// piece at (3,2) and finger at (2.5,2) give offset (0.5,0), so the piece does not jump under
	/// the finger.
	/// </summary>
	void ObjBegan(Transform t1) {
		
		 scanPos = t1.position;
		 screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		 offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	/// <summary>
	/// Moves the transform to the finger position plus the grab offset, at the depth recorded in
	/// ObjBegan.
	/// </summary>
	void ObjMove(Transform t1) {
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 currentPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The board may only pan within a box that grows as orthographicSize gets smaller.
		// Example: at size 10.5, a drag to (6,-7) is clamped to (4,-5).
		if(t1.name=="GameObject")
			{
				
				// In the range just above 14.4 up to 15, both limits are zero, so the board is
				// held at the origin on x and y.
				if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15.0f)
				{
					if(currentPos.x > 0.0f){ currentPos.x = 0.0f; }
					if(currentPos.x < -0.0f){ currentPos.x = -0.0f; }
					if(currentPos.y > 0.0f){ currentPos.y = 0.0f; }
					if(currentPos.y < -0.0f){ currentPos.y = -0.0f; }
					t1.position = currentPos;
				}
				// The ranges meet at their edges without overlapping, apart from the shared value
				// 14.4, which only this block accepts. Sizes below 8 or above 15 match no block,
				// and the board does not move at all.
				if(camera.orthographicSize >= 14.0f && camera.orthographicSize <= 14.4f)
				{
					if(currentPos.x > 1.0f){ currentPos.x = 1.0f; }
					if(currentPos.x < -1.0f){ currentPos.x = -1.0f; }
					if(currentPos.y > 1.0f){ currentPos.y = 1.0f; }
					if(currentPos.y < -1.0f){ currentPos.y = -1.0f; }
					t1.position = currentPos;
				}
				if(camera.orthographicSize >= 13.0f && camera.orthographicSize < 14.0f)
				{
					if(currentPos.x > 2.0f){ currentPos.x = 2.0f; }
					if(currentPos.x < -2.0f){ currentPos.x = -2.0f; }
					if(currentPos.y > 2.0f){ currentPos.y = 2.0f; }
					if(currentPos.y < -2.0f){ currentPos.y = -2.0f; }
					t1.position = currentPos;
				}
				if(camera.orthographicSize >= 12.0f && camera.orthographicSize < 13.0f)
				{
					if(currentPos.x > 3.0f){ currentPos.x = 3.0f; }
					if(currentPos.x < -3.0f){ currentPos.x = -3.0f; }
					if(currentPos.y > 3.0f){ currentPos.y = 3.0f; }
					if(currentPos.y < -3.0f){ currentPos.y = -3.0f; }
					t1.position = currentPos;
				}
				if(camera.orthographicSize >= 11.0f && camera.orthographicSize < 12.0f)
				{
					if(currentPos.x > 3.0f){ currentPos.x = 3.0f; }
					if(currentPos.x < -3.0f){ currentPos.x = -3.0f; }
					if(currentPos.y > 4.0f){ currentPos.y = 4.0f; }
					if(currentPos.y < -4.0f){ currentPos.y = -4.0f; }
					t1.position = currentPos;
				}
				if(camera.orthographicSize >= 10.0f && camera.orthographicSize < 11.0f)
				{
					if(currentPos.x > 4.0f){ currentPos.x = 4.0f; }
					if(currentPos.x < -4.0f){ currentPos.x = -4.0f; }
					if(currentPos.y > 5.0f){ currentPos.y = 5.0f; }
					if(currentPos.y < -5.0f){ currentPos.y = -5.0f; }
					t1.position = currentPos;				
				}
				if(camera.orthographicSize >= 9.0f && camera.orthographicSize < 10.0f)
				{
					if(currentPos.x > 4.0f){ currentPos.x = 4.0f; }
					if(currentPos.x < -4.0f){ currentPos.x = -4.0f; }
					if(currentPos.y > 6.0f){ currentPos.y = 6.0f; }
					if(currentPos.y < -6.0f){ currentPos.y = -6.0f; }
					t1.position = currentPos;
				}
				if(camera.orthographicSize >= 8.0f && camera.orthographicSize < 9.0f)
				{
					if(currentPos.x > 5.0f){ currentPos.x = 5.0f; }
					if(currentPos.x < -5.0f){ currentPos.x = -5.0f; }
					if(currentPos.y > 7.0f){ currentPos.y = 7.0f; }
					if(currentPos.y < -7.0f){ currentPos.y = -7.0f; }
					t1.position = currentPos;
				}
			}
		else
		{
			// A piece follows the finger freely. While NewRay.flag is false, every new distinct
			// position is appended to pos and j tracks the latest entry; while it is true, nothing
			// is recorded.
			t1.position = currentPos;
			if(!NewRay.flag){
				if(i==-1){
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}else if(t1.position!=TempPos){
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				j=i;
			}
			// Flags are refreshed during the drag as well, not only at release.
			JoiningFlag();
			
		}
	}
	
	/// <summary>
	/// Settles a released transform: the board and unblocked pieces snap to whole units, and a
	/// piece released while NewRay.flag is true is sent back to earlier recorded positions.
	/// </summary>
	void ObjEnded(Transform t1){
		
		// Mathf.Round snaps each axis to the nearest whole number, for example 2.6 to 3 and -1.4
		// to -1.
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);
		
		
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(x, y, t1.position.z);
		}
			
		if(t1.name!="GameObject"){
			// With NewRay.flag set, the piece first goes to the last recorded path point, rounded,
			// or back to TempPos if nothing was recorded.
			if(NewRay.flag){
				
				if(j==-1)
				{
					t1.position = TempPos;
				}else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
				}
			}
			else
			{
				t1.position = new Vector3(x, y, -2.0f);
			}
			// The flag is checked again after that first move. Each further check steps j back one
			// entry, so at most two steps are taken, and scanPos is used once j reaches -1.
			// Example: with j = 3 the piece lands on pos[2], or on pos[1] if the flag is still
			// set.
			if(NewRay.flag){
				if(j==-1)
					{
						t1.position=new Vector3(TempPos.x,TempPos.y,-1.0f);
						NewRay.doray=false;
					}
				else
					{
						j--;
						t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
						            
						if(NewRay.flag){
							if(j==-1)
								{
									t1.position=new Vector3(scanPos.x,scanPos.y,-1.0f);
								}
							else
								{
									j--;
									t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
								}
						}
						NewRay.doray=false;
					}
			}
			else
			{
				// A piece released normally is dropped to z = -1, below the z = -2 used while it
				// is held, and NewRay.doray is cleared.
				t1.position = new Vector3(t1.position.x, t.position.y,-1.0f);
				NewRay.doray=false;
			}
			
		
		}
				
	}
	/// <summary>
	/// Merges every group whose pieces are all in place: it plays the connect sound, moves all
	/// descendants of each piece under the group anchor's parent and shows their tagged renderers.
	/// The group is then marked done.
	/// </summary>
	void Join()
	{
		Transform parent = plane;
		// JoiningFlag is called twice in a row before the group checks.
		JoiningFlag ();
		JoiningFlag ();
		if(loc && FoR && FeR){
		count = count + 1;
			// count counts merged groups, so the connect sound plays for at most seven merges.
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
		// The anchor's parent becomes the new parent for every piece in the group. Each descendant
		// first has its own children detached, which leaves the hierarchy flat under the parent.
		parent=ForJoin58.MoR.parent;
		Transform[] ChildrenT=ForJoin58.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HoR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
		}
			ChildrenT=ForJoin58.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HeR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			// Clearing the group flag stops this group from merging again and from being checked
			// in JoiningFlag.
			loc=false;
		}
		if(sal && FaR && FpR && Fe1R && Fp2R){
		count = count + 1;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent=ForJoin58.MaR.parent;
			Transform[] ChildrenT=ForJoin58.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HaR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.HpR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HpR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.He1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.He1R.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.Hp2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Hp2R.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			sal=false;
		}
		if(nut && Ft1R && Fo2R){
		count = count + 1;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent=ForJoin58.Mt1R.parent;
			Transform[] ChildrenT=ForJoin58.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Ht1R.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Ho2R.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			nut=false;
		}
		if(tvr && Fr3R && Fo3R){
		count = count + 1;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent=ForJoin58.Mr3R.parent;
			Transform[] ChildrenT=ForJoin58.Hr3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Hr3R.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.Ho3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Ho3R.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			tvr=false;
		}
		if(cam && FaD && Fa1D && Ft4D){
		count = count + 1;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent=ForJoin58.MaD.parent;
			Transform[] ChildrenT=ForJoin58.HaD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HaD.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Ha1D.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.Ht4D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HaD.transform.name){
					c.DetachChildren();
					c.parent=parent;
					// This group shows renderers tagged RunL instead of Run.
					if(c.tag=="RunL")
						c.renderer.enabled=true;
				}
			}	
			cam=false;
		}
		if(rom && FoD && FjD && FuD && Fi1D){
		count = count + 1;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent=ForJoin58.MoD.parent;
			Transform[] ChildrenT=ForJoin58.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HoD.transform.name){
					c.DetachChildren();
					c.parent=parent;
					// The first piece of this group shows renderers tagged RunU; the other three
					// use Run.
					if(c.tag=="RunU")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.HjD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HjD.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.HuD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.HuD.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			ChildrenT=ForJoin58.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=ForJoin58.Hi1D.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			rom=false;
		}
		// The finish sequence runs once, when every group is merged; music serves as the run-once
		// latch.
		if(sal==false && loc==false && nut==false && tvr==false && cam==false && rom==false && music){
			// Pinch zoom, the back control, coin, hint and other on-screen items are disabled, so
			// the finished board cannot be changed.
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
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
			// parent still holds the anchor parent of the last group merged, or plane if no group
			// merged in this call. All of its descendants are moved under mid, which is then
			// centred with the camera reset to size 12.
			Transform[] ChildrenT=parent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in ChildrenT){
				if(c.name!=mid.name){
					c.DetachChildren();
					c.parent=mid;
				}
			}
			mid.position = new Vector3(0.0f,0.0f,mid.position.z);
			camera.orthographicSize = 12.0f;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
				
			// Starts the 180-frame countdown in Update that brings up the level-complete panel.
			over = true;
			
			levelno = Application.loadedLevel + 1;
			
			// soldavik_demo.dowork is raised only when this level has not yet been counted, matching
			// the one-time coin reward in Update.
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel){soldavik_demo.dowork = true;}
				
			
			FlurryManager.logEvent("Level " + lno);	
			// Looks up the current user's row by user name and writes the locally stored coin and
			// hint totals to it in the background. Both values are read before the async call, so
			// the continuation uses the totals as they were at that moment.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => { ParseObject v = t.Result;
				v["total_coin_count"] = totalCoins;
				v["total_hint_used_count"] = totalHints;
				v.SaveAsync();
				});
			
		}
	}
	
	/// <summary>
	/// Recomputes the piece flags for every group that is still unmerged. Each flag needs three
	/// things at once: the ForJoin58 distance below 0.6, the piece's collider having the expected
	/// name, and exact equality with the anchor position on one axis.
	/// </summary>
	void JoiningFlag(){
		if(cam==true){
				// These two groups compare the x coordinate, so their pieces line up vertically;
				// the other four compare y.
				if(ForJoin58.DaD<0.6f && ForJoin58.HaD.collider.name=="m1" ){
					if(ForJoin58.HaD.collider.transform.position.x==ForJoin58.MaD.position.x){
						FaD=true;
					}else{FaD=false;}
				}else{FaD=false;}
				if(ForJoin58.Da1D<0.6f && ForJoin58.Ha1D.collider.name=="p3" ){
					if(ForJoin58.Ha1D.collider.transform.position.x==ForJoin58.Ma1D.position.x){
						Fa1D=true;
					}else{Fa1D=false;}
				}else{Fa1D=false;}	
				if(ForJoin58.Dt4D<0.6f && ForJoin58.Ht4D.collider.name=="o3" ){
					if(ForJoin58.Ht4D.collider.transform.position.x==ForJoin58.Mt4D.position.x){
						Ft4D=true;
					}else{Ft4D=false;}
				}else{Ft4D=false;}
			}
			if(rom==true){
				if(ForJoin58.DoD<0.6f && ForJoin58.HoD.collider.name=="m" ){
					if(ForJoin58.HoD.collider.transform.position.x==ForJoin58.MoD.position.x){
						FoD=true;
					}else{FoD=false;}
				}else{FoD=false;}
				if(ForJoin58.DjD<0.6f && ForJoin58.HjD.collider.name=="u" ){
					if(ForJoin58.HjD.collider.transform.position.x==ForJoin58.MjD.position.x){
						FjD=true;
					}else{FjD=false;}
				}else{FjD=false;}
				if(ForJoin58.DuD<0.6f && ForJoin58.HuD.collider.name=="l3" ){
					if(ForJoin58.HuD.collider.transform.position.x==ForJoin58.MuD.position.x){
						FuD=true;
					}else{FuD=false;}
				}else{FuD=false;}
				if(ForJoin58.Di1D<0.6f && ForJoin58.Hi1D.collider.name=="e3" ){
					if(ForJoin58.Hi1D.collider.transform.position.x==ForJoin58.Mi1D.position.x){
						Fi1D=true;
					}else{Fi1D=false;}
				}else{Fi1D=false;}
			}
			// Flags of groups already merged are not recomputed and keep their last value; Join
			// ignores them because the group flag is false.
			if(loc==true){
				if(ForJoin58.DoR<0.6f && ForJoin58.HoR.collider.name=="c" ){
					if(ForJoin58.HoR.collider.transform.position.y==ForJoin58.MoR.position.y){
						FoR=true;
					}else{FoR=false;}
				}else{FoR=false;}
				if(ForJoin58.DeR<0.6f && ForJoin58.HeR.collider.name=="y" ){
					if(ForJoin58.HeR.collider.transform.position.y==ForJoin58.MeR.position.y){
						FeR=true;
					}else{FeR=false;}
				}else{FeR=false;}
			}
			if(sal==true){
				if(ForJoin58.DaR<0.6f && ForJoin58.HaR.collider.name=="l1" ){
					if(ForJoin58.HaR.collider.transform.position.y==ForJoin58.MaR.position.y){
						FaR=true;
					}else{FaR=false;}
				}else{FaR=false;}
				if(ForJoin58.DpR<0.6f && ForJoin58.HpR.collider.name=="e1" ){
					if(ForJoin58.HpR.collider.transform.position.y==ForJoin58.MpR.position.y){
						FpR=true;
					}else{FpR=false;}
				}else{FpR=false;}
				if(ForJoin58.De1R<0.6f && ForJoin58.He1R.collider.name=="p1" ){
					if(ForJoin58.He1R.collider.transform.position.y==ForJoin58.Me1R.position.y){
						Fe1R=true;
					}else{Fe1R=false;}
				}else{Fe1R=false;}
				if(ForJoin58.Dp2R<0.6f && ForJoin58.Hp2R.collider.name=="e2" ){
					if(ForJoin58.Hp2R.collider.transform.position.y==ForJoin58.Mp2R.position.y){
						Fp2R=true;
					}else{Fp2R=false;}
				}else{Fp2R=false;}	
			}
			if(nut==true){
				if(ForJoin58.Dt1R<0.6f && ForJoin58.Ht1R.collider.name=="b" ){
					if(ForJoin58.Ht1R.collider.transform.position.y==ForJoin58.Mt1R.position.y){
						Ft1R=true;
					}else{Ft1R=false;}
				}else{Ft1R=false;}
				if(ForJoin58.Do2R<0.6f && ForJoin58.Ho2R.collider.name=="l2" ){
					if(ForJoin58.Ho2R.collider.transform.position.y==ForJoin58.Mo2R.position.y){
						Fo2R=true;
					}else{Fo2R=false;}
				}else{Fo2R=false;}	
			}
			if(tvr==true){
				if(ForJoin58.Dr3R<0.6f && ForJoin58.Hr3R.collider.name=="e5" ){
					if(ForJoin58.Hr3R.collider.transform.position.y==ForJoin58.Mr3R.position.y){
						Fr3R=true;
					}else{Fr3R=false;}
				}else{Fr3R=false;}
				if(ForJoin58.Do3R<0.6f && ForJoin58.Ho3R.collider.name=="t6" ){
					if(ForJoin58.Ho3R.collider.transform.position.y==ForJoin58.Mo3R.position.y){
						Fo3R=true;
					}else{Fo3R=false;}
				}else{Fo3R=false;}
			}
		
	}
	
}

/*
 * Lets the player drag puzzle pieces with one finger, snap them to whole-number positions on
 * release, and merge each finished group of pieces under a shared parent. Update drives it all: a
 * Began touch calls ObjBegan, Moved or Stationary calls ObjMove, and Ended calls ObjEnded, then
 * sets w so that Join runs six frames later. Join calls JoiningFlag to refresh the per-piece
 * alignment flags from ForJoin122 values, then reparents every group whose pieces are all aligned.
 * Each of the ten static group flags starts true in Start and is cleared once its group joins.
 * When all ten are false, touch handling stops and the one-time completion branch plays effects,
 * saves progress and sends totals to Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch122 : MonoBehaviour {
	
	/// <summary>
	/// Ten group flags, each true while that group is still unjoined. Being static, they are shared
	/// across instances and keep their values until Start sets them all true again.
	/// </summary>
	public static bool whi;
	public static bool sem;
	public static bool cou;
	public static bool raw;
	public static bool mod;
	public static bool dar;
	public static bool uns;
	public static bool bit;
	public static bool com;
	public static bool mil;
	/// <summary>
	/// Per-piece alignment flags, written by JoiningFlag and read by Join. A group joins only when
	/// every flag in its condition is true.
	/// </summary>
	bool FiR,Fe3R,Fi1R,Fw1R,FoR,FvR,FrR,FuR,Fa1R,FaR,Fo3R,Fe12R,Fi3R,Fs2D,Fe6D,Fn1D,FiD,Ft2D,FrD,Fw3D,Fi2D,Fo1D,Fo2D;
	/// <summary>
	/// i and j index pos, and -1 means nothing has been recorded for the current drag. w1 limits
	/// the connect sound: count rises before the count&lt;w1 test, so joins 1 to 9 play it and the
	/// tenth join (count 10) does not.
	/// </summary>
	int i=-1,j,w1=10;
	bool music;
	Vector3 scanPos;
	/// <summary>
	/// Trail of distinct positions a piece passed through while NewRay.flag was false. ObjEnded
	/// walks back along it when a drop is refused.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	bool isdown;
	Vector3 offset;
	Vector3 screenPoint,TempPos,q,Border;
	float l;
	Transform t;
	bool mov;
	/// <summary>
	/// End-of-level particle emitters. Start disables them and their renderers, and the completion
	/// branch in Join enables them.
	/// </summary>
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the completion countdown; work gates all touch dragging and is cleared when the
	/// LevelComplete animation starts.
	/// </summary>
	public static bool over=false,work;
	/// <summary>
	/// Frames counted while over is true. Above 180, Update shows the LevelComplete animation.
	/// </summary>
	int timer=0;
	Animator light;
	/// <summary>
	/// Parent that receives the whole finished shape in Join's completion branch. It is public, so
	/// it has to be assigned in the inspector.
	/// </summary>
	public Transform mid;
	public static int levelno;
	int count=0;
	/// <summary>
	/// wait counts frames while w is set. w is raised when a touch ends, and Join runs once wait
	/// passes 5.
	/// </summary>
	int wait=0;
	bool w=false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;

	
	/// <summary>
	/// Looks up the scene objects by name, hides the particle emitters, resets every group and
	/// piece flag, and reopens input (mov, work) so that a reloaded level starts unsolved.
	/// </summary>
	void Start () {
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
		whi=sem=cou=raw=mod=dar=uns=bit=com=mil=true;
		FiR=Fe3R=Fi1R=Fw1R=FoR=FvR=FrR=FuR=Fa1R=FaR=Fo3R=Fe12R=Fi3R=Fs2D=Fe6D=Fn1D=FiD=Ft2D=FrD=Fw3D=Fi2D=Fo1D=Fo2D=false;
		music=true;
		// Scene index of this level; Join uses it to build the analytics event name.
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
	void Update() {

		// Gives 5 coins only when the saved LevelCount is not past this scene. For example, on
		// scene 4 with LevelCount 4, coins rise by 5 and LevelCount becomes 5, so a later replay
		// of scene 4 adds nothing. The trigger flag is cleared either way, so each raise is
		// handled once.
		if(soldavik_demo.incr_coin){
			levelno=Application.loadedLevel +1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin+=5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}

		// w is set in the frame the touch ends, before this check runs in the next frame, so wait
		// reaches 6 and Join fires six frames after release.
		if(w)
			wait++;
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		if(over)
			timer++;
		// Reached when over has stayed true for 181 frames, which counts from the frame the
		// completion branch sets it.
		if(timer>180){
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}

		// With two or more fingers down, dragging is blocked until every finger lifts, so a pinch
		// never also moves a piece.
		int touchcount=Input.touchCount;
		if(touchcount==0)
			mov=true;
		if(touchcount>=2)
			mov=false;
		// When every group has joined, the level is solved and touches are ignored from then on.
		if(!whi && !sem && !cou && !raw && !mod && !dar && !uns && !bit && !com && !mil) { return; }

		if (mov && work && touchcount == 1){ 
			
			Touch touch = Input.GetTouch(0); // Access the first touch event
			
			
			// Check for the first touch event
			if (touch.phase == TouchPhase.Began){ 
				
				Ray ray = Camera.main.ScreenPointToRay(touch.position); 
				
				RaycastHit hit; // Store information about the hit
				// g is cleared on each new touch, so later phases act only on an object hit at
				// this touch's start; a miss leaves g null and they skip.
				g=null;
				if (Physics.Raycast(ray, out hit)) {
					g=hit.collider.gameObject;
					// The board plane, the listed button objects and the names L, B, U and R are
					// never dragged as pieces; the plane is handled separately below.
					if(g.name!="Plane"&& g.name!="L" && g.name!="B" && g.name!="U" && g.name!= "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
						// The draggable unit is the hit collider's parent. Parents with the listed
						// UI names keep their position unchanged.
						t = g.transform.parent; 
						i=j=-1;
						print(t.name);
					 	if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name =="ref" || t.name=="loading") {
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{
							// A held piece is raised to z=-2, and ObjEnded lowers it to z=-1 on
							// release.
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjBegan (t);
						}
					}
					// Touching the plane drags its parent; ObjMove applies pan limits when that
					// parent is named GameObject.
					if(g.name =="Plane") 
					{ t = g.transform.parent; ObjBegan (t); }
				}
			}
			
			
			// Check for the second touch event - Drag
			if (g != null && touch.phase == TouchPhase.Moved) {
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!= "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
					if(t.name=="Pause" || t.name=="LevelComplete"||t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name =="ref"|| t.name=="loading") {
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);		
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove (t);
					}
				}
				if(g.name=="Plane")
				{ ObjMove (t);}
			}
			
			
			// Check for the third touch event - Stationary
			if (g != null && touch.phase == TouchPhase.Stationary) {
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!= "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
					if(t.name=="Pause" || t.name=="LevelComplete"||t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name =="ref"|| t.name=="loading") {
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);		
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove (t);
					}
				}
				if(g.name=="Plane")
				{ ObjMove (t);}
			}
			
			
			// Check for the fourth touch event Ended
			if (g != null && touch.phase == TouchPhase.Ended) {
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!= "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name =="ref" || t.name=="loading") {
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjEnded (t);	
					}
				}
				if(g.name=="Plane")
				{ ObjEnded (t);}
				// Set for any ended touch that began on an object, including UI parents, so Join
				// also runs after those.
				w=true;
				}
		}
		
	}
	
	/// <summary>
	/// Stores the start position and the object's screen depth. It also stores the offset between
	/// the object and the point under the finger, so the piece does not jump to the finger. For
	/// example, an object at (3,2) touched where the world point is (3.4,2.1) gets offset
	/// (-0.4,-0.1). Must run before ObjMove or ObjEnded for the same touch.
	/// </summary>
	void ObjBegan(Transform t1) {
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(
			new Vector3( Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z) );
		TempPos=t1.position;
	}
	void ObjMove(Transform t1) {
			// Use the two functions below for detecting drag movement
		Vector3 curScreenPoint = 
			new Vector3( Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		// Projects the finger back to the object's original screen depth and adds the stored
		// offset, so the grab point stays under the finger.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Pans the board within limits that widen as the camera zooms in. For example, size 12.5
		// clamps x and y to ±3, and size 10.5 clamps x to ±4 and y to ±5. Size above 14.4 up to 15
		// locks the board at 0, and a size outside 8 to 15 matches no branch, so the board stays
		// put.
		if(t1.name=="GameObject") {
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15) {
				if(curPosition.x>0) {curPosition.x=0;}
				if(curPosition.x<-0) {curPosition.x=-0;}
				if(curPosition.y>0) {curPosition.y=0;}
				if(curPosition.y<-0) {curPosition.y=-0;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4f) {
				if(curPosition.x>1) {curPosition.x=1;}
				if(curPosition.x<-1) {curPosition.x=-1;}
				if(curPosition.y>1) {curPosition.y=1;}
				if(curPosition.y<-1) {curPosition.y=-1;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14) {
				if(curPosition.x>2) {curPosition.x=2;}
				if(curPosition.x<-2) {curPosition.x=-2;}
				if(curPosition.y>2) {curPosition.y=2;}
				if(curPosition.y<-2) {curPosition.y=-2;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13) {
				if(curPosition.x>3) {curPosition.x=3;}
				if(curPosition.x<-3) {curPosition.x=-3;}
				if(curPosition.y>3) {curPosition.y=3;}
				if(curPosition.y<-3) {curPosition.y=-3;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12) {
				if(curPosition.x>3) {curPosition.x=3;}
				if(curPosition.x<-3) {curPosition.x=-3;}
				if(curPosition.y>4) {curPosition.y=4;}
				if(curPosition.y<-4) {curPosition.y=-4;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11) {
				if(curPosition.x>4) {curPosition.x=4;}
				if(curPosition.x<-4) {curPosition.x=-4;}
				if(curPosition.y>5) {curPosition.y=5;}
				if(curPosition.y<-5) {curPosition.y=-5;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10) {
				if(curPosition.x>4) {curPosition.x=4;}
				if(curPosition.x<-4) {curPosition.x=-4;}
				if(curPosition.y>6) {curPosition.y=6;}
				if(curPosition.y<-6) {curPosition.y=-6;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9) {
				if(curPosition.x>5) {curPosition.x=5;}
				if(curPosition.x<-5) {curPosition.x=-5;}
				if(curPosition.y>7) {curPosition.y=7;}
				if(curPosition.y<-7) {curPosition.y=-7;}
				t1.position=curPosition;
			}
		}
		else {
			// Pieces always follow the finger. While NewRay.flag is false, a position is appended
			// only when it differs from the last one, and j tracks the newest entry. While the
			// flag is true, the trail and j freeze at the last position recorded.
			t1.position = curPosition;
			if(!NewRay.flag)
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
			// Refreshes alignment flags on every move, so they reflect the piece's live position.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Rounds the release point to whole numbers. The board is simply snapped. A piece is placed at
	/// the rounded point when NewRay.flag is false; otherwise it is moved back along its trail.
	/// </summary>
	void ObjEnded(Transform t1) {
		float l= Mathf.Round(t1.position.x); 
		float b= Mathf.Round(t1.position.y);
		if(t1.name=="GameObject") {
			t1.position = new Vector3(l,b,t1.position.z);
		}
		 else
		{
			// This first placement at z=-2 is overwritten by the block below in every case.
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
				t1.position=new Vector3(l,b,-2);
				}
			// Steps back two trail entries: with j=5, the piece lands on rounded pos[3]. With j=1,
			// it goes to pos[0] and then to the drag start, scanPos. With j=-1 it returns to
			// TempPos. In every case it ends at z=-1 and NewRay.doray is cleared.
			if(NewRay.flag)
			{	
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else{
				j--;
				t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);
				if(NewRay.flag==true)
				{
						if(j==-1)
					{
					t1.position=new Vector3(scanPos.x,scanPos.y,-1);
					}
					else{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);
						}
				}
				NewRay.doray=false;
				}
			}
			else
			{
				// t is the transform Update passed in as t1, so this keeps the rounded x and y set
				// just above and only lowers z to -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
		
	}
	/// <summary>
	/// k starts as the plane, so if no group joins in this call, the completion branch below
	/// reparents from the plane.
	/// </summary>
	void Join () {
		Transform k=plane;
		JoiningFlag();
		JoiningFlag();
		// Pattern for each group: if it is still unjoined and all its piece flags are set, count
		// rises and may play the connect sound. k becomes the parent of the group's target
		// transform, every descendant of each piece moves under k, and the group flag is cleared
		// so it joins only once.
		if(whi && FiR==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.MiR.parent;	
			// GetComponentsInChildren returns the root as well, so it is skipped by name; any
			// descendant with the same name as the root is skipped too.
			foreach (Transform child in ForJoin122.HiR.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HiR.transform.name) {
					// The list is built before the loop, so detaching children here still visits
					// grandchildren later and reparents them straight under k, flattening the
					// hierarchy.
					child.DetachChildren();
					child.parent=k;
					// Only descendants with the group's tag become visible; the tag differs per
					// piece, here "Run", elsewhere "RunR", "RunL", "RunU" or "RunD".
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			whi=false;
		}
		if(sem && Fe3R==true && Fi1R==true && Fw1R==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.Me3R.parent;
			foreach (Transform child in ForJoin122.He3R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.He3R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Hi1R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hi1R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Hw1R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hw1R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			sem=false;
		}
		if(cou && FoR==true && FvR==true && FrR==true && FuR==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.MoR.parent;
			foreach (Transform child in ForJoin122.HoR.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HoR.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.HvR.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HvR.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="RunR")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.HrR.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HrR.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.HuR.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HuR.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			cou=false;
		}
		if(raw && Fa1R==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.Ma1R.parent;
			foreach (Transform child in ForJoin122.Ha1R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Ha1R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="RunL")
					{
						child.renderer.enabled=true;
					}
				}
			}
			raw=false;
		}
		if(mod && Fo3R==true && Fe12R==true && Fi3R==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.Mo3R.parent;
			foreach (Transform child in ForJoin122.Ho3R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Ho3R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="RunL")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.He12R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.He12R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Hi3R.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hi3R.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			mod=false;
		}
		if(dar && FaR==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.MaR.parent;
			foreach (Transform child in ForJoin122.HaR.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HaR.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			dar=false;
		}
		if(uns && Fs2D==true && Fe6D==true && Fn1D==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.Ms2D.parent;
			foreach (Transform child in ForJoin122.Hs2D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hs2D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="RunU")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.He6D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.He6D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Hn1D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hn1D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			uns=false;
		}
		if(bit && FiD==true && Ft2D==true && FrD==true && Fw3D==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.MiD.parent;
			
			foreach (Transform child in ForJoin122.HiD.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HiD.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="RunD")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Ht2D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Ht2D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.HrD.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.HrD.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Hw3D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hw3D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			bit=false;
		}
		if(com && Fo1D==true && Fo2D==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.Mo1D.parent;
			
			foreach (Transform child in ForJoin122.Ho1D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Ho1D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			foreach (Transform child in ForJoin122.Ho2D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Ho2D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			com=false;
		}
		if(mil && Fi2D==true) {
			count++;
			if(count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			k=ForJoin122.Mi2D.parent;
			foreach (Transform child in ForJoin122.Hi2D.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=ForJoin122.Hi2D.transform.name) {
					child.DetachChildren();
					child.parent=k;
					if(child.tag=="RunU")
					{
						child.renderer.enabled=true;
					}
				}
			}
			mil=false;
		}
		// Runs once, because music is cleared inside. It disables pinch zoom, back navigation and
		// the coin, hint and bulb UI. It plays the success sound and starts the particles, then
		// gathers k and its descendants under mid. It recenters mid and the plane and sets the
		// zoom to 12, then turns on the light and sets over to start the 180-frame countdown.
		if(!whi && !sem && !cou && !raw && !mod && !dar && !uns && !bit && !com && !mil && music==true) {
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
			// k is the parent of the last group joined in this call; k itself is returned here too
			// and moved under mid.
			foreach (Transform child in k.transform.GetComponentsInChildren<Transform>()) {
				if(child.name!=mid.name) {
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
			// Same first-completion test as the coin award in Update; here it only raises
			// soldavik_demo.dowork.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork=true;
			}
			// Event name is "Level " plus the scene index, for example "Level 7".
			FlurryManager.logEvent("Level "+lno);
			// Pushes the saved coin and hint totals to this user's row. The callback reads
			// t.Result without checking for failure or a missing row, and it runs outside the main
			// thread, so PlayerPrefs is read before it.
			var q = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			q.FirstAsync().ContinueWith((System.Threading.Tasks.Task<ParseObject> t) => {
				ParseObject n = t.Result;
				n["total_coin_count"] = totalCoins;
				n["total_hint_used_count"] = totalHints;
				n.SaveAsync();
			});
		}
	}
	
	/// <summary>
	/// For each unjoined group, a piece flag becomes true only when three checks pass: its
	/// ForJoin122 distance is under 0.6, the piece's collider has the expected name, and the
	/// collider's position equals the target's on one axis exactly. The comparison is exact float
	/// equality, so it relies on ObjEnded's rounding; x=3 against 3.0001 fails. Flags of joined
	/// groups are left as they were, and Join ignores them.
	/// </summary>
	void JoiningFlag () {
		// Groups uns, bit, com and mil compare the x coordinate.
		if(uns) {
			if(ForJoin122.Ds2D<0.6f && ForJoin122.Hs2D.collider.name=="w2") {
				if(ForJoin122.Hs2D.collider.transform.position.x==ForJoin122.Ms2D.position.x)
					Fs2D=true;
				else
					Fs2D=false;
			}
			else {
				Fs2D=false;
			}
			if(ForJoin122.De6D<0.6f && ForJoin122.He6D.collider.name=="e7") {
				if(ForJoin122.He6D.collider.transform.position.x==ForJoin122.Me6D.position.x)
					Fe6D=true;
				else
					Fe6D=false;
			}
			else {
				Fe6D=false;
			}
			if(ForJoin122.Dn1D<0.6f && ForJoin122.Hn1D.collider.name=="e9") {
				if(ForJoin122.Hn1D.collider.transform.position.x==ForJoin122.Mn1D.position.x)
					Fn1D=true;
				else
					Fn1D=false;
			}
			else {
				Fn1D=false;
			}
		}
		if(bit) {
			if(ForJoin122.DiD<0.6f && ForJoin122.HiD.collider.name=="t1") {
				if(ForJoin122.HiD.collider.transform.position.x==ForJoin122.MiD.position.x)
					FiD=true;
				else
					FiD=false;
			}
			else {
				FiD=false;
			}
			if(ForJoin122.Dt2D<0.6f && ForJoin122.Ht2D.collider.name=="e4") {
				if(ForJoin122.Ht2D.collider.transform.position.x==ForJoin122.Mt2D.position.x)
					Ft2D=true;
				else
					Ft2D=false;
			}
			else {
				Ft2D=false;
			}
			if(ForJoin122.DrD<0.6f && ForJoin122.HrD.collider.name=="s3") {
				if(ForJoin122.HrD.collider.transform.position.x==ForJoin122.MrD.position.x)
					FrD=true;
				else
					FrD=false;
			}
			else {
				FrD=false;
			}
			if(ForJoin122.Dw3D<0.6f && ForJoin122.Hw3D.collider.name=="e10") {
				if(ForJoin122.Hw3D.collider.transform.position.x==ForJoin122.Mw3D.position.x)
					Fw3D=true;
				else
					Fw3D=false;
			}
			else {
				Fw3D=false;
			}
		}
		if(com) {
			if(ForJoin122.Do1D<0.6f && ForJoin122.Ho1D.collider.name=="m3") {
				if(ForJoin122.Ho1D.collider.transform.position.x==ForJoin122.Mo1D.position.x)
					Fo1D=true;
				else
					Fo1D=false;
			}
			else {
				Fo1D=false;
			}
			if(ForJoin122.Do2D<0.6f && ForJoin122.Ho2D.collider.name=="u3") {
				if(ForJoin122.Ho2D.collider.transform.position.x==ForJoin122.Mo2D.position.x)
					Fo2D=true;
				else
					Fo2D=false;
			}
			else {
				Fo2D=false;
			}
		}
		if(mil) {
			if(ForJoin122.Di2D<0.6f && ForJoin122.Hi2D.collider.name=="l") {
				if(ForJoin122.Hi2D.collider.transform.position.x==ForJoin122.Mi2D.position.x)
					Fi2D=true;
				else
					Fi2D=false;
			}
			else {
				Fi2D=false;
			}
		}
		
		// Groups whi, sem, cou, raw, mod and dar compare the y coordinate instead.
		if(whi) {
			if(ForJoin122.DiR<0.6f && ForJoin122.HiR.collider.name=="t") {
				if(ForJoin122.HiR.collider.transform.position.y==ForJoin122.MiR.position.y)
					FiR=true;
				else
					FiR=false;
			}
			else {
				FiR=false;
			}
		}
		if(sem) {
			if(ForJoin122.De3R<0.6f && ForJoin122.He3R.collider.name=="m") {
				if(ForJoin122.He3R.collider.transform.position.y==ForJoin122.Me3R.position.y)
					Fe3R=true;
				else
					Fe3R=false;
			}
			else {
				Fe3R=false;
			}
			if(ForJoin122.Di1R<0.6f && ForJoin122.Hi1R.collider.name=="s") {
				if(ForJoin122.Hi1R.collider.transform.position.y==ForJoin122.Mi1R.position.y)
					Fi1R=true;
				else
					Fi1R=false;
			}
			else {
				Fi1R=false;
			}
			if(ForJoin122.Dw1R<0.6f && ForJoin122.Hw1R.collider.name=="e2") {
				if(ForJoin122.Hw1R.collider.transform.position.y==ForJoin122.Mw1R.position.y)
					Fw1R=true;
				else
					Fw1R=false;
			}
			else {
				Fw1R=false;
			}
		}
		if(cou) {
			if(ForJoin122.DoR<0.6f && ForJoin122.HoR.collider.name=="u2") {
				if(ForJoin122.HoR.collider.transform.position.y==ForJoin122.MoR.position.y)
					FoR=true;
				else
					FoR=false;
			}
			else {
				FoR=false;
			}
			if(ForJoin122.DvR<0.6f && ForJoin122.HvR.collider.name=="e5") {
				if(ForJoin122.HvR.collider.transform.position.y==ForJoin122.MvR.position.y)
					FvR=true;
				else
					FvR=false;
			}
			else {
				FvR=false;
			}
			if(ForJoin122.DrR<0.6f && ForJoin122.HrR.collider.name=="t3") {
				if(ForJoin122.HrR.collider.transform.position.y==ForJoin122.MrR.position.y)
					FrR=true;
				else
					FrR=false;
			}
			else {
				FrR=false;
			}
			if(ForJoin122.DuR<0.6f && ForJoin122.HuR.collider.name=="r3") {
				if(ForJoin122.HuR.collider.transform.position.y==ForJoin122.MuR.position.y)
					FuR=true;
				else
					FuR=false;
			}
			else {
				FuR=false;
			}
		}
		if(raw) {
			if(ForJoin122.Da1R<0.6f && ForJoin122.Ha1R.collider.name=="w3") {
				if(ForJoin122.Ha1R.collider.transform.position.y==ForJoin122.Ma1R.position.y)
					Fa1R=true;
				else
					Fa1R=false;
			}
			else {
				Fa1R=false;
			}
		}
		if(mod) {
			if(ForJoin122.Do3R<0.6f && ForJoin122.Ho3R.collider.name=="d1") {
				if(ForJoin122.Ho3R.collider.transform.position.y==ForJoin122.Mo3R.position.y)
					Fo3R=true;
				else
					Fo3R=false;
			}
			else {
				Fo3R=false;
			}
			if(ForJoin122.De12R<0.6f && ForJoin122.He12R.collider.name=="l") {
				if(ForJoin122.He12R.collider.transform.position.y==ForJoin122.Me12R.position.y)
					Fe12R=true;
				else
					Fe12R=false;
			}
			else {
				Fe12R=false;
			}
			if(ForJoin122.Di3R<0.6f && ForJoin122.Hi3R.collider.name=="n3") {
				if(ForJoin122.Hi3R.collider.transform.position.y==ForJoin122.Mi3R.position.y)
					Fi3R=true;
				else
					Fi3R=false;
			}
			else {
				Fi3R=false;
			}
		}
		if(dar) {
			if(ForJoin122.DaR<0.6f && ForJoin122.HaR.collider.name=="r1") {
				if(ForJoin122.HaR.collider.transform.position.y==ForJoin122.MaR.position.y)
					FaR=true;
				else
					FaR=false;
			}
			else {
				FaR=false;
			}
		}
	}
}

/*
 * Runs one puzzle level driven by single-finger touch. Update raycasts each new touch and routes
 * its phases to ObjBegan, ObjMove and ObjEnded, which either pan the board (the transform named
 * "GameObject") within zoom-dependent bounds or drag a piece while recording its path in pos. When
 * a touch ends, Join runs a few frames later; it refreshes twelve link flags through JoiningFlag
 * from ForJoin23's static distances and colliders, and reparents each group whose links all hold.
 * Once all seven static group flags are false, Join shows the completion effects, hands the reward
 * to soldavik_demo and writes coin and hint totals to Parse. Update then raises the level-complete
 * animator after a 180-frame timer.
 */
using UnityEngine;
using Parse;
public class MyTouch23 : MonoBehaviour {

	/// <summary>
	/// The seven group flags all start true in Start, and Join clears each one when its group is
	/// joined. When every one is false, Update ignores touches and Join runs its completion block.
	/// They are static, so other scripts can read them.
	/// </summary>
	public static bool coi;
	public static bool wit;
	public static bool bil;
	public static bool bal;
	public static bool bor;
	public static bool cre;
	public static bool loa;

	/// <summary>
	/// Link flags that JoiningFlag recomputes. Join needs a fixed set of them per group: for
	/// example, wit needs both Fi1R and FdR, while coi needs only FoR.
	/// </summary>
	bool FoR, Fi1R, FdR, Fi2R, Fa2R, Fa3R, FoD, Fr1D, Fr2D, Fd1D, Fl1D, Fa1D;
	/// <summary>
	/// Index in pos of the last recorded position for the current drag, or -1 when none is
	/// recorded; ObjEnded steps it backwards.
	/// </summary>
	private int j;
	/// <summary>
	/// The connect clip plays only while count &lt; 7, which covers the first six joins.
	/// </summary>
	int w1=7;
	private bool music;
	private bool isdown;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	/// <summary>
	/// Distinct positions a piece passes through while NewRay.flag is false; i is the last index
	/// written.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Last recorded drag position. It is used to skip repeats and as the return point when j is
	/// -1.
	/// </summary>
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
	GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame timer in Update, and work gates all dragging once that timer expires.
	/// </summary>
	public static bool over;
	public static bool work;
	private int timer;
	Animator light;
	/// <summary>
	/// At completion every joined piece is reparented under mid, and mid is then recentred.
	/// </summary>
	public Transform mid;
	
	/// <summary>
	/// Next scene index, written in both Update and Join.
	/// </summary>
	public static int levelno;


	void Start (){

		// GameObject.Find returns null for a name the scene lacks, so each lookup here needs that
		// object to exist or the chained call fails.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts pending and every link starts unmet.
		loa=cre=bor=bal=bil=wit=coi=true;
		FoR = Fi1R = FdR = Fi2R = Fa2R = Fa3R = FoD = Fr1D = Fr2D = Fd1D = Fl1D = Fa1D = false;
		music = true;
		// lno goes into the analytics event that Join logs at completion.
		lno = Application.loadedLevel;
		print (lno);
		// The four end effects stay emitter-off and invisible until Join turns them on.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		
		count=0;
		mov=true;
		// Completion state is reset here, so the timer and touch gating start fresh on each scene
		// load.
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	void Update(){
		
		// incr_coin is the return signal for the reward that Join hands off. Coins are paid only
		// when LevelCount <= the current scene index. For example, with loadedLevel 3 and
		// LevelCount 3, coins rise by 5 and LevelCount becomes 4; a later replay of scene 3 sees 4
		// > 3 and pays nothing.
		if(soldavik_demo.incr_coin==true){ 
			
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				coin=coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends. Join fires once wait passes 5, which is the sixth frame
		// after, and then both values are reset.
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
		// When the block below clears over, timer stops at 181. The test then stays true, so this
		// block repeats on every later frame.
		if(over==true)
			timer++;
		if(timer>180)
		{
			
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		var mytouch = Input.touchCount;
		
		// Any touch with two or more fingers blocks dragging until every finger lifts. A pinch
		// that ends with one finger still down therefore does not move anything.
		if(mytouch==0){
			mov=true;
		}
		if(mytouch >=2){
			
			mov=false;
		}
		
		// The empty branch means that once all groups are joined, touch input does nothing.
		if(coi==false && wit==false && bil==false && bal==false && bor==false && cre==false && loa==false){
			
		}
		else
		{
			if(mov && work){
				if(mytouch == 1){
					Touch evt = Input.GetTouch(0);
					if(evt.phase == TouchPhase.Began){
						Ray ray = Camera.main.ScreenPointToRay(evt.position);
						RaycastHit hit;
						
						// g is cleared so the Moved, Stationary and Ended phases skip a touch that
						// began on nothing.
						g=null;
						if (Physics.Raycast(ray, out hit) ) {
							g=hit.collider.gameObject;
							
							// The board plane and the listed names are not dragged as pieces. For
							// any other hit, the parent transform is what moves.
							if(g.name !="Plane" && g.name !="L" && g.name != "B" && g.name !="U" && g.name !="R"  && g.name !="levels" && g.name !="next" &&  g.name !="replay" &&  g.name !="play"){
								t=g.transform.parent;
								// Resetting i and j makes each drag record a fresh path.
								i=-1;
								j=-1;
								print (t.name);
								// UI parents keep their position unchanged. Any other parent is
								// lifted to z = -2 while it is dragged.
								if( t.name=="Pause" || t.name=="LevelComplete" || t.name== "Camera" || t.name=="Question" || t.name== "Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
									t.position= new Vector3(t.position.x,t.position.y,t.position.z);
								else					
								{
									t.position=new Vector3(t.position.x,t.position.y,-2f);
									ObjBegan(t);
								}
							}
							// Hitting "Plane" pans its parent, the board, without changing its z.
							if(g.name == "Plane"){
								t=g.transform.parent;
								ObjBegan(t);
							}
						}
						
					}
					
					if(g != null && evt.phase == TouchPhase.Moved){
						
						// g and t come from the Began phase; g is null here if that touch hit
						// nothing, and the phases skip it.
						if(g.name !="Plane" && g.name !="L" && g.name != "B" && g.name !="U" && g.name !="R"  && g.name !="levels" && g.name !="next" &&  g.name !="replay" &&  g.name !="play")
						{
							if( t.name=="Pause" || t.name=="LevelComplete" || t.name== "Camera" || t.name=="Question" || t.name== "Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								t.position= new Vector3(t.position.x,t.position.y,t.position.z);
							else					
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
						}
						if(g.name == "Plane"){
							ObjMove(t);
						}
						
					}
					if(g != null && evt.phase == TouchPhase.Stationary){
						
						if(g.name !="Plane" && g.name !="L" && g.name != "B" && g.name !="U" && g.name !="R"  && g.name !="levels" && g.name !="next" &&  g.name !="replay" &&  g.name !="play")
						{
							if( t.name=="Pause" || t.name=="LevelComplete" || t.name== "Camera" || t.name=="Question" || t.name== "Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								t.position= new Vector3(t.position.x,t.position.y,t.position.z);
							else					
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
						}
						if(g.name == "Plane"){
							ObjMove(t);
						}
						
					}
					if(g != null && evt.phase == TouchPhase.Ended){
						if(g.name !="Plane" && g.name !="L" && g.name != "B" && g.name !="U" && g.name !="R"  && g.name !="levels" && g.name !="next" &&  g.name !="replay" &&  g.name !="play")
						{
							if( t.name=="Pause" || t.name=="LevelComplete" || t.name== "Camera" || t.name=="Question" || t.name== "Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								t.position= new Vector3(t.position.x,t.position.y,t.position.z);
							else					
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjEnded(t);
							}
						}
						if(g.name == "Plane"){
							ObjEnded(t);
						}
						// This schedules Join after ObjEnded has already snapped or returned the
						// piece.
						w=true;
					}
					
				}
			}
		}
	}
	/// <summary>
	/// Stores the start position and the offset between the object and the touch, projected at the
	/// object's screen depth. ObjMove reuses screenPoint.z and offset so the grab point stays under
	/// the finger.
	/// </summary>
	void ObjBegan(Transform t1){
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset =scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	/// <summary>
	/// The board is clamped to a box chosen by this object's camera orthographicSize; a larger size
	/// leaves less room to pan. For example, size 12.5 clamps x and y to [-3, 3], and size 8.5
	/// clamps x to [-5, 5] and y to [-7, 7]. Outside 8 to 15 no branch matches, and the board does
	/// not move.
	/// </summary>
	void ObjMove(Transform t1){
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		if(t1.name=="GameObject"){
			
			// Above 14.4 both axes clamp to 0, which pins the board at the origin.
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15f ){
				if(curPosition.x>0f)
				{
					curPosition.x =0f;
				}
				if(curPosition.x<-0f)
				{
					curPosition.x =-0f;
				}
				if(curPosition.y<-0f)
				{
					curPosition.y =-0f;
				}
				if(curPosition.y>0f)
				{
					curPosition.y =0f;
				}
				t1.position = curPosition;
				
				
			}
			
			// A size of exactly 14.4 falls in this branch, not the one above.
			if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4 ){
				
				
				if(curPosition.x>1f)
				{
					curPosition.x =1f;
				}
				if(curPosition.x<-1f)
				{
					curPosition.x =-1f;
				}
				if(curPosition.y<-1f)
				{
					curPosition.y =-1f;
				}
				if(curPosition.y>1f)
				{
					curPosition.y =1f;
				}
				
				//1 to -1
				t1.position = curPosition;
			}
			
			
			if(camera.orthographicSize>=13f && camera.orthographicSize<14f ){
				
				
				if(curPosition.x>2f)
				{
					curPosition.x =2f;
				}
				if(curPosition.x<-2f)
				{
					curPosition.x =-2f;
				}
				if(curPosition.y<-2f)
				{
					curPosition.y =-2f;
				}
				if(curPosition.y>2f)
				{
					curPosition.y =2f;
				}
				//2 to -2
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=12f && camera.orthographicSize<13f ){
				
				
				if(curPosition.x>3f)
				{
					curPosition.x =3f;
				}
				if(curPosition.x<-3f)
				{
					curPosition.x =-3f;
				}
				if(curPosition.y<-3f)
				{
					curPosition.y =-3f;
				}
				if(curPosition.y>3f)
				{
					curPosition.y =3f;
				}
				//3 to -3
				t1.position = curPosition;
			}
			
			// From this range down, y is allowed to travel further than x.
			if(camera.orthographicSize>=11f && camera.orthographicSize<12f ){
				
				
				if(curPosition.x>3f)
				{
					curPosition.x =3f;
				}
				if(curPosition.x<-3f)
				{
					curPosition.x =-3f;
				}
				if(curPosition.y<-4f)
				{
					curPosition.y =-4f;
				}
				if(curPosition.y>4f)
				{
					curPosition.y =4f;
				}
				//4 to -4
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=10f && camera.orthographicSize<11f ){
				
				
				if(curPosition.x>4f)
				{
					curPosition.x =4f;
				}
				if(curPosition.x<-4f)
				{
					curPosition.x =-4f;
				}
				if(curPosition.y<-5f)
				{
					curPosition.y =-5f;
				}
				if(curPosition.y>5f)
				{
					curPosition.y =5f;
				}
				
				//5 to -5
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=9f && camera.orthographicSize<10f ){
				
				
				if(curPosition.x>4f)
				{
					curPosition.x =4f;
				}
				if(curPosition.x<-4f)
				{
					curPosition.x =-4f;
				}
				if(curPosition.y<-6f)
				{
					curPosition.y =-6f;
				}
				if(curPosition.y>6f)
				{
					curPosition.y =6f;
				}
				//6 to -6
				t1.position = curPosition;
			}
			
			
			if(camera.orthographicSize>=8f && camera.orthographicSize<9f){
				
				
				if(curPosition.x>5f)
				{
					curPosition.x =5f;
				}
				if(curPosition.x<-5f)
				{
					curPosition.x =-5f;
				}
				if(curPosition.y<-7f)
				{
					curPosition.y =-7f;
				}
				if(curPosition.y>7f)
				{
					curPosition.y =7f;
				}
				//7 to -7
				t1.position = curPosition;
			}
			
		}else{
			// Pieces follow the finger with no bounds.
			t1.position = curPosition;
			
			// Only changed positions are appended. For example, a drag through (1,1), (1,1), (2,1)
			// leaves pos[0]=(1,1), pos[1]=(2,1) and j=1. While NewRay.flag is set, nothing is
			// recorded, so j keeps pointing at the last position seen before that.
			if(!NewRay.flag){
				
				if(i ==-1){
					
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
					
				}
				else{
					if(t1.position != TempPos){
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
				}
				j=i;
				
				
			}
			// Link flags are refreshed on every move frame as well as in Join.
			JoiningFlag();
		}
		
	}
	/// <summary>
	/// Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4. This
	/// matters because JoiningFlag compares positions for exact equality.
	/// </summary>
	void ObjEnded(Transform t1){
		
		float w=Mathf.Round(t1.position.x);
		float h=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){
			t1.position= new Vector3(w,h,t1.position.z);
		}
		if(t1.name!="GameObject"){
			
			// With NewRay.flag set, the piece goes back to its last recorded position, or to
			// TempPos if none was recorded. Otherwise it snaps to whole x and y.
			if(NewRay.flag){
				
				if(j==-1){
					t1.position=TempPos;
					
				}
				else{
					
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
					
				}
				
			}
			else{
				
				t1.position=new Vector3(w,h,-2f);
			}
			
			// When the flag is set, the piece steps back up to two recorded positions and falls
			// back to scanPos when j runs out. For example, with j=3 the first step gives pos[2]
			// and the inner check gives pos[1]. Both steps end at z = -1.
			if(NewRay.flag){
				if(j==-1){
					t1.position= new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
				}
				else{
					// If j is 0 this reaches -1, and the piece goes back to where the drag began.
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					// NewRay.flag was already true to reach here, so this second step back runs
					// unless the flag changes in between.
					if(NewRay.flag)
					{
						if(j==-1){
							
							t1.position= new Vector3(scanPos.x,scanPos.y,-1f);
							
						}
						else{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
							
						}
					}
					NewRay.doray=false;
				}
			}
			else{
				// Keeps the snapped x and takes y from t. When called from Update, t is the same
				// transform passed in as t1.
				t1.position= new Vector3(t1.position.x,t.position.y,-1f);
				
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// par defaults to the board and becomes the parent of each group joined in this call. Each
	/// group pays its count and sound once, moves every descendant of its H transform (except that
	/// root) under par, and clears its group flag so it cannot join again.
	/// </summary>
	void Join(){
		Transform par=plane;
		JoiningFlag();
		JoiningFlag();
		if(coi && FoR){
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.MoR.parent;
			Transform[] o= ForJoin23.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o){
				if(child.name!=ForJoin23.HoR.transform.name){
					// DetachChildren lifts each node's own children off, so every descendant ends
					// up directly under par rather than nested.
					child.DetachChildren();
					child.parent=par;
					// Only descendants tagged "Run" are made visible. The Ha3R set below uses
					// "RunU" instead.
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			coi=false;
		}
		if(wit && Fi1R && FdR)
		{
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.Mi1R.parent;
			Transform[] o1= ForJoin23.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o1){
				if(child.name!=ForJoin23.Hi1R.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			Transform[] o2= ForJoin23.HdR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o2){
				if(child.name!=ForJoin23.HdR.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			wit=false;
		}
		if(bil && Fi2R)
		{
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.Mi2R.parent;
			Transform[] o= ForJoin23.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o){
				if(child.name!=ForJoin23.Hi2R.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			bil=false;
		}
		if(bal && Fa2R && Fa3R)
		{
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.Ma2R.parent;
			Transform[] o= ForJoin23.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o){
				if(child.name!=ForJoin23.Ha2R.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			Transform[] o1= ForJoin23.Ha3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o1){
				if(child.name!=ForJoin23.Ha3R.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "RunU"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			bal=false;
		}
		if(bor && FoD && Fr1D)
		{
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.MoD.parent;
			Transform[] o= ForJoin23.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o){
				if(child.name!=ForJoin23.HoD.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			Transform[] o1= ForJoin23.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o1){
				if(child.name!=ForJoin23.Hr1D.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			bor=false;
		}
		if(cre && Fr2D && Fd1D)
		{
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.Mr2D.parent;
			Transform[] o= ForJoin23.Hr2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o){
				if(child.name!=ForJoin23.Hr2D.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			Transform[] o1= ForJoin23.Hd1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o1){
				if(child.name!=ForJoin23.Hd1D.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			cre=false;
		}
		if(loa && Fl1D && Fa1D)
		{
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}
			par=ForJoin23.Ml1D.parent;
			Transform[] o= ForJoin23.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o){
				if(child.name!=ForJoin23.Hl1D.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			Transform[] o1= ForJoin23.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o1){
				if(child.name!=ForJoin23.Ha1D.transform.name){
					child.DetachChildren();
					child.parent=par;
					if(child.tag == "Run"){
						
						child.renderer.enabled = true;
					}
					
				}
			}
			loa=false;
		}	
		
		
		// music makes this completion block run only once. par is the parent of the last group
		// joined in this call, or the board if none joined here, and all of its descendants except
		// mid move under mid.
		if(coi==false && wit==false && bil==false && bal==false && bor== false && cre==false && loa==false && music){
		
			// Panning and pinching are shut off, and the board is recentred at size 12 before the
			// end effects play.
			pinch=GetComponent<PinchZoom>();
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
			audio.clip = success;
			audio.Play ();
			
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			Transform[] o1= par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in o1){
				if(child.name!=mid.name){
					child.DetachChildren();
					child.parent=mid;
					
				}
			}
			mid.position= new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position= new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
			// The reward itself is handed off through soldavik_demo.dowork; Update then applies it when
			// soldavik_demo.incr_coin comes back true.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			// The event name uses the scene index read in Start.
			FlurryManager.logEvent("Level " + lno);
			
			// UPDATE TOTAL COIN
			var userQuery = Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", Parse.ParseUser.CurrentUser.Username);
			// Totals are read now, before the query runs, so the continuation writes the values
			// from this moment.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			userQuery.FirstAsync().ContinueWith(t => 
			{
				// Inside the continuation, t is the query task, not the field t. The row found for
				// the current user name gets both totals and is saved.
				var userDataObj = t.Result;
				
				
				userDataObj["total_coin_count"] = totalCoins;
				userDataObj["total_hint_used_count"] = totalHints;
				
				userDataObj.SaveAsync();
			});
			
		}
	}
	/// <summary>
	/// For each pending group, a link holds only when three things are true: ForJoin23's distance
	/// is strictly below 0.6, the collider reported for the H side has the expected name, and the
	/// two sides match exactly on one axis. That axis is x for the D links and y for the R links.
	/// For example, DoD 0.4 with collider "r" and equal x sets FoD, while DoD 0.6 clears it. Joined
	/// groups are skipped, so their flags keep their last values.
	/// </summary>
	void JoiningFlag(){
		
		if(bor){
			if(ForJoin23.DoD < 0.6 && ForJoin23.HoD.collider.name == "r"){
				
				if(ForJoin23.HoD.collider.transform.position.x == ForJoin23.MoD.position.x){
					FoD = true;
					
					
				}else{
					FoD=false;
				}
				
			}
			else{
				FoD=false;
			}
			
			if(ForJoin23.Dr1D < 0.6 && ForJoin23.Hr1D.collider.name == "o1"){
				
				if(ForJoin23.Hr1D.collider.transform.position.x == ForJoin23.Mr1D.position.x){
					Fr1D = true;
					
				}else{
					Fr1D=false;
				}
				
			}
			else Fr1D=false;
		}
		//=======================================================
		if(cre){
			if(ForJoin23.Dr2D < 0.6 && ForJoin23.Hr2D.collider.name == "e"){
				
				if(ForJoin23.Hr2D.collider.transform.position.x == ForJoin23.Mr2D.position.x){
					Fr2D = true;
					
				}else{
					Fr2D=false;
				}
				
			}
			else Fr2D=false;
			
			
			if(ForJoin23.Dd1D < 0.6 && ForJoin23.Hd1D.collider.name == "i2"){
				
				if(ForJoin23.Hd1D.collider.transform.position.x == ForJoin23.Md1D.position.x){
					Fd1D = true;
					
				}else{
					Fd1D=false;
				}
				
			}
			else Fd1D=false;
		}
		//========================================================
		if(loa){
			if(ForJoin23.Dl1D < 0.6 && ForJoin23.Hl1D.collider.name == "o2"){
				
				if(ForJoin23.Hl1D.collider.transform.position.x == ForJoin23.Ml1D.position.x){
					
					Fl1D = true;
					
				}else{
					Fl1D=false;
				}
				
			}
			else   Fl1D=false;
			
			
			if(ForJoin23.Da1D < 0.6 && ForJoin23.Ha1D.collider.name == "n1"){
				
				
				if(ForJoin23.Ha1D.collider.transform.position.x == ForJoin23.Ma1D.position.x){
				
					Fa1D = true;
					
				}else{
					Fa1D=false;
				}
				
			}
			else   Fa1D=false;
		}
		//==================================================
		if(coi){
			if(ForJoin23.DoR < 0.6 && ForJoin23.HoR.collider.name == "i"){
				if(ForJoin23.HoR.collider.transform.position.y == ForJoin23.MoR.position.y){
					FoR = true;
					
				}else{
					FoR=false;
				}
				
			}
			else FoR=false;
		}
		//==============================================================
		if(wit){
			if(ForJoin23.Di1R < 0.6 && ForJoin23.Hi1R.collider.name == "t"){
				if(ForJoin23.Hi1R.collider.transform.position.y == ForJoin23.Mi1R.position.y){
					Fi1R = true;
					
				}else{
					Fi1R=false;
				}
				
			}
			else Fi1R=false;
			//===========================================
			if(ForJoin23.DdR < 0.6 && ForJoin23.HdR.collider.name == "r2"){
				if(ForJoin23.HdR.collider.transform.position.y == ForJoin23.MdR.position.y){
					FdR = true;
					
				}else{
					FdR=false;
				}
				
			}
			else FdR=false;
		}
		//==================================================================
		if(bil){
			if(ForJoin23.Di2R < 0.6 && ForJoin23.Hi2R.collider.name == "l"){
				if(ForJoin23.Hi2R.collider.transform.position.y == ForJoin23.Mi2R.position.y){
					Fi2R = true;
					
				}else{
					Fi2R=false;
				}
				
			}
			else Fi2R=false;
			
		}
		//==============================================================================
		if(bal){
			if(ForJoin23.Da2R < 0.6 && ForJoin23.Ha2R.collider.name == "l2"){
				if(ForJoin23.Ha2R.collider.transform.position.y == ForJoin23.Ma2R.position.y){
					Fa2R = true;
					
				}else{
					Fa2R=false;
				}
				
			}
			else Fa2R=false;
			//==================================
			if(ForJoin23.Da3R < 0.6 && ForJoin23.Ha3R.collider.name == "n1"){
				if(ForJoin23.Ha3R.collider.transform.position.y == ForJoin23.Ma3R.position.y){
					Fa3R = true;
					
				}else{
					Fa3R=false;
				}
				
			}
			else
				Fa3R=false;
			
		}
		
	}
	/// <summary>
	/// Starts at -1 so the first move of a drag writes pos[0].
	/// </summary>
	private int i=-1;
	int lno;
	int coin;
	/// <summary>
	/// Number of groups joined so far; it gates the connect sound against w1.
	/// </summary>
	int count;
	int wait;
	bool w;
	
	/// <summary>
	/// Clips are public, so they are set from the Inspector.
	/// </summary>
	public AudioClip connect;
	public AudioClip success;
	/// <summary>
	/// These objects are hidden at completion, and the back, rajmudra and bulb objects also lose
	/// their colliders.
	/// </summary>
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	
	
}

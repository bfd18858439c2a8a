/*
 * Runs one puzzle level. One-finger touches drag either a piece or the board, two-finger touches
 * turn dragging off, and each release snaps the piece to whole units. Update sends each touch
 * phase to ObjBegan, ObjMove or ObjEnded, which share the drag origin, the touch offset and a
 * position history in pos indexed by i and j. Six frames after each release, Join refreshes
 * per-piece flags through JoiningFlag, using distances and transforms from ForJoin156, and
 * reparents each finished group under a shared parent. Once all eight groups are joined it plays
 * the success effects and writes coin and hint totals to a Parse table, and 181 frames later the
 * LevelComplete animation starts and touch handling stops.
 */
using UnityEngine;
using Parse;
public class MyTouch156 : MonoBehaviour {
	//flag to check rods orintation ,to join rods
	public static bool tec;
	public static bool per;
	public static bool sub;
 	public static bool dri;
	public static bool fla;
	public static bool blo;
	public static bool off;
	public static bool reb;
	/// <summary>
	/// Per-piece flags written by JoiningFlag. A group joins only when every flag in its set is
	/// true, for example FcR and FiR for tec, or Fb2R, Ft2R and Fu2R for sub.
	/// </summary>
	bool FcR=false,FiR=false,Fi1R=false,Ft1R=false,Fb2R=false,Ft2R=false,Fu2R=false;
	bool FrD=false,Fb1D=false,FlD=false,Fr1D=false,Fb2D=false,Fo1D=false,Ff2D=false,Fi3D=false,Fe5D=false,Fu3D=false;
	/// <summary>
	/// Index into pos of the position a released piece returns to. It is -1 when there is no
	/// history, and ObjEnded may lower it.
	/// </summary>
	int j;
	bool music,isdown=false;
	/// <summary>
	/// i is the last written index of pos and is -1 before any entry. Because count must stay below
	/// w1, a value of 8 lets only the first seven joins play the connect clip.
	/// </summary>
	int i=-1,w1=8;
	/// <summary>
	/// scanPos is where the dragged object stood at touch start and offset keeps the finger's grab
	/// point on the object. screenPoint holds the object's screen depth for later conversions, and
	/// TempPos is the last recorded drag position.
	/// </summary>
	Vector3 scanPos,offset,screenPoint,TempPos,q;
	//for position where user has drag object 
	Vector3 [] pos=new Vector3[5000];
	float l;
	Vector3 Border;
	Transform t;
	/// <summary>
	/// False from the moment two or more fingers touch until all fingers lift, so a pinch never
	/// turns into a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	// flag for level complited or not
	public static bool over;
	public static bool work;
	/// <summary>
	/// Counts frames once over is true. Past 180 the LevelComplete animation starts.
	/// </summary>
	int timer=0;
	Animator light;
	/// <summary>
	/// Receives every joined piece when the level is complete.
	/// </summary>
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far. wait counts frames after a release while w is
	/// true.
	/// </summary>
	int count=0,wait;
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	/// <summary>
	/// Find returns null for a name that is absent from the scene, so every GetComponent and field
	/// access that follows depends on these objects existing. Start then resets the group and piece
	/// flags, hides the four emitters, turns the light animation off and reopens input with work
	/// true and over false.
	/// </summary>
	void Start () {
		back=GameObject.Find ("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");

		level=GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find ("GameObject").GetComponent<Transform>();
		p=GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		tec=reb=off=blo=fla=dri=sub=per=true;
		FcR=FiR=Fi1R=Ft1R=Fb2R=Ft2R=Fu2R=FrD=Fb1D=FlD=Fr1D=Fb2D=Fo1D=Ff2D=Fi3D=Fe5D=Fu3D=false;
		music=true;
		// lno keeps the scene index for the analytics event sent on completion.
		lno=Application.loadedLevel;
		print (lno);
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
		// Grants the first-clear reward when soldavik_demo.incr_coin is set. With loadedLevel 3
		// and LevelCount 3, coins rise by 5 and LevelCount becomes 4, so a replay of level 3 finds
		// 4 <= 3 false and adds nothing. The flag is cleared either way.
		if(soldavik_demo.incr_coin){
			levelno = Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin+=5;	
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save ();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// w is set when a touch ends, and wait then counts Updates. On the sixth Update after the
		// release Join runs and both values are reset.
		if(w==true){
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		// After Join reports completion, over stays true for 181 frames. Then the LevelComplete
		// animation starts, onhit.isadd is set and work goes false, which stops all drag handling
		// below.
		if (over==true) {
			timer++;		
		}
		if(timer>180){			
				over=false;
				work=false;
				level.GetComponent<Animator>().SetBool("on",true);
				onhit.isadd=true;
		}
		// With no fingers down dragging is re-enabled. Two or more fingers disable it until every
		// finger lifts.
		int touchCount=Input.touchCount;
		if (touchCount == 0) {
			mov=true;
		}
		if (touchCount >= 2) {
			mov=false;
		}
		// Touch handling runs only while a group is unjoined, no pinch is in progress and the
		// level has not finished.
		if ((tec || per || sub || dri || fla || off || blo|| reb) && mov==true && work==true){ 
			if (touchCount == 1) {
				Touch t1 = Input.GetTouch(0);
				if (t1.phase == TouchPhase.Began) {
					// The raycast picks the object under the finger. Named controls and edges are
					// skipped, pieces are dragged through their parent, and a hit on Plane pans
					// the board through Plane's parent.
					Ray r=Camera.main.ScreenPointToRay(t1.position);
					RaycastHit hit;
					g=null;
					if(Physics.Raycast(r,out hit)){
						g=hit.collider.gameObject;
						if(g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play"){
							t = g.transform.parent;
							i=j=-1;
							print(t.name);
							// Objects under these parents are left in place and not dragged. Every
							// other parent is lifted to z -2 for the drag.
							if(t.name =="Pause" || t.name=="LevelComplete"  || t.name=="Camera" || t.name=="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading"){
								t.position=new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else{
							t.position=new Vector3(t.position.x, t.position.y, -2);
							ObjBegan (t);
							}
						}
						if(g.name =="Plane"){
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
				// The Moved, Stationary and Ended branches reuse g and t from Began. A touch whose
				// Began missed every collider leaves g null, and they skip it.
				if (g != null && t1.phase == TouchPhase.Moved) {
				// Moved and Stationary both call ObjMove, so a still finger keeps re-applying the
				// offset position and re-running JoiningFlag.
				if(g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play"){
				if(t.name =="Pause" || t.name=="LevelComplete" || t.name=="Camera"  || t.name=="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading"){
						t.position=new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position=new Vector3(t.position.x, t.position.y, -2);
						ObjMove (t);
					}
				}
				if(g.name =="Plane"){
					ObjMove (t);
				}
					
				}
				if (g != null && t1.phase == TouchPhase.Stationary) {
				if(g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play"){
				if(t.name =="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading"){
						t.position=new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position=new Vector3(t.position.x, t.position.y, -2);
						ObjMove (t);
					}
				}
				if(g.name =="Plane"){
					ObjMove (t);
				}
					
				}
				// On release ObjEnded settles the piece or board, then w arms the delayed Join.
				if (g != null && t1.phase == TouchPhase.Ended) {
				if(g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play"){
					if(t.name =="Pause" || t.name=="LevelComplete"  || t.name=="Camera" || t.name=="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading"){
						t.position=new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position=new Vector3(t.position.x, t.position.y, -2);
						ObjEnded(t);
					}
				}
				if(g.name =="Plane")
					{
					ObjEnded(t);
					}
					
				w=true;
				}
				
				
			}
		}
	}
	
	/// <summary>
	/// Records the start position and the offset between the object and the touch point projected
	/// at the object's screen depth. This lets ObjMove move the object by the finger's motion
	/// instead of centring it on the finger. It reads touch 0, so it must run while a touch exists.
	/// </summary>
	void ObjBegan (Transform t1) {
			scanPos = t1.position;
			screenPoint=Camera.main.WorldToScreenPoint(scanPos);
			offset = scanPos -Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
			TempPos=t1.position;
	}
	void ObjMove (Transform t1) {
			
				// The touch is projected back at the depth saved by ObjBegan and shifted by the
				// saved offset.
				Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
				Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
				// The board's bounds depend on this component's camera orthographicSize. At 12.5,
				// x and y are clamped to ±3; at 10.5, x is clamped to ±4 and y to ±5; above 14.4
				// and up to 15, both are pinned to 0. A size below 8 or above 15 matches no band,
				// so the board does not move.
				if(t1.name=="GameObject"){
					if(camera.orthographicSize > 14.4f && camera.orthographicSize <=15f )
					{
						if(curPosition.x > 0f){curPosition.x=0f;}if(curPosition.x < -0f){curPosition.x=-0f;}
						if(curPosition.y > 0f){curPosition.y=0f;}if(curPosition.y <-0f){curPosition.y=-0f;}
						t1.position = curPosition;
					}
					// A size of exactly 14.4 falls only in this band, since the band above needs
					// more than 14.4.
					if(camera.orthographicSize >= 14f && camera.orthographicSize <=14.4f )
					{
						if(curPosition.x > 1f){curPosition.x=1f;}if(curPosition.x < -1f){curPosition.x=-1f;}
						if(curPosition.y > 1f){curPosition.y=1f;}if(curPosition.y <-1f){curPosition.y=-1f;}
						t1.position = curPosition;
					}

					if(camera.orthographicSize >= 13f && camera.orthographicSize <14f )
					{
						if(curPosition.x > 2f){curPosition.x=2f;}if(curPosition.x < -2f){curPosition.x=-2f;}
						if(curPosition.y > 2f){curPosition.y=2f;}if(curPosition.y <-2f){curPosition.y=-2f;}
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 12f && camera.orthographicSize <13f )
					{
						if(curPosition.x > 3f){curPosition.x=3f;}if(curPosition.x < -3f){curPosition.x=-3f;}
						if(curPosition.y > 3f){curPosition.y=3f;}if(curPosition.y <-3f){curPosition.y=-3f;}
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 11f && camera.orthographicSize <12f )
					{
						if(curPosition.x > 3f){curPosition.x=3f;}if(curPosition.x < -3f){curPosition.x=-3f;}
						if(curPosition.y > 4f){curPosition.y=4f;}if(curPosition.y <-4f){curPosition.y=-4f;}
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 10f && camera.orthographicSize <11f )
					{
						if(curPosition.x > 4f){curPosition.x=4f;}if(curPosition.x < -4f){curPosition.x=-4f;}
						if(curPosition.y > 5f){curPosition.y=5f;}if(curPosition.y <-5f){curPosition.y=-5f;}
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 9f && camera.orthographicSize <10f )
					{
						if(curPosition.x > 4f){curPosition.x=4f;}if(curPosition.x < -4f){curPosition.x=-4f;}
						if(curPosition.y > 6f){curPosition.y=6f;}if(curPosition.y <-6f){curPosition.y=-6f;}
						t1.position = curPosition;
					}
					if(camera.orthographicSize >= 8f && camera.orthographicSize <9f )
					{
						if(curPosition.x > 5f){curPosition.x=5f;}if(curPosition.x < -5f){curPosition.x=-5f;}
						if(curPosition.y > 7f){curPosition.y=7f;}if(curPosition.y <-7f){curPosition.y=-7f;}
						t1.position = curPosition;
					}
				
				
				}
				else{
					// A piece follows the finger without bounds. Three distinct positions take i
					// from -1 through 0, 1 and 2 and leave j at 2, and while NewRay.flag is true
					// the history stays as it was.
					t1.position=curPosition;
					if(!NewRay.flag){
					if (i == -1) {
						i += 1;
						TempPos = t1.position;
						pos[i] = TempPos;
					} else if (t1.position != TempPos) {
						i += 1;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
					j=i;
					}
						// Join flags are refreshed on every move as well as after a release.
						JoiningFlag ();
				}
			
		
	}
	void ObjEnded (Transform t1) {

		// Released positions are rounded to whole units, so x 2.6 becomes 3 and y -1.4 becomes -1.
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);



		
		if(t1.name == "GameObject")
		{				
			// The board snaps to whole units and keeps its own z.
			t1.position = new Vector3(x, y, t1.position.z);
		}
		if(t1.name != "GameObject")
			{		


			// With NewRay.flag true the piece first goes to the last recorded position, rounded,
			// or to TempPos when there is no history. With the flag false it goes to the rounded
			// drop point.
			if(NewRay.flag==true){
			if(j==-1){
				t1.position=TempPos;
			}
			else{
				t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -2);	
			}
			
			}
			else{
			t1.position = new Vector3(x, y, -2);
			}

			// While the flag is still true the piece steps back along pos. j is lowered once, then
			// a second time unless it already reached -1, because the same flag is tested again.
			// From j = 5 the piece ends at rounded pos[3], and from j = 1 it ends at scanPos.
			// Every branch ends at z -1 and clears NewRay.doray.
			if(NewRay.flag==true){
				
				if(j==-1){
					t1.position= new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else{
					// j is lowered before it indexes pos. From j = 0 it reaches -1 and the piece
					// goes back to where the drag began.
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1);
					if(NewRay.flag==true){
						if(j==-1){
							t1.position= new Vector3(scanPos.x,scanPos.y,-1);
						}
						else{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1);
						}

					}
					NewRay.doray=false;
				}
				
			}
			else{
				// Without the flag the snapped piece keeps its x and y and drops from the drag
				// depth -2 to -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray=false;
			}
			}

	}
	/// <summary>
	/// P starts as plane and is replaced by the shared parent of each group joined in this call.
	/// The completion step moves P's subtree, so it acts on the last group joined, or on plane if
	/// none was.
	/// </summary>
	void Join(){
		Transform P=plane;
		JoiningFlag();
		JoiningFlag();
		// When all of a group's piece flags are true, count rises and the connect clip plays while
		// count is below w1. Every descendant of each H piece is then detached from its own
		// children and moved under the M piece's parent, which flattens both pieces into one level
		// under P. GetComponentsInChildren returns the root too, and the name test skips it, along
		// with any descendant of the same name. Children tagged Run become visible, and the group
		// flag goes false.
		if(tec==true ){
			if(FcR==true && FiR==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.McR.parent;
				Transform[] child=ForJoin156.HcR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.HcR.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.HiR.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.HiR.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}

				tec=false;
			}
		}
		// Same steps as tec, for Hi1R and Ht1R under Mi1R's parent.
		if(per==true ){
			if(Fi1R==true && Ft1R==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.Mi1R.parent;
				Transform[] child=ForJoin156.Hi1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hi1R.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Ht1R.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Ht1R.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}

				per=false;
			}
		}

		// sub needs three pieces, so three subtrees move under Mb2R's parent.
		if(sub==true ){
			if(Fb2R==true && Ft2R==true && Fu2R==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.Mb2R.parent;
				Transform[] child=ForJoin156.Hb2R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hb2R.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Ht2R.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Ht2R.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}
				child=ForJoin156.Hu2R.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hu2R.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}
				sub=false;
			}
		}
		// Same steps, for HrD and Hb1D under MrD's parent.
		if(dri==true ){
			if(FrD==true && Fb1D==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.MrD.parent;
				Transform[] child=ForJoin156.HrD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.HrD.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Hb1D.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hb1D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}
				dri=false;
			}
		}
		// fla makes RunR-tagged children visible under HlD and RunU-tagged ones under Hr1D, rather
		// than Run.
		if(fla==true){
			if(FlD==true && Fr1D==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.MlD.parent;
				Transform[] child=ForJoin156.HlD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.HlD.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="RunR"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Hr1D.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hr1D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="RunU"){
							C.renderer.enabled=true;	
						}
					}
				}
				fla=false;
			}
		}
		// Same steps, for Hb2D and Ho1D under Mb2D's parent.
		if(blo==true ){
			if(Fb2D==true && Fo1D==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.Mb2D.parent;
				Transform[] child=ForJoin156.Hb2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hb2D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Ho1D.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Ho1D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}
				blo=false;
			}
		}
		// off makes Run-tagged children visible under Hf2D but RunL-tagged ones under Hi3D.
		if(off==true ){
			if(Ff2D==true && Fi3D==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.Mf2D.parent;
				Transform[] child=ForJoin156.Hf2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hf2D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Hi3D.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hi3D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="RunL"){
							C.renderer.enabled=true;	
						}
					}
				}
				off=false;
			}
		}
		// reb comes last in this order, but completion below depends only on all eight flags being
		// false, whatever order the groups were joined in.
		if(reb==true ){
			if(Fe5D==true && Fu3D==true){
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				P=ForJoin156.Me5D.parent;
				Transform[] child=ForJoin156.He5D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.He5D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}	
				 child=ForJoin156.Hu3D.transform.GetComponentsInChildren<Transform>();                                            
				foreach(Transform C in child)
				{
					if(C.name != ForJoin156.Hu3D.transform.name)
					{
						C.DetachChildren();
						C.parent=P;
						if(C.tag=="Run"){
							C.renderer.enabled=true;	
						}
					}
				}
				reb=false;
			}
		}
		// This step runs once, because music goes false inside it and later Joins skip it even
		// with every group done. It disables pinch zoom and BackClick, hides back, hcoin, bulb and
		// rajmudra, plays the success clip and turns on the four end emitters.
		if(music==true && tec==false && per==false && sub==false && dri==false && fla==false && blo==false && off==false && reb==false){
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
			GetComponent<BackClick>().enabled=false;
			audio.clip=success;
			audio.Play ();


			p.enabled=true;		
			p.renderer.enabled=true;
			p1.enabled=true;		
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;		
			p3.renderer.enabled=true;
			
			// Everything under P, P itself included, is moved under mid. Then mid and plane are
			// recentred and the camera's orthographic size is set to 12.
			Transform[] child=P.transform.GetComponentsInChildren<Transform>();
				foreach(Transform C in child)
				{
					if(C.name != mid.name)
					{
						C.DetachChildren();
						C.parent=mid;
					}
				}
				mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				
			// over starts the 180-frame countdown in Update.
			over=true;
			levelno = Application.loadedLevel+1;
			// This mirrors the first-clear check in Update. soldavik_demo.dowork is set only when
			// LevelCount shows the level as uncleared.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork=true;
			}

			// The event name carries the scene index stored by Start, so scene 5 logs "Level 5".
			FlurryManager.logEvent("Level "+lno);
			
			// Finds the logged-in user's row in UserDataTable and overwrites its coin and hint
			// totals. The totals are read from PlayerPrefs before the async call, so the
			// continuation, which may run off Unity's main thread, uses only captured values. The
			// SaveAsync result is not waited on.
			ParseQuery<ParseObject> query2 = ParseObject.GetQuery("UserDataTable")
			.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query2.FirstAsync().ContinueWith(t =>
			{
				// retrieved exactly one user.
				ParseObject parse = t.Result;
				
				parse["total_coin_count"]=totalCoins;
				parse["total_hint_used_count"]=totalHints;
				parse.SaveAsync();
				
				
			});
		}

	}
	/// <summary>
	/// Recomputes the piece flags of every unjoined group. A flag is true only when the ForJoin156
	/// distance is below 0.6, the H object's collider has the expected name and its position equals
	/// the M transform's on one axis. The axis is x for dri, fla, blo, off and reb and y for tec,
	/// per and sub. The test is exact equality, so positions 3 and 3.0001 fail even at distance
	/// 0.59. Flags of joined groups keep their last value.
	/// </summary>
	private void JoiningFlag()
	{
			
			if(dri==true )
				{
						if(ForJoin156.DrD < 0.6 && ForJoin156.HrD.collider.name == "i4" && (ForJoin156.HrD.collider.transform.position.x) == (ForJoin156.MrD.position.x))
						{
							FrD = true;
						}
						else
						{
							FrD = false;
						}
						
						if(ForJoin156.Db1D<0.6 && ForJoin156.Hb1D.collider.name == "l1" && (ForJoin156.Hb1D.collider.transform.position.x) == (ForJoin156.Mb1D.position.x))
						{
							Fb1D = true;
						}
						else
						{
							Fb1D = false ;
						}
				}
				
			if(fla==true)
				{
						if(ForJoin156.DlD < 0.6 && ForJoin156.HlD.collider.name == "a1" && ForJoin156.HlD.collider.transform.position.x == ForJoin156.MlD.position.x)
						{
							FlD = true;
						}
						else
						{
							FlD = false;
						}
						if(ForJoin156.Dr1D < 0.6 && ForJoin156.Hr1D.collider.name == "u1" && ForJoin156.Hr1D.collider.transform.position.x == ForJoin156.Mr1D.position.x)
						{
							Fr1D = true;
						}
						else
						{
							Fr1D = false;
						}
				}

		if(blo==true   )
				{
						if(ForJoin156.Db2D  < 0.6 && ForJoin156.Hb2D.collider.name == "l2" && ForJoin156.Hb2D.collider.transform.position.x == ForJoin156.Mb2D.position.x)
						{
							Fb2D  = true;
						}
						else
						{
							Fb2D  = false;
						}
						if(ForJoin156.Do1D  < 0.6 && ForJoin156.Ho1D.collider.name == "c3" && ForJoin156.Ho1D.collider.transform.position.x == ForJoin156.Mo1D.position.x)
						{
							Fo1D = true;
						}
						else
						{
							Fo1D = false;
						}
				}
				
		if(off==true)
				{
						if(ForJoin156.Df2D  < 0.6 && ForJoin156.Hf2D.collider.name == "i2" && ForJoin156.Hf2D.collider.transform.position.x == ForJoin156.Mf2D.position.x)
						{
							Ff2D = true;
						}
						else
						{
							Ff2D = false;
						}
						if(ForJoin156.Di3D  < 0.6 && ForJoin156.Hi3D.collider.name == "a2" && ForJoin156.Hi3D.collider.transform.position.x == ForJoin156.Mi3D.position.x)
						{
							Fi3D = true;
						}
						else
						{
							Fi3D = false;
						}
				}

		if(reb==true)
				{
						if(ForJoin156.De5D < 0.6 && ForJoin156.He5D.collider.name == "b3" && ForJoin156.He5D.collider.transform.position.x == ForJoin156.Me5D.position.x)
						{
							Fe5D = true;
						}
						else
						{
							Fe5D = false;
						}
						if(ForJoin156.Du3D < 0.6 && ForJoin156.Hu3D.collider.name == "n2" && ForJoin156.Hu3D.collider.transform.position.x == ForJoin156.Mu3D.position.x)
						{
							Fu3D = true;
						}
						else
						{
							Fu3D = false;
						}
				}
				
				// The tec, per and sub checks compare y instead of x.
				if(tec==true)
				{
						if(ForJoin156.DcR < 0.6 && ForJoin156.HcR.collider.name == "h" && ForJoin156.HcR.collider.transform.position.y == ForJoin156.McR.position.y)
						{
							FcR = true;
						}
						else
						{
							FcR = false;
						}
						if(ForJoin156.DiR < 0.6 && ForJoin156.HiR.collider.name == "c1" && ForJoin156.HiR.collider.transform.position.y == ForJoin156.MiR.position.y)
						{
							FiR = true;
						}
						else
						{
							FiR = false;
						}
				}
				
				if(per==true)
				{
						if(ForJoin156.Di1R < 0.6 && ForJoin156.Hi1R.collider.name == "m" && ForJoin156.Hi1R.collider.transform.position.y == ForJoin156.Mi1R.position.y)
						{
							Fi1R = true;
						}
						else
						{
							Fi1R = false;
						}
						if(ForJoin156.Dt1R < 0.6 && ForJoin156.Ht1R.collider.name == "e3" && ForJoin156.Ht1R.collider.transform.position.y == ForJoin156.Mt1R.position.y)
						{
							Ft1R = true;
						}
						else
						{
							Ft1R = false;
						}
				}
				
				// sub is the only group with three pieces to check.
				if(sub==true)
				{
						if(ForJoin156.Db2R < 0.6 && ForJoin156.Hb2R.collider.name == "s1" && ForJoin156.Hb2R.collider.transform.position.y == ForJoin156.Mb2R.position.y)
						{
							Fb2R = true;
						}
						else
						{
							Fb2R = false;
						}
						if(ForJoin156.Dt2R < 0.6 && ForJoin156.Ht2R.collider.name == "i5" && ForJoin156.Ht2R.collider.transform.position.y == ForJoin156.Mt2R.position.y)
						{
							Ft2R = true;
						}
						else
						{
							Ft2R = false;
						}
						if(ForJoin156.Du2R < 0.6 && ForJoin156.Hu2R.collider.name == "t4" && ForJoin156.Hu2R.collider.transform.position.y == ForJoin156.Mu2R.position.y)
						{
							Fu2R = true;
						}
						else
						{
							Fu2R = false;
						}
				}
				
		
	}
	
}

/*
 * Drives one puzzle level from touch input: a single finger drags a piece (the parent of the
 * touched collider) or pans the board object named GameObject, while two or more fingers block
 * dragging until all are lifted. On release a piece snaps to whole-unit coordinates. Six frames
 * later, Join checks the ForJoin177 ray data through JoiningFlag for each of five pending groups
 * and merges matched pieces under one parent. When the last group joins, Join disables the
 * interface, plays the success effects, gathers everything under mid and saves progress remotely.
 * Update then waits 180 frames before showing the level-complete panel and stopping input.
 */
using UnityEngine;
using Parse;

public class MyTouch177 : MonoBehaviour {
	/// <summary>
	/// Five groups still waiting to join; each starts true in Start and is cleared once by Join
	/// when its pieces merge, and touch input stops when all are false.
	/// </summary>
	public static bool pul;
	public static bool osc;
	public static bool ato;
	public static bool book;
	public static bool cli;
	/// <summary>
	/// Per-ray match results written by JoiningFlag: u and t1 for pul, o2 and c rightward for osc,
	/// t for ato, o2 downward for book, l for cli.
	/// </summary>
	bool FuR=false,Ft1R=false,Fo2R=false,FcR=false,FlD=false,Fo2D=false,FtD=false;
	/// <summary>
	/// i is the last filled slot of pos during a drag and j the slot a release backs up from; both
	/// are -1 when nothing has been recorded.
	/// </summary>
	int j,i=-1;
	bool music;
	bool isdown;
	Vector3 scanPos,offset,screenPoint,TempPos,q;
	/// <summary>
	/// Positions a piece passed through during the current drag, recorded only while NewRay.flag is
	/// false; the room for 5000 applies per drag, since Began resets the indexes.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	bool w;
	float dist;
	public static bool over=false;
	public static bool work=false;
	int timer=0;
	public static int levelno=0;
	Animator light;
	public Transform mid;
	/// <summary>
	/// count tallies joined groups so the connect sound plays only while it is below w1, that is
	/// for the first four joins; wait counts frames after a release.
	/// </summary>
	int count=0,wait=0;
	int w1=5;
	public AudioClip connect,success;
	

	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;

	// Use this for initialization
	void Start () 
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");

		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent < ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		pul = true;
		osc = true;
		ato = true;
		book = true;
		cli = true;
		FuR=Ft1R=Fo2R=FcR=FlD=Fo2D=FtD=false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer=0;
		work = true;

	}
	
	// Update is called once per frame  
	void Update ()
	{
		// Awards 5 coins only when the stored LevelCount is at most the current level index, i.e.
		// the first time this level is finished: LevelCount 3 on level 3 gives +5 and stores 4,
		// while a replay sees 4 <= 3 fail. The request flag is cleared either way.
		if(soldavik_demo.incr_coin){
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ){
				coin+=5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
				}
			soldavik_demo.incr_coin = false;
			}
		// A release sets w, and Join runs on the sixth frame after, so ForJoin177 has recast its
		// rays from the snapped positions before Join reads them.
		if(w){
			wait++;
			}
		if(wait>5){
			Join();
			wait=0;
			w = false;
			}
		if(over){
			timer++;
			}
		// timer is not reset here, so once past 180 this block repeats every frame; clearing work
		// is what blocks further dragging.
		if(timer>180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
			}
		
		int count = Input.touchCount;
		
		if(count==0){
			mov = true;
		}
		// mov goes false with a second finger and returns true only when all fingers lift, so a
		// pinch that ends with one finger still down cannot start a drag.
		if(count>=2){
			mov = false;
		}
 		// Once every group has joined, touch input is ignored.
 		if(pul==false&&osc==false&&ato==false&&book==false&&cli==false){
		}
		else{
			if(mov==true&&work==true){
			if (Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
					if(touch.phase == TouchPhase.Began)//USE TO MOVE OBJECTS ON SCREEN
						{
							Ray ray = Camera.main.ScreenPointToRay(touch.position);
							RaycastHit hit;
							// Clearing g makes a touch on empty space skip the Moved, Stationary
							// and Ended branches.
							g = null;
							if (Physics.Raycast(ray, out hit))
							{
								g = hit.collider.gameObject;
								// Border pieces and menu buttons are never dragged; other hits
								// drag their parent unless that parent is an interface root, whose
								// position assignment leaves it where it is.
								if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
								{
									t=g.transform.parent;
									i=j=-1;
									print(t.name);
									if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
										t.position = new Vector3(t.position.x,t.position.y,t.position.z);
										}else{
											// A dragged piece is held at z = -2 and returns to -1
											// on release in ObjEnded.
											t.position = new Vector3(t.position.x,t.position.y,-2);
											ObjBegan(t);
											}
								 }
								// The Plane collider moves its parent through the same Began, Move
								// and Ended steps, which treat an object named GameObject as the
								// board.
								if(g.name=="Plane")
								{
									t=g.transform.parent;
									ObjBegan(t);
								}
							
							}

						}
				
				else if (g != null && touch.phase == TouchPhase.Moved)
						{
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
							if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}else{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
									}
						}
						if(g.name=="Plane")
						{
							ObjMove(t);
						}

						}
				else if (g != null && touch.phase == TouchPhase.Stationary)
						{
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
							if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}else{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
									}
							}
						if(g.name=="Plane")
						{
							ObjMove(t);
						}
						
						}
				else if (g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
					{
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}else{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjEnded(t);
							}
					}
					if(g.name=="Plane")
					{
						ObjEnded(t);
						
					}
					// Any touch that ended on a hit object schedules a Join, including taps on
					// buttons.
					w = true;
				}
			}
			}
		}
	}
	/// <summary>
	/// Records the start position in scanPos and TempPos, and the offset between the object and the
	/// finger's world point at the object's screen depth, so ObjMove keeps the grab point under the
	/// finger instead of jumping to it.
	/// </summary>
	void ObjBegan(Transform t1)
	{
	scanPos = t1.position;
	screenPoint=Camera.main.WorldToScreenPoint(scanPos);			
	offset = scanPos - Camera.main.ScreenToWorldPoint 
	(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
	TempPos = t1.position;
	if(t1.name!="GameObject"){
		}
	}
	void ObjMove(Transform t1)
	{
	// The finger is projected at the depth recorded in ObjBegan, then shifted by the grab offset.
	Vector3 newPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
	Vector3 objPos = Camera.main.ScreenToWorldPoint(newPos) + offset;
	// The board is clamped to a pan range that widens as orthographicSize shrinks, from 0 for
	// sizes above 14.4 up to 15, out to ±5 in x and ±7 in y for sizes from 8 up to 9. At size 12.5
	// a target of (4.2, -1) becomes (3, -1). Outside 8 to 15 no branch matches and the board stays
	// put.
	if(t1.name=="GameObject"){
	 if(base.camera.orthographicSize>14.4&&base.camera.orthographicSize<=15){ //checked for orthographic size =15
			if(objPos.x>0)
			{
				objPos.x=0;
			}
			if(objPos.x<-0)
			{
				objPos.x=-0;
			}
			if(objPos.y>0)
			{
				objPos.y=0;
			}
			if(objPos.y<-0)
			{
				objPos.y=-0;
			}
		t1.position=objPos;	

	} //checked for orthographic size =15
	if(base.camera.orthographicSize>=14&&base.camera.orthographicSize<=14.4){ //checked for orthographic size =14
			if(objPos.x>1)
			{
				objPos.x=1;
			}
			if(objPos.x<-1)
			{
				objPos.x=-1;
			}
			if(objPos.y>1)
			{
				objPos.y=1;
			}
			if(objPos.y<-1)
			{
				objPos.y=-1;
			}
		t1.position=objPos;		
	}
	if(base.camera.orthographicSize>=13f&&base.camera.orthographicSize<14){ //checked for orthographic size =13
			if(objPos.x>2)
			{
				objPos.x=2;
			}
			if(objPos.x<-2)
			{
				objPos.x=-2;
			}
			if(objPos.y>2)
			{
				objPos.y=2;
			}
			if(objPos.y<-2)
			{
				objPos.y=-2;
			}
		t1.position=objPos;
	} //checked for orthographic size =13
	if(base.camera.orthographicSize>=12f&&base.camera.orthographicSize<13){ //checked for orthographic size =12
			if(objPos.x>3)
			{
				objPos.x=3;
			}
			if(objPos.x<-3)
			{
				objPos.x=-3;
			}
			if(objPos.y>3)
			{
				objPos.y=3;
			}
			if(objPos.y<-3)
			{
				objPos.y=-3;
			}
		t1.position=objPos;
	} //checked for orthographic size =12
	if(base.camera.orthographicSize>=11f&&base.camera.orthographicSize<12){ //checked for orthographic size =11
			if(objPos.x>3)
			{
				objPos.x=3;
			}
			if(objPos.x<-3)
			{
				objPos.x=-3;
			}
			if(objPos.y>4)
			{
				objPos.y=4;
			}
			if(objPos.y<-4)
			{
				objPos.y=-4;
			}
		t1.position=objPos;		
	}
	if(base.camera.orthographicSize>=10f&&base.camera.orthographicSize<11){ //checked for orthographic size =10
			if(objPos.x>4)
			{
				objPos.x=4;
			}
			if(objPos.x<-4)
			{
				objPos.x=-4;
			}
			if(objPos.y>5)
			{
				objPos.y=5;
			}
			if(objPos.y<-5)
			{
				objPos.y=-5;
			}
		t1.position=objPos;	
	}
	if(base.camera.orthographicSize>=9f&&base.camera.orthographicSize<10){ //checked for orthographic size =9
			if(objPos.x>4)
			{
				objPos.x=4;
			}
			if(objPos.x<-4)
			{
				objPos.x=-4;
			}
			if(objPos.y>6)
			{
				objPos.y=6;
			}
			if(objPos.y<-6)
			{
				objPos.y=-6;
			}
		t1.position=objPos;
	} 
	if(base.camera.orthographicSize>=8f&&base.camera.orthographicSize<9){ //checked for orthographic size =8
			if(objPos.x>5)
			{
				objPos.x=5;
			}
			if(objPos.x<-5)
			{
				objPos.x=-5;
			}
			if(objPos.y>7)
			{
				objPos.y=7;
			}
			if(objPos.y<-7)
			{
				objPos.y=-7;
			}
		t1.position=objPos;	
	}
	
	}
	else{
		// Pieces follow the finger unclamped. While NewRay.flag is false each new position is
		// appended to pos and j follows i; while it is true nothing is appended, so j keeps the
		// last position recorded before it turned true.
		t1.position=objPos;
		if(NewRay.flag==false){
			if(i==-1){
				i++;
				TempPos = t1.position;
				pos[i] = TempPos;
				}
			else if(t1.position!=TempPos){
				i++;
				TempPos = t1.position;
				pos[i] = TempPos;
				}
			j=i;
			}
		// Match flags are refreshed live during the drag; Join refreshes them again before using
		// them.
		JoiningFlag();
		}
}
	void ObjEnded(Transform t1)
	{
	// Rounding snaps to whole units, which is what lets JoiningFlag compare coordinates with exact
	// equality.
	float x = Mathf.Round(t1.position.x);
	float y = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){
			t1.position = new Vector3(x,y,t1.position.z);
			}
	if(t1.name!="GameObject"){
		// With NewRay.flag set, the piece goes back to the last recorded position, or to where the
		// drag began if none was recorded.
		if(NewRay.flag==true){
			if(j==-1){
			t1.position=TempPos;}
			else{
				t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
				
			}
		else{
		t1.position=new Vector3(x,y,-2);
		}
		// It then steps back along pos twice at z = -1, because the inner check repeats the outer
		// one: from j = 4 it ends on pos[2], and from j = 1 or 0 it ends on scanPos.
		if(NewRay.flag==true){
			if(j==-1){
			t1.position=new Vector3(TempPos.x,TempPos.y,-1);
			NewRay.doray=false;
			}
			else{
				j--;		
				t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
			if(NewRay.flag==true){
				if(j==-1){
					t1.position=new Vector3(scanPos.x,scanPos.y,-1);
					}
				else{
					j--;		
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					}
				}
			NewRay.doray=false;
			}
		}
		else{
		// Without NewRay.flag the snapped x and y are kept and the piece drops to z = -1, where
		// ForJoin177 casts from its position as is; every release path clears NewRay.doray.
		t1.position=new Vector3(t1.position.x,t.position.y,-1);
		NewRay.doray=false;
		}
	}
	}
	/// <summary>
	/// my falls back to plane and is replaced by the parent of each group that joins. The
	/// completion block can first pass only in the call that clears the last flag, so it gathers
	/// from the parent of the last group joined in that same call.
	/// </summary>
	void Join(){
		Transform my=plane;
		JoiningFlag();
		JoiningFlag();
		// pul needs both rightward matches. Each descendant of the hit objects is detached from
		// its own children and reparented under the caster's parent. GetComponentsInChildren also
		// returns the root, which the name test skips, and the array is taken first, so detaching
		// hides no descendant. Clearing pul makes the merge happen once.
		if(pul==true&&FuR==true&&Ft1R==true){
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
				}
			my=ForJoin177.MuR.parent;
			Transform[] children = ForJoin177.HuR.transform.GetComponentsInChildren<Transform>();
			foreach ( Transform child in children ) 
			{
				if(child.name!=ForJoin177.HuR.transform.name){
					child.DetachChildren();
					child.parent=my;
					// Only children tagged RunL here, and RunR on the other side, are made visible
					// on joining.
					if(child.tag=="RunL"){
						child.renderer.enabled = true;
						}
				}
			}
			children = ForJoin177.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach ( Transform child in children ) 
			{
				if(child.name!=ForJoin177.Ht1R.transform.name){
					
					child.DetachChildren();
					child.parent=my;
					if(child.tag=="RunR"){
						child.renderer.enabled = true;
						}
				}
			}
				pul=false;
			}
		if(osc==true&&Fo2R==true&&FcR==true){
			count++;if(count<w1)
			{
				audio.clip = connect;
			audio.Play();
				}
			my=ForJoin177.Mo2R.parent;
			Transform[] children = ForJoin177.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach ( Transform child in children ) 
			{
				if(child.name!=ForJoin177.Ho2R.transform.name){
					
					child.DetachChildren();
					child.parent=my;
					if(child.tag=="Run"){
						child.renderer.enabled = true;
						}
				}
			}
			children = ForJoin177.HcR.transform.GetComponentsInChildren<Transform>();
			foreach ( Transform child in children ) 
			{
				if(child.name!=ForJoin177.HcR.transform.name){
					
					child.DetachChildren();
					child.parent=my;
					if(child.tag=="Run"){
						child.renderer.enabled = true;
						}
				}
			}
				osc=false;
			}
			// Each downward group needs a single match and merges only the hit object's
			// descendants.
			if(ato==true&&FtD==true){
				count++;if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				my=ForJoin177.MtD.parent;
				Transform[] children = ForJoin177.HtD.transform.GetComponentsInChildren<Transform>();
				foreach ( Transform child in children ) 
				{
					if(child.name!=ForJoin177.HtD.transform.name){
						
						child.DetachChildren();
						child.parent=my;
						if(child.tag=="Run"){
						child.renderer.enabled = true;
						}
					}
				}
				ato=false;
			}
			if(book==true&&Fo2D==true){
				count++;if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				my=ForJoin177.Mo2D.parent;
				Transform[] children = ForJoin177.Ho2D.transform.GetComponentsInChildren<Transform>();
				foreach ( Transform child in children ) 
				{
					if(child.name!=ForJoin177.Ho2D.transform.name){
						
						child.DetachChildren();
						child.parent=my;
						if(child.tag=="Run"){
						child.renderer.enabled = true;
						}
					}
				}
				book=false;
				}
				if(cli==true&&FlD==true){
					count++;if(count<w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					my=ForJoin177.MlD.parent;
					Transform[] children = ForJoin177.HlD.transform.GetComponentsInChildren<Transform>();
					foreach ( Transform child in children ) 
					{
						if(child.name!=ForJoin177.HlD.transform.name){
							
							child.DetachChildren();
							child.parent=my;
							if(child.tag=="Run"){
						child.renderer.enabled = true;
						}
						}
					}
					cli=false;
				}
		
	// music keeps this completion from running twice.
	if(pul==false&&osc==false&&ato==false&&book==false&&cli==false&&music==true){
		pinch = GetComponent<PinchZoom>() as PinchZoom;
		pinch.enabled = false;
		music = false;
		back.renderer.enabled=false;
		back.collider.enabled=false;
		hcoin.renderer.enabled=false;
		rajmudra.renderer.enabled=false;
		rajmudra.collider.enabled=false;
		bulb.renderer.enabled=false;
		bulb.collider.enabled=false;
		GetComponent<BackClick>().enabled=false;
		audio.clip = success;
		audio.Play();
		p.enabled = true;
		p.renderer.enabled = true;
		p1.enabled = true;
		p1.renderer.enabled = true;
		p2.enabled = true;
		p2.renderer.enabled = true;
		p3.enabled = true;
		p3.renderer.enabled = true;
		
// Everything under the last joined parent, except objects named like mid, moves under mid, which
// is then centred along with the board at a zoom of 12.
foreach( Transform child in my.transform.GetComponentsInChildren<Transform>() ) {
   if(child.name!=mid.name)
			{
			child.DetachChildren();
			child.parent = mid;
			}
}
		mid.position = new Vector3(0,0,mid.position.z);
		camera.orthographicSize = 12;
		plane.position = new Vector3(0,0,plane.position.z);
		light.SetBool("on",true);
		over = true;
	levelno = Application.loadedLevel+1;
		
	// Compared before the coin update in Update, so soldavik_demo.dowork is raised only for a level not
	// finished before.
	if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ){
					soldavik_demo.dowork = true;
				}
	// lno is the level index read in Start.
	FlurryManager.logEvent("Level "+lno);
		
	// Copies the local coin and hint totals into the first UserDataTable row for the signed-in
	// user. Both are read before the query, and the t inside the lambda is the query task, not the
	// field t.
	var query = ParseObject.GetQuery("UserDataTable")
                                .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                                
	            int totalCoins = PlayerPrefs.GetInt("coins");
	            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
	            query.FirstAsync().ContinueWith(t=>
                                    {
                                      var parseObj = t.Result;
                                      parseObj["total_coin_count"] = totalCoins;
            							parseObj["total_hint_used_count"] = totalHints;
            							parseObj.SaveAsync(); });
		}
	}
/// <summary>
/// A ray matches when its hit is closer than 0.6, the hit collider has the expected name and the
/// two objects line up exactly, on x for downward rays and on y for rightward ones. A miss stores
/// an infinite distance and so never matches. For example, t's ray hitting o at 0.4 with both x
/// equal to 3 sets FtD. Flags of groups already joined keep their last value.
/// </summary>
void JoiningFlag(){
	
		if(ato==true){
			if((ForJoin177.DtD<0.6&&ForJoin177.HtD.collider.name=="o")&&ForJoin177.HtD.collider.transform.position.x==ForJoin177.MtD.position.x){
			FtD=true;
		}else{FtD=false;}
		}
		if(book==true){
			if((ForJoin177.Do2D<0.6&&ForJoin177.Ho2D.collider.name=="k")&&ForJoin177.Ho2D.collider.transform.position.x==ForJoin177.Mo2D.position.x){
			Fo2D=true;
		}else{Fo2D=false;}
		}
		if(cli==true){
			if((ForJoin177.DlD<0.6&&ForJoin177.HlD.collider.name=="i")&&ForJoin177.HlD.collider.transform.position.x==ForJoin177.MlD.position.x){
			FlD=true;
		}else{FlD=false;}
		}
		if(pul==true){
			if((ForJoin177.DuR<0.6&&ForJoin177.HuR.collider.name=="l1")&&ForJoin177.HuR.collider.transform.position.y==ForJoin177.MuR.position.y){
			FuR=true;
		}else{FuR=false;}
		if((ForJoin177.Dt1R<0.6&&ForJoin177.Ht1R.collider.name=="z")&&ForJoin177.Ht1R.collider.transform.position.y==ForJoin177.Mt1R.position.y){
			Ft1R=true;
		}else{Ft1R=false;}
		}
		if(osc==true){
			if((ForJoin177.Do2R<0.6&&ForJoin177.Ho2R.collider.name=="s")&&ForJoin177.Ho2R.collider.transform.position.y==ForJoin177.Mo2R.position.y){
			Fo2R=true;
		}else{Fo2R=false;}
		if((ForJoin177.DcR<0.6&&ForJoin177.HcR.collider.name=="a")&&ForJoin177.HcR.collider.transform.position.y==ForJoin177.McR.position.y){
			FcR=true;
		}else{FcR=false;}
		}
}
}

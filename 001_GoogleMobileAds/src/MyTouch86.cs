/*
 * Drives one puzzle level from single-finger touches: a touch either pans the board or drags a
 * piece. ObjBegan, ObjMove and ObjEnded share the drag state (t, offset, screenPoint, scanPos, the
 * pos path with indexes i and j) across the frames of one touch. A release sets w, and a few
 * frames later Update calls Join. Join refreshes per-piece flags through JoiningFlag from
 * ForJoin86 data, reparents each group whose pieces all line up, and clears that group's static
 * flag. Once all seven groups are cleared it runs a one-time completion sequence, and Update shows
 * LevelComplete 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch86 : MonoBehaviour {
	
	/// <summary>
	/// Group flags, each set true in Start and cleared by Join once that group is assembled; when
	/// all seven are false, touch handling stops and the completion block in Join becomes
	/// reachable.
	/// </summary>
	public static bool mon,moi,swe,woo,muf,jac,glo;
	/// <summary>
	/// Piece flags rewritten by JoiningFlag on every call; music guards the completion block in
	/// Join so it runs only once.
	/// </summary>
	private bool Fo1R,FkR,Fe1R,FcR,FiR,FtR,Fi1R,Fw1R,Fa1R,FoD,Fo2D,FfD,Fe1D,Fc1D,Fe2D,music;
	/// <summary>
	/// i is the index of the newest entry in pos, with -1 meaning none recorded; j is where
	/// ObjEnded starts stepping back from; w1 limits the connect sound to count values 1 through 6.
	/// </summary>
	private int i=-1,j,w1=7;
	private bool isdown;
	private Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	/// <summary>
	/// Path of the dragged piece for the current touch, filled from index 0 by ObjMove; a new touch
	/// restarts it by resetting i to -1.
	/// </summary>
	private Vector3[] pos=new Vector3[5000];
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame countdown in Update; work set to false blocks all further touch
	/// handling.
	/// </summary>
	public static bool over,work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count tallies assembled groups; wait counts frames after a release until Join runs.
	/// </summary>
	private int count,wait;
	private bool w;
	public AudioClip connect, success;
	private GameObject back,hcoin,bulb,rajmudra;
	private int lno,coin;
	// Use this for initialization
	void Start () {
		// Every lookup is by scene object name, so each of these objects must exist under exactly
		// this name.
		back=GameObject.Find("previous");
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
		// Every group starts unassembled and every piece flag starts false.
		mon=moi=swe=woo=muf=jac=glo=true;
		Fo1R=FkR=Fe1R=FcR=FiR=FtR=Fi1R=Fw1R=Fa1R=FoD=Fo2D=FfD=Fe1D=Fc1D=Fe2D=false;
		music=true;
		// lno keeps the build index for the analytics event logged on completion.
		lno=Application.loadedLevel;
		print(lno);
		// Completion emitters stay hidden and inactive until Join enables them.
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
		light.SetBool ("on",false);
		over=false;
		timer=0;
		work=true;
		
	}
	// Update is called once per frame
	void Update () {
		// One-shot request from soldavik_demo, cleared below either way. Coins are granted only
		// while the saved LevelCount is at most this build index: on index 3 with LevelCount 3,
		// coins rise by 5 and LevelCount becomes 4, so a later replay of index 3 grants nothing.
		if (soldavik_demo.incr_coin==true) {
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
		if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel) {
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
				// The release frame sets w after this check, so wait reaches 6 and Join runs on
				// the sixth frame after release, then the counter resets.
				if (w==true) {
			wait++;
		}
		if (wait>5) {
			Join();
			wait=0;
			w=false;
		}
		if(over==true){
			timer++;
		}
		// over is cleared here, so timer stays at 181 and this block then runs on every later
		// frame.
		if(timer>180){
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		// A second finger disables dragging, and it stays off until no finger is touching, even if
		// one finger remains.
		int n=Input.touchCount;
		if(n==0)	{
			mov=true;
		}
		if(n>=2){
			mov=false;
		}
		
		// Once all groups are assembled, touches are ignored entirely.
		if(mon==false&&moi==false&&swe==false&&woo==false&&muf==false&&jac==false&&glo==false){
		}else{
			if(mov==true&&work==true&&n==1){
			
			Touch touch = Input.GetTouch(0);
			if(touch.phase==TouchPhase.Began){
				
				// g is reset only when a touch begins, so later phases act on whatever that touch
				// first hit, and do nothing if it hit no collider.
				Ray ray=Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				
				g=null;
				if (Physics.Raycast (ray,out hit))
				{
					g=hit.collider.gameObject;
					// Hits on the listed names are never dragged; Plane is handled separately
					// below. Otherwise the hit's parent is the object moved, and i and j reset to
					// start a new path.
					if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
						t=g.transform.parent;
						i=-1;   
						j=-1;
						print(t.name);

						// The listed parents keep their position; any other parent is raised to z
						// = -2 while held and begins a drag.
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}else{
							t.position=new Vector3(t.position.x,t.position.y,-2f);
							ObjBegan(t);
						}
					}
					
					// Touching Plane drags its parent without changing z, which panning handles in
					// ObjMove.
					if(g.name=="Plane"){
						t=g.transform.parent;
						ObjBegan(t);
					}
					
					
				}
			}
			
			if(g != null && touch.phase == TouchPhase.Moved) {
				if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
					
					if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}else{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane"){
					ObjMove(t);
				}
			}
			// Stationary frames also go through ObjMove, so the join flags are rechecked even
			// while the finger rests.
			if(g != null && touch.phase == TouchPhase.Stationary) {
				if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
					
					if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}else{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane"){
					ObjMove(t);
				}
			}
			
			// After the drop is finished, w is set so Join runs a few frames later.
			if(g != null && touch.phase == TouchPhase.Ended) {
				if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
					
					if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}else{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjEnded(t);
					}
				}
				if(g.name=="Plane"){
					ObjEnded(t);
				}
				w=true;
			}
		}
		}
	}
	
	/// <summary>
	/// Keeps the world-space gap between the object and the finger at the object's screen depth, so
	/// the object does not jump under the finger. Object at x 3 touched at world x 2.5 gives offset
	/// x 0.5; finger later at 4 puts the object at 4.5.
	/// </summary>
	void ObjBegan(Transform t1){
		scanPos=t1.position;
		screenPoint= Camera.main.WorldToScreenPoint(scanPos);
		
		offset=scanPos-(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z)));
		TempPos=t1.position;
		
		if(t1.name!="GameObject"){
		
		}
	}
	
	/// <summary>
	/// Projects the current touch at the depth saved by ObjBegan and adds the saved offset;
	/// ObjBegan must have run for this touch first.
	/// </summary>
	void ObjMove(Transform t1){
		Vector3 curren=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3  curPos=Camera.main.ScreenToWorldPoint(curren)+offset;
		
		// Board panning is clamped by bands of this object's camera orthographicSize, and a
		// smaller size allows a wider range: size 12.5 clamps both axes to ±3, and size 8.5 clamps
		// x to ±5 and y to ±7. Sizes above 15 or below 8 match no band, so the board does not
		// move. A size in (14.4, 15] pins it to the origin.
		if(t1.name=="GameObject"){
			
			if(camera.orthographicSize>14.4f&&camera.orthographicSize<=15f){
				if(curPos.x>0f){
					curPos.x=0f;
				}
				if(curPos.x<-0){
					curPos.x=-0f;
				}
				
				if(curPos.y>0f){
					curPos.y=0f;
				}
				if(curPos.y<-0){
					curPos.y=-0f;
				}
				t1.position=curPos;
			}
			if(camera.orthographicSize>=14&&camera.orthographicSize<=14.4f){
				if(curPos.x>1f){
					curPos.x=1f;
				}
				if(curPos.x<-1f){
					curPos.x=-1f;
				}
				
				if(curPos.y>1f){
					curPos.y=1f;
				}
				if(curPos.y<-1f){
					curPos.y=-1f;
				}
				t1.position=curPos;
			}
			
			if(camera.orthographicSize>=13&&camera.orthographicSize<14f){
				if(curPos.x>2f){
					curPos.x=2f;
				}
				if(curPos.x<-2f){
					curPos.x=-2f;
				}
				
				if(curPos.y>2f){
					curPos.y=2f;
				}
				if(curPos.y<-2f){
					curPos.y=-2f;
				}
				t1.position=curPos;
			}
			if(camera.orthographicSize>=12&&camera.orthographicSize<13f){
				if(curPos.x>3f){
					curPos.x=3f;
				}
				if(curPos.x<-3f){
					curPos.x=-3f;
				}
				
				if(curPos.y>3f){
					curPos.y=3f;
				}
				if(curPos.y<-3f){
					curPos.y=-3f;
				}
				t1.position=curPos;
			}
			if(camera.orthographicSize>=11&&camera.orthographicSize<12f){
				if(curPos.x>3f){
					curPos.x=3f;
				}
				if(curPos.x<-3f){
					curPos.x=-3f;
				}
				
				if(curPos.y>4f){
					curPos.y=4f;
				}
				if(curPos.y<-4f){
					curPos.y=-4f;
				}
				t1.position=curPos;
			}
			if(camera.orthographicSize>=10&&camera.orthographicSize<11f){
				if(curPos.x>4f){
					curPos.x=4f;
				}
				if(curPos.x<-4f){
					curPos.x=-4f;
				}
				
				if(curPos.y>5f){
					curPos.y=5f;
				}
				if(curPos.y<-5f){
					curPos.y=-5f;
				}
				t1.position=curPos;
			}
			if(camera.orthographicSize>=9&&camera.orthographicSize<10f){
				if(curPos.x>4f){
					curPos.x=4f;
				}
				if(curPos.x<-4f){
					curPos.x=-4f;
				}
				
				if(curPos.y>6f){
					curPos.y=6f;
				}
				if(curPos.y<-6f){
					curPos.y=-6f;
				}
				t1.position=curPos;
			}
			if(camera.orthographicSize>=8&&camera.orthographicSize<9f){
				if(curPos.x>5f){
					curPos.x=5f;
				}
				if(curPos.x<-5f){
					curPos.x=-5f;
				}
				
				if(curPos.y>7f){
					curPos.y=7f;
				}
				if(curPos.y<-7f){
					curPos.y=-7f;
				}
				t1.position=curPos;
			}
		}else{
			// Pieces follow the finger unclamped. While NewRay.flag is false, each frame whose
			// position differs from the last entry appends one entry to pos, and j tracks that
			// newest entry.
			t1.position=curPos;
			
			if(NewRay.flag==false){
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
			// Flags are refreshed on every drag frame, not only when Join runs.
			JoiningFlag();
		}
	   
		
	}
	
	/// <summary>
	/// Ay and By are the position rounded to whole units; the board snaps straight to them.
	/// </summary>
	void ObjEnded(Transform t1){
			float Ay=Mathf.Round(t1.position.x);
			float By=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){
				t1.position=new Vector3(Ay,By,t1.position.z);
		}
				
		if(t1.name!="GameObject"){
			if(NewRay.flag==true){
				if(j==-1){
					t1.position=TempPos;
				}else{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}else{
				t1.position=new Vector3(Ay,By,-2f);
			}
			
			// These branches set the final drop position, with the piece at z = -1. With
			// NewRay.flag set, the piece steps back two entries along its path. With j = 4 it
			// lands at rounded pos[2]. With j = 1 or j = 0 the steps run past the start, and it
			// lands at scanPos, where the touch began. If nothing was recorded it returns to
			// TempPos. Every branch clears NewRay.doray.
			if(NewRay.flag==true){
				if(j==-1){
					t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
				}else{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if(NewRay.flag==true){
						if(j==-1){
							t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
						}else{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
						
					}
					NewRay.doray=false;
				}
				
			}else{
				t1.position=new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
			
		}
	}
	
	/// <summary>
	/// newtransform starts as plane, so it stays plane unless a group joins during this call.
	/// </summary>
	void Join(){
		Transform newtransform=plane;
		JoiningFlag();
		JoiningFlag();
		Transform[] childtransform;
		
	   // A group joins only while its own flag is still true and all of its piece flags are true.
	   // Clearing the group flag afterwards keeps it from joining twice.
	   if(mon==true&&Fo1R==true&&FkR==true&&Fe1R==true&&FcR==true){
		
			  // The count < w1 test plays the connect sound only for the first six joins.
			  count++;
			  if (count<w1) {
			    audio.clip=connect;
				audio.Play();
				
			 }
			newtransform=ForJoin86.Mo1R.parent;
			 
			// The descendants are collected before the loop, and the root itself is skipped by
			// name. Detaching each child first means every descendant ends up directly under
			// newtransform, so the hierarchy flattens. Descendants tagged Run become visible.
			childtransform=ForJoin86.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.Ho1R.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="Run"){
					  x.renderer.enabled=true;
					}
				}
			}
				
			childtransform=ForJoin86.HkR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x1 in childtransform){
				if(x1.name!=ForJoin86.HkR.transform.name){
					x1.DetachChildren();
					x1.parent=newtransform;
					if(x1.tag=="Run"){
					  x1.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.He1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x2 in childtransform){
				if(x2.name!=ForJoin86.He1R.transform.name){
					x2.DetachChildren();
					x2.parent=newtransform;
					if(x2.tag=="Run"){
					  x2.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.HcR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x3 in childtransform){
				if(x3.name!=ForJoin86.HcR.transform.name){
					x3.DetachChildren();
					x3.parent=newtransform;
					if(x3.tag=="Run"){
					  x3.renderer.enabled=true;
					}
				}
			}
			mon=false;
	}	
			
		if(moi==true&&FiR==true && FtR==true && Fi1R==true){
			count++;
			if (count<w1) {
			 audio.clip=connect;
			 audio.Play();	
			}
			newtransform=ForJoin86.MiR.parent;
			
			childtransform=ForJoin86.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.HiR.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="Run"){
					  x.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.HtR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x1 in childtransform){
				if(x1.name!=ForJoin86.HtR.transform.name){
					x1.DetachChildren();
					x1.parent=newtransform;
					if(x1.tag=="Run"){
					  x1.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x2 in childtransform){
				if(x2.name!=ForJoin86.Hi1R.transform.name){
					x2.DetachChildren();
					x2.parent=newtransform;
					if(x2.tag=="Run"){
					  x2.renderer.enabled=true;
					}
				}
			}
			
			moi=false;
			
			
			
		}
		
		if(swe==true && Fw1R==true && Fa1R==true ){
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			newtransform=ForJoin86.Mw1R.parent;
			
			childtransform=ForJoin86.Hw1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.Hw1R.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="Run"){
					  x.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x1 in childtransform){
				if(x1.name!=ForJoin86.Ha1R.transform.name){
					x1.DetachChildren();
					x1.parent=newtransform;
					if(x1.tag=="Run"){
					  x1.renderer.enabled=true;
					}
				}
			}

			swe=false;
			
			
		}
		
		if(woo==true && FoD==true ){
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			newtransform=ForJoin86.MoD.parent;
			
			childtransform=ForJoin86.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.HoD.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="Run"){
					  x.renderer.enabled=true;
					}
				}
			}
			woo=false;
			
			
			
		}
		
		if(muf==true && FfD==true && Fe1D==true ){
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			newtransform=ForJoin86.MfD.parent;
			
			// In this group, the HfD descendants are shown by the tag RunU rather than Run.
			childtransform=ForJoin86.HfD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.HfD.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="RunU"){
					  x.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.He1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x1 in childtransform){
				if(x1.name!=ForJoin86.He1D.transform.name){
					x1.DetachChildren();
					x1.parent=newtransform;
					if(x1.tag=="Run"){
					  x1.renderer.enabled=true;
					}
				}
			}

			muf=false;
			
			
		}
		
		if(jac==true && Fc1D==true && Fe2D==true ){
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			newtransform=ForJoin86.Mc1D.parent;
			
			// Here, the Hc1D descendants are shown by the tag RunD.
			childtransform=ForJoin86.Hc1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.Hc1D.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="RunD"){
					  x.renderer.enabled=true;
					}
				}
			}
			
			childtransform=ForJoin86.He2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x1 in childtransform){
				if(x1.name!=ForJoin86.He2D.transform.name){
					x1.DetachChildren();
					x1.parent=newtransform;
					if(x1.tag=="Run"){
					  x1.renderer.enabled=true;
					}
				}
			}

			jac=false;
			
			
		}
		
		if(glo==true && Fo2D==true ){
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			newtransform=ForJoin86.Mo2D.parent;
			
			childtransform=ForJoin86.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=ForJoin86.Ho2D.transform.name){
					x.DetachChildren();
					x.parent=newtransform;
					if(x.tag=="Run"){
					  x.renderer.enabled=true;
					}
				}
			}

			glo=false;
			
			
		}

		// The completion block is reached once all groups are cleared, and music keeps it to a
		// single run. newtransform is the parent of the M transform of the last group joined in
		// this call. Its descendants, except mid, move under mid, which is then recentred with the
		// camera size set to 12.
		if(mon==false&&moi==false&&swe==false&&woo==false&&muf==false&&jac==false&&glo==false&&music==true){
			pinch=this.GetComponent<PinchZoom>();
			pinch.enabled=false;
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
			childtransform=newtransform.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in childtransform){
				if(x.name!=mid.name){
					x.DetachChildren();
					x.parent=mid;
				}
			}
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0,0,plane.position.z);
			
			light.SetBool("on",true);
			over=true;
			// The same test as the coin grant in Update, so soldavik_demo.dowork is set only on a
			// first completion.
			levelno=Application.loadedLevel+1;
            // Same unlock test as the coin grant in Update, so soldavik_demo.dowork is set only on the
            // first completion.
            if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel) {
			  soldavik_demo.dowork=true;
			 }
			// The current user's row is matched by username. Coin and hint totals are read into
			// locals before the query, so the continuation writes only those copies.
			FlurryManager.logEvent("Level "+lno);
			var query = ParseObject.GetQuery("UserDataTable")
				        .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                
			                                {
				ParseObject profile1 = t.Result;
				profile1["total_coin_count"] = totalCoins;	
				profile1["total_hint_used_count"] = totalHints;	
				profile1.SaveAsync();
			});																			 
		}
		
	}
	
	/// <summary>
	/// Updates piece flags only for groups still unassembled. A flag goes true only when three
	/// things hold: its ForJoin86 D value is below 0.6, the H collider has the expected name, and
	/// one coordinate matches the M transform exactly. The D groups compare x, and the R groups
	/// compare y.
	/// </summary>
	void JoiningFlag(){
		if(woo==true){
			// The comparison is exact float equality, so an x of 2.0 against 2.0001 leaves FoD
			// false.
			if(ForJoin86.DoD<0.6f && ForJoin86.HoD.collider.name=="o1"){
				if(ForJoin86.HoD.collider.transform.position.x==ForJoin86.MoD.position.x){
					FoD=true;
				}else{
					FoD=false;
				}
			}else{
				FoD=false;
			}
			
		}
		
		if(muf==true){
			if(ForJoin86.DfD<0.6f && ForJoin86.HfD.collider.name=="e"){
				if(ForJoin86.HfD.collider.transform.position.x==ForJoin86.MfD.position.x){
					FfD=true;
				}else{
					FfD=false;
				}
			}else{
				FfD=false;
			}
			
			if(ForJoin86.De1D<0.6f && ForJoin86.He1D.collider.name=="r1"){
				if(ForJoin86.He1D.collider.transform.position.x==ForJoin86.Me1D.position.x){
					Fe1D=true;
				}else{
					Fe1D=false;
				}
			}else{
				Fe1D=false;
			}
			
			
		}
		if(jac==true){
			
			if(ForJoin86.Dc1D<0.6f && ForJoin86.Hc1D.collider.name=="k1"){
				if(ForJoin86.Hc1D.collider.transform.position.x==ForJoin86.Mc1D.position.x){
					Fc1D=true;
				}else{
					Fc1D=false;
				}
			}else{
				Fc1D=false;
			}
			
			if(ForJoin86.De2D<0.6f && ForJoin86.He2D.collider.name=="t2"){
				if(ForJoin86.He2D.collider.transform.position.x==ForJoin86.Me2D.position.x){
					Fe2D=true;
				}else{
					Fe2D=false;
				}
			}else{
				Fe2D=false;
			}
			
			
		}
		if(glo==true){
			
			if(ForJoin86.Do2D<0.6f && ForJoin86.Ho2D.collider.name=="v"){
				if(ForJoin86.Ho2D.collider.transform.position.x==ForJoin86.Mo2D.position.x){
					Fo2D=true;
				}else{
					Fo2D=false;
				}
			}else{
				Fo2D=false;
			}
			
			
		}
		
		// For the R groups the y coordinate must match exactly instead of x.
		if(mon==true){
			if(ForJoin86.Do1R<0.6f && ForJoin86.Ho1R.collider.name=="n"){
				if(ForJoin86.Ho1R.collider.transform.position.y==ForJoin86.Mo1R.position.y){
					Fo1R=true;
				}else{
					Fo1R=false;
				}
			}else{
				Fo1R=false;
			}
			
			
			if(ForJoin86.DkR<0.6f && ForJoin86.HkR.collider.name=="e1"){
				if(ForJoin86.HkR.collider.transform.position.y==ForJoin86.MkR.position.y){
					FkR=true;
				}else{
					FkR=false;
				}
			}else{
				FkR=false;
			}
			
			if(ForJoin86.De1R<0.6f && ForJoin86.He1R.collider.name=="y"){
				if(ForJoin86.He1R.collider.transform.position.y==ForJoin86.Me1R.position.y){
					Fe1R=true;
				}else{
					Fe1R=false;
				}
			}else{
				Fe1R=false;
			}
			
			if(ForJoin86.DcR<0.6f && ForJoin86.HcR.collider.name=="a"){
				if(ForJoin86.HcR.collider.transform.position.y==ForJoin86.McR.position.y){
					FcR=true;
				}else{
					FcR=false;
				}
			}else{
				FcR=false;
			}
			
			
		}
		
		if(moi==true){
			if(ForJoin86.DiR<0.6f && ForJoin86.HiR.collider.name=="s"){
				if(ForJoin86.HiR.collider.transform.position.y==ForJoin86.MiR.position.y){
					FiR=true;
				}else{
					FiR=false;
				}
			}else{
				FiR=false;
			}
			
			if(ForJoin86.DtR<0.6f && ForJoin86.HtR.collider.name=="u1"){
				if(ForJoin86.HtR.collider.transform.position.y==ForJoin86.MtR.position.y){
					FtR=true;
				}else{
					FtR=false;
				}
			}else{
				FtR=false;
			}
			
			if(ForJoin86.Di1R<0.6f && ForJoin86.Hi1R.collider.name=="z"){
				if(ForJoin86.Hi1R.collider.transform.position.y==ForJoin86.Mi1R.position.y){
					Fi1R=true;
				}else{
					Fi1R=false;
				}
			}else{
				Fi1R=false;
			}
			
			
		}
		if(swe==true){
			if(ForJoin86.Dw1R<0.6f && ForJoin86.Hw1R.collider.name=="e4"){
				if(ForJoin86.Hw1R.collider.transform.position.y==ForJoin86.Mw1R.position.y){
					Fw1R=true;
				}else{
					Fw1R=false;
				}
			}else{
				Fw1R=false;
			}
			
			if(ForJoin86.Da1R<0.6f && ForJoin86.Ha1R.collider.name=="t1"){
				if(ForJoin86.Ha1R.collider.transform.position.y==ForJoin86.Ma1R.position.y){
					Fa1R=true;
				}else{
					Fa1R=false;
				}
			}else{
				Fa1R=false;
			}
			
		}
	}
	
}

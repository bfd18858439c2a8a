/*
 * Lets single-finger touches drag puzzle pieces, snap them to whole-number coordinates on release,
 * and pan the object named GameObject within limits that depend on the camera's orthographic size.
 * On the sixth frame after each release, Join uses JoiningFlag to test the eight pending groups
 * against distances and transforms held in ForJoin131, and merges every group that lines up into a
 * shared parent. Once all eight static group flags are cleared, it plays the success effects,
 * flags progress, and writes the coin and hint totals to Parse. After 180 more frames it shows the
 * level-complete animation. Coins for a first completion are added in Update when
 * soldavik_demo.incr_coin is raised.
 */
using UnityEngine;
using System.Linq;
using Parse;

public class MyTouch131 : MonoBehaviour{
  /// <summary>
  /// i is the last filled slot of pos and j the slot ObjEnded rolls back from; both are -1 when no
  /// point is recorded. w1 is the join count below which the connect sound plays.
  /// </summary>
  int i=-1,w1=8,j;
  /// <summary>
  /// Drag path recorded by ObjMove, one entry per distinct position, read back by ObjEnded.
  /// </summary>
  Vector3[] pos=new Vector3[5000];
  /// <summary>
  /// One flag per piece group, true while that group is still unjoined; Update stops touch handling
  /// once all eight are false.
  /// </summary>
  public static bool fac,sho,eye,han,tho,hea,ear,toe;
  /// <summary>
  /// Ready flags set by JoiningFlag; a group joins only when all of its flags are true (three for
  /// sho, two for han, one for the rest).
  /// </summary>
  bool FaR,FtR,FhR,FuR,Fd1R,FyD,FhD,FnD,Fh1D,Fa2D,Fe3D;
  bool music,isdown;
  Vector3 scanPos;
  Vector3 offset;
  Vector3 screenPoint;
  Transform t;
  Vector3 TempPos;
  bool mov;
  ParticleEmitter p,p1,p2,p3;
   Vector3 q;
  Transform level,plane;
  PinchZoom pinch;
  GameObject g;
  float dist;
  Vector3 Border;
  float l;
  /// <summary>
  /// over starts the frame timer that leads to the level-complete screen; work stays true until
  /// that screen appears and gates all dragging.
  /// </summary>
  public static bool over,work;
  int timer;
  Animator light;
  public Transform mid;
  public static int levelno;
  /// <summary>
  /// count counts joined groups; wait counts frames since a touch ended, while w is set.
  /// </summary>
  int count,wait;
  bool w;
  public AudioClip connect,success;
  GameObject back,hcoin,bulb,rajmudra;
  int lno;
	int coin;
  void Start(){
   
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
	// Every group starts unjoined and not ready.
	toe=ear=hea=tho=han=eye=sho=fac=true;
    FaR=FtR=FhR=FuR=Fd1R=FyD=FhD=FnD=Fh1D=Fa2D=Fe3D=false;
    music=true;
	lno=Application.loadedLevel;
	print(lno);
	// The four end-of-level particle emitters stay hidden until Join finishes the last group.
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
  
  void Update(){
    // Runs before the early return below, so the coin award still happens after the puzzle is
    // solved. Example: loadedLevel 3 with LevelCount 3 gives +5 coins and LevelCount 4, and a
    // later replay of level 3 finds 4 > 3 and adds nothing.
    if(soldavik_demo.incr_coin){
	levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
	if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){			
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
	}
	// Join runs on the sixth Update after a release, since wait must exceed 5.
	if(w){
	wait++;
	}
	if(wait>5){	 
	 Join();
	 wait=0;
	 w=false;
	}
	if(over)
	timer++;
	// Once the timer passes 180 frames, dragging is disabled and the level-complete animator is
	// switched on.
	if(timer>180)
	{over=false;
	work=false;
	level.GetComponent<Animator>().SetBool("on",true);
	onhit.isadd=true;
	}
	// No touches re-enables dragging, and two or more turn it off, so a pinch can't move a piece.
	// It stays off until every finger is lifted.
	int nooftouch=Input.touchCount;
	if(nooftouch==0){
	mov=true;
	}
	if(nooftouch>=2){
    mov=false;
	}
	// Solved puzzle: the code above still runs each frame, but no further touches are processed.
	if(!fac && !sho && !eye && !han && !tho && !hea && !ear && !toe){
	return;
	}
	if(mov && work){
	if(nooftouch==1){
	 Touch touch=Input.GetTouch(0);
	if(touch.phase == TouchPhase.Began)
    {
	 Ray ray = Camera.main.ScreenPointToRay(touch.position);
     RaycastHit hit;
     // Cleared on every new touch, so a touch that hits nothing leaves g null and skips the Moved,
     // Stationary and Ended handling.
     g=null;
     if(Physics.Raycast(ray, out hit))
	 {
	 g=hit.collider.gameObject;
	 // Hits on Plane and the listed button objects don't start a piece drag; the piece moved is
	 // the parent of the hit collider.
	 if(g.name!="Plane"&& g.name!="L"&& g.name!="B"&& g.name!="U"&& g.name!="R"&& g.name!="levels"&& g.name!="next"&& g.name!="replay"&& g.name!="play"){
	 t=g.transform.parent;
	 // A fresh touch on a piece discards the previous drag's recorded path.
	 i=j=-1;
	 print(t.name);
	 // These parents are left where they are, with no drag started; the position is only
	 // reassigned to its current value.
	 if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
		        t.position=new Vector3(t.position.x,t.position.y,t.position.z);
			}
		    else{
			// A held piece is pulled forward to z -2; ObjEnded puts it back at z -1.
			t.position=new Vector3(t.position.x,t.position.y,-2f);
	 ObjBegan(t);
		    }
	 }
	 // Touching Plane drags its parent without changing z.
	 if(g.name=="Plane")
	 {
	 t=g.transform.parent;	 
	 ObjBegan(t);
	 
	 }
	 }	
	}
	
	
	
	// Moved and Stationary both feed ObjMove, so the piece keeps following the finger even when
	// the finger stops.
	if(g != null && touch.phase == TouchPhase.Moved)
    {
	 if(g.name!="Plane"&& g.name!="L"&& g.name!="B"&& g.name!="U"&& g.name!="R"&& g.name!="levels"&& g.name!="next"&& g.name!="replay" && g.name!="play")
	 { 
	 if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
		        t.position=new Vector3(t.position.x,t.position.y,t.position.z);
			}
		    else{
			t.position=new Vector3(t.position.x,t.position.y,-2f);
	 ObjMove(t);
		    }
	 }
	 if(g.name=="Plane")
	 {
	 
	 ObjMove(t);
	 
	 }	
	}
	
	
	if(g != null && touch.phase == TouchPhase.Stationary)
    {
	 if(g.name!="Plane" && g.name!="L"&& g.name!="B"&& g.name!="U"&& g.name!="R"&& g.name!="levels"&& g.name!="next"&& g.name!="replay" && g.name!="play")
	 { 
	 if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
		        t.position=new Vector3(t.position.x,t.position.y,t.position.z);
			}
		    else{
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
	 if(g.name!="Plane" && g.name!="L"&& g.name!="B"&& g.name!="U"&& g.name!="R"&& g.name!="levels"&& g.name!="next"&& g.name!="replay" && g.name!="play")
	 { 
		if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
		        t.position=new Vector3(t.position.x,t.position.y,t.position.z);
			}
		    else{
			t.position=new Vector3(t.position.x,t.position.y,-2f);
	 ObjEnded(t);
		    }
		}
	 if(g.name=="Plane")
	 {
	 ObjEnded(t);
	 
	 }
	// Starts the frame countdown to Join for any release that began on a hit object.
	w=true;
	}
	}
	}
	
  }
  
  
  /// <summary>
  /// Records the grab: the start position (scanPos, also used by ObjEnded as the roll-back target),
  /// the object's screen depth, and the offset between the object and the touch point. The offset
  /// keeps the object from jumping to sit under the finger.
  /// </summary>
  void ObjBegan(Transform t1)
  {  
  
 	 
	  scanPos = t1.position;
      // Its z gives the depth at which later touch points are converted back to world space.
      screenPoint = Camera.main.WorldToScreenPoint(scanPos);
      offset = scanPos - Camera.main.ScreenToWorldPoint(
      new Vector3(Input.GetTouch (0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
	  TempPos=t1.position;
  }
  
  
  

  void ObjMove(Transform t1)
  {

  // The touch is projected at the grab depth and the grab offset is added back, so the object
  // keeps its place relative to the finger.
  Vector3 curScreenPoint = new Vector3(Input.GetTouch (0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
  Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
  
  
	    // Panning the object named GameObject is clamped by zoom: the bigger the orthographic
	    // size, the tighter the box. Above 15 or below 8 no band matches and the position isn't
	    // updated. Example: at size 10.5 a target of (6.2, -5.7) is clamped to (4, -5).
	    if(t1.name=="GameObject"){
	  // At sizes just under 15 the pan is pinned to the origin.
	  if(camera.orthographicSize>14.4f&&camera.orthographicSize<=15.0f){
     if(curPosition.x>0f)
      {
        curPosition.x=0f;
      }
      if (curPosition.x<-0f)
      {
        curPosition.x=-0f;
      }
      if (curPosition.y>0f)
      {
        curPosition.y=0f;
      }
      if (curPosition.y<-0f)
      {
        curPosition.y=-0f;
      }
      t1.position=curPosition;
    }
	
	
	  if(camera.orthographicSize>=14.0f&&camera.orthographicSize<=14.4f){
     if(curPosition.x>1f)
      {
        curPosition.x=1f;
      }
      if (curPosition.x<-1f)
      {
        curPosition.x=-1f;
      }
      if (curPosition.y>1f)
      {
        curPosition.y=1f;
      }
      if (curPosition.y<-1f)
      {
        curPosition.y=-1f;
      }
      t1.position=curPosition;
    }
	
	
	  if(camera.orthographicSize>=13.0f&&camera.orthographicSize<14.0f){
     if(curPosition.x>2f)
      {
        curPosition.x=2f;
      }
      if (curPosition.x<-2f)
      {
        curPosition.x=-2f;
      }
      if (curPosition.y>2f)
      {
        curPosition.y=2f;
      }
      if (curPosition.y<-2f)
      {
        curPosition.y=-2f;
      }
      t1.position=curPosition;
    }
	
	
	 if(camera.orthographicSize>=12.0f&&camera.orthographicSize<13.0f){
     if(curPosition.x>3f)
      {
        curPosition.x=3f;
      }
      if (curPosition.x<-3f)
      {
        curPosition.x=-3f;
      }
      if (curPosition.y>3f)
      {
        curPosition.y=3f;
      }
      if (curPosition.y<-3f)
      {
        curPosition.y=-3f;
      }
      t1.position=curPosition;
    }
	
	
	 if(camera.orthographicSize>=11.0f&&camera.orthographicSize<12.0f){
     if(curPosition.x>3f)
      {
        curPosition.x=3f;
      }
      if (curPosition.x<-3f)
      {
        curPosition.x=-3f;
      }
      if (curPosition.y>4f)
      {
        curPosition.y=4f;
      }
      if (curPosition.y<-4f)
      {
        curPosition.y=-4f;
      }
      t1.position=curPosition;
    }
	
	if(camera.orthographicSize>=10.0f&&camera.orthographicSize<11.0f){
     if(curPosition.x>4f)
      {
        curPosition.x=4f;
      }
      if (curPosition.x<-4f)
      {
        curPosition.x=-4f;
      }
      if (curPosition.y>5f)
      {
        curPosition.y=5f;
      }
      if (curPosition.y<-5f)
      {
        curPosition.y=-5f;
      }
      t1.position=curPosition;
    }
	
	
	 if(camera.orthographicSize>=9.0f&&camera.orthographicSize<10.0f){
     if(curPosition.x>4f)
      {
        curPosition.x=4f;
      }
      if (curPosition.x<-4f)
      {
        curPosition.x=-4f;
      }
      if (curPosition.y>6f)
      {
        curPosition.y=6f;
      }
      if (curPosition.y<-6f)
      {
        curPosition.y=-6f;
      }
      t1.position=curPosition;
    }
	
	
	
	 if(camera.orthographicSize>=8.0f&&camera.orthographicSize<9.0f){
     if(curPosition.x>5f)
      {
        curPosition.x=5f;
      }
      if (curPosition.x<-5f)
      {
        curPosition.x=-5f;
      }
      if (curPosition.y>7f)
      {
        curPosition.y=7f;
      }
      if (curPosition.y<-7f)
      {
        curPosition.y=-7f;
      }
      t1.position=curPosition;
    }
	}
	
	else{
	  
	  // Pieces follow the finger freely; bounds come only from the roll-back in ObjEnded.
	  t1.position = curPosition;
	  
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows the newest entry. While it is true, nothing is recorded, so j keeps pointing
			// at the last clear spot.
			if(!NewRay.flag){
			     if(i==-1)
			            {
				          i++;
				          TempPos=t1.position;
						  pos[i]=TempPos;}
				    else{
				         // Stationary frames repeat the same position and are not stored twice.
				         if(t1.position!=TempPos){
                           i++;
				           TempPos=t1.position;
						   pos[i]=TempPos;
						   }
						  }
				 j=i;
				 }
				 
				 // Readiness is re-evaluated on every move, so the ready flags track the piece
				 // during the drag.
				 JoiningFlag();
				}
  }
  
  
         
	
  /// <summary>
  /// On release the object named GameObject is snapped to whole-number x and y. A piece is snapped
  /// at z -2, and if NewRay.flag is set it is rolled back along its recorded path instead. Example:
  /// with j at 4, the first block places it at rounded pos[4]. The second block then lowers j twice
  /// and leaves it at rounded pos[2], z -1. With j at 0, it ends at scanPos.
  /// </summary>
  void ObjEnded(Transform t1)
  {
	 float x=Mathf.Round(t1.position.x);
	 float y=Mathf.Round(t1.position.y);
	 if(t1.name=="GameObject"){
	 t1.position=new Vector3(x,y,t1.position.z);
	 }
	 if(t1.name!="GameObject"){
	 // With no recorded path (j == -1), the piece returns to where the drag began.
	 if(NewRay.flag)
	 {
	        if(j==-1)
			{
			 t1.position=TempPos;
			 }
			else{
	 
		     t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);}
			 }
			 else
			 {
			 t1.position=new Vector3(x,y,-2f);
			 }
			 // The second pass overrides the first: the piece steps back one recorded point, and a
			 // second point if the flag is still set, falling back to scanPos when j reaches -1.
			 // Each branch ends with NewRay.doray cleared.
			 if(NewRay.flag){
	        if(j==-1)
			{t1.position=new Vector3(TempPos.x,TempPos.y,-1);
			NewRay.doray=false;}
			else{
	 j--;
		     t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
			 if(NewRay.flag){
			 if(j==-1){
			 t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
			 }
			 else{
			 j--;
			 t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
			 }}
			  NewRay.doray=false;
			 }
			 
			 }
			 else{
			 // Without the flag the piece keeps its snapped x and y and returns to z -1.
			 t1.position=new Vector3(t1.position.x,t.position.y,-1f);
			  NewRay.doray=false;
			 }
	 }
  }
  
  /// <summary>
  /// parent starts as plane and becomes the shared parent of whichever group joins last in this
  /// call. The final block below reuses it.
  /// </summary>
  void Join(){
		Transform parent=plane;
		JoiningFlag();
		JoiningFlag();		
    // Each block fires at most once, since its group flag is cleared after joining. It reparents
    // every descendant of the moving piece (HaR here) under the parent of its matching piece
    // (MaR), revealing those tagged Run.
    if(fac && FaR){ 
	count++;
	// With w1 at 8, joins one to seven play the connect clip; the eighth join gets the success
	// clip instead.
	if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
	parent=ForJoin131.MaR.parent;
    // The result includes the root itself, which the name check skips. Because the list is built
    // up front, the descendants detached below are still visited and reparented.
    Transform[] allChildren=ForJoin131.HaR.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
		if(child.name!=ForJoin131.HaR.transform.name){
      // Detaching first flattens the hierarchy, so each descendant ends up as a direct child of
      // the new parent.
      child.DetachChildren();
      child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	}
    }
	fac=false;
	}
	
    // This group needs three pieces ready at once and moves all three under MhR's parent. Only the
    // first piece reveals RunR-tagged children; the others reveal Run.
    if(sho && FhR && FuR && Fd1R){ 
	count++;
	if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.MhR.parent;
    Transform[] allChildren=ForJoin131.HhR.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.HhR.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="RunR")
	  child.renderer.enabled=true;
	  }
    }
	allChildren=ForJoin131.HuR.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.HuR.transform.name){
      child.DetachChildren();
      child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	allChildren=ForJoin131.Hd1R.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.Hd1R.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	sho=false;
	}
	
	 if(toe && FtR){ 
	 count++;
	 if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.MtR.parent;
    Transform[] allChildren=ForJoin131.HtR.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.HtR.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	toe=false;
	}
	
	 if(eye && FyD){ 
	 count++;
	 if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.MyD.parent;
    Transform[] allChildren=ForJoin131.HyD.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.HyD.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	eye=false;
	}
	
	 // Two pieces, both moved under MhD's parent.
	 if(han && FhD && FnD){ 
	 count++;
	 if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.MhD.parent;
    Transform[] allChildren=ForJoin131.HhD.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.HhD.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	allChildren=ForJoin131.HnD.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.HnD.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	han=false;
	}
	
	 if(tho && Fh1D){ 
	 count++;
	 if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.Mh1D.parent;
    Transform[] allChildren=ForJoin131.Hh1D.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.Hh1D.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	tho=false;
	}
	
	 // This group reveals RunD-tagged children rather than Run.
	 if(hea && Fa2D){ 
	 count++;
	 if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.Ma2D.parent;
    Transform[] allChildren=ForJoin131.Ha2D.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.Ha2D.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="RunD")
	  child.renderer.enabled=true;
	  }
    }
	hea=false;
	}
	
	 if(ear && Fe3D){ 
	 count++;
	 if(count<w1){
	audio.clip=connect;
	audio.Play();
	}
	
		parent=ForJoin131.Me3D.parent;
    Transform[] allChildren=ForJoin131.He3D.transform.GetComponentsInChildren<Transform>();
    foreach(Transform child in allChildren)
    {
			if(child.name!=ForJoin131.He3D.transform.name){
      child.DetachChildren();
	  child.parent=parent;
	  if(child.tag=="Run")
	  child.renderer.enabled=true;
	  }
    }
	ear=false;
	}
	
	// Runs once after the last group joins, with music as the guard. It disables zoom and the side
	// buttons, plays the success effects, and gathers the finished figure under mid.
	if(!fac && !sho && !eye && !han && !tho && !hea && !ear && !toe && music){
	  pinch =  GetComponent<PinchZoom>();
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
	  // Every transform under parent, the root included, except ones named like mid, is moved
	  // directly under mid.
	  Transform[] allChildren=parent.transform.GetComponentsInChildren<Transform>();
	   foreach(Transform child in allChildren)
    {   
		if(child.name!=mid.name){
      child.DetachChildren();
      child.parent=mid;	    
	  }
	  }
	  // Centres the figure and background at the origin, keeping their depth, and sets a fixed
	  // zoom of 12.
	  mid.transform.position=new Vector3(0f,0f,mid.transform.position.z);
	  camera.orthographicSize=12f;
	  plane.transform.position=new Vector3(0f,0f,plane.transform.position.z);
	  light.SetBool("on",true);
	  // Starts the 180-frame countdown in Update to the level-complete animation.
	  over=true;
	  levelno=Application.loadedLevel+1;
			
			// Coins are only granted for a level not finished before; soldavik_demo.dowork starts that
			// path, and Update then adds 5 coins once when soldavik_demo.incr_coin is raised.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){			
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);
		    // Looks up the player's row by username. The continuation writes the totals onto the
		    // first match and saves it without waiting for the result.
		    ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			   // Both totals are read before the query starts, so the continuation only uses these
			   // local copies.
			   int totalCoins = PlayerPrefs.GetInt("coins");
			   int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			   query.FirstAsync().ContinueWith(t => {
        ParseObject userObject = t.Result;
		userObject["total_coin_count"]=totalCoins;
        userObject["total_hint_used_count"]=totalHints;
        userObject.SaveAsync();
    });
	}
	}
  
  
  /// <summary>
  /// Recomputes the ready flags of each unjoined group from ForJoin131. A flag is true only when
  /// the distance is under 0.6, the moving piece's collider has the expected name, and one
  /// coordinate matches exactly: x for the D flags, y for the R flags. Joined groups keep their
  /// last values. Example: DyD 0.4, collider e1, x 3 against 3 sets FyD; x 3.0001 clears it.
  /// </summary>
  void JoiningFlag(){
  if(eye){
	 if(ForJoin131.DyD<0.6f && ForJoin131.HyD.collider.name=="e1")
	 {
     // The equality is exact on floats, so it holds only when both coordinates are the same value,
     // such as whole numbers after ObjEnded's rounding.
     if(ForJoin131.HyD.collider.transform.position.x==ForJoin131.MyD.position.x)
	 {
     FyD=true;
	 }
	 else
	  FyD=false;
     }
	 else
	 FyD=false;
  }
    if(han){
  if(ForJoin131.DhD<0.6f && ForJoin131.HhD.collider.name=="a1")
	 {
     if(ForJoin131.HhD.collider.transform.position.x==ForJoin131.MhD.position.x)
	 {
     FhD=true;
	 }
	 else
	  FhD=false;
     }
	 else
	 FhD=false;
  if(ForJoin131.DnD<0.6f && ForJoin131.HnD.collider.name=="d")
	 {
     if(ForJoin131.HnD.collider.transform.position.x==ForJoin131.MnD.position.x)
	 {
     FnD=true;
	 }
	 else
	  FnD=false;
     }
	 else
	 FnD=false;
  }
    if(tho){
	
  if(ForJoin131.Dh1D<0.6f && ForJoin131.Hh1D.collider.name=="u")
	 {
     if(ForJoin131.Hh1D.collider.transform.position.x==ForJoin131.Mh1D.position.x)
	 {
     Fh1D=true;
	 }
	 else
	  Fh1D=false;
     }
	 else
	 Fh1D=false;
  }
    if(hea){
  if(ForJoin131.Da2D<0.6f && ForJoin131.Ha2D.collider.name=="d1")
	 {
     if(ForJoin131.Ha2D.collider.transform.position.x==ForJoin131.Ma2D.position.x)
	 {
     Fa2D=true;
	 }
	 else
	  Fa2D=false;
     }
	 else
	 Fa2D=false;
  }
    if(ear){
  if(ForJoin131.De3D<0.6f && ForJoin131.He3D.collider.name=="a3")
	 {
     if(ForJoin131.He3D.collider.transform.position.x==ForJoin131.Me3D.position.x)
	 {
     Fe3D=true;
	 }
	 else
	  Fe3D=false;
     }
	 else
	 Fe3D=false;
  }
	// The R groups compare y positions instead of x.
	if(fac){
	 if(ForJoin131.DaR<0.6f && ForJoin131.HaR.collider.name=="c")
	 {
     if(ForJoin131.HaR.collider.transform.position.y==ForJoin131.MaR.position.y)
	 {
     FaR=true;
	 }
	 else
	  FaR=false;
     }
	 else
	 FaR=false;
	}
    if(sho){
	
  if(ForJoin131.DhR<0.6f && ForJoin131.HhR.collider.name=="o")
	 {
     if(ForJoin131.HhR.collider.transform.position.y==ForJoin131.MhR.position.y)
	 {
     FhR=true;
	 }
	 else
	  FhR=false;
     }
	 else
	 FhR=false;
	 
  if(ForJoin131.DuR<0.6f && ForJoin131.HuR.collider.name=="l")
	 {
     if(ForJoin131.HuR.collider.transform.position.y==ForJoin131.MuR.position.y)
	 {
     FuR=true;
	 }
	 else
	  FuR=false;
     }
	 else
	 FuR=false;
	 
  if(ForJoin131.Dd1R<0.6f && ForJoin131.Hd1R.collider.name=="e3")
	 {
     if(ForJoin131.Hd1R.collider.transform.position.y==ForJoin131.Md1R.position.y)
	 {
     Fd1R=true;
	 }
	 else
	  Fd1R=false;
     }
	 else
	 Fd1R=false;
	}
	
	if(toe){	
	
	 if(ForJoin131.DtR<0.6f && ForJoin131.HtR.collider.name=="o1")
	 {
     if(ForJoin131.HtR.collider.transform.position.y==ForJoin131.MtR.position.y)
	 {
     FtR=true;
	 }
	 else
	  FtR=false;
     }
	 else
	 FtR=false;
	}
  }
  }

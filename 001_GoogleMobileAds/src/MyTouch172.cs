/*
 * Drives one level of a touch puzzle: single-finger drags move pieces or pan the scene root, and
 * pieces that reach their places are joined into six groups. Update reads the touch phase and
 * sends Began, Moved or Stationary, and Ended to ObjBegan, ObjMove and ObjEnded. These record the
 * drag path, clamp the root's pan, snap dropped pieces to whole coordinates and refresh the
 * per-piece flags through JoiningFlag. On the sixth frame after a touch ends, Join rechecks the
 * flags, reparents each fully aligned group and clears that group's static flag. When all six
 * flags are clear, Join runs the win sequence once and Update counts frames before showing the
 * level-complete panel. Coins are awarded through PlayerPrefs only the first time a level is
 * cleared.
 */
using UnityEngine;

using System.Linq;

using Parse;


public class MyTouch172 : MonoBehaviour {
   /// <summary>
   /// Group flags, static so they are shared with every instance and any other script. Each is true
   /// from Start until Join joins that group, and Update handles drags only while any of the six is
   /// still true.
   /// </summary>
   public static bool fre;   
   public static bool edu;   
   public static bool inf;
   public static bool equ;
   public static bool cul;
   public static bool rel;
   /// <summary>
   /// Per-piece alignment flags. JoiningFlag rewrites them only while their group's flag is true,
   /// and Join joins a group only when every piece flag of that group is true in the same call.
   /// </summary>
   bool _FeR, _FdR, _FuR, _FaR, _Fo1R, _Fi3R, _Fn1R, _Fr2R, _Ft3R, _Fe3D, _Fu1D, _Fi1D, _FcD, _Ft2D, _Fr1D, _Fe1D, _FiD, _Fi2D;
   /// <summary>
   /// Index of the newest entry in pos for the current drag; -1 means nothing has been recorded
   /// yet. It is reset to -1 on each Began.
   /// </summary>
   int i=-1;
   /// <summary>
   /// Copy of i taken after each recording. ObjEnded steps it back to choose where a drop lands
   /// when NewRay.flag is set.
   /// </summary>
   int j;

   /// <summary>
   /// Starts true and is cleared by the win sequence in Join, so that sequence runs once per level
   /// load.
   /// </summary>
   bool music;
   bool isdown;

   /// <summary>
   /// Cap for the connect sound. count is raised before the test, so joins 1 to 5 play the sound
   /// and the sixth does not.
   /// </summary>
   int w1=6;
   /// <summary>
   /// scanPos is the drag's start position, offset the grip between piece and finger, screenPoint.z
   /// the projection depth, and TempPos the last recorded position.
   /// </summary>
   Vector3 scanPos, offset, screenPoint,TempPos;
   Vector3 q,Border;
   Vector3[] pos=new Vector3[5000];// to calculate position while dragging
   float l;
   Transform t;
   /// <summary>
   /// Drag gate. It is set false when two or more fingers are down and true again only when no
   /// finger is down, so after a pinch a single remaining finger cannot drag.
   /// </summary>
   bool mov;
   ParticleEmitter p,p1,p2,p3;
   Transform level,plane;
   PinchZoom pinch;
   GameObject g;
   float dist;
   
   public static bool over; //it is true when objects are on right position
   public static bool work;//it is true untill all objects are not on right position
   int timer;// After level succesfull, it display the win'level done panel
   Animator light;
   /// <summary>
   /// Container that receives every piece when the level is won; its own name is excluded from that
   /// reparenting.
   /// </summary>
   public Transform mid;
   /// <summary>
   /// Set to the next scene index before each PlayerPrefs progress write. It is static, so other
   /// scripts share it.
   /// </summary>
   public static int levelno;
   /// <summary>
   /// Number of groups joined so far; it is only compared with w1.
   /// </summary>
   int count;
   /// <summary>
   /// Frames counted since w was raised at a touch end.
   /// </summary>
   int wait;
   bool w;
   public AudioClip connect,success;
   GameObject back,hcoin,bulb,rajmudra;
   /// <summary>
   /// Loaded scene index, used as the level number in the analytics event.
   /// </summary>
   int lno;
   int coin;

	void Start () {
    
      // GameObject.Find returns null for a missing name. Each lookup here therefore needs a
      // matching object in the scene, or the chained GetComponent calls and later uses throw.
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

      // Every group starts unjoined and every piece starts unaligned.
      rel=cul=equ=inf=edu=fre=true;   
      _FeR=_FdR=_FuR=_FaR=_Fo1R=_Fi3R=_Fn1R=_Fr2R=_Ft3R=_Fe3D=_Fu1D=_Fi1D=_FcD=_Ft2D=_Fr1D=_Fe1D=_FiD=_Fi2D=false;
      music=true;

      lno=Application.loadedLevel;
      print(lno);
      // The emitters and their renderers stay off until the win sequence in Join turns them on.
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
      // work stays true until the level-complete panel is shown; it gates all dragging in Update.
      work=true;

   }

   // Update is called once per frame
   void Update () {
      // This branch runs once for each raise of soldavik_demo.incr_coin, then clears the flag.
      if(soldavik_demo.incr_coin){
            // Example: loadedLevel 7 with saved LevelCount 7 gives 5 coins and stores LevelCount
            // 8. Replaying level 7 later finds 8 <= 7 false and awards nothing.
            levelno=Application.loadedLevel+1;
            coin=PlayerPrefs.GetInt("coins");
            if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
               coin+=5;
               PlayerPrefs.SetInt("LevelCount",levelno);
               PlayerPrefs.SetInt("coins",coin);
               PlayerPrefs.Save();
               // level_select.go is raised only together with the award.
               level_select.go=true;
            }
            soldavik_demo.incr_coin=false;
         }
      // Join is delayed. w is raised at a touch end after this check has already run, so wait
      // reaches 6 on the sixth Update after that; Join then runs and the counter resets.
      if(w){
         wait++;
      }
      if(wait>5){
         Join();
         wait=0;
         w=false;
      }
      // timer counts frames from the win sequence. After 180 frames the panel animator is switched
      // on, work=false stops dragging and onhit.isadd is set. timer is never reset, so this block
      // repeats on every later frame.
      if(over){
         timer++;
      }
      if(timer>180){
         over=false;
         work=false;
         level.GetComponent<Animator>().SetBool("on",true);
         onhit.isadd=true;
      }
      int noOfTouch=Input.touchCount;//To know no. of touches

      if(noOfTouch==0){// if no any touch on screen,make this bool true in order to allow to do dragging
         mov=true;
      }
      if(noOfTouch>=2){// if 2 touches on screen,make this flase in order to not to execute dragging
         mov=false;
      }
      // Drags are handled only while at least one group is unjoined, work is true, mov allows it
      // and exactly one finger is down.
      if(fre || edu || inf || equ || cul || rel){// when level start or when level is not finished
         if(mov && work && noOfTouch==1){
            Touch touchobj=Input.GetTouch(0);////taking one touch
            if(touchobj.phase==TouchPhase.Began){//if touch is began on an object
               Ray ray = Camera.main.ScreenPointToRay(touchobj.position);// taking ray where actually touch is occur
		      RaycastHit hit;
		     
		         // g is cleared on every Began, so a collider from an earlier touch cannot carry
		         // into this one.
		         g=null;
		         if (Physics.Raycast(ray, out hit)){// taking a particular hit object which is touched
                  g=hit.collider.gameObject;
                  // Colliders with these names are not dragged on this path; "Plane" is handled
                  // below by dragging its parent.
                  if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
                  
                     // The transform moved is the hit collider's parent, not the collider itself.
                     t=g.transform.parent;
                     // A new drag starts with an empty path history.
                     i=-1;
                     j=-1;
                     print(t.name);
                     // Parents with these menu names stay where they are, because the assignment
                     // writes back the same position.
                     if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || "ref"==t.name || "loading"==t.name){//menu
                        t.position=new Vector3(t.position.x,t.position.y,t.position.z);
                     }else{
                        // A dragged piece is held at z -2; ObjEnded returns it to z -1.
                        t.position=new Vector3(t.position.x,t.position.y,-2);
                        ObjBegan(t);
                     }
                  }   
                  // Touching "Plane" drags its parent. ObjMove clamps that parent only when it is
                  // named "GameObject".
                  if(g.name=="Plane"){
                     t= g.transform.parent;
                     ObjBegan(t);
                  }
                   
               }
         }
         // Moved, Stationary and Ended reuse g and t from Began. A touch that did not begin on a
         // collider leaves g null and is skipped.
         if(g!=null && touchobj.phase==TouchPhase.Moved)//if touch on an object is moving
         {           
            if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
               
               if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || "ref"==t.name || "loading"==t.name){//menu
                  t.position=new Vector3(t.position.x,t.position.y,t.position.z);
               }else{
                  t.position=new Vector3(t.position.x,t.position.y,-2);
                  ObjMove(t);
               }
            }
            if(g.name=="Plane"){
               ObjMove(t);
            }
         }
         // A finger held still is handled like a move, so the piece stays under the finger and the
         // flags keep being refreshed.
         if(g!=null && touchobj.phase==TouchPhase.Stationary)//if touch on an object is there in last position
         {        
            if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
               
               if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"  || "ref"==t.name || "loading"==t.name){//menu
                  t.position=new Vector3(t.position.x,t.position.y,t.position.z);
               }else{
                  t.position=new Vector3(t.position.x,t.position.y,-2);
                  ObjMove(t);
               }
            }
            if(g.name=="Plane"){
               ObjMove(t);
            }
         }
         if(g!=null && touchobj.phase==TouchPhase.Ended)//if touch on an object is ended
         {
            if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
               
               if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || "ref"==t.name || "loading"==t.name){//menu
                  t.position=new Vector3(t.position.x,t.position.y,t.position.z);
               }else{
                     t.position=new Vector3(t.position.x,t.position.y,-2);
                     ObjEnded(t);
               }
            }
            if(g.name=="Plane"){
               ObjEnded(t);
            }
            // Set for any ended touch that began on a collider, menu items included, so Join runs
            // six frames later.
            w=true;
            
         }
      }
      }
   }
   /// <summary>
   /// Stores the start position in scanPos and TempPos and the screen depth in screenPoint.z. It
   /// also stores the offset between the piece and the touch's world point at that depth, so
   /// ObjMove keeps the same grip instead of snapping the pivot to the finger.
   /// </summary>
   void ObjBegan(Transform t1){
      scanPos=t1.position;
      screenPoint = Camera.main.WorldToScreenPoint(scanPos);     
      offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
      TempPos=t1.position;   
         
   }
   void ObjMove(Transform t1){      
      // The touch is projected at the depth saved in ObjBegan and the saved offset is added back,
      // so the piece keeps its position relative to the finger.
      Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
      Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;      
      // The scene root pans inside a box that widens as orthographicSize falls. Example: size 12.5
      // hits the 12 to 13 band and clamps x and y to -3..3, while size 11.5 clamps x to -3..3 and
      // y to -4..4. Sizes outside 8 to 15 match no band and leave the root in place. The size
      // tests read this object's own camera, while the projection uses Camera.main.
      if(t1.name=="GameObject"){
          
            // Size 14.4 falls in the next band, not this one. Both limits here are 0, so the root
            // is held at x 0, y 0.
            if(camera.orthographicSize>14.4f && camera.orthographicSize<=15){
               if(curPosition.x>0) 
                 curPosition.x=0;
               if(curPosition.x<(-0))
                  curPosition.x=-0;
               if(curPosition.y>0)
                  curPosition.y=0;
               if(curPosition.y<(-0))
                  curPosition.y=-0;
               t1.position =curPosition; 
            }
            if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f){
               if(curPosition.x>1) 
                 curPosition.x=1;
               if(curPosition.x<(-1))
                  curPosition.x=-1;
               if(curPosition.y>1)
                  curPosition.y=1;
               if(curPosition.y<(-1))
                  curPosition.y=-1;
               t1.position =curPosition; 
            }
            if(camera.orthographicSize>=13f && camera.orthographicSize<14f){
               if(curPosition.x>2) 
                 curPosition.x=2;
               if(curPosition.x<(-2))
                  curPosition.x=-2;
               if(curPosition.y>2)
                  curPosition.y=2;
               if(curPosition.y<(-2))
                  curPosition.y=-2;
               t1.position =curPosition; 
            }
            if(camera.orthographicSize>=12f && camera.orthographicSize<13f){
               if(curPosition.x>3) 
                 curPosition.x=3;
               if(curPosition.x<(-3))
                  curPosition.x=-3;
               if(curPosition.y>3)
                  curPosition.y=3;
               if(curPosition.y<(-3))
                  curPosition.y=-3;
               t1.position =curPosition; 
            }
            if(camera.orthographicSize>=11 && camera.orthographicSize<12){
               if(curPosition.x>3) 
                 curPosition.x=3;
               if(curPosition.x<(-3))
                  curPosition.x=-3;
               if(curPosition.y>4)
                  curPosition.y=4;
               if(curPosition.y<(-4))
                  curPosition.y=-4;
               t1.position =curPosition; 
            }
            if(camera.orthographicSize>=10 && camera.orthographicSize<11){
               if(curPosition.x>4) 
                 curPosition.x=4;
               if(curPosition.x<(-4))
                  curPosition.x=-4;
               if(curPosition.y>5)
                  curPosition.y=5;
               if(curPosition.y<(-5))
                  curPosition.y=-5;
               t1.position =curPosition; 
            }
            if(camera.orthographicSize>=9 && camera.orthographicSize<10){
               if(curPosition.x>4) 
                 curPosition.x=4;
               if(curPosition.x<(-4))
                  curPosition.x=-4;
               if(curPosition.y>6)
                  curPosition.y=6;
               if(curPosition.y<(-6))
                  curPosition.y=-6;
               t1.position =curPosition; 
            }
             if(camera.orthographicSize>=8 && camera.orthographicSize<9){
               if(curPosition.x>5) 
                 curPosition.x=5;
               if(curPosition.x<(-5))
                  curPosition.x=-5;
               if(curPosition.y>7)
                  curPosition.y=7;
               if(curPosition.y<(-7))
                  curPosition.y=-7;
               t1.position =curPosition; 
            }
      }else{
            // Pieces other than the root follow the finger without clamping.
            t1.position=curPosition;               
            // While NewRay.flag is false, each new position that differs from the last recorded
            // one is appended to pos, and j follows i. While the flag is true, nothing is recorded
            // and j keeps its last value. pos holds 5000 slots, indexes 0 to 4999, for one drag.
            if(NewRay.flag==false){
            if(i==-1){
               i++;           
               TempPos=t1.position; 
               pos[i]=TempPos;   
            
            }else if(t1.position!=TempPos)
               {
                
                  i++;           
                  TempPos=t1.position;  
                  pos[i]=TempPos; 
                        
               }
            j=i; 
            }
            // Flags are refreshed on every move, so they reflect where the piece is right now.
            JoiningFlag();
      }
      
      
      
   }//obj moved

   void ObjEnded(Transform t1){
      // x and y are rounded to whole numbers, e.g. (2.4, -1.6) becomes (2, -2). JoiningFlag later
      // compares such coordinates with exact equality.
      float l=Mathf.Round(t1.position.x);
      float m=Mathf.Round(t1.position.y);
      // The scene root is only snapped and keeps its z.
      if(t1.name=="GameObject"){
         t1.position=new Vector3(l,m,t1.position.z);
      }
      if(t1.name!="GameObject"){
         
            
            
            // With NewRay.flag set, the drop goes to the last recorded path position, or to
            // TempPos if nothing was recorded. Without the flag it goes to the rounded current
            // position. The z of -2 is replaced in the next block.
            if(NewRay.flag){ 
               if(j==-1)
                  t1.position=TempPos;
               else
                  t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
            }else{               
               t1.position=new Vector3(l,m,-2);
            }
            // With NewRay.flag set, the piece steps back along pos by up to two entries and rests
            // at z -1. Example: j=3 ends at pos[1]; j=1 steps to pos[0] and then to scanPos; j=0
            // reaches scanPos at once; j=-1 keeps TempPos.
            if(NewRay.flag){    //for the ray problem         
               if(j==-1){ 
                        t1.position=new Vector3(TempPos.x,TempPos.y,-1);
                        NewRay.doray=false;
               }else{
                   j--;
                        t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
                        if(NewRay.flag){   if(j==-1){ 
                           t1.position=new Vector3(scanPos.x,scanPos.y,-1);
                           }else{
                              j--;
                              t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
                           }
                        }
                        NewRay.doray=false;
                  }
            }else{
               // Without NewRay.flag, the rounded x and y from above are kept and only z returns
               // to -1. Every piece drop, on any branch, clears NewRay.doray.
               t1.position=new Vector3(t1.position.x,t.position.y,-1);
               NewRay.doray=false;
            }
         
     
     
}//obj touch ended if closed

}//obj ended fun closed


   void Join(){
      
      // plane is only a default. Each group that joins replaces newParent, and the win sequence
      // below uses the last value assigned.
      Transform newParent=plane;
      // The flags are recomputed here, so they match the positions left by ObjEnded.
      JoiningFlag();      
      JoiningFlag();      
      
      Transform[] children;
      // for Freed
      if(fre && _FeR && _FdR){
         count++;
         if(count<w1){
            audio.clip=connect;
            audio.Play();             
         }
         // Each piece's hierarchy is moved under the parent of its group's marker, so the group
         // then moves as one. GetComponentsInChildren includes the piece root itself, which the
         // name test skips. DetachChildren leaves each visited transform directly under newParent
         // rather than nested.
         newParent= ForJoin172.MeR.parent;
         children = ForJoin172.HeR.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.HeR.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")//to display line after joining two objects
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.HdR.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.HdR.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         fre=false;
      }

      //for education
      if(edu && _FuR && _FaR && _Fo1R){
         count++;
         if(count<w1){
            audio.clip=connect;
            audio.Play(); 
         }
     
         newParent= ForJoin172.MuR.parent;
         children = ForJoin172.HuR.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.HuR.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
        children = ForJoin172.HaR.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.HaR.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Ho1R.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Ho1R.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         edu=false;     
      }

      // for information
      if(inf && _Fi3R && _Fn1R && _Fr2R && _Ft3R){
         count++;
         if(count<w1){
            audio.clip=connect;
            audio.Play(); 
         }
     
         newParent= ForJoin172.Mi3R.parent;
         children = ForJoin172.Hi3R.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hi3R.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="RunR")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Hn1R.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hn1R.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Hr2R.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hr2R.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Ht3R.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Ht3R.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         inf=false;
      }

            
      // JoiningFlag sets the piece flags of equ, cul and rel by x coordinate; the three groups
      // above use y.
      if(equ && _Fe3D && _Fu1D && _Fi1D){
         count++;
         if(count<w1){
            audio.clip=connect;
            audio.Play(); 
         }
     
         newParent= ForJoin172.Me3D.parent;
         children = ForJoin172.He3D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.He3D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Hu1D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hu1D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Hi1D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hi1D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         equ=false;
      }
      // Same pattern, reparenting under the parent of McD.
      if(cul && _FcD && _Ft2D && _Fr1D){
         count++;
         if(count<w1){
            audio.clip=connect;
            audio.Play(); 
         }
     
         newParent= ForJoin172.McD.parent;
         children = ForJoin172.HcD.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.HcD.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Ht2D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Ht2D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Hr1D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hr1D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         cul=false;
      }
      // This is the last group in source order, so if several join in one call, its marker's
      // parent becomes the final newParent.
      if(rel && _Fe1D && _FiD && _Fi2D){
         count++;
         if(count<w1){
            audio.clip=connect;
            audio.Play(); 
         }
     
         newParent=ForJoin172.Me1D.parent;
         children = ForJoin172.He1D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.He1D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="RunD")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.HiD.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.HiD.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         children = ForJoin172.Hi2D.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != ForJoin172.Hi2D.transform.name) {
               child.DetachChildren();
               child.parent=newParent;
               if(child.tag=="Run")
                  child.renderer.enabled=true;
            }
         }
         rel=false;
      }
      // Runs in the first Join call in which every group flag is clear. Flags are cleared only in
      // this method, so that is the call that joined the last group; music then blocks any repeat.
      if(!fre && !edu && !inf && !equ && !cul && !rel && music){
         // Pinch zoom, BackClick and the back, coin, bulb and rajmudra objects are switched off,
         // so none of them respond after the win.
         pinch=GetComponent("PinchZoom") as PinchZoom;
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
   
         // Everything under the last joined group's parent is moved into mid. mid and the root are
         // then centred at x 0, y 0, with the camera at orthographicSize 12.
         children = newParent.transform.GetComponentsInChildren<Transform>();
         foreach(Transform child in children) {
            if(child.name != mid.name) {
               child.DetachChildren();
               child.parent=mid; 
            }
         }
         mid.position=new Vector3(0,0,mid.position.z);
         camera.orthographicSize=12;
         plane.position=new Vector3(0,0,plane.position.z);
         light.SetBool("on",true);
         // over starts the frame count in Update that leads to the level-complete panel.
         over=true;

         levelno=Application.loadedLevel+1;
         // Same test as the coin award in Update. soldavik_demo.dowork is raised only the first time
         // this level is finished.
         if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
            soldavik_demo.dowork=true;
         }
    
         // Sends the level number to analytics.
         FlurryManager.logEvent("Level "+lno  );
      var query = ParseObject.GetQuery("UserDataTable")
      .WhereEqualTo("user_name", Parse.ParseUser.CurrentUser.Username);
      // The coin and hint totals are read from PlayerPrefs before the query starts, so the
      // continuation uses only these captured values.
      int totalCoins = PlayerPrefs.GetInt("coins");
      int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
      // The first row whose user_name matches the signed-in user receives both totals and is
      // saved. The save is started without waiting for its result.
      query.FirstAsync().ContinueWith((t) =>
      {
         var userData = t.Result;
         userData["total_coin_count"] = totalCoins;
         userData["total_hint_used_count"] = totalHints;
        
         userData.SaveAsync(); 
      });
         
      }   
   }
   
   
   /// <summary>
   /// For each group still unjoined, a piece flag becomes true only when three tests pass: its
   /// ForJoin172 value is below 0.6, the hit collider has the expected name, and the collider's
   /// coordinate equals the marker's exactly (x for equ, cul and rel; y for fre, edu and inf). Any
   /// failed test sets it false. Flags of groups already joined are left as they are.
   /// </summary>
   void JoiningFlag(){
      if(equ){
         // Example: De3D 0.4 with collider "q" and equal x sets _Fe3D; De3D exactly 0.6 fails the
         // strict < test.
         if(ForJoin172.De3D<(0.6f) && ForJoin172.He3D.collider.name=="q"){
            if(ForJoin172.He3D.collider.transform.position.x==ForJoin172.Me3D.position.x){
               _Fe3D=true;               
            }else{
               _Fe3D=false;
            }
         }else{
            _Fe3D=false;   
         }
         if(ForJoin172.Du1D<(0.6f) && ForJoin172.Hu1D.collider.name=="a1"){
            if(ForJoin172.Hu1D.collider.transform.position.x==ForJoin172.Mu1D.position.x){
               _Fu1D=true;               
            }else{
               _Fu1D=false;
            }
         }else{
            _Fu1D=false;   
         }
         if(ForJoin172.Di1D<(0.6f) && ForJoin172.Hi1D.collider.name=="t1"){
            if(ForJoin172.Hi1D.collider.transform.position.x==ForJoin172.Mi1D.position.x){
               _Fi1D=true;               
            }else{
               _Fi1D=false;
            }
         }else{
            _Fi1D=false;   
         }
      }
      if(cul){
         if(ForJoin172.DcD<(0.6f) && ForJoin172.HcD.collider.name=="u2"  ){
            if(ForJoin172.HcD.collider.transform.position.x==ForJoin172.McD.position.x){
               _FcD=true;               
            }else{
               _FcD=false;
            }
         }else{
            _FcD=false;   
         }
         if(ForJoin172.Dt2D<(0.6f) && ForJoin172.Ht2D.collider.name=="u3"){
            if(ForJoin172.Ht2D.collider.transform.position.x==ForJoin172.Mt2D.position.x){
               _Ft2D=true;               
            }else{
               _Ft2D=false;
            }
         }else{
            _Ft2D=false;   
         }
         if(ForJoin172.Dr1D<(0.6f) && ForJoin172.Hr1D.collider.name=="a2"){
            if(ForJoin172.Hr1D.collider.transform.position.x==ForJoin172.Mr1D.position.x){
               _Fr1D=true;               
            }else{
               _Fr1D=false;
            }
         }else{
            _Fr1D=false;   
         }
      }
      if(rel){
         if(ForJoin172.De1D<(0.6f) && ForJoin172.He1D.collider.name=="l"){
            if(ForJoin172.He1D.collider.transform.position.x==ForJoin172.Me1D.position.x){
               _Fe1D=true;               
            }else{
               _Fe1D=false;
            }
         }else{
            _Fe1D=false;   
         }
         if(ForJoin172.DiD<(0.6f) && ForJoin172.HiD.collider.name=="g"){
            if(ForJoin172.HiD.collider.transform.position.x==ForJoin172.MiD.position.x){
               _FiD=true;               
            }else{
               _FiD=false;
            }
         }else{
            _FiD=false;   
         }
         if(ForJoin172.Di2D<(0.6f) && ForJoin172.Hi2D.collider.name=="o2"){
            if(ForJoin172.Hi2D.collider.transform.position.x==ForJoin172.Mi2D.position.x){
               _Fi2D=true;               
            }else{
               _Fi2D=false;
            }
         }else{
            _Fi2D=false;   
         }
      }
      // The groups from here on compare y instead of x.
      if(fre){
         if(ForJoin172.DeR<(0.6f) && ForJoin172.HeR.collider.name=="e2"){
            if(ForJoin172.HeR.collider.transform.position.y==ForJoin172.MeR.position.y){
               _FeR=true;               
            }else{
               _FeR=false;
            }
         }else{
            _FeR=false;   
         }
         if(ForJoin172.DdR<(0.6f) && ForJoin172.HdR.collider.name=="o"){
            if(ForJoin172.HdR.collider.transform.position.y==ForJoin172.MdR.position.y){
               _FdR=true;               
            }else{
               _FdR=false;
            }
         }else{
            _FdR=false;   
         }
      }
      if(edu){
         if(ForJoin172.DuR<(0.6f) && ForJoin172.HuR.collider.name=="c"){
            if(ForJoin172.HuR.collider.transform.position.y==ForJoin172.MuR.position.y){
               _FuR=true;               
            }else{
               _FuR=false;
            }
         }else{
            _FuR=false;   
         }
         if(ForJoin172.DaR<(0.6f) && ForJoin172.HaR.collider.name=="t"){
            if(ForJoin172.HaR.collider.transform.position.y==ForJoin172.MaR.position.y){
               _FaR=true;               
            }else{
               _FaR=false;
            }
         }else{
            _FaR=false;
         }
         if(ForJoin172.Do1R<(0.6f) && ForJoin172.Ho1R.collider.name=="n"){
            if(ForJoin172.Ho1R.collider.transform.position.y==ForJoin172.Mo1R.position.y){
               _Fo1R=true;               
            }else{
               _Fo1R=false;
            }
         }else{
            _Fo1R=false;
         }
      }
      if(inf){
         if(ForJoin172.Di3R<(0.6f) && ForJoin172.Hi3R.collider.name=="n1"){
            if(ForJoin172.Hi3R.collider.transform.position.y==ForJoin172.Mi3R.position.y){
               _Fi3R=true;               
            }else{
               _Fi3R=false;
            }
         }else{
            _Fi3R=false;   
         }
         if(ForJoin172.Dn1R<(0.6f) && ForJoin172.Hn1R.collider.name=="f1"){
            if(ForJoin172.Hn1R.collider.transform.position.y==ForJoin172.Mn1R.position.y){
               _Fn1R=true;               
            }else{
               _Fn1R=false;
            }
         }else{
            _Fn1R=false;   
         }
         if(ForJoin172.Dr2R<(0.6f) && ForJoin172.Hr2R.collider.name=="m1"){
            if(ForJoin172.Hr2R.collider.transform.position.y==ForJoin172.Mr2R.position.y){
               _Fr2R=true;               
            }else{
               _Fr2R=false;
            }
         }else{
            _Fr2R=false;   
         }
         if(ForJoin172.Dt3R<(0.6f) && ForJoin172.Ht3R.collider.name=="i4"){
            if(ForJoin172.Ht3R.collider.transform.position.y==ForJoin172.Mt3R.position.y){
               _Ft3R=true;               
            }else{
               _Ft3R=false;
            }
         }else{
            _Ft3R=false;   
         }
      }
   }

}//main_class

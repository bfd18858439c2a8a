/*
 * Handles touch input for one tangram-style level: the player drags pieces and pans the board, and
 * the level ends when five letter groups are joined. Update turns a single-finger touch into
 * ObjBegan, ObjMove and ObjEnded calls on the touched object's parent. A few frames after each
 * release it calls Join. JoiningFlag reads distances and hit colliders published by ForJoin19 to
 * decide which groups line up; Join reparents each aligned group once. When no group is left, the
 * level's finish sequence runs and coin and hint totals are sent to a Parse table.
 */
using UnityEngine;
using Parse;
public class MyTouch19 : MonoBehaviour {
    /// <summary>
    /// i is the index of the last recorded drag position, with -1 meaning none. w1 limits how many
    /// joins play the connect sound.
    /// </summary>
    private int i = -1; private int w1 = 5;
    /// <summary>
    /// Each flag stays true while its letter group is unjoined; Join clears it once the group
    /// snaps. When all five are false, Update ignores touch input.
    /// </summary>
    public static bool tos, del, len, vio, app;
    /// <summary>
    /// Positions a dragged piece has passed through, filled by ObjMove while NewRay.flag is false.
    /// ObjEnded walks back through it from index j.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Per-part alignment results set by JoiningFlag. A group joins only when all of its flags are
    /// true.
    /// </summary>
    private bool FoR,FhR,FiR,Fe1R,FnD,FoD,FaD,Fa1D,Fp1D; 
    private int j;
    /// <summary>
    /// Stays true until the finish sequence in Join has run, so that sequence happens once.
    /// </summary>
    private bool music;
    private bool isdown;
    private Vector3 scanPos;                       // object's initial position
    private Vector3 offset;              //objects offset distance to mouse position
    private Vector3 screenPoint;
    private Vector3 TempPos,q;
    private Vector3 Border;
    private float l;
    private Transform t;
    private bool mov; //to check if the camera is being moved
    private ParticleEmitter p,p1,p2,p3;
    private Transform level,plane;
    private PinchZoom pinch;
    private GameObject g;
    private float dist;
    /// <summary>
    /// over starts the frame timer in Update that shows the LevelComplete panel. work gates all
    /// dragging and is cleared when that panel appears.
    /// </summary>
    public static bool over;
    public static bool work;
    private int timer;
    private Animator light;
    public Transform mid;
    public static int levelno;
    /// <summary>
    /// Counts joins made so far. It is never reset after Start, so it decides which joins still
    /// play the connect sound.
    /// </summary>
    private int count;
    /// <summary>
    /// w is set when a touch ends and makes wait count frames until Join runs.
    /// </summary>
    private int wait;
    private bool w;
    public AudioClip connect;
    public AudioClip success;
    private GameObject back,hcoin,bulb,rajmudra;
    private int lno;
    private int coin;
    void Start () {
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
        app=vio=len=del=tos=true;
        FoR= FhR= FiR= Fe1R= FnD= FoD= FaD= Fa1D= Fp1D= false;
        music=true;
        lno  = Application.loadedLevel;
        print(lno);
        p.enabled =false;
        p.renderer.enabled =false;
        p1.enabled =false;
        p1.renderer.enabled =false;
        p2.enabled = false;
        p2.renderer.enabled = false;
        p3.enabled = false;
        p3.renderer.enabled = false;
        count = 0;
        mov = true;
        light.SetBool("on",false);
        over = false;
        timer = 0;
        work = true;
    }
    void Update(){
        // Coin award for a finished level, raised elsewhere through soldavik_demo.incr_coin. Five coins
        // are added only when LevelCount is not yet past this scene, so a replay gives nothing.
        // Example: in scene 4 with LevelCount 4, coins go up by 5 and LevelCount becomes 5.
        if(soldavik_demo.incr_coin){
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount",levelno);
                PlayerPrefs.SetInt("coins",coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }
        // After a release, wait climbs 1, 2 and so on each frame; on the frame it reaches 6, Join
        // runs and both reset.
        if(w) wait++;
        if(wait>5){
            Join();
            wait = 0;
            w = false;
        }
        // Once Join sets over, the panel opens when timer passes 180, about 181 frames later.
        // timer is not reset, so this block runs again on each later frame.
        if(over) timer++;
        if(timer>180){
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on",true);
            onhit.isadd = true;
        }
        // This local count shadows the join counter field of the same name.
        int count = Input.touchCount;     // count how many fingers connected to android phone
        // With no fingers down, dragging is allowed again. Two or more fingers turn it off for
        // pinch zoom, so lifting one finger of a pinch does not start a drag until all fingers
        // have lifted.
        if ( count == 0 )   mov=true;
        if ( count >= 2 )   mov=false;
        // Every group is joined, so touch input is no longer handled.
        if(!tos && !del && !len && !vio && !app) return;
        if(mov && work){
        if (count == 1) 
        {  // one finger touches screen now  , one=1 finger
             Touch touch = Input.GetTouch(0);   // first finger touch
             if(touch.phase==TouchPhase.Began){                             // began
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                // g is cleared first, so a touch that hits nothing leaves g null and the Moved,
                // Stationary and Ended branches do nothing for it.
                g = null;
                if (Physics.Raycast(ray, out hit)) {
                    g = hit.collider.gameObject;
                    // These names take no part in dragging. A touch on one of them sets g but
                    // moves nothing in any phase.
                    if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" 
                       && g.name!="next"  && g.name!="replay" && g.name!="play"){
                        t = g.transform.parent;
                        // Starting a new drag empties the recorded path.
                        i = j = -1;
                        print(t.name);
                        // Objects under these parents are interface elements and are left in
                        // place; the assignment keeps their position unchanged.
                        if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                           || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
                            t.position = new Vector3(t.position.x,t.position.y,t.position.z);
                        }
                        else{
                            // The piece is brought to z = -2 while it is held and is set to -1
                            // when it is dropped.
                            t.position = new Vector3(t.position.x,t.position.y,-2);
                            ObjBegan(t);    
                        }
                    }
                    // Touching the Plane drags its parent. ObjMove clamps that parent only if it
                    // is named GameObject.
                    if(g.name=="Plane"){
                        t = g.transform.parent;
                        ObjBegan(t);
                    }
                }
                
             }
            if (g != null && touch.phase == TouchPhase.Moved) {
                if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" 
                 && g.name!="next"  && g.name!="replay" && g.name!="play"){
                    if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                          || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
                            t.position = new Vector3(t.position.x,t.position.y,t.position.z);
                        }
                        else{
                            t.position = new Vector3(t.position.x,t.position.y,-2);
                            ObjMove(t);
                        }
                }
                if(g.name=="Plane"){
                    ObjMove(t);
                }
            }
            // A finger held still is handled like a move. The piece keeps tracking the finger, and
            // JoiningFlag keeps being re-evaluated.
            if (g != null && touch.phase == TouchPhase.Stationary) {
                if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" 
                 && g.name!="next"  && g.name!="replay" && g.name!="play"){
                    if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                          || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
                            t.position = new Vector3(t.position.x,t.position.y,t.position.z);
                        }
                        else{
                            t.position = new Vector3(t.position.x,t.position.y,-2);
                            ObjMove(t);
                        }
                }
                if(g.name=="Plane"){
                    ObjMove(t);
                }
            }
            if (g != null && touch.phase == TouchPhase.Ended) {
                if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" 
                 && g.name!="next"  && g.name!="replay" && g.name!="play"){
                    if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
                          || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
                            t.position = new Vector3(t.position.x,t.position.y,t.position.z);
                        }
                        else{
                            t.position = new Vector3(t.position.x,t.position.y,-2);
                            ObjEnded(t);
                        }
                }
                if(g.name=="Plane"){
                    ObjEnded(t);
                }
                // Set on every release, even for interface objects, so Join is attempted a few
                // frames later.
                w = true;
            }
        }
        }
    }
    
    void ObjBegan(Transform t1){                // remember where the drag started
        scanPos = t1.position;
        // screenPoint.z keeps the piece's depth from the camera, so finger positions are projected
        // back onto the same plane.
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // Example: the piece at (2,3) with the finger mapping to (1.5,3.2) gives offset
        // (0.5,-0.2). ObjMove adds this back so the piece does not jump to the fingertip.
        offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
        TempPos = t1.position;
        if(t1.name != "GameObject"){
        }
    }
    void ObjMove(Transform t1){                // move the tangram pieces
        // The finger is projected at the depth saved in ObjBegan, so ObjBegan must have run for
        // this touch first.
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Board panning is clamped more loosely as the camera's orthographic size shrinks.
        // Example: at size 12.5 both axes are limited to [-3,3]. At exactly 14.4 the second band
        // applies, giving [-1,1]. Above 15 or below 8 no band matches and the board does not move.
        if(t1.name == "GameObject" ){
            if(this.camera.orthographicSize > 14.4f && this.camera.orthographicSize<=15f){
                    if(curPosition.x>0f) curPosition.x=0f;
                    if(curPosition.x<-0f) curPosition.x=-0f;
                    if(curPosition.y>0f) curPosition.y=0f;
                    if(curPosition.y<-0f) curPosition.y=-0f;
                    t1.position= curPosition;
                }
                if(this.camera.orthographicSize >= 14f && this.camera.orthographicSize <= 14.4f){
                    if(curPosition.x>1f) curPosition.x=1f;
                    if(curPosition.x<-1f) curPosition.x=-1f;
                    if(curPosition.y>1f) curPosition.y=1f;
                    if(curPosition.y<-1f) curPosition.y=-1f;
                    t1.position=curPosition;
                }
                if(this.camera.orthographicSize >= 13f && this.camera.orthographicSize < 14f){
                    if(curPosition.x>2f) curPosition.x=2f;
                    if(curPosition.x<-2f) curPosition.x=-2f;
                    if(curPosition.y>2f) curPosition.y=2f;
                    if(curPosition.y<-2f) curPosition.y=-2f;
                    t1.position=curPosition;
                }
                if(this.camera.orthographicSize >= 12f && this.camera.orthographicSize < 13f){
                    if(curPosition.x>3f) curPosition.x=3f;
                    if(curPosition.x<-3f) curPosition.x=-3f;
                    if(curPosition.y>3f) curPosition.y=3f;
                    if(curPosition.y<-3f) curPosition.y=-3f;
                    t1.position=curPosition;
                }
                if(this.camera.orthographicSize >= 11f && this.camera.orthographicSize < 12f){
                    if(curPosition.x>3f) curPosition.x=3f;
                    if(curPosition.x<-3f) curPosition.x=-3f;
                    if(curPosition.y>4f) curPosition.y=4f;
                    if(curPosition.y<-4f) curPosition.y=-4f;
                    t1.position=curPosition;
                }
                if(this.camera.orthographicSize >= 10f && this.camera.orthographicSize < 11f){
                    if(curPosition.x>4f) curPosition.x=4f;
                    if(curPosition.x<-4f) curPosition.x=-4f;
                    if(curPosition.y>5f) curPosition.y=5f;
                    if(curPosition.y<-5f) curPosition.y=-5f;
                    t1.position=curPosition;
                }
                if(this.camera.orthographicSize >= 9f && this.camera.orthographicSize < 10f){
                    if(curPosition.x>4f) curPosition.x=4f;
                    if(curPosition.x<-4f) curPosition.x=-4f;
                    if(curPosition.y>6f) curPosition.y=6f;
                    if(curPosition.y<-6f) curPosition.y=-6f;
                    t1.position=curPosition;
                }
                if(this.camera.orthographicSize >= 8f && this.camera.orthographicSize < 9f){
                    if(curPosition.x>5f) curPosition.x=5f;
                    if(curPosition.x<-5f) curPosition.x=-5f;
                    if(curPosition.y>7f) curPosition.y=7f;
                    if(curPosition.y<-7f) curPosition.y=-7f;
                    t1.position=curPosition;
                }
        }else{
            // Pieces follow the finger with no clamping.
            t1.position=curPosition;
            // The path is recorded only while NewRay.flag is false. A new entry is added only when
            // the position has changed since the last one, and j marks the newest entry.
            if(!NewRay.flag){
                if(i==-1){i++;TempPos = t1.position;pos[i]=TempPos;}
                else if(t1.position!=TempPos){i++;TempPos = t1.position;pos[i]=TempPos;}
                j=i;
            }
            // Alignment flags are refreshed on every move, so Join sees the latest state.
            JoiningFlag();
        }
    }

    void ObjEnded(Transform t1){                // discard the objects if not placed 
        // Dropped objects snap to whole-number x and y. JoiningFlag's exact position comparisons
        // depend on matching coordinates.
        float x=Mathf.Round(t1.position.x);    // in designated place
        float y=Mathf.Round(t1.position.y);
        if(t1.name == "GameObject"){
            t1.position = new Vector3(x,y,t1.position.z);
        }
        if(t1.name != "GameObject"){
            // When NewRay.flag is set at release, the piece returns to its last recorded point, or
            // to TempPos if nothing was recorded.
            if(NewRay.flag){
                if(j==-1) t1.position = TempPos;
                else t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
            }
            else t1.position = new Vector3(x,y,-2);
            // With the flag set, the piece then steps back up to two more recorded entries and is
            // placed at z = -1. When the history runs out, it falls back to the drag start
            // scanPos.
            if(NewRay.flag){
                if(j==-1){t1.position = new Vector3(TempPos.x,TempPos.y,-1);NewRay.doray = false;}
                else{
                    // Example: with j = 3, j becomes 2 and then 1, so the piece lands on rounded
                    // pos[1]. With j = 0, j becomes -1 and the piece goes back to scanPos.
                    j--;t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
                    if(NewRay.flag){
                        if(j==-1) t1.position = new Vector3(scanPos.x,scanPos.y,-1);
                        else {j--;t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);}
                    }
                    NewRay.doray = false;
                }
            }else{
                // When called from Update, t is the same transform as t1, so this keeps the
                // rounded x and y and only moves the piece to z = -1.
                t1.position = new Vector3(t1.position.x,t.position.y,-1);
                NewRay.doray =false;
            }
        }
    }
    void Join(){                                // to join them if they overlap
        // target starts as the board and is replaced by the parent of each group that joins, so
        // the finish sequence reparents from the last group joined in this call.
        Transform target=plane;
        JoiningFlag();
        JoiningFlag();
        // Each group joins once, when its flag is still set and all its part flags are true. The
        // connect sound plays only while count is below w1. With five groups, the fifth join
        // reaches count 5 and is silent, and success plays instead.
        if(tos && FoR && FhR && FiR) {count++;
            if(count<w1){
                audio.clip = connect;
                audio.Play();
            }
            target=ForJoin19.MoR.parent;
            // GetComponentsInChildren also returns the root itself, which the name check skips.
            // Every other descendant has its children detached and is moved under target. The
            // array is taken before any changes, so the whole subtree is still visited.
            Transform[] gles = ForJoin19.HoR.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g1 in gles){
                if(g1.name != ForJoin19.HoR.transform.name){
                    g1.DetachChildren();
                    g1.parent=target;
                    // Objects tagged Run are made visible once their group is joined.
                    if(g1.tag=="Run") g1.renderer.enabled = true;
                }
            }
            gles = ForJoin19.HhR.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g2 in gles){
                if(g2.name != ForJoin19.HhR.transform.name){
                    g2.DetachChildren();
                    g2.parent=target;
                    if(g2.tag=="Run") g2.renderer.enabled = true;
                }
            }
            gles = ForJoin19.HiR.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g3 in gles){
                if(g3.name != ForJoin19.HiR.transform.name){
                    g3.DetachChildren();
                    g3.parent=target;
                    if(g3.tag=="Run") g3.renderer.enabled = true;
                }
            }
            // Clearing the group flag stops it from joining again and stops JoiningFlag from
            // re-checking it.
            tos = false;}
        if(del && Fe1R) {count++;
            if(count<w1){
                audio.clip = connect;
                audio.Play();
            }
            target=ForJoin19.Me1R.parent;
            Transform[] gles = ForJoin19.He1R.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g1 in gles){
                if(g1.name != ForJoin19.He1R.transform.name){
                    g1.DetachChildren();
                    g1.parent=target;
                    if(g1.tag=="Run") g1.renderer.enabled = true;
                }
            }
        del = false;}
        if(len && FnD && FoD) {count++;
            if(count<w1){
                audio.clip = connect;
                audio.Play();
            }
            target=ForJoin19.MnD.parent;
            Transform[] gles = ForJoin19.HnD.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g1 in gles){
                if(g1.name != ForJoin19.HnD.transform.name){
                    g1.DetachChildren();
                    g1.parent=target;
                    if(g1.tag=="Run") g1.renderer.enabled = true;
                }
            }
            gles = ForJoin19.HoD.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g2 in gles){
                if(g2.name != ForJoin19.HoD.transform.name){
                    g2.DetachChildren();
                    g2.parent=target;
                    if(g2.tag=="Run") g2.renderer.enabled = true;
                }
            }
        len = false;}
        if(vio && FaD) {count++;
            if(count<w1){
                audio.clip = connect;
                audio.Play();
            }
            target=ForJoin19.MaD.parent;
            Transform[] gles = ForJoin19.HaD.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g1 in gles){
                if(g1.name != ForJoin19.HaD.transform.name){
                    g1.DetachChildren();
                    g1.parent=target;
                    // This group reveals objects tagged RunU instead of Run.
                    if(g1.tag=="RunU") g1.renderer.enabled = true;
                }
            }
         vio = false;}
        if(app && Fa1D && Fp1D) {count++;
            if(count<w1){
                audio.clip = connect;
                audio.Play();
            }
            target=ForJoin19.Ma1D.parent;
            Transform[] gles = ForJoin19.Ha1D.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g1 in gles){
                if(g1.name != ForJoin19.Ha1D.transform.name){
                    g1.DetachChildren();
                    g1.parent=target;
                    if(g1.tag=="Run") g1.renderer.enabled = true;
                }
            }
            gles = ForJoin19.Hp1D.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g2 in gles){
                if(g2.name != ForJoin19.Hp1D.transform.name){
                    g2.DetachChildren();
                    g2.parent=target;
                    if(g2.tag=="Run") g2.renderer.enabled = true;
                }
            }
        app = false;}
        // Runs once, when the last group is cleared. It disables zoom and the back, coin, bulb and
        // other on-screen controls, plays success, and starts the end particles.
        if(!tos && !del && !len && !vio && !app && music){
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;
            back.renderer.enabled = false;
            back.collider.enabled = false;
            hcoin.renderer.enabled = false;
            rajmudra.renderer.enabled = false;
            rajmudra.collider.enabled = false;
            bulb.renderer.enabled = false;
            bulb.collider.enabled = false;
            GetComponent<BackClick>().enabled = false;
            audio.clip = success;
            audio.Play();
            p.enabled =true;
            p.renderer.enabled =true;
            p1.enabled =true;
            p1.renderer.enabled =true;
            p2.enabled =true;
            p2.renderer.enabled =true;
            p3.enabled =true;
            p3.renderer.enabled =true;
            // Everything under the final target is gathered under mid, except objects named like
            // mid, so the finished figure can be centred as one unit.
            Transform[] gles = target.transform.GetComponentsInChildren<Transform>();
            foreach(Transform g1 in gles){
                if(g1.name != mid.name){
                    g1.DetachChildren();
                    g1.parent = mid;
                }
            }
            mid.position = new Vector3(0,0,mid.position.z);
            // Resets zoom to size 12 and recentres the board, which falls in the 12–13 panning
            // band.
            this.camera.orthographicSize = 12;
            plane.position = new Vector3(0,0,plane.position.z);
            light.SetBool("on",true);
            // Starts the 180-frame countdown in Update that opens the LevelComplete panel.
            over = true;
            levelno = Application.loadedLevel + 1;
            // Only a level at or beyond the saved LevelCount raises soldavik_demo.dowork, so replaying
            // an earlier level does not award coins a second time.
            if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
                soldavik_demo.dowork = true;
            }
            // Logs the completion with the scene index read in Start.
            FlurryManager.logEvent("Level " + lno);
            // Looks up the current user's row in UserDataTable by user name.
            var query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
            // The totals are read now and captured by the lambda, so the row gets the values as
            // they were at completion.
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // Runs after the query finishes. The lambda's t and p1 are its own task and row
            // object, not the fields of the same names. The save is started and not awaited.
            query1.FirstAsync().ContinueWith(t => {
                ParseObject p1 = t.Result;
                p1["total_coin_count"] = totalCoins;
                p1["total_hint_used_count"] = totalHints;
                p1.SaveAsync();
            });
        }
    }
    /// <summary>
    /// Sets each part flag of every still-pending group. A flag is true only when the ForJoin19
    /// distance is below 0.6, the hit collider has the expected name, and the collider's x (for the
    /// D parts) or y (for the R parts) exactly equals the matching M transform's. Otherwise it is
    /// false.
    /// </summary>
    private void JoiningFlag(){
        if(len){
            // Example: DnD of 0.4 with collider o at x = 3 and MnD at x = 3 sets FnD. The same
            // setup with MnD at x = 3.5 clears it.
            if(ForJoin19.DnD < 0.6f && ForJoin19.HnD.collider.name == "o"){
                if(ForJoin19.HnD.collider.transform.position.x == ForJoin19.MnD.position.x) FnD = true;else FnD=false;
            }else FnD =false;
            if(ForJoin19.DoD < 0.6f && ForJoin19.HoD.collider.name == "v1"){
                if(ForJoin19.HoD.collider.transform.position.x == ForJoin19.MoD.position.x) FoD = true;else FoD = false;
            }else FoD=false;
        }
        if(vio){
           if(ForJoin19.DaD <0.6f && ForJoin19.HaD.collider.name == "i"){
                if(ForJoin19.HaD.collider.transform.position.x == ForJoin19.MaD.position.x) FaD = true;else FaD = false;
            }else FaD = false; 
            
        }
        if(app){
            if(ForJoin19.Da1D <0.6f && ForJoin19.Ha1D.collider.name == "p"){
                    if(ForJoin19.Ha1D.collider.transform.position.x == ForJoin19.Ma1D.position.x) Fa1D = true;else Fa1D = false;
                }else Fa1D = false;
                if(ForJoin19.Dp1D <0.6f && ForJoin19.Hp1D.collider.name == "l3"){
                    if(ForJoin19.Hp1D.collider.transform.position.x == ForJoin19.Mp1D.position.x) Fp1D = true;else Fp1D = false;
                }else Fp1D = false;
        }
        // The R parts are compared on y rather than x.
        if(tos){
             if(ForJoin19.DoR <0.6f && ForJoin19.HoR.collider.name == "s"){
                    if(ForJoin19.HoR.collider.transform.position.y == ForJoin19.MoR.position.y) FoR = true;else FoR = false;
                }else FoR = false;
                if(ForJoin19.DhR <0.6f && ForJoin19.HhR.collider.name == "i"){
                    if(ForJoin19.HhR.collider.transform.position.y == ForJoin19.MhR.position.y) FhR = true;else FhR = false;
                }else FhR = false;
                if(ForJoin19.DiR <0.6f && ForJoin19.HiR.collider.name == "b"){
                    if(ForJoin19.HiR.collider.transform.position.y == ForJoin19.MiR.position.y) FiR = true;else FiR = false;
                }else FiR = false;
        }
        // The del group has a single part, so one match is enough for Join to attach it.
        if(del){
             if(ForJoin19.De1R <0.6f && ForJoin19.He1R.collider.name == "l1"){
                if(ForJoin19.He1R.collider.transform.position.y == ForJoin19.Me1R.position.y) Fe1R = true;else Fe1R = false;
            }else Fe1R = false;  
        }
    }
}

/*
 * Drives a touch puzzle level: pieces are dragged, snapped to whole units, and joined in groups
 * until the level is complete. Update reads one touch per frame and raycasts on its Began phase to
 * pick the touched collider. It then sends every phase to ObjBegan, ObjMove or ObjEnded for that
 * collider's parent, or for the board when the Plane is hit. Six frames after each release, Join
 * calls JoiningFlag to turn readings from ForJoin77 into contact flags. For each group whose flags
 * all hold, Join reparents the group's pieces under one object and clears that group's static
 * flag. Clearing the last group runs the completion effects, saves progress and updates the server
 * row, and Update opens the level-complete panel 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch77 : MonoBehaviour {

    float dist;
    /// <summary>
    /// Six static group flags. Start sets them all true, and Join clears each one once its group
    /// has been connected. Update handles touch input only while at least one of them is still
    /// true.
    /// </summary>
    public static bool spi;
    public static bool oni;
    public static bool rad;
    public static bool pot;
    public static bool cau;
    public static bool bit;

    /// <summary>
    /// Per-contact results that JoiningFlag writes and Join reads. Contacts ending in R compare y
    /// coordinates and contacts ending in D compare x coordinates. Each group in Join needs all of
    /// its own contacts to be true.
    /// </summary>
    bool FiR;
    bool Fa2R;

    bool Fn2R;

    bool FdR;

    bool Fo3R;
    bool Fa3R;

    bool FuD;
    bool Fi2D;
    bool Fo3D;

    bool FiD;
    bool FeD;
    bool FgD;
    bool Fu2D;

    int j;

    /// <summary>
    /// Starts true and is cleared inside the completion block, so that block runs at most once per
    /// level.
    /// </summary>
    bool music;

    /// <summary>
    /// Index of the last drag position stored in pos, where -1 means none has been stored yet; a
    /// Began on a piece resets it to -1.
    /// </summary>
    int i=-1;
    bool isdown;
    /// <summary>
    /// World position of the dragged object when the touch began; ObjEnded falls back to it when
    /// the stored path runs out.
    /// </summary>
    Vector3 scanPos;
    /// <summary>
    /// Object position minus the finger's world point at touch start, added back on every move so
    /// the object keeps its place under the finger instead of jumping to it.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Screen-space depth of the object at touch start, reused so later finger positions are
    /// converted to world points at that same depth.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Last stored drag position, or the start position before any move is stored.
    /// </summary>
    Vector3 TempPos;
    Vector3 q;

    float l;
    /// <summary>
    /// Parent of the collider hit at Began; the Moved, Stationary and Ended phases act on it.
    /// </summary>
    Transform t;
    Vector3 Border;
    /// <summary>
    /// Cleared whenever two or more touches are down, and set again only when no touches remain, so
    /// a two-finger gesture cannot turn into a drag until every finger is lifted.
    /// </summary>
    bool mov;

    /// <summary>
    /// over makes Update count frames toward the level-complete panel; work stops all dragging once
    /// that panel is due.
    /// </summary>
    public static bool over;
    public static bool work;
    /// <summary>
    /// Positions visited during the current piece drag, filled from index 0 upward by ObjMove and
    /// read backwards by ObjEnded.
    /// </summary>
    Vector3[] pos = new Vector3[5000];

    ParticleEmitter p;
    ParticleEmitter p1;
    ParticleEmitter p2;
    ParticleEmitter p3;

    int timer;

    Animator light;

    Transform level;
    Transform plane;

    public Transform mid;
    PinchZoom pinch;

    /// <summary>
    /// Set to the index of the next scene whenever coins are applied or the level completes.
    /// </summary>
    public static int levelno;

    GameObject g;
    /// <summary>
    /// Number of groups joined so far. The connect sound plays only while count stays below w1, so
    /// with w1 = 6 it plays on joins 1 to 5.
    /// </summary>
    int count;
    int w1=6;

    /// <summary>
    /// w is set when a touch ends, and wait then counts frames; Join runs once wait passes 5, six
    /// frames after the release.
    /// </summary>
    int wait;
    bool w;
    /// <summary>
    /// Scene index read in Start; it names the analytics event sent on completion.
    /// </summary>
    int lno;

    public AudioClip connect;
    public AudioClip success;

    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;

    int coin;
    /// <summary>
    /// Finds the scene objects this component uses by name and resets all flags. A missing object
    /// or component makes the lookups that follow fail.
    /// </summary>
    void Start () {
        back = GameObject.Find ("previous");
        hcoin = GameObject.Find ("hcoin");
        bulb = GameObject.Find ("bulb");
        rajmudra = GameObject.Find ("hrajmudra");

        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find ("GameObject").GetComponent<Transform>();

        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

        light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();

        // Every group starts unjoined, so Join must see each group's contacts true before that
        // group counts as done.
        bit = true;
        cau= true;
        pot= true;
        rad= true;
        oni= true;
        spi= true;

        FiR = Fa2R = Fn2R = FdR = Fo3R = Fa3R = FuD = Fi2D = Fo3D = FiD = FeD = FgD = Fu2D =  false;

        music = true;

        lno=Application.loadedLevel;
        print(lno);
        // The four end-of-level emitters stay stopped and hidden until Join turns them on at
        // completion.
        p.enabled = false;
        p.renderer.enabled = false;
        p1.enabled = false;
        p1.renderer.enabled = false;
        p2.enabled = false;
        p2.renderer.enabled = false;
        p3.enabled = false;
        p3.renderer.enabled = false;

         count=0;

        mov = true;

        light.SetBool ("on", false);

        over = false;

        timer = 0;

        work = true;
    }


    void Update () {
        // Applies a coin bonus once an external incr_coin flag is raised, and clears the flag
        // either way. The bonus is given only when the stored LevelCount is at most the current
        // scene index. For example, in scene 3 with LevelCount 3, coins rise by 5 and LevelCount
        // becomes 4. Replaying scene 3 then finds 4 > 3 and adds nothing.
        if (soldavik_demo.incr_coin) {
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt ("coins");
            if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
                coin += 5;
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
        
        // Delayed join: once wait reaches 6, Join runs, and the counter and flag reset until the
        // next release.
        if (wait > 5) {
            Join ();
            wait=0;
            w=false;
        }

        if (over) {
            timer++;
        }
        
        // After 180 frames of over, dragging stops and the level-complete animator is switched on.
        // The timer is not reset, so this block repeats on every later frame.
        if (timer > 180) {
            over = false;
            work = false;
            level.GetComponent<Animator> ().SetBool ("on", true);
            onhit.isadd = true;
        }

        // Any two-finger contact disables dragging, which leaves multi-touch gestures such as
        // pinch zoom free of piece movement.
        int tcount = Input.touchCount;
        
        if(tcount==0){
            mov = true;
        }

        if (tcount >= 2) {
            mov = false;
        }
       
        // Single-touch drags are handled only while some group is unjoined, the drag is not
        // blocked by multi-touch, and the level is still active.
        if (spi || oni || rad || pot || cau || bit) {
        
            if (mov && work) {
                if (tcount == 1) {
                    Touch touch = Input.GetTouch (0);
                    // On Began, g is cleared before the raycast, so a touch that hits nothing
                    // leaves g null for the later phases.
                    if (touch.phase == TouchPhase.Began) {
                        Ray ray = Camera.main.ScreenPointToRay (touch.position);
                        
                        RaycastHit hit;
                        g = null;
                        if (Physics.Raycast (ray, out hit)) {
                            g = hit.collider.gameObject;
                            
                            // Hits on the Plane, on objects named L, B, U or R, and on the level
                            // buttons are kept out of piece dragging.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                                t = g.transform.parent;
                                i = j = -1;
                                print (t.name);
                                
                                // Parents with these UI panel names keep their position and are
                                // never dragged. Any other parent is pulled forward to z = -2 and
                                // starts a drag.
                                if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                                    t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
                                } else {
                                    t.position = new Vector3 (t.position.x, t.position.y, -2f);
                                    ObjBegan (t);
                                }
                            }
                            
                            // A hit on the Plane drags its parent instead. When that parent is
                            // named GameObject, ObjMove treats it as the board and clamps it.
                            if (g.name == "Plane") {
                                t = g.transform.parent;
                                ObjBegan (t);
                            }                 
                        }
                    }

                    if (g != null && touch.phase == TouchPhase.Moved) {
                        // The Moved, Stationary and Ended phases reuse g and t from Began, and do
                        // nothing when that Began hit nothing.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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

                    // A finger resting in place is handled like a move, so JoiningFlag keeps
                    // refreshing contacts while the piece is held still.
                    if (g != null && touch.phase == TouchPhase.Stationary) {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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

                    // Each end phase sets w, even when the hit was a UI object or button, so every
                    // release schedules a Join six frames later.
                    if (g != null && touch.phase == TouchPhase.Ended) {
                        
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                                t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
                            } else {
                                t.position = new Vector3 (t.position.x, t.position.y, -2f);
                                ObjEnded (t);
                            }
                        }
                        
                        if (g.name == "Plane") {
                            ObjEnded (t);
                        }
                        w=true;
                    }

                }
            }
        }
    }

    /// <summary>
    /// Stores the start position, its screen depth and the finger offset for the drag. For example,
    /// an object at (2,3) touched at world point (2.5,3) gets an offset of (-0.5,0), keeping it
    /// half a unit left of the finger.
    /// </summary>
    void ObjBegan (Transform t1){

        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint (scanPos);
        offset = (scanPos) - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
        TempPos = t1.position;
        if (t1.name != "GameObject") {
            
        
       
        }
    }


    /// <summary>
    /// Moves the object to the finger's world point plus the start offset. An object named
    /// GameObject is treated as the board. A piece also records its path and refreshes the contact
    /// flags.
    /// </summary>
    void ObjMove(Transform t1){

        Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;

        // The board's allowed range depends on the zoom level: a smaller orthographic size permits
        // a wider range. For example, size 12.5 limits both axes to ±3, and size 10.5 limits x to
        // ±4 and y to ±5. Above 14.4 and up to 15 the board is pinned at (0,0). Outside 8 to 15 no
        // branch matches, so the board does not move at all.
        if (t1.name == "GameObject") {
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f) {
                if (curPosition.x > 0f) {
                    curPosition.x = 0f;
                }
                if (curPosition.x < -0f) {
                    curPosition.x = -0f; 
                }
                if (curPosition.y > 0f) {
                    curPosition.y = 0f;
                }
                if (curPosition.y < -0f) {
                    curPosition.y = -0f; 
                }
                
                
                t1.position = curPosition;
            }
            
            // Size 14.4 falls in this branch, because the branch above needs a size strictly
            // greater than 14.4.
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4) {
                if (curPosition.x > 1f) {
                    curPosition.x = 1f;
                }
                if (curPosition.x < -1f) {
                    curPosition.x = -1f; 
                }
                if (curPosition.y > 1f) {
                    curPosition.y = 1f;
                }
                if (curPosition.y < -1f) {
                    curPosition.y = -1f; 
                }
                
                
                t1.position = curPosition;
            }
            
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
                
                if (curPosition.x > 2f) {
                    curPosition.x = 2f;
                }
                if (curPosition.x < -2f) {
                    curPosition.x = -2f; 
                }
                if (curPosition.y > 2f) {
                    curPosition.y = 2f;
                }
                if (curPosition.y < -2f) {
                    curPosition.y = -2f; 
                }
                
                
                t1.position = curPosition;
            }
            
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
                
                if (curPosition.x > 3f) {
                    curPosition.x = 3f;
                }
                if (curPosition.x < -3f) {
                    curPosition.x = -3f; 
                }
                if (curPosition.y > 3f) {
                    curPosition.y = 3f;
                }
                if (curPosition.y < -3f) {
                    curPosition.y = -3f; 
                }
                
                
                t1.position = curPosition;
            }
            
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
                
                if (curPosition.x > 3f) {
                    curPosition.x = 3f;
                }
                if (curPosition.x < -3f) {
                    curPosition.x = -3f; 
                }
                if (curPosition.y > 4f) {
                    curPosition.y = 4f;
                }
                if (curPosition.y < -4f) {
                    curPosition.y = -4f; 
                }
                
                
                t1.position = curPosition;
            }
            
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
                
                if (curPosition.x > 4f) {
                    curPosition.x = 4f;
                }
                if (curPosition.x < -4f) {
                    curPosition.x = -4f; 
                }
                if (curPosition.y > 5f) {
                    curPosition.y = 5f;
                }
                if (curPosition.y < -5f) {
                    curPosition.y = -5f; 
                }
                
                
                t1.position = curPosition;
            }
            
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
                
                if (curPosition.x > 4f) {
                    curPosition.x = 4f;
                }
                if (curPosition.x < -4f) {
                    curPosition.x = -4f; 
                }
                if (curPosition.y > 6f) {
                    curPosition.y = 6f;
                }
                if (curPosition.y < -6f) {
                    curPosition.y = -6f; 
                }
                
                
                t1.position = curPosition;
            }
            
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
                
                if (curPosition.x > 5f) {
                    curPosition.x = 5f;
                }
                if (curPosition.x < -5f) {
                    curPosition.x = -5f; 
                }
                if (curPosition.y > 7f) {
                    curPosition.y = 7f;
                }
                if (curPosition.y < -7f) {
                    curPosition.y = -7f; 
                }
                
                
                t1.position = curPosition;
            }
        } else {
             
            // A piece follows the finger with no clamping.
            t1.position = curPosition;

            // While NewRay.flag is false, each changed position is appended to pos and j tracks
            // the newest entry. While it is true nothing is stored, so j keeps pointing at the
            // last position reached with the flag clear.
            if (!NewRay.flag) {
                if (i == -1) {
                    i++;
                    TempPos = t1.position;
                    pos [i] = TempPos;
                } else {
                    if (t1.position != TempPos) {
                        i++;
                        TempPos = t1.position;
                        pos [i] = TempPos;
                    }
                }
                j = i;
            } 
        
            // Contacts are recomputed on every move, so Join later sees flags based on the latest
            // drag.
            JoiningFlag ();
        }
    }

    /// <summary>
    /// Snaps the released object to whole-unit x and y. A board keeps its z. A piece is placed at z
    /// = -1, either at its rounded current spot or, when NewRay.flag is set, stepped back along its
    /// stored path. NewRay.doray is cleared on every piece release.
    /// </summary>
    void ObjEnded(Transform t1){
        float r;
        float s;

        r = Mathf.Round (t1.position.x); 
        s = Mathf.Round (t1.position.y);
       
        if (t1.name == "GameObject") {
            t1.position = new Vector3(r, s , t1.position.z);
        }   

       if (t1.name != "GameObject") {
            if (NewRay.flag) {
                // With the flag set, the piece first goes to the newest stored position rounded,
                // or back to TempPos when nothing was stored; without the flag it snaps at z = -2.
                if (j == -1) {
                    t1.position = TempPos;
                } else {
                    t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
                }
            } else {   
                t1.position = new Vector3 (r, s, -2);
            }

            // Walks back along the stored path. For example, with j = 4 the piece lands on pos[3]
            // rounded, and if the flag still reads true, on pos[2]. With j = 1 it goes to pos[0],
            // then to scanPos once j reaches -1.
            if (NewRay.flag) {
                if (j == -1) {
                    t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                } else {
                    j--;
                    t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
                
                    if (NewRay.flag) {
                        if (j == -1) {
                            t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
                        } else {
                            j--;
                            t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
                        }
                    }

                    NewRay.doray = false;
                }

            } else {           
                t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
        }
    }

    /// <summary>
    /// Refreshes the contact flags and joins every group whose contacts all hold. pcube starts as
    /// plane and ends as the parent taken from the last group joined in this call, which the
    /// completion block uses.
    /// </summary>
    void Join(){

        Transform pcube = plane;
       
      
        JoiningFlag ();
        JoiningFlag ();

        // For a group, the connect sound plays, pcube becomes the parent of that group's M
        // transform, and every descendant of each H object moves under pcube.
        // GetComponentsInChildren includes the H object itself, so the name test keeps it in
        // place. Each moved object detaches its own children first, which flattens the subtree.
        // Objects tagged Run are made visible.
        if (spi && FiR && Fa2R) {
          count++;
            if(count<w1){
                audio.clip=connect;
                audio.Play();
             }
            pcube = ForJoin77.MiR.parent;
            Transform[] _t = ForJoin77.HiR.transform.GetComponentsInChildren<Transform> ();
            foreach(Transform t in _t){
                if(t.name != ForJoin77.HiR.transform.name){
                    t.DetachChildren();
                    t.parent =pcube;
                    if(t.tag=="Run"){
                        t.renderer.enabled=true;
                    }
                }
            }
            _t = ForJoin77.Ha2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform _t1 in _t) {
                if (_t1.name != ForJoin77.Ha2R.transform.name) {
                    _t1.DetachChildren ();
                    _t1.parent = pcube;
                    if (_t1.tag == "Run") {
                        _t1.renderer.enabled = true;
                    }
                }
            }

            // Clearing the flag stops this group from joining again and stops JoiningFlag from
            // refreshing its contacts.
            spi = false;
        }

        if(oni  && Fn2R) {
            count++;
            if(count<w1){
                audio.clip=connect;
                audio.Play();
            }
            pcube = ForJoin77.Mn2R.parent;
            Transform[] _t = ForJoin77.Hn2R.transform.GetComponentsInChildren<Transform> ();
            foreach(Transform t in _t){
                if(t.name != ForJoin77.Hn2R.transform.name){
                    t.DetachChildren();
                    t.parent =pcube;
                    if(t.tag=="Run"){
                        t.renderer.enabled=true;
                    }
                }
            }

            oni = false;
        }

        if(rad && FdR) {
            count++;
            if(count<w1){
                audio.clip=connect;
                audio.Play();
            }
            pcube = ForJoin77.MdR.parent;
            Transform[] _t = ForJoin77.HdR.transform.GetComponentsInChildren<Transform> ();
            foreach(Transform t in _t){
                if(t.name != ForJoin77.HdR.transform.name){
                    t.DetachChildren();
                    t.parent =pcube;
                    if(t.tag=="Run"){
                        t.renderer.enabled=true;
                    }
                }
            }

            rad = false;
        }

        if(pot && Fo3R && Fa3R){
            count++;
            if(count<w1){
                audio.clip=connect;
                audio.Play();
            }
            pcube = ForJoin77.Mo3R.parent;
            Transform[] _t = ForJoin77.Ho3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in _t) {
                if (t.name != ForJoin77.Ho3R.transform.name) {
                    t.DetachChildren ();
                    t.parent = pcube;
                    if (t.tag == "Run") {
                        t.renderer.enabled = true;
                    }
                }
            }
            _t = ForJoin77.Ha3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in _t) {
                if (t.name != ForJoin77.Ha3R.transform.name) {
                    t.DetachChildren ();
                    t.parent = pcube;
                    if (t.tag == "Run") {
                        t.renderer.enabled = true;
                    }
                }
            }
            pot = false;
        }

        // This group makes HuD descendants visible by the tag RunU rather than Run, and the HgD
        // step of the next group uses RunD.
        if(cau && FuD && Fi2D && Fo3D) {
            count++;
            if(count<w1){
                audio.clip=connect;
                audio.Play();
            }
            pcube = ForJoin77.MuD.parent;
            Transform[] _t = ForJoin77.HuD.transform.GetComponentsInChildren<Transform> ();
            foreach(Transform t in _t){
                if(t.name != ForJoin77.HuD.transform.name){
                    t.DetachChildren();
                    t.parent =pcube;
                    if(t.tag=="RunU"){
                        t.renderer.enabled=true;
                    }
                }
            }
            _t = ForJoin77.Hi2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform _t1 in _t) {
                if (_t1.name != ForJoin77.Hi2D.transform.name) {
                    _t1.DetachChildren ();
                    _t1.parent = pcube;
                    if (_t1.tag == "Run") {
                        _t1.renderer.enabled = true;
                    }
                }
            }
            _t = ForJoin77.Ho3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform _t1 in _t) {
                if (_t1.name != ForJoin77.Ho3D.transform.name) {
                    _t1.DetachChildren ();
                    _t1.parent = pcube;
                    if (_t1.tag == "Run") {
                        _t1.renderer.enabled = true;
                    }
                }
            }
            cau = false;
        }

        if (bit && FiD && FeD && FgD && Fu2D) {
            count++;
            if(count<w1){
                audio.clip=connect;
                audio.Play();
            }
            pcube = ForJoin77.MiD.parent;

            Transform[] _t = ForJoin77.HiD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in _t) {
                if (t.name != ForJoin77.HiD.transform.name) {
                    t.DetachChildren ();
                    t.parent = pcube;
                    if (t.tag == "Run") {
                        t.renderer.enabled = true;
                    }
                }
            }
            _t = ForJoin77.HeD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in _t) {
                if (t.name != ForJoin77.HeD.transform.name) {
                    t.DetachChildren ();
                    t.parent = pcube;
                    if (t.tag == "Run") {
                        t.renderer.enabled = true;
                    }
                }
            }
            _t = ForJoin77.HgD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in _t) {
                if (t.name != ForJoin77.HgD.transform. name) {
                    t.DetachChildren ();
                    t.parent = pcube;
                    if (t.tag == "RunD") {
                        t.renderer.enabled = true;
                    }
                }
            }
            _t = ForJoin77.Hu2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in _t) {
                if (t.name != ForJoin77.Hu2D.transform.name) {
                    t.DetachChildren ();
                    t.parent = pcube;
                    if (t.tag == "Run") {
                        t.renderer.enabled = true;
                    }
                }
            }
            bit = false;
        }
        
        // Completion runs once, after all six groups are cleared. It disables pinch zoom, the
        // back, hint and coin controls and BackClick, plays the success sound and starts the four
        // emitters.
        if (!spi && !oni && !rad && !pot && !cau && !bit && music==true) {
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;
            back.renderer.enabled=false;
            back.collider.enabled=false;
            hcoin.renderer.enabled=false;
            rajmudra.renderer.enabled=false;
            rajmudra.collider.enabled=false;
            bulb.renderer.enabled=false;
            bulb.collider.enabled=false;
            gameObject.GetComponent<BackClick>().enabled = false;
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

            // Every descendant of pcube except objects named like mid is moved under mid, so the
            // whole assembled figure can be placed as one.
            Transform[] _t = pcube.transform.GetComponentsInChildren<Transform>();
            foreach (Transform _t1 in _t) {
                if (_t1.name != mid.name ) {
                    _t1.DetachChildren ();
                    _t1.parent = mid;
                }
            }

            // The figure and the board are centered, and the zoom is fixed at size 12, which lets
            // the board range ±3 if it is dragged afterwards.
            mid.position = new Vector3 (0f, 0f, mid.position.z);
            camera.orthographicSize = 12f;
            plane.position = new Vector3(0f,0f,plane.position.z);
            light.SetBool ("on", true);
            
            // Setting over starts Update's 180-frame count before the level-complete panel
            // appears.
            over = true;
            levelno=Application.loadedLevel + 1;
            // This uses the same first-completion test as the coin award. In that case
            // soldavik_demo.dowork is raised so coins can be added, and the Update branch above then
            // applies them.
            if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
                soldavik_demo.dowork = true;
            }
            // The event name carries the scene index read in Start, for example "Level 3".
            FlurryManager.logEvent("Level "+lno);
          
            // The player's row, matched by username, is updated with the local coin and hint
            // totals. They are read from PlayerPrefs when Join runs, not when the query
            // finishes.
            var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync ().ContinueWith (t => {
                var pobj = t.Result;
                pobj["total_coin_count"]=totalCoins;
                pobj["total_hint_used_count"]=totalHints;
                pobj.SaveAsync ();
            });
        }   
    }

    /// <summary>
    /// Sets each contact flag true only when three conditions all hold: its D reading is below 0.6,
    /// its H collider has the expected name, and that collider's x (for D contacts) or y (for R
    /// contacts) exactly equals the matching M position. Otherwise the flag is set false. The exact
    /// float comparison usually succeeds only for positions that were snapped. For example, a DuD
    /// of 0.4 with collider "l" at x 3 against an MuD at x 3 gives true, while x 2 gives false.
    /// </summary>
    void JoiningFlag(){
        // A group's contacts are refreshed only while its flag is true; after the group joins, its
        // contact flags keep their last values.
        if(cau) {
            if((ForJoin77.DuD<0.6) && (ForJoin77.HuD.collider.name=="l")) {
                if(ForJoin77.HuD.collider.transform.position.x == ForJoin77.MuD.position.x){
                    FuD=true;
                }
                else{
                    FuD=false;
                }
            }
            else {
                FuD=false;
            }
            
            if((ForJoin77.Di2D<0.6) && (ForJoin77.Hi2D.collider.name=="f")) {
                if(ForJoin77.Hi2D.collider.transform.position.x == ForJoin77.Mi2D.position.x){
                    Fi2D=true;
                }
                else{
                    Fi2D=false;
                }
            }
            else {
                Fi2D=false;
            }
            
            if((ForJoin77.Do3D<0.6) && (ForJoin77.Ho3D.collider.name=="w")) {
                if(ForJoin77.Ho3D.collider.transform.position.x == ForJoin77.Mo3D.position.x){
                    Fo3D=true;
                }
                else{
                    Fo3D=false;
                }
            }
            else {
                Fo3D=false;
            }
        }
        // All four of these contacts must hold at the same time for Join to merge this group.
        if(bit) {
            if((ForJoin77.DiD<0.6) && ( ForJoin77.HiD.collider.name=="t1")) {
                if(ForJoin77.HiD.collider.transform.position.x == ForJoin77.MiD.position.x){
                    FiD=true;
                }
                else{
                    FiD=false;
                }
            }
            else {
                FiD=false;
            }
            
            if((ForJoin77.DeD<0.6) && ( ForJoin77.HeD.collider.name=="r")) {
                if(ForJoin77.HeD.collider.transform.position.x == ForJoin77.MeD.position.x){
                    FeD=true;
                }
                else{
                    FeD=false;
                }
            }
            else {
                FeD=false;
            }
            
            if((ForJoin77.DgD<0.6) && (ForJoin77.HgD.collider.name=="o4")) {
                if(ForJoin77.HgD.collider.transform.position.x == ForJoin77.MgD.position.x) {
                    FgD=true;
                }
                else{
                    FgD=false;
                }
            }
            else {
                FgD=false;
            }
            
            if((ForJoin77.Du2D<0.6) && (ForJoin77.Hu2D.collider.name=="r3")) {
                if(ForJoin77.Hu2D.collider.transform.position.x == ForJoin77.Mu2D.position.x) {
                    Fu2D=true;
                }
                else{
                    Fu2D=false;
                }
            }
            else {
                Fu2D=false;
            }           
        }

        
        // The R contacts below test y coordinates where the D contacts above test x; the distance
        // and name checks are the same.
        if(spi) {   
            if((ForJoin77.DiR<0.6) && (ForJoin77.HiR.collider.name=="n")) {
                if(ForJoin77.HiR.collider.transform.position.y == ForJoin77.MiR.position.y) {
                    FiR=true;
                }
                else{
                    FiR=false;
                }
            }
            else {
                FiR=false;
            }
            
            if((ForJoin77.Da2R<0.6) && (ForJoin77.Ha2R.collider.name=="e2")) {
                if(ForJoin77.Ha2R.collider.transform.position.y == ForJoin77.Ma2R.position.y) {
                    Fa2R=true;
                }
                else{
                    Fa2R=false;
                }
            }
            else {
                Fa2R=false;
            }
        }

        // This group has a single contact, so one match is enough for Join to merge it.
        if(oni) {
            if((ForJoin77.Dn2R<0.6) && (ForJoin77.Hn2R.collider.name=="i2")) {
                if(ForJoin77.Hn2R.collider.transform.position.y == ForJoin77.Mn2R.position.y) {
                    Fn2R=true;
                }
                else{
                    Fn2R=false;
                }
            }
            else {
                Fn2R=false;
            }
        }
        // This group also needs only one contact, matched by a collider named i3 with an equal y
        // coordinate.
        if(rad) {
            if((ForJoin77.DdR<0.6) && (ForJoin77.HdR.collider.name=="i3")) {
                if(ForJoin77.HdR.collider.transform.position.y == ForJoin77.MdR.position.y) {
                    FdR=true;
                }
                else{
                    FdR=false;
                }
            }
            else {
                FdR=false;
            }
        }
        
        // Both contacts of this group must hold together before Join merges it.
        if(pot){
            if((ForJoin77.Do3R<0.6) && (ForJoin77.Ho3R.collider.name=="t3")) {
                if(ForJoin77.Ho3R.collider.transform.position.y == ForJoin77.Mo3R.position.y) {
                    Fo3R=true;
                }
                else{
                    Fo3R=false;
                }
            }
            else {
                Fo3R=false;
            }
            
            if((ForJoin77.Da3R<0.6) && ( ForJoin77.Ha3R.collider.name=="t4")) {
                if(ForJoin77.Ha3R.collider.transform.position.y == ForJoin77.Ma3R.position.y) {
                    Fa3R=true;
                }
                else{
                    Fa3R=false;
                }
            }
            else {
                Fa3R=false;
            }
        }
    }
}

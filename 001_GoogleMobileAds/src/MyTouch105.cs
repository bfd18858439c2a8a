/*
 * Runs one drag-to-join puzzle level. A single touch raycasts into the scene, then either lifts
 * the hit object's parent to z = -2 or grabs the board, makes it follow the finger, and on release
 * snaps it to whole-number x and y; pieces then drop to z = -1. Six frames after each release,
 * Update calls Join, which refreshes the pair alignment flags from ForJoin105 through JoiningFlag.
 * For every still-locked group whose pairs all line up, Join moves the hit objects' descendants
 * under that group's parent and clears the group flag. When all eight group flags are false, Join
 * runs the level finish once: it hides the in-game controls, plays the success sound and
 * particles, recenters the board and camera, logs the level and writes coin and hint totals to a
 * Parse row. Update then waits 180 frames before stopping input and starting the level-complete
 * animation, and separately grants 5 coins when soldavik_demo.incr_coin is raised on a level not
 * finished before.
 */
using UnityEngine;
using Parse;

public class MyTouch105 : MonoBehaviour
{
    /// <summary>
    /// Group lock flags, all set true in Start. Join clears one once every pair of its group is
    /// aligned, JoiningFlag re-tests only the pairs of groups still true, and Update handles
    /// touches only while at least one remains true.
    /// </summary>
    public static bool  cul             ; public static bool far             ; public static bool sow             ; public static bool sca             ;
    public static bool  plo             ; public static bool har             ; public static bool tra             ; public static bool win             ;
    /// <summary>
    /// Pair alignment flags written by JoiningFlag and tested by Join, all reset to false in Start.
    /// A pair's flag keeps its last value after its group has joined, because JoiningFlag skips the
    /// pairs of cleared groups.
    /// </summary>
    private bool        FuR      = false; private bool FlR      = false      ; private bool Fi1R     = false      ; private bool Fa1R     = false ;
    private bool        Fi3R     = false; private bool Fw1R     = false      ; private bool Fn3R     = false      ; private bool Fa2R     = false ;
    private bool        Fi5R     = false; private bool FcD      = false      ; private bool Fc1D     = false      ; private bool FoD      = false ;
    private bool        FiD      = false; private bool Fr2D     = false      ; private bool Fe1D     = false      ; private bool Ft1D     = false ;
    private bool        Fa3D     = false; private bool Fi4D     = false      ; private bool Fn4D     = false      ; private bool Fo3D     = false ;
    /// <summary>
    /// Index of the newest entry in pos for the current drag, where -1 means nothing has been
    /// recorded yet. Update resets it at the start of each touch that hits a collider outside its
    /// excluded-name list.
    /// </summary>
    private int i = -1; //for array pos var
    /// <summary>
    /// Mirrors i after every recording in ObjMove, then ObjEnded steps it backward to choose where
    /// a piece returns when NewRay.flag is set; reaching -1 there selects the drag start position.
    /// </summary>
    private int j = -1; //another var for array pos
    /// <summary>
    /// Join plays the connect clip only while count is below 8. With eight groups, the join that
    /// brings count to 8 gets no connect clip, and the completion block's success clip plays in
    /// that same call.
    /// </summary>
    private int w1 = 8;
    private bool isdown;
    private bool music;
    /// <summary>
    /// Position of the dragged object when the touch began, after any lift to z = -2. ObjEnded
    /// returns a piece here when the trail in pos has no usable entry left.
    /// </summary>
    private Vector3 scanPos;
    /// <summary>
    /// World-space gap between the object and the finger at drag start. It is added on every move,
    /// so the object keeps its grab point instead of centring on the finger.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Screen-space position of the object at drag start; only its z, the depth, is reused when
    /// later touch positions are converted back to world space.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Last recorded drag position, compared in ObjMove to skip duplicate entries. ObjBegan sets it
    /// to the start position.
    /// </summary>
    private Vector3 TempPos;  
    /// <summary>
    /// Trail of the distinct positions a piece passed through while NewRay.flag was false. It is
    /// filled from index 0 in each drag and holds 5000 entries.
    /// </summary>
    private Vector3[] pos= new Vector3[5000]; 
    private Vector3 q;  
    private Vector3 Border;    
    private float l;
    private Transform t;
    private bool mov;
    private ParticleEmitter p;private ParticleEmitter p1;private ParticleEmitter p2;private ParticleEmitter p3;
    private Transform level;
    private Transform plane;
    private PinchZoom pinch;
    private GameObject g;
    private float dist;
    /// <summary>
    /// Set by Join when the level finishes; while it is true, Update counts frames in timer.
    /// </summary>
    public static bool over = false;
    /// <summary>
    /// Drag input is handled only while this is true. Start sets it, and Update clears it when the
    /// post-completion timer expires.
    /// </summary>
    public static bool work = false;
    private int timer;
    private Animator light;
    public  Transform mid;
    /// <summary>
    /// Index of the level after the loaded one, computed just before LevelCount is compared and
    /// stored.
    /// </summary>
    public static int levelno;
    private int lno;
    /// <summary>
    /// Number of groups joined so far, compared with w1 to decide whether the connect clip plays.
    /// </summary>
    private int count;
    private int coin;
    private int wait;
    private bool w;

    public AudioClip connect;
    public AudioClip success;
    private GameObject back;
    private GameObject hcoin;
    private GameObject bulb;
    private GameObject rajmudra;
    void Start()
    {
        // Caches scene objects by name. A GameObject that is absent when the level loads makes the
        // GetComponent call on it throw here.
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
        // Every group starts locked and every pair unaligned. music is the once-only guard for the
        // completion block in Join.
        cul = far = sow = sca = plo = har = tra = win = true;
        FuR = FlR = Fi1R = Fa1R = Fi3R = Fw1R = Fn3R = Fa2R = Fi5R = FcD = Fc1D = FoD = FiD = Fr2D = Fe1D = Ft1D = Fa3D = Fi4D = Fn4D = Fo3D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // The completion particles stay off and hidden until Join turns them on.
        p.enabled = p1.enabled = p2.enabled = p3.enabled = false;
        p.renderer.enabled = p1.renderer.enabled = p2.renderer.enabled = p3.renderer.enabled = false;
        count = 0; mov = true;
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;
    }
    void Update()
    {
        // Rewards only the first completion of a level. LevelCount stores the next level index, so
        // 5 coins are added and LevelCount advanced only while it is still at or below the loaded
        // level. Example: on level 4 with LevelCount 4, coins rise by 5 and LevelCount becomes 5;
        // a later replay of level 4 finds 5 > 4 and adds nothing. incr_coin is cleared in both
        // cases.
        if (soldavik_demo.incr_coin)
        {
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }
        // A touch release raises w, and wait then counts frames. Join runs in the sixth frame
        // after the release, when wait reaches 6, so it reads ForJoin105's values as they stand a
        // few frames after the drop rather than in the release frame itself.
        if (w) { wait++; }
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // After completion, timer counts frames; once it passes 180, input stops and the
        // level-complete animator starts. timer is not reset here, so after that point these
        // assignments repeat on every later frame.
        if (over) {timer++; }
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        // A second finger, for example during a pinch, sets mov false. Dragging then stays off
        // until every finger lifts and cnt returns to 0; a single finger that remains does not
        // re-enable it.
        int cnt = Input.touchCount;//Using Touch Paradigm
        if (cnt == 0) { mov = true; }
        if (cnt >= 2) { mov = false; }
        if (cul || far || sow || sca || plo || har || tra || win)
        {
            if (mov && work && cnt == 1)
            {
                Touch c = Input.GetTouch(0);
                // On Began the hit collider decides the target. Names in this list are never
                // dragged, a hit on Plane drags Plane's parent, and any other hit drags its
                // parent.
                if (c.phase == TouchPhase.Began)
                {
                    Ray r = Camera.main.ScreenPointToRay(c.position);
                    RaycastHit hit;
                    // Clearing g first means a touch that hits nothing leaves g null, so its later
                    // phases are ignored.
                    g = null;
                    if (Physics.Raycast(r, out hit))
                    {
                        g = hit.collider.gameObject;
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            t = g.transform.parent;
                            i = j = -1;
                            print(t.name);
                            // These parents stay where they are, since the position is reassigned
                            // to itself, and they get no ObjBegan call.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name== "Hint" || t.name=="ref" || t.name=="loading")
                            { t.position = new Vector3(t.position.x, t.position.y, t.position.z); }
                            else
                            {
                                // Pieces are raised to z = -2 for the whole drag; ObjEnded lowers
                                // them to z = -1 on release.
                                t.position = new Vector3(t.position.x, t.position.y, -2f);
                                ObjBegan(t);
                            }
                        }
                        // A hit on Plane drags its parent at its current depth and does not reset
                        // the trail. ObjMove clamps and ObjEnded grid-snaps only a transform named
                        // GameObject.
                        if (g.name=="Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }
                // g and t are fields, so the Moved, Stationary and Ended phases act on what Began
                // selected, and they apply the same name tests again.
                if (g != null && c.phase == TouchPhase.Moved)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name=="ref" || t.name=="loading")
                        { t.position = new Vector3(t.position.x, t.position.y, t.position.z); }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }
                // A finger resting in place still runs ObjMove, so the object stays under it and,
                // for pieces, JoiningFlag keeps refreshing.
                if (g != null && c.phase == TouchPhase.Stationary)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        { t.position = new Vector3(t.position.x, t.position.y, t.position.z); }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }
                // Release settles the object. w is raised for any release whose touch began on a
                // collider, including the excluded names, and this schedules Join six frames
                // later.
                if (g != null && c.phase == TouchPhase.Ended)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        { t.position = new Vector3(t.position.x, t.position.y, t.position.z); }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjEnded(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjEnded(t);
                    }
                    w = true;
                }
            }
        }
    }
    /// <summary>
    /// Stores the grab state that ObjMove relies on, so it must run in the Began frame before any
    /// ObjMove call for the same drag.
    /// </summary>
    void ObjBegan(Transform t1) //Function for Began Phase
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // Example: an object at world (3, 2, -2) and a touch that maps to (3.4, 1.5, -2) at the
        // same depth give an offset of (-0.4, 0.5, 0). The object then keeps that gap from the
        // finger as it moves.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
        if(t1.name!="GameObject")
        {
        }
    }
    /// <summary>
    /// Moves the dragged transform to the finger position plus offset, converted at the depth saved
    /// in ObjBegan.
    /// </summary>
    void ObjMove(Transform t1) //Function for Moving Phase
    {
        Vector3 x = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 cursorPoint = Camera.main.ScreenToWorldPoint(x) + offset;
        // The board is clamped to a box around the origin that grows as orthographicSize shrinks.
        // A size in (14.4, 15] pins it at 0, [14, 14.4] allows ±1, [13, 14) ±2 and [12, 13) ±3.
        // The x/y limits are then 3/4, 4/5, 4/6 and 5/7 for [11, 12), [10, 11), [9, 10) and [8,
        // 9). Example: size 12.5 with cursor (4.2, -1.7) puts the board at (3, -1.7). Below 8 or
        // above 15 no range matches, and the board does not move.
        if (t1.name == "GameObject")
        {
            // camera is the Camera component on this script's own GameObject.
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
            {
                if (cursorPoint.x > 0f) cursorPoint.x = 0f;
                if (cursorPoint.x < -0f) cursorPoint.x = -0f;
                if (cursorPoint.y > 0f) cursorPoint.y = 0f;
                if (cursorPoint.y < -0f) cursorPoint.y = -0f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
            {
                if (cursorPoint.x > 1f) cursorPoint.x = 1f;
                if (cursorPoint.x < -1f) cursorPoint.x = -1f;
                if (cursorPoint.y > 1f) cursorPoint.y = 1f;
                if (cursorPoint.y < -1f) cursorPoint.y = -1f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14)
            {
                if (cursorPoint.x > 2f) cursorPoint.x = 2f;
                if (cursorPoint.x < -2f) cursorPoint.x = -2f;
                if (cursorPoint.y > 2f) cursorPoint.y = 2f;
                if (cursorPoint.y < -2f) cursorPoint.y = -2f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13)
            {
                if (cursorPoint.x > 3f) cursorPoint.x = 3f;
                if (cursorPoint.x < -3f) cursorPoint.x = -3f;
                if (cursorPoint.y > 3f) cursorPoint.y = 3f;
                if (cursorPoint.y < -3f) cursorPoint.y = -3f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12)
            {
                if (cursorPoint.x > 3f) cursorPoint.x = 3f;
                if (cursorPoint.x < -3f) cursorPoint.x = -3f;
                if (cursorPoint.y > 4f) cursorPoint.y = 4f;
                if (cursorPoint.y < -4f) cursorPoint.y = -4f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11)
            {
                if (cursorPoint.x > 4f) cursorPoint.x = 4f;
                if (cursorPoint.x < -4f) cursorPoint.x = -4f;
                if (cursorPoint.y > 5f) cursorPoint.y = 5f;
                if (cursorPoint.y < -5f) cursorPoint.y = -5f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10)
            {
                if (cursorPoint.x > 4f) cursorPoint.x = 4f;
                if (cursorPoint.x < -4f) cursorPoint.x = -4f;
                if (cursorPoint.y > 6f) cursorPoint.y = 6f;
                if (cursorPoint.y < -6f) cursorPoint.y = -6f;
                t1.position = cursorPoint;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9)
            {
                if (cursorPoint.x > 5f) cursorPoint.x = 5f;
                if (cursorPoint.x < -5f) cursorPoint.x = -5f;
                if (cursorPoint.y > 7f) cursorPoint.y = 7f;
                if (cursorPoint.y < -7f) cursorPoint.y = -7f;
                t1.position = cursorPoint;
            }
        }

        else
        {
            // Pieces follow the finger with no limits.
            t1.position = cursorPoint;
            // A position is recorded only while NewRay.flag is false and only when it differs from
            // the last one, so pos holds the distinct places the piece reached with the flag off.
            // j follows i, so ObjEnded knows the newest entry.
            if (!NewRay.flag)
            {
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else if (t1.position != TempPos)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                j = i;
            }
            // Alignment flags are recomputed on every move, so they reflect the piece's current
            // place.
            JoiningFlag();
        }
    }
    /// <summary>
    /// Settles the dragged object when the finger lifts. The board snaps to rounded x and y. A
    /// piece snaps to rounded x and y at z = -1 when NewRay.flag is false; when the flag is set,
    /// the piece goes back along the trail in pos instead.
    /// </summary>
    void ObjEnded(Transform t1) //Function for Ended Phase
    {
        // Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
        float TempX = Mathf.Round(t1.position.x);
        float TempY = Mathf.Round(t1.position.y);
        if(t1.name=="GameObject")
        {
                t1.position = new Vector3(TempX, TempY, t1.position.z);
        }
        //Positioning After Moving by array Pos
        if (t1.name != "GameObject")
        {
            // With the flag false, this block supplies the rounded x and y that the next block
            // keeps. With the flag true, the next block replaces its result entirely.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                {
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);
                }
            }
            else
            {
                t1.position = new Vector3(TempX, TempY, -2f);
            }
            // With NewRay.flag set, the piece ends two entries back from the newest recorded
            // position. Trace: j = 3 gives pos[1] rounded; j = 1 or 0 gives scanPos; j = -1 gives
            // TempPos, which is still the start position because nothing was recorded. Every piece
            // release clears NewRay.doray.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }
                else
                {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f); 
                    // This repeated check steps j back a second time, and that second step is what
                    // makes the final position two entries back.
                    if (NewRay.flag)
                    {
                        if (j == -1)
                        {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
                        }
                        else
                        {
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
                        }
                    }
                    NewRay.doray = false;
                }
            }
            else
            {
                // t is the field Update passed in as t1, so this keeps the rounded x and y from
                // above and sets z to -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
        }
    }
    /// <summary>
    /// Called from Update six frames after a release. It refreshes the pair flags, then tests the
    /// eight groups in a fixed order (cul, far, sow, sca, plo, har, tra, win), and any number of
    /// them may join in one call.
    /// </summary>
    void Join() //Level Score, Successful Completion
    {
        Transform t1 = plane;
        // The flags are recomputed from ForJoin105 before any group is tested, so a join uses the
        // state after the drop rather than the flags left by the last move.
        JoiningFlag();
        JoiningFlag();
        // A group joins only while its lock flag is still true and every pair flag of the group is
        // set. The lock is cleared at the end, so later calls skip this group.
        if (cul && FuR && FlR && Fi1R && Fa2R && Fi5R)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            // The target parent is the parent of the ForJoin105 marker for this group. t1 keeps
            // the last joined group's target, and the completion block reuses it.
            t1 = ForJoin105.MuR.parent;
            // GetComponentsInChildren includes the hit transform itself, so the name test leaves
            // it in place, along with any descendant that shares its name; every other descendant
            // moves under t1.
            Transform[] ch = ForJoin105.HuR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.HuR.transform.name)
                {
                    // ch was taken before any change, so children detached here are still in ch
                    // and get their own turn, which leaves the whole subtree flat under t1.
                    t2.DetachChildren();
                    t2.parent = t1;
                    // Only descendants tagged Run are made visible; other renderers keep their
                    // current state.
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = ForJoin105.HlR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.HlR.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = ForJoin105.Hi1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hi1R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = ForJoin105.Ha2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Ha2R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = ForJoin105.Hi5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hi5R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            cul = false;
        }
        if (far && Fa1R && Fi3R)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.Ma1R).parent;
            Transform[] ch = (ForJoin105.Ha1R.transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Ha1R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = (ForJoin105.Hi3R.transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hi3R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            far = false;
        }
        if (sow && Fw1R && Fn3R)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.Mw1R).parent;
            Transform[] ch = ((ForJoin105.Hw1R).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hw1R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = ((ForJoin105.Hn3R).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hn3R.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            sow = false;
        }
        if (sca && FcD && Fc1D)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.McD).parent;
            Transform[] ch = (ForJoin105.HcD.transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.HcD.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = (ForJoin105.Hc1D.transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hc1D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            sca = false;
        }
        if (plo && FoD && FiD)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.MoD).parent;
            Transform[] ch = ((ForJoin105.HoD).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.HoD.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = (ForJoin105.HiD.transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.HiD.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            plo = false;
        }
        if (har && Fr2D && Fe1D && Ft1D)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.Mr2D).parent;
            Transform[] ch = ((ForJoin105.Hr2D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hr2D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    // In this group the first collection reveals objects tagged RunU instead of
                    // Run.
                    if (t2.tag == "RunU") t2.renderer.enabled = true;
                }
            ch = ((ForJoin105.He1D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.He1D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            ch = ((ForJoin105.Ht1D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Ht1D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            har = false;
        }
        // This group has a single pair, so only one collection moves.
        if (tra && Fa3D)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.Ma3D).parent;
            Transform[] ch = ((ForJoin105.Ha3D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Ha3D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true; 
                }
            tra = false;
        }
        if (win && Fi4D && Fn4D && Fo3D)
        {
            count++;
            if (count < w1) { audio.clip = connect; audio.Play(); }
            t1 = (ForJoin105.Mi4D).parent;
            Transform[] ch = ((ForJoin105.Hi4D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hi4D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    // Here the first collection reveals RunL and the second RunD, while the third
                    // reveals Run.
                    if (t2.tag == "RunL") t2.renderer.enabled = true;
                }
            ch = ((ForJoin105.Hn4D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Hn4D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "RunD") t2.renderer.enabled = true;
                }
            ch = ((ForJoin105.Ho3D).transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != ForJoin105.Ho3D.transform.name)
                {
                    t2.DetachChildren();
                    t2.parent = t1;
                    if (t2.tag == "Run") t2.renderer.enabled = true;
                }
            win = false;
        }
        //Level Complete at once when all locks are Released
        if (cul==false && far==false && sow==false && sca==false && plo==false && har==false && tra==false && win==false)
        { 
            // music starts true and is cleared here, so the completion steps run once.
            if (music)
            {  
            // Pinch zoom, the back, coin, bulb and rajmudra objects and BackClick are all turned
            // off before the finish effects play.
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
            gameObject.GetComponent<BackClick>().enabled = false;

            audio.clip = success;
            audio.Play();
            p.enabled = p1.enabled = p2.enabled = p3.enabled = true;
            p.renderer.enabled = p1.renderer.enabled = p2.renderer.enabled = p3.renderer.enabled = true;
            // t1 is the target parent of the last group joined in this call. All of its
            // transforms, except any named like mid, are flattened under mid; then mid and the
            // board are centred and the zoom is set to 12.
            Transform[] ch = (t1.transform.GetComponentsInChildren<Transform>());
            foreach (Transform t2 in ch)
                if (t2.name != mid.name)
                {
                    t2.DetachChildren();
                    t2.parent = mid;
                }
            mid.position = new Vector3(0,0,mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Starts the 180-frame countdown in Update that ends input and shows the
            // level-complete animation.
            over = true;
            levelno = Application.loadedLevel + 1;
            // The same first-completion test as the coin reward in Update: dowork is raised only
            // when LevelCount has not yet passed this level.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
                // lno is the loaded level index cached in Start.
                FlurryManager.logEvent("Level " + lno);
                // The user's row is matched by username. The coin and hint totals are read when
                // the query is sent, so the reward, saved later in Update, is not included.
                ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                // The totals are read here, on the calling thread, and captured by the
                // continuation, which only copies them into the fetched row and saves it.
                int totalCoins = PlayerPrefs.GetInt("coins");
                int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
                query1.FirstAsync().ContinueWith(t =>
                {
                    // t here is the lambda's query task, not the t field; Result holds the first
                    // matching row.
                    ParseObject myData1 = t.Result;
                    myData1["total_coin_count"] = totalCoins;
                    myData1["total_hint_used_count"] = totalHints;
                    myData1.SaveAsync();
                });                
            }
        }
    }
    /// <summary>
    /// Recomputes each pair flag of every still-locked group. A pair counts as aligned only when
    /// its ForJoin105 D value is below 0.6, the collider in its H value has the expected name, and
    /// that collider's x (for D pairs) or y (for R pairs) exactly equals the M marker's. Any failed
    /// test sets the flag false, while pairs of cleared groups are skipped and keep their value.
    /// </summary>
    void JoiningFlag()
    {
        // Example: DcD 0.4, a collider named a and a collider x equal to McD's x give FcD true.
        // DcD 0.7, a different name, or an x that differs by any amount gives false. Each else
        // binds to the nearest if, so every failed test reaches a false branch.
        if (sca)
            if ((ForJoin105.DcD < 0.6) && (ForJoin105.HcD.collider.name == "a"))
                if (ForJoin105.HcD.collider.transform.position.x == ForJoin105.McD.position.x)
                    { FcD = true; }
                else { FcD = false; }
            else { FcD = false; }
        if (sca)
            if ((ForJoin105.Dc1D < 0.6) && (ForJoin105.Hc1D.collider.name == "r1"))
                if (ForJoin105.Hc1D.collider.transform.position.x == ForJoin105.Mc1D.position.x)
                { Fc1D = true; }
                else { Fc1D = false; }
            else { Fc1D = false; }
        if (plo)
            if ((ForJoin105.DoD < 0.6) && (ForJoin105.HoD.collider.name == "u1"))
                if (ForJoin105.HoD.collider.transform.position.x == ForJoin105.MoD.position.x)
                { FoD = true; }
                else { FoD = false; }
            else { FoD = false; }
        if (plo)
            if ((ForJoin105.DiD < 0.6) && (ForJoin105.HiD.collider.name == "n"))
                if (ForJoin105.HiD.collider.transform.position.x == ForJoin105.MiD.position.x)
                { FiD = true; }
                else { FiD = false; }
            else { FiD = false; }

        if (har)
            if ((ForJoin105.Dr2D < 0.6) && (ForJoin105.Hr2D.collider.name == "v"))
                if (ForJoin105.Hr2D.collider.transform.position.x == ForJoin105.Mr2D.position.x)
                { Fr2D = true; }
                else { Fr2D = false; }
            else { Fr2D = false; }
        if (har)
            if ((ForJoin105.De1D < 0.6) && (ForJoin105.He1D.collider.name == "s1"))
                if (ForJoin105.He1D.collider.transform.position.x == ForJoin105.Me1D.position.x)
                { Fe1D = true; }
                else { Fe1D = false; }
            else { Fe1D = false; }
        if (har)
            if ((ForJoin105.Dt1D < 0.6) && (ForJoin105.Ht1D.collider.name == "i2"))
                if (ForJoin105.Ht1D.collider.transform.position.x == ForJoin105.Mt1D.position.x)
                { Ft1D = true; }
                else { Ft1D = false; }
            else { Ft1D = false; }

        if (tra)
            if ((ForJoin105.Da3D < 0.6) && (ForJoin105.Ha3D.collider.name == "c2"))
                if (ForJoin105.Ha3D.collider.transform.position.x == ForJoin105.Ma3D.position.x)
                    { Fa3D = true; }
                else { Fa3D = false; }
            else { Fa3D = false; }

        if (win)
            if ((ForJoin105.Di4D < 0.6) && (ForJoin105.Hi4D.collider.name == "n2"))
                if (ForJoin105.Hi4D.collider.transform.position.x == ForJoin105.Mi4D.position.x)
                    { Fi4D = true; }
                else { Fi4D = false; }
            else { Fi4D = false; }
        if (win)
            if ((ForJoin105.Dn4D < 0.6) && (ForJoin105.Hn4D.collider.name == "o3"))
                if (ForJoin105.Hn4D.collider.transform.position.x == ForJoin105.Mn4D.position.x)
                    { Fn4D = true; }
                else { Fn4D = false; }
            else { Fn4D = false; }
        if (win)
            if ((ForJoin105.Do3D < 0.6) && (ForJoin105.Ho3D.collider.name == "w2"))
                if (ForJoin105.Ho3D.collider.transform.position.x == ForJoin105.Mo3D.position.x)
                { Fo3D = true; }
                else { Fo3D = false; }
            else { Fo3D = false; }

        // From here on, the pairs compare y positions instead of x.
        if (cul)
            if ((ForJoin105.DuR < 0.6) && (ForJoin105.HuR.collider.name == "l"))
                if (ForJoin105.HuR.collider.transform.position.y == ForJoin105.MuR.position.y)
                    { FuR = true; }
                else { FuR = false; }
            else { FuR = false; }
        if (cul)
            if ((ForJoin105.DlR < 0.6) && (ForJoin105.HlR.collider.name == "t"))
                if (ForJoin105.HlR.collider.transform.position.y == ForJoin105.MlR.position.y)
                { FlR = true; }
                else { FlR = false; }
            else { FlR = false; }
        if (cul)
            if ((ForJoin105.Di1R < 0.6) && (ForJoin105.Hi1R.collider.name == "v"))
                if (ForJoin105.Hi1R.collider.transform.position.y == ForJoin105.Mi1R.position.y)
                    { Fi1R = true; } 
                else { Fi1R = false; }
            else { Fi1R = false; }
        if (cul)
            if ((ForJoin105.Da2R < 0.6) && (ForJoin105.Ha2R.collider.name == "t3"))
                if (ForJoin105.Ha2R.collider.transform.position.y == ForJoin105.Ma2R.position.y)
                    { Fa2R = true; }
                else { Fa2R = false; }
            else { Fa2R = false; }
        if (cul)
            if ((ForJoin105.Di5R < 0.6) && (ForJoin105.Hi5R.collider.name == "o3"))
                if (ForJoin105.Hi5R.collider.transform.position.y == ForJoin105.Mi5R.position.y)
                { Fi5R = true; }
                else { Fi5R = false; }
            else { Fi5R = false; }

        if (far)
            if ((ForJoin105.Da1R < 0.6) && (ForJoin105.Ha1R.collider.name == "r3"))
                if (ForJoin105.Ha1R.collider.transform.position.y == ForJoin105.Ma1R.position.y)
                    { Fa1R = true; }
                else { Fa1R = false; }
            else { Fa1R = false; }
        if (far) 
            if ((ForJoin105.Di3R < 0.6) && (ForJoin105.Hi3R.collider.name == "n2"))
                if (ForJoin105.Hi3R.collider.transform.position.y == ForJoin105.Mi3R.position.y)
                    { Fi3R = true; }
                else { Fi3R = false; }
            else { Fi3R = false; }

        if (sow)
            if ((ForJoin105.Dw1R < 0.6) && (ForJoin105.Hw1R.collider.name == "i6"))
                if (ForJoin105.Hw1R.collider.transform.position.y == ForJoin105.Mw1R.position.y)
                    { Fw1R = true; }
                else { Fw1R = false; }
            else { Fw1R = false; }
        if (sow)
            if ((ForJoin105.Dn3R < 0.6) && (ForJoin105.Hn3R.collider.name == "g4"))
                if (ForJoin105.Hn3R.collider.transform.position.y == ForJoin105.Mn3R.position.y)
                { Fn3R = true; }
                else { Fn3R = false; }
            else { Fn3R = false; }
    }
}

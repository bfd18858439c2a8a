/*
 * Runs one drag-to-join puzzle level in Unity. Each frame, Update reads a single touch, raycasts
 * to pick a piece's parent or the board, and moves it through ObjBegan, ObjMove and ObjEnded. Six
 * frames after a touch ends, Join uses JoiningFlag to test whether the pieces tracked in ForJoin82
 * sit close and aligned, reparents each group that matches and clears its static flag. Once all
 * six group flags are false, Join hides the controls, plays the success effects, centres the
 * camera, sets over and updates the player's Parse record with coin and hint totals. Update then
 * counts 180 frames after over before it shows the LevelComplete animation and sets work to false.
 * Other classes share the static flags, levelno, the soldavik_demo coin flags and NewRay.flag,
 * which decides whether a released piece is snapped in place or rolled back.
 */
using UnityEngine;
using System;
using System.Threading.Tasks;
using Parse;

public class MyTouch82 : MonoBehaviour
{
    /// <summary>
    /// Six group flags, all set true in Start. Join sets one false once its pieces are joined, and
    /// Update stops handling touches when all six are false. They are public static, so other
    /// classes can read them.
    /// </summary>
    public static bool pas, gal, boy, newt, gil, fib;	// bools
    /// <summary>
    /// Per-joint flags that JoiningFlag recomputes from ForJoin82. Join needs both flags of a group
    /// to be true, or the single flag for boy and newt.
    /// </summary>
    bool FsR, Fa2R, FyR, FwR, FaR, FeR, Fl2D, FbD, Fa3D, Fb1D;
    /// <summary>
    /// Index into pos of the last position recorded before NewRay.flag was raised; ObjEnded steps
    /// it backwards. The value -1 means nothing was recorded, so the touch was a tap.
    /// </summary>
    int j = -1;
    /// <summary>
    /// Guards the completion block in Join so that it runs only once per level.
    /// </summary>
    private bool music;
    private bool isdown = false;
    /// <summary>
    /// Piece position when the touch began. ObjEnded puts the piece back here when rolling back
    /// uses up every recorded step.
    /// </summary>
    Vector3 scanPos;

    /// <summary>
    /// World-space gap between the piece and the finger at Began. ObjMove adds it back so the piece
    /// keeps its grip point instead of jumping under the finger.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Keeps the screen depth (z) measured at Began, so later touch points convert to world space
    /// at the same depth.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Last recorded drag position. ObjMove compares against it so a frame without movement adds no
    /// entry to pos.
    /// </summary>
    Vector3 TempPos;
    private Vector3 q;
    private Vector3 Border;
    private float l;
    private Transform t;
    /// <summary>
    /// Limit on connect sounds. Join plays the clip only while count &lt; 6, so only the first five
    /// joins in a level are heard.
    /// </summary>
    private int w1 = 6;
    /// <summary>
    /// True when no finger is down and false once two or more are down. After a pinch, dragging
    /// stays off until every finger has lifted.
    /// </summary>
    private bool mov;

    /// <summary>
    /// Drag history for the current piece. i points to the last entry written, and ObjMove adds one
    /// entry each time the piece's position changes while NewRay.flag is false.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    //Raycast variables
    private int i = -1;
    /// <summary>
    /// Object hit by the raycast at Began. The Moved, Stationary and Ended phases reuse it with t.
    /// </summary>
    GameObject g;
    float dist;
    
    //Level completed variables
    public static bool over, work;
    /// <summary>
    /// Frames counted since over became true.
    /// </summary>
    int timer;
    Transform level;

    //Particle Variables
    ParticleEmitter p,p1,p2,p3;

    //Plane transform
    Transform plane;
    /// <summary>
    /// Animator whose "on" bool Start sets false and Join sets true when the level is complete.
    /// </summary>
    Animator light;

    //Camera animation variables
    public Transform mid;

    //Pinch 
    PinchZoom pinch;
    
    //Levels
    public static int  levelno;

    //effect start goes forward...variables..
    int count;
    public AudioClip connect;
    public AudioClip success;
    /// <summary>
    /// w is raised when a touch ends. wait then counts frames until Update calls Join.
    /// </summary>
    int wait;
    bool w;

    //coin
    int coin;

    //database
    int lno;

    //hint button
    GameObject back, hcoin, bulb, rajmudra;

    // Use this for initialization
    void Start()
    {
        // Scene objects are looked up by exact name. If one is absent, Find returns null and the
        // GetComponent or renderer access on it throws.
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

        // All six groups start unjoined.
        pas = gal = boy = newt = gil = fib = true;

        // No joint is matched until JoiningFlag finds one.
        FsR = Fa2R = FyR = FwR = FaR = FeR = Fl2D = FbD = Fa3D = Fb1D = false;

        music = true;

        //g v changes according to level
        lno = Application.loadedLevel;
        // print writes to the Unity console.
        print(lno);

        // The four end-of-level particle emitters stay off and invisible until Join turns them on
        // at completion.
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
        
        // Resets level-complete state. Dragging is allowed only while work is true.
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;

    }

     void Update()
    {

        // Adds 5 coins only the first time this level is finished. For example, with LevelCount 3
        // on loaded level 3, the test 3 <= 3 passes, coins rise by 5 and LevelCount becomes 4;
        // replaying level 3 later gives 4 <= 3, so no coins. incr_coin is cleared whether or not
        // coins were added.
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
        
        //animation join 
        if (w)
        {
            wait++;
        }
        // Only counts while w is true. wait reaches 6 on the sixth Update after the touch ended,
        // and Join runs on that frame.
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }

        //level complete
        if (over)
        {
            timer = timer + 1;
        }
        // About 180 frames after completion, the LevelComplete animation starts and work turns
        // false, which stops further dragging.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd=true;
        }

        // Touch count decides mov: zero fingers re-enables dragging and two or more disable it for
        // the pinch.
        int touchCount = Input.touchCount;

        if (touchCount == 0)
        {
            mov = true;
        }

        if (touchCount >= 2)
        {
            mov = false;
        }
        // Every group is joined, so the rest of Update (touch handling) is skipped.
        if (!pas && !gal && !boy && !newt && !gil && !fib)
        {

            return;
        }

        //Movement
        if (mov && work && touchCount == 1)
        {

            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {

                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;


                g = null;
                if (Physics.Raycast(ray, out hit))
                {
                    g = hit.collider.gameObject;
                    // The board and the listed named objects are not dragged through this branch.
                    // Any other hit moves its parent transform, and i and j reset so the drag
                    // history starts fresh.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        t = g.transform.parent;
                        i = j = -1;
                        print(t.gameObject.name);
                        // Parents with these names keep their position unchanged. Any other parent
                        // is brought to z = -2 and prepared for dragging.
                        if (t.gameObject.name == "Pause" || t.gameObject.name == "LevelComplete" || t.gameObject.name == "Camera" || t.gameObject.name == "Question" || t.gameObject.name == "Coins" || t.gameObject.name == "Hint" || t.gameObject.name == "ref" || t.gameObject.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjBegan(t);
                        }
                        
                    }
                    // A hit on Plane drags Plane's parent. ObjMove limits that movement only when
                    // the parent is named GameObject.
                    if (g.name == "Plane")
                    {
                        t = g.transform.parent;
                        ObjBegan(t);
                    }
                }
            }

            // Moved, Stationary and Ended all use g and t from the last Began. A touch that hit
            // nothing on Began leaves g null and is skipped.
            if (g != null && touch.phase == TouchPhase.Moved)
            {
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.gameObject.name == "Pause" || t.gameObject.name == "LevelComplete" || t.gameObject.name == "Camera" || t.gameObject.name == "Question" || t.gameObject.name == "Coins" || t.gameObject.name == "Hint" || t.gameObject.name == "ref" || t.gameObject.name == "loading")
                    {
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    }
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

            // A finger held still still goes through ObjMove, so JoiningFlag keeps being evaluated
            // while the piece rests under it.
            if (g != null && touch.phase == TouchPhase.Stationary)
            {
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.gameObject.name == "Pause" || t.gameObject.name == "LevelComplete" || t.gameObject.name == "Camera" || t.gameObject.name == "Question" || t.gameObject.name == "Coins" || t.gameObject.name == "Hint" || t.gameObject.name == "ref" || t.gameObject.name == "loading")
                    {
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    }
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

            // Release snaps or rolls back the dragged parent in ObjEnded.
            if (g != null && touch.phase == TouchPhase.Ended)
            {
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.gameObject.name == "Pause" || t.gameObject.name == "LevelComplete" || t.gameObject.name == "Camera" || t.gameObject.name == "Question" || t.gameObject.name == "Coins" || t.gameObject.name == "Hint" || t.gameObject.name == "ref" || t.gameObject.name == "loading")
                    {
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    }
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

                // Schedules Join for six frames later for every touch that hit something,
                // including the board and the excluded names.
                w = true;
            }
        }
    }



    /// <summary>
    /// Records the start state of a drag. For example, a piece at world (2, 3) touched at a point
    /// mapping to (1.5, 3.2) gives offset (0.5, -0.2), so the piece keeps that gap from the finger
    /// while moving.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // Reads touch 0 directly, so this relies on Update calling it only when there is exactly
        // one touch.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }



    void ObjMove(Transform t1)
    {
        // Converts the current touch at the Began depth and adds offset to get the target
        // position.
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The board is clamped to a range that depends on this object's camera zoom; a smaller
        // orthographicSize allows more panning. For example, at size 12.5 the 12–13 band clamps x
        // and y to [-3, 3], so a target of (5, -1) becomes (3, -1). A size above 15 or below 8
        // matches no band, and the board does not move.
        if (t1.name == "GameObject")
        {
            // Because -0f equals 0f, this band pins the board at x = 0, y = 0. A size of exactly
            // 14.4 fails this band and falls into the next one.
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f)
            {
                if (curPosition.x > 0f)
                {
                    curPosition.x = 0f;
                }
                if (curPosition.x < -0f)
                {
                    curPosition.x = -0f;
                }
                if (curPosition.y > 0f)
                {
                    curPosition.y = 0f;
                }
                if (curPosition.y < -0f)
                {
                    curPosition.y = -0f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4)
            {
                if (curPosition.x > 1f)
                {
                    curPosition.x = 1f;
                }
                if (curPosition.x < -1f)
                {
                    curPosition.x = -1f;
                }
                if (curPosition.y > 1f)
                {
                    curPosition.y = 1f;
                }
                if (curPosition.y < -1f)
                {
                    curPosition.y = -1f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (curPosition.x > 2f)
                {
                    curPosition.x = 2f;
                }
                if (curPosition.x < -2f)
                {
                    curPosition.x = -2f;
                }
                if (curPosition.y > 2f)
                {
                    curPosition.y = 2f;
                }
                if (curPosition.y < -2f)
                {
                    curPosition.y = -2f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (curPosition.x > 3f)
                {
                    curPosition.x = 3f;
                }
                if (curPosition.x < -3f)
                {
                    curPosition.x = -3f;
                }
                if (curPosition.y > 3f)
                {
                    curPosition.y = 3f;
                }
                if (curPosition.y < -3f)
                {
                    curPosition.y = -3f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {
                if (curPosition.x > 3f)
                {
                    curPosition.x = 3f;
                }
                if (curPosition.x < -3f)
                {
                    curPosition.x = -3f;
                }
                if (curPosition.y > 4f)
                {
                    curPosition.y = 4f;
                }
                if (curPosition.y < -4f)
                {
                    curPosition.y = -4f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (curPosition.x > 4f)
                {
                    curPosition.x = 4f;
                }
                if (curPosition.x < -4f)
                {
                    curPosition.x = -4f;
                }
                if (curPosition.y > 5f)
                {
                    curPosition.y = 5f;
                }
                if (curPosition.y < -5f)
                {
                    curPosition.y = -5f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (curPosition.x > 4f)
                {
                    curPosition.x = 4f;
                }
                if (curPosition.x < -4f)
                {
                    curPosition.x = -4f;
                }
                if (curPosition.y > 6f)
                {
                    curPosition.y = 6f;
                }
                if (curPosition.y < -6f)
                {
                    curPosition.y = -6f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (curPosition.x > 5f)
                {
                    curPosition.x = 5f;
                }
                if (curPosition.x < -5f)
                {
                    curPosition.x = -5f;
                }
                if (curPosition.y > 7f)
                {
                    curPosition.y = 7f;
                }
                if (curPosition.y < -7f)
                {
                    curPosition.y = -7f;
                }
                t1.position = curPosition;
            }
        }
        else
        {
            // Pieces follow the finger without clamping.
            t1.position = curPosition;
            // Positions are recorded only while NewRay.flag is false, so j stays on the last
            // position before the flag was raised. That position is what ObjEnded rolls back from.
            if (!NewRay.flag)
            {
                if (i == -1)
                {
                    i = i + 1;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }

                else
                {
                    if (t1.position != TempPos)
                    {
                        i = i + 1;
                        TempPos = t1.position;
                        pos[i] = TempPos;
                    }
                }
                j = i;
            }
            // Updates the joint flags on every move, so Join sees the latest alignment.
            JoiningFlag();
        }
    }



    /// <summary>
    /// Finalises a release. The board and pieces with no flag are snapped to whole-number x and y,
    /// for example (2.4, -1.6) becomes (2, -2). A piece released while NewRay.flag is set is rolled
    /// back through pos instead.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        float q1 = Mathf.Round(t1.position.x);
        float Border1 = Mathf.Round(t1.position.y);

        if (t1.name == "GameObject")
        { 
            t1.position = new Vector3(q1, Border1, t1.position.z);
        }
        
        if (t1.name != "GameObject")
        {
            // The position set in this first block is overwritten by the block starting at the
            // next NewRay.flag test, which also moves the piece to z = -1.
            if(NewRay.flag)
            {
                
                if (j == -1) // for tap
                {
                    // A tap with the flag set returns the piece to TempPos, the position captured
                    // in ObjBegan.
                    t1.position = TempPos;
                }
                else
                {

                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);
                }
            }
            else
            { 
                // Without the flag, the piece is snapped to the grid at z = -2, then moved to z =
                // -1 in the else branch below.
                t1.position = new Vector3(q1, Border1, -2f);
            }
            if (NewRay.flag)
            {
                // NewRay.flag is not changed within this method, so the inner test below repeats
                // the outer one. For example, with j = 1, j becomes 0 and the piece goes to
                // pos[0]; then j becomes -1 and the piece goes to scanPos.
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }
                else
                {
                    // Going back one recorded step, then one more if any are left, moves the piece
                    // away from the spot that set NewRay.flag. When j reaches -1 the piece
                    // goes back to where the drag began.
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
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
                // The y value comes from the field t, which Update passes in as t1, so both give
                // the same y. Only z changes, to -1.
                t1.position = new Vector3(t1.position.x, t.position.y,-1f);
                NewRay.doray = false;
            }
        }
    }



    /// <summary>
    /// Joins every group whose joint flags are all true, then runs the level-completion block once
    /// after the last group joins.
    /// </summary>
    void Join()
    {
        // Join holds the parent of the last group joined in this call, and the plane if none
        // joined. At completion, everything under it is moved beneath mid.
        Transform Join = plane;

        // Recomputes the joint flags from the current ForJoin82 state before the groups are
        // tested.
        JoiningFlag();

        JoiningFlag();

        //flag for Sha 1
        if (pas && FsR && Fa2R)
        {
            //play effect
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            //----
            Join = ForJoin82.MsR.parent;

            Transform[] child6 = ForJoin82.HsR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.HsR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            child6 = ForJoin82.Ha2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.Ha2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pas = false;
        }

        //flag for gal 2
        if (gal && FaR && FeR)
        {
            //play effect
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            //----
            Join = ForJoin82.MaR.parent;

            Transform[] child6 = ForJoin82.HaR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.HaR.transform.name)
                {

                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            child6 = ForJoin82.HeR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.HeR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            gal = false;
        }

        //flag for boy 3
        if (boy && FyR)
        {
            //play effect
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            //----
            Join = ForJoin82.MyR.parent;

            Transform[] child6 = ForJoin82.HyR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.HyR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            boy = false;
        }

        //flag for newt 4
        if (newt && FwR)
        {
            //play effect
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            //----
            Join = ForJoin82.MwR.parent;

            Transform[] child6 = ForJoin82.HwR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.HwR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            newt = false;
        }
        // Same pattern as the groups above, except that descendants of Hb1D are shown by the tag
        // "RunU", not "Run".
        if (gil && Fl2D && Fb1D)
        {
            //play effect
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            //----
            Join = ForJoin82.Ml2D.parent;

            Transform[] child6 = ForJoin82.Hl2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.Hl2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
                
            }
            child6 = ForJoin82.Hb1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.Hb1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "RunU")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            gil = false;
        }
        if (fib && FbD && Fa3D)
        {
            //play effect
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            Join = ForJoin82.MbD.parent;

            Transform[] child6 = ForJoin82.HbD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.HbD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            child6 = ForJoin82.Ha3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in child6)
            {
                if (child.name != ForJoin82.Ha3D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = Join;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            fib = false;
        }
        // Runs only once, when the last group has joined, because music is set false inside.
        if (!pas && !gal && !boy && !newt && !gil && !fib && music)
        {
            // Disables pinch zoom, the back and hint controls and BackClick, so the finished board
            // can no longer be changed.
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


            p.enabled = true;
            p.renderer.enabled = true;
            p1.enabled = true;
            p1.renderer.enabled = true;
            p2.enabled = true;
            p2.renderer.enabled = true;
            p3.enabled = true;
            p3.renderer.enabled = true;

            // Reparents every transform under Join to mid, skipping any whose name matches mid's.
            // Then mid and the plane are centred and the zoom is set to 12, which falls in
            // ObjMove's 12–13 band.
            Transform[] cam1 = Join.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child2 in cam1)
            {
                if (child2.name != mid.name)
                {
                    child2.DetachChildren();
                    child2.parent = mid;
                }
            }
            mid.position = new Vector3(0f, 0f, mid.position.z);
            camera.orthographicSize = 12f;


            plane.position = new Vector3(0f, 0f, plane.position.z);

            light.SetBool("on", true);
            // over starts Update's 180-frame timer that leads to the LevelComplete animation.
            over = true;

            levelno = Application.loadedLevel + 1;
            // This uses the same first-completion test as the coin grant in Update. It only raises
            // soldavik_demo.dowork here; the coins are added later, when soldavik_demo.incr_coin turns true.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
                
               
            }
            // The event name uses lno, the level index read in Start.
            FlurryManager.logEvent("Level " + lno);

            // The totals are read now and captured by the continuation, so the record gets these
            // values and not later ones.
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            Action<Task<ParseObject>> continuation = (Task<ParseObject> t) =>
                {

                    ParseObject obj = t.Result;

                    obj["total_coin_count"] = totalCoins;
                    obj["total_hint_used_count"] = totalHints;
                    obj.SaveAsync();

                };


 
            // Do the query
            ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);


      
            // The continuation reads t.Result and saves the record; it runs after the query
            // finishes, not on this frame, and writes the coin and hint totals read from
            // PlayerPrefs above.
            query.FirstAsync().ContinueWith(continuation);


        }
    }



    /// <summary>
    /// For each group not yet joined, sets a joint flag true only if three tests pass: the
    /// ForJoin82 distance is below 0.6, the recorded collider has the expected name, and that
    /// collider's coordinate exactly equals the marker's. gil and fib compare x; the other groups
    /// compare y. The exact float comparison usually matches only after ObjEnded rounds positions.
    /// For example, DsR 0.4, collider "c" and y 3 on both sides set FsR true, while y 2.6 against 3
    /// sets it false. Flags of groups already joined keep their last value.
    /// </summary>
    void JoiningFlag()
    {
        if (gil)
        {
            if (ForJoin82.Dl2D < 0.6 && ForJoin82.Hl2D.collider.name == "b1")
            {
                if (ForJoin82.Hl2D.collider.transform.position.x == ForJoin82.Ml2D.position.x)
                {
                    Fl2D = true;
                }
                else
                {
                    Fl2D = false;
                }
            }
            else
            {
                Fl2D = false;
            }
            if (ForJoin82.Db1D < 0.6 && ForJoin82.Hb1D.collider.name == "e2")
            {
                if (ForJoin82.Hb1D.collider.transform.position.x == ForJoin82.Mb1D.position.x)
                {
                    Fb1D = true;
                }
                else Fb1D = false;
            }
            else Fb1D = false;
        }
        if (fib)
        {

            if (ForJoin82.DbD < 0.6 && ForJoin82.HbD.collider.name == "o1")
            {
                if (ForJoin82.HbD.collider.transform.position.x == ForJoin82.MbD.position.x)
                {
                    FbD = true;
                }
                else FbD = false;
            }
            else FbD = false;
            if (ForJoin82.Da3D < 0.6 && ForJoin82.Ha3D.collider.name == "c1")
            {
                if (ForJoin82.Ha3D.collider.transform.position.x == ForJoin82.Ma3D.position.x)
                {
                    Fa3D = true;
                }
                else Fa3D = false;
            }
            else Fa3D = false;
        }

        //for Sha alphabets
        if (pas)
        {
            if (ForJoin82.DsR < 0.6 && ForJoin82.HsR.collider.name == "c")
            {
                if (ForJoin82.HsR.collider.transform.position.y == ForJoin82.MsR.position.y)
                {
                    FsR = true;
                }
                else FsR = false;
            }
            else FsR = false;
            if (ForJoin82.Da2R < 0.6 && ForJoin82.Ha2R.collider.name == "l2")
            {
                if (ForJoin82.Ha2R.collider.transform.position.y == ForJoin82.Ma2R.position.y)
                {
                    Fa2R = true;
                }
                else Fa2R = false;
            }
            else Fa2R = false;
        }

        //for gal alphabets
        if (gal)
        {
            if (ForJoin82.DaR < 0.6 && ForJoin82.HaR.collider.name == "l")
            {
                if (ForJoin82.HaR.collider.transform.position.y == ForJoin82.MaR.position.y)
                {
                    FaR = true;
                }
                else FaR = false;
            }
            else FaR = false;
            if (ForJoin82.DeR < 0.6 && ForJoin82.HeR.collider.name == "l1")
            {
                if (ForJoin82.HeR.collider.transform.position.y == ForJoin82.MeR.position.y)
                {
                    FeR = true;
                }
                else FeR = false;
            }
            else FeR = false;
        }

        //for boy alphabets
        if (boy)
        {
            if (ForJoin82.DyR < 0.6 && ForJoin82.HyR.collider.name == "l3")
            {
                if (ForJoin82.HyR.collider.transform.position.y == ForJoin82.MyR.position.y)
                {
                    FyR = true;
                }
                else FyR = false;
            }
            else FyR = false;
        }

        //for newt alphabets
        if (newt)
        {
            if (ForJoin82.DwR < 0.6 && ForJoin82.HwR.collider.name == "t")
            {
                if (ForJoin82.HwR.collider.transform.position.y == ForJoin82.MwR.position.y)
                {
                    FwR = true;
                }
                else FwR = false;
            }
            else FwR = false;
        }
    }
}

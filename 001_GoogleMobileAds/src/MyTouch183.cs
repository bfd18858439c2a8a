/*
 * Runs the drag-and-join puzzle for one scene. Each frame, Update reads a single touch and
 * raycasts on touch begin, then passes the parent of the hit object through ObjBegan, ObjMove and
 * ObjEnded. Those methods drag the object, clamp the board transform named GameObject to
 * zoom-dependent bounds, and snap released objects to whole units. Eight public static group flags
 * start true. JoiningFlag turns ForJoin183 values into per-piece match flags, and Join runs a few
 * frames after a touch ends, reparents each group whose pieces all match, and clears that group's
 * flag. Once all eight are false, Join shows the success effects, logs the level to Flurry, writes
 * coin and hint totals to Parse, and starts the frame timer that raises the level-complete
 * animator.
 */
using UnityEngine;
using Parse;

public class MyTouch183 : MonoBehaviour
{
    /// <summary>
    /// Group flags. Each stays true until Join merges that group, and Join treats the level as
    /// solved once all eight are false. They are static, so they keep their values across scene
    /// loads until Start sets them back to true.
    /// </summary>
    public static bool bon = false, eli = false, col = false, gan = false, hitl = false, ter = false, vic = false, kin = false;
    /// <summary>
    /// Per-piece match flags, written by JoiningFlag and read by Join. Each is true only while its
    /// ForJoin183 value is under 0.6, the collider has the expected name, and positions agree on
    /// one axis: x for the D-suffixed flags, y for the R-suffixed ones.
    /// </summary>
    bool Fn1R = false, FaR = false, Fa1R = false, FrR = false, FiR = false, Fe2R = false, FzR = false, Fe3R = false, FlD = false, Fb1D = false, FaD = false, FdD = false, FtD = false, Fr1D = false, Fc1D = false, Fr2D = false;
    /// <summary>
    /// Index into pos of the newest recorded drag position. ObjEnded steps it back when NewRay.flag
    /// is set, and -1 means there is no history.
    /// </summary>
    int j;
    /// <summary>
    /// Guards the completion block in Join so that it runs only once after each Start.
    /// </summary>
    bool music;
    bool isdown = false;

    /// <summary>
    /// Position of the dragged transform at touch begin. ObjEnded returns the piece here when
    /// stepping back through pos runs past index 0.
    /// </summary>
    Vector3 scanPos;
    /// <summary>
    /// World-space gap between the object and the finger at touch begin. ObjMove adds it so the
    /// object keeps its grip point instead of jumping under the finger.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Screen-space position of the object at touch begin. Its z is reused as the depth for every
    /// ScreenToWorldPoint call during the drag.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Last recorded position. ObjMove appends to pos only when the transform has moved away from
    /// it, and ObjEnded falls back to it when there is no history.
    /// </summary>
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    /// <summary>
    /// Parent of the collider hit at touch begin. The Moved, Stationary and Ended phases of the
    /// same gesture keep using it.
    /// </summary>
    Transform t;
    /// <summary>
    /// False from the moment two or more fingers are down, and true again only when every finger
    /// has lifted. This keeps a pinch from turning into a drag when one of its fingers lifts.
    /// </summary>
    bool mov = true;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    /// <summary>
    /// Object hit at touch begin. A missed ray leaves it null, and a null value makes the later
    /// phases do nothing.
    /// </summary>
    GameObject g;
    float dist;
    /// <summary>
    /// over starts the completion frame timer. work becomes false when the level-complete animator
    /// is raised, and that stops all drag handling.
    /// </summary>
    public static bool over = false, work = true;
    /// <summary>
    /// Counts frames while over is set. Past 180 frames, Update raises the level-complete animator.
    /// </summary>
    int timer = 0;
    /// <summary>
    /// i is the last written index in pos, with -1 meaning empty. w1 caps the connect sound: it
    /// plays while count is below 8, so only for the first seven merges.
    /// </summary>
    int i = -1, w1 = 8;
    /// <summary>
    /// Drag history for the current gesture. ObjMove appends each new position here.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    Animator light;
    public Transform mid;
    public static int levelno;
    /// <summary>
    /// count is the number of groups merged since Start. wait counts frames after a touch ends.
    /// </summary>
    int count = 0, wait;
    /// <summary>
    /// Set when a touch ends. Update then counts wait frames and calls Join.
    /// </summary>
    bool w;
    public AudioClip connect, success;
    /// <summary>
    /// Objects that Join hides on completion.
    /// </summary>
    GameObject back, hcoin, bulb, rajmudra;
    /// <summary>
    /// Scene index, used to name the Flurry event.
    /// </summary>
    int lno;
    int coin;

    // Use this for initialization
    void Start()
    {
        // The scene is expected to contain an object for each of these names, because the results
        // are used without checks.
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

        // Static fields outlive the previous load of this scene, so every group flag is re-armed
        // here.
        kin = vic = ter = hitl = gan = col = eli = bon = true;
        Fn1R = FaR = Fa1R = FrR = FiR = Fe2R = FzR = Fe3R = FlD = Fb1D = FaD = FdD = FtD = Fr1D = Fc1D = Fr2D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // The four end particle emitters stay hidden until Join switches them on at completion.
        p.enabled = false; p.renderer.enabled = false;
        p1.enabled = false; p1.renderer.enabled = false;
        p2.enabled = false; p2.renderer.enabled = false;
        p3.enabled = false; p3.renderer.enabled = false;
        count = 0;
        mov = true;
        // Join turns this animator flag on once the level is solved.
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Pays 5 coins only the first time this scene is completed, because LevelCount stores the
        // next scene index once a scene is done. Example: in scene 4 with LevelCount 4, the player
        // gains 5 coins and 5 is stored; a replay sees 5 > 4 and pays nothing. incr_coin is
        // cleared either way, so each raise pays at most once.
        if (soldavik_demo.incr_coin)
        {
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin += 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }
        // Join is deferred: w is set at the end of a touch, wait counts up once per frame, and
        // Join runs on the sixth frame after the touch ended.
        if (w)
        {
            wait++;
        }
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // Once over is set, 180 frames pass before the level-complete animator is raised. Clearing
        // over freezes timer at 181, so this block repeats every later frame. Clearing work blocks
        // all further touch handling.
        if (over)
        {
            timer++;
        }
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        // This local holds the touch count and hides the count field for the rest of Update.
        int count = Input.touchCount;
        if (count == 0)
        {
            mov = true;
        }
        if (count >= 2)
        {
            mov = false;
        }
        // Touches are handled only while at least one group is unmerged, dragging is allowed, and
        // exactly one finger is down.
        if (bon || eli || col || gan || hitl || ter || kin || vic)
        {
            if (mov && work && count == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;
                    // g is cleared on each new touch so that a missed ray disables the Moved,
                    // Stationary and Ended phases of that gesture.
                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Hits on Plane or on any listed name skip piece handling. A piece is
                        // always dragged through the parent of the collider that was hit.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {    
                            t = g.transform.parent;
                            // A new gesture empties the drag history, and j = -1 tells ObjEnded
                            // there is nothing to step back to.
                            i = j = -1;
                            print(t.name);
                            // Parents with these names are left where they are. Any other parent
                            // is raised to z = -2 and becomes the dragged piece.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                // The piece sits at z = -2 while held, and ObjEnded returns it to
                                // -1 on release.
                                t.position = new Vector3(t.position.x, t.position.y, -2f);
                                ObjBegan(t);
                            }
                        }
                        // A hit on Plane drags its parent. ObjMove clamps that parent only if it
                        // is named GameObject.
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }
                // Moved and Stationary both call ObjMove, so the match flags are refreshed even
                // while the finger holds still. The name filters repeat the begin phase because g
                // and t still refer to the object hit then.
                if (g != null && touch.phase == TouchPhase.Moved)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
                if (g != null && touch.phase == TouchPhase.Stationary)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
                // On release the object is snapped. w is set for every ended touch whose begin ray
                // hit something, even an excluded name, which schedules Join.
                if (g != null && touch.phase == TouchPhase.Ended)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
                    // Join is not called here; Update runs it a few frames later through w and
                    // wait.
                    w = true;
                }
            }
        }
    }//update

    /// <summary>
    /// Records the starting state of a drag. Example: with the object at x = 3 and the finger
    /// mapped to x = 2.5, offset.x is 0.5, so moving the finger to 4.5 later puts the object at 5.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }//began

    void ObjMove(Transform t1)
    {
        // Uses the depth saved in ObjBegan, so the object moves in a plane parallel to the screen
        // at its starting distance.
        Vector3 rayPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPos = Camera.main.ScreenToWorldPoint(rayPos) + offset;
        // The board is clamped to a range that widens as the zoom tightens, using this object's
        // own Camera, not Camera.main. The bands do not overlap, so at most one applies. Example:
        // size 12.5 limits x and y to ±3, and size 8.5 allows x ±5 and y ±7. Sizes outside 8 to 15
        // match no band, so the board stays where it is.
        if (t1.name == "GameObject")
        {
            // From just above 14.4 up to 15, the board is pinned to the origin in x and y.
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
            {
                if (curPos.x > 0)
                {
                    curPos.x = 0f;
                }
                if (curPos.x < -0)
                {
                    curPos.x = -0f;
                }
                if (curPos.y > 0)
                {
                    curPos.y = 0f;
                }
                if (curPos.y < -0)
                {
                    curPos.y = -0f;
                }
                t1.position = curPos;
            }
            // This band includes both 14 and 14.4, and the board may move ±1 in each axis.
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {
                if (curPos.x > 1f)
                {
                    curPos.x = 1f;
                }
                if (curPos.x < -1f)
                {
                    curPos.x = -1f;
                }
                if (curPos.y > 1f)
                {
                    curPos.y = 1f;
                }
                if (curPos.y < -1f)
                {
                    curPos.y = -1f;
                }
                t1.position = curPos;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (curPos.x > 2f)
                {
                    curPos.x = 2f;
                }
                if (curPos.x < -2f)
                {
                    curPos.x = -2f;
                }
                if (curPos.y > 2f)
                {
                    curPos.y = 2f;
                }
                if (curPos.y < -2f)
                {
                    curPos.y = -2f;
                }
                t1.position = curPos;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (curPos.x > 3f)
                {
                    curPos.x = 3f;
                }
                if (curPos.x < -3f)
                {
                    curPos.x = -3f;
                }
                if (curPos.y > 3f)
                {
                    curPos.y = 3f;
                }
                if (curPos.y < -3f)
                {
                    curPos.y = -3f;
                }
                t1.position = curPos;
            }
            // From 11 up to 12, y is allowed a wider range than x, and each band below keeps that
            // pattern.
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {
                if (curPos.x > 3f)
                {
                    curPos.x = 3f;
                }
                if (curPos.x < -3f)
                {
                    curPos.x = -3f;
                }
                if (curPos.y > 4f)
                {
                    curPos.y = 4f;
                }
                if (curPos.y < -4f)
                {
                    curPos.y = -4f;
                }
                t1.position = curPos;
            }
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (curPos.x > 4f)
                {
                    curPos.x = 4f;
                }
                if (curPos.x < -4f)
                {
                    curPos.x = -4f;
                }
                if (curPos.y > 5f)
                {
                    curPos.y = 5f;
                }
                if (curPos.y < -5f)
                {
                    curPos.y = -5f;
                }
                t1.position = curPos;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (curPos.x > 4f)
                {
                    curPos.x = 4f;
                }
                if (curPos.x < -4f)
                {
                    curPos.x = -4f;
                }
                if (curPos.y > 6f)
                {
                    curPos.y = 6f;
                }
                if (curPos.y < -6f)
                {
                    curPos.y = -6f;
                }
                t1.position = curPos;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (curPos.x > 5f)
                {
                    curPos.x = 5f;
                }
                if (curPos.x < -5f)
                {
                    curPos.x = -5f;
                }
                if (curPos.y > 7f)
                {
                    curPos.y = 7f;
                }
                if (curPos.y < -7f)
                {
                    curPos.y = -7f;
                }
                t1.position = curPos;
            }
        }
        else
        {
            // Any other piece follows the finger without bounds.
            t1.position = curPos;
            // While NewRay.flag is false, each new distinct position is appended to pos for
            // ObjEnded to step back through. Frames where the piece has not moved add nothing. j
            // is kept at the newest entry.
            if (!NewRay.flag)
            {
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else
                {
                    if (t1.position != TempPos)
                    {
                        i++;
                        TempPos = t1.position;
                        pos[i] = TempPos;
                    }
                }
                j = i;
            }
            // Piece match flags are recomputed on every frame that a piece moves.
            JoiningFlag();
        }
    }//move

    void ObjEnded(Transform t1)
    {
        // Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
        float fx1 = Mathf.Round(t1.position.x);
        float fy1 = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            // The board keeps its depth and is snapped only in x and y.
            t1.position = new Vector3(fx1, fy1, t1.position.z);
        }
        if (t1.name != "GameObject")
        {

            // With NewRay.flag set, the piece is not left where it was dropped. With no history it
            // goes back to TempPos; otherwise it goes to the rounded newest recorded position.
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
                // Without NewRay.flag, the piece snaps to the nearest whole x and y, still at drag
                // depth.
                t1.position = new Vector3(fx1, fy1, -2f);
            }
            // Still under NewRay.flag, j steps back up to two more entries, and running past index
            // 0 returns the piece to scanPos. Example: with pos[0..3] recorded (j = 3), the piece
            // ends at rounded pos[1]. With j = 1 or j = 0 it ends at scanPos. Every path ends at z
            // = -1.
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
                // The snapped x and y are kept, and only z returns to the resting -1. Every
                // release path of a piece clears NewRay.doray.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }

        }
    }//end

    /// <summary>
    /// Merges every remaining group whose piece flags all match. Clearing the group flag afterwards
    /// keeps each group from merging twice.
    /// </summary>
    void Join()
    {
        // newParent starts as the board and is replaced by the parent of each group merged in this
        // call. The completion block reparents from the last one set.
        Transform newParent = plane;
        JoiningFlag();
        JoiningFlag();

        // A merge requires the group flag plus every piece flag of that group. Each merge raises
        // count, and the connect sound plays only while count is below w1.
        if (bon && Fn1R && FaR && Fa1R && FrR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            // The descendants of each H-prefixed piece, except the piece itself, move under the
            // parent of Mn1R. DetachChildren unparents grandchildren first, and they are
            // reparented in the same loop because GetComponentsInChildren captured the whole
            // subtree beforehand. Children tagged Run become visible.
            newParent = ForJoin183.Mn1R.parent;
            Transform[] joined = ForJoin183.Hn1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.Hn1R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.HaR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HaR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.Ha1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.Ha1R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.HrR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HrR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            bon = false;
        }
        // Same merge pattern for this group's three pieces, under the parent of Me2R.
        if (eli && Fe2R && FzR && Fe3R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.Me2R.parent;
            Transform[] joined = ForJoin183.He2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.He2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.HzR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HzR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.He3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.He3R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            eli = false;
        }
        // A one-piece group, merged under the parent of MiR.
        if (kin && FiR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.MiR.parent;
            Transform[] joined = ForJoin183.HiR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HiR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            kin = false;
        }
        // Both pieces go under the parent of MlD.
        if (col && FlD && Fb1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.MlD.parent;
            Transform[] joined = ForJoin183.HlD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HlD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.Hb1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.Hb1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            col = false;
        }
        // Both pieces go under the parent of MaD.
        if (gan && FaD && FdD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.MaD.parent;
            Transform[] joined = ForJoin183.HaD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HaD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.HdD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HdD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            gan = false;
        }
        if (hitl && FtD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.MtD.parent;
            Transform[] joined = ForJoin183.HtD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.HtD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    // This group reveals children tagged RunD instead of Run.
                    if (child.tag == "RunD")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            hitl = false;
        }
        // A one-piece group, merged under the parent of Mr1D.
        if (ter && Fr1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.Mr1D.parent;
            Transform[] joined = ForJoin183.Hr1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.Hr1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            ter = false;
        }
        // Both pieces go under the parent of Mc1D.
        if (vic && Fc1D && Fr2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newParent = ForJoin183.Mc1D.parent;
            Transform[] joined = ForJoin183.Hc1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.Hc1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            joined = ForJoin183.Hr2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != ForJoin183.Hr2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = newParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            vic = false;
        }
        // Completion requires all eight group flags to be false. Clearing music right after keeps
        // this block from running again on later Join calls.
        if (bon == false && eli == false && col == false && gan == false && hitl == false && ter == false && vic == false && kin == false && music)
        {
            // Pinch zoom and BackClick stop. The objects found as previous, hrajmudra and bulb
            // lose both renderer and collider, while hcoin loses only its renderer.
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
            // Everything under the last merged parent, except any object named like mid, moves
            // under mid. Then mid and the board are centered at the origin and the zoom is set to
            // 12, inside the 12 to 13 clamp band.
            Transform[] joined = newParent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in joined)
            {
                if (child.name != mid.name)
                {
                    child.DetachChildren();
                    child.parent = mid;
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12f;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Starts the 180-frame countdown in Update that raises the level-complete animator.
            over = true;
            levelno = Application.loadedLevel + 1;
            // Uses the same first-completion test as the coin payout. soldavik_demo.dowork is set only
            // when this scene's completion has not been recorded yet.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            // The event name is the text Level followed by the scene index, for example Level 7.
            FlurryManager.logEvent("Level " + lno);
            // Finds the Parse row whose user_name matches the logged-in user. Both totals are read
            // from PlayerPrefs here on the calling thread and captured by the continuation, which
            // writes them to that row and saves it asynchronously.
            ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(task =>
            {
                ParseObject userData = task.Result;
                userData["total_coin_count"] = totalCoins;
                userData["total_hint_used_count"] = totalHints;
                userData.SaveAsync();
            });
        }
    }//JoinEnded

    /// <summary>
    /// Recomputes match flags only for groups that are still unmerged, so merged groups keep their
    /// last values. A piece matches when its D value is under 0.6, its H collider has the expected
    /// name, and the compared coordinates are exactly equal. Example: DlD = 0.4, collider u, both x
    /// = 3 gives FlD true; x = 3 against 3.0001 gives false.
    /// </summary>
    void JoiningFlag()
    {
        if (col)
        {
            if (ForJoin183.DlD < 0.6 && ForJoin183.HlD.collider.name == "u")
            {
                if (ForJoin183.HlD.collider.transform.position.x == ForJoin183.MlD.position.x)
                {
                    FlD = true;
                }
                else
                {
                    FlD = false;
                }
            }
            else
            {
                FlD = false;
            }
            if (ForJoin183.Db1D < 0.6 && ForJoin183.Hb1D.collider.name == "u1")
            {
                if (ForJoin183.Hb1D.collider.transform.position.x == ForJoin183.Mb1D.position.x)
                {
                    Fb1D = true;
                }
                else
                {
                    Fb1D = false;
                }
            }
            else
            {
                Fb1D = false;
            }
        }
        // Both pieces of this group compare x, with colliders n2 and h1.
        if (gan)
        {
            if (ForJoin183.DaD < 0.6 && ForJoin183.HaD.collider.name == "n2")
            {
                if (ForJoin183.HaD.collider.transform.position.x == ForJoin183.MaD.position.x)
                {
                    FaD = true;
                }
                else
                {
                    FaD = false;
                }
            }
            else
            {
                FaD = false;
            }
            if (ForJoin183.DdD < 0.6 && ForJoin183.HdD.collider.name == "h1")
            {
                if (ForJoin183.HdD.collider.transform.position.x == ForJoin183.MdD.position.x)
                {
                    FdD = true;
                }
                else
                {
                    FdD = false;
                }
            }
            else
            {
                FdD = false;
            }
        }
        // A single x check with collider l1.
        if (hitl)
        {
            if (ForJoin183.DtD < 0.6 && ForJoin183.HtD.collider.name == "l1")
            {
                if (ForJoin183.HtD.collider.transform.position.x == ForJoin183.MtD.position.x)
                {
                    FtD = true;
                }
                else
                {
                    FtD = false;
                }
            }
            else
            {
                FtD = false;
            }
        }
        // A single x check with collider e2.
        if (ter)
        {
            if (ForJoin183.Dr1D < 0.6 && ForJoin183.Hr1D.collider.name == "e2")
            {
                if (ForJoin183.Hr1D.collider.transform.position.x == ForJoin183.Mr1D.position.x)
                {
                    Fr1D = true;
                }
                else
                {
                    Fr1D = false;
                }
            }
            else
            {
                Fr1D = false;
            }
        }
        // Two x checks, with colliders t3 and i3.
        if (vic)
        {
            if (ForJoin183.Dc1D < 0.6 && ForJoin183.Hc1D.collider.name == "t3")
            {
                if (ForJoin183.Hc1D.collider.transform.position.x == ForJoin183.Mc1D.position.x)
                {
                    Fc1D = true;
                }
                else
                {
                    Fc1D = false;
                }
            }
            else
            {
                Fc1D = false;
            }
            if (ForJoin183.Dr2D < 0.6 && ForJoin183.Hr2D.collider.name == "i3")
            {
                if (ForJoin183.Hr2D.collider.transform.position.x == ForJoin183.Mr2D.position.x)
                {
                    Fr2D = true;
                }
                else
                {
                    Fr2D = false;
                }
            }
            else
            {
                Fr2D = false;
            }
        }
        // This group's four pieces compare y rather than x, with colliders a, p, r and t1.
        if (bon)
        {
            if (ForJoin183.Dn1R < 0.6 && ForJoin183.Hn1R.collider.name == "a")
            {
                if (ForJoin183.Hn1R.collider.transform.position.y == ForJoin183.Mn1R.position.y)
                {
                    Fn1R = true;
                }
                else
                {
                    Fn1R = false;
                }
            }
            else
            {
                Fn1R = false;
            }
            if (ForJoin183.DaR < 0.6 && ForJoin183.HaR.collider.name == "p")
            {
                if (ForJoin183.HaR.collider.transform.position.y == ForJoin183.MaR.position.y)
                {
                    FaR = true;
                }
                else
                {
                    FaR = false;
                }
            }
            else
            {
                FaR = false;
            }
            if (ForJoin183.Da1R < 0.6 && ForJoin183.Ha1R.collider.name == "r")
            {
                if (ForJoin183.Ha1R.collider.transform.position.y == ForJoin183.Ma1R.position.y)
                {
                    Fa1R = true;
                }
                else
                {
                    Fa1R = false;
                }
            }
            else
            {
                Fa1R = false;
            }
            if (ForJoin183.DrR < 0.6 && ForJoin183.HrR.collider.name == "t1")
            {
                if (ForJoin183.HrR.collider.transform.position.y == ForJoin183.MrR.position.y)
                {
                    FrR = true;
                }
                else
                {
                    FrR = false;
                }
            }
            else
            {
                FrR = false;
            }
        }
        // Three y checks, with colliders l2, a4 and t2.
        if (eli)
        {
            if (ForJoin183.De2R < 0.6 && ForJoin183.He2R.collider.name == "l2")
            {
                if (ForJoin183.He2R.collider.transform.position.y == ForJoin183.Me2R.position.y)
                {
                    Fe2R = true;
                }
                else
                {
                    Fe2R = false;
                }
            }
            else
            {
                Fe2R = false;
            }
            if (ForJoin183.DzR < 0.6 && ForJoin183.HzR.collider.name == "a4")
            {
                if (ForJoin183.HzR.collider.transform.position.y == ForJoin183.MzR.position.y)
                {
                    FzR = true;
                }
                else
                {
                    FzR = false;
                }
            }
            else
            {
                FzR = false;
            }
            if (ForJoin183.De3R < 0.6 && ForJoin183.He3R.collider.name == "t2")
            {
                if (ForJoin183.He3R.collider.transform.position.y == ForJoin183.Me3R.position.y)
                {
                    Fe3R = true;
                }
                else
                {
                    Fe3R = false;
                }
            }
            else
            {
                Fe3R = false;
            }
        }
        // A single y check with collider n.
        if (kin)
        {
            if (ForJoin183.DiR < 0.6 && ForJoin183.HiR.collider.name == "n")
            {
                if (ForJoin183.HiR.collider.transform.position.y == ForJoin183.MiR.position.y)
                {
                    FiR = true;
                }
                else
                {
                    FiR = false;
                }
            }
            else
            {
                FiR = false;
            }
        }
    }//joinflag
}

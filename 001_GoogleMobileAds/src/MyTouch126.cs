/*
 * Runs a single-finger drag puzzle: a touch picks up a piece or pans the board, pieces snap to
 * whole units on release, and aligned pieces are merged into eleven groups. Update sends each
 * touch phase to ObjBegan, ObjMove or ObjEnded through the shared fields t, g, offset and the pos
 * path, and ObjMove refreshes the match flags through JoiningFlag. Each release of a touch that
 * hit something sets w, and Join runs six frames later to reparent matched groups. When every
 * group flag is false, Join plays the win sequence, saves progress and sets over, and Update shows
 * the level-complete panel after 180 more frames.
 */
using UnityEngine;
using Parse;

public class MyTouch126 : MonoBehaviour
{

    /// <summary>
    /// Set by Update when a tracked touch ends. While it is true, Update counts frames in wait and
    /// calls Join once wait passes 5, then clears both.
    /// </summary>
    private bool w;//wait bin
    private int wait;
    /// <summary>
    /// Counts the groups joined so far. The connect clip plays only while count is below w1, so
    /// with w1 = 11 the first ten joins play it and the eleventh is left to the success clip.
    /// </summary>
    private int count;//for audio play bin
    /// <summary>
    /// The path of the dragged piece. ObjMove appends a position whenever the piece moves while
    /// NewRay.flag is false, and ObjEnded reads back from it. The index is reset to -1 on each new
    /// Began hit, so one drag has 5000 slots.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// i is the last written index of pos, and j copies it for ObjEnded. Both are -1 while nothing
    /// is recorded.
    /// </summary>
    private int i = -1, w1 = 11;//w1 = no of joining
    private GameObject back;
    private GameObject hcoin;
    private GameObject bulb;
    private GameObject rajmudra;
    /// <summary>
    /// Each group flag starts true in Start and is set false by Join once that group's pieces are
    /// joined. When all of them are false the level is solved and Update stops handling touches.
    /// </summary>
    public static bool cla, pep, adv, nou, adj, pro, con, art, pun, ten, ver; //for complete_flag
    /// <summary>
    /// Set true by the completion branch of Join. Update then counts frames in timer and shows the
    /// level-complete panel.
    /// </summary>
    public static bool over;
    /// <summary>
    /// Update handles touches only while this is true. The end of the completion countdown clears
    /// it.
    /// </summary>
    public static bool work;//for hint.cs class to deactivate whole game
    private int timer;
    private Animator light;
    public Transform mid;
    /// <summary>
    /// Holds the next scene index, Application.loadedLevel + 1. Both the coin award in Update and
    /// the completion branch of Join set it.
    /// </summary>
    public static int levelno; //for levelcompletepanel.cs script
    /// <summary>
    /// The scene index captured in Start. Join sends it as the level number in the analytics event.
    /// </summary>
    private int lno; //for level generate function for data    
    /// <summary>
    /// Per-piece match flags recomputed by JoiningFlag. A group joins in Join only when all of its
    /// flags are true. Flags ending in R are checked on y alignment and flags ending in D on x.
    /// </summary>
    private bool FaR, Fs5R, FeR, Fo2R, Ft2R, Fo5R, Fv1R, Fe4R, Fo4R, FdD, FpD, FnD, FtD, Fo2D, Fn3D, Fi1D, Fr1D, Fc5D, Fu4D, Ft4D, Fa2D, Fe4D, Fe5D;
    private int j;
    public AudioClip connect;
    public AudioClip success;
    /// <summary>
    /// A one-shot guard for the completion branch of Join, so the success sound, the effects and
    /// the save run once even though Join runs after every release.
    /// </summary>
    private bool music;
    private int coin;


    /// <summary>
    /// Looks up scene objects by name. Each named object must exist when the scene starts, or the
    /// matching GetComponent line throws before the reset below runs.
    /// </summary>
    void Start()
    {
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
        // Static fields keep their values across scene loads. Without this reset, a level solved
        // earlier would leave every group flag false, and Update would ignore all touches.
        cla = pep = adv = nou = adj = pro = con = art = pun = ten = ver = true;
        FaR = Fs5R = FeR = Fo2R = Ft2R = Fo5R = Fv1R = Fe4R = Fo4R = FdD = FpD = FnD = FtD = Fo2D = Fn3D = Fi1D = Fr1D = Fc5D = Fu4D = Ft4D = Fa2D = Fe4D = Fe5D = false;
        music = true;

        lno = Application.loadedLevel;
        print(lno);
        // The four end-of-level particle emitters stay hidden, both emitter and renderer, until
        // the completion branch of Join turns them on.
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
        // The light's "on" state is switched back on only when the level is solved.
        light.SetBool("on", false);
        over = false;
        timer = 0;
        // Reopens input, which the previous level's completion countdown may have closed through
        // this static.
        work = true;

    }

    void Update()
    {

        // Another script raises incr_coin. The reward is paid only for a level not beaten before.
        // For example, in scene 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4. A
        // later replay of scene 3 finds 4 > 3 and pays nothing. The flag is cleared either way.
        if (soldavik_demo.incr_coin == true)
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

        // The delay before Join is counted in frames, not seconds. The release sets w, wait
        // reaches 6 on the sixth Update after it, and Join runs in that same Update.
        if (w == true)
        {
            wait++;
        }
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }

        // Counts frames after the level is solved. At 181 the panel animator turns on, input
        // closes through work and onhit.isadd is set. timer is not reset, so these assignments run
        // again on every later frame.
        if (over == true)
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




        // Two or more fingers clear mov, and only lifting every finger sets it again. So a finger
        // left down after a pinch cannot start a drag.
        int tcount = Input.touchCount;

        if (tcount == 0)
        {
            mov = true;
        }
        if (tcount >= 2)
        {
            mov = false;
        }
        // Once every group flag is false the level is solved, and touches are ignored here.
        if (cla == false && pep == false && adv == false && nou == false && adj == false && pro == false && con == false && art == false && pun == false && ten == false && ver == false)
        {
        }
        else if (mov == true && work == true)
        {
            // Only the first finger is read. The phases below share g and t from the Began frame.
            if (tcount == 1)//walk but one at a time
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;


                    // g is cleared before the raycast. A Began touch that misses leaves g null,
                    // and the later phases of that touch do nothing.
                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Colliders named Plane, L, B, U, R, levels, next, replay or play are not
                        // treated as pieces. Plane is handled below, and a hit on any of the
                        // others starts no drag.
                        if ((hit.collider.gameObject.name != "Plane") && (hit.collider.gameObject.name != "L") && (hit.collider.gameObject.name != "B") && (hit.collider.gameObject.name != "U") && (hit.collider.gameObject.name != "R") && (hit.collider.gameObject.name != "levels") && (hit.collider.gameObject.name != "next") && (hit.collider.gameObject.name != "replay") && (hit.collider.gameObject.name != "play"))
                        {
                            // The piece is the hit collider's parent. i and j are reset so that a
                            // new drag starts with an empty path.
                            t = hit.collider.gameObject.transform.parent;
                            i = j = -1;
                            print(t.name);//only for checking who is targeted
                            // Parents with these names get no drag. The assignment writes back the
                            // same position.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                // Any other parent is pulled to z = -2 before its drag starts.
                                t.position = new Vector3(t.position.x, t.position.y, -2f);
                                ObjBegan(t);
                            }
                        }
                        // A hit on Plane drags the plane's parent without changing its z. ObjMove
                        // treats a parent named GameObject as the board and clamps it.
                        if (hit.collider.gameObject.name == "Plane")
                        {
                            t = hit.collider.gameObject.transform.parent;
                            ObjBegan(t);
                        }

                    }
                }
                if (g != null && touch.phase == TouchPhase.Moved)
                {
                    // g and t come from the Began hit. If that touch hit nothing, g is null and
                    // the later phases do nothing.
                    if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                    {
                        // Same name filters as on Began, so a touch keeps the same handling for
                        // its whole life.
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
                // Stationary frames also call ObjMove. The recorded path and the match flags stay
                // current while a finger rests.
                if (g != null && touch.phase == TouchPhase.Stationary)
                {
                    if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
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
                // On release ObjEnded snaps the object. w is set for every tracked release, board
                // or piece, so Join runs a few frames after each one.
                if (g != null && touch.phase == TouchPhase.Ended)
                {
                    if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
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
                    w = true;//wait bool
                }
            }
        }
    }


    /// <summary>
    /// Stores the start of a drag. scanPos and TempPos hold the start position, screenPoint holds
    /// its screen depth, and offset holds the gap between the object and the touch projected to
    /// that depth. ObjMove adds offset back, so the grab point stays under the finger. For example,
    /// an object at (2, 3) touched where the finger maps to (2.5, 3.2) gets an offset of -0.5 in x
    /// and -0.2 in y.
    /// </summary>
    void ObjBegan(Transform t1)
    {

        scanPos = t1.transform.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);

        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

        TempPos = t1.transform.position;

    }

    void ObjMove(Transform t1)
    {
        // Projects the current touch at the depth saved in ObjBegan and adds offset, so the object
        // keeps its depth and grab point.
        Vector3 curScreenPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPos) + offset;

        // The board's pan limit depends on camera.orthographicSize, read from this object's
        // Camera. A smaller size means more zoom and a wider limit. Sizes above 15 or below 8 fall
        // in no band, and then the board does not move.
        if (t1.name == "GameObject")
        {
            // Exactly 14.4 falls in the ±1 band, because this band needs a size above 14.4. In
            // this band the board is pinned at x = 0, y = 0.
            if ((camera.orthographicSize > 14.4) && (camera.orthographicSize <= 15f))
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
            // From 14 through 14.4, both axes are held within ±1.
            if ((camera.orthographicSize >= 14f) && (camera.orthographicSize <= 14.4))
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
            if ((camera.orthographicSize >= 13f) && (camera.orthographicSize < 14f))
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
            // For example, at size 12.5 a drag target of (5, -1) is clamped to (3, -1).
            if ((camera.orthographicSize >= 12f) && (camera.orthographicSize < 13f))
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
            // From size 11 down, y gets a wider limit than x. Here x stays within ±3 and y within
            // ±4.
            if ((camera.orthographicSize >= 11f) && (camera.orthographicSize < 12f))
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
            if ((camera.orthographicSize >= 10f) && (camera.orthographicSize < 11f))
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
            if ((camera.orthographicSize >= 9f) && (camera.orthographicSize < 10f))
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
            // The widest band: at sizes from 8 up to 9, x stays within ±5 and y within ±7.
            if ((camera.orthographicSize >= 8f) && (camera.orthographicSize < 9f))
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
            // Pieces follow the finger without any clamp.
            t1.position = curPosition;

            // While NewRay.flag is false, an entry is appended only when the position differs from
            // the last recorded one, so a resting finger adds nothing. For example, three moves to
            // different spots fill pos[0] to pos[2] and leave i and j at 2.
            if (NewRay.flag == false)
            {

                if (i == -1)
                {
                    i = i + 1;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else if (t1.position != TempPos)
                {
                    i = i + 1;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                j = i;
            }
            // Flags are refreshed on every move, so Join sees the latest alignment when it runs.
            JoiningFlag();
        }
    }



    void ObjEnded(Transform t1)
    {
        // Mathf.Round sends halves to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
        // JoiningFlag's exact position test depends on these whole values.
        float a = Mathf.Round(t1.position.x);
        float b = Mathf.Round(t1.position.y);
        // The board only has x and y snapped and keeps its z.
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(a, b, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
            // With NewRay.flag true the piece is sent back along its recorded path. With it false
            // the piece stays where it was released, rounded.
            if (NewRay.flag == true)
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
                t1.position = new Vector3(a, b, -2f);
            }






            // This block overwrites the position set above in every branch, so a piece always ends
            // at z = -1. With NewRay.flag true it goes two recorded steps back: j = 3 lands on
            // pos[1], and j = 1 or j = 0 lands on scanPos.
            if (NewRay.flag == true)
            {
                if (j == -1)
                {
                    // No path was recorded, so the piece returns to TempPos, which ObjBegan set to
                    // the start position.
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    // j is decreased before the read. If only one position was recorded, j becomes
                    // -1 and the piece goes back to where the drag began.
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
                    if (NewRay.flag == true)
                    {
                        if (j == -1)
                        {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1);
                        }
                        else
                        {
                            // The second step back along the path, with the same fallback to
                            // scanPos once j reaches -1.
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
                        }
                    }
                    // NewRay.doray is cleared on every release path of a piece.
                    NewRay.doray = false;
                }
            }
            else
            {
                // t is the transform Update passed in, so y keeps the rounded value set above and
                // only z moves to -1. For example, a piece released at (2.4, -3.6) ends at (2, -4,
                // -1).
                t1.position = new Vector3(t1.position.x, t.transform.position.y, -1f);
                NewRay.doray = false;

            }

        }
    }









    /// <summary>
    /// Runs a few frames after each release. Every open group whose match flags are all true plays
    /// the connect clip, moves every object under its pieces directly under the parent of its M
    /// transform, shows the tagged ones and is closed. When the last group closes, the completion
    /// sequence runs once.
    /// </summary>
    void Join()
    {

        // joinParent starts as the board and is replaced by each group joined in this call. The
        // completion branch uses the last one.
        Transform joinParent = plane;
        JoiningFlag();
        JoiningFlag();

        if (cla == true && FaR == true && Fs5R == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            joinParent = ForJoin126.MaR.parent;
            // GetComponentsInChildren includes the piece itself, hence the name check, and returns
            // a snapshot of its active transforms. DetachChildren first drops grandchildren to the
            // root, and their own later entries reparent them. So the piece's whole tree ends up
            // flat under joinParent, and any descendant sharing the piece's name stays put.
            Transform[] pos = ForJoin126.HaR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                
                if (child.name != ForJoin126.HaR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    // Only children tagged Run are shown. Some pieces below check RunR, RunD or
                    // RunU instead.
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Hs5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hs5R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            // Clearing the flag keeps this join from repeating and stops JoiningFlag's checks for
            // this group.
            cla = false;
        }
        // This group needs four matched pieces, all checked on y.
        if (pep == true && FeR == true && Fo2R == true && Ft2R == true && Fo5R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.MeR.parent;
            Transform[] pos = ForJoin126.HeR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.HeR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Ho2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ho2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Ht2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ht2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Ho5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ho5R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pep = false;
        }

        if (adv == true && Fv1R == true && Fe4R == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Mv1R.parent;
            Transform[] pos = ForJoin126.Hv1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hv1R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.He4R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.He4R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    // This piece shows only children tagged RunR.
                    if (child.tag == "RunR")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            adv = false;
        }

        // A group of one piece joins on a single match.
        if (nou == true && Fo4R == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Mo4R.parent;
            Transform[] pos = ForJoin126.Ho4R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ho4R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            nou = false;
        }

        if (adj == true && FdD == true && FtD == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.MdD.parent;
            Transform[] pos = ForJoin126.HdD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.HdD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.HtD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.HtD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            adj = false;
        }
        if (pro == true && FpD == true && FnD == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.MpD.parent;
            Transform[] pos = ForJoin126.HpD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.HpD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.HnD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.HnD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pro = false;
        }
        if (con == true && Fo2D == true && Fn3D == true && Fi1D == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Mo2D.parent;
            Transform[] pos = ForJoin126.Ho2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ho2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Hn3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hn3D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Hi1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hi1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            con = false;
        }
        if (art == true && Fr1D == true && Fc5D == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Mr1D.parent;
            Transform[] pos = ForJoin126.Hr1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hr1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    // This piece shows only children tagged RunD.
                    if (child.tag == "RunD")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Hc5D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hc5D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            art = false;
        }

        if (pun == true && Fu4D == true && Ft4D == true && Fa2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Mu4D.parent;
            Transform[] pos = ForJoin126.Hu4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Hu4D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    // This piece shows only children tagged RunU.
                    if (child.tag == "RunU")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Ht4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ht4D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pos = ForJoin126.Ha2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.Ha2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            pun = false;
        }

        if (ten == true && Fe4D == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Me4D.parent;
            Transform[] pos = ForJoin126.He4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.He4D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            ten = false;
        }
        if (ver == true && Fe5D == true)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin126.Me5D.parent;
            Transform[] pos = ForJoin126.He5D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != ForJoin126.He5D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            ver = false;
        }
        // The all-false test also covers groups closed in earlier calls. music limits the branch
        // to one run.
        if (cla == false && pep == false && adv == false && nou == false && adj == false && pro == false && con == false && art == false && pun == false && ten == false && ver == false && music == true)
        {

            // Locks the level: pinch zoom, the previous button, the coin, hint and other icons and
            // BackClick are turned off before the success effects start.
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

            // Every transform under joinParent, joinParent included, except any named like mid, is
            // flattened under mid. mid is then centered with the board at zoom 12.
            Transform[] pos = joinParent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in pos)
            {
                if (child.name != mid.name)
                {
                    child.DetachChildren();
                    child.parent = mid;
                }
            }

            mid.position = new Vector3(0f, 0f, mid.position.z);
            camera.orthographicSize = 12f;
            plane.position = new Vector3(0f, 0f, plane.position.z);
            light.SetBool("on", true);
            // Starts Update's 180-frame countdown to the level-complete panel.
            over = true;
            levelno = Application.loadedLevel + 1;
            // Same rule as the coin award in Update: only a level not yet beaten sets
            // soldavik_demo.dowork, so replaying an old level leaves it alone.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            // The event uses lno, the current scene index from Start, not levelno.
            FlurryManager.logEvent("Level " + lno);
            // Looks up the row for the signed-in user's name. ParseUser.CurrentUser is null when
            // nobody is signed in, and then reading Username throws before the query starts.
            ParseQuery<ParseObject> myQuery = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs off the main thread, so only Parse calls happen inside it and
            // PlayerPrefs is read before it. If the query finds no row or fails, reading t.Result
            // throws inside the task and nothing is saved.
            myQuery.FirstAsync().ContinueWith(t =>
            {
                ParseObject myObject = t.Result;
                myObject["total_coin_count"] = totalCoins;
                myObject["total_hint_used_count"] = totalHints;
                myObject.SaveAsync();
            });
        }




    }


    /// <summary>
    /// Recomputes match flags for each open group. A flag is true only when its ForJoin126 D value
    /// is below 0.6, the collider of its H entry has the expected name, and that collider sits at
    /// exactly the same x (D flags) or y (R flags) as the matching M transform. The test is exact
    /// float equality. Closed groups are skipped, so their flags keep their last value.
    /// </summary>
    void JoiningFlag()
    {
        if (adj == true)
        {
            // For example, DdD of 0.4, a collider named j, and both x values at 3 give FdD true.
            // An x of 3 against 3.2 gives false.
            if (ForJoin126.DdD < 0.6f && (ForJoin126.HdD.collider.name == "j"))
            {
                if (ForJoin126.HdD.collider.transform.position.x == ForJoin126.MdD.position.x)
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
            if ((ForJoin126.DtD < 0.6f) && (ForJoin126.HtD.collider.name == "i"))
            {
                if (ForJoin126.HtD.collider.transform.position.x == ForJoin126.MtD.position.x)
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
        if (pro == true)
        {
            if (ForJoin126.DpD < 0.6f && (ForJoin126.HpD.collider.name == "r"))
            {
                if (ForJoin126.HpD.collider.transform.position.x == ForJoin126.MpD.position.x)
                {
                    FpD = true;
                }
                else
                {
                    FpD = false;
                }
            }
            else
            {
                FpD = false;
            }
            if ((ForJoin126.DnD < 0.6f) && (ForJoin126.HnD.collider.name == "o1"))
            {
                if (ForJoin126.HnD.collider.transform.position.x == ForJoin126.MnD.position.x)
                {
                    FnD = true;
                }
                else
                {
                    FnD = false;
                }
            }
            else
            {
                FnD = false;
            }
        }
        if (con == true)
        {
            if (ForJoin126.Do2D < 0.6f && (ForJoin126.Ho2D.collider.name == "n2"))
            {
                if (ForJoin126.Ho2D.collider.transform.position.x == ForJoin126.Mo2D.position.x)
                {
                    Fo2D = true;
                }
                else
                {
                    Fo2D = false;
                }
            }
            else
            {
                Fo2D = false;
            }
            if ((ForJoin126.Dn3D < 0.6f) && (ForJoin126.Hn3D.collider.name == "c2"))
            {
                if (ForJoin126.Hn3D.collider.transform.position.x == ForJoin126.Mn3D.position.x)
                {
                    Fn3D = true;
                }
                else
                {
                    Fn3D = false;
                }
            }
            else
            {
                Fn3D = false;
            }
            if ((ForJoin126.Di1D < 0.6f) && (ForJoin126.Hi1D.collider.name == "o3"))
            {
                if (ForJoin126.Hi1D.collider.transform.position.x == ForJoin126.Mi1D.position.x)
                {
                    Fi1D = true;
                }
                else
                {
                    Fi1D = false;
                }
            }
            else
            {
                Fi1D = false;
            }
        }
        if (art == true)
        {


            if (ForJoin126.Dr1D < 0.6f && (ForJoin126.Hr1D.collider.name == "t3"))
            {
                if (ForJoin126.Hr1D.collider.transform.position.x == ForJoin126.Mr1D.position.x)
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
            if ((ForJoin126.Dc5D < 0.6f) && (ForJoin126.Hc5D.collider.name == "l1"))
            {
                if (ForJoin126.Hc5D.collider.transform.position.x == ForJoin126.Mc5D.position.x)
                {
                    Fc5D = true;
                }
                else
                {
                    Fc5D = false;
                }
            }
            else
            {
                Fc5D = false;
            }
        }
        if (pun == true)
        {
            if (ForJoin126.Du4D < 0.6f && (ForJoin126.Hu4D.collider.name == "n6"))
            {
                if (ForJoin126.Hu4D.collider.transform.position.x == ForJoin126.Mu4D.position.x)
                {
                    Fu4D = true;
                }
                else
                {
                    Fu4D = false;
                }
            }
            else
            {
                Fu4D = false;
            }
            if ((ForJoin126.Dt4D < 0.6f) && (ForJoin126.Ht4D.collider.name == "u5"))
            {
                if (ForJoin126.Ht4D.collider.transform.position.x == ForJoin126.Mt4D.position.x)
                {
                    Ft4D = true;
                }
                else
                {
                    Ft4D = false;
                }
            }
            else
            {
                Ft4D = false;
            }
            if ((ForJoin126.Da2D < 0.6f) && (ForJoin126.Ha2D.collider.name == "t5"))
            {
                if (ForJoin126.Ha2D.collider.transform.position.x == ForJoin126.Ma2D.position.x)
                {
                    Fa2D = true;
                }
                else
                {
                    Fa2D = false;
                }
            }
            else
            {
                Fa2D = false;
            }
        }
        if (ten == true)
        {
            if (ForJoin126.De4D < 0.6f && (ForJoin126.He4D.collider.name == "n8"))
            {
                if (ForJoin126.He4D.collider.transform.position.x == ForJoin126.Me4D.position.x)
                {
                    Fe4D = true;


                }
                else
                {
                    Fe4D = false;
                }
            }
            else
            {
                Fe4D = false;
            }

        }
        if (ver == true)
        {

            if (ForJoin126.De5D < 0.6f && (ForJoin126.He5D.collider.name == "r3"))
            {
                if (ForJoin126.He5D.collider.transform.position.x == ForJoin126.Me5D.position.x)
                {
                    Fe5D = true;
                }
                else
                {
                    Fe5D = false;
                }
            }
            else
            {
                Fe5D = false;
            }
        }
        // R groups compare y instead of x. Otherwise they use the same 0.6 bound and name test.
        if (cla == true)
        {
            if (ForJoin126.DaR < 0.6f && (ForJoin126.HaR.collider.name == "u1"))
            {
                if (ForJoin126.HaR.collider.transform.position.y == ForJoin126.MaR.position.y)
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
            if ((ForJoin126.Ds5R < 0.6f) && (ForJoin126.Hs5R.collider.name == "e2"))
            {
                if (ForJoin126.Hs5R.collider.transform.position.y == ForJoin126.Ms5R.position.y)
                {
                    Fs5R = true;
                }
                else
                {
                    Fs5R = false;
                }
            }
            else
            {
                Fs5R = false;
            }
        }
        if (pep == true)
        {
            if (ForJoin126.DeR < 0.6f && (ForJoin126.HeR.collider.name == "p1"))
            {
                if (ForJoin126.HeR.collider.transform.position.y == ForJoin126.MeR.position.y)
                {
                    FeR = true;
                }
                else
                {
                    FeR = false;
                }
            }
            else
            {
                FeR = false;
            }
            if ((ForJoin126.Do2R < 0.6f) && (ForJoin126.Ho2R.collider.name == "s"))
            {
                if (ForJoin126.Ho2R.collider.transform.position.y == ForJoin126.Mo2R.position.y)
                {
                    Fo2R = true;
                }
                else
                {
                    Fo2R = false;
                }
            }
            else
            {
                Fo2R = false;
            }
            if (ForJoin126.Dt2R < 0.6f && (ForJoin126.Ht2R.collider.name == "i3"))
            {
                if (ForJoin126.Ht2R.collider.transform.position.y == ForJoin126.Mt2R.position.y)
                {
                    Ft2R = true;
                }
                else
                {
                    Ft2R = false;
                }
            }
            else
            {
                Ft2R = false;
            }
            // The expected name here is n6, the same name the pun group checks for Hu4D.
            if (ForJoin126.Do5R < 0.6f && (ForJoin126.Ho5R.collider.name == "n6"))
            {
                if (ForJoin126.Ho5R.collider.transform.position.y == ForJoin126.Mo5R.position.y)
                {
                    Fo5R = true;
                }
                else
                {
                    Fo5R = false;
                }
            }
            else
            {
                Fo5R = false;
            }
        }
        if (adv == true)
        {
            if (ForJoin126.Dv1R < 0.6f && (ForJoin126.Hv1R.collider.name == "e4"))
            {
                if (ForJoin126.Hv1R.collider.transform.position.y == ForJoin126.Mv1R.position.y)
                {
                    Fv1R = true;
                }
                else
                {
                    Fv1R = false;
                }
            }
            else
            {
                Fv1R = false;
            }
            if ((ForJoin126.De4R < 0.6f) && (ForJoin126.He4R.collider.name == "r2"))
            {
                if (ForJoin126.He4R.collider.transform.position.y == ForJoin126.Me4R.position.y)
                {
                    Fe4R = true;
                }
                else
                {
                    Fe4R = false;
                }
            }
            else
            {
                Fe4R = false;
            }
        }
        // A group of one piece, checked like the others on distance, name and y.
        if (nou == true)
        {
            if (ForJoin126.Do4R < 0.6f && (ForJoin126.Ho4R.collider.name == "u3"))
            {
                if (ForJoin126.Ho4R.collider.transform.position.y == ForJoin126.Mo4R.position.y)
                {
                    Fo4R = true;
                }
                else
                {
                    Fo4R = false;
                }
            }
            else
            {
                Fo4R = false;
            }
        }

    }

    /// <summary>
    /// Cleared while two or more fingers are down and set again only when none are.
    /// </summary>
    bool mov;
    bool isdown;
    Vector3 scanPos;
    Vector3 offset;
    Vector3 screenPoint;
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    /// <summary>
    /// Set on a Began hit and reused by the later phases and by ObjEnded's flag-false branch.
    /// </summary>
    Transform t;//Name of the object we want to control
    Transform level;
    Transform plane;
    ParticleEmitter p;
    ParticleEmitter p1;
    ParticleEmitter p2;
    ParticleEmitter p3;
    PinchZoom pinch;
    /// <summary>
    /// The collider object hit on Began. It stays null when that touch missed, which blocks the
    /// later phases.
    /// </summary>
    GameObject g;
    float dist;
}

/*
 * Runs one drag-and-join puzzle level. A single-finger touch either drags a piece, picked by
 * raycast, or pans the board, and two fingers leave control to pinch zoom. Update sends each touch
 * phase to ObjBegan, ObjMove or ObjEnded, which share the grab offset, the start position and a
 * position history in pos indexed by i and j. Six frames after a finger lifts, Join calls
 * JoiningFlag to test positions read from ForJoin49 and reparents the children of every group
 * whose flags all hold. When the seven group flags sha, boo, sca, pen, era, col and refi are all
 * cleared, Join plays the finish effects, raises the unlock flag and sends coin and hint totals to
 * a Parse table; 181 frames later Update starts the LevelComplete animation.
 */
using UnityEngine;
using System;
using System.Threading.Tasks;
using Parse;

public class MyTouch49 : MonoBehaviour
{
    /// <summary>
    /// One flag per joinable group, true while that group is still open. Join clears each one when
    /// its pieces connect, and all seven false means the level is solved. They are static, so Start
    /// resets them, because static fields keep their values when a scene reloads.
    /// </summary>
    public static bool sha, boo, sca, pen, era, col, refi;
    /// <summary>
    /// Match flags written by JoiningFlag, one per piece comparison; Join needs every flag of a
    /// group true at the same time. Flags ending in R are decided on y positions and flags ending
    /// in D on x positions.
    /// </summary>
    private bool FoR, FhR, Fr2R, FnR, Fc1R, Fe5R, Fc2R, FaD, Fo2D, Fe2D, Fr3D, Fl2D, FoD;
    /// <summary>
    /// Index into pos of the entry ObjEnded falls back to. ObjMove sets it to i, ObjEnded walks it
    /// backwards, and -1 means no entry is recorded.
    /// </summary>
    private int j;
    /// <summary>
    /// Run-once guard for the completion block in Join. It is cleared the first time that block
    /// runs, so the block executes once per level load.
    /// </summary>
    private bool   music;
    private bool isdown;
    /// <summary>
    /// World position of the grabbed transform when the touch began. ObjEnded returns a piece here
    /// when it rewinds past the first history entry.
    /// </summary>
    private Vector3 scanPos;
    /// <summary>
    /// World-space vector from the touch point to the object. Adding it back keeps the object under
    /// the same part of the finger instead of snapping its pivot to the finger.
    /// </summary>
    private Vector3 offset;
    /// <summary>
    /// Only its z, the grabbed object's screen depth, is reused, so later touch positions convert
    /// back to world space at that same depth.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// TempPos is the last position appended to pos and starts as the grab position; ObjMove
    /// appends only when the piece has left it.
    /// </summary>
    private Vector3 TempPos, q, Border;
    private float l;
    private Transform t;
    /// <summary>
    /// False from the moment two or more fingers touch until every finger lifts, so a pinch that
    /// ends with one finger still down never turns into a drag.
    /// </summary>
    private bool mov;
    private ParticleEmitter p, p1, p2, p3;
    /// <summary>
    /// LevelComplete transform, whose Animator is switched on when the post-completion timer
    /// expires.
    /// </summary>
    private Transform level;
    /// <summary>
    /// Transform of the object named GameObject. Join uses it as the starting join target, and
    /// completion moves it to x 0, y 0.
    /// </summary>
    private Transform plane;
    private PinchZoom pinch;
    /// <summary>
    /// Object whose collider the Began ray hit. It persists across frames so Moved, Stationary and
    /// Ended know what this touch grabbed, and it stays null when the ray missed.
    /// </summary>
    private GameObject g;
    private float dist;
    /// <summary>
    /// Set on completion; while it is true Update counts frames in timer.
    /// </summary>
    public static  bool over;
    /// <summary>
    /// Gates all touch handling; it is cleared when the completion timer expires.
    /// </summary>
    public static  bool work;
    /// <summary>
    /// Frames counted since completion; past 180 the LevelComplete animation starts.
    /// </summary>
    private int timer;
    private Animator light;
    /// <summary>
    /// Assigned in the Inspector. On completion the joined transforms are reparented under it, and
    /// it is moved to x 0, y 0.
    /// </summary>
    public Transform mid;
    /// <summary>
    /// Build index of the next level, loadedLevel + 1, written in both Update and Join.
    /// </summary>
    public static int levelno;
    /// <summary>
    /// Groups joined so far in this load, compared with w1 to decide whether the connect sound
    /// plays.
    /// </summary>
    private int count;
    /// <summary>
    /// Frames counted while w is set; Join runs when this passes 5.
    /// </summary>
    private int wait;
    /// <summary>
    /// Set when a touch ends, to start the short delay before Join.
    /// </summary>
    private bool w;
    /// <summary>
    /// Played for each group join while count is below w1.
    /// </summary>
    public AudioClip connect;
    /// <summary>
    /// Played once, when the last group closes.
    /// </summary>
    public AudioClip success;
    //ui items
    private GameObject back, hcoin, bulb, rajmudra;
    //variable
    private int lno;
    private int coin;
    private static Action<Task<ParseObject>> th;
    /// <summary>
    /// Drag history of the current piece. ObjMove appends each distinct position at index i, and
    /// ObjEnded reads entries back from index j.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Index of the last filled slot in pos, -1 when empty. Update resets it and j when a piece is
    /// grabbed, but not when the board is grabbed.
    /// </summary>
    int i = -1;
    /// <summary>
    /// count starts at 0, so count &lt; 7 holds for the first six joins only. The seventh join
    /// plays no connect clip; the success clip from the completion block plays instead.
    /// </summary>
    int w1 = 7;
    /// <summary>
    /// Looks up the scene objects that Update and Join use by name. Each name must exist in the
    /// scene, because GetComponent on the null that GameObject.Find returns throws a
    /// NullReferenceException.
    /// </summary>
    void Start()
    {
        //ui items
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
        // Every group starts open, and no piece starts matched.
        refi = col = era = pen = sca = boo = sha = true;
        FoR = FhR = Fr2R = FnR = Fc1R = Fe5R = Fc2R = FaD = FoD = Fe2D = Fr3D = Fl2D = false;
        music = true;
        // Build index of this scene, used as the number in the Flurry event name.
        lno = Application.loadedLevel; //variable
        print(lno);
        // The four finish particle emitters stay stopped and hidden until the completion block in
        // Join turns them on.
        p.enabled = false; p.renderer.enabled = false;
        p1.enabled = false; p1.renderer.enabled = false;
        p2.enabled = false; p2.renderer.enabled = false;
        p3.enabled = false; p3.renderer.enabled = false;
        count = 0;
       
        // Touch handling starts enabled, the light starts off and the completion timer starts
        // idle.
        mov = true;
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;
    }
    /// <summary>
    /// Runs once per frame. It pays any pending coin reward, advances the join delay and the
    /// completion timer, then turns a single-finger touch into drag or pan calls.
    /// </summary>
    void Update()
    {
        #region add coin
        //add coin functionality
        if (soldavik_demo.incr_coin == true)
        {
            // levelno is refreshed on every reward request, whether or not coins are paid.
            levelno = Application.loadedLevel + 1; //variable
            coin = PlayerPrefs.GetInt("coins");
            // Coins are paid only the first time a level is finished. Example: on build index 3
            // with LevelCount 3, coins rise by 5 and LevelCount becomes 4. A later replay of index
            // 3 finds 4 <= 3 false and pays nothing.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            // Cleared in every case, so each request is handled once.
            soldavik_demo.incr_coin = false;
        }
        //-----------------------------
        #endregion
        if (w)
        {
            wait++;
        }
        // w is set at the end of the release frame's Update. wait therefore reaches 6, and Join
        // runs, on the sixth frame after the release; wait and w are then reset for the next
        // release.
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }
        if (over)
        {
            timer++;
        }
        // Clearing work stops all further drags and pans once the LevelComplete animation is
        // switched on.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        int cnt = Input.touchCount;
        if (cnt == 0)
        {
            mov = true;
        }
        // Two or more fingers belong to pinch zoom. mov stays false until cnt returns to 0, so
        // lifting one finger of a pinch cannot start a drag.
        if (cnt >= 2)
        {
            mov = false;
        }
        // All seven groups closed means the level is solved, so touches are no longer handled.
        if (!sha && !boo && !sca && !pen && !era && !col && !refi)
        {

        }
        else
        {
            if (mov && work)
            {
                // Only single-finger touches drag. g and t are set on Began and reused by the
                // later phases of the same touch.
                if (cnt == 1)
                {
                    Touch touch = Input.GetTouch(0);
                    if (touch.phase == TouchPhase.Began)
                    {
                        Ray r = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        // g is reset before the raycast, so a tap that hits nothing leaves g null,
                        // and the Moved, Stationary and Ended branches of that touch do nothing.
                        g = null;
                        if (Physics.Raycast(r, out hit))
                        {
                            g = hit.collider.gameObject;
                            // Hits on these named objects neither drag nor pan; a hit on Plane is
                            // handled separately below.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                            {
                                // The transform that moves is the parent of the hit collider's
                                // object, not the hit object itself.
                                t = g.transform.parent;
                                // A new grab starts with an empty position history.
                                i = j = -1;
                                print(t.name);
                                // Parents with these names are kept out of dragging: their
                                // position is written back unchanged, and ObjBegan is not called.
                                if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                                {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                }
                                else
                                {
                                    // The held piece is moved to z -2; ObjEnded puts it back at z
                                    // -1 on release.
                                    t.position = new Vector3(t.position.x, t.position.y, -2f);
                                    ObjBegan(t);
                                }
                            }
                            // Touching Plane grabs its parent. ObjMove and ObjEnded clamp and snap
                            // a transform named GameObject instead of treating it as a piece. i
                            // and j are not reset here, so a piece's history survives a pan.
                            if (g.name == "Plane")
                            {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }

                    }
                    // Moved and Stationary both call ObjMove, so a held piece keeps following the
                    // touch and JoiningFlag runs on every frame of the drag.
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
                    // On release ObjEnded snaps or rewinds the transform before Join checks any
                    // positions.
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
                        // Also set after a board pan, so Join runs after every release.
                        w = true;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Records where the grab started: the object's world position, its screen depth and its offset
    /// from the touch point at that depth. Example: an object at (2, 3) with the touch mapping to
    /// (1.5, 3.2) gives an x,y offset of (0.5, -0.2), which ObjMove adds back to every later touch
    /// point.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        // If nothing is recorded before release, ObjEnded with NewRay.flag set returns the piece
        // to this grab position.
        TempPos = t1.position;
        if (t1.name != "GameObject")
        {

        }
    }
    /// <summary>
    /// Converts the current touch to world space at the grab depth and adds the grab offset. The
    /// board is clamped to a pan range, while a piece moves freely and records its path.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
        // camera here is the Camera component on this object, not Camera.main. Its
        // orthographicSize picks the pan band below.
        if (t1.name == "GameObject")
        {
            // Pan limits widen as orthographicSize shrinks, and the bands do not overlap. Example:
            // size 12.5 matches only the 12-to-13 band, so x and y stay within ±3. Size 10.5
            // allows x ±4 and y ±5. Sizes above 14.4 up to 15 pin both to 0. A size outside 8 to
            // 15 matches no band, so the board position is not written.
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
            {
                if (currentPosition.x > 0f) { currentPosition.x = 0f; }
                if (currentPosition.x < -0f) { currentPosition.x = -0f; }
                if (currentPosition.y > 0f) { currentPosition.y = 0f; }
                if (currentPosition.y < -0f) { currentPosition.y = -0f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {
                if (currentPosition.x > 1f) { currentPosition.x = 1f; }
                if (currentPosition.x < -1f) { currentPosition.x = -1f; }
                if (currentPosition.y > 1f) { currentPosition.y = 1f; }
                if (currentPosition.y < -1f) { currentPosition.y = -1f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (currentPosition.x > 2f) { currentPosition.x = 2f; }
                if (currentPosition.x < -2f) { currentPosition.x = -2f; }
                if (currentPosition.y > 2f) { currentPosition.y = 2f; }
                if (currentPosition.y < -2f) { currentPosition.y = -2f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (currentPosition.x > 3f) { currentPosition.x = 3f; }
                if (currentPosition.x < -3f) { currentPosition.x = -3f; }
                if (currentPosition.y > 3f) { currentPosition.y = 3f; }
                if (currentPosition.y < -3f) { currentPosition.y = -3f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {
                if (currentPosition.x > 3f) { currentPosition.x = 3f; }
                if (currentPosition.x < -3f) { currentPosition.x = -3f; }
                if (currentPosition.y > 4f) { currentPosition.y = 4f; }
                if (currentPosition.y < -4f) { currentPosition.y = -4f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (currentPosition.x > 4f) { currentPosition.x = 4f; }
                if (currentPosition.x < -4f) { currentPosition.x = -4f; }
                if (currentPosition.y > 5f) { currentPosition.y = 5f; }
                if (currentPosition.y < -5f) { currentPosition.y = -5f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (currentPosition.x > 4f) { currentPosition.x = 4f; }
                if (currentPosition.x < -4f) { currentPosition.x = -4f; }
                if (currentPosition.y > 6f) { currentPosition.y = 6f; }
                if (currentPosition.y < -6f) { currentPosition.y = -6f; }
                t1.position = currentPosition;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (currentPosition.x > 5f) { currentPosition.x = 5f; }
                if (currentPosition.x < -5f) { currentPosition.x = -5f; }
                if (currentPosition.y > 7f) { currentPosition.y = 7f; }
                if (currentPosition.y < -7f) { currentPosition.y = -7f; }
                t1.position = currentPosition;
            }
        }
        else
        {
            // Pieces follow the finger with no clamp.
            t1.position = currentPosition;
            // While NewRay.flag is false, each distinct position is appended to pos; while it is
            // true the history stays frozen for ObjEnded to rewind. Example: samples A, A, B give
            // pos[0] = A, pos[1] = B and i = j = 1.
            if (!NewRay.flag)
            {
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;         //increment for new rays same value for same rays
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
                // j follows the newest entry, so ObjEnded starts any rewind from the latest
                // recorded position.
                j = i;
            }
            // Match flags are refreshed during the drag as well as in Join.
            JoiningFlag();
        }
    }
    /// <summary>
    /// Settles a released transform. The board snaps to whole-number x and y and keeps its z. A
    /// piece snaps to whole numbers when NewRay.flag is false, or is sent back along pos when it is
    /// true. In every piece branch the piece ends at z -1 and NewRay.doray is cleared.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        // Mathf.Round sends a value ending in .5 to the even neighbour, so 2.5 becomes 2 and 3.5
        // becomes 4.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(x, y, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
            // With NewRay.flag set and no recorded entry, the piece returns to TempPos. Otherwise
            // it goes to the newest entry, rounded.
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
                t1.position = new Vector3(x, y, -2f);
            }
            // This block steps j back two entries from the newest one and lands on scanPos once j
            // passes 0. Example: with P0, P1, P2 recorded and j = 2, j becomes 1 and then 0, so
            // the piece ends on P0, rounded, at z -1. With j = 1 or j = 0 it ends on scanPos.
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
                // Without NewRay.flag the snapped x and y from above stay, and only z changes to
                // -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
        }
    }
    /// <summary>
    /// Runs after the release delay. It refreshes the match flags, then for each open group whose
    /// flags all hold it counts the join, plays connect, moves the children of each matched H
    /// transform under the parent of that group's M transform, and closes the group. Because a
    /// closed group is skipped on later calls, each group joins at most once per load.
    /// </summary>
    void Join()
    {
        
        // Holds the target of the last group joined in this call and starts as plane; the
        // completion block reparents from it.
        Transform join = plane;
        // Only open groups have their flags recomputed; flags of closed groups keep their last
        // values.
        JoiningFlag();
        JoiningFlag();
        if (sha && FhR && Fr2R && FnR)
        {
            // With w1 at 7, this condition mutes the connect clip on the seventh join only.
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.MhR.parent;
                // GetComponentsInChildren includes the H transform itself, hence the name check,
                // and returns only active descendants. The array is built before any reparenting,
                // so grandchildren detached by DetachChildren are still visited later and moved
                // under join.
                Transform[] child = ForJoin49.HhR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.HhR.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        // Only children tagged Run are made visible; every other child keeps its
                        // renderer state.
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
                child = ForJoin49.Hr2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.Hr2R.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
                child = ForJoin49.HnR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.HnR.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            // Closing the group keeps later Join calls from reparenting it again.
            sha = false;
        }
        if (boo && FoR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.MoR.parent;
                Transform[] child = ForJoin49.HoR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.HoR.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            boo = false;
        }
        if (sca && Fc1R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.Mc1R.parent;
                Transform[] child = ForJoin49.Hc1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.Hc1R.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            sca = false;
        }
        if (pen && Fe5R && Fc2R)
        {
            
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.Me5R.parent;
                Transform[] child = ForJoin49.He5R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.He5R.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
                child = ForJoin49.Hc2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.Hc2R.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            pen = false;
        }
        if (era && FaD)
        {
            
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.MaD.parent;
                Transform[] child = ForJoin49.HaD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.HaD.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            era = false;
        }
        if (col && FoD && Fo2D && Fr3D)
        {
            
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.MoD.parent;
                Transform[] child = ForJoin49.HoD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.HoD.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
                child = ForJoin49.Ho2D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.Ho2D.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        // For Ho2D the children that become visible are the ones tagged RunU
                        // rather than Run.
                        if (Ch.tag == "RunU")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
                child = ForJoin49.Hr3D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.Hr3D.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            col = false;
        }
        if (refi && Fe2D && Fl2D)
        {
           
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            
                join = ForJoin49.Me2D.parent;
                Transform[] child = ForJoin49.He2D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.He2D.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        if (Ch.tag == "Run")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
                child = ForJoin49.Hl2D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform Ch in child)
                {
                    if (Ch.name != ForJoin49.Hl2D.transform.name)
                    {
                        Ch.DetachChildren();
                        Ch.parent = join;
                        // For Hl2D the children that become visible are the ones tagged RunD.
                        if (Ch.tag == "RunD")
                        {
                            Ch.renderer.enabled = true;
                        }
                    }
                }
            
            refi = false;
        }
        // Completion branch: every group is closed, and music lets it run only once.
        if (!sha && !boo && !sca && !pen && !era && !col && !refi && music)
        {
            // Pinch zoom is switched off before the camera size is set below.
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
            // Back-button handling on this object is disabled along with the hidden UI.
            gameObject.GetComponent<BackClick>().enabled = false;
            audio.clip = success;
            audio.Play();
            p.enabled = true; p.renderer.enabled = true;
            p1.enabled = true; p1.renderer.enabled = true;
            p2.enabled = true; p2.renderer.enabled = true;
            p3.enabled = true; p3.renderer.enabled = true;
            // This block runs in the same call that closed the last group, so join is the M parent
            // of that group. Every active descendant whose name differs from mid's is moved under
            // mid, then mid and plane are centred.
            Transform[] child = join.transform.GetComponentsInChildren<Transform>();
            foreach (Transform Ch in child)
            {
                if (Ch.name != mid.name)
                {
                    Ch.DetachChildren();
                    Ch.parent = mid;
                }
            }
            mid.position = new Vector3(0f, 0f, mid.position.z);
            // Size 12 falls in the 12-to-13 pan band of ObjMove, which limits pans to ±3.
            camera.orthographicSize = 12f;
            plane.position = new Vector3(0f, 0f, plane.position.z);
            light.SetBool("on", true);
            // Starts the 180-frame delay that Update counts before the LevelComplete animation.
            over = true;
            levelno = Application.loadedLevel + 1; //variable
            //unlock leval feature
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                // Uses the same first-finish test as the coin reward in Update.
                soldavik_demo.dowork = true;
            }
            
            //flurry
            FlurryManager.logEvent("Level " + lno);

            //parse coin and hint count
            ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs when the query completes, not in this frame. It copies the
            // coin and hint totals that PlayerPrefs held when the query was sent. It writes to
            // the first row in UserDataTable whose user_name matches the signed-in user.
            query.FirstAsync().ContinueWith(t =>
            {
                // Inside the lambda, t is the finished query Task and hides the transform field t;
                // t.Result is the first matching row. Nothing here waits for SaveAsync to finish.
                ParseObject mdata = t.Result;
                mdata["total_coin_count"] = totalCoins;
                mdata["total_hint_used_count"] = totalHints;               
                mdata.SaveAsync();
            });
            //------------------------------------------
        }
    }
    /// <summary>
    /// Recomputes the match flags of every open group from values read on ForJoin49. A flag becomes
    /// true only when three tests pass: the distance value is below 0.6, the H transform's collider
    /// belongs to an object with the expected name, and that object sits at the same coordinate as
    /// the M transform, x for era, col and refi and y for sha, boo, sca and pen. Any failed test
    /// sets the flag false.
    /// </summary>
    void JoiningFlag()
    {
        #region Falso
        if (era)
        {
            // The distance is the only test with a tolerance. The coordinate test is exact float
            // equality, so a difference of 0.001 fails it.
            if (ForJoin49.DaD < 0.6f && ForJoin49.HaD.collider.name == "s")
            {
                if (ForJoin49.HaD.collider.transform.position.x == ForJoin49.MaD.position.x)
                {
                    FaD = true;
                }
                else { FaD = false; }
            }
            else { FaD = false; }
        }
        // col needs FoD, Fo2D and Fr3D all true, each one compared on x.
        if (col)
        {
            if (ForJoin49.DoD < 0.6f && ForJoin49.HoD.collider.name == "l")
            {
                if (ForJoin49.HoD.collider.transform.position.x == ForJoin49.MoD.position.x)
                {
                    FoD = true;
                }
                else { FoD = false; }
            }
            else { FoD = false; }
            if (ForJoin49.Do2D < 0.6f && ForJoin49.Ho2D.collider.name == "r3")
            {
                if (ForJoin49.Ho2D.collider.transform.position.x == ForJoin49.Mo2D.position.x)
                {
                    Fo2D = true;
                }
                else { Fo2D = false; }
            }
            else { Fo2D = false; }
            if (ForJoin49.Dr3D < 0.6f && ForJoin49.Hr3D.collider.name == "s1")
            {
                if (ForJoin49.Hr3D.collider.transform.position.x == ForJoin49.Mr3D.position.x)
                {
                    Fr3D = true;
                }
                else { Fr3D = false; }
            }
            else { Fr3D = false; }
        }
        // refi needs both Fe2D and Fl2D.
        if (refi)
        {
            if (ForJoin49.De2D < 0.6f && ForJoin49.He2D.collider.name == "f")
            {
                if (ForJoin49.He2D.collider.transform.position.x == ForJoin49.Me2D.position.x)
                {
                    Fe2D = true;
                }
                else { Fe2D = false; }
            }
            else { Fe2D = false; }
            if (ForJoin49.Dl2D < 0.6f && ForJoin49.Hl2D.collider.name == "l3")
            {
                if (ForJoin49.Hl2D.collider.transform.position.x == ForJoin49.Ml2D.position.x)
                {
                    Fl2D = true;
                }
                else { Fl2D = false; }
            }
            else { Fl2D = false; }
        }
        if (sha)
        {

            // sha needs FhR, Fr2R and FnR all true, each one compared on y.
            if (ForJoin49.DhR < 0.6f && ForJoin49.HhR.collider.name == "a1")
            {
                if (ForJoin49.HhR.collider.transform.position.y == ForJoin49.MhR.position.y)
                {
                    FhR = true;
                }
                else { FhR = false; }
            }
            else { FhR = false; }
            if (ForJoin49.Dr2R < 0.6f && ForJoin49.Hr2R.collider.name == "p")
            {
                if (ForJoin49.Hr2R.collider.transform.position.y == ForJoin49.Mr2R.position.y)
                {
                    Fr2R = true;
                }
                else { Fr2R = false; }
            }
            else { Fr2R = false; }
            if (ForJoin49.DnR < 0.6f && ForJoin49.HnR.collider.name == "e3")
            {
                if (ForJoin49.HnR.collider.transform.position.y == ForJoin49.MnR.position.y)
                {
                    FnR = true;
                }
                else { FnR = false; }
            }
            else { FnR = false; }
        }
        if (boo)
        {
            if (ForJoin49.DoR < 0.6f && ForJoin49.HoR.collider.name == "o1")
            {
                if (ForJoin49.HoR.collider.transform.position.y == ForJoin49.MoR.position.y)
                {
                    FoR = true;
                }
                else { FoR = false; }
            }
            else { FoR = false; }
        }
        if (sca)
        {
            if (ForJoin49.Dc1R < 0.6f && ForJoin49.Hc1R.collider.name == "a2")
            {
                if (ForJoin49.Hc1R.collider.transform.position.y == ForJoin49.Mc1R.position.y)
                {
                    Fc1R = true;
                }
                else { Fc1R = false; }
            }
            else { Fc1R = false; }
        }
        // pen needs both Fe5R and Fc2R.
        if (pen)
        {
            if (ForJoin49.De5R < 0.6f && ForJoin49.He5R.collider.name == "n2")
            {
                if (ForJoin49.He5R.collider.transform.position.y == ForJoin49.Me5R.position.y)
                {
                    Fe5R = true;
                }
                else { Fe5R = false; }
            }
            else { Fe5R = false; }
            if (ForJoin49.Dc2R < 0.6f && ForJoin49.Hc2R.collider.name == "i1")
            {
                if (ForJoin49.Hc2R.collider.transform.position.y == ForJoin49.Mc2R.position.y)
                {
                    Fc2R = true;
                }
                else { Fc2R = false; }
            }
            else { Fc2R = false; }
        }
        #endregion
    }
}

/*
 * Runs a drag-to-connect puzzle level. A single-finger touch picks up either a puzzle piece or the
 * board, the picked object follows the finger, and on release it snaps to whole-number x and y. A
 * few frames after each release, Update calls Join. Join uses JoiningFlag to test alignment values
 * read from ForJoin69, reparents each matching group of pieces under one shared parent and clears
 * that group's static flag. When all seven group flags are false, Join runs the completion
 * sequence and sets over, whose frame timer in Update later starts the LevelComplete animation.
 * Start must run first, because it caches the scene objects and sets every group flag to true.
 */
using  UnityEngine;
using System.Runtime.CompilerServices;
using Parse;

public class MyTouch69 : MonoBehaviour
{
    /// <summary>
    /// One flag per connection group. Each starts true in Start and is set false by Join once that
    /// group is joined. Update ignores touches once all seven are false.
    /// </summary>
    public static bool psy, phy, car, der, neu, gym, ort;
    /// <summary>
    /// Readiness flags written by JoiningFlag and read by Join. psy, der, phy, neu and gym each
    /// need one flag; ort needs both Fo2D and Ft2D, and car needs both Fc1D and Fd2D.
    /// </summary>
    bool FyR, FmR, Fs2R, Fc1D, Fd2D, FeD, FyD, Fo2D, Ft2D;
    /// <summary>
    /// Index of the newest entry in pos for the current drag. -1 means nothing is recorded yet, and
    /// Update resets it whenever a new touch lands on a piece.
    /// </summary>
    int i = -1;
    /// <summary>
    /// Join plays the connect clip only while count is below this value, so at most seven connect
    /// sounds play in a level.
    /// </summary>
    int w1 = 8;
    /// <summary>
    /// Position in pos that ObjEnded steps back from. ObjMove keeps it equal to i while history is
    /// being recorded.
    /// </summary>
    int j = 0;
    bool music;
    /// <summary>
    /// Drag history of the held piece. ObjMove appends a position only when it differs from the
    /// previous entry, and ObjEnded reads it back when NewRay.flag is set.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    bool isdown = false;
    Vector3 scanPos, offset, screenPoint, TempPos;
    Vector3 q, Border;
    float l;
    Transform t;
    /// <summary>
    /// Set true whenever no finger is down and false as soon as two or more are. After a pinch, no
    /// drag starts until every finger has lifted.
    /// </summary>
    bool mov;
    /// <summary>
    /// Four emitters, hidden and inactive from Start until the completion step in Join switches all
    /// of them on.
    /// </summary>
    ParticleEmitter p, p1, p2, p3;
    Transform level;
    Transform plane;
    PinchZoom pinch;
    /// <summary>
    /// Object hit on the last Began phase. It persists across frames, so the Moved, Stationary and
    /// Ended phases act on the same object; after a raycast miss it stays null and those phases do
    /// nothing.
    /// </summary>
    GameObject g;
    float dist;
    /// <summary>
    /// Set by Join on completion. While it is true, Update advances timer once per frame.
    /// </summary>
    public static bool over = false;
    /// <summary>
    /// Gate for all touch handling: Start sets it true, and Update sets it false when the
    /// LevelComplete animation is triggered.
    /// </summary>
    public static bool work = false;
    /// <summary>
    /// Frames counted while over is true; once it passes 180, the LevelComplete animator is
    /// switched on.
    /// </summary>
    int timer = 0;
    Animator light;
    /// <summary>
    /// Receives every joined piece at completion and is then moved to x = 0, y = 0.
    /// </summary>
    public Transform mid;
    public static int levelno;
    int count=0;
    /// <summary>
    /// Frames counted since the last release while w is true; Update calls Join when it exceeds 5.
    /// </summary>
    int wait=0;
    bool w = false;
    public AudioClip connect;
    public AudioClip success;
	
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;

    /// <summary>
    /// Scene build index read once in Start and used to name the analytics event logged on
    /// completion.
    /// </summary>
    int lno;
    int coin;

    /// <summary>
    /// Caches scene objects by name; each object looked up here is used without a null check, so
    /// every named object must exist in the scene.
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
        // These flags are static and so keep their values across scene loads; resetting them here
        // makes every load start with all groups unjoined.
        ort = gym = neu = der = car = phy = psy = true;
        FyR = FmR = Fs2R = Fc1D = Fd2D = FeD = FyD = Fo2D = Ft2D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // Particles stay inactive and hidden until the level is completed.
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
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;
    }
    void Update()
    {
        // Handles a coin award requested through soldavik_demo.incr_coin, which is cleared
        // afterwards so each request is processed once.
        if (soldavik_demo.incr_coin)
        {
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            // LevelCount holds the next level to unlock, so coins are awarded only on the first
            // clear. Example: on build index 3 with LevelCount 3, coins rise by 5 and LevelCount
            // becomes 4; a later replay of index 3 finds 4 > 3 and awards nothing.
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
        // w is set on the release frame after this check has already run. The next frames raise
        // wait to 1, 2 and so on, so Join runs on the sixth Update after the release and then both
        // counters reset.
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
        if (over)
        {
            timer++;
        }
        // After 180 frames of over, touch input stops and the LevelComplete animator and
        // onhit.isadd are switched on.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        // This local variable hides the count field that Join uses for its sound limit.
        int count = Input.touchCount;
        if (count == 0)
        {
            mov = true;
        }
        if (count >= 2)
        {
            mov = false;
        }
        // Once every group is joined, all touch handling below is skipped.
        if (psy || phy || car || der || neu || gym || ort)
        {
            // A drag needs exactly one finger, mov still true after the last full lift, and work
            // not yet cleared by the level-complete timer.
            if (mov && work && count == 1)
            {
                Touch touch = Input.GetTouch(0);
                // Handle the Began touch phase.
                if (touch.phase == TouchPhase.Began)
                {
                    // Construct a ray from the current touch coordinates
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;
                    g = null;
                    // On a miss, g stays null and the later phases of this touch are skipped.
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Objects with these names are never dragged as pieces; of them, only
                        // Plane is handled, as the board, just below.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            t = g.transform.parent;
                            // Touching a new piece clears its drag history, so ObjEnded never
                            // steps back into an earlier drag.
                            i = -1;
                            j = -1;
                            print(t.name);
                            // Objects whose parent has one of these names stay put; the assignment
                            // writes back the same position.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                // A held piece is placed at z = -2, and ObjEnded moves it to z =
                                // -1 on release.
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjBegan(t);
                            }
                        }
                        // Touching Plane drags its parent, the board. The board keeps its z, and
                        // the piece history is not reset.
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }
                // Handle the Moved touch phase.
                if (g != null && touch.phase == TouchPhase.Moved)
                {
                    // Uses the same name filter as Began; t is still the transform chosen on that
                    // frame.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }
                // Handle the Stationary touch phase.
                if (g != null && touch.phase == TouchPhase.Stationary)
                {
                    // Stationary is handled like Moved, so a finger that is held still keeps
                    // refreshing the position and the join checks.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }
                // Handle the Ended touch phase.
                if (g != null && touch.phase == TouchPhase.Ended)
                {
                    // On release, the held object snaps in ObjEnded, using the same name filter as
                    // the earlier phases.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjEnded(t);
                            
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjEnded(t);
                        
                    }

                    // Any release of a tracked piece or of the board arms the delayed call to
                    // Join.
                    w = true;
                }
            }
        }
    }
    /// <summary>
    /// scanPos keeps the start position that ObjEnded can fall back to, and screenPoint.z keeps
    /// later touches at the object's depth. offset holds the grab point under the finger: an object
    /// at x 3 touched where the finger projects to x 2.4 gives offset x 0.6, so it then stays 0.6
    /// to the right of the finger.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }
    /// <summary>
    /// Places the held transform under the finger plus the offset from ObjBegan. The board is
    /// clamped to limits that depend on zoom, while a piece moves freely and records its path.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        
        // Board pan: each band of this object's own Camera orthographicSize allows a fixed range,
        // and a smaller size allows a wider range. Sizes outside 8 to 15 leave the board where it
        // is.
        if (t1.name == "GameObject")
        {
            // In this band both limits are zero, so the board stays fixed at x = 0, y = 0.
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
            {

                if (curPosition.x > 0.0)
                {
                    curPosition.x = 0.0f;
                }
                if (curPosition.x < (-0.0))
                {
                    curPosition.x = -0.0f;
                }
                if (curPosition.y > 0.0)
                {
                    curPosition.y = 0.0f;
                }
                if (curPosition.y < (-0.0))
                {
                    curPosition.y = -0.0f;
                }
                t1.position = curPosition;
            }

            // Exactly 14.4 falls only in this band, because the band above requires a size greater
            // than 14.4.
            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
            {


                if (curPosition.x > 1.0)
                {
                    curPosition.x = 1.0f;
                }
                if (curPosition.x < (-1.0))
                {
                    curPosition.x = -1.0f;
                }
                if (curPosition.y > 1.0)
                {
                    curPosition.y = 1.0f;
                }
                if (curPosition.y < (-1.0))
                {
                    curPosition.y = -1.0f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
            {


                if (curPosition.x > 2.0)
                {
                    curPosition.x = 2.0f;
                }
                if (curPosition.x < (-2.0))
                {
                    curPosition.x = -2.0f;
                }
                if (curPosition.y > 2.0)
                {
                    curPosition.y = 2.0f;
                }
                if (curPosition.y < (-2.0))
                {
                    curPosition.y = -2.0f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
            {


                if (curPosition.x > 3.0)
                {
                    curPosition.x = 3.0f;
                }
                if (curPosition.x < (-3.0))
                {
                    curPosition.x = -3.0f;
                }
                if (curPosition.y > 3.0)
                {
                    curPosition.y = 3.0f;
                }
                if (curPosition.y < (-3.0))
                {
                    curPosition.y = -3.0f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
            {


                if (curPosition.x > 3.0)
                {
                    curPosition.x = 3.0f;
                }
                if (curPosition.x < (-3.0))
                {
                    curPosition.x = -3.0f;
                }
                if (curPosition.y > 4.0)
                {
                    curPosition.y = 4.0f;
                }
                if (curPosition.y < (-4.0))
                {
                    curPosition.y = -4.0f;
                }
                t1.position = curPosition;
            }
            // Example: at size 10.5, a target of (6, -2) becomes (4, -2), because x is clamped to
            // ±4 and y is already within ±5.
            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
            {


                if (curPosition.x > 4.0)
                {
                    curPosition.x = 4.0f;
                }
                if (curPosition.x < (-4.0))
                {
                    curPosition.x = -4.0f;
                }
                if (curPosition.y > 5.0)
                {
                    curPosition.y = 5.0f;
                }
                if (curPosition.y < (-5.0))
                {
                    curPosition.y = -5.0f;
                }
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
            {


                if (curPosition.x > 4.0)
                {
                    curPosition.x = 4.0f;
                }
                if (curPosition.x < (-4.0))
                {
                    curPosition.x = -4.0f;
                }
                if (curPosition.y > 6.0)
                {
                    curPosition.y = 6.0f;
                }
                if (curPosition.y < (-6.0))
                {
                    curPosition.y = -6.0f;
                }
                t1.position = curPosition;
            }
            // This is the widest range allowed, for the smallest size handled.
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
            {
                if (curPosition.x > 5.0)
                {
                    curPosition.x = 5.0f;
                }
                if (curPosition.x < (-5.0))
                {
                    curPosition.x = -5.0f;
                }
                if (curPosition.y > 7.0)
                {
                    curPosition.y = 7.0f;
                }
                if (curPosition.y < (-7.0))
                {
                    curPosition.y = -7.0f;
                }
                t1.position = curPosition;
            }

        }
        else
        {
            // Pieces follow the finger with no clamp.
            t1.position = curPosition;
            // History is recorded only while NewRay.flag is clear. The first position is always
            // stored at pos[0]; after that, a position is added only when it changed, so a finger
            // held still adds nothing.
            if (!NewRay.flag)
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
                // j follows i so that ObjEnded starts from the newest entry.
                j = i;
            }
            // Readiness is rechecked on every move, so the join flags match where the piece is
            // now.
            JoiningFlag();
        }
    }
    /// <summary>
    /// On release, the board or piece is snapped to whole-number x and y. A piece is then set to z
    /// = -1, and when NewRay.flag is set it is moved back along its recorded path.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        // Rounding to whole numbers lines pieces up on a grid. JoiningFlag's exact position
        // comparisons depend on positions like these.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(x, y, t1.position.z);
        }
        // With NewRay.flag set, the piece goes to its newest recorded position, rounded, or back
        // to TempPos when nothing was recorded. Otherwise it snaps where it is. Both cases use z =
        // -2.
        if (t1.name != "GameObject")
        {
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
            }
            else
                t1.position = new Vector3(x, y, -2);

            // NewRay.flag cannot change between this check and the one nested below, so when it is
            // set the piece steps back two history entries. Example: with entries 0 to 3 and j =
            // 3, it ends at rounded pos[1] with z = -1; with j = 1 or j = 0 it ends at scanPos.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    j = j - 1;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);

                    if (NewRay.flag)
                    {
                        if (j == -1)
                        {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1);
                        }
                        else
                        {
                            j = j - 1;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
                        }
                    }
                    // doray is cleared on every path in this branch.
                    NewRay.doray = false;
                }
            }
            else
            {
                // Keeps the snapped x and y and sets z = -1. Here t is the same transform as t1,
                // because Update passes t.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                    NewRay.doray = false;
            }
        }
    }
    /// <summary>
    /// Runs six frames after a release. For every group that is still pending and ready, it moves
    /// the group's pieces under a shared parent and clears the group flag; when none remain, it
    /// runs the one-time completion sequence.
    /// </summary>
    void Join()
    {
        // Starts as the board; each group joined in this call replaces it, and the completion step
        // gathers the children of whatever value is left.
        Transform parent = plane;
        JoiningFlag();
        JoiningFlag();
        Transform[] allChildren;
        if (psy&&FyR)
        {
            count++;
            // count rises with every joined group, so the connect sound stops after the seventh.
            if(count<w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.MyR.parent;
            // The whole subtree is collected before any change, so grandchildren released by
            // DetachChildren are still in the array and also end up directly under parent. The
            // array includes HyR itself, which the name test skips.
            allChildren = ForJoin69.HyR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if(child.name!=ForJoin69.HyR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    // Only children tagged RunR are made visible here; the other groups use Run,
                    // RunU or RunD.
                    if (child.tag == "RunR")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            // Clearing the flag stops this group from being joined again and counts it toward
            // completion.
            psy = false;
        }


        if (der && FmR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.MmR.parent;
            allChildren = ForJoin69.HmR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.HmR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            der = false;
        }


        if (phy && Fs2R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.Ms2R.parent;
            allChildren = ForJoin69.Hs2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.Hs2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            phy = false;
        }


        if (neu && FeD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.MeD.parent;
            allChildren = ForJoin69.HeD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.HeD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "RunU")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            neu = false;
        }


        if (gym && FyD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.MyD.parent;
            allChildren = ForJoin69.HyD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.HyD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "RunD")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            gym = false;
        }

        // This group needs both of its flags, and the subtrees of both Ho2D and Ht2D move under
        // Mo2D's parent.
        if (ort && Fo2D && Ft2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.Mo2D.parent;
            allChildren = ForJoin69.Ho2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.Ho2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            allChildren = ForJoin69.Ht2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.Ht2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            ort = false;
        }


        // As with ort, both flags are needed, and both subtrees move under Mc1D's parent.
        if (car && Fc1D && Fd2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin69.Mc1D.parent;
            allChildren = ForJoin69.Hc1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.Hc1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            allChildren = ForJoin69.Hd2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin69.Hd2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            car = false;
        }
        // Setting music false makes this block run only once. It normally runs in the same call
        // that clears the last group flag.
        if (music && !psy && !phy && !car && !der && !neu && !gym && !ort)
        {

            // Stops zooming and hides the navigation, coin and hint objects, including BackClick,
            // for the finish.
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
            // Every descendant of the last parent except mid, matched by name, is gathered flat
            // under mid. mid, the board and the camera are then reset to the center, with a size
            // of 12 that falls in the ±3 pan band.
            allChildren = parent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if(child.name != mid.name)
                {
                    child.DetachChildren();
                    child.parent = mid;
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // over starts Update's 180-frame countdown to the LevelComplete animation.
            over = true;
            levelno = Application.loadedLevel + 1;
            // Uses the same first-clear test as the coin award in Update, but here it only sets
            // soldavik_demo.dowork.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }

            // Logs completion under the build index cached in Start.
            FlurryManager.logEvent("Level " + lno);

            // DB code 
            ParseQuery<ParseObject> query49 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            // The totals are read here, before the query, so the continuation writes the values as
            // they stood at completion.
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // FirstAsync looks up the first UserDataTable row whose user_name matches the current
            // user, and the continuation overwrites two totals and saves the row. Inside the
            // lambda, t is the query Task, not the field t. The task is not awaited, so Join
            // returns at once.
            query49.FirstAsync().ContinueWith(t =>
            {
                ParseObject conq = t.Result;
                conq["total_coin_count"] = totalCoins;
                conq["total_hint_used_count"] = totalHints;
                conq.SaveAsync();
                return;
            }
            );



        }


    }
    /// <summary>
    /// For each group still pending, sets its flag true only when the ForJoin69 distance value is
    /// under 0.6, the H collider has the expected name, and its position equals the M transform on
    /// one axis; any failed test sets it false, so moving a piece away clears readiness. Flags of
    /// joined groups are left unchanged.
    /// </summary>
    void JoiningFlag()
    {
        if (neu)
        {
            if (ForJoin69.DeD < 0.6 && ForJoin69.HeD.collider.name == "u")
            {
                // The D groups compare x, which needs both to be in the same column. The test is
                // exact equality, so it depends on the whole-number snapping done in ObjEnded.
                if (ForJoin69.HeD.collider.transform.position.x == ForJoin69.MeD.position.x)
                {
                    FeD = true;
                }
                else
                {
                    FeD = false;
                }
            }
            else
            {
                FeD = false;
            }
        }
        if (gym)
        {
            if (ForJoin69.DyD < 0.6 && ForJoin69.HyD.collider.name == "m2")
            {
                if (ForJoin69.HyD.collider.transform.position.x == ForJoin69.MyD.position.x)
                {
                    FyD = true;
                }
                else
                {
                    FyD = false;
                }
            }
            else
            {
                FyD = false;
            }
        }
        if (ort)
        {
            if (ForJoin69.Do2D < 0.6 && ForJoin69.Ho2D.collider.name == "r3")
            {
                if (ForJoin69.Ho2D.collider.transform.position.x == ForJoin69.Mo2D.position.x)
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
            // ort sets two flags, and Join requires both.
            if (ForJoin69.Dt2D < 0.6 && ForJoin69.Ht2D.collider.name == "h3")
            {
                if (ForJoin69.Ht2D.collider.transform.position.x == ForJoin69.Mt2D.position.x)
                {
                    Ft2D = true;
                }
                else
                {
                    Ft2D = false;
                }
            }
            else
            {
                Ft2D = false;
            }
        }
        // car also sets two flags, and Join requires both.
        if (car)
        {
            if (ForJoin69.Dc1D < 0.6 && ForJoin69.Hc1D.collider.name == "a2")
            {
                if (ForJoin69.Hc1D.collider.transform.position.x == ForJoin69.Mc1D.position.x)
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
            if (ForJoin69.Dd2D < 0.6 && ForJoin69.Hd2D.collider.name == "i1")
            {
                if (ForJoin69.Hd2D.collider.transform.position.x == ForJoin69.Md2D.position.x)
                {
                    Fd2D = true;
                }
                else
                {
                    Fd2D = false;
                }
            }
            else
            {
                Fd2D = false;
            }
        }
        if (psy)
        {
            if (ForJoin69.DyR < 0.6 && ForJoin69.HyR.collider.name == "c")
            {
                // The R groups compare y instead, which needs both to be in the same row.
                if (ForJoin69.HyR.collider.transform.position.y == ForJoin69.MyR.position.y)
                {
                    FyR = true;
                }
                else
                {
                    FyR = false;
                }
            }
            else
            {
                FyR = false;
            }
        }
        if (der)
        {
            if (ForJoin69.DmR < 0.6 && ForJoin69.HmR.collider.name == "a")
            {
                if (ForJoin69.HmR.collider.transform.position.y == ForJoin69.MmR.position.y)
                {
                    FmR = true;
                }
                else
                {
                    FmR = false;
                }
            }
            else
            {
                FmR = false;
            }
        }
        if (phy)
        {
            if (ForJoin69.Ds2R < 0.6 && ForJoin69.Hs2R.collider.name == "i")
            {
                if (ForJoin69.Hs2R.collider.transform.position.y == ForJoin69.Ms2R.position.y)
                {
                    Fs2R = true;
                }
                else
                {
                    Fs2R = false;
                }
            }
            else
            {
                Fs2R = false;
            }
        }
    }
}

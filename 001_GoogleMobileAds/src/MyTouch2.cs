/*
 * Drives a touch puzzle scene: one finger drags either a piece, lifted to depth -2 while held, or
 * the board named GameObject, whose pan is clamped by the camera's orthographic size, while two
 * fingers block dragging until all fingers lift. On release ObjEnded snaps the dragged item to
 * whole units, and piece moves are recorded in pos so a release while NewRay.flag is set can step
 * back to an earlier spot. Six frames after a release Update calls Join, which has JoiningFlag
 * refresh the contact flags from ForJoin2 and re-parents each group whose contacts all line up.
 * When all six group flags are cleared the level ends: effects play, progress goes to PlayerPrefs,
 * an event goes to Flurry and totals to Parse, and 180 frames later the level-complete panel
 * animates in.
 */
using UnityEngine;
using Parse;

public class MyTouch2 : MonoBehaviour
{
    /// <summary>
    /// Six group flags, static so other scripts can read them; each stays true until Join merges
    /// that group, and Update handles drags only while at least one is true. Start sets them again
    /// because static fields keep their values across scene loads.
    /// </summary>
    public static bool gau, gra, ora, man, app, str;
    /// <summary>
    /// Contact flags rewritten by JoiningFlag; Join merges a group only when every flag it tests is
    /// true, e.g. gau needs FaR and FvR while str needs FtD, FwD and Fe3D.
    /// </summary>
    bool FaR = false, FvR = false, Fa2R = false, Fp1R = false, FrD = false, FnD = false, Fn1D = false, Fp1D = false, FtD = false, FwD = false, Fe3D = false;
    /// <summary>
    /// i is the last index written into pos and j the index ObjEnded falls back to; both restart at
    /// -1 when a piece drag begins. w1 caps the connect sound: count below 6 plays it, so only the
    /// first five merges do.
    /// </summary>
    int i = -1, w1 = 6, j;
    bool music;
    bool isdown = false;
    /// <summary>
    /// Drag state shared across phases: scanPos is where the item stood at Began, offset keeps the
    /// finger's grab point, screenPoint.z fixes the depth used for every later screen-to-world
    /// conversion, and TempPos is the last recorded piece position.
    /// </summary>
    Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
    float l;
    Transform t;
    bool mov;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// over is set when the level ends and makes Update count timer frames; work gates all dragging
    /// and is cleared once the 180-frame delay has passed.
    /// </summary>
    public static bool over;
    public static bool work;
    int timer = 0;
    /// <summary>
    /// Position history of the current piece drag, one entry per distinct frame position while
    /// NewRay.flag is false; since i restarts at -1 on each Began, the 5000 entries bound the
    /// distinct positions one drag may record.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    Animator light;
    public Transform mid;
    public static int levelno;
    /// <summary>
    /// Number of groups merged so far in this scene; only compared with w1.
    /// </summary>
    int count = 0;
    /// <summary>
    /// After a release w is set and wait counts frames; Join runs on the sixth Update after the
    /// release, then both reset.
    /// </summary>
    int wait;
    bool w;
    public AudioClip connect, success;
    GameObject back, hcoin, bulb, rajmudra;
    /// <summary>
    /// lno is the scene index read in Start and used as the Flurry event number.
    /// </summary>
    int lno, coin;

    void Start()
    { 
        // back, hcoin, bulb and rajmudra are only used at level end, while the GetComponent calls
        // below need their named objects to exist as soon as the scene starts.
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
        // Every group and contact flag is reset here, along with over and work, since statics
        // would otherwise carry values from the previous scene.
        gau = gra = ora = man = app = str = true;
        FaR = FvR = Fa2R = Fp1R = FrD = FnD = Fn1D = Fp1D = FtD = FwD = Fe3D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // The four end-of-level emitters stay off and hidden until Join turns them on at
        // completion.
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
        // Coin reward, triggered by another script setting soldavik_demo.incr_coin. Coins are
        // added only on the first pass of a level: with loadedLevel 3 and LevelCount 3, coins rise
        // by 5 and LevelCount becomes 4, so a later replay of level 3 finds 4 > 3 and adds
        // nothing. The flag is cleared either way so the check runs once per trigger.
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
        if (over == true)
        {
            timer++;
        }
        // Past 180 counted frames the level-complete panel animates in and dragging stops. timer
        // is left as is, so after that this branch runs each frame, setting the same values again.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        // Two or more fingers (a pinch) clear mov, and it returns only when no finger is down, so
        // lifting one finger of a pinch does not start a drag with the other.
        int touchCount = Input.touchCount;
        if (touchCount == 0)
        {
            mov = true;
        }
        if (touchCount >= 2)
        {
            mov = false;
        }
        // Touch input is ignored once all six groups have merged.
        if (gau || gra || ora || man || app || str)
        {
            if (mov && work && touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {

                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;

                    // g is cleared before the raycast so later phases skip a touch that hit
                    // nothing.
                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Hits on the board surface, the names L, B, U, R and the menu buttons are
                        // not dragged. For any other hit the parent transform is what moves;
                        // parents in the UI list below are left where they are, and anything else
                        // is raised to z = -2, in front of resting pieces at -1, and starts a
                        // drag.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            t = g.transform.parent;
                            // i and j at -1 mean nothing has been recorded yet for this drag.
                            i = j = -1;
                            print(t.name);
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                // Assigns the position unchanged, so UI parents do not move.
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjBegan(t);
                            }
                        }
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }

                // Moved and Stationary phases both call ObjMove with g and t from the Began phase;
                // a touch that began on nothing leaves g null and is skipped.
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
                            // Re-applies z = -2 on every frame of the drag so the piece stays in
                            // front while held.
                            t.position = new Vector3(t.position.x, t.position.y, -2);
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
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }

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
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjEnded(t);
                        }
                    }
                    if (g.name == "Plane")
                    {
                        ObjEnded(t);
                    }
                    // Every release of a touch that began on an object arms the delayed Join,
                    // whether a piece, the board or an excluded name was hit.
                    w = true;
                }
            }
        }
    }

    /// <summary>
    /// Called at Began for both pieces and the board; stores what ObjMove and ObjEnded need.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;

        // screenPoint.z is the item's depth from the camera, reused for every move so the finger
        // maps onto the item's plane.
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);

        // For a piece at world (2, 3) touched at a spot mapping to (2.4, 2.8), offset's x and y
        // are (-0.4, 0.2), and ObjMove adds it back so the piece keeps that spacing from the
        // finger instead of jumping under it.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

        TempPos = t1.position;
    }

    void ObjMove(Transform t1)
    {
        // Same depth as at Began, so the result stays in the item's plane.
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The board pans inside a box that grows as the camera zooms in (smaller orthographic
        // size). Example: size 12.5 hits the 12-13 band and clamps x and y to [-3, 3]; size 8.5
        // allows x in [-5, 5] and y in [-7, 7]. Above 14.4 up to 15 the board is pinned at 0, 0,
        // and a size outside 8 to 15 matches no band, so the board does not move. camera is the
        // Camera on this script's object.
        if (t1.name == "GameObject")
        {
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f)
            {
                if (curPosition.x > 0)
                    curPosition.x = 0;
                if (curPosition.x < -0)
                    curPosition.x = -0;
                if (curPosition.y > 0)
                    curPosition.y = 0;
                if (curPosition.y < -0)
                    curPosition.y = -0;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
            {
                if (curPosition.x > 1)
                    curPosition.x = 1;
                if (curPosition.x < -1)
                    curPosition.x = -1;
                if (curPosition.y > 1)
                    curPosition.y = 1;
                if (curPosition.y < -1)
                    curPosition.y = -1;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
            {
                if (curPosition.x > 2)
                    curPosition.x = 2;
                if (curPosition.x < -2)
                    curPosition.x = -2;
                if (curPosition.y > 2)
                    curPosition.y = 2;
                if (curPosition.y < -2)
                    curPosition.y = -2;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
            {
                if (curPosition.x > 3)
                    curPosition.x = 3;
                if (curPosition.x < -3)
                    curPosition.x = -3;
                if (curPosition.y > 3)
                    curPosition.y = 3;
                if (curPosition.y < -3)
                    curPosition.y = -3;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
            {
                if (curPosition.x > 3)
                    curPosition.x = 3;
                if (curPosition.x < -3)
                    curPosition.x = -3;
                if (curPosition.y > 4)
                    curPosition.y = 4;
                if (curPosition.y < -4)
                    curPosition.y = -4;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
            {
                if (curPosition.x > 4)
                    curPosition.x = 4;
                if (curPosition.x < -4)
                    curPosition.x = -4;
                if (curPosition.y > 5)
                    curPosition.y = 5;
                if (curPosition.y < -5)
                    curPosition.y = -5;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
            {
                if (curPosition.x > 4)
                    curPosition.x = 4;
                if (curPosition.x < -4)
                    curPosition.x = -4;
                if (curPosition.y > 6)
                    curPosition.y = 6;
                if (curPosition.y < -6)
                    curPosition.y = -6;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
            {
                if (curPosition.x > 5)
                    curPosition.x = 5;
                if (curPosition.x < -5)
                    curPosition.x = -5;
                if (curPosition.y > 7)
                    curPosition.y = 7;
                if (curPosition.y < -7)
                    curPosition.y = -7;
                t1.position = curPosition;
            }
        }
        else
        {
            // A piece follows the finger freely; its path is recorded only while NewRay.flag is
            // false, and an entry is added only when the position differs from the last one, so a
            // still finger adds nothing. j follows i so a release returns to the newest recorded
            // spot.
            t1.position = curPosition;
            if (NewRay.flag == false)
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
            // Flags are refreshed on every move so they track the piece while it is held.
            JoiningFlag();
        }
    }

    void ObjEnded(Transform t1)
    {
        // Snap to whole units: a release at (3.4, -1.6) gives (3, -2). Mathf.Round sends halves to
        // the even number, so 2.5 becomes 2.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);

        if (t1.name == "GameObject")
        {
            // The board keeps its depth and only snaps x and y.
            t1.position = new Vector3(x, y, t1.position.z);
        }

        if (t1.name != "GameObject")
        {
            // While NewRay.flag is set the release spot is rejected: with no history the piece
            // returns to TempPos, otherwise to the rounded newest entry pos[j].
            if (NewRay.flag == true)
            {
                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                {
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
                }
            }
            else
            {
                // No block: keep the snapped release spot, still at -2 for now.
                t1.position = new Vector3(x, y, -2);
            }

            // Final depth -1 drops the piece back below one being dragged at -2. When blocked, it
            // steps back one, then two, entries in the history to clear the overlap; once j reaches
            // -1 it goes back to where the drag began.
            if (NewRay.flag == true)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    // Example: with j = 4 the piece goes to rounded pos[3]; if NewRay.flag is
                    // still set, on to pos[2]. From j = 0 one step reaches -1 and uses scanPos,
                    // where the drag started.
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
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
                        }
                    }
                    NewRay.doray = false;
                }
            }
            else
            {
                // x and y were already snapped above; only the depth drops to -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }

    void Join()
    {
        // imp starts as the board and ends as the parent of the last group merged in this call; at
        // completion every transform under it moves to mid.
        Transform imp = plane;
        JoiningFlag();
        JoiningFlag();
        // Each block below merges one group once: when all its contact flags are true, count
        // rises, the connect sound plays for the first five merges, and every transform under each
        // listed H object, except that object itself, moves under the parent of the group's M
        // object. GetComponentsInChildren includes the root, hence the name test; DetachChildren
        // before re-parenting flattens nested pieces so each sits directly under imp. Run-tagged
        // pieces become visible, and clearing the group flag stops the merge repeating.
        if (gau == true)
        {
            if (FaR && FvR)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                imp = ForJoin2.MaR.parent;
                Transform[] child = ForJoin2.HaR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.HaR.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                child = ForJoin2.HvR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.HvR.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                gau = false;

            }

        }
        if (gra == true)
        {
            if (Fa2R && Fp1R)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                imp = ForJoin2.Ma2R.parent;
                Transform[] child = ForJoin2.Ha2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.Ha2R.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                child = ForJoin2.Hp1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.Hp1R.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                gra = false;

            }
        }

        if (ora == true)
        {
            if (FrD && FnD)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                imp = ForJoin2.MrD.parent;
                Transform[] child = ForJoin2.HrD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.HrD.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                child = ForJoin2.HnD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.HnD.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                ora = false;

            }

        }

        // man and app each depend on a single contact flag and str on three; the merge steps are
        // the same as above.
        if (man == true)
        {
            if (Fn1D)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                imp = ForJoin2.Mn1D.parent;
                Transform[] child = ForJoin2.Hn1D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.Hn1D.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                man = false;
            }
        }

        if (app == true)
        {
            if (Fp1D)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                imp = ForJoin2.Mp1D.parent;
                Transform[] child = ForJoin2.Hp1D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.Hp1D.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                app = false;
            }
        }

        if (str == true)
        {
            if (FtD && FwD && Fe3D)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                imp = ForJoin2.MtD.parent;
                Transform[] child = ForJoin2.HtD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.HtD.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                child = ForJoin2.HwD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.HwD.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                child = ForJoin2.He3D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform cl in child)
                {
                    if (cl.name != ForJoin2.He3D.transform.name)
                    {
                        cl.DetachChildren();
                        cl.parent = imp;
                        if (cl.tag == "Run")
                            cl.renderer.enabled = true;
                    }
                }
                str = false;

            }
        }
        // Runs once: music is cleared inside, so later Join calls skip this even though all group
        // flags stay false.
        if (gau == false && gra == false && ora == false && man == false && app == false && str == false && music==true)
        {
            // Locks the view: pinch zoom and BackClick stop, the back, hcoin, rajmudra and bulb
            // objects are hidden, and back, rajmudra and bulb also lose their colliders so touches
            // no longer reach them.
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
            this.gameObject.GetComponent<BackClick>().enabled = false;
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
            // Gathers everything under imp into mid, then centres mid and the board and sets the
            // zoom to 14, which falls in ObjMove's 14-14.4 band and keeps any board pan within one
            // unit.
            Transform[] obj = imp.transform.GetComponentsInChildren<Transform>();
            foreach (Transform det in obj)
            {
                if (det.name != mid.name)
                {
                    det.DetachChildren();
                    det.parent = mid;
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 14;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Starts the 180-frame countdown in Update before the level-complete panel appears.
            over = true;

            levelno = Application.loadedLevel + 1;
            // Same first-pass test as the coin reward in Update: soldavik_demo.dowork is set only
            // when LevelCount has not yet passed this scene index.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }

            // lno was read in Start, so the event name is Level plus the scene index, e.g. Level
            // 3.
            FlurryManager.logEvent("Level " + lno);

            // Looks up the row for the logged-in user by name and, when the query completes,
            // writes the current coin and hint totals and saves without waiting. Inside the lambda
            // t is the query task, not the dragged transform field; if the query fails, reading
            // t.Result throws inside the continuation and nothing is saved.
            ParseQuery<ParseObject> upd = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            upd.FirstAsync().ContinueWith(t =>
            {

                ParseObject achievement1 = t.Result;

                 
                // Values were read from PlayerPrefs on the main thread, before the query.
                achievement1["total_coin_count"] = totalCoins;
                achievement1["total_hint_used_count"] = totalHints;
                achievement1.SaveAsync();
            });
        }
    }

    /// <summary>
    /// Each contact flag is true only when its ForJoin2 D value is below 0.6, the collider reported
    /// by its H field has the expected name, and that collider's position equals the M transform's
    /// on one axis: x for ora, man, app and str, y for gau and gra. The exact float compare relies
    /// on ObjEnded snapping pieces to whole numbers. Example: DrD 0.4, collider named a, both x at
    /// 3 gives FrD true; x at 3 and 4 gives false. Flags of merged groups keep their last values.
    /// </summary>
    void JoiningFlag()
    {
        if (ora == true)
        {
            if (ForJoin2.DrD < 0.6 && ForJoin2.HrD.collider.name == "a")
                if (ForJoin2.HrD.collider.transform.position.x == ForJoin2.MrD.position.x)
                {
                    FrD = true;
                }
                else FrD = false;
            else FrD = false;
            if (ForJoin2.DnD < 0.6 && ForJoin2.HnD.collider.name == "g1")
                if (ForJoin2.HnD.collider.transform.position.x == ForJoin2.MnD.position.x)
                {
                    FnD = true;
                }
                else FnD = false;
            else FnD = false;
        }
        if (man == true)
        {
            if (ForJoin2.Dn1D < 0.6 && ForJoin2.Hn1D.collider.name == "g2")
                if (ForJoin2.Hn1D.collider.transform.position.x == ForJoin2.Mn1D.position.x)
                {
                    Fn1D = true;
                }
                else Fn1D = false;
            else Fn1D = false;
        }
        if (app == true)
        {
            if (ForJoin2.Dp1D < 0.6 && ForJoin2.Hp1D.collider.name == "l")
                if (ForJoin2.Hp1D.collider.transform.position.x == ForJoin2.Mp1D.position.x)
                {
                    Fp1D = true;
                }
                else Fp1D = false;
            else Fp1D = false;
        }
        if (str == true)
        {
            if (ForJoin2.DtD < 0.6 && ForJoin2.HtD.collider.name == "r2")
                if (ForJoin2.HtD.collider.transform.position.x == ForJoin2.MtD.position.x)
                {
                    FtD = true;
                }
                else FtD = false;
            else FtD = false;
            if (ForJoin2.DwD < 0.6 && ForJoin2.HwD.collider.name == "b")
                if (ForJoin2.HwD.collider.transform.position.x == ForJoin2.MwD.position.x)
                {
                    FwD = true;
                }
                else FwD = false;
            else FwD = false;
            if (ForJoin2.De3D < 0.6 && ForJoin2.He3D.collider.name == "r3")
                if (ForJoin2.He3D.collider.transform.position.x == ForJoin2.Me3D.position.x)
                {
                    Fe3D = true;
                }
                else Fe3D = false;
            else Fe3D = false;
        }
        if (gau == true)
        {
            if (ForJoin2.DaR < 0.6 && ForJoin2.HaR.collider.name == "v")
                if (ForJoin2.HaR.collider.transform.position.y == ForJoin2.MaR.position.y)
                {
                    FaR = true;
                }
                else FaR = false;
            else FaR = false;
            if (ForJoin2.DvR < 0.6 && ForJoin2.HvR.collider.name == "a1")
                if (ForJoin2.HvR.collider.transform.position.y == ForJoin2.MvR.position.y)
                {
                    FvR = true;
                }
                else FvR = false;
            else FvR = false;
        }
        if (gra == true)
        {
            if (ForJoin2.Da2R < 0.6 && ForJoin2.Ha2R.collider.name == "p1")
                if (ForJoin2.Ha2R.collider.transform.position.y == ForJoin2.Ma2R.position.y)
                {
                    Fa2R = true;
                }
                else Fa2R = false;
            else Fa2R = false;
            if (ForJoin2.Dp1R < 0.6 && ForJoin2.Hp1R.collider.name == "e1")
                if (ForJoin2.Hp1R.collider.transform.position.y == ForJoin2.Mp1R.position.y)
                {
                    Fp1R = true;
                }
                else Fp1R = false;
            else Fp1R = false;
        }
    }

}

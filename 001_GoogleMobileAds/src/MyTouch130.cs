/*
 * Drives one puzzle level by touch. A single finger drags either the board (the object named
 * GameObject) within zoom-dependent bounds, or a piece, whose path is recorded so that a rejected
 * drop can step back. On every drag frame, and again shortly after each release, JoiningFlag
 * compares ForJoin130's pieces with their targets and sets one F flag per required match. Join
 * then merges each group whose flags are all set: it re-parents the group's children under the
 * target's parent and shows parts by tag. Ten public static group flags start true in Start, and
 * each is cleared once its group is merged. When all ten are false, Join runs a finish that hides
 * the level controls, plays effects, centers the board, logs the level and updates the user's
 * totals in Parse, and sets over so that Update shows the level-complete panel 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch130 : MonoBehaviour {

    /// <summary>
    /// Index of the last position stored in pos during the current drag; -1 means nothing has been
    /// stored yet. It is reset together with j on each touch Began.
    /// </summary>
    int i = -1;
    /// <summary>
    /// Cursor into pos that ObjEnded uses to step back. ObjMove keeps it equal to i while
    /// NewRay.flag is false, and ObjEnded lowers it by up to two.
    /// </summary>
    int j;
    /// <summary>
    /// Match results written by JoiningFlag and read by Join. Names ending in R are matched on
    /// equal y, names ending in D on equal x. Each is recomputed on every check, so a match turns
    /// false again if the piece moves away before Join runs.
    /// </summary>
    bool FaR, FuR, FtR, Fp1R, Fe1R, FiR, Fo2R, Fc3R, Fe6R, FmD, Ft1D, Fa3D, Fo2D, FhD, Fu1D;
    /// <summary>
    /// One flag per group still to be joined, all set true in Start. Join clears a group's flag
    /// after merging it. Once all ten are false, Update stops handling touches and Join's finish
    /// block can run. Being static, the values are shared by every instance and by other scripts.
    /// </summary>
    public static bool cal, penc, pen, boo, scr, com, era, glo, cha, rul;
    /// <summary>
    /// Guards the finish block in Join so that it runs once; the block clears it.
    /// </summary>
    bool music;
    bool isdown;
    Vector3 scanPos;
    Vector3 offset;
    Vector3 screenPoint;
    private Vector3 TempPos;
    /// <summary>
    /// Set by Join's finish block; while it is true, Update counts timer up each frame.
    /// </summary>
    public static bool over;
    /// <summary>
    /// Frames counted since over was set; once it passes 180, the level-complete panel is animated
    /// in.
    /// </summary>
    int timer;
    Animator light;
    float l;
    /// <summary>
    /// Join plays the connect clip only while count is below this value, so merges 1 to 9 make a
    /// sound and any later ones are silent.
    /// </summary>
    int w1 = 10;
    /// <summary>
    /// Caches the scene objects this script drives, looked up by name, so each of those names must
    /// exist in the scene or the chained GetComponent or a later use throws. Resets every group to
    /// pending and every match flag to false, hides the four end particle emitters, turns the light
    /// animator off and re-enables touch handling through work.
    /// </summary>
    void Start()
    {
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
        cal = rul = cha = glo = era = com = scr = boo = pen = penc = true;
        FaR = FuR = FtR = Fp1R = Fe1R = FiR = Fo2R = Fc3R = Fe6R = FmD = Ft1D = Fa3D = Fo2D = FhD = Fu1D = false;
        music = true;
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
        // lno keeps this level's build index for the event logged at the finish.
        lno = Application.loadedLevel;
        print(lno);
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

    /// <summary>
    /// Cleared once the level-complete panel appears, after which Update ignores all touches.
    /// Public static, so other scripts can read or set it.
    /// </summary>
    public static bool work;
    /// <summary>
    /// count is the number of group merges so far and is compared with w1 for sound. wait counts
    /// frames after a release before Join runs.
    /// </summary>
    int count, wait;
    /// <summary>
    /// Set when a touch ends on a collider; it starts the wait countdown in Update.
    /// </summary>
    bool w;

    /// <summary>
    /// Runs once per frame. It applies a pending coin reward, runs Join a few frames after a
    /// release and times the completion panel. It then routes a single touch to ObjBegan, ObjMove
    /// or ObjEnded according to its phase. Touch handling requires mov and work to be true and at
    /// least one group to be pending.
    /// </summary>
    void Update() {

        // The reward is given only when the saved LevelCount is at most this level's build index,
        // and LevelCount is then raised to index + 1, so a replay earns nothing. Example: at build
        // index 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4; on a replay 4 <= 3
        // is false. The request flag is cleared in both cases.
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
        // The release that sets w comes later in the same frame, so wait reaches 6 and Join runs
        // on the sixth frame after the release; then both are reset.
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
        // After the finish sets over, timer counts frames. Once it passes 180 (three seconds at 60
        // frames per second), the LevelComplete animator is switched on and work is cleared, which
        // stops all further dragging.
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

        // Two or more fingers clear mov, so a pinch never drags anything. mov comes back only when
        // every finger is lifted, so one finger left over from a pinch does not drag either.
        int touches = Input.touchCount;

        if (touches == 0)
        {
            mov = true;
        }
        if (touches >= 2)
        {
            mov = false;
        }
        // With every group joined, input is ignored from here on. The reward, the Join countdown
        // and the panel timer above still run.
        if (cal == false && penc == false && pen == false && boo == false
           && scr == false && com == false && era == false && glo == false && cha == false && rul == false)
        {
            return;
        }

        if (mov == true && work == true)
        {
            if (touches == 1)
            {
                Touch touch = Input.GetTouch(0);
                // g and t are set only on Began. The Moved, Stationary and Ended branches reuse
                // them, and skip a touch that did not begin on a collider (g is null).
                if (touch.phase == TouchPhase.Began)
                {

                    // Clearing g before the raycast stops a miss from reusing the object hit by an
                    // earlier touch.
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit1;
                    g = null;
                    if (Physics.Raycast(ray, out hit1))
                    {
                        g = hit1.collider.gameObject;
                        // Hits on the plane and on the controls named L, B, U, R, levels, next,
                        // replay and play are not handled here. What gets dragged is the hit
                        // collider's parent, not the collider itself.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            t = g.transform.parent;
                            // A new drag starts with an empty position history.
                            i = j = -1;
                            print(t.name);
                            // Parents with these names stay where they are, because the assignment
                            // writes back the same position and no drag is started.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                // Other parents are pulled to z = -2 while held; ObjEnded sets z
                                // to -1 after release.
                                t.position = new Vector3(t.position.x, t.position.y, -2);

                                ObjBegan(t);
                            }
                        }
                        // A hit on the plane drags the plane's parent, and that object's z is left
                        // unchanged.
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }

                    }

                }

                // Moved and Stationary are handled alike: both call ObjMove, so a finger held
                // still still re-applies the clamp and the joining check each frame.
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
                // The release snaps the object through ObjEnded. w is then set for any release
                // whose touch began on a collider, including the named controls that were not
                // dragged, so Join runs six frames later.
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
                    w = true;
                }
            }
        }
    }
    /// <summary>
    /// Parent under which the whole assembled figure is gathered at the finish; it is assigned in
    /// the Inspector.
    /// </summary>
    public Transform mid;
    /// <summary>
    /// Build index of the next level, set by the coin reward and by the finish block; public static
    /// so other scripts can read it.
    /// </summary>
    public static int levelno;
    int lno;
    /// <summary>
    /// Prepares a drag by storing the start position in scanPos and TempPos, plus the object's
    /// screen depth, so that ObjMove converts finger positions at the same distance. offset keeps
    /// the grab point under the finger instead of jumping the pivot to it. Example: for an object
    /// at (2, 1) touched at world point (2.5, 0.5), the x and y of offset are (-0.5, 0.5).
    /// </summary>
    void ObjBegan(Transform t1)
    {

        scanPos = t1.position;

        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;

        if (t1.name != "GameObject")
        {

        }
    }
    /// <summary>
    /// Moves the held object to the finger's world point, at the depth captured in ObjBegan, plus
    /// offset. The board is clamped to a box that grows as the orthographic camera zooms in. Pieces
    /// follow freely, record their path and re-run JoiningFlag.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 cursorPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

        // camera is the Camera on this script's own object. Bands by orthographic size: above 14.4
        // up to 15 locks x and y at 0; 14 to 14.4 allows ±1; 13 to 14 allows ±2; 12 to 13 allows
        // ±3; 11 to 12 allows x ±3, y ±4; 10 to 11 allows x ±4, y ±5; 9 to 10 allows x ±4, y ±6; 8
        // to 9 allows x ±5, y ±7. Sizes outside 8 to 15 match no band, and the board does not
        // move. Example: size 12.5 with cursor (4.2, -1) gives (3, -1).
        if (t1.name == "GameObject")
        {
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
            {

                if (cursorPosition.x > 0.0f)
                    cursorPosition.x = 0.0f;
                if (cursorPosition.x < -0)
                    cursorPosition.x = -0;
                if (cursorPosition.y > 0.0f)
                    cursorPosition.y = 0.0f;
                if (cursorPosition.y < -0f)
                    cursorPosition.y = -0f;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {

                if (cursorPosition.x > 1.0f)
                    cursorPosition.x = 1.0f;
                if (cursorPosition.x < -1)
                    cursorPosition.x = -1;
                if (cursorPosition.y > 1f)
                    cursorPosition.y = 1f;
                if (cursorPosition.y < -1)
                    cursorPosition.y = -1;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (cursorPosition.x > 2.0f)
                    cursorPosition.x = 2.0f;
                if (cursorPosition.x < -2)
                    cursorPosition.x = -2;
                if (cursorPosition.y > 2f)
                    cursorPosition.y = 2f;
                if (cursorPosition.y < -2)
                    cursorPosition.y = -2;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (cursorPosition.x > 3.0f)
                    cursorPosition.x = 3.0f;
                if (cursorPosition.x < -3)
                    cursorPosition.x = -3;
                if (cursorPosition.y > 3f)
                    cursorPosition.y = 3f;
                if (cursorPosition.y < -3)
                    cursorPosition.y = -3;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {

                if (cursorPosition.x > 3.0f)
                    cursorPosition.x = 3.0f;
                if (cursorPosition.x < -3)
                    cursorPosition.x = -3;
                if (cursorPosition.y > 4f)
                    cursorPosition.y = 4f;
                if (cursorPosition.y < -4)
                    cursorPosition.y = -4;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (cursorPosition.x > 4.0f)
                    cursorPosition.x = 4.0f;
                if (cursorPosition.x < -4)
                    cursorPosition.x = -4;
                if (cursorPosition.y > 5f)
                    cursorPosition.y = 5f;
                if (cursorPosition.y < -5)
                    cursorPosition.y = -5;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (cursorPosition.x > 4.0f)
                    cursorPosition.x = 4.0f;
                if (cursorPosition.x < -4)
                    cursorPosition.x = -4;
                if (cursorPosition.y > 6f)
                    cursorPosition.y = 6f;
                if (cursorPosition.y < -6)
                    cursorPosition.y = -6;
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (cursorPosition.x > 5.0f)
                    cursorPosition.x = 5.0f;
                if (cursorPosition.x < -5)
                    cursorPosition.x = -5;
                if (cursorPosition.y > 7f)
                    cursorPosition.y = 7f;
                if (cursorPosition.y < -7)
                    cursorPosition.y = -7;
                t1.position = cursorPosition;
            }



        }
        else
        {
            // Pieces are not clamped and follow the finger anywhere.
            t1.position = cursorPosition;


            // While NewRay.flag is false, the path is recorded. The first call stores the position
            // at index 0, and later calls add an entry only when the piece has moved since the
            // last stored point, so a still finger adds nothing. Example: positions (1,1), (1,1),
            // (2,1) store two entries; i ends at 1 and j follows it.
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
            // Checked on every drag frame so that the match flags track the piece as it moves.
            JoiningFlag();
        }
    }
    /// <summary>
    /// Finishes a drag. The board is snapped to whole x and y. A piece is normally snapped to whole
    /// coordinates at z -1. When NewRay.flag is set, the piece is instead sent back along its
    /// recorded path. Every piece branch clears NewRay.doray.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        float x = t1.position.x;
        float y = t1.position.y;
        if (t1.name == "GameObject")
        {

            t1.position = new Vector3(Mathf.Round(x), Mathf.Round(y), t1.position.z);

        }
        if (t1.name != "GameObject")
        {
            // First pass. With NewRay.flag set, the piece goes back to the drag's start if there
            // is no history, or else to the last recorded point, rounded. Without it, the drop
            // point is rounded. The second pass below can override this and always sets z.
            if (NewRay.flag == true)
            {
                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                    t1.position = new Vector3((Mathf.Round(pos[j].x)), (Mathf.Round(pos[j].y)), -2);
            }
            else
                t1.position = new Vector3(Mathf.Round(x), (Mathf.Round(y)), -2);

            // Second pass with NewRay.flag set. j steps back twice, because the inner check sees
            // the same flag, and the piece lands on an earlier recorded point or, once j reaches
            // -1, on the drag's start scanPos. Example: j = 4 ends at 2 and uses rounded pos[2]; j
            // = 1 goes to 0, then to -1, and uses scanPos.
            if (NewRay.flag == true)
            {

                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3((Mathf.Round(pos[j].x)), (Mathf.Round(pos[j].y)), -1);

                    if (NewRay.flag == true)
                    {
                        if (j == -1)
                        {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1);

                        }
                        else
                        {
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3((Mathf.Round(pos[j].x)), (Mathf.Round(pos[j].y)), -1);

                        }


                    }
                    NewRay.doray = false;
                }
            }
            else{
                // Update always passes t as t1, so the rounded x and y from the first pass are
                // kept and only z changes to -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }

           


        }
    }
    private Vector3 q, Border;

    /// <summary>
    /// Merges every pending group whose match flags are all set. When no group is left pending, it
    /// runs the finish once. The flags are refreshed through JoiningFlag before any are read,
    /// because ObjEnded may have snapped the piece after the last drag check. count_m starts as the
    /// board and ends as the parent of the last group merged in this call.
    /// </summary>
    void Join()
    {
        Transform count_m = plane;
        JoiningFlag();
        JoiningFlag();
        // A group merges only when all of its flags are set; cal needs FaR, FuR and FtR. Each
        // merge raises count, and the connect clip plays while count is below w1.
        if (cal == true)
        {
            if (FaR == true && FuR == true && FtR == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                // GetComponentsInChildren includes the root itself, and the name check skips it.
                // The array is taken before any re-parenting, so grandchildren freed by
                // DetachChildren are still reached later in the loop and also moved under count_m.
                // Children tagged Run are made visible.
                count_m = ForJoin130.MaR.parent;
                foreach (Transform child in ForJoin130.HaR.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.HaR.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }
                foreach (Transform child in ForJoin130.HuR.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.HuR.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }
                foreach (Transform child in ForJoin130.HtR.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.HtR.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }
                // Clearing the group flag makes this merge happen once and stops JoiningFlag from
                // updating this group.
                cal = false;

            }
        }

        // The same merge for penc, which needs Fe1R and FiR, into the parent of ForJoin130.Me1R.
        if (penc == true)
        {
            if (Fe1R == true && FiR == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Me1R.parent;
                foreach (Transform child in ForJoin130.He1R.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.He1R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }


                }
                foreach (Transform child in ForJoin130.HiR.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.HiR.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }


                penc = false;
            }
        }
        // Groups with a single flag (pen, boo, era, glo, cha, rul) merge from one source only.
        if (pen == true)
        {

            if (Fp1R == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Mp1R.parent;
                foreach (Transform child in ForJoin130.Hp1R.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.Hp1R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }
                }
                pen = false;

            }

        }
        if (boo == true)
        {
            if (Fo2R == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Mo2R.parent;
                foreach (Transform child in ForJoin130.Ho2R.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.Ho2R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        // This group reveals children tagged RunL instead of Run.
                        if (child.tag == "RunL")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }

                boo = false;

            }
        }
        // scr merges two sources: the first reveals children tagged RunR, the second children
        // tagged Run.
        if (scr == true)
        {
            if (Fc3R == true && Fe6R == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Mc3R.parent;
                foreach (Transform child in ForJoin130.Hc3R.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.Hc3R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "RunR")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }
                foreach (Transform child in ForJoin130.He6R.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.He6R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }
                scr = false;



            }
        }
        // com, era, glo, cha and rul use D flags, which JoiningFlag matches on equal x instead of
        // equal y.
        if (com == true)
        {
            if (FmD == true && Ft1D == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.MmD.parent;
                foreach (Transform child in ForJoin130.HmD.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.HmD.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }


                }
                foreach (Transform child in ForJoin130.Ht1D.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.Ht1D.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }
                com = false;

            }
        }
        if (era == true)
        {

            if (Fa3D == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Ma3D.parent;
                foreach (Transform child in ForJoin130.Ha3D.transform.GetComponentsInChildren<Transform>())
                {


                    if (child.name != ForJoin130.Ha3D.transform.name)
                    {

                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }


                }


                era = false;



            }
        }

        if (glo == true)
        {
            if (Fo2D == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Mo2D.parent;
                foreach (Transform child in ForJoin130.Ho2D.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.Ho2D.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }

                }

                glo = false;


            }

        }
        if (cha == true)
        {

            if (FhD == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.MhD.parent;
                foreach (Transform child in ForJoin130.HhD.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.HhD.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                        }
                    }


                }


                cha = false;



            }

        }
        if (rul == true)
        {

            if (Fu1D == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                count_m = ForJoin130.Mu1D.parent;
                foreach (Transform child in ForJoin130.Hu1D.transform.GetComponentsInChildren<Transform>())
                {
                    if (child.name != ForJoin130.Hu1D.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = count_m;
                        // rul reveals children tagged RunD.
                        if (child.tag == "RunD")
                        {
                            child.renderer.enabled = true;
                        }
                    }
                }
                rul = false;



            }
        }
        // Finish block, guarded by music so that it runs once. Pinch zoom and BackClick are
        // disabled. The previous, bulb and hrajmudra objects lose their renderer and collider, and
        // hcoin loses only its renderer.
        if (cal == false && penc == false && pen == false && boo == false
            && scr == false && com == false && era == false && glo == false && cha == false && rul == false && music == true)
        {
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
            // Every descendant of count_m except any object named like mid is moved under mid, so
            // the assembled figure moves as one. mid and the board are then centered at x = y = 0,
            // and the zoom is set to 12, which falls in the ±3 band of ObjMove.
            foreach (Transform child in count_m.transform.GetComponentsInChildren<Transform>())
            {


                if (child.name != mid.name)
                {

                    child.DetachChildren();
                    child.parent = mid;
                }


            }

            mid.position = new Vector3(0, 0, mid.position.z);

            camera.orthographicSize = 12;

            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // over starts Update's 180-frame countdown to the level-complete panel.
            over = true;
            levelno = Application.loadedLevel + 1;
            // As with the coin reward in Update, only a level not yet recorded in LevelCount sets
            // soldavik_demo.dowork.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }


            // Logs the completion under this level's build index.
            FlurryManager.logEvent("Level " + lno);

            // The coin and hint totals are read here on the main thread and captured by the
            // continuation. The continuation runs after the query returns the first UserDataTable
            // row for the logged-in user and writes both totals to that row; the save is not
            // awaited. ParseUser.CurrentUser must be set, or reading Username throws.
            int coinTotal = PlayerPrefs.GetInt("coins");
            int hintTotal = PlayerPrefs.GetInt("total_hint_used_count");
            var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            query.FirstAsync().ContinueWith(task =>
            {
                ParseObject userData = task.Result;
                userData["total_coin_count"] = coinTotal;
                userData["total_hint_used_count"] = hintTotal;
                userData.SaveAsync();
            });

        }
    }



    /// <summary>
    /// Recomputes the match flag of every pending group from ForJoin130's values. A flag is true
    /// only when the D value is below 0.6, the H collider has the expected name, and that
    /// collider's transform equals the M transform on x (D flags) or on y (R flags); otherwise the
    /// flag is set false. Example: DmD 0.59 with collider p1 at x 3 and MmD at x 3 sets FmD; DmD
    /// 0.6 or x 3.01 clears it. Joined groups are skipped, so their flags keep their last value.
    /// </summary>
    void JoiningFlag()
    {

        if (com == true)
        {
            // The position comparison is exact float equality, with no tolerance.
            if (ForJoin130.DmD < 0.6f && ForJoin130.HmD.collider.name == "p1")
            {
                if (ForJoin130.HmD.collider.transform.position.x == ForJoin130.MmD.position.x)
                {

                    FmD = true;
                }
                else
                    FmD = false;
            }
            else
                FmD = false;

            if (ForJoin130.Dt1D < 0.6f && ForJoin130.Ht1D.collider.name == "e3")
            {
                if (ForJoin130.Ht1D.collider.transform.position.x == ForJoin130.Mt1D.position.x)
                {

                    Ft1D = true;
                }
                else
                    Ft1D = false;
            }
            else
                Ft1D = false;


        }
        if (era == true)
        {
            if (ForJoin130.Da3D < 0.6f && ForJoin130.Ha3D.collider.name == "s")
            {
                if (ForJoin130.Ha3D.collider.transform.position.x == ForJoin130.Ma3D.position.x)
                {

                    Fa3D = true;
                }
                else
                    Fa3D = false;
            }
            else
                Fa3D = false;

        }
        if (glo == true)
        {
            if (ForJoin130.Do2D < 0.6f && ForJoin130.Ho2D.collider.name == "b1")
            {
                if (ForJoin130.Ho2D.collider.transform.position.x == ForJoin130.Mo2D.position.x)
                {

                    Fo2D = true;
                }
                else
                    Fo2D = false;
            }
            else
                Fo2D = false;



        }
        if (cha == true)
        {

            if (ForJoin130.DhD < 0.6f && ForJoin130.HhD.collider.name == "a2")
            {
                if (ForJoin130.HhD.collider.transform.position.x == ForJoin130.MhD.position.x)
                {

                    FhD = true;
                }
                else
                    FhD = false;
            }
            else
                FhD = false;

        }
        if (rul == true)
        {

            if (ForJoin130.Du1D < 0.6f && ForJoin130.Hu1D.collider.name == "l2")
            {
                if (ForJoin130.Hu1D.collider.transform.position.x == ForJoin130.Mu1D.position.x)
                {

                    Fu1D = true;
                }
                else
                    Fu1D = false;
            }
            else
                Fu1D = false;

        }

        // R groups compare y, so the piece must share the target's row.
        if (cal == true)
        {
            if (ForJoin130.DaR < 0.6f && ForJoin130.HaR.collider.name == "l")
            {
                if (ForJoin130.HaR.collider.transform.position.y == ForJoin130.MaR.position.y)
                {

                    FaR = true;
                }
                else
                    FaR = false;
            }
            else
                FaR = false;

            if (ForJoin130.DuR < 0.6f && ForJoin130.HuR.collider.name == "l1")
            {
                if (ForJoin130.HuR.collider.transform.position.y == ForJoin130.MuR.position.y)
                {

                    FuR = true;
                }
                else
                    FuR = false;
            }
            else
                FuR = false;

            if (ForJoin130.DtR < 0.6f && ForJoin130.HtR.collider.name == "o1")
            {
                if (ForJoin130.HtR.collider.transform.position.y == ForJoin130.MtR.position.y)
                {

                    FtR = true;
                }
                else
                    FtR = false;
            }
            else
                FtR = false;

        }
        if (penc == true)
        {
            if (ForJoin130.De1R < 0.6f && ForJoin130.He1R.collider.name == "n")
            {
                if (ForJoin130.He1R.collider.transform.position.y == ForJoin130.Me1R.position.y)
                {

                    Fe1R = true;
                }
                else
                    Fe1R = false;
            }
            else
                Fe1R = false;

            // Expected names repeat across groups: l2 here and in rul, e2 in pen and scr.
            if (ForJoin130.DiR < 0.6f && ForJoin130.HiR.collider.name == "l2")
            {
                if (ForJoin130.HiR.collider.transform.position.y == ForJoin130.MiR.position.y)
                {

                    FiR = true;
                }
                else
                    FiR = false;
            }
            else
                FiR = false;

        }

        if (pen == true)
        {
            if (ForJoin130.Dp1R < 0.6f && ForJoin130.Hp1R.collider.name == "e2")
            {
                if (ForJoin130.Hp1R.collider.transform.position.y == ForJoin130.Mp1R.position.y)
                {

                    Fp1R = true;
                }
                else
                    Fp1R = false;
            }
            else
                Fp1R = false;

        }
        if (boo == true)
        {
            if (ForJoin130.Do2R < 0.6f && ForJoin130.Ho2R.collider.name == "o3")
            {
                if (ForJoin130.Ho2R.collider.transform.position.y == ForJoin130.Mo2R.position.y)
                {

                    Fo2R = true;
                }
                else
                    Fo2R = false;
            }
            else
                Fo2R = false;

        }
        if (scr == true)
        {
            if (ForJoin130.Dc3R < 0.6f && ForJoin130.Hc3R.collider.name == "r5")
            {
                if (ForJoin130.Hc3R.collider.transform.position.y == ForJoin130.Mc3R.position.y)
                {

                    Fc3R = true;
                }
                else
                    Fc3R = false;
            }
            else
                Fc3R = false;

            if (ForJoin130.De6R < 0.6f && ForJoin130.He6R.collider.name == "e2")
            {
                if (ForJoin130.He6R.collider.transform.position.y == ForJoin130.Me6R.position.y)
                {

                    Fe6R = true;
                }
                else
                    Fe6R = false;
            }
            else
                Fe6R = false;
        }


    }

    /// <summary>
    /// t is the transform being dragged, set on touch Began. level and plane are the LevelComplete
    /// and GameObject transforms found in Start.
    /// </summary>
    Transform t, level, plane;
    /// <summary>
    /// Drag path history indexed by i; each new drag writes again from index 0.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    bool mov;
    int coin;
    /// <summary>
    /// End-of-level particle emitters, hidden in Start and shown by Join's finish.
    /// </summary>
    ParticleEmitter p, p1, p2, p3;
    PinchZoom pinch;
    /// <summary>
    /// Object hit when the current touch began, or null if the ray hit nothing.
    /// </summary>
    GameObject g;

    /// <summary>
    /// connect plays for each of the first merges, up to the w1 limit; success plays once at the
    /// finish.
    /// </summary>
    public AudioClip connect;
    public AudioClip success;
    float dist;
    /// <summary>
    /// Controls found by name in Start and hidden at the finish.
    /// </summary>
    GameObject back, hcoin, bulb, rajmudra;








}

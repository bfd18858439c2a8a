/*
 * Drives one puzzle level: single-finger dragging of pieces, panning of the board, and the check
 * that decides when pieces count as joined. Update raycasts the first touch and sends its Began,
 * Moved/Stationary and Ended phases to ObjBegan, ObjMove and ObjEnded, which share a finger offset
 * and a trail of drag positions kept in pos. About six frames after each release, Join refreshes
 * the per-piece flags through JoiningFlag and reparents every group whose pieces are all aligned.
 * Once all seven static group flags are false, it finishes the level with effects, PlayerPrefs
 * coin bookkeeping, an analytics event and a Parse record update.
 */
using UnityEngine;
using Parse;

public class MyTouch27 : MonoBehaviour
{
    /// <summary>
    /// i is the index of the last entry written to pos during the current drag, and j is the entry
    /// ObjEnded falls back from; both are -1 when there is no trail. w1 caps the connect sound in
    /// Join: it plays only while count is below 7.
    /// </summary>
    int i = -1, j, w1 = 7;
    Vector3 scanPos, offset, screenPoint;
    /// <summary>
    /// Trail of distinct piece positions seen during one drag, filled by ObjMove and walked
    /// backwards by ObjEnded; each change of position adds one entry.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// One flag per group of pieces. Each stays true until Join attaches that group, and the level
    /// is complete when all seven are false; ani is a group flag here, not the animation component.
    /// </summary>
    public static bool dis, nic, sta, ndt, car, cen, ani;
    Vector3 TempPos, q, Border;
    float l;
    Transform t;
    /// <summary>
    /// False once two or more fingers are down, and it stays false until every finger is lifted, so
    /// a pinch never turns into a drag.
    /// </summary>
    bool mov;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// Set when the level completes; while it is set, Update counts frames in timer before it shows
    /// the level-complete animation.
    /// </summary>
    public static bool over;
    /// <summary>
    /// Cleared when the level-complete panel appears, which stops all further touch handling in
    /// Update.
    /// </summary>
    public static bool work;
    int timer = 0;
    /// <summary>
    /// Receives every piece at completion and is moved to the origin, so the finished word sits
    /// centred.
    /// </summary>
    public Transform mid;
    Animator light;
	public static int levelno;
    /// <summary>
    /// count is the number of groups joined so far. wait counts frames since the last release so
    /// that Join runs a few frames later.
    /// </summary>
    int count, wait;
    /// <summary>
    /// w requests a delayed Join. music guards the completion block in Join so that it runs only
    /// once.
    /// </summary>
    bool w, music;
    bool isdown;
    public AudioClip connect, success;
    GameObject back, hcoin, bulb, rajmudra;

    int lno;

    int coin;

    void Start()
    {
        // These lookups depend on objects with exactly these names existing in the scene; Update,
        // Join and ObjMove use the cached results later without looking them up again.
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");

        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
		
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter> ();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

        // The group flags are static, so they keep their values across scene loads; resetting them
        // here makes a replayed level start with every group unjoined.
        dis = nic = sta = ndt = car = cen = ani = true;

        // The piece flags start false, and JoiningFlag sets them only when a piece is aligned.
        FiR = FcR = FvR = Fn2R = FkR = Fd1R = Ft5R= FdD = FrD = Fo2D = Fn2D = FwD = Fe1D = Fr2D = Fi3D = Fl1D = Fl3D = Fn6D = false;
        music = true;

        // The loaded scene index doubles as the level number, both in the analytics event and in
        // the LevelCount comparisons.
        lno = Application.loadedLevel;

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
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;
    }

    void Update( )
    {

        // Runs once per request from soldavik_demo. The award is paid only on a first completion:
        // with level 3 loaded and LevelCount 3, coins rise by 5 and LevelCount becomes 4, while a
        // replay that finds LevelCount 4 pays nothing.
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

        // w is set on a touch release, and wait then grows by one per frame; Join runs on the
        // sixth frame, when wait reaches 6, after which both are reset.
        if (w)
            wait++;
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }

        if (over)
            timer++;
        // 180 frames after completion, the level-complete animator is switched on and touch
        // handling stops. timer is not reset, so this block runs again on each later frame and
        // sets the same values.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }

        // No fingers re-enables dragging; two or more disable it until all fingers have been
        // lifted.
        int touch = Input.touchCount;
        if (touch == 0)
            mov = true;
        if (touch >= 2)
            mov = false;

        if (!dis && !nic && !sta && !ndt && !car && !cen && !ani)
        { /* all objects are joined, no touch to process */
        }
        else
        {
            // Only touch 0 is handled, and only when no pinch has happened since the fingers were
            // last lifted.
            if (mov && work)
            {
                if (touch == 1)
                {
                    Touch t0 = Input.GetTouch(0);
                    if (t0.phase == TouchPhase.Began)
                    {
                        Ray ray = Camera.main.ScreenPointToRay(t0.position);
                        RaycastHit hit;
                        // g is cleared before each raycast, so a Began touch that hits nothing
                        // blocks the later phases of that touch.
                        g = null;
                        if (Physics.Raycast(ray, out hit))
                        {
                            g = hit.collider.gameObject;
                            // Hits on the board plane, on objects named L, B, U or R, or on the
                            // menu buttons are not treated as pieces. The piece moved is the
                            // parent of the hit collider.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                            {
                                t = g.transform.parent;
                                i = j = -1;
                                print(t.name);
								// Parents that are UI panels or the camera are assigned their own
								// position, which leaves them in place, and ObjBegan is not called
								// for them.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                else
                                {
                                    // A held piece is lifted to z -2, in front of the resting
                                    // pieces at z -1, before its finger offset is recorded.
                                    t.position = new Vector3(t.position.x, t.position.y, -2);
                                    ObjBegan(t);
                                }
                            }
                            // A touch on the plane moves the plane's parent instead, which ObjMove
                            // clamps as the board when it is named GameObject.
                            if (g.name == "Plane")
                            {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }
                    }

                    // when dragging touch object
                    if (g != null && t0.phase == TouchPhase.Moved)
                    {
                        // g and t are read from the Began phase; a touch whose Began hit nothing
                        // leaves g null and is skipped.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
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

                    // while touch object is held still
                    if (g != null && t0.phase == TouchPhase.Stationary)
                    {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            else
                            {
                                // Stationary frames call ObjMove as well. The trail does not grow
                                // when the position is unchanged, but the join flags are refreshed
                                // again.
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane")
                        {
                            ObjMove(t);
                        }
                    }

                    // after released touch object
                    if (g != null && t0.phase == TouchPhase.Ended)
                    {
                        // On release, pieces are snapped or sent back by ObjEnded, and the board
                        // is rounded to whole units.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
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
                        // Any release that began on a hit object, UI included, schedules Join
                        // about six frames later.
                        w = true;
                    }
                }
            }
        }
    }

    // methods to process touch object transform without wrong ray transform
    // method to set touch object position Right After touch is began 
    void ObjBegan(Transform t1)
    {
        // scanPos keeps the drag's starting position, which ObjEnded falls back to when the trail
        // runs out.
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // The offset keeps the piece from jumping under the finger. A piece at (3,2) with the
        // touch mapping to (2.5,2) gets offset (0.5,0), so a finger moved to (4,1) places the
        // piece at (4.5,1). The touch is projected at the piece's own screen depth.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }

    // When Object is Moving
    void ObjMove(Transform t1)
    {
        // screenPoint.z from ObjBegan keeps the projection at the same depth for the whole drag.
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The board pans inside limits that depend on the zoom of this object's camera: a smaller
        // orthographicSize gives wider limits. With size 12.5, for example, the 12 to 13 band
        // applies and x 5 is clamped to 3. Sizes outside 8 to 15 match no band, and the board is
        // not moved at all.
        if (t1.name == "GameObject")
        {
            // At the widest zoom band, both axes are clamped to 0, which pins the board at the
            // origin.
            if (camera.orthographicSize > 14.40f && camera.orthographicSize <= 15f)
            {
                if (curPosition.x > 0f)
                    curPosition.x = 0f;
                if (curPosition.x < -0f)
                {
                    curPosition.x = -0f;
                }
                if (curPosition.y > 0f)
                    curPosition.y = 0f;
                if (curPosition.y < -0f)
                    curPosition.y = -0f;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {
                if (curPosition.x > 1f)
                    curPosition.x = 1f;
                if (curPosition.x < -1f)
                    curPosition.x = -1f;
                if (curPosition.y > 1f)
                    curPosition.y = 1f;
                if (curPosition.y < -1f)
                    curPosition.y = -1f;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (curPosition.x > 2f)
                    curPosition.x = 2f;
                if (curPosition.x < -2f)
                    curPosition.x = -2f;
                if (curPosition.y > 2f)
                    curPosition.y = 2f;
                if (curPosition.y < -2f)
                    curPosition.y = -2f;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (curPosition.x > 3f)
                    curPosition.x = 3f;
                if (curPosition.x < -3f)
                    curPosition.x = -3f;
                if (curPosition.y > 3f)
                    curPosition.y = 3f;
                if (curPosition.y < -3f)
                    curPosition.y = -3f;
                t1.position = curPosition;
            }
            // From this band down, the y limit grows faster than the x limit: here x is limited to
            // ±3 and y to ±4.
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {
                if (curPosition.x > 3f)
                    curPosition.x = 3f;
                if (curPosition.x < -3f)
                    curPosition.x = -3f;
                if (curPosition.y > 4f)
                    curPosition.y = 4f;
                if (curPosition.y < -4f)
                    curPosition.y = -4f;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (curPosition.x > 4f)
                    curPosition.x = 4f;
                if (curPosition.x < -4f)
                    curPosition.x = -4f;
                if (curPosition.y > 5f)
                    curPosition.y = 5f;
                if (curPosition.y < -5f)
                    curPosition.y = -5f;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (curPosition.x > 4f)
                    curPosition.x = 4f;
                if (curPosition.x < -4f)
                    curPosition.x = -4f;
                if (curPosition.y > 6f)
                    curPosition.y = 6f;
                if (curPosition.y < -6f)
                    curPosition.y = -6f;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (curPosition.x > 5f)
                    curPosition.x = 5f;
                if (curPosition.x < -5f)
                    curPosition.x = -5f;
                if (curPosition.y > 7f)
                    curPosition.y = 7f;
                if (curPosition.y < -7f)
                    curPosition.y = -7f;
                t1.position = curPosition;
            }
        }
        else
        {
            // Pieces follow the finger without clamping.
            t1.position = curPosition;
            // The trail is recorded only while NewRay.flag is clear; positions reached while it is
            // set are not added, so ObjEnded can step back only to positions recorded before.
            if (!NewRay.flag)
            {
                // The first move of a drag stores entry 0 even if the piece has not moved yet.
                // Later moves add an entry only when the position differs from the last stored
                // one.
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
                // j follows the newest entry, which makes it the starting point for the step-back
                // in ObjEnded.
                j = i;
            }
            // Check Joining Flags while move touch Object
            JoiningFlag();
        }
    }

    // When End Touch OR When Released Touch Object
    void ObjEnded(Transform t1)
    {
        // Rounding snaps to whole units, for example (2.6, -1.4) becomes (3, -1). The whole-number
        // coordinates are what the exact equality tests in JoiningFlag compare.
        float o = Mathf.Round(t1.position.x);
        float p = Mathf.Round(t1.position.y);

        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(o, p, t1.position.z);
        }

        if (t1.name != "GameObject")
        {
            // When NewRay.flag is set at release, the piece first goes back to the newest trail
            // entry, rounded, or to TempPos if nothing was recorded.
            if (NewRay.flag)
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
                t1.position = new Vector3(o, p, -2);
            }
            // Next the piece is settled at z -1 and stepped back along the trail. For example,
            // with entries 0 to 4 and j 4, it goes to rounded pos[3], and then to pos[2] if the
            // flag is still set. When j reaches -1, it returns to scanPos, the drag start.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
                    if (NewRay.flag)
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
                    // NewRay.doray is cleared on every release of a piece, whichever branch ran.
                    NewRay.doray = false;
                }
            }
            else
            {
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }

    // Join every group whose Join Flags are all true
    void Join()
    {
        // plane is the fallback parent for the completion step in case no group joins during this
        // call.
        Transform tParent = plane;
        // The flags are recomputed twice before the groups are tested.
        JoiningFlag();
        JoiningFlag();

        // A group joins once: its static flag must still be true, and every piece flag it needs
        // must have been set by JoiningFlag.
        if (dis && FiR && FcR && FvR)
        {
            count += 1;
            // The connect sound plays only for the first six joins; the seventh reaches count 7
            // and gets the success sound below instead.
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            // Pieces move under the parent of the group's matching M transform, so the whole group
            // later moves as one.
            tParent = ForJoin27.MiR.parent;
            // GetComponentsInChildren includes the H object itself. The name check skips it, along
            // with any descendant that has the same name.
            Transform[] tj = ForJoin27.HiR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HiR.transform.name)
                {
                    // Each transform releases its own children before it is reparented; those
                    // children are themselves in the list and are reparented on their own turn.
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        // Children tagged Run become visible once their group is joined.
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.HcR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HcR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.HvR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HvR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            // Clearing the group flag stops any later Join or JoiningFlag call from processing
            // this group again.
            dis = false;
        }

        if (nic && Fn2R && FkR && Fd1R)
        {
            count += 1;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tParent = ForJoin27.Mn2R.parent;
            Transform[] tj = ForJoin27.Hn2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hn2R.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.HkR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HkR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Hd1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hd1R.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            nic = false;

        }
        // This group has a single piece and checks the RunU tag instead of Run.
        if (sta && Ft5R)
        {
            count += 1;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tParent = ForJoin27.Mt5R.parent;
            Transform[] tj = ForJoin27.Ht5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Ht5R.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "RunU")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            sta = false;

        }
        if (ndt && FdD)
        {
            count += 1;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tParent = ForJoin27.MdD.parent;
            Transform[] tj = ForJoin27.HdD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HdD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            ndt = false;

        }

        // This group needs four aligned pieces.
        if (car && FrD && Fo2D && Fn2D && FwD)
        {
            count += 1;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tParent = ForJoin27.MrD.parent;
            Transform[] tj = ForJoin27.HrD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HrD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Ho2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Ho2D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Hn2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hn2D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.HwD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.HwD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            car = false;

        }
        if (cen && Fe1D && Fr2D)
        {
            count += 1;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tParent = ForJoin27.Me1D.parent;
            Transform[] tj = ForJoin27.He1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.He1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Hr2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hr2D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            cen = false;

        }

        // This is the last group tested, so if several groups join in the same call, tParent ends
        // up as this group's parent when it joins.
        if (ani && Fi3D && Fl1D && Fl3D && Fn6D)
        {
            count += 1;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tParent = ForJoin27.Mi3D.parent;
            Transform[] tj = ForJoin27.Hi3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hi3D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Hl1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hl1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Hl3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hl3D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            tj = ForJoin27.Hn6D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != ForJoin27.Hn6D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = tParent;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
                    }
                }
            }
            ani = false;

        }

        // All group flags start true in Start and only Join clears them, so this block first runs
        // in the same call that joins the last group, and tParent then holds that group's parent.
        // The music flag keeps it from running again.
        if (!dis && !nic && !sta && !ndt && !car && !cen && !ani && music)
        {

            // Pinch zoom, the back button, the coin and hint icons and the back-click handler are
            // disabled so the finished level can no longer be changed or left through them.
            pinch = gameObject.GetComponent<PinchZoom>();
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
            
            // Every transform under the last group's parent, except mid itself, is moved under
            // mid, and mid, the board and the camera zoom are then reset to a fixed centred view.
            Transform[] tj = tParent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in tj)
            {
                if (c.name != mid.name)
                {
                    c.DetachChildren();
                    c.parent = mid;
                }
            }


            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);

            light.SetBool("on", true);
            // Setting over starts the 180-frame countdown in Update that brings up the
            // level-complete animation.
            over = true;
                   
			levelno = Application.loadedLevel + 1;
            // Same LevelCount test as the coin award, so first-time completions only request it
            // through soldavik_demo.dowork.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            // The event name is built from the scene index stored in Start.
            FlurryManager.logEvent("Level " + lno.ToString()); 
            
            // The current user's row is looked up by user name, and the coin and hint totals are
            // read before the asynchronous call, so the values sent are the ones from this frame.
            var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);            
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs when the query finishes. It writes both totals into the first
            // matching record and then starts an asynchronous save.
            query.FirstAsync().ContinueWith(t =>
            {                
                ParseObject item = t.Result;
                item["total_coin_count"] = totalCoins;
                item["total_hint_used_count"] = totalHints;
                item.SaveAsync();
            });           
        }
    }

    //Check all joining flags
    bool FiR, FcR, FvR, Fn2R, FkR, Fd1R, Ft5R,FdD, FrD, Fo2D, Fn2D, FwD, Fe1D, Fr2D, Fi3D, Fl1D, Fl3D, Fn6D;
    /// <summary>
    /// Each pass recomputes the piece flags only for groups that are still unjoined. A piece counts
    /// as aligned when its ForJoin27 D value is below 0.6, its H collider has the expected name,
    /// and that collider's position equals its M transform's on one axis.
    /// </summary>
    void JoiningFlag()
    {
        if (ndt)
        {
            // Groups whose flags end in D compare the x coordinate; those ending in R compare y.
            // The float comparison is exact.
            if (ForJoin27.DdD < 0.6f && ForJoin27.HdD.collider.name == "t1" && ForJoin27.HdD.collider.transform.position.x == ForJoin27.MdD.position.x)
                FdD = true;
            else
                FdD = false;
        }
        if (car)
        {
            if (ForJoin27.DrD < 0.6f && ForJoin27.HrD.collider.name == "t2" && ForJoin27.HrD.collider.transform.position.x == ForJoin27.MrD.position.x)
                FrD = true;
            else
                FrD = false;
            if (ForJoin27.Do2D < 0.6f && ForJoin27.Ho2D.collider.name == "n1" && ForJoin27.Ho2D.collider.transform.position.x == ForJoin27.Mo2D.position.x)
                Fo2D = true;
            else
                Fo2D = false;
            if (ForJoin27.Dn2D < 0.6f && ForJoin27.Hn2D.collider.name == "e2" && ForJoin27.Hn2D.collider.transform.position.x == ForJoin27.Mn2D.position.x)
                Fn2D = true;
            else
                Fn2D = false;
            if (ForJoin27.DwD < 0.6f && ForJoin27.HwD.collider.name == "o4" && ForJoin27.HwD.collider.transform.position.x == ForJoin27.MwD.position.x)
                FwD = true;
            else
                FwD = false;
        }
        if (cen)
        {
            if (ForJoin27.De1D < 0.6f && ForJoin27.He1D.collider.name == "n5" && ForJoin27.He1D.collider.transform.position.x == ForJoin27.Me1D.position.x)
                Fe1D = true;
            else
                Fe1D = false;
            if (ForJoin27.Dr2D < 0.6f && ForJoin27.Hr2D.collider.name == "a5" && ForJoin27.Hr2D.collider.transform.position.x == ForJoin27.Mr2D.position.x)
                Fr2D = true;
            else
                Fr2D = false;
        }
        if (ani)
        {
            if (ForJoin27.Di3D < 0.6f && ForJoin27.Hi3D.collider.name == "m1" && ForJoin27.Hi3D.collider.transform.position.x == ForJoin27.Mi3D.position.x)
                Fi3D = true;
            else
                Fi3D = false;
            if (ForJoin27.Dl1D < 0.6f && ForJoin27.Hl1D.collider.name == "p" && ForJoin27.Hl1D.collider.transform.position.x == ForJoin27.Ml1D.position.x)
                Fl1D = true;
            else
                Fl1D = false;
            if (ForJoin27.Dl3D < 0.6f && ForJoin27.Hl3D.collider.name == "a6" && ForJoin27.Hl3D.collider.transform.position.x == ForJoin27.Ml3D.position.x)
                Fl3D = true;
            else
                Fl3D = false;
            if (ForJoin27.Dn6D < 0.6f && ForJoin27.Hn6D.collider.name == "e3" && ForJoin27.Hn6D.collider.transform.position.x == ForJoin27.Mn6D.position.x)
                Fn6D = true;
            else
                Fn6D = false;
        }
        if (dis)
        {
            // For example, FiR is true only if DiR is below 0.6, HiR's collider is named s, and
            // that collider's y equals MiR's y exactly.
            if (ForJoin27.DiR < 0.6f && ForJoin27.HiR.collider.name == "s" && ForJoin27.HiR.collider.transform.position.y == ForJoin27.MiR.position.y)
                FiR = true;
            else
                FiR = false;
            if (ForJoin27.DcR < 0.6f && ForJoin27.HcR.collider.name == "o" && ForJoin27.HcR.collider.transform.position.y == ForJoin27.McR.position.y)
                FcR = true;
            else
                FcR = false;
            if (ForJoin27.DvR < 0.6f && ForJoin27.HvR.collider.name == "e" && ForJoin27.HvR.collider.transform.position.y == ForJoin27.MvR.position.y)
                FvR = true;
            else
                FvR = false;
        }
        if (nic)
        {
            if (ForJoin27.Dn2R < 0.6f && ForJoin27.Hn2R.collider.name == "i1" && ForJoin27.Hn2R.collider.transform.position.y == ForJoin27.Mn2R.position.y)
                Fn2R = true;
            else
                Fn2R = false;
            if (ForJoin27.DkR < 0.6f && ForJoin27.HkR.collider.name == "e4" && ForJoin27.HkR.collider.transform.position.y == ForJoin27.MkR.position.y)
                FkR = true;
            else
                FkR = false;
            if (ForJoin27.Dd1R < 0.6f && ForJoin27.Hd1R.collider.name == "e5" && ForJoin27.Hd1R.collider.transform.position.y == ForJoin27.Md1R.position.y)
                Fd1R = true;
            else
                Fd1R = false;
        }
        // This group has a single piece, so Ft5R alone decides whether it can join.
        if (sta)
        {
            if (ForJoin27.Dt5R < 0.6f && ForJoin27.Ht5R.collider.name == "a4" && ForJoin27.Ht5R.collider.transform.position.y == ForJoin27.Mt5R.position.y)
                Ft5R = true;
            else
                Ft5R = false;
        }
    }

}

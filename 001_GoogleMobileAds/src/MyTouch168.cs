/*
 * Drives a drag-and-join puzzle scene from one-finger touches. Update raycasts when a touch
 * begins, then ObjBegan, ObjMove and ObjEnded either pan the board within zoom-dependent limits or
 * drag a piece, recording its path so a release can step it back along that path. Each release
 * sets w, and after a short frame delay Join calls JoiningFlag to turn ForJoin168's static values
 * into per-piece alignment flags. Join then merges every group whose pieces all line up under one
 * parent. When all seven group flags are cleared, Join plays the finish effects and starts the
 * timer that Update uses to show the level-complete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch168 : MonoBehaviour
{
    /// <summary>
    /// Seven group flags, one per set of pieces that must be joined. Each starts true in Start, and
    /// Join clears it once that group is merged. Being static, they keep their values across scene
    /// loads, so Start must reset them.
    /// </summary>
    public static bool pro, cal, div, com, plu, sets, thed;
    /// <summary>
    /// Per-piece alignment flags, recomputed by JoiningFlag. Each group needs all of its own flags
    /// true: pro uses FrR, FtR, FaR; cal uses FlR, FuR, Fa2R; div uses Fi1R, Fi2R; com uses Fc1D,
    /// Fp2D; plu uses FlD, Fl2D; sets uses FtD, FuD; thed uses FhD, Fl3D.
    /// </summary>
    private bool FrR, FtR, FaR, FlR, FuR, Fa2R, Fi1R, Fi2R,
                FtD, Fc1D, Fp2D, FlD, Fl2D, FuD, FhD, Fl3D;
    /// <summary>
    /// Positions of the dragged piece recorded in ObjMove and indexed by i. Because i restarts at
    /// -1 on each piece touch, one drag can store up to 5000 distinct positions.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Join plays the connect clip only while count is below 7, which covers the first six merges.
    /// The seventh merge is marked by the success clip instead.
    /// </summary>
    private int w1 = 7;
    /// <summary>
    /// Index of the entry in pos that ObjEnded steps back from; -1 means nothing was recorded in
    /// this drag.
    /// </summary>
    private int j = -1;
    /// <summary>
    /// Run-once guard for the completion block in Join.
    /// </summary>
    private bool music;
    private bool isdown;
    /// <summary>
    /// Index of the newest entry written to pos during the current drag; -1 before the first one.
    /// </summary>
    private int i = -1;
    /// <summary>
    /// scanPos is the object's position when the touch began, and screenPoint supplies the screen
    /// depth used to turn finger positions into world points. offset keeps the grab point under the
    /// finger, and TempPos is the last recorded position, or the start position if none was
    /// recorded.
    /// </summary>
    private Vector3 scanPos, offset, screenPoint, TempPos; Vector3 q;
    private float l;
    private Vector3 Border;
    private Transform t;
    /// <summary>
    /// Cleared as soon as two or more fingers touch, and set again only in a frame with no touches.
    /// Dragging therefore stays off after a two-finger gesture until every finger is lifted.
    /// </summary>
    private bool mov;
    /// <summary>
    /// Four end-of-level particle emitters, hidden in Start and shown when all groups are merged.
    /// </summary>
    private ParticleEmitter p,p1,p2,p3;
	private Transform level, plane;
    private PinchZoom pinch;
    private GameObject g;
    private float dist;
	/// <summary>
	/// over makes Update count timer frames toward showing the level-complete panel. work is
	/// cleared when that happens, which stops all further dragging.
	/// </summary>
	public static bool over, work;
	private int timer;
    private Animator light;
    /// <summary>
    /// Parent that collects every merged transform at completion.
    /// </summary>
    public Transform mid;
    /// <summary>
    /// Index of the next scene, the current one plus 1. It is set when coins are granted or when
    /// the level finishes.
    /// </summary>
    public static int levelno;
    private int count;
    /// <summary>
    /// Counts frames after a release while w is set, until Join runs.
    /// </summary>
    private int wait;
    private bool w;
    public AudioClip connect;
    public AudioClip success;
    /// <summary>
    /// Interface objects that are hidden, and mostly made untouchable, at completion.
    /// </summary>
    private GameObject back, hcoin, bulb, rajmudra;
    /// <summary>
    /// Scene index captured in Start and used in the analytics event name.
    /// </summary>
    private int lno;
    private int coin;

    /// <summary>
    /// Looks up scene objects by name; each must exist, or the GetComponent calls throw a
    /// NullReferenceException. Hides the end-of-level particles until Join shows them, and resets
    /// the static flags, which would otherwise keep the values left by an earlier play of the
    /// scene.
    /// </summary>
    void Start()
    {
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        // plane is the object named GameObject. ObjMove uses that same name to recognise the board
        // and clamp it instead of recording a path.
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
        // Every group starts unjoined. The per-piece flags start false until JoiningFlag sees an
        // alignment.
        pro = cal = div = com = plu = sets = thed = true;
        FrR = FtR = FaR = FlR = FuR = Fa2R = Fi1R = Fi2R =
        FtD = Fc1D = Fp2D = FlD = Fl2D = FuD = FhD = Fl3D = false;
        music = true;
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

    // Update is called once per frame
    void Update()
    {
        // Coins are granted here, in the frame after soldavik_demo raises incr_coin. The LevelCount
        // check repeats the first-completion rule, so one level pays 5 coins only once. For
        // example, at scene 3 with LevelCount 3, the player gains 5 coins and LevelCount becomes
        // 4.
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
        // A touch end sets w, and the counter then runs until wait passes 5. Join therefore runs
        // on the sixth Update after the release, not in the same frame, and the counter restarts
        // at 0 for the next release.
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
        // Once Join sets over, timer counts frames. After 180 frames the panel animation starts
        // and dragging stops; timer is not reset here, so every later frame repeats these
        // assignments.
        if (over)
            timer++;
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        // Reads the touch count once per frame. Drag handling below uses only the first touch.
        int touch = Input.touchCount;
        if (touch == 0)
        {
            mov = true;
        }
        if (touch >= 2)
        {
            mov = false;
        }
        // Touch handling runs only while at least one group is still unjoined, only with exactly
        // one finger, and only until the completion timer clears work.
        if (pro || cal || div || com || plu || sets || thed)
        {
            if (mov == true && work == true && touch == 1)
            {
                Touch touch1 = Input.GetTouch(0);
                if (touch1.phase == TouchPhase.Began)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch1.position);
                    RaycastHit hit;
                    // g is cleared on every touch begin. If the ray hits nothing, g stays null and
                    // the Moved, Stationary and Ended branches skip the whole touch.
                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Hits on Plane and on the other names listed here are not dragged as
                        // pieces. For any other hit, the collider's parent is the dragged object:
                        // parents such as Pause or LevelComplete are left in place, and any other
                        // parent is lifted to z = -2 while held.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            t = g.transform.parent;
                            // Restarts path recording for this piece. Only this branch resets i
                            // and j, so dragging the board leaves them as the last piece drag set
                            // them.
                            i = j = -1;
                            print(t.name);
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"
								|| t.name == "loading")
                            {
                                // Assigns the current position back, so these parents do not move.
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjBegan(t);
                            }
                        }
                        // A hit on Plane drags its parent at its current depth.
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }

                // Moved and Stationary both call ObjMove with the transform chosen when the touch
                // began. The held object is therefore repositioned from the finger every frame,
                // even while the finger is still.
                if (g != null && touch1.phase == TouchPhase.Moved)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"
							|| t.name == "loading")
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

                // A stationary finger still runs ObjMove. Because a position equal to TempPos is
                // not recorded, this adds no entry to pos.
                if (g != null && touch1.phase == TouchPhase.Stationary)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"
							|| t.name == "loading")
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

                // On release, ObjEnded snaps the object. w is set for any touch whose begin hit
                // something, including the excluded buttons, so Join runs after every such tap.
                if (g != null && touch1.phase == TouchPhase.Ended)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"
							|| t.name == "loading")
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
    /// Stores the grab state for a new drag. For example, if a piece is at (3, 2) and the finger
    /// maps to (2.5, 2) at the piece's screen depth, offset is (0.5, 0) in x and y, so later
    /// ObjMove calls keep the piece half a unit right of the finger. Update calls this after
    /// setting z to -2 for pieces, so scanPos carries that depth.
    /// </summary>
    private void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }

    /// <summary>
    /// Turns the finger position into a world point at the depth from ObjBegan and adds offset. The
    /// board moves only while the camera size falls in one of the bands below; pieces always follow
    /// the finger.
    /// </summary>
    private void ObjMove(Transform t1)
    {
        Vector3 RaycastPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 newPos = Camera.main.ScreenToWorldPoint(RaycastPos) + offset;

        // Bands are checked on this object's own camera, and a larger orthographic size allows
        // less panning. For example, at size 10.5 a target of (6, -7) becomes (4, -5). At sizes
        // below 8 or above 15, no band matches and the board does not move at all.
        if (t1.name == "GameObject")
        {

            // Above 14.4 and up to 15, the board is pinned at x = 0, y = 0. A size of exactly 14.4
            // falls in the next band and allows one unit each way.
            if (this.camera.orthographicSize > 14.4 && this.camera.orthographicSize <= 15)
            {
                if (newPos.x > 0)
                    newPos.x = 0;
                if (newPos.x < -0)
                    newPos.x = -0;
                if (newPos.y > 0)
                    newPos.y = 0;
                if (newPos.y < -0)
                    newPos.y = -0;
                t1.position = newPos;
            }

            if (this.camera.orthographicSize >= 14 && this.camera.orthographicSize <= 14.4)
            {
                if (newPos.x > 1)
                    newPos.x = 1;
                if (newPos.x < -1)
                    newPos.x = -1;
                if (newPos.y > 1)
                    newPos.y = 1;
                if (newPos.y < -1)
                    newPos.y = -1;
                t1.position = newPos;
            }

            if (this.camera.orthographicSize >= 13 && this.camera.orthographicSize < 14)
            {
                if (newPos.x > 2)
                    newPos.x = 2;
                if (newPos.x < -2)
                    newPos.x = -2;
                if (newPos.y > 2)
                    newPos.y = 2;
                if (newPos.y < -2)
                    newPos.y = -2;
                t1.position = newPos;
            }

            if (this.camera.orthographicSize >= 12 && this.camera.orthographicSize < 13)
            {
                if (newPos.x > 3)
                    newPos.x = 3;
                if (newPos.x < -3)
                    newPos.x = -3;
                if (newPos.y > 3)
                    newPos.y = 3;
                if (newPos.y < -3)
                    newPos.y = -3;
                t1.position = newPos;
            }

            // From this band down, the y limit is larger than the x limit, so the board can pan
            // farther vertically.
            if (this.camera.orthographicSize >= 11 && this.camera.orthographicSize < 12)
            {
                if (newPos.x > 3)
                    newPos.x = 3;
                if (newPos.x < -3)
                    newPos.x = -3;
                if (newPos.y > 4)
                    newPos.y = 4;
                if (newPos.y < -4)
                    newPos.y = -4;
                t1.position = newPos;
            }

            if (this.camera.orthographicSize >= 10 && this.camera.orthographicSize < 11)
            {
                if (newPos.x > 4)
                    newPos.x = 4;
                if (newPos.x < -4)
                    newPos.x = -4;
                if (newPos.y > 5)
                    newPos.y = 5;
                if (newPos.y < -5)
                    newPos.y = -5;
                t1.position = newPos;
            }

            if (this.camera.orthographicSize >= 9 && this.camera.orthographicSize < 10)
            {
                if (newPos.x > 4)
                    newPos.x = 4;
                if (newPos.x < -4)
                    newPos.x = -4;
                if (newPos.y > 6)
                    newPos.y = 6;
                if (newPos.y < -6)
                    newPos.y = -6;
                t1.position = newPos;
            }

            if (this.camera.orthographicSize >= 8 && this.camera.orthographicSize < 9)
            {
                if (newPos.x > 5)
                    newPos.x = 5;
                if (newPos.x < -5)
                    newPos.x = -5;
                if (newPos.y > 7)
                    newPos.y = 7;
                if (newPos.y < -7)
                    newPos.y = -7;
                t1.position = newPos;
            }
        }
        else
        {
            // Pieces move freely. While NewRay.flag is false, each new distinct position is
            // recorded: the first move after touch begin always writes pos[0], and later moves
            // append only when the position differs from TempPos.
            t1.position = newPos;
            if (NewRay.flag == false)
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
                // j follows i, so ObjEnded starts stepping back from the newest entry. While
                // NewRay.flag is true nothing is recorded, and j keeps pointing at the last entry
                // written before it was set.
                j = i;
            }


            // Alignment flags are refreshed during the drag as well as in Join.
            JoiningFlag();
        }


    }

    /// <summary>
    /// Snaps the released object, and the board is rounded to whole units. A piece first gets z =
    /// -2 and then a final position at z = -1. When NewRay.flag is set, the piece is moved back
    /// along the path from ObjMove instead of staying where it was released. NewRay.doray is
    /// cleared on every piece release.
    /// </summary>
    private void ObjEnded(Transform t1)
    {
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(x, y, t1.position.z);
        }
        if (t1.name != "GameObject")
        {

            // With NewRay.flag set and no recorded entry, the piece returns to TempPos, which is
            // still the start position from ObjBegan. Otherwise it goes to the rounded last
            // recorded position.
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
                t1.position = new Vector3(x, y, -2);
            }

            // Stepping back, for example, with pos[0..4] recorded and j = 4: the first step sets j
            // = 3 and places the piece at rounded pos[3]. If NewRay.flag is still set, j becomes 2
            // and the piece ends at rounded pos[2] with z = -1. With j = 0, both steps end at
            // scanPos. j is left decremented.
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
                    NewRay.doray = false;
                }
            }
            else
            {
                // Without NewRay.flag, the piece keeps the rounded x and y set above and only
                // drops to z = -1. The y comes from the field t, which Update passes in as t1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }

    /// <summary>
    /// Merges each unjoined group whose piece flags are all true. For each such group it increments
    /// count, plays connect for the first six merges, and moves every transform under the group's
    /// listed ForJoin168 transforms to the parent of its first M transform. It also shows the
    /// children with the checked tag and clears the group flag so the group is never merged again.
    /// Several groups can merge in one call.
    /// </summary>
    private void Join()
    {
        // maingrp stays the board when nothing merges in this call. Otherwise it ends as the
        // parent used by the last group merged, which the completion block below moves under mid.
        Transform maingrp = plane;
        JoiningFlag();
        JoiningFlag();

        if (pro && FrR && FtR && FaR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.MrR.parent;
            // GetComponentsInChildren includes the root itself, hence the name check. The array is
            // taken before any reparenting, so grandchildren freed by DetachChildren are still in
            // it and are moved to maingrp later in the loop, leaving the whole subtree flat under
            // maingrp.
            Transform[] t2 = ForJoin168.HrR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
            {
                if (child.name != ForJoin168.HrR.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    // Only children with this tag become visible. The div and sets groups check
                    // RunR and RunD for their first transform instead.
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            }
            t2 = ForJoin168.HtR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
            {
                if (child.name != ForJoin168.HtR.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            }
            t2 = ForJoin168.HaR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
            {
                if (child.name != ForJoin168.HaR.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            }
            pro = false;
        }
        if (cal && FlR && FuR && Fa2R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.MlR.parent;
            Transform[] t2 = ForJoin168.HlR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.HlR.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.HuR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.HuR.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.Ha2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Ha2R.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            cal = false;
        }

        if (div && Fi1R && Fi2R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.Mi1R.parent;
            Transform[] t2 = ForJoin168.Hi1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Hi1R.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "RunR")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.Hi2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Hi2R.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            div = false;
        }
        if (com && Fc1D && Fp2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.Mc1D.parent;
            Transform[] t2 = ForJoin168.Hc1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Hc1D.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.Hp2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Hp2D.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            com = false;
        }
        if (plu && FlD && Fl2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.MlD.parent;
            Transform[] t2 = ForJoin168.HlD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.HlD.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.Hl2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Hl2D.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            plu = false;
        }
        if (sets && FtD && FuD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.MtD.parent;
            Transform[] t2 = ForJoin168.HtD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.HtD.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "RunD")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.HuD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.HuD.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            sets = false;
        }
        if (thed && FhD && Fl3D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            maingrp = ForJoin168.MhD.parent;
            Transform[] t2 = ForJoin168.HhD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.HhD.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            t2 = ForJoin168.Hl3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != ForJoin168.Hl3D.transform.name)
                {

                    child.DetachChildren();
                    child.parent = maingrp;
                    if (child.tag == "Run")
                        child.renderer.enabled = true;
                }
            thed = false;
        }
        // Runs once, guarded by music, when every group flag is clear. Touch handling in Update
        // stops once all flags are false, so no later release calls Join; this block therefore
        // runs in the same call that merged the last group.
        if (pro == false && cal == false && div == false && com == false && plu == false && sets == false && thed == false && music == true)
        {
            // Turns off the GetComponent-found PinchZoom on this object, so the camera size set
            // below is not changed by pinching.
            pinch = this.GetComponent<PinchZoom>();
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
            // The loop skips only transforms named like mid, so maingrp itself is also moved under
            // mid. Its children are detached first and then each is moved, leaving all of them
            // directly under mid.
            Transform[] t2 = maingrp.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in t2)
                if (child.name != mid.name)
                {

                    child.DetachChildren();
                    child.parent = mid;
                }
            // Centres the merged result and the board in x and y, keeping their depths, and fixes
            // the zoom at 12.
            mid.position = new Vector3(0, 0, mid.position.z);
            this.camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // over starts the frame timer in Update that later shows the level-complete panel.
            over = true;
            levelno = Application.loadedLevel + 1;
            // Same first-completion test as the coin grant in Update; soldavik_demo.dowork is
            // raised only when LevelCount has not yet passed this scene.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            // lno is the scene index read in Start, so the event is named after the current scene.
            FlurryManager.logEvent("Level " + lno);
            // Looks up the user's row by the current Parse user's name, so a logged-in
            // ParseUser.CurrentUser is needed here.
            ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
              .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs when the cloud query completes, which is not necessarily on
            // the main thread, so PlayerPrefs is read again before the query rather than using
            // the local coin, and it saves whatever was stored then.
            query.FirstAsync().ContinueWith(t =>
            {
                // t.Result is the row returned by FirstAsync. The coin and hint totals captured
                // above overwrite its stored values, and the save is started without waiting for
                // it.
                ParseObject userGameProgress = t.Result;
                userGameProgress["total_coin_count"] = totalCoins;
                userGameProgress["total_hint_used_count"] = totalHints;
                userGameProgress.SaveAsync();
            });
        }
    }

    /// <summary>
    /// Sets each piece flag of the groups still unjoined from ForJoin168's static values. A flag is
    /// true only when its D value is below 0.6, the collider reached through its H field has the
    /// expected name, and that collider's position matches the M transform exactly. Flags of
    /// already merged groups keep their last values.
    /// </summary>
    private void JoiningFlag()
    {
        // For com, plu, sets and thed the positions are matched on x; for pro, cal and div further
        // down, they are matched on y.
        if (com != false)
        {
            // The float comparison is exact, so a mid-drag position off by any fraction gives
            // false, while whole-number positions such as those ObjEnded produces can match. For
            // example, Dc1D = 0.59 with both x values at 4 sets Fc1D; Dc1D = 0.6, or x values of
            // 4.2 and 4, clears it.
            if (ForJoin168.Dc1D < 0.6 && ForJoin168.Hc1D.collider.name == "o2")
                if (ForJoin168.Hc1D.collider.transform.position.x == ForJoin168.Mc1D.position.x)
                {
                    Fc1D = true;
                }
                else
                {
                    Fc1D = false;
                }
            else
            {
                Fc1D = false;
            }
            if (ForJoin168.Dp2D < 0.6 && ForJoin168.Hp2D.collider.name == "a3")
                if (ForJoin168.Hp2D.collider.transform.position.x == ForJoin168.Mp2D.position.x)
                {
                    Fp2D = true;
                }
                else
                {
                    Fp2D = false;
                }
            else
            {
                Fp2D = false;
            }
        }
        if (plu != false)
        {
            if (ForJoin168.DlD < 0.6 && ForJoin168.HlD.collider.name == "u1")
                if (ForJoin168.HlD.collider.transform.position.x == ForJoin168.MlD.position.x)
                {
                    FlD = true;
                }
                else
                {
                    FlD = false;
                }
            else
            {
                FlD = false;
            }
            if (ForJoin168.Dl2D < 0.6 && ForJoin168.Hl2D.collider.name == "i")
                if (ForJoin168.Hl2D.collider.transform.position.x == ForJoin168.Ml2D.position.x)
                {
                    Fl2D = true;
                }
                else
                {
                    Fl2D = false;
                }
            else
            {
                Fl2D = false;
            }
        }
        if (sets != false)
        {
            if (ForJoin168.DtD < 0.6 && ForJoin168.HtD.collider.name == "s1")
                if (ForJoin168.HtD.collider.transform.position.x == ForJoin168.MtD.position.x)
                {
                    FtD = true;
                }
                else
                {
                    FtD = false;
                }
            else
            {
                FtD = false;
            }
            if (ForJoin168.DuD < 0.6 && ForJoin168.HuD.collider.name == "a4")
                if (ForJoin168.HuD.collider.transform.position.x == ForJoin168.MuD.position.x)
                {
                    FuD = true;
                }
                else
                {
                    FuD = false;
                }
            else
            {
                FuD = false;
            }
        }
        if (thed != false)
        {
            if (ForJoin168.DhD < 0.6 && ForJoin168.HhD.collider.name == "e3")
                if (ForJoin168.HhD.collider.transform.position.x == ForJoin168.MhD.position.x)
                {
                    FhD = true;
                }
                else
                {
                    FhD = false;
                }
            else
            {
                FhD = false;
            }
            if (ForJoin168.Dl3D < 0.6 && ForJoin168.Hl3D.collider.name == "i2")
                if (ForJoin168.Hl3D.collider.transform.position.x == ForJoin168.Ml3D.position.x)
                {
                    Fl3D = true;
                }
                else
                {
                    Fl3D = false;
                }
            else
            {
                Fl3D = false;
            }
        }
        // pro has three flags, so all three conditions below must hold in the same call for Join
        // to merge that group.
        if (pro != false)
        {
            if (ForJoin168.DrR < 0.6 && ForJoin168.HrR.collider.name == "o")
                if (ForJoin168.HrR.collider.transform.position.y == ForJoin168.MrR.position.y)
                {
                    FrR = true;
                }
                else
                {
                    FrR = false;
                }
            else
            {
                FrR = false;
            }
            if (ForJoin168.DtR < 0.6 && ForJoin168.HtR.collider.name == "r1")
                if (ForJoin168.HtR.collider.transform.position.y == ForJoin168.MtR.position.y)
                {
                    FtR = true;
                }
                else
                {
                    FtR = false;
                }
            else
            {
                FtR = false;
            }
            if (ForJoin168.DaR < 0.6 && ForJoin168.HaR.collider.name == "c")
                if (ForJoin168.HaR.collider.transform.position.y == ForJoin168.MaR.position.y)
                {
                    FaR = true;
                }
                else
                {
                    FaR = false;
                }
            else
            {
                FaR = false;
            }
        }
        if (cal != false)
        {
            if (ForJoin168.DlR < 0.6 && ForJoin168.HlR.collider.name == "c2")
                if (ForJoin168.HlR.collider.transform.position.y == ForJoin168.MlR.position.y)
                {
                    FlR = true;
                }
                else
                {
                    FlR = false;
                }
            else
            {
                FlR = false;
            }
            if (ForJoin168.DuR < 0.6 && ForJoin168.HuR.collider.name == "l1")
                if (ForJoin168.HuR.collider.transform.position.y == ForJoin168.MuR.position.y)
                {
                    FuR = true;
                }
                else
                {
                    FuR = false;
                }
            else
            {
                FuR = false;
            }
            if (ForJoin168.Da2R < 0.6 && ForJoin168.Ha2R.collider.name == "t2")
                if (ForJoin168.Ha2R.collider.transform.position.y == ForJoin168.Ma2R.position.y)
                {
                    Fa2R = true;
                }
                else
                {
                    Fa2R = false;
                }
            else
            {
                Fa2R = false;
            }
        }
        if (div != false)
        {
            if (ForJoin168.Di1R < 0.6 && ForJoin168.Hi1R.collider.name == "v")
                if (ForJoin168.Hi1R.collider.transform.position.y == ForJoin168.Mi1R.position.y)
                {
                    Fi1R = true;
                }
                else
                {
                    Fi1R = false;
                }
            else
            {
                Fi1R = false;
            }
            if (ForJoin168.Di2R < 0.6 && ForJoin168.Hi2R.collider.name == "d2")
                if (ForJoin168.Hi2R.collider.transform.position.y == ForJoin168.Mi2R.position.y)
                {
                    Fi2R = true;
                }
                else
                {
                    Fi2R = false;
                }
            else
            {
                Fi2R = false;
            }
        }
    }
}

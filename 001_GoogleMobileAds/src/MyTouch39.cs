/*
 * Runs one Unity touch puzzle level: a one-finger touch raycasts into the scene, picks up the hit
 * collider's parent transform, drags it with a grab offset and snaps it to whole-number x and y on
 * release. The transform named "GameObject" is panned instead, within limits that depend on the
 * camera's orthographic size. Six frames after a touch ends, Join reads alignment flags that
 * JoiningFlag derives from ForJoin39's static distances, hit colliders and transforms. For each
 * group whose flags all hold, Join reparents that group's pieces, shows their tagged renderers,
 * plays a sound and clears the group's static flag. Once every group flag is cleared, the
 * completion sequence runs once: it hides UI, starts particles and light, gathers pieces under
 * mid, logs an event and writes coin and hint totals to a Parse table; Update later raises the
 * LevelComplete animator.
 */
using UnityEngine;
using Parse;

/// <summary>
/// Each touch passes through a fixed order: Update routes the phase, ObjBegan captures the grab
/// offset, ObjMove follows the finger and records a position history, and ObjEnded snaps or rolls
/// back the piece. After that, Join and JoiningFlag update the group state.
/// </summary>
public class MyTouch39 : MonoBehaviour {
    /// <summary>
    /// These are per-group "still unjoined" flags, one for each group Join knows. Start sets all of
    /// them to true, and Join clears each one when its group joins. Update handles touches only
    /// while at least one is true. Because they are static, they keep their values across scene
    /// loads until Start resets them.
    /// </summary>
    public static bool joe, faw, cat, tad, lal, chi, kit, pig, owl, foa;
    /// <summary>
    /// These alignment flags are rewritten by JoiningFlag, but only while their group's static flag
    /// is still true. Join needs every flag of a group to be true before it joins that group; the
    /// cat group, for example, needs four of them.
    /// </summary>
    private bool FoR = false, FfR = false, FaR = false, FeR = false, Fi1R = false, Fl1R = false, Fa3R = false, Fp1R = false, Fa4R = false, FhD = false, FtD = false, Fl2D = false, FwD = false, Fo1D = false;
    /// <summary>
    /// count rises once per joined group. The connect clip plays only while count is below w1, so
    /// with w1 = 10 the sound plays for the first nine joins.
    /// </summary>
    private int j, w1 = 10;
    /// <summary>
    /// The completion block in Join requires music to be true and sets it to false, so that block
    /// runs at most once per Start.
    /// </summary>
    private bool music, isdown = false;
    /// <summary>
    /// scanPos is the piece position when the touch began, and it is the fallback when ObjEnded
    /// rolls the history back past its first entry. screenPoint.z fixes the drag depth, offset
    /// holds the grab offset, and TempPos is the last position recorded into pos.
    /// </summary>
    private Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
    float l;
    Transform t;
    /// <summary>
    /// This is the drag history that ObjMove fills at index i and that ObjEnded walks back from
    /// index j when NewRay.flag is set at release.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// mov becomes false as soon as two or more fingers are down. It becomes true again only when
    /// every finger has lifted, so a pinch never turns into a drag when one of its fingers lifts.
    /// </summary>
    bool mov;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// over starts the post-completion frame timer. While work is false, Update ignores all
    /// touches.
    /// </summary>
    public static bool over,work;
    int timer;
    Animator light;
    public Transform mid;
    public static int levelno;
    /// <summary>
    /// wait counts frames after a touch ends while w is true; when it passes 5, Join runs.
    /// </summary>
    int count = 0,wait=0;
    bool w = false;
    public AudioClip connect, success;
    private GameObject back;
    private GameObject hcoin;
    private GameObject bulb;
    private GameObject rajmudra;
    int lno,coin;
    /// <summary>
    /// Start finds every scene object it needs by exact name. If one is missing, Find returns null
    /// and the GetComponent call or a later use throws.
    /// </summary>
    void Start () {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

        // The static flags must be reset here, because static values carry over from a previous
        // play of the scene.
        joe = faw = cat = tad = lal = chi = kit = pig = owl = foa = true;
        FoR = FfR = FaR = FeR = Fi1R = Fl1R = Fa3R = Fp1R = Fa4R = FhD = FtD = Fl2D = FwD = Fo1D = false;
        music = true;
		// lno is the scene index, and Join uses it in the name of the logged completion event.
		lno = Application.loadedLevel;
		print (lno);
        // The four particle emitters and their renderers stay off until the completion block in
        // Join turns them on.
        p.enabled = false; (p.renderer).enabled = false;
        p1.enabled = false; (p1.renderer).enabled = false;
        p2.enabled = false; (p2.renderer).enabled = false;
        p3.enabled = false; (p3.renderer).enabled = false;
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
        // This awards the level reward once. Example: with loadedLevel 3 and LevelCount 3, coins
        // rise by 5 and LevelCount becomes 4; on a replay 4 <= 3 fails and nothing is paid.
        // incr_coin is cleared either way, so each request is handled only once.
        if (soldavik_demo.incr_coin)
        {
			levelno = (Application.loadedLevel + 1);
			coin=PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin+=5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
                level_select.go = true;
			}
            soldavik_demo.incr_coin = false;
        }

        // w is set in the frame a touch ends, after this check has already run. The next frame
        // makes wait 1, and Join runs on the sixth frame after release, when wait reaches 6.
        if (w)
        {
            wait++;
        }
        if(wait>5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // timer counts frames only after Join has set over.
        if(over)
        {
            timer++;
        }
        // After 181 frames the touch handling stops, the LevelComplete animator is switched on and
        // onhit.isadd is set. timer is not reset here, so this block runs again on every later
        // frame.
        if(timer>180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd= true;
        }
       // This counts the fingers touching the screen in this frame.
       int c = Input.touchCount;
           if (c == 0)
               mov = true;
           if (c >= 2)
               mov = false;
        // Touches are handled only while some group is still unjoined, mov is true and work is
        // true. Only the first touch is read, and only when exactly one finger is down.
        if (joe || faw || cat || tad || lal || chi || kit || pig || owl || foa)
        {
            if (mov && work)
            {
                if (c == 1)
                {
                    var t1 = Input.GetTouch(0);
                    if (t1.phase == TouchPhase.Began)
                    {
                        // g is cleared before the raycast. If the ray hits nothing, g stays null
                        // and the Moved, Stationary and Ended branches below skip this touch.
                        Ray r = Camera.main.ScreenPointToRay(t1.position);
                        RaycastHit h;
                        g = null;
                        if (Physics.Raycast(r, out h))
                        {
                            g = h.collider.gameObject;
                            // Colliders with these names are never dragged through this branch.
                            // "Plane" is handled separately below, and the other names are matched
                            // nowhere in this method.
                            if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                            {
                                // The object moved is the parent of the hit collider, not the
                                // collider itself. i and j are reset to -1 so the drag starts with
                                // an empty position history.
                                t = g.transform.parent;
                                i = j = -1;
                                print(t.name);
                                // For parents with these names, the position is assigned its own
                                // value, so the object stays where it is and is neither lifted nor
                                // dragged.
                                if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                                {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                }
                                else
                                {
                                    // Setting z to -2 lifts the piece while it is held. ObjEnded
                                    // puts it back at z = -1 on release.
                                    t.position = new Vector3(t.position.x, t.position.y, -2);
                                    ObjBegan(t);
                                }
                            }
                            // A hit on "Plane" drags its parent without changing z. If that parent
                            // is named "GameObject", ObjMove applies the size-dependent pan limits
                            // to it.
                            if ((g.name == "Plane"))
                            {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }
                    }
                    // Moved and Stationary both call ObjMove with the same checks, so the piece
                    // tracks the finger on every frame of the drag. On a Stationary frame ObjMove
                    // records nothing new, because the position does not change.
                    if (g != null && t1.phase == TouchPhase.Moved)
                    {
                        if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                        {
                            if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t .name== "loading"))
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if ((g.name == "Plane"))
                        {
                            ObjMove(t);
                        }
                    }
                    if (g != null && t1.phase == TouchPhase.Stationary)
                    {
                        if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                        {
                            if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if ((g.name == "Plane"))
                        {
                            ObjMove(t);
                        }
                    }
                    // On release the piece is snapped or rolled back by ObjEnded. w is then set
                    // for any touch that began on a collider, even an excluded one, so Join runs
                    // six frames later.
                    if (g != null && t1.phase == TouchPhase.Ended)
                    {
                        if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                        {
                            if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjEnded(t);
                            }
                        }
                        if ((g.name == "Plane"))
                        {
                            ObjEnded(t);
                        }
                        w = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// ObjBegan records the world point under the finger at the piece's screen depth and keeps its
    /// difference from the piece position. Example: piece at (3, 2) and finger point at (2.5, 2.2)
    /// give an offset of (0.5, -0.2), so the piece does not jump to the finger.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = (Camera.main.WorldToScreenPoint(scanPos));
        offset = scanPos - (Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z)));
        TempPos = t1.position;
    }

    /// <summary>
    /// i is the index of the last entry written to pos; -1 means no entry has been recorded yet.
    /// </summary>
    int i = -1;
    /// <summary>
    /// ObjMove turns the finger position into a world point at the depth saved by ObjBegan, then
    /// adds the grab offset to get the target position p.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 v = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 p = (Camera.main.ScreenToWorldPoint(v) + offset);
        // "GameObject" is clamped to a square or rectangular range that grows as the camera zooms
        // in. Example: at orthographic size 12.5 the [12, 13) band applies, so p = (4.2, -1)
        // becomes (3, -1). At a size outside 8 to 15 no band matches, and the transform does not
        // move.
        if ((t1.name == "GameObject"))
        {
            // camera here is the Camera component on this object, the same one Join sets to size
            // 12 on completion. Above 14.4 the limits are zero, so the board stays centred.
            if ((camera.orthographicSize > 14.4) && (camera.orthographicSize <= 15))
            {
                if (p.x > 0)
                {
                    p.x = 0;
                }
                if (p.x < -0)
                {
                    p.x = -0;
                }
                if (p.y > 0)
                {
                    p.y = 0;
                }
                if (p.y < -0)
                {
                    p.y = -0;
                }
                t1.position = p;
            }
            if ((camera.orthographicSize >= 14) && (camera.orthographicSize <= 14.4))
            {
                if (p.x > 1)
                {
                    p.x = 1;
                }
                if (p.x < -1)
                {
                    p.x = -1;
                }
                if (p.y > 1)
                {
                    p.y = 1;
                }
                if (p.y < -1)
                {
                    p.y = -1;
                }
                t1.position = p;
            }
            if ((camera.orthographicSize >= 13) && (camera.orthographicSize <14))
            {
                if (p.x > 2)
                {
                    p.x = 2;
                }
                if (p.x < -2)
                {
                    p.x = -2;
                }
                if (p.y > 2)
                {
                    p.y = 2;
                }
                if (p.y < -2)
                {
                    p.y = -2;
                }
                t1.position = p;
            }
            if ((camera.orthographicSize >= 12) && (camera.orthographicSize < 13))
            {
                if (p.x > 3)
                {
                    p.x = 3;
                }
                if (p.x < -3)
                {
                    p.x = -3;
                }
                if (p.y > 3)
                {
                    p.y = 3;
                }
                if (p.y < -3)
                {
                    p.y = -3;
                }
                t1.position = p;
            }
            // From this band on, the y limit is larger than the x limit, for example ±3 by ±4 at
            // sizes from 11 up to 12.
            if ((camera.orthographicSize >= 11) && (camera.orthographicSize < 12))
            {
                if (p.x > 3)
                {
                    p.x = 3;
                }
                if (p.x < -3)
                {
                    p.x = -3;
                }
                if (p.y > 4)
                {
                    p.y = 4;
                }
                if (p.y < -4)
                {
                    p.y = -4;
                }
                t1.position = p;
            }
            if ((camera.orthographicSize >= 10) && (camera.orthographicSize < 11))
            {
                if (p.x > 4)
                {
                    p.x = 4;
                }
                if (p.x < -4)
                {
                    p.x = -4;
                }
                if (p.y > 5)
                {
                    p.y = 5;
                }
                if (p.y < -5)
                {
                    p.y = -5;
                }
                t1.position = p;
            }
            if ((camera.orthographicSize >= 9) && (camera.orthographicSize < 10))
            {
                if (p.x > 4)
                {
                    p.x = 4;
                }
                if (p.x < -4)
                {
                    p.x = -4;
                }
                if (p.y > 6)
                {
                    p.y = 6;
                }
                if (p.y < -6)
                {
                    p.y = -6;
                }
                t1.position = p;
            }
            if ((camera.orthographicSize >= 8) && (camera.orthographicSize < 9))
            {
                if (p.x > 5)
                {
                    p.x = 5;
                }
                if (p.x < -5)
                {
                    p.x = -5;
                }
                if (p.y > 7)
                {
                    p.y = 7;
                }
                if (p.y < -7)
                {
                    p.y = -7;
                }
                t1.position = p;
            }
        }
        else 
        {
            // Any other piece follows the finger freely. While NewRay.flag is false, each new
            // distinct position is appended to pos, and j follows i. While the flag is true
            // nothing is recorded, so pos[j] keeps the last position seen before the flag was set.
            t1.position = p;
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
            // The alignment flags are refreshed on every drag frame, which keeps them current for
            // the next call to Join.
            JoiningFlag();
        }
    }

    /// <summary>
    /// ObjEnded rounds x and y to whole numbers. JoiningFlag compares positions with exact
    /// equality, and that comparison only matches after this rounding.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        float Q = Mathf.Round(t1.position.x);
        float W = Mathf.Round(t1.position.y);
        // The panned board keeps its z and only snaps its x and y.
        if ((t1.name == "GameObject"))
        {
            t1.position = new Vector3(Q, W, t1.position.z);
        }
        if ((t1.name != "GameObject"))
        {
            // If NewRay.flag is set at release, the piece goes back to its last recorded position,
            // rounded, or to TempPos if nothing was recorded. Otherwise it snaps where it is.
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
                t1.position = new Vector3(Q, W, -2);
            // This second pass settles the piece at z = -1. With the flag set, it steps back
            // through the history. Example: with j = 3, the piece moves to round(pos[2]); if the
            // flag is still set, j becomes 1 and the piece moves to round(pos[1]). Whenever j
            // reaches -1, the piece returns to scanPos, where the touch began.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    // NewRay.doray is cleared on every path through this block.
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
                // Update always passes the field t as t1, so reading t.position.y here keeps the y
                // value just snapped.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }

	/// <summary>
	/// t1 starts as plane and is changed to the target parent of each group that joins. The
	/// completion block gathers the children of whichever t1 is left after all the checks.
	/// </summary>
	void Join()
    {
        Transform t1=plane;
        // JoiningFlag runs twice before any group is checked, so the flags reflect the piece
        // positions as they are when Join runs.
        JoiningFlag();
        JoiningFlag();
        // A group joins only while its static flag is still set and its alignment flag holds.
        // Clearing the static flag at the end of the block keeps the group from joining again.
        if (joe==true && FoR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            // GetComponentsInChildren returns the root as well as every descendant, so the name
            // check skips the root. Each descendant detaches its own children and is then moved
            // under t1. Because the array was captured before any reparenting, the whole subtree
            // ends up flat under t1.
            t1 = ForJoin39.MoR.parent;
            foreach (Transform t in ForJoin39.HoR.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HoR.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    // Only descendants tagged "Run" get their renderer enabled; the other
                    // descendants are reparented but left as they were.
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            joe = false;
        }
        if (faw == true && FfR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.MfR.parent;
            foreach (Transform t in ForJoin39.HfR.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HfR.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            faw = false;
        }
        // The cat group needs all four of its alignment flags. It moves four separate piece
        // hierarchies under the parent of ForJoin39.MaR.
        if (cat == true && FaR == true && FeR == true && Fi1R == true && Fl1R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.MaR.parent;
            foreach (Transform t in ForJoin39.HaR.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HaR.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            foreach (Transform t in ForJoin39.HeR.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HeR.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            foreach (Transform t in ForJoin39.Hi1R.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Hi1R.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    // The Hi1R hierarchy enables renderers tagged "RunU" instead of "Run".
                    if (t.tag == "RunU")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            foreach (Transform t in ForJoin39.Hl1R.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Hl1R.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            cat = false;
        }
        if (tad == true && Fa3R == true && Fp1R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.Ma3R.parent;
            foreach (Transform t in ForJoin39.Ha3R.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Ha3R.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            foreach (Transform t in ForJoin39.Hp1R.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Hp1R.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            tad = false;
        }
        if (lal == true && Fa4R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.Ma4R.parent;
            foreach (Transform t in ForJoin39.Ha4R.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Ha4R.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    // The Ha4R hierarchy enables renderers tagged "RunD".
                    if (t.tag == "RunD")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            lal = false;
        }
        if (chi == true && FhD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.MhD.parent;
            foreach (Transform t in ForJoin39.HhD.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HhD.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            chi = false;

        }
        if (kit == true && FtD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.MtD.parent;
            foreach (Transform t in ForJoin39.HtD.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HtD.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            kit = false;
        }
        if (pig == true && Fl2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.Ml2D.parent;
            foreach (Transform t in ForJoin39.Hl2D.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Hl2D.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            pig = false;
        }
        if (owl == true && FwD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.MwD.parent;
            foreach (Transform t in ForJoin39.HwD.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.HwD.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            owl = false;
        }
        if (foa == true && Fo1D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            t1 = ForJoin39.Mo1D.parent;
            foreach (Transform t in ForJoin39.Ho1D.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != ForJoin39.Ho1D.transform.name))
                {
                    t.DetachChildren();
                    t.parent = t1;
                    if (t.tag == "Run")
                    {
                        t.renderer.enabled = true;
                    }
                }
            }
            foa = false;
        }
        // This runs once, on the first call after every group flag is false, because it clears
        // music. The single & gives the same result as && for these bool values.
        if (joe == false && faw == false && cat == false && tad == false && lal == false && chi == false && kit == false & pig==false && owl==false && foa==false && music==true)
        {
            // Disabling PinchZoom and BackClick and hiding the back, coin, hint and other controls
            // stops further input while the completion animation plays.
            pinch = (PinchZoom)GetComponent("PinchZoom");
            pinch.enabled = false;
            music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick> ().enabled = false;
            audio.clip = success;
            audio.Play();
            p.enabled = true; (p.renderer).enabled = true;
            p1.enabled = true; (p1.renderer).enabled = true;
            p2.enabled = true; (p2.renderer).enabled = true;
            p3.enabled = true; (p3.renderer).enabled = true;
            // The pieces are gathered under mid, then mid and plane are centred and the camera is
            // set to size 12, so the finished result is framed in the middle of the screen.
            foreach (Transform t in t1.transform.GetComponentsInChildren<Transform>())
            {
                if ((t.name != mid.name))
                {
                    t.DetachChildren();
                    t.parent = mid;
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Setting over starts Update's timer. About 180 frames later Update switches on the
            // LevelComplete animator.
            over = true;
			levelno = (Application.loadedLevel + 1);
			// This uses the same first-clear test as the coin award in Update. A replay leaves
			// soldavik_demo.dowork untouched.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			// The event name is "Level " followed by the scene index saved in Start.
			FlurryManager.logEvent("Level "+lno );
			// This finds the current user's row in UserDataTable by username, which needs
			// ParseUser.CurrentUser to be set. The PlayerPrefs totals are read before the query
			// starts, so the callback uses the values at completion time.
			ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username); 
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The t in this callback is the finished query task, not the field t. ContinueWith may
			// run it off the main thread, and the callback touches only Parse objects.
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject profile = t.Result;
				
				profile["total_coin_count"] =totalCoins;
				profile["total_hint_used_count"] = totalHints;
				profile.SaveAsync();
			});
        }
    }

    /// <summary>
    /// JoiningFlag works on each group that is still unjoined. A flag is true only when the group's
    /// ForJoin39 distance is below 0.6, the hit collider has the expected name, and the collider
    /// and target share an exact coordinate. The D groups compare x and the R groups compare y.
    /// Example: DhD = 0.4, collider "i3", both x = 5 gives FhD true; with x values 5 and 4 it gives
    /// false.
    /// </summary>
    void JoiningFlag()
    {
        if (chi == true)
        {
            // A hit collider with a different name clears the flag even when the distance is
            // small, so only the expected piece can complete this group.
            if ((ForJoin39.DhD < .6) && ((ForJoin39.HhD.collider).name == "i3"))
            {
                if ((((ForJoin39.HhD.collider).transform.position.x) == ForJoin39.MhD.position.x))
                {
                    FhD = true;
                }
                else
                {
                    FhD = false;
                }
            }
            else
                FhD = false;
        }
        if (kit == true)
        {
            if ((ForJoin39.DtD < .6) && (ForJoin39.HtD.collider.name == "t3"))
            {
                if (((ForJoin39.HtD.collider.transform.position.x) == ForJoin39.MtD.position.x))
                {
                    FtD = true;
                }
                else
                {
                    FtD = false;
                }
            }
            else
                FtD = false;
        }
        if (pig == true)
        {
            if ((ForJoin39.Dl2D < .6) && (ForJoin39.Hl2D.collider.name == "e3"))
            {
                if ((ForJoin39.Hl2D.collider.transform.position.x == ForJoin39.Ml2D.position.x))
                {
                    Fl2D = true;
                }
                else
                {
                    Fl2D = false;
                }
            }
            else
                Fl2D = false;
        }
        if (owl == true)
        {
            if ((ForJoin39.DwD < .6) && (ForJoin39.HwD.collider.name == "l"))
            {
                if ((ForJoin39.HwD.collider.transform.position.x == ForJoin39.MwD.position.x))
                {
                    FwD = true;
                }
                else
                {
                    FwD = false;
                }
            }
            else
                FwD = false;
        }
        if (foa == true)
        {
            if ((ForJoin39.Do1D < .6) && (ForJoin39.Ho1D.collider.name == "a5"))
            {
                if ((ForJoin39.Ho1D.collider.transform.position.x == ForJoin39.Mo1D.position.x))
                {
                    Fo1D = true;
                }
                else
                {
                    Fo1D = false;
                }
            }
            else
                Fo1D = false;
        }
        // The R groups compare y instead of x. Values are compared with exact float equality, so
        // the pieces must have been snapped by ObjEnded to match.
        if (joe == true)
        {
            if ((ForJoin39.DoR < .6) && (ForJoin39.HoR.collider.name == "e1"))
            {
                if ((ForJoin39.HoR.collider.transform.position.y == ForJoin39.MoR.position.y))
                {
                    FoR = true;
                }
                else
                {
                    FoR = false;
                }
            }
            else
                FoR = false;
        }
        if (faw == true)
        {
            if ((ForJoin39.DfR < .6) && (ForJoin39.HfR.collider.name == "a2"))
            {
                if ((ForJoin39.HfR.collider.transform.position.y == ForJoin39.MfR.position.y))
                {
                    FfR = true;
                }
                else
                {
                    FfR = false;
                }
            }
            else
                FfR = false;
        }
        // Four flags are refreshed here, and Join needs all four before the cat group joins.
        if (cat == true)
        {
            if ((ForJoin39.DaR < .6) && (ForJoin39.HaR.collider.name == "t"))
            {
                if ((ForJoin39.HaR.collider.transform.position.y == ForJoin39.MaR.position.y))
                {
                    FaR = true;
                }
                else
                {
                    FaR = false;
                }
            }
            else
                FaR = false;
            if ((ForJoin39.DeR < .6) && (ForJoin39.HeR.collider.name == "r"))
            {
                if ((ForJoin39.HeR.collider.transform.position.y == ForJoin39.MeR.position.y))
                {
                    FeR = true;
                }
                else
                {
                    FeR = false;
                }
            }
            else
                FeR = false;
            if ((ForJoin39.Di1R < .6) && (ForJoin39.Hi1R.collider.name == "l"))
            {
                if ((ForJoin39.Hi1R.collider.transform.position.y == ForJoin39.Mi1R.position.y))
                {
                    Fi1R = true;
                }
                else
                {
                    Fi1R = false;
                }
            }
            else
                Fi1R = false;
            if ((ForJoin39.Dl1R < .6) && (ForJoin39.Hl1R.collider.name == "a1"))
            {
                if ((ForJoin39.Hl1R.collider.transform.position.y == ForJoin39.Ml1R.position.y))
                {
                    Fl1R = true;
                }
                else
                {
                    Fl1R = false;
                }
            }
            else
                Fl1R = false;
        }
        // The tad group needs two flags, Fa3R and Fp1R.
        if (tad == true)
        {
            if ((ForJoin39.Da3R < .6) && (ForJoin39.Ha3R.collider.name == "d"))
            {
                if ((ForJoin39.Ha3R.collider.transform.position.y == ForJoin39.Ma3R.position.y))
                {
                    Fa3R = true;
                }
                else
                {
                    Fa3R = false;
                }
            }
            else
                Fa3R = false;
            if ((ForJoin39.Dp1R < .6) && (ForJoin39.Hp1R.collider.name == "o1"))
            {
                if ((ForJoin39.Hp1R.collider.transform.position.y == ForJoin39.Mp1R.position.y))
                {
                    Fp1R = true;
                }
                else
                {
                    Fp1R = false;
                }
            }
            else
                Fp1R = false;
        }
        // For the lal group, a single flag controls the join of Ha4R.
        if (lal == true)
        {
            if ((ForJoin39.Da4R < .6) && (ForJoin39.Ha4R.collider.name == "l5"))
            {
                if ((ForJoin39.Ha4R.collider.transform.position.y == ForJoin39.Ma4R.position.y))
                {
                    Fa4R = true;
                }
                else
                {
                    Fa4R = false;
                }
            }
            else
                Fa4R = false;
        }
    }
}

/*
 * Runs one puzzle level in which a single finger drags pieces or pans the board, and released
 * pieces are tested against their partners. Update sends each phase of a single touch through
 * ObjBegan, ObjMove and ObjEnded. These share the dragged transform t, the grip offset and the
 * path recorded in pos. Six frames after a release, Join refreshes the checks made by JoiningFlag,
 * merges each group whose checks pass and clears its static flag. Once all nine group flags are
 * false, Join runs the completion effects, writes the coin and hint totals to a Parse row and
 * starts the frame timer that Update uses to show the level-complete panel.
 */
using UnityEngine;
using Parse;
public class MyTouch38 : MonoBehaviour
{
    /// <summary>
    /// Nine group flags, one per group of pieces to join. Each starts true in Start, and Join sets
    /// it false once that group merges. They are static, so other scripts share the same values,
    /// and touch input stays live only while at least one is true.
    /// </summary>
    public static bool her, mag, emp, whe, sta, str, tow, pap, empr;
    /// <summary>
    /// Per-piece results from JoiningFlag, mostly two per group flag; Fs2R and Fp1D stand alone.
    /// Join needs every flag of a group to be true before it merges that group.
    /// </summary>
    bool FeR, FmR;
    bool FaR, FcR;
    bool Fm2R, Fe3R;
    bool Fs2R;
    bool Fh2R, Fe5R;
    bool Fm3D, Fe5D;
    bool Fp1D;
    bool FrD, FnD;
    bool Ft1D, FwD;

    /// <summary>
    /// Index of the path entry ObjEnded starts from. It is set to -1 at each touch start, copied
    /// from i while recording, and stepped back on release when NewRay.flag is set.
    /// </summary>
    int j = 0;
    /// <summary>
    /// One-shot guard for the completion block in Join; it is cleared there, so the success sound,
    /// effects and Parse save run once.
    /// </summary>
    bool music;
    bool isdown;
    /// <summary>
    /// Index of the last written entry in pos; -1 means nothing has been recorded yet for the
    /// current drag.
    /// </summary>
    int i = -1;
    /// <summary>
    /// World position of the dragged transform when the touch began; ObjEnded falls back to it when
    /// stepping back past the first recorded entry.
    /// </summary>
    Vector3 scanPos;
    /// <summary>
    /// Difference between the piece position and the finger's world point at touch start. It is
    /// added back on every move, so the piece keeps its grip point instead of jumping under the
    /// finger.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Screen-space position of the piece at touch start; only its z is reused, as the depth for
    /// turning later finger positions into world points.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Last recorded path position, used to skip duplicates while recording. ObjEnded restores it
    /// when nothing was recorded.
    /// </summary>
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l = 0;
    /// <summary>
    /// Join plays the connect sound only while count is below this. With nine groups, the first
    /// eight merges play it, and the ninth, which completes the level, is followed by the success
    /// sound instead.
    /// </summary>
    int w1=9;

    /// <summary>
    /// Parent of the object hit at touch start; every later phase of the same touch moves this
    /// transform.
    /// </summary>
    Transform t;
    /// <summary>
    /// Positions the piece passed through during the current drag, filled from index 0 by ObjMove,
    /// with room for 5000 entries.
    /// </summary>
    Vector3[] pos = new Vector3[5000];

    /// <summary>
    /// False from the moment two or more fingers are down until every finger lifts, so a pinch
    /// never turns into a drag; a count of exactly one leaves it unchanged.
    /// </summary>
    bool mov;
    ParticleEmitter p, p1, p2, p3;

    Transform level;
    Transform plane;

    PinchZoom pinch;
    /// <summary>
    /// Object hit by the ray at touch start, or null when the ray hit nothing.
    /// </summary>
    GameObject g;
    float dist;
    /// <summary>
    /// Set by Join at completion; while it is true, Update adds one to timer each frame.
    /// </summary>
    public static bool over;
	/// <summary>
	/// Cleared by Update when the level-complete panel is shown, which stops all touch handling.
	/// </summary>
	public static	bool work;
    /// <summary>
    /// Frames counted since completion.
    /// </summary>
    int timer;
    Animator light;
    /// <summary>
    /// Set in the Inspector. At completion, every transform under the last merged parent is moved
    /// under it, and it is centred.
    /// </summary>
    public Transform mid;
    public static int levelno;

    /// <summary>
    /// Number of groups merged so far, compared with w1 to decide whether the connect sound plays.
    /// </summary>
    int count;
    /// <summary>
    /// Frames counted since a touch ended. w turns the counting on, and Join runs once wait passes
    /// 5.
    /// </summary>
    int wait;
    bool w;
    public AudioClip connect, success;
    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;

	/// <summary>
	/// Build index of the loaded scene, logged with Flurry at completion.
	/// </summary>
	int lno;
	int coin;

    void Start()
    {
        // Looks up scene objects by name. A missing name makes Find return null and the chained
        // GetComponent calls throw, so every one of these names must exist in the scene.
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

        // Every group starts unjoined and every per-piece flag false, so nothing merges until
        // JoiningFlag has seen each partner in place.
        empr = pap = tow = str = sta = whe = emp = mag = her = true;
        FeR = FmR = FaR = FcR = Fm2R = Fe3R = Fs2R = Fh2R = Fe5R = Fm3D = Fe5D = Fp1D = FrD = FnD = Ft1D = FwD = false;

        music = true;


        lno=Application.loadedLevel;
        print(lno);

        // Emitters and their renderers stay off until Join turns them on at completion.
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

        // The light animator starts off and is switched on by Join at completion.
        light.SetBool("on", false);
        over = false;
        timer = 0;
        // Allows touch handling until Update clears it when the completion timer runs out.
        work = true;
    }

    void Update()
    {
		
		// Coin award for finishing this level, triggered by a flag in soldavik_demo. The award is paid
		// only the first time the level is finished: LevelCount holds the highest unlocked level.
		// For example, with scene 5 and LevelCount 5 the player gets 5 coins and LevelCount
		// becomes 6; replaying scene 5 afterwards finds 6, which is greater than 5, and pays
		// nothing.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				
				level_select.go = true;
			}
			// Cleared here, so the award block runs once for each time the flag is raised, even
			// when no coins are paid.
			soldavik_demo.incr_coin = false;
		}
        // A release sets w at the end of a frame, and counting starts on the next one. If the
        // release comes on frame 100, wait reaches 6 on frame 106 and Join runs then.
        if (w)
        {
            wait++;
        }
        if (wait > 5)
        {
            // Reset after Join, so the next release starts a fresh count.
            Join();
            wait = 0;
            w = false;
        }

        if (over)
        {
            timer++;
        }
        // After 181 counted frames, over is cleared and timer stops growing but stays above 180.
        // This block therefore repeats every later frame, keeping touch off and the panel's
        // animator flag on.
        if (timer > 180)
        {
            over = false;
			work=false;
            level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd=true;
        }

        // Only the number of fingers decides mov; a second finger during a drag freezes it until
        // all fingers are lifted.
        int c = Input.touchCount;
        if (c == 0)
        {
            mov = true;
        }
        if (c >= 2)
        {
            mov = false;
        }
        // Input is handled only while some group is still unjoined and completion has not turned
        // work off.
        if (her || mag || emp || whe || sta || str || tow || pap || empr)
        {
            if (mov && work)
            {
                //if touch fired
                if (c == 1)
                {
                    Touch t2 = Input.GetTouch(0);
                    
                    //first touch
                    if (t2.phase == TouchPhase.Began)
                    {
                        // Each new touch picks its target afresh: g is cleared first, so a ray
                        // that hits nothing leaves the later phases inactive.
                        Ray ray = Camera.main.ScreenPointToRay(t2.position);
                        RaycastHit hit;
                        g = null;
                        if (Physics.Raycast(ray, out hit))
                        {
                            g = hit.collider.gameObject;

                            // Hits on objects named Plane, L, B, U, R, levels, next, replay or
                            // play are not handled by this branch; any other hit works on its
                            // parent.
                            if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                            {
                                t = g.transform.parent;
                                // Path indices restart for each touch, so ObjEnded only walks
                                // positions from this drag.
                                i = j = -1;
                              
                                print(t.name);
                                // Parents with these names stay where they are; the assignment
                                // writes back the same position, and ObjBegan is not called.
                                if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") ||
                                (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                                {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                                }
                                else
                                {
                                    // A draggable piece is raised to z -2 for the drag, and
                                    // ObjEnded sets it down at z -1 on release.
                                    t.position = new Vector3(t.position.x, t.position.y, -2f);
                                    ObjBegan(t);
                                }

                            }
                            // A hit on Plane drags its parent without changing z. ObjMove clamps
                            // that parent only when it is named GameObject.
                            if (g.name == "Plane")
                            {

                                t = g.transform.parent; ObjBegan(t);

                            }


                        }
                    }

                    // These branches use g and t from the Began phase. A touch that begins on
                    // nothing leaves g null, and they skip it.
                    if (g != null && (t2.phase == TouchPhase.Moved || t2.phase == TouchPhase.Stationary))
                    {

                        // The same name filters as at Began are applied on every move frame, so z
                        // is forced back to -2 each time before ObjMove.
                        if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                        {

                            if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") ||
                           (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2f); ObjMove(t);
                            }



                        }
                        // The Plane case moves its parent through the same ObjMove path.
                        if (g.name == "Plane") { ObjMove(t); }
                    }


                    // On release, ObjEnded snaps the piece or the board.
                    if (g != null && t2.phase == TouchPhase.Ended)
                    {

                        if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play"))
                        {
                            if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") ||
                           (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2f); ObjEnded(t);
                            }
                        }

                        if (g.name == "Plane")
                        {

                            ObjEnded(t);
                        }
                        // Set even for hits that were not dragged, such as the objects named L or
                        // next. Any ended touch that began on an object therefore leads to a Join
                        // check.
                        w = true;
                    }
                }   //end of single touch
            }
        }
    }

    /// <summary>
    /// Captures the drag state at touch start: start position, depth for screen-to-world
    /// conversion, grip offset and first restore point. For a piece at (2,3) whose finger maps to
    /// (1.5,3.2) at that depth, the offset in x and y is (0.5,-0.2).
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // Both calls read touch 0, which is the only touch whenever Update calls this.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }
    public float ortho;
    /// <summary>
    /// Moves the dragged transform to the finger's world point plus the grip offset. The board is
    /// clamped to a box that depends on zoom. A piece follows freely, its path is recorded while
    /// NewRay.flag is false, and JoiningFlag re-checks the joins after each move.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 p = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 c = Camera.main.ScreenToWorldPoint(p) + offset;
        // Board branch: the allowed pan box widens as orthographicSize falls. At size 12.5, a drag
        // to (5,-1) is clamped to (3,-1); at a size above 14.4 and up to 15, the board is pinned
        // at (0,0).
        if (t1.name == "GameObject")
        {

            if ((camera.orthographicSize > 14.4) && (camera.orthographicSize <= 15f))
            {

                if (c.x > 0f)
                {
                    c.x = 0f;
                }
                if (c.x < -0f)
                {
                    c.x = -0f;
                }
                if (c.y > 0f)
                {
                    c.y = 0f;
                }
                if (c.y < -0f)
                {
                    c.y = -0f;
                }
                t1.position = c;
            }

            // The ranges do not overlap, so at most one block sets the position. A size of exactly
            // 14.4 falls in this block, because the one above needs more than 14.4.
            if ((camera.orthographicSize >= 14f) && (camera.orthographicSize <= 14.4))
            {

                if (c.x > 1f)
                {
                    c.x = 1f;
                }
                if (c.x < -1f)
                {
                    c.x = -1f;
                }
                if (c.y > 1f)
                {
                    c.y = 1f;
                }
                if (c.y < -1f)
                {
                    c.y = -1f;
                }
                t1.position = c;
            }
            if ((camera.orthographicSize >= 13f) && (camera.orthographicSize < 14f))
            {

                if (c.x > 2f)
                {
                    c.x = 2f;
                }
                if (c.x < -2f)
                {
                    c.x = -2f;
                }
                if (c.y > 2f)
                {
                    c.y = 2f;
                }
                if (c.y < -2f)
                {
                    c.y = -2f;
                }
                t1.position = c;
            }
            if ((camera.orthographicSize >= 12f) && (camera.orthographicSize < 13f))
            {

                if (c.x > 3f)
                {
                    c.x = 3f;
                }
                if (c.x < -3f)
                {
                    c.x = -3f;
                }
                if (c.y > 3f)
                {
                    c.y = 3f;
                }
                if (c.y < -3f)
                {
                    c.y = -3f;
                }
                t1.position = c;
            }
            if ((camera.orthographicSize >= 11f) && (camera.orthographicSize < 12f))
            {

                if (c.x > 3f)
                {
                    c.x = 3f;
                }
                if (c.x < -3f)
                {
                    c.x = -3f;
                }
                if (c.y > 4f)
                {
                    c.y = 4f;
                }
                if (c.y < -4f)
                {
                    c.y = -4f;
                }
                t1.position = c;
            }
            if ((camera.orthographicSize >= 10f) && (camera.orthographicSize < 11f))
            {

                if (c.x > 4f)
                {
                    c.x = 4f;
                }
                if (c.x < -4f)
                {
                    c.x = -4f;
                }
                if (c.y > 5f)
                {
                    c.y = 5f;
                }
                if (c.y < -5f)
                {
                    c.y = -5f;
                }
                t1.position = c;
            }
            if ((camera.orthographicSize >= 9f) && (camera.orthographicSize < 10f))
            {

                if (c.x > 4f)
                {
                    c.x = 4f;
                }
                if (c.x < -4f)
                {
                    c.x = -4f;
                }
                if (c.y > 6f)
                {
                    c.y = 6f;
                }
                if (c.y < -6f)
                {
                    c.y = -6f;
                }
                t1.position = c;
            }
            // Sizes below 8 or above 15 match no block, so the board does not move on that frame.
            if ((camera.orthographicSize >= 8f) && (camera.orthographicSize < 9f))
            {

                if (c.x > 5f)
                {
                    c.x = 5f;
                }
                if (c.x < -5f)
                {
                    c.x = -5f;
                }
                if (c.y > 7f)
                {
                    c.y = 7f;
                }
                if (c.y < -7f)
                {
                    c.y = -7f;
                }
                t1.position = c;
            }

        }
        else
        {
            // Pieces follow the finger with no bounds.
            t1.position = c;
            // Recording is skipped while NewRay.flag is set, so pos only holds positions reached
            // while the flag was clear.
            if (!NewRay.flag)
            {
                // The first move always records, even if the piece has not shifted.
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else
                {
                    // Later entries are added only when the position changed, so a finger held
                    // still does not fill pos.
                    if (t1.position != TempPos)
                    {
                        i++;
                        TempPos = t1.position;
                        pos[i] = TempPos;
                    }
                }
                // j follows i, so ObjEnded starts from the newest entry.
                j = i;
            }
            // Per-piece join flags are refreshed on every move, not only on release.
            JoiningFlag();
        }

    }

    /// <summary>
    /// Snaps the released transform to whole x and y. The board keeps its z. A piece is set down at
    /// z -1, and when NewRay.flag is set on release it is sent back along its recorded path instead
    /// of staying where it was let go.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        // Mathf.Round sends halves to the even number: 2.5 becomes 2 and 3.5 becomes 4.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            // The board is only snapped; no path or flag applies to it.
            t1.position = new Vector3(x, y, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
            // With the flag set, the piece first returns to the newest recorded entry, or to
            // TempPos if nothing was recorded.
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
                // Without the flag, the piece stays at its rounded release point, so (2.4,-0.6)
                // becomes (2,-1).
                t1.position = new Vector3(x, y, -2f);
            }

            // This second pass sets the final z of -1 and, with the flag set, walks back from j.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }
                else
                {
                    // Steps back twice while the flag stays set. If j was 0, the first step makes
                    // it -1 and the piece goes back to where the drag began.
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
                            // With j at 3 and the flag still set, the piece goes to pos[2] and
                            // then here to pos[1], both rounded, at z -1, and j ends at 1.
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
                        }

                    }
                    NewRay.doray = false;
                }
            }
            else
            {
                // Keeps the rounded x and y set above and only moves z to -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }

    /// <summary>
    /// Merges each group whose per-piece flags are all true. Its pieces' descendants are moved
    /// under the parent of its M transform, marker renderers are turned on, and the group flag is
    /// cleared so it cannot merge twice. When no group is left, it runs the one-time completion
    /// sequence.
    /// </summary>
    void Join()
    {
        // rep ends as the parent used by the last group merged in this call, or plane when none
        // merged. The completion block gathers everything under rep.
        Transform rep = plane;
        // Flags are refreshed from ForJoin38's current values before any group is tested.
        JoiningFlag();
        JoiningFlag();
        //heart
        if (her && FeR && FmR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            rep = ForJoin38.MeR.parent;
            // GetComponentsInChildren also returns the H transform itself; the name check skips
            // it, along with any descendant sharing its name.
            Transform[] _transform2 = ForJoin38.HeR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HeR.transform.name)
                {
                    // The array is taken before the loop, so children detached here still come up
                    // later and are reparented straight to rep. The merged hierarchy ends up flat
                    // under rep.
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        // Only descendants tagged Run are made visible; the others keep their
                        // renderer state.
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.HmR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HmR.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            // Clearing the group flag stops JoiningFlag from updating this group and keeps Join
            // from merging it again.
            her = false;
        }

        //heart2
        if (mag && FaR && FcR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.MaR.parent;
            Transform[] _transform2 = ForJoin38.HaR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HaR.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.HcR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HcR.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            mag = false;
        }



        //by emp

        if (emp && Fm2R && Fe3R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.Mm2R.parent;
            Transform[] _transform2 = ForJoin38.Hm2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.Hm2R.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    // This group shows RunD-tagged objects from its first piece and Run-tagged
                    // ones from its second.
                    if (target.tag == "RunD")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.He3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.He3R.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            emp = false;
        }

        // sta needs only Fs2R and moves the descendants of a single piece.
        if (sta && Fs2R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.Ms2R.parent;
            Transform[] _transform2 = ForJoin38.Hs2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {
                if (target.name != ForJoin38.Hs2R.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }

                }

            }
            sta = false;
        }

        //wheel
        if (whe && Fh2R && Fe5R)
        {

            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.Mh2R.parent;
            Transform[] _transform2 = ForJoin38.Hh2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.Hh2R.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    // This group's first piece reveals RunL-tagged objects.
                    if (target.tag == "RunL")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.He5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.He5R.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            whe = false;
        }

        if (empr && Fm3D && Fe5D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.Mm3D.parent;
            Transform[] _transform2 = ForJoin38.Hm3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {
                if (target.name != ForJoin38.Hm3D.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.He5D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.He5D.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            empr = false;
        }

        //by paper
        if (pap && Fp1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.Mp1D.parent;
            Transform[] _transform2 = ForJoin38.Hp1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.Hp1D.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            pap = false;
        }

        //stars
        if (str && FrD && FnD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.MrD.parent;
            Transform[] _transform2 = ForJoin38.HrD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HrD.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    // This group's first piece reveals RunU-tagged objects.
                    if (target.tag == "RunU")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.HnD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HnD.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }

                }
            }
            str = false;
        }

        //toward
        if (tow && Ft1D && FwD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            rep = ForJoin38.Mt1D.parent;
            Transform[] _transform2 = ForJoin38.Ht1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.Ht1D.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            _transform2 = ForJoin38.HwD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {

                if (target.name != ForJoin38.HwD.transform.name)
                {
                    target.DetachChildren();
                    target.parent = rep;
                    if (target.tag == "Run")
                    {
                        target.renderer.enabled = true;
                    }
                }
            }
            tow = false;
        }



        // Runs once: all nine group flags must be false and music still true, and music is cleared
        // inside.
        if (!her && !mag && !emp && !whe && !sta && !str && !tow && !pap && !empr && music)
        {
            // Turns off PinchZoom and BackClick, hides the previous, hcoin, hrajmudra and bulb
            // objects and disables their colliders; hcoin only loses its renderer.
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
            gameObject.GetComponent<BackClick>().enabled = false;



            // The success sound replaces the connect clip, and the four emitters start.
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
            // Every transform under rep, except those named like mid, moves under mid. mid and
            // plane are then centred at (0,0) with their z kept, and the camera is set to size 12,
            // where the board clamp allows ±3 in x and y.
            Transform[] _transform2 = rep.transform.GetComponentsInChildren<Transform>();
            foreach (Transform target in _transform2)
            {
                
                if (target.name != mid.name)
                {
                    target.DetachChildren();
                    target.parent = mid;
                    
                }
            }
            mid.position=new Vector3(0f, 0f,mid.position.z);
            this.camera.orthographicSize = 12f;
			plane.position = new Vector3(0f, 0f, plane.position.z);
            light.SetBool("on", true);



            // Starts the countdown in Update that shows the level-complete panel after 181 frames.
            over = true;
            levelno = Application.loadedLevel + 1;
			
			// The same first-completion test as the coin award in Update: dowork is set only when
			// LevelCount is not above the current scene index.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent ("Level "+lno);

			
			// Finds the first UserDataTable row whose user_name equals the current Parse user's
			// name.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);

			// Both totals are read here, before the query runs, and captured as ints for the
			// continuation.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The lambda's t is the query task, not the dragged-transform field. When the task
			// finishes, the row's two counters are overwritten with the captured totals and saved
			// without waiting for the save to finish.
			query.FirstAsync().ContinueWith(t => {
				ParseObject col_stats= t.Result;
				
				col_stats["total_coin_count"] = totalCoins;
				col_stats["total_hint_used_count"] = totalHints;
				
				col_stats.SaveAsync();
			});
			
			

        }
    }

    /// <summary>
    /// Recomputes the per-piece flags of each group still unjoined; merged groups keep their last
    /// values. A flag becomes true only when ForJoin38's D value for that piece is below 0.6, the
    /// collider of its H entry has the expected name, and that collider's position matches the M
    /// transform exactly on one axis.
    /// </summary>
    void JoiningFlag()
    {
        if (empr)
        {
            // If Dm3D is 0.4 and the collider is named p3, the first test passes. The x values
            // must then be equal: 3 and 3 pass, but 3 and 3.01 fail, since there is no tolerance.
            if (ForJoin38.Dm3D < 0.6f && ForJoin38.Hm3D.collider.name == "p3")
            {
                // This group and pap, str and tow compare x.
                if (ForJoin38.Hm3D.collider.transform.position.x == ForJoin38.Mm3D.position.x)
                {
                    Fm3D = true;

                }
                else
                {
                    Fm3D = false;
                }
            }
            else
            {
                Fm3D = false;
            }


            if ((ForJoin38.De5D < 0.6f && ForJoin38.He5D.collider.name == "s3"))
            {

                if (ForJoin38.He5D.collider.transform.position.x == ForJoin38.Me5D.position.x)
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

        // pap has a single flag, Fp1D, matching the single condition Join checks for it.
        if (pap)
        {
            if (ForJoin38.Dp1D < 0.6f && ForJoin38.Hp1D.collider.name == "e3")
            {

                if (ForJoin38.Hp1D.collider.transform.position.x == ForJoin38.Mp1D.position.x)
                {
                    Fp1D = true;
                }
                else
                {
                    Fp1D = false;
                }

            }
            else
            {
                Fp1D = false;
            }

        }

        if (str)
        {
            if (ForJoin38.DrD < 0.6f && ForJoin38.HrD.collider.name == "e1")
            {
                if (ForJoin38.HrD.collider.transform.position.x == ForJoin38.MrD.position.x)
                {
                    FrD = true;
                }
                else
                {
                    FrD = false;
                }

            }
            else
            {
                FrD = false;
            }
            if (ForJoin38.DnD < 0.6f && ForJoin38.HnD.collider.name == "g1")
            {
                if (ForJoin38.HnD.collider.transform.position.x == ForJoin38.MnD.position.x)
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
        if (tow)
        {
            if (ForJoin38.Dt1D < 0.6f && ForJoin38.Ht1D.collider.name == "o")
            {
                if (ForJoin38.Ht1D.collider.transform.position.x == ForJoin38.Mt1D.position.x)
                {
                    Ft1D = true;
                }
                else
                {
                    Ft1D = false;
                }

            }
            else
            {
                Ft1D = false;
            }

            if (ForJoin38.DwD < 0.6f && ForJoin38.HwD.collider.name == "e4")
            {
                if (ForJoin38.HwD.collider.transform.position.x == ForJoin38.MwD.position.x)
                {
                    FwD = true;
                }
                else
                {
                    FwD = false;
                }

            }
            else
            {
                FwD = false;
            }
        }
        // her, mag, emp, sta and whe compare y instead of x.
        if (her)
        {
            if (ForJoin38.DeR < 0.6f && ForJoin38.HeR.collider.name == "r")
            {
                if (ForJoin38.HeR.collider.transform.position.y == ForJoin38.MeR.position.y)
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
            if (ForJoin38.DmR < 0.6f && ForJoin38.HmR.collider.name == "i")
            {
                if (ForJoin38.HmR.collider.transform.position.y == ForJoin38.MmR.position.y)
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
        if (mag)
        {
            if (ForJoin38.DaR < 0.6f && ForJoin38.HaR.collider.name == "g")
            {
                if (ForJoin38.HaR.collider.transform.position.y == ForJoin38.MaR.position.y)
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
            if (ForJoin38.DcR < 0.6f && ForJoin38.HcR.collider.name == "i2")
            {
                if (ForJoin38.HcR.collider.transform.position.y == ForJoin38.McR.position.y)
                {
                    FcR = true;
                }
                else
                {
                    FcR = false;
                }

            }
            else
            {
                FcR = false;
            }
        }
        if (emp)
        {
            if (ForJoin38.Dm2R < 0.6f && ForJoin38.Hm2R.collider.name == "p2")
            {
                if (ForJoin38.Hm2R.collider.transform.position.y == ForJoin38.Mm2R.position.y)
                {
                    Fm2R = true;
                }
                else
                {
                    Fm2R = false;
                }

            }
            else
            {
                Fm2R = false;
            }
            if (ForJoin38.De3R < 0.6f && ForJoin38.He3R.collider.name == "r1")
            {
                if (ForJoin38.He3R.collider.transform.position.y == ForJoin38.Me3R.position.y)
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
        // sta has a single flag, Fs2R, matching the single condition Join checks for it.
        if (sta)
        {
            if (ForJoin38.Ds2R < 0.6f && ForJoin38.Hs2R.collider.name == "t3")
            {
                if (ForJoin38.Hs2R.collider.transform.position.y == ForJoin38.Ms2R.position.y)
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
        if (whe)
        {
            if (ForJoin38.Dh2R < 0.6f && ForJoin38.Hh2R.collider.name == "e5")
            {
                if (ForJoin38.Hh2R.collider.transform.position.y == ForJoin38.Mh2R.position.y)
                {
                    Fh2R = true;
                }
                else
                {
                    Fh2R = false;
                }

            }
            else
            {
                Fh2R = false;
            }
            if (ForJoin38.De5R < 0.6f && ForJoin38.He5R.collider.name == "e6")
            {
                if (ForJoin38.He5R.collider.transform.position.y == ForJoin38.Me5R.position.y)
                {
                    Fe5R = true;
                }
                else
                {
                    Fe5R = false;
                }

            }
            else
            {
                Fe5R = false;
            }
        }
    }
}

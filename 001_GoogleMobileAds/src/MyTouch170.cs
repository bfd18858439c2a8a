/*
 * Runs one drag-and-join puzzle level from touch input: a single finger picks an object by raycast
 * and drags either a puzzle piece or the board, and the board's pan is clamped by the camera's
 * orthographic size. When a touch ends, the piece is snapped to whole units, or stepped back along
 * its recorded path when NewRay.flag is set, and six frames later Join runs. Join refreshes the
 * per-piece match flags through JoiningFlag, which reads ForJoin170's static references and
 * distances. It merges each fully matched group under one parent and clears that group's static
 * flag. When all eleven group flags are false, Join shows the finish effects, records progress and
 * sends totals to a Parse table; Update then waits 180 frames before showing the level-complete
 * animator.
 */
using UnityEngine;
using Parse;

public class MyTouch170 : MonoBehaviour {

    /// <summary>
    /// One flag per group of pieces. Start sets each to true, and Join sets it to false once that
    /// group has joined, so each group joins at most once per Start. They are static, so other
    /// scripts can read them and they keep their values across scene loads until Start runs again.
    /// When all are false, Update stops handling touches.
    /// </summary>
    public static bool fir, rol, zip, sky, mon, fla, evo, oct, kam, rot, hur;

    /// <summary>
    /// Per-piece match flags that JoiningFlag recomputes while a piece's group is still open, and a
    /// group joins only when all of its flags are true. Pieces whose names end in R are matched on
    /// equal y, and those ending in D on equal x.
    /// </summary>
    private bool FrR, FbR, Fl3R, Fr2R, Fo3R, Fa2R, Ft3R, Fi3R, Fk2D, Fa5D, Fo8R;
    private bool Fs3R, FlD, FvD, Fl4D, Ft1D, Ft2D, FmD, Fa3D, Ft4D, Fu2D, Fr6D;
    private bool Fa4D;

    /// <summary>
    /// i is the last filled index of pos, and j is the entry ObjEnded falls back to; -1 means
    /// nothing has been recorded for the current drag. Both are reset at Began only when a piece is
    /// touched, not when the board is.
    /// </summary>
    int i = -1, j;
    /// <summary>
    /// The connect clip plays while count &lt; w1. count is incremented before the test, so the 1st
    /// through 10th joins play it and the 11th join (count 11) does not.
    /// </summary>
    int w1 = 11;
    /// <summary>
    /// Path of distinct positions the dragged piece has passed through, filled by ObjMove while
    /// NewRay.flag is false and read back by ObjEnded.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Starts true and is set to false by the completion block in Join, so that block runs at most
    /// once.
    /// </summary>
    bool music;
    bool isdown;

    /// <summary>
    /// scanPos is the piece position at touch start and the last fallback in ObjEnded.
    /// screenPoint.z is the depth used for every later screen-to-world conversion in the drag.
    /// offset keeps the piece from jumping to the finger.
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
    /// over makes Update count frames after completion. work gates all touch handling and is set to
    /// false when that count passes 180.
    /// </summary>
    public static bool over, work;
    int timer;
    Animator light;
    public Transform mid;
    public static int levelno;

    /// <summary>
    /// count is the number of groups joined so far. wait counts frames after a touch ends while w
    /// is set, to delay Join.
    /// </summary>
    int count, wait;
    bool w;
    public AudioClip connect, success;

    GameObject back, hcoin, bulb, rajmudra;

    int lno;
    int coin;

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no object has that name, and the GetComponent chains
        // and later renderer accesses would then throw, so the scene must contain every name
        // looked up here.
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

        // Every group starts open and every piece flag false, so nothing can join until
        // JoiningFlag reports a match.
        hur = true; rot = true; kam = true; oct = true; evo = true; fla = true;
        mon = true; sky = true; zip = true; rol = true; fir = true;
        FrR = FbR = Fl3R = Fr2R = Fo3R = Fa2R = Ft3R = Fi3R = Fk2D = Fa5D = Fo8R = Fs3R = FlD = FvD = Fl4D = Ft1D = Ft2D = FmD = Fa3D = Ft4D = Fu2D = Fr6D = Fa4D = false;
        music=true;
        // Build index of this scene. It is logged at completion, and index + 1 is what gets stored
        // as progress.
        lno = Application.loadedLevel;
        print(lno);

        // The four finish emitters are disabled and hidden until the completion block in Join
        // turns them back on.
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

        // Light off and the completion timer at zero, so the 180-frame delay counts from the
        // moment the level is finished.
        light.SetBool("on", false);
        over = false;
        timer = 0;

        work = true;
    }
	
	// Update is called once per frame
	void Update () {

        // Awards 5 coins only when the saved LevelCount does not exceed this level's index, then
        // stores index + 1. For example, at index 3 with LevelCount 3, coins rise by 5 and
        // LevelCount becomes 4; on a replay 4 > 3, so nothing is added. The trigger flag is
        // cleared either way, so each set gives one check.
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


        // Delays Join after a touch ends. Ended sets w after this test, so wait becomes 1 on the
        // next frame, and Join runs on the frame where wait reaches 6, six frames after the
        // release.
        if (w) wait++;
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }

        // over is set by Join at completion, and timer then rises by one per frame. After 181
        // frames, touch handling is stopped, the LevelComplete animator is turned on and
        // onhit.isadd is set.
        if (over)
            timer++;
        if (timer > 180) //change this time duration to synchronize light and menus
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }

        // mov goes false as soon as two or more fingers are down and turns true again only when no
        // finger is touching. A pinch that drops back to one finger therefore does not resume
        // dragging until all fingers lift.
        int countTouch = Input.touchCount;
        
        if (countTouch == 0)
        {
            mov = true;
        }

		if(countTouch >= 2)
		{
			mov = false;
		}

        // Once every group has joined, no touch is processed at all.
        if ((!fir && !rol && !zip && !sky && !mon && !fla && !evo && !oct && !kam && !rot && !hur))
        {
            return;
        }

        if (mov && work && countTouch == 1)
        {
            Touch t1 = Input.GetTouch(0);
            if (t1.phase == TouchPhase.Began)
            {

                // g is cleared before the raycast, so a touch that hits nothing leaves g null and
                // the later phases of that touch do nothing.
                Ray ray = Camera.main.ScreenPointToRay(t1.position);
                RaycastHit hit;
                g = null;
                if (Physics.Raycast(ray, out hit))
                {
                    g = hit.collider.gameObject;
                    // Objects named Plane are handled below. The other listed names are not
                    // dragged at all.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        // The hit collider's parent is the thing that moves. Parents with the
                        // listed panel names stay where they are. Any other parent is raised to z
                        // -2 and starts a new drag with its path history reset.
                        t = g.transform.parent;
                        i = j = -1;
                        print(t.name);
                        if ((t.name == "Pause") || ((t.name == "LevelComplete")) || ((t.name == "Camera")) || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjBegan(t);
                        }
                    }
                    // Hitting the plane drags its parent, the board, with no z change and no
                    // history reset; ObjMove clamps it only when that parent is named GameObject.
                    if (g.name == "Plane")
                    {
                        t = g.transform.parent;
                        ObjBegan(t);
                    }
                }
            }
            if (g != null && t1.phase == TouchPhase.Moved)
            {

                // Moved and Stationary use the g and t picked up at Began. If a touch started on
                // nothing, g is null and they do nothing.
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if ((t.name == "Pause") || ((t.name == "LevelComplete")) || ((t.name == "Camera")) || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
                    {
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    }
                    else
                    {
                        // The piece is held at z -2 on every drag frame, and its new position
                        // comes from ObjMove.
                        t.position = new Vector3(t.position.x, t.position.y, -2f);
                        ObjMove(t);
                    }
                }

                if (g.name == "Plane")
                {
                    ObjMove(t);
                }

            }
            // A resting finger is handled like a moving one, so position, path recording and
            // JoiningFlag all run every frame the finger is down.
            if (g != null && t1.phase == TouchPhase.Stationary)
            {


                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if ((t.name == "Pause") || ((t.name == "LevelComplete")) || ((t.name == "Camera")) || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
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
            // Release snaps the dragged object. w is set whenever the touch began on something,
            // including a board pan or an exempt name, so Join is scheduled after every such
            // release.
            if (g != null && t1.phase == TouchPhase.Ended)
            {

                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if ((t.name == "Pause") || ((t.name == "LevelComplete")) || ((t.name == "Camera")) || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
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
                w = true;
            }
        }
    }


    /// <summary>
    /// Records where the drag starts. offset is the piece position minus the touch's world point at
    /// the piece's own depth. For example, a piece at (2, 3) touched at world (2.5, 3.2) gives
    /// offset (-0.5, -0.2), so moving the finger one unit moves the piece one unit without a jump.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

        TempPos = t1.position;
    }

    void ObjMove(Transform t1)
    {


        // Current touch mapped to world space at the depth captured in ObjBegan, then shifted by
        // the grab offset.
        Vector3 curposition1 = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPos1 = Camera.main.ScreenToWorldPoint(curposition1) + offset;


        // Board pan limits widen as orthographicSize shrinks. For example, a size of 12.5 allows x
        // and y in [-3, 3], and 9.5 allows x in [-4, 4] and y in [-6, 6]. At sizes above 15 or
        // below 8 no band matches, and the board does not move. camera here is the Camera on this
        // object.
        if (t1.name == "GameObject")
        {

            // In this band both limits are zero, so the board stays pinned at the origin.
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
            {
                if (curPos1.x > 0f)
                    curPos1.x = 0f;
                if (curPos1.x < -0f)
                    curPos1.x = -0f;
                if (curPos1.y > 0f)
                    curPos1.y = 0f;
                if (curPos1.y < -0f)
                    curPos1.y = -0f;
                t1.position = curPos1;
            }
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {
                if (curPos1.x > 1f)
                    curPos1.x = 1f;
                if (curPos1.x < -1f)
                    curPos1.x = -1f;
                if (curPos1.y > 1f)
                    curPos1.y = 1f;
                if (curPos1.y < -1f)
                    curPos1.y = -1f;
                t1.position = curPos1;
            }

            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (curPos1.x > 2f)
                    curPos1.x = 2f;
                if (curPos1.x < -2f)
                    curPos1.x = -2f;
                if (curPos1.y > 2f)
                    curPos1.y = 2f;
                if (curPos1.y < -2f)
                    curPos1.y = -2f;
                t1.position = curPos1;
            }

            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (curPos1.x > 3f)
                    curPos1.x = 3f;
                if (curPos1.x < -3f)
                    curPos1.x = -3f;
                if (curPos1.y > 3f)
                    curPos1.y = 3f;
                if (curPos1.y < -3f)
                    curPos1.y = -3f;
                t1.position = curPos1;
            }

            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {
                if (curPos1.x > 3f)
                    curPos1.x = 3f;
                if (curPos1.x < -3f)
                    curPos1.x = -3f;
                if (curPos1.y > 4f)
                    curPos1.y = 4f;
                if (curPos1.y < -4f)
                    curPos1.y = -4f;
                t1.position = curPos1;
            }

            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (curPos1.x > 4f)
                    curPos1.x = 4f;
                if (curPos1.x < -4f)
                    curPos1.x = -4f;
                if (curPos1.y > 5f)
                    curPos1.y = 5f;
                if (curPos1.y < -5f)
                    curPos1.y = -5f;
                t1.position = curPos1;
            }
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (curPos1.x > 4f)
                    curPos1.x = 4f;
                if (curPos1.x < -4f)
                    curPos1.x = -4f;
                if (curPos1.y > 6f)
                    curPos1.y = 6f;
                if (curPos1.y < -6f)
                    curPos1.y = -6f;
                t1.position = curPos1;
            }
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (curPos1.x > 5f)
                    curPos1.x = 5f;
                if (curPos1.x < -5f)
                    curPos1.x = -5f;
                if (curPos1.y > 7f)
                    curPos1.y = 7f;
                if (curPos1.y < -7f)
                    curPos1.y = -7f;
                t1.position = curPos1;
            }
        }
        else
        {
            // Pieces follow the finger with no bounds.
            t1.position = curPos1;


            // While NewRay.flag is false, each new distinct position is appended. The first move
            // stores pos[0], and frames with an unchanged position add nothing. While the flag is
            // true nothing is recorded, so j stays on the last position recorded before it.
            if (!NewRay.flag)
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
            // Refreshes the match flags on every drag frame, so they reflect the piece's latest
            // position.
            JoiningFlag();
        }
    }

    void ObjEnded(Transform t1)
    {

        // Mathf.Round rounds halves to the even number, so 2.5 gives 2 and 3.5 gives 4; these
        // values snap objects to the unit grid.
        float xpos = Mathf.Round(t1.position.x);
        float ypos = Mathf.Round(t1.position.y);
        // The board snaps to whole x and y and keeps its depth.
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(xpos, ypos, t1.position.z);
        }
        if (t1.name != "GameObject")
            
        {
            // If NewRay.flag is set at release, the piece goes back to TempPos when no path was
            // recorded, or else to the rounded last recorded point. Otherwise it snaps where it
            // was dropped.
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
                t1.position = new Vector3(xpos, ypos, -2f);
            }

            // With the flag set, the piece steps back further and drops to z -1. For example, with
            // pos[0]=(1,1), pos[1]=(2,1) and j=1, j goes to 0 and the piece lands on (1,1); the
            // repeated flag test then takes j to -1, and the piece returns to scanPos. From j=2 it
            // ends on pos[0].
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }
                else
                {
                    // If j was 0, this makes it -1, and the piece goes back to where the drag
                    // began.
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
                // Without the flag, the piece keeps its snapped place and drops from the drag
                // depth of -2 to -1. NewRay.doray is set false on each path out of this block.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
            
            
        }
    }


    /// <summary>
    /// Groups are checked in a fixed order after two refreshes of the match flags. Each complete
    /// group moves the descendants of its H transforms under the parent of its M transform. target
    /// starts as the plane and ends as the parent of the last group joined in this call, which is
    /// what the completion block gathers under mid.
    /// </summary>
    void Join()
    {

        Transform target = plane;
        JoiningFlag();
        JoiningFlag();

        if (fir == true && FrR == true && FbR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            // Every descendant except ones named like the root is made a direct child of target.
            // DetachChildren runs first so nested transforms also arrive as direct children. The
            // child array is captured before any reparenting, so the loop is unaffected by the
            // moves.
            target = ForJoin170.MrR.parent;

            Transform[] children5 = ForJoin170.HrR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children5)
            {
                if (child.name != ForJoin170.HrR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    // Only descendants carrying this group's tag are made visible. The tag varies
                    // per piece: Run here, and RunR, RunL, RunD or RunU in some groups below.
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children6 = ForJoin170.HbR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children6)
            {
                if (child.name != ForJoin170.HbR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            // Closing the group stops JoiningFlag from recomputing its flags and stops this block
            // from running again.
            fir = false;
        }


        // This group needs all five of its piece flags.
        if (rol == true && Fl3R == true && Fr2R == true && Fo3R == true && Fa2R == true && Ft3R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Ml3R.parent;

            Transform[] children7 = ForJoin170.Hl3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children7)
            {
                if (child.name != ForJoin170.Hl3R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children8 = ForJoin170.Hr2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children8)
            {
                if (child.name != ForJoin170.Hr2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children9 = ForJoin170.Ho3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children9)
            {
                if (child.name != ForJoin170.Ho3R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children10 = ForJoin170.Ha2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children10)
            {
                if (child.name != ForJoin170.Ha2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children11 = ForJoin170.Ht3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children11)
            {
                if (child.name != ForJoin170.Ht3R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }



            rol = false;
        }


        if (zip == true && Fi3R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Mi3R.parent;

            Transform[] children12 = ForJoin170.Hi3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children12)
            {
                if (child.name != ForJoin170.Hi3R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    // Pieces in this group reveal descendants tagged RunR instead of Run.
                    if (child.tag == "RunR")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            zip = false;
        }

        if (mon == true && Fo8R == true && Fs3R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Mo8R.parent;

            Transform[] children13 = ForJoin170.Ho8R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children13)
            {
                if (child.name != ForJoin170.Ho8R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    // Within this group, the first piece reveals RunL-tagged descendants and the
                    // second reveals Run-tagged ones.
                    if (child.tag == "RunL")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children14 = ForJoin170.Hs3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children14)
            {
                if (child.name != ForJoin170.Hs3R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            mon = false;

        }



        if (fla == true && FlD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.MlD.parent;




            Transform[] children15 = ForJoin170.HlD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children15)
            {
                if (child.name != ForJoin170.HlD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            fla = false;
        }


        if (evo == true && FvD == true && Fl4D == true && Ft1D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.MvD.parent;


            Transform[] children16 = ForJoin170.HvD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children16)
            {
                if (child.name != ForJoin170.HvD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children17 = ForJoin170.Hl4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children17)
            {
                if (child.name != ForJoin170.Hl4D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children18 = ForJoin170.Ht1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children18)
            {
                if (child.name != ForJoin170.Ht1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            evo = false;
        }


        if (oct == true && Ft2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Mt2D.parent;

            Transform[] children19 = ForJoin170.Ht2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children19)
            {
                if (child.name != ForJoin170.Ht2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            oct = false;

        }


        if (kam == true && FmD == true && Fa3D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.MmD.parent;


            Transform[] children20 = ForJoin170.HmD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children20)
            {
                if (child.name != ForJoin170.HmD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children21 = ForJoin170.Ha3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children21)
            {
                if (child.name != ForJoin170.Ha3D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }



            kam = false;
        }


        if (rot == true && Ft4D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Mt4D.parent;

            Transform[] children22 = ForJoin170.Ht4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children22)
            {
                if (child.name != ForJoin170.Ht4D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "RunD")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            // This group reveals RunD-tagged descendants.
            rot = false;


        }


        if (hur == true && Fu2D == true && Fr6D == true && Fa4D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Mu2D.parent;

            Transform[] children23 = ForJoin170.Hu2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children23)
            {
                if (child.name != ForJoin170.Hu2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children24 = ForJoin170.Hr6D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children24)
            {
                if (child.name != ForJoin170.Hr6D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children25 = ForJoin170.Ha4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children25)
            {
                if (child.name != ForJoin170.Ha4D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }




            hur = false;
        }



        if (sky == true && Fk2D == true && Fa5D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            target = ForJoin170.Mk2D.parent;



            Transform[] children26 = ForJoin170.Hk2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children26)
            {
                if (child.name != ForJoin170.Hk2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            Transform[] children27 = ForJoin170.Ha5D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children27)
            {
                if (child.name != ForJoin170.Ha5D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = target;
                    // The second piece of this group reveals RunU-tagged descendants while the
                    // first uses Run.
                    if (child.tag == "RunU")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }



            sky = false;

        }



        // Runs in the call where the last open group joins, once, because music goes false. It
        // turns off pinch zoom and the back button, the hint and coin objects and the BackClick
        // handler, then plays the success clip and starts the four emitters.
        if (!fir && !rol && !zip && !sky && !mon && !fla && !evo && !oct && !kam && !rot && !hur && music == true)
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

            // Everything under the last target, except objects named like mid, is gathered under
            // mid. mid and the board are then centred, and the zoom is fixed at 12, so the
            // finished board is shown in one place.
            Transform[] children28 = target.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in children28)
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

            // over starts the 180-frame countdown in Update that ends with the level-complete
            // menu.
            light.SetBool("on", true);
            over = true;

            // Uses the same not-yet-credited test as the coin award in Update, here to set
            // soldavik_demo.dowork.
            levelno = Application.loadedLevel + 1;
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
			
			// Reports the finished level to analytics using the scene build index.
			FlurryManager.logEvent("Level "+ lno);

             // Sends the local coin and hint totals to the backend row for the current user. It
             // assumes a logged-in user and an existing row. The continuation runs off the main
             // thread, so PlayerPrefs is read before it.
             ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(t =>
            {
                ParseObject objParse = t.Result;

                objParse["total_coin_count"] = totalCoins;
                objParse["total_hint_used_count"] = totalHints;

                objParse.SaveAsync();
            });
            
        }

    }

    /// <summary>
    /// For each open group, a piece flag is true only when ForJoin170's value for that piece is
    /// below 0.6, the H transform's collider has the expected name, and that collider's transform
    /// matches the M transform exactly. D pieces are compared on x and R pieces on y. For example,
    /// DlD 0.4, a collider named a1 and both x values at 3 give FlD true. Flags of closed groups
    /// keep their last value.
    /// </summary>
    void JoiningFlag()
    {
        if (fla == true)
        {
            // The x comparison is exact float equality, so 3 and 3.0001 fail. Whole-unit rounding
            // in ObjEnded is what lets positions meet.
            if (ForJoin170.DlD < 0.6 && ForJoin170.HlD.collider.name == "a1" && ForJoin170.HlD.collider.transform.position.x == ForJoin170.MlD.position.x)
                FlD = true;
            else
                FlD = false;
        }

        if (evo == true)
        {
            if (ForJoin170.DvD < 0.6 && ForJoin170.HvD.collider.name == "o" && ForJoin170.HvD.collider.transform.position.x == ForJoin170.MvD.position.x)
                FvD = true;
            else
                FvD = false;

            if (ForJoin170.Dl4D < 0.6 && ForJoin170.Hl4D.collider.name == "u" && ForJoin170.Hl4D.collider.transform.position.x == ForJoin170.Ml4D.position.x)
                Fl4D = true;
            else
                Fl4D = false;

            if (ForJoin170.Dt1D < 0.6 && ForJoin170.Ht1D.collider.name == "i1" && ForJoin170.Ht1D.collider.transform.position.x == ForJoin170.Mt1D.position.x)
                Ft1D = true;
            else
                Ft1D = false;
        }

        if (oct == true)
        {
            if (ForJoin170.Dt2D < 0.6 && ForJoin170.Ht2D.collider.name == "o4" && ForJoin170.Ht2D.collider.transform.position.x == ForJoin170.Mt2D.position.x)
                Ft2D = true;
            else
                Ft2D = false;
        }

        if (kam == true)
        {
            if (ForJoin170.DmD < 0.6 && ForJoin170.HmD.collider.name == "i2" && ForJoin170.HmD.collider.transform.position.x == ForJoin170.MmD.position.x)
                FmD = true;
            else
                FmD = false;

            if (ForJoin170.Da3D < 0.6 && ForJoin170.Ha3D.collider.name == "z" && ForJoin170.Ha3D.collider.transform.position.x == ForJoin170.Ma3D.position.x)
                Fa3D = true;
            else
                Fa3D = false;
        }

        if (rot == true)
        {
            if (ForJoin170.Dt4D < 0.6 && ForJoin170.Ht4D.collider.name == "o5" && ForJoin170.Ht4D.collider.transform.position.x == ForJoin170.Mt4D.position.x)
                Ft4D = true;
            else
                Ft4D = false;
        }

        if (hur == true)
        {
            if (ForJoin170.Du2D < 0.6 && ForJoin170.Hu2D.collider.name == "r5" && ForJoin170.Hu2D.collider.transform.position.x == ForJoin170.Mu2D.position.x)
                Fu2D = true;
            else
                Fu2D = false;

            if (ForJoin170.Dr6D < 0.6 && ForJoin170.Hr6D.collider.name == "i4" && ForJoin170.Hr6D.collider.transform.position.x == ForJoin170.Mr6D.position.x)
                Fr6D = true;
            else
                Fr6D = false;

            if (ForJoin170.Da4D < 0.6 && ForJoin170.Ha4D.collider.name == "n1" && ForJoin170.Ha4D.collider.transform.position.x == ForJoin170.Ma4D.position.x)
                Fa4D = true;
            else
                Fa4D = false;
        }

        if (sky == true)
        {
            if (ForJoin170.Dk2D < 0.6 && ForJoin170.Hk2D.collider.name == "y" && ForJoin170.Hk2D.collider.transform.position.x == ForJoin170.Mk2D.position.x)
                Fk2D = true;
            else
                Fk2D = false;

            if (ForJoin170.Da5D < 0.6 && ForJoin170.Ha5D.collider.name == "t3" && ForJoin170.Ha5D.collider.transform.position.x == ForJoin170.Ma5D.position.x)
                Fa5D = true;
            else
                Fa5D = false;
        }

        // Groups from here on align on y instead of x.
        if (fir == true)
        {
            if (ForJoin170.DrR < 0.6 && ForJoin170.HrR.collider.name == "e" && ForJoin170.HrR.collider.transform.position.y == ForJoin170.MrR.position.y)
                FrR = true;
            else
                FrR = false;

            if (ForJoin170.DbR < 0.6 && ForJoin170.HbR.collider.name == "a" && ForJoin170.HbR.collider.transform.position.y == ForJoin170.MbR.position.y)
                FbR = true;
            else
                FbR = false;
        }

        if (rol == true)
        {
            if (ForJoin170.Dl3R < 0.6 && ForJoin170.Hl3R.collider.name == "l5" && ForJoin170.Hl3R.collider.transform.position.y == ForJoin170.Ml3R.position.y)
                Fl3R = true;
            else
                Fl3R = false;

            if (ForJoin170.Dr2R < 0.6 && ForJoin170.Hr2R.collider.name == "c" && ForJoin170.Hr2R.collider.transform.position.y == ForJoin170.Mr2R.position.y)
                Fr2R = true;
            else
                Fr2R = false;

            if (ForJoin170.Do3R < 0.6 && ForJoin170.Ho3R.collider.name == "a2" && ForJoin170.Ho3R.collider.transform.position.y == ForJoin170.Mo3R.position.y)
                Fo3R = true;
            else
                Fo3R = false;

            if (ForJoin170.Da2R < 0.6 && ForJoin170.Ha2R.collider.name == "s1" && ForJoin170.Ha2R.collider.transform.position.y == ForJoin170.Ma2R.position.y)
                Fa2R = true;
            else
                Fa2R = false;

            if (ForJoin170.Dt3R < 0.6 && ForJoin170.Ht3R.collider.name == "e2" && ForJoin170.Ht3R.collider.transform.position.y == ForJoin170.Mt3R.position.y)
                Ft3R = true;
            else
                Ft3R = false;
        }

        if (zip == true)
        {
            if (ForJoin170.Di3R < 0.6 && ForJoin170.Hi3R.collider.name == "p1" && ForJoin170.Hi3R.collider.transform.position.y == ForJoin170.Mi3R.position.y)
                Fi3R = true;
            else
                Fi3R = false;
        }

        // Last group checked. Join calls this twice before testing, and ObjMove calls it on every
        // drag frame.
        if (mon == true)
        {
            if (ForJoin170.Do8R < 0.6 && ForJoin170.Ho8R.collider.name == "n" && ForJoin170.Ho8R.collider.transform.position.y == ForJoin170.Mo8R.position.y)
                Fo8R = true;
            else
                Fo8R = false;

            if (ForJoin170.Ds3R < 0.6 && ForJoin170.Hs3R.collider.name == "t6" && ForJoin170.Hs3R.collider.transform.position.y == ForJoin170.Ms3R.position.y)
                Fs3R = true;
            else
                Fs3R = false;
        }
    }

}

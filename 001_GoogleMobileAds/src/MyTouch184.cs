/*
 * Lets a single finger drag letter tiles and pan the board, and snaps every release to whole
 * units, pulling a blocked tile back along its recorded trail. Six frames after each release, Join
 * asks JoiningFlag whether any of six pending links is aligned. Alignment is read from distances
 * and hit objects that ForJoin184 keeps in static fields. Each link made moves the helper objects'
 * descendants under one shared parent. When the last link is made, the code hides the in-game
 * controls, plays the success effects and centres the board. It also logs the level and sends the
 * coin and hint totals to a Parse row.
 */
using UnityEngine;
using Parse;

public class MyTouch184 : MonoBehaviour
{
    /// <summary>
    /// i is the index of the last trail entry stored in pos, and -1 means no entry yet. w1 caps the
    /// connect sound: count is raised before the test, so joins 1 to 5 play it and the sixth does
    /// not, which leaves the success clip free at completion.
    /// </summary>
    int i = -1, w1 = 6;
    /// <summary>
    /// The drag trail. ObjMove appends a position each time the tile moves to a new spot while
    /// NewRay.flag is false. ObjEnded reads entries back from index j to step the tile back.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// One flag per pending join, all set true in Start. Join clears each one the first time its
    /// condition holds. Once all six are false, Update ignores touches and the completion block has
    /// run.
    /// </summary>
    public static bool maxw, ford, jou, wat, wil, boe;
    /// <summary>
    /// Set by JoiningFlag and read by Join. These five pass only when the two transforms share the
    /// same y; the five on the next line compare x instead.
    /// </summary>
    bool FxR, FlR, FoR, Fo1R, Fl2R;
    bool FaD, FsD, FiD, Fs1D, Fo2D;
    /// <summary>
    /// Read position in pos for ObjEnded. It is copied from i after each recorded move and lowered
    /// when the tile has to step back; -1 means go back to where the drag began.
    /// </summary>
    int j;
    /// <summary>
    /// Starts true and is cleared by the completion block, so that block runs at most once per
    /// level load.
    /// </summary>
    bool music;
    bool isdown;
    /// <summary>
    /// World position of the tile when the touch began. ObjEnded returns the tile here when
    /// stepping back runs past the first trail entry.
    /// </summary>
    Vector3 scanPos;
    /// <summary>
    /// Gap between the tile and the world point under the finger. Keeping it stops the tile's
    /// centre from jumping to the fingertip when the drag starts.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Only its z, the tile's screen depth, is used. ObjMove reuses it so the finger is unprojected
    /// at the same depth throughout the drag.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// Last position written to pos; a new entry is added only when the tile has moved off it. With
    /// no trail, ObjEnded uses it as the place to return to.
    /// </summary>
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    Transform t;
    bool mov;
    /// <summary>
    /// Effect emitters kept hidden from Start until the level is completed.
    /// </summary>
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    GameObject g;
    float dist;

    /// <summary>
    /// Set at completion so that Update starts counting timer frames.
    /// </summary>
    public static bool over;
    /// <summary>
    /// Touch handling in Update runs only while this is true; it goes false 180 frames after
    /// completion.
    /// </summary>
    public static bool work;
    int timer;

    Animator light;
    public Transform mid;
    /// <summary>
    /// Index of the level after the loaded one, set both at completion and when coins are awarded.
    /// </summary>
    public static int levelno;
    int count;
    /// <summary>
    /// wait counts frames once w is set by a touch ending, and Join runs when wait passes 5.
    /// </summary>
    int wait;
    bool w;
    public AudioClip connect, success;
    private GameObject back;
    private GameObject hcoin;
    private GameObject bulb;
    private GameObject rajmudra;
    /// <summary>
    /// lno holds the loaded level index for the analytics event; coin is a working copy of the
    /// stored coin total.
    /// </summary>
    int lno, coin;

    void Start()
    {
        // Scene objects are looked up by exact name. GameObject.Find returns null when no object
        // matches, so a renamed object makes a later line in this class throw.
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        
        //Particle
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
        //END
        maxw = wat = jou = wil = boe = ford = true;
        FxR = FlR = FoR = Fo1R = Fl2R = FaD = FsD = FiD = Fs1D = Fo2D = false;
        music = true;

        lno = Application.loadedLevel;
        print(lno);
        // Both the emitter and its renderer are switched off; the completion block in Join turns
        // both back on.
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
        // The light animator starts in its off state; completion sets "on" to true.
        light.SetBool("on", false);
        over = false;
        timer = 0;
        // Allows touch handling; no drag is processed until this is true.
        work = true;

    }

    // Update is called once per frame
    void Update()
    {

        // The coin award happens here, driven by soldavik_demo.incr_coin, rather than in Join; Join
        // only sets soldavik_demo.dowork when this level has not been counted before.
        if (soldavik_demo.incr_coin == true)
        {
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            // LevelCount stores how many levels have been finished in order. For example, on
            // loaded level 3 with LevelCount 3, the player gains 5 coins and LevelCount becomes 4.
            // Replaying level 3 later finds 4 > 3 and gives nothing.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                // level_select.go is raised only when coins were actually awarded.
                level_select.go = true;
            }
            // Cleared whether or not coins were given, so each raise of the flag is handled once.
            soldavik_demo.incr_coin = false;
        }

        // w is set when a touch ends. wait then climbs by one per frame: 1 on the next frame, then
        // 6 on the sixth, which is when Join runs.
        if (w == true)
        {
            wait++;
        }
        if (wait > 5)
        {
            Join();
            // Both are reset so the next release starts a new six-frame countdown.
            wait = 0;
            w = false;
        }
        // timer counts frames from completion; at 60 frames per second the 180-frame limit is
        // about three seconds.
        if (over == true)
        {
            timer++;
        }
        if (timer > 180)
        {
            over = false;
            work = false;
            // Plays the level-complete panel animation and sets onhit.isadd. With work false,
            // further touches are ignored.
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }

        // A second finger blocks dragging until every finger has lifted. For example, a pinch that
        // ends with one finger still down keeps mov false, so that finger cannot drag a tile.
        int touchCount = Input.touchCount;
        if (touchCount == 0)
        {
            mov = true;
        }
        if (touchCount >= 2)
        {
            mov = false;

        }
        // When all six joins are done, no touch is handled.
        if (maxw == false && ford == false && jou == false && wat == false && wil == false && boe == false)
        {

        }
        else
        {
            // Only a single finger drags, and only while mov and work allow it.
            if (mov == true && work == true && touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;

                    // g is cleared on each new touch so that a miss does not reuse the object hit
                    // by an earlier touch.
                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Hits on any of these named objects are not dragged as tiles; a hit on
                        // "Plane" is handled separately below.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {

                            // The drag moves the parent of the hit collider, so a tile built from
                            // several colliders moves as one piece.
                            t = g.transform.parent;
                            // Each new drag starts with an empty trail.
                            i = j = -1;
                            print(t.name);
                            // Parents with these names are written back to their own position, so
                            // they stay where they are.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {

                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else
                            {
                                // A held tile is pulled to z -2; ObjEnded puts it back at z -1 on
                                // release.
                                t.position = new Vector3(t.position.x, t.position.y, -2.0f);
                                ObjBegan(t);
                            }
                        }
                        // A hit on Plane drags its parent. ObjMove clamps that movement when the
                        // parent is named "GameObject".
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }

                    }

                }
                // Moved, Stationary and Ended reuse g and t from Began, so a touch whose Began ray
                // hit nothing leaves g null and is skipped.
                if (g != null && touch.phase == TouchPhase.Moved)
                {
                    // Moved and Stationary phases both call ObjMove, so the held object follows
                    // the finger every frame the touch lasts.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {

                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {

                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2.0f);
                            ObjMove(t);
                        }
                    }

                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }
                // Stationary repeats the Moved handling, so a held tile stays under a still finger
                // and JoiningFlag keeps being refreshed.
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
                            t.position = new Vector3(t.position.x, t.position.y, -2.0f);
                            ObjMove(t);
                        }
                    }

                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }
                // On release the object is snapped or stepped back by ObjEnded.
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
                            t.position = new Vector3(t.position.x, t.position.y, -2.0f);
                            ObjEnded(t);
                        }
                    }

                    if (g.name == "Plane")
                    {
                        ObjEnded(t);
                    }
                    // Set for any release whose touch began on a hit, board drags included, so
                    // Join runs six frames later.
                    w = true;
                }

            }
        }

    }

    /// <summary>
    /// Stores the tile's start point, its screen depth and the finger offset. For example, a tile
    /// at (3,2) with the finger mapping to (3.4,1.8) gives an offset of (-0.4,0.2,0). A later
    /// finger at (5.4,1.8) then places the tile at (5,2).
    /// </summary>
    void ObjBegan(Transform t1)
    {

        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // The touch point is unprojected at the tile's own screen depth, so the offset has no
        // depth error in z.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;

    }

    /// <summary>
    /// Moves the object to the finger's world point plus the offset kept from ObjBegan. The board
    /// is clamped by zoom; a tile moves freely and also records its trail.
    /// </summary>
    void ObjMove(Transform t1)
    {

        Vector3 scanPosition = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 newObjPos = Camera.main.ScreenToWorldPoint(scanPosition) + offset;
        // The board's pan range depends on this object's camera zoom. A smaller orthographicSize
        // allows a wider range: at 12.5 x and y stay within ±3, and at 11.5 x stays within ±3 and
        // y within ±4. Outside the 8 to 15 band no branch matches and the board does not move.
        if (t1.name == "GameObject")
        {

            // From 14.4 up to 15, every clamp limit is zero, so the board stays centred. A size of
            // exactly 14.4 falls to the next branch instead.
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15.0f)
            {
                if (newObjPos.x > 0.0f)
                {
                    newObjPos.x = 0.0f;
                }
                if (newObjPos.x < -0.0f)
                {
                    newObjPos.x = -0.0f;
                }
                if (newObjPos.y > 0.0f)
                {
                    newObjPos.y = 0.0f;
                }
                if (newObjPos.y < -0.0f)
                {
                    newObjPos.y = -0.0f;
                }
                t1.position = newObjPos;

            }
            if (camera.orthographicSize >= 14.0f && camera.orthographicSize <= 14.4f)
            {
                if (newObjPos.x > 1f)
                {
                    newObjPos.x = 1f;
                }
                if (newObjPos.x < -1f)
                {
                    newObjPos.x = -1f;
                }
                if (newObjPos.y > 1f)
                {
                    newObjPos.y = 1f;
                }
                if (newObjPos.y < -1f)
                {
                    newObjPos.y = -1f;
                }
                t1.position = newObjPos;
            }
            if (camera.orthographicSize >= 13.0f && camera.orthographicSize < 14.0f)
            {
                if (newObjPos.x > 2f)
                {
                    newObjPos.x = 2f;
                }
                if (newObjPos.x < -2f)
                {
                    newObjPos.x = -2f;
                }
                if (newObjPos.y > 2f)
                {
                    newObjPos.y = 2f;
                }
                if (newObjPos.y < -2f)
                {
                    newObjPos.y = -2f;
                }
                t1.position = newObjPos;
            }
            if (camera.orthographicSize >= 12.0f && camera.orthographicSize < 13.0f)
            {
                if (newObjPos.x > 3f)
                {
                    newObjPos.x = 3f;
                }
                if (newObjPos.x < -3f)
                {
                    newObjPos.x = -3f;
                }
                if (newObjPos.y > 3f)
                {
                    newObjPos.y = 3f;
                }
                if (newObjPos.y < -3f)
                {
                    newObjPos.y = -3f;
                }
                t1.position = newObjPos;
            }
            if (camera.orthographicSize >= 11.0f && camera.orthographicSize < 12.0f)
            {
                if (newObjPos.x > 3f)
                {
                    newObjPos.x = 3f;
                }
                if (newObjPos.x < -3f)
                {
                    newObjPos.x = -3f;
                }
                if (newObjPos.y > 4f)
                {
                    newObjPos.y = 4f;
                }
                if (newObjPos.y < -4f)
                {
                    newObjPos.y = -4f;
                }
                t1.position = newObjPos;
            }
            if (camera.orthographicSize >= 10.0f && camera.orthographicSize < 11.0f)
            {
                if (newObjPos.x > 4f)
                {
                    newObjPos.x = 4f;
                }
                if (newObjPos.x < -4f)
                {
                    newObjPos.x = -4f;
                }
                if (newObjPos.y > 5f)
                {
                    newObjPos.y = 5f;
                }
                if (newObjPos.y < -5f)
                {
                    newObjPos.y = -5f;
                }
                t1.position = newObjPos;
            }
            if (camera.orthographicSize >= 9.0f && camera.orthographicSize < 10.0f)
            {
                if (newObjPos.x > 4f)
                {
                    newObjPos.x = 4f;
                }
                if (newObjPos.x < -4f)
                {
                    newObjPos.x = -4f;
                }
                if (newObjPos.y > 6f)
                {
                    newObjPos.y = 6f;
                }
                if (newObjPos.y < -6f)
                {
                    newObjPos.y = -6f;
                }
                t1.position = newObjPos;
            }
            if (camera.orthographicSize >= 8.0f && camera.orthographicSize < 9.0f)
            {
                if (newObjPos.x > 5f)
                {
                    newObjPos.x = 5f;
                }
                if (newObjPos.x < -5f)
                {
                    newObjPos.x = -5f;
                }
                if (newObjPos.y > 7f)
                {
                    newObjPos.y = 7f;
                }
                if (newObjPos.y < -7f)
                {
                    newObjPos.y = -7f;
                }
                t1.position = newObjPos;
            }

        }
        else
        {
            // Tiles follow the finger with no clamp.
            t1.position = newObjPos;

            // Positions are recorded only while NewRay.flag is false, so every entry in the trail
            // was taken while the flag was false.
            if (NewRay.flag == false)
            {
                // The first move of a drag always records an entry, even when the tile has not yet
                // left TempPos.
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
                // j tracks the newest entry, so ObjEnded starts from the last recorded spot.
                j = i;
            }
            // Alignment flags are refreshed on every move frame, not only when the tile is
            // released.
            JoiningFlag();


        }
    }

    /// <summary>
    /// Snaps the released object to whole numbers in x and y. A tile released while NewRay.flag is
    /// true is sent back along its trail instead.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        // Mathf.Round sends halves to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
        float q1 = Mathf.Round(t1.position.x);
        float q2 = Mathf.Round(t1.position.y);



        // The board keeps its z and takes only the rounded x and y.
        if (t1.name == "GameObject")
        {

            t1.position = new Vector3(q1, q2, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
            // While the flag is true, the tile goes to the newest trail entry, rounded. With no
            // trail it goes to TempPos, which still holds its start position.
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
                t1.position = new Vector3(q1, q2, -2f);
            }

            // This second pass overrides the z just set, so a released tile always ends at z -1.
            if (NewRay.flag == true)
            {
                if (j == -1)
                {
                    // With no trail the tile returns to where the drag began, and NewRay.doray is
                    // cleared.
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }
                else
                {
                    // Steps back one or two more recorded positions, since the last one or two can
                    // still overlap the blocked spot. This reads pos one index lower than j; if j
                    // was 0 the decrement makes it -1 and the tile goes back to where the drag began.
                    j--;
                    // For example, j = 3 gives pos[2] here; the inner step then gives pos[1].
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
                    if (NewRay.flag == true)
                    {
                        // If the first step already reached -1, the tile stays at the start
                        // position.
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
                // Called from Update, t and t1 are the same transform. The tile therefore keeps
                // its rounded x and y and drops to z -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }


        }


    }

    /// <summary>
    /// Runs six frames after a release. Each join still pending whose flags all hold is made: the
    /// tiles are regrouped and the connect sound plays. When no join remains, the completion block
    /// runs once.
    /// </summary>
    void Join()
    {
        // joinParent is replaced by each join made in this call. At completion it holds the parent
        // chosen by the last join made, and that parent's hierarchy is what moves under mid.
        Transform joinParent = plane;
        // The alignment flags are recomputed before any join is tested, so the positions snapped
        // by ObjEnded are the ones judged.
        JoiningFlag();

        JoiningFlag();

        // This join needs both of its alignment flags at once; a single aligned pair is not
        // enough.
        if (maxw == true && FxR == true && FlR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin184.MxR.parent;

            // GetComponentsInChildren includes the helper transform itself, so the name check
            // skips it and only its descendants are moved.
            Transform[] allChildren = ForJoin184.HxR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.HxR.transform.name)
                {
                    // The list is taken before any change. A child's own children are detached
                    // here and then reparented when the loop reaches them. For example, [root, A,
                    // B] with B under A leaves A and B as direct children of joinParent.
                    child.DetachChildren();
                    child.parent = joinParent;

                    // Only children tagged "Run" have their renderer switched on; other children
                    // are moved but their renderer is left as it was.
                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            allChildren = ForJoin184.HlR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.HlR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            // Cleared so that this join is made only once.
            maxw = false;

        }
        // This join depends on one alignment flag only.
        if (ford == true && FoR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin184.MoR.parent;

            Transform[] allChildren = ForJoin184.HoR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.HoR.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            ford = false;

        }
        if (jou == true && Fo1R == true && Fl2R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin184.Mo1R.parent;

            Transform[] allChildren = ForJoin184.Ho1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.Ho1R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            allChildren = ForJoin184.Hl2R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.Hl2R.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    // In this group the renderer is shown for children tagged "RunL" rather than
                    // "Run".
                    if (child.tag == "RunL")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }

            jou = false;

        }
        if (wat == true && FaD == true && FsD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin184.MaD.parent;

            Transform[] allChildren = ForJoin184.HaD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.HaD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            allChildren = ForJoin184.HsD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.HsD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            wat = false;

        }
        if (wil == true && FiD == true && Fs1D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin184.MiD.parent;

            Transform[] allChildren = ForJoin184.HiD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.HiD.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    // Here the tag checked is "RunD"; the second group of this join goes back to
                    // "Run".
                    if (child.tag == "RunD")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            allChildren = ForJoin184.Hs1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.Hs1D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            wil = false;

        }
        // Like ford, this join needs just one alignment flag.
        if (boe == true && Fo2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            joinParent = ForJoin184.Mo2D.parent;

            Transform[] allChildren = ForJoin184.Ho2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != ForJoin184.Ho2D.transform.name)
                {
                    child.DetachChildren();
                    child.parent = joinParent;

                    if (child.tag == "Run")
                    {
                        child.renderer.enabled = true;
                    }
                }
            }
            boe = false;


        }
        // music is still true only on the first pass after the last join, so the completion steps
        // do not repeat.
        if (maxw == false && ford == false && jou == false && wat == false && wil == false && boe == false && music == true)
        {
            
            // PinchZoom must sit on this same object; it is turned off so the fixed zoom set below
            // stays.
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;
            // The previous button, the coin and hint icons and their colliders are hidden so they
            // can no longer be tapped.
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
            // Every piece under the final joinParent is moved under mid, flattened the same way as
            // in the joins, so the finished word can be moved as one object.
            Transform[] allChildren = joinParent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in allChildren)
            {
                if (child.name != mid.name)
                {
                    child.DetachChildren();
                    child.parent = mid;
                }
            }
            // The word and the board are centred at x = 0, y = 0 with their z kept, and the zoom
            // is set to 12.
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12f;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            over = true;
            // levelno becomes the next level index; soldavik_demo.dowork is raised only for a first
            // completion, which later leads to the coin award in Update.
            levelno = Application.loadedLevel + 1;
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            // The event name uses the loaded level index stored in Start.
            FlurryManager.logEvent("Level " +lno);
            // Finds the first UserDataTable row whose user_name equals the logged-in Parse user's
            // name, so a current user is needed here.
            var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs when the query finishes, not in this frame; it writes the
            // coins and hint counts PlayerPrefs held when the query was sent, so the coin award
            // made later in Update is not included.
            query.FirstAsync().ContinueWith(t =>
            {
                //Called when the query returns
                ParseObject obj = t.Result;

                // The row's two count fields are overwritten with the values read earlier.
                // SaveAsync is started without waiting for it to finish.
                obj["total_coin_count"] = totalCoins;
                obj["total_hint_used_count"] = totalHints;
                obj.SaveAsync();
            });
            
        }
    }
    /// <summary>
    /// For each join still pending, sets its flags from ForJoin184. A flag is true only when the
    /// distance is below 0.6, the hit collider has the expected name, and one coordinate matches
    /// exactly. For example, distance 0.5 with a hit on "t" and x 3 equal to 3 sets FaD; x 3
    /// against 4 clears it.
    /// </summary>
    void JoiningFlag()
    {

        // These three groups compare x, so their transforms must line up in the same column.
        if (wat == true)
        {
            if (ForJoin184.DaD < 0.6f && ForJoin184.HaD.collider.name == "t")
            {
                // Exact float equality is used. Tiles released through ObjEnded sit at
                // whole-number x and y, which lets matching coordinates compare equal.
                if (ForJoin184.HaD.collider.transform.position.x == ForJoin184.MaD.position.x)
                {
                    FaD = true;
                }
                else
                {
                    FaD = false;
                }
            }
            else
            {
                FaD = false;
            }
            if (ForJoin184.DsD < 0.6f && ForJoin184.HsD.collider.name == "o")
            {
                if (ForJoin184.HsD.collider.transform.position.x == ForJoin184.MsD.position.x)
                {
                    FsD = true;
                }
                else
                {
                    FsD = false;
                }
            }
            else
            {
                FsD = false;
            }

        }
        if (wil == true)
        {
            if (ForJoin184.DiD < 0.6f && ForJoin184.HiD.collider.name == "l1")
            {
                if (ForJoin184.HiD.collider.transform.position.x == ForJoin184.MiD.position.x)
                {
                    FiD = true;
                }
                else
                {
                    FiD = false;
                }
            }
            else
            {
                FiD = false;
            }
            if (ForJoin184.Ds1D < 0.6f && ForJoin184.Hs1D.collider.name == "o1")
            {
                if (ForJoin184.Hs1D.collider.transform.position.x == ForJoin184.Ms1D.position.x)
                {
                    Fs1D = true;
                }
                else
                {
                    Fs1D = false;
                }
            }
            else
            {
                Fs1D = false;
            }

        }
        if (boe == true)
        {
            if (ForJoin184.Do2D < 0.6f && ForJoin184.Ho2D.collider.name == "e1")
            {
                if (ForJoin184.Ho2D.collider.transform.position.x == ForJoin184.Mo2D.position.x)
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

        }
        // These three groups compare y, so their transforms must line up in the same row.
        if (maxw == true)
        {
            if (ForJoin184.DxR < 0.6f && ForJoin184.HxR.collider.name == "w1")
            {
                if (ForJoin184.HxR.collider.transform.position.y == ForJoin184.MxR.position.y)
                {
                    FxR = true;
                }
                else
                {
                    FxR = false;
                }
            }
            else
            {
                FxR = false;
            }
            if (ForJoin184.DlR < 0.6f && ForJoin184.HlR.collider.name == "l1")
            {
                if (ForJoin184.HlR.collider.transform.position.y == ForJoin184.MlR.position.y)
                {
                    FlR = true;
                }
                else
                {
                    FlR = false;
                }
            }
            else
            {
                FlR = false;
            }

        }
        // A single flag decides this join; the ford block in Join needs nothing else.
        if (ford == true)
        {
            if (ForJoin184.DoR < 0.6f && ForJoin184.HoR.collider.name == "r")
            {
                if (ForJoin184.HoR.collider.transform.position.y == ForJoin184.MoR.position.y)
                {
                    FoR = true;
                }
                else
                {
                    FoR = false;
                }
            }
            else
            {
                FoR = false;
            }

        }
        // Both flags here must hold in the same call for Join to make this link.
        if (jou == true)
        {
            if (ForJoin184.Do1R < 0.6f && ForJoin184.Ho1R.collider.name == "u")
            {
                if (ForJoin184.Ho1R.collider.transform.position.y == ForJoin184.Mo1R.position.y)
                {
                    Fo1R = true;
                }
                else
                {
                    Fo1R = false;
                }
            }
            else
            {
                Fo1R = false;
            }
            if (ForJoin184.Dl2R < 0.6f && ForJoin184.Hl2R.collider.name == "e1")
            {
                if (ForJoin184.Hl2R.collider.transform.position.y == ForJoin184.Ml2R.position.y)
                {
                    Fl2R = true;
                }
                else
                {
                    Fl2R = false;
                }
            }
            else
            {
                Fl2R = false;
            }

        }
    }
}

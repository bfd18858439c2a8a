/*
 * Runs a touch-driven puzzle level in which pieces are dragged and joined. Each frame Update
 * raycasts a single touch, drags the hit object's parent or pans the plane within bounds that
 * depend on the zoom, and on release snaps it to whole-number positions. Six frames after a touch
 * ends, Join re-evaluates seven groups of pieces through JoiningFlag, which compares positions and
 * values published by ForJoin91; a matched group is reparented, may play a sound, and is closed.
 * Once all seven groups are closed, a completion sequence runs a single time and records progress
 * in PlayerPrefs and a Parse row. After 180 more frames it starts the LevelComplete animation,
 * with state shared through static flags here and on NewRay, soldavik_demo, level_select and
 * onhit.
 */
using UnityEngine;
using Parse;

public class MyTouch91 : MonoBehaviour
{
    /// <summary>
    /// Seven group flags, each true while its group of pieces is still unjoined. Join clears one
    /// when that group connects, JoiningFlag re-evaluates only open groups, and Update stops
    /// handling touches once all seven are false.
    /// </summary>
    public static bool lah, gre, fra, chr, jam, bro, eio;
    /// <summary>
    /// Per-piece match results written by JoiningFlag and read by Join. A group joins only when all
    /// of its own flags are true together, e.g. fra needs Fr2R, Fn1R and Fl1R.
    /// </summary>
    private bool FaR, FiR, Fr1R, Fr2R, Fn1R, Fl1R, Fr1D, FaD, Fh1D, FtD, Fl3R, Fi1D;
    /// <summary>
    /// Read position in pos used when a drop is undone; ObjMove keeps it equal to i and ObjEnded
    /// walks it back.
    /// </summary>
    private int j;
    /// <summary>
    /// Guards the completion sequence in Join so it runs once, even though Join keeps being called
    /// after every touch.
    /// </summary>
    private bool music;
    private bool isdown;
    /// <summary>
    /// Index of the newest entry in pos, or -1 when the current drag has recorded nothing; it is
    /// reset together with j when a touch begins on a draggable piece.
    /// </summary>
    private int i = -1;
    /// <summary>
    /// Join count below which the connect clip plays. With seven groups, joins one to six play it,
    /// and the seventh (count 7) is left to the success clip.
    /// </summary>
    private int w1 = 7;
    /// <summary>
    /// Position of the piece when the touch began; ObjEnded falls back to it once stepping back
    /// through the history runs out.
    /// </summary>
    private Vector3 scanPos;
    private Vector3 offset;
    private Vector3 screenPoint;
    /// <summary>
    /// Last recorded drag position. It starts as the Began position, so a drag with no recorded
    /// step can be restored to where the piece was picked up.
    /// </summary>
    private Vector3 TempPos;
    private Vector3 q;
    private Vector3 Border;
    private float l;
    private Transform t;
    /// <summary>
    /// Drag history for the current touch. ObjMove appends a position only when it differs from the
    /// previous one, so holding still adds nothing.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Dragging is allowed only while this is true. Two fingers clear it, and it returns only when
    /// no finger is on the screen, so a pinch never turns into a drag.
    /// </summary>
    private bool mov;
    private ParticleEmitter p, p1, p2, p3;
    private Transform level, plane;
    private PinchZoom pinch;
    private GameObject g;
    private float dist;
    /// <summary>
    /// over starts the frame countdown after completion; work, once the countdown clears it, blocks
    /// all dragging.
    /// </summary>
    public static bool over, work;
    /// <summary>
    /// Frames counted since over was set.
    /// </summary>
    private int timer;
    private Animator light;
    public Transform mid; //bleed off the camera to make it compatible for all resolutions
    public static int levelno;
    /// <summary>
    /// count is the number of groups joined so far; wait counts frames since a touch ended.
    /// </summary>
    private int count, wait;
    /// <summary>
    /// Set when a touch that hit something ends; it asks Update to run Join a few frames later.
    /// </summary>
    private bool w;
    public AudioClip connect, success;
    GameObject back, hcoin, bulb, rajmudra;
    private int lno, coin;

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
        // Static fields keep their values across scene loads, so every group is reopened here at
        // level start.
        eio = bro = jam = chr = fra = gre = lah = true;
        FaR = FiR = Fr1R = Fr2R = Fn1R = Fl1R = Fl3R = Fh1D = Fr1D = FaD = FtD = Fi1D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // The sparkle emitters stay off and invisible until the completion sequence in Join
        // switches them on.
        p.enabled = false;
        p.renderer.enabled = false;//for particles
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
        // Enables dragging; the completion countdown in Update clears it.
        work = true;
    }

    void Update()
    {
        // Five coins are granted only the first time a level is finished. With loaded level 3 and
        // LevelCount 3, the player gets +5 and LevelCount becomes 4; a replay then finds 4 > 3 and
        // gets nothing. The request flag is cleared either way.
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
        // After a touch ends, wait counts frames and Join runs on the sixth one (wait goes 1 to 6,
        // and 6 > 5), then the counter resets.
        if (w)
            wait++;
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // Once the level is complete, timer counts frames. On the 181st frame the LevelComplete
        // animator starts, dragging stops through work, and onhit.isadd is raised.
        if (over)
            timer++;
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        int touching = Input.touchCount;
        if (touching == 0)
            mov = true;
        if (touching >= 2)
            mov = false;
        // Touches are handled only while at least one group is open, and then only for exactly one
        // finger with dragging allowed.
        if (lah || gre || fra || chr || jam || bro || eio)
        {
            if (mov && work && touching == 1)
            {
                Touch screenTouch = Input.GetTouch(0);
                if (screenTouch.phase == TouchPhase.Began)
                //TouchPhase is an enum of different phases of a touch event that can happen. 
                {
                    Ray ray = Camera.main.ScreenPointToRay(screenTouch.position);
                    //it runs a ray cast from the touch point into the scene and will hit a GameObject if it has a collider.

                    RaycastHit hit;

                    // g is cleared first so that a ray hitting nothing leaves the later phases
                    // with nothing to act on.
                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        g = hit.collider.gameObject;
                        // Hits on Plane, L, B, U, R, levels, next, replay and play are not dragged
                        // as pieces. Anything else moves as its parent transform.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            t = g.transform.parent;
                            // A new drag starts with an empty history.
                            i = j = -1;
                            print(t.name);
                            //"g" is hit object and "t" is its parent
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                                //To remove Z axis change while dragging so that these gameObjects can be beneath other Gameobjects
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            else
                            {
                                // Pieces are lifted to z -2 while held; ObjEnded lowers them to -1
                                // on release.
                                t.position = new Vector3(t.position.x, t.position.y, -2f);
                                ObjBegan(t);
                            }
                        }
                        // A hit on Plane drags its parent, which goes through ObjMove's clamped
                        // branch when that parent is named GameObject.
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }

                // g and t come from the Began phase. A touch that began on nothing the ray could
                // hit leaves g null and is skipped.
                if (g != null && screenTouch.phase == TouchPhase.Moved)
                {
                    // Moved and Stationary both feed ObjMove, so the piece follows the finger, and
                    // the history and join flags keep updating while the finger rests.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        else
                        {
                            //the z of emitted ray and the object must be equal or else it wats wont appear as real gameobject that stays between the gap
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                        ObjMove(t);
                }
                if (g != null && screenTouch.phase == TouchPhase.Stationary)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjMove(t);
                        }
                    }
                    if (g.name == "Plane")
                        ObjMove(t);
                }
                // On release the piece or the plane is settled by ObjEnded.
                if (g != null && screenTouch.phase == TouchPhase.Ended)
                {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            //To remove Z axis change while dragging so that these gameobjects can be beneath other Gameobjects
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjEnded(t);
                        }
                    }
                    if (g.name == "Plane")
                        ObjEnded(t);
                    // Any ended touch that had hit something schedules Join, including hits on
                    // excluded names such as replay or play.
                    w = true;
                }
            }
        }
    }

    void ObjBegan(Transform t1)
    {
        // Records the grab point: offset is the piece's world position minus the touch's world
        // position at the piece's screen depth, so the piece keeps its place under the finger. For
        // example, a piece at (3,2) grabbed at world (2.5,2.2) gets offset (0.5,-0.2), and a later
        // touch at (4,1) puts it at (4.5,0.8).
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // Store offset = gameobject world pos - mouse world pos
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        //logic to allow gms movement from where it has left
        TempPos = t1.position;
    }

    void ObjMove(Transform t1)
    {
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);//eliminates the decreasing size of gameobjects while dragging 
        // Reuses the offset and depth saved by ObjBegan, so ObjBegan must have run for this touch.
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Panning the plane is clamped to a box that shrinks as the camera zooms out. At size 15
        // it is pinned to the origin, at 12.5 both axes stay within ±3, and at 8.5 x stays within
        // ±5 and y within ±7. For example, size 10.5 turns (6,-2) into (4,-2). For sizes outside 8
        // to 15 no band matches and the plane does not move.
        if (t1.name == "GameObject")
        {
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
            {
                if (curPosition.x > 0) curPosition.x = 0;
                if (curPosition.x < -0) curPosition.x = -0;
                if (curPosition.y > 0) curPosition.y = 0;
                if (curPosition.y < -0) curPosition.y = -0;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {
                if (curPosition.x > 1) curPosition.x = 1;
                if (curPosition.x < -1) curPosition.x = -1;
                if (curPosition.y > 1) curPosition.y = 1;
                if (curPosition.y < -1) curPosition.y = -1;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
            {
                if (curPosition.x > 2) curPosition.x = 2;
                if (curPosition.x < -2) curPosition.x = -2;
                if (curPosition.y > 2) curPosition.y = 2;
                if (curPosition.y < -2) curPosition.y = -2;
                t1.position = curPosition;
            }
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
            {
                if (curPosition.x > 3) curPosition.x = 3;
                if (curPosition.x < -3) curPosition.x = -3;
                if (curPosition.y > 3) curPosition.y = 3;
                if (curPosition.y < -3) curPosition.y = -3;
                t1.position = curPosition;
            }

            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
            {
                if (curPosition.x > 3) curPosition.x = 3;
                if (curPosition.x < -3) curPosition.x = -3;
                if (curPosition.y > 4) curPosition.y = 4;
                if (curPosition.y < -4) curPosition.y = -4;
                t1.position = curPosition;
            }

            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
            {
                if (curPosition.x > 4) curPosition.x = 4;
                if (curPosition.x < -4) curPosition.x = -4;
                if (curPosition.y > 5) curPosition.y = 5;
                if (curPosition.y < -5) curPosition.y = -5;
                t1.position = curPosition;
            }

            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
            {
                if (curPosition.x > 4) curPosition.x = 4;
                if (curPosition.x < -4) curPosition.x = -4;
                if (curPosition.y > 6) curPosition.y = 6;
                if (curPosition.y < -6) curPosition.y = -6;
                t1.position = curPosition;
            }

            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
            {
                if (curPosition.x > 5) curPosition.x = 5;
                if (curPosition.x < -5) curPosition.x = -5;
                if (curPosition.y > 7) curPosition.y = 7;
                if (curPosition.y < -7) curPosition.y = -7;
                t1.position = curPosition;
            }
        }
        else
        {

            // Other pieces follow the finger without bounds.
            t1.position = curPosition;

            // History is recorded only while NewRay.flag is false; while it is set the drag adds
            // no steps and j stays where it was.
            if (!NewRay.flag)
            {
                //logic to allow gobj to take the same path which it came
                //its used to store the value of the previous history of the colliding faces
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
            // Join flags are refreshed on every move so they track the piece's current place.
            JoiningFlag();
        }
    }

    void ObjEnded(Transform t1)
    {
        //rounding the values of gameobjects
        float curPositionx = Mathf.Round(t1.position.x);
        // Both coordinates are rounded to whole numbers, e.g. (2.6,-1.4) becomes (3,-1).
        float curPositiony = Mathf.Round(t1.position.y);

        if (t1.name == "GameObject")
        {
            // The plane snaps to the grid and keeps its depth.
            t1.position = new Vector3(curPositionx, curPositiony, t1.position.z);
        }
        //handles the z-coordinate so that object can be beneath the mashroom
        if (t1.name != "GameObject")
        {
            if (NewRay.flag)
            {
                if (j == -1)
                    t1.position = TempPos;
                else
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
            }
            else
                t1.position = new Vector3(curPositionx, curPositiony, -2);

            // With NewRay.flag set, the piece is moved back through its drag history and set at z
            // -1. With no recorded step it returns to TempPos. Otherwise j steps back once, and
            // again since the flag is still set, so the piece lands two entries earlier. With
            // entries 0 to 4 and j at 4 it lands on rounded pos[2]; with j at 1 it falls back to
            // scanPos.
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
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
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
                // Without NewRay.flag the piece keeps its rounded place and only its depth drops
                // to -1. NewRay.doray is cleared on every release path of a piece.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
        }
    }

    void Join()
    {
        // level starts as the plane and is replaced by each group that joins in this call. The
        // completion block reparents the children of whichever was set last.
        Transform level = plane;
        JoiningFlag();
        JoiningFlag();//2nd time to check whether the gms joins correctly or not
        // A group joins once, when all its match flags are true and it is still open. count rises
        // and the connect clip may play. Every transform under each matched H piece is then
        // detached and moved under the parent of its M partner, and tagged ones are shown. Finally
        // the group flag is cleared so JoiningFlag and Join skip it.
        if (FaR && FiR && lah)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            level = ForJoin91.MaR.parent;

            // GetComponentsInChildren includes the root itself, hence the name check.
            // DetachChildren flattens the hierarchy so each descendant is reparented on its own.
            // The array is built before the loop, so reparenting doesn't change what is visited.
            foreach (Transform t in ForJoin91.HaR.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.HaR.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            foreach (Transform t in ForJoin91.HiR.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.HiR.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            lah = false;
        }
        // Single-piece group: only Fr1R is needed.
        if (Fr1R && gre)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            level = ForJoin91.Mr1R.parent;
            foreach (Transform t in ForJoin91.Hr1R.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hr1R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            gre = false;
        }
        if (Fr2R && Fn1R && Fl1R && fra)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            level = ForJoin91.Mr2R.parent;
            foreach (Transform t in ForJoin91.Hr2R.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hr2R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            foreach (Transform t in ForJoin91.Hn1R.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hn1R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            foreach (Transform t in ForJoin91.Hl1R.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hl1R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }

            }
            fra = false;
        }
        // This group and the next two show children tagged RunR, RunL and RunU instead of Run.
        if (Fl3R && eio)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            level = ForJoin91.Ml3R.parent;
            foreach (Transform t in ForJoin91.Hl3R.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hl3R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "RunR")//Checks the tag if it needs to be hid or not
                        t.renderer.enabled = true;
                }
            }
            eio = false;

        }
        if (Fr1D && bro)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            level = ForJoin91.Mr1D.parent;
            foreach (Transform t in ForJoin91.Hr1D.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hr1D.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "RunL")//Checks the tag if it needs to be hid or not
                        t.renderer.enabled = true;
                }

            }
            bro = false;

        }
        if (FaD && jam)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            level = ForJoin91.MaD.parent;
            foreach (Transform t in ForJoin91.HaD.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.HaD.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "RunU")//Checks the tag if it needs to be hid or not
                        t.renderer.enabled = true;
                }

            }
            jam = false;

        }
        // Three-piece group: children under Hh1D are shown by the RunU tag, those under Hi1D and
        // HtD by Run.
        if (Fh1D && FtD && Fi1D && chr)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            level = ForJoin91.Mh1D.parent;
            foreach (Transform t in ForJoin91.Hh1D.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hh1D.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "RunU")//Checks the tag if it needs to be hid or not
                        t.renderer.enabled = true;

                }
            }
            foreach (Transform t in ForJoin91.Hi1D.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.Hi1D.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "Run")//Checks the tag if it needs to be hid or not
                        t.renderer.enabled = true;

                }
            }
            foreach (Transform t in ForJoin91.HtD.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != ForJoin91.HtD.transform.name)
                {
                    t.DetachChildren();
                    t.parent = level;//To set up parent of the the child Gameobject
                    if (t.tag == "Run")//Checks the tag if it needs to be hid or not
                        t.renderer.enabled = true;

                }
            }
            chr = false;
        }
        // Runs once, when all seven groups are closed. Zooming, the back, coin, bulb and hrajmudra
        // objects are turned off, the success clip and sparkles start, everything under level
        // moves under mid, and the view is recentred at zoom 12.
        if (!lah && !gre && !fra && !chr && !jam && !bro && !eio && music)
        {
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;//to close zooming to avoid game breaking
            music = false; back.renderer.enabled = false; back.collider.enabled = false; hcoin.renderer.enabled = false; rajmudra.renderer.enabled = false; rajmudra.collider.enabled = false; bulb.renderer.enabled = false; bulb.collider.enabled = false;
            gameObject.GetComponent<BackClick>().enabled = false;
            audio.clip = success;
            audio.Play();
            p.enabled = true;//Enables the sparkle particles to show up
            p.renderer.enabled = true;
            p1.enabled = true;
            p1.renderer.enabled = true;
            p2.enabled = true;
            p2.renderer.enabled = true;
            p3.enabled = true;
            p3.renderer.enabled = true;
            // Gathering the pieces under mid lets the finished picture be placed as one object
            // before mid and the plane are moved to the origin.
            foreach (Transform t in level.transform.GetComponentsInChildren<Transform>())
            {
                if (t.name != mid.name)
                {
                    t.DetachChildren();
                    t.parent = mid;
                }
            }
            mid.position = new Vector3(0f, 0f, mid.position.z);
            camera.orthographicSize = 12f;
            plane.position = new Vector3(0f, 0f, plane.position.z);
            // over starts the 180-frame countdown in Update that shows LevelComplete.
            light.SetBool("on", true);
            over = true;
            levelno = Application.loadedLevel + 1;
            // soldavik_demo.dowork is raised only when this level hasn't been passed before, the
            // same test the coin reward at the top of Update uses.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
                soldavik_demo.dowork = true;
            FlurryManager.logEvent("Level "+lno);

            // Coin and hint totals are read here, before the query starts, and captured by the
            // continuation. It writes them onto the first UserDataTable row whose user_name
            // matches the signed-in user and saves that row.
            var query = ParseObject.GetQuery("UserDataTable")
                .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);

            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(t =>
            {
                ParseObject user = t.Result;

                user["total_coin_count"] = totalCoins;
                user["total_hint_used_count"] = totalHints;
                user.SaveAsync();
                return;
            });
            
        }
    }

    //the joining logic of all the gms based on their names 
    void JoiningFlag()
    {
        // Each check needs three things: the ForJoin91 value under 0.6, the collider hit from the
        // H piece carrying the expected name, and that collider sitting at exactly the M piece's
        // x. The coordinate test is exact float equality, so both must hold identical values, such
        // as the whole numbers ObjEnded rounds to.
        if (jam == true)
        {
            if (ForJoin91.DaD < 0.6 && ForJoin91.HaD.collider.name == "m" && ForJoin91.HaD.collider.transform.position.x == ForJoin91.MaD.position.x)  //Need change in radius while changing the mid 
                FaD = true;
            else
                FaD = false;
        }
        if (bro == true)
        {
            if (ForJoin91.Dr1D < 0.6 && ForJoin91.Hr1D.collider.name == "o" && ForJoin91.Hr1D.collider.transform.position.x == ForJoin91.Mr1D.position.x)
                Fr1D = true;
            else
                Fr1D = false;
        }
        // All three of chr's checks are refreshed together, and Join needs all three true.
        if (chr == true)
        {
            if (ForJoin91.Dh1D < 0.6 && ForJoin91.Hh1D.collider.name == "r3" && ForJoin91.Hh1D.collider.transform.position.x == ForJoin91.Mh1D.position.x)
                Fh1D = true;
            else
                Fh1D = false;

            if (ForJoin91.Di1D < 0.6 && ForJoin91.Hi1D.collider.name == "s1" && ForJoin91.Hi1D.collider.transform.position.x == ForJoin91.Mi1D.position.x)
                Fi1D = true;
            else
                Fi1D = false;
            if (ForJoin91.DtD < 0.6 && ForJoin91.HtD.collider.name == "i3" && ForJoin91.HtD.collider.transform.position.x == ForJoin91.MtD.position.x)
                FtD = true;
            else
                FtD = false;
        }
        // These groups compare y instead of x. Checks for closed groups are skipped, so their
        // flags keep the last value they had.
        if (lah == true)
        {
            if (ForJoin91.DaR < 0.6 && ForJoin91.HaR.collider.name == "h" && ForJoin91.HaR.collider.transform.position.y == ForJoin91.MaR.position.y)
                FaR = true;
            else
                FaR = false;

            if (ForJoin91.DiR < 0.6 && ForJoin91.HiR.collider.name == "r" && ForJoin91.HiR.collider.transform.position.y == ForJoin91.MiR.position.y)
                FiR = true;
            else
                FiR = false;
        }

        if (gre == true)
        {
            if (ForJoin91.Dr1R < 0.6 && ForJoin91.Hr1R.collider.name == "e" && ForJoin91.Hr1R.collider.transform.position.y == ForJoin91.Mr1R.position.y)
                Fr1R = true;
            else
                Fr1R = false;
        }
        if (fra == true)
        {
            if (ForJoin91.Dr2R < 0.6 && ForJoin91.Hr2R.collider.name == "a1" && ForJoin91.Hr2R.collider.transform.position.y == ForJoin91.Mr2R.position.y)
                Fr2R = true;
            else
                Fr2R = false;

            if (ForJoin91.Dn1R < 0.6 && ForJoin91.Hn1R.collider.name == "k" && ForJoin91.Hn1R.collider.transform.position.y == ForJoin91.Mn1R.position.y)
                Fn1R = true;
            else
                Fn1R = false;

            if (ForJoin91.Dl1R < 0.6 && ForJoin91.Hl1R.collider.name == "i2" && ForJoin91.Hl1R.collider.transform.position.y == ForJoin91.Ml1R.position.y)
                Fl1R = true;
            else
                Fl1R = false;
        }

        if (eio == true)
        {
            if (ForJoin91.Dl3R < 0.6 && ForJoin91.Hl3R.collider.name == "i3" && ForJoin91.Hl3R.collider.transform.position.y == ForJoin91.Ml3R.position.y)
                Fl3R = true;
            else
                Fl3R = false;
        }
    }



}

/*
 * Drives a drag-and-join level. Update reads single-finger touches and raycasts to pick a piece's
 * parent or the board, then hands it to ObjBegan, ObjMove and ObjEnded. These drag it with a fixed
 * offset, record its path and snap it to whole coordinates on release. Each release schedules Join
 * six frames later: JoiningFlag turns distances, collider names and exact coordinate matches read
 * from ForJoin188 into per-link flags, and Join reparents a group's pieces once all of its links
 * are set. When all five group flags are cleared, Join plays the finish effects and Update sets
 * the LevelComplete animator's "on" flag 181 frames later. Coins and level progress are kept in
 * PlayerPrefs, and the totals are sent to a Parse table.
 */
using UnityEngine;

public class MyTouch188 : MonoBehaviour {
    /// <summary>
    /// Per-group join flags, all set true in Start. Join clears one once that group's pieces are
    /// merged, and while every one of them is false Update no longer drags anything.
    /// </summary>
    public static bool mer;
    public static bool mul;
    public static bool aur;
    public static bool bel;
    public static bool poc;
    /// <summary>
    /// Link flags recomputed by JoiningFlag and read by Join: mer needs FeR and FiR, mul needs FuR,
    /// aur needs Fr1R, bel needs FlD, and poc needs FoD, Fa1D and FtD.
    /// </summary>
    bool FeR = false;
    bool FiR = false;
    bool FuR = false;
    bool Fr1R = false;
    bool FlD = false;
    bool FoD = false;
    bool Fa1D = false;
    bool FtD = false;
    /// <summary>
    /// Index into pos that ObjEnded steps back from. ObjMove sets it equal to i after recording,
    /// and a new touch resets both to -1.
    /// </summary>
    int j = 0;
    /// <summary>
    /// Stays true until the finish sequence in Join runs, so that sequence runs only once per scene
    /// load.
    /// </summary>
    bool music;
    bool isdown = false;
    /// <summary>
    /// Index of the last position written to pos, or -1 before the first point of the current drag.
    /// </summary>
    int i=-1;
    Vector3 scanPos;
    Vector3 offset;
    Vector3 screenPoint;
    /// <summary>
    /// Join plays the connect clip only while count is below this value. With 5, the first four
    /// merges sound and a fifth does not, though the success clip follows in that same call if it
    /// finishes the level.
    /// </summary>
    int w1 = 5;
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    /// <summary>
    /// Positions a piece passed through during the current drag, filled by ObjMove from index 0
    /// upward.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    float l;
    Transform t;
    /// <summary>
    /// False from the moment two or more fingers touch until every finger lifts, so a pinch does
    /// not turn into a drag when one finger is released first.
    /// </summary>
    bool mov;
    ParticleEmitter p;
    ParticleEmitter p1;
    ParticleEmitter p2;
    ParticleEmitter p3;
    Transform level;
    Transform plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// Set by Join when the level is finished; while it is set, Update counts frames in timer.
    /// </summary>
    public static bool over = false;
    /// <summary>
    /// Update handles drags only while this is true. Start sets it and the end of the completion
    /// timer clears it.
    /// </summary>
    public static bool work = false;
    int timer = 0;
    Animator light;
    public Transform mid;
    /// <summary>
    /// Index of the next scene, written as the loaded scene index plus one.
    /// </summary>
    public static int levelno = 0;
    /// <summary>
    /// Number of groups merged so far in this scene.
    /// </summary>
    int count = 0;
    /// <summary>
    /// Frames counted since a release while w is set; Join runs once it passes 5.
    /// </summary>
    int wait = 0;
    public AudioClip connect;
    public AudioClip success;

    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;
    /// <summary>
    /// Scene index captured in Start and used in the analytics event name.
    /// </summary>
    int lno = 0;
    int coin = 0;
    /// <summary>
    /// Set when a tracked touch ends, to request a delayed Join.
    /// </summary>
    bool w = false;
    // Use this for initialization
    void Start() {
        // Looks up scene objects by name, so each name must exist or the GetComponent calls fail
        // on null. Static flags are reset here because statics keep their values from a previous
        // scene, and the four end emitters stay hidden until Join shows them.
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
        poc = aur = mul = mer = bel = true;
        FeR = FiR = FuR = Fr1R = FlD = FoD = Fa1D = FtD = false;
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
    /// <summary>
    /// Runs once per frame in a fixed order: pending coin award, then the delayed Join and the
    /// completion timer, then the pinch guard, and only then the single-finger drag.
    /// </summary>
    void Update() {


        // When the static incr_coin flag is raised, five coins are added only if the stored
        // LevelCount does not exceed the current scene index, and LevelCount then moves to the
        // next index. For example, in scene 3 with LevelCount 3 the coins grow by 5 and LevelCount
        // becomes 4, so replaying scene 3 later adds nothing. The flag is cleared either way.
        if (soldavik_demo.incr_coin) {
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

        // This check runs before the touch handling that sets w, so counting starts on the next
        // frame. wait reaches 6 on the sixth Update, passes the > 5 test and runs Join, meaning
        // merges are evaluated six frames after the finger lifts.
        if (w)
        {
            wait += 1;
        }
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // After Join sets over, timer counts frames. From the 181st frame on, dragging is switched
        // off through work, and the LevelComplete animator's "on" flag and onhit.isadd are set.
        if (over) {
            timer += 1;
        }
        if (timer > 180) {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        // Two or more touches block dragging, and only zero touches unblock it.
        int touchCount = Input.touchCount;
        if (touchCount == 0) {
            mov = true;
        }
        if (touchCount >= 2) {
            mov = false;
        }

        // Touch input is read only while at least one group is still unjoined.
        if (!mer && !mul && !aur && !bel && !poc) {

        }
        else {

            if (mov && work) {

                if (touchCount == 1) {
                    Touch t1 = Input.GetTouch(0);
                    // On a new touch the hit object is stored in g. On a miss g stays null, which
                    // makes the Moved, Stationary and Ended branches below skip the whole touch.
                    if (t1.phase == TouchPhase.Began) {
                        Ray r = Camera.main.ScreenPointToRay(t1.position);
                        RaycastHit h;
                        g = null;
                        if (Physics.Raycast(r, out h)) {
                            g = h.collider.gameObject;
                          
                            // Objects with these names are never dragged; for any other hit the
                            // drag acts on the hit object's parent.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                                
                                t = g.transform.parent;
                                // Starting a drag clears the recorded path, so ObjEnded cannot
                                // step back into the previous drag's points.
                                i = j = -1;
                                print(t.name);
                                // Parents with these names are written back unchanged and no drag
                                // begins. Any other parent is brought to z = -2 for the drag.
                                if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name =="ref" || t.name == "loading") {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                }
                                else {
                                    t.position = new Vector3(t.position.x, t.position.y, -2);
                                    ObjBegan(t);
                                }
                            }
                            // Hitting the board drags its parent without changing z.
                            if (g.name == "Plane") {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }
                    }

                    // Moved and Stationary frames both call ObjMove, so the object keeps following
                    // the stored offset even while the finger rests.
                    if (g != null && t1.phase == TouchPhase.Moved) {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else {

                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane") {
                            ObjMove(t);
                        }
                    }

                    if (g != null && t1.phase == TouchPhase.Stationary) {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else {

                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane") {
                            ObjMove(t);
                        }
                    }

                    // The release snaps through ObjEnded and sets w whenever g is non-null,
                    // including hits on the excluded names, so every tracked release schedules a
                    // Join.
                    if (g != null && t1.phase == TouchPhase.Ended) {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjEnded(t);
                            }
                        }
                        if (g.name == "Plane") {

                            ObjEnded(t);
                        }
                        w = true;
                    }

                }

            }
        }
    }

    /// <summary>
    /// Stores the offset between the object and the touch point projected at the object's own
    /// screen depth. ObjMove uses it to keep the object under the finger without it jumping to the
    /// touch point, and scanPos and TempPos keep the start position for ObjEnded.
    /// </summary>
    void ObjBegan(Transform t1) {


        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,
        Input.GetTouch(0).position.y, screenPoint.z));

        TempPos = t1.position;
    }
    /// <summary>
    /// Moves the object to the touch point plus the stored offset, using the depth saved by
    /// ObjBegan. The board, named GameObject, is clamped per zoom band, while pieces are recorded
    /// into pos.
    /// </summary>
    void ObjMove(Transform t1) {
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,
        Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // The board's allowed pan range depends on the camera's orthographic size. The bands run
        // from above 14.4 up to 15, with limit 0, down to 8 to 9, with limits ±5 in x and ±7 in y.
        // The position is written only inside a matching band, so at sizes under 8 or over 15 the
        // board does not move. For example, at size 12.5 a target of (4.2, -1) becomes (3, -1).
        if (t1.name == "GameObject") {
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
            {
                if (curPosition.x > 0f) {
                    curPosition.x = 0f;
                }
                if (curPosition.x < -0f) {
                    curPosition.x = -0f;
                }
                if (curPosition.y > 0f) {
                    curPosition.y = 0f;
                }
                if (curPosition.y < -0f) {
                    curPosition.y = -0f;
                }
            t1.position = curPosition;
        }

        if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
            if (curPosition.x > 1f) {
                curPosition.x = 1f;
            }
            if (curPosition.x < -1f) {
                curPosition.x = -1f;
            }
            if (curPosition.y > 1f) {
                curPosition.y = 1f;
            }
            if (curPosition.y < -1f) {
                curPosition.y = -1f;
            }
                t1.position = curPosition;
            }

        if (camera.orthographicSize >=13f && camera.orthographicSize <14f) {
            if (curPosition.x > 2f) {
                curPosition.x = 2f;
            }
            if (curPosition.x < -2f) {
                curPosition.x = -2f;
            }
            if (curPosition.y > 2f) {
                curPosition.y = 2f;
            }
            if (curPosition.y < -2f) {
                curPosition.y = -2f;
            }
                t1.position = curPosition;
            }

        if (camera.orthographicSize >=12f && camera.orthographicSize <13f) {
            if (curPosition.x > 3f) {
                curPosition.x = 3f;
            }
            if (curPosition.x < -3f) {
                curPosition.x = -3f;
            }
            if (curPosition.y > 3f) {
                curPosition.y = 3f;
            }
            if (curPosition.y < -3f) {
                curPosition.y = -3f;
            }
                t1.position = curPosition;
            }

        if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
            if (curPosition.x > 3f) {
                curPosition.x = 3f;
            }
            if (curPosition.x < -3f) {
                curPosition.x = -3f;
            }
            if (curPosition.y > 4f) {
                curPosition.y = 4f;
            }
            if (curPosition.y < -4f) {
                curPosition.y = -4f;
            }
                t1.position = curPosition;
            }

        if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
            if (curPosition.x > 4f) {
                curPosition.x = 4f;
            }
            if (curPosition.x < -4f) {
                curPosition.x = -4f;
            }
            if (curPosition.y > 5f) {
                curPosition.y = 5f;
            }
            if (curPosition.y < -5f) {
                curPosition.y = -5f;
            }
                t1.position = curPosition;
            }
            
        if (camera.orthographicSize >=9f && camera.orthographicSize <10f) {
            if (curPosition.x > 4f) {
                curPosition.x = 4f;
            }
            if (curPosition.x < -4f) {
                curPosition.x = -4f;
            }
            if (curPosition.y > 6f) {
                curPosition.y = 6f;
            }
            if (curPosition.y < -6f) {
                curPosition.y = -6f;
            }
                t1.position = curPosition;
            }

        if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
            if (curPosition.x > 5f) {
                curPosition.x = 5f;
            }
            if (curPosition.x < -5f) {
                curPosition.x = -5f;
            }
            if (curPosition.y > 7f) {
                curPosition.y = 7f;
            }
            if (curPosition.y < -7f) {
                curPosition.y = -7f;
            }
                t1.position = curPosition;
            }
        }
        else {

            // Pieces follow the finger without clamping. While NewRay.flag is false, a point is
            // appended on the first call and afterwards only when the position differs from the
            // last recorded one, so a resting finger adds no duplicates.
            t1.position = curPosition;

            if (!NewRay.flag) {

                if (i == -1) {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else if (t1.position != TempPos) {

                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                j = i;
            }
            // The link flags are refreshed on every move, so they track the piece's current
            // placement.
            JoiningFlag();
        }


    }
    /// <summary>
    /// Snaps on release using Mathf.Round, which rounds halfway values to the even integer, so 2.5
    /// becomes 2 and 3.5 becomes 4.
    /// </summary>
    void ObjEnded(Transform t1) {

        float tx = Mathf.Round(t1.position.x);
        float ty = Mathf.Round(t1.position.y);
        // The board keeps its z and is snapped to whole x and y.
        if (t1.name == "GameObject") {
            t1.position = new Vector3(tx, ty, t1.position.z);
        }
        if (t1.name != "GameObject") {

            // While NewRay.flag is set, a piece is first put back at the rounded last recorded
            // point, or at TempPos if nothing was recorded.
            if (NewRay.flag) {

                if (j == -1) {
                    t1.position = TempPos;
                }
                else {
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2); ;
                }
            }
            else {
                t1.position = new Vector3(tx, ty, -2);
            }
            // With the flag set, the piece then steps back along pos by up to two recorded points
            // at z = -1, and falls back to scanPos once j drops below 0. For example, j = 4 ends
            // at rounded pos[2] with j = 2, while j = 1 or j = 0 ends at scanPos with j = -1.
            if (NewRay.flag) {
                if (j == -1) {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1); ;
                   
                    if (NewRay.flag) {
                        if (j == -1) {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1);
                        }
                        else {
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1); ;
                        }
                    }
                    NewRay.doray = false;
                }
            }
            else {
                // Without the flag, the piece keeps its rounded x and y and moves to z = -1. For
                // example, a piece released at (2.6, -1.4) ends at (3, -1, -1).
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }

    /// <summary>
    /// Merges every not-yet-merged group whose link flags are all set, then runs the finish
    /// sequence once no group is left.
    /// </summary>
    void Join() {
        Transform oldp = plane;
        // Flags are refreshed here because ObjEnded may have snapped pieces since the last
        // ObjMove.
        JoiningFlag();
        JoiningFlag();
        Transform[] parent;

        // For a merged group, every descendant of the listed ForJoin188 transforms, except objects
        // sharing the root's name, is moved under the parent of the group's matching transform.
        // Those with the group's tag get their renderer turned on. The array is taken before any
        // move and contains each child too, so after DetachChildren every node lands directly
        // under the new parent, flattening the subtree. Clearing the group flag keeps it from
        // merging twice.
        if (mer && FeR && FiR) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            oldp = ForJoin188.MeR.parent;//getting parent
            parent = ForJoin188.HeR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.HeR.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;
                    if (TChild.tag == "Run") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            parent = ForJoin188.HiR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.HiR.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;
                    if (TChild.tag == "Run") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            mer = false;
        }

        // This group enables renderers tagged RunR instead of Run.
        if (mul && FuR) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            oldp = ForJoin188.MuR.parent;//getting parent
            parent = ForJoin188.HuR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.HuR.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;

                    if (TChild.tag == "RunR") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            mul = false;
        }

        if (aur && Fr1R) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            oldp = ForJoin188.Mr1R.parent;//getting parent
            parent = ForJoin188.Hr1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.Hr1R.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;

                    if (TChild.tag == "Run") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            aur = false;
        }

        if (bel && FlD) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            oldp = ForJoin188.MlD.parent;//getting parent
            parent = ForJoin188.HlD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.HlD.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;

                    if (TChild.tag == "Run") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            bel = false;
        }

        // This group needs three links and moves three subtrees under the same parent; only the
        // first subtree uses the RunD tag.
        if (poc && FoD && Fa1D && FtD) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            oldp = ForJoin188.MoD.parent;//getting parent
            parent = ForJoin188.HoD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.HoD.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;

                    if (TChild.tag == "RunD") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            parent = ForJoin188.Ha1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.Ha1D.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;

                    if (TChild.tag == "Run") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }

            parent = ForJoin188.HtD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != ForJoin188.HtD.transform.name) {
                    TChild.DetachChildren();
                    TChild.parent = oldp;

                    if (TChild.tag == "Run") {
                        TChild.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            poc = false;
        }

        // Runs when no group is left. Clearing music stops it from repeating. At this point oldp
        // is the parent used by the last merge made in this call.
        if (!mer && !mul && !aur && !bel && !poc && music) {
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;
            back.GetComponent<Renderer>().enabled = false;
            back.GetComponent<Collider>().enabled = false;
            hcoin.GetComponent<Renderer>().enabled = false;
            rajmudra.GetComponent<Renderer>().enabled = false;
            rajmudra.GetComponent<Collider>().enabled = false;
            bulb.GetComponent<Renderer>().enabled = false;
            bulb.GetComponent<Collider>().enabled = false;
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
            // Everything under that parent, except objects named like mid, is flattened under mid.
            // mid and the board are then centred and the camera zoom is reset to 12.
            parent = oldp.transform.GetComponentsInChildren<Transform>();
            foreach (Transform TChild in parent) {

                if (TChild.name != mid.name) {
                    TChild.DetachChildren();
                    TChild.parent = mid;
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            over = true;
            // soldavik_demo.dowork is raised only when the stored LevelCount has not passed this
            // scene, the same test Update uses for the coin award.
            levelno = Application.loadedLevel + 1;
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            FlurryManager.logEvent("Level " + lno);

            // The coin and hint totals are read into locals before the asynchronous query starts,
            // and the continuation writes those values. The continuation updates the first
            // UserDataTable row whose user_name matches the current user and saves it. Inside the
            // lambda, t is the query task, not the t field.
            var ach = Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", Parse.ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            ach.FirstAsync().ContinueWith(t =>
            {
                Parse.ParseObject acObject = t.Result;
                acObject["total_coin_count"] = totalCoins;
                acObject["total_hint_used_count"] = totalHints;
                acObject.SaveAsync();
            });
        }
    }

    /// <summary>
    /// Recomputes the link flags of each group that is still unjoined and leaves the flags of
    /// merged groups as they are. A flag is true only when the ForJoin188 reading for that link is
    /// below 0.6, the stored collider has the expected name, and that collider's position equals
    /// the partner transform's exactly. x is compared for the bel and poc links, y for the mer, mul
    /// and aur links. Any failed test sets the flag false, so a link that drifts apart is cleared
    /// again. The exact float match suits whole-number positions such as those ObjEnded snaps to.
    /// </summary>
    void JoiningFlag() {
        if (bel) {
            if (ForJoin188.DlD < 0.6f && ForJoin188.HlD.collider.name == "l1") {
                if (ForJoin188.HlD.collider.transform.position.x == ForJoin188.MlD.position.x) {
                    FlD = true;
                }
                else {
                    FlD = false;
                }
            }
            else {

                FlD = false;
            }
        }
        // poc has three links, each tested the same way, and Join needs all three.
        if (poc) {
            if (ForJoin188.DoD < 0.6f && ForJoin188.HoD.collider.name == "c") {
                if (ForJoin188.HoD.collider.transform.position.x == ForJoin188.MoD.position.x) {
                    FoD = true;
                }
                else {
                    FoD = false;
                }

            }
            else {

                FoD = false;
            }
            if (ForJoin188.Da1D < 0.6f && ForJoin188.Ha1D.collider.name == "h") {
                if (ForJoin188.Ha1D.collider.transform.position.x == ForJoin188.Ma1D.position.x) {
                    Fa1D = true;
                }
                else {
                    Fa1D = false;
                }
            }
            else {

                Fa1D = false;
            }
            if (ForJoin188.DtD < 0.6f && ForJoin188.HtD.collider.name == "a2") {
                if (ForJoin188.HtD.collider.transform.position.x == ForJoin188.MtD.position.x) {
                    FtD = true;
                }
                else {
                    FtD = false;
                }
            }
            else {

                FtD = false;
            }
        }
        if (mer) {
               if (ForJoin188.DeR < 0.6f && ForJoin188.HeR.collider.name == "r") {
                if (ForJoin188.HeR.collider.transform.position.y == ForJoin188.MeR.position.y) {
                    FeR = true;
                }
                else {
                    FeR = false;
                }
            }
            else {

                FeR = false;
            }
            if (ForJoin188.DiR < 0.6f && ForJoin188.HiR.collider.name == "d") {
                if (ForJoin188.HiR.collider.transform.position.y == ForJoin188.MiR.position.y) {
                    FiR = true;
                }
                else {
                    FiR = false;
                }
            }
            else {

                FiR = false;
            }
        }
        // mul's link expects a collider named l1 like bel's, but compares y instead of x.
        if (mul) {
            if (ForJoin188.DuR < 0.6f && ForJoin188.HuR.collider.name == "l1") {
                if (ForJoin188.HuR.collider.transform.position.y == ForJoin188.MuR.position.y) {
                    FuR = true;
                }
                else {
                    FuR = false;
                }
            }
            else {

                FuR = false;
            }
        }
        if (aur) {
            if (ForJoin188.Dr1R < 0.6f && ForJoin188.Hr1R.collider.name == "o2") {
                if (ForJoin188.Hr1R.collider.transform.position.y == ForJoin188.Mr1R.position.y) {
                    Fr1R = true;
                }
                else {
                    Fr1R = false;
                }
            }
            else {

                Fr1R = false;
            }
        }
    }
}

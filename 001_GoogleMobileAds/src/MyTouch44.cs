/*
 * Runs a drag-to-join puzzle level. Update reads a single touch, raycasts to the collider under
 * it, and moves that collider's parent through ObjBegan, ObjMove and ObjEnded; if the hit is
 * "Plane", the board parent is panned instead. While a piece is dragged its positions are logged
 * in pos, so ObjEnded can snap it to whole-number coordinates or, when NewRay.flag is set, step it
 * back along that log. Six frames after a touch ends, Join asks JoiningFlag which ForJoin44
 * connector pairs are close and aligned, and merges each completed group under one parent. Once
 * all five group flags are cleared, Join plays the win effects and records progress through
 * PlayerPrefs, Flurry and Parse, and Update shows the level-complete panel 181 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch44 : MonoBehaviour {


    /// <summary>
    /// One flag per piece group, true while that group is still unjoined. Join clears each flag
    /// once its group is merged, and all touch dragging stops when all five are false. Start sets
    /// them back to true because static fields keep their values across scene loads.
    /// </summary>
    public static bool squ;
    public static bool sub;
    public static bool div;
    public static bool mul;
    public static bool add;

    /// <summary>
    /// Connector flags written by JoiningFlag and read by Join. w is set when a touch ends and
    /// makes Update call Join a few frames later.
    /// </summary>
    bool FqR, FaR, FbR, FtR, Fa1R, Fd1R, FvR, FlD, FiD, Fa1D, w;
    /// <summary>
    /// i is the index of the last entry written to pos, with -1 meaning none; it is reset to -1 at
    /// each touch Began. j is the index ObjEnded walks back from. w1 caps the connect sound: only
    /// joins with count below 5 play it.
    /// </summary>
    int i = -1, j, w1 = 5;
    bool music, isdown;

    Vector3 scanPos;
    Vector3 offset;
    Vector3 screenPoint;
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    Transform t;
    bool mov;

    ParticleEmitter p, p1, p2, p3;

    Transform level, plane;
    PinchZoom pinch;

    GameObject g;

    /// <summary>
    /// Positions of the dragged piece during the current drag, written only when the piece actually
    /// moves and NewRay.flag is false.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    float dist;

    /// <summary>
    /// over starts the frame timer in Update; work false blocks all touch dragging.
    /// </summary>
    public static bool over, work;
    int timer = 0;

    Animator light;
    public Transform mid;
    public static int levelno;
    int count;
    int wait;

    public AudioClip connect, success;
    GameObject back, hcoin, bulb, rajmudra;
    int lno;

    int coin;

    /// <summary>
    /// Every named object must exist in the scene, since GetComponent is called straight on each
    /// Find result.
    /// </summary>
    void Start() {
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

        // All five groups start unjoined and every connector flag starts false, so nothing can
        // join until JoiningFlag has seen aligned pieces.
        add = mul = div = sub = squ = true;
        FqR = FaR = FbR = FtR = Fa1R = Fd1R = FvR = FlD = FiD = Fa1D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);

        // The four end-of-level emitters stay hidden until Join enables them on completion.
        p.enabled = false; p.renderer.enabled = false;
        p1.enabled = false; p1.renderer.enabled = false;
        p2.enabled = false; p2.renderer.enabled = false;
        p3.enabled = false; p3.renderer.enabled = false;

        count = 0;
        mov = true;
        light.SetBool("on", false);

        // over false and timer 0 keep the level-complete panel hidden; work true lets touches move
        // pieces.
        over = false; timer = 0;
        work = true;
    }

    void Update() {

        // Coins are granted here, not in Join, once soldavik_demo.incr_coin is raised. Example:
        // LevelCount 3 on loaded level 3 gives 3 <= 3, so coins go up by 5 and LevelCount becomes
        // 4; replaying level 3 later gives 4 <= 3 and awards nothing.
        if (soldavik_demo.incr_coin == true)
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

        // Delays Join after a release. If w is set during frame N, wait counts 1 to 6 over frames
        // N+1 to N+6, and Join runs on the sixth.
        if (w == true)
            wait++;
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }

        if (over == true)
            timer++;

        // Reached 181 frames after Join sets over. Clearing over stops the count, and work false
        // ends dragging. timer is not reset here, so this block runs again on each later frame.
        if (timer > 180) {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }

        // Two or more fingers turn dragging off, and only a frame with no touches turns it back
        // on, so lifting one finger of a pinch does not start a drag.
        int Handle = Input.touchCount;
        if (Handle == 0) {
            mov = true;
        }

        if (Handle >= 2)
            mov = false;

        // Once every group is joined, touches are ignored entirely.
        if (!squ && !sub && !div && !mul && !add) {
        }
        else if (mov == true && work == true) {
            if (Handle == 1) {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began) {
                    Ray ray = Camera.main.ScreenPointToRay(touch.position);
                    RaycastHit hit;
                    g = null;
                    // g stays null when the ray hits nothing, which makes the Moved, Stationary
                    // and Ended branches below do nothing for this touch.
                    if (Physics.Raycast(ray, out hit)) {
                        g = hit.collider.gameObject;
                        // Hits on these names do not drag their parent. "Plane" is handled just
                        // below; the others leave t as it was and reset neither i nor j.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            t = g.transform.parent;
                            i = j = -1;
                            print(t.name);

                            // Children of these named containers are not dragged. The container
                            // keeps its position, and ObjBegan, ObjMove and ObjEnded are never
                            // called for it.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"
                                || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else {
                                // A held piece is lifted to z -2, and ObjEnded lowers it to -1 on
                                // release.
                                t.position = new Vector3(t.position.x, t.position.y, -2f);
                                ObjBegan(t);
                            }
                        }
                        // A hit on "Plane" selects its parent, which ObjMove treats as the board
                        // when that parent is named "GameObject".
                        if (g.name == "Plane") {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }
                    }
                }

                // Moved, Stationary and Ended rely on g and t set at Began; if the touch starts
                // off every collider, g is null and they do nothing.
                if (g != null && touch.phase == TouchPhase.Moved) {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"
                                || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }

                        else {
                            // The lift to z -2 is reapplied each move frame before ObjMove
                            // overwrites the position with the dragged point.
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjMove(t);
                        }
                    }

                    if (g.name == "Plane") {
                        ObjMove(t);
                    }
                }

                if (g != null && touch.phase == TouchPhase.Stationary) {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"
                                || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjMove(t);
                        }
                    }

                    if (g.name == "Plane") {
                        ObjMove(t);
                    }

                }

                // Ended also sets w even for container hits, so any release that began on a
                // collider schedules a Join.
                if (g != null && touch.phase == TouchPhase.Ended) {
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"
                                || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else {
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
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
    /// <summary>
    /// Stores the grab offset between the object and the touch's world point at the object's screen
    /// depth. ObjMove adds it back so the object keeps its grab point and does not jump to the
    /// finger. scanPos is the drag's start position, used by ObjEnded as the final fallback.
    /// </summary>
    void ObjBegan(Transform t1) {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

        TempPos = t1.position;
        if (t1.name != "GameObject") {
        }
    }

    void ObjMove(Transform t1) {
        // Reuses the depth from ObjBegan, so the drag stays in the plane the object started in.
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // The board is clamped to a box that shrinks as the camera zooms out. Sizes below 8 or
        // above 15 fall in no band and leave the board unmoved. Example: at size 10.5, a target of
        // (6, -7) becomes (4, -5).
        if (t1.name == "GameObject") {
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15) {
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
            // The bands meet without overlap: exactly 14.4 matches only this band, and exactly 14
            // matches only this one.
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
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
            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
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
            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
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
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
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
            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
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
            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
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
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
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
        else {
            // Pieces follow the finger without clamping.
            t1.position = curPosition;
            
            // The first move frame always records a position. Later frames record only when the
            // position changed, so j ends on the newest distinct point. The log is reset only at
            // the next Began.
            if (NewRay.flag == false) {
                if (i == -1) {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else {
                    if (t1.position != TempPos) {
                        i++;
                        TempPos = t1.position;
                        pos[i] = TempPos;
                    }
                }
                j = i;
            }

            // Flags are recomputed while the piece is still at an unrounded position. Join
            // recomputes them itself after the release.
            JoiningFlag();
        }
    }

    void ObjEnded(Transform t1) {
        // Rounding to whole units is what lets JoiningFlag's exact == comparisons of connector
        // coordinates succeed.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);

        if (t1.name == "GameObject") {
            t1.position = new Vector3(x, y, t1.position.z);
        }

        if (t1.name != "GameObject") {
            // With NewRay.flag set, the piece returns to the newest logged point, or to TempPos if
            // nothing was logged. The block below then decides the final spot.
            if (NewRay.flag == true) {
                if (j == -1) {
                    t1.position = TempPos;
                }
                else {
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);
                }
            }
            else {
                t1.position = new Vector3(x, y, -2f);
            }
            
            // Rollback steps back two logged entries, ending at scanPos once the log runs out.
            // Example: j=4 ends at rounded pos[2]; j=1 ends at pos[0]; j=0 ends at scanPos. Every
            // branch leaves the piece at z -1 and clears NewRay.doray.
            if (NewRay.flag == true) {
                if (j == -1) {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }
                else {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
                    if (NewRay.flag == true) {
                        if (j == -1) {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
                        }
                        else {
                            j--;
                            t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
                        }
                    }
                    NewRay.doray = false;
                }
            }
            else {
                 // t1 is the same transform as t here, since Update passes t in, so this only
                 // lowers the piece to z -1.
                 t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
            
        }
    }

    /// <summary>
    /// parent starts as the board. Each join moves it to that group's merge parent, and the
    /// completion block reparents from whichever parent was set last.
    /// </summary>
    void Join() {
        Transform parent = plane;
        JoiningFlag();
        JoiningFlag();
        Transform[] childs;


        // A group joins only while still pending and only when all its connector flags hold.
        // Clearing the group flag afterwards stops it from joining twice.
        if (squ == true && FqR == true && FaR == true) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin44.MqR.parent;
            // GetComponentsInChildren includes the root itself, hence the name check. The array is
            // taken before the loop and lists each transform after its parent, so grandchildren
            // freed by DetachChildren are reparented on a later pass, leaving the group flat under
            // parent.
            childs = ForJoin44.HqR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.HqR.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    // Children tagged "Run" are made visible only once their group is joined.
                    if(child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            childs = ForJoin44.HaR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.HaR.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            squ = false;
        }
        // This group needs three aligned connectors before it merges.
        if (sub == true && FbR == true && FtR == true && Fa1R == true) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }

            parent = ForJoin44.MbR.parent;

            childs = ForJoin44.HbR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {

                if (child.name != ForJoin44.HbR.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }

            childs = ForJoin44.HtR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.HtR.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            childs = ForJoin44.Ha1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.Ha1R.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            sub = false;

        }
        if (div == true && Fd1R == true && FvR == true) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin44.Md1R.parent;
            childs = ForJoin44.Hd1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.Hd1R.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            childs = ForJoin44.HvR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.HvR.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            div = false;
        }
        if (mul == true && FlD == true && FiD == true) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin44.MlD.parent;
            childs = ForJoin44.HlD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.HlD.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    // In this group the first piece reveals "RunL"-tagged children instead of
                    // "Run".
                    if (child.tag == "RunL"){
                        child.renderer.enabled = true;
                    }
                }
            }
            childs = ForJoin44.HiD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.HiD.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            mul = false;
        }

        // This group has a single connector, so one aligned pair is enough.
        if (add == true && Fa1D == true) {
            count++;
            if (count < w1) {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin44.Ma1D.parent;
            childs = ForJoin44.Ha1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != ForJoin44.Ha1D.transform.name) {
                    child.DetachChildren();
                    child.parent = parent;
                    if (child.tag == "Run"){
                        child.renderer.enabled = true;
                    }
                }
            }
            add = false;
        }

        // music makes this block run once. The last group's join leads straight into it, in the
        // same Join call.
        if (squ == false && sub == false && div == false && mul == false && add == false && music == true) {
            // Zoom, the back button, the hint and coin icons and BackClick are turned off so the
            // finished board cannot be changed.
            pinch = gameObject.GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;
            back.renderer.enabled = false;
            back.collider.enabled=false;
            hcoin.renderer.enabled = false;
            rajmudra.renderer.enabled = false;
            rajmudra.collider.enabled = false;
            bulb.renderer.enabled = false;
            bulb.collider.enabled = false;
            GetComponent<BackClick>().enabled = false;
            audio.clip = success;
            audio.Play();

            p.enabled = true; p.renderer.enabled = true;
            p1.enabled = true; p1.renderer.enabled = true;
            p2.enabled = true; p2.renderer.enabled = true;
            p3.enabled = true; p3.renderer.enabled = true;

            // Every piece, including parent itself unless it is mid, is moved under mid so the
            // finished picture can be recentred as one object.
            childs = parent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform child in childs) {
                if (child.name != mid.name) {
                    child.DetachChildren();
                    child.parent = mid;
                }
            }
            // The board is reset to the centre at zoom 12, matching the ±3 band in ObjMove.
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Starts the 181-frame delay in Update before the level-complete panel appears.
            over = true;

            levelno = Application.loadedLevel + 1;
            // Only a level not yet counted in LevelCount raises soldavik_demo.dowork.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }

            FlurryManager.logEvent("Level " + lno);

            // Looks up the Parse row whose user_name equals the current user's name, to write the
            // locally stored coin and hint totals into it.
            var query = ParseObject.GetQuery("UserDataTable")
                            .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The continuation runs on a background task, so PlayerPrefs is read before it, on
            // the main thread. If no row matches the user name, t.Result throws inside the
            // task and the save is skipped without any visible error.
            query.FirstAsync().ContinueWith(t =>
            {
                ParseObject updateUserData = t.Result;
                updateUserData["total_coin_count"] = totalCoins;
                updateUserData["total_hint_used_count"] = totalHints;
                updateUserData.SaveAsync();
            });
        }

    }
    /// <summary>
    /// Each connector flag becomes true only when three tests pass: the ForJoin44 distance is under
    /// 0.6, the H object's collider has the expected name, and the collider's x (for D connectors)
    /// or y (for R connectors) exactly equals the M transform's. Groups already joined are skipped
    /// and keep their last flag values, which Join no longer reads.
    /// </summary>
    void JoiningFlag() {
        if (mul == true) {
            // Example: a distance of 0.4, a collider named "t" and equal x values give FlD true; x
            // values of 3 and 3.2 give false.
            if (ForJoin44.DlD < 0.6 && ForJoin44.HlD.collider.name == "t") {
                if (ForJoin44.HlD.collider.transform.position.x == ForJoin44.MlD.position.x) {
                    FlD = true;
                }
                else {
                    FlD = false;
                }
            }
            else {
                FlD = false;
            }

            if (ForJoin44.DiD < 0.6 && ForJoin44.HiD.collider.name == "p") {
                if (ForJoin44.HiD.collider.transform.position.x == ForJoin44.MiD.position.x) {
                    FiD = true;
                }
                else {
                    FiD = false;
                }
            }
            else {
                FiD = false;
            }

        }


        if (add == true) {
            if (ForJoin44.Da1D < 0.6 && ForJoin44.Ha1D.collider.name == "d") {
                if (ForJoin44.Ha1D.collider.transform.position.x == ForJoin44.Ma1D.position.x) {
                    Fa1D = true;
                }
                else {
                    Fa1D = false;
                }
            }
            else {
                Fa1D = false;
            }
        }


        if (squ == true) {
            // R connectors compare y, so pieces meeting side by side must sit on the same row. The
            // values come from whole-number positions set by ObjEnded.
            if (ForJoin44.DqR < 0.6 && ForJoin44.HqR.collider.name == "u") {
                if (ForJoin44.HqR.collider.transform.position.y == ForJoin44.MqR.position.y) {
                    FqR = true;
                }
                else {
                    FqR = false;
                }
            }
            else {
                FqR = false;
            }

            if (ForJoin44.DaR < 0.6 && ForJoin44.HaR.collider.name == "r") {
                if (ForJoin44.HaR.collider.transform.position.y == ForJoin44.MaR.position.y) {
                    FaR = true;
                }
                else {
                    FaR = false;
                }
            }
            else {
                FaR = false;
            }
        }


        if (sub == true) {
            if (ForJoin44.DbR < 0.6 && ForJoin44.HbR.collider.name == "t") {
                if (ForJoin44.HbR.collider.transform.position.y == ForJoin44.MbR.position.y) {
                    FbR = true;
                }
                else {
                    FbR = false;
                }
            }
            else {
                FbR = false;
            }

            if (ForJoin44.DtR < 0.6 && ForJoin44.HtR.collider.name == "r1") {
                if (ForJoin44.HtR.collider.transform.position.y == ForJoin44.MtR.position.y) {
                    FtR = true;
                }
                else {
                    FtR = false;
                }
            }
            else {
                FtR = false;
            }

            // This is the third connector of the sub group; FbR, FtR and Fa1R must all hold
            // together for Join to merge it.
            if (ForJoin44.Da1R < 0.6 && ForJoin44.Ha1R.collider.name == "c") {
                if (ForJoin44.Ha1R.collider.transform.position.y == ForJoin44.Ma1R.position.y) {
                    Fa1R = true;
                }
                else {
                    Fa1R = false;
                }
            }
            else {
                Fa1R = false;
            }

        }

        if (div == true) {
            if (ForJoin44.Dd1R < 0.6 && ForJoin44.Hd1R.collider.name == "i1") {
                if (ForJoin44.Hd1R.collider.transform.position.y == ForJoin44.Md1R.position.y) {
                    Fd1R = true;
                }
                else {
                    Fd1R = false;
                }
            }
            else {
                Fd1R = false;
            }

            if (ForJoin44.DvR < 0.6 && ForJoin44.HvR.collider.name == "i2") {
                if (ForJoin44.HvR.collider.transform.position.y == ForJoin44.MvR.position.y) {
                    FvR = true;
                }
                else {
                    FvR = false;
                }
            }
            else {
                FvR = false;
            }
        }
    }
}

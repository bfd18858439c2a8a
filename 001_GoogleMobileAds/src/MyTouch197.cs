/*
 * Runs a drag-and-drop tile puzzle: one-finger touches pick a tile or the board by raycast, drag
 * it with the finger, and snap it to whole-number coordinates when the finger lifts. Dragging
 * records the tile's path so that, when NewRay.flag is set on release, ObjEnded can move the tile
 * back along that path. Six frames after each release, Join re-checks the alignment flags that
 * JoiningFlag builds from ForJoin197's shared distances and transforms, and it merges each fully
 * aligned group under a common parent. When all eight static group flags are false, the completion
 * block plays effects, recentres the board, saves progress to PlayerPrefs and Parse, and starts
 * the timer that opens the LevelComplete animation.
 */
using UnityEngine;
using Parse;
public class MyTouch197 : MonoBehaviour
{
    /// <summary>
    /// Eight per-group pending flags, all set true in Start; Join sets each one false once its
    /// group merges, and the completion block needs every one false.
    /// </summary>
    public static bool oxf;
    public static bool cam;
    public static bool man;
    public static bool colu;
    public static bool how;
    public static bool ber;
    public static bool imp;
    public static bool ucl;
    /// <summary>
    /// Per-link alignment flags for the groups whose match test compares y positions in
    /// JoiningFlag; Join merges a group only when every one of its flags is true.
    /// </summary>
    bool FxR = false;
    bool Fo1R = false;
    bool FcR = false;
    bool Fm3R = false;
    bool FiR = false;
    bool FnR = false;
    bool Fh1R = false;
    bool FsR = false;
    /// <summary>
    /// Per-link alignment flags for the groups whose match test compares x positions in
    /// JoiningFlag.
    /// </summary>
    bool FlD = false;
    bool Fb2D = false;
    bool FoD = false;
    bool FaD = false;
    bool Fc1D = false;
    bool Fe1D = false;
    bool FkD = false;
    bool Fl2D = false;
    bool Fm2D = false;
    bool Fr4D = false;
    /// <summary>
    /// j is the index into pos of the last recorded position that ObjEnded may return to; w1 caps
    /// the connect sound, which Join plays only while count is below 8.
    /// </summary>
    int j, w1 = 8;
    bool music;
    /// <summary>
    /// Index of the last written entry in pos; -1 means nothing has been recorded for the current
    /// drag, and each touch Began resets it.
    /// </summary>
    int i = -1;
    bool isdown;
    /// <summary>
    /// Path of the dragged tile: one entry per move that changed its position while NewRay.flag was
    /// false. i resets only on a touch Began, so one drag can record at most 5000 changes.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// Where the dragged object was when the touch began; ObjEnded sends a tile back here when its
    /// step-back runs past the first recorded entry.
    /// </summary>
    Vector3 scanPos;
    /// <summary>
    /// World-space gap between the object and the finger at touch start; adding it on every move
    /// keeps the object from jumping so its centre sits under the finger.
    /// </summary>
    Vector3 offset;
    Vector3 screenPoint;
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    Transform t;
    bool mov;
    ParticleEmitter p,p1,p2,p3;
    Transform level;
    Transform plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    public static bool over = false, work;
    int timer = 0;
    Animator light;
    public Transform mid;
    public static int levelno;
    /// <summary>
    /// Number of groups merged so far; with eight groups and w1 at 8, only the first seven merges
    /// play the connect sound.
    /// </summary>
    int count = 0;
    /// <summary>
    /// w and wait form a delay: a touch end sets w, and Update calls Join once wait passes 5.
    /// </summary>
    bool w=false;
    int wait=0;
    public AudioClip connect;
    public AudioClip success;
	GameObject back;
	GameObject hcoin,bulb,rajmudra;
	int lno;
	int coin;
	
    void Start()
    {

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
		
        // Every group starts pending; the completion block in Join runs only after each of these
        // has been set false by its merge.
        ucl = imp = ber = how = colu = man = cam = oxf = true;

        FxR = Fo1R = FcR = Fm3R = FiR = FnR = Fh1R = FsR = FlD = Fb2D = FoD = FaD = Fc1D = Fe1D = FkD = Fl2D = Fm2D = Fr4D = false;

        // music lets the completion block run once; it is cleared the first time that block runs.
        music = true;
		
		lno = Application.loadedLevel;
		print(lno);
		
        // All four end-of-level emitters stay off and hidden until the completion block turns them
        // on.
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
        light.SetBool("on",false);
        // over and work are static, so they would keep their values from an earlier scene load;
        // resetting them here re-enables touch handling and stops the completion timer.
        over = false;
        timer = 0;
        work = true;
    }

    void Update()
    {
        // Awards 5 coins only the first time this level is finished: with loadedLevel 4 and
        // LevelCount 3, coins go up by 5 and LevelCount becomes 5; replaying level 4 then finds 5
        // > 4 and awards nothing.
        if (soldavik_demo.incr_coin == true)
        {
            
            levelno = Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin = coin + 5;
                
                PlayerPrefs.SetInt("LevelCount",levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            // The request flag is cleared whether or not coins were awarded, so one request gives
            // at most one award.
            soldavik_demo.incr_coin = false;
        }
        // wait starts counting on the frame after a touch ends; it reaches 6 on the sixth Update,
        // which then calls Join and rearms the delay.
        if (w)
            wait++;
        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // over is set by the completion block; after 181 counted frames touch input is turned off
        // and the LevelComplete animator starts. timer is not reset here, so once it is past 180
        // this block runs again on every later frame.
        if (over == true)
        {
            timer++;
        }
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on",true);
            onhit.isadd = true;
        }
        // A second finger sets mov false, and only a frame with no touches sets it true again, so
        // dragging stays off until every finger has lifted after a pinch.
        int touchCount = Input.touchCount;
        if (touchCount == 0)
        {
            mov = true;
        }
        if (touchCount >= 2)
        {
            mov = false;
        }
        // Touch handling stops once every group has merged, and also while work is false.
        if (oxf == true || cam == true || man == true || colu == true || how == true || ber == true || imp == true || ucl == true)
        {
            if (mov && work)
            {
                if (touchCount == 1)
                {
                    Touch touch = Input.GetTouch(0);
                    // g is reset on every new touch, so a Began that hits no collider leaves g
                    // null and the later phases of that touch do nothing.
                    if (touch.phase == TouchPhase.Began)
                    {
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        g = null;
                        if (Physics.Raycast(ray, out hit))
                        {
                            g = hit.collider.gameObject;
                            // Board edges and menu buttons are skipped here; any other hit is
                            // taken as part of an object whose parent Transform is what gets
                            // moved.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                            {
                                t = g.transform.parent;
                                // Clearing i and j starts a fresh path history for this drag.
                                i = j = -1;
                                print(t.name);
                                // Objects under these parent names are left where they are, so
                                // they never start a drag.
                                if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                                {
                                    Vector3 v1 = t.position;
                                    t.position = new Vector3(v1.x, v1.y, v1.z);
                                }
                                else
                                {
                                    Vector3 v = t.position;
                                    // A dragged tile is held at z -2 for the whole drag; ObjEnded
                                    // gives it z -1 on release.
                                    t.position = new Vector3(v.x, v.y, -2f);
                                    ObjBegan(t);
                                }
                            }
                            // Touching the board itself selects its parent for dragging; ObjMove
                            // clamps it when that parent is named "GameObject".
                            if (g.name == "Plane")
                            {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }
                    }
                    if (g != null && touch.phase == TouchPhase.Moved)
                    {
                        // g is set when a touch begins, to null off every collider; a Moved
                        // or Stationary touch then does nothing.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                            {
                                Vector3 v1 = t.position;
                                t.position = new Vector3(v1.x, v1.y, v1.z);
                            }
                            else
                            {
                                Vector3 v = t.position;
                                t.position = new Vector3(v.x, v.y, -2f);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane")
                        {
                            ObjMove(t);
                        }
                    }
                    // A finger held still is handled the same as a moving one, so ObjMove and
                    // JoiningFlag keep running each frame while the finger is down.
                    if (g != null && touch.phase == TouchPhase.Stationary)
                    {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                            {
                                Vector3 v1 = t.position;
                                t.position = new Vector3(v1.x, v1.y, v1.z);
                            }
                            else
                            {
                                Vector3 v = t.position;
                                t.position = new Vector3(v.x, v.y, -2f);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane")
                        {
                            ObjMove(t);
                        }
                    }
                    // The release snaps or steps back the held object through ObjEnded.
                    if (g != null && touch.phase == TouchPhase.Ended)
                    {
                       

                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading")
                            {
                                Vector3 v1 = t.position;
                                t.position = new Vector3(v1.x, v1.y, v1.z);
                            }
                            else
                            {
                                Vector3 v = t.position;
                                t.position = new Vector3(v.x, v.y, -2f);
                                ObjEnded(t);
                            }
                        }
                        if (g.name == "Plane" )
                        {
                            ObjEnded(t);
                        }
                        // Arms the delayed Join even when the touch began on a skipped button,
                        // since only g being non-null is required here.
                        w = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Records the start position and the finger-to-object offset that ObjMove uses. screenPoint
    /// keeps the object's screen depth, so ScreenToWorldPoint maps the finger onto the object's own
    /// depth and the offset has no depth error.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }

    /// <summary>
    /// Moves the held object to the finger position plus the stored offset. The board is clamped by
    /// zoom level, and a tile also gets its path recorded and the alignment flags refreshed.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 fingerPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(fingerPos) + offset;

        // The board's allowed range shrinks as the camera zooms out. For example, at
        // orthographicSize 12.5 both axes are clamped to -3..3, so a target of (4.2, -1) becomes
        // (3, -1). Above 14.4 the board is pinned at 0. Outside 8..15 no branch matches and the
        // board stays put.
        if (t1.name == "GameObject")
        {
            if (this.camera.orthographicSize > 14.4f && this.camera.orthographicSize <= 15f)
            {
                if (objPosition.x > 0) { objPosition.x = 0;}
                if (objPosition.x < -0) { objPosition.x = -0;}
                if (objPosition.y > 0) { objPosition.y = 0;}
                if (objPosition.y < -0) { objPosition.y = -0;}
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 14f && this.camera.orthographicSize <= 14.4f)
            {
                if (objPosition.x > 1) { objPosition.x = 1;}
                if (objPosition.x < -1) { objPosition.x = -1;}
                if (objPosition.y > 1) { objPosition.y = 1;}
                if (objPosition.y < -1) { objPosition.y = -1;}
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 13  && this.camera.orthographicSize < 14)
            {
                if (objPosition.x > 2) { objPosition.x = 2; }
                if (objPosition.x < -2) { objPosition.x = -2; }
                if (objPosition.y > 2) { objPosition.y = 2; }
                if (objPosition.y < -2) { objPosition.y = -2; }
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 12 && this.camera.orthographicSize < 13)
            {
                if (objPosition.x > 3) { objPosition.x = 3; }
                if (objPosition.x < -3) { objPosition.x = -3; }
                if (objPosition.y > 3) { objPosition.y = 3; }
                if (objPosition.y < -3) { objPosition.y = -3; }
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 11 && this.camera.orthographicSize < 12)
            {
                if (objPosition.x > 3) { objPosition.x = 3; }
                if (objPosition.x < -3) { objPosition.x = -3; }
                if (objPosition.y > 4) { objPosition.y = 4; }
                if (objPosition.y < -4) { objPosition.y = -4; }
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 10 && this.camera.orthographicSize < 11)
            {
                if (objPosition.x > 4) { objPosition.x = 4; }
                if (objPosition.x < -4) { objPosition.x = -4; }
                if (objPosition.y > 5) { objPosition.y = 5; }
                if (objPosition.y < -5) { objPosition.y = -5; }
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 9 && this.camera.orthographicSize < 10)
            {
                if (objPosition.x > 4) { objPosition.x = 4; }
                if (objPosition.x < -4) { objPosition.x = -4; }
                if (objPosition.y > 6) { objPosition.y = 6; }
                if (objPosition.y < -6) { objPosition.y = -6; }
                t1.position = objPosition;
            }
            if (this.camera.orthographicSize >= 8 && this.camera.orthographicSize < 9)
            {
                if (objPosition.x > 5) { objPosition.x = 5; }
                if (objPosition.x < -5) { objPosition.x = -5; }
                if (objPosition.y > 7) { objPosition.y = 7; }
                if (objPosition.y < -7) { objPosition.y = -7; }
                t1.position = objPosition;
            }
        }
        if (t1.name != "GameObject")
        {
            t1.position = objPosition;
            // Positions are recorded only while NewRay.flag is false, so j keeps pointing at the
            // last position reached before the flag turned on.
            if (NewRay.flag == false)
            {
                // The first move always stores an entry; later moves store one only when the tile
                // actually moved. This keeps a finger held still from filling pos.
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
            // The flags are refreshed on every move, so Join sees alignment as of the last frame
            // of the drag.
            JoiningFlag();
        }
    }

    /// <summary>
    /// Finishes a drag: the board snaps to whole numbers, and a tile either snaps in place or, when
    /// NewRay.flag is set, is moved back through its recorded path. For example, (2.6, -1.4) rounds
    /// to (3, -1).
    /// </summary>
    void ObjEnded(Transform t1)
    {
        float x1 = Mathf.Round(t1.position.x);
        float y2 = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject" )
        {
            t1.position = new Vector3(x1, y2, t1.position.z);
        }
        if (t1.name != "GameObject" )
        {
            // With the flag set, the tile first goes to the last recorded position before the
            // flag, or back to TempPos if nothing was recorded.
            if (NewRay.flag == true)
            {
                if (j == -1)
                { t1.position = TempPos;}
                else { t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f); }
            }
            else { t1.position = new Vector3(x1, y2, -2f); }
            
            // This second pass sets the final resting place at z -1. While the flag stays set it
            // steps back two entries. For example, j 4 ends at round(pos[2]), j 1 ends at scanPos
            // via pos[0], and j 0 ends at scanPos.
            if (NewRay.flag==true)
            {
                if (j == -1)
                { t1.position = new Vector3(TempPos.x, TempPos.y, -1f); NewRay.doray = false; }
                else
                {
                    // When decrementing makes j -1 the tile goes back to where the drag began.
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);

                    if (NewRay.flag == true)
                    {
                        if (j == -1)
                        { t1.position = new Vector3(scanPos.x, scanPos.y, -1f); }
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
                // With the flag clear, the rounded x and y from above are kept and only z drops to
                // -1. t is the same Transform as t1 here, because Update always passes t.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false; 
            }
        }
    }

    /// <summary>
    /// Merges every group whose alignment flags are all true, then runs the level-complete sequence
    /// once no group remains pending. Update calls it six frames after each touch ends.
    /// </summary>
    void Join()
    {
        Transform newparent = plane;
        // JoiningFlag is run twice before any group is tested; each run rebuilds the flags from
        // ForJoin197's current values.
        JoiningFlag();
        JoiningFlag();
        // A merge plays the connect sound and takes the parent of the group's target transform as
        // the new parent. It then moves every descendant of each linked piece under that parent
        // and shows the ones tagged for display.
        if (oxf == true && FxR == true && Fo1R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.MxR.parent;
            // GetComponentsInChildren includes the piece's own transform, so the name check skips
            // it. The array is gathered before any DetachChildren call, so every descendant is
            // still moved.
            Transform[] ts = ForJoin197.HxR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.HxR.transform.name)
                {
                    // Detaching first flattens the hierarchy, so each descendant ends up as a
                    // direct child of newparent rather than staying nested.
                    c.DetachChildren();
                    c.parent = newparent;
                    if(c.tag=="Run")
                    c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.Ho1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.Ho1R.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if(c1.tag=="Run")
                    c1.renderer.enabled = true;
                }
            }
            // Clearing the group flag stops this group from being merged again and stops
            // JoiningFlag from re-checking it.
            oxf = false;
        }
        if (cam == true && FcR == true && Fm3R == true && FiR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.McR.parent;
            Transform[] ts = ForJoin197.HcR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.HcR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.Hm3R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.Hm3R.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    // This piece shows children tagged "RunR" rather than "Run"; the other links
                    // in this group use "Run".
                    if(c1.tag=="RunR")
                        c1.renderer.enabled = true;
                }
            }
            ts = ForJoin197.HiR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.HiR.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if (c1.tag == "Run")
                        c1.renderer.enabled = true;
                }
            }
            cam = false;
        }
        if (man == true && FnR == true && Fh1R == true && FsR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.MnR.parent;
            Transform[] ts = ForJoin197.HnR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.HnR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.Hh1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.Hh1R.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if (c1.tag == "Run")
                        c1.renderer.enabled = true;
                }
            }
            ts = ForJoin197.HsR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.HsR.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    // This link shows children tagged "RunL", unlike the other two links in the
                    // group.
                    if(c1.tag=="RunL")
                        c1.renderer.enabled = true;
                }
            }
            man = false;
        }
        if (colu == true && FlD == true && Fb2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.MlD.parent;
            Transform[] ts = ForJoin197.HlD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.HlD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.Hb2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.Hb2D.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if (c1.tag == "Run")
                        c1.renderer.enabled = true;
                }
            }
            colu = false;
        }
        if (how == true && FoD == true && FaD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.MoD.parent;
            Transform[] ts = ForJoin197.HoD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.HoD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.HaD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.HaD.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if (c1.tag == "Run")
                        c1.renderer.enabled = true;
                }
            }
            how = false;
        }
        if (ber == true && Fe1D == true && FkD == true && Fl2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.Me1D.parent;
            Transform[] ts = ForJoin197.He1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.He1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.HkD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.HkD.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    // This link shows children tagged "RunD", unlike the other two links in the
                    // group.
                    if (c1.tag == "RunD")
                        c1.renderer.enabled = true;
                }
            }
            ts = ForJoin197.Hl2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.Hl2D.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if (c1.tag == "Run")
                        c1.renderer.enabled = true;
                }
            }
            ber= false;
        }
        if (imp == true && Fm2D == true && Fr4D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.Mm2D.parent;
            Transform[] ts = ForJoin197.Hm2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.Hm2D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ts = ForJoin197.Hr4D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c1 in ts)
            {
                if (c1.name != ForJoin197.Hr4D.transform.name)
                {
                    c1.DetachChildren();
                    c1.parent = newparent;
                    if (c1.tag == "Run")
                        c1.renderer.enabled = true;
                }
            }
            imp=false;
        }
        // This group has a single link, so one alignment flag is enough to merge it.
        if (ucl == true && Fc1D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            newparent = ForJoin197.Mc1D.parent;
            Transform[] ts = ForJoin197.Hc1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in ts)
            {
                if (c.name != ForJoin197.Hc1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = newparent;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            ucl = false;
        }
        // Groups only turn false inside Join, so this block runs in the same call that merges the
        // last group. At that point newparent is that group's parent, and music keeps the block
        // from running a second time.
        if (oxf == false && cam == false && man == false && colu == false && how == false && ber == false && imp == false && ucl == false && music==true)
        {
            
            // Pinch zoom, the back and hint controls, and BackClick are turned off so the finished
            // board can't be zoomed or left mid-sequence.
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
            // Everything under the final parent is moved under mid (skipping any object named like
            // mid) so the whole assembled board can be recentred as one.
            Transform[] ts = (Transform[])newparent.transform.GetComponentsInChildren<Transform>();   
            foreach (Transform c in ts)
            {
                if (c.name != mid.name)
                {
                    c.DetachChildren();
                    c.parent = mid;
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            // Zoom 12 sits in ObjMove's 12..13 band, though touch input stops for good once the
            // 180-frame timer ends.
            camera.orthographicSize = 12.0f;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Starts the frame counter in Update that opens the LevelComplete animation after 180
            // frames.
            over = true;
			
            levelno = Application.loadedLevel + 1;
            // soldavik_demo.dowork is set only on the first completion, using the same LevelCount
            // test as the coin award in Update.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            FlurryManager.logEvent("Level " + lno);
             // Finds the Parse row whose user_name matches the signed-in user and writes the
             // locally stored coin and hint totals into it.
             ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",
             ParseUser.CurrentUser.Username);
             int totalCoins = PlayerPrefs.GetInt("coins");
             int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
             query.FirstAsync().ContinueWith(t =>
                 {
                     ParseObject item = t.Result;
                     // Coins are read from PlayerPrefs before the query, so the cloud record
                     // gets the value stored when the query was sent.
                     item["total_coin_count"] = totalCoins;
                    item["total_hint_used_count"] = totalHints;
                     item.SaveAsync();
                 });

            
        }
    }

    /// <summary>
    /// Rebuilds the alignment flag of each link in every pending group. A flag is true only when
    /// ForJoin197's distance for that link is under 0.6, the piece's collider has the expected
    /// name, and the piece's x (for the x-checked groups) or y (for the y-checked groups) equals
    /// its target's.
    /// </summary>
    void JoiningFlag()
    {
        
            // Each failing test resets the flag to false, so a link that drifts apart loses its
            // flag even though it was true on an earlier call.
            if (colu == true )
            {
                // For example, a distance of 0.4 with a matching collider name and x 2 on both
                // sides gives true, while a distance of 0.7 gives false before the name is even
                // checked.
                if (ForJoin197.DlD < 0.6 && ForJoin197.HlD.collider.name == "u")
                {
                    // The coordinate test is exact float equality, so it matches whole-number
                    // positions such as those ObjEnded produces by rounding; 2.99 against 3 would
                    // fail.
                    if (ForJoin197.HlD.collider.transform.position.x == ForJoin197.MlD.position.x)
                    {
                        FlD = true;
                    }
                    else { FlD = false; }
                }
                else { FlD = false; }
                if (ForJoin197.Db2D < 0.6 && ForJoin197.Hb2D.collider.name == "i1")
                {
                    if (ForJoin197.Hb2D.collider.transform.position.x == ForJoin197.Mb2D.position.x)
                    {
                        Fb2D = true;
                    }
                    else { Fb2D = false; }
                }
                else { Fb2D = false; }
            }
            if (how == true)
            {
                if (ForJoin197.DoD < 0.6 && ForJoin197.HoD.collider.name == "w")
                {
                    if (ForJoin197.HoD.collider.transform.position.x == ForJoin197.MoD.position.x)
                    {
                        FoD = true;
                    }
                    else { FoD = false; }
                }
                else { FoD = false; }
                if (ForJoin197.DaD < 0.6 && ForJoin197.HaD.collider.name == "r1")
                {
                    if (ForJoin197.HaD.collider.transform.position.x == ForJoin197.MaD.position.x)
                    {
                        FaD = true;
                    }
                    else { FaD = false; }
                }
                else { FaD = false; }
            }
                if (ber == true)
                {
                    
                    if (ForJoin197.De1D < 0.6 && ForJoin197.He1D.collider.name == "r2")
                    {
                        if (ForJoin197.He1D.collider.transform.position.x == ForJoin197.Me1D.position.x)
                        {
                            Fe1D = true;
                        }
                        else { Fe1D = false; }
                    }
                    else { Fe1D = false; }
                    if (ForJoin197.DkD < 0.6 && ForJoin197.HkD.collider.name == "e3")
                    {
                        if (ForJoin197.HkD.collider.transform.position.x == ForJoin197.MkD.position.x)
                        {
                            FkD = true;
                        }
                        else { FkD = false; }
                    }
                    else { FkD = false; }
                    if (ForJoin197.Dl2D < 0.6 && ForJoin197.Hl2D.collider.name == "e4")
                    {
                        if (ForJoin197.Hl2D.collider.transform.position.x == ForJoin197.Ml2D.position.x)
                        {
                            Fl2D = true;
                        }
                        else { Fl2D = false; }
                    }
                    else { Fl2D = false; }
                }
                if (imp == true)
                {
                    if (ForJoin197.Dm2D < 0.6 && ForJoin197.Hm2D.collider.name == "p")
                    {
                        if (ForJoin197.Hm2D.collider.transform.position.x == ForJoin197.Mm2D.position.x)
                        {
                            Fm2D = true;
                        }
                        else { Fm2D = false; }
                    }
                    else { Fm2D = false; }
                    if (ForJoin197.Dr4D < 0.6 && ForJoin197.Hr4D.collider.name == "i2")
                    {
                        if (ForJoin197.Hr4D.collider.transform.position.x == ForJoin197.Mr4D.position.x)
                        {
                            Fr4D = true;
                        }
                        else { Fr4D = false; }
                    }
                    else { Fr4D = false; }

                }
                if (ucl == true)
                {
                    if (ForJoin197.Dc1D < 0.6 && ForJoin197.Hc1D.collider.name == "l1")
                    {
                        if (ForJoin197.Hc1D.collider.transform.position.x == ForJoin197.Mc1D.position.x)
                        {
                            Fc1D = true;
                        }
                        else { Fc1D = false; }
                    }
                    else { Fc1D = false; }
                }
                // The groups from here on compare y instead of x, so their pieces must sit on the
                // same row as their targets.
                if (oxf == true)
                {
                    if (ForJoin197.DxR < 0.6 && ForJoin197.HxR.collider.name == "f")
                    {
                        if (ForJoin197.HxR.collider.transform.position.y == ForJoin197.MxR.position.y)
                        {
                            FxR = true;
                        }
                        else { FxR = false; }
                    }
                    else { FxR = false; }
                    if (ForJoin197.Do1R < 0.6 && ForJoin197.Ho1R.collider.name == "r")
                    {
                        if (ForJoin197.Ho1R.collider.transform.position.y == ForJoin197.Mo1R.position.y)
                        {
                            Fo1R = true;
                        }
                        else { Fo1R = false; }
                    }
                    else { Fo1R = false; }
                }
                if (cam == true)
                {
                    if (ForJoin197.DcR < 0.6 && ForJoin197.HcR.collider.name == "a1")
                    {
                        if (ForJoin197.HcR.collider.transform.position.y == ForJoin197.McR.position.y)
                        {
                            FcR = true;
                        }
                        else { FcR = false; }
                    }
                    else { FcR = false; }
                    if (ForJoin197.Dm3R < 0.6 && ForJoin197.Hm3R.collider.name == "b")
                    {
                        if (ForJoin197.Hm3R.collider.transform.position.y == ForJoin197.Mm3R.position.y)
                        {
                            Fm3R = true;
                        }
                        else { Fm3R = false; }
                    }
                    else { Fm3R = false; }
                    if (ForJoin197.DiR < 0.6 && ForJoin197.HiR.collider.name == "d2")
                    {
                        if (ForJoin197.HiR.collider.transform.position.y == ForJoin197.MiR.position.y)
                        {
                            FiR = true;
                        }
                        else { FiR = false; }
                    }
                    else { FiR = false; }

                }
                if (man == true)
                {
                    if (ForJoin197.DnR < 0.6 && ForJoin197.HnR.collider.name == "c1")
                    {
                        if (ForJoin197.HnR.collider.transform.position.y == ForJoin197.MnR.position.y)
                        {
                            FnR = true;
                        }
                        else { FnR = false; }
                    }
                    else { FnR = false; }
                    // As in every other check, the collider name tested here is fixed per link,
                    // and the distance comes from a separate ForJoin197 field for each link.
                    if (ForJoin197.Dh1R < 0.6 && ForJoin197.Hh1R.collider.name == "e3")
                    {
                        if (ForJoin197.Hh1R.collider.transform.position.y == ForJoin197.Mh1R.position.y)
                        {
                            Fh1R = true;
                        }
                        else { Fh1R = false; }
                    }
                    else { Fh1R = false; }
                    if (ForJoin197.DsR < 0.6 && ForJoin197.HsR.collider.name == "t")
                    {
                        if (ForJoin197.HsR.collider.transform.position.y == ForJoin197.MsR.position.y)
                        {
                            FsR = true;
                        }
                        else { FsR = false; }
                    }
                    else { FsR = false; }
                }
            }
}

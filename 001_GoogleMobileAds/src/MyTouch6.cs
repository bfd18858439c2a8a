/*
 * Runs a single-touch puzzle scene in Unity. One finger drags either a piece or the board, and
 * released pieces are tested for alignment and merged into groups. Update raycasts on touch Began,
 * then sends Moved and Stationary frames to ObjMove and Ended to ObjEnded; six frames after a
 * release it calls Join. ObjMove records each piece's drag path in pos, and ObjEnded steps back
 * through that path when NewRay.flag is set. JoiningFlag turns ForJoin6 distances and positions
 * into per-link flags. Join merges matched pieces, and once all ten groups are joined it plays the
 * finish effects, saves progress and pushes coin and hint totals to Parse.
 */
using UnityEngine;
using Parse;


public class MyTouch6 : MonoBehaviour {
    /// <summary>
    /// Ten pending-group flags. True means the group is not yet joined. Start sets them all true,
    /// Join clears each one when its links line up, and no shown code sets one back to true. When
    /// all ten are false, the level is solved and touch handling stops.
    /// </summary>
    static public bool mar,ear,moo,sat,plu,sun,mer,ven,nep,jup;
    /// <summary>
    /// Per-link readiness flags written by JoiningFlag. Each group in Join needs one or two of
    /// them, for example ear needs both Fa1R and Fr1R.
    /// </summary>
    bool FaR,Fa1R,Fr1R,FoR,Fs1R,Fu2R,FpR,Fu4R,Fu6R,FrD,Fe1D,Fr1D,Fp1D,FpD,Fu5D,Ft2D;
    /// <summary>
    /// j is the history index ObjEnded steps back from. w1 is the join count below which the
    /// connect clip plays.
    /// </summary>
    int j = -1,w1 = 10;
    /// <summary>
    /// music works as a once-only guard. Join's completion block runs only while it is true, then
    /// sets it false.
    /// </summary>
    private bool music,isdown;
    bool mov;
    /// <summary>
    /// scanPos is the piece position when the drag began. screenPoint keeps its screen depth so
    /// later touch points map to the same plane. offset keeps the grab point under the finger.
    /// TempPos is the last position written to pos.
    /// </summary>
    Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
    /// <summary>
    /// Drag history for the current piece. Entries 0..i are filled by ObjMove, and each Began on a
    /// piece resets i so a new drag starts from index 0.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    int i = -1;
    float l;
    Transform t;
    /// <summary>
    /// Particle emitters that stay hidden from Start until the level is solved.
    /// </summary>
    ParticleEmitter p,p1,p2,p3;
    Transform level,plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// over starts the completion timer in Update. work gates all touch handling and is set false
    /// when the level-complete panel is shown.
    /// </summary>
    static public bool over,work;
    /// <summary>
    /// Counts frames after over is set. The panel opens on the frame the count passes 180.
    /// </summary>
    int timer;
    Animator light;
    /// <summary>
    /// Parent that every piece is moved under when the puzzle completes, so the finished picture
    /// can be centred as one object.
    /// </summary>
    public Transform mid;
    static public int levelno;
    /// <summary>
    /// count is the number of groups joined so far, compared against w1. wait counts frames between
    /// a touch ending and the call to Join.
    /// </summary>
    int count,wait;
    /// <summary>
    /// Set when a touch ends, and cleared once Join has run.
    /// </summary>
    bool w;
    public AudioClip connect,success;
    /// <summary>
    /// HUD objects that Join hides and makes unclickable on completion.
    /// </summary>
    GameObject back,hcoin,bulb,rajmudra;
    /// <summary>
    /// lno is the scene index captured in Start and used in the analytics event name.
    /// </summary>
    int lno, coin;
    
    /// <summary>
    /// Looks up every scene object by name. If any of these names is absent, Find returns null and
    /// the first later use of that field throws.
    /// </summary>
    void Start () {

		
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
        light =  GameObject.Find("Blob Light Projector").GetComponent<Animator>();
        // Every group starts pending, and every link flag below starts false until JoiningFlag
        // first runs.
        jup = nep = ven = mer = sun = plu = sat = moo = ear = mar = true;
        FaR = Fa1R = Fr1R = FoR = Fs1R = Fu2R = FpR = Fu4R = Fu6R = FrD = Fe1D = Fr1D = Fp1D = FpD = Fu5D = Ft2D = false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // Both the emitter component and its renderer are turned off, so nothing is drawn until
        // Join turns both back on.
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
        over = false;
        timer = 0;
        work = true;
    }

    void Update () {

        // soldavik_demo sets this flag elsewhere. The block runs once and then clears it, so one
        // request gives one reward.
        if (soldavik_demo.incr_coin == true) {

            // levelno is the next scene index, the one the reward unlocks.
            levelno = Application.loadedLevel + 1;

            coin = PlayerPrefs.GetInt("coins");
            // Pays 5 coins only the first time this level is cleared. Example on scene 3 with
            // LevelCount 3: coins rise by 5 and LevelCount becomes 4. On a replay, 4 <= 3 is
            // false, so nothing is paid.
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


       
        // Delay between a release and Join. The Ended frame sets w after this check, so wait
        // reaches 6 and Join runs on the sixth frame after the finger lifts.
        if (w == true)
        {
            wait++;
        }

        if (wait > 5)
        {
            Join();
            wait = 0;
            w = false;
        }

        if (over == true)
        {
            timer++;
        }

        // timer is never reset here. Once past 180, these lines run again on every later frame
        // while the animator stays on.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
		
        // A second finger blocks dragging until every finger has lifted. Pinch input sets mov
        // false, and it turns true again only on a frame with zero touches.
        int cou = Input.touchCount;

        if ( cou == 0)
        {
            mov = true;
		
        }

        if ( cou >= 2 )
        {
            mov = false;
        }

        // With every group joined, the empty branch skips all touch handling.
        if (mar == false && ear == false && moo == false && sat == false && plu == false && 
            sun == false && mer == false && ven == false && nep == false && jup == false)
        { 
        }
        else if (mov == true && work == true)
        {
            // Only exactly one touch drives drags, and it is always read as touch 0.
            if (cou == 1)
            {

                Touch tou = Input.GetTouch(0);


                if (tou.phase == TouchPhase.Began)
                {

                    Ray ray = Camera.main.ScreenPointToRay(tou.position);
                    RaycastHit hit;


                    g = null;
                    if (Physics.Raycast(ray, out hit))
                    {
                        // g and t persist across frames. The Moved, Stationary and Ended phases
                        // act on whatever Began picked, and skip a touch whose Began ray hit
                        // nothing (g is null).
                        g = hit.collider.gameObject;


                        // Collider names that are buttons, or the board surface itself, are not
                        // treated as pieces. The board ("Plane") is handled below.
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                            && g.name != "next" && g.name != "replay" && g.name != "play")
                        {

                            // The collider's parent is the object moved. Resetting i and j makes
                            // each new drag start an empty history.
                            t = g.transform.parent;
                                    i = j = -1;

                            
                           print(t.name);

							// HUD parents are reassigned their own position, so touching them
							// never moves them or starts a drag.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" 
							   || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {

                                          t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else{

							    // Pulls the piece to z -2 while it is held. ObjBegan runs after
							    // this, so scanPos and screenPoint already use that depth.
							    t.position = new Vector3(t.position.x, t.position.y, -2f);
							    ObjBegan(t);}

                        }

                        // A touch on the board moves the board's parent. ObjMove clamps that
                        // movement when the parent is named GameObject.
                        if (g.name == "Plane")
                        {
                            t = g.transform.parent;
                            ObjBegan(t);
                        }

                    }


                }

                // The same name filters as Began decide whether the stored t is moved as a piece
                // or as the board.
                if (g != null && tou.phase == TouchPhase.Moved)
                {

                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                        && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" 
						   || t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading") {

                                         t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else{

										        t.position = new Vector3(t.position.x, t.position.y, -2f);
                                                ObjMove(t);

						    }

                    }

                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }

                // Stationary frames also call ObjMove. ObjMove adds no history entry when the
                // position has not changed, but it still refreshes JoiningFlag.
                if (g != null && tou.phase == TouchPhase.Stationary)
                {

                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                        && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" 
						   || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {

                                         t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else{

										        t.position = new Vector3(t.position.x, t.position.y, -2f);
                                                ObjMove(t);

						    }

                    }

                    if (g.name == "Plane")
                    {
                        ObjMove(t);
                    }
                }

                // Release: snaps or steps back the held object in ObjEnded.
                if (g != null && tou.phase == TouchPhase.Ended)
                {

                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
                       && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" 
						   || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {

                                          t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            
                        }
                            else{

										        t.position = new Vector3(t.position.x, t.position.y, -2f);
                        			            ObjEnded(t);

						    }
                    }
                    if (g.name == "Plane")
                    {
                        ObjEnded(t);
                    }

                    // Starts the six-frame delay before Join.
                    w = true;
                }
            }
        }
    }


    /// <summary>
    /// Captures the grab offset so the object does not jump to the finger. Example: a piece at
    /// (3,2,-2) with the touch mapping to (3.4,1.7,-2) gives an offset of (-0.4,0.3,0).
    /// </summary>
    void ObjBegan(Transform t1)
    {

        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        // ScreenToWorldPoint is given the piece's own screen depth, so the touch is mapped onto
        // the piece's plane.
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;

        if (t1.name != "GameObject")
        { }
    }


    /// <summary>
    /// Moves the held object to the finger plus offset. The board gets bounds that depend on zoom,
    /// while pieces follow freely and record their path.
    /// </summary>
    void ObjMove(Transform t1)
    {

        // Uses screenPoint.z from ObjBegan, so the stored offset and depth must come from the same
        // drag.
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        // Board pan limits widen as orthographicSize shrinks. Example: size 12.5 falls in the 12
        // to 13 range, so a target of (4.2,-1) becomes (3,-1). Sizes below 8 or above 15 match no
        // range, so the board does not move.
        if (t1.name == "GameObject")
        {
            // At 14.4 to 15 both limits are zero, so the board is held at x = 0, y = 0. Exactly
            // 14.4 falls into the next range instead, with limits of ±1.
            if (transform.camera.orthographicSize > 14.4 && transform.camera.orthographicSize <= 15)
            {
                if (curPosition.x > 0)
                    curPosition.x = 0f;
                if (curPosition.x < -0)
                    curPosition.x = -0f;
                if (curPosition.y > 0)
                    curPosition.y = 0f;
                if (curPosition.y < -0)
                    curPosition.y = -0f;

                t1.position = curPosition;
            }



            if (transform.camera.orthographicSize >= 14.0 && transform.camera.orthographicSize <= 14.4)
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

            if (transform.camera.orthographicSize >= 13.0 && transform.camera.orthographicSize < 14.0)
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

            if (transform.camera.orthographicSize >= 12.0 && transform.camera.orthographicSize < 13.0)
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
 
            if (transform.camera.orthographicSize >= 11.0 && transform.camera.orthographicSize < 12.0)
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

            if (transform.camera.orthographicSize >= 10.0 && transform.camera.orthographicSize < 11.0)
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

            if (transform.camera.orthographicSize >= 9.0 && transform.camera.orthographicSize < 10.0)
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

            if (transform.camera.orthographicSize >= 8.0 && transform.camera.orthographicSize < 9.0)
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
            // Pieces follow the finger with no bounds.
            t1.position = curPosition;
            // While NewRay.flag is true, nothing is appended to the history. The last entries
            // therefore remain positions recorded before the flag became true.
            if (NewRay.flag == false)
            {
                // The first entry is stored unconditionally. After that, an entry is added only
                // when the position differs from the previous one, so a held finger adds nothing.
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
                // j tracks the newest entry. ObjEnded reads from this index.
                j = i;
            }
            // Refreshes the link flags on every drag frame. Join also recomputes them.
            JoiningFlag();
        }
    }


    /// <summary>
    /// Settles the object on release. The board snaps to whole units. A piece either snaps, or
    /// steps back through its drag history when NewRay.flag is set.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        // Mathf.Round uses banker's rounding at .5, so 2.5 becomes 2 and 3.5 becomes 4.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);


        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(x, y, t1.position.z);
        }

        if (t1.name != "GameObject")
        {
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
                t1.position = new Vector3(x, y, -2);
            }

            // Steps back two history entries and settles at z -1. Example: with j = 4, j becomes 3
            // and then 2, and the piece lands at the rounded pos[2]. With j = 1, it lands at
            // scanPos, where the drag started.
            if (NewRay.flag == true)
            {
                if (j == -1)
                {

                    // No history was recorded, so the piece returns to TempPos, which is still its
                    // start position from ObjBegan.
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;


                }
                else
                {

                    // This can bring j to -1 when the history held only one entry. The piece then goes
                    // back to where the drag began instead of reading pos[j].
                    j--;

                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
                    // This test always passes here, because the outer branch already required
                    // NewRay.flag, so a second step back always follows.
                    if (NewRay.flag == true)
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
                // t1 is the same transform as t in the calls from Update, so this keeps the
                // rounded x and y and only lowers z to -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }


    /// <summary>
    /// Joins every pending group whose links are ready. Each joined group is merged under the
    /// parent of its ForJoin6 M transform and then cleared. If all groups are now clear, the
    /// completion sequence runs once.
    /// </summary>
    void Join()
    {


        // tetemp ends up as the parent of the last group joined in this call. If nothing joined in
        // this call, it stays as plane.
        Transform tetemp = plane;
        // Recomputes the link flags from ForJoin6's current values before any group is tested.
        JoiningFlag();
        JoiningFlag();

        if (mar == true && FaR == true)
        {
            count++;
            // count rises once per joined group. With ten groups, the tenth join reaches count 10,
            // which fails 10 < 10, so only the success clip plays at the end.
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.MaR.parent;
            // The returned array includes the H transform itself and all its active descendants.
            // The name check below skips the root.
            Transform[] osj = ForJoin6.HaR.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs in osj)
            {
                if (childs.name != ForJoin6.HaR.transform.name)
                {
                    // Every descendant is first unparented from its own children and then put
                    // directly under tetemp. Because the array was collected beforehand, the whole
                    // subtree ends up flat under tetemp.
                    childs.DetachChildren();
                    childs.parent = tetemp;

                    // Renderers with this tag are shown once their piece is merged. Other groups
                    // below use the tags RunD, RunR, RunU or RunL for one of their collections.
                    if (childs.tag == "Run")
                    {  
                        childs.renderer.enabled = true;	
                    } 
                }
            }
            // Clearing the flag stops this group from being merged again on a later Join.
            mar = false;
        }

        // This group needs both of its links, and it merges two subtrees under the same parent.
        if (ear == true && Fa1R == true && Fr1R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.Ma1R.parent;
            Transform[] osj1 = ForJoin6.Ha1R.transform.GetComponentsInChildren<Transform>();
            Transform[] osj2 = ForJoin6.Hr1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform childs1 in osj1)
            {
                if (childs1.name != ForJoin6.Ha1R.transform.name)
                {
                    childs1.DetachChildren();
                    childs1.parent = tetemp;
                    if (childs1.tag == "Run")
                    {  
                        childs1.renderer.enabled = true;	
                    } 
                }
            }

            foreach (Transform childs2 in osj2)
            {
                if (childs2.name != ForJoin6.Hr1R.transform.name)
                {
                    childs2.DetachChildren();
                    childs2.parent = tetemp;
                    if (childs2.tag == "Run")
                    {  
                        childs2.renderer.enabled = true;	
                    } 
                }
            }
            ear = false;
        }


        if (moo == true && FoR == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.MoR.parent;
            Transform[] osj = ForJoin6.HoR.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs in osj)
            {
                if (childs.name != ForJoin6.HoR.transform.name)
                {
                    childs.DetachChildren();
                    childs.parent = tetemp;
                    if (childs.tag == "Run")
                    {  
                        childs.renderer.enabled = true;	
                    } 
                }
            }
            moo = false;
        }


        // sat takes its parent from Ms1R and merges the Hs1R and Hu2R subtrees into it.
        if (sat == true && Fs1R == true && Fu2R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.Ms1R.parent;
            Transform[] osj2 = ForJoin6.Hs1R.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs2 in osj2)
            {
                if (childs2.name != ForJoin6.Hs1R.transform.name)
                {
                    childs2.DetachChildren();
                    childs2.parent = tetemp;
                    if (childs2.tag == "Run")
                    {  
                        childs2.renderer.enabled = true;	
                    } 
                }
            }

            Transform[] osj3 = ForJoin6.Hu2R.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs3 in osj3)
            {
                if (childs3.name != ForJoin6.Hu2R.transform.name)
                {
                    childs3.DetachChildren();
                    childs3.parent = tetemp;
                    if (childs3.tag == "Run")
                    {  
                        childs3.renderer.enabled = true;	
                    } 
                }
            }
            sat = false;
        }


        if (plu == true && FpR == true && Fu4R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.MpR.parent;
            Transform[] osj1 = ForJoin6.HpR.transform.GetComponentsInChildren<Transform>();
            Transform[] osj2 = ForJoin6.Hu4R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform childs1 in osj1)
            {
                if (childs1.name != ForJoin6.HpR.transform.name)
                {
                    childs1.DetachChildren();
                    childs1.parent = tetemp;
                    if (childs1.tag == "Run")
                    {  
                        childs1.renderer.enabled = true;	
                    } 
                }
            }

            foreach (Transform childs2 in osj2)
            {
                if (childs2.name != ForJoin6.Hu4R.transform.name)
                {
                    childs2.DetachChildren();
                    childs2.parent = tetemp;
                    if (childs2.tag == "Run")
                    {  
                        childs2.renderer.enabled = true;	
                    } 
                }
            }
            plu = false;
        }


        if (sun == true && Fu6R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.Mu6R.parent;
            Transform[] osj = ForJoin6.Hu6R.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs in osj)
            {
                if (childs.name != ForJoin6.Hu6R.transform.name)
                {
                    childs.DetachChildren();
                    childs.parent = tetemp;
                    if (childs.tag == "Run")
                    {  
                        childs.renderer.enabled = true;	
                    } 
                }
            }
            sun = false;
        }


        // mer and the groups after it need x alignment rather than y alignment in JoiningFlag.
        if (mer == true && FrD == true && Fr1D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.MrD.parent;
            Transform[] osj1 = ForJoin6.HrD.transform.GetComponentsInChildren<Transform>();
            Transform[] osj2 = ForJoin6.Hr1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform childs1 in osj1)
            {
                if (childs1.name != ForJoin6.HrD.transform.name)
                {
                    childs1.DetachChildren();
                    childs1.parent = tetemp;
                    if (childs1.tag == "RunD")
                    {  
                        childs1.renderer.enabled = true;	
                    } 
                }
            }

            foreach (Transform childs2 in osj2)
            {
                if (childs2.name != ForJoin6.Hr1D.transform.name)
                {
                    childs2.DetachChildren();
                    childs2.parent = tetemp;
                    if (childs2.tag == "Run")
                    {  
                        childs2.renderer.enabled = true;	
                    } 
                }
            }
            mer = false;
        }


        if (ven == true && Fe1D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.Me1D.parent;
            Transform[] osj = ForJoin6.He1D.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs in osj)
            {
                if (childs.name != ForJoin6.He1D.transform.name)
                {
                    childs.DetachChildren();
                    childs.parent = tetemp;
                    if (childs.tag == "RunR")
                    {  
                        childs.renderer.enabled = true;	
                    } 
                }
            }
            ven = false;
        }


        if (nep == true && FpD == true && Fu5D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.MpD.parent;
            Transform[] osj1 = ForJoin6.HpD.transform.GetComponentsInChildren<Transform>();
            Transform[] osj2 = ForJoin6.Hu5D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform childs1 in osj1)
            {
                if (childs1.name != ForJoin6.HpD.transform.name)
                {
                    childs1.DetachChildren();
                    childs1.parent = tetemp;
                    if (childs1.tag == "Run")
                    {  
                        childs1.renderer.enabled = true;	
                    } 
                }
            }

            foreach (Transform childs2 in osj2)
            {
                if (childs2.name != ForJoin6.Hu5D.transform.name)
                {
                    childs2.DetachChildren();
                    childs2.parent = tetemp;
                    if (childs2.tag == "RunU")
                    {  
                        childs2.renderer.enabled = true;	
                    } 
                }
            }
            nep = false;
        }


        if (jup == true && Fp1D == true && Ft2D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tetemp = ForJoin6.Mp1D.parent;

            Transform[] osj1 = ForJoin6.Hp1D.transform.GetComponentsInChildren<Transform>();
            Transform[] osj2 = ForJoin6.Ht2D.transform.GetComponentsInChildren<Transform>();

            foreach (Transform childs1 in osj1)
            {
                if (childs1.name != ForJoin6.Hp1D.transform.name)
                {
                    childs1.DetachChildren();
                    childs1.parent = tetemp;
                    if (childs1.tag == "RunL")
                    {  
                        childs1.renderer.enabled = true;	
                    } 
                }
            }
            foreach (Transform childs2 in osj2)
            {
                if (childs2.name != ForJoin6.Ht2D.transform.name)
                {
                    childs2.DetachChildren();
                    childs2.parent = tetemp;
                    if (childs2.tag == "Run")
                    {  
                        childs2.renderer.enabled = true;	
                    } 
                }
            }
            jup = false;
        }


        // All ten groups are joined, so the level is finished.
        if (mar == false && ear == false && moo == false && sat == false && plu == false && 
            sun == false && mer == false && ven == false && nep == false && jup == false)
        {
            // music is set false on the first pass, so this block cannot repeat on later Join
            // calls.
            if (music == true)
            {
                // Freezes zoom and hides and disables the back, coin, hint and badge controls, so
                // the finished screen cannot be disturbed.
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
                // Moves every piece under tetemp into mid, skipping mid itself by name, so the
                // whole picture can be repositioned together.
                Transform[] abc = tetemp.transform.GetComponentsInChildren<Transform>();
                foreach (Transform childs in abc)
                {
                    if (childs.name != mid.name)
                    {
                        childs.DetachChildren();
                        childs.parent = mid;

                    }
                }
                // Recentres the picture and the board and fixes the zoom at 12, whatever pan and
                // zoom the player had.
                mid.position = new Vector3(0, 0, mid.position.z);
                camera.orthographicSize = 12;
                plane.position = new Vector3(0, 0, plane.position.z);
                light.SetBool("on", true);




                // Update counts 180 frames from here before it opens the level-complete panel and
                // stops input.
                over = true;

                levelno = Application.loadedLevel+1;

                // Sets soldavik_demo.dowork only on the first clear, the same test that guards the coin
                // reward in Update.
                if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
                {
                  soldavik_demo.dowork = true;
                }
				// The event name uses the scene index, for example "Level 5".
				FlurryManager.logEvent("Level "+lno);
				// Looks up the current Parse user's row in UserDataTable by user name. Username is
				// read from ParseUser.CurrentUser.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				// The totals are read now, so the callback writes the values from completion time
				// even if they change before the query returns.
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// The lambda's t is the query task, which shadows the t field inside the callback.
				// FirstAsync yields the first matching row, which is then updated and saved with
				// SaveAsync.
				query.FirstAsync().ContinueWith(t => {
					
					ParseObject obj = t.Result;
					obj["total_coin_count"] = totalCoins;
					obj["total_hint_used_count"] = totalHints;
					obj.SaveAsync();
				});

            }
        }            
    }


    /// <summary>
    /// Sets each pending group's link flags. A link is ready when its ForJoin6 distance is under
    /// 0.6, the collider hit has the expected name, and that collider lines up exactly with the
    /// matching ForJoin6 M transform. Flags of groups already joined keep their last value.
    /// </summary>
    void JoiningFlag()
    {
        if (mer == true)
        {
            // Example: DrD of 0.4, a collider named "c", and equal x values give FrD true. A DrD
            // of exactly 0.6 gives false, since the test is strict.
            if ((ForJoin6.DrD < 0.6) && (ForJoin6.HrD.collider.name == "c"))
            {

                // The comparison is exact float equality with no tolerance. ObjEnded's rounding to
                // whole units is what puts positions on a shared grid.
                if ((ForJoin6.HrD.collider.transform.position.x) == (ForJoin6.MrD.position.x))
                    FrD = true;
                else
                    FrD = false;

            }
            else
                FrD = false;

            if ((ForJoin6.Dr1D < 0.6) && (ForJoin6.Hr1D.collider.name == "y"))
            {

                if ((ForJoin6.Hr1D.collider.transform.position.x) == (ForJoin6.Mr1D.position.x))
                    Fr1D = true;
                else
                    Fr1D = false;

            }
            else
                Fr1D = false;
        }

        // Same test for ven's single link, with the collider name "n".
        if (ven == true)
        {
            if ((ForJoin6.De1D < 0.6) && (ForJoin6.He1D.collider.name == "n"))
            {

                if ((ForJoin6.He1D.collider.transform.position.x) == (ForJoin6.Me1D.position.x))
                    Fe1D = true;
                else
                    Fe1D = false;

            }
            else
                Fe1D = false;
        }


        // nep has two links, and both must pass for the group to join.
        if (nep == true)
        {
            if ((ForJoin6.DpD < 0.6) && (ForJoin6.HpD.collider.name == "t3"))
            {

                if ((ForJoin6.HpD.collider.transform.position.x) == (ForJoin6.MpD.position.x))
                    FpD = true;
                else
                    FpD = false;

            }
            else
                FpD = false;

            if ((ForJoin6.Du5D < 0.6) && (ForJoin6.Hu5D.collider.name == "n2"))
            {

                if ((ForJoin6.Hu5D.collider.transform.position.x) == (ForJoin6.Mu5D.position.x))
                    Fu5D = true;
                else
                    Fu5D = false;

            }
            else
                Fu5D = false;
        }

        // jup has two links, with the collider names "i" and "e3".
        if (jup == true)
        {
            if ((ForJoin6.Dp1D < 0.6) && (ForJoin6.Hp1D.collider.name == "i"))
            {

                if ((ForJoin6.Hp1D.collider.transform.position.x) == (ForJoin6.Mp1D.position.x))
                    Fp1D = true;
                else
                    Fp1D = false;

            }
            else
                Fp1D = false;

            if ((ForJoin6.Dt2D < 0.6) && (ForJoin6.Ht2D.collider.name == "e3"))
            {

                if ((ForJoin6.Ht2D.collider.transform.position.x) == (ForJoin6.Mt2D.position.x))
                    Ft2D = true;
                else
                    Ft2D = false;

            }
            else
                Ft2D = false;
        }




        // mar through sun compare y instead of x, so these links require pieces on the same row.
        if (mar == true)
        {
            if ((ForJoin6.DaR < 0.6) && (ForJoin6.HaR.collider.name == "r"))
            {

                if ((ForJoin6.HaR.collider.transform.position.y) == (ForJoin6.MaR.position.y))
                    FaR = true;
                else
                    FaR = false;

            }
            else
                FaR = false;
        }


        // ear has two links, with the collider names "r1" and "t".
        if (ear == true)
        {
            if ((ForJoin6.Da1R < 0.6) && (ForJoin6.Ha1R.collider.name == "r1"))
            {

                if ((ForJoin6.Ha1R.collider.transform.position.y) == (ForJoin6.Ma1R.position.y))
                    Fa1R = true;
                else
                    Fa1R = false;

            }
            else
                Fa1R = false;

            if ((ForJoin6.Dr1R < 0.6) && (ForJoin6.Hr1R.collider.name == "t"))
            {

                if ((ForJoin6.Hr1R.collider.transform.position.y) == (ForJoin6.Mr1R.position.y))
                    Fr1R = true;
                else
                    Fr1R = false;

            }
            else
                Fr1R = false;
        }


        if (moo == true)
        {
            if ((ForJoin6.DoR < 0.6) && (ForJoin6.HoR.collider.name == "o1"))
            {

                if ((ForJoin6.HoR.collider.transform.position.y) == (ForJoin6.MoR.position.y))
                    FoR = true;
                else
                    FoR = false;

            }
            else
                FoR = false;
        }


        // sat has two links, with the collider names "a2" and "r2".
        if (sat == true)
        {
            if ((ForJoin6.Ds1R < 0.6) && (ForJoin6.Hs1R.collider.name == "a2"))
            {

                if ((ForJoin6.Hs1R.collider.transform.position.y) == (ForJoin6.Ms1R.position.y))
                    Fs1R = true;
                else
                    Fs1R = false;

            }
            else
                Fs1R = false;

            if ((ForJoin6.Du2R < 0.6) && (ForJoin6.Hu2R.collider.name == "r2"))
            {

                if ((ForJoin6.Hu2R.collider.transform.position.y) == (ForJoin6.Mu2R.position.y))
                    Fu2R = true;
                else
                    Fu2R = false;

            }
            else
                Fu2R = false;

        }


        // plu has two links, with the collider names "l" and "t2".
        if (plu == true)
        {
            if ((ForJoin6.DpR < 0.6) && (ForJoin6.HpR.collider.name == "l"))
            {

                if ((ForJoin6.HpR.collider.transform.position.y) == (ForJoin6.MpR.position.y))
                    FpR = true;
                else
                    FpR = false;

            }
            else
                FpR = false;

            if ((ForJoin6.Du4R < 0.6) && (ForJoin6.Hu4R.collider.name == "t2"))
            {

                if ((ForJoin6.Hu4R.collider.transform.position.y) == (ForJoin6.Mu4R.position.y))
                    Fu4R = true;
                else
                    Fu4R = false;

            }
            else
                Fu4R = false;
        }


        // sun checks for the collider name "n2", the same name nep's second link uses.
        if (sun == true)
        {
            if ((ForJoin6.Du6R < 0.6) && (ForJoin6.Hu6R.collider.name == "n2"))
            {

                if ((ForJoin6.Hu6R.collider.transform.position.y) == (ForJoin6.Mu6R.position.y))
                    Fu6R = true;
                else
                    Fu6R = false;

            }
            else
                Fu6R = false;
        }
    }
}

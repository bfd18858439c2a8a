/*
 * Runs a touch-driven puzzle level. A single finger either drags a tile, which is the parent of
 * the collider hit, or pans the board. On release the tile snaps to whole-number coordinates, or
 * steps back along its recorded path when NewRay.flag is set. Six static pending flags stand for
 * six groups of pieces. JoiningFlag derives per-piece alignment flags from the distances, hits and
 * markers held in ForJoin189, and Join runs six frames after each release and attaches every group
 * whose flags all hold. When the last group joins, Join ends the level, syncs coins and hints to
 * Parse and sets over, and Update shows LevelComplete 181 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch189 : MonoBehaviour
{
	/// <summary>
	/// Pending flags, one per group of pieces, each true until Join attaches that group. Once all
	/// are false, Update handles no more touches and Join's final block runs.
	/// </summary>
	public static bool mcd, pep, piz, dom, nes, kfc;
	/// <summary>
	/// Per-piece alignment flags, recomputed by JoiningFlag and read by Join. A group joins only
	/// when all of its own flags are true in the same Join call.
	/// </summary>
	bool FcR, Fn1R, Fe2R, Fi1R, FsD, FmD, Fn2D, FfD, Fp1D, FzD, FhD;
	
	/// <summary>
	/// i is the index of the newest entry stored in pos during a tile drag, and j is the index
	/// ObjEnded steps back from. Both are set to -1 when a tile drag begins, which means no trail
	/// has been stored yet.
	/// </summary>
	int i = -1, j;
    bool music;
	bool isdown;
	/// <summary>
	/// scanPos is where the dragged transform stood when the touch began. offset keeps the grab
	/// point under the finger, and screenPoint.z is the depth used to turn touch positions back
	/// into world points.
	/// </summary>
	Vector3 scanPos, offset, screenPoint;
    Vector3 TempPos;
    Vector3 q, Border;
    float l;
    /// <summary>
    /// The transform being dragged, kept from the Began phase of a touch through its later phases.
    /// ObjEnded also reads it directly.
    /// </summary>
    Transform t;
    /// <summary>
    /// Becomes false as soon as two or more fingers are down, and returns to true only when every
    /// finger has lifted. This keeps a pinch that ends with one finger still down from turning into
    /// a drag.
    /// </summary>
    bool mov;
    ParticleEmitter p, p1, p2, p3;
    /// <summary>
    /// level holds the LevelComplete animator that Update triggers. plane is the object named
    /// GameObject, which Join centres at the end.
    /// </summary>
    Transform level, plane;
    PinchZoom pinch;
	GameObject g;
    float dist;
    /// <summary>
    /// Trail of the distinct positions a tile passes through in one drag while NewRay.flag is
    /// false. ObjEnded walks back along it.
    /// </summary>
    Vector3[] pos=new Vector3[5000];
    /// <summary>
    /// over starts the end-of-level frame timer in Update. work gates all drag input and is cleared
    /// when LevelComplete is shown.
    /// </summary>
    public static bool over, work;
    int timer;
    Animator light;
    /// <summary>
    /// Receives every joined piece when the level is finished, and is then centred at the origin.
    /// </summary>
    public Transform mid;
    /// <summary>
    /// Set to the scene index plus one, which is the value stored as LevelCount after a first
    /// completion.
    /// </summary>
    public static int levelno;
    /// <summary>
    /// Join plays the connect sound only while count is below this value. With six groups, the
    /// sixth join brings count to 6 and plays the success sound instead.
    /// </summary>
    int w1 = 6;
    int count;
    int wait;
    bool w;
    public AudioClip connect, success;
    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;
	// Use this for initialization
	void Start()
	{
        // GameObject.Find returns null for a name missing from the scene, and the GetComponent
        // calls below would then throw.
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
        
        // Every group starts pending and every alignment flag false. music must start true for
        // Join's end-of-level block to run.
        kfc = nes = dom = piz = pep = mcd = true;
        FcR = Fn1R = Fe2R = Fi1R = FsD = FmD = Fn2D = FfD = Fp1D = FzD = FhD = false;
        music = true;
        // The scene index is kept for the analytics event logged on completion.
        lno = Application.loadedLevel;
        print(lno);
        // The four end-of-level particle emitters stay off and hidden until Join switches them on.
        p.enabled = false;
        p.GetComponent<Renderer>().enabled = false;
        p1.enabled = false;
        p1.GetComponent<Renderer>().enabled = false;
        p2.enabled = false;
        p2.GetComponent<Renderer>().enabled = false;
        p3.enabled = false;
        p3.GetComponent<Renderer>().enabled = false;
        count = 0;
        mov = true;
        // Light off, no timer running, and drag input enabled.
        light.SetBool("on",false);
        over = false;
        timer = 0;
        work = true;
	}
	/// <summary>
	/// Scene index captured in Start, used only for the analytics event name.
	/// </summary>
	int lno;
	int coin;

    void Update()
    {

        // soldavik_demo sets incr_coin when the reward is due. Coins are added only if the saved
        // LevelCount has not passed this scene, so replaying a finished level awards nothing.
        // LevelCount then becomes scene index + 1, e.g. finishing scene 4 stores 5.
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
        // After a release, w makes wait count frames. Join runs in the sixth frame, when wait
        // reaches 6, and the counter is then cleared.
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

        // timer advances one step per frame only while over is set.
        if (over)
        {
            timer++;
        }
        // Reached in the 181st frame after Join sets over. Clearing over leaves timer at 181, so
        // this block reapplies its settings on each later frame. Clearing work stops all drag
        // input.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on",true);
            onhit.isadd = true;
        }
		// This local count hides the field of the same name that Join uses for its sound
		// threshold.
		int count = Input.touchCount;

        if (count == 0)
        {
            mov = true;
        }

        if (count >= 2)
        {
            mov = false;
        }


        if (!mcd && !pep && !piz && !dom && !nes && !kfc)
        {
            return;
        }

        // Only one-finger input is handled, and only while work is set and no pinch is in
        // progress.
        if (mov && work && count==1)
        {

            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay((Vector3)touch.position);
            	RaycastHit hit;

	            // g is reset on each new touch, so a hit from an earlier touch is never reused.
	            g = null;
	            if (Physics.Raycast(ray, out hit))
                {
                    g = hit.collider.gameObject;
                    // A collider with one of these names is not dragged as a tile. Plane is
                    // handled below as the board, and the other names get no drag from this class.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        // The piece that moves is the parent of the collider that was hit. i and j
                        // are reset because a new tile drag starts with an empty trail.
                        t = g.transform.parent;
                        i = j = -1;
                        print(t.name);
                        
                        // Parents with these names are fixed interface items. Their position is
                        // written back unchanged and no drag starts.
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            // A dragged tile is held at z -2 while it moves. ObjEnded later gives
                            // it z -1.
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjBegan(t);
                        }
                    }
    
                    // Hitting Plane drags its parent without resetting i and j. ObjMove and
                    // ObjEnded clamp and snap a transform named GameObject as the board.
                    if (g.name == "Plane")
                    {

                        t = g.transform.parent;
                        ObjBegan(t);
                    }
                }
            }
            
            
            // g and t are kept from the Began phase. If that touch hit nothing, g is null
            // and these phases do nothing.
            if (g != null && touch.phase == TouchPhase.Moved)
            {
                // Moved and Stationary repeat the Began tests against the same g and t. Each frame
                // of a held touch therefore re-pins z to -2 and follows the finger.
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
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
                        t.position = new Vector3(t.position.x, t.position.y, -2);
                       	ObjMove(t);
					}
                }

                if (g.name == "Plane")
                {
                    ObjMove(t);
                }
            }
            
            // On release ObjEnded places the piece. w is set even after a tap on a fixed item, so
            // Join still runs six frames later.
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

	/// <summary>
	/// Stores the start position and the gap between the piece and the touch's world point at the
	/// piece's depth. For example, a piece at (3, 2) touched at world (3.4, 2.1) gives an offset of
	/// (-0.4, -0.1), so the piece keeps that grab point instead of jumping under the finger.
	/// TempPos starts at the start position so that an empty trail can fall back to it.
	/// </summary>
	void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }
     
    /// <summary>
    /// Turns the current touch into a world point at the depth stored by ObjBegan, then adds offset
    /// to get the target position.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 vec = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 objPosition = Camera.main.ScreenToWorldPoint(vec) + offset;
        // The board is clamped to a box around the origin that widens as the orthographicSize of
        // this object's camera falls, so the further the view is zoomed in, the further it may
        // pan. The size bands do not overlap, and outside 8 to 15 no band matches, so the board
        // does not move. For example, size 12.5 falls in the 12 to 13 band, and a target of (4.2,
        // -3.7) becomes (3, -3).
        if (t1.name == "GameObject")
        {
            // Above 14.4 and up to 15 every limit is zero, so the board is held at the origin on x
            // and y.
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
            {
                if (objPosition.x > 0)
                {
                    objPosition.x = 0f;
                }
                if (objPosition.x < -0)
                {
                    objPosition.x = -0f;
                }
                if (objPosition.y > 0)
                {
                    objPosition.y = 0f;
                }
                if (objPosition.y < -0)
                {
                    objPosition.y = -0f;
                }
                t1.position = objPosition;
            }

            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f)
            {
                if (objPosition.x > 1)
                {
                    objPosition.x = 1f;
                }
                if (objPosition.x < -1)
                {
                    objPosition.x = -1f;
                }
                if (objPosition.y > 1)
                {
                    objPosition.y = 1f;
                }
                if (objPosition.y < -1)
                {
                    objPosition.y = -1f;
                }
                t1.position = objPosition;
            }

            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
            {
                if (objPosition.x > 2)
                {
                    objPosition.x = 2f;
                }
                if (objPosition.x < -2)
                {
                    objPosition.x = -2f;
                }
                if (objPosition.y > 2)
                {
                    objPosition.y = 2f;
                }
                if (objPosition.y < -2)
                {
                    objPosition.y = -2f;
                }
                t1.position = objPosition;
            }

            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
            {
                if (objPosition.x > 3)
                {
                    objPosition.x = 3f;
                }
                if (objPosition.x < -3)
                {
                    objPosition.x = -3f;
                }
                if (objPosition.y > 3)
                {
                    objPosition.y = 3f;
                }
                if (objPosition.y < -3)
                {
                    objPosition.y = -3f;
                }
                t1.position = objPosition;
            }

            // From this band downward the y limit is larger than the x limit.
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
            {
                if (objPosition.x > 3)
                {
                    objPosition.x = 3f;
                }
                if (objPosition.x < -3)
                {
                    objPosition.x = -3f;
                }
                if (objPosition.y > 4)
                {
                    objPosition.y = 4f;
                }
                if (objPosition.y < -4)
                {
                    objPosition.y = -4f;
                }
                t1.position = objPosition;
            }

            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
            {
                if (objPosition.x > 4)
                {
                    objPosition.x = 4f;
                }
                if (objPosition.x < -4)
                {
                    objPosition.x = -4f;
                }
                if (objPosition.y > 5)
                {
                    objPosition.y = 5f;
                }
                if (objPosition.y < -5)
                {
                    objPosition.y = -5f;
                }
                t1.position = objPosition;
            }

            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
            {
                if (objPosition.x > 4)
                {
                    objPosition.x = 4f;
                }
                if (objPosition.x < -4)
                {
                    objPosition.x = -4f;
                }
                if (objPosition.y > 6)
                {
                    objPosition.y = 6f;
                }
                if (objPosition.y < -6)
                {
                    objPosition.y = -6f;
                }
                t1.position = objPosition;
            }

            // Smallest band handled, with the widest limits of x ±5 and y ±7.
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
            {
                if (objPosition.x > 5)
                {
                    objPosition.x = 5f;
                }
                if (objPosition.x < -5)
                {
                    objPosition.x = -5f;
                }
                if (objPosition.y > 7)
                {
                    objPosition.y = 7f;
                }
                if (objPosition.y < -7)
                {
                    objPosition.y = -7f;
                }
                t1.position = objPosition;
            }
                  
        }

        else
        {
            // A tile follows the finger without limits. While NewRay.flag is false, each position
            // that differs from the last stored one is appended to pos and j follows the newest
            // entry. While the flag is true nothing is recorded, so the trail ends at the last
            // position seen with the flag false.
            t1.position = objPosition;
            if (!NewRay.flag)
            {
                // The first entry goes into slot 0 even when it equals the start position.
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                else if (t1.position != TempPos)
                {
                    // pos has 5000 slots, so one drag can store that many distinct positions.
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }

                j = i;
            }

            // Alignment flags are refreshed on every drag step for tiles, but not for board drags.
            JoiningFlag();
        }
    }
     
    /// <summary>
    /// Places a released piece. The board snaps to the nearest whole x and y. A tile is placed in
    /// two passes. The first sets z to -2 and, when NewRay.flag is set, returns the tile to the
    /// newest trail entry, or to TempPos if the trail is empty; otherwise it snaps the tile. The
    /// second pass sets the final z to -1, steps further back when the flag is set, and clears
    /// NewRay.doray.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        // Mathf.Round sends halves to the even neighbour, so 2.5 becomes 2 and 3.5 becomes 4.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(x, y, t1.position.z);
        }
		
        if (t1.name != "GameObject")
        {
            if (NewRay.flag)
            {
                // j is -1 only when no trail entry was stored during this drag, and TempPos then
                // still holds the start position.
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
                t1.position = new Vector3(x, y, -2f);
            }

            // The second pass replaces the first pass's z of -2 with -1 on every tile path.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1.0f);
                    NewRay.doray = false;
                }

                else
                {
                    // If j was 0, this makes it -1 and the tile goes back to where the drag began.
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);

                    // The same flag is tested again. When it is still set, the tile steps back a
                    // second entry and ends two stored positions before the newest. For example, j
                    // = 3 places it at pos[2] and then pos[1], while j = 1 ends at scanPos.
                    if (NewRay.flag)
                    {
                        if (j == -1)
                        {
                            t1.position = new Vector3(scanPos.x, scanPos.y, -1.0f);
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
                // Both callers pass the field t as t1, so this keeps the snapped x and y from the
                // first pass and only moves z to -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }
        }
    }
    /// <summary>
    /// Refreshes the alignment flags, then attaches each pending group whose flags are all true.
    /// For each such group it counts the join, plays connect while count is below w1, and moves the
    /// descendants of that group's hit pieces under the parent of the group's marker. Descendants
    /// carrying the group's tag are made visible. Clearing the pending flag makes each group join
    /// only once. Several groups can join in one call, and parent ends as the marker parent of the
    /// last group attached, which the final block uses.
    /// </summary>
    void Join()
    {
        Transform parent=plane;
        JoiningFlag();
        JoiningFlag();

        if (mcd && FcR && Fn1R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            parent = ForJoin189.McR.parent;
			// GetComponentsInChildren also returns the hit piece itself, which the name test
			// skips. The array is taken before the loop, so reparenting inside it does not change
			// which transforms are visited.
			Transform[] child = ForJoin189.HcR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.HcR.transform.name)
                {
                    // DetachChildren frees this transform's own children. They are also in the
                    // array and are reparented when the loop reaches them, so the whole subtree
                    // ends as direct children of parent.
                    ch.DetachChildren();
                    ch.parent = parent;

                    // Only descendants tagged Run are revealed here. The pep group uses RunL and
                    // RunR, and the nes group uses RunD.
                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            // The second hit piece of the same group is moved under the same marker parent.
            child = ForJoin189.Hn1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.Hn1R.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            mcd = false;
        }

        if (pep && Fe2R && Fi1R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            parent = ForJoin189.Me2R.parent;
			Transform[] child = ForJoin189.He2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.He2R.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;
                    if (ch.tag == "RunL")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            child = ForJoin189.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.Hi1R.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "RunR")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            pep = false;
        }


        // This group needs three aligned pieces before it joins.
        if (piz && Fp1D && FzD && FhD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            parent = ForJoin189.Mp1D.parent;
			Transform[] child = ForJoin189.Hp1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.Hp1D.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;
                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            child = ForJoin189.HzD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.HzD.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }

            child = ForJoin189.HhD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform ch in child)
            {
				if (ch.name != ForJoin189.HhD.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            
            piz = false;
        }

        if (dom && FmD && Fn2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            parent = ForJoin189.MmD.parent;
			Transform[] child = ForJoin189.HmD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.HmD.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            child = ForJoin189.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.Hn2D.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            dom = false;
        }

        // nes and kfc each need a single aligned piece.
        if (nes && FsD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            parent = ForJoin189.MsD.parent;
			Transform[] child = ForJoin189.HsD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.HsD.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;
                    if (ch.tag == "RunD")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            nes = false;
        }

        if (kfc && FfD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            parent = ForJoin189.MfD.parent;
			Transform[] child = ForJoin189.HfD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ch in child)
            {
                if (ch.name != ForJoin189.HfD.transform.name)
                {
                    ch.DetachChildren();
                    ch.parent = parent;

                    if (ch.tag == "Run")
                    {
                        ch.GetComponent<Renderer>().enabled = true;
                    }
                }
            }
            kfc = false;
        }
        // Runs in the Join call that attaches the last group. Clearing music keeps it from running
        // twice, and with every group done Update handles no further touches.
        if(!mcd &&  !pep && !piz && !dom && !nes && !kfc && music){
            // Zoom is disabled, and the back, coin, bulb and rajmudra objects are hidden and stop
            // receiving hits.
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
            GetComponent<BackClick>().enabled = false;
            audio.clip = success;
            audio.Play();
            p.enabled = true;
            p.GetComponent<Renderer>().enabled = true;
            p1.enabled = true;
            p1.GetComponent<Renderer>().enabled = true;
            p2.enabled = true;
            p2.GetComponent<Renderer>().enabled = true;
            p3.enabled = true;
            p3.GetComponent<Renderer>().enabled = true;
            
            // Every transform under the last group's marker parent, including that parent itself,
            // is moved directly under mid. Only a transform with mid's own name is skipped.
            Transform[] child = parent.transform.GetComponentsInChildren<Transform>();
            foreach (Transform ch in child)
            {
                if (ch.name != mid.name)
                {
                    ch.DetachChildren();
                    ch.parent = mid;
                }
            }
            // mid and the board are centred and the camera size is set to 12, and no later touch
            // changes this view.
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12.0f;
            plane.position = new Vector3(0, 0, plane.position.z);
            
            light.SetBool("on",true);
            
            // Starts the frame timer that makes Update show LevelComplete 181 frames later.
            over = true;
            levelno = Application.loadedLevel + 1;
            // Same first-completion test as the coin award, so soldavik_demo.dowork is set only the
            // first time this level is completed.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            FlurryManager.logEvent("Level " + lno);
            // Syncs the local coin and hint totals to the signed-in user's UserDataTable row.
            // CurrentUser must be logged in. The continuation runs off the main thread, so
            // PlayerPrefs is read before it. If the query found no row or failed, Result is
            // null or throws, and nothing is saved.
            var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // Inside the continuation, t is the query task and not the dragged-transform field.
            query.FirstAsync().ContinueWith(t =>
            {
                ParseObject data = t.Result;
                data["total_coin_count"] = totalCoins;
                data["total_hint_used_count"] = totalHints;
                data.SaveAsync();
            });
        }//if different part joined
    }

    /// <summary>
    /// Recomputes the alignment flags of each group that is still pending. A flag is true only when
    /// three tests pass: ForJoin189's distance for that piece is under 0.6, the collider recorded
    /// for that piece has the expected name, and that collider's x (for piz, dom, nes and kfc) or y
    /// (for mcd and pep) equals the marker's. Groups already joined keep their last flags, which
    /// Join no longer reads.
    /// </summary>
    void JoiningFlag()
	{
        if (piz)
        {
            // The coordinate test is exact float equality. A distance of 0.59 with the right name
            // still fails if the x values differ by 0.0001.
            if (ForJoin189.Dp1D < 0.6f && ForJoin189.Hp1D.collider.name == "i2")
            {
                if (ForJoin189.Hp1D.collider.transform.position.x == ForJoin189.Mp1D.position.x)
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


            // Same three tests for the second piece of this group.
            if (ForJoin189.DzD < 0.6f && ForJoin189.HzD.collider.name == "z1")
            {
                if (ForJoin189.HzD.collider.transform.position.x == ForJoin189.MzD.position.x)
                {
                    FzD = true;
                }
                else
                {
                    FzD = false;
                }
            }

            else
            {
                FzD = false;
            }


            // Third piece; piz needs all three flags.
            if (ForJoin189.DhD < 0.6f && ForJoin189.HhD.collider.name == "u")
            {
                if (ForJoin189.HhD.collider.transform.position.x == ForJoin189.MhD.position.x)
                {
                    FhD = true;
                }

                else
                {
                    FhD = false;
                }
            }

            else
            {
                FhD = false;
            }
        }

        // Two pieces, tested on x like piz.
        if (dom)
        {
            if (ForJoin189.DmD < 0.6f && ForJoin189.HmD.collider.name == "i")
            {
                if (ForJoin189.HmD.collider.transform.position.x == ForJoin189.MmD.position.x)
                {
                    FmD = true;
                }
                else
                {
                    FmD = false;
                }
            }

            else
            {
                FmD = false;
            }


            if (ForJoin189.Dn2D < 0.6f && ForJoin189.Hn2D.collider.name == "o2")
            {
                if (ForJoin189.Hn2D.collider.transform.position.x == ForJoin189.Mn2D.position.x)
                {
                    Fn2D = true;
                }
                else
                {
                    Fn2D = false;
                }
            }

            else
            {
                Fn2D = false;
            }
        }

        // A single piece, tested on x.
        if (nes)
        {
            if (ForJoin189.DsD < 0.6f && ForJoin189.HsD.collider.name == "t")
            {
                if (ForJoin189.HsD.collider.transform.position.x == ForJoin189.MsD.position.x)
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

        if (kfc)
        {
            // Expects a collider named c1, the same name that pep's second piece expects.
            if (ForJoin189.DfD < 0.6f && ForJoin189.HfD.collider.name == "c1")
            {
                if (ForJoin189.HfD.collider.transform.position.x == ForJoin189.MfD.position.x)
                {
                    FfD = true;
                }
                else
                {
                    FfD = false;
                }
            }

            else
            {
                FfD = false;
            }
        }



        // mcd and pep compare y coordinates instead of x.
        if (mcd)
        {
            if (ForJoin189.DcR < 0.6f && ForJoin189.HcR.collider.name == "d2")
            {
                if (ForJoin189.HcR.collider.transform.position.y == ForJoin189.McR.position.y)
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
            if (ForJoin189.Dn1R < 0.6f && ForJoin189.Hn1R.collider.name == "a")
            {
                if (ForJoin189.Hn1R.collider.transform.position.y == ForJoin189.Mn1R.position.y)
                {
                    Fn1R = true;
                }
                else
                {
                    Fn1R = false;
                }
            }

            else
            {
                Fn1R = false;
            }
        }

        if (pep)
        {
            // First piece of pep, tested on y.
            if (ForJoin189.De2R < 0.6f && ForJoin189.He2R.collider.name == "p")
            {
                if (ForJoin189.He2R.collider.transform.position.y == ForJoin189.Me2R.position.y)
                {
                    Fe2R = true;
                }
                else
                {
                    Fe2R = false;
                }
            }

            else
            {
                Fe2R = false;
            }


            // Second piece of pep. Join also needs Fe2R before this group joins.
            if (ForJoin189.Di1R < 0.6f && ForJoin189.Hi1R.collider.name == "c1")
            {
                if (ForJoin189.Hi1R.collider.transform.position.y == ForJoin189.Mi1R.position.y)
                {
                    Fi1R = true;
                }
                else
                {
                    Fi1R = false;
                }
            }

            else
            {
                Fi1R = false;
            }
        }
	}


}

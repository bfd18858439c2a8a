/*
 * Runs one level of a touch puzzle in which a single finger drags pieces or pans the board, and
 * pieces that line up are merged into groups. Update sends each touch phase to ObjBegan, ObjMove
 * and ObjEnded. Six frames after a release it calls Join. Join refreshes the match flags through
 * JoiningFlag, which reads distances and transforms held in ForJoin89, then reparents matched
 * pieces and clears that group's static flag. When all six groups are cleared, a completion
 * sequence runs once, and Update then counts 180 frames before it shows the level-complete panel
 * and stops input.
 */
using UnityEngine;

using Parse;
public class MyTouch89 : MonoBehaviour
{
    /// <summary>
    /// Group flags: each stays true until Join merges its group. When all six are false the level
    /// is solved, and Update then ignores every touch.
    /// </summary>
    public static bool gra,aml,cuc,gua,ora,lem;
	/// <summary>
	/// Link flags, recomputed by JoiningFlag. A group joins only when all of its flags are true:
	/// one flag for aml and lem, two for each other group.
	/// </summary>
	private bool FrR,FpR,FmR,Fc1D,Fr1D,FeD,FaD,Fu1D,FmD,Fa2D;
	/// <summary>
	/// j is the index in pos that ObjEnded snaps back to. It is -1 when nothing has been recorded
	/// since the current touch began.
	/// </summary>
	int j;
    /// <summary>
    /// music stays true until the completion block in Join runs, so that block runs at most once.
    /// </summary>
    bool music;
    bool isdown = false;
    /// <summary>
    /// scanPos is the position the touch began at, screenPoint holds the object's screen depth,
    /// offset is the gap between the object and the finger, and TempPos is the last recorded
    /// position.
    /// </summary>
    Vector3 scanPos, offset, screenPoint,TempPos;
    float l;
    Transform t;
    public static int levelno;
    /// <summary>
    /// mov turns false as soon as two fingers touch and turns true again only when every finger is
    /// lifted, so a pinch never turns into a drag.
    /// </summary>
    bool mov;
    /// <summary>
    /// Drag history written by ObjMove. i is the newest entry.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    ParticleEmitter p,p1,p2,p3;
    Vector3 q;
    Transform level,plane;
    
    /// <summary>
    /// i is the newest filled slot of pos (-1 when empty). The connect sound plays only while count
    /// &lt; w1, so with w1 = 6 only the first five joins play it.
    /// </summary>
    int i=-1, w1 = 6;
    PinchZoom pinch;
    GameObject g;
    float dist;
    public static bool over;
    public static bool work;
    /// <summary>
    /// timer counts frames since completion, count counts joins made, and wait counts frames since
    /// the last release.
    /// </summary>
    int timer, count,wait;
	/// <summary>
	/// w is set on each release and starts the countdown to Join.
	/// </summary>
	bool w;
    Animator light;
    public Transform mid;
    Vector3 Border;
    public AudioClip connect, success;
    GameObject back,hcoin,bulb,rajmudra;
    int coin;
	/// <summary>
	/// Caches scene objects by name, so every named object must exist or the GetComponent calls
	/// throw. It also resets the static flags, because statics keep their values across scene
	/// loads.
	/// </summary>
	void Start()
    {
        back=GameObject.Find("previous");
        hcoin=GameObject.Find("hcoin");
        bulb=GameObject.Find("bulb");
        rajmudra=GameObject.Find("hrajmudra");
        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
        gra = aml = cuc = gua = ora = lem = true;
        FrR = FpR = FmR = Fc1D = Fr1D = FeD = FaD = Fu1D = FmD = Fa2D = false;
        music = true;
       
        // lno is the scene index used in the analytics event name in Join.
        lno= Application.loadedLevel;
        print(lno);
        // Each emitter is hidden by disabling both the emitter and its renderer until the
        // completion sequence turns both back on.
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
        over = false; timer = 0;
        work = true;
    }

    	int lno;
    void Update()
    {
       


        // Pays the reward only for a level not beaten before. Example: at scene 3 with LevelCount
        // 3, coins go up by 5 and LevelCount becomes 4. On a replay, 4 > 3, so nothing is paid.
        // The trigger flag is cleared either way.
        if (soldavik_demo.incr_coin==true) {
            levelno =Application.loadedLevel+1;
            coin=PlayerPrefs.GetInt("coins");
            if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
                coin=coin+5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins",coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin=false;
        }

		// w is raised at release. wait then grows once per frame and passes 5 on the sixth frame,
		// when Join runs once and the countdown resets.
		if (w) {
			wait ++ ;
		}
		if (wait > 5) {
			Join();
			wait = 0;
			w = false;
		}
        // over is set by Join's completion block and makes timer count frames.
        if(over)
        {
            timer++;
        }
        // After more than 180 frames (about three seconds at 60 fps) the level-complete animation
        // starts and work turns false, which stops touch handling below.
        if(timer>180)
        {
            over = false ;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }
        int c = Input.touchCount;
        // All fingers lifted: dragging is allowed again after a pinch.
        if (c == 0)
        {
            mov = true;
        }

        if (c >= 2)
        {
            mov = false;
        }
        // With every group joined, touches are not handled at all.
        if (gra == false && aml == false && cuc == false && gua == false && ora == false && lem == false)
        { }
        else
        { 
        // Only a single finger, outside a pinch, while work is true, drags or pans.
        if (mov && work && c == 1)
        {

                    Touch finger1 = Input.GetTouch(0);
                    if (finger1.phase == TouchPhase.Began)
                    {
                        Ray ra = Camera.main.ScreenPointToRay(finger1.position);
                        RaycastHit ho;
                        // g is cleared on every new touch, so a raycast that hits nothing leaves g
                        // null and the later phases skip this touch.
                        g = null;
                        if (Physics.Raycast(ra, out ho))
                        {
                            g = ho.collider.gameObject;
                            // The names excluded here are left out of dragging. Plane is handled
                            // separately below as a board pan.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                            {
                                t = g.transform.parent;
                                // A new drag starts with an empty history.
                                i = j = -1;
                                print(t.name);
                                // These parents are UI elements. Reassigning their position leaves
                                // them where they are, so they are never dragged.
                                if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" ||t.name=="loading")
                                {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                }
                                else
                                {
                                    // A held piece is lifted to z = -2. ObjEnded puts it back to
                                    // -1 on release.
                                    t.position = new Vector3(t.position.x, t.position.y, -2);
                                    ObjBegan(t);
                                }
                            }
                            // A touch on Plane pans its parent, which ObjMove treats as the board
                            // named GameObject.
                            if (g.name == "Plane")
                            {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }

                    }
                    if (g != null && finger1.phase == TouchPhase.Moved)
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
                    // A resting finger still calls ObjMove, so the match flags keep refreshing. No
                    // new history entry is added because the position is unchanged.
                    if (g != null && finger1.phase == TouchPhase.Stationary)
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
                    // On release the piece snaps back or to the grid, depending on NewRay.flag.
                    if (g != null && finger1.phase == TouchPhase.Ended)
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
                       // Any ended touch that hit an object, UI included, starts the six-frame
                       // countdown to Join.
                       w = true;
                    }
                }
            }
	}
    /// <summary>
    /// Stores the object's start point and its offset from the finger. Example: a piece at (3,2)
    /// touched at world point (3.4,1.7) gets offset (-0.4,0.3). Moving the finger to (5.4,1.7) then
    /// places the piece at (5,2), with no jump.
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

        // The touch is projected at the depth saved in ObjBegan, so the world point lies in the
        // object's plane.
        Vector3 screenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 c = Camera.main.ScreenToWorldPoint(screenSpace) + offset;
        // Panning the board is clamped more tightly as the view zooms out. camera here is the
        // Camera on this object.
        if (t1.name == "GameObject")
        {
            // Bands by orthographic size: above 14.4 up to 15 locks the board at 0, and each
            // smaller size band allows a wider range. Example: size 12.5 falls in the 12–13 band,
            // so a target of (4.2,-1) becomes (3,-1). A size below 8 or above 15 matches no band,
            // and the board does not move.
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
            {
                if (c.x > 0)
                    c.x = 0;
                if (c.x < -0)
                    c.x = -0;
                if (c.y > 0)
                    c.y = 0;
                if (c.y < -0)
                    c.y = -0;
                t1.position = c;
            }
            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
            {
                if (c.x > 1)
                    c.x = 1;
                if (c.x < -1)
                    c.x = -1;
                if (c.y > 1)
                    c.y = 1;
                if (c.y < -1)
                    c.y = -1;
                t1.position = c;
            }
            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
            {
                if (c.x > 2)
                    c.x = 2;
                if (c.x < -2)
                    c.x = -2;
                if (c.y > 2)
                    c.y = 2;
                if (c.y < -2)
                    c.y = -2;
                t1.position = c;
            }
            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
            {
                if (c.x > 3)
                    c.x = 3;
                if (c.x < -3)
                    c.x = -3;
                if (c.y > 3)
                    c.y = 3;
                if (c.y < -3)
                    c.y = -3;
                t1.position = c;
            }
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
            {
                if (c.x > 3)
                    c.x = 3;
                if (c.x < -3)
                    c.x = -3;
                if (c.y > 4)
                    c.y = 4;
                if (c.y < -4)
                    c.y = -4;
                t1.position = c;
            }
            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
            {
                if (c.x > 4)
                    c.x = 4;
                if (c.x < -4)
                    c.x = -4;
                if (c.y > 5)
                    c.y = 5;
                if (c.y < -5)
                    c.y = -5;
                t1.position = c;
            }
            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
            {
                if (c.x > 4)
                    c.x = 4;
                if (c.x < -4)
                    c.x = -4;
                if (c.y > 6)
                    c.y = 6;
                if (c.y < -6)
                    c.y = -6;
                t1.position = c;
            }
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
            {
                if (c.x > 5)
                    c.x = 5;
                if (c.x < -5)
                    c.x = -5;
                if (c.y > 7)
                    c.y = 7;
                if (c.y < -7)
                    c.y = -7;
                t1.position = c;
            }

        }
        else
        {
            // Pieces follow the finger without limits.
            t1.position = c;
            // History is recorded only while NewRay.flag is false, and a new entry is added only
            // when the position has changed. Unchanged frames add no entries.
            if (NewRay.flag == false)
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
                // j follows the newest entry, so ObjEnded starts its step-back from the latest
                // position.
                j = i;
            }

            // The match flags are refreshed on every move, so Join sees the piece's latest
            // placement.
            JoiningFlag();
        }
    }
    /// <summary>
    /// Snaps a released object. The board and free pieces are rounded to whole units, while pieces
    /// moved with NewRay.flag set are sent back through the history.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        // The board keeps its z and only its x and y are rounded.
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(x, y, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
            // This first pass sets x and y at z = -2. The second pass below always replaces the
            // position, with z = -1.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                {
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
                }
            }
            else
            {
                t1.position = new Vector3(x, y, -2);
            }

            // With the flag set, an empty history sends the piece to its starting point. Otherwise
            // j steps back one entry.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);

                    // A second step back follows if the flag is still set. Example: five entries
                    // with j = 4 end at rounded pos[2]. With j = 0 the first step reaches -1, and
                    // the piece returns to scanPos.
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
                // When the flag is clear, the rounded x and y from above are kept and the piece
                // drops to z = -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }

        }
    }
    
    /// <summary>
    /// Merges every group whose link flags are all true, then checks for completion. The flags are
    /// refreshed first so the check uses the snapped positions set by ObjEnded.
    /// </summary>
    void Join()
    {
         Transform child = plane;
        JoiningFlag();
        JoiningFlag();

                // Each group block has the same pattern: count the join, play the sound, reparent
                // the descendants of the H pieces under the M piece's parent, show tagged
                // renderers, and clear the group flag so it joins only once.
                if (gra == true && FrR == true && FpR == true)
                {
                count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
                    // child ends up as the target parent of the last group joined in this call.
                    // The completion block relies on it.
                    child = ForJoin89.MrR.parent;
                    // GetComponentsInChildren includes the root itself, so the name test skips it.
                    // DetachChildren flattens the tree, and because the array was taken first,
                    // every descendant is still moved directly under child.
                    Transform[] childs = ForJoin89.HrR.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.HrR.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            // Only parts tagged Run are made visible on joining.
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                    childs = ForJoin89.HpR.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.HpR.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }
                    gra = false;
                }

                if (aml == true && FmR == true)
                {
                    count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
                    child = ForJoin89.MmR.parent;

                    Transform[] childs = ForJoin89.HmR.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.HmR.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                   
                    aml = false;
                }

                if (cuc == true && Fc1D == true && FmD == true)
                {
                count++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
                    child = ForJoin89.Mc1D.parent;
                    Transform[] childs = ForJoin89.Hc1D.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.Hc1D.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                    childs = ForJoin89.HmD.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.HmD.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                   
                    cuc = false;
                }

                if (gua == true && Fu1D == true && Fa2D == true)
                {
                count++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
                    child = ForJoin89.Mu1D.parent;
                    Transform[] childs = ForJoin89.Hu1D.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.Hu1D.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            // In this group the first piece's parts use the tag RunL instead of
                            // Run.
                            if (gc.tag == "RunL")
                            {
                                gc.renderer.enabled = true;
                            }

                        }

                    }

                    childs = ForJoin89.Ha2D.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.Ha2D.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                   
                    gua = false;
                }

                if (ora == true && Fr1D == true && FaD == true)
                {
                count++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
                    child = ForJoin89.Mr1D.parent;
                    Transform[] childs = ForJoin89.Hr1D.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.Hr1D.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            // In this group the first piece's parts use the tag RunU.
                            if (gc.tag == "RunU")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                    childs = ForJoin89.HaD.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.HaD.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }

                        }
                    }

                    ora = false;
                }

                if (lem == true && FeD == true)
                {
                count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
                    child = ForJoin89.MeD.parent;

                    Transform[] childs = ForJoin89.HeD.transform.GetComponentsInChildren<Transform>();
                    foreach (Transform gc in childs)
                    {
                        if (gc.name != ForJoin89.HeD.transform.name)
                        {
                            gc.DetachChildren();
                            gc.parent = child;
                            if (gc.tag == "Run")
                            {
                                gc.renderer.enabled = true;
                            }
                        }
                    }
                    lem = false;
                }

                // Completion runs once, the first time all six groups are cleared. music then
                // blocks any repeat.
                if (gra == false && aml == false && cuc == false && gua == false && ora == false && lem == false && music == true)
                {
                // Pinch zoom, the back and hint controls and BackClick are disabled so the
                // finished board cannot be changed.
                pinch= GetComponent<PinchZoom>();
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
                        
                        // Everything under the last joined group's parent, except an object named
                        // like mid, is gathered under mid so the whole picture moves as one.
                        Transform[] childs = child.transform.GetComponentsInChildren<Transform>();
                        foreach (Transform gc in childs)
                        {
                            if (gc.name != mid.name)
                            {
                                gc.DetachChildren();
                                gc.parent = mid;
                            }
                        }
                    // The board is recentred and the view reset to size 12, which falls in the
                    // 12–13 pan band.
                    mid.position = new Vector3(0, 0, mid.position.z);
                    camera.orthographicSize = 12;
                    plane.position = new Vector3(0, 0,plane.position.z);
                    light.SetBool("on", true);
                    // over starts the 180-frame timer in Update that leads to the level-complete
                    // panel.
                    over = true;
                   
                    levelno = Application.loadedLevel + 1;
                    
				// Signals soldavik_demo only when this level has not been beaten before; this matches
				// the reward test in Update.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
                {
                    soldavik_demo.dowork=true;
                }
                    // Logs an analytics event named after the scene index stored in Start.
                    FlurryManager.logEvent("Level "+lno);
                Parse.ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                // Coin and hint totals are read here, before the query, so the continuation below
                // uses only these captured numbers.
                int totalCoins = PlayerPrefs.GetInt("coins");
                int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
                // Inside this lambda, t is the query task, not the dragged transform field. The
                // first row matching the current user's name gets the two totals and is saved
                // without waiting.
                query.FirstAsync().ContinueWith(t =>
                {
                    ParseObject UserData = t.Result;
                    UserData["total_coin_count"] = totalCoins;
                    UserData["total_hint_used_count"] = totalHints;
                    UserData.SaveAsync();
                });
            }
    
                }


    /// <summary>
    /// Sets each link flag of every group still open. A flag is true only when the ForJoin89
    /// distance is below 0.6, the H collider has the expected name, and the H collider's position
    /// matches the M transform exactly on one axis.
    /// </summary>
    void JoiningFlag()
    {
       
       

               

                if (cuc == true)
                {
                    // The comparison uses exact float equality, which the whole-number positions
                    // from ObjEnded can meet. Example: Dc1D 0.3, a collider named u2, and x 2
                    // against 2 give true, while x 2 against 2.0001 gives false.
                    if (ForJoin89.Dc1D<0.6&& ForJoin89.Hc1D.collider.name == "u2" && ForJoin89.Hc1D.collider.transform.position.x == ForJoin89.Mc1D.position.x)
                    {
                        Fc1D = true;
                    }
                    else
                    {
                        Fc1D = false;
                    }

                    if (ForJoin89.DmD<0.6 &&ForJoin89.HmD.collider.name == "b" && ForJoin89.HmD.collider.transform.position.x == ForJoin89.MmD.position.x)
                    {
                        FmD = true;
                    }
                    else
                    {
                        FmD = false;
                    }
                }

                // The gua links compare x, like the cuc links.
                if (gua == true)
                {
                    if (ForJoin89.Du1D<0.6 &&ForJoin89.Hu1D.collider.name == "a2" && ForJoin89.Hu1D.collider.transform.position.x == ForJoin89.Mu1D.position.x)
                    {
                        Fu1D = true;
                    }
                    else
                    {
                        Fu1D = false;
                    }

                    if (ForJoin89.Da2D<0.6 &&ForJoin89.Ha2D.collider.name == "u3" && ForJoin89.Ha2D.collider.transform.position.x == ForJoin89.Ma2D.position.x)
                    {
                        Fa2D = true;
                    }
                    else
                    {
                        Fa2D = false;
                    }
                }
                // For ora, each of the two links needs its own collider name.
                if (ora == true)
                {
                    if (ForJoin89.Dr1D<0.6 &&ForJoin89.Hr1D.collider.name == "a" && ForJoin89.Hr1D.collider.transform.position.x == ForJoin89.Mr1D.position.x)
                    {
                        Fr1D = true;
                    }
                    else
                    {
                        Fr1D = false;
                    }
                    if (ForJoin89.DaD<0.6 &&ForJoin89.HaD.collider.name == "n" && ForJoin89.HaD.collider.transform.position.x == ForJoin89.MaD.position.x)
                    {
                        FaD = true;
                    }
                    else
                    {
                        FaD = false;
                    }
                }
                // lem has a single link, so FeD alone lets Join merge it.
                if (lem == true)
                {
                    if (ForJoin89.DeD<0.6 &&ForJoin89.HeD.collider.name == "m1" && ForJoin89.HeD.collider.transform.position.x == ForJoin89.MeD.position.x)
                    {
                        FeD = true;
                    }
                    else
                    {
                        FeD = false;
                    }
                }

                // The R links (gra and aml) compare y instead of x.
                if (gra == true)
                {
                    if (ForJoin89.DrR<0.6 &&ForJoin89.HrR.collider.name == "a" && ForJoin89.HrR.collider.transform.position.y == ForJoin89.MrR.position.y)
                    {
                        FrR = true;
                    }
                    else
                    {
                        FrR = false;
                    }
                    if (ForJoin89.DpR<0.6 &&ForJoin89.HpR.collider.name == "e" && ForJoin89.HpR.collider.transform.position.y == ForJoin89.MpR.position.y)
                    {
                        FpR = true;
                    }
                    else
                    {
                        FpR = false;
                    }
                }

                // aml has one link, so FmR alone lets Join merge it.
                if (aml == true)
                {
                    if (ForJoin89.DmR<0.6 &&ForJoin89.HmR.collider.name == "l1" && ForJoin89.HmR.collider.transform.position.y == ForJoin89.MmR.position.y)
                    {
                        FmR = true;
                    }
                    else
                    {
                        FmR = false;
                    }
                }
        

       
    }
}

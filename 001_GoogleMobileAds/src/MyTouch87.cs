/*
 * Drives one puzzle level: a single finger drags pieces or pans the board, dropped pieces snap to
 * whole-number positions, and a few frames after each drop Join checks which piece pairs line up
 * and merges them. Update reads the touch each frame and passes the touched piece's parent to
 * ObjBegan, ObjMove and ObjEnded. ObjMove and Join both call JoiningFlag to refresh the match
 * flags from ForJoin87's static values. Six static group flags start true and are cleared as each
 * group joins. When all are clear, Join shows the completion effects and sets over, and Update
 * later raises the level-complete animator and stops input. ObjBegan must run first in each drag,
 * since it sets the offset, depth and start position the other two use.
 */
using UnityEngine;
using Parse;
using System.Linq;
using Facebook;

public class MyTouch87 : MonoBehaviour 
{
	/// <summary>
	/// Each of these six stays true while its group of pieces is still unjoined; Join clears each
	/// one once, and touch input is handled only while at least one is still true.
	/// </summary>
	public static bool pap;
	public static bool egg;
	public static bool but;
	public static bool man;
	public static bool crt;
	public static bool cab;

	/// <summary>
	/// Match flags written by JoiningFlag; a group joins when all of its flags are true, e.g. pap
	/// needs both Fp1R and FyR, while man needs only Fa5R.
	/// </summary>
	bool Fp1R = false;
    bool FyR = false;
    bool Ft1R = false;
    bool Fa5R = false;
    bool FaD = false;
    bool FbD = false;
    bool Fr3D = false;
    bool Fa5D = false;
    bool FgD = false;
	/// <summary>
	/// Index into pos of the newest entry ObjEnded may step back to; ObjMove copies i into it only
	/// while NewRay.flag is false.
	/// </summary>
	int j = 0;
	/// <summary>
	/// Guards the completion block in Join so it runs only once per level.
	/// </summary>
	bool music;
	bool isdown;
	
	/// <summary>
	/// Index of the last entry written to pos during the current drag; -1 means nothing has been
	/// recorded yet, and each Began phase resets it.
	/// </summary>
	int i = -1;
	/// <summary>
	/// scanPos is the piece's position when the drag began, screenPoint holds its screen depth,
	/// offset keeps the gap between piece and finger, and TempPos is the last recorded position.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
    float l;
    Transform t;
    /// <summary>
    /// Cleared once two or more fingers touch, so after a pinch nothing is dragged until every
    /// finger has lifted.
    /// </summary>
    bool mov = true;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
	PinchZoom pinch;
    GameObject g;

    float dist;

    /// <summary>
    /// The connect clip plays only while the join count is below this; with six groups the sixth
    /// join stays silent and the success clip plays instead.
    /// </summary>
    int w1=6;
    /// <summary>
    /// Set when the level is finished; Update then counts frames in timer before showing the
    /// completion animator.
    /// </summary>
    public static bool over;

    /// <summary>
    /// work gates touch input; Start enables it and Update clears it when the completion panel
    /// shows.
    /// </summary>
    public static bool work; int timer;

    Animator light;
    public Transform mid;
    public static int levelno;
    /// <summary>
    /// Number of groups joined so far in this level.
    /// </summary>
    int count = 0;
    /// <summary>
    /// wait counts frames after a touch ends while w is set; Join runs once wait passes 5.
    /// </summary>
    int wait = 0;
    bool w = false;

    public AudioClip connect;
    public AudioClip success;

    /// <summary>
    /// Position history of the current drag, used by ObjEnded to step back while NewRay.flag is
    /// set.
    /// </summary>
    Vector3[] pos = new Vector3[5000];

	GameObject back,hcoin,bulb,rajmudra;

    int lno;
    int coin;

	/// <summary>
	/// Finds scene objects by name, so each named object must exist in the level; then resets every
	/// group and match flag and hides the end particles and light.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

        level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane = GameObject.Find("GameObject").GetComponent<Transform>();
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		pap=egg=but=man=crt=cab = true;
		Fp1R = FyR = Ft1R = Fa5R = FaD = FbD = Fr3D = Fa5D = FgD = false;
		music = true;

        lno = Application.loadedLevel;
        print(lno);

        p.enabled = false; p.renderer.enabled = false;
        p1.enabled = false; p1.renderer.enabled = false;
        p2.enabled = false; p2.renderer.enabled = false;
        p3.enabled = false; p3.renderer.enabled = false;
        count=0;
        mov = true;
        light.SetBool("on", false);
        over = false;
        timer = 0;

        // Touch input starts enabled.
        work = true;
	}

    void Update()
    {

        // Grants 5 coins the first time this level is cleared. With level 3 loaded and LevelCount
        // 3, coins rise by 5 and LevelCount becomes 4; on a replay 4 <= 3 fails and nothing is
        // added. The flag is cleared either way.
        if(soldavik_demo.incr_coin)
        {
            levelno = Application.loadedLevel+1;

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
        // After a touch ends, wait grows by one each frame; when it reaches 6, Join runs and both
        // the counter and w reset.
        if(w)
        {
            wait++;
        }

        if(wait>5)
        {
            Join();
            wait = 0;
            w = false;
        }
        // After completion, Update waits until timer passes 180 frames, then stops input and shows
        // the level-complete animator; timer is not reset, so this block repeats on each later
        // frame.
        if(over)
        {
            timer++;
        }
        if(timer>180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on",true);
            onhit.isadd = true;
        }
        // This local touch count hides the join counter field of the same name inside Update.
        int count = Input.touchCount;
        if(count==0)
        {
            mov = true;
        }
        if(count>=2)
        {
            mov = false;
        }
        // Input is handled only while a group is still unjoined, no pinch is active, input is
        // enabled and exactly one finger is down.
        if(pap||but||man||crt||cab||egg)
        {
        if (mov==true && work == true && count == 1)
        {
            Touch t1 = Input.GetTouch(0);
            if (t1.phase == TouchPhase.Began)
            {
                Ray ray = Camera.main.ScreenPointToRay(t1.position);
                RaycastHit hit;
                
                g = null;
                if (Physics.Raycast(ray, out hit))
                {
                    g = hit.collider.gameObject;
                    // Hits on the board plane or on the named control objects are not treated as
                    // pieces; the piece dragged is the hit collider's parent.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        t = g.transform.parent;
                        // Starting a new drag clears the position history.
                        i = j = -1;
                        print(t.name);
                        // Touches on these parent groups are not dragged; their position is
                        // written back unchanged.
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            // Dragged pieces are brought to z = -2 while held.
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjBegan(t);
                        }
                    }
                    // A touch on the plane pans its parent, which ObjMove clamps by zoom level.
                    if(g.name == "Plane")
                    {
                        t =  g.transform.parent;
                        ObjBegan(t);
                    }
                }
            }
            // Move and Stationary reuse g and t from Began. If a touch started on nothing, g is
            // null and they do nothing.
            if (g != null && t1.phase == TouchPhase.Moved)
            {
                
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading")
                    {
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    }
                    else
                    {
                        t.position = new Vector3(t.position.x, t.position.y, -2);
                        ObjMove(t);
                    }
                }
                 if(g.name == "Plane")
                 {
                     ObjMove(t);
                 }
            }
            //if stationary
            if (g != null && t1.phase == TouchPhase.Stationary)
            {
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading")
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
            //if ended touch
            if (g != null && t1.phase == TouchPhase.Ended)
            {
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading")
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
                // Starts the frame count that leads to Join.
                w = true;
            }
        }
        }
    }
   /// <summary>
   /// Keeps the piece from jumping to the finger: offset is the piece's position minus the finger's
   /// world point at the piece's screen depth. Example: piece at (2, 1) and finger at (2.5, 1.2)
   /// give an x, y offset of (-0.5, -0.2).
   /// </summary>
   void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
        if (t1.name != "GameObject")
        {
        }

    }

    //drag and repositions the object according to touch point
    void ObjMove(Transform t1)
    {
        // Projects the finger at the depth stored by ObjBegan and adds the saved offset.
        Vector3 cursorPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

        // The board is clamped to a range that widens as the camera zooms in (smaller
        // orthographicSize). Example: size 10.5 and a target of (6, -2) gives (4, -2). Sizes above
        // 15 or below 8 match no range, so the board does not move.
        if (t1.name == "GameObject")
        {
				                // camera is this object's own camera; at the widest view the board
				                // is held at the origin.
				                if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
				                {
					                    if (newPosition.x > 0) { newPosition.x = 0; }
					                    if (newPosition.x < -0) { newPosition.x = -0; }
															
					                    if (newPosition.y > 0) { newPosition.y = 0; }
					                    if (newPosition.y < -0) { newPosition.y = -0; }
					                    
					                    t1.position = newPosition;
					                }
            // A size of exactly 14.4 falls here, since the block above needs a size above 14.4.
            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
            {
                if (newPosition.x > 1) { newPosition.x = 1; }
                if (newPosition.x < -1) { newPosition.x = -1; }

                if (newPosition.y > 1) { newPosition.y = 1; }
                if (newPosition.y < -1) { newPosition.y = -1; }

                t1.position = newPosition;
            }
            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
            {
                if (newPosition.x > 2) { newPosition.x = 2; }
                if (newPosition.x < -2) { newPosition.x = -2; }

                if (newPosition.y > 2) { newPosition.y = 2; }
                if (newPosition.y < -2) { newPosition.y = -2; }

                t1.position = newPosition;
            }
            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
            {
                if (newPosition.x > 3) { newPosition.x = 3; }
                if (newPosition.x < -3) { newPosition.x = -3; }

                if (newPosition.y > 3) { newPosition.y = 3; }
                if (newPosition.y < -3) { newPosition.y = -3; }

                t1.position = newPosition;
            }
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
            {
                if (newPosition.x > 3) { newPosition.x = 3; }
                if (newPosition.x < -3) { newPosition.x = -3; }

                if (newPosition.y > 4) { newPosition.y = 4; }
                if (newPosition.y < -4) { newPosition.y = -4; }

                t1.position = newPosition;
            }
            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
            {
                if (newPosition.x > 4) { newPosition.x = 4; }
                if (newPosition.x < -4) { newPosition.x = -4; }

                if (newPosition.y > 5) { newPosition.y = 5; }
                if (newPosition.y < -5) { newPosition.y = -5; }

                t1.position = newPosition;
            }
            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
            {
                if (newPosition.x > 4) { newPosition.x = 4; }
                if (newPosition.x < -4) { newPosition.x = -4; }

                if (newPosition.y > 6) { newPosition.y = 6; }
                if (newPosition.y < -6) { newPosition.y = -6; }

                t1.position = newPosition;
            }
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
            {
                if (newPosition.x > 5) { newPosition.x = 5; }
                if (newPosition.x < -5) { newPosition.x = -5; }

                if (newPosition.y > 7) { newPosition.y = 7; }
                if (newPosition.y < -7) { newPosition.y = -7; }

                t1.position = newPosition;
            }
        }

        else
        {

            // A piece follows the finger freely; its path is recorded only while NewRay.flag is
            // false.
            t1.position = newPosition;
            if (!NewRay.flag)
            {
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;

                }
                else
                {
                    // Only changed positions are recorded, so a finger held still does not fill
                    // pos.
                    if (t1.position != TempPos)
                    {
                        i++;
                        TempPos = t1.position;
                        pos[i] = TempPos;

                    }
                }
                // j marks the newest position recorded while NewRay.flag was false.
                j = i;
            }
            // Refreshes the match flags after every move of a piece.
            JoiningFlag();
        }

    }

    //when u remove the finger off the screen it sets the position according to the nearest place it is near to 
    void ObjEnded(Transform t1)
    {
        // Rounding snaps drops to whole units, e.g. (2.6, -1.4) becomes (3, -1); JoiningFlag
        // compares coordinates exactly, so snapped pieces can match.
        float x = (Mathf.Round(t1.position.x));
        float y = (Mathf.Round(t1.position.y));
        if (t1.name == "GameObject")
        {
            // The board keeps its z and only snaps x and y.
            t1.position = new Vector3(x, y, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
            // With NewRay.flag set, the piece goes back to the last recorded position, or to
            // TempPos if none was recorded; otherwise it snaps where it was dropped, still at z =
            // -2.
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

            // This second pass drops the piece to z = -1. With NewRay.flag set and a history, it
            // steps back up to two more entries: j = 3 ends at pos[1], and j = 1 ends at scanPos.
            // Each path clears NewRay.doray.
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    // j-- can reach -1 when j started at 0; the piece then goes back to the drag start.
                    // The second block checks j == -1 again before it steps back a second time.
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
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
                // t is the same transform that Update passes in as t1, so this only changes z to
                // -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }
    
	/// <summary>
	/// For each open group whose match flags are all true, counts the join, plays the connect clip
	/// and moves every descendant of the group's H transform under the parent of its M transform,
	/// so they move together afterwards. It then clears the group's flag so the group joins only
	/// once.
	/// </summary>
	void Join()
	{
        Transform all = plane; 

        JoiningFlag();
		JoiningFlag ();

        if (pap == true && Fp1R == true && FyR == true)
        {
            
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
			all = ForJoin87.Mp1R.parent;
			// GetComponentsInChildren also returns the root itself, which the name check skips.
			// Each child is detached and then reparented on its own, so the hierarchy under all
			// ends up flat; children tagged Run become visible.
			Transform[] alll = ForJoin87.Hp1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in alll)
            {
				if (c.name != ForJoin87.Hp1R.transform.name) {
						c.DetachChildren ();
						c.parent = all;
						if (c.tag == "Run") {
                            c.renderer.enabled = true;
	
						}
				}
            }
			alll = ForJoin87.HyR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in alll)
			{
				if (c.name != ForJoin87.HyR.transform.name) {
					c.DetachChildren ();
					c.parent = all;
					if (c.tag == "Run") {
                        c.renderer.enabled = true;

					}
				}
			}
            pap = false;
        }

        if (man == true && Fa5R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
			all = ForJoin87.Ma5R.parent;
			Transform[] all1 = ForJoin87.Ha5R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all1)
			{
				if (c.name != ForJoin87.Ha5R.transform.name) {
					c.DetachChildren ();
					c.parent = all;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;

                    }
				}
			}
           man = false;
        }

        if (but == true && Ft1R == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
			all = ForJoin87.Mt1R.parent;
			Transform[] all2 = ForJoin87.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all2)
			{
				if (c.name != ForJoin87.Ht1R.transform.name) {
					c.DetachChildren ();
					c.parent = all;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;

                    }
				}
			}
            but = false;
        }



        if (crt == true && FaD == true && Fr3D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
			all = ForJoin87.MaD.parent;
			Transform[] all3 = ForJoin87.HaD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all3)
			{
				if (c.name != ForJoin87.HaD.transform.name) {
					c.DetachChildren ();
					c.parent = all;
                    if (c.tag == "Run")
                    {
                        c.renderer.enabled = true;
					}
				}
			}
			all3 = ForJoin87.Hr3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all3)
			{
				if (c.name != ForJoin87.Hr3D.transform.name) {
					c.DetachChildren ();
					c.parent = all;
                    // This second set shows children tagged RunU rather than Run.
                    if (c.tag == "RunU")
                    {
                       c.renderer.enabled = true;
                    }
				}
			}
			crt = false;
        }

        if (cab == true && FbD == true && Fa5D == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
			all = ForJoin87.MbD.parent;
			Transform[] all4 = ForJoin87.HbD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all4)
			{
				if (c.name != ForJoin87.HbD.transform.name) {
					c.DetachChildren ();
					c.parent = all;
					if (c.tag == "Run") {
						c.renderer.enabled = true;
					}
				}
			}
			all4 = ForJoin87.Ha5D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all4)
			{
				if (c.name != ForJoin87.Ha5D.transform.name) {
					c.DetachChildren ();
					c.parent = all;
					if (c.tag == "Run") {
						c.renderer.enabled = true;
					}
				}
			}
			cab = false;
        }
        if (egg == true && FgD == true)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
			all = ForJoin87.MgD.parent;
			Transform[] all5 = ForJoin87.HgD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in all5)
			{
				if (c.name != ForJoin87.HgD.transform.name) {
					c.DetachChildren ();
					c.parent = all;
					if(c.tag == "Run"){
						c.renderer.enabled = true;
					}
				}
			}
			egg = false;
        }

        // Completion runs once: music is cleared here, and all six group flags must already be
        // false.
        if (pap == false && but == false && man == false && crt == false && cab == false && egg == false && music == true)
        {
        

            // Turns off pinch zoom, BackClick and the back, coin, bulb and hrajmudra objects, then
            // plays the success clip and starts the end particles.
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

            p.enabled = true; p.renderer.enabled = true;
            p1.enabled = true; p1.renderer.enabled = true;
            p2.enabled = true; p2.renderer.enabled = true;
            p3.enabled = true; p3.renderer.enabled = true;
            // all is the parent set by the latest join in this call, or plane if none joined;
            // every transform under it except mid is moved under mid, which is then centred.
            Transform[] all6 = all.transform.GetComponentsInChildren<Transform>();
            foreach (Transform c in all6)
            {
				if (c.name != mid.name) {
					c.DetachChildren ();
					c.parent = mid;
				}
            }
			mid.position = new Vector3 (0, 0, mid.position.z);
            // Resets the view to zoom 12 with the board at the origin.
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Starts the 180-frame countdown in Update.
            over = true;
            levelno = Application.loadedLevel+1;

            // soldavik_demo.dowork is set only on a first clear, which matches the coin check in
            // Update.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }
            // Logs an analytics event named after the level's build index.
            FlurryManager.logEvent("Level " + lno);

            // Reads the coin and hint totals before the query starts, then writes these copies to
            // the UserDataTable row whose user_name matches the logged-in user.
            ParseQuery<ParseObject> updatereq = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            updatereq.FirstAsync().ContinueWith(t =>
            {
                ParseObject objId = t.Result;

                objId["total_coin_count"] = totalCoins;
                objId["total_hint_used_count"] = totalHints;

                objId.SaveAsync();
            });
        }
    }

	/// <summary>
	/// Refreshes the flags of each group still open. A flag is true only when ForJoin87's distance
	/// value for the pair is under 0.6, the H transform's collider has the expected name, and its x
	/// (D flags) or y (R flags) exactly equals the M transform's. Example: DaD 0.4, collider r2 and
	/// both x at 3 set FaD; DaD 0.7 clears it. Flags of joined groups keep their last value.
	/// </summary>
	void JoiningFlag()
	{
		if (crt == true)
		{
			if ((ForJoin87.DaD < 0.6) && (ForJoin87.HaD.collider.name == "r2"))
			{
				if (ForJoin87.HaD.collider.transform.position.x == ForJoin87.MaD.position.x)
					FaD = true;
				else
					FaD = false;
			}
			else
				FaD = false;

			if ((ForJoin87.Dr3D < 0.6) && (ForJoin87.Hr3D.collider.name == "o2"))
			{
				if (ForJoin87.Hr3D.collider.transform.position.x == ForJoin87.Mr3D.position.x)
					Fr3D = true;
				else
					Fr3D = false;
			}
			else
				Fr3D = false;
		}
		// cab joins only when both FbD and Fa5D hold at the same time.
		if(cab==true)
	{
		if ((ForJoin87.DbD < 0.6) && (ForJoin87.HbD.collider.name == "b1"))
        {
            if (ForJoin87.HbD.collider.transform.position.x == ForJoin87.MbD.position.x)
                FbD = true;
            else
                FbD = false;
           
        }
        else
            FbD = false;
		if ((ForJoin87.Da5D < 0.6) && (ForJoin87.Ha5D.collider.name == "g2"))
        {
            if (ForJoin87.Ha5D.collider.transform.position.x == ForJoin87.Ma5D.position.x)
                Fa5D = true;
            else
                Fa5D = false;
           
        }
        else
            Fa5D = false;
	}
		 if(egg==true)
		{
		if ((ForJoin87.DgD < 0.6) && (ForJoin87.HgD.collider.name == "g1"))
        {
            if (ForJoin87.HgD.collider.transform.position.x == ForJoin87.MgD.position.x)
                FgD = true;
            else
                FgD = false;
            
        }
        else
            FgD = false;
	}
		// These flags and the ones below compare y rather than x.
		if(pap==true)
		{
		if ((ForJoin87.Dp1R < 0.6) && (ForJoin87.Hp1R.collider.name == "a2"))
        {
            if (ForJoin87.Hp1R.collider.transform.position.y == ForJoin87.Mp1R.position.y)
                Fp1R = true;
            else
                Fp1R = false;
            
        }
        else
            Fp1R = false;
		if ((ForJoin87.DyR < 0.6) && (ForJoin87.HyR.collider.name == "a3"))
        {
            if (ForJoin87.HyR.collider.transform.position.y == ForJoin87.MyR.position.y)
                FyR = true;
            else
                FyR = false;
           
        }
        else
            FyR = false;
	}
		 if(but==true)
		{
		if ((ForJoin87.Dt1R < 0.6) && (ForJoin87.Ht1R.collider.name == "t2"))
        {
            if (ForJoin87.Ht1R.collider.transform.position.y == ForJoin87.Mt1R.position.y)
                Ft1R = true;
            else
                Ft1R = false;
           
        }
        else
            Ft1R = false;
	}
		 // man has a single flag, so Join merges it as soon as Fa5R is true.
		 if(man==true)
		{
		if ((ForJoin87.Da5R < 0.6) && (ForJoin87.Ha5R.collider.name == "n"))
        {
            if (ForJoin87.Ha5R.collider.transform.position.y == ForJoin87.Ma5R.position.y)
                Fa5R = true;
            else
                Fa5R = false;
          
        }
        else
            Fa5R = false;
        }
    }

}

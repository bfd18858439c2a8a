/*
 * Runs a one-finger drag puzzle. A touch raycasts to pick either a piece (the hit collider's
 * parent) or the board, drags it in the camera plane, and on release snaps it to whole units.
 * While NewRay.flag is false, drag positions are recorded in pos; if the flag is true at release,
 * the piece steps back along that path. Six frames after each release, Join reads the distances
 * and colliders published by ForJoin16 and connects any of five pending groups. When all five are
 * joined, it ends the level, logs to Flurry and saves coin and hint totals to Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch16 : MonoBehaviour
{
    /// <summary>
    /// Pending-group flags: true while a group is still unjoined. Join clears each one when its
    /// group connects, and JoiningFlag only re-evaluates groups whose flag is still true. They are
    /// static, so Start must reset them on every load.
    /// </summary>
    public static bool bou, tof, dai, fiv, gal;

    /// <summary>
    /// Per-link readiness flags written by JoiningFlag. A group joins only when every link flag it
    /// needs is true in the same Join call.
    /// </summary>
    private bool FuR = false, FnR = false, FlR = false, Fv1D = false, FaD = false, FfD = false, FyD = false, Fi2D = false, Ft1D = false, Fl1D = false;

    /// <summary>
    /// Recorded drag path of the current piece, filled as pos[0..i]. j is the index ObjEnded
    /// rewinds from. Both are -1 when nothing has been recorded; the Began phase resets them for
    /// each new touch.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
    private int i = -1, j;

    /// <summary>
    /// scanPos is where the piece sat at touch start, and offset keeps the grab point under the
    /// finger. screenPoint.z is the depth used to turn finger positions into world points. TempPos
    /// is the last recorded position.
    /// </summary>
    private Vector3 scanPos, offset, screenPoint, TempPos;
    private float l;
    private Transform t;

    private Vector3 q, Border;
    private bool music;
    private bool isdown = false;
    private bool mov;
    private ParticleEmitter p, p1, p2, p3;
    private Transform level, plane;
    private PinchZoom pinch;
    private GameObject g;
    private float dist;
    /// <summary>
    /// over starts the end-of-level frame timer; work gates all touch handling and is cleared when
    /// the level-complete panel is shown.
    /// </summary>
    public static bool over;
    public static bool work;
    private int timer;
    private Animator light;
    public Transform mid;

    public static int levelno;

    /// <summary>
    /// Number of groups joined so far. The connect sound plays only while count &lt; w1, so with
    /// five groups the fifth join (count 5) is silent and the success sound plays instead.
    /// </summary>
    private int count = 0;
    private int w1 = 5;

    public AudioClip connect, success;

    /// <summary>
    /// w is raised on touch release, and wait then counts frames until Join runs.
    /// </summary>
    private int wait;
    private bool w;

    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;
	private int lno;

    private int coin;
    


    /// <summary>
    /// Looks up scene objects by name. GameObject.Find returns null for a missing name, so a
    /// renamed object makes the following GetComponent call throw here.
    /// </summary>
    void Start()
    {
        back     = GameObject.Find("previous");
        hcoin    = GameObject.Find("hcoin");
        bulb     = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");

        level  = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane  = GameObject.Find("GameObject").GetComponent<Transform>();
        p      = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1     = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2     = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3     = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
        light  = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

        // The static flags keep their values across scene loads, so they are reset here before any
        // touch is handled.
        gal = fiv = dai = tof = bou = true;
        FuR = FnR = FlR = Fv1D = FaD = FfD = FyD = Fi2D = Ft1D = Fl1D = false;
        music = true;
        // lno is kept for the Flurry event name sent on completion.
        lno = Application.loadedLevel;
        print(lno);
        
        //particles
        p.enabled = false;
        // The four end-of-level particle emitters stay hidden and inactive until Join finishes the
        // level.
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

    void Update()
    {
        // Bonus path raised by soldavik_demo. Coins are only added and LevelCount only advanced when
        // this level is the furthest one reached, so replaying an old level gives nothing.
        if (soldavik_demo.incr_coin){
			
			// levelno is the next scene index. For example, finishing loaded level 3 with
			// LevelCount 3 passes the test, adds 5 coins and stores LevelCount 4.
			levelno = Application.loadedLevel + 1 ;
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
				
			// Cleared so the bonus is granted once for each time the flag is raised.
			soldavik_demo.incr_coin = false;
		}

        // Six frames after a release (wait goes 1..6, and 6 > 5), Join runs once and the counter
        // resets.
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

        // timer counts frames only while over is set.
        if (over)
        {
            timer++;
        }

        // After 181 frames the level-complete animation starts and input stops. timer is not
        // reset, so this block repeats every later frame, re-setting the animator bool and
        // onhit.isadd.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on",true);
            onhit.isadd = true;

        }

        int touchCount = Input.touchCount;
        // mov goes back to true only when every finger is lifted. A pinch that ends with one
        // finger still down therefore does not turn into a drag.
        if (touchCount == 0)
        {
            mov = true;
        }

        if (touchCount >= 2)
        {
            mov = false;
        }

        // Once all five groups are joined, touches are ignored.
        if (!bou && !tof && !dai && !fiv && !gal)
        {

        }
        else if (mov && work)
        {
            if (touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        // Raycast from the finger. g keeps the hit object for the later phases of
                        // this touch, and resetting it to null makes Moved, Stationary and Ended
                        // ignore a touch that hit nothing.
                        Ray r = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit h;
                        g = null;
                        if (Physics.Raycast(r, out h))
                        {
							
                            g = h.collider.gameObject;
							// The board plane, the L/B/U/R objects and the levels/next/replay/play
							// objects are excluded here. For any other hit, the piece moved is the
							// collider's parent.
							if (g.name != "Plane" 
							    && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
							    && g.name != "levels"  
							    && g.name != "next"
							    && g.name != "replay" 
							    && g.name != "play")
                            {
                                t = g.transform.parent;
                                i = j = -1;
								print(t.name);
								
                                // UI parents in this list are given their own position, which
                                // leaves them where they are.
                                if (t.name == "Pause" || t.name == "LevelComplete" 
								    || t.name == "Camera" || t.name == "Question" 
								    || t.name == "Coins" || t.name == "Hint"
								    || t.name == "ref" || t.name == "loading")
                                {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                }
                                else
                                {
                                    // Pieces are lifted to z = -2 while dragged, and ObjBegan
                                    // captures the grab offset.
                                    t.position = new Vector3(t.position.x, t.position.y, -2);
                                    ObjBegan(t);
                                }
                            }

                            if (g.name == "Plane")
                            {
                                // A hit on Plane drags its parent. If that parent is named
                                // GameObject, ObjMove pans it within zoom-dependent limits instead
                                // of recording a path.
                                t = g.transform.parent;
                                ObjBegan(t);
								
                            }
                        }

                        break;

                    case TouchPhase.Moved:
                        if (g == null) break;
                        // Moved repeats the Began selection rules, so the same object chosen at
                        // Began keeps moving.
                        if (g.name != "Plane"
						    && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
						    && g.name != "levels"  
						    && g.name != "next"
						    && g.name != "replay" 
						    && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" 
							    || t.name == "Camera" || t.name == "Question" 
							    || t.name == "Coins" || t.name == "Hint"
							    || t.name == "ref" || t.name == "loading")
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
                        break;

                    case TouchPhase.Stationary:
                        if (g == null) break;
                        // Stationary also calls ObjMove. The position is unchanged, so no new path
                        // entry is recorded, but the link flags are still refreshed.
                        if (g.name != "Plane"
						    && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
						    && g.name != "levels"  
						    && g.name != "next"
						    && g.name != "replay" 
						    && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" 
							    || t.name == "Camera" || t.name == "Question" 
							    || t.name == "Coins" || t.name == "Hint"
							    || t.name == "ref" || t.name == "loading")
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
                        break;

                    // Ended snaps or rewinds the piece, then raises w so Join runs six frames
                    // later.
                    case TouchPhase.Ended:
                        if (g == null) break;
                        if (g.name != "Plane"
						    && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
						    && g.name != "levels"  
						    && g.name != "next"
						    && g.name != "replay" 
						    && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" 
							    || t.name == "Camera" || t.name == "Question" 
							    || t.name == "Coins" || t.name == "Hint"
							    || t.name == "ref" || t.name == "loading")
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

                        break;
                }



            }
        }
    }

    /// <summary>
    /// The offset is the piece position minus the finger's world point at the piece's screen depth.
    /// For example, a piece at (3,2) with the finger mapping to (2.5,1.5) gives offset (0.5,0.5),
    /// so the piece does not jump under the finger.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
    }

    /// <summary>
    /// The target is the finger's world point plus the grab offset. For pieces the move is
    /// unconditional. For the board, both axes are clamped by a limit chosen from this object's
    /// camera orthographicSize.
    /// </summary>
    void ObjMove(Transform t1)
    {

        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 t = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        if(t1.name == "GameObject"){
            // Bands from 8 to 15 each set their own limit. Above 14.4 the limit is 0, so the board
            // stays centred. At sizes below 8 or above 15 no band matches and the board does not
            // move. For example, size 12.5 clamps to ±3, so a target of (4.2,-1) becomes (3,-1).
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
            {
                if (t.x > 0)
                    t.x = 0;

                if (t.x < -0)
                    t.x = -0;

                if (t.y > 0)
                    t.y = 0;

                if (t.y < -0)
                    t.y = -0;

                t1.position = t;
            }
            if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
            {
                if (t.x > 1)
                    t.x = 1;

                if (t.x < -1)
                    t.x = -1;

                if (t.y > 1)
                    t.y = 1;

                if (t.y < -1)
                    t.y = -1;

                t1.position = t;
            }
            if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
            {
                if (t.x > 2)
                    t.x = 2;

                if (t.x < -2)
                    t.x = -2;

                if (t.y > 2)
                    t.y = 2;

                if (t.y < -2)
                    t.y = -2;

                t1.position = t;
            }
            if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
            {
                if (t.x > 3)
                    t.x = 3;

                if (t.x < -3)
                    t.x = -3;

                if (t.y > 3)
                    t.y = 3;

                if (t.y < -3)
                    t.y = -3;


                t1.position = t;
            }
            if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
            {
                if (t.x > 3)
                    t.x = 3;

                if (t.x < -3)
                    t.x = -3;

                if (t.y > 4)
                    t.y = 4;

                if (t.y < -4)
                    t.y = -4;

                t1.position = t;
            }
            if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
            {
                if (t.x > 4)
                    t.x = 4;

                if (t.x < -4)
                    t.x = -4;

                if (t.y > 5)
                    t.y = 5;

                if (t.y < -5)
                    t.y = -5;

                t1.position = t;
            }
            if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
            {
                if (t.x > 4)
                    t.x = 4;

                if (t.x < -4)
                    t.x = -4;

                if (t.y > 6)
                    t.y = 6;

                if (t.y < -6)
                    t.y = -6;

                t1.position = t;
            }
            if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
            {
                if (t.x > 5)
                    t.x = 5;

                if (t.x < -5)
                    t.x = -5;

                if (t.y > 7)
                    t.y = 7;

                if (t.y < -7)
                    t.y = -7;

                t1.position = t;
            }
        }


        else
        {
            t1.position = t;

            {

                // Path recording happens only while NewRay.flag is false. The first move always
                // writes pos[0], and later moves append only when the position has actually
                // changed. j follows i so a rewind starts from the newest entry.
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
                    j = i;

                }
                // Link flags are refreshed on every move, so ForJoin16's current values are
                // reflected before release.
                JoiningFlag();
            }

        }

    }

    void ObjEnded(Transform t1)
    {
        // Mathf.Round returns the even integer for .5 values, so 2.5 snaps to 2 and 3.5 to 4.
        float x = Mathf.Round(t1.position.x);
        float y = Mathf.Round(t1.position.y);
        
        if (t1.name == "GameObject")
        {
            // The board only snaps to whole units and keeps its depth.
            t1.position = new Vector3(x, y, t1.position.z);
        }

			
        if(t1.name != "GameObject"){
            
            // When NewRay.flag is set at release, the piece is rewound along the recorded path.
            // With no recorded path (j == -1), it goes back to TempPos, where the drag began.
            if(NewRay.flag ==  true)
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

            // The rewind steps back two entries from j. For example, j = 5 ends at rounded pos[3].
            // With j equal to 1 or 0, index -1 is reached and the piece returns to scanPos. Every
            // branch ends at z = -1, dropping the drag lift.
            if (NewRay.flag ==  true)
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
                    if (NewRay.flag ==  true)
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
                // Without the flag, the piece keeps its snapped x, takes y from the field t, which
                // Update passes as t1, and settles at z = -1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
        }
    }


    /// <summary>
    /// Each pending group whose link flags are all true gets its connect sound and is merged. The
    /// merge takes every descendant of the group's H transforms, detaches it and reparents it under
    /// the parent of the matching M transform. trans ends as the target parent of the last group
    /// joined in this call.
    /// </summary>
    void Join()
    {
        Transform trans = plane;
        //set the flag
        JoiningFlag();
        // Link flags are refreshed right before testing, so Join uses ForJoin16's values as of
        // this frame.
        JoiningFlag();

        //Join 1A,1B,1C
        Transform[] arr;
        if (bou && FuR && FnR && FlR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            trans = ForJoin16.MuR.parent;

            // GetComponentsInChildren includes the root itself, so the name check skips the root,
            // and any descendant sharing its name is skipped too. DetachChildren first makes every
            // descendant a direct child of trans, flattening the hierarchy.
            arr = ForJoin16.HuR.transform.GetComponentsInChildren<Transform>(); 
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.HuR.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    // Children tagged Run become visible once joined. In the 3F group, descendants
                    // of HaD use the RunU tag instead.
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            } 

            arr = ForJoin16.HnR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.HnR.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            arr = ForJoin16.HlR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.HlR.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            bou = false;
        }

        //Join 2T
        if (tof && FfD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            trans = ForJoin16.MfD.parent;

            arr = ForJoin16.HfD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.HfD.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            tof = false;
        }

        //Join 3F
        if (dai && FaD && FyD && Fi2D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            trans = ForJoin16.MaD.parent;

            arr = ForJoin16.HaD.transform.GetComponentsInChildren<Transform>(); 
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.HaD.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "RunU") obj.renderer.enabled = true;
                }
            } 

            arr = ForJoin16.HyD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.HyD.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            arr = ForJoin16.Hi2D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.Hi2D.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            dai = false;
        }

        //Join 4V
        if (fiv && Fv1D && Ft1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            trans = ForJoin16.Mv1D.parent;

            arr = ForJoin16.Hv1D.transform.GetComponentsInChildren<Transform>(); 
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.Hv1D.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            } 

            arr = ForJoin16.Ht1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.Ht1D.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            fiv = false;
        }

        //Join 5A
        if (gal && Fl1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }

            trans = ForJoin16.Ml1D.parent;

            arr = ForJoin16.Hl1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != ForJoin16.Hl1D.transform.name)
                {
                    obj.DetachChildren();
                    obj.parent = trans;
                    if(obj.tag == "Run") obj.renderer.enabled = true;
                }
            }

            gal = false;
        }

        // Runs once, on the call that clears the last group. music serves as the one-shot guard.
        if (bou == false && tof == false && dai == false && fiv == false && gal == false && music)
        {

            // Ends play: pinch zoom, the back button, the coin and hint objects, and BackClick are
            // turned off, and the success sound and all four emitters start.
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
           

            // Every descendant of the last joined group's parent, except objects named like mid,
            // is moved under mid. mid is then centred, the zoom is reset to 12 and the board is
            // recentred.
            arr = trans.transform.GetComponentsInChildren<Transform>();
            foreach (Transform obj in arr)
            {
                if (obj.name != mid.name)
                {
                    obj.DetachChildren();
                    obj.parent = mid;
                }
            }

            mid.position = new Vector3(0, 0, mid.position.z);

            camera.orthographicSize = 12;
            plane.position = new Vector3 (0, 0, plane.position.z);
            light.SetBool("on", true);
            // over starts Update's frame timer, which later shows the level-complete panel.
            over = true;

            levelno =  Application.loadedLevel + 1 ;
			// Uses the same test as the coin bonus in Update, so soldavik_demo.dowork is raised
			// only when this is the furthest level reached.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ){			
				
			 	soldavik_demo.dowork = true;
			}
			
			FlurryManager.logEvent("Level "+lno);
			
			
			// Looks up the current user's UserDataTable row by user name to store their totals.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// This continuation runs when the query finishes, which may not be on Unity's main
			// thread. It only writes the Parse object; PlayerPrefs is read before it.
			query.FirstAsync().ContinueWith(t => {
				
				// t here is the query task, not the Transform field. If the query faulted, reading
				// Result throws inside this continuation and nothing is saved.
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins; 
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
				
			});
			
			
			
        }
    }

    /// <summary>
    /// Recomputes link flags only for groups still pending, so joined groups keep their last
    /// values. A link holds when ForJoin16's distance is below 0.6, the hit collider has the
    /// expected name, and positions match. The D links compare x and the R links compare y, using
    /// exact float equality, so a fractional offset fails.
    /// </summary>
    void JoiningFlag()
    {
        //For Join - 2T
        if (tof)
        {
            if (ForJoin16.DfD < 0.6 && ForJoin16.HfD.collider.name == "f2"
                && ForJoin16.HfD.collider.transform.position.x == ForJoin16.MfD.position.x)
            {
                FfD = true;
            }
            else
            {
                FfD = false;
            }
        }
        //For Join - 3F
        if (dai)
        {
            if (ForJoin16.DaD < 0.6 && ForJoin16.HaD.collider.name == "i"
                && ForJoin16.HaD.collider.transform.position.x == ForJoin16.MaD.position.x)
            {
                FaD = true;
            }
            else
            {
                FaD = false;
            }
            if (ForJoin16.DyD < 0.6 && ForJoin16.HyD.collider.name == "m"
                && ForJoin16.HyD.collider.transform.position.x == ForJoin16.MyD.position.x)
            {
                FyD = true;
            }
            else
            {
                FyD = false;
            }
            if (ForJoin16.Di2D < 0.6 && ForJoin16.Hi2D.collider.name == "l2"
                && ForJoin16.Hi2D.collider.transform.position.x == ForJoin16.Mi2D.position.x)
            {
                Fi2D = true;
            }
            else
            {
                Fi2D = false;
            }
        }
        //For Join - 4V
        if (fiv)
        {
            if (ForJoin16.Dv1D < 0.6 && ForJoin16.Hv1D.collider.name == "e3"
                && ForJoin16.Hv1D.collider.transform.position.x == ForJoin16.Mv1D.position.x)
            {
                Fv1D = true;
            }
            else
            {
                Fv1D = false;
            }
            if (ForJoin16.Dt1D < 0.6 && ForJoin16.Ht1D.collider.name == "a2"
                && ForJoin16.Ht1D.collider.transform.position.x == ForJoin16.Mt1D.position.x)
            {
                Ft1D = true;
            }
            else
            {
                Ft1D = false;
            }
        }
        //For Join - 5A
        if (gal)
        {
            if (ForJoin16.Dl1D < 0.6 && ForJoin16.Hl1D.collider.name == "a3"
                && ForJoin16.Hl1D.collider.transform.position.x == ForJoin16.Ml1D.position.x)
            {
                Fl1D = true;
            }
            else
            {
                Fl1D = false;
            }
        }
        //For Join - 1A,1B,1C
        if (bou)
        {
            if (ForJoin16.DuR < 0.6 && ForJoin16.HuR.collider.name == "r"
                && ForJoin16.HuR.collider.transform.position.y == ForJoin16.MuR.position.y)
            {
                FuR = true;
            }
            else
            {
                FuR = false;
            }
            if (ForJoin16.DnR < 0.6 && ForJoin16.HnR.collider.name == "v"
                && ForJoin16.HnR.collider.transform.position.y == ForJoin16.MnR.position.y)
            {
                FnR = true;
            }
            else
            {
                FnR = false;
            }
            if (ForJoin16.DlR < 0.6 && ForJoin16.HlR.collider.name == "l1"
                && ForJoin16.HlR.collider.transform.position.y == ForJoin16.MlR.position.y)
            {
                FlR = true;
            }
            else
            {
                FlR = false;
            }
        }
    }
}

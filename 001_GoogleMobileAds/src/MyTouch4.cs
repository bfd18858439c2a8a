/*
 * Runs one puzzle level's touch handling. A single finger drags either a piece or the board, and
 * the board's travel is clamped by the camera zoom. On release, ObjEnded snaps the dragged object
 * to whole-number coordinates or walks it back along the path ObjMove recorded, and Join runs a
 * few frames later. Join reads ForJoin4 values through JoiningFlag, merges each pair of pieces
 * whose conditions hold, and once all six groups are merged it plays the finish effects and stores
 * the coin and hint totals. After that, Update counts 180 frames and then shows the level-complete
 * screen.
 */
using UnityEngine;
using Parse;
using System.Linq; 

public class  MyTouch4: MonoBehaviour {
	
	
    /// <summary>
    /// Each of these six static flags is true while its group of pieces is still unjoined; Join
    /// clears one when its group merges, and the level is finished when all six are false. Static
    /// fields keep their values across scene loads, so Start sets them again.
    /// </summary>
    public static  bool cap;
    public static  bool sco;
    public static  bool can;
    public static  bool vir;
    public static  bool pis;
    public static  bool ari;
    /// <summary>
    /// Condition flags rewritten by JoiningFlag from ForJoin4 and read by Join; the ones ending in
    /// R compare y coordinates, the ones ending in D compare x.
    /// </summary>
    bool FpR;
    bool Fi1R;
    bool Fc2R;
    bool Fr2R;
    bool Fa1R;
    bool Fc4R;
    bool FrD;
    bool Fp1D;
    bool Fc3D;
    bool Fr3D;
    /// <summary>
    /// i is the index of the last point written to pos during the current drag, and j is the point
    /// ObjEnded starts from; both are -1 until a point is recorded. A join plays the connect sound
    /// only while count is below w1 (6).
    /// </summary>
    int i = -1, j, w1 = 6;
    bool music;
    bool isdown;
    Vector3 scanPos, offset, screenPoint;
    Vector3  TempPos,q,Border;
    float l;
    Transform t;
    /// <summary>
    /// Path of the dragged piece, filled from index 0 by ObjMove while NewRay.flag is false; its
    /// 5000 entries bound the distinct positions one drag can record.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    /// <summary>
    /// False from the moment two or more fingers are down until every finger is lifted, so a pinch
    /// never turns into a drag when one finger leaves first.
    /// </summary>
    bool mov;
    ParticleEmitter p,p1,p2,p3;
    Transform level;
    Transform plane;
    PinchZoom pinch;
    GameObject g;
    float dist;
    /// <summary>
    /// over starts the frame count toward the level-complete screen; work gates all touch handling
    /// and is cleared when that screen appears.
    /// </summary>
    public static bool over;
    public  static  bool work;
    /// <summary>
    /// Number of Update calls since over was set, so the delay depends on the frame rate.
    /// </summary>
    int timer;
	Animator light;
    /// <summary>
    /// Parent that every joined piece is moved under once the level is finished.
    /// </summary>
    public Transform mid;
    /*---------------------------score*/
        public static int levelno;
    /*-----------------------------*/
    void Start () {


        // GameObject.Find matches exact names and returns null when nothing matches, so a renamed
        // scene object makes the lookups below fail here in Start.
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
        // All six groups start unjoined and all condition flags start false, whatever a previous
        // level left in the statics.
        ari=pis=vir=can=sco=cap = true;
        FpR = Fi1R = Fc2R = Fr2R = Fa1R = Fc4R =  FrD = Fp1D = Fc3D = Fr3D =  false;
        music = true;
        lno = Application.loadedLevel;
        print(lno);
        // The four end-of-level particle emitters stay off and hidden until Join finishes the
        // level.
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

    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;
    /*-------------------11March-------------------------*/
    int lno;
    int coin;
    /*-------------------end-----------------------------*/
    int count;
    int wait;
    bool w;
    public AudioClip connect;
    public AudioClip success;
    void Update()
    {
        
        //--------------------Score--------------------------------------
        if(soldavik_demo.incr_coin)
        {
            // Coins are awarded only the first time a level is finished: with loadedLevel 3 and
            // LevelCount 3, coins rise by 5 and LevelCount becomes 4, and replaying level 3 then
            // finds 4 <= 3 false and adds nothing.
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
        //-------------------End-------------------------------------------
        if (w)
        {
            // w is set on the frame a touch ends, so wait reaches 6 and Join runs on the sixth
            // Update after the release.
            wait++;
        }
        if(wait>5)
        {
            Join();
            wait = 0;
            w = false;
        }
        if (over)
        {
            timer++;
        }

        // timer passes 180 on the 181st frame after over was set; clearing work then stops all
        // further dragging.
        if (timer > 180)
        {
            over = false;
            work = false;
            level.GetComponent<Animator>().SetBool("on", true);
            onhit.isadd = true;
        }

        // With exactly one finger down, mov keeps its previous value, so only lifting every finger
        // re-enables dragging after a pinch.
        int touchcount = Input.touchCount;
        if (touchcount == 0)
        {
            mov = true;
        }
        if (touchcount >= 2)
        {
            mov = false;
        }
		// Once all six groups are joined, touches are ignored entirely.
		if(!cap&&!sco&&!can&&!vir&&!pis&&!ari)
		{
		
		}
		else
        if (mov == true&&work==true && touchcount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // g is reset on every new touch and keeps the hit object for the later phases of
                // that touch.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit rh;

                g = null;
                if (Physics.Raycast(ray, out rh))
                {
                    g = rh.collider.gameObject;
                    // Objects with these names are never dragged as pieces; a hit on Plane is
                    // handled below as a drag of the board.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        t = g.transform.parent;
                        i = -1;
                        j = -1;
                        print(t.name);
                        // Children of these parents leave the parent where it was, so touching
                        // such an object starts no drag.
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint" || t.name=="ref" ||t.name=="loading")
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        else
                        {
                            // The piece is raised to z -2 before ObjBegan stores its start, so the
                            // recorded start and every drag position use that depth.
                            t.position = new Vector3(t.position.x, t.position.y, -2f);
                            ObjBegan(t);
                        }
                    }
                    // A hit on Plane drags its parent, the board, without changing its depth; i
                    // and j are not reset for this case.
                    if (g.name == "Plane")
                    {
                        t = g.transform.parent;
                        ObjBegan(t);

                    }
                }


            }


            if (g != null && touch.phase == TouchPhase.Moved)
            {

                // These phase blocks reuse g and t from the Began hit; a touch that began on no
                // collider leaves g null and is skipped.
                if ( g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {

                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name=="ref" || t.name == "loading" )
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    else
                    {
                        t.position = new Vector3(t.position.x, t.position.y, -2f);

                        ObjMove(t);
                    }
                }
                if ( g.name == "Plane")
                {
                    ObjMove(t);

                }

            }

            // A finger held still still runs ObjMove: the repeated position adds no path point,
            // but JoiningFlag is evaluated again.
            if (g != null && touch.phase == TouchPhase.Stationary)
            {

                   if ( g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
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
                {
                    ObjMove(t);

                }

            }
            // The release snaps or returns the object before Join is scheduled, so Join sees the
            // final positions.
            if (g != null && touch.phase == TouchPhase.Ended)
            {
               

                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                {
                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    else
                    {
                        t.position = new Vector3(t.position.x, t.position.y, -2f);
                        ObjEnded(t);
                    }
                }
                if (g.name == "Plane")
                {
                    ObjEnded(t);

                }
                // Any release of a touch that began on a collider schedules Join, including
                // releases that moved nothing.
                w = true;
            }
        }
    }


    // --------------------firson-------drag and Drop-----

    void ObjBegan(Transform t1)
    {


        // offset keeps the grab point fixed under the finger: a piece at (3, 2) touched where the
        // screen maps to (2.5, 2) gets offset (0.5, 0), and each later touch point is shifted by
        // that amount.
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;

        if (t1.name != "GameObject")
        {

        }

    }

     void ObjMove(Transform t1)
    {
        // The touch is projected at the depth stored by ObjBegan, so the object moves in a plane
        // parallel to the screen.
        Vector3 TempMove = Input.GetTouch(0).position;

        Vector3 cursorPoint = new Vector3(TempMove.x, TempMove.y, screenPoint.z);


         Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;
         // For the board, each zoom band allows a different pan range, and a smaller orthographic
         // size allows more travel. For example, a size of 12.5 keeps x and y within -3 to 3.
         // Outside the sizes 8 to 15 no band matches and the board does not move. `camera` is the
         // Camera on this same GameObject.
         if (t1.name == "GameObject")
         {
             if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f)
             {
                 if (cursorPosition.x > 0)
                     cursorPosition.x = 0;
                 if (cursorPosition.x < -0)
                     cursorPosition.x = -0;
                 if (cursorPosition.y > 0)
                     cursorPosition.y = 0;
                 if (cursorPosition.y < -0)
                     cursorPosition.y = -0;
                 t1.position = cursorPosition;
             }
             if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4)
             {
                 if (cursorPosition.x > 1)
                     cursorPosition.x = 1;
                 if (cursorPosition.x < -1)
                     cursorPosition.x = -1;
                 if (cursorPosition.y > 1)
                     cursorPosition.y = 1;
                 if (cursorPosition.y < -1)
                     cursorPosition.y = -1;
                 t1.position = cursorPosition;
             }
             if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
             {
                 if (cursorPosition.x > 2)
                     cursorPosition.x = 2;
                 if (cursorPosition.x < -2)
                     cursorPosition.x = -2;
                 if (cursorPosition.y > 2)
                     cursorPosition.y = 2;
                 if (cursorPosition.y < -2)
                     cursorPosition.y = -2;
                 t1.position = cursorPosition;
             }

             if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
             {
                 if (cursorPosition.x > 3)
                     cursorPosition.x = 3;
                 if (cursorPosition.x < -3)
                     cursorPosition.x = -3;
                 if (cursorPosition.y > 3)
                     cursorPosition.y = 3;
                 if (cursorPosition.y < -3)
                     cursorPosition.y = -3;
                 t1.position = cursorPosition;
             }

             if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
             {
                 if (cursorPosition.x > 3)
                     cursorPosition.x = 3;
                 if (cursorPosition.x < -3)
                     cursorPosition.x = -3;
                 if (cursorPosition.y > 4)
                     cursorPosition.y = 4;
                 if (cursorPosition.y < -4)
                     cursorPosition.y = -4;
                 t1.position = cursorPosition;
             }

             if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
             {
                 if (cursorPosition.x > 4)
                     cursorPosition.x = 4;
                 if (cursorPosition.x < -4)
                     cursorPosition.x = -4;
                 if (cursorPosition.y > 5)
                     cursorPosition.y = 5;
                 if (cursorPosition.y < -5)
                     cursorPosition.y = -5;
                 t1.position = cursorPosition;
             }
             if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
             {
                 if (cursorPosition.x > 4)
                     cursorPosition.x = 4;
                 if (cursorPosition.x < -4)
                     cursorPosition.x = -4;
                 if (cursorPosition.y > 6)
                     cursorPosition.y = 6;
                 if (cursorPosition.y < -6)
                     cursorPosition.y = -6;
                 t1.position = cursorPosition;
             }

             if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
             {
                 if (cursorPosition.x > 5)
                     cursorPosition.x = 5;
                 if (cursorPosition.x < -5)
                     cursorPosition.x = -5;
                 if (cursorPosition.y > 7)
                     cursorPosition.y = 7;
                 if (cursorPosition.y < -7)
                     cursorPosition.y = -7;
                 t1.position = cursorPosition;
             }
         }
         else
         {
             // A piece follows the finger directly. While NewRay.flag is false, each new distinct
             // position is appended to pos, and j tracks the newest point. While the flag is true
             // nothing is recorded, so j still points at the last position reached before the flag
             // turned true.
             t1.position = cursorPosition; 
               if (NewRay.flag == false)
                {
                    if (i == -1)
                    {
                        i++;
                        TempPos = t1.position;
                        pos[i] = TempPos;
                    }
                    else 
                        if (t1.position != TempPos)
                        {
                            i++; TempPos = t1.position;
                            pos[i] = TempPos;
                        }
                    j = i;
                }
                // The join conditions are recomputed on every move, not only on release.
                JoiningFlag();
         }

    }
    void ObjEnded(Transform t1)
    {
        float x, y;
        // Rounding to whole numbers puts released objects on a unit grid, which lets the exact
        // coordinate comparisons in JoiningFlag succeed.
        x = Mathf.Round(t1.position.x); y = Mathf.Round(t1.position.y);

        if (t1.name == "GameObject")
            t1.position = new Vector3(x, y, t1.position.z);
        if (t1.name != "GameObject")
        {
            // When NewRay.flag is true at release, a piece that was never recorded goes back to
            // its start, and any other piece goes to its last recorded point.
            if (NewRay.flag == true)
            {

                if (j == -1)
                {
                    t1.position = TempPos;
                }
                else
                    t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);

            }
            else
                t1.position = new Vector3(x, y, -2f);

            // Final placement uses z -1, one step below the -2 used while dragging, and each
            // branch clears NewRay.doray.
            if (NewRay.flag == true)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
                    NewRay.doray = false;
                }

                else
                {
                    // With the flag still true, the piece steps back two recorded points: with j
                    // at 5 it ends on pos[3]. With j at 1 it ends on scanPos after pos[0] is
                    // passed, and with j at 0 it goes straight to scanPos.
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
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
                // This branch keeps the rounded x and y set just above and lowers the piece to z
                // -1; t is the same transform as t1 here.
                t1.position = new Vector3(t1.position.x, t.position.y, -1f);
                NewRay.doray = false;
            }

        }


    }



    /// <summary>
    /// tp starts as the board so that the finish step below always has a root to collect pieces
    /// from.
    /// </summary>
    void Join()
    {
        Transform tp = plane;

       // The flags are recomputed here from the ForJoin4 values as they stand after the release.
       JoiningFlag();
       JoiningFlag();
       Transform[] chil;
        // A group merges only while it is still unjoined and all of its condition flags hold;
        // clearing the group flag at the end of the block makes each merge happen once.
        if (cap == true && FpR == true && Fi1R == true)
        {
            // count grows by one per merged group, so merges one to five play the connect sound
            // and the sixth relies on the success sound below.
            count++;

            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            // Pieces are merged under the parent of the M transform, and tp keeps the last such
            // parent for the finish step.
            tp = ForJoin4.MpR.parent;

            // GetComponentsInChildren includes the root itself, which the name test skips. Because
            // the array is taken before any change, each child and grandchild is detached and
            // moved directly under tp, which flattens the subtree. Inside these loops t is the
            // loop variable, not the dragged-object field.
            chil = ForJoin4.HpR.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.HpR.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    // Only children tagged Run are made visible when their group merges.
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            chil = ForJoin4.Hi1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.Hi1R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            cap = false;
        }

        if (sco == true && Fc2R == true && Fr2R == true)
          {
              count++;

              if (count < w1)
              {
                  audio.clip = connect;
                  audio.Play();
              }
          tp = ForJoin4.Mc2R.parent;

              chil = ForJoin4.Hc2R.transform.GetComponentsInChildren<Transform>();
              foreach (Transform t in chil)
              {
                  if (t.name != ForJoin4.Hc2R.transform.name)
                  {
                      t.DetachChildren();
                      t.parent = tp;
                      if (t.tag == "Run")
                          t.renderer.enabled = true;
                  }
              }
              chil = ForJoin4.Hr2R.transform.GetComponentsInChildren<Transform>();
              foreach (Transform t in chil)
              {
                  if (t.name != ForJoin4.Hr2R.transform.name)
                  {
                      t.DetachChildren();
                      t.parent = tp;
                      if (t.tag == "Run")
                          t.renderer.enabled = true;
                  }
              }
              sco = false;

          }

        if (can == true && Fa1R == true && Fc4R == true)
        {
            count++;

            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tp = ForJoin4.Ma1R.parent;

            chil = ForJoin4.Ha1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.Ha1R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            chil = ForJoin4.Hc4R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.Hc4R.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            can = false;
        }
        // This group needs a single condition flag and reveals children tagged RunU instead of
        // Run.
        if (vir == true && FrD == true)
        {
            count++;

            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tp = ForJoin4.MrD.parent;

            chil = ForJoin4.HrD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.HrD.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "RunU")
                        t.renderer.enabled = true;
                }
            }

            vir = false;
        }

        if (pis == true && Fp1D==true && Fc3D==true)
        {
            count++;

            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tp = ForJoin4.Mp1D.parent;

            chil = ForJoin4.Hp1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.Hp1D.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            chil = ForJoin4.Hc3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.Hc3D.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            pis = false;

        }


        if (ari == true && Fr3D == true)
        {
            count++;

            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            tp = ForJoin4.Mr3D.parent;

            chil = ForJoin4.Hr3D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != ForJoin4.Hr3D.transform.name)
                {
                    t.DetachChildren();
                    t.parent = tp;
                    if (t.tag == "Run")
                        t.renderer.enabled = true;
                }
            }
            ari = false;
        }

        // music keeps this block to a single run. The six flags can only all be false right after
        // one of them is cleared in this call, so tp is then the target of the last merge.
        if ( cap == false && sco == false && can == false && vir == false && pis == false&&ari==false&& music == true)
        {
            // Zooming, the back button, the coin, hint and bulb objects, and BackClick are
            // switched off so the finished puzzle can no longer be changed.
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
            // Every piece under the final merge target, except any named like mid, is moved under
            // mid so that centring mid centres the whole solved puzzle.
            chil = tp.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t in chil)
            {
                if (t.name != mid.name)
                {
                    t.DetachChildren();
                    t.parent = mid;
                }
            }
            // mid and the board are centred and the zoom reset to 12, a size whose board pan range
            // is -3 to 3.
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12.0f;
            plane.position = new Vector3(0, 0, plane.position.z);
           
            light.SetBool("on", true);
             // Setting over starts the 180-frame countdown in Update to the level-complete screen.
             over = true;
         /*-----------------------------Level Score-----------------------------------*/
             levelno = Application.loadedLevel + 1;
             // Only a level not finished before sets soldavik_demo.dowork.
             if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
             {
                 soldavik_demo.dowork = true;
             }
             // lno is the scene index read in Start, so the logged name is the zero-based level
             // index.
             FlurryManager.logEvent("Level " + lno);
            // The user row is found by the current user name. The saved coin and hint totals are
            // read from PlayerPrefs when the query is sent.
            Parse.ParseQuery<Parse.ParseObject> query = ParseObject.GetQuery("UserDataTable")
                                                                        .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            // The totals are read on this thread before the query is sent, and the continuation
            // writes them to the first row whose user_name matches the current user.
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            // The lambda parameter t is the finished query task; it shadows the dragged-object
            // field inside the lambda.
            query.FirstAsync().ContinueWith(t =>
            {
                Parse.ParseObject field = t.Result;
                field["total_coin_count"] = totalCoins;
                field["total_hint_used_count"] = totalHints;
                field.SaveAsync();
            });
        /*-----------------------------END------------------------------------------*/

        }

    }
    /// <summary>
    /// Only groups that are still unjoined are re-evaluated; flags of merged groups keep their last
    /// value.
    /// </summary>
    void JoiningFlag()
    {
        
        if (vir == true)
        {
            // Each flag is true only when the ForJoin4 distance is below 0.6, HrD's collider has
            // the expected name, and that collider's x equals the M transform's x exactly. Any
            // failed test sets the flag back to false.
            if (ForJoin4.DrD < 0.6 && ForJoin4.HrD.collider.name == "g")
            {
                if (ForJoin4.HrD.collider.transform.position.x == ForJoin4.MrD.position.x)
                {
                    FrD = true;
                }
                else
                    FrD = false;
            }
            else
                FrD = false;
        }
        if (pis == true)
        {
            if (ForJoin4.Dp1D < 0.6 && ForJoin4.Hp1D.collider.name == "i3")
            {
                if (ForJoin4.Hp1D.collider.transform.position.x == ForJoin4.Mp1D.position.x)
                {
                    Fp1D = true;
                }
                else
                    Fp1D = false;
            }
            else
                Fp1D = false;


            if (ForJoin4.Dc3D < 0.6 && ForJoin4.Hc3D.collider.name == "e")
            {
                if (ForJoin4.Hc3D.collider.transform.position.x == ForJoin4.Mc3D.position.x)
                {
                    Fc3D = true;
                }
                else
                    Fc3D = false;
            }
            else
                Fc3D = false;
        }
        if (ari == true)
        {
            if (ForJoin4.Dr3D < 0.6 && ForJoin4.Hr3D.collider.name == "i4")
            {
                if (ForJoin4.Hr3D.collider.transform.position.x == ForJoin4.Mr3D.position.x)
                {
                    Fr3D = true;
                }
                else
                    Fr3D = false;
            }
            else
                Fr3D = false;
        }

        // The R groups use the same three tests but compare y instead of x.
        if (cap == true)
        {
            if (ForJoin4.DpR < 0.6 && ForJoin4.HpR.collider.name == "r")
            {
                if (ForJoin4.HpR.collider.transform.position.y == ForJoin4.MpR.position.y)
                {
                    FpR = true;
                }
                else
                    FpR = false;
            }
            else
                FpR = false;

            if (ForJoin4.Di1R < 0.6 && ForJoin4.Hi1R.collider.name == "c1")
            {
                if (ForJoin4.Hi1R.collider.transform.position.y == ForJoin4.Mi1R.position.y)
                {
                    Fi1R = true;
                }
                else
                    Fi1R = false;
            }
            else
                Fi1R = false;
        }
        if (sco == true)
        {
            if (ForJoin4.Dc2R < 0.6 && ForJoin4.Hc2R.collider.name == "o1")
            {
                if (ForJoin4.Hc2R.collider.transform.position.y == ForJoin4.Mc2R.position.y)
                {
                    Fc2R = true;
                }
                else
                    Fc2R = false;
            }
            else
                Fc2R = false;

            if (ForJoin4.Dr2R < 0.6 && ForJoin4.Hr2R.collider.name == "p1")
            {
                if (ForJoin4.Hr2R.collider.transform.position.y == ForJoin4.Mr2R.position.y)
                {
                    Fr2R = true;
                }
                else
                    Fr2R = false;
            }
            else
                Fr2R = false;
        }
        if (can == true)
        {
            if (ForJoin4.Da1R < 0.6 && ForJoin4.Ha1R.collider.name == "n1")
            {
                if (ForJoin4.Ha1R.collider.transform.position.y == ForJoin4.Ma1R.position.y)
                {
                    Fa1R = true;
                }
                else
                    Fa1R = false;
            }
            else
                Fa1R = false;


            if (ForJoin4.Dc4R < 0.6 && ForJoin4.Hc4R.collider.name == "e1")
            {
                if (ForJoin4.Hc4R.collider.transform.position.y == ForJoin4.Mc4R.position.y)
                {
                    Fc4R = true;
                }
                else
                    Fc4R = false;
            }
            else
                Fc4R = false;
        }

    }
   
    //--------------------End first
}

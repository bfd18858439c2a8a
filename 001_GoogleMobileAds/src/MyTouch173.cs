/*
 * Handles one level in which single-finger drags either pan the board or move pieces, and released
 * pieces are snapped, checked against target spots and merged into groups. Update routes each
 * touch phase to ObjBegan, ObjMove or ObjEnded, then sets w so that Join runs six frames after the
 * release. ObjMove and Join both call JoiningFlag, which turns ForJoin173's distance and collider
 * readings into one bool per piece. Join reparents every group whose pieces all match and clears
 * that group's static flag. When no group is left, Join shows the end effects and pushes coin and
 * hint totals to Parse, and a frame timer in Update then brings up the LevelComplete panel.
 */
using UnityEngine;
using Parse;

/// <summary>
/// Expects to sit on a GameObject that also carries a camera, an AudioSource, PinchZoom and
/// BackClick, because it uses its own camera and audio properties and GetComponent for the other
/// two.
/// </summary>
public class MyTouch173 : MonoBehaviour
{

    /// <summary>
    /// Looks up every scene object by exact name. If a name is changed in the scene, Find returns
    /// null and the GetComponent call or a later renderer access on that object throws. The six
    /// group flags are static, so they must be set true here; otherwise values left from a previous
    /// run of the level would carry over and Update would return early.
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
		// True means the group is still unjoined. Update stops handling drags once all six are
		// false, and Join's completion block waits for the same condition.
		fri = tro = arc = tor = troz = toc=true;
		
		// Per-piece match flags, refreshed by JoiningFlag. Starting them false means no group can
		// join before its pieces have actually been checked.
		FtR = FgR = FzR = FoR = Fo1R = Fc4R = Fc5R = Fn2R = Fc7R = Fc8R = Fi6R = Fc10R = Fo4R = Fr9R = Fd1R = Fo5R = Fr10R = Fi9R = Fa4R = Fz2R = FrD = Fp4D = Fc3D = Ff2D = Fc8D = Fp1D = Fi7D = false;
		// Guards Join's one-time completion block.
		music = true;
		// Scene index kept for the analytics event sent at completion.
		lno = Application.loadedLevel;
		print (lno);

		// The four end-of-level emitters stay stopped and invisible until Join switches them on at
		// completion.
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
		
		// The light animator starts with "on" false; Join sets it true at completion.
		light.SetBool ("on", false);
		over = false;
		// over and timer together drive the delay before the LevelComplete panel appears. work
		// gates all drag handling and is only cleared when that delay expires.
		timer = 0;
		work = true;
    }
    /// <summary>
    /// Index of the newest entry in pos for the current drag, where -1 means nothing has been
    /// recorded yet. Update resets both i and j to -1 whenever a touch begins on a piece.
    /// </summary>
    int i = -1;
    /// <summary>
    /// Index that ObjEnded steps back from. ObjMove copies i into it only while recording is
    /// allowed.
    /// </summary>
    int j;

    /// <summary>
    /// Path of distinct positions the dragged piece passed through. It is refilled from index 0 on
    /// each drag, so a single drag can record at most 5000 entries.
    /// </summary>
    Vector3[] pos = new Vector3[5000]; 
    /// <summary>
    /// One flag per piece group, public static so other scripts can read them. Each is true until
    /// Join merges that group.
    /// </summary>
    public static bool fri, tro, arc, tor, troz, toc;
    /// <summary>
    /// Each flag is true when JoiningFlag finds that piece at its matching spot. Groups whose flags
    /// end in D compare x positions; those ending in R compare y.
    /// </summary>
    bool FgR, FzR, FoR;
    bool Fo1R, Fc4R, Fc5R, Fn2R;
    bool Fc7R, Fc8R, Fi6R, Fc10R;
    bool Fo4R, Fr9R, Fd1R, Fo5R;
    bool Fr10R, Fi9R, Fa4R, Fz2R;
    bool FtR, FrD, Fp4D, Fc3D, Ff2D, Fc8D, Fp1D, Fi7D;
    /// <summary>
    /// Set false after the completion block runs, so that block cannot run twice.
    /// </summary>
    bool music;
	/// <summary>
	/// Frames counted since over became true. Update shows the LevelComplete panel once the count
	/// passes 180.
	/// </summary>
	int timer;
		


    private bool isdown;
    private Vector3 scanPos, offset, screenPoint, TempPos;
    private Vector3 q, Border;
    private float l;
    private Transform t;
    /// <summary>
    /// False while two or more fingers are down, so a pinch never drags anything. Dragging resumes
    /// only after every finger has lifted.
    /// </summary>
    bool mov;
    ParticleEmitter p, p1, p2, p3;
    Transform level, plane;
    PinchZoom pinch;
    /// <summary>
    /// Each frame runs four steps in a fixed order: the coin award, the delayed Join countdown, the
    /// completion timer, then touch handling. The first three come before the early return, so they
    /// keep working after the last group has been joined.
    /// </summary>
    void Update()
    {
		 // soldavik_demo raises incr_coin, and 5 coins are added only the first time this level is
		 // cleared. Example: with loadedLevel 3 and a stored LevelCount of 3, coins rise by 5 and
		 // LevelCount becomes 4. Replaying level 3 later finds 4 > 3 and adds nothing.
		 if (soldavik_demo.incr_coin == true) {
			levelno = Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				
				coin=coin+5;
				// LevelCount and coins are saved together, so the first-clear test above and the
				// unlock test in Join both fail from now on for this level.
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				
				level_select.go=true;
			}
			// Cleared whether or not coins were given, so each request is handled exactly once.
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends, and wait then counts frames. Example: a release in frame N
		// makes wait reach 6 in frame N+6, which runs Join and resets both counters, so the next
		// release starts a fresh delay.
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

		// Counts frames only while over is true. Join sets over at completion, and the block below
		// clears it.
		if (over == true) {
			timer ++;
		}
				
		
		// After 181 counted frames, drag handling stops for good, the LevelComplete animator is
		// switched on and onhit.isadd is set. timer is not reset, so these same assignments repeat
		// on every later frame.
		if (timer > 180) {
			over = false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
						
			onhit.isadd=true;
		}
		
        int touchCount = Input.touchCount;

        // A frame with no touches re-enables dragging, and a frame with two or more disables it.
        // One remaining touch never re-enables it, so lifting one finger of a pinch does not start
        // a drag.
        if (touchCount == 0)
        {
            mov = true;
        }

        if (touchCount >= 2)
        {
            mov = false;
        }

        // Once every group has been joined, drag handling is skipped for the rest of the level.
        if (fri == false && tro == false && arc == false && tor == false && troz == false && toc == false)
        {
            return;
        }


        // A drag needs exactly one touch, mov still true, and work not yet cleared by the
        // completion timer.
        if (mov==true && work == true  && touchCount == 1)
        {

            Touch touch = Input.GetTouch(0);

            if (touch.phase == TouchPhase.Began)
            {
                // g is cleared before the raycast. A touch that hits nothing therefore leaves the
                // Moved, Stationary and Ended branches inert for that whole touch.
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;

                g = null;
                if (Physics.Raycast(ray, out hit))
                {

                    g = hit.collider.gameObject;
                    // Objects with these names are not dragged as pieces. For anything else, the
                    // parent transform of the hit collider is what moves.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
			            && g.name != "next" && g.name != "replay" && g.name != "play" )
                    {
						
						t = g.transform.parent;
						
                        // A new touch on a piece starts a fresh path history for ObjMove and
                        // ObjEnded.
                        i = j = -1;
						print(t.name);
						 // A parent with one of these names only gets its own position reassigned,
						 // so it never moves. Any other parent is brought to z -2 and starts a
						 // drag.
						 if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }
                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjBegan(t);
                        }

                    }


                    // Hitting Plane drags its parent. ObjMove applies pan limits only when that
                    // parent is named GameObject.
                    if (g.name == "Plane")
                    {
                        t = g.transform.parent;
                        ObjBegan(t);
                    }
                }
            }
            // The Moved and Stationary phases both call ObjMove, so a finger that is held still
            // keeps refreshing the position and the join flags. Both phases rely on the g and t
            // stored at Began.
            if (g != null && touch.phase == TouchPhase.Moved)
            {
                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
			            && g.name != "next" && g.name != "replay" && g.name != "play")
                {
					
                    if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                    {
                        t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                    }
                    else
                    {
                        // A held piece is put back at z -2 on every frame of the drag. ObjEnded
                        // then moves it to z -1 on release.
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

                if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
			            && g.name != "next" && g.name != "replay" && g.name != "play")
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
            // On release, ObjEnded snaps the piece or walks it back. Even when the hit object was
            // on the excluded list, the release still arms the delayed Join through w.
            if (g != null && touch.phase == TouchPhase.Ended)
			{
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
			            && g.name != "next" && g.name != "replay" && g.name != "play")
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
				w=true;
            }
        }

    }
    /// <summary>
    /// Records where the drag started and the offset between the object and the finger, measured at
    /// the object's screen depth. Adding this offset in ObjMove keeps the grip point instead of
    /// centring the object on the finger. Example: an object at x 2 touched where the finger maps
    /// to x 1.5 gets offset.x 0.5. scanPos is also the final fallback position used by ObjEnded.
    /// </summary>
    private void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
		
        if (t1.name != "GameObject")
        {
        }
    }
    /// <summary>
    /// Maps the current touch back to world space at the depth saved by ObjBegan and adds the saved
    /// offset. The board transform is clamped by zoom band. Pieces follow freely and have their
    /// path recorded.
    /// </summary>
    private void ObjMove(Transform t1)
    {
        Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
	
        // The pan limits depend on this component's own camera size: the smaller the size, the
        // wider the range. A size below 8 or above 15 matches no band, and then the board is not
        // moved at all.
        if (t1.name == "GameObject")
        {
			
            // Above 14.4 and up to 15, both axes are pinned to 0, so the board cannot pan.
            if (camera.orthographicSize>14.4f && camera.orthographicSize<=15.0f)
            {
                if (newPosition.x > 0)
                {
                    newPosition.x = 0;
                }
                if (newPosition.x < -0)
                {
                    newPosition.x = -0;
                }
                if (newPosition.y > 0)
                {
                    newPosition.y = 0;
                }
                if (newPosition.y < -0)
                {
                    newPosition.y = -0;
                }
                t1.position = newPosition;
            }
            // A size of exactly 14.4 falls in this band, not the one above, because that band
            // needs more than 14.4.
            if (camera.orthographicSize>=14 && camera.orthographicSize<=14.4f)
            {
               if (newPosition.x > 1)
                {
                    newPosition.x = 1;
                }
                if (newPosition.x < -1)
                {
                    newPosition.x = -1;
                }
                if (newPosition.y > 1)
                {
                    newPosition.y = 1;
                }
                if (newPosition.y < -1)
                {
                    newPosition.y = -1;
                }
                t1.position = newPosition;
            }
            if (camera.orthographicSize>=13 && camera.orthographicSize < 14)
            {
                if (newPosition.x > 2)
                {
                    newPosition.x = 2;
                }
                if (newPosition.x < -2)
                {
                    newPosition.x = -2;
                }
                if (newPosition.y > 2)
                {
                    newPosition.y = 2;
                }
                if (newPosition.y < -2)
                {
                    newPosition.y = -2;
                }
                t1.position = newPosition;
            }
            if (camera.orthographicSize>=12 && camera.orthographicSize < 13)
            {
                if (newPosition.x > 3)
                {
                    newPosition.x = 3;
                }
                if (newPosition.x < -3)
                {
                    newPosition.x = -3;
                }
                if (newPosition.y > 3)
                {
                    newPosition.y = 3;
                }
                if (newPosition.y < -3)
                {
                    newPosition.y = -3;
                }
                t1.position = newPosition;
            }
            // From this band down, y gets a wider limit than x. Example: at size 10.5, a drag to
            // (6, -7) is clamped to (4, -5).
            if (camera.orthographicSize>=11 && camera.orthographicSize < 12)
            {
                if (newPosition.x > 3)
                {
                    newPosition.x = 3;
                }
                if (newPosition.x < -3)
                {
                    newPosition.x = -3;
                }
                if (newPosition.y > 4)
                {
                    newPosition.y = 4;
                }
                if (newPosition.y < -4)
                {
                    newPosition.y = -4;
                }
                t1.position = newPosition;
            }
            if (camera.orthographicSize>=10 && camera.orthographicSize < 11)
            {
                if (newPosition.x > 4)
                {
                    newPosition.x = 4;
                }
                if (newPosition.x < -4)
                {
                    newPosition.x = -4;
                }
                if (newPosition.y > 5)
                {
                    newPosition.y = 5;
                }
                if (newPosition.y < -5)
                {
                    newPosition.y = -5;
                }
                t1.position = newPosition;
            }
            if (camera.orthographicSize>=9 && camera.orthographicSize < 10)
            {
                if (newPosition.x > 4)
                {
                    newPosition.x = 4;
                }
                if (newPosition.x < -4)
                {
                    newPosition.x = -4;
                }
                if (newPosition.y > 6)
                {
                    newPosition.y = 6;
                }
                if (newPosition.y < -6)
                {
                    newPosition.y = -6;
                }
                t1.position = newPosition;
            }
            if (camera.orthographicSize>=8 && camera.orthographicSize < 9)
            {
                if (newPosition.x > 5)
                {
                    newPosition.x = 5;
                }
                if (newPosition.x < -5)
                {
                    newPosition.x = -5;
                }
                if (newPosition.y > 7)
                {
                    newPosition.y = 7;
                }
                if (newPosition.y < -7)
                {
                    newPosition.y = -7;
                }
                t1.position = newPosition;
            }
		

        }
        else
        {
            // Pieces follow the finger with no limit.
            t1.position = newPosition;
			// While NewRay.flag is set nothing is recorded, so j keeps pointing at the last
			// position stored before the flag came on.
			if(!NewRay.flag)
			{
	            if (i == -1)
	            {
	                i++;
	                TempPos = t1.position;
	                pos[i] = TempPos;
	            }
	            else
	            {
	                // A new entry is added only when the position differs from the last stored
	                // one. A still finger in the Stationary phase therefore does not fill pos.
	                if (t1.position != TempPos)
	                {
	                    i++;
	                    TempPos = t1.position;
	                    pos[i] = TempPos;
	                }
	            }
	            j = i;
			}
            // Refreshes the piece flags on every move, so Join sees the current matches.
            JoiningFlag();
        }
    }
    /// <summary>
    /// Finishes a drag. The board is snapped to whole units. A piece is either snapped to whole
    /// units or, when NewRay.flag is set, walked back along its recorded path; it ends at z -1 and
    /// clears NewRay.doray in every case.
    /// </summary>
    private void ObjEnded(Transform t1)
    {
        // Mathf.Round gives whole values, with a .5 going to the even neighbour. Example: a piece
        // released at (2.4, -0.6) snaps to (2, -1), and 2.5 rounds to 2.
        float rx = Mathf.Round(t1.position.x);
        float ry = Mathf.Round(t1.position.y);
        if (t1.name == "GameObject")
        {
            t1.position = new Vector3(rx, ry, t1.position.z);
        }
        if (t1.name != "GameObject")
        {
    		if(NewRay.flag)
    		{
	            // With no recorded path, j is -1, and the piece returns to TempPos, which is still
	            // the drag's start position.
	            if (j == -1)
	                t1.position = TempPos;
	            else
	            {
	                t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
	                
	            }
    		}
    		else
    		{
    			t1.position = new Vector3(rx, ry, -2);
    			
    		}
    	
    		// The nested check reads the same flag, so with the flag set the piece steps back two
    		// entries in total. Example: with pos[0..4] recorded and j at 4, j becomes 3 and then
    		// 2, and the piece ends at rounded pos[2] at z -1. With j at 0, both steps end at
    		// scanPos.
    		if(NewRay.flag)
    		{
	            if (j == -1)
	            {
	                t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray=false;
	            }
	            else
	            {
	                j--;
	                t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
    				if(NewRay.flag)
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
					NewRay.doray=false;
	            }
				
    		}
    		else
    		{
    			// Keeps the x and y already snapped above and only moves z to -1.
    			t1.position = new Vector3(t1.position.x,t.position.y, -1);
				NewRay.doray=false;
				
    		}
    		

        }

    }
    /// <summary>
    /// Runs six frames after each release. For every unjoined group whose piece flags are all true,
    /// it counts the join, may play the connect clip, and moves all descendants of that group's H
    /// objects under the parent of its M object. When no group is left afterwards, it runs the
    /// one-time completion.
    /// </summary>
    private void Join()
    {
        // _Joiner defaults to plane. The completion block reparents from whichever value _Joiner
        // holds when it runs.
        Transform _Joiner = plane;
		
        // The flags are recomputed from ForJoin173's current values rather than taken from the
        // last ObjMove.
        JoiningFlag();
		
        JoiningFlag();
		
        Transform[] tChildren;

        // The fri group needs its three piece flags, FgR, FzR and FoR, all true.
        if (fri == true && FgR == true && FzR == true && FoR == true)
        {
            count++;
            // Connect plays only while count is below w1. With six groups joined one at a time,
            // the first five joins play it and the sixth does not, leaving the success clip played
            // at completion.
            if (count < w1)
            {
                this.audio.clip = connect;
                this.audio.Play();
            }	
            _Joiner = ForJoin173.MgR.parent;
			
            // GetComponentsInChildren returns the root and its active descendants as an array
            // built before the loop, so reparenting inside the loop does not change what is
            // visited. The root is skipped by name, so any descendant sharing that name is skipped
            // as well.
            tChildren = ForJoin173.HgR.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.HgR.transform.name)
                {
					
                    // DetachChildren runs first, so each transform moves to _Joiner on its own and
                    // the hierarchy is flattened. Its former children are already in the array and
                    // get reparented in their own turn.
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    // Only members carrying the expected tag become visible; the rest keep their
                    // renderer state. Several pieces use RunR, RunL, RunD or RunU instead of Run,
                    // so renaming a tag in the scene needs a matching change here.
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
			
	        tChildren = ForJoin173.HzR.transform.GetComponentsInChildren<Transform>();
			
	        foreach (Transform transform in tChildren)
	        {
	            if (transform.name != ForJoin173.HzR.transform.name)
	            {
					
	                transform.DetachChildren();
	                transform.parent = _Joiner;
					
	                if (transform.tag == "Run")
	                {
	                    transform.renderer.enabled = true;
	                }
	            }
	        }
			
	        tChildren = ForJoin173.HoR.transform.GetComponentsInChildren<Transform>();
			
	        foreach (Transform transform in tChildren)
	        {
	            if (transform.name != ForJoin173.HoR.transform.name)
	            {
					
	                transform.DetachChildren();
	                transform.parent = _Joiner;
					
	                if (transform.tag == "Run")
	                {
	                    transform.renderer.enabled = true;
	                }
	            }
	        }

            // Clearing the flag stops this group from being joined again and stops JoiningFlag
            // from checking it.
            fri = false;		
		}
		
		
		
		
		
        // The tro group needs four piece flags.
        if (tro == true && Fo1R == true && Fc4R == true && Fc5R == true && Fn2R == true)
        {
            count++;
            if (count < w1)
            {
                this.audio.clip = connect;
                this.audio.Play();
            }

            _Joiner = ForJoin173.Mo1R.parent;
            tChildren = ForJoin173.Ho1R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Ho1R.transform.name)
                {
                    transform.DetachChildren();
                    transform.parent = _Joiner;

                    if (transform.tag == "RunR")
                    {
						
                        transform.renderer.enabled = true;
                    }
                }

            }
			
            tChildren = ForJoin173.Hc4R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc4R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hc5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc5R.transform.name)
                {
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hn2R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hn2R.transform.name)
                {					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            // Same reset as for fri: the group is now merged.
            tro = false;

        }

        if (arc == true && Fc7R == true && Fc8R == true && Fi6R == true && Fc10R == true)
        {
            count++;
            if (count < w1)
            {
                this.audio.clip = connect;
                this.audio.Play();
            }

            _Joiner = ForJoin173.Mc7R.parent;
            tChildren = ForJoin173.Hc7R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc7R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "RunL")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hc8R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc8R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hi6R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hi6R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hc10R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc10R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            arc = false;
		}



        if (tor == true && Fo4R == true && Fr9R == true && Fd1R == true && Fo5R == true)
        {
            count++;
            if (count < w1)
            {
                this.audio.clip = connect;
                this.audio.Play();
            }

            _Joiner = ForJoin173.Mo4R.parent;
            tChildren = ForJoin173.Ho4R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Ho4R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hr9R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hr9R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hd1R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hd1R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Ho5R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Ho5R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tor = false;

        }


        if (troz == true && Fr10R == true && Fi9R == true && Fa4R == true && Fz2R == true)
        {
            count++;
            if (count < w1)
            {
                this.audio.clip = connect;
                this.audio.Play();
            }

            _Joiner = ForJoin173.Mr10R.parent;
			
            tChildren = ForJoin173.Hr10R.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hr10R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
			
            tChildren = ForJoin173.Hi9R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hi9R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "RunR")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
			
            tChildren = ForJoin173.Ha4R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Ha4R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hz2R.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hz2R.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            troz = false;
        }



        // The toc group has seven pieces and, unlike the others, matches by x in JoiningFlag.
        if (toc == true && FrD == true && Fp4D == true && Fc3D == true && Ff2D == true && Fc8D == true && Fp1D == true && Fi7D == true)
        {
            count++;
            if (count < w1)
            {
                this.audio.clip = connect;
                this.audio.Play();
            }

            _Joiner = ForJoin173.MrD.parent;
			
            tChildren = ForJoin173.HrD.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.HrD.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "RunD")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hp4D.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hp4D.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hc3D.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc3D.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hf2D.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hf2D.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hc8D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hc8D.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hp1D.transform.GetComponentsInChildren<Transform>();
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hp1D.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "RunU")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            tChildren = ForJoin173.Hi7D.transform.GetComponentsInChildren<Transform>();
			
            foreach (Transform transform in tChildren)
            {
                if (transform.name != ForJoin173.Hi7D.transform.name)
                {
					
                    transform.DetachChildren();
                    transform.parent = _Joiner;
					
                    if (transform.tag == "Run")
                    {
                        transform.renderer.enabled = true;
                    }
                }
            }
            toc = false;

        }
        
		
        // Runs only when every group flag is false, and music makes it run once. When the last
        // group is merged in this call, _Joiner still holds that group's parent.
        if (fri == false && tro == false && arc == false && tor == false && troz == false && toc == false && music == true)
        {
			// PinchZoom and BackClick are disabled, and the four objects found in Start are
			// hidden. All of them except hcoin also lose their colliders, so raycasts no longer
			// hit them.
			pinch=GetComponent<PinchZoom>();
   			pinch.enabled=false;
			
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
		    BackClick b  = gameObject.GetComponent<BackClick>();
			b.enabled = false;
            this.audio.clip = success;
            this.audio.Play();
		    	// Starts the four end emitters that Start stopped and hid.
		    	p.enabled = true;
				p.renderer.enabled = true;	
				p1.enabled = true;
				p1.renderer.enabled = true;	
				p2.enabled = true;
				p2.renderer.enabled = true;	
				p3.enabled = true;
				p3.renderer.enabled = true;	
			
			
            // Every descendant of _Joiner is moved directly under mid, which is then centred at x
            // and y 0 with its z kept.
            tChildren = _Joiner.transform.GetComponentsInChildren<Transform>();

            foreach (Transform transform in tChildren)
            {
                if (transform.name != mid.name)
                {
                    transform.DetachChildren();
                    transform.parent = mid;
					
                }
            }
            mid.position = new Vector3(0, 0, mid.position.z);
            // Size 12 falls in ObjMove's ±3 pan band, although dragging has already stopped at
            // this point.
            camera.orthographicSize = 12;
			
			plane.position = new Vector3(0,0,plane.position.z);
			
			light.SetBool("on", true);
			
			// Starts the 180-frame countdown in Update that shows the LevelComplete panel.
			over = true;
			// The same next-level number the coin rule in Update computes.
			levelno = Application.loadedLevel+1;
			// The unlock request goes to soldavik_demo only when this level has not been cleared
			// before, matching the coin rule at the top of Update.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
				
			}
			
			
			
			
			// Logs the scene index saved in Start.
			FlurryManager.logEvent("Level "+lno);

			// Looks up the first UserDataTable row whose user_name matches the signed-in Parse
			// user, so a current user must be set at this point.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			// Both totals are read now and captured by the lambda. The saved values are therefore
			// those at completion, not whatever they are when the query finishes.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				// Writes both totals onto the found row and starts the save without waiting for
				// it.
				ParseObject result = t.Result;
				result["total_coin_count"] = totalCoins;
				result["total_hint_used_count"] = totalHints;
				result.SaveAsync();
								
			});
			
			
        }
    }

    /// <summary>
    /// Recomputes the piece flags of every unjoined group. A flag is true only when ForJoin173's D
    /// value for that piece is under 0.6, the collider on its H object has the expected name, and
    /// that collider's transform matches the M transform exactly on one axis. Flags of groups
    /// already joined are left as they were.
    /// </summary>
    private void JoiningFlag()
    {
        if (toc == true)
        {
            // The coordinate check is exact float equality. Example: D 0.4, a collider named o,
            // and collider x 3 against MrD x 3 give FrD true, while collider x 3.2 gives false
            // even though D is under 0.6.
            if (ForJoin173.DrD < 0.6 && ForJoin173.HrD.collider.name == "o")
            {
                if (ForJoin173.HrD.collider.transform.position.x == ForJoin173.MrD.position.x)
                    FrD = true;
                else
                    FrD = false;
            }
            else
                FrD = false;

            if (ForJoin173.Dp4D < 0.6 && ForJoin173.Hp4D.collider.name == "i4")
            {
                if (ForJoin173.Hp4D.collider.transform.position.x == ForJoin173.Mp4D.position.x)
                    Fp4D = true;
                else
                    Fp4D = false;
            }
            else
                Fp4D = false;

            if (ForJoin173.Dc3D < 0.6 && ForJoin173.Hc3D.collider.name == "o3")
            {
                if (ForJoin173.Hc3D.collider.transform.position.x == ForJoin173.Mc3D.position.x)
                    Fc3D = true;
                else
                    Fc3D = false;
            }
            else
                Fc3D = false;

            if (ForJoin173.Df2D < 0.6 && ForJoin173.Hf2D.collider.name == "c8")
            {
                if (ForJoin173.Hf2D.collider.transform.position.x == ForJoin173.Mf2D.position.x)
                    Ff2D = true;
                else
                    Ff2D = false;
            }
            else
                Ff2D = false;

            if (ForJoin173.Dc8D < 0.6 && ForJoin173.Hc8D.collider.name == "a3")
            {
                if (ForJoin173.Hc8D.collider.transform.position.x == ForJoin173.Mc8D.position.x)
                    Fc8D = true;
                else
                    Fc8D = false;
            }
            else
                Fc8D = false;

            if (ForJoin173.Dp1D < 0.6 && ForJoin173.Hp1D.collider.name == "r8")
            {
                if (ForJoin173.Hp1D.collider.transform.position.x == ForJoin173.Mp1D.position.x)
                    Fp1D = true;
                else
                    Fp1D = false;
            }
            else
                Fp1D = false;

            if (ForJoin173.Di7D < 0.6 && ForJoin173.Hi7D.collider.name == "c11")
            {
                if (ForJoin173.Hi7D.collider.transform.position.x == ForJoin173.Mi7D.position.x)
                    Fi7D = true;
                else
                    Fi7D = false;
            }
            else
                Fi7D = false;
        }

        // The fri group has three pieces and compares y. The expected collider names are matched
        // as exact strings, so renaming those objects in the scene needs the same change here.
        if (fri == true)
        {
            if (ForJoin173.DgR < 0.6 && ForJoin173.HgR.collider.name == "i3")
            {
                if (ForJoin173.HgR.collider.transform.position.y == ForJoin173.MgR.position.y)
                    FgR = true;
                else
                    FgR = false;
            }
            else
                FgR = false;

            if (ForJoin173.DzR < 0.6 && ForJoin173.HzR.collider.name == "o")
            {
                if (ForJoin173.HzR.collider.transform.position.y == ForJoin173.MzR.position.y)
                    FzR = true;
                else
                    FzR = false;
            }
            else
                FzR = false;

            if (ForJoin173.DoR < 0.6 && ForJoin173.HoR.collider.name == "n1")
            {
                if (ForJoin173.HoR.collider.transform.position.y == ForJoin173.MoR.position.y)
                    FoR = true;
                else
                    FoR = false;
            }
            else
                FoR = false;
        }

        // From here on, the four-piece groups tro, arc, tor and troz all compare y in the same
        // way.
        if (tro == true)
        {
            if (ForJoin173.Do1R < 0.6 && ForJoin173.Ho1R.collider.name == "p")
            {
                if (ForJoin173.Ho1R.collider.transform.position.y == ForJoin173.Mo1R.position.y)
                    Fo1R = true;
                else
                    Fo1R = false;
            }
            else
                Fo1R = false;


            if (ForJoin173.Dc4R < 0.6 && ForJoin173.Hc4R.collider.name == "o2")
            {
                if (ForJoin173.Hc4R.collider.transform.position.y == ForJoin173.Mc4R.position.y)
                    Fc4R = true;
                else
                    Fc4R = false;
            }
            else
                Fc4R = false;

            if (ForJoin173.Dc5R < 0.6 && ForJoin173.Hc5R.collider.name == "a2")
            {
                if (ForJoin173.Hc5R.collider.transform.position.y == ForJoin173.Mc5R.position.y)
                    Fc5R = true;
                else
                    Fc5R = false;
            }
            else
                Fc5R = false;

            if (ForJoin173.Dn2R < 0.6 && ForJoin173.Hn2R.collider.name == "c6")
            {
                if (ForJoin173.Hn2R.collider.transform.position.y == ForJoin173.Mn2R.position.y)
                    Fn2R = true;
                else
                    Fn2R = false;
            }
            else
                Fn2R = false;
        }
        if (arc == true)
        {
            if (ForJoin173.Dc7R < 0.6 && ForJoin173.Hc7R.collider.name == "t4")
            {
                if (ForJoin173.Hc7R.collider.transform.position.y == ForJoin173.Mc7R.position.y)
                    Fc7R = true;
                else
                    Fc7R = false;
            }
            else
                Fc7R = false;

            if (ForJoin173.Dc8R < 0.6 && ForJoin173.Hc8R.collider.name == "c9")
            {
                if (ForJoin173.Hc8R.collider.transform.position.y == ForJoin173.Mc8R.position.y)
                    Fc8R = true;
                else
                    Fc8R = false;
            }
            else
                Fc8R = false;

            if (ForJoin173.Di6R < 0.6 && ForJoin173.Hi6R.collider.name == "r7")
            {
                if (ForJoin173.Hi6R.collider.transform.position.y == ForJoin173.Mi6R.position.y)
                    Fi6R = true;
                else
                    Fi6R = false;
            }
            else
                Fi6R = false;

            if (ForJoin173.Dc10R < 0.6 && ForJoin173.Hc10R.collider.name == "l1")
            {
                if (ForJoin173.Hc10R.collider.transform.position.y == ForJoin173.Mc10R.position.y)
                    Fc10R = true;
                else
                    Fc10R = false;
            }
            else
                Fc10R = false;
        }
        if (tor == true)
        {
            if (ForJoin173.Do4R < 0.6 && ForJoin173.Ho4R.collider.name == "r8")
            {
                if (ForJoin173.Ho4R.collider.transform.position.y == ForJoin173.Mo4R.position.y)
                    Fo4R = true;
                else
                    Fo4R = false;
            }
            else
                Fo4R = false;

            if (ForJoin173.Dr9R < 0.6 && ForJoin173.Hr9R.collider.name == "i8")
            {
                if (ForJoin173.Hr9R.collider.transform.position.y == ForJoin173.Mr9R.position.y)
                    Fr9R = true;
                else
                    Fr9R = false;
            }
            else
                Fr9R = false;

            if (ForJoin173.Dd1R < 0.6 && ForJoin173.Hd1R.collider.name == "z1")
            {
                if (ForJoin173.Hd1R.collider.transform.position.y == ForJoin173.Md1R.position.y)
                    Fd1R = true;
                else
                    Fd1R = false;
            }
            else
                Fd1R = false;

            if (ForJoin173.Do5R < 0.6 && ForJoin173.Ho5R.collider.name == "n3")
            {
                if (ForJoin173.Ho5R.collider.transform.position.y == ForJoin173.Mo5R.position.y)
                    Fo5R = true;
                else
                    Fo5R = false;
            }
            else
                Fo5R = false;
        }

        if (troz == true)
        {
            if (ForJoin173.Dr10R < 0.6 && ForJoin173.Hr10R.collider.name == "o6")
            {
                if (ForJoin173.Hr10R.collider.transform.position.y == ForJoin173.Mr10R.position.y)
                    Fr10R = true;
                else
                    Fr10R = false;
            }
            else
                Fr10R = false;

            if (ForJoin173.Di9R < 0.6 && ForJoin173.Hi9R.collider.name == "c11")
            {
                if (ForJoin173.Hi9R.collider.transform.position.y == ForJoin173.Mi9R.position.y)
                    Fi9R = true;
                else
                    Fi9R = false;
            }
            else
                Fi9R = false;

            if (ForJoin173.Da4R < 0.6 && ForJoin173.Ha4R.collider.name == "l2")
            {
                if (ForJoin173.Ha4R.collider.transform.position.y == ForJoin173.Ma4R.position.y)
                    Fa4R = true;
                else
                    Fa4R = false;
            }
            else
                Fa4R = false;

            if (ForJoin173.Dz2R < 0.6 && ForJoin173.Hz2R.collider.name == "o8")
            {
                if (ForJoin173.Hz2R.collider.transform.position.y == ForJoin173.Mz2R.position.y)
                    Fz2R = true;
                else
                    Fz2R = false;
            }
            else
                Fz2R = false;
        }
    }
   
    /// <summary>
    /// Object hit when the current touch began, kept across frames so that Moved, Stationary and
    /// Ended all act on the same object.
    /// </summary>
    GameObject g;
    float dist;

	/// <summary>
	/// Set by Join at completion. While it is true, Update counts timer frames.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Cleared when the completion timer expires, which stops drag handling for the rest of the
	/// level.
	/// </summary>
	public static bool work;
	
	Animator light;
	
	/// <summary>
	/// Public, so set from outside this script. It receives every merged transform at completion
	/// and is then centred.
	/// </summary>
	public Transform mid;
	
/// <summary>
/// Next level number, set to the loaded scene index plus one. It is public static.
/// </summary>
public static int levelno;
		/// <summary>
		/// Number of groups joined so far, compared with w1 to decide whether the connect clip
		/// plays.
		/// </summary>
		int count;
		
		/// <summary>
		/// Frames since the last release; Join runs when it passes 5.
		/// </summary>
		int wait;

		/// <summary>
		/// Armed by a touch release and cleared when the delayed Join runs.
		/// </summary>
		bool w;
		
		/// <summary>
		/// connect plays on early group joins and success plays once at completion, both through
		/// this object's AudioSource.
		/// </summary>
		public AudioClip connect;
		public AudioClip success;
	
		GameObject back;
		GameObject hcoin;
		GameObject bulb;
		GameObject rajmudra;
		
		int lno;
		/// <summary>
		/// With six groups, a limit of 6 means the connect clip plays for the first five joins
		/// only.
		/// </summary>
		int w1=6;
		int coin;
		
}

/*
 * Runs a drag-and-join puzzle level. Each frame Update reads a single touch, raycasts to pick a
 * piece or the background plane, and passes the touch phases to ObjBegan, ObjMove and ObjEnded,
 * which drag the picked transform and snap it on release. Six static group flags (gal, all, alu,
 * elc, tin, cat) start true. JoiningFlag sets per-piece ready flags from distances, collider names
 * and positions held in ForJoin142. A few frames after each touch ends, Join moves a group's
 * pieces under one parent once all of that group's flags hold, then clears the group flag. When
 * the last group clears, Join hides the HUD, plays effects, recentres the picture and sets over,
 * which makes Update show the level-complete panel 180 frames later; coin progress is kept in
 * PlayerPrefs and the totals are pushed to a Parse table.
 */
using UnityEngine;
using Parse;

public class MyTouch142 : MonoBehaviour
{
		//	Joining flag
		public static bool gal, all, alu, elc, tin, cat;
		/// <summary>
		/// Per-piece ready flags, which JoiningFlag recomputes; Join needs every flag of a group to
		/// be true at the same moment. Flags ending in R belong to gal, all and alu and are matched
		/// on y, while those ending in D belong to elc, tin and cat and are matched on x.
		/// </summary>
		bool FlR, Fa1R, FzR, Ft1R;
		bool Fl2R;
		bool Fl5R, FmR, Fn4R;
		bool Fe1D, FrD, Fp1D, Fa5D, Fi4D;
		bool Fn1D, Fl1D;
		bool FhD, FdD,Ft2D;
	
		//	Move-slide variables
		int i = -1,j;
		/// <summary>
		/// Join plays the connect clip only while count is below this. With six groups, the first
		/// five joins play it, and the sixth join, which finishes the level in the same call, plays
		/// only the success clip.
		/// </summary>
		int w1 = 6;
		/// <summary>
		/// Guards the completion block in Join so it runs a single time; Start sets it true and
		/// that block clears it.
		/// </summary>
		bool music = false;
		bool isdown = false;
		/// <summary>
		/// History of the dragged piece's distinct positions, written only while NewRay.flag is
		/// false. i is the index of the last entry written and j the entry ObjEnded steps back
		/// from; Update sets both to -1 when a new piece is grabbed.
		/// </summary>
		Vector3[]pos = new Vector3[5000];
		/// <summary>
		/// scanPos is the grabbed object's position at touch start. screenPoint is that position in
		/// screen space, and its z keeps the finger at the object's depth. offset is the gap
		/// between object and finger in world units.
		/// </summary>
		Vector3 scanPos, offset, screenPoint;
		/// <summary>
		/// Last position stored in pos, starting as the grab position; ObjEnded falls back to it
		/// when a rejected release has no recorded move.
		/// </summary>
		Vector3 TempPos;
		Vector3 q;
		Vector3 Border;
		float l;
		/// <summary>
		/// Transform being dragged: the parent of the collider hit at touch start, reused by every
		/// later phase of the same touch.
		/// </summary>
		Transform t;
		/// <summary>
		/// Cleared as soon as two or more fingers are down and set again only when no finger is
		/// down, so a finger left over from a pinch cannot start a drag.
		/// </summary>
		bool mov;

		// Particle system
		ParticleEmitter p,p1,p2,p3;
		/// <summary>
		/// level holds the LevelComplete transform whose Animator Update switches on; plane is the
		/// background transform that is panned by dragging and recentred on completion.
		/// </summary>
		Transform level, plane;

		//Pinch and Zoom
		PinchZoom pinch;

		/// <summary>
		/// Object hit by the raycast at touch start. It persists across frames and is reset to null
		/// only at the next Began, so the Moved, Stationary and Ended branches are skipped when
		/// that raycast missed.
		/// </summary>
		GameObject g;
		float dist;
		/// <summary>
		/// over starts the frame countdown once the puzzle is finished, and work set to false stops
		/// all touch handling; both are static, so other scripts can read them.
		/// </summary>
		public static bool over,work;
		/// <summary>
		/// Frames counted since over was set; the completion panel opens once it passes 180.
		/// </summary>
		int timer = 0;
		Animator light;
		public Transform mid;
		public static int levelno;
		/// <summary>
		/// count is the number of groups joined in this level. wait counts frames after a touch
		/// ends, and Join runs once it passes 5, which is on the sixth frame.
		/// </summary>
		int count=0, wait = 0;
		/// <summary>
		/// Set when a touch ends; it arms the wait counter that delays Join.
		/// </summary>
		bool w = false;
		public AudioClip connect, success;
		/// <summary>
		/// HUD objects found by name in Start and hidden when the level is finished.
		/// </summary>
		GameObject back,hcoin, bulb, rajmudra;
		/// <summary>
		/// lno is the scene index sent with the analytics event; coin is the coin total read from
		/// PlayerPrefs.
		/// </summary>
		int lno,coin;

    /// <summary>
    /// Resolves scene objects by name, so every named object must exist for the GetComponent calls
    /// to succeed, then resets the level state. Group flags start true because Join clears each one
    /// as that group is assembled.
    /// </summary>
    void Start ()
    {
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

        //Joining
        tin = elc = alu = all = gal = cat = true;
        // The per-piece flags listed here start false, so no group can join until JoiningFlag has
        // seen its pieces in place.
        FlR = Fa1R = FzR = Ft1R = Fl2R = Fl5R = FmR = Fn4R = Fe1D = FrD = Fp1D = Fa5D = Fi4D = Fn1D = Fl1D = FhD = FdD = false;
        music = true;

        // For flury's event level no
        lno = Application.loadedLevel;
        print(lno);

        // Particle system reference
        p.enabled = false;
        // Emitters and their renderers stay off until the completion block in Join turns them on.
        p.renderer.enabled = false;
        p1.enabled = false;
        p1.renderer.enabled = false;
        p2.enabled = false;
        p2.renderer.enabled = false;
        p3.enabled = false;
        p3.renderer.enabled = false;

        //Resetting the no of pieces joined
        count = 0;

        //For Moving
        mov = true;

        //For Game Success
        light.SetBool("on", false);
        // over set to false keeps the countdown idle, and work set to true lets Update handle
        // touches.
        over = false;
        timer = 0;
        work = true;
    }


    /// <summary>
    /// Runs once per frame. It awards coins when soldavik_demo.incr_coin is raised, advances the
    /// join delay and the completion countdown, then turns the single active touch into calls to
    /// ObjBegan, ObjMove and ObjEnded.
    /// </summary>
    void Update ()
    {
        // Coin count update for reference
        if (soldavik_demo.incr_coin)
        {
            // levelno is the next scene index; it becomes the stored progress mark when the award
            // below applies.
            levelno = Application.loadedLevel+1;
            coin = PlayerPrefs.GetInt("coins");
            // Awards 5 coins only the first time this scene is completed. With loadedLevel 3 and a
            // stored LevelCount of 3, coins rise by 5 and LevelCount becomes 4, so a later replay
            // fails 4 <= 3 and gains nothing. The raise flag is cleared either way.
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

        // Delayed joining after a touch has ended
        if (w)
            wait++;

        // Join runs on the sixth frame after the release; the counter and the arm flag are then
        // reset, so the next touch starts a fresh delay.
        if (wait > 5)
        {
            Join ();
            wait = 0;
            w = false;
        }

        if (over)
            timer++;

        // Once the countdown passes 180 frames, touches are blocked through work and the
        // LevelComplete Animator is switched on. Clearing over stops the count, but timer keeps
        // its value, so this condition stays true on later frames.
        if (timer > 180)
        {
            over = false; work = false;
            level.GetComponent<Animator>().SetBool("on", true );
            onhit.isadd = true;
        }

        //Movement
        int t1 = Input.touchCount;
        // If no touch is done, done vse flag
        if (t1 == 0)
            mov = true;

        // Disable movement if there are more than 1 touches
        if (t1 >= 2)
            mov = false;

        // Touch handling continues only while at least one group is still unassembled.
        if (gal || all || alu || elc || tin || cat) {

			// Only one finger drags, and only while work is true and mov has not been cleared by a
			// multi-touch gesture.
			if (mov && work && t1 == 1) {

				//	Touch Began
				Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Began) {
					// The ray from the touch point picks the nearest collider; it is that
					// collider's parent that gets moved.
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
                g = null;
                if (Physics.Raycast(ray, out hit))
                {
                    g = hit.collider.gameObject;
                    // Colliders with these names are not grabbed through this branch. Plane has
                    // its own branch below, and the others are ignored by this script.
                    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                    {
                        t = g.transform.parent;
                        // A new grab starts with an empty position history.
                        i = j = -1;
                        print(t.name);


                        // Parents with these names are UI or fixed objects. Their position is
                        // written back unchanged, so they stay put. Any other parent is a piece,
                        // which is brought forward to z = -2 and grabbed.
                        if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name =="loading")
                        {
                            t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                        }

                        else
                        {
                            t.position = new Vector3(t.position.x, t.position.y, -2);
                            ObjBegan(t);
                        }

                    }

                    // Plain plane is clicked
                    if (g.name == "Plane")
                    {
                        // Touching the bare plane grabs its parent; ObjMove treats that as a pan
                        // when the parent is named GameObject.
                        t = g.transform.parent;
                        ObjBegan(t);
                    }
                }
				}

            //	Touch Moved
            if (g != null && touch.phase == TouchPhase.Moved)
            {
                // Moved repeats the Began filtering on the stored g and t, so a drag keeps going
                // even when the finger leaves the grabbed collider.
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
            //	Touch Stayed
            if (g != null && touch.phase == TouchPhase.Stationary)
            {
                // Stationary also calls ObjMove. This reapplies finger plus offset and rechecks
                // the join flags while the finger is held still.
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
            //	Touch Ended
            if (g != null && touch.phase == TouchPhase.Ended)
            {
                // On release, a piece is snapped by ObjEnded after being set to z = -2, while a UI
                // parent is left where it is.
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

                // Any release with a hit object arms the delayed Join, including releases on UI
                // parents and on the plane.
                w = true;
            }
        }

        }
    }

    //	Called when Touch Began 
    void ObjBegan(Transform t1)
    {
        // Records the grab. offset is the object position minus the finger's world point at the
        // object's screen depth, so the object keeps its distance from the finger. A piece at (2,
        // 3) grabbed where the finger maps to (1.5, 3.2) gets offset (0.5, -0.2); a later finger
        // point of (4, 4) then places it at (4.5, 3.8).
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		// TempPos starts as the grab position, which is the fallback ObjEnded uses when no move
		// was recorded.
		TempPos = t1.position;
    }

    //	Called when Touch Moved
    void ObjMove(Transform t1)
    {

        // The target is the finger's world point at the depth fixed at touch start, plus the grab
        // offset.
        Vector3 fingerpos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 target = Camera.main.ScreenToWorldPoint(fingerpos) + offset;

        // Camera Movement
        if (t1.name == "GameObject")
        {
            // 14.4 - 15
            if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
            {
                // The background can pan only inside a box that shrinks as the orthographic size
                // grows: from 8 to 9 it is ±5 in x and ±7 in y, and above 14.4 up to 15 it is
                // pinned to 0. At size 12.5 the 12-to-13 band applies, so a target of (5, -4) is
                // clamped to (3, -3). A size below 8 or above 15 matches no band, and the
                // background does not move.
                if (target.x > 0f)
                    target.x = 0f;

                if (target.x < -0f)
                    target.x = -0f;

                if (target.y > 0f)
                    target.y = 0f;

                if (target.y < -0f)
                    target.y = -0f;

                t1.position = target;
            }

            // 14 - 14.4
            if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
            {
                // A size of exactly 14.4 falls in this band, because the band above needs more
                // than 14.4.
                if (target.x > 1f)
                    target.x = 1f;

                if (target.x < -1f)
                    target.x = -1f;

                if (target.y > 1f)
                    target.y = 1f;

                if (target.y < -1f)
                    target.y = -1f;

                t1.position = target;
            }

            //  13 - 14
            if (camera.orthographicSize >= 13f && camera.orthographicSize < 14)
            {
                if (target.x > 2f)
                    target.x = 2f;

                if (target.x < -2f)
                    target.x = -2f;

                if (target.y > 2f)
                    target.y = 2f;

                if (target.y < -2f)
                    target.y = -2f;

                t1.position = target;
            }
            // 12 - 13
            if (camera.orthographicSize >= 12f && camera.orthographicSize < 13)
            {
                if (target.x > 3f)
                    target.x = 3f;

                if (target.x < -3f)
                    target.x = -3f;

                if (target.y > 3f)
                    target.y = 3f;

                if (target.y < -3f)
                    target.y = -3f;

                t1.position = target;
            }
            // 11 - 12
            if (camera.orthographicSize >= 11f && camera.orthographicSize < 12)
            {
                if (target.x > 3f)
                    target.x = 3f;

                if (target.x < -3f)
                    target.x = -3f;

                if (target.y > 4f)
                    target.y = 4f;

                if (target.y < -4f)
                    target.y = -4f;

                t1.position = target;
            }
            // 10 - 11
            if (camera.orthographicSize >= 10f && camera.orthographicSize < 11)
            {
                if (target.x > 4f)
                    target.x = 4f;

                if (target.x < -4f)
                    target.x = -4f;

                if (target.y > 5f)
                    target.y = 5f;

                if (target.y < -5f)
                    target.y = -5f;

                t1.position = target;
            }

            // 9 - 10
            if (camera.orthographicSize >= 9f && camera.orthographicSize < 10)
            {
                if (target.x > 4f)
                    target.x = 4f;

                if (target.x < -4f)
                    target.x = -4f;

                if (target.y > 6f)
                    target.y = 6f;

                if (target.y < -6f)
                    target.y = -6f;

                t1.position = target;
            }
            // 8 - 9
            if (camera.orthographicSize >= 8f && camera.orthographicSize < 9)
            {
                if (target.x > 5f)
                    target.x = 5f;

                if (target.x < -5f)
                    target.x = -5f;

                if (target.y > 7f)
                    target.y = 7f;

                if (target.y < -7f)
                    target.y = -7f;

                t1.position = target;
            }
        }

        //	Moving a piece
        else
        {
            t1.position = target;

                // A piece follows the finger without limits. Its history grows only while
                // NewRay.flag is false, and only when the position differs from the last entry, so
                // a finger held still adds nothing. j follows the newest entry, so ObjEnded steps
                // back from there.
                if (!NewRay.flag)
                {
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

                // Checking if piece can be joined
                JoiningFlag();

        }

    }

    //	Called when Touch Ended
    void ObjEnded(Transform t1)
    {
        // Rounds to whole units; a release at (2.4, -1.6) snaps to (2, -2).
        float tempX = Mathf.Round(t1.position.x);
        float tempY = Mathf.Round(t1.position.y);

        //	Background - no growth rules
        if (t1.name == "GameObject")
        {
            // The background only snaps to whole units and keeps its own z.
            t1.position = new Vector3(tempX, tempY, t1.position.z);
        }

        else
        {
            // When NewRay.flag is set, the release is rejected. The piece returns to TempPos if no
            // move was recorded, or else to the rounded newest recorded position.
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
                t1.position = new Vector3(tempX, tempY, -2);
            }

            // A rejected release then steps back through the history up to twice. Each step
            // decrements j and moves to the rounded entry, or to scanPos once j reaches -1, with a
            // final z of -1. With entries 0 to 2 and the flag still set, the piece ends at rounded
            // entry 0; starting from entry 0, it ends at scanPos.
            if (NewRay.flag)
            {
                // For 1 grow case
                if (j == -1)
                {
                    // No move was recorded, so the piece rests at its grab position at z = -1.
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    // NewRay.doray is cleared on every piece release, whichever branch is taken.
                    NewRay.doray = false;
                }

                else
                {
                    j--;
                    t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
                    if (NewRay.flag)
                    {
                        // For 1 grow case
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
                // An accepted release keeps the rounded x and y and settles at z = -1; y is read
                // from the field t, which Update passed in as t1.
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }

        }

    }

    //	Function for joining of pieces
    void Join()
    {
        // l starts as the background, so the completion block always has a transform to collect
        // from. Each join in this call replaces it with the parent of that group's M transform.
        Transform l = plane;
        // Recomputes the ready flags from the current positions before any group is tested.
        JoiningFlag();
        JoiningFlag();

        Transform[]pt;
        if (gal)
        {
            // A group joins only when all of its ready flags are true. The join increments count,
            // plays the connect clip for the first five joins, and is not repeated, because the
            // group flag is then cleared.
            if (FlR && Fa1R && FzR && Ft1R)
            {
                count++;

                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                // Each descendant of each H transform in the group goes under the parent of
                // ForJoin142.MlR. DetachChildren runs first, so every descendant is reparented on
                // its own instead of being carried along under an intermediate transform. The H
                // transform itself is skipped by name, so a descendant with the same name is
                // skipped too.
                l = ForJoin142.MlR.parent;

                pt = ForJoin142.HlR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.HlR.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        // Only descendants with the checked tag have their renderer switched on;
                        // most pieces check Run, while HrD, Hi4D and Ht2D check RunL, RunU and
                        // RunD.
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Ha1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Ha1R.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.HzR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.HzR.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Ht1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Ht1R.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                // Clearing gal stops JoiningFlag and Join from testing this group again.
                gal = false;
            }
        }

        if (all)
        {
            // This group has a single piece, so one ready flag decides the join.
            if (Fl2R)
            {
                count++;

                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                l = ForJoin142.Ml2R.parent;

                pt = ForJoin142.Hl2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hl2R.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                all = false;
            }
        }

        if (alu)
        {
            // Three pieces join together under the parent of ForJoin142.Ml5R.
            if (Fl5R && FmR && Fn4R)
            {
                count++;

                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                l = ForJoin142.Ml5R.parent;

                pt = ForJoin142.Hl5R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hl5R.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.HmR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.HmR.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Hn4R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hn4R.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }
                    }
                }
                alu = false;
            }
        }

        if (elc)
        {
            // This group needs all five ready flags, and its pieces' descendants go under the
            // parent of ForJoin142.Me1D.
            if (Fe1D && FrD && Fp1D && Fa5D && Fi4D)
            {
                count++;

                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                l = ForJoin142.Me1D.parent;

                pt = ForJoin142.He1D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.He1D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.HrD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.HrD.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        // Descendants of HrD are shown only if tagged RunL.
                        if (t1.tag == "RunL")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Hp1D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hp1D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Ha5D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Ha5D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Hi4D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hi4D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        // Descendants of Hi4D are shown only if tagged RunU.
                        if (t1.tag == "RunU")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                elc = false;
            }
        }

        if (tin)
        {
            // Two pieces, both matched on x, join under the parent of ForJoin142.Mn1D.
            if (Fn1D && Fl1D)
            {
                count++;

                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                l = ForJoin142.Mn1D.parent;

                pt = ForJoin142.Hn1D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hn1D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.Hl1D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Hl1D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                tin = false;
            }
        }

        if (cat)
        {
            // This group is decided by Ft2D and FdD, the two flags JoiningFlag sets for it.
            if (Ft2D && FdD)
            {
                count++;

                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                l = ForJoin142.Mt2D.parent;

                pt = ForJoin142.Ht2D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.Ht2D.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        // Descendants of Ht2D are shown only if tagged RunD.
                        if (t1.tag == "RunD")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                pt = ForJoin142.HdD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t1 in pt)
                {
                    if (t1.name != ForJoin142.HdD.transform.name)
                    {
                        t1.DetachChildren();
                        t1.parent = l;
                        if (t1.tag == "Run")
                        {
                            t1.renderer.enabled = true;
                        }

                    }
                }
                cat = false;
            }
        }

        // Runs only in the call that completes the last group: music was set true in Start and is
        // cleared here.
        if (!gal && !all && !alu && !elc && !tin && !cat && music==true)
        {
            // Pinch zoom and the BackClick handler are disabled, the HUD icons are hidden, and the
            // colliders of back, rajmudra and bulb are switched off, so the finished picture takes
            // no further input through them.
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;

            // back icon
            back.renderer.enabled = false;
            back.collider.enabled = false;

            // hcoin icon
            hcoin.renderer.enabled = false;

            // rajmudra icon
            rajmudra.renderer.enabled = false;
            rajmudra.collider.enabled = false;

            // bulb icon
            bulb.renderer.enabled = false;
            bulb.collider.enabled = false;

            gameObject.GetComponent<BackClick>().enabled = false;

            // The success clip replaces the connect clip on the same AudioSource.
            audio.clip = success;
            audio.Play();

            // Particle System
            p.enabled = true;
            p.renderer.enabled = true;
            p1.enabled = true;
            p1.renderer.enabled = true;
            p2.enabled = true;
            p2.renderer.enabled = true;
            p3.enabled = true;
            p3.renderer.enabled = true;



            // Clearing of Image
            pt = l.transform.GetComponentsInChildren<Transform>();
            foreach (Transform t1 in pt)
            {

                if (t1.name != mid.name)
                {
                    t1.DetachChildren();
                    t1.parent = mid;
                }
            }

            // Snaping and Zooming of Image
            mid.position = new Vector3(0, 0, mid.position.z);
            camera.orthographicSize = 12;
            plane.position = new Vector3(0, 0, plane.position.z);
            light.SetBool("on", true);
            // Setting over starts the countdown in Update that opens the LevelComplete panel after
            // 180 frames.
            over = true;

            levelno = Application.loadedLevel+ 1;
            // soldavik_demo.dowork is raised only when this scene has not been cleared before,
            // using the same LevelCount test as the coin award in Update.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }

			// The analytics event carries the scene index read in Start.
			FlurryManager.logEvent("Level "+lno);
			// Looks up the first UserDataTable row whose user_name matches the logged-in user.
			var query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// Both totals are read from PlayerPrefs before the query starts, so the continuation
			// only works with plain ints.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The continuation copies the two totals into the row it found and starts an
			// asynchronous save without awaiting it.
			query.FirstAsync().ContinueWith(t =>
			{
				ParseObject o = t.Result;
				// Set a new value on score
				o["total_coin_count"] = totalCoins;
				o["total_hint_used_count"] = totalHints;
				// Save
				o.SaveAsync();
			});


        }
    }

    //	To know when the pieces are near to thier joining position
    void JoiningFlag()
    {
        // EL Group
        if (elc)
        {
            // A piece is ready only when three things hold at once: its ForJoin142 distance is
            // below 0.6, its H object's collider has the expected name, and that collider's x
            // equals the M transform's x exactly. With De1D = 0.4, collider c1 and both x values
            // at 3, Fe1D becomes true; x values of 3 and 3.01 make it false.
            if (ForJoin142.De1D < 0.6f && ForJoin142.He1D.collider.name == "c1")
            {
                if (ForJoin142.He1D.collider.transform.position.x == ForJoin142.Me1D.position.x)
                    Fe1D = true;

                else
                    Fe1D = false;

            }

            else
            {
                Fe1D = false;
            }

            // Same rule with collider name o1; any failing part sets FrD false, so a piece moved
            // away loses readiness at the next check.
            if (ForJoin142.DrD < 0.6f && ForJoin142.HrD.collider.name == "o1")
            {
                if (ForJoin142.HrD.collider.transform.position.x == ForJoin142.MrD.position.x)
                    FrD = true;

                else
                    FrD = false;

            }

            else
            {
                FrD = false;
            }

            if (ForJoin142.Dp1D < 0.6f && ForJoin142.Hp1D.collider.name == "l4")
            {
                if (ForJoin142.Hp1D.collider.transform.position.x == ForJoin142.Mp1D.position.x)
                    Fp1D = true;

                else
                    Fp1D = false;

            }

            else
            {
                Fp1D = false;
            }

            if (ForJoin142.Da5D < 0.6f && ForJoin142.Ha5D.collider.name == "t5")
            {
                if (ForJoin142.Ha5D.collider.transform.position.x == ForJoin142.Ma5D.position.x)
                    Fa5D = true;

                else
                    Fa5D = false;

            }

            else
            {
                Fa5D = false;
            }

            if (ForJoin142.Di4D < 0.6f && ForJoin142.Hi4D.collider.name == "n4")
            {
                if (ForJoin142.Hi4D.collider.transform.position.x == ForJoin142.Mi4D.position.x)
                    Fi4D = true;

                else
                    Fi4D = false;

            }

            else
            {
                Fi4D = false;
            }
        }

        // Tin Group
        if(tin)
        {
            // Groups already joined are skipped, so their flags keep whatever value they had when
            // the join happened.
            if (ForJoin142.Dn1D < 0.6f && ForJoin142.Hn1D.collider.name == "p")
            {
                if (ForJoin142.Hn1D.collider.transform.position.x == ForJoin142.Mn1D.position.x)
                    Fn1D = true;

                else
                    Fn1D = false;

            }

            else
            {
                Fn1D = false;
            }

            if (ForJoin142.Dl1D < 0.6f && ForJoin142.Hl1D.collider.name == "a6")
            {
                if (ForJoin142.Hl1D.collider.transform.position.x == ForJoin142.Ml1D.position.x)
                    Fl1D = true;

                else
                    Fl1D = false;

            }

            else
            {
                Fl1D = false;
            }
        }

        //Cat Group
        if (cat)
        {
            // Ft2D and FdD are the flags Join tests for this group.
            if (ForJoin142.Dt2D < 0.6f && ForJoin142.Ht2D.collider.name == "h")
            {
                if (ForJoin142.Ht2D.collider.transform.position.x == ForJoin142.Mt2D.position.x)
                    Ft2D = true;

                else
                    Ft2D = false;

            }

            else
            {
                Ft2D = false;
            }

            if (ForJoin142.DdD < 0.6f && ForJoin142.HdD.collider.name == "i2")
            {
                if (ForJoin142.HdD.collider.transform.position.x == ForJoin142.MdD.position.x)
                    FdD = true;

                else
                    FdD = false;

            }

            else
            {
                FdD = false;
            }

        }

        // Galaxy Group
        if (gal)
        {
            // gal, all and alu compare y instead of x; otherwise they follow the same three-part
            // test.
            if (ForJoin142.DlR < 0.6f && ForJoin142.HlR.collider.name == "v")
            {
                if (ForJoin142.HlR.collider.transform.position.y == ForJoin142.MlR.position.y)
                    FlR = true;

                else
                    FlR = false;

            }

            else
            {
                FlR = false;
            }

            if (ForJoin142.Da1R < 0.6f && ForJoin142.Ha1R.collider.name == "n")
            {
                if (ForJoin142.Ha1R.collider.transform.position.y == ForJoin142.Ma1R.position.y)
                    Fa1R = true;

                else
                    Fa1R = false;

            }

            else
            {
                Fa1R = false;
            }

            if (ForJoin142.DzR < 0.6f && ForJoin142.HzR.collider.name == "a2")
            {
                if (ForJoin142.HzR.collider.transform.position.y == ForJoin142.MzR.position.y)
                    FzR = true;

                else
                    FzR = false;

            }

            else
            {
                FzR = false;
            }

            if (ForJoin142.Dt1R < 0.6f && ForJoin142.Ht1R.collider.name == "i1")
            {
                if (ForJoin142.Ht1R.collider.transform.position.y == ForJoin142.Mt1R.position.y)
                    Ft1R = true;

                else
                    Ft1R = false;

            }

            else
            {
                Ft1R = false;
            }
        }

		//	rajmudra UO
		if (all)
		{
			// The all group has only Hl2R, whose collider must be named o1, the same name HrD
			// expects in the elc group.
			if (ForJoin142.Dl2R < 0.6f && ForJoin142.Hl2R.collider.name == "o1")
			{
				if (ForJoin142.Hl2R.collider.transform.position.y == ForJoin142.Ml2R.position.y)
					Fl2R = true;
				
				else
					Fl2R = false;
				
			}
			
			else
			{
				Fl2R = false;
			}
		}

		//	Alive Group
		if (alu)
		{        
			// Three pieces, each tested on y against its own M transform.
			if (ForJoin142.Dl5R < 0.6f && ForJoin142.Hl5R.collider.name == "u")
			{
				if (ForJoin142.Hl5R.collider.transform.position.y == ForJoin142.Ml5R.position.y)
					Fl5R = true;
				
				else
					Fl5R = false;
				
			}
			
			else
			{
				Fl5R = false;
			}
			
			if (ForJoin142.DmR < 0.6f && ForJoin142.HmR.collider.name == "i5")
			{
				if (ForJoin142.HmR.collider.transform.position.y == ForJoin142.MmR.position.y)
					FmR = true;
				
				else
					FmR = false;
				
			}
			
			else
			{
				FmR = false;
			}
			
			if (ForJoin142.Dn4R < 0.6f && ForJoin142.Hn4R.collider.name == "i6")
			{
				if (ForJoin142.Hn4R.collider.transform.position.y == ForJoin142.Mn4R.position.y)
					Fn4R = true;
				
				else
					Fn4R = false;
				
			}
			
			else
			{
				Fn4R = false;
			}
		}
    }  

}

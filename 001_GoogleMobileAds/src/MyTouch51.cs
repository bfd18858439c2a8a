/*
 * Runs one level of a drag-and-join puzzle. Update turns single-finger touches into calls to
 * ObjBegan, ObjMove and ObjEnded, which drag either the board or a piece's parent transform. A few
 * frames after each release it calls Join. Join uses JoiningFlag's match flags to reparent matched
 * groups and clear each group's static bool. When all seven bools are false, Join plays the
 * success effects and uploads totals to Parse, and Update shows the level-complete animation 180
 * frames later. Update also awards coins for a first clear.
 */
using UnityEngine;
using Parse;

public class MyTouch51 : MonoBehaviour {

  
	/// <summary>
	/// Looked up by name in Start and hidden (renderer, and collider except for hcoin) once every
	/// group is joined.
	/// </summary>
	GameObject back, hcoin,bulb,rajmudra;

    /// <summary>
    /// Pending flag for each joinable group: Start sets all true, Join clears one once its pieces
    /// are attached, and all false means the level is solved. Static fields outlive a scene load,
    /// which is why Start resets them.
    /// </summary>
    public static bool fou, mas, eye, oin, lip, per, koh;
    /// <summary>
    /// Match flags recomputed by JoiningFlag; Join attaches a group only when all of its flags are
    /// true in the same call, e.g. fou needs FuR, FdR and FtR.
    /// </summary>
    private bool FuR, FdR, FtR;
    private bool Fs1R, Fa2R;
    private bool FyR, Fi3R;
    private bool FiD, Ft1D;
    private bool Fi1D, FsD, FcD;
    private bool FrD, Fu1D;
    private bool FhD;
    /// <summary>
    /// i is the index of the newest entry in pos and j is the index ObjEnded backs up from; both
    /// are -1 while nothing has been recorded for the current touch.
    /// </summary>
    private int i = -1;
    private int j;
    /// <summary>
    /// Join increments count before testing it, so the first seven joins (count 1 to 7) play the
    /// clip and later ones are silent.
    /// </summary>
    private int w1 = 8;                 // limit for the connect sound
    /// <summary>
    /// Distinct positions a dragged piece passed through while NewRay.flag was false; ObjEnded
    /// steps back through them when that flag is set at release.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Guards the completion block in Join so its effects, analytics and upload run once per scene
	/// load.
	/// </summary>
	private bool music;
	/// <summary>
	/// Scene index captured in Start and used in the Flurry event label "Level n".
	/// </summary>
	int lno;

    private bool isdown;
    /// <summary>
    /// Piece position at touch begin; ObjEnded returns the piece here when backing up runs past the
    /// first recorded entry.
    /// </summary>
    Vector3 scanPos;
    /// <summary>
    /// World-space gap between the piece and the finger at touch begin, added back in ObjMove so
    /// the piece keeps its grip point instead of jumping under the finger.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Only z is reused: it holds the piece's screen depth so ScreenToWorldPoint maps later touches
    /// onto the same depth.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Last recorded drag position; ObjMove appends to pos only when the piece has moved off it, so
    /// repeated frames at one spot add no entries.
    /// </summary>
    Vector3 TempPos;
    Vector3 q;
    Vector3 Border;
    float l;
    Transform t;
    /// <summary>
    /// Set true when no finger touches and false when two or more do; one finger leaves it
    /// unchanged, so after a pinch no drag starts until every finger is lifted.
    /// </summary>
    private bool mov;
    ParticleEmitter p, p1, p2, p3;
    Transform level;
    Transform plane;
    PinchZoom pinch;
    GameObject g;
    private float dist;
    /// <summary>
    /// Set by Join on completion; while it is true Update counts frames toward the level-complete
    /// animation.
    /// </summary>
    public static bool over;
    /// <summary>
    /// Gates all touch handling: Start enables it and the end of the completion delay disables it.
    /// </summary>
    public static bool work=false;
    /// <summary>
    /// Counts frames, not seconds, so the 180-frame delay is about 3 s at 60 fps and longer at
    /// lower frame rates.
    /// </summary>
    int timer = 0;
	Animator light;
	/// <summary>
	/// On completion every transform under the last joined parent is moved under this one, which is
	/// then centered.
	/// </summary>
	public Transform mid;
	public AudioClip connect;
	public AudioClip success;
	int coin;


    // Use this for initialization
    void Start () {

        // These objects must exist under these names, since several results are dereferenced
        // straight away.
        back = GameObject.Find("previous");
        hcoin = GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
        rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

        // Four end-of-level particle emitters, switched off and hidden here and switched on in
        // Join's completion block.
        p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
        p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
        p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		// Statics keep their values across scene loads, so without this reset a replayed level
		// would start already solved.
		fou = true; mas = true; eye = true; oin = true; lip = true; per = true; koh = true;
		FuR = FdR = FtR = Fs1R = Fa2R = FyR = Fi3R = FiD = Ft1D = FsD = Fi1D = FcD = FrD = Fu1D = false;
		music = true;
        lno = Application.loadedLevel;
        print(lno);
        p.enabled = false;
        p.renderer.enabled = false;
        p1.enabled = false;
        p1.renderer.enabled = false;
        p2.enabled = false;
        p2.renderer.enabled = false;
        p3.enabled = false;
        p3.renderer.enabled = false;
        // Resetting count makes the connect-sound limit apply afresh to each load of the level.
        count = 0;
        mov = true;
		light.SetBool ("on",false);
		over = false;
		timer = 0;
		work = true;


    }

	/// <summary>
	/// Next scene index (loaded index + 1); it is what gets stored as "LevelCount" on a first
	/// clear.
	/// </summary>
	public static int levelno;
	// Update is called once per frame
	int count;
	void Update () {
		// Coins are granted only when the stored "LevelCount" is at most the current scene index.
		// On scene 5 with LevelCount 5, coins rise by 5 and LevelCount becomes 6; replaying scene
		// 5 then sees 6 > 5 and awards nothing. The flag is cleared either way, so each request is
		// handled once.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set in the frame a touch ends; wait then counts 1, 2, … and Join runs in the sixth
		// following frame, when wait reaches 6.
		if(w) 
		{
			wait++;
		}

		if(wait>5){
			Join();
			wait=0;
			w=false;
		}
		if (over)
		{
			timer++;
		}
		
		// After over has held for more than 180 frames, touch input stops and the level-complete
		// animator is switched on.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
			
			
		}
		int touchCount=Input.touchCount;
		// Dragging is suspended during multi-touch so a pinch cannot also move a piece.
		if(touchCount==0)
		{
			mov=true;	
		}
		if(touchCount >=2)
		{
			mov=false;
		}
        // Once every group is joined, touch input is ignored.
        if (!fou && !mas && !eye && !oin && !lip && !per && !koh)
        {

        }
        else
        {
		if (mov&&work) {
			if (Input.touchCount == 1) {
				Touch stouch = Input.GetTouch (0);

					// On touch start a raycast picks the collider. The listed names are excluded
					// from piece dragging, while "Plane" drags its parent. For any other hit, the
					// collider's parent transform is what moves, unless that parent is one of the
					// listed UI groups.
					if (stouch.phase == TouchPhase.Began) {
						Ray r = Camera.main.ScreenPointToRay (stouch.position);
						RaycastHit rh;
						// Clearing g means a touch whose start hits nothing leaves g null, so its
						// later phases do nothing.
						g = null;
						if (Physics.Raycast (r, out rh)) {
							g = rh.collider.gameObject;
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
								&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
                                // A new grab on a piece starts an empty position trail.
                                i = j = -1;
								print (t.name);
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
									|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									// The held piece is moved to z = -2 while dragged; ObjEnded
									// sets z = -1 after the drop.
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjBegan (t);
								}
							}
							// Dragging "Plane" moves its parent, and ObjMove clamps that parent
							// only when it is named "GameObject".
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);
							}
						}

					}
				// Moved and Stationary are handled the same, so the piece tracks the current touch
				// position every frame the finger is down.
				if (g != null && stouch.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
						&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane") {
						ObjMove (t);
					}
				}
				if (g != null && stouch.phase == TouchPhase.Stationary) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
						&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane") {
						ObjMove (t);
					}
				}
					// On release the piece is snapped or backed up by ObjEnded, then w starts the
					// countdown to Join for any touch that hit something.
					if (g != null && stouch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {

						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded (t);
						}
					}
					if (g.name == "Plane") {
						ObjEnded (t);
					}
						w = true;
				}
			}
		}
        }
	}

 
   
    /// <summary>
    /// Must run before ObjMove for the same touch, since it sets the offset and depth ObjMove uses.
    /// Example: a piece at (3, 2) with the touch mapping to (2.5, 2) gives offset (0.5, 0), and
    /// ObjMove keeps that gap.
    /// </summary>
    void ObjBegan(Transform t1)
    {

        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;

    }
    /// <summary>
    /// Places the transform at the touch point plus offset. For the board the result is clamped,
    /// and for pieces a trail of positions is recorded while NewRay.flag is false.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 cursorPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + offset;

		// `camera` is the Camera on this script's own GameObject, and its orthographic size picks
		// the clamp box.
		if (t1.name == "GameObject") 
		{
            // Zoom bands and limits: above 14.4 up to 15 gives 0; 14–14.4 gives ±1; 13–14 gives
            // ±2; 12–13 gives ±3; 11–12 gives x ±3, y ±4; 10–11 gives x ±4, y ±5; 9–10 gives x ±4,
            // y ±6; 8–9 gives x ±5, y ±7. Outside 8–15 the board is not moved. Example: size 12.5
            // with target (4.2, -3.6) places the board at (3, -3).
            if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15.0)
			{

				if (cursorPosition.x >0){
					cursorPosition.x =0;
				}
				if (cursorPosition.x <-0){
					cursorPosition.x =-0;
				}


				if (cursorPosition.y >0){
					cursorPosition.y =0;
				}
				if (cursorPosition.y <-0){
					cursorPosition.y =-0;
				}
				t1.position = cursorPosition;
			}
            if (camera.orthographicSize >= 14.0 && camera.orthographicSize <= 14.4)
            {

				if (cursorPosition.x >1){
					cursorPosition.x =1;
				}
				if (cursorPosition.x <-1){
					cursorPosition.x =-1;
				}


				if (cursorPosition.y >1){
					cursorPosition.y =1;
				}
				if (cursorPosition.y <-1){
					cursorPosition.y =-1;
				}
				t1.position = cursorPosition;
			}

            if (camera.orthographicSize >= 13.0 && camera.orthographicSize < 14)
            {
				if (cursorPosition.x >2){
					cursorPosition.x =2;
				}
				if (cursorPosition.x <-2){
					cursorPosition.x =-2;
				}


				if (cursorPosition.y >2){
					cursorPosition.y =2;
				}
				if (cursorPosition.y <-2){
					cursorPosition.y =-2;
				}
				t1.position = cursorPosition;
			}
            if (camera.orthographicSize >= 12.0 && camera.orthographicSize < 13)
            {
                if (cursorPosition.x > 3)
                {
                    cursorPosition.x = 3;
                }
                if (cursorPosition.x < -3)
                {
                    cursorPosition.x = -3;
                }

                if (cursorPosition.y > 3)
                {
                    cursorPosition.y = 3;
                }
                if (cursorPosition.y < -3)
                {
                    cursorPosition.y = -3;
                }
                t1.position = cursorPosition;
            }
            if (camera.orthographicSize >= 11.0 && camera.orthographicSize < 12)
            {
                if (cursorPosition.x > 3)
                {
                    cursorPosition.x = 3;
                }
                if (cursorPosition.x < -3)
                {
                    cursorPosition.x = -3;
                }

                if (cursorPosition.y > 4)
                {
                    cursorPosition.y = 4;
                }
                if (cursorPosition.y < -4)
                {
                    cursorPosition.y = -4;
                }
                t1.position = cursorPosition;
            }
			if (camera.orthographicSize >= 10.0 && camera.orthographicSize < 11)
			{
				if (cursorPosition.x > 4)
				{
					cursorPosition.x = 4;
				}
				if (cursorPosition.x < -4)
				{
					cursorPosition.x = -4;
				}

				if (cursorPosition.y > 5)
				{
					cursorPosition.y = 5;
				}
				if (cursorPosition.y < -5)
				{
					cursorPosition.y = -5;
				}
				t1.position = cursorPosition;
			}
            if (camera.orthographicSize >= 9.0 && camera.orthographicSize < 10)
            {
                if (cursorPosition.x > 4)
                {
                    cursorPosition.x = 4;
                }
                if (cursorPosition.x < -4)
                {
                    cursorPosition.x = -4;
                }

                if (cursorPosition.y > 6)
                {
                    cursorPosition.y = 6;
                }
                if (cursorPosition.y < -6)
                {
                    cursorPosition.y = -6;
                }
                t1.position = cursorPosition;
            }
			if (camera.orthographicSize >= 8.0 && camera.orthographicSize < 9)
			{
				if (cursorPosition.x > 5)
				{
					cursorPosition.x = 5;
				}
				if (cursorPosition.x < -5)
				{
					cursorPosition.x = -5;
				}

				if (cursorPosition.y > 7)
				{
					cursorPosition.y = 7;
				}
				if (cursorPosition.y < -7)
				{
					cursorPosition.y = -7;
				}
				t1.position = cursorPosition;
			}
         
           
		}
		else
		{
			// Pieces follow the touch without limits.
			t1.position = cursorPosition;
			// Entries are added only while NewRay.flag is false, so after the flag turns on pos
			// holds the last spots reached before it did.
			if (!NewRay.flag)
			{	if(i ==-1)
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
                // j follows i so ObjEnded begins backing up from the newest entry.
                j = i;
				
			}
            // Keeps the match flags in step with the layout on every drag frame.
            JoiningFlag();
			
		}
    }

    /// <summary>
    /// Mathf.Round snaps to whole units and sends .5 to the even integer, so (2.6, -1.4) becomes
    /// (3, -1) and 2.5 becomes 2.
    /// </summary>
    void ObjEnded(Transform t1)
    {
        float x = Mathf.Round(t1.position.x), y = Mathf.Round(t1.position.y);
		// The board keeps its z and only snaps x and y.
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);

		}
        {

            if (t1.name != "GameObject")
            {
                // If NewRay.flag is set at release, the piece goes back to its grab position when
                // nothing was recorded, otherwise to the newest recorded point rounded.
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


                // While NewRay.flag is set, this block backs the piece up by up to two more
                // recorded points at z = -1, falling back to scanPos when j passes below 0.
                // Example: with j = 3 it ends at pos[1], and with j = 0 it ends at scanPos. Each
                // branch clears NewRay.doray.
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
                    // Here t is the same transform Update passed in as t1, so this keeps the
                    // snapped x and y and only changes z to -1.
                    t1.position = new Vector3(t1.position.x, t.position.y, -1);
                    NewRay.doray = false;
                }
            }
        }


    }

	/// <summary>
	/// Countdown state shared by Update and Join: w arms it on release and wait counts frames.
	/// </summary>
	bool w=false;
	int wait=0;

    void Join()
    {
		// fath starts as the board so the completion block still has a parent to collect from if
		// no group joins in this call.
		Transform fath=plane;
		
	JoiningFlag ();
	JoiningFlag ();
        // For each pending group whose flags are all true, the connect clip plays (subject to w1).
        // Every descendant of the group's H-transforms except the root is moved under the parent
        // of its matching M-transform, and "Run"-tagged renderers are shown. The group's bool is
        // then cleared so it joins once.
        if (fou&&FuR&&FdR&&FtR)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.MuR.parent;
            // GetComponentsInChildren returns an array collected before reparenting, so detaching
            // inside the loop still visits every entry. DetachChildren plus reparenting leaves
            // each descendant directly under fath.
            var child = ForJoin51.HuR.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.HuR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.HdR.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.HdR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.HtR.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.HtR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            fou = false;
        }
        // Same joining pattern for the two-piece mas group.
        if (mas&&Fs1R&&Fa2R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.Ms1R.parent;
            var child = ForJoin51.Hs1R.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.Hs1R.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.Ha2R.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.Ha2R.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            mas = false;
        }
        // Same joining pattern for the two-piece eye group.
        if (eye&&FyR&&Fi3R)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.MyR.parent;
            var child = ForJoin51.HyR.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.HyR.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.Hi3R.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.Hi3R.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            eye = false;
        }
		
        // Same pattern for oin, whose flags come from x-alignment checks in JoiningFlag.
        if (oin&&FiD&&Ft1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.MiD.parent;
            var child = ForJoin51.HiD.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.HiD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.Ht1D.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.Ht1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            oin = false;
        }
		
        // The three-piece lip group reveals "RunU"-tagged renderers for HsD and "Run" for the
        // other two.
        if (lip&&Fi1D&&FsD&&FcD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.Mi1D.parent;
            var child = ForJoin51.Hi1D.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.Hi1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.HsD.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {
                
                if (c.name != ForJoin51.HsD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "RunU")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.HcD.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {

                if (c.name != ForJoin51.HcD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            lip = false;

        }
        if (per&&FrD&&Fu1D)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.MrD.parent;
            var child = ForJoin51.HrD.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {

                if (c.name != ForJoin51.HrD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            child = ForJoin51.Hu1D.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {

                if (c.name != ForJoin51.Hu1D.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "Run")
                        c.renderer.enabled = true;
                }
            }
            
            per = false;
        }
		
        // The single-piece koh group reveals "RunL"-tagged renderers.
        if (koh&&FhD)
        {
            count++;
            if (count < w1)
            {
                audio.clip = connect;
                audio.Play();
            }
            fath = ForJoin51.MhD.parent;
            var child = ForJoin51.HhD.transform.GetComponentsInChildren<Transform>();
            foreach (var c in child)
            {

                if (c.name != ForJoin51.HhD.transform.name)
                {
                    c.DetachChildren();
                    c.parent = fath;
                    if (c.tag == "RunL")
                        c.renderer.enabled = true;
                }
            }
            koh = false;
        }
        // Runs once, when the last group is joined. fath is then the parent from the last group
        // joined in this call, and everything under it (including fath unless it shares mid's
        // name) moves under mid.
        if (!fou && !mas && !eye && !oin && !lip && !per && !koh && music)
		{
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
            back.collider.enabled = false;
            hcoin.renderer.enabled = false;
            rajmudra.renderer.enabled = false;
            rajmudra.collider.enabled = false;
            bulb.renderer.enabled = false;
            bulb.collider.enabled = false;

            // Pinch zoom, back click and the side buttons are disabled so the solved scene cannot
            // be zoomed or left through them.
            GetComponent<BackClick>().enabled = false;
			audio.clip=success;
			audio.Play();
			
            p.enabled = true;
            p.renderer.enabled = true;
            p1.enabled = true;
            p1.renderer.enabled = true;
            p2.enabled = true;
            p2.renderer.enabled = true;
            p3.enabled = true;
            p3.renderer.enabled = true;

			var child=	fath.transform.GetComponentsInChildren<Transform>();
			foreach (var c in child)
			{

				if (c.name != mid.name)
				{
					c.DetachChildren();
					c.parent = mid;
				}
			}
			// mid, the board and the zoom are reset; size 12 falls in the ±3 board clamp band.
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool ("on",true);
			over=true;
			levelno = Application.loadedLevel + 1;
			// Same first-clear test as the coin award in Update, so soldavik_demo.dowork is set only
			// when the level has not been cleared before.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}
                FlurryManager.logEvent("Level "+lno);

				// The totals are read from PlayerPrefs here, before the continuation, which may
				// run off the main thread where PlayerPrefs cannot be used. The first
				// UserDataTable row with the current user's name is then updated.
				ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync ().ContinueWith (t => {
					ParseObject obj = t.Result;
				    obj["total_coin_count"]=totalCoins;
                    obj["total_hint_used_count"] = totalHints;
					obj.SaveAsync();
				});

            
        }
	}

	/// <summary>
	/// Recomputes the match flags of every pending group; a joined group's flags keep their last
	/// value. A flag is true only when the pair's ForJoin51 distance is strictly below 0.6, the
	/// H-transform's collider has the expected name, and one coordinate equals the M-transform's.
	/// </summary>
	void JoiningFlag()
	{
		// D-suffixed pairs compare x. Equality is exact, so ObjEnded's whole-number rounding is
		// what lets a dropped piece line up. Example: DiD 0.4, collider "n2" and equal x give FiD
		// true, while DiD of 0.6 gives false.
		if (oin) {
			if (ForJoin51.DiD < 0.6f && ForJoin51.HiD.collider.name == "n2") {
				if (ForJoin51.HiD.collider.transform.position.x == ForJoin51.MiD.position.x) {
					FiD = true;
				} else {
					FiD = false;
				}
			} else {
				FiD = false;
			}
			if (ForJoin51.Dt1D < 0.6f && ForJoin51.Ht1D.collider.name == "m") {
				if (ForJoin51.Ht1D.collider.transform.position.x == ForJoin51.Mt1D.position.x) {
					Ft1D = true;
				} else {
					Ft1D = false;
				}
			} else {
				Ft1D = false;
			}
		}
		if (lip) {
			if (ForJoin51.Di1D < 0.6f && ForJoin51.Hi1D.collider.name == "p") {
				if (ForJoin51.Hi1D.collider.transform.position.x == ForJoin51.Mi1D.position.x) {
					Fi1D = true;
				} else {
					Fi1D = false;
				}
			} else {
				Fi1D = false;
			}
			if (ForJoin51.DsD < 0.6f && ForJoin51.HsD.collider.name == "t4") {
				if (ForJoin51.HsD.collider.transform.position.x == ForJoin51.MsD.position.x) {
					FsD = true;
				} else {
					FsD = false;
				}
			} else {
				FsD = false;
			}
			if (ForJoin51.DcD < 0.6f && ForJoin51.HcD.collider.name == "k") {
				if (ForJoin51.HcD.collider.transform.position.x == ForJoin51.McD.position.x) {
					FcD = true;
				} else {
					FcD = false;
				}
			} else {
				FcD = false;
			}
		}
		if (per) {
			if (ForJoin51.DrD < 0.6f && ForJoin51.HrD.collider.name == "f") {
				if (ForJoin51.HrD.collider.transform.position.x == ForJoin51.MrD.position.x) {
					FrD = true;
				} else {
					FrD = false;
				}
			} else {
				FrD = false;
			}
			if (ForJoin51.Du1D < 0.6f && ForJoin51.Hu1D.collider.name == "m2") {
				if (ForJoin51.Hu1D.collider.transform.position.x == ForJoin51.Mu1D.position.x) {
					Fu1D = true;
				} else {
					Fu1D = false;
				}
			} else {
				Fu1D = false;
			}
		}

		if (koh) {
			if (ForJoin51.DhD < 0.6f && ForJoin51.HhD.collider.name == "l1") {
				if (ForJoin51.HhD.collider.transform.position.x == ForJoin51.MhD.position.x) {
					FhD = true;
				} else {
					FhD = false;
				}
			} else {
				FhD = false;
			}
		}
		// R-suffixed pairs compare y instead of x, with the same strict 0.6 limit and
		// collider-name check.
		if (fou) {
			if (ForJoin51.DuR < 0.6f && ForJoin51.HuR.collider.name == "n") {
				if (ForJoin51.HuR.collider.transform.position.y == ForJoin51.MuR.position.y) {
					FuR = true;
				} else {
					FuR = false;
				}
			} else {
				FuR = false;
			}
			if (ForJoin51.DdR < 0.6f && ForJoin51.HdR.collider.name == "a") {
				if (ForJoin51.HdR.collider.transform.position.y == ForJoin51.MdR.position.y) {
					FdR = true;
				} else {
					FdR = false;
				}
			} else {
				FdR = false;
			}
			if (ForJoin51.DtR < 0.6f && ForJoin51.HtR.collider.name == "i1") {
				if (ForJoin51.HtR.collider.transform.position.y == ForJoin51.MtR.position.y) {
					FtR = true;
				} else {
					FtR = false;
				}
			} else {
				FtR = false;
			}
		}
		if (mas) {
			if (ForJoin51.Ds1R < 0.6f && ForJoin51.Hs1R.collider.name == "c") {
				if (ForJoin51.Hs1R.collider.transform.position.y == ForJoin51.Ms1R.position.y) {
					Fs1R = true;
				} else {
					Fs1R = false;
				}
			} else {
				Fs1R = false;
			}
			if (ForJoin51.Da2R < 0.6f && ForJoin51.Ha2R.collider.name == "r") {
				if (ForJoin51.Ha2R.collider.transform.position.y == ForJoin51.Ma2R.position.y) {
					Fa2R = true;
				} else {
					Fa2R = false;
				}
			} else {
				Fa2R = false;
			}
		}
		if (eye) {
			if (ForJoin51.DyR < 0.6f && ForJoin51.HyR.collider.name == "e2") {
				if ((ForJoin51.HyR.collider.transform.position.y == ForJoin51.MyR.position.y)) {
					FyR = true;
				} else {
					FyR = false;
				}
			} else {
				FyR = false;
			}
			if (ForJoin51.Di3R < 0.6f && ForJoin51.Hi3R.collider.name == "n4") {
				if (ForJoin51.Hi3R.collider.transform.position.y == ForJoin51.Mi3R.position.y) {
					Fi3R = true;
				} else {
					Fi3R = false;
				}
			} else {
				Fi3R = false;
			}
		}

	}
}

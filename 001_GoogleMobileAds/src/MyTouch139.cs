/*
 * Runs a touch puzzle scene in which pieces are dragged by one finger and joined into groups.
 * Update picks the touched object by raycast and passes its parent through ObjBegan, ObjMove and
 * ObjEnded, while the transform named "GameObject" is panned within bounds set by the camera's
 * orthographic size. Each drag frame, JoiningFlag recomputes per-piece flags from ForJoin139's
 * static members. A few frames after each release, Join reparents every group whose flags all hold
 * and clears that group's static flag (asc, lac, cor, tan, conc). Once all five are false, Join
 * plays the completion effects, starts the timer Update counts to show the level-complete
 * animator, and pushes coin and hint totals to a Parse table.
 */
using UnityEngine;
using Parse;

public class MyTouch139 : MonoBehaviour {
	/// <summary>
	/// Group flags: each is set true in Start and set false by Join once its pieces are joined.
	/// While any is true, Update keeps handling touches and JoiningFlag keeps refreshing that
	/// group's piece flags. Being static, they keep their values across scene loads, which is why
	/// Start resets them.
	/// </summary>
	public static bool asc;
	public static bool lac;
	public static bool cor;
	public static bool tan;
	public static bool conc;
	/// <summary>
	/// Piece flags for groups asc (FsR, FrR), lac (Fa1R, Ft1R) and cor (Fo1R, Fr2R, Fs1R);
	/// JoiningFlag sets these by comparing y positions.
	/// </summary>
	bool FsR = false;
	bool FrR = false;
	bool Fa1R = false;
	bool Ft1R = false;
	bool Fo1R = false;
	bool Fr2R = false;
	bool Fs1R = false;
	
	/// <summary>
	/// Piece flags for groups tan (FaD, Fn1D) and conc (Fn2D, Fn3D, Fr1D, Ft3D); JoiningFlag sets
	/// these by comparing x positions.
	/// </summary>
	bool FaD = false;
	bool Fn1D = false;
	bool Fn2D = false;
	bool Fn3D = false;
	bool Fr1D = false;
	bool Ft3D = false;
	
	
	/// <summary>
	/// Index in pos of the position ObjEnded falls back to; -1 means nothing has been recorded for
	/// the current drag.
	/// </summary>
	int j;
	/// <summary>
	/// Stays true until the completion block in Join runs, so that block runs at most once per
	/// scene.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// scanPos, offset and screenPoint are written by ObjBegan and read by ObjMove, so a drag only
	/// follows the finger correctly if ObjBegan ran for the same touch.
	/// </summary>
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint ;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Set false as soon as two or more fingers are down and true again only once none are, so a
	/// pinch cannot turn into a drag when one finger lifts first.
	/// </summary>
	bool mov;
	/// <summary>
	/// Index of the last entry written to pos; Update resets it to -1 at the start of each drag.
	/// </summary>
	private int i=-1;
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame counter in Update; work gates all touch handling and is cleared once
	/// the level-complete animator is shown.
	/// </summary>
	public static bool over;
	public static bool work;
    int timer;
    Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far. The connect sound plays only while count &lt; w1 (5). With
	/// five groups, the fifth join brings count to 5 and plays no connect sound; the success clip
	/// plays in its place.
	/// </summary>
	private int count;
	/// <summary>
	/// After a release, w is set and wait counts frames. Release at frame N leaves wait at 6 on
	/// frame N+6, which is when Join runs.
	/// </summary>
	private int wait;
	bool w;
	
	public AudioClip connect;
	public AudioClip success;
	
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	
	private int w1=5;
	/// <summary>
	/// Drag history of a piece's positions, filled by ObjMove and read back by ObjEnded.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// Caches scene objects by name. GameObject.Find returns null for a missing name, so the
	/// GetComponent calls here throw if any object is absent.
	/// </summary>
	void Start(){
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Resets the static group flags, which would otherwise carry their values from an earlier
		// play of the scene.
		conc=tan=cor=lac=asc=true;
		FsR = FrR = Fa1R = Ft1R = Fo1R = Fr2R = Fs1R = FaD = Fn1D = Fn2D = Fn3D = Fr1D = Ft3D = false;
		music=true;
		// For Level Completion
		lno = Application.loadedLevel;
		print(lno);
		// The four end emitters stay stopped and hidden until Join enables them on completion.
		p.enabled = false;
		p.renderer.enabled=false;
		p1.enabled = false;
		p1.renderer.enabled=false;
		p2.enabled = false;
		p2.renderer.enabled=false;
		p3.enabled = false;
		p3.renderer.enabled=false;
		count = 0;
		mov = true;
        light.SetBool("on", false);
        over = false;
        timer = 0;
        work = true;
	}
	void Update () {
        // Coin award when soldavik_demo.incr_coin is set. It pays 5 coins only if the stored
        // LevelCount is not past this level. For example, at level index 3 with LevelCount 3,
        // coins rise by 5 and LevelCount becomes 4; on a replay, 4 <= 3 fails and no coins are
        // paid. The flag is cleared either way, so each request is handled once.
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
            // Counts frames after completion. Once timer passes 180, the level-complete animator
            // is switched on and work blocks further drags. timer is not reset, so the block keeps
            // repeating each frame after that.
            if (over)
            {
                timer++;
            }
            if (timer > 180)
            {
                over = false;
                work = false;
                level.GetComponent<Animator>().SetBool("on", true);
                onhit.isadd = true;
            }
            // Tracks multi-touch state before the single-touch check below.
            int touchCount = Input.touchCount;
            if (touchCount == 0)
                mov = true;
            if (touchCount >= 2)
                mov = false;
            // Touches are handled only while at least one group is still unjoined.
            if (asc == false && lac == false && cor == false && tan == false && conc == false)
            {
            }
            else
            {
                if (mov == true && work == true && touchCount == 1)
                {
                    var touch = Input.GetTouch(0);
                    if (touch.phase == TouchPhase.Began)
                    {
                        // Cleared so that the Moved, Stationary and Ended phases do nothing when
                        // the Began raycast hit nothing.
                        g = null;
                        Ray ray = Camera.main.ScreenPointToRay(touch.position);
                        RaycastHit hit;
                        if (Physics.Raycast(ray, out hit))
                        {
                            g = hit.collider.gameObject;
                            // Hits on objects with these names are not dragged through this path;
                            // a hit on "Plane" is handled separately below.
                            if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                            {
                                // The dragged transform is the parent of the hit collider, not the
                                // collider's own object.
                                t = g.transform.parent;
                                // Starts a fresh drag history for the new piece.
                                i = j = -1;
                                print(t.name);
                                // Parents with these names are left where they are; the assignment
                                // rewrites the same position.
                                if (t.name == "Pause" || t.name =="LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                                {
                                    t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                                }
                                else if (t.name != "ref")
                                {
                                    // The held piece is pulled to z = -2; ObjEnded sets it back to
                                    // z = -1 on release.
                                    t.position = new Vector3(t.position.x, t.position.y, -2);
                                    ObjBegan(t);
                                }
                            }
                            // A hit on "Plane" drags its parent without changing z.
                            if (g.name == "Plane")
                            {
                                t = g.transform.parent;
                                ObjBegan(t);
                            }
                        }
                    }
                    // Moved and Stationary both call ObjMove, so the piece tracks the finger every
                    // frame the touch lasts. g and t still hold what the Began phase picked.
                    if (touch.phase == TouchPhase.Moved && g != null)
                    {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else if (t.name != "ref")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane")
                            ObjMove(t);
                    }
                    if (touch.phase == TouchPhase.Stationary && g != null)
                    {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else if (t.name != "ref")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                        }
                        if (g.name == "Plane")
                            ObjMove(t);
                    }
                    // On release the piece is settled by ObjEnded, and w schedules Join a few
                    // frames later.
                    if (touch.phase == TouchPhase.Ended && g != null)
                    {
                        if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
                        {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                            }
                            else if (t.name != "ref")
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjEnded(t);
                            }
                        }
                        if (g.name == "Plane")
                            ObjEnded(t);
                        w = true;
                    }
                }
            }
	}
	/// <summary>
	/// Stores the world-space offset between the piece and the finger, taken at the piece's screen
	/// depth, so the grab point is kept while dragging. For example, a piece at (3,2) with the
	/// finger mapping to (2.5,2) gives an offset of (0.5,0); if the finger then maps to (4,1), the
	/// piece moves to (4.5,1).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = (Vector3)t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3( Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z) );
		// Start position, used by ObjEnded when NewRay.flag is set and no history was recorded.
		TempPos = t1.position;
	}
	void ObjMove(Transform t1)
	{
		// Uses the depth saved by ObjBegan, so the finger stays on the same plane as the piece.
		Vector3 curScreenPoint = new Vector3( Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// Pans "GameObject" with clamps that widen as orthographicSize shrinks: 0 above 14.4, ±1
		// down to 14, and so on to x ±5, y ±7 for [8,9). For example, at size 10.5 a target of
		// (6,-7) becomes (4,-5). For sizes outside 8 to 15 no branch matches and the position is
		// not updated.
		if(t1.name=="GameObject")
		{
			// For Camera Movement
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{
				if(curPosition.x>0) curPosition.x=0;		if(curPosition.x<(-0)) curPosition.x=(-0);
				if(curPosition.y>0) curPosition.y=0;		if(curPosition.y<(-0)) curPosition.y=(-0);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f)
			{
				if(curPosition.x>1) curPosition.x=1;		if(curPosition.x<(-1)) curPosition.x=(-1);
				if(curPosition.y>1) curPosition.y=1;		if(curPosition.y<(-1)) curPosition.y=(-1);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(curPosition.x>2) curPosition.x=2;		if(curPosition.x<(-2)) curPosition.x=(-2);
				if(curPosition.y>2) curPosition.y=2;		if(curPosition.y<(-2)) curPosition.y=(-2);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curPosition.x>3) curPosition.x=3;		if(curPosition.x<(-3)) curPosition.x=(-3);
				if(curPosition.y>3) curPosition.y=3;		if(curPosition.y<(-3)) curPosition.y=(-3);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curPosition.x>3) curPosition.x=3;		if(curPosition.x<(-3)) curPosition.x=(-3);
				if(curPosition.y>4) curPosition.y=4;		if(curPosition.y<(-4)) curPosition.y=(-4);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(curPosition.x>4) curPosition.x=4;		if(curPosition.x<(-4)) curPosition.x=(-4);
				if(curPosition.y>5) curPosition.y=5;		if(curPosition.y<(-5)) curPosition.y=(-5);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(curPosition.x>4) curPosition.x=4;		if(curPosition.x<(-4)) curPosition.x=(-4);
				if(curPosition.y>6) curPosition.y=6;		if(curPosition.y<(-6)) curPosition.y=(-6);
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curPosition.x>5) curPosition.x=5;		if(curPosition.x<(-5)) curPosition.x=(-5);
				if(curPosition.y>7) curPosition.y=7;		if(curPosition.y<(-7)) curPosition.y=(-7);
				t1.position=curPosition;
			}
		}
		else
		{
			// Other pieces follow the finger with no clamp.
			t1.position = curPosition;
			// While NewRay.flag is false, positions are recorded into pos, adding an entry only
			// when the piece has moved since the last one. j follows i, so it points at the newest
			// entry. While the flag is true, recording stops and j keeps the last position
			// recorded without the flag.
			if(!NewRay.flag)
			{
				if(i==-1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position!=TempPos)
				{
				i++;

				TempPos = t1.position;
				pos[i] = TempPos;
				}
				j=i;
			}
			// Piece flags are refreshed on every drag frame, so Join sees flags from the last
			// frame the piece moved.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Settles a released piece onto whole-unit coordinates. For example, (2.6,-1.4) becomes
	/// (3,-1).
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x1 = Mathf.Round(t1.position.x);
		float y1 = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(x1, y1, t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the piece returns to its start position if nothing was
			// recorded, or to the rounded last recorded position.
			if(NewRay.flag)
			{
				if(j==-1)
					t1.position = TempPos;
				else
					t1.position = new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
			}
			else
				t1.position = new Vector3(x1, y1, -2);
		
		// Second pass that sets z to -1. With NewRay.flag set and history present, j steps back by
		// up to two entries. For example, j = 5 ends at pos[3], and j = 1 ends at pos[0].
		// NewRay.doray is cleared on every path here.
		if(NewRay.flag)
		{
			if(j==-1)
			{
				t1.position = new Vector3 (TempPos.x,TempPos.y,-1);
				NewRay.doray=false;
			}
	
			else
			{
				if(j>0) j--;
				t1.position = new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				
				if(NewRay.flag)
				{
					if(j==-1)
					{
						t1.position = new Vector3 (TempPos.x,TempPos.y,-1);
					}
					else
					{
						if(j>0) j--;
						t1.position = new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
			
					}
				}
				
				
				NewRay.doray=false;
			}
	
		}

		else
		{
		// Keeps the rounded x and y and lowers the piece to z = -1. Update calls this with t, so t
		// and t1 are the same transform here.
		t1.position = new Vector3(t1.position.x,t.position.y,-1);
		NewRay.doray=false;
		}
		}
	}
	/// <summary>
	/// Runs once, on the sixth frame after a release. tpar starts as plane and is replaced by the
	/// parent of each group's M transform as that group joins, so the completion block uses the
	/// parent from the last group joined in this call.
	/// </summary>
	void Join()
	{
		Transform tpar=plane;
		JoiningFlag();
		JoiningFlag();
		{
            //head-1
			if(MyTouch139.asc == true && FsR == true && FrR == true)
			{
				count++;
				if(count<w1){
					audio.clip = connect;
					audio.Play();
				}
				tpar = ForJoin139.MsR.parent;
				// GetComponentsInChildren includes the root itself, which the name check skips.
				// Each descendant is first stripped of its children and then reparented under
				// tpar. The stripped children stay in cap and are reparented in their own turn, so
				// the whole hierarchy ends up flat under tpar.
				Transform[] cap = ForJoin139.HsR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.HsR.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						// Only descendants tagged "Run" have their renderer switched on.
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				
				cap = ForJoin139.HrR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.HrR.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				asc = false;
			}
            //head-2
            if (MyTouch139.lac == true && Fa1R == true && Ft1R == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                tpar = ForJoin139.Ma1R.parent;
                Transform[] cap = ForJoin139.Ha1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t in cap)
                {
                    if (t.name != ForJoin139.Ha1R.transform.name)
                    {
                        t.DetachChildren();
                        t.parent = tpar;
                        if (t.tag == "Run")
                        {
                            t.renderer.enabled = true;
                        }
                    }
                }

                cap = ForJoin139.Ht1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t in cap)
                {
                    if (t.name != ForJoin139.Ht1R.transform.name)
                    {
                        t.DetachChildren();
                        t.parent = tpar;
                        if (t.tag == "Run")
                        {
                            t.renderer.enabled = true;
                        }
                    }
                }
                lac = false;
            }
            //head-3
            if (MyTouch139.cor == true && Fo1R == true && Fr2R == true && Fs1R == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                tpar = ForJoin139.Mo1R.parent;
                Transform[] cap = ForJoin139.Ho1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t in cap)
                {
                    if (t.name != ForJoin139.Ho1R.transform.name)
                    {
                        t.DetachChildren();
                        t.parent = tpar;
                        // In this group the Ho1R descendants are shown by the "RunR" tag, while
                        // the other two use "Run".
                        if (t.tag == "RunR")
                        {
                            t.renderer.enabled = true;
                        }
                    }
                }

                cap = ForJoin139.Hr2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t in cap)
                {
                    if (t.name != ForJoin139.Hr2R.transform.name)
                    {
                        t.DetachChildren();
                        t.parent = tpar;
                        if (t.tag == "Run")
                        {
                            t.renderer.enabled = true;
                        }
                    }
                }

                cap = ForJoin139.Hs1R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform t in cap)
                {
                    if (t.name != ForJoin139.Hs1R.transform.name)
                    {
                        t.DetachChildren();
                        t.parent = tpar;
                        if (t.tag == "Run")
                        {
                            t.renderer.enabled = true;
                        }
                    }
                }
                cor = false;
            }
            //head-4
			if(MyTouch139.tan == true && FaD == true && Fn1D == true)
			{
				count++;
				if(count<w1){
					audio.clip = connect;
					audio.Play();
				}
				tpar = ForJoin139.MaD.parent;
				Transform[] cap = ForJoin139.HaD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.HaD.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				
				cap = ForJoin139.Hn1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.Hn1D.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						// Hn1D descendants are shown by the "RunD" tag.
						if(t.tag=="RunD")
						{
							t.renderer.enabled = true;
						}
					}
				}
				tan = false;
			}
            //head-5
			if(MyTouch139.conc == true && Fn2D == true && Fn3D == true && Fr1D == true && Ft3D == true)
			{
				count++;
				if(count<w1){
					audio.clip = connect;
					audio.Play();
				}
				tpar = ForJoin139.Mn2D.parent;
				Transform[] cap = ForJoin139.Hn2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.Hn2D.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				
				cap = ForJoin139.Hn3D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.Hn3D.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}

				cap = ForJoin139.Hr1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.Hr1D.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}

				cap = ForJoin139.Ht3D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != ForJoin139.Ht3D.transform.name)
					{
						t.DetachChildren();
						t.parent = tpar;
						if(t.tag=="Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				conc= false;
			}
			
			// Completion, guarded by music so it runs once. It turns off pinch zoom, the back
			// handler and the back, hcoin, rajmudra and bulb objects, along with their colliders
			// where present. It then plays the success clip and starts the four end emitters.
			if(asc==false && lac==false && cor == false && tan == false && conc == false && music == true)
			{
				pinch =  GetComponent <PinchZoom>();
				pinch.enabled = false;
				music=false;
                back.renderer.enabled = false;
                back.collider.enabled = false;
                hcoin.renderer.enabled = false;
                rajmudra.renderer.enabled = false;
                rajmudra.collider.enabled = false;
                bulb.renderer.enabled = false;
                bulb.collider.enabled = false;
                GetComponent<BackClick>().enabled = false;
				audio.clip= success;
				audio.Play();
				p.enabled=true;
				p.renderer.enabled=true;
				p1.enabled=true;
				p1.renderer.enabled=true;
				p2.enabled=true;
				p2.renderer.enabled=true;
				p3.enabled=true;
				p3.renderer.enabled=true;

				// Flattens every transform under tpar into mid, then centres mid and plane and
				// sets the orthographic size to 12, which falls in ObjMove's ±3 pan band.
				Transform[] cap = tpar.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in cap)
				{
					if(t.name != mid.name)
					{
						t.DetachChildren();
						t.parent = mid;
					}
				}
				mid.position = new Vector3(0,0,mid.position.z);
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
                light.SetBool("on", true);
                // Starts the frame counter that Update uses to show the level-complete animator.
                over = true;
				
				levelno = Application.loadedLevel+1;
                // This uses the same LevelCount check as the coin award in Update, so
                // soldavik_demo.dowork is set only on a first clear.
                if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
                {
                    soldavik_demo.dowork = true;
                }
				// Logs the level index that Start read from Application.loadedLevel.
				FlurryManager.logEvent("Level "+lno);
                
                // The coin and hint totals written are read from PlayerPrefs when the query
                // is sent, and they go to the row whose user_name matches the current user.
                var user_data = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                int totalCoins = PlayerPrefs.GetInt("coins");
                int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
                user_data.FirstAsync().ContinueWith(t =>
                {
                    // t here is the completed query task passed by ContinueWith, not the transform
                    // field t.
                    ParseObject first = t.Result;
                    first["total_coin_count"] = totalCoins;
                    first["total_hint_used_count"] = totalHints;
                    first.SaveAsync();
                });
			}
            
		}
	}
	/// <summary>
	/// Refreshes the piece flags of each group that is still unjoined. A flag is true only when
	/// three checks all pass: ForJoin139's value for that piece is below 0.6, the H transform's
	/// collider has the expected name, and one coordinate of that collider's transform exactly
	/// equals the M transform's. That coordinate is x for tan and conc, and y for asc, lac and cor.
	/// For example, with DaD 0.4, a collider named "n" and both x values at 3, FaD is true; with
	/// DaD at 0.7 it is false whatever the rest.
	/// </summary>
	void JoiningFlag()
	{
		if(tan == true)
		{
			// The coordinate test is an exact float comparison, so it passes only when both
			// transforms sit on the very same x.
			if(ForJoin139.DaD<0.6)
			{
				if(ForJoin139.HaD.collider.name=="n" && ForJoin139.HaD.collider.transform.position.x==ForJoin139.MaD.position.x){
					FaD = true;
				}
				else
				{
					FaD=false;
				}
			}
				else{	FaD=false; }
			if(ForJoin139.Dn1D<0.6)
			{
				if(ForJoin139.Hn1D.collider.name=="i" && ForJoin139.Hn1D.collider.transform.position.x==ForJoin139.Mn1D.position.x){
					Fn1D = true;
				}
				else
				{
					Fn1D=false;
				}
			}
			else
			{ Fn1D=false; }
		}
		// All four conc flags must hold for Join to join this group.
		if(conc == true)
		{
			if(ForJoin139.Dn2D<0.6)
			{
				if(ForJoin139.Hn2D.collider.name=="c6" && ForJoin139.Hn2D.collider.transform.position.x==ForJoin139.Mn2D.position.x){
					Fn2D = true;
				}
				else
				{
					Fn2D=false;
				}
			}
			else{	Fn2D=false; }
			if(ForJoin139.Dn3D<0.6)
			{
				if(ForJoin139.Hn3D.collider.name=="t2" && ForJoin139.Hn3D.collider.transform.position.x==ForJoin139.Mn3D.position.x){
					Fn3D = true;
				}
				else
				{
					Fn3D=false;
				}
			}
			else{	Fn3D=false; }
			if(ForJoin139.Dr1D<0.6)
			{
				if(ForJoin139.Hr1D.collider.name=="a2" && ForJoin139.Hr1D.collider.transform.position.x==ForJoin139.Mr1D.position.x){
					Fr1D= true;
				}
				else
				{
					Fr1D=false;
				}
			}
			else{	Fr1D=false; }
			if(ForJoin139.Dt3D<0.6)
			{
				if(ForJoin139.Ht3D.collider.name=="e2" && ForJoin139.Ht3D.collider.transform.position.x==ForJoin139.Mt3D.position.x)
				{
					Ft3D= true;
				}
				else
				{
					Ft3D=false;
				}
			}
			else{	Ft3D=false; }
		}
        //head 1
		if(MyTouch139.asc == true)
		{
			// asc, lac and cor compare y positions instead of x.
			if(ForJoin139.DsR<0.6)
			{
				if(ForJoin139.HsR.collider.name=="c4" && ForJoin139.HsR.collider.transform.position.y==ForJoin139.MsR.position.y){
					FsR = true;
				}
				else
				{
					FsR=false;
				}
			}
			else{	FsR=false; }
			if(ForJoin139.DrR<0.6)
			{
				if(ForJoin139.HrR.collider.name=="b" && ForJoin139.HrR.collider.transform.position.y==ForJoin139.MrR.position.y){
					FrR = true;
				}
				else
				{
					FrR=false;
				}
			}
			else{	FrR=false; }
		}
        //head 2
        if (lac == true)
        {
            if (ForJoin139.Da1R < 0.6)
            {
                if (ForJoin139.Ha1R.collider.name == "c" && ForJoin139.Ha1R.collider.transform.position.y == ForJoin139.Ma1R.position.y)
                {
                    Fa1R = true;
                }
                else
                {
                    Fa1R = false;
                }
            }
            else { Fa1R = false; }
            if (ForJoin139.Dt1R < 0.6)
            {
                if (ForJoin139.Ht1R.collider.name == "i" && ForJoin139.Ht1R.collider.transform.position.y == ForJoin139.Mt1R.position.y)
                {
                    Ft1R = true;
                }
                else
                {
                    Ft1R = false;
                }
            }
            else{	Ft1R=false; }
        }
        
		// All three cor flags must hold for Join to join this group.
		if(MyTouch139.cor == true)
		{
			if(ForJoin139.Do1R<0.6)
			{
				if(ForJoin139.Ho1R.collider.name=="r1" && ForJoin139.Ho1R.collider.transform.position.y==ForJoin139.Mo1R.position.y){
					Fo1R = true;
				}
				else
				{
					Fo1R=false;
				}
			}
			else{	Fo1R=false; }
			if(ForJoin139.Dr2R<0.6)
			{
				if(ForJoin139.Hr2R.collider.name=="o2" && ForJoin139.Hr2R.collider.transform.position.y==ForJoin139.Mr2R.position.y){
					Fr2R = true;
				}
				else
				{
					Fr2R=false;
				}
			}
			else{	Fr2R=false; }
			if(ForJoin139.Ds1R<0.6)
			{
				if(ForJoin139.Hs1R.collider.name=="i2" && ForJoin139.Hs1R.collider.transform.position.y==ForJoin139.Ms1R.position.y){
					Fs1R = true;
				}
				else
				{
					Fs1R=false;
				}
			}
			else{	Fs1R=false; }
		}
	}
}

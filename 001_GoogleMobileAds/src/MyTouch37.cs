/*
 * Drives a single-touch drag puzzle in one Unity level. A touch raycasts to a piece, and ObjBegan
 * stores a grab offset. ObjMove then follows the finger and records a path in pos, and ObjEnded
 * either snaps the piece to whole units or rolls it back along that path while NewRay.flag is set.
 * Touches on the Plane collider pan that collider's parent instead, clamped by camera zoom. Six
 * frames after each release, Join runs JoiningFlag against values in ForJoin37 and reparents each
 * group whose links all line up, once per group. When all seven group flags are cleared, the level
 * finishes with effects, sound, analytics and a Parse save, and 180 frames later the LevelComplete
 * animator is switched on.
 */
using UnityEngine;
using Parse;
public class MyTouch37 : MonoBehaviour
{
	/// <summary>
	/// Index of the newest entry in pos; -1 means nothing has been recorded for the current drag.
	/// It is reset whenever a piece is touched.
	/// </summary>
	int i = -1;
	/// <summary>
	/// One flag per piece group, true while that group is still unjoined. Join clears each one
	/// once, and when all seven are false Update ignores touches.
	/// </summary>
	public static bool joh,nai,rom,ber,jak,ath,mad;
	/// <summary>
	/// Per-link readiness flags, recomputed by JoiningFlag from ForJoin37. Join needs every flag of
	/// a group to be true before it joins that group.
	/// </summary>
	private bool Fo2R, FoR, Fa1R, Fn1R, FsR, FuR, FiR, FaD, Fa3D, FtD, Fe3D, FeD, Fa2D, Fr1D;
	/// <summary>
	/// Rollback index into pos. It follows i while moves are recorded, and ObjEnded steps it back.
	/// </summary>
	int j;
	/// <summary>
	/// Guards the finish block in Join so that it runs once.
	/// </summary>
	bool music;
    /// <summary>
    /// Drag path buffer. ObjMove appends a position only when the piece has moved since the last
    /// entry.
    /// </summary>
    Vector3[] pos = new Vector3[ 5000];
    /// <summary>
    /// Join plays the connect clip while count is below this value, so it plays on joins one
    /// through seven.
    /// </summary>
    int w1=8;
    bool isdown;
    
    private Vector3 scanPos = new Vector3();
	private Vector3 offset;
	private Vector3 screenPoint ;
	private Vector3 TempPos,q;
	Vector3 Border;
	
	float l;
	Transform t;
	bool mov;
	
	/// <summary>
	/// The four end particle emitters stay hidden from Start until Join's finish block shows them.
	/// </summary>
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
	/// Set when the level finishes; while it is true, Update counts frames in timer.
	/// </summary>
	public static bool over;
	// Use this for initialization
	void Start ()
    {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Every group starts unjoined and every link unready. These statics are reset each time
		// this component starts.
		joh = nai = rom = ber = jak = ath = mad = true;
		Fo2R = FoR = Fa1R = Fn1R = FsR = FuR = FiR = FaD = Fa3D = FtD = Fe3D = FeD = Fa2D = Fr1D = false;
		music = true;
		// The level index, used later in the analytics event name.
		lno = Application.loadedLevel;
		print (lno);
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
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}
	/// <summary>
	/// Index of the next level, written both on finish and when coins are awarded.
	/// </summary>
	public static int levelno;
	int count;
	/// <summary>
	/// Touch dragging runs only while this is true. Update clears it once the post-finish delay has
	/// passed.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	/// <summary>
	/// w arms a per-frame countdown in wait after a release; Join runs once wait passes 5.
	/// </summary>
	int wait;
	bool w;
	/// <summary>
	/// Parent that gathers all the pieces on finish and is then centred at the origin.
	/// </summary>
	public Transform mid;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno,coin;

	// Update is called once per frame
	void Update ()
    {
		// Awards 5 coins once per level, and only when the stored LevelCount is at most this
		// level's index. For example, at level index 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4. A replay then finds 4 > 3 and awards nothing. The request flag is
		// cleared either way.
		if(soldavik_demo.incr_coin)
        {
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
            {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}

		// After a release, wait counts up one per frame. On the sixth frame wait is 6, so Join
		// runs and the countdown disarms.
		if (w)
			wait++;
		if (wait > 5) {
			Join ();
			wait = 0;
			w=false;
		}
		if (over) {
			timer++;
		}
		// Clearing over stops timer at 181, but it stays above 180, so this block repeats every
		// frame with the same values. Clearing work stops further drags.
		if (timer > 180)
        {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool ("on", true);
			onhit.isadd = true;
		}
		// Any frame with two or more touches blocks dragging until all fingers lift, so a pinch
		// cannot turn into a drag.
		int touchcount = Input.touchCount;
		if(touchcount ==0)
			mov = true;
		if(touchcount >=2)
			mov = false;
		// Once every group is joined, touch input is ignored.
		if(!joh&&!nai&&!rom&&!ber&&!jak&&!ath&&!mad)
        {
		}
		else if(mov)
		{
			if(work)
			{
				if(touchcount==1)
				{
					Touch touch = Input.GetTouch(0);
					// Only the Began phase raycasts; the later phases reuse the g and t picked
					// here.
					if(touch.phase == TouchPhase.Began )
					{
						Ray ray;
						RaycastHit hit;
						ray = Camera.main.ScreenPointToRay(touch.position);
						g = null;
						if( Physics.Raycast( ray, out hit ) )
						{
							g = hit.collider.gameObject;
							// Touches on these named colliders start no piece drag. Plane is
							// handled below by dragging its parent, and the others do nothing
							// here.
							if(g.name !="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
							{

								t = g.transform.parent;
								// Clears the path record so that rollback uses only positions from
								// this drag.
								i = j = -1;
								print(t.name);
	                            // Pieces whose parent has one of these names keep their position.
	                            // Any other parent is lifted to z = -2 and its drag starts.
	                            if (t.name=="Pause"||t.name=="LevelComplete"||t.name =="Camera"||t.name =="Question"||t.name =="Coins"||t.name =="Hint"||t.name =="ref"||t.name =="loading")
	                            {
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
                                {
									t.position = new Vector3(t.position.x,t.position.y,-2f);
									ObjBegan(t);
								}
							}
							// A touch on Plane drags Plane's parent. ObjMove applies the zoom
							// clamps only if that parent is named GameObject.
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								ObjBegan(t);
							}
						}
					}
					// These branches use g and t from the Began hit. If a touch began on nothing,
					// g is null and they do nothing.
					if (g != null && touch.phase == TouchPhase.Moved )
					{
						if(g.name !="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
	                        if (t.name=="Pause"||t.name=="LevelComplete"||t.name =="Camera"||t.name =="Question"||t.name =="Coins"||t.name =="Hint"||t.name =="ref"||t.name =="loading")
	                        {
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
	                        {
								t.position = new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
						}
						if(g.name == "Plane")
							ObjMove(t);
					}
					// Stationary also calls ObjMove, so the piece keeps matching the finger's
					// current screen position.
					if (g != null && touch.phase == TouchPhase.Stationary )
					{
						if(g.name !="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
	                        if (t.name=="Pause"||t.name=="LevelComplete"||t.name =="Camera"||t.name =="Question"||t.name =="Coins"||t.name =="Hint"||t.name =="ref"||t.name =="loading" )
	                        {
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
	                        {
								t.position = new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
						}
						if(g.name == "Plane")
							ObjMove(t);
					}
					if (g != null && touch.phase == TouchPhase.Ended  )
					{
						if(g.name !="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
	                        if (t.name=="Pause"||t.name=="LevelComplete"||t.name =="Camera"||t.name =="Question"||t.name =="Coins"||t.name =="Hint"||t.name =="ref"||t.name =="loading")
	                        {
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
	                        {
								t.position = new Vector3(t.position.x,t.position.y,-2f);
								ObjEnded(t);
							}
						}
						if(g.name == "Plane")
							ObjEnded(t);
						// Arms the delayed Join; every release of a touched object does this.
						w = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Keeps the grab point. offset is the piece position minus the touch's world point at the
	/// piece's screen depth, so ObjMove adds it back and the piece does not jump to the finger.
	/// TempPos holds the start position.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z ) );
		TempPos = t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		// Uses the screen depth saved by ObjBegan, so ObjBegan must run earlier in the same drag.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Board pan: the allowed range shrinks as the camera zooms out. For example,
		// orthographicSize 12.5 falls in [12, 13), so x and y are clamped to ±3 and a drag to x =
		// 5 stops at 3. Sizes below 8 or above 15 match no band, and the board does not move.
		if(t1.name=="GameObject")
		{
			// Near size 15 the range is zero, so the board is held at the origin.
			if(camera.orthographicSize >14.4  && camera.orthographicSize <= 15 )
			{
				if(curPosition.x>0.0f) curPosition.x = 0.0f;
				if(curPosition.x< -0.0f) curPosition.x = -0.0f;
				if(curPosition.y>0.0f) curPosition.y = 0.0f;
				if(curPosition.y< -0.0f) curPosition.y = -0.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4 )
			{
				if(curPosition.x>1.0f) curPosition.x = 1.0f;
				if(curPosition.x< -1.0f) curPosition.x = -1.0f;
				if(curPosition.y>1.0f) curPosition.y = 1.0f;
				if(curPosition.y<-1.0f) curPosition.y = -1.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14 )
			{
				if(curPosition.x>2.0f) curPosition.x = 2.0f;
				if(curPosition.x< -2.0f) curPosition.x = -2.0f;
				if(curPosition.y>2.0f) curPosition.y = 2.0f;
				if(curPosition.y<-2.0f) curPosition.y = -2.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13 )
			{
				if(curPosition.x>3.0f) curPosition.x = 3.0f;
				if(curPosition.x< -3.0f) curPosition.x = -3.0f;
				if(curPosition.y>3.0f) curPosition.y = 3.0f;
				if(curPosition.y<-3.0f) curPosition.y = -3.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12 )
			{
				if(curPosition.x>3.0f) curPosition.x = 3.0f;
				if(curPosition.x< -3.0f) curPosition.x = -3.0f;
				if(curPosition.y>4.0f) curPosition.y = 4.0f;
				if(curPosition.y< -4.0f) curPosition.y = -4.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11 )
			{
				if(curPosition.x>4.0f) curPosition.x = 4.0f;
				if(curPosition.x< -4.0f) curPosition.x = -4.0f;
				if(curPosition.y>5.0f) curPosition.y = 5.0f;
				if(curPosition.y< -5.0f) curPosition.y = -5.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10 )
			{
				if(curPosition.x>4.0f) curPosition.x = 4.0f;
				if(curPosition.x< -4.0f) curPosition.x = -4.0f;
				if(curPosition.y>6.0f) curPosition.y = 6.0f;
				if(curPosition.y< -6.0f) curPosition.y = -6.0f;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9 )
			{
				if(curPosition.x>5.0f) curPosition.x = 5.0f;
				if(curPosition.x< -5.0f) curPosition.x = -5.0f;
				if(curPosition.y>7.0f) curPosition.y = 7.0f;
				if(curPosition.y< -7.0f) curPosition.y = -7.0f;
				t1.position = curPosition;
			}
		}
		else
		{
			// The path is recorded only while NewRay.flag is false, so the last entry is the final
			// spot before the flag turned true.
			t1.position = curPosition;
			if(NewRay.flag == false)
			{
				// The first move stores the position as entry 0. Later moves add an entry only
				// when the position changes, and j follows i.
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				if(t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// The link flags are refreshed on every move.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// On release, the board snaps to whole units, so x 3.6 becomes 4. A piece also snaps if
	/// NewRay.flag is false. If the flag is true, the piece returns to its last recorded spot,
	/// rounded, or to TempPos when nothing was recorded. The piece then rests at z = -1 and
	/// NewRay.doray is cleared.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
			t1.position = new Vector3(x,y,t1.position.z);
		if(t1.name!="GameObject")
		{
			if(NewRay.flag == true)
			{
				if(j == -1)
                {
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else
			{
				t1.position = new Vector3(x,y,-2f);
			}


			// This second pass sets the resting depth to -1; with the flag set, it also steps
			// further back through pos.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
				}
				else
				{
					// Steps back one more entry, and up to two in total, past the newest recorded
					// spot. This pushes the piece further from the place that set NewRay.flag. If
					// j reaches -1 partway through, the piece goes back to where the drag began.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if(NewRay.flag == true)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray=false;
				}
			}
			else
			{
				// t is the field set in Update, which is the same transform passed in here, so x
				// and y keep their rounded values.
				t1.position = new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
		}
	}

	/// <summary>
	/// Runs six frames after a release. dt starts as plane and becomes the parent of the M
	/// transform of each group joined in this call. The finish block then moves the children of the
	/// last such dt into mid.
	/// </summary>
	void Join()
	{
		Transform dt= plane;
		// Refreshes the link flags from current positions, which ObjEnded has just snapped.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] j;
		// Each group block works the same way. When all its link flags are true, it counts the
		// join and plays connect. It then moves every descendant of each H transform, except any
		// named like that H, under the matching M's parent. It shows those tagged Run (RunU or
		// RunD in some blocks) and clears the group flag, so the group joins only once.
		if(rom)
		{
			if(Fo2R)
            {
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.Mo2R.parent;
				 j = ForJoin37.Ho2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.Ho2R.transform.name)
					{
						// The descendant list was taken before the loop, so each transform is
						// reparented on its own after its children are detached.
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}
				rom = false;
			}
		}
		if(joh)
		{
			if(FoR&&Fa1R&&Fn1R&&FsR&&FuR)
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.MoR.parent;
				j = ForJoin37.HoR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HoR.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}

				 j = ForJoin37.Ha1R.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.Ha1R.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}
				 j = ForJoin37.Hn1R.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.Hn1R.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}
				 j = ForJoin37.HsR.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HsR.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}
				 j = ForJoin37.HuR.transform.GetComponentsInChildren<Transform>();
				
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HuR.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}
				joh = false;
			}
		}
		if(nai)
		{
			if(FiR)
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.MiR.parent;
				 j = ForJoin37.HiR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HiR.transform.name)
					{
						x.DetachChildren();
						
						x.parent = dt;
						if(x.tag =="Run")
							x.renderer.enabled = true;
					}
				}
				nai = false;
			}
		}
		if(jak)
		{
			if(FaD&&Fa3D)
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.MaD.parent;
				 j = ForJoin37.HaD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HaD.transform.name)
					{
							x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
						{
							x.renderer.enabled = true;
						}
					}
				}
				j = ForJoin37.Ha3D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.Ha3D.transform.name)
					{
							x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
						{
							x.renderer.enabled = true;
						}
					}
				}
				
				jak = false;
			}
		}
		if(ath)
		{
			if(FtD&&Fe3D)
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.MtD.parent;
				 j = ForJoin37.HtD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HtD.transform.name)
					{
							x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
						{
							x.renderer.enabled = true;
						}
					}
				}
				j = ForJoin37.He3D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.He3D.transform.name)
					{
							x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
						{
							x.renderer.enabled = true;
						}
					}
				}
				ath = false;
			}
		}
		if(ber)
		{
			if(FeD )
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.MeD.parent;
				 j = ForJoin37.HeD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.HeD.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="RunU")
						{
							x.renderer.enabled = true;
						}
					}
				}
				ber = false;
			}
		}
		if(mad)
		{
			if(Fa2D&&Fr1D)
			{
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play ();
				}
				dt = ForJoin37.Ma2D.parent;
				 j = ForJoin37.Ha2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.Ha2D.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="RunD")
						{
							x.renderer.enabled = true;
						}
					}
				}
				 j = ForJoin37.Hr1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform x in j)
				{
					if(x.name != ForJoin37.Hr1D.transform.name)
					{
						x.DetachChildren();
						x.parent = dt;
						if(x.tag =="Run")
						{
							x.renderer.enabled = true;
						}
					}
				}
				mad = false;
			}
		}
		// The finish block runs only in the call that clears the last group, because music stays
		// true only until the block runs.
		if(!joh && !nai && !rom && !ber && !jak && !ath && !mad && music)
		{
			// Disables pinch zoom and BackClick, and hides the looked-up scene objects along with
			// their colliders.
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
			this.gameObject.GetComponent<BackClick>().enabled = false;
			audio.clip = success;
			audio.Play ();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// Moves every descendant of dt, except one named like mid, under mid. It then centres
			// mid and the board and sets the zoom to 12.
			j = dt.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in j)
			{
				if(x.name != mid.name)
				{
					x.DetachChildren();
					x.parent = mid;
				}
			}

			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool ("on",true);
			
			// Starts the 180-frame countdown in Update that shows LevelComplete.
			over = true;
			levelno = Application.loadedLevel + 1;
			// Sets soldavik_demo.dowork only on a first clear of this level, using the same
			// LevelCount test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
            {
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent ("Level "+lno);
			// Cloud save runs asynchronously and throws off the main thread when there is no
			// current user or no matching row. Only the PlayerPrefs values read before the
			// query are used inside the callback.
			ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith((t) => 
            {
                ParseObject res = t.Result;
				res["total_coin_count"] = totalCoins;
				res["total_hint_used_count"] = totalHints;
				res.SaveAsync ();
			});
		}
	}

	/// <summary>
	/// Link test for each unjoined group. A link is ready when its ForJoin37 distance is below 0.6,
	/// the H transform's collider has the expected name, and that collider's position exactly
	/// equals the M transform's. jak, ath, ber and mad compare x, while rom, joh and nai compare y.
	/// For example, DaD 0.4, a collider named k and x 3 against 3 gives FaD true; x 3 against 2
	/// gives false. The exact float match relies on the whole-unit snapping in ObjEnded, and moving
	/// a piece away clears its link on the next call.
	/// </summary>
	void JoiningFlag()
	{
		if(jak)
		{
			if(ForJoin37.DaD < 0.6f && ForJoin37.HaD.collider.name =="k"&&ForJoin37.HaD.collider.transform.position.x == ForJoin37.MaD.position.x)
			{
				FaD = true;
			}
				
			else
				FaD = false;
			if( ForJoin37.Da3D < 0.6f && ForJoin37.Ha3D.collider.name =="r2"&&ForJoin37.Ha3D.collider.transform.position.x == ForJoin37.Ma3D.position.x)
			{
				Fa3D = true;
			}
			else
				Fa3D = false;
		}
		if(ath)
		{
			if(ForJoin37.DtD < 0.6f &&ForJoin37.HtD.collider.name =="h1"&&ForJoin37.HtD.collider.transform.position.x == ForJoin37.MtD.position.x)
				FtD = true;
			else
				FtD = false;
			if(ForJoin37.De3D < 0.6f &&ForJoin37.He3D.collider.name =="n2"&&ForJoin37.He3D.collider.transform.position.x == ForJoin37.Me3D.position.x)
				Fe3D = true;
			else
				Fe3D = false;
		}
		if(ber)
		{
			if( ForJoin37.DeD < 0.6f &&ForJoin37.HeD.collider.name =="r"&&ForJoin37.HeD.collider.transform.position.x == ForJoin37.MeD.position.x)
				FeD = true;
			else
				FeD = false;
		}
		if(mad)
		{
			if(ForJoin37.Da2D < 0.6f &&ForJoin37.Ha2D.collider.name =="d"&&ForJoin37.Ha2D.collider.transform.position.x == ForJoin37.Ma2D.position.x)
				Fa2D = true;
			else
				Fa2D = false;
			if(ForJoin37.Dr1D < 0.6f &&ForJoin37.Hr1D.collider.name =="i1"&&ForJoin37.Hr1D.collider.transform.position.x == ForJoin37.Mr1D.position.x)
	            {
				Fr1D = true;
			}
			else
				Fr1D = false;
		}
		if(rom)
		{
			if(ForJoin37.Do2R < 0.6f &&ForJoin37.Ho2R.collider.name =="m"&&ForJoin37.Ho2R.collider.transform.position.y == ForJoin37.Mo2R.position.y)
				Fo2R = true;
			else
				Fo2R = false;
		}
		if(joh)
		{
			if(ForJoin37.DoR < 0.6f &&ForJoin37.HoR.collider.name =="h"&&ForJoin37.HoR.collider.transform.position.y == ForJoin37.MoR.position.y)
				FoR = true;
			else
				FoR = false;
			if(ForJoin37.Da1R < 0.6f &&ForJoin37.Ha1R.collider.name =="n"&&ForJoin37.Ha1R.collider.transform.position.y == ForJoin37.Ma1R.position.y)
				Fa1R = true;
			else
				Fa1R = false;
			if(ForJoin37.Dn1R < 0.6f &&ForJoin37.Hn1R.collider.name =="e1"&&ForJoin37.Hn1R.collider.transform.position.y == ForJoin37.Mn1R.position.y)
				Fn1R = true;
			else
				Fn1R = false;
			if(ForJoin37.DsR < 0.6f &&ForJoin37.HsR.collider.name =="b1"&&ForJoin37.HsR.collider.transform.position.y == ForJoin37.MsR.position.y)
				FsR = true;
			else
				FsR = false;
			if(ForJoin37.DuR < 0.6f &&ForJoin37.HuR.collider.name =="r1"&&ForJoin37.HuR.collider.transform.position.y == ForJoin37.MuR.position.y)
				FuR = true;
			else
				FuR = false;
		}
		if(nai)
		{
			if(ForJoin37.DiR < 0.6f &&ForJoin37.HiR.collider.name =="r3"&&ForJoin37.HiR.collider.transform.position.y == ForJoin37.MiR.position.y)
				FiR = true;
			else
				FiR = false;
		}
	}
}

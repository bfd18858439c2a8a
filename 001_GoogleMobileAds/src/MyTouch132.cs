/*
 * Runs one puzzle level in Unity. A single finger either pans the board or drags a piece, and a
 * release snaps it to whole coordinates; a few frames later the level tries nine joins and, once
 * all are done, plays the finish effects and saves progress. Update sends the touch phases to
 * ObjBegan, ObjMove and ObjEnded, using the g and t picked by the Began raycast. JoiningFlag turns
 * distances and hit colliders exposed by ForJoin132 into the F flags, and Join uses them, clearing
 * one static flag per completed group. Clearing the last flag starts a 180-frame countdown in
 * Update that shows the LevelComplete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch132 : MonoBehaviour 
{
	/// <summary>
	/// i is the index of the last entry written to pos, and j is the entry ObjEnded steps back
	/// from; -1 means nothing is recorded. The connect sound plays only while count is below w1
	/// (9), so on the first eight joins.
	/// </summary>
	int i = -1, w1 = 9;
	/// <summary>
	/// Nine pending-join flags, set true in Start and cleared one by one by Join. Being static,
	/// other scripts can read and change them, and Join treats all nine being false as the level
	/// being finished.
	/// </summary>
	public static bool tha, unt, bel, aro, nea, abo, thr, und, bes;
	/// <summary>
	/// Readiness flags written by JoiningFlag, one or two per pending group; Join fires a group
	/// only when its pending flag and all of its readiness flags are true.
	/// </summary>
	bool FhR, FtR, Fl1R, Fr1R, Fn3R, Fa2R, Fo3D, Fr3D, Fn1D, FsD, FdD, Fu1D;
	/// <summary>
	/// Drag path of the current piece, filled by ObjMove while NewRay.flag is clear; it holds 5000
	/// entries, so i must stay below 5000.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	int j;
	bool music, isdown;
	/// <summary>
	/// scanPos is the piece's position at touch start and screenPoint its screen depth. offset
	/// keeps the grab point under the finger, and TempPos is the last recorded position, or the
	/// start position.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	
	Transform level, plane;
	
	PinchZoom pinch;
	GameObject g;
	
	float dist;
	/// <summary>
	/// over starts the end countdown in Update; work gates all touch handling and is switched off
	/// when that countdown finishes.
	/// </summary>
	public static bool over, work;
	int timer;
	Animator light;

	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count tallies completed joins for the sound limit; wait counts frames since a release while
	/// w is set.
	/// </summary>
	int count, wait;
	bool w;
	public AudioClip connect, success;
	GameObject back, hcoin, bulb, rajmudra;
	int lno, coin;

	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");

		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();

		light = GameObject.Find ("Blob Light Projector").GetComponent <Animator> ();
		
		bes = und = thr = abo = nea = aro = bel = unt = tha = true;
		FhR = FtR = Fl1R = Fr1R = Fn3R = Fa2R = Fo3D = Fr3D = Fn1D = FsD = FdD = Fu1D = false;
		music = true;
		
		lno = Application.loadedLevel;
		print(lno);
		
		// The four end-of-level particle emitters stay hidden until Join finishes the level.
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

	void Update ()
	{
		// One-shot coin award raised by another script. 5 coins are added only if LevelCount has
		// not passed this level, and LevelCount then moves to the next level. Example: on level 3
		// with LevelCount 3, coins rise by 5 and LevelCount becomes 4; replaying level 3 later
		// adds nothing.
		if (soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save();	
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// w is raised when a touch ends. Because wait must exceed 5 and counting starts the frame
		// after the release, Join runs on the sixth frame after it.
		if (w)
			wait++;
		if (wait > 5) {
			Join ();
			wait = 0;
			w  = false;
		}
				
		// After Join sets over, 181 frames pass before the LevelComplete animation starts and work
		// turns touch input off. timer is not reset here, so this block repeats on every later
		// frame.
		if(over)
			timer++;
		if (timer > 180) {
			over = false;
			work = false;
			
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd = true;
		}
		
		// A second finger blocks dragging, and mov comes back only once every finger lifts, so a
		// pinch that ends with one finger still down does not move anything.
		int numOfFingers = Input.touchCount;
		if(numOfFingers == 0)
			mov = true;
		if (numOfFingers >= 2)
			mov = false;
		
		// Touches are handled only while some join is pending, work is on and exactly one finger
		// is down.
		if (tha || unt || bel || aro || nea || abo || thr || und || bes) {
			if (mov && work && numOfFingers == 1) {  
				Touch firstTouch = Input.GetTouch(0);
				
				if (firstTouch.phase == TouchPhase.Began)
				{
					{
						Ray ray = Camera.main.ScreenPointToRay(firstTouch.position);
						RaycastHit hit;
						
						// g is cleared first, so a Began touch that hits nothing makes the Moved,
						// Stationary and Ended branches skip until the next Began.
						g = null;
						if(Physics.Raycast(ray, out hit))
						{
							g = hit.collider.gameObject;

							// Board and button colliders are excluded here. For any other hit, the
							// parent object is what gets dragged, and i and j are reset so a new
							// path is recorded.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") 
							{
								t = g.transform.parent;
								i = j = -1;
								print(t.name);

								{
									// Parents with these names stay where they are; any other
									// parent is treated as a piece, lifted to z -2 and given its
									// grab offset by ObjBegan.
									if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
									{
										t.position = new Vector3(t.position.x, t.position.y, t.position.z);
									
									}
									else
									{
										t.position = new Vector3(t.position.x, t.position.y, -2);	
										ObjBegan(t);
									}
								}
								
							}
							// Touching the Plane drags its parent, which ObjMove clamps when that
							// parent is named GameObject.
							if (g.name == "Plane")
							{
								t = g.transform.parent;	
								ObjBegan(t);
							}
						}
					}
				}
				if (g != null && firstTouch.phase == TouchPhase.Moved)
				{
					// These phases reuse g and t from the Began phase. Those values come from the
					// Began ray; g is null if it hit nothing, and the phases then do nothing.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							
							}
							else
							{
								t.position = new Vector3(t.position.x, t.position.y, -2);	
								ObjMove(t);
							}
						}
					}
					if (g.name == "Plane")
						ObjMove(t);
				}
				// Stationary is handled like Moved, so ObjMove reapplies the current finger
				// position while the finger rests.
				if (g != null && firstTouch.phase == TouchPhase.Stationary)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							
							}
							else
							{
								t.position = new Vector3(t.position.x, t.position.y, -2);	
								ObjMove(t);
							}
						}
					}
					if (g.name == "Plane")
						ObjMove(t);
				}
				if(g != null && firstTouch.phase == TouchPhase.Ended)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							
							}
							else
							{
								t.position = new Vector3(t.position.x, t.position.y, -2);	
								ObjEnded(t);
							}
						}						
					}
					if (g.name == "Plane")
						ObjEnded(t);
					
					// Any release after a hit raises w, including releases on excluded colliders,
					// and so schedules Join.
					w = true;
				}
				
			}
		}
		
	}

	/// <summary>
	/// The touch point is unprojected at the object's own screen depth, so offset is the world gap
	/// between object and finger. Example: an object at x 2, y 1 touched at world x 1.5, y 1 gives
	/// an offset of 0.5 on x and 0 on y.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, 
										Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, 
									Input.GetTouch(0).position.y , screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The board named GameObject is clamped to a range that widens as orthographicSize
		// shrinks; camera is the Camera on this same object. Example: at size 10.5, a drag to (6,
		// -7) is clamped to (4, -5). Below 8 or above 15 no band matches and the board does not
		// move.
		if (t1.name == "GameObject") 
		{
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
			{
				if (curPosition.x>0) curPosition.x = 0;
				if (curPosition.x<-0) curPosition.x = -0;
				if (curPosition.y>0) curPosition.y = 0;
				if (curPosition.y<-0) curPosition.y = -0;
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 14.0 && camera.orthographicSize <= 14.4)
			{
				if (curPosition.x>1) curPosition.x = 1;
				if (curPosition.x<-1) curPosition.x = -1;
				if (curPosition.y>1) curPosition.y = 1;
				if (curPosition.y<-1) curPosition.y = -1;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 13.0 && camera.orthographicSize < 14.0)
			{
				if (curPosition.x>2) curPosition.x = 2;
				if (curPosition.x<-2) curPosition.x = -2;
				if (curPosition.y>2) curPosition.y = 2;
				if (curPosition.y<-2) curPosition.y = -2;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12.0 && camera.orthographicSize < 13.0)
			{
				if (curPosition.x>3) curPosition.x = 3;
				if (curPosition.x<-3) curPosition.x = -3;
				if (curPosition.y>3) curPosition.y = 3;
				if (curPosition.y<-3) curPosition.y = -3;
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 11.0 && camera.orthographicSize < 12.0)
			{
				if (curPosition.x>3) curPosition.x = 3;
				if (curPosition.x<-3) curPosition.x = -3;
				if (curPosition.y>4) curPosition.y = 4;
				if (curPosition.y<-4) curPosition.y = -4;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10.0 && camera.orthographicSize < 11.0)
			{
				if (curPosition.x>4) curPosition.x = 4;
				if (curPosition.x<-4) curPosition.x = -4;
				if (curPosition.y>5) curPosition.y = 5;
				if (curPosition.y<-5) curPosition.y = -5;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9.0 && camera.orthographicSize < 10.0)
			{
				if (curPosition.x>4) curPosition.x = 4;
				if (curPosition.x<-4) curPosition.x = -4;
				if (curPosition.y>6) curPosition.y = 6;
				if (curPosition.y<-6) curPosition.y = -6;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8.0 && camera.orthographicSize < 9.0)
			{
				if (curPosition.x>5) curPosition.x = 5;
				if (curPosition.x<-5) curPosition.x = -5;
				if (curPosition.y>7) curPosition.y = 7;
				if (curPosition.y<-7) curPosition.y = -7;
				t1.position = curPosition;
			}
			
		}
		else
		{
			{
				// Pieces move without clamping. While NewRay.flag is clear, each position that
				// differs from the last recorded one is appended to pos, and j follows i so that
				// ObjEnded can step back along this path. JoiningFlag then re-evaluates readiness
				// on every move.
				t1.position = curPosition;
				if (!NewRay.flag) {
					if (i == -1) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					} else if (t1.position != TempPos) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
					j = i;
				}
				JoiningFlag ();
			}
		}
	}
	
	/// <summary>
	/// Snaps the released object to whole x and y; the board keeps its z, and a piece ends at z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		
		if (t1.name == "GameObject") 
		{
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		{
			if(t1.name != "GameObject")
			{
				// With NewRay.flag set, the piece retreats along its recorded path instead of
				// snapping in place. It goes to the last recorded point, then steps back two
				// entries, using scanPos once j reaches -1. Example: with entries 0 to 4, j goes
				// from 4 to 2 and the piece lands on the rounded pos[2]. With only entry 0 it
				// lands on scanPos, and with nothing recorded it returns to TempPos.
				if(NewRay.flag)
				{
					if(j == -1)
						t1.position = TempPos;
					else
						t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
				}
				else
					t1.position = new Vector3(x, y, -2);
				if(NewRay.flag)
				{
					if(j == -1)
					{
						t1.position = new Vector3(TempPos.x, TempPos.y, -1);
						NewRay.doray = false;
					}
					else 
					{
						j = j-1;
						t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);	
						if(NewRay.flag)
						{
							if(j == -1)
								t1.position = new Vector3(scanPos.x, scanPos.y, -1);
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
					// t is the field that Update passed in as t1, so this keeps the piece's x and
					// y from the snap above.
					t1.position = new Vector3(t1.position.x, t.position.y, -1);	
					// Every release of a piece ends by clearing NewRay.doray.
					NewRay.doray = false;
				}
			}
		}
	}	
	
	/// <summary>
	/// Each of the nine groups joins at most once. When its pending flag and readiness flags are
	/// all true, the subtree under its ForJoin132 H transform is moved under the parent of the
	/// matching M transform, and the group's flag is cleared. par keeps the last such parent, or
	/// plane if none joins, and the finish block uses it.
	/// </summary>
	void Join()
	{
		Transform par = plane;
		
		// Readiness is refreshed from current positions before any group is checked.
		JoiningFlag();
		JoiningFlag();
		
		Transform[] array; 		
		// count rises on every join, but the connect clip plays only while count is below w1.
		if (tha && FhR) {
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin132.MhR.parent;
			// GetComponentsInChildren includes the root, which the name test skips, along with any
			// child that shares its name. Each remaining transform has its children detached and
			// is reparented to par on its own, leaving the subtree flat under par; those tagged
			// Run become visible.
			array = ForJoin132.HhR.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.HhR.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			
			tha = false;

		}

		if (unt && FtR) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play (); 
			}

			par = ForJoin132.MtR.parent;
			array = ForJoin132.HtR.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.HtR.transform.name) {
					col.DetachChildren ();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			unt = false;
		}
		if (bel && Fl1R) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin132.Ml1R.parent;
			array = ForJoin132.Hl1R.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Hl1R.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			bel = false;
		}

		// Two-part groups need both readiness flags, and both subtrees go under the first M
		// transform's parent. Each subtree makes visible only the transforms with its own tag,
		// RunR for the second subtree here.
		if (aro && Fr1R && Fn3R) {
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play ();
			}

			par = ForJoin132.Mr1R.parent;
			array = ForJoin132.Hr1R.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Hr1R.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}

			array = ForJoin132.Hn3R.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Hn3R.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "RunR") {
						col.renderer.enabled = true;
					}
				}
			}
			aro = false;
		}

		if (nea && Fa2R) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}

			par = ForJoin132.Ma2R.parent;
			array = ForJoin132.Ha2R.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Ha2R.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			nea = false;
		}

		if (abo && Fo3D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin132.Mo3D.parent;
			array = ForJoin132.Ho3D.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Ho3D.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			abo = false;
		}
		if (thr && Fr3D && Fu1D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}

			par = ForJoin132.Mr3D.parent;
			array = ForJoin132.Hr3D.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Hr3D.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "RunU") {
						col.renderer.enabled = true;
					}
				}
			}

			array = ForJoin132.Hu1D.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Hu1D.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			thr = false;
		}

		if (und && Fn1D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}

			par = ForJoin132.Mn1D.parent;
			array = ForJoin132.Hn1D.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.Hn1D.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {

						col.renderer.enabled = true;
					}
				}
			}
			und = false;
		}
		if (bes && FsD && FdD) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}

			par = ForJoin132.MsD.parent;
			array = ForJoin132.HsD.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.HsD.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "RunD") {
						col.renderer.enabled = true;
					}
				}
			}

			array = ForJoin132.HdD.transform.GetComponentsInChildren<Transform>();

			foreach (Transform col in array) {
				if (col.name != ForJoin132.HdD.transform.name) {
					col.DetachChildren();
					col.parent = par;

					if (col.tag == "Run") {
						col.renderer.enabled = true;
					}
				}
			}
			bes = false;
		}
		
		
		// Runs once, when every group has joined; music keeps it from repeating. Pinch zoom, back
		// navigation and the bulb, coin and rajmudra objects are disabled, and the success clip
		// and particles play. Everything under par is then gathered under mid, and the view is
		// recentered at orthographic size 12.
		if(!tha && !unt && !bel && !aro && !nea && !abo && !thr && !und && !bes && music)
		{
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
			gameObject.GetComponent<BackClick> ().enabled = false;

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
			array = par.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform col in array)
			{
				if (col.name != mid.name) {
					col.DetachChildren();
					col.parent = mid;
				}
			}
			mid.position = new Vector3(0, 0, mid.position.z);
			camera.orthographicSize = 12.0f;
			plane.position = new Vector3(0, 0, plane.position.z);
			light.SetBool("on",true);
			
			// over starts the 180-frame countdown in Update.
			over = true;
			levelno = Application.loadedLevel + 1;
			// dowork is raised only when LevelCount shows this level has not been counted yet.
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
				soldavik_demo.dowork = true;
			
			FlurryManager.logEvent("Level "+ lno);
			// Both totals are read from PlayerPrefs before the asynchronous query, so the
			// continuation uses only captured values. It updates the first UserDataTable row whose
			// user_name matches the current user's name, then saves it.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			{
				ParseObject dt = t.Result;
				dt["total_coin_count"] = totalCoins;
				dt["total_hint_used_count"] = totalHints;
				dt.SaveAsync();
			});			
		}
	}
	
	/// <summary>
	/// Sets the readiness flags of each pending group. A flag is true only when the ForJoin132
	/// distance is under 0.6, the hit collider has the expected name, and that collider lines up
	/// exactly with the M transform: on x for flags ending in D, on y for those ending in R. Exact
	/// equality works because ObjEnded rounds positions to whole numbers; for example, a piece
	/// snapped to y 3 matches an M at y 3. Groups that have already joined keep their last flags.
	/// </summary>
	void JoiningFlag()
	{
		if (abo) 
		{
			if(ForJoin132.Do3D < 0.6 && ForJoin132.Ho3D.collider.name == "v")
			{
				if(ForJoin132.Ho3D.collider.transform.position.x == ForJoin132.Mo3D.position.x)
				{
					Fo3D = true;
				}
				else
				{
					Fo3D = false;
				}
			}
			else
			{
				Fo3D = false;
			}
		}
		if (thr) 
		{
			if(ForJoin132.Dr3D < 0.6 && ForJoin132.Hr3D.collider.name == "o1")
			{
				if(ForJoin132.Hr3D.collider.transform.position.x == ForJoin132.Mr3D.position.x)
				{
					Fr3D = true;
				}
				else
				{
					Fr3D = false;
				}
			}else
			{
				Fr3D = false;
			}
			if(ForJoin132.Du1D < 0.6 && ForJoin132.Hu1D.collider.name == "g")
			{
				if(ForJoin132.Hu1D.collider.transform.position.x == ForJoin132.Mu1D.position.x)
				{
					Fu1D = true;
				}
				else
				{
					Fu1D = false;
				}
			}else
			{
				Fu1D = false;
			}
		}
		
		if (und) 
		{
			if(ForJoin132.Dn1D < 0.6 && ForJoin132.Hn1D.collider.name == "d1")
			{
				if(ForJoin132.Hn1D.collider.transform.position.x == ForJoin132.Mn1D.position.x)
				{
					Fn1D = true;
				}
				else
				{
					Fn1D = false;
				}
			}else
			{
				Fn1D = false;
			}
		}
		
		if (bes) 
		{
			
			if(ForJoin132.DsD < 0.6 && ForJoin132.HsD.collider.name == "i")
			{
				if(ForJoin132.HsD.collider.transform.position.x == ForJoin132.MsD.position.x)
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
			if(ForJoin132.DdD < 0.6 && ForJoin132.HdD.collider.name == "e1")
			{
				if(ForJoin132.HdD.collider.transform.position.x == ForJoin132.MdD.position.x)
				{
					FdD = true;
				}
				else
				{
					FdD = false;
				}
			}
			else
			{
				FdD = false;
			}
		}
		
		if (tha) 
		{
			if(ForJoin132.DhR < 0.6 && ForJoin132.HhR.collider.name == "a")
			{
				
				if(ForJoin132.HhR.collider.transform.position.y == ForJoin132.MhR.position.y)
				{	
					FhR = true;	
				}
				else
				{
					FhR = false;
				}
			}
			else
			{
				FhR = false;
			}
		}
		if (unt) 
		{
			
			if(ForJoin132.DtR < 0.6 && ForJoin132.HtR.collider.name == "i")
			{
				
				if(ForJoin132.HtR.collider.transform.position.y == ForJoin132.MtR.position.y)
				{
					FtR = true;
				}
				else
				{
					FtR = false;
				}
			}
			else
			{
				FtR = false;
			}
		}
		if (bel) 
		{
			
			if(ForJoin132.Dl1R < 0.6 && ForJoin132.Hl1R.collider.name == "o")
			{
				
				if(ForJoin132.Hl1R.collider.transform.position.y == ForJoin132.Ml1R.position.y)
				{
					Fl1R = true;
				}
				else
				{
					Fl1R = false;
				}
			}
			else
			{
				Fl1R = false;
			}
		}
		
		if (aro)
		{
			if(ForJoin132.Dr1R < 0.6 && ForJoin132.Hr1R.collider.name =="o2")
			{
				
				if(ForJoin132.Hr1R.collider.transform.position.y == ForJoin132.Mr1R.position.y)
				{
					Fr1R = true;
				}
				else
				{
					Fr1R = false;
				}
			}
			else
				Fr1R = false;
			if(ForJoin132.Dn3R < 0.6 && ForJoin132.Hn3R.collider.name == "d1")
			{
				
				if(ForJoin132.Hn3R.collider.transform.position.y == ForJoin132.Mn3R.position.y)
				{
					Fn3R = true;
				}   
				else
				{
					Fn3R = false;
				}
			}
			else 
				Fn3R = false;
		}
		
		if (nea) 
		{
			if(ForJoin132.Da2R < 0.6 && ForJoin132.Ha2R.collider.name == "r2")
			{
				if(ForJoin132.Ha2R.collider.transform.position.y == ForJoin132.Ma2R.position.y)
				{
					Fa2R = true;
					
				}
				else
				{
					Fa2R = false;
				}
			}
			else
				Fa2R = false;
		}
		
	}
}

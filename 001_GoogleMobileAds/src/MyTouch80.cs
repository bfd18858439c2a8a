/*
 * Handles one-finger play on a level: dragging a piece or panning the board, snapping on release,
 * and joining pieces once their rays show they touch. A touch that begins on a collider picks its
 * parent; Moved and Stationary frames drag it, and Ended snaps it to whole units and sets w, so
 * that six frames later Join runs. Join refreshes the per-link flags from ForJoin80's static ray
 * data and, for each link still pending, moves the hit piece's children under the dragged piece's
 * parent. When all five links are made it runs a one-time success sequence, and 180 frames later
 * shows LevelComplete.
 */
using UnityEngine;
using Parse;

public class MyTouch80 : MonoBehaviour {

	/// <summary>
	/// Index of the last position stored in pos during the current drag; -1 means none stored since
	/// the touch began.
	/// </summary>
	int i=-1;
	/// <summary>
	/// The five links still to be made, shared with other scripts; Start sets all true and Join
	/// clears each once. With all false, Update stops handling touches.
	/// </summary>
	public static bool inf, blo, lig, app, ros;
	/// <summary>
	/// Per-link results from JoiningFlag: true when the ray data shows the two pieces of that link
	/// aligned and within 0.6 units.
	/// </summary>
	bool FiR, FfR, FoR, FgD, FpD, Fo1D;
	/// <summary>
	/// Join increments count before testing it against w1, so the connect sound plays for joins 1
	/// to 4 and not for the fifth, which coincides with the success sound.
	/// </summary>
	int w1 = 5;
	/// <summary>
	/// Index into pos that a blocked drag falls back to when the piece is released.
	/// </summary>
	int j;	
	bool music;
	bool isdown=false;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Positions recorded during one drag, written at indexes 0 to i.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	private Transform level, plane;
	private PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame countdown to the LevelComplete animation; work false stops all touch
	/// handling.
	/// </summary>
	public static bool over, work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	/// <summary>
	/// w is set on touch end; wait then counts frames until Join runs.
	/// </summary>
	int wait;
	bool w;
	public AudioClip connect, success;
	GameObject back, hcoin, bulb, rajmudra;
	int lno, coin;

	void Start () {

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		// The four end-of-level particle emitters are hidden here and only enabled by Join on
		// completion.
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();		
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();		
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();		
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		ros = app = lig = blo = inf = true;
		FiR = FfR = FoR = FgD = FpD = Fo1D = false;		
		music = true;
		// Scene index kept for the analytics event logged on completion.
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
	
	void Update () {

		// Awards 5 coins only on the first clear of a level: on scene 3 with LevelCount 3, coins
		// rise by 5 and LevelCount becomes 4; replaying scene 3 later fails the test and only
		// clears the flag.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}

		// After a release, Join waits until wait reaches 6, giving ForJoin80 several frames to
		// recast its rays from the snapped position before links are checked.
		if (w) 
		{
			wait++;
		}

		if (wait > 5) 
		{
			Join ();			
			wait = 0;
			w = false;
		}

		if(over)
		{
			timer++;		
		}
		
		// Once timer passes 180 this block runs every frame, since timer is neither reset nor
		// incremented again.
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool ("on", true);	
			onhit.isadd = true;
		}

		// Any two-finger contact turns dragging off until every finger lifts, so a pinch zoom does
		// not also move a piece.
		int touchCount = Input.touchCount;
		if (touchCount == 0) {
			mov = true;
		}

		if (touchCount >= 2) {
			mov = false;
		}

		if (!(inf || blo || lig || app || ros)) {
			return;
		}

		if (mov && work) {
			if (touchCount==1) {
				Touch myTouch = Input.GetTouch (0);
								
				if (myTouch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (myTouch.position);
					RaycastHit hit;
					// g is cleared on every new touch, so a touch that hits nothing leaves the
					// later phases doing nothing.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
						// Colliders with these names are not dragged as pieces; for any other
						// collider its parent is the object moved.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
						    && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
							i = j = -1;
							print (t.name);
							// These UI parents keep their position; any other parent is lifted to
							// z = -2 while held and ObjEnded sets it back to -1.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjBegan (t);
							}
						}
						// A touch on "Plane" moves its parent; ObjMove clamps it by zoom only if
						// that parent is named "GameObject".
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}

				// Stationary frames call ObjMove just as Moved frames do, so the position record
				// and JoiningFlag keep updating while the finger rests.
				if (g != null && myTouch.phase == TouchPhase.Moved) {					
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjMove (t);
						}
					}
					if (g.name == "Plane") {						
							ObjMove (t);
					}
				}
				if (g != null && myTouch.phase == TouchPhase.Stationary) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjMove (t);
						}
					}
					if (g.name == "Plane") {						
							ObjMove (t);
					}
				}
				if (g != null && myTouch.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjEnded (t);
						}
					}
					if (g.name == "Plane") {					
							ObjEnded (t);
					}
					// Schedules Join for any release that started on a collider, including the
					// excluded names.
					w = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the offset between the object and the point under the finger at the object's screen
	/// depth: an object at (3, 2) touched where the finger projects to (2.5, 2) gets offset (0.5,
	/// 0), so it follows the finger without jumping to it.
	/// </summary>
	void ObjBegan(Transform t1)
	{		
		scanPos = t1.position;

		screenPoint = Camera.main.WorldToScreenPoint(scanPos);

		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		// Start position of the drag, used as the fallback when no position is recorded.
		TempPos = t1.position;
		
		if (t1.name != "GameObject") {}
	}
	
	
	void ObjMove(Transform t1)
	{
		Vector3 objPosition = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		// Finger position projected at the depth saved in ObjBegan, plus that offset.
		Vector3 q = Camera.main.ScreenToWorldPoint(objPosition) + offset;

		// The board is clamped to a square or rectangle that grows as orthographicSize shrinks: at
		// size 12.5 q is limited to ±3 on both axes, at 9.5 to ±4 in x and ±6 in y. The size
		// ranges do not overlap, and outside 8 to 15 no branch matches and the board does not
		// move.
		if (t1.name == "GameObject") 
		{

			// Here both axes clamp to 0, so at this zoom the board stays at the origin in x and y.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
			{
				if (q.x > 0) 
				{
					q.x = 0;
				}
				if (q.x<-0) 
				{
					q.x=-0;
				}
				if (q.y > 0) 
				{
					q.y=0;
				}
				if (q.y<-0)
				{
					q.y=-0;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				if (q.x > 1) 
				{
					q.x = 1;
				}
				if (q.x<-1) 
				{
					q.x=-1;
				}
				if (q.y > 1) 
				{
					q.y=1;
				}
				if (q.y<-1)
				{
					q.y=-1;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
			{
				if (q.x > 2) 
				{
					q.x = 2;
				}
				if (q.x<-2) 
				{
					q.x=-2;
				}
				if (q.y > 2) 
				{
					q.y=2;
				}
				if (q.y<-2)
				{
					q.y=-2;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
			{
				if (q.x > 3) 
				{
					q.x = 3;
				}
				if (q.x<-3) 
				{
					q.x=-3;
				}
				if (q.y > 3) 
				{
					q.y=3;
				}
				if (q.y<-3)
				{
					q.y=-3;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
			{
				if (q.x > 3) 
				{
					q.x = 3;
				}
				if (q.x<-3) 
				{
					q.x=-3;
				}
				if (q.y > 4) 
				{
					q.y=4;
				}
				if (q.y<-4)
				{
					q.y=-4;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
			{
				if (q.x > 4) 
				{
					q.x = 4;
				}
				if (q.x<-4) 
				{
					q.x=-4;
				}
				if (q.y > 5) 
				{
					q.y=5;
				}
				if (q.y<-5)
				{
					q.y=-5;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
			{
				if (q.x > 4) 
				{
					q.x = 4;
				}
				if (q.x<-4) 
				{
					q.x=-4;
				}
				if (q.y > 6) 
				{
					q.y=6;
				}
				if (q.y<-6)
				{
					q.y=-6;
				}
				t1.position=q;
			}

			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
			{
				if (q.x > 5) 
				{
					q.x = 5;
				}
				if (q.x<-5) 
				{
					q.x=-5;
				}
				if (q.y > 7) 
				{
					q.y=7;
				}
				if (q.y<-7)
				{
					q.y=-7;
				}
				t1.position=q;
			}

		}
		else 
		{
			// Positions are recorded only while NewRay.flag is false and only when they differ
			// from the last one, so j ends at the last position where the piece was not flagged.
			t1.position = q;

			if (!NewRay.flag) 
			{
				if (i == -1) 
				{
					i ++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} 
				else if (t1.position != TempPos) 
				{
					i ++;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
				j = i;
			} 
			JoiningFlag ();
		}
	}
	
	/// <summary>
	/// Mathf.Round snaps to whole units, with halves going to the even number: 2.4 gives 2, 2.6
	/// gives 3, 2.5 gives 2. The exact-coordinate tests in JoiningFlag rely on this snapping.
	/// </summary>
	void ObjEnded(Transform t1)
	{		
		float q2 = Mathf.Round (t1.position.x);
		float q3 = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") 
		{
			t1.position = new Vector3 (q2, q3, t1.position.z);
		}

		if (t1.name != "GameObject") 
		{
			
			if (NewRay.flag == true) 
			{
				// With nothing recorded, TempPos still holds the position from ObjBegan.
				if (j == -1) 
				{
					t1.position = TempPos;
				} 
				else 
				{
					t1.position = new Vector3 (Mathf.Round(pos [j].x), Mathf.Round(pos [j].y), -2f);
				}
			}
			
			if (NewRay.flag == false) 
			{
				t1.position = new Vector3 (q2, q3, -2f);
			}
			
			// While flagged, the piece steps back two recorded positions, or to its grab position
			// once the history runs out, and drops to z = -1. If j is 0 the first step back leaves
			// j at -1 and the piece returns to scanPos, where the drag began.
			if (NewRay.flag) 
			{
				if (j == -1) 
				{
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}
				else 
				{
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round(pos [j].x), Mathf.Round(pos [j].y), -1f);
					if (NewRay.flag) 
					{
						if (j == -1) 
						{
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
						} 
						else 
						{
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round(pos [j].x), Mathf.Round(pos [j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
			} 
			else 
			{
				// t and t1 are the same transform here, since Update always passes t. Unflagged
				// pieces keep their snapped x and y and drop to z = -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}

	void Join()
	{
		// tr stays the board if no link is made in this call; otherwise it ends as the parent of
		// the piece whose link was made last, and the completion block gathers from it.
		Transform tr = plane;
		JoiningFlag();
		JoiningFlag();
		// This link needs both of its rays at once: "i" must touch "n" and "f" must touch "r".
		if (inf && FiR && FfR) 
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			tr = ForJoin80.MiR.parent;
			// GetComponentsInChildren includes the hit piece itself, which the name test skips.
			// The array is taken before the loop, so grandchildren freed by DetachChildren are
			// still visited later and moved under tr too.
			foreach (Transform c in ForJoin80.HiR.transform.GetComponentsInChildren<Transform>())
			{
				if (c.name != ForJoin80.HiR.transform.name) 
				{
					c.DetachChildren();
					c.parent = tr;
					// Parts tagged "Run" have their renderers switched on once their piece joins.
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
				}
			}
			foreach (Transform c in ForJoin80.HfR.transform.GetComponentsInChildren<Transform>()) 
			{
				if (c.name != ForJoin80.HfR.transform.name) 
				{
					c.DetachChildren();
					c.parent = tr;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
				}
			}
			// Clearing the link makes Join and JoiningFlag skip it from now on.
			inf=false;
		}
		
		if (blo && FoR) 
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			tr = ForJoin80.MoR.parent;
			foreach(Transform c in ForJoin80.HoR.transform.GetComponentsInChildren<Transform>())
			{
				if(c.name != ForJoin80.HoR.transform.name) 
				{
					c.DetachChildren();
					c.parent=tr;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
				}
			}
			blo=false;
		}
		
		if (lig && FgD) 
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			tr = ForJoin80.MgD.parent;
			foreach(Transform c in ForJoin80.HgD.transform.GetComponentsInChildren<Transform>())
			{
				if(c.name != ForJoin80.HgD.transform.name) 
				{
					c.DetachChildren();
					c.parent=tr;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
				}
			}
			lig=false;
		}
		
		if (app && FpD) 
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			tr = ForJoin80.MpD.parent;
			foreach (Transform c in ForJoin80.HpD.transform.GetComponentsInChildren<Transform>()) 
			{
				if (c.name != ForJoin80.HpD.transform.name) 
				{
					c.DetachChildren();
					c.parent = tr;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
				}
			}
			app = false;
		}
		
		if (ros && Fo1D) 
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			tr = ForJoin80.Mo1D.parent;
			foreach (Transform c in ForJoin80.Ho1D.transform.GetComponentsInChildren<Transform>()) 
			{
				if (c.name != ForJoin80.Ho1D.transform.name) 
				{
					c.DetachChildren ();
					c.parent = tr;
					if(c.tag == "Run")
					{
						c.renderer.enabled = true;
					}
				}
			}
			ros = false;
		}
		
		// music turns false here, so this block runs at most once per scene.
		if (!(inf || blo || lig || app || ros) && music) 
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
			
			tr = tr.transform.transform;
			// Every transform under tr except mid is moved under mid, then mid is centred, the
			// camera zoomed to 12 and the board recentred.
			foreach (Transform c in tr.GetComponentsInChildren<Transform>())	{
				if (c.name != mid.name) {
					c.DetachChildren ();
					c.parent = mid;
				}
			}
			mid.position = new Vector3(0f, 0f, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool ("on", true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// Same first-clear test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent("Level " + lno);			
			
			// Looks up the current user's record by user name and writes the local coin and hint
			// totals onto the first match, without waiting for the save.
			Parse.ParseQuery<Parse.ParseObject> query2 = Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo ("user_name", Parse.ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// The online sync runs on a background task, so PlayerPrefs, which is Unity API, is
			// read before it on the main thread.
			query2.FirstAsync ().ContinueWith (t => {
				Parse.ParseObject user = t.Result;
				
				user ["total_coin_count"] = totalCoins;
				user ["total_hint_used_count"] = totalHints;
				user.SaveAsync ();
			});
		}
	}

	/// <summary>
	/// Only pending links are re-evaluated; a made link keeps its last flag. Each check needs a ray
	/// distance under 0.6, the expected collider name, and an exact match of x for downward rays or
	/// y for rightward rays; for example "g" at (2, 3) hitting "h" at x = 2 with distance 0.4 sets
	/// FgD.
	/// </summary>
	void JoiningFlag()
	{
		if (lig) 
		{
			if (ForJoin80.DgD < 0.6f && (ForJoin80.HgD.collider).name == "h") 
			{				
				if(ForJoin80.HgD.collider.transform.position.x == ForJoin80.MgD.position.x)
				{
					FgD = true;
				} 
				else 
				{
					FgD = false;
				}
			}
			else 
			{ 
				FgD = false;
			}
		}
		
		if (app) 
		{
			if(ForJoin80.DpD < 0.6f && (ForJoin80.HpD.collider).name == "p1")
			{
				if(ForJoin80.HpD.collider.transform.position.x == ForJoin80.MpD.position.x)
				{
					FpD = true;
				} 
				else 
				{
					FpD = false;
				}
			} 
			else 
			{
				FpD = false;
			}
		}
		
		if (ros) 
		{
			if(ForJoin80.Do1D < 0.6f && (ForJoin80.Ho1D.collider).name == "s")
			{
				if(ForJoin80.Ho1D.collider.transform.position.x == ForJoin80.Mo1D.position.x)
				{
					Fo1D = true;
				} 
				else 
				{
					Fo1D = false;
				}
			} 
			else 
			{
				Fo1D = false;
			}
		}

		if (inf) 
		{
			if (ForJoin80.DiR < 0.6f && (ForJoin80.HiR.collider).name == "n") 
			{
				if (ForJoin80.HiR.collider.transform.position.y == ForJoin80.MiR.position.y) 
				{
					FiR = true;
				} 
				else 
				{
					FiR = false;
				}
			}
			else 
			{ 
				FiR = false;
			}

			// The second half of the "inf" link is checked in the same pass, and Join requires
			// both flags.
			if (ForJoin80.DfR < 0.6f && (ForJoin80.HfR.collider).name == "r")
			{
				if(ForJoin80.HfR.collider.transform.position.y == ForJoin80.MfR.position.y)
				{
					FfR = true;
				} 
				else 
				{
					FfR = false;
				}
			} 
			else 
			{
				FfR = false;
			}
		}
		
		if (blo) 
		{
			if (ForJoin80.DoR < 0.6f && (ForJoin80.HoR.collider).name == "o1") 
			{
				if (ForJoin80.HoR.collider.transform.position.y == ForJoin80.MoR.position.y) 
				{
					FoR = true;
				} 
				else 
				{
					FoR = false;
				}
			} 
			else 
			{
				FoR = false;
			}
		}
	}
}

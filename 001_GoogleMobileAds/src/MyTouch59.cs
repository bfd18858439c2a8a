/*
 * Runs a touch-driven puzzle level in which pieces are dragged and snapped to whole-number
 * positions, while the board's parent object can be panned within limits set by the camera's zoom.
 * Update sends a single touch's phases to ObjBegan, ObjMove and ObjEnded, and keeps a per-drag
 * history of positions for stepping a piece back when NewRay.flag is raised. Six frames after each
 * touch ends, Join reads values published by ForJoin59 through JoiningFlag and reparents the
 * pieces of each group whose conditions hold. Once all six groups are joined it plays the
 * completion effects, records coins in PlayerPrefs and pushes totals to Parse, and Update later
 * shows the level-complete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch59 : MonoBehaviour {
	/// <summary>
	/// i is the last filled index of pos for the current drag and j the entry to fall back to; both
	/// are reset to -1 at each touch start. The connect sound plays only while count &lt; w1, so
	/// with 6 the first five joins get it.
	/// </summary>
	int i=-1,j=-1, w1=6;
	/// <summary>
	/// Drag history, refilled from index 0 on each touch; an entry is added only on frames where
	/// the piece actually moved.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// One flag per group, true until Join has merged that group; dragging is accepted only while
	/// at least one is still true.
	/// </summary>
	public static bool tub, pon, oce, riv, dam, lak;
	/// <summary>
	/// Recomputed by JoiningFlag; Join needs FuR, FeR and FlR for tub, FcD and FeD for oce, and one
	/// flag for each other group.
	/// </summary>
	bool FuR, FeR, FlR, Fo1R, FcD, FeD, FiD, FdD, FaD;
	/// <summary>
	/// music guards the one-time completion block in Join.
	/// </summary>
	bool music,isdown;
	Vector3 scanPos, offset, screenPoint;
	Vector3 TempPos, q, Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame count toward the level-complete panel; clearing work then blocks any
	/// further dragging.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count=0;
	/// <summary>
	/// w is set when a touch ends and wait counts frames after that, so Join runs once wait reaches
	/// 6, six frames after the release.
	/// </summary>
	int wait=0;
	bool w=false;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	public AudioClip connect,success;



	// Use this for initialization
	void Start () {
		// Scene objects are looked up by name once and cached for the completion step.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Every group starts unjoined and every join condition false.
		pon = oce = riv = dam = lak = tub = true;
		FuR = FeR = FlR = Fo1R = FcD = FeD = FdD = FiD = FaD = false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// The four end-of-level emitters stay hidden and inactive until Join completes the level.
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
		light.SetBool ("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Coins are paid only if the saved LevelCount is at most the current level index, and
		// LevelCount then becomes the index plus one. Example: finishing level 3 with LevelCount 3
		// adds 5 coins and stores 4, so a replay finds 4 > 3 and pays nothing.
		if (soldavik_demo.incr_coin) 
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+ 5;//increment coin on level first time complete coin should be incremented
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// w is checked before this frame's touch is handled, so the frame that sets it does not
		// count toward the wait.
		if (w)
		{
			wait++;
		}
		if (wait>5)
		{
			Join ();
			
			wait=0;
			w=false;
		}
		if(over)
		{
			timer++;
		}
		// At 60 frames per second, 180 frames after completion is about three seconds.
		if (timer>180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on",true);
			onhit.isadd = true;
		}
		// No touches re-enables dragging; two or more disable it until every finger lifts, so a
		// pinch does not also drag a piece.
		int c = Input.touchCount;
		if (c == 0) {
			mov = true;
		}
		if (c >= 2) {
			mov = false;
		}
		if (tub || pon || oce || riv || dam || lak ) {
		
			if (mov && work && c == 1) {
				Touch myTouch = Input.GetTouch(0);
				// On a new touch the raycast picks the target: a hit on "Plane" drags its parent,
				// and any other hit outside the listed edge and button names drags the hit's
				// parent. Parents named as UI panels are left in place, while pieces are raised to
				// z -2 while held.
				if (myTouch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(myTouch.position);
					RaycastHit hit;
					// Cleared so that a touch beginning on empty space does not drive the later
					// phases with an earlier target.
					g = null;
					if (Physics.Raycast(ray, out hit)) {
						g = hit.collider.gameObject;
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
							i = j = -1;
							print(t.name);
								if(t.name=="Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name =="Question"||t.name=="Coins"||t.name =="Hint"||t.name=="ref"||t.name =="loading"){
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else {
								t.position = new Vector3(t.position.x, t.position.y, -2f);
								ObjBegan(t);
							}
						}
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				
				// Moved and Stationary both call ObjMove, so the piece keeps following the finger
				// every frame it is down.
				if (g != null && myTouch.phase == TouchPhase.Moved)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if(t.name=="Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name =="Question"||t.name=="Coins"||t.name =="Hint"||t.name=="ref"||t.name =="loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else {
							t.position = new Vector3(t.position.x, t.position.y, -2f);
							ObjMove(t);
						}
					}
					if (g.name == "Plane") {
						ObjMove(t);
					}
				}
				
				if (g != null && myTouch.phase == TouchPhase.Stationary)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if(t.name=="Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name =="Question"||t.name=="Coins"||t.name =="Hint"||t.name=="ref"||t.name =="loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else {
							t.position = new Vector3(t.position.x, t.position.y, -2f);                    
							ObjMove(t);
						}
					}
					if (g.name == "Plane") {
						ObjMove(t);
					}
				}
				
				// Release snaps the piece, then arms the delayed Join via w.
				if (g != null && myTouch.phase == TouchPhase.Ended)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if(t.name=="Pause" || t.name == "LevelComplete" || t.name =="Camera" || t.name =="Question"||t.name=="Coins"||t.name =="Hint"||t.name=="ref"||t.name =="loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else {
							t.position = new Vector3(t.position.x, t.position.y, -2f);                   
							ObjEnded(t);
						}
					}
					if (g.name == "Plane") {
						ObjEnded(t);
					}
					w=true;
				}
			}
		}
	}
	/// <summary>
	/// Saves the gap between the piece and the touch's world point at the piece's screen depth, so
	/// the piece keeps the spot where it was grabbed instead of jumping to centre under the finger.
	/// scanPos keeps the start position for ObjEnded.
	/// </summary>
	void ObjBegan(Transform t1) {
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	void ObjMove(Transform t1) {
		// The touch is unprojected at the depth saved in ObjBegan, and the grab offset is added.
		Vector3 p = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 m = Camera.main.ScreenToWorldPoint(p) + offset;
		
		// The board is clamped to a band that widens as orthographicSize shrinks. Example: size
		// 12.5 gives ±3 on both axes, and size 10.5 gives x ±4 and y ±5. A size above 15 or below
		// 8 matches no band, so the board does not move at all.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
				if (m.x > 0) { m.x = 0; }
				if (m.x < -0) { m.x = -0; }
				if (m.y > 0) { m.y = 0; }
				if (m.y < -0) { m.y = -0; }
				t1.position = m;
			}
			
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
				if (m.x > 1) { m.x = 1; }
				if (m.x < -1) { m.x = -1; }
				if (m.y > 1) { m.y = 1; }
				if (m.y < -1) { m.y = -1; }
				t1.position = m;
			}
			
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if (m.x > 2) { m.x = 2; }
				if (m.x < -2) { m.x = -2; }
				if (m.y > 2) { m.y = 2; }
				if (m.y < -2) { m.y = -2; }
				t1.position = m;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				if (m.x > 3) { m.x = 3; }
				if (m.x < -3) { m.x = -3; }
				if (m.y > 3) { m.y = 3; }
				if (m.y < -3) { m.y = -3; }
				t1.position = m;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
				if (m.x > 3) { m.x = 3; }
				if (m.x < -3) { m.x = -3; }
				if (m.y > 4) { m.y = 4; }
				if (m.y < -4) { m.y = -4; }
				t1.position = m;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
				if (m.x > 4) { m.x = 4; }
				if (m.x < -4) { m.x = -4; }
				if (m.y > 5) { m.y = 5; }
				if (m.y < -5) { m.y = -5; }
				t1.position = m;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				if (m.x > 4) { m.x = 4; }
				if (m.x < -4) { m.x = -4; }
				if (m.y > 6) { m.y = 6; }
				if (m.y < -6) { m.y = -6; }
				t1.position = m;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
				if (m.x > 5) { m.x = 5; }
				if (m.x < -5) { m.x = -5; }
				if (m.y > 7) { m.y = 7; }
				if (m.y < -7) { m.y = -7; }
				t1.position = m;
			}
			
		}
		else {
			// A piece follows the finger without limits. While NewRay.flag is false each new
			// position is appended to pos and j tracks it; while it is true the history freezes at
			// the last position recorded before.
			t1.position = m;
			
			if (!NewRay.flag) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			
			// Join conditions are refreshed on every move, not only on release.
			JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Rounding gives the whole-number grid used to snap both the board and the pieces.
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(x,y, t1.position.z);
		}
		if (t1.name != "GameObject") {
			
			// If NewRay.flag is raised at release, the piece goes back to the last recorded
			// position, or to TempPos if none was recorded; otherwise it snaps to the rounded
			// release point.
			if (NewRay.flag) {
				if (j == -1) 
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);//move objects prev position
				}
				
			}
			else {
				t1.position = new Vector3(x, y, -2f);//for final position bring the objects to rest position
			}
			// In the flagged case j steps back up to two entries, and scanPos is used once it
			// reaches -1. Example: j=4 ends at rounded pos[2], j=1 ends at scanPos, and j=0 ends
			// at scanPos. NewRay.doray is cleared on every piece release.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
					if (NewRay.flag)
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
				// Keeps the snapped position but drops the piece to z -1, below the held depth of
				// -2.
				t1.position = new Vector3(t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}
	
	
	void Join() 
	{
		// t3 falls back to plane and otherwise becomes the parent of the last group merged in this
		// call; the completion block gathers pieces from it.
		Transform t3 = plane;
		JoiningFlag ();
		JoiningFlag ();
		// Each group merges the same way. Every descendant of its H object except the root is
		// detached from its own children and moved under the M object's parent, tagged pieces are
		// shown, and the group flag is cleared so it cannot merge twice.
		if (tub && FuR && FeR && FlR) 
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			t3 = ForJoin59.MuR.parent;
			Transform[] t1 = ForJoin59.HuR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HuR.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "Run"){
						t2.renderer.enabled = true;
					}
				}
			}
			t1 = ForJoin59.HeR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HeR.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "Run"){
						t2.renderer.enabled = true;
					}
				}
			}
			t1 = ForJoin59.HlR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HlR.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "Run"){
						t2.renderer.enabled = true;
					}
				}
			}
			tub = false;
		}
		if (pon && Fo1R) 
		{
			count++;
			if(count < w1)
			{
			
			audio.clip = connect;
			audio.Play();
			}
			
			t3 = ForJoin59.Mo1R.parent;
			Transform[] t1 = ForJoin59.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.Ho1R.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "Run"){
						t2.renderer.enabled = true;
					}
				}
			}
			pon = false;
		}
		if (oce && FcD && FeD) 
		{
			count++;
			if(count < w1)
			{
			
			audio.clip = connect;
			audio.Play();
			}
			
			t3 = ForJoin59.McD.parent;
			Transform[] t1 = ForJoin59.HcD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HcD.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					// This group shows pieces tagged "RunL" from the first source and "RunD" from
					// the second, where most groups use "Run".
					if(t2.tag == "RunL"){
						t2.renderer.enabled = true;
					}
				}
			}
			t1 = ForJoin59.HeD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HeD.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "RunD"){
						t2.renderer.enabled = true;
					}
				}
			}
			oce = false;
		}
		if (riv && FiD) 
		{
			count++;
			if(count < w1)
			{
			
			audio.clip = connect;
			audio.Play();
			}
			t3 = ForJoin59.MiD.parent;
			Transform[] t1 = ForJoin59.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HiD.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "RunU"){
						t2.renderer.enabled = true;
					}
				}
			}
			
			riv = false;
		}
		if (dam && FdD) 
		{
			count++;
			if(count < w1)
			{
			
			audio.clip = connect;
			audio.Play();
			}
			t3 = ForJoin59.MdD.parent;
			Transform[] t1 = ForJoin59.HdD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HdD.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					if(t2.tag == "Run"){
						t2.renderer.enabled = true;
					}
				}
			}
			
			dam = false;
		}
		if (lak && FaD) 
		{
			count++;
			if(count < w1)
			{
			
			audio.clip = connect;
			audio.Play();
			}
			t3 = ForJoin59.MaD.parent;
			Transform[] t1 = ForJoin59.HaD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t2 in t1) {
				if (t2.name != ForJoin59.HaD.transform.name) {
					t2.DetachChildren();
					t2.parent = t3;
					
					if(t2.tag == "Run"){
						t2.renderer.enabled = true;
					}
				}
			}
			
			lak = false;
		}
		// Runs once, on the call that clears the last group, because music is cleared here. It
		// turns off zoom, the back button and the hint and coin controls, then gathers the merged
		// pieces under mid.
		if (tub == false && pon == false && oce == false && riv == false && dam == false && lak == false && music == true)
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
			// Every transform under t3 except entries named as mid is moved under mid, then mid
			// and the board are centred and the zoom is reset to 12.
			Transform[] t1 = t3.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t2 in t1)
			{
				if(t2.name != mid.name)
				{
					t2.DetachChildren();
					t2.parent = mid;
				}
			}
			mid.position = new Vector3(0, 0, mid.position.z);
			 camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool ("on",true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// Only on a first completion is soldavik_demo told to award coins. The next Update then
			// adds them and unlocks the next level.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			// The event name carries the level index read in Start.
			FlurryManager.logEvent ("Level "+lno);

			// Coin and hint totals are read before the async call, so the callback writes the
			// values as they are at completion. Inside the lambda, t is the query task, not the
			// field t.
			var query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo ("user_name",ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync ().ContinueWith (t =>
			                                  {
				
				ParseObject go = t.Result;
				       
				go["total_coin_count"] = totalCoins; 
				go["total_hint_used_count"] = totalHints; 
				go.SaveAsync ();
				
			});
		}
	}
	/// <summary>
	/// A group's flag is true only when all three checks hold: ForJoin59's value for it is below
	/// 0.6, its H object's collider has the expected name, and that collider's x (the D groups) or
	/// y (the R groups) exactly equals the M transform's. There is no tolerance on that comparison.
	/// Groups that are already joined are skipped and keep their last flags.
	/// </summary>
	void JoiningFlag()
	{
		if (oce)
		{
			if (ForJoin59.DcD < 0.6f)
			{
				if (ForJoin59.HcD.collider.name == "e")
				{
					if (ForJoin59.HcD.collider.transform.position.x == ForJoin59.McD.position.x)
					{
						FcD = true;
					}
					else
					{
						FcD = false;
					}
					
				}
				else
				{
					FcD = false;
				}
			}
			else
			{
				FcD = false;
			}
			
			if (ForJoin59.DeD < 0.6f)
			{
				if (ForJoin59.HeD.collider.name == "a1")
				{
					if (ForJoin59.HeD.collider.transform.position.x == ForJoin59.MeD.position.x)
					{
						FeD = true;
					}
					else
					{
						FeD = false;
					}
				}
				else
				{
					FeD = false;
				}
			}
			else
			{
				FeD = false;
			}
		}
		if (riv)
		{
			if (ForJoin59.DiD < 0.6f)
			{
				if (ForJoin59.HiD.collider.name == "v") 
				{
					if (ForJoin59.HiD.collider.transform.position.x == ForJoin59.MiD.position.x)
					{
						FiD = true;
					}
					else
					{
						FiD = false;
					}
				}
				else
				{
					FiD = false;
				}
			}
			else
			{
				FiD = false;
			}
			
		}
		if (dam)
		{
			if (ForJoin59.DdD < 0.6f)
			{
				if (ForJoin59.HdD.collider.name == "a2") 
				{
					if (ForJoin59.HdD.collider.transform.position.x == ForJoin59.MdD.position.x)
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
			else
			{
				FdD = false;
			}
		}
		if (lak)
		{
			if (ForJoin59.DaD < 0.6f)
			{
				if (ForJoin59.HaD.collider.name == "k") 
				{
					if (ForJoin59.HaD.collider.transform.position.x == ForJoin59.MaD.position.x)
					{
						FaD = true;
					}
					else
					{
						FaD = false;
					}
				}
				else
				{
					FaD = false;
				}
			}
			else
			{
				FaD = false;
			}
		}
		// tub needs all three of its checks to hold at once for Join to merge it.
		if (tub)
		{
			if (ForJoin59.DuR < 0.6f)
			{
				if (ForJoin59.HuR.collider.name == "b") 
				{
					if (ForJoin59.HuR.collider.transform.position.y == ForJoin59.MuR.position.y)
					{
						FuR = true;
					}
					else
					{
						FuR = false;
					}
				}
				else
				{
					FuR = false;
				}
			}
			else
			{
				FuR = false;
			}
			
			if (ForJoin59.DeR < 0.6f)
			{
				if (ForJoin59.HeR.collider.name == "w") 
				{
					if (ForJoin59.HeR.collider.transform.position.y == ForJoin59.MeR.position.y)
					{
						FeR = true;
					}
					else
					{
						FeR = false;
					}
				}
				else
				{
					FeR = false;
				}
			}
			else
			{
				FeR = false;
			}
			
			if (ForJoin59.DlR < 0.6f)
			{
				if (ForJoin59.HlR.collider.name == "l1") 
				{
					if (ForJoin59.HlR.collider.transform.position.y == ForJoin59.MlR.position.y)
					{
						FlR = true;
					}
					else
					{
						FlR = false;
					}
				}
				else
				{
					FlR = false;
				}
			}
			else
			{
				FlR = false;
			}
		}
		if (pon)
		{
			if (ForJoin59.Do1R < 0.6f)
			{
				if (ForJoin59.Ho1R.collider.name == "n") 
				{
					if (ForJoin59.Ho1R.collider.transform.position.y == ForJoin59.Mo1R.position.y)
					{
						Fo1R = true;
					}
					else
					{
						Fo1R = false;
					}
				}
				else
				{
					Fo1R = false;
				}
			}
			else
			{
				Fo1R = false;
			}
		}
	}
}

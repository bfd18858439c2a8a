/*
 * Handles single-finger dragging of puzzle tiles and panning of the board, then checks which tiles
 * line up and merges them into groups. Update raycasts on a Began touch to pick the hit object's
 * parent, then sends each touch phase to ObjBegan, ObjMove or ObjEnded. ObjMove records the drag
 * path in pos while NewRay.flag is false, and ObjEnded uses that path to step a tile back when the
 * flag is set. Each ended touch starts a short frame delay, after which Join refreshes the
 * alignment flags through JoiningFlag, using distances and hit objects from ForJoin81, and
 * reparents each matched group's pieces. When all eight static group flags are cleared, Join shows
 * the finish effects and sets over, and Update raises the LevelComplete animator 181 frames later.
 */
using UnityEngine;
using Parse;
public class MyTouch81 : MonoBehaviour {
	/// <summary>
	/// The eight static flags str to stre each mark a group that is not joined yet. Start sets them
	/// all true and Join clears one when its group merges. When all are false the level is solved
	/// and Update stops handling drags.
	/// </summary>
	public static bool str;
	public static bool bon;
	public static bool dea;
	public static bool dum;
	public static bool ach;
	public static bool cur;
	public static bool kid;
	public static bool stre;
	/// <summary>
	/// Per-pair alignment flags, recomputed by JoiningFlag. Join needs all the flags of a group
	/// before merging it; stre needs three and str needs two.
	/// </summary>
	private bool FtR,Ft1R,FhR,Fn1R,Fe3R,Fu1R,FuD,Ft2D,Fk1D,Fc1D,FdD;
	/// <summary>
	/// Index of the last usable entry in pos, or -1 when nothing was recorded; ObjEnded walks it
	/// backwards.
	/// </summary>
	private int j;
	/// <summary>
	/// Write index into pos. Update resets both i and j to -1 on every Began over a tile.
	/// </summary>
	private int i=-1;
	private bool music;
	private bool isdown;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	/// <summary>
	/// Drag path history. ObjMove appends an entry only when the tile moved since the last one, so
	/// a finger held still adds nothing.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Animator light;
	public Transform mid;
	Transform level;
	Transform plane;
	public static int levelno ;
	private int count=0;
	private PinchZoom pinch;
	/// <summary>
	/// count goes up once per merge and the connect sound plays only while count is below w1, so
	/// only the first seven merges play it. wait counts frames after an ended touch before Join
	/// runs.
	/// </summary>
	int w1 = 8,wait=0;
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the completion countdown in timer. work set to false stops all drag handling.
	/// </summary>
	public static bool over = false;
	public static bool work;
	private int timer=0;

	private GameObject back,hcoin,bulb,rajmudra;
	private int lno,coin;

	void Start() {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = (GameObject.Find ("LevelComplete")).GetComponent<Transform> ();
		plane = (GameObject.Find ("GameObject")).GetComponent<Transform> ();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = (GameObject.Find ("Blob Light Projector")).GetComponent<Animator>();
		// These flags are static, so they must be reset here or they keep the values from the
		// previous level.
		stre = kid = cur = ach = dum = dea = bon = str = true;
		FtR = Ft1R = FhR = Fn1R = Fe3R = Fu1R = FuD = Ft2D = Fk1D = Fc1D = FdD = false;
		music = true;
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

	void Update() {
		// Another script raises incr_coin. Coins are added only when the saved LevelCount is not
		// past this level's index, so replays pay nothing. Example: on level 3 with LevelCount 3,
		// coins go up by 5 and LevelCount becomes 4; a replay then finds 4 > 3 and adds nothing.
		// The flag is cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				coin =coin+ 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set at the end of an Ended frame. wait then reaches 1 on the next frame and 6 on
		// the sixth frame, which is when Join runs.
		if (w) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		if (over) {
			timer++;
		}
		// over is cleared here, so timer stops at 181. Because timer is not reset, this block
		// keeps running every frame and keeps LevelComplete's animator on.
		if (timer > 180) {
			over = false;
			work=false;
			((Component)level).GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		int isTouched = Input.touchCount;
		// A touch with two or more fingers sets mov to false, and it stays false until every
		// finger lifts. A pinch that drops to one finger therefore does not start a drag.
		if (isTouched == 0) {
			mov = true;
		}
		if (isTouched >= 2) {
			mov = false;
		}
		// Once every group is joined, single touches are ignored.
		if (!str && !bon && !dea && !dum && !stre && !cur && !kid && !ach ) 
		{
		}
		else if (mov && work && isTouched == 1 ) {
			// We've got a handle on a finger
			Touch newTouch = Input.GetTouch(0);
			if (newTouch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay(newTouch.position);
				RaycastHit hit;
				g = null;
				if (Physics.Raycast(ray, out hit)) {
					g = hit.collider.gameObject;
					// The board plane and the named buttons are not dragged as tiles. For any
					// other hit, its parent is the unit that moves.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"&& g.name != "levels" && g.name != "next" && g.name != "replay"&& g.name != "play")
					{
						t = g.transform.parent;
						j=-1;
						i=-1;
						print(t.name);
						// For these UI parents the position is rewritten unchanged, so nothing
						// moves. Other parents are lifted to z -2 while held.
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else {
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjBegan (t);
						}
					}
					// A hit on Plane drags its parent through ObjMove. ObjMove clamps the position
					// only when that parent is named "GameObject".
					if(g.name == "Plane")
					{
						t = g.transform.parent;
						ObjBegan (t);
					}
				}
			}
			// g and t are set by a Began phase that hit something; g is null after a Began
			// that hit nothing, and the Moved, Stationary and Ended phases then do nothing.
			if(g != null && newTouch.phase == TouchPhase.Moved) {
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"&& g.name != "play")
				{
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else {
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove (t);
					}
				}
				if(g.name == "Plane")
				{
					ObjMove (t);
				}
			}
			// A finger held still still calls ObjMove, which recomputes the same target from the
			// unchanged touch point.
			if(g != null && newTouch.phase == TouchPhase.Stationary) {
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"&& g.name != "play")
				{
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"  || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else {
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove (t);
					}
				}
				if(g.name == "Plane")
				{
					ObjMove (t);
				}
			}
			if(g != null && newTouch.phase == TouchPhase.Ended) {
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay"&& g.name != "play")
				{
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"  || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else {
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjEnded (t);	
					}
				}
				if(g.name == "Plane")
				{
					ObjEnded (t);
				}
				// Every ended touch that hit something schedules a Join.
				w=true;
			}
		}
	}
	/// <summary>
	/// Keeps the offset between the object's pivot and the touch point, measured at the object's
	/// screen depth. ObjMove adds this offset back, so the object keeps its place under the finger
	/// instead of jumping to its pivot. scanPos is kept as the drag start for ObjEnded.
	/// </summary>
	private void ObjBegan(Transform t1) {
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	private void ObjMove(Transform t1) {
		Vector3 q1 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		// Uses the screenPoint.z saved in ObjBegan, so the object's depth from the camera stays
		// fixed while dragging.
		Vector3 q = Camera.main.ScreenToWorldPoint(q1) + offset;
		// Board panning is clamped to a range that grows as orthographicSize shrinks. Example:
		// size 12.5 falls in the 12 to 13 band, so a target of (4.2, -1) becomes (3, -1). A size
		// below 8 or above 15 matches no band and the board does not move.
		if (t1.name == "GameObject") {
			if ( camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				if (q.x > 0) {
					q.x = 0;
				}
				if (q.x < -0) {
					q.x = -0;
				}
				if (q.y > 0) {
					q.y = 0;
				}
				if (q.y < -0) {
					q.y = -0;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				if (q.x > 1) {
					q.x = 1;
				}
				if (q.x < -1) {
					q.x = -1;
				}
				if (q.y > 1) {
					q.y = 1;
				}
				if (q.y < -1) {
					q.y = -1;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (q.x > 2) {
					q.x = 2;
				}
				if (q.x < -2) {
					q.x = -2;
				}
				if (q.y > 2) {
					q.y = 2;
				}
				if (q.y < -2) {
					q.y = -2;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (q.x > 3) {
					q.x = 3;
				}
				if (q.x < -3) {
					q.x = -3;
				}
				if (q.y > 3) {
					q.y = 3;
				}
				if (q.y < -3) {
					q.y = -3;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				if (q.x > 3) {
					q.x = 3;
				}
				if (q.x < -3) {
					q.x = -3;
				}
				if (q.y > 4) {
					q.y = 4;
				}
				if (q.y < -4) {
					q.y = -4;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				if (q.x > 4) {
					q.x = 4;
				}
				if (q.x < -4) {
					q.x = -4;
				}
				if (q.y > 5) {
					q.y = 5;
				}
				if (q.y < -5) {
					q.y = -5;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				if (q.x > 4) {
					q.x = 4;
				}
				if (q.x < -4) {
					q.x = -4;
				}
				if (q.y > 6) {
					q.y = 6;
				}
				if (q.y < -6) {
					q.y = -6;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				if (q.x > 5) {
					q.x = 5;
				}
				if (q.x < -5) {
					q.x = -5;
				}
				if (q.y > 7) {
					q.y = 7;
				}
				if (q.y < -7) {
					q.y = -7;
				}
				t1.position = q;
			}
		}
		else {
			// Tiles follow the finger freely. A position is recorded only while NewRay.flag is
			// false, and j is left at the last entry recorded before the flag turned on.
			t1.position = q;
			if(!NewRay.flag)
			{
				if(i== -1) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j=i;
			}
			// Refreshes the alignment flags on every move, so they match the tile's latest
			// position.
			JoiningFlag ();
		}
	}	
	private void ObjEnded(Transform t1) {
		// Rounding snaps to whole units. Example: (2.6, -1.4) becomes (3, -1).
		float my_x = Mathf.Round (t1.position.x);
		float my_y = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (my_x, my_y, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// When NewRay.flag is set, the tile returns to the last recorded path point, or to
			// TempPos if nothing was recorded.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position = new Vector3(my_x,my_y,-2);
			}
			// Drops the tile from the drag depth -2 back to resting depth -1. When overlapping it
			// steps back up to two entries along the path. If j reaches 0 and is decremented again
			// it becomes -1, and the piece goes back to where the drag began.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					j--;
					// The first step back moves one entry. The inner check reads NewRay.flag again
					// and, if it is still set, steps one entry further. Example: j=3 ends at
					// pos[1]; j=1 reaches pos[0] and then -1, which is scanPos.
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// With no overlap the tile keeps its snapped spot and only drops to resting depth
				// -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Each group block runs at most once, because its static flag is cleared after it merges. m
	/// starts as plane and ends as the target parent of the last group merged in this call; the
	/// finish block gathers m's children under mid.
	/// </summary>
	private void Join() {
		Transform m = plane;
		JoiningFlag ();
		JoiningFlag ();
		Transform[] ts;
		if (stre && FtR && Ft1R && FhR) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.MtR.parent;
			// GetComponentsInChildren includes the root itself, so the name check skips it. Each
			// descendant's own children are detached first, so every piece becomes a direct child
			// of m. Pieces tagged Run are made visible.
			ts = ForJoin81.HtR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.HtR.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			ts = ForJoin81.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.Ht1R.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			ts = ForJoin81.HhR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.HhR.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			stre = false;
		}
		if (bon && Fn1R) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.Mn1R.parent;
			ts = ForJoin81.Hn1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.Hn1R.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			bon = false;
		}
		if (dea && Fe3R) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.Me3R.parent;
			ts = ForJoin81.He3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.He3R.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			dea = false;
		}
		if (dum && Fu1R) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.Mu1R.parent;
			ts = ForJoin81.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.Hu1R.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			dum = false;
		}
		if (str && Ft2D && Fk1D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.Mt2D.parent;
			ts = ForJoin81.Ht2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.Ht2D.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			ts = ForJoin81.Hk1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.Hk1D.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			str = false;
		}
		if (cur && FuD) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.MuD.parent;
			ts = ForJoin81.HuD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.HuD.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					// This group reveals pieces tagged RunL instead of Run.
					if (t1.tag == "RunL") {
						t1.renderer.enabled = true;
					}
				}
			}
			cur = false;
		}
		if (ach && Fc1D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.Mc1D.parent;
			ts = ForJoin81.Hc1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.Hc1D.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					if (t1.tag == "Run") {
						t1.renderer.enabled = true;
					}
				}
			}
			ach = false;
		}
		if (kid && FdD) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			m = ForJoin81.MdD.parent;
			ts = ForJoin81.HdD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != ForJoin81.HdD.transform.name){
					t1.DetachChildren();
					t1.parent = m;
					// This group reveals pieces tagged RunU instead of Run.
					if (t1.tag == "RunU") {
						t1.renderer.enabled = true;
					}
				}
			}
			kid = false;
		}
		// music is cleared inside this block, so the finish sequence runs only once even if Join
		// is called again.
		if (!str && !bon && !dea && !dum && !stre && !cur && !kid && !ach && music) {
			pinch = GetComponent<PinchZoom> ();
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
			audio.Play ();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// Moves everything under the last merged parent to mid, then centres mid and the board
			// and sets the zoom to 12.
			ts = m.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in ts) {
				if(t1.name != mid.name){
					t1.DetachChildren();
					t1.parent = mid;
				}
			}
			this.mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12f;
			this.plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over = true;

			levelno = Application.loadedLevel + 1;
			// Same LevelCount test as the coin award in Update, so dowork is raised only on the
			// first completion.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent("Level "+lno);
			// Looks up the row in UserDataTable whose user_name matches the current user, then
			// writes the saved coin and hint totals to it. The callback runs later, so both values
			// are read into locals first.
			ParseQuery<ParseObject> usrdta = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			usrdta.FirstAsync().ContinueWith(t =>{
				ParseObject temp = t.Result;
				temp["total_coin_count"] = totalCoins;
				temp["total_hint_used_count"] = totalHints;
				temp.SaveAsync();
			});
		}

	}
	/// <summary>
	/// For each group still pending, a pair's flag is true only when ForJoin81's distance for that
	/// pair is under 0.6, the hit collider has the expected name, and the two coordinates are
	/// exactly equal. Pairs ending in D compare x and pairs ending in R compare y, so a piece off
	/// by any fraction fails.
	/// </summary>
	private void JoiningFlag() {
		if (str) {
			if (ForJoin81.Dt2D < 0.6 && ForJoin81.Ht2D.collider.name == "r3"){
				if(ForJoin81.Ht2D.collider.transform.position.x == ForJoin81.Mt2D.position.x){	
					Ft2D = true;
				}
				else {
					Ft2D = false;
				}
			}else {
				Ft2D = false;
			}
			
			if (ForJoin81.Dk1D < 0.6 && ForJoin81.Hk1D.collider.name == "e3") {
				if(ForJoin81.Hk1D.collider.transform.position.x == ForJoin81.Mk1D.position.x){	
					Fk1D = true;
				}
				else {
					Fk1D = false;
				}
			}else {
				Fk1D = false;
			}
		}
		if (cur) {
			if (ForJoin81.DuD < 0.6 && ForJoin81.HuD.collider.name == "r"){
				if(ForJoin81.HuD.collider.transform.position.x == ForJoin81.MuD.position.x){	
					FuD = true;
				}
				else {
					FuD = false;
				}
			}else {
				FuD = false;
			}
		}
		if (ach) {
			if (ForJoin81.Dc1D < 0.6 && ForJoin81.Hc1D.collider.name == "h1"){
				if(ForJoin81.Hc1D.collider.transform.position.x == ForJoin81.Mc1D.position.x){	
					Fc1D = true;
				}
				else {
					Fc1D = false;
				}
			}else {
				Fc1D = false;
			}
		}
		if (kid) {
			if (ForJoin81.DdD < 0.6 && ForJoin81.HdD.collider.name == "n"){
				if(ForJoin81.HdD.collider.transform.position.x == ForJoin81.MdD.position.x){	
					FdD = true;
				}
				else {
					FdD = false;
				}
			}else {
				FdD = false;
			}
		}
		// stre needs all three of these flags before Join merges its group.
		if (stre) {
			if (ForJoin81.DtR < 0.6 && ForJoin81.HtR.collider.name == "r1"){
				if(ForJoin81.HtR.collider.transform.position.y == ForJoin81.MtR.position.y){	
					FtR = true;
				}
				else {
					FtR = false;
				}
			}else {
				FtR = false;
			}
			
			if (ForJoin81.Dt1R < 0.6 && ForJoin81.Ht1R.collider.name == "c1") {
				if(ForJoin81.Ht1R.collider.transform.position.y == ForJoin81.Mt1R.position.y){	
					Ft1R = true;
				}
				else {
					Ft1R = false;
				}
			}else {
				Ft1R = false;
			}

			if (ForJoin81.DhR < 0.6 && ForJoin81.HhR.collider.name == "e") {
				if(ForJoin81.HhR.collider.transform.position.y == ForJoin81.MhR.position.y){	
					FhR = true;
				}
				else {
					FhR = false;
				}
			}else {
				FhR = false;
			}
		}
		if (bon) {
			if (ForJoin81.Dn1R < 0.6 && ForJoin81.Hn1R.collider.name == "e2") {
				if(ForJoin81.Hn1R.collider.transform.position.y == ForJoin81.Mn1R.position.y){	
					Fn1R = true;
				}
				else {
					Fn1R = false;
				}
			}else {
				Fn1R = false;
			}
		}
		if (dea) {
			if (ForJoin81.De3R < 0.6 && ForJoin81.He3R.collider.name == "a1") {
				if(ForJoin81.He3R.collider.transform.position.y == ForJoin81.Me3R.position.y){	
					Fe3R = true;
				}
				else {
					Fe3R = false;
				}
			}else {
				Fe3R = false;
			}
		}
		if (dum) {
			if (ForJoin81.Du1R < 0.6 && ForJoin81.Hu1R.collider.name == "m") {
				if(ForJoin81.Hu1R.collider.transform.position.y == ForJoin81.Mu1R.position.y){	
					Fu1R = true;
				}
				else {
					Fu1R = false;
				}
			}else {
				Fu1R = false;
			}
		}
	}
}

/*
 * Drives a touch-drag puzzle scene: Update reads a single touch, raycasts to pick a piece (or the
 * "Plane" background) and hands it to ObjBegan, ObjMove and ObjEnded, which drag it, record its
 * path and snap it to whole-number positions on release. Six frames after each release, Join calls
 * JoiningFlag to refresh per-piece readiness flags from ForJoin166's shared distances and
 * transforms, then merges each group whose pieces are all ready. Once all eight groups are merged,
 * Join runs the completion sequence: it hides UI, plays effects, re-centres the view and syncs
 * coins and hints to Parse. Update then counts frames and opens the LevelComplete animation.
 */
using UnityEngine;
using System.Runtime;
using Parse;

public class MyTouch166 : MonoBehaviour {
	/// <summary>
	/// One flag per piece group, true while that group is still unjoined. Join clears a flag when
	/// it merges the group, and all eight false means the puzzle is solved, which also stops touch
	/// handling in Update.
	/// </summary>
	public static bool scr,fai,ove,off,opp,kic,rece,def;
	/// <summary>
	/// Per-piece readiness flags written by JoiningFlag. Join merges a group only when every flag
	/// belonging to it is true at the same moment.
	/// </summary>
	private bool FrR = false,FaR = false,FlR = false,Fe6R = false,FtR = false,FmR = false,Ff3R = false,Fe7R = false,Fo4R = false,Fe9R = false,FcD = false,Fe3D = false,Fi2D = false,Fe6D = false,Fn2D = false,FoD = false;
	private int j;
	private bool music;
	private bool isdown;
	/// <summary>
	/// scanPos is the held object's position when the touch began. offset is the gap between that
	/// position and the touch's world point, so the object keeps its grab point while dragged.
	/// </summary>
	private Vector3 scanPos,offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	/// <summary>
	/// False from the moment two or more touches are seen until all fingers lift, so a pinch cannot
	/// turn into a drag.
	/// </summary>
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// Set by Join on completion; while true, Update counts timer frames toward showing
	/// LevelComplete.
	/// </summary>
	public static bool over = false; 
	/// <summary>
	/// Gate for all touch handling; Start opens it and Update closes it when the LevelComplete
	/// animation is triggered.
	/// </summary>
	public static bool work = false;
	int timer = 0;
	private Animator light;
	public Transform mid;
	/// <summary>
	/// Join plays the connect clip only while count is below this, so with eight groups the first
	/// seven joins get it and the last gets only the success clip.
	/// </summary>
	private int w1 = 8;
	/// <summary>
	/// Path of distinct positions the held piece passed through while NewRay.flag was off; ObjEnded
	/// walks back along it when it is on. i is the last written index and j the index ObjEnded
	/// reads, both -1 when nothing is recorded.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	private int i = -1;
	public static int levelno = 0;
	private int lno;
	private int coin;

	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a touch ends before
	/// Join runs.
	/// </summary>
	private int count = 0,wait = 0;
	private bool w = false;

	public AudioClip connect,success;
	private GameObject back,hcoin,bulb,rajmudra;

	/// <summary>
	/// Caches the scene objects by name and resets every group to unjoined and every readiness flag
	/// to false. The finish particles stay hidden until completion.
	/// </summary>
	void Start () {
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
		scr = fai = ove = off = opp = kic = rece = def = true; FrR = FaR = FlR = Fe6R = FtR = FmR = Ff3R = Fe7R = Fo4R = Fe9R = FcD = Fe3D = Fi2D = Fe6D = Fn2D = FoD = false;

		music = true;
		// Index of the loaded scene, used later as the level number in the Flurry event name.
		lno = Application.loadedLevel;	
		print(lno);
		p.enabled = false;p.renderer.enabled = false;
		p1.enabled = false;p1.renderer.enabled = false;
		p2.enabled = false;p2.renderer.enabled = false;
		p3.enabled = false;p3.renderer.enabled = false;
		count = 0;
		mov = true;
		light.SetBool ("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update () {
		// Another script raises incr_coin; this block handles it once and lowers it again.
		if (soldavik_demo.incr_coin == true) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			// Rewards only the first clear of a level: with scene 7 and LevelCount 7, coins grow
			// by 5 and LevelCount becomes 8, so clearing scene 7 again fails 8 <= 7 and pays
			// nothing.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// Delays Join after a release: wait rises once per frame while w is set and Join runs on
		// the sixth frame, after which both reset.
		if (w) {
			wait ++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		if (over) {
			timer ++;
		}
		// Fires about 181 frames after over is set, then lowers over and work so touches stop and
		// the counter no longer grows.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int myTouch = Input.touchCount;
		if (myTouch == 0) {
			mov = true;
		}
		if (myTouch >= 2) {
			mov = false;
		}
		
		// Once all groups are joined, touches are ignored. Otherwise only a single-finger touch is
		// handled, and only while no pinch is in progress and work is set.
		if (!scr && !fai && !ove && !off && !opp && !kic && !rece && !def) {
		} else if(mov && work && myTouch == 1){
			Touch touch = Input.GetTouch(0);
			
			//Began
			if (touch.phase == TouchPhase.Began) {
				Ray tRay = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				// g is cleared on every new touch, so when the raycast misses, the later phases
				// see null and do nothing until the next Began.
				g = null;
				if (Physics.Raycast (tRay,out hit)) {
					g = hit.collider.gameObject;
					// Hits on "Plane" and the listed names are not dragged by their parent here.
					// For such a hit t keeps its previous value, and "Plane" is handled separately
					// below.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){
						t = g.transform.parent;
						i = j = -1;
						print(t.name);
						// Parents with these names are UI groups; assigning their own position
						// leaves them in place and no drag starts.
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{
							// Pulls the held piece forward to z -2 for the length of the drag;
							// ObjEnded sets it back to -1.
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
						}
					}
					// Touching the background drags its parent (the "GameObject" board) and does
					// not change its z.
					if(g.name == "Plane") {
						t = g.transform.parent;
						ObjBegan(t); 
					}
				}
			}
			
			//Moved
			if (g != null && touch.phase == TouchPhase.Moved) {
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				if(g.name == "Plane") {
					ObjMove(t); 
				}
			}
			
			//Stationery
			if (g != null && touch.phase == TouchPhase.Stationary) {
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"  && g.name != "next" && g.name != "replay" && g.name != "play" ){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				if(g.name == "Plane") {
					ObjMove(t); 
				}
			}
			
			//Ended
			if (g != null && touch.phase == TouchPhase.Ended) {
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjEnded(t);
					}
				}
				if(g.name == "Plane") {
					ObjEnded(t); 
				}
				// Each touch release arms the delayed Join in Update, whether or not a piece was
				// held.
				w = true;
			}
		}
	}
	
	//Began
	private void ObjBegan(Transform t1){
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}
	
	//Moved
	private void ObjMove(Transform t1){
		Vector3 c = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 cc = Camera.main.ScreenToWorldPoint(c) + offset;
		
		// The board's pan is clamped by the orthographic size of this object's camera. For
		// example, size 12.5 falls in the 12 to 13 band, so cc (5, -1) becomes (3, -1). Sizes
		// outside 8 to 15 match no band and leave the board where it is.
		if(t1.name == "GameObject") {
			// Above 14.4 both limits are zero, so the board is held at the centre on x and y.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15){
				if(cc.x > 0){
					cc.x = 0;
				}
				if(cc.x < -0){
					cc.x = -0;
				}
				if(cc.y > 0){
					cc.y = 0;
				}
				if(cc.y < -0){
					cc.y = -0;
				}
				t1.position = cc;
			}
			// Exactly 14.4 falls in this band and not the one above, because that band needs a
			// size strictly greater than 14.4.
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4){
				if(cc.x > 1){
					cc.x = 1;
				}
				if(cc.x < -1){
					cc.x = -1;
				}
				if(cc.y > 1){
					cc.y = 1;
				}
				if(cc.y < -1){
					cc.y = -1;
				}
				t1.position = cc;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14){
				if(cc.x > 2){
					cc.x = 2;
				}
				if(cc.x < -2){
					cc.x = -2;
				}
				if(cc.y > 2){
					cc.y = 2;
				}
				if(cc.y < -2){
					cc.y = -2;
				}
				t1.position = cc;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13){
				if(cc.x > 3){
					cc.x = 3;
				}
				if(cc.x < -3){
					cc.x = -3;
				}
				if(cc.y > 3){
					cc.y = 3;
				}
				if(cc.y < -3){
					cc.y = -3;
				}
				t1.position = cc;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12){
				if(cc.x > 3){
					cc.x = 3;
				}
				if(cc.x < -3){
					cc.x = -3;
				}
				if(cc.y > 4){
					cc.y = 4;
				}
				if(cc.y < -4){
					cc.y = -4;
				}
				t1.position = cc;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11){
				if(cc.x > 4){
					cc.x = 4;
				}
				if(cc.x < -4){
					cc.x = -4;
				}
				if(cc.y > 5){
					cc.y = 5;
				}
				if(cc.y < -5){
					cc.y = -5;
				}
				t1.position = cc;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10){
				if(cc.x > 4){
					cc.x = 4;
				}
				if(cc.x < -4){
					cc.x = -4;
				}
				if(cc.y > 6){
					cc.y = 6;
				}
				if(cc.y < -6){
					cc.y = -6;
				}
				t1.position = cc;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9){
				if(cc.x > 5){
					cc.x = 5;
				}
				if(cc.x < -5){
					cc.x = -5;
				}
				if(cc.y > 7){
					cc.y = 7;
				}
				if(cc.y < -7){
					cc.y = -7;
				}
				t1.position = cc;
			}
		}else{
			// A new path point is recorded only when the position differs from the last one. For
			// example, three frames at the same spot add one entry, and i and j then both point at
			// it.
			t1.position = cc;	
			if(!NewRay.flag){
				if(i == -1){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position != TempPos){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// Refreshes the readiness flags on every drag frame, so they follow the piece while it
			// is held.
			JoiningFlag();
		}
	}
	
	//Ended
	private void ObjEnded(Transform t1){
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
				
		if(t1.name == "GameObject") {
			t1.position = new Vector3(x,y,t1.position.z);
		}

		if(t1.name != "GameObject"){
			// With NewRay.flag set, the piece returns to its start if no path was recorded, or
			// otherwise to the rounded last recorded point.
			if(NewRay.flag){
				if(j == -1){
					t1.position = TempPos;
				}else{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}else{
				t1.position = new Vector3(x,y,-2);
			}
			// When the flag is set the piece backs off two recorded points, and falls back to
			// scanPos if it runs past the start. For example, j = 4 places it at rounded pos[2]; j
			// = 1 goes to 0 and then -1, giving scanPos.
			if(NewRay.flag){
				if(j == -1){
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}else{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag){
						if(j == -1){
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}else{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			}else{
				// Keeps the x and y already rounded above and drops the piece to z -1. Every
				// branch for a piece also clears NewRay.doray.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
	}
			
	//Join
	private void Join(){

		// p starts as the board and becomes the parent of each joined group's anchor transform.
		// After the loop it is whichever group joined last, and the completion block moves p's
		// children under mid.
		Transform p = plane;
		// Refreshes the readiness flags from the positions after the release snap, before any
		// group is tested.
		JoiningFlag ();
		JoiningFlag ();

		Transform[] all;
				
		// A group merges only while still unjoined and with all its readiness flags true; clearing
		// scr at the end keeps it from merging again.
		if(scr && FrR){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.MrR.parent;
			// GetComponentsInChildren returns a fixed array of the whole subtree, including the
			// root, which the name test skips. Detaching each child's children and then
			// reparenting every entry to p flattens the subtree under p, so the loop is safe even
			// while it changes the hierarchy.
			all = ForJoin166.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HrR.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}
			scr = false;
		}
		
		if(fai && FaR && FlR){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.MaR.parent;
			all = ForJoin166.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HaR.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}		
			all = ForJoin166.HlR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HlR.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}
			fai = false;
		}
		
		if(ove && Fe6R && FtR && FmR){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.Me6R.parent;
			all = ForJoin166.He6R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.He6R.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}			
			all = ForJoin166.HtR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HtR.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}			
			all = ForJoin166.HmR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HmR.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}
			ove = false;
		}
		
		if(off && Ff3R && Fe7R){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.Mf3R.parent;
			all = ForJoin166.Hf3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.Hf3R.transform.name){
					child.DetachChildren();
					child.parent = p;
					// Each piece only shows children with its own tag ("Run", "RunL", "RunR",
					// "RunD" or "RunU"), so only the matching joined parts become visible.
					if(child.tag == "RunL"){
						child.renderer.enabled = true;
					}
				}
			}		
			all = ForJoin166.He7R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.He7R.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "RunR"){
						child.renderer.enabled = true;
					}
				}
			}
			off = false;
		}
		
		if(opp && Fo4R && Fe9R){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.Mo4R.parent;
			all = ForJoin166.Ho4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.Ho4R.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}		
			all = ForJoin166.He9R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.He9R.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}
			opp = false;
		}
		
		if(kic && FcD && FoD){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.McD.parent;
			all = ForJoin166.HcD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HcD.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}		
			all = ForJoin166.HoD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.HoD.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}
			kic = false;
		}
		
		if(rece && Fe3D && Fi2D){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.Me3D.parent;
			all = ForJoin166.He3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.He3D.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "RunD"){
						child.renderer.enabled = true;
					}
				}
			}		
			all = ForJoin166.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.Hi2D.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}
			rece = false;
		}
		
		if(def && Fe6D && Fn2D){
			count ++;
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			p = ForJoin166.Me6D.parent;
			all = ForJoin166.He6D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.He6D.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "Run"){
						child.renderer.enabled = true;
					}
				}
			}		
			all = ForJoin166.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != ForJoin166.Hn2D.transform.name){
					child.DetachChildren();
					child.parent = p;
					if(child.tag == "RunU"){
						child.renderer.enabled = true;
					}
				}
			}
			def = false;
		}
		
		
		// music makes this block run once per scene even though Join runs after every release. It
		// turns off zoom, the back button, coin, hint and bulb objects and BackClick, then plays
		// the success clip and the finish particles.
		if(!scr && !fai && !ove && !off && !opp && !kic && !rece && !def && music){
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
			// this.p is the particle emitter field; the bare p in this method is the local
			// Transform.
			this.p.enabled = true;this.p.renderer.enabled = true;
			p1.enabled = true;p1.renderer.enabled = true;
			p2.enabled = true;p2.renderer.enabled = true;
			p3.enabled = true;p3.renderer.enabled = true;
			
			// Moves everything under the last joined parent into mid so the solved figure can be
			// re-centred as one group.
			all = p.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in all){
				if (child.name != mid.name){
					child.DetachChildren();
					child.parent = mid;
				}
			}

			// Resets the view to the board's centre at zoom 12, matching the clamp band that
			// allows ±3 of board pan.
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);

			light.SetBool ("on",true);
			// Starts the frame counter in Update that later opens the LevelComplete screen.
			over = true;
			levelno = Application.loadedLevel + 1;
			// Same once-per-level test as in Update. soldavik_demo.dowork is raised only on the first
			// completion.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent ("Level " + lno);
			// Coin and hint totals are read from PlayerPrefs before the query starts, so the
			// continuation writes the values as they were at completion. The lambda's t is the
			// query task, not the Transform field.
			ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith (t => {
				ParseObject player = t.Result;
				player["total_coin_count"] = totalCoins;
				player["total_hint_used_count"] = totalHints;
				player.SaveAsync ();
			});
		}
	}
		
	
	//Joining flag
	private void JoiningFlag(){
		if(kic){
			//Kic
			if(ForJoin166.DcD < 0.6 && ForJoin166.HcD.collider.name == "k1"){
				if(ForJoin166.HcD.collider.transform.position.x == ForJoin166.McD.position.x){
					FcD = true;		
				}else{
					FcD = false;
				}	
			}else{
				FcD = false;
			}
			
			//ole
			if(ForJoin166.DoD < 0.6 && ForJoin166.HoD.collider.name == "f"){
				if(ForJoin166.HoD.collider.transform.position.x == ForJoin166.MoD.position.x){
					FoD = true;		
				}else{
					FoD = false;
				}
			}else{
				FoD = false;
			}
		}
		
		//rece
		//latter
		if(rece){
			if(ForJoin166.De3D < 0.6 && ForJoin166.He3D.collider.name == "c1"){
				if(ForJoin166.He3D.collider.transform.position.x == ForJoin166.Me3D.position.x){
					Fe3D = true;	
				}else{
					Fe3D = false;	
				}
			}else{
				Fe3D = false;
			}
			//vo
			if(ForJoin166.Di2D < 0.6 && ForJoin166.Hi2D.collider.name == "v1"){
				if(ForJoin166.Hi2D.collider.transform.position.x == ForJoin166.Mi2D.position.x){
					Fi2D = true;	
				}else{
					Fi2D = false;	
				}
			}else{
				Fi2D = false;
			}			
		}
		
		//def
		if(def){
		//latter
			if(ForJoin166.De6D < 0.6 && ForJoin166.He6D.collider.name == "f2"){
				if(ForJoin166.He6D.collider.transform.position.x == ForJoin166.Me6D.position.x){
					Fe6D = true;	
				}else{
					Fe6D = false;	
				}
			}else{
				Fe6D = false;
			}
			//roc
			if(ForJoin166.Dn2D < 0.6 && ForJoin166.Hn2D.collider.name == "s2"){
				if(ForJoin166.Hn2D.collider.transform.position.x == ForJoin166.Mn2D.position.x){
					Fn2D = true;	
				}else{
					Fn2D = false;	
				}
			}else{
				Fn2D = false;
			}
		}
		//scr
		//latter
		if(scr){
			// The R groups (scr, fai, ove, off, opp) compare y coordinates, while the D groups
			// above compare x.
			if(ForJoin166.DrR < 0.6 && ForJoin166.HrR.collider.name == "e"){
				if(ForJoin166.HrR.collider.transform.position.y == ForJoin166.MrR.position.y){
					FrR = true;	
				}else{
					FrR = false;
				}	
			}else{
				FrR = false;
			}
		}
			
		//fai
		if(fai){	
			//i	
			if(ForJoin166.DaR < 0.6 && ForJoin166.HaR.collider.name == "i1"){
				if(ForJoin166.HaR.collider.transform.position.y == ForJoin166.MaR.position.y){
					FaR = true;	
				}else{
					FaR = false;
				}	
			}else{
				FaR = false;
			}
			//ul
			if(ForJoin166.DlR < 0.6 && ForJoin166.HlR.collider.name == "u"){
				if(ForJoin166.HlR.collider.transform.position.y == ForJoin166.MlR.position.y){
					FlR = true;	
				}else{
					FlR = false;
				}	
			}else{
				FlR = false;
			}
		}
		//ove
		if(ove){
			//R			
			if(ForJoin166.De6R < 0.6 && ForJoin166.He6R.collider.name == "r2"){
				if(ForJoin166.He6R.collider.transform.position.y == ForJoin166.Me6R.position.y){
					Fe6R = true;	
				}else{
					Fe6R = false;
				}	
			}else{
				Fe6R = false;
			}
			//i			
			if(ForJoin166.DtR < 0.6 && ForJoin166.HtR.collider.name == "i2"){
				if(ForJoin166.HtR.collider.transform.position.y == ForJoin166.MtR.position.y){
					FtR = true;	
				}else{
					FtR = false;
				}	
			}else{
				FtR = false;
			}
			//m			
			if(ForJoin166.DmR < 0.6 && ForJoin166.HmR.collider.name == "e5"){
				if(ForJoin166.HmR.collider.transform.position.y == ForJoin166.MmR.position.y){
					FmR = true;	
				}else{
					FmR = false;
				}	
			}else{
				FmR = false;
			}
		}
		
		//off
		if(off){
			//latter
			if(ForJoin166.Df3R < 0.6 && ForJoin166.Hf3R.collider.name == "f4"){
				if(ForJoin166.Hf3R.collider.transform.position.y == ForJoin166.Mf3R.position.y){
					Ff3R = true;	
				}else{
					Ff3R = false;	
				}
			}else{
				Ff3R = false;
			}
			//e someting
			if(ForJoin166.De7R < 0.6 && ForJoin166.He7R.collider.name == "n1"){
				if(ForJoin166.He7R.collider.transform.position.y == ForJoin166.Me7R.position.y){
					Fe7R = true;	
				}else{
					Fe7R = false;	
				}
			}else{
				Fe7R = false;
			}
		}
		
		//opp
		if(opp){
			//o
			if(ForJoin166.Do4R < 0.6 && ForJoin166.Ho4R.collider.name == "n3"){
				if(ForJoin166.Ho4R.collider.transform.position.y == ForJoin166.Mo4R.position.y){
					Fo4R = true;	
				}else{
					Fo4R = false;	
				}
			}else{
				Fo4R = false;
			}
			//p			
			if(ForJoin166.De9R < 0.6 && ForJoin166.He9R.collider.name == "n4"){
				if(ForJoin166.He9R.collider.transform.position.y == ForJoin166.Me9R.position.y){
					Fe9R = true;	
				}else{
					Fe9R = false;	
				}
			}else{
				Fe9R = false;
			}
		}
	}
}

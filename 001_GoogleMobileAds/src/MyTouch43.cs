/*
 * Runs a drag-to-join puzzle level from single-finger touches. Update raycasts the touched
 * collider, and ObjBegan, ObjMove and ObjEnded then drag either a piece's parent or the board: the
 * board is clamped by camera zoom, and both snap to whole units on release. While a piece moves,
 * its path is recorded in pos, so when NewRay.flag is set on release the piece can step back along
 * that path. Each release waits a few frames and then calls Join, which merges up to four piece
 * groups once JoiningFlag finds their ForJoin43 parts aligned. When all four have merged it plays
 * the win effects, records progress and sends coin and hint totals to Parse; Update shows the
 * level-complete panel after a delay.
 */
using UnityEngine;
using Parse;

public class MyTouch43 : MonoBehaviour {

	/// <summary>
	/// Each is true while its group of pieces is still unjoined. Join clears it once the group
	/// merges, and when all four are false Update ignores touches.
	/// </summary>
	public static bool the,bar,ane,van;
	/// <summary>
	/// Per-piece alignment flags recomputed by JoiningFlag: FeR, FoR and Fe2R belong to the, FaD,
	/// Fo1D and Ft2D to bar, FnD, Fm1D and Fe6D to ane, and Fa2D alone to van.
	/// </summary>
	bool FeR,FoR,Fe2R,FaD,Fo1D,Ft2D,FnD,Fm1D,Fe6D,Fa2D;
	/// <summary>
	/// i indexes the last sample stored in pos during a drag, and j is the index ObjEnded walks
	/// back from. Both are reset to -1 when a touch begins on a draggable piece.
	/// </summary>
	int i=-1,j;
	/// <summary>
	/// Join plays the connect clip only while count is below this, so only the first three merges
	/// play it.
	/// </summary>
	int w1 = 4;
	bool music;
	bool isdown;
	Vector3 scanPos,offset,screenPoint;
	/// <summary>
	/// Drag path buffer. ObjMove adds a sample only when the piece's position has changed since the
	/// last one.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 TempPos,q,Border;
	float l;
	Transform t;
	bool mov;
	/// <summary>
	/// over starts Update's frame timer after the win. work gates dragging and is cleared when the
	/// level-complete panel appears.
	/// </summary>
	public static bool over,work;
	int timer;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count tallies merged groups for the sound cap. wait counts frames after a release before
	/// Join runs.
	/// </summary>
	int count=0,wait=0;
	/// <summary>
	/// Set when a touch ends on any collider; Update then waits a few frames and calls Join.
	/// </summary>
	bool w;
	public AudioClip connect, success;
	GameObject back;
	GameObject hcoin,bulb,rajmudra;
	int lno,coin;
	// Use this for initialization
	void Start () {
		// Caches scene objects by name and resets the win state, so the level starts with all four
		// groups open, particles hidden and the light off.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		FeR = FoR = Fe2R = FaD = Fo1D = Ft2D = FnD = Fm1D = Fe6D = Fa2D = false;
		van = bar = ane = the = true;
		music = true;
		// lno becomes part of the analytics event name logged when the level is won.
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
		count =0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () {

		// LevelCount acts as the first level not yet beaten. On loaded level 3 with LevelCount 3,
		// the player gets 5 coins and LevelCount becomes 4; a replay then finds 4 > 3 and awards
		// nothing.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;}	

		// wait counts up only while w is set, so Join runs on the sixth frame after a release,
		// after ObjEnded has already placed the piece.
		if(w)
			wait++;

		if(wait >5){
			Join();
			wait=0;
			w=false;
		}	

		// timer is counted in frames, not seconds.
		if (over)
			timer++;
		// After 180 frames (about three seconds at 60 fps) the level-complete panel animates in.
		// Dragging stays off because work is now false.
		if(timer>180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}

		int touchCount = Input.touchCount;

		// Once two fingers are down, as in a pinch, dragging stays disabled until every finger
		// lifts, so a finger left on the screen after zooming does not start a drag.
		if(touchCount == 0)
			mov = true;
		if(touchCount >= 2)
			mov = false;

		// All four groups are joined, so touches are ignored.
		if(the==false && bar==false && ane==false && van==false){}	
		else if (mov && work && touchCount == 1) {// If there is exactly one touch on the screen.
			Touch touch = Input.GetTouch (0);//touch is the first Touch.
			
			if (touch.phase == TouchPhase.Began) {//check if the touch has began
				
				Ray rayObj = Camera.main.ScreenPointToRay (touch.position);//Create a ray that is cast from the camera,in the direction of the touch.
				
				RaycastHit hit;//containing information about what was hit by the ray.
				// g is cleared on each new touch, so a touch that hits nothing skips the later
				// phases.
				g = null;
				if (Physics.Raycast (rayObj, out hit)) {//returns true if the ray intersects with a collider
					 g = hit.collider.gameObject;
					// Colliders with these names are never dragged here. A hit on Plane is handled
					// below by moving Plane's parent instead.
					if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					t=g.transform.parent;
					i=j=-1;
					print(t.name);
					// Touches on children of these parents leave the position unchanged and never
					// reach ObjBegan. Any other parent is lifted to z -2 for the length of the
					// drag.
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position= new Vector3(t.position.x,t.position.y,t.position .z);
					else{
					t.position= new Vector3(t.position.x,t.position.y,-2);
					ObjBegan(t);}
					}
					if(g.name=="Plane"){
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}

			// t was chosen at Began, so every later phase of the same touch acts on that object.
			// Moved and Stationary both run ObjMove.
			if (g != null && touch.phase == TouchPhase.Moved) {// If the touch position has changed.
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					t.position= new Vector3(t.position.x,t.position.y,t.position .z);
				else{
				t.position= new Vector3(t.position.x,t.position.y,-2);
				ObjMove(t);}
				}
				if(g.name=="Plane"){
						ObjMove(t);
					}
			}
			
			if (g != null && touch.phase == TouchPhase.Stationary) {// If the touch is stationary.
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					t.position= new Vector3(t.position.x,t.position.y,t.position .z);
				else{
				t.position= new Vector3(t.position.x,t.position.y,-2);
				ObjMove(t);}
				}
				if(g.name=="Plane"){
						ObjMove(t);
					}
			}
			
			if (g != null && touch.phase == TouchPhase.Ended) {// If the touch has ended
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					t.position= new Vector3(t.position.x,t.position.y,t.position .z);
				else{
				t.position= new Vector3(t.position.x,t.position.y,-2);
				ObjEnded (t);}
				}
				if(g.name=="Plane"){
						ObjEnded(t);
					}
				// Any touch that ends on a collider schedules Join, including excluded names.
				w=true;
			}
		}

}

	/// <summary>
	/// Stores the pickup position and the offset from the finger's world point, so the object
	/// doesn't jump under the finger. For example, an object at (2,1) touched where the finger maps
	/// to (2.5,1.2) gets offset (-0.5,-0.2).
	/// </summary>
	void ObjBegan(Transform t1)
	{ 
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);//3D to 2D
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));//2D to 3D
		TempPos = t1.position;
	}

	/// <summary>
	/// Reuses the screen depth and offset from ObjBegan to turn the current touch into the object's
	/// new world position.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;



		// The board's allowed range widens as the camera zooms in. At size 10.5 the band [10,11)
		// applies, so a target of (6,-2) becomes (4,-2).
		if(t1.name=="GameObject"){
			//stop moving game screen beyond borders
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <=15) {
				if(curPosition.x > 0){
					curPosition.x = 0;
				}
				if (curPosition.x<-0){
					curPosition.x=-0;
				}
				//max value for y
				if(curPosition.y > 0)
				{
					curPosition.y = 0;
				}
				//min value for y
				if (curPosition.y<-0){
					curPosition.y=-0;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
				if(curPosition.x > 1){
					curPosition.x = 1;
				}
				if (curPosition.x<-1){
					curPosition.x=-1;
				}
				//max value for y
				if(curPosition.y > 1)
				{
					curPosition.y = 1;
				}
				//min value for y
				if (curPosition.y<-1){
					curPosition.y=-1;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if(curPosition.x > 2){
					curPosition.x = 2;
				}
				if (curPosition.x<-2){
					curPosition.x=-2;
				}
				//max value for y
				if(curPosition.y > 2)
				{
					curPosition.y = 2;
				}
				//min value for y
				if (curPosition.y<-2){
					curPosition.y = -2;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				//max value for x
				if(curPosition.x > 3){
					curPosition.x = 3;
				}
				//min value for x
				if (curPosition.x<-3){
					curPosition.x=-3;
				}
				//max value for y
				if(curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				//min value for y
				if (curPosition.y<-3){
					curPosition.y = -3;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
				//max value for x
				if(curPosition.x > 3){
					curPosition.x = 3;
				}
				//min value for x
				if (curPosition.x<-3){
					curPosition.x=-3;
				}
				//max value for y
				if(curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				//min value for y
				if (curPosition.y<-4){
					curPosition.y = -4;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
				//max value for x
				if(curPosition.x > 4){
					curPosition.x = 4;
				}
				//min value for x
				if (curPosition.x<-4){
					curPosition.x=-4;
				}
				//max value for y
				if(curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				//min value for y
				if (curPosition.y<-5){
					curPosition.y = -5;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				//max value for x
				if(curPosition.x > 4){
					curPosition.x = 4;
				}
				//min value for x
				if (curPosition.x<-4){
					curPosition.x=-4;
				}
				//max value for y
				if(curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				//min value for y
				if (curPosition.y<-6){
					curPosition.y = -6;
				}
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
				//max value for x
				if(curPosition.x > 5){
					curPosition.x = 5;
				}
				//min value for x
				if (curPosition.x<-5){
					curPosition.x=-5;
				}
				//max value for y
				if(curPosition.y > 7)
				{
					curPosition.y = 7;
				}
				//min value for y
				if (curPosition.y<-7){
					curPosition.y = -7;
				}
				t1.position = curPosition;
			}
		}

		// Pieces follow the finger freely. While NewRay.flag is clear, each new distinct position
		// is added to pos, and j tracks the latest sample.
		if(t1.name!="GameObject"){
		t1.position = curPosition;
			if (!NewRay.flag) {
				if(i==-1){i++;
					TempPos = t1.position;
					pos[i]=TempPos;}
				else
					if(t1.position!=TempPos){i++;
					TempPos = t1.position;
					pos[i]=TempPos;}
				j = i;}
		// Alignment flags are refreshed on every move of a piece, but not of the board.
		JoiningFlag();
	}}
	/// <summary>
	/// Snaps the released object to whole x and y units. Pieces may instead be moved back along
	/// their recorded path, and they end at z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{float roundedx=Mathf.Round(t1.position.x);
		float roundedy=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){
			t1.position = new Vector3(roundedx,roundedy,t1.position.z); 
		}
		if(t1.name!="GameObject"){
		
		// When NewRay.flag is set, the piece goes back to its last recorded sample, or to TempPos
		// if nothing was recorded. Otherwise it snaps to the nearest whole x and y.
		if (NewRay.flag){
			if(j==-1)
			{t1.position = TempPos;}
			else
				t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
		}
		else
			t1.position = new Vector3 (roundedx, roundedy, -2);
		
		
		// With the flag set, the piece steps back up to two samples and falls back to the pickup
		// point scanPos when the history runs out. With samples pos[0..4] and j=4, it ends at
		// rounded pos[2]; with only pos[0], it ends at scanPos.
		if (NewRay.flag){
			if(j==-1)
			{t1.position = new Vector3(TempPos.x,TempPos.y ,-1);
				NewRay.doray = false;}
			else {
				j--;
				t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				if (NewRay.flag){
					if (j == -1) {
						t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
					}  else {
						j--;
						t1.position = j==-1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -1);
					}				
				}
				NewRay.doray = false;}
		}
		else NewRay.doray = false;
		
		// Drops the piece from drag depth -2 to -1. t is the same transform that Update passed in
		// as t1.
		if (!NewRay.flag)
			t1.position = new Vector3(t1.position.x,t.position.y,-1);
		}

	}
	/// <summary>
	/// Merges each group whose flags are all set by moving its pieces under one parent. Once the
	/// last group is merged, it runs the win sequence.
	/// </summary>
	void Join(){
		// pl defaults to the board. Each merge below points it at that group's M parent, and the
		// win block gathers from whichever parent was set last.
		Transform pl = plane;
		JoiningFlag ();
		JoiningFlag ();
		
		// Each group merges only once. All its flags must be true; then every descendant of each H
		// object is flattened with DetachChildren and moved under the M object's parent, and
		// renderers are shown for the tagged ones.
		if (the && FeR && FoR && Fe2R) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			pl = ForJoin43.MeR.parent;
			Transform[] ch = ForJoin43.HeR.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				// GetComponentsInChildren includes the root itself, so the root is skipped by
				// name.
				if(child.name!=ForJoin43.HeR.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "RunU")
						child.renderer.enabled=true;
				}
			}
			ch = ForJoin43.HoR.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.HoR.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "Run")
						child.renderer.enabled=true;
				}
			}
			ch = ForJoin43.He2R.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.He2R.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "RunR")
						child.renderer.enabled=true;
				}
			}
			the = false;
		}
		if (bar && FaD && Fo1D && Ft2D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			pl = ForJoin43.MaD.parent;
			Transform[] ch = ForJoin43.HaD.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.HaD.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			ch = ForJoin43.Ho1D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.Ho1D.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			ch = ForJoin43.Ht2D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.Ht2D.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			bar = false;
		}
		if (ane && FnD && Fm1D && Fe6D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			pl = ForJoin43.MnD.parent;
			Transform[] ch = ForJoin43.HnD.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.HnD.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "RunD")
						child.renderer.enabled = true;
				}
			}
			ch = ForJoin43.Hm1D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.Hm1D.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag ==  "Run")
						child.renderer.enabled = true;
				}
			}
			ch = ForJoin43.He6D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.He6D.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			ane = false;
		}
		if (van && Fa2D) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play();
			}
			pl = ForJoin43.Ma2D.parent;
			Transform[] ch = ForJoin43.Ha2D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in ch) {
				if(child.name!=ForJoin43.Ha2D.transform.name){
					child.DetachChildren ();
					child.parent = pl;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			van = false;
		}
		// music is cleared inside, so the win sequence runs only once.
		if (the == false && bar == false && ane == false && van == false && music) {
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			GetComponent<BackClick>().enabled=false;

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


			// Collects everything under pl into mid, then recentres mid and the board and sets the
			// zoom to 12.
			Transform[] ch;
			ch = pl.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in ch) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame countdown in Update.
			over = true;
			
			levelno = Application.loadedLevel+1;
			// This follows the same first-completion rule as the coin award in Update. soldavik_demo
			// then sets incr_coin, which triggers that award.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			
			FlurryManager.logEvent("Level "+lno);
			var query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username); 
			// The totals are read into locals before the query, so the continuation, which can run
			// off Unity's main thread, does not call PlayerPrefs.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Updates the first UserDataTable row whose user_name matches the signed-in user. The
			// save result is not awaited.
			query1.FirstAsync().ContinueWith(t =>{
				ParseObject sff = t.Result;
				sff["total_coin_count"] = totalCoins;
				sff["total_hint_used_count"] = totalHints;
				sff.SaveAsync(); });
		}
	}

	/// <summary>
	/// Recomputes each open group's flags from scratch. A flag is true only when ForJoin43's D
	/// value is under 0.6, the collider reported for the H value has the expected name, and its x
	/// equals the M transform's x exactly. Exact float equality holds for the whole-unit positions
	/// ObjEnded produces.
	/// </summary>
	void JoiningFlag(){
		if (bar) {
			if (ForJoin43.DaD < 0.6 && ForJoin43.HaD.collider.name=="r") {
				if(ForJoin43.HaD.collider.transform.position.x==ForJoin43.MaD.position.x){
					FaD = true;
				} else FaD = false;
			} else FaD = false;
			if (ForJoin43.Do1D < 0.6 && ForJoin43.Ho1D.collider.name=="m2") {
				if(ForJoin43.Ho1D.collider.transform.position.x==ForJoin43.Mo1D.position.x){
					Fo1D = true;
				} else Fo1D = false;
			} else Fo1D = false;
			if (ForJoin43.Dt2D < 0.6 && ForJoin43.Ht2D.collider.name=="e5") {
				if(ForJoin43.Ht2D.collider.transform.position.x==ForJoin43.Mt2D.position.x){
				Ft2D = true;
				} else Ft2D = false;
			}            else Ft2D = false;
		}
		if (ane) {
			if (ForJoin43.DnD < 0.6 && ForJoin43.HnD.collider.name=="e1") {
				if(ForJoin43.HnD.collider.transform.position.x==ForJoin43.MnD.position.x){
					FnD = true;
				} else
					FnD = false;
			} else
				FnD = false;
			if (ForJoin43.Dm1D < 0.6 && ForJoin43.Hm1D.collider.name=="o2") {
				if(ForJoin43.Hm1D.collider.transform.position.x==ForJoin43.Mm1D.position.x){
					Fm1D = true;
				} else
					Fm1D = false;
			} else
				Fm1D = false;
			if (ForJoin43.De6D < 0.6 && ForJoin43.He6D.collider.name=="t3") {
				if(ForJoin43.He6D.collider.transform.position.x==ForJoin43.Me6D.position.x){
					Fe6D = true;
				} else
					Fe6D = false;
			} else
				Fe6D = false;
		}
		if (van) {
			if (ForJoin43.Da2D < 0.6 && ForJoin43.Ha2D.collider.name=="n1") {
				if(ForJoin43.Ha2D.collider.transform.position.x==ForJoin43.Ma2D.position.x){
					Fa2D = true;
				} else
					Fa2D = false;
			} else
				Fa2D = false;
		}
		// This group compares y positions instead of x.
		if (the) {
			
			if (ForJoin43.DeR < 0.6 && ForJoin43.HeR.collider.name=="r") {
				if(ForJoin43.HeR.collider.transform.position.y==ForJoin43.MeR.position.y){
					FeR = true;
				} else
					FeR = false;
			} else
				FeR = false;
			if (ForJoin43.DoR < 0.6 && ForJoin43.HoR.collider.name=="m1") {
				if(ForJoin43.HoR.collider.transform.position.y==ForJoin43.MoR.position.y){
					FoR = true;
				} else
					FoR = false;
			} else
				FoR = false;
			if (ForJoin43.De2R < 0.6 && ForJoin43.He2R.collider.name=="t1") {
				if(ForJoin43.He2R.collider.transform.position.y==ForJoin43.Me2R.position.y){
					Fe2R = true;
				} else
					Fe2R = false;
			} else
				Fe2R = false;
		}
	}
}

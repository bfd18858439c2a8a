/*
 * Runs a drag-and-join word puzzle level: single-finger touches pick up pieces or the board by
 * raycast, drag them, and drop them snapped to whole-number positions. Update routes each touch
 * phase to ObjBegan, ObjMove and ObjEnded, which share the dragged transform, the grab offset and
 * a position history. A few frames after each release, Join reads the joint flags that JoiningFlag
 * derives from ForJoin141 distances and positions, and merges each completed group under one
 * parent. When all six groups are joined, Join plays the finish effects and sets over, which
 * Update later turns into the level-complete animation and a coin award.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;

public class MyTouch141 : MonoBehaviour {

	/// <summary>
	/// Each stays true until Join merges its word group; Start resets them because static fields
	/// keep their values across scene loads.
	/// </summary>
	public static bool red,pla,ena,oil,gre,coa;
	public AudioClip connect, success;
	/// <summary>
	/// Joint-ready flags written only by JoiningFlag; Join needs both flags of a group (one for ena
	/// and coa) before merging it.
	/// </summary>
	bool Fe1R, Fl1R, Fa2R, FtR, Fa3R, FlD, Fa1D, FrD, Fo1D, Fa5D;
	/// <summary>
	/// i indexes the last entry written to pos, and j is the cursor ObjEnded steps back from; w1
	/// caps the connect sound, and timer counts frames after completion.
	/// </summary>
	int i = -1, j, w1 = 6, timer;
	public static bool over, work;
	/// <summary>
	/// History of distinct positions the dragged piece passed through, filled by ObjMove and read
	/// back by ObjEnded.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	
	bool music, isdown;
	Vector3 scanPos, offset ,screenPoint ,TempPos, q,Border;
	float l;
	Transform t;
	Animator light;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level, plane;
	public Transform mid;
	PinchZoom pinch;
	GameObject g, back, hcoin, bulb, rajmudra;
	float dist;
	public static int levelno;
	int coin;
	/// <summary>
	/// count is the number of group joins made so far; wait counts frames since a touch ended; lno
	/// is the loaded level index, used for logging.
	/// </summary>
	int count = 0, wait = 0, lno;
	/// <summary>
	/// Set when a touch ends so that Join runs a few frames later.
	/// </summary>
	bool w;
	// Use this for initialization
	
	void Start () {
		// All lookups are by scene object name, so Start assumes every named object exists; a
		// missing one makes Find return null and the later GetComponent call throws.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level= GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		red = pla = ena = oil = gre = coa = true;
		Fe1R = Fl1R = Fa2R = FtR = Fa3R = FlD = Fa1D = FrD = Fa5D = Fo1D = false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// The four finish particle emitters stay hidden until Join enables them when the level is
		// complete.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}

	// Update is called once per frame
	void Update () {
		
		// Coins are awarded only the first time a level is cleared: with LevelCount 3 and loaded
		// level 3, coins grow by 5 and LevelCount becomes 4, while replaying level 2 later leaves
		// both unchanged; the flag is cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno=Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			
			soldavik_demo.incr_coin=false;
		}
		// Counting starts in the frame after release, so with wait > 5 Join runs on the sixth
		// frame after the touch ended.
		if (w) {   wait++; }
		if (wait > 5) {
			Join ();wait = 0;w = false;
		}
		// Once completion sets over, 181 frames pass before the level-complete panel is animated
		// in and work goes false, which stops all touch handling.
		if (over){ timer++;}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int l = Input.touchCount;
		// A second finger blocks dragging, and it stays blocked until every finger is lifted, so a
		// pinch never turns back into a drag mid-gesture.
		if (l == 0) { mov = true; }
		if (l >= 2) { mov = false; }
		// When every group is joined, touches are ignored entirely.
		if(red == false && pla == false && ena == false && oil == false && gre == false && coa == false){ }
		else if (mov && work && l == 1) {
			Touch touch =Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began) { //object begin moving
				
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit Hit;
				// g is cleared each time a touch begins, so the later phases act only on an object
				// hit by the ray at the start of this touch.
				g=null;
				if(Physics.Raycast(ray,out Hit))
				{
					g=Hit.collider.gameObject;
					
					
					// Hits on the board surface, the border colliders and menu buttons are not
					// dragged by this branch; the piece that moves is the parent of the hit
					// collider.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
					    && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ) {
						
						t = g.transform.parent;
						i = j = -1;
						print(t.name);
						// UI panels keep their position; every other parent is lifted to z = -2
						// while it is held.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
						    || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						} else {
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjBegan(t);}
					}
					
					// A hit on Plane drags its parent, which ObjMove clamps when that parent is
					// named GameObject.
					if (g.name == "Plane"){
						
						t = g.transform.parent;
						
						ObjBegan(t);
					}
					
				}
				
			}
			// Moved and Stationary both call ObjMove, because g and t come from the Began branch;
			// a touch that did not begin on a collider leaves g null and is skipped.
			if(g != null && touch.phase == TouchPhase.Moved) { //object move
				
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
				    && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
				{if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
				     || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
					else { t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);}}
				if (g.name == "Plane"){
					
					ObjMove(t);
					
				}
				
				
			}
			if(g != null && touch.phase == TouchPhase.Stationary) { //object Rest
				
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
				    && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
				{if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
				     || t.name == "Question" || t.name == "Coins" || t.name == "Hint" ||  t.name == "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
					else { t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);}}
				if (g.name == "Plane"){
					
					ObjMove(t);
				}	
			}
			// On release the piece is dropped and w is set, so Join checks the joints only after
			// the move has settled.
			if(g != null && touch.phase == TouchPhase.Ended) { //object end moving
				if ( g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
				    && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
				{if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"
				     || t.name == "Question" || t.name == "Coins" || t.name == "Hint" ||  t.name == "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
					else { t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjEnded(t);}}
				if (g.name == "Plane"){
					
					ObjEnded(t);
				}
				w = true;
			}
				  
		}
		
		
	}
	/// <summary>
	/// Keeps the piece under the finger at the same relative spot: offset is the world-space gap
	/// between the piece and the touch, measured at the piece's screen depth.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		
		scanPos = t1.position ;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		// TempPos starts at the pick-up position so ObjEnded can put the piece back there if it
		// has no history.
		TempPos = t1.position;
		if (t1.name != "GameObject") {
		}

	}
	
	/// <summary>
	/// Converts the current touch to world space at the depth saved by ObjBegan and adds the grab
	/// offset to get the new position.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The board is clamped more tightly the further it is zoomed out: at orthographic size
		// 14.2 its x and y are held to [-1, 1], at 12.5 to [-3, 3]; outside sizes 8 to 15 the drag
		// does not move it.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f){
				if (curPosition.x > 0) {curPosition.x = 0;}	
				if (curPosition.x < -0) {curPosition.x = -0;}
				
				if (curPosition.y > 0) {curPosition.y = 0;}	
				if (curPosition.y < -0)	{curPosition.y = -0;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f){
				if (curPosition.x > 1) {curPosition.x = 1;}	
				if (curPosition.x < -1) {curPosition.x = -1;}
				
				if (curPosition.y > 1) {curPosition.y = 1;}	
				if (curPosition.y < -1)	{curPosition.y = -1;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14){
				if (curPosition.x > 2) {curPosition.x = 2;}	
				if (curPosition.x < -2) {curPosition.x = -2;}
				
				if (curPosition.y > 2) {curPosition.y = 2;}	
				if (curPosition.y < -2)	{curPosition.y = -2;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13){
				if (curPosition.x > 3) {curPosition.x = 3;}	
				if (curPosition.x < -3) {curPosition.x = -3;}
				
				if (curPosition.y > 3) {curPosition.y = 3;}	
				if (curPosition.y < -3)	{curPosition.y = -3;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12){
				if (curPosition.x > 3) {curPosition.x = 3;}	
				if (curPosition.x < -3) {curPosition.x = -3;}
				
				if (curPosition.y > 4) {curPosition.y = 4;}	
				if (curPosition.y < -4)	{curPosition.y = -4;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11){
				if (curPosition.x > 4) {curPosition.x = 4;}	
				if (curPosition.x < -4) {curPosition.x = -4;}
				
				if (curPosition.y > 5) {curPosition.y = 5;}	
				if (curPosition.y < -5)	{curPosition.y = -5;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10){
				if (curPosition.x > 4) {curPosition.x = 4;}	
				if (curPosition.x < -4) {curPosition.x = -4;}
				
				if (curPosition.y > 6) {curPosition.y = 6;}	
				if (curPosition.y < -6)	{curPosition.y = -6;}
				t1.position = curPosition;}
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9){
				if (curPosition.x > 5) {curPosition.x = 5;}	
				if (curPosition.x < -5) {curPosition.x = -5;}
				
				if (curPosition.y > 7) {curPosition.y = 7;}	
				if (curPosition.y < -7)	{curPosition.y = -7;}
				t1.position = curPosition;}
		}
		else 
		{
			
			
			// Pieces other than the board follow the finger without any bounds.
			t1.position = curPosition;
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows i; while it is true, nothing is recorded, so j still points at the last
			// clear position.
			if(!NewRay.flag){
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;}
			// Recomputing the joint flags during the drag keeps them current before Join reads
			// them after release.
			JoiningFlag();
			
			
		}
		
		
	}
	
	void ObjEnded(Transform t1)
	{
		// Positions are rounded to whole numbers on release; JoiningFlag compares coordinates with
		// exact equality, so this snap is what lets a dropped piece line up.
		float cpy3 = Mathf.Round(t1.position.x);
		float cpy4 = Mathf.Round(t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3(cpy3,cpy4,t1.position.z);}
		if(t1.name != "GameObject"){
			// With NewRay.flag set, the piece is first put on the rounded last recorded position,
			// or back at TempPos when nothing was recorded.
			if(NewRay.flag){
				if(j == -1){t1.position = TempPos;}
				else{t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);}
			}
			else {
				t1.position = new Vector3(cpy3,cpy4,-2);
			}
			
			// The second pass steps further back through the history while the flag stays set:
			// starting from j = 3, the piece goes to pos[2] and then to pos[1], and it falls back
			// to scanPos, the pick-up point, whenever j reaches -1.
			if(NewRay.flag){
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);NewRay.doray = false;
				}
				else 
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag){
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else 
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			}
			else 
			{
				// Without the flag the rounded drop position is kept and only z changes, from the
				// lifted -2 to the resting -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
		
	}
	/// <summary>
	/// Runs JoiningFlag twice before reading the flags; each group whose flags are all set is
	/// merged once, after which its static flag goes false and it is never checked again.
	/// </summary>
	void Join(){
		Transform parent = plane;
		JoiningFlag();
		JoiningFlag();
		Transform[] allDescendants;
		if(red == true && Fe1R == true && Fl1R == true)
		{count++;if(count<w1){
			audio.clip = connect;
			audio.Play();}
			parent = ForJoin141.Me1R.parent;
			// Every descendant of a piece except its root is detached and moved under the matching
			// M transform's parent, and children tagged Run are made visible.
			allDescendants = ForJoin141.He1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.He1R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			
			allDescendants = ForJoin141.Hl1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.Hl1R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			red = false;
		}
		
		if(pla == true && Fa2R == true && FtR == true)
		{count++;if(count<w1){
			audio.clip = connect;
			audio.Play();}
			parent = ForJoin141.Ma2R.parent;
			allDescendants = ForJoin141.Ha2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.Ha2R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			
			allDescendants = ForJoin141.HtR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.HtR.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			pla = false;
		}
		if(ena == true && Fa3R == true)
		{count++;if(count<w1){
			audio.clip = connect;
			audio.Play();}
			parent = ForJoin141.Ma3R.parent;
			allDescendants = ForJoin141.Ha3R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.Ha3R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			ena = false;
		}
		if(oil == true && FlD == true && Fa1D == true)
		{
			count++;if(count<w1){
				audio.clip = connect;
				audio.Play();}
			parent = ForJoin141.MlD.parent;
			allDescendants = ForJoin141.HlD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.HlD.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			
			allDescendants = ForJoin141.Ha1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.Ha1D.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			oil = false;
		}
		if(gre == true && FrD == true && Fa5D == true)
		{count++;if(count<w1){
			audio.clip = connect;
			audio.Play();}
			parent = ForJoin141.MrD.parent;
			allDescendants = ForJoin141.HrD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.HrD.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			
			allDescendants = ForJoin141.Ha5D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.Ha5D.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					// This group shows children tagged RunU from its second piece instead of Run.
					if (child.tag=="RunU"){child.renderer.enabled = true;}
				}
			}
			gre = false;
		}
		if(coa == true && Fo1D == true)
		{count++;if(count<w1){
			audio.clip = connect;
			audio.Play();}
			parent = ForJoin141.Mo1D.parent;
			allDescendants = ForJoin141.Ho1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in allDescendants)
			{
				if(child.name != ForJoin141.Ho1D.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					if (child.tag=="Run"){child.renderer.enabled = true;}
				}
			}
			coa = false;
		}
		// music makes the completion block run only once, even though Join keeps being called
		// after later touches.
		if(red == false && pla == false && ena == false && oil == false && gre == false && coa == false && music == true)
		{   
			// The board is frozen and the back, hint and related buttons are hidden so that they
			// cannot take input during the finish.
			pinch = this.GetComponent<PinchZoom>();pinch.enabled = false;
			music = false;
			
				back.renderer.enabled=false;
				back.collider.enabled=false;
				hcoin.renderer.enabled=false;
				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
				this.gameObject.GetComponent<BackClick>().enabled = false;
				audio.clip = success;
				audio.Play();
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			
			
			// parent is the M transform's parent of the group joined in this same call, or plane
			// if no group joined in it; everything under it is moved to mid, which is then
			// centred.
			allDescendants = parent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allDescendants)
			{
				if(child.name != mid.name)
				{
					child.DetachChildren();
					child.parent = mid;
				}
				
			}
			mid.position = new Vector3(0,0,mid.position.z);
			// Zoom and board position are reset so that the finished word is framed at the centre.
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// Sets dowork only when this level is newly cleared; the coin award itself happens in
			// Update through soldavik_demo.incr_coin.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{soldavik_demo.dowork = true;}
			// Logs the completed level to Flurry using the loaded level index.
			FlurryManager.logEvent ("Level " + lno);
			
			// Syncs the player's coin and hint totals to the UserDataTable row matching the
			// current Parse user.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Runs on a background task; t.Result is null if no row matches, and only the
			// PlayerPrefs values read before it are used here, not Unity scene objects.
			query.FirstAsync().ContinueWith((System.Threading.Tasks.Task<ParseObject> t) => {
				ParseObject User = t.Result;
				User["total_coin_count"] = totalCoins;
				User["total_hint_used_count"] = totalHints;
				User.SaveAsync();
			});
		}
		
	}
	//Joining flag Setting and Checking
	void JoiningFlag(){
		// Each group still unjoined counts as ready when ForJoin141 reports a distance under 0.6,
		// the hit collider has the expected name, and the piece sits at exactly the target
		// coordinate.
		if(oil == true){
			if(ForJoin141.DlD < 0.6 && ForJoin141.HlD.collider.name == "p"){
				// Groups whose flags end in D are aligned on x, and groups ending in R on y; a
				// piece 0.5 off passes the distance test but fails this equality until it is
				// dropped and rounded.
				if(ForJoin141.HlD.collider.transform.position.x == ForJoin141.MlD.position.x){FlD = true;}
				else {FlD = false;}
			}
			else {FlD = false;}
			if(ForJoin141.Da1D < 0.6 && ForJoin141.Ha1D.collider.name == "i2"){
				if(ForJoin141.Ha1D.collider.transform.position.x == ForJoin141.Ma1D.position.x){Fa1D = true;}
				else {Fa1D = false;}
			}
			else {Fa1D = false;}
		}
		if(gre == true){
			if(ForJoin141.DrD < 0.6 && ForJoin141.HrD.collider.name == "e"){
				if(ForJoin141.HrD.collider.transform.position.x == ForJoin141.MrD.position.x){FrD = true;}
				else {FrD = false;}
			}
			else {FrD = false;}
			if(ForJoin141.Da5D < 0.6 && ForJoin141.Ha5D.collider.name == "s"){
				if(ForJoin141.Ha5D.collider.transform.position.x == ForJoin141.Ma5D.position.x){Fa5D = true;}
				else {Fa5D = false;}
			}
			else {Fa5D = false;}
		}
		if(coa == true){
			if(ForJoin141.Do1D < 0.6 && ForJoin141.Ho1D.collider.name == "a4"){
				if(ForJoin141.Ho1D.collider.transform.position.x == ForJoin141.Mo1D.position.x){Fo1D = true;}
				else {Fo1D = false;}
			}
			else {Fo1D = false;}
		}
		if(red == true){
			if(ForJoin141.De1R < 0.6 && ForJoin141.He1R.collider.name == "d"){
				if(ForJoin141.He1R.collider.transform.position.y == ForJoin141.Me1R.position.y){Fe1R = true;}
				else {Fe1R = false;}
			}
			else {Fe1R = false;}
			
			if(ForJoin141.Dl1R < 0.6 && ForJoin141.Hl1R.collider.name == "e2"){
				if(ForJoin141.Hl1R.collider.transform.position.y == ForJoin141.Ml1R.position.y){Fl1R = true;}
				else {Fl1R = false;}
			}
			else {Fl1R = false;}
		}
		if(pla == true){
			if(ForJoin141.Da2R < 0.6 && ForJoin141.Ha2R.collider.name == "s"){
				if(ForJoin141.Ha2R.collider.transform.position.y == ForJoin141.Ma2R.position.y){Fa2R = true;}
				else {Fa2R = false;}
			}
			else {Fa2R = false;}
			if(ForJoin141.DtR < 0.6 && ForJoin141.HtR.collider.name == "i1"){
				if(ForJoin141.HtR.collider.transform.position.y == ForJoin141.MtR.position.y){FtR = true;}
				else {FtR = false;}
			}
			else {FtR = false;}
		}
		if(ena == true){
			if(ForJoin141.Da3R < 0.6 && ForJoin141.Ha3R.collider.name == "m"){
				if(ForJoin141.Ha3R.collider.transform.position.y == ForJoin141.Ma3R.position.y){Fa3R = true;}
				else {Fa3R = false;}
			}
			else {Fa3R = false;}
		}
		
	}
}

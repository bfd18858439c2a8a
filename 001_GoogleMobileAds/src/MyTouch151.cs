/*
 * Drives a drag-to-join tile puzzle scene. A single touch either drags a tile, which is lifted to
 * z -2 and snapped to whole units on release, or pans the board within limits set by the camera's
 * orthographic size; two or more touches start no drag. Update routes each touch phase to
 * ObjBegan, ObjMove or ObjEnded, and on the sixth frame after a release it calls Join. Join reads
 * link flags that JoiningFlag computes from distances and hit transforms held as statics in
 * ForJoin151, and merges each group whose links all hold. Once every group is merged it plays the
 * success effects, uploads totals to Parse and sets over, so Update shows the level-complete panel
 * 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch151 : MonoBehaviour{
	/// <summary>
	/// There is one flag per word group. Start sets each to true, and Join clears it when that
	/// group is merged. Touch is handled only while at least one flag is true, and the level
	/// completes when all ten are false.
	/// </summary>
	public static bool dee;
	public static bool nec;
	public static bool api;
	public static bool pol;
	public static bool bee;
	public static bool wor;
	public static bool apio;
	public static bool hon;
	public static bool pro;
	public static bool que;
	
	/// <summary>
	/// These are link flags, recomputed by JoiningFlag for each pending group. Join merges a group
	/// only when every flag in it is true. Names ending in R compare y coordinates; names ending in
	/// D compare x.
	/// </summary>
	bool Fe1R;
	bool FaR;
	bool Fp1R;
	bool FuR;
	bool Fu1R;
	bool Fn1R;
	bool Ft1R;
	bool Fo5R;
	bool Fl2R;
	bool Fe8R;
	bool Fw1R;
	
	bool FrD;
	bool FiD;
	bool FlD;
	bool Fo1D;
	bool Fe3D;
	bool Fc3D;
	bool Fo2D;
	bool Fl1D;
	bool Fu1D;
	/// <summary>
	/// This is the index into pos of the entry ObjEnded returns a tile to while NewRay.flag is set.
	/// A value of -1 means no entry, so the tile falls back to where it started.
	/// </summary>
	int j = -1;
	/// <summary>
	/// Guards the completion block in Join so that it runs only once.
	/// </summary>
	bool music;
	
	bool isdown=false;
	/// <summary>
	/// The tile's position when the current drag began; it is used once j drops below zero.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// The world-space gap between the tile and the finger, added in ObjMove so the tile keeps its
	/// grab point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// The tile's screen position at Began. Its z, the depth, is reused for every finger-to-world
	/// conversion during the drag.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// The last recorded position of the dragged tile, compared against so that an unchanged
	/// position adds no history entry.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared when two or more fingers touch and set again only when none do, so a finger left
	/// over from a pinch does not start a drag.
	/// </summary>
	bool mov = true;
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	private GameObject g;
	private float dist;

	/// <summary>
	/// Set by Join on completion. While it is true, Update raises timer by one each frame.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Cleared when the level-complete panel appears, which stops all touch handling.
	/// </summary>
	public static bool work;
	private int timer;

	Animator light;
	/// <summary>
	/// Every piece is moved under this transform when the level is complete.
	/// </summary>
	public Transform mid;
	public static int levelno = 0;
	
	int count;
	/// <summary>
	/// After a release, w is set and wait counts frames until Join runs.
	/// </summary>
	int wait;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	
	private GameObject back, hcoin, bulb, rajmudra;
	
	/// <summary>
	/// This is drag history: i is the last filled slot of pos. It is reset to -1 at each Began and
	/// goes up by one for each distinct position the tile reaches while NewRay.flag is clear.
	/// </summary>
	int i = -1;
	int lno;
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Join plays the connect sound only while count is below this value, so joins one through nine
	/// play it and later joins are silent.
	/// </summary>
	int w1 = 10;

	int coin;
	
	/// <summary>
	/// Caches scene objects by name and resets the flags. dee through que and over are static and
	/// so keep their values across scene loads; this reset is what clears values left from an
	/// earlier run.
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
		que=pro=hon=apio=wor=bee=pol=api=nec=dee = true;
		Fe1R=FaR=Fp1R=FuR=Fu1R=Fn1R=Ft1R=Fo5R=Fl2R=Fe8R=Fw1R=false;
		FrD=FiD=FlD=Fo1D=Fe3D=Fc3D=Fo2D=Fl1D=Fu1D = false;
		music = true;
		// Initial Setup
		lno = Application.loadedLevel;
		print(lno);
		// The finishing particles stay hidden and inactive until Join completes the level.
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
		
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update () {
		// Awards 5 coins only the first time a level is finished. On level 3 with LevelCount 3,
		// the check passes, coins rise by 5 and LevelCount becomes 4. A replay of level 3 then
		// finds 4 > 3 and adds nothing. The flag is cleared either way.
		if(soldavik_demo.incr_coin == true) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <=  Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends. wait then counts the Update calls that follow; on the sixth
		// one wait reaches 6, Join runs, and both values reset.
		if(w == true) {
			wait++;
		}
		if(wait > 5) {
			Join();
			wait = 0;
			w = false;
		}
		if(over == true) {
			timer++;
		}
		// 180 frames after completion (three seconds at 60 frames per second) the level-complete
		// panel animates in and work turns touch off. over is cleared, so timer stops at 181 and
		// this block repeats on later frames with the same values.
		if(timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int TC = Input.touchCount;
		if(TC == 0)
			mov = true;
		if(TC>=2)
			mov = false;
		// Touch is ignored once every group has been merged.
		if(dee || nec || api || pol || bee || wor ||apio || hon || pro || que) {

		// Only a lone finger drags, and mov stays false after a pinch until every finger has
		// lifted.
		if(mov && work && TC == 1)
		{
			Touch myTouch = Input.GetTouch(0);
			if(myTouch.phase == TouchPhase.Began)
			{
				Ray theRay = Camera.main.ScreenPointToRay(myTouch.position);
				RaycastHit hit;
				g=null;
				if(Physics.Raycast(theRay,out hit))
				{
					g=hit.collider.gameObject;
					if(g.name != "Plane"){
					// A hit on one of these named objects starts no drag and leaves t as set by
					// the previous gesture. The later phases repeat this check and skip them too.
					if(g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						t = g.transform.parent;						
						i = j = -1;
						print(t.name);
						// A parent with one of these names is given its own position back, so it
						// neither moves nor starts a drag.
						if(t.name == "Pause"  || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else{
							// A tile is held at z -2 for the whole drag; ObjEnded settles it at z
							// -1.
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjBegan (t);}
					}
					}
					// A hit on the Plane drags its parent. ObjMove clamps that drag only when the
					// parent is named GameObject, the object Start stores as plane.
					if(g.name == "Plane"){
						t = g.transform.parent;
						ObjBegan (t);
					}
				}
			}
			if(g != null && myTouch.phase == TouchPhase.Moved)
			{
				// g and t come from the Began phase. A gesture whose Began missed every collider
				// leaves g null, and these phases skip it.
				if(g.name != "Plane"){
					if(g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if(t.name == "Pause"  || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position = new Vector3 (t.position.x, t.position.y, -2f);
						ObjMove (t);}
					}
				}
				if(g.name == "Plane"){
					ObjMove (t);
				}
			}
			// Stationary is handled like Moved, so ObjMove, and with it JoiningFlag, also runs on
			// frames where the finger is held still.
			if(g != null && myTouch.phase == TouchPhase.Stationary)
			{
				if(g.name != "Plane"){
					if(g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if(t.name == "Pause"  || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position = new Vector3 (t.position.x, t.position.y, -2f);
						ObjMove (t);}
					}
				}
				if(g.name == "Plane"){
					ObjMove (t);
				}
			}
			// Release snaps the tile or board through ObjEnded.
			if(g != null && myTouch.phase == TouchPhase.Ended)
			{
				if(g.name != "Plane"){
					if(g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if(t.name == "Pause"  || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position = new Vector3 (t.position.x, t.position.y, -2f);
						ObjEnded (t);}
					}
				}
				if(g.name == "Plane"){
					ObjEnded (t);
				}
			{
				// This is set on every release that had a hit, including hits on interface
				// objects, so Join runs six frames later whether or not a tile moved.
				w = true;
			}}}}
	}
	/// <summary>
	/// Captures the grab point. Example: a tile at (2,3,-2) with the finger mapping to world
	/// (2.4,3.1,-2) gives an offset of (-0.4,-0.1,0), which ObjMove keeps applying.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint	(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint	(new Vector3(	Input.GetTouch(0).position.x
			                                              , 	Input.GetTouch(0).position.y
			                                              , 	screenPoint.z));
		TempPos = t1.position;
	}
	/// <summary>
	/// Converts the finger to world space at the depth captured in ObjBegan and adds offset.
	/// Continuing the ObjBegan example, a finger at world (5.4,3.1) puts the tile at (5,3).
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curosrPoint = new Vector3	(Input.GetTouch(0).position.x
			                                 , Input.GetTouch(0).position.y
			                                 , screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curosrPoint) + offset;
		// The board is clamped to a box around the origin whose half-size shrinks as orthographic
		// size grows. Size 12.5 falls in [12,13) and limits x and y to ±3, and a size above 14.4
		// up to 15 pins the board at the origin. Sizes outside 8 to 15 match no band, so the board
		// does not move.
		if(t1.name == "GameObject")
		{
			if( camera.orthographicSize > 14.4f && camera.orthographicSize  <= 15f) {
					if(curPosition.x > 0f) curPosition.x =  0f;
					if(curPosition.x < -0f) curPosition.x = -0f;
					if(curPosition.y > 0f) curPosition.y =  0f;
					if(curPosition.y < -0f) curPosition.y = -0f;
					t1.position = curPosition;
			}
			if( camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
					if(curPosition.x >  1f) curPosition.x = 1f;
					if(curPosition.x < -1f) curPosition.x = -1f;
					if(curPosition.y >  1f) curPosition.y = 1f;
					if(curPosition.y < -1f) curPosition.y = -1f;
					t1.position = curPosition;
			}
			if( camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
					if(curPosition.x >  2f) curPosition.x = 2f;
					if(curPosition.x < -2f) curPosition.x = -2f;
					if(curPosition.y >  2f) curPosition.y = 2f;
					if(curPosition.y < -2f) curPosition.y = -2f;
					t1.position = curPosition;					
			}
			if( camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
					if(curPosition.x >  3f) curPosition.x = 3f;
					if(curPosition.x < -3f) curPosition.x = -3f;
					if(curPosition.y >  3f) curPosition.y = 3f;
					if(curPosition.y < -3f) curPosition.y = -3f;
					t1.position = curPosition;					
			}
			if( camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
					if(curPosition.x >  3f) curPosition.x = 3f;
					if(curPosition.x < -3f) curPosition.x = -3f;
					if(curPosition.y >  4f) curPosition.y = 4f;
					if(curPosition.y < -4f) curPosition.y = -4f;
					t1.position = curPosition;					
			}
			if( camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
					if(curPosition.x >  4f) curPosition.x = 4f;
					if(curPosition.x < -4f) curPosition.x = -4f;
					if(curPosition.y >  5f) curPosition.y = 5f;
					if(curPosition.y < -5f) curPosition.y = -5f;
					t1.position = curPosition;					
			}
			if( camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
					if(curPosition.x >  4f) curPosition.x = 4f;
					if(curPosition.x < -4f) curPosition.x = -4f;
					if(curPosition.y >  6f) curPosition.y = 6f;
					if(curPosition.y < -6f) curPosition.y = -6f;
					t1.position = curPosition;					
			}
			if( camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
					if(curPosition.x >  5f) curPosition.x = 5f;
					if(curPosition.x < -5f) curPosition.x = -5f;
					if(curPosition.y >  7f) curPosition.y = 7f;
					if(curPosition.y < -7f) curPosition.y = -7f;
					t1.position = curPosition;					
			}
		}
		else
			{	
			// A tile follows the finger with no limit.
			t1.position	=	curPosition;
			
			// While NewRay.flag is clear, each new distinct position is appended to pos and j
			// follows it. While the flag is set, the history is frozen and j keeps the last
			// position reached before the flag was set.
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
			JoiningFlag();
		}
	}
	/// <summary>
	/// Snaps the released piece to whole units; Mathf.Round sends halves to the even neighbour, so
	/// 2.5 becomes 2 and 3.5 becomes 4. This rounding lets a tile meet the exact coordinate
	/// comparisons in JoiningFlag. The board keeps its z, while a tile goes to z -2 first and is
	/// settled at z -1 below.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject") {
			t1.position = new Vector3(x,y,t1.position.z);
		}
		if(t1.name != "GameObject"){
		// With NewRay.flag set, the tile goes to the rounded last history entry, or back to
		// TempPos if nothing was recorded.
		if(NewRay.flag)
			{
				if(j==-1)
						t1.position = TempPos;
			else
			t1.position = new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-2f);
		}
		else
			t1.position = new Vector3 (x, y,-2f);
		
		// This second stage places the tile at z -1 and clears NewRay.doray on every path.
		if(NewRay.flag)
		{
			if(j == -1)
			{
				t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
				NewRay.doray = false;
			}
			else
			{
				// The tile steps back one or two entries in the history. If j is 0 here, it
				// becomes -1 and the tile goes back to where the drag began.
				j--;
				t1.position = j==-1 ? new Vector3 (scanPos.x, scanPos.y,-1f) : new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1f);
				if(NewRay.flag)
				{
					if(j == -1)
					{
						t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
					}
					else
					{
						// With j at 3, the first step uses pos[2] and this second step uses
						// pos[1]. With j at 1, the first step uses pos[0] and this step returns
						// the tile to scanPos.
						j--;
						t1.position = j==-1 ? new Vector3 (scanPos.x, scanPos.y,-1f) : new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1f);
					}
				}
				NewRay.doray = false;
			}
		}
		else
		{	
			// Callers pass the field t as t1, so this keeps the snapped x and y and changes only z
			// to -1.
			t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
			NewRay.doray = false;
		}}
	}
	/// <summary>
	/// Merges each pending group whose links all hold. The joined tiles' descendants move under the
	/// parent of that group's marker transform, renderers with the matching tag are shown, and the
	/// group's flag is cleared so it merges only once.
	/// </summary>
	private void Join() {
		// After the checks below, parent is the marker parent of the last group merged in this
		// call, or plane if none merged. The completion block gathers pieces from it.
		Transform parent = plane;
		JoiningFlag();
		JoiningFlag();
		if(dee == true && Fe1R && FaR)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Me1R.parent;
			// GetComponentsInChildren includes the root, which the name check skips. Every other
			// descendant becomes a direct child of parent: its own children are detached, and
			// since they are also in trans, the loop reparents them too.
			Transform[] trans = ForJoin151.He1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.He1R.transform.name)
				{
					childTransform.DetachChildren();
					childTransform.parent = parent;		
					// Only children tagged Run are shown here; some groups below check RunU, RunD
					// or RunR instead.
					if(childTransform.tag == "Run")									
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.HaR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.HaR.transform.name)
				{
					childTransform.DetachChildren();
					childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			
			dee = false;
		}
		if(nec == true && Fn1R && Ft1R)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Mn1R.parent;
			Transform[] trans = ForJoin151.Hn1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hn1R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				
				}
			}
			
			trans = ForJoin151.Ht1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Ht1R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			nec = false;
		}
		if(api == true && Fp1R && FuR && Fu1R)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Mp1R.parent;
			Transform[] trans = ForJoin151.Hp1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hp1R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.HuR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.HuR.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.Hu1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hu1R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			api = false;
		}
		if(pol == true && Fo5R && Fl2R)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Mo5R.parent;
			Transform[] trans = ForJoin151.Ho5R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Ho5R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.Hl2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hl2R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			pol = false;
		}
		if(bee == true && Fe8R && Fw1R)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Me8R.parent;
			Transform[] trans = ForJoin151.He8R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.He8R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.Hw1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hw1R.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			bee = false;
		}
		// wor and que each depend on a single link.
		if(wor == true && FrD)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.MrD.parent;
			Transform[] trans = ForJoin151.HrD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.HrD.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			wor = false;
		}
		if(apio == true && FiD && FlD)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.MiD.parent;
			Transform[] trans = ForJoin151.HiD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.HiD.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.HlD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.HlD.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			apio = false;
		}
		if(hon == true && Fo1D && Fe3D && Fc3D)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Mo1D.parent;
			Transform[] trans = ForJoin151.Ho1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Ho1D.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					// This group shows RunU children for its first tile and Run children for the
					// other two.
					if(childTransform.tag == "RunU")
					childTransform.renderer.enabled = true;
				}
			}
			trans = ForJoin151.He3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.He3D.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			trans = ForJoin151.Hc3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hc3D.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			hon = false;
		}
		if(pro == true && Fo2D && Fl1D)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Mo2D.parent;
			Transform[] trans = ForJoin151.Ho2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Ho2D.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					// This group shows RunD children for its first tile and RunR children for its
					// second.
					if(childTransform.tag == "RunD")
					childTransform.renderer.enabled = true;
				}
			}
			
			trans = ForJoin151.Hl1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hl1D.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "RunR")
					childTransform.renderer.enabled = true;
				}
			}
			pro = false;
		}
		if(que == true && Fu1D)
		{
			count++;
			if(count < w1)
			{	
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin151.Mu1D.parent;
			Transform[] trans = ForJoin151.Hu1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != ForJoin151.Hu1D.transform.name)
				{
				childTransform.DetachChildren();
				childTransform.parent = parent;
					if(childTransform.tag == "Run")
					childTransform.renderer.enabled = true;
				}
			}
			que = false;
		}
		// Completion needs all ten groups merged, and music makes it run once.
		if(dee == false && nec == false && api == false && pol == false && bee == false && wor == false && apio == false && hon == false && pro == false && que == false && music == true){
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
			audio.Play();
			p.enabled = true; p.renderer.enabled =true;
			p1.enabled = true; p1.renderer.enabled =true;
			p2.enabled = true; p2.renderer.enabled =true;
			p3.enabled = true; p3.renderer.enabled =true;
			// Gathers every piece under mid, except anything named like mid itself. It then
			// centres mid and the board and sets the zoom to 12, a band where ObjMove would allow
			// ±3.
			Transform[] trans = parent.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform childTransform in trans) {
				if(childTransform.name != mid.name)				
				{
					childTransform.DetachChildren();
					childTransform.parent = mid;
				}
			}
			mid.position = new Vector3( 0f, 0f, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3( 0f, 0f, plane.position.z);
			
			light.SetBool("on",true);
			// Starts the Update timer that brings up the level-complete panel.
			over = true;	
			levelno = Application.loadedLevel + 1;
			// This is the same first-completion test as the coin award in Update: only a level not
			// yet counted in LevelCount sets soldavik_demo.dowork.
			if(PlayerPrefs.GetInt("LevelCount") <=  Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent ("Level "+lno);
			// Finds the current user's row in UserDataTable by user_name and writes the coin and
			// hint totals. The counts are read into locals first, so the continuation uses only
			// the captured ints.
			var query1 = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query1.FirstAsync().ContinueWith(t => {
				ParseObject user = t.Result;
				user["total_coin_count"] = totalCoins;
				user["total_hint_used_count"] = totalHints;
				user.SaveAsync();
			});
		}
		}
	/// <summary>
	/// For each pending group, clears each link flag and sets it again only if three things hold.
	/// ForJoin151 must report a distance under 0.6, the hit collider must have the expected name,
	/// and the hit and marker must share x (D flags) or y (R flags). For example, DrD 0.4, collider
	/// r1 and both x at 3 give FrD true, while x 3 against 3.2 gives false.
	/// </summary>
	private void JoiningFlag()
	{
	if(wor)
	{
		FrD = false;
		if(ForJoin151.DrD < 0.6f && ForJoin151.HrD.collider.name=="r1")
		{
			if(ForJoin151.HrD.collider.transform.position.x == ForJoin151.MrD.position.x)
			{
				FrD = true;
			}
		}
	}
	if(apio)
	{
		FiD = false;
		if(ForJoin151.DiD < 0.6f && ForJoin151.HiD.collider.name=="o3")
		{
			if(ForJoin151.HiD.collider.transform.position.x == ForJoin151.MiD.position.x)
			{
				FiD = true;
			}
		}
		
		FlD = false;
		if(ForJoin151.DlD < 0.6f && ForJoin151.HlD.collider.name=="o4")
		{
			if(ForJoin151.HlD.collider.transform.position.x == ForJoin151.MlD.position.x)
			{
				FlD = true;
			}
		}
	}
	if(hon)
	{
		Fo1D = false;
		if(ForJoin151.Do1D < 0.6f && ForJoin151.Ho1D.collider.name=="n1")
		{
			if(ForJoin151.Ho1D.collider.transform.position.x == ForJoin151.Mo1D.position.x)
			{
				Fo1D = true;
			}
		}
		
		Fe3D = false;
		if(ForJoin151.De3D < 0.6f && ForJoin151.He3D.collider.name=="y1")
		{
			if(ForJoin151.He3D.collider.transform.position.x == ForJoin151.Me3D.position.x)
			{
				Fe3D = true;
			}
		}
		
		Fc3D = false;
		if(ForJoin151.Dc3D < 0.6f && ForJoin151.Hc3D.collider.name=="o7")
		{
			if(ForJoin151.Hc3D.collider.transform.position.x == ForJoin151.Mc3D.position.x)
			{
				Fc3D = true;
			}
		}
	}
	if(pro)
	{
		Fo2D = false;
		if(ForJoin151.Do2D < 0.6f && ForJoin151.Ho2D.collider.name=="p3")
		{
			if(ForJoin151.Ho2D.collider.transform.position.x == ForJoin151.Mo2D.position.x)
			{
				Fo2D = true;
			}
		}
		
		Fl1D = false;
		if(ForJoin151.Dl1D < 0.6f && ForJoin151.Hl1D.collider.name=="i2")
		{
			if(ForJoin151.Hl1D.collider.transform.position.x == ForJoin151.Ml1D.position.x)
			{
				Fl1D = true;
			}
		}
	}
	if(que)
	{
		Fu1D = false;
		if(ForJoin151.Du1D < 0.6f && ForJoin151.Hu1D.collider.name=="e5")
		{
			if(ForJoin151.Hu1D.collider.transform.position.x == ForJoin151.Mu1D.position.x)
			{
				Fu1D = true;
			}
		}
	}

	// From here on the groups match on y rather than x.
	if(dee)
	{
		Fe1R = false;
		if(ForJoin151.De1R < 0.6f && ForJoin151.He1R.collider.name=="d1")
		{
			if(ForJoin151.He1R.collider.transform.position.y == ForJoin151.Me1R.position.y)
			{
				Fe1R = true;
			}
		}
		
		FaR = false;
		if(ForJoin151.DaR < 0.6f && ForJoin151.HaR.collider.name=="n")
		{
			if(ForJoin151.HaR.collider.transform.position.y == ForJoin151.MaR.position.y)
			{
				FaR = true;
			}
		}
	}
	if(nec)
	{
		Fn1R = false;
		if(ForJoin151.Dn1R < 0.6f && ForJoin151.Hn1R.collider.name=="e4")
		{
			if(ForJoin151.Hn1R.collider.transform.position.y == ForJoin151.Mn1R.position.y)
			{
				Fn1R = true;
			}
		}
		
		Ft1R = false;
		if(ForJoin151.Dt1R < 0.6f && ForJoin151.Ht1R.collider.name=="a3")
		{
			if(ForJoin151.Ht1R.collider.transform.position.y == ForJoin151.Mt1R.position.y)
			{
				Ft1R = true;
			}
		}
	}
	if(api)
	{
		Fp1R = false;
		if(ForJoin151.Dp1R < 0.6f && ForJoin151.Hp1R.collider.name=="i1")
		{
			if(ForJoin151.Hp1R.collider.transform.position.y == ForJoin151.Mp1R.position.y)
			{
				Fp1R = true;
			}
		}
		
		FuR = false;
		if(ForJoin151.DuR < 0.6f && ForJoin151.HuR.collider.name=="l")
		{
			if(ForJoin151.HuR.collider.transform.position.y == ForJoin151.MuR.position.y)
			{
				FuR = true;
			}
		}
		
		Fu1R = false;
		if(ForJoin151.Du1R < 0.6f && ForJoin151.Hu1R.collider.name=="r5")
		{
			if(ForJoin151.Hu1R.collider.transform.position.y == ForJoin151.Mu1R.position.y)
			{
				Fu1R = true;
			}
		}
	}
	if(pol)
	{
		Fo5R = false;
		if(ForJoin151.Do5R < 0.6f && ForJoin151.Ho5R.collider.name=="l1")
		{
			if(ForJoin151.Ho5R.collider.transform.position.y == ForJoin151.Mo5R.position.y)
			{
				Fo5R = true;
			}
		}
		
		Fl2R = false;
		if(ForJoin151.Dl2R < 0.6f && ForJoin151.Hl2R.collider.name=="e7")
		{
			if(ForJoin151.Hl2R.collider.transform.position.y == ForJoin151.Ml2R.position.y)
			{
				Fl2R = true;
			}
		}
	}
	// The comparison is exact float equality, which a tile rounded by ObjEnded can meet. A tile
	// mid-drag at a fractional y cannot meet it.
	if(bee)
	{
		Fe8R = false;
		if(ForJoin151.De8R < 0.6f && ForJoin151.He8R.collider.name=="e9")
		{
			if(ForJoin151.He8R.collider.transform.position.y == ForJoin151.Me8R.position.y)
			{
				Fe8R = true;
			}
		}
		
		Fw1R = false;
		if(ForJoin151.Dw1R < 0.6f && ForJoin151.Hw1R.collider.name=="a2")
		{
			if(ForJoin151.Hw1R.collider.transform.position.y == ForJoin151.Mw1R.position.y)
			{
				Fw1R = true;
			}
		}
	}
    }
}

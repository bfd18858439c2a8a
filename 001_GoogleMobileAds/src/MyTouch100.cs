/*
 * Drives a single-finger drag-and-join puzzle scene. Update routes each touch phase to ObjBegan,
 * ObjMove and ObjEnded: dragged pieces follow the finger and are snapped or rewound on release,
 * while the "GameObject" board is panned within zoom-dependent bounds. A few frames after each
 * release, Join reads the pairing flags that JoiningFlag derives from ForJoin100's static
 * distances and positions, and reparents each group once all of its pairs line up. When the last
 * of the eight group flags clears, the completion block runs once: it shows effects, centres the
 * board, awards progress via PlayerPrefs and pushes totals to Parse, and 180 frames later Update
 * raises the level-complete panel.
 */
using UnityEngine;
using System.Linq;
using System;
using Parse;

public class MyTouch100 : MonoBehaviour {
	
	//-----------------------	Int values	--------------------------
	
	int i = -1;
	/// <summary>
	/// Index of the history entry ObjEnded rewinds from; ObjMove sets it equal to i after each
	/// step, and a new piece touch resets both to -1.
	/// </summary>
	int j;
	/// <summary>
	/// Join plays the connect clip only while count is below this, so with 10 the first nine joins
	/// are heard.
	/// </summary>
	int w1 = 10;
	/// <summary>
	/// Scene index captured in Start; used only for the analytics event name.
	/// </summary>
	int lno;
	int coin;
	
	
	//-----------------------	Bool values	--------------------------
	
	public static bool com;
	/// <summary>
	/// These static flags, together with com above, mark the groups still unjoined: Start sets all
	/// eight true, Join clears each one once, and touch input stays live while any of them is true.
	/// </summary>
	public static bool exc;
	public static bool das;
	public static bool ful;
	public static bool quee;
	public static bool sen;
	public static bool parr;
	public static bool col;
	
	/// <summary>
	/// Per-pair alignment results. JoiningFlag recomputes them, and each group in Join needs all of
	/// its pairs true. Names ending in R are checked on y and those ending in D on x.
	/// </summary>
	bool FmR,FxR,FlR,Fi1R,Fa3R,Fa5R,Fl3R;
	bool Fs4R,FuD,Fs2D,FeD,FiD,Fo4D;
	bool Fa3D,Fh2D,Fs3D,Fl1D,Fe1D;
	/// <summary>
	/// One-shot latch so the completion block in Join runs only once even though Join keeps being
	/// called after every group is cleared.
	/// </summary>
	bool music = true, isdown;
	
	//-----------------------	Vector values	----------------------
	
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the piece and the point under the finger at touch start, so the
	/// piece keeps its grip point instead of jumping to the finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Screen position of the touched object; its z supplies the depth used to turn later touch
	/// positions back into world points.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Start position of a drag, then the last position recorded in pos; a move is recorded only
	/// when the piece differs from it.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	
	//----------------------	Float values	-------------------------
	
	float l;
	
	//----------------------	Vector array	-------------------------
	
	Vector3[] pos = new Vector3[5000];
	
	//------------------------	Transform 	-----------------------
	
	Transform t;
	
	//-------------------------	GameObjects -------------------------
	
	GameObject back,hcoin,bulb,rajmudra;
	
	
	//-------------------------- Bool value ---------------------------
	
	bool mov = true;
	
	//-------------------------	Particle Emitters -------------------
	
	ParticleEmitter p,p1,p2,p3;

	//------------------------- Transform value --------------------
	
	Transform level;
	
	/// <summary>
	/// Transform of the scene object named "GameObject"; centred on completion and the default
	/// reparent target in Join.
	/// </summary>
	Transform plane;
	
	//------------------------ Custom Script Class -------------------
	
	PinchZoom pinch;
	
	//------------------------ GameObject -----------------------
	
	GameObject g;
	
	float dist;
	
	/// <summary>
	/// Set on completion so Update starts counting timer toward showing the level-complete panel.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Gates all touch handling in Update; cleared once the level-complete panel is shown.
	/// </summary>
	public static bool work;
	
	/// <summary>
	/// Frames counted since completion; the panel appears once it passes 180, roughly three seconds
	/// at 60 fps.
	/// </summary>
	int timer;
	
	//****************************************************************
	
	Animator light;
	
	/// <summary>
	/// Container that every piece is reparented under at completion, then centred.
	/// </summary>
	public Transform mid;
	
	/// <summary>
	/// Next level's build index, stored as LevelCount when progress is saved.
	/// </summary>
	public static int levelno;
	
	/// <summary>
	/// Number of groups joined so far, compared against w1 for the connect sound.
	/// </summary>
	int count;
	
	/// <summary>
	/// Frame counter for the delay between a touch release and the Join call.
	/// </summary>
	int wait;
	
	/// <summary>
	/// Raised on touch release; while set, wait counts frames until Join runs.
	/// </summary>
	bool w;
	
	/// <summary>
	/// Clip played for each of the early group joins; success is played once at completion.
	/// </summary>
	public AudioClip connect;
	
	public AudioClip success;
	
	/// <summary>
	/// Looks up the scene objects by name, so renaming any of them in the scene breaks this lookup
	/// with a null reference at startup.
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
		
		// All eight groups start unjoined; this also makes the touch gate in Update pass.
		com = exc = das = ful = quee = sen = parr = col = true;
		
		// Clears every pair flag so no group can join before JoiningFlag has measured it.
		FmR = FxR = FlR = Fi1R = Fa3R = Fa5R = Fl3R = Fs4R = FuD = Fs2D = FeD = FiD = Fo4D = Fa3D = Fh2D = Fs3D = Fl1D = Fe1D = false;
		
		music = true;
		
		// Application.loadedLevel is the build index of the current scene.
		lno = Application.loadedLevel;
		print(lno);
		
		// Each celebration emitter is stopped and hidden until the completion block turns it back
		// on.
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
		
		// Keeps the light animation off until completion sets "on" to true.
		light.SetBool("on",false);
		
		over = false;
		
		timer = 0;
		
		work = true;
	}
	
	/// <summary>
	/// Runs each frame in this order: coin award, delayed Join, completion timer, multitouch lock,
	/// then dispatch of the single touch by phase.
	/// </summary>
	void Update () {
		
		//***************************************
		
		if(soldavik_demo.incr_coin)
		{
			// levelno is the next scene's index; for example, loaded level 4 gives 5.
			levelno=Application.loadedLevel+1;
			
			coin=PlayerPrefs.GetInt("coins");
			
			// Awards coins only on a first clear. With LevelCount 4 and loaded level 4 the test
			// passes, coins grow by 5 and LevelCount becomes 5, so replaying level 4 later fails
			// the test.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin+=5;
				
				PlayerPrefs.SetInt("LevelCount",levelno);
				
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				
				level_select.go=true;
			}	
			
			// Cleared whether or not coins were awarded, so one request is handled once.
			soldavik_demo.incr_coin=false;
		}
		
		if(w)
		{
			wait++;
		}
		
		// w is set on the release frame after this check, so Join runs on the sixth frame after
		// release, when wait reaches 6.
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		
		if(over)
		{
			timer++;
		}
		
		// Once timer passes 180 this block repeats on every later frame, since timer is not reset;
		// it only sets the same values again.
		if(timer>180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		//:::::::::MULTITOUCH AVOID::::::::::
		
		
		int tc = Input.touchCount;
		
		
		
		// Dragging unlocks only when every finger is lifted, so a pinch cannot turn into a drag
		// when one finger leaves early.
		if(tc == 0) {
			mov = true;
		}
		
		// Two or more fingers lock dragging so the pinch zoom can act alone.
		if(tc >= 2) {
			mov = false;
		} 	
		
		//:::::::::::::::SEGREGATION FLAGS::::::::::::::
		
		if((com || exc || das || ful || quee || sen || parr || col) && mov && work) {
		// Only the first touch is read, and only when exactly one finger is down.
		if(tc == 1) {	
		
		Touch touch = Input.GetTouch(0);
		
		
		
		//--------------:::::::Touch On Began :::::::---------------
		
		if(touch.phase == TouchPhase.Began) {
			
			// Picks the object under the finger with a physics raycast from the main camera; a
			// miss leaves g null, which stops the Moved, Stationary and Ended branches for this
			// touch.
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			
			RaycastHit rayHit;
			
			g = null;
			if(Physics.Raycast(ray, out rayHit)) {
				
				g = rayHit.collider.gameObject;
				
				// Excludes the board surface, the named edge objects and the menu buttons;
				// everything else is treated as a piece and handled through its parent transform.
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					t = g.transform.parent;
					
					// A new piece touch starts an empty move history, so an earlier drag's
					// positions are never rewound to.
					i = j = -1;
					
					print(t.name);
					
					// Parents named after UI panels are left where they are and get no drag
					// handling.
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"||t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					
					else
					{
						// Lifts the piece to z -2 while it is held; ObjEnded later settles it at z
						// -1.
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						
						ObjBegan(t);
					}
				}
				
				// Touching the board surface drags its parent, which ObjMove clamps when it is
				// named "GameObject".
				if(g.name == "Plane") {
					
					t = g.transform.parent;
					
					ObjBegan(t);				
				}
			}
		}
		
		
		//:::::::::::::::::::Touch Moved ::::::::::::::::	
		
		if(g != null && touch.phase == TouchPhase.Moved){
			
			// These phase branches reuse g and t from the Began branch, and do nothing unless a
			// Began hit earlier in the same touch set g.
			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
			{
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"||t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				}
				
				else
				{
					// Same lift and follow as for Moved, so a finger held still keeps the piece
					// under it and keeps pair flags updated.
					t.position = new Vector3(t.position.x, t.position.y, -2f);
					ObjMove(t);
				}
			}
			
			if(g.name == "Plane") {
				ObjMove(t);
			}
		}	
		
		//:::::::::::::::::::Touch Stationary ::::::::::::::::	
		
		if(g != null && touch.phase == TouchPhase.Stationary){
			
			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
			{
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"||t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				}
				
				else
				{
					t.position = new Vector3(t.position.x, t.position.y, -2f);
					ObjMove(t);
				}
			}
			
			if(g.name == "Plane") {
				ObjMove(t);
			}
		}	
		
		//::::::::::::::::::::::::::::::Touch Ended ::::::::::::::::::::::::
			
		if(g != null && touch.phase == TouchPhase.Ended) {
			
			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
			{	
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"||t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				}
				
				else
				{
					// Reapplies the held depth before ObjEnded snaps or rewinds the piece.
					t.position = new Vector3(t.position.x, t.position.y, -2f);
					
					ObjEnded(t);
				}
			}
			
			if(g.name == "Plane") {
				
				ObjEnded(t);		
			}
			
			// Arms the delayed Join for every release that began on a hit, whether a piece or the
			// board.
			w=true;
		}	
	 }
	}
	}
	
	//:::::::::::::::OBJECT BEGAN CONDITION TO STORE POSITIONS:::::::::::::::::
	
	void ObjBegan(Transform t1) {
		
		// Records where the drag starts and the finger-to-object offset that ObjMove keeps
		// constant; must run before any ObjMove for the same touch.
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		// The touch is converted at the object's own screen depth, so the offset is purely the
		// grip gap; for example, a piece at x 3 touched at world x 2.6 gives offset x 0.4.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		
		TempPos = t1.position;
		
	}
	
	
	//:::::::::::::::::::OBJECT MOVEMENT CONDITION:::::::::::::::::::::::
	
	void ObjMove(Transform t1) {
		
		// Reuses the depth from ObjBegan so the converted point stays in the plane of the dragged
		// object.
		Vector3 currPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		Vector3 currPosition = Camera.main.ScreenToWorldPoint(currPos) + offset;
		
		// The board object is clamped rather than recorded; the tighter the zoom (smaller
		// orthographic size), the wider the allowed pan.
		if(t1.name == "GameObject") {
			
			// Each band clamps x and y to a symmetric range. For example, at size 10.5 the limits
			// are x ±4 and y ±5, so a target of (6, -2) becomes (4, -2). At a size outside 8 to 15
			// none of the bands match and the board does not move.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f)
			{
				if(currPosition.x > 0)
					currPosition.x= 0f;
				
				if(currPosition.x < -0)
					currPosition.x = -0f;
				
				if(currPosition.y > 0)
					currPosition.y = 0f;
				
				if(currPosition.y < -0)
					currPosition.y = -0f;
				
				t1.position = currPosition;
			}
			
			// Size exactly 14.4 lands in this band, because the band above requires more than
			// 14.4.
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(currPosition.x > 1)
					currPosition.x= 1f;
				
				if(currPosition.x < -1)
					currPosition.x = -1f;
				
				if(currPosition.y > 1)
					currPosition.y = 1f;
				
				if(currPosition.y < -1)
					currPosition.y = -1f;
				
				t1.position = currPosition;
			}

			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(currPosition.x > 2)
					currPosition.x= 2f;
				
				if(currPosition.x < -2)
					currPosition.x= -2f;
				
				if(currPosition.y > 2)
					currPosition.y= 2f;
				
				if(currPosition.y < -2)
					currPosition.y= -2f;
				
				t1.position = currPosition;
			}
			
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(currPosition.x > 3)
					currPosition.x= 3f;
				
				if(currPosition.x < -3)
					currPosition.x= -3f;
				
				if(currPosition.y > 3)
					currPosition.y= 3f;
				
				if(currPosition.y < -3)
					currPosition.y= -3f;
				
				t1.position = currPosition;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(currPosition.x > 3)
					currPosition.x= 3f;
				
				if(currPosition.x < -3)
					currPosition.x= -3f;
				
				if(currPosition.y > 4)
					currPosition.y= 4f;
				
				if(currPosition.y < -4)
					currPosition.y= -4f;
				
				t1.position = currPosition;
			}
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(currPosition.x > 4)
					currPosition.x= 4f;
				
				if(currPosition.x < -4)
					currPosition.x= -4f;
				
				if(currPosition.y > 5)
					currPosition.y= 5f;
				
				if(currPosition.y < -5)
					currPosition.y= -5f;
				
				t1.position = currPosition;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(currPosition.x > 4)
					currPosition.x= 4f;
				
				if(currPosition.x < -4)
					currPosition.x= -4f;
				
				if(currPosition.y > 6)
					currPosition.y= 6f;
				
				if(currPosition.y < -6)
					currPosition.y= -6f;
				
				t1.position = currPosition;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(currPosition.x > 5)
					currPosition.x= 5f;
				
				if(currPosition.x < -5)
					currPosition.x= -5f;
				
				if(currPosition.y > 7)
					currPosition.y= 7f;
				
				if(currPosition.y < -7)
					currPosition.y= -7f;
				
				t1.position = currPosition;
			}
			
		} else {
			// Pieces follow the finger freely; there is no bounds clamp for them.
			t1.position = currPosition;
			
			// History is only recorded while NewRay.flag is false, so positions taken while it is
			// set are never rewind targets.
			if(NewRay.flag == false) {
			
			// The first recorded move goes to index 0; after that an entry is added only when the
			// piece has moved since the last entry, so a stationary finger adds nothing.
			if(i == -1) {
				i++;
				TempPos = t1.position;
				pos[i] = TempPos;
			} else {
				if(t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
			}
			
			// Keeps the rewind pointer on the newest entry.
			j = i;
			
			}
			
			// Refreshes pair flags while dragging; Join will recompute them after the release
			// anyway.
			JoiningFlag();
		}	
	}
	
	/// <summary>
	/// Settles a released object. The board snaps to whole x and y. A piece is snapped to whole
	/// coordinates when NewRay.flag is false, or rewound through its move history while it is true,
	/// and then set to z -1.
	/// </summary>
	void ObjEnded(Transform t1) {
		
		
		// Mathf.Round rounds halves to the nearest even number, so 2.5 gives 2 and 3.5 gives 4.
		float multx = Mathf.Round(t1.position.x);
		
		float multy = Mathf.Round(t1.position.y);
		
		
		
		if(t1.name == "GameObject") {
			
			t1.position = new Vector3(multx,multy, t1.position.z);		
		}		
		
		if(t1.name != "GameObject") {
			
			// With no recorded moves, the piece returns to its drag start.
			if(NewRay.flag == true) {
				
				if(j == -1) {
					t1.position = TempPos;
				}
				else
				{
					// For example, with pos[0]=(1.2,3), pos[1]=(1.6,3), pos[2]=(2.1,3) and j 2,
					// this places the piece at (2,3,-2).
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -2f);
				}
					
			}
			else
				t1.position = new Vector3(multx,multy, -2f);
			
			
			// While NewRay.flag is true, the piece steps back up to two history entries and falls
			// back to the drag start once the history runs out. Continuing the example, j goes to
			// 1 giving (2,3,-1), then to 0 giving (1,3,-1).
			if(NewRay.flag == true) {
				
				if(j == -1) {
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);	
					NewRay.doray = false;
				} else {
					// Decrementing j here and below also moves the starting point of any later
					// release in the same touch.
					j--;
					
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1);
					
					if(NewRay.flag == true) {
						
						if(j == -1) {
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);	
						} else {
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1);
						}
					}
					
					NewRay.doray = false;
				}
								
				
			} else {
				// With the flag off, the snapped x and y are kept and only the depth is settled.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				
				NewRay.doray = false;
			}
		}		
	}
	
	/// <summary>
	/// Called with a short delay after each release. It joins every pending group whose pairs all
	/// line up, then runs the completion block once every group is done.
	/// </summary>
	void Join() {
	
		// Stays plane unless a group joins in this call, in which case it becomes that group's
		// target parent; the completion block collects from whatever it holds last.
		Transform bcl = plane;
	
		// Pair flags are recomputed from ForJoin100's current values before any group is tested.
		JoiningFlag();
		
		JoiningFlag();
		
		// The group flag makes each group join at most once; it is cleared at the end of the
		// block.
		if(com == true && FmR == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			// The whole group is gathered under the parent of the matching M transform.
			bcl = ForJoin100.MmR.parent;
			
			// GetComponentsInChildren includes the root itself, which the name test below skips.
			// The array is taken before any reparenting, so grandchildren detached in the loop are
			// still visited later and also moved to bcl, which flattens the piece's hierarchy.
			Transform[] children6 = ForJoin100.HmR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child6 in children6) {
				if(child6.name != ForJoin100.HmR.transform.name) {
					child6.DetachChildren();
					
					child6.parent = bcl;
					
					// Only children with the tag named here get their renderer enabled; some
					// groups below test "RunU", "RunD" or "RunR" instead.
					if(child6.tag == "Run")
					{
						child6.renderer.enabled = true;
					}
				}
			}
			
			com = false;
			
		}
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(exc == true && FxR == true && FlR == true && Fa3R == true && Fi1R == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.MxR.parent;
			
			Transform[] children6 = ForJoin100.HxR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child6 in children6) {
				if(child6.name != ForJoin100.HxR.transform.name) {
					child6.DetachChildren();
					
					child6.parent = bcl;
					
					if(child6.tag == "Run")
					{
						child6.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children3 = ForJoin100.HlR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child3 in children3) {
				if(child3.name != ForJoin100.HlR.transform.name) {
					child3.DetachChildren();
					
					child3.parent = bcl;
					
					if(child3.tag == "Run")
					{
						child3.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children19 = ForJoin100.Ha3R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child19 in children19) {
				if(child19.name != ForJoin100.Ha3R.transform.name) {
					child19.DetachChildren();
					
					child19.parent = bcl;
					
					if(child19.tag == "Run")
					{
						child19.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children18 = ForJoin100.Hi1R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child18 in children18) {
				if(child18.name != ForJoin100.Hi1R.transform.name) {
					child18.DetachChildren();
					
					child18.parent = bcl;
					
					if(child18.tag == "Run")
					{
						child18.renderer.enabled = true;
					}
				}
			}
			
			exc = false;
		}
		
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(das == true && Fa5R == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.Ma5R.parent;
			
			Transform[] children20 = ForJoin100.Ha5R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child20 in children20) {
				if(child20.name != ForJoin100.Ha5R.transform.name) {
					child20.DetachChildren();
					
					child20.parent = bcl;
					
					if(child20.tag == "Run")
					{
						child20.renderer.enabled = true;
					}
				}
			}
			
			das = false;
		}
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(ful == true && Fl3R == true && Fs4R == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.Ml3R.parent;
			
			Transform[] children5 = ForJoin100.Hl3R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child5 in children5) {
				if(child5.name != ForJoin100.Hl3R.transform.name) {
					child5.DetachChildren();
					
					child5.parent = bcl;
					
					if(child5.tag == "Run")
					{
						child5.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children4 = ForJoin100.Hs4R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child4 in children4) {
				if(child4.name != ForJoin100.Hs4R.transform.name) {
					child4.DetachChildren();
					
					child4.parent = bcl;
					
					if(child4.tag == "Run")
					{
						child4.renderer.enabled = true;
					}
				}
			}
			ful = false;
		}
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(quee == true && FuD == true && Fs2D == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.MuD.parent;
			
			Transform[] children8 = ForJoin100.HuD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child8 in children8) {
				if(child8.name != ForJoin100.HuD.transform.name) {
					child8.DetachChildren();
					
					child8.parent = bcl;
					
					if(child8.tag == "Run")
					{
						child8.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children9 = ForJoin100.Hs2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child9 in children9) {
				if(child9.name != ForJoin100.Hs2D.transform.name) {
					child9.DetachChildren();
					
					child9.parent = bcl;
					
					if(child9.tag == "Run")
					{
						child9.renderer.enabled = true;
					}
				}
			}
			
			quee = false;
		}
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(sen == true && FeD == true && FiD == true && Fo4D == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.MeD.parent;
			
			Transform[] children13 = ForJoin100.HeD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child13 in children13) {
				if(child13.name != ForJoin100.HeD.transform.name) {
					child13.DetachChildren();
					
					child13.parent = bcl;
					
					if(child13.tag == "Run")
					{
						child13.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children14 = ForJoin100.HiD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child14 in children14) {
				if(child14.name != ForJoin100.HiD.transform.name) {
					child14.DetachChildren();
					
					child14.parent = bcl;
					
					// This piece's revealed children are tagged "RunU" rather than "Run".
					if(child14.tag == "RunU")
					{
						child14.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children15 = ForJoin100.Ho4D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child15 in children15) {
				if(child15.name != ForJoin100.Ho4D.transform.name) {
					child15.DetachChildren();
					
					child15.parent = bcl;
					
					if(child15.tag == "Run")
					{
						child15.renderer.enabled = true;
					}
				}
			}
			
			sen = false;
			
		}
		
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(parr == true && Fa3D == true && Fe1D == true && Fh2D == true && Fs3D == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.Ma3D.parent;
			
			Transform[] children10 = ForJoin100.Ha3D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child10 in children10) {
				if(child10.name != ForJoin100.Ha3D.transform.name) {
					child10.DetachChildren();
					
					child10.parent = bcl;
					
					if(child10.tag == "Run")
					{
						child10.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children11 = ForJoin100.He1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child11 in children11) {
				if(child11.name != ForJoin100.He1D.transform.name) {
					child11.DetachChildren();
					
					child11.parent = bcl;
					
					if(child11.tag == "Run")
					{
						child11.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children12 = ForJoin100.Hh2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child12 in children12) {
				if(child12.name != ForJoin100.Hh2D.transform.name) {
					child12.DetachChildren();
					
					child12.parent = bcl;
					
					// Revealed children for this piece are tagged "RunD".
					if(child12.tag == "RunD")
					{
						child12.renderer.enabled = true;
					}
				}
			}
			
			Transform[] children16 = ForJoin100.Hs3D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child16 in children16) {
				if(child16.name != ForJoin100.Hs3D.transform.name) {
					child16.DetachChildren();
					
					child16.parent = bcl;
					
					// Revealed children for this piece are tagged "RunR".
					if(child16.tag == "RunR")
					{
						child16.renderer.enabled = true;
					}
				}
			}
			
			parr = false;
		}
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if(col == true && Fl1D == true) {
			
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}	
			
			bcl = ForJoin100.Ml1D.parent;
			
			Transform[] children17 = ForJoin100.Hl1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child17 in children17) {
				if(child17.name != ForJoin100.Hl1D.transform.name) {
					child17.DetachChildren();
					
					child17.parent = bcl;
					
					if(child17.tag == "Run")
					{
						child17.renderer.enabled = true;
					}
				}	
			}
			
			col = false;		
		}
		
		//:::::::::::::::Controlling Flag:::::::::::::::::::::
		
		if(com == false && exc == false && das == false && ful == false && quee == false && sen == false && parr == false && col == false && music == true) {
			
			
			
			// Runs once all eight groups are cleared. Pinch zoom and the back handler are
			// disabled, and the previous, coin, bulb and hrajmudra objects are hidden, with
			// colliders off where they exist, so nothing can interrupt the ending.
			pinch = this.GetComponent<PinchZoom>();
			pinch.enabled = false;		
			
			// Closes the latch at once, so later Join calls skip this block.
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
			 
			p.enabled = true;
			p.renderer.enabled = true;
			
			p1.enabled = true;
			p1.renderer.enabled = true;
			
			p2.enabled = true;
			p2.renderer.enabled = true;
			
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			// Moves every descendant of the last join target, other than one named like mid, under
			// mid so the finished picture can be centred as one unit.
			Transform[] children23 = bcl.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child23 in children23) {
				if(child23.name != mid.name) {
					child23.DetachChildren();
					
					child23.parent = mid;
				}	
			}
			
			// Centres the assembly and the board and sets the orthographic size to 12, which falls
			// in ObjMove's ±3 pan band.
			mid.position = new Vector3(0,0,mid.position.z);
			
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			
			
			light.SetBool("on",true);
			
			// Starts the timer in Update, which shows the level-complete panel and stops input 180
			// frames later.
			over = true;
			
			levelno=Application.loadedLevel+1;
			
			// Same first-clear test as the coin award, so only a first clear sets soldavik_demo.dowork.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}	
			
			// Logs the scene index read in Start, for example "Level 4".
			FlurryManager.logEvent("Level "+lno);
			
			//:::::::::::Parse Setting::::::::::::
			
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);	
			// Both totals are read before the query starts, so the continuation only writes these
			// captured ints.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Finds the current user's row in UserDataTable by user_name and overwrites its coin
			// and hint totals; the result is fire-and-forget, and this code does not check its
			// outcome.
			query.FirstAsync().ContinueWith(t =>
			{
			ParseObject game = t.Result;
			game["total_coin_count"] = totalCoins;
			game["total_hint_used_count"] = totalHints;
			
			game.SaveAsync();
			});
		}	
	}
	
	/// <summary>
	/// Sets each pair flag of every still-pending group. A flag is true only when three tests pass
	/// together: the matching ForJoin100 distance is below 0.6, the collider found under the H
	/// entry has the expected name, and that collider's position equals the M transform's on one
	/// axis.
	/// </summary>
	void JoiningFlag() {
		
		//:::::::::::::::::Combination Flags:::::::::::::::::::::
		
		if(quee == true) {	
		
		// The D pairs compare x positions, so the two pieces must sit in one column; the R pairs
		// below compare y, so they must sit in one row.
		if(ForJoin100.DuD < 0.6 && ForJoin100.HuD.collider.name == "e3") {
			// This is an exact float equality; it holds reliably only once ObjEnded has rounded
			// both positions to whole numbers, which happens before Join's delayed call.
			if(ForJoin100.HuD.collider.transform.position.x == ForJoin100.MuD.position.x) {
				FuD = true;
				
			} else {
				FuD = false;
			}
		} else {
			FuD = false;
		}
		
		
		if(ForJoin100.Ds2D < 0.6 && ForJoin100.Hs2D.collider.name == "t2") {
			if(ForJoin100.Hs2D.collider.transform.position.x == ForJoin100.Ms2D.position.x) {
				Fs2D = true;
				
			} else {
				Fs2D = false;
			}
		} else {
			Fs2D = false;
		}
		
		}
		//--------------------------------------------------------------
		
		if(sen == true) {
		
		if(ForJoin100.DeD < 0.6 && ForJoin100.HeD.collider.name == "m2") {
			if(ForJoin100.HeD.collider.transform.position.x == ForJoin100.MeD.position.x) {
				FeD = true;
				
			} else {
				FeD = false;
			}
		} else {
			FeD = false;
		}	
		
		if(ForJoin100.DiD < 0.6 && ForJoin100.HiD.collider.name == "c2") {
			if(ForJoin100.HiD.collider.transform.position.x == ForJoin100.MiD.position.x) {
				FiD = true;
				
			} else {
				FiD = false;
			}
		} else {
			FiD = false;
		}
		
		
		if(ForJoin100.Do4D < 0.6 && ForJoin100.Ho4D.collider.name == "l2") {
			if(ForJoin100.Ho4D.collider.transform.position.x == ForJoin100.Mo4D.position.x) {
				Fo4D = true;
				
			} else {
				Fo4D = false;
			}
		} else {
			Fo4D = false;
		}
		
		}
		//----------------------------------------------------------
		
		if(parr == true) {
		
		if(ForJoin100.Da3D < 0.6 && ForJoin100.Ha3D.collider.name == "r1") {
			if(ForJoin100.Ha3D.collider.transform.position.x == ForJoin100.Ma3D.position.x) {
				Fa3D = true;
				
			} else {
				Fa3D = false;
			}
		} else {
			Fa3D = false;
		}
		
		if(ForJoin100.De1D < 0.6 && ForJoin100.He1D.collider.name == "n4") {
			if(ForJoin100.He1D.collider.transform.position.x == ForJoin100.Me1D.position.x) {
				Fe1D = true;
				
			} else {
				Fe1D = false;
			}
		} else {
			Fe1D = false;
		}
		
		if(ForJoin100.Dh2D < 0.6 && ForJoin100.Hh2D.collider.name == "e4") {
			if(ForJoin100.Hh2D.collider.transform.position.x == ForJoin100.Mh2D.position.x) {
				Fh2D = true;
				
			} else {
				Fh2D = false;
			}
		} else {
			Fh2D = false;
		}
		
		if(ForJoin100.Ds3D < 0.6 && ForJoin100.Hs3D.collider.name == "i3") {
			if(ForJoin100.Hs3D.collider.transform.position.x == ForJoin100.Ms3D.position.x) {
				Fs3D = true;
				
			} else {
				Fs3D = false;
			}
		} else {
			Fs3D = false;
		}
		
		}
		//-------------------------------------------------------------------
		
		if(col == true) {
		
		
		if(ForJoin100.Dl1D < 0.6 && ForJoin100.Hl1D.collider.name == "o7") {
			if(ForJoin100.Hl1D.collider.transform.position.x == ForJoin100.Ml1D.position.x) {
				Fl1D = true;
				
			} else {
				Fl1D = false;
			}
		} else {
			Fl1D = false;
		}	
		
		}
		//---------------------------------------------------------------
			
		if(com == true) {
			
		// For example, DmR 0.4 with the collider named "m3" at y 2 and MmR at y 2 sets FmR; the
		// same collider at y 2.3 leaves it false.
		if(ForJoin100.DmR < 0.6 && ForJoin100.HmR.collider.name == "m3") {
			if(ForJoin100.HmR.collider.transform.position.y == ForJoin100.MmR.position.y) {
				FmR = true;
				
			} else {
				FmR = false;
			}
		} else {
			FmR = false;
		}
		
		}
		
		//-----------------------------------------------------
		
		if(exc == true) {
		
		if(ForJoin100.DxR < 0.6 && ForJoin100.HxR.collider.name == "c2") {
			if(ForJoin100.HxR.collider.transform.position.y == ForJoin100.MxR.position.y) {
				FxR = true;
			} else {
				FxR = false;
			}
		} else {
			FxR = false;
		}
		
		if(ForJoin100.DlR < 0.6 && ForJoin100.HlR.collider.name == "a4") {
			if(ForJoin100.HlR.collider.transform.position.y == ForJoin100.MlR.position.y) {
				FlR = true;
			} else {
				FlR = false;
			}
		} else {
			FlR = false;
		}
		
		if(ForJoin100.Da3R < 0.6 && ForJoin100.Ha3R.collider.name == "t") {
			if(ForJoin100.Ha3R.collider.transform.position.y == ForJoin100.Ma3R.position.y) {
				Fa3R = true;
			} else {
				Fa3R = false;
			}
		} else {
			Fa3R = false;
		}
		
		if(ForJoin100.Di1R < 0.6 && ForJoin100.Hi1R.collider.name == "o3") {
			if(ForJoin100.Hi1R.collider.transform.position.y == ForJoin100.Mi1R.position.y) {
				Fi1R = true;
			} else {
				Fi1R = false;
			}
		} else {
			Fi1R = false;
		}
		
		}
		//---------------------------------------------------
		
		if(das == true) {
		
		if(ForJoin100.Da5R < 0.6 && ForJoin100.Ha5R.collider.name == "s3") {
			if(ForJoin100.Ha5R.collider.transform.position.y == ForJoin100.Ma5R.position.y) {
				Fa5R = true;
			} else {
				Fa5R = false;
			}
		} else {
			Fa5R = false;
		}
		
		}
		//-------------------------------------------------------
		
		if(ful == true) {
		
		if(ForJoin100.Dl3R < 0.6 && ForJoin100.Hl3R.collider.name == "l4") {
			if(ForJoin100.Hl3R.collider.transform.position.y == ForJoin100.Ml3R.position.y) {
				Fl3R = true;
			} else {
				Fl3R = false;
			}
		} else {
			Fl3R = false;
		}
		
		if(ForJoin100.Ds4R < 0.6 && ForJoin100.Hs4R.collider.name == "t4") {
			if(ForJoin100.Hs4R.collider.transform.position.y == ForJoin100.Ms4R.position.y) {
				Fs4R = true;
			} else {
				Fs4R = false;
			}
		} else {
			Fs4R = false;
		}
		
		}
		//-------------------------------------------------
	}
}

/*
 * Runs one drag-to-connect puzzle level. A single finger raycasts to pick up a piece, drags it
 * with a held offset and snaps it to whole units on release. The transform named GameObject is
 * instead panned inside bounds that depend on the camera's zoom. While pieces move, and again six
 * frames after each release, JoiningFlag sets one flag per piece from the static ForJoin181
 * distances, hit colliders and anchors. Join then merges each of seven groups whose pieces all
 * line up. Once every group is merged it plays the win effects, saves coins and progress to
 * PlayerPrefs and pushes totals to Parse.
 */
using UnityEngine;
using Facebook.MiniJSON;
using Facebook;
using Parse;
public class MyTouch181 : MonoBehaviour
{
		/// <summary>
		/// One flag per piece group; true means the group is not yet merged. Start sets all seven
		/// true, and Join clears each once, which gates both touch handling and the win check.
		/// </summary>
		public static bool clo, bal, dec, cat, hea, comb, dis;
		/// <summary>
		/// i is the last written index of pos and j the entry ObjEnded may fall back to; -1 means
		/// no history. count counts merged groups, and the connect sound plays only while count is
		/// below w1.
		/// </summary>
		int i = -1, j, count, w1 = 7;
		/// <summary>
		/// Per-piece alignment flags written by JoiningFlag and read by Join. music is a one-shot
		/// guard so the win sequence in Join runs once.
		/// </summary>
		bool FlR, FsR, FeR, FnR, Fa4R, Fa2R, Fe2R, Fm1R, Fo3R, Fs2R, Fi4R, FcD, FtD, Fl1D, Fa3D, FmD, FiD, Fa5D, Fi1D, Fi2D, Fp1D, Fc6D, Fm2D, music, isdown;
		/// <summary>
		/// offset, scanPos, screenPoint and TempPos are captured in ObjBegan and read by ObjMove
		/// and ObjEnded for the same drag.
		/// </summary>
		Vector3 offset, scanPos, screenPoint, TempPos, q, Border;
		/// <summary>
		/// History of distinct positions a piece passed through while NewRay.flag was false;
		/// indices run from 0 to 4999.
		/// </summary>
		Vector3[] pos = new Vector3[5000];
		float  l;
		/// <summary>
		/// t is the transform being dragged, shared by Update, ObjMove and ObjEnded. level holds
		/// the level-complete animator and plane is the transform recentred on win.
		/// </summary>
		Transform t, level, plane;
		/// <summary>
		/// False from the moment two or more fingers touch until every finger lifts, so a pinch
		/// never turns into a drag.
		/// </summary>
		bool mov;
		ParticleEmitter p,p1,p2,p3;
		PinchZoom pinch;
		/// <summary>
		/// The collider hit when the current touch began; null if the ray hit nothing, which blocks
		/// the later phases.
		/// </summary>
		GameObject g;
		float dist;
		/// <summary>
		/// over starts the frame count to the level-complete panel. work false stops all touch
		/// handling.
		/// </summary>
		public static bool over, work;
		int timer;
		Animator light;
		/// <summary>
		/// Receives every merged piece on win and is then moved to the origin.
		/// </summary>
		public Transform mid;
		public static int levelno;
		/// <summary>
		/// w starts a per-frame count in wait after a touch ends; Join runs when wait passes 5.
		/// </summary>
		int wait;
		bool w;
		public AudioClip connect,success;
		/// <summary>
		/// Interface objects that are hidden and made unclickable when the level is won.
		/// </summary>
		GameObject back,hcoin,bulb,rajmudra;
		int lno;
		int coin;

		void Start ()
	{
		// Every object here is found by exact name, so the scene must contain each of them; a
		// missing one leaves null and the GetComponent chain fails.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
	    p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// All seven groups start unmerged and every piece flag starts unset, so nothing can merge
		// until JoiningFlag has run.
		clo = bal = dec = cat = hea = comb = dis = true;
		FlR = FsR = FeR = FnR = Fa4R = Fa2R = Fe2R = Fm1R = Fo3R = Fs2R = Fi4R = FcD = FtD = Fl1D = Fa3D = FmD = FiD = Fa5D = Fi1D = Fi2D = Fp1D = Fc6D = Fm2D = false;
		music = true;
		lno = Application.loadedLevel; 
		print(lno);
		// The four end-of-level particle emitters stay off and hidden until the win sequence in
		// Join turns them on.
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
		work=true;
	}
	
	void Update ()
	{
		
		// Runs only when soldavik_demo sets incr_coin; the 5 coins and the LevelCount bump happen only
		// if this level is not yet below the stored count, so replaying a finished level awards
		// nothing.
		if (soldavik_demo.incr_coin == true) {
			// levelno is one past the loaded level's index. For example, level 5 with a stored
			// LevelCount of 5 passes 5 <= 5, so LevelCount becomes 6 and coins rise by 5. A replay
			// then fails 6 <= 5.
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
			coin=coin + 5;
			PlayerPrefs.SetInt("LevelCount",levelno);
			PlayerPrefs.SetInt("coins",coin);
			PlayerPrefs.Save();
			level_select.go=true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Counts frames after a release. w is set at the end of the Ended frame, so wait reaches 6
		// and Join runs six frames after the finger lifts.
		if (w) {
						wait++;
				}
		if (wait > 5) {
						Join ();
						wait = 0;
						w = false;
				}
		// After the win, timer counts frames. Past 180 the level-complete animation starts and
		// work goes false, which ends touch handling. timer stays above 180, so this block repeats
		// every frame with the same values.
		if(over)
		{
			timer++;	
		}
		if(timer>180)
		{
			over=false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd =true;
		}
		// No fingers re-enables dragging, and two or more disables it until all fingers lift.
		int f = Input.touchCount;
		if(f==0)
		{
			mov=true;
		}
		if(f>=2)
		{
			mov=false;
		}

				// Touches are handled only while some group is unmerged, dragging is allowed, work
				// is true and exactly one finger is down.
				if (clo || bal || dec || cat || hea || comb || dis) {
						if (mov && work && f == 1) {
								Touch touch = Input.GetTouch (0);
						
								// A drag starts only on the Began phase, by raycasting from the
								// main camera through the touch point.
								if (touch.phase == TouchPhase.Began) {
										Ray ray = Camera.main.ScreenPointToRay (touch.position);
										RaycastHit hit;
										g = null;
										if (Physics.Raycast (ray,out hit)) {
												g = hit.collider.gameObject;
												// Hits on Plane, L, B, U, R, levels, next, replay or
												// play never start a piece drag; the dragged object
												// is always the hit collider's parent.
												if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
														t = g.gameObject.transform.parent;
														// Clears the position history for the new drag, so
														// ObjEnded has nothing to fall back on until ObjMove
														// records a position.
														i = j = -1;
											print(t.name);
														// Parents with these names (Pause, LevelComplete and
														// the others) only get their own position written
														// back, so they neither move nor start a drag.
														if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading") {
																t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
														} else {
																// A held piece sits at z -2; ObjEnded puts it back
																// to z -1 when it is dropped.
																t.position = new Vector3 (t.position.x, t.position.y, -2);
																ObjBegan (t);
														}			
												}
												// A Plane hit drags Plane's parent without the z
												// change; ObjMove clamps that parent only if it is
												// named GameObject.
												if (g.name == "Plane") {
														t = g.gameObject.transform.parent;
														ObjBegan (t);
												}
										}
								}
						
						
								// Moved, Stationary and Ended reuse g and t from the Began phase,
								// so a touch that began off every collider (g null) is skipped.
								if (g != null && touch.phase == TouchPhase.Moved) {
										// Same name filters as Began, so only the object picked
										// then is moved, keeping the same offset.
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
												if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading") {
														t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
												} else {
														t.position = new Vector3 (t.position.x, t.position.y, -2);
														ObjMove (t);
												}
										}
										if (g.name == "Plane") {
												ObjMove (t);
										}
								}
						
			
								// A finger held still still calls ObjMove. ObjMove adds no history
								// entry when the position has not changed.
								if (g != null && touch.phase == TouchPhase.Stationary) {
										if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ) {
												if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading") {
														t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
												} else {
														t.position = new Vector3 (t.position.x, t.position.y, -2);
														ObjMove (t);
												}
										}
										if (g.name == "Plane") {
												ObjMove (t);
										}
								}
						
				
								if (g != null && touch.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!= "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name=="Hint" || t.name=="ref" || t.name == "loading"){
										
											t.position = new Vector3(t.position.x,t.position.y,t.position.z);
											}else
											{
										
					t.position = new Vector3 (t.position.x, t.position.y, -2);
											ObjEnded (t);
											 }
					}
					if (g.name == "Plane") 
					{									
											ObjEnded(t);
					}
										// Set for every ended touch that began on some collider,
										// excluded names included, so each such release leads to a
										// Join six frames later.
										w=true;
					}
		
			}	
	}

	}

	/// <summary>
	/// Records where the drag began and the gap between the object and the finger. For example, an
	/// object at (3,2) touched at a world point (2.5,1.8) gets offset (0.5,0.2) and keeps that gap
	/// under the finger.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		scanPos = t1.transform.position;
		
		// The object's screen depth is kept in screenPoint.z so ObjMove unprojects later touches
		// at that same depth.
		screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
				offset = scanPos- (Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z)));
		TempPos = t1.transform.position;
	}

	void ObjMove (Transform t1)
	{
				// Converts the current finger position to a world point at the drag's start depth
				// and adds the offset from ObjBegan.
				Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
				Vector3 curPosition;
				curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
				// For the object named GameObject the bounds tighten as orthographicSize grows. At
				// sizes over 15 or under 8 no band matches and it does not move at all. camera
				// here is the Camera on this script's own object.
				if (t1.name == "GameObject") {
			// For a size above 14.4 up to 15 the bounds are zero on both axes, so the object is
			// held at x 0, y 0. A size of exactly 14.4 falls into the next band.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
			{
				if(curPosition.x > 0){
						curPosition.x= 0;
				}
				if(curPosition.x < -0){
						curPosition.x= -0;
				}
				if(curPosition.y > 0){
						curPosition.y= 0;
				}
				if(curPosition.y < -0){
						curPosition.y= -0;
				}
						t1.position = curPosition;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				if(curPosition.x > 1){
						curPosition.x= 1;
				}
				if(curPosition.x < -1){
						curPosition.x= -1;
				}
				if(curPosition.y > 1){
						curPosition.y= 1;
				}
				if(curPosition.y < -1){
						curPosition.y= -1;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(curPosition.x > 2){
						curPosition.x= 2;
				}
				if(curPosition.x < -2){
						curPosition.x= -2;
				}
				if(curPosition.y > 2){
						curPosition.y= 2;
				}
				if(curPosition.y < -2){
						curPosition.y= -2;
				}
				t1.position = curPosition;
			}
			// For example, at size 12.5 both axes are clamped to ±3, so a drag to (5,-1) ends at
			// (3,-1).
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(curPosition.x > 3){
						curPosition.x= 3;
				}
				if(curPosition.x < -3){
						curPosition.x= -3;
				}
				if(curPosition.y > 3){
						curPosition.y= 3;
				}
				if(curPosition.y < -3){
						curPosition.y= -3;
				}
						t1.position = curPosition;
			}
			if(camera.orthographicSize >=11 && camera.orthographicSize<12 )
			{
				if(curPosition.x > 3){
						curPosition.x= 3;
				}
				if(curPosition.x < -3){
						curPosition.x= -3;
				}
				if(curPosition.y > 4){
						curPosition.y= 4;
				}
				if(curPosition.y < -4){
						curPosition.y= -4;
				}
						t1.position = curPosition;
			}
			if(camera.orthographicSize >=10 && camera.orthographicSize<11 )
			{
				if(curPosition.x > 4){
						curPosition.x= 4;
				}
				if(curPosition.x < -4){
						curPosition.x= -4;
				}
				if(curPosition.y > 5){
						curPosition.y= 5;
				}
				if(curPosition.y < -5){
						curPosition.y= -5;
				}
						t1.position = curPosition;
			}
			if(camera.orthographicSize >=9 && camera.orthographicSize <10)
			{
				if(curPosition.x > 4){
						curPosition.x= 4;
				}
				if(curPosition.x < -4){
						curPosition.x= -4;
				}
				if(curPosition.y > 6){
						curPosition.y= 6;
				}
				if(curPosition.y < -6){
						curPosition.y= -6;
				}
						t1.position = curPosition;
			}
			if(camera.orthographicSize >=8 && camera.orthographicSize<9 )
			{
				if(curPosition.x > 5){
						curPosition.x= 5;
				}
				if(curPosition.x < -5){
						curPosition.x= -5;
				}
				if(curPosition.y > 7){
						curPosition.y= 7;
				}
				if(curPosition.y < -7){
						curPosition.y= -7;
				}
						t1.position = curPosition;
			}
				}
		else
		{
				// Pieces follow the finger with no bounds.
				t1.position = curPosition;
			// While NewRay.flag is false, each position that differs from the last recorded one is
			// appended to pos. j follows i, so ObjEnded falls back to the newest such position.
			if(NewRay.flag==false){
				if(i==-1)
				{
					i++;
					TempPos =  t1.transform.position;
				 	pos [i] = TempPos;
				}
				else 
				{
					if(t1.position!= TempPos)
					{
						i++;
						TempPos =  t1.transform.position;
				 		pos [i] = TempPos;
					}
				}
				j=i;
			}
			// Flags are refreshed on every move so they reflect the piece's current place.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Drops the dragged object. Pieces snap to whole units at z -1. If NewRay.flag is true they
	/// instead return to an earlier recorded position or to where the drag began. The GameObject
	/// transform is only rounded in x and y.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float z, z1;
		z = t1.transform.position.x;
		z1 = t1.transform.position.y;
		// Mathf.Round rounds to the nearest whole number and sends .5 to the even one. For
		// example, 2.6 becomes 3 and 2.5 becomes 2.
		z = Mathf.Round (z);
		z1 = Mathf.Round (z1);
		if(t1.name !="GameObject")
		{
			if(NewRay.flag ==true){
					// With no history the piece returns to TempPos, its position when the drag
					// began.
					if (j == -1) {
							t1.position = TempPos;
					} else {
							t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
					}
			}
			else
			{
				// NewRay.flag is false, so the piece takes its own rounded position.
				t1.transform.position = new Vector3 (z, z1, -2);
			}
		// If NewRay.flag is still true, the piece steps back up to two entries in pos. For
		// example, with j = 3 it lands on the rounded pos[1]; if j reaches -1 it lands on scanPos,
		// where the drag began. NewRay.doray is cleared on every branch.
		if(NewRay.flag==true)
		{ 
			if (j == -1) {
				t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
				NewRay.doray = false;
			} else {
				j--;
				t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1); 
				if(NewRay.flag ==true)
				{
					if (j == -1) {
						t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
					} else {
						j--;
						t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1); 
					}
				}
				NewRay.doray = false;
			}
		}
		else{
				// Lowers the snapped piece from the held depth -2 to the resting depth -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
	}

				// The panned transform only has its x and y rounded; its z is left alone.
				if (t1.name == "GameObject") {
				t1.position = new Vector3(z,z1,t1.position.z);
			}

	}
/// <summary>
/// Runs six frames after each release. For each unmerged group whose piece flags are all true it
/// moves every descendant of each piece under the parent of that group's first anchor. It then
/// shows the children tagged for that group and clears the group flag so it cannot merge again.
/// When the last group clears, it runs the win sequence.
/// </summary>
void Join ()
{
			Transform tt;
			Transform[] childTransforms;
			tt = plane;
		JoiningFlag ();
		JoiningFlag ();
				if (clo && FlR && FsR && FeR && FnR && Fa4R) {
						count++;
				// count goes from 1 to 7 across the seven merges, so the connect sound plays for
				// the first six only. The seventh is followed by the success sound below.
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						// tt becomes this group's merge target. The win sequence below uses the tt
						// of the last group merged, or plane if none merged in this call.
						tt = ForJoin181.MlR.parent;
						// GetComponentsInChildren returns the piece root and all its descendants.
						// Each descendant is detached from its own children and reparented, which
						// flattens the hierarchy under tt. The root is skipped by name, so a
						// descendant with the same name also stays.
						childTransforms = ForJoin181.HlR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HlR.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										// Only descendants tagged Run are made visible. The e2R
										// piece uses RunR and the i2D piece uses RunU instead.
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.HsR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HsR.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.HeR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HeR.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.HnR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HnR.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Ha4R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Ha4R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						// Clearing the flag makes this group skip both the merge and its
						// JoiningFlag checks from now on.
						clo = false;
				}
				if (bal && Fa2R) {
						count++;
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						tt = ForJoin181.Ma2R.parent;
						childTransforms = ForJoin181.Ha2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Ha2R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						bal = false;
				}
				if (dec && Fe2R && Fm1R && Fo3R && Fs2R && Fi4R) {
						count++;
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						tt = ForJoin181.Me2R.parent;
						childTransforms = ForJoin181.He2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.He2R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "RunR") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hm1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hm1R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Ho3R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Ho3R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hs2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hs2R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}

						childTransforms = ForJoin181.Hi4R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hi4R.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}	
						dec = false;
				}
				if (cat && FcD && FtD && Fl1D) {
						count++;
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						tt = ForJoin181.McD.parent;
						childTransforms = ForJoin181.HcD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HcD.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.HtD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HtD.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hl1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hl1D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						cat = false;
				}
				if (hea && Fa3D) {
						count++;
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						tt = ForJoin181.Ma3D.parent;
						childTransforms = ForJoin181.Ha3D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Ha3D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						hea = false;
				}
				if (comb && FmD && FiD && Fa5D && Fi1D) {
						count++;
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						tt = ForJoin181.MmD.parent;
						childTransforms = ForJoin181.HmD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HmD.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.HiD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.HiD.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Ha5D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Ha5D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hi1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hi1D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						comb = false;
				}
				if (dis && Fi2D && Fp1D && Fc6D && Fm2D) {
						count++;
				if(count<w1){
						audio.clip =connect;
						audio.Play();
					}
						tt = ForJoin181.Mi2D.parent;
						childTransforms = ForJoin181.Hi2D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hi2D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "RunU") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hp1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hp1D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hc6D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hc6D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}
						childTransforms = ForJoin181.Hm2D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in childTransforms) {
								if (child.name != ForJoin181.Hm2D.transform.name) {
										child.DetachChildren ();
										child.parent = tt;
										if (child.tag == "Run") {
												child.renderer.enabled = true;
										}
								}
						}	
						dis = false;
				}
		// Runs once, when every group is merged; music is cleared at once. It turns off pinch
		// zoom, the back handling and the interface objects so input cannot change the finished
		// board.
		if (clo == false && bal == false && dec == false && cat == false && hea == false && comb == false && dis == false && music==true) {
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
			audio.clip =success;
			audio.Play();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// Every descendant of the final merge target is moved under mid. mid is then centred
			// at (0,0), the zoom is set to 12 and plane is moved to the origin.
			childTransforms = tt.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in childTransforms) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position= new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// over starts the 180-frame count in Update that brings up the level-complete panel.
			over=true;
			levelno = Application.loadedLevel+1;
			// Same "not yet passed" test as the coin award; soldavik_demo.dowork is set only the first
			// time the level is finished.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
			soldavik_demo.dowork=true;
			}
			// Logs the loaded level index, for example "Level 5" for index 5.
			FlurryManager.logEvent("Level " + lno );

			
			// Looks up the first UserDataTable row whose user_name is the current Parse user, to
			// update its coin and hint totals.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Runs off the main thread, so PlayerPrefs is read before the callback. If no row
			// matches or the query fails, t.Result is not a usable row and the save does not
			// happen.
			query.FirstAsync().ContinueWith(t => {
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;			
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
			});

		}


				}

		/// <summary>
		/// For each unmerged group it sets one flag per piece. A flag is true only when three
		/// things hold: the ForJoin181 distance is under 0.6, the recorded hit collider has the
		/// expected name, and one coordinate equals the anchor's exactly. Flags of groups already
		/// merged keep their last value.
		/// </summary>
		void JoiningFlag ()
		{
				if (cat){
						// Groups whose flags end in D (cat, hea, comb, dis) compare x coordinates.
						// The == test needs an exact match, so a piece 0.001 off does not count.
						if (ForJoin181.DcD < 0.6f && ForJoin181.HcD.collider.name == "a") {
								if (ForJoin181.HcD.collider.transform.position.x == ForJoin181.McD.position.x) {
										FcD = true;
								} else {
										FcD = false;
								}
						} else {
								FcD = false;
						}
						if (ForJoin181.DtD < 0.6f && ForJoin181.HtD.collider.name == "a1") {
								if (ForJoin181.HtD.collider.transform.position.x == ForJoin181.MtD.position.x) {
										FtD = true;
								} else {
										FtD = false;
								}
						} else {
								FtD = false;
						}
						if (ForJoin181.Dl1D < 0.6f && ForJoin181.Hl1D.collider.name == "y") {
								if (ForJoin181.Hl1D.collider.transform.position.x == ForJoin181.Ml1D.position.x) {
										Fl1D = true;
								} else {
										Fl1D = false;
								}
						} else {
								Fl1D = false;
						}
				}				
				if (hea) {
						if (ForJoin181.Da3D < 0.6f && ForJoin181.Ha3D.collider.name == "t2") {
								if (ForJoin181.Ha3D.collider.transform.position.x == ForJoin181.Ma3D.position.x) {
										Fa3D = true;
								} else {
										Fa3D = false;
								}
						} else {
								Fa3D = false;
						}
				}
				if (comb) {
						if (ForJoin181.DmD < 0.6f && ForJoin181.HmD.collider.name == "b1") {
								if (ForJoin181.HmD.collider.transform.position.x == ForJoin181.MmD.position.x) {
										FmD = true;
								} else {
										FmD = false;
								}
						} else {
								FmD = false;
						}
						if (ForJoin181.DiD < 0.6f && ForJoin181.HiD.collider.name == "n2") {
								if (ForJoin181.HiD.collider.transform.position.x == ForJoin181.MiD.position.x) {
										FiD = true;
								} else {
										FiD = false;
								}
						} else {
								FiD = false;
						}
						if (ForJoin181.Da5D < 0.6f && ForJoin181.Ha5D.collider.name == "t5") {
								if (ForJoin181.Ha5D.collider.transform.position.x == ForJoin181.Ma5D.position.x) {
										Fa5D = true;
								} else {
										Fa5D = false;
								}
						} else {
								Fa5D = false;
						}
						if (ForJoin181.Di1D < 0.6f && ForJoin181.Hi1D.collider.name == "o2") {
								if (ForJoin181.Hi1D.collider.transform.position.x == ForJoin181.Mi1D.position.x) {
										Fi1D = true;
								} else {
										Fi1D = false;
								}
						} else {
								Fi1D = false;
						}
				}		
				if (dis) {
						if (ForJoin181.Di2D < 0.6f && ForJoin181.Hi2D.collider.name == "s2") {
								if (ForJoin181.Hi2D.collider.transform.position.x == ForJoin181.Mi2D.position.x) {
										Fi2D = true;
								} else {
										Fi2D = false;
								}
						} else {
								Fi2D = false;
						}
						if (ForJoin181.Dp1D < 0.6f && ForJoin181.Hp1D.collider.name == "l2") {
								if (ForJoin181.Hp1D.collider.transform.position.x == ForJoin181.Mp1D.position.x) {
										Fp1D = true;
								} else {
										Fp1D = false;
								}
						} else {
								Fp1D = false;
						}
						if (ForJoin181.Dc6D < 0.6f && ForJoin181.Hc6D.collider.name == "e3") {
								if (ForJoin181.Hc6D.collider.transform.position.x == ForJoin181.Mc6D.position.x) {
										Fc6D = true;
								} else {
										Fc6D = false;
								}
						} else {
								Fc6D = false;
						}
						if (ForJoin181.Dm2D < 0.6f && ForJoin181.Hm2D.collider.name == "e4") {
								if (ForJoin181.Hm2D.collider.transform.position.x == ForJoin181.Mm2D.position.x) {
										Fm2D = true;
								} else {
										Fm2D = false;
								}
						} else {
								Fm2D = false;
						}
				}
				if (clo) {
						// Groups whose flags end in R (clo, bal, dec) compare y coordinates
						// instead, with the same 0.6 distance limit and exact equality.
						if (ForJoin181.DlR < 0.6f && ForJoin181.HlR.collider.name == "o") {
								if (ForJoin181.HlR.collider.transform.position.y == ForJoin181.MlR.position.y) {
										FlR = true;
								} else {
										FlR = false;
								}
						} else {
								FlR = false;
						}
						if (ForJoin181.DsR < 0.6f && ForJoin181.HsR.collider.name == "e") {
								if (ForJoin181.HsR.collider.transform.position.y == ForJoin181.MsR.position.y) {
										FsR = true;
								} else {
										FsR = false;
								}
						} else {
								FsR = false;
						}
						if (ForJoin181.DeR < 0.6f && ForJoin181.HeR.collider.name == "c2") {
								if (ForJoin181.HeR.collider.transform.position.y == ForJoin181.MeR.position.y) {
										FeR = true;
								} else {
										FeR = false;
								}
						} else {
								FeR = false;
						}
						if (ForJoin181.DnR < 0.6f && ForJoin181.HnR.collider.name == "t3") {
								if (ForJoin181.HnR.collider.transform.position.y == ForJoin181.MnR.position.y) {
										FnR = true;
								} else {
										FnR = false;
								}
						} else {
								FnR = false;
						}
						if (ForJoin181.Da4R < 0.6f && ForJoin181.Ha4R.collider.name == "c4") {
								if (ForJoin181.Ha4R.collider.transform.position.y == ForJoin181.Ma4R.position.y) {
										Fa4R = true;
								} else {
										Fa4R = false;
								}
						} else {
								Fa4R = false;
						}
				}
				if (bal) {
						if (ForJoin181.Da2R < 0.6f && ForJoin181.Ha2R.collider.name == "n1") {
								if (ForJoin181.Ha2R.collider.transform.position.y == ForJoin181.Ma2R.position.y) {
										Fa2R = true;
								} else {
										Fa2R = false;
								}
						} else {
								Fa2R = false;
						}
				}	
				if (dec) {
						if (ForJoin181.De2R < 0.6f && ForJoin181.He2R.collider.name == "c5") {
								if (ForJoin181.He2R.collider.transform.position.y == ForJoin181.Me2R.position.y) {
										Fe2R = true;
								} else {
										Fe2R = false;
								}
						} else {
								Fe2R = false;
						}
						if (ForJoin181.Dm1R < 0.6f && ForJoin181.Hm1R.collider.name == "p") {
								if (ForJoin181.Hm1R.collider.transform.position.y == ForJoin181.Mm1R.position.y) {
										Fm1R = true;
								} else {
										Fm1R = false;
								}
						} else {
								Fm1R = false;
						}
						if (ForJoin181.Do3R < 0.6f && ForJoin181.Ho3R.collider.name == "s2") {
								if (ForJoin181.Ho3R.collider.transform.position.y == ForJoin181.Mo3R.position.y) {
										Fo3R = true;
								} else {
										Fo3R = false;
								}
						} else {
								Fo3R = false;
						}
						if (ForJoin181.Ds2R < 0.6f && ForJoin181.Hs2R.collider.name == "i3") {
								if (ForJoin181.Hs2R.collider.transform.position.y == ForJoin181.Ms2R.position.y) {
										Fs2R = true;
								} else {
										Fs2R = false;
								}
						} else {
								Fs2R = false;
						}
						if (ForJoin181.Di4R < 0.6f && ForJoin181.Hi4R.collider.name == "o4") {
								if (ForJoin181.Hi4R.collider.transform.position.y == ForJoin181.Mi4R.position.y) {
										Fi4R = true;
								} else {
										Fi4R = false;
								}
						} else {
								Fi4R = false;
						}
				}
				
		}
}

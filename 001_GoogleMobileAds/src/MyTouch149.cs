/*
 * Runs a touch-driven joining puzzle from an object that also has a camera: one finger drags a
 * piece (the parent of the object hit) or the background plane holder, and two fingers stop
 * dragging so pinch zoom can act. A release snaps pieces to whole units and, six frames later,
 * calls Join. Join has JoiningFlag set per-piece match flags from ForJoin149's distances and
 * positions, then merges each fully matched group under one parent and clears that group's static
 * flag. When all eight group flags are cleared, the level ends: controls are hidden, effects play,
 * everything is gathered under mid, progress goes to Flurry and Parse, and 180 frames later the
 * level-complete animator starts.
 */
using UnityEngine;
using Parse;
public class MyTouch149 : MonoBehaviour {

	/// <summary>
	/// Join plays connect for a group join only while count is under w1, which covers the first
	/// seven of the eight joins; success plays once, when the last group is joined.
	/// </summary>
	public AudioClip connect;
	public AudioClip success;

	/// <summary>
	/// On completion, every object under the last joined parent is moved under this transform,
	/// which is then recentred at x = 0, y = 0.
	/// </summary>
	public Transform mid;

	/// <summary>
	/// i is the index of the newest entry written to pos in the current drag, and j is the entry
	/// ObjEnded restores from; -1 means nothing is recorded. w1 is 8, the same as the number of
	/// group flags, so count reaching 8 marks the final join.
	/// </summary>
	int i= -1 ,w1=8;
	/// <summary>
	/// Path of the dragged piece, with one entry per frame in which its position changed while
	/// NewRay.flag was clear. i is reset to -1 on each new touch, so the 5000 slots cover a single
	/// drag.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// One match flag per piece. JoiningFlag sets it when the piece lines up with its partner, and
	/// Join merges a group only when all of that group's flags are true.
	/// </summary>
	bool FrR, FnR, Fi3R, FlR, Fe1R, FtR, Fn6R, FmD, FkD, FnD, Fi5D, Fi3D, FuD, Fs1D;
	int j;
	/// <summary>
	/// One flag per piece group, where true means the group is not joined yet. Join clears each
	/// flag as its group merges; once all eight are false, the level ends and Update ignores
	/// touches.
	/// </summary>
	public static bool smi, win, smil, pou, sle, gri, tir, ang;
	/// <summary>
	/// Lets the completion block in Join run only once, even though Join runs after every release.
	/// </summary>
	bool music;
	
	bool isdown;
	/// <summary>
	/// Drag state set by ObjBegan. scanPos is where the piece was when touched, screenPoint
	/// supplies its screen depth for converting the finger back to world space, and offset keeps
	/// the piece at the same distance from the finger instead of centring it under the finger.
	/// </summary>
	Vector3 scanPos, offset, screenPoint;
	/// <summary>
	/// TempPos is the newest position written to pos; until the first write it is the drag's start
	/// position, which ObjEnded falls back to when nothing was recorded.
	/// </summary>
	Vector3 TempPos,q,Border;
	/// <summary>
	/// The parent of the object hit when the touch began, which is what gets dragged. A touch on
	/// one of the excluded UI names leaves it unchanged.
	/// </summary>
	Transform t;
	float l;
	/// <summary>
	/// Cleared when two or more fingers are down and set again only when no finger is down, so a
	/// pinch can't turn into a drag when one finger lifts first.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	Animator light;
	GameObject back, hcoin, bulb, rajmudra;
	/// <summary>
	/// Index of the loaded level; it is used in the Flurry event name.
	/// </summary>
	int lno;
	  
	
	
	// Use this for initialization
	void Start () {

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
 
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();


	 

		// All eight groups start unjoined, and no piece starts as matched.
		MyTouch149.gri = MyTouch149.tir = MyTouch149.sle= MyTouch149.pou = MyTouch149.smil = MyTouch149.win = MyTouch149.smi  = MyTouch149.ang = true;
		FrR=FnR=Fi3R=FlR=Fe1R=FtR=Fn6R=FmD=FkD=FnD=Fi5D=Fi3D=FuD=Fs1D=false;
		
		// Arms the one-time completion block in Join.
		music = true;
		lno=Application.loadedLevel;
		
		print (lno);

		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;




		// count holds the groups joined so far. work must be true for touches to be handled; it is
		// cleared 181 frames after completion.
		count = 0;
		mov = true;


		light.SetBool ("on", false);
		over = false;
		timer = 0;
		MyTouch149.work = true;


		
	}
	
	int timer;

	public static bool over, work;

	/// <summary>
	/// w is set when a touch ends. wait then counts frames until Join runs.
	/// </summary>
	bool w;
	int wait;
	
// Update is called once per frame
	void Update () {
		
		// Pays the 5-coin reward only while the stored LevelCount is not past this level. Example:
		// on loadedLevel 4 with LevelCount 4, coins rise by 5 and LevelCount becomes 5; a later
		// replay fails 5 <= 4 and pays nothing. incr_coin is cleared in both cases.
		if(soldavik_demo.incr_coin){
			
			
			levelno=Application.loadedLevel+1;
			
			coin=PlayerPrefs.GetInt("coins");
			
			
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				
				
				coin=coin+5;
				
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				
				
				level_select.go=true;}
			
			soldavik_demo.incr_coin=false;
		}
		
		
		if (w) {
			wait++;
		}
		// wait goes 1, 2, … 6, so Join runs on the sixth frame after the release. Resetting both w
		// and wait gives one Join per release.
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}

		if (over) {
			timer++;
		}
		// 181 frames after completion, touch handling is switched off through work, the
		// level-complete animator is turned on, and onhit.isadd is set.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool ("on", true);
			onhit.isadd=true;
	 
		}

		
		int numOfFingers = Input.touchCount;

		
		// Dragging is allowed again only after every finger has lifted following a pinch.
		if (numOfFingers == 0)
			mov = true;
		
		if (numOfFingers >= 2) {
			mov = false;
		}

		// Once every group is joined, touches are ignored. Otherwise a single finger drives a
		// drag, as long as no pinch has disabled mov and work is still set.
		if ((MyTouch149.smi || MyTouch149.win || MyTouch149.smil || MyTouch149.pou || MyTouch149.sle || MyTouch149.gri || MyTouch149.tir || MyTouch149.ang) == false) {
			
			
		} else if (mov && work && numOfFingers == 1) {
			Touch t1 = Input.GetTouch (0);

			if (t1.phase == TouchPhase.Began) {
				
				Ray ray = Camera.main.ScreenPointToRay (t1.position);
				RaycastHit hit1;
				
				g = null;
				if (Physics.Raycast (ray, out hit1)) {
					g = hit1.collider.gameObject;
					
					
					
					// Touches on the plane or on these named UI objects start no piece drag and
					// leave t as it was.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					 
						
						t = g.transform.parent;
						
						// A new drag starts with an empty path and nothing to restore.
						i = j = -1;
					
						print (t.name);

					

						
						// Panels with these parent names are left in place and never dragged. Any
						// other piece is raised to z = -2 while it is held.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
							;
							t.position = new Vector3 (t.position.x, t.position.y, (t.position.z));
						} else {
							t.position = new Vector3(t.position.x,t.position.y,-2f);
							ObjBegan (t);
						}
						
						
					}
					
					// A hit on the plane drags the plane's parent. ObjMove clamps that parent by
					// zoom when it is named GameObject.
					if (g.name == "Plane") {
						t = g.transform.parent;
						ObjBegan (t);
						
					}
					
				}
				
			}
			if (g != null && t1.phase == TouchPhase.Moved) {
				
				// The Moved, Stationary and Ended branches reuse g and t from Began. A touch that
				// began over nothing is skipped (g is null), and one that began over the plain UI
				// sets no t, so the same name checks are repeated here.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name=="loading") {
						;
						t.position = new Vector3 (t.position.x, t.position.y, (t.position.z));
					} else {
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove (t);
					}
					
					
				}
				if (g.name == "Plane") {
					
					ObjMove (t);
					
				}
				
			}
			// A finger held still is handled like a move, so the drag and the match flags stay
			// current.
			if (g != null && t1.phase == TouchPhase.Stationary) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name=="loading") {
						;
						t.position = new Vector3 (t.position.x, t.position.y, (t.position.z));
					} else {
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove (t);
					}
					
					
				}
				if (g.name == "Plane") {
					
					ObjMove (t);
					
				}
				
			}
			
			if (g != null && t1.phase == TouchPhase.Ended) {


				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name=="loading") {
						;
						t.position = new Vector3 (t.position.x, t.position.y, (t.position.z));
					} else {
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjEnded (t);
					}
					
					
				}
				if (g.name == "Plane") {
					
					ObjEnded (t);
					
				}
				// Every release that began with a hit, including one on a UI name, schedules a
				// Join six frames later.
				w = true;
			}
		}
	}

	/// <summary>
	/// Captures the drag start. Example: a piece at world x 3 with the finger's world point at x
	/// 2.5 gives offset x 0.5, so the piece stays half a unit to the finger's right while it is
	/// dragged.
	/// </summary>
	void ObjBegan(Transform t1)

		{
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	
	}

	/// <summary>
	/// Moves the dragged object to the finger's world point plus offset, at the depth captured in
	/// ObjBegan. The plane holder is clamped to bounds that grow as orthographicSize shrinks. A
	/// piece follows the finger freely, its path is recorded, and the match flags are refreshed.
	/// </summary>
	void ObjMove(Transform t1)
	{
		
		Vector3 curPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 pos1 = Camera.main.ScreenToWorldPoint (curPos) + offset;


		if (t1.name == "GameObject") {



			// Example: at size 12.5, the 12–13 range applies and the plane holder stays within
			// -3..3 on both axes; at size 10.5, x is held to -4..4 and y to -5..5. Above 14.4 and
			// up to 15 it is pinned at x = y = 0. Below 8 or above 15, no range matches and it
			// does not move.
			if ((camera.orthographicSize) > 14.4f && (camera.orthographicSize) <= 15f) {
				if (pos1.x > 0f) {
					pos1.x = 0f;
				}
				if (pos1.x < -0f) {
					pos1.x = -0f;
				}
				if (pos1.y > 0f) {
					pos1.y = 0f;
				}
				if (pos1.y < -0f) {
					pos1.y = -0f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 14f && (camera.orthographicSize) <= 14.4f) {
				if (pos1.x > 1f) {
					pos1.x = 1f;
				}
				if (pos1.x < -1f) {
					pos1.x = -1f;
				}
				if (pos1.y > 1f) {
					pos1.y = 1f;
				}
				if (pos1.y < -1f) {
					pos1.y = -1f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 13f && (camera.orthographicSize) < 14f) {
				if (pos1.x > 2f) {
					pos1.x = 2f;
				}
				if (pos1.x < -2f) {
					pos1.x = -2f;
				}
				if (pos1.y > 2f) {
					pos1.y = 2f;
				}
				if (pos1.y < -2f) {
					pos1.y = -2f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 12f && (camera.orthographicSize) < 13f) {
				if (pos1.x > 3f) {
					pos1.x = 3f;
				}
				if (pos1.x < -3f) {
					pos1.x = -3f;
				}
				if (pos1.y > 3f) {
					pos1.y = 3f;
				}
				if (pos1.y < -3f) {
					pos1.y = -3f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 11f && (camera.orthographicSize) < 12f) {
				if (pos1.x > 3f) {
					pos1.x = 3f;
				}
				if (pos1.x < -3f) {
					pos1.x = -3f;
				}
				if (pos1.y > 4f) {
					pos1.y = 4f;
				}
				if (pos1.y < -4f) {
					pos1.y = -4f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 10f && (camera.orthographicSize) < 11f) {
				if (pos1.x > 4f) {
					pos1.x = 4f;
				}
				if (pos1.x < -4f) {
					pos1.x = -4f;
				}
				if (pos1.y > 5f) {
					pos1.y = 5f;
				}
				if (pos1.y < -5f) {
					pos1.y = -5f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 9f && (camera.orthographicSize) < 10f) {
				if (pos1.x > 4f) {
					pos1.x = 4f;
				}
				if (pos1.x < -4f) {
					pos1.x = -4f;
				}
				if (pos1.y > 6f) {
					pos1.y = 6f;
				}
				if (pos1.y < -6f) {
					pos1.y = -6f;
				}
				t1.position = pos1;
			}
			if ((camera.orthographicSize) >= 8f && (camera.orthographicSize) < 9f) {
				if (pos1.x > 5f) {
					pos1.x = 5f;
				}
				if (pos1.x < -5f) {
					pos1.x = -5f;
				}
				if (pos1.y > 7f) {
					pos1.y = 7f;
				}
				if (pos1.y < -7f) {
					pos1.y = -7f;
				}
				t1.position = pos1;
			}
			

		} else{

	

			// A frame adds an entry only while NewRay.flag is clear and the position differs from
			// the last entry, so pos holds distinct consecutive positions. While the flag is set,
			// j keeps pointing at the last position recorded before it.
			t1.position = pos1;
			if(!NewRay.flag){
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

			// The match flags are refreshed on every drag frame, not only when Join runs.
			JoiningFlag ();
			
			}
	
	}

	/// <summary>
	/// Snaps the released object to whole units with Mathf.Round, which sends halves to the even
	/// integer (2.5 becomes 2). If NewRay.flag is set, a piece is stepped back along its recorded
	/// path instead of staying where it was dropped. A piece ends at z = -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
	 
		float x1 = Mathf.Round (t1.position.x);
		float y1 = Mathf.Round (t1.position.y);
		// The plane holder keeps its z and only has x and y rounded.
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x1, y1, t1.position.z);
	  
	 
		}
		if (t1.name != "GameObject") {
			
			
			
			
			// Example without the flag: a piece dropped at (2.6, -1.4) goes to (3, -1, -2) here
			// and to (3, -1, -1) below.
			if (NewRay.flag) {
				
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
				}
			} else {
				t1.position = new Vector3 (x1, y1,-2f);
			}
			
			// Example with the flag and j = 3: the block above puts the piece at the rounded
			// pos[3]; here j becomes 2 and the piece moves to pos[2] at z = -1, then to pos[1] if
			// the flag is still set.
			if (NewRay.flag) {
				
				
				
				
				
				
				
				// With nothing recorded, TempPos is still the drag's start position, so the piece
				// returns there.
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
					// Every branch of a piece release clears NewRay.doray.
					NewRay.doray = false;
				} else {
					// The piece steps back one entry, and a second one if the flag is still set.
					// If j reaches -1, the piece goes back to where the drag began instead of reading
					// pos.
					j--;
					
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
					
					
					if (NewRay.flag) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						}
					}
					
					NewRay.doray = false;
				}
				
				
				
				
				
				
				
				
			} else {
				// Update passes t in, so t and t1 are the same transform here.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
				
				
			}
			
			
			Border = t1.position;
			
			
			
		}
		
	}

	/// <summary>
	/// Working copy of the stored coin total, used by the reward in Update.
	/// </summary>
	int coin;

	/// <summary>
	/// Runs once per release, six frames after it. For each unjoined group whose pieces all match,
	/// it moves the pieces' descendants under the partner's parent and clears the group flag, so
	/// that group cannot join twice. parent starts as the plane holder and ends as the parent of
	/// the last group joined in this call, which the completion block then gathers under mid.
	/// </summary>
	void Join()
	{
		

		
	
		Transform parent = plane;
		JoiningFlag ();
		JoiningFlag ();
		if (MyTouch149.gri && FrR && FnR && Fi3R) {

			count++;

			

			// With eight groups and each group counted once, the first seven joins (count 1 to 7)
			// play connect. The eighth join reaches 8 and gets only the success clip.
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.MrR.parent;
			
			// GetComponentsInChildren includes the root itself, which the name test skips. Each
			// descendant's children are detached first; because the array was taken up front, the
			// loop reaches those children later, so the whole subtree ends up as direct children
			// of parent. Descendants tagged Run are made visible.
			Transform[] firstChildrenOfFirstTrans = ForJoin149.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HrR.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			firstChildrenOfFirstTrans = ForJoin149.HnR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HnR.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			firstChildrenOfFirstTrans = ForJoin149.Hi3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.Hi3R.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			MyTouch149.gri=false;


		}

		if (MyTouch149.sle && FlR && Fe1R) {
			
			count++;

			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.MlR.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.HlR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HlR.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			firstChildrenOfFirstTrans = ForJoin149.He1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.He1R.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			MyTouch149.sle=false;
			
			
		}
		
		if (MyTouch149.tir && FtR) {
			
			count++;

			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.MtR.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.HtR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HtR.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			MyTouch149.tir=false;
			
			
		}

		if (MyTouch149.ang && Fn6R) {
			
			count++;

			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.Mn6R.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.Hn6R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.Hn6R.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			MyTouch149.ang=false;
			
			
		}
		
		if (MyTouch149.smi && FmD && FkD) {
			
			count++;

			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.MmD.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.HmD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HmD.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}

			firstChildrenOfFirstTrans = ForJoin149.HkD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HkD.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}

			MyTouch149.smi=false;


		}

		if (MyTouch149.win && FnD && Fi5D) {
			
			count++;


			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.MnD.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.HnD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HnD.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			
			firstChildrenOfFirstTrans = ForJoin149.Hi5D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.Hi5D.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}


			MyTouch149.win=false;
			}
		
		if (MyTouch149.smil && Fs1D && Fi3D) {
			
			count++;


			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.Ms1D.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.Hs1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.Hs1D.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					// Descendants of this piece are made visible by the RunD tag rather than Run.
					if(t.tag=="RunD") t.renderer.enabled=true;
				}
			}

			firstChildrenOfFirstTrans = ForJoin149.Hi3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.Hi3D.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}


			MyTouch149.smil=false;
		}
		if (MyTouch149.pou && FuD) {
			

			count++;

			

			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			parent = ForJoin149.MuD.parent;
			
			Transform[] firstChildrenOfFirstTrans = ForJoin149.HuD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in firstChildrenOfFirstTrans){
				if (t.name != ForJoin149.HuD.transform.name){
					t.DetachChildren ();
					t.parent=parent;
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			
			MyTouch149.pou=false;
			}

		// The end of the level: every group flag is false, and music is still true, so this block
		// runs once.
		if (MyTouch149.smi==false && MyTouch149.win==false && MyTouch149.smil==false && MyTouch149.pou==false  && MyTouch149.sle==false && MyTouch149.gri==false && MyTouch149.tir==false && MyTouch149.ang==false && music)
		{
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
			
			
			
			gameObject.GetComponent<BackClick>().enabled=false;
			
			 


		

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


			// Gathers everything under mid in the same flattening way. parent itself is also moved
			// under mid unless it has mid's name.
			Transform[] fcOfFT = parent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in fcOfFT){
				if (t.name !=mid.name ){
					t.DetachChildren ();
					t.parent=mid;}
			}
			mid.position= new Vector3(0,0,mid.position.z);
			
			
			
			
			// Resets the view to zoom 12 with the plane holder at x = y = 0, which lies inside
			// that zoom's -3..3 bounds.
			camera.orthographicSize = 12f;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame countdown in Update that ends touch handling.
			over = true;
			
			
			
			levelno=Application.loadedLevel+1;
			
			
			// Uses the same LevelCount test as the coin reward, so dowork is set only when this
			// level has not been counted before.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				
				
				soldavik_demo.dowork=true;}
			
			FlurryManager.logEvent ("Level "+lno);
			// The totals are read from PlayerPrefs before the query starts. The continuation
			// writes them to the first UserDataTable row whose user_name matches the signed-in
			// user and starts the save without waiting for it.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject user = t.Result;
		
				
				user["total_coin_count"]=totalCoins;
				user["total_hint_used_count"] =
					totalHints;

				user.SaveAsync();
			});
		
		
			
			
		}
	}

	 /// <summary>
	 /// Next level index (loadedLevel + 1), written both in Update's coin block and at completion.
	 /// </summary>
	 public static int levelno;
	
	/// <summary>
	/// Recomputes match flags only for groups that are still unjoined. A piece matches when its
	/// ForJoin149 distance is under 0.6, the stored collider has the expected name, and the
	/// positions are exactly equal: on x for the four groups under Right, and on y for the four
	/// under Left. Exact float equality can hold because ObjEnded rounds released pieces to whole
	/// units.
	/// </summary>
	void JoiningFlag()
		{
		
//Right
		if (MyTouch149.smi) {
		
			if(ForJoin149.DmD<0.6f && ForJoin149.HmD.collider.name=="i" ){
				if(ForJoin149.HmD.collider.transform.position.x==ForJoin149.MmD.position.x ){
					FmD=true ;
					
				} 
				else{
					FmD=false ;
				}
				
			}
			else{
				FmD=false ;
			}
			
			if(ForJoin149.DkD<0.6f && ForJoin149.HkD.collider.name=="i4" ){
				if(ForJoin149.HkD.collider.transform.position.x==ForJoin149.MkD.position.x ){
					FkD=true ;
					
				} 
				else{
					FkD=false ;
				}
				
			}
			else{
				FkD=false ;
			}
			
		}

		
		if (MyTouch149.win) {
			
			
			
			
			if(ForJoin149.DnD<0.6f && ForJoin149.HnD.collider.name=="k1" ){
				if(ForJoin149.HnD.collider.transform.position.x==ForJoin149.MnD.position.x ){
					FnD=true ;
					
				} 
				else{
					FnD=false ;
				}
				
			}
			else{
				FnD=false ;
			}

			if(ForJoin149.Di5D<0.6f && ForJoin149.Hi5D.collider.name=="n5" ){
				if(ForJoin149.Hi5D.collider.transform.position.x==ForJoin149.Mi5D.position.x ){
					Fi5D=true ;
					
				} 
				else{
					Fi5D=false ;
				}
				
			}
			else{
				Fi5D=false ;
			}
			
		
			
		}
		
		
		if (MyTouch149.smil) {
		
			if(ForJoin149.Ds1D<0.6f && ForJoin149.Hs1D.collider.name=="m1" ){
				if(ForJoin149.Hs1D.collider.transform.position.x==ForJoin149.Ms1D.position.x ){
					Fs1D=true ;
					
				} 
				else{
					Fs1D=false ;
				}
				
			}
			else{
				Fs1D=false ;
			}

			if(ForJoin149.Di3D<0.6f && ForJoin149.Hi3D.collider.name=="l1" ){
				if(ForJoin149.Hi3D.collider.transform.position.x==ForJoin149.Mi3D.position.x ){
					Fi3D=true ;
					
				} 
				else{
					Fi3D=false ;
				}
				
			}
			else{
				Fi3D=false ;
			}

		}

		if (MyTouch149.pou) {
	
			if(ForJoin149.DuD<0.6f && ForJoin149.HuD.collider.name=="t" ){
				if(ForJoin149.HuD.collider.transform.position.x==ForJoin149.MuD.position.x ){
					FuD=true ;
					
				} 
				else{
					FuD=false ;
				}
				
			}
			else{
				FuD=false ;
			}
		}
		
		//Left
		
		
		
		
		if (MyTouch149.gri) {
			
			
			// Example: DrR 0.4, a collider named i1, and both y values 2 gives FrR true. The same
			// with y values 2 and 3, or with DrR 0.7, gives false.
			if(ForJoin149.DrR<0.6f && ForJoin149.HrR.collider.name=="i1" ){
				if(ForJoin149.HrR.collider.transform.position.y==ForJoin149.MrR.position.y ){
					FrR=true ;
					
				} 
				else{
					FrR=false ;
				}
				
			}
			else{
				FrR=false ;
			}
			
			if(ForJoin149.DnR<0.6f && ForJoin149.HnR.collider.name=="n1" ){
				if(ForJoin149.HnR.collider.transform.position.y==ForJoin149.MnR.position.y ){
					FnR=true ;
					
				} 
				else{
					FnR=false ;
				}
				
			}
			else{
				FnR=false ;
			}

			
			if(ForJoin149.Di3R<0.6f && ForJoin149.Hi3R.collider.name=="n2" ){
				if(ForJoin149.Hi3R.collider.transform.position.y==ForJoin149.Mi3R.position.y ){
					Fi3R=true ;
					
				} 
				else{
					Fi3R=false ;
				}
				
			}
			else{
				Fi3R=false ;
			}
		}
		
		
		if (MyTouch149.sle ) {
		
			if(ForJoin149.DlR<0.6f && ForJoin149.HlR.collider.name=="e" ){
				if(ForJoin149.HlR.collider.transform.position.y==ForJoin149.MlR.position.y ){
					FlR=true ;
					
				} 
				else{
					FlR=false ;
				}
				
			}
			else{
				FlR=false ;
			}
			
			if(ForJoin149.De1R<0.6f && ForJoin149.He1R.collider.name=="p" ){
				if(ForJoin149.He1R.collider.transform.position.y==ForJoin149.Me1R.position.y  ){
					Fe1R=true ;
					
				} 
				else{
					Fe1R=false ;
				}
				
			}
			else{
				Fe1R=false ;
			}
			
		}
		
		if (MyTouch149.tir ) {
			
			if(ForJoin149.DtR<0.6f && ForJoin149.HtR.collider.name=="i7" ){
				if(ForJoin149.HtR.collider.transform.position.y==ForJoin149.MtR.position.y  ){
					FtR=true ;
					
				} 
				else{
					FtR=false ;
				}
			}
			else{
				FtR=false ;
			}
		}
		
		if (MyTouch149.ang) {
			
			if(ForJoin149.Dn6R<0.6f && ForJoin149.Hn6R.collider.name=="g6" ){
				if(ForJoin149.Hn6R.collider.transform.position.y==ForJoin149.Mn6R.position.y  ){
					Fn6R=true ;
					
				} 
				else{
					Fn6R=false ;
				}
			}
			else{
				Fn6R=false ;	}}
		
	}

	/// <summary>
	/// Number of groups joined so far. Start sets it to 0, and Join adds one for each group as it
	/// merges.
	/// </summary>
	int count;

}

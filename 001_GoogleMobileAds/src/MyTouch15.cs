/*
 * Lets the player drag puzzle pieces with one finger, pan the board, snap dropped pieces to whole
 * units, and finish the level once six groups of pieces are aligned. Update sends each touch phase
 * to ObjBegan, ObjMove or ObjEnded, which share the dragged transform t, the grab offset and a
 * recorded path in pos. Dragging calls JoiningFlag, which recomputes per-part alignment flags from
 * the distances and positions exposed by ForJoin15, and a release schedules Join six frames later.
 * Join reparents each aligned group under one transform. Once all six static group flags are
 * cleared, it plays the win effects, starts a 180-frame timer that shows the level-complete panel,
 * and sends coin and hint totals to Parse.
 */
using UnityEngine;
using Parse;
using Parse.Internal;

public class MyTouch15 : MonoBehaviour
{

	/// <summary>
	/// Index of the last point written to pos during the current drag; -1 means nothing is recorded
	/// yet, so the next ObjMove writes slot 0.
	/// </summary>
	int i = -1;
	Vector3 scanPos;
	/// <summary>
	/// One flag per piece group, set true in Start and cleared by Join when that group is attached;
	/// touches are handled only while at least one is still true.
	/// </summary>
	public static bool mul, lit, blu, pea, peac, che;
    /// <summary>
    /// Alignment flags for single parts, rewritten by JoiningFlag; Join attaches a group only when
    /// every flag of that group is true, for example FlR and FrR for mul.
    /// </summary>
    private bool FlR=false,FrR=false,FiR=false,Fc1R=false,Fl2R=false,Fb1R=false,Fr2R=false,Fa1R=false,FeD=false,Fc1D=false,Fr4D=false;
	/// <summary>
	/// w1 limits the connect sound, which plays while count is below 6; j is the path index that
	/// ObjEnded steps back from on release.
	/// </summary>
	private int w1=6,j;
	Vector3 offset, screenPoint;
	public AudioClip connect, success;
	/// <summary>
	/// Guards the completion block in Join so it runs once: Start sets it true and Join clears it.
	/// </summary>
	private bool music=false;
	private GameObject back, hcoin, bulb, rajmudra;
	
    /// <summary>
    /// Path of distinct positions a piece took during a drag; each ObjMove frame that moves the
    /// piece uses one more slot, out of 5000.
    /// </summary>
    private Vector3[] pos = new Vector3[5000];

	float l;
	private bool isdown;
	
	Vector3 TempPos;
	private Transform t;
	
	/// <summary>
	/// Turns false as soon as two or more fingers touch, and true again only when none do, so a
	/// pinch does not turn into a one-finger drag until all fingers lift.
	/// </summary>
	private bool mov;
	private ParticleEmitter p, p1, p2, p3;
	private int lno;
	
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	Vector3 q;
	private Vector3 Border;
	
	/// <summary>
	/// Set by Join on completion; while it is true, Update adds one to timer each frame.
	/// </summary>
	public static bool over = false;
	/// <summary>
	/// Cleared when the completion timer passes 180 frames, which stops all touch handling.
	/// </summary>
	public static bool work;
	private int timer = 0;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is how many groups Join has attached so far.
	/// </summary>
	private int count = 0, coin;


	/// <summary>
	/// w is raised when a touch ends; wait then counts frames until Join runs.
	/// </summary>
	private int wait = 0;
	private bool w = false;
	
	
	/// <summary>
	/// Caches scene objects by name and resets state for a new attempt: all six groups unjoined,
	/// particles hidden, light off and touches enabled.
	/// </summary>
	void Start ()
	{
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
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		// The statics are reset here because static fields keep their values across scene loads.
		mul = lit = blu = pea = peac = che = true;
		FlR = FrR = FiR = Fc1R = Fl2R = Fb1R = Fr2R = Fa1R = FeD = Fc1D = Fr4D = false;
		music = true;
		
		// lno is the scene index, later used in the analytics event name.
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
	

	void Update ()
	{
		// Reward step raised from soldavik_demo: the 5 coins go only to a level not cleared
		// before. Example: LevelCount 3 with loaded level 3 gives 5 more coins and sets LevelCount
		// to 4; a replay with LevelCount 5 gives nothing. The flag is cleared either way.
		if (soldavik_demo.incr_coin) 
		{
			levelno = (Application.loadedLevel + 1);
			
			coin = PlayerPrefs.GetInt ("coins");

			if ((PlayerPrefs.GetInt ("LevelCount")) <= (Application.loadedLevel)) 
			{
				coin = coin + 5;

				PlayerPrefs.SetInt ("LevelCount", levelno); 
				PlayerPrefs.SetInt ("coins", coin);

				PlayerPrefs.Save ();

				level_select.go = true;
			}
			
			soldavik_demo.incr_coin = false;
		}

		
		// w is checked before this frame's touch is handled, so counting starts the frame after
		// the release; wait reaches 6 on the sixth frame, and Join runs then.
		if (w) 
			wait += 1;
		if (wait > 5)
		{
			Join ();
			wait = 0;
			w = false;
		}
		if (over)
			timer += 1;
		
		// Reached on the 181st frame after over was set: touches stop, the LevelComplete animator
		// shows its panel and onhit.isadd is set.
		if (timer > 180) 
		{
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
            onhit.isadd=true;
		}

		
		var fingerCount = Input.touchCount;
		
		if (fingerCount == 0) {
			mov = true;
		}
		if (fingerCount >= 2) {
			mov = false;
		}

		
		// A touch is handled only with exactly one finger, while a group is unjoined, no pinch is
		// in progress and the level is not finished.
		if ((mul || lit || blu || pea || peac || che) && mov && work && fingerCount == 1) {

			Touch touch = Input.GetTouch (0);


			if (touch.phase == TouchPhase.Began) 
			{

				// Raycast from the touch point; on a miss g stays null, and the later phases skip
				// this touch.
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				
				g = null;
				if (Physics.Raycast (ray, out hit))     
				{
					g = hit.collider.gameObject;
					
					// The listed names (the board and the buttons) are not dragged as pieces; for
					// anything else, the hit collider's parent is the object to drag.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
					    g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						
						t = g.transform.parent;
						
						// Resets the path for a new drag, so ObjMove starts filling pos from slot
						// 0.
						i = j = -1;

						print (t.name);

						// Parents that are UI panels or the camera keep their position and start
						// no drag.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") 
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						} 
						else 
						{
							// A grabbed piece is lifted to z -2 while it is dragged; ObjEnded puts
							// it at z -1 on release.
							t.position = new Vector3(t.position.x, t.position.y, -2);

							ObjBegan (t);
						}


					}
					
					// Hitting the board drags its parent, the GameObject that ObjMove clamps by
					// zoom.
					if (g.name == "Plane") {
						
						t = g.transform.parent;
						ObjBegan (t);
					}
					
				}
				
			}
			
			// The Moved and Stationary phases read g and t from the Began phase, and do nothing
			// unless that Began hit a collider.
			if (g != null && touch.phase == TouchPhase.Moved) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
					g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					
					
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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
			
			// A finger held still is handled like a move; ObjMove adds no path point when the
			// position has not changed.
			if (g != null && touch.phase == TouchPhase.Stationary) {
				
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
					g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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
			
			// On release, ObjEnded snaps the piece or board, and w schedules Join six frames
			// later.
			if (g != null && touch.phase == TouchPhase.Ended) {
				
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&
					g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					
					
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					} else {
						
						t.position = new Vector3 (t.position.x, t.position.y, -2);
						ObjEnded (t);
					}
				}
				
				if (g.name == "Plane") {
					ObjEnded (t);
				}
				w = true;
				
			}
			
		}
	}
	
	/// <summary>
	/// Stores the start position and the gap between it and the touch, projected at the object's
	/// screen depth, so the object keeps its grab point instead of jumping under the finger.
	/// </summary>
	private void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	
	/// <summary>
	/// The new position is the touch, projected at the start depth, plus that gap. The board is
	/// clamped by the zoom of this object's camera; a piece takes the position as it is and, while
	/// NewRay.flag is false, records it in pos.
	/// </summary>
	private void ObjMove (Transform t1)
	{
		Vector3 curPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curPos) + offset;
		
		if (t1.name == "GameObject") {
			
			// Integer division makes the bounds whole: 30/2 is 15, 28/2 is 14, 27/2 is 13, down to
			// 17/2, which is 8. Zooming in widens the allowed pan: at size 12.5 the band from 12
			// to 13 clamps x and y to plus or minus 3. Below 8 or above 15 no band matches, and
			// the board does not move.
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= (30 / 2)) {
				if (curPosition.x > 0)
					curPosition.x = 0;
				if (curPosition.x < -0)
					curPosition.x = -0;
				
				if (curPosition.y > 0)
					curPosition.y = 0;
				if (curPosition.y < -0)
					curPosition.y = -0;
				
				t1.position = curPosition;
				
			}
			
			if (camera.orthographicSize >= (28 / 2) && camera.orthographicSize <= 14.4) {
				if (curPosition.x > 1)
					curPosition.x = 1;
				if (curPosition.x < -1)
					curPosition.x = -1;
				
				if (curPosition.y > 1)
					curPosition.y = 1;
				if (curPosition.y < -1)
					curPosition.y = -1;
				
				t1.position = curPosition;
				
				
			}
			if (camera.orthographicSize >= (27 / 2) && camera.orthographicSize < (28 / 2)) {
				if (curPosition.x > 2)
					curPosition.x = 2;
				if (curPosition.x < -2)
					curPosition.x = -2;
				if (curPosition.y > 2)
					curPosition.y = 2;
				if (curPosition.y < -2)
					curPosition.y = -2;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= (25 / 2) && camera.orthographicSize < (27 / 2)) {
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				if (curPosition.y > 3)
					curPosition.y = 3;
				if (curPosition.y < -3)
					curPosition.y = -3;
				t1.position = curPosition;
				
			}
			if (camera.orthographicSize >= (23 / 2) && camera.orthographicSize < (25 / 2)) {
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				if (curPosition.y > 4)
					curPosition.y = 4;
				if (curPosition.y < -4)
					curPosition.y = -4;
				t1.position = curPosition;
				
			}
			if (camera.orthographicSize >= (21 / 2) && camera.orthographicSize < (23 / 2)) {
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				if (curPosition.y > 5)
					curPosition.y = 5;
				if (curPosition.y < -5)
					curPosition.y = -5;
				t1.position = curPosition;
				
			}
			if (camera.orthographicSize >= (19 / 2) && camera.orthographicSize < (21 / 2)) {
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				if (curPosition.y > 6)
					curPosition.y = 6;
				if (curPosition.y < -6)
					curPosition.y = -6;
				t1.position = curPosition;
				
			}
			if (camera.orthographicSize >= (17 / 2) && camera.orthographicSize < (19 / 2)) {
				if (curPosition.x > 5)
					curPosition.x = 5;
				if (curPosition.x < -5)
					curPosition.x = -5;
				if (curPosition.y > 7)
					curPosition.y = 7;
				if (curPosition.y < -7)
					curPosition.y = -7;
				t1.position = curPosition;
				
			}
			
		} else {

			t1.position = curPosition;
			
			// While NewRay.flag is false, a point is stored only when the piece has moved since
			// the last stored point; the first move after a grab always stores one. j follows i,
			// so ObjEnded knows the newest point.
			if (NewRay.flag == false) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else {
					if (t1.position != TempPos) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
				}

					j = i;
			}
			// Alignment flags are refreshed on every drag frame of a piece.
			JoiningFlag();
		}
	}
	
	
	/// <summary>
	/// The board is snapped to whole x and y. A piece is rounded in place when NewRay.flag is
	/// false, or sent back along its path when it is true; either way it ends at z -1, and
	/// NewRay.doray is cleared.
	/// </summary>
	private void ObjEnded (Transform t1)
	{
		
		
		float xx = Mathf.Round (t1.position.x);
		float yy =Mathf.Round (t1.position.y);
		
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3 (xx, yy, t1.position.z);
		}
		if (t1.name != "GameObject") 
		{
			
			// With NewRay.flag set, the drop point is not used: the piece goes to its drag start
			// when nothing was recorded, or else to the newest path point. The next block then
			// sets the final position.
			if (NewRay.flag == true) 
			{
				if (j == -1)
				{
					t1.position = TempPos;
				} 
				else 
				{
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
			} 
			else 
			{
				t1.position = new Vector3 (xx, yy, -2);
			}
			
			
			// With nothing recorded, the piece returns to its drag start at z -1; otherwise it
			// steps back through pos twice. Example: with j at 3 it lands on rounded pos[1]; with
			// j at 1 it lands at scanPos.
			if (NewRay.flag == true) 
			{
				if (j == -1) 
				{
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				} 
				else 
				{
					// If j is 0, this decrement makes it -1 and the piece goes back to where the drag
					// began. With j at 1 or more, the piece moves back one or two steps.
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					
					
					if (NewRay.flag == true) 
					{
						if (j == -1) 
						{
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
						} 
						else 
						{
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}
					}
					NewRay.doray = false;
				}
			} 
			else 
			{
				// t is the field holding the same transform Update passed in as t1, so this keeps
				// the rounded x and y and only sets z to -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Each group is joined once: all of its part flags must be true, then its parts are moved
	/// under the parent of its M reference and its group flag is cleared.
	/// </summary>
	void Join ()
	{


	// Starts at the board, and each joined group replaces it, so the completion block below works
	// on the parent of the last group joined in this call.
	Transform parent = plane;

		

		// Flags are recomputed from the current positions before any group is checked.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] children;

		if (mul && FlR == true && FrR == true) {
			parent = ForJoin15.MlR.parent;
			// The connect sound plays for the first five joins; the sixth join brings count to 6,
			// which is not below w1, and the success sound plays instead.
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			// GetComponentsInChildren also returns the root, which the name test skips. Each
			// descendant is detached from its own children and reparented directly, so the group
			// ends up flat under parent; renderers tagged Run are shown.
			children = ForJoin15.HlR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.HlR.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			
			children = ForJoin15.HrR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.HrR.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			
			mul = false;
		}
		if (lit && FiR == true && Fc1R == true)
		{
			parent = ForJoin15.MiR.parent;
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			children = ForJoin15.HiR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.HiR.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			children = ForJoin15.Hc1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Hc1R.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			
			lit = false;
		}
		if (blu && Fl2R == true && Fb1R == true && Fr2R == true)
		{
			parent = ForJoin15.Ml2R.parent;
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			children = ForJoin15.Hl2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Hl2R.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					// For this part, renderers tagged RunL are shown instead of Run.
					if (child.tag == "RunL") {
						child.renderer.enabled = true;
					}
				}
			}
			children = ForJoin15.Hb1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Hb1R.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			children = ForJoin15.Hr2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Hr2R.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			
			blu = false;
		}
		
		if (pea && Fa1R == true) {
			parent = ForJoin15.Ma1R.parent;
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			
			children = ForJoin15.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Ha1R.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			
			pea = false;
		}
		
		if (peac && FeD == true) {
			parent = ForJoin15.MeD.parent;
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			children = ForJoin15.HeD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.HeD.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					// For this part, renderers tagged RunR are shown.
					if (child.tag == "RunR") {
						child.renderer.enabled = true;
					}
				}
			}
			
			peac = false;
		}
		
		if (che && Fc1D == true && Fr4D == true) {
			parent = ForJoin15.Mc1D.parent;
			count = count + 1;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			children = ForJoin15.Hc1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Hc1D.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					if (child.tag == "Run") {
						child.renderer.enabled = true;
					}
				}
			}
			
			children = ForJoin15.Hr4D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != ForJoin15.Hr4D.transform.name) {
					child.DetachChildren ();
					child.parent = parent;
					// For this part, renderers tagged RunU are shown.
					if (child.tag == "RunU") {
						child.renderer.enabled = true;
					}
				}
			}
			
			
			che = false;
		}
		// Runs in the Join call that clears the last group flag; music keeps it from running
		// again.
		if (mul == false && lit == false && blu == false && pea == false && peac == false && che == false && music == true) {
			// Turns off pinch zoom and BackClick and hides the back, bulb and rajmudra objects
			// along with their colliders, plus hcoin. It then plays the success sound and starts
			// all four particle emitters.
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
			
			// Every descendant of the last joined parent is flattened the same way under mid. Then
			// mid and the board are centred, and the camera size is set to 24/2, which is 12.
			children = parent.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
					
				}
			}
			
			
			
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = (24 / 2);
			
			plane.position = new Vector3 (0, 0, plane.position.z);
			
			light.SetBool ("on", true);
			
			// Starts the 180-frame count in Update that shows the level-complete panel.
			over = true;
			
			

			levelno = (Application.loadedLevel + 1);
			
			// Uses the same first-clear test as the coin reward in Update, so soldavik_demo.dowork
			// is set only for a level not cleared before.
			if ((PlayerPrefs.GetInt ("LevelCount")) <= (Application.loadedLevel))
			{
				soldavik_demo.dowork = true;
			}


		    FlurryManager.logEvent ("Level " + lno);

            // Finds the first UserDataTable row whose user_name matches the current Parse user and
            // writes the totals to it. Both PlayerPrefs values are read here, before the query, so
            // the continuation uses only the captured ints; t inside the lambda is the finished
            // query task, not the field t.
            ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(t =>
            {

                ParseObject gameScore = t.Result;
                gameScore["total_coin_count"] = totalCoins;
                gameScore["total_hint_used_count"] = totalHints;
                gameScore.SaveAsync();
            }
                );
		}
		
		
	}
	
	/// <summary>
	/// For each group not yet joined, a part's flag is true only when all three hold: ForJoin15
	/// reports its distance below 0.6, the H part's collider has the expected name, and that
	/// collider's x exactly equals its M reference. Groups peac and che compare x; the others
	/// compare y.
	/// </summary>
	private void JoiningFlag ()
	{
		if (peac) {
			if (ForJoin15.DeD < 0.6 && ForJoin15.HeD.collider.name == "a") {
				if (ForJoin15.HeD.collider.transform.position.x == ForJoin15.MeD.position.x)
					FeD = true;
				else
					FeD = false;
			} else
				FeD = false;
		}
		
		if (che) {
			if (ForJoin15.Dc1D < 0.6 && ForJoin15.Hc1D.collider.name == "h1") {
				if (ForJoin15.Hc1D.collider.transform.position.x == ForJoin15.Mc1D.position.x)
					
					
					Fc1D = true;
				else
					Fc1D = false;
			} else
				Fc1D = false;
			
			if (ForJoin15.Dr4D < 0.6 && ForJoin15.Hr4D.collider.name == "r5") {
				if (ForJoin15.Hr4D.collider.transform.position.x == ForJoin15.Mr4D.position.x)
					
					
					Fr4D = true;
				else
					Fr4D = false;
			} else
				Fr4D = false;
			
		}
		
		if (mul) {
			if (ForJoin15.DlR < 0.6 && ForJoin15.HlR.collider.name == "b") {
				if (ForJoin15.HlR.collider.transform.position.y == ForJoin15.MlR.position.y)
					FlR = true;
				else
					FlR = false;
			} else
				FlR = false;

            if (ForJoin15.DrR < 0.6 && ForJoin15.HrR.collider.name == "r1") {
                if (ForJoin15.HrR.collider.transform.position.y == ForJoin15.MrR.position.y)
                    FrR = true;
                else
                    FrR = false;
            } else
                FrR = false;
		}
		if (lit) {
            if (ForJoin15.DiR < 0.6 && ForJoin15.HiR.collider.name == "t") {
                if (ForJoin15.HiR.collider.transform.position.y == ForJoin15.MiR.position.y)
                    FiR = true;
                else
                    FiR = false;
            } else
                FiR = false;

            if (ForJoin15.Dc1R < 0.6 && ForJoin15.Hc1R.collider.name == "h") {
                if (ForJoin15.Hc1R.collider.transform.position.y == ForJoin15.Mc1R.position.y)
                    Fc1R = true;
                else
                    Fc1R = false;
            } else
                Fc1R = false;
		}
		if (blu) {
            if (ForJoin15.Dl2R < 0.6 && ForJoin15.Hl2R.collider.name == "u1") {
                if (ForJoin15.Hl2R.collider.transform.position.y == ForJoin15.Ml2R.position.y)
                    Fl2R = true;
                else
                    Fl2R = false;
            } else
                Fl2R = false;

            if (ForJoin15.Db1R < 0.6 && ForJoin15.Hb1R.collider.name == "e2") {
                if (ForJoin15.Hb1R.collider.transform.position.y == ForJoin15.Mb1R.position.y)
                    Fb1R = true;
                else
                    Fb1R = false;
            } else
                Fb1R = false;

            if (ForJoin15.Dr2R < 0.6 && ForJoin15.Hr2R.collider.name == "r3") {
                if (ForJoin15.Hr2R.collider.transform.position.y == ForJoin15.Mr2R.position.y)
                    Fr2R = true;
                else
                    Fr2R = false;
            } else
                Fr2R = false;
		}
		if (pea) {
            if (ForJoin15.Da1R < 0.6 && ForJoin15.Ha1R.collider.name == "r5") {
                if (ForJoin15.Ha1R.collider.transform.position.y == ForJoin15.Ma1R.position.y)
                    Fa1R = true;
                else
                    Fa1R = false;
            } else
                Fa1R = false;
		}
	}
}

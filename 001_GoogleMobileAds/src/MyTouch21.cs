/*
 * Runs one puzzle level: single-finger touches drag pieces or pan the background, released pieces
 * snap to whole-number positions or fall back to an earlier recorded spot, and a few frames after
 * each release the join check runs. Update sends each touch phase to ObjBegan, ObjMove or ObjEnded
 * through the shared fields g and t. ObjBegan must run first, because it fills the offset and
 * screen depth that the other two read. Join asks JoiningFlag which joints line up and merges each
 * finished group. Once all seven groups have joined, it stages the win screen, starts the frame
 * timer that Update turns into the completion popup, and saves totals to a Parse table.
 */
using UnityEngine;
using Parse;

/// <summary>
/// Uses this GameObject's own camera and audio components, so it must sit on an object that has
/// both.
/// </summary>
public class MyTouch21 : MonoBehaviour { 


	/// <summary>
	/// One flag per piece group, true while that group has not joined; Join clears each one once,
	/// and all seven false means the level is solved. They are static, so their values outlive a
	/// scene load until Start sets them back to true.
	/// </summary>
	public static bool ros;
	public static bool sun;
	public static bool dai;
	public static bool lav;
	public static bool lot;
	public static bool lil;
	public static bool jas;

	/// <summary>
	/// Per-joint results written by JoiningFlag; Join merges a group only when every joint flag of
	/// that group is true.
	/// </summary>
	private bool FoR;
	private bool Fu1R;
	private bool FfR;
	private bool Fo1R;
	private bool Fa2R;
	private bool Fn2R;
	private bool Fa1R;
	private bool Fs3R;
	private bool FoD;
	private bool FiD;
	private bool FaD;
	private bool Fi1D;

	/// <summary>
	/// Index in pos of the entry ObjEnded falls back to; -1 means nothing was recorded during this
	/// drag.
	/// </summary>
	private int j;

	//for sounds
	private bool music;

	private bool isdown;
	/// <summary>
	/// Index of the newest entry in pos; a touch Began on a piece resets it to -1, so the history
	/// covers one drag only.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// Piece position at touch Began; ObjEnded returns the piece here when it steps back past the
	/// first recorded entry.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the piece and the finger at Began, added back in ObjMove so the
	/// grabbed point stays under the finger instead of the piece jumping onto it.
	/// </summary>
	private Vector3 offset; 
	/// <summary>
	/// Screen position of the piece at Began; only its z depth is reused, so ScreenToWorldPoint
	/// maps the finger onto the piece's depth.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Last recorded drag position; ObjMove adds a new pos entry only when the piece has moved away
	/// from it.
	/// </summary>
	private Vector3 TempPos;

	private Vector3 q;
	private Vector3 Border;
	/// <summary>
	/// Limit for the connect sound: count is raised before the test against 7, so joins one to six
	/// play it and the seventh does not.
	/// </summary>
	private int w1 = 7;
	private float l;

	private Transform t;
	/// <summary>
	/// Drag history of the current piece, holding only positions reached while NewRay.flag was
	/// false; its 5000 slots bound one drag to 5000 distinct positions.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Turns false as soon as two fingers touch and is set back to true only when no finger is
	/// down, so the end of a pinch never turns into a one-finger drag.
	/// </summary>
	private bool mov;
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;

	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	/// <summary>
	/// Object hit by the Began raycast; it stays null when the ray hits nothing, and the later
	/// phases of that touch then do nothing.
	/// </summary>
	private GameObject g;
	private float dist;
	//COMPLETING THE LEVEL
	public static bool over;
	/// <summary>
	/// Cleared when the popup opens, which stops all touch handling in Update.
	/// </summary>
	public static bool work;
	//TIME OVER
	private int timer;
	//BLOB LIGHT ,TO MAKE IT SHOW IN REPLAY
	private Animator light;
	/// <summary>
	/// Parent that collects every joined piece once the level is solved, and is then moved to the
	/// origin.
	/// </summary>
	public Transform mid;

	/// <summary>
	/// Build index of the next scene; it is also stored as PlayerPrefs LevelCount, the highest
	/// level reached.
	/// </summary>
	public static int levelno;

	



	/// <summary>
	/// Number of joins so far, compared against w1.
	/// </summary>
	private int count;

	//SOUNDS
	public AudioClip connect;
	public AudioClip success;

	//START
	void Start(){


		// These objects are found by name, so the scene must contain each name; the later calls on
		// them assume the lookup succeeded.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");


		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		//light bulb
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		// All groups start unjoined and all joints unmatched. The group flags are static, so this
		// reset is what gives a reloaded scene a fresh start.
		jas = lil = lot = lav = dai = sun = ros = true;//FlagX and Y
		FoR = Fu1R = FfR = Fo1R = Fa2R = Fn2R = Fa1R = Fs3R = FoD = FiD = FaD = Fi1D = false;//FlagJoining
		music = true;
		// Build index of this scene, used later in the analytics event name.
		lno = Application.loadedLevel;
		print (lno);
		// The win particles stay off and hidden until Join turns them on at completion.
		p.enabled = false; p.renderer.enabled = false;
		p1.enabled = false; p1.renderer.enabled = false;
		p2.enabled = false; p2.renderer.enabled = false;
		p3.enabled = false; p3.renderer.enabled = false;
		count = 0;
		mov = true;
		//BLOB LIGHT
		light.SetBool ("on", false);
		//COMPLETE THE LEVEL
		over = false;
		// timer starts at zero and work at true so touches are handled; Join and Update flip these
		// to finish the level.
		timer = 0;
		work = true;
	}


	private static System.Action<System.Threading.Tasks.Task<ParseObject>> rf;
	private int wait;
	private bool w;

	//UPDATE
	void Update () {
		// Coin reward requested through soldavik_demo.incr_coin. Five coins are added only when
		// LevelCount is at or below this scene's index, and LevelCount is then raised to index
		// plus one. For example, index 4 with LevelCount 4 adds 5 coins and stores 5, so a replay
		// finds 5 > 4 and adds nothing. The request flag is cleared in either case.
		if (soldavik_demo.incr_coin) {

			levelno = Application.loadedLevel + 1;
			

			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ){
				coin+= 5;

					PlayerPrefs.SetInt ("LevelCount", levelno);
				

				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
				}





		// w is set on a release; wait then counts frames and Join runs on the sixth frame after,
		// not in the release frame, before both are reset.
		if (w) {
			wait++;
		}
		if (wait>5) {
			Join ();
			wait = 0;
			w =false;
		}
		//FOR TIMER RELATED
		if (over) {
			// Counts frames after Join has marked the level solved.
			timer++;
		}
		//FOR TIMER RELATED
		if (timer > 180) {
			// After 181 frames the popup opens and work stops touch handling. over is cleared, so
			// timer stays at 181 from then on.
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);//PopUp
			onhit.isadd = true;
			
		}

		int touchCount = Input.touchCount;

		// mov is restored only when every finger is up.
		if (touchCount == 0) mov = true;
		//for multi touch

		if (touchCount >= 2) {
			mov = false;

		}

		// Touch handling runs only while at least one group is still unjoined.
		if (ros || sun || dai || lav || lot || lil || jas) {
			
		
		//joiningFlag
		//Normal working for one touch==1
		if (mov && work) {
			// Only a single finger drags; two or more fingers leave mov false.
			if (touchCount == 1) {
				Touch touch = Input.GetTouch (0);
				// On Began, the raycast picks g, and its parent t is the object that will move.
				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;



						// Hits on objects with these names are never dragged here. For any other
						// hit the parent is what moves, and i and j are reset so a new drag
						// history starts.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							
								t = g.transform.parent;
								i = j = -1;
							
							print (t.name);
						// Parents with these names are fixed interface items and keep their
						// position. Any other parent is lifted to z -2 while held and gets its
						// grab offset from ObjBegan.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"|| t.name=="ref" || t.name=="loading") {
							//Do not change postion
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							//change position on touching
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjBegan (t);
						}
						}
						//If we move a background
						if(g.name == "Plane")
						{
								// A hit on the plane pans its parent, the background, through the
								// same begin, move and end steps; ObjMove tells it apart by the
								// parent's name GameObject.
								t = g.transform.parent;
								ObjBegan (t);
						}
					}
				}
			
				// g and t are set by a Began hit; a Moved, Stationary or Ended phase of a touch
				// that hit nothing finds g null and does nothing.
				if (g != null && touch.phase == TouchPhase.Moved) {
					// Moved uses the same name filters as Began, so only objects that Began picked
					// up are moved.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"|| t.name=="ref"|| t.name=="loading") {
							//Do not change postion
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							//change position on touching
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove (t);
	
					}
						
		
				
				
				}
			
				// A finger held still still goes through ObjMove. The position does not change, so
				// no new history entry is added.
				if (g != null && touch.phase == TouchPhase.Stationary) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"|| t.name=="ref"|| t.name=="loading") {
							//Do not change postion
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
				// Ended snaps or rolls back the object in ObjEnded.
				if (g != null && touch.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"|| t.name=="ref"|| t.name=="loading") {
							//Do not change postion
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded (t);
						}
					}
					
					if(g.name == "Plane")
					{
						ObjEnded (t);
						
					}
					// Schedules Join for a few frames later, on every release whose touch began on
					// a hit, piece or not.
					w=true;
				}
			}
		}
		}
	}



	/// <summary>
	/// Captures the grab: start position, screen depth and finger-to-piece offset, all read back
	/// later in the same touch.
	/// </summary>
	void ObjBegan(Transform t1)
	{

			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);
			// For example, a piece at x 3, y 2 with the finger mapping to x 2.5, y 2.4 gives an
			// offset of x 0.5, y -0.4.
			offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
			TempPos = t1.position;
	
	}
	void ObjMove(Transform t1)
	{

			Vector3 mousePosition1 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
			// Target position: finger mapped at the captured depth plus offset. For the
			// background, the blocks below clamp it according to orthographicSize.
			Vector3 cursorPosition1 = Camera.main.ScreenToWorldPoint (mousePosition1) + offset;
			//To check if the game object is our last collision image
			if(t1.name == "GameObject")
			{
				//To limit backGround image movement
				//working fine
				if(camera.orthographicSize>14.4&&camera.orthographicSize<=15)
				{
					// Above 14.4 and up to 15 the limits are zero, so the background is pinned at
					// x 0, y 0.
					if(cursorPosition1.x > 0)
					{
						cursorPosition1.x = 0;
					}
					if(cursorPosition1.x < -0)
					{
						cursorPosition1.x = -0;
					}
					if(cursorPosition1.y > 0)
					{
						cursorPosition1.y = 0;
					}
					if(cursorPosition1.y < -0)
					{
						cursorPosition1.y = -0;
					}
					t1.position = cursorPosition1;
				}
				if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
				{
					// From 14 to 14.4 inclusive the pan range is plus or minus 1 on both axes; a
					// smaller size allows a wider pan.
					if(cursorPosition1.x > 1)
					{
						cursorPosition1.x = 1;
					}
					if(cursorPosition1.x < -1)
					{
						cursorPosition1.x = -1;
					}
					if(cursorPosition1.y > 1)
					{
						cursorPosition1.y = 1;
					}
					if(cursorPosition1.y < -1)
					{
						cursorPosition1.y = -1;
					}
					t1.position = cursorPosition1;
				}
				if(camera.orthographicSize>=13 && camera.orthographicSize<14)
				{
					if(cursorPosition1.x > 2)
					{
						cursorPosition1.x = 2;
					}
					if(cursorPosition1.x < -2)
					{
						cursorPosition1.x = -2;
					}
					if(cursorPosition1.y > 2)
					{
						cursorPosition1.y = 2;
					}
					if(cursorPosition1.y < -2)
					{
						cursorPosition1.y = -2;
					}
					t1.position = cursorPosition1;
				}
				if(camera.orthographicSize>=12 && camera.orthographicSize<13)
				{
					if(cursorPosition1.x > 3)
					{
						cursorPosition1.x = 3;
					}
					if(cursorPosition1.x < -3)
					{
						cursorPosition1.x = -3;
					}
					if(cursorPosition1.y > 3)
					{
						cursorPosition1.y = 3;
					}
					if(cursorPosition1.y < -3)
					{
						cursorPosition1.y = -3;
					}
					t1.position = cursorPosition1;
				}
				// 3:4 started
				if(camera.orthographicSize>=11 && camera.orthographicSize<12)
				{
					// From size 11 down, the y limit grows faster than x: here x stays within 3
					// and y within 4 of zero.
					if(cursorPosition1.x > 3)
					{
						cursorPosition1.x = 3;
					}
					if(cursorPosition1.x < -3)
					{
						cursorPosition1.x = -3;
					}
					if(cursorPosition1.y > 4)
					{
						cursorPosition1.y = 4;
					}
					if(cursorPosition1.y < -4)
					{
						cursorPosition1.y = -4;
					}
					t1.position = cursorPosition1;
				}
				if(camera.orthographicSize>=10 && camera.orthographicSize<11)
				{
					// For example, size 10.5 falls in this band, so a target of x 6, y -7 is
					// clamped to x 4, y -5.
					if(cursorPosition1.x > 4)
					{
						cursorPosition1.x = 4;
					}
					if(cursorPosition1.x < -4)
					{
						cursorPosition1.x = -4;
					}
					if(cursorPosition1.y > 5)
					{
						cursorPosition1.y = 5;
					}
					if(cursorPosition1.y < -5)
					{
						cursorPosition1.y = -5;
					}
					t1.position = cursorPosition1;
				}
				if(camera.orthographicSize>=9 && camera.orthographicSize<10)
				{
					if(cursorPosition1.x > 4)
					{
						cursorPosition1.x = 4;
					}
					if(cursorPosition1.x < -4)
					{
						cursorPosition1.x = -4;
					}
					if(cursorPosition1.y > 6)
					{
						cursorPosition1.y = 6;
					}
					if(cursorPosition1.y < -6)
					{
						cursorPosition1.y = -6;
					}
					t1.position = cursorPosition1;
				}
				if(camera.orthographicSize>=8 && camera.orthographicSize<9)
				{
					// Last band handled; a size below 8 or above 15 matches none of these blocks,
					// and the background does not move.
					if(cursorPosition1.x > 5)
					{
						cursorPosition1.x = 5;
					}
					if(cursorPosition1.x < -5)
					{
						cursorPosition1.x = -5;
					}
					if(cursorPosition1.y > 7)
					{
						cursorPosition1.y = 7;
					}
					if(cursorPosition1.y < -7)
					{
						cursorPosition1.y = -7;
					}
					t1.position = cursorPosition1;
				}
						
			}
						
			//working when we are not taping on background
			else {

				// A piece follows the finger with no limit.
				t1.position = cursorPosition1;
		
				// History is recorded only while NewRay.flag is false, so every pos entry is a
				// spot where that flag was false.
				if(!NewRay.flag)
				{
					// First move of a drag always stores an entry.
					if (i == -1) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
					
					else if (t1.position != TempPos) {
						// Only a position that differs from the last entry is stored.
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;


					}
					// The fallback index follows the newest entry.
					j = i;
				}
			
				// Joint flags are refreshed while the piece is dragged.
				JoiningFlag ();
			}
	}
	
	void ObjEnded(Transform t1)
	{

		//rounding of the position to whole numbers
		float mousePosition1 = Mathf.Round (t1.position.x);
		// mousePosition1 and mousePosition2 are the snap target. Mathf.Round sends halves to the
		// even number, so 2.5 becomes 2 and 3.5 becomes 4.
		float mousePosition2 = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			// The background snaps to whole-number x and y.
			t1.position = new Vector3 (mousePosition1, mousePosition2, t1.position.z);
		}

		if (t1.name != "GameObject") {

			// If the piece is released where NewRay.flag is true, it first moves to the newest
			// recorded entry, rounded. If nothing was recorded, it moves to TempPos, which still
			// holds the start position.
			if(NewRay.flag)
			{
				//to find its rounded old co-ordinate and if its a first one then changed it to its first touch point position
				if(j == -1)
				{
					t1.position = TempPos;;
				}
				else
				{
			
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);

				}
			}
			else
				t1.position =new Vector3 (mousePosition1,mousePosition2,-2);

			// This second pass sets the final z of -1 for a piece that is set down, and clears
			// NewRay.doray on every piece path.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					// No history: the piece goes back to its start point.
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}

				else
				{
					// Steps back one entry, or to scanPos when none is left. For example, j 2
					// becomes 1 and the piece goes to rounded pos[1].
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					//if raycast is true for old position then check for the 1 position older
					if(NewRay.flag){
						// If the flag still reads true, it steps back once more, so one release
						// steps back at most twice.
						if(j == -1)
						{
							//bring it to first position
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							//bring it to first but one position
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			
			}
			else{//if no match found then keep it at its rounded position
				// Flag false: the rounded position from above is kept, and only z changes to -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
			}

	
	}

	/*for joining different parts-----------------------------*/
	void Join()
	{


		//UPPER RIGHT CORNER
		Transform HomeObj=plane;
		
		//check for joining
		JoiningFlag ();
		JoiningFlag ();


		// Each block merges one group when its flag is still set and all of its joints line up,
		// then clears the flag so it never merges again. Every block counts the join, plays the
		// connect clip while count is below w1, and moves pieces under the parent of the group's M
		// piece.
		if ((ros && FoR)) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			// HomeObj is the target parent. After the last block that ran, it is also the root
			// used at completion.
			HomeObj = ForJoin21.MoR.parent;
			
			// GetComponentsInChildren includes the H piece itself, which the name check skips. The
			// array is built before any reparenting, so grandchildren lifted out by DetachChildren
			// are still visited, and each descendant ends up directly under HomeObj.
			Transform[] children1 = ForJoin21.HoR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.HoR.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					// Only children tagged Run become visible when the group joins.
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			ros = false;
		}
		
		// This group needs three joints at once.
		if ((sun && Fu1R && FfR && Fo1R)) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			HomeObj = ForJoin21.Mu1R.parent;
			
			Transform[] children1 = ForJoin21.Hu1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.Hu1R.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}


			Transform[] children2 = ForJoin21.HfR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children2) {
				if (child.name != ForJoin21.HfR.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			
			Transform[] children3 = ForJoin21.Ho1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children3) {
				if (child.name != ForJoin21.Ho1R.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			sun = false;
		}
		
		// This group needs two joints.
		if ((lav && Fa2R && Fn2R)) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			HomeObj = ForJoin21.Ma2R.parent;
			
			Transform[] children1 = ForJoin21.Ha2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.Ha2R.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			
			Transform[] children3 = ForJoin21.Hn2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children3) {
				if (child.name != ForJoin21.Hn2R.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			lav = false;
		}
		
		//LOWER LEFT CORNER
		if ((dai && Fa1R && Fs3R)) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			HomeObj = ForJoin21.Ma1R.parent;
			
			Transform[] children1 = ForJoin21.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.Ha1R.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			
			Transform[] children2 = ForJoin21.Hs3R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children2) {
				if (child.name != ForJoin21.Hs3R.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					// In this group the second piece shows children tagged RunD instead of Run.
					if (child.tag == "RunD")
						child.renderer.enabled = true;
				}
			}
			
			dai = false;
		}
		
		// Single-joint group.
		if ((lot && FoD)) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			HomeObj = ForJoin21.MoD.parent;
			
			Transform[] children1 = ForJoin21.HoD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.HoD.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			lot = false;
		}
		// Single-joint group.
		if ((lil && Fi1D)) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			HomeObj = ForJoin21.Mi1D.parent;
			
			Transform[] children1 = ForJoin21.Hi1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.HiD.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			lil = false;
		}
		// Two-joint group; the second piece shows children tagged RunU.
		if (jas && FaD && FiD) {
			//PlaySound
			count++;
			
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			HomeObj = ForJoin21.MaD.parent;
			
			Transform[] children1 = ForJoin21.HaD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children1) {
				if (child.name != ForJoin21.HaD.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			
			Transform[] children2 = ForJoin21.HiD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children2) {
				if (child.name != ForJoin21.HiD.transform.name) {
					child.DetachChildren ();
					
					child.parent = HomeObj;
					
					if (child.tag == "RunU")
						child.renderer.enabled = true;
				}
			}
			jas = false;

		}
		
		
		// Runs once, when every group has joined; music serves as the done-once latch and is
		// cleared inside.
		if (!ros && !sun && !dai && !lav && !lot && !lil && !jas && music) {
			
			// Pinch zoom is turned off so the final camera size set below stays.
			pinch = this.GetComponent<PinchZoom> ();
			//to diable pinch
			pinch.enabled = false;
			//to play win music
			music = false;
			// Navigation, coin, hint and bulb controls are hidden, and the clickable ones lose
			// their colliders.
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick> ().enabled = false;
			//PlaySound
			audio.clip = success;
			// The success clip replaces the connect sound for the final join.
			audio.Play ();


			
			//TO MAKE PARTICLE EMITTER go
			p.enabled = true;
			// Turns on the particle emitters that Start kept off.
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			//to shift all the object to its parent
			Transform[] children2 = HomeObj.transform.GetComponentsInChildren<Transform> ();
			// Everything under HomeObj is flattened under mid, skipping any object named like mid.
			// HomeObj is the parent used by the last group merged in this call, or plane if none
			// was merged.
			foreach (Transform child in children2) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					
					child.parent = mid;
				}
			}

			//making the center of machine to 0,0,0
			mid.position = new Vector3(0,0,mid.position.z);
			//to adjust view port
			camera.orthographicSize = 12;
			//to make the plane in its postion
			plane.position = new Vector3(0,0,plane.position.z);
			//BLOB LIGHT STARTS
			light.SetBool ("on", true);
			//COMPLETE THE LEVEL
			//WHEN LEVEL IS READY
			over = true;

			// Same next-level index that the coin path in Update stores.
			levelno = Application.loadedLevel + 1;


			//PARSE
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ){
				// Set only on a first clear, the same LevelCount test that Update uses before
				// awarding coins.
				soldavik_demo.dowork = true;
				
			}

			// Analytics event named after this scene's build index.
			FlurryManager.logEvent ("Level " + lno);
			var user = ParseUser.CurrentUser;
			// Looks up the current user's row by user name.
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", user.Username);
			
			// Totals are read from PlayerPrefs before the query starts; the continuation writes
			// these copies into the first matching row and saves it.
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// Here t is the finished query task, not the field t.
			query1.FirstAsync().ContinueWith(t => {
				var pplayer1 = t.Result;
				pplayer1["total_coin_count"] = totalCoins;
				pplayer1["total_hint_used_count"] = totalHints;
				pplayer1.SaveAsync ();

			});


		}
	}

	//to find out wether two part joins or not
	void JoiningFlag()
	{
		// Each joint is true only when three tests pass: its distance is under 0.6, the H entry's
		// collider has the expected name, and one coordinate equals the M piece's exactly. Any
		// failed test sets the joint false, so a joint can turn false again while its group is
		// still pending.
		if (lot) {
			//if the condition is valid then only check for the condition otherwise will think that it has joined
			//for infinity

			if (ForJoin21.DoD < 0.6 && ForJoin21.HoD.collider.name == "t") {
				// Compared with ==, so the two x values must be identical, not just close.
				if (ForJoin21.HoD.collider.transform.position.x == ForJoin21.MoD.position.x)
					FoD = true;
				else
					FoD = false;
			} else {
				FoD = false;
				
			}
		}

		if (lil) {
			//if the condition is valid then only check for the condition otherwise will think that it has joined
			//for infinity
			if (ForJoin21.Di1D < 0.6 && ForJoin21.Hi1D.collider.name == "l2") {
				if (ForJoin21.Hi1D.collider.transform.position.x == ForJoin21.Mi1D.position.x)
					Fi1D = true;
				else
					Fi1D = false;
			} else {
				Fi1D = false;
				
			}
		}
		// Both joints of this group are refreshed together.
		if (jas) {
			//if the condition is valid then only check for the condition otherwise will think that it has joined
			//for infinity
			if(ForJoin21.DaD < 0.6 && ForJoin21.HaD.collider.name == "s1")
			{
			if (ForJoin21.HaD.collider.transform.position.x == ForJoin21.MaD.position.x)
				FaD = true;
			else
				FaD = false;
			} 
			else
			{
				FaD = false;

			}
			if (ForJoin21.DiD < 0.6 && ForJoin21.HiD.collider.name == "n1") {
				if (ForJoin21.HiD.collider.transform.position.x == ForJoin21.MiD.position.x)
					FiD = true;
				else
					FiD = false;
			} else {
				FiD = false;
				
			}
		}
		//UPPER RIGHT CORNER

		if (ros) {
			// These joints compare y instead of x.
			if (ForJoin21.DoR < 0.6 && ForJoin21.HoR.collider.name == "s") {
				if (ForJoin21.HoR.collider.transform.position.y == ForJoin21.MoR.position.y)
					FoR = true;
				else
					FoR = false;
			} else {
				FoR = false;
				
			}
		}
		// Three joints, all needed by Join for this group.
		if (sun) {
			if (ForJoin21.Du1R < 0.6 && ForJoin21.Hu1R.collider.name == "n") {
				if (ForJoin21.Hu1R.collider.transform.position.y == ForJoin21.Mu1R.position.y)
					Fu1R = true;
				else
					Fu1R = false;
			} else {
				Fu1R = false;
				
			}
			if (ForJoin21.DfR < 0.6 && ForJoin21.HfR.collider.name == "l1") {
				if (ForJoin21.HfR.collider.transform.position.y == ForJoin21.MfR.position.y)
					FfR = true;
				else
					FfR = false;
			} else {
				FfR = false;
				
			}
			if (ForJoin21.Do1R < 0.6 && ForJoin21.Ho1R.collider.name == "w") {
				if (ForJoin21.Ho1R.collider.transform.position.y == ForJoin21.Mo1R.position.y)
					Fo1R = true;
				else
					Fo1R = false;
			} else {
				Fo1R = false;
				
			}
		}
		// Two joints for this group.
		if (lav) {
			if (ForJoin21.Da2R < 0.6 && ForJoin21.Ha2R.collider.name == "v") {
				if (ForJoin21.Ha2R.collider.transform.position.y == ForJoin21.Ma2R.position.y)
					Fa2R = true;
				else
					Fa2R = false;
			} else {
				Fa2R = false;
				
			}
			if (ForJoin21.Dn2R < 0.6 && ForJoin21.Hn2R.collider.name == "d1") {
				if (ForJoin21.Hn2R.collider.transform.position.y == ForJoin21.Mn2R.position.y)
					Fn2R = true;
				else
					Fn2R = false;
			} else {
				Fn2R = false;
				
			}
		}
		// Two joints for this group.
		if (dai) {
			if (ForJoin21.Da1R < 0.6 && ForJoin21.Ha1R.collider.name == "i2") {
				if (ForJoin21.Ha1R.collider.transform.position.y == ForJoin21.Ma1R.position.y)
					Fa1R = true;
				else
					Fa1R = false;
			} else {
				Fa1R = false;
				
			}
			if (ForJoin21.Ds3R < 0.6 && ForJoin21.Hs3R.collider.name == "y") {
				if (ForJoin21.Hs3R.collider.transform.position.y == ForJoin21.Ms3R.position.y)
					Fs3R = true;
				else
					Fs3R = false;
			} else {
				Fs3R = false;
				
			}
		}
	}
	/// <summary>
	/// Controls found by name in Start and hidden at completion.
	/// </summary>
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	/// <summary>
	/// Build index of the scene, read in Start.
	/// </summary>
	private int lno;
	/// <summary>
	/// Working copy of the PlayerPrefs coin total, used in Update.
	/// </summary>
	private int coin;
}

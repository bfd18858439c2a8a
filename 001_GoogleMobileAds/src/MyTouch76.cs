/*
 * Drives a drag-and-join puzzle scene from single-finger touch input, with the script on the scene
 * camera. Update raycasts the touch, then calls ObjBegan, ObjMove and ObjEnded on the touched
 * piece's parent, or on the board container when the plane itself is hit, which pans it. Six
 * frames after a touch ends, Join calls JoiningFlag to test each open group against distances and
 * hits held in ForJoin76. Join merges every group whose checks pass under one parent. Once all six
 * groups are closed it plays the win effects, saves progress and starts the frame timer that
 * Update uses to show the level-complete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch76 : MonoBehaviour {
		/// <summary>
		/// Each of these six flags is true while its group is still open and false once Join has
		/// merged it; touch handling runs only while at least one is still true.
		/// </summary>
		public static bool ska;
		public static bool hoc;
		public static bool bra;
		public static bool cre;
		public static bool age;
		public static bool lan;
		/// <summary>
		/// Index of the last position written to pos during the current drag; -1 means nothing has
		/// been recorded yet.
		/// </summary>
		int i = -1;
		/// <summary>
		/// Number of joins that play the connect sound: Join plays it only while count is below
		/// this, so the first five joins do.
		/// </summary>
		int w1=6;
		/// <summary>
		/// Per-side match results written by JoiningFlag and read by Join; each open group needs
		/// both of its flags, except the age group, which needs only Fa2D.
		/// </summary>
		private bool FkR, FtR, FoR, Fk2R, Fr3R, Fk3R, FaD, FdD, Fa2D, FcD, Fe3D;
		private int j;
		/// <summary>
		/// Positions the dragged piece moved through; the capacity limits how many distinct
		/// positions a single drag can record.
		/// </summary>
		Vector3[] pos  = new Vector3[5000];
		/// <summary>
		/// Starts true and is cleared by the win branch of Join, so that branch runs once per
		/// scene.
		/// </summary>
		private bool music;

		#region *object moment variables

		private bool isdown;
		/// <summary>
		/// World position of the piece when the touch began; ObjEnded sends the piece back here
		/// when its history runs out.
		/// </summary>
		private Vector3 scanPos;
		/// <summary>
		/// Gap between the piece and the finger's world point, so the piece keeps its grip point
		/// instead of snapping its centre under the finger.
		/// </summary>
		private Vector3 offset;
		/// <summary>
		/// Screen-space depth of the piece, reused when converting later touch positions to world
		/// space.
		/// </summary>
		private Vector3 screenPoint;
		private Vector3 TempPos;
		private Vector3 q;
		private Vector3 Border;
		private float l;
		private Transform t;

		#endregion

		//flag for play/pause
		private bool mov;

		//particle system
		private ParticleEmitter p, p1, p2, p3;
		private Transform level, plane;
		private PinchZoom pinch;
		private GameObject g;

		#region parameter for camera zooming

		private float dist;

		#endregion
	
		//flag to move next level
		public static bool over;
		/// <summary>
		/// When false, touch dragging stops; it is cleared when the level-complete panel is shown.
		/// </summary>
		public static bool work;
		/// <summary>
		/// Frames counted since the win; past 180 frames, Update shows the level-complete panel.
		/// </summary>
		private int timer;

	
		//Animation for light and plane movement
		private Animator light;

		//Plane movement to keep it in center
		public Transform mid;

		/// <summary>
		/// Scene index plus one, the LevelCount value stored when a level is cleared for the first
		/// time.
		/// </summary>
		public static int levelno;
		
		/// <summary>
		/// Finds scene objects by exact name, so a renamed or missing object breaks this lookup.
		/// </summary>
		void Start ()
		{
		
				back = GameObject.Find ("previous");
				hcoin = GameObject.Find ("hcoin");
				bulb = GameObject.Find ("bulb");
				rajmudra = GameObject.Find ("hrajmudra");
				level = GameObject.Find ("LevelComplete").transform;
				plane = GameObject.Find ("GameObject").transform;
				p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
				p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
				p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
				p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
				light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
				// Static fields keep their values across scene loads, so every group flag and the
				// over/work pair must be reset here for a replayed or new level.
				ska = hoc = bra = cre = age = lan = true;
				FkR = FtR = FoR = Fk2R = Fr3R = Fk3R = FaD = FdD = Fa2D = FcD = Fe3D = false;
				music = true;
		
				// Saved for the analytics event that Join logs on completion.
				lno = Application.loadedLevel;
				print (lno);
		
				// The four end-of-level emitters stay off and hidden until Join switches them on
				// at the win.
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
	
	
		/// <summary>
		/// Number of groups joined so far, compared with w1 for the connect sound.
		/// </summary>
		int count;
		/// <summary>
		/// Frames counted since the last touch ended; w arms this counter.
		/// </summary>
		int wait;
		bool w;
		public AudioClip connect;
		public AudioClip success;
		GameObject back;
		GameObject hcoin; //location of hcoin
		GameObject bulb; //location of hint bulb
		GameObject rajmudra; //location of hint for properly linking the lines
		/// <summary>
		/// Index of the loaded scene, recorded in Start.
		/// </summary>
		int lno;
		int coin;
	
		void Update ()
		{
		// soldavik_demo.incr_coin is set elsewhere. When it is set, one frame pays the level reward. It
		// gives 5 coins and moves LevelCount up to this scene's index plus one, only the first
		// time the level is cleared. For example, clearing scene 4 with a saved LevelCount of 4
		// stores 5.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
		if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
		{
			coin = coin + 5;
			PlayerPrefs.SetInt ("LevelCount", levelno);
			PlayerPrefs.SetInt("coins", coin);
			PlayerPrefs.Save();
			level_select.go = true;
		}
		soldavik_demo.incr_coin = false;
		}
		// A finished touch sets w; the counter then reaches 6 on the sixth frame, and Join runs
		// then, after the piece has settled.
		if(w)
		wait++;
		if(wait>5)
		{
		Join();
		wait = 0;
		w = false;
		}
		// The timer starts only after Join sets over; clearing over at 181 frames stops it from
		// counting any further.
		if (over)
			timer++;
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
				onhit.isadd = true;
			}

			// Two or more fingers clear mov, which blocks dragging until every finger is lifted,
			// so a pinch cannot turn into a drag.
			int n = Input.touchCount;
		
			// if touch not detected touch movement will be true
			if (n == 0)
					mov = true;
		
			// if more than 2 touches are detected touch movement will be false
			if (n >= 2)
					mov = false;

			// Dragging needs exactly one touch, at least one open group, mov still set and work
			// still true.
			if ((ska || hoc || bra || cre || age || lan) && mov && work && n == 1) {

					Touch touch = Input.GetTouch (0);
			
					if (touch.phase == TouchPhase.Began) {
							Ray ray = Camera.main.ScreenPointToRay (touch.position);
							RaycastHit hit;
					
							g = null;
							// g stays null when the ray hits nothing, which skips every later
							// phase of this touch.
							if (Physics.Raycast (ray, out hit)) {
									g = hit.collider.gameObject;
									// if ObjBeing is Selected only Call "ObjBegan"
									if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
										&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
											// Pieces are moved through the parent of the collider
											// that was hit, so the whole assembly moves together.
											t = g.transform.parent;
											// A new touch clears the position history, so undo in
											// ObjEnded only walks back through this drag.
											i=j=-1;
											print(t.name);
											// Parents with these names are UI or camera groups;
											// their position is reassigned unchanged and they are
											// never dragged.
											if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
											{
												t.position = new Vector3 (t.position.x, t.position.y,
																			  t.position.z);
											
											}
											else
											{
												// A dragged piece is lifted to z = -2, in front of
												// the resting pieces at z = -1.
												t.position = new Vector3 (t.position.x, t.position.y,
																		  -2);
												ObjBegan (t);
											}
									}
									// A hit on the plane pans the board by moving the plane's
									// parent through the same begin, move and end path as a piece.
									if (g.name == "Plane") {
											t = g.transform.parent;
											ObjBegan (t);
									}

							}
					}
			
					// Both Moved and Stationary phases call ObjMove, so the piece follows the
					// finger on every frame of the touch.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y,
																		  t.position.z);
										}
										else
										{
								t.position = new Vector3 (t.position.x, t.position.y,
																		  -2);
								ObjMove (t);
										}
						}
				
						if (g.name == "Plane") {
								ObjMove (t);
						}
					}

					if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y,
																		  t.position.z);
										}
										else
										{
								t.position = new Vector3 (t.position.x, t.position.y,
																		  -2);
								ObjMove (t);
										}
						}
				
						if (g.name == "Plane") {
								ObjMove (t);
						}
					}
			
					// On release the piece is snapped or sent back by ObjEnded.
					if (g != null && touch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" 
							&& g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y,
																		  t.position.z);
										}
										else
										{
								t.position = new Vector3 (t.position.x, t.position.y,
																		  -2);
								ObjEnded (t);
										}
						}
				
						if (g.name == "Plane") {
								ObjEnded (t);
						}
					// Arms the six-frame wait before Join; this is set even for hits that were not
					// dragged.
					w = true;
					}
			}
		
	
	}
	/// <summary>
	/// Sets up the state that ObjMove and ObjEnded rely on, so it must run on the Began phase
	/// before any move.
	/// </summary>
	private void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		// The touch point is projected at the piece's own depth so that the offset is a pure
		// in-plane gap.
		offset = scanPos - Camera.main.ScreenToWorldPoint (
									new Vector3 (Input.GetTouch (0).position.x,
												 Input.GetTouch (0).position.y, screenPoint.z));

		

		// Seeds TempPos with the start position, so a release with no recorded moves returns here.
		TempPos = t1.position;
		
	}
	/// <summary>
	/// Moves the touched transform to the finger plus the grip offset; the board is clamped, while
	/// pieces move freely and have their path recorded.
	/// </summary>
	private void ObjMove (Transform t1)
	{

		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x,
											  Input.GetTouch (0).position.y, screenPoint.z);
		
		// For example, if the piece starts at (2,3) and the finger lands at (1.5,3), the offset is
		// (0.5,0), and a later finger point of (4,1) places it at (4.5,1).
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
				// The board container is clamped to a range that shrinks as the zoom widens. For
				// example, a size of 12.5 limits x and y to ±3, a size of 10.5 allows x ±4 and y
				// ±5, and a size above 14.4 pins the board at the origin.
				if (t1.name == "GameObject") {
				
					// camera is the Camera on this script's own object. A size outside 8 to 15
					// matches no band, so the board does not move.
					if(camera.orthographicSize >14.4 && camera.orthographicSize <= 15 )
					{
						if(curPosition.x >0) { curPosition.x = 0; }
			
						if (curPosition.x < -0) { curPosition.x = -0; }

						if (curPosition.y > 0) { curPosition.y = 0; }
			
						if (curPosition.y < -0) { curPosition.y = -0; }
						t1.position = curPosition;
					}

					if(camera.orthographicSize >=14 && camera.orthographicSize <= 14.4 )
					{
						if(curPosition.x >1) { curPosition.x = 1; }
			
						if (curPosition.x < -1) { curPosition.x = -1; }

						if (curPosition.y > 1) { curPosition.y = 1; }
			
						if (curPosition.y < -1) { curPosition.y = -1; }
						t1.position = curPosition;
					}
					if(camera.orthographicSize >=13 && camera.orthographicSize < 14 )
					{
						if(curPosition.x >2) { curPosition.x = 2; }
			
						if (curPosition.x < -2) { curPosition.x = -2; }

						if (curPosition.y > 2) { curPosition.y = 2; }
			
						if (curPosition.y < -2) { curPosition.y = -2; }
						t1.position = curPosition;
					}
					if(camera.orthographicSize >=12 && camera.orthographicSize < 13 )
					{
						if(curPosition.x >3) { curPosition.x = 3; }
			
						if (curPosition.x < -3) { curPosition.x = -3; }

						if (curPosition.y > 3) { curPosition.y = 3; }
			
						if (curPosition.y < -3) { curPosition.y = -3; }
						t1.position = curPosition;
					}
					if(camera.orthographicSize >=11 && camera.orthographicSize < 12 )
					{
						if(curPosition.x >3) { curPosition.x = 3; }
			
						if (curPosition.x < -3) { curPosition.x = -3; }

						if (curPosition.y > 4) { curPosition.y = 4; }
			
						if (curPosition.y < -4) { curPosition.y = -4; }
						t1.position = curPosition;
					}
					if(camera.orthographicSize >=10 && camera.orthographicSize < 11 )
					{
						if(curPosition.x >4) { curPosition.x = 4; }
			
						if (curPosition.x < -4) { curPosition.x = -4; }

						if (curPosition.y > 5) { curPosition.y = 5; }
			
						if (curPosition.y < -5) { curPosition.y = -5; }
						t1.position = curPosition;
					}

					if(camera.orthographicSize >=9 && camera.orthographicSize < 10 )
					{
						if(curPosition.x >4) { curPosition.x = 4; }
			
						if (curPosition.x < -4) { curPosition.x = -4; }

						if (curPosition.y > 6) { curPosition.y = 6; }
			
						if (curPosition.y < -6) { curPosition.y = -6; }
						t1.position = curPosition;
					}
					if(camera.orthographicSize >=8 && camera.orthographicSize < 9 )
					{
						if(curPosition.x >5) { curPosition.x = 5; }
			
						if (curPosition.x < -5) { curPosition.x = -5; }

						if (curPosition.y > 7) { curPosition.y = 7; }
			
						if (curPosition.y < -7) { curPosition.y = -7; }
						t1.position = curPosition;
					}
			
			
				} else {
				// Pieces follow the finger without any clamp.
				t1.position = curPosition;
					
				
					// While NewRay.flag is set, no history is recorded, so ObjEnded can step back
					// to the last positions recorded before it was set.
					if(!NewRay.flag){
					// The first move always records; after that, a new position is recorded only
					// when it differs from the last one, so a finger held still adds nothing.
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
				// Refreshes the match flags while dragging so they reflect the piece's current
				// place.
				JoiningFlag ();
				}
	}
	
	/// <summary>
	/// Finishes a drag. The board snaps to whole units. A piece either snaps to whole units at z =
	/// -1 or, while NewRay.flag is set, walks back through its recorded path.
	/// </summary>
	private void ObjEnded (Transform t1)
	{

		// Mathf.Round rounds halves to even, so x = 2.5 gives 2 and x = 3.5 gives 4.
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);

		if (t1.name == "GameObject") {
				t1.position = new Vector3 (x, y, t1.position.z);
		}
		
		if (t1.name != "GameObject") {
				
				// While the flag is set, the piece first goes to the rounded last recorded
				// position, or to TempPos if nothing was recorded.
				if(NewRay.flag){
					if (j == -1) {
					t1.position=TempPos;
				}
				else {
					t1.position= new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
				}
				else{
				t1.position = new Vector3 (x, y, -2);
				}

			// From that position it steps back two entries. With j = 3 it ends at rounded pos[1],
			// and with j of 1 or less it ends at scanPos; when j is -1 it stays at TempPos. In
			// each case z becomes -1 and NewRay.doray is cleared.
			if(NewRay.flag){
			if (j == -1)
				{
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				} else {
			j--;
			t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					if(NewRay.flag){
					if (j == -1) {
					t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
					}
					else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					}
					}
				NewRay.doray = false;
				}
			}
			else
			{
				// Without the flag, the piece drops back to the resting layer at its snapped x and
				// y.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		
				}
	}

	/// <summary>
	/// Merges each open group whose match flags all hold and closes it, so each group joins at most
	/// once. When the last group closes, it runs the win sequence.
	/// </summary>
	void Join ()
	{
		Transform par = plane;
				// Refreshes every match flag from the current ForJoin76 data before the checks
				// below.
				JoiningFlag ();
				JoiningFlag ();
				Transform[] tr;
		// A group joins only when it is still open and both of its flags hold.
		if (ska && FkR && FtR) {
				count++;
				if (count < w1) {
						this.audio.clip = connect;
						this.audio.Play ();
								}
				// The join target is the parent of ForJoin76.MkR; the last group joined in this
				// call also becomes the root the win branch gathers from.
				par = ForJoin76.MkR.parent;


				// GetComponentsInChildren includes the root itself, so the name test skips it. The
				// array is built before any change, so reparenting does not affect the loop.
				tr = ForJoin76.HkR.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.HkR.transform.name) {
								// Detaching first flattens the hierarchy; every descendant then
								// ends up as a direct child of par, and the whole set moves as one
								// piece.
								t.DetachChildren ();
								t.parent = par;
								// Each group turns on the renderers carrying its own tag (Run,
								// RunU, RunD or RunL), so it shows its join marks.
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}

				tr = ForJoin76.HtR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.HtR.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}
				ska = false;
		}
		
		if (hoc && FoR && Fk2R) {
				count++;
				if (count < w1) {
						this.audio.clip = connect;
						this.audio.Play ();
				}
				par = ForJoin76.MoR.parent;
				
				
				tr = ForJoin76.HoR.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.HoR.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}
				
				tr = ForJoin76.Hk2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.Hk2R.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}
				hoc = false;
		}

		if (bra && Fr3R && Fk3R) {
				count++;
				if (count < w1) {
						this.audio.clip = connect;
						this.audio.Play ();
				}
				par = ForJoin76.Mr3R.parent;
				
				
				tr = ForJoin76.Hr3R.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.Hr3R.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}
				
				tr = ForJoin76.Hk3R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.Hk3R.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}
				bra = false;
		}

		
		if (lan && FaD && FdD) {
				count++;
				if (count < w1) {
						this.audio.clip = connect;
						this.audio.Play ();
				}
				par = ForJoin76.MaD.parent;

				tr = ForJoin76.HaD.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.HaD.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}

				
				tr = ForJoin76.HdD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.HdD.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "RunU")
										t.renderer.enabled = true;
						}
				}
				
				lan = false;
		}
		// This group needs only one matched side.
		if (age && Fa2D) {
				count++;
				if (count < w1) {
						this.audio.clip = connect;
						this.audio.Play ();
				}
				par = ForJoin76.Ma2D.parent;
				
				tr = ForJoin76.Ha2D.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.Ha2D.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "RunD")
										t.renderer.enabled = true;
						}
				}
				age = false;
		}
		if (cre && FcD && Fe3D) {
				count++;
				if (count < w1) {
						this.audio.clip = connect;
						this.audio.Play ();
				}
				par = ForJoin76.McD.parent;

				tr = ForJoin76.HcD.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.HcD.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "RunL")
										t.renderer.enabled = true;
						}
				}

				
				tr = ForJoin76.He3D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform t in tr) {
						if (t.name != ForJoin76.He3D.transform.name) {
								t.DetachChildren ();
								t.parent = par;
								if (t.tag == "Run")
										t.renderer.enabled = true;
						}
				}
				
				cre = false;
		}
		// Runs once all six groups are closed; clearing music keeps it from running again on later
		// Join calls.
		if (!ska && !hoc && !bra && !cre && !age && !lan && music) {
				// Pinch zoom, the back button and the hint controls are turned off, so no input
				// can change the finished board.
				pinch = gameObject.GetComponent<PinchZoom> ();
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
				this.audio.clip = success;
				this.audio.Play ();
				
				p.enabled = true;
				p.renderer.enabled = true;
				
				p1.enabled = true;
				p1.renderer.enabled = true;
				
				p2.enabled = true;
				p2.renderer.enabled = true;
				
				p3.enabled = true;
				p3.renderer.enabled = true;
				
				// Gathers everything under par into mid. par is the parent of the last group
				// joined in this call, or plane if none joined in this call.
				tr = par.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform t in tr) {
						if (t.name != mid.name) {
								t.DetachChildren ();
								t.parent = mid;
						}
				}


				// The finished picture is centred and shown at a fixed zoom of 12.
				mid.position = new Vector3 (0, 0, mid.position.z);
				camera.orthographicSize = 12;

				plane.position = new Vector3 (0, 0, plane.position.z);
				light.SetBool ("on", true);
				over = true;
				levelno = Application.loadedLevel + 1;
				// Reward flag for a first clear only: LevelCount at or below this scene's index
				// means this level has not been cleared before.
				if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
					{
					soldavik_demo.dowork = true;
					}
				// Logs an analytics event named by the scene index, for example "Level 4".
				FlurryManager.logEvent("Level "+lno);
			// Finds the Parse row for the logged-in user by user_name, to update their totals.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// Both totals are read from PlayerPrefs here, before the query starts, so the
			// continuation uses these stored values and only touches the Parse object.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// Writes the totals into the first matching row and saves it asynchronously; the
			// result is not awaited here.
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject playerDetails = t.Result;
				playerDetails["total_coin_count"] = totalCoins;
				playerDetails["total_hint_used_count"] = totalHints;
				playerDetails.SaveAsync ();
			});

		}		
	}
	//flag for joining
	private void JoiningFlag ()
	{
		// Each open group's sides are checked again on every call; flags of closed groups are left
		// as they were.
		if (lan) {
						// A side matches when its ForJoin76 distance is under 0.6, the hit
						// collider has the expected name and the hit's x equals the target's x.
						// The x test is an exact float comparison, so it depends on positions
						// landing on identical values, as the rounding on release gives.
						if (ForJoin76.DaD < 0.6 && ForJoin76.HaD.collider.name == "n") {
								if (ForJoin76.HaD.collider.transform.position.x == ForJoin76.MaD.position.x) {
										FaD = true;
								} else
										FaD = false;
						} else
								FaD = false;
								
						if (ForJoin76.DdD < 0.6 && ForJoin76.HdD.collider.name == "e") {
								if (ForJoin76.HdD.collider.transform.position.x == ForJoin76.MdD.position.x) {
										FdD = true;
								} else
										FdD = false;
						} else
								FdD = false;
				}
	
		if (age) {
						if (ForJoin76.Da2D < 0.6 && ForJoin76.Ha2D.collider.name == "g") {
								if (ForJoin76.Ha2D.collider.transform.position.x == ForJoin76.Ma2D.position.x) {
										Fa2D = true;
								} else
										Fa2D = false;
						} else
								Fa2D = false;

		
				}
	
	
		if (cre) {
						if (ForJoin76.DcD < 0.6 && ForJoin76.HcD.collider.name == "r4") {
								if (ForJoin76.HcD.collider.transform.position.x == ForJoin76.McD.position.x) {
										FcD = true;
								} else
										FcD = false;
						} else
								FcD = false;
								
						if (ForJoin76.De3D < 0.6 && ForJoin76.He3D.collider.name == "a4") {
								if (ForJoin76.He3D.collider.transform.position.x == ForJoin76.Me3D.position.x) {
										Fe3D = true;
								} else
										Fe3D = false;
						} else
								Fe3D = false;

				}
	
		// Groups ska, hoc and bra compare y positions instead of x, with the same distance and
		// name rules as above.
		if (ska) {
						if (ForJoin76.DkR < 0.6 && ForJoin76.HkR.collider.name == "a2") {
								if (ForJoin76.HkR.collider.transform.position.y == ForJoin76.MkR.position.y) {
										FkR = true;
								} else
										FkR = false;
						} else
								FkR = false;

						if (ForJoin76.DtR < 0.6 && ForJoin76.HtR.collider.name == "e") {
								if (ForJoin76.HtR.collider.transform.position.y == ForJoin76.MtR.position.y) {
										FtR = true;
								} else
										FtR = false;
						} else
								FtR = false;
				}
	
		if (hoc) {
						if (ForJoin76.DoR < 0.6 && ForJoin76.HoR.collider.name == "c") {
								if (ForJoin76.HoR.collider.transform.position.y == ForJoin76.MoR.position.y) {
										FoR = true;
								} else
										FoR = false;
						} else
								FoR = false;

						if (ForJoin76.Dk2R < 0.6 && ForJoin76.Hk2R.collider.name == "e2") {
								if (ForJoin76.Hk2R.collider.transform.position.y == ForJoin76.Mk2R.position.y) {
										Fk2R = true;
								} else
										Fk2R = false;
						} else
								Fk2R = false;
				}
	
		if (bra) {
						if (ForJoin76.Dr3R < 0.6 && ForJoin76.Hr3R.collider.name == "a3") {
								if (ForJoin76.Hr3R.collider.transform.position.y == ForJoin76.Mr3R.position.y) {
										Fr3R = true;
								} else
										Fr3R = false;
						} else
								Fr3R = false;

						if (ForJoin76.Dk3R < 0.6 && ForJoin76.Hk3R.collider.name == "e3") {
								if (ForJoin76.Hk3R.collider.transform.position.y == ForJoin76.Mk3R.position.y) {
										Fk3R = true;
								} else
										Fk3R = false;
						} else
								Fk3R = false;
				}
	}
}

/*
 * Lets the player drag word pieces with one finger and pan the board, then checks whether pieces
 * sit next to their targets and merges each finished group. Update routes each touch phase to
 * ObjBegan, ObjMove or ObjEnded, and a release sets w so that Join runs six frames later. Join
 * calls JoiningFlag to refresh the pair flags from ForJoin200's static values, then reparents each
 * complete group under a shared parent and clears that group's static bool. When all eight bools
 * are cleared it plays the success effects, saves progress locally and in Parse, and starts the
 * frame countdown that Update turns into the LevelComplete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch200 : MonoBehaviour {

	/// <summary>
	/// The eight group bools are set to true by Start, and Join clears each one when its group is
	/// merged. When all are false the level is solved: Update stops handling drags and Join's final
	/// block runs.
	/// </summary>
	public static bool dum;
	public static bool hag;
	public static bool hog;
	public static bool lov;
	public static bool lup;
	public static bool vol;
	public static bool wea;
	public static bool sna;

	/// <summary>
	/// These are pair flags, recomputed by JoiningFlag. The flags ending in R need equal y
	/// coordinates and those ending in D need equal x coordinates, and each also needs a distance
	/// below 0.6 and a matching collider name.
	/// </summary>
	private bool FuR, FbR, Fl1R, Fo1R, Fg2R, Fo2R, Fa1R, Fv1R, Fg1R;
	private bool FuD, FoD, FeD, Fo2D, Fn1D, FaD, Fe3D, Fl2D;


	public Transform mid;

	/// <summary>
	/// i is the index of the last entry written to pos, with -1 meaning none. ObjBegan does not
	/// reset it; Update does, on every touch that begins on a draggable piece.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// j is the index that ObjEnded steps back from when NewRay.flag is set. ObjMove copies i into
	/// it, and it is -1 if nothing was recorded since the touch began.
	/// </summary>
	private int j;
	/// <summary>
	/// Each merge raises count, and the connect sound plays only while count is below this value,
	/// so with 8 it plays for the first seven merges.
	/// </summary>
	private int w1 = 8;
	/// <summary>
	/// music guards Join's final block so it runs only once, because Join clears the flag there.
	/// </summary>
	private bool music;
	private bool isdown;
	/// <summary>
	/// pos holds the positions a piece has been dragged through, up to 5000 entries from index 0 to
	/// i.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// scanPos is the piece's position when the touch began. ObjEnded falls back to it when its
	/// walk back through pos runs out.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// offset is the gap between the object and the finger's world point, so the object keeps its
	/// grip point instead of jumping to the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Only the z of screenPoint is used: it is the depth at which later touch positions are turned
	/// back into world points.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// TempPos is the last recorded position. ObjMove uses it to skip repeated positions, and
	/// ObjEnded uses it to restore a piece that never moved.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;

	/// <summary>
	/// mov becomes false once two or more fingers touch and becomes true only when every finger is
	/// lifted. A finger left over from a pinch therefore never drags.
	/// </summary>
	private bool mov;


	private ParticleEmitter p, p1, p2, p3;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame count in Update, and clearing work stops all touch handling once the
	/// LevelComplete animation is triggered.
	/// </summary>
	public static bool over;
	public static bool work;
	private int timer;

	private Animator light;

	public static int levelno;
	/// <summary>
	/// count is the number of group merges so far; it is compared with w1.
	/// </summary>
	private int count;
	/// <summary>
	/// When w is set by a touch release, wait counts frames until Join runs and both are reset.
	/// </summary>
	private int wait;
	private bool w;
	public AudioClip connect;
	public AudioClip success;

	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;

	/// <summary>
	/// lno is the index of the loaded scene, used in the analytics event name when the level is
	/// solved.
	/// </summary>
	private int lno;
	private int coin;

	void Start ()
	{

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");



		level = GameObject.Find ("LevelComplete").GetComponent <Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent <Transform> ();

		p = GameObject.Find ("sha_end").GetComponent <ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent <ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent <ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent <ParticleEmitter> ();

		light = GameObject.Find ("Blob Light Projector").GetComponent <Animator> ();


		// Static fields keep their values across scene loads, so every group and pair flag is
		// reset here for a fresh level.
		dum = hag = hog = lov = lup = vol = wea = sna = true;
		FuR = FbR = Fl1R = Fo1R = Fg2R = Fo2R = Fa1R = Fv1R = Fg1R = FuD = FoD = FeD = Fo2D = Fn1D = FaD = Fe3D = Fl2D = false;

		music = true;


		lno = Application.loadedLevel;
		print (lno);

		// The four end-of-level emitters stay off and hidden until Join's final block turns them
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
		light.SetBool ("on", false);


		// Reset the shared completion state, which other scripts can read and which survives scene
		// loads.
		over = false;
		timer = 0;
		work = true;

	}

	void Update ()
	{
		
		// Another script raises this flag. Coins are granted only when the saved LevelCount is not
		// past this scene. For example, with scene 7 and LevelCount 7, coins go up by 5 and
		// LevelCount becomes 8; a replay of scene 7 then adds nothing. The flag is then cleared.
		if (soldavik_demo.incr_coin) {		
			
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");

			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin += 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			
			soldavik_demo.incr_coin = false;
		}
		
		if (w) {
			wait++;
		}
		
		// Join runs on the sixth frame after the release that set w, once ObjEnded has already
		// placed the piece.
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}


		if (over) {
			timer++;
		}

		// This runs once over has lasted more than 180 frames. timer is never reset, so the block
		// repeats on every later frame, which keeps work false and the animator bool on.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}

	
		// Two or more fingers clear mov, and it returns only when the count drops to zero.
		int ctTouches = Input.touchCount;

		if (ctTouches == 0) {
			mov = true;
		}

		if (ctTouches >= 2) {
			mov = false;
		}

		
		// Once every group is merged the level is solved. The empty branch makes sure none of the
		// drag handling below runs.
		if (!dum && !hag && !hog && !lov && !lup && !vol && !wea && !sna) {

		}
		

		else if (mov && work) {
			// Only a single touch moves anything. The object hit at Began is kept in g, and the
			// later phases of the same touch act on it.
			if (ctTouches == 1) {

				Touch touch = Input.GetTouch (0);



				if (touch.phase == TouchPhase.Began) {

					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					// g is cleared first, so a touch that hits nothing leaves every later phase of
					// that touch doing nothing.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;

						
						// The plane and the listed buttons are never dragged themselves. For any
						// other hit, its parent transform is the thing moved, and the path history
						// is reset.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
							i = j = -1;

							print (t.name);
							// Parents with these UI names keep their position and get no drag. Any
							// other parent is a piece: it is pulled to z = -2 while held and gets
							// its drag offset.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {

								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							
							} else {

								t.position = new Vector3 (t.position.x, t.position.y, -2);

							
							
								ObjBegan (t);
							}
						}

						// A touch on the plane pans its parent. ObjMove clamps that parent only
						// when it is named GameObject.
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}


					}


				}


				// Moved and Stationary are handled the same way, so a held piece keeps following
				// its recorded offset even when the finger pauses.
				if (g != null && touch.phase == TouchPhase.Moved) {

					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {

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

				
				if (g != null && touch.phase == TouchPhase.Stationary) {

					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						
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


				// On release, ObjEnded snaps or restores the object, and w starts the countdown to
				// Join.
				if (g != null && touch.phase == TouchPhase.Ended) {

					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){  
				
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
	}

	/// <summary>
	/// Records where the object was when the touch began and the depth of its screen point. It also
	/// stores the world-space offset between the object and the finger at that depth, which ObjMove
	/// adds back on each frame.
	/// </summary>
	private void ObjBegan (Transform t1)
	{

		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));

		TempPos = t1.position;

	}


	/// <summary>
	/// Moves the held object to the finger's world point at the saved depth plus offset. The board
	/// object is clamped to a pan range. For a piece, new positions are recorded while NewRay.flag
	/// is clear, and the pair flags are refreshed.
	/// </summary>
	private void ObjMove (Transform t1)
	{


		Vector3 currentScreenSpace = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint (currentScreenSpace) + offset;



		// Pan limits widen as orthographicSize shrinks. For example, a size of 12.5 clamps x and y
		// to ±3, and 8.5 clamps x to ±5 and y to ±7. Outside 8 to 15 no band matches, so the board
		// does not move at all.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
				if (currentPosition.x > 0) {
					currentPosition.x = 0;
				}

				if (currentPosition.x < -0) {
					currentPosition.x = -0;
				}

				if (currentPosition.y > 0) {
					currentPosition.y = 0;
				}

				if (currentPosition.y < -0) {
					currentPosition.y = -0;
				}
				t1.position = currentPosition;
			}




			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
				if (currentPosition.x > 1) {
					currentPosition.x = 1;
				}

				if (currentPosition.x < -1) {
					currentPosition.x = -1;
				}


				if (currentPosition.y > 1) {
					currentPosition.y = 1;
				}

				if (currentPosition.y < -1) {
					currentPosition.y = -1;
				}

				t1.position = currentPosition;
				
			}



			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if (currentPosition.x > 2) {
					currentPosition.x = 2;
				}

				if (currentPosition.x < -2) {
					currentPosition.x = -2;
				}


				if (currentPosition.y > 2) {
					currentPosition.y = 2;
				}

				if (currentPosition.y < -2) {
					currentPosition.y = -2;
				}

				t1.position = currentPosition;


			}


			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				if (currentPosition.x > 3) {
					currentPosition.x = 3;
				}

				if (currentPosition.x < -3) {
					currentPosition.x = -3;
				}


				if (currentPosition.y > 3) {
					currentPosition.y = 3;
				}

				if (currentPosition.y < -3) {
					currentPosition.y = -3;
				}

				t1.position = currentPosition;
				
				

			}


			if (camera.orthographicSize >= 11 && camera.orthographicSize<12) {
				if (currentPosition.x > 3) {
					currentPosition.x = 3;
				}

				if (currentPosition.x < -3) {
					currentPosition.x = -3;
				}


				if (currentPosition.y > 4) {
					currentPosition.y = 4;
				}

				if (currentPosition.y < -4) {
					currentPosition.y = -4;
				}

				t1.position = currentPosition;



			}


			if (camera.orthographicSize >= 10 && camera.orthographicSize<11) {
				if (currentPosition.x > 4) {
					currentPosition.x = 4;
				}

				if (currentPosition.x < -4) {
					currentPosition.x = -4;
				}


				if (currentPosition.y > 5) {
					currentPosition.y = 5;
				}

				if (currentPosition.y < -5) {
					currentPosition.y = -5;
				}

				t1.position = currentPosition;
		

			}


			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				if (currentPosition.x > 4) {
					currentPosition.x = 4;
				}

				if (currentPosition.x < -4) {
					currentPosition.x = -4;
				}


				if (currentPosition.y > 6) {
					currentPosition.y = 6;
				}

				if (currentPosition.y < -6) {
					currentPosition.y = -6;
				}

				t1.position = currentPosition;

		
			}


			if (camera.orthographicSize >= 8 && camera.orthographicSize <9) {
				if (currentPosition.x > 5) {
					currentPosition.x = 5;
				}

				if (currentPosition.x < -5) {
					currentPosition.x = -5;
				}


				if (currentPosition.y > 7) {
					currentPosition.y = 7;
				}

				if (currentPosition.y < -7) {
					currentPosition.y = -7;
				}

				t1.position = currentPosition;

			}
		}		

		else {

			// While NewRay.flag is clear, each position that differs from TempPos is appended to
			// pos. The first move after a touch begins is always recorded, because i is -1 then. j
			// tracks i so ObjEnded starts from the latest entry.
			t1.position = currentPosition;
			if (!NewRay.flag) {


				if (i != -1) {
					if (t1.position != TempPos) {
						i = i + 1;
						TempPos = t1.position;
						pos [i] = TempPos;
					} 
				} 

				else {

					i = i + 1;
					TempPos = t1.position;
					pos [i] = TempPos;

				}
				j = i;


			}

			// Pair flags are refreshed on every drag frame, but a merge only happens when Join
			// runs after the release.
			JoiningFlag ();

	
			
	
		
		}
	}
	

	/// <summary>
	/// Places the released object. The board snaps to whole units. A piece is first rounded to
	/// whole x and y at z = -2, and then dropped to z = -1. When NewRay.flag is set, the piece is
	/// sent back through its recorded path instead.
	/// </summary>
	private void ObjEnded (Transform t1)
	{


		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);

		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);
		}

		if (t1.name != "GameObject") {
			
			// With NewRay.flag set, the piece goes back to TempPos if nothing was recorded, or
			// else to the rounded last recorded position.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
					
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
			} 
			
			else {
				
				t1.position = new Vector3 (x, y, -2);
				
			}				
			// The second pass steps j back up to two entries, falling back to scanPos when it
			// reaches -1. For example, with j = 4 the piece ends at the rounded pos[2]; with j = 1
			// it ends at scanPos. Either way z becomes -1 and NewRay.doray is cleared.
			if (NewRay.flag) {
				
				if (j == -1) {
					
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
					
				} else {
					
					j = j - 1;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					
					if (NewRay.flag) {
						if (j == -1) {
							
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
							
						} else {
							
							j = j - 1;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
							
						}
				
					}
					
					NewRay.doray = false;
				}
				
			} 
			
			else {
				// Without NewRay.flag, the piece keeps its rounded x and y and only its depth
				// changes to -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}


		}
	}


	/// <summary>
	/// Merges every group whose pair flags all hold. Each such group's pieces are reparented under
	/// the parent of that group's M transform, and its static bool is cleared so it is never merged
	/// again. When the last group goes, this method ends the level.
	/// </summary>
	private void Join ()
	{

		// tr ends up holding the parent used by the group merged last in this call. The final
		// block gathers everything from there under mid.
		Transform tr = plane;

		// The pair flags are refreshed here because the piece positions were just set by ObjEnded.
		JoiningFlag ();
		JoiningFlag ();

		if (dum && FuR && FbR && Fl1R && Fo1R) {
			
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.MuR.parent);

			
				// GetComponentsInChildren returns an array built before the loop, so reparenting
				// does not change what is visited. Any descendant with the same name as the H
				// transform is skipped, and only children tagged Run get their renderer turned on.
				foreach (Transform t1 in ForJoin200.HuR.transform.GetComponentsInChildren<Transform> ()) {
					if (t1.name != ForJoin200.HuR.transform.name) {
						t1.DetachChildren ();
						t1.parent = tr;

						if (t1.tag == "Run") 
							t1.renderer.enabled = true;
					}
				}
			

		
			foreach (Transform t1 in ForJoin200.HbR.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.HbR.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.Hl1R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Hl1R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.Ho1R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Ho1R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					// This group shows a different tag than its siblings: RunR here, and RunD and
					// RunU in two later groups.
					if (t1.tag == "RunR") 
						t1.renderer.enabled = true;
				}
			}

			dum = false;
		}


		
		if (hag && Fg2R) {

			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.Mg2R.parent);

			foreach (Transform t1 in ForJoin200.Hg2R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Hg2R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			hag = false;
		}


		if (hog && Fo2R && Fa1R) {
			
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.Mo2R.parent);


			foreach (Transform t1 in ForJoin200.Ho2R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Ho2R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}


			foreach (Transform t1 in ForJoin200.Ha1R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Ha1R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}


			hog = false;
		}


		if (lov && Fv1R && Fg1R) {

			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.Mv1R.parent);

			foreach (Transform t1 in ForJoin200.Hv1R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Hv1R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.Hg1R.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Hg1R.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}



			lov = false;
		}


		if (lup && FuD) {
			
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.MuD.parent);

			foreach (Transform t1 in ForJoin200.HuD.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.HuD.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			lup = false;
		}


		if (vol && FoD && FeD && Fo2D) {
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.MoD.parent);

			foreach (Transform t1 in ForJoin200.HoD.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.HoD.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "RunD") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.HeD.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.HeD.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.Ho2D.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Ho2D.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			vol = false;
		}


		if (wea && Fe3D && Fl2D) {

			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.Me3D.parent);


			foreach (Transform t1 in ForJoin200.He3D.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.He3D.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.Hl2D.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Hl2D.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "RunU") 
						t1.renderer.enabled = true;
				}
			}

			wea = false;
		}


		if (sna && Fn1D && FaD) {
			
			count++;
			if(count < w1){
				audio.clip = connect;
				audio.Play ();
			}

			tr = (ForJoin200.Mn1D.parent);


			foreach (Transform t1 in ForJoin200.Hn1D.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.Hn1D.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			foreach (Transform t1 in ForJoin200.HaD.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != ForJoin200.HaD.transform.name) {
					t1.DetachChildren ();
					t1.parent = tr;

					if (t1.tag == "Run") 
						t1.renderer.enabled = true;
				}
			}

			sna = false;
		}



		// The last merge reaches this block in the same call, because that call clears the final
		// bool while music is still true.
		if (!dum && !hag && !hog && !lov && !lup && !vol && !wea && !sna && music) {

		
			// Pinch zoom, the back button, the coin, bulb and hrajmudra objects, and BackClick are
			// all switched off so the finished board cannot be changed.
			pinch = gameObject.GetComponent <PinchZoom> ();
			pinch.enabled = false;

			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;

			hcoin.renderer.enabled = false;

			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;

			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;

			gameObject.GetComponent <BackClick>().enabled = false;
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


			// Everything under the last merged parent is moved under mid, except objects sharing
			// mid's name. mid and the plane are then centred and the zoom set to 12.
			foreach (Transform t1 in tr.transform.GetComponentsInChildren<Transform> ()) {
				if (t1.name != mid.name) {
					t1.DetachChildren ();
					t1.parent = mid;
				}
			}

			mid.position = new Vector3 (0f, 0f, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0f, 0f, plane.position.z);

			light.SetBool ("on", true);
			over = true;

			levelno = Application.loadedLevel + 1;

			
			// dowork is raised only on the first completion, using the same LevelCount test as the
			// coin grant in Update.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork=true;
			}


			FlurryManager.logEvent ("Level " + lno);



			// Only the first row matching the current username is updated, with the coin and hint
			// totals read when the query is sent.
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query1.FirstAsync().ContinueWith(t => {		
				ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
			});
		
		
		}

	}

	/// <summary>
	/// Refreshes the pair flags of every group still pending. Each flag needs the matching
	/// ForJoin200 distance below 0.6, the H collider's name equal to the expected string, and exact
	/// equality of one coordinate with the M transform. Flags ending in D compare x and flags
	/// ending in R compare y.
	/// </summary>
	private void JoiningFlag ()
	{
		if (lup) {
			// Positions are compared with ==, so the two coordinates must match exactly; a
			// distance under 0.6 alone is not enough.
			if (ForJoin200.DuD < 0.6 && ForJoin200.HuD.collider.name == "p") {
				if (ForJoin200.HuD.collider.transform.position.x == ForJoin200.MuD.position.x) {
					FuD = true;
				} else {
					FuD = false;
				}
			} else {
				FuD = false;
			}
		}




		if (vol) {
			if (ForJoin200.DoD < 0.6 && ForJoin200.HoD.collider.name == "l1") {
				if (ForJoin200.HoD.collider.transform.position.x == ForJoin200.MoD.position.x) {
					FoD = true;
				} else {
					FoD = false;
				}
			} else {
				FoD = false;
			}

			if (ForJoin200.DeD < 0.6 && ForJoin200.HeD.collider.name == "m1") {
				if (ForJoin200.HeD.collider.transform.position.x == ForJoin200.MeD.position.x) {
					FeD = true;
				} else {
					FeD = false;
				}
			} else {
				FeD = false;
			}

			if (ForJoin200.Do2D < 0.6 && ForJoin200.Ho2D.collider.name == "r") {
				if (ForJoin200.Ho2D.collider.transform.position.x == ForJoin200.Mo2D.position.x) {
					Fo2D = true;
				} else {
					Fo2D = false;
				}
			} else {
				Fo2D = false;
			}
		} 




		if (wea) {
			if (ForJoin200.De3D < 0.6 && ForJoin200.He3D.collider.name == "a2") {
				if (ForJoin200.He3D.collider.transform.position.x == ForJoin200.Me3D.position.x) {
					Fe3D = true;
				} else {
					Fe3D = false;
				}
			} else {
				Fe3D = false;
			}

			if (ForJoin200.Dl2D < 0.6 && ForJoin200.Hl2D.collider.name == "e4") {
				if (ForJoin200.Hl2D.collider.transform.position.x == ForJoin200.Ml2D.position.x) {
					Fl2D = true;
				} else {
					Fl2D = false;
				}
			} else {
				Fl2D = false;
			}
		}




		if (sna) {
			if (ForJoin200.Dn1D < 0.6 && ForJoin200.Hn1D.collider.name == "a") {
				if (ForJoin200.Hn1D.collider.transform.position.x == ForJoin200.Mn1D.position.x) {
					Fn1D = true;
				} else {
					Fn1D = false;
				}
			} else {
				Fn1D = false;
			}

			if (ForJoin200.DaD < 0.6 && ForJoin200.HaD.collider.name == "p1") {
				if (ForJoin200.HaD.collider.transform.position.x == ForJoin200.MaD.position.x) {
					FaD = true;
				} else {
					FaD = false;
				}
			} else {
				FaD = false;
			}
		}


		
		// Groups that are already merged are skipped, so their flags keep their last values. Join
		// never reads them again, because the group bool guards each merge.
		if (dum) {
			if (ForJoin200.DuR < 0.6 && ForJoin200.HuR.collider.name == "m") {
				if (ForJoin200.HuR.collider.transform.position.y == ForJoin200.MuR.position.y) {
					FuR = true;
				} else {
					FuR = false;
				}
			} else {
				FuR = false;
			}

			if (ForJoin200.DbR < 0.6 && ForJoin200.HbR.collider.name == "l1") {	
				if (ForJoin200.HbR.collider.transform.position.y == ForJoin200.MbR.position.y) {
					FbR = true;
				} else {
					FbR = false;
				}
			} else {
				FbR = false;
			}

			if (ForJoin200.Dl1R < 0.6 && ForJoin200.Hl1R.collider.name == "e1") {
				if (ForJoin200.Hl1R.collider.transform.position.y == ForJoin200.Ml1R.position.y) {
					Fl1R = true;
				} else {
					Fl1R = false;
				}
			} else {
				Fl1R = false;
			}

			if (ForJoin200.Do1R < 0.6 && ForJoin200.Ho1R.collider.name == "r2") {
				if (ForJoin200.Ho1R.collider.transform.position.y == ForJoin200.Mo1R.position.y) {
					Fo1R = true;
				} else {
					Fo1R = false;
				}
			} else {
				Fo1R = false;
			}
		}



		
		if (hag) {
			if (ForJoin200.Dg2R < 0.6 && ForJoin200.Hg2R.collider.name == "r1") {
				if (ForJoin200.Hg2R.collider.transform.position.y == ForJoin200.Mg2R.position.y) {
					Fg2R = true;
				} else {
					Fg2R = false;
				}
			} else {
				Fg2R = false;
			}
		}



		
		if (hog) {
			if (ForJoin200.Do2R < 0.6 && ForJoin200.Ho2R.collider.name == "g") {
				if (ForJoin200.Ho2R.collider.transform.position.y == ForJoin200.Mo2R.position.y) {
					Fo2R = true;
				} else {
					Fo2R = false;
				}
			} else {
				Fo2R = false;
			}

			if (ForJoin200.Da1R < 0.6 && ForJoin200.Ha1R.collider.name == "r3") {
				if (ForJoin200.Ha1R.collider.transform.position.y == ForJoin200.Ma1R.position.y) {
					Fa1R = true;
				} else {
					Fa1R = false;
				}
			} else {
				Fa1R = false;
			}
		} 
		


		
		if (lov) {
			if (ForJoin200.Dv1R < 0.6 && ForJoin200.Hv1R.collider.name == "e4") {
				if (ForJoin200.Hv1R.collider.transform.position.y == ForJoin200.Mv1R.position.y) {
					Fv1R = true;
				} else {
					Fv1R = false;
				}
			} else {
				Fv1R = false;
			}

			if (ForJoin200.Dg1R < 0.6 && ForJoin200.Hg1R.collider.name == "o4") {
				if (ForJoin200.Hg1R.collider.transform.position.y == ForJoin200.Mg1R.position.y) {
					Fg1R = true;
				} else {
					Fg1R = false;
				}
			} else {
				Fg1R = false;
			}
		} 

	}

}

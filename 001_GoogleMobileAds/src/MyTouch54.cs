/*
 * Runs one puzzle level where a single touch drags pieces or pans a board, snaps them to whole
 * units, and merges groups of pieces once they line up. Update reads one touch, raycasts when it
 * begins, and hands the touched object's parent to ObjBegan, ObjMove and ObjEnded. A release arms
 * a short frame delay, after which Join runs. JoiningFlag turns distances and anchor transforms
 * published as statics on ForJoin54 into per-pair alignment flags, and Join reparents each
 * matching group so it moves as one. When all seven groups are merged, Join plays the win
 * sequence, flags the level for a reward and pushes coin and hint totals to a Parse table.
 */
using UnityEngine;
using Parse;

public class MyTouch54 : MonoBehaviour
{
	/// <summary>
	/// There are seven static group flags, one per join the level needs. Each starts true in Start
	/// and is cleared by Join once its group is merged. Update stops taking drags when all are
	/// false. Static fields keep their values across scene loads, which is why Start resets them.
	/// </summary>
	public static bool cha;
	public static bool fig;
	public static bool batt;
	public static bool mass;
	public static bool con;
	public static bool qua;
	public static bool war;


	/// <summary>
	/// Per-pair alignment flags written by JoiningFlag. Join merges a group only when every flag it
	/// tests is true; for example, mass needs both Fa1R and Fc2R, and con needs FoD, FfD and Fi1D.
	/// </summary>
	private bool FhR = false;
	private bool FiR = false;
	private bool Ft2R = false;
	private bool Fa1R = false;
	private bool Fc2R = false;
	private bool FoD = false;
	private bool FfD = false;
	private bool Fi1D = false;
	private bool FuD = false;
	private bool FaD = false;
	private bool Fr1D = false;
	private bool Fa1D=false;



	/// <summary>
	/// i is the index of the last position written into pos during the current drag, or -1 when
	/// none has been written. j is the last index recorded while NewRay.flag was false, and
	/// ObjEnded walks it backwards to undo a move.
	/// </summary>
	private int i = -1;
	private int j;

	/// <summary>
	/// One-shot guard so the win sequence in Join runs only once.
	/// </summary>
	private bool music;

	private bool isdown = false;
	/// <summary>
	/// scanPos is where the piece was when the touch began and is the last fallback when undoing a
	/// drag. screenPoint keeps its screen depth so later touches map back onto the same plane.
	/// offset keeps the grab point under the finger. TempPos is the last distinct position
	/// recorded.
	/// </summary>
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;

	private float l = 0;


	/// <summary>
	/// The parent of the touched collider, not the collider itself, is what gets moved, so after
	/// Join reparents pieces under one parent they are dragged together.
	/// </summary>
	private Transform t;

	/// <summary>
	/// mov drops to false while two or more fingers are down and becomes true again only when every
	/// finger lifts. A pinch that ends with one finger still down therefore does not turn into a
	/// drag.
	/// </summary>
	private bool mov;
	ParticleEmitter p, p1, p2, p3;


	Transform level;
	Transform plane;
	private PinchZoom pinch;

	/// <summary>
	/// Nulled before each raycast, so the Moved, Stationary and Ended phases do nothing when the
	/// touch began on empty space.
	/// </summary>
	private GameObject g;



	/// <summary>
	/// Path of distinct positions a dragged piece passed through, refilled from index 0 after each
	/// new piece touch; it has room for 5000 entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// The connect sound plays for a join only while count is below w1. Joins 1 to 6 play it; the
	/// seventh does not.
	/// </summary>
	int w1 = 7;
	private float dist;
	/// <summary>
	/// over starts the end-of-level frame timer in Update. work gates all touch handling and is
	/// cleared when the level-complete panel is shown.
	/// </summary>
	public static bool over,work;

	private int timer;
	private Animator light;

	public Transform mid;

	/// <summary>
	/// Build index of the next level, written on both the reward path in Update and the win path in
	/// Join.
	/// </summary>
	public static int levelno;
	private int count=0;

	public AudioClip connect,success;

	/// <summary>
	/// w is armed when a touch ends, and wait counts frames while it is set. Join runs on the
	/// Update where wait reaches 6, the sixth frame after the release, and then both reset.
	/// </summary>
	int wait=0;
	bool w=false;
	GameObject back,hcoin,bulb,rajmudra;
	int lno,coin;

	void Start ()
	{
		// Objects are looked up by name, so each name must exist in the scene. GameObject.Find
		// returns null for a missing one, and the chained GetComponent calls then throw.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		war = true;
		qua = true;
		con = true;
		mass = true;
		batt = true;
		fig = true;
		cha = true;

		FhR = false;
		FiR = false;
		Ft2R = false;
		Fa1R = false;
		Fc2R = false;
		FoD = false;
		FfD = false;
		Fi1D = false;
		FuD = false;
		FaD = false;
		Fr1D = false;
		Fa1D=false;
		
		music = true;

		// Build index of this level, used later as the analytics event name.
		lno=Application.loadedLevel;
		print (lno);
		// The end-of-level particle emitters stay off and invisible until Join's win sequence
		// turns them on.
		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;
		
		count=0;

		mov = true;
		
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}


	void Update ()
	{
		// This reward path is triggered by soldavik_demo.incr_coin, and coins are added only if
		// the saved LevelCount does not exceed this level's index. Example: on build index 3 with
		// LevelCount 3, 5 coins are added and LevelCount becomes 4. Replaying with LevelCount 4
		// adds nothing. The trigger is cleared either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
						coin=coin+5;
						PlayerPrefs.SetInt("LevelCount", levelno);
						PlayerPrefs.SetInt("coins",coin);
						PlayerPrefs.Save();
						level_select.go=true;
			}
						soldavik_demo.incr_coin=false;
		}
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join ();
			wait=0;
			w=false;
		}
		// Once the win sequence sets over, the level-complete animator is switched on at frame
		// 181. Clearing work there also ends touch handling.
		if (over)
				timer++;
		if (timer > 180) {
				over = false;
				work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		
			
			if (Input.touchCount == 0)
				mov = true;

			if (Input.touchCount >= 2) {
				mov = false;
			}
			
	
			
			
			// Once all seven groups are merged, no drag is processed.
			if (!cha && !fig && !batt && !mass && !con && !qua && !war)
				return;


			
		
		if (mov && work) {

		if (Input.touchCount == 1) {
			Touch key= Input.GetTouch(0);
			
			// At touch start the hit object's name decides the handling. The listed UI names are
			// ignored, and for a Plane its parent is dragged. For any other collider the parent is
			// dragged unless it is one of the named UI containers, which keep their position.
			if (key.phase == TouchPhase.Began) {

					Ray ray = Camera.main.ScreenPointToRay(key.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;

							if (g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" &&  g.name!="next" && g.name!="replay" && g.name!="play") {
									t = g.transform.parent;
							// Resetting i and j starts a fresh undo path for this piece; a Plane
							// touch keeps the old values.
							i=j=-1;
							print (t.name);
									
									if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
											t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									else {
											// Pieces sit at z -2 while held; ObjEnded puts them
											// back at z -1.
											t.position = new Vector3 (t.position.x, t.position.y, -2);
											ObjBegan (t);
									}
							}
							if (g.name == "Plane") {
									t = g.transform.parent;
									ObjBegan (t);
							}
							

					}

			}

			// The Moved and Stationary phases repeat the Began filtering on the stored g and t. A
			// held piece therefore keeps following the finger, and ObjMove keeps recording and
			// rechecking alignment even while the finger rests.
			if (g != null && key.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" &&  g.name!="next" && g.name!="replay" && g.name!="play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjMove (t);
						}
				}
				if (g.name == "Plane")
						ObjMove (t);
			}

			if (g != null && key.phase == TouchPhase.Stationary) {
					if (g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" &&  g.name!="next" && g.name!="replay" && g.name!="play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjMove (t);
						}
				}
				if (g.name == "Plane")
						ObjMove (t);
			}

			// Release snaps or settles the object, then arms the delayed call to Join.
			if (g != null && key.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" &&  g.name!="next" && g.name!="replay" && g.name!="play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							else {
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjEnded (t);
							}
					}
					if (g.name == "Plane")
							ObjEnded (t);
				
				w=true;
				
				}
		}


	}

	}




	/// <summary>
	/// Records the start position and the offset between the object and the touch, with the touch
	/// projected at the object's own screen depth. ObjMove adds this offset back so the grabbed
	/// spot stays under the finger instead of the object's centre jumping to it.
	/// </summary>
	private void ObjBegan (Transform t1)
	{
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);
			offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	/// <summary>
	/// Maps the touch to world space at the depth saved by ObjBegan and adds the grab offset. The
	/// object named GameObject is clamped by this camera's orthographic size, and a larger size
	/// gives a tighter box. Size 12.5 allows x and y in -3..3, size 10.5 allows x in -4..4 and y in
	/// -5..5, and any size above 14.4 pins it to the origin. Sizes outside 8..15 match no branch,
	/// so it does not move. Any other object follows the finger freely and its path is recorded.
	/// </summary>
	private void ObjMove (Transform t1)
	{
		Vector3 point = new Vector3 (Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (point)+offset;
		

		if (t1.name == "GameObject") {

				if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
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

				if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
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

				if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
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

				if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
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

				if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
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

				if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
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
				if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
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
				if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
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

				// While NewRay.flag is false, each position that differs from the last one
				// recorded is appended to pos, and j follows i. While the flag is true, recording
				// stops, so j keeps the last position reached before the flag rose.
				if (!NewRay.flag) {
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
				// Alignment is rechecked on every move, so the pair flags track the piece while it
				// is dragged.
				JoiningFlag();
			
		}
	}
	/// <summary>
	/// The object named GameObject snaps to whole units. A piece keeps its rounded x and y unless
	/// NewRay.flag is set, in which case it is sent back along its recorded path. Either way the
	/// piece ends at z -1 and NewRay.doray is cleared.
	/// </summary>
	private void ObjEnded (Transform t1)
	{
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);

		if (t1.name == "GameObject") {
				t1.position = new Vector3 (x, y, t1.position.z);
		}

		if (t1.name != "GameObject") {
				if (NewRay.flag) {
						if (j == -1)
								t1.position = TempPos;
						else
								t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				} else
						t1.position = new Vector3 (x, y, -2);

				// With the flag set, the piece ends two recorded steps before j, falling back to
				// scanPos when the path runs out. For example, j=4 ends at rounded pos[2], j=1
				// ends at scanPos, and j=-1 (nothing recorded) returns it to TempPos, its start
				// position.
				if (NewRay.flag) {
						if (j == -1) {
								
								t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
								NewRay.doray = false;
						} else {
								j--;
								t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
								if (NewRay.flag) {
										if (j == -1) {
												
												t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
										} else {
												j--;
												t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
										}
										
								}

								NewRay.doray = false;
				
						}
				} else {
						t1.position = new Vector3 (t1.position.x, t.position.y, -1);
						NewRay.doray = false;
				}

		}
		
	}
	
	/// <summary>
	/// Merges every group whose pair flags are all set. Each transform under the group's H object
	/// (HhR, HiR and so on) is moved under the parent of the matching M object, so the whole group
	/// is dragged as one from then on. JoiningFlag runs first so the flags reflect where pieces
	/// settled.
	/// </summary>
	private void Join ()
	{
		Transform Parentt=plane;
		
		JoiningFlag ();
		JoiningFlag ();
		
		
		Transform[] children;
		
		if (cha && FhR) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Parentt = ForJoin54.MhR.parent;	
			// GetComponentsInChildren includes the root, which the name test skips. The array is
			// taken before the loop, so detaching each child's own children still leaves them in
			// the array. Every descendant therefore ends up directly under Parentt, and those
			// tagged Run become visible.
			children = ForJoin54.HhR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin54.HhR.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			cha = false;

		}
		
		
		
		if (fig && FiR) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Parentt = ForJoin54.MiR.parent;	
			children = ForJoin54.HiR.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children)
			{
				if (child.name != ForJoin54.HiR.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			fig = false;
		}
		
		
		
		if (batt && Ft2R) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Parentt = ForJoin54.Mt2R.parent;	
			children = ForJoin54.Ht2R.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children)
			{
				if (child.name != ForJoin54.Ht2R.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			batt = false;
		}
		
		
		// mass, con and qua each need two or three pairs aligned at once. They pull all of their H
		// objects under the first anchor's parent.
		if (mass && Fa1R && Fc2R) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Parentt = ForJoin54.Ma1R.parent;	
			children = ForJoin54.Ha1R.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.Ha1R.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
				    if(child.tag=="Run")
					child.renderer.enabled=true;
		}
				
			}
			children = ForJoin54.Hc2R.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children)
			{
				if (child.name != ForJoin54.Hc2R.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
				    if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			mass = false;
		}
		
		
		if (con && FoD && FfD && Fi1D) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Parentt = ForJoin54.MoD.parent;	
			children = ForJoin54.HoD.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.HoD.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			children = ForJoin54.HfD.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.HfD.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			children = ForJoin54.Hi1D.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.Hi1D.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					// For this H object, only renderers tagged RunL are made visible.
					if(child.tag=="RunL")
					child.renderer.enabled=true;
				}
			}
			con = false;
		}
		
		
		if (qua && FuD && FaD && Fr1D) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Parentt = ForJoin54.MuD.parent;	
			children = ForJoin54.HuD.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.HuD.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			children = ForJoin54.HaD.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.HaD.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					// For this H object, only renderers tagged RunU are made visible.
					if(child.tag=="RunU")
					child.renderer.enabled=true;
				}
			}
			children = ForJoin54.Hr1D.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.Hr1D.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			qua = false;
		}

		if(war && Fa1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			 Parentt = ForJoin54.Ma1D.parent;	
			children = ForJoin54.Ha1D.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform child in children) {
				if (child.name != ForJoin54.Ha1D.transform.name) {
					child.DetachChildren ();
					child.parent = Parentt;
					if(child.tag=="Run")
					child.renderer.enabled=true;
				}
			}
			war = false;
		}
		
		// The win sequence runs once, in the call that merges the last group. It stops pinch zoom
		// and back handling, hides the on-screen buttons, plays the success clip and starts the
		// particles.
		if (!cha && !fig && !batt && !mass && !con && !qua && !war && music) {
			pinch=this.GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;bulb.collider.enabled=false;
			this.gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip=success;
			audio.Play();
			p.enabled=true;p.renderer.enabled=true;
			p1.enabled=true;p1.renderer.enabled=true;
			p2.enabled=true;p2.renderer.enabled=true;
			p3.enabled=true;p3.renderer.enabled=true;
			// Parentt is the parent of the last group merged in this call. Everything under it is
			// flattened under mid, then mid, the plane and the camera size are reset so the
			// finished picture is centred.
			children=Parentt.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			}
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
				// soldavik_demo.dowork is raised only when the level had not been cleared before, the
				// same test that guards the coin award.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
								soldavik_demo.dowork=true;
			}

			// Analytics event named after this level's build index, for example "Level 3".
			FlurryManager.logEvent("Level " + lno);
			// Both totals are read from PlayerPrefs before the query starts, so the continuation
			// only uses the captured values. Inside it, t is the query task, not the dragged
			// transform field. The first UserDataTable row whose user_name matches the current
			// Parse user gets both totals and is saved.
			var myPost = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			myPost.FirstAsync().ContinueWith(t =>
			{ 
			ParseObject updatepost = t.Result;
			updatepost["total_coin_count"] = totalCoins;
			updatepost["total_hint_used_count"] = totalHints;
			updatepost.SaveAsync();
			});
		}
		
	}
	
	/// <summary>
	/// Recomputes the pair flags of every group not yet merged, using statics on ForJoin54. A pair
	/// counts as aligned when its distance value is below 0.6, the H object's collider has the
	/// expected name, and that collider's position equals the M anchor on one axis. Pairs in con,
	/// qua and war compare x, while cha, fig, batt and mass compare y. The test is exact float
	/// equality, so 2.0 against 2.01 does not count.
	/// </summary>
	void JoiningFlag ()
	{
		
		if (con) {
			
			if (ForJoin54.DoD < .6 && ForJoin54.HoD.collider.name == "n") {
				
				if (ForJoin54.HoD.collider.transform.position.x == ForJoin54.MoD.position.x) {
					FoD = true;
				} else
					FoD = false;
				
			} else
				FoD = false;

			if (ForJoin54.DfD < .6 && ForJoin54.HfD.collider.name == "l") {		
				if (ForJoin54.HfD.collider.transform.position.x == ForJoin54.MfD.position.x) {
					FfD = true;
				} else
					FfD = false;
				
			} else
				FfD = false;

			if (ForJoin54.Di1D < .6 && ForJoin54.Hi1D.collider.name == "c1") {			
				if (ForJoin54.Hi1D.collider.transform.position.x == ForJoin54.Mi1D.position.x) {
					Fi1D = true;
				}
				else
					Fi1D = false;
				
			} else
				Fi1D = false;
			
			
		}
		
		if (qua) {
			
			if (ForJoin54.DuD < .6 && ForJoin54.HuD.collider.name == "a") {			
				if (ForJoin54.HuD.collider.transform.position.x == ForJoin54.MuD.position.x) {
					FuD = true;
				} else
					FuD = false;
				
			} else
				FuD = false;

			if (ForJoin54.DaD < .6 && ForJoin54.HaD.collider.name == "r") {
				
				if (ForJoin54.HaD.collider.transform.position.x == ForJoin54.MaD.position.x) {
					FaD = true;
				}
				else
					FaD = false;
				
			} else
				FaD = false;

			if (ForJoin54.Dr1D < .6 && ForJoin54.Hr1D.collider.name == "e3") {
				
				if (ForJoin54.Hr1D.collider.transform.position.x == ForJoin54.Mr1D.position.x) {
					Fr1D = true;
				} else
					Fr1D = false;
				
			} else
				Fr1D = false;
			
		}

		if (war) {
			if (ForJoin54.Da1D < .6 && ForJoin54.Ha1D.collider.name == "r2") {
				
				if (ForJoin54.Ha1D.collider.transform.position.x == ForJoin54.Ma1D.position.x) {
					Fa1D = true;
				} else
					Fa1D = false;
				
			} else
				Fa1D = false;

		}
		
		if (cha) {
			
			if (ForJoin54.DhR < .6 && ForJoin54.HhR.collider.name == "a3") {
				
				if (ForJoin54.HhR.collider.transform.position.y == ForJoin54.MhR.position.y) {
					FhR = true;
				}
				else
					FhR = false;
				
			} else
				FhR = false;
			
			
		}
		
		if (fig) {
			
			if (ForJoin54.DiR < .6 && ForJoin54.HiR.collider.name == "g") {
				
				if (ForJoin54.HiR.collider.transform.position.y == ForJoin54.MiR.position.y) {
					FiR = true;
				} else
					FiR = false;
				
			} else
				FiR = false;
			
			
		}
		
		if (batt) {
			
			if (ForJoin54.Dt2R < .6 && ForJoin54.Ht2R.collider.name == "t1") {
				
				if (ForJoin54.Ht2R.collider.transform.position.y == ForJoin54.Mt2R.position.y) {
					Ft2R = true;
				} else
					Ft2R = false;
				
			} else
				Ft2R = false;
			
			
		}
		
		if (mass) {

			
			if (ForJoin54.Da1R < .6 && ForJoin54.Ha1R.collider.name == "s") {
				
				if (ForJoin54.Ha1R.collider.transform.position.y == ForJoin54.Ma1R.position.y) {
					Fa1R = true;
				} else
					Fa1R = false;
				
			} else
				Fa1R = false;
			
			
			
			if (ForJoin54.Dc2R < .6 && ForJoin54.Hc2R.collider.name == "r1") {
				
				if (ForJoin54.Hc2R.collider.transform.position.y == ForJoin54.Mc2R.position.y) {
					Fc2R = true;
				} else
					Fc2R = false;
				
			} else
				Fc2R = false;
		}
		
		
		
		
	}

}

/*
 * Lets the player drag puzzle pieces and the board with one finger, snaps them into place on
 * release, and checks which groups of pieces now fit together. Update follows a touch from Began
 * through Moved or Stationary to Ended, raycasting once at the start and routing the hit object's
 * parent to ObjBegan, ObjMove and ObjEnded. Six static group flags start true. Join runs a few
 * frames after each release, refreshes the per-piece match flags through JoiningFlag, and merges
 * every group whose pieces all match. When no group is left open, Join plays the finish effects,
 * locks input, starts an end timer and saves progress locally and to Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch72 : MonoBehaviour {

	/// <summary>
	/// Set to -1 at each new grab, meaning nothing is recorded yet in pos for this drag; j copies
	/// it after each recording step.
	/// </summary>
	private int i = -1;
	private int j;

	/// <summary>
	/// Compared as count &lt; 8 after count is incremented, so the connect sound plays for joins
	/// one through seven only.
	/// </summary>
	private int w1 = 8;

	/// <summary>
	/// Positions of the held piece during one drag, one entry per change. Only the index is reset
	/// between drags, so stale entries stay beyond it.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// One flag per piece group, true while that group is unjoined. Join clears a flag once the
	/// group merges, and all six false means the level is finished.
	/// </summary>
	public static bool refr;
	public static bool heaa;
	public static bool bir;
	public static bool hea;
	public static bool ven;
	public static bool mon;

	/// <summary>
	/// Match flags for single pieces, recomputed by JoiningFlag. A group merges only when every
	/// flag of that group is true.
	/// </summary>
	bool FeR, FiR, Fe2R, FtR, Fe3R, Fa2R, Fr6R,FeD,Fe2D,Fi2D,Fl2D,FnD,Fo2D ;

	bool music;

	bool isdown;
	/// <summary>
	/// Grab state set in ObjBegan: the piece position at touch start, its screen-space depth, and
	/// the world offset from the finger to the piece.
	/// </summary>
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;

	Transform t;
	/// <summary>
	/// Goes false as soon as two or more fingers are down and true again only when none are. A
	/// pinch therefore cannot turn into a drag until every finger has lifted.
	/// </summary>
	bool mov;

	ParticleEmitter p,p1,p2,p3;

	Transform level;
	Transform plane;
	PinchZoom pinch;

	GameObject g;

	float dist;

	/// <summary>
	/// over starts the end timer once the level is complete. work gates all touch handling and is
	/// cleared when that timer fires.
	/// </summary>
	public static bool over,work;

	int timer;

	Animator light;
	public Transform mid;

	public static int levelno;

	int count;

	/// <summary>
	/// After a release, w is raised and wait counts frames until Join runs.
	/// </summary>
	int wait;

	bool w;

	public AudioClip connect,success;

	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;

	/// <summary>
	/// Every named object must exist in the scene, because each found reference is dereferenced at
	/// once.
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

		// Static fields keep their values across scene loads, so every group is reopened and every
		// piece flag cleared here on each start.
		mon = ven = hea = bir = heaa = refr = true;

		FeR = FiR = Fe2R = FtR = Fe3R = Fa2R = Fr6R = FeD=Fe2D=Fi2D=Fl2D=FnD=Fo2D= false;

		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// The four end effects stay hidden and inactive until the completion branch of Join
		// enables them.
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

	// Update is called once per frame
	void Update () 
	{


		// Awards 5 coins only when the saved LevelCount is not past this level. Example:
		// loadedLevel 3 and LevelCount 3 gives +5 coins and LevelCount 4; a replay then reads 4 >
		// 3 and awards nothing. The trigger is cleared in both cases.
		if (soldavik_demo.incr_coin) 
		{

			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();

				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}

		// w is raised in the frame a touch ends, after this check has already run. wait then
		// reaches 6 in the sixth frame after that, so Join runs then.
		if (w == true) {
			wait++;
		}

		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}

		// Counts frames once over is set. On the frame the count reaches 181, input stops and the
		// level-complete animation is switched on.
		if (over == true) {
			timer++;
		}

		if (timer > 180) 
		{
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}



		int nbTouches = Input.touchCount;

		if(nbTouches ==0)
			mov = true;

		if(nbTouches >= 2)
			mov=false;

		// Once all six groups are joined, touch handling is skipped completely.
		if (refr == false && heaa == false && bir == false && hea == false && ven == false && mon == false) {

		}

		else
			if (mov == true) {
				if (work == true) {
					// Only single-finger input moves anything, and it always reads the first
					// touch.
					if (nbTouches == 1) {
						Touch touch = Input.GetTouch(0);
		
						// The collider hit is usually a child. Its parent is the unit that moves,
						// except for the excluded collider names, which never move their parent.
						if (touch.phase == TouchPhase.Began) 
						{

							Ray ray = Camera.main.ScreenPointToRay (touch.position);
							RaycastHit hit;

							// Cleared first so that a Began that hits nothing makes the later
							// phases of this touch do nothing.
							g = null;
							if (Physics.Raycast (ray, out hit)) {
								g = hit.collider.gameObject;
								if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay"&&g.name!="play") {
									t = g.transform.parent;
								
									// Starts a fresh path record for the new drag.
									i = j = -1;

									print (t.name);
								
									// Parents with these names are left where they are. Any other
									// parent is lifted to z -2 while held, and ObjEnded sets it
									// back to z -1.
									if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"||t.name=="Hint"||t.name=="ref"||t.name == "loading") {
										t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
									} else {
										t.position = new Vector3 (t.position.x, t.position.y, -2);
										ObjBegan (t);
									}
								}
		
								// A hit on "Plane" drags its parent without the z lift. ObjMove
								// clamps that parent only if it is named "GameObject".
								if (g.name == "Plane") {
									t = g.transform.parent;
									ObjBegan (t);
								}
							} 
						} 


						// Moved and Stationary both call ObjMove, so the held unit is repositioned
						// every frame the finger is down. The transform chosen at Began is reused.
						if (g != null && touch.phase == TouchPhase.Moved) {
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay"&&g.name!="play") {
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"||t.name=="Hint"||t.name=="ref"||t.name == "loading") {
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
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay"&&g.name!="play") {
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"||t.name=="Hint"||t.name=="ref"||t.name == "loading") {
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

						// The release always schedules Join, even when the touched parent was a
						// fixed one and nothing moved.
						if (g != null && touch.phase == TouchPhase.Ended) {
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay"&&g.name!="play") {
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins"||t.name=="Hint"||t.name=="ref"||t.name == "loading") {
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
	}


	/// <summary>
	/// Stores the world offset between the piece and the finger at the piece's screen depth, so the
	/// piece keeps its grip point instead of jumping. Example: piece at (2,3) and finger mapping to
	/// (2.5,3.2) gives offset (-0.5,-0.2).
	/// </summary>
	void ObjBegan(Transform t1)    {

		scanPos = t1.position;    
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		TempPos= t1.position;

	}

	/// <summary>
	/// The target is the finger projected at the depth stored at grab time, plus the grab offset.
	/// The locals q and Border hide the fields of the same names.
	/// </summary>
	void ObjMove(Transform t1)
	{

		var q = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);

		var Border = Camera.main.ScreenToWorldPoint(q)+ offset;

		
		// The board is clamped to a window that widens as orthographicSize shrinks. Example: size
		// 12.5 allows x and y in ±3; size 9.5 allows x in ±4 and y in ±6; a size above 15 or below
		// 8 matches no band, and the board stays put.
		if (t1.name == "GameObject") 
		{
			// Sizes above 14.4 up to 15 pin the board at x and y 0. A size of exactly 14.4 falls
			// to the next band instead.
			if(camera.orthographicSize>14.4 &&camera.orthographicSize <=15)
			{
				if(Border.x>0)
				{
					Border.x=0;
				}
				if(Border.x<-0)
				{
					Border.x=-0;
				}

				if(Border.y>0)
				{
					Border.y=0;
				}
				if(Border.y < -0)
				{
					Border.y= -0;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=14 && camera.orthographicSize <=14.4)
			{
				if(Border.x>1)
				{
					Border.x=1;
				}
				if(Border.x<-1)
				{
					Border.x=-1;
				}
				
				if(Border.y>1)
				{
					Border.y=1;
				}
				if(Border.y < -1)
				{
					Border.y= -1;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=13 && camera.orthographicSize <14)
			{
				if(Border.x>2)
				{
					Border.x=2;
				}
				if(Border.x<-2)
				{
					Border.x=-2;
				}
				
				if(Border.y>2)
				{
					Border.y=2;
				}
				if(Border.y < -2)
				{
					Border.y= -2;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=12 && camera.orthographicSize <13)
			{
				if(Border.x>3)
				{
					Border.x=3;
				}
				if(Border.x<-3)
				{
					Border.x=-3;
				}
				
				if(Border.y>3)
				{
					Border.y=3;
				}
				if(Border.y < -3)
				{
					Border.y= -3;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=11 && camera.orthographicSize <12)
			{
				if(Border.x>3)
				{
					Border.x=3;
				}
				if(Border.x<-3)
				{
					Border.x=-3;
				}
				
				if(Border.y>4)
				{
					Border.y=4;
				}
				if(Border.y < -4)
				{
					Border.y= -4;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=10 && camera.orthographicSize <11)
			{
				if(Border.x>4)
				{
					Border.x=4;
				}
				if(Border.x<-4)
				{
					Border.x=-4;
				}
				
				if(Border.y>5)
				{
					Border.y=5;
				}
				if(Border.y < -5)
				{
					Border.y= -5;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=9 && camera.orthographicSize <10)
			{
				if(Border.x>4)
				{
					Border.x=4;
				}
				if(Border.x<-4)
				{
					Border.x=-4;
				}
				
				if(Border.y>6)
				{
					Border.y=6;
				}
				if(Border.y < -6)
				{
					Border.y= -6;
				}
				t1.position = Border;
			}

			if(camera.orthographicSize >=8 && camera.orthographicSize <9)
			{
				if(Border.x>5)
				{
					Border.x=5;
				}
				if(Border.x<-5)
				{
					Border.x=-5;
				}
				
				if(Border.y>7)
				{
					Border.y=7;
				}
				if(Border.y < -7)
				{
					Border.y= -7;
				}
				t1.position = Border;
			}
		}
		else 
		{
			// Other pieces follow the finger freely.
			t1.position = Border;


			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// marks the newest entry. While it is true, nothing is recorded, so j keeps pointing
			// at the last position reached with the flag false.
			if (NewRay.flag == false) {
				if (i == -1) {
					i = i + 1;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else {
					if (t1.position != TempPos) {
						i = i + 1;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
				}
				j = i;
			}
			// The match flags are refreshed on every move frame, not only in Join.
			JoiningFlag ();
		}
	}

	/// <summary>
	/// The local t hides the field t, which is why the field is reached later as this.t. When
	/// called from Update, t1 is that same field.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float t = Mathf.Round (t1.position.x);
		float r = Mathf.Round (t1.position.y);
		
		// The board snaps to whole-number x and y and keeps its z.
		if (t1.name == "GameObject") {
			t1.position = new Vector3(t, r, t1.position.z);
		}
		
		if (t1.name != "GameObject") {
			
			// With NewRay.flag set, the piece is sent back along its recorded path instead of
			// being dropped where it is.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position= TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			
			else
			{
				t1.position = new Vector3 (t, r, -2);
			}
			
			
			// Steps back one or two more recorded entries, falling back to the grab position at
			// index -1. Example: j = 4 moves j to 3 and then to 2, leaving the piece at the
			// rounded pos[2] with z -1; j = 0 goes straight to scanPos.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;

				} else {
					j=j-1;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
					if(NewRay.flag == true)
					{
						if (j == -1) {
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						} else {
							j=j-1;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					
					NewRay.doray=false;
				}

			}
			
			else
			{
				// The y is read from the same transform, which was already rounded, so this step
				// only lowers the piece to z -1. Every branch clears NewRay.doray.
				t1.position = new Vector3(t1.position.x,this.t.position.y,-1);
				NewRay.doray=false;
			}
			
			
			
		}
	}

	/// <summary>
	/// temp starts as the board and ends as the parent of whichever group merged last in this call.
	/// The completion step later reparents everything under that transform.
	/// </summary>
	void Join()
	{

		Transform temp=plane ;

		// The match flags are refreshed before any group test reads them.
		JoiningFlag ();
		JoiningFlag ();

		Transform[] allchilds ;

		// A merge moves every descendant of each moving piece under the anchor's parent.
		// GetComponentsInChildren includes the piece itself, so the name check skips it, and
		// DetachChildren flattens each descendant so all of them move across one by one. Only
		// descendants tagged "Run" get their renderer enabled.
		if (refr == true && FeR == true && FiR == true && Fe2R == true && FtR == true)
	    {
			count++;
			if(count < w1)
			{

			audio.clip = connect;
			audio.Play();

			
			}
			temp=ForJoin72.MeR.parent;

			allchilds = ForJoin72.HeR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.HeR.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.HiR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.HiR.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.He2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.He2R.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.HtR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.HtR.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			// Clearing the group flag makes this merge happen once and stops JoiningFlag from
			// updating this group's flags.
			refr = false;
		}


		if (heaa == true && Fe3R == true && Fa2R == true) 
		{

			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			
			}
			temp=ForJoin72.Me3R.parent;
			
			allchilds = ForJoin72.He3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.He3R.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.Ha2R.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			heaa = false;
		}

		if (bir == true && Fr6R == true) 
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			temp=ForJoin72.Mr6R.parent;
			
			allchilds = ForJoin72.Hr6R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.Hr6R.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			bir = false;
		}

		if (hea == true && FeD == true) 
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			temp=ForJoin72.MeD.parent;
			
			allchilds = ForJoin72.HeD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.HeD.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			hea = false;
		}

		
		
		if (ven == true && Fe2D == true && Fi2D == true && Fl2D==true) 
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			temp=ForJoin72.Me2D.parent;
			
			allchilds = ForJoin72.He2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.He2D.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.Hi2D.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					// This piece reveals descendants tagged "RunU" rather than "Run".
					if(child.tag=="RunU")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.Hl2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.Hl2D.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			ven = false;
			
			
		}



		if (mon == true && FnD == true && Fo2D==true) 
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			temp=ForJoin72.MnD.parent;
			
			allchilds = ForJoin72.HnD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.HnD.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					// This piece reveals descendants tagged "RunD" rather than "Run".
					if(child.tag=="RunD")
					child.renderer.enabled = true;
				}
			}
			
			allchilds = ForJoin72.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != ForJoin72.Ho2D.transform.name) {
					child.DetachChildren (); 
					child.parent = temp;
					
					if(child.tag=="Run")
					child.renderer.enabled = true;
				}
			}
			mon = false;
			
			
		}
		
		// music acts as a latch, so the finish sequence runs at most once per level start.
		if (refr == false && heaa == false && bir == false && hea == false && ven == false && mon == false && music == true) 
		{

			// Zoom, the back button and the hint and coin objects are switched off so the finished
			// layout cannot be changed.
			pinch = gameObject.GetComponent<PinchZoom>();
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
			
			// Everything under temp except mid is moved beneath mid, so the assembled result can
			// be recentred as one unit.
			allchilds = temp.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allchilds) {
				
				if (child.name != mid.name) {
					child.DetachChildren (); 
					child.parent = mid;
				}
			}

			// The assembly and board return to x and y 0, and the camera goes back to size 12,
			// inside the ±3 clamp band.
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);

			light.SetBool("on",true);
			over = true;
			
			levelno=Application.loadedLevel+1;

			// Sets the extra flag only on a first clear, using the same LevelCount test as the
			// coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}


			FlurryManager.logEvent("Level "+lno);
			// The player's row is found by username. Its coin and hint totals are overwritten with
			// the local PlayerPrefs values as they stand when the query is sent.
			var newQuery = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			newQuery.FirstAsync().ContinueWith(t =>
			{
				var s = t.Result;

				s["total_coin_count"] = totalCoins;

				s["total_hint_used_count"] = totalHints;
				s.SaveAsync();
			});
		}
	}


	/// <summary>
	/// A piece matches only while its group is open and three things hold: the ForJoin72 distance
	/// is below 0.6, the hit collider has the expected name, and the compared coordinate exactly
	/// equals the anchor's. Example: DeR 0.4, collider "f" and equal y values give FeR true, while
	/// DeR 0.7 gives false. Flags of groups already merged keep their last value.
	/// </summary>
	void JoiningFlag()
	{
		// The groups hea, ven and mon compare x positions. The groups refr, heaa and bir compare
		// y.
		if (hea == true) {
			if(ForJoin72.DeD < 0.6  && ForJoin72.HeD.collider.name == ("a3")) 
			{
				// The float comparison is exact, so only identical coordinates count, such as
				// those left by rounding in ObjEnded.
				if(ForJoin72.HeD.collider.transform.position.x == ForJoin72.MeD.position.x)
				{
					FeD=true;
				}
				else
				{
					FeD=false;
				}
				
	
			}
			else
			{
				FeD = false;
			}
		}

		if (ven == true) {
			if(ForJoin72.De2D < 0.6  && ForJoin72.He2D.collider.name == ("n2")) 
			{
				if(ForJoin72.He2D.collider.transform.position.x == ForJoin72.Me2D.position.x)
				{
					Fe2D=true;
				}
				else
				{
					Fe2D=false;
				}

				
				
			}
			else
			{
				Fe2D = false;
			}
			
			if(ForJoin72.Di2D < 0.6  && ForJoin72.Hi2D.collider.name == ("l")) 
			{
				if(ForJoin72.Hi2D.collider.transform.position.x == ForJoin72.Mi2D.position.x)
				{
					Fi2D=true;
				}
				else
				{
					Fi2D=false;
				}
				
				
			}
			else
			{
				Fi2D = false;
			}
			if(ForJoin72.Dl2D < 0.6  && ForJoin72.Hl2D.collider.name == ("o4")) 
			{
				if(ForJoin72.Hl2D.collider.transform.position.x == ForJoin72.Ml2D.position.x)
				{
					Fl2D=true;
				}
				else
				{
					Fl2D=false;
				}
				
				
			}
			else
			{
				Fl2D = false;
			}
		}


		if (mon == true) {
			if(ForJoin72.DnD < 0.6  && ForJoin72.HnD.collider.name == ("s")) 
			{
				if(ForJoin72.HnD.collider.transform.position.x == ForJoin72.MnD.position.x)
				{
					FnD=true;
				}
				else
				{
					FnD=false;
				}
				
			}
			else
			{
				FnD = false;
			}


			if(ForJoin72.Do2D < 0.6  && ForJoin72.Ho2D.collider.name == ("o3")) 
			{
				if(ForJoin72.Ho2D.collider.transform.position.x == ForJoin72.Mo2D.position.x)
				{
					Fo2D=true;
				}
				else
				{
					Fo2D=false;
				}
				
			}
			else
			{
				Fo2D = false;
			}
		}



		if (refr == true) {
			if(ForJoin72.DeR < 0.6  && ForJoin72.HeR.collider.name == ("f")) 
			{
				if(ForJoin72.HeR.collider.transform.position.y == ForJoin72.MeR.position.y)
				{
					FeR=true;
				}
				else
				{
					FeR=false;
				}
				
				
			}
			else
			{
				FeR = false;
			}
			
			if(ForJoin72.DiR < 0.6  && ForJoin72.HiR.collider.name == ("g")) 
			{
				if(ForJoin72.HiR.collider.transform.position.y == ForJoin72.MiR.position.y)
				{
					FiR=true;
				}
				else
				{
					FiR=false;
				}
				
			}
			else
			{
				FiR = false;
			}
			
			if(ForJoin72.De2R < 0.6  && ForJoin72.He2R.collider.name == ("r3")) 
			{
				if(ForJoin72.He2R.collider.transform.position.y == ForJoin72.Me2R.position.y)
				{
					Fe2R=true;
				}
				else
				{
					Fe2R=false;
				}
				
				
			}
			else
			{
				Fe2R = false;
			}
			
			if(ForJoin72.DtR < 0.6  && ForJoin72.HtR.collider.name == ("o2")) 
			{
				if(ForJoin72.HtR.collider.transform.position.y == ForJoin72.MtR.position.y)
				{
					FtR=true;
				}
				else
				{
					FtR=false;
				}
				
				
			}
			else
			{
				FtR = false;
			}
		}

		
		if(heaa == true)
		{
			if(ForJoin72.De3R < 0.6  && ForJoin72.He3R.collider.name == ("a2")) 
			{
				if(ForJoin72.He3R.collider.transform.position.y == ForJoin72.Me3R.position.y)
				{
					Fe3R=true;
				}
				else
				{
					Fe3R=false;
				}
			}
			else
			{
				Fe3R = false;
			}
			
			if(ForJoin72.Da2R < 0.6  && ForJoin72.Ha2R.collider.name == ("t4")) 
			{
				if(ForJoin72.Ha2R.collider.transform.position.y == ForJoin72.Ma2R.position.y)
				{
					Fa2R=true;
				}
				else
				{
					Fa2R=false;
				}
			}
			else
			{
				Fa2R = false;
			}
		}

		if(bir == true)
		{
			if(ForJoin72.Dr6R < 0.6  && ForJoin72.Hr6R.collider.name == ("d")) 
			{
				if(ForJoin72.Hr6R.collider.transform.position.y == ForJoin72.Mr6R.position.y)
				{
					Fr6R=true;
				}
				else
				{
					Fr6R=false;
				}
			}
			else
			{
				Fr6R = false;
			}

		}
	}
}

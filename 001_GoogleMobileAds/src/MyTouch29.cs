/*
 * Runs a drag-and-join puzzle level. Single-finger touches raycast into the scene, and the hit
 * object's parent is either dragged as a piece or, for the Plane, panned as a board whose range is
 * clamped by camera zoom. While a piece moves, ObjMove records its path in pos and calls
 * JoiningFlag, which sets one flag per piece from ForJoin29's static values. On release, ObjEnded
 * snaps the piece or steps it back along that path. Six frames later Update calls Join, which
 * merges every group whose pieces are all aligned. When all ten groups are merged, Join runs the
 * completion sequence once.
 */
using UnityEngine;
using Parse;

public class MyTouch29 : MonoBehaviour {
	
	
	/// <summary>
	/// One flag per piece group, set true in Start. Join clears a group's flag once its pieces are
	/// merged. Update handles touches only while at least one of the ten is still true, and
	/// JoiningFlag re-evaluates only groups whose flag is still true.
	/// </summary>
	public static bool fru;
	public static bool ant;
	public static bool eui;
	public static bool joy;
	public static bool dis;
	public static bool tru;
	public static bool ang;
	public static bool lov;
	public static bool sad;
	public static bool env;

	

	
	/// <summary>
	/// Per-piece alignment flags written by JoiningFlag and read by Join. A group merges only when
	/// every flag of that group is true at the moment Join runs.
	/// </summary>
	bool FuR;
	bool FaR; 
	bool Ft1R; 
	bool FcR; 
	bool Fa1R; 
	bool Fi2R; 

	bool Fu2R; 
	bool FlR; 

	bool Fo2R; 

	bool Fs4R; 

	bool Fr1R; 
	bool Fi5R;

	bool Fr2D; 

	bool FnD; 

	bool Fo1D; 

	bool Fa1D; 
	bool Fe2D;

	bool Fn2D; 


	/// <summary>
	/// Index of the last recorded drag position that ObjEnded may return the piece to. It is -1
	/// when nothing is recorded for the current drag.
	/// </summary>
	int j;
	/// <summary>
	/// Drag path of the current piece, with room for 5000 entries. ObjMove appends positions while
	/// NewRay.flag is false, and ObjEnded reads them back when stepping a piece back.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	
		/// <summary>
		/// Guards the completion sequence in Join so it runs once, even though Join keeps being
		/// called after every release.
		/// </summary>
		bool music;
		bool isdown;
		/// <summary>
		/// Index of the last written entry in pos. It is reset to -1 on each Began so every drag
		/// records a fresh path from pos[0].
		/// </summary>
		int i = -1;
		
		/// <summary>
		/// Piece position when the drag began. ObjEnded returns the piece to it when stepping back
		/// empties the recorded path.
		/// </summary>
		Vector3 scanPos;
		/// <summary>
		/// Difference between the grabbed object and the finger's world point at Began. ObjMove
		/// adds it back so the object keeps its grab point instead of jumping its centre under the
		/// finger.
		/// </summary>
		Vector3 offset;
		/// <summary>
		/// Screen-space position of the grabbed object at Began. Only its z, the depth, is reused
		/// to unproject later touch positions onto the same plane.
		/// </summary>
		Vector3 screenPoint;
		/// <summary>
		/// Last position stored in pos. ObjMove compares against it so a frame without movement
		/// adds no duplicate entry.
		/// </summary>
		Vector3 TempPos;
		Vector3 q;
		Vector3 Border;
		
		float l;

		private Transform t;
		/// <summary>
		/// Cleared while two or more fingers are down and set again only when all fingers lift.
		/// After a pinch, a drag cannot resume until the screen is released.
		/// </summary>
		private bool mov;

		private ParticleEmitter p;
		private ParticleEmitter p1;
		private ParticleEmitter p2;
		private ParticleEmitter p3;

		private Transform level;
		private Transform plane;
		
		private PinchZoom pinch;
		
		
		private GameObject g;
		
		private float dist;
		
		/// <summary>
		/// Set by Join at completion. Update then counts frames in timer until the level-complete
		/// animation is triggered.
		/// </summary>
		public static bool over;
		/// <summary>
		/// Set false when the level-complete animation is triggered, which stops all touch
		/// dragging.
		/// </summary>
		public static bool work;
		private int timer;
		
		private Animator light;

		public Transform mid;
		public static int levelno;
		
		/// <summary>
		/// Counts merged groups. It only limits how many merges play the connect sound.
		/// </summary>
		private int count;
		/// <summary>
		/// Frames counted since a touch ended. Join runs when it passes 5.
		/// </summary>
		private int wait;
		/// <summary>
		/// Set when a touch ends. It starts the wait counter that delays Join.
		/// </summary>
		private bool w;
		
		
		/// <summary>
		/// Merges play the connect sound while count is below this value. With 10, the first nine
		/// merges play it.
		/// </summary>
		private int w1 = 10;
		
		public AudioClip connect;
		public AudioClip success;
		GameObject back;
		GameObject hcoin;
		GameObject bulb;
		GameObject rajmudra;
		int lno;
	
		int coin;
		
		
		/// <summary>
		/// Looks up the scene objects by name, so each named object must exist when the level
		/// loads. It hides the four end-of-level particle emitters, marks all ten groups as pending
		/// and all piece flags as unaligned, and enables dragging.
		/// </summary>
		void Start () {
		
			back = GameObject.Find("previous");
			hcoin  = GameObject.Find("hcoin");
			bulb = GameObject.Find("bulb");
			rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();

		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light  = GameObject.Find("Blob Light Projector").GetComponent<Animator>() as Animator;
		
		
		env = sad = lov = ang = tru = dis = joy = eui = ant = fru = true;
		FuR = FaR = Ft1R = FcR = Fa1R = Fi2R = Fu2R = FlR = Fo2R = Fs4R = Fr1R = Fi5R = Fr2D = FnD = Fo1D= Fa1D = Fe2D = Fn2D = false; 
				music = true;
			
		lno = Application.loadedLevel;
		
		
		print(lno);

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
			
			// Takes a coin reward requested elsewhere through soldavik_demo.incr_coin and clears
			// the request, so it is handled only once.
			if(soldavik_demo.incr_coin == true){
			
							levelno = Application.loadedLevel + 1;
			 	

				coin = PlayerPrefs.GetInt("coins");
				
				
				
        
        // LevelCount holds the next level index to unlock, so coins are paid only on the first
        // completion. Example: LevelCount 3 on level 3 gives +5 coins and sets LevelCount to 4. A
        // later replay of level 3 checks 4 <= 3 and pays nothing.
        if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
        {
		coin = coin+5;
        PlayerPrefs.SetInt("LevelCount",levelno);
		PlayerPrefs.SetInt("coins",coin);
        PlayerPrefs.Save();
		
				level_select.go = true;
		}

			soldavik_demo.incr_coin = false;
			
			}
			
			
			
			// The counter increments before the release in this frame sets w. A touch ending in
			// frame N therefore gives wait 1 in frame N+1, and Join runs in frame N+6.
			if(w == true)
			{
				wait++;
			}
			
			if(wait > 5)
			{
				Join();
				wait = 0;
				w = false;
			}
			
			if(over == true)
			{
				timer++;
			}
			
			// Join sets over at completion. Once about 180 frames have passed, this shows the
			// LevelComplete animation and turns off touch handling through work.
			if(timer > 180)
			{
				over = false;
				work = false;
				level.GetComponent<Animator>().SetBool("on",true);
				onhit.isadd = true;
				
				
			}
			
			int fingers = Input.touchCount;
				
			if(fingers == 0)
			{
					mov = true;
			}
			
			if(fingers >= 2)
			{
				mov = false;
			}
		
			if ((fru) || (ant) || (eui) || (joy) || (dis) || (tru) || (ang) || (lov) || (sad) || (env)) {
			
			// Only one finger, outside a pinch and before level completion, can drag.
			if((mov == true) && (work == true) && (fingers == 1) ) 
			{
				
				
				Touch touch = Input.GetTouch(0);
			
				if (touch.phase == TouchPhase.Began) {
					
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					
					// g is cleared on every Began, so a touch that hits nothing leaves the later
					// phases of this touch inactive.
					g =  null;
					if (Physics.Raycast (ray, out hit)) {
						
							g =  hit.collider.gameObject;
						
						// The board itself and the listed button and edge objects are not dragged
						// by this branch. The Plane is handled separately below.
						if( (g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && g.name != "levels" && g.name !="next" && g.name != "replay" && g.name != "play")
						{
							
								t = g.transform.parent;
							
							// A new drag discards the previous drag's recorded path.
							i = -1;
							j = -1;
							
							print(t.name);
							
							// Children of these UI parents are hit but not moved: their position
							// is assigned unchanged.
							if( (t.name == "Pause" ) || (t.name == "LevelComplete")  || (t.name == "Camera")  || (t.name == "Question")  ||(t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
							{
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								
							}
							else
							{
								
								
								// Pieces are lifted to z -2 while dragged. ObjEnded sets them to z
								// -1 on release.
								t.position = new Vector3(t.position.x,t.position.y,-2f);
								
								ObjBegan(t);
							
							
						}
							}
						
						// Touching the Plane drags its parent. ObjMove clamps that parent only
						// when it is named GameObject.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							
							ObjBegan(t);
						}
						
						}
						
					}
				
				
				// Moved, Stationary and Ended read g and t from this touch's Began. If it hit
				// nothing, g is null and they do nothing.
				if (g != null && touch.phase == TouchPhase.Moved) {
					
					
					// The same filters as in Began are applied, using the t chosen there.
					if( (g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && g.name != "levels" && g.name !="next" && g.name != "replay" && g.name != "play")
						{
						
					if( (t.name == "Pause" ) || (t.name == "LevelComplete")  || (t.name == "Camera")  || (t.name == "Question")  ||(t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
						{
							
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							
							}
							else
						{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						
						ObjMove(t);
						}
						}
					
					if(g.name == "Plane")
					{
						ObjMove(t);
						
					}
					
				}
				
				
				// A held but still finger is treated like a move, so the path and alignment flags
				// keep updating.
				if (g != null && touch.phase == TouchPhase.Stationary) {
					
					if( (g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && g.name != "levels" && g.name !="next" && g.name != "replay" && g.name != "play")
						{
						
						if( (t.name == "Pause" ) || (t.name == "LevelComplete")  || (t.name == "Camera")  || (t.name == "Question")  ||(t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
						{
							
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							
							}
							else
						{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						
					    ObjMove(t);
						}
						}
						
						if(g.name == "Plane")
						{
							ObjMove(t);
							
						}
				
					
				}
				
				
				// The release snaps or steps back the dragged object.
				if (g != null && touch.phase == TouchPhase.Ended) {
					
					if( (g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && g.name != "levels" && g.name !="next" && g.name != "replay" && g.name != "play")
						{
						
						if( (t.name == "Pause" ) || (t.name == "LevelComplete")  || (t.name == "Camera")  || (t.name == "Question")  ||(t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading"))
						{
							
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							
							}
							else
						{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						
						ObjEnded(t);
					
						}
						
							}
						
						
						if(g.name == "Plane")
						{
							ObjEnded(t);
							
						}
					
					// Any ended touch whose Began hit something, including a button, schedules
					// Join six frames later.
					w = true;
					
				}
			
			}
				
			}
	}
			
	/// <summary>
	/// Captures the drag's starting state from the first touch. scanPos and TempPos both start at
	/// the object's position, and offset is measured at the object's own screen depth so that
	/// ObjMove stays on that depth.
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(
			new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));

		TempPos = t1.position;
		
		if(t1.name != "GameObject")
		{
		}
	}
	
	/// <summary>
	/// Follows the first touch at the depth captured in ObjBegan. The board named GameObject is
	/// clamped by zoom, while pieces are moved freely, their path is recorded and alignment is
	/// rechecked.
	/// </summary>
	private void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		// Camera.main does the projection, while the clamping below reads the Camera component on
		// this object.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		if(t1.name == "GameObject")
		{

			
			// Larger orthographic sizes allow less panning. Sizes above 14.4 up to 15 pin the
			// board to the origin. Sizes above 15 or below 8 match no branch, and the board does
			// not move.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
			{
				
				if(curPosition.x > 0f) 
				{
					
					curPosition.x = 0f; 
				}
				if(curPosition.x < -0f) 
				{
					
					curPosition.x = -0f; 
				}
				if(curPosition.y > 0f) 
				{
					
					curPosition.y = 0f; 
				}
				if(curPosition.y < -0f) 
				{
					curPosition.y = -0f; 
				}
				t1.position = curPosition;
			}
			
			// A size of exactly 14.4 falls here, because the branch above needs more than 14.4.
			// The limit is ±1 on both axes.
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				
						if(curPosition.x > 1f) 
					{
						
						curPosition.x = 1f; 
					}
					if(curPosition.x < -1f) 
					{
						
						curPosition.x = -1f; 
					}
					if(curPosition.y > 1f) 
					{
						
						curPosition.y = 1f; 
					}
					if(curPosition.y < -1f) 
					{
						curPosition.y = -1f; 
					}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
			{
				
					if(curPosition.x > 2f) 
					{
						
						curPosition.x = 2f; 
					}
					if(curPosition.x < -2f) 
					{
						
						curPosition.x = -2f; 
					}
					if(curPosition.y > 2f) 
					{
						
						curPosition.y = 2f; 
					}
					if(curPosition.y < -2f) 
					{
						curPosition.y = -2f; 
					}
				
				t1.position = curPosition;
			}
			
			// Example: size 12.5 matches here, and a finger point of (4.2, -3.6) becomes (3, -3).
			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
			{
				
					if(curPosition.x > 3f) 
					{
						
						curPosition.x = 3f; 
					}
					if(curPosition.x < -3f) 
					{
						
						curPosition.x = -3f; 
					}
					if(curPosition.y > 3f) 
					{
						
						curPosition.y = 3f; 
					}
					if(curPosition.y < -3f) 
					{
						curPosition.y = -3f; 
					}
				
				t1.position = curPosition;
			}
			// From here down the y range grows faster than the x range. For example, size 8.5
			// allows x within ±5 and y within ±7.
			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
			{
				
					if(curPosition.x > 3f) 
					{
						
						curPosition.x = 3f; 
					}
					if(curPosition.x < -3f) 
					{
						
						curPosition.x = -3f; 
					}
					if(curPosition.y > 4f) 
					{
						
						curPosition.y = 4f; 
					}
					if(curPosition.y < -4f) 
					{
						curPosition.y = -4f; 
					}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
			{
				
					if(curPosition.x > 4f) 
					{
						
						curPosition.x = 4f; 
					}
					if(curPosition.x < -4f) 
					{
						
						curPosition.x = -4f; 
					}
					if(curPosition.y > 5f) 
					{
						
						curPosition.y = 5f; 
					}
					if(curPosition.y < -5f) 
					{
						curPosition.y = -5f; 
					}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
			{
				
					if(curPosition.x > 4f) 
					{
						
						curPosition.x = 4f; 
					}
					if(curPosition.x < -4f) 
					{
						
						curPosition.x = -4f; 
					}
					if(curPosition.y > 6f) 
					{
						
						curPosition.y = 6f; 
					}
					if(curPosition.y < -6f) 
					{
						curPosition.y = -6f; 
					}
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
			{
				
					if(curPosition.x > 5f) 
					{
						
						curPosition.x = 5f; 
					}
					if(curPosition.x < -5f) 
					{
						
						curPosition.x = -5f; 
					}
					if(curPosition.y > 7f) 
					{
						
						curPosition.y = 7f; 
					}
					if(curPosition.y < -7f) 
					{
						curPosition.y = -7f; 
					}
				
				t1.position = curPosition;
			}
		}
		else
		{
			t1.position = curPosition;
			
			
			// The path is recorded only while NewRay.flag is false. Frames where it is true add
			// nothing, so stepping back in ObjEnded returns to positions reached before the flag
			// was set.
			if(NewRay.flag == false)
			{
			// The first recorded point of a drag is stored unconditionally. Later ones are stored
			// only when the position changed.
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
			
			j = i;
			}
			
			// Alignment is rechecked on every move frame, so Join later sees flags for the piece's
			// last position.
			JoiningFlag();
			
		}
	}
	
	/// <summary>
	/// Places the released object. The board is snapped to whole x and y. A piece is snapped to
	/// whole coordinates when NewRay.flag is false, and otherwise is moved back along its recorded
	/// path to z -1.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		
		float looseDetectPointX = Mathf.Round(t1.position.x);		
		float looseDetectPointY = Mathf.Round(t1.position.y);
		

					
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(looseDetectPointX,looseDetectPointY,t1.position.z);
		}
		
		if(t1.name  != "GameObject")
		{
			
			// With the flag set, the piece first goes to its last recorded point rounded, or to
			// TempPos if no path exists. The block below then overrides this position.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					
					t1.position = TempPos;
				}
				else
				{
				t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else
			{
				t1.position = new Vector3(looseDetectPointX,looseDetectPointY,-2f);
			}

			
			// With j at 4 the piece ends at pos[2]. The first step-back sets j to 3 and the nested
			// one sets it to 2, both rounded at z -1. With j at 1 it ends at scanPos, and with j
			// at 0 it ends at scanPos after a single step.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					
					
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
				}
				else
				{
				// Each extra step back removes one recorded position. If j reaches -1, the piece
				// goes back to where the drag began.
				j--;
				t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
				if(NewRay.flag == true)
				{
					if(j == -1)
					{
						
						
						t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						
					}
					else
					{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					}
				}
				NewRay.doray = false;
				
				}
			
			}
			else
			{
				
				// Keeps the rounded x from above but takes y from the field t, which is the same
				// transform when Update calls this method.
				t1.position = new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray = false;

				
			}
	
			
		}
		
	}

	/// <summary>
	/// Merges each pending group whose piece flags are all true, then clears that group so it
	/// merges only once. After the tenth group clears, it runs the completion sequence a single
	/// time, guarded by music.
	/// </summary>
	private void Join()
	{
		Transform targetParent;
		// If no group merges in this call, the completion sequence below gathers from plane
		// instead of a group's parent.
		targetParent = plane;
		
		// JoiningFlag is called twice in a row before the group checks.
		JoiningFlag();
		
		JoiningFlag();
		
		if(fru && FuR && Fr1R && Fi5R)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.MuR.parent;
			
			// GetComponentsInChildren returns a fixed array of every descendant before the loop
			// changes parents. Each child first releases its own children, so the whole hierarchy
			// ends up flat under targetParent. Objects named like the root are skipped.
			Transform[] children = ForJoin29.HuR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.HuR.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					// Only descendants tagged Run are made visible. Other groups use the RunD or
					// RunU tag instead.
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
				 }
			}
			
			
			
			Transform[] children1 = ForJoin29.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child1 in children1)
			{
				if (child1.name != ForJoin29.Hr1R.transform.name)
				{
					child1.DetachChildren();
					child1.parent = targetParent;
					
					if(child1.tag == "Run")
					{
						
						child1.renderer.enabled  = true;
					}
					
				}
			}
			
			
			Transform[] children2 = ForJoin29.Hi5R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in children2)
			{
				if (child2.name != ForJoin29.Hi5R.transform.name)
				{
					child2.DetachChildren();
					child2.parent = targetParent;
					
					if(child2.tag == "Run")
					{
						
						child2.renderer.enabled  = true;
					}
					
				}
			}
			
			// Clearing the group flag stops JoiningFlag and Join from handling this group again.
			fru = false;
			
		}
		
		if(ant && FaR && Ft1R &&  FcR && Fa1R && Fi2R)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.MaR.parent;
			
			Transform[] children1 = ForJoin29.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child1 in children1)
			{
				if (child1.name != ForJoin29.HaR.transform.name)
				{
					child1.DetachChildren();
					child1.parent = targetParent;
					
					if(child1.tag == "Run")
					{
						
						child1.renderer.enabled  = true;
					}
					
				}
			}
			
			Transform[] children2 = ForJoin29.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child2 in children2)
			{
				if (child2.name != ForJoin29.Ht1R.transform.name)
				{
					child2.DetachChildren();
					child2.parent = targetParent;
					
					if(child2.tag == "Run")
					{
						
						child2.renderer.enabled  = true;
					}
				}
			}
			
			Transform[] children3 = ForJoin29.HcR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child3 in children3)
			{
				if (child3.name != ForJoin29.HcR.transform.name)
				{
					child3.DetachChildren();
					child3.parent = targetParent;
					
					if(child3.tag == "Run")
					{
						
						child3.renderer.enabled  = true;
					}
				}
			}
			
			Transform[] children4 = ForJoin29.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child4 in children4)
			{
				if (child4.name != ForJoin29.Ha1R.transform.name)
				{
					child4.DetachChildren();
					child4.parent = targetParent;
					
					if(child4.tag == "Run")
					{
						
						child4.renderer.enabled  = true;
					}
				}
			}
			
			Transform[] children5 = ForJoin29.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child5 in children5)
			{
				if (child5.name != ForJoin29.Hi2R.transform.name)
				{
					child5.DetachChildren();
					child5.parent = targetParent;
					
					if(child5.tag == "Run")
					{
						
						child5.renderer.enabled  = true;
					}
					
				}
			}
		
			
			ant = false;
			
		}
		
		if(eui && Fu2R && FlR)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Mu2R.parent;
			
			Transform[] children = ForJoin29.Hu2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Hu2R.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			
			Transform[] children1 = ForJoin29.HlR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child1 in children1)
			{
				if (child1.name != ForJoin29.HlR.transform.name)
				{
					child1.DetachChildren();
					child1.parent = targetParent;
					
					if(child1.tag == "Run")
					{
						
						child1.renderer.enabled  = true;
					}
					
				}
			}
			
			
			eui = false;
			
		}
		
		if(joy && Fo2R)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Mo2R.parent;
			
			Transform[] children = ForJoin29.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Ho2R.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					// This group reveals descendants tagged RunD, not Run.
					if(child.tag == "RunD")
					{
						
						child.renderer.enabled  = true;
					}
				}
			}
			joy = false;
			
		}
		
		if(dis && Fs4R)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Ms4R.parent;
			
			Transform[] children = ForJoin29.Hs4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Hs4R.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			dis = false;
		}
		
		if(tru && Fr2D)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Mr2D.parent;
			
			Transform[] children = ForJoin29.Hr2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Hr2D.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					// This group reveals descendants tagged RunU, not Run.
					if(child.tag == "RunU")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			tru = false;
		}
		
		if(ang && FnD)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.MnD.parent;
			
			Transform[] children = ForJoin29.HnD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.HnD.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			ang = false;
		}
		
		if(lov && Fo1D)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Mo1D.parent;
			
			Transform[] children = ForJoin29.Ho1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Ho1D.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			lov = false;
		}
		
		if(sad && Fa1D && Fe2D)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Ma1D.parent;
			
			Transform[] children = ForJoin29.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Ha1D.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			
			
			Transform[] children1 = ForJoin29.He2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child1 in children1)
			{
				if (child1.name != ForJoin29.He2D.transform.name)
				{
					child1.DetachChildren();
					child1.parent = targetParent;
					
					if(child1.tag == "Run")
					{
						
						child1.renderer.enabled  = true;
					}
					
				}
			}
			sad = false;
		}
		
		if(env && Fn2D)
		{
			count++;
			if(count < w1)
			{
			audio.clip = connect;
			audio.Play();
			}
			
			targetParent = ForJoin29.Mn2D.parent;
			
			Transform[] children = ForJoin29.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != ForJoin29.Hn2D.transform.name)
				{
					child.DetachChildren();
					child.parent = targetParent;
					
					if(child.tag == "Run")
					{
						
						child.renderer.enabled  = true;
					}
					
				}
			}
			env = false;
		}
		
		
		
		
		// Runs once, the first time all ten groups are cleared. It disables pinch zoom and the
		// back, hint and coin controls, plays the success clip and starts the four particle
		// emitters.
		if( (!fru) && (!ant) && (!eui) && (!joy) && (!dis) && (!tru) && (!ang) && (!lov) && (!sad) && (!env) && music)
		{
			
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			
			music = false;
			
				back.renderer.enabled = false;
				back.collider.enabled = false;
	
				hcoin .renderer.enabled = false;
				
				
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled = false;
				
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				
				GetComponent<BackClick>().enabled = false;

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
			
			// Everything under the parent of the last merged group is moved under mid, except
			// objects named as mid. mid and the board are then centred and the zoom is reset to
			// 12.
			Transform[] children = targetParent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in children)
			{
				if (child.name != mid.name)
				{
					child.DetachChildren();
					child.parent = mid;
					
					
				}
			}
			
			mid.position = new Vector3(0f,0f,mid.position.z);
			
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0f,0f,plane.position.z);
			
			light.SetBool("on",true);
			
			
			
			// This starts the frame count in Update that leads to the LevelComplete animation.
			over = true;
			
			levelno = Application.loadedLevel + 1;
			
			// Same first-completion test as the coin reward in Update: dowork is set only when
			// LevelCount does not yet exceed this level.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
        	{
        	soldavik_demo.dowork = true;
       	 	}
			FlurryManager.logEvent("Level "+lno);
			
			// The server row is matched on the current Parse user's name. Coin and hint totals are
			// read before the query starts, so the continuation only writes the two saved
			// integers.
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
    	   	int totalCoins = PlayerPrefs.GetInt("coins");
    	   	int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
    	   	query1.FirstAsync().ContinueWith(t =>
        	{
            	// Inside the continuation, t is the query task, not the field t.
            	ParseObject user = 	t.Result;
				
				user["total_coin_count"] = totalCoins;
 				user["total_hint_used_count"] = totalHints;
				user.SaveAsync();
        	});
			
		}
		
		
	}
	
	/// <summary>
	/// Recomputes the alignment flag of each piece in groups that are still pending. A flag is true
	/// only when the ForJoin29 value for that piece is below 0.6, its hit collider has the expected
	/// name, and one coordinate equals its target transform's exactly. Groups whose flags end in D
	/// compare x; those ending in R compare y.
	/// </summary>
	void JoiningFlag()
	{
		if(tru)
		{
		if ((ForJoin29.Dr2D < 0.6f)  && (ForJoin29.Hr2D.collider.name == "u1"))
		{
			
			// The comparison is exact float equality with no tolerance. Any difference in x leaves
			// the flag false.
			if(ForJoin29.Hr2D.collider.transform.position.x == ForJoin29.Mr2D.position.x)
			{
			Fr2D = true;
			}
			else
			{
			Fr2D = false;
			}
		}
		else
		{
		Fr2D = false;
		}
		}
		
		if(ang)
		{
		if ((ForJoin29.DnD < 0.6f)  && (ForJoin29.HnD.collider.name == "g"))
		{

			if(ForJoin29.HnD.collider.transform.position.x == ForJoin29.MnD.position.x)
			{
			FnD = true;
			}
			else
			{
			FnD = false;
			}
		}
		else
		{
		FnD = false;
		}
		}
		
		if(lov)
		{
		if ((ForJoin29.Do1D < 0.6f)  && (ForJoin29.Ho1D.collider.name == "v1"))
		{
			
			if(ForJoin29.Ho1D.collider.transform.position.x == ForJoin29.Mo1D.position.x)
			{
			Fo1D = true;
			}
			else
			{
			Fo1D = false;
			}
		}
		else
		{
		Fo1D = false;
		}
		}
		
		// This group has two pieces, and both must pass before Join can merge it.
		if(sad)
		{
		 if ((ForJoin29.Da1D < 0.6f)  && (ForJoin29.Ha1D.collider.name == "d")) 
		{
			
			if(ForJoin29.Ha1D.collider.transform.position.x == ForJoin29.Ma1D.position.x)
			{
			Fa1D = true;
			}
			else
			{
			Fa1D = false;
			}
		}
		else
		{
		Fa1D = false;
		}
		
		if ((ForJoin29.De2D < 0.6f)  && (ForJoin29.He2D.collider.name == "s3")) 
		{
			
			if(ForJoin29.He2D.collider.transform.position.x == ForJoin29.Me2D.position.x)
			{
			Fe2D = true;
			}
			else
			{
			Fe2D = false;
			}
		}
		else
		{
		Fe2D = false;
		}
		}
		
		if(env)
		{
		if ((ForJoin29.Dn2D < 0.6f)  && (ForJoin29.Hn2D.collider.name == "v"))
		{
			
			if(ForJoin29.Hn2D.collider.transform.position.x == ForJoin29.Mn2D.position.x)
			{
			Fn2D = true;
			}
			else
			{
			Fn2D = false;
			}
		}
		else
		{
		Fn2D = false;
		}
		}
		
		if(fru)
		{
		if ((ForJoin29.DuR < 0.6f)  && (ForJoin29.HuR.collider.name == "s"))
		{
			
			// Groups whose flags end in R compare the y coordinate instead of x.
			if(ForJoin29.HuR.collider.transform.position.y == ForJoin29.MuR.position.y)
			{
			FuR = true;
			}
			else
			{
			FuR = false;
			}
		}
		else
		{
		FuR = false;
		}
		
		
		 if ((ForJoin29.Dr1R < 0.6f)  && (ForJoin29.Hr1R.collider.name == "a2")) 
		{
			
			if(ForJoin29.Hr1R.collider.transform.position.y == ForJoin29.Mr1R.position.y)
			{
			Fr1R = true;
			}
			else
			{
			Fr1R = false;
			}
		}
		else
		{
		Fr1R = false;
		}
		
		if ((ForJoin29.Di5R < 0.6f)  && (ForJoin29.Hi5R.collider.name == "o3")) 
		{
			
			if(ForJoin29.Hi5R.collider.transform.position.y == ForJoin29.Mi5R.position.y)
			{
			Fi5R = true;
			}
			else
			{
			Fi5R = false;
			}
		}
		else
		{
		Fi5R = false;
		}
		}
		
		// This group needs all five flags set, the most of any group.
		if(ant)
		{
		if ((ForJoin29.DaR < 0.6f)  && (ForJoin29.HaR.collider.name == "n1")) 
		{
			
			if(ForJoin29.HaR.collider.transform.position.y == ForJoin29.MaR.position.y)
			{
			FaR = true;
			}
			else
			{
			FaR = false;
			}
		}
		else
		{
		FaR = false;
		}
		
		
		 if ((ForJoin29.Dt1R < 0.6f)  && (ForJoin29.Ht1R.collider.name == "i"))
		{
			
			if(ForJoin29.Ht1R.collider.transform.position.y == ForJoin29.Mt1R.position.y)
			{
			Ft1R = true;
			}
			else
			{
			Ft1R = false;
			}
		}
		else
		{
		Ft1R = false;
		}
		
		
		 if ((ForJoin29.DcR < 0.6f)  && (ForJoin29.HcR.collider.name == "i1"))
		{
			
			if(ForJoin29.HcR.collider.transform.position.y == ForJoin29.McR.position.y)
			{
			FcR = true;
			}
			else
			{
			FcR = false;
			}
		}
		else
		{
		FcR = false;
		}
		
		
		 if ((ForJoin29.Da1R < 0.6f)  && (ForJoin29.Ha1R.collider.name == "t2")) 
		{
			
			if(ForJoin29.Ha1R.collider.transform.position.y == ForJoin29.Ma1R.position.y)
			{
			Fa1R = true;
			}
			else
			{
			Fa1R = false;
			}
		}
		else
		{
		Fa1R = false;
		}
		
		 if ((ForJoin29.Di2R < 0.6f)  && (ForJoin29.Hi2R.collider.name == "o")) 
		{
			
			if(ForJoin29.Hi2R.collider.transform.position.y == ForJoin29.Mi2R.position.y)
			{
			Fi2R = true;
			}
			else
			{
			Fi2R = false;
			}
		}
		else
		{
		Fi2R = false;
		}
		
		
		}
		
		
		
		
		if(eui)
		{
			
		

		 if ((ForJoin29.Du2R < 0.6f)  && (ForJoin29.Hu2R.collider.name == "i3")) 
		{
			
			if(ForJoin29.Hu2R.collider.transform.position.y == ForJoin29.Mu2R.position.y)
			{
			Fu2R = true;
			}
			else
			{
			Fu2R = false;
			}
		}
		else
		{
		Fu2R = false;
		}
		
		
		 if ((ForJoin29.DlR < 0.6f)  && (ForJoin29.HlR.collider.name == "t3")) 
		{
			
			if(ForJoin29.HlR.collider.transform.position.y == ForJoin29.MlR.position.y)
			{
			FlR = true;
			}
			else
			{
			FlR = false;
			}
		}
		else
		{
		FlR = false;
		}
		
		
		}
		
		
		
		if(joy)
		{
		if ((ForJoin29.Do2R < 0.6f)  && (ForJoin29.Ho2R.collider.name == "y1")) 
		{
			
			if(ForJoin29.Ho2R.collider.transform.position.y == ForJoin29.Mo2R.position.y)
			{
			Fo2R = true;
			}
			else
			{
			Fo2R = false;
			}
		}
		else
		{
		Fo2R = false;
		}
		}
		
		if(dis)
		{
		if ((ForJoin29.Ds4R < 0.6f)  && (ForJoin29.Hs4R.collider.name == "g1")) 
		{
			
			if(ForJoin29.Hs4R.collider.transform.position.y == ForJoin29.Ms4R.position.y)
			{
			Fs4R= true;
			}
			else
			{
			Fs4R = false;
			}
		}
		else
		{
		Fs4R = false;
		}
		}
		
	}
}

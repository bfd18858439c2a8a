using Parse;
using System.Threading.Tasks;
using UnityEngine;

public class MyTouch127 : MonoBehaviour {


	/// <summary>
	/// Nine group flags, all set true in Start. Join clears a flag once that group is connected,
	/// and it never sets one back to true. While any flag is still true, Update keeps handling
	/// drags. When all are false, Join runs the level-complete sequence and Update ignores touches.
	/// The flags are static, so they outlive this component and are shared with any other code that
	/// reads them.
	/// </summary>
	public static bool deb;
	public static bool fis;
	public static bool inf;
	public static bool def;
	public static bool bas;
	public static bool acc;
	public static bool reb;
	public static bool inh;
	public static bool tre;


	/// <summary>
	/// Eighteen per-piece results written by JoiningFlag and read by Join. The eight ending in R
	/// are set by comparing y positions, and the ten ending in D by comparing x positions. Each one
	/// is recomputed from scratch only while its group flag is still true, so after a group joins
	/// its piece flags keep their last value.
	/// </summary>
	private bool FeR;
	private bool FtR;
	private bool FfR;
	private bool FsR;
	private bool FnR;
	private bool Fl1R;
	private bool Ft5R;
	private bool Fi3R;
	private bool Fe1D;
	private bool FaD;
	private bool Fc1D;
	private bool Fo1D;
	private bool Fe4D;
	private bool Ft2D;
	private bool FhD;
	private bool Fr2D;
	private bool Fr3D;
	private bool Fn2D;
	
	/// <summary>
	/// Indexes into pos, where -1 means nothing is recorded. i is the last slot written by ObjMove,
	/// and j is the slot ObjEnded steps back from. Update resets both to -1 when a new piece is
	/// grabbed.
	/// </summary>
	private int i = -1;
	private int j;
	
	/// <summary>
	/// Drag path of the current piece. ObjMove adds one entry per frame in which the piece moved
	/// while NewRay.flag was false. Capacity is 5000 entries.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	
	
	private bool music;
	private bool isdown;
	
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	
	/// <summary>
	/// The connect sound plays only while count &lt; w1. count is incremented before the check, so
	/// joins 1 through 8 play it and the ninth join onward is silent.
	/// </summary>
	private int w1 = 9;
	
	private float l;
	
	private Transform t;
	
	/// <summary>
	/// Set false as soon as two or more touches are down, and back to true only when no touches
	/// remain. So a pinch that drops to one finger does not start dragging until every finger has
	/// lifted.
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
	/// over starts a frame countdown in Update once the level is complete. work gates all dragging
	/// and is cleared when that countdown finishes.
	/// </summary>
	public static bool over ;
	public static bool work;
	private int timer = 0;
	private Animator light ;
	
	public Transform mid;
	public static int levelno;
	
	private int count = 0;
	
	/// <summary>
	/// Deferred join. An Ended touch sets w, and Update increments wait each frame after that. The
	/// wait test runs before touch handling, so Join fires on the sixth Update after the release,
	/// when wait reaches 6.
	/// </summary>
	private int wait = 0;
	private bool w = false;
	public AudioClip connect;
	public AudioClip success;
	
	private GameObject back;
	private GameObject hcoin ;
	private GameObject bulb ;
	private GameObject rajmudra ;
	
	private int lno;
	
	private int coin;
	
	private static System.Action<Task<ParseObject>> saveCallback;
	
	/// <summary>
	/// GameObject.Find returns null for a missing name, and the chained GetComponent calls would
	/// then throw, so every named object must exist in the scene. The static flags are reset here
	/// because they keep their values across scene loads.
	/// </summary>
	void Start ()
	{
		
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		deb = fis = inf = def = bas = acc = reb = inh = tre = true;
		FeR = FtR = FfR = FsR = FnR = Fl1R = Ft5R = Fi3R = Fe1D = FaD = Fc1D = Fo1D = Fe4D = Ft2D = FhD = Fr2D = Fr3D = Fn2D = false;
		music = true;
		lno=Application.loadedLevel;
		
		print(lno);
		// The four end-of-level emitters stay hidden and inactive until Join turns them on at
		// completion.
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
		
		over= false;
		timer = 0;
		work = true;
	}
	
	void Update ()
	{
		
		
		
		// The award is given once per level. It happens only when the stored LevelCount is not
		// past the current scene index. Example: at scene 3 with LevelCount 3, coins go up by 5
		// and LevelCount becomes 4. A replay of scene 3 then sees 4 > 3 and adds nothing. The
		// request flag is cleared either way.
		if(soldavik_demo.incr_coin){
			
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin+=5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				
				level_select.go=true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		if(w)
		{
			wait++;
		}
		
		if(wait>5){
			Join();
			wait=0;
			w=false;
		}
		
		// timer counts frames after completion. timer is not reset here, so once it passes 180 (at
		// 181) this block runs again on every later frame, setting the same values.
		if(over)
		{
			timer++;
		}
		
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		
		var k = Input.touchCount;
		
		if(k == 0)
		{
			mov = true;
		}
		if(k >= 2)
		{
			mov = false;
		}
		
		// With every group joined there is nothing left to drag, so touch input is skipped.
		if(!deb && !fis && !inf && !def && !bas && !acc && !reb && !inh && !tre)
		{
			
			
		}else{
			
			// Later phases reuse g and t from the Began hit, so a touch whose Began missed every
			// collider leaves g null, and they skip it.
			if (mov && work && k == 1) {
				var touch1 = Input.GetTouch(0);
				
				if (touch1.phase == TouchPhase.Began) {
					// Physics.Raycast reports the nearest collider along the ray. g is cleared
					// first so that a miss leaves it null for the later phases.
					var ray1 = Camera.main.ScreenPointToRay (touch1.position);
					
					// created a ray that is sent through the touched position
					
					RaycastHit hit1;
					
					// create a variable to keep track of what is hit.
					
					// RaycastHit is a struct, rather than a class, which is why we do not set it equal to null
					
					g=null;
					if (Physics.Raycast (ray1, out hit1)) {
						
						// if the ray hit something:
						
						g=hit1.collider.gameObject;
						
						
						// These collider names are left out of piece dragging. "Plane" gets its
						// own branch below, and the other names here are not dragged by this
						// script.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent;
							i=-1;
							j=-1;
							print(t.name);
							// A parent with one of these names keeps its position unchanged,
							// because the assignment writes back the same values, and it is not
							// dragged.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x , t.position.y , t.position.z);
							}else{
								// A held piece is raised to z = -2. ObjEnded later puts it down at
								// z = -1.
								t.position = new Vector3(t.position.x , t.position.y , -2);
								
								ObjBegan(t);
							}
						}
						
						// ObjMove and ObjEnded take their clamped-pan branch only when this parent
						// is named "GameObject". Any other name is dragged like a piece.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				
				if (g != null && touch1.phase == TouchPhase.Moved) {
					
					
					
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x , t.position.y , t.position.z);
						}else{
							t.position = new Vector3(t.position.x , t.position.y , -2);
							
							ObjMove(t);
						}
						
					}
					
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
					
				}
				
				// A stationary finger is handled the same as a moving one. This way path recording
				// and JoiningFlag keep running while the finger rests.
				if (g != null && touch1.phase == TouchPhase.Stationary) {
					
					
					
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x , t.position.y , t.position.z);
						}else{
							t.position = new Vector3(t.position.x , t.position.y , -2);
							
							ObjMove(t);
						}
						
					}
					
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
					
				}
				
				
				if (g != null && touch1.phase == TouchPhase.Ended) {
					
					
					
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x , t.position.y , t.position.z);
						}else{
							t.position = new Vector3(t.position.x , t.position.y , -2);
							
							ObjEnded(t);
						}
						
					}
					
					if(g.name == "Plane")
					{
						ObjEnded(t);
					}
					// Set for every Ended touch whose Began hit a collider, including the excluded
					// names. So Join is scheduled after each such release.
					w = true;
					
					
				}
			}
			
		}
		
	}
	
	/// <summary>
	/// Stores the grab offset so the piece does not jump to the finger. The offset is the piece
	/// position minus the world point under the finger, taken at the piece's screen depth. Example:
	/// a piece at (2, 3) and a finger mapping to (1.5, 3.2) give an offset of (0.5, -0.2).
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
		if(t1.name != "GameObject")
		{
		}
		
	}
	
	private void ObjMove(Transform t1)
	{
		// The depth comes from screenPoint, set in ObjBegan, so the piece stays at the same camera
		// distance for the whole drag.
		var tempScreenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 tempWorldSpace = Camera.main.ScreenToWorldPoint(tempScreenSpace) + offset;
		
		// Panning is clamped by this object's camera zoom, and a smaller orthographicSize allows a
		// wider range. Examples: size 12.5 limits x and y to [-3, 3]; size 10.5 limits x to ±4 and
		// y to ±5. Size 14.4 falls in the ±1 band. A size below 8 or above 15 matches no band, so
		// the position is not updated.
		if(t1.name == "GameObject")
		{
			// In the most zoomed-out band both limits are 0, which pins the position to x = 0, y =
			// 0.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) 
			{
				if(tempWorldSpace.x>0)
				{
					tempWorldSpace.x = 0;
				}
				if(tempWorldSpace.x<-0)
				{
					tempWorldSpace.x = -0;
				}
				if(tempWorldSpace.y>0)
				{
					tempWorldSpace.y = 0;
				}
				if(tempWorldSpace.y<-0)
				{
					tempWorldSpace.y = -0;
				}
				t1.position = tempWorldSpace;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) 
			{
				if(tempWorldSpace.x>1)
				{
					tempWorldSpace.x = 1;
				}
				if(tempWorldSpace.x<-1)
				{
					tempWorldSpace.x = -1;
				}
				if(tempWorldSpace.y>1)
				{
					tempWorldSpace.y = 1;
				}
				if(tempWorldSpace.y<-1)
				{
					tempWorldSpace.y = -1;
				}
				t1.position = tempWorldSpace;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14) 
			{
				if(tempWorldSpace.x>2)
				{
					tempWorldSpace.x = 2;
				}
				if(tempWorldSpace.x<-2)
				{
					tempWorldSpace.x = -2;
				}
				if(tempWorldSpace.y>2)
				{
					tempWorldSpace.y = 2;
				}
				if(tempWorldSpace.y<-2)
				{
					tempWorldSpace.y = -2;
				}
				t1.position = tempWorldSpace;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13) 
			{
				if(tempWorldSpace.x>3)
				{
					tempWorldSpace.x = 3;
				}
				if(tempWorldSpace.x<-3)
				{
					tempWorldSpace.x = -3;
				}
				if(tempWorldSpace.y>3)
				{
					tempWorldSpace.y = 3;
				}
				if(tempWorldSpace.y<-3)
				{
					tempWorldSpace.y = -3;
				}
				t1.position = tempWorldSpace;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12) 
			{
				if(tempWorldSpace.x>3)
				{
					tempWorldSpace.x = 3;
				}
				if(tempWorldSpace.x<-3)
				{
					tempWorldSpace.x = -3;
				}
				if(tempWorldSpace.y>4)
				{
					tempWorldSpace.y = 4;
				}
				if(tempWorldSpace.y<-4)
				{
					tempWorldSpace.y = -4;
				}
				t1.position = tempWorldSpace;
			}
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11) 
			{
				if(tempWorldSpace.x>4)
				{
					tempWorldSpace.x = 4;
				}
				if(tempWorldSpace.x<-4)
				{
					tempWorldSpace.x = -4;
				}
				if(tempWorldSpace.y>5)
				{
					tempWorldSpace.y = 5;
				}
				if(tempWorldSpace.y<-5)
				{
					tempWorldSpace.y = -5;
				}
				t1.position = tempWorldSpace;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10) 
			{
				if(tempWorldSpace.x>4)
				{
					tempWorldSpace.x = 4;
				}
				if(tempWorldSpace.x<-4)
				{
					tempWorldSpace.x = -4;
				}
				if(tempWorldSpace.y>6)
				{
					tempWorldSpace.y = 6;
				}
				if(tempWorldSpace.y<-6)
				{
					tempWorldSpace.y = -6;
				}
				t1.position = tempWorldSpace;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9) 
			{
				if(tempWorldSpace.x>5)
				{
					tempWorldSpace.x = 5;
				}
				if(tempWorldSpace.x<-5)
				{
					tempWorldSpace.x = -5;
				}
				if(tempWorldSpace.y>7)
				{
					tempWorldSpace.y = 7;
				}
				if(tempWorldSpace.y<-7)
				{
					tempWorldSpace.y = -7;
				}
				t1.position = tempWorldSpace;
			}
			
			
		}else{
			
			// An ordinary piece follows the finger with no limits.
			t1.position = tempWorldSpace;
			// The path is recorded only while NewRay.flag is false. The first entry is written
			// when i is -1, and later entries only when the position differs from the previous
			// one, so still frames add nothing. j follows i so that ObjEnded starts from the
			// newest entry.
			if(!NewRay.flag)
			{
				if(i==-1)
				{
					i++;
					TempPos = t1.position;
					pos[i]=TempPos;
				}else if(t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i]=TempPos;
				}
				j = i;
			}
			// The join flags are refreshed on every move frame, so Join sees the current
			// alignment.
			JoiningFlag();
			
		}
		
		
	}
	
	private void ObjEnded(Transform t1)
	{
		// Positions are snapped to the integer grid. Mathf.Round sends halves to the even integer:
		// 2.4 becomes 2, 2.6 becomes 3, and 2.5 becomes 2.
		var tempX = Mathf.Round (t1.position.x);
		var tempY = Mathf.Round (t1.position.y);
		
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(tempX , tempY, t1.position.z);
		}
		
		// When NewRay.flag is set, the piece goes back to the newest recorded path point, rounded.
		// If no point was recorded it goes to TempPos instead. The next block overwrites this
		// position.
		if(t1.name != "GameObject")
		{
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}else{
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
				}
			}else{
				t1.position = new Vector3(tempX , tempY , -2);
			}
		}
		
		// This second pass decides the final resting place at z = -1 and clears NewRay.doray. With
		// NewRay.flag set, it steps back through pos, and reaching -1 falls back to scanPos, the
		// grab position.
		if(t1.name != "GameObject")
		{
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}else{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);
					// Nothing between the two checks changes NewRay.flag within this method, so
					// the path steps back two entries in total. Example: j = 3 ends on rounded
					// pos[1]; j = 1 ends on scanPos.
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray=false;
				}
			}else{
				
				// The field t is the same transform Update passed in as t1. So this keeps the
				// rounded x and y from above and changes only z to -1.
				t1.position = new Vector3(t1.position.x , t.position.y , -1);
				NewRay.doray = false;
			}
			
		}
		
		
	}
	/// <summary>
	/// Checks every group whose flag is still true and whose piece flags are all set. For each
	/// match it plays the connect sound (within the w1 limit), moves the listed ForJoin127
	/// hierarchies under a shared parent, and clears the group flag. Once all groups are clear, it
	/// runs the completion sequence a single time.
	/// </summary>
	private void Join() {
		
		
		// Starts as plane and is replaced by the container of each group joined in this call. The
		// completion step gathers from whichever one was set last.
		Transform mainsmaller1 = plane;
		// The flags are recomputed here from the current ForJoin127 values rather than taken from
		// the last move frame.
		JoiningFlag();
		JoiningFlag();
		
		
		
		Transform[] foo1;
		
		
		
		
		if(deb && FeR && FtR) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.MeR.parent;
			// GetComponentsInChildren includes the root itself, and the name test skips it. The
			// array is built before any reparenting, so grandchildren are still visited.
			// DetachChildren plus reparenting flattens them all directly under mainsmaller1. Only
			// transforms tagged "Run" have their renderers turned on.
			foo1 = ForJoin127.HeR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HeR.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
					
				}
				
				
			}
			
			foo1 = ForJoin127.HtR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HtR.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
					
				}
				
				
			}
			
			// Clearing the flag makes this group join only once. JoiningFlag also stops updating
			// its piece flags from now on.
			deb = false;
			
		}
		
		
		if(fis && FfR && FsR) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.MfR.parent;
			foo1 = ForJoin127.HfR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HfR.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					// In this loop the tag checked is "RunR", not "Run". The other loops likewise
					// show either "Run" or one specific variant.
					if(x.tag == "RunR")
					{
						x.renderer.enabled = true;
					}
					
				}
				
				
			}
			
			foo1 = ForJoin127.HsR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HsR.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
					
				}
				
				
			}
			
			fis = false;
			
			
		}
		
		
		
		if(inf && FnR && Fl1R && Ft5R && Fi3R) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.MnR.parent;
			foo1 = ForJoin127.HnR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HnR.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
					
				}
				
				
			}
			
			foo1 = ForJoin127.Hl1R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Hl1R.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			foo1 = ForJoin127.Ht5R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Ht5R.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "RunL")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			foo1 = ForJoin127.Hi3R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Hi3R.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			inf = false;
		}
		
		if(def && Fe1D) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.Me1D.parent;
			foo1 = ForJoin127.He1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.He1D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			def = false;
		}
		
		if(bas && FaD) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.MaD.parent;
			foo1 = ForJoin127.HaD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HaD.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			bas = false;
			
		}
		
		if(acc && Fc1D && Fo1D) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.Mc1D.parent;
			foo1 = ForJoin127.Hc1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Hc1D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			foo1 = ForJoin127.Ho1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Ho1D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			acc = false;
		}
		
		if(reb && Fe4D && Ft2D) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.Me4D.parent;
			foo1 = ForJoin127.He4D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.He4D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "RunD")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			foo1 = ForJoin127.Ht2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Ht2D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			reb = false;
		}
		
		if(inh && FhD && Fr2D) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.MhD.parent;
			foo1 = ForJoin127.HhD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.HhD.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			foo1 = ForJoin127.Hr2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Hr2D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			inh = false;
			
		}
		
		if(tre && Fr3D && Fn2D) {
			count ++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			mainsmaller1 = ForJoin127.Mr3D.parent;
			foo1 = ForJoin127.Hr3D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Hr3D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "RunU")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			foo1 = ForJoin127.Hn2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform x in foo1) {
				
				if(x.name != ForJoin127.Hn2D.transform.name)
				{
					x.DetachChildren();
					x.parent = mainsmaller1;
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
				
				
			}
			
			tre = false;
			
		}
		
		// The completion path is reached only after all nine group flags are false.
		if(deb || fis || inf || def || bas || acc || reb || inh || tre)
		{
			
		}else{
			// music is cleared inside, so this completion block runs at most once per Start.
			if(music)
			{
				pinch = GetComponent<PinchZoom>();
				// Zooming, the back, hint and coin controls, and BackClick are disabled, so the
				// finished scene can no longer be changed.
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
				
				// Every transform under mainsmaller1 is moved under mid, skipping any whose name
				// matches mid's.
				foo1 = mainsmaller1.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform x in foo1) {
					
					if(x.name != mid.name)
					{
						x.DetachChildren();
						x.parent = mid;
						
					}
					
					
				}
				
				mid.position = new Vector3(0  , 0 , mid.position.z);
				
				// An orthographicSize of 12 falls in ObjMove's ±3 pan band.
				camera.orthographicSize = 12;
				
				
				
				plane.position = new Vector3(0 , 0 , plane.position.z);
				light.SetBool("on",true);
				
				// Starts the countdown in Update. After 180 frames that countdown stops dragging
				// and shows the level-complete animator.
				over = true;
				
				levelno = Application.loadedLevel + 1;
				
				// This uses the same first-completion test as the coin award in Update, and it
				// signals soldavik_demo through dowork.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				{
					soldavik_demo.dowork=true;
				}
				
				
				
				
				
				
				FlurryManager.logEvent("Level "+lno);
				
				// This needs a logged-in ParseUser, because CurrentUser is null otherwise and
				// reading Username would throw.
				var query = (new ParseQuery<ParseObject>("UserDataTable")).WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// Inside the lambda, t is the query task and not the transform field. If the task
				// faults, t.Result rethrows inside the continuation and nothing is saved.
				query.FirstAsync().ContinueWith(t => {  
				                                	
				                                	var useradding = t.Result;
				                                	// Values are read from PlayerPrefs when the query is
				                                	// sent, so a coin award made later in Update is not
				                                	// included.
				                                	useradding["total_coin_count"] = totalCoins;
				                                	useradding["total_hint_used_count"] = totalHints;
				                                	useradding.SaveAsync();
				                                	

				                                });
				
			}
			
		}
		
		
	}
	
	
	/// <summary>
	/// For each group whose flag is still true, every piece flag is set from scratch. A flag is
	/// true only when the ForJoin127 distance is under 0.6, the collider has the expected name, and
	/// one position coordinate matches exactly. D flags compare x and R flags compare y.
	/// </summary>
	private void JoiningFlag(){
		if(def)
		{
			if(ForJoin127.De1D<0.6 && ForJoin127.He1D.collider.name == "f" )
			{
				// The comparison is exact float equality. Example: x values of 3 and 3.01 fail,
				// while two positions rounded to 3 pass.
				if(ForJoin127.He1D.collider.transform.position.x == ForJoin127.Me1D.position.x)
				{
					Fe1D = true;
				}else{
					Fe1D = false;
				}
			}else{
				Fe1D = false;
			}
		}
		
		if(bas)
		{
			if(ForJoin127.DaD<0.6 && ForJoin127.HaD.collider.name == "s" )
			{
				if(ForJoin127.HaD.collider.transform.position.x == ForJoin127.MaD.position.x)
				{
					FaD = true;
				}else{
					FaD = false;
				}
			}else{
				FaD = false;
			}
		}
		
		if(acc)
		{
			if(ForJoin127.Dc1D<0.6 &&  ForJoin127.Hc1D.collider.name == "c2" )
			{
				if(ForJoin127.Hc1D.collider.transform.position.x == ForJoin127.Mc1D.position.x)
				{
					Fc1D = true;
				}else{
					Fc1D = false;
				}
			}else{
				Fc1D = false;
			}
			
			if(ForJoin127.Do1D<0.6 && ForJoin127.Ho1D.collider.name == "u" )
			{
				if(ForJoin127.Ho1D.collider.transform.position.x == ForJoin127.Mo1D.position.x)
				{
					Fo1D = true;
				}else{
					Fo1D = false;
				}
			}else{
				Fo1D = false;
			}
		}
		
		if(reb)
		{
			if(ForJoin127.De4D<0.6 && ForJoin127.He4D.collider.name == "b1" )
			{
				if(ForJoin127.He4D.collider.transform.position.x == ForJoin127.Me4D.position.x)
				{
					Fe4D = true;
				}else{
					Fe4D = false;
				}
			}else{
				Fe4D = false;
			}
			
			if(ForJoin127.Dt2D<0.6 && ForJoin127.Ht2D.collider.name == "e5" )
			{
				if(ForJoin127.Ht2D.collider.transform.position.x == ForJoin127.Mt2D.position.x)
				{
					Ft2D = true;
				}else{
					Ft2D = false;
				}
			}else{
				Ft2D = false;
			}
		}
		
		if(inh)
		{
			if(ForJoin127.DhD<0.6 && ForJoin127.HhD.collider.name == "e6" )
			{
				if(ForJoin127.HhD.collider.transform.position.x == ForJoin127.MhD.position.x)
				{
					FhD = true;
				}else{
					FhD = false;
				}
			}else{
				FhD = false;
			}
			
			if(ForJoin127.Dr2D<0.6 && ForJoin127.Hr2D.collider.name == "i3" )
			{
				if(ForJoin127.Hr2D.collider.transform.position.x == ForJoin127.Mr2D.position.x)
				{
					Fr2D = true;
				}else{
					Fr2D = false;
				}
			}else{
				Fr2D = false;
			}
		}
		
		if(tre)
		{
			if(ForJoin127.Dr3D<0.6 && ForJoin127.Hr3D.collider.name == "e7" )
			{
				if(ForJoin127.Hr3D.collider.transform.position.x == ForJoin127.Mr3D.position.x)
				{
					Fr3D = true;
				}else{
					Fr3D = false;
				}
			}else{
				Fr3D = false;
			}
			
			if(ForJoin127.Dn2D<0.6 && ForJoin127.Hn2D.collider.name == "d1" )
			{
				if(ForJoin127.Hn2D.collider.transform.position.x == ForJoin127.Mn2D.position.x)
				{
					Fn2D = true;
				}else{
					Fn2D = false;
				}
			}else{
				Fn2D = false;
			}
		}
		
		
		// The R groups compare y positions instead of x, with the same 0.6 distance limit and
		// collider-name test.
		if(deb)
		{
			if(ForJoin127.DeR<0.6 && ForJoin127.HeR.collider.name == "b" )
			{
				if(ForJoin127.HeR.collider.transform.position.y == ForJoin127.MeR.position.y)
				{
					FeR = true;
				}else{
					FeR = false;
				}
			}else{
				FeR = false;
			}
			
			if(ForJoin127.DtR<0.6 && ForJoin127.HtR.collider.name == "o" )
			{
				if(ForJoin127.HtR.collider.transform.position.y == ForJoin127.MtR.position.y)
				{
					FtR = true;
				}else{
					FtR = false;
				}
			}else{
				FtR = false;
			}
		}
		
		if(fis)
		{
			if(ForJoin127.DfR<0.6 && ForJoin127.HfR.collider.name == "i" )
			{
				if(ForJoin127.HfR.collider.transform.position.y == ForJoin127.MfR.position.y)
				{
					FfR = true;
				}else{
					FfR = false;
				}
			}else{
				FfR = false;
			}
			
			if(ForJoin127.DsR<0.6 && ForJoin127.HsR.collider.name == "c" )
			{
				if(ForJoin127.HsR.collider.transform.position.y == ForJoin127.MsR.position.y)
				{
					FsR = true;
				}else{
					FsR = false;
				}
			}else{
				FsR = false;
			}
		}
		
		if(inf)
		{
			if(ForJoin127.DnR<0.6 && ForJoin127.HnR.collider.name == "f1" )
			{
				if(ForJoin127.HnR.collider.transform.position.y == ForJoin127.MnR.position.y)
				{
					FnR = true;
				}else{
					FnR = false;
				}
			}else{
				FnR = false;
			}
			
			if(ForJoin127.Dl1R<0.6 && ForJoin127.Hl1R.collider.name == "a2" )
			{
				if(ForJoin127.Hl1R.collider.transform.position.y == ForJoin127.Ml1R.position.y)
				{
					Fl1R = true;
				}else{
					Fl1R = false;
				}
			}else{
				Fl1R = false;
			}
			
			// The expected name "i3" is also the one checked for Hr2D in the inh group above.
			if(ForJoin127.Dt5R<0.6 && ForJoin127.Ht5R.collider.name == "i3" )
			{
				if(ForJoin127.Ht5R.collider.transform.position.y == ForJoin127.Mt5R.position.y)
				{
					Ft5R = true;
				}else{
					Ft5R = false;
				}
			}else{
				Ft5R = false;
			}
			
			if(ForJoin127.Di3R<0.6 && ForJoin127.Hi3R.collider.name == "o2" )
			{
				if(ForJoin127.Hi3R.collider.transform.position.y == ForJoin127.Mi3R.position.y)
				{
					Fi3R = true;
				}else{
					Fi3R = false;
				}
			}else{
				Fi3R = false;
			}
		}
		
	}
}

/*
 * Lets one finger drag puzzle pieces or the board, snaps them to whole units on release, and joins
 * groups of pieces once they line up. Update raycasts when a touch begins and picks the hit
 * collider's parent, then sends each touch phase to ObjBegan, ObjMove or ObjEnded. A few frames
 * after each release, Join refreshes the link flags through JoiningFlag, which reads ForJoin192's
 * static values. Each open group whose flags are all set has its pieces reparented together and
 * its static flag cleared. When all five are cleared, the level-complete effects run, progress is
 * recorded and coin totals are pushed to Parse.
 */
using UnityEngine;

public class MyTouch192 : MonoBehaviour
{
	/// <summary>
	/// Five group flags, one per group still to be joined; Start sets all to true and Join clears
	/// each one once, when its group joins.
	/// </summary>
	public static bool mel;
	public static bool dry;
	public static bool oxi;
	public static bool eva;
	public static bool pho;

	/// <summary>
	/// Link flags for the eva group, rewritten by JoiningFlag while eva is open; Join needs all
	/// four set.
	/// </summary>
	bool FvR;
	bool FpR;
	bool FrR;
	bool Ft1R;

	/// <summary>
	/// Link flags for the pho group; Join needs all four set.
	/// </summary>
	bool Fo5R;
	bool FsR;
	bool Ft3R;
	bool Fs1R;

	/// <summary>
	/// The mel group's single link flag.
	/// </summary>
	bool FeD;

	/// <summary>
	/// Link flags for the oxi group; Join needs all four set.
	/// </summary>
	bool FxD;
	bool FiD;
	bool Fa2D;
	bool Fi1D;

	/// <summary>
	/// The dry group's single link flag.
	/// </summary>
	bool FrD;

	/// <summary>
	/// Index of the newest usable entry in pos, which ObjEnded steps back through; -1 means no
	/// entry was recorded during this drag.
	/// </summary>
	int j;
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	/// <summary>
	/// Write index into pos; starting at -1 makes the first recorded position land at index 0.
	/// </summary>
	int i = -1;
	/// <summary>
	/// The connect sound plays only while count is below this, so with 5 it sounds for the first
	/// four joins.
	/// </summary>
	int w1 = 5;
	/// <summary>
	/// Drag path history: ObjMove appends a position whenever a piece moves while NewRay.flag is
	/// false.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	Transform t;
	
	/// <summary>
	/// Cleared as soon as two or more touches are down and set again only when no touch remains, so
	/// a pinch never turns into a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Setting over starts the frame timer; clearing work stops all touch handling in Update.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	/// <summary>
	/// w and wait delay Join: a release sets w, and Join runs once wait passes 5.
	/// </summary>
	int wait;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	
	/// <summary>
	/// Caches scene objects by name; if any name is missing, Find returns null and the GetComponent
	/// call on it throws.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts open, with no link made.
		eva = pho = oxi = dry = mel = true;
		FvR = FpR = FrR = Ft1R = Fo5R = FsR = Ft3R = Fs1R = FeD = FxD = FiD = Fa2D = Fi1D = FrD = false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		
		// The four end-of-level particle emitters stay hidden until Join finds the level complete.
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
	
	void Update()
	{
		
		// Pays out when another script sets incr_coin. Example: with scene 3 loaded and LevelCount
		// 3, coins rise by 5 and LevelCount becomes 4. If LevelCount were already 5, nothing is
		// saved. The flag is cleared either way, so this runs once per request.
		if (soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			
			coin = PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save ();
				level_select.go=true;
				
			}
			soldavik_demo.incr_coin = false;
		}
		
		// After a release, the sixth Update runs Join and resets the counter.
		if (w ) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		/************other codes after level completion*****************/
		if(over)
		{
			timer++;
		}
			
		// timer is not reset here and stops at 181, so once it passes 180 this block runs again on
		// every later frame.
		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int touchcount = Input.touchCount;
		
		if (touchcount == 0)
			mov = true;
		if (touchcount >= 2)
			mov = false;
		// Touches are handled only while some group is open, no pinch is active, work is set and
		// exactly one finger is down.
		if (mel || dry || oxi || eva || pho) {
			if (mov && work && touchcount == 1) {
				Touch finger = Input.GetTouch(0);
				if (finger.phase == TouchPhase.Began) {
					Ray ray1 = Camera.main.ScreenPointToRay (finger.position);
					RaycastHit tap1;
					// Clearing g means a touch that hits nothing leaves its later phases with
					// nothing to act on.
					g = null;
					if (Physics.Raycast (ray1, out tap1)) {
						g = tap1.collider.gameObject;
						// Colliders with these names are not dragged through this branch.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							// Acts on the hit collider's parent, and resets the path indices so
							// this drag's history starts fresh.
							t = g.transform.parent;
							i = j = -1;
							print (t.name);
							// Parents with these names keep their position unchanged; any other
							// parent is lifted to z = -2 and starts a drag.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjBegan (t);
							}
						}
						// A hit on "Plane" drags its parent; ObjMove and ObjEnded treat a
						// transform named "GameObject" as the board.
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
					
				}

				if (g != null && finger.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
						ObjMove (t);
				}
				// Stationary also calls ObjMove, so a finger held still keeps the position,
				// history and link flags current.
				if (g != null && finger.phase == TouchPhase.Stationary) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
						ObjMove (t);
				}
				if (g != null && finger.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded (t);
						}
					}
					if (g.name == "Plane")
						ObjEnded (t);
					// Any release that hit something schedules Join, whatever was touched.
					w = true;
				}
			}
		}
	}
	/// <summary>
	/// Stores the start position, its screen depth and the world offset from finger to object, so
	/// the object does not jump to the finger. Example: piece at (2,3) and finger mapping to
	/// (1.5,3.2) gives an offset of (0.5,-0.2) in x and y.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
		if (t1.name != "GameObject") {

		}
	}
	void ObjMove(Transform t1)
	{
		
		// Maps the finger back to world space at the depth stored by ObjBegan, then adds the grab
		// offset.
		Vector3 currentScreenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenSpace) + offset;
		if (t1.name == "GameObject") 
		{
			// The board's pan is clamped by the orthographic size of this object's camera: larger
			// sizes allow less pan. Example: at size 11.5 the limits are ±3 in x and ±4 in y, so
			// (5,-6) becomes (3,-4). At a size outside 8 to 15 no band matches and the board does
			// not move.
			if(camera.orthographicSize<=15 && camera.orthographicSize>14.4)
			{
				if(currentPosition.x>0)
					currentPosition.x=0;
				if(currentPosition.x<-0)
					currentPosition.x=-0;
				if(currentPosition.y>0)
					currentPosition.y=0;
				if(currentPosition.y< -0)
					currentPosition.y=-0;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<=14.4 && camera.orthographicSize>=14)
			{
				if(currentPosition.x>1)
					currentPosition.x=1;
				if(currentPosition.x<-1)
					currentPosition.x=-1;
				if(currentPosition.y>1)
					currentPosition.y=1;
				if(currentPosition.y< -1)
					currentPosition.y=-1;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<14 && camera.orthographicSize>=13)
			{
				if(currentPosition.x>2)
					currentPosition.x=2;
				if(currentPosition.x<-2)
					currentPosition.x=-2;
				if(currentPosition.y>2)
					currentPosition.y=2;
				if(currentPosition.y< -2)
					currentPosition.y= -2;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<13 && camera.orthographicSize>=12)
			{
				if(currentPosition.x>3)
					currentPosition.x=3;
				if(currentPosition.x<-3)
					currentPosition.x= -3;
				if(currentPosition.y>3)
					currentPosition.y = 3;
				if(currentPosition.y< -3)
					currentPosition.y =-3;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<12 && camera.orthographicSize>=11)
			{
				if(currentPosition.x>3)
					currentPosition.x=3;
				if(currentPosition.x<-3)
					currentPosition.x = -3;
				if(currentPosition.y>4)
					currentPosition.y=4;
				if(currentPosition.y< -4)
					currentPosition.y = -4;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<11 && camera.orthographicSize>=10)
			{
				if(currentPosition.x>4)
					currentPosition.x=4;
				if(currentPosition.x<-4)
					currentPosition.x=-4;
				if(currentPosition.y>5)
					currentPosition.y=5;
				if(currentPosition.y< -5)
					currentPosition.y=-5;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<10 && camera.orthographicSize>=9)
			{
				if(currentPosition.x>4)
					currentPosition.x=4;
				if(currentPosition.x<-4)
					currentPosition.x=-4;
				if(currentPosition.y>6)
					currentPosition.y=6;
				if(currentPosition.y< -6)
					currentPosition.y= -6;
				t1.position = currentPosition;
			}
			if(camera.orthographicSize<9 && camera.orthographicSize>=8)
			{
				if(currentPosition.x>5)
					currentPosition.x=5;
				if(currentPosition.x<-5)
					currentPosition.x=-5;
				if(currentPosition.y>7)
					currentPosition.y=7;
				if(currentPosition.y< -7)
					currentPosition.y=-7;
				t1.position = currentPosition;
			}
			
		}
		else 
		{
			
			t1.position = currentPosition;
		}
		// For pieces, a new path entry is recorded only when the position differs from the last
		// recorded one, and only while NewRay.flag is false.
		if (t1.name != "GameObject") {
			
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
			// Link flags are refreshed on every move so they follow the piece's live position.
			JoiningFlag ();
		}
		
	}
	void ObjEnded(Transform t1)
	{
		// Positions snap to whole units: (2.6,-1.4) rounds to (3,-1).
		float pX = Mathf.Round (t1.position.x);
		float pY = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") 
		{
			t1.position = new Vector3(pX,pY,t1.position.z);
		}
		if (t1.name != "GameObject") {
			
			// While NewRay.flag is set, the piece goes back to its last recorded path entry,
			// rounded, or to TempPos if nothing was recorded; otherwise it snaps where it was let
			// go.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position = new Vector3(pX,pY,-2);
			}
			// This second pass sets the final resting z to -1 and clears NewRay.doray.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					// Steps back one entry, and one more below if the flag is still set, so the
					// piece lands short of the spot where it was blocked. If j is 0 here, it
					// becomes -1 and the piece goes back to where the drag began.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
						
						
					}
					NewRay.doray = false;
				}
			}	
			else
			{
				// With no flag set, only z is lowered to -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
			
		}
		
	}
	/// <summary>
	/// Runs after a release, with the link flags refreshed first. For each open group whose links
	/// are all set, it counts the join and plays the connect sound while the count is below w1. It
	/// reparents every descendant of that group's H transforms under the parent of its M transform.
	/// A descendant named like its root is skipped; that check excludes the root, which
	/// GetComponentsInChildren also returns. DetachChildren flattens the nesting, and children with
	/// the listed tag get their renderers turned on. The group flag is then cleared, so a group
	/// joins only once.
	/// </summary>
	void Join()
	{
		Transform par = plane;
		JoiningFlag ();
		JoiningFlag ();
		// par starts as the plane and ends as the parent of the last group joined in this call.
		Transform[] comp;
		if (eva && FvR && FpR && FrR && Ft1R) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play ();
			}
			par = ForJoin192.MvR.parent;
			comp = ForJoin192.HvR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in comp)
			{
				if(c.name!=ForJoin192.HvR.transform.name)
				{
					c.DetachChildren();
					c.parent=par;
					if(c.tag == "Run")
						c.renderer.enabled = true;
				}
			}
			
			comp = ForJoin192.HpR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in comp)
			{
				if(c.name!=ForJoin192.HpR.transform.name)
				{
					c.DetachChildren();
					c.parent=par;
					if(c.tag == "Run")
						c.renderer.enabled = true;
				}
			}
			
			comp = ForJoin192.HrR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in comp)
			{
				if(c.name!=ForJoin192.HrR.transform.name)
				{
					c.DetachChildren();
					c.parent=par;
					if(c.tag == "Run")
						c.renderer.enabled = true;
				}
			}
			comp = ForJoin192.Ht1R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in comp)
			{
				if(c.name!=ForJoin192.Ht1R.transform.name)
				{
					c.DetachChildren();
					c.parent=par;
					if(c.tag == "Run")
						c.renderer.enabled = true;
				}
			}
			
			eva = false;
		}
		// The pho group; here the second H transform lights children tagged "RunR".
		if (pho) {
			if (pho && Fo5R && FsR && Ft3R && Fs1R) {
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				par = ForJoin192.Mo5R.parent;
				comp = ForJoin192.Ho5R.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.Ho5R.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "Run")
							c.renderer.enabled = true;
					}
				}
				
				comp = ForJoin192.HsR.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.HsR.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "RunR")
							c.renderer.enabled = true;
					}
				}
				
				comp = ForJoin192.Ht3R.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.Ht3R.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "Run")
							c.renderer.enabled = true;
					}
				}
				
				comp = ForJoin192.Hs1R.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.Hs1R.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "Run")
							c.renderer.enabled = true;
					}
				}
				pho = false;
			}
		}
		
		// The mel group needs only FeD.
		if (mel) {
			if (mel && FeD) {
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				par = ForJoin192.MeD.parent;
				comp = ForJoin192.HeD.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.HeD.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag =="Run")
							c.renderer.enabled = true;
					}
				}
				
				mel = false;
			}
		}
		// The dry group needs only FrD.
		if (dry) {
			if (dry && FrD) {
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				par = ForJoin192.MrD.parent;
				comp = ForJoin192.HrD.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.HrD.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag =="Run")
							c.renderer.enabled = true;
					}
				}
				
				dry = false;
			}
		}
		// The oxi group; its first H transform lights children tagged "RunD".
		if (oxi) {
			if (oxi && FxD && FiD && Fa2D && Fi1D) {
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play ();
				}
				par = ForJoin192.MxD.parent;
				comp = ForJoin192.HxD.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.HxD.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag =="RunD")
							c.renderer.enabled = true;
					}
				}
				
				comp = ForJoin192.HiD.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.HiD.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "Run")
							c.renderer.enabled = true;
					}
				}
				
				comp = ForJoin192.Ha2D.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.Ha2D.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "Run")
							c.renderer.enabled = true;
					}
				}
				
				comp = ForJoin192.Hi1D.transform.GetComponentsInChildren<Transform>();
				
				foreach(Transform c in comp)
				{
					if(c.name!=ForJoin192.Hi1D.transform.name)
					{
						c.DetachChildren();
						c.parent=par;
						if(c.tag == "Run")
							c.renderer.enabled = true;
					}
				}
				oxi = false;
			}
		}
		
		
		// Runs once all five groups are joined; clearing music stops it from running again.
		if(!mel && !dry && !oxi && !eva && !pho && music)
		{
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
			audio.clip=success;
			audio.Play ();
			
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// Flattens every descendant of the last joined parent under mid, then recentres mid
			// and the plane and resets the zoom to 12.
			comp = par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in comp)
			{
				if(c.name!=mid.name)
				{
					c.DetachChildren();
					c.parent=mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool("on",true);
			over = true;
			// As in Update, rewards are queued only when the stored LevelCount has not yet passed
			// this level.
			levelno = Application.loadedLevel + 1;
			// Coins and the next-level unlock are given only the first time the level is beaten,
			// when the stored LevelCount has not yet passed this level. Update pays them out when
			// soldavik_demo.incr_coin is set.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
				soldavik_demo.dowork = true;
			// Passes "Level " followed by the scene index read in Start to FlurryManager.logEvent.
			FlurryManager.logEvent("Level "+lno);
			// Looks up the first UserDataTable row whose user_name is the current user's name,
			// writes the coin and hint totals read just before, and saves it asynchronously.
			// Inside the continuation, t is the query task, not the field.
			Parse.ParseQuery<Parse.ParseObject> query = Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", Parse.ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				Parse.ParseObject obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync ();
			});
			
		}
	}
	/// <summary>
	/// For each open group, a link flag is set only when ForJoin192's D value is below 0.6, the H
	/// collider has the expected name, and its coordinate equals the M transform's exactly under
	/// ==. The D-suffixed groups compare x, the R-suffixed groups compare y. Example: DeD 0.4,
	/// collider "l" and both x equal to 3 sets FeD; DeD 0.7 clears it. Flags of groups already
	/// joined are left unchanged.
	/// </summary>
	void JoiningFlag()
	{
		if(mel)
		{
			if(ForJoin192.DeD < 0.6 && ForJoin192.HeD.collider.name == "l" && ForJoin192.HeD.collider.transform.position.x == ForJoin192.MeD.position.x)
				FeD = true;
			else
				FeD = false;
		}
		if(dry)
		{
			if(ForJoin192.DrD < 0.6 && ForJoin192.HrD.collider.name == "y" && ForJoin192.HrD.collider.transform.position.x == ForJoin192.MrD.position.x)
				FrD = true;
			else
				FrD = false;
		}
		if(oxi)
		{
			if(ForJoin192.DxD < 0.6 && ForJoin192.HxD.collider.name == "i" && ForJoin192.HxD.collider.transform.position.x == ForJoin192.MxD.position.x)
				FxD = true;
			else
				FxD = false;
			if(ForJoin192.DiD < 0.6 && ForJoin192.HiD.collider.name == "d1" && ForJoin192.HiD.collider.transform.position.x == ForJoin192.MiD.position.x)
				FiD = true;
			else
				FiD = false;
			if(ForJoin192.Da2D < 0.6 && ForJoin192.Ha2D.collider.name == "t2" && ForJoin192.Ha2D.collider.transform.position.x == ForJoin192.Ma2D.position.x)
				Fa2D = true;
			else
				Fa2D = false;
			if(ForJoin192.Di1D < 0.6 && ForJoin192.Hi1D.collider.name == "o3" && ForJoin192.Hi1D.collider.transform.position.x == ForJoin192.Mi1D.position.x)
				Fi1D = true;
			else
				Fi1D = false;
		}
		if(eva)
		{
			if(ForJoin192.DvR < 0.6 && ForJoin192.HvR.collider.name == "a" && ForJoin192.HvR.collider.transform.position.y == ForJoin192.MvR.position.y)
				FvR = true;
			else
				FvR = false;
			if(ForJoin192.DpR < 0.6 && ForJoin192.HpR.collider.name == "o" && ForJoin192.HpR.collider.transform.position.y == ForJoin192.MpR.position.y)
				FpR = true;
			else
				FpR = false;
			if(ForJoin192.DrR < 0.6 && ForJoin192.HrR.collider.name == "a1" && ForJoin192.HrR.collider.transform.position.y == ForJoin192.MrR.position.y)
				FrR = true;
			else
				FrR = false;
			if(ForJoin192.Dt1R < 0.6 && ForJoin192.Ht1R.collider.name == "i" && ForJoin192.Ht1R.collider.transform.position.y == ForJoin192.Mt1R.position.y)
				Ft1R = true;
			else
				Ft1R = false;
		}
		if(pho)
		{
			if(ForJoin192.Do5R < 0.6 && ForJoin192.Ho5R.collider.name == "t4" && ForJoin192.Ho5R.collider.transform.position.y == ForJoin192.Mo5R.position.y)
				Fo5R = true;
			else
				Fo5R = false;
			if(ForJoin192.DsR < 0.6 && ForJoin192.HsR.collider.name == "y1" && ForJoin192.HsR.collider.transform.position.y == ForJoin192.MsR.position.y)
				FsR = true;
			else
				FsR = false;
			if(ForJoin192.Dt3R < 0.6 && ForJoin192.Ht3R.collider.name == "h1" && ForJoin192.Ht3R.collider.transform.position.y == ForJoin192.Mt3R.position.y)
				Ft3R = true;
			else
				Ft3R = false;
			if(ForJoin192.Ds1R < 0.6 && ForJoin192.Hs1R.collider.name == "i2" && ForJoin192.Hs1R.collider.transform.position.y == ForJoin192.Ms1R.position.y)
				Fs1R = true;
			else
				Fs1R = false;
		}
		
	}
}

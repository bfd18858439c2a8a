/*
 * Drives a drag-to-join puzzle from the first touch each frame. Update raycasts on touch start and
 * hands the hit object's parent to ObjBegan, ObjMove and ObjEnded according to the touch phase.
 * Dragging the parent named "GameObject" pans the board within bounds tied to the camera's
 * orthographic size. Any other piece records its drag path in pos and, on release, snaps to whole
 * units or steps back along that path. A few frames after each release, Join rechecks alignment
 * through JoiningFlag and reparents matched pieces under a shared parent, clearing one of five
 * static group flags per match. Once all five are cleared it plays the finish effects, saves
 * progress and sends coin and hint totals to a Parse row.
 */
using UnityEngine;
using Parse;
public class MyTouch64:MonoBehaviour {
	/// <summary>
	/// Each of the five group flags stays true until Join merges its group. Update ignores touches
	/// once all five are false.
	/// </summary>
	public static bool lea;
	public static bool str;
	public static bool fee;
	public static bool sky;
	public static bool air;
	/// <summary>
	/// These pair-alignment results are written by JoiningFlag and read by Join. Start resets them
	/// to false.
	/// </summary>
	bool Fe2R, FiR,FkR, Fe2D, FsD,Fe3D,FiD,Fl3D;
	
	/// <summary>
	/// This is the index into pos of the entry that ObjEnded returns to, or -1 when nothing is
	/// recorded. ObjEnded decrements it to step the piece back along its path.
	/// </summary>
	int j;
	/// <summary>
	/// This guard lets the completion block in Join run only once per level.
	/// </summary>
	bool music;
	
	bool isdown;
	
	/// <summary>
	/// scanPos is the piece's position at touch start. offset is the world-space gap between the
	/// piece and the touch point, and screenPoint.z is the depth reused for every later
	/// screen-to-world conversion.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	float l;
	Transform t;
	/// <summary>
	/// This is cleared while two or more fingers are down and set again only when no touches
	/// remain. Lifting one finger of a pinch therefore does not start a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	/// <summary>
	/// i is the last written slot of pos, or -1 before anything is recorded. pos holds up to 5000
	/// distinct positions per drag.
	/// </summary>
	int i = -1;
	Vector3[] pos = new Vector3[5000];
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	
	
	float dist;
	/// <summary>
	/// over is set when the puzzle completes, and while it is true Update advances timer by one
	/// each frame.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Drags are accepted only while work is true. It is cleared when the level-complete panel is
	/// raised.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// This counts merges made so far. The connect sound plays only while it is below w1, so with
	/// w1 = 5 only the first four merges are heard.
	/// </summary>
	int count = 0;
	int w1 = 5;
	/// <summary>
	/// A touch end sets w, and wait then counts frames until Join runs.
	/// </summary>
	int wait = 0;
	bool w=false;
	public AudioClip connect,success;
	GameObject back, hcoin, bulb, rajmudra;
	
	int lno;
	int coin;
	
	void Start ()
	{
		// GameObject.Find yields null for a missing name, and the GetComponent calls below would
		// then throw. Every name looked up here must therefore exist in the scene.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();	
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();	
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		// A reloaded level starts with every group unmerged, all pair flags false and the end
		// emitters hidden.
		sky = air = fee = str = lea = true;
		
		Fe2R = FiR = FkR = Fe2D = FsD = Fe3D = FiD = Fl3D = false;
		
		music = true;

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
	
	void Update () {	
		// This is a one-shot request from another class. Coins are granted only when the saved
		// LevelCount is at most the current level index. For example, index 3 with LevelCount 3
		// adds 5 coins and stores 4, while replaying that level with LevelCount 4 grants nothing.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				coin+=5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// wait starts counting the frame after a release, so Join runs when wait reaches 6, on the
		// sixth frame after the touch ended.
		if (w) {
			wait++;
		}
		if (wait > 5) {
			Join();
			wait = 0;
			w = false;
		}
		if (over) {
			timer++;
		}
		// At 60 frames per second, 180 frames after completion is three seconds. Since timer is
		// never reset, this block then repeats every frame, keeping work false and the panel on.
		if (timer > 3 * 60) 
		{	
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);		
			onhit.isadd =true;
		}
		// This local shadows the field count and holds only this frame's touch total.
		int count = Input.touchCount;
		
		if(count==0)
		{
			mov=true;
		}
		if(count>=2)
		{
			mov =false;
		}
		// All touch handling stops once every group has been merged.
		if (lea || str || fee || sky || air) {
			if (mov && work && count == 1) {
			Touch t = Input.GetTouch (0);
			if (t.phase == TouchPhase.Began) {
				Ray r = Camera.main.ScreenPointToRay (t.position);
				
				RaycastHit h;
				g = null;
				if (Physics.Raycast (r, out h)) {
					g = h.collider.gameObject;
					// The board background, the objects named L, B, U and R, and menu buttons
					// never start a piece drag. A hit on "Plane" drags its parent instead, which
					// ObjMove treats as the board when that parent is named "GameObject".
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name !="play")
					{
					this.t = g.transform.parent;
					i = j =-1;
					print(this.t.name);
					// Parents with these names are rewritten to their own position, so they stay
					// put and no drag starts. Every other parent is lifted to z = -2 before
					// dragging.
					if(this.t.name=="Pause" || this.t.name=="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name=="Coins" || this.t.name=="Hint" || this.t.name=="ref" || this.t.name=="loading")
					{
						this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
					}else
					{
						this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);
						ObjBegan(this.t);
					}
					}
					if(g.name=="Plane")
					{
						this.t = g.transform.parent;
						ObjBegan(this.t);
					}
					
					
					
				}
			}
			// Later phases reuse g and this.t from the Began frame. g is nulled at each Began, so
			// a touch that started on empty space is ignored until it ends.
			if (g != null && t.phase == TouchPhase.Moved) {
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name !="play")
				{
				if(this.t.name=="Pause" || this.t.name=="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name=="Coins" || this.t.name=="Hint" || this.t.name=="ref" || this.t.name=="loading")
				{
					this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
				}else
				{
					this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);				
					ObjMove(this.t);
				}
				}
				if(g.name=="Plane")
				{
						
					ObjMove(this.t);
				}
				
			}
			// A stationary finger is handled like a move, so the piece keeps tracking the touch.
			if (g != null && t.phase == TouchPhase.Stationary) {	
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name !="play")
				{
				if(this.t.name=="Pause" || this.t.name=="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name=="Coins" || this.t.name=="Hint" || this.t.name=="ref" || this.t.name=="loading")
				{
					this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
				}else
				{
					this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);						
					ObjMove(this.t);
				}
				}
				if(g.name=="Plane")
				{
					
					ObjMove(this.t);
				}
				
			}
			if (g != null && t.phase == TouchPhase.Ended) {	
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name !="play")
				{
				if(this.t.name=="Pause" || this.t.name=="LevelComplete" || this.t.name=="Camera" || this.t.name=="Question" || this.t.name=="Coins" || this.t.name=="Hint" || this.t.name=="ref" || this.t.name=="loading")
				{
					this.t.position = new Vector3(this.t.position.x,this.t.position.y,this.t.position.z);
				}else
				{
					this.t.position = new Vector3(this.t.position.x,this.t.position.y,-2);					
					ObjEnded(this.t);
				}
				}
				if(g.name=="Plane")
				{
						
					ObjEnded(this.t);
				}
				// This arms the delayed Join for every ended touch whose start hit something,
				// including panels and buttons.
				w=true;
			}
		}
		}
		
			else {
			return;
			}
	}
    
	void ObjBegan(Transform t1)
	{			
		
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);			
			// Keeping the grab offset stops the piece's centre from jumping under the finger. For
			// example, a piece at x = 3 touched at world x = 2.5 gives offset.x = 0.5, which
			// ObjMove adds back.
			offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
			
			TempPos = t1.position;
			
			
			if (t1.name != "GameObject")
			{
							
			}
		
	}
	void ObjMove(Transform t1)
	{
		
		// This converts the touch at the depth recorded in ObjBegan, so the object stays at a
		// constant distance from the camera while moving.
		Vector3 p = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 np = Camera.main.ScreenToWorldPoint (p)+offset;
		// The board's pan limit shrinks as orthographic size grows. At 8–9 it may reach ±5 in x
		// and ±7 in y, and above 14.4 up to 15 it is pinned at the origin. A size outside 8–15
		// matches no band, so the board does not move.
		if(t1.name=="GameObject")
		{
			
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15)
			{
			if(np.x>0)
			{
				np.x= 0;
			}
			if(np.x<-0)
			{
				np.x= -0;
			}
			if(np.y>0)
			{
				np.y= 0;
			}
			if(np.y<-0)
			{
				np.y= -0;
			}
			t1.position = np;
			}
			
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4f)
			{
			if(np.x>1)
			{
				np.x= 1;
			}
			if(np.x<-1)
			{
				np.x= -1;
			}
			if(np.y>1)
			{
				np.y= 1;
			}
			if(np.y<-1)
			{
				np.y= -1;
			}
			t1.position = np;
			}	
				
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				
			if(np.x>2)
			{	
				np.x= 2;
			}
			if(np.x<-2)
			{
				np.x= -2;
			}
			if(np.y>2)
			{
				np.y= 2;
			}
			if(np.y<-2)
			{
				np.y= -2;
			}
			t1.position = np;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
			if(np.x>3)
			{
				np.x= 3;
			}
			if(np.x<-3)
			{
				np.x= -3;
			}
			if(np.y>3)
			{
				np.y= 3;
			}
			if(np.y<-3)
			{
				np.y= -3;
			}
			t1.position = np;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{	
			if(np.x>3)
			{
				np.x= 3;
			}
			if(np.x<-3)
			{
				np.x= -3;
			}
			if(np.y>4)
			{
				np.y= 4;
			}
			if(np.y<-4)
			{
				np.y= -4;
			}
			t1.position = np;
			}
			
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
			if(np.x>4)
			{
				np.x= 4;
			}
			if(np.x<-4)
			{
				np.x= -4;
			}
			if(np.y>5)
			{
				np.y= 5;
			}
			if(np.y<-5)
			{
				np.y= -5;
			}
			t1.position = np;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
			if(np.x>4)
			{
				np.x= 4;
			}
			if(np.x<-4)
			{
				np.x= -4;
			}
			if(np.y>6)
			{
				np.y= 6;
			}
			if(np.y<-6)
			{
				np.y= -6;
			}
			t1.position = np;
			}
			
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
			if(np.x>5)
			{
				np.x= 5;
			}
			if(np.x<-5)
			{
				np.x= -5;
			}
			if(np.y>7)
			{
				np.y= 7;
			}
			if(np.y<-7)
			{
				np.y= -7;
			}
			t1.position = np;
			}
		
		}
		else
		{
		// While NewRay.flag is false, each position that differs from the previous one is appended
		// to pos and j follows i. While the flag is set nothing is recorded and j keeps the last
		// recorded index.
		t1.position = np;		
			if (!NewRay.flag) {
			if (i == -1) {
				i++; 
				TempPos = t1.position;
				pos [i] = TempPos;
			}else {
				if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
			}
				j = i;
			}
			// Alignment is reevaluated on every move frame, not only on release.
			JoiningFlag();
		}
		
	}
	void ObjEnded(Transform t1)
	{		
		// Board and pieces snap to the nearest whole unit. For example, x 2.6 becomes 3 and y -1.4
		// becomes -1.
		float x1 = Mathf.Round(t1.position.x);
		float y1 = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(x1,y1,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the piece first goes back to the rounded last recorded spot,
			// or to TempPos if none was recorded. Otherwise it snaps where it was released.
			if(NewRay.flag){
				if(j==-1)
					t1.position = TempPos;
				else
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
			}else
				t1.position = new Vector3(x1,y1,-2);
							
			// The piece then drops to z = -1 and steps back one or two recorded entries, falling
			// back to scanPos once j reaches -1. For example, j = 2 becomes 1, then 0, and the
			// piece lands on the rounded pos[0].
			if(NewRay.flag){ 
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if(NewRay.flag){
						if(j==-1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray = false;
				}
			}
			else{
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}
	
	void Join()
	{
		
		// tf starts as plane. Each merge replaces it with the target parent, so the completion
		// block gathers the descendants of the parent from the last merge made in that call.
		Transform tf = plane;
		JoiningFlag();
		JoiningFlag();
		// A group merges only when its pair flags are all true. The group flag is then cleared so
		// that group never merges again.
		if (fee&&Fe2R && FiR)
				{
				count++;
				if(count<w1){
				audio.clip = connect;
				audio.Play();
				}
				tf = ForJoin64.Me2R.parent;
				Transform[] allChildren = ForJoin64.He2R.transform.GetComponentsInChildren <Transform>(); 
				foreach (Transform child in allChildren) {
					if (child.name != ForJoin64.He2R.transform.name) {
						// Detaching before reparenting flattens the hierarchy. Each descendant,
						// visited parent-first, becomes a direct child of tf rather than keeping
						// its nesting.
						child.DetachChildren ();
						child.parent = tf;
						if(child.tag =="Run")
							child.renderer.enabled = true;
					}
				}
				Transform[] allChildren1 = ForJoin64.HiR.transform.GetComponentsInChildren <Transform>(); 
				foreach (Transform child1 in allChildren1) {
					if (child1.name != ForJoin64.HiR.transform.name) {
						child1.DetachChildren ();
						child1.parent = tf;	
						if(child1.tag =="Run")
							child1.renderer.enabled = true;
					}
				}
				fee = false;
				
			}
			if (sky&&FkR) {
				count++;
				if(count<w1){
				audio.clip = connect;
				audio.Play();
				}
				tf = ForJoin64.MkR.parent;
				Transform[] allChildren = ForJoin64.HkR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren) {
					if (child.name != ForJoin64.HkR.transform.name) {
						child.DetachChildren ();
						child.parent = tf;	
						if(child.tag =="Run")
							child.renderer.enabled = true;
					}
				}
				sky = false;
			}
			if (lea && Fe2D && Fl3D) {
				count++;
				if(count<w1){
				audio.clip = connect;
				audio.Play();
				}
				tf = ForJoin64.Me2D.parent;
				Transform[] allChildren = ForJoin64.He2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren) {
					if (child.name != ForJoin64.He2D.transform.name) {
						child.DetachChildren ();
						child.parent = tf;
						if(child.tag =="Run")
							child.renderer.enabled = true;
					}
				}
				Transform[] allChildren1 = ForJoin64.Hl3D.transform.GetComponentsInChildren <Transform>();
				foreach (Transform child in allChildren1) {
					if (child.name != ForJoin64.Hl3D.transform.name) {
						child.DetachChildren ();
						child.parent = tf;	
						if(child.tag =="Run")
							child.renderer.enabled = true;
					}
				}
				lea = false;
			}
			if (str && FsD && Fe3D) {
				count++;
				if(count<w1){
				audio.clip = connect;
				audio.Play();
				}
				tf = ForJoin64.MsD.parent;
				Transform[] allChildren = ForJoin64.HsD.transform.GetComponentsInChildren <Transform>(); ;
				foreach (Transform child in allChildren) {
					if (child.name != ForJoin64.HsD.transform.name) {
						child.DetachChildren ();
						child.parent = tf;
						if(child.tag =="Run")
							child.renderer.enabled = true;	
					}
				}
				Transform[] allChildren1 = ForJoin64.He3D.transform.GetComponentsInChildren <Transform>();
				foreach (Transform child in allChildren1) {
					if (child.name != ForJoin64.He3D.transform.name) {
						child.DetachChildren ();
						child.parent = tf;	
						if(child.tag =="Run")
							child.renderer.enabled = true;
					}
				}
      
				str = false;
			}
			if (air && FiD) {
				count++;
				if(count<w1){
				audio.clip = connect;
				audio.Play();
				}
				tf = ForJoin64.MiD.parent;
				Transform[] allChildren = ForJoin64.HiD.transform.GetComponentsInChildren<Transform>(); 
				foreach (Transform child in allChildren) {
					if (child.name != ForJoin64.HiD.transform.name) {
						child.DetachChildren ();
						child.parent = tf;	
						if(child.tag =="Run")
							child.renderer.enabled = true;
					}
				}
				
				air = false;
			}
			// The music guard makes this run once, in the Join call that clears the last group. It
			// turns off pinch zoom, back navigation and the hint and coin controls before starting
			// the success sound and particles.
			if (!lea && !str && !fee && !sky && !air && music) {			
				
				pinch = this.GetComponent<PinchZoom>();
				pinch.enabled = false;
				music = false;
				back.renderer.enabled = false;
				back.collider.enabled = false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled =false;
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				this.gameObject.GetComponent<BackClick>().enabled = false;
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
					Transform[] allChildren = tf.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in allChildren) {
						// mid is matched by name, so any descendant sharing mid's name is left
						// where it is.
						if (child.name != mid.name) {
							child.DetachChildren ();
							child.parent = mid;
						}
					}	
				
				mid.position = new Vector3(0,0,mid.position.z);
				
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool ("on", true);
				over = true;
				
				levelno=Application.loadedLevel+1;
				// dowork is requested under the same not-yet-passed rule as the coin grant in
				// Update.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				soldavik_demo.dowork = true;}
				
				FlurryManager.logEvent("Level " + lno);
				
				ParseQuery<ParseObject> query = 
					ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				// These values are read before the asynchronous query starts, so the saved row
				// gets the totals as of completion.
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// The continuation runs off Unity's main thread, so only Parse calls happen inside
				// it and PlayerPrefs is read before it; t.Result assumes a row exists for the
				// current user name.
				query.FirstAsync().ContinueWith(t => {
					ParseObject p = t.Result;
					p["total_coin_count"] = totalCoins;
					p["total_hint_used_count"] =totalHints;
					p.SaveAsync();
				});
			}
		
	}
	/// <summary>
	/// Each pair flag becomes true only when ForJoin64's distance for that pair is under 0.6, the
	/// expected collider name was hit, and the two positions are exactly equal on one axis. The
	/// D-suffixed pairs compare x and the R-suffixed pairs compare y. Equality is exact, so x
	/// values 3 and 3.0001 do not match.
	/// </summary>
	void JoiningFlag()
	{
		// Pairs are refreshed only while their group is unmerged. After a merge, the flags keep
		// their last values.
		if (lea) {
			if(ForJoin64.De2D<0.6 && ForJoin64.He2D.collider.name=="a2")
			{
				if(ForJoin64.He2D.collider.transform.position.x==ForJoin64.Me2D.position.x){
				Fe2D=true;
				}else
				Fe2D=false;
			}else
				Fe2D=false;
			if(ForJoin64.Dl3D<0.6 && ForJoin64.Hl3D.collider.name=="s4")
			{
				if(ForJoin64.Hl3D.collider.transform.position.x==ForJoin64.Ml3D.position.x){
				Fl3D=true;
				}else
				Fl3D=false;
			}else
				Fl3D=false;
		}
		if (str){
			if(ForJoin64.DsD<0.6 && ForJoin64.HsD.collider.name=="t")
			{
				if(ForJoin64.HsD.collider.transform.position.x==ForJoin64.MsD.position.x){
				FsD=true;
				}else
				FsD=false;
			}else
				FsD=false;
			if(ForJoin64.De3D<0.6 && ForJoin64.He3D.collider.name=="s2")
			{
				if(ForJoin64.He3D.collider.transform.position.x==ForJoin64.Me3D.position.x){
				Fe3D=true;
				}else
				Fe3D=false;
			}else
				Fe3D=false;
		}
		if (air) {
			
			if(ForJoin64.DiD<0.6 && ForJoin64.HiD.collider.name=="r")
			{
			if(ForJoin64.HiD.collider.transform.position.x==ForJoin64.MiD.position.x){
				FiD=true;
				}else
				FiD=false;
			}else
				FiD=false;
		}
		if (fee) {
			
			if(ForJoin64.De2R<0.6 && ForJoin64.He2R.collider.name=="l2")
			{
				if(ForJoin64.He2R.collider.transform.position.y==ForJoin64.Me2R.position.y){
				Fe2R=true;
				}else
				Fe2R=false;
			}else
				Fe2R=false;
			if(ForJoin64.DiR<0.6 && ForJoin64.HiR.collider.name=="n")
			{
				if(ForJoin64.HiR.collider.transform.position.y==ForJoin64.MiR.position.y){
				FiR=true;
				}else
				FiR=false;
			}else
				FiR=false;
			
		}
		if (sky) {
		
			if(ForJoin64.DkR<0.6 && ForJoin64.HkR.collider.name=="y")
			{
				
			if(ForJoin64.HkR.collider.transform.position.y==ForJoin64.MkR.position.y){
				FkR=true;
				}else
				FkR=false;
			}else
				FkR=false;
		}
		
		
	}
}

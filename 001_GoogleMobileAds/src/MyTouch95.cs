/*
 * Runs a touch drag-and-join puzzle level. A single touch picks the object under the finger by
 * raycast and drags its parent: either the board, panned within bounds that depend on zoom, or a
 * piece, whose path is recorded as it moves. On release the dragged object snaps to whole units.
 * About six frames later Join rechecks seven connection groups, using flags that JoiningFlag
 * computes from distances and colliders published by ForJoin95, and reparents every group that now
 * connects. Once all seven groups are joined, the end effects play, progress is logged and synced
 * to Parse, and a frame timer in Update brings up the completion panel.
 */
using UnityEngine;
using Parse;

public class MyTouch95 : MonoBehaviour {
	/// <summary>
	/// Seven connection groups, where true means the group is still unjoined. Start sets them all
	/// true, Join clears each one as its pieces connect, and touch handling stops once all seven
	/// are false.
	/// </summary>
	public static bool bal,bed,bat,ter,kit,por,ver;
	/// <summary>
	/// Per-pair connection flags recomputed by JoiningFlag. Join needs one or two of them true to
	/// join a group; for example, bed needs both FdR and Fo1R.
	/// </summary>
	bool FdR=false,Fo1R=false,FlR=false, Fr3R=false, Fa2R=false,FtD=false,Fr1D=false, Fd1D=false, Ft1D=false, Fr2D=false,FoD=false;
	/// <summary>
	/// j is the index into pos that ObjEnded steps back from. w1 caps the connect sound, which
	/// plays only while count is below 7.
	/// </summary>
	int j = 0, w1=7;
	/// <summary>
	/// Index of the last recorded drag position; -1 means nothing has been recorded yet in the
	/// current touch.
	/// </summary>
	int i = -1;
	/// <summary>
	/// Drag path of the current piece, filled by ObjMove only when the position changes, with room
	/// for 5000 entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Guards the completion block in Join so that it runs only once.
	/// </summary>
	bool music = true;
	bool isdown;
	Vector3 scanPos ,offset, screenPoint,TempPos,q,Border;
	float l;
	Transform t;
	/// <summary>
	/// False from the moment two or more fingers touch until every finger lifts, so a pinch never
	/// turns into a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;

	Transform level;
	Transform plane;
	PinchZoom pinch;

	GameObject g;

	float dist;
	/// <summary>
	/// Set when the level finishes; while it is true, Update counts timer up.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Dragging happens only while this is true; Start sets it and the end of the completion timer
	/// clears it.
	/// </summary>
	public static bool work = false;
	int timer = 0;

	Animator light;
	public Transform mid;
	public static int levelno = 0;

	/// <summary>
	/// count tallies joined groups for the sound cap; wait counts frames after a touch ends before
	/// Join runs.
	/// </summary>
	int count=0,wait=0;

	/// <summary>
	/// Raised when a touch ends so that Update schedules Join.
	/// </summary>
	bool w = false;
	public AudioClip connect;
	public AudioClip success;

	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;

	int lno;

	int coin;

	// Use this for initialization
	void Start () {
		// Objects are looked up by name, so each named object must exist in the scene or the
		// GetComponent calls below throw.
		back = GameObject.Find ("previous");
		hcoin= GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent <Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts unjoined and every pair flag false, so nothing joins until
		// JoiningFlag reports a match.
		ver=por=kit=ter=bat=bed=bal=true;

		FdR=Fo1R=FlR=Fr3R=Fa2R=FtD=Fr1D=Fd1D=Ft1D=Fr2D=FoD=false;
		music = true;
		// The scene index is kept as the level number for the analytics event at completion.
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
		light.SetBool("on",false);
		over = false;
		timer=0;
		work = true;
	}


	
	// Update is called once per frame
	void Update () {
		// Coin reward raised by another script. Five coins are added only if the stored LevelCount
		// has not passed this scene. For example, scene 3 with LevelCount 3 gives +5 and sets
		// LevelCount to 4, while a later replay of scene 3 gives nothing.
		if(soldavik_demo.incr_coin == true)
		{
			levelno = Application.loadedLevel +1;
			coin = PlayerPrefs.GetInt ("coins");
			
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount",levelno);
				PlayerPrefs.SetInt ("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			// Cleared whether or not coins were given, so each raise is handled only once.
			soldavik_demo.incr_coin =false;
		}
	
		if (w)
		{
			// Counts frames after a release; Join runs on the sixth frame, when wait first exceeds
			// 5.
			wait++;
		}
		if (wait>5)
		{
			Join ();
			wait = 0; w = false;
		}
		// After completion, once timer passes 180 the completion panel animates in and dragging is
		// switched off.
		if (over)
			timer ++;
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
			
		}
		int touchCount = Input.touchCount;
		if (touchCount == 0)
			mov = true;
		
		// Two or more fingers block dragging until all fingers lift, even if one finger stays
		// down.
		if (touchCount>=2)
		{ mov = false;
			
					}
		
		// No drag handling once all seven groups are joined.
		if (!bal && !bed && !bat && !ter && !kit && !por && !ver)
		{
	
		} else {
			if (mov && work && touchCount ==1)
			{
				//touch
				var touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					// g is cleared first, so a touch that hits nothing skips all the later phase
					// handling.
					g = null;
					if (Physics.Raycast(ray, out hit))
					{
						g = hit.collider.gameObject;
						// Board edges and menu buttons are not dragged; any other hit drags its
						// parent transform.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent;
							// Resets the recorded path for the new drag.
							i = j = -1;
							print(t.name);
							// Children of UI containers keep their position and start no drag.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading" ){
								//nothing is to happen here
								t.position = new Vector3(t.position.x,t.position.y, t.position.z);
							}else {
								// Pieces are lifted to z = -2 while they are held.
								t.position = new Vector3( t.position.x,t.position.y, -2);
								ObjBegan(t);
							}
						}
						// A hit on Plane drags its parent, which ObjMove treats as the board when
						// it is named GameObject.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
				// Moved and Stationary both reapply ObjMove against the current finger position.
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							//nothing is to happen here
							//also leave the axis of touch the same
							t.position = new Vector3(t.position.x,t.position.y, t.position.z);
						} else {
							t.position = new Vector3( t.position.x,t.position.y, -2);
							ObjMove(t);
						}
						
					}
					if(g.name == "Plane")
					{
						ObjMove (t);
					}
				}
				
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							//nothing is to happen here
							//also leave the axis of touch the same
							t.position = new Vector3(t.position.x,t.position.y, t.position.z);
						} else {
							t.position = new Vector3( t.position.x,t.position.y, -2);
							ObjMove(t);
						}
						
					}
					if(g.name == "Plane")
					{
						ObjMove (t);
					}
				}
				
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						
						
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							//nothing is to happen here
							//also leave the axis of touch the same
							t.position = new Vector3(t.position.x,t.position.y, t.position.z);
						} else {
							t.position = new Vector3( t.position.x,t.position.y, -2);
							ObjEnded(t);
						}
						
					}
					if(g.name == "Plane")
					{
						ObjEnded (t);
					}
					// Any touch that began on a hit object, even a button, schedules Join when it
					// ends.
					w = true;
					
				}
				
			}
		}
	}

	/// <summary>
	/// Stores the offset between the object and the finger's world point at the object's screen
	/// depth, so that ObjMove keeps the grab point under the finger instead of jumping the object's
	/// centre to it.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		// TempPos is the start point that ObjEnded can return a piece to.
		TempPos = t1.position;
		if(t1.name != "GameObject"){
		}
		
	}
	void ObjMove(Transform t1)
	{
		// The finger is converted back to world space at the depth captured in ObjBegan, and then
		// the grab offset is added.
		Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 scanPos1 = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		// Board pan is clamped so that the allowed range grows as the camera zooms in. For
		// example, orthographicSize 12.5 limits x and y to [-3, 3], and 8.5 limits x to [-5, 5]
		// and y to [-7, 7]. Sizes above 15 or below 8 match no band, so the board does not move.
		if(t1.name == "GameObject")
		{
			
			// From just above 14.4 up to 15 the board is held at the origin.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f)
			{
				if(scanPos1.x >0) {
					scanPos1.x =0;
				}
				if(scanPos1.x <-0)
				{
					scanPos1.x =-0;
				}
				if(scanPos1.y >0) {
					scanPos1.y =0;}
				if(scanPos1.y <-0)
				{
					scanPos1.y =-0;}
				t1.position = scanPos1;
			}
			
			// A size of exactly 14.4 falls in this band, not the one above it.
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(scanPos1.x >1) {
					
					scanPos1.x =1;
				}
				if(scanPos1.x <-1)
				{
					
					scanPos1.x =-1;
				}
				if(scanPos1.y >1) {
					scanPos1.y =1;}
				if(scanPos1.y <-1)
				{
					scanPos1.y =-1;}
				t1.position = scanPos1;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				
				if(scanPos1.x >2) {
					scanPos1.x =2;
				}
				if(scanPos1.x <-2)
				{
					scanPos1.x =-2;
				}
				if(scanPos1.y >2) {
					scanPos1.y =2;}
				if(scanPos1.y <-2)
				{
					scanPos1.y =-2;}
				t1.position = scanPos1;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				
				if(scanPos1.x >3) {
					scanPos1.x =3;
				}
				if(scanPos1.x <-3)
				{
					scanPos1.x =-3;
				}
				if(scanPos1.y >3) {
					scanPos1.y =3;}
				if(scanPos1.y <-3)
				{
					scanPos1.y =-3;}
				t1.position = scanPos1;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				
				if(scanPos1.x >3) {
					scanPos1.x =3;
				}
				if(scanPos1.x <-3)
				{
					scanPos1.x =-3;
				}
				if(scanPos1.y >4) {
					scanPos1.y =4;}
				if(scanPos1.y <-4)
				{
					scanPos1.y =-4;}
				t1.position = scanPos1;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				
				if(scanPos1.x >4) {
					scanPos1.x =4;
				}
				if(scanPos1.x <-4)
				{
					scanPos1.x =-4;
				}
				if(scanPos1.y >5) {
					scanPos1.y =5;}
				if(scanPos1.y <-5)
				{
					scanPos1.y =-5;}
				t1.position = scanPos1;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				
				if(scanPos1.x >4) {
					scanPos1.x =4;
				}
				if(scanPos1.x <-4)
				{
					scanPos1.x =-4;
				}
				if(scanPos1.y >6) {
					scanPos1.y =6;}
				if(scanPos1.y <-6)
				{
					scanPos1.y =-6;}
				t1.position = scanPos1;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				
				if(scanPos1.x >5) {
					scanPos1.x =5;
				}
				if(scanPos1.x <-5)
				{
					scanPos1.x =-5;
				}
				if(scanPos1.y >7) {
					scanPos1.y =7;}
				if(scanPos1.y <-7)
				{
					scanPos1.y =-7;}
				t1.position = scanPos1;
			}
			
		}
		else{
			// Pieces follow the finger without bounds, and their path is recorded for ObjEnded to
			// step back through.
			t1.position = scanPos1;
			
			// Positions are recorded only while NewRay.flag is false. A new entry is added only
			// when the position differs from the last one, so a finger that stays still adds
			// nothing.
			if(!NewRay.flag)
			{
				if(i == -1){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if (t1.position != TempPos){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				// j follows i so that ObjEnded starts stepping back from the newest entry.
				j = i;
				
			}
			
			// Connection flags are refreshed continuously during a piece drag.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Snaps the released object to whole units; Mathf.Round turns 2.6 into 3 and -1.4 into -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float xRoundedAwayFromZero = Mathf.Round(t1.position.x);
        float yRoundedAwayFromZero = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(xRoundedAwayFromZero,yRoundedAwayFromZero,t1.position.z);
		}
		// For a piece, when NewRay.flag is set it is taken back along its recorded path; otherwise
		// it is rounded in place. In every case it ends at z = -1, behind the -2 used while
		// dragging.
		if(t1.name != "GameObject")
		{
				if(NewRay.flag){
					// With no recorded path, the piece returns to where the touch began.
					if(j == -1){
						t1.position = TempPos;}
					else
						t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);}
				else {
					t1.position = new Vector3(xRoundedAwayFromZero,yRoundedAwayFromZero, -2);}
								// Steps back one recorded entry, and a second time when the flag
								// still reads true, so j = 5 lands on the rounded pos[3]. When
								// stepping runs past the first entry, the piece goes back to
								// scanPos, its position when the drag began.
								if(NewRay.flag){
					if(j == -1){
						t1.position = new Vector3(TempPos.x, TempPos.y, -1);
						NewRay.doray = false;}
				
					else
					{	
						j--;
						t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						if(NewRay.flag){
							if(j == -1){
								t1.position = new Vector3(scanPos.x, scanPos.y, -1);
							}
							else
							{
								j--;
								t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
							}
						}
						NewRay.doray = false;
					}}
					else {
					// Keeps the rounded x and y from above and only moves the piece to z = -1.
					t1.position = new Vector3(t1.position.x, t.position.y, -1);
					NewRay.doray = false;}
					
					
			
		}
	}
	/// <summary>
	/// Joins each pending group whose pair flags are all true, then runs the completion sequence
	/// once every group is done.
	/// </summary>
	void Join ()
	{
		// tempname ends up as the parent of the last group joined in this call, and the completion
		// block gathers that parent's descendants into mid.
		Transform tempname = plane;
		// Flags are refreshed from the positions left after the release snap.
		JoiningFlag();
		JoiningFlag();

		if ( bal)
		{
			/* Left right */
			if (FlR)
			{
				// count rises with each joined group, and only the first six joins play the
				// connect sound.
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
				// Every descendant of the H transform, except ones sharing its name, is moved
				// under the M transform's parent so the joined pieces move together. The array is
				// built before the loop, so grandchildren freed by DetachChildren are still
				// reparented when the loop reaches them.
				tempname = ForJoin95.MlR.parent;
				Transform[]
					allChildren = ForJoin95.HlR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.HlR.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						// Children tagged Run become visible once their group is joined.
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				// Clearing the group flag stops both Join and JoiningFlag from handling this group
				// again.
				bal = false;
				
			}
			
		}
		
		if(bed)
		{
			if(FdR && Fo1R)
			{
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
				tempname = ForJoin95.MdR.parent;
				Transform[]
					allChildren = ForJoin95.HdR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.HdR.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				
				
				allChildren = ForJoin95.Ho1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Ho1R.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				bed = false;
			}
		}
		
		if(ter)
		{
			if(Fr3R && Fa2R)
			{
				
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
					tempname = ForJoin95.Mr3R.parent;
				Transform[]
					allChildren = ForJoin95.Hr3R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Hr3R.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				
				allChildren = ForJoin95.Ha2R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Ha2R.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				ter = false;
			}
		}
		if( kit)
		{
			if( FtD)
			{
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
				tempname = ForJoin95.MtD.parent;
				Transform[]
					allChildren = ForJoin95.HtD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.HtD.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				kit = false;
			}
		}
		if( ver)
		{
			if( Fr1D && Fd1D)
			{
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
				tempname = ForJoin95.Mr1D.parent;
				Transform[]
					allChildren = ForJoin95.Hr1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Hr1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				
				
				allChildren = ForJoin95.Hd1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Hd1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						// This half of the group shows RunL-tagged children instead of Run.
						if (child.tag == "RunL")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				ver = false;
			}
		}
		if( bat)
		{
			if(Ft1D  && Fr2D)
			{
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
				tempname = ForJoin95.Mt1D.parent;
				Transform[]
					allChildren = ForJoin95.Ht1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Ht1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				
				
				allChildren = ForJoin95.Hr2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.Hr2D.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						// This half of the group shows RunU-tagged children.
						if (child.tag == "RunU")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				bat = false;
			}
		}
		if(por)
		{
			if( FoD)
			{
				count ++;
				if (count < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				
				tempname = ForJoin95.MoD.parent;
				Transform[]
					allChildren = ForJoin95.HoD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren){
					if (child.name != ForJoin95.HoD.transform.name)
					{
						child.DetachChildren();
						child.parent = tempname;
						
						if (child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
					
				}
				por = false;
			}
		}
		
		
		// Runs in the call that joins the last group; clearing music keeps it from running again.
		if(!bal && !bed && !bat && !ter && !kit && !por && !ver &&  music)
		{ 	pinch = this.GetComponent<PinchZoom>();
			// Pinch zoom, the back control, the coin display and the bulb and rajmudra objects are
			// switched off; those with colliders also stop taking taps.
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
			audio.Play ();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// All pieces under tempname are moved under mid; then mid and the board are centred
			// and the camera size is set to 12.
			Transform[]
				allChildren = tempname.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allChildren) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
					
				}
			}
			
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize =12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool("on",true);
			
			// Starts the countdown in Update that shows the completion panel.
			over = true;
			
			levelno = Application.loadedLevel +1;
			
			// Only a first completion, where LevelCount has not passed this scene, raises dowork.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				
				soldavik_demo.dowork = true;
			
			
			}
			
			
			


			FlurryManager.logEvent("Level "+lno);

				           


			



			// Looks up the current user's row in UserDataTable and writes the coin and hint
			// totals. The totals are read before the asynchronous query, so they are the values at
			// completion time. Inside the lambda, t is the query task, not the dragged-transform
			// field.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				var obj1 = t.Result;
				
				obj1["total_coin_count"]    = totalCoins;
				obj1["total_hint_used_count"]    = totalHints;
				obj1.SaveAsync();
			});


		} 
	}
	/// <summary>
	/// Sets each pair flag only while its group is pending. A flag is true when ForJoin95 reports
	/// the pair's distance below 0.6, the expected collider name is hit, and the two transforms
	/// line up exactly: D-suffixed pairs must share x and R-suffixed pairs must share y. The
	/// whole-unit snapping in ObjEnded is what lets these exact float comparisons match.
	/// </summary>
	void JoiningFlag()
	{
		if( kit)
		{
			// For example, DtD = 0.4 with a hit on c1 and equal x sets FtD; a distance of exactly
			// 0.6 fails.
			if(ForJoin95.DtD < 0.6 && ForJoin95.HtD.collider.name == "c1" && ForJoin95.HtD.collider.transform.position.x == ForJoin95.MtD.position.x)
				FtD = true;
			else FtD = false;
		}
		
		if(ver)
		{
			if (ForJoin95.Dr1D < 0.6 && ForJoin95.Hr1D.collider.name == "a1" && ForJoin95.Hr1D.collider.transform.position.x == ForJoin95.Mr1D.position.x)
				Fr1D = true;
			else Fr1D = false;
		}
		
		if(ver)
		{
			if(ForJoin95.Dd1D < 0.6 && ForJoin95.Hd1D.collider.name == "a2" && ForJoin95.Hd1D.collider.transform.position.x == ForJoin95.Md1D.position.x)
				Fd1D = true;
			else Fd1D = false;
		}
		if(bat)
		{
			if(ForJoin95.Dt1D < 0.6 && ForJoin95.Ht1D.collider.name == "h2" && ForJoin95.Ht1D.collider.transform.position.x == ForJoin95.Mt1D.position.x)
				Ft1D = true;
			else Ft1D = false;
		}
		if(bat)
		{
			if(ForJoin95.Dr2D < 0.6 && ForJoin95.Hr2D.collider.name == "o2" && ForJoin95.Hr2D.collider.transform.position.x == ForJoin95.Mr2D.position.x)
				Fr2D = true;
			else Fr2D = false;
		}
		
		
		if(por)
		{
			if(ForJoin95.DoD < 0.6 && ForJoin95.HoD.collider.name == "r" && ForJoin95.HoD.collider.transform.position.x == ForJoin95.MoD.position.x)
				FoD = true;
			else FoD = false;
		}
		
		// The left-right pairs below compare y instead of x.
		if(bal)
		{
			if(ForJoin95.DlR < 0.6 && ForJoin95.HlR.collider.name == "c" && ForJoin95.HlR.collider.transform.position.y == ForJoin95.MlR.position.y)
				FlR = true;
			else FlR = false;
		}
		
		
		if( bed)
		{
			if(ForJoin95.DdR < 0.6 && ForJoin95.HdR.collider.name == "r1" && ForJoin95.HdR.collider.transform.position.y == ForJoin95.MdR.position.y)
				FdR = true;
			else FdR = false;
		}
		if(bed)
		{
			// Ho1R must hit a collider named o2, the same name that Hr2D checks for.
			if(ForJoin95.Do1R < 0.6 && ForJoin95.Ho1R.collider.name == "o2" && ForJoin95.Ho1R.collider.transform.position.y == ForJoin95.Mo1R.position.y)
				Fo1R = true;
			else Fo1R = false;
		}
		
		if( ter)
		{
			if(ForJoin95.Dr3R < 0.6 && ForJoin95.Hr3R.collider.name == "r4" && ForJoin95.Hr3R.collider.transform.position.y == ForJoin95.Mr3R.position.y)
				Fr3R = true;
			else Fr3R = false;
		}
		if(ter)
		{
			if(ForJoin95.Da2R < 0.6 && ForJoin95.Ha2R.collider.name == "c3" && ForJoin95.Ha2R.collider.transform.position.y == ForJoin95.Ma2R.position.y)
				Fa2R = true;
			else Fa2R = false;
		}
	}
}

/*
 * Runs one puzzle level from touch input: Update raycasts a single-finger touch from the main
 * camera and passes the hit object's parent through ObjBegan, ObjMove and ObjEnded as the touch
 * begins, moves or holds, and ends. Dragged pieces follow the finger, log their distinct positions
 * in pos while NewRay.flag is false, and are put on whole-number x and y on release, while a
 * transform named GameObject is panned inside limits set by the camera's orthographic size. On the
 * sixth frame after a touch ends, Join refreshes the piece flags through JoiningFlag and merges
 * each group (car, nit, azo, aci, wat) whose flags all hold under one parent. Once all five are
 * merged it plays the completion effects and stores progress in PlayerPrefs and Parse, and Update
 * starts the level-complete animation 181 frames later.
 */
using Parse;
using UnityEngine;
public class MyTouch182 : MonoBehaviour {

	/// <summary>
	/// i is the index of the newest entry in pos, -1 while none is recorded this drag, and j copies
	/// it for ObjEnded to step back from; w1 is the join count below which the connect clip plays.
	/// </summary>
	int i = -1, j, w1 = 5;
	/// <summary>
	/// Positions a piece has passed through during the current drag, filled from index 0 by ObjMove
	/// and read back by ObjEnded; entries past i keep values from earlier drags.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// One flag per group, true until Join merges that group; being static they outlive this
	/// component, so Start sets them back to true, and Update stops accepting drags once all five
	/// are false.
	/// </summary>
	public static bool car, nit, azo, aci, wat;
	/// <summary>
	/// Per-piece flags of the car group, recomputed by JoiningFlag; Join merges the group only when
	/// all five are true.
	/// </summary>
	bool FaR, FoR, Fd2R, Fo2R, Fi3R;
	/// <summary>
	/// Per-piece flags of the nit (3), azo (2), aci (3) and wat (4) groups, set the same way.
	/// </summary>
	bool FtD, FrD, FgD, FzD, FoD, Fc1D, FdD, Fa3D, Ft2D, Fe2D, FvD, FpD;
	/// <summary>
	/// music guards the completion block in Join so it runs once per level.
	/// </summary>
	bool music = true, isdown;
	/// <summary>
	/// scanPos is where the current drag started, offset keeps the finger's grab point on the
	/// piece, screenPoint holds the piece's screen depth for converting touches, and TempPos is the
	/// last recorded position.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	float l;
	Transform t;
	/// <summary>
	/// False from the moment two or more fingers touch until every finger lifts, which blocks drags
	/// during a pinch.
	/// </summary>
	bool mov=true;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the post-completion frame timer; work turned false stops all dragging once the
	/// level-complete animation is shown.
	/// </summary>
	public static bool over,work;
	int timer = 0;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count tallies groups merged by Join; wait counts frames since a touch ended.
	/// </summary>
	int count=0,wait=0;
	/// <summary>
	/// Set when a touch ends so that Update calls Join after a short frame delay.
	/// </summary>
	bool w=false;
	public AudioClip connect,success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno,coin;

	// Use this for initialization
	void Start () {
		// Scene objects are found by name; each must exist, since GetComponent on a missing object
		// throws a null reference.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Static flags keep their values across scene loads, so every group and piece flag is
		// reset here.
		car=nit=azo=aci=wat=true;		
		FaR=FoR=Fd2R=Fo2R=Fi3R=FtD=FrD=FgD=FzD=FoD=Fc1D=FdD=Fa3D=Ft2D=Fe2D=FvD=FpD=false;
		music=true;
		lno = Application.loadedLevel;
		print (lno);
		// The four end-of-level emitters stay off and hidden until Join turns them on at
		// completion.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count=0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}

	void Update () {
		// soldavik_demo.incr_coin is a one-shot request consumed here, and coins rise by 5 only on
		// the first clear: with level 3 loaded and LevelCount 3, coins go up by 5 and LevelCount
		// becomes 4, while a replay with LevelCount 4 adds nothing.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);		
				PlayerPrefs.Save(); 
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// wait passes 5 on the sixth Update after w is set, and then Join runs and both are reset.
		if(w)
			wait++;
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		// After Join sets over, timer counts frames; at 181 the level-complete animation starts,
		// dragging is switched off and onhit.isadd is set, and since over is cleared the timer
		// then stays put.
		if(over)
			timer ++;
		if (timer >180) {
						over = false;
						work=false;
						level.GetComponent<Animator> ().SetBool ("on", true);
						onhit.isadd=true;
				}

		// This local count is the number of touches and hides the join-counter field inside
		// Update.
		int count = Input.touchCount;
		if(count == 0)
		{
			mov=true;
		}
		if(count>=2)
		{
			mov=false;
		}

		// With every group merged, touches are ignored; otherwise only a single finger drags, and
		// only while mov and work hold.
		if (!(car || nit || azo || aci || wat)) {			
		}
		else 
		if (mov && work && count == 1) {
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				// g is cleared first so a touch that hits nothing leaves the later phases with
				// nothing to move.
				g = null;
				if (Physics.Raycast (ray, out hit)) {
					g = hit.collider.gameObject;
					// Objects with these names are never dragged; Plane instead moves its parent,
					// without the z -2 lift.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						t = g.transform.parent;
						i = j = -1;
						print (t.name);
						// Parents with these names stay where they are; any other parent is
						// brought to z -2 for the drag, and ObjEnded puts it at z -1 on release.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
							ObjBegan (t);
						}
					}
					if (g.name == "Plane") {
						t = g.transform.parent;
						ObjBegan (t);
					}
				}
			}
			
			// Moved and Stationary are handled alike, so the piece tracks the finger on every
			// frame it is down.
			if (g != null && touch.phase == TouchPhase.Moved) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					} else {
						t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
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
						t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjMove (t);
					}
				}
				if (g.name == "Plane") {
					ObjMove (t);
				}
			}
			
			// On release the piece is settled by ObjEnded, and w schedules Join for any touch that
			// hit an object, including the excluded names.
			if (g != null && touch.phase == TouchPhase.Ended) {
				
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					} else {
						t.position = new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjEnded (t);
					}
				}
				if (g.name == "Plane" )
				{
					ObjEnded(t);
				}
				w=true;
			}
		}
	}
	/// <summary>
	/// Stores the drag start; the offset between the piece and the finger's world point at the
	/// piece's own screen depth lets the piece keep its grab point instead of jumping to centre on
	/// the finger.
	/// </summary>
	void ObjBegan(Transform t1) {		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;

		if(t1.name != "GameObject")
		{
		
		}
	}
	/// <summary>
	/// Moves t1 to the finger's world point plus the grab offset; a transform named GameObject is
	/// clamped to a box chosen by this object's camera size, and anything else moves freely,
	/// records its path and refreshes the join flags.
	/// </summary>
	void ObjMove(Transform t1) {

        Vector3 curScreenPoint = new Vector3(Input.GetTouch (0).position.x,
																				Input.GetTouch (0).position.y,
																				screenPoint.z);

        Vector3 Append = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		if(t1.name == "GameObject")
		{
			// Bands of orthographic size set the box: at size 12.5 the 12 to 13 band applies and x
			// and y are clamped to ±3, so a target of (5, -1) becomes (3, -1); above 14.4 the box
			// is the origin alone, and a size outside 8 to 15 matches no band, so the transform
			// does not move.
			if(camera.orthographicSize >14.4 && camera.orthographicSize <=15)
			{
				if(Append.x>0)
					Append.x = 0;
				
				if(Append.x<-0)
					Append.x = -0;
				
				if(Append.y>0)
					Append.y = 0;
				
				if(Append.y<-0)
					Append.y = -0;
				t1.position = Append;
			}
			
			if(camera.orthographicSize >=14 && camera.orthographicSize <=14.4)
			{
				if(Append.x>1)
					Append.x = 1;
				
				if(Append.x<-1)
					Append.x = -1;
				
				if(Append.y>1)
					Append.y = 1;
				
				if(Append.y<-1)
					Append.y = -1;
				t1.position = Append;
			}
			
			if(camera.orthographicSize >=13 && camera.orthographicSize <14)
			{
				if(Append.x>2)
					Append.x = 2;
				
				if(Append.x<-2)
					Append.x = -2;
				
				if(Append.y>2)
					Append.y = 2;
				
				if(Append.y<-2)
					Append.y = -2;
				t1.position = Append;
			}
			
			if(camera.orthographicSize >=12 && camera.orthographicSize <13)
			{
				if(Append.x>3)
					Append.x = 3;
				
				if(Append.x<-3)
					Append.x = -3;
				
				if(Append.y>3)
					Append.y = 3;
				
				if(Append.y<-3)
					Append.y = -3;
				t1.position = Append;
			}
			
			// From size 11 down the box grows faster in y than in x: ±3 by ±4 for 11 to 12, up to
			// ±5 by ±7 for 8 to 9.
			if(camera.orthographicSize >=11 && camera.orthographicSize < 12)
			{
				if(Append.x>3)
					Append.x = 3;
				
				if(Append.x<-3)
					Append.x = -3;
				
				if(Append.y>4)
					Append.y = 4;
				
				if(Append.y<-4)
					Append.y = -4;
				t1.position = Append;	
			}
			
			if(camera.orthographicSize >=10 && camera.orthographicSize <11)
			{
				if(Append.x>4)
					Append.x = 4;
				
				if(Append.x<-4)
					Append.x = -4;
				
				if(Append.y>5)
					Append.y = 5;
				
				if(Append.y<-5)
					Append.y = -5;
				t1.position = Append;	
			}
			
			if(camera.orthographicSize >=9 && camera.orthographicSize <10)
			{
				if(Append.x>4)
					Append.x = 4;
				
				if(Append.x<-4)
					Append.x = -4;
				
				if(Append.y>6)
					Append.y = 6;
				
				if(Append.y<-6)
					Append.y = -6;
				t1.position = Append;	
			}
			
			if(camera.orthographicSize >=8 && camera.orthographicSize <9)
			{
				if(Append.x>5)
					Append.x = 5;
				
				if(Append.x<-5)
					Append.x = -5;
				
				if(Append.y>7)
					Append.y = 7;
				
				if(Append.y<-7)
					Append.y = -7;
				t1.position = Append;
			}
		}
		else
		{
			t1.position = Append;
			
			
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows i; once it is true nothing is recorded and j stays on the last recorded
			// entry.
			if(!NewRay.flag)
			{
				if(i==-1)
				{
					i++;
					TempPos = t1.position;
					pos[i]=TempPos;
				}
				else 
				{
					if(t1.position != TempPos)
					{
						i++;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
				}
				j=i;
			}
			// Flags are refreshed on every move, so they follow the piece's current placement.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Settles a released transform on whole-number x and y; Mathf.Round sends halves to the even
	/// integer, so 2.5 becomes 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded(Transform t1) {
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);

        // The panned transform only snaps and keeps its depth.
        if (t1.name == "GameObject") {			
			t1.position = new Vector3(x, y, t1.position.z);
		}

        if (t1.name != "GameObject") {
			// With NewRay.flag set, the piece goes back to its last recorded point, or to its
			// start if nothing was recorded.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position = TempPos;
				}
				else
				{					
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2.0f);
				}
			}
			else
			{
				t1.position = new Vector3(x, y, -2.0f);
			}
			// It is then stepped back up to two more entries along pos at z -1: with j at 4 it
			// ends on pos[2], while with j at 1 it passes index 0 and lands on its drag start
			// scanPos. NewRay.doray is cleared in each branch.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1.0f);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1.0f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1.0f);
					if(NewRay.flag)
					{
					if(j == -1)
					{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1.0f);
					}
					else
					{
						j--;
						t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1.0f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1.0f);
					}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// Without the flag the snapped x and y are kept and only the depth returns to -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1.0f);
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Merges each group whose piece flags all hold, then runs the completion sequence once no
	/// group is left; ma starts as plane and ends as the parent of the last group merged in this
	/// call, which the completion step gathers from.
	/// </summary>
	void Join()
	{
		Transform ma = plane;
		// Flags are recomputed here, so Join acts on where the pieces are now rather than on
		// values from the last move.
		JoiningFlag ();
		JoiningFlag ();
		if (car)
        {
            if (FaR && FoR && Fd2R && Fo2R && Fi3R)
            {			
                // count rises once per merged group; with w1 at 5 the connect clip plays for the
                // first four merges, and the fifth, which completes the level, gets only the
                // success clip.
                count ++;
                if(count<w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                
                ma = ForJoin182.MaR.parent;
                
                Transform[] children;
                // The child array is taken before the loop, so reparenting inside it does not
                // change what is visited; DetachChildren lifts grandchildren out, and as they are
                // in the array too they also land under ma, leaving the group flat under one
                // parent. The root is skipped by name.
                children = ForJoin182.HaR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform c in children)
                {				
                    if (c.name != ForJoin182.HaR.transform.name)
                    {					
                        c.DetachChildren();								
                        c.parent = ma;
                        // Only children carrying this piece's tag get their renderers shown; the
                        // tag differs per piece (RunR, Run, RunL).
                        if(c.tag == "RunR")
                            c.renderer.enabled = true;					
                    }
                }
                children = ForJoin182.HoR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform c in children)
                {				
                    if (c.name != ForJoin182.HoR.transform.name)
                    {					
                        c.DetachChildren();								
                        c.parent = ma;		
                        if(c.tag == "Run")
                            c.renderer.enabled = true;	
                        
                    }
                }
                children = ForJoin182.Hd2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform c in children)
                {				
                    if (c.name != ForJoin182.Hd2R.transform.name)
                    {					
                        c.DetachChildren();								
                        c.parent = ma;	
                        if(c.tag == "RunL")
                            c.renderer.enabled = true;	
                        
                    }
                }
                children = ForJoin182.Ho2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform c in children)
                {				
                    if (c.name != ForJoin182.Ho2R.transform.name)
                    {					
                        c.DetachChildren();								
                        c.parent = ma;		
                        if(c.tag == "Run")
                            c.renderer.enabled = true;	
                        
                    }
                }
                children = ForJoin182.Hi3R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform c in children)
                {				
                    if (c.name != ForJoin182.Hi3R.transform.name)
                    {					
                        c.DetachChildren();								
                        c.parent = ma;		
                        if(c.tag == "Run")
                            c.renderer.enabled = true;						
                    }
                }
                // Clearing the group flag makes the merge run once and stops JoiningFlag from
                // testing this group.
                car = false;
            }
		}
		if (nit) {
		
			// The other groups repeat the same merge with their own flags, holder transforms and
			// target parent.
			if (FtD  && FrD && FgD) {
				count ++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				ma = ForJoin182.MtD.parent;
			
				Transform []children;
				children = ForJoin182.HtD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HtD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;
					if(c.tag == "Run")
						c.renderer.enabled = true;					
						}
				}
				children = ForJoin182.HrD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HrD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.HgD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HgD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				nit = false;
			}
		}
		if (azo) {
		
			// Here the first piece shows RunD-tagged children and the second shows Run-tagged
			// ones.
			if (FzD && FoD) {
				count ++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				ma = ForJoin182.MzD.parent;
			
				Transform []children;
				children = ForJoin182.HzD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HzD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;
					if(c.tag == "RunD")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.HoD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HoD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				azo = false;
			}
		}
		if (aci) {
		
			if (Fc1D && FdD && Fa3D) {
				count ++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				ma = ForJoin182.Mc1D.parent;
			
				Transform []children;
				children = ForJoin182.Hc1D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.Hc1D.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.HdD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HdD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.Ha3D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.Ha3D.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				aci = false;
			}
		}
		if (wat) {
		
			// This group needs four flags; its first piece shows RunU-tagged children.
			if (Ft2D && Fe2D && FvD && FpD) {
				count ++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}

				ma = ForJoin182.Mt2D.parent;
			
				Transform []children;
				children = ForJoin182.Ht2D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.Ht2D.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;
					if(c.tag == "RunU")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.He2D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.He2D.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.HvD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HvD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				children = ForJoin182.HpD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in children) {				
						if (c.name != ForJoin182.HpD.transform.name) {					
								c.DetachChildren ();								
								c.parent = ma;			
					if(c.tag == "Run")
						c.renderer.enabled = true;	
						}
				}
				wat = false;
			}
		}

		// Runs once: music is cleared, pinch zoom and BackClick are disabled, the previous, hcoin,
		// hrajmudra and bulb objects are hidden, and the success clip and end emitters start.
		if (!car && !nit && !azo && !aci && !wat && music) {
			pinch = GetComponent<PinchZoom>();
			pinch.enabled=false;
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
			Transform []mc;
			// Everything under ma is moved under mid, flattened the same way as the group merges,
			// so recentring mid at x and y 0 carries every piece with it.
			mc = ma.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in mc)
			{				
				if(c.name!=mid.name)
				{
					c.DetachChildren();
					c.parent = mid;
				}
			} 
			mid.position = new Vector3(0.0f,0.0f,mid.position.z);
			// The camera is reset to size 12 and the plane recentred, the light animation starts,
			// and over starts Update's 181-frame countdown.
			camera.orthographicSize = 12.0f;
			plane.position = new Vector3(0.0f,0.0f,plane.position.z);
			light.SetBool("on",true);
			over = true;
			levelno = Application.loadedLevel+1;
			// soldavik_demo.dowork is requested only on a first-time clear, matching the coin rule in
			// Update.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			// Logs the level index through FlurryManager, then looks up the current user's row in
			// UserDataTable and writes the coin and hint totals read just before; the save runs in
			// the query's continuation without waiting.
			FlurryManager.logEvent ("Level " + lno);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable") .WhereEqualTo("user_name", ParseUser.CurrentUser.Username); query .FirstAsync().ContinueWith(t => { ParseObject tmp = t.Result; tmp["total_coin_count"] = totalCoins; tmp["total_hint_used_count"] = totalHints; tmp.SaveAsync(); });
		}
	}
	/// <summary>
	/// Recomputes each piece flag of every group still pending: a flag is true only when the
	/// ForJoin182 D value is under 0.60, the H piece's collider has the expected name and that
	/// collider's position matches the M transform's exactly, with no tolerance. Any failed test
	/// resets the flag, so flags never stay latched.
	/// </summary>
	void JoiningFlag()
	{
		if (nit) {
				// With DtD at 0.4 and the name matching, FtD still stays false if the x values are
				// 3 and 3.0001.
				if (ForJoin182.DtD < 0.60 && ForJoin182.HtD.collider.name == "r") {
						if (ForJoin182.HtD.collider.transform.position.x == ForJoin182.MtD.position.x) {
								FtD = true;
						} else {
								FtD = false;
						}
				} else {
						FtD = false;			
				}
				if (ForJoin182.DrD < 0.60 && ForJoin182.HrD.collider.name == "o1") {
						if (ForJoin182.HrD.collider.transform.position.x == ForJoin182.MrD.position.x) {
								FrD = true;
						} else {
								FrD = false;					
						}			
				} else {
						FrD = false;
				}
				if (ForJoin182.DgD < 0.60 && ForJoin182.HgD.collider.name == "e1") {
						if (ForJoin182.HgD.collider.transform.position.x == ForJoin182.MgD.position.x) {
								FgD = true;
						} else {
								FgD = false;
						}
				} else {
						FgD = false;
				}
		}
		if (azo) {
				if (ForJoin182.DzD < 0.60 && ForJoin182.HzD.collider.name == "o") {
						if (ForJoin182.HzD.collider.transform.position.x == ForJoin182.MzD.position.x) {
								FzD = true;
						} else {
								FzD = false;
						}
				} else {
						FzD = false;			
				}
				if (ForJoin182.DoD < 0.60 && ForJoin182.HoD.collider.name == "t1") {
						if (ForJoin182.HoD.collider.transform.position.x == ForJoin182.MoD.position.x) {
								FoD = true;
						} else {
								FoD = false;					
						}			
				} else {
						FoD = false;
				}
		}
		if (aci) {
				if (ForJoin182.Dc1D < 0.60 && ForJoin182.Hc1D.collider.name == "i1") {
						if (ForJoin182.Hc1D.collider.transform.position.x == ForJoin182.Mc1D.position.x) {
								Fc1D = true;
						} else {
								Fc1D = false;
						}
				} else {
						Fc1D = false;			
				}
				if (ForJoin182.DdD < 0.60 && ForJoin182.HdD.collider.name == "r1") {
						if (ForJoin182.HdD.collider.transform.position.x == ForJoin182.MdD.position.x) {
								FdD = true;
						} else {
								FdD = false;					
						}			
				} else {
						FdD = false;
				}
				if (ForJoin182.Da3D < 0.60 && ForJoin182.Ha3D.collider.name == "i2") {
						if (ForJoin182.Ha3D.collider.transform.position.x == ForJoin182.Ma3D.position.x) {
								Fa3D = true;
						} else {
								Fa3D = false;					
						}			
				} else {
						Fa3D = false;
				}
		}
		if (wat) {
				if (ForJoin182.Dt2D < 0.60 && ForJoin182.Ht2D.collider.name == "e2") {
						if (ForJoin182.Ht2D.collider.transform.position.x == ForJoin182.Mt2D.position.x) {
								Ft2D = true;
						} else {
								Ft2D = false;
						}
				} else {
						Ft2D = false;			
				}
				if (ForJoin182.De2D < 0.60 && ForJoin182.He2D.collider.name == "r2") {
						if (ForJoin182.He2D.collider.transform.position.x == ForJoin182.Me2D.position.x) {
								Fe2D = true;
						} else {
								Fe2D = false;					
						}			
				} else {
						Fe2D = false;
				}
				if (ForJoin182.DvD < 0.60 && ForJoin182.HvD.collider.name == "a5") {
						if (ForJoin182.HvD.collider.transform.position.x == ForJoin182.MvD.position.x) {
								FvD = true;
						} else {
								FvD = false;					
						}			
				} else {
						FvD = false;
				}
				if (ForJoin182.DpD < 0.60 && ForJoin182.HpD.collider.name == "o3") {
						if (ForJoin182.HpD.collider.transform.position.x == ForJoin182.MpD.position.x) {
								FpD = true;
						} else {
								FpD = false;					
						}			
				} else {
						FpD = false;
				}
		}
		// The car group compares y positions instead of x.
		if (car) {
				if (ForJoin182.DaR < 0.60 && ForJoin182.HaR.collider.name == "r") {
						if (ForJoin182.HaR.collider.transform.position.y == ForJoin182.MaR.position.y) {
								FaR = true;
						} else {
								FaR = false;
						}
				} else {
						FaR = false;			
				}
				if (ForJoin182.DoR < 0.60 && ForJoin182.HoR.collider.name == "n2") {
						if (ForJoin182.HoR.collider.transform.position.y == ForJoin182.MoR.position.y) {
								FoR = true;
						} else {
								FoR = false;					
						}			
				} else {
						FoR = false;
				}
				if (ForJoin182.Dd2R < 0.60 && ForJoin182.Hd2R.collider.name == "i1") {
						if (ForJoin182.Hd2R.collider.transform.position.y == ForJoin182.Md2R.position.y) {
								Fd2R = true;
						} else {
								Fd2R = false;					
						}			
				} else {
						Fd2R = false;
				}
				if (ForJoin182.Do2R < 0.60 && ForJoin182.Ho2R.collider.name == "x") {
						if (ForJoin182.Ho2R.collider.transform.position.y == ForJoin182.Mo2R.position.y) {
								Fo2R = true;
						} else {
								Fo2R = false;					
						}			
				} else {
						Fo2R = false;
				}
				if (ForJoin182.Di3R < 0.60 && ForJoin182.Hi3R.collider.name == "d1") {
						if (ForJoin182.Hi3R.collider.transform.position.y == ForJoin182.Mi3R.position.y) {
								Fi3R = true;
						} else {
								Fi3R = false;					
						}			
				} else {
						Fi3R = false;
				}
		}
	}
}

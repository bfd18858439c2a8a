/*
 * Drives touch dragging and joining of pieces in a Unity scene. One finger drags either a piece
 * (the parent of the touched collider) or the board named "GameObject", and two or more fingers
 * suspend dragging. Update sends each touch phase through ObjBegan, ObjMove and ObjEnded, which
 * lift pieces to z -2 while dragging, record their positions, and snap or step them back on
 * release. Six frames after a release, Join has JoiningFlag recompute per-part alignment flags
 * from ForJoin101 and reparents every group whose parts all line up. Once all eight groups are
 * joined it plays completion effects, saves progress to PlayerPrefs and Parse, and 180 frames
 * later shows the level-complete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch101 : MonoBehaviour
{
	 /// <summary>
	 /// Index of the last entry written to pos during the current drag; -1 means nothing has been
	 /// recorded yet.
	 /// </summary>
	 private int i = -1;
	 /// <summary>
	 /// Cap on connect sounds: Join plays one only while count is below this, so with eight groups
	 /// the eighth join (count 8) gets only the success clip.
	 /// </summary>
	 private int w1=8;
	 GameObject back;
	 GameObject hcoin;
	 GameObject bulb;
	 GameObject rajmudra;
	 /// <summary>
	 /// Positions recorded while a piece is dragged, indexed by i; ObjEnded reads back through them
	 /// using j.
	 /// </summary>
	 Vector3 []pos=new Vector3[5000];
	 /// <summary>
	 /// One flag per group of pieces, true while the group is still unjoined and cleared by Join
	 /// once it connects. Being static they keep their values across scene loads, which is why
	 /// Start sets them back to true.
	 /// </summary>
	 public static bool com;
	 public static bool pre;
	 public static bool let;
	 public static bool sto;
	 public static bool parr;
	 public static bool ess;
	 public static bool dia;
	 public static bool poe;
	 /// <summary>
	 /// Per-part alignment flags set by JoiningFlag; a group in Join needs all of its own part
	 /// flags true.
	 /// </summary>
	 private bool FmR=false;
	 private bool Fp1R=false;
	 private bool Fr1R=false;
	 private bool Fc1R=false;
	 private bool Fe2R=false;
	 private bool Fs3R=false;
	 private bool Fe3R=false;
	 private bool Ft2R=false;
	 private bool FtD=false;
	 private bool FoD=false;
	 private bool Fr1D=false;
	 private bool Fr3D=false;
	 private bool Fs2D=false;
	 private bool Fa4D=false;
	 private bool Fg1D=false;
	 private bool Fo2D=false;
	 /// <summary>
	 /// Cursor into pos used on release; it follows i while the piece moves, and ObjEnded
	 /// decrements it to step back.
	 /// </summary>
	 private int j=0;
	 /// <summary>
	 /// One-shot guard so the completion block in Join runs only once.
	 /// </summary>
	 private  bool music;
 	 int lno;
	 int coin;
	 private bool isdown=false;
	 private Vector3 scanPos;
	 /// <summary>
	 /// World-space gap between the grabbed object and the touch point, so the object keeps its
	 /// grab point while following the finger.
	 /// </summary>
	 private Vector3 offset;
	 /// <summary>
	 /// Screen position of the grabbed object; its z (depth) is reused to project later touch
	 /// points at the same distance from the camera.
	 /// </summary>
	 private Vector3 screenPoint;
	 /// <summary>
	 /// Last recorded drag position, and the place ObjEnded returns a piece to when nothing was
	 /// recorded.
	 /// </summary>
	 private Vector3 TempPos;
	 private Vector3 q;
	 private Vector3 Border;
	 
	 private float l=0;
	 private Transform t;
	 /// <summary>
	 /// False while two or more fingers are down, and set back to true only when all fingers lift,
	 /// so a pinch cannot turn into a drag.
	 /// </summary>
	 private bool mov;
	 private ParticleEmitter p;
	 private ParticleEmitter p1;
	 private ParticleEmitter p2;
	 private ParticleEmitter p3;
	 private Transform level;
	 private Transform plane;
	 private PinchZoom pinch;
	 public Transform mid;
	 private GameObject g;
	 private float dist;
	 /// <summary>
	 /// over starts the completion countdown; work gates all touch handling and is cleared when
	 /// that countdown ends.
	 /// </summary>
	 public static bool over;
	 public static bool work;
	 public static int levelno;
	 /// <summary>
	 /// Frames counted since over was set.
	 /// </summary>
	 private int timer=0;
	 private Animator light;
	 /// <summary>
	 /// Number of groups joined so far, compared against w1.
	 /// </summary>
	 private int count = 0;
	 /// <summary>
	 /// Frames counted since the last release; together with w it delays Join.
	 /// </summary>
	 private int wait =0;
	 private bool w=false;
	 public  AudioClip connect ;
	 public  AudioClip success ;
	 
	
	 // Use this for initialization
	 void  Start (){
	 	 
		// Scene objects are looked up by name, so renaming any of them in the scene breaks these
		// lookups.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Every group starts unjoined and every part unaligned; the static flags must be reset
		// here because they survive a scene reload.
		com=pre=let=sto=parr=ess=dia=poe=true;
		FmR=false;
		Fp1R=false;
		Fr1R=false;
		Fc1R=false;
	  	Fe2R=false;
		Fs3R=false;
		Fe3R=false;
	  	Ft2R=false;
		FtD=false;
		FoD=false;
	  	Fr1D=false;
		Fr3D=false;
	  	Fs2D=false;
	  	Fa4D=false;
	  	Fg1D=false;
		Fo2D=false;
		music=true;
		// Scene build index, used later to name the analytics event.
		lno = Application.loadedLevel;
		print (lno);
		
		// The four completion emitters stay off and hidden until Join enables them.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
		
	}

	 // Update is called once per frame
	 void Update () {

	 	// Coins are awarded at most once per level. With level 3 loaded and LevelCount 3, coins
	 	// rise by 5 and LevelCount becomes 4; replaying level 3 then finds 4 > 3 and adds nothing.
	 	// The request flag is cleared either way.
	 	if(soldavik_demo.incr_coin)
		 {
			 
			levelno = ((Application.loadedLevel) + 1);
			 coin = PlayerPrefs.GetInt("coins");
			 if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			 {
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			 }
			 soldavik_demo.incr_coin = false;
		 
		 }

	 	// A release sets w, then wait counts frames and Join runs when wait reaches 6, so joining
	 	// is checked a few frames after the release rather than on that frame.
	 	if(w==true)
		{
			wait=wait+1;
		}
		if(wait > 5 )
		{
			Join();
			wait=0;
			w=false;
		}
		if(over == true)
		{
			
			timer = timer+1;
		}
		
		// After 180 frames of over, dragging stops and the level-complete animator is switched on.
		// over becomes false, so timer stays at 181 and this block repeats on every later frame.
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
			
			
		}
		
		// With exactly one touch, mov keeps its previous value.
		int no_of_touches = Input.touchCount;
			if(no_of_touches == 0)
			{
				mov=true;
			}
			if(no_of_touches >=2)
			{
				mov = false;
				
			}
		
		// Once every group is joined, touch input is ignored.
		if(com==false && pre==false && let==false && sto==false && parr==false && ess==false && dia==false && poe==false)
		{
		}
		else
		{
			if (mov == true && work == true ) {
				if (no_of_touches == 1) {
					Touch touch = Input.GetTouch (0);
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						g = null;
						// The dragged thing is the parent of the hit collider, not the collider
						// itself.
						if (Physics.Raycast (ray, out hit)) {
							 g = hit.collider.gameObject;
							
							// Hits on Plane, L, B, U, R, levels, next, replay and play do not
							// start a piece drag.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"  && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
								i = j = -1;
								 print(t.name);
								 // Parents with these names are left where they are. Anything else
								 // is treated as a piece: it is lifted to z -2 and its grab offset
								 // is stored.
								 if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
								    || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								 {
								 	t.position = new Vector3(t.position.x , t.position.y, t.position.z);
								 }
								else{
									t.position = new Vector3(t.position.x , t.position.y, -2f);
									ObjBegan (t);
								}
								
							}
							// A hit on Plane drags its parent, the board.
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								ObjBegan (t);
							}
						}
					}
					// g is reset only on Began, so later phases act on whatever was grabbed then;
					// g stays null if the Began ray hit nothing.
					if (g != null && touch.phase == TouchPhase.Moved) {
						
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"  && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							   || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								
								t.position = new Vector3(t.position.x , t.position.y, t.position.z);
							}
							else{								
								t.position = new Vector3(t.position.x , t.position.y, -2f);
								
								ObjMove (t);
							}
							
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
					}
					// A finger held still is handled like a move, so clamping and history
					// recording still run.
					if (g != null && touch.phase == TouchPhase.Stationary) {
						
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"  && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							   || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								
								t.position = new Vector3(t.position.x , t.position.y, t.position.z);
							}
							else{
								
								t.position = new Vector3(t.position.x , t.position.y, -2f);
								ObjMove (t);
								
							}
						}
						if(g.name == "Plane")
						{
							ObjMove (t);
						}
					}
					if (g != null && touch.phase == TouchPhase.Ended) {
						
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R"  && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							   || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								
								t.position = new Vector3(t.position.x , t.position.y, t.position.z);
							}
							else{
								
								t.position = new Vector3(t.position.x , t.position.y, -2f);
								ObjEnded (t);
								
							}
						}
						if(g.name == "Plane")
						{
							ObjEnded (t);
						}
						// Any release of a grabbed object, whether a piece or not, schedules Join.
						w=true;
					}
				}
			}
		}
		
	}
	 /// <summary>
	 /// Records where the drag starts; scanPos is where ObjEnded puts a piece when stepping back
	 /// runs past the start of the history.
	 /// </summary>
	 void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}
	
	 /// <summary>
	 /// Moves the grabbed transform to the touch point plus offset, projected at the depth stored
	 /// by ObjBegan.
	 /// </summary>
	 void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 curPosition=Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;
		
		// The board is clamped to a square that grows as orthographicSize shrinks. At size 12.5
		// the [12,13) band clamps x and y to ±3, so a target of (5, -1) becomes (3, -1). Sizes
		// outside 8 to 15 match no band, and the board does not move. camera is the Camera on this
		// script's own object.
		if(t1.name == "GameObject")
		{
			if(camera.orthographicSize > 14.4  && camera.orthographicSize <= 15)
			{
			if(curPosition.x > 0)
			{	
				curPosition.x = 0;
			}
			if(curPosition.x < -0)
			{
				curPosition.x = -0;
			}
			if(curPosition.y > 0)
			{
				curPosition.y = 0;
			}
			if(curPosition.y < -0)
			{
				curPosition.y = -0;
			}
			t1.position = curPosition;
		}
			// A size of exactly 14.4 falls in this band, because the band above requires a size
			// greater than 14.4.
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4 )
			{
				if(curPosition.x > 1)
				{	
					curPosition.x = 1;
				}
				if(curPosition.x < -1)
				{
					curPosition.x = -1;
				}
				if(curPosition.y > 1)
				{
					curPosition.y = 1;
				}
				if(curPosition.y < -1)
				{
					curPosition.y = -1;
				}
				t1.position = curPosition;	
			}
			
			if(camera.orthographicSize >= 13  && camera.orthographicSize < 14 )
			{
				if(curPosition.x > 2)
				{	
					curPosition.x = 2;
				}
				if(curPosition.x < -2)
				{
					curPosition.x = -2;
				}
				if(curPosition.y > 2)
				{
					curPosition.y = 2;
				}
				if(curPosition.y < -2)
				{
					curPosition.y = -2;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12  && camera.orthographicSize < 13 )
			{
				if(curPosition.x > 3)
				{	
					curPosition.x = 3;
				}
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				if(curPosition.y < -3)
				{
					curPosition.y = -3;
				}
				t1.position = curPosition;
			}
			// Bands from here down allow more vertical than horizontal travel, e.g. ±3 by ±4 at
			// sizes 11 to 12.
			if(camera.orthographicSize >= 11  && camera.orthographicSize < 12 )
			{
				if(curPosition.x > 3)
				{	
					curPosition.x = 3;
				}
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				if(curPosition.y < -4)
				{
					curPosition.y = -4;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10  && camera.orthographicSize < 11 )
			{
				if(curPosition.x > 4)
				{	
					curPosition.x = 4;
				}
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				if(curPosition.y < -5)
				{
					curPosition.y = -5;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9  && camera.orthographicSize < 10 )
			{
				if(curPosition.x > 4)
				{	
					curPosition.x = 4;
				}
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				if(curPosition.y < -6)
				{
					curPosition.y = -6;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8  && camera.orthographicSize < 9 )
			{
				if(curPosition.x > 5)
				{	
					curPosition.x = 5;
				}
				if(curPosition.x < -5)
				{
					curPosition.x = -5;
				}
				if(curPosition.y > 7)
				{
					curPosition.y = 7;
				}
				if(curPosition.y < -7)
				{
					curPosition.y = -7;
				}
				t1.position = curPosition;
			}
		}
		else if(t1.name != "GameObject")
		{
			// Pieces follow the finger without any clamping.
			t1.position=curPosition;
			
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows i. While it is set, recording pauses, so j keeps pointing at the last
			// position recorded before.
			if(!NewRay.flag)
			{
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i]=TempPos;
				}
				else if(t1.position!=TempPos)
				{
								 i++;
								 TempPos = t1.position;
								pos[i]=TempPos;
							} 
							j=i;
			}
			// Alignment flags are refreshed on every move, so they match the piece's current spot.
			JoiningFlag();
		}
	}
	
	 /// <summary>
	 /// Snaps the released object onto whole units; the board only has its x and y rounded.
	 /// </summary>
	 void ObjEnded(Transform t1)
	 {
		float x1 = Mathf.Round(t1.position.x);
		float y1 = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(x1,y1,t1.position.z);	
			
		}
		if(t1.name != "GameObject")
		{
			// When NewRay.flag is set, the piece goes back through its drag history. Otherwise it
			// is rounded in place: released at (2.6, -1.4), it ends at (3, -1, -1).
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else{
					
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-2f);
				}
				
			}
			else
			{
				t1.position = new Vector3(x1,y1,-2f);
			}
			
			// Steps back two recorded positions and drops the piece to rest depth z -1. With j = 4
			// it ends on rounded pos[2]; with j = 0 or 1 it returns to scanPos; with j = -1 it
			// goes to TempPos. NewRay.doray is cleared on every piece release.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
					// Callers pass the field t, so t and t1 are the same transform here, and the
					// rounded y set above is kept.
					t1.position = new Vector3(t1.position.x, t.position.y, -1f);
					NewRay.doray = false;
			}
		}
			
	 }
	
	 /// <summary>
	 /// Merges every group whose parts are all aligned and, after the last one, finishes the level.
	 /// bc starts as the board and ends as the parent used by the last join made in this call.
	 /// </summary>
	 void Join()
	 {
		
		Transform bc = plane;
	 	// Flags are recomputed from the pieces' current positions before any group is tested.
	 	JoiningFlag();
		JoiningFlag();
		
		// A group joins only while its own flag is still true, so each group is merged once and
		// skipped afterwards.
		if(com==true && FmR&&Fr1R&&Fe2R&&Fs3R)
		{	
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
			bc = ForJoin101.MmR.parent;
			// GetComponentsInChildren includes the H transform itself, and the name check leaves
			// it in place. Each descendant is detached from its own children and reparented
			// directly under the M transform's parent, which flattens the hierarchy.
			Transform[] children = ForJoin101.HmR.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.HmR.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							// Objects tagged Run become visible as the group connects; some groups
							// below use other tags.
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			children = ForJoin101.Hr1R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hr1R.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			children = ForJoin101.He2R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.He2R.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			children = ForJoin101.Hs3R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hs3R.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			com = false;
			}
			
			if(pre==true && Fp1R&&Fc1R )
			{
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
			bc = ForJoin101.Mp1R.parent;
			Transform[] children = ForJoin101.Hp1R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hp1R.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			children = ForJoin101.Hc1R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hc1R.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			pre = false;
			}
			if(let==true && Fe3R&&Ft2R)
		{	
				
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
			bc = ForJoin101.Me3R.parent;
			Transform[] children = ForJoin101.He3R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.He3R.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			children = ForJoin101.Ht2R.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Ht2R.transform.name)
				{
					t.DetachChildren();
					
					t.parent =bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			let = false;
			}
			if(sto==true && FtD&&FoD)
		{	
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
					audio.Play();
				}				
			bc = ForJoin101.MtD.parent;
			Transform[] children = ForJoin101.HtD.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.HtD.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			children = ForJoin101.HoD.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.HoD.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			sto = false;
			}
			if(parr==true && Fr1D&&Fr3D)
		{	
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				
			bc = ForJoin101.Mr1D.parent;
			Transform[] children = ForJoin101.Hr1D.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hr1D.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			children = ForJoin101.Hr3D.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hr3D.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			parr = false;
			}
			
			// This group has a single part to check.
			if(ess==true && Fs2D)
		{	
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				
			bc = ForJoin101.Ms2D.parent;
			Transform[] children = ForJoin101.Hs2D.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hs2D.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
			}
			ess = false;
			}
			
			//dia1
			if(dia==true && Fa4D&&Fg1D)
		{	
				
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
			bc = ForJoin101.Ma4D.parent;
			Transform[] children = ForJoin101.Ha4D.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Ha4D.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							// The first part of this group reveals objects tagged RunU instead of
							// Run.
							if(t.tag == "RunU")
							{
								t.renderer.enabled=true;
							}
				}
			}
			children = ForJoin101.Hg1D.transform.GetComponentsInChildren<Transform>();
		 	foreach(Transform t in children)
		 	{
				if(t.name != ForJoin101.Hg1D.transform.name)
				{
					t.DetachChildren();
					
					t.parent = bc;
							if(t.tag == "Run")
							{
								t.renderer.enabled=true;
							}
				}
				
			}
			dia = false;
			}
			
			//poe
			if(poe == true && Fo2D)
			{
				
				count = count+1;
				if(count < w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				
				bc = ForJoin101.Mo2D.parent;
				Transform[] children = ForJoin101.Ho2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform t in children)
			 	{
					if(t.name != ForJoin101.Ho2D.transform.name)
					{
						t.DetachChildren();
					
						t.parent = bc;
							// This group reveals objects tagged RunD.
							if(t.tag == "RunD")
							{
								t.renderer.enabled=true;
								
							}
					}
				}
				poe = false;
			}
		
			// Completion runs once: music is cleared here, so later calls to Join skip this block
			// even though all group flags stay false.
			if(com == false && pre == false && let == false && sto == false && parr == false && ess == false && dia == false && poe == false && music == true)
			{
				
				// PinchZoom, BackClick and the back, hcoin, rajmudra and bulb objects are switched
				// off, so the finished layout cannot be changed.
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
				GetComponent<BackClick> ().enabled = false;
				audio.clip = success;
				audio.Play();
				p.enabled=true;
				p.renderer.enabled=true;
				p1.enabled=true;
				p1.renderer.enabled=true;
				p2.enabled=true;
				p2.renderer.enabled=true;
				p3.enabled=true;
				p3.renderer.enabled=true;
				// Descendants of bc are moved under mid. Then mid and the board are centred, and
				// the camera size is set to 12, which falls in the [12,13) clamp band.
				Transform[] children = bc.transform.GetComponentsInChildren<Transform>();
			 	foreach(Transform t in children)
			 	{
					if(t.name != mid.name)
					{
						t.DetachChildren();
					
						t.parent = mid;
							
					}
				}
				mid.position = new Vector3(0f,0f,mid.position.z);
				camera.orthographicSize = 12f;
				plane.position = new Vector3(0f,0f,plane.position.z);
				light.SetBool ("on", true);
				
				// Starts the 180-frame countdown in Update.
				over = true;
				levelno = ((Application.loadedLevel) + 1);
				// Uses the same first-completion test as the coin award in Update, so
				// soldavik_demo.dowork is set only for a level not finished before.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				FlurryManager.logEvent("Level " + lno);
				
				// Coin and hint totals are read before the async query. The continuation writes
				// them to the first UserDataTable row whose user_name matches the current Parse
				// user, then saves that row.
				var query = ParseObject.GetQuery("UserDataTable")
						  .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t => {
				
				  ParseObject result = t.Result;
				  result["total_coin_count"] = totalCoins;
				  result["total_hint_used_count"] = totalHints;
					 result.SaveAsync();
				});
								
			}
	}
	 /// <summary>
	 /// Recomputes the part flags of each unjoined group. A part counts as aligned when its
	 /// ForJoin101 distance is below 0.6, its H transform's collider has the expected name, and it
	 /// lines up exactly with its M transform. Groups already joined keep their last flags.
	 /// </summary>
	 void JoiningFlag()
	{	
		// For sto, parr, ess, dia and poe the line-up test compares x positions; com, pre and let
		// below compare y positions.
		if(sto)
		{
			// The comparison is exact float equality, so a part passes only when both coordinates
			// are identical, as they can be after the rounding in ObjEnded.
			if(ForJoin101.DtD < .6 && ForJoin101.HtD.collider.name == "o"
			   && ForJoin101.HtD.collider.transform.position.x == ForJoin101.MtD.position.x)
			{
				FtD =true;
			}
			else
			{
				FtD = false;
			}
			if( ForJoin101.DoD < .6 && ForJoin101.HoD.collider.name == "r"
			   && ForJoin101.HoD.collider.transform.position.x == ForJoin101.MoD.position.x)
			{
				FoD =true;
			}
			else
			{
				FoD = false;
			}
		}
		if(parr)
		{
			if(ForJoin101.Dr1D < .6 && ForJoin101.Hr1D.collider.name =="a1"
			   && ForJoin101.Hr1D.collider.transform.position.x == ForJoin101.Mr1D.position.x)
			{ 
				Fr1D = true;
			}
			else
			{
				Fr1D = false;
			}
			if(ForJoin101.Dr3D < .6 &&  ForJoin101.Hr3D.collider.name == "a2"
			   && ForJoin101.Hr3D.collider.transform.position.x == ForJoin101.Mr3D.position.x)
			{
				Fr3D = true;
			}
			else
			{
				Fr3D = false;
			}
		}
		if(ess )
		{
			if(ForJoin101.Ds2D < .6 && ForJoin101.Hs2D.collider.name == "s4"
			   && ForJoin101.Hs2D.collider.transform.position.x == ForJoin101.Ms2D.position.x)
			{
				Fs2D = true;
			}
			else
			{
				Fs2D = false;
			}
		}
		if(dia )
		{
			if(ForJoin101.Da4D < .6 && ForJoin101.Ha4D.collider.name == "l"
			   && ForJoin101.Ha4D.collider.transform.position.x == ForJoin101.Ma4D.position.x)
			{
				Fa4D = true;
			}
			else
			{
				Fa4D = false;
			}
			if(ForJoin101.Dg1D < .6 && ForJoin101.Hg1D.collider.name == "u"
			   && ForJoin101.Hg1D.collider.transform.position.x == ForJoin101.Mg1D.position.x)
			{
				Fg1D = true;
			}
			else
			{
				Fg1D = false;
			}
		}
		if(poe )
		{
			if(ForJoin101.Do2D < .6 && ForJoin101.Ho2D.collider.name == "e4"
			   && ForJoin101.Ho2D.collider.transform.position.x == ForJoin101.Mo2D.position.x)
			{
				Fo2D = true;
			}
			else
			{
				Fo2D = false;
			}
		}
		// This group compares y positions, so its parts must sit on the same row as their M
		// transforms.
		if(com)
		{
			if(ForJoin101.DmR < .6 && ForJoin101.HmR.collider.name == "p"
			   && ForJoin101.HmR.collider.transform.position.y == ForJoin101.MmR.position.y)
			{
				FmR = true;
			}
			else
			{
				FmR = false;
			}
			if(ForJoin101.Dr1R < .6 && ForJoin101.Hr1R.collider.name == "e1"
			   && ForJoin101.Hr1R.collider.transform.position.y == ForJoin101.Mr1R.position.y)
			{
				Fr1R = true;
			}
			else
			{
				Fr1R = false;
			}
			if(ForJoin101.De2R < .6 && ForJoin101.He2R.collider.name == "n"
			   && ForJoin101.He2R.collider.transform.position.y == ForJoin101.Me2R.position.y)
			{
				Fe2R = true;
			}
			else
			{
				Fe2R = false;
			}
			if(ForJoin101.Ds3R < .6 && ForJoin101.Hs3R.collider.name == "i1"
			   && ForJoin101.Hs3R.collider.transform.position.y == ForJoin101.Ms3R.position.y)
			{
				Fs3R = true;
			}
			else
			{
				Fs3R = false;
			}
		}
		if(pre)
		{
			if(ForJoin101.Dp1R < .6 && ForJoin101.Hp1R.collider.name == "r2"
			   && ForJoin101.Hp1R.collider.transform.position.y == ForJoin101.Mp1R.position.y)
			{
				Fp1R = true;
			}
			else
			{
				Fp1R = false;
			}
			if(ForJoin101.Dc1R < .6 && ForJoin101.Hc1R.collider.name == "i"
			   && ForJoin101.Hc1R.collider.transform.position.y == ForJoin101.Mc1R.position.y)
			{
				Fc1R = true;
			}
			else
			{
				Fc1R = false;
			}
		}
		if(let)
		{
			if(ForJoin101.De3R < .6 && ForJoin101.He3R.collider.name == "t1"
			   && ForJoin101.He3R.collider.transform.position.y == ForJoin101.Me3R.position.y)
			{
				Fe3R = true;
			}
			else
			{
				Fe3R = false;
			}
			if(ForJoin101.Dt2R < .6 && ForJoin101.Ht2R.collider.name == "e4"
			   && ForJoin101.Ht2R.collider.transform.position.y == ForJoin101.Mt2R.position.y)
			{
				Ft2R = true;
			}
			else
			{
				Ft2R = false;
			}
		}
	}
}

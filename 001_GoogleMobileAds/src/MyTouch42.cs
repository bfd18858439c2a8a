/*
 * Runs a drag-and-snap puzzle scene. A single touch picks up a piece, or the board through Plane,
 * by raycast and drags it with the finger. On release the piece either snaps to whole-number
 * coordinates or backs off along its recorded trail. Six static group flags start true, and
 * JoiningFlag sets per-piece flags from values in ForJoin42. Six frames after each release, Join
 * reparents every group whose pieces all line up, then clears that group's flag. When all six are
 * cleared, Join plays the success effects, locks the controls, gathers the pieces under mid, syncs
 * totals to Parse and sets over, and Update shows LevelComplete after 180 more frames.
 */
using UnityEngine;
 
using Parse;

public class MyTouch42 : MonoBehaviour
{
	
	/// <summary>
	/// Per-piece alignment flags, rewritten by JoiningFlag. A group joins only when all of its own
	/// flags are true: dir uses FrR and FcR; lon uses Fn1R, Fi2R and Fu1R; cli uses Fi3R and Fa2R;
	/// lat uses FaD and Ft1D; glo uses Fo1D; and pop uses FoD, Fl3D, Ft4D and Fi3D.
	/// </summary>
	private bool FrR = false;
	private bool FcR = false;
	
	private bool Fn1R = false;
	private bool Fi2R = false;
	private bool Fu1R = false;
	
	private bool Fi3R = false;
	private bool Fa2R = false;
	
	private bool FaD = false;
	private bool Ft1D = false;
	
	private bool Fo1D = false;
	
	private bool FoD = false;
	private bool Fl3D = false;
	private bool Ft4D = false;
	private bool Fi3D = false;
		
	/// <summary>
	/// Group flags: each is true while its group is still unjoined, and Join clears each one once.
	/// Touch handling in Update stops when all are false. They are static, so they outlive a scene
	/// load and Start sets them again.
	/// </summary>
	public static bool dir;
	public static bool lon;
	public static bool cli;
	public static bool lat;
	public static bool glo;
	public static bool pop;
		
	/// <summary>
	/// Index into pos of the trail point ObjEnded backs off to. It equals i while dragging and is
	/// decremented during the back-off.
	/// </summary>
	private int j;
	private bool music;
	
	private bool isdown = false;
	
	
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	
	private Vector3 TempPos;
	
	private Vector3 q;
	private Vector3 Border;
	
	private float l;
	
	private Transform t;	
	/// <summary>
	/// Index of the last trail point written to pos; -1 means there is no trail yet, and each touch
	/// that begins resets it.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// The connect sound plays only while count is below this value, so only for the first five
	/// joins.
	/// </summary>
	int w1=6;
	/// <summary>
	/// Trail of distinct positions a piece passes through while NewRay.flag is clear, filled from
	/// index 0 each drag.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Set false as soon as two or more fingers are down, and true again only when no finger
	/// remains, so a pinch never turns into a drag.
	/// </summary>
	private bool mov=true;
	
	
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
		
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
		
    GameObject g;	
	float dist;
	
	/// <summary>
	/// over starts the frame timer in Update once the puzzle is solved. work is cleared when that
	/// timer passes 180, which ends touch input.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	
    private Animator light;
	public Transform mid;
	public static int levelno;
	
	/// <summary>
	/// count numbers the joins made so far (see w1). wait counts frames after a release while w is
	/// set.
	/// </summary>
	int count=0,wait;
	bool w;
	
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb;
	GameObject rajmudra;
	
	int lno,coin;
	
	// Use this for initialization
	void Start ()
	{
		back = GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		
		
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Every group starts unjoined and every piece unaligned.
		dir = lon = cli = lat = glo = pop = true;
		
		FrR = FcR = Fn1R = Fi2R = Fu1R = Fi3R = Fa2R = FaD = Ft1D = Fo1D = FoD = Fl3D = Ft4D = Fi3D = false;
		music=true;
		
		lno=Application.loadedLevel;
		
		print (lno);
		// The completion particles stay hidden until Join finds all six groups joined.
		p.enabled = false;	
		p.renderer.enabled = false;
		p1.enabled = false;	
		p1.renderer.enabled = false;
		p2.enabled = false;	
		p2.renderer.enabled = false;
		p3.enabled = false;	
		p3.renderer.enabled = false;
		
		count=0;
		
		mov=true;
		
		light.SetBool("on", false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update ()
	{	if(soldavik_demo.incr_coin){
				// Coins are awarded once per soldavik_demo.incr_coin signal, and only when the saved
				// LevelCount is not past the current scene index; the same check keeps a replayed
				// level from paying 5 coins again.
				levelno=Application.loadedLevel+1;
		 	coin=PlayerPrefs.GetInt("coins");
		// Worked example: on scene 3 with LevelCount 3, the test passes, 5 coins are added and
		// LevelCount becomes 4, so a later pass on scene 3 fails the test.
		if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel )
			{
				coin+=5;
		 		PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		
		// A release sets w. wait then counts up, and on the sixth frame after the release wait
		// reaches 6, Join runs and the counter resets.
		if(w){
			wait++;
		}
		
		if(wait>5){
			Join();
			wait=0;
			w=false;
		}
		
		if(over)
		{
			timer++;
		}
		
		// Once over has counted past 180 frames, the LevelComplete panel animates in and work goes
		// false. Because timer is not reset here, this block runs again on every later frame.
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd=true;
		}
		
		// This local touch count hides the count field, which Join uses to number joins.
		int count = Input.touchCount;
		
		if(count == 0)
		{
			mov = true;
		}
		
		if(count >= 2)
		{
			mov = false;
		}
		
		
		// Dragging runs only with exactly one finger, while at least one group is unjoined and
		// work is still true.
		if(mov && (dir || lon || cli || lat || glo || pop))
		{
			if(work)
			{
			if (Input.touchCount == 1)
       	{
			
       		Touch touch = Input.GetTouch(0);
			
			
			
				// Check if the phase of that touch equals Began
			
				if (touch.phase == TouchPhase.Began) 
			 	{
					Ray ra = Camera.main.ScreenPointToRay(touch.position);
			
					RaycastHit hi;
					g = null;
			
					if (Physics.Raycast(ra, out hi))
					{
						g = hi.collider.gameObject;
						
				
				
						
						// Hits on Plane and on the listed control objects are not dragged by this
						// branch. Anything else is handled through its parent transform.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							 t= g.transform.parent; 
							
							// A new grab starts with an empty trail.
							j=i=-1;
							print(t.name);
							// Overlay parents such as Pause or LevelComplete are written back to
							// their own position, so they stay put. Any other parent is treated as
							// a piece, raised to z -2, and its grab offset is stored.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2.0f);
								ObjBegan(t);	
							}
							
							
						
						}
						// Touching Plane grabs Plane's parent instead. ObjMove treats that
						// transform as the board when it is named GameObject.
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							ObjBegan(t);	
						}
					}
					
				
				}
				// If the touch phase is not Began, and instead is equal to Moved...
				
				if (touch.phase == TouchPhase.Moved && g != null) 
				{
					
					// g and t keep the hit from Began, so Moved and Stationary keep dragging the
					// same transform. g is null when the touch began over nothing, and then these
					// phases do nothing.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
					
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{						
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
						
						
						
					}
					if(g.name == "Plane")
					{	
						ObjMove(t);
					}			
				
				}
				  if (touch.phase == TouchPhase.Stationary && g != null) 
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
					
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{						
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
						
					}
					if(g.name == "Plane")
					{	
						ObjMove(t);
					}
					
				}
				if (touch.phase == TouchPhase.Ended) 
				{
					  
					
							if(g != null && g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							
							
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{						
								t.position = new Vector3(t.position.x,t.position.y,-2.0f);
								ObjEnded(t);
							}
							
						}
						if(g != null && g.name == "Plane")
						{	
							ObjEnded(t);
						}			
					
					// w is set on every release, even when nothing was grabbed, so Join runs after
					// any single-finger touch ends.
					w=true;
					
					}
					
					
				}
				
			}
			
			}
		}
		
	

	/// <summary>
	/// Records where the grabbed transform starts (scanPos and TempPos) and its screen depth. It
	/// also stores the world offset from the finger to the transform, so ObjMove keeps the same
	/// point of the object under the finger instead of jumping its pivot to the touch.
	/// </summary>
	void ObjBegan(Transform t1)
	{
						 scanPos = t1.position;
					    screenPoint = Camera.main.WorldToScreenPoint(scanPos);
						 
						 offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z)); 
						
						TempPos = t1.position;
	}
	 
	 
	void ObjMove(Transform t1)
	{
		
		// The finger is projected back at the depth recorded in ObjBegan, so the drag stays in the
		// object's plane.
		Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
         		 Vector3 currentPos = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		
				
				
				// The board is clamped to a box around the origin whose half-width grows as this
				// object's camera zooms in. For example, at orthographicSize 12.5 the band from 12
				// to 13 limits x and y to ±3, so a target x of 4.2 becomes 3. Sizes above 15 or
				// below 8 match no band and leave the board unmoved.
				if(t1.name=="GameObject")
				{
					// Between 14.4 and 15 the board is held at the origin.
					if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
					{
						if(currentPos.x > 0 )
						{
							currentPos.x = 0;
						}
						if(currentPos.x < -0)
						{
							currentPos.x = -0;
						}	
						if(currentPos.y > 0 )
						{
							currentPos.y = 0;
						}
						if(currentPos.y < -0)
						{
							currentPos.y = -0;
						}
					 	t1.position = currentPos;
					}
					
					if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f)
					{
						if(currentPos.x > 1 )
						{
							currentPos.x = 1;
						
						}
						if(currentPos.x < -1)
						{
							currentPos.x = -1;
						}	
						if(currentPos.y > 1 )
						{
							currentPos.y = 1;
						}
						if(currentPos.y < -1)
						{
							currentPos.y = -1;
						}
					 	t1.position = currentPos;
					}
					
					if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
					{
						if(currentPos.x > 2 )
						{
							currentPos.x = 2;
						}
						if(currentPos.x < -2)
						{
							currentPos.x = -2;
						}	
						if(currentPos.y > 2 )
						{
							currentPos.y = 2;
						}
						if(currentPos.y < -2)
						{
							currentPos.y = -2;
						}
					 	t1.position = currentPos;
					}
					
					if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
					{
						if(currentPos.x > 3 )
						{
							currentPos.x = 3;
						}
						if(currentPos.x < -3)
						{
							currentPos.x = -3;
						}	
						if(currentPos.y > 3 )
						{
							currentPos.y = 3;
						}
						if(currentPos.y < -3)
						{
							currentPos.y = -3;
						}
						 t1.position = currentPos;
					}
					
					if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
					{
						if(currentPos.x > 3 )
						{
							currentPos.x = 3;
						}
						if(currentPos.x < -3)
						{
							currentPos.x = -3;
						}	
						if(currentPos.y > 4 )
						{
							currentPos.y = 4;
						}
						if(currentPos.y < -4)
						{
							currentPos.y = -4;
						}
					 t1.position = currentPos;
					}
					
					if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
					{
						if(currentPos.x > 4 )
						{
							currentPos.x = 4;
						}
						if(currentPos.x < -4)
						{
							currentPos.x = -4;
						}	
						if(currentPos.y > 5 )
						{
							currentPos.y = 5;
						}
						if(currentPos.y < -5)
						{
							currentPos.y = -5;
						}
						 t1.position = currentPos;
					}
					
					
					if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
					{
						if(currentPos.x > 4 )
						{
							currentPos.x = 4;
						}
						if(currentPos.x < -4)
						{
							currentPos.x = -4;
						}	
						if(currentPos.y > 6 )
						{
							currentPos.y = 6;
						}
						if(currentPos.y < -6)
						{
							currentPos.y = -6;
						}
						 t1.position = currentPos;
					}
					
					if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
					{
						if(currentPos.x > 5 )
						{
							currentPos.x = 5;
						}
						if(currentPos.x < -5)
						{
							currentPos.x = -5;
						}	
						if(currentPos.y > 7 )
						{
							currentPos.y = 7;
						}
						if(currentPos.y < -7)
						{
							currentPos.y = -7; 
						}
						 t1.position = currentPos;
					}
					
				}
				else
				{		


					
				   // A piece follows the finger freely. While NewRay.flag is clear, each new
				   // distinct position is appended to pos, and j tracks the newest point.
				   t1.position = currentPos;
					
				if(!NewRay.flag)
				{	
					if(i==-1)
					{
						i++;
							
							TempPos = t1.position;
							pos[i] = TempPos;
						
					} 
				
				else 
				{          if(t1.position!=TempPos)
						{
							i++;
							
							TempPos = t1.position;
							pos[i] = TempPos;
						}
					}
				
				
				j=i;
				}
				 
				
				// Alignment flags are refreshed on every move, not only at release.
				JoiningFlag();
				}
	}
	
	/// <summary>
	/// Ends a drag. Mathf.Round rounds halves to the even neighbour, so 2.5 becomes 2 and 3.5
	/// becomes 4.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		float x,y;
		 
			 x=Mathf.Round(t1.position.x);
		 
			 y=Mathf.Round(t1.position.y);
		
		// The board snaps to whole-number x and y and keeps its depth.
		if(t1.name=="GameObject")
		{
				t1.position = new Vector3(x,y,t1.position.z);
		}
			

		if(t1.name!="GameObject")
		{
			 			// With NewRay.flag set, the piece retreats to the rounded newest trail
			 			// point. If there is no trail, it returns to TempPos, the grab position.
			 			if(NewRay.flag){
															
							if(j==-1)
							{
								t1.position=TempPos;
							}
							else
							{
							 	t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
							}
							
						}
						else
						{	
							t1.position = new Vector3(x,y,-2.0f);
						}
						
						// The piece is then lowered to z -1. While the flag stays set it steps
						// back up to two more trail points, ending at scanPos when the trail runs
						// out. Trace with trail x values 1.2, 1.6 and 2.3 and j at 2: x goes to 2,
						// then 2 again (1.6 rounded), then 1.
						if(NewRay.flag)
						{
							if(j==-1)
							{
								// With no trail the piece goes back to where the touch began.
								t1.position= new Vector3(TempPos.x,TempPos.y,-1.0f);
								NewRay.doray=false;
							}
							else
							{
							 	j--;
								t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
								
								if(NewRay.flag)
								{
									if(j==-1)
									{
										t1.position= new Vector3(scanPos.x,scanPos.y,-1.0f);
									}
									else
									{
									 	j--;
										t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
									}
								
								}
								
								NewRay.doray=false;
							}
							
						}
						else
						{
							// Without the flag the snapped x and y stay and only the depth drops
							// to -1. Here y is read from the field t, which is the same transform
							// Update passes in.
							t1.position = new Vector3(t1.position.x,t.position.y,-1.0f);
							NewRay.doray=false;
						}
						
		}
	}
	
	void Join()
	{	
		
		// parentGame falls back to plane, so if no group joins in this call the final gathering
		// walks plane's children.
		Transform parentGame = plane;
		
		Transform[] expTransform;
		JoiningFlag();
		JoiningFlag();
					
		// A group joins only once, because its flag is cleared at the end of its block.
		if(dir && FrR && FcR)
		{	
			
				count++;
				if(count<w1){
					audio.clip = connect;
					audio.Play();		
				}
				// All pieces of the group go under the parent of the group's first anchor.
				parentGame = ForJoin42.MrR.parent;
				
				// GetComponentsInChildren includes the root itself, which the name check skips.
				// The array is collected before anything changes, so detaching and reparenting
				// each entry flattens the whole subtree directly under parentGame.
				expTransform = ForJoin42.HrR.transform.GetComponentsInChildren<Transform>();
	     		foreach (Transform childTransform in expTransform)
		 		{
					if (childTransform.name != ForJoin42.HrR.transform.name)
					{
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						// Children tagged Run become visible once their group joins.
						if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
					}
		  		}
   
				expTransform = ForJoin42.HcR.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.HcR.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 dir=false;
		}
		
		
		
		
		if(lon && Fn1R && Fi2R && Fu1R)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();		
			}
			 parentGame = ForJoin42.Mn1R.parent;
				
				expTransform = ForJoin42.Hn1R.transform.GetComponentsInChildren<Transform>();
	     		foreach (Transform childTransform in expTransform)
		 		{
					if (childTransform.name != ForJoin42.Hn1R.transform.name)
					{
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
					}
		  		}
				
                expTransform = ForJoin42.Hi2R.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Hi2R.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 expTransform = ForJoin42.Hu1R.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Hu1R.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 lon=false;
		}
		
		
		if(cli  && Fi3R && Fa2R)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();		
			}
			 parentGame = ForJoin42.Mi3R.parent;
				
				expTransform = ForJoin42.Hi3R.transform.GetComponentsInChildren<Transform>();
	     		foreach (Transform childTransform in expTransform)
		 		{
					if (childTransform.name != ForJoin42.Hi3R.transform.name)
					{
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
					}
		  		}
				
                expTransform = ForJoin42.Ha2R.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Ha2R.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 cli =false;
		}
		
		
		
		if(lat && FaD && Ft1D)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();		
			}
			 parentGame = ForJoin42.MaD.parent;
				
				expTransform = ForJoin42.HaD.transform.GetComponentsInChildren<Transform>();
	     		foreach (Transform childTransform in expTransform)
		 		{
					if (childTransform.name != ForJoin42.HaD.transform.name)
					{
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
					}
		  		}
				
                expTransform = ForJoin42.Ht1D.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Ht1D.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	// This piece reveals children tagged RunU instead of Run.
						 	if(childTransform.tag=="RunU")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 lat=false;
		}
		   
		// This group has a single piece, so one aligned flag is enough to join it.
		if(glo  && Fo1D)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();		
			}
			 parentGame = ForJoin42.Mo1D.parent;
				
				expTransform = ForJoin42.Ho1D.transform.GetComponentsInChildren<Transform>();
	     		foreach (Transform childTransform in expTransform)
		 		{
					if (childTransform.name != ForJoin42.Ho1D.transform.name)
					{
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
					}
		  		}
				
				 glo=false;
		}
		
		
		
		
		if(pop && FoD && Fl3D && Ft4D && Fi3D)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();		
			}
			 parentGame = ForJoin42.MoD.parent;
				
				expTransform = ForJoin42.HoD.transform.GetComponentsInChildren<Transform>();
	     		foreach (Transform childTransform in expTransform)
		 		{
					if (childTransform.name != ForJoin42.HoD.transform.name)
					{
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
					}
		  		}
				
                expTransform = ForJoin42.Hl3D.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Hl3D.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 expTransform = ForJoin42.Ht4D.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Ht4D.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				  expTransform = ForJoin42.Hi3D.transform.GetComponentsInChildren<Transform>();
 				 foreach (Transform childTransform in expTransform)
 				 {
				  		if (childTransform.name != ForJoin42.Hi3D.transform.name)
					   {
						childTransform.DetachChildren();
						childTransform.parent = parentGame;
						 	if(childTransform.tag=="Run")
							childTransform.renderer.enabled=true;
						}
 				 }
				
				 pop=false;
				 
		}

		
		
		//music code
		
		if(!dir && !lon && !cli && !lat && !glo && !pop && music)
			{
				
			
				// Reached only after all six groups are joined. Clearing music makes this run
				// once; pinch zoom, back, coin, hint and BackClick controls are shut off.
				pinch = this.GetComponent<PinchZoom>();
 				pinch.enabled = false;

				music = false;
				back.renderer.enabled=false;
				back.collider.enabled=false;
				hcoin.renderer.enabled=false;
				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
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
				
					// Everything under parentGame (the last joined group's parent, or plane) is
					// flattened under mid.
					expTransform = parentGame.transform.GetComponentsInChildren<Transform>();
	 				foreach (Transform childTransform in expTransform)
 				 	{
				 		 if (childTransform.name != mid.name)
				  		{
							childTransform.DetachChildren();
							childTransform.parent = mid;
						}
					}
		
					// mid and plane return to the origin. The camera size is set to 12, which
					// falls in ObjMove's ±3 board band.
					mid.position = new Vector3(0, 0, mid.position.z );
					
					camera.orthographicSize = 12;
					plane.position = new Vector3(0, 0, plane.position.z);
		
	
					light.SetBool("on", true);
					// This starts the frame timer in Update that brings in LevelComplete.
					over = true;
		
					levelno=Application.loadedLevel+1;
					
		 			
					// Same LevelCount test as the coin block in Update: only a clear of a level
					// not yet passed sets soldavik_demo.dowork.
					if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel )
					{
		 		
					soldavik_demo.dowork=true;

					}
					
					FlurryManager.logEvent("Level "+lno);
					
					// The cloud record is found by the current user's name; the coin and hint
					// totals are read from PlayerPrefs on the main thread when the query
					// starts.
					int coinTotal = PlayerPrefs.GetInt("coins");
					int hintTotal = PlayerPrefs.GetInt("total_hint_used_count");
					ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
					// The continuation runs when the query finishes, and t here is the query task,
					// hiding the field t. The save is started without waiting for it.
					query.FirstAsync ().ContinueWith(t => {					
						ParseObject nextText = t.Result;						
						nextText["total_coin_count"] = coinTotal;
						nextText["total_hint_used_count"] = hintTotal;
						nextText.SaveAsync();
					});
			}
		}
		
	/// <summary>
	/// Recomputes alignment flags for each group that is still unjoined; a joined group keeps its
	/// last flags. A piece counts only when three conditions hold: its ForJoin42 distance value is
	/// under 0.6, its hit collider has the expected name, and that collider's x (D pieces) or y (R
	/// pieces) exactly equals the anchor's.
	/// </summary>
	void JoiningFlag()
	{
		
		if(lat)
		{ 
			if( ForJoin42.DaD<0.6f && ForJoin42.HaD.collider.name=="t" )
							{
								// This is exact float equality with no tolerance.
								if(ForJoin42.HaD.collider.transform.position.x==ForJoin42.MaD.position.x)
								{
									FaD = true;
								}
								else
								{	
									FaD = false;
								
								}								
							}
							else
							{
								FaD = false;
								
							}
							
							if(ForJoin42.Dt1D<0.6f && ForJoin42.Ht1D.collider.name=="u2" )
							{
								if(ForJoin42.Ht1D.collider.transform.position.x==ForJoin42.Mt1D.position.x)
								{
									Ft1D = true;
								}
								else
								{	
									Ft1D = false;
								
								}								
							}
							else
							{
								Ft1D = false;
								
							}
		}
		
		if(glo)
		{
			if(ForJoin42.Do1D<0.6f && ForJoin42.Ho1D.collider.name=="b" )
							{
								if(ForJoin42.Ho1D.collider.transform.position.x==ForJoin42.Mo1D.position.x)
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
		
		
		
		if(pop)
		{
			if( ForJoin42.DoD<0.6f && ForJoin42.HoD.collider.name=="p1" )
							{
								if(ForJoin42.HoD.collider.transform.position.x==ForJoin42.MoD.position.x)
								{
									FoD = true;
								}
								else
								{	
									FoD = false;
								
								}								
							}
							else
							{
								FoD = false;
								
							}
							if( ForJoin42.Dl3D<0.6f && ForJoin42.Hl3D.collider.name=="a1" )
							{
								if(ForJoin42.Hl3D.collider.transform.position.x==ForJoin42.Ml3D.position.x)
								{
									Fl3D = true;
								}
								else
								{	
									Fl3D = false;
								
								}								
							}
							else
							{
								Fl3D = false;
								
							}
							if( ForJoin42.Dt4D<0.6f && ForJoin42.Ht4D.collider.name=="i3" )
							{
								if(ForJoin42.Ht4D.collider.transform.position.x==ForJoin42.Mt4D.position.x)
								{
									Ft4D= true;
								}
								else
								{	
									Ft4D = false;
								
								}								
							}
							else
							{
								Ft4D = false;
								
							}
							
							if( ForJoin42.Di3D<0.6f && ForJoin42.Hi3D.collider.name=="o2" )
							{
								if(ForJoin42.Hi3D.collider.transform.position.x==ForJoin42.Mi3D.position.x)
								{
									Fi3D= true;
								}
								else
								{	
									Fi3D = false;
								
								}								
							}
							else
							{
								Fi3D = false;
								
							}
		}
		
		
		
		// The R pieces compare y coordinates instead of x.
		if(dir)
		{
		 	if( ForJoin42.DrR<0.6f && ForJoin42.HrR.collider.name=="e" )
						{
							if(ForJoin42.HrR.collider.transform.position.y==ForJoin42.MrR.position.y)
							{
								FrR = true;
							}
							else
							{	
								FrR = false;
							}
						}
						else
						{
							FrR = false;
						}
						
						if( ForJoin42.DcR<0.6f && ForJoin42.HcR.collider.name=="t2" )
						{
							if(ForJoin42.HcR.collider.transform.position.y==ForJoin42.McR.position.y)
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
				
		}
		
		
		
		
		if(lon)
		{
			
		 	if( ForJoin42.Dn1R< 0.6f && ForJoin42.Hn1R.collider.name=="g1" )
						{
							if(ForJoin42.Hn1R.collider.transform.position.y==ForJoin42.Mn1R.position.y)
							{
								Fn1R = true;
							}
							else
							{	
								Fn1R = false;
							}
						}
						else
						{
							Fn1R = false;
						}
				
				if( ForJoin42.Di2R<0.6f && ForJoin42.Hi2R.collider.name=="t3" )
						{
							if(ForJoin42.Hi2R.collider.transform.position.y==ForJoin42.Mi2R.position.y)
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
				
				if( ForJoin42.Du1R<0.6f && ForJoin42.Hu1R.collider.name=="d1" )
						{
							if(ForJoin42.Hu1R.collider.transform.position.y==ForJoin42.Mu1R.position.y)
							{
								Fu1R = true; 
							}
							else
							{	
								Fu1R = false;
							}
						}
						else
						{
							Fu1R = false;
						}
		}
				
				
				
				
		if(cli)
		{
			
		 	if( ForJoin42.Di3R< 0.6f && ForJoin42.Hi3R.collider.name=="m1" )
						{
							if(ForJoin42.Hi3R.collider.transform.position.y==ForJoin42.Mi3R.position.y)
							{
								Fi3R = true;
							}
							else
							{	
								Fi3R = false;
							}
						}
						else
						{
							Fi3R = false;
						}
				
				if( ForJoin42.Da2R<0.6f && ForJoin42.Ha2R.collider.name=="t5" )
						{
							if(ForJoin42.Ha2R.collider.transform.position.y==ForJoin42.Ma2R.position.y)
							{
								Fa2R = true; 
							}
							else
							{	
								Fa2R = false;
							}
						}
						else
						{
							Fa2R = false;
						}
				
		}
	
	
		}
}

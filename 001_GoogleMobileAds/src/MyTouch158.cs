/*
 * Drives a level where single touches drag pieces and pan a board, records each piece's drag path,
 * and at release either snaps it to whole-number x and y or steps it back along that path. Update
 * routes each touch phase to ObjBegan, ObjMove or ObjEnded. ObjMove refreshes per-piece readiness
 * flags through JoiningFlag. Each Ended touch arms a delay of about six frames, after which Join
 * reparents every group whose pieces are all in place. When all seven static group flags are
 * cleared, Join plays the completion effects, saves progress and pushes totals to Parse, and
 * Update later shows the level-complete animation.
 */
using UnityEngine;
using Parse;
public class MyTouch158 : MonoBehaviour {

/// <summary>
/// Group flags: Start sets all seven to true, and Join clears each one once, when its group joins.
/// While all are false, Update ignores touch input, and Join treats that state as level completion.
/// </summary>
public static bool cho,bal,gif,mas,cak,can,dec;
/// <summary>
/// Per-piece readiness flags, rewritten by JoiningFlag on each call while the piece's group flag is
/// still true; Join reads them to decide which groups to join.
/// </summary>
bool FhR,Fo1R,FaR,Fa1R,Fl2R,FfR,Fa4R,Fa1D,FcD,FnD,Fe3D,FeD,Fo1D,Ft1D,FiD;

/// <summary>
/// i is the index of the last position stored in pos, and -1 means none. j is the index ObjEnded
/// steps back from, and it is copied from i on each recorded move.
/// </summary>
int i=-1,j;
 

 bool music ;
 /// <summary>
 /// Drag path of the piece being moved: ObjMove stores distinct successive positions here, and
 /// ObjEnded reads them back to rewind the piece.
 /// </summary>
 Vector3 [] pos =new Vector3[5000];
	bool isdown;
	 Vector3 scanPos;
  Vector3 offset;
      Vector3 screenPoint;
	Vector3 TempPos;
	 Vector3 q,Border;
	  float l;
	  Transform t;
	
	 bool mov;
  
	/// <summary>
	/// over starts the completion timer in Update. While work is false, Update stops handling
	/// drags.
	/// </summary>
	public static bool over, work;
     ParticleEmitter p,p1,p2,p3;
	 Transform level;
	 Transform plane;
	 PinchZoom pinch;
	 GameObject g;
	 float dist;
	 int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	 /// <summary>
	 /// Number of joined groups. Join plays the connect sound only while this stays below w1, so
	 /// with w1 = 7 the first six joins get it.
	 /// </summary>
	 int count = 0;
	/// <summary>
	/// wait counts frames while w is set; Join runs when wait passes 5.
	/// </summary>
	int wait = 0;
	bool w = false;
	 int w1 = 7;
	
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	
	int lno,coin;
	void Start () {
		back = GameObject.Find("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");
		level=GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find ("GameObject").GetComponent<Transform>();
		
	p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
	
	p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
	
	p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
	
	p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
	
	
	
	
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group begins unjoined, and no piece is ready until JoiningFlag finds it in place.
		dec = can = cak = mas = gif = bal = cho = true;
		FhR=Fo1R=FaR=Fa1R=Fl2R=FfR=Fa4R=Fa1D=FcD=FnD=Fe3D=FeD=Fo1D=Ft1D=FiD = false;
		
		music=true;
	
		
		 // The loaded scene index, later used in the analytics event name at completion.
		 lno=Application.loadedLevel;
		print(lno);
		
	p.enabled=false;
	p.renderer.enabled=false;
	p1.enabled=false;
	p1.renderer.enabled=false;
	p2.enabled=false;
	p2.renderer.enabled=false;
	p3.enabled=false;
	p3.renderer.enabled=false ;
	count = 0;
	mov = true;
	light.SetBool("on", false);
	over = false;
	timer=0;
	work=true;
	}
void Update () {
	
		

	if(soldavik_demo.incr_coin)
	   {
		// Reward block, gated by the external incr_coin flag. Example: in scene 3 with a saved
		// LevelCount of 3, coins rise by 5 and LevelCount becomes 4. A later replay of scene 3
		// then finds 4 > 3 and grants nothing. The flag is cleared either way, so the check runs
		// once per request.
		levelno = Application.loadedLevel + 1;
		coin = PlayerPrefs.GetInt("coins");

        if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
		{
			coin = coin + 5;
			PlayerPrefs.SetInt("LevelCount", levelno);
			PlayerPrefs.SetInt ("coins", coin);
			PlayerPrefs.Save ();
			level_select.go=true;
		}
		soldavik_demo.incr_coin=false;
		}

		// Delay before Join: w is set when a touch ends, and Join runs on the sixth frame after
		// that, giving the snap in ObjEnded time to settle before the flags are read.
		if (w)
			wait++;
		if (wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}
		if (over)
			timer++;
		// 180 frames after completion set over, dragging stops and the LevelComplete animator is
		// switched on. timer is not reset, so these assignments repeat on each later frame.
		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd=true;
		}
		// This local count hides the field count that Join uses.
		int count = Input.touchCount; //for multitouch

				// Two or more fingers block dragging, and it stays blocked until every finger has
				// lifted; only then is mov set back to true.
				if (count == 0)
				mov = true;
				if (count >= 2)
				mov = false;

				if (!cho && !bal && !gif && !mas && !cak && !can && !dec)
				{ }
				else if (mov && work)
				{
				
				
				if (Input.touchCount == 1)
					{ 
					
					Touch t1 = Input.touches [0]; 

					if(t1.phase==TouchPhase.Began)
					{
					// The raycast runs only at Began, and g stays null on a miss, so the later
					// phases of that touch do nothing.
					Ray ray = Camera.main.ScreenPointToRay (t1.position);
			        RaycastHit hit;
			      
					
			        g=null;
			        if (Physics.Raycast (ray, out hit))
			        {
				
					g=hit.collider.gameObject;
					
					// Hits on the plane, the L, B, U and R colliders and the menu buttons are
					// excluded here. For other hits the collider's parent is dragged, unless that
					// parent is one of the listed UI roots, which keep their position unchanged.
					if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
						{
					t = g.transform.parent;
					// A new drag starts with an empty recorded path.
					i = j = -1;
					print(t.name);
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading")
							t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, t.transform.position.z);
							else
							{
							// A dragged piece is lifted to z = -2 while it is held.
							t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, -2);
							ObjBegan(t);
							}
						 
					
	
						}
						// A hit on Plane drags Plane's parent as one unit. ObjMove clamps that
						// parent only when it is named GameObject.
						if(g.name=="Plane")
						{
						t = g.transform.parent; 
						ObjBegan(t);
						}
					 }
					  
					}
					// Moved and Stationary reuse g and t from Began, so they act only when
					// the Began phase hit a collider in this same gesture.
					if(g!=null && t1.phase==TouchPhase.Moved)
					{

					if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
						{
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading")
						t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, t.transform.position.z);
						else
							{
					
	
							t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, -2);
							ObjMove(t);
							}
						}
						if(g.name=="Plane")
						ObjMove(t);
					}


					if(g!=null && t1.phase==TouchPhase.Stationary)
					{
					
					if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
						{
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading")
						t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, t.transform.position.z);
						else
							{
					
	
							t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, -2);
							ObjMove(t);
							}
						}
						if(g.name=="Plane")
						ObjMove(t);
					}
					 if(g!=null && t1.phase==TouchPhase.Ended)
					{
					if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
						{
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera"||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading")
						t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, t.transform.position.z);
						else
							{
						
	
							t.transform.position = new Vector3(t.transform.position.x, t.transform.position.y, -2);
							ObjEnded(t);
							}
						}
						if(g.name=="Plane")
						ObjEnded(t);
						// Arms the delayed Join in Update on every touch end that started on a
						// collider, including plane drags.
						w = true;
					}




        }



				}
	}

void ObjBegan(Transform t1)
		{
	
                	// Keeps the start position, as scanPos and TempPos, and the screen depth of
                	// the piece. It also keeps the offset between the piece and the finger's world
                	// point, so the piece does not jump under the finger. Example: a piece at
                	// (2,1) touched at world point (2.4,0.7) gives an offset of (-0.4,0.3).
                	scanPos = t1.transform.position;
		             screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
			      offset = scanPos - Camera.main.ScreenToWorldPoint(
						
						new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z));
					
					 TempPos= t1.transform.position;
					}

void ObjMove(Transform t1)
		{
	
         // Target is the finger's world point at the depth from ObjBegan, plus the stored offset.
         Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
         Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		 
		// The board is clamped by zoom: the smaller the orthographic size, the wider the pan
		// range. Example: at size 12.5, the band from 12 up to 13 applies, so a target of (4.2,-1)
		// becomes (3,-1). Sizes above 15 or below 8 match no band, and the board then stays put.
		if(t1.name.Equals( "GameObject")) 
					 {
						 // Widest zoom band: both axes are held at 0, so the board cannot be
						 // panned.
						 if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
						 {
			
			if(currentPosition.x > 0.0f) 
					currentPosition.x = 0.0f; 
			if(currentPosition.x < -0.0f) 
					currentPosition.x = -0.0f; 
		        	
					
						
								if (currentPosition.y > 0.0f)
								currentPosition.y = 0.0f;
								if (currentPosition.y < -0.0f) 
								currentPosition.y = -0.0f;
						t1.position = currentPosition;

						
						}

		if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
						{
			
			if(currentPosition.x > 1.0f) 
					currentPosition.x = 1.0f; 
			if(currentPosition.x < -1.0f) 
					currentPosition.x = -1.0f; 
		        	
					
						
								if (currentPosition.y > 1.0f)
								currentPosition.y = 1.0f;
								if (currentPosition.y < -1.0f)
								currentPosition.y = -1.0f;
						t1.position = currentPosition;

						
						}
		if(camera.orthographicSize>=13 && camera.orthographicSize<14)
						{
			
			if(currentPosition.x > 2.0f) 
					currentPosition.x = 2.0f; 
			if(currentPosition.x < -2.0f) 
					currentPosition.x = -2.0f; 
		        	
					
						
								if (currentPosition.y > 2.0f)
								currentPosition.y = 2.0f;
								if (currentPosition.y < -2.0f)
								currentPosition.y = -2.0f;
						t1.position = currentPosition;

						
						}
	
						
						if(camera.orthographicSize>=12 && camera.orthographicSize<13)
						{
			
			if(currentPosition.x > 3.0f)
					currentPosition.x = 3.0f;
			if(currentPosition.x < -3.0f) 
					currentPosition.x = -3.0f; 
		        	
					
						
								if (currentPosition.y > 3.0f)
								currentPosition.y = 3.0f;
								if (currentPosition.y < -3.0f)
								currentPosition.y = -3.0f;
						t1.position = currentPosition;

						
						}
	
						if(camera.orthographicSize>=11 && camera.orthographicSize<12)
						{
			
			if(currentPosition.x > 3.0f)
					currentPosition.x = 3.0f;
			if(currentPosition.x < -3.0f) 
					currentPosition.x = -3.0f; 
		        	
					
						
								if (currentPosition.y > 4.0f)
								currentPosition.y = 4.0f;
								if (currentPosition.y < -4.0f)
								currentPosition.y = -4.0f;
						t1.position = currentPosition;

						
						}

						if(camera.orthographicSize>=10 && camera.orthographicSize<11)
						{
			
			if(currentPosition.x > 4.0f) 
					currentPosition.x = 4.0f; 
			if(currentPosition.x < -4.0f) 
					currentPosition.x = -4.0f; 
		        	
					
						
								if (currentPosition.y > 5.0f) 
								currentPosition.y = 5.0f;
								if (currentPosition.y < -5.0f) 
								currentPosition.y= -5.0f;
						t1.position = currentPosition;

						
						}

						if(camera.orthographicSize>=9 && camera.orthographicSize<10)
						{
			
			if(currentPosition.x > 4.0f) 
					currentPosition.x = 4.0f; 
			if(currentPosition.x < -4.0f) 
					currentPosition.x = -4.0f; 
		        	
					
						
								if (currentPosition.y > 6.0f) 
								currentPosition.y = 6.0f;
								if (currentPosition.y < -6.0f) 
								currentPosition.y = -6.0f;
						t1.position = currentPosition;

						
						}

						if(camera.orthographicSize>=8 && camera.orthographicSize<9)
						{
			
			if(currentPosition.x > 5.0f) 
					currentPosition.x = 5.0f; 
			if(currentPosition.x < -5.0f) 
					currentPosition.x = -5.0f; 
		        	
					
						
								if (currentPosition.y > 7.0f) 
								currentPosition.y = 7.0f;
								if (currentPosition.y < -7.0f) 
								currentPosition.y = -7.0f;
						t1.position = currentPosition;

						
						}

						
					 }

		else
		{
		
		    // A piece follows the finger directly without clamping.
		    t1.position = currentPosition;
		
		
	// Path recording happens only while NewRay.flag is false, and a position is added only when it
	// differs from the last one stored. Example: moves to (1,1), (1,1) and then (2,1) store two
	// entries, so i = 1.
	if (!NewRay.flag) {
				if (i == -1) {
					i++;
					TempPos = t1.transform.position;
					pos[i] = TempPos;
				} else if (t1.transform.position != TempPos) {
					i++;
					TempPos = t1.transform.position;
					pos[i] = TempPos;
				}
				j=i;
			}
		
		   // Readiness is re-evaluated on every move, so a piece's flag can turn false again if it
		   // is dragged away.
		   JoiningFlag();
		   }

					 
		}

void ObjEnded(Transform t1)
		{
		float Opsx = Mathf.Round (t1.position.x);
        float Opsy = Mathf.Round(t1.position.y);

			// The board snaps to whole-number x and y and keeps its depth.
			if(t1.name.Equals("GameObject"))
			{
				t1.position = new Vector3(Opsx,Opsy,t1.position.z);
			}

		
			if(!t1.name.Equals("GameObject"))
			{
			 //Fixing the Position
			if (NewRay.flag) {
					if (j == -1)
						t1.position = TempPos;
					else
						t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
				else t1.position = new Vector3(Opsx,Opsy,-2);
				
				// Rewind: with recorded points, the piece steps back one entry and, if the flag is
				// still set, one more, falling back to scanPos once j reaches -1. Example: with p0
				// to p4 recorded, j = 4 places it at p4, then p3, and it ends at p2 at z = -1.
				// Both outcomes clear NewRay.doray.
				if (NewRay.flag) {
				if (j == -1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					
					
					if (NewRay.flag) {
				if (j == -1)
				t1.position=new Vector3(scanPos.x,scanPos.y,-1);
					else
					{j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					}
				}
					
					NewRay.doray=false;
					}
				}
				
				
			else
			{
			// Without NewRay.flag, the piece keeps the snapped x and y from above and drops from z
			// = -2 to z = -1.
			t1.position = new Vector3(t1.position.x,t.position.y, -1);
			NewRay.doray=false;
			}

			}
		
		}

	

		
	
void Join()
{
 // parent starts as the board, but each group that joins replaces it with that group's own target
 // parent.
 Transform parent = plane;

    JoiningFlag();

    //1st Join
    //OPC Correction
    JoiningFlag();
    // A group joins only once all of its piece flags are true. Its pieces are then moved under the
    // parent of its ForJoin158 M member.
    if (cho && FhR && Fo1R && FaR)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
		parent = ForJoin158.MhR.transform.parent;
						// GetComponentsInChildren also returns the root itself, and the name check
						// skips it, along with any descendant that shares the root's name. The
						// array already lists every descendant, so detaching each one first lets
						// it be moved to parent on its own turn. Renderers are switched on only
						// for descendants with the tag this group checks.
						Transform[] components1 =ForJoin158.HhR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.HhR.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
if (c.tag == "Run")
					c.renderer.enabled = true;
		}
			}
		
						Transform[] components2 =ForJoin158.Ho1R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform x in components2)
						{
							
							if (!x.name.Equals(ForJoin158.Ho1R.transform.name))
							{
							x.transform.DetachChildren();
							x.transform.parent = parent;
							if (x.tag == "Run")
								x.renderer.enabled = true;
							}
						}
								
		Transform[] components3 =ForJoin158.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ac in components3)
			{
		if (!ac.name.Equals(ForJoin158.HaR.transform.name))
		{
		ac.transform.DetachChildren();
		ac.transform.parent = parent;
		if (ac.tag == "Run")
					ac.renderer.enabled = true;
		}
			}

		// Clearing the group flag makes this group join only once and stops JoiningFlag from
		// checking it again.
		cho = false;
		
	}

    if (bal && Fa1R && Fl2R)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
		parent = ForJoin158.Ma1R.transform.parent;
						Transform[] components1 =ForJoin158.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.Ha1R.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
		if (c.tag == "Run")
					c.renderer.enabled = true;
		}
			}
		
						Transform[] components2 =ForJoin158.Hl2R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform x in components2)
						{
							
							if (!x.name.Equals(ForJoin158.Hl2R.transform.name))
							{
							x.transform.DetachChildren();
							x.transform.parent = parent;
							if (x.tag == "Run")
								x.renderer.enabled = true;
							}
						}
								
		

		bal = false;
		
	}

    if (gif && FfR)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
		parent = ForJoin158.MfR.transform.parent;
		        
						Transform[] components1 =ForJoin158.HfR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.HfR.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
		if (c.tag == "Run")
c.renderer.enabled = true;
		}
			}

		gif = false;
		
	}

    if (mas && Fa4R)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
		parent = ForJoin158.Ma4R.transform.parent;
		       
						Transform[] components1 =ForJoin158.Ha4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.Ha4R.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
		if (c.tag == "Run")
					c.renderer.enabled = true;
		}
			}

		mas = false;
		
	}
	//2nd Join
	//OPC Correction
    if (cak && Fa1D)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
		parent = ForJoin158.Ma1D.transform.parent;
				Transform[] components1 =ForJoin158.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.Ha1D.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
		if (c.tag == "Run")
					c.renderer.enabled = true;
		}
			}
		

		cak = false;
		
	}
   
    if (can && FcD && FnD && Fe3D)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
			parent = ForJoin158.McD.transform.parent;
						Transform[] components1 =ForJoin158.HcD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.HcD.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
		// This group enables renderers tagged RunL, RunR and RunU on different members instead of
		// Run.
		if (c.tag == "RunL")
					c.renderer.enabled = true;
		}
			}
		
						Transform[] components2 =ForJoin158.HnD.transform.GetComponentsInChildren<Transform>();
						foreach (Transform x in components2)
						{
							
							if (!x.name.Equals(ForJoin158.HnD.transform.name))
							{
							x.transform.DetachChildren();
							x.transform.parent = parent;
							if (x.tag == "Run")
								x.renderer.enabled = true;
							}
						}
								
		Transform[] components3 =ForJoin158.He3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ac in components3)
			{
		if (!ac.name.Equals(ForJoin158.He3D.transform.name))
		{
		ac.transform.DetachChildren();
		ac.transform.parent = parent;
		if (ac.tag == "RunR")
					ac.renderer.enabled = true;
		}
			}

		can = false;
		
	}

    if (dec && FeD && Fo1D && Ft1D && FiD)
	{
		count++;
		if (count < w1)
		{
			audio.clip = connect;
		audio.Play();
		}
		parent = ForJoin158.MeD.transform.parent;
				Transform[] components1 =ForJoin158.HeD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components1)
			{
		if (!c.name.Equals(ForJoin158.HeD.transform.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = parent;
		if (c.tag == "RunU")
					c.renderer.enabled = true;
		}
			}
		
						Transform[] components2 =ForJoin158.Ho1D.transform.GetComponentsInChildren<Transform>();
						foreach (Transform x in components2)
						{
							
							if (!x.name.Equals(ForJoin158.Ho1D.transform.name))
							{
							x.transform.DetachChildren();
							x.transform.parent = parent;
							if (x.tag == "Run")
								x.renderer.enabled = true;
							}
						}
								
		Transform[] components3 =ForJoin158.Ht1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform ac in components3)
			{
		if (!ac.name.Equals(ForJoin158.Ht1D.transform.name))
		{
		ac.transform.DetachChildren();
		ac.transform.parent = parent;
		if (ac.tag == "Run")
					ac.renderer.enabled = true;
		}
			}
		Transform[] components4 =ForJoin158.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform d in components4)
			{
		if (!d.name.Equals(ForJoin158.HiD.transform.name))
		{
		d.transform.DetachChildren();
		d.transform.parent = parent;
if (d.tag == "Run")
					d.renderer.enabled = true;
		}
			}

		dec = false;
		
	}

    //Completion
    //OPC Correction
    if (!bal && !cho && !gif && !mas && !cak && !can && !dec && music)
	{
		
		 pinch=GetComponent<PinchZoom>();
		
		
		pinch.enabled=false;
		music=false;
	back.renderer.enabled=false;
		back.collider.enabled=false;
		 hcoin.renderer.enabled=false;
		rajmudra.renderer.enabled=false;
		rajmudra.collider.enabled=false;
		bulb.renderer.enabled=false;
		bulb.collider.enabled=false;
    gameObject.GetComponent<BackClick>().enabled=false;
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
	
				// Every descendant of that parent, except those named like mid, is moved under
				// mid. mid and the board are then centred, and the camera is reset to size 12.
				Transform[] components =parent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform c in components)
			{
		if (!c.name.Equals(mid.name))
		{
		c.transform.DetachChildren();
		c.transform.parent = mid;
		}
			}

		mid.position = new Vector3(0, 0, mid.position.z);
		camera.orthographicSize = 12;
		plane.position = new Vector3(0, 0, plane.position.z);
		light.SetBool("on", true);
		
		// over starts the frame timer in Update, which later shows the LevelComplete animation.
		over=true;
		
		levelno=Application.loadedLevel+1;

		// This is the same first-clear test as the reward block in Update, so the reward request
		// is sent only while LevelCount has not yet passed this scene.
		if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
		{
		
			soldavik_demo.dowork=true;

		}

		//flurry analytics

		FlurryManager.logEvent("Level " + lno);


		// parse coin count update

		ParseQuery<ParseObject> query5 = ParseObject.GetQuery("UserDataTable")
									.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		// Both totals are read when the query is sent. The continuation then writes them into the
		// first row whose user_name matches the current user and saves that row.
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		// The backend record is found by the current user's name. The saved coin and hint totals
		// are read from PlayerPrefs when the query is sent.
		query5.FirstAsync().ContinueWith(t =>
		{
			ParseObject item = t.Result;
			item["total_coin_count"] = totalCoins;
			item["total_hint_used_count"] = totalHints;
			item.SaveAsync();
		});
	}
}
/// <summary>
/// A piece's flag is set only when its ForJoin158 D value is below 0.6, its H member's collider has
/// the expected name, and that collider exactly matches the M member on one axis. Groups checked
/// here on x are the D-suffixed ones, and R-suffixed ones use y. The match is exact float equality,
/// for example both rounded to 3 by ObjEnded. Only groups whose flag is still true are updated.
/// </summary>
void JoiningFlag()
{

 if (cak)
		{
		//OPC Correction
		if (ForJoin158.Da1D < .6 && ForJoin158.Ha1D.collider.name == "k"
		 && ForJoin158.Ha1D.collider.transform.position.x == ForJoin158.Ma1D.position.x)
		{
Fa1D = true;

		}
		else Fa1D = false;
		}
 if (can)
		{
		if (ForJoin158.DcD  < .6 && ForJoin158.HcD.collider.name == "a2"
		 && ForJoin158.HcD.collider.transform.position.x == ForJoin158.McD.position.x)
		{
FcD = true;

		}
		else FcD = false;
		//OPC Correction
		if (ForJoin158.DnD   < .6 && ForJoin158.HnD.collider.name == "d1"
		 && ForJoin158.HnD.collider.transform.position.x == ForJoin158.MnD.position.x)
		{
FnD = true;

		}
		else FnD = false;
		//OPC Correction
		if (ForJoin158.De3D   < .6 && ForJoin158.He3D.collider.name == "s2"
		 && ForJoin158.He3D.collider.transform.position.x == ForJoin158.Me3D.position.x)
		{
Fe3D = true;

		}
		else Fe3D = false;
		}
		
		
		
				

	if (dec)
		{
		if (ForJoin158.DeD < .6 && ForJoin158.HeD.collider.name == "c2"
		 && ForJoin158.HeD.collider.transform.position.x == ForJoin158.MeD.position.x)
		{
FeD = true;

		}
		else FeD = false;
		//OPC Correction
		if (ForJoin158.Do1D < .6 && ForJoin158.Ho1D.collider.name == "r"
		 && ForJoin158.Ho1D.collider.transform.position.x == ForJoin158.Mo1D.position.x)
		{
Fo1D = true;

		}
		else Fo1D = false;
		//OPC Correction
		if (ForJoin158.Dt1D < .6 && ForJoin158.Ht1D.collider.name == "i"
		 && ForJoin158.Ht1D.collider.transform.position.x == ForJoin158.Mt1D.position.x)
		{
Ft1D = true;

		}
		else Ft1D = false;
		//OPC Correction
		if (ForJoin158.DiD < .6 && ForJoin158.HiD.collider.name == "o3"
		 && ForJoin158.HiD.collider.transform.position.x == ForJoin158.MiD.position.x)
		{
FiD = true;

		}
		else FiD = false;
		}
		
		

		

		if (cho)
		{
		//OPC Correction
		if (ForJoin158.DhR < .6 && ForJoin158.HhR.collider.name == "o"
		 && ForJoin158.HhR.collider.transform.position.y == ForJoin158.MhR.position.y)
		{
FhR = true;

		}
		else FhR = false;
		if (ForJoin158.Do1R < .6 && ForJoin158.Ho1R.collider.name == "l"
		 && ForJoin158.Ho1R.collider.transform.position.y == ForJoin158.Mo1R.position.y)
		{
Fo1R = true;

		}
		else Fo1R = false;
		//OPC Correction
		if (ForJoin158.DaR < .6 && ForJoin158.HaR.collider.name == "t"
		 && ForJoin158.HaR.collider.transform.position.y == ForJoin158.MaR.position.y)
		{
FaR = true;

		}
		else FaR = false;
		}

		if (bal)
		{
		//OPC Correction
		if (ForJoin158.Da1R < .6 && ForJoin158.Ha1R.collider.name == "l1"
		 && ForJoin158.Ha1R.collider.transform.position.y == ForJoin158.Ma1R.position.y)
		{
Fa1R = true;

		}
		else Fa1R = false;
		//OPC Correction
		if (ForJoin158.Dl2R < .6 && ForJoin158.Hl2R.collider.name == "o2"
		 && ForJoin158.Hl2R.collider.transform.position.y == ForJoin158.Ml2R.position.y)
		{
Fl2R = true;

		}
		else Fl2R = false;
		}

		if (mas)
		{
		//OPC Correction
		if (ForJoin158.Da4R < .6 && ForJoin158.Ha4R.collider.name == "s2"
		 && ForJoin158.Ha4R.collider.transform.position.y == ForJoin158.Ma4R.position.y)
		{
Fa4R = true;

		}
		else Fa4R = false;
		}
		
		if (gif)
		{
		//OPC Correction
		if (ForJoin158.DfR < .6 && ForJoin158.HfR.collider.name == "t2"
		 && ForJoin158.HfR.collider.transform.position.y == ForJoin158.MfR.position.y)
		{
FfR = true;

		}
		else FfR = false;
		}
	}
}

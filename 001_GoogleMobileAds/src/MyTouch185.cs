/*
 * Runs one puzzle level. A single finger drags a piece, or drags the board when the hit object is
 * named Plane, and two or more fingers pause dragging. ObjBegan stores the grab offset, ObjMove
 * moves the piece and records its trail, and ObjEnded snaps it to whole numbers or steps it back
 * along the trail while NewRay.flag is set. Six frames after a release, Join has JoiningFlag test
 * ForJoin185's distances, collider names and coordinates, and reparents each group whose flags all
 * hold. Once all six group statics are false, Join runs the completion a single time: it hides the
 * UI, plays effects, gathers pieces under mid and pushes totals to Parse, and Update then shows
 * LevelComplete after its frame counter passes 180.
 */
using UnityEngine;
using Parse;

public class MyTouch185 : MonoBehaviour
{
	/// <summary>
	/// JoiningFlag sets each flag. A flag is true only when its ForJoin185 distance is under 0.6,
	/// the collider name matches, and one coordinate matches exactly. The R-suffixed flags compare
	/// y and the D-suffixed flags compare x.
	/// </summary>
	private bool FeR=false,Fe1R=false,FtR=false,Fr2R=false,FgR=false,Fn4R=false,Fi3R=false,Fe4R=false;
	private bool FtD=false,Fa1D=false,Fn1D=false,Fr5D=false,FsD=false,Fi2D=false;
	
	/// <summary>
	/// i is the index of the last entry written to pos, and -1 means nothing has been recorded
	/// since the touch began. j follows i during a drag, and ObjEnded walks it backwards.
	/// </summary>
	private int i = -1;
	private int j=0;
	private bool music=true,isdown=false;
	
	/// <summary>
	/// ObjBegan sets scanPos, offset and screenPoint, and ObjMove reads them. ObjMove declares its
	/// own local scanPos, so this field keeps the piece's position from touch start.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos;
	private Vector3 q,Border;
	/// <summary>
	/// Holds the trail of distinct positions recorded while NewRay.flag is false, up to 5000
	/// entries.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private float l;
	

	/// <summary>
	/// t is the parent of the object hit on Began. It stays the drag target for the rest of that
	/// touch.
	/// </summary>
	private Transform t;
	private bool mov=true;
	
	private ParticleEmitter p,p1,p2,p3;
	
	/// <summary>
	/// Each flag stays true until Join links its group. All six false means the level is solved.
	/// They are static, so their values outlive a scene load, and Start resets them.
	/// </summary>
	public static bool refl=true, mir=true, ang=true, inc=true, lat=true, nor=true;
	/// <summary>
	/// over starts the frame countdown in Update. work set to false stops all touch handling.
	/// </summary>
	public static bool over=false,work=true;
	private int timer = 0;
	
	/// <summary>
	/// Start sets the Animator's "on" bool to false, and completion sets it to true.
	/// </summary>
	private Animator light;
	private Transform level, plane;
	
	/// <summary>
	/// At completion every transform under the last joined group's parent is moved under mid.
	/// </summary>
	public Transform mid;
	
	private PinchZoom pinch;
	
	public static int levelno;
	
	/// <summary>
	/// g is the collider object hit on Began. Update's Moved, Stationary and Ended branches reuse
	/// it on later frames of the same touch.
	/// </summary>
	private GameObject g;
	private float dist;
	
	/// <summary>
	/// count numbers the group joins, and the connect sound plays only while count &lt; w1, which
	/// is the first five joins. wait counts frames after a release while w is true.
	/// </summary>
	private int count=0,wait=0;
	private int w1=6;
	private bool w=false;

	public AudioClip connect, success;

	/// <summary>
	/// Start finds these by name, and the completion block hides them.
	/// </summary>
	private GameObject back,hcoin, bulb, rajmudra;
	
	private int lno;
	
	private int coin;
	
	/// <summary>
	/// Start looks up scene objects by name. GameObject.Find returns null for a missing name, so
	/// the GetComponent calls would throw if one is absent.
	/// </summary>
	void Start()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		nor = lat = inc = ang = mir = refl = true;
		FeR=Fe1R=FtR=Fr2R=FgR=Fn4R=Fi3R=Fe4R=false;
		FtD=Fa1D=Fn1D=Fr5D=FsD=Fi2D=false;

		music = true;
		
		// lno is printed here and later used to name the Flurry event.
		lno = Application.loadedLevel;
		
		print (lno);
		
		// All four emitters stay hidden and inactive until completion turns them on.
		p.enabled=false;
		p.renderer.enabled = false;
		
		p1.enabled=false;
		p1.renderer.enabled = false;
		
		p2.enabled=false;
		p2.renderer.enabled = false;
		
		p3.enabled=false;
		p3.renderer.enabled = false;
		
		count=0;
		
		mov=true;
		light.SetBool("on",false);
		
		over = false;
		timer = 0;
		work = true;
	}
	
	/// <summary>
	/// Each frame runs the coin award, then the delayed Join, then the end countdown, then touch
	/// input.
	/// </summary>
	void Update()
	{

					
			// Five coins are awarded only when LevelCount is not above the current scene index.
			// Example: LevelCount 3 on scene 3 gives +5 coins and LevelCount 4. Replaying scene 3
			// then fails 4 <= 3, so no coins. The request flag is cleared either way.
			if(soldavik_demo.incr_coin)
			{
				levelno=Application.loadedLevel+1;
				coin=PlayerPrefs.GetInt("coins");
				if (PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
				{
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();

						level_select.go=true;
				}
					soldavik_demo.incr_coin=false;
			}	
		
		
		
		if(w)
		{
				wait++;
		}
		
		// Ended sets w after this check. The next frames count wait 1 through 6, and Join runs on
		// the sixth frame, so pieces have settled before flags are tested.
		if(wait>5){Join();wait=0;w=false;}
		
		
		if(over) {
		    timer +=1;
		}
		// Once the completion has set over, this opens the LevelComplete animation when timer
		// exceeds 180. It also stops touch handling through work and sets onhit.isadd.
		if(timer >180) {
		    over = false;
		    work = false;
		    level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
       
		// A second finger sets mov to false. Dragging resumes only after every finger lifts (n ==
		// 0), so lifting one of two fingers does not start a drag.
		int n = Input.touchCount;
		if(n == 0)
		{
		    mov = true;
		}
		if(n >= 2)
		{
		    mov = false;
		}
	
		// When every group has been joined, touch input is ignored.
		if(refl==false && mir==false && ang==false && inc==false && lat==false && nor==false)
		{
		}
		else if (mov && work && n == 1)
		{
		    Touch t1 = Input.GetTouch(0);
		    if(t1.phase==TouchPhase.Began)
		    {	
		 		
						// Began casts a ray from the touch point. g stays null if nothing is hit.
						Ray ray=Camera.main.ScreenPointToRay(t1.position);
						RaycastHit hit;
						g=null;
						if(Physics.Raycast(ray,out hit))
						{
			  				g=hit.collider.gameObject;
			  
			  				// For these names the hit's parent is not dragged. Plane is handled
			  				// below by dragging its own parent.
			  				if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name !="levels" && g.name!="next" && g.name != "replay" && g.name != "play")
			  				{
								t= g.transform.parent;
								
								i = j = -1;
								
								print(t.name);

				  				// Parents with these names keep their position. Any other parent
				  				// is lifted to z = -2 and starts a drag.
				  				if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
					    || t.name =="Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				  				}
				  				else
				  				{	
									t.position = new Vector3(t.position.x, t.position.y, -2f);
									ObjBegan(t);
								}
							}
		
							// Plane drags its parent. ObjMove treats that parent as the board when
							// it is named GameObject.
							if(g.name == "Plane")
		    				{
		        				t= g.transform.parent;
		        				ObjBegan(t);
		    				}						
		  			}
				}
					// Moved and Stationary use g and t from the Began branch. A touch whose Began
					// hit nothing leaves g null and is skipped.
					if(g != null && t1.phase == TouchPhase.Moved)
	    			{
		   				// These are the same name tests as on Began, so only a transform that
		   				// started a drag is moved.
		   				if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name !="levels" && g.name!="next" && g.name != "replay" && g.name != "play")
		  				{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
					    	|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				   			}
				  			else
				  			{				
								t.position = new Vector3(t.position.x, t.position.y, -2f);
				     			ObjMove(t);
							}
						}
		
						if(g.name == "Plane")
		    			{					
			 				 ObjMove(t);
						}
		
					}
					// Stationary also calls ObjMove, so the position is recomputed from the finger
					// every frame even without movement.
					if(g != null && t1.phase == TouchPhase.Stationary)
	    			{
		   				if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name !="levels" && g.name!="next" && g.name != "replay" && g.name != "play")
		  				{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
					    	|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				   			}
				  			else
				  			{				
								t.position = new Vector3(t.position.x, t.position.y, -2f);
				     			ObjMove(t);
							}
						}
		
						if(g.name == "Plane")
		    			{					
			 				 ObjMove(t);
						}
		
					}
  					// Release snaps or steps back the piece. Any release whose Began hit something
  					// sets w, which schedules Join.
  					if(g != null && t1.phase == TouchPhase.Ended)
	  				{
		  				if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name !="levels" && g.name!="next" && g.name != "replay" && g.name != "play")
		  				{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
					    		|| t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				   			}
				  			else
				  			{				
								t.position = new Vector3(t.position.x, t.position.y, -2f);
				   				ObjEnded(t);
							}
						}
						if(g.name == "Plane")
		    			{					
			 				 ObjEnded(t);
						}
						w = true;
				}
			}						
		}
		
		
	/// <summary>
	/// Stores the world offset between the object and the touch, measured at the object's screen
	/// depth. Dragging then keeps the grab point under the finger. Example: object at x 2 with the
	/// touch mapping to x 1.5 gives offset.x 0.5.
	/// </summary>
	void ObjBegan(Transform t1)
	{

		
		scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
        TempPos = t1.position;
	}
	
	/// <summary>
	/// Reads touch 0 directly, so it relies on Update's single-touch path.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 scanPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The board's limits depend on this object's camera orthographicSize: the larger the size,
		// the tighter the limits. Example: at size 12.5 the ±3 band applies, so a drag to (4.2,
		// -3.7) becomes (3, -3). Sizes below 8 or above 15 match no band, and the board does not
		// move.
		if(t1.name == "GameObject")
		{
			if((camera.orthographicSize > 14.4 && camera.orthographicSize<=15)){
				if(scanPos.x > 0)
				{
					scanPos.x = 0f;
				}
				if(scanPos.x <-0.0f)
				{
					scanPos.x = -0.0f;
				}
				if(scanPos.y >0.0f)
				{
					scanPos.y = 0.0f;
				}
				if(scanPos.y < -0.0f)
				{
					scanPos.y = -0.0f;
				}
				
				t1.position = scanPos;
			}
			
			// An orthographicSize of exactly 14.4 fails the strict test above and lands only in
			// this ±1 band.
			if((camera.orthographicSize >= 14f && camera.orthographicSize <=14.4)){
				if(scanPos.x > 1.0f)
				{
					scanPos.x = 1.0f;
				}
				if(scanPos.x <-1)
				{
					scanPos.x = -1.0f;
				}
				if(scanPos.y >1)
				{
					scanPos.y = 1.0f;
				}
				if(scanPos.y < -1)
				{
					scanPos.y = -1.0f;
				}
				
				t1.position = scanPos;
			}
			
			if((camera.orthographicSize >= 13f && camera.orthographicSize <14)){
				if(scanPos.x > 2f)
				{
					scanPos.x = 2f;
				}
				if(scanPos.x <-2)
				{
					scanPos.x = -2f;
				}
				if(scanPos.y >2)
				{
					scanPos.y = 2f;
				}
				if(scanPos.y < -2)
				{
					scanPos.y = -2f;
				}
				
				t1.position = scanPos;
			}
			
			if((camera.orthographicSize >= 12f && camera.orthographicSize <13)){
				if(scanPos.x > 3f)
				{
					scanPos.x = 3f;
				}
				if(scanPos.x <-3)
				{
					scanPos.x = -3f;
				}
				if(scanPos.y >3f)
				{
					scanPos.y = 3f;
				}
				if(scanPos.y < -3)
				{
					scanPos.y = -3f;
				}
				t1.position = scanPos;
			}
			
	
			if((camera.orthographicSize >= 11f && camera.orthographicSize <12)){
				if(scanPos.x > 3)
				{
					scanPos.x = 3f;
				}
				if(scanPos.x <-3)
				{
					scanPos.x = -3f;
				}
				if(scanPos.y >4)
				{
					scanPos.y = 4f;
				}
				if(scanPos.y < -4)
				{
					scanPos.y = -4f;
				}
				
				t1.position = scanPos;
			}
			
			if((camera.orthographicSize >= 10f && camera.orthographicSize <11)){
				if(scanPos.x > 4)
				{
					scanPos.x = 4f;
				}
				if(scanPos.x <-4)
				{
					scanPos.x = -4f;
				}
				if(scanPos.y >5)
				{
					scanPos.y = 5f;
				}
				if(scanPos.y < -5)
				{
					scanPos.y = -5f;
				}
				
				t1.position = scanPos;
			}
		
			if((camera.orthographicSize >= 9f && camera.orthographicSize <10)){
				if(scanPos.x > 4)
				{
					scanPos.x = 4f;
				}
				if(scanPos.x <-4)
				{
					scanPos.x = -4f;
				}
				if(scanPos.y >6)
				{
					scanPos.y = 6f;
				}
				if(scanPos.y < -6)
				{
					scanPos.y = -6f;
				}
				t1.position = scanPos;
			}
			
			if((camera.orthographicSize >= 8f && camera.orthographicSize <9)){
				if(scanPos.x > 5)
				{
					scanPos.x = 5f;
				}
				if(scanPos.x <-5)
				{
					scanPos.x = -5f;
				}
				if(scanPos.y >7)
				{
					scanPos.y = 7f;
				}
				if(scanPos.y < -7)
				{
					scanPos.y = -7f;
				}
				t1.position = scanPos;
			}
		}

		
        else
		{
			// Pieces other than the board follow the finger with no limits.
			t1.position = scanPos;
			
			// While NewRay.flag is false, a new trail entry is added only when the position
			// differs from the last one. The first move takes i from -1 to 0.
			if((NewRay.flag==false))
			{
				if(i == -1)
				{
					i = i +1;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position != TempPos)
				{
					i = i+1;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j=i;
			}
			// Flags are refreshed on every move, so they reflect the current positions.
			JoiningFlag();
		}
		
	}
	
	/// <summary>
	/// The release snaps to whole numbers. Example: (2.6, -1.4) becomes (3, -1). The board keeps
	/// its z, and pieces get z = -2 here.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float xp = Mathf.Round(t1.position.x);
		float yp = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(xp,yp,t1.position.z);
		}
		if(t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece goes back to a recorded spot instead: TempPos if
			// nothing was recorded, otherwise the rounded last trail entry.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3((Mathf.Round(pos[j].x)),(Mathf.Round(pos[j].y)),-2f);
				}
				
			}
			else
			{
				t1.position = new Vector3(xp,yp,-2f);
			}
			
			// This pass drops z to -1 and, with NewRay.flag still set, steps j back twice.
			// Example: j = 3 ends at the rounded pos[1]. j = 1 steps to pos[0] and then to -1,
			// ending at scanPos, the touch-start position. Every path clears NewRay.doray.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
				}
				else
				{
					j=j-1;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j=j-1;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// Without NewRay.flag the snapped position from above stays, and only z is lowered
				// to -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray = false;
			}
		}
	}
	
	void Join()
	{
		
		// tall starts as the board, so the completion block has a root even if no group joins in
		// this call.
		Transform tall=plane;
		
		// Both calls recompute the flags from the current ForJoin185 values before the group
		// tests.
		JoiningFlag();
		JoiningFlag();
		
				// Each group block needs its static and all of its flags. It moves every
				// descendant of each H object, skipping the root that GetComponentsInChildren
				// includes, under the parent of the group's M transform. DetachChildren runs first
				// so each descendant is moved on its own. Renderers tagged Run are shown, and
				// clearing the static stops a second join.
				if(refl && FeR && Fe1R && FtR)
				{
					count++;
					if(count < w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					tall = ForJoin185.MeR.parent;
					Transform[] child = ForJoin185.HeR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.HeR.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
				
					child = ForJoin185.He1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.He1R.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					child = ForJoin185.HtR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.HtR.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					refl = false;
				}
				if(mir && Fr2R)
				{
					count++;
					if(count < w1)
					{
						audio.clip = connect;
						audio.Play();
					}
				tall = ForJoin185.Mr2R.parent;
					Transform[] child = ForJoin185.Hr2R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Hr2R.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
				
					mir = false;
				}
				if(ang && FgR)
				{
					count++;
					if(count < w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					// Only this group shows renderers tagged RunR instead of Run.
					tall = ForJoin185.MgR.parent;
					Transform[] child = ForJoin185.HgR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.HgR.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "RunR")
							c.renderer.enabled = true;
						}
					}
					
					ang = false;
				}
				if(inc && Fn4R && Fi3R && Fe4R)
				{
					count++;
					if(count < w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					tall = ForJoin185.Mn4R.parent;
				
					Transform[] child = ForJoin185.Hn4R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Hn4R.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
				
					child = ForJoin185.Hi3R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Hi3R.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					child = ForJoin185.He4R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.He4R.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					inc = false;
				}
				if(lat && FtD && Fa1D && Fn1D && FsD && Fi2D)
				{
					count++;
					if(count < w1)
					{
						audio.clip = connect;
						audio.Play();
					}
				tall = ForJoin185.MtD.parent;
					Transform[] child = ForJoin185.HtD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.HtD.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
				
					child = ForJoin185.Ha1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Ha1D.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					child = ForJoin185.Hn1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Hn1D.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
				
					child = ForJoin185.HsD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.HsD.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					child = ForJoin185.Hi2D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Hi2D.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					lat = false;
				}
				if(nor && Fr5D)
				{
					count++;
					if(count < w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					tall = ForJoin185.Mr5D.parent;
					Transform[] child = ForJoin185.Hr5D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform c in child)
					{
						if(c.name != ForJoin185.Hr5D.transform.name)
						{
							c.DetachChildren();
							c.parent = tall;
							if(c.tag == "Run")
							c.renderer.enabled = true;
						}
					}
					nor = false;
				}

			// music makes this block run once. PinchZoom, the back control, the coin, bulb and
			// rajmudra objects, and BackClick are turned off before the success sound and
			// particles start.
			if(refl==false && mir==false && ang==false && inc==false && lat==false && nor==false && music)
			{

				pinch = this.GetComponent<PinchZoom>();
				pinch.enabled =false;
				
				music=false;

				back.renderer.enabled=false;
				back.collider.enabled=false;

				hcoin.renderer.enabled=false;

				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;

				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;

				gameObject.GetComponent<BackClick>().enabled = false;
				
				audio.clip = success;
				audio.Play();
				
				p.enabled=true;				
				p.renderer.enabled = true;
				
				p1.enabled=true;				
				p1.renderer.enabled = true;
				
				p2.enabled=true;				
				p2.renderer.enabled = true;
				
				p3.enabled=true;				
				p3.renderer.enabled = true;
				
				// Only the descendants of tall move under mid, and tall is the parent used by the
				// last group joined in this call.
				Transform[] child = tall.GetComponentsInChildren<Transform>();
				foreach(Transform c in child)
				{
					if(c.name != mid.name)
					{
						
						c.DetachChildren();
						c.parent = mid;
					}
				}
				
				// Centres mid and the board, and sets orthographicSize to 12, which falls in
				// ObjMove's ±3 band.
				mid.position = new Vector3(0,0,mid.position.z);
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				// Starts the countdown that Update uses to show LevelComplete.
				over = true;

				levelno =Application.loadedLevel+1;
				
				// soldavik_demo.dowork is raised only on the first completion, using the same
				// LevelCount test as the coin award.
				if (PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
				{
                soldavik_demo.dowork = true;  
				}

                FlurryManager.logEvent("Level "+lno);
              
                    // The query finds the current user's row. Coin and hint totals are read before
                    // it starts, so the continuation, which may run off the main thread, does not
                    // call PlayerPrefs.
                    ParseQuery<ParseObject> query13 = ParseObject.GetQuery("UserDataTable")

                        .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                    int totalCoins = PlayerPrefs.GetInt("coins");
                    int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
                    query13.FirstAsync().ContinueWith(t1 =>
                   {

                       ParseObject User = t1.Result;
                       User["total_coin_count"] = totalCoins;
                       User["total_hint_used_count"] = totalHints;
                       User.SaveAsync();
                   });
			}
			
		
	}
	
	/// <summary>
	/// Groups whose static is already false are skipped, so their flags keep their last values.
	/// </summary>
	void JoiningFlag()
	{
		if(lat)
		{
			// The exact float equality below is reachable because ObjEnded snaps positions to
			// whole numbers.
			if(ForJoin185.DtD <0.6 && ForJoin185.HtD.collider.name == "e2")
			{
				if(ForJoin185.HtD.collider.transform.position.x == ForJoin185.MtD.position.x)
				{
					FtD = true;
				}
				else
				{
					FtD = false;
				}
			}
			else
			{
				FtD = false;
			}
			if(ForJoin185.Da1D <0.6 && ForJoin185.Ha1D.collider.name  == "l2")
			{
				if(ForJoin185.Ha1D.collider.transform.position.x == ForJoin185.Ma1D.position.x)
				{
					Fa1D =true;
				}
				else
				{
					Fa1D=false;
				}
			}
			else
			{
				Fa1D = false;
			}
			if(ForJoin185.Dn1D <0.6 && ForJoin185.Hn1D.collider.name == "v")
			{
				if(ForJoin185.Hn1D.collider.transform.position.x == ForJoin185.Mn1D.position.x)
				{
					Fn1D = true;
				}
				else
				{
					Fn1D = false;
				}
			}
			else
			{
				Fn1D = false;
			}
			if(ForJoin185.DsD <0.6 && ForJoin185.HsD.collider.name == "i2")
			{
				if(ForJoin185.HsD.collider.transform.position.x == ForJoin185.MsD.position.x)
				{
					FsD = true;
				}
				else
				{
					FsD = false;
				}
			}
			else
			{
				FsD =false;
			}
			if(ForJoin185.Di2D <0.6 && ForJoin185.Hi2D.collider.name == "o2")
			{
				if(ForJoin185.Hi2D.collider.transform.position.x == ForJoin185.Mi2D.position.x)
				{
					Fi2D= true;
				}
				else
				{
					Fi2D=false;
				}
			}
			else
			{
				Fi2D=false;
			}
		}
			if(nor)
			{
				if(ForJoin185.Dr5D <0.6 && ForJoin185.Hr5D.collider.name == "m1")
				{
					if(ForJoin185.Hr5D.collider.transform.position.x == ForJoin185.Mr5D.position.x)
					{
						Fr5D= true;
					}
					else
					{
						Fr5D=false;
					}
				}
				else
				{
					Fr5D= false;
				}
			}
		
		// The refl, mir, ang and inc groups compare y instead of x.
		if(refl)
		{
			if(ForJoin185.DeR <0.6 && ForJoin185.HeR.collider.name == "f")
			{
				if(ForJoin185.HeR.collider.transform.position.y == ForJoin185.MeR.position.y)
				{
					FeR = true;
				}
				else
				{
				FeR = false;
				}
			}
			else
			{
				FeR =false;
			}
			if(ForJoin185.De1R <0.6 && ForJoin185.He1R.collider.name == "c")
			{
			if(ForJoin185.He1R.collider.transform.position.y == ForJoin185.Me1R.position.y)
			{
				Fe1R = true;
				}
				else
				{
				Fe1R=false;
				}
			}
			else
			{
				Fe1R =false;
			}
			if(ForJoin185.DtR <0.6 && ForJoin185.HtR.collider.name == "i")
			{
			if(ForJoin185.HtR.collider.transform.position.y == ForJoin185.MtR.position.y)
			{
				FtR= true;
				}
				else
				{
				FtR=false;
				}
			}
			else
			{
				FtR=false;
			}
		}
		if(mir)
		{
			if(ForJoin185.Dr2R <0.6 && ForJoin185.Hr2R.collider.name == "r3")
			{
			
			if(ForJoin185.Hr2R.collider.transform.position.y == ForJoin185.Mr2R.position.y)
			{
				Fr2R = true;
				}
				else
				{
				Fr2R = false;
				}
			}
			else
			{
				Fr2R=false;
			}
		}
		if(ang)
		{
			if(ForJoin185.DgR <0.6 && ForJoin185.HgR.collider.name == "l3")
			{
			if(ForJoin185.HgR.collider.transform.position.y == ForJoin185.MgR.position.y)
			{
				FgR =true;
				}
				else
				{
				FgR =false;
				}
			}
			else
			{
				FgR=false;
			}
		}
		// All three flags of this group must be true together for Join to link it.
		if(inc)
		{
			if(ForJoin185.Dn4R <0.6 && ForJoin185.Hn4R.collider.name == "c1")
			{
			if(ForJoin185.Hn4R.collider.transform.position.y == ForJoin185.Mn4R.position.y)
			{
				Fn4R =true;
				}
				else
				{
				Fn4R = false;
				}
			}
			else
			{
				Fn4R=false;
			}
			if(ForJoin185.Di3R <0.6 && ForJoin185.Hi3R.collider.name == "d")
			{
			if(ForJoin185.Hi3R.collider.transform.position.y == ForJoin185.Mi3R.position.y)
			{
				Fi3R=true;
				}
				else
				{
				Fi3R = false;
				}
			}
			else
			{
				Fi3R=false;
			}
			if(ForJoin185.De4R <0.6 && ForJoin185.He4R.collider.name == "n5")
			{
			if(ForJoin185.He4R.collider.transform.position.y == ForJoin185.Me4R.position.y)
			{
				Fe4R=true;
				}
				else
				{
				Fe4R = false;
				}
			}
			else
			{
				Fe4R=false;
			}
		}
	}
}

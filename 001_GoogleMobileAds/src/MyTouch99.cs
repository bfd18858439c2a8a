/*
 * Drives a touch puzzle in which pieces are dragged onto a pannable board and eight groups of
 * pieces are joined. Update reads one-finger touches and raycasts at Began to choose either a
 * piece (the hit collider's parent) or the board. It then routes the touch through ObjBegan,
 * ObjMove and ObjEnded, which share the drag offset, start position and recorded path fields. Six
 * frames after each release Join runs: it has JoiningFlag recompute the connection flags from
 * ForJoin99 values, reparents the pieces of each completed group and, once all eight group flags
 * are cleared, plays the finish effects, records progress and syncs totals to Parse. Update shows
 * the level-complete panel 180 frames after that.
 */
using UnityEngine;
using Parse;

public class MyTouch99 : MonoBehaviour {

	/// <summary>
	/// One flag per connection; JoiningFlag sets each one, and Join needs every flag of a group
	/// true before it joins that group. nin needs four, pop one, osw one, tom three, ric two, pin
	/// four, nod one and dor two.
	/// </summary>
	private bool FoR, Fo5R, FcR, Fd3R, Fr2R, Fr5R, Fi1R, Fa1R, FtR, Fo1R, FwR, FiD, FkD, FaD, Fh1D, Fd4D, Fr1D, Fe3D;
	/// <summary>
	/// Group-pending flags, all true from Start; Join clears one when its group is joined, and once
	/// all eight are false Update stops handling touches.
	/// </summary>
	public static bool nin, pop, osw, tom, ric, pin, nod, dor;
	/// <summary>
	/// Index into pos that ObjEnded steps back from; ObjMove keeps it equal to i while recording.
	/// </summary>
	int j;
	bool music;
	bool isdown;
	
	Vector3 scanPos;	
	/// <summary>
	/// Index of the last entry written to pos in the current drag; -1 means nothing is recorded
	/// yet.
	/// </summary>
	int i = -1;
	Vector3 offset;
	Vector3 screenPoint;
	/// <summary>
	/// Last recorded position, also the fallback in ObjEnded when no path was recorded.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
	
	/// <summary>
	/// Positions a piece passed through during one drag, added only when the position changed, so
	/// ObjEnded can walk back along them.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Join plays the connect sound only while count is below this, so with eight groups the eighth
	/// join (count 8) gets only the success sound.
	/// </summary>
	int w1 = 8;
	Vector3 Border;
	float l;
	
	
	Transform t;
	
	/// <summary>
	/// Cleared as soon as two or more fingers are down and set again only when none are, so
	/// dragging stays off for the rest of a pinch even after one finger lifts.
	/// </summary>
	bool mov;
	
	/// <summary>
	/// The four finish emitters, hidden in Start and switched on when every group is joined.
	/// </summary>
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	/// <summary>
	/// The board, found by the name GameObject, which ObjMove and ObjEnded test for.
	/// </summary>
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	
	
	/// <summary>
	/// over starts the 180-frame countdown in Update; work gates touch handling and is cleared when
	/// the level-complete panel is shown.
	/// </summary>
	public static bool over,work;
	int timer;
	
	Animator light;
	
	/// <summary>
	/// Final parent for all joined pieces when the level is finished.
	/// </summary>
	public Transform mid;
	
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release while w is
	/// set.
	/// </summary>
	int count,wait;
	bool w;
	
	public AudioClip connect,success;
   
   GameObject back;
   GameObject hcoin;
   GameObject bulb;
   GameObject rajmudra;

   int lno;
   int coin;
	/// <summary>
	/// Finds scene objects by name, so each named object must exist when the scene loads. Hides the
	/// finish emitters, marks all eight groups pending and all connection flags false, and enables
	/// input through mov and work.
	/// </summary>
	void Start () {
      back = GameObject.Find("previous");
      hcoin = GameObject.Find("hcoin");
      bulb = GameObject.Find("bulb");
      rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		
		nin = pop = osw = tom = ric = pin = nod = dor = true;
		Fi1R = Fa1R = FtR = Fo1R = FoR = FwR = Fo5R = Fd3R = Fr2R = Fr5R = FcR = FiD = FkD = FaD = Fh1D = Fd4D = Fr1D = Fe3D = false;
		
		music= true;

      // Kept for the analytics event logged when the level is finished.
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
		
		light.SetBool ("on",false);
		
		over = false;
		timer = 0;
		work = true;
	}

	void Update () 
	{
      // The award is given once per level: coins rise by 5 only while the stored LevelCount is not
      // past this scene, and LevelCount then becomes scene index + 1. Example: in scene 3 with
      // LevelCount 3 the player gets 5 coins and LevelCount becomes 4, so a replay of scene 3
      // gives nothing. incr_coin is cleared either way.
      if(soldavik_demo.incr_coin)
      {
         levelno = Application.loadedLevel+1;
         coin = PlayerPrefs.GetInt("coins");
         if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
         {
            coin = coin+5;
            PlayerPrefs.SetInt("LevelCount",levelno);

            PlayerPrefs.SetInt("coins",coin);
            PlayerPrefs.Save();
            level_select.go=true;
         }
         soldavik_demo.incr_coin = false;
      }


		// w is set when a touch ends; wait then counts frames and Join runs on the sixth, so joins
		// are checked a few frames after the release rather than in the same frame.
		if (w)
			wait++;
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}

		if(over)
			timer++;
		
		// After 180 frames with over set, the panel is shown and work is cleared, which stops all
		// further dragging.
		if(timer>180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		int touchCount = Input.touchCount;
		
		if(touchCount == 0)
			mov = true;
		
		if(touchCount >=2)
		{
			mov = false;
		}

		// Touches are ignored once every group is joined, and also while mov or work is false.
		if(!(nin||pop||osw||tom||ric||pin||nod||dor))
		{}
		else
		{
			if(mov && work)
			{
				if(touchCount == 1)
				{
					Touch touch = Input.GetTouch(0);

				    // The raycast at Began picks what this touch will drive; g and t are kept for
				    // the later phases of the same touch.
				    if(touch.phase == TouchPhase.Began)
			        {
				   		Ray ray = Camera.main.ScreenPointToRay (touch.position);
				   		RaycastHit hit;
				   		g = null;
				   		if(Physics.Raycast(ray, out hit))
				   		{	
				   			g = hit.collider.gameObject;
				   			
				   				// Hits on the board or on the named buttons and edges are left out
				   				// here; for any other hit the parent transform is what moves, not
				   				// the collider's own object.
				   				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				   				{
				   					t = g.transform.parent;
									
				   		
									// Each new drag on a piece starts with an empty path history.
									i = j = -1;

									print(t.name);
									// Parents that are interface panels keep their position; any
									// other parent is a piece and is brought to z -2 while it is
									// held.
									if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
									{
										t.position=new Vector3(t.position.x,t.position.y,t.position.z);
									}
									else
									{
										t.position=new Vector3(t.position.x,t.position.y,-2);
										ObjBegan(t);
									}
				   				}
									
				   			// A hit on Plane drags its parent, the board, with the same offset
				   			// logic and without changing its z.
				   			if(g.name == "Plane")
				   			{
				   				t = g.transform.parent;
				   				ObjBegan(t);
				   			}
				   		}
					}
					
			        // Moved, Stationary and Ended reuse the g and t stored at Began, so a touch
			        // that began on nothing leaves g null and is skipped.
			        if(g != null && touch.phase == TouchPhase.Moved)
			        {
				   			// Same filter as at Began, applied to the stored g and t.
				   			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				   			{
				   				if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
				   					ObjMove(t);
								}
				   			}
				   			if(g.name == "Plane")
				   			{
				   				ObjMove(t);
				   			}
					}
			        
			        // A finger held still also calls ObjMove, so the piece stays under it and the
			        // connection flags keep being refreshed.
			        if( g != null && touch.phase == TouchPhase.Stationary)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")
			   			{
							if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
				   				ObjMove(t);
							}
							
			   			}
			   			if(g.name == "Plane")
			   			{
			   				ObjMove(t);
			   			}
					}
			        
			        if( g != null && touch.phase == TouchPhase.Ended)
					{
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!= "levels" && g.name!="next" && g.name!="replay" && g.name!="play")
			   			{
							if((t.name=="Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
				   				ObjEnded(t);
							}
			   			}
			   			if(g.name == "Plane")
			   			{
			   				ObjEnded(t);
			   			}
						// Arms the delayed Join, even when the touch ended on the board.
						w = true;
					}
				}
		}
		}
		
	}
	
	/// <summary>
	/// Stores the start position, the object's screen depth and the offset between the object and
	/// the finger's world point, so ObjMove keeps that offset and the object does not jump under
	/// the finger. scanPos is also where ObjEnded returns a piece once its recorded path is used
	/// up.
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
		// The finger is projected at the object's own screen depth from ObjBegan, so the drag
		// stays in that depth.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
				    		
		Vector3 newPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The board is kept in a box around the origin whose half-size grows as this object's
		// camera size shrinks, while the touch itself is converted with Camera.main. Example: at
		// size 12.5 the 12 to 13 band applies and x and y each stay within 3 + l of 0; at size 9.5
		// x stays within 4 + l and y within 6 + l. At a size outside 8 to 15 no band matches and
		// the board is not moved.
		if(t1.name == "GameObject")
		{
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f)
						{
							if(newPos.x>0f+l)
								newPos.x = 0f+l;
							if(newPos.x<-0f-l)
								newPos.x = -0f-l;
							if(newPos.y >0f+l)
								newPos.y = 0f+l;
							if(newPos.y <-0f-l)
								newPos.y = -0f-l;
							
							t1.position = newPos;
						}
			
			
			if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f)
						{
							if(newPos.x>1f+l)
								newPos.x = 1f+l;
							if(newPos.x<-1f-l)
								newPos.x = -1f-l;
							if(newPos.y >1f+l)
								newPos.y = 1f+l;
							if(newPos.y <-1f-l)
								newPos.y = -1f-l;
							
							t1.position = newPos;
						}
						if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
						{
							if(newPos.x>2f+l)
								newPos.x = 2f+l;
							if(newPos.x<-2f-l)
								newPos.x = -2f-l;
							if(newPos.y >2f+l)
								newPos.y = 2f+l;
							if(newPos.y <-2f-l)
								newPos.y = -2f-l;
							
							t1.position = newPos;
						}
						if(camera.orthographicSize>= 12f && camera.orthographicSize<13f)
						{
							if(newPos.x>3f+l)
								newPos.x = 3f+l;
							if(newPos.x<-3f-l)
								newPos.x = -3f-l;
							if(newPos.y >3f+l)
								newPos.y = 3f+l;
							if(newPos.y <-3f-l)
								newPos.y = -3f-l;
							
							t1.position = newPos;
						}
						if(camera.orthographicSize >= 11f && camera.orthographicSize<12f)
						{
							if(newPos.x>3f+l)
								newPos.x = 3f+l;
							if(newPos.x<-3f-l)
								newPos.x = -3f-l;
							if(newPos.y >4f+l)
								newPos.y = 4f+l;
							if(newPos.y <-4f-l)
								newPos.y = -4f-l;
							
							t1.position = newPos;
						}
						if(camera.orthographicSize >= 10f && camera.orthographicSize<11f)
						{
							if(newPos.x>4f+l)
								newPos.x = 4f+l;
							if(newPos.x<-4f-l)
								newPos.x = -4f-l;
							if(newPos.y >5f+l)
								newPos.y = 5f+l;
							if(newPos.y <-5f-l)
								newPos.y = -5f-l;
							
							t1.position = newPos;
						}
						if(camera.orthographicSize >= 9f && camera.orthographicSize<10f)
						{
							if(newPos.x>4f+l)
								newPos.x = 4f+l;
							if(newPos.x<-4f-l)
								newPos.x = -4f-l;
							if(newPos.y >6f+l)
								newPos.y = 6f+l;
							if(newPos.y <-6f-l)
								newPos.y = -6f-l;
							
							t1.position = newPos;
						}
						if(camera.orthographicSize >= 8f && camera.orthographicSize<9f)
						{
							if(newPos.x>5f+l)
								newPos.x = 5f+l;
							if(newPos.x<-5f-l)
								newPos.x = -5f-l;
							if(newPos.y >7f+l)
								newPos.y = 7f+l;
							if(newPos.y <-7f-l)
								newPos.y = -7f-l;
							
							t1.position = newPos;
						}
		}
		else
		{
				// A piece follows the finger without any clamping.
				t1.position = newPos;
			
			// While NewRay.flag is false the path is recorded: the first call stores the current
			// position, later calls add an entry only when the piece moved since the last one.
			// Example: positions A, A, B, C give pos[0]=A, pos[1]=B, pos[2]=C and i = j = 2.
			if(!NewRay.flag)
			{
				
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
			// Connection flags are refreshed on every move as well as in Join.
			JoiningFlag();
		}
	}
			        
	/// <summary>
	/// The board is snapped to whole units in x and y. A piece is snapped too and set to rest depth
	/// z -1, unless NewRay.flag is set, in which case it is sent back along its recorded path.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		t1.position = new Vector3(x, y, t1.position.z);
		
		if(t1.name != "GameObject")
		{
			// With the flag set this block places the piece at its last recorded point, or TempPos
			// with no history; the block below then overrides that position.
			if(NewRay.flag)
			{
				if(j  == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					
				t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
				}
				
			}
			else
				t1.position = new Vector3(x, y, -2);
			
			// From recorded index j the piece ends two entries back, or at scanPos once the path
			// runs out. Example: with j = 5 it lands on rounded pos[3] and j is left at 3; with j
			// = 1 it lands on scanPos. Every path through this block clears NewRay.doray.
			if(NewRay.flag)
			{
			if(j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				}
				else
				{	
					// With j at 0 this decrement makes j -1, and the piece goes back to where the drag
					// began instead of reading pos[j].
					j--;
					t1.position = j  == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
						}
						else
						{	
							
						j--;
						t1.position = j  == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
						// The field t is the same transform passed in, so the rounded x and y from
						// above are kept and only z drops from -2 to -1.
						t1.position = new Vector3(t1.position.x, t.position.y, -1);
						NewRay.doray = false;
			}
		}
		
	}
	
	/// <summary>
	/// Refreshes the flags, then joins each pending group whose connection flags are all true: it
	/// plays the connect sound while count is below w1, takes k as the parent of the group's M
	/// transform, moves the descendants of each of the group's H transforms under k, shows those
	/// with the group's tag and clears the group flag so the group is not joined again. Groups are
	/// checked in a fixed order and several can join in one call.
	/// </summary>
	void Join()
	{
		Transform k = plane;
		
		JoiningFlag();
		JoiningFlag();
		
				if(nin)
				if(Fi1R && Fa1R && FtR && Fo1R)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.Mi1R.parent;
				{
					// GetComponentsInChildren returns the H transform itself with all its
					// descendants, collected before any change; the name check skips the root, and
					// DetachChildren lets every descendant end up directly under k.
					Transform[] c = ForJoin99.Hi1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hi1R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.Ha1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Ha1R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.HtR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HtR.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.Ho1R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Ho1R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					nin = false;
				}
				
				if(pop)
				if(FoR)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.MoR.parent;
				{
					Transform[] c = ForJoin99.HoR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HoR.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					pop = false;
				}
				
				if(osw)
				if(FwR)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.MwR.parent;
				{
					Transform[] c = ForJoin99.HwR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HwR.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					osw = false;
				}
				
				if(tom)
				if(Fo5R && Fd3R && Fr2R)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.Mo5R.parent;
				{
					Transform[] c = ForJoin99.Ho5R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Ho5R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.Hd3R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hd3R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.Hr2R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hr2R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					tom = false;
				}
				
				if(ric)
				if(FcR && Fr5R)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.McR.parent;
				{
					Transform[] c = ForJoin99.HcR.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HcR.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.Hr5R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hr5R.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					ric = false;
				}
				
				if(pin)
				if(FiD && FkD && FaD && Fh1D)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.MiD.parent;
				{
					Transform[] c = ForJoin99.HiD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HiD.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.HkD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HkD.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.HaD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.HaD.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.Hh1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hh1D.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					pin = false;
				}
				
				if(nod)
				if(Fd4D)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.Md4D.parent;
				{
					Transform[] c = ForJoin99.Hd4D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hd4D.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							// Group nod shows children tagged RunD instead of Run.
							if(p.tag == "RunD")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					nod = false;
				}
				
				if(dor)
				if(Fr1D && Fe3D)
				{
					count++;
					if(count<w1)
					{
					audio.clip = connect;
					audio.Play();
					}
					k =  ForJoin99.Mr1D.parent;
				{
					Transform[] c = ForJoin99.Hr1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.Hr1D.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							// The Hr1D pieces use tag RunU, while the He3D pieces below use Run.
							if(p.tag == "RunU")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
				{
					Transform[] c = ForJoin99.He3D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=ForJoin99.He3D.transform.name)
						{
							p.DetachChildren();
							p.parent = k;
							if(p.tag == "Run")
							{
								p.renderer.enabled = true;
							}
						}
					}
				}
					dor = false;
				}
				
				// Runs once, in the same call that clears the last group flag, since music is
				// cleared here; k is then the parent of a group just joined, and all of its
				// descendants are moved under mid.
				if(!nin && !pop && !osw && !tom && !ric && !pin && !nod && !dor && music)
				{
					// Turns off pinch zoom, the back, coin, bulb and other on-screen controls and
					// the back handler for the finished board.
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
					
					Transform[] c = k.transform.GetComponentsInChildren<Transform>();
					foreach(Transform p in c)
					{
						if(p.name!=mid.name)
						{
							p.DetachChildren();
							p.parent = mid;
						}
					}
					// Resets the view: mid and the board go to the origin and the camera to size
					// 12, which falls in the 12 to 13 clamp band of ObjMove.
					mid.position = new Vector3(0,0, mid.position.z);
					camera.orthographicSize = 12f;
					plane.position = new Vector3(0, 0, plane.position.z);
					light.SetBool("on", true);
					// Starts the 180-frame wait in Update before the level-complete panel appears.
					over = true;
					levelno = Application.loadedLevel + 1;
               // This only sets soldavik_demo.dowork; the coins themselves are added in Update once
               // soldavik_demo.incr_coin is set.
               if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
               {
                  soldavik_demo.dowork = true;
               }
               FlurryManager.logEvent("Level "+lno);


               // Looks up the current user's row and writes the coin and hint totals read here; it
               // expects a current ParseUser, since its Username is read. The save runs on a Parse
               // task, and the lambda's t is that task, not the field t.
               var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
               int totalCoins = PlayerPrefs.GetInt("coins");
               int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
               query.FirstAsync().ContinueWith(t =>
                {
                    ParseObject gameScore = t.Result;
                    gameScore["total_coin_count"] = totalCoins;
                    gameScore["total_hint_used_count"] = totalHints;
                    gameScore.SaveAsync();

                    return;
                });
				}
		
	}
	
	/// <summary>
	/// For each pending group, sets each connection flag true only when the ForJoin99 distance for
	/// that connection is below 0.6, the H transform's collider has the expected name, and the
	/// collider's position equals the M transform's exactly on one axis: x for pin, nod and dor, y
	/// for the other five groups. Joined groups are skipped, so their flags keep their last value.
	/// </summary>
	void JoiningFlag()
	{
		if(pin)
		{
		// Example: a distance of 0.4 with the collider named n but x of 3.0 against 3.5 still
		// leaves FiD false; the exact comparison meets the whole-unit positions ObjEnded leaves on
		// released pieces.
		if((ForJoin99.DiD<0.6) && (ForJoin99.HiD.collider.name == "n"))
		{
			if(ForJoin99.HiD.collider.transform.position.x== ForJoin99.MiD.position.x)
			{
				FiD = true;
			}
			else
			FiD = false;
		}
		else
			FiD = false;
		
		if((ForJoin99.DkD<0.6) && (ForJoin99.HkD.collider.name == "p1"))
		{
			if(ForJoin99.HkD.collider.transform.position.x== ForJoin99.MkD.position.x)
			{
				FkD = true;
			}
			else
			FkD = false;
		}
		else
			FkD = false;
		
		if((ForJoin99.DaD<0.6) && (ForJoin99.HaD.collider.name == "n4"))
		{
			if(ForJoin99.HaD.collider.transform.position.x== ForJoin99.MaD.position.x)
			{
				FaD = true;
			}
			else
			FaD = false;
		}
		else
			FaD = false;
		
		if((ForJoin99.Dh1D<0.6) && (ForJoin99.Hh1D.collider.name == "e2"))
		{
			if(ForJoin99.Hh1D.collider.transform.position.x== ForJoin99.Mh1D.position.x)
			{
				Fh1D = true;
			}
			else
			Fh1D = false;
		}
		else
			Fh1D = false;
		}
		
		if(nod)
		{
		if((ForJoin99.Dd4D<0.6) && (ForJoin99.Hd4D.collider.name == "d"))
		{
			if(ForJoin99.Hd4D.collider.transform.position.x== ForJoin99.Md4D.position.x)
			{
				Fd4D = true;
			}
			else
			Fd4D = false;
		}
		else
			Fd4D = false;
		}
		
		if(dor)
		{
		if((ForJoin99.Dr1D<0.6) && (ForJoin99.Hr1D.collider.name == "a3"))
		{
			if(ForJoin99.Hr1D.collider.transform.position.x== ForJoin99.Mr1D.position.x)
			{
				Fr1D = true;
			}
			else
			Fr1D = false;
		}
		else
			Fr1D = false;
		
		if((ForJoin99.De3D<0.6) && (ForJoin99.He3D.collider.name == "m"))
		{
			if(ForJoin99.He3D.collider.transform.position.x== ForJoin99.Me3D.position.x)
			{
				Fe3D = true;
			}
			else
			Fe3D = false;
		}
		else
			Fe3D = false;
		}
		
		if(nin)
		{
		// From here on, groups compare y instead of x.
		if((ForJoin99.Di1R<0.6) && (ForJoin99.Hi1R.collider.name == "n2"))
		{
			if(ForJoin99.Hi1R.collider.transform.position.y== ForJoin99.Mi1R.position.y)
			{
				Fi1R = true;
			}
			else
			Fi1R = false;
		}
		else
			Fi1R = false;
		
		if((ForJoin99.Da1R<0.6) && (ForJoin99.Ha1R.collider.name == "h"))
		{
			if(ForJoin99.Ha1R.collider.transform.position.y== ForJoin99.Ma1R.position.y)
			{
				Fa1R = true;
			}
			else
			Fa1R = false;
		}
		else
			Fa1R = false;
		
		if((ForJoin99.DtR<0.6) && (ForJoin99.HtR.collider.name == "t1"))
		{
			if(ForJoin99.HtR.collider.transform.position.y== ForJoin99.MtR.position.y)
			{
				FtR = true;
			}
			else
			FtR = false;
		}
		else
			FtR = false;
		
		if((ForJoin99.Do1R<0.6) && (ForJoin99.Ho1R.collider.name == "r"))
		{
			if(ForJoin99.Ho1R.collider.transform.position.y== ForJoin99.Mo1R.position.y)
			{
				Fo1R = true;
			}
			else
			Fo1R = false;
		}
		else
			Fo1R = false;
		}
		
		if(pop)
		{
		if((ForJoin99.DoR<0.6) && (ForJoin99.HoR.collider.name == "p2"))
		{
			if(ForJoin99.HoR.collider.transform.position.y== ForJoin99.MoR.position.y)
			{
				FoR = true;
			}
			else
			FoR = false;
		}
		else
			FoR = false;
		}
		
		if(osw)
		{
		// osw and dor both expect a collider named a3, each on its own H transform.
		if((ForJoin99.DwR<0.6) && (ForJoin99.HwR.collider.name == "a3"))
		{
			if(ForJoin99.HwR.collider.transform.position.y== ForJoin99.MwR.position.y)
			{
				FwR = true;
			}
			else
			FwR = false;
		}
		else
			FwR = false;
		}
		
		if(tom)
		{
		if((ForJoin99.Do5R<0.6) && (ForJoin99.Ho5R.collider.name == "m1"))
		{
			if(ForJoin99.Ho5R.collider.transform.position.y== ForJoin99.Mo5R.position.y)
			{
				Fo5R = true;
			}
			else
			Fo5R = false;
		}
		else
			Fo5R = false;
		
		if((ForJoin99.Dd3R<0.6) && (ForJoin99.Hd3R.collider.name == "j1"))
		{
			if(ForJoin99.Hd3R.collider.transform.position.y== ForJoin99.Md3R.position.y)
			{
				Fd3R = true;
			}
			else
			Fd3R = false;
		}
		else
			Fd3R = false;
		
		if((ForJoin99.Dr2R<0.6) && (ForJoin99.Hr2R.collider.name == "r3"))
		{
			if(ForJoin99.Hr2R.collider.transform.position.y== ForJoin99.Mr2R.position.y)
			{
				Fr2R = true;
			}
			else
			Fr2R = false;
		}
		else
			Fr2R = false;
		}
		
		if(ric)
		{
		if((ForJoin99.DcR<0.6) && (ForJoin99.HcR.collider.name == "h2"))
		{
			if(ForJoin99.HcR.collider.transform.position.y== ForJoin99.McR.position.y)
			{
				FcR = true;
			}
			else
			FcR = false;
		}
		else
			FcR = false;
		
		if((ForJoin99.Dr5R<0.6) && (ForJoin99.Hr5R.collider.name == "i5"))
		{
			if(ForJoin99.Hr5R.collider.transform.position.y== ForJoin99.Mr5R.position.y)
			{
				Fr5R = true;
			}
			else
			Fr5R = false;
		}
		else
			Fr5R = false;
		}
	}
}

/*
 * Drives a drag-and-snap puzzle from single-finger touches and finishes the level once five joins
 * are made. Update picks the touched collider at Began and hands its parent to ObjBegan, ObjMove
 * and ObjEnded. These pan the object named GameObject within zoom-dependent bounds, or move a
 * piece, keep a trail of its positions and snap it to whole units on release. Six frames after a
 * release, Join calls JoiningFlag, which reads the rays published by ForJoin32, and merges each
 * touching pair into one hierarchy. The five static flags xen, arg, kry, neo and rad gate both
 * joining and input. Clearing the last one runs the completion block once, which rewards coins
 * through PlayerPrefs and updates the user's Parse row.
 */
using UnityEngine;
using Parse;

public class MyTouch32 : MonoBehaviour 
{
	/// <summary>
	/// Each of these five stays true until Join performs its join. Once all five are false, touch
	/// handling in Update stops and the completion block in Join runs.
	/// </summary>
	public static bool xen;
	public static bool arg;
	public static bool kry;
	public static bool neo;
	public static bool rad;
	/// <summary>
	/// Recomputed by JoiningFlag from ForJoin32's rays; true when the matching pair is within 0.6
	/// and exactly aligned.
	/// </summary>
	bool FeR,FrR,FpR,FoD,Fa1D;
	int j;
	/// <summary>
	/// Guards the completion block in Join so it runs only once per level.
	/// </summary>
	private bool music=true;
	private bool isdown=false;
	private Vector3 scanPos, offset, screenPoint, TempPos,q;
	private Vector3 Border;
	private float l;
	/// <summary>
	/// Index of the last entry written to pos; -1 means nothing has been recorded for the current
	/// drag.
	/// </summary>
	private int i=-1;
	/// <summary>
	/// count is incremented before it is compared with this, so joins 1 to 4 play the connect clip
	/// and the fifth does not.
	/// </summary>
	private int w1=5;
	private Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Set at completion; Update counts timer frames while it is true, then clears it together with
	/// work, which shuts off dragging.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;

	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Counts joins in Join. Update declares a local count of its own that hides this field.
	/// </summary>
	int count, wait;
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	/// <summary>
	/// Trail of distinct positions the dragged piece passes through while NewRay.flag is false;
	/// ObjEnded walks back along it.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	int coin;

	void Start()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");

		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		// All five joins are pending when the scene starts.
		xen=arg=kry=neo=rad=true;
		FeR=FrR=FpR=FoD=Fa1D=false;
		music=true;
		// lno is used only to name the analytics event in Join.
		lno=Application.loadedLevel;
		print(lno);

		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;

		count=0;mov=true;

		light.SetBool("on",false);over=false;timer=0;work=true;

	}
	

	
	void Update ()
	{

		#region coin dowork in update - beta
		// The reward is paid only if this level is not yet counted. For example, with loadedLevel
		// 3 and LevelCount 3, coins rise by 5 and LevelCount becomes 4; a replay with LevelCount 4
		// pays nothing. incr_coin is cleared in both cases.
		if(soldavik_demo.incr_coin==true)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		#endregion		

		// w is set on touch release, after this check has already run in that frame. wait
		// therefore reaches 6 on the sixth Update after release, and Join then reads rays that
		// ForJoin32 has cast from the snapped positions.
		if(w==true)
			wait+=1;

		if(wait>5)
		{

			Join();
			wait=0;
			w=false;
		}


		if(over==true)
		{

			timer+=1;

		}
		

		// over is cleared here, so timer stays at 181, and this block keeps running on every later
		// frame.
		if(timer>180)
		{

			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;

		}
	


		int count=Input.touchCount;
		
		// Once two or more fingers are down, mov stays false until every finger lifts, so a finger
		// left over from a pinch cannot start a drag.
		if(count==0)
			mov=true;
		
		if(count>=2)
			mov=false;
		
		
		if(xen==false && arg==false && kry==false && neo==false && rad==false) //reached end
		{
			
		}
		else	if(mov==true && work==true)//(Updates)another touch is not added
		{
			
			
			if(count==1)
			{

				Touch touch=Input.GetTouch(0);
				

				//when first touch
				if(touch.phase==TouchPhase.Began)
				{



					Ray ray=Camera.main.ScreenPointToRay(touch.position);

					RaycastHit hit;


					// If the ray hits nothing, g stays null and the Moved, Stationary and Ended
					// branches below are skipped for this touch.
					g=null;
					if(Physics.Raycast(ray,out hit))
					{

						g=hit.collider.gameObject;

						// Colliders with these names are never dragged. Plane is handled
						// separately below and drags its parent without changing z.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{

							// The collider's parent is what moves, so a joined group is dragged as
							// a whole; i and j are reset to start a new trail.
							t=g.transform.parent;
							i=j=-1;

							print(t.name);
							// Parents with these names keep their position and get no ObjBegan,
							// and the same test stops them in the later phases.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							else
							{
							t.position=new Vector3(t.position.x,t.position.y,-2);
						
							ObjBegan(t);
							}
						}
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							ObjBegan(t);
						}

					}
					
				}
				//when first moves
				if(g!=null && touch.phase==TouchPhase.Moved)
				{
					// g and t are the ones chosen at Began, so a touch that began on nothing
					// (g null) is skipped.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{

						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{

						t.position=new Vector3(t.position.x,t.position.y,-2);

						ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{				
						
						
						ObjMove(t);
					}
					
				}
				
				//when stationary
				if(g!=null && touch.phase==TouchPhase.Stationary)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{

						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{

						 t.position=new Vector3(t.position.x,t.position.y,-2);

						ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{				
						
						ObjMove(t);
					}
					
				}
				//when first ended
				if(g!=null && touch.phase==TouchPhase.Ended) //on release
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{

						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{

							t.position=new Vector3(t.position.x,t.position.y,-2);
						
						ObjEnded(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjEnded(t);
					}

					w=true;
				}
				
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Stores the offset between the object and the touch, converted to world space at the object's
	/// screen depth, so the object keeps its grip point instead of jumping under the finger.
	/// scanPos is also where ObjEnded returns a piece to.
	/// </summary>
	void ObjBegan(Transform t1)
	{

		scanPos=t1.position;

		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
		TempPos=t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		
		Vector3 curScreenPoint;



		curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		
		Vector3 curPosition=Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;



		// The object named GameObject is panned within bounds that widen as orthographicSize
		// shrinks. At size 12.5 the band [12,13) applies and x and y are clamped to ±3. A size
		// above 15 or below 8 matches no band, so the object does not move.
		if(t1.name=="GameObject")
		{





			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15.0f) //Big
			{
				//x			
				if(curPosition.x>0f)
					curPosition.x=0f;
				if(curPosition.x<-0f)
					curPosition.x=-0f;
				
				//y
				if(curPosition.y>0f)
					curPosition.y=0f;
				if(curPosition.y<-0f)
					curPosition.y=-0f;
				
				t1.position = curPosition;
				
			}
			if(camera.orthographicSize>=14.0f && camera.orthographicSize<=14.4) 
			{
				//x			
				if(curPosition.x>1f)
					curPosition.x=1f;
				if(curPosition.x<-1f)
					curPosition.x=-1f;
				
				//y
				if(curPosition.y>1f)
					curPosition.y=1f;
				if(curPosition.y<-1f)
					curPosition.y=-1f;
				
				t1.position = curPosition;
				
			}
			if(camera.orthographicSize>=13.0f && camera.orthographicSize<14.0f)//chill
			{
				//x			
				if(curPosition.x>2f)
					curPosition.x=2f;
				if(curPosition.x<-2f)
					curPosition.x=-2f;
				
				//y
				if(curPosition.y>2f)
					curPosition.y=2f;
				if(curPosition.y<-2f)
					curPosition.y=-2f;
				
				t1.position = curPosition;
			}
			
			
			
			
			if(camera.orthographicSize>=12f && camera.orthographicSize<13f)//bit chill
			{
				//x			
				if(curPosition.x>3f)
					curPosition.x=3f;
				if(curPosition.x<-3f)
					curPosition.x=-3f;
				
				//y
				if(curPosition.y>3f)
					curPosition.y=3f;
				if(curPosition.y<-3f)
					curPosition.y=-3f;
				
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=11f && camera.orthographicSize<12f)//normal
			{
				//x			
				if(curPosition.x>3f)
					curPosition.x=3f;
				if(curPosition.x<-3f)
					curPosition.x=-3f;
				
				//y
				if(curPosition.y>4f)
					curPosition.y=4f;
				if(curPosition.y<-4f)
					curPosition.y=-4f;
				
				t1.position = curPosition;
			}
			
			
			if(camera.orthographicSize>=10f && camera.orthographicSize<11f)//bit normal
			{
				//x			
				if(curPosition.x>4f)
					curPosition.x=4f;
				if(curPosition.x<-4f)
					curPosition.x=-4f;
				
				//y
				if(curPosition.y>5f)
					curPosition.y=5f;
				if(curPosition.y<-5f)
					curPosition.y=-5f;
				
				t1.position = curPosition;
			}	
			
			
			if(camera.orthographicSize>=9f && camera.orthographicSize<10f)//rush
			{
				//x			
				if(curPosition.x>4f)
					curPosition.x=4f;
				if(curPosition.x<-4f)
					curPosition.x=-4f;
				
				//y
				if(curPosition.y>6f)
					curPosition.y=6f;
				if(curPosition.y<-6f)
					curPosition.y=-6f;
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize>=8f && camera.orthographicSize<9f)//bit rush
			{
				//x			
				if(curPosition.x>5f)
					curPosition.x=5f;
				if(curPosition.x<-5f)
					curPosition.x=-5f;
				
				//y
				if(curPosition.y>7f)
					curPosition.y=7f;
				if(curPosition.y<-7f)
					curPosition.y=-7f;
				
				t1.position = curPosition;
			}

		}
		else
			{
				// Pieces follow the finger without clamping.
				t1.position = curPosition;
				
				// A new trail entry is written only when the position changed since the last
				// entry; j is set to the newest index.
				if(NewRay.flag==false)
				{

					if(i==-1)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
						
					}
					else if (t1.position!=TempPos)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}

					j=i;
				}
				// Keeps the join flags current during the drag, although only Join acts on them.
				JoiningFlag();
				
			}
		
	}
	

	/// <summary>
	/// Rounding snaps to whole units, for example (2.6,-1.4) becomes (3,-1). JoiningFlag relies on
	/// this because it compares positions for exact equality.
	/// </summary>
	void ObjEnded(Transform t1)
	{

		float l,r;


		l=Mathf.Round(t1.position.x);
		r=Mathf.Round(t1.position.y);

		if(t1.name=="GameObject")
			t1.position=new Vector3(l,r,t1.position.z);

		if(t1.name!="GameObject")
		{
		
			// With NewRay.flag true, the piece goes back to the newest trail entry, rounded, or to
			// TempPos if no entry was recorded.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position=new Vector3(l,r,-2);
			}



			// This second pass drops the piece to z -1, the layer ForJoin32 casts in, and clears
			// NewRay.doray on each path.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					// Steps back one or two entries along the trail; when j reaches -1 it goes
					// back to where the drag began.
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);

					if(NewRay.flag==true)
					{
						if(j==-1)
						{
					
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
			
						}
						else
						{
					
							// For example, j=3 ends at pos[1] rounded, and j=0 ends at scanPos.
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}

					NewRay.doray=false;
				}
			}
			else
			{
				// With NewRay.flag false, the snapped x and y from above are kept and only z
				// changes.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}

		}
	}

	/// <summary>
	/// parent starts as plane and is replaced by the mover's parent of each join made in this call,
	/// so the completion block uses the group from the last join.
	/// </summary>
	void Join()
	{

		
		Transform parent=plane;
		
		JoiningFlag();
		JoiningFlag();
		
		// The array is gathered before the loop, so detaching children drops no descendants from
		// it. Every descendant except the hit transform (compared by name) is moved directly under
		// the mover's parent, which flattens the hit group into the moving one. Renderers tagged
		// Run are then shown.
		if(xen==true && FeR==true)
		{
			count+=1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent= ForJoin32.MeR.parent;//me
			Transform[] one=ForJoin32.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in one)
			{
				
				if(x.name !=ForJoin32.HeR.transform.name)
				{
					x.DetachChildren();
					x.parent=parent;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			
			
			// Cleared so this pair joins only once and JoiningFlag stops testing it.
			xen=false;
			
			
		}
		if(arg==true && FrR==true)
		{
			count+=1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent= ForJoin32.MrR.parent;//mr
			Transform[] one=ForJoin32.HrR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in one)
			{
				
				if(x.name !=ForJoin32.HrR.transform.name)
				{
					
					x.DetachChildren();
					x.parent=parent;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			
			
			arg=false;
		}
		if(kry==true && FpR==true)
		{
			count+=1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent= ForJoin32.MpR.parent;//mp
			Transform[] one=ForJoin32.HpR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in one)
			{
				
				if(x.name !=ForJoin32.HpR.transform.name)
				{
					x.DetachChildren();
					x.parent=parent;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			
			
			kry=false;
		}
		if(neo==true && FoD==true)
		{
			count+=1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent= ForJoin32.MoD.parent;//mo
			Transform[] one=ForJoin32.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in one)
			{
				
				if(x.name !=ForJoin32.HoD.transform.name)
				{
					x.DetachChildren();
					x.parent=parent;
					// The downward pairs use the tags RunU and RunD instead of Run.
					if(x.tag=="RunU")
					{
						x.renderer.enabled=true;
					}
				}
			}
			
			
			neo=false;
		}
		if(rad==true && Fa1D==true)
		{
			count+=1;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			parent= ForJoin32.Ma1D.parent;//ma1
			Transform[] one=ForJoin32.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in one)
			{
				
				if(x.name !=ForJoin32.Ha1D.transform.name)
				{
					x.DetachChildren();
					x.parent=parent;
					if(x.tag=="RunD")
					{
						x.renderer.enabled=true;
					}
				}
			}
			
			rad=false;
		}
		
		
		// Reached the first time all five flags clear; music then blocks any repeat.
		if(	xen==false && arg==false && kry==false && neo==false && rad==false && music==true)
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

			

			audio.clip=success;
			audio.Play();
			p.enabled=true;p.renderer.enabled=true;
			p1.enabled=true;p1.renderer.enabled=true;
			p2.enabled=true;p2.renderer.enabled=true;
			p3.enabled=true;p3.renderer.enabled=true;
			
			// Everything under the final group, except mid itself by name, is moved under mid
			// before mid is centred.
			Transform[] one=parent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in one)
			{
				if(x.name !=mid.name)
				{
					x.DetachChildren();
					x.parent=mid;
				}
			}

			mid.position=new Vector3(0f,0f,mid.position.z);

			// Size 12 falls in the [12,13) band, so later pans of the object named GameObject are
			// clamped to ±3.
			camera.orthographicSize=12;
			plane.position=new Vector3(0f,0f,plane.position.z);

			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;

			#region dowork - alpha
			// Only flags the reward here; Update applies it when soldavik_demo raises incr_coin.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				// Update pays the reward only when LevelCount is still at or below this level, the
				// same test used here.
				soldavik_demo.dowork=true;
			}
			#endregion

			FlurryManager.logEvent("Level "+lno);

			// Needs a signed-in ParseUser.CurrentUser, because the row is matched on its Username.
			var opfQuery = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// Runs off the main thread; with no matching row t.Result is null. Only Parse calls
			// are made here; PlayerPrefs is read before the query.
			opfQuery.FirstAsync().ContinueWith(t =>
			                                   {
			
				var oppo = t.Result;
				oppo ["total_coin_count"] = totalCoins;
				oppo ["total_hint_used_count"] = totalHints;
				oppo.SaveAsync();
				});

		
		}
	}
	/// <summary>
	/// For each pair still pending, the flag is true only if the ray distance is under 0.6, the hit
	/// collider has the expected name, and the hit object shares the caster's y (rightward rays) or
	/// x (downward rays) exactly. A miss stores Infinity, so the &amp;&amp; stops before the stored
	/// hit's collider is read.
	/// </summary>
	private void JoiningFlag()
	{
		
		if(neo==true)
		{
			
			if(ForJoin32.DoD<0.6 && ForJoin32.HoD.collider.name=="n3" && ForJoin32.HoD.collider.transform.position.x==ForJoin32.MoD.position.x)
			{
				FoD=true;
			}
			else
				FoD=false;
		}
		
		if(rad==true)
		{
			
			if (ForJoin32.Da1D<0.6 && ForJoin32.Ha1D.collider.name=="d" && ForJoin32.Ha1D.collider.transform.position.x==ForJoin32.Ma1D.position.x)
			{
				Fa1D=true;
			}
			else
				Fa1D=false;
		}
		
		if(xen==true)
		{
			
			if(ForJoin32.DeR<0.6 && ForJoin32.HeR.collider.name=="n1" && ForJoin32.HeR.collider.transform.position.y==ForJoin32.MeR.position.y)
			{
				FeR=true;
			}
			else
				FeR=false;
		}
		if(arg==true)
		{
			if(ForJoin32.DrR<0.6 && ForJoin32.HrR.collider.name=="g" && ForJoin32.HrR.collider.transform.position.y==ForJoin32.MrR.position.y)
			{
				FrR=true;
			}
			else
				FrR=false;
		}
		if(kry==true)
		{
			if(ForJoin32.DpR<0.6 && ForJoin32.HpR.collider.name=="t" && ForJoin32.HpR.collider.transform.position.y==ForJoin32.MpR.position.y)
			{
				FpR=true;
			}
			else
				FpR=false;
		}
		
		
		
	}
}

/*
 * Runs a drag-and-join puzzle level: single-finger touches pick up a piece's parent or the
 * background plane, drag it at a fixed depth, and drop it snapped to whole-number coordinates.
 * Update sends each touch phase to ObjBegan, ObjMove and ObjEnded, which share the grab offset,
 * the start position and the recorded drag path. Six frames after a release, Join rechecks the
 * pair flags that JoiningFlag computes. For each of seven still-open groups whose pairs all line
 * up, it reparents the group's pieces under one parent and shows their tagged parts. Once all
 * seven are joined it plays the win effects, recentres the view, schedules the level-complete
 * panel and writes the saved coin and hint totals to a Parse row.
 */
using UnityEngine;
using Parse;
public class MyTouch128 : MonoBehaviour {
	/// <summary>
	/// These are the seven group flags. Each stays true until Join merges its group, and Update
	/// only handles touches while at least one of them is true.
	/// </summary>
	public static bool yie;
	public static bool pri;
	public static bool qui;
	public static bool tru;
	public static bool iss;
	public static bool equ;
	public static bool asse;

	/// <summary>
	/// These are the pair flags, which JoiningFlag recomputes. Join merges a group only when every
	/// pair flag it tests is true.
	/// </summary>
	bool FiR,FeR,FrR,FnR,Fp1R,Fu1R,Fr1R,Fs3R,FqD,Fs1D,Fi1D,Fs5D,Fe1D;

	/// <summary>
	/// i is the index of the last entry written to pos during the current drag, and -1 means
	/// nothing has been recorded yet. j is where ObjEnded starts stepping back from: ObjMove keeps
	/// it equal to i, and ObjEnded decrements it.
	/// </summary>
	private int i=-1;
	int j;
	bool music;
	bool isdown;
	/// <summary>
	/// Join plays the connect clip only while count is below w1. With w1 = 7, the first six merges
	/// play it and the seventh does not.
	/// </summary>
	private int w1=7;//change for every level+1
	/// <summary>
	/// Holds the drag path of the current pin, one entry for each frame in which its position
	/// changed while NewRay.flag was clear. i restarts at -1 on each new grab, so entries from
	/// earlier drags are overwritten.
	/// </summary>
	private Vector3[] pos =new Vector3[5000];
	private Vector3 scanPos;
	/// <summary>
	/// offset is the grabbed object's position minus the touch point projected to the object's
	/// screen depth, so the finger stays on the same spot of the object while dragging.
	/// screenPoint.z keeps that depth for the whole drag.
	/// </summary>
	Vector3 offset, screenPoint, TempPos;
	Vector3 q, Border;
	float l;
	Transform t;
	/// <summary>
	/// mov becomes false after any touch with two or more fingers and stays false until every
	/// finger lifts, so a pinch never turns into a drag when one finger lifts first.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame timer once the level is won. work gates dragging and is cleared when
	/// the level-complete panel opens.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;

	/// <summary>
	/// GameObject.Find returns null for a missing name, so each of these named scene objects must
	/// exist before the component lookups run.
	/// </summary>
	void Start()
	{
		back =GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");


		level=GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find ("GameObject").GetComponent<Transform>();

		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		// The group flags are static, so they must be reset here on every level load; otherwise a
		// finished level would leave them false.
		asse=equ=iss=tru=qui=pri=yie=true;
		FiR=FeR=FrR=FnR=Fp1R=Fu1R=Fr1R=Fs3R=FqD=Fs1D=Fi1D=Fs5D=Fe1D=false;
		music = true;

		// lno is the current scene index, used later as the label of the completion event.
		lno=Application.loadedLevel;
		print(lno);
		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;

		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;timer=0;
		work=true;
	}
	
	/// <summary>
	/// w is set when a drag ends. wait then counts frames, so Join runs on the sixth frame after
	/// the release.
	/// </summary>
	bool w;
	int wait,count;

	public AudioClip connect,success;

	GameObject back,hcoin,bulb,rajmudra;
	int lno;

	void Update()
	{
		// Runs once each time soldavik_demo.incr_coin is raised, because the flag is cleared
		// below. The reward is given only when the saved LevelCount is not past this scene. For
		// example, at scene 4 with LevelCount 4, coins gain 5 and LevelCount becomes 5, so
		// finishing scene 4 again gives nothing.
		if(soldavik_demo.incr_coin)
		{
						levelno=(Application.loadedLevel+1);
						coin=PlayerPrefs.GetInt("coins");
						if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
						{
							coin+=5;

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
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		// timer counts frames after the win, and past 180 it stops dragging and starts the
		// LevelComplete animation. timer is never reset, so that block runs again on every later
		// frame.
		if(over)
		{
			timer++;
		}if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}

		int touchCount = Input.touchCount;
		if (touchCount == 0) { mov = true; }if (touchCount >= 2) { mov = false; }
		// Touch handling stops once every group is merged. It also needs work to be true and,
		// while mov holds, exactly one finger.
		if(yie || pri || qui || tru || iss || equ || asse)
		{
		if(mov && work)
		if(touchCount==1)//moving rectangle
		{
		Touch touch = Input.GetTouch(0);

		if (touch.phase == TouchPhase.Began)
		{	
			Ray ray = Camera.main.ScreenPointToRay(touch.position);
			RaycastHit hit;
				
				// g is cleared on each new touch so that a hit from an earlier touch is never
				// reused.
				g=null;
				if (Physics.Raycast(ray, out hit))
				{	
					g=hit.collider.gameObject;
					
					// Hits on the names listed here are not dragged. Any other hit drags the
					// collider's parent rather than the collider's own object.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"  && g.name!="next" && g.name!="replay" && g.name!="play"){
					t = g.transform.parent;
						// Resets the drag path so that ObjMove records this grab from pos[0].
						i=-1;j=-1;

						print (t.name);
						// Parents with these names are left where they are and get no drag state.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							// Moves the piece to z = -2 for the drag; ObjEnded puts it back at z =
							// -1 on release.
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
						}
					}

					else if(g.name=="Plane"){
						// A plane hit drags the plane's parent, and ObjMove clamps it only if that
						// parent is named GameObject.
						t = g.transform.parent;
						ObjBegan(t);
					}
				}
		}
		
		// g and t come from the Began phase. If that raycast hit nothing, g is null and these
		// phases do nothing.
		if (g != null && touch.phase == TouchPhase.Moved)
		{
						// Moved and Stationary both call ObjMove, so the piece follows the finger
						// and the pair flags are refreshed on every frame of the touch.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"  && g.name!="next" && g.name!="replay" && g.name!="play")
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
		else if(g.name=="Plane")
		{
						ObjMove(t);
		}

		}

		if (g != null && touch.phase == TouchPhase.Stationary)
		{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"  && g.name!="next" && g.name!="replay" && g.name!="play")
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
			else if(g.name=="Plane")
			{
						ObjMove(t);
			}

		}
		
		if (g != null && touch.phase == TouchPhase.Ended)
		{								
			if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"  && g.name!="next" && g.name!="replay" && g.name!="play")
										if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
										{
											t.position=new Vector3(t.position.x,t.position.y,t.position.z);
										}
										else
										{
											t.position=new Vector3(t.position.x,t.position.y,-2);
											ObjEnded(t);
										}
										// This check is separate from the one above, but the two
										// never both hold because that one excludes the name
										// Plane.
										if(g.name=="Plane")
										{
						ObjEnded(t);
										}
												// Any release after a hit, even on an excluded
												// object, arms the delayed call to Join.
												w = true;
		} }}
	}


	/// <summary>
	/// Records the grab. scanPos keeps the start position that ObjEnded falls back to when the
	/// whole path is rewound, and TempPos seeds the path comparison in ObjMove. It reads touch 0,
	/// so it must only run while a touch exists.
	/// </summary>
	void ObjBegan(Transform t1)//Function to get the pin position objects position and store it.
	{
		scanPos = t1.position;//find objects position 
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, 
		                                                              Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;//find objects position when it moves
	}
	
	void ObjMove(Transform t1)// Function to get the moved pin position and to check whether it is with its contact mass
	{ 
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		// The target is the touch point at the grab depth plus offset. A grab 0.5 right of the
		// object's centre gives an offset of -0.5 in x, so the object stays 0.5 left of the
		// finger.
		Vector3 curPosition =  Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The plane is kept inside a box around the origin that grows as orthographicSize shrinks.
		// At 12.5, x and y stay within ±3. At 10.5, x stays within ±4 and y within ±5. Above 14.4
		// and up to 15, both are pinned to 0. Sizes below 8 or above 15 match no range, so the
		// plane does not move.
		if(t1.name == "GameObject")
		{
			//Trying to size the plane dynamically
			if(camera.orthographicSize >14.4 && camera.orthographicSize <=15.0)
			{
				if(curPosition.x > 0.0)
				{
					curPosition.x = 0.0f;
				}
				if(curPosition.x < -0.0f)
				{
					curPosition.x = -0.0f;
				}
				if(curPosition.y > 0.0f)
				{
					curPosition.y = 0.0f;
				}
				if(curPosition.y < -0.0f)
				{
					curPosition.y = -0.0f;
				}
				t1.position = curPosition;
			}
			
			// A size of exactly 14.4 falls only in this range, because the range above needs
			// strictly more than 14.4.
			if(camera.orthographicSize >=14.0 && camera.orthographicSize <=14.4)
			{
				if(curPosition.x > 1.0)
				{
					curPosition.x = 1.0f;
				}
				if(curPosition.x < -1.0f)
				{
					curPosition.x = -1.0f;
				}
				if(curPosition.y > 1.0f)
				{
					curPosition.y = 1.0f;
				}
				if(curPosition.y < -1.0f)
				{
					curPosition.y = -1.0f;
				}
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >=13.0 && camera.orthographicSize <14.0)
			{
				if(curPosition.x > 2.0)
				{
					curPosition.x = 2.0f;
				}
				if(curPosition.x < -2.0f)
				{
					curPosition.x = -2.0f;
				}
				if(curPosition.y > 2.0f)
				{
					curPosition.y = 2.0f;
				}
				if(curPosition.y < -2.0f)
				{
					curPosition.y = -2.0f;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >=12.0 && camera.orthographicSize <13.0)
			{
				if(curPosition.x > 3.0)
				{
					curPosition.x = 3.0f;
				}
				if(curPosition.x < -3.0f)
				{
					curPosition.x = -3.0f;
				}
				if(curPosition.y > 3.0f)
				{
					curPosition.y = 3.0f;
				}
				if(curPosition.y < -3.0f)
				{
					curPosition.y = -3.0f;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >=11.0 && camera.orthographicSize <12.0)
			{
				if(curPosition.x > 3.0)
				{
					curPosition.x = 3.0f;
				}
				if(curPosition.x < -3.0f)
				{
					curPosition.x = -3.0f;
				}
				if(curPosition.y > 4.0f)
				{
					curPosition.y = 4.0f;
				}
				if(curPosition.y < -4.0f)
				{
					curPosition.y = -4.0f;
				}
				t1.position = curPosition;
				
			}
			if(camera.orthographicSize >=10.0 && camera.orthographicSize <11.0)
			{
				if(curPosition.x > 4.0)
				{
					curPosition.x = 4.0f;
				}
				if(curPosition.x < -4.0f)
				{
					curPosition.x = -4.0f;
				}
				if(curPosition.y > 5.0f)
				{
					curPosition.y = 5.0f;
				}
				if(curPosition.y < -5.0f)
				{
					curPosition.y = -5.0f;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >=9.0 && camera.orthographicSize <10.0)
			{
				if(curPosition.x > 4.0)
				{
					curPosition.x = 4.0f;
				}
				if(curPosition.x < -4.0f)
				{
					curPosition.x = -4.0f;
				}
				if(curPosition.y > 6.0f)
				{
					curPosition.y = 6.0f;
				}
				if(curPosition.y < -6.0f)
				{
					curPosition.y = -6.0f;
				}
				t1.position = curPosition;				
			}
			if(camera.orthographicSize >=8.0 && camera.orthographicSize <9.0)
			{
				if(curPosition.x > 5.0)
				{
					curPosition.x = 5.0f;
				}
				if(curPosition.x < -5.0f)
				{
					curPosition.x = -5.0f;
				}
				if(curPosition.y > 7.0f)
				{
					curPosition.y = 7.0f;
				}
				if(curPosition.y < -7.0f)
				{
					curPosition.y = -7.0f;
				}
				t1.position = curPosition;				
			}
		}
		else{//in case of pin, move it
			// The movement
			
			t1.position = curPosition;
			
			// While NewRay.flag is clear, each frame that changes the pin's position appends that
			// position to pos, and j follows i so that ObjEnded rewinds from the newest point.
			// Frames with the flag set add nothing, so the path ends at the last place reached
			// with the flag clear.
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
				j=i;
			}

			// Pair flags are refreshed during the drag, but only Join acts on them.
			JoiningFlag();
		}

	}
	
	/// <summary>
	/// The plane snaps to whole-number x and y. A pin snaps the same way and drops to z = -1 when
	/// NewRay.flag is clear. When the flag is set, the pin is moved back along its recorded path
	/// instead.
	/// </summary>
	void ObjEnded(Transform t1)// To place the pin in position or provide a error message when it is in off position
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		
		if(t1.name == "GameObject")
		{//auto corrects plane with repect to the pins
			t1.position = new Vector3(x,y,t1.position.z);
		}
		if(t1.name != "GameObject")
		{	
			// This is the first placement, at z = -2: the newest recorded point rounded, or
			// TempPos when nothing was recorded.
			if(NewRay.flag)
			{
				if(j==-1)
				{t1.position=TempPos;}
				else
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
			}
			else
				t1.position=new Vector3(x,y,-2);
			// Then the pin steps back up to two more path points and settles at z = -1. With j = 3
			// it ends at pos[1]. With j = 1 it ends at scanPos, its grab position, after passing
			// pos[0]. With j = 0 it reaches scanPos after one step. With j = -1 it stays at
			// TempPos.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else{j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else{j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);}
					}
					NewRay.doray=false;
				}
				
				
			}else{
				// t is the field set in Update and is the same Transform passed in as t1, so this
				// keeps the rounded x and y and only changes z.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}
	
	int coin;
	/// <summary>
	/// Join refreshes the pair flags twice, then merges each open group whose pairs all hold. A
	/// merge moves every descendant of that group's ForJoin128 H transforms under the parent of its
	/// M transform. It then shows the parts with the given tag and clears the group flag so the
	/// group never merges again. pa ends up as the parent used by the last merge in this call.
	/// </summary>
	void Join()
	{
		Transform pa=plane;
		JoiningFlag();
		JoiningFlag();
		if(tru && Fr1R && Fs3R)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.Mr1R.parent;
			// GetComponentsInChildren includes the root itself, so the name test skips the root
			// and any descendant with the same name. The array is built before the loop, so
			// DetachChildren leaves the nodes it frees in the array, and the same loop moves them
			// under pa later.
			Transform[] ga = ForJoin128.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hr1R.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					// This group's first set shows parts tagged RunR. The equ group's first set
					// uses RunD, and every other set uses Run.
					if(joinobj.tag == "RunR"){
						joinobj.renderer.enabled = true;}
				}}
			ga = ForJoin128.Hs3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hs3R.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			tru=false;
		}
		
		
		
		
		if(yie && FiR && FeR)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.MiR.parent;
			Transform[] ga = ForJoin128.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.HiR.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			ga = ForJoin128.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.HeR.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			yie=false;
		}
		
		// This group needs three pair flags, while the qui and iss groups need only one each.
		if(pri && FrR && FnR && Fp1R)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.MrR.parent;
			Transform[] ga = ForJoin128.HrR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.HrR.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			ga = ForJoin128.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.HnR.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			ga = ForJoin128.Hp1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hp1R.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			pri=false;
		}
		
		
		if(qui && Fu1R)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.Mu1R.parent;
			Transform[] ga = ForJoin128.Hu1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hu1R.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			qui=false;
		}
		
		
		if(iss && Fs1D)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.Ms1D.parent;
			Transform[] ga = ForJoin128.Hs1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hs1D.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			iss=false;
		}
		
		
		if(equ && FqD && Fi1D)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.MqD.parent;
			Transform[] ga = ForJoin128.HqD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.HqD.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "RunD"){
						joinobj.renderer.enabled = true;}
				}}
			ga = ForJoin128.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hi1D.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			equ=false;
		}
		
		
		
		
		if(asse && Fs5D && Fe1D)
		{
			count++;
			if(count < w1+0){
				audio.clip=connect;
				audio.Play();}
			pa = ForJoin128.Ms5D.parent;
			Transform[] ga = ForJoin128.Hs5D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.Hs5D.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			ga = ForJoin128.He1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != ForJoin128.He1D.transform.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = pa;
					if(joinobj.tag == "Run"){
						joinobj.renderer.enabled = true;}
				}}
			asse=false;
		}
		
		// Runs once, because music is cleared here and all seven group flags must already be
		// false. It disables pinch zoom, the back control and the hint UI, starts the success
		// sound and the particle emitters, and regroups the pieces under mid.
		if(!yie && !pri && !qui && !tru && !iss && !equ && !asse && music)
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
			
			
			// Moves everything under pa, the parent from the last merge above, to mid. mid itself
			// is skipped by name.
			Transform[] ga =pa.transform.GetComponentsInChildren<Transform>();
			foreach(Transform joinobj in ga){
				if(joinobj.name != mid.name){
					joinobj.DetachChildren();
					joinobj.transform.parent = mid;
				}
			}
			
			// Centres the figure and the plane and sets a zoom of 12, which falls in ObjMove's ±3
			// clamp range.
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);

			// Starts the frame timer in Update, and the level-complete panel opens on the 181st
			// frame after this.
			over=true;
			levelno=(Application.loadedLevel+1);
			// soldavik_demo.dowork is raised only on the first completion of this scene, using the
			// same LevelCount test as the coin block in Update.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				soldavik_demo.dowork=true;
						FlurryManager.logEvent("Level "+lno);
			// Finds this user's row by user name and writes the saved coin and hint totals into
			// it. The lambda's t is the finished query task, not the t field.
			var query = ParseObject.GetQuery("UserDataTable").
				WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject newScore = t.Result;
				
				// These values were read on the main thread, before the query.
				newScore["total_coin_count"] = totalCoins;
				newScore["total_hint_used_count"] = totalHints;
				newScore.SaveAsync();
			});

		}
	
	}
	
	/// <summary>
	/// Recomputes the pair flags of each group that is still open, while merged groups keep their
	/// last values unread. A pair counts as aligned when its ForJoin128 D value is below 0.6, the H
	/// transform's collider has the expected name, and its position equals the M transform's
	/// exactly on one axis.
	/// </summary>
	void JoiningFlag()
	{
		if(iss)
		{
			if(ForJoin128.Ds1D<0.6 && ForJoin128.Hs1D.collider.name=="u1")
			{
				if(ForJoin128.Hs1D.collider.transform.position.x==ForJoin128.Ms1D.position.x)
				{Fs1D=true;}else Fs1D=false;
			}else Fs1D=false;
		}
		
		if(equ)
		{
			if(ForJoin128.DqD<0.6 && ForJoin128.HqD.collider.name=="u")
			{
				// This test is exact float equality, so it holds for two values both rounded to 3
				// by ObjEnded, but 3.0 against 2.999 fails.
				if(ForJoin128.HqD.collider.transform.position.x==ForJoin128.MqD.position.x)
				{FqD=true;}else FqD=false;
			}else FqD=false;
			if(ForJoin128.Di1D<0.6 && ForJoin128.Hi1D.collider.name=="t")
			{
				if(ForJoin128.Hi1D.collider.transform.position.x==ForJoin128.Mi1D.position.x)
				{Fi1D=true;}else Fi1D=false;
			}else Fi1D=false;
		}
		
		if(asse)
		{
			if(ForJoin128.Ds5D<0.6 && ForJoin128.Hs5D.collider.name=="s2")
			{
				if(ForJoin128.Hs5D.collider.transform.position.x==ForJoin128.Ms5D.position.x)
				{Fs5D=true;}else Fs5D=false;
			}else Fs5D=false;
			if(ForJoin128.De1D<0.6 && ForJoin128.He1D.collider.name=="t2")
			{
				if(ForJoin128.He1D.collider.transform.position.x==ForJoin128.Me1D.position.x)
				{Fe1D=true;}else Fe1D=false;
			}else Fe1D=false;
		}
		
		// Groups whose flags end in R compare y, while those ending in D, above, compare x.
		if(yie)
		{
			if(ForJoin128.DiR<0.6 && ForJoin128.HiR.collider.name=="e")
			{
				if(ForJoin128.HiR.collider.transform.position.y==ForJoin128.MiR.position.y)
				{FiR=true;}else FiR=false;
			}else FiR=false;
			if(ForJoin128.DeR<0.6 && ForJoin128.HeR.collider.name=="l")
			{
				if(ForJoin128.HeR.collider.transform.position.y==ForJoin128.MeR.position.y)
				{FeR=true;}else FeR=false;
			}else FeR=false;
		}
		
		if(pri)
		{
			if(ForJoin128.DrR<0.6 && ForJoin128.HrR.collider.name=="i2")
			{
				if(ForJoin128.HrR.collider.transform.position.y==ForJoin128.MrR.position.y)
				{FrR=true;}else FrR=false;
			}else FrR=false;
			
			if(ForJoin128.DnR<0.6 && ForJoin128.HnR.collider.name=="c")
			{
				if(ForJoin128.HnR.collider.transform.position.y==ForJoin128.MnR.position.y)
				{FnR=true;}else FnR=false;
			}else FnR=false;
			
			if(ForJoin128.Dp1R<0.6 && ForJoin128.Hp1R.collider.name=="a")
			{
				if(ForJoin128.Hp1R.collider.transform.position.y==ForJoin128.Mp1R.position.y)
				{Fp1R=true;}else Fp1R=false;
			}else Fp1R=false;
		}
		
		if(qui)
		{
			if(ForJoin128.Du1R<0.6 && ForJoin128.Hu1R.collider.name=="i3")
			{
				if(ForJoin128.Hu1R.collider.transform.position.y==ForJoin128.Mu1R.position.y)
				{Fu1R=true;}else Fu1R=false;
			}else Fu1R=false;
		}
		
		// Join checks tru first, so when several groups merge in one call, tru's parent is
		// replaced by later ones in pa.
		if(tru)
		{
			if(ForJoin128.Dr1R<0.6 && ForJoin128.Hr1R.collider.name=="u2")
			{
				if(ForJoin128.Hr1R.collider.transform.position.y==ForJoin128.Mr1R.position.y)
				{Fr1R=true;}else Fr1R=false;
			}else Fr1R=false;
			if(ForJoin128.Ds3R<0.6 && ForJoin128.Hs3R.collider.name=="t3")
			{
				if(ForJoin128.Hs3R.collider.transform.position.y==ForJoin128.Ms3R.position.y)
				{Fs3R=true;}else Fs3R=false;
			}else Fs3R=false;
		}		
	}
}

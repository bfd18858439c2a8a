/*
 * Drives a touch puzzle level in Unity: one finger drags pieces or pans the board, and six groups
 * of pieces merge once their parts line up. Update sends each touch phase, by what the Began
 * raycast hit, to ObjBegan, ObjMove and ObjEnded, which share the grab offset, the start position
 * and a trail of positions in pos. Six frames after a release, Join re-checks alignment through
 * JoiningFlag, which reads values held by ForJoin66, and reparents each finished group under one
 * parent. When no group is left, Join plays the win effects, raises soldavik_demo.dowork on a
 * first clear, logs to Flurry and pushes coin and hint totals to Parse, and sets over, whose timer
 * in Update later shows the level-complete panel.
 */
using UnityEngine;
using Parse;
public class MyTouch66 : MonoBehaviour {
	/// <summary>
	/// Pending-group flags, one per group of pieces. Each starts true in Start and Join clears it
	/// when its group merges, so a group merges only once. When all six are false the level is
	/// solved and Update ignores touches.
	/// </summary>
	public static bool umb;
	public static bool bje;
	public static bool flo;
	public static bool gum;
	public static bool rai;
	public static bool dro;

	/// <summary>
	/// Per-piece alignment flags written by JoiningFlag. Join merges a group only when all its
	/// flags are true: umb needs FmR and FeR, bje needs Fe2R and FiR, flo needs only Fo3R, gum
	/// needs FuD and FoD, rai needs FaD, FnD and Fo3D, and dro needs FdD and Fu2D.
	/// </summary>
	private bool FmR=false;
	private bool FeR=false;

	private bool Fe2R=false;
	private bool FiR=false;
	
	private bool Fo3R=false;

	private bool FuD=false;
	private bool FoD=false;
	
	private bool FaD=false;
	private bool FnD=false;
	private bool Fo3D=false;

	private bool FdD=false;
	private bool Fu2D=false;
	
	/// <summary>
	/// Index into pos of the position a released piece falls back to. It is reset to -1 on each
	/// Began and set to i after each recorded move.
	/// </summary>
	private int j;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;

	bool music;
	/// <summary>
	/// Trail of distinct positions a piece passes while dragged, filled from index 0 by ObjMove. i
	/// is the last written index, and -1 means nothing has been recorded since Began. Each frame
	/// whose position differs from the previous one uses one of the 5000 slots.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	int i=-1;
	Vector3 TempPos,q;

	private bool isdown;
	
	/// <summary>
	/// Join plays the connect clip only while count is below this. With six groups, the first five
	/// merges play it and the sixth, at count 6, goes straight to the success clip.
	/// </summary>
	int w1=6;
	float l;
	/// <summary>
	/// Cleared when two or more fingers are down and set again only when none are, so a pinch never
	/// turns into a drag when one finger lifts first.
	/// </summary>
	bool mov;

	private ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the countdown to the completion panel, and work set to false blocks all touch
	/// handling once that panel is shown.
	/// </summary>
	public static bool over,work;
	int timer=0;
	Animator light;

	/// <summary>
	/// Parent that pieces are moved under when the level is solved; it is then centered at the
	/// origin.
	/// </summary>
	public Transform mid;
	int count;
	Vector3 Border;
	public static int levelno;
	int lno;
	int coin;
		
	/// <summary>
	/// Looks up scene objects by name, so each named object must exist or the GetComponent calls
	/// that follow fail. Every static flag is reset here because statics keep their values when the
	/// scene reloads.
	/// </summary>
	void Start () {
		back=GameObject.Find("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find ("GameObject").GetComponent<Transform>();
		p=GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		dro=rai=gum=flo=bje=umb=true;
		music=true;

		FmR=FeR=Fe2R=FiR=Fo3R=FoD=FaD=FnD=Fo3D=FdD=Fu2D=false;
		// Scene index, printed here and later used in the Flurry event name.
		lno=Application.loadedLevel;
		print (lno);
		// The four end-of-level particle emitters stay off and hidden until Join finds the puzzle
		// solved.
		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool ("on",false);
		over=false;
		timer=0;
		work=true;
	}

	private GameObject back,hcoin,bulb,rajmudra;

	void Update () {
		// soldavik_demo raises this flag. A level pays out only the first time it is cleared: on level
		// 3 with LevelCount 3, coins go up by 5 and LevelCount becomes 4, and a replay then finds
		// 4 > 3 and pays nothing.
		if (soldavik_demo.incr_coin==true) {
			levelno = (Application.loadedLevel) + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
	    // w is set when a touch ends and counting starts on the next frame, so Join runs on the
	    // sixth Update after the release, when wait reaches 6.
	    if (w == true) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
       
        // After Join sets over, timer counts frames. On the 181st frame the level-complete panel
        // animates in, input is switched off through work, and onhit.isadd is raised.
        if(over==true)
		{
			timer++;
		}
		
	if(timer>180){over=false;work=false;level.GetComponent<Animator>().SetBool("on",true);onhit.isadd=true;}
		int k=Input.touchCount;
		if(k==0){mov=true;}
		if(k>=2){mov=false;}
		// Once every group has merged, touches are ignored. Otherwise only a single finger drags,
		// and only if no pinch has happened since the last full release.
		if(!umb&&!bje&&!flo&&!gum&&!rai&&!dro)
		{}
		else if(mov==true && work==true && k==1)
		{
			Touch touch=Input.GetTouch(0);
			
			if(touch.phase==TouchPhase.Began)
			{
				
				// Began is the only phase that raycasts. The hit object g and its parent t stay in
				// fields for the later phases of the same touch.
				Ray ray=Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				g=null;
				if(Physics.Raycast(ray,out hit))
				{
				    g=hit.collider.gameObject;
					// Hits on the board itself, on the named buttons and on the edge objects L, B,
					// U and R never start a piece drag.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="next" && g.name!="play" )
					{
					// The hit collider's parent is what moves, so a piece's colliders sit on
					// children of the piece.
					t=g.transform.parent;
					i=j=-1;
					print (t.name);
					// Parents that are interface containers are left in place. Anything else is a
					// piece: it is lifted to z -2 while held and prepared for dragging.
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjBegan(t);
					}
					}
					// A hit on Plane drags its parent. ObjMove and ObjEnded treat a transform
					// named GameObject as the board and clamp or snap it instead of recording a
					// trail.
					if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// The Moved, Stationary and Ended branches reuse g and t from the Began phase, and
			// skip a touch whose Began hit nothing.
			if(g!=null && touch.phase==TouchPhase.Moved)
			{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="next" && g.name!="play" )
					{
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
				{
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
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
			if(g!=null && touch.phase==TouchPhase.Stationary)
			{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="next" && g.name!="play" )
					{
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
				{
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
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
			if(g!=null && touch.phase==TouchPhase.Ended)
			{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="next" && g.name!="play" )
					{
				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
				{
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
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
                // Arms the delayed Join for every ended touch that began on a piece or on the
                // board.
                w = true;
			}
		}
			
	}

    
	
	/// <summary>
	/// Stores the grab state used for the rest of the touch. scanPos and TempPos hold the start
	/// position, and offset is the gap between the object and the finger projected at the object's
	/// screen depth, so the object doesn't jump to the finger on the first move.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
		if(t1.name!="GameObject")
		{
		}
	}
	void ObjMove(Transform t1)
	{
		Vector3 currentScreenPoint=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		// Projecting at the same depth as at Began and adding the saved offset keeps the grab
		// point under the finger.
		Vector3 curPos=Camera.main.ScreenToWorldPoint (currentScreenPoint)+offset;
		// The board is clamped around the origin, with a limit that widens as the camera zooms in.
		// An orthographicSize of 10.5 falls in the 10 to 11 band, so a drag to (6, -7) is held at
		// (4, -5). Above 15 or below 8 no band matches and the board doesn't move.
		if(t1.name=="GameObject")
		{
			// camera is the Camera on this same object, which also carries PinchZoom and
			// BackClick.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize<=15f)
			{
				if(curPos.x > -0f) curPos.x=0f;
				if(curPos.x < -0f) curPos.x=-0f;
				if(curPos.y > -0f) curPos.y=0f;
				if(curPos.y < -0f) curPos.y=-0f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f)
			{
				if(curPos.x > 1f) curPos.x=1f;
				if(curPos.x < -1f) curPos.x=-1f;
				if(curPos.y > 1f) curPos.y=1f;
				if(curPos.y < -1f) curPos.y=-1f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
			{
				if(curPos.x > 2f) curPos.x=2f;
				if(curPos.x < -2f) curPos.x=-2f;
				if(curPos.y > 2f) curPos.y=2f;
				if(curPos.y < -2f) curPos.y=-2f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=12f && camera.orthographicSize<13f)
			{
				if(curPos.x > 3f) curPos.x=3f;
				if(curPos.x < -3f) curPos.x=-3f;
				if(curPos.y > 3f) curPos.y=3f;
				if(curPos.y < -3f) curPos.y=-3f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=11f && camera.orthographicSize<12f)
			{
				if(curPos.x > 3f) curPos.x=3f;
				if(curPos.x < -3f) curPos.x=-3f;
				if(curPos.y > 4f) curPos.y=4f;
				if(curPos.y < -4f) curPos.y=-4f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=10f && camera.orthographicSize<11f)
			{
				if(curPos.x > 4f) curPos.x=4f;
				if(curPos.x < -4f) curPos.x=-4f;
				if(curPos.y > 5f) curPos.y=5f;
				if(curPos.y < -5f) curPos.y=-5f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=9f && camera.orthographicSize<10f)
			{
				if(curPos.x > 4f) curPos.x=4f;
				if(curPos.x < -4f) curPos.x=-4f;
				if(curPos.y > 6f) curPos.y=6f;
				if(curPos.y < -6f) curPos.y=-6f;
				t1.position=curPos;
			}
			if(camera.orthographicSize>=8f && camera.orthographicSize<9f)
			{
				if(curPos.x > 5f) curPos.x=5f;
				if(curPos.x < -5f) curPos.x=-5f;
				if(curPos.y > 7f) curPos.y=7f;
				if(curPos.y < -7f) curPos.y=-7f;	
				t1.position=curPos;
			}			
		}
		else
		{
			// A piece follows the finger freely, and its trail is recorded only while NewRay.flag
			// is false.
			t1.position=curPos;
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i++;
				TempPos=t1.position;
				pos[i]=TempPos;
				}
				else
				{
					// Only positions that differ from the last recorded one are added, so a still
					// finger adds nothing.
					if(t1.position!=TempPos)
					{
						i++;
					TempPos=t1.position;
					pos[i]=TempPos;
					}
				}				
				j=i;
			}
			// Alignment flags are refreshed on every move so that Join sees the latest state.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Settles the dragged object on release. The board snaps to whole units. When NewRay.flag is
	/// false, a piece snaps to whole units at z -1. When it is true, the piece is put back along
	/// its trail by up to two recorded positions, or returns to its start when the trail runs out.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// Rounding to whole units is what lets JoiningFlag compare positions with exact equality.
		float cx=Mathf.Round(t1.position.x);
		float cy=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(cx,cy,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			if(NewRay.flag==true)
			{
				// j of -1 means no move was recorded since Began, so the piece returns to where it
				// was picked up.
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
				t1.position=new Vector3(cx,cy,-2);
				
			}
			// Every path below lowers the piece to z -1 and clears NewRay.doray.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
						// Steps back along the trail. With entries 0 to 4 and j at 4, the first
						// step lands on pos[3] and the second on pos[2], both rounded to whole
						// units. If j drops below 0, the piece returns to its start, scanPos.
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
									j--;
									t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
								
							}
						}
						
						NewRay.doray=false;

				}
			}
			else
			{

				// t is the same transform that Update passed in as t1, so this keeps the snapped x
				// and y and only changes depth.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}
        /// <summary>
        /// Merges every group whose pieces are all aligned, then, once no group is left, runs the
        /// level-complete sequence. joinobj ends as the merge parent of the last group joined in
        /// this call, or the board if none was joined.
        /// </summary>
        void Join()
        {
            Transform joinobj = plane;
            JoiningFlag();
            JoiningFlag();
            Transform[] tool;
            // Each merge moves every descendant of the group's H pieces under the parent of its M
            // piece, so from then on the group moves as one.
            if (umb == true && FmR == true && FeR == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                joinobj = ForJoin66.MmR.parent;
                // GetComponentsInChildren also returns the root, and the name check skips it so
                // only its descendants move. DetachChildren runs first because those grandchildren
                // are already in the array and get moved one by one by this same loop.
                tool = ForJoin66.HmR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != ForJoin66.HmR.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = joinobj;
                        // Children tagged Run are shown once their group is joined.
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                            
                        }
                    }
                }
                tool = ForJoin66.HeR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child1 in tool)
                {
                    if (child1.name != ForJoin66.HeR.transform.name)
                    {
                        child1.DetachChildren();
                        child1.parent = joinobj;
                        if (child1.tag == "Run")
                        {
                            child1.renderer.enabled = true;
                           
                        }
                    }
                }
                // Clearing the group flag keeps the merge from happening twice and drops the group
                // from later JoiningFlag checks.
                umb = false;
            }
            if (bje == true && Fe2R == true && FiR == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                joinobj = ForJoin66.Me2R.parent;
                tool = ForJoin66.He2R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != ForJoin66.He2R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = joinobj;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                            
                        }
                    }
                }
                tool = ForJoin66.HiR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child1 in tool)
                {
                    if (child1.name != ForJoin66.HiR.transform.name)
                    {
                        child1.DetachChildren();
                        child1.parent = joinobj;
                        if (child1.tag == "Run")
                        {
                            child1.renderer.enabled = true;
                            
                        }
                    }
                }
                bje = false;
            }
            // This group has a single flag, so one aligned piece is enough.
            if (flo == true && Fo3R == true)
            {
                count++;
                if (count < w1)
                {                   
                    audio.clip = connect;
                    audio.Play();
                }
                joinobj = ForJoin66.Mo3R.parent;
                tool = ForJoin66.Ho3R.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != ForJoin66.Ho3R.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = joinobj;
                        if (child.tag == "Run")
                        {
                            
                            child.renderer.enabled = true;
                        }
                    }
                }
                flo = false;
            }
            if (gum == true && FuD == true && FoD == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                joinobj = ForJoin66.MuD.parent;
                tool = ForJoin66.HuD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != ForJoin66.HuD.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = joinobj;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                            
                        }
                    }
                }
                tool = ForJoin66.HoD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child1 in tool)
                {
                    if (child1.name != ForJoin66.HoD.transform.name)
                    {
                        child1.DetachChildren();
                        child1.parent = joinobj;
                        if (child1.tag == "Run")
                        {
                            child1.renderer.enabled = true;
                           
                        }
                    }
                }
                gum = false;
            }
            if (rai == true && FaD == true && FnD == true && Fo3D == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                joinobj = ForJoin66.MaD.parent;
                tool = ForJoin66.HaD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != ForJoin66.HaD.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = joinobj;
                        // The first piece of this group reveals children tagged RunU, unlike the
                        // Run tag used by the others.
                        if (child.tag == "RunU")
                        {
                            
                            child.renderer.enabled = true;
                           
                        }
                    }
                }
                tool = ForJoin66.HnD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child1 in tool)
                {
                    if (child1.name != ForJoin66.HnD.transform.name)
                    {
                        child1.DetachChildren();
                        child1.parent = joinobj;
                        if (child1.tag == "Run")
                        {
                            child1.renderer.enabled = true;
                            
                        }
                    }
                }
                tool = ForJoin66.Ho3D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child2 in tool)
                {
                    if (child2.name != ForJoin66.Ho3D.transform.name)
                    {
                        child2.DetachChildren();
                        child2.parent = joinobj;
                        if (child2.tag == "Run")
                        {
                            child2.renderer.enabled = true;
                        }
                    }
                }
                rai = false;
            }
            if (dro == true && FdD == true && Fu2D == true)
            {
                count++;
                if (count < w1)
                {
                    audio.clip = connect;
                    audio.Play();
                }
                joinobj = ForJoin66.MdD.parent;
                tool = ForJoin66.HdD.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != ForJoin66.HdD.transform.name)
                    {
                        child.DetachChildren();
                        child.parent = joinobj;
                        if (child.tag == "Run")
                        {
                            child.renderer.enabled = true;
                            
                        }
                    }
                }
                tool = ForJoin66.Hu2D.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child1 in tool)
                {
                    if (child1.name != ForJoin66.Hu2D.transform.name)
                    {
                        child1.DetachChildren();
                        child1.parent = joinobj;
                        if (child1.tag == "Run")
                        {
                            child1.renderer.enabled = true;
                            
                        }
                    }
                }
                dro = false;
            }
            // music makes the completion sequence run only once.
            if (umb == false && bje == false && flo == false && gum == false && rai == false && dro == false && music == true)
            {
                // Pinch zoom, the back control and the hint and coin displays are turned off so
                // the view stays fixed during the win effects.
                pinch = GetComponent<PinchZoom>();
                pinch.enabled = false;
                music = false;
                back.renderer.enabled = false; back.collider.enabled = false;
                hcoin.renderer.enabled = false ;
                rajmudra.renderer.enabled = false; rajmudra.collider.enabled = false;
                bulb.renderer.enabled = false; bulb.collider.enabled = false;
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
                // Descendants of joinobj are gathered under mid, which is then centered. The
                // camera zoom and the board position are reset so the result is framed in the
                // middle of the screen.
                tool = joinobj.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in tool)
                {
                    if (child.name != mid.name)
                    {
                        child.DetachChildren();
                        child.parent = mid;
                    }
                }
                mid.position = new Vector3(0, 0, mid.position.z);
                camera.orthographicSize = 12f;
				plane.position=new Vector3(0f,0f,plane.position.z);
                light.SetBool("on", true);
                // Starts the frame timer in Update that shows the level-complete panel 181 frames
                // later.
                over = true;
               levelno= (Application.loadedLevel) + 1;
				// Same first-clear test as the coin award, so soldavik_demo is only asked to do its
				// work on a first clear.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel ) {
					
					soldavik_demo.dowork=true;
				}

				FlurryManager.logEvent("Level "+lno);
				var query = ParseObject.GetQuery ("UserDataTable")
						.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				// The totals are read into locals before the query so the callback writes the
				// values held at this moment. ContinueWith runs once the lookup of the current
				// user's row completes, and it updates that row's two counts.
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync ().ContinueWith (t => {
					ParseObject obj =  t.Result;
					obj ["total_coin_count"] = totalCoins;
					obj ["total_hint_used_count"] = totalHints;
					obj.SaveAsync();
				});
            }
        }
  
        /// <summary>
        /// Recomputes the alignment flag of each piece in every pending group from values held by
        /// ForJoin66. A piece counts as aligned when its D value is under 0.6, the collider of its
        /// H entry has the expected name, and that collider lies exactly on the matching M
        /// transform: the same x for gum, rai and dro, the same y for umb, bje and flo. Any failed
        /// test sets the flag false, so dragging a piece away un-aligns it.
        /// </summary>
        void JoiningFlag()
        {
            if (gum == true)
            {
                if (ForJoin66.DuD < 0.6f && ForJoin66.HuD.collider.name == "m2")
                {
                    // This is an exact float comparison, and ObjEnded's rounding puts released
                    // pieces on whole-unit values.
                    if (ForJoin66.HuD.collider.transform.position.x == ForJoin66.MuD.position.x)
                    {
                        FuD = true;
                    }
                    else
                    {
                        FuD = false;
                    }
                }
                else
                {
                    FuD = false;
                }
                if (ForJoin66.DoD < 0.6f && ForJoin66.HoD.collider.name == "o2")
                {
                    if (ForJoin66.HoD.collider.transform.position.x == ForJoin66.MoD.position.x)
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
            }
            if (rai == true)
            {
                if (ForJoin66.DaD < 0.6f && ForJoin66.HaD.collider.name == "i2")
                {
                    if (ForJoin66.HaD.collider.transform.position.x == ForJoin66.MaD.position.x)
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
                if (ForJoin66.DnD < 0.6f && ForJoin66.HnD.collider.name == "c")
                {
                    if (ForJoin66.HnD.collider.transform.position.x == ForJoin66.MnD.position.x)
                    {
                        FnD = true;
                    }
                    else
                    {
                        FnD = false;
                    }
                }
                else
                {
                    FnD = false;
                }
                if (ForJoin66.Do3D < 0.6f && ForJoin66.Ho3D.collider.name == "a2")
                {
                    if (ForJoin66.Ho3D.collider.transform.position.x == ForJoin66.Mo3D.position.x)
                    {
                        Fo3D = true;
                    }
                    else
                    {
                        Fo3D = false;
                    }
                }
                else
                {
                    Fo3D = false;
                }
            }
            if (dro == true)
            {
                if (ForJoin66.DdD < 0.6f && ForJoin66.HdD.collider.name == "r4")
                {
                    if (ForJoin66.HdD.collider.transform.position.x == ForJoin66.MdD.position.x)
                    {
                        FdD = true;
                    }
                    else
                    {
                        FdD = false;
                    }
                }
                else
                {
                    FdD = false;
                }
                if (ForJoin66.Du2D < 0.6f && ForJoin66.Hu2D.collider.name == "g3")
                {
                    if (ForJoin66.Hu2D.collider.transform.position.x == ForJoin66.Mu2D.position.x)
                    {
                        Fu2D = true;
                    }
                    else
                    {
                        Fu2D = false;
                    }
                }
                else
                {
                    Fu2D = false;
                }
            }
            if (umb == true)
            {
                if (ForJoin66.DmR < 0.6f && ForJoin66.HmR.collider.name == "b")
                {
                    // Groups umb, bje and flo compare y instead of x.
                    if (ForJoin66.HmR.collider.transform.position.y == ForJoin66.MmR.position.y)
                    {
                        FmR = true;
                    }
                    else
                    {
                        FmR = false;
                    }
                }
                else
                {
                    FmR = false;
                }
                if (ForJoin66.DeR < 0.6f && ForJoin66.HeR.collider.name == "l")
                {
                    if (ForJoin66.HeR.collider.transform.position.y == ForJoin66.MeR.position.y)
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
                    FeR = false;
                }
            }
            if (bje == true)
            {
                if (ForJoin66.De2R < 0.6f && ForJoin66.He2R.collider.name == "r3")
                {
                    if (ForJoin66.He2R.collider.transform.position.y == ForJoin66.Me2R.position.y)
                    {
                        Fe2R = true;
                    }
                    else
                    {
                        Fe2R = false;
                    }
                }
                else
                {
                    Fe2R = false;
                }
                if (ForJoin66.DiR < 0.6f && ForJoin66.HiR.collider.name == "n")
                {
                    if (ForJoin66.HiR.collider.transform.position.y == ForJoin66.MiR.position.y)
                    {
                        FiR = true;
                    }
                    else
                    {
                        FiR = false;
                    }
                }
                else
                {
                    FiR = false;
                }
            }
       

            if (flo == true)
            {
                if (ForJoin66.Do3R < 0.6f && ForJoin66.Ho3R.collider.name == "o4")
                {
                    if (ForJoin66.Ho3R.collider.transform.position.y == ForJoin66.Mo3R.position.y)
                    {
                        Fo3R = true;
                    }
                    else
                    {
                        Fo3R = false;
                    }
                }
                else
                {
                    Fo3R = false;
                }
            }

        }
        /// <summary>
        /// Transform being touched. It is set on Began and used by every later phase and by
        /// ObjEnded.
        /// </summary>
        private Transform t;

         /// <summary>
         /// Frame counter and arming flag for the delayed Join that starts when a touch ends.
         /// </summary>
         int wait = 0;
         bool w = false;
         /// <summary>
         /// connect plays on each of the first five merges, and success plays when the level is
         /// solved.
         /// </summary>
         public AudioClip connect,success;
}

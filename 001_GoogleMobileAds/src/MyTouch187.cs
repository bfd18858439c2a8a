/*
 * Runs a one-finger drag puzzle. A touch on a piece lifts it to z -2 and moves it with the finger;
 * on release the piece snaps to whole-unit x and y and drops to z -1. A touch on the board plane
 * pans the board, within limits set by the camera's orthographic size. Six frames after each
 * release, Update calls Join, which uses JoiningFlag's tests against ForJoin187 to attach each of
 * five piece groups once all its slots line up. When all five static group flags are false, Join
 * plays the completion effects and sends coin and hint totals to a Parse table. Update then waits
 * 180 more frames before showing LevelComplete and stops new drags.
 */
using UnityEngine;
using Parse;

public class MyTouch187 : MonoBehaviour
{

	/// <summary>
	/// Index of the last entry written to pos for the current drag; -1 means nothing has been
	/// recorded yet.
	/// </summary>
	private int i=-1;
	/// <summary>
	/// Join plays the connect clip only while count is below this value.
	/// </summary>
	private int w1=5;
	/// <summary>
	/// Distinct positions a piece passes through while dragged, in order; ObjEnded steps back along
	/// this path when NewRay.flag is set.
	/// </summary>
	Vector3[] pos=new Vector3[5000];

	/// <summary>
	/// Slot flags set by JoiningFlag. Fa1R, FuR and FzR belong to rap; Fa2R and Fi3R to jas; FrD to
	/// ari; Fi1D, Fe1D and Fl2D to cin; Fn1D and FhD to sno. Join attaches a group only when all of
	/// its flags are true.
	/// </summary>
	bool Fa1R, FuR, FzR;	
	bool Fa2R, Fi3R;
	bool FrD;
	bool Fi1D,Fe1D,Fl2D;
	bool Fn1D,FhD;

	/// <summary>
	/// True while a group is still unjoined. Start sets all five true and Join clears each one
	/// once. All five false means the puzzle is solved.
	/// </summary>
	public static bool rap,jas,ari,cin,sno;
	/// <summary>
	/// Index into pos that ObjEnded reads; it equals i after the last recorded move and is -1 for a
	/// drag with no recorded path.
	/// </summary>
	int j;

	/// <summary>
	/// Guards the completion block in Join so that it runs only once.
	/// </summary>
	bool music=false;

	/// <summary>
	/// scanPos is the object's position at touch start, screenPoint holds its screen depth, and
	/// offset keeps the grabbed point under the finger.
	/// </summary>
	Vector3 scanPos, offset, screenPoint;
	Vector3 TempPos;

	Vector3 q;
	float l;
	Transform t;

	Vector3 Border;
	bool isdown;
	/// <summary>
	/// False from the moment two or more fingers are down, and true again only when no finger is
	/// touching.
	/// </summary>
	bool mov;

	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	
	float dist;

	/// <summary>
	/// over starts Update's completion timer; work must be true for any drag to begin or continue.
	/// </summary>
	public static bool over,work;
	int timer;
	/// <summary>
	/// Receives every piece when the puzzle completes, then is centred.
	/// </summary>
	public Transform mid;
		
	public static int levelno;

	/// <summary>
	/// count holds the number of groups joined so far; wait counts frames since a release while w
	/// is raised.
	/// </summary>
	int count;
	int wait;
	bool w;

	public AudioClip connect;
	public AudioClip success;

	GameObject back,hcoin,bulb,rajmudra;

	/// <summary>
	/// Scene index captured in Start and sent with the analytics event.
	/// </summary>
	int lno;

	int coin;
	Animator light;

	void Start ()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();

		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
	
		// All five groups start unjoined and no slot starts matched.
		rap = jas = ari = cin = sno = true;
		Fa1R=FuR=FzR=Fa2R=Fi3R=FrD=Fi1D=Fe1D=Fl2D=Fn1D=FhD=false;
		music = true;

		lno = Application.loadedLevel;
		print(lno);

		// The end-of-level particles stay off and hidden until Join enables them.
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

		light.SetBool ("on", false);
		over=false;
		timer=0;
		work=true;
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		// Another script raises incr_coin. Coins are credited only while the stored LevelCount is
		// at most this scene's index. Example: in scene 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4, so replaying scene 3 later credits nothing.
		if(soldavik_demo.incr_coin==true)
		{
			levelno = Application.loadedLevel+1;
			
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// w is raised when a touch ends. Because that happens after these checks, wait reaches 6
		// on the sixth following frame, and only then does Join run.
		if(w ==true)
		{
			wait++;
		}
		if(wait>5)
		{
			Join ();
			wait=0;
			w=false;
		}
		// Join raises over at completion. Once timer reaches 181, the LevelComplete animator is
		// switched on and work goes false, so no drag can start.
		if(over==true)
		{
			timer++;
		}
		if(timer>180)
		{
			over=false;
			work=false;

			level.GetComponent<Animator>().SetBool("on",true);
  			onhit.isadd=true;
		}
		// A second finger blocks dragging until every finger has lifted. A two-finger gesture
		// therefore never moves a piece, even after one finger leaves.
		int numberOfTouches = Input.touchCount;
		if(numberOfTouches==0)
		{
			mov=true;
		}
		if(numberOfTouches>=2)
		{
			mov=false;
		}
		// With every group joined the puzzle is done, and touches are ignored here.
		if(rap==false && jas==false && ari==false && cin==false && sno==false)
		{

		}
		else
		{
			if(mov && work)
			{
			if (numberOfTouches == 1) 
			{
				Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Began) 
				{			
					Ray ray=Camera.main.ScreenPointToRay(touch.position );
					RaycastHit hit;
					g=null;
					if(Physics.Raycast(ray,out hit))
					{
						g=hit.collider.gameObject;
						// These colliders are the board edges and menu buttons; touching them
						// starts no drag. Note that g and t keep their values from the Began hit,
						// so the Moved, Stationary and Ended phases act on what this touch picked.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" &&
						   g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							t=g.transform.parent;
							// A new drag discards the path recorded for the previous one.
							i=j=-1;
							print(t.name);
							if(t.name==("Pause") || t.name==("LevelComplete") || t.name==("Camera")||
							   t.name==("Question") || t.name==("Coins") || t.name==("Hint") || t.name==("ref") || t.name==("loading"))
							{
								// Parents that are panels or the camera are not moved; their
								// position is written back unchanged.
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								// Held pieces sit at z -2; ObjEnded lowers them to -1 on release.
								t.position=new Vector3(t.position.x,t.position.y,-2.0f);
								ObjBegan(t);
							}
						}
						// The plane's parent is dragged. ObjMove applies the zoom-based limits
						// only when that parent is named GameObject.
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				if(g!=null && touch.phase==TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" &&
					   g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name==("Pause") || t.name==("LevelComplete") || t.name==("Camera")||
						   t.name==("Question") || t.name==("Coins") || t.name==("Hint") || t.name==("ref") || t.name==("loading"))
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
				}
				// Stationary reuses the same touch point, so a piece lands where it already is and
				// ObjMove appends no new path entry.
				if(g!=null && touch.phase==TouchPhase.Stationary)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" &&
					   g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name==("Pause") || t.name==("LevelComplete") || t.name==("Camera")||
						   t.name==("Question") || t.name==("Coins") || t.name==("Hint") || t.name==("ref") || t.name==("loading"))
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2.0f);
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
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" &&
					   g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name==("Pause") || t.name==("LevelComplete") || t.name==("Camera")||
						   t.name==("Question") || t.name==("Coins") || t.name==("Hint") || t.name==("ref") || t.name==("loading"))
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2.0f);
							ObjEnded(t);
						}
					}
					if(g.name=="Plane")
					{
						ObjEnded(t);
					}
					// Join is deferred through the wait counter rather than called here.
					w=true;
				}
			}
			}
		}
	}

	void ObjBegan(Transform t1)
	{
		// Saves the start position and the gap between the object and the touch's world point at
		// the object's screen depth. ObjMove adds this gap back, so the object keeps its grab
		// point instead of jumping its pivot to the finger.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);	
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch (0).position.x,Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	void ObjMove(Transform t1)
	{
		// Uses the depth saved by ObjBegan, so the object stays in the same plane relative to the
		// camera.
		Vector3 mousePosScreen = new Vector3(Input.GetTouch (0).position.x,Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 mousePosWorld = Camera.main.ScreenToWorldPoint(mousePosScreen) +offset;

		// A smaller orthographic size allows more panning. At size 12.5, x and y are limited to
		// ±3; at 10.5, x to ±4 and y to ±5; from just above 14.4 up to 15, both are held at 0.
		// Outside 8 to 15 no band matches, so the board does not move.
		if(t1.name==("GameObject"))
				{
					if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
					{
						if(mousePosWorld.x>0)
						{
							mousePosWorld.x=0;
						}
						if(mousePosWorld.x<-0)
						{
							mousePosWorld.x=-0;
						}
						if(mousePosWorld.y>0)
						{
							mousePosWorld.y=0;
						}
						if(mousePosWorld.y<-0)
						{
							mousePosWorld.y=-0;
						}
						t1.position=mousePosWorld;
					}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(mousePosWorld.x>1)
				{
					mousePosWorld.x=1;
				}
				if(mousePosWorld.x<-1)
				{
					mousePosWorld.x=-1;
				}
				if(mousePosWorld.y>1)
				{
					mousePosWorld.y=1;
				}
				if(mousePosWorld.y<-1)
				{
					mousePosWorld.y=-1;
				}
				t1.position=mousePosWorld;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(mousePosWorld.x>2)
				{
					mousePosWorld.x=2;
				}
				if(mousePosWorld.x<-2)
				{
					mousePosWorld.x=-2;
				}
				if(mousePosWorld.y>2)
				{
					mousePosWorld.y=2;
				}
				if(mousePosWorld.y<-2)
				{
					mousePosWorld.y=-2;
				}
				t1.position=mousePosWorld;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(mousePosWorld.x>3)
				{
					mousePosWorld.x=3;
				}
				if(mousePosWorld.x<-3)
				{
					mousePosWorld.x=-3;
				}
				if(mousePosWorld.y>3)
				{
					mousePosWorld.y=3;
				}
				if(mousePosWorld.y<-3)
				{
					mousePosWorld.y=-3;
				}
				t1.position=mousePosWorld;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(mousePosWorld.x>3)
				{
					mousePosWorld.x=3;
				}
				if(mousePosWorld.x<-3)
				{
					mousePosWorld.x=-3;
				}
				if(mousePosWorld.y>4)
				{
					mousePosWorld.y=4;
				}
				if(mousePosWorld.y<-4)
				{
					mousePosWorld.y=-4;
				}
				t1.position=mousePosWorld;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(mousePosWorld.x>4)
				{
					mousePosWorld.x=4;
				}
				if(mousePosWorld.x<-4)
				{
					mousePosWorld.x=-4;
				}
				if(mousePosWorld.y>5)
				{
					mousePosWorld.y=5;
				}
				if(mousePosWorld.y<-5)
				{
					mousePosWorld.y=-5;
				}
				t1.position=mousePosWorld;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(mousePosWorld.x>4)
				{
					mousePosWorld.x=4;
				}
				if(mousePosWorld.x<-4)
				{
					mousePosWorld.x=-4;
				}
				if(mousePosWorld.y>6)
				{
					mousePosWorld.y=6;
				}
				if(mousePosWorld.y<-6)
				{
					mousePosWorld.y=-6;
				}
				t1.position=mousePosWorld;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(mousePosWorld.x>5)
				{
					mousePosWorld.x=5;
				}
				if(mousePosWorld.x<-5)
				{
					mousePosWorld.x=-5;
				}
				if(mousePosWorld.y>7)
				{
					mousePosWorld.y=7;
				}
				if(mousePosWorld.y<-7)
				{
					mousePosWorld.y=-7;
				}
				t1.position=mousePosWorld;
			}
		}
		else
		{
			t1.position = mousePosWorld;
			// While NewRay.flag is false, each new distinct position is appended to pos, and the
			// first call of a drag always stores one. Example: positions a, a, b give pos[0]=a,
			// pos[1]=b and i=j=1.
			if(NewRay.flag==false)
			{
				if(i==-1)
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

			// Slot flags are re-evaluated on every move, so they follow the piece as it is
			// dragged.
			JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Mathf.Round sends halves to the even neighbour: 2.5 becomes 2 and 3.5 becomes 4.
		float angleRounded = Mathf.Round (t1.position.x);
		float angleRounded1 = Mathf.Round (t1.position.y);
		
		if(t1.name==("GameObject"))
		{
			t1.position=new Vector3(angleRounded, angleRounded1,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// The block after this one sets z to -1 in every branch, overriding the -2 set here.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
				}
			}
			else
			{
				t1.position=new Vector3(angleRounded,angleRounded1,-2.0f);
			}
			// With NewRay.flag set, the piece goes back two entries along its path, or to its
			// start position if that runs out. Example: j=5 lands on pos[3] rounded; j=1 or j=0
			// lands on scanPos.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1.0f);
					NewRay.doray=false;
				}
				else
				{
					// j is decremented before it is read. At -1 it goes back to where the drag began.
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
					if(NewRay.flag==true)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1.0f);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
						}
					}

					NewRay.doray=false;
				}
			}
			else
			{
				// t is the transform Update passed in as t1, so this keeps the snapped x and y and
				// only lowers z.
				t1.position=new Vector3(t1.position.x,t.position.y,-1.0f);
				NewRay.doray=false;
			}
		}
	}
	void Join()
	{
		// The plane is the fallback. Each group joined in this call replaces it with its own M
		// parent, and the completion block reparents from the last one.
		Transform joinParent=plane;
		// Refreshes the slot flags from the positions ObjEnded has just snapped.
		JoiningFlag();
		JoiningFlag();

		if(rap==true)
		{
			if(Fa1R==true)
			{
				if(FuR==true)
				{
					if(FzR==true)
					{
						// Each group joins once, so count reaches 5 only on the fifth join. With
						// w1 at 5, the first four joins play connect and the last plays only
						// success.
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}

						joinParent=(ForJoin187.Ma1R.parent);

						// GetComponentsInChildren includes the root itself, which the name test
						// skips. Every other descendant is flattened and moved under joinParent,
						// so dragging any of them later drags the whole group. Children tagged Run
						// are made visible.
						Transform[] allChildren = ForJoin187.Ha1R.transform.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren)
						{
							if(child.name!=((ForJoin187.Ha1R.transform).name))
							{
								child.DetachChildren();
								child.parent=joinParent;

								if(child.tag==("Run"))
								{
									child.renderer.enabled=true;
								}
							}
						}

						allChildren = ForJoin187.HuR.transform.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren)
						{
							if(child.name!=(ForJoin187.HuR.transform).name)
							{
								child.DetachChildren();
								child.parent=joinParent;

								// This group reveals children tagged RunR rather than Run.
								if(child.tag==("RunR"))
								{
									child.renderer.enabled=true;
								}
							}
						}

						allChildren = ForJoin187.HzR.transform.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren)
						{
							if(child.name!=(ForJoin187.HzR.transform).name)
							{
								child.DetachChildren();
								child.parent=joinParent;

								if(child.tag==("Run"))
								{
									child.renderer.enabled=true;
								}
							}
						}
						rap=false;
					}
				}
			}
		}

		if(jas==true)
		{
			if(Fa2R==true)
			{
				if(Fi3R==true)
				{
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					joinParent=(ForJoin187.Ma2R.parent);

					Transform[] allChildren = ForJoin187.Ha2R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform child in allChildren)
					{
						if(child.name!=(ForJoin187.Ha2R.transform).name)
						{
							child.DetachChildren();
							child.parent=joinParent;
							
							if(child.tag==("Run"))
							{
								child.renderer.enabled=true;
							}
						}
					}

					allChildren = ForJoin187.Hi3R.transform.GetComponentsInChildren<Transform>();
					foreach(Transform child in allChildren)
					{
						if(child.name!=(ForJoin187.Hi3R.transform).name)
						{
							child.DetachChildren();
							child.parent=joinParent;
							
							if(child.tag==("Run"))
							{
								child.renderer.enabled=true;
							}
						}
					}

					jas=false;
				}
			}
		}
		if(ari==true)
		{
			if(FrD==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip=connect;
					audio.Play();
				}
				joinParent=(ForJoin187.MrD.parent);
				
				Transform[] allChildren = ForJoin187.HrD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in allChildren)
				{
					if(child.name!=(ForJoin187.HrD.transform).name)
					{
						child.DetachChildren();
						child.parent=joinParent;
						
						if(child.tag==("Run"))
						{
							child.renderer.enabled=true;
						}
					}
				}
				
				ari=false;
			}
		}

		if(cin==true)
		{
			if(Fi1D==true)
			{
				if(Fe1D==true)
				{
					if(Fl2D==true)
					{
						count++;
						if(count<w1)
						{
							audio.clip=connect;
							audio.Play();
						}
						joinParent=(ForJoin187.Mi1D.parent);

						Transform[] allChildren = ForJoin187.Hi1D.transform.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren)
						{
							if(child.name!=(ForJoin187.Hi1D.transform).name)
							{
								child.DetachChildren();
								child.parent=joinParent;

								if(child.tag==("Run"))
								{
									child.renderer.enabled=true;
								}
							}
						}

						allChildren = ForJoin187.He1D.transform.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren)
						{
							if(child.name!=(ForJoin187.He1D.transform).name)
							{
								child.DetachChildren();
								child.parent=joinParent;

								if(child.tag==("Run"))
								{
									child.renderer.enabled=true;
								}
							}
						}
						
						allChildren = ForJoin187.Hl2D.transform.GetComponentsInChildren<Transform>();
						foreach(Transform child in allChildren)
						{
							if(child.name!=(ForJoin187.Hl2D.transform).name)
							{
								child.DetachChildren();
								child.parent=joinParent;

								if(child.tag==("Run"))
								{
									child.renderer.enabled=true;
								}
							}
						}
						cin=false;
					}
				}
			}
		}
		if(sno==true)
		{
			if(Fn1D==true)
			{
				if(FhD==true)
				{
					count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					joinParent=(ForJoin187.Mn1D.parent);

					Transform[] allChildren = ForJoin187.Hn1D.transform.GetComponentsInChildren<Transform>();
					foreach(Transform child in allChildren)
					{
						if(child.name!=(ForJoin187.Hn1D.transform).name)
						{
							child.DetachChildren();
							child.parent=joinParent;

							if(child.tag==("Run"))
							{
								child.renderer.enabled=true;
							}
						}
					}

					allChildren = ForJoin187.HhD.transform.GetComponentsInChildren<Transform>();
					foreach(Transform child in allChildren)
					{
						if(child.name!=(ForJoin187.HhD.transform).name)
						{
							child.DetachChildren();
							child.parent=joinParent;
							
							if(child.tag==("Run"))
							{
								child.renderer.enabled=true;
							}
						}
					}
					sno=false;
				}
			}
		}
		// The first call that finds every group joined runs this block; clearing music keeps it
		// from running again.
		if(rap==false && jas==false && ari==false && cin==false && sno==false && music==true)
		{
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;

			// The previous, hrajmudra and bulb objects are hidden and their colliders turned off
			// so they take no further taps; hcoin is only hidden.
			back.renderer.enabled=false;
			back.collider.enabled=false;

			hcoin.renderer.enabled=false;

			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;

			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;


			this.gameObject.GetComponent<BackClick>().enabled=false;

			audio.clip=success;
			audio.Play();

			p.enabled=true;
			p.renderer.enabled=true;

			p1.enabled=true;
			p1.renderer.enabled=true;

			p2.enabled=true;
			p2.renderer.enabled=true;

			p3.enabled=true;
			p3.renderer.enabled=true;

			// Everything under the last joined parent moves under mid. Then mid, the board and the
			// zoom are reset so the finished layout is centred.
			Transform[] allChildren = joinParent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in allChildren)
			{
				if(child.name!=mid.name)
				{
					child.DetachChildren();
					child.parent=mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize=12.0f;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts Update's 180-frame countdown to the LevelComplete panel.
			over=true;

			levelno = Application.loadedLevel+1;
			
			// Uses the same test as the coin credit in Update, so only a first clear raises
			// soldavik_demo.dowork.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}

			// Logs this scene's index as an analytics event, then looks up the current user's row
			// to store totals.
			FlurryManager.logEvent("Level "+lno);
			var query = new ParseQuery<ParseObject>("UserDataTable")
				.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);

			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Runs on a worker thread when the lookup finishes, so the PlayerPrefs reads happen
			// before it, on the main thread. A failed or empty lookup leaves t.Result unusable
			// and the save is skipped.
			query.FirstAsync().ContinueWith (t => {
				ParseObject data=t.Result;
				
				data["total_coin_count"]=totalCoins;
				data["total_hint_used_count"]=totalHints;
				
				data.SaveAsync();
			});
		}
	}
	/// <summary>
	/// Sets each slot flag of every still-unjoined group. A flag is true only when three things
	/// hold: the slot's ForJoin187 D value is under 0.6, the collider in its H value has the
	/// expected name, and that collider shares its M transform's x (D slots) or y (R slots). A
	/// failed test clears the flag again, so moving a piece away undoes a match until its group
	/// joins. Flags of joined groups are no longer touched.
	/// </summary>
	void JoiningFlag()
	{
		if(ari==true)
		{
			// Example: DrD 0.4, a collider named i and equal x give true; DrD 0.6 gives false
			// whatever the position.
			if(ForJoin187.DrD<0.6f && ForJoin187.HrD.collider.name==("i"))
			{
				// The comparison is exact float equality; ObjEnded's rounding gives the piece
				// whole-unit coordinates to match against.
				if(ForJoin187.HrD.collider.transform.position.x==ForJoin187.MrD.position.x)
				{
					FrD=true;
				}
				else
				{
					FrD=false;
				}
			}
			else
			{
				FrD=false;
			}
		}
		if(cin==true)
		{
			if(ForJoin187.Di1D<0.6f && ForJoin187.Hi1D.collider.name==("n"))
			{
				if(ForJoin187.Hi1D.collider.transform.position.x==ForJoin187.Mi1D.position.x)
				{
					Fi1D=true;
				}
				else
				{
					Fi1D=false;
				}
			}
			else
			{
				Fi1D=false;
			}
			if(ForJoin187.De1D<0.6f && ForJoin187.He1D.collider.name==("r1"))
			{
				if(ForJoin187.He1D.collider.transform.position.x==ForJoin187.Me1D.position.x)
				{
					Fe1D=true;
				}
				else
				{
					Fe1D=false;
				}
			}
			else
			{
				Fe1D=false;
			}
			if(ForJoin187.Dl2D<0.6f && ForJoin187.Hl2D.collider.name==("l3"))
			{
				if(ForJoin187.Hl2D.collider.transform.position.x==ForJoin187.Ml2D.position.x)
				{
					Fl2D=true;
				}
				else
				{
					Fl2D=false;
				}
			}
			else
			{
				Fl2D=false;
			}
		}
		if(sno==true)
		{
			if(ForJoin187.Dn1D<0.6f && ForJoin187.Hn1D.collider.name==("o"))
			{
				if(ForJoin187.Hn1D.collider.transform.position.x==ForJoin187.Mn1D.position.x)
				{
					Fn1D=true;
				}
				else
				{
					Fn1D=false;
				}
			}
			else
			{
				Fn1D=false;
			}
			if(ForJoin187.DhD<0.6f && ForJoin187.HhD.collider.name==("i2"))
			{
				if(ForJoin187.HhD.collider.transform.position.x==ForJoin187.MhD.position.x)
				{
					FhD=true;
				}
				else
				{
					FhD=false;
				}
			}
			else
			{
				FhD=false;
			}
		}
		if(rap==true)
		{
			// R slots line up on a row, so they compare y rather than x.
			if(ForJoin187.Da1R<0.6f && ForJoin187.Ha1R.collider.name==("p"))
			{
				if(ForJoin187.Ha1R.collider.transform.position.y==ForJoin187.Ma1R.position.y)
				{
					Fa1R=true;
				}
				else
				{
					Fa1R=false;
				}
			}
			else
			{
				Fa1R=false;
			}
			if(ForJoin187.DuR<0.6f && ForJoin187.HuR.collider.name==("n"))
			{
				if(ForJoin187.HuR.collider.transform.position.y==ForJoin187.MuR.position.y)
				{
					FuR=true;
				}
				else
				{
					FuR=false;
				}
			}
			else
			{
				FuR=false;
			}
			if(ForJoin187.DzR<0.6f && ForJoin187.HzR.collider.name==("e2"))
			{
				if(ForJoin187.HzR.collider.transform.position.y==ForJoin187.MzR.position.y)
				{
					FzR=true;
				}
				else
				{
					FzR=false;
				}
			}
			else
			{
				FzR=false;
			}
		}
		if(jas==true)
		{
			if(ForJoin187.Da2R<0.6f && ForJoin187.Ha2R.collider.name==("s"))
			{
				if(ForJoin187.Ha2R.collider.transform.position.y==ForJoin187.Ma2R.position.y)
				{
					Fa2R=true;
				}
				else
				{
					Fa2R=false;
				}
			}
			else
			{
				Fa2R=false;
			}
			if(ForJoin187.Di3R<0.6f && ForJoin187.Hi3R.collider.name==("n1"))
			{
				if(ForJoin187.Hi3R.collider.transform.position.y==ForJoin187.Mi3R.position.y)
				{
					Fi3R=true;
				}
				else
				{
					Fi3R=false;
				}
			}
			else
			{
				Fi3R=false;
			}
		}
	}
}

/*
 * Runs a single-finger drag puzzle. A touch raycast picks an object, its parent is dragged in the
 * camera plane, and on release it is rounded to whole units or stepped back along its recorded
 * drag trail while NewRay.flag is set. Six frames after each release, Join refreshes the per-piece
 * match flags through JoiningFlag. For every pending group whose flags all hold, Join reparents
 * that group's children and clears one of eight public static booleans. When all eight are
 * cleared, the level-complete sequence runs, and Update then waits 180 frames before raising the
 * LevelComplete animator.
 */
using UnityEngine;
using Parse;

public class MyTouch153 : MonoBehaviour {

	/// <summary>
	/// The eight group flags. Start sets each to true, and Join clears each one once its pieces are
	/// joined. When all are false the level is solved, and Update stops reacting to touches.
	/// </summary>
	public static bool com;
	public static bool ove;
	public static bool twi;
	public static bool ump;
	public static bool piv;
	public static bool hom;
	public static bool acc;
	public static bool sta;
	/// <summary>
	/// These are the per-piece match flags that JoiningFlag recomputes. The R flags compare y
	/// coordinates and the D flags compare x coordinates. A group in Join fires only when every
	/// flag it tests is true.
	/// </summary>
	private bool Fo1R = false;
	private bool FeR = false;
	private bool FaR = false;
	private bool FvR = false;
	private bool Fc2R = false;
	private bool FiR = false;
	private bool FgR = false;
	private bool Fv1R = false;
	private bool Fm2R = false;
	private bool FoD = false;
	private bool Fe1D = false;
	private bool Fc1D = false;
	private bool Fe3D = false;
	private bool Fn1D = false;
	private bool Fi2D = false;
	private bool FtD = false;
	private bool Fi3D = false;
	/// <summary>
	/// Index into pos of the entry ObjEnded steps back from when NewRay.flag is set. A value of -1
	/// means nothing has been recorded for the current drag.
	/// </summary>
	private int j;
	private bool music;
	/// <summary>
	/// The piece's world position at touch Began. It is used to compute offset, and it is the
	/// fallback position when ObjEnded steps back past the first trail entry.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// The world-space gap between the piece and the finger at Began. ObjMove adds it back each
	/// frame so the piece keeps its grab point instead of jumping to the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// The piece's screen position at Began. Its z is reused as the depth when later touch
	/// positions are converted back to world space.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// The last position written to pos. A new entry is recorded only when the piece has moved away
	/// from it.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	/// <summary>
	/// Index of the last entry written to pos. Update resets it to -1 at each touch Began, which
	/// restarts the trail.
	/// </summary>
	private int i = -1;
	/// <summary>
	/// Join increments count before comparing it with this value. Counts 1 through 7 play the
	/// connect clip, so only the first seven joins make a sound.
	/// </summary>
	private int w1 = 8;
	/// <summary>
	/// The drag trail: distinct positions recorded by ObjMove while NewRay.flag is false. It is
	/// reused for every drag, because Began resets i instead of clearing the array.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private Transform t;
	/// <summary>
	/// Cleared whenever two or more fingers are down, so a pinch does not drag a piece. It returns
	/// to true only when no fingers remain, so lifting one finger of a pinch does not resume
	/// dragging.
	/// </summary>
	private bool mov;
	private bool isdown = false;
	private ParticleEmitter p;
	private ParticleEmitter p1;
	private ParticleEmitter p2;
	private ParticleEmitter p3;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// Set by Join when the level completes. While it is true, Update advances timer once per
	/// frame.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Cleared in Update once timer passes 180. This blocks all further drags.
	/// </summary>
	public static bool work;
	private int timer;
	private Animator light;
	/// <summary>
	/// At completion, every descendant of the last joined parent is moved under this transform, and
	/// it is then centered.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Set to the loaded level index plus one, in both Update and Join.
	/// </summary>
	public static int levelno;
	private int count;
	/// <summary>
	/// w is set when a touch ends. Update then increments wait each frame and calls Join when wait
	/// reaches 6, then resets both.
	/// </summary>
	private int wait;
	private bool w;
	public AudioClip connect;
	public AudioClip success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	private int lno;
	private int coin;
	/// <summary>
	/// Caches scene objects by their exact names; a missing name makes the following GetComponent
	/// call throw. It then marks every group pending, clears every piece flag, hides the four
	/// end-of-level emitters and switches the light animator off.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		sta=acc=hom=piv=ump=twi=ove=com=true;
		Fo1R = FeR = FaR = FvR = Fc2R = FiR = FgR = Fv1R = Fm2R = FoD = Fe1D = Fc1D = Fe3D = Fn1D = Fi2D = FtD = Fi3D = false;
		music = true;
		// Saved here so Join can build the analytics event name.
		lno = Application.loadedLevel;
		print (lno);
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count = 0;
		mov=true;
		light.SetBool("on", false);
		over = false;
		timer = 0;
		work = true;
	}
	/// <summary>
	/// Each frame this handles any coin award, the deferred Join, the completion timer, and then
	/// routes a single touch through ObjBegan, ObjMove or ObjEnded by its phase.
	/// </summary>
	void Update()
	{
		// Awards 5 coins only the first time this level is counted. With LevelCount 3 on loaded
		// level 3, coins rise by 5 and LevelCount becomes 4. Replaying level 3 later, LevelCount 4
		// is greater than 3, so nothing is added. The flag is cleared either way, so each request
		// is handled once.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}

		// Runs Join on the sixth frame after a release rather than on the release frame itself.
		if (w) {
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		if(over)
		{
			timer++;
		}
		// Shows the level-complete animator and sets onhit.isadd. Clearing over stops timer from
		// advancing, but timer is not reset here.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		// Dragging requires exactly one touch and mov still true.
		int c = Input.touchCount;
		if(c==0)
		{
			mov=true;
		}
		if(c>=2)
		{
			mov=false;
		}
		// With every group joined, touches are ignored entirely.
		if(com==false && ove == false && twi == false && ump == false && piv == false && hom == false && acc == false && sta == false)
		{
		}
		else if(mov && work && c==1)
		{
			Touch myTouch = Input.GetTouch(0);
			if(myTouch.phase == TouchPhase.Began)
			{
				// g is cleared before the raycast, so a touch that began on nothing stays inert
				// for its Moved, Stationary and Ended phases.
				Ray ray = Camera.main.ScreenPointToRay(myTouch.position);
				RaycastHit hit;
				g = null;
				if(Physics.Raycast(ray,out hit))
				{

					g = hit.collider.gameObject;
					// Hits on Plane, L, B, U, R and the menu buttons do not drag their parent
					// here. For any other hit, the parent transform is treated as the piece.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						t = g.transform.parent;
						i = j = -1;	
						print (t.name);
						// Parents that are UI panels, the camera or the loading object are left
						// unmoved; the assignment writes back the same position.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else
						{
							// A held piece sits at z = -2. ObjEnded later drops it to z = -1.
							t.position = new Vector3 (t.position.x,  t.position.y, -2);				
							ObjBegan(t);
						}
					}
					// Touching Plane drags its parent. ObjMove clamps that parent only if it is
					// named GameObject.
					if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// Moved and Stationary are handled identically, so the piece is placed from the finger
			// every frame the finger is down.
			if(g != null && myTouch.phase == TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3 (t.position.x,  t.position.y, -2);		
						ObjMove(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			if(g != null && myTouch.phase == TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3 (t.position.x,  t.position.y, -2);		
						ObjMove(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			// On release the piece is settled, and w schedules Join for six frames later, even if
			// nothing was dragged.
			if(g != null && myTouch.phase == TouchPhase.Ended)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera"|| t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3 (t.position.x,  t.position.y, -2);		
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
	/// <summary>
	/// Records the grab. The finger is converted to world space at the piece's own screen depth, so
	/// offset has almost no z part. Example: a piece at (2,3,-2) with the finger mapping to
	/// (1.5,3.2,-2) gives offset (0.5,-0.2,0).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
		if(t1.name!="GameObject")
		{
		}
	}
	
	void ObjMove(Transform t1)
	{
		// Converts the current finger position at the depth recorded in ObjBegan.
		Vector3 currentScreenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 currentPosition=Camera.main.ScreenToWorldPoint(currentScreenSpace) + offset;				
		// The transform named GameObject is panned inside a box that widens as this camera's
		// orthographic size falls. Above 14.4 up to 15 it is pinned to 0. From 14 to 14.4 the
		// bound is ±1, then ±2, ±3, and so on down to ±5 in x and ±7 in y for sizes 8 to 9.
		// Example: at size 10.5, a target of (6,-2) becomes (4,-2). Below 8 or above 15, no branch
		// moves it.
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if(currentPosition.x>0)
					currentPosition.x=0;
				if(currentPosition.x < -0)
					currentPosition.x=-0;
				if(currentPosition.y>0)
					currentPosition.y=0;
				if(currentPosition.y < -0)
					currentPosition.y=-0;
				
				t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(currentPosition.x>1)
					currentPosition.x=1;
				if(currentPosition.x < -1)
					currentPosition.x=-1;
				if(currentPosition.y>1)
					currentPosition.y=1;
				if(currentPosition.y < -1)
					currentPosition.y=-1;
				
				t1.position = currentPosition;	
			}
			else if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(currentPosition.x>2)
					currentPosition.x=2;
				if(currentPosition.x < -2)
					currentPosition.x=-2;
				if(currentPosition.y>2)
					currentPosition.y=2;
				if(currentPosition.y < -2)
					currentPosition.y=-2;
				
				t1.position = currentPosition;	
			}
			else if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(currentPosition.x>3)
					currentPosition.x=3;
				if(currentPosition.x < -3)
					currentPosition.x=-3;
				if(currentPosition.y>3)
					currentPosition.y=3;
				if(currentPosition.y < -3)
					currentPosition.y=-3;
				
				t1.position = currentPosition;	
			}
			else if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(currentPosition.x>3)
					currentPosition.x=3;
				if(currentPosition.x < -3)
					currentPosition.x=-3;
				
				if(currentPosition.y>4)
					currentPosition.y=4;
				if(currentPosition.y < -4)
					currentPosition.y=-4;
				
				t1.position = currentPosition;	
			}
			else if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(currentPosition.x>4)
					currentPosition.x=4;
				if(currentPosition.x < -4)
					currentPosition.x=-4;
				
				if(currentPosition.y>5)
					currentPosition.y=5;
				if(currentPosition.y < -5)
					currentPosition.y=-5;
				
				t1.position = currentPosition;	
			}
			else if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(currentPosition.x>4)
					currentPosition.x=4;
				if(currentPosition.x < -4)
					currentPosition.x=-4;
				
				if(currentPosition.y>6)
					currentPosition.y=6;
				if(currentPosition.y < -6)
					currentPosition.y=-6;
				
				t1.position = currentPosition;	
			}
			else if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(currentPosition.x>5)
					currentPosition.x=5;
				if(currentPosition.x < -5)
					currentPosition.x=-5;
				
				if(currentPosition.y>7)
					currentPosition.y=7;
				if(currentPosition.y < -7)
					currentPosition.y=-7;
				
				t1.position = currentPosition;	
			}
		}
		else
		{
			// Other pieces follow the finger without limits. While NewRay.flag is false, each new
			// distinct position is appended to pos and j follows the newest entry, giving ObjEnded
			// a trail to step back along.
			t1.position = currentPosition;	
			if(!NewRay.flag)
			{
				if(i==-1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position!=TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}		
				j=i;
			}
			// The match flags are refreshed on every drag frame, not only in Join.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Settles a released piece. The transform named GameObject snaps to whole units at its own z.
	/// Any other piece snaps to whole units, or returns to its trail when NewRay.flag is set, and
	/// then ends at z = -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// Mathf.Round returns the even integer on a .5 tie, so 2.5 becomes 2 and 3.5 becomes 4.
		float r = Mathf.Round(t1.position.x);
		float s = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position = new Vector3(r,s,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// While the flag is set, the drop point is discarded. The piece goes back to its start
			// (j = -1) or to the rounded newest trail entry.
			if(NewRay.flag)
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
				t1.position = new Vector3 (r, s, -2);
			}
			// The second pass steps back up to two trail entries at z = -1. Falling past the first
			// entry lands on scanPos. Example: with entries 0 through 4 (j = 4), j becomes 3 and
			// then 2, and the piece lands at the rounded pos[2]. With j = 0, it lands on scanPos.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					// NewRay.doray is cleared on every release path for a non-background piece.
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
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
				// Without the flag, the piece keeps its rounded spot and is dropped to z = -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// Joins every pending group whose piece flags all hold, then runs the completion sequence once
	/// all groups are done. par starts as plane and ends as the parent of the last group joined in
	/// this call.
	/// </summary>
	void Join()
	{
		Transform par=plane;
		// The flags are refreshed twice before any group is tested.
		JoiningFlag ();
		JoiningFlag ();
		Transform[] k;
		// Each group block increments count, plays the connect clip for the first seven joins, and
		// moves the descendants of each hit object under the parent of the group's first M target.
		// It then clears the group flag so the group never joins again.
		if(ump==true && Fm2R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.Mm2R.parent;
			// GetComponentsInChildren includes the hit object itself, which the name check skips.
			// DetachChildren flattens the nesting so each descendant becomes a direct child of
			// par.
			k=ForJoin153.Hm2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hm2R.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					// Only children with the matching tag have their renderers turned on. The D
					// groups use RunU, RunD, RunL or RunR depending on the piece.
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.HiR.transform.GetComponentsInChildren<Transform>();
			ump=false;
		}
		if(com==true&&Fo1R==true&&FeR==true&&FaR==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.Mo1R.parent;
			k=ForJoin153.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Ho1R.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HeR.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HaR.transform.name)
				{
					e.DetachChildren();
					e.parent=par;	
					if(e.tag=="Run")
						e.renderer.enabled=true;
					}
			}
			com=false;
		}
		if(ove==true && FvR==true && Fc2R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.MvR.parent;
			k=ForJoin153.HvR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HvR.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.Hc2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hc2R.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			ove=false;
		}
		if(twi==true && FiR==true && FgR==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.MiR.parent;
			k=ForJoin153.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HiR.transform.name)
				{
					e.DetachChildren();
					e.parent=par;	
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.HgR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HgR.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			twi=false;
		}
		if(ump==true && Fm2R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.Mm2R.parent;
			k=ForJoin153.Hm2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hm2R.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			ump=false;
		}
		if(piv==true && Fv1R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.Mv1R.parent;
			k=ForJoin153.Hv1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hv1R.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			piv=false;
		}
		// In this group, the first hit's RunU children and the second hit's RunD children are
		// shown.
		if(hom==true && FoD==true && Fe1D==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.MoD.parent;
			k=ForJoin153.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HoD.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="RunU")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.He1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.He1D.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="RunD")
						e.renderer.enabled=true;
				}
			}
			hom=false;
		}
		// This group needs all four of its piece flags true before it joins.
		if(acc==true && Fc1D==true && Fe3D==true && Fn1D==true && Fi2D==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.Mc1D.parent;
			k=ForJoin153.Hc1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hc1D.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="RunL")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.He3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.He3D.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hn1D.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="RunR")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hi2D.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="RunU")
						e.renderer.enabled=true;
				}
			}
			acc=false;
		}
		if(sta==true && FtD==true && Fi3D==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin153.MtD.parent;
			k=ForJoin153.HtD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.HtD.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			k=ForJoin153.Hi3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform e in k)
			{
				if(e.name!=ForJoin153.Hi3D.transform.name)
				{
					e.DetachChildren();
					e.parent=par;
					if(e.tag=="Run")
						e.renderer.enabled=true;
				}
			}
			sta=false;
		}
		// Completion runs only once, because music is cleared here. Pinch zoom, the back button,
		// the coin and hint objects and BackClick are disabled, the success clip plays and all
		// four emitters start.
		if(com==false && ove==false && twi==false && ump==false && piv==false && hom==false && acc==false && sta==false && music == true)
		{
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music = false;
		
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;

			gameObject.GetComponent<BackClick> ().enabled = false;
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
			// Everything under par, except an object named like mid, is regrouped under mid. mid
			// and plane are then centered, and the camera size is set to 12, which is inside the
			// ±3 pan band in ObjMove.
			Transform[] tt=par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform v in tt)
			{
				if(v.name!=mid.name)
				{
					v.DetachChildren();
					v.parent=mid;
				}
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
			// soldavik_demo.dowork is raised only when this level has not been counted yet, using
			// the same LevelCount test as Update.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			// The event is named from the level index saved in Start, for example "Level 5".
			FlurryManager.logEvent("Level "+lno);
			// The totals are read here, so the Parse continuation writes these values. It
			// overwrites the coin and hint totals on the first UserDataTable row whose user_name
			// matches the current user.
			int savedCoins = PlayerPrefs.GetInt("coins");
			int savedHints = PlayerPrefs.GetInt("total_hint_used_count");
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			query.FirstAsync().ContinueWith(t =>
				{
					ParseObject firstObject = t.Result;
					firstObject["total_coin_count"] = savedCoins;
					firstObject["total_hint_used_count"] = savedHints;
					firstObject.SaveAsync();
				});
		}
	}
	/// <summary>
	/// For each pending group, a piece flag is set true only when its ForJoin153 D value is below
	/// 0.6, its H collider has the expected name, and that collider's x (D pieces) or y (R pieces)
	/// exactly equals its M target's. Example: DoD 0.4, collider named m, both x = 3 gives FoD
	/// true; x 3 against 3.01 gives false. Flags of already joined groups are left unchanged.
	/// </summary>
	void JoiningFlag()
	{
		if(hom==true)
		{	
			if(ForJoin153.DoD < 0.6 && ForJoin153.HoD.collider.name=="m")
			{
				if(ForJoin153.HoD.collider.transform.position.x==ForJoin153.MoD.position.x)
				{	
					FoD=true;
				}
				else
				{
					FoD=false;
				}
			}
			else
			{
				FoD=false;
			}
			if(ForJoin153.De1D < 0.6 && ForJoin153.He1D.collider.name=="r")
			{
				if(ForJoin153.He1D.collider.transform.position.x==ForJoin153.Me1D.position.x)
					Fe1D=true;
				else
					Fe1D=false;
			}
			else
				Fe1D=false;
		}
		if(acc==true)
		{	
			if(ForJoin153.Dc1D < 0.6 && ForJoin153.Hc1D.collider.name=="c3")
			{
				if(ForJoin153.Hc1D.collider.transform.position.x==ForJoin153.Mc1D.position.x)
					Fc1D=true;
				else
					Fc1D=false;
			}
			else
				Fc1D=false;			
			if(ForJoin153.De3D < 0.6 && ForJoin153.He3D.collider.name=="l")
			{
				if(ForJoin153.He3D.collider.transform.position.x==ForJoin153.Me3D.position.x)
					Fe3D=true;
				else
					Fe3D=false;
			}
			else
				Fe3D=false;			
			if(ForJoin153.Dn1D < 0.6 && ForJoin153.Hn1D.collider.name=="t1")
			{
				if(ForJoin153.Hn1D.collider.transform.position.x==ForJoin153.Mn1D.position.x)
					Fn1D=true;
				else
					Fn1D=false;
			}
			else
				Fn1D=false;
			if(ForJoin153.Di2D < 0.6 && ForJoin153.Hi2D.collider.name=="o4")
			{
				if(ForJoin153.Hi2D.collider.transform.position.x==ForJoin153.Mi2D.position.x)
					Fi2D=true;
				else
					Fi2D=false;
			}
			else
				Fi2D=false;
		}
		if(sta==true)
		{		
			if(ForJoin153.DtD < 0.6 && ForJoin153.HtD.collider.name=="a2")
			{
				if(ForJoin153.HtD.collider.transform.position.x==ForJoin153.MtD.position.x)
					FtD=true;
				else
					FtD=false;
			}
			else
				FtD=false;
			if(ForJoin153.Di3D < 0.6 && ForJoin153.Hi3D.collider.name=="u1")
			{
				if(ForJoin153.Hi3D.collider.transform.position.x==ForJoin153.Mi3D.position.x)
					Fi3D=true;
				else
					Fi3D=false;
			}
			else
				Fi3D=false;
		}
		// The R pieces match on equal y instead of equal x.
		if(com==true)
		{		
			if(ForJoin153.Do1R < 0.6 && ForJoin153.Ho1R.collider.name=="m")
			{
				if(ForJoin153.Ho1R.collider.transform.position.y==ForJoin153.Mo1R.position.y)
				{	
					Fo1R=true;
				}
				else
				{
					Fo1R=false;
				}
			}
			else
			{
				Fo1R=false;
			}
			if(ForJoin153.DeR < 0.6 && ForJoin153.HeR.collider.name=="b")
			{
				if(ForJoin153.HeR.collider.transform.position.y==ForJoin153.MeR.position.y)
				{	
					FeR=true;
				}
				else
				{
					FeR=false;
				}
			}
			else
			{
				FeR=false;
			}
			if(ForJoin153.DaR < 0.6 && ForJoin153.HaR.collider.name=="c1")
			{
				if(ForJoin153.HaR.collider.transform.position.y==ForJoin153.MaR.position.y)
				{	
					FaR=true;
				}
				else
				{
					FaR=false;
				}
			}
			else
			{
				FaR=false;
			}
		}
		if(ove==true)
		{		
			if(ForJoin153.DvR < 0.6 && ForJoin153.HvR.collider.name=="e2")
			{
				if(ForJoin153.HvR.collider.transform.position.y==ForJoin153.MvR.position.y)
				{	
					FvR=true;
				}
				else
				{
					FvR=false;
				}
			}
			else
			{
				FvR=false;
			}
			if(ForJoin153.Dc2R < 0.6 && ForJoin153.Hc2R.collider.name=="o3")
			{
				if(ForJoin153.Hc2R.collider.transform.position.y==ForJoin153.Mc2R.position.y)
				{
					
					Fc2R=true;
				}
				else
				{
					Fc2R=false;
				}
			}
			else
			{
				Fc2R=false;
			}
		}
		if(twi==true)
		{		
			if(ForJoin153.DiR < 0.6 && ForJoin153.HiR.collider.name=="l1")
			{
				if(ForJoin153.HiR.collider.transform.position.y==ForJoin153.MiR.position.y)
				{
					FiR=true;
				}
				else
				{
					FiR=false;
				}
			}
			else
			{
				FiR=false;
			}
			if(ForJoin153.DgR < 0.6 && ForJoin153.HgR.collider.name=="h1")
			{
				if(ForJoin153.HgR.collider.transform.position.y==ForJoin153.MgR.position.y)
				{				
					FgR=true;
				}
				else
				{
					FgR=false;
				}
			}
			else
			{
				FgR=false;
			}
		}
		if(piv==true)
		{		
			if(ForJoin153.Dv1R < 0.6 && ForJoin153.Hv1R.collider.name=="o4")
			{
				if(ForJoin153.Hv1R.collider.transform.position.y==ForJoin153.Mv1R.position.y)
				{				
					Fv1R=true;
				}
				else
				{
					Fv1R=false;
				}
			}
			else
			{
				Fv1R=false;
			}
		}
		// This is the only group with a single piece flag besides the Fv1R group. Its flag alone
		// decides whether Join fires it.
		if(ump==true)
		{		
			if(ForJoin153.Dm2R < 0.6 && ForJoin153.Hm2R.collider.name=="p1")
			{
				if(ForJoin153.Hm2R.collider.transform.position.y==ForJoin153.Mm2R.position.y)
				{
					Fm2R=true;
				}
				else
				{
					Fm2R=false;
				}
			}
			else
			{
				Fm2R=false;
			}
		}
	}
}

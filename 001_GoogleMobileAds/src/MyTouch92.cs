/*
 * Drives dragging and joining for one puzzle level. Update sends each one-finger touch phase to
 * ObjBegan, ObjMove and ObjEnded, which drag either a piece or the board and then snap or revert
 * what was released. Six frames after a release, Join recomputes per-pair flags through
 * JoiningFlag from the ForJoin92 statics and reparents every group whose pairs all match. The six
 * static group flags start true and are cleared as groups join. Once all are false, Join runs a
 * one-time completion sequence, and Update switches on the LevelComplete animator when its frame
 * counter passes 180. Coin and progress totals live in PlayerPrefs and are copied to a Parse
 * table.
 */
using UnityEngine;
using Parse;

public class MyTouch92 : MonoBehaviour {
 /// <summary>
 /// One flag per join group, where true means the group is still unjoined. Join clears a flag after
 /// reparenting that group, and Update ignores every touch once all six are false.
 /// </summary>
 public static bool ump,sta,bow,glo,wic,bat;
	/// <summary>
	/// Per-pair readiness flags, recomputed by JoiningFlag. A group joins in Join only when all of
	/// its pair flags are true at the same time.
	/// </summary>
	private bool FmR=false,FiR=false;
	private bool	 FtR=false,FdR=false;
	private bool Fw1R=false;
	private bool FlD=false,FvD=false;
	private bool FcD=false,FtD=false,Fa1D=false,Fe3D=false;
	private bool Fm2D=false;
    /// <summary>
    /// i indexes the newest entry in pos and j the entry ObjEnded falls back to. Both are reset to
    /// -1, meaning no history, when a piece touch begins.
    /// </summary>
    private int i = -1,j;



	private bool music;
	/// <summary>
	/// Position history for the current piece drag, filled from index 0 by ObjMove while
	/// NewRay.flag is false.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private bool isdown = false;
	/// <summary>
	/// scanPos is where the dragged object was when the touch began, and screenPoint holds its
	/// screen depth. offset keeps the grab point, so the object does not jump to the finger.
	/// </summary>
	private Vector3 scanPos,offset,screenPoint;
	private Vector3 TempPos,q,Border;
	/// <summary>
	/// Join plays the connect clip only while its running join count is below this value, so the
	/// first five joins play it.
	/// </summary>
	private int w1=6;
	private float l;
	private Transform t;
	/// <summary>
	/// Set false by any multi-touch. A count of 1 leaves it unchanged, so dragging resumes only
	/// after every finger has lifted.
	/// </summary>
	private bool mov=true;
	private ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g; 
	float dist;
	/// <summary>
	/// Set by Join on completion. While it is true, Update counts frames in timer.
	/// </summary>
	public static bool over=false;
	/// <summary>
	/// Cleared when the completion delay ends, which blocks all further dragging.
	/// </summary>
	public static bool work=true;
	int timer;
	Animator light;
	
	public Transform mid;
    public static int levelno;
	int count=0;
	int wait;
	/// <summary>
	/// Set when a touch ends. Update then counts wait up and calls Join on the sixth frame, after
	/// ObjEnded has snapped the piece.
	/// </summary>
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	private int lno;
	int coin;

	/// <summary>
	/// Finds scene objects by name, hides the four end particle emitters and resets the flags. The
	/// static fields would otherwise keep their values from an earlier load of this scene.
	/// </summary>
	void Start () {


		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");


		level= GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane= GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
        p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		ump = sta = bow = glo = wic = bat =true;
		FmR=FiR=FtR=FdR=Fw1R=FlD=FvD=FcD=FtD=Fa1D=Fe3D=Fm2D=false;
		music=true;
		// Scene build index, used later in the analytics event name.
		lno=Application.loadedLevel;
		print(lno);
		p.enabled=false;
		p.renderer.enabled=false;
		
		p1.enabled=false;
		p1.renderer.enabled=false;
		
		p2.enabled=false;
		p2.renderer.enabled=false;

        p3.enabled = false;
        p3.renderer.enabled = false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	

	}
	void Update () {
        // Awards 5 coins the first time this level is cleared. For example, with LevelCount at 3
        // and loaded level 3, coins rise by 5 and LevelCount becomes 4, so a replay (4 > 3) gives
        // nothing. The request flag is cleared either way.
        if (soldavik_demo.incr_coin)
        {
            levelno =Application.loadedLevel + 1;
            coin = PlayerPrefs.GetInt("coins");
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                coin = coin + 5;
                PlayerPrefs.SetInt("LevelCount", levelno);
                PlayerPrefs.SetInt("coins", coin);
                PlayerPrefs.Save();
                level_select.go = true;
            }
            soldavik_demo.incr_coin = false;
        }
		// Delayed join: the counter runs after a release, and Join fires once it passes 5, after
		// which the counter is rearmed.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait = 0;
			w=false;
		}
		// After completion, timer reaches 181 before play is locked and the LevelComplete animator
		// is switched on.
		if(over)
		{
			timer++;
		}
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd=true;
		}
		int touchCount= Input.touchCount;
		if(touchCount==0)
		{
			mov=true;
		}
		if(touchCount>=2)
		{
			mov=false;
		}

		// With every group joined, touch input is ignored entirely.
		if (ump== false && sta==false && bow == false && glo==false && wic==false && bat==false) {
		} else {
			if(mov && work)
			{
				if (touchCount == 1) {
					
					Touch touch= Input.GetTouch(0);
					
					// g is cleared at each new touch, so if the ray hits nothing, the later phases
					// of this touch do nothing.
					if(touch.phase == TouchPhase.Began)
					{
						Ray cast= Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						g=null;
						if (Physics.Raycast(cast, out hit)) {
							g=hit.collider.gameObject;
							// Hits on these named objects start no piece drag, and Plane is
							// handled below. Any other hit drags the hit object's parent.
							if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
								t=g.transform.parent;
								// A new piece drag starts with an empty position history.
								i=j=-1;
								
								print(t.name);
								// Parents with these names are never dragged, and the assignment
								// keeps their position unchanged.
								if(t.name=="Pause" ||t.name=="LevelComplete"|| t.name=="Camera" || t.name=="Question"|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{
									
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{

									// A held piece is lifted to z = -2, and ObjEnded drops it back
									// to -1.
									t.position=new Vector3(t.position.x,t.position.y,-2);
									
									ObjBegan(t);
									
								}
							}
							
							// Touching Plane drags its parent. If that parent is named GameObject,
							// ObjMove clamps it by zoom level.
							if(g.name=="Plane"){
								t=g.transform.parent;
								ObjBegan(t);
							}
							
						}
					}
					// Moved and Stationary are handled alike, so a finger held still keeps
					// reapplying its position every frame.
					if(g != null && touch.phase == TouchPhase.Moved)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							
							if(t.name=="Pause" ||t.name=="LevelComplete"|| t.name=="Camera" || t.name=="Question"|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								
								t.position=new Vector3(t.position.x,t.position.y,-2);
								
								ObjMove(t);
							}
						}
						if(g.name=="Plane"){
							
							ObjMove(t);
						}
					}
					
				
					
					if(g != null && touch.phase == TouchPhase.Stationary)
					{
						
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							
							if(t.name=="Pause" ||t.name=="LevelComplete"|| t.name=="Camera" || t.name=="Question"|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								
								t.position=new Vector3(t.position.x,t.position.y,-2);
								
								ObjMove(t);
							}
						}
						
						if(g.name=="Plane"){
							
							ObjMove(t);
						}
					}
					
					// Release snaps or reverts the object, and w schedules Join six frames later.
					// w is set even when the touch was on an object that was not dragged.
					if(g != null && touch.phase == TouchPhase.Ended)
					{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name != "R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							
							
							
							if(t.name=="Pause" ||t.name=="LevelComplete"|| t.name=="Camera" || t.name=="Question"|| t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjEnded(t);
							}
							
						}
						
						if(g.name=="Plane"){
							
							ObjEnded(t);
							
						}
						w=true;
					}
				} 
		}
		}
	}
    /// <summary>
    /// Captures the start of a drag. It must run before ObjMove, which reuses screenPoint and
    /// offset.
    /// </summary>
    private void ObjBegan(Transform t1)
    {
		
		scanPos=t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		// Example: if a piece at world (2,3) is touched where the finger maps to (2.4,2.8), offset
		// is (-0.4,0.2), and the piece keeps that grab point while it moves.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));



		

		TempPos=t1.position;
	}
	
    /// <summary>
    /// Moves the dragged object under the finger. The board is clamped, while a piece moves freely,
    /// logs its path and refreshes the pair flags.
    /// </summary>
    private void ObjMove(Transform t1)
    {
		Vector3 cur = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(cur) + offset;
		if(t1.name=="GameObject")
		{
			// Pan limits tighten as orthographicSize grows. At size 12.5 the board stays within ±3
			// on both axes, at 9.5 within ±4 in x and ±6 in y, and above 14.4 it is pinned to the
			// origin. Outside 8 to 15 no band matches, so the board does not move.
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if(curPosition.x>0)
				{
					
					curPosition.x=0;
				}
				
				if(curPosition.x< -0)
				{
					
					curPosition.x=-0;
				}
				if(curPosition.y>0)
				{
					
					curPosition.y=0;
				}
				
				if(curPosition.y< -0)
				{
					
					curPosition.y=-0;
				}
				t1.position=curPosition;
			}
			// A size of exactly 14.4 falls in this band, because the previous band needs more than
			// 14.4.
			if(camera.orthographicSize>=14.0 && camera.orthographicSize<=14.4)
			{
				if(curPosition.x>1)
				{
					
					curPosition.x=1;
				}
				
				if(curPosition.x< -1)
				{
					
					curPosition.x=-1;
				}
				if(curPosition.y>1)
				{
					
					curPosition.y=1;
				}
				
				if(curPosition.y< -1)
				{
					
					curPosition.y=-1;
				}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=13.0 && camera.orthographicSize<14.0)
			{
				if(curPosition.x>2)
				{
					
					curPosition.x=2;
				}
				
				if(curPosition.x< -2)
				{
					
					curPosition.x=-2;
				}
				if(curPosition.y>2)
				{
					
					curPosition.y=2;
				}
				
				if(curPosition.y< -2)
				{
					
					curPosition.y=-2;
				}
				t1.position=curPosition;
			}
		
			if(camera.orthographicSize>=12.0 && camera.orthographicSize<13.0)
			{
				if(curPosition.x>3)
				{
					
					curPosition.x=3;
				}
				
				if(curPosition.x< -3)
				{
					
					curPosition.x=-3;
				}
				if(curPosition.y>3)
				{
					
					curPosition.y=3;
				}
				
				if(curPosition.y< -3)
				{
					
					curPosition.y=-3;
				}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=11.0 && camera.orthographicSize<12.0)
			{
				if(curPosition.x>3)
				{
					
					curPosition.x=3;
				}
				
				if(curPosition.x< -3)
				{
					
					curPosition.x=-3;
				}
				if(curPosition.y>4)
				{
					
					curPosition.y=4;
				}
				
				if(curPosition.y< -4)
				{
					
					curPosition.y=-4;
				}
				t1.position=curPosition;
			}
		
			if(camera.orthographicSize>=10.0 && camera.orthographicSize<11.0)
			{
				if(curPosition.x>4)
				{
					
					curPosition.x=4;
				}
				
				if(curPosition.x< -4)
				{
					
					curPosition.x=-4;
				}
				if(curPosition.y>5)
				{
					
					curPosition.y=5;
				}
				
				if(curPosition.y< -5)
				{
					
					curPosition.y=-5;
				}
				t1.position=curPosition;
			}
			if(camera.orthographicSize>=9.0 && camera.orthographicSize<10.0)
			{
				if(curPosition.x>4)
				{
					
					curPosition.x=4;
				}
				
				if(curPosition.x< -4)
				{
					
					curPosition.x=-4;
				}
				if(curPosition.y>6)
				{
					
					curPosition.y=6;
				}
				
				if(curPosition.y< -6)
				{
					
					curPosition.y=-6;
				}
				t1.position=curPosition;
			}
		
			if(camera.orthographicSize>=8.0 && camera.orthographicSize<9.0)
			{
				if(curPosition.x>5)
				{
					
					curPosition.x=5;
				}
				
				if(curPosition.x< -5)
				{
					
					curPosition.x=-5;
				}
				if(curPosition.y>7)
				{
					
					curPosition.y=7;
				}
				
				if(curPosition.y< -7)
				{
					
					curPosition.y=-7;
				}
				t1.position=curPosition;
			}
		
		
		}
		else
		{
			
			
			t1.position=curPosition;
			
			// Positions are logged only while NewRay.flag is false and only when they differ from
			// the last one, so j ends on the last logged position.
			if(!NewRay.flag)
			{
				if(i==-1){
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
			
			
			
			// Refreshes pair flags during the drag. Join recomputes them after ObjEnded has
			// rounded the position.
			JoiningFlag();
		}
	}
	/// <summary>
	/// Settles the released object. The board snaps to whole units, and a piece snaps to whole
	/// units or, when NewRay.flag is set, falls back along its drag history; pieces finish at z =
	/// -1.
	/// </summary>
	private void ObjEnded(Transform t1)
	{

		
		float x11= Mathf.Round(t1.position.x);
		float y11 = Mathf.Round(t1.position.y);
		// Example: a board released at (2.6,-1.4) lands at (3,-1).
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(x11,y11,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			
			// When NewRay.flag is set, the piece returns to its last logged position, or to
			// TempPos, its start position, if nothing was logged.
			if(NewRay.flag)
			{
				if(j==-1){
					t1.position=TempPos;
				}
				else{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
				
				
			}
			else
			{
				// Mathf.Round sends halves to the even number, so (4.5,-2.5) lands at (4,-2).
				t1.position=new Vector3(x11,y11,-2);
				
			}
			
			
			
			// This second pass drops the piece from z = -2 to -1 and clears NewRay.doray. When the
			// flag is set, it also steps further back in the history.
			if(NewRay.flag)
			{
				if(j==-1){
					// With nothing logged, TempPos still holds the position from ObjBegan.
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					// Steps back one or two entries in the drag history when NewRay.flag is set,
					// dropping the piece on an earlier rounded position. The second step is taken
					// only while j has not reached -1. If j is 0 here, it becomes -1 and the piece
					// goes back to where the drag began.
					j--;
					
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j==-1){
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
				
				// Reads y from the field t rather than t1. Update always passes t, so both refer
				// to the same piece.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// Merges every pending group whose pair flags are all true. All descendants of the group's H*
	/// transforms move under the parent of its M* transform, the group flag is cleared and the
	/// connect clip may play. When the last group clears, the completion sequence runs.
	/// </summary>
	private void Join()
	{
		Transform cur=plane;
		// Flags are recomputed here from the rounded positions that ObjEnded set.
		JoiningFlag();
		
		JoiningFlag();
		
		Transform[] trs;

		
		if(ump==true && FmR==true && FiR==true){
			count++;
			// count grows once per joined group, so with w1 at 6, only groups one to five play the
			// connect clip.
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			cur=ForJoin92.MmR.parent;
			
			// GetComponentsInChildren includes the H* transform itself, and the name check skips
			// it along with any descendant sharing its name.
			trs = ForJoin92.HmR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.HmR.transform.name)
				{
					
					// Detaching first flattens the subtree. Each detached child is itself in trs
					// and is reparented to cur when the loop reaches it, so the nesting is not
					// kept.
					childt2.DetachChildren();
					childt2.parent=cur;
					// Only objects tagged Run get their renderer enabled here. The HvD and HtD
					// subtrees use RunU and RunL instead.
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			trs = ForJoin92.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.HiR.transform.name)
				{
					
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			ump=false;
		}
		
		if(sta==true && FtR==true && FdR==true){
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
		
			cur=ForJoin92.MtR.parent;
			trs = ForJoin92.HtR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!=  ForJoin92.HtR.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			trs = ForJoin92.HdR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!=  ForJoin92.HdR.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			sta=false;
		}
		
		if(bow==true && Fw1R==true){
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			cur=ForJoin92.Mw1R.parent;
			trs = ForJoin92.Hw1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.Hw1R.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			bow=false;
		}

		if(glo==true && FlD==true && FvD==true){
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			cur=ForJoin92.MlD.parent;
			trs = ForJoin92.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.HlD.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			trs = ForJoin92.HvD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.HvD.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					// This subtree reveals RunU-tagged objects rather than Run.
					if(childt2.tag=="RunU")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			glo=false;
		}
		
		if(wic==true && FcD==true && FtD==true && Fe3D==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			cur=ForJoin92.McD.parent;
			trs = ForJoin92.HcD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!=  ForJoin92.HcD.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			trs = ForJoin92.HtD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.HtD.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					// This subtree reveals RunL-tagged objects rather than Run.
					if(childt2.tag=="RunL")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			trs = ForJoin92.He3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!=  ForJoin92.He3D.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			wic=false;
		}

		if(bat==true && Fa1D==true && Fm2D==true){
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			cur=ForJoin92.Ma1D.parent;

			trs = ForJoin92.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.Ha1D.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			trs = ForJoin92.Hm2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= ForJoin92.Hm2D.transform.name)
				{
					childt2.DetachChildren();
					childt2.parent=cur;
					if(childt2.tag=="Run")
					{
						childt2.renderer.enabled = true;
					}
				}
			}
			bat=false;
		}
		// music serves as a one-shot guard. It is cleared inside, so the completion sequence runs
		// only once per load.
		if(ump==false && sta==false && bow==false && glo==false && wic==false && bat == false && music==true)
		{
			// Locks the level: pinch zoom, BackClick and four named scene objects are switched off
			// before the success clip and the end particles start.
			pinch=this.GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			
			
			
			back.renderer.enabled=false;
			back.collider.enabled=false;
			
			hcoin.renderer.enabled=false;
			
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			
			this.gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip = success;
			audio.Play();
			
			
			
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
            p2.renderer.enabled = true;
            p3.enabled = true;
            p3.renderer.enabled = true;
			// cur is the parent of the M* transform of the last group joined in this call.
			// Everything under it, except objects named like mid, moves under mid.
			trs = cur.transform.GetComponentsInChildren<Transform>();
			foreach(Transform childt2 in trs)
			{
				if(childt2.name!= mid.name)
				{
					childt2.DetachChildren();
					childt2.parent=mid;
				}
			}
			// Recentres mid and the board and sets zoom to 12, which falls in the ±3 pan band of
			// ObjMove.
			mid.position=new Vector3(0f,0f,mid.position.z);
			 camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			light.SetBool("on", true);
			// Starts the frame countdown that Update checks against 180.
			over=true;
            levelno = Application.loadedLevel + 1;
            // Uses the same first-completion test as the coin award in Update, so soldavik_demo.dowork
            // is set only when this level has not been cleared before.
            if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
            {
                soldavik_demo.dowork = true;
            }

			// Logs one event per completion, keyed by the scene index read in Start.
			FlurryManager.logEvent("Level "+lno);


			// Syncs the totals already saved in PlayerPrefs, so the coin award must be written
			// before this point. That happens in Update one frame after soldavik_demo.incr_coin is
			// raised, which is after this point.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// Runs on a worker task, not Unity's main thread; the lambda reads only the task
			// result and the totals read above. If no row matches the current user name,
			// t.Result is null and the assignments below throw inside the continuation.
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject response = t.Result;
				response["total_coin_count"] = totalCoins;
				response["total_hint_used_count"] = totalHints;
				response.SaveAsync();
			});
		}
	}
	/// <summary>
	/// Recomputes pair flags for pending groups only. Flags of joined groups keep their last value
	/// but are never read again, because Join checks the group flag first.
	/// </summary>
	private void JoiningFlag()
	{
		 
		if(glo==true)
		{
			 // A pair is ready only when its ForJoin92 D value is below 0.6, the H* collider has
			 // the expected name, and the two x coordinates are exactly equal. That exact match
			 // depends on rounded positions like those ObjEnded sets.
			 if(ForJoin92.DlD < 0.6 && ForJoin92.HlD.collider.name =="o" )
			 {
				if (ForJoin92.HlD.collider.transform.position.x==ForJoin92.MlD.position.x)
				{
					FlD=true;
				}
				else
				{
					FlD=false;
				}
			 }
			 else
			 {
				FlD=false;
			 }

			if(ForJoin92.DvD < 0.6 && ForJoin92.HvD.collider.name =="e" )
			 {
				if (ForJoin92.HvD.collider.transform.position.x==ForJoin92.MvD.position.x)
				{
					FvD=true;
				}
				else
				{
					FvD=false;
				}
			 }
			 else
			 {
				FvD=false;
			 }
		}
		if(wic==true)
		 {
			if(ForJoin92.DcD < 0.6 && ForJoin92.HcD.collider.name =="k" )
			 {
				if (ForJoin92.HcD.collider.transform.position.x==ForJoin92.McD.position.x)
				{
					FcD=true;
				}
				else
				{
					FcD=false;
				}
			 }
			 else
			 {
				FcD=false;
			 }
			
			if(ForJoin92.DtD < 0.6 && ForJoin92.HtD.collider.name =="k1" )
			 {
				if (ForJoin92.HtD.collider.transform.position.x==ForJoin92.MtD.position.x)
				{
					FtD=true;
				}
				else
				{
					FtD=false;
				}
			 }
			 else
			 {
				FtD=false;
			 }
			
			if(ForJoin92.De3D < 0.6 && ForJoin92.He3D.collider.name =="p1" )
			 {
				if (ForJoin92.He3D.collider.transform.position.x==ForJoin92.Me3D.position.x)
				{
					Fe3D=true;
				}
				else
				{
					Fe3D=false;
				}
			 }
			 else
			 {
				Fe3D=false;
			 }
		 }
		if(bat==true)
		 {
			
			if(ForJoin92.Da1D < 0.6 && ForJoin92.Ha1D.collider.name =="t1" )
			 {
				if (ForJoin92.Ha1D.collider.transform.position.x==ForJoin92.Ma1D.position.x)
				{
					Fa1D=true;
				}
				else
				{
					Fa1D=false;
				}
			 }
			 else
			 {
				Fa1D=false;
			 }
			if(ForJoin92.Dm2D < 0.6 && ForJoin92.Hm2D.collider.name =="a2" )
			 {
				if (ForJoin92.Hm2D.collider.transform.position.x==ForJoin92.Mm2D.position.x)
				{
					Fm2D=true;
				}
				else
				{
					Fm2D=false;
				}
			 }
			 else
			 {
				Fm2D=false;
			 }
		 }
		if(ump==true)
		 {
			// The ump, sta and bow groups compare y coordinates instead of x.
			if(ForJoin92.DmR < 0.6 &&ForJoin92.HmR.collider.name=="p")
			 {
				if (ForJoin92.HmR.collider.transform.position.y==ForJoin92.MmR.position.y)
				{
					FmR=true;
				}
				else
				{
					FmR=false;
				}
			 }
			 else
			 {
				FmR=false;
			 }
			if(ForJoin92.DiR < 0.6 &&ForJoin92.HiR.collider.name=="r")
			 {
				if (ForJoin92.HiR.collider.transform.position.y==ForJoin92.MiR.position.y)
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
		 }
		if(sta==true)
		 {
			
			if(ForJoin92.DtR < 0.6 && ForJoin92.HtR.collider.name=="a")
			 {
				if (ForJoin92.HtR.collider.transform.position.y==ForJoin92.MtR.position.y)
				{
					FtR=true;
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
			
			if(ForJoin92.DdR < 0.6 && ForJoin92.HdR.collider.name=="i1")
			 {
				if (ForJoin92.HdR.collider.transform.position.y==ForJoin92.MdR.position.y)
				{
					FdR=true;
				}
				else
				{
					FdR=false;
				}
			 }
			 else
			 {
				FdR=false;
			 }
		 }
		if(bow==true)
		 {
			if(ForJoin92.Dw1R < 0.6 &&ForJoin92.Hw1R.collider.name =="l1")
			 {
				if (ForJoin92.Hw1R.collider.transform.position.y==ForJoin92.Mw1R.position.y)
				{
					Fw1R=true;
				}
				else
				{
					Fw1R=false;
				}
			 }
			 else
			 {
				Fw1R=false;
			 }
		 }
	}
}

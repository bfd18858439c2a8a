/*
 * Runs one level of a drag-and-drop word puzzle. A single-finger touch either pans the board,
 * clamped by the current zoom, or drags a letter piece. The piece's path is recorded so that on
 * release it can snap to whole units, or step back along that path while NewRay.flag is set. Each
 * release starts a six-frame delay, after which Join rechecks the open word groups through
 * JoiningFlag, using distances and ray hits held in ForJoin9, and merges every completed group
 * under its anchor's parent. When all seven group flags are false, the level is closed out:
 * progress is stored, totals are sent to Parse, and Update shows the level-complete panel 180
 * frames later.
 */
using UnityEngine;
using System.Linq;
using Parse;
using System.Threading.Tasks;
public class MyTouch9 : MonoBehaviour {
	
	/// <summary>
	/// One flag per word group. Each is true while its group is still unjoined, and Join clears it
	/// once the group merges. When all seven are false, Update ignores touches and the finale runs.
	/// </summary>
	public static bool spo=false,jou=false,des=false,act=false,sin=false,lyr=false,tea=false;
	/// <summary>
	/// Per-fragment join flags. JoiningFlag recomputes them, and Join requires every fragment of a
	/// group to be true before merging it.
	/// </summary>
	bool FpR=false,FtR=false,Fs1R=false,FuR=false,FaR=false,Fs3R=false,Fg1R=false;
	bool Fc2R=false,Ft2R=false,FnD=false,FlD=false,Fr3D=false,Fc1D=false,Ft1D=false,FcD=false;
	/// <summary>
	/// i is the index of the last recorded drag position in pos, and j is the rollback cursor into
	/// it. Both are reset to -1 on each new touch, and -1 means nothing has been recorded yet.
	/// </summary>
	int i=-1,j=0;
	bool music=false;
	bool isdown=false;
	private Vector3 scanPos ,offset, screenPoint ,TempPos;
	/// <summary>
	/// Drag path of the current piece. One entry is added per distinct position, so a single drag
	/// can hold at most 5000 of them.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	Vector3 q, Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared as soon as two or more fingers are down and set again only when none are, so a pinch
	/// cannot turn into a drag until every finger lifts.
	/// </summary>
	bool mov=true;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the 180-frame countdown in Update, and work gates all touch handling.
	/// </summary>
	public static bool over=false,work=false;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count=0, wait=0;
	/// <summary>
	/// Join plays the connect sound only while its join count is below this value. With seven
	/// groups, the seventh join stays silent and only the success sound plays.
	/// </summary>
	int w1=7;
	/// <summary>
	/// Set when a touch ends. Update then counts frames in wait and calls Join once wait passes 5.
	/// </summary>
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin, bulb,rajmudra;
	int lno=0;
	int coin;

	static System.Action<Task<ParseObject>> qh;

	void Start () {
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();		
		tea=lyr=sin=act=des=jou=spo=true;
		FpR=FtR=Fs1R=FuR=FaR=Fs3R=Fg1R=Fc2R=Ft2R=FnD=FlD=Fr3D=Fc1D=Ft1D=FcD=false;
		music=true;
		
		lno=Application.loadedLevel;
		print (lno);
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
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}
	
	void Update () {
		// Coins are awarded only the first time this level is cleared. LevelCount holds the next
		// unlocked level. For example, on level 3 with LevelCount 3 the player gets 5 coins and
		// LevelCount becomes 4, and a replay then sees 4 > 3 and awards nothing. The incoming flag
		// is cleared either way.
		if(soldavik_demo.incr_coin == true){
			levelno=Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);		
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Join is delayed after a release: wait goes 1..6, and on the frame it reaches 6 Join runs
		// once and both counters reset.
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
		if(over==true)
		{
			timer++;
		}
		// timer is not reset here, so once it passes 180 this block runs again on every later
		// frame.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		// This local count hides the field of the same name, which Join uses to count merged
		// groups.
		int count = Input.touchCount;
		if(count==0)
		{mov=true;}
		if(count >= 2)
		{mov=false;}
		// Once every group has joined, touches are ignored entirely.
		if(spo==false&&jou==false&&des==false&&act==false&&sin==false&&lyr==false&&tea==false)
		{}
		else if(mov)
		{
			if(work)
			{
				if (count == 1)
				{
					Touch touch1 = Input.GetTouch(0);
					if (touch1.phase == TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay(touch1.position);
						RaycastHit hit ;
						// g is cleared on each new touch, so the later phases act only if this
						// touch's Began ray hit something.
						g=null;
						if (Physics.Raycast(ray , out hit))
						{
							g=hit.collider.gameObject;
							// These hit names are excluded from piece dragging: the board plane
							// and the named markers and buttons.
							if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
							{
								t=g.transform.parent;
								// A new drag starts with an empty recorded path.
								i =j=- 1;
								print(t.name);
								// Children of these parents are UI groups and stay where they are.
								// Any other parent is treated as a piece and is brought forward to
								// z -2 while it is held.
								if(t.name != "Pause" && t.name !="LevelComplete" && t.name != "Camera" && t.name != "Question" && t.name != "Coins" && t.name != "Hint" && t.name != "ref" && t.name != "loading")
								{
									t.position = new Vector3 (t.position.x,t.position.y,- 2);
									ObjBegan(t);
								}
								else t.position = new Vector3 (t.position.x,t.position.y,t.position.z);
							}
							// A hit on the plane drags its parent, which ObjMove expects to be
							// named "GameObject" and treats as the pannable board.
							if(g.name=="Plane")
							{
								t=g.transform.parent;
								ObjBegan (t);
							}
							
						}
					}
					
					// Moved and Stationary both go through ObjMove, so the target keeps tracking
					// the finger even when it pauses.
					if (g != null && touch1.phase == TouchPhase.Moved)
					{if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
							
							if(t.name != "Pause" && t.name !="LevelComplete" && t.name != "Camera" && t.name != "Question" && t.name != "Coins" && t.name != "Hint" && t.name != "ref" && t.name != "loading")
							{
								t.position = new Vector3 (t.position.x,t.position.y,- 2);
								ObjMove(t);
							}
							else t.position = new Vector3 (t.position.x,t.position.y,t.position.z);
						}
						if(g.name=="Plane")
						{
							ObjMove (t);
						}
					}
					
					if (g != null && touch1.phase == TouchPhase.Stationary)
					{if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
							if(t.name != "Pause" && t.name !="LevelComplete" && t.name != "Camera" && t.name != "Question" && t.name != "Coins" && t.name != "Hint" && t.name != "ref" && t.name != "loading")
							{
								t.position = new Vector3 (t.position.x,t.position.y,- 2);
								ObjMove(t);
							}
							else t.position = new Vector3 (t.position.x,t.position.y,t.position.z);
						}
						if(g.name=="Plane")
						{
							ObjMove (t);
						}
					}
					
					if (g != null && touch1.phase == TouchPhase.Ended)
					{if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
							if(t.name != "Pause" && t.name !="LevelComplete" && t.name != "Camera" && t.name != "Question" && t.name != "Coins" && t.name != "Hint" && t.name != "ref" && t.name != "loading")
							{
								t.position = new Vector3 (t.position.x,t.position.y,- 2);
								ObjEnded(t);
							}
							else t.position = new Vector3 (t.position.x,t.position.y,t.position.z);
						}
						if(g.name=="Plane")
						{
							ObjEnded (t);
						}
						// Every release, whether of a piece or the board, schedules a Join.
						w=true;
					}
				}
				
				
			}
		}
		
	}
	
	/// <summary>
	/// Stores the drag start state that ObjMove and ObjEnded rely on: scanPos as the fallback
	/// position for rollback, screenPoint for the drag depth, offset for the grab point, and
	/// TempPos as the last recorded position.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		
		// offset keeps the grab point under the finger. If the piece is at (2,1) and the touch
		// maps to (2.4,0.7), offset is (-0.4,0.3), so the piece never jumps to centre on the
		// finger.
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
		TempPos = t1.position;
		if (t1.name != "GameObject") {}
	}
	
	
	
	/// <summary>
	/// Converts the touch into a target position q and moves the board or the piece there,
	/// recording the piece's path as it goes.
	/// </summary>
	void ObjMove(Transform t1)
	{
		
		
		// Reusing the depth captured in ObjBegan keeps the object on the same plane as the screen
		// point is turned back into world space.
		Vector3 currentScreenSpace = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		
		Vector3 q = Camera.main.ScreenToWorldPoint (currentScreenSpace) + offset;
		
		
		
		// The board is clamped to a box whose size depends on the orthographic size of this
		// object's own camera. The more zoomed in, the wider the box. For example, at size 12.5 a
		// target of (4.2,-1) becomes (3,-1). At sizes above 14.4 up to 15 the board is pinned at
		// the origin, and outside 8–15 no band matches, so the board does not move.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
				if (q.x > 0) {
					q.x = 0;
				}
				if (q.x < (-0)) {
					q.x = (-0);
				}
				
				if (q.y > 0) {
					q.y = 0;		
				}
				if (q.y < (-0)) {
					q.y = (-0);
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
				if (q.x > 1) {
					q.x = 1;
				}
				if (q.x < -1) {
					q.x = -1;
				}
				
				if (q.y > 1) {
					q.y = 1;		
				}
				if (q.y < -1) {
					q.y = -1;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
				if (q.x > 2) {
					q.x = 2;
				}
				if (q.x < -2) {
					q.x = -2;
				}
				
				if (q.y > 2) {
					q.y = 2;		
				}
				if (q.y < -2) {
					q.y = -2;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
				if (q.x > 3) {
					q.x = 3;
				}
				if (q.x < -3) {
					q.x = -3;
				}
				
				if (q.y > 3) {
					q.y = 3;		
				}
				if (q.y < -3) {
					q.y = -3;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
				if (q.x > 3) {
					q.x = 3;
				}
				if (q.x < -3) {
					q.x = -3;
				}
				
				if (q.y > 4) {
					q.y = 4;		
				}
				if (q.y < -4) {
					q.y = -4;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
				if (q.x > 4) {
					q.x = 4;
				}
				if (q.x < -4) {
					q.x = -4;
				}
				
				if (q.y > 5) {
					q.y = 5;		
				}
				if (q.y < -5) {
					q.y = -5;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
				if (q.x > 4) {
					q.x = 4;
				}
				if (q.x < -4) {
					q.x = -4;
				}
				
				if (q.y > 6) {
					q.y = 6;		
				}
				if (q.y < -6) {
					q.y = -6;
				}
				t1.position = q;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
				if (q.x > 5) {
					q.x = 5;
				}
				if (q.x < -5) {
					q.x = -5;
				}
				
				if (q.y > 7) {
					q.y = 7;		
				}
				if (q.y < -7) {
					q.y = -7;
				}
				t1.position = q;
			}
		}
			
			else {
				// A piece follows the finger freely. Its path is recorded only while NewRay.flag
				// is false, and only when the position has changed from the last recorded one.
				t1.position = q;
			if(NewRay.flag==false)
			{
				if (i == -1) {

					i++;
					TempPos = t1.position;
					pos [i] = TempPos;

				} else if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;

					pos [i] = TempPos;
				}
				j = i;
			}
				// Join flags are updated live during the drag, not only after a release.
				JoiningFlag ();
		}
		
	}
	
	/// <summary>
	/// Settles the dragged object on release. The board snaps to whole units. A piece snaps to
	/// whole units, or, while NewRay.flag is set, returns along its recorded path, and finally
	/// drops back to z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		float x = Mathf.Round (t1.position.x);
		
		float y = Mathf.Round (t1.position.y);
		
		
		
		
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);
			
		}
		if (t1.name != "GameObject") 
		{
			
			
			// With the flag set, the piece goes to its last recorded position, or to TempPos if
			// nothing was recorded. Otherwise it snaps to the nearest whole-unit point.
			if (NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else 
					t1.position = new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				
			}
			else t1.position = new Vector3 (x,y, -2);
			
			
			
			
			
			// Rollback: with the flag set, the piece steps back one recorded position, and a
			// second step follows if the flag is still set. Stepping past index 0 lands on
			// scanPos, the drag start. For example, with j=1 the first step goes to pos[0] and the
			// second goes to scanPos.
			if (NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					
					j--;
					
					t1.position = j==-1 ? new Vector3 (scanPos.x,scanPos.y,-1) : new Vector3 (Mathf.Round(pos [j].x),Mathf.Round(pos [j].y),-1);
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3 (scanPos.x,scanPos.y,-1) : new Vector3 (Mathf.Round(pos [j].x),Mathf.Round(pos [j].y),-1);
						}
						
					}
					NewRay.doray=false;
					
				}
				
			}
			else
			{
				// This path also drops the piece to z -1 and clears NewRay.doray.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
		
	}
	/// <summary>
	/// Merges every word group whose fragments are all in place, then runs the one-time level
	/// finale once no group is left open.
	/// </summary>
	void Join()
	{
		Transform par=plane;
		JoiningFlag ();
		JoiningFlag ();
		// A group is merged only while it is still open and all of its fragment flags are true. It
		// is then closed, so it can never merge twice.
		if (spo==true&&FpR==true&&FtR==true&&Fs1R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
				// The group is merged under the parent of its anchor piece. par keeps this value
				// for the finale below.
				par=ForJoin9.MpR.parent;
				// GetComponentsInChildren returns a snapshot that includes the root itself, so the
				// name test skips the root. Changing parents inside the loop does not alter the
				// array being walked.
				Transform[] allChildren = ForJoin9.HpR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.HpR.transform.name)
					{
						// Detaching first moves nested children out, and each of them is then
						// reached later in the same snapshot and given the new parent. The group
						// ends up flattened under par.
						child.DetachChildren();
						child.parent=par;
						// Only children with this group's tag become visible. The tag differs
						// between groups: Run, RunD, RunL or RunU.
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.HtR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.HtR.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="RunD")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.Hs1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Hs1R.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				spo=false;
		}
		if (jou==true&&FuR==true&&FaR==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin9.MuR.parent;
				Transform[] allChildren = ForJoin9.HuR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{if(child.name!=ForJoin9.HuR.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.HaR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.HaR.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				jou=false;
		}
		// The des, act, lyr and tea groups below follow the same merge with their own fragments
		// and tags, while sin has a single fragment.
		if (des==true&&Fs3R==true&&Fg1R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin9.Ms3R.parent;
				Transform[] allChildren = ForJoin9.Hs3R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Hs3R.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.Hg1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Hg1R.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				des=false;
		}
		if (act==true&&Fc2R==true&&Ft2R==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin9.Mc2R.parent;
				Transform[] allChildren = ForJoin9.Hc2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Hc2R.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="RunL")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.Ht2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Ht2R.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				act=false;
		}
		if (sin==true&&FnD==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin9.MnD.parent;
				Transform[] allChildren = ForJoin9.HnD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.HnD.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				sin=false;
		}
		if (lyr==true&&FlD==true&&Fr3D==true&&Fc1D==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin9.MlD.parent;
				Transform[] allChildren = ForJoin9.HlD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.HlD.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.Hr3D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Hr3D.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.Hc1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Hc1D.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="RunU")
						{
							child.renderer.enabled=true;
						}
					}
				}
				lyr=false;
		}
		if (tea==true&&Ft1D==true&&FcD==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin9.Mt1D.parent;
				Transform[] allChildren = ForJoin9.Ht1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.Ht1D.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}
					}
				}
				allChildren=ForJoin9.HcD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name!=ForJoin9.HcD.transform.name)
					{
						child.DetachChildren();
						child.parent=par;
						if(child.tag=="RunL")
						{
							child.renderer.enabled=true;
						}
					}
				}
				tea=false;
		}
		// music is cleared inside this block, so the finale runs at most once per level load.
		if(spo==false&&jou==false&&des==false&&act==false&&sin==false&&lyr==false&&tea==false&&music==true)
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
			p.enabled=true;
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			// par is the parent of the group merged last in this call. All of its descendants
			// except mid are flattened under mid, which is then centred together with the board.
			Transform[]alchild=par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform chil in alchild)
			{
				if(chil.name != mid.name)
				{
					chil.DetachChildren();
					chil.parent=mid;
				}
			}
			mid.position= new Vector3(0,0,mid.position.z);
			// A fixed size of 12 resets the zoom, since pinch zooming was disabled above.
			camera.orthographicSize=12;
			plane.position= new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// over starts Update's 180-frame countdown to the level-complete panel.
			over=true;
			levelno=Application.loadedLevel+1;
			// Only a first clear of this level sets soldavik_demo.dowork, using the same
			// LevelCount test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{ 		
				soldavik_demo.dowork=true;
			}

	
			//post the data of the user to the database
			FlurryManager.logEvent("Level "+ lno);
			// Looks up the player's row by user name and writes the stored coin and hint totals.
			// The values are read from PlayerPrefs when the query is sent.
			int totalCoins=PlayerPrefs.GetInt("coins");
			int totalHints=PlayerPrefs.GetInt("total_hint_used_count");
			// Needs a logged-in ParseUser. The row is matched on the username string.
			var query=ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);

			var firsttask=query.FirstAsync();
	
			// The continuation reads t.Result, so if the query task faulted the exception is
			// rethrown there. The lambda's t is the task, not the dragged transform field.
			firsttask.ContinueWith( t=>{

				ParseObject obj=t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"]=totalHints;
				
				obj.SaveAsync();



			});
		}
		
		
	}
	
	
	/// <summary>
	/// Recomputes each fragment flag of every still-open group. A flag is true only when the
	/// ForJoin9 distance is below 0.6, the hit collider has the expected name, and its coordinate
	/// exactly equals the anchor's. For example, DnD 0.4, collider "g" and x 3 against anchor x 3
	/// make FnD true.
	/// </summary>
	void JoiningFlag()
	{
		if (sin==true)
		{if(ForJoin9.DnD<0.6&&ForJoin9.HnD.collider.name=="g")
			{if(ForJoin9.HnD.collider.transform.position.x==ForJoin9.MnD.position.x){FnD=true; }
				else FnD=false;
			}
			else FnD=false;
		}
		if (lyr==true)
		{if(ForJoin9.DlD<0.6&&ForJoin9.HlD.collider.name=="y")
			{if(ForJoin9.HlD.collider.transform.position.x==ForJoin9.MlD.position.x){FlD=true; }
				else FlD=false;
			}
			else FlD=false;
			if(ForJoin9.Dr3D<0.6&&ForJoin9.Hr3D.collider.name=="i2"){
				if(ForJoin9.Hr3D.collider.transform.position.x==ForJoin9.Mr3D.position.x){Fr3D=true;
				}
				else Fr3D=false;
			}
			else Fr3D=false;
			if(ForJoin9.Dc1D<0.6&&ForJoin9.Hc1D.collider.name=="i3"){
				if(ForJoin9.Hc1D.collider.transform.position.x==ForJoin9.Mc1D.position.x){Fc1D=true;}
				else Fc1D=false;
			}
			else Fc1D=false;
		}
		if (tea==true)
		{if(ForJoin9.Dt1D<0.6&&ForJoin9.Ht1D.collider.name=="e1")
			{if(ForJoin9.Ht1D.collider.transform.position.x==ForJoin9.Mt1D.position.x){Ft1D=true; }
				else Ft1D=false;
			}
			else Ft1D=false;
			if(ForJoin9.DcD<0.6&&ForJoin9.HcD.collider.name=="h"){
				if(ForJoin9.HcD.collider.transform.position.x==ForJoin9.McD.position.x){FcD=true; }
				else FcD=false;
			}
			else FcD=false;
		}
		if (spo==true)
		{if(ForJoin9.DpR<0.6&&ForJoin9.HpR.collider.name=="o")
			{if(ForJoin9.HpR.collider.transform.position.y==ForJoin9.MpR.position.y){FpR=true;}
				else FpR=false;
			}
			else FpR=false;
			if(ForJoin9.DtR<0.6&&ForJoin9.HtR.collider.name=="s1"){
				if(ForJoin9.HtR.collider.transform.position.y==ForJoin9.MtR.position.y){FtR=true;}
				else FtR=false;
			}
			else FtR=false;
			if(ForJoin9.Ds1R<0.6&&ForJoin9.Hs1R.collider.name=="m"){
				if(ForJoin9.Hs1R.collider.transform.position.y==ForJoin9.Ms1R.position.y){Fs1R=true;}
				else Fs1R=false;
			}
			else Fs1R=false;
		}
		if (jou==true)
		{if(ForJoin9.DuR<0.6&&ForJoin9.HuR.collider.name=="r1")
			{if(ForJoin9.HuR.collider.transform.position.y==ForJoin9.MuR.position.y){FuR=true;}
				else FuR=false;
			}
			else FuR=false;
			if(ForJoin9.DaR<0.6&&ForJoin9.HaR.collider.name=="l"){
				if(ForJoin9.HaR.collider.transform.position.y==ForJoin9.MaR.position.y){FaR=true;}
				else FaR=false;
			}
			else FaR=false;
		}
		if (des==true)
		{if(ForJoin9.Ds3R<0.6&&ForJoin9.Hs3R.collider.name=="i3")
			{if(ForJoin9.Hs3R.collider.transform.position.y==ForJoin9.Ms3R.position.y){Fs3R=true;}
				else Fs3R=false;
			}
			else Fs3R=false;
			if(ForJoin9.Dg1R<0.6&&ForJoin9.Hg1R.collider.name=="n2"){
				if(ForJoin9.Hg1R.collider.transform.position.y==ForJoin9.Mg1R.position.y){Fg1R=true;}
				else Fg1R=false;
			}
			else Fg1R=false;
		}
		if (act==true)
		{if(ForJoin9.Dc2R<0.6&&ForJoin9.Hc2R.collider.name=="t2")
			{if(ForJoin9.Hc2R.collider.transform.position.y==ForJoin9.Mc2R.position.y){Fc2R=true;}
				else Fc2R=false;
			}
			else Fc2R=false;
			if(ForJoin9.Dt2R<0.6&&ForJoin9.Ht2R.collider.name=="o2"){
				if(ForJoin9.Ht2R.collider.transform.position.y==ForJoin9.Mt2R.position.y){Ft2R=true;}
				else Ft2R=false;
			}
			else Ft2R=false;
		}
		
	}
	
	
	
}

/*
 * Runs one puzzle level. Single-finger drags move either a piece or the whole board, pieces snap
 * to whole-number cells when released, and six frames after each release Join checks which pieces
 * line up and merges them. Update sends each touch phase to ObjBegan, ObjMove or ObjEnded, which
 * share the grab offset, the start position and the pos path buffer. JoiningFlag turns the values
 * exposed by ForJoin104 into per-piece flags, and Join reparents a group once all of its flags
 * hold. When all nine group flags are false, Join ends the level and Update counts 181 frames
 * before showing LevelComplete.
 */
using UnityEngine;
using Parse;
public class MyTouch104 : MonoBehaviour {
	/// <summary>
	/// One flag per group of pieces, set true by Start and cleared by Join when that group merges.
	/// Update accepts drags only while at least one is true, and Join ends the level once all nine
	/// are false.
	/// </summary>
	public static bool the,ant,pai,twe,syr,cot,tap,sci,ban;
	/// <summary>
	/// Per-piece flags for the groups that JoiningFlag checks on the y coordinate. Each is
	/// recomputed on every JoiningFlag call while its group is unjoined, so it holds only while the
	/// piece still lines up.
	/// </summary>
	bool FnR,FsR,FpR,FhR,FmR,Fm1R,Ft3R,Fa4R,Fn1R,FlR;
	/// <summary>
	/// The same kind of flags for the groups checked on the x coordinate.
	/// </summary>
	bool FnD,Fi2D,Fc1D,Fs2D,Fa3D,Fo2D,Ft6D,FwD,Fe8D,Fe3D,Fr2D;
	/// <summary>
	/// i is the index of the last position stored in pos during the current drag, and j is the
	/// index ObjEnded falls back to. Both are -1 when nothing has been stored, and Update resets
	/// them whenever a touch starts on a piece.
	/// </summary>
	int i=-1,j;
	bool music;
	bool isdown;
	Vector3 scanPos,offset,screenPoint;
	Vector3 TempPos;
	/// <summary>
	/// Path of distinct positions a piece passes through while NewRay.flag is false, filled from
	/// index 0 by ObjMove. It holds 5000 entries and is only overwritten between drags, never
	/// cleared.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	Vector3 q,Border;
	float l;
	Transform t;
	private bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	private PinchZoom pinch;
	float dist;
	GameObject g;
	/// <summary>
	/// over starts the frame timer in Update once Join finishes the level; work gates all drag
	/// input and is cleared when that timer runs out.
	/// </summary>
	public static bool over,work;
	/// <summary>
	/// w1 gates the connect sound. With nine groups, count reaches at most 9, so the sound plays
	/// for the first eight joins only.
	/// </summary>
	private int timer,w1 = 9;
	Animator light;
	public Transform mid;
	public static int levelno;

	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release before Join
	/// runs.
	/// </summary>
	int count,wait;

	bool w;

	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb;
	GameObject rajmudra;
	int lno,coin;
	/// <summary>
	/// Caches scene objects by name, and the GetComponent calls throw when one of those names is
	/// absent from the loaded scene. It then marks all nine groups unjoined, clears every piece
	/// flag, hides the four end emitters and reopens input with work set and the timer at zero.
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
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		ban=sci=tap=cot=syr=twe=pai=ant=the=true;
		FnR = FsR = FpR = FhR = FmR = Fm1R = Ft3R = Fa4R = Fn1R = FlR = FnD = Fi2D = Fc1D = Fs2D = Fa3D = Fo2D = Ft6D = FwD = Fe8D = Fe3D = Fr2D =false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		p1.enabled = false;p1.renderer.enabled = false;
		p2.enabled = false;p2.renderer.enabled = false;
		p.enabled = false;p.renderer.enabled = false;
		p3.enabled = false;p3.renderer.enabled = false;
		count=0;mov = true;light.SetBool("on",false);over = false;timer = 0;work = true;
	}

	void Update () {
		// Another script raises incr_coin, and the reward is paid only on the first completion of
		// this level. Example: with level 4 loaded and LevelCount 4, coins rise by 5 and
		// LevelCount becomes 5; replaying level 3 afterwards finds 5 > 3 and adds nothing. The
		// flag is cleared either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Join is delayed until six frames after the release that set w: wait goes 1 through 6 on
		// the following frames, and the check fires once it exceeds 5.
		if (w) {
			wait++;		
		} 
		if (wait > 5) {
			Join();
			wait = 0;
			w = false;
		}
		// After Join ends the level, timer counts frames. Past 180, about three seconds at 60
		// frames a second, input stops and the LevelComplete animator is switched on. timer is not
		// reset here, so these assignments repeat on every later frame.
		if (over) {
			timer++;		
		}
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}

		// A second finger disables dragging until every finger lifts, so a pinch never turns into
		// a drag when one finger is raised first.
		int touchCount = Input.touchCount;
		if (touchCount == 0) {
			mov = true;
		}
		
		if (touchCount >= 2) {
			mov = false;
		}
		
		// Touches are handled only while some group is unjoined, work is set, no multi-touch
		// gesture is in progress and exactly one finger is down.
		if (the==true || ant==true || pai==true || twe==true || syr==true || cot==true || tap==true || sci==true || ban==true) {			
			if (mov && work && touchCount == 1) {
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				{
					RaycastHit hit;
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
				
					// Cleared so that a touch hitting nothing leaves the later phases inert.
					g = null;
					if (Physics.Raycast(ray, out hit)) {
						g = hit.collider.gameObject;
						// Hits on Plane, L, B, U, R and the level buttons are skipped here.
						// Everything else is dragged through its parent, so the collider belongs
						// to a child of the object that moves.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
							t = g.transform.parent;
							// A new drag starts with an empty path.
							i=-1;j=-1;
							print(t.name);
							// Parents with these names are left where they are, since the
							// assignment writes back the same position, and they get no drag
							// state. Any other parent is raised to z -2 and its grab offset is
							// recorded.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							else
							{	
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
							}
							}
						// A touch on Plane drags its parent, which ObjMove treats as the board
						// when that parent is named GameObject.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
					
				if (g != null && touch.phase == TouchPhase.Moved)
				{
				// g and t are the values captured on the last Began; g is null when it hit
				// nothing, and the phases below then do nothing.
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
				if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				else
				{	
				t.position = new Vector3(t.position.x,t.position.y,-2);
				ObjMove(t);				}
				}
				if(g.name == "Plane")
				{
					ObjMove(t);
				}
				
				}
				// A finger held still still runs ObjMove, so the piece keeps tracking the touch
				// and the path and join flags stay current.
				if (g != null && touch.phase == TouchPhase.Stationary)
				{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
				if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				else
				{	
				t.position = new Vector3(t.position.x,t.position.y,-2);
				ObjMove(t);				}
				}
				if(g.name == "Plane")
				{
					ObjMove(t);
				}
					
				}
				// On release ObjEnded snaps the piece. w schedules Join for every release that
				// began on a collider, including the skipped names.
				if (g != null && touch.phase == TouchPhase.Ended)
				{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
				if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				else
				{		
				t.position = new Vector3(t.position.x,t.position.y,-2);
				ObjEnded(t);				}
				}
				if(g.name == "Plane")
				{
					ObjEnded(t);
				}
				w = true;
				}
						
			}
				
		}
	}
	
	/// <summary>
	/// Records the drag start. scanPos is the start position ObjEnded can return to, screenPoint.z
	/// fixes the camera depth used for each later finger conversion, and offset keeps the grabbed
	/// point under the finger. Example: a piece at (3, 2) touched where the finger maps to (3.4,
	/// 1.8) gets offset (-0.4, 0.2), so a finger at (5.4, 1.8) places it at (5, 2).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;		
		if(t1.name != "GameObject")
		{
		}

	}
	
	/// <summary>
	/// Moves the transform to the finger's world point plus the offset from ObjBegan, so ObjBegan
	/// must have run for this drag.
	/// </summary>
	void ObjMove(Transform t1)
	{

		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;	
		// The board is panned only inside a box that shrinks as this component's camera
		// orthographic size grows. Example: size 12.5 falls in [12, 13) and clamps x and y to ±3,
		// while size 15 pins the board at the origin. A size above 15 or below 8 matches no band,
		// and the board stays put.
		if(t1.name == "GameObject")
		{
		if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
		{
		if(curPosition.x > 0)curPosition.x = 0;
		if(curPosition.x < -0)curPosition.x = -0;
		if(curPosition.y > 0)curPosition.y = 0;
		if(curPosition.y < -0)curPosition.y = -0;

		t1.position = curPosition;
		}
		if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
		{
		if(curPosition.x > 1)curPosition.x = 1;
		if(curPosition.x < -1)curPosition.x = -1;
		if(curPosition.y > 1)curPosition.y = 1;
		if(curPosition.y < -1)curPosition.y = -1;
	
		t1.position = curPosition;
		}
		if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
		{
		if(curPosition.x > 2)curPosition.x = 2;
		if(curPosition.x < -2)curPosition.x = -2;
		if(curPosition.y > 2)curPosition.y = 2;
		if(curPosition.y < -2)curPosition.y = -2;

		t1.position = curPosition;
		}
		if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
		{
		if(curPosition.x > 3)curPosition.x = 3;
		if(curPosition.x < -3)curPosition.x = -3;
		if(curPosition.y > 3)curPosition.y = 3;
		if(curPosition.y < -3)curPosition.y = -3;
		
		t1.position = curPosition;
		}
		if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
		{
		if(curPosition.x > 3)curPosition.x = 3;
		if(curPosition.x < -3)curPosition.x = -3;
		if(curPosition.y > 4)curPosition.y = 4;
		if(curPosition.y < -4)curPosition.y = -4;
		
		t1.position = curPosition;

		}
		if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
		{
		if(curPosition.x > 4)curPosition.x = 4;
		if(curPosition.x < -4)curPosition.x = -4;
		if(curPosition.y > 5)curPosition.y = 5;
		if(curPosition.y < -5)curPosition.y = -5;
		
		t1.position = curPosition;
		}
		if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
		{
		if(curPosition.x > 4)curPosition.x = 4;
		if(curPosition.x < -4)curPosition.x = -4;
		if(curPosition.y > 6)curPosition.y = 6;
		if(curPosition.y < -6)curPosition.y = -6;

		t1.position = curPosition;

		}
		if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
		{
		if(curPosition.x > 5)curPosition.x = 5;
		if(curPosition.x < -5)curPosition.x = -5;
		if(curPosition.y > 7)curPosition.y = 7;
		if(curPosition.y < -7)curPosition.y = -7;
		
		t1.position = curPosition;

		}
		
		}
		else
		{
	
		// Pieces follow the finger without limits.
		t1.position =  curPosition;
		// While NewRay.flag is false, each new distinct position is appended to pos and j follows
		// i. Example: positions A, A, B give pos[0]=A, pos[1]=B and j=1. Positions reached while
		// the flag is true are not stored, so j keeps the last point reached with it false.
		if(NewRay.flag == false)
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
		
		// Join flags are refreshed on every move, not only on release.
		JoiningFlag();
		}

	}
	
	/// <summary>
	/// Snaps the released transform to whole-number x and y, which lets JoiningFlag's exact
	/// equality tests match. Pieces held at -2 during the drag end at z -1, and every piece path
	/// clears NewRay.doray.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float tempx = Mathf.Round(t1.position.x);
		float tempy = Mathf.Round(t1.position.y);
		// The board keeps its depth and only x and y are rounded, e.g. (2.6, -1.4) becomes (3,
		// -1).
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(tempx, tempy, t1.position.z);	
		}
		if(t1.name != "GameObject")
		{
			// With NewRay.flag true at release, the piece goes back to the rounded last path
			// point. If nothing was stored this drag, it goes to TempPos, which then still holds
			// the position saved by ObjBegan.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{ 
				t1.position = TempPos;
				}
				else
				{
				t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
				}
					
			}
			else
			{
				t1.position = new Vector3(tempx, tempy, -2);
			}
				
			// This second pass sets the final depth of -1. Example of the step-back with the flag
			// true: from j = 3 the piece lands on rounded pos[1] after two steps; from j = 1 it
			// goes to pos[0] and then to scanPos.
			if(NewRay.flag == true)
				{
				if(j == -1)
				{ 
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{ 
					// The tile steps back one or two recorded points so it does not land on the
					// blocked cell. With j at 0, the first step makes j -1, and the piece goes back
					// to where the drag began.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				// NewRay.flag is read again, and while it is true the piece moves back one more
				// recorded point, or to scanPos once none remain.
				if(NewRay.flag == true)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
					else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
				
				}
				else
				{
					// With the flag false, the snapped position stands and only the depth drops to
					// -1; t is the same Transform that Update passed in as t1.
					t1.position = new Vector3(t1.position.x , t.position.y,-1);
					NewRay.doray = false;
				}
		}
			
			
		
	}
	/// <summary>
	/// Runs six frames after a release. For each unjoined group whose piece flags are all true, it
	/// moves the descendants of its ForJoin104 H transforms under the parent of the group's M
	/// transform. It then reveals the tagged ones and clears the group flag, so each group joins
	/// once.
	/// </summary>
	void Join()
	{
	

		Transform ch1;
		JoiningFlag();
		JoiningFlag();
		// ch1 starts as the board, so the final block always has a parent to collect from.
		ch1 = plane;

		if(the == true && FhR ==true && FmR ==true && Fm1R ==true && Ft3R==true)
		{
					count++;
					if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
				ch1 = ForJoin104.MhR.parent;
				// The array includes the H transform itself, which the name check skips. It is
				// built before the loop, so children that DetachChildren frees are still visited
				// and reparented too, and the whole subtree ends up directly under ch1.
				Transform[] children = ForJoin104.HhR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.HhR.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						// Only descendants with the tag checked here become visible.
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}

	     		children = ForJoin104.HmR.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.HmR.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}

		     	children = ForJoin104.Hm1R.transform.GetComponentsInChildren<Transform>();
		     	foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.Hm1R.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}

		     	children = ForJoin104.Ht3R.transform.GetComponentsInChildren<Transform>();
		     	foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.Ht3R.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}
				the = false;
				
		}

		// Each group needs only its own piece flags; groups differ in how many they have.
		if(ant == true && FnR == true && FsR == true && FpR ==true)
		{
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
			
				ch1 = ForJoin104.MnR.parent;
				Transform[] children = ForJoin104.HnR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.HnR.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}

	     		children = ForJoin104.HsR.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.HsR.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}

		     	children = ForJoin104.HpR.transform.GetComponentsInChildren<Transform>();
		     	foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.HpR.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}
				ant = false;
				
		}

		if(pai == true && Fa4R == true && Fn1R == true && FlR ==true )
		{
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
			
				ch1 = ForJoin104.Ma4R.parent;
				Transform[] children = ForJoin104.Ha4R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.Ha4R.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 	
						
		    			}
  		 		}

	     		children = ForJoin104.Hn1R.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.Hn1R.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 					
		    			}
		 		}

		     	children = ForJoin104.HlR.transform.GetComponentsInChildren<Transform>();
		     	foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.HlR.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 					
		    			}
		 		}
				pai = false;
				
		}

		if(twe == true && FwD == true && Fe8D == true && Fe3D ==true)
		{
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}

			
				ch1 = ForJoin104.MwD.parent;
				Transform[] children = ForJoin104.HwD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.HwD.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						// This piece reveals RunL-tagged objects rather than Run; RunD and RunU
						// play the same role for two pieces below.
						if(child.tag == "RunL")	
						{
		   				child.renderer.enabled = true;	
		   				} 	
						
		    			}
  		 		}

	     		children = ForJoin104.He8D.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.He8D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}

		     	children = ForJoin104.He3D.transform.GetComponentsInChildren<Transform>();
		     	foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.He3D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}
				twe = false;
				
		}

		// A one-piece group joins as soon as its single flag holds.
		if(syr == true && Fr2D == true )
		{
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
				ch1 = ForJoin104.Mr2D.parent;
				Transform[] children = ForJoin104.Hr2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.Hr2D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}
				syr = false;
				
		}

		if(cot == true && Fo2D == true && Ft6D ==true )
		{
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
				ch1 = ForJoin104.Mo2D.parent;
				Transform[] children = ForJoin104.Ho2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.Ho2D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}

			
	     		children = ForJoin104.Ht6D.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.Ht6D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "RunD")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}
				cot = false;
				
		}

		if(tap == true && Fa3D == true )
		{
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
				ch1 = ForJoin104.Ma3D.parent;
				Transform[] children = ForJoin104.Ha3D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.Ha3D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "RunU")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}
				tap = false;
				
		}

		if(sci == true && Fc1D == true && Fs2D ==true )
		{			
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}
				ch1 = ForJoin104.Mc1D.parent;
				Transform[] children = ForJoin104.Hc1D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.Hc1D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}

	     		children = ForJoin104.Hs2D.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.Hs2D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}
				sci = false;
				
		}

		if(ban == true && FnD == true && Fi2D ==true )
		{		
			count++;
			if(count < w1)
		{
				audio.clip = connect;
				audio.Play();
		}	
				ch1 = ForJoin104.MnD.parent;
				Transform[] children = ForJoin104.HnD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform child in children)
		 		{
					if(child.name != ForJoin104.HnD.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 
						
		    			}
  		 		}

	     		children = ForJoin104.Hi2D.transform.GetComponentsInChildren<Transform>();
	     		foreach(Transform child in children)
		 		{
		  			if(child.name != ForJoin104.Hi2D.transform.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = ch1.transform;
						if(child.tag == "Run")	
						{
		   				child.renderer.enabled = true;	
		   				} 						
		    			}
		 		}
				ban = false;
				
		}	
		// Entered once: music is cleared inside, so later Join calls skip this block even though
		// the group flags stay false.
		if(the == false && ant == false && pai == false && twe == false && syr == false && cot == false && tap == false && sci == false && ban == false && music == true)
		{
			// Pinch zoom, the back button's renderer and collider, and the BackClick component are
			// switched off, so the finished view can no longer be zoomed or left this way.
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;


back.renderer.enabled = false;back.collider.enabled = false;
hcoin.renderer.enabled = false;

rajmudra.renderer.enabled = false;rajmudra.collider.enabled = false;
bulb.renderer.enabled = false;bulb.collider.enabled = false;
this.gameObject.GetComponent<BackClick> ().enabled = false;
			audio.clip = success;
			audio.Play();
			p.enabled = true;p.renderer.enabled = true;
			p1.enabled = true;p1.renderer.enabled = true;
			p2.enabled = true;p2.renderer.enabled = true;
			p3.enabled = true;p3.renderer.enabled = true;
			// Every descendant of ch1 except any named like mid is moved directly under mid. ch1
			// is the anchor parent of the last group joined in this call. mid and the board are
			// then centred and the zoom is set to 12, so the finished arrangement shows at the
			// origin.
			Transform[] children = ch1.transform.GetComponentsInChildren<Transform>();
		 		foreach(Transform child in children)
		 		{
					if(child.name != mid.name)
		   				{
		   				child.DetachChildren();
		   				child.transform.parent = mid;
						
		    				}
				
		 		}
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);


			light.SetBool("on",true);
			// Starts the 181-frame countdown in Update that stops input and shows LevelComplete.
			over = true;
			levelno = Application.loadedLevel + 1;
			// Same first-completion test as in Update; soldavik_demo.dowork is raised only when
			// this level has not yet advanced LevelCount.
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			// The event name uses the build index stored in Start, e.g. "Level 4".
			FlurryManager.logEvent("Level "+lno);
			// Finds the UserDataTable row whose user_name is the current Parse user's name;
			// ParseUser.CurrentUser must not be null or this line throws.
			var query12 = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The continuation runs on a task thread and touches only Parse objects there. The
			// saved totals are read at completion time, before the query, and t.Result throws if
			// the query failed or found no row.
			query12.FirstAsync().ContinueWith(t =>
			                                  {
				var result = t.Result;
				
				result["total_coin_count"] = totalCoins;
				result["total_hint_used_count"] = totalHints;
				
				result.SaveAsync();
			});

			
		}
				
		
	}

	/// <summary>
	/// Recomputes the piece flags of every unjoined group and leaves those of joined groups as they
	/// were. A flag is true only when the ForJoin104 D value is below 0.6, the H collider has the
	/// expected name, and that collider's coordinate exactly equals the M transform's. Any failed
	/// test sets it false.
	/// </summary>
	void JoiningFlag()
	{
		if(twe == true)
		{
			// Example: D 0.4 with the right collider name but collider x 3 against anchor x 2
			// leaves FwD false; at x 2 on both it becomes true. These six groups compare x.
			if(ForJoin104.DwD<0.6 && ForJoin104.HwD.collider.name == "e2"){
				if(ForJoin104.HwD.collider.transform.position.x == ForJoin104.MwD.position.x){FwD = true;}else FwD = false;
			}else FwD = false;
			
			if(ForJoin104.De8D<0.6 && ForJoin104.He8D.collider.name == "z"){
				if(ForJoin104.He8D.collider.transform.position.x == ForJoin104.Me8D.position.x){Fe8D = true;}else Fe8D = false;
			}else Fe8D = false;
			
			if(ForJoin104.De3D<0.6 && ForJoin104.He3D.collider.name == "r3"){
				if(ForJoin104.He3D.collider.transform.position.x == ForJoin104.Me3D.position.x){Fe3D = true;}else Fe3D = false;
			}else Fe3D = false;
	
		}
		if(syr == true)
		{
			if(ForJoin104.Dr2D<0.6 && ForJoin104.Hr2D.collider.name == "i4"){
				if(ForJoin104.Hr2D.collider.transform.position.x == ForJoin104.Mr2D.position.x){Fr2D = true;}else Fr2D = false;
			}else Fr2D = false;
	
		}
		if(cot == true)
		{
			if(ForJoin104.Do2D<0.6 && ForJoin104.Ho2D.collider.name == "t5"){
				if(ForJoin104.Ho2D.collider.transform.position.x == ForJoin104.Mo2D.position.x){Fo2D = true;}else Fo2D = false;
			}else Fo2D = false;
			
			if(ForJoin104.Dt6D<0.6 && ForJoin104.Ht6D.collider.name == "o3"){
				if(ForJoin104.Ht6D.collider.transform.position.x == ForJoin104.Mt6D.position.x){Ft6D = true;}else Ft6D = false;
			}else Ft6D = false;
		
		}
		if(tap == true)
		{
			if(ForJoin104.Da3D<0.6 && ForJoin104.Ha3D.collider.name == "p"){
				if(ForJoin104.Ha3D.collider.transform.position.x == ForJoin104.Ma3D.position.x){Fa3D = true;}else Fa3D = false;
			}else Fa3D = false;
	
		}
		if(sci == true)
		{
			if(ForJoin104.Dc1D<0.6 && ForJoin104.Hc1D.collider.name == "i3"){
				if(ForJoin104.Hc1D.collider.transform.position.x == ForJoin104.Mc1D.position.x){Fc1D = true;}else Fc1D = false;
			}else Fc1D = false;
			
			if(ForJoin104.Ds2D<0.6 && ForJoin104.Hs2D.collider.name == "s3"){
				if(ForJoin104.Hs2D.collider.transform.position.x == ForJoin104.Ms2D.position.x){Fs2D = true;}else Fs2D = false;
			}else Fs2D = false;
	
		}
		if(ban == true)
		{
			if(ForJoin104.DnD<0.6 && ForJoin104.HnD.collider.name == "d"){
				if(ForJoin104.HnD.collider.transform.position.x == ForJoin104.MnD.position.x){FnD = true;}else FnD = false;
			}else FnD = false;
			
			if(ForJoin104.Di2D<0.6 && ForJoin104.Hi2D.collider.name == "d1"){
				if(ForJoin104.Hi2D.collider.transform.position.x == ForJoin104.Mi2D.position.x){Fi2D = true;}else Fi2D = false;
			}else Fi2D = false;
	
		}
				

		// The remaining three groups compare y instead of x, with the same 0.6 limit and name
		// test.
		if(the==true)
		{
			if(ForJoin104.DhR<0.6 && ForJoin104.HhR.collider.name == "e1"){
				if(ForJoin104.HhR.collider.transform.position.y == ForJoin104.MhR.position.y){FhR = true;}else FhR = false;
			}else FhR = false;
			
			if(ForJoin104.DmR<0.6 && ForJoin104.HmR.collider.name == "o1"){
				if(ForJoin104.HmR.collider.transform.position.y == ForJoin104.MmR.position.y){FmR = true;}else FmR = false;
			}else FmR = false;
			
			if(ForJoin104.Dm1R<0.6 && ForJoin104.Hm1R.collider.name == "e2"){
				if(ForJoin104.Hm1R.collider.transform.position.y == ForJoin104.Mm1R.position.y){Fm1R = true;}else Fm1R = false;
			}else Fm1R = false;
			
			if(ForJoin104.Dt3R<0.6 && ForJoin104.Ht3R.collider.name == "e5"){
				if(ForJoin104.Ht3R.collider.transform.position.y == ForJoin104.Mt3R.position.y){Ft3R = true;}else Ft3R = false;
			}else Ft3R = false;
	
		}
		if(ant==true)
		{
			if(ForJoin104.DnR<0.6 && ForJoin104.HnR.collider.name == "t"){
				if(ForJoin104.HnR.collider.transform.position.y == ForJoin104.MnR.position.y){FnR = true;}else FnR = false;
			}else FnR = false;
			
			if(ForJoin104.DsR<0.6 && ForJoin104.HsR.collider.name == "e"){
				if(ForJoin104.HsR.collider.transform.position.y == ForJoin104.MsR.position.y){FsR = true;}else FsR = false;
			}else FsR = false;
			
			if(ForJoin104.DpR<0.6 && ForJoin104.HpR.collider.name == "t1"){
				if(ForJoin104.HpR.collider.transform.position.y == ForJoin104.MpR.position.y){FpR = true;}else FpR = false;
			}else FpR = false;
	
		}
		if(pai==true)
		{
			if(ForJoin104.Da4R<0.6 && ForJoin104.Ha4R.collider.name == "i5"){
				if(ForJoin104.Ha4R.collider.transform.position.y == ForJoin104.Ma4R.position.y){Fa4R = true;}else Fa4R = false;
			}else Fa4R = false;
			
			if(ForJoin104.Dn1R<0.6 && ForJoin104.Hn1R.collider.name == "k"){
				if(ForJoin104.Hn1R.collider.transform.position.y == ForJoin104.Mn1R.position.y){Fn1R = true;}else Fn1R = false;
			}else Fn1R = false;
			
			if(ForJoin104.DlR<0.6 && ForJoin104.HlR.collider.name == "l1"){
				if(ForJoin104.HlR.collider.transform.position.y == ForJoin104.MlR.position.y){FlR = true;}else FlR = false;
			}else FlR = false;
	
		}
		
	}
}

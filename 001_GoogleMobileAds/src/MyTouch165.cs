/*
 * Runs a tile-joining puzzle level driven by single-finger touches. A touch on the Plane pans the
 * board within limits that depend on camera zoom, and a touch on a tile drags it while recording
 * its path, so that on release the tile snaps to whole units or steps back along that path when
 * NewRay.flag is set. Six frames after any release, Join has JoiningFlag recompute seventeen piece
 * flags. It then joins each of the eight static groups whose pieces all pass those checks by
 * reparenting them under one transform. Once every group has joined, a one-time level-end sequence
 * locks input, plays effects, records progress in PlayerPrefs, logs a Flurry event and saves coin
 * and hint totals to Parse. Update then counts 180 frames before starting the LevelComplete
 * animation.
 */
using UnityEngine;
using Parse;

public class MyTouch165 : MonoBehaviour
{
	/// <summary>
	/// i is the index of the newest entry in pos for the current tile drag, where -1 means none;
	/// each Began on a tile resets it. w1 is compared with count in Join, so the connect clip plays
	/// only for joins 1 through 7.
	/// </summary>
	int i=-1,w1=8;
	
	/// <summary>
	/// One flag per group, set true in Start and cleared in Join when that group joins. Update
	/// handles touches only while at least one is true, and the level-end block needs all eight
	/// false.
	/// </summary>
	public static bool saf, exp, sur, off,cor,fie,tro,bow;
	/// <summary>
	/// Per-piece results of JoiningFlag. A group joins only when all of its flags are true in the
	/// same Join call, and they are recomputed each time, so dragging a piece away clears its flag
	/// again.
	/// </summary>
	bool FfR, Fe1R,Fa2R,Fi1R,FuR,FrR,FdR,Fi2R,Fi3R,FnD,FiD,FdD,Fo1D,Fr4D,Fo2D,Fc1D,FwD;
	/// <summary>
	/// j is the pos index that ObjEnded snaps back to when NewRay.flag is set. ObjMove keeps it
	/// equal to i, and ObjEnded may walk it down to -1, which stands for the drag's start position.
	/// </summary>
	int j=0;
	/// <summary>
	/// Cleared by the level-end block in Join so that block runs only once.
	/// </summary>
	bool music=true;
	
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	/// <summary>
	/// Path of one tile drag, with room for 5000 positions; ObjMove appends only positions that
	/// differ from the last one stored.
	/// </summary>
	Vector3[] pos =new Vector3[5000];
	Vector3 TempPos, q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared while two or more fingers are down and set again only when none are, so a pinch
	/// cannot turn into a drag until every finger has lifted.
	/// </summary>
	private bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the 180-frame count in Update toward the LevelComplete animation; work gates all
	/// touch handling until that count ends.
	/// </summary>
	public static bool over,work;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release until Join
	/// runs.
	/// </summary>
	int count=0,wait=0;
	/// <summary>
	/// Set at the end of every touch that began on a collider, tile or not, and arms the delayed
	/// Join call.
	/// </summary>
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno,coin;
	
	
	// Use this for initialization
	void Start ()
	{
		// Each Find must succeed: a missing object yields null, and the next GetComponent or field
		// access on it throws.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// The statics are reset here because static fields keep their values when a scene is
		// loaded again.
		saf = exp = sur = off =cor = fie = tro=bow= true;
		FfR = Fe1R = Fa2R = Fi1R = FuR = FrR = FdR = Fi2R = Fi3R = FnD = FiD = FdD = Fo1D = Fr4D = Fo2D = Fc1D = FwD = false;
		music = true;
		lno=Application.loadedLevel;
		print (lno);
		// The four celebration emitters stay off and hidden until the level-end block in Join
		// enables them.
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
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
		
		
	}

	void Update ()
	{	
		// Rewards once per request, since incr_coin is cleared whether or not coins were given.
		// Example: loaded level 3 with LevelCount 3 adds 5 coins and sets LevelCount to 4, while
		// LevelCount 5 means the level was already passed and nothing changes.
		if(soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount")<=  Application.loadedLevel)
			{
				coin=coin+5;
			PlayerPrefs.SetInt("LevelCount",levelno);
			PlayerPrefs.SetInt ("coins", coin);
			PlayerPrefs.Save ();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;}
		
		// Join runs on the sixth frame after a release: Ended sets w after this check, wait then
		// climbs 1 to 6 over the following frames, and the wait>5 test fires at 6.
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
		// timer is not reset when it passes 180, so these assignments repeat on every later frame.
		if(over)
		{
			timer++;
		}
		if (timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd=true;
			
		}
		
		int touchCount = Input.touchCount;
		if (touchCount == 0)
			mov = true;
		if (touchCount >= 2)
			mov = false;
		// Touches are handled only while some group is unjoined, dragging is allowed, work is set
		// and exactly one finger is down.
		if (saf || exp || sur || off || cor || fie || tro || bow)
		{
			if (mov && work && touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				{
					Ray ra = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit ht;
					g = null;
					// g keeps the hit object for the later phases. Hits on the named frame and
					// button objects are not dragged, while a Plane hit drags its parent, which
					// ObjMove pans as the board only if that parent is named GameObject.
					if (Physics.Raycast(ra, out ht))
					{
						g = ht.collider.gameObject;
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
						    && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent;
							
							// A new tile drag starts with empty history; a Plane drag leaves i and
							// j as they were.
							i = j = -1;
							print (t.name);
							// Objects under these UI parents get their own position written back
							// unchanged, so they never reach ObjBegan or the later handlers.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||
							    t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else
							{
								// Held tiles sit at z -2; ObjEnded lowers them to -1 on release.
								t.position = new Vector3(t.position.x, t.position.y, -2);
								ObjBegan(t);
							}
						}
						if (g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
						
					}
				}
				// Moved, Stationary and Ended rely on g and t set at Began. A drag that began on
				// nothing leaves g null and is skipped.
				if (g != null && touch.phase == TouchPhase.Moved)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
					    && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||
						    t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjMove(t);
						}
					}
					if (g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				// A stationary finger is handled like a move, so JoiningFlag keeps refreshing
				// while a tile is held still.
				if (g != null && touch.phase == TouchPhase.Stationary)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
					    && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||
						    t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjMove(t);
						}
					}
					if (g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				if (g != null && touch.phase == TouchPhase.Ended)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"
					    && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||
						    t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjEnded(t);
						}
					}
					if (g.name == "Plane")
					{
						ObjEnded(t);
					}
					// Set for every Ended that has a hit, including UI and button taps, so Join
					// also runs after those.
					w=true;
				}
			}
		}
	}
	
	void ObjBegan(Transform t1)
	{		
		// Keeps the grab point: offset is the gap between the object and the touch projected at
		// the object's screen depth, and ObjMove adds it back so the object does not jump to the
		// finger. Example: an object at x 4 with the touch projecting to x 3.5 gives an offset x
		// of 0.5.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(
			new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		// TempPos starts as the drag's start position, which ObjEnded restores if no history was
		// stored.
		TempPos = t1.position;
		
		if (t1.name != "GameObject")
		{
			
		}
	}
	
	void ObjMove(Transform t1)
	{
		
		// Projects the current touch at the depth saved in ObjBegan, so the object keeps its
		// camera distance.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,
		                                     Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Board panning: the allowed range widens as orthographicSize shrinks. Example: size 12.5
		// clamps x and y to ±3, and size 9.5 clamps x to ±4 and y to ±6. The bands do not overlap
		// (14.4 falls only in the second), and a size outside 8 to 15 matches none, so the board
		// then does not move.
		if (t1.name == "GameObject")
		{
			// camera is the Camera on this script's own object.
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
			{
				if (curPos.x > 0) curPos.x = 0;
				if (curPos.x < -0) curPos.x = -0;
				if (curPos.y > 0) curPos.y = 0;
				if (curPos.y < -0) curPos.y = -0;
				t1.position = curPos;
			}
			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if (curPos.x > 1) curPos.x = 1;
				if (curPos.x < -1) curPos.x = -1;
				if (curPos.y > 1) curPos.y = 1;
				if (curPos.y < -1) curPos.y = -1;
				t1.position = curPos;
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if (curPos.x > 2) curPos.x = 2;
				if (curPos.x < -2) curPos.x = -2;
				if (curPos.y > 2) curPos.y = 2;
				if (curPos.y < -2) curPos.y = -2;
				t1.position = curPos;
				
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if (curPos.x > 3) curPos.x = 3;
				if (curPos.x < -3) curPos.x = -3;
				if (curPos.y > 3) curPos.y = 3;
				if (curPos.y < -3) curPos.y = -3;
				t1.position = curPos;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if (curPos.x > 3) curPos.x = 3;
				if (curPos.x < -3) curPos.x = -3;
				if (curPos.y > 4) curPos.y = 4;
				if (curPos.y < -4) curPos.y = -4;
				t1.position = curPos;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if (curPos.x > 4) curPos.x = 4;
				if (curPos.x < -4) curPos.x = -4;
				if (curPos.y > 5) curPos.y = 5;
				if (curPos.y < -5) curPos.y = -5;
				t1.position = curPos;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if (curPos.x > 4) curPos.x = 4;
				if (curPos.x < -4) curPos.x = -4;
				if (curPos.y > 6) curPos.y = 6;
				if (curPos.y < -6) curPos.y = -6;
				t1.position = curPos;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if (curPos.x > 5) curPos.x = 5;
				if (curPos.x < -5) curPos.x = -5;
				if (curPos.y > 7) curPos.y = 7;
				if (curPos.y < -7) curPos.y = -7;
				t1.position = curPos;
			}
			
			
		}
		else
		{
			// Tile drag: while NewRay.flag is clear, each new distinct position is appended and j
			// follows i. Positions reached while the flag is set are not stored, so j stays on the
			// last position reached while it was clear.
			t1.position = curPos;
			if (!NewRay.flag)
			{
				if (i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
					
				}
				else if (t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				
				j = i;
			} 
			// Piece flags are refreshed on every move to match the tile's current place.
			JoiningFlag();
		}
		
	}
	void ObjEnded(Transform t1)
	{
		// Mathf.Round sends .5 to the even integer: 2.5 gives 2 and 3.5 gives 4.
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);

		
		// The board snaps to whole units on release.
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(x, y, t1.position.z);
		}
		
		
		
		if (t1.name != "GameObject")
		{
			// First pass, at held depth -2: a flagged release returns the tile to its start when
			// there is no history, or to the rounded newest stored position; an unflagged release
			// snaps it to the nearest integers.
			if (NewRay.flag)
			{
				if (j == -1)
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
				t1.position = new Vector3(x, y, -2);
			}
			
			
			// Second pass sets the resting depth of -1. In the flagged case it steps back one or
			// two more history entries. If j was already 0, the first step-back makes j -1 and the
			// tile goes back to where the drag began.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					
					// TempPos is still the start position here, because no history was stored
					// during this drag.
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
					
				}
				else
				{
					// Example: pos[0]=(0.2,1.1), pos[1]=(1.0,1.0), pos[2]=(1.9,1.2) with j 2. The
					// first pass gives (2,1,-2). Here j becomes 1, giving (1,1,-1), and if the
					// flag is still set j becomes 0, giving (0,1,-1).
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					
					if (NewRay.flag)
					{
						if (j == -1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
							
						}
						else
						{	
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						}
						
					}
					// Every tile release clears NewRay.doray, on all three paths.
					NewRay.doray = false;
					
				}
				
			}
			else
			{
				// x was already rounded in the first pass; t is the field set in Update, the same
				// transform that was passed in as t1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
				
				
			}
		}
	}
	/// <summary>
	/// lvl starts as the board and ends as the parent of the last group joined in this call, which
	/// the level-end block uses. JoiningFlag runs before any group check so the flags reflect the
	/// positions after ObjEnded snapped the tile.
	/// </summary>
	void Join()
	{
		Transform lvl=plane;
		JoiningFlag();
		JoiningFlag();
		
		// For a group whose flags are all true: count rises, every active transform under each of
		// its pieces is moved under the parent of its M transform, and children with the group's
		// tag get their renderer enabled. Clearing the group flag means the group is never joined
		// twice.
		if (saf == true && FfR == true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.MfR.parent;
			// GetComponentsInChildren(false) returns a fixed array that includes the root and only
			// active objects. DetachChildren unparents grandchildren, but they are also in the
			// array and get reparented to lvl when reached, so each piece ends up as flat children
			// of lvl.
			Transform[] looptrans = ForJoin165.HfR.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.HfR.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
				
			}
			
			saf = false;
		}
		
		if (exp == true && Fe1R == true && Fa2R == true && Fi1R == true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.Me1R.parent;
			Transform[] looptrans = ForJoin165.He1R.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.He1R.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans1 = ForJoin165.Ha2R.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans1){
				if(child.name != ForJoin165.Ha2R.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans2 = ForJoin165.Hi1R.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans2){
				if(child.name != ForJoin165.Hi1R.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			exp = false;
		}
		
		if (sur == true && FuR == true && FrR == true && FdR == true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.MuR.parent;
			Transform[] looptrans = ForJoin165.HuR.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.HuR.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
				
			}
			Transform[] looptrans1 = ForJoin165.HrR.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans1){
				if(child.name != ForJoin165.HrR.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					// This piece reveals children tagged RunR instead of Run; other groups below
					// use RunL, RunD and RunU in the same way.
					if(child.tag == "RunR")
					{
						child.renderer.enabled=true;
					}
				}	
			}
			Transform[] looptrans2 = ForJoin165.HdR.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans2){
				if(child.name != ForJoin165.HdR.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}	
			}
			sur = false;
		}
		
		if (off == true && Fi3R == true && Fi2R == true)
		{
			
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.Mi3R.parent;
			Transform[] looptrans = ForJoin165.Hi3R.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.Hi3R.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "RunL"){
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans1 = ForJoin165.Hi2R.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans1){
				if(child.name != ForJoin165.Hi2R.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			off = false;
		}
		
		
		if (cor == true && FnD == true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.MnD.parent;
			Transform[] looptrans = ForJoin165.HnD.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.HnD.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			cor = false;

		}
		
		if (fie == true && FiD == true && FdD == true && Fo1D ==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.MiD.parent;
			Transform[] looptrans = ForJoin165.HiD.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.HiD.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans1 = ForJoin165.HdD.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans1){
				if(child.name != ForJoin165.HdD.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans2 = ForJoin165.Ho1D.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans2){
				if(child.name != ForJoin165.Ho1D.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			fie = false;

		}
		
		if (tro == true && Fr4D == true && Fo2D == true && Fc1D == true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.Mr4D.parent;
			Transform[] looptrans = ForJoin165.Hr4D.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.Hr4D.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "RunD"){
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans1 = ForJoin165.Ho2D.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans1){
				if(child.name != ForJoin165.Ho2D.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			
			Transform[] looptrans2 = ForJoin165.Hc1D.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans2){
				if(child.name != ForJoin165.Hc1D.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "Run")
					{
						child.renderer.enabled=true;
					}
				}
			}
			tro = false;

		}
		
		if (bow == true && FwD == true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			lvl=ForJoin165.MwD.parent;
			Transform[] looptrans = ForJoin165.HwD.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != ForJoin165.HwD.transform.name){
					child.DetachChildren();
					child.parent=lvl;
					if(child.tag == "RunU"){
						child.renderer.enabled=true;
					}
				}
			}
			bow = false;
		}
		
		// Level end, run once because music is cleared: input helpers are disabled, the success
		// clip and all four emitters start, the joined pieces are gathered under mid and centred,
		// the zoom is set to 12 and the board is moved to the origin.
		if (!saf && !exp && !sur && !off  && !cor && !fie &&   !tro && !bow && music)
		{
			pinch = GetComponent<PinchZoom> ();
			pinch.enabled = false;
			music = false;
			
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled=false;
			

			audio.clip=success;
			audio.Play();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			// lvl itself is in this array, so it also moves under mid unless its name matches
			// mid's.
			Transform[] looptrans = lvl.transform.GetComponentsInChildren<Transform>(false);
			foreach (Transform child in looptrans){
				if(child.name != mid.name){
					child.DetachChildren();
					child.parent = mid;
				}
			}
			
			mid.position = new Vector3 (0, 0, mid.position.z);
			
			camera.orthographicSize =12;
			
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame count in Update toward the LevelComplete animation.
			over=true;
			
			
			levelno=Application.loadedLevel+1;
			// Only the furthest-reached level raises soldavik_demo.dowork; replays skip it.
			if(PlayerPrefs.GetInt("LevelCount")<=  Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			// lno is the loaded level index read in Start, so the event name is "Level " followed
			// by that index.
			FlurryManager.logEvent("Level "+lno);
			ParseQuery<ParseObject> queryUserGameDataTable=ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			// Totals are read before the async query, so the continuation saves the values as they
			// were at level end.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Inside the lambda, t is the query Task and hides the Transform field t. FirstAsync
			// looks up the row whose user_name matches the current Parse user, and the
			// continuation writes both totals into it.
			queryUserGameDataTable.FirstAsync().ContinueWith(
				(t) =>
				{
				ParseObject userParseObject=t.Result;
				userParseObject["total_coin_count"]=totalCoins;
				userParseObject["total_hint_used_count"]=totalHints;
				// The save is started without waiting, so the level end goes on at once.
				userParseObject.SaveAsync();
	
			});
			
		}
		
	}
	/// <summary>
	/// Recomputes piece flags for groups that are still unjoined; flags of joined groups are left
	/// as they are. A flag is true only when the ForJoin165 D value is below 0.6, the H value's
	/// collider has the expected name, and that collider lines up exactly with the M transform: on
	/// x for cor, fie, tro and bow, and on y for saf, exp, sur and off.
	/// </summary>
	void JoiningFlag()
	{
		if (cor == true)
		{
			// The comparison is exact float equality. With DnD 0.4, the right collider name and
			// both x values 3, FnD becomes true; x 3 against 2.999 leaves it false.
			if (ForJoin165.DnD < .6f && ForJoin165.HnD.collider.name == "e3")
			{
				if (ForJoin165.HnD.collider.transform.position.x == ForJoin165.MnD.position.x)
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
			
		}
		
		if (fie == true)
		{
			if (ForJoin165.DiD < .6f && ForJoin165.HiD.collider.name == "e1")
			{
				if (ForJoin165.HiD.collider.transform.position.x == ForJoin165.MiD.position.x)
				{
					FiD = true;
					
				}
				else
				{
					FiD = false;
					
				}
			}
			else
			{
				FiD = false;
			}
			
			// Each piece of fie is checked on its own, so Join needs FiD, FdD and Fo1D to be true
			// together.
			if (ForJoin165.DdD < .6f && ForJoin165.HdD.collider.name == "g")
			{
				if (ForJoin165.HdD.collider.transform.position.x == ForJoin165.MdD.position.x)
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
			
			
			if (ForJoin165.Do1D < .6f && ForJoin165.Ho1D.collider.name == "a1")
			{
				if (ForJoin165.Ho1D.collider.transform.position.x == ForJoin165.Mo1D.position.x)
				{
					Fo1D = true;
					
				}
				else
				{
					
					Fo1D = false;
					
				}
			}
			else
			{
				Fo1D = false;
			}
			
		}
		
		if (tro == true)
		{
			if (ForJoin165.Dr4D < .6f && ForJoin165.Hr4D.collider.name == "o2")
			{
				if (ForJoin165.Hr4D.collider.transform.position.x == ForJoin165.Mr4D.position.x)
				{
					Fr4D = true;
					
				}
				else
				{
					
					Fr4D = false;
					
				}
			}
			else
			{
				Fr4D = false;
			}
			
			
			if (ForJoin165.Do2D < .6f && ForJoin165.Ho2D.collider.name == "u1")
			{
				if (ForJoin165.Ho2D.collider.transform.position.x == ForJoin165.Mo2D.position.x)
				{
					Fo2D = true;
					
				}
				else
				{
					
					Fo2D = false;
					
				}
			}
			else
			{
				Fo2D = false;
			}
			
			if (ForJoin165.Dc1D < .6f && ForJoin165.Hc1D.collider.name == "e5")
			{
				if (ForJoin165.Hc1D.collider.transform.position.x == ForJoin165.Mc1D.position.x)
				{
					Fc1D = true;
					
				}
				else
				{
					
					Fc1D = false;
					
				}
			}
			else
			{
				Fc1D = false;
			}
			
		}
		
		if (bow == true)
		{
			if (ForJoin165.DwD < .6f && ForJoin165.HwD.collider.name == "l2")
			{
				if (ForJoin165.HwD.collider.transform.position.x == ForJoin165.MwD.position.x)
				{
					FwD = true;
					
				}
				else
				{
					
					FwD = false;
					
				}
			}
			else
			{
				FwD = false;
			}
		}
		
		// Here alignment is on y: HfR's collider must share MfR's y exactly.
		if (saf == true)
		{
			if (ForJoin165.DfR < .6f  && ForJoin165.HfR.collider.name == "e")
			{
				if (ForJoin165.HfR.collider.transform.position.y == ForJoin165.MfR.position.y)
				{
					FfR = true;
					
				}
				else
				{
					
					FfR = false;
					
				}
			}
			else
			{
				FfR = false;
			}
			
		}
		
		if (exp == true)
		{
			
			
			if (ForJoin165.De1R < .6f && ForJoin165.He1R.collider.name == "x")
			{
				if (ForJoin165.He1R.collider.transform.position.y == ForJoin165.Me1R.position.y)
				{
					Fe1R = true;
					
				}
				else
				{
					
					Fe1R = false;
					
				}
			}
			else
			{
				Fe1R = false;
			}
			
			
			if (ForJoin165.Da2R < .6f && ForJoin165.Ha2R.collider.name == "n2")
			{
				if (ForJoin165.Ha2R.collider.transform.position.y == ForJoin165.Ma2R.position.y)
				{
					Fa2R = true;
					
				}
				else
				{
					
					Fa2R = false;
					
				}
			}
			else
			{
				Fa2R = false;
			}
			
			// The same expected collider name can appear in more than one group, as o2 does for
			// Hr4D, but each check reads only its own H value.
			if (ForJoin165.Di1R < .6f && ForJoin165.Hi1R.collider.name == "o2")
			{
				if (ForJoin165.Hi1R.collider.transform.position.y == ForJoin165.Mi1R.position.y)
				{
					Fi1R = true;
					
				}
				else
				{
					
					Fi1R = false;
					
				}
			}
			else
			{
				Fi1R = false;
			}
			
		}
		
		
		if (sur == true)
		{
			if (ForJoin165.DuR < .6f && ForJoin165.HuR.collider.name == "r1")
			{
				if (ForJoin165.HuR.collider.transform.position.y == ForJoin165.MuR.position.y)
				{
					FuR = true;
					
				}
				else
				{
					
					FuR = false;
					
				}
			}
			else
			{
				FuR = false;
			}
			
			if (ForJoin165.DrR < .6f && ForJoin165.HrR.collider.name == "e2")
			{
				if (ForJoin165.HrR.collider.transform.position.y == ForJoin165.MrR.position.y)
				{
					FrR = true;
					
				}
				else
				{
					
					FrR = false;
					
				}
			}
			else
			{
				FrR = false;
			}
			
			if (ForJoin165.DdR < .6f && ForJoin165.HdR.collider.name == "e4")
			{
				if (ForJoin165.HdR.collider.transform.position.y == ForJoin165.MdR.position.y)
				{
					FdR = true;
					
				}
				else
				{
					
					FdR = false;
					
				}
			}
			else
			{
				FdR = false;
			}
			
		}
		
		// off needs both Fi3R and Fi2R in the same call; if only one passes, off stays set and is
		// checked again after the next release.
		if (off == true)
		{
			if (ForJoin165.Di3R < .6f && ForJoin165.Hi3R.collider.name == "c1")
			{
				if (ForJoin165.Hi3R.collider.transform.position.y == ForJoin165.Mi3R.position.y)
				{
					Fi3R = true;
					
				}
				else
				{
					
					Fi3R = false;
					
				}
			}
			else
			{
				Fi3R = false;
			}
			
			
			
			if (ForJoin165.Di2R < .6f && ForJoin165.Hi2R.collider.name == "a3")
			{
				if (ForJoin165.Hi2R.collider.transform.position.y == ForJoin165.Mi2R.position.y)
				{
					Fi2R = true;
					
				}
				else
				{
					
					Fi2R = false;
					
				}
			}
			else
			{
				Fi2R = false;
			}
		}
	}

}

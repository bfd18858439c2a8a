/*
 * Runs a drag-and-snap puzzle in which single touches move pieces or pan the board, and pieces
 * that end up lined up next to their partners are merged into one group. Update turns each touch
 * phase into calls to ObjBegan, ObjMove and ObjEnded. Six frames after a release, Join calls
 * JoiningFlag to refresh the per-link flags from ForJoin175's shared distances and transforms.
 * Join then merges every group whose links all hold. When the seventh group is merged, it plays
 * the completion effects, marks a first completion for the coin award and syncs the coin and hint
 * totals to the Parse table. The static flags, over and work are shared with other scripts, and
 * the LevelCount and coins keys in PlayerPrefs hold progress between sessions.
 */
using UnityEngine;
using Parse;

public class MyTouch175 : MonoBehaviour {
	
	/// <summary>
	/// Final parent for the whole assembled puzzle; Join reparents every transform under it and
	/// moves it to x=0, y=0 once all groups are merged.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Index of the last entry written to pos; -1 means nothing has been recorded for the current
	/// drag. It is reset at each touch that begins on a piece.
	/// </summary>
	int i=-1;
	/// <summary>
	/// Limit for the connect sound: it plays only while count &lt; 7, which means for joins 1 to 6.
	/// The seventh join, when all seven groups are merged, plays only the success clip.
	/// </summary>
	int w1=7;
	/// <summary>
	/// Cursor into pos that ObjEnded moves backwards; ObjMove sets it to i while history is being
	/// recorded.
	/// </summary>
	int j;
	/// <summary>
	/// Number of groups merged so far; Join increments it once per group.
	/// </summary>
	int count = 0;
	/// <summary>
	/// Frames counted since the last release; Update calls Join when this passes 5, so Join runs on
	/// the sixth frame.
	/// </summary>
	int wait = 0;
	bool w = false;
	
	
	/// <summary>
	/// One flag per group, true while that group is still unmerged. Join clears each one as it
	/// merges the group, and touch input is handled only while at least one is true.
	/// </summary>
	public static bool cor,wea,fri,anem,pre,wins,winv;
	/// <summary>
	/// Per-link results written by JoiningFlag; a group merges only when every flag it depends on
	/// is true at the same time.
	/// </summary>
	bool FoR,Fo1R,FeR,Fe1R,FtR,Fc1R,Fi2R,Ft1R,Fe3R,Fo4R,Fr4R,Fp1R,FnD,Fs1D,Fo2D,FeD,FuD,Fi3D,Fd1D,Fa1D;
	
	/// <summary>
	/// Positions of the dragged piece, recorded each time it moves to a new spot during the current
	/// drag; ObjEnded walks back through them.
	/// </summary>
	Vector3 [] pos = new Vector3[5000];
	/// <summary>
	/// True until the completion block in Join has run, so that block runs only once.
	/// </summary>
	bool music;
	bool isdown=false;
	/// <summary>
	/// Position of the touched transform when the touch began; ObjEnded returns a piece here when
	/// it walks back past the first recorded entry.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the object and the finger at touch start, added in ObjMove so the
	/// object keeps its grab point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Screen-space position of the object; only its z (depth) is used, to turn later touch
	/// positions back into world points at the same depth.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Last recorded position; a new entry goes into pos only when the piece has moved away from
	/// it.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared when two or more touches are down and set again only when no touch is down, so a
	/// finger left over after a pinch does not start a drag.
	/// </summary>
	bool mov;
	
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	
	
	/// <summary>
	/// over starts the 180-frame countdown to the level-complete animation; work gates all dragging
	/// and is cleared when that countdown ends.
	/// </summary>
	public static bool over,work;
	int timer = 0;
	
	Animator light;
	
	/// <summary>
	/// Number of the next level, computed as loadedLevel + 1 and stored in LevelCount as the
	/// unlocked level.
	/// </summary>
	public static int levelno;
	
	public AudioClip connect,success;
	
	GameObject back,hcoin,bulb,rajmudra;
	
	// Use this for initialization
	void Start () {
		
		// Each Find needs an active object with exactly this name. GameObject.Find returns null
		// otherwise, and the GetComponent calls and later renderer accesses would then throw.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		
		
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		
	
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Every group starts unmerged and every link starts unmet, so Join cannot merge anything
		// until JoiningFlag has checked it.
		cor = wea = fri = anem = pre = wins = winv = true;
		FoR = Fo1R = FeR = Fe1R = FtR = Fc1R = Fi2R = Ft1R = Fe3R = Fo4R = Fr4R = Fp1R = FnD = Fs1D = Fo2D = FeD = FuD = Fi3D = Fd1D = Fa1D = false;

		music = true;
		
		// Current scene index, used later as the level number in the analytics event.
		lno = Application.loadedLevel;
		print(lno);
		

		// The four emitters stay stopped and hidden until the completion block in Join turns them
		// on.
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
		
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	
	
	int lno;
	int coin;
	// Update is called once per frame
	void Update () {
		// Coin award, run once soldavik_demo raises incr_coin. The flag is cleared after one pass,
		// so each raise awards coins at most once.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			// Awards coins only for a level not finished before. For example, with loadedLevel 3
			// and LevelCount 3, the player gets 5 coins and LevelCount becomes 4; a replay then
			// finds 4 > 3 and skips the award.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;	
			}
		
			soldavik_demo.incr_coin = false;
		}
		
		// w is raised when a touch ends on an object. Counting frames here delays the join check
		// instead of running it in the release frame.
		if(w)
			wait++;
		
		if(wait > 5){
			Join();
			wait = 0;
			w = false;	
		}
		
		// After completion, 180 frames pass before the level-complete animator is switched on and
		// dragging is stopped through work.
		if(over)
			timer++;
		
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		
		if(Input.touchCount == 0)
			mov = true;
		
		if(Input.touchCount >= 2)
			mov = false;
		
		// Input is read only while some group is unmerged; after the last merge, touches no longer
		// move anything.
		if(cor || wea || fri || anem || pre || wins || winv)
		{
			// Only a lone finger drags, and only while mov and work allow it.
			if(mov && work && Input.touchCount == 1)
			{
				Touch theTouch = Input.GetTouch(0);
				if( theTouch.phase == TouchPhase.Began )
				{
					Ray ray = Camera.main.ScreenPointToRay(theTouch.position);
					RaycastHit hit;
					
					// g is cleared first, so a touch that hits nothing leaves it null and the
					// later phase blocks of this touch do nothing.
					g = null;
					if(Physics.Raycast(ray,out hit))
					{
						g = hit.collider.gameObject;
						
						// Objects with these names are skipped by the piece-drag path; Plane is
						// handled separately below.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{	
							t = g.transform.parent;
							// A new drag on a piece discards the previous path history and sets
							// both indices to -1.
							i=j=-1;
							print(t.name);
							// Parents with these names are not dragged: their position is written
							// back unchanged, and ObjBegan is not called.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" 
								|| t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								// The dragged piece is lifted to z = -2 while it is held; ObjEnded
								// drops it back to z = -1.
								t.position = new Vector3(t.position.x,t.position.y,-2.0f);
								ObjBegan(t);
							}
						}
						
						// A touch on Plane pans its parent instead. The parent keeps its own z,
						// and ObjMove clamps the parent's position when the parent is named
						// GameObject.
						if(g.name == "Plane"){
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
			
				// Moved and Stationary both call ObjMove, so the object is repositioned every
				// frame the finger is down, using the g and t chosen at touch start.
				if(g != null && theTouch.phase == TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" 
								|| t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
						
					}
				
					if(g.name == "Plane"){
						ObjMove(t);
					}
				}
			
				if(g != null && theTouch.phase == TouchPhase.Stationary)
				{
				
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" 
								|| t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjMove(t);
						}
					}
				
					if(g.name == "Plane"){
						ObjMove(t);
					}
					
				}
			
				// On release the object is snapped through ObjEnded. w is set for any object hit
				// at touch start, even skipped ones, so a join check always follows.
				if(g != null && theTouch.phase == TouchPhase.Ended)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" 
								|| t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2.0f);
							ObjEnded(t);
						}
					}
				
					if(g.name == "Plane"){
						ObjEnded(t);
					}
					
					w = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the start state of a drag in shared fields that ObjMove and ObjEnded read later, so
	/// it must run on TouchPhase.Began before either of them.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// The touch is turned into a world point at the object's own screen depth. The difference
		// from the object's position becomes the grab offset.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Moves t1 to follow the finger. For the board named GameObject, it clamps the position to a
	/// range that depends on zoom. For a piece, it records the path and then recomputes the join
	/// flags.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 CurPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
					
					
					// The range narrows as the camera zooms out. For example, size 12.5 clamps x
					// and y to ±3, size 10.5 clamps x to ±4 and y to ±5, and above 14.4 the board
					// is held at 0. Outside 8 to 15 no band matches, so the board does not move.
					if(t1.name == "GameObject")
					{
						// camera is the Camera on this component's own GameObject, not
						// Camera.main. A size of exactly 14.4 falls in the next band (±1), not
						// this one.
						if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15.0f)
						{
							if(CurPosition.x>0)				CurPosition.x=0;
							if(CurPosition.x<-0)			CurPosition.x=-0;
							if(CurPosition.y>0)				CurPosition.y=0;
							if(CurPosition.y<-0)			CurPosition.y=-0;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >=14.0f && camera.orthographicSize <=14.4f)
						{
							if(CurPosition.x>1)				CurPosition.x=1;
							if(CurPosition.x<-1)			CurPosition.x=-1;
							if(CurPosition.y>1)				CurPosition.y=1;
							if(CurPosition.y<-1)			CurPosition.y=-1;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >=13.0f && camera.orthographicSize <14.0f)
						{
							if(CurPosition.x>2)				CurPosition.x=2;
							if(CurPosition.x<-2)			CurPosition.x=-2;
							if(CurPosition.y>2)				CurPosition.y=2;
							if(CurPosition.y<-2)			CurPosition.y=-2;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >=12.0f && camera.orthographicSize <13.0f)
						{
							if(CurPosition.x>3)				CurPosition.x=3;
							if(CurPosition.x<-3)			CurPosition.x=-3;
							if(CurPosition.y>3)				CurPosition.y=3;
							if(CurPosition.y<-3)			CurPosition.y=-3;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >=11.0f && camera.orthographicSize <12.0f)
						{
							if(CurPosition.x>3)				CurPosition.x=3;
							if(CurPosition.x<-3)			CurPosition.x=-3;
							if(CurPosition.y>4)				CurPosition.y=4;
							if(CurPosition.y<-4)			CurPosition.y=-4;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >=10.0f && camera.orthographicSize <11.0f)
						{
							if(CurPosition.x>4)				CurPosition.x=4;
							if(CurPosition.x<-4)			CurPosition.x=-4;
							if(CurPosition.y>5)				CurPosition.y=5;
							if(CurPosition.y<-5)			CurPosition.y=-5;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >= 9.0f && camera.orthographicSize <10.0f)
						{
							if(CurPosition.x>4)				CurPosition.x=4;
							if(CurPosition.x<-4)			CurPosition.x=-4;
							if(CurPosition.y>6)				CurPosition.y=6;
							if(CurPosition.y<-6)			CurPosition.y=-6;
							t1.position = CurPosition;
						}
						if(camera.orthographicSize >=8.0f && camera.orthographicSize <9.0f)
						{
							if(CurPosition.x>5)				CurPosition.x=5;
							if(CurPosition.x<-5)			CurPosition.x=-5;
							if(CurPosition.y>7)				CurPosition.y=7;
							if(CurPosition.y<-7)			CurPosition.y=-7;
							t1.position = CurPosition;
						}
					}
					
					
					else
					{
						// Pieces follow the finger with no clamping.
						t1.position = CurPosition;
					
						// Path history is recorded only while NewRay.flag is clear; while it is
						// set, the piece still moves but no entries are added.
						if(!NewRay.flag)
						{
							if(i==-1)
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
					
							// j is moved to the newest entry so that ObjEnded starts walking back
							// from the latest recorded spot.
							j=i;
						}
					
						// The link flags are refreshed on every move frame as well, not only in
						// Join.
						JoiningFlag();
					}
					
	}
	
	/// <summary>
	/// Snaps t1 to whole-number x and y when the touch ends. That snapping is what lets
	/// JoiningFlag's exact == position checks succeed. If NewRay.flag is set, the piece is instead
	/// sent back along its recorded path.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x,y;
		x = Mathf.Round(t1.position.x);
		y = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
		{
			// The board is snapped only in x and y and keeps its z.
			t1.position = new Vector3(x,y,t1.position.z);
		}
		if(t1.name != "GameObject")
		{
			
			// When NewRay.flag is set, the piece first goes back to the newest recorded spot, or
			// to TempPos if no spot was recorded.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
				}
			}
			else
			{
				t1.position = new Vector3(x,y,-2.0f);
			}
			
			
			// This second pass settles the final resting place at z = -1 and clears NewRay.doray
			// in each branch.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1.0f);
					NewRay.doray = false;
				}
				else{
					// Steps back one entry. For example, with pos holding p0, p1 and p2 (j = 2), j
					// becomes 1 and the piece rests at the rounded p1. With a single entry (j =
					// 0), j becomes -1 and the piece returns to its start, scanPos.
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
					
					// If the flag is still set, the piece steps back one more entry, so a blocked
					// release undoes up to two recorded spots.
					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1.0f);
						}
						else{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
						}
					}
				
					NewRay.doray = false;
				}
			}
			else
			{
				// t is the same transform Update passed in as t1. The piece keeps the snapped x
				// and y set above and drops to z = -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1.0f);
				NewRay.doray = false;
			}
			
		}
	}
	
	/// <summary>
	/// Checks every unmerged group and merges those whose links all hold, then runs the one-time
	/// completion sequence once no group remains.
	/// </summary>
	void Join(){
		
		// above stays plane unless a group is merged in this call. In that case it holds the
		// parent of that group's M transform, and the completion block reparents from it.
		Transform above = plane;
	
		// The link flags are computed again here, so the checks below use values from after the
		// release and snap.
		JoiningFlag();
		JoiningFlag();
		
		// The merge order is cor, wea, fri, anem, pre, wins, winv. Each group merges at most once,
		// because its flag is cleared at the end of its block.
		if(cor && FoR && Fo1R)
		{
			count++;
			// count has already been incremented, so the connect sound plays for count 1 to 6
			// only.
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			above = ForJoin175.MoR.parent;
			
			// GetComponentsInChildren returns a fixed array that includes the root itself.
			// Reparenting during the loop does not change which transforms are visited, and the
			// name test skips the root.
			Transform[] child = ForJoin175.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.HoR.transform.name)
				{
					// Each node is detached from its children and moved under above. Once every
					// node has been visited, the whole subtree is flat under above. Only items
					// tagged Run have their renderer turned on.
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Ho1R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			cor = false;
				
			
		}
		
		if(wea && FeR && FtR && Fe1R && Fc1R){
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			above = ForJoin175.MeR.parent;
			
			Transform[] child = ForJoin175.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.HeR.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.HtR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.HtR.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.He1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.He1R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Hc1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hc1R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					// In this subtree the renderers that are turned on are those tagged RunR, not
					// Run.
					if(item.tag == "RunR")
					{
						item.renderer.enabled = true;
					}
				}
			}
			wea = false;
			
		}
		
		if(fri && Fi2R && Ft1R){
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			above = ForJoin175.Mi2R.parent;
			
			Transform[] child = ForJoin175.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hi2R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Ht1R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			fri = false;
		}
		
		if(anem && Fe3R && Fo4R && Fr4R && Fp1R){
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
				above = ForJoin175.Me3R.parent;
			
			Transform[] child = ForJoin175.He3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.He3R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Ho4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Ho4R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Hr4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hr4R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Hp1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hp1R.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			anem = false;
		}
		
		if(pre && FeD && FuD){
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
				above = ForJoin175.MeD.parent;
			
			Transform[] child = ForJoin175.HeD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.HeD.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.HuD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.HuD.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			pre = false;
			
		}
		
		if(wins && FnD && Fs1D && Fo2D){
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
				above = ForJoin175.MnD.parent;
			
			Transform[] child = ForJoin175.HnD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.HnD.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Hs1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hs1D.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Ho2D.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			wins = false;
		}
		
		if(winv && Fi3D && Fd1D && Fa1D){
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
				above = ForJoin175.Mi3D.parent;
			
			Transform[] child = ForJoin175.Hi3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hi3D.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Hd1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Hd1D.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			child = ForJoin175.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != ForJoin175.Ha1D.transform.name)
				{
					item.DetachChildren();
					item.parent = above;
					
					if(item.tag == "Run")
					{
						item.renderer.enabled = true;
					}
				}
			}
			winv = false;
		}

		
		
		// Runs once, in the same Join call that merges the last group; music then blocks it from
		// running again.
		if(cor == false && wea == false && fri == false && anem == false && pre == false && wins == false && winv == false && music == true)
		{
			
			// Pinch zoom, the back handler and the on-screen buttons are switched off so the
			// finished puzzle cannot be zoomed or left.
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled= false;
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
			
			// Every transform under above, except one named like mid, is flattened under mid. That
			// gathers all parts of the puzzle under a single parent.
			Transform[] child = above.transform.GetComponentsInChildren<Transform>();
			foreach(Transform item in child)
			{
				if(item.name != mid.name)
				{
					item.DetachChildren();
					item.parent = mid;
				}
			}
			
			// The assembled puzzle, the board and the zoom are reset to fixed values so the result
			// is framed the same way every time.
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			
			light.SetBool("on",true);
			
			// Starts the 180-frame countdown in Update that shows the level-complete animation.
			over = true;
			
			levelno = Application.loadedLevel+1;
			// Uses the same first-completion test as the coin award. The coins themselves are
			// added in Update once soldavik_demo sets incr_coin.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			
			// Analytics event named with the scene index stored in Start.
			FlurryManager.logEvent("Level "+lno);
			// Finds the first Parse row whose user_name matches the current user, writes the coin
			// and hint totals into it and saves it asynchronously. CurrentUser must not be null
			// here.
			var query = ParseObject.GetQuery("UserDataTable")
										.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// The totals are read before the query starts, so the continuation writes the values
			// as they were at completion time.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
			ParseObject UserDataTable = t.Result; 
			UserDataTable["total_coin_count"] = totalCoins; 
			UserDataTable["total_hint_used_count"] = totalHints; 
			UserDataTable.SaveAsync();
			});
			
		}
	}
				
				
	/// <summary>
	/// Recomputes each link flag of the unmerged groups. A link holds only when its ForJoin175
	/// distance is under 0.6, the H transform's collider has the required name, and that collider
	/// is exactly aligned with the matching M transform. Merged groups are skipped, so their flags
	/// are left as they are.
	/// </summary>
	void JoiningFlag(){	
		
		
		if(pre)
		{
			// The D-suffixed links, in pre, wins and winv, compare x positions; the R-suffixed
			// links below compare y positions.
			if(ForJoin175.DeD < 0.6f && ForJoin175.HeD.collider.name == "s2")
			{
				// Exact float equality works only because ObjEnded snaps pieces to whole numbers.
				// A piece still between grid points, mid-drag, fails this test.
				if(ForJoin175.HeD.collider.transform.position.x == ForJoin175.MeD.position.x)
				{
					FeD = true;
				}
				else
				{
					FeD = false;
				}
			}
			else
			{
				FeD = false;
			}
			if(ForJoin175.DuD < 0.6f && ForJoin175.HuD.collider.name == "r3")
			{
				if(ForJoin175.HuD.collider.transform.position.x == ForJoin175.MuD.position.x)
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
		}
		
		
			
		if(wins)
		{
			if(ForJoin175.DnD < 0.6f && ForJoin175.HnD.collider.name == "d")
			{
				if(ForJoin175.HnD.collider.transform.position.x == ForJoin175.MnD.position.x)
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
			if(ForJoin175.Ds1D < 0.6f && ForJoin175.Hs1D.collider.name == "o2")
			{
				if(ForJoin175.Hs1D.collider.transform.position.x == ForJoin175.Ms1D.position.x)
				{
					Fs1D = true;
				}
				else
				{
					Fs1D = false;
				}
			}
			else
			{
				Fs1D = false;
			}
			if(ForJoin175.Do2D < 0.6f && ForJoin175.Ho2D.collider.name == "c3")
			{
				if(ForJoin175.Ho2D.collider.transform.position.x == ForJoin175.Mo2D.position.x)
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
		}
		
		
		if(winv)
		{
			if(ForJoin175.Di3D < 0.6f && ForJoin175.Hi3D.collider.name == "n2")
			{
				if(ForJoin175.Hi3D.collider.transform.position.x == ForJoin175.Mi3D.position.x)
				{
					Fi3D = true;
				}
				else
				{
					Fi3D = false;
				}
			}
			else
			{
				Fi3D = false;
			}
			if(ForJoin175.Dd1D < 0.6f && ForJoin175.Hd1D.collider.name == "v")
			{
				if(ForJoin175.Hd1D.collider.transform.position.x == ForJoin175.Md1D.position.x)
				{
					Fd1D = true;
				}
				else
				{
					Fd1D = false;
				}
			}
			else
			{
				Fd1D = false;
			}
			if(ForJoin175.Da1D < 0.6f && ForJoin175.Ha1D.collider.name == "n3")
			{
				if(ForJoin175.Ha1D.collider.transform.position.x == ForJoin175.Ma1D.position.x)
				{
					Fa1D = true;
				}
				else
				{
					Fa1D = false;
				}
			}
			else
			{
				Fa1D = false;
			}
		}
		
		
		// Same rule for the R-suffixed links, except that alignment is tested on y: for example, a
		// collider at y = 3 matches an M transform at y = 3 but not at y = 3.2.
		if(cor){
			if(ForJoin175.DoR < 0.6f && ForJoin175.HoR.collider.name == "r"){
					if(ForJoin175.HoR.collider.transform.position.y == ForJoin175.MoR.position.y)
					{
						FoR = true;
					}
					else
					{
						FoR = false;
					}
				}
				else
				{
					FoR = false;
				}
				
				if(ForJoin175.Do1R < 0.6f && ForJoin175.Ho1R.collider.name == "l"){
					if(ForJoin175.Ho1R.collider.transform.position.y == ForJoin175.Mo1R.position.y)
					{
						Fo1R = true;
					}
					else
					{
						Fo1R = false;
					}
				}
				else
				{
					Fo1R = false;
				}
		}
		
		if(wea){
			if(ForJoin175.DeR < 0.6f && ForJoin175.HeR.collider.name == "a"){
					if(ForJoin175.HeR.collider.transform.position.y == ForJoin175.MeR.position.y)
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
				
				if(ForJoin175.DtR < 0.6f && ForJoin175.HtR.collider.name == "h"){
					if(ForJoin175.HtR.collider.transform.position.y == ForJoin175.MtR.position.y)
					{
						FtR = true;
					}
					else
					{
						FtR = false;
					}
				}
				else
				{
					FtR = false;
				}
				if(ForJoin175.De1R < 0.6f && ForJoin175.He1R.collider.name == "r2"){
					if(ForJoin175.He1R.collider.transform.position.y == ForJoin175.Me1R.position.y)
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
				if(ForJoin175.Dc1R < 0.6f && ForJoin175.Hc1R.collider.name == "o2"){
					if(ForJoin175.Hc1R.collider.transform.position.y == ForJoin175.Mc1R.position.y)
					{
						Fc1R = true;
					}
					else
					{
						Fc1R = false;
					}
				}
				else
				{
					Fc1R = false;
				}
		}
		
		if(fri){
			
				if(ForJoin175.Di2R < 0.6f && ForJoin175.Hi2R.collider.name == "c4"){
					if(ForJoin175.Hi2R.collider.transform.position.y == ForJoin175.Mi2R.position.y)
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
				
				if(ForJoin175.Dt1R < 0.6f && ForJoin175.Ht1R.collider.name == "i3"){
					if(ForJoin175.Ht1R.collider.transform.position.y == ForJoin175.Mt1R.position.y)
					{
						Ft1R = true;
					}
					else
					{
						Ft1R = false;
					}
				}
				else
				{
					Ft1R = false;
				}
		}
		
		if(anem){
			if(ForJoin175.De3R < 0.6f && ForJoin175.He3R.collider.name == "m"){
					if(ForJoin175.He3R.collider.transform.position.y == ForJoin175.Me3R.position.y)
					{
						Fe3R = true;
					}
					else
					{
						Fe3R = false;
					}
				}
				else
				{
					Fe3R = false;
				}
				
				if(ForJoin175.Do4R < 0.6f && ForJoin175.Ho4R.collider.name == "g"){
					if(ForJoin175.Ho4R.collider.transform.position.y == ForJoin175.Mo4R.position.y )
					{
						Fo4R = true;
					}
					else
					{
						Fo4R = false;
					}
				}
				else
				{
					Fo4R = false;
				}
				if(ForJoin175.Dr4R < 0.6f && ForJoin175.Hr4R.collider.name == "a3"){
					if(ForJoin175.Hr4R.collider.transform.position.y == ForJoin175.Mr4R.position.y)
					{
						Fr4R = true;
					}
					else
					{
						Fr4R = false;
					}
				}
				else
				{
					Fr4R = false;
				}
				if(ForJoin175.Dp1R < 0.6f && ForJoin175.Hp1R.collider.name == "h1"){
					if(ForJoin175.Hp1R.collider.transform.position.y == ForJoin175.Mp1R.position.y)
					{
						Fp1R = true;
					}
					else
					{
						Fp1R = false;
					}
				}
				else
				{
					Fp1R = false;
				}
		}
	}
}

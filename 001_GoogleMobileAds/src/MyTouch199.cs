/*
 * Runs one word-joining puzzle level: single-finger touches drag letter tiles or pan the board,
 * and aligned letters are merged into finished words until the level ends. Update sends each touch
 * to ObjBegan, ObjMove and ObjEnded. ObjMove records a tile's drag path in pos and refreshes the
 * alignment flags through JoiningFlag, and ObjEnded snaps the tile to the grid or, while
 * NewRay.flag is set, steps it back along that path. Six frames after a touch ends, Join
 * recomputes the flags from ForJoin199's static slot data, merges every fully aligned word and
 * clears its pending flag. When all eight words are merged it shuts input down, plays the win
 * effects, starts the countdown to the level-complete screen and writes coin and hint totals to
 * Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch199 : MonoBehaviour
{   
	/// <summary>
	/// Pending flag per word: true until Join merges that word, then false for the rest of the
	/// level. Start sets all eight true, and being static they are visible to other scripts; the
	/// empty branch in Update treats all-false as a solved level.
	/// </summary>
	public static bool hea,soc,twe,jea,sho,sun,cli,cho;
	
	/// <summary>
	/// Per-letter alignment flags, written by JoiningFlag and read only by Join; a word merges when
	/// every flag in its group is true. Flags ending in D are tested on x and flags ending in R on
	/// y.
	/// </summary>
	bool FaR,Fp3R,Fh2R,Fn1R	, FoR,FcR, FwR, Fe4R,Fe5R, FeD, FnD, Fh1D,FpD,FiD, Fh2D, Fe1D, FuD,Fn1D,Fa2D,Fs8D, Fl1D,Fp2D,Fe5D;
	/// <summary>
	/// j is the pos entry ObjEnded falls back to; it follows i while positions are recorded and is
	/// reset to -1 with i when a tile touch begins.
	/// </summary>
	int j;
	bool music, isdown;
	Vector3 scanPos;
	Vector3 offset,
	screenPoint;
	Vector3 TempPos,q,Border;
	/// <summary>
	/// Index of the last entry written to pos in the current drag; -1 means nothing has been
	/// recorded yet.
	/// </summary>
	int i=-1;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	/// <summary>
	/// Join plays the connect clip only while its join count is below this. With eight words, joins
	/// one to seven play it, and the eighth, which also completes the level, plays only the success
	/// clip.
	/// </summary>
	int w1=8;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over makes Update count frames toward the level-complete screen; work gates all touch
	/// handling and is cleared once that screen is shown.
	/// </summary>
	public static bool over, work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	int wait;
	/// <summary>
	/// Set when a touch ends; wait counts frames while it is set, so Join runs after a short delay
	/// rather than in the release frame.
	/// </summary>
	bool w;
	public AudioClip connect,success;
	/// <summary>
	/// Drag path of the current tile: each distinct position ObjMove sees while NewRay.flag is
	/// false. It restarts at index 0 on every new tile touch, so a single drag has room for 5000
	/// distinct positions.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	/// <summary>
	/// Looks up scene objects by name, so each of these names must exist in the loaded scene for
	/// the GetComponent calls to succeed.
	/// </summary>
	void Start()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");	
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every word starts pending and every letter unaligned. The end-of-level branch in Join
		// also needs music to be true and clears it, so that branch can run only once per level
		// load.
		cho=cli=sun=sho=jea=twe=soc=hea=true;
		FaR=Fp3R=Fh2R=Fn1R=FoR=FcR=FwR=Fe4R=Fe5R=FeD=FnD=Fh1D=FpD=FiD=Fh2D=Fe1D=FuD=Fn1D=Fa2D=Fs8D=Fl1D=Fp2D=Fe5D=false;
		music=true;
		// Kept to name the analytics event when the level is solved.
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level effects stay inactive and invisible until Join turns them on.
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
	void Update()
	{
		// Awards the level's coins at most once, only when the saved LevelCount is not past this
		// level index. E.g. in level 4 with LevelCount 4, coins rise by 5 and LevelCount becomes
		// 5; replaying level 4 later finds 5 > 4 and adds nothing. incr_coin is cleared either
		// way.
		if(soldavik_demo.incr_coin)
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
		// Join runs on the sixth frame after a touch ends: the release frame sets w after this
		// check, the following frames raise wait to 1 through 6, and 6 > 5 fires it.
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
		// Join sets over before this check in the same frame, so counting starts there; once timer
		// passes 180 the level-complete animator is switched on and work stops further touch
		// handling.
		if(over)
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
		// This local hides the field of the same name; the count that Join increments is the
		// field, not this touch count.
		int count = Input.touchCount;
#region Touches

		// Lifting every finger re-enables dragging, while two or more fingers disable it until
		// then, so a pinch that ends with one finger still down is not read as a drag.
		if (count == 0) {
			mov=true;
		}



		if (count >= 2) {
			mov=false;
		}



#endregion

		
		if(!(hea||soc||twe||jea||sho||sun||cli||cho))
		{
		}
		else
		{	
			if(mov&&work)
			{
				if(count == 1) {
				// Tile dragging runs while any word is still unjoined; once every word has joined,
				// the branch above is empty and touches are ignored from then on.
				Touch touch = Input.GetTouch(0);
					if(touch.phase==TouchPhase.Began){
					
					// g keeps the object hit at touch begin for the whole touch. A miss leaves it
					// null, so the Moved, Stationary and Ended phases of that touch are ignored.
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g=null;
					if (Physics.Raycast(ray, out hit)) {
						g=hit.collider.gameObject;
						// Objects with these names are never dragged as tiles: Plane, L, B, U, R
						// and the levels, next, replay and play buttons. Touching one of the
						// buttons still leaves g set, but nothing moves.
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&& g.name!="next" && g.name!="replay" && g.name!="play")
						{					
							t = g.transform.parent;
							// Resetting i and j starts an empty drag path for the newly touched
							// tile.
							i=j=-1;
							print(t.name);
							// Children of these parents keep their position, because the
							// assignment writes back the same value. Any other parent is treated
							// as a tile: it is raised to z = -2 while held and started with
							// ObjBegan.
							if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);
								ObjBegan(t);
							}
						}
						// Touching the Plane drags its parent; ObjMove clamps that parent only
						// when it is named GameObject.
						if(g.name=="Plane")
						{							
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				// Moved and Stationary are handled alike, so the held object follows the finger
				// every frame and ObjMove keeps refreshing the alignment flags even while the
				// finger is still.
				if(g!=null && touch.phase==TouchPhase.Moved){
					if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&& g.name!="next" && g.name!="replay" && g.name!="play")
					{
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2f);
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{							
						ObjMove(t);
					}
				}

				if(g!=null && touch.phase==TouchPhase.Stationary){
					if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&& g.name!="next" && g.name!="replay" && g.name!="play")
					{	
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2f);	
							ObjMove(t);
						}
					}
					if(g.name=="Plane")
					{							
						ObjMove(t);
					}
				}
                // Any touch that began on an object schedules Join through w, whether it touched a
                // tile, the board or a button.
                if(g!=null && touch.phase==TouchPhase.Ended)
				{
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&& g.name!="next" && g.name!="replay" && g.name!="play")
						{	
							if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2f);	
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
	}
	/// <summary>
	/// Stores the grab offset between the object and the finger in world space, at the object's own
	/// screen depth, so ObjMove keeps that offset instead of jumping the object's centre to the
	/// finger. scanPos and TempPos keep the start position that ObjEnded can send the tile back to.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,
		                                                              screenPoint.z));
		TempPos=t1.position;		
	}
	/// <summary>
	/// Moves the held object to the finger position plus the grab offset. The board named
	/// GameObject is clamped to limits that tighten as the orthographic size grows; a tile moves
	/// freely, logs its path and refreshes the alignment flags.
	/// </summary>
	void ObjMove(Transform t1)
	{		
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Limits by camera size: (14.4, 15] pins the board at 0; [14, 14.4] allows ±1; [13, 14)
		// ±2; [12, 13) ±3; then x/y limits of 3/4, 4/5, 4/6 and 5/7 down to [8, 9). E.g. at size
		// 12.5 a drag to (5, -4) lands at (3, -3). Outside 8 to 15 no range matches and the board
		// stays where it is.
		if(t1.name=="GameObject")
		{
			//15
			if(camera.orthographicSize>14.4f&&camera.orthographicSize<=15)
			{
				if(curPosition.x>0)
				{
					curPosition.x=0;
				}
				if(curPosition.x<-0)
				{
					curPosition.x=-0;
				}
				if(curPosition.y>0)
				{
					curPosition.y=0;
				}
				if(curPosition.y<-0)
				{
					curPosition.y=-0;
				}
				t1.position=curPosition;
			}
			//14 to 14.4
			if(camera.orthographicSize>=14&&camera.orthographicSize<=14.4f)
			{
				if(curPosition.x>1)
				{
					curPosition.x=1;
				}
				if(curPosition.x<-1)
				{
					curPosition.x=-1;
				}
				if(curPosition.y>1)
				{
					curPosition.y=1;
				}
				if(curPosition.y<-1)
				{
					curPosition.y=-1;
				}	
				t1.position=curPosition;
			}
			//14
			if(camera.orthographicSize>=13&&camera.orthographicSize<14)
			{
				if(curPosition.x>2)
				{
					curPosition.x=2;
				}
				if(curPosition.x<-2)
				{
					curPosition.x=-2;
				}
				if(curPosition.y>2)
				{
					curPosition.y=2;
				}
				if(curPosition.y<-2)
				{
					curPosition.y=-2;
				}
				t1.position=curPosition;
			}
			//13
			if(camera.orthographicSize>=12&&camera.orthographicSize<13)
			{
				if(curPosition.x>3)
				{
					curPosition.x=3;
				}
				if(curPosition.x<-3)
				{
					curPosition.x=-3;
				}
				if(curPosition.y>3)
				{
					curPosition.y=3;
				}
				if(curPosition.y<-3)
				{
					curPosition.y=-3;
				}
				t1.position=curPosition;
			}
			//12
			if(camera.orthographicSize>=11&&camera.orthographicSize<12)
			{
				if(curPosition.x>3)
				{
					curPosition.x=3;
				}
				if(curPosition.x<-3)
				{
					curPosition.x=-3;
				}
				if(curPosition.y>4)
				{
					curPosition.y=4;
				}
				if(curPosition.y<-4)
				{
					curPosition.y=-4;
				}
				t1.position=curPosition;
			}
			//11
			if(camera.orthographicSize>=10&&camera.orthographicSize<11)
			{
				if(curPosition.x>4)
				{
					curPosition.x=4;
				}
				if(curPosition.x<-4)
				{
					curPosition.x=-4;
				}
				if(curPosition.y>5)
				{
					curPosition.y=5;
				}
				if(curPosition.y<-5)
				{
					curPosition.y=-5;
				}
				t1.position=curPosition;
			}
			//10
			if(camera.orthographicSize>=9&&camera.orthographicSize<10)
			{
				if(curPosition.x>4)
				{
					curPosition.x=4;
				}
				if(curPosition.x<-4)
				{
					curPosition.x=-4;
				}
				if(curPosition.y>6)
				{
					curPosition.y=6;
				}
				if(curPosition.y<-6)
				{
					curPosition.y=-6;
				}
				t1.position=curPosition;
			}
			//9
			if(camera.orthographicSize>=8&&camera.orthographicSize<9)
			{
				if(curPosition.x>5)
				{
					curPosition.x=5;
				}
				if(curPosition.x<-5)
				{
					curPosition.x=-5;
				}
				if(curPosition.y>7)
				{
					curPosition.y=7;
				}
				if(curPosition.y<-7)
				{
					curPosition.y=-7;
				}
				t1.position=curPosition;
			}
		}
		else
		{
			// While NewRay.flag is false each new distinct position is appended to pos and j
			// follows i. While it is true nothing is recorded, so j stays on the last position
			// seen without the flag.
			t1.position = curPosition;
			if(!NewRay.flag)
			{
				if(i==-1)
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;			
				}
				else
				{
					if(t1.position!=TempPos)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
				}
				j=i;
			}
			// JoiningFlag compares float positions for exact equality, so its tests are dependable
			// only on the whole-number positions ObjEnded produces; Join therefore recomputes the
			// flags before deciding.
			JoiningFlag();
		}
		}
	/// <summary>
	/// Snaps the released object to whole-number x and y. The board is only rounded. A tile is
	/// rounded and settled at z = -1, unless NewRay.flag is set, in which case it is sent back
	/// along its recorded path.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float curX=Mathf.Round(t1.position.x);
		float curY=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
		
			t1.position=new Vector3(curX,curY,t1.position.z);	
		}
		if(t1.name!="GameObject")
		{
			// With the flag set the tile first goes to its last recorded position, or to TempPos
			// if nothing was recorded; the second block below then overrides this.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else
			{
				t1.position=new Vector3(curX,curY,-2f);
			}
			// With the flag still set, j drops by one and then by one more, so the tile lands two
			// recorded positions back, or at scanPos once j reaches -1. E.g. pos = (0,0), (0.4,0),
			// (0.9,0), (1.3,0) with j = 3 ends at rounded pos[1] = (0, 0, -1). Each tile release
			// path clears NewRay.doray.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
				}
				else
				{
					j-=1;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
				if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j-=1;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
				NewRay.doray=false;
				}
			}
			else
			{
				t1.position=new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// Refreshes the alignment flags, then merges every pending word whose letters all line up: the
	/// join count rises, the connect clip may play, each letter holder's descendants move under the
	/// parent of the word's first target, and the word's pending flag is cleared. Several words can
	/// merge in one call.
	/// </summary>
	void Join()
	{
		// P starts as the board and is replaced by each merged word's target parent. The
		// end-of-level step moves P's descendants under mid, so it works on the target parent of
		// the last word merged in this call.
		Transform P=plane;
		JoiningFlag();
		JoiningFlag();
		if(hea&&FaR&&Fp3R&&Fh2R&&Fn1R)
		{					
			count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			P=ForJoin199.MaR.parent;
			// GetComponentsInChildren also returns the holder itself, hence the name check.
			// Detaching each child's own children before reparenting leaves every descendant
			// directly under P, because those grandchildren are in the array too and are moved in
			// turn. Only pieces with the tag tested here become visible.
			Transform[] child = ForJoin199.HaR.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HaR.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.Hp3R.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hp3R.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.Hh2R.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hh2R.transform.name) {
					c.DetachChildren();
					c.parent = P;
					// This letter reveals pieces tagged RunR instead of Run; the other letters
					// with a different tag are in twe (RunL), sho (RunD) and cli (RunU).
					if(c.tag=="RunR")
						c.renderer.enabled=true;
				}
			}			
			child = ForJoin199.Hn1R.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hn1R.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			// Clearing the pending flag keeps this word from merging again, and JoiningFlag stops
			// updating its letter flags.
			hea=false;
		}
		if(soc&&FoR&&FcR)
		{		count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
					
			P=ForJoin199.MoR.parent;
			Transform[] child = ForJoin199.HoR.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HoR.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.HcR.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HcR.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;					
				}
			}
			soc=false;
		}
		if(twe&&FwR&&Fe4R&&Fe5R)
		{
		count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			P=ForJoin199.MwR.parent;
			Transform[] child = ForJoin199.HwR.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HwR.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="RunL")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.He4R.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.He4R.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.He5R.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.He5R.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			twe=false;
		}
		if(jea&&FeD&&FnD)
		{count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}

			P=ForJoin199.MeD.parent;
			Transform[] child = ForJoin199.HeD.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HeD.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.HnD.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HnD.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			jea=false;
		}
		if(sho&&Fh2D&&Fe1D)
		{count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			P=ForJoin199.Mh2D.parent;
			Transform[] child = ForJoin199.Hh2D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hh2D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.He1D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.He1D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="RunD")
						c.renderer.enabled=true;
				}
			}
			sho=false;
		}
		if(sun&&FuD&&Fn1D&&Fa2D&&Fs8D)
		{count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			P=ForJoin199.MuD.parent;
			Transform[] child = ForJoin199.HuD.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HuD.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hn1D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.Ha2D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Ha2D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.Hs8D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hs8D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			sun=false;
		}
		if(cli&&Fl1D&&Fp2D&&Fe5D)
		{count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			P=ForJoin199.Ml1D.parent;
			Transform[] child = ForJoin199.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hl1D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.Hp2D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hp2D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="RunU")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.He5D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.He5D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			cli=false;
		}
		if(cho&&Fh1D&&FpD&&FiD)
		{count++;
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			P=ForJoin199.Mh1D.parent;
			Transform[] child = ForJoin199.Hh1D.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.Hh1D.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.HpD.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HpD.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			child = ForJoin199.HiD.transform.GetComponentsInChildren<Transform>();
			foreach( Transform c in child) {
				if(c.name != ForJoin199.HiD.transform.name) {
					c.DetachChildren();
					c.parent = P;
					if(c.tag=="Run")
						c.renderer.enabled=true;
				}
			}
			cho=false;
		}

		// Runs in the call that merges the last pending word; clearing music keeps later calls
		// from repeating it.
		if(!hea&&!soc&&!twe&&!jea&&!sho&&!sun&&!cli&&!cho&&music)
		{
		//fire maza play na
		pinch= GetComponent<PinchZoom>();
		// Input is shut down for the win: pinch zoom and the BackClick handler are disabled, and
		// the back, hcoin, rajmudra and bulb objects are hidden, the ones with colliders also made
		// untouchable.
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
		// Moves P's descendants, apart from any named like mid, under mid, then recentres mid and
		// the plane and sets the zoom to 12, so the finished board appears at a fixed position and
		// size.
		Transform[] child = P.transform.GetComponentsInChildren<Transform>();
		foreach( Transform c in child) {
			if(c.name != mid.name) {
				c.DetachChildren();
				c.parent = mid;
			}
		}
		mid.position=new Vector3(0,0,mid.position.z);
		camera.orthographicSize=12f;
		plane.position=new Vector3(0,0,plane.position.z);
		light.SetBool("on",true);
		// Starts the 180-frame countdown in Update to the level-complete screen.
		over=true;
		levelno=Application.loadedLevel+1;
		// Only a first completion asks soldavik_demo to run; the coin award in Update waits for
		// soldavik_demo.incr_coin.
		if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
		{
			soldavik_demo.dowork=true;	
		}
		FlurryManager.logEvent("Level "+lno);
		// Finds the current user's row by user name and writes the saved coin and hint totals to
		// it. The totals are read before the query so the continuation, which may run off Unity's
		// main thread, needs no Unity API; the save is not awaited.
		var query = ParseObject.GetQuery("UserDataTable")
		.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t =>
		{
			var profile = t.Result;
			profile["total_coin_count"]=totalCoins;
			profile["total_hint_used_count"]=totalHints;
			profile.SaveAsync();
		});
		}
	}
	/// <summary>
	/// For each pending word, a letter's flag becomes true only when ForJoin199's distance for it
	/// is under 0.6, the collider on its H entry has the expected name, and that collider's x (D
	/// flags) or y (R flags) equals its target's exactly. Any failed test sets the flag false, so a
	/// letter moved away loses it on the next call. E.g. DeD = 0.4 with collider a1 at x = 3 and
	/// MeD at x = 3 gives FeD true; at x = 3.2 it is false.
	/// </summary>
	void JoiningFlag()
	{
		if(jea)
		{
			if(ForJoin199.DeD<0.6&&ForJoin199.HeD.collider.name=="a1")
			{
				if(ForJoin199.HeD.collider.transform.position.x==ForJoin199.MeD.position.x)
				{
					FeD=true;
				}
				else
				{
					FeD=false;
				}
			}
			else
			{
					FeD=false;
			}
			if(ForJoin199.DnD<0.6&&ForJoin199.HnD.collider.name =="s")
			{
				if(ForJoin199.HnD.collider.transform.position.x==ForJoin199.MnD.position.x)
				{
					FnD=true;
				}
				else
				{
					FnD=false;
				}
			}
			else
			{
					FnD=false;
			}
		}
		if(sho)
		{
			if(ForJoin199.Dh2D<0.6&&ForJoin199.Hh2D.collider.name =="o2")
			{
				if(ForJoin199.Hh2D.collider.transform.position.x==ForJoin199.Mh2D.position.x)
				{
					Fh2D=true;
				}
				else
				{
					Fh2D=false;
				}
			}
			else
			{
				Fh2D=false;
			}
			if(ForJoin199.De1D<0.6&&ForJoin199.He1D.collider.name =="s3")
			{
				if(ForJoin199.He1D.collider.transform.position.x==ForJoin199.Me1D.position.x)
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
		}
		if(sun)
		{
			if(ForJoin199.DuD<0.6&&ForJoin199.HuD.collider.name =="n1")
			{
				if(ForJoin199.HuD.collider.transform.position.x==ForJoin199.MuD.position.x)
				{
					FuD=true;
				}
				else
				{
					FuD=false;
				}
			}
			else
			{
				FuD=false;
			}
			if(ForJoin199.Dn1D<0.6&&ForJoin199.Hn1D.collider.name =="g")
			{
				if(ForJoin199.Hn1D.collider.transform.position.x==ForJoin199.Mn1D.position.x)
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
			if(ForJoin199.Da2D<0.6&&ForJoin199.Ha2D.collider.name =="s7")
			{
				if(ForJoin199.Ha2D.collider.transform.position.x==ForJoin199.Ma2D.position.x)
				{
					Fa2D=true;
				}
				else
				{
					Fa2D=false;
				}
			}
			else
			{
					Fa2D=false;
			}
			if(ForJoin199.Ds8D<0.6&&ForJoin199.Hs8D.collider.name =="e3")
			{
				if(ForJoin199.Hs8D.collider.transform.position.x==ForJoin199.Ms8D.position.x)
				{
					Fs8D=true;
				}
				else
				{
					Fs8D=false;
				}
			}
			else
			{
					Fs8D=false;
			}
		}
		if(cli)
		{
			if(ForJoin199.Dl1D<0.6&&ForJoin199.Hl1D.collider.name =="i1")
			{
				if(ForJoin199.Hl1D.collider.transform.position.x==ForJoin199.Ml1D.position.x)
				{
					Fl1D=true;
				}
				else
				{
					Fl1D=false;
				}
			}
			else
			{
					Fl1D=false;
			}
			if(ForJoin199.Dp2D<0.6&&ForJoin199.Hp2D.collider.name =="e5")
			{
				if(ForJoin199.Hp2D.collider.transform.position.x==ForJoin199.Mp2D.position.x)
				{
					Fp2D=true;
				}
				else
				{
					Fp2D=false;
				}
			}
			else
			{
					Fp2D=false;
			}
			if(ForJoin199.De5D<0.6&&ForJoin199.He5D.collider.name =="r1")
			{
				if(ForJoin199.He5D.collider.transform.position.x==ForJoin199.Me5D.position.x)
				{
					Fe5D=true;
				}
				else
				{
					Fe5D=false;
				}
			}
			else
			{
				Fe5D=false;
			}
		}
		if(cho)
		{
			if(ForJoin199.Dh1D<0.6&&ForJoin199.Hh1D.collider.name =="o1")
			{
				if(ForJoin199.Hh1D.collider.transform.position.x==ForJoin199.Mh1D.position.x)
				{
					Fh1D=true;
				}
				else
				{
					Fh1D=false;
				}
			}
			else
			{
				Fh1D=false;
			}
			if(ForJoin199.DpD<0.6&&ForJoin199.HpD.collider.name =="s1")
			{
				if(ForJoin199.HpD.collider.transform.position.x==ForJoin199.MpD.position.x)
				{
					FpD=true;
				}
				else
				{
					FpD=false;

				}
			}
			else
			{
					FpD=false;
			}
			if(ForJoin199.DiD<0.6&&ForJoin199.HiD.collider.name =="c1")
			{
				if(ForJoin199.HiD.collider.transform.position.x==ForJoin199.MiD.position.x)
				{
					FiD=true;
				}
				else
				{
					FiD=false;
				}
			}
			else
			{
					FiD=false;
			}
		}
		// From here on the words compare y positions instead of x.
		if(hea)
		{
			if(ForJoin199.DaR<0.6&&ForJoin199.HaR.collider.name =="d")
			{
				if(ForJoin199.HaR.collider.transform.position.y==ForJoin199.MaR.position.y)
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
			if(ForJoin199.Dp3R<0.6&&ForJoin199.Hp3R.collider.name =="h2")
			{
				if(ForJoin199.Hp3R.collider.transform.position.y==ForJoin199.Mp3R.position.y)
				{
					Fp3R=true;
				}
				else
				{
					Fp3R=false;
				}
			}
			else
			{
					Fp3R=false;
			}
			if(ForJoin199.Dh2R<0.6&&ForJoin199.Hh2R.collider.name =="o3")
			{
				if(ForJoin199.Hh2R.collider.transform.position.y==ForJoin199.Mh2R.position.y)
				{
					Fh2R=true;
				}
				else
				{
					Fh2R=false;
				}
			}
			else
			{
				Fh2R=false;
			}
			if(ForJoin199.Dn1R<0.6&&ForJoin199.Hn1R.collider.name =="e2")
			{
				if(ForJoin199.Hn1R.collider.transform.position.y==ForJoin199.Mn1R.position.y)
				{
					Fn1R=true;
				}
				else
				{
					Fn1R=false;
				}
			}
			else
			{
					Fn1R=false;
			}
		}
		if(soc)
		{
			if(ForJoin199.DoR<0.6&&ForJoin199.HoR.collider.name =="c")
			{
				if(ForJoin199.HoR.collider.transform.position.y==ForJoin199.MoR.position.y)
				{
					FoR=true;
				}
				else
				{
					FoR=false;
				}
			}
			else
			{
					FoR=false;
			}
			if(ForJoin199.DcR<0.6&&ForJoin199.HcR.collider.name =="k1")
			{
				if(ForJoin199.HcR.collider.transform.position.y==ForJoin199.McR.position.y)
				{
					FcR=true;
				}
				else
				{
					FcR=false;
				}
			}
			else
			{
				FcR=false;
			}
		}
		
		// Last word checked; Join merges it only when FwR, Fe4R and Fe5R are all true in the same
		// pass.
		if(twe)
		{
			if(ForJoin199.DwR<0.6&&ForJoin199.HwR.collider.name =="e3")
			{
				if(ForJoin199.HwR.collider.transform.position.y==ForJoin199.MwR.position.y)
				{
					FwR=true;
				}
				else
				{
					FwR=false;
				}
			}
			else
			{
				FwR=false;
			}
			
			if(ForJoin199.De4R<0.6&&ForJoin199.He4R.collider.name =="z")
			{
				if(ForJoin199.He4R.collider.transform.position.y==ForJoin199.Me4R.position.y)
				{
					Fe4R=true;
				}
				else
				{
					Fe4R=false;
					
				}
			}
			else
			{
				Fe4R=false;
			}
			if(ForJoin199.De5R<0.6&&ForJoin199.He5R.collider.name =="r")
			{
				if(ForJoin199.He5R.collider.transform.position.y==ForJoin199.Me5R.position.y)
				{
					Fe5R=true;
				}
				else
				{
					Fe5R=false;	
				}
			}
			else
			{
				Fe5R=false;
			}
		}
	}
}

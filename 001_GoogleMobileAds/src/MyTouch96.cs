/*
 * Drives one touch puzzle level: a single finger drags a piece, or the object holding the touched
 * Plane, and on release the object is snapped to whole units and, if blocked, stepped back along
 * its recorded path. Six frames after each release Update calls Join. Join uses JoiningFlag to
 * test, from distances and hit colliders held in ForJoin96, whether each of seven pending joins
 * lines up, and it moves each joined piece under its target's group. When no join is left, Join
 * locks the level's controls, plays the success effects and sends coin and hint totals to Parse;
 * 180 frames later Update shows LevelComplete.
 */
using UnityEngine;
using Parse;

public class MyTouch96 : MonoBehaviour {
		/// <summary>
		/// Pending joins, one per connection the level needs. Join clears each one as its
		/// connection is made. When all seven are false, Update ignores touches.
		/// </summary>
		public static bool sun = false,sca = false,gla = false,sto = false,scr = false,glo = false,cap = false;
	
	/// <summary>
	/// Readiness of the pieces for each pending join, recomputed by JoiningFlag. sun, scr and glo
	/// each need two of these; sca, gla, sto and cap need one.
	/// </summary>
	bool Fo2R = false,Fa2R = false,Fa1R = false,FnR = false,FoR = false,FlD = false,Fv1D = false,Fn1D = false,Fr1D = false,FaD = false;
	
	/// <summary>
	/// i is the index of the newest point stored in pos during the current drag, and j is the point
	/// ObjEnded steps back from. Both are -1 when nothing is recorded.
	/// </summary>
	int i = -1,j;
	bool music;
	bool isdown = false;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	/// <summary>
	/// TempPos is the drag's start position, later the newest recorded point. w1 limits the connect
	/// sound: it plays only while count is below 7, so for the first six joins.
	/// </summary>
	Vector3 	TempPos;int w1 = 7;
	/// <summary>
	/// Path of the current drag, one entry per change of position while NewRay.flag is clear. It
	/// has room for 5000 points, indexed by i.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 q,Border;
	float l;
	
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	
	PinchZoom pinch;
	
	GameObject g;
	float dist;
	/// <summary>
	/// over starts Update's 180-frame wait after completion; work false stops all dragging.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of joins made; wait counts frames after a release while w is set.
	/// </summary>
	int count,wait;
	bool w = false;
	
	public AudioClip connect;
	public AudioClip success; 
	
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	
	private int lno,coin;
	
	/// <summary>
	/// Caches the scene objects it later hides or animates, found by name; a name missing from the
	/// scene gives null, and the GetComponent call on it throws. The emitters start hidden.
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
		
		// The pending joins are static and outlive a scene load, so each level start resets all
		// seven to pending.
		sun = sca = gla = sto = scr = glo = cap = true;
		
		Fo2R = Fa2R = Fa1R = FnR = FoR = FlD = Fv1D = Fn1D = Fr1D = FlD = FaD = false;
		music = true;
		
		// lno is the loaded scene index; Join logs it to Flurry on completion.
		lno = Application.loadedLevel;
		print(lno);
		
		//---------------------------------------------
		p.enabled = false; p.renderer.enabled = false;
		p1.enabled = false; p1.renderer.enabled = false;
		p2.enabled = false; p2.renderer.enabled = false;
		p3.enabled = false; p3.renderer.enabled = false;
		//---------------------------------------------
		count = 0;
		//---------------------------------------------
		mov = true;
		light.SetBool("on", false);
		over = false ;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Pays the first-clear reward. LevelCount holds the next level to unlock, so a scene index
		// at or above it has not been cleared. Example: in scene 3 with LevelCount 3, coins rise
		// by 5 and LevelCount becomes 4; replaying scene 3 later finds 4 > 3 and pays nothing.
		// incr_coin is cleared either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount",(levelno));
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				
				level_select.go = true;
			}
			
			soldavik_demo.incr_coin = false;
		}
		
		// w is set on a release, and each frame counts up from then. Join runs once wait passes 5,
		// so on the sixth frame after the release, and then the delay resets.
		if(w)
		{
			wait++;
		}
		
		if(wait > 5 && w)
		{
			Join();
			
			wait = 0;
			w = false;
		}
		
		// Counts frames from completion. Past 180 frames the LevelComplete animator is switched
		// on, dragging stops through work, and onhit.isadd is raised.
		if(over)
		{
			timer++;
		}
		if(timer > 180)
		{
			over = false;
			
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		// Two or more fingers, as in a pinch, block dragging until every finger lifts. A pinch
		// that ends with one finger still down therefore does not turn into a drag.
		int fin = Input.touchCount;
		
		if(fin == 0)
		{
			mov = true;
		}
		
		if(fin >= 2)
		{
			mov = false;
		}	
		
		// No join left to make: touches are ignored.
		if(sun || sca || gla || sto || scr || glo || cap);
		else return;
		
		if(!mov)
			return ;
		if(!work)
			return ;
		if(fin != 1){
			return ;}
		
		Touch t1 = Input.GetTouch(0);
		
		// On Began, the touched object is picked. Hits named L, B, U, R, levels, next, replay or
		// play are skipped here and leave t unchanged. A Plane hit selects its parent, and any
		// other hit selects its parent as the dragged piece.
		if(t1.phase == TouchPhase.Began )
		{
			Ray ray = Camera.main.ScreenPointToRay(t1.position);
			RaycastHit hit;
			g = null;
			if (Physics.Raycast (ray, out hit)) 
			{
				g = hit.collider.gameObject;
				// g and t keep the Began hit across frames. The Moved, Stationary and Ended
				// branches below act on them, and skip a touch whose Began hit nothing (g is
				// null).
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
				{
					t = g.transform.parent;
					// Starts a fresh path for this drag.
					i = j = -1;
					
					print(t.name);
					
					// These parents are interface groups: their position is left as it is and no
					// drag starts.
					if( t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						// Lifts the piece to z -2 while it is dragged; ObjEnded sets it back to z
						// -1.
						t.position = new Vector3(t.position.x,t.position.y,-2);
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
		
		// Moved and Stationary both call ObjMove, so the object keeps tracking the finger even in
		// frames where the touch reports no movement.
		if(g != null && t1.phase == TouchPhase.Moved )
		{
			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
			{
				
				if( t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
					t.position = new Vector3(t.position.x,t.position.y,-2);
					ObjMove(t);
				}
			}
			if (g.name == "Plane") 
			{
				ObjMove(t);
			}
			
		}
		if (g != null && t1.phase == TouchPhase.Stationary)
		{
			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
			{
				
				if( t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
					t.position = new Vector3(t.position.x,t.position.y,-2);
					ObjMove(t);
				}	
			}
			
			if (g.name == "Plane") 
			{
				ObjMove(t);
			}
		}
		
		

		// Drops the dragged object and, through w, arms the delayed Join. This happens for every
		// touch whose Began hit something, interface touches included.
		if (g != null && t1.phase == TouchPhase.Ended)
		{
			if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" )
			{
				
				if( t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" ||t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
				{
					t.position = new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
					t.position = new Vector3(t.position.x,t.position.y,-2);
					ObjEnded(t);
				}
			}	
			
			if (g.name == "Plane") 
			{
				ObjEnded(t);
			}
			w = true;
			
			
		}
	}
	
	/// <summary>
	/// Records the grab. scanPos is the object's start, screenPoint is its screen position with
	/// depth, and offset is the gap between the object and the world point under the finger at that
	/// depth. ObjMove adds the offset so the object does not jump to the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
			scanPos = t1.position;
			screenPoint = Camera.main.WorldToScreenPoint(scanPos);
			offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
			TempPos = t1.position;
			
			
			if(t1.name != "GameObject" ){
				
			}
	}
	
	/// <summary>
	/// Places t1 at the world point under the finger plus the grab offset, at the depth taken in
	/// ObjBegan.
	/// </summary>
	void ObjMove(Transform t1)
	{
			Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
	
		// The object named GameObject pans inside a box that shrinks as the camera zooms out.
		// Example: at size 12.5 the 12–13 band applies, so a drag to (4.2, -5) is held at (3, -3).
		// Above 14.4 and up to 15 it stays at (0, 0). Outside 8 to 15 no band matches and it does
		// not move.
		if(t1.name == "GameObject" ){
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{
				if(curPosition.x > 0 )
					curPosition.x = 0;
				if(curPosition.x < -0 )
					curPosition.x = -0;
				if(curPosition.y > 0)
					curPosition.y = 0;
				if(curPosition.y < -0 )
					curPosition.y = -0;
					t1.position = curPosition;
			}
			
			// A size of exactly 14.4 falls in this band, not the one above.
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f)
			{
				if(curPosition.x > 1)
					curPosition.x = 1;
				if(curPosition.x < -1)
					curPosition.x = -1;
				if(curPosition.y > 1)
					curPosition.y = 1;
				if(curPosition.y < -1)
					curPosition.y = -1;
				
					t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(curPosition.x > 2)
					curPosition.x = 2;
				if(curPosition.x < -2)
					curPosition.x = -2;
				if(curPosition.y > 2)
					curPosition.y = 2;
				if(curPosition.y < -2)
					curPosition.y = -2;
				
				    t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curPosition.x > 3)
					curPosition.x = 3;
				if(curPosition.x < -3)
					curPosition.x = -3;
				if(curPosition.y > 3)
					curPosition.y = 3;
				if(curPosition.y < -3)
					curPosition.y = -3;
				
					t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curPosition.x > 3)
					curPosition.x = 3;
				if(curPosition.x < -3)
					curPosition.x = -3;
				if(curPosition.y > 4)
					curPosition.y = 4;
				if(curPosition.y < -4)
					curPosition.y = -4;
				
				    t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(curPosition.x > 4)
					curPosition.x = 4;
				if(curPosition.x < -4)
					curPosition.x = -4;
				if(curPosition.y > 5)
					curPosition.y = 5;
				if(curPosition.y < -5)
					curPosition.y = -5;
				
				    t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(curPosition.x > 4)
					curPosition.x = 4;
				if(curPosition.x < -4)
					curPosition.x = -4;
				if(curPosition.y > 6)
					curPosition.y = 6;
				if(curPosition.y < -6)
					curPosition.y = -6;
				
				    t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curPosition.x > 5)
					curPosition.x = 5;
				if(curPosition.x < -5)
					curPosition.x = -5;
				if(curPosition.y > 7)
					curPosition.y = 7;
				if(curPosition.y < -7)
					curPosition.y = -7;
				
				    t1.position = curPosition;
			}
		}
			else
			{
				// A piece follows the finger freely. While NewRay.flag is clear, the path is
				// recorded, frames without movement are skipped, and j follows i to mark the
				// newest unblocked point. While the flag is set nothing is recorded, so j stays at
				// the last clear point.
				t1.position = curPosition;
				if(!NewRay.flag)
				{
					if(i == -1){i++;TempPos = t1.position;pos[i] = TempPos;}
					else if(t1.position != TempPos){
						i++;
						TempPos = t1.position;
						pos[i] = TempPos;}
				
					j = i;
				}
				// Refreshes the join flags on every frame of the drag.
				JoiningFlag();
			}
	}
	/// <summary>
	/// Snaps the released object to whole units. A piece released at (2.4, -3.6) settles at (2,
	/// -4). Mathf.Round sends halves to the even integer, so 2.5 becomes 2.
	/// </summary>
	void ObjEnded(Transform t1)
	{
				float px,py;
				px = Mathf.Round(t1.position.x);
				py = Mathf.Round(t1.position.y);
				
			if(t1.name == "GameObject" ){
				
				t1.position = new Vector3(px,py,t1.position.z);
				
			}
			
			if(t1.name != "GameObject" )
			{
				// When NewRay.flag is set the drop spot is blocked: the piece goes back to where
				// the drag started, or steps back through recorded points, rounded to the grid.
				// Each step back lowers j by one; once j reaches -1 the piece goes back to where
				// the drag began.
				if(NewRay.flag){if(j == -1)t1.position = TempPos;else t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);}
				else t1.position = new Vector3(px,py,-2);
				// Example with the flag set and j at 3: the line above places the piece at pos[3]
				// rounded. This block then lowers j to 2 and, if the flag is still set, to 1,
				// leaving the piece at pos[1] rounded, at z -1. From j 0, j drops to -1 and the
				// piece goes to scanPos.
				if(NewRay.flag)
				{
					if(j == -1)
					{t1.position = new Vector3(TempPos.x,TempPos.y,-1);NewRay.doray = false;}
					else{j--;t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						
						if(NewRay.flag)
						{
							if(j == -1)
							{t1.position = new Vector3(scanPos.x,scanPos.y,-1);}
							else{j--;t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);}
						}NewRay.doray = false;
					}
				}				else {t1.position = new Vector3(t1.position.x, t.position.y, -1);NewRay.doray = false;}
				
				
			}
	}
	
	/// <summary>
	/// Makes every pending join whose flags report ready. Each descendant of the H transform is
	/// detached from its own children and put directly under the parent of the matching M
	/// transform, so the piece becomes one flat group inside the target's group. The H root itself
	/// is skipped by name. Renderers tagged Run are shown, or RunU and RunL for the second part of
	/// scr and glo. Clearing the pending flag stops the join from running again.
	/// </summary>
	void Join()
	{
		
			// temp starts as plane and takes the group of each join made in this call.
			Transform temp = plane;
			JoiningFlag();
			JoiningFlag();
			
			Transform[] t1;
			if(sun && FnR && FoR)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				
				temp = ForJoin96.MnR.parent;
				t1 = ForJoin96.HnR.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.HnR.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}

				t1 = ForJoin96.HoR.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.HoR.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}
				sun = false;
			}
			if(sca && Fa1R)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				temp = ForJoin96.Ma1R.parent;
				t1 = ForJoin96.Ha1R.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.Ha1R.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}
				sca = false;
			}
			if(gla && Fa2R)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				temp = ForJoin96.Ma2R.parent;
				t1 = ForJoin96.Ha2R.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.Ha2R.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}
				gla = false;
			}
			if(sto && Fo2R)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				temp = ForJoin96.Mo2R.parent;
				t1 = ForJoin96.Ho2R.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.Ho2R.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}
				sto = false;
			}
			if(scr && Fn1D && Fr1D)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				
				temp = ForJoin96.Mn1D.parent;
				t1 = ForJoin96.Hn1D.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.Hn1D.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}

				t1 = ForJoin96.Hr1D.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.Hr1D.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "RunU"){trans.renderer.enabled = true;}}}
				scr = false;
			}
			if(glo && FlD && Fv1D)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				temp = ForJoin96.MlD.parent;
				t1 = ForJoin96.HlD.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.HlD.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}

				t1 = ForJoin96.Hv1D.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.Hv1D.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "RunL"){trans.renderer.enabled = true;}}}
				glo = false;
			}
			if(cap && FaD)
			{
				count++;
				if(count < w1)
					{audio.clip = connect;
					audio.Play();}
				temp = ForJoin96.MaD.parent;
				t1 = ForJoin96.HaD.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != ForJoin96.HaD.transform.name){trans.DetachChildren();trans.parent = temp;if(trans.tag == "Run"){trans.renderer.enabled = true;}}}
				cap = false;
			}
			
		
		
				
		// Runs once, on the first Join that finds no join pending; music guards against repeats.
		// Pinch zoom, the back, coin, rajmudra and bulb objects and BackClick are switched off.
		// The end particles and success clip start, the assembled group is moved under mid and
		// centred, and the camera is reset to size 12.
		if(!sun && !sca && !gla && !sto && !scr && !glo && !cap && music )
		{
				
				pinch = GetComponent<PinchZoom>();
				pinch.enabled = false;
			
				
				music = false;
				
				back.renderer.enabled = false;
				back.collider.enabled = false;
				
				hcoin.renderer.enabled = false;
				
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled = false;
				
				bulb.renderer.enabled = false;
				bulb.collider.enabled = false;
				
				gameObject.GetComponent<BackClick>().enabled = false;
				
				audio.clip = success;
   				audio.Play();
				
				p.enabled = true;p.renderer.enabled = true;
				p1.enabled = true;p1.renderer.enabled = true;
				p2.enabled = true;p2.renderer.enabled = true;
				p3.enabled = true;p3.renderer.enabled = true;
				
				
				// Moves everything in temp's hierarchy directly under mid, except anything named
				// like mid.
				t1 = temp.transform.GetComponentsInChildren<Transform>();
   				foreach (Transform trans in t1) 
				{if(trans.name != mid.name){trans.DetachChildren();trans.parent = mid;}}
				
				mid.position = new Vector3(0,0,mid.position.z);
				camera.orthographicSize = 12;
				
				plane.position = new Vector3(0,0,plane.position.z);
				
				light.SetBool("on", true);
				
				// Starts Update's 180-frame wait before the LevelComplete panel appears.
				over = true;
				
				levelno = Application.loadedLevel+1;
				
				// soldavik_demo.dowork is raised only for a level not cleared before, matching the coin
				// rule in Update.
				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){soldavik_demo.dowork = true;}
				
				// Logs the completion with the loaded scene index.
				FlurryManager.logEvent("Level "+lno);
				
				ParseQuery<ParseObject> queryUserScore = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
				
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// Runs on a background continuation. If no row matches, or the request fails,
				// t.Result throws and nothing is saved. The coin count is read when the query
				// is sent, before Update adds this level's coins.
				queryUserScore.FirstAsync().ContinueWith(t =>
				{
					ParseObject UserValue = t.Result;
					UserValue["total_coin_count"] = totalCoins;
					UserValue["total_hint_used_count"] = totalHints;
					UserValue.SaveAsync();
				});
				
		}
	}
	
		/// <summary>
		/// Recomputes readiness for each pending join from ForJoin96 values. Each test needs a
		/// distance under 0.6, a hit collider with the expected name, and the hit object's
		/// coordinate equal to the target M's: x for Fn1D, Fr1D, FlD, Fv1D and FaD, and y for the
		/// rest. The == match fails on any fractional offset, and ObjEnded's rounding lines pieces
		/// up on whole units. Flags of joins no longer pending keep their last value.
		/// </summary>
		void JoiningFlag()
	{
		//----------------------------SCR----------------------------------------------------------------
		if(scr)
		{
			if( ForJoin96.Dn1D<0.6
			  && ForJoin96.Hn1D.collider.name == "s3" )
					if(ForJoin96.Hn1D.collider.transform.position.x == ForJoin96.Mn1D.position.x)
						Fn1D = true;
					else
						Fn1D = false;
			else
				Fn1D = false;
			
			
			if( ForJoin96.Dr1D<0.6
			  && ForJoin96.Hr1D.collider.name == "e" )
					if(ForJoin96.Hr1D.collider.transform.position.x == ForJoin96.Mr1D.position.x)
					
				Fr1D = true;
				else
				Fr1D = false;
			else
				Fr1D = false;
			
		}
		
		//----------------------------GLO----------------------------------------------------------------
		if(glo)
		{
			if( ForJoin96.DlD<0.6
			  && ForJoin96.HlD.collider.name == "o1")
					if(ForJoin96.HlD.collider.transform.position.x == ForJoin96.MlD.position.x)
				FlD = true;
				else
				FlD = false;
			else
				FlD = false;
				
			if( ForJoin96.Dv1D<0.6
			  && ForJoin96.Hv1D.collider.name == "e2" )
					if(ForJoin96.Hv1D.collider.transform.position.x == ForJoin96.Mv1D.position.x)
				Fv1D = true;else
				Fv1D=false;
			else
				Fv1D = false;
			
		}
		
		if(cap)
		{
			if( ForJoin96.DaD<0.6
			  && ForJoin96.HaD.collider.name == "p")
					if(ForJoin96.HaD.collider.transform.position.x == ForJoin96.MaD.position.x)
				FaD = true;
				else
				FaD = false;
			else
				FaD = false;
			
		}
		
		//----------------------------SUN----------------------------------------------------------------
		if(sun)
		{
			
			if( ForJoin96.DnR<0.6
			  && ForJoin96.HnR.collider.name == "c")
					if(ForJoin96.HnR.collider.transform.position.y == ForJoin96.MnR.position.y)
			FnR = true;else FnR = false;
			else
				FnR = false;
			if( ForJoin96.DoR<0.6
			  && ForJoin96.HoR.collider.name == "a" )
					if(ForJoin96.HoR.collider.transform.position.y == ForJoin96.MoR.position.y)
				FoR = true;
				else
				FoR = false;
			else
				FoR = false;
			
		}
		
		if(sca)
		{
			
			if( ForJoin96.Da1R<0.6
			  && ForJoin96.Ha1R.collider.name == "r" )
					if(ForJoin96.Ha1R.collider.transform.position.y == ForJoin96.Ma1R.position.y)
				Fa1R = true;
				else
				Fa1R = false;
			else
				Fa1R = false;
			
		}
		
		if(gla)
		{
			if( ForJoin96.Da2R<0.6
			  && ForJoin96.Ha2R.collider.name == "z" )
					if(ForJoin96.Ha2R.collider.transform.position.y == ForJoin96.Ma2R.position.y)
					{Fa2R = true;
					}
				else
				Fa2R = false;
			else
				Fa2R = false;
		}
		
		if(sto)
		{
			
			if( ForJoin96.Do2R<0.6
			  && ForJoin96.Ho2R.collider.name == "l1" )
					if(ForJoin96.Ho2R.collider.transform.position.y == ForJoin96.Mo2R.position.y)
				Fo2R = true;
				else
				Fo2R = false;
			else
				Fo2R = false;
		}
		
		
	}
}

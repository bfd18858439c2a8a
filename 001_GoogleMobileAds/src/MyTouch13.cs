/*
 * Runs one word-joining puzzle level: a single finger drags letter pieces or pans the board, and
 * released pieces snap to whole-number positions. Update sends touch phases to ObjBegan, ObjMove
 * and ObjEnded. A touch end arms a short frame delay, after which Join calls JoiningFlag to test
 * which pieces sit in place, using ForJoin13's distances and hit colliders. Each completed group
 * clears one of six static flags and has its pieces reparented together. When all six are cleared,
 * the level locks the controls, plays effects, records progress and sends coin and hint totals to
 * a Parse table; 180 frames later Update shows the level-complete animation.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks ;

public class MyTouch13 : MonoBehaviour {
	/// <summary>
	/// One public static per group of pieces; true means the group is not yet joined. Start sets
	/// all six true, Join clears each as its group joins, and once all are false Update stops
	/// handling drags.
	/// </summary>
	public static bool ero = new bool();
	public static bool evo= new bool();
	public static bool slu = new bool();
	public static bool sna=new bool();
	public static bool tor=new bool();
	public static bool slo=new bool();

	/// <summary>
	/// Per-piece match flags that JoiningFlag rewrites from current positions; Join needs every
	/// flag of a group to be true at the same time before it joins that group.
	/// </summary>
	bool FrR = new bool();
	bool Fo1R = new bool();
	bool Fi3R = new bool();
	bool FvR = new bool();
	bool FlR = new bool();
	bool FtR = new bool();
	bool Fl1R = new bool();
	bool FnD = new bool();
	bool FiD = new bool();
	bool Fr1D = new bool();
	bool Fi2D = new bool();
	bool Fl2D = new bool();


	/// <summary>
	/// i is the index of the last position stored in pos during the current drag, or -1 when none
	/// is stored; j is the index ObjEnded steps back from. Both are reset to -1 when a touch starts
	/// on a piece.
	/// </summary>
	int i=-1;
	int j=0;

	bool music;


	bool isdown=false;
	
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;

	/// <summary>
	/// Positions a dragged piece passed through while NewRay.flag was false. Each drag fills it
	/// from index 0 and stores a position only when it differs from the last one, with room for
	/// 5000 per drag.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 q;
	Vector3 Border;

	float l;

	Transform t;
	/// <summary>
	/// Cleared when two or more fingers touch, so a pinch doesn't drag. It is set again only when
	/// every finger has lifted, so a drag can't resume in the middle of a gesture.
	/// </summary>
	bool mov=true;
	
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	
	Transform level;
	Transform plane;


	PinchZoom pinch;
	GameObject g;

	float dist;

	/// <summary>
	/// over starts the completion timer in Update; work gates all drag handling and is cleared when
	/// that timer runs out.
	/// </summary>
	public static bool over=false,work;

	int timer=0;

	/// <summary>
	/// Join plays the connect clip only while count is below this. With six groups, count reaches 6
	/// on the last join, so the final join plays only the success clip.
	/// </summary>
	int w1 = 6;
	// Use this for initialization
	void Start () {

		// Scene objects are found by name, so each must exist when the level loads; a missing one
		// leaves a null that the component calls below dereference.
		back= GameObject.Find("previous");
		hcoin=GameObject.Find ("hcoin");

		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");


		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p= GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		ero=evo=slu=sna=tor=slo=true;


		FrR = Fo1R = Fi3R = FvR = FlR = FtR = Fl1R = FnD = FiD = Fr1D = Fi2D = Fl2D = false;


		music = true;


		lno=Application.loadedLevel;
		print (lno);
		

		// The four end-of-level emitters stay off and hidden until Join sees all groups joined.
		p.enabled = false;
		p.renderer.enabled =false;
		
		p1.enabled = false;
		p1.renderer.enabled =false;
		
		p2.enabled = false;
		p2.renderer.enabled =false;
		
		p3.enabled = false;
		p3.renderer.enabled =false;

		count=0;
		mov = true;


		light.SetBool("on",false);

		over = false;
		timer = 0;

		work = true;

		
	}
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames since a touch ended while w
	/// is set.
	/// </summary>
	int count,wait;
	
	Animator light;

	bool w;
	
	public Transform mid;
	public static int levelno;
	
	void Update () {



		// Adds 5 coins and advances LevelCount only when LevelCount is at most the current level
		// index. For example, on level index 3 with LevelCount 3 it stores 4; a replay then finds
		// 4 > 3 and awards nothing. The request flag is cleared either way.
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
		


		// A touch end sets w, and Join runs on the frame where wait passes 5, six frames later.
		if (w) {
			wait++;
		}

		if (wait > 5) {

			Join ();
			wait = 0;
			w = false;
		}



		if (over) {
			timer++;
		}
		
		// timer counts frames only while over is set. Past 180 frames (about three seconds at 60
		// fps), drag handling stops and the level-complete animator is switched on. timer is not
		// reset here, so this branch repeats on every later frame.
		if (timer > 180) {

			over=false;

			work = false;

			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd=true;
		}

		// A frame with no touches re-enables dragging; two or more touches disable it.
		int s = Input.touchCount;

		if (s == 0)
			mov = true;

		if(s>= 2)
			mov = false;

		// Once every group is joined, touches are ignored.
		if(!ero&&!evo&&!slu&&!sna&&!tor&&!slo)
		{
		}
		
		else if(mov&&work&&s==1)
		{
			 
			
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began)
			{
				// The raycast picks the object under the finger. On a miss g stays null, which
				// blocks the Moved, Stationary and Ended branches for this touch.
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				g = null;
				if(Physics.Raycast(ray, out hit))
				{
					
					g = hit.collider.gameObject;
					
					// Hits on the board ("Plane") and on the named buttons and border objects are
					// not dragged here; any other hit drags its parent transform.
					if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name != "replay" && g.name != "play")
					{
						
						t = g.transform.parent;
							// Starts a fresh position history for this drag.
							i=j=-1;
						print(t.name);
						
						// Parents belonging to menus and overlays keep their position. Any other
						// parent is lifted to z -2 while dragged, and ObjBegan records the grab
						// offset.
						if(t.name == "Pause"||t.name == "LevelComplete"||t.name == "Camera"||t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading" )
						{
							
							t.position  = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position  = new Vector3(t.position.x, t.position.y, -2);
							ObjBegan(t);
						}
					}
					
					// Touching the board drags its parent; ObjMove clamps it as a board pan when
					// that parent is named GameObject.
					if(g.name == "Plane")
					{
						
						t = g.transform.parent;
						ObjBegan(t);
					}
					
					
				}
			}			
			
			// g and t carry over from the Began frame, so every later phase acts on the transform
			// chosen then.
			if(g != null && touch.phase == TouchPhase.Moved)
			{

				{
					if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name != "replay" && g.name != "play")
					{
						
						
						if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera"||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading" )
						{
							
							t.position  = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position  = new Vector3(t.position.x, t.position.y, -2);
							
							ObjMove(t);
						}
					}
					
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
			}
		// A finger held still still calls ObjMove, keeping the piece under the finger and
		// re-running JoiningFlag.
		if(g != null && touch.phase == TouchPhase.Stationary)
		{
			if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name != "replay" && g.name != "play")
			{
				
				
				if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera" ||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading" )
				{
					
					t.position  = new Vector3(t.position.x, t.position.y, t.position.z);
				}
				else
				{
					t.position  = new Vector3(t.position.x, t.position.y, -2);
					
					ObjMove(t);
				}
			}
			
			if(g.name == "Plane")
			{
				ObjMove(t);
			}
		}
			if(g != null && touch.phase == TouchPhase.Ended)
			{

				{
				
					if(g.name != "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next"&& g.name != "replay" && g.name != "play")
					{
						
						if(t.name == "Pause" || t.name == "LevelComplete"|| t.name == "Camera" ||t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading"  )
						{
							
							t.position  = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position  = new Vector3(t.position.x, t.position.y, -2);
							
							ObjEnded(t);
						}
					}
					
					if(g.name == "Plane")
					{
						
						
						ObjEnded(t);

					}
					// Arms the delayed Join for any touch that hit something, including buttons
					// and overlays.
					w = true;
					
				}
			}
		}		



	}
	public AudioClip connect;
	public AudioClip success;
	GameObject back, hcoin, bulb, rajmudra;

	/// <summary>
	/// Records the start position in scanPos and TempPos. It also records the offset between the
	/// piece and the finger's world point at the piece's screen depth, so ObjMove keeps the same
	/// grab point instead of jumping the piece's centre to the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		TempPos = t1.position;
		
		{
			if(t1.name!="GameObject"){
				
			}
		}
	}

	void ObjMove(Transform t1)
	
	{
		// Converts the finger back to world space at the depth captured in ObjBegan and re-applies
		// the grab offset.
		Vector3 p = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 cursorPoint = Camera.main.ScreenToWorldPoint(p);
		Vector3 cursorPosition = cursorPoint + offset;
		
		
		
		// The transform named GameObject is the board, and its pan is clamped to a box that widens
		// as camera.orthographicSize shrinks. At size 12.5 both axes are held to ±3; at 10.5, x is
		// held to ±4 and y to ±5. The ranges cover sizes 8 to 15; outside them no branch matches
		// and the board does not move.
		if(t1.name == "GameObject")
		{
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <=15)
			{
				
				if (cursorPosition.x > 0)
				{
					cursorPosition.x = 0;
				}
				if (cursorPosition.x < -0)
				{
					cursorPosition.x = -0;
				}
				if (cursorPosition.y > 0)
				{
					cursorPosition.y = 0;
				}
				if (cursorPosition.y < -0)
				{
					cursorPosition.y = -0;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				
				if (cursorPosition.x > 1)
				{
					cursorPosition.x = 1;
				}
				if (cursorPosition.x < -1)
				{
					cursorPosition.x = -1;
				}
				if (cursorPosition.y > 1)
				{
					cursorPosition.y = 1;
				}
				if (cursorPosition.y < -1)
				{
					cursorPosition.y = -1;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				
				if (cursorPosition.x > 2)
				{
					cursorPosition.x = 2;
				}
				if (cursorPosition.x < -2)
				{
					cursorPosition.x = -2;
				}
				if (cursorPosition.y > 2)
				{
					cursorPosition.y = 2;
				}
				if (cursorPosition.y < -2)
				{
					cursorPosition.y = -2;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if (cursorPosition.x > 3)
				{
					cursorPosition.x = 3;
				}
				if (cursorPosition.x < -3)
				{
					cursorPosition.x = -3;
				}
				if (cursorPosition.y > 3)
				{
					cursorPosition.y = 3;
				}
				if (cursorPosition.y < -3)
				{
					cursorPosition.y = -3;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if (cursorPosition.x > 3)
				{
					cursorPosition.x = 3;
				}
				if (cursorPosition.x < -3)
				{
					cursorPosition.x = -3;
				}
				if (cursorPosition.y > 4)
				{
					cursorPosition.y = 4;
				}
				if (cursorPosition.y < -4)
				{
					cursorPosition.y = -4;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if (cursorPosition.x > 4)
				{
					cursorPosition.x = 4;
				}
				if (cursorPosition.x < -4)
				{
					cursorPosition.x = -4;
				}
				if (cursorPosition.y > 5)
				{
					cursorPosition.y = 5;
				}
				if (cursorPosition.y < -5)
				{
					cursorPosition.y = -5;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if (cursorPosition.x > 4)
				{
					cursorPosition.x = 4;
				}
				if (cursorPosition.x < -4)
				{
					cursorPosition.x = -4;
				}
				if (cursorPosition.y > 6)
				{
					cursorPosition.y = 6;
				}
				if (cursorPosition.y < -6)
				{
					cursorPosition.y = -6;
				}
				
				t1.position = cursorPosition;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if (cursorPosition.x > 5)
				{
					cursorPosition.x = 5;
				}
				if (cursorPosition.x < -5)
				{
					cursorPosition.x = -5;
				}
				if (cursorPosition.y > 7)
				{
					cursorPosition.y = 7;
				}
				if (cursorPosition.y < -7)
				{
					cursorPosition.y = -7;
				}
				
				t1.position = cursorPosition;
			}
			
		}
		else
		{
			
			// Pieces follow the finger without clamping.
			t1.position = cursorPosition;
			
			// While NewRay.flag is false, each new position is appended to pos: first at index 0,
			// then only when it changed. While the flag is true nothing is stored, and j keeps
			// pointing at the last stored position.
			if(!NewRay.flag)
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
				
				j=i;
			}
			
			// Match flags are refreshed on every move frame; Join evaluates them again after the
			// piece has been snapped.
			JoiningFlag();
		}
	}

	/// <summary>
	/// Snaps a released transform to whole-number x and y. The board keeps its z, while pieces end
	/// at z -1, dropping back from the drag depth of -2.
	/// </summary>
	void ObjEnded(Transform t1)
	{

		
		
		
		float roundedx = Mathf.Round(t1.position.x);
		float roundedy = Mathf.Round(t1.position.y);
		
		if(t1.name == "GameObject")
		{

			t1.position = new Vector3(roundedx, roundedy, t1.position.z);
		}
		
		
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the piece returns to the last stored position, or to TempPos
			// when nothing was stored this drag (j == -1).
			if(NewRay.flag)
			{
				if(j==-1)
				t1.position = TempPos;
				else
					t1.position = new Vector3( Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -2);
			}
			
			else
			{
				
				t1.position = new Vector3(roundedx, roundedy, -2);
			}
			
			// If NewRay.flag still reads true, j steps back up to two stored positions and falls
			// back to scanPos once it drops below 0. Example: entries 0..4 stored and j = 4 gives
			// pos[3], then pos[2], rounded at z -1. With j = 1, both steps reach -1 and the piece
			// returns to where the drag started.
			if(NewRay.flag)
			{
				
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				}
				
				else
				{
					j--;
					
					t1.position = j==-1 ? new Vector3( scanPos.x, scanPos.y, -1) : new Vector3( Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -1);
					
					if(NewRay.flag)
					{
						
						if(j==-1)
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
						
						else
						{
							j--;
							
							t1.position = j==-1 ? new Vector3( scanPos.x, scanPos.y, -1) : new Vector3( Mathf.Round (pos[j].x), Mathf.Round (pos[j].y), -1);
						}
					}
					
					NewRay.doray = false;
				}
				
				
				
			}
			
			else
			{
				// For a free drop, the snapped x and y are kept and z returns to -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
				
				
			}
			
		}
		
		
	}	

	/// <summary>
	/// Runs six frames after a touch ends. It refreshes the match flags, then joins each group
	/// whose static flag is still set and whose piece flags are all true; groups are tested in a
	/// fixed order within one call.
	/// </summary>
	void Join()
	{
		// parent starts as the board and is replaced by each joined group's target parent. The
		// completion block below gathers whatever it last held, which is the group joined last in
		// this call.
		Transform parent = plane;
		
		JoiningFlag ();
		JoiningFlag ();
		
		// JOINING CODE FOR OBJECTS BEGIN

		if(ero&&FrR&&Fo1R&&Fi3R)
		{

			
			// count goes up once per group, since each group's flag is cleared after it joins.
			count++;
			
			if(count<w1)
			{
				
				audio.clip = connect;
				audio.Play();
			}
			// Every descendant of each piece, other than the ones sharing the piece's name (the
			// piece itself among them), moves under the parent of the group's matching ForJoin13 M
			// transform. The Transform array is taken before the loop, so detaching children
			// doesn't change what is visited, and the result is a flat list under parent. Children
			// with the tag checked in each loop are made visible.
			parent = ForJoin13.MrR.parent;
			
			Transform[] hchilds = ForJoin13.HrR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds)
			{
				if(child.name != ForJoin13.HrR.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled =true;
					}
				}
			}
			
			Transform[] hchilds2 = ForJoin13.Ho1R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds2)
			{
				if(child.name != ForJoin13.Ho1R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			Transform[] hchilds3 = ForJoin13.Hi3R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds3)
			{
				if(child.name != ForJoin13.Hi3R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "RunR")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			
			// Clearing the flag stops this group from joining again and drops it from
			// JoiningFlag's checks.
			ero = false;
			
		}

		// join two
		
		
		if(evo&&FvR&&FlR&&FtR)
		{

			
			count++;
			
			if(count<w1)
			{
				
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin13.MvR.parent;
			
			Transform[] hchilds = ForJoin13.HvR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds)
			{
				if(child.name != ForJoin13.HvR.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "RunL")
					{
						child.renderer.enabled = true;
					}
			  	}
			}
			
			Transform[] hchilds2 = ForJoin13.HlR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds2)
			{
				if(child.name != ForJoin13.HlR.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			Transform[] hchilds3 = ForJoin13.HtR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds3)
			{
				if(child.name != ForJoin13.HtR.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			evo = false;
			
		}


		// join three

		if(slu&&Fl1R)
		{
			
			count++;
			
			if(count<w1)
			{
				
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin13.Ml1R.parent;
			
			Transform[] hchilds = ForJoin13.Hl1R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds)
			{
				if(child.name != ForJoin13.Hl1R.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			
			slu = false;
			
		}



		//join four


		if(sna&&FnD&&FiD)
		{
			
			count++;
			
			if(count<w1)
			{
				
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin13.MnD.parent;
			
			Transform[] hchilds = ForJoin13.HnD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds)
			{
				if(child.name != ForJoin13.HnD.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			Transform[] hchilds2 = ForJoin13.HiD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds2)
			{
				if(child.name != ForJoin13.HiD.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			sna = false;
			
		}


		// join five

		if(tor&&Fr1D&&Fi2D)
		{

			
			count++;
			
			if(count<w1)
			{
				
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin13.Mr1D.parent;
			
			Transform[] hchilds = ForJoin13.Hr1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds)
			{
				if(child.name != ForJoin13.Hr1D.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "RunU")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			Transform[] hchilds2 = ForJoin13.Hi2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds2)
			{
				if(child.name != ForJoin13.Hi2D.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			tor = false;
			
		}
		// join six
		
		if(slo&&Fl2D)
		{
			count++;
			
			if(count<w1)
			{
				
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin13.Ml2D.parent;
			
			Transform[] hchilds = ForJoin13.Hl2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform child in hchilds)
			{
				if(child.name != ForJoin13.Hl2D.transform.name)
				{
					child.DetachChildren();
					child.parent = parent;
					
					if(child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			
			slo = false;
			
		}
		
		
		// all words joined
		if(!ero && !evo && !slu && !sna && !tor && !slo&& music)
		{
			
			// Runs in the same call as the final join, and clearing music keeps it to one run. It
			// disables pinch zoom, the back, coin and hint controls and BackClick, then starts the
			// success clip and all four emitters.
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
			
			
			
			GetComponent<BackClick> ().enabled = false;

			audio.clip = success;
			audio.Play();
			
			
			p.enabled = true;
			p.renderer.enabled =true;
			
			p1.enabled = true;
			p1.renderer.enabled = true;
			
			p2.enabled = true;
			p2.renderer.enabled =true;
			
			p3.enabled = true;
			p3.renderer.enabled =true;
			
			// Moves the hierarchy of the last-joined group's parent under mid; its root is
			// included unless it shares mid's name. mid and the board are then centred, and the
			// zoom is set to 12.
			Transform[] hlevels = parent.GetComponentsInChildren<Transform>();
			foreach(Transform child in hlevels)
				
			{
				
				if(child.name != mid.name)
				{
					
					child.DetachChildren();
					child.parent = mid;
					
				}
				
			}
				
			mid.position = new Vector3(0,0, mid.position.z);

			camera.orthographicSize =12;
						plane.position = new Vector3(0,0,plane.position.z);


			
			light.SetBool("on",true);

			// Starts the 180-frame countdown in Update that leads to the level-complete animation.
			over = true;

			levelno = Application.loadedLevel + 1;
			// Same LevelCount test as the coin award, so soldavik_demo.dowork is only raised on the
			// first completion of this level.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;	
			}

			FlurryManager.logEvent ("Level "+lno);
			
			
			// Finds the signed-in user's row by user_name and writes the coin and hint totals read
			// just before. The save runs asynchronously, and nothing waits on it or reads its
			// result.
			var query = ParseObject.GetQuery ("UserDataTable")
				.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);


			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync ().ContinueWith (t => {
				ParseObject userdatarow = t.Result;
				{
					
					// Pushes the locally saved totals as PlayerPrefs held them when the query was
					// sent, so the coins awarded later in Update when soldavik_demo.incr_coin is
					// set reach the cloud row on a later sync.
					userdatarow ["total_coin_count"] = totalCoins;
					userdatarow ["total_hint_used_count"] = totalHints;
					userdatarow.SaveAsync();
				
				}
				return;
			});
			
		}
	}
	int lno,coin;
	private static System.Action<System.Threading.Tasks.Task<Parse.ParseObject > > qp;
	/// <summary>
	/// For each group still unjoined, a piece counts as matched only when all of these hold: its
	/// ForJoin13 distance is under 0.6, its reported collider has the expected name, and that
	/// collider's coordinate exactly equals the matching M transform's. The sna, tor and slo groups
	/// compare x; the ero, evo and slu groups compare y. Failing any test clears the flag, so a
	/// piece moved away loses its match.
	/// </summary>
	void JoiningFlag()
	{
		// First Condition for Join *********

		
		if(sna)
		{
			
			// Exact equality works because ObjEnded rounds pieces to whole numbers. A collider
			// snapped to x = 3 matches MnD at x = 3, but mid-drag at x = 3.2 it does not.
			if(ForJoin13.DnD < 0.6 && ForJoin13.HnD.collider.name=="a" )
			{
				
				if(ForJoin13.HnD.collider.transform.position.x == ForJoin13.MnD.position.x)
				{
					
					FnD=true;
					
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
			
			
			
			
			if(ForJoin13.DiD < 0.6 && ForJoin13.HiD.collider.name=="l" )
			{
				
				if(ForJoin13.HiD.collider.transform.position.x == ForJoin13.MiD.position.x)
				{
					
					FiD=true;
					
				}
				else
				{
					FiD = false;
				}
				
			} else
			{
				FiD = false;
			}
			
			
		}
		
		// Second Condition
		
		if(tor)
		{
			
			if(ForJoin13.Dr1D < 0.6 && ForJoin13.Hr1D.collider.name=="t3")
			{
				
				if(ForJoin13.Hr1D.collider.transform.position.x == ForJoin13.Mr1D.position.x)
				{
					
					
					Fr1D=true;
					
				}
				else
				{
					Fr1D = false;
				}
				
			}
			else
			{
				Fr1D = false;
			}
			
			
			
			
			if(ForJoin13.Di2D < 0.6 && ForJoin13.Hi2D.collider.name=="s2")
			{
				
				if(ForJoin13.Hi2D.collider.transform.position.x == ForJoin13.Mi2D.position.x)
				{
					
					Fi2D=true;
					
				}
				else
				{
					Fi2D = false;
				}
				
			}
			else
			{
				Fi2D =  false;
			}
			
			
		}
		
		// Third Condition
		
		if(slo)
		{
			
			if(ForJoin13.Dl2D < 0.6 && ForJoin13.Hl2D.collider.name=="o3")
			{
				
				if(ForJoin13.Hl2D.collider.transform.position.x == ForJoin13.Ml2D.position.x)
				{
					
					
					Fl2D=true;
					
				}
				else
				{
					Fl2D = false;
				}
				
			}
			else
			{
				Fl2D= false;
			}
		}
		
		
		// From here on, the groups compare y instead of x.
		if(ero)
		{
			
			if(ForJoin13.DrR < 0.6 && ForJoin13.HrR.collider.name=="o1" )
			{
				
				if(ForJoin13.HrR.collider.transform.position.y == ForJoin13.MrR.position.y)
				{
					
					FrR=true;
					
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
			
			
			
			
			if(ForJoin13.Do1R < 0.6 && ForJoin13.Ho1R.collider.name=="s1" )
			{
				
				if(ForJoin13.Ho1R.collider.transform.position.y == ForJoin13.Mo1R.position.y)
				{
					
					Fo1R=true;
					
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
			
			if(ForJoin13.Di3R < 0.6 && ForJoin13.Hi3R.collider.name=="o3"  )
			{
				
				if(ForJoin13.Hi3R.collider.transform.position.y == ForJoin13.Mi3R.position.y)
				{
					
					
					Fi3R=true;
					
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
		}
		
		if(evo)
		{
			if(ForJoin13.DvR < 0.6 && ForJoin13.HvR.collider.name=="o" )
			{
				
				if(ForJoin13.HvR.collider.transform.position.y == ForJoin13.MvR.position.y)
				{
					
					FvR=true;
					
				}
				else
				{
					FvR = false;
				}
				
			}
			else
			{
				FvR = false;
			}
			
			
			
			
			if(ForJoin13.DlR < 0.6 && ForJoin13.HlR.collider.name=="u" )
			{
				
				if(ForJoin13.HlR.collider.transform.position.y == ForJoin13.MlR.position.y)
				{
					
					FlR=true;
					
				}
				else
				{
					FlR = false;
				}
				
			}
			else
			{
				FlR = false;
			}
			
			
			
			if(ForJoin13.DtR < 0.6 && ForJoin13.HtR.collider.name=="i1" )
			{
				
				if(ForJoin13.HtR.collider.transform.position.y == ForJoin13.MtR.position.y)
				{
					
					FtR=true;
					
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
			
		}


		if(slu)
		{
			
			
			if(ForJoin13.Dl1R < 0.6 && ForJoin13.Hl1R.collider.name=="u1")
			{
				
				if(ForJoin13.Hl1R.collider.transform.position.y == ForJoin13.Ml1R.position.y)
				{
					
					Fl1R=true;
					
				}
				else
				{
					Fl1R = false;
				}
				
			}
			else
			{
				Fl1R = false;
			}
		}

		
		//*******************
	}
}

/*
 * Drives a drag-and-join puzzle scene: single-finger touches raycast into the scene and drag
 * either a piece or the board (the Plane's parent), with the board clamped by camera zoom and
 * pieces lifted to z -2 while dragged. On release ObjEnded snaps a piece to whole units or rolls
 * it back along its trail, and Update calls Join a few frames later. Join refreshes the per-piece
 * flags through JoiningFlag, which reads distances and hits held in ForJoin68, and reparents each
 * completed group under a shared parent. When all five groups are attached it runs a one-shot
 * finish: effects, camera reset, reward flag, analytics and a Parse sync of coin and hint totals.
 */
using UnityEngine;
using Parse;

public class MyTouch68 : MonoBehaviour
{
	/// <summary>
	/// Per-piece match flags written by JoiningFlag; Join reads them in fixed sets: FnR, FvR, FsR,
	/// Fa2R for ann; Ft3R for tri; Fr2D, FdD for bir; Fa4D, Fr3D, Fi2D for mir; Fn3D, Fa2D, Fe3D,
	/// Fe5D for eng.
	/// </summary>
	bool FnR, FvR, FsR, Fa2R, Ft3R, FrD, FaD, Fr2D, FdD, Fr3D, Fi2D, Fa4D, Fn3D, Fa2D, Fe3D, Fe5D;
	/// <summary>
	/// Pending flags for the five groups, true until Join attaches that group. Once all five are
	/// false, Update stops handling touches and the finish block in Join can run.
	/// </summary>
	public static bool ann, tri, bir, mir, eng;

	/// <summary>
	/// i is the last written slot of the pos trail and j the slot ObjEnded rolls back to; -1 means
	/// no entry. Both are reset when a piece, not a Plane, is touched.
	/// </summary>
	int i = -1, j;

	/// <summary>
	/// One-shot guard for the finish block in Join, which clears it.
	/// </summary>
	bool music;

	/// <summary>
	/// Piece position at touch start; the final fallback when rollback steps past the first trail
	/// slot.
	/// </summary>
	Vector3 scanPos;

	/// <summary>
	/// World-space gap between the object and the touch point at Began, added on every move so the
	/// object keeps its grab point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;

	/// <summary>
	/// Screen-space position of the object at Began; its z, the depth from the camera, is reused by
	/// every ScreenToWorldPoint during the drag.
	/// </summary>
	Vector3 screenPoint;

	/// <summary>
	/// Last position written to the trail, and the spot ObjEnded restores when the trail is empty.
	/// </summary>
	Vector3 TempPos;

	/// <summary>
	/// Trail of distinct positions of the dragged piece, filled by ObjMove from slot 0.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	Vector3 q;

	Vector3 Border;

	float l;

	Transform t;

	/// <summary>
	/// Set true only when no finger is down; a second finger clears it, so for the rest of that
	/// gesture no piece is dragged even after one finger lifts.
	/// </summary>
	bool mov;

	ParticleEmitter p, p1, p2, p3;

	

	Transform level;

	bool isdown;

	Transform plane;

	PinchZoom pinch;

	GameObject g;

	float dist;

	/// <summary>
	/// Set by the finish in Join; while true Update counts frames in timer.
	/// </summary>
	public static bool over;

	/// <summary>
	/// Touch handling runs only while this is true; cleared when the finish timer expires.
	/// </summary>
	public static bool work;

	int timer;

	Animator light;

	/// <summary>
	/// Container that receives every descendant of the last attached group at the finish.
	/// </summary>
	public Transform mid;

	public static int levelno;

	/// <summary>
	/// Number of groups attached so far; the connect sound plays only while it stays below w1.
	/// </summary>
	int count;

	int w1 = 5;

	int wait;

	/// <summary>
	/// Armed by a touch Ended; while set, wait counts frames toward the Join call.
	/// </summary>
	bool w;

	public AudioClip connect, success;

	GameObject back;

	GameObject hcoin, bulb, rajmudra;
	int lno;
	int coin;

	/// <summary>
	/// Caches scene objects by name and resets state. Every named object must exist, or the
	/// GetComponent calls below throw on the null result of Find.
	/// </summary>
	void Start ()
	{
		back = GameObject.Find("previous");

		hcoin = GameObject.Find("hcoin");

 		bulb = GameObject.Find("bulb");

		rajmudra = GameObject.Find("hrajmudra");

		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();

		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();

		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();

		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();

		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();

		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		FnR = FvR = FsR = Fa2R = Ft3R = FrD = FaD = Fr2D = FdD = Fr3D = Fi2D = Fa4D = Fn3D = Fa2D = Fe3D = Fe5D = false;

		// Static fields keep their values across scene loads, so every group is marked pending
		// again here.
		ann = tri = bir = mir = eng = true;
		
		music = true;

		// Scene index, used later as the analytics event name.
		lno = Application.loadedLevel;

		print (lno);

		// The four finish emitters stay off and hidden until the finish in Join turns them on.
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

		// Reward step, raised elsewhere through soldavik_demo.incr_coin. It pays only when the
		// stored LevelCount has not passed this scene index: with scene 7 and LevelCount 7, coins
		// rise by 5 and LevelCount becomes 8, so a replay of scene 7 pays nothing. The flag is
		// cleared either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;

			coin = PlayerPrefs.GetInt("coins");


			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;

				PlayerPrefs.SetInt("LevelCount" , levelno);

				PlayerPrefs.SetInt("coins" , coin);

				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}

		// Countdown armed by a touch Ended: wait reaches 1 to 6 over the following frames and Join
		// runs on the frame it reaches 6, after which both are reset.
		if (w) {
		
			wait++;
		}
		if (wait > 5) {
		
			Join ();

			wait = 0;

			w = false;
		}


		// Finish delay: after Join sets over, timer passes 180 on the 181st frame; then touch
		// handling stops, the LevelComplete animator turns on and onhit.isadd is raised. timer is
		// not reset, so these assignments repeat on each later frame.
		if (over) {
		
			timer++;
		}

		if (timer > 180) {
		
			over = false;

			work= false;

			level.GetComponent<Animator>().SetBool("on",true);

			onhit.isadd = true;


		}

		// This local hides the field count, which counts joined groups; here it is the number of
		// fingers down.
		int count = Input.touchCount; 
		
		if(count == 0)
		{
			mov = true;
		}
		if(count >= 2)
		{
			mov = false;
		}
		
		// Once every group is attached no more drags are handled, though the reward, countdown and
		// timer steps above keep running.
		if (!ann && !tri && !bir && !mir && !eng)
		{

			return;
		}
		if (mov && work)
		{

			if (count == 1) {

				Touch touch = Input.GetTouch (0);
		
				
				// Began raycasts from the touch and stores the hit object g and its parent t; the
				// later phases of the same touch reuse both.
				if (touch.phase == TouchPhase.Began) {			

					Ray ray = Camera.main.ScreenPointToRay (touch.position);
			
					RaycastHit hit;

					g = null;
					if (Physics.Raycast(ray, out hit) )
					{


						
						g = hit.collider.gameObject ;

					
					// Children with these names are not pieces; of them only Plane is handled,
					// below, by dragging its parent.
					if(g.name !="Plane" && g.name !="L" && g.name !="B"
						   && g.name !="U" && g.name !="R" && g.name != "levels"
						   && g.name != "next" && g.name !="replay" && g.name != "play")
						{

						t = g.transform.parent;

						// A new piece drag starts with an empty trail.
						i = -1;

						j = -1;
						
						print(t.name);

							// Parents that are panels or the camera are given back their own
							// position, so they never move.
							if (t.name == "Pause" || t.name == "LevelComplete"  || 
						    t.name == "Camera" || t.name == "Question" || 
						    t.name == "Coins" || t.name == "Hint" ||
						    t.name == "ref" || t.name == "loading"  )
						{
													
							
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						
						else
						{

							
							// A dragged piece is lifted to z -2 for the whole drag; ObjEnded sets
							// its resting z to -1.
							t.position = new Vector3 (t.position.x, t.position.y, -2);

							ObjBegan(t);

						}
					
					}
					

						// Touching the Plane drags its parent, the board; ObjMove clamps it only
						// when that parent is named GameObject.
						if(g.name =="Plane")
						{

							t = g.transform.parent;

							ObjBegan(t);

						}
						
						
				}
					
			}

				// g and t come from the Began of this touch; after a Began that hit nothing g is
				// null and the Moved, Stationary and Ended phases do nothing.
				if (g != null && touch.phase == TouchPhase.Moved) {						

					

					// Moved and Stationary use the same name rules as Began and move the object
					// through ObjMove, keeping a piece at z -2.
					if(g.name !="Plane" && g.name !="L" && g.name !="B"
					   && g.name !="U" && g.name !="R" && g.name != "levels"
					   && g.name != "next" && g.name !="replay" && g.name != "play")
					{



						
						if (t.name == "Pause" || t.name == "LevelComplete"  || 
						    t.name == "Camera" || t.name == "Question" || 
						    t.name == "Coins" || t.name == "Hint" ||
						    t.name == "ref" || t.name == "loading"   ) {
						
							
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						
						else 
						{

							
							t.position = new Vector3 (t.position.x, t.position.y, -2);

							ObjMove (t);
						}
						
					}
					
					if (g.name == "Plane"){

						ObjMove (t);

					}


				}
				
				if (g != null && touch.phase == TouchPhase.Stationary) 
				{



					if(g.name !="Plane" && g.name !="L" && g.name !="B"
					   && g.name !="U" && g.name !="R" && g.name != "levels"
					   && g.name != "next" && g.name !="replay" && g.name != "play")
					{

						
						if (t.name == "Pause" || t.name == "LevelComplete"  || 
						    t.name == "Camera" || t.name == "Question" || 
						    t.name == "Coins" || t.name == "Hint" ||
						    t.name == "ref" || t.name == "loading") {
						
							
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						
						else 
						{

							
							t.position = new Vector3 (t.position.x, t.position.y, -2);

							ObjMove (t);

							
						}
						
					}
					

					if (g.name == "Plane"){
						
						ObjMove (t);
						
					}
						
					
					
				}
				
				if (g != null && touch.phase == TouchPhase.Ended) {

				
					if(g.name !="Plane" && g.name !="L" && g.name !="B"
					   && g.name !="U" && g.name !="R" && g.name != "levels"
					   && g.name != "next" && g.name !="replay" && g.name != "play")
					{


						
						if (t.name == "Pause" || t.name == "LevelComplete"  || 
						    t.name == "Camera" || t.name == "Question" || 
						    t.name == "Coins" || t.name == "Hint" ||
						    t.name == "ref" || t.name == "loading") {
						
							
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						
						else 
						{

							
							t.position = new Vector3 (t.position.x, t.position.y, -2);

							ObjEnded (t);

						}
						
					}
					

					if (g.name == "Plane"){
						
						ObjEnded (t);
						
					}
						
				// Any release on a hit object, even one that was not dragged, arms the Join
				// countdown.
				w = true;					

				}
			}
		}


	}

	/// <summary>
	/// Captures the grab state: start position, screen depth and the world-space offset between
	/// object and finger. It must run before ObjMove, which reads screenPoint and offset.
	/// </summary>
	void ObjBegan(Transform t1)

	{

		scanPos = t1.position;


		screenPoint = Camera.main.WorldToScreenPoint(scanPos);

		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;


	}


	/// <summary>
	/// Moves t1 to the touch point plus the grab offset. The board's target is clamped to a box
	/// that shrinks as orthographicSize grows; a piece moves freely, extends its trail and
	/// refreshes the join flags.
	/// </summary>
	void ObjMove(Transform t1)

	{
			
		
		
		Vector3 v3 = new Vector3(Input.GetTouch (0).position.x , Input.GetTouch (0).position.y , screenPoint.z);
		
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(v3) + offset;

		// Board limits by zoom: size in (14.4, 15] pins it at the origin, [14, 14.4] allows ±1,
		// and the box widens down to ±5 in x and ±7 in y for [8, 9). For size 10.5 a target of (6,
		// -7) becomes (4, -5). Sizes outside 8 to 15 match no band and the board stays where it
		// is.
		if(t1.name == "GameObject")
		{

			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)

			{
				if(cursorPosition.x > 0)
				{
					cursorPosition.x = 0;
				}
				if(cursorPosition.x < -0)
				{
					cursorPosition.x = -0;
				}
				if(cursorPosition.y > 0)
				{
					cursorPosition.y = 0;
				}
				if(cursorPosition.y < -0)
				{
					cursorPosition.y = -0;
				}

				t1.position = cursorPosition;

			}

			if(camera.orthographicSize >= 14  && camera.orthographicSize <= 14.4)
			
			{
				if(cursorPosition.x > 1)
				{
					cursorPosition.x = 1;
				}
				if(cursorPosition.x < -1)
				{
					cursorPosition.x = -1;
				}
				if(cursorPosition.y > 1)
				{
					cursorPosition.y = 1;
				}
				if(cursorPosition.y < -1)
				{
					cursorPosition.y = -1;
				}

				t1.position = cursorPosition;
				
			}

			if(camera.orthographicSize >= 13  && camera.orthographicSize < 14 )

			{

				if(cursorPosition.x > 2)
				{
					cursorPosition.x = 2;
				}
				if(cursorPosition.x < -2)
				{
					cursorPosition.x = -2;
				}
				if(cursorPosition.y > 2)
				{
					cursorPosition.y = 2;
				}
				if(cursorPosition.y < -2)
				{
					cursorPosition.y = -2;
				}

				t1.position = cursorPosition;
				
			}

			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)

			{

				if(cursorPosition.x > 3)
				{
					cursorPosition.x = 3;
				}
				if(cursorPosition.x < -3)
				{
					cursorPosition.x = -3;
				}
				if(cursorPosition.y > 3)
				{
					cursorPosition.y = 3;
				}
				if(cursorPosition.y < -3)
				{
					cursorPosition.y = -3;
				}
				
				t1.position = cursorPosition;
				
			}


			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)

			{

				if(cursorPosition.x > 3)
				{
					cursorPosition.x = 3;
				}
				if(cursorPosition.x < -3)
				{
					cursorPosition.x = -3;
				}
				if(cursorPosition.y > 4)
				{
					cursorPosition.y = 4;
				}
				if(cursorPosition.y < -4)
				{
					cursorPosition.y = -4;
				}
				
				t1.position = cursorPosition;
				
			}

			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			
			{
				
				if(cursorPosition.x > 4)
				{
					cursorPosition.x = 4;
				}
				if(cursorPosition.x < -4)
				{
					cursorPosition.x = -4;
				}
				if(cursorPosition.y > 5)
				{
					cursorPosition.y = 5;
				}
				if(cursorPosition.y < -5)
				{
					cursorPosition.y = -5;
				}
				
				t1.position = cursorPosition;
				
			}

			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)

			{
				
				if(cursorPosition.x > 4)
				{
					cursorPosition.x = 4;
				}
				if(cursorPosition.x < -4)
				{
					cursorPosition.x = -4;
				}
				if(cursorPosition.y > 6)
				{
					cursorPosition.y = 6;
				}
				if(cursorPosition.y < -6)
				{
					cursorPosition.y = -6;
				}
				
				t1.position = cursorPosition;
				
			}

			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)

			{
				
				if(cursorPosition.x > 5)
				{
					cursorPosition.x = 5;
				}
				if(cursorPosition.x < -5)
				{
					cursorPosition.x = -5;
				}
				if(cursorPosition.y > 7)
				{
					cursorPosition.y = 7;
				}
				if(cursorPosition.y < -7)
				{
					cursorPosition.y = -7;
				}
				
				t1.position = cursorPosition;
				
			}
			
		}

		else
		{
				// A piece follows the finger without clamping.
				t1.position = cursorPosition;
			



			// The trail grows only while NewRay.flag is false, adding a slot each time the
			// position changes, so pos[j] keeps the last position reached before the flag was set.
			// Moves to (1,1), (1,1), (2,1) give pos[0]=(1,1), pos[1]=(2,1) and i = j = 1.
			if(!NewRay.flag)
			{
				
				if(i == -1)
				{
					
					i = i + 1;
					
					TempPos = t1.position;
					
					pos[i] = TempPos;
					
				}
				
				else
				{
					if( t1.position != TempPos)
					{
						
						i++;
						
						TempPos = t1.position;
						
						pos[i] = TempPos;

					}
				}
				j =i;
			}

			// Keeps the flags current with the latest position; Join recomputes them again before
			// reading.
			JoiningFlag();
			
		}
	


	}


	/// <summary>
	/// Settles t1 on release. The board snaps x and y to whole units. A piece is rounded in place
	/// at z -1 while NewRay.flag is false; when it is true the piece is sent back along its trail,
	/// or to its start.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		
		float x1 = Mathf.Round (t1.position.x);
		float y1 = Mathf.Round (t1.position.y);
		
		if(t1.name == "GameObject")
		{

			t1.position = new Vector3(x1 , y1 , t1.position.z);

		}

		else
		{
			// First pass at z -2: with the flag set, jump to the rounded last trail slot, or to
			// TempPos when the trail is empty; otherwise round in place.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x) , Mathf.Round(pos[j].y) , -2);

				}
			}
			else
			{
				t1.position = new Vector3(x1 , y1 , -2);
			}

			// Second pass fixes the resting place at z -1, and every path clears NewRay.doray.
			if(NewRay.flag)
			{

				if(j == -1)
				{

					t1.position = new Vector3(TempPos.x , TempPos.y , -1);

					NewRay.doray = false;
				}
				else
				{
					// Steps one or two entries back through the trail so the piece lands before
					// the spot where it became blocked; when j reaches -1 it goes back to where
					// the drag began.
					j--;
					
					t1.position = j == -1 ? new Vector3(scanPos.x , scanPos.y , -1) : new Vector3(Mathf.Round(pos[j].x) , Mathf.Round(pos[j].y) , -1);

					// With j = 2, pos[1] = (2.4, 3.1) and pos[0] = (1.2, 3.0), the two steps end
					// at (1, 3, -1). With j = 1 the second step reaches -1 and the piece returns
					// to scanPos.
					if(NewRay.flag)
					{
						
						if(j==-1)
						{
							
							t1.position = new Vector3(scanPos.x , scanPos.y , -1);
							
						}
						else
						{
							j--;
							
							t1.position = j == -1 ? new Vector3(scanPos.x , scanPos.y , -1) : new Vector3(Mathf.Round(pos[j].x) , Mathf.Round(pos[j].y) , -1);

						}
						
					}


					NewRay.doray = false;
				}
			}
			else
			{
				// Keeps the rounded x and y from the first pass and drops to z -1; t is the same
				// transform that Update passed in as t1.
				t1.position = new Vector3(t1.position.x , t.position.y , -1);
					
				NewRay.doray = false;
			}

		}



	}

	/// <summary>
	/// Attaches every pending group whose piece flags are all true, then runs the finish once all
	/// five are attached. A group is tested only while its pending flag is set, so each attaches
	/// once.
	/// </summary>
	void Join()
	{
		// a ends as the parent of the last group attached in this call, or the board if none is;
		// the finish moves a's whole hierarchy under mid.
		Transform a = plane;
		
		JoiningFlag();
		
		JoiningFlag();
		
		
		if (ann)
		{
			
			if(FnR && FvR && FsR && Fa2R)
			{
				// With count starting at 0 and w1 at 5, the connect sound plays on the first four
				// attachments only.
				count ++;
				
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				a = ForJoin68.MnR.parent;
				
				// GetComponentsInChildren returns the root and all descendants as one snapshot.
				// Each non-root entry drops its own children and moves under a, so the hierarchy
				// is flattened without skipping anyone, and entries tagged Run are made visible.
				Transform[] T = ForJoin68.HnR.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child in T)
				{
					
					if(child.name != ForJoin68.HnR.transform.name)
					{
						child.DetachChildren();
						
						child.parent = a;

						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
				}
				
				T = ForJoin68.HvR.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child1 in T)
				{
					
					if(child1.name != ForJoin68.HvR.transform.name)
					{
						child1.DetachChildren();
						
						child1.parent = a;

						if(child1.tag == "Run")
						{
							child1.renderer.enabled = true;
						}
					}
				}
				
				T = ForJoin68.HsR.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child2 in T)
				{
					
					if(child2.name != ForJoin68.HsR.transform.name)
					{
						child2.DetachChildren();
						
						child2.parent = a;

						if(child2.tag == "Run")
						{
							child2.renderer.enabled = true;
						}
					}
				}
				
				T = ForJoin68.Ha2R.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child3 in T)
				{
					
					if(child3.name != ForJoin68.Ha2R.transform.name)
					{
						child3.DetachChildren();
						
						child3.parent = a;

						if(child3.tag == "Run")
						{
							child3.renderer.enabled = true;
						}
					}
				}
				
				ann = false;
			}
			
			
		}
		
		
		if (tri)
		{
			
			if(Ft3R)
			{
				count ++;
				
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				a = ForJoin68.Mt3R.parent;
				
				Transform[] T = ForJoin68.Ht3R.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child in T)
				{
					
					if(child.name != ForJoin68.Ht3R.transform.name)
					{
						child.DetachChildren();
						
						child.parent = a;

						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
				}
				tri = false;
			}
		}

		if (bir)
		{
			
			if(Fr2D && FdD)
			{
				count ++;
				
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				a = ForJoin68.Mr2D.parent;
				
				Transform[] T = ForJoin68.Hr2D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child in T)
				{
					
					if(child.name != ForJoin68.Hr2D.transform.name)
					{
						child.DetachChildren();
						
						child.parent = a;

						if(child.tag == "Run")
						{
							child.renderer.enabled = true;
						}
					}
				}

				T = ForJoin68.HdD.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child1 in T)
				{
					
					if(child1.name != ForJoin68.HdD.transform.name)
					{
						child1.DetachChildren();
						
						child1.parent = a;

						if(child1.tag == "Run")
						{
							child1.renderer.enabled = true;
						}
					}
				}
				bir = false;
			}
		}

		if (mir)
		{
			
			if(Fa4D && Fr3D && Fi2D)
			{
				count ++;
				
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				a = ForJoin68.Ma4D.parent;
				
				Transform[] T = ForJoin68.Ha4D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child in T)
				{
					
					if(child.name != ForJoin68.Ha4D.transform.name)
					{
						child.DetachChildren();
						
						child.parent = a;

						// This piece reveals children tagged RunU rather than Run.
						if(child.tag == "RunU")
						{
							child.renderer.enabled = true;
						}
					}
				}

				T = ForJoin68.Hr3D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child1 in T)
				{
					
					if(child1.name != ForJoin68.Hr3D.transform.name)
					{
						child1.DetachChildren();
						
						child1.parent = a;

						if(child1.tag == "Run")
						{
							child1.renderer.enabled = true;
						}
					}
				}

				T = ForJoin68.Hi2D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child2 in T)
				{
					
					if(child2.name != ForJoin68.Hi2D.transform.name)
					{
						child2.DetachChildren();
						
						child2.parent = a;

						if(child2.tag == "Run")
						{
							child2.renderer.enabled = true;
						}
					}
				}
				mir = false;
			}
		}

		if (eng)
		{
			
			if(Fn3D && Fa2D && Fe3D && Fe5D)
			{
				count ++;
				
				if(count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				a = ForJoin68.Mn3D.parent;
				
				Transform[] T = ForJoin68.Hn3D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child in T)
				{
					
					if(child.name != ForJoin68.Hn3D.transform.name)
					{
						child.DetachChildren();
						
						child.parent = a;

						// This piece reveals children tagged RunD rather than Run.
						if(child.tag == "RunD")
						{
							child.renderer.enabled = true;
						}
					}
				}

				T = ForJoin68.Ha2D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child1 in T)
				{
					
					if(child1.name != ForJoin68.Ha2D.transform.name)
					{
						child1.DetachChildren();
						
						child1.parent = a;

						if(child1.tag == "Run")
						{
							child1.renderer.enabled = true;
						}
					}
				}

				T = ForJoin68.He3D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child2 in T)
				{
					
					if(child2.name != ForJoin68.He3D.transform.name)
					{
						child2.DetachChildren();
						
						child2.parent = a;

						if(child2.tag == "Run")
						{
							child2.renderer.enabled = true;
						}
					}
				}

				T = ForJoin68.He5D.transform.GetComponentsInChildren<Transform>();
				
				foreach(var child3 in T)
				{
					
					if(child3.name != ForJoin68.He5D.transform.name)
					{
						child3.DetachChildren();
						
						child3.parent = a;

						if(child3.tag == "Run")
						{
							child3.renderer.enabled = true;
						}
					}
				}
				eng = false;
			}
		}
		
		// Finish, guarded by music so it runs once: pinch zoom, the back control, the coin, hint
		// and other overlay objects are hidden or disabled, the success sound and emitters start,
		// and the view is reset.
		if(!ann && !tri && !bir && !mir && !eng && music)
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

			gameObject.GetComponent< BackClick>().enabled = false;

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


			// Moves every descendant of a under mid, flattened the same way, then centers mid and
			// the board and sets the zoom to 12.
			Transform[] T = a.transform.GetComponentsInChildren<Transform>();
			
			foreach(var child in T)
			{
				
				if(child.name != mid.name)
				{
					child.DetachChildren();
					
					child.parent = mid;
				}
			}
			
			
			mid.position = new Vector3(0 ,0 , mid.position.z);

			camera.orthographicSize = 12;
			

			plane.position = new Vector3(0,0, plane.position.z);

			light.SetBool("on" , true);

			// Starts the 180-frame delay in Update before LevelComplete appears.
			over = true;

			levelno = Application.loadedLevel + 1;		

			// Only a first clear of this level, where the stored LevelCount has not passed the
			// scene index, signals soldavik_demo; replays leave the reward flag alone.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}

			FlurryManager.logEvent("Level " + lno);

			// Looks up this user's row in UserDataTable by user name; the totals are read now,
			// before the asynchronous callback runs.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				

				// t here is the lambda's task parameter, not the t field.
				ParseObject gameScore = t.Result;
				
				// Pushes the locally stored totals as they were when the query was sent, so the coin
				// award from the soldavik_demo.incr_coin branch in Update, which runs later, reaches
				// the server on a later sync.
				gameScore["total_coin_count"] = totalCoins;
				gameScore["total_hint_used_count"] = totalHints;
				gameScore.SaveAsync();
				
			});
			
		}
	}

	/// <summary>
	/// Recomputes flags for pending groups only: a flag is true when ForJoin68 reports a distance
	/// under 0.6, the hit collider has the expected name and one coordinate equals the partner's
	/// exactly, x for bir, mir and eng, y for ann and tri. With Dr2D 0.4, a hit named t2 and both x
	/// at 3, Fr2D is true; x 3 against 3.2 clears it. Flags of attached groups keep their last
	/// value.
	/// </summary>
	void JoiningFlag()
	{
		if (bir)
		{
			
			if(ForJoin68.Dr2D < 0.6 && ForJoin68.Hr2D.collider.name == "t2")
			{
				
				if (ForJoin68.Hr2D.collider.transform.position.x == ForJoin68.Mr2D.position.x)
				{
					
					Fr2D = true;
				}
				else
				{
					
					Fr2D = false;
				}
			}
			else
			{
				
				Fr2D = false;
			}
			
			
			
			if(ForJoin68.DdD < 0.6 && ForJoin68.HdD.collider.name == "a5")
			{
				
				if (ForJoin68.HdD.collider.transform.position.x == ForJoin68.MdD.position.x)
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
		}
		
		if (mir)
		{
			
			if(ForJoin68.Da4D < 0.6 && ForJoin68.Ha4D.collider.name == "r3")
			{
				
				if (ForJoin68.Ha4D.collider.transform.position.x == ForJoin68.Ma4D.position.x)
				{
					
					Fa4D = true;
				}
				else
				{
					
					Fa4D = false;
				}
			}
			else
			{
				
				Fa4D = false;
			}
			
			
			
			if(ForJoin68.Dr3D < 0.6 && ForJoin68.Hr3D.collider.name == "r5")
			{
				
				if (ForJoin68.Hr3D.collider.transform.position.x == ForJoin68.Mr3D.position.x)
				{
					
					Fr3D = true;
				}
				else
				{
					
					Fr3D = false;
				}
			}
			else
			{
				
				Fr3D = false;
			}
			
			
			
			
			if(ForJoin68.Di2D < 0.6 && ForJoin68.Hi2D.collider.name == "a6")
				
			{
				
				if (ForJoin68.Hi2D.collider.transform.position.x == ForJoin68.Mi2D.position.x)
				{
					
					Fi2D = true;
				}
				else
				{
					
					Fi2D = false;
				}
			}
			else
			{
				
				Fi2D = false;
			}
		}
		
		if (eng)
		{
			
			if(ForJoin68.Dn3D < 0.6 && ForJoin68.Hn3D.collider.name == "g")
			{
				
				if (ForJoin68.Hn3D.collider.transform.position.x == ForJoin68.Mn3D.position.x)
				{
					
					Fn3D = true;
				}
				else
				{
					
					Fn3D = false;
				}
			}
			else
			{
				
				Fn3D = false;
			}
			
			
			
			if(ForJoin68.Da2D < 0.6 && ForJoin68.Ha2D.collider.name == "g2")
			{
				
				if (ForJoin68.Ha2D.collider.transform.position.x == ForJoin68.Ma2D.position.x)
				{
					
					Fa2D = true;
				}
				else
				{
					
					Fa2D = false;
				}
			}
			else
			{
				
				Fa2D = false;
			}
			
			
			
			if(ForJoin68.De3D < 0.6 && ForJoin68.He3D.collider.name == "m3")
			{
				
				if (ForJoin68.He3D.collider.transform.position.x == ForJoin68.Me3D.position.x)
				{
					
					Fe3D = true;
				}
				else
				{
					
					Fe3D = false;
				}
			}
			else
			{
				
				Fe3D = false;
			}
			
			
			
			if(ForJoin68.De5D < 0.6 && ForJoin68.He5D.collider.name == "n4")
			{
				
				if (ForJoin68.He5D.collider.transform.position.x == ForJoin68.Me5D.position.x)
				{
					
					Fe5D = true;
				}
				else
				{
					
					Fe5D = false;
				}
			}
			else
			{
				
				Fe5D = false;
			}
		}
		
		if (ann)
		{
			
			if(ForJoin68.DnR < 0.6 && ForJoin68.HnR.collider.name == "n2")
			{
				
				if (ForJoin68.HnR.collider.transform.position.y == ForJoin68.MnR.position.y)
				{
					
					FnR = true;
				}
				else
				{
					
					FnR = false;
				}
			}
			else
			{
				
				FnR = false;
			}
			
			
			if(ForJoin68.DvR < 0.6 && ForJoin68.HvR.collider.name == "e")
			{
				
				if (ForJoin68.HvR.collider.transform.position.y == ForJoin68.MvR.position.y)
				{
					
					FvR = true;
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
			
			
			
			if(ForJoin68.DsR < 0.6 && ForJoin68.HsR.collider.name == "a2")
			{
				
				if (ForJoin68.HsR.collider.transform.position.y == ForJoin68.MsR.position.y)
				{
					
					FsR = true;
				}
				else
				{
					
					FsR = false;
				}
			}
			else
			{
				
				FsR = false;
			}
			
			
			
			if(ForJoin68.Da2R < 0.6 && ForJoin68.Ha2R.collider.name == "r4")
			{
				
				if (ForJoin68.Ha2R.collider.transform.position.y == ForJoin68.Ma2R.position.y)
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
			
		}
		
		if (tri)
		{
			
			if(ForJoin68.Dt3R < 0.6 && ForJoin68.Ht3R.collider.name == "r6")
			{
				
				if (ForJoin68.Ht3R.collider.transform.position.y == ForJoin68.Mt3R.position.y)
				{
					
					Ft3R = true;
				}
				else
				{
					
					Ft3R = false;
				}
			}
			else
			{
				
				Ft3R = false;
			}
		}
	}
}

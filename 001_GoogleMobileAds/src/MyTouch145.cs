/*
 * Runs a touch-driven puzzle level. A one-finger touch raycasts into the scene and drags the
 * parent of the hit collider; ordinary pieces are lifted to z = -2, and the object named
 * "GameObject" pans inside limits set by the camera's orthographic size. On release, positions are
 * snapped to whole numbers, and a few frames later Join uses JoiningFlag and the distances and
 * objects held by ForJoin145 to merge any piece group now in place. When all five group flags are
 * cleared, Join plays the completion effects, saves progress to PlayerPrefs and Parse, and sets
 * over; 180 frames later Update triggers the LevelComplete animator.
 */
using UnityEngine;
using Parse;

public class MyTouch145 : MonoBehaviour
{

	/// <summary>
	/// One flag per piece group, true while that group is still unjoined; Join clears each one
	/// once, and Start resets them to true because static fields outlive a scene reload.
	/// </summary>
	public static bool iro = true,cal = true,fat = true,vit = true, cho = true;

	/// <summary>
	/// Per-pair results written by JoiningFlag and read by Join: vit needs FtR and FmR; cho needs
	/// Fc1R, Fo1R, FeR and Ft1R; iro needs FrD; cal needs FlD and Fi3D; fat needs Fa2D.
	/// </summary>
	private bool FtR = false,FmR = false,Fc1R = false,Fo1R = false,FeR = false, Ft1R = false, FrD = false, FlD = false, Fi3D = false, Fa2D = false ;  

	/// <summary>
	/// Index into pos of the position ObjEnded steps back from while NewRay.flag is set; -1 means
	/// nothing has been recorded for this drag.
	/// </summary>
	private int j;

	/// <summary>
	/// Stays true until the completion block in Join runs, so that block runs only once.
	/// </summary>
	private bool music;

	private bool isdown = false;
	/// <summary>
	/// Piece position when the touch began; ObjEnded falls back to it when j reaches -1.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the piece and the finger at touch start, re-added on every move so
	/// the piece does not jump to the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Only its z (screen depth of the piece) is used, as the depth for ScreenToWorldPoint while
	/// dragging.
	/// </summary>
	private Vector3 screenPoint;
	/// <summary>
	/// Last position written to pos, so a frame without movement adds no duplicate entry.
	/// </summary>
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;

	private float l;

	private Transform t;

	/// <summary>
	/// Cleared while two or more fingers are down and set again only when none are, so fingers left
	/// over from a pinch cannot start a drag.
	/// </summary>
	private bool mov;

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
	/// Set by Join on completion; while it is true, Update counts timer up each frame.
	/// </summary>
	public static bool over = false ;

	/// <summary>
	/// Gates all dragging; Start sets it and Update clears it when the completion delay ends.
	/// </summary>
	public static bool work = false;

	private int timer;

	private Animator light;
	public Transform mid;
	public static int levelno;

	/// <summary>
	/// Number of groups joined so far. With w1 = 5, the connect sound plays for joins 1 to 4 (count
	/// &lt; 5) and not for the fifth, which is the call that also plays success.
	/// </summary>
	int count = 0;
	int w1 = 5;

	/// <summary>
	/// Index of the last entry written to pos, or -1 when empty; reset at every touch start.
	/// </summary>
	int i = -1;

	/// <summary>
	/// Positions a piece passes through during one drag, one entry per distinct frame position, up
	/// to 5000.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	public AudioClip connect;

	public AudioClip success;

	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;

	/// <summary>
	/// w is set when a touch ends; Update then counts wait and calls Join once wait exceeds 5,
	/// which is six frames after the release frame, then clears both.
	/// </summary>
	int wait;
	bool w;

	/// <summary>
	/// Scene index, used in the analytics event name.
	/// </summary>
	int lno;

	int coin;

	/// <summary>
	/// Looks up scene objects by name, so each named object and its component must exist in every
	/// scene that uses this script.
	/// </summary>
	void Start ()
	{

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();

		cho = vit = fat = cal = iro = true;

		FtR = FmR = Fc1R = Fo1R = FeR = Ft1R = FrD = FlD = Fi3D = Fa2D = false ; 

		music = true;



		lno = Application.loadedLevel;
		print(lno);

		// Completion particles stay off and hidden until Join turns them on.
		p.enabled = false; p.renderer.enabled = false;
		p1.enabled = false; p1.renderer.enabled = false;
		p2.enabled = false; p2.renderer.enabled = false;
		p3.enabled = false; p3.renderer.enabled = false;

		count = 0;

		mov = true;

		light.SetBool("on", false);
		
		over = false;
		timer = 0;
		work = true;
	}
	

	void Update ()
	{
		// Reward path: 5 coins are added only when the saved LevelCount has not passed this scene.
		// On scene 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4; a replay then
		// finds 4 > 3 and adds nothing. The flag is cleared either way.
		if (soldavik_demo.incr_coin == true)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");

			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;

				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins" , coin);
				PlayerPrefs.Save();

				level_select.go = true;
			}

			soldavik_demo.incr_coin = false;
		}

		if(w)
			wait++;

		if(wait>5)
		{
				Join ();

			wait=0;

			w=false;
		}

		if(over)
		{
			timer++;
		}

		// Once 180 frames have passed since completion, dragging stops and the LevelComplete
		// animation plays.
		if(timer>180)
		{
			over = false;
			work = false;
			
			level.GetComponent<Animator>().SetBool("on" , true);

			onhit.isadd = true;
		}

		int count1 = Input.touchCount;

		if(count1 == 0)
		{
			mov = true;

		}

		if(count1 >= 2)
		{
			mov = false;
		}

		// When every group is joined, no further touch input is handled.
		if(!iro && !cal && !fat && !vit && !cho)
		{
			return;
		}


		if (mov)
		{
			if (work == true)
			{
				if (Input.touchCount == 1)
				{
					Touch touch = Input.GetTouch (0);

					if (touch.phase == TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						// Cleared before the raycast, so a touch that hits nothing leaves g null
						// and the later phases of the same touch return early.
						g = null;

						if (Physics.Raycast (ray, out hit))
						{
							g = hit.collider.gameObject;
							// Colliders with these names are never dragged through this branch;
							// "Plane" is handled separately below.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								// The dragged object is the hit collider's parent. g and t
								// persist, so the Moved, Stationary and Ended phases act on what
								// was picked at Began.
								t = g.transform.parent;
								
								i = -1;
								j = -1;
								
								print (t.name);
								
								// Parents with these names are left where they are (the assignment
								// does not change the position); any other parent is lifted to z =
								// -2 and starts a drag.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								{
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								
								else
								{
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									
									ObjBegan (t);									
								}
							}
							
							// A hit on "Plane" drags its parent without changing its z.
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								
								ObjBegan (t);
							}
						}
					}

					if (g == null)
						return;

					if (touch.phase == TouchPhase.Moved)
					{
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								
								ObjMove (t);
							}
						}




					    if (g.name == "Plane")
						
						{
							
							ObjMove (t);
						}
					}

					// A finger at rest still calls ObjMove, so recording and the JoiningFlag check
					// keep running.
					if (touch.phase == TouchPhase.Stationary)
					{
					    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								
								ObjMove (t);
							}
						}

						if(g.name == "Plane")
							ObjMove(t);
					}
					
					if (touch.phase == TouchPhase.Ended)
					{
						
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								
								ObjEnded (t);
							}
						}

						if(g.name == "Plane")
							ObjEnded(t);

						// Schedules Join through the wait counter in Update.
						w = true;
					}
					
				}
			}
		}

	}

	/// <summary>
	/// Records the drag start. Example: a piece at (2, 3) with the touch mapping to (2.4, 3.1)
	/// gives offset (-0.4, -0.1), so the piece keeps that gap from the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
	}

	void ObjMove(Transform t1)
	{

		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		

		
		// The board moves only when the camera's orthographic size falls in one of these bands,
		// and each band clamps x and y to its own limit. Example: at size 10.5, a drag to (6, -7)
		// is clamped to (4, -5). Above 14.4 and up to 15 it is held at the origin, and outside 8
		// to 15 it does not move at all.
		if(t1.name == "GameObject")
		{

			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{
				if(curPosition.x > 0)
				{
					curPosition.x = 0;
				}
				
				if(curPosition.x < -0)
				{
					curPosition.x = -0;
				}
				
				if(curPosition.y > 0)
				{
					curPosition.y = 0;
				}
				
				if(curPosition.y < -0)
				{
					curPosition.y = -0;
				}
				
				t1.position = curPosition;
			}



			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(curPosition.x > 1)
				{
					curPosition.x = 1;
				}
				
				if(curPosition.x < -1)
				{
					curPosition.x = -1;
				}
				
				if(curPosition.y > 1)
				{
					curPosition.y = 1;
				}
				
				if(curPosition.y < -1)
				{
					curPosition.y = -1;
				}
				
				t1.position = curPosition;
			}

			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(curPosition.x > 2)
				{
					curPosition.x = 2;
				}
				
				if(curPosition.x < -2)
				{
					curPosition.x = -2;
				}
				
				if(curPosition.y > 2)
				{
					curPosition.y = 2;
				}
				
				if(curPosition.y < -2)
				{
					curPosition.y = -2;
				}
				
				t1.position = curPosition;
			}

			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				
				if(curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				
				if(curPosition.y < -3)
				{
					curPosition.y = -3;
				}
				
				t1.position = curPosition;
			}

			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				
				if(curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				
				if(curPosition.y < -4)
				{
					curPosition.y = -4;
				}
				
				t1.position = curPosition;
			}

			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				
				if(curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				
				if(curPosition.y < -5)
				{
					curPosition.y = -5;
				}
				
				t1.position = curPosition;
			}

			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				
				if(curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				
				if(curPosition.y < -6)
				{
					curPosition.y = -6;
				}
				
				t1.position = curPosition;
			}

			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curPosition.x > 5)
				{
					curPosition.x = 5;
				}
				
				if(curPosition.x < -5)
				{
					curPosition.x = -5;
				}
				
				if(curPosition.y > 7)
				{
					curPosition.y = 7;
				}
				
				if(curPosition.y < -7)
				{
					curPosition.y = -7;
				}
				
				t1.position = curPosition;
			}
		}


		else
		{
			// Any other piece follows the finger with no limits.
			t1.position = curPosition;

			// Positions are recorded only while NewRay.flag is false, so j keeps pointing at the
			// last position recorded before the flag was raised.
			if(!NewRay.flag)
			{
					if(i==-1)
					{
					i=i+1;
					TempPos = t1.position;
					pos[i] = TempPos;
				    }
			
					else if(t1.position!=TempPos)
					{
					i=i+1;
					TempPos = t1.position;
			
					pos[i] = TempPos;
					}

				j = i;
			}
			
			// The join flags are recomputed on every move.
			JoiningFlag ();
		}

	}
	
	/// <summary>
	/// Snaps the released object to whole-number x and y. For pieces, it also sets the final z and
	/// clears NewRay.doray; every piece release clears it.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		
		float newx = Mathf.Round(t1.position.x);
		float newy = Mathf.Round(t1.position.y);


		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(newx,newy,t1.position.z);
		}

		if (t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece goes back through pos instead of staying where it
			// was dropped.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position = TempPos;
				}
				
				else
					t1.position = new Vector3(Mathf.Round(pos[j].x) , Mathf.Round(pos[j].y), -2);
			}

			else

			{
			t1.position = new Vector3(newx,newy,-2);
			}
			
			// Steps back two recorded entries when it can. Example: with j = 4, the piece goes to
			// rounded pos[4], then pos[3], then, because the inner check reads the same flag, ends
			// at rounded pos[2] at z = -1 with j = 2. With j = 0, both steps land on scanPos.
			if(NewRay.flag)
			{
				
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x , TempPos.y, -1);
					NewRay.doray = false;
				}
				
				else
				{
					j=j-1;
					
					t1.position = j==-1 ? new Vector3(scanPos.x , scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x) , Mathf.Round(pos[j].y), -1);
					
					if(NewRay.flag)
					{
						
						if(j==-1)
						{
							t1.position = new Vector3(scanPos.x , scanPos.y, -1);
							
						}
						
						else
						{
							j=j-1;
							
							t1.position = j==-1 ? new Vector3(scanPos.x , scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x) , Mathf.Round(pos[j].y), -1);

					}
					}
					
					NewRay.doray = false;
				}
			}

			
			else
			{
				// Without the flag, the snapped piece is set down at z = -1.
				t1.position = new Vector3(t1.position.x , t.position.y, -1);
				NewRay.doray = false;
			}
			
		}
	}
	
	/// <summary>
	/// Recomputes the flags, then merges each group that is now in place. It moves every child of
	/// the group's H objects under the parent of its matching M object, shows the children tagged
	/// "Run" ("RunU" for iro, "RunL" for fat) and clears the group flag so it joins only once.
	/// parent starts as plane and ends as the parent used by the last group joined in this call.
	/// </summary>
	void Join()
	{
		Transform parent = plane;

		JoiningFlag ();
		JoiningFlag ();
		
		if (vit && (FtR == true && FmR == true))
		{
			count++;

			if(count < w1)
			{
				audio.clip = connect;
				audio.Play ();
			}

			parent = ForJoin145.MtR.parent;
			
			// GetComponentsInChildren also returns the root, hence the name check. The array is
			// collected first, so children detached by DetachChildren are still in it and get
			// reparented when their turn comes.
			Transform[] tfarray = ForJoin145.HtR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.HtR.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}

			
			tfarray = ForJoin145.HmR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.HmR.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}

			vit=false;
					
		}

		if (cho && (Fc1R == true && Fo1R == true && FeR == true && Ft1R==true))
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play ();
			}

			parent = ForJoin145.Mc1R.parent;
			
			Transform[] tfarray = ForJoin145.Hc1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.Hc1R.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			
			tfarray = ForJoin145.Ho1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.Ho1R.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			
			tfarray = ForJoin145.HeR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.HeR.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			
			tfarray = ForJoin145.Ht1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.Ht1R.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			cho = false;
					
		}

		if (iro && FrD == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play ();
			}

			parent = ForJoin145.MrD.parent;
			
			Transform[] tfarray = ForJoin145.HrD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.HrD.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "RunU")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			iro = false;


		}

		if (cal && (FlD == true && Fi3D == true))
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play ();
			}

			parent = ForJoin145.MlD.parent;
			
			Transform[] tfarray = ForJoin145.HlD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.HlD.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			
			tfarray = ForJoin145.Hi3D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.Hi3D.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "Run")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			cal = false;


		}

		if (fat && Fa2D == true)
		{
			count++;
			
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play ();
			}

			parent = ForJoin145.Ma2D.parent;
			
			Transform[] tfarray = ForJoin145.Ha2D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tf in tfarray)
			{
				if (tf.name != ForJoin145.Ha2D.transform.name)
				{
					tf.DetachChildren ();
					
					tf.parent = parent;

					if(tf.tag == "RunL")
					{
						tf.renderer.enabled = true;
					}
				}
			}
			
			fat = false;
		}

		// Completion: runs in the first call that finds all five flags cleared. It turns off pinch
		// zoom, the back button and the hint objects, plays success and starts the particles.
		if (!iro && !cal && !fat && !vit && !cho && music)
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
			audio.Play ();


			p.enabled = true;p.renderer.enabled = true;
			p1.enabled = true;p1.renderer.enabled = true;
			p2.enabled = true;p2.renderer.enabled = true;
			p3.enabled = true;p3.renderer.enabled = true;

			// Moves everything under the last group's parent, except mid itself, under mid, then
			// centres mid and the board and sets the zoom to 12.
			Transform[] tfarray = parent.transform.GetComponentsInChildren<Transform>();
			

			foreach (Transform tf in tfarray)
			{
				if (tf.name != mid.name)
				{
					tf.DetachChildren ();
					
					tf.parent = mid;
				}
			}
			
			mid.position = new Vector3(0,0,mid.position.z);

			camera.orthographicSize = 12;

			plane.position = new Vector3(0,0,plane.position.z);
			
			light.SetBool("on", true);
			
			over = true;

			levelno = Application.loadedLevel+1;

			// As in the Update reward path, dowork is set only while this scene is not already
			// counted in LevelCount.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}

			FlurryManager.logEvent ("Level " + lno);
			
			// Values are read into locals before the query starts. The asynchronous continuation
			// writes them to the first UserDataTable row whose user_name matches the current user,
			// then saves that row.
			int savedCoins = PlayerPrefs.GetInt("coins");
			int savedHints = PlayerPrefs.GetInt("total_hint_used_count");
			Parse.ParseQuery<Parse.ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			query.FirstAsync().ContinueWith(t => {
			Parse.ParseObject obj = t.Result;

				obj["total_coin_count"] = savedCoins;

				obj["total_hint_used_count"] = savedHints;
				
			obj.SaveAsync();
			
				return;
			});
		}

			
	}
	
	/// <summary>
	/// For each group not yet joined, each pair flag is true only when the ForJoin145 distance is
	/// below 0.6, the H object's collider has the expected name and one coordinate matches exactly:
	/// x for the D-suffixed pairs, y for the R-suffixed ones. Otherwise it is false. Example: DrD =
	/// 0.4, collider "o", both x = 3 gives FrD true; x = 3 against x = 2 gives false.
	/// </summary>
	void JoiningFlag()
	{
		if (iro == true)
		{
			if (ForJoin145.DrD < 0.6f  && ForJoin145.HrD.collider.name == "o")
			{
				// Exact float comparison; ObjEnded rounds piece x and y to whole numbers, which
				// lets released pieces compare equal.
				if (ForJoin145.HrD.collider.transform.position.x == ForJoin145.MrD.position.x)
				{
					FrD = true;
			
				}
				
				else
				{
					FrD = false;
			
				}			
			}
			
			else
			{
				FrD = false;
			
			}

		}

		if (cal == true)
		{
			if (ForJoin145.DlD < 0.6f && ForJoin145.HlD.collider.name == "c1")
			{
				if (ForJoin145.HlD.collider.transform.position.x == ForJoin145.MlD.position.x)
				{
					FlD = true;
			
				}
				else
				{
					FlD = false;
			
				}
			}
		
			else
			{
				FlD = false;
			
			}
		
		
			if (ForJoin145.Di3D < 0.6f && ForJoin145.Hi3D.collider.name == "u")
			{
				if (ForJoin145.Hi3D.collider.transform.position.x == ForJoin145.Mi3D.position.x)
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
		}

		if (fat == true)
		{
			if (ForJoin145.Da2D < 0.6f && ForJoin145.Ha2D.collider.name == "t1")
			{
				if (ForJoin145.Ha2D.collider.transform.position.x == ForJoin145.Ma2D.position.x)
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
		}

		// The vit and cho pairs compare y instead of x.
		if (vit == true)
		{
			if (ForJoin145.DtR < 0.6f && ForJoin145.HtR.collider.name == "a")
			{
				if (ForJoin145.HtR.collider.transform.position.y == ForJoin145.MtR.position.y)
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
		
		
		
			if (ForJoin145.DmR < 0.6f && ForJoin145.HmR.collider.name == "i2")
			{
				if (ForJoin145.HmR.collider.transform.position.y == ForJoin145.MmR.position.y)
				{
					FmR = true;
			
				}
				
				
				
				else
				{
					FmR = false;
			
				}
			}
		
			else
			{
				FmR = false;
			
			}
		}

		if (cho == true)
		{
			if (ForJoin145.Dc1R < 0.6f && ForJoin145.Hc1R.collider.name == "h")
			{
				if (ForJoin145.Hc1R.collider.transform.position.y == ForJoin145.Mc1R.position.y)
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
		
		
			if (ForJoin145.Do1R < 0.6f && ForJoin145.Ho1R.collider.name == "l1")
			{
				if (ForJoin145.Ho1R.collider.transform.position.y == ForJoin145.Mo1R.position.y)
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
		
		
		
			if (ForJoin145.DeR < 0.6f && ForJoin145.HeR.collider.name == "s")
			{
				if (ForJoin145.HeR.collider.transform.position.y == ForJoin145.MeR.position.y)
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
		
		
			if (ForJoin145.Dt1R < 0.6f && ForJoin145.Ht1R.collider.name == "e1")
			{
				if (ForJoin145.Ht1R.collider.transform.position.y == ForJoin145.Mt1R.position.y)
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
	}
	
}

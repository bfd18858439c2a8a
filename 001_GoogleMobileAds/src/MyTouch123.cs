/*
 * Lets the player drag puzzle pieces with one finger and pan the board, then joins matching pieces
 * and runs the level-complete sequence. A touch that begins is raycast from the main camera. The
 * touched object's parent is chosen, lifted to z -2 and moved through ObjBegan, ObjMove and
 * ObjEnded. While a piece is dragged its path is recorded, so a drop can step back along it. Six
 * frames after the finger lifts, Join reads the ray results that ForJoin123 stored, merges each
 * aligned pair once and clears that pair's flag. When all six pair flags are false, it plays
 * effects, saves progress and updates the Parse row.
 */
using UnityEngine;
using System.Linq;
using Parse;
public class MyTouch123 : MonoBehaviour {


	/// <summary>
	/// Six pair flags that start true in Start. Join sets each one false once its pair is merged,
	/// and the state where all are false means the puzzle is solved and touch input is ignored.
	/// </summary>
	public static bool mine;
	public static bool her;
	public static bool our;
	public static bool my;
	public static bool thei;
	public static bool your;
	/// <summary>
	/// Alignment flags written by JoiningFlag and read only by Join, each one tied to a ForJoin123
	/// ray slot of the same suffix.
	/// </summary>
	bool FiR;
	bool FhR;
	bool FoR;
	bool FmD;
	bool FhD;
	bool FeD;
	bool FoD;

	/// <summary>
	/// i is the index of the last entry written to pos, with -1 meaning none. j is copied from i
	/// during the drag, and ObjEnded decrements it to walk back along the path. Both are reset to
	/// -1 when a touch begins.
	/// </summary>
	int i = -1;
	int j;
	/// <summary>
	/// The connect clip plays only while count &lt; w1, so with 6 it plays for the first five joins
	/// and stays silent for later ones.
	/// </summary>
	int w1 = 6;
	/// <summary>
	/// Holds one entry for each frame in which the dragged piece actually changed position,
	/// starting at index 0.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	bool music;
		bool isdown;					
		Vector3 scanPos;
		Vector3 offset;
		Vector3 screenPoint;
		
		Vector3 TempPos;
		Vector3 q;
		Vector3 Border;
		
		float l;
		Transform t;
		bool mov;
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
		/// Join sets over when the puzzle is solved, and timer then counts frames toward the
		/// level-complete animation. Clearing work stops all touch handling.
		/// </summary>
		public static bool over;
		public static bool work;
		int timer;
		Animator light;
		public Transform mid;
		public static int levelno;
		int count;
		/// <summary>
		/// w is set when a touch ends. wait then counts frames, and Join runs once wait exceeds 5,
		/// by which time ForJoin123 has cast again from the dropped positions.
		/// </summary>
		int wait;
		bool w;
	public  AudioClip connect;
	public  AudioClip success;
	GameObject back ;
	GameObject hcoin ;
	GameObject bulb ;
	GameObject rajmudra ;
	int lno;
	int coin;

	void Start ()
		{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

					level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
					plane = GameObject.Find ("GameObject").GetComponent<Transform>();	
					p= GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
					p1= GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
					p2= GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
					p3= GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
					light =GameObject.Find("Blob Light Projector").GetComponent<Animator>();
				// Every pair starts open and every alignment flag starts false, so nothing can
				// join before a drop has been checked.
				mine=her=our=my=thei=your = true;
				FiR=FhR=FoR=FmD=FhD=FeD=FoD = false;
				music = true;
				// Kept so the analytics event can name the level that was played.
				lno = Application.loadedLevel;
				print (lno);
				p.enabled = false;
				p.renderer.enabled=false;
				p1.enabled = false;
				p1.renderer.enabled=false;
				p2.enabled = false;
				p2.renderer.enabled=false;
				p3.enabled = false;
				p3.renderer.enabled=false;
				count = 0;
				mov = true;
				light.SetBool("on",false);
				over = false;
				timer = 0;
				work = true;
				
				
		}
			


		
		void Update ()

		{
		// Grants the reward once per newly beaten level. For example, if the loaded level index is
		// 3 and the stored "LevelCount" is 3, coins rise by 5 and "LevelCount" becomes 4, so
		// replaying index 3 pays nothing. The trigger flag is cleared in both cases.
		if (soldavik_demo.incr_coin == true) {
						levelno = Application.loadedLevel + 1;
						coin = PlayerPrefs.GetInt ("coins");						
						if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
								coin += 5 ;
								PlayerPrefs.SetInt ("LevelCount", levelno);
								PlayerPrefs.SetInt ("coins", coin);
								PlayerPrefs.Save ();
								level_select.go = true;

						}
						soldavik_demo.incr_coin = false;
				}
			if (w == true) {
						wait++;
			}
				// The sixth frame after a release (wait = 6) runs Join and resets the countdown.
				if (wait > 5) 
		{						
						Join ();
						wait = 0;
						w = false;					
		}

					if(over == true)
					{
						timer++;
					}
					// After 180 frames of over, input stops and the level-complete animator is
					// switched on. over is cleared, so timer stays at 181 and this block keeps
					// repeating the same settings each later frame.
					if(timer > 180)
					{
						over = false;
						work = false;
						level.GetComponent<Animator>().SetBool("on",true);
						onhit.isadd = true;
					}



				int fingerCount          = Input.touchCount;

		
				// Two or more fingers block dragging until every finger is lifted, so a single
				// finger left over from a pinch cannot start a drag.
				if(fingerCount == 0)
				{
						mov = true;
				}

				if(fingerCount >= 2)
				{
						mov = false;
				}

				// Once every pair is joined, touches are ignored entirely.
				if (mine == false && her == false && our == false && my == false && thei == false && your == false)
				{
				} 

				else

				{
						if (mov == true && work == true) 
						{
								if (fingerCount == 1) 
								{


										Touch aTouch = Input.GetTouch (0);	
								
										if (aTouch.phase == TouchPhase.Began) 
								{
							Ray r = Camera.main.ScreenPointToRay(aTouch.position);
							RaycastHit hit;
									

							// g is cleared on each new touch, so a touch that begins on nothing
							// leaves Moved, Stationary and Ended with nothing to act on.
							g = null;
							if(Physics.Raycast(r,out hit))
							{	
								
								g = hit.collider.gameObject;
								// The named objects are excluded from piece dragging. "Plane" is
								// handled below, and the others are never moved by this branch.
								if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
								{
													t = g.transform.parent;

								
													i = j = -1 ;
													print (t.name);
										// Objects whose parent has one of these names are set to
										// their own position, so they stay put and no drag state
										// is set up for them.
										if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
										{
											t.position = new Vector3(t.position.x, t.position.y, t.position.z);
										}
										else
										{
											// Any other piece is brought forward to z -2 for the
											// drag. ObjEnded puts it back at z -1.
											t.position = new Vector3(t. position.x, t.position.y, -2);
											ObjBegan (t);
										}
								}
							

							// A touch on "Plane" drags its parent. ObjMove clamps that parent as a
							// pan only when it is named "GameObject".
							if(g.name == "Plane")
							{
								t = g.transform.parent;
								ObjBegan (t);
								
							}

						}


						
				}
				
				
						if (g != null && aTouch.phase == TouchPhase.Moved) 								
						{							
								if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
								{
									if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
										{
											t.position = new Vector3(t.position.x, t.position.y, t.position.z);
										}

									else
									{
										t.position = new Vector3(t. position.x, t.position.y, -2);
										ObjMove (t);
										


									}
								}
								
								
								if (g.name == "Plane")
								{									
										ObjMove (t);
								}
						}
						
				
				

						if (g != null && aTouch.phase == TouchPhase.Stationary) {
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
									{
										t.position = new Vector3(t.position.x, t.position.y, t.position.z);
									}

								else
								{
										t.position = new Vector3(t. position.x, t.position.y, -2);
										ObjMove (t);


								}
							}
							if (g.name == "Plane") {									
									ObjMove (t);
							}
						

						}

						// The drop runs first, and then w starts the countdown to Join.
						if (g != null && aTouch.phase == TouchPhase.Ended) {
							if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
							{
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
									{
										t.position = new Vector3(t.position.x, t.position.y, t.position.z);
									}

								else
								{
									t.position = new Vector3(t. position.x, t.position.y, -2);
									ObjEnded (t);				
								}
							}
							if (g.name == "Plane") {									
									ObjEnded (t);
							}
							w = true;
						}

								
				}
						}

				}
						
				
		}

		
	
	/// <summary>
	/// Stores the offset between the object and the finger's world point at the object's screen
	/// depth, so the object keeps the spot where it was grabbed instead of jumping under the
	/// finger. Example: an object at (2,3) with a touch that maps to (2.4,2.8) gives an offset of
	/// (-0.4,0.2). scanPos keeps the start point for ObjEnded.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		

		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));

		TempPos = t1.position;

		if (t1.name != "GameObject")
		{
		}
	}
	
	
	void ObjMove (Transform t1)
	{
		// The touch is projected at the depth recorded in ObjBegan, so the object stays at the
		// same distance from the camera.
		Vector3 touch = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 cur = Camera.main.ScreenToWorldPoint (touch) + offset;
		
		// The board's allowed pan range depends on the orthographic size of this object's camera,
		// and a smaller size allows a wider range. For example, at size 12.5 the band [12,13)
		// clamps x and y to ±3, so (5,-1) becomes (3,-1). At a size outside 8 to 15 no band
		// matches and the board does not move.
		if (t1.name == "GameObject")
		{
			if((camera.orthographicSize > 14.4) && (camera.orthographicSize <= 15))
			{
				if (cur.x>0)
				{
					cur.x = 0;
				}
				
				if (cur.x<-0)
				{
					cur.x = -0;
				}
				
				if (cur.y>0)
				{
					cur.y = 0;
				}
				
				if (cur.y<-0)
				{
					cur.y = -0;
				}
				
				
				t1.position = cur;
			}
			
			if((camera.orthographicSize >= 14) && (camera.orthographicSize <= 14.4))
			{
				if (cur.x>1)
				{
					cur.x = 1;
				}
				
				if (cur.x<-1)
				{
					cur.x = -1;
				}
				
				if (cur.y>1)
				{
					cur.y = 1;
				}
				
				if (cur.y<-1)
				{
					cur.y = -1;
				}
				
				
				t1.position = cur;
			}
			
			if((camera.orthographicSize >= 13) && (camera.orthographicSize < 14))
			{
				if (cur.x>2)
				{
					cur.x = 2;
				}
				
				if (cur.x<-2)
				{
					cur.x = -2;
				}
				
				if (cur.y>2)
				{
					cur.y = 2;
				}
				
				if (cur.y<-2)
				{
					cur.y = -2;
				}
				
				
				t1.position = cur;
			}
			
			if((camera.orthographicSize >= 12) && (camera.orthographicSize < 13))
			{
				if (cur.x>3)
				{
					cur.x = 3;
				}
				
				if (cur.x<-3)
				{
					cur.x = -3;
				}
				
				if (cur.y>3)
				{
					cur.y = 3;
				}
				
				if (cur.y<-3)
				{
					cur.y = -3;
				}
				
				t1.position = cur;
				
				
			}
			
			if((camera.orthographicSize >= 11) && (camera.orthographicSize < 12))
			{
				if (cur.x>3)
				{
					cur.x = 3;
				}
				
				if (cur.x<-3)
				{
					cur.x = -3;
				}
				
				if (cur.y>4)
				{
					cur.y = 4;
				}
				
				if (cur.y<-4)
				{
					cur.y = -4;
				}
				
				t1.position = cur;
				
				
			}
			
			if((camera.orthographicSize >= 10) && (camera.orthographicSize < 11))
			{
				if (cur.x>4)
				{
					cur.x = 4;
				}
				
				if (cur.x<-4)
				{
					cur.x = -4;
				}
				
				if (cur.y>5)
				{
					cur.y = 5;
				}
				
				if (cur.y<-5)
				{
					cur.y = -5;
				}
				
				
				t1.position = cur;
				
				
			}
			
			if((camera.orthographicSize >= 9) && (camera.orthographicSize < 10))
			{
				if (cur.x>4)
				{
					cur.x = 4;
				}
				
				if (cur.x<-4)
				{
					cur.x = -4;
				}
				
				if (cur.y>6)
				{
					cur.y = 6;
				}
				
				if (cur.y<-6)
				{
					cur.y = -6;
				}
				
				t1.position = cur;
				
			}
			
			if((camera.orthographicSize >= 8) && (camera.orthographicSize < 9))
			{
				if (cur.x>5)
				{
					cur.x = 5;
				}
				
				if (cur.x<-5)
				{
					cur.x = -5;
				}
				
				if (cur.y>7)
				{
					cur.y = 7;
				}
				
				if (cur.y<-7)
				{
					cur.y = -7;
				}
				
				t1.position = cur;
				
			}
			
			
			
		}
		else
		{
			
			t1.position = cur;
			
			// The path is recorded only while NewRay.flag is false. The first frame always writes
			// pos[0], and later frames add an entry only when the position has changed.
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
			// Alignment is re-evaluated during the drag from whatever ForJoin123 has stored so
			// far.
			JoiningFlag();
			
		}
		
	}
	
	

	/// <summary>
	/// The board snaps to whole units. A piece normally snaps to the rounded x and y and returns to
	/// z -1. While NewRay.flag is true, the piece steps back along pos instead. For example, j = 4
	/// ends at the rounded pos[2], j = 1 ends at scanPos, and j = -1 puts the piece back at
	/// TempPos. On every piece drop NewRay.doray is cleared. The whole-number coordinates let
	/// JoiningFlag compare positions exactly.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float m = Mathf.Round (t1.position.x);
		float n = Mathf.Round (t1.position.y);
			
		if (t1.name == "GameObject"){
			t1.position = new Vector3 (m, n, t1.position.z);
		}
		if (t1.name != "GameObject")
			
		{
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
			if(NewRay.flag == false)
			{
				t1.position = new Vector3(m, n, -2);
			}
			if (NewRay.flag == true)
			{
				
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
					
				}
					else
				{
					// Steps back two recorded frames in total; when j reaches -1 the tile goes back
					// to where the drag began.
					j--;
					
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					
					
					
					if(NewRay.flag == true)
					{
						
						if(j == -1)
						{
							
							
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
							
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);
							
						}
						
					}
					
					
					NewRay.doray = false;
					
				}

					
				}
			else
			{
				
				
					t1.position = new Vector3(t1.position.x, t.position.y, -1);
					NewRay.doray = false;
					
					
			}
			
			
		}
			
	}

	void  Join ()
	{
		// heir falls back to the board when no pair joins in this call. The final block gathers
		// everything under heir.
		Transform heir = plane;
JoiningFlag();
JoiningFlag();
				// For each open pair that is aligned, the pieces under the hit object are moved
				// under the caster's parent. DetachChildren runs first and the array is taken
				// beforehand, so every descendant ends up as a direct child of heir. The hit
				// object itself, and anything sharing its name, stays in place. Tagged children
				// have their renderers shown, and the pair flag is cleared so this merge happens
				// only once.
				if(mine == true && FiR == true)
				{
						count ++;
						if (count < w1) {
								base.audio.clip = connect;
								base.audio.Play ();
						}
					heir = ForJoin123.MiR.parent;
					
						
					Transform[] children123 = ForJoin123.HiR.transform.GetComponentsInChildren <Transform> ();
					foreach (Transform child in children123)
					{
							
						if(child.name != ForJoin123.HiR.transform.name)
						{
							
								child.DetachChildren();
								child.parent = heir;
								
								if(child.tag == "RunR")
								{
										child.renderer.enabled = true;
								}
								
								
								
						}
					}
				
				
				
						mine = false;
				}


		if(her == true && FhR == true)
		{
						count ++;
						if (count < w1) {
								base.audio.clip = connect;
								base.audio.Play ();
						}
				heir = ForJoin123.MhR.parent;
				
					
				Transform[] children123 = ForJoin123.HhR.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform child in children123)
				{
					
					if(child.name != ForJoin123.HhR.transform.name)
				{
							
						
							child.DetachChildren();
							child.parent = heir;
				
							if(child.tag == "Run")
						{
								child.renderer.enabled = true;
						}				


					}
				}

				

				
				her = false;
		}


		if(our == true && FoR == true)
		{
					count ++;
					if (count < w1) {
								base.audio.clip = connect;
								base.audio.Play ();
					}
			heir = ForJoin123.MoR.parent;
			
				
			Transform[] children123 = ForJoin123.HoR.transform.GetComponentsInChildren <Transform> ();
			foreach (Transform child in children123)
			{
					if(child.name != ForJoin123.HoR.transform.name)
				{
					
					
							child.DetachChildren();
							child.parent = heir;
					
							if(child.tag == "Run")
						{
								child.renderer.enabled = true;
						}
					
					
						
				}

			}

					 
			
					our = false;
			}


		if(my == true && FmD == true)
		{
					count ++;
					if (count < w1) {
								base.audio.clip = connect;
								base.audio.Play ();
					}
			heir = ForJoin123.MmD.parent;
			
				
			Transform[] children123 = ForJoin123.HmD.transform.GetComponentsInChildren <Transform> ();
			foreach (Transform child in children123)
			{
					
					if(child.name != ForJoin123.HmD.transform.name)
				{
				
					
							child.DetachChildren();
							child.parent = heir;
							 
					
							if(child.tag == "Run")
						{
								child.renderer.enabled = true;
						}
					
					
						
				}
			}
						
			
					my = false;
			}


		// This pair needs both the "h" and "e" down rays aligned, and the pieces under both hits
		// move under the "h" caster's parent.
		if(thei == true && FhD == true && FeD == true)
		{
					count ++;
					if (count < w1) {
								base.audio.clip = connect;
								base.audio.Play ();
					}
			heir = ForJoin123.MhD.parent;
			
				
			Transform[] children123 = ForJoin123.HhD.transform.GetComponentsInChildren <Transform> ();
			foreach (Transform child in children123)
			{
					
					if(child.name != ForJoin123.HhD.transform.name)
				{
				
					
							child.DetachChildren();
							child.parent = heir;
					
					
							if(child.tag == "Run")
						{
								child.renderer.enabled = true;
						}
					
					
						
				}
			}
			 
				children123 = ForJoin123.HeD.transform.GetComponentsInChildren <Transform> ();
				foreach (Transform child in children123)
				{
						
						if(child.name != ForJoin123.HeD.transform.name)
					{
					
						
								child.DetachChildren();
								child.parent = heir;
						
						
								if(child.tag == "Run")
							{
									child.renderer.enabled = true;
							}
						
						
							
					}
				}



						thei = false;
			}


		if(your == true && FoD == true)
		{
					count ++;
					if (count < w1) {
								base.audio.clip = connect;
								base.audio.Play ();
					}
			heir = ForJoin123.MoD.parent;
			
				
			Transform[] children123 = ForJoin123.HoD.transform.GetComponentsInChildren <Transform> ();
			foreach (Transform child in children123)
			{
					
					if(child.name != ForJoin123.HoD.transform.name)
				{
				
					
							child.DetachChildren();
							child.parent = heir;
				
					
						
						if(child.tag == "RunD")
							{
								child.renderer.enabled = true;
						}				
					
						
				}
			}
			
				
			
					your = false;
			}


		// The music flag makes the completion sequence run only once. It disables pinch zoom and
		// hides or disables the back, coin, bulb and "hrajmudra" controls. It plays the success
		// clip and shows all four particle emitters.
		if(mine == false && her == false && our == false && my == false && thei == false && your == false && music == true)
		{
			pinch = GetComponent<PinchZoom > (); 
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
			base.audio.clip = success;
			base.audio.Play ();
			p.enabled = true;
			p.renderer.enabled=true;
			p1.enabled = true;
			p1.renderer.enabled=true;
			p2.enabled = true;
			p2.renderer.enabled=true;
			p3.enabled = true;
			p3.renderer.enabled=true;
			// Everything under the last heir, except objects named like mid, is regrouped under
			// mid. Then mid and the board are centered and the zoom is reset to 12.
			Transform[] children1 = heir.transform.GetComponentsInChildren <Transform> ();
							foreach (Transform child in children1)
									{
										if(child.name != mid.name)
									{
										child.DetachChildren();
										child.parent = mid;
									}
							}

							
							mid.position = new Vector3(0, 0,  mid.position.z);
							
							camera.orthographicSize = 12;
							
							plane.position = new Vector3 (0, 0, plane.position.z);
							
							
							
							
							light.SetBool("on",true);
							
							over = true;
				levelno = Application.loadedLevel + 1;
				// This is the same "not yet beaten" test as the coin reward in Update.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
						soldavik_demo.dowork = true;
				}
				// The event name is built from the level index read in Start, for example "Level
				// 5".
				FlurryManager.logEvent("Level "+lno);
								ParseQuery<ParseObject> acc ; 
				
				
				
				 // The totals are read from PlayerPrefs before the query, so the continuation,
				 // which may run off Unity's main thread, only writes values it already has to the
				 // first row matching the current user's name.
				 acc = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				acc.FirstAsync().ContinueWith( (t) => 
				                                        {
					
					ParseObject first = t.Result;
					
					first["total_coin_count"]= totalCoins;
					first["total_hint_used_count"]= totalHints;
					
					first.SaveAsync();
					
					
				});

		}


	}

	/// <summary>
	/// Recomputes the alignment flag of each open pair. A flag is true only if the ray distance is
	/// below 0.6, the hit collider has the expected name, and, for down rays, its x exactly equals
	/// the caster's x. Right rays compare y instead. Example: "m" at (2,3) hits "y" at (2,2) with
	/// distance 0.4, so FmD is true. If "y" were at (3,2), FmD would be false. The distance test
	/// comes first, so a stale hit left by a miss is never examined.
	/// </summary>
	void JoiningFlag()
	{
				if (my == true) {
						if (((ForJoin123.DmD) < 0.6) && ForJoin123.HmD.collider.name == "y") {
								if ((ForJoin123.HmD.collider.transform.position.x == ForJoin123.MmD.position.x)) {
										FmD = true;
								} else {
										FmD = false;
								}
						} else {
								FmD = false;
						}
				}
				if (thei == true) {
						if (((ForJoin123.DhD) < 0.6) && ForJoin123.HhD.collider.name == "e") {
								if ((ForJoin123.HhD.collider.transform.position.x == ForJoin123.MhD.position.x)) {
										FhD = true;
								} else {
										FhD = false;
								}
						} else {
								FhD = false;
						}
						if (((ForJoin123.DeD) < 0.6) && ForJoin123.HeD.collider.name == "i1") {
								if ((ForJoin123.HeD.collider.transform.position.x == ForJoin123.MeD.position.x)) {
										FeD = true;
								} else {
										FeD = false;
								}
						} else {
								FeD = false;
						}
				}
				if (your == true) {
						if (((ForJoin123.DoD) < 0.6) && ForJoin123.HoD.collider.name == "u") {
								if ((ForJoin123.HoD.collider.transform.position.x == ForJoin123.MoD.position.x)) {
										FoD = true;
								} else {
										FoD = false;
								}
						} else {
								FoD = false;
						}
				}


				// Right-ray pairs check the y coordinate, because the partner piece must lie on
				// the same row.
				if (mine == true) {
						if (((ForJoin123.DiR) < 0.6) && ForJoin123.HiR.collider.name == "n") {
								if ((ForJoin123.HiR.collider.transform.position.y == ForJoin123.MiR.position.y)) {
										FiR = true;
								} else {
										FiR = false;
								}
						} else {
								FiR = false;
						}
				}

				if (her == true) {
						if (((ForJoin123.DhR) < 0.6) && ForJoin123.HhR.collider.name == "e1") {
								if ((ForJoin123.HhR.collider.transform.position.y == ForJoin123.MhR.position.y)) {
										FhR = true;
								} else {
										FhR = false;
								}
						} else {
								FhR = false;
						}
				}

				if (our == true) {
						if (((ForJoin123.DoR) < 0.6) && ForJoin123.HoR.collider.name == "u1") {
								if ((ForJoin123.HoR.collider.transform.position.y == ForJoin123.MoR.position.y)) {
										FoR = true;
								} else {
										FoR = false;
								}
						} else {
								FoR = false;
						}
				}
	}
}

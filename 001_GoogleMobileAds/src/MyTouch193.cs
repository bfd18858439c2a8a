/*
 * Runs a touch drag-and-snap puzzle. Each frame, Update reads one touch, raycasts on Began to pick
 * a collider, and passes its parent through ObjBegan, ObjMove and ObjEnded. Pieces follow the
 * finger, while the board object named "GameObject" pans within bounds set by the camera's
 * orthographic size. On release ObjEnded snaps the piece, or steps it back along its recorded path
 * when NewRay.flag is set, and a few frames later Join uses JoiningFlag to decide which groups
 * match and reparents them. Once all six static group flags are false, Join plays the finish
 * sequence once, saves progress and pushes coin and hint totals to a Parse table, and Update then
 * shows the level-complete animation after a frame delay.
 */
using UnityEngine;
using Parse;

public class MyTouch193 : MonoBehaviour
{
	
	/// <summary>
	/// Group flags, each true until Join merges that group. Once all six are false, Update ignores
	/// touches and Join runs the finish block.
	/// </summary>
	public static bool rev, fal, rol, spr,rot,move;
	/// <summary>
	/// i is the last written index of pos and j the index ObjEnded steps back from; -1 means
	/// nothing recorded. count is raised before the check against w1, so with w1 = 6 joins one to
	/// five play the connect clip and later ones do not.
	/// </summary>
	int i = -1, j,w1=6;

	/// <summary>
	/// Positions of the dragged piece, one entry per frame in which it moved; writing restarts at
	/// index 0 after each Began on a piece sets i to -1.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Stays true until the finish block in Join runs, so that block runs at most once.
	/// </summary>
	bool music;
	/// <summary>
	/// Match flags written by JoiningFlag and read by Join, each tied to one of the six group
	/// flags.
	/// </summary>
	bool FeR,FlR,Fo1R,Fa1R;
	bool FpD,Fe1D,FtD,Fa1D,Fo1D;
	
	bool isdown;
	
	/// <summary>
	/// Piece position at touch Began; ObjEnded returns the piece here when stepping back runs past
	/// the first recorded point.
	/// </summary>
	Vector3 scanPos;
	
	/// <summary>
	/// Gap between the piece and the touch's world point at Began, added back in ObjMove so the
	/// piece keeps its grip point instead of jumping under the finger.
	/// </summary>
	Vector3 offset;
	
	/// <summary>
	/// Only its z (screen depth of the piece at Began) is used, to turn later touch positions into
	/// world points at the same depth.
	/// </summary>
	Vector3 screenPoint;
	
	/// <summary>
	/// Last recorded drag position; ObjMove adds a pos entry only when the piece differs from it.
	/// </summary>
	Vector3 TempPos;
	
	Vector3 q;
	
	Vector3 Border;
	
	float l;
	
	Transform t;
	
	/// <summary>
	/// Cleared as soon as two touches are seen and set again only when no touch is down, so lifting
	/// one finger of a pinch does not start a drag.
	/// </summary>
	bool mov;
	
	ParticleEmitter p,p1,p2,p3;
	
	Transform level,plane;
	
	PinchZoom pinch;
	
	GameObject g;
	
	
	float dist;
	
	public static bool over;
	
	public static bool work;
	
	/// <summary>
	/// Frames counted while over is true; past 180 the level-complete animation is shown.
	/// </summary>
	int timer;
	
	Animator light;
	
	public Transform mid;
	
	public static int levelno;
	
	/// <summary>
	/// count is the number of joins so far; wait counts frames after a release while w is true.
	/// </summary>
	int count,wait;
	
	/// <summary>
	/// Set when a touch ends; Update calls Join once wait exceeds 5, on the sixth frame after the
	/// release.
	/// </summary>
	bool w;
	
	public AudioClip connect,success;
	
	GameObject back,hcoin,bulb,rajmudra;
	
	int lno,coin;
	
	// Use this for initialization
	void Start ()
	{
		// Scene lookups by name; the results are used below without null checks, so each named
		// object must exist in the scene.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();

		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		// All six groups start unjoined and every match flag starts false.
		rot = move = spr = rol = fal = rev = true;
		FeR = FlR=Fo1R=Fa1R=FpD=Fe1D=FtD=Fa1D=Fo1D = false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		// Finish particle emitters stay hidden until Join's finish block turns them on.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// soldavik_demo sets incr_coin once; the reward is paid only when the saved LevelCount is not
		// past this level, so replaying a cleared level never adds coins again. Example: on level
		// 7 with LevelCount 7, coins rise by 5 and LevelCount becomes 8.
		if (soldavik_demo.incr_coin==true) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin=coin+5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
					level_select.go=true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Delays Join after a release, counted in frames.
		if (w == true) {
			wait++;
		}
		if (wait > 5) {
			Join();
			wait = 0;
			w = false;
		}
		if (over == true)
			timer++;
		// timer is not reset and over is cleared, so once past 180 this block repeats every frame
		// with the same effect.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		// A single touch drags only while mov is still true, so a one-finger touch left over from
		// a pinch is ignored.
		int k = Input.touchCount;
		if (k == 0)
			mov = true;
		if (k >= 2)
			mov = false;
		// Touch handling stops once every group has been joined.
		if (rev == false && fal == false && rol == false && spr == false && rot == false && move == false) {
		} else {
			if (mov == true && work == true && k == 1) {
				Touch touch = Input.GetTouch (0);


		       //Press Began.....................................

				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					// Cleared at each Began so a tap that hits nothing leaves g null and the later
					// phases skip it.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;

						// Colliders with these names are never dragged. For any other hit the
						// parent transform is the object that moves.
						if (g.name != "Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play") {
							t = g.transform.parent;
							i = j = -1;
							print (t.name);
							// Parents with these names stay where they are, since their position
							// is assigned back unchanged.
							if (t.name == "Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							else {
								// A held piece sits at z = -2; ObjEnded puts it back at -1 on
								// release.
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjBegan (t);
							}

						}
						// A hit on "Plane" drags its parent; ObjMove pans it only when that parent
						// is named "GameObject".
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
					
					}
				} 


					//Press Moved....................................
			 	if (g != null && touch.phase == TouchPhase.Moved) {
					// The Moved, Stationary and Ended phases reuse g and t from the last Began
					// hit. A drag that did not start on a collider leaves g null and is
					// skipped.
					if (g.name != "Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play") {
						if (t.name == "Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
						ObjMove (t);
					
				}
				//Press Stationary....................................
				if (g != null && touch.phase == TouchPhase.Stationary) {
					if (g.name != "Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play") {
						if (t.name == "Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
						ObjMove (t);
				}
				// Press End.........................................
				if (g != null && touch.phase == TouchPhase.Ended) {
					if (g.name != "Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play") {
					
						if (t.name == "Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded (t);
						}
					
						
					}
					if (g.name == "Plane")
						ObjEnded (t);
				
			
					// Only a touch that began on a collider schedules Join, since g is null
					// otherwise.
					w = true;
				
				}
				
			}
		}
	}

	/// <summary>
	/// Records the start state for a drag. Example: piece at (3, 2) and touch mapping to (2.5, 2)
	/// gives offset (0.5, 0), so the piece keeps that gap while it moves.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
		
	}

	/// <summary>
	/// Moves the grabbed transform to the touch point plus offset; the board is clamped and a piece
	/// is tracked in pos.
	/// </summary>
	void ObjMove (Transform t1)
	{
		
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		
		// The board is clamped by zoom band. Example: size 12.5 falls in [12, 13), so x and y stay
		// within ±3 and (5, -1) becomes (3, -1). Size 14.0 matches only the [14, 14.4] band.
		// Outside 8 to 15 no band matches and the board does not move.
		if (t1.name == "GameObject") {
			
			// Above 14.4 up to 15 the bounds are zero, so the board is held at the origin in x and
			// y.
			if (GetComponent<Camera>().orthographicSize > 14.4f && GetComponent<Camera>().orthographicSize <= 15.0f) {
				if (curPosition.x > 0)
					curPosition.x = 0;
				if (curPosition.x < -0)
					curPosition.x = -0;            
				if (curPosition.y > 0)
					curPosition.y = 0;
				if (curPosition.y < -0)
					curPosition.y = -0;            
				t1.position = curPosition;
			}
			
			if (GetComponent<Camera>().orthographicSize >= 14.0f && GetComponent<Camera>().orthographicSize <= 14.4f) {
				if (curPosition.x > 1)
					curPosition.x = 1;
				if (curPosition.x < -1)
					curPosition.x = -1;            
				if (curPosition.y > 1)
					curPosition.y = 1;
				if (curPosition.y < -1)
					curPosition.y = -1;            
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 13.0f && GetComponent<Camera>().orthographicSize < 14.0f) {
				if (curPosition.x > 2)
					curPosition.x = 2;
				if (curPosition.x < -2)
					curPosition.x = -2;            
				if (curPosition.y > 2)
					curPosition.y = 2;
				if (curPosition.y < -2)
					curPosition.y = -2;            
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 12.0f && GetComponent<Camera>().orthographicSize < 13.0f) {
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;            
				if (curPosition.y > 3)
					curPosition.y = 3;
				if (curPosition.y < -3)
					curPosition.y = -3;            
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 11.0f && GetComponent<Camera>().orthographicSize < 12.0f) {
				if (curPosition.x > 3)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;            
				if (curPosition.y > 4)
					curPosition.y = 4;
				if (curPosition.y < -4)
					curPosition.y = -4;            
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 10.0f && GetComponent<Camera>().orthographicSize < 11.0f) {
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;            
				if (curPosition.y > 5)
					curPosition.y = 5;
				if (curPosition.y < -5)
					curPosition.y = -5;            
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 9.0f && GetComponent<Camera>().orthographicSize < 10.0f) {
				if (curPosition.x > 4)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;            
				if (curPosition.y > 6)
					curPosition.y = 6;
				if (curPosition.y < -6)
					curPosition.y = -6;            
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 8.0f && GetComponent<Camera>().orthographicSize < 9.0f) {
				if (curPosition.x > 5)
					curPosition.x = 5;
				if (curPosition.x < -5)
					curPosition.x = -5;            
				if (curPosition.y > 7)
					curPosition.y = 7;
				if (curPosition.y < -7)
					curPosition.y = -7;            
				t1.position = curPosition;
			}
			
		} else {
			// Pieces are not clamped. While NewRay.flag is false, each new distinct position is
			// appended to pos and j follows i.
			t1.position = curPosition;
			if (NewRay.flag == false) {
							
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else {

				if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}

				} 
				j = i;
			}
			// Match flags are rechecked on every move frame, not only on release.
			JoiningFlag ();
		}
	}

	/// <summary>
	/// Snaps to whole units with Mathf.Round, which rounds halves to the even integer: 2.5 becomes
	/// 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float k = Mathf.Round (t1.position.x);
		float l = Mathf.Round (t1.position.y);
		
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (k, l, t1.position.z);
		}
		
		if (t1.name != "GameObject") {
			// With NewRay.flag set, the piece goes back up to two recorded points. From j = 5 it
			// ends at pos[3]. From j = 1 or 0 it ends at scanPos. From j = -1 it ends at TempPos.
			// It always ends at z = -1.
			if (NewRay.flag == true) {
				
				if (j == -1) {
					t1.position = TempPos;
				}else
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				
				
			} else
				t1.position = new Vector3 (k, l, -2);
			
			if (NewRay.flag == true) {
				
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
					
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					
					if (NewRay.flag == true) {
						
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
							
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}
		
					}
					
					NewRay.doray = false;
				}
				
			} else {
				
				// t is the transform passed in as t1, so this keeps the rounded x and y just set
				// and only moves z from -2 to -1.
				t1.position = new Vector3 (t1.position.x,t.position.y, -1);
				NewRay.doray = false;
			}
		
		}
	}

	/// <summary>
	/// Merges every group whose match flags hold, then runs the finish block once when none is
	/// left.
	/// </summary>
	void Join ()
	{
		// Reparenting target; each join replaces it with the parent of that group's M transform,
		// and the finish block gathers everything under the last value.
		Transform parent = plane;
	 JoiningFlag();
		JoiningFlag ();

		// rev, spr and rot each need two match flags; fal, rol and move need one.
		if (rev ==true && FeR==true && FlR==true) {
				
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
										
				}
				
				
				parent = ForJoin193.MeR.parent;
				
				
				
				Transform[] joint;
			
				// GetComponentsInChildren includes the object itself, which the name check skips.
				// Each descendant first drops its own children, then moves under parent. Renderers
				// tagged "Run" or "RunR" are turned on.
				joint = ForJoin193.HeR.transform.GetComponentsInChildren<Transform> ();
				
				
		
				foreach (Transform child in joint) {
			
					if (child.name != ForJoin193.HeR.transform.name) {

						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
						}					
					}
				}			
				joint = ForJoin193.HlR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.HlR.transform.name) {	
						child.DetachChildren ();
						child.parent = parent;

						if(child.tag=="RunR") {
							child.renderer.enabled=true;
						}					
					}
				}
		
		
				// Once cleared, the group is never rechecked or joined again.
				rev = false;
			
	}
		
		if(fal==true && Fa1R==true){
		
				count++;
				if(count<w1)
				{					
					audio.clip = connect;
					audio.Play();
				}	
				parent = ForJoin193.Ma1R.parent;	
				Transform[] joint;
				joint = ForJoin193.Ha1R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.Ha1R.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}

					
				
				fal = false;
			}
			
		

		if(rol == true && Fo1R==true){
				count++;
				if(count<w1)
				{
				
					audio.clip = connect;
					audio.Play();
					
				}
				parent = ForJoin193.Mo1R.parent;	
				Transform[] joint;
				joint = ForJoin193.Ho1R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.Ho1R.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}
				rol = false;
			}
		if(spr == true && FpD==true && Fe1D==true){
				count++;
				if(count<w1)
				{
				
					audio.clip = connect;
					audio.Play();
					
				}
				parent = ForJoin193.MpD.parent;	
				Transform[] joint;
				joint = ForJoin193.HpD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.HpD.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}
			
				joint = ForJoin193.He1D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.He1D.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}
			
				spr = false;
			}
		
		if(rot== true && FtD==true && Fa1D==true){
				count++;
				if(count<w1)
				{
				
					audio.clip = connect;
					audio.Play();
					
				}
				parent = ForJoin193.MtD.parent;	
				Transform[] joint;
				joint = ForJoin193.HtD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.HtD.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}
				
				joint = ForJoin193.Ha1D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.Ha1D.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}
				
				rot = false;
			}
		
		if(move== true && Fo1D==true){
				count++;
				if(count<w1)
				{
				
					audio.clip = connect;
					audio.Play();
				
				}
				parent = ForJoin193.Mo1D.parent;	
				Transform[] joint;
				joint = ForJoin193.Ho1D.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform child in joint) {
					if (child.name != ForJoin193.Ho1D.transform.name) {						
						child.DetachChildren ();
						child.parent = parent;
						if(child.tag=="Run") {
							child.renderer.enabled=true;
							
						}
					}
				}
				
				move = false;
			
				
		}
		// Finish block. PinchZoom and BackClick are disabled, the listed objects are hidden, and
		// the success clip and particles are turned on.
		if(rev==false && fal==false && rol==false && spr==false && rot==false && move==false && music==true){
			
			pinch = GetComponent<PinchZoom>();
			pinch.enabled=false;
			
			music=false;

			back.renderer.enabled =false;
			back.collider.enabled =false;

			hcoin.renderer.enabled =false;
			rajmudra.renderer.enabled =false;
			rajmudra.collider.enabled =false;
			bulb.renderer.enabled =false;
			bulb.collider.enabled =false;

			GetComponent<BackClick>().enabled=false;
			audio.clip =success;
			audio.Play();
				p.enabled=true;
			p.renderer.enabled=true;
				p1.enabled=true;
			p1.renderer.enabled=true;
				p2.enabled=true;
			p2.renderer.enabled=true;
				p3.enabled=true;
			p3.renderer.enabled=true;

			
			Transform[] joint;
			// Every transform under parent except mid is moved under mid, which is then centred
			// along with the board.
			joint = parent.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in joint) {
				if (child.name != mid.name) {						
					child.DetachChildren ();
					child.parent = mid;					
				}
			}			
			
			mid.position= new Vector3(0,0,mid.position.z);
			// Resets the zoom; 12 lies in ObjMove's [12, 13) band.
			GetComponent<Camera>().orthographicSize=12f;
			plane.position= new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the frame count that shows the level-complete animation in Update.
			over = true;
	
			levelno=Application.loadedLevel+1;

			// Same test as the reward in Update, so soldavik_demo.dowork is set only when this
			// level is not yet counted as cleared.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{	soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);
			// Looks up this user's row by name, which needs a logged-in ParseUser. The totals are
			// read before the query so the continuation uses only the captured ints.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Here t is the query task, not the field t. The first result gets both totals and is
			// saved asynchronously.
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject mydata = t.Result;
				mydata["total_coin_count"] = totalCoins;
				mydata["total_hint_used_count"] = totalHints;
				mydata.SaveAsync();
			});

		}
		
	}
	
	/// <summary>
	/// For each unjoined group, sets every match flag it owns, so a flag set earlier is cleared
	/// again once its piece moves away.
	/// </summary>
	void JoiningFlag(){
		if (spr == true) {
			
			// A match needs the ForJoin193 value strictly below 0.6, the expected collider name,
			// and an exactly equal x. Example: 0.4, "r" and x 3 against x 3 sets FpD; a value of
			// 0.6 clears it.
			if (ForJoin193.DpD<0.6 &&  ForJoin193.HpD.collider.name == "r"
				&& ForJoin193.HpD.collider.transform.position.x==ForJoin193.MpD.position.x) {
					FpD = true;
				}else{
					FpD=false;
				}
			if (ForJoin193.De1D<0.6 &&  ForJoin193.He1D.collider.name == "a"
				&& ForJoin193.He1D.collider.transform.position.x==ForJoin193.Me1D.position.x) {
					Fe1D = true;
				}else{
					Fe1D=false;
				}
		}
		
		if (rot == true) {
			if (ForJoin193.DtD<0.6 && ForJoin193.HtD.collider.name=="a1"
				&& ForJoin193.HtD.collider.transform.position.x==ForJoin193.MtD.position.x)  {						
					FtD = true;
				}else
					FtD=false;

			if (ForJoin193.Da1D<0.6 &&  ForJoin193.Ha1D.collider.name=="t1"
				&& ForJoin193.Ha1D.collider.transform.position.x==ForJoin193.Ma1D.position.x)  {
					Fa1D = true;
				}else
					Fa1D=false;
			}
		
		if (move == true) {
				if(ForJoin193.Do1D<0.6 && ForJoin193.Ho1D.collider.name=="v1"
					&& ForJoin193.Ho1D.collider.transform.position.x==ForJoin193.Mo1D.position.x) {
					Fo1D = true;
				}else
					Fo1D=false;
		}
		
		// The rev, fal and rol checks compare y instead of x; the float test is exact, which
		// whole-number positions from ObjEnded's rounding can meet.
		if (rev == true) {
			
			if (ForJoin193.DeR<0.6 && ForJoin193.HeR.collider.name == "v"
				&& ForJoin193.HeR.collider.transform.position.y==ForJoin193.MeR.position.y) {
					FeR = true;
				}else
					FeR=false;

			if (ForJoin193.DlR<0.6 && ForJoin193.HlR.collider.name == "v2"
				&& ForJoin193.HlR.collider.transform.position.y==ForJoin193.MlR.position.y) {
					FlR = true;
				}else
					FlR=false;

		}
		
		if (fal == true) {
			
				if (ForJoin193.Da1R<0.6  && ForJoin193.Ha1R.collider.name == "l1"
					&& ForJoin193.Ha1R.collider.transform.position.y==ForJoin193.Ma1R.position.y) {
						Fa1R = true;
					}else
						Fa1R=false;

		}
		if (rol == true) {
				if (ForJoin193.Do1R<0.6  && ForJoin193.Ho1R.collider.name == "l1"
					&& ForJoin193.Ho1R.collider.transform.position.y==ForJoin193.Mo1R.position.y) {				
						Fo1R = true;
					}else
						Fo1R=false;
		}
		
		
	}		
		



}

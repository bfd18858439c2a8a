/*
 * Runs the drag-and-join puzzle for one level. Update reads the first touch, raycasts to choose a
 * piece or the board, and sends each touch phase to ObjBegan, ObjMove or ObjEnded, which drag the
 * target and snap it to whole units on release. A few frames after each release, Join refreshes
 * the link flags through JoiningFlag from distances and hit transforms published by ForJoin157,
 * then reparents each matched group's pieces under one shared parent. The eight static group flags
 * start true and each clears once its group joins. When all are false, Join plays the success
 * effects, gathers the pieces under mid, marks the level over and pushes coin and hint totals to
 * Parse, after which Update's timer brings in the level-complete animator.
 */
using UnityEngine;
using Parse;
public class MyTouch157 : MonoBehaviour
{
	/// <summary>
	/// Each flag stands for one group of pieces that must join; true means still pending. Join
	/// clears each flag once, and Update ignores touches once all eight are false.
	/// </summary>
	public static bool vio,piv,dom,reg,sho,vic,inte,dun;
	/// <summary>
	/// Link flags written by JoiningFlag and read in combinations by Join. The names ending in D
	/// compare x positions and those ending in R compare y positions.
	/// </summary>
	private bool Fo4D,FhD,Fi1D,Ft1D,Fi6D,FnD,Fn1D,Fu1D,Fe2R,Fl1R,Fi8R,FoR,FtR,Fi4R,FaR,FmR,Fa1R;
	/// <summary>
	/// i is the index of the last entry written to pos, with -1 meaning no trail yet; j is the
	/// entry ObjEnded steps back from. w1 caps the join sound: connect plays only while count is
	/// below 8.
	/// </summary>
	private int i=-1, j, w1 = 8;
	/// <summary>
	/// Guards the completion block in Join so it runs only once.
	/// </summary>
	private bool music = true;
	private bool isdown;
	private Vector3 scanPos ;
	private Vector3 offset ;
	private Vector3 screenPoint ;
	private Vector3 TempPos ;
	private Vector3 q,Border;
	/// <summary>
	/// Trail of positions the dragged piece has visited. ObjMove appends only when NewRay.flag is
	/// false and the position has changed.
	/// </summary>
	Vector3[] pos=new Vector3[5000] ;
	private float l;
	Transform t;
	private bool mov ;
	Transform level,plane;
	ParticleEmitter p,p1,p2,p3;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Set on completion; while it is true, Update counts frames in timer.
	/// </summary>
	public static  bool over ;
	/// <summary>
	/// Cleared when the level-complete panel is shown, which stops all touch handling.
	/// </summary>
	public static bool work;
	private int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a release.
	/// </summary>
	int count, wait;
	/// <summary>
	/// Set when a touch ends, which makes Update run Join after a short frame delay.
	/// </summary>
	bool w;
	public AudioClip connect,success;
	private GameObject back,hcoin,bulb,rajmudra;
	int lno,coin;
/// <summary>
/// Scene objects are looked up by name, so each named object must be present. The particle emitters
/// stay hidden until completion, and touch input is enabled.
/// </summary>
void Start(){
		back = GameObject.Find("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>() ;
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
	light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts unjoined and every link starts unmatched.
		vio=piv=dom=reg=sho=vic=inte=dun=true;
	
		Fo4D = FhD = Fi1D = Ft1D = Fi6D = FnD = Fn1D = Fu1D = Fe2R = Fl1R = Fi8R = FoR = FtR = Fi4R = FaR = FmR= Fa1R= false;
		music = true;
			// lno keeps the loaded level index for the analytics event sent in Join.
			lno = Application.loadedLevel;
		print (lno);
		p.enabled=false ;
		p.renderer.enabled=false;
		p1.enabled=false ;
		p1.renderer.enabled=false;
		p2.enabled=false ;
		p2.renderer.enabled=false;
		p3.enabled=false ;
		p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;


	}
	/// <summary>
	/// Each frame handles the pending coin reward, the delayed Join, the completion timer and then
	/// single-touch routing, in that order.
	/// </summary>
	void Update () {
// Set from soldavik_demo. Coins are granted only when the stored LevelCount is not past this level, and
// LevelCount is then raised to level + 1, so replaying a cleared level pays nothing. Example: at
// level 3 with LevelCount 3, 5 coins are added and LevelCount becomes 4.
if(soldavik_demo.incr_coin)
{
		levelno = (Application.loadedLevel+1);
			coin=PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
			coin = coin + 5;
			PlayerPrefs.SetInt("LevelCount",levelno);
			PlayerPrefs.SetInt("coins",coin);
			PlayerPrefs.Save();
			level_select.go=true;
			}
			soldavik_demo.incr_coin= false;
}

		// The Ended phase sets w after this check, so wait first rises on the next frame. Join
		// runs on the sixth frame after release, when wait reaches 6, and both counters reset.
		if(w)
			wait++;
		if (wait >5)
		{
			Join();
			wait=0;
			w= false;	
		}

	
		// timer counts frames after completion. Once it passes 180 frames (about 3 s at 60 fps),
		// over clears and input stops. timer is not reset, so the panel block repeats on every
		// later frame.
		if (over)
			timer++;

		if(timer>180)
		{
			over = false;
			work=false;
		level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}

		// mov blocks dragging as soon as two fingers are down and is restored only when all
		// fingers lift. A pinch that ends with one finger still down therefore does not start a
		// drag.
		int nbTouches = Input.touchCount ;
		
		if(nbTouches ==0)
		{
			mov=true;
		}
		
		if(nbTouches >=2)
		{
			mov=false;
		}
 

		// Once every group has joined, touch input is ignored.
		if (!vio && !piv && !dom && !reg && !sho && !vic && !inte && !dun) {
						return;
				}
		if(nbTouches==1 && mov && work )
		{
			
			Touch touch = Input.GetTouch (0);
			if (touch.phase == TouchPhase.Began) {

			

			

				Ray ray;

					ray = Camera.main.ScreenPointToRay (touch.position);
		
				RaycastHit rayhit;
		

				// g is cleared on every Began, so a touch that hits nothing makes the Moved,
				// Stationary and Ended branches skip.
				g = null;
				if (Physics.Raycast (ray, out rayhit))
					{
					g = rayhit.collider.gameObject;
					// The board surface, its border colliders and the menu buttons are never
					// dragged through this path.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name !="levels" && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
							
							 t = g.transform.parent;
							
					


										// A new drag starts a new trail and discards the previous
										// one.
										i = j = -1;
									
			print(t.name);
					// Pieces whose parent is one of these UI containers keep their position and
					// are not dragged. Any other parent is lifted to z -2 and becomes the drag
					// target t.
					if(t.name =="Pause" || t.name =="LevelComplete" || t.name =="Camera" || t.name =="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading")
						t.position =new Vector3(t.position.x,t.position.y,t.position.z); 
					else 
                    {
					t.position =new Vector3(t.position.x,t.position.y,-2f); 
					ObjBegan (t);
					}
					}
					// Touching Plane drags its parent, the board, without changing its z.
					if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
					}
					}
			}

		
			if (g != null && touch.phase == TouchPhase.Moved) {
				// The later phases reuse the g and t chosen in Began. If that Began hit
				// nothing, g is null and they do nothing.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name !="levels"&& g.name != "next" && g.name != "replay" && g.name != "play") 
				{
					if(t.name =="Pause" || t.name =="LevelComplete" || t.name =="Camera" || t.name =="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading")
						t.position =new Vector3(t.position.x,t.position.y,t.position.z); 
					else 
                    {
						t.position =new Vector3(t.position.x,t.position.y,-2f);
					ObjMove (t);
					}
				}
					if (g.name == "Plane") {
						ObjMove (t);
					}

			}
			// A finger held still is handled like a move, so the piece keeps tracking the touch.
			if (g != null && touch.phase == TouchPhase.Stationary) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name !="levels"&& g.name != "next" && g.name != "replay" && g.name != "play") 

				{
					if(t.name =="Pause" || t.name =="LevelComplete" || t.name =="Camera" || t.name =="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading")
						t.position =new Vector3(t.position.x,t.position.y,t.position.z); 
				else 
				{
				t.position =new Vector3(t.position.x,t.position.y,-2f);
					ObjMove (t);
				}
				}
					if (g.name == "Plane") {
					ObjMove (t);
					
				}
				
			}
			// On release the target is snapped, and w schedules Join.
			if (g != null && touch.phase == TouchPhase.Ended) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name !="levels" && g.name != "next" && g.name != "replay" && g.name != "play") 

				{
					if(t.name =="Pause" || t.name =="LevelComplete" || t.name =="Camera" || t.name =="Question" || t.name =="Coins" || t.name =="Hint" || t.name =="ref" || t.name =="loading")
						t.position =new Vector3(t.position.x,t.position.y,t.position.z); 
					else 
					{
						t.position =new Vector3(t.position.x,t.position.y,-2f); 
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
	/// <summary>
	/// Stores the drag start and the offset between the object and the touch point in world space,
	/// so the object keeps its grip point instead of jumping under the finger. Example: an object
	/// at (3,2) touched at world (2.5,2) gets an offset of (0.5,0,0). The touch point is found at
	/// the object's screen depth.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		

		scanPos = t1.position;
		
		
		
		screenPoint =Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		// TempPos starts at the start position, which ObjEnded returns to when no trail was
		// recorded.
		TempPos = t1.position;
	}
	void ObjMove(Transform t1)
	{ 	

	
	
		// Depth is taken from screenPoint, which is set in ObjBegan, so ObjBegan must run before
		// ObjMove for the same drag.
		Vector3 v3=new Vector3(Input.GetTouch(0).position.x , Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 cursorPos = Camera.main.ScreenToWorldPoint (v3) + offset ;
		// Board panning is clamped, and the allowed range widens as the orthographic size of this
		// object's camera shrinks. Example: at size 12.5, x and y are held to ±3; at 14.7 the
		// board is pinned at (0,0). At sizes above 15 or below 8 no band matches, and the board
		// does not move.
		if(t1.name=="GameObject")
		{
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <=15f) {
				if (cursorPos.x > 0)
						cursorPos.x = 0;
				if (cursorPos.x < -0)
						cursorPos.x =  -0;
				if (cursorPos.y > 0)
						cursorPos.y = 0;
				if (cursorPos.y < -0)
						cursorPos.y =  -0;
				t1.position = cursorPos;
			}
			// Size 14.4 fails the strict check above, so it falls into this ±1 band.
			if (camera.orthographicSize >= 14f && camera.orthographicSize <=14.4f) {
				if (cursorPos.x > 1)
						cursorPos.x = 1;
				if (cursorPos.x < -1)
						cursorPos.x = -1;
				if (cursorPos.y > 1)
						cursorPos.y = 1;
				if (cursorPos.y < -1)
						cursorPos.y = -1;
				t1.position = cursorPos;
			}
				
				
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (cursorPos.x > 2)
						cursorPos.x = 2;
				if (cursorPos.x < -2)
						cursorPos.x = -2;
				if (cursorPos.y > 2)
						cursorPos.y = 2;
				if (cursorPos.y < -2)
						cursorPos.y = -2;
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (cursorPos.x > 3)
						cursorPos.x = 3;
				if (cursorPos.x < -3)
						cursorPos.x = -3;
				if (cursorPos.y > 3)
						cursorPos.y = 3;
				if (cursorPos.y < -3)
						cursorPos.y = -3;
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				if (cursorPos.x > 3f)
					cursorPos.x = 3f;
				if (cursorPos.x < -3f)
					cursorPos.x = -3f;
				if (cursorPos.y > 4)
					cursorPos.y = 4;
				if (cursorPos.y < -4)
					cursorPos.y = -4;
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				if (cursorPos.x > 4f)
						cursorPos.x = 4f;
				if (cursorPos.x < -4f)
						cursorPos.x =  -4f;
				if (cursorPos.y > 5f)
						cursorPos.y = 5f;
				if (cursorPos.y < -5f)
						cursorPos.y =  -5f;
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				if (cursorPos.x > 4f)
						cursorPos.x = 4f;
				if (cursorPos.x < -4f)
						cursorPos.x = -4f;
				if (cursorPos.y > 6f)
						cursorPos.y = 6f;
				if (cursorPos.y < -6f)
						cursorPos.y = -6f;
				t1.position = cursorPos;
			}
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				if (cursorPos.x > 5f)
						cursorPos.x = 5f;
				if (cursorPos.x < -5f)
						cursorPos.x = -5f;
				if (cursorPos.y > 7f)
						cursorPos.y = 7f;
				if (cursorPos.y < -7f)
						cursorPos.y = -7f;
				t1.position = cursorPos;
			}
		}
		else{
            // Pieces follow the finger without clamping.
            t1.position = cursorPos;
			// Example: if successive frames give A, A, B, the trail is pos[0]=A and pos[1]=B, and
			// i=j=1. No bounds check is made against the 5000 entries.
			if (NewRay.flag == false) {
				if (i == -1) {
					i++;
					TempPos =t1.position;
					pos [i] =TempPos;
				} else 
				
					if (t1.position != TempPos) {
						i++;
						TempPos =t1.position;
						pos [i] =TempPos;
				 }
				j = i;
			}
			
			// Link flags are recomputed on every move, so they follow the piece during the drag.
			JoiningFlag ();
			
		}
	}

	
	void ObjEnded(Transform t1)
	{
		// Rounding snaps to whole units; for example, (2.6, -1.4) becomes (3, -1).
		float x1 =Mathf.Round (t1.position.x);
		float y1 = Mathf.Round (t1.position.y);
		
		
		// The board is snapped in x and y and keeps its z.
		if(t1.name=="GameObject")
		{
			t1.position =new Vector3(x1,y1,t1.position.z); 
			
		}
		
		if(t1.name!="GameObject")
		{
			
			// With NewRay.flag clear, the piece snaps to the grid at z -2. With the flag raised,
			// it goes back to the drag start if no trail exists, or otherwise to the rounded
			// newest trail point. The block below then sets the final position.
			if (NewRay.flag == false) {
				t1.position =new Vector3(x1,y1,-2f); 
			} else if (j == -1) {
				t1.position=TempPos;
			}
			else {  
				
				t1.position=new Vector3(Mathf.Round(pos[j].x) ,Mathf.Round(pos[j].y),-2f);
			}
			
			
			// When the flag is still raised, the piece steps back up to two more trail points. The
			// pos[j] reads come after j--; when j reaches -1 it goes back to where the drag began.
			if (NewRay.flag) {
				
				// When there is no trail, the piece drops to z -1 at the drag start.
				if (j == -1) {
						t1.position = new Vector3 (TempPos.x, TempPos.y, -1f);
						NewRay.doray = false;
					
			}
				else {
						// Example: with j=3, the piece moves to rounded pos[2]. If the flag is
						// still raised, j becomes 1 and the piece moves to pos[1].
						j--;
						t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
						if (NewRay.flag) {
								
								if (j == -1) {
										t1.position = new Vector3 (scanPos.x, scanPos.y, -1f);
									
								} else {
										j--;
                                   t1.position =j == -1 ? new Vector3(scanPos.x ,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x) ,Mathf.Round(pos[j].y),-1f);
                                                                                                                                            
							}
							}
						// NewRay.doray is cleared on every path through this branch.
						NewRay.doray = false;
				}
			
	            }
			else
			{
					// t is the transform Update passed in, so this keeps the snapped position and
					// sets z to -1.
					t1.position =new Vector3(t1.position.x,t.position.y,-1f);
					NewRay.doray=false;
				
			}
		}
		
	}
	/// <summary>
	/// Runs once per release, after the delay. Each group block fires only while its group flag is
	/// still true and all of its link flags are true; the block then clears the group flag, so each
	/// group joins at most once.
	/// </summary>
	void Join()
	{
		// Holds the parent of the last group joined in this call, or plane if no group joined. The
		// completion block gathers pieces from here.
		Transform FInalParent = plane;

		JoiningFlag ();
		JoiningFlag ();
		// For each hit piece, all descendants except the piece's own transform move under the
		// mate's parent. Objects tagged Run have their renderer enabled.
		if (vio && FoR && FtR) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.MoR.parent ;
						// GetComponentsInChildren includes the root itself, so it is skipped by
						// name. Detaching first flattens the hierarchy, and because each
						// grandchild also appears in the array, every descendant ends up directly
						// under FInalParent.
						Transform[] cc=ForJoin157.HoR.transform.GetComponentsInChildren<Transform>();
								foreach(Transform go in cc)
										{
					if(go.name!=ForJoin157.HoR.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent;
					if(go.tag=="Run")
						go.renderer.enabled=true;
												}
										}
										Transform[] dd=ForJoin157.HtR.transform.GetComponentsInChildren<Transform>();
										foreach(Transform go in dd)
										{
					if(go.name!=ForJoin157.HtR.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent;
					if(go.tag=="Run")
						go.renderer.enabled=true;
												}
										}
				
			vio = false;
		}

		// This group reveals objects tagged RunR instead of Run.
		if (piv && Fi4R) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.Mi4R.parent ;
						Transform[] dd=ForJoin157.Hi4R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform go in dd)
										{
					if(go.name!=ForJoin157.Hi4R.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
													if(go.tag=="RunR")
						go.renderer.enabled=true;
											}
									}
									
			piv = false;
		} 

		// This group needs three links before it joins.
		if (reg && Fe2R && Fl1R && Fi8R) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.Me2R.parent ;
						Transform[] aa=ForJoin157.He2R.transform.GetComponentsInChildren<Transform>();
							foreach(Transform go in aa)
										{
					if(go.name!=ForJoin157.He2R.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="Run")
						go.renderer.enabled=true;
											}
									}
										Transform[] b1=ForJoin157.Hl1R.transform.GetComponentsInChildren<Transform>();
												foreach(Transform go in b1)
										{
					if(go.name!=ForJoin157.Hl1R.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
											if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}

										Transform[] b2=ForJoin157.Hi8R.transform.GetComponentsInChildren<Transform>();
												foreach(Transform go in b2)
										{
					if(go.name!=ForJoin157.Hi8R.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
			reg=false;
			}
		
			
	

		// Objects under the second piece are revealed with the RunL tag.
		if (dom && FmR && Fa1R) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.MmR.parent ;
						Transform[] cc=ForJoin157.HmR.transform.GetComponentsInChildren<Transform>();
								foreach(Transform go in cc)
										{
					if(go.name!=ForJoin157.HmR.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
										Transform[] dd=ForJoin157.Ha1R.transform.GetComponentsInChildren<Transform>();
												foreach(Transform go in dd)
										{
					if(go.name!=ForJoin157.Ha1R.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="RunL")
						go.renderer.enabled=true;

											}
									}
			dom=false;
		}



		if (sho && FhD && Fo4D) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.MhD.parent ;
						Transform[] cc=ForJoin157.HhD.transform.GetComponentsInChildren<Transform>();
								foreach(Transform go in cc)
										{
					if(go.name!=ForJoin157.HhD.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
										Transform[] dd=ForJoin157.Ho4D.transform.GetComponentsInChildren<Transform>();
						foreach(Transform go in dd)
										{
					if(go.name!=ForJoin157.Ho4D.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent;
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
			sho=false;
		}
		// Objects under the third piece are revealed with the RunD tag.
		if (vic && Fi1D && Ft1D && Fi6D) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.Mi1D.parent ;
						Transform[] cc=ForJoin157.Hi1D.transform.GetComponentsInChildren<Transform>();
								foreach(Transform go in cc)
										{
					if(go.name!=ForJoin157.Hi1D.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent;
					if(go.tag=="Run")
						go.renderer.enabled=true;
								
											}
									}
										Transform[] dd=ForJoin157.Ht1D.transform.GetComponentsInChildren<Transform>();
										foreach(Transform go in dd)
										{
					if(go.name!=ForJoin157.Ht1D.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
										Transform[] dd1=ForJoin157.Hi6D.transform.GetComponentsInChildren<Transform>();
										foreach(Transform go in dd1)
										{
					if(go.name!=ForJoin157.Hi6D.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="RunD")
						go.renderer.enabled=true;

											}
									}
			vic=false;
		}

				

		if (inte && FnD && Fn1D) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.MnD.parent ;
						Transform[] cc=ForJoin157.HnD.transform.GetComponentsInChildren<Transform>();
								foreach(Transform go in cc)
										{
					if(go.name!=ForJoin157.HnD.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent; 
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
										Transform[] dd=ForJoin157.Hn1D.transform.GetComponentsInChildren<Transform>();
										foreach(Transform go in dd)
										{
					if(go.name!=ForJoin157.Hn1D.transform.name)
												{
														go.DetachChildren();
														go.parent =FInalParent;
					if(go.tag=="Run")
						go.renderer.enabled=true;

											}
									}
			inte=false;
		}
		

			// A single link completes this group, and objects tagged RunU are revealed.
			if (dun && Fu1D) {
			count++;
			if(count< w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			FInalParent =ForJoin157.Mu1D.parent ;
			Transform[] dd=ForJoin157.Hu1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform go in dd)
			{
					if(go.name!=ForJoin157.Hu1D.transform.name)
						{
							go.DetachChildren();
							go.parent =FInalParent; 
					if(go.tag=="RunU")
						go.renderer.enabled=true;

						}
			}
					
			dun=false;
		}
		// Completion is detected here, right after the last group clears. The music guard keeps
		// this block to a single run.
		if (!vio && !piv && !dom && !reg && !sho && !vic && !inte && !dun && music) 
		{
			// Pinch zoom, the back button, the coin, hint and rajmudra UI and BackClick are all
			// turned off so the finished board cannot be changed.
			pinch= GetComponent<PinchZoom>();
			pinch.enabled=false;
			music = false;
			back.renderer.enabled =false;
			back.collider.enabled =false;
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
			// Every descendant of FInalParent except mid itself is moved under mid, so the
			// assembled pieces move as one.
			Transform[] dd=FInalParent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform go in dd)
			{
				if(go.name!=mid.name)
				{
					go.DetachChildren();
					go.parent=mid; 
			
				}
			}

			// The view is reset: mid and the board are centered, and the camera size is set to 12.
			mid.position= new Vector3(0,0,mid.position.z);
			camera.orthographicSize =12;
			plane.position=new Vector3 (0f,0f,plane.position.z);
			light.SetBool("on",true);
			// This starts the 180-frame countdown in Update that shows the level-complete panel.
			over = true;
			levelno = (Application.loadedLevel+1);
			
			// Requests the reward through soldavik_demo only when the level has not been cleared
			// before; the coins themselves are added in Update.
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
			soldavik_demo.dowork= true;
			}
			// The analytics event names the level by its loaded index.
			FlurryManager.logEvent("Level "+lno);


			// Looks up the current user's row in UserDataTable and overwrites its coin and hint
			// totals. The values are read before the asynchronous call, so the callback saves the
			// values from that moment.
			ParseQuery<ParseObject> pp=ParseObject.GetQuery("UserDataTable")
					.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);	
			
			 int totalCoins = PlayerPrefs.GetInt("coins");
			 int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			 pp.FirstAsync().ContinueWith(abs=>{
				ParseObject gameScore=abs.Result;
				
				gameScore["total_coin_count"]= totalCoins;
				gameScore["total_hint_used_count"]=totalHints;
				gameScore.SaveAsync();
			});
			
		}
		
		
	}
	/// <summary>
	/// A link flag becomes true only when ForJoin157's distance for it is below 0.6, the hit
	/// collider has the expected name, and the hit position equals its mate's position exactly on x
	/// (D links) or y (R links); otherwise the flag becomes false. Flags of groups that have
	/// already joined are left unchanged.
	/// </summary>
	void JoiningFlag()
	{
		
		if (sho) 
		{
				
				// Example: a DhD of 0.4 with collider o2 and equal x values sets FhD; a DhD of 0.7
				// clears it whatever the other checks give.
				if(ForJoin157.DhD <0.6f && ForJoin157.HhD.collider.name =="o2")
				{
				if (ForJoin157.HhD.collider.transform.position.x == ForJoin157.MhD.position.x) {

					FhD = true;
				} else
					FhD = false;
				}
			else
				FhD = false;
				if(ForJoin157.Do4D <0.6f && ForJoin157.Ho4D.collider.name=="t5")
			    {
				if (ForJoin157.Ho4D.collider.transform.position.x == ForJoin157.Mo4D.position.x){

					Fo4D = true;
				}
				else
					Fo4D = false;
				}
			else
				Fo4D = false;
		}
		if (vic) 
		{
			
			if(ForJoin157.Di1D < 0.6f &&ForJoin157.Hi1D.collider.name =="c")
			{
				if (ForJoin157.Hi1D.collider.transform.position.x == ForJoin157.Mi1D.position.x) {
					Fi1D = true;
				} else
					Fi1D = false;
			}
			else
				Fi1D = false;

				if(ForJoin157.Dt1D <0.6f && ForJoin157.Ht1D.collider.name=="o5")
			{
				if (ForJoin157.Ht1D.collider.transform.position.x== ForJoin157.Mt1D.position.x) {
					Ft1D = true;
				} else
					Ft1D = false;
			}
			else
				Ft1D = false;


				if(ForJoin157.Di6D <0.6f && ForJoin157.Hi6D.collider.name=="o6")
			{
				if (ForJoin157.Hi6D.collider.transform.position.x == ForJoin157.Mi6D.position.x) {
					Fi6D = true;
				} else
					Fi6D = false;
			}
			else
				Fi6D = false;
		}

		

		if (inte) 
		{
				if(ForJoin157.DnD <0.6f && ForJoin157.HnD.collider.name=="t2")
			{
				if (ForJoin157.HnD.collider.transform.position.x == ForJoin157.MnD.position.x) {
					FnD = true;
				} else
					FnD = false;
			}
			else
				FnD = false;

				if(ForJoin157.Dn1D <0.6f && ForJoin157.Hn1D.collider.name=="s1")
			{
				if (ForJoin157.Hn1D.collider.transform.position.x == ForJoin157.Mn1D.position.x) {
					Fn1D = true;
				} else
					Fn1D = false;
			}
			else
				Fn1D = false;

		}
		if (dun) 
		{
				if(ForJoin157.Du1D <0.6f && ForJoin157.Hu1D.collider.name=="n3")
			{
				if (ForJoin157.Hu1D.collider.transform.position.x == ForJoin157.Mu1D.position.x) {
					Fu1D = true;
				} else
					Fu1D = false;
			}
			else
				Fu1D = false;
		}
		

		// The R links compare y instead of x.
		if (vio) 
		{
				if(ForJoin157.DoR <0.6f && ForJoin157.HoR.collider.name=="l")
			{
				if (ForJoin157.HoR.collider.transform.position.y == ForJoin157.MoR.position.y) {
					FoR = true;
				} else
					FoR = false;
			}
			else
				FoR = false;

				if(ForJoin157.DtR <0.6f && ForJoin157.HtR.collider.name=="i2")
			{
				if (ForJoin157.HtR.collider.transform.position.y == ForJoin157.MtR.position.y) {
					FtR = true;
				} else
					FtR = false;
			}
			else
				FtR = false;
		}
		if (piv) 
		{
				if(ForJoin157.Di4R <0.6f &&ForJoin157.Hi4R.collider.name=="v1")
			{
				if (ForJoin157.Hi4R.collider.transform.position.y == ForJoin157.Mi4R.position.y) {
					Fi4R = true;
				} else
					Fi4R = false;
			}
			else
				Fi4R = false;
		}
		
		
		if (dom) 
		{
				if(ForJoin157.DmR <0.6f && ForJoin157.HmR.collider.name=="i5")
			{
				if (ForJoin157.HmR.collider.transform.position.y == ForJoin157.MmR.position.y) {
					FmR = true;
				} else
					FmR = false;
			}
			else
				FmR = false;

				if(ForJoin157.Da1R <0.6f && ForJoin157.Ha1R.collider.name=="t3")
			{
				if (ForJoin157.Ha1R.collider.transform.position.y == ForJoin157.Ma1R.position.y) {
					Fa1R = true;
				} else
					Fa1R = false;
			}
			else
				Fa1R = false;
		}
	

		if (reg) 
		{
				if(ForJoin157.De2R <0.6f && ForJoin157.He2R.collider.name=="g")
			{
				if (ForJoin157.He2R.collider.transform.position.y == ForJoin157.Me2R.position.y) {
					Fe2R = true;
				} else
					Fe2R = false;
			}
			else
				Fe2R = false;

				if(ForJoin157.Dl1R < 0.6f && ForJoin157.Hl1R.collider.name=="a2")
			{
				if (ForJoin157.Hl1R.collider.transform.position.y == ForJoin157.Ml1R.position.y) {
					Fl1R = true;
				} else
					Fl1R = false;
			}
			else
				Fl1R = false;

				if(ForJoin157.Di8R <0.6f && ForJoin157.Hi8R.collider.name=="o7")
			{
				if (ForJoin157.Hi8R.collider.transform.position.y == ForJoin157.Mi8R.position.y) {
					Fi8R = true;
				} else
					Fi8R = false;
			}
			else
				Fi8R = false;
		}
	
	
	}
}

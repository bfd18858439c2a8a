/*
 * Runs a drag-and-join puzzle level from single-finger touches: a raycast picks a piece, ObjBegan
 * records where it started, ObjMove follows the finger and logs its path, and ObjEnded snaps it to
 * whole-number x and y or walks it back along that path while NewRay.flag is set. Six frames after
 * each release Update calls Join, which asks JoiningFlag which piece pairs, as measured by
 * ForJoin74, are close and aligned, and merges every group whose pairs all pass by reparenting its
 * pieces. Seven static flags, art through spo, mark the groups still apart; once all are cleared
 * Join plays the win effects, recentres the board, sets over so Update later shows the
 * level-complete panel, and saves coin and hint totals to Parse. A touch on the Plane drags its
 * parent instead, and the transform named GameObject is clamped to limits set by the camera's
 * orthographic size.
 */
using UnityEngine;
using Parse;

public class MyTouch74 : MonoBehaviour
{
		/// <summary>
		/// One flag per joinable group, true while that group is still apart. Join clears each flag
		/// once the group's pairs line up, and Update stops handling touches once all seven are
		/// false.
		/// </summary>
		public  static bool art, act, dir, pro,actr,cin,spo;	
		/// <summary>
		/// Per-pair readiness, rewritten by JoiningFlag on each call: a flag is true only while its
		/// pair is under 0.6 apart, touches the expected collider and shares the matching
		/// coordinate. Pairs ending in R are checked on y, those ending in D on x.
		/// </summary>
		bool FrR, FsR, Fc2R, Fi2R, Fr3R, Fp2R, FuR, Fs4R, Ft5R, FiD, FmD, Ft3D, Fr3D, FhD, FoD, Ft2D, Fo2D;	
		/// <summary>
		/// i is the index of the last entry written to pos during the current drag, and j is the
		/// entry ObjEnded steps back from; both are -1 when nothing is recorded, and the Began
		/// handler resets them for each new drag.
		/// </summary>
		int i=-1, j;
		/// <summary>
		/// music guards the completion block in Join so the win effects and the Parse save run
		/// once.
		/// </summary>
		bool music, isdown;
		/// <summary>
		/// scanPos holds the held piece's start position, and TempPos starts there and then follows
		/// the last recorded path point. screenPoint keeps the piece's screen depth from ObjBegan,
		/// and offset keeps the gap between piece and finger at that depth.
		/// </summary>
		Vector3 scanPos;
		Vector3 offset;
		Vector3 screenPoint;
		Vector3 TempPos;
		/// <summary>
		/// over starts the frame timer in Update once the level is solved; work is cleared when
		/// that timer expires, which stops all dragging.
		/// </summary>
		public  static bool over, work;
		Vector3 q;
		Vector3 Border;  
		float l;
		Transform t;
		bool mov;
		/// <summary>
		/// Four emitters kept off and hidden until the level is solved.
		/// </summary>
		ParticleEmitter p,p1,p2,p3;
		Transform level;
		Transform plane;
		PinchZoom pinch;
		GameObject g;
		float dist;
		/// <summary>
		/// Frames counted since over was set; once past 180 the level-complete panel is shown.
		/// </summary>
		int timer=0;
		Animator light;
		/// <summary>
		/// Transform that gathers every piece on completion and is then moved to x and y zero.
		/// </summary>
		public Transform mid;
		public static int levelno;
		/// <summary>
		/// Number of groups joined so far; only the first six joins play the connect sound, because
		/// count must stay below w1.
		/// </summary>
		int count=0;
		/// <summary>
		/// wait counts frames after a release while w is set; Update calls Join once wait passes 5,
		/// so Join runs on the sixth frame after ObjEnded.
		/// </summary>
		int wait=0;
		bool w=false;
		 /// <summary>
		 /// Path of the held piece during one drag, appended by ObjMove only when the position
		 /// changes; ObjEnded reads it backwards while NewRay.flag is set.
		 /// </summary>
		 Vector3[] pos=new Vector3[5000];
		 int w1=7;	

	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb;
	GameObject rajmudra;

	// Use this for initialization
	
 
	void Start()
		{
			// Scene objects are found by name once here; each named object must exist and be
			// active when the level starts, because GameObject.Find skips inactive objects.
			back = GameObject.Find ("previous");
			hcoin = GameObject.Find("hcoin");
			bulb = GameObject.Find ("bulb");
			rajmudra= GameObject.Find("hrajmudra");

					level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
					plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
					p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();			
					p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();	
					p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();	
					p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();	

		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
													

		// Every group starts apart and every pair unready. The static flags are reset here because
		// static fields keep their values across scene loads.
		spo=cin=actr=pro=dir=act=art=true;
		FrR=FsR=Fc2R=Fi2R=Fr3R=Fp2R=FuR=Fs4R=Ft5R=FiD=FmD=Ft3D=Fr3D=FhD=FoD=Ft2D=Fo2D=false;

		music=true;
		// lno is the loaded scene's build index, later sent as the level number in the Flurry
		// event.
		lno=Application.loadedLevel;
		print(lno);

		// Win particles stay off, in both emission and rendering, until Join finishes the level.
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
	int lno;
	int coin;
	// Update is called once per frame
	void Update ()
		{	
			
				// soldavik_demo.incr_coin is raised elsewhere and handled once per set, then cleared.
				// Coins are added only when the stored LevelCount has not yet passed this level,
				// so replaying does not pay again. For example, with level 3 loaded and LevelCount
				// 3, coins go up by 5 and LevelCount becomes 4.
				if(soldavik_demo.incr_coin)
				{
					levelno =Application.loadedLevel+1;
					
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

			// A release sets w; six frames later Join checks and merges groups, and the counter is
			// cleared for the next drop.
			if (w == true) {
					wait ++;
			}				
			if (wait > 5) {
					Join ();
					wait = 0;
					w = false;
			}
	
			// timer advances only while over is set.
			if (over) {
					timer ++;
			}
			// Once above 180 frames this shows the LevelComplete animation, sets onhit.isadd and
			// clears work, which stops dragging.
			if (timer > 180) {
					over = false;
					work = false;
					level.GetComponent<Animator> ().SetBool ("on", true);
					onhit.isadd = true;
			}
			
			// This local count shadows the joined-group counter field. Zero fingers re-arm
			// dragging and two or more disarm it; with exactly one finger mov keeps its old value,
			// so after a pinch a drag can only start once every finger has lifted.
			int count = Input.touchCount;
			if (count == 0) {
					mov = true;
			}
			if (count >= 2) {
					mov = false;
			}
			// Touches are handled only while some group is still apart, no second finger has
			// disarmed mov, and the completion timer has not cleared work.
			if (art || act || dir || pro || actr || cin || spo) {
					//Detection of Gestures on Mobile OS
					if (mov && work) {
							if (count == 1) {
									Touch touch = Input.GetTouch (0);
					
									if (touch.phase == TouchPhase.Began) {
											
											// Began picks the target: g becomes the object under
											// the finger, or stays null on a miss, so the later
											// phases of this gesture do nothing.
											Ray ray = Camera.main.ScreenPointToRay (touch.position);
				                              
											RaycastHit hit;
											g = null;
											if (Physics.Raycast (ray, out hit)) {
													g = hit.collider.gameObject;
													// Hits on the Plane, on L, B, U and R, and on the
													// level buttons are not treated as pieces. For any
													// other hit the parent is dragged, and resetting i
													// and j drops the path history of the previous drag.
													if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
															t = g.transform.parent;
															i = j = -1;
															print (t.name);
															// Parents with these panel names are left where they
															// are; any other parent is pulled to z -2 for the
															// drag and its start is recorded.
															if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
																	t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
															} else {
																	t.position = new Vector3 (t.position.x, t.position.y, -2);
																	ObjBegan (t);
															}
													}
													// A hit on the Plane drags its parent without
													// changing z; ObjMove clamps that parent when it is
													// the transform named GameObject.
													if (g.name == "Plane") {
															t = g.transform.parent;
															ObjBegan (t);
													}
											}//Raycast ends
									}//began Touch
									// g and t still hold the values from this gesture's Began
									// hit. Moved, Stationary and Ended act on that same object
									// for the whole gesture.
									if (g != null && touch.phase == TouchPhase.Moved) {
											if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
													if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
															t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
													} else {
															t.position = new Vector3 (t.position.x, t.position.y, -2);
															ObjMove (t);
													}
											}
											if (
							g.name=="Plane"){
													ObjMove (t);
											}
									}
									// Stationary is handled the same as Moved; ObjMove appends to
									// pos only when the position differs from the last entry.
									if (g != null && touch.phase == TouchPhase.Stationary) {
											if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
													if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
															t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
													} else {
															t.position = new Vector3 (t.position.x, t.position.y, -2);
															ObjMove (t);
													}
											}
											if (g.name == "Plane") {
													ObjMove (t);
											}
									}
									// On release the piece is snapped or walked back by ObjEnded,
									// and w starts the delay before Join after any hit, including
									// hits on panels and buttons.
									if (g != null && touch.phase == TouchPhase.Ended) {
											if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
													if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
															t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
													} else {
															t.position = new Vector3 (t.position.x, t.position.y, -2);
															ObjEnded (t);
													}
											}
											if (g.name == "Plane") {
													ObjEnded (t);
											}
											w = true;
									}
							}
					}//mov
			}
	}	
	//Before Moving the Object
	void ObjBegan (Transform t1)
		{
			
			scanPos = t1.position;

			// The piece's screen depth is kept in screenPoint.z so ObjMove can map the finger back
			// onto the same depth.
			screenPoint = Camera.main.WorldToScreenPoint (scanPos);

			// offset is the piece position minus the finger's world point at that depth; adding it
			// back in ObjMove keeps the grab point under the finger instead of jumping the piece's
			// pivot to it.
			offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));

				// TempPos starts at the drag origin; ObjEnded falls back to it when no path was
				// recorded.
				TempPos=t1.position;
	}		
	
	//While Moving the  Object
	void ObjMove (Transform t1)
		{
			
			// The finger is projected at the depth saved in ObjBegan, so ObjBegan must run first
			// in each gesture.
			Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
			
			Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
			// The transform named GameObject is clamped on x and y by bands of orthographicSize on
			// the Camera attached to this object: larger sizes allow less travel, from 0 above
			// 14.4 up to x within 5 and y within 7 for sizes 8 to under 9. At size 12.5 a target
			// of (5, -1) becomes (3, -1). Outside 8 to 15 no band matches and the position is not
			// updated.
			if (t1.name == "GameObject") {
					
					if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) {
							if (curPosition.x > 0)
									curPosition.x = 0;
							if (curPosition.x < -0)
									curPosition.x = -0;
							if (curPosition.y > 0)
									curPosition.y = 0;
							if (curPosition.y < -0)
									curPosition.y = -0;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4) {
							if (curPosition.x > 1)
									curPosition.x = 1;
							if (curPosition.x < -1)
									curPosition.x = -1;
							if (curPosition.y > 1)
									curPosition.y = 1;
							if (curPosition.y < -1)
									curPosition.y = -1;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 13 && camera.orthographicSize < 14) {
							if (curPosition.x > 2)
									curPosition.x = 2;
							if (curPosition.x < -2)
									curPosition.x = -2;
							if (curPosition.y > 2)
									curPosition.y = 2;
							if (curPosition.y < -2)
									curPosition.y = -2;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 12 && camera.orthographicSize < 13) {
							if (curPosition.x > 3)
									curPosition.x = 3;
							if (curPosition.x < -3)
									curPosition.x = -3;
							if (curPosition.y > 3)
									curPosition.y = 3;
							if (curPosition.y < -3)
									curPosition.y = -3;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 11 && camera.orthographicSize < 12) {
							if (curPosition.x > 3)
									curPosition.x = 3;
							if (curPosition.x < -3)
									curPosition.x = -3;
							if (curPosition.y > 4)
									curPosition.y = 4;
							if (curPosition.y < -4)
									curPosition.y = -4;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 10 && camera.orthographicSize < 11) {
							if (curPosition.x > 4)
									curPosition.x = 4;
							if (curPosition.x < -4)
									curPosition.x = -4;
							if (curPosition.y > 5)
									curPosition.y = 5;
							if (curPosition.y < -5)
									curPosition.y = -5;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 9 && camera.orthographicSize < 10) {
							if (curPosition.x > 4)
									curPosition.x = 4;
							if (curPosition.x < -4)
									curPosition.x = -4;
							if (curPosition.y > 6)
									curPosition.y = 6;
							if (curPosition.y < -6)
									curPosition.y = -6;					
							t1.position = curPosition;
					} else if (camera.orthographicSize >= 8 && camera.orthographicSize < 9) {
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
					
					// Pieces follow the finger freely. While NewRay.flag is clear each new
					// position is appended to pos, the first at index 0 and later ones only when
					// the piece has moved, and j follows i so ObjEnded starts from the newest
					// entry; while the flag is set nothing is recorded and j keeps its value.
					t1.position = curPosition;
					if (NewRay.flag==false) {
							if (i == -1) {
									i++;
									TempPos = t1.position;
									pos [i] = TempPos;
							} else {
									if (t1.position != TempPos) {
											i++;	
											TempPos = t1.position;
											pos [i] = TempPos;	
									}
							}
							j = i;
					}		
					// Pair flags are refreshed on every move step, not only at release.
					JoiningFlag ();
			}
	}
	//After Moving the  Object	
	void ObjEnded (Transform t1)
		{
			
			// Rounded x and y form the snap grid for both the board and the pieces.
			float xc = (Mathf.Round (t1.position.x));
			
			float yc = Mathf.Round (t1.position.y);
			// The board snaps to whole numbers and keeps its z.
			if (t1.name == "GameObject") {
					t1.position = new Vector3 (xc, yc, t1.position.z);
			}
			if (t1.name != "GameObject") {
					// While NewRay.flag is set, the piece goes back to earlier recorded positions
					// instead of staying where it was dropped. It can step back up to two entries,
					// or return to where the drag began when no history is left.
					if (NewRay.flag) {
							if (j == -1) {
									t1.position = TempPos;
							} else {
									t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
							}
					} else {
							t1.position = new Vector3 (xc, yc, -2);
					}
					// The first block gives a provisional spot and this block sets the final one
					// at z -1. With j at 4 the piece goes to pos[4], then j drops to 3 and the
					// inner check, which reads the same NewRay.flag, drops it to 2, leaving the
					// piece at pos[2] rounded; with j at 0 it ends at scanPos, the drag start.
					if (NewRay.flag) {
							if (j == -1) {
									t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
									NewRay.doray = false;
							} else {
									j -= 1;
									t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
			                        
									if (NewRay.flag) {
											if (j == -1) {
													t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
											} else {
													j -= 1;
													t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
											}
									}	
									NewRay.doray = false;
							}
					} else {
							// Without the flag the snapped x and y from above are kept and only z
							// moves to -1; t is the same transform as t1 here, because Update
							// always passes t.
							t1.position = new Vector3 (t1.position.x, t.position.y, -1);
							NewRay.doray = false;
					}
			}
			
	}

	void Join ()
		{	
			
		// a defaults to plane and is replaced by the target parent of each group that joins, so
		// after this call it holds the parent of the last group joined.
		Transform a = plane;
			// Pair flags are recomputed before any group is joined, because ObjEnded may have
			// snapped or moved the piece back after the last ObjMove refresh.
			JoiningFlag ();
			JoiningFlag ();

			// A group joins only while still apart and with all its pair flags set; each join
			// counts toward the six connect sounds.
			if (art && FrR && FsR) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					// Every descendant of each H piece, except the H root itself, moves under the
					// parent of the matching M piece; the root is skipped by name, so a descendant
					// with the same name would stay too. GetComponentsInChildren collects the
					// whole subtree first, so DetachChildren does not lose grandchildren, which
					// are reparented in their own turn; children tagged Run are shown.
					a = ForJoin74.MrR.parent; 
					Transform[] allChildren = ForJoin74.HrR.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HrR.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.HsR.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HsR.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					// Clearing the group flag makes the join one-shot and stops JoiningFlag from
					// updating this group's pairs.
					art=false;
			}
			if (act && Fc2R) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					a = ForJoin74.Mc2R.parent; 
					Transform[] allChildren = ForJoin74.Hc2R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Hc2R.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									// This group shows children tagged RunR rather than Run.
									if (child.tag == "RunR")
											child.renderer.enabled = true;
							}
					}
					act=false;
			}
			if (dir && Fi2R && Fr3R) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					a = ForJoin74.Mi2R.parent; 
					Transform[] allChildren = ForJoin74.Hi2R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Hi2R.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.Hr3R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Hr3R.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					dir=false;
			}
			if (actr && Ft5R && Fs4R) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					a = ForJoin74.Mt5R.parent; 
					Transform[] allChildren = ForJoin74.Ht5R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Ht5R.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.Hs4R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Hs4R.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					actr=false;
			}
			if (pro && Fp2R && FuR) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					a = ForJoin74.Mp2R.parent; 
					Transform[] allChildren = ForJoin74.Hp2R.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Hp2R.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.HuR.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HuR.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					pro=false;
			}
			// This group needs five pairs, and its pieces reveal different tags: RunD for the Ht3D
			// children and RunL for the HhD children.
			if (cin && FiD && FmD && Ft3D && Fr3D && FhD) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					a = ForJoin74.MiD.parent; 
					Transform[] allChildren = ForJoin74.HiD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HiD.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.HmD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HmD.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.Ht3D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Ht3D.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "RunD")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.Hr3D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Hr3D.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.HhD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HhD.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "RunL")
											child.renderer.enabled = true;
							}
					}
					cin=false;
			}
			if (spo && FoD && Ft2D && Fo2D) {
				count++;
					if(count<w1)
					{
						audio.clip=connect;
						audio.Play();
					}
					a = ForJoin74.MoD.parent; 
					Transform[] allChildren = ForJoin74.HoD.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.HoD.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									// Children of HoD are shown by the RunU tag; the other two
									// pieces use Run.
									if (child.tag == "RunU")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.Ht2D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Ht2D.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					allChildren = ForJoin74.Ho2D.transform.GetComponentsInChildren<Transform> ();
					foreach (Transform child in allChildren) {
							if (child.name != ForJoin74.Ho2D.transform.name) {
									child.DetachChildren ();
									child.parent = a;
									if (child.tag == "Run")
											child.renderer.enabled = true;
							}
					}
					spo=false;
			
		}	
			// Runs once, right after the last group has joined, with music as the one-shot guard.
			// Pinch zoom, BackClick and the back, coin, bulb and hrajmudra objects are disabled,
			// and the success sound and win particles start.
			if (!art && !act && !dir && !pro && !actr && !cin && !spo&& music) {
			pinch = GetComponent<PinchZoom> () as PinchZoom;
			pinch.enabled = false;
			music=false;

			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			GetComponent<BackClick>().enabled=false;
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

			// All descendants of a, the last target parent, move under mid so the finished picture
			// can be moved as one; mid itself is skipped by name.
			Transform[] allChildren = a.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
					if (child.name != mid.name) {
							child.DetachChildren ();
							child.parent = mid;
					}
			}
			// mid and plane go to x and y zero, and the zoom resets to 12, which falls in
			// ObjMove's 12 to 13 band.
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize=12;
				plane.position = new Vector3 (0, 0, plane.position.z);
				light.SetBool("on",true);
				over=true;
				levelno =Application.loadedLevel+1;
				
				// soldavik_demo.dowork is raised only on a level not finished before, using the
				// same LevelCount test that Update uses for coins.
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				{
					soldavik_demo.dowork=true;
				}
				FlurryManager.logEvent("Level "+lno);
				// Looks up this user's row by username and writes the local coin and hint totals
				// to it. The totals are read from PlayerPrefs when the query is sent, and the
				// continuation writes them after the query finishes.
				var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				// Inside the continuation, t is the query task, not the dragged-transform field;
				// SaveAsync is started without waiting for it.
				query.FirstAsync().ContinueWith(t => {
					ParseObject u=t.Result;
					u["total_coin_count"] =  totalCoins;
					u["total_hint_used_count"]=totalHints;
					u.SaveAsync();
					
				});
				
			}
			
		}
		//Setting Boolean to True which are close enough to each other	
		void JoiningFlag ()
		{
					
				// Each group still apart rewrites its pair flags from ForJoin74's values. A pair
				// is ready when its distance is under 0.6, the H piece's collider has the expected
				// name, and both pieces share the same x here or the same y for the R groups
				// below. The test is exact, so it passes only on identical values, as after
				// ObjEnded rounds a drop: distance 0.5 with x values 3 and 3 sets the flag, but
				// 0.5 with 3 and 4 clears it.
				if (cin) {
						if (ForJoin74.DiD < .6f && ForJoin74.HiD.collider.name == "n") {
								if (ForJoin74.HiD.collider.transform.position.x == ForJoin74.MiD.position.x)
										FiD = true;
								else
										FiD = false;
						} else
								FiD = false;
						if (ForJoin74.DmD < .6f && ForJoin74.HmD.collider.name == "a2") {
								if (ForJoin74.HmD.collider.transform.position.x == ForJoin74.MmD.position.x)
										FmD = true;
								else
										FmD = false;
						} else
								FmD = false;
						if (ForJoin74.Dt3D < .6f && ForJoin74.Ht3D.collider.name == "o4") {
								if (ForJoin74.Ht3D.collider.transform.position.x == ForJoin74.Mt3D.position.x)
										Ft3D = true;				
								else
										Ft3D = false;	
						} else
								Ft3D = false;
						if (ForJoin74.Dr3D < .6f && ForJoin74.Hr3D.collider.name == "a4") {
								if (ForJoin74.Hr3D.collider.transform.position.x == ForJoin74.Mr3D.position.x)
										Fr3D = true;
								else
										Fr3D = false;
						} else
								Fr3D = false;

						if (ForJoin74.DhD < .6f && ForJoin74.HhD.collider.name == "e4") {
								if (ForJoin74.HhD.collider.transform.position.x == ForJoin74.MhD.position.x)
										FhD = true;
								else
										FhD = false;
						} else
								FhD = false;
				}
				
				// The spo group uses three pairs, all checked on x.
				if (spo) {
						if (ForJoin74.DoD < .6f && ForJoin74.HoD.collider.name == "t2") {
								if (ForJoin74.HoD.collider.transform.position.x == ForJoin74.MoD.position.x)
										FoD = true;
								else
										FoD = false;
						} else
								FoD = false;
						
						if (ForJoin74.Dt2D < .6f && ForJoin74.Ht2D.collider.name == "b") {
								if (ForJoin74.Ht2D.collider.transform.position.x == ForJoin74.Mt2D.position.x)
										Ft2D = true;
								else
										Ft2D = false;
						} else
								Ft2D = false;
						if (ForJoin74.Do2D < .6f && ForJoin74.Ho2D.collider.name == "y") {
								if (ForJoin74.Ho2D.collider.transform.position.x == ForJoin74.Mo2D.position.x)
										Fo2D = true;
								else
										Fo2D = false;
						} else
								Fo2D = false;
				}

				// From here on the groups compare y, so their pieces must sit on the same row.
				if (art) {
						if (ForJoin74.DrR < .6f && ForJoin74.HrR.collider.name == "t") {
								if (ForJoin74.HrR.collider.transform.position.y == ForJoin74.MrR.position.y)
										FrR = true;
								else
										FrR = false;
						} else
								FrR = false;

						if (ForJoin74.DsR < .6f && ForJoin74.HsR.collider.name == "t2") {
								if (ForJoin74.HsR.collider.transform.position.y == ForJoin74.MsR.position.y)
										FsR = true;
								else
										FsR = false;
				
						} else
								FsR = false;
				}
				
				if (act) {
						if (ForJoin74.Dc2R < .6f && ForJoin74.Hc2R.collider.name == "t3") {
								if (ForJoin74.Hc2R.collider.transform.position.y == ForJoin74.Mc2R.position.y)
									 Fc2R = true;
								else
									 Fc2R = false;
				
						} else
								Fc2R = false;
				}

				if (pro) {
						if (ForJoin74.Dp2R < .6f && ForJoin74.Hp2R.collider.name == "r5") {
								if (ForJoin74.Hp2R.collider.transform.position.y == ForJoin74.Mp2R.position.y)
										Fp2R = true;	
								else
										Fp2R = false;
						} else
								Fp2R = false;

						if (ForJoin74.DuR < .6f && ForJoin74.HuR.collider.name == "c4") {

								if (ForJoin74.HuR.collider.transform.position.y == ForJoin74.MuR.position.y)
										FuR = true;
								else
										FuR = false;
						} else
										FuR = false;
				}
				
				if (dir) {
						if (ForJoin74.Di2R < .6f && ForJoin74.Hi2R.collider.name == "r3") {
								if (ForJoin74.Hi2R.collider.transform.position.y == ForJoin74.Mi2R.position.y)
										Fi2R = true;
								else
										Fi2R = false;
						} else
										Fi2R = false;
						if (ForJoin74.Dr3R < .6f && ForJoin74.Hr3R.collider.name == "e2") {

								if (ForJoin74.Hr3R.collider.transform.position.y == ForJoin74.Mr3R.position.y)
										Fr3R = true;
								else
										Fr3R = false;
						} else
										Fr3R=false;
		        }

				// Groups already joined are skipped, so their pair flags keep their last values.
				if (actr) {
						if (ForJoin74.Dt5R < .6f && ForJoin74.Ht5R.collider.name == "r7") {
								if (ForJoin74.Ht5R.collider.transform.position.y == ForJoin74.Mt5R.position.y)
										Ft5R = true;
								else
										Ft5R = false;
						} else
										Ft5R = false;
						if (ForJoin74.Ds4R < .6f && ForJoin74.Hs4R.collider.name == "s5") {

								if (ForJoin74.Hs4R.collider.transform.position.y == ForJoin74.Ms4R.position.y)
										Fs4R = true;
								else
										Fs4R = false;
						} else
										Fs4R=false;
		        }

				
		}
}

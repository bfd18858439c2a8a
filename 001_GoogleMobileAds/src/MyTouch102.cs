/*
 * Runs a piece-joining puzzle level from touch input. A single finger drags either the board
 * object named GameObject, whose pan range is clamped by the camera's orthographic size, or a
 * puzzle piece, which rises to z -2 while held and snaps to whole units on release. JoiningFlag
 * reads distances, hit colliders and target transforms from ForJoin102's statics to set one flag
 * per piece, and Update calls Join a few frames after each release. Join reparents every group
 * whose flags are all set and clears that group's static bool. When all nine are cleared it hides
 * the HUD, plays the finale and writes coin and hint totals to a Parse table.
 */
using UnityEngine;
using Parse;
using System.Linq;

public class MyTouch102 : MonoBehaviour {
	/// <summary>
	/// One bool per group of pieces, true while that group is still unjoined. Start sets all nine
	/// to true and Join clears each as its group connects; once all are false, Update ignores
	/// touches.
	/// </summary>
	public static bool inn = false;
	public static bool res = false;
	public static bool lou = false;
	public static bool mot = false;
	public static bool hot = false;
	public static bool caf = false;
	public static bool con = false;
	public static bool ban = false;
	public static bool lod = false;

	/// <summary>
	/// Per-piece match flags, written by JoiningFlag and read by Join. The flags ending in R are
	/// set by a y-coordinate match with the target transform, and those ending in D by an
	/// x-coordinate match.
	/// </summary>
	bool FnR, Fs1R, FaR, Fa1R, Fo1R, Fn3R, Ft2R, Fo4R, Fa3R, Fn1D, Fr1D, Fc1D, Fa2D, Fn2D, Fu1D, FdD;

	bool music = false;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	/// <summary>
	/// i is the index of the last position recorded in pos during the current drag, or -1 when none
	/// is recorded. j copies i after each move and is the index ObjEnded steps back from.
	/// </summary>
	int i = -1, j;
	/// <summary>
	/// Join plays the connect clip only while count is below w1. With 9, joins one to eight play
	/// it; on the ninth join count is 9, so only the success clip of the finale sounds.
	/// </summary>
	int w1 = 9;
	
	/// <summary>
	/// Trail of the dragged piece's positions. ObjMove appends to it only while NewRay.flag is
	/// false and only when the position changed, so consecutive entries differ.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 q,Border;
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
	/// over starts the 180-frame countdown to the LevelComplete animation. work gates all touch
	/// handling and is cleared when that countdown ends.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Incremented once per joined group, since each group's bool is cleared in the same step, so
	/// it reaches at most 9 per level load.
	/// </summary>
	int count=0;
	int wait=0;
	/// <summary>
	/// w marks a touch release with a Join pending; wait counts the frames since then.
	/// </summary>
	bool w=false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	int coin;
	
	
	/// <summary>
	/// Every name looked up here must exist in the scene. GameObject.Find returns null otherwise,
	/// and the chained GetComponent calls throw.
	/// </summary>
	void Start(){
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light=GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// All nine groups start unjoined and no piece starts matched, so the first Join can only
		// connect groups that JoiningFlag has newly flagged.
		lod = ban = con = caf = hot = mot = lou = res = inn = true;
		FnR = Fs1R=FaR=Fa1R=Fo1R=Fn3R=Ft2R=Fo4R=Fa3R=Fn1D=Fr1D=Fc1D=Fa2D=Fn2D=Fu1D=FdD=false;
		music = true;
		// The loaded scene index is kept for the analytics event name logged at level completion.
		lno = Application.loadedLevel;
		print (lno);
		// The four end-of-level emitters are off in both emission and rendering until the finale
		// in Join turns all of them on.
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
		timer=0;
		work=true;
	}
	void Update() {
		// Coin reward, handled when soldavik_demo raises incr_coin. Coins are only added on the
		// first clear. With scene 3 loaded and LevelCount 3, coins rise by 5 and LevelCount
		// becomes 4. A replay then tests 4 <= 3, which is false, so nothing is added. incr_coin is
		// cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
			coin = coin + 5;
			PlayerPrefs.SetInt("LevelCount",levelno );
			PlayerPrefs.SetInt("coins",coin);
			PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// After a release sets w, wait counts 1 to 6 over the next six Updates, and on the sixth,
		// where 6 > 5, Join runs and the counter resets.
		if (w)
			wait++;
		if (wait > 5) {
			Join ();
			wait=0;
			w=false;
		}
	if (over) {
			timer++;
		}
		// Once the countdown passes 180 frames, work stops touch handling and the LevelComplete
		// animator is switched on. timer is not reset, so this block runs again on every later
		// frame.
		if (timer > 180) {
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
					onhit.isadd=true;
		}
		int touchcount;
		touchcount = Input.touchCount;
		// mov turns false as soon as two or more fingers are down and returns to true only when
		// every finger is lifted. A pinch that drops to one finger therefore does not start a
		// drag.
		if (touchcount == 0) {
			mov=true;
		}
		if (touchcount >= 2) {
			mov=false;
		}
		// With every group joined there is nothing left to connect, so touch handling is skipped
		// entirely.
		if (!inn && !res && !lou && !mot && !hot && !caf && !con && !ban && !lod) {
				}
		else{if (mov) {
		if (work) {
						// Only a single touch drives dragging; its phase selects the begin, move
						// or end handling below.
						if (touchcount == 1) {		
								Touch touch = Input.GetTouch (0);
								if (touch.phase == TouchPhase.Began) {									
										Ray ray = Camera.main.ScreenPointToRay (touch.position);
										RaycastHit hit;
										g = null;
										if (Physics.Raycast (ray, out hit)) {
												g = hit.collider.gameObject;
												// Hits on Plane or on any of the listed names do not
												// start a piece drag here. Plane is handled
												// separately below, and the other names start no
												// drag from this script.
												if((g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play")){
												t = g.transform.parent;
												// Each new drag starts with an empty position trail.
												i=j=-1;
												print(t.name);
												// Parents with these names are kept where they are:
												// the assignment rewrites their own position
												// unchanged and no drag helper is called.
												if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
													t.position=new Vector3(t.position.x,t.position.y,t.position.z);
												} 
												else{	
														// A held piece is pulled forward to z -2; ObjEnded
														// places it at z -1 on release.
														t.position=new Vector3(t.position.x,t.position.y,-2f);
														ObjBegan(t);													
												}						
										}
										// Touching the Plane drags its parent. ObjMove applies the
										// pan clamp only when that parent is named GameObject.
										if(g.name =="Plane"){
											t = g.transform.parent;
											ObjBegan(t);
										}
								}
								}
								// The Moved, Stationary and Ended branches reuse the g and t
								// values set at Began. When the touch did not begin on a
								// collider, g is null and these branches do nothing.
								if (g != null && touch.phase == TouchPhase.Moved) {					
										if((g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play")){
										if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
											t.position=new Vector3(t.position.x,t.position.y,t.position.z);
										} 
										else{	
												t.position=new Vector3(t.position.x,t.position.y,-2f);
												ObjMove(t);										
										}						
								}
										if(g.name =="Plane"){
											ObjMove(t);
										}
								}
								if (g != null && touch.phase == TouchPhase.Stationary) {						
										if((g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play")){
										if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
											t.position=new Vector3(t.position.x,t.position.y,t.position.z);
										} 
										else{	
												t.position=new Vector3(t.position.x,t.position.y,-2f);
												ObjMove(t);
										}						
								}
									if(g.name =="Plane"){
											ObjMove(t);
										}}
								// On release the piece is placed by ObjEnded, then a Join is
								// queued through w.
								if (g != null && touch.phase == TouchPhase.Ended) {
										
										if((g.name !="Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name !="play")){
										if (t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading" ) {
											t.position=new Vector3(t.position.x,t.position.y,t.position.z);
										} 
										else{	
												t.position=new Vector3(t.position.x,t.position.y,-2f);
												ObjEnded(t);				
										}						
								}if(g.name =="Plane"){
											ObjEnded(t);
										}
									// A Join is queued for every touch that began on a collider,
									// including those on kept-in-place parents.
									w=true;
								
								}
						
			}}}}}
	/// <summary>
	/// Stores the drag start in scanPos, which ObjEnded can return the piece to. It also stores the
	/// offset from the finger's world point to the object, so the object keeps its grip point
	/// instead of snapping its pivot under the finger. screenPoint.z keeps the object's screen
	/// depth for the ScreenToWorldPoint calls in ObjMove.
	/// </summary>
	void ObjBegan(Transform t1){		
		scanPos = t1.position;		
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);		
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));		
		TempPos=t1.position;
		if (t1.name != "GameObject") {
		}
	}
		void ObjMove(Transform t1){		
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);		
		// The finger's world point at the object's original depth plus the grip offset gives where
		// the object would go if unconstrained.
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// The board's pan limit shrinks as the orthographic size grows. Sizes 14.4 to 15 pin it at
		// 0; 14 to 14.4 allow ±1; 13 to 14 allow ±2; 12 to 13 allow ±3; then x/y limits of 3/4,
		// 4/5, 4/6 and 5/7 down to size 8. A size below 8 or above 15 matches no band, and the
		// board is not moved.
		if (t1.name == "GameObject") {
						// camera is this object's own Camera component, so these limits follow its
						// current zoom.
						if((camera.orthographicSize>14.4 && camera.orthographicSize<=15)){
							if (curPosition.x > 0f) {
								curPosition.x = 0;
							}
							if (curPosition.x < -0f) {
								curPosition.x = -0;
							}

							if (curPosition.y > 0f) {
								curPosition.y = 0;
							}
							if (curPosition.y < -0f) {
								curPosition.y = -0;
							}
							t1.position = curPosition;}
					if((camera.orthographicSize>=14 && camera.orthographicSize<=14.4)){
							if (curPosition.x > 1f) {
								curPosition.x = 1;
							}
							if (curPosition.x < -1f) {
								curPosition.x = -1;
							}
							
							if (curPosition.y > 1f) {
								curPosition.y = 1;
							}
							if (curPosition.y < -1f) {
								curPosition.y = -1;
							}
							t1.position = curPosition;}
					if ((camera.orthographicSize>=13 && camera.orthographicSize<14)){
						if (curPosition.x > 2f) {
							curPosition.x = 2;
						}
						if (curPosition.x < -2f) {
							curPosition.x = -2;
						}
						
						if (curPosition.y > 2f) {
							curPosition.y = 2;
						}
						if (curPosition.y < -2f) {
							curPosition.y = -2;
						}
						t1.position = curPosition;}
					// For example, at size 12.5 a target of (4.2, -3.7) is clamped to (3, -3).
					if (camera.orthographicSize>=12 && camera.orthographicSize<13){
						if (curPosition.x > 3f) {
							curPosition.x = 3;
						}
						if (curPosition.x < -3f) {
							curPosition.x = -3;
						}
						
						if (curPosition.y > 3f) {
							curPosition.y = 3;
						}
						if (curPosition.y < -3f) {
							curPosition.y = -3;
						}
						t1.position = curPosition;}
					if (camera.orthographicSize>=11 && camera.orthographicSize<12){
						if (curPosition.x > 3f) {
							curPosition.x = 3;
						}
						if (curPosition.x < -3f) {
							curPosition.x = -3;
						}
						
						if (curPosition.y > 4f) {
							curPosition.y = 4;
						}
						if (curPosition.y < -4f) {
							curPosition.y = -4;
						}
						t1.position = curPosition;}
					if (camera.orthographicSize>=10 && camera.orthographicSize<11){
						if (curPosition.x > 4f) {
							curPosition.x = 4;
						}
						if (curPosition.x < -4f) {
							curPosition.x = -4;
						}
						
						if (curPosition.y > 5f) {
							curPosition.y = 5;
						}
						if (curPosition.y < -5f) {
							curPosition.y = -5;
						}
						t1.position = curPosition;}
					if (camera.orthographicSize>=9 && camera.orthographicSize<10){
						if (curPosition.x > 4f) {
							curPosition.x = 4;
						}
						if (curPosition.x < -4f) {
							curPosition.x = -4;
						}
						
						if (curPosition.y > 6f) {
							curPosition.y = 6;
						}
						if (curPosition.y < -6f) {
							curPosition.y = -6;
						}
						t1.position = curPosition;}
					if (camera.orthographicSize>=8 && camera.orthographicSize<9){
						if (curPosition.x > 5f) {
							curPosition.x = 5;
						}
						if (curPosition.x < -5f) {
							curPosition.x = -5;
						}
						
						if (curPosition.y > 7f) {
							curPosition.y = 7;
						}
						if (curPosition.y < -7f) {
							curPosition.y = -7;
						}
						t1.position = curPosition;}
								}
		else{				
				// A piece follows the finger with no limits.
				t1.position = curPosition;		
				// The trail is recorded only while NewRay.flag is false; once it turns true, pos
				// keeps the positions from before that point.
				if(!NewRay.flag){
					if(i==-1){
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
					else{
								// A frame where the piece did not move adds no entry, so the trail
								// holds only distinct positions.
								if(t1.position!=TempPos){
									i++;
									TempPos=t1.position;
									pos[i]=TempPos;
								}
							}
							j=i;
						}
				// Match flags are refreshed on every move as well as in Join.
				JoiningFlag();
			}
		}
		
		/// <summary>
		/// Snaps the released object to whole units. A piece is pulled back along its trail when
		/// NewRay.flag is set.
		/// </summary>
		void ObjEnded(Transform t1){	
			// Mathf.Round gives whole units, so for example x 2.6 and y -1.4 become 3 and -1.
			float x=Mathf.Round(t1.position.x);
			float y=Mathf.Round(t1.position.y);
		// The board keeps its depth and only snaps x and y.
		if (t1.name == "GameObject") {
						t1.position = new Vector3 (x, y, t1.position.z);
				}
		if (t1.name != "GameObject") {
						// This first placement at z -2 is overwritten by the block below, which
						// sets the final z of -1.
						if (NewRay.flag) {
								if (j == -1) {
										t1.position = TempPos;										
								} else {							
										t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);								
								}
						} 
						else {							
								t1.position = new Vector3 (x, y, -2f);
						}
						
			// With NewRay.flag set, the piece lands two recorded positions back, at pos[j-2], or
			// at scanPos when fewer than two earlier positions exist. For example, j = 5 ends at
			// pos[3], j = 2 at pos[0], and j = 1 at scanPos. doray is cleared on every path.
			if(NewRay.flag){
				if(j==-1){
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
							NewRay.doray=false;
						}
						else{
							// When j is 0, this decrement gives -1 and the piece goes back to where the
							// drag began.
							j--;
							t1.position=j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
							if(NewRay.flag){
								if(j==-1){
									t1.position=new Vector3(scanPos.x,scanPos.y,-1);
								}
								else{
									j--;
									t1.position=j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
								}
							}
							NewRay.doray=false;
						}
					}
			else{
				// t is the transform passed in as t1, so t.position.y is the y just rounded above.
				// The piece ends at whole units with z -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray=false;
			}
			
		}
		
	}

	/// <summary>
	/// Connects each still-open group whose piece flags are all set. Each connection reparents the
	/// group's pieces, reveals tagged renderers and clears the group's bool, so a group can join
	/// only once.
	/// </summary>
	void Join(){
		Transform parentobj=plane;
		JoiningFlag ();
		JoiningFlag ();
		if (inn && FnR) {
				count++;
				if (count < w1) {
					audio.clip=connect;
					audio.Play();	
				}
						// The pieces are moved under the parent of the target transform M*, the
						// same transform JoiningFlag compares positions against.
						parentobj = ForJoin102.MnR.parent;
						// GetComponentsInChildren returns the whole subtree. Each entry first
						// detaches its own children and is then reparented, so the entire subtree
						// ends up flat under parentobj.
						Transform[] children = ForJoin102.HnR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								// Skips the root H* object by comparing names, so a descendant
								// with the same name as the root is also left in place.
								if (child.name != ForJoin102.HnR.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										// Only descendants tagged Run are made visible; the other
										// descendants keep their current renderer state.
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						inn = false;
				}
		// A group with several pieces joins only when every one of its flags is set in this call.
		if (res && Fs1R && FaR && Fa1R) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.Ms1R.parent;
						Transform[] children = ForJoin102.Hs1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hs1R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						children = ForJoin102.HaR.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.HaR.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						children = ForJoin102.Ha1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Ha1R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						res = false;
				}
		if (lou && Fo1R && Fn3R) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.Mo1R.parent;
						Transform[] children = ForJoin102.Ho1R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Ho1R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						children = ForJoin102.Hn3R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hn3R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						lou = false;
				}
		if (mot && Ft2R) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.Mt2R.parent;
						Transform[] children = ForJoin102.Ht2R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Ht2R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						mot = false;
				}		
		if (hot && Fo4R) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.Mo4R.parent;
						Transform[] children = ForJoin102.Ho4R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Ho4R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						hot = false;
				}
		if (caf && Fa3R) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.Ma3R.parent;
						Transform[] children = ForJoin102.Ha3R.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Ha3R.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						caf = false;
				}
		if (con && Fn1D && Fr1D && Fc1D) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.Mn1D.parent;
						Transform[] children = ForJoin102.Hn1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hn1D.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						children = ForJoin102.Hr1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hr1D.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										// In this group each piece reveals a different tag: Run
										// for Hn1D, RunU for Hr1D and RunD for Hc1D.
										if(child.tag=="RunU"){
											child.renderer.enabled=true;
										}
								}
						}
						children = ForJoin102.Hc1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hc1D.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="RunD"){
											child.renderer.enabled=true;

											
										}
								}
						}
						con = false;
				}
				if (ban && Fa2D && Fn2D && Fu1D) {
			count++;
					if (count < w1) {
				audio.clip=connect;
				audio.Play();	
			}
						parentobj = ForJoin102.Ma2D.parent;
						Transform[] children = ForJoin102.Ha2D.transform.GetComponentsInChildren<Transform> ();
							foreach (Transform child in children) {
								if (child.name != ForJoin102.Ha2D.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="RunL"){
											child.renderer.enabled=true;
										}
								}
						}
						children = ForJoin102.Hn2D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hn2D.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;
										}
								}
						}
						children = ForJoin102.Hu1D.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.Hu1D.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="Run"){
											child.renderer.enabled=true;

											
										}
								}
						}
						ban = false;
				}
		if (lod && FdD) {
			count++;
		if (count < w1) {
			audio.clip=connect;
			audio.Play();	
		}
						parentobj = ForJoin102.MdD.parent;
						Transform[] children = ForJoin102.HdD.transform.GetComponentsInChildren<Transform> ();
						foreach (Transform child in children) {
								if (child.name != ForJoin102.HdD.transform.name) {
										child.DetachChildren ();
										child.parent = parentobj;
										if(child.tag=="RunR"){
											child.renderer.enabled=true;

											
										}
								}
						}
						lod = false;
				}
				
				// Finale, reached once all nine groups are joined. music makes it run only once
				// per level load.
				if(!inn && !res && !lou && !mot && !hot && !caf && !con && !ban && !lod){
			
			if(music){
			pinch=GetComponent<PinchZoom>();
			// Pinch zoom, the back, hint and coin controls and BackClick are disabled so the
			// solved layout can no longer be changed.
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
			// parentobj is the parent of the last group joined in this call, or plane if none
			// joined. All its descendants except those named like mid are flattened under mid.
			Transform[] children = parentobj.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in children) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;											}
				
			}
					// Recentres the assembled result, resets the zoom to 12 and the board to the
					// origin before the light animation starts.
					mid.position=new Vector3(0,0,mid.position.z);
					camera.orthographicSize=12;
					plane.position=new Vector3(0,0,plane.position.z);
					light.SetBool("on",true);
				over = true;	
			levelno = Application.loadedLevel + 1;
			// This is the same condition as the coin award, so soldavik_demo only triggers a reward on
			// the first clear of the level.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			// The analytics event is named after the scene index read in Start.
			FlurryManager.logEvent("Level "+lno);
			// Finds the first UserDataTable row whose user_name is the current user's name. The
			// coin and hint totals are read from PlayerPrefs now, before the asynchronous query
			// runs.
			var userPointerQuery = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Inside the lambda, t is the completed query task, not the transform field t, and
			// Result is the row that was found.
			userPointerQuery.FirstAsync().ContinueWith(t =>
			                                           {
				ParseObject note = t.Result;
				note["total_coin_count"] = totalCoins;
				note["total_hint_used_count"] =totalHints;
				note.SaveAsync();
			});
					
			}}
			
		}
	/// <summary>
	/// Recomputes the match flags of every still-unjoined group and leaves the flags of joined
	/// groups as they were. A piece matches when its ForJoin102 distance is under 0.6, the collider
	/// it reports has the expected name, and one coordinate equals the target's exactly.
	/// </summary>
	void JoiningFlag(){
		if (con) {
			if (ForJoin102.Dn1D < 0.6f && ForJoin102.Hn1D.collider.name == "f") {
				// The comparison is exact. ObjEnded rounds released pieces to whole units, which
				// gives positions that can compare equal.
				if ((ForJoin102.Hn1D.collider.transform.position.x == ForJoin102.Mn1D.position.x)) {
					Fn1D = true;}
				else{Fn1D=false;}}
				else{Fn1D=false;}
			if (ForJoin102.Dr1D < 0.6f && ForJoin102.Hr1D.collider.name == "e1") {
				if ((ForJoin102.Hr1D.collider.transform.position.x == ForJoin102.Mr1D.position.x)) {
					Fr1D = true;}
				else{Fr1D=false;}}
				else{Fr1D=false;}
			if (ForJoin102.Dc1D < 0.6f && ForJoin102.Hc1D.collider.name == "e6") {
				if ((ForJoin102.Hc1D.collider.transform.position.x == ForJoin102.Mc1D.position.x)) {
					Fc1D = true;}
				else{Fc1D=false;}}
				else{Fc1D=false;}}
				if (ban) {
			if (ForJoin102.Da2D < 0.6f && ForJoin102.Ha2D.collider.name == "n2") {
				if ((ForJoin102.Ha2D.collider.transform.position.x == ForJoin102.Ma2D.position.x)) {
					Fa2D= true;}
				else{Fa2D=false;}}
				else{Fa2D=false;}
			if (ForJoin102.Dn2D < 0.6f && ForJoin102.Hn2D.collider.name == "q") {
				if ((ForJoin102.Hn2D.collider.transform.position.x == ForJoin102.Mn2D.position.x)) {
					Fn2D= true;}
				else{Fn2D=false;}}
				else{Fn2D=false;}
			if (ForJoin102.Du1D < 0.6f && ForJoin102.Hu1D.collider.name == "e3") {
				if ((ForJoin102.Hu1D.collider.transform.position.x == ForJoin102.Mu1D.position.x)) {
					Fu1D=true;}
				else{Fu1D=false;}}
				else{Fu1D=false;}}
					if(lod){
						if(ForJoin102.DdD<0.6f && ForJoin102.HdD.collider.name=="g1"){
							if((ForJoin102.HdD.collider.transform.position.x==ForJoin102.MdD.position.x)){
								FdD=true;
							}
						else{FdD=false;}}
					else{FdD=false;}}
					// Flags ending in R compare y coordinates instead of x.
					if(inn){
						if(ForJoin102.DnR<0.6f && ForJoin102.HnR.collider.name=="n1"){
							if((ForJoin102.HnR.collider.transform.position.y==ForJoin102.MnR.position.y)){
								FnR=true;
							}
						else{FnR=false;}}
					else{FnR=false;}}
					if(res){
					if(ForJoin102.Ds1R<0.6f && ForJoin102.Hs1R.collider.name=="t"){
						if((ForJoin102.Hs1R.collider.transform.position.y==ForJoin102.Ms1R.position.y)){
							Fs1R=true;}
						else{Fs1R=false;}}
					else{Fs1R=false;}
					if(ForJoin102.DaR<0.6f && ForJoin102.HaR.collider.name=="u"){
						if((ForJoin102.HaR.collider.transform.position.y==ForJoin102.MaR.position.y)){
							FaR=true;}
						else{FaR=false;}}
					else{FaR=false;}
					if(ForJoin102.Da1R<0.6f && ForJoin102.Ha1R.collider.name=="n2"){
						if((ForJoin102.Ha1R.collider.transform.position.y==ForJoin102.Ma1R.position.y)){
							Fa1R=true;}
						else{Fa1R=false;}}
						else{Fa1R=false;}}
					if(lou){
						if(ForJoin102.Do1R<0.6f && ForJoin102.Ho1R.collider.name=="u2"){
							if((ForJoin102.Ho1R.collider.transform.position.y==ForJoin102.Mo1R.position.y)){
								Fo1R=true;}
							else{Fo1R=false;}}
						else{Fo1R=false;}
						if(ForJoin102.Dn3R<0.6f && ForJoin102.Hn3R.collider.name=="g"){
							if((ForJoin102.Hn3R.collider.transform.position.y==ForJoin102.Mn3R.position.y)){
								Fn3R=true;}
							else{Fn3R=false;}}
						else{Fn3R=false;}}
					if(mot){
						if(ForJoin102.Dt2R<0.6f && ForJoin102.Ht2R.collider.name=="e4"){
							if((ForJoin102.Ht2R.collider.transform.position.y==ForJoin102.Mt2R.position.y)){
								Ft2R=true;}
							else{Ft2R=false;}}
						else{Ft2R=false;}}
					if(hot){
						if(ForJoin102.Do4R<0.6f && ForJoin102.Ho4R.collider.name=="t3"){
							if((ForJoin102.Ho4R.collider.transform.position.y==ForJoin102.Mo4R.position.y)){
								Fo4R=true;}
							else{Fo4R=false;}}
						else{Fo4R=false;}}
					if(caf){
						if(ForJoin102.Da3R<0.6f && ForJoin102.Ha3R.collider.name=="f1"){
							if((ForJoin102.Ha3R.collider.transform.position.y==ForJoin102.Ma3R.position.y)){
								Fa3R=true;}
							else{Fa3R=false;}}
						else{Fa3R=false;}}
				}
}

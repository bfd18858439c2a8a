/*
 * Drags scene objects and pans the board with one finger, snaps them on release, and merges
 * matched objects into groups until the level is finished. Update raycasts on each touch Began and
 * stores the collider's parent in t. It then sends Began, Moved, Stationary and Ended to ObjBegan,
 * ObjMove and ObjEnded, and a release schedules Join for a few frames later. JoiningFlag turns
 * distances and positions published as statics on ForJoin18 into per-check flags. Join reparents
 * each group whose flags are all set and clears that group's static bool. Once all six bools are
 * false, Join runs the level-end sequence and sets over, and Update counts 180 frames before
 * showing the LevelComplete animator.
 */
using UnityEngine;
using Parse;

public class MyTouch18 : MonoBehaviour {
	/// <summary>
	/// One bool per group: each starts true in Start and is cleared by Join when that group is
	/// joined. Touches are handled only while at least one is still true, and all six false
	/// triggers the level end.
	/// </summary>
	public static bool pan,lg,son,phi,sam,cro;
	/// <summary>
	/// Per-check results written by JoiningFlag. Join needs every flag of a group: pan needs FaR,
	/// Fa1R and FoR, phi needs FhD, FlD and Fp1D, sam needs Fa2D and Fs2D, and lg, son and cro need
	/// one flag each.
	/// </summary>
	private bool FaR,Fa1R,FoR,FlR,Fo1R,FhD,FlD,Fp1D,Fa2D,Fs2D,FrD;
	
	/// <summary>
	/// i is the index of the last entry written to pos during a drag, and j is the entry ObjEnded
	/// falls back to; both reset to -1 on each Began over a draggable object. The connect sound
	/// plays only while count &lt; w1, so with 6 it plays for the first five joins.
	/// </summary>
	private int i = -1 , j,w1 = 6;
	/// <summary>
	/// Lets the level-end block in Join run once; it is set false inside that block.
	/// </summary>
	private bool music;

	bool isdown;
	
	/// <summary>
	/// Position of the dragged transform when the touch began; ObjEnded also returns to it when
	/// stepping back past the first recorded entry.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// World-space gap between the transform and the touch point, added on every move so the grab
	/// point stays under the finger.
	/// </summary>
	Vector3 offset;
	Vector3 screenPoint;

	Vector3 TempPos;
	/// <summary>
	/// Positions visited during the current drag, appended only when the position differs from
	/// TempPos.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 q;
	Vector3 Border;	
	
	private float l;
	private Transform t;
	
	/// <summary>
	/// Goes false as soon as two or more touches exist and true only when none remain, so a finger
	/// left over from a pinch cannot start a drag.
	/// </summary>
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level, plane;
	private PinchZoom pinch;
	private GameObject g;
	float dist;
	
	/// <summary>
	/// over makes Update count frames toward the level-complete panel; work false stops all touch
	/// handling from then on.
	/// </summary>
	public static  bool over, work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	int wait;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb,rajmudra;
	private int lno;
	private int coin;

	/// <summary>
	/// Finds the objects by name; if one is missing, Find returns null and the chained GetComponent
	/// call throws, so these scene names must exist.
	/// </summary>
	void Start () {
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

		
		// The statics keep their values across level loads, so each level start resets all groups
		// to unjoined.
		cro = sam = phi = son = lg = pan =true;
		FaR = Fa1R = FoR = FlR = Fo1R = FhD = FlD = Fp1D = Fa2D = Fs2D = FrD = false;
		music =true;

		// Stored for the analytics event name sent at level end.
		lno = Application.loadedLevel;
		print (lno);
		// All four emitters stay hidden until Join's level-end block enables them.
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
		
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () {

		// Grants 5 coins and raises LevelCount only for a first clear. On level index 3 with
		// LevelCount 3, coins rise by 5 and LevelCount becomes 4. A replay then sees 4 > 3 and
		// grants nothing. The flag is cleared either way.
		if(soldavik_demo.incr_coin){
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				coin = coin + 5;
				
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends. wait then counts 1, 2 and so on each frame, and Join runs on
		// the sixth Update, when wait exceeds 5.
		if(w){
			wait++;
		}
		if(wait >5){
			Join();
			wait = 0;
			w = false;
		}
		
		// Frame count, not seconds. Once it passes 180 the LevelComplete animator is switched on
		// and work stops further touches.
		if(over){
			timer++;
		}
		if(timer > 180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		int TouchCount = Input.touchCount;

		if(TouchCount == 0){
			mov = true;
		}
		
		if(TouchCount >=2){
			mov = false;
		}
		
		// Touch handling stops once every group is joined.
		if(pan==true || lg==true || son==true || phi==true || sam==true || cro==true){

				if(mov == true && work == true && TouchCount==1){
					Touch touch = Input.GetTouch(0);
					// g is cleared and then set from the raycast, and t becomes the hit collider's
					// parent, which every later phase of this touch acts on.
					if (touch.phase == TouchPhase.Began ) { 
					{
						
						
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						g = null;
						if(Physics.Raycast (ray,out hit))
						{
							g = hit.collider.gameObject;
							

							// Objects with these names are not dragged by this branch. A hit on
							// Plane is handled below by moving Plane's parent.
							if(g.name!="Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){
							t=g.transform.parent;
							i=-1;
							j=-1;
							print(t.name);
							
							// Parents in this list stay where they are. Any other parent is lifted
							// to z = -2 while dragged, and ObjEnded lowers it to z = -1 on
							// release.
							if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else{
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjBegan(t);
								}
						
							}
							// ObjMove and ObjEnded treat a transform named GameObject as the
							// board, clamping and snapping it differently from other objects.
							if(g.name=="Plane"){
								t=g.transform.parent;
								ObjBegan(t);
							}
							
							
						}
					}
					}
					
					// g is set at each Began, to null when the raycast hits nothing, so the later
					// phases skip a touch that starts on empty space.
					if (g != null && touch.phase == TouchPhase.Moved) 
					{
						if(g.name!="Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){	
							
							if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
						}
						if(g.name=="Plane"){
							ObjMove(t);	
						}
						
					}
					if (g != null && touch.phase == TouchPhase.Stationary) 
					{
						// Stationary frames also call ObjMove, so a held finger keeps the object
						// at its offset from the touch.
						if(g.name!="Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){	
							
							if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
								
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
						}
						if(g.name=="Plane"){
							ObjMove(t);	
						}
						

					}
					
					if (g != null && touch.phase == TouchPhase.Ended) 
					{
						if(g.name!="Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name!="levels" && g.name != "next" && g.name != "replay" && g.name != "play" ){
									if(t.name=="Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
										
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
									}
									else{
										t.position=new Vector3(t.position.x,t.position.y,-2);
										ObjEnded(t);

									}
							}
						if(g.name=="Plane"){
							ObjEnded(t);	
						}
			
						// Set for every touch ending on something, including UI parents, so each
						// such release leads to a Join check.
						w = true;
					}
				}
			}
	}
	
	/// <summary>
	/// The offset keeps the grab point fixed. With the object at (3,2) and the touch mapping to
	/// (3.4,1.5), offset is (-0.4,0.5), and later touches land the object 0.4 left and 0.5 above
	/// the finger. TempPos starts as the start position, which ObjEnded uses when nothing was
	/// recorded.
	/// </summary>
	void ObjBegan(Transform t1){
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
	
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Objects other than the board follow the finger and are recorded into pos while NewRay.flag
	/// is false, after which JoiningFlag re-checks the joins. The board is clamped by zoom level.
	/// For example, with orthographicSize 12.5 it stays within ±3 on both axes, and between 14.4
	/// and 15 it is held at (0,0). A size below 8 or above 15 matches no branch, so the board does
	/// not move.
	/// </summary>
	void ObjMove(Transform t1){
		
		Vector3 mousePos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);

		Vector3 newPos = Camera.main.ScreenToWorldPoint(mousePos) + offset;
		if(t1.name != "GameObject"){
			t1.position = newPos;
			
			if(!NewRay.flag){
				if(i == -1){
				i++;
				TempPos = t1.position;
				pos[i] = TempPos;
				
			}
			else if(t1.position != TempPos){
				
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				
				}
				// j follows the newest entry recorded while the flag was false; ObjEnded steps
				// back from here.
				j = i;
			}
			JoiningFlag();
		}
		else{
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15){

				if(newPos.x > 0)
				{
					newPos.x = 0;
				}
				
				if(newPos.x < -0)
				{
					newPos.x = -0;
				}
				
				if(newPos.y > 0)
				{
					newPos.y = 0;
				}
				
				if(newPos.y < -0)
				{
					newPos.y = -0;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f){

				if(newPos.x > 1)
				{
					newPos.x = 1;
				}
				
				if(newPos.x < -1)
				{
					newPos.x = -1;
				}
				
				if(newPos.y > 1)
				{
					newPos.y = 1;
				}
				
				if(newPos.y < -1)
				{
					newPos.y = -1;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize <14){

				if(newPos.x > 2)
				{
					newPos.x = 2;
				}
				
				if(newPos.x < -2)
				{
					newPos.x = -2;
				}
				
				if(newPos.y > 2)
				{
					newPos.y = 2;
				}
				
				if(newPos.y < -2)
				{
					newPos.y = -2;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize <13){
				
				if(newPos.x > 3)
				{
					newPos.x = 3;
				}
				
				if(newPos.x < -3)
				{
					newPos.x = -3;
				}
				
				if(newPos.y > 3)
				{
					newPos.y = 3;
				}
				
				if(newPos.y < -3)
				{
					newPos.y = -3;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize <12){
				
				if(newPos.x > 3)
				{
					newPos.x = 3;
				}
				
				if(newPos.x < -3)
				{
					newPos.x = -3;
				}
				
				if(newPos.y > 4)
				{
					newPos.y = 4;
				}
				
				if(newPos.y < -4)
				{
					newPos.y = -4;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize <11){
				
				if(newPos.x > 4)
				{
					newPos.x = 4;
				}
				
				if(newPos.x < -4)
				{
					newPos.x = -4;
				}
				
				if(newPos.y > 5)
				{
					newPos.y = 5;
				}
				
				if(newPos.y < -5)
				{
					newPos.y = -5;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize <10){
				
				if(newPos.x > 4)
				{
					newPos.x = 4;
				}
				
				if(newPos.x < -4)
				{
					newPos.x = -4;
				}
				
				if(newPos.y > 6)
				{
					newPos.y = 6;
				}
				
				if(newPos.y < -6)
				{
					newPos.y = -6;
				}
				t1.position = newPos;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize <9){
				
				if(newPos.x > 5)
				{
					newPos.x = 5;
				}
				
				if(newPos.x < -5)
				{
					newPos.x = -5;
				}
				
				if(newPos.y > 7)
				{
					newPos.y = 7;
				}
				
				if(newPos.y < -7)
				{
					newPos.y = -7;
				}
				t1.position = newPos;
			}
		}
	}
	/// <summary>
	/// The board snaps to whole x and y. Mathf.Round sends halves to the even integer, so 2.5
	/// becomes 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded(Transform t1){
		float newX = Mathf.Round(t1.position.x);
		float newY = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject"){
			t1.position = new Vector3(newX,newY,t1.position.z);
		}
		if(t1.name != "GameObject"){
			
			// When NewRay.flag is set, the object goes back to a recorded spot instead of where it
			// was dropped: TempPos if nothing was recorded, else rounded pos[j].
			if(NewRay.flag){
				if(j==-1){
					t1.position = TempPos;
				}
				else{
				
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else{
			t1.position = new Vector3(newX,newY,-2);
			}
			
			
			// This pass decides the final spot at z = -1, overriding the placement above. With pos
			// [(1,1),(1.6,1),(2.2,1)], j = 2 and the flag set, it lands at (2,1). If the flag is
			// still set, it lands at (1,1).
			if(NewRay.flag){
				if(j==-1){
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else{
					// Steps back one or two entries in pos so the piece lands on an earlier
					// recorded spot. If j is already 0 this makes it -1 and the piece goes back
					// to where the drag began.
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);

					if(NewRay.flag){
						if(j==-1){
						t1.position = new Vector3(scanPos.x,scanPos.y,-1);
					
						}
						else{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
						}
					}
					NewRay.doray = false;
				}
				
			}
			else{
				// Without the flag, the object keeps the snapped x and drops to z = -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
		}
	}
	
	/// <summary>
	/// parent starts as plane and becomes the M transform's parent of each group joined in this
	/// call. The level-end block uses the last value. Each group joins at most once because its
	/// bool is cleared afterward.
	/// </summary>
	void Join(){
		Transform parent = plane ;
		
		JoiningFlag();
		
		JoiningFlag();
		Transform[] correct;
		

		if(pan==true && FaR==true && Fa1R ==true && FoR==true)
		{
		
			count++;
			
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin18.MaR.parent;
			
			
			// GetComponentsInChildren returns the root and all its descendants, so the name check
			// skips the root. DetachChildren flattens nesting, so every descendant, visited later
			// in the same loop, ends up directly under parent. Those tagged Run become visible.
			correct=ForJoin18.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.HaR.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			correct=ForJoin18.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.Ha1R.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			correct=ForJoin18.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.HoR.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			pan=false;
		}
		
		if(lg==true && FlR==true)
		{
			count++;
			
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}	

			parent = ForJoin18.MlR.parent;
		
			
			correct=ForJoin18.HlR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.HlR.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent; 
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			lg=false;
		}
		
		if(son==true && Fo1R==true)
		{
		
			count++;
			
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin18.Mo1R.parent;
			
			
			correct=ForJoin18.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.Ho1R.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					// This group shows children tagged RunR, not Run.
					if(corect.tag == "RunR"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			son=false;
		}
		
		if(phi==true && FhD==true && FlD==true && Fp1D ==true)
		{
		
			count++;
			
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin18.MhD.parent;
			
			
			correct=ForJoin18.HhD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.HhD.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			correct=ForJoin18.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.HlD.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			correct=ForJoin18.Hp1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.Hp1D.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			phi=false;
		}
		
		if(sam==true && Fa2D==true && Fs2D==true)
		{
		
			count++;
			
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin18.Ma2D.parent;
			
			
			correct=ForJoin18.Ha2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.Ha2D.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			
			correct=ForJoin18.Hs2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.Hs2D.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			sam=false;
		}
		
		if(cro==true && FrD==true)
		{
		
			count++;
			
			if(count < w1){
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin18.MrD.parent;
			
			
			correct=ForJoin18.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=ForJoin18.HrD.transform.name)
				{
					corect.DetachChildren();
					corect.parent=parent;
					if(corect.tag == "Run"){
						corect.renderer.enabled = true;
					}
				}
			}
			cro=false;
		}
		
		// Runs once, when every group is joined. It turns off pinch zoom, the back control, hint
		// and coin objects and BackClick, then plays the success sound and emitters. It then moves
		// all descendants of parent under mid, recenters mid and the board and sets zoom to 12.
		// Finally it sets over so Update shows the panel after 180 frames.
		if(pan==false && lg==false && son==false && phi==false && sam==false && cro==false && music == true)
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
			
			GetComponent<BackClick>().enabled = false;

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
			
			correct = parent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform corect in correct)
			{
				if(corect.name!=mid.name)
				{
					corect.DetachChildren();
					corect.parent=mid;
				
				}
			}
			
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);

			light.SetBool("on",true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// Coins are awarded in Update through soldavik_demo only when this level was not completed
			// before, matching the LevelCount check there.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			
			FlurryManager.logEvent("Level "+lno);
							
			// The totals are read from PlayerPrefs before the query is sent, and the continuation
			// only uses these copies. Inside the lambda, t is the query task, not the field t.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			                                {
				ParseObject obj_to_update = t.Result;
				
				obj_to_update["total_coin_count"] = totalCoins;
				obj_to_update["total_hint_used_count"] = totalHints;
				obj_to_update.SaveAsync();
			}
			                               );
		}
		
	}
	
	/// <summary>
	/// A flag is true only when three things hold: the ForJoin18 distance is under 0.6, the hit
	/// collider has the expected name, and the x (D checks) or y (R checks) coordinates are exactly
	/// equal. With DhD 0.4, collider i1 and both x at 3, FhD is true, and with x 3 against 2.9 it
	/// is false. Exact equality usually holds after ObjEnded rounds to whole numbers. Groups
	/// already joined keep their last flags.
	/// </summary>
	void JoiningFlag()
	{
		if(phi==true)
		{
			if(ForJoin18.DhD<0.6 && ForJoin18.HhD.collider.name=="i1")
			{	
				if(ForJoin18.HhD.collider.transform.position.x ==ForJoin18.MhD.position.x)
				{
					FhD=true;
				}
				else
				FhD=false;
			}
			else 
				FhD=false;
				
			if(ForJoin18.DlD<0.6 && ForJoin18.HlD.collider.name=="i2")
			{
				if(ForJoin18.HlD.collider.transform.position.x == ForJoin18.MlD.position.x)
				{
					FlD=true;
				}
				else 
					FlD=false;
			}
			else 
				FlD=false;
				
			if(ForJoin18.Dp1D<0.6 && ForJoin18.Hp1D.collider.name=="s1")
			{
				if(ForJoin18.Hp1D.collider.transform.position.x == ForJoin18.Mp1D.position.x)
				{
					Fp1D=true;
				}
				else 
					Fp1D=false;
			}	
			else
				Fp1D=false;
		}
		
		
		if(sam==true)
		{
			if(ForJoin18.Da2D<0.6 && ForJoin18.Ha2D.collider.name=="m")
			{
				if(ForJoin18.Ha2D.collider.transform.position.x == ForJoin18.Ma2D.position.x)
				{
					Fa2D=true;
				}
				else 
					Fa2D=false;
			}
			else 
				Fa2D=false;
				
			if(ForJoin18.Ds2D<0.6 && ForJoin18.Hs2D.collider.name=="u")
			{
			
				if(ForJoin18.Hs2D.collider.transform.position.x == ForJoin18.Ms2D.position.x)
				{
					Fs2D=true;
				}
				else 
					Fs2D=false;
			}	
			else 
				Fs2D=false;
		}
		
		if(cro==true)
		{
			if(ForJoin18.DrD<0.6  && ForJoin18.HrD.collider.name=="o2")
			{
						
				if(ForJoin18.HrD.collider.transform.position.x == ForJoin18.MrD.position.x)
				{
					FrD=true;
				}
				else 
					FrD=false;
			}
			else 
					FrD=false;
		}
		
		if(pan==true)
		{
			// R checks compare y rather than x.
			if(ForJoin18.DaR<0.6  && ForJoin18.HaR.collider.name=="n")
			{
				if(ForJoin18.HaR.collider.transform.position.y == ForJoin18.MaR.position.y)
				{
					FaR=true;
				}
				else
					FaR=false;
				
			}
			else 
				FaR=false;
							
			if(ForJoin18.Da1R<0.6 && ForJoin18.Ha1R.collider.name=="s")
			{
				if(ForJoin18.Ha1R.collider.transform.position.y == ForJoin18.Ma1R.position.y)
				{
					Fa1R=true;
				}
				else 
					Fa1R=false;
			}
			else 
				Fa1R=false;
					
			if(ForJoin18.DoR<0.6 && ForJoin18.HoR.collider.name=="n1")
			{
													
				if(ForJoin18.HoR.collider.transform.position.y == ForJoin18.MoR.position.y)
				{
					FoR=true;
				}
				else 
					FoR=false;
			}
			else
				FoR=false;
		}
		
		if(lg==true)
		{
			if(ForJoin18.DlR<0.6 && ForJoin18.HlR.collider.name=="g")
			{
				if(ForJoin18.HlR.collider.transform.position.y == ForJoin18.MlR.position.y)
				{
					FlR=true;
				}
				else
					FlR=false;
			}
			else 
				FlR=false;	
		}
		
		if(son == true)
		{
			if(ForJoin18.Do1R<0.6 && ForJoin18.Ho1R.collider.name=="n3")
			{
				if(ForJoin18.Ho1R.collider.transform.position.y == ForJoin18.Mo1R.position.y)
				{
					Fo1R=true;
				}
				else
					Fo1R=false;
			}
			else 
				Fo1R=false;	
		}
	}
}

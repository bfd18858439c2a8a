/*
 * Lets the player drag puzzle pieces with one finger, or pan the board object named GameObject,
 * and joins pieces into groups once they line up. At touch Began, Update raycasts to pick a
 * target. It then sends the Began, Moved or Stationary, and Ended phases to ObjBegan, ObjMove and
 * ObjEnded, for the parent of the touched collider. Six frames after a release, Join asks
 * JoiningFlag which piece pairs reported by ForJoin115 now meet, and reparents each group whose
 * pairs all match. The eight static group flags start true, and each is cleared once its group
 * joins. When all are cleared, Join plays the finish effects, records progress and starts the
 * timer that Update uses to show the LevelComplete screen.
 */
using UnityEngine;
using Parse;

public class MyTouch115 : MonoBehaviour {
	
	/// <summary>
	/// One flag per piece group, set true in Start and cleared by Join once that group has been
	/// joined; touch input is only processed while at least one is still true.
	/// </summary>
	public static bool hyd,cer,ari,cor,cra,gem,aqu,leo;

	/// <summary>
	/// Per-pair match results written by JoiningFlag and read by Join; a group joins only when all
	/// of its pairs are true in the same call.
	/// </summary>
	bool FdR ,FeR,FbR,Fr4R, Fr5R, Fo1D, FoD ,Fa1D ,Fe2D ,FiD 
		,FqD, Fa3D ,Fi2D, Fe3D;
	/// <summary>
	/// Index in pos that ObjEnded falls back to; -1 means nothing was recorded during the current
	/// drag.
	/// </summary>
	int j=-1;	
	/// <summary>
	/// Join plays the connect sound only while count is below this. With eight groups, the first
	/// seven joins play it, and the eighth, which completes the level, plays success instead.
	/// </summary>
	int w1 = 8;

	/// <summary>
	/// Guards the completion block in Join so it runs only once; it is set false there.
	/// </summary>
	bool music;
	bool isdown;
	/// <summary>
	/// Set by ObjBegan: scanPos is where the piece stood when the drag began, screenPoint keeps its
	/// screen depth, and offset is the gap between piece and finger so the piece does not jump
	/// under the touch.
	/// </summary>
	Vector3 scanPos , offset, screenPoint;
	/// <summary>
	/// Last recorded drag position; it still holds the start position when nothing was recorded.
	/// </summary>
	Vector3 TempPos;
	
	/// <summary>
	/// Drag history of distinct positions, filled by ObjMove while NewRay.flag is false. i is the
	/// last filled slot and is reset to -1 at each touch Began, so one drag can record at most 5000
	/// positions.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	int i = -1;
	Vector3 q;
	Vector3 Border;
	float l;
	
	Transform t;

	/// <summary>
	/// False once two or more fingers touch, and only true again after all fingers lift, so a pinch
	/// never turns into a drag while one finger stays down.
	/// </summary>
	bool mov;
	
	ParticleEmitter p, p1 ,p2 ,p3;
	
	Transform level, plane;
	
	PinchZoom pinch;
	GameObject g ;

	float dist;
	/// <summary>
	/// Set when the level is finished; while it is true, Update counts timer up.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Dragging only runs while this is true; Update clears it when the LevelComplete screen is
	/// shown.
	/// </summary>
	public static bool work;

	int timer;
	
	Animator light ;

	/// <summary>
	/// Receives every finished piece in the completion step of Join and is then centred.
	/// </summary>
	public Transform mid;
	
	// Use this for initialization
	void Start () {


		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
	
		// All groups start pending and no pair matches yet.
		leo = aqu = gem = cra = cor = ari = cer = hyd = true;
		FdR = FeR = FbR = Fr4R = Fr5R = Fo1D = FoD = Fa1D = Fe2D = FiD = FqD = Fa3D =  Fi2D = Fe3D = false;

		music = true;


		// Scene index, used later in the analytics event name.
		lno = Application.loadedLevel;
		print (lno);

			// The finish particles stay hidden until Join completes the level.
			p.enabled = false ;
			p.renderer.enabled = false ;
			p1.enabled = false ;
			p1.renderer.enabled = false ;
			p2.enabled = false ;
			p2.renderer.enabled = false ;
			p3.enabled = false ;
			p3.renderer.enabled = false ;
			
		// count starts at zero, so the w1 limit in Join counts only joins made in this scene.
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;

		work = true;
		}
	
	bool w;
	int wait;
	public static int levelno;
	int count;

	public AudioClip connect ,success;


	GameObject back, hcoin ,  bulb , rajmudra;

	int lno , coin;
	
	// Update is called once per frame
	void Update () {


		// Runs once per set of soldavik_demo.incr_coin and then clears it. The 5-coin reward and the
		// LevelCount advance only happen when the stored LevelCount is at most the current scene
		// index, so replaying a level already passed awards nothing.
		if(soldavik_demo.incr_coin){
			
			levelno = Application.loadedLevel + 1 ;
			
			coin = PlayerPrefs.GetInt("coins");
			
			// Example: in scene 4 with LevelCount 4, the player gets 5 coins and LevelCount
			// becomes 5; in the same scene with LevelCount 6, nothing changes.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				
				coin = coin + 5 ;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}


		// After a release sets w, wait counts 1 to 6 and Join fires once it exceeds 5, so Join
		// runs on the sixth frame; then both are reset.
		if(w){
			wait ++;
		}
		if(wait > 5){
			Join();
			wait = 0;
			w = false;
		}
		if(over){
			timer ++;
		}
		// Once the level is finished, this switches on the LevelComplete animator after more than
		// 180 counted frames and stops dragging.
		if(timer > 180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		
		// Zero fingers re-enables dragging and two or more disable it; exactly one finger leaves
		// mov as it was.
		int a = Input.touchCount ;
		if(a == 0){
			mov = true;
		}
		if(a >=2){
			mov = false;
		}
		// Touch is ignored once every group is joined.
		if(hyd || cer || ari || cor || cra || gem || aqu || leo ){
			if(mov && work && a == 1){
				Touch touch = Input.GetTouch(0);
				
				if(touch.phase == TouchPhase.Began){
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit rh ;
					
					// g is reset so that a touch whose raycast misses leaves the Moved, Stationary
					// and Ended branches inert.
					g = null;
					if(Physics.Raycast(ray , out rh)){
						
						g = rh.collider.gameObject;
						// Objects with these names are not drag targets; a touch on the plane is
						// handled separately below.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" 
						   && g.name != "next" && g.name != "replay" && g.name != "play"){
							
							t = g.transform.parent ;
							
							// Each new touch starts a fresh drag history for ObjMove and ObjEnded.
							i = j = -1;
							print(t.name);
							 // Parents with these names are left where they are; any other parent
							 // is treated as a piece and lifted to z -2 for the drag.
							 if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
								t.position = new Vector3(t.position.x , t.position.y , t.position.z);
							}
							else{
								t.position = new Vector3(t.position.x , t.position.y , -2);
								ObjBegan(t);
							}
						}
						// A touch on the plane moves its parent instead; ObjMove treats that as a
						// clamped pan when the parent is named GameObject.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
					}		
				}
				
				if(g != null && touch.phase == TouchPhase.Moved){
					
					// Moved and Stationary reuse g and t from Began. If the Began raycast hit
					// nothing, g is null and this check skips the touch.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" 
					   && g.name != "next" && g.name != "replay" && g.name != "play"){

						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x , t.position.y , t.position.z);
						}
						else{
							t.position = new Vector3(t.position.x , t.position.y , -2);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				
				// A still finger goes through ObjMove as well, but records nothing new, because
				// ObjMove only stores changed positions.
				if(g != null && touch.phase == TouchPhase.Stationary){
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" 
					   && g.name != "next" && g.name != "replay" && g.name != "play"){
						
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x , t.position.y , t.position.z);
						}
						else{
							t.position = new Vector3(t.position.x , t.position.y , -2);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				
				// On release, the object settles in ObjEnded, and w schedules Join for any object
				// the raycast hit at Began.
				if(g != null && touch.phase == TouchPhase.Ended){
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" 
					   && g.name != "next" && g.name != "replay" && g.name != "play" ){
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x , t.position.y , t.position.z);
						}
						else{
							t.position = new Vector3(t.position.x , t.position.y , -2);
							ObjEnded(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjEnded(t);
					}
					w = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Takes a snapshot at the start of a drag: the start position, its screen depth, and the
	/// finger-to-object offset that ObjMove adds back each frame.
	/// </summary>
	void ObjBegan(Transform t1){
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// Example: a piece at (2,3) with the touch mapping to (1.5,3.2) at that depth gives an
		// offset of (0.5,-0.2), so the piece keeps that gap from the finger.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
		
		if(t1.name != "GameObject"){
			
		}
		
	}
	
	/// <summary>
	/// Moves t1 to the finger's world point plus offset. The GameObject board moves only when the
	/// camera's orthographic size falls in one of the bands below, each clamping x and y to a wider
	/// range as the size shrinks. Any other transform follows the finger freely; while NewRay.flag
	/// is false, each new distinct position is appended to pos, and then JoiningFlag re-checks the
	/// pairs.
	/// </summary>
	void ObjMove(Transform t1){
		
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Example: at size 12.5 the ±3 band applies, so a pan target of (5,-1.2) becomes (3,-1.2).
		// At exactly 14.4 the ±1 band applies, because the first band needs more than 14.4. Below
		// 8 or above 15, no band matches and the board stays put.
		if( t1.name == "GameObject" ){
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15){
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
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4){
				if(curPosition.x> 1)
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
				if(curPosition.y< -1)
				{
					curPosition.y = -1;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >=  13 && camera.orthographicSize < 14){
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
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13){
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if(curPosition.x< -3)
				{
					curPosition.x = -3;
				}
				if (curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				if(curPosition.y< -3)
				{
					curPosition.y = -3;
				}
				t1.position = curPosition;
			}
			// From this band down, the y limit is larger than the x limit.
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12){
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if(curPosition.x< -3)
				{
					curPosition.x = -3;
				}
				if (curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				if(curPosition.y< -4)
				{
					curPosition.y = -4;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11){
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if(curPosition.x< -4)
				{
					curPosition.x = -4;
				}
				if (curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				if(curPosition.y< -5)
				{
					curPosition.y = -5;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10){
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if(curPosition.x< -4)
				{
					curPosition.x = -4;
				}
				if (curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				if(curPosition.y< -6)
				{
					curPosition.y = -6;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9 ){
				if(curPosition.x > 5)
				{
					curPosition.x = 5;
				}
				if(curPosition.x< -5)
				{
					curPosition.x = -5;
				}
				if (curPosition.y > 7)
				{
					curPosition.y = 7;
				}
				if(curPosition.y< -7)
				{
					curPosition.y = -7;
				}
				t1.position = curPosition;
			}
			
		}
		else{
			
			t1.position = curPosition;			
			// While NewRay.flag is set, the piece still moves but no position is recorded, so j
			// keeps pointing at the last position stored before the flag was set.
			if(!NewRay.flag){
				if(i == -1){
					i = i + 1;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else {
					// Only a change of position takes a new slot, so a still finger does not fill
					// the array.
					if(t1.position != TempPos){
						i = i + 1;
						TempPos = t1.position;
						pos[i] = TempPos;
						
					}
				}
				j = i;
				
			}
			// Pair flags are refreshed on every move, ahead of the Join call that follows the
			// release.
			JoiningFlag();
		}		
	}
	
	/// <summary>
	/// Settles a released object, and the board is rounded to whole units. A piece always ends at z
	/// -1. If NewRay.flag is false, it is rounded in place; otherwise it steps back through pos to
	/// a recorded point, or to its start when none remains.
	/// </summary>
	void ObjEnded(Transform t1){

		
		// Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
		float curX = Mathf.Round(t1.position.x);
		float curY = Mathf.Round(t1.position.y);
		if( t1.name == "GameObject" ){
			t1.position = new Vector3(curX,curY,t1.position.z);
		}		
		
		if(t1.name != "GameObject"){
			// This first pass puts the piece at z -2; the block below always overwrites z with -1,
			// and when the flag is set it overwrites x and y as well.
			if(NewRay.flag){			
				if(j == -1){
					t1.position = TempPos;
				}
				else{
					t1.position = new Vector3(Mathf.Round(pos[j].x) ,Mathf.Round(pos[j].y),-2 );
				}
			}
			else{
				
				t1.position = new Vector3(curX,curY,-2);
			}
			if(NewRay.flag){
				// With nothing recorded, TempPos still holds the position stored by ObjBegan, so
				// the piece returns to where the drag began.
				if(j == -1){
					t1.position = new Vector3(TempPos.x ,TempPos.y,-1);
					NewRay.doray = false;
				}
				else{
					// When j is 0 this step makes j equal to -1, and the piece goes back to where
					// the drag began.
					j--;	
					t1.position = j == -1 ? new Vector3(scanPos.x ,scanPos.y,-1 ) : new Vector3(Mathf.Round(pos[j].x) ,Mathf.Round(pos[j].y),-1 );
					// When both checks hold, the piece steps back two recorded positions: from j=5
					// it ends on pos[3], and from j=1 it goes through pos[0] to scanPos.
					if(NewRay.flag){
						if(j == -1){
							t1.position = new Vector3(scanPos.x ,scanPos.y,-1);
						}
						else{
							j--;	
							t1.position = j == -1 ? new Vector3(scanPos.x ,scanPos.y,-1 ) : new Vector3(Mathf.Round(pos[j].x) ,Mathf.Round(pos[j].y),-1 );
						}
					}
					NewRay.doray = false;
				}
			}
			else{
				
				// Flag not set: keeps the x and y rounded above and only lowers z to -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1); 
				
				NewRay.doray = false;
			}
		}
	}
	
	/// <summary>
	/// Runs six frames after a release. For each pending group whose pairs all match, it plays the
	/// connect sound and moves the descendants of each H piece under the parent of that group's M
	/// piece. It also shows the descendants tagged Run and clears the group flag, so each group
	/// joins only once. When the last group clears, the completion block runs.
	/// </summary>
	void Join(){
		 
		// child starts as plane and ends as the parent of the last group joined in this call; the
		// completion block moves that parent's descendants.
		Transform child = plane ;
		JoiningFlag();
		JoiningFlag();
		
		if(hyd && FdR){

			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			
			child = ForJoin115.MdR.parent;
			
			// GetComponentsInChildren returns an array that includes the root, so the name check
			// skips the root, and reparenting inside the loop does not change the array being
			// walked.
			Transform[] childs = ForJoin115.HdR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.HdR.transform.name){
					// DetachChildren frees this transform's own children; they are in the same
					// array, so the loop also reparents them under child.
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			hyd = false;
			
			
		}
		
		if(cer && FeR && FbR && Fr4R){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			
			child = ForJoin115.MeR.parent;
			
			Transform[] childs = ForJoin115.HeR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.HeR.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			
			childs = ForJoin115.HbR.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.HbR.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			
			childs = ForJoin115.Hr4R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.Hr4R.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			cer = false;
		}
		
		if(ari && Fr5R){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			child = ForJoin115.Mr5R.parent;
			
			Transform[] childs = ForJoin115.Hr5R.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.Hr5R.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			ari = false;
			
		}
		
		if(cor && Fo1D && FoD){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			child = ForJoin115.Mo1D.parent;
			
			Transform[] childs = ForJoin115.Ho1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.Ho1D.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			
			childs = ForJoin115.HoD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.HoD.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			cor = false;
		}
		
		if( cra && Fa1D){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			child = ForJoin115.Ma1D.parent;
			
			Transform[] childs = ForJoin115.Ha1D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.Ha1D.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			cra = false;
		}
		
		if(gem && Fe2D && FiD){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			child = ForJoin115.Me2D.parent;
			
			Transform[] childs = ForJoin115.He2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.He2D.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			childs = ForJoin115.HiD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.HiD.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			gem = false;
		}
		
		if(aqu  && FqD && Fa3D && Fi2D ){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			child = ForJoin115.MqD.parent;
			
			Transform[] childs = ForJoin115.HqD.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.HqD.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					// This group's first piece shows descendants tagged RunL rather than Run.
					if(c.tag == "RunL"){
						c.renderer.enabled =true;
					}
				}
			}
			
			childs = ForJoin115.Ha3D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.Ha3D.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			
			childs = ForJoin115.Hi2D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.Hi2D.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			aqu = false;
		}
		
		if(leo  && Fe3D){
			count++;
			if(count < w1){
				audio.clip = connect;audio.Play();}
			
			child = ForJoin115.Me3D.parent;
			
			Transform[] childs = ForJoin115.He3D.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform c in childs){
				if(c.name != ForJoin115.He3D.transform.name){
					c.DetachChildren();
					
					c.parent = child;
					if(c.tag == "Run"){
						c.renderer.enabled =true;
					}
				}
			}
			leo = false;
		}
		
		// Completion: runs once, guarded by music, when no group is still pending.
		if(!hyd && !cer && !ari && !cor && !cra && !gem && !aqu && !leo  && music ){
			
			// Pinch zoom, the back control, BackClick and the other named controls are switched
			// off so the finished board cannot be changed.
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
			
			audio.clip = success;audio.Play();
			
				p.enabled = true ;
				p.renderer.enabled = true ;
				p1.enabled = true ;
				p1.renderer.enabled = true ;
				p2.enabled = true ;
				p2.renderer.enabled = true ;
				p3.enabled = true ;
				p3.renderer.enabled = true ;				
			
			//move child to mid...............
			Transform[] childs = child.transform.GetComponentsInChildren<Transform>();
			// Everything under the last joined parent, apart from mid itself, goes under mid,
			// which is then centred at x and y zero.
			foreach(Transform c in childs){
				if(c.name != mid.name){
					c.DetachChildren();
					c.parent = mid;
				}
			}
			mid.position = new Vector3(0 , 0 ,mid.position.z);	
			
			//do zoom effect.................
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0 , 0 ,plane.position.z);	
			
			//zoom effet assign
			light.SetBool("on",true);
			
			// Starts the 180-frame countdown in Update that shows LevelComplete.
			over = true;
			levelno = Application.loadedLevel + 1 ;
			
			// Same progress test as in Update: dowork is set only while LevelCount has not yet
			// passed this scene.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			
				FlurryManager.logEvent("Level "+lno);
			
			// The totals are read from PlayerPrefs here, before the query, so the continuation
			// works only with Parse objects and these copied ints. If the query task faults,
			// t.Result throws inside the continuation and nothing is saved.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").
				WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith (t => {
				
				ParseObject user = t.Result;
				
				user["total_coin_count"] = totalCoins;
				
				user["total_hint_used_count"] = totalHints;
				
				user.SaveAsync();
			});
		}
		
	}
	
	/// <summary>
	/// Recomputes the pair flags for groups still pending. A pair matches when its ForJoin115
	/// distance is under 0.6, the hit collider has the expected name, and the two pieces share
	/// exactly the same x (cor, cra, gem, aqu, leo) or the same y (hyd, cer, ari). Flags of joined
	/// groups keep their last value, which Join no longer reads.
	/// </summary>
	void JoiningFlag(){
		
		if(cor == true){
			// Example: Do1D of 0.4 with both x values at 3 sets Fo1D; a distance of exactly 0.6
			// fails.
			if(ForJoin115.Do1D < 0.6 && ForJoin115.Ho1D.collider.name == ("r1")){
				// An exact float comparison can hold because ObjEnded rounds released pieces to
				// whole units.
				if(ForJoin115.Ho1D.collider.transform.position.x == ForJoin115.Mo1D.position.x){
					Fo1D = true;
				}
				else{ Fo1D = false;}
			}
			else{ Fo1D = false;}
			if(ForJoin115.DoD < 0.6 && ForJoin115.HoD.collider.name == ("n")){
				if(ForJoin115.HoD.collider.transform.position.x == ForJoin115.MoD.position.x){
					FoD = true;
				}
				else{ FoD = false;}
			}
			else{ FoD = false;}
		}
		
		
		if(cra == true){
			if(ForJoin115.Da1D < 0.6 && ForJoin115.Ha1D.collider.name == ("t")){
				if(ForJoin115.Ha1D.collider.transform.position.x == ForJoin115.Ma1D.position.x){
					Fa1D = true;
				}
				else{ Fa1D = false;}
			}
			else{ Fa1D = false;}
		}
		
		
		if(gem == true){
			if(ForJoin115.De2D < 0.6 && ForJoin115.He2D.collider.name == ("m")){
				if(ForJoin115.He2D.collider.transform.position.x == ForJoin115.Me2D.position.x){
					Fe2D = true;
				}
				else{ Fe2D = false;}
			}
			else{ Fe2D = false;}
			if(ForJoin115.DiD < 0.6 && ForJoin115.HiD.collider.name == ("n1")){
				if(ForJoin115.HiD.collider.transform.position.x == ForJoin115.MiD.position.x){
					FiD = true;
				}
				else{ FiD = false;}
			}
			else{ FiD = false;}
		}
		
		
		if(aqu == true){
			if(ForJoin115.DqD < 0.6 && ForJoin115.HqD.collider.name == ("u")){
				if(ForJoin115.HqD.collider.transform.position.x == ForJoin115.MqD.position.x){
					FqD = true;
				}
				else{ FqD = false;}
			}
			else{ FqD = false;}
			if(ForJoin115.Da3D < 0.6 && ForJoin115.Ha3D.collider.name == ("r6")){
				if(ForJoin115.Ha3D.collider.transform.position.x == ForJoin115.Ma3D.position.x){
					Fa3D = true;
				}
				else{ Fa3D = false;}
			}
			else{ Fa3D = false;}
			if(ForJoin115.Di2D < 0.6 && ForJoin115.Hi2D.collider.name == ("u1")){
				if(ForJoin115.Hi2D.collider.transform.position.x == ForJoin115.Mi2D.position.x){
					Fi2D = true;
				}
				else{ Fi2D = false;}
			}
			else{ Fi2D = false;}
		}
		
		
		if(leo == true){
			if(ForJoin115.De3D < 0.6 && ForJoin115.He3D.collider.name == ("o2")){
				if(ForJoin115.He3D.collider.transform.position.x == ForJoin115.Me3D.position.x){
					Fe3D = true;
				}
				else{ Fe3D = false;}
			}
			else{ Fe3D = false;}
		}
		
		
		// From this group on, pieces line up on y instead of x.
		if(hyd == true){
			if(ForJoin115.DdR < 0.6 && ForJoin115.HdR.collider.name == ("r")){
				if(ForJoin115.HdR.collider.transform.position.y == ForJoin115.MdR.position.y){
					FdR = true;
				}
				else{ FdR = false;}
			}
			else{ FdR = false;}
		}
		
		
		if(cer == true){
			if(ForJoin115.DeR < 0.6 && ForJoin115.HeR.collider.name == ("r2")){
				if(ForJoin115.HeR.collider.transform.position.y == ForJoin115.MeR.position.y){
					FeR = true;
				}
				else{ FeR = false;}
			}
			else{ FeR = false;}
			if(ForJoin115.DbR < 0.6 && ForJoin115.HbR.collider.name == ("e2")){
				if(ForJoin115.HbR.collider.transform.position.y == ForJoin115.MbR.position.y){
					FbR = true;
				}
				else{ FbR = false;}
			}
			else{ FbR = false;}
			if(ForJoin115.Dr4R < 0.6 && ForJoin115.Hr4R.collider.name == ("u")){
				if(ForJoin115.Hr4R.collider.transform.position.y == ForJoin115.Mr4R.position.y){
					Fr4R = true;
				}
				else{ Fr4R = false;}
			}
			else{ Fr4R = false;}
		}
		
		
		if(ari == true){
			if(ForJoin115.Dr5R < 0.6 && ForJoin115.Hr5R.collider.name == ("i3")){
				if(ForJoin115.Hr5R.collider.transform.position.y == ForJoin115.Mr5R.position.y){
					Fr5R = true;
				}
				else{ Fr5R = false;}
			}
			else{ Fr5R = false;}
		}
	}
}

using UnityEngine;
using Parse;
public class MyTouch88 : MonoBehaviour {
	
	
	/// <summary>
	/// Each static flag stays true while its word is still unjoined. The level is complete once all
	/// seven are false.
	/// </summary>
	public static  bool mut, tom, cer, yea, pea, gra, pot;
	int i = -1;
	private bool FuR, Ft2R, Fe2R, Fe3R, FlR, Fo1R, Fa3R,FeD,Fe1D, FnD, Fa4D, Fo2D, Fa5D;
	private int j;
	private bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3[] pos =  new Vector3[5000];
	Vector3 TempPos, q;
	/// <summary>
	/// The connect sound plays only while count is below w1. count is raised before the test, so
	/// joins 1 to 6 play it, and a seventh join is left to the success sound.
	/// </summary>
	int w1=7;
	Vector3 Border;
	float l;
	Transform t;
		
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	public static bool over, work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count = 0;
	int wait = 0;
	bool w;
	
	public AudioClip connect;
	public AudioClip success;
	
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin=0;
	
	
	
	// Use this for initialization
	void Start () {		
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
          
		// The statics keep their values across scene loads, so every load must set all words back
		// to pending here.
		mut = tom = cer = yea = pea = gra = pot = true;
		FuR = Ft2R = Fe2R = Fe3R = FlR = Fo1R = Fa3R = FeD = Fe1D = FnD = Fa4D = Fo2D = Fa5D = false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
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
		light.SetBool("on", false);
		over = false;
		timer = 0;
		work = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Coins are paid only the first time a level is finished. For example, on level 3 with
		// LevelCount 3, the player gains 5 coins and LevelCount becomes 4. A replay fails the test
		// because 4 > 3.
		if(soldavik_demo.incr_coin==true){
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel ){
				coin=coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin=false;
		}
		
		// Every touch end sets w. Join then runs on the sixth frame after release, once ObjEnded
		// has snapped the piece.
		if(w){
			wait++;
		}
		
		if(wait > 5){
			Join ();
			wait = 0;
			w = false;
		}
		
		if(over){
			timer++;
		}
		
		// The completion screen opens 181 frames after the level is solved, about three seconds at
		// 60 fps.
		if(timer > 180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd = true;
		}
		
		int noOfTouches = Input.touchCount;
		// Dragging is re-armed only when no finger is touching. Lifting one finger of a two-finger
		// pinch therefore does not start a drag.
		if (noOfTouches == 0) {
            mov = true;
        }
		if (noOfTouches >= 2) {
			mov = false;
		}
		// Touch handling stops once every word is joined.
		if (mut || tom || cer || yea || pea || gra || pot)
		{
			if (mov && work && noOfTouches == 1)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hitInfo;
					g = null;
					if (Physics.Raycast(ray,out hitInfo)){
						g = hitInfo.collider.gameObject;
						// The board edges and menu buttons are never dragged.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" &&
							g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" &&
							g.name != "replay" && g.name != "play"){
							
							
							t = g.transform.parent;//Get current object
							// Each new drag starts with an empty path.
							i = j = -1; //Reset Arrays
							
							print(t.name);
							
							// UI panels keep their position when touched; only puzzle pieces go to
							// ObjBegan.
							if(t.name == "Pause" ||  t.name == "LevelComplete" || t.name == "Camera"
								|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}else{
								// A z of -2 lifts the dragged piece above the others while it
								// moves.
								t.position = new Vector3( t.position.x, t.position.y, -2f);//Place on top
								ObjBegan(t);
							}
						}
						// Touching the board surface drags its parent, which ObjMove identifies by
						// the name "GameObject".
						if(g.name == "Plane"){
							t = g.transform.parent;//Get current object
							
							ObjBegan(t);
						}
						
					}
				}
				// Moved, Stationary and Ended all act on the g and t picked up when the touch
				// began.
				if (g != null && touch.phase == TouchPhase.Moved) {
					if(g.name != "Plane" && g.name != "L" && g.name != "B" &&
							g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" &&
							g.name != "replay" && g.name != "play"){
					
						if(t.name == "Pause" ||  t.name == "LevelComplete" || t.name == "Camera"
							|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}else{
							t.position = new Vector3( t.position.x, t.position.y, -2f);//Place on top
							
							ObjMove(t);
						}
					}
					if(g.name == "Plane"){
						ObjMove(t);
					}
				}
				if (g != null && touch.phase == TouchPhase.Stationary) {
					if(g.name != "Plane" && g.name != "L" && g.name != "B" &&
							g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" &&
							g.name != "replay" && g.name != "play"){
					
						if(t.name == "Pause" ||  t.name == "LevelComplete" || t.name == "Camera"
							|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}else{			
							t.position = new Vector3( t.position.x, t.position.y, -2f);//Place on top
							
							ObjMove(t);
						}
					}
					if(g.name == "Plane"){
						ObjMove(t);
					}
				}
				if (g != null && touch.phase == TouchPhase.Ended) {
					if(g.name != "Plane" && g.name != "L" && g.name != "B" &&
							g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" &&
							g.name != "replay" && g.name != "play"){
					
						if(t.name == "Pause" ||  t.name == "LevelComplete" || t.name == "Camera"
							|| t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}else{
							t.position = new Vector3( t.position.x, t.position.y, -2f);//Place on top
							ObjEnded(t);
						}
					}
					if(g.name == "Plane"){
						ObjEnded(t);
					}
					w = true;
				}
			}
		}
	}
	
	/// <summary>
	/// The offset between the object and the touch point, taken at the object's own screen depth,
	/// keeps the object from jumping to centre under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
	}
	/// <summary>
	/// The board's pan limits widen as the camera zooms in (a smaller orthographicSize). At size 15
	/// the board is pinned to 0,0; at size 12.5 it may move between -3 and 3 on both axes. Outside
	/// 8 to 15 no branch matches and the board stays where it is.
	/// </summary>
	void ObjMove(Transform t1)
	{
		
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		if(t1.name == "GameObject"){ //Check for Plane
			
			
			//Clamp the Plane position
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <=15){
			if(curPos.x>0) curPos.x=0;
				if(curPos.x< -0) curPos.x= -0 ;
				if(curPos.y>0) curPos.y=0;
				if(curPos.y< -0)curPos.y= -0;
			t1.position = curPos;//Plane moves
			}	
			if(camera.orthographicSize >=14 && camera.orthographicSize <=14.4){
			if(curPos.x>1) curPos.x=1;
				if(curPos.x< -1) curPos.x= -1 ;
				if(curPos.y>1) curPos.y=1;
				if(curPos.y< -1)curPos.y= -1;
			t1.position = curPos;//Plane moves
			}
			if(camera.orthographicSize >=13 && camera.orthographicSize <14){
			if(curPos.x>2) curPos.x=2;
				if(curPos.x< -2) curPos.x= -2 ;
				if(curPos.y>2) curPos.y=2;
				if(curPos.y< -2) curPos.y= -2;
			t1.position = curPos;//Plane moves
			}
			if(camera.orthographicSize >=12 && camera.orthographicSize <13){
			
			if(curPos.x>3) curPos.x=3;
				if(curPos.x< -3) curPos.x= -3 ;
				if(curPos.y>3) curPos.y=3;
				if(curPos.y< -3) curPos.y= -3;
			t1.position = curPos;//Plane moves
			}
			if(camera.orthographicSize >=11 && camera.orthographicSize <12){
			if(curPos.x>3) curPos.x=3;
				if(curPos.x< -3) curPos.x= -3 ;
				if(curPos.y>4) curPos.y=4;
				if(curPos.y < -4) curPos.y= -4;
			t1.position = curPos;//Plane moves
			}
			if(camera.orthographicSize >=10 && camera.orthographicSize <11){
			if(curPos.x>4) curPos.x=4;
				if(curPos.x< -4) curPos.x= -4 ;
				if(curPos.y>5) curPos.y=5;
				if(curPos.y< -5) curPos.y= -5;
			t1.position = curPos;//Plane moves
			}
			if(camera.orthographicSize >=9 && camera.orthographicSize <10){
			if(curPos.x>4) curPos.x=4;
				if(curPos.x< -4) curPos.x= -4 ;
				if(curPos.y>6) curPos.y=6;
				if(curPos.y < -6) curPos.y= -6;
			t1.position = curPos;//Plane moves
			}
			if(camera.orthographicSize >=8 && camera.orthographicSize <9){
			if(curPos.x>5) curPos.x=5;
				if(curPos.x< -5) curPos.x= -5 ;
				if(curPos.y>7) curPos.y=7;
				if(curPos.y< -7) curPos.y= -7;
			t1.position = curPos;//Plane moves
			}
			
		}else{
			t1.position = curPos;//Move Color Block
			// A path is recorded only while NewRay.flag is clear. A new entry is appended only
			// when the position differs from the last one, and j follows the newest index for
			// ObjEnded to walk back from.
			if(!NewRay.flag){
			if (i == -1){ //Condition for starting Array
				i++;
				TempPos = t1.position;
				pos[i] = TempPos;
			}else if(t1.position != TempPos){//Condition for adding Values to Array
				i++;//Increment every time object moves to a different grid
				TempPos = t1.position;
				pos[i] = TempPos; //Add to Array if object changes position, to avoid null array values and errors
			}
			j = i;
			}
			
			// Join flags are refreshed on every move, not only on release.
			JoiningFlag();
		}
	}
	
	
	/// <summary>
	/// The board snaps to whole units. For a piece, the result depends on NewRay.flag: with it set,
	/// the piece is pulled back along the path recorded in ObjMove; without it, the piece is
	/// rounded to the grid.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x1, y1;
		x1 = Mathf.Round(t1.position.x); // Round Object position so that it stops on grid
		y1 = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject"){
			t1.position = new Vector3(x1,y1,t1.position.z);//Fit Plane in Camera range and not beyond it
		}
		if(t1.name != "GameObject" ){	
			/*******Ray Removal*********/
			if(NewRay.flag){
				if(j == -1){	//Check for first array value null and stops the objects being placed below the board
					t1.position = TempPos;
					}else{			//If array value not null object travels on its own path
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -2f);  
					
				}
				
			}else{		//If current object not a ray stop it wherever its currently after rounding off to grid
				
				t1.position = new Vector3(x1,y1, -2f);  
			}
			
			/*******Ray Removal*********/
			if(NewRay.flag){
				if(j == -1){	//Check for first array value null and stops the objects being placed below the board
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
					}else{			//If array value not null object travels on its own path
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1f);  
					if(NewRay.flag){			//Clear extended ray
						if(j == -1){		//Check for first array value null and stops the objects being placed below the board
							t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
							}else{			//If array value not null object travels on its own path
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1f); 
							 
						}
					}
					NewRay.doray = false;
					}
				
			}else{			//If current object not a ray stop it wherever its currently after rounding off to grid
				t1.position = new Vector3(t1.position.x,t.position.y, -1f);  
				NewRay.doray = false;
			}
			/*******Ray Removal*********/
		}
	}
	
	/// <summary>
	/// Each word whose pieces are all flagged is joined once, and its flag is then cleared so its
	/// block never runs again. TempP ends up as the parent of the last word joined in this call.
	/// </summary>
	void Join(){
		Transform TempP = plane;
		JoiningFlag();
		JoiningFlag();
		//-------Mut-----------//
		if(mut && FuR && Ft2R ){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.MuR.parent;
			
			// GetComponentsInChildren also returns the holder itself, and the name check skips it.
			foreach (Transform g in ForJoin88.HuR.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.HuR.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						g.renderer.enabled = true;
					}
				}
			}
			
			foreach (Transform g in ForJoin88.Ht2R.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.Ht2R.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						g.renderer.enabled = true;
					}
				}
			}
			
			mut = false;
		
		}
		
		//-------tom-----------//
		if(tom && Fo1R && Fa3R ){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.Mo1R.parent;
			
			
			foreach (Transform g in ForJoin88.Ho1R.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.Ho1R.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			foreach (Transform g in ForJoin88.Ha3R.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.Ha3R.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			tom = false;
		
		}
		
		//-------cer-----------//
		if(cer && Fe2R && Fe3R && FlR){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.Me2R.parent;
			foreach (Transform g in ForJoin88.He2R.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.He2R.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			foreach (Transform g in ForJoin88.He3R.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.He3R.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			foreach (Transform g in ForJoin88.HlR.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.HlR.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			cer = false;
		
		}
		
		//-------yea-----------//
		if(yea && FeD){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.MeD.parent;
			foreach (Transform g in ForJoin88.HeD.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.HeD.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					// This word and pea use different tags (RunU, RunD, RunL) from the others.
					if(g.tag == "RunU"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			yea = false;
		
		}
		
		//-------pea-----------//
		if(pea && Fe1D && FnD){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.Me1D.parent;
			foreach (Transform g in ForJoin88.He1D.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.He1D.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "RunD"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			foreach (Transform g in ForJoin88.HnD.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.HnD.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "RunL"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			pea = false;
		
		}
		
		//-------gra-----------//
		if(gra && Fa4D){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.Ma4D.parent;
			foreach (Transform g in ForJoin88.Ha4D.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.Ha4D.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			gra = false;
		
		}
		
		//-------pot-----------//
		if(pot && Fo2D && Fa5D){
		count++;
		if(count<w1){
		audio.clip = connect;
		audio.Play();
		}
		TempP = ForJoin88.Mo2D.parent;
			foreach (Transform g in ForJoin88.Ho2D.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name != ForJoin88.Ho2D.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			foreach (Transform g in ForJoin88.Ha5D.transform.GetComponentsInChildren<Transform>()) { //Detach childern
				if(g.name !=ForJoin88.Ha5D.transform.name){
					g.DetachChildren();//Detach it
					g.parent = TempP;//Reparent to previous childern parents parents
					if(g.tag == "Run"){//if Color texture rendering on
						
						g.renderer.enabled = true;
					}
				}
			}
			
			pot = false;
		
		}
		
		
		// music is flipped here, so the completion sequence runs only once per load.
		if(mut == false && tom == false && cer == false && yea == false && pea == false && gra == false && pot == false && music){
			
			
			
			// Pinch zoom and the back handler are switched off and the HUD buttons hidden, so the
			// finished board cannot be disturbed.
			pinch = GetComponent<PinchZoom>();//Disable script	
			pinch.enabled = false;
			music = !music;	
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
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
	    
			// The pieces under the final word's parent are regrouped under mid so the whole answer
			// can be centred in one move. mid itself is skipped by name.
			foreach (Transform g in TempP.transform.GetComponentsInChildren<Transform>()) { //Detach grids from parents for center stage
				if(g.name != mid.transform.name){
					g.DetachChildren();
					g.parent = mid;
				}
			}
			
    	
    	
    	// The result is centred at zoom 12 with the board back at the origin.
    	mid.position = new Vector3(0f, 0f, mid.position.z);
    	camera.orthographicSize = 12f;
    	plane.position = new Vector3(0f, 0f, plane.position.z);
    	
    	light.SetBool("on", true);
    	over = true;
    	
    	levelno=Application.loadedLevel+1;
		// This uses the same first-completion test as the coin award, so replays do not set
		// dowork.
		if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ){
			soldavik_demo.dowork =true;
				
			}
    	
    	FlurryManager.logEvent("Level "+lno);
			// The first row matching the current user's name gets the device's coin and hint
			// totals. These are read on the main thread before the query is sent.
			var query=ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
							
							query.FirstAsync().ContinueWith(t => {
									ParseObject parobl=t.Result;
											
											parobl["total_coin_count"] = totalCoins;
											parobl["total_hint_used_count"] = totalHints;
											parobl.SaveAsync();
											
											});
    	}
		
		
		
	}
	
	/// <summary>
	/// A piece counts as joined only when its ForJoin88 distance is under 0.6, the collider it hit
	/// has the expected name, and one coordinate matches exactly: x for the D pieces, y for the R
	/// pieces. Exact float equality works only because ObjEnded snaps pieces to whole units.
	/// </summary>
	void JoiningFlag(){
	
		//-------yea-----------//
		if(yea){
				// Each flag is recomputed on every call, so dragging a piece away clears it again.
				// Once a word has joined, its block is skipped and its flags keep their last
				// value.
				if((ForJoin88.DeD < .6) && (ForJoin88.HeD.collider.name =="a")){
					
					if(ForJoin88.HeD.collider.transform.position.x == ForJoin88.MeD.position.x){//Joining check for Even grid
					FeD = true;
					
					}else{
					FeD = false;
					
					}
				}else{FeD = false;}
			
		}
		
		
		//-------pea-----------//
		if(pea){
		
			if((ForJoin88.De1D < .6) && (ForJoin88.He1D.collider.name =="a1")){
					
				if(ForJoin88.He1D.collider.transform.position.x == ForJoin88.Me1D.position.x){//Joining check for Odd grid
				Fe1D = true;
				
				}else{
				Fe1D = false;
				
				}
			}else{Fe1D = false;}
			
			if((ForJoin88.DnD < .6) && (ForJoin88.HnD.collider.name =="u1")){
					
				if(ForJoin88.HnD.collider.transform.position.x == ForJoin88.MnD.position.x){//Joining check for even grid
				FnD = true;
				
				}else{
				FnD = false;
				
				}
			}else{FnD = false;}
		
		}
		
		//-------gra-----------//
		if(gra){
			
			if((ForJoin88.Da4D < .6) && (ForJoin88.Ha4D.collider.name =="i")){
					
				if(ForJoin88.Ha4D.collider.transform.position.x == ForJoin88.Ma4D.position.x){//Joining check for Odd grid
				Fa4D = true;
				
				}else{
				Fa4D = false;
				
				}
			}else{Fa4D = false;}
		
		}	
		
		//-------pot-----------//
		if(pot){
			if((ForJoin88.Do2D < .6) && (ForJoin88.Ho2D.collider.name =="t4")){
					
				if(ForJoin88.Ho2D.collider.transform.position.x == ForJoin88.Mo2D.position.x){//Joining check for even grid
				Fo2D = true;
				
				}else{
				Fo2D = false;
				
				}
			}else{Fo2D = false;}
			
			if((ForJoin88.Da5D < .6) && (ForJoin88.Ha5D.collider.name =="t5")){
					
				if(ForJoin88.Ha5D.collider.transform.position.x == ForJoin88.Ma5D.position.x){//Joining check for even grid
				Fa5D = true;
				
				}else{
				Fa5D = false;
				
				}
			}else{Fa5D = false;}
		
		}	
		
		//-------mut-----------//
		if(mut){
			if((ForJoin88.DuR < .6) && (ForJoin88.HuR.collider.name =="t")){
					
				if(ForJoin88.HuR.collider.transform.position.y == ForJoin88.MuR.position.y){//Joining check for even grid
				FuR = true;
				
				}else{
				FuR = false;
				
				}
			}else{FuR = false;}
			
			if((ForJoin88.Dt2R < .6) && (ForJoin88.Ht2R.collider.name =="o")){
				
				if(ForJoin88.Ht2R.collider.transform.position.y == ForJoin88.Mt2R.position.y){//Joining check for even grid
				Ft2R = true;
				
				}else{
				Ft2R = false;
				
				}
			}else{Ft2R = false;}
		
		}	
		
		//-------tom-----------//
		if(tom){
			if((ForJoin88.Do1R < .6) && (ForJoin88.Ho1R.collider.name =="m1")){
					
				if(ForJoin88.Ho1R.collider.transform.position.y == ForJoin88.Mo1R.position.y){//Joining check for even grid
				Fo1R = true;
				
				}else{
				Fo1R = false;
				
				}
			}else{Fo1R = false;}
			
			if((ForJoin88.Da3R < .6) && (ForJoin88.Ha3R.collider.name =="t3")){
					
				if(ForJoin88.Ha3R.collider.transform.position.y == ForJoin88.Ma3R.position.y){//Joining check for even grid
				Fa3R = true;
				
				}else{
				Fa3R = false;
				
				}
			}else{Fa3R = false;}
		
		}	
		
		//-------cer-----------//
		if(cer){
			if((ForJoin88.De2R < .6) && (ForJoin88.He2R.collider.name =="r")){
					
				if(ForJoin88.He2R.collider.transform.position.y == ForJoin88.Me2R.position.y){//Joining check for even grid
				Fe2R = true;
				
				}else{
				Fe2R = false;
				
				}
			}else{Fe2R = false;}
			
			if((ForJoin88.De3R < .6) && (ForJoin88.He3R.collider.name =="a2")){
					
				if(ForJoin88.He3R.collider.transform.position.y == ForJoin88.Me3R.position.y){//Joining check for even grid
				Fe3R = true;
				
				}else{
				Fe3R = false;
				
				}
			}else{Fe3R = false;}
			
			if((ForJoin88.DlR < .6) && (ForJoin88.HlR.collider.name =="s1")){
					
				if(ForJoin88.HlR.collider.transform.position.y == ForJoin88.MlR.position.y){//Joining check for odd grid
				FlR = true;
				
				}else{
				FlR = false;
				
				}
			}else{FlR = false;}
		
		}
		
	}
}

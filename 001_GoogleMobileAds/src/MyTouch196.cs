using UnityEngine;
using Parse;

public class MyTouch196 : MonoBehaviour {

	//to the checking condition
	public static bool mec,ele,che,ecal,civ;//if ray flag is false we join the parent

	//for ray object in left join total 5 individual ray objects.
	bool Fe1R,FaR,Fc1R,Fl2R,Fc4R,FoR,Fi2R,Fe4R,Fi4R,Fe1D,FtD,Fc3D,FvD;

	int j,w1=5;
	int i=-1;

	bool  music;
	bool isdown;

	//General purpose
	Vector3 scanPos;//current pos
	Vector3 offset;//A vector for position to offset mouse point to object point
	Vector3  screenPoint;//worldToScreenPoint(scanPoint) for z
	Vector3 TempPos;//after scan only get the pos
	Vector3[] pos = new Vector3[5000];

	Vector3 q;

	//for borders of the board.
	Vector3 Border;

	float   l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;//for the play sound if it is executed upper w1
	int wait;
	bool w;

	public AudioClip connect,success;

	GameObject back;
	GameObject hcoin,bulb,rajmudra;

	int lno;
	int coin;

	void Start(){

		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();

		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
			
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
         
        mec  =ele =che= ecal = civ = true;//if ray flag is false we join the parent

        Fe1R = FaR = Fc1R = Fl2R = Fc4R = FoR = Fi2R = Fe4R = Fi4R = Fe1D = FtD = Fc3D = FvD = false;

        music = true;

        lno = Application.loadedLevel;
        print(lno);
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
		over = false;//for the rotate the level complete sign
		timer = 0;
		work = true;
        
		}

	void Update () {
		if (soldavik_demo.incr_coin==true){
			levelno = Application.loadedLevel + 1;


			coin = PlayerPrefs.GetInt("coins");

			// LevelCount holds the next level to unlock, so coins are given only when it is not
			// above the current level index. Setting it to loadedLevel + 1 makes a replay of this
			// level skip the 5 coin reward.
			if(PlayerPrefs.GetInt("LevelCount")<=(Application.loadedLevel)){//to check level already complete.for add coin
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);//to increase it
				//update the count
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			// Reset at once so the reward is applied once per raise of the flag rather than every
			// frame.
			soldavik_demo.incr_coin=false;
		}
		if (w==true) {
			wait++;
		}
		// Join runs about six frames after a touch ends (w is set on Ended, wait must pass 5), so
		// ObjEnded's snapped positions are in place before JoiningFlag compares coordinates.
		if (wait > 5) {//it is for the join the line when catch the object from left side
			Join();
			wait = 0;
			w=false;
		}
		if (over == true) {
			timer++;
		}
		// timer counts frames, not seconds: 180 frames is roughly three seconds at 60 fps. work is
		// set false here so dragging stops once the level complete sign shows.
		if (timer > 180) {//it is for when the game over then we take the wait to show the level complete.
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;//Add the ad here.
		}
		
		int touchcount = Input.touchCount;
		if (touchcount == 0) {
			mov = true;
		}
		// Two or more fingers are left to pinch zoom; mov stays false until all fingers lift, so a
		// leftover single touch does not drag a piece.
		if (touchcount >= 2) {
			mov = false;
		}
		
		// Input is handled only while at least one of the five groups is still unjoined; once all
		// five are false, touches are ignored for the rest of the level.
		if (mec == false && ele == false && che == false && ecal == false && civ == false) {//it is for the working of to first 5 child
		}
		else {
			if (mov == true && work == true && touchcount  == 1) {
				Touch t1 = Input.GetTouch(0);
				if (t1.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay(t1.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast(ray,out hit)) {
						g = hit.collider.gameObject;
						// Board edges, the plane and menu buttons are not draggable pieces; only
						// their parent, or the plane's parent, gets moved.
						if(g.name != "Plane"&& g.name != "L"&& g.name != "B"&& g.name != "U"&& g.name != "R"&& g.name != "levels"&& g.name != "next"&& g.name != "replay"&& g.name != "play"){//for this we check world to screen at only fix 
							t = g.transform.parent;
							i = -1;
							j = -1;
						 print(t.name);
							// UI parents are written back unchanged, so tapping them never moves
							// them or starts a drag.
							if(t.name == "Pause" || t.name== "LevelComplete"|| t.name =="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" ||t.name=="loading"){
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else{
								// z of -2 lifts the dragged piece in front of the resting pieces
								// at z -1 while it moves.
								t.position = new Vector3(t.position.x, t.position.y, -2);
								ObjBegan(t);
							}
						}
						if(g.name == "Plane"){//for the begin and end phase the objbegin the call is same
							t = g.transform.parent;//for get the pos of the 
							ObjBegan(t);
						}
					}
				}
				// Moved, Stationary and Ended reuse g and t from the Began frame, so a touch that
				// began off any collider finds g null and is skipped.
				if (g != null && t1.phase == TouchPhase.Moved) {
					//here we check all condition for only 12 content not for the scen like A general 
					if(g.name != "Plane"&& g.name != "L"&& g.name != "B"&& g.name != "U"&& g.name != "R"&& g.name != "levels"&& g.name != "next"&& g.name != "replay"&& g.name != "play"){
						if(t.name == "Pause" || t.name== "LevelComplete"|| t.name =="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" ||t.name=="loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else{
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjMove(t);
						}
					}
					if (g.name == "Plane") {
						ObjMove(t);
					}
				}
				if (g != null && t1.phase == TouchPhase.Stationary) {
					if(g.name != "Plane"&& g.name != "L"&& g.name != "B"&& g.name != "U"&& g.name != "R"&& g.name != "levels"&& g.name != "next"&& g.name != "replay"&& g.name != "play"){
						if(t.name == "Pause" || t.name== "LevelComplete"|| t.name =="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint" ||t.name=="ref"||t.name=="loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else{
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjMove(t);
						}
					}
					if (g.name == "Plane") {
						ObjMove(t);
					}
				}
				if (g != null && t1.phase == TouchPhase.Ended) {
					if(g.name != "Plane"&& g.name != "L"&& g.name != "B"&& g.name != "U"&& g.name != "R"&& g.name != "levels"&& g.name != "next"&& g.name != "replay"&& g.name != "play"){
						if(t.name == "Pause" || t.name== "LevelComplete"|| t.name =="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint" ||t.name=="ref"||t.name=="loading"){
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else{
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjEnded(t);
						}
					}
					if (g.name == "Plane") {
						ObjEnded(t);
					}
					w = true;
				}
			}
		}
	}

	//start or first call
	void ObjBegan(Transform t1){
		scanPos = t1.position;//it is a scan of point means which pos is choose now
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);//get the z valu of the object pos
		// offset keeps the grab point under the finger, so the piece does not jump to center on
		// the touch point. screenPoint.z keeps the depth of the object for the screen to world
		// conversion.
		offset =scanPos- Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));//we can get the diff between the object's transform and mouse position
		
		
		TempPos = t1.position;
		if(t1.name != "GameObject"){
			
		}
		
	}

	//call every frame means while getting touch
	void ObjMove(Transform t1){
		Vector3 curPos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);//it is same as the offset with screenpoint 
		Vector3 curWorldPos = Camera.main.ScreenToWorldPoint(curPos) + offset;//it is for the mouse pos with offset that is where is the object
		if (t1.name == "GameObject") {
			// The pan limit grows as the camera zooms in. Example: size 12.5 allows x and y in
			// -3..3, size 8.5 allows x -5..5 and y -7..7; at size 14.4 to 15 the board is pinned
			// at 0,0. Sizes above 15 or below 8 match no band, and the board does not move.
			if(this.camera.orthographicSize > 14.4f && this.camera.orthographicSize <= 15.0f) {//for level1 move all sides under the 0
				if(curWorldPos.x > 0){
					curWorldPos.x = 0;
				}
				if(curWorldPos.x < -0){
					curWorldPos.x = -0;
				}
				if(curWorldPos.y > 0){
					curWorldPos.y = 0;
				}
				if(curWorldPos.y < -0){
					curWorldPos.y = -0;
				}
				t1.position = curWorldPos;
			}
			// 14.4 falls in both this band and the one above; the later band wins, so 14.4 clamps
			// to -1..1.
			if(this.camera.orthographicSize >= 14.0f && this.camera.orthographicSize <= 14.4f) {
				if(curWorldPos.x > 1){
					curWorldPos.x = 1;
				}
				if(curWorldPos.x < -1){
					curWorldPos.x = -1;
				}
				if(curWorldPos.y > 1){
					curWorldPos.y = 1;
				}
				if(curWorldPos.y < -1){
					curWorldPos.y = -1;
				}
				t1.position = curWorldPos;
			}
			if(this.camera.orthographicSize >= 13.0f && this.camera.orthographicSize < 14.0f) {
				if(curWorldPos.x > 2){
					curWorldPos.x = 2;
				}
				if(curWorldPos.x < -2){
					curWorldPos.x = -2;
				}
				if(curWorldPos.y > 2){
					curWorldPos.y = 2;
				}
				if(curWorldPos.y < -2){
					curWorldPos.y = -2;
				}
				t1.position = curWorldPos;
			}
			if(this.camera.orthographicSize >= 12.0f && this.camera.orthographicSize < 13.0f) {
				if(curWorldPos.x > 3){
					curWorldPos.x = 3;
				}
				if(curWorldPos.x < -3){
					curWorldPos.x = -3;
				}
				if(curWorldPos.y > 3){
					curWorldPos.y = 3;
				}
				if(curWorldPos.y < -3){
					curWorldPos.y = -3;
				}
				t1.position = curWorldPos;
			}
			if(this.camera.orthographicSize >= 11.0f && this.camera.orthographicSize < 12.0f) {
				if(curWorldPos.x > 3){
					curWorldPos.x = 3;
				}
				if(curWorldPos.x < -3){
					curWorldPos.x = -3;
				}
				if(curWorldPos.y > 4){
					curWorldPos.y = 4;
				}
				if(curWorldPos.y < -4){
					curWorldPos.y = -4;
				}
				t1.position = curWorldPos;
			}
			if(this.camera.orthographicSize >= 10.0f && this.camera.orthographicSize < 11.0f) {
				if(curWorldPos.x > 4){
					curWorldPos.x = 4;
				}
				if(curWorldPos.x < -4){
					curWorldPos.x = -4;
				}
				if(curWorldPos.y > 5){
					curWorldPos.y = 5;
				}
				if(curWorldPos.y < -5){
					curWorldPos.y = -5;
				}
				t1.position = curWorldPos;
			}
			if(this.camera.orthographicSize >= 9.0f && this.camera.orthographicSize < 10.0f) {
				if(curWorldPos.x > 4){
					curWorldPos.x = 4;
				}
				if(curWorldPos.x < -4){
					curWorldPos.x = -4;
				}
				if(curWorldPos.y > 6){
					curWorldPos.y = 6;
				}
				if(curWorldPos.y < -6){
					curWorldPos.y = -6;
				}
				t1.position = curWorldPos;
			}
			if(this.camera.orthographicSize >= 8.0f && this.camera.orthographicSize < 9.0f) {
				if(curWorldPos.x > 5){
					curWorldPos.x = 5;
				}
				if(curWorldPos.x < -5){
					curWorldPos.x = -5;
				}
				if(curWorldPos.y > 7){
					curWorldPos.y = 7;
				}
				if(curWorldPos.y < -7){
					curWorldPos.y = -7;
				}
				t1.position = curWorldPos;
			}
		}
		else {
			t1.position = curWorldPos;
			
			//Ray.Flag is he part of ray is false means these part of the capture in the ray
			//if Ray.flag true means these part is in the path of the Ray.
			if (NewRay.flag == false) {
				if (i == -1) {
					i = i + 1;//this is for the first position
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else {//move means not the first position
					if (t1.position != TempPos) {
						i = i + 1;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
				}
				// j records the last logged free position; it is -1 only when the drag never left
				// the ray path.
				j = i;//for the possition in which scne or which path we scan path is one thing we assign index
			}
			//at this part we check the condition when we catch any object means this JoiningFlag function can be call after we scan the plan is true

			JoiningFlag();
		}
			
	}

	//at the end
	void ObjEnded(Transform t1){
		// Pieces and the board snap to whole units on release, which is why JoiningFlag can test
		// positions with exact float equality.
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3(x,y,t1.position.z);
		}
		if (t1.name != "GameObject") {
			//because this flag true so we set the the position
			if (NewRay.flag == true) {
				// On release inside the ray path the piece goes back along the log: with no log it
				// returns to the drag start, otherwise it steps back one or two logged entries to
				// leave the path. When j reaches -1 at either step back, it returns to the drag
				// start.
				if (j == -1) {
					t1.position = TempPos;
				}
				else {
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else {
				t1.position = new Vector3(x,y,-2);
			}
			
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;//here we enable the ray when all the places of the object
				}
				else {
					j = j - 1;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					//to execute we add the one extra parallel ray for the extra tranform of the object this is fix to the paths.
					if (NewRay.flag == true) {//for the extra inner object
						if (j == -1) {
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else {
							j = j - 1;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);//here we check the extra inner path 
						}
					}
					NewRay.doray = false;
				}
				
			}
			else {
				// Here the y comes from the field t, the piece dragged from Began, and not from
				// t1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);//we snap the object t the fix position
				NewRay.doray = false;
			}
		}
		
	}//end

	void Join(){
		Transform parentold = plane;//if get it is in the scrins when allobjects are false in the ray flag means the ray can get it
		// Called twice before checking so flags read the latest ForJoin196 distances and hits.
		JoiningFlag();
		JoiningFlag();
		if (mec == true) {
			if ((Fe1R == true) && (FaR == true) && (Fc1R == true)) {
				count=count+1;
				// count rises once per joined group; the connect sound plays only while count is
				// below w1 (5), so the fifth join leaves it to the success sound.
				if (count  < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				// Every child under each hit piece is moved under the parent of the matching M
				// transform, joining the word into one group. DetachChildren first keeps nested
				// children from going along with their parent. Children tagged Run are shown as
				// joined links.
				parentold = ForJoin196.Me1R.parent;//we get the old parent 

				Transform[] childrenchanged = ForJoin196.He1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.He1R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}
					
					}
				}
				childrenchanged = ForJoin196.HaR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.HaR.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.Hc1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.Hc1R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				// Clearing the group flag stops this group from joining again and stops
				// JoiningFlag from updating its F flags.
				mec = false;//after move one node we set the mec flag is false for the next node to move
			}
		}
		if (ele == true) {
			if ((Fl2R == true) && (Fc4R == true) && (FoR == true) && (Fi2R == true)) {
				count=count+1;
				if (count  < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				parentold = ForJoin196.Ml2R.parent;
				Transform[] childrenchanged = ForJoin196.Hl2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.Hl2R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.Hc4R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.Hc4R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.HoR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.HoR.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.Hi2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.Hi2R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				ele = false;
			}
		}
		if (che == true) {
			if ((Fe4R == true) && (Fi4R == true)) {
				count=count+1;
				if (count  < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				parentold = ForJoin196.Me4R.parent;
				Transform[] childrenchanged = ForJoin196.He4R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.He4R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.Hi4R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.Hi4R.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				che = false;
			}
		}
		if (ecal == true) {
			if ((Fe1D == true) && (FtD == true) && (Fc3D == true)) {
				count=count+1;
				if (count  < w1) {
					audio.clip = connect;
					audio.Play ();
				}
				parentold = ForJoin196.Me1D.parent;
				Transform[] childrenchanged = ForJoin196.He1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.He1D.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.HtD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.HtD.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				childrenchanged = ForJoin196.Hc3D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.Hc3D.transform.name) {
						child.DetachChildren();
						child.parent = parentold;
						if (child.tag == "Run") {
							child.renderer.enabled = true;
						}

					}
				}
				ecal = false;
			}
		}
		if (civ == true) {
			if (FvD == true) {
				count =count+1;
				if (count < w1) {
					audio.clip = connect;//join this same as the above
					audio.Play ();
				}
				parentold = ForJoin196.MvD.parent;
				Transform[] childrenchanged = ForJoin196.HvD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in childrenchanged) {
					if (child.name != ForJoin196.HvD.transform.name) {
						child.DetachChildren();
						child.parent = parentold;

						// This vertical group shows children tagged RunD, not Run.
						if (child.tag == "RunD") {
							child.renderer.enabled = true;
						}
					
					}
				}
				civ = false;
			}
		}
		//when all the mec= ele= che= ecal= civ = false and its end completely then success sound call
		if (mec == false && ele == false && che == false && ecal == false && civ == false && music == true) {
            pinch = GetComponent<PinchZoom>();
            pinch.enabled = false;
            music = false;
            back.renderer.enabled=false;
            back.collider.enabled=false;
            hcoin.renderer.enabled=false;
            rajmudra.renderer.enabled=false;
            rajmudra.collider.enabled=false;
            bulb.renderer.enabled=false;
            bulb.collider.enabled=false;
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
			//this is for the center of the object before zoom
		Transform[] childrenchanged = parentold.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in childrenchanged) {
			if (child.name != mid.name) {
				child.DetachChildren();
				child.parent = mid;
			}
		}
		mid.position = new Vector3(0,0,mid.position.z);
			// Size 12 falls in the 12..13 pan band, allowing pan up to 3 units.
			this.camera.orthographicSize = 12.0f;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on", true);
			over = true;//for the example this boolean use to call the level complete sign
			levelno = Application.loadedLevel + 1;

			// Same first-completion test as the coin reward in Update, made before Update raises
			// LevelCount.
			if(PlayerPrefs.GetInt("LevelCount") <= (Application.loadedLevel)) {
				soldavik_demo.dowork = true; //this boolean is for to call the hint
			}
			
				FlurryManager.logEvent ("Level " + lno);
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);


		       int totalCoins = PlayerPrefs.GetInt("coins");
		       int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		       // The save runs on a background task and writes the local coin and hint totals.
		       // t.Result throws if no row matches the current username or the query fails, and
		       // nothing here handles that.
		       query1.FirstAsync().ContinueWith(t => 
		{
			ParseObject ga = t.Result;
			ga["total_coin_count"]=totalCoins;;
			ga["total_hint_used_count"] = totalHints;
			ga.SaveAsync();
		});


		}					
	}

	void JoiningFlag(){

		if (ecal == true) {
			// A join needs the hit distance under 0.6, the expected collider name, and an exact x
			// match for vertical (D) pieces or y match for horizontal (R) pieces. The rounding in
			// ObjEnded makes the exact match reachable.
			if(ForJoin196.De1D<0.6 && ForJoin196.He1D.collider.name == "c2") {//if the distance < 3 means we just separation the object gernally but it fix for the joining flag
				if(ForJoin196.He1D.collider.transform.position.x == ForJoin196.Me1D.position.x){//its a exact position
					Fe1D = true;
				} else{
					Fe1D=false;
				} 
			}else{
				Fe1D = false;
			}
			if (ForJoin196.DtD<0.6 && ForJoin196.HtD.collider.name == "r") {
				if(ForJoin196.HtD.collider.transform.position.x == ForJoin196.MtD.position.x){
					FtD=true;
				}else{
					FtD=false;
				}
			}else{
				FtD=false;
			}
			if (ForJoin196.Dc3D<0.6 && ForJoin196.Hc3D.collider.name == "a2") {
				if(ForJoin196.Hc3D.collider.transform.position.x == ForJoin196.Mc3D.position.x){
					Fc3D=true;
				}else{
					Fc3D=false;
				}
			}else{
				Fc3D=false;;
			}
		}
		if (civ == true) {
			if (ForJoin196.DvD<0.6 && ForJoin196.HvD.collider.name == "i2") {
				if(ForJoin196.HvD.collider.transform.position.x == ForJoin196.MvD.position.x){
					FvD=true;
				}else{
					FvD=false;
				}
			}else{
				FvD=false;
			}
		}
		if (mec == true) {
			if(ForJoin196.De1R<0.6 && ForJoin196.He1R.collider.name == "c") {
				if(ForJoin196.He1R.collider.transform.position.y == ForJoin196.Me1R.position.y){
					Fe1R = true;
				} else{
					Fe1R=false;
				} 
			}else{
				Fe1R = false;
			}
			if (ForJoin196.DaR<0.6 && ForJoin196.HaR.collider.name == "n") {
				if(ForJoin196.HaR.collider.transform.position.y == ForJoin196.MaR.position.y){
					FaR=true;
				}else{
					FaR=false;
				}
			}else{
				FaR=false;
			}
			if (ForJoin196.Dc1R<0.6 && ForJoin196.Hc1R.collider.name == "a1") {
				if(ForJoin196.Hc1R.collider.transform.position.y == ForJoin196.Mc1R.position.y){
					Fc1R=true;
				}else{
					Fc1R=false;
				}
			}else{
				Fc1R=false;
			}
		}
		if (ele == true) {
			if (ForJoin196.Dl2R<0.6 && ForJoin196.Hl2R.collider.name == "e3") {
				if(ForJoin196.Hl2R.collider.transform.position.y == ForJoin196.Ml2R.position.y){
					Fl2R=true;
				}else{
					Fl2R=false;
				}
			}else{
				Fl2R=false;
			}
			if (ForJoin196.Dc4R<0.6 && ForJoin196.Hc4R.collider.name == "t1") {
				if(ForJoin196.Hc4R.collider.transform.position.y == ForJoin196.Mc4R.position.y){
					Fc4R=true;
				}else{
					Fc4R=false;
				}
			}else{
				Fc4R=false;
			}
			if (ForJoin196.DoR<0.6 && ForJoin196.HoR.collider.name == "n1") {
				if(ForJoin196.HoR.collider.transform.position.y == ForJoin196.MoR.position.y){
					FoR=true;
				}else{
					FoR=false;
				}
			}else{
				FoR=false;
			}
			if (ForJoin196.Di2R<0.6 && ForJoin196.Hi2R.collider.name == "c5") {
				if(ForJoin196.Hi2R.collider.transform.position.y == ForJoin196.Mi2R.position.y){
					Fi2R=true;
				}else{
					Fi2R=false;
				}
			}else{
				Fi2R=false;
			}
		}
		if (che == true) {
			if (ForJoin196.De4R<0.6 && ForJoin196.He4R.collider.name == "m1") {
				if(ForJoin196.He4R.collider.transform.position.y == ForJoin196.Me4R.position.y){
					Fe4R=true;
				}else{
					Fe4R=false;
				}
			}else{
				Fe4R=false;
			}
			if (ForJoin196.Di4R<0.6 && ForJoin196.Hi4R.collider.name == "c7") {
				if(ForJoin196.Hi4R.collider.transform.position.y == ForJoin196.Mi4R.position.y){
					Fi4R=true;
				}else{
					Fi4R=false;
				}
			}else{
				Fi4R=false;
			}
		}

	}
}

using UnityEngine;
using Parse;

public class MyTouch120: MonoBehaviour
{

	//To whether it is joined or not
	public static bool bas,gol,cri,ten,wal; //For joining the stations
	bool FsR,FeR,Fb1R,FoR,FrD,FkD,Fe2D,Fn1D,FlD,FyD,Fl4D; //condition checking for ForJoin.cs

	int j; //Optimising Borders for ending touch

	bool music; //For sound effects,etc.
	bool isdown;
	int i=-1,w1=5; //Track of touch count

	//Calculation variables
	Vector3 scanPos,offset,screenPoint,TempPos,q; //Position vectors
	Vector3 Border;

	public static bool over, work; //For game over, and whether user can work
	int timer; //for calculation


	public Transform mid; //To get at midpoint of grid
	float l; //Position vectors


	Transform t; //transforms for elements
    bool mov;
	Vector3[] pos = new Vector3[5000]; //For calculating touches

	public AudioClip connect;
	public AudioClip success;

	ParticleEmitter p , p1,p2,p3;

	Transform level;
	Transform plane;
	PinchZoom pinch;

	GameObject g;

	public static int levelno;
	int count,wait;
	bool w;
	Animator light;
	float dist;

	GameObject back,hcoin,bulb,rajmudra;

	int lno,coin;


		
	// Use this for initialization
	void Start ()
	{
		back = GameObject.Find ("previous");
		hcoin=GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");

		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();

		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light = GameObject.Find("Blob Light Projector").GetComponent<Animator> ();



		bas=gol=cri=ten=wal=true;
		FsR=FeR=Fb1R=FoR=FrD=FkD=Fe2D=Fn1D=FlD=FyD=Fl4D = false;
		music = true;


		lno = Application.loadedLevel;

		print (lno);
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
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;


        
	}

	// Update is called once per frame
	void Update ()
	{
		// Pays the level reward once per level: coins go up by 5 only when LevelCount shows this
		// level has not been cleared before. On level 7 with LevelCount 7, coins rise by 5 and
		// LevelCount becomes 8; replaying it later finds LevelCount 8 and pays nothing.
		if (soldavik_demo.incr_coin) {
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin = coin+5;
				// LevelCount is set to the next level number, which both unlocks it and blocks a
				// second reward for this one.
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			// Cleared every time, even when no reward was paid, so the check runs once per
			// request.
			soldavik_demo.incr_coin = false;
		}

		// Join is held back after a release: wait counts frames while w is set, and Join runs on
		// the frame wait reaches 6.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
	// Counts frames from the moment every station is joined.
	if (over) {
			timer++;
		}

		//to show Level Complete
		if (timer > 180) {
			over=false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
            onhit.isadd = true;

        }


		//For touch count checking
		int touchCount = Input.touchCount;
		// Once two fingers are down, dragging stays off until every finger is lifted, so a
		// pinch-zoom ending with one finger still down is not taken as a drag.
		if (touchCount == 0) {
				mov = true;
		}
		if (touchCount >=2) {
						mov = false;
				}

		//Dont run this if no station is present
		if ((bas == false) && (gol == false) && (cri == false) && (ten == false) && (wal == false))
						return;
		//Condition for single touch
		if (mov && work && (touchCount == 1)) {

						Touch touch = Input.GetTouch (0);


						//When a touch begins
						if (touch.phase == TouchPhase.Began) {

								//to get the object hit by ray cast
								Ray ray = Camera.main.ScreenPointToRay (touch.position);
								RaycastHit hit;
								g = null;
								if (Physics.Raycast (ray, out hit)) {

			
										g = hit.collider.gameObject;

										//to get the parent object names
										if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play")) {
												t = g.transform.parent;
												//To reposition the tracking data
												i = j = -1;
												print (t.name);
												// Parents that belong to the interface keep their z;
												// route pieces are lifted to z -2 while held.
												if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading")) {
														t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
												} else {
														t.position = new Vector3 (t.position.x, t.position.y, -2);
														ObjBegan (t);
												}

										}
										// Touching the plane drags the whole grid through its
										// parent, named "GameObject".
										if (g.name == "Plane") {
												t = g.transform.parent;
												ObjBegan (t);
										}
								}

						}


						//When the touch is move
						//We have to use the condition as End call is not being made for Plane object
						if (g != null && touch.phase == TouchPhase.Moved) {
								if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play")) {	
										if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading")) {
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

						//When the pointer remains stationary
						if (g != null && touch.phase == TouchPhase.Stationary) {
								if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play")) {      
										if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading")) {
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

						//When the touch ends
						if (g != null && touch.phase == TouchPhase.Ended) {
								if ((g.name != "Plane") && (g.name != "L") && (g.name != "B") && (g.name != "U") && (g.name != "R") && (g.name != "levels") && (g.name != "next") && (g.name != "replay") && (g.name != "play")) {
										if ((t.name == "Pause") || (t.name == "LevelComplete") || (t.name == "Camera") || (t.name == "Question") || (t.name == "Coins") || (t.name == "Hint") || (t.name == "ref") || (t.name == "loading")) {
												t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
										} else {
												t.position = new Vector3 (t.position.x, t.position.y, -2);
												ObjEnded (t);
										}
								}
								if (g.name == "Plane") {
										ObjEnded (t);
								}

							// Arms the delayed Join after every single-finger release, whatever
							// was dragged.
							w = true;
								
						}
						
						
				}
}
	
	//What to do when an object is touched
	void ObjBegan(Transform t1)
	{
		//store the current scene position
		scanPos = t1.position;
		
		//convert World position to screen position.
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		//set the offset between our touch position and the current object position
		//Vector3) is used to convert our Vector3 from screen to world points
		//We have used new Vector3 for five reasons:
		//1) I didn't want ScreenToWorldPoint to use the z get from WorldToScreenPoint
		//2) I had actual problems with the z axis. I would get z moving away from the camera
		//3) We need to preserve the scanPos.z position when it is entered back to.
		//3a) "scanPos" is the origin point
		//4) Touch position has no z-axis value so would be = 0
		//In lue of all this, we must set new z position for what is being touched
		//The new z position is from... "screenPoint = Camera.main.WorldToScreenPoint(scanPos);"
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		//To take track on the object position
		TempPos = t1.position;

	}
	
	//What to do when the object is being dragged aroud
	void ObjMove(Transform t1)
	{
		
		// Uses the depth recorded in ObjBegan, so the piece keeps its distance from the camera
		// while following the finger.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// Dragging the grid: the allowed pan shrinks as the view zooms out. At size 12.5 the grid
		// centre is held within -3..3 on both axes; at size 15 it cannot move from the origin. At
		// sizes outside 8..15 no band matches and the grid does not move.
		if(t1.name=="GameObject")
		{
			
			//Border Values
			if((camera.orthographicSize>14.4)&&(camera.orthographicSize<=15.0f))
			{
				if(curPosition.x>0.0f)
					curPosition.x=0.0f;
				if(curPosition.x<-0.0f)
					curPosition.x=-0.0f;
				if(curPosition.y>0.0f)
					curPosition.y=0.0f;
				if(curPosition.y<-0.0f)
					curPosition.y=-0.0f;
				t1.position=curPosition;
			}
			// Size exactly 14.4 falls here, since the band above needs more than 14.4.
			if((camera.orthographicSize>=14.0f)&&(camera.orthographicSize<=14.4))
			{
				if(curPosition.x>1.0f)
					curPosition.x=1.0f;
				if(curPosition.x<-1.0f)
					curPosition.x=-1.0f;
				if(curPosition.y>1.0f)
					curPosition.y=1.0f;
				if(curPosition.y<-1.0f)
					curPosition.y=-1.0f;
				t1.position=curPosition;
			}
			if((camera.orthographicSize>=13.0f)&&(camera.orthographicSize<14.0f))
			{
				if(curPosition.x>2.0f)
					curPosition.x=2.0f;
				if(curPosition.x<-2.0f)
					curPosition.x=-2.0f;
				if(curPosition.y>2.0f)
					curPosition.y=2.0f;
				if(curPosition.y<-2.0f)
					curPosition.y=-2.0f;
				t1.position=curPosition;
			}
			if((camera.orthographicSize>=12.0f)&&(camera.orthographicSize<13.0f))
			{
				if(curPosition.x>3.0f)
					curPosition.x=3.0f;
				if(curPosition.x<-3.0f)
					curPosition.x=-3.0f;
				if(curPosition.y>3.0f)
					curPosition.y=3.0f;
				if(curPosition.y<-3.0f)
					curPosition.y=-3.0f;
				t1.position=curPosition;
			}
			if((camera.orthographicSize>=11.0f)&&(camera.orthographicSize<12.0f))
			{
				if(curPosition.x>3.0f)
					curPosition.x=3.0f;
				if(curPosition.x<-3.0f)
					curPosition.x=-3.0f;
				if(curPosition.y>4.0f)
					curPosition.y=4.0f;
				if(curPosition.y<-4.0f)
					curPosition.y=-4.0f;
				t1.position=curPosition;
			}
			if((camera.orthographicSize>=10.0f)&&(camera.orthographicSize<11.0f))
			{
				if(curPosition.x>4.0f)
					curPosition.x=4.0f;
				if(curPosition.x<-4.0f)
					curPosition.x=-4.0f;
				if(curPosition.y>5.0f)
					curPosition.y=5.0f;
				if(curPosition.y<-5.0f)
					curPosition.y=-5.0f;
				t1.position=curPosition;
			}
			if((camera.orthographicSize>=9.0f)&&(camera.orthographicSize<10.0f))
			{
				if(curPosition.x>4.0f)
					curPosition.x=4.0f;
				if(curPosition.x<-4.0f)
					curPosition.x=-4.0f;
				if(curPosition.y>6.0f)
					curPosition.y=6.0f;
				if(curPosition.y<-6.0f)
					curPosition.y=-6.0f;
				t1.position=curPosition;
			}
			if((camera.orthographicSize>=8.0f)&&(camera.orthographicSize<9.0f))
			{
				if(curPosition.x>5.0f)
					curPosition.x=5.0f;
				if(curPosition.x<-5.0f)
					curPosition.x=-5.0f;
				if(curPosition.y>7.0f)
					curPosition.y=7.0f;
				if(curPosition.y<-7.0f)
					curPosition.y=-7.0f;
				t1.position=curPosition;
			}
		} else {
			
			
			// A route piece follows the finger with no bounds.
			t1.position = curPosition;
			
			
			//Code for Tracking
			//If flag lowered, continue
			//If flag raised, stop

			if(!NewRay.flag)
			{
				if (i==-1)
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				} else if (t1.position!=TempPos)
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				j=i;
			}



			JoiningFlag();
		}
		
	}
	
	//What to do when the object is released
	void ObjEnded(Transform t1)
	{

		// Releases snap to whole grid units, which the exact position checks in JoiningFlag rely
		// on.
		float cx=Mathf.Round(t1.position.x);
		float cy=Mathf.Round(t1.position.y);
		//Normal picking up Objects. Just stick to the grid properly



		if(t1.name=="GameObject")
		{
			
			
			t1.position=new Vector3(cx,cy,t1.position.z);
			
		}

		if(t1.name!="GameObject")
		{
			//If ring is not formed, return to beginning
			//If ring is formed, move to last tracked position
			
			if(NewRay.flag)
			{
				
				
				if(j==-1){
					t1.position=TempPos;
					
				}else
				{
					
					t1.position=new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
					
				}
			}else
			{
				
				t1.position=new Vector3(cx,cy,-2);
			}

			// With the flag still up, the piece steps back through up to two more tracked
			// positions and is dropped to z -1. With no track left it returns to the drag start.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						}
					}
					
					
					NewRay.doray=false;
				}
				
				
			}else
			{
				// With the flag down, the piece drops from z -2 back to z -1 where it was
				// released.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
			
		}

		
	}
	
	
	//After movement of each Element, checks if the element has been joined or not
	//If joined, call for Joining
	void Join()
	{
		Transform play=plane;

		JoiningFlag();
		JoiningFlag();
		
			if((bas)&&(FsR)&&(FeR)&&(Fb1R))
			{

			count++;
			// With w1 at 5, the connect sound plays only for the first four joins; the fifth join
			// is followed by the success sound.
			if(count<w1)
			{audio.clip=connect;
			audio.Play();}

				play = ForJoin120.MsR.parent;
				
				// Each piece's children are moved under the parent of the matching marker.
				// DetachChildren comes first so each child is moved on its own. Children with the
				// run tag for this piece are then made visible.
				Transform[] o=ForJoin120.HsR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform m in o)
				{
					if(m.name!=ForJoin120.HsR.transform.name){
						m.DetachChildren();
						m.parent = play;
						if(m.tag=="Run"){
							m.renderer.enabled=true;}
					}
				}
				
				o=ForJoin120.HeR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.HeR.transform.name){
						y.DetachChildren();
						y.parent = play;
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				o=ForJoin120.Hb1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.Hb1R.transform.name){
						y.DetachChildren();
						y.parent = play;
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				bas=false;
				
				
			}

			if((gol)&&(FoR))
			{
			count++;
			if(count<w1)
			{audio.clip=connect;
			audio.Play();}
			
			
				play = ForJoin120.MoR.parent;
				
				Transform[] o=ForJoin120.HoR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.HoR.transform.name){
										y.DetachChildren();
										y.parent = play;
										if(y.tag=="Run"){
												y.renderer.enabled=true;}
								}
						}
				
				
				gol=false;
				
				
			}
			
			if((cri)&&(FrD)&&(FkD))
			{
			count++;
			if(count<w1)
			{audio.clip=connect;
			audio.Play();}
			
				play = ForJoin120.MrD.parent;
				
				Transform[] o=ForJoin120.HrD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					
					if(y.name!=ForJoin120.HrD.transform.name){
						y.DetachChildren();
						y.parent = play;
						

						// This piece shows the children tagged RunU, not Run.
						if(y.tag=="RunU"){
							y.renderer.enabled=true;}
					}
				}
				
				
				o=ForJoin120.HkD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.HkD.transform.name){
						y.DetachChildren();
						y.parent = play;
						
						
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				cri=false;
				
				
				
			}
			
			if((ten)&&(Fe2D)&&(Fn1D))
			{
			count++;
			if(count<w1)
			{audio.clip=connect;
			audio.Play();}
				play = ForJoin120.Me2D.parent;
				
				Transform[] o=ForJoin120.He2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.He2D.transform.name){
						y.DetachChildren();
						y.parent = play;
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				
				o=ForJoin120.Hn1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.Hn1D.transform.name){
						y.DetachChildren();
						y.parent = play;
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				
				ten=false;
				
				
			}
			
			if((wal)&&(FlD)&&(FyD)&&(Fl4D))
			{
			count++;
			if(count<w1)
			{audio.clip=connect;
			audio.Play();}
			
				play = ForJoin120.MlD.parent;
				
				Transform[] o=ForJoin120.HlD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.HlD.transform.name){
						y.DetachChildren();
						y.parent = play;
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				
				o=ForJoin120.HyD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.HyD.transform.name){
						y.DetachChildren();
						y.parent = play;
						if(y.tag=="Run"){
							y.renderer.enabled=true;}
					}
				}
				
				o=ForJoin120.Hl4D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=ForJoin120.Hl4D.transform.name){
						y.DetachChildren();
						y.parent = play;
						// This piece shows the children tagged RunL.
						if(y.tag=="RunL"){
							y.renderer.enabled=true;}
					}
				}
				
				wal=false;

			}

		// The music flag lets this block run once, even though Join keeps being called after later
		// releases.
		if ((bas==false)&&(gol==false)&&(cri==false)&&(ten==false)&&(wal==false)) {
			if(music){
				// Pinch zoom, the back handling and the coin, hint and back controls are switched
				// off, so the finished view cannot be changed or left mid-animation.
				pinch=gameObject.GetComponent<PinchZoom>();
				pinch.enabled=false;


				music=false;
				back.renderer.enabled=false;
				back.collider.enabled=false;
				hcoin.renderer.enabled=false;
				rajmudra.renderer.enabled=false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
				this.gameObject.GetComponent<BackClick>().enabled=false;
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

				// Everything under the last joined parent is gathered under mid, which is then
				// centred with the grid at zoom 12.
				Transform[] o=play.transform.GetComponentsInChildren<Transform>();
				foreach (Transform y in o)
				{
					if(y.name!=mid.name)
					{
						y.DetachChildren();
						y.parent=mid;
					}
				}

				mid.position=new Vector3(0f,0f,mid.position.z);

				camera.orthographicSize=12.0f;
				plane.position=new Vector3(0f,0f,plane.position.z);
				
				light.SetBool("on",true);
				over=true;

					// soldavik_demo.dowork is set only the first time this level is cleared, by the
					// same LevelCount check that guards the reward.
					levelno=Application.loadedLevel+1;
					if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
					{
						soldavik_demo.dowork=true;
					}

				FlurryManager.logEvent("Level "+lno);
				// Sends the coin total and the hints used to this user's row. The callback runs
				// after the query finishes, off the frame loop, and the save is not awaited.
				var query = ParseObject.GetQuery ("UserDataTable")
				.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync ().ContinueWith (t => {
				
					ParseObject user = t.Result;
				
					user ["total_coin_count"] = totalCoins;
					user ["total_hint_used_count"] = totalHints;

					user.SaveAsync ();
				
					return;
				
				});
			
			
		}
		}
	}
	
	
	//This checks whether the Joining Conditions (bas etc.) are true or not
	//Checks whether any objects are within borders
	//Sets the flags FsR etc. true or false

	void JoiningFlag()
	{
		
		if (cri) {
			FrD = (ForJoin120.DrD < 0.6) && (ForJoin120.HrD.collider.name == "i")
				&& (ForJoin120.HrD.collider.transform.position.x == ForJoin120.MrD.position.x);
			
			FkD = (ForJoin120.DkD < 0.6) && (ForJoin120.HkD.collider.name == "e1")
				&& (ForJoin120.HkD.collider.transform.position.x == ForJoin120.MkD.position.x);
		}
		
		if (ten) {
			Fe2D = (ForJoin120.De2D < 0.6) && (ForJoin120.He2D.collider.name == "n")
				&& (ForJoin120.He2D.collider.transform.position.x == ForJoin120.Me2D.position.x);
			
			Fn1D = (ForJoin120.Dn1D < 0.6) && (ForJoin120.Hn1D.collider.name == "i1")
				&& (ForJoin120.Hn1D.collider.transform.position.x == ForJoin120.Mn1D.position.x);
		}
		
		if (wal) {
			FlD = (ForJoin120.DlD < 0.6) && (ForJoin120.HlD.collider.name == "l3")
				&& (ForJoin120.HlD.collider.transform.position.x == ForJoin120.MlD.position.x);
			
			FyD = (ForJoin120.DyD < 0.6) && (ForJoin120.HyD.collider.name == "b2")
				&& (ForJoin120.HyD.collider.transform.position.x == ForJoin120.MyD.position.x);
			
			Fl4D = (ForJoin120.Dl4D < 0.6) && (ForJoin120.Hl4D.collider.name == "l5")
				&& (ForJoin120.Hl4D.collider.transform.position.x == ForJoin120.Ml4D.position.x);
		}
		
		if (bas) {
			FsR = (ForJoin120.DsR < 0.6) && (ForJoin120.HsR.collider.name == "k")
				&& (ForJoin120.HsR.collider.transform.position.y == ForJoin120.MsR.position.y);
			
			FeR = (ForJoin120.DeR < 0.6) && (ForJoin120.HeR.collider.name == "t1")
				&& (ForJoin120.HeR.collider.transform.position.y == ForJoin120.MeR.position.y);
			
			Fb1R = (ForJoin120.Db1R < 0.6) && (ForJoin120.Hb1R.collider.name == "a1")
				&& (ForJoin120.Hb1R.collider.transform.position.y == ForJoin120.Mb1R.position.y);
		}
		
		if (gol) {
			FoR = (ForJoin120.DoR < 0.6) && (ForJoin120.HoR.collider.name == "l5")
				&& (ForJoin120.HoR.collider.transform.position.y == ForJoin120.MoR.position.y);
		}
	}
}

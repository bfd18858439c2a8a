/*
 * Runs one drag-and-join puzzle level. Each frame Update reads a single touch and raycasts to
 * choose a piece or the board. ObjBegan, ObjMove and ObjEnded drag it, recording its path in pos
 * so a drop can step back when NewRay.flag is set. JoiningFlag checks distances and hit colliders
 * held as statics on ForJoin198 and sets one flag per contact. Join runs a few frames after a
 * touch ends and merges each group whose flags are all set. Once all six static group bools are
 * false, the finish sequence plays and coins and hints are saved to PlayerPrefs and a Parse
 * object.
 */
using UnityEngine;
using Parse;

public class MyTouch198 : MonoBehaviour
{
	/// <summary>
	/// Scene index from Application.loadedLevel; printed in Start and used in the analytics event
	/// name.
	/// </summary>
	int lno;
	/// <summary>
	/// One static bool per joinable group, true while that group is unjoined. Join clears each one
	/// as its group merges. When all six are false, touch handling is skipped and the finish
	/// sequence runs.
	/// </summary>
	public static bool atl;
	public static bool hog;
	public static bool midd;
	public static bool mat;
	public static bool pan;
	public static bool nar;
	int coin;
 	/// <summary>
 	/// Contact flags written by JoiningFlag. The names ending in R compare y positions and those
 	/// ending in D compare x positions. Join merges a group only when every one of its flags is
 	/// true.
 	/// </summary>
 	bool Ft1R=false;
	bool FnR=false;
	bool FgR=false;
	bool Fa3R=false;
	bool Fd1R=false;
	bool FeR=false;
	bool Fa5R=false;
	bool FtD=false;
	bool Fn1D=false;
	bool FoD=false;
	bool Fa3D=false;
	bool Fn3D=false;
	/// <summary>
	/// i is the index of the last entry written to pos, and j is the entry a rejected drop falls
	/// back to. -1 means nothing has been recorded for the current drag; both are reset when a
	/// touch begins on a piece.
	/// </summary>
	int i=-1,j=-1;
	/// <summary>
	/// Position history of the current drag, with a fixed capacity of 5000 entries.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	/// <summary>
	/// Guards the finish block in Join so it runs once per level.
	/// </summary>
	bool music = true;
	bool isdown=false;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	Vector3 q, Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared when two or more fingers are down and set again only when no finger is down. After a
	/// pinch, dragging does not resume until every finger lifts.
	/// </summary>
	bool mov=false;
	/// <summary>
	/// The connect sound plays only while count is below this, so only the first five joins play
	/// it.
	/// </summary>
	int w1 = 6;
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g; //This is for ray
	float dist;
	/// <summary>
	/// Set when the puzzle is complete; Update counts timer up while it is true.
	/// </summary>
	public static bool over=false;
	public static bool work;
	/// <summary>
	/// Counted in frames, not seconds.
	/// </summary>
	int timer=0;
	Animator light;
	/// <summary>
	/// Assigned in the inspector. At completion every piece is reparented under it, and it is moved
	/// to the origin.
	/// </summary>
	public Transform mid;
	public static int levelno;
	int count=0;
	/// <summary>
	/// Counts frames after a touch ends before Join runs. It only advances while w is true.
	/// </summary>
	int wait=0;
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;


	/// <summary>
	/// Looks up scene objects by name, so each named object must exist in the scene or the chained
	/// GetComponent calls throw.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		// Static fields keep their values across scene loads, so the group state must be reset
		// here for a replay or a new level.
		atl = hog = midd = mat = pan = nar = true;
		Ft1R = FnR = FgR = Fa3R = Fd1R = FeR = Fa5R =FtD = Fn1D = FoD = Fa3D = Fn3D = false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);

		// The finish particles stay hidden until Join reaches the finish sequence.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count =0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer = 0;
		work = true;
	}



	void Update ()
	{


			// Runs once per raise of soldavik_demo.incr_coin. Coins are added only on the first
			// completion. Example: level 3 with LevelCount 3 passes 3<=3, adds 5 coins and stores
			// LevelCount 4; on a replay 4<=3 fails and nothing is added.
			if(soldavik_demo.incr_coin)
			{
				levelno= Application.loadedLevel+1;
				coin=PlayerPrefs.GetInt("coins");
				

				if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				{
					coin+=5;
					PlayerPrefs.SetInt("LevelCount", levelno);
					PlayerPrefs.SetInt("coins", coin);
					PlayerPrefs.Save();
				level_select.go =true;
				}

				soldavik_demo.incr_coin=false; //to skip executing it again n again
			}

				if(w)
				{

					wait++;
				}


				// w is set on the frame a touch ends, after this check. wait then reaches 1 on the
				// next frame, and Join runs on the sixth frame after the touch ended.
				if(wait>5)
				{
					Join();
					wait=0;
					w=false;
				}

		if(over==true)
		{

			timer++;
		}

		// After 180 frames (about three seconds at 60 fps), dragging is stopped and the
		// LevelComplete animator is switched on. timer is not reset here, so this block repeats on
		// later frames.
		if(timer>180)
		{
			over=false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			

			onhit.isadd=true;
		}

 		int t1 = Input.touchCount;
		if(t1==0)
		{
			mov=true;
		}

		// Two or more fingers are treated as a pinch, so dragging stops.
		if(t1>=2)
		{
			mov=false;
		}

		// The empty branch means that once every group is joined, no touch reaches the drag code.
		if(atl == false && hog==false && midd==false && mat==false && pan==false && nar==false)
		{
		}
		else
		{
			
			if(mov && work && t1 == 1)//touch logic
			{
				Touch touch=Input.GetTouch(0);
				if(touch.phase == TouchPhase.Began)
				{
					// Cleared so that a touch that hits nothing leaves the Moved, Stationary and
					// Ended branches skipped for this drag.
					g = null;
					Ray ray = Camera.main.ScreenPointToRay(touch.position); //raycast
					RaycastHit hit;
			 			if (Physics.Raycast (ray,out hit)) { //this if is inside the if above i.e phase.began
           					g=hit.collider.gameObject;//this gets the name of the gameobj collided with so that if we touch blank part outside the puzzle we shldnt be able to move it

							// The names listed are board and UI objects that are never dragged.
							// For anything else the collider's parent becomes the dragged object
							// t.
							if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U"
							   &&g.name!="R" && g.name != "levels" && g.name != "next" && g.name != "replay"
							   && g.name!="play"){
								
							t=g.transform.parent;
							i=j=-1;
							print(t.name);
							// Parents that are UI panels have their position rewritten unchanged,
							// so they stay fixed and get no drag offset.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);	//dint add -1 to z of sidebuttons tz bcz they shldnt come towards camera when touched
							}
							else
							{
								// A held piece is pulled to z=-2, in front of the others. ObjEnded
								// puts it back at z=-1.
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
							}
							
							}

							// Touching the plane drags its parent. When that parent is named
							// GameObject, ObjMove treats it as a clamped board pan.
							if(g.name=="Plane"){
								t=g.transform.parent;
								ObjBegan(t);

								}
						}//hit
				}//began
				if(touch.phase == TouchPhase.Moved && g != null)
				{
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U"
			   			&&g.name!="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
		
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
					}

					if(g.name=="Plane"){
						ObjMove(t);
					}
				}
			// Stationary is handled like Moved, so JoiningFlag keeps re-evaluating while the
			// finger rests.
			if(touch.phase == TouchPhase.Stationary && g != null)
			{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U"
			   			&&g.name!="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
		
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
					}

					if(g.name=="Plane"){
						ObjMove(t);
					}
			}
			if(touch.phase == TouchPhase.Ended && g != null)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U"
			   &&g.name!="R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{

							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjEnded(t);
					}
				}

				if(g.name=="Plane"){

					ObjEnded(t);
				}
				// Schedules Join a few frames later instead of running it in the same frame as the
				// drop snap.
				w=true;
			}
			
		} //if mov
		}//else


	}//upd



	/// <summary>
	/// Stores the grab offset so the object does not jump to the finger. offset is the object's
	/// position minus the touch point unprojected at the object's screen depth. Example: a piece at
	/// (2,1) touched at world (1.5,1) gives offset (0.5,0), so a later touch at (3,1) places it at
	/// (3.5,1).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos-Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		// Start position of the drag, used by ObjEnded when no path was recorded.
		TempPos = t1.position;
		if(t1.name!="GameObject"){
		
		}
	}

	void ObjMove(Transform t1)
	{
		// Reuses the screen depth from ObjBegan, so the piece moves in its own plane.
		Vector3 cur=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 newPos = Camera.main.ScreenToWorldPoint(cur) + offset; //newpos are the xy coordinates we actually want to move our game obj to
		// The board pan is clamped by zoom: a larger orthographicSize allows less movement.
		// Example: size 12.5 allows ±3 on both axes, and size 10.5 allows x ±4 and y ±5. A size of
		// exactly 14.4 falls only in the second band. Sizes outside 8 to 15 match no band, so the
		// board does not move.
		if(t1.name=="GameObject"){

			if(camera.orthographicSize>14.4 && camera.orthographicSize <= 15)

			{

			if(newPos.x>0)
				newPos.x=0;
			if(newPos.x<-0)
				newPos.x=-0;
			if(newPos.y>0)
				newPos.y=0;
			if(newPos.y<-0)
				newPos.y=-0;
			t1.position=newPos;
			}

			if(camera.orthographicSize>=14 && camera.orthographicSize <= 14.4)

			{
			if(newPos.x>1)
				newPos.x=1;
			if(newPos.x<-1)
				newPos.x=-1;
			if(newPos.y>1)
				newPos.y=1;
			if(newPos.y<-1)
				newPos.y=-1;
			t1.position=newPos;
			}

			if(camera.orthographicSize>=13 && camera.orthographicSize < 14)

			{
			if(newPos.x>2)
				newPos.x=2;
			if(newPos.x<-2)
				newPos.x=-2;
			if(newPos.y>2)
				newPos.y=2;
			if(newPos.y<-2)
				newPos.y=-2;
			t1.position=newPos;
			}

			if(camera.orthographicSize>=12 && camera.orthographicSize < 13)

			{
				if(newPos.x>3)
					newPos.x=3;
				if(newPos.x<-3)
					newPos.x=-3;
				if(newPos.y>3)
					newPos.y=3;
				if(newPos.y<-3)
					newPos.y=-3;
				t1.position=newPos;
			}

			if(camera.orthographicSize>=11 && camera.orthographicSize < 12)

			{
			if(newPos.x>3)
				newPos.x=3;
			if(newPos.x<-3)
				newPos.x=-3;
			if(newPos.y>4)
				newPos.y=4;
			if(newPos.y<-4)
				newPos.y=-4;
			t1.position=newPos;
			}

			if(camera.orthographicSize>=10 && camera.orthographicSize < 11)

			{
			if(newPos.x>4)
				newPos.x=4;
			if(newPos.x<-4)
				newPos.x=-4;
			if(newPos.y>5)
				newPos.y=5;
			if(newPos.y<-5)
				newPos.y=-5;
			t1.position=newPos;
			}

			if(camera.orthographicSize>=9 && camera.orthographicSize < 10)

			{
			if(newPos.x>4)
				newPos.x=4;
			if(newPos.x<-4)
				newPos.x=-4;
			if(newPos.y>6)
				newPos.y=6;
			if(newPos.y<-6)
				newPos.y=-6;
			t1.position=newPos;
			}

			if(camera.orthographicSize>=8 && camera.orthographicSize < 9)

			{
			if(newPos.x>5)
				newPos.x=5;
			if(newPos.x<-5)
				newPos.x=-5;
			if(newPos.y>7)
				newPos.y=7;
			if(newPos.y<-7)
				newPos.y=-7;
			t1.position=newPos;
			}
		}
		else
		{

			t1.position=newPos; //this sets new coordinates of our puzzle piece where ever we touch to move it

 			
			// The path is recorded only while NewRay.flag is false. A new entry is appended only
			// when the position changed since the last one, and j follows i.
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i++;
					TempPos = t1.position;    //TempPos contains the initial position before it goes intromove fxn contains  same value as that of the original position
					pos[i]=TempPos;			  //posses storesll the positions after the obj is moved 
				}
				else if(t1.position!=TempPos)
				{
					i++;
						TempPos = t1.position;
						pos[i]=TempPos;
				}
				j=i;
			}
				// Contact flags are refreshed on every move frame, not only on release.
				JoiningFlag();

		}


	}

	/// <summary>
	/// Rounds the drop to whole units. The exact-equality tests in JoiningFlag need matching
	/// coordinates, and rounding lets two pieces share one.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float l = Mathf.Round(t1.position.x);
		float m = Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){

			t1.position=new Vector3(l,m,t1.position.z);
		}
		if(t1.name!="GameObject"){
		
			// When NewRay.flag is set, the piece first returns to the last recorded point, or to
			// TempPos if none exists. The block below then steps back further.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position=new Vector3(l,m,-2);
			}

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
					// Example: with entries 0..4 and j=4, the piece goes to pos[4], then pos[3],
					// then pos[2], two steps back. With j=1 it goes to pos[1], then pos[0], then
					// scanPos. When j runs out, the grab position scanPos is used.
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if( NewRay.flag)	//bcz j=j-1
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
				NewRay.doray=false;
				}
			}
			else
			{
			// On an accepted drop the piece goes back to layer z=-1 and NewRay.doray is cleared.
			t1.position=new Vector3(t1.position.x,t.position.y,-1);
			NewRay.doray=false;
			}

		}



	}




/// <summary>
/// If no group merges in this call, joined stays the board plane.
/// </summary>
void Join()
{
	Transform joined=plane;
	JoiningFlag();
	JoiningFlag();

	// Each group follows the same pattern. Every descendant of each H piece except the H root is
	// detached from its children and reparented under the M piece's parent, and those tagged Run
	// are made visible. Clearing the group bool stops it from merging again.
	if(atl==true){
 		if(Ft1R==true && FnR==true)
		{
		count++;
		if(count<w1){

		audio.clip = connect;
		audio.Play();
		}

		joined=ForJoin198.Mt1R.parent;
		// GetComponentsInChildren includes the root itself, which is why the name check skips it.
		Transform[] aste=ForJoin198.Ht1R.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.Ht1R.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}
		aste=ForJoin198.HnR.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.HnR.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}
		atl=false;
		}
	}
	if(hog==true){
		if(FgR==true && Fa3R==true)
		{
		count++;
		if(count<w1){

		audio.clip = connect;
		audio.Play();
		}

		joined=ForJoin198.MgR.parent;
		Transform[] aste=ForJoin198.HgR.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.HgR.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}
		aste=ForJoin198.Ha3R.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.Ha3R.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}


		hog=false;
		}
	}
	if(midd==true){
		if(Fd1R==true && FeR==true && Fa5R==true)
		{
		count++;
		if(count<w1){

		audio.clip = connect;
		audio.Play();
		}

		joined=ForJoin198.Md1R.parent;
		Transform[] aste=ForJoin198.Hd1R.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.Hd1R.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}
		aste=ForJoin198.HeR.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.HeR.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}
		aste=ForJoin198.Ha5R.transform.GetComponentsInChildren<Transform>();

		foreach(Transform aste1 in aste){
			if(aste1.name!=ForJoin198.Ha5R.transform.name){
				aste1.DetachChildren();
				aste1.parent=joined;
			if(aste1.tag=="Run")
			{
				aste1.renderer.enabled=true;
			}

			}
		}

		midd=false;
		}
	}
	if(mat==true)
	{
		if(FtD==true)
		{
		count++;
		if(count<w1){

		audio.clip = connect;
		audio.Play();
		}

		joined=ForJoin198.MtD.parent;
		Transform[] mate=ForJoin198.HtD.transform.GetComponentsInChildren<Transform>();

		foreach(Transform mate1 in mate){
			if(mate1.name!=ForJoin198.HtD.transform.name){
				mate1.DetachChildren();
				mate1.parent=joined;
			if(mate1.tag=="Run")
			{
				mate1.renderer.enabled=true;
			}

			}
		}
		mat=false;
		}
	}
	if(pan==true){
		if(Fn1D==true && FoD==true)
		{
		count++;
		if(count<w1){

		audio.clip = connect;
		audio.Play();
		}

		joined=ForJoin198.Mn1D.parent;

		Transform[] pan1=ForJoin198.Hn1D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform pan2 in pan1){
			if(pan2.name!=ForJoin198.Hn1D.transform.name){
				pan2.DetachChildren();
				pan2.parent=joined;
			if(pan2.tag=="Run")
			{
				pan2.renderer.enabled=true;
			}

			}
		}
		pan1=ForJoin198.HoD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform pan2 in pan1){
			if(pan2.name!=ForJoin198.HoD.transform.name){
				pan2.DetachChildren();
				pan2.parent=joined;
			if(pan2.tag=="Run")
			{
				pan2.renderer.enabled=true;
			}

			}
		}
		pan=false;
		}
	}
	if(nar==true){
		if(Fa3D==true && Fn3D==true)
		{
		count++;
		if(count<w1){

		audio.clip = connect;
		audio.Play();
		}

		joined = ForJoin198.Ma3D.parent;

		Transform[] nv = ForJoin198.Ha3D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform nv1 in nv){
			if(nv1.name != ForJoin198.Ha3D.transform.name){
				nv1.DetachChildren();
				nv1.parent = joined;
				if(nv1.tag == "Run")
				{
					nv1.renderer.enabled = true;
				}

			}
		}

		nv = ForJoin198.Hn3D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform nv1 in nv){
			if(nv1.name!=ForJoin198.Hn3D.transform.name){
				nv1.DetachChildren();
				nv1.parent=joined;
				if(nv1.tag=="Run")
				{
					nv1.renderer.enabled=true;
				}

			}
		}
		nar=false;
		}
	}

// Reached with joined set to the parent from the merge that cleared the last group. The music
// guard stops it from repeating on later Join calls.
if(atl==false && hog==false && midd==false && mat==false && pan==false && nar==false)
{
	if(music==true)
	{
		// Turns off pinch zoom, back navigation and the hint and coin controls so the finished
		// view cannot be changed.
		pinch = GetComponent<PinchZoom>();
		pinch.enabled =false;
		music=false;
		back.renderer.enabled=false;
		back.collider.enabled=false;
		hcoin.renderer.enabled=false;
		rajmudra.renderer.enabled=false;
		rajmudra.collider.enabled=false;
		bulb.renderer.enabled=false;
		bulb.collider.enabled=false;
		this.gameObject.GetComponent<BackClick>().enabled=false;

		GetComponent<AudioSource>().clip = success;
		GetComponent<AudioSource>().Play();

	p.enabled=true;
	p.renderer.enabled=true;
	p1.enabled=true;
	p1.renderer.enabled=true;
	p2.enabled=true;
	p2.renderer.enabled=true;
	p3.enabled=true;
	p3.renderer.enabled=true;


	// Gathers every piece under mid so the whole picture can be recentred at once.
	Transform[] aste=joined.transform.GetComponentsInChildren<Transform>();

	foreach(Transform aste1 in aste){
		if(aste1.name!=mid.name){
			aste1.DetachChildren();
			aste1.parent=mid;
		}
	}
	mid.position=new Vector3(0,0,mid.position.z);
	// Fixed zoom for the finished view, with the board plane reset to the origin.
	camera.orthographicSize=12;
	plane.position=new Vector3(0,0,plane.position.z);
	light.SetBool("on",true);
	over=true;


	levelno= Application.loadedLevel+1;
// Uses the same first-completion test as the coin reward in Update.
if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
	soldavik_demo.dowork=true;


FlurryManager.logEvent("Level "+lno);

// The totals are read now, so the values saved are those at completion.
int coinTotal = PlayerPrefs.GetInt("coins");
int hintTotal = PlayerPrefs.GetInt("total_hint_used_count");
// Finds the first UserDataTable row whose user_name matches the current Parse user and overwrites
// its coin and hint totals. The continuation runs when the query completes, not during this frame.
var query = ParseObject.GetQuery("UserDataTable")
.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
query.FirstAsync().ContinueWith(t => {

ParseObject player=t.Result;


player["total_coin_count"]=(coinTotal);
player["total_hint_used_count"]=(hintTotal);

player.SaveAsync();
return;
});




}
}
}

/// <summary>
/// For each group still unjoined, a contact flag becomes true only when three things hold. The
/// ForJoin198 distance must be under 0.6, the H piece's collider must have the expected name, and
/// its x (D flags) or y (R flags) must exactly equal the M transform's. Example: DtD 0.4, collider
/// r, and both x values 3 gives FtD true; x values 3 and 4 give false. Flags of groups already
/// joined are left unchanged.
/// </summary>
void JoiningFlag()
{




	if(mat==true)
	{
		if(ForJoin198.DtD<0.6 && ForJoin198.HtD.collider.name=="r")
		{
			if(ForJoin198.HtD.collider.transform.position.x==ForJoin198.MtD.position.x)
			{
				FtD=true;
			}
			else
			{
				FtD=false;
			}

		}
		else
		{
			FtD=false;
		}



		
	}//mat



	if(pan==true)
	{

		if(ForJoin198.Dn1D<0.6 && ForJoin198.Hn1D.collider.name=="d")
		{
			if(ForJoin198.Hn1D.collider.transform.position.x==ForJoin198.Mn1D.position.x)
			{
				Fn1D=true;
			}
			else
			{
				Fn1D=false;
			}

		}
		else
		{
			Fn1D=false;

		}





		if(ForJoin198.DoD<0.6 && ForJoin198.HoD.collider.name=="r1")
		{
			if(ForJoin198.HoD.collider.transform.position.x==ForJoin198.MoD.position.x)
			{
				FoD=true;

			}
			else
			{
				FoD=false;

			}
			
		}
		else
		{
			FoD=false;
		}
	}//pandy

	if(nar==true)
	{

		if(ForJoin198.Da3D<0.6 && ForJoin198.Ha3D.collider.name=="r3")
		{
			if(ForJoin198.Ha3D.collider.transform.position.x==ForJoin198.Ma3D.position.x)
			{
				Fa3D=true;

			}
			else
			{
				Fa3D=false;

			}
			
		}
		else
		{
			Fa3D=false;
		}





		if(ForJoin198.Dn3D<0.6 && ForJoin198.Hn3D.collider.name=="i2")
		{
			if(ForJoin198.Hn3D.collider.transform.position.x==ForJoin198.Mn3D.position.x)
			{
				Fn3D=true;

			}
			else
			{
				Fn3D=false;

			}
			
		}
		else
		{
			Fn3D=false;
		}
	}//nar
	if(atl == true)
	{

		if(ForJoin198.Dt1R<0.6 && ForJoin198.Ht1R.collider.name=="l")
		{
			if(ForJoin198.Ht1R.collider.transform.position.y==ForJoin198.Mt1R.position.y)
			{
				Ft1R=true;
			}
			else
			{
				Ft1R=false;

			}
			
		}
		else
		{
			Ft1R=false;
		}




		if(ForJoin198.DnR<0.6 && ForJoin198.HnR.collider.name=="t2")
		{
			if(ForJoin198.HnR.collider.transform.position.y==ForJoin198.MnR.position.y)
			{
				FnR=true;

			}
			else
			{
				FnR=false;

			}
			
		}
		else
		{
			FnR=false;
		}
	}//atl

	if(hog == true)
	{
		if(ForJoin198.DgR<0.6 && ForJoin198.HgR.collider.name=="w")
		{
			if(ForJoin198.HgR.collider.transform.position.y==ForJoin198.MgR.position.y)
			{
				FgR=true;
			}
			else
			{
				FgR=false;

			}
			
		}
		else
		{
			FgR=false;
		}



		if(ForJoin198.Da3R<0.6 && ForJoin198.Ha3R.collider.name=="r2")
		{
			if(ForJoin198.Ha3R.collider.transform.position.y==ForJoin198.Ma3R.position.y)
			{
				Fa3R=true;

			}
			else
			{
				Fa3R=false;

			}
			
		}
		else
		{
			Fa3R=false;
		}
	}//hog

	if(midd == true){
		if(ForJoin198.Dd1R<0.6 && ForJoin198.Hd1R.collider.name=="d2")
		{
			if(ForJoin198.Hd1R.collider.transform.position.y==ForJoin198.Md1R.position.y)
			{
				Fd1R=true;
			}
			else
			{
				Fd1R=false;

			}
			
		}
		else
		{
			Fd1R=false;
		}




		if(ForJoin198.DeR<0.6 && ForJoin198.HeR.collider.name=="e1")
		{
			if(ForJoin198.HeR.collider.transform.position.y==ForJoin198.MeR.position.y)
			{
				FeR=true;

			}
			else
			{
				FeR=false;

			}
			
		}
		else
		{
			FeR=false;
		}





		if(ForJoin198.Da5R<0.6 && ForJoin198.Ha5R.collider.name=="r4")
		{
			if(ForJoin198.Ha5R.collider.transform.position.y==ForJoin198.Ma5R.position.y)
			{
				Fa5R=true;

			}
			else
			{
				Fa5R=false;

			}
			
		}
		else
		{
			Fa5R=false;
		}
	} //midd = true
}//joing flg







}

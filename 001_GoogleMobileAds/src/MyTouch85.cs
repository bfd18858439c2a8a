/*
 * Runs one puzzle level: pieces are dragged with one finger, the board is panned within limits
 * that depend on zoom, and pieces are merged once ForJoin85 reports them close and lined up.
 * Update turns each touch phase into a call to ObjBegan, ObjMove or ObjEnded. Every move refreshes
 * the link flags through JoiningFlag, and six frames after a touch ends, Join merges each group
 * whose links all hold. Six static group flags start true and are cleared as groups join; when all
 * are clear, Join runs a one-time completion sequence and, about 180 frames later, Update shows
 * the LevelComplete animation. Coin rewards and progress live in PlayerPrefs and are also sent to
 * Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch85 : MonoBehaviour {

	/// <summary>
	/// One flag per joinable group: each starts true in Start and Join clears it once that group is
	/// merged. Touch handling in Update stops when all six are false.
	/// </summary>
	public static bool cuc,tom,cor,mus,cab,car;
	/// <summary>
	/// Per-link results written by JoiningFlag. Join needs all of a group's links true: cuc needs
	/// FuR, Fu1R and FbR; tom needs FoR and Ft1R; cor needs Fo3R; car needs FaD and Fr2D; cab needs
	/// FbD and Fa2D; mus needs FsD and FrD.
	/// </summary>
	private bool FuR,Fu1R,FbR,FoR,Ft1R,Fo3R,FaD,Fr2D,FbD,Fa2D,FsD,FrD;
	/// <summary>
	/// Index in pos that ObjEnded steps back from on release; set to -1 on each new grab, meaning
	/// no recorded history.
	/// </summary>
	int j;
	/// <summary>
	/// Guards the completion block in Join so it runs only once per level.
	/// </summary>
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	/// <summary>
	/// Join plays the connect clip only while its running join count is below this. With six
	/// groups, the first five joins play it and the sixth leaves the audio to the success clip.
	/// </summary>
	int w1=6;
	Vector3 Border;
	/// <summary>
	/// Drag history of the held piece, written by ObjMove only while NewRay.flag is clear and read
	/// back by ObjEnded when the flag is set on release.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	float l;
	Transform t;
	/// <summary>
	/// Cleared as soon as two or more touches are seen and set again only when no touches remain,
	/// so a pinch never turns into a drag partway through.
	/// </summary>
	bool mov;
	/// <summary>
	/// Index of the last entry written to pos; -1 means nothing has been recorded since the grab.
	/// </summary>
	int i=-1;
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
	/// Set by Join on completion to start the frame timer in Update.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Cleared once the LevelComplete animation starts, which turns off all dragging and panning.
	/// </summary>
	public static bool work;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno=0;
	// Use this for initialization

	void Start () {
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Static fields keep their values across scene loads, so each load resets them here before
		// play starts.
		car=cab=mus=cor=tom=cuc=true;
		FuR=Fu1R=FbR=FoR=Ft1R=Fo3R=FaD=Fr2D=FbD=Fa2D=FsD=FrD=false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		// The end-of-level emitters stay off and hidden until Join's completion block turns them
		// on.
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
	// Update is called once per frame
	int count;
	int wait=0;
	bool w=false;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int coin;
	int lno;
	void Update () {
		// Grants the level reward only the first time a level is finished. With loadedLevel 3 and
		// LevelCount 3, coins rise by 5 and LevelCount becomes 4. A replay then finds 4 > 3 and
		// adds nothing. The request flag is cleared in both cases.
		if(soldavik_demo.incr_coin){
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",(levelno));
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// Join runs on the sixth frame after a touch ends, not during the release frame itself.
		if(w){
			wait++;
		}
		if(wait>5){
			Join();
			wait=0;
			w=false;
		}
		if(over){
			timer++;
		}
		// Once timer passes 180 it stays there, so this block runs on every later frame. Clearing
		// work keeps the board frozen under the LevelComplete animation.
		if(timer>180){
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		int touchcount = Input.touchCount;
		if(touchcount == 0)
		{
			mov=true;
		}
		if(touchcount >= 2)
		{
			mov=false;
		}
		// Once every group is joined, touches are ignored.
		if(!cuc&&!tom&&!cor&&!mus&&!cab&&!car){
		}else if(mov&&work&&touchcount == 1){
			Touch tc = Input.GetTouch(0);
			if (tc.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(tc.position);
				RaycastHit hit;
				// g is cleared before the raycast so that a tap hitting nothing leaves g null, and
				// the Moved, Stationary and Ended phases below then do nothing.
				g=null;
				if (Physics.Raycast(ray, out hit))
				{
					g=hit.collider.gameObject;
					// Taps on these named objects never start a piece drag. Among them, only Plane
					// is handled, by the block further down.
					if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
						t=g.transform.parent;
						i=-1;
						j=-1;
						print(t.name);
						// Pieces under these parents are left where they are and get no drag
						// calls.
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{
							// Lifts the grabbed piece to z -2 while it is held. ObjEnded later
							// puts it back at z -1.
							t.position = new Vector3(t.position.x,t.position.y,-2f);
							ObjBegan(t);
						}
					}
					// Touching Plane grabs its parent instead, which ObjMove pans under the zoom
					// limits.
					if(g.name=="Plane"){
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// g and t are fields, so later phases act on whatever Began picked, even if the finger
			// has moved off it.
			if (g != null && tc.phase == TouchPhase.Moved)
			{
				if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
					if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane"){
					ObjMove(t);
				}
			}
			if (g != null && tc.phase == TouchPhase.Stationary)
			{
				if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
					if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}	
				}	
				if(g.name=="Plane"){
					ObjMove(t);
				}
			}
			if (g != null && tc.phase == TouchPhase.Ended)
			{
				if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play"){
					if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading"){
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2f);
						ObjEnded(t);
					}
				}
				if(g.name=="Plane"){
					ObjEnded(t);
				}
				// Each release of a hit object schedules a Join check through the wait counter in
				// Update.
				w=true;
			}
		}
	}       
	/*****************************Calculate begin tap*******************************/
	void ObjBegan(Transform t1)
	{
		// Keeps the gap between the object and the finger in world space, so the object moves with
		// the finger without jumping to its centre.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos =t1.position;
		if(t1.name!="GameObject"){
		}
	}
	/*****************************Calculate on move tap*******************************/
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		// The stored screen depth from ObjBegan keeps the world point on the object's original
		// depth plane.
		Vector3 cursorPosition = Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;
		// The pan limit tightens as orthographicSize grows. For example, at size 10.5 a target of
		// (6,-2) is clamped to (4,-2), and above 14.4 the board is held at the origin. Sizes
		// outside 8 to 15 match no range, so the board does not move.
		if(t1.name=="GameObject"){
			if(camera.orthographicSize>14.4f&&camera.orthographicSize<=15){
				if(cursorPosition.x>0){
					cursorPosition.x=0;
				}
				if(cursorPosition.x<-0){
					cursorPosition.x=-0;
				}
				if(cursorPosition.y>0){
					cursorPosition.y=0;
				}
				if(cursorPosition.y<-0){
					cursorPosition.y=-0;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=14&&camera.orthographicSize<=14.4f){
				if(cursorPosition.x>1){
					cursorPosition.x=1;
				}
				if(cursorPosition.x<-1){
					cursorPosition.x=-1;
				}
				if(cursorPosition.y>1){
					cursorPosition.y=1;
				}
				if(cursorPosition.y<-1){
					cursorPosition.y=-1;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=13&&camera.orthographicSize<14){
				if(cursorPosition.x>2){
					cursorPosition.x=2;
				}
				if(cursorPosition.x<-2){
					cursorPosition.x=-2;
				}
				if(cursorPosition.y>2){
					cursorPosition.y=2;
				}
				if(cursorPosition.y<-2){
					cursorPosition.y=-2;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=12&&camera.orthographicSize<13){
				if(cursorPosition.x>3){
					cursorPosition.x=3;
				}
				if(cursorPosition.x<-3){
					cursorPosition.x=-3;
				}
				if(cursorPosition.y>3){
					cursorPosition.y=3;
				}
				if(cursorPosition.y<-3){
					cursorPosition.y=-3;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=11&&camera.orthographicSize<12){
				if(cursorPosition.x>3){
					cursorPosition.x=3;
				}
				if(cursorPosition.x<-3){
					cursorPosition.x=-3;
				}
				if(cursorPosition.y>4){
					cursorPosition.y=4;
				}
				if(cursorPosition.y<-4){
					cursorPosition.y=-4;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=10&&camera.orthographicSize<11){
				if(cursorPosition.x>4){
					cursorPosition.x=4;
				}
				if(cursorPosition.x<-4){
					cursorPosition.x=-4;
				}
				if(cursorPosition.y>5){
					cursorPosition.y=5;
				}
				if(cursorPosition.y<-5){
					cursorPosition.y=-5;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=9&&camera.orthographicSize<10){
				if(cursorPosition.x>4){
					cursorPosition.x=4;
				}
				if(cursorPosition.x<-4){
					cursorPosition.x=-4;
				}
				if(cursorPosition.y>6){
					cursorPosition.y=6;
				}
				if(cursorPosition.y<-6){
					cursorPosition.y=-6;
				}
				t1.position = cursorPosition;
			}
			if(camera.orthographicSize>=8&&camera.orthographicSize<9){
				if(cursorPosition.x>5){
					cursorPosition.x=5;
				}
				if(cursorPosition.x<-5){
					cursorPosition.x=-5;
				}
				if(cursorPosition.y>7){
					cursorPosition.y=7;
				}
				if(cursorPosition.y<-7){
					cursorPosition.y=-7;
				}
				t1.position = cursorPosition;
			}
		}else{
			// Pieces follow the finger with no bounds.
			t1.position = cursorPosition;
			// A position is recorded only when it differs from the last one, so a held finger does
			// not fill pos with duplicates.
			if(!NewRay.flag){
				if(i==-1){
					++i;
					TempPos=t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position!=TempPos){
					++i;
					TempPos=t1.position;
					pos[i] = TempPos;
				}
				j=i;
			}
			// The link flags are refreshed on every move, but merging waits for Join after
			// release.
			JoiningFlag();
		}
	}
	/*****************************Calculate on end tap*******************************/
	void ObjEnded(Transform t1)
	{
		float x1;
		float y1;
		// Rounding snaps to whole units. JoiningFlag compares positions exactly, so lined-up
		// pieces match only after this snap.
		x1=Mathf.Round(t1.position.x);
		y1=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){
			t1.position=new Vector3(x1,y1,t1.position.z);
		}
		if(t1.name!="GameObject"){
			// With NewRay.flag set, the piece goes back to its last recorded position, or to its
			// grab position if nothing was recorded.
			if(NewRay.flag){
				if(j==-1){
					t1.position = TempPos;
				}else{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
				t1.position = new Vector3(x1,y1,-2);
			// With the flag set, the piece then steps back two more recorded entries. For example,
			// with j = 4 it ends on the rounded pos[2]. If j reaches -1 while stepping, it ends on
			// scanPos, the grab position. The final z is -1 in every branch.
			if(NewRay.flag){
				if(j==-1){
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}else{
					--j;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag){
						if(j==-1){
							t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}else{
							--j;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray=false;
				}
			}
			else{
				// With the flag clear, the piece keeps its snapped x and y and goes back to z -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}		
		}
	}
	void Join()
	{
		// Stays plane unless a group joins below; the completion block reparents from whatever t1
		// holds at that point.
		Transform t1=plane;
		JoiningFlag();
		JoiningFlag();
		// A group joins only while it is still pending and all of its link flags are true.
		if(cuc&&FuR&&Fu1R&&FbR)
		{
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t1=ForJoin85.MuR.parent;
			// GetComponentsInChildren includes the root itself, which the name check skips. The
			// array is built before any reparenting, so every descendant is still visited.
			Transform[] t=(ForJoin85.HuR.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t2 in t)
			{
				if(t2.name!=ForJoin85.HuR.transform.name)
				{
					// Each node's own children are detached and then reparented one by one, which
					// flattens the whole subtree directly under t1.
					t2.DetachChildren();
					t2.parent=t1;
					if((t2).tag=="Run"){
						t2.renderer.enabled=true;
					}
				}
			}
			t=(ForJoin85.Hu1R.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t3 in t)
			{
				if(t3.name!=ForJoin85.Hu1R.transform.name)
				{
					t3.DetachChildren();
					t3.parent=t1;
					if((t3).tag=="Run"){
						t3.renderer.enabled=true;
					}
				}
			}
			t=(ForJoin85.HbR.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t4 in t)
			{
				if(t4.name!=ForJoin85.HbR.transform.name)
				{
					t4.DetachChildren();
					t4.parent=t1;
					if((t4).tag=="Run"){
						t4.renderer.enabled=true;
					}
				}
			}
			// Clearing the flag stops both a second merge and any further link checks for this
			// group in JoiningFlag.
			cuc=false;
		}
		if(tom&&FoR&&Ft1R)
		{
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t1=ForJoin85.MoR.parent;
			Transform[] t=(ForJoin85.HoR.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t2 in t)
			{
				if(t2.name!=ForJoin85.HoR.transform.name)
				{
					t2.DetachChildren();
					t2.parent=t1;
					if((t2).tag=="Run"){
						t2.renderer.enabled=true;
					}
				}
			}
			t=(ForJoin85.Ht1R.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t3 in t)
			{
				if(t3.name!=ForJoin85.Ht1R.transform.name)
				{
					t3.DetachChildren();
					t3.parent=t1;
					if((t3).tag=="Run"){
						t3.renderer.enabled=true;
					}
				}
			}
			tom=false;
		}
		if(cor&&Fo3R)
		{
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t1=ForJoin85.Mo3R.parent;
			Transform[] t=(ForJoin85.Ho3R.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t2 in t)
			{
				if(t2.name!=ForJoin85.Ho3R.transform.name)
				{
					t2.DetachChildren();
					t2.parent=t1;
					if((t2).tag=="Run"){
						t2.renderer.enabled=true;
					}
				}
			}
			cor=false;
		}
		if(car&&FaD&&Fr2D)
		{
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t1=ForJoin85.MaD.parent;
			Transform[] t=(ForJoin85.HaD.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t2 in t)
			{
				if(t2.name!=ForJoin85.HaD.transform.name)
				{
					t2.DetachChildren();
					t2.parent=t1;
					if((t2).tag=="Run"){
						t2.renderer.enabled=true;
					}
				}
			}
			t=(ForJoin85.Hr2D.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t3 in t)
			{
				if(t3.name!=ForJoin85.Hr2D.transform.name)
				{
					t3.DetachChildren();
					t3.parent=t1;
					if((t3).tag=="Run"){
						t3.renderer.enabled=true;
					}
				}
			}
			car=false;
		}
		if(cab&&FbD&&Fa2D)
		{
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t1=ForJoin85.MbD.parent;
			Transform[] t=(ForJoin85.HbD.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t2 in t)
			{
				if(t2.name!=ForJoin85.HbD.transform.name)
				{
					t2.DetachChildren();
					t2.parent=t1;
					// Pieces in this group and in mus show renderers by different tags than Run.
					if((t2).tag=="RunL"){
						t2.renderer.enabled=true;
					}
				}
			}
			t=(ForJoin85.Ha2D.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t3 in t)
			{
				if(t3.name!=ForJoin85.Ha2D.transform.name)
				{
					t3.DetachChildren();
					t3.parent=t1;
					if((t3).tag=="Run"){
						t3.renderer.enabled=true;
					}
				}
			}
			cab=false;
		}
		if(mus&&FsD&&FrD)
		{
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			t1=ForJoin85.MsD.parent;
			Transform[] t=(ForJoin85.HsD.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t2 in t)
			{
				if(t2.name!=ForJoin85.HsD.transform.name)
				{
					t2.DetachChildren();
					t2.parent=t1;
					if((t2).tag=="RunU"){
						t2.renderer.enabled=true;
					}
				}
			}
			t=(ForJoin85.HrD.transform).GetComponentsInChildren<Transform>();
			foreach(Transform t3 in t)
			{
				if(t3.name!=ForJoin85.HrD.transform.name)
				{
					t3.DetachChildren();
					t3.parent=t1;
					if((t3).tag=="RunD"){
						t3.renderer.enabled=true;
					}
				}
			}
			mus=false;
		}
		// Runs when the last group has just been merged. music blocks a second run.
		if(!cuc&&!tom&&!cor&&!mus&&!cab&&!car&&music){
			//play particles for end//
			pinch = GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			((BackClick)this.gameObject.GetComponent<BackClick>()).enabled=false;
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
			//Object Transform To center while complete level//
			Transform[] t=((((t1.transform)).GetComponentsInChildren<Transform>()));
			foreach(Transform t2 in t)
			{
				if(t2.name!=mid.name)
				{
					t2.DetachChildren();
					t2.parent=mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			// Resets zoom to 12 and recentres the board.
			camera.orthographicSize=12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update that leads to the LevelComplete animation.
			over=true;
			levelno=Application.loadedLevel+1;
			// Mirrors the first-clear check in Update: only a level not yet counted requests the
			// reward.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork=true;
			}
			//Parse-Flurry code//
			FlurryManager.logEvent("Level "+lno);
			// Looks up this user's row by user name so the stored coin and hint totals can be
			// overwritten.
			var query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The callback runs on a Parse worker thread, so only Parse calls are made inside it;
			// the coin total it sends is read before the reward step in Update has written the
			// reward, since dowork is only set here.
			query1.FirstAsync().ContinueWith(t2 => {
				ParseObject gameScore = t2.Result;
				gameScore["total_coin_count"] = totalCoins;
				gameScore["total_hint_used_count"] = totalHints;
				gameScore.SaveAsync();
			});
		}
	}
	/// <summary>
	/// Recomputes the link flags of every pending group from the values ForJoin85 holds. A link
	/// holds when its distance is below 0.6, the hit collider has the expected name, and the hit
	/// object sits exactly in the marker's column (the x checks) or row (the y checks). Any failed
	/// condition sets the flag false, so each call fully replaces the earlier result.
	/// </summary>
	void JoiningFlag()
	{
		if(car)
		{
			// The car, cab and mus links compare x. The cuc, tom and cor links below compare y.
			if(ForJoin85.DaD<.6f&&(ForJoin85.HaD.collider).name=="r1")
			{
				if((ForJoin85.HaD.collider).transform.position.x==ForJoin85.MaD.position.x)
				{
					FaD=true;
				}
				else
					FaD=false;
			}
			else{
				FaD=false;
			}
			if(ForJoin85.Dr2D<.6f&&(ForJoin85.Hr2D.collider).name=="o3")
			{
				if((ForJoin85.Hr2D.collider).transform.position.x==ForJoin85.Mr2D.position.x)
				{
					Fr2D=true;
				}
				else
					Fr2D=false;
			}
			else{
				Fr2D=false;
			}
		}
		if(cab)
		{
			if(ForJoin85.DbD<.6f&&(ForJoin85.HbD.collider).name=="b1")
			{
				if((ForJoin85.HbD.collider).transform.position.x==ForJoin85.MbD.position.x)
				{
					FbD=true;
				}
				else
					FbD=false;
			}
			else{
				FbD=false;
			}
			if(ForJoin85.Da2D<.6f&&(ForJoin85.Ha2D.collider).name=="g")
			{
				if((ForJoin85.Ha2D.collider).transform.position.x==ForJoin85.Ma2D.position.x)
				{
					Fa2D=true;
				}
				else
					Fa2D=false;
			}
			else{
				Fa2D=false;
			}
		}
		if(mus)
		{
			if(ForJoin85.DsD<.6f&&(ForJoin85.HsD.collider).name=="h")
			{
				if((ForJoin85.HsD.collider).transform.position.x==ForJoin85.MsD.position.x)
				{
					FsD=true;
				}
				else
					FsD=false;
			}
			else{
				FsD=false;
			}
			if(ForJoin85.DrD<.6f&&(ForJoin85.HrD.collider).name=="o1")
			{
				if((ForJoin85.HrD.collider).transform.position.x==ForJoin85.MrD.position.x)
				{
					FrD=true;
				}
				else
					FrD=false;
			}
			else{
				FrD=false;
			}
		}
		if(cuc)
		{
			if(ForJoin85.DuR<.6f&&(ForJoin85.HuR.collider).name=="c1")
			{
				if((ForJoin85.HuR.collider).transform.position.y==ForJoin85.MuR.position.y)
				{
					FuR=true;
				}
				else
					FuR=false;
			}
			else{
				FuR=false;
			}
			if(ForJoin85.Du1R<.6f&&(ForJoin85.Hu1R.collider).name=="m")
			{
				if((ForJoin85.Hu1R.collider).transform.position.y==ForJoin85.Mu1R.position.y)
				{
					Fu1R=true;
				}
				else
					Fu1R=false;
			}
			else{
				Fu1R=false;
			}
			if(ForJoin85.DbR<.6f&&(ForJoin85.HbR.collider).name=="e")
			{
				if((ForJoin85.HbR.collider).transform.position.y==ForJoin85.MbR.position.y)
				{
					FbR=true;
				}
				else
					FbR=false;
			}
			else{
				FbR=false;
			}
		}
		if(tom)
		{
			if(ForJoin85.DoR<.6f&&(ForJoin85.HoR.collider).name=="m2")
			{
				if((ForJoin85.HoR.collider).transform.position.y==ForJoin85.MoR.position.y)
				{
					FoR=true;
				}
				else
					FoR=false;
			}
			else{
				FoR=false;
			}
			if(ForJoin85.Dt1R<.6f&&(ForJoin85.Ht1R.collider).name=="o2")
			{
				if((ForJoin85.Ht1R.collider).transform.position.y==ForJoin85.Mt1R.position.y)
				{
					Ft1R=true;
				}
				else
					Ft1R=false;
			}
			else{
				Ft1R=false;
			}
		}
		if(cor)
		{
			if(ForJoin85.Do3R<.6f&&(ForJoin85.Ho3R.collider).name=="r3")
			{
				if((ForJoin85.Ho3R.collider).transform.position.y==ForJoin85.Mo3R.position.y)
				{
					Fo3R=true;
				}
				else
					Fo3R=false;
			}
			else{
				Fo3R=false;
			}
		}
	}
}

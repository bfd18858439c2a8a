/*
 * Drives one level where the player drags objects with one finger, pans a parent named
 * "GameObject" with clamps, and joins groups of parts. Update sends each phase of a single touch
 * to ObjBegan, ObjMove and ObjEnded, which move the parent of the touched collider and keep a
 * history of its positions in pos. Six frames after a touch ends, Join calls JoiningFlag to
 * refresh the readiness flags from ForJoin20's static values, then reparents each group whose
 * flags all hold. When all seven group flags are false it runs the completion sequence once,
 * including a Parse sync. Static fields (over, work, levelno, the group flags) and the static
 * flags of soldavik_demo and NewRay are shared with other scripts.
 */
using UnityEngine;
using Parse;

public class MyTouch20 : MonoBehaviour {

	/// <summary>
	/// i is the index of the newest entry in pos, and -1 means none has been recorded for this
	/// drag; w1 limits the connect sound to joins while count is below 7, so only the first six
	/// joins play it.
	/// </summary>
	private int i = -1, w1 = 7;
	/// <summary>
	/// Start sets all seven group flags true, and Join clears each one as its group is joined;
	/// completion needs every one of them false.
	/// </summary>
	public static bool fli, jab, eba, sna, olx, ama, ali;
	/// <summary>
	/// JoiningFlag writes these readiness flags and Join reads them; a group joins only when all of
	/// its flags are true.
	/// </summary>
	private bool FlR=false,FkR=false,Fa2R=false,Fo1R=false,Fb1R=false,Fn2R=false,Fp1R=false,FlD=false,FaD=false,FzD=false,Fl1D=false,Fb1D=false;
	/// <summary>
	/// j is the history index that ObjEnded steps back from; ObjMove sets it equal to i while
	/// positions are being recorded.
	/// </summary>
	private int j;
	private bool music,isdown;
	/// <summary>
	/// scanPos is the object's position when the touch began; offset is the gap between the object
	/// and the finger's world point, which keeps the object from jumping to the finger.
	/// </summary>
	private Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	private float l;
	private Vector3[] pos=new Vector3[5000];
	private Transform t;
	/// <summary>
	/// A second finger sets mov false, and only lifting every finger sets it true again, so a
	/// one-finger drag after a pinch has to wait for a full release.
	/// </summary>
	private bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	private PinchZoom pinch;
	GameObject g;
	private float dist;
	public static bool over,work;
	/// <summary>
	/// timer counts frames after completion; once it passes 180, the LevelComplete animator is
	/// switched on.
	/// </summary>
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	int count=0,wait=0;
	/// <summary>
	/// A touch that ends sets w; wait then counts frames, and Join runs once wait reaches 6.
	/// </summary>
	bool w=false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno;
	private int coin;
	
	/// <summary>
	/// GameObject.Find returns null when no active object has the name, so every name looked up
	/// here must exist in the scene as an active object.
	/// </summary>
	void Start () {
		back=GameObject.Find ("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");

		level=GameObject.Find("LevelComplete").GetComponent<Transform>();	
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();

		// The readiness flags start false, so nothing can join until JoiningFlag confirms an
		// alignment.
		ali=ama=olx=sna=eba=jab=fli=true;
		FlR=FkR=Fa2R=Fo1R=Fb1R=Fn2R=Fp1R=FlD=FaD=FzD=Fl1D=Fb1D=false;
		music=true;

		lno = Application.loadedLevel;
		print (lno);
		
		// The end particles stay hidden and inactive until the completion sequence in Join turns
		// them on.
		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
	}

	void Update () {
		// Coins are awarded only on a first completion. Example: loadedLevel 4 with LevelCount 4
		// gives 5 coins and stores LevelCount 5, while a replay fails 5 <= 4 and gives none. The
		// flag is cleared either way, so this block runs once per request.
		if (soldavik_demo.incr_coin== true) {
			levelno=(Application.loadedLevel+1);
			coin = PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				coin+=5;
				PlayerPrefs.SetInt ("LevelCount",levelno);
				PlayerPrefs.SetInt ("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			
			soldavik_demo.incr_coin=false;
		}

		if(w)
			wait++;
		// Example: w is set at the end of the frame where a touch ends, wait goes 1 through 6 over
		// the following frames, and Join runs on the sixth of them.
		if (wait>5) {
			Join ();
			wait=0;
				w=false;
				}
		
		if(over)
			timer++;
		
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		int touches = Input.touchCount;
			
		if(touches==0)
			mov=true;
		
		if(touches>=2)
		{
			mov=false;
		}
		
		// Touch input is handled only while at least one group is still unjoined, no pinch is
		// active and work is still true.
		if(fli || jab || eba || sna || olx || ama || ali)
		{	
				if (mov && work) {
			if (touches == 1) {
					Touch touch = Input.GetTouch (0);
				

					// g is cleared first, so the later phases do nothing for a touch that began on
					// empty space. The touched collider's parent is what moves, unless the
					// collider has one of the excluded names.
					if(touch.phase == TouchPhase.Began){
						Ray ray = Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						
						g=null;
						if(Physics.Raycast(ray,out hit)){
							g=hit.collider.gameObject;
					
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ) {
								t = g.transform.parent;
							i = j = -1;
							print(t.name);
                            // Parents with these names keep their position and skip ObjBegan. Any
                            // other parent is moved to z = -2 before the drag starts.
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref"|| t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									t.position = new Vector3 (t.position.x, t.position.y,-2);
								ObjBegan(t);
								}
							}
						// If the Plane's parent is named "GameObject", ObjMove pans it within
						// clamps instead of dragging it freely.
						if(g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan(t);
							}
						}
						
					}

					// The later phases use the g and t fields stored at Began, because Update
					// reads them again in each later frame.
					if(g != null && touch.phase == TouchPhase.Moved){
						
					    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ) {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y,-2);
							ObjMove(t);
							}
						}
						if(g.name == "Plane") {
							ObjMove(t);
						}						
					}

					// A stationary finger is handled the same way as a moving one.
					if(g != null && touch.phase == TouchPhase.Stationary){
						
					    if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play" ) {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y,-2);
							ObjMove(t);
							}
						}
						if(g.name == "Plane") {
							ObjMove(t);
						}						
					}

					// A release snaps the object through ObjEnded and then sets w, even when the
					// hit was an excluded name.
					if(g != null && touch.phase == TouchPhase.Ended){
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y,-2);
							ObjEnded(t);
							}

						}
						if(g.name == "Plane") {
							ObjEnded(t);
						}
						w=true;					
					}
					
				}	
		}
		}
	}

	/// <summary>
	/// The offset is measured at the object's own screen depth. Example: the object is at (3,2) and
	/// the finger maps to (2.5,2), so offset is (0.5,0); a later finger point of (4,1) puts the
	/// object at (4.5,1).
	/// </summary>
	void ObjBegan(Transform t1){

		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		// TempPos begins at the start position, and ObjEnded falls back to it when no history was
		// recorded.
		TempPos=t1.position;
	}

	void ObjMove(Transform t1){

		Vector3 cu_screenPoint = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 nv = Camera.main.ScreenToWorldPoint(cu_screenPoint)+offset;	

		if(t1.name != "GameObject") {			
			t1.position = nv;
			// While NewRay.flag is false, a position is appended only when it differs from the
			// last one, so pos holds distinct steps of the drag. While the flag is true, nothing
			// is added and j stays at the last step recorded.
			if (!NewRay.flag) {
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
			// Calling JoiningFlag on every move keeps the readiness flags in step with the drag.
			JoiningFlag ();
		}


		// A larger orthographicSize gives tighter pan limits. Example: at size 10.5, nv of (6,-7)
		// is clamped to (4,-5). A size below 8 or above 15 matches no branch, so the parent does
		// not move.
		if(t1.name == "GameObject")
		{
			if(this.camera.orthographicSize>14.4 && this.camera.orthographicSize <= 15)
			{		
				if(nv.x>0)nv.x=0;
				if(nv.x<-0)nv.x=-0;
				if(nv.y>0)nv.y=0;
				if(nv.y<-0)nv.y=0;
				t1.position=nv;
			}
			
			if(this.camera.orthographicSize>=14 && this.camera.orthographicSize<=14.4)
			{		
				if(nv.x>1)nv.x=1;
				if(nv.x<-1)nv.x=-1;
				if(nv.y>1)nv.y=1;
				if(nv.y<-1)nv.y=-1;
				t1.position=nv;
			}
			
			if(this.camera.orthographicSize>=13 && this.camera.orthographicSize<14)
			{		
				if(nv.x>2)nv.x=2;
				if(nv.x<-2)nv.x=-2;
				if(nv.y>2)nv.y=2;
				if(nv.y<-2)nv.y=-2;
				t1.position=nv;
			}
			if(this.camera.orthographicSize>=12 && this.camera.orthographicSize<13)
			{
				if(nv.x>3)nv.x=3;
				if(nv.x<-3)nv.x=-3;
				if(nv.y>3)nv.y=3;
				if(nv.y<-3)nv.y=-3;
				t1.position=nv;
				
			}
			if(this.camera.orthographicSize>=11 && this.camera.orthographicSize<12)
			{
				if(nv.x>3)nv.x=3;
				if(nv.x<-3)nv.x=-3;
				if(nv.y>4)nv.y=4;
				if(nv.y<-4)nv.y=-4;
				t1.position=nv;
			}
			if(this.camera.orthographicSize>=10 && this.camera.orthographicSize<11)
			{
				if(nv.x>4)nv.x=4;
				if(nv.x<-4)nv.x=-4;
				if(nv.y>5)nv.y=5;
				if(nv.y<-5)nv.y=-5;
				t1.position=nv;
			}
			if(this.camera.orthographicSize>=9 && this.camera.orthographicSize<10)
			{
				if(nv.x>4)nv.x=4;
				if(nv.x<-4)nv.x=-4;
				if(nv.y>6)nv.y=6;
				if(nv.y<-6)nv.y=-6;
				t1.position=nv;			
			}
			if(this.camera.orthographicSize>=8 && this.camera.orthographicSize<9)
			{
				if(nv.x>5)nv.x=5;
				if(nv.x<-5)nv.x=-5;
				if(nv.y>7)nv.y=7;
				if(nv.y<-7)nv.y=-7;
				t1.position=nv;			
			}
		}
	}

	void ObjEnded(Transform t1){

		// Mathf.Round sends halves to the even integer, so 2.5 becomes 2 and 3.5 becomes 4.
		float temx = Mathf.Round(t1.position.x);
		float temy = Mathf.Round(t1.position.y);

		if (t1.name == "GameObject") {
			t1.position = new Vector3 (temx, temy, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// When NewRay.flag is true at release, the object goes back along its history, or to
			// TempPos if none was recorded.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
			} else {
				t1.position = new Vector3 (temx, temy, -2);
			}

			// The final placement is at z = -1, and NewRay.doray is cleared on every path.
			// Example: with the flag still set, j = 3 steps back twice and lands on rounded
			// pos[1]; j = 2 lands on pos[0]; j = 1 or 0 reaches -1 and returns to scanPos.
			if (NewRay.flag) {
				if (j == -1) {
                    t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
                    NewRay.doray=false;
                } else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					if (NewRay.flag) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}
					}
					NewRay.doray=false;
				}
			} else {
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray=false;
			}
		}
	}
	
	/// <summary>
	/// jb defaults to plane. In the call that clears the last group, it is that group's M parent,
	/// and the completion block then gathers from it.
	/// </summary>
	private void Join(){
		Transform jb=plane;
		JoiningFlag ();
		JoiningFlag ();

		// GetComponentsInChildren returns the root and every descendant. The root is skipped by
		// its name. Each other node detaches its own children, and those children are reparented
		// in their own later turn, so the whole subtree ends up flat under jb. Children tagged
		// "Run" are made visible.
		if (fli && FlR && FkR)
		{
			count++;
			
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb=ForJoin20.MlR.parent;
			Transform[] tchildren = ForJoin20.HlR.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.HlR.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			
			tchildren = ForJoin20.HkR.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.HkR.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			// Clearing the group flag keeps this group from joining twice.
			fli=false;
		}
		
		if (jab && Fa2R && Fo1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb = ForJoin20.Ma2R.parent;
			Transform[] tchildren = ForJoin20.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Ha2R.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb;
					
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			
			tchildren = ForJoin20.Ho1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Ho1R.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			jab=false;
		}
		
		// This group and olx need only one readiness flag each.
		if (eba && Fb1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb = ForJoin20.Mb1R.parent;
			Transform[] tchildren = ForJoin20.Hb1R.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Hb1R.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent =jb; 	
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			eba=false;
		}
		
		
		if (sna && Fn2R && Fp1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb = ForJoin20.Mn2R.parent;
			Transform[] tchildren = ForJoin20.Hn2R.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Hn2R.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			
			tchildren = ForJoin20.Hp1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Hp1R.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
					child.renderer.enabled=true;
				} 
			} 
			sna=false;
		}
		
		if (olx && FlD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb = ForJoin20.MlD.parent;
			Transform[] tchildren = ForJoin20.HlD.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.HlD.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			
			olx=false;
		}
		
		if (ama && FaD && FzD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb = ForJoin20.MaD.parent;
			Transform[] tchildren = ForJoin20.HaD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.HaD.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			
			tchildren = ForJoin20.HzD.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.HzD.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					// This group shows children tagged "RunL", not "Run".
					if(child.tag=="RunL")
						child.renderer.enabled=true;
				} 
			} 
			
			ama = false;
		}
		
		if (ali && Fl1D && Fb1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			jb = ForJoin20.Ml1D.parent;
			Transform[] tchildren = ForJoin20.Hl1D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Hl1D.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb;
					if(child.tag=="Run")
						child.renderer.enabled=true;
				} 
			} 
			
			tchildren = ForJoin20.Hb1D.transform.GetComponentsInChildren<Transform>(); 
			foreach (Transform child in tchildren) 
			{ 
				if (child.name != ForJoin20.Hb1D.transform.name) 
				{ 
					child.DetachChildren(); 
					child.parent = jb; 
					// This group shows children tagged "RunU".
					if(child.tag=="RunU")
						child.renderer.enabled=true;
				} 
			} 
			ali=false;
		}
		// music is cleared inside this block, so it runs only once even though Join keeps being
		// called after each later touch.
		if (fli==false && jab==false && eba==false && sna==false && olx==false && ama==false && ali ==false && music==true) {
						pinch=GetComponent<PinchZoom>();
						pinch.enabled=false;
						
						music=false;

						back.renderer.enabled=false;
						back.collider.enabled=false;

			hcoin.renderer.enabled=false;

			rajmudra.renderer.enabled=false;rajmudra.collider.enabled=false;

			bulb.renderer.enabled=false;bulb.collider.enabled=false;

			this.gameObject.GetComponent<BackClick> ().enabled = false;

						audio.clip=success;
						audio.Play();
						p.enabled=true;p.renderer.enabled=true;
						p1.enabled=true;p1.renderer.enabled=true;
						p2.enabled=true;p2.renderer.enabled=true;
						p3.enabled=true;p3.renderer.enabled=true;


						// Every node under jb except ones named like mid is moved directly under
						// mid, which is then centered at x and y 0 with a fixed zoom of 12.
						Transform[] allChildren = jb.transform.GetComponentsInChildren<Transform>(); 
						foreach(Transform child in allChildren) 
						{ 
								if (child.name != mid.name) {  
										child.DetachChildren ();
										child.parent = mid;
								} 
						}
						mid.position=new Vector3(0,0,mid.position.z);
						this.camera.orthographicSize = 12;
						
						plane.position=new Vector3(0,0,plane.position.z);
						light.SetBool("on",true);
						// over starts the frame timer in Update that later shows the LevelComplete
						// panel.
						over=true;
                    
                    levelno=(Application.loadedLevel+1);
                    // This uses the same first-completion test on LevelCount that Update uses.
                    if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
                    {
                        soldavik_demo.dowork=true;
                    }
						
						FlurryManager.logEvent("Level "+lno);
                    
                    // The two counts are read here, before the asynchronous query, so the
                    // continuation only uses local copies. The t inside the lambda is the query
                    // task, not the Transform field. The first row whose user_name matches the
                    // current user's name is updated and saved.
                    var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
                    int totalCoins = PlayerPrefs.GetInt("coins");
                    int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
                    query.FirstAsync().ContinueWith(t => {
                        ParseObject obj=t.Result;
                        obj["total_coin_count"]=totalCoins;
                        obj["total_hint_used_count"]=totalHints;
                        obj.SaveAsync();
                    });
		} 
	}

	/// <summary>
	/// For each group still unjoined, a flag is true only when three things hold: the ForJoin20
	/// distance is below 0.6, the H collider has the expected name, and one coordinate matches
	/// exactly. That coordinate is x for the olx, ama and ali flags and y for the others. Snapping
	/// to integers in ObjEnded makes exact equality reachable. Flags of groups already joined are
	/// left as they are.
	/// </summary>
	private void JoiningFlag(){
		if (olx) {
						if (ForJoin20.DlD < 0.6f && ForJoin20.HlD.collider.name == "x") {
								if (ForJoin20.HlD.collider.transform.position.x == ForJoin20.MlD.position.x) {
										FlD = true;
								} else {
										FlD = false;
								}
						} else {
								FlD = false;
						}
				}

		if (ama) {
			if (ForJoin20.DaD < 0.6f && ForJoin20.HaD.collider.name == "m") {
				if (ForJoin20.HaD.collider.transform.position.x == ForJoin20.MaD.position.x) {
					FaD = true;
				} else {
					FaD = false;
				}
			} else {
				FaD = false;
			}
			
			
			if (ForJoin20.DzD < 0.6f && ForJoin20.HzD.collider.name == "o1") {
				if (ForJoin20.HzD.collider.transform.position.x == ForJoin20.MzD.position.x) {
					FzD = true;
				} else {
					FzD = false;
				}
			} else {
				FzD = false;
			}
		}
		
		if (ali) {
			if (ForJoin20.Dl1D < 0.6f && ForJoin20.Hl1D.collider.name == "i1") {
				if (ForJoin20.Hl1D.collider.transform.position.x == ForJoin20.Ml1D.position.x) {
					Fl1D = true;
				} else {
					Fl1D = false;
				}
			} else {
				Fl1D = false;
			}
			
			if (ForJoin20.Db1D < 0.6f && ForJoin20.Hb1D.collider.name == "a4") {
				if (ForJoin20.Hb1D.collider.transform.position.x == ForJoin20.Mb1D.position.x) {
					Fb1D = true;
				} else {
					Fb1D = false;
				}
			} else {
				Fb1D = false;
			}
		}
		
		if (fli) {
			if (ForJoin20.DlR < 0.6f && ForJoin20.HlR.collider.name == "i") {
				// Example: with DlR 0.4, a collider named "i" and both y values 3.0, FlR becomes
				// true; y values of 3.0 and 2.0 make it false.
				if (ForJoin20.HlR.collider.transform.position.y == ForJoin20.MlR.position.y) {
					FlR = true;
				} else {
					FlR = false;
				}
			} else {
				FlR = false;
			}
			
			if (ForJoin20.DkR < 0.6f && ForJoin20.HkR.collider.name == "a") {
				if (ForJoin20.HkR.collider.transform.position.y == ForJoin20.MkR.position.y) {
					FkR = true;
				} else {
					FkR = false;
				}
			} else {
				FkR = false;
			}
		}
		
		if (jab) {
			if (ForJoin20.Da2R < 0.6f && ForJoin20.Ha2R.collider.name == "b") {
				if (ForJoin20.Ha2R.collider.transform.position.y == ForJoin20.Ma2R.position.y) {
					Fa2R = true;
				} else {
					Fa2R = false;
				}
			} else {
				Fa2R = false;
			}
			
			if (ForJoin20.Do1R < 0.6f && ForJoin20.Ho1R.collider.name == "n1") {
				if (ForJoin20.Ho1R.collider.transform.position.y == ForJoin20.Mo1R.position.y) {
					Fo1R = true;
				} else {
					Fo1R = false;
				}
			} else {
				Fo1R = false;
			}
		}
		
		if (eba) {
			if (ForJoin20.Db1R < 0.6f && ForJoin20.Hb1R.collider.name == "a3") {
				if (ForJoin20.Hb1R.collider.transform.position.y == ForJoin20.Mb1R.position.y) {
					Fb1R = true;
				} else {
					Fb1R = false;
				}
			} else {
				Fb1R = false;
			}
		}
		
		if (sna) {
			if (ForJoin20.Dn2R < 0.6f && ForJoin20.Hn2R.collider.name == "a5") {
				if (ForJoin20.Hn2R.collider.transform.position.y == ForJoin20.Mn2R.position.y) {
					Fn2R = true;
				} else {
					Fn2R = false;
				}
			} else {
				Fn2R = false;
			}
			
			if (ForJoin20.Dp1R < 0.6f && ForJoin20.Hp1R.collider.name == "d") {
				if (ForJoin20.Hp1R.collider.transform.position.y == ForJoin20.Mp1R.position.y) {
					Fp1R = true;
				} else {
					Fp1R = false;
				}
			} else {
				Fp1R = false;
			}
		}
	}
}

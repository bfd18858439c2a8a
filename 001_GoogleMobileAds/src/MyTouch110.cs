/*
 * Runs one level of a touch drag-and-join puzzle. A single finger drags a piece found by raycast,
 * or pans the parent of "Plane", which is clamped by zoom when it is named "GameObject". Each
 * released drag schedules Join, and Join reads the static distances and transforms on ForJoin110
 * through JoiningFlag. The five static group flags start true, and Join clears each one when its
 * pieces line up. When all five are false, Join runs the completion sequence once: effects,
 * progress flags, an analytics event and a Parse row update. Update then shows the LevelComplete
 * animation 181 frames later.
 */
using UnityEngine;
using Parse;

/// <summary>
/// Attached to the camera object, since ObjMove and Join read this object's camera zoom, and Join
/// reads its audio and PinchZoom component.
/// </summary>
public class MyTouch110 : MonoBehaviour {
	/// <summary>
	/// Each of these five group flags is true while its group is still unjoined; Join clears it,
	/// and once all five are false, Update stops taking drags.
	/// </summary>
	static public bool gan;
	static public bool bey;
	static public bool ako;
	static public bool gom;
	static public bool bei;
	/// <summary>
	/// Connection flags that JoiningFlag recomputes; Join merges a group only when every flag of
	/// that group is true.
	/// </summary>
	bool FaR, Fn1R, FnR,FyR, Fn2R,Fo2D, FkD,FhR,Fk1R;
	/// <summary>
	/// w1 caps the connect sound: it plays only while count is below 5, so only on the first four
	/// joins; wait counts frames after a touch ends.
	/// </summary>
	int j,w1=5,wait,count,coin;
	/// <summary>
	/// Guards the completion block in Join so it runs a single time.
	/// </summary>
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q,Border;
	private float l;
	private Transform t;
	bool mov;

	ParticleEmitter p;ParticleEmitter p1;ParticleEmitter p2;ParticleEmitter p3;
	Transform level;Transform plane;
	PinchZoom pinch;GameObject g;float dist;
	/// <summary>
	/// over starts the frame timer in Update after completion; work false stops all dragging once
	/// the LevelComplete animation is turned on.
	/// </summary>
	static public bool over;
	static public bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// i is the index of the last entry stored in pos and j is the cursor ObjEnded steps back with;
	/// -1 means nothing is recorded.
	/// </summary>
	int i=-1,lno;
	/// <summary>
	/// Path of distinct positions the held piece passed through during the current drag, filled
	/// from index 0 by ObjMove.
	/// </summary>
	Vector3 [ ] pos=new Vector3[5000];
	
	
	// Use this for initialization
	void Start () {
		// Every lookup is by scene object name, so renaming any of these objects in the scene
		// breaks this script.
		back=GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// The level starts with every group unjoined and no connection found.
		gan=bei=gom=ako=bey=true;
		FaR=Fn1R=FnR=FyR=Fn2R=Fo2D=FkD=FhR=Fk1R=false;
		music=true;
		lno=Application.loadedLevel;
		print (lno);
		
		// The four end-of-level particle emitters stay hidden until Join turns them on at
		// completion.
		p.enabled=false;p.renderer.enabled=false;p1.enabled=false;p1.renderer.enabled=false;p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;
		count=0;
		mov=true;
		
		light.SetBool("on",false);
		over=false;timer=0;work=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Awards 5 coins only when the saved LevelCount is not past this level. For example, with
		// loadedLevel 3 and LevelCount 3, coins rise by 5 and LevelCount becomes 4; a replay then
		// finds 4 > 3 and gives nothing. The static flag is cleared so the award happens once.
		if (soldavik_demo.incr_coin==true) {
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel) {
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);	
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// w is set when a touch ends, so Join runs on the sixth frame after it, when wait reaches
		// 6.
		if (w==true)
			wait++;
		if (wait>5) {
			Join();
			wait=0;
			w=false;
		}
		// Once over is set, the level-complete animation starts after 181 frames.
		if (over==true)
						timer++;
		if (timer > 180) {
			over=false;
			work=false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
						
				}

		// A second finger turns dragging off until every finger is lifted, so a pinch never moves
		// a piece.
		int touchcount=Input.touchCount;
		if (touchcount==0) {
			mov=true;
		}
		if (touchcount >= 2) {
			mov=false;

		}
		// When every group is joined, no touch is handled.
		if (gan==false && bey==false && ako==false && gom==false && bei==false)
			return;
		
		if (mov==true && work==true && touchcount==1) {
			Touch touch=Input.GetTouch(0);

			if (touch.phase==TouchPhase.Began) {			
				Ray ray=Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// Cleared so the later phases of a touch that hit nothing do nothing.
				g=null;
				if (Physics.Raycast(ray,out hit)) {					
					g=hit.collider.gameObject;
					// Plane, the border and menu button names are never dragged as pieces; Plane
					// instead drags its own parent below.
					if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" 
					    && g.name!="play"){	
						t=g.transform.parent;
						i=j=-1;
						print (t.name);
						// UI parents keep their place; only real pieces are lifted to z = -2 while
						// held.
						if(t.name=="Pause" || t.name=="LevelComplete" 
						   || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading") {
							t.position=new Vector3 (t.position.x, t.position.y, t.position.z);
						}
						else{
							t.position=new Vector3 (t.position.x, t.position.y, -2.0f);
							ObjBegan(t);
						}
					}
					// For a Plane hit, the parent is dragged, and ObjMove clamps it only if that
					// parent is named "GameObject".
					if(g.name=="Plane") {
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// Moved and Stationary are handled alike, so the held object keeps following the
			// finger.
			if (g!=null && touch.phase==TouchPhase.Moved) {			
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" 
				    && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" 
					   || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading") {
						t.position=new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position=new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane") {
					ObjMove(t);
				}
			}
			if (g!=null && touch.phase==TouchPhase.Stationary) {			
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" 
				    && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" 
					   || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading") {
						t.position=new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position=new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane") {
					ObjMove(t);
				}
			}
			// A lift snaps the object and then sets w so that Join checks connections a few frames
			// later.
			if (g!=null && touch.phase==TouchPhase.Ended) {			
				if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" 
				    && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" 
					   || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading") {
						t.position=new Vector3 (t.position.x, t.position.y, t.position.z);
					}
					else{
						t.position=new Vector3 (t.position.x, t.position.y, -2.0f);
						ObjEnded(t);
					}
				}
				if(g.name=="Plane") {
					ObjEnded(t);
				}
				w=true;
			}		
		}	
	}
	/// <summary>
	/// Stores the world offset between the object and the finger at the object's screen depth, so
	/// the object keeps its grip point instead of jumping to the finger; TempPos and scanPos hold
	/// the start position.
	/// </summary>
	void ObjBegan(Transform t1) {
		scanPos =t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
		TempPos=t1.position;
	}

		/// <summary>
		/// The target is the finger's world point plus the grab offset.
		/// </summary>
		void ObjMove(Transform t1) {
		Vector3 currentScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		// The pan range shrinks as orthographicSize grows. For example, size 12.5 clamps x and y
		// to [-3, 3], and any size above 14.4 up to 15 pins the object at 0. Sizes outside 8 to 15
		// leave it unmoved.
		if (t1.name=="GameObject") {
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15){
				if (currentPosition.x>0)
					currentPosition.x=0;
				if (currentPosition.x < -0)
					currentPosition.x = -0;
				if (currentPosition.y > 0)
					currentPosition.y = 0;
				if (currentPosition.y < -0)
					currentPosition.y = -0;
				t1.position=currentPosition;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4){
				if (currentPosition.x>1)
					currentPosition.x=1;
				if (currentPosition.x<=-1)
					currentPosition.x=-1;
				if (currentPosition.y>=1)
					currentPosition.y=1;
				if (currentPosition.y<=-1)
					currentPosition.y=-1;
				t1.position=currentPosition;
			}			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14){
				if (currentPosition.x>2)
				currentPosition.x=2;
				if (currentPosition.x<=-2)
				currentPosition.x=-2;
				if (currentPosition.y>=2)
				currentPosition.y=2;
				if (currentPosition.y<=-2)
				currentPosition.y=-2;
				t1.position=currentPosition;
			}			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13){
				if (currentPosition.x>3)
				currentPosition.x=3;
				if (currentPosition.x<=-3)
				currentPosition.x=-3;
				if (currentPosition.y>=3)
				currentPosition.y=3;
				if (currentPosition.y<=-3)
				currentPosition.y=-3;
				t1.position=currentPosition;
			}			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12){
				if (currentPosition.x>3)
				currentPosition.x=3;
				if (currentPosition.x<=-3)
				currentPosition.x=-3;
				if (currentPosition.y>=4)
				currentPosition.y=4;
				if (currentPosition.y<=-4)
				currentPosition.y=-4;
				t1.position=currentPosition;
			}			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11){
				if (currentPosition.x>4)
				currentPosition.x=4;
				if (currentPosition.x<=-4)
				currentPosition.x=-4;
				if (currentPosition.y>=5)
				currentPosition.y=5;
				if (currentPosition.y<=-5)
				currentPosition.y=-5;
				t1.position=currentPosition;
			}			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10){
				if (currentPosition.x>4)
				currentPosition.x=4;
				if (currentPosition.x<=-4)
				currentPosition.x=-4;
				if (currentPosition.y>=6)
				currentPosition.y=6;
				if (currentPosition.y<=-6)
				currentPosition.y=-6;
				t1.position=currentPosition;
			}			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9){
				if (currentPosition.x>5)
				currentPosition.x=5;
				if (currentPosition.x<=-5)
				currentPosition.x=-5;
				if (currentPosition.y>=7)
				currentPosition.y=7;
				if (currentPosition.y<=-7)
				currentPosition.y=-7;
				t1.position=currentPosition;
			}

		} else {
			// Pieces follow freely. While NewRay.flag is false, each new distinct position is
			// appended, so pos[0..i] is the path taken, and j tracks its end.
			t1.position = currentPosition;
			if (NewRay.flag == false) {
				if(i==-1){
					i=i+1;
					TempPos=t1.position;
					pos [i] = TempPos;
				}
				else {
					if (t1.position!=TempPos){
						i=i+1;
						TempPos=t1.position;
						pos [i]=TempPos;
					}
				}
				
				j = i;
			}
			// Connection flags are refreshed on every move, not only on release.
			JoiningFlag ();
			
		}
	}
	
	/// <summary>
	/// Release snaps to whole units by rounding x and y.
	/// </summary>
	void ObjEnded(Transform t1) {
		var x = Mathf.Round (t1.position.x);
		var y = Mathf.Round (t1.position.y);
		if (t1.name=="GameObject") {
			t1.position=new Vector3(x,y,t1.position.z);
		}
		
		if (t1.name!="GameObject") {
			// When NewRay.flag is set, the piece goes back along its recorded path instead of
			// staying put. With no path (j = -1), it returns to TempPos. Otherwise it steps back
			// two entries, or to scanPos if the path runs out. For example, j = 5 ends at rounded
			// pos[3], and j = 1 ends at scanPos. The final z is -1 and NewRay.doray is cleared in
			// every piece branch.
			if (NewRay.flag==true) {
				if(j==-1){
					t1.position = TempPos;
				}
				else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2.0f);	
				}
			}
			else {
				t1.position = new Vector3 (x, y, -2.0f);
			}
			
			if (NewRay.flag==true) {
				if(j==-1){
					t1.position=new Vector3(TempPos.x,TempPos.y, -1.0f);
					NewRay.doray=false;
				}
				else {
					j=j-1;
					t1.position=j==-1 ? new Vector3 (scanPos.x,scanPos.y, -1.0f) : new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1.0f);
					if (NewRay.flag == true) {
						if(j==-1){
							t1.position=new Vector3(scanPos.x,scanPos.y, -1.0f);
						}
						else {
							j=j-1;
							t1.position=j==-1 ? new Vector3 (scanPos.x,scanPos.y, -1.0f) : new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1.0f);
						}
					}
					NewRay.doray=false;
				}
			}
			else {
				t1.position=new Vector3 (t1.position.x,t.position.y,-1.0f);
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// par starts as the plane. It then becomes the parent of the M transform of the last group
	/// joined in this call, and at completion everything under it moves to mid.
	/// </summary>
	void Join() {
		Transform par=plane;
		JoiningFlag ();
		JoiningFlag ();
		Transform[] ts;
		// Merges a group once all its links hold. Every transform under each H piece, except the H
		// root that GetComponentsInChildren also returns, gets its children detached and is
		// reparented under the M piece's parent. Renderers tagged "Run" are shown.
		if (gan==true && FaR==true && Fn1R==true && FnR==true ) {
			
			count++;
			if (count<w1){
				audio.clip=connect;
				audio.Play();}
			par=ForJoin110.MaR.parent;
			ts=ForJoin110.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.HaR.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			ts=ForJoin110.Hn1R.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.Hn1R.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			ts=ForJoin110.HnR.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.HnR.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			
			// Cleared so this group is merged a single time.
			gan=false;
		}
		if (bey==true && FyR==true && Fn2R==true ) {
			
			count++;
			if (count<w1){
				audio.clip=connect;
				audio.Play();}
			par=ForJoin110.MyR.parent;
			ts=ForJoin110.HyR.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.HyR.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			ts=ForJoin110.Hn2R.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.Hn2R.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			bey=false;
		}
		if (bei==true && FhR==true && Fk1R==true ) {
			
			count++;
			if (count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin110.MhR.parent;
			ts=ForJoin110.HhR.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.HhR.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			ts=ForJoin110.Hk1R.transform.GetComponentsInChildren<Transform> ();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.Hk1R.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			bei=false;
		}
		
		if (gom==true && Fo2D==true) {
			
			
			count++;
			if (count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin110.Mo2D.parent;
			ts=ForJoin110.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.Ho2D.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="Run") {
						t.renderer.enabled=true;
					}
				}
			}
			gom=false;
		}
		// This group shows renderers tagged "RunU" rather than "Run".
		if (ako==true && FkD==true) {
			
			count++;
			if (count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin110.MkD.parent;
			ts=ForJoin110.HkD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in ts) {
				if(t.name!=ForJoin110.HkD.transform.name) {
					t.DetachChildren();
					t.parent=par;
					if(t.tag=="RunU") {
						t.renderer.enabled=true;
					}
				}
			}
			ako=false;
		}
		// Completion runs once, guarded by music. It disables pinch zoom, the back, coin, bulb and
		// hrajmudra objects, and BackClick, plays the success clip, starts the particles, gathers
		// all pieces under mid, recenters mid and the plane at zoom 12, and sets over for the
		// Update timer.
		if (gan==false && bey==false && ako==false && gom==false && bei==false && music==true) {
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;back.renderer.enabled=false;back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;bulb.collider.enabled=false;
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
			ts=par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in ts) {
				if(t.name!=mid.name) {
					t.DetachChildren();
					t.parent=mid;
				}
			}
			mid.position=new Vector3(0,0, mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
		
			// The same not-yet-completed test as the coin award in Update.
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel) {
				soldavik_demo.dowork=true;
			}

			FlurryManager.logEvent("Level "+lno);

			// Finds the current user's row by user name and writes the coin and hint totals into
			// it. The totals are read from PlayerPrefs before the query, so the continuation only
			// uses plain ints.
			var query = ParseObject.GetQuery( "UserDataTable" ).WhereEqualTo( "user_name", ParseUser.CurrentUser.Username );
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject ob = t.Result;
				ob["total_coin_count"] = totalCoins;
				ob["total_hint_used_count"]=totalHints;
				ob.SaveAsync();
				
			});		
		}
	}
	/// <summary>
	/// For each unjoined group, every link flag is reset and then set only if the ForJoin110
	/// distance is below 0.6, the hit collider has the expected name, and one coordinate equals the
	/// M transform's with ==. That coordinate is x for the D links and y for the R links, so
	/// positions must match exactly, as they can after ObjEnded rounds to whole units.
	/// </summary>
	void JoiningFlag() {		
		if (ako==true) {
			FkD=false;
			if (ForJoin110.DkD<0.6 && ForJoin110.HkD.collider.name=="o1") {
				if (ForJoin110.HkD.collider.transform.position.x==ForJoin110.MkD.position.x) {
					FkD=true;
				}
			}
		}
		if (gom==true) {
			Fo2D=false;
			if (ForJoin110.Do2D<0.6 && ForJoin110.Ho2D.collider.name=="m") {
				
				if (ForJoin110.Ho2D.collider.transform.position.x==ForJoin110.Mo2D.position.x) {
					Fo2D=true;
				}
			}
		}
		if (gan==true) {
			FaR=false;
			if (ForJoin110.DaR<0.6 && ForJoin110.HaR.collider.name=="n1") {
				if (ForJoin110.HaR.collider.transform.position.y==ForJoin110.MaR.position.y) {
					FaR=true;
				}
			}
			Fn1R=false;
			if (ForJoin110.Dn1R<0.6 && ForJoin110.Hn1R.collider.name=="g1") {
				if (ForJoin110.Hn1R.collider.transform.position.y==ForJoin110.Mn1R.position.y) {
					Fn1R=true;
				}
			}
			FnR=false;
			if (ForJoin110.DnR<0.6 && ForJoin110.HnR.collider.name=="a2") {
				if (ForJoin110.HnR.collider.transform.position.y==ForJoin110.MnR.position.y) {
					FnR=true;
				}
			}
		}
		if (bey==true) {
			FyR=false;
			if (ForJoin110.DyR<0.6 && ForJoin110.HyR.collider.name=="o") {
				if (ForJoin110.HyR.collider.transform.position.y==ForJoin110.MyR.position.y) {
					FyR=true;
				}
			}
			Fn2R=false;
			if (ForJoin110.Dn2R<0.6 && ForJoin110.Hn2R.collider.name=="c") {
				if (ForJoin110.Hn2R.collider.transform.position.y==ForJoin110.Mn2R.position.y) {
					Fn2R=true;
				}
			}
		}
		if (bei==true) {
			FhR=false;
			if (ForJoin110.DhR<0.6 && ForJoin110.HhR.collider.name=="a1") {
				if (ForJoin110.HhR.collider.transform.position.y==ForJoin110.MhR.position.y) {
					FhR=true;
				}
			}
			Fk1R=false;
			if (ForJoin110.Dk1R<0.6 && ForJoin110.Hk1R.collider.name=="i") {
				if (ForJoin110.Hk1R.collider.transform.position.y==ForJoin110.Mk1R.position.y) {
					Fk1R=true;
				}
			}
		}
	}
}

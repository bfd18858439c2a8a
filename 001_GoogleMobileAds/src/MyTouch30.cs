using UnityEngine;
using Parse;

public class MyTouch30: MonoBehaviour {
//flags to check if all the triangle joined
	public static bool cho;
	public static bool sta;
	public static bool boa;
	public static bool cre;
	public static bool cla;
	public static bool ban;
	public static bool arm;
	public static bool flo;
	//for right side combination cheak
	private bool FhR = false;
	private bool FiR = false;
	private bool FtR = false;
	private bool Fa1R = false;
	private bool Fa3R = false;
	private bool Fr2R = false;
	private bool FlD = false;
	private bool FrD = false;
	private bool Fa1D = false;
	private bool Fl1D = false;
	int j;
	bool music, isdown;
	private Vector3 scanPos, offset, screenPoint, TempPos, q;
	private float l;
	private Vector3 Border;
	private Transform t;
	private bool mov;
	private int i = -1;
	int w1 = 8; //total particle c
	//emitters
	private ParticleEmitter p,p1,p2,p3;
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the completion countdown and work gates touch input; both are static, so Start
	/// must reset them or a previous level's values would carry into this scene.
	/// </summary>
	public static bool over = false, work;
	private int timer = 0;
	private Animator light;
	public Transform mid; //for move mudra to camera's mid position
	public static int levelno;
	//pos array is used to store the triangles previous positions
	private Vector3[] pos = new Vector3[5000];
	private int count = 0,wait = 0;
	private bool w = false;
	public AudioClip connect,success;
	private GameObject back,hcoin,bulb,rajmudra;
	private int lno;
	private int coin;
	
	void Start() {
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		//level-completion Emitters
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Each flag stays true until its pair is joined in Join(); touch input is processed only
		// while at least one is still true, so setting them here re-opens the level on every scene
		// load.
		cho=sta=boa=cre=cla=ban=arm=flo=true; //checking joined 
		FhR = FiR = FtR = Fa1R = Fa3R = Fr2R = FlD = FrD = Fa1D = Fl1D = false;
		music = true;
		lno=Application.loadedLevel;
		print (lno);
		//making emitters false
		p.enabled=false; p.renderer.enabled=false;
		p1.enabled=false; p1.renderer.enabled=false;
		p2.enabled=false; p2.renderer.enabled=false;
		p3.enabled=false; p3.renderer.enabled=false;
		//count to check total particle(line) joined
		count=0;
		mov=true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update() {
		if (soldavik_demo.incr_coin) {
			// Runs once per raise of soldavik_demo.incr_coin. Coins are added only when the saved
			// LevelCount is at most the current scene index, so replaying an already-cleared level
			// gives no reward; e.g. scene 4 with LevelCount 4 adds 5 coins and stores 5.
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		//if song is played than after 5 moves connecting joined the trinangle
		if (w) {
			wait++;
		}
		if (wait>5) {
			Join();
			wait = 0;
			w=false;
		}
		// Once the puzzle is complete, over counts frames; after more than 180 frames the
		// LevelComplete panel animates in and touch input is turned off via work.
		if (over) {
			timer++;
		}
		if (timer>180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int touches = Input.touchCount;
		if (touches==0) {
			mov = true;
		}
		// Two or more fingers are left to pinch zoom; mov stays false until every finger lifts, so
		// a pinch that ends with one finger down cannot start a drag.
		if (touches>=2) {
			mov=false;
		}
		if(cho || sta || boa || cre || cla || ban || arm || flo) { //if the moves not completed than only touch is active
			
			//touches-- 1
			if(mov && work && touches==1) {
				
				//for right side-changed from touches[0] to touch
				Touch touch = Input.GetTouch(0);
			//if touch begins
				if(touch.phase == TouchPhase.Began) {			
					Ray ray=Camera.main.ScreenPointToRay(touch.position);
					RaycastHit h;
					g = null;
					if(Physics.Raycast(ray,out h)){
						g = h.collider.gameObject;
						// These colliders are the board plane and UI buttons; only other hits are
						// treated as puzzle pieces.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
						   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" ) {
							
							t =g.transform.parent;
							i = j = -1;
							print(t.name);
							// Hits whose parent is a UI group are left where they are; only puzzle
							// pieces are pulled forward to z = -2 while dragged.
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"
							   || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") 
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							else {
								// Resetting the history index on every new grab means undo on drop
								// can only step back through this drag's own positions.
								t.position = new Vector3(t.position.x,t.position.y,-2f); //two particles position	
								ObjBegan(t); // method to handle the touch objects	
							}
						}
						// Dragging the plane moves its parent, which ObjMove clamps by zoom level.
						if(g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan(t);
						}
					}
				}		
				
				//if touch has moved
				if(g != null && touch.phase == TouchPhase.Moved) {
					//for right side--parent:level1:Plane
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
				   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"
						   || t.name == "Coins" || t.name == "Hint" || t.name == "ref"  || t.name == "loading")
							 t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						else {
							t.position = new Vector3(t.position.x,t.position.y,-2f); //two particles position
							ObjMove(t); // method to handle the touch objects
						}
					}
					if(g.name == "Plane")
						ObjMove(t);
				}//ended if touch.phase
				
				//if touch is stationary
				if(g != null && touch.phase == TouchPhase.Stationary) {
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
				   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"
						   || t.name == "Coins" || t.name == "Hint" || t.name == "ref"  || t.name == "loading")
							 t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						else {
							t.position = new Vector3(t.position.x,t.position.y,-2f); //two particles position
							ObjMove(t); // method to handle the touch objects
						}
					}
					if(g.name == "Plane")
						ObjMove(t);
				}
				
				//if touch ended
				if(g != null && touch.phase == TouchPhase.Ended) {
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
				   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play") {
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"
						   || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else {
							t.position = new Vector3(t.position.x,t.position.y,-2f); //two particles position
							ObjEnded(t); // method to handle the touch objects
						}
					}
					if(g.name == "Plane")
						ObjEnded(t);
					// Set for every ended touch, including UI taps, so Join is retried after each
					// release.
					w = true;
				} //ended touch.phases
			} // end Input.touchCount==1
		}
	}
	
	//method to handle the touch objects
	void ObjBegan(Transform t1) {
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		//right side
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));		
		
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Moves the grabbed object under the finger, keeping the grab offset taken in ObjBegan.
	/// </summary>
	void ObjMove(Transform t1) {
	
		//for right side
		Vector3 screenPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 put = Camera.main.ScreenToWorldPoint(screenPos) + offset;
		//if plane is dragging
		if(t1.name == "GameObject") {
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f) {
				if(put.x>0)
					put.x = 0;
				if(put.x<-0)
					put.x = -0;
				if(put.y>0)
					put.y = 0;
				if(put.y<-0)
					put.y = -0;
				t1.position = put;
			}
			if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4f) {
				if(put.x>1f)
					put.x = 1f;
				if(put.x<-1f)
					put.x = -1f;
				if(put.y>1f)
					put.y = 1f;
					if(put.y<-1f)
						put.y = -1f;
				t1.position = put;
			}
			if(camera.orthographicSize>=13f && camera.orthographicSize<14f) {
				if(put.x>2f)
					put.x = 2f;
					if(put.x<-2f)
						put.x = -2f;
				if(put.y>2f)
					put.y = 2f;
					if(put.y<-2f)
						put.y = -2f;
				t1.position = put;
			}
			if(camera.orthographicSize>=12f && camera.orthographicSize<13f) {
				if(put.x>3f)
					put.x = 3f;
					if(put.x<-3f)
						put.x = -3f;
				if(put.y>3f)
					put.y = 3f;
					if(put.y<-3f)
						put.y = -3f;
				t1.position = put;
			}
			if(camera.orthographicSize>=11f && camera.orthographicSize<12f) {
				if(put.x>3f)
					put.x = 3f;
				if(put.x<-3f)
					put.x = -3f;
				if(put.y>4f)
					put.y = 4f;
					if(put.y<-4f)
						put.y = -4f;
				t1.position = put;
			}
			if(camera.orthographicSize>=10f && camera.orthographicSize<11f) {
				if(put.x>4f)
					put.x = 4f;
				if(put.x<-4f)
					put.x = -4f;
				if(put.y>5f)
					put.y = 5f;
					if(put.y<-5f)
						put.y = -5f;
				t1.position = put;
			}
			if(camera.orthographicSize>=9f && camera.orthographicSize<10f) {
				if(put.x>4f)
					put.x = 4f;
				if(put.x<-4f)
					put.x = -4f;
				if(put.y>6f)
					put.y = 6f;
					if(put.y<-6f)
						put.y = -6f;
				t1.position = put;
			}
			if(camera.orthographicSize>=8f && camera.orthographicSize<9f) {
				if(put.x>5f)
					put.x = 5f;
				if(put.x<-5f)
					put.x = -5f;
				if(put.y>7f)
					put.y = 7f;
					if(put.y<-7f)
						put.y = -7f;
				t1.position = put;
			}
		}
		else {
			t1.position =put;
			//save the previous postion to position back the triangle if intersected
			if(!NewRay.flag) {
				if(i==-1) {
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else {
					if(t1.position!=TempPos) {
						i++;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
				}
				j=i;
			}
			// Join-readiness is re-evaluated every drag frame so flags reflect the latest
			// position.
			JoiningFlag(); // method to compare the coordinates of joining sides
		}
	}
	
	//method to handle the changes after the touch ends
	void ObjEnded(Transform t1) {
		//rounding off the endpoints
		float zx = Mathf.Round(t1.position.x); float zy = Mathf.Round(t1.position.y);

		if(t1.name == "GameObject") {
			t1.position = new Vector3(zx,zy,t1.position.z);
		}
		
		
		if(t1.name != "GameObject") {
		if(NewRay.flag){ 
				if(j==-1){
				t1.position=TempPos;
				}
				else {t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);}
			}else {//rounding off the endpoints
				// z = -2 here is only temporary; the block below always sets pieces back to z = -1
				// once dropped.
				t1.position = new Vector3(zx,zy,-2f);}
		}
		
		//postioning the object 
		if(t1.name != "GameObject" ) {
		if(NewRay.flag) {
			if (j==-1){
				t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
				NewRay.doray = false;	
			}
			else {
				j--;
				t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
				if(NewRay.flag)
				{
					if (j==-1){
						t1.position = new Vector3(scanPos.x,scanPos.y,-1f);				
					}
					else {
						j--;
						t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						
					}
					
				}// ended
				NewRay.doray = false;
			}
		}
		else { //last
			t1.position = new Vector3(t1.position.x,t.position.y,-1f);
			NewRay.doray = false;
		}
		}
		
	}
	
	//method to join the objects
	void Join() {
		Transform par = plane;
		
		//comparing the coordinates of joining sides
		JoiningFlag();
		JoiningFlag();
		Transform[] h;
		//ch[0]o
		if(cho && FhR && FiR) {
			//one particle is complete
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}		
			par = ForJoin30.MhR.parent;
			//de-attaching all the triangle
			h = ForJoin30.HhR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.HhR.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
					
				}
			}
			h = ForJoin30.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.HiR.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
					
				}
			}
			
			cho = false;
		}
		
		//sta
		if(sta && FtR && Fa1R) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.MtR.parent;
			h = ForJoin30.HtR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.HtR.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}
			h = ForJoin30.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.Ha1R.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}
			
			sta = false;
		}
		
		//boa
		if(boa && Fa3R) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.Ma3R.parent;
			h = ForJoin30.Ha3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.Ha3R.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="RunU") {
						h1.renderer.enabled = true;	
					}
				}
			}
			boa = false;
		}
		
		//cre[3]
		if(cre && Fr2R) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.Mr2R.parent;
			h = ForJoin30.Hr2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.Hr2R.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}
			cre = false;
		}
		
		//cla
		if(cla && FlD) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.MlD.parent;
			h = ForJoin30.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.HlD.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}
			cla = false;
		}
		
		//arm
		if(arm && FrD) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.MrD.parent;
			h = ForJoin30.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.HrD.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}
			arm = false;
		}
		
		//ban
		if(ban && Fa1D) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.Ma1D.parent;
			h = ForJoin30.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.Ha1D.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}
			ban = false;
		}
		
		//flo
		if(flo && Fl1D) {
			count++;
			if(count<w1) {
				audio.clip = connect; //sound
				audio.Play();
			}
			par = ForJoin30.Ml1D.parent;
			h = ForJoin30.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != ForJoin30.Hl1D.transform.name) {
					h1.DetachChildren(); 
					h1.parent = par;
					if(h1.tag=="Run") {
						h1.renderer.enabled = true;	
					}
				}
			}			
			flo = false;
		}
		
		//check if all the transforms had been joined
		if(cho==false && sta==false && boa==false && cre==false && cla==false && ban==false && arm==false && flo==false && music==true) {					
			//successfully joined triangle with touch of plane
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
			//emiting the emitters
			p.enabled = true; p.renderer.enabled = true;
			p1.enabled = true; p1.renderer.enabled =true;
			p2.enabled = true; p2.renderer.enabled = true;
			p3.enabled = true; p3.renderer.enabled = true;
			//moving the mudra to main
			h = par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform h1 in h) {
				if(h1.name != mid.name) {
					h1.DetachChildren(); 
					h1.parent = mid;
				}
			}
			mid.position = new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0f,0f,plane.position.z);
			
			//changing the state in animation
			light.SetBool("on",true);
			over = true;
			
			levelno=Application.loadedLevel+1;
			// Only a first clear of this level asks soldavik_demo to award coins, which then happens in
			// Update via incr_coin.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent("Level " + lno);

			// The cloud row is looked up by the current user's name; this requires a logged-in
			// ParseUser, and the continuation writes the locally saved coin and hint totals.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject foundObject = t.Result;
				foundObject["total_coin_count"] = totalCoins;
				foundObject["total_hint_used_count"] = totalHints;
				foundObject.SaveAsync();
			});
		}
	}//end join function
	
	/// <summary>
	/// A side counts as ready when the measured gap is under 0.6, the hit collider has the expected
	/// name, and the aligning axis matches exactly after snapping: x for the left-side pairs, y for
	/// the upper and right ones. Flags are recomputed only while their pair is still unjoined.
	/// </summary>
	void JoiningFlag() {
		
		//for "cla" : left side of the mudra
		if(cla) {
			if (ForJoin30.DlD < 0.6f && ForJoin30.HlD.collider.name == "a2") {
					if (ForJoin30.HlD.collider.transform.position.x == ForJoin30.MlD.position.x){
						FlD = true;
					}
					else FlD = false;	
			}
			else FlD = false;
		}
		//for "arm" : left side of the mudra
		if (arm) {
		if (ForJoin30.DrD < 0.6f && ForJoin30.HrD.collider.name == "m") {
				if (ForJoin30.HrD.collider.transform.position.x == ForJoin30.MrD.position.x){
					FrD = true;
				}
				else FrD = false;	
		}
		else FrD = false;
		}
		//for "ban" : left side of the mudra
		if (ban) {
		if (ForJoin30.Da1D < 0.6f && ForJoin30.Ha1D.collider.name == "n") {
				if (ForJoin30.Ha1D.collider.transform.position.x == ForJoin30.Ma1D.position.x){
					Fa1D = true;
				}
				else Fa1D = false;	
		}
		else Fa1D = false;
		}
		//for "flo" : left side of the mudra
		if (flo) {
		if (ForJoin30.Dl1D < 0.6f && ForJoin30.Hl1D.collider.name == "o2") {
				if (ForJoin30.Hl1D.collider.transform.position.x == ForJoin30.Ml1D.position.x){
					Fl1D = true;
				}
				else Fl1D = false;	
		}
		else Fl1D = false;
		}
		
		if(cho) {
		//for "ch[0]o" : up of the mudra
		if (ForJoin30.DhR < 0.6f && ForJoin30.HhR.collider.name == "o") {
				if (ForJoin30.HhR.collider.transform.position.y == ForJoin30.MhR.position.y){
					FhR = true;
				}
				else FhR = false;	
		}
		else FhR = false;
	
		
		//for "ch[0]o" : up of the mudra
		if (ForJoin30.DiR < 0.6f && ForJoin30.HiR.collider.name == "r") {
				if (ForJoin30.HiR.collider.transform.position.y == ForJoin30.MiR.position.y){
					FiR = true;
				}
				else FiR = false;	
		}
		else FiR = false;
	
		}
		//for "sta" : up of the mudra
		if (sta) {
			if (ForJoin30.DtR < 0.6f && ForJoin30.HtR.collider.name == "a1") {
					if (ForJoin30.HtR.collider.transform.position.y == ForJoin30.MtR.position.y){
						FtR = true;
					}
					else FtR = false;	
			}
			else FtR = false;
			
			//for right  :up of the mudra
			if (ForJoin30.Da1R < 0.6f && ForJoin30.Ha1R.collider.name == "f") {
					if (ForJoin30.Ha1R.collider.transform.position.y == ForJoin30.Ma1R.position.y){
						Fa1R = true;
					}
					else Fa1R = false;	
			}
			else Fa1R = false;
		}
		
		//for "boa" : right side of the mudra
		if (boa) {
		if (ForJoin30.Da3R < 0.6f && ForJoin30.Ha3R.collider.name == "r1") {
				if (ForJoin30.Ha3R.collider.transform.position.y == ForJoin30.Ma3R.position.y){
					Fa3R = true;
				}
				else Fa3R = false;	
		}
		else Fa3R = false;
		}
		
		//for "cre" : right side of the mudra
		if (cre) {
		if (ForJoin30.Dr2R < 0.6f && ForJoin30.Hr2R.collider.name == "e") {
				if (ForJoin30.Hr2R.collider.transform.position.y == ForJoin30.Mr2R.position.y){
					Fr2R = true;
				}
				else Fr2R = false;	
		}
		else Fr2R = false;
		}
	}//end JoiningFlagfunction
}//end script

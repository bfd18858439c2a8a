/*
 * Runs one puzzle level in which single-finger touches drag pieces or pan the board. Releasing a
 * touch snaps the piece to whole-number coordinates and, a few frames later, triggers a join
 * check. The join check reads distances and anchor transforms published by ForJoin148 and marks
 * which pieces of seven groups line up. It then moves every descendant of a complete group's
 * pieces under one parent. When all seven groups are joined it plays the win effects, recentres
 * the board, writes progress to Parse and starts a frame timer that later shows the LevelComplete
 * animator.
 */
using UnityEngine;
using Parse;

public class MyTouch148 : MonoBehaviour {
	/// <summary>
	/// Position of the grabbed transform when its touch began; ObjEnded falls back to it when
	/// stepping back past the first recorded path sample.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// Gap between the grabbed object and the touch's world point at Began, added back on every
	/// move so the object keeps that gap instead of snapping under the finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Only the z (depth) of this screen point is reused, so later touch positions convert to world
	/// points at the grabbed object's depth.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Last recorded piece position; a new path sample is stored only when the piece has moved away
	/// from it.
	/// </summary>
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	/// <summary>
	/// Parent of the collider hit at Began; every later phase of the same touch acts on this
	/// transform.
	/// </summary>
	Transform t;
	/// <summary>
	/// Index of the newest sample in pos, -1 when the current drag has none.
	/// </summary>
	int i=-1;
	/// <summary>
	/// With count, limits the connect sound to the joins made while count is below this value.
	/// </summary>
	int w1=7;
	/// <summary>
	/// True while the matching group is still unjoined; Join clears each once, and all seven false
	/// means the level is solved.
	/// </summary>
	public static bool kni;
	public static bool cal;
	public static bool whi;
	public static bool sti;
	public static bool gla;
	public static bool sew;
	public static bool upp;
	/// <summary>
	/// Per-piece alignment flags written by JoiningFlag; Join needs every flag of a group set at
	/// the same time.
	/// </summary>
	bool FiR;
	bool Ft1R;
	bool FaR;
	bool Fl1R;
	bool FrR;
	bool Fh2R;
	bool Ft4R;
	bool FtD;
	bool FcD;
	bool Fa1D;
	bool Fl2D;
	bool Fi5D;
	bool FeD;
	bool Fw1D;
	bool Fp2D;
	bool Ft4D;
	bool FpD;
	/// <summary>
	/// False from the moment two or more fingers touch until all fingers lift, so a pinch is never
	/// read as a drag.
	/// </summary>
	bool mov;
	int j;
						 
	/// <summary>
	/// Guards the win sequence in Join so it runs only once.
	/// </summary>
	bool	music;
	/// <summary>
	/// Path of the dragged piece, one entry per position change while NewRay.flag is false, with
	/// room for 5000 samples; ObjEnded walks back through it.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	bool isdown;
	float dist;
	public static bool over;
	/// <summary>
	/// Touch handling in Update runs only while this is true.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far.
	/// </summary>
	int count;
	int wait;
	/// <summary>
	/// Set by a touch release; wait then counts frames until Join runs.
	/// </summary>
	bool w;
	int lno;
	int coin;
	public AudioClip connect;
	public AudioClip success;
	GameObject back;
	GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	
	// Use this for initialization
	void Start () {
		// GameObject.Find returns null for a name it cannot find, so each of these objects must
		// exist in the scene when Start runs.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// All groups start unjoined and every piece flag unset; JoiningFlag recomputes the flags
		// from the current positions.
		kni = cal = whi = sti = gla = sew = upp = true;
		FiR = Ft1R = FaR = Fl1R = FrR = Fh2R = Ft4R = FtD = FcD = Fa1D = Fl2D = Fi5D = FeD = Fw1D = Fp2D = Ft4D = FpD =false;
		
		music = true;
		lno=Application.loadedLevel;
		print (lno);

		// The four particle emitters stay off and hidden until Join detects the solved level.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count=0;
		mov =true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update () {
		// Coins are awarded only if this level has not been cleared before. Example: scene 3 with
		// LevelCount 3 adds 5 coins and sets LevelCount to 4; replaying scene 3 later finds 4 <= 3
		// false and awards nothing.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel +1;
			coin=PlayerPrefs.GetInt ("coins");
			if(PlayerPrefs.GetInt ("LevelCount")<=Application.loadedLevel)
			{
				coin=coin+5;
				PlayerPrefs.SetInt ("LevelCount",levelno);
				PlayerPrefs.SetInt ("coins",coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
				
		// Join runs on the sixth Update after a release (wait reaches 6), so it reads ForJoin148's
		// values several frames after the piece was snapped.
		if(w){
			wait++;
		}

		if(wait>5){
			Join ();
			wait = 0;
			w = false;
		}		
		
		if(over){ 
			timer++;
			
		}
		
		// Once more than 180 frames have passed since the win, touch input is switched off and the
		// LevelComplete animator starts.
		if(timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool ("on", true);
			onhit.isadd = true;
		}
		
		int t_count=Input.touchCount;  
		
		// Lifting every finger re-arms dragging; any multi-touch disables it until then.
		if (t_count == 0) 
		{
			mov = true;
		}
		
		if (t_count >= 2) 
		{
			mov = false;
		}
		
		// With every group joined, no touch is handled at all.
		if(!kni && !cal && !whi && !sti && !gla && !sew && !upp)
		{
		}
		
		else if (mov && work && t_count==1) 
		{
			Touch touch=Input.GetTouch(0);
			if(touch.phase==TouchPhase.Began)
			{
				// The raycast hit's parent, not the hit collider itself, is the transform that
				// moves.
				Ray ray=Camera.main.ScreenPointToRay(touch.position);	
				RaycastHit hit;
					g=null;
					if(Physics.Raycast(ray,out hit)) 
					{
						g=hit.collider.gameObject;
					// Objects named L, B, U, R, levels, next, replay or play start no drag, and a
					// "Plane" hit pans the board through its parent instead.
					if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
					{
						t=g.transform.parent;
						// Clears the path history for the new drag.
						i=-1;
						j=-1;
						print(t.name);
						// For these parent names the assignment writes back the same position, so
						// touching them moves nothing.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							// A grabbed piece is held at z = -2; ObjEnded lowers it to z = -1 on
							// release.
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t); 	
						}
					}
					else if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
					}					
			}	
				
		
			else if(g!=null && touch.phase==TouchPhase.Moved)
			{
				// g and t come from the Began phase. Later phases do nothing unless a Began hit
				// has set g.
				if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
				{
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
				else if(g.name=="Plane")
				{
					 ObjMove(t);
				}
			}
		
			else if(g!=null && touch.phase==TouchPhase.Stationary)
			{			
				// Stationary is handled like Moved, so the join flags keep refreshing while a
				// piece is held still.
				if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
				{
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
				else if(g.name=="Plane")
				{
					 ObjMove(t);
				}
			}
		
			else if(g!=null && touch.phase==TouchPhase.Ended)
			{
				if((g.name!="Plane")&&(g.name!="L")&&(g.name!="B")&&(g.name!="U")&&(g.name!="R")&&(g.name!="levels")&&(g.name!="next")&&(g.name!="replay")&&(g.name!="play"))
				{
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
				else if(g.name=="Plane")
				{
					 ObjEnded(t);
				}
				// Any release after a Began hit schedules Join, whether a piece, the board or an
				// ignored object was touched.
				w = true;
			}
		}
	}
	
	
	/// <summary>
	/// Records the start position and grab offset. Example: object at world (2, 1) and finger
	/// mapping to (1.5, 1) at its depth give offset (0.5, 0, 0), which ObjMove adds back.
	/// </summary>
	void ObjBegan(Transform t1){
			scanPos=t1.position;
			screenPoint = Camera.main.WorldToScreenPoint(scanPos);
			offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
			TempPos=t1.position;
			if(t1.name!="GameObject"){
	
			}	
	}	
	
	
	void ObjMove(Transform t1){
	
	 // The board ("GameObject") is panned within limits; any other transform follows the finger
	 // and records its path.
	 if(t1.name=="GameObject"){
				
			
			Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;

			
			// camera is the Camera on this object. Each orthographicSize band clamps x and y to
			// its own bound, with larger sizes giving tighter limits; sizes outside 8 to 15 match
			// no band and the board does not move. Example: size 10.5 and a drag to (6, -7) clamp
			// to (4, -5).
			if((camera.orthographicSize>14.4) && (camera.orthographicSize<=15))
			{
			 // Above size 14.4 both bounds are zero, pinning the board at the origin in x and y.
			 if(curPosition.x>0)
				{
					curPosition.x=0;
				}
				
				if(curPosition.x<-0)
				{
					curPosition.x=-0;
				}
				
				if(curPosition.y>0)
				{
					curPosition.y=0;
				}
				
				
				if(curPosition.y<-0)
				{
					curPosition.y=-0;
				}
				
				t1.position = curPosition;
				
				
			}
			if((camera.orthographicSize>=14) && (camera.orthographicSize<=14.4))
			{
				if(curPosition.x>1)
				{
					curPosition.x=1;
				}
				
				if(curPosition.x<-1)
				{
					curPosition.x=-1;
				}
				
				if(curPosition.y>1)
				{
					curPosition.y=1;
				}
				
				if(curPosition.y<-1)
				{
					curPosition.y=-1;
				}
				
				t1.position = curPosition;
	
			}
			if((camera.orthographicSize>=13)  && (camera.orthographicSize<14))
			{
				if(curPosition.x>2)
				{
					curPosition.x=2;
				}
				
				if(curPosition.x<-2)
				{
					curPosition.x=-2;
				}
				
				if(curPosition.y>2)
				{
					curPosition.y=2;
				}
				
				if(curPosition.y<-2)
				{
					curPosition.y=-2;
				}
				
				t1.position = curPosition;
				
	
			}
			if((camera.orthographicSize>=12)  && (camera.orthographicSize<13))
			{
				if(curPosition.x>3)
				{
					curPosition.x=3;
				}
				
				if(curPosition.x<-3)
				{
					curPosition.x=-3;
				}
				
				if(curPosition.y>3)
				{
					curPosition.y=3;
				}
				
				if(curPosition.y<-3)
				{
					curPosition.y=-3;
				}
				
				t1.position = curPosition;
				
	
			}
			
			if((camera.orthographicSize>=11)  && (camera.orthographicSize<12))
			{
				if(curPosition.x>3)
				{
					curPosition.x=3;
				}
				
				if(curPosition.x<-3)
				{
					curPosition.x=-3;
				}
				
				if(curPosition.y>4)
				{
					curPosition.y=4;
				}
				
				if(curPosition.y<-4)
				{
					curPosition.y=-4;
				}
				
				t1.position = curPosition;
				
				
	
			}
			
			if((camera.orthographicSize>=10)  && (camera.orthographicSize<11))
			{
				if(curPosition.x>4)
				{
					curPosition.x=4;
				}
				
				if(curPosition.x<-4)
				{
					curPosition.x=-4;
				}
				
				if(curPosition.y>5)
				{
					curPosition.y=5;
				}
				
				if(curPosition.y<-5)
				{
					curPosition.y=-5;
				}
				
				t1.position = curPosition;
				
	
			}
			if((camera.orthographicSize>=9)  && (camera.orthographicSize<10))
			{
				if(curPosition.x>4)
				{
					curPosition.x=4;
				}
				
				if(curPosition.x<-4)
				{
					curPosition.x=-4;
				}
				
				if(curPosition.y>6)
				{
					curPosition.y=6;
				}
				
				if(curPosition.y<-6)
				{
					curPosition.y=-6;
				}
				
				t1.position = curPosition;
				
	
			}
			
			if((camera.orthographicSize>=8)  && (camera.orthographicSize<9))
			{
				if(curPosition.x>5)
				{
					curPosition.x=5;
				}
				
				if(curPosition.x<-5)
				{
					curPosition.x=-5;
				}
				
				if(curPosition.y>7)
				{
					curPosition.y=7;
				}
				
				if(curPosition.y<-7)
				{
					curPosition.y=-7;
				}
				
				t1.position = curPosition;
				
	
			}
						
	}
	
	else{
	
			t1.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z)) + offset;
		// Samples are stored only while NewRay.flag is false and only on a changed position, so a
		// still finger adds none; j follows the newest sample.
		if(NewRay.flag==false){
		
			if(i==-1){
				i=i+1;
				TempPos=t1.position;
				pos[i]=TempPos;
				}
			
			else if(t1.position!=TempPos){
					i=i+1;
					TempPos=t1.position;
					pos[i]=TempPos;
					}
			j=i;
				
		}
				// Refreshing the flags on every move keeps them current for Join.
				JoiningFlag();
	
	 }

	}

	

		
	
	
	void ObjEnded(Transform t1){
	// Rounding x and y to whole numbers is what lets JoiningFlag's exact position comparisons
	// succeed. Example: a release at (2.4, -0.6) lands on (2, -1).
	float x1 = Mathf.Round(t1.position.x);
	float y1 = Mathf.Round(t1.position.y);
	if(t1.name=="GameObject"){
		t1.position = new Vector3(x1,y1,t1.position.z);
	}
	else{
			// While NewRay.flag is set, the piece goes back along its recorded path instead of
			// staying where it was dropped; with no samples it returns to TempPos.
			if(NewRay.flag==true){
				if(j==-1){
					t1.position=TempPos;
					
					}
			
					else{
					
					
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
					}
				}
			
			if(NewRay.flag==false){
				t1.position=new Vector3(x1,y1,-2);
				}
			
			
			if(NewRay.flag==true){
				if(j==-1){
				t1.position=new Vector3(TempPos.x,TempPos.y,-1);
				NewRay.doray=false;
				
				}
				else{
					// Steps back one sample, using scanPos once the index reaches -1. The inner
					// check steps back once more while NewRay.flag is still set. Example: samples
					// 0 to 4 with j = 4 end the piece at pos[2].
					j=j-1;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag)
					{
						if(j==-1){
						t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else{
							j=j-1;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray=false;
					
					}
			}
			else{
			// Without NewRay.flag the rounded drop position stands, and the piece is lowered to
			// its resting depth.
			t1.position=new Vector3(t1.position.x,t.position.y,-1);
			NewRay.doray=false;
			}
		
		}
	
	}
	
	void Join(){
		// Default parent when no group joins in this call; each join overwrites it with its
		// anchor's parent.
		Transform joinParent=plane;
		// Flags are recomputed from the current ForJoin148 values before any group is tested.
		JoiningFlag();
		JoiningFlag();
		
		if(kni && FiR && Ft1R){
			count++;
			// Example: joins with count 1 to 6 play the connect clip; the seventh has count 7 and
			// stays silent, leaving the success clip from the win block.
			if(count<w1)
			{
			audio.clip=connect;
			audio.Play();
			}
			joinParent=ForJoin148.MiR.parent;
			// GetComponentsInChildren includes the root, so the name test skips it. The array is
			// taken before reparenting, and each descendant sheds its own children and is attached
			// straight to joinParent, flattening the hierarchy.
			Transform[] v = ForJoin148.HiR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.HiR.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.Ht1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.Ht1R.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			kni=false;
			}
			
			
			if(cal && FaR && Fl1R && FrR){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			joinParent=ForJoin148.MaR.parent;
			Transform[] v = ForJoin148.HaR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.HaR.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.Hl1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.Hl1R.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] u = ForJoin148.HrR.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in u)
				{
					if (x.name != ForJoin148.HrR.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			cal=false;
			}
			
		
			
			if(whi && Fh2R && Ft4R){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			joinParent=ForJoin148.Mh2R.parent;
			Transform[] v = ForJoin148.Hh2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.Hh2R.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.Ht4R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.Ht4R.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			whi=false;
			}
			
			if(sti && FtD && FcD){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			joinParent=ForJoin148.MtD.parent;
			Transform[] v = ForJoin148.HtD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.HtD.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.HcD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.HcD.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			sti=false;
			}
			
			if(gla && Fa1D && Fl2D && Fi5D){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			joinParent=ForJoin148.Ma1D.parent;
			Transform[] v = ForJoin148.Ha1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.Ha1D.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.Hl2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.Hl2D.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] u= ForJoin148.Hi5D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in u)
				{
					if (x.name != ForJoin148.Hi5D.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			gla=false;
			}
			
			
			if(upp && FpD && Fp2D && Ft4D){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			joinParent=ForJoin148.MpD.parent;
			Transform[] v = ForJoin148.HpD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.HpD.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.Hp2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.Hp2D.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						// This piece's loop reveals objects tagged "RunU" rather than "Run".
						if(x.tag=="RunU"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] u = ForJoin148.Ht4D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in u)
				{
					if (x.name != ForJoin148.Ht4D.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			upp=false;
			}
			
			if(sew && FeD && Fw1D){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			joinParent=ForJoin148.MeD.parent;
			Transform[] v = ForJoin148.HeD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in v)
				{
					if (x.name != ForJoin148.HeD.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			Transform[] w = ForJoin148.Hw1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  x in w)
				{
					if (x.name != ForJoin148.Hw1D.transform.name)
					{
						x.DetachChildren();
						x.parent = joinParent;
						if(x.tag=="Run"){
							x.renderer.enabled=true;
						}
					}
				}
			sew=false;
			}
			
			// Win sequence, entered once all seven groups are joined.
			if(!kni && !cal && !whi && !sti && !gla && !sew && !upp && music)
			{
			// PinchZoom, BackClick and the back, coin, bulb and rajmudra objects are switched off
			// before the success clip and particles start.
			pinch=GetComponent<PinchZoom>();
				pinch.enabled=false;
				music = false;
				back.renderer.enabled = false;
				back.collider.enabled=false;
				hcoin.renderer.enabled = false;
				rajmudra.renderer.enabled = false;
				rajmudra.collider.enabled=false;
				bulb.renderer.enabled=false;
				bulb.collider.enabled=false;
				GetComponent<BackClick>().enabled=false;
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
				
				// Moves everything under the parent of the group joined last in this call into
				// mid, which is then centred along with the board while the camera is set to size
				// 12.
				Transform[] t1=joinParent.transform.GetComponentsInChildren<Transform>();
				foreach (Transform  t2 in t1)
				{
					if (t2.name != mid.name)
					{
						t2.DetachChildren();
						t2.parent = mid;
					}
				}
				
				
				
				mid.transform.position=new Vector3(0,0,mid.transform.position.z);
				camera.orthographicSize =12;
				
				plane.position=new Vector3(0,0,plane.transform.position.z);
				
			
				light.SetBool("on",true);
				// Starts Update's frame timer toward the LevelComplete animator.
				over = true;
				
				levelno = Application.loadedLevel +1;
				// Sets soldavik_demo.dowork only on the first clear, using the same LevelCount test as
				// the coin award in Update.
				if(PlayerPrefs.GetInt ("LevelCount")<=Application.loadedLevel)
				{
					soldavik_demo.dowork = true;
				}
				
				// The analytics event is named after the scene index captured in Start.
				FlurryManager.logEvent("Level "+lno);


				// Finds the current Parse user's row and, when the query completes, writes the
				// coin and hint totals and saves. Both totals are read from PlayerPrefs before the
				// asynchronous call, so the callback uses these values.
				ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable")
					.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query1.FirstAsync().ContinueWith(t =>
				                                 {
					ParseObject user1 = t.Result;
					user1["total_coin_count"]=totalCoins;
					user1["total_hint_used_count"]=totalHints;
					user1.SaveAsync();
				});

			}
			
		}			
	 
	/// <summary>
	/// Recomputes piece flags only for groups still unjoined. A piece counts as in place when its
	/// ForJoin148 distance is below 0.6, its hit collider has the expected name, and it lines up
	/// exactly with its anchor. Flags ending in D compare x, and those ending in R compare y.
	/// </summary>
	void JoiningFlag(){
		
		if(sti==true){
			if(ForJoin148.DtD<0.6 && ForJoin148.HtD.collider.name=="i2" && ForJoin148.HtD.collider.transform.position.x==ForJoin148.MtD.position.x){
				FtD=true;
			}
			else{
				FtD=false;
			}
			
		
			
			if(ForJoin148.DcD<0.6 && ForJoin148.HcD.collider.name=="h1" && ForJoin148.HcD.collider.transform.position.x==ForJoin148.McD.position.x){
				FcD=true;
			}
			else{
				FcD=false;
			}
			
			
		}
		
		if(gla==true){
			if(ForJoin148.Da1D<0.6 && ForJoin148.Ha1D.collider.name=="s1" && ForJoin148.Ha1D.collider.transform.position.x==ForJoin148.Ma1D.position.x){
				Fa1D=true;
			}
			else{
				Fa1D=false;
			}
			
		
			
			if(ForJoin148.Dl2D<0.6 && ForJoin148.Hl2D.collider.name=="o" && ForJoin148.Hl2D.collider.transform.position.x==ForJoin148.Ml2D.position.x){
				Fl2D=true;
			}
			else{
				Fl2D=false;
			}
			
			if(ForJoin148.Di5D<0.6 && ForJoin148.Hi5D.collider.name=="n4" && ForJoin148.Hi5D.collider.transform.position.x==ForJoin148.Mi5D.position.x){
				Fi5D=true;
			}
			else{
				Fi5D=false;
			}
			
		}	
		
		if(sew==true){
			if(ForJoin148.DeD<0.6 && ForJoin148.HeD.collider.name=="w1" && ForJoin148.HeD.collider.transform.position.x==ForJoin148.MeD.position.x){
				FeD=true;
			}
			else{
				FeD=false;
			}
			
		
			
			if(ForJoin148.Dw1D<0.6 && ForJoin148.Hw1D.collider.name=="i8" && ForJoin148.Hw1D.collider.transform.position.x==ForJoin148.Mw1D.position.x){
				Fw1D=true;
			}
			else{
				Fw1D=false;
			}
		}	
		
		if(upp==true){
			if(ForJoin148.DpD<0.6 && ForJoin148.HpD.collider.name=="u" && ForJoin148.HpD.collider.transform.position.x==ForJoin148.MpD.position.x){
				FpD=true;
			}
			else{
				FpD=false;
			}
			
		
			
			if(ForJoin148.Dp2D<0.6 && ForJoin148.Hp2D.collider.name=="e1" && ForJoin148.Hp2D.collider.transform.position.x==ForJoin148.Mp2D.position.x){
				Fp2D=true;
			}
			else{
				Fp2D=false;
			}
			
			if(ForJoin148.Dt4D<0.6 && ForJoin148.Ht4D.collider.name=="r1" && ForJoin148.Ht4D.collider.transform.position.x==ForJoin148.Mt4D.position.x){
				Ft4D=true;
			}
			else{
				Ft4D=false;
			}
			
		}	
		
		if(kni==true){
			if(ForJoin148.DiR<0.6 && ForJoin148.HiR.collider.name=="t" && ForJoin148.HiR.collider.transform.position.y==ForJoin148.MiR.position.y){
				FiR=true;
			}
			else{
				FiR=false;
			}
			
		
			
			if(ForJoin148.Dt1R<0.6 && ForJoin148.Ht1R.collider.name=="i1" && ForJoin148.Ht1R.collider.transform.position.y==ForJoin148.Mt1R.position.y){
				Ft1R=true;
			}
			else{
				Ft1R=false;
			}
		}
		
		if(cal==true){
			if(ForJoin148.DaR<0.6 && ForJoin148.HaR.collider.name=="l" && ForJoin148.HaR.collider.transform.position.y==ForJoin148.MaR.position.y){
				FaR=true;
			}
			else{
				FaR=false;
			}
			
		
			
			if(ForJoin148.Dl1R<0.6 && ForJoin148.Hl1R.collider.name=="i3" && ForJoin148.Hl1R.collider.transform.position.y==ForJoin148.Ml1R.position.y){
				Fl1R=true;
			}
			else{
				Fl1R=false;
			}
			
			if(ForJoin148.DrR<0.6 && ForJoin148.HrR.collider.name=="a2" && ForJoin148.HrR.collider.transform.position.y==ForJoin148.MrR.position.y){
				FrR=true;
			}
			else{
				FrR=false;
			}
		}
	
		
		
		if(whi==true){
			if(ForJoin148.Dh2R<0.6 && ForJoin148.Hh2R.collider.name=="i6" && ForJoin148.Hh2R.collider.transform.position.y==ForJoin148.Mh2R.position.y){
				Fh2R=true;
			}
			else{
				Fh2R=false;
			}
			
		
			
			if(ForJoin148.Dt4R<0.6 && ForJoin148.Ht4R.collider.name=="l3" && ForJoin148.Ht4R.collider.transform.position.y==ForJoin148.Mt4R.position.y){
				Ft4R=true;
			}
			else{
				Ft4R=false;
			}
		}
	
	}
	}

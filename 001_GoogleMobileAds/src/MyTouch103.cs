/*
 * Runs a touch puzzle level: Update turns single-finger touches into raycasts and passes the hit
 * object's parent through ObjBegan, ObjMove and ObjEnded, so shapes and the background follow the
 * finger and snap to whole units on release. A few frames after each release, Join asks
 * JoiningFlag to recompute pairing flags from ForJoin103 values. For every still-pending group
 * whose flags hold, Join reparents that piece's descendants under the target's parent. Once all
 * seven public static group flags are cleared, Join runs the completion sequence once, and the
 * over/timer pair shows the level-complete animator 181 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch103 : MonoBehaviour
{ 
	/// <summary>
	/// pos is the trail of distinct positions a shape passed through during the current drag, and i
	/// is the last written index, where -1 means nothing is recorded yet; i is reset at each touch
	/// that begins on a shape.
	/// </summary>
	private int i=-1;	            private Vector3[] pos = new Vector3[5000];	
	/// <summary>
	/// Seven group flags, all set true in Start and each cleared by Join once its group is joined;
	/// Update handles touches only while at least one is still true.
	/// </summary>
	public static bool mag;	            public static bool sea;	            public static bool lea;         
	public static bool mon;	            public static bool nig;	            public static bool coa;         
	public static bool art;	
	
	                                    //flag values of joining

	private bool FaR;	            private bool Fa1R;	            private bool FgR;              
	private bool Fe1R;	            private bool Fh1R;	            private bool FeR;              
	private bool Fn1D;             private bool FiD;	            private bool FoD;              
	private bool Fa3D;
	
	/// <summary>
	/// j is the trail index ObjEnded falls back to when NewRay.flag is set; it follows i while
	/// dragging and steps backwards on release. music makes the completion block in Join run only
	/// once.
	/// </summary>
	private int j=0;	            private bool music;	  
	private bool isdown;
	/// <summary>
	/// The connect sound plays only while count is below w1, so with 7 the first six joins play it.
	/// </summary>
	private int w1=7;
	/// <summary>
	/// offset is the world-space gap between a piece and the finger at touch start, added back on
	/// every move so the piece doesn't jump to sit under the finger.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos, q,Border;	
	private float l;
	private Transform t;
	private bool mov; 
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;	
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// Setting over starts timer counting; work set false stops all touch handling.
	/// </summary>
	public static bool over;	    public static bool work;	    private int timer;
	private Animator light;
	/// <summary>
	/// mid receives every joined piece at completion and is then centred.
	/// </summary>
	public Transform mid;public static int levelno;		private int count;
	/// <summary>
	/// w and wait delay Join by a few frames after a touch ends.
	/// </summary>
	private int wait;
	private bool w;
		    public AudioClip connect;		public AudioClip success;
	
	private GameObject back;
	private GameObject hcoin;
	private GameObject bulb;
	private GameObject rajmudra;
	
	
	private int lno;
	private int coin;
	                                    
	//called only once at the start
	void Start() 
	{
		
		// Scene objects are looked up once by exact name and later used without further checks, so
		// each named object must exist in the scene.
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>(); 
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();	
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();	
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();	
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts pending, and every pairing flag starts false.
		var b  = true;
		art=b;
		coa=b;
		nig=b;
		mon=b;
		lea=b;
		sea=b;
		mag=b;
		FaR=Fa1R=FgR=Fe1R=Fh1R=FeR=Fn1D=FiD=FoD=Fa3D=false;
		music =true;
		
		
		// lno is kept for the analytics event logged at completion.
		lno = Application.loadedLevel;
		print(lno);
		
		// The four end-of-level emitters stay hidden and inactive until Join's completion block
		// turns them on.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		
		count=0;
		mov = true;
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
		
	}
	
	void Update () 
	{
		// Coins are awarded only when this level's index is at least the stored LevelCount, so
		// only the first clear counts: on level 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4, and a later replay of level 3 fails the test. The incr_coin signal
		// is consumed either way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// A release sets w; wait then climbs 1, 2, … and Join runs on the sixth frame after the
		// release, when wait reaches 6.
		if(w)
		{
			wait++ ;
		}
		if(wait>5){
			Join();
			wait = 0;
			w = false;
		}
		
		// Once over is set, timer reaches 181 about three seconds later at 60 fps; that frame
		// turns input off and starts the level-complete animation.
		if(over){
			timer++;}			
		if(timer>180)
		{over=false;work=false;
			level.GetComponent<Animator>().SetBool("on",true); 
			onhit.isadd = true;			
		}
					
		// Two or more fingers turn dragging off, and only lifting every finger turns it back on,
		// so going from a pinch back to one finger does not move pieces.
		var touch = Input.touchCount;
		if(touch==0)
		{	
			mov=true;
		}
		if(touch>=2)
		{	
			mov=false;
		}
				

		
		// Dragging needs a pending group, dragging enabled, input not frozen and exactly one
		// touch.
		if(mag || sea || lea ||mon||
			nig ||coa || art)
		{		
			if(mov && work){
				if(touch == 1)
				{					
 					Touch touc = Input.GetTouch(0);

					if (touc.phase == TouchPhase.Began)
					{						
						Ray ray = Camera.main.ScreenPointToRay(touc.position);
						RaycastHit hit;
						// g is cleared at each touch start, so a touch that hits nothing makes the
						// later phase checks skip.
						g = null;
						if (Physics.Raycast(ray, out hit))
						{							
							g = hit.collider.gameObject;
							// Colliders with these names are never dragged here; "Plane" is
							// handled separately below by dragging its parent.
							if(g.name!="Plane" && g.name!="L"
							   && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){
								t = g.transform.parent;

								// A new drag on a shape starts a fresh trail.
								i=j=-1;
								
								
								                                            print(t.name);
								// Parents with these names stay where they are, because the
								// position is rewritten unchanged; any other parent is lifted to z
								// = -2 and the drag begins.
								if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{	
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
									
								}
								else
								{
									t.position = new Vector3(t.position.x,t.position.y,-2f);
									ObjBegan(t);
								}
								
								
							}
							// A hit on the Plane collider drags its parent; ObjMove tells the
							// background apart by the parent's name.
							if(g.name=="Plane"){
								t = g.transform.parent;
								ObjBegan(t);
							}
						
						}
					}
					// Moved and Stationary both call ObjMove, so a finger held still keeps
					// refreshing pairing flags. t and g are fields, so they carry the object
					// picked at touch start across frames.
					if(g != null && touc.phase == TouchPhase.Moved)
					{
						if(g.name!="Plane" && g.name!="L"
						   && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){
							if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{	
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
							
						
						}
						if(g.name=="Plane"){
							
							
							ObjMove(t);
						}
					}				
								
						
					if(g != null && touc.phase == TouchPhase.Stationary)
					{
						if(g.name!="Plane" && g.name!="L"
						   && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){
							if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{	
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2f);
								ObjMove(t);
							}
							
						
						}
						if(g.name=="Plane"){
						ObjMove(t);
						}
					}				


					// On release the piece snaps and a delayed Join is scheduled through w.
					if(g != null && touc.phase == TouchPhase.Ended)
					{	

							if(g.name!="Plane" && g.name!="L"
							   && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){
								if(t.name == "Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{	
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
									
								}
								else
								{
									t.position = new Vector3(t.position.x,t.position.y,-2f);
									ObjEnded(t);
								}
								
							
							}
							if(g.name=="Plane"){
								ObjEnded(t);
							}
							w = true;
													
					}
			}//till here
			
		}
				
	}	
}	
	/// <summary>
	/// screenPoint.z keeps the piece's depth, so converting touch positions back to world space
	/// lands at the same camera distance; TempPos starts at the touch-start position.
	/// </summary>
	void ObjBegan(Transform t1)
	{		
				scanPos = t1.position;		
				screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
				offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
				TempPos = t1.position;
		
	}
	void ObjMove(Transform t1)
	{	
		// Shapes follow the finger plus offset, and JoiningFlag runs on every move frame.
		if(t1.name!="GameObject")//shapes
		{	
			Vector3 currentScreenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
			Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenSpace) + offset;			
			t1.position = currentPosition;
  
			// While NewRay.flag is false, each new distinct position is appended to the trail, so
			// pos[j] keeps the last spot reached before the flag turned true; repeated identical
			// positions are not added.
			if(!NewRay.flag){		

	
			
				if(i==-1)
				{
					
					i++;
					TempPos = t1.position;
					
					pos[i]=TempPos;
				}
		
			
				else if(t1.position!=TempPos)
				{						
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
					
				}
			
				j=i;
			                                 
			}
			JoiningFlag();
		}
		// The background plane is clamped to a box that shrinks as the orthographic size grows.
		// For example, size 12.5 falls in [12,13), so x and y stay within [-3,3]. Between 14.4 and
		// 15 it is pinned at the origin. At a size above 15 or below 8, no band matches and the
		// plane does not move.
		if(t1.name=="GameObject"){//plane
			Vector3 currentScreenSpace = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);

			         



			Vector3 currentPosition = Camera.main.ScreenToWorldPoint(currentScreenSpace) + offset;
			
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15){
				if(currentPosition.x>0)
					currentPosition.x = 0;
				if(currentPosition.x<-0)
					currentPosition.x = -0;
				if(currentPosition.y>0)
					currentPosition.y = 0;
				if(currentPosition.y<-0)
					currentPosition.y = -0;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4){
				if(currentPosition.x>1)
					currentPosition.x = 1;
				if(currentPosition.x<-1)
					currentPosition.x = -1;
				if(currentPosition.y>1)
					currentPosition.y = 1;
				if(currentPosition.y<-1)
					currentPosition.y = -1;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14){
				if(currentPosition.x>2)
					currentPosition.x = 2;
				if(currentPosition.x<-2)
					currentPosition.x = -2;
				if(currentPosition.y>2)
					currentPosition.y = 2;
				if(currentPosition.y<-2)
					currentPosition.y = -2;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13){
				if(currentPosition.x>3)
					currentPosition.x = 3;
				if(currentPosition.x<-3)
					currentPosition.x = -3;
				if(currentPosition.y>3)
					currentPosition.y = 3;
				if(currentPosition.y<-3)
					currentPosition.y = -3;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12){
				if(currentPosition.x>3)
					currentPosition.x = 3;
				if(currentPosition.x<-3)
					currentPosition.x = -3;
				if(currentPosition.y>4)
					currentPosition.y = 4;
				if(currentPosition.y<-4)
					currentPosition.y = -4;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11){
				if(currentPosition.x>4)
					currentPosition.x = 4;
				if(currentPosition.x<-4)
					currentPosition.x = -4;
				if(currentPosition.y>5)
					currentPosition.y = 5;
				if(currentPosition.y<-5)
					currentPosition.y = -5;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10){
				if(currentPosition.x>4)
					currentPosition.x = 4;
				if(currentPosition.x<-4)
					currentPosition.x = -4;
				if(currentPosition.y>6)
					currentPosition.y = 6;
				if(currentPosition.y<-6)
					currentPosition.y = -6;
				                                 t1.position = currentPosition;	
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9){
				if(currentPosition.x>5)
					currentPosition.x = 5;
				if(currentPosition.x<-5)
					currentPosition.x = -5;
				if(currentPosition.y>7)
					currentPosition.y = 7;
				if(currentPosition.y<-7)
					currentPosition.y = -7;
				                                 t1.position = currentPosition;	
			}

		}
	}
	/// <summary>
	/// Both branches snap x and y to the nearest whole number, so 2.6 becomes 3, which lets
	/// JoiningFlag's exact coordinate comparisons match.
	/// </summary>
	void ObjEnded(Transform t1)
	{
			float posx=Mathf.Round(t1.position.x);
			float posy=Mathf.Round(t1.position.y);
			
		if(t1.name=="GameObject")//plane
		{	                                t1.position=new Vector3(posx,posy,t1.position.z);
		}
		// Without NewRay.flag a shape is snapped in place and put back to z = -1. With it, the
		// shape is pulled back along its trail instead, and NewRay.doray is cleared on every path.
		if(t1.name!="GameObject")//shapes
		{
			
			                                if(NewRay.flag){
				                                if(j==-1){
					                                t1.position = TempPos;
				                                }else{
					                                t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
					
				                                }
			
			
			                               }else{                          
				                                t1.position=new Vector3(posx,posy,-2f);                        
			                               }
			
			// Each step back takes one trail entry: with entries 0–4 and j = 4, the shape goes to
			// rounded pos[3], and to pos[2] if NewRay.flag is still set. If j reaches -1, the
			// shape returns to its touch-start scanPos. If nothing was recorded, it returns to
			// TempPos.
			if(NewRay.flag)
			{                                                                                       
			
				if(j==-1)//only touch
				{	                                t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					                                NewRay.doray = false;			
				}else{
				j--;  //middle touch
				
				                        t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				
				if(NewRay.flag)
					{       	
						if(j==-1)
							{										
								t1.position = new Vector3(scanPos.x,scanPos.y,-1); 
							}else{
									j--; 
									t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
								}           
				
					}
			
			
					NewRay.doray = false;
					    }                         
			
			}else{// lastest touch is end			                
			
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
			
		}
		
	}
	
	/// <summary>
	/// q defaults to the background plane and becomes the target parent of the last group joined in
	/// this call; the completion block collects pieces from it.
	/// </summary>
	void Join()
	{	
		var q=plane;
		JoiningFlag();
		JoiningFlag();
		
		
		                                    Transform[] gTransforms;

                                            
                                            
                                            
                                            
		// For each pending group whose pairing flags hold, count rises and the connect sound
		// plays. The H object's descendants then move under the parent of the matching M object.
		// GetComponentsInChildren includes the root, which the name check skips. The array is
		// taken before any reparenting, so DetachChildren leaves every descendant a direct child
		// of q. Objects tagged Run get their renderer shown. Clearing the group flag afterwards
		// makes each group join only once.
		if(mag && FaR && FgR)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.MaR.parent;

			gTransforms = ForJoin103.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.HaR.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}


			gTransforms = ForJoin103.HgR.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.HgR.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}


			
			mag = false;
			
		}
		
		if(sea && FeR)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.MeR.parent;

			gTransforms = ForJoin103.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.HeR.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}

					

						sea = false;
			
		}
		if(lea && Fe1R && Fh1R)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.Me1R.parent;

			gTransforms = ForJoin103.He1R.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.He1R.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}

			gTransforms = ForJoin103.Hh1R.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.Hh1R.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}

			lea = false;
		}
		if(mon && Fn1D)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.Mn1D.parent;
			
			gTransforms = ForJoin103.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.Hn1D.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}

					
			mon = false;
		}
		if(nig && FiD)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.MiD.parent;

			gTransforms = ForJoin103.HiD.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.HiD.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					// This group shows children tagged RunU rather than Run.
					if(t.tag=="RunU")
					{
						t.renderer.enabled = true;
					}
				}
			}	
			
			                                    
			
			
			
			
			nig= false;
		}
		if(coa && FoD)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.MoD.parent;

			gTransforms = ForJoin103.HoD.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.HoD.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			
			
			coa= false;
		}
		if(art && Fa3D)
		{
			count++;
			if(count<w1){
				audio.clip = connect;
				audio.Play();
			}
			q = ForJoin103.Ma3D.parent;

			gTransforms = ForJoin103.Ha3D.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != ForJoin103.Ha3D.transform.name)
				{
					t.DetachChildren();
					t.parent = q;
					if(t.tag=="Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			art=false;

			
		}
		
		// Completion runs once, guarded by music, after all seven groups are cleared. It turns
		// pinch zoom and BackClick off, hides and disables the listed UI objects, and plays the
		// success sound. It then shows the emitters, moves everything under q into mid, and
		// recentres mid and the plane at zoom 12. Finally it turns the light on and sets over to
		// start the level-complete timer.
		if(mag == false && sea == false && lea == false &&
			mon == false && nig == false &&coa == false && art == false && music){                                    
			
			pinch = this.GetComponent<PinchZoom>();
			pinch.enabled = false;
		
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
   			rajmudra.collider.enabled=false;
			
			bulb.renderer.enabled=false;
			bulb.collider.enabled = false;
			
			this.gameObject.GetComponent<BackClick>().enabled = false;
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
			
			gTransforms = q.transform.GetComponentsInChildren<Transform>();
			foreach(var t in gTransforms)
			{
				if(t.name != mid.name)
				{
					t.DetachChildren();
					t.parent = mid;					
				}
			}

			mid.position = new Vector3(0,0,mid.position.z);		
			camera.orthographicSize = 12;
			
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			
			levelno = Application.loadedLevel + 1;
			// Uses the same first-clear test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;				
			}

			FlurryManager.logEvent("Level "+lno);

			// Finds the row whose user_name matches the signed-in Parse user. The coin and hint
			// totals are read before the asynchronous query, so the continuation uses only these
			// captured values.
			var query = ParseObject.GetQuery("UserDataTable")
								.WhereEqualTo("user_name", ParseUser.CurrentUser.Username); 

		           		
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => 
			{
			    ParseObject obj = t.Result;
				
			    // Modify
			    obj["total_coin_count"] = totalCoins;
				
				
				obj["total_hint_used_count"] = totalHints;
							


			    obj.SaveAsync();
			});

											
		}
	}
	/////////////////////////////////flag and join//////////////
	
			
		
	void JoiningFlag()
	{		
						// For each pending group, a pairing flag is true only when the ForJoin103
						// value is below 0.6, the H collider has the expected name, and the H
						// collider and M share an exact x coordinate (D groups) or y coordinate (R
						// groups). Groups already joined are skipped and keep their last flag
						// values.
						if(mon )
						
						{	
					
							if(ForJoin103.Dn1D < 0.6 && ForJoin103.Hn1D.collider.name == "e")
							{
								if(ForJoin103.Hn1D.collider.transform.position.x == ForJoin103.Mn1D.position.x)
								{
									Fn1D = true;
									
								}
								else
								{
									Fn1D = false;
								}
							}
							else
							{
								Fn1D = false;
							
							}
						}
			
							if(nig)
							{				
					
								if(ForJoin103.DiD < 0.6 && ForJoin103.HiD.collider.name == "g")
								{						
							
									if(ForJoin103.HiD.collider.transform.position.x == ForJoin103.MiD.position.x)
									{
										FiD = true;
									}
									else
									{
										FiD = false;
									}
								}
								else
								{
									FiD = false;
								}
							}
			
							if(coa)
							{				
					
								if(ForJoin103.DoD < 0.6 && ForJoin103.HoD.collider.name == "a2")
								{
									if(ForJoin103.HoD.collider.transform.position.x == ForJoin103.MoD.position.x)
									{
										FoD = true;
									}
									else
									{
										FoD = false;
									}
								}
								else
								{
									FoD = false;
								}
							}

							if(art)
							{				
					
								if(ForJoin103.Da3D <0.6 && ForJoin103.Ha3D.collider.name == "r")
								{
									if(ForJoin103.Ha3D.collider.transform.position.x == ForJoin103.Ma3D.position.x)
									{
										Fa3D = true;
									}
									else
									{
										Fa3D = false;
									}
								}
								else
								{
									Fa3D = false;
								}
							}
			
				// This group needs two pairs, checked independently; Join requires both FaR and
				// FgR.
				if(mag)
				{	                                     
					//////////////////////////////Ray and H_2 /////////////////////////////////////////
					if(ForJoin103.DaR < 0.6 && ForJoin103.HaR.collider.name == "g")
					{				
				
						if(ForJoin103.HaR.collider.transform.position.y == ForJoin103.MaR.position.y)
						{
							FaR = true;
						}
						else
						{
							FaR = false;
						}
					}
					else
					{
						FaR = false;
					}		
					
					//////////////////////////////////H_2  ad H_1 1//////////////////////////
						
					if(ForJoin103.DgR < 0.6 && ForJoin103.HgR.collider.name == "i1")
					{
											
						if(ForJoin103.HgR.collider.transform.position.y == ForJoin103.MgR.position.y)
						{
							FgR = true;
						}
						else
						{
							FgR = false;
						}
					}
					else
					{
						FgR = false;
					}
				}
			
						// This group also needs two pairs, Fe1R and Fh1R.
						if(lea)
						{

							//////////	A_3 a Down 1////////////
						
								if(ForJoin103.De1R < 0.6 && ForJoin103.He1R.collider.name == "a3")
								{
									if(ForJoin103.He1R.collider.transform.position.y == ForJoin103.Me1R.position.y)
									{
									
										Fe1R = true;
									}
									else
									{
										Fe1R = false;
									}
								}
								else
								{
									Fe1R = false;
								}			
					
							/////////////////////////////////////////H_1 and E_2///////////////////////
						
							if(ForJoin103.Dh1R < 0.6 && ForJoin103.Hh1R.collider.name == "e2")
							{
								if(ForJoin103.Hh1R.collider.transform.position.y == ForJoin103.Mh1R.position.y)
								{
								
									Fh1R = true;
								}
								else
								{	
									Fh1R = false;
								}
							}
							else
							{
								Fh1R = false;
							}
				
				
						}
						
			// This group needs only the single FeR pair.
			if(sea)
			{                                          
				/////////////////////E_2 and C_1 /////////////////////		
				
				if(ForJoin103.DeR < 0.6 && ForJoin103.HeR.collider.name == "a1")
				{
					if(ForJoin103.HeR.collider.transform.position.y == ForJoin103.MeR.position.y)
					{
						FeR = true;
					}
					else
					{	
						FeR = false;
					}
				}
				else
				{
					FeR = false;
				}
			}
	}
	
}

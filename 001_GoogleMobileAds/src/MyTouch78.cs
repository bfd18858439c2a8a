/*
 * Runs one touch-driven puzzle level in which pieces are dragged, snapped to whole units and
 * joined into groups. A single touch raycasts into the scene and either drags the parent of the
 * hit collider or pans the board, with the board clamped to bounds that depend on the camera's
 * orthographic size. While a piece moves, ObjMove records its path into pos, so that ObjEnded can
 * step the piece back along that path when NewRay.flag is set. About six frames after each
 * release, Join uses JoiningFlag to test each group's links against ForJoin78's distances, hit
 * colliders and anchor positions. It reparents every matched group and clears that group's static
 * flag. When all six flags are false, Join plays the completion effects, centres the assembled
 * pieces and saves coin and hint totals to PlayerPrefs and a Parse table, and Update shows
 * LevelComplete about 180 frames later.
 */
using Parse;
using UnityEngine;

public class MyTouch78 : MonoBehaviour{
	
	
	
		/// <summary>
		/// Each flag is true while its group is still unjoined. Start sets all six, and Join clears
		/// one as its group connects. Once all six are false, Update ignores touches and Join runs
		/// the completion block.
		/// </summary>
		public static bool tel,tea,mic,refr,was,mix;
	
		/// <summary>
		/// Link results written by JoiningFlag. The names ending in R compare y positions and the
		/// names ending in D compare x positions. Join needs every link of a group to be true
		/// before it joins that group.
		/// </summary>
		private bool FlR,Fi3R,Fa3R,Fi5R,Fo3R,Fa5R,FeD,FiD,Fe1D,Ft2D,FsD,Fi3D,FmD,Fh2D,Fi2D;
		/// <summary>
		/// i is the index of the last entry written to pos, and -1 means nothing is recorded yet. j
		/// is the index ObjEnded restores from. The connect sound plays only while count is below
		/// w1, so it sounds for the first seven joins.
		/// </summary>
		private int i=-1,w1=8,j;
		/// <summary>
		/// Positions the dragged piece passed through during the current drag. ObjMove fills it
		/// from index 0 after Update resets i and j to -1 on touch start.
		/// </summary>
		private Vector3[] pos=new Vector3[5000];
		
		/// <summary>
		/// music stays true until the completion block in Join has run, so that block runs only
		/// once.
		/// </summary>
		private bool music,isdown;
		
		/// <summary>
		/// scanPos is the piece position at touch start. screenPoint keeps that position's screen
		/// depth, and offset keeps the gap between the finger and the piece, for use by ObjMove.
		/// </summary>
		private Vector3 scanPos,offset,screenPoint;
	
		/// <summary>
		/// Last recorded drag position. ObjEnded also uses it as the fallback spot when no path was
		/// recorded.
		/// </summary>
		private Vector3 TempPos;
		
		private Vector3 q,Border;
		
		
		private float l;
		private Transform t;
		/// <summary>
		/// mov becomes false as soon as two or more fingers touch and stays false until all fingers
		/// lift, so a pinch never drags a piece.
		/// </summary>
		private bool mov;
	
			private ParticleEmitter p,p1,p2,p3;
			private Transform level;
			private Transform plane;
			private PinchZoom pinch;
			private GameObject g;
		private float dist;
		/// <summary>
		/// over starts the frame timer in Update once the level is solved. work goes false when
		/// LevelComplete is shown, and that ends all touch handling.
		/// </summary>
		public static bool over,work;
		private int timer;
		private Animator light;
		public Transform mid;
		public static int levelno;
		private int count;
		/// <summary>
		/// After a release, w arms this counter. Join runs in the sixth Update after the release
		/// frame, when wait first exceeds 5.
		/// </summary>
		private int wait;
		private bool w;
		
		public AudioClip connect,success;
		
		GameObject back,hcoin,bulb,rajmudra;
	
		private int lno,coin;
	
		
		
		/// <summary>
		/// Finds scene objects by exact name, hides the four end emitters and resets the per-level
		/// state. GameObject.Find returns null for objects that are missing or inactive.
		/// </summary>
		void Start(){
		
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
			
		// The static flags belong to the class, not to this instance, so they are set here again
		// each time a level starts.
		tel=mic=tea=refr=was=mix=true;
		FlR=Fi3R=Fa3R=Fi5R=Fo3R= Fa5R=FeD=FiD=Fe1D=Ft2D=FsD= Fi3D=FmD= Fh2D= Fi2D=false;
		music=true;
			
			// The loaded level index is kept for the analytics event logged on completion.
			lno=Application.loadedLevel;
		print(lno);
			
			
				// The emitters stay disabled and invisible until the completion block in Join
				// turns them on.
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
				// The light animator's "on" bool is set true only when the level is solved.
				light.SetBool("on",false);
			
		over=false;
		timer=0;
		work=true;
		}
		

		/// <summary>
		/// Handles the coin award, the delayed Join, the completion timer and single-finger drag
		/// input, in that order, every frame.
		/// </summary>
		void Update(){
		
		// Adds 5 coins only when the stored LevelCount is not above the current index. For
		// example, on level 4 with LevelCount 4, coins rise by 5 and LevelCount becomes 5; a
		// replay then fails 5 <= 4 and awards nothing. The flag is cleared either way.
		if(soldavik_demo.incr_coin){
			
			levelno=Application.loadedLevel+1;
			
				coin=PlayerPrefs.GetInt("coins");
			
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				coin=coin+5;
				
					PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			
			soldavik_demo.incr_coin=false;
		}
		
		
			if(w){
				wait++;
			}
			
			// Join is delayed a few frames after a release and not called inside the Ended branch.
			if(wait>5){
				Join();
				wait=0;
				w=false;
			}
			
			if(over){
				timer++;
			}
			
			// Roughly 180 frames after completion, the LevelComplete animation starts and touch
			// input stops. over is cleared, so timer stays at 181.
			if(timer>180){
				
					over=false;
					work=false;
				level.GetComponent<Animator>().SetBool("on",true);
				onhit.isadd=true;
				
			}
				
			
			// A count of zero re-enables dragging, and two or more disables it until every finger
			// lifts.
			int ti=Input.touchCount;
			if(ti==0)
				mov=true;
			if(ti>=2)
				mov=false;
			
		if(!tel && !tea && !mic && !refr && !was && !mix){
			return;
		}
			
			// Only single-finger touches drive pieces. A second finger added mid-drag stops the
			// drag until all fingers are up.
			if(mov && work && ti==1){
			
			Touch touch=Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
                // Construct a ray from the current touch coordinates
                Ray ray = Camera.main.ScreenPointToRay(touch.position);
                RaycastHit hit;
                
                // g is cleared on every touch start, so the later phases act only when this
                // touch's ray hit something.
                g=null;
                if(Physics.Raycast(ray, out hit)){
					g=hit.collider.gameObject;
					// Hits on Plane are handled below as a board pan, and hits on the other listed
					// names are ignored. For any other hit, its parent is the piece.
					if(g.name !="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
                    t=g.transform.parent;
                    
                    // Starts an empty path for the new drag.
                    i=j=-1;
					
                    print(t.name);
                    // Parents with these names are never dragged. Their position is written back
                    // unchanged.
                    if( t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
                    {
                        t.position=new Vector3(t.position.x,t.position.y,t.position.z);
                        
                    }
                    else{
                        // A dragged piece is brought forward to z = -2 while it is held.
                        t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
							
							
							}
					}
					
					// For a Plane hit, the parent is passed on as well. ObjMove and ObjEnded treat
					// a parent named GameObject as the board.
					if(g.name=="Plane"){
						t=g.transform.parent;
						
						ObjBegan(t);
					
					}
                
                }
                
                // Each phase returns, so at most one phase branch runs per frame.
                return;
			}
			
			// Moved and Stationary use the same logic, so a held finger keeps reapplying the
			// offset position.
			if(g != null && touch.phase == TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"  || t.name=="Coins"  || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else {t.position=new Vector3(t.position.x,t.position.y,-2);
						
						ObjMove(t);
					}
					
                }
				
				if(g.name=="Plane"){
					
					ObjMove(t);
				}
				return;
			}
			
			if(g != null && touch.phase == TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question"  || t.name=="Coins"  || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else {t.position=new Vector3(t.position.x,t.position.y,-2);
						
						ObjMove(t);
					}
					
                }
				
				if(g.name=="Plane"){
					
					ObjMove(t);
				}
				return;
			}
			
			// On release, the piece or board is snapped or restored, and w is armed so Join runs a
			// few frames later.
			if(g != null && touch.phase == TouchPhase.Ended)
			{
				
				
				
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play"){
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else {t.position=new Vector3(t.position.x,t.position.y,-2);
						 
						
						ObjEnded(t);
						
					}
					
				}
				
				if(g.name=="Plane"){
					
					ObjEnded(t);
				}
				w=true;
				
				return;
				}
			}
			
		}
		
		
		
		/// <summary>
		/// Stores the gap between the piece and the finger, projected at the piece's own depth.
		/// Example: a piece at (3,2) with the touch mapping to (2.5,2) gives offset (0.5,0), so
		/// moving the finger to (4,2) puts the piece at (4.5,2).
		/// </summary>
		void ObjBegan(Transform t1){
			
			scanPos=t1.position;
                    screenPoint = Camera.main.WorldToScreenPoint(scanPos);
					offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
                    
                   TempPos=t1.position;
					
				}
				
				void ObjMove(Transform t1){
					
					// Keeps the depth captured in ObjBegan, so the finger maps onto the same plane
					// throughout the drag.
					Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x ,Input.GetTouch(0).position.y, screenPoint.z);
                    Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
                        
                       
						
                        // Any parent not named GameObject follows the finger directly.
                        if(t1.name!="GameObject"){
							
							t1.position=curPosition;
							
							// While NewRay.flag is false, each new distinct position is appended
							// to pos and repeated positions are skipped, so stationary frames add
							// nothing. j then points at the newest entry.
							if(!NewRay.flag){
								
									if(i==-1){
									
									
									i++;
									TempPos=t1.position;
									pos[i]=TempPos;
									
									
								}
								
								else{
						
								if(t1.position!=TempPos){
								
								i++;
								 TempPos=t1.position;
								pos[i]=TempPos;
								
											
											}
											
											
							}
							
							j=i;
							
							}
							
							// Links are recomputed on every move frame, as well as twice in Join.
							JoiningFlag();
						}
						
					// Board pan is clamped to smaller bounds as the orthographic size grows.
					// Example: size 12.5 falls in [12,13), so x and y are held to ±3 and (5,-1)
					// becomes (3,-1). Sizes below 8 or above 15 match no band, and the board does
					// not move.
					if(t1.name=="GameObject"){

						// In this band both bounds are zero, so the board stays at the origin.
						if(camera.orthographicSize > 14.4 && camera.orthographicSize <=15){
						
						if(curPosition.x>0)
							curPosition.x=0;
							
							if(curPosition.x< -0)
							curPosition.x= -0;
							
							if(curPosition.y>0)
							curPosition.y=0;
							
							if(curPosition.y< -0)
							curPosition.y= -0;
							
							t1.position=curPosition;
						}
						
						if(camera.orthographicSize >= 14 && camera.orthographicSize <=14.4){
							
							if(curPosition.x>1)
							curPosition.x=1;
							
							if(curPosition.x< -1)
							curPosition.x= -1;
							
							if(curPosition.y>1)
							curPosition.y=1;
							
							if(curPosition.y< -1)
							curPosition.y= -1;
							
							t1.position=curPosition;
						}
						
						if(camera.orthographicSize >= 13 && camera.orthographicSize <14){
							if(curPosition.x>2)
							curPosition.x=2;
							
							if(curPosition.x< -2)
							curPosition.x= -2;
							
							if(curPosition.y>2)
							curPosition.y=2;
							
							if(curPosition.y< -2)
							curPosition.y= -2;
							
							t1.position=curPosition;
						}
						
						if(camera.orthographicSize >= 12 && camera.orthographicSize <13){
							
							if(curPosition.x>3)
							curPosition.x=3;
							
							if(curPosition.x< -3)
							curPosition.x= -3;
							
							if(curPosition.y>3)
							curPosition.y=3;
							
							if(curPosition.y< -3)
							curPosition.y= -3;
							
							t1.position=curPosition;
						}
						
						// From this band down to size 8, the y bound is larger than the x bound.
						if(camera.orthographicSize >= 11 && camera.orthographicSize <12){
							
							if(curPosition.x>3)
							curPosition.x=3;
							
							if(curPosition.x< -3)
							curPosition.x= -3;
							
							if(curPosition.y>4)
							curPosition.y=4;
							
							if(curPosition.y< -4)
							curPosition.y= -4;
							
							t1.position=curPosition;
						}
						
						if(camera.orthographicSize >= 10 && camera.orthographicSize <11){
							
							if(curPosition.x>4)
							curPosition.x=4;
							
							if(curPosition.x< -4)
							curPosition.x= -4;
							
							if(curPosition.y>5)
							curPosition.y=5;
							
							if(curPosition.y< -5)
							curPosition.y= -5;
							
							t1.position=curPosition;
						}
						
						if(camera.orthographicSize >= 9 && camera.orthographicSize <10){
							
							if(curPosition.x>4)
							curPosition.x=4;
							
							if(curPosition.x< -4)
							curPosition.x= -4;
							
							if(curPosition.y>6)
							curPosition.y=6;
							
							if(curPosition.y< -6)
							curPosition.y= -6;
							
							t1.position=curPosition;
						}
						
						if(camera.orthographicSize >= 8 && camera.orthographicSize <9){
							
							if(curPosition.x>5)
							curPosition.x=5;
							
							if(curPosition.x< -5)
							curPosition.x= -5;
							
							if(curPosition.y>7)
							curPosition.y=7;
							
							if(curPosition.y< -7)
							curPosition.y= -7;
							
							t1.position=curPosition;
						}
						
					}		
				}
				
					/// <summary>
					/// Snaps the board to whole units. A piece is snapped, or, when NewRay.flag is
					/// set, sent back along its recorded path, and it ends at z = -1.
					/// </summary>
					void ObjEnded(Transform t1){
					
					
					
					float xPos,yPos;
					// Mathf.Round maps 2.6 to 3, and a value ending in .5 goes to the even
					// neighbour, so 2.5 becomes 2.
					xPos=Mathf.Round(t1.position.x);
					yPos=Mathf.Round(t1.position.y);
					
					
					
					
					
					
					if(t1.name=="GameObject"){
						
							t1.position=new Vector3(xPos,yPos,t1.position.z);
					}
					
					
						
						if(t1.name!="GameObject"){
							
							// With NewRay.flag set, the piece returns to the rounded last path
							// point, or to TempPos if nothing was recorded. Without the flag, it
							// snaps to the rounded current position.
							if(NewRay.flag){
								
							if(j==-1){									
								t1.position=TempPos;
							}
					
							else{
								t1.position =new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
							}
						
						}
						
						else{
							t1.position =new Vector3(xPos,yPos,-2);	
						}
						
						
						
						// The flagged case steps back two more entries, and the last assignment
						// wins. With j = 5 the piece is placed at pos[5], then pos[4], then
						// pos[3], rounded and at z = -1. Reaching j = -1 returns it to scanPos.
						if(NewRay.flag){
						
						if(j==-1){
									
								t1.position=new Vector3(TempPos.x,TempPos.y,-1);
							NewRay.doray=false;
							
							}
							else{
								j--;
						
								
							t1.position =j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
							
							if(NewRay.flag){
								if(j==-1){
									
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);	
								}
								
								else {
									
									j--;
							t1.position =j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
								}
							
							}
					
					
					NewRay.doray=false;
					
				}
							
							}
							
							else{
						// An unflagged release keeps the snapped x and y and drops the piece to z
						// = -1.
						t1.position=new Vector3(t1.position.x,t.position.y,-1);
						NewRay.doray=false;
						}
					
					
					} 
					
					}
					
					
					
			
				
				
				
				
				/// <summary>
				/// Tests each unjoined group. For each group whose links are all true, it merges
				/// the group's pieces under one parent, then runs the completion block if no group
				/// is left.
				/// </summary>
				void Join(){
			
			Transform add=plane;
			
					JoiningFlag();
					JoiningFlag();
					
					// Each group block is alike. It increments count, moves every descendant of
					// each listed H transform under the parent of the group's M transform and
					// clears the group's flag, so a group joins only once.
					if(tel && FlR  && Fi3R){
						
						
						
						count++;
			if(count<w1){
			this.audio.clip=connect;
			this.audio.Play();}
			// add holds the parent of the last group joined in this call. The completion block
			// gathers the pieces from it.
			add=ForJoin78.MlR.parent;
			// GetComponentsInChildren returns an array built before the loop, so reparenting
			// inside the loop does not change what is iterated.
			var children = ForJoin78.HlR.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.HlR.transform.name){
				// Detaching each child first flattens the hierarchy, so every descendant ends up
				// as a direct child of add. The root is skipped by name comparison.
				c.DetachChildren();
				c.parent = add;
				 // Only descendants with the tag checked here get their renderer turned on. The
				 // tag differs per link: Run, RunU or RunL.
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
	    	}
	    }
	
				children = ForJoin78.Hi3R.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Hi3R.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
				tel=false;
						
						}
						
						if(tea && Fa3R){
							
							
							
							count++;
			if(count<w1){
			this.audio.clip=connect;
			this.audio.Play();}
			add=ForJoin78.Ma3R.parent;
			var children = ForJoin78.Ha3R.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Ha3R.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
				tea=false;
							
						}
						
						if(mic && Fi5R  && Fo3R && Fa5R){
							
							
							
							count++;
			if(count<w1){
			this.audio.clip=connect;
			this.audio.Play();}
			add=ForJoin78.Mi5R.parent;
			var children = ForJoin78.Hi5R.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Hi5R.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.Ho3R.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Ho3R.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.Ha5R.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Ha5R.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
				mic=false;
							
						}
						
						
						if(refr && FeD && FiD && Fe1D && Ft2D){
							
							
							
							count++;
			if(count<w1){
			this.audio.clip=connect;
			this.audio.Play();}
			add=ForJoin78.MeD.parent;
			var children = ForJoin78.HeD.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.HeD.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.HiD.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.HiD.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.He1D.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.He1D.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.Ht2D.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.Ht2D.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="RunU")
		      c.renderer.enabled=true;
		      
	    	}
	    }
				refr=false;
		
						
						}
						
						if(was && FsD && Fi3D && FmD && Fh2D){
							
							
							
							count++;
			if(count<w1){
			this.audio.clip=connect;
			this.audio.Play();}
			add=ForJoin78.MsD.parent;
			var children = ForJoin78.HsD.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.HsD.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="RunL")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.Hi3D.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Hi3D.transform.name){ 
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				children = ForJoin78.HmD.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.HmD.transform.name){ 
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
	
				 children = ForJoin78.Hh2D.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) {
	    	if(c.name != ForJoin78.Hh2D.transform.name){ 
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
				was=false;
						}
						
						if(mix && Fi2D){
							
						
			
			count++;
			if(count<w1){
			this.audio.clip=connect;
			this.audio.Play();}
			add=ForJoin78.Mi2D.parent;
			var children = ForJoin78.Hi2D.transform.GetComponentsInChildren<Transform> ();
	    foreach (var c in children) { 
	    	if(c.name != ForJoin78.Hi2D.transform.name){
				c.DetachChildren();
				c.parent = add;
				 if(c.tag=="Run")
		      c.renderer.enabled=true;
		      
	    	}
	    }
				mix=false;
						
						}
						
						
				// Runs once when the last group joins. It disables pinch zoom, BackClick and four
				// named scene objects, plays the success clip and starts the emitters.
				if(!tel && !tea && !mic && !refr && !was && !mix && music){
					
					
					
					pinch=this.GetComponent<PinchZoom>();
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
					this.audio.clip=success;
			this.audio.Play();
					
							p.enabled=true;
							p.renderer.enabled=true;
							
							p1.enabled=true;
							p1.renderer.enabled=true;
							
							p2.enabled=true;
							p2.renderer.enabled=true;
							
							p3.enabled=true;
							p3.renderer.enabled=true;

					// Moves every piece under mid and places mid and the board at x = 0, y = 0
					// with the camera at size 12. mid itself is skipped if it is among the
					// descendants.
					var Ren = add.transform.GetComponentsInChildren<Transform> ();
	  				  foreach (var b in Ren) {
	    					if(b.name != mid.name){
								b.DetachChildren();
								b.parent = mid;
		
							}
	   						 }
	  				  mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
					plane.position=new Vector3(0,0,plane.position.z);
					
					light.SetBool("on",true);
			// Starts the frame timer that Update uses to show LevelComplete.
			over=true;
			levelno=Application.loadedLevel+1;
			
							// dowork is raised only on the first completion of this level, using
							// the same LevelCount test as the coin award.
							if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
									soldavik_demo.dowork=true;
											}
					
					FlurryManager.logEvent("Level "+lno);
					
					// Looks up the row whose user_name matches the current user. The totals are
					// read before the query, so the continuation writes the values stored at
					// completion time.
					var user = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
				
				 int totalCoins = PlayerPrefs.GetInt("coins");
				 int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				 user.FirstAsync().ContinueWith(t => {
   				ParseObject obj = t.Result;
   				obj["total_coin_count"]=totalCoins;
				obj["total_hint_used_count"]=totalHints;
   				
   				obj.SaveAsync();
   			});
		}
	}
	
/// <summary>
/// Recomputes link flags only for groups still unjoined, so a joined group's flags keep their last
/// values. A link is true when its ForJoin78 distance is below 0.6, its hit collider has the
/// expected name and that collider's transform shares an exact coordinate with the anchor. Example:
/// DeD 0.4, collider "f" and equal x give true, while DeD 0.6 gives false.
/// </summary>
void JoiningFlag(){
						
						
						
						if(refr){
						// The D links compare x exactly. ObjEnded's rounding to whole units is
						// what lets two positions match.
						if(ForJoin78.DeD<0.6 && ForJoin78.HeD.collider.name=="f"
							&& ForJoin78.HeD.collider.transform.position.x == ForJoin78.MeD.position.x)
							FeD=true;
							else
							FeD=false;
						
						if(ForJoin78.DiD<0.6 && ForJoin78.HiD.collider.name=="g"
							&& ForJoin78.HiD.collider.transform.position.x == ForJoin78.MiD.position.x)
							FiD=true;
							else
							FiD=false;
							
						if(ForJoin78.De1D<0.6 && ForJoin78.He1D.collider.name=="r3"
							&& ForJoin78.He1D.collider.transform.position.x == ForJoin78.Me1D.position.x)
							Fe1D=true;
							else
							Fe1D=false;
						
						if(ForJoin78.Dt2D<0.6 && ForJoin78.Ht2D.collider.name=="o2"
							&& ForJoin78.Ht2D.collider.transform.position.x == ForJoin78.Mt2D.position.x)
							Ft2D=true;
							else
							Ft2D=false;
							
						}
						
						if(was){
						if(ForJoin78.DsD<0.6 && ForJoin78.HsD.collider.name=="h"
							&& ForJoin78.HsD.collider.transform.position.x == ForJoin78.MsD.position.x)
							FsD=true;
							else
							FsD=false;
						
						if(ForJoin78.Di3D<0.6 && ForJoin78.Hi3D.collider.name=="n3"
							&& ForJoin78.Hi3D.collider.transform.position.x == ForJoin78.Mi3D.position.x)
							Fi3D=true;
							else
							Fi3D=false;
						
						if(ForJoin78.DmD<0.6 && ForJoin78.HmD.collider.name=="a4"
							&& ForJoin78.HmD.collider.transform.position.x == ForJoin78.MmD.position.x)
							FmD=true;
							else
							FmD=false;
						
						if(ForJoin78.Dh2D<0.6 && ForJoin78.Hh2D.collider.name=="i5"
							&& ForJoin78.Hh2D.collider.transform.position.x == ForJoin78.Mh2D.position.x)
							Fh2D=true;
							else
							Fh2D=false;
							
						
						}
						
						
					
						
						if(mix){
						if(ForJoin78.Di2D<0.6 && ForJoin78.Hi2D.collider.name=="x"
							&& ForJoin78.Hi2D.collider.transform.position.x == ForJoin78.Mi2D.position.x)
							Fi2D=true;
							else
							Fi2D=false;
						
						}
							   
							   // The links of tel, tea and mic compare y instead of x.
							   if(tel){
							   
							   	if(ForJoin78.DlR<0.6 && ForJoin78.HlR.collider.name=="e2"
							&& ForJoin78.HlR.collider.transform.position.y == ForJoin78.MlR.position.y)
							FlR=true;
							else
							FlR=false;
						
						if(ForJoin78.Di3R<0.6 && ForJoin78.Hi3R.collider.name=="s2"
							&& ForJoin78.Hi3R.collider.transform.position.y == ForJoin78.Mi3R.position.y)
							Fi3R=true;
							else
							Fi3R=false;
						
							   }
							   
							    
							   
							   if(tea){
							   	
							   	
						
						if(ForJoin78.Da3R<0.6 && ForJoin78.Ha3R.collider.name=="p"
							&& ForJoin78.Ha3R.collider.transform.position.y == ForJoin78.Ma3R.position.y)
							Fa3R=true;
							else
							Fa3R=false;
							
							   }
						
						if(mic){
							if(ForJoin78.Di5R<0.6 && ForJoin78.Hi5R.collider.name=="c2"
							&& ForJoin78.Hi5R.collider.transform.position.y == ForJoin78.Mi5R.position.y)
							Fi5R=true;
							else
							Fi5R=false;
							
						if(ForJoin78.Do3R<0.6 && ForJoin78.Ho3R.collider.name=="w2"
							&& ForJoin78.Ho3R.collider.transform.position.y == ForJoin78.Mo3R.position.y)
							Fo3R=true;
							else
							Fo3R=false;
						
						if(ForJoin78.Da5R<0.6 && ForJoin78.Ha5R.collider.name=="v1"
							&& ForJoin78.Ha5R.collider.transform.position.y == ForJoin78.Ma5R.position.y)
							Fa5R=true;
							else
							Fa5R=false;
						}
						
						}


										}

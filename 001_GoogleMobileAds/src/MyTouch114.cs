/*
 * Lets the player drag puzzle pieces and the board with one finger, checks after each drag whether
 * pieces line up with their targets, and merges each group of pieces once it does. Positions and
 * distances come from static members of ForJoin114, and JoiningFlag turns them into per-piece
 * flags. Releasing a touch schedules Join, which merges each fully aligned group under a shared
 * parent and clears that group's pending flag. When all six groups are merged, the level-complete
 * sequence starts: effects play, progress is stored in PlayerPrefs and pushed to a Parse row, and
 * the complete panel appears about 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch114 : MonoBehaviour {
		/// <summary>
		/// One pending flag per group of pieces. Start sets them all true, and Join clears a
		/// group's flag once its pieces merge. When all are false, touch handling stops.
		/// </summary>
		public static bool moc;
		public static bool fra;
		public static bool lat;
		public static bool ame;
		public static bool cap;
		public static bool esp;
		
		//flag
		bool FoR=false;
		/// <summary>
		/// Per-piece alignment results, recomputed by JoiningFlag and read by Join. A group merges
		/// only when every flag in it is true.
		/// </summary>
		bool Fa2R=false;
		bool Fi1R=false;
		
		bool Fr1R=false;
		bool Fp1R=false;
		
		bool Fa1R=false;
		
		bool FmD=false;
		bool FiD=false;
		
		bool Fa3D=false;
		bool Fp1D=false;
		bool Fc3D=false;
		
		bool FsD=false;
		bool Fe3D=false;

		/// <summary>
		/// Index of the last entry written to pos. -1 means nothing has been recorded yet for the
		/// current touch, and each touch-began resets it.
		/// </summary>
		int i=-1;
		/// <summary>
		/// Limit for the connect sound: it plays only while count &lt; 6, so for the first five
		/// merges.
		/// </summary>
		int w1=6;
		/// <summary>
		/// History of distinct positions during the current drag. ObjEnded walks back through it
		/// through j when NewRay.flag is set.
		/// </summary>
		Vector3[] pos=new Vector3[5000];
		int j;
		bool music;
		bool isdown=false;
		Vector3 scanPos;
		Vector3 offset;
		Vector3 screenPoint;
		Vector3 TempPos;
		Vector3 q;
		Vector3 Border;
		float l;
		Transform t;
		bool mov;
		ParticleEmitter p,p1,p2,p3;
		Transform level;
		Transform plane;
		PinchZoom pinch;
		GameObject g;
		float dist;
		/// <summary>
		/// Set when the level is solved. Update then counts timer frames toward showing the
		/// complete panel.
		/// </summary>
		public static bool over=false;
		/// <summary>
		/// Touches are handled only while this is true. It is cleared once the complete panel is
		/// shown.
		/// </summary>
		public static bool work;
		int timer=0;
	
		Animator light;
		public Transform mid;
		public static int levelno=0;
		/// <summary>
		/// Number of groups merged so far in this scene.
		/// </summary>
		int count=0;
		/// <summary>
		/// w is set when a touch ends. Update counts wait frames and calls Join once wait exceeds
		/// 5, which is six frames after the release.
		/// </summary>
		int wait=0;
		bool w=false;
		public AudioClip connect,success;
		GameObject back, hcoin, bulb, rajmudra;
		int lno;
		int coin;
		// Use this for initialization
		void Start () 
		{
				back = GameObject.Find("previous");
				hcoin = GameObject.Find("hcoin");
				bulb = GameObject.Find("bulb");
				rajmudra = GameObject.Find("hrajmudra");
				level=GameObject.Find("LevelComplete").GetComponent<Transform>();
			plane=GameObject.Find("GameObject").GetComponent<Transform>();
			p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
			p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
			p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
			p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
				// Every group starts pending and every piece unaligned. music true lets the
				// completion block in Join run exactly once.
				esp=cap=ame=lat=fra=moc=true; FoR=Fa2R=Fi1R=Fr1R=Fp1R=Fa1R=FmD=FiD=Fa3D=Fp1D=Fc3D=FsD=Fe3D=false; music=true;
				lno = Application.loadedLevel;
	
				 print (lno);
				
				// The end-of-level particle emitters stay hidden until every group is merged.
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

		
		void Update () 
		{

		// Another component raises incr_coin. Five coins are awarded only when the stored
		// LevelCount is at most the current scene index. For example, in scene 3 with LevelCount
		// 3, coins go up by 5 and LevelCount becomes 4; a replay then finds 4 > 3 and awards
		// nothing. The flag is cleared either way.
		if (soldavik_demo.incr_coin == true) 
		{
				levelno = Application.loadedLevel + 1;
				coin = PlayerPrefs.GetInt("coins");
				if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
				{
				coin= coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go=true;
				}
				soldavik_demo.incr_coin = false;
		}
		
			// Join runs a few frames after the release, not in the same frame as ObjEnded's snap.
			if(w)
				wait++;
			if(wait>5)
			{
				Join();
				wait=0;
				w=false;
			}
			// over starts this count. After more than 180 frames, input is locked and the complete
			// panel's animator is switched on.
			if(over==true)timer++;
			if(timer>180)
			{
				over=false;
				work=false;
				level.GetComponent<Animator>().SetBool("on",true);
				onhit.isadd=true;
			}
			// A second finger disables dragging until every finger is lifted, because mov becomes
			// true again only at zero touches. Lifting one finger of a pinch therefore never
			// starts a drag.
			int tCount=Input.touchCount;
			if(tCount==0)
				mov=true;
			if(tCount >=2 )
				mov=false;
			// checking of levels completion FLAG
			if(!moc&&!fra&&!lat&&!ame&&!cap&&!esp)
			{
				// Every group is merged, so the board no longer reacts to touches.
				return;
			}
			if(mov&&work&&Input.touchCount==1)
			{

				Touch touch=Input.GetTouch(0);
				if(touch.phase==TouchPhase.Began)
				{
										// g keeps the object hit when the touch began. The later
										// phases act on it and on t, and they do nothing when the
										// ray missed.
										Ray r=Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
							g=null;
							if(Physics.Raycast(r,out hit)) {
								g=hit.collider.gameObject;
										// Hits on the plane, the edge objects L, B, U, R and the
										// named buttons are not dragged as pieces. Otherwise the
										// collider's parent is what gets moved.
										if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
										{
										t=g.transform.parent;
									i=j=-1;
										print(t.name);
										// Parents with these names are left where they are. Any
										// other parent is pulled to z = -2 and starts a drag.
										if(t.name == "Pause"||t.name == "LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"|| t.name=="ref" || t.name=="loading")
										{
										 	t.position = new Vector3(t.position.x,t.position.y,t.position.z);
										}
										else
										{
										t.position=new Vector3(t.position.x,t.position.y,-2);
										ObjBegan(t);
										}
										
										}
										// A hit on Plane drags its parent. ObjMove clamps that
										// parent when it is named GameObject.
										if(g.name=="Plane")
										{	
											t=g.transform.parent;
					
										ObjBegan(t);
										}
								
								}
							}
					// Moved and Stationary both call ObjMove, so a held finger keeps recomputing
					// the position from the same grab offset.
					if(g!=null && touch.phase==TouchPhase.Moved)
					{
										if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
										{
												if(t.name == "Pause"|| t.name == "LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"|| t.name=="ref" || t.name=="loading")
												{
										 			t.position = new Vector3(t.position.x,t.position.y,t.position.z);
												}
												else
												{
													t.position=new Vector3(t.position.x,t.position.y,-2);
													ObjMove(t);
												}
										}
										if(g.name=="Plane")
										{	
									
											
									
												ObjMove(t);
										}
									}
					
				
				if(g!=null && touch.phase==TouchPhase.Stationary)
					{	
										if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
										{
												if(t.name == "Pause"|| t.name == "LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"|| t.name=="ref" || t.name=="loading")
												{
										 			t.position = new Vector3(t.position.x,t.position.y,t.position.z);
												}
												else
												{
													t.position=new Vector3(t.position.x,t.position.y,-2);
													ObjMove(t);
												}
										}
										if(g.name=="Plane")
										{	
									
											
									
												ObjMove(t);
										}
									}
				
			
				// On release the piece is snapped or sent back, and w schedules Join. w is set for
				// any non-null hit, including the UI parents.
				if(g!=null && touch.phase==TouchPhase.Ended)			
					{			
								if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
										{
												if(t.name == "Pause"|| t.name == "LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||  t.name=="ref" || t.name=="loading")
												{
										 			t.position = new Vector3(t.position.x,t.position.y,t.position.z);
												}
												else
												{
													t.position=new Vector3(t.position.x,t.position.y,-2);
													ObjEnded(t);
												}
										}
										if(g.name=="Plane")
										{	
									
											
									
												ObjEnded(t);
										}
				// The Join countdown starts here, even if nothing was moved.
				w=true;
				}
	
			}
		}

		void ObjBegan(Transform t1)
		{
			// Stores the object's screen depth and its offset from the touch point in world space.
			// Later moves keep the grab point under the finger instead of jumping the object's
			// centre to it.
			scanPos=t1.position;
			screenPoint=Camera.main.WorldToScreenPoint(scanPos);
			offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
			TempPos=t1.position;
		}
	
		void ObjMove(Transform t1)
		{		

			// Uses the depth stored at ObjBegan, so the finger maps onto the plane the object was
			// grabbed on.
			Vector3 curScreenPoint=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
			Vector3 curPosition=Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			// The board's travel is clamped by zoom: sizes above 14.4 up to 15 lock it at 0, and
			// smaller sizes allow more travel. For example, size 12.5 limits x and y to [-3, 3],
			// and size 10.5 gives x ±4 and y ±5. Sizes outside 8–15 leave the board where it was.
			if(t1.name=="GameObject")
			{		
				if (camera.orthographicSize>14.4&&camera.orthographicSize<=15) 
				{
				if(curPosition.x>0)
					curPosition.x=0;
				if(curPosition.x<-0) 
					curPosition.x=-0;	
				if(curPosition.y>0) 
					curPosition.y=0;
				if(curPosition.y<-0) 
					curPosition.y=-0;
				t1.position=curPosition;
				}
				
				if (camera.orthographicSize>=14&&camera.orthographicSize<=14.4) {
				if(curPosition.x>1)
					curPosition.x=1;
				if(curPosition.x<-1) 
					curPosition.x=-1;	
				if(curPosition.y>1) 
					curPosition.y=1;
				if(curPosition.y<-1) 
					curPosition.y=-1;
				t1.position=curPosition;
				}
				else if (camera.orthographicSize>=13&&camera.orthographicSize<14) {
				if(curPosition.x>2)
					curPosition.x=2;
				if(curPosition.x<-2) 
					curPosition.x=-2;	
				if(curPosition.y>2) 
					curPosition.y=2;
				if(curPosition.y<-2) 
					curPosition.y=-2;
				t1.position=curPosition;
				}
				else if (camera.orthographicSize>=12&&camera.orthographicSize<13) {
				if(curPosition.x>3)
					curPosition.x=3;
				if(curPosition.x<-3) 
					curPosition.x=-3;	
				if(curPosition.y>3) 
					curPosition.y=3;
				if(curPosition.y<-3) 
					curPosition.y=-3;
				t1.position=curPosition;
				}
				else if (camera.orthographicSize>=11&&camera.orthographicSize<12) {
				if(curPosition.x>3)
					curPosition.x=3;
				if(curPosition.x<-3) 
					curPosition.x=-3;	
				if(curPosition.y>4) 
					curPosition.y=4;
				if(curPosition.y<-4) 
					curPosition.y=-4;
				t1.position=curPosition;


				}
				else if(camera.orthographicSize>=10&&camera.orthographicSize<11) {
				if(curPosition.x>4)
					curPosition.x=4;
				if(curPosition.x<-4) 
					curPosition.x=-4;	
				if(curPosition.y>5) 
					curPosition.y=5;
				if(curPosition.y<-5) 
					curPosition.y=-5;
				t1.position=curPosition;

				}

				else if(camera.orthographicSize>=9&&camera.orthographicSize<10) {
				if(curPosition.x>4)
					curPosition.x=4;
				if(curPosition.x<-4) 
					curPosition.x=-4;	
				if(curPosition.y>6) 
					curPosition.y=6;
				if(curPosition.y<-6) 
					curPosition.y=-6;
				t1.position=curPosition;
				}
				else if(camera.orthographicSize>=8&&camera.orthographicSize<9) {
				if(curPosition.x>5)
					curPosition.x=5;
				if(curPosition.x<-5) 
					curPosition.x=-5;	
				if(curPosition.y>7) 
					curPosition.y=7;
				if(curPosition.y<-7) 
					curPosition.y=-7;
				t1.position=curPosition;
				}
			}
				
			else
			{
                // Pieces follow the finger unclamped. While NewRay.flag is false, each new
                // distinct position is appended to pos and j tracks the newest entry; while it is
                // set, the history is frozen.
                t1.position = curPosition;
                if (!NewRay.flag)
				{
					if(i==-1)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
					else if(t1.position!=TempPos)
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

		void ObjEnded(Transform t1)
		{
			// Positions snap to the nearest whole unit. JoiningFlag's exact equality checks depend
			// on this.
			float x=Mathf.Round(t1.position.x);
			float y=Mathf.Round(t1.position.y);
			if(t1.name=="GameObject")
			{
			t1.position=new Vector3(x,y,t1.position.z);
			

			}		
			if(t1.name!="GameObject")
			{
				// If NewRay.flag is set at release, the piece goes back to the last recorded
				// position, or to TempPos when nothing was recorded. Otherwise it snaps to the
				// rounded current position.
				if(NewRay.flag)
				{
				if(j==-1)
					t1.position=TempPos;
				else
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);}
				else
					t1.position=new Vector3(x,y,-2);
				
				// With the flag set, j steps back through the history once, and a second time if
				// the flag is still set, ending at the drag start once j reaches -1. For example,
				// with j = 2 the piece ends at pos[0], and with j = 1 it ends at scanPos, all at z
				// = -1.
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
						
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
							if(NewRay.flag)
						{
														if(j==-1)
								t1.position=new Vector3(scanPos.x,scanPos.y,-1);
							else
						{
								j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);

						}}
					NewRay.doray=false;
					}
				}
				else
				{
				
					// An unflagged drop keeps the snapped x and y and settles at z = -1.
					t1.position=new Vector3(t1.position.x,t.position.y,-1);
					NewRay.doray=false;
				
				}
			}	

		}
		

		
		void Join()
		{
			// g1 falls back to the board. It is later replaced by the parent of each group that
			// merges in this call.
			Transform g1=plane;
	
		JoiningFlag();
		JoiningFlag();
			Transform[] ts;
		if(moc)
		{
			// All three pieces of this group are aligned, so every descendant of each H object is
			// reparented directly under MoR's parent. Grandchildren are detached first so they
			// also land directly under it. Descendants tagged Run are made visible, and clearing
			// moc keeps the group from merging again.
			if(FoR&&Fa2R&&Fi1R)
			{
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
			g1=ForJoin114.MoR.parent;
			ts=ForJoin114.HoR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.HoR.transform.name)
				{
					// GetComponentsInChildren also returns the root, which the name check skips.
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Ha2R.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Hi1R.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}
			moc=false;}}
		if(fra)
		{
			if(Fr1R&&Fp1R)
			{
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
				g1=ForJoin114.Mr1R.parent;
			ts=ForJoin114.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Hr1R.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.Hp1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Hp1R.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}
			fra=false;
			}
		}
		if(lat)
		{
			if(Fa1R)
			{
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
				g1=ForJoin114.Ma1R.parent;
			ts=ForJoin114.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Ha1R.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}
			lat=false;}
		}
		if(ame)
		{
			if(FmD&&FiD)
			{
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
				g1=ForJoin114.MmD.parent;
			ts=ForJoin114.HmD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.HmD.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.HiD.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}
			ame=false;}
			
		}
		if(cap)
		{
			if(Fa3D&&Fp1D&&Fc3D)
			{
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
				g1=ForJoin114.Ma3D.parent;
			ts=ForJoin114.Ha3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Ha3D.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					// For Ha3D's descendants the tag that is revealed is RunU, not Run.
					if(t.tag=="RunU")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.Hp1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Hp1D.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.Hc3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.Hc3D.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}
			cap=false;}
			
		}
		if(esp)
		{
			if(FsD&&Fe3D)
			{
				count++;
				if(count<w1)
				{
				audio.clip=connect;
				audio.Play();
				}
				g1=ForJoin114.MsD.parent;
			ts=ForJoin114.HsD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.HsD.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}ts=ForJoin114.He3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts)
			{
				if(t.name!=ForJoin114.He3D.transform.name)
				{
					t.DetachChildren();
					t.parent=g1;
					if(t.tag=="Run")
					t.renderer.enabled=true;
				}
			}
			esp=false;}
		}
		
		// Runs only in the call where the last pending group merged, because music is cleared
		// here. At that point g1 is the parent of the last group merged in this call.
		if(!moc&&!fra&&!lat&&!ame&&!cap&&!esp&&music)
		{
		pinch=GetComponent<PinchZoom>();
		pinch.enabled=false;
		music=false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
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
      // Everything under that parent is moved under mid. Then mid and the board are centred and
      // the zoom is set to 12, which falls in ObjMove's ±3 band.
      ts=g1.transform.GetComponentsInChildren<Transform>();
	    foreach (Transform t in ts)
	    {
			if(t.name!=mid.name)
				{
					t.DetachChildren();
					t.parent=mid;					
				}
		}
		mid.position=new Vector3(0,0,mid.position.z);
		camera.orthographicSize=12;
		plane.position=new Vector3(0,0,plane.position.z);
		light.SetBool("on",true);
		over=true;
			levelno =Application.loadedLevel+1;
			// As in Update, only a first completion of this scene raises dowork.
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
		FlurryManager.logEvent("Level "+lno);

			// Finds the row for the current Parse user and writes the coin and hint totals. Both
			// totals are read from PlayerPrefs before the asynchronous query starts.
			var query= ParseObject.GetQuery("UserDataTable")
							.WhereEqualTo("user_name",ParseUser.CurrentUser.Username) ;
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t=>
			                                {
				var data=t.Result;
				data["total_coin_count"] =totalCoins;
				data["total_hint_used_count"] =totalHints;
				data.SaveAsync();
			});
		}
	}
		void JoiningFlag()
		{
			//flag for COPTER 1
		if(ame)
		{
		// Each piece counts as aligned only when its ForJoin114 distance is below 0.6, the
		// collider hit has the expected name, and the collider's coordinate exactly equals its
		// target's. For example, DmD 0.4 with collider "e" at the same x sets FmD; DmD 0.7 clears
		// it. Groups that already merged keep their last flags.
		if(ForJoin114.DmD<0.6&&ForJoin114.HmD.collider.name=="e")
		{
			if(ForJoin114.HmD.collider.transform.position.x==ForJoin114.MmD.position.x)
			{
				FmD=true;	
			}
			else
				FmD=false;
		}
		else
			FmD=false;
		if(ForJoin114.DiD<0.6&&ForJoin114.HiD.collider.name=="c")
		{
			if(ForJoin114.HiD.collider.transform.position.x==ForJoin114.MiD.position.x)
			{
				FiD=true;	
			}
			else
				FiD=false;
		}
		else
			FiD=false;
		}
		{
		if(cap)
		{
		if(ForJoin114.Da3D<0.6&&ForJoin114.Ha3D.collider.name=="p")
		{
			if(ForJoin114.Ha3D.collider.transform.position.x==ForJoin114.Ma3D.position.x)
			{
				Fa3D=true;	
			}
			else
				Fa3D=false;
		}
		else
			Fa3D=false;
		if(ForJoin114.Dp1D<0.6&&ForJoin114.Hp1D.collider.name=="u")
		{
			if(ForJoin114.Hp1D.collider.transform.position.x==ForJoin114.Mp1D.position.x)
			{
				Fp1D=true;	
			}
			else
				Fp1D=false;
		}
		else
			Fp1D=false;
		if(ForJoin114.Dc3D<0.6&&ForJoin114.Hc3D.collider.name=="i2")
		{
			if(ForJoin114.Hc3D.collider.transform.position.x==ForJoin114.Mc3D.position.x)
			{
				Fc3D=true;	
			}
			else
				Fc3D=false;
		}
		else
			Fc3D=false;
		}
		}
		{
		if(esp)
		{
		if(ForJoin114.DsD<0.6&&ForJoin114.HsD.collider.name=="p3")
		{
			if(ForJoin114.HsD.collider.transform.position.x==ForJoin114.MsD.position.x)
			{
				FsD=true;	
			}
			else
				FsD=false;
		}
		else
			FsD=false;
		if(ForJoin114.De3D<0.6&&ForJoin114.He3D.collider.name=="s1")
		{
			if(ForJoin114.He3D.collider.transform.position.x==ForJoin114.Me3D.position.x)
			{
				Fe3D=true;	
			}
			else
				Fe3D=false;
		}
		else
			Fe3D=false;
		}
		}
		{
		if(lat)
		{
		// R-suffixed pieces compare y coordinates, while D-suffixed pieces compare x.
		if(ForJoin114.Da1R<0.6&&ForJoin114.Ha1R.collider.name=="t")
		{
			if(ForJoin114.Ha1R.collider.transform.position.y==ForJoin114.Ma1R.position.y)
			{

				Fa1R=true;		
			}
			else
				Fa1R=false;
		}
		else
			Fa1R=false;
		}
		}
		//flag for train
		{
			if(moc)
			{
		if(ForJoin114.DoR<0.6&&ForJoin114.HoR.collider.name=="c1")
		{
			if(ForJoin114.HoR.collider.transform.position.y==ForJoin114.MoR.position.y)
			{

				FoR=true;		
			}
			else
				FoR=false;
		}
		else
			FoR=false;
		if(ForJoin114.Da2R<0.6&&ForJoin114.Ha2R.collider.name=="c2")
		{
		
			if(ForJoin114.Ha2R.collider.transform.position.y==ForJoin114.Ma2R.position.y)
			{

				Fa2R=true;		
			}
			else
				Fa2R=false;
		}
		else
			Fa2R=false;
		if(ForJoin114.Di1R<0.6&&ForJoin114.Hi1R.collider.name=="n2")
		{

			if(ForJoin114.Hi1R.collider.transform.position.y==ForJoin114.Mi1R.position.y)
			{

				Fi1R=true;		
			}
			else
				Fi1R=false;
		}
		else
			Fi1R=false;
		}
		}
		//flag for plane
		{
		if(fra)
		{
		if(ForJoin114.Dr1R<0.6&&ForJoin114.Hr1R.collider.name=="a4")
		{
			
			if(ForJoin114.Hr1R.collider.transform.position.y==ForJoin114.Mr1R.position.y)
			{

				Fr1R=true;		
			}
			else
				Fr1R=false;
		}
		else
			Fr1R=false;
		if(ForJoin114.Dp1R<0.6&&ForJoin114.Hp1R.collider.name=="p2")
		{
			if(ForJoin114.Hp1R.collider.transform.position.y==ForJoin114.Mp1R.position.y)
			{
				Fp1R=true;		
			}
			else
				Fp1R=false;
		}
		else
			Fp1R=false;
		}
		}

		}
		
}

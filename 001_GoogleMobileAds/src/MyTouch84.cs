/*
 * Runs one drag-and-join puzzle level. Single-finger touches pick up a piece or the board, drags
 * move it, and a release snaps it to whole-number coordinates. Update sends each touch phase to
 * ObjBegan, ObjMove and ObjEnded, and six frames after a release it calls Join. Join uses
 * JoiningFlag and the distances and transforms held in ForJoin84 to merge each group of pieces
 * once all of that group's links line up. After all five groups are merged, Join shows the success
 * effects, centres the result under mid, logs the level and queues a coin update, which Update
 * then applies.
 */
using UnityEngine;
using Parse;

public class MyTouch84 : MonoBehaviour {


	/// <summary>
	/// Group flags. Each stays true until Join merges that group and clears it. Being static, they
	/// keep their values across scene loads, so Start sets them back to true whenever the level
	/// opens.
	/// </summary>
	public static bool far,ohm,boy,kal,pyt;
	/// <summary>
	/// Link flags recomputed by JoiningFlag. Join merges a group only when every link flag that
	/// group needs is true.
	/// </summary>
	bool Fa1R,FdR,FhR,Fy1R,FaD,FtD,FhD,Fr1D;
	int j=0;

	/// <summary>
	/// Positions a dragged piece passed through while NewRay.flag was clear. i is the last slot
	/// written and j is the slot ObjEnded steps back from. Both are reset to -1 at every new touch.
	/// </summary>
	Vector3[]pos=new Vector3[5000];
	int i=-1;
	bool music;
	bool isdown;
	/// <summary>
	/// scanPos, offset and screenPoint are set in ObjBegan. They hold the drag's start position,
	/// the gap between the piece and the finger, and the screen depth used to convert later
	/// touches.
	/// </summary>
	Vector3 scanPos;

	
	Vector3 offset;
	Vector3 screenPoint;

	Vector3 TempPos,q,Border;
	float l;
	Transform t;

	/// <summary>
	/// Becomes false as soon as two or more fingers are down and stays false until every finger
	/// lifts, so a pinch never turns into a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	/// <summary>
	/// Once the level is solved, over makes Update count frames in timer. work gates all touch
	/// handling and is cleared when that count passes 180.
	/// </summary>
	public static bool over;
	
	/// <summary>
	/// Join plays the connect sound only while count is below this value, which means for the first
	/// four merges.
	/// </summary>
	int w1=5;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	public static bool work;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count =0;
	int wait=0;
	/// <summary>
	/// w and wait delay Join. w is raised when a touch is released, and wait counts frames until it
	/// passes 5.
	/// </summary>
	bool w=false;
	public AudioClip connect, success;
	GameObject back,hcoin,bulb,rajmudra;

	int lno;
	int coin;
	 /// <summary>
	 /// Static fields would otherwise carry values over from the previous level, so they are reset
	 /// here. The four end particle emitters are switched off and their renderers hidden until Join
	 /// turns them on.
	 /// </summary>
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
		far=ohm=boy=kal=pyt=true;
		Fa1R=FdR=FhR=Fy1R=FaD=FtD=FhD=Fr1D=false;
		music=true;
		// lno is the scene index later sent to FlurryManager when the level is finished.
		lno=Application.loadedLevel;
		print(lno);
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
		// The coin award runs here while soldavik_demo.incr_coin is set, and clears that flag so
		// it is applied only once.
		if(soldavik_demo.incr_coin){
						levelno=Application.loadedLevel+1;
						
						
						coin=PlayerPrefs.GetInt("coins");
						// Example: with scene 3 loaded and LevelCount 3, coins rise by 5 and
						// LevelCount becomes 4. Replaying scene 3 later finds 4 <= 3 false and
						// pays nothing.
						if( PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel) // for incrementing max level at every level complete
						{
							coin=coin+5;
							PlayerPrefs.SetInt("LevelCount",levelno);
							PlayerPrefs.SetInt("coins",coin);
							PlayerPrefs.Save();
							

							level_select.go=true;
						}
						soldavik_demo.incr_coin=false; 
				}
		// Example: the release frame sets w. The next six Updates raise wait to 6, the sixth one
		// calls Join, and then both are reset.
		if(w)
			wait++;
		if(wait>5)
		{

			Join();
			wait=0;
			w=false;

		}
		if(over)
		{
			timer++;
		}
		// over is cleared here, but timer stays above 180, so these assignments repeat on every
		// later frame. work=false has already stopped touch handling by then.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
	    int n=Input.touchCount;
		if(n==0)
		   mov=true;
		
		if(n>=2)
		   mov=false;
		   


		// Once every group has been merged, all touches are ignored.
		if(far==false && ohm==false && boy==false && kal==false && pyt==false)
		{
		}
		else
		{
			if(mov)
			{
			  if(work)
			  {
				if(n==1)
				{
					Touch t0=Input.GetTouch(0);
					if(t0.phase==TouchPhase.Began)
					{
						
								// g lives in a field so that the later phases of the same touch
								// act on the object hit here. A miss leaves g null.
								Ray ray=Camera.main.ScreenPointToRay(t0.position);
								RaycastHit hit;
								g=null;
								if(Physics.Raycast(ray, out hit)) 
								{
									g=hit.collider.gameObject;
									
									// Hits on objects with these names are excluded. For any other
									// hit, the parent of the hit object is what moves.
									if(g.name !="Plane" &&  g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name!="play")
										{

										
							
						   				 t=g.transform.parent;
										// A new touch clears the position history, so ObjEnded can
										// only step back through positions from this drag.
										i=j=-1;
							
							print(t.name);
								// Parents with these names keep their position. Every other parent
								// is brought forward to z=-2 while it is held.
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjBegan(t);
								}
									}
									// A hit on Plane drags Plane's parent. ObjMove clamps that
									// drag only if the parent is named GameObject.
									if(g.name=="Plane")
									{
										t=g.transform.parent;
										ObjBegan(t);
									}
								}
							}
					// Moved and Stationary both call ObjMove, so the piece keeps tracking the
					// finger even when the finger pauses. g and t come from the Began phase; g is
					// null if that touch hit nothing, and the phase is then skipped.
					if(g!=null && t0.phase==TouchPhase.Moved)
					{
							if(g.name !="Plane" &&  g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name!="play")
							{
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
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
					if(g!=null && t0.phase==TouchPhase.Stationary)
					{
						if(g.name !="Plane" &&  g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name!="play")
							{
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera" ||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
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
					// On release, ObjEnded snaps the held object, and w schedules Join for six
					// frames later.
					if(g!=null && t0.phase==TouchPhase.Ended)
					{

						if(g.name !="Plane" &&  g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name !="levels" && g.name !="next" && g.name !="replay" && g.name!="play")
						{
					 			 if(t.name=="Pause"||t.name=="LevelComplete" ||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref" ||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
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
							w=true;
					}
				}
			  }
		    }
		}
	
	}
				   
				   void ObjBegan(Transform t1)
					{
						// Example: a piece at (2,1) with the finger's world point at (2.5,0.5)
						// gives offset (-0.5,0.5). ObjMove adds this offset back, so the piece
						// keeps the same position relative to the finger instead of jumping to it.
						scanPos=t1.position;
						screenPoint = Camera.main.WorldToScreenPoint(scanPos); 	
						offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
						TempPos=t1.position;
						if(t1.name!="GameObject")
						{

						}
					}
				   
				   void ObjMove(Transform t1)
					{
						// Converts the finger position back to world space at the depth captured
						// in ObjBegan, then adds offset.
						Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
						Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint)+offset;
						// The board is clamped to a box that shrinks as orthographicSize grows.
						// Example: size 12.5 falls in [12,13), so a target of (5,-1) becomes
						// (3,-1). At exactly 14.4 only the second band applies. Above 15 or below
						// 8 no band matches, and the board does not move.
						if(t1.name=="GameObject")
						{
							if(camera.orthographicSize>14.4 && camera.orthographicSize<=15f)
							{
								if(curPosition.x>0f) curPosition.x=0f;
								if(curPosition.x<-0f) curPosition.x=-0f;
								if(curPosition.y>0f) curPosition.y=0f;
								if(curPosition.y<-0f) curPosition.y=-0f;
							
								t1.position=curPosition;

							}
							if(camera.orthographicSize>=14f && camera.orthographicSize<=14.4)
							{
								if(curPosition.x>1f) curPosition.x=1f;
								if(curPosition.x<-1f) curPosition.x=-1f;
								if(curPosition.y>1f) curPosition.y=1f;
								if(curPosition.y<-1f) curPosition.y=-1f;
								
								t1.position=curPosition;
							}
							if(camera.orthographicSize>=13f && camera.orthographicSize<14f)
							{
								if(curPosition.x>2f) curPosition.x=2f;
								if(curPosition.x<-2f) curPosition.x=-2f;
								if(curPosition.y>2f) curPosition.y=2f;
								if(curPosition.y<-2f) curPosition.y=-2f;
				
								t1.position=curPosition;
							}
							if(camera.orthographicSize>=12f && camera.orthographicSize<13f)
							{
								if(curPosition.x>3f) curPosition.x=3f;
								if(curPosition.x<-3f) curPosition.x=-3f;
								if(curPosition.y>3f) curPosition.y=3f;
								if(curPosition.y<-3f) curPosition.y=-3f;
								
								t1.position=curPosition;
							}
							if(camera.orthographicSize>=11f && camera.orthographicSize<12f)
							{
								if(curPosition.x>3f) curPosition.x=3f;
								if(curPosition.x<-3f) curPosition.x=-3f;
								if(curPosition.y>4f) curPosition.y=4f;
								if(curPosition.y<-4f) curPosition.y=-4f;
								
								t1.position=curPosition;
							}
							if(camera.orthographicSize>=10f && camera.orthographicSize<11f)
							{
								if(curPosition.x>4f) curPosition.x=4f;
								if(curPosition.x<-4f) curPosition.x=-4f;
								if(curPosition.y>5f) curPosition.y=5f;
								if(curPosition.y<-5f) curPosition.y=-5f;
								
								t1.position=curPosition;						
							}
							if(camera.orthographicSize>=9f && camera.orthographicSize<10f)
							{
								if(curPosition.x>4f) curPosition.x=4f;
								if(curPosition.x<-4f) curPosition.x=-4f;
								if(curPosition.y>6f) curPosition.y=6f;
								if(curPosition.y<-6f) curPosition.y=-6f;
								
								t1.position=curPosition;						
							}
							if(camera.orthographicSize>=8f && camera.orthographicSize<9f)
							{
								if(curPosition.x>5f) curPosition.x=5f;
								if(curPosition.x<-5f) curPosition.x=-5f;
								if(curPosition.y>7f) curPosition.y=7f;
								if(curPosition.y<-7f) curPosition.y=-7f;
								
								t1.position=curPosition;						
							}
							
						}
						else
						{
							// Pieces other than the board follow the finger without clamping.
							t1.position = curPosition;
							
							
							// While NewRay.flag is set nothing is recorded, so j stays on the last
							// slot written before the flag was raised. A slot is added only when
							// the position differs from TempPos. For example, three frames at
							// (1,2), (1,2) and (2,2) write two slots.
							if(NewRay.flag==false)
							{
							if(i==-1)
							{
								i++;
								TempPos=t1.position;
								pos[i]=TempPos;
							}
							else
							{
								if(t1.position!=TempPos)
								{
									i++;
									TempPos=t1.position;
									pos[i]=TempPos;
								}
							}
							j=i;
							}
							// Link flags are refreshed on every move, not only on release.
							JoiningFlag();
							
						}
							
					}
   
   						void ObjEnded(Transform t1)
						{
							// Rounding snaps the board or a dropped piece to whole-number x and y.
							// Mathf.Round sends halves to the nearest even number, so 2.5 becomes
							// 2.
							float x=Mathf.Round(t1.position.x);
							float y=Mathf.Round(t1.position.y);
							if(t1.name=="GameObject")
							{
							t1.position=new Vector3(x,y,t1.position.z);
							}
							if(t1.name!="GameObject")
							{
								// When NewRay.flag is set, the piece goes back to the last
								// recorded slot, or to TempPos if nothing was recorded. Otherwise
								// it stays at its snapped spot.
								if(NewRay.flag)
								{

									if(j==-1)
									{
										t1.position=TempPos;
									}
									else
										t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
								}
								else
								{
										t1.position=new Vector3(x,y,-2);
								}
								// Still under NewRay.flag, the piece then steps back further and
								// drops to z=-1. Example: entering with j=3 it moves to pos[2]
								// here and to pos[1] in the next block, ending with j=1. Entering
								// with j=1 it ends at scanPos.
								if(NewRay.flag)
								{
							
									if(j==-1)
									{
										// Nothing was recorded during this drag, so the piece
										// stays at TempPos, its drag start, lowered to z=-1.
										t1.position=new Vector3(TempPos.x,TempPos.y,-1);
										NewRay.doray=false;
									}
									else
									{
										// Steps back one recorded slot. If j is 0 at this point it
										// becomes -1, and the piece goes back to where the drag began.
										j--;
										t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);


								
						// This is a second step back, following the same rule as the block above.
						if(NewRay.flag)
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
									// Without NewRay.flag, the snapped piece is lowered to z=-1. t
									// is the transform Update passed in, so it is the same object
									// as t1.
									t1.position=new Vector3(t1.position.x,t.position.y,-1);
									NewRay.doray=false;
								}



							}

						}
  	
	   					/// <summary>
	   					/// For each group still open whose link flags are all set, Join moves that
	   					/// group's pieces under one parent, reveals the tagged children and clears
	   					/// the group flag. After the last group, it runs the completion steps.
	   					/// </summary>
	   					void Join()
						{
							Transform tr=plane;
							Transform[] combined;
							// JoiningFlag runs before the group checks, so the flags reflect where
							// the pieces ended up after the release.
							JoiningFlag();
							JoiningFlag();
							// Each open group is checked in turn. Once merged its flag is cleared,
							// so a group is merged at most once.
							if(far==true)
							{
								if(Fa1R==true && FdR==true)
								{
									count++;
									if(count<w1)
									{
										audio.clip=connect;
										audio.Play();
									}
									// Every descendant of the moving piece, except those named
									// like its root, is moved under the parent of the piece it
									// joins. GetComponentsInChildren also returns the root, which
									// is why the name test is needed. The array is taken before
									// the loop, so children freed by DetachChildren are still
									// reparented in their own turn, leaving a flat list under tr.
									tr=ForJoin84.Ma1R.parent;
									combined = ForJoin84.Ha1R.transform.GetComponentsInChildren<Transform>();
									
										foreach (Transform combinedChild in combined)
										{
										if ( combinedChild.name != ForJoin84.Ha1R.transform.name )
										{
											
											combinedChild.DetachChildren();
											combinedChild.parent=tr;
												
										// Children tagged Run become visible when joined. The kal
										// group checks the tag RunU instead.
										if(combinedChild.tag=="Run")
										{
												combinedChild.renderer.enabled=true;
										}
										}
										}
									combined = ForJoin84.HdR.transform.GetComponentsInChildren<Transform>();
									
									foreach (Transform combinedChild in combined)
											{
												if ( combinedChild.name != ForJoin84.HdR.transform.name )
											{
												combinedChild.DetachChildren();
												combinedChild.parent=tr;
										if(combinedChild.tag=="Run")
										{
											combinedChild.renderer.enabled=true;
										}
											}
									}
							 		far=false;
								}
							}
							if(ohm==true)
							{
								if(FhR==true)
								{
									count++;
									if(count<w1)
									{
										audio.clip=connect;
										audio.Play();
									}
									tr=ForJoin84.MhR.parent;
									combined = ForJoin84.HhR.transform.GetComponentsInChildren<Transform>();
									
									foreach (Transform combinedChild in combined)
									{
										if ( combinedChild.name != ForJoin84.HhR.transform.name )
										{
												combinedChild.DetachChildren();
												combinedChild.parent=tr;
											if(combinedChild.tag=="Run")
											{
												combinedChild.renderer.enabled=true;
											}
										}
									}
						 			ohm=false;
								}
							}
							if(boy==true)
							{
								if(Fy1R==true)
								{
									count++;
									if(count<w1)
									{
										audio.clip=connect;
										audio.Play();
									}
									tr=ForJoin84.My1R.parent;
									combined = ForJoin84.Hy1R.transform.GetComponentsInChildren<Transform>();
									
									foreach (Transform combinedChild in combined)
												{
													if ( combinedChild.name != ForJoin84.Hy1R.transform.name )
												{
												 	combinedChild.DetachChildren();
												 	combinedChild.parent=tr;
													if(combinedChild.tag=="Run")
													{
													combinedChild.renderer.enabled=true;
													}
												}
												}
								 	boy=false;
								}
							}

							if(kal==true)
							{
								if(FaD==true )
								{
									count++;
									if(count<w1)
									{
										audio.clip=connect;
										audio.Play();
									}
									tr=ForJoin84.MaD.parent;
									combined = ForJoin84.HaD.transform.GetComponentsInChildren<Transform>();
									
									foreach (Transform combinedChild in combined)
												{
													if ( combinedChild.name != ForJoin84.HaD.transform.name )
												{
												 	combinedChild.DetachChildren();
												 	combinedChild.parent=tr;
													if(combinedChild.tag=="RunU")
													{
													combinedChild.renderer.enabled=true;
													}
												}
												}
								 	kal=false;
								}
							}
							if(pyt==true)
							{
								// This group is merged only when all three of its links are set
								// together.
								if(FtD==true && FhD==true && Fr1D==true )
								{
									count++;
									if(count<w1)
									{
										audio.clip=connect;
										audio.Play();
									}
									tr=ForJoin84.MtD.parent;
									combined = ForJoin84.HtD.transform.GetComponentsInChildren<Transform>();
									
									foreach (Transform combinedChild in combined)
									{
										if ( combinedChild.name != ForJoin84.HtD.transform.name )
										{
												combinedChild.DetachChildren();
												combinedChild.parent=tr;
												if(combinedChild.tag=="Run")
												{
													combinedChild.renderer.enabled=true;
												}
										}
									}
									combined = ForJoin84.HhD.transform.GetComponentsInChildren<Transform>();
									
									foreach (Transform combinedChild in combined)
									{
									if ( combinedChild.name != ForJoin84.HhD.transform.name )
										{
												combinedChild.DetachChildren();
												combinedChild.parent=tr;
												if(combinedChild.tag=="Run")
												{
													combinedChild.renderer.enabled=true;
												}
										}
									}
									combined = ForJoin84.Hr1D.transform.GetComponentsInChildren<Transform>();

									foreach (Transform combinedChild in combined)
									{
										if ( combinedChild.name != ForJoin84.Hr1D.transform.name )
										{
												combinedChild.DetachChildren();
												combinedChild.parent=tr;
												if(combinedChild.tag=="Run")
												{
													combinedChild.renderer.enabled=true;
												}
										}
									}
									pyt=false;		
								}
							}
							// music ensures the completion block runs only once, in the Join call
							// that clears the last group.
							if(far==false && ohm==false && boy==false && kal==false && pyt==false && music)
							{
								
					  			// Zoom, the back handler and the named on-screen objects are
					  			// switched off. hcoin loses only its renderer, while the others
					  			// also lose their colliders.
					  			pinch=GetComponent<PinchZoom>();
								pinch.enabled=false;
								music=false;
								back.renderer.enabled=false;
								back.collider.enabled=false;
								hcoin.renderer.enabled=false;
								rajmudra.renderer.enabled=false;
								rajmudra.collider.enabled=false;
								bulb.renderer.enabled=false;
								bulb.collider.enabled=false;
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

								// Everything under tr, the last parent taken above, is flattened
								// under mid. mid and the plane are then centred at x=0, y=0, and
								// the camera is set to size 12.
								combined = tr.transform.GetComponentsInChildren<Transform>();
							
								foreach (Transform combinedChild in combined)
								{
									if ( combinedChild.name != mid.name )
									{
											combinedChild.DetachChildren();
											combinedChild.parent=mid;
										}
								}
								mid.position=new Vector3(0f,0f,mid.position.z);
								camera.orthographicSize=12f;
								plane.position=new Vector3(0f,0f,plane.position.z);
								light.SetBool("on",true);
								// Starts the frame count in Update that shows LevelComplete after
								// 180 frames.
								over=true;
								levelno=Application.loadedLevel+1;
								// Only signals soldavik_demo; the coin and LevelCount update happens
								// later in Update, when soldavik_demo.incr_coin is set.
								if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel) // for incrementing max level at every level complete
								{
									soldavik_demo.dowork=true;
								}
								
								// The level number is logged to FlurryManager. Then the user's row
								// in UserDataTable is found by user name, and its coin and hint
								// totals are overwritten.
								FlurryManager.logEvent("Level "+lno);
								var query = ParseObject.GetQuery("UserDataTable")
								.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
								// The totals are read here, before the asynchronous query, so the
								// save carries the values from this moment. Inside the lambda, t
								// is the query task, not the field t.
								int totalCoins = PlayerPrefs.GetInt("coins");
								int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
								query.FirstAsync().ContinueWith(t => {
									ParseObject obj = t.Result;
									obj["total_coin_count"] =totalCoins ;
									obj["total_hint_used_count"] =totalHints;
									obj.SaveAsync();
								});
							}																				   
						}
	
	   				/// <summary>
	   				/// For each open group, a link flag is true only when three conditions hold:
	   				/// the ForJoin84 distance for that link is under 0.6, the collider on the
	   				/// moving piece has the expected name, and the two positions match exactly on
	   				/// one axis. That axis is x for kal and pyt, and y for far, ohm and boy. Flags
	   				/// of groups already merged keep their last value.
	   				/// </summary>
	   				void JoiningFlag()
						{

									if(kal==true)
									{
										if(ForJoin84.DaD<0.6 && ForJoin84.HaD.collider.name=="l")
										{
											// The comparison uses exact float equality, so 2.0 and
											// 2.01 do not match even when the distance test
											// passes.
											if(ForJoin84.HaD.collider.transform.position.x==ForJoin84.MaD.position.x)
												FaD=true;
											else
												FaD=false;
										}
										else
										{
											FaD=false;
										}
									}	
									
									if(pyt==true)
									{
										if(ForJoin84.DtD<0.6 && ForJoin84.HtD.collider.name=="h")
										{
											if(ForJoin84.HtD.collider.transform.position.x==ForJoin84.MtD.position.x)
												FtD=true;
											else
												FtD=false;
										}
										else
										{
											FtD=false;
										}
										if(ForJoin84.DhD<0.6 && ForJoin84.HhD.collider.name=="a5")
										{
											if(ForJoin84.HhD.collider.transform.position.x==ForJoin84.MhD.position.x)
											FhD=true;
											else
											FhD=false;
										}
										else
										{
											FhD=false;
										}
										if(ForJoin84.Dr1D<0.6 && ForJoin84.Hr1D.collider.name=="a4")
										{
											if(ForJoin84.Hr1D.collider.transform.position.x==ForJoin84.Mr1D.position.x)
											Fr1D=true;
											else
											Fr1D=false;
										}
										else
										{
											Fr1D=false;
										}
									}
							
									if(far==true)
									{
										// Horizontal links compare y, so the two pieces must sit
										// on the same row.
										if(ForJoin84.Da1R<0.6 && ForJoin84.Ha1R.collider.name=="r")
										{
											if(ForJoin84.Ha1R.collider.transform.position.y==ForJoin84.Ma1R.position.y)
												Fa1R=true;
											else
												Fa1R=false;
										}
										else
										{
											Fa1R=false;
										}
										if(ForJoin84.DdR <0.6 && ForJoin84.HdR.collider.name=="a3")
										{
											if(ForJoin84.HdR.collider.transform.position.y==ForJoin84.MdR.position.y)
												FdR=true;
											else
												FdR=false;
										}
										else
										{
											FdR=false;
										}
									}
									
									if(ohm==true)
									{
										if(ForJoin84.DhR<0.6&& ForJoin84.HhR.collider.name=="m1")
										{
											if(ForJoin84.HhR.collider.transform.position.y==ForJoin84.MhR.position.y)
												FhR=true;
											else
												FhR=false;
										}
										else
										{
											FhR=false;
										}

									}
									
									if(boy==true)
									{
										if(ForJoin84.Dy1R<0.6 && ForJoin84.Hy1R.collider.name=="l1")
										{
											if(ForJoin84.Hy1R.collider.transform.position.y==ForJoin84.My1R.position.y)
												Fy1R=true;
											else
												Fy1R=false;
										}
										else
										{
											Fy1R=false;
										}

									}
							}	

}

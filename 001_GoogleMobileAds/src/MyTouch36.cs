/*
 * Runs one touch-driven puzzle level. A single touch picks an object by raycast and either drags a
 * piece or pans the board within bounds set by the zoom level, and two or more touches suspend
 * dragging. A piece's path is recorded while NewRay.flag is off, and on release the piece is
 * snapped to whole units or stepped back along that path. Six frames after each release, Join
 * refreshes the readiness flags from ForJoin36 and reparents every group that qualifies. Once all
 * seven group flags are cleared, it plays the success effects, recentres the assembled shape and
 * starts the 180-frame countdown to the level-complete animation.
 */
using UnityEngine;

public class MyTouch36 : MonoBehaviour {
	
	//For Join
	public static bool dha,was,osl,amm,pari,teh,lon;
	/// <summary>
	/// Readiness flags written by JoiningFlag. Group was needs FsR, FiR, FgR and Fo1R all true at
	/// once, and every other group needs one flag.
	/// </summary>
	private bool FhR,FsR,FiR,FgR,Fo1R,Fs2R,Fa3D,Fh1D,FnD,FmD;
	/// <summary>
	/// Index of the last entry in pos that ObjEnded may step back to. It follows i while recording
	/// and is reset to -1 when a touch begins on a piece.
	/// </summary>
	private int j;
	/// <summary>
	/// Lets the success block in Join run only once.
	/// </summary>
	private bool music;
    //End for Join

	private int i = -1;
	/// <summary>
	/// Trail of distinct positions a dragged piece passed through, written by ObjMove and read back
	/// by ObjEnded.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
    /// <summary>
    /// The connect sound plays only while count is below this, so for the first six joins.
    /// </summary>
    private int w1=7;
	Transform t;



	/// <summary>
	/// Cleared as soon as two fingers are down and set again only when all fingers lift, so a pinch
	/// that drops to one finger does not start a drag.
	/// </summary>
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
    private float dist;


	/// <summary>
	/// Finds scene objects by name, and a missing name leaves a null that throws on the next member
	/// access. It then hides the four end particle emitters and resets every flag and counter for a
	/// fresh level.
	/// </summary>
	void Start () {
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
		dha = was = osl = amm = pari = teh = lon = true;
		FhR = FsR = FiR = FgR = Fo1R = Fs2R = Fa3D = Fh1D = FnD = FmD = false;
		music = true;
		// Level index, used in the analytics event logged when the level is completed.
		lno = Application.loadedLevel;
		print (lno);

		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;

		count = 0;
		mov = true;
		light.SetBool("on", false);
		over = false;
		timer = 0;
		work = true;
		
	}

	//User defined functions


	public static bool over,work;
	private int timer;
    public Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	private int wait;
	private bool w;

	public AudioClip connect;
	public AudioClip success;
	
	private GameObject back,hcoin,bulb,rajmudra;
	private int lno;
	private int coin;

	void Update () {

		// Awards coins only when the stored LevelCount is not past the current level. For example,
		// with loadedLevel 4 and LevelCount 4, coins rise by 5 and LevelCount becomes 5, and a
		// replay with LevelCount 5 adds nothing. The request flag is cleared either way.
		if(soldavik_demo.incr_coin){
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel){
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go =true;
			}
			soldavik_demo.incr_coin = false;
		}

		// w is set when a touch ends, at the bottom of Update. wait reaches 6 on the sixth frame
		// after that, so Join runs then and the counter resets.
		if(w){
			wait++;
		}
		if(wait>5){
			Join();
			wait = 0;
			w = false;
		}

		if(over){
			timer++;
		}
		// timer is never reset, so after 180 frames this branch runs again on every later frame
		// and sets the animator bool and onhit.isadd each time.
		if(timer>180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd = true;
		}
		//Getting touch component

		int x = Input.touchCount;
		if(x == 0){
			mov = true;
		}
		if(x >=2){
			mov = false;
		}

		// All groups are joined, so the level is solved and touches are no longer processed.
		if(dha == false && was == false && osl == false && amm == false && pari == false && teh == false &&lon == false){
		}
		else{

			// Dragging needs exactly one touch, no multi-touch since the fingers last lifted, and
			// an unfinished level.
			if(mov && work){
				if (x == 1) {
						
					Touch touch = Input.GetTouch (0);
					
					//when touch starts		
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit rayhit;
						g = null;
						if(Physics.Raycast(ray, out rayhit)){
							g = rayhit.collider.gameObject;
							// These collider names are never dragged as pieces, and Plane is
							// handled by its own branch below.
							if(g.name!="Plane"
								&& g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" &&g.name!="levels"
								&& g.name!="next" && g.name!="replay"&& g.name!="play"){
								// The drag acts on the parent of the hit collider, not on the
								// collider's own object.
								t = g.transform.parent;
								i = j = -1;
								print(t.name);

								//Act like pagination
								if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"||
								   t.name=="Coins" || t.name=="Hint" || t.name=="ref"||t.name=="loading"){
									t.position = new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else{
									t.position = new Vector3(t.position.x,t.position.y,-2);
									ObjBegan(t);
								}
							}


							//for plane	
							if(g.name=="Plane"){
								t = g.transform.parent;
								ObjBegan(t);
							}

						}
					}

					//when touch is in progress
					if (g != null && touch.phase == TouchPhase.Moved) {
						
						if(g.name!="Plane" && g.name!="L" &&  g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"
						   && g.name!="next" && g.name!="replay"&& g.name!="play"){

							//Act like pagination
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"||
							   t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
						}

						if(g.name=="Plane"){
							ObjMove(t);
						}
					}
					
					//when touch is stationary
					if (g != null && touch.phase == TouchPhase.Stationary) {

						if(g.name!="Plane" && g.name!="L" &&  g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"
						   && g.name!="next" && g.name!="replay"&& g.name!="play"){

							//Act like pagination
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"||
							   t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjMove(t);
							}
						}

						if(g.name=="Plane"){
							ObjMove(t);
						}
					}

					
					//when touch completes
					if (g != null && touch.phase == TouchPhase.Ended) {

						if(g.name!="Plane" && g.name!="L" &&  g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels"
						   && g.name!="next" && g.name!="replay"&& g.name!="play"){
							//Act like pagination
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name=="Camera" || t.name=="Question"||
							   t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading"){
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else{
								t.position = new Vector3(t.position.x,t.position.y,-2);
								ObjEnded(t);
							}
						}
						if(g.name=="Plane"){
							ObjEnded(t);
						}
						w = true;
					}

				}
			}


		}

		

	}

	/// <summary>
	/// Stores the start position and the offset from the touch point, projected at the object's
	/// screen depth, so the object keeps its grip point. For example, a piece at (3,2) touched at
	/// world (2.5,2) gets offset (0.5,0), and a finger at (4,1) then puts it at (4.5,1).
	/// </summary>
	void ObjBegan(Transform t1){

		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
		if(t1.name!="GameObject"){
		}
	}

	/// <summary>
	/// Moves t1 to the finger position plus offset. When t1 is GameObject, each band of
	/// camera.orthographicSize clamps x and y to a range that widens as the size shrinks: size 12.5
	/// gives ±3 on both axes, and size 8.5 gives ±5 on x and ±7 on y. A size above 15 or below 8
	/// matches no band, so the board does not move.
	/// </summary>
	void ObjMove(Transform t1){

		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		if(t1.name == "GameObject"){
			// In this band both limits are zero, so the board is pinned at the origin.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f){
				if(curPosition.x>0){
					curPosition.x = 0;
				}
				if(curPosition.x<-0){
					curPosition.x = -0;
				}
				if(curPosition.y>0){
					curPosition.y = 0;
				}
				if(curPosition.y<-0){
					curPosition.y = -0;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f ){
				if(curPosition.x>1){
					curPosition.x = 1;
				}
				if(curPosition.x<-1){
					curPosition.x = -1;
				}
				if(curPosition.y>1){
					curPosition.y = 1;
				}
				if(curPosition.y<-1){
					curPosition.y = -1;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14){
				if(curPosition.x>2){
					curPosition.x = 2;
				}
				if(curPosition.x<-2){
					curPosition.x = -2;
				}
				if(curPosition.y>2){
					curPosition.y = 2;
				}
				if(curPosition.y<-2){
					curPosition.y = -2;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13){
				if(curPosition.x>3){
					curPosition.x = 3;
				}
				if(curPosition.x<-3){
					curPosition.x = -3;
				}
				if(curPosition.y>3){
					curPosition.y = 3;
				}
				if(curPosition.y<-3){
					curPosition.y = -3;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12){
				if(curPosition.x>3){
					curPosition.x = 3;
				}
				if(curPosition.x<-3){
					curPosition.x = -3;
				}
				if(curPosition.y>4){
					curPosition.y = 4;
				}
				if(curPosition.y<-4){
					curPosition.y = -4;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11){
				if(curPosition.x>4){
					curPosition.x = 4;
				}
				if(curPosition.x<-4){
					curPosition.x = -4;
				}
				if(curPosition.y>5){
					curPosition.y = 5;
				}
				if(curPosition.y<-5){
					curPosition.y = -5;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10){
				if(curPosition.x>4){
					curPosition.x = 4;
				}
				if(curPosition.x<-4){
					curPosition.x = -4;
				}
				if(curPosition.y>6){
					curPosition.y = 6;
				}
				if(curPosition.y<-6){
					curPosition.y = -6;
				}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9){
				if(curPosition.x>5){
					curPosition.x = 5;
				}
				if(curPosition.x<-5){
					curPosition.x = -5;
				}
				if(curPosition.y>7){
					curPosition.y = 7;
				}
				if(curPosition.y<-7){
					curPosition.y = -7;
				}
				t1.position = curPosition;
			}
		}

		else{
			// Pieces follow the finger without limits. While NewRay.flag is off, each new distinct
			// position is appended to pos, and once the flag turns on, recording stops with j on
			// the last entry.
			t1.position = curPosition;

			if(!NewRay.flag){
				if(i == -1){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else{
					if(t1.position!=TempPos){
						i++;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
				}
				j = i;
			}
			// Rechecks readiness on every move, so the flags match where the piece is now.
			JoiningFlag();
		}

	}
	
	/// <summary>
	/// The board is snapped to whole-unit x and y. A piece always ends at z = -1. With NewRay.flag
	/// off it lands on its rounded position. With the flag on it goes back up to two recorded
	/// steps: j = 3 puts it at rounded pos[1], and j = 1 reaches -1 and returns it to scanPos. With
	/// j already -1 it returns to TempPos.
	/// </summary>
	void ObjEnded(Transform t1){
		
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);

		if(t1.name == "GameObject"){
			t1.position = new Vector3(x,y,t1.position.z);
		}

		if(t1.name != "GameObject")
        {
			if(NewRay.flag){
				if(j==-1){
					t1.position = TempPos;
				}
				else{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else{
				t1.position = new Vector3(x,y,-2);				
			}
            if (NewRay.flag)
            {
                if (j == -1)
                {
                    t1.position = new Vector3(TempPos.x, TempPos.y, -1);
                    NewRay.doray = false;
                }
                else
                {
                    j--;
                    t1.position = j==-1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);

					//Added
					if(NewRay.flag){
						if(j==-1){
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
						}
						else{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}

                    NewRay.doray = false;
                }
            }
            else
            {
                t1.position = new Vector3(t1.position.x, t.position.y, -1);
                NewRay.doray = false;
            }
		}
	}

	/// <summary>
	/// Refreshes the flags, then handles each group whose flag is still set and whose readiness
	/// holds. For each, it counts the join, may play the connect sound, moves the hit side's
	/// descendants under the parent of ForJoin36's M transform, and clears the group flag.
	/// </summary>
	void Join(){
		Transform mytranform = plane;
		JoiningFlag ();
		JoiningFlag ();

		if(dha && FhR){
		  count++;
		  if(count<w1){
		  audio.clip = connect;
		  audio.Play();
		  }
		  mytranform = ForJoin36.MhR.parent;
		  // GetComponentsInChildren includes the root, which the name check skips. Each visited
		  // child detaches its own children before moving, and the array is fetched before any
		  // change, so every descendant is reparented one by one and the subtree is flattened.
		  Transform[] hitChild = ForJoin36.HhR.transform.GetComponentsInChildren<Transform>();
		  foreach(Transform t in hitChild){
			if(t.name != ForJoin36.HhR.transform.name){
				t.DetachChildren();
				t.parent = mytranform;
				if(t.tag == "Run"){
					t.renderer.enabled = true;
				}
			}			
		  }
		  dha = false;
		}

		// This group joins four hit pieces under one parent, and all four readiness flags must
		// hold in the same call.
		if(was && FsR && FiR && FgR && Fo1R){
           count++;
		   if(count<w1){
		   audio.clip = connect;
		   audio.Play();
		   }
			mytranform = ForJoin36.MsR.parent;
          	
			Transform[] hitChild = ForJoin36.HsR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.HsR.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}	
			hitChild = ForJoin36.HiR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.HiR.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}	
			hitChild = ForJoin36.HgR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.HgR.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}	
			hitChild = ForJoin36.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.Ho1R.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}	
			was = false;
		}

		if(osl && Fs2R){
           count++;
		   if(count<w1){
		   audio.clip = connect;
		   audio.Play();
		   }
			mytranform = ForJoin36.Ms2R.parent;
			Transform[] hitChild = ForJoin36.Hs2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.Hs2R.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}
			osl = false;
		}
		if(pari && Fa3D){
		  count++;
		  if(count<w1){
		  audio.clip = connect;
		  audio.Play();
		  }
			mytranform = ForJoin36.Ma3D.parent;
			Transform[] hitChild = ForJoin36.Ha3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.Ha3D.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}
			pari = false;
		}
		if(teh && Fh1D){
		  count++;
		  if(count<w1){
		  audio.clip = connect;
		  audio.Play();
		  }
			mytranform = ForJoin36.Mh1D.parent;
			Transform[] hitChild = ForJoin36.Hh1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.Hh1D.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}
			
			teh = false;
		}
		if(lon && FnD){
		  count++;
		  if(count<w1){
		  audio.clip = connect;
		  audio.Play();
		  }
			mytranform = ForJoin36.MnD.parent;
			Transform[] hitChild = ForJoin36.HnD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.HnD.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					if(t.tag == "Run"){
						t.renderer.enabled = true;
					}
				}			
			}
			lon = false;
		}

		if(amm && FmD){
		  count++;
		  if(count<w1){
		  audio.clip = connect;
		  audio.Play();
		  }
			mytranform = ForJoin36.MmD.parent;
			Transform[] hitChild = ForJoin36.HmD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != ForJoin36.HmD.transform.name){
					t.DetachChildren();
					t.parent = mytranform;
					// This group reveals children tagged RunU, where the others use Run.
					if(t.tag == "RunU"){
						t.renderer.enabled = true;
					}
				}			
			}
			amm = false;
		}

		// Reached once every group flag is false. music keeps this block from running a second
		// time.
		if(dha == false && was == false && osl == false && amm == false && pari == false && teh == false &&lon == false && music){

			print("done");

			// Disables zoom and hides or disables the back, hint and coin UI, so the finished view
			// cannot be changed.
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
			gameObject.GetComponent<BackClick>().enabled = false;
			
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

			// mytranform is the parent taken from the last group joined in this call, or plane if
			// none joined. All of its descendants except mid move under mid, which is then
			// centred.
			Transform[] hitChild = mytranform.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in hitChild){
				if(t.name != mid.name){
					t.DetachChildren();
					t.parent = mid;
				}
			}

			mid.position = new Vector3(0,0,mid.position.z);

			//OnWon happy
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0,0,plane.position.z);

			light.SetBool("on", true);
			over = true;

			levelno = Application.loadedLevel + 1;
			// Uses the same first-completion test as the coin award in Update before signalling
			// soldavik_demo.
			if(PlayerPrefs.GetInt("LevelCount")<= Application.loadedLevel){
					soldavik_demo.dowork = true;
			}
			//end success

			FlurryManager.logEvent("Level "+lno);
		}
	}

	//Function for get joining flag on touch return
	void JoiningFlag(){

		//Added
		if(pari)
		{
			// A group is ready only when ForJoin36's distance is below 0.6, the hit collider has
			// the expected name, and the x positions match exactly. Float equality is strict, so
			// 2.9999 against 3 does not count. While the group flag is false these flags are not
			// recomputed.
			if(ForJoin36.Da3D<0.6f && ForJoin36.Ha3D.collider.name=="r" ){
				if(ForJoin36.Ha3D.collider.transform.position.x == ForJoin36.Ma3D.position.x){
					Fa3D = true;
				}
				else{
					Fa3D = false;
				}
			}
			else{
				Fa3D = false;
			}
		}

		//Added
		if(teh)
		{
			if(ForJoin36.Dh1D<0.6f && ForJoin36.Hh1D.collider.name=="r1" ){
				if(ForJoin36.Hh1D.collider.transform.position.x == ForJoin36.Mh1D.position.x){
					Fh1D = true;
				}
				else{
					Fh1D = false;
				}
			}
			else{
				Fh1D = false;
			}
		}
		//Added
		if(lon)
		{
			if(ForJoin36.DnD<0.6f && ForJoin36.HnD.collider.name=="d1" ){
				if(ForJoin36.HnD.collider.transform.position.x == ForJoin36.MnD.position.x){
					FnD = true;
				}
				else{
					FnD = false;
				}
			}
			else{
				FnD = false;
			}
		}
		//Added
		if(amm)
		{
			if(ForJoin36.DmD<0.6f && ForJoin36.HmD.collider.name=="m1" ){
				if(ForJoin36.HmD.collider.transform.position.x == ForJoin36.MmD.position.x){
					FmD = true;
				}
				else{
					FmD = false;
				}
			}
			else{
				FmD = false;
			}
		}


		// The groups dha, was and osl compare y positions, where the four above compare x.
		if(dha)
		{
			if(ForJoin36.DhR<0.6f && ForJoin36.HhR.collider.name=="a"){
				if(ForJoin36.HhR.collider.transform.position.y == ForJoin36.MhR.position.y){
					FhR = true;
				}
				else{
					FhR = false;
				}
			}
			else{
				FhR = false;
			}
		}

		// All four pairs must pass on the same refresh for Join to connect this group.
		if(was){
			if(ForJoin36.DsR<0.6f && ForJoin36.HsR.collider.name=="h1"){
				if(ForJoin36.HsR.collider.transform.position.y == ForJoin36.MsR.position.y){
					FsR = true;
				}
				else{
					FsR = false;
				}
			}
			else{
				FsR = false;
			}

			if(ForJoin36.DiR<0.6f && ForJoin36.HiR.collider.name=="n"){
				if(ForJoin36.HiR.collider.transform.position.y == ForJoin36.MiR.position.y){
					FiR = true;
				}
				else{
					FiR = false;
				}
			}
			else{
				FiR = false;
			}
			
			if(ForJoin36.DgR<0.6f && ForJoin36.HgR.collider.name=="t1"){
				if(ForJoin36.HgR.collider.transform.position.y == ForJoin36.MgR.position.y){
					FgR = true;
				}
				else{
					FgR = false;
				}
			}
			else{
				FgR = false;
			}

			if(ForJoin36.Do1R<0.6f && ForJoin36.Ho1R.collider.name=="n1"){
				if(ForJoin36.Ho1R.collider.transform.position.y == ForJoin36.Mo1R.position.y){
					Fo1R = true;
				}
				else{
					Fo1R = false;
				}
			}
			else{
				Fo1R = false;
			}
		}

		// Same distance, collider name and exact-y test as above for the single pair of group osl.
		if(osl){
			if(ForJoin36.Ds2R<0.6f && ForJoin36.Hs2R.collider.name=="l1"){
				if(ForJoin36.Hs2R.collider.transform.position.y == ForJoin36.Ms2R.position.y){
					Fs2R = true;
				}
				else{
					Fs2R = false;
				}
			}
			else{
				Fs2R = false;
			}
		}
	}
}

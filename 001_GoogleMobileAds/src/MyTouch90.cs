/*
 * Drives one puzzle level: a single touch drags either a piece or the board named "GameObject", a
 * touch of two or more fingers suspends dragging, and a release snaps positions to whole numbers.
 * Each release starts a short frame delay, after which Join reads alignment flags that JoiningFlag
 * derives from ForJoin90's distances, collider names and positions, and reparents the pieces of
 * every fully aligned group under a shared parent. Seven static group flags start true, and each
 * one clears once its group is joined. When all are clear, input stops, a completion effect runs,
 * and 181 frames later the LevelComplete animator is switched on. Coins and progress live in
 * PlayerPrefs, and the totals are sent to a Parse table matched on the current user name.
 */
using UnityEngine;
using Parse;

[RequireComponent(typeof(AudioSource))]

public class MyTouch90 : MonoBehaviour
{
	/// <summary>
	/// Each group flag is true while that group is unjoined. Start resets all seven to true, Join
	/// clears one when it reparents that group's pieces, and Update ignores touches once every one
	/// is false. Being static, the values are shared by every instance of this class.
	/// </summary>
	public static bool hem;
	public static bool tol;
	public static bool kin;
	public static bool dic;
	public static bool sha;
	public static bool row;
	public static bool fau;
	/// <summary>
	/// Alignment flags, written by JoiningFlag and read by Join. Those it sets ending in R come
	/// from matching y coordinates, and those ending in D from matching x coordinates. A group
	/// joins only when all of its flags are true in the same Join call.
	/// </summary>
	bool Fe1R,FnR,FgR,Fl1R,Fi1R,FcR,Fe2R,FaR,FaD,Fe1D,FpD,Fa2D,FwD,FiD,FuD,Fk1D,Fn2D;
	/// <summary>
	/// i is the index of the last entry written to pos during the current drag, and j is the entry
	/// ObjEnded steps back from. -1 means nothing is recorded; both are reset to -1 when a Began
	/// touch lands on a draggable piece.
	/// </summary>
	int i=-1,j;
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	/// <summary>
	/// Limit for the connect sound. count is incremented before the test, so joins 1 to 6 play it
	/// and the seventh and later joins do not.
	/// </summary>
	int w1=7;
	/// <summary>
	/// History of the distinct positions a piece takes during one drag while NewRay.flag is false;
	/// i advances once per change of position.
	/// </summary>
	Vector3[] pos= new Vector3[5000];
	float l;
	Transform t;
	bool mov;

	/// <summary>
	/// over runs the frame countdown in Update after completion; work gates all drag handling and
	/// is cleared when that countdown finishes.
	/// </summary>
	public static bool over, work;
	int timer;
	ParticleEmitter p, p1, p2, p3;
	Animator light;
	public Transform mid;
	public static int levelno;
	Transform level,plane;
	int count;
	/// <summary>
	/// wait counts frames while w is set. A touch Ended sets w, and Update calls Join once wait
	/// passes 5.
	/// </summary>
	int wait;
	bool w;
	PinchZoom pinch;
	GameObject g;
	public AudioClip connect;
	public AudioClip success;
	float dist;
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// Scene index taken in Start; it is printed and used in the analytics event name.
	/// </summary>
	int lno;
	int coin;

	// Use this for initialization
	void Start ()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find ("hcoin");
		bulb=GameObject.Find ("bulb");
		rajmudra=GameObject.Find ("hrajmudra");
		// level is the LevelComplete transform whose Animator Update triggers; plane is the board
		// transform that drags move and Join recenters.
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();

		// The four completion particle emitters stay disabled and invisible until Join finishes
		// the last group.
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		
		// Every group starts unjoined and every alignment flag false; music guards the completion
		// block in Join so it runs once.
		sha=row=fau=dic=kin=tol=hem=true;
		Fe1R=FnR=FgR=Fl1R=Fi1R=FcR=Fe2R=FaD=Fe1D=FpD=Fa2D=FwD=FiD=FuD=Fk1D=Fn2D=false;
		music=true;
		
		lno = Application.loadedLevel;
		print (lno);
		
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
		
		light.SetBool("on", false);
		
		over=false;
		timer=0;
		work=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Coin award, run once per setting of soldavik_demo.incr_coin, and paid only on a first
		// clear. LevelCount is stored as the scene index plus one, so at scene 3 with LevelCount 3
		// the coins rise by 5 and LevelCount becomes 4. A replay then finds 4 <= 3 false and
		// awards nothing. The flag is cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno=Application.loadedLevel+1;	
			
			coin=PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
			coin=coin+5;	

			PlayerPrefs.SetInt("LevelCount",levelno);
			PlayerPrefs.SetInt("coins",coin);

			PlayerPrefs.Save();
			level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}

		if(w)
		{
			wait++;
		}
		
		// Join runs on the sixth frame after a release, then the delay resets. A new release
		// during the wait sets w again without resetting wait.
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		
	// Completion countdown: Join sets over, and once timer passes 180 the countdown stops, drag
	// handling is switched off, and the LevelComplete animator's on parameter and onhit.isadd are
	// set.
	if(over)
		{
			timer++;
		}
		
		if(timer>180)
		{
			over=false;
			work=false;
			
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd=true;
		}
		
		int numOfTouches = Input.touchCount;
		
		// mov re-arms only when no finger is down, so after a pinch a leftover single finger
		// cannot start a drag until the screen is cleared.
		if (numOfTouches==0)
		{
			mov=true;
		}
		
		if (numOfTouches>=2)
		{
			mov=false;
		}
		
		// Once every group is joined, this component handles no further touches.
		if (!(hem || tol || kin || dic || sha || row || fau)) return;
		
		if (mov && work && numOfTouches == 1)
		{
			Touch touch1 = Input.GetTouch (0);
			// On Began, the ray's hit picks the drag target. A hit on "Plane" drags the Plane's
			// parent, and hits on "L", "B", "U", "R", "levels", "next", "replay" and "play" are
			// ignored. Any other hit drags its parent, unless that parent is one of the listed
			// interface objects, whose position is left as it is.
			if (touch1.phase == TouchPhase.Began)
			{
				Ray ray;
				RaycastHit hit;
				ray = Camera.main.ScreenPointToRay(touch1.position);

				g = null;
				if(Physics.Raycast(ray,out hit))
				{
					g = hit.collider.gameObject;
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						t = g.transform.parent;
						i=j=-1;
					    print(t.name);

				if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
				{
					 t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else
				{
						// Held pieces sit at z = -2; ObjEnded leaves them at z = -1 after release.
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjBegan(t);
				
				}
					}
					if(g.name=="Plane")
					{
						 t = g.transform.parent;
						 ObjBegan(t);
					}
				}
			}
			
			if (g != null && touch1.phase == TouchPhase.Moved)
			{
				// Move, Stationary and Ended reuse g and t from Began. They act only when a Began
				// hit on this same touch has set g.
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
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
	
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
			}
			
			// Stationary is handled like Moved, so ObjMove keeps applying the clamp and refreshing
			// JoiningFlag while the finger rests.
			if (g != null && touch1.phase == TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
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
					if(g.name=="Plane")
					{
						ObjMove(t);
					}
			}
			
			if (g != null && touch1.phase == TouchPhase.Ended)
			{
				
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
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
					if(g.name=="Plane")
					{
						ObjEnded(t);
					}
					
				// Any release that began on a hit starts the Join delay, including hits on the
				// ignored names.
				w=true;
			}
		}
	}
	
	/// <summary>
	/// Stores the start position, its screen depth and the offset from the touch's world point to
	/// the object, so ObjMove can place the object relative to the finger without a jump. TempPos
	/// starts as the start position for the history kept in ObjMove.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	
	void ObjMove(Transform t1)
	{
		// The touch is projected at the depth found in ObjBegan and the stored offset is
		// re-applied, so the grabbed point stays under the finger.
		Vector3 touchScreenPos = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (touchScreenPos)+offset;
		
		// The board is clamped to a box whose half-size depends on the zoom of the camera on this
		// object. The limit is 0 for sizes above 14.4 up to 15, then 1, 2 and 3 on both axes.
		// Below that it is x 3 with y 4, x 4 with y 5, x 4 with y 6, and x 5 with y 7 as the size
		// falls to 8. For example, size 12.5 lies in [12, 13), so a target of (5, -1) becomes (3,
		// -1). A size outside 8 to 15 matches no band, and the board stays put.
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f)
			{
				if(curPosition.x>0f)
				{
					curPosition.x=0f;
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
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
				t1.position=curPosition;
			}
			
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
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
				t1.position=curPosition;
			}
		}
		
		else
		{
			// Pieces follow the finger without limits. While NewRay.flag is false, each new
			// position is appended to pos (the first call always records one), and j follows i, so
			// pos[j] is the last position seen with the flag false. JoiningFlag then refreshes the
			// alignment flags during the drag.
			t1.position = curPosition;
			
			
			if(!NewRay.flag)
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
	
	/// <summary>
	/// Mathf.Round sends halves to the even number, so 2.5 gives 2 and 3.5 gives 4; the board is
	/// snapped on x and y at once.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float Ex=Mathf.Round(t1.position.x);
		float Ey=Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
		{
			t1.position =new Vector3(Ex,Ey,t1.position.z);
		}
		
		if(t1.name!="GameObject")
		{
			// For a piece, a false NewRay.flag at release snaps it to the rounded spot. A true
			// flag returns it to the rounded last recorded position, or to TempPos when nothing
			// was recorded.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position =TempPos;
				}
				else
				{
					t1.position =new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position =new Vector3(Ex,Ey,-2);
			}
			
			// Sets the final z to -1 and, with the flag true, steps back through the history. With
			// pos[0..3] recorded, j goes from 3 to 2 and, if the flag still reads true, from 2 to
			// 1, landing on rounded pos[1]. Once j reaches -1 it falls back to scanPos from
			// ObjBegan. NewRay.doray is cleared on every path.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position =new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);

					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position =new Vector3(scanPos.x,scanPos.y,-1);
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
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}

		}
		
	}

	/// <summary>
	/// Runs from Update after the release delay. JoiningFlag runs twice first, then each
	/// still-unjoined group whose flags are all true joins on its own, so several groups may join
	/// in one call. T1 starts as the board and ends as the parent of the last group joined here,
	/// which the completion block moves into mid.
	/// </summary>
	void Join()
	{
		Transform T1=plane;
		
		JoiningFlag();
		JoiningFlag();
		
		if(hem)
		{
			if(Fe1R)
			{
				if(FnR)
				{
					if(FgR)
					{
						// Joining a group: count and the capped sound, then every descendant of
						// each listed H object, except ones named like that object, moves under
						// the parent of the group's first M object. DetachChildren lifts
						// grandchildren out first, but they are still in the array and are
						// reparented too, so the group ends up flat under one parent. Children
						// tagged "Run" are made visible.
						count++;
						if(count<w1)
						{
							audio.clip = connect;
							audio.Play();
						}
						T1=ForJoin90.Me1R.parent;
						
						Transform[] cS= ForJoin90.He1R.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in cS) {
							if (child.name != ForJoin90.He1R.transform.name) {
								child.DetachChildren();
								child.parent = T1;
								if(child.tag=="Run")
								{
									child.renderer.enabled=true;
								}

							}
						}
						
						cS= ForJoin90.HnR.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in cS) {
							if (child.name != ForJoin90.HnR.transform.name) {
								child.DetachChildren();
								child.parent = T1;
								if(child.tag=="Run")
								{
									child.renderer.enabled=true;
								}

							}
						}
						
						cS= ForJoin90.HgR.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in cS) {
							if (child.name !=ForJoin90.HgR.transform.name) {
								child.DetachChildren();
								child.parent = T1;
								if(child.tag=="Run")
								{
									child.renderer.enabled=true;
								}

							}
						}
						hem=false;
					}
				}
			}
		}

		if(tol)
		{
			if(Fl1R)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T1=ForJoin90.Ml1R.parent;
				
				Transform[] cS= ForJoin90.Hl1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in cS) {
					if (child.name !=ForJoin90.Hl1R.transform.name) {
						child.DetachChildren();
						child.parent = T1;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}

					}
				}
				
				tol=false;
			}
		}
		
		if(kin)
		{	
			if(Fi1R)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				T1=ForJoin90.Mi1R.parent;
				
				Transform[] cS= ForJoin90.Hi1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in cS) {
					if (child.name !=ForJoin90.Hi1R.transform.name) {
						child.DetachChildren();
						child.parent = T1;
						if(child.tag=="Run")
						{
							child.renderer.enabled=true;
						}

					}
				}
				
				kin=false;
			}
		}
		
		if(dic)
		{	
			if(FcR)
			{
				if(Fe2R)
				{
					count++;
					if(count<w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					T1=ForJoin90.McR.parent;
					
					Transform[] cS= ForJoin90.HcR.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in cS) {
						if (child.name !=ForJoin90.HcR.transform.name) {
							child.DetachChildren();
							child.parent = T1;
							if(child.tag=="Run")
							{
								child.renderer.enabled=true;
							}

						}
					}
					
					cS= ForJoin90.He2R.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in cS) {
						if (child.name !=ForJoin90.He2R.transform.name) {
							child.DetachChildren();
							child.parent = T1;
							if(child.tag=="Run")
							{
								child.renderer.enabled=true;
							}

						}
					}	
					
					dic=false;
				}
			}
		}
		
		if(sha)
		{
			if(FaD)
			{
				if(Fe1D)
				{
					if(FpD)
					{
						if(Fa2D)
						{
							count++;
							if(count<w1)
							{
								audio.clip = connect;
								audio.Play();
							}
							T1=ForJoin90.MaD.parent;
							
							Transform[] cS= ForJoin90.HaD.transform.GetComponentsInChildren<Transform>();
							foreach (Transform child in cS) {
								if (child.name !=ForJoin90.HaD.transform.name) {
									child.DetachChildren();
									child.parent = T1;
									if(child.tag=="Run")
									{
										child.renderer.enabled=true;
									}
								}
							}
							
							cS= ForJoin90.He1D.transform.GetComponentsInChildren<Transform>();
							foreach (Transform child in cS) {
								if (child.name !=ForJoin90.He1D.transform.name) {
									child.DetachChildren();
									child.parent = T1;
									if(child.tag=="Run")
									{
										child.renderer.enabled=true;
									}

								}
							}
							
							cS= ForJoin90.HpD.transform.GetComponentsInChildren<Transform>();
							foreach (Transform child in cS) {
								if (child.name !=ForJoin90.HpD.transform.name) {
									child.DetachChildren();
									child.parent = T1;
									if(child.tag=="Run")
									{
										child.renderer.enabled=true;
									}

								}
							}
							
							cS= ForJoin90.Ha2D.transform.GetComponentsInChildren<Transform>();
							foreach (Transform child in cS) {
								if (child.name !=ForJoin90.Ha2D.transform.name) {
									child.DetachChildren();
									child.parent = T1;
									// This piece reveals children tagged "RunL" instead of "Run";
									// the row and fau groups likewise use "RunU" and "RunD" for
									// one piece each.
									if(child.tag=="RunL")
									{
										child.renderer.enabled=true;
									}

								}
							}
							
							sha=false;
						}
					}
				}
			}
		}
		
		if(row)
		{
			if(FwD)
			{
				if(FiD)
				{
					count++;
					if(count<w1)
					{
						audio.clip = connect;
						audio.Play();
					}
					T1=ForJoin90.MwD.parent;
					
					Transform[] cS= ForJoin90.HwD.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in cS) {
						if (child.name !=ForJoin90.HwD.transform.name) {
							child.DetachChildren();
							child.parent = T1;
							if(child.tag=="RunU")
							{
								child.renderer.enabled=true;
							}

						}
					}
					
					cS= ForJoin90.HiD.transform.GetComponentsInChildren<Transform>();
					foreach (Transform child in cS) {
						if (child.name !=ForJoin90.HiD.transform.name) {
							child.DetachChildren();
							child.parent = T1;
							if(child.tag=="Run")
							{
								child.renderer.enabled=true;
							}

						}
					}

					row=false;
				}
			}
		}
		
		if(fau)
		{
			if(FuD)
			{
				if(Fk1D)
				{
					if(Fn2D)
					{
						count++;
						if(count<w1)
						{
							audio.clip = connect;
							audio.Play();
						}
						T1=ForJoin90.MuD.parent;
						
						Transform[] cS= ForJoin90.HuD.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in cS) {
							if (child.name !=ForJoin90.HuD.transform.name) {
								child.DetachChildren();
								child.parent = T1;
								if(child.tag=="Run")
								{
									child.renderer.enabled=true;
								}

							}
						}
						
						cS= ForJoin90.Hk1D.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in cS) {
							if (child.name !=ForJoin90.Hk1D.transform.name) {
								child.DetachChildren();
								child.parent = T1;
								if(child.tag=="RunD")
								{
									child.renderer.enabled=true;
								}

							}
						}
						
						cS= ForJoin90.Hn2D.transform.GetComponentsInChildren<Transform>();
						foreach (Transform child in cS) {
							if (child.name !=ForJoin90.Hn2D.transform.name) {
								child.DetachChildren();
								child.parent = T1;
								if(child.tag=="Run")
								{
									child.renderer.enabled=true;
								}

							}
						}
						
						fau=false;
					}
				}
			}
		}

		// Completion, run once because music blocks re-entry. Pinch zoom, the back, coin, hint and
		// rajmudra objects and BackClick are disabled, the success clip and particles start, and
		// all of T1's descendants move under mid.
		if(!(hem || tol || kin || dic || sha || row || fau) && music)
		{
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
			
			GetComponent<BackClick>().enabled=false;
			
			audio.clip = success;
			audio.Play();
			
			
			p.enabled=true;
			p.renderer.enabled=true;
			
			p1.enabled=true;
			p1.renderer.enabled=true;
			
			p2.enabled=true;
			p2.renderer.enabled=true;
			
			p3.enabled=true;
			p3.renderer.enabled=true;

			Transform[] cS= T1.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in cS) {
				if (child.name !=mid.name) {
					child.DetachChildren();
					child.parent = mid;
				}
			}
			// Recentres the finished picture: mid and the board go to x = y = 0 and the zoom to
			// 12, which lies in the [12, 13) clamp band of ObjMove.
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			
			light.SetBool("on",true);
			
			// over starts Update's 181-frame countdown to the LevelComplete animation; levelno
			// becomes the next scene index.
			over=true;
			
			levelno=Application.loadedLevel+1;
			

				// Marks that a first-time clear is pending. Update awards the coins once
				// soldavik_demo.incr_coin is set.
				if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
						soldavik_demo.dowork = true;
						}
						
			FlurryManager.logEvent ("Level " + lno);
			
		   // The first row of UserDataTable whose user_name equals the current Parse user's name
		   // gets the coin and hint totals. Both are read from PlayerPrefs before the query
		   // starts, so coins that Update adds later are not in this upload.
		   var query = ParseObject.GetQuery("UserDataTable").
		                   WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		   int totalCoins = PlayerPrefs.GetInt("coins");
		   int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		   // The lambda's t is the query task, not the field t. Its Result is written, and
		   // SaveAsync is started without waiting on it.
		   query.FirstAsync().ContinueWith(t =>
		   {
				var data = t.Result;
				
				data["total_coin_count"]=totalCoins;
				data["total_hint_used_count"]=totalHints;

				data.SaveAsync();
		   });
			

		}
	}
	
	/// <summary>
	/// Refreshes flags for unjoined groups only; flags of joined groups keep their last values. A
	/// flag is true only when ForJoin90's distance for that piece is below 0.6, the H object's
	/// collider has the expected name, and the collider's coordinate exactly equals the matching M
	/// transform's. For example, distance 0.4 with the right name but x 3 against 2 gives false.
	/// The whole-number snapping in ObjEnded makes exact float matches reachable.
	/// </summary>
	void JoiningFlag()
	{
		if(sha)
		{
			if(ForJoin90.DaD<0.6f && ForJoin90.HaD.collider.name=="k")
			{
				if(ForJoin90.HaD.collider.transform.position.x==ForJoin90.MaD.position.x)
				{
					FaD=true;
				}
				else
				{
					FaD=false;
				}
			}
			else
			{
				FaD=false;
			}
			
			if(ForJoin90.De1D<0.6f && ForJoin90.He1D.collider.name=="s1")
			{
				if(ForJoin90.He1D.collider.transform.position.x==ForJoin90.Me1D.position.x)
				{
					Fe1D=true;
				}
				else
				{
					Fe1D=false;
				}
			}
			else
			{
				Fe1D=false;
			}
			
			if(ForJoin90.DpD<0.6f && ForJoin90.HpD.collider.name=="e")
			{
				if(ForJoin90.HpD.collider.transform.position.x==ForJoin90.MpD.position.x)
				{
					FpD=true;
				}
				else
				{
					FpD=false;
				}
			}
			else
			{
				FpD=false;
			}
			
			if(ForJoin90.Da2D<0.6f && ForJoin90.Ha2D.collider.name=="r1")
			{
				if(ForJoin90.Ha2D.collider.transform.position.x==ForJoin90.Ma2D.position.x)
				{
					Fa2D=true;
				}
				else
				{
					Fa2D=false;
				}
			}
			else
			{
				Fa2D=false;
			}
		}
		
		if(row)
		{
		    if(ForJoin90.DwD<0.6f && ForJoin90.HwD.collider.name=="l")
			{
				if(ForJoin90.HwD.collider.transform.position.x==ForJoin90.MwD.position.x)
				{
					FwD=true;
				}
				else
				{
					FwD=false;
				}
			}
			else
			{
				FwD=false;
			}
			
			if(ForJoin90.DiD<0.6f && ForJoin90.HiD.collider.name=="n1")
			{
				if(ForJoin90.HiD.collider.transform.position.x==ForJoin90.MiD.position.x)
				{
					FiD=true;
				}
				else
				{
					FiD=false;
				}
			}
			else
			{
				FiD=false;
			}
			
		}
		
		if(fau)
		{
			if(ForJoin90.DuD<0.6f && ForJoin90.HuD.collider.name=="l1")
			{
				if(ForJoin90.HuD.collider.transform.position.x==ForJoin90.MuD.position.x)
				{
					FuD=true;
				}
				else
				{
					FuD=false;
				}
			}
			else
			{
				FuD=false;
			}
			
			 if(ForJoin90.Dk1D<0.6f && ForJoin90.Hk1D.collider.name=="n2")
			{
				if(ForJoin90.Hk1D.collider.transform.position.x==ForJoin90.Mk1D.position.x)
				{
					Fk1D=true;
				}
				else
				{
					Fk1D=false;
				}
			}
			else
			{
				Fk1D=false;
			}
			
			if(ForJoin90.Dn2D<0.6f && ForJoin90.Hn2D.collider.name=="e3")
			{
				if(ForJoin90.Hn2D.collider.transform.position.x==ForJoin90.Mn2D.position.x)
				{
					Fn2D=true;
				}
				else
				{
					Fn2D=false;
				}
			}
			else
			{
				Fn2D=false;
			}
		}
		
		// The hem, tol, kin and dic groups compare y coordinates, unlike the x comparisons above.
		if(hem)
		{
			if(ForJoin90.De1R<0.6f && ForJoin90.He1R.collider.name=="m")
			{
				if(ForJoin90.He1R.collider.transform.position.y==ForJoin90.Me1R.position.y)
				{
					Fe1R=true;
				}
				else
				{
					Fe1R=false;
				}
			}
			else
			{
				Fe1R=false;
			}
			
			if(ForJoin90.DnR<0.6f && ForJoin90.HnR.collider.name=="g")
			{
				if(ForJoin90.HnR.collider.transform.position.y==ForJoin90.MnR.position.y)
				{
					FnR=true;
				}
				else
				{
					FnR=false;
				}
			}
			else
			{
				FnR=false;
			}
			
			if(ForJoin90.DgR<0.6f && ForJoin90.HgR.collider.name=="w1")
			{
				if(ForJoin90.HgR.collider.transform.position.y==ForJoin90.MgR.position.y)
				{
					FgR=true;
				}
				else
				{
					FgR=false;
				}
			}
			else
			{
				FgR=false;
			}
			
		}
		
		if(tol)
		{
			if(ForJoin90.Dl1R<0.6f && ForJoin90.Hl1R.collider.name=="s2")
			{
				if(ForJoin90.Hl1R.collider.transform.position.y==ForJoin90.Ml1R.position.y)
				{
					Fl1R=true;
				}
				else
				{
					Fl1R=false;
				}
			}
			else
			{
				Fl1R=false;
			}
		}
		
		if(kin)
		{
			if(ForJoin90.Di1R<0.6f && ForJoin90.Hi1R.collider.name=="n2")
			{
					if(ForJoin90.Hi1R.collider.transform.position.y==ForJoin90.Mi1R.position.y)
				{
					Fi1R=true;
				}
				else
				{
					Fi1R=false;
				}
			}
			else
			{
				Fi1R=false;
			}
		}
		
		if(dic)
		{
			if(ForJoin90.DcR<0.6f && ForJoin90.HcR.collider.name=="k3")
			{
				if(ForJoin90.HcR.collider.transform.position.y==ForJoin90.McR.position.y)
				{
					FcR=true;
				}
				else
				{
					FcR=false;
				}
			}
			else
			{
				FcR=false;
			}
			
			if(ForJoin90.De2R<0.6f && ForJoin90.He2R.collider.name=="n3")
			{
				if(ForJoin90.He2R.collider.transform.position.y==ForJoin90.Me2R.position.y)
				{
					Fe2R=true;
				}
				else
				{
					Fe2R=false;
				}
			}
			else
			{
				Fe2R=false;
			}
		}
	}
}

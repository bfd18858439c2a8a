/*
 * Runs one drag-and-join puzzle level. Update reads a single touch, raycasts to pick a piece's
 * parent or the hint plane, and sends the touch phases to ObjBegan, ObjMove and ObjEnded, which
 * drag the object, record its path and snap it to whole units on release. A few frames after each
 * release, Join uses JoiningFlag to test each of six groups against ForJoin113 values and
 * reparents each group that fits, once. When all six group flags are false, Join runs the
 * completion sequence, saves progress to a Parse table, and starts a 180-frame timer after which
 * Update shows the LevelComplete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch113 : MonoBehaviour
{
	/// <summary>
	/// Each group flag stays true until Join merges that group. When all six are false the level is
	/// solved, and Update then ignores touch.
	/// </summary>
	public static bool iph;
	public static bool nok;
	public static bool pan;
	public static bool htc;
	public static bool sam;
	public static bool mot;
	
	/// <summary>
	/// Fit flags recomputed by JoiningFlag. Join reads them, and each group needs all of its own
	/// flags true before it merges.
	/// </summary>
	bool Fp1R, Fo3R, Fo2R, FnR, Fs1R, Fn1R;
	bool FhD, FmD, FuD;
	bool FtD, Fo2D;
	/// <summary>
	/// Index of the last entry written to pos. A value of -1 means nothing has been recorded for
	/// the current drag, and touch Began resets it.
	/// </summary>
	int i=-1;
	/// <summary>
	/// The connect sound plays only while count is below 6, so only the first five merges play it.
	/// </summary>
	int w1=6;
	int j;
	public static int levelno;
	bool music;
	int count;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	
	Vector3 TempPos;
	/// <summary>
	/// Path of distinct positions a piece reaches during one drag while NewRay.flag is false.
	/// ObjEnded steps back through it.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	Vector3 q;
	
	Vector3 Border;
	float l;
	
	Transform t;
	bool mov;
	
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	/// <summary>
	/// The wait counter and the w flag delay Join until the sixth frame after a touch ends.
	/// </summary>
	int wait;
	bool w;
	
	float dist;

	/// <summary>
	/// Join sets over on completion. Update then counts frames in timer and, past 180, shows
	/// LevelComplete and clears work.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public AudioClip connect, success;

	GameObject back,hcoin,bulb;
	GameObject rajmudra;
	int lno;
	int coin;

	/// <summary>
	/// Caches scene objects by name, hides the four end-of-level particle emitters and resets the
	/// per-level state.
	/// </summary>
	void Start ()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
        bulb = GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");



		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();	//hint plane
		
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// All six groups start unmerged and every fit flag starts false.
		mot=sam=htc=pan=nok=iph=true;
		Fp1R=Fo3R=Fo2R=FnR=Fs1R=Fn1R=FhD=FmD=FuD=FtD=Fo2D=false;
		music=true;

		// lno is the loaded level index, which Join uses in the analytics event name.
		lno = Application.loadedLevel;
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
		light.SetBool("on", false);

		over=false;
		timer=0;

		work = true;
    }
	
	void Update ()
	{ 
		// The coin reward runs once per incr_coin signal and is granted only for a level not yet
		// completed. For example, on level index 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4. Replaying index 2 afterwards gives nothing. The signal is cleared
		// either way.
		if (soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}



		if(w)
			wait++;
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}



		// timer keeps counting only while over is set.
		if(over)
			timer++;
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}



		// Once two or more fingers touch, dragging stays off until every finger lifts (len 0).
		// Lifting one of two fingers does not resume it.
		int len=Input.touchCount;
		if (len==0)
			mov=true;		//movement is true until 2 fingers are touched
				
		if(len>=2)
			mov=false;		//and if 2 or more fingers are touched movement is false
		
		// After all groups are merged, touch input is ignored.
		if(!iph && !nok && !pan && !htc && !sam && !mot)
		{
		}
		
		else if(mov && work && len==1)
		{
			Touch touch = Input.GetTouch (0);

			if (touch.phase==TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// g is cleared at each Began, so the later phases do nothing when the touch
				// started on empty space.
				g=null;
				if(Physics.Raycast(ray,out hit))
				{
					g=hit.collider.gameObject;
					
					// Pieces are moved through the hit collider's parent t. The Plane, the border
					// names and the button names are not dragged by this branch.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						t=g.transform.parent;
						i=j=-1;
						print(t.name);
						// Parents with these names are left where they are. Any other parent is
						// held at z -2 while dragged, and ObjEnded sets it to -1 on release.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref"  || t.name=="loading")
							t.position=new Vector3(t.position.x, t.position.y,t.position.z);
						
						else
						{
							t.position=new Vector3(t.position.x, t.position.y,-2);
							ObjBegan(t);
						}
					}
					
					// Hitting Plane drags its parent, which ObjMove recognises by the name
					// GameObject.
					if(g.name=="Plane")		//hint plane
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// Moved and Stationary both call ObjMove, so the object keeps tracking the finger
			// through the offset taken at Began.
			if (g!=null && touch.phase==TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref"  || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				
				if(g.name=="Plane")	//hint plane
				{
					ObjMove(t);
				}
			}
			
			if (g!=null && touch.phase==TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref"  || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				
				if(g.name=="Plane")	//hint plane
				{
					ObjMove(t);
				}
			}
			
			if (g!=null && touch.phase==TouchPhase.Ended)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref"  || t.name=="loading")
						t.position=new Vector3(t.position.x, t.position.y,t.position.z);
					
					
					else
					{
						t.position=new Vector3(t.position.x, t.position.y,-2f);
						ObjEnded(t);
					}
				}
				
				if(g.name=="Plane")	//hint plane
				{
					ObjEnded(t);
				}

				// Schedules Join a few frames after the drop.
				w=true;
			}
		}
	}
	
	/// <summary>
	/// Stores the offset between the object and the touch point, projected at the object's screen
	/// depth, so the object does not jump to the finger. scanPos keeps the start of the drag for
	/// ObjEnded.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		
		TempPos=t1.position;
		
		if(t1.name!="GameObject")
		{
		}
	}
	
	/// <summary>
	/// Moves the object to the finger plus the offset. The hint plane is clamped by zoom level, and
	/// pieces record their path and refresh the fit flags.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 mousePos=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 worldpos=Camera.main.ScreenToWorldPoint(mousePos)+offset;
		
		if(t1.name=="GameObject")
		{
			// Clamp limits shrink as orthographicSize grows: (14.4,15] pins x and y to 0,
			// [14,14.4] allows ±1, and so on down to [8,9) at x ±5, y ±7. For example, at size
			// 10.5 a target of (6,-2) becomes (4,-2). Outside 8 to 15 the plane is not moved.
			if(this.camera.orthographicSize>14.4 && this.camera.orthographicSize<=15f)
			{
				if(worldpos.x>0)
					worldpos.x=0;
				if(worldpos.x<-0)
					worldpos.x=-0;
				
				if(worldpos.y>0)
					worldpos.y=0;
				if(worldpos.y<-0)
					worldpos.y=-0;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=14 && this.camera.orthographicSize<=14.4)
			{
				if(worldpos.x>1f)
					worldpos.x=1f;
				if(worldpos.x<-1)
					worldpos.x=-1f;
				
				if(worldpos.y>1f)
					worldpos.y=1f;
				if(worldpos.y<-1)
					worldpos.y=-1f;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=13 && this.camera.orthographicSize<14)
			{
				if(worldpos.x>2)
					worldpos.x=2;
				if(worldpos.x<-2)
					worldpos.x=-2;
				
				if(worldpos.y>2)
					worldpos.y=2;
				if(worldpos.y<-2)
					worldpos.y=-2;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=12 && this.camera.orthographicSize<13)
			{
				if(worldpos.x>3)
					worldpos.x=3f;
				if(worldpos.x<-3)
					worldpos.x=-3;
				
				if(worldpos.y>3)
					worldpos.y=3;
				if(worldpos.y<-3)
					worldpos.y=-3;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=11 && this.camera.orthographicSize<12)
			{
				if(worldpos.x>3)
					worldpos.x=3;
				if(worldpos.x<-3)
					worldpos.x=-3;
				
				if(worldpos.y>4)
					worldpos.y=4;
				if(worldpos.y<-4)
					worldpos.y=-4;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=10 && this.camera.orthographicSize<11)
			{
				if(worldpos.x>4)
					worldpos.x=4;
				if(worldpos.x<-4)
					worldpos.x=-4;
				
				if(worldpos.y>5)
					worldpos.y=5;
				if(worldpos.y<-5)
					worldpos.y=-5;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=9 && this.camera.orthographicSize<10)
			{
				if(worldpos.x>4)
					worldpos.x=4;
				if(worldpos.x<-4)
					worldpos.x=-4;
				
				if(worldpos.y>6)
					worldpos.y=6;
				if(worldpos.y<-6)
					worldpos.y=-6;
				
				t1.position=worldpos;
			}
			
			if(this.camera.orthographicSize>=8 && this.camera.orthographicSize<9)
			{
				if(worldpos.x>5)
					worldpos.x=5;
				if(worldpos.x<-5)
					worldpos.x=-5;
				
				if(worldpos.y>7)
					worldpos.y=7;
				if(worldpos.y<-7)
					worldpos.y=-7;
				
				t1.position=worldpos;
			}
		}
		else
		{
			// Pieces follow the finger without clamping.
			t1.position=worldpos;
			
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows i. For example, a drag through A, B and C gives i = j = 2. If the flag
			// becomes true at D, D is not recorded and j stays at 2.
			if(NewRay.flag==false)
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

			// Keeps the fit flags current while the piece moves.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps on release. The hint plane rounds x and y to whole units. A piece rounds in place when
	/// NewRay.flag is false, and otherwise steps back along pos and finally rests at z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);

		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(x,y,t1.position.z);
		}
		
		if(t1.name!="GameObject")
		{
			if(NewRay.flag)
			{
				// j is -1 when no path was recorded, so the piece returns to TempPos, its position
				// at Began.
				if(j==-1)
				{
					t1.position=TempPos;
				}
				
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			
			else
			{
				t1.position=new Vector3(x,y,-2);
					
			}
			
			
			
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x, TempPos.y, -1f);
					
					NewRay.doray=false;
				}
				else
				{
					// Steps back one more recorded point. For example, with j at 2 the piece ends
					// at rounded pos[1], or at pos[0] if the flag is still set at the next check.
					// Stepping past index 0 falls back to scanPos.
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1f);
					
					if(NewRay.flag)	//if elem collided twice
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x, scanPos.y, -1f);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -1f);
						}
					}
					
					NewRay.doray=false;
				}
			}
			else
			{
				t1.position=new Vector3(t1.position.x, t.position.y,-1f);
				
				// Every release branch clears NewRay.doray.
				NewRay.doray=false;
			}
		}
	}
	
	
	/// <summary>
	/// Merges every group whose fit flags are all true. Each merge reparents that group's objects
	/// under the parent of its matching M transform. parent starts as plane and ends up as the
	/// parent of the last group merged in this call, in the order iph, nok, pan, htc, sam, mot.
	/// </summary>
	void Join()
	{
		Transform parent=plane;		//setting parent

		// JoiningFlag runs twice before the flags are read.
		JoiningFlag();		//condition check
		JoiningFlag();		//condition check
		
		Transform[] trans;
		
		if(iph && Fp1R && Fo3R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			parent=ForJoin113.Mp1R.parent;

			// GetComponentsInChildren returns the root and all descendants. The name check skips
			// the root. DetachChildren moves each object's own children to the scene root, and
			// their own iterations then reparent them, so the merged hierarchy ends up flat under
			// parent.
			trans=ForJoin113.Hp1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t1 in trans)
			{
				if(t1.name!=ForJoin113.Hp1R.transform.name)
				{
					t1.DetachChildren();
					t1.parent=parent;
					
					// Children tagged Run become visible when their group joins.
					if(t1.tag=="Run") t1.renderer.enabled=true;
				}
			}
			
			trans=ForJoin113.Ho3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.Ho3R.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			
			// Clearing the group flag makes this merge happen once and stops JoiningFlag from
			// updating this group's flags.
			iph=false;
		}
		
		if(nok && Fo2R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			parent=ForJoin113.Mo2R.parent;
			
			trans=ForJoin113.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.Ho2R.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				} 
			}
			
			nok=false;
		}
		
		if(pan && FnR && Fs1R && Fn1R)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}

			parent=ForJoin113.MnR.parent;
			
			trans=ForJoin113.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.HnR.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}

			trans=ForJoin113.Hs1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.Hs1R.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				} 
			}

			trans=ForJoin113.Hn1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.Hn1R.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				} 
			}
			
			pan=false;
		}
		
		if(htc && FhD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			parent=ForJoin113.MhD.parent;

			trans=ForJoin113.HhD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.HhD.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}

			htc=false;
		}
		
		if(sam && FmD && FuD)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			parent=ForJoin113.MmD.parent;
			
			trans=ForJoin113.HmD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.HmD.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}

			trans=ForJoin113.HuD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.HuD.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					// This group shows children tagged RunU instead of Run.
					if(t.tag=="RunU") t.renderer.enabled=true;
				} 
			}
			
			sam=false;
		}
		
		if(mot && FtD && Fo2D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			
			parent=ForJoin113.MtD.parent;
			
			trans=ForJoin113.HtD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.HtD.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				}
			}
			
			trans=ForJoin113.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in trans)
			{
				if(t.name!=ForJoin113.Ho2D.transform.name)
				{
					t.DetachChildren();
					t.parent=parent;
					
					if(t.tag=="Run") t.renderer.enabled=true;
				} 
			}
			
			mot=false;
		}
		
		// The completion sequence runs in the same call that clears the last group. music then
		// becomes false, so it cannot run again. It disables pinch zoom, hides and disables the
		// back, hint, bulb and hrajmudra objects, and turns on the success sound and particles.
		if(!iph && !nok && !pan && !htc && !sam && !mot && music)
		{
			pinch=this.GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;

            back.renderer.enabled = false;
			back.collider.enabled=false;
            hcoin.renderer.enabled = false;

            bulb.renderer.enabled = false;
            bulb.collider.enabled = false;

			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;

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
			
			
			// Moves every object under the last merged parent into mid, then centres mid, resets
			// the zoom to 12 and centres the hint plane.
			trans=parent.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform t1 in trans)
			{
				if(t1.name!=mid.name)
				{
					t1.DetachChildren();
					t1.parent=mid;
				}
			}
			
			mid.position=new Vector3(0f,0f,mid.position.z);
			
			this.camera.orthographicSize=12;
			
			plane.position=new Vector3(0f,0f,plane.position.z);
			
			light.SetBool("on", true);
			
			// Starts the 180-frame countdown in Update.
			over=true;

			levelno = Application.loadedLevel+1;

			// The check against LevelCount matches the one in Update. Only a level not yet
			// completed sets soldavik_demo.dowork. Replaying an earlier level does not trigger the
			// reward.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			// Logs an event such as "Level 5" for level index 5.
			FlurryManager.logEvent ("Level "+lno);

            // Looks up the current user's row by user_name. The coin and hint totals are read
            // before the async call, so the callback writes the values from completion time.
            ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);

            int totalCoins = PlayerPrefs.GetInt("coins");
            int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
            query.FirstAsync().ContinueWith(
            t =>
            {
                ParseObject userObj = t.Result;
                userObj["total_coin_count"] = totalCoins;
                userObj["total_hint_used_count"] = totalHints;
                userObj.SaveAsync();
            });

		}
	}
	
	/// <summary>
	/// For each unmerged group, a flag is reset to false and then set again only when three things
	/// hold: the ForJoin113 distance is below 0.6, the hit collider has the expected name, and the
	/// hit transform's x (D flags) or y (R flags) exactly equals the M transform's. Exact equality
	/// is reachable because ObjEnded rounds positions, so 3 matches 3 but 2.999 does not.
	/// </summary>
	void JoiningFlag()
	{
				if(htc)	//h
				{
					FhD=false;
					if(ForJoin113.DhD<.6 && ForJoin113.HhD.collider.name=="t1")
					{
						if(ForJoin113.HhD.collider.transform.position.x==ForJoin113.MhD.position.x)
							FhD=true;
					}
				}
				
				
				if(sam)	//s
				{
					FmD=false;
					if(ForJoin113.DmD<.6 && ForJoin113.HmD.collider.name=="s2")
					{
						if(ForJoin113.HmD.collider.transform.position.x==ForJoin113.MmD.position.x)
							FmD=true;
					}
					
					FuD=false;
					if(ForJoin113.DuD<.6 && ForJoin113.HuD.collider.name=="n2")
					{
						if(ForJoin113.HuD.collider.transform.position.x==ForJoin113.MuD.position.x)
							FuD=true;
					}
				}
				
				if(mot)	//t
				{
					FtD=false;
					if(ForJoin113.DtD<.6 && ForJoin113.HtD.collider.name=="o1")
					{
						if(ForJoin113.HtD.collider.transform.position.x==ForJoin113.MtD.position.x)
							FtD=true;
					}

					Fo2D=false;
					if(ForJoin113.Do2D<.6 && ForJoin113.Ho2D.collider.name=="l")
					{
						if(ForJoin113.Ho2D.collider.transform.position.x==ForJoin113.Mo2D.position.x)
							Fo2D=true;
					}
				}
				
				if(iph)	//h
				{
					Fp1R=false;
					if(ForJoin113.Dp1R<.6 && ForJoin113.Hp1R.collider.name=="h")
					{
						if(ForJoin113.Hp1R.collider.transform.position.y==ForJoin113.Mp1R.position.y)
							Fp1R=true;
					}

					Fo3R=false;
					if(ForJoin113.Do3R<.6 && ForJoin113.Ho3R.collider.name=="n2")
					{
						if(ForJoin113.Ho3R.collider.transform.position.y==ForJoin113.Mo3R.position.y)
							Fo3R=true;
					}
				}
				
				if(nok)	//k
				{
					Fo2R=false;
					if(ForJoin113.Do2R<.6 && ForJoin113.Ho2R.collider.name=="k")
					{
						if(ForJoin113.Ho2R.collider.transform.position.y==ForJoin113.Mo2R.position.y)
							Fo2R=true;
					}
				}
				
				if(pan)	//a
				{
					FnR=false;
					if(ForJoin113.DnR<.6 && ForJoin113.HnR.collider.name=="a1")
					{
						if(ForJoin113.HnR.collider.transform.position.y==ForJoin113.MnR.position.y)
							FnR=true;
					}

					Fs1R=false;
					if(ForJoin113.Ds1R<.6 && ForJoin113.Hs1R.collider.name=="o")
					{
						if(ForJoin113.Hs1R.collider.transform.position.y==ForJoin113.Ms1R.position.y)
							Fs1R=true;
					}
					
					Fn1R=false;
					if(ForJoin113.Dn1R<.6 && ForJoin113.Hn1R.collider.name=="i")
					{
						if(ForJoin113.Hn1R.collider.transform.position.y==ForJoin113.Mn1R.position.y)
							Fn1R=true;
					}
				}
	}
}

/*
 * Runs a drag-and-connect puzzle level. A single touch picks a tile or the board by raycast, drags
 * it with the finger, and on release snaps it to whole-unit coordinates. Six frames after a
 * release, Join reads ForJoin3's distance and collider data through JoiningFlag and joins each of
 * eight groups whose pieces line up: the pieces are reparented and the group's static flag is
 * cleared. Once all eight flags are false, a completion sequence disables input, plays effects,
 * recentres the board, arms the coin award and sends totals to a Parse table. A recorded drag
 * history lets ObjEnded step a tile back when NewRay.flag is set.
 */
using UnityEngine;
using Parse;

public class MyTouch3 : MonoBehaviour
{
	/// <summary>
	/// i indexes the last recorded drag position in pos, with -1 meaning none this drag; j is the
	/// index ObjEnded steps back from. w1 caps the connect sound: count&lt;8 lets only the first
	/// seven joins play it.
	/// </summary>
	int i=-1,w1=8,j;
	/// <summary>
	/// Stays true until the completion block in Join has run once; that block clears it so it
	/// cannot run again.
	/// </summary>
	bool music;

	bool isdown=false;

	Vector3 scanPos;

	Vector3 offset,screenPoint;
	/// <summary>
	/// One flag per group, true while the group is unsolved. Start sets all of them true and Join
	/// clears each as it joins. They are static so other scripts can read them.
	/// </summary>
	public static bool wol,leo,tig,cee,fox,ele,lio,gir;
	
	/// <summary>
	/// Alignment results written by JoiningFlag and read by Join. Flags ending in R compare y
	/// positions (rows); flags ending in D compare x positions (columns).
	/// </summary>
	bool FoR,Fo1R,Fa1R,Fi1R,Ft1R,Ff2R,Fe1D,FiD,FhD,Fn1D,Fi2D,Ff1D;

	/// <summary>
	/// Drag history of distinct tile positions. It is filled by ObjMove and read backwards by
	/// ObjEnded.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	Vector3 TempPos,q;
	Vector3 Border;
	float l;
	Transform t;
	bool mov;


	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	private float dist;

	/// <summary>
	/// over starts the post-completion frame count; work gates touch dragging. Both are static.
	/// </summary>
	public static bool over,work;
	int timer;
	public Transform mid;
	public static int levelno;

	/// <summary>
	/// count is the number of joins so far. wait counts frames after a release while w is set.
	/// </summary>
	int count, wait;
	bool w;

	public AudioClip connect; 
	public AudioClip success;
	GameObject back, hcoin, bulb, rajmudra;

	int lno;

	Animator light;
	int coin;

	// Use this for initialization
	void Start ()
	{
		// Objects are looked up by scene name, so they must exist under exactly these names.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");

		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();


		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		// Static fields keep their values across scene loads, so every group is marked unsolved
		// again here.
		wol=leo=tig=cee=fox=ele=lio=gir=true;
		FoR=Fo1R=Fa1R=Fi1R=Ft1R=Ff2R=Fe1D=FiD=FhD=Fn1D=Fi2D=Ff1D=false;
		music=true;

		lno = Application.loadedLevel;
		print (lno);

		// The end-of-level particle emitters stay hidden until Join's completion block turns them
		// on.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;

		count = 0;
		mov=true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;

	}



	// Update is called once per frame
	void Update ()
	{
		// Set elsewhere, this flag awards 5 coins only on the first clear of this level.
		// LevelCount holds the next unlocked level. For example, at level 3 with LevelCount 3,
		// coins rise by 5 and LevelCount becomes 4; a replay then finds 4 > 3 and awards nothing.
		// The flag is cleared in either case.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");

			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;
				PlayerPrefs.SetInt ("LevelCount", levelno);

				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();

				level_select.go = true;
			}
			
			soldavik_demo.incr_coin = false;
		}

		// A release sets w; wait then counts frames, so Join runs on the sixth frame after the
		// release rather than on the release frame itself.
		if (w) 
		{
			wait++;
		}
		if (wait > 5) 
		{
			Join ();
			wait=0;
			w=false;
		}
	
		// Join sets over when the level is done. After 181 frames, the LevelComplete animator is
		// switched on and work is cleared. Because timer is not reset, this block then repeats
		// every frame.
		if (over) 
		{
			timer++;
		}

		if (timer > 180) 
		{
			over=false;
			work=false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd=true;

		}


		// Lifting all fingers re-arms dragging. Two or more touches (a pinch) disarm it until
		// every finger lifts, so a pinch that drops to one finger does not start a drag.
		int n=Input.touchCount;
		
		if(n==0)
		{
			mov=true;
		}

		
		if(n>=2)
		{
			mov=false;
		}


		// Once every group is solved, no touch is handled.
		if (!wol && !leo && !tig && !cee && !fox && !ele && !lio && !gir)
			return;

		if(mov && work && n==1)
		{
			Touch touch=Input.GetTouch(0);
			if(touch.phase==TouchPhase.Began)
			{
				Ray ray =Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// g carries the grabbed object across frames. Clearing it here means the later
				// phases do nothing when the touch starts on empty space.
				g = null;
				if(Physics.Raycast(ray,out hit))
				{
					g = hit.collider.gameObject;

					// The board and the named buttons are excluded. Touching any other collider
					// drags that collider's parent t.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
					   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						
					{
						t=g.transform.parent;
						i=j=-1;
						print(t.name);
						// For these UI parents, the assignment leaves the position unchanged. Any
						// other parent is moved to z=-2 so it lies in front while dragged.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint"
						   || t.name=="ref" || t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
						}
						
						
					}
					
					// Touching the plane drags its parent, the board, which ObjMove clamps.
					if(g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}				
			}
			
			// Moved and Stationary do the same thing: the grabbed parent keeps following the
			// finger.
			if(g!=null && touch.phase==TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
				   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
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
			
			if(g!=null && touch.phase==TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
				   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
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
			
			// Release snaps the object and sets w, which schedules Join.
			if(g!=null && touch.phase==TouchPhase.Ended)
			{
				
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R"
				   && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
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
				w=true;
			}
		}		
	}
	
	private void ObjBegan(Transform t1)
	{
		// The offset keeps the grab point under the finger. For example, with the object at (3,2)
		// and the touch mapping to (3.4,1.5) at the object's depth, offset is (-0.4,0.5), so the
		// object does not jump to the finger.
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint(
			new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));

		TempPos=t1.position;
	}
	
	private void ObjMove(Transform t1)
	{
		Vector3 mousePos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, screenPoint.z);
		// Target = touch mapped to world space at the grab depth, plus the offset from ObjBegan.
		Vector3 q=Camera.main.ScreenToWorldPoint(mousePos)+offset;
		
		// The board's pan is clamped by the zoom level of the camera on this object. The bands
		// are: (14.4,15] → 0; [14,14.4] → ±1; [13,14) → ±2; [12,13) → ±3; [11,12) → x±3, y±4;
		// [10,11) → x±4, y±5; [9,10) → x±4, y±6; [8,9) → x±5, y±7. Outside 8–15 the board does not
		// move. For example, at size 12.5, q (4.2,-3.6) becomes (3,-3).
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f)
			{
				if(q.x>0)
					q.x=0;
				if(q.x<-0)
					q.x=-0;
				
				if(q.y>0)
				{
					q.y=0;
				}
				
				if(q.y<-0)
				{
					q.y=-0;
				}
				t1.position=q;
			}

			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4f)
			{
				if(q.x>1)
					q.x=1;
				if(q.x<-1)
					q.x=-1;
				
				if(q.y>1)
				{
					q.y=1;
				}
				
				if(q.y<-1)
				{
					q.y=-1;
				}
				t1.position=q;
			}


			if(camera.orthographicSize>=13f && camera.orthographicSize<14)
			{
				if(q.x>2)
					q.x=2;
				if(q.x<-2)
					q.x=-2;
				
				if(q.y>2)
				{
					q.y=2;
				}
				
				if(q.y<-2)
				{
					q.y=-2;
				}
				t1.position=q;
			}
			
			if(camera.orthographicSize>=12f && camera.orthographicSize<13)
			{
				if(q.x>3)
					q.x=3;
				if(q.x<-3)
					q.x=-3;
				
				if(q.y>3)
				{
					q.y=3;
				}
				
				if(q.y<-3)
				{
					q.y=-3;
				}
				t1.position=q;
			}
			
			if(camera.orthographicSize>=11f && camera.orthographicSize<12)
			{
				if(q.x>3)
					q.x=3;
				if(q.x<-3)
					q.x=-3;
				
				if(q.y>4)
				{
					q.y=4;
				}
				
				if(q.y<-4)
				{
					q.y=-4;
				}
				t1.position=q;
			}
			
			if(camera.orthographicSize>=10f && camera.orthographicSize<11)
			{
				if(q.x>4)
					q.x=4;
				if(q.x<-4)
					q.x=-4;
				
				if(q.y>5)
				{
					q.y=5;
				}
				
				if(q.y<-5)
				{
					q.y=-5;
				}
				t1.position=q;
			}
			
			if(camera.orthographicSize>=9f && camera.orthographicSize<10)
			{
				if(q.x>4)
					q.x=4;
				if(q.x<-4)
					q.x=-4;
				
				if(q.y>6)
				{
					q.y=6;
				}
				
				if(q.y<-6)
				{
					q.y=-6;
				}
				t1.position=q;
			}
			
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(q.x>5)
					q.x=5;
				if(q.x<-5)
					q.x=-5;
				
				if(q.y>7)
				{
					q.y=7;
				}
				
				if(q.y<-7)
				{
					q.y=-7;
				}
				t1.position=q;
			}
		}
		else
		{
			// Tiles move freely. While NewRay.flag is false, each new position is appended to pos
			// and j follows i. JoiningFlag then refreshes the alignment flags every frame.
			t1.position=q;
			
			if (!NewRay.flag) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else if(t1.position!=TempPos) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} 
				j = i;
			}
			JoiningFlag ();
			
		}		
	}
	
	private void ObjEnded(Transform t1)
	{
		// These locals hide the particle fields of the same names and hold the rounded x and y.
		float p,p1;
		p=Mathf.Round(t1.position.x);
		p1=Mathf.Round(t1.position.y);
	
		if(t1.name=="GameObject")
		{
			// The board snaps to whole units and keeps its z.
			t1.position=new Vector3(p,p1,t1.position.z);
		}
		
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the tile returns to its last recorded position, rounded. With
			// no history (j==-1), it returns to TempPos.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else	
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else
			{
				t1.position=new Vector3(p,p1,-2);
			}
			
			
			// This pass lowers the tile to z=-1. With the flag still set, it steps back through
			// pos; for example, j=4 ends at pos[2] rounded, because both checks read the same
			// flag. Reaching j==-1 uses scanPos, the position where the drag started.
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
				// t is the field set in Update, the same transform that was passed in as t1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}

	private void Join()
	{
		// parent defaults to the board. Each join overwrites it, so the completion block gathers
		// the children of the last group joined in this call, or the board's children if none
		// joined.
		Transform parent=plane.transform;
		// The alignment flags are refreshed from ForJoin3 before the tests below.
		JoiningFlag();
		JoiningFlag();

		// Every group follows this pattern. count is incremented, and the connect sound plays
		// while count<8. Every transform under the moving piece, except the piece itself
		// (GetComponentsInChildren includes the root), drops its own children and is reparented to
		// the partner's parent. Renderers tagged Run are shown, and the flag is cleared so the
		// group joins only once.
		if(wol && FoR)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.MoR.parent;
			
			o=ForJoin3.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.HoR.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			wol=false;
		}
		
		
		// Both pieces must be aligned in the same pass. The first piece reveals RunD-tagged
		// children rather than Run.
		if(leo && Fo1R && Fa1R)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.Mo1R.parent;
			
			o=ForJoin3.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Ho1R.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="RunD")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			
			o=ForJoin3.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Ha1R.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			leo=false;
		}
		
		if(tig && Fi1R)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.Mi1R.parent;
			
			o=ForJoin3.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Hi1R.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
					
				}			
			}
			tig=false;
		}		
		
		if(cee && Ft1R)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.Mt1R.parent;
			
			o=ForJoin3.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Ht1R.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			
			cee=false;
		}			
		
		if(fox && Ff2R)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.Mf2R.parent;
			
			o=ForJoin3.Hf2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Hf2R.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
					
				}			
			}
			
			fox=false;
		}
		
		// All three pieces of this group must be aligned at once.
		if(ele && Fe1D && FhD && Fn1D)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.Me1D.parent;
			
			o=ForJoin3.He1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.He1D.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			
			o=ForJoin3.HhD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.HhD.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			
			o=ForJoin3.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Hn1D.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}			
			
			ele=false;
		}
		
		if(lio && FiD)
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.MiD.parent;
			
			o=ForJoin3.HiD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.HiD.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
					
				}			
			}
			
			lio=false;
		}
		
		// The first piece of this group reveals RunU-tagged children.
		if(gir && Fi2D && Ff1D )
		{
			count=count+1;
			
			if(count<w1)
			{
				this.audio.clip=connect;
				this.audio.Play();
			}
			
			Transform[] o;
			parent=ForJoin3.Mi2D.parent;
			
			o=ForJoin3.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Hi2D.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="RunU")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			
			o=ForJoin3.Hf1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform a in o)
			{
				if(a.name != ForJoin3.Hf1D.transform.name)
				{
					a.DetachChildren();			
					a.parent=parent;
					
					if(a.tag=="Run")
					{
						a.renderer.enabled=true;
					}
				}			
			}
			
			gir=false;
		}
		
		
		// Completion requires every group to be solved; clearing music keeps this block from
		// repeating.
		if(!wol && !leo && !tig && !cee && !fox && !ele && !lio && !gir && music)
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

			// Everything under parent except mid (compared by name) is gathered under mid. The
			// camera zoom is then reset to 12 and the board is centred.
			Transform[] o=parent.transform.GetComponentsInChildren<Transform>();
			
			foreach(Transform a in o)
			{
				if(a.name != mid.name)
				{
					a.DetachChildren();			
					a.parent=mid;
				}			
			}
			
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			light.SetBool("on", true);
			over=true;

			levelno = Application.loadedLevel + 1;

			// Same first-completion test as the coin award in Update; it raises soldavik_demo.dowork,
			// which leads to that award.
			if(PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}

			// Logs the level index read in Start.
			FlurryManager.logEvent("Level "+lno);

			// The totals are read before the continuation because Parse may run it off Unity's
			// main thread, where PlayerPrefs cannot be used.
			var query1 = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query1
				.FirstAsync()
				.ContinueWith(t =>
				{
					ParseObject user1 = t.Result;
					
					
					user1["total_coin_count"] = totalCoins;
					user1["total_hint_used_count"] = totalHints;
					user1.SaveAsync();
				});
		}
	}
	
	void JoiningFlag()
	{
		// A piece counts as aligned when three things hold: its ForJoin3 distance is below 0.6,
		// the collider it reports has the expected partner name, and the positions match exactly.
		// D groups compare x; R groups compare y. Exact float equality holds after ObjEnded rounds
		// positions to whole units. For example, De1D 0.4, collider "p" and both x=3 set Fe1D; x 3
		// against 2 clears it. A failed test always resets the flag, so pulling pieces apart
		// undoes the alignment.
		if(ele)
		{
			if(ForJoin3.De1D<0.6 && ForJoin3.He1D.collider.name=="p")
			{
				if(ForJoin3.He1D.collider.transform.position.x==ForJoin3.Me1D.position.x)
				{
					
					Fe1D=true;
				}
				else
					Fe1D=false;
			}
			else
				Fe1D=false;
			
			if(ForJoin3.DhD<0.6 && ForJoin3.HhD.collider.name=="a")
			{
				if(ForJoin3.HhD.collider.transform.position.x==ForJoin3.MhD.position.x)
				{
					
					FhD=true;
				}
				else
					FhD=false;
			}
			else
				FhD=false;
			
			if(ForJoin3.Dn1D<0.6 && ForJoin3.Hn1D.collider.name=="t")
			{		
				if(ForJoin3.Hn1D.collider.transform.position.x==ForJoin3.Mn1D.position.x)
				{
					Fn1D=true;
				}
				else
					Fn1D=false;
			}
			else
				Fn1D=false;
		}
		
		if(lio)
		{
			if(ForJoin3.DiD<0.6 && ForJoin3.HiD.collider.name=="o2")
			{
				if(ForJoin3.HiD.collider.transform.position.x==ForJoin3.MiD.position.x)
				{
					FiD=true;
				}
				else
					FiD=false;
			}
			else
				FiD=false;
		}

		if(gir)
		{
			if(ForJoin3.Di2D<0.6 && ForJoin3.Hi2D.collider.name=="r2")
			{
				if(ForJoin3.Hi2D.collider.transform.position.x==ForJoin3.Mi2D.position.x)
				{	
					Fi2D=true;
				}
				else
					Fi2D=false;
			}
			else
				Fi2D=false;
			
			if(ForJoin3.Df1D<0.6 && ForJoin3.Hf1D.collider.name=="f2")
			{
				if(ForJoin3.Hf1D.collider.transform.position.x==ForJoin3.Mf1D.position.x)
				{
					Ff1D=true;
				}
				else
					Ff1D=false;
			}
			else
				Ff1D=false;
		}
			
		// Row groups compare y rather than x.
		if(wol)
		{
			
			if(ForJoin3.DoR<0.6 && ForJoin3.HoR.collider.name=="l")
			{
				if(ForJoin3.HoR.collider.transform.position.y==ForJoin3.MoR.position.y)
				{
					FoR=true;
				}
				else
					FoR=false;
			}
			else
				FoR=false;
			
		}
		
		if(leo)
		{
			if(ForJoin3.Do1R<0.6 && ForJoin3.Ho1R.collider.name=="p")
			{
				if(ForJoin3.Ho1R.collider.transform.position.y==ForJoin3.Mo1R.position.y)
				{
					Fo1R=true;
				}
				else
					Fo1R=false;
			}
			else
				Fo1R=false;
			
			if(ForJoin3.Da1R<0.6 && ForJoin3.Ha1R.collider.name=="r")
			{
				if(ForJoin3.Ha1R.collider.transform.position.y==ForJoin3.Ma1R.position.y)
				{
					Fa1R=true;
				}
				else
					Fa1R=false;
			}
			else
				Fa1R=false;
		}
		
		if(tig)
		{
			if(ForJoin3.Di1R<0.6 && ForJoin3.Hi1R.collider.name=="g")
			{
				
				if(ForJoin3.Hi1R.collider.transform.position.y==ForJoin3.Mi1R.position.y)
				{
					Fi1R=true;
				}
				else
					Fi1R=false;
			}
			else
				Fi1R=false;
		}
		
		if(cee)
		{
			if(ForJoin3.Dt1R<0.6 && ForJoin3.Ht1R.collider.name=="a2")
			{
				if(ForJoin3.Ht1R.collider.transform.position.y==ForJoin3.Mt1R.position.y)
				{
					Ft1R=true;
				}
				else
					Ft1R=false;
			}
			else
				Ft1R=false;
		}
		
		if(fox)
		{
			if(ForJoin3.Df2R<0.6 && ForJoin3.Hf2R.collider.name=="o3")
			{
				if(ForJoin3.Hf2R.collider.transform.position.y==ForJoin3.Mf2R.position.y)
				{
					Ff2R=true;
				}
				else
					Ff2R=false;
			}
			else
				Ff2R=false;
		}
	}
}

/*
 * Runs one drag-and-join puzzle level. Update reads single-finger touches and raycasts to pick a
 * piece or the board, then sends the Began, Moved/Stationary and Ended phases to ObjBegan, ObjMove
 * and ObjEnded. Moving a piece records its path in pos and refreshes the match flags through
 * JoiningFlag, which reads values published by ForJoin161. Six frames after a touch ends, Join
 * reparents each matched group under a shared parent and clears one of eight static group flags.
 * Once all eight are cleared, it plays the success effects, recenters the scene, syncs coin and
 * hint totals to Parse, and starts a 180-frame timer that shows the level-complete panel.
 */
using System.Security.Cryptography;
using UnityEngine;
using System.Linq;
using Parse;

public class MyTouch161 : MonoBehaviour
{
	
	/// <summary>
	/// Eight group flags. Each stays true until Join merges that group, and they are static so
	/// other scripts can read them. Once all eight are false, Update stops handling drags.
	/// </summary>
	public static bool emu, pro, rep, dev, exp, blu, tra, foc;

	/// <summary>
	/// Match flags that JoiningFlag recomputes. Each Join condition ANDs one or more of them with
	/// its group flag, so a group merges only when all of its parts line up at the same moment.
	/// </summary>
	private bool FmR, FsR, Fo2R, Fe2R, Fo3R, Fc1R, Fe4R, Fl2R, FxD, FlD, Fo1D, Fr2D, Fs4D, Fr3D, Fo4D;
	/// <summary>
	/// i indexes the last point recorded in pos, with -1 meaning none this drag. j is where
	/// ObjEnded starts stepping back from. w1 limits the connect sound: count runs 1..7 below 8, so
	/// only the first seven joins play it.
	/// </summary>
	private int i=-1, w1=8, j;

	/// <summary>
	/// Cleared by the completion block in Join so that block runs only once.
	/// </summary>
	private bool music;

	private bool isdown;

	/// <summary>
	/// Position of the dragged piece when the touch began; ObjEnded returns the piece here when
	/// stepping back runs out of recorded points.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// World-space gap between the piece and the touch point, so the piece keeps its grab point
	/// instead of jumping its centre under the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Screen-space position of the piece; only its z (depth) is reused to turn later touch
	/// positions back into world points.
	/// </summary>
	private Vector3 screenPoint;

	private Vector3 TempPos;
	/// <summary>
	/// Distinct positions a piece passed through during the current drag, filled by ObjMove and
	/// walked backwards by ObjEnded.
	/// </summary>
	Vector3[] pos=new Vector3[5000];

	Vector3 q,Border;
	float l;

	private Transform t;
	private bool mov;

	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;

	PinchZoom pinch;
	GameObject g;
	float dist;

	/// <summary>
	/// over starts the completion timer in Update; work gates all drag handling and goes false when
	/// the level-complete panel is shown.
	/// </summary>
	public static bool over=false,work;
	int timer=0;

	Animator light;
	public Transform mid;

	public static int levelno = 0;
	/// <summary>
	/// count is the number of joins made so far; wait counts frames after a touch ends before Join
	/// runs.
	/// </summary>
	int count=0,wait=0;
	bool w=false;

	public AudioClip connect, success;

	GameObject back,hcoin,bulb,rajmudra;

	// Use this for initialization
	void Start ()
	{
		// These objects must exist in the scene under these exact names, because later code reads
		// their renderers and colliders directly.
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

		// Every group starts unjoined and every match flag false, so nothing merges until
		// JoiningFlag reports alignment.
		foc=tra=blu=exp=dev=rep=pro=emu=true;
		FmR=FsR=Fo2R=Fe2R=Fo3R=Fc1R=Fe4R=Fl2R=FxD=FlD=Fo1D=Fr2D=Fs4D=Fr3D=Fo4D=false;
		music=true;

		lno=Application.loadedLevel;
		print (lno);

		// The four celebration emitters stay off and hidden until Join turns them on at
		// completion.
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

	int lno,coin;
	// Update is called once per frame
	void Update ()
	{
		// The 5-coin award applies only while the stored LevelCount is at most the current scene
		// index. Example: LevelCount 3 in scene 3 adds 5 coins and stores 4, so a replay of scene
		// 3 adds nothing. The request flag is cleared either way.
		if (soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin+=5;
				PlayerPrefs.SetInt("LevelCount",levelno);					
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();

				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// w is set when a touch ends. wait reaches 6 six frames later, Join runs, and both reset.
		if (w)
			wait++;

		if (wait>5)
		{
			Join();
			wait=0;
			w=false;
		}

		// After completion sets over, the panel opens once timer passes 180 frames. timer is not
		// reset here, so these assignments repeat on every later frame.
		if (over)
			timer++;

		if (timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		int touches=Input.touchCount;

		// Any second finger disables dragging until all fingers lift, so a pinch that drops back
		// to one finger never moves a piece.
		if (touches==0)
			mov=true;

		if (touches>=2)
			mov=false;

		// All groups joined: no more touch handling.
		if (!emu && !pro && !rep && !dev && !exp && !blu && !tra && !foc)
			return;

		// g and t are chosen only on Began. The later phases keep using them for the rest of the
		// same touch.
		if (mov && work && touches==1)
		{
			Touch touch=Input.GetTouch(0);

			if (touch.phase==TouchPhase.Began)
			{
				Ray r=Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				
				g=null;
				if (Physics.Raycast(r,out hit))
				{
					g=hit.collider.gameObject;
					
					// Hits on the board edges, menu buttons or the Plane never start a piece drag.
					// For other hits, the parent of the collider is what moves.
					if (g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						t=g.transform.parent;
						
						// A new drag starts with an empty path, so ObjEnded can only step back
						// through points from this touch.
						i=j=-1;
						
						MonoBehaviour.print(t.name);

						// Parents that are UI panels keep their position unchanged and are never
						// dragged. Any other parent is lifted to z=-2 and starts a drag.
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						else
						{
							t.position=new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
						}
					}
					
					// A hit on the Plane drags its parent, the board, which ObjMove treats
					// separately by name.
					if (g.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			
			// g and t come from the Began branch; a touch that began on empty space leaves g null,
			// and these later phases skip it.
			if (g!=null && touch.phase==TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				
				if (g.name=="Plane")
					ObjMove(t);
			}
			
			// Stationary also calls ObjMove, so JoiningFlag is re-evaluated each frame even while
			// the finger holds still.
			if (g!=null && touch.phase==TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				
				if (g.name=="Plane")
					ObjMove(t);
			}
			
			if (g!=null && touch.phase==TouchPhase.Ended)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2);
						ObjEnded(t);
					}
				}
				
				if (g.name=="Plane")
					ObjEnded(t);
					
				// Set for every ended touch, including board and UI touches, so Join is always
				// attempted six frames later.
				w=true;
			}
		}
	}

	/// <summary>
	/// offset equals the piece position minus the touch point at the piece's depth. Example: a
	/// piece at (3,2) touched at world (3.4,1.8) gives offset (-0.4,0.2), and a later touch at
	/// (5.4,1.8) puts the piece at (5,2).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,
				                                                  	   				screenPoint.z));
		
		TempPos=t1.position;
	}

	/// <summary>
	/// Touch point plus offset gives the new position. The board is clamped by a band keyed on this
	/// object's camera orthographicSize. Example: size 12.5 limits x and y to [-3,3]; size 10.5
	/// limits x to [-4,4] and y to [-5,5]. Sizes below 8 or above 15 match no band, so the board
	/// does not move.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 p=new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,
		                      screenPoint.z);
		Vector3 newPos=Camera.main.ScreenToWorldPoint(p)+offset;
		if (t1.name=="GameObject")
		{
			// At the widest band the limits are zero, so the board stays pinned at the origin.
			if (camera.orthographicSize>14.4f && camera.orthographicSize<=15)
			{
				if (newPos.x>0)
					newPos.x=0;
				if (newPos.x<-0)
					newPos.x=-0;
				if (newPos.y>0)
					newPos.y=0;
				if (newPos.y<-0)
					newPos.y=-0;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=14 && camera.orthographicSize<=14.4f)
			{
				if (newPos.x>1)
					newPos.x=1;
				if (newPos.x<-1)
					newPos.x=-1;
				if (newPos.y>1)
					newPos.y=1;
				if (newPos.y<-1)
					newPos.y=-1;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if (newPos.x>2)
					newPos.x=2;
				if (newPos.x<-2)
					newPos.x=-2;
				if (newPos.y>2)
					newPos.y=2;
				if (newPos.y<-2)
					newPos.y=-2;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if (newPos.x>3)
					newPos.x=3;
				if (newPos.x<-3)
					newPos.x=-3;
				if (newPos.y>3)
					newPos.y=3;
				if (newPos.y<-3)
					newPos.y=-3;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if (newPos.x>3)
					newPos.x=3;
				if (newPos.x<-3)
					newPos.x=-3;
				if (newPos.y>4)
					newPos.y=4;
				if (newPos.y<-4)
					newPos.y=-4;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if (newPos.x>4)
					newPos.x=4;
				if (newPos.x<-4)
					newPos.x=-4;
				if (newPos.y>5)
					newPos.y=5;
				if (newPos.y<-5)
					newPos.y=-5;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if (newPos.x>4)
					newPos.x=4;
				if (newPos.x<-4)
					newPos.x=-4;
				if (newPos.y>6)
					newPos.y=6;
				if (newPos.y<-6)
					newPos.y=-6;
				
				t1.position=newPos;
			}
			
			if (camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if (newPos.x>5)
					newPos.x=5;
				if (newPos.x<-5)
					newPos.x=-5;
				if (newPos.y>7)
					newPos.y=7;
				if (newPos.y<-7)
					newPos.y=-7;
				
				t1.position=newPos;
			}
		}
		else
		{
			// Pieces move freely. While NewRay.flag is false, each position that differs from the
			// last one is appended to pos and j follows i. While it is true, nothing is recorded,
			// so j keeps the last recorded spot.
			t1.position=newPos;
			if (NewRay.flag==false)
			{
				if (i==-1)
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				else 
				{
					if (t1.position!=TempPos)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
				}
				j=i;
			}
			// Match flags are refreshed on every move, not just on release.
			JoiningFlag();
		}
	}

	/// <summary>
	/// Release snaps x and y to whole units. Example: a board at (2.6,-1.4) becomes (3,-1), and a
	/// piece released there with NewRay.flag false ends at (3,-1,-1).
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x1=Mathf.Round(t1.position.x);
		float y1=Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
			t1.position=new Vector3(x1,y1,t1.position.z);
		
		if (t1.name!="GameObject")
		{
			
			
			// With NewRay.flag set, the piece goes back to its last recorded point, rounded. If it
			// has none, it goes to TempPos instead.
			if(NewRay.flag)
			{
					// Example: pos holds (0,0), (0.4,0.1) and (1.2,0.3), and j is 2. The piece
					// first goes to (1,0). The two steps below then move it to (0,0) at j=1 and to
					// (0,0) at j=0.
					if(j==-1)
					t1.position=TempPos;
				else
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -2 );
			}
			else
			{
				t1.position=new Vector3(x1,y1,-2);
			}
			
			if(NewRay.flag==true )
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					// Both steps read NewRay.flag again without anything updating it in between,
					// so a second step back follows whenever the first does. If j reaches -1 on
					// either step, the piece goes back to where the drag began.
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
					if(NewRay.flag==true )
					{
						if(j==-1)
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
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
				// The y value comes from the field t, which Update passes in as t1, so both name
				// the same transform here.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				
				NewRay.doray=false;
			}
		}
	}
	
	/// <summary>
	/// The match flags are refreshed before the groups are tested, so Join acts on alignment as of
	/// this frame.
	/// </summary>
	void Join()
	{
		Transform par=plane;
		
		JoiningFlag();
		JoiningFlag();
		
		// Every group block follows the same pattern. It bumps count and may play the connect
		// sound. It moves every descendant of each H entry under the parent of the matching M
		// transform, skipping the root itself, which GetComponentsInChildren includes. It shows
		// renderers tagged Run, stores that parent in par, and clears the group flag so the group
		// joins only once.
		if (emu && FmR && FsR)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.MmR.parent;
			Transform[] c=ForJoin161.HmR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.HmR.transform.name)
				{
					// DetachChildren frees nested children first. They are still in c, so later
					// iterations move them under g too.
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.HsR.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.HsR.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}

			par=g;
			
			emu=false;
		}
		
		// One part is enough for this group; blu and foc below also need only one.
		if (pro && Fo2R)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.Mo2R.parent;
			Transform[] c=ForJoin161.Ho2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Ho2R.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			par=g;
			
			pro=false;
		}
		// This group needs three aligned parts at once; tra below does too.
		if (rep && Fe2R && Fo3R && Fc1R)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.Me2R.parent;
			Transform[] c=ForJoin161.He2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.He2R.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.Ho3R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Ho3R.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.Hc1R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Hc1R.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			par=g;
			
			rep=false;
		}
		if (dev && Fe4R && Fl2R)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.Me4R.parent;
			Transform[] c=ForJoin161.He4R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.He4R.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.Hl2R.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Hl2R.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}

			par=g;
			
			dev=false;
		}
		if (exp && FxD && Fo1D)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.MxD.parent;
			Transform[] c=ForJoin161.HxD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.HxD.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.Ho1D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Ho1D.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}

			par=g;
			
			exp=false;
		}
		if (blu && FlD)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.MlD.parent;
			Transform[] c=ForJoin161.HlD.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.HlD.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}

			par=g;
			
			blu=false;
		}
		if (tra && Fr2D && Fs4D && Fr3D)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.Mr2D.parent;
			Transform[] c=ForJoin161.Hr2D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Hr2D.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.Hs4D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Hs4D.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			
			c=ForJoin161.Hr3D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Hr3D.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}
			par=g;
			
			tra=false;
		}
		if (foc && Fo4D)
		{
			count++;
			if (count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			Transform g=ForJoin161.Mo4D.parent;
			Transform[] c=ForJoin161.Ho4D.transform.GetComponentsInChildren<Transform>();
			
			foreach (Transform tr in c)
			{
				if (tr.name!=ForJoin161.Ho4D.transform.name)
				{
					tr.DetachChildren();
					tr.parent=g;
					if (tr.tag=="Run")
						tr.renderer.enabled=true;
				}
				
			}

			par=g;
			
			foc=false;
		}

		// par is the parent from the last group joined during this call. If no group joined on
		// this call, par is the plane.
		if (!emu && !pro && !rep && !dev && !exp && !blu && !tra && !foc && music)
		{	

			// Zoom, the back button, the HUD items and the back handler are switched off so the
			// finished layout stays fixed.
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

			Transform tt3 = par;
			Transform[] tt1=tt3.transform.GetComponentsInChildren<Transform>();
			
			// Every descendant of par except objects named like mid ends up under mid. mid and the
			// plane are then centred, and the camera size is set to 12.
			foreach (Transform tr in tt1)
			{
				if (tr.name!=mid.name)
				{
					tr.DetachChildren();
					tr.parent=mid;
				}
			}
			
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0,0,plane.position.z);
			
			light.SetBool("on",true);
			over=true;

			// This only signals soldavik_demo. The coin award itself happens in Update through
			// soldavik_demo.incr_coin, under the same LevelCount check.
			levelno=Application.loadedLevel+1;
			// This only signals soldavik_demo; the actual coin award happens in Update through
			// soldavik_demo.incr_coin, under the same LevelCount check.
			if (PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				soldavik_demo.dowork=true;
			// Logs an event named after the scene index taken in Start, for example "Level 5".
			FlurryManager.logEvent("Level "+lno);
				// Finds the first UserDataTable row for the current user and writes the coin and
				// hint totals. The totals are read before the async call, so they reflect the
				// moment of completion. Inside the lambda, t is the query task and hides the field
				// t.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t =>
					{
					ParseObject test = t.Result;
					test["total_coin_count"]=totalCoins;
					test["total_hint_used_count"]=totalHints;
					test.SaveAsync();
				});
		}
	}

	/// <summary>
	/// For each unjoined group, a match flag is true only when three things hold. ForJoin161's D
	/// value is below 0.6, so 0.55 passes and 0.6 fails. The collider in the H entry has the
	/// expected name. That collider's x (exp, blu, tra, foc) or y (emu, rep, pro, dev) exactly
	/// equals the M transform's, so 3 against 3.0001 fails. Flags of joined groups keep their last
	/// value.
	/// </summary>
	void JoiningFlag()
	{
		if (exp)
		{
			if (ForJoin161.DxD<0.6 && ForJoin161.HxD.collider.name=="p")
			{
				if (ForJoin161.HxD.collider.transform.position.x==ForJoin161.MxD.position.x)
					FxD=true;
				else
					FxD=false;
			}
			else
				FxD=false;
			
			if (ForJoin161.Do1D<0.6 && ForJoin161.Ho1D.collider.name=="s3")
			{
				if (ForJoin161.Ho1D.collider.transform.position.x==ForJoin161.Mo1D.position.x)
					Fo1D=true;
				else
					Fo1D=false;
			}
			else
				Fo1D=false;
		}
		if (blu)
		{
			if (ForJoin161.DlD<0.6 && ForJoin161.HlD.collider.name=="u1")
			{
				if (ForJoin161.HlD.collider.transform.position.x==ForJoin161.MlD.position.x)
					FlD=true;
				else
					FlD=false;
			}
			else
				FlD=false;
		}
		if (tra)
		{
			if (ForJoin161.Dr2D<0.6 && ForJoin161.Hr2D.collider.name=="a")
			{
				if (ForJoin161.Hr2D.collider.transform.position.x==ForJoin161.Mr2D.position.x)
					Fr2D=true;
				else
					Fr2D=false;
			}
			else
				Fr2D=false;
			
			if (ForJoin161.Ds4D<0.6 && ForJoin161.Hs4D.collider.name=="p3")
			{
				if (ForJoin161.Hs4D.collider.transform.position.x==ForJoin161.Ms4D.position.x)
					Fs4D=true;
				else
					Fs4D=false;
			}
			else
				Fs4D=false;
			
			if (ForJoin161.Dr3D<0.6 && ForJoin161.Hr3D.collider.name=="e4")
			{
				if (ForJoin161.Hr3D.collider.transform.position.x==ForJoin161.Mr3D.position.x)
					Fr3D=true;
				else
					Fr3D=false;
			}
			else
				Fr3D=false;
		}
		if (foc)
		{
			if (ForJoin161.Do4D<0.6 && ForJoin161.Ho4D.collider.name=="c2")
			{
				if (ForJoin161.Ho4D.collider.transform.position.x==ForJoin161.Mo4D.position.x)
					Fo4D=true;
				else
					Fo4D=false;
			}
			else
				Fo4D=false;
		}
		if (emu)
		{
			if (ForJoin161.DmR<0.6 && ForJoin161.HmR.collider.name=="u")
			{
				if (ForJoin161.HmR.collider.transform.position.y==ForJoin161.MmR.position.y )
					FmR=true;
				else
					FmR=false;
			}
			else
				FmR=false;
			
			if (ForJoin161.DsR<0.6 && ForJoin161.HsR.collider.name=="i")
			{
				if (ForJoin161.HsR.collider.transform.position.y==ForJoin161.MsR.position.y )
					FsR=true;
				else
					FsR=false;
			}
			else
				FsR=false;
		}
		if (rep)
		{
			if (ForJoin161.De2R<0.6 && ForJoin161.He2R.collider.name=="p2")
			{
				if (ForJoin161.He2R.collider.transform.position.y==ForJoin161.Me2R.position.y )
					Fe2R=true;
				else
					Fe2R=false;
			}
			else
				Fe2R=false;
			
			if (ForJoin161.Do3R<0.6 && ForJoin161.Ho3R.collider.name=="d")
			{
				if (ForJoin161.Ho3R.collider.transform.position.y==ForJoin161.Mo3R.position.y )
					Fo3R=true;
				else
					Fo3R=false;
			}
			else
				Fo3R=false;
			
			
			if (ForJoin161.Dc1R<0.6 && ForJoin161.Hc1R.collider.name=="i1")
			{
				if (ForJoin161.Hc1R.collider.transform.position.y==ForJoin161.Mc1R.position.y )
					Fc1R=true;
				else
					Fc1R=false;
			}
			else
				Fc1R=false;
		}
		if (pro)
		{
			if (ForJoin161.Do2R<0.6 && ForJoin161.Ho2R.collider.name=="c")
			{
				if (ForJoin161.Ho2R.collider.transform.position.y==ForJoin161.Mo2R.position.y )
					Fo2R=true;
				else
					Fo2R=false;
			}
			else
				Fo2R=false;
		}
		if (dev)
		{
			if (ForJoin161.De4R<0.6 && ForJoin161.He4R.collider.name=="v")
			{
				if (ForJoin161.He4R.collider.transform.position.y==ForJoin161.Me4R.position.y )
					Fe4R=true;
				else
					Fe4R=false;
			}
			else
				Fe4R=false;
			
			if (ForJoin161.Dl2R<0.6 && ForJoin161.Hl2R.collider.name=="o4")
			{
				if (ForJoin161.Hl2R.collider.transform.position.y==ForJoin161.Ml2R.position.y )
					Fl2R=true;
				else
					Fl2R=false;
			}
			else
				Fl2R=false;
		}
		
	}
	 }

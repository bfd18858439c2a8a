/*
 * Runs one puzzle level from touch input. In Update, a single touch drags either a piece (the
 * parent of the collider it hits) or the board (the parent of "Plane"); ObjBegan, ObjMove and
 * ObjEnded move it, and releasing a touch schedules Join a few frames later. Join reads alignment
 * flags that JoiningFlag derives from ForJoin179's static distances and hit/mark transforms, and
 * merges each of the six groups (pit, vib, mus, pro, noi, win) once all its pieces line up. When
 * every group is merged it plays the success effects, syncs coin and hint totals to a Parse
 * "UserDataTable" row, and sets over, which Update turns into the LevelComplete animation.
 */
using UnityEngine;
using Parse;

public class MyTouch179 : MonoBehaviour
{

	/// <summary>
	/// i indexes the last drag position stored in pos, and j is the entry ObjEnded steps back from;
	/// both are reset to -1 on every new grab.
	/// </summary>
	int i=-1,j;
	/// <summary>
	/// One flag per group, true while that group is still unmerged; Join clears each one as it
	/// merges the group, and touch input only runs while at least one is true.
	/// </summary>
	public static bool pit,vib,mus,pro,noi,win;
	/// <summary>
	/// Per-piece alignment flags written by JoiningFlag and read by Join; a group merges only when
	/// all of its flags are true at once.
	/// </summary>
	bool FtR,FbR,Fa1R,Fi2R,FpD,FoD,FgD,Fa1D,FuD,Fo1D,Fi2D,Fi3D;
	/// <summary>
	/// Join plays the connect sound only while count &lt; w1, so only the first five merges get it.
	/// </summary>
	int w1=6;
	/// <summary>
	/// Trail of distinct positions a piece passed through while NewRay.flag was false; ObjEnded
	/// walks back along it.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	bool isdown;
	bool music;
	Vector3 scanPos;
    Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q,Border;float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Set by Join on completion; Update then counts frames in timer until the LevelComplete
	/// animation starts.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Gates all dragging; Update clears it once the completion delay has run out.
	/// </summary>
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	int wait;
	/// <summary>
	/// Set when a touch ends; Update then counts frames in wait and calls Join when wait passes 5.
	/// </summary>
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// Scene index, used only to name the analytics event sent on completion.
	/// </summary>
	int lno;
	int coin;
	// Use this for initialization
	void Start ()
	{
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
		// Every group starts unmerged and every piece starts unaligned.
		pit=vib=mus=pro=noi=win=true;
		FtR=FbR=Fa1R=Fi2R=FpD=FoD=FgD=Fa1D=FuD=Fo1D=Fi2D=Fi3D=false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters stay off and hidden until Join finishes the level.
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
		over=false;timer=0;
		work=true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Awards coins only on the first completion of a scene. Example: scene 3 with LevelCount 3
		// gives +5 coins and LevelCount 4; replaying scene 3 later fails 4 <= 3 and gives nothing.
		// The flag is cleared either way, so this runs once per request.
		if(soldavik_demo.incr_coin)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// After a release, w makes wait count up, so Join runs on the sixth frame (wait = 6),
		// after the piece has been snapped in ObjEnded.
		if(w)
			wait++;
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		if(over)
			timer++;
		// Once over has lasted 180 frames, input stops (work = false) and the LevelComplete
		// animator is switched on.
		if(timer>180)//3s
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		// Two or more fingers turn dragging off until every finger is lifted, so a pinch never
		// turns into a drag.
		int count = Input.touchCount;
		if(count==0)
		{
			mov=true;
		}
		if(count>=2)
		{
			mov=false;
		}
		if(vib||pro||mus||pit||noi||win)
		{
			if(mov&&work)
			{
				if(count == 1)
				{
					Touch touch=Input.GetTouch(0);
					// A new touch picks its target by raycast; g stays null on a miss, so the
					// later phases do nothing for that touch.
					if(touch.phase==TouchPhase.Began)
					{
						Ray r=Camera.main.ScreenPointToRay(touch.position);
						RaycastHit hit;
						g=null;
						if(Physics.Raycast(r,out hit))
						{
							g=hit.collider.gameObject;
							// The board surface "Plane" and the named buttons are not pieces. A
							// hit on any other collider drags its parent, unless that parent is
							// one of the UI groups in the next test.
							if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
							{
								t=g.transform.parent;
								i=j=-1;
								print(t.name);
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									// z = -2 lifts the piece in front of the others while it is
									// held; ObjEnded sets it back to -1.
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjBegan(t);
								}
							}
							// Touching the board surface drags the whole board, whose parent
							// ObjMove detects by the name "GameObject".
							if(g.name=="Plane"){
								t=g.transform.parent;
								ObjBegan(t);
							}
							
						}
					}
					// g and t carry over from the Began frame, so later phases act on the object
					// grabbed at touch start.
					if(g!=null && touch.phase==TouchPhase.Moved)
					{
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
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
						if(g.name=="Plane"){
							ObjMove(t);
						}
					}
					// Stationary frames also call ObjMove, so the target keeps following the
					// finger and JoiningFlag keeps refreshing.
					if(g!=null && touch.phase==TouchPhase.Stationary)
		                {
			                   if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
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
							if(g.name=="Plane"){
								ObjMove(t);
							}
		                }
					
		            	// On release the target is snapped or sent back in ObjEnded before the
		            	// delayed Join checks alignment.
		            	if(g!=null && touch.phase==TouchPhase.Ended)
		                {
			               if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"&&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
							{
								if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
									t.position=new Vector3(t.position.x,t.position.y,-2);
									ObjEnded(t);
								}
							}
							if(g.name=="Plane"){
								ObjEnded(t);
							}
							w=true;
		                }
				
	            	}
			}
		}

    }
	/// <summary>
	/// Stores the gap between the object and the world point under the finger at the object's
	/// screen depth, so the drag keeps the grab point. Example: object at (2,3) and finger at world
	/// (1.5,3.2) gives offset (0.5,-0.2).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// scanPos is the grab position that ObjEnded returns a piece to when its pos trail is used
		// up.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos=t1.position;
	}
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// The board is clamped to a range that depends on zoom: a smaller orthographicSize allows
		// wider movement. Example: size 12.5 clamps x and y to ±3; size 8.5 clamps x to ±5 and y
		// to ±7. At sizes below 8 or above 15 no band matches and the board does not move.
		if(t1.name=="GameObject")
		{
			// Between 14.4 and 15 every clamp is zero, so the board stays at the origin.
			if(camera.orthographicSize > 14.4 && camera.orthographicSize<=15)
			{
				if(curPosition.x>0)
				{curPosition.x=0;}
				if(curPosition.x<-0)
				{curPosition.x=-0;}
				if(curPosition.y>0)
				{curPosition.y=0;}
				if(curPosition.y<-0)
				{curPosition.y=-0;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 14 && camera.orthographicSize<=14.4)
			{
				if(curPosition.x>1)
				{curPosition.x=1;}
				if(curPosition.x<-1)
				{curPosition.x=-1;}
				if(curPosition.y>1)
				{curPosition.y=1;}
				if(curPosition.y<-1)
				{curPosition.y=-1;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 13 && camera.orthographicSize<14)
			{
				if(curPosition.x>2)
				{curPosition.x=2;}
				if(curPosition.x<-2)
				{curPosition.x=-2;}
				if(curPosition.y>2)
				{curPosition.y=2;}
				if(curPosition.y<-2)
				{curPosition.y=-2;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 12 && camera.orthographicSize<13)
			{
				if(curPosition.x>3)
				{curPosition.x=3;}
				if(curPosition.x<-3)
				{curPosition.x=-3;}
				if(curPosition.y>3)
				{curPosition.y=3;}
				if(curPosition.y<-3)
				{curPosition.y=-3;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize<12)
			{
				if(curPosition.x>3)
				{curPosition.x=3;}
				if(curPosition.x<-3)
				{curPosition.x=-3;}
				if(curPosition.y>4)
				{curPosition.y=4;}
				if(curPosition.y<-4)
				{curPosition.y=-4;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 10 && camera.orthographicSize<11)
			{
				if(curPosition.x>4)
				{curPosition.x=4;}
				if(curPosition.x<-4)
				{curPosition.x=-4;}
				if(curPosition.y>5)
				{curPosition.y=5;}
				if(curPosition.y<-5)
				{curPosition.y=-5;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 9 && camera.orthographicSize<10)
			{
				if(curPosition.x>4)
				{curPosition.x=4;}
				if(curPosition.x<-4)
				{curPosition.x=-4;}
				if(curPosition.y>6)
				{curPosition.y=6;}
				if(curPosition.y<-6)
				{curPosition.y=-6;}
				t1.position=curPosition;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize<9)
			{
				if(curPosition.x>5)
				{curPosition.x=5;}
				if(curPosition.x<-5)
				{curPosition.x=-5;}
				if(curPosition.y>7)
				{curPosition.y=7;}
				if(curPosition.y<-7)
				{curPosition.y=-7;}
				t1.position=curPosition;
			}
		}
		else
		{
				// Pieces follow the finger without limits.
				t1.position=curPosition;
			// Positions are recorded only while NewRay.flag is false, and only when the piece
			// actually moved, so pos holds a trail of distinct positions that were allowed.
			if(!NewRay.flag)
			{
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
					pos[i]=TempPos;
				}
				j=i;
			}
			// Alignment flags are refreshed on every drag frame, not only on release.
			JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Both paths round to whole units, which lets JoiningFlag's exact coordinate comparisons
		// succeed.
		float a=Mathf.Round(t1.position.x);
		float b=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(a,b,t1.position.z);
		}
		else
		{
			// If NewRay.flag is set on release, the piece goes back to its last recorded position,
			// rounded, or to TempPos when nothing was recorded; otherwise it snaps to the nearest
			// grid point.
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
				t1.position=new Vector3(a,b,-2);
			}

		}
		
		// Drops the piece to z = -1. While NewRay.flag holds, it also steps back up to two entries
		// in pos, falling back to scanPos when j reaches -1. Example: entries 0..2 with j = 2 end
		// at pos[0], rounded. NewRay.doray is cleared on every branch.
		if(t1.name!="GameObject")
		{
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
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// Merges each unmerged group whose alignment flags are all true. Every descendant of the
	/// group's hit transforms, except the transform itself, is flattened with DetachChildren and
	/// reparented under the parent of the group's mark transform. Renderers of descendants with the
	/// group's tag are shown. The group flag is then cleared so it cannot merge twice.
	/// </summary>
	void Join()
	{
	// target ends up as the last merged group's parent, or the board if none merged, and it is
	// what the completion step gathers under mid.
	Transform target=plane;
	JoiningFlag();JoiningFlag();
	if((pit&&FtR))
	{
		count++;
		if(count<w1)
		{
			audio.clip=connect;
			audio.Play();
		}
		target=ForJoin179.MtR.parent;
		// GetComponentsInChildren returns an array, so the loop runs over the hierarchy as it was
		// before the reparenting starts.
		Transform[] children=ForJoin179.HtR.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=ForJoin179.HtR.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		pit=false;
	}
	if((vib&&FbR&&Fa1R&&Fi2R))
	{
		
		count++;
		if(count<w1)
		{
			audio.clip=connect;
			audio.Play();
		}
		target=ForJoin179.MbR.parent;
		Transform[] children=ForJoin179.HbR.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=ForJoin179.HbR.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="RunR")
				{child.renderer.enabled=true;}
			}
		}
		Transform[] children1=ForJoin179.Ha1R.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children1)
		{
			if(child.name!=ForJoin179.Ha1R.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		Transform[] children2=ForJoin179.Hi2R.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children2)
		{
			if(child.name!=ForJoin179.Hi2R.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		vib=false;
	}
	if((mus&&FuD))
	{
		count++;
		if(count<w1)
		{
			audio.clip=connect;
			audio.Play();
		}
		target=ForJoin179.MuD.parent;
		Transform[] children=ForJoin179.HuD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=ForJoin179.HuD.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		mus=false;
	}
	if((pro&&FpD&&FoD&&FgD&&Fa1D))
	{
		count++;
		if(count<w1)
		{
			audio.clip=connect;
			audio.Play();
		}
		target=ForJoin179.MpD.parent;
		Transform[] children=ForJoin179.HpD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=ForJoin179.HpD.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		Transform[] children1=ForJoin179.HoD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children1)
		{
			if(child.name!=ForJoin179.HoD.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		Transform[] children2=ForJoin179.HgD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children2)
		{
			if(child.name!=ForJoin179.HgD.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		Transform[] children3=ForJoin179.Ha1D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children3)
		{
			if(child.name!=ForJoin179.Ha1D.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		pro=false;
	}
	if((noi&&Fo1D&&Fi2D))
	{
		count++;
		if(count<w1)
		{
			audio.clip=connect;
			audio.Play();
		}
		target=ForJoin179.Mo1D.parent;
		Transform[] children=ForJoin179.Ho1D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=ForJoin179.Ho1D.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="RunD")
				{child.renderer.enabled=true;}
			}
		}
		Transform[] children1=ForJoin179.Hi2D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children1)
		{
			if(child.name!=ForJoin179.Hi2D.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="Run")
				{child.renderer.enabled=true;}
			}
		}
		noi=false;
	}
	if((win&&Fi3D))
	{
		count++;
		if(count<w1)
		{
			audio.clip=connect;
			audio.Play();
		}
		target=ForJoin179.Mi3D.parent;
		Transform[] children=ForJoin179.Hi3D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=ForJoin179.Hi3D.transform.name)
			{
				child.DetachChildren();child.parent=target;
				if(child.tag=="RunU")
				{child.renderer.enabled=true;}
			}
		}
		win=false;
	}
	// music works as a one-shot guard, so completion runs once even though Join is called after
	// every release.
	if(!pit&&!vib&&!mus&&!pro&&!noi&&!win&&music)
	{
		// Disables pinch zoom and BackClick and hides the objects found in Start before the
		// success sound and particles start.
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
		// Gathers the merged result under mid, then re-centres mid and the board at zoom 12 for
		// the end view.
		Transform[] children=target.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in children)
		{
			if(child.name!=mid.name)
			{
				child.DetachChildren();
				child.parent=mid;
			}
		}
		mid.position=new Vector3(0,0,mid.position.z);
		camera.orthographicSize=12;
		plane.position=new Vector3(0,0,plane.position.z);
		light.SetBool("on",true);
		// Starts Update's completion timer.
		over=true;
		levelno=Application.loadedLevel+1;
			// This only raises soldavik_demo.dowork; the coin award itself happens in Update once
			// soldavik_demo.incr_coin is set.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
		// The event name is "Level " plus the scene index saved in Start.
		FlurryManager.logEvent("Level "+lno);
		ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
		                                           .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		// Runs on a background continuation, so the PlayerPrefs totals are read before the query,
		// on the main thread; the first UserDataTable row whose user_name matches the current user
		// is overwritten.
		query.FirstAsync().ContinueWith(t => {
			ParseObject user = t.Result;
			user["total_coin_count"] = totalCoins;
			user["total_hint_used_count"]=totalHints;
			user.SaveAsync();
		});
	}
	
	}
	/// <summary>
	/// For each group that is still unmerged, sets each piece flag only when three things hold:
	/// ForJoin179's distance for it is under 0.6, the hit collider has the expected name, and its
	/// coordinate exactly equals the mark's. Groups ending in D compare x; groups ending in R
	/// compare y. Flags of merged groups are no longer updated.
	/// </summary>
	void JoiningFlag()
	{
			if(mus)
			{
				if(ForJoin179.DuD<0.6)
				{
					if(ForJoin179.HuD.collider.name=="s")
					{
						if(ForJoin179.HuD.collider.transform.position.x==ForJoin179.MuD.position.x)
						{FuD=true;}
						else{FuD=false;}
					}
					else{FuD=false;}
				}
				else{FuD=false;}
			}
			if(pro)
			{
				if(ForJoin179.DpD<0.6)
				{
					if(ForJoin179.HpD.collider.name=="r")
					{
						if(ForJoin179.HpD.collider.transform.position.x==ForJoin179.MpD.position.x)
						{FpD=true;}
						else{FpD=false;}
					}
					else{FpD=false;}
				}
				else{FpD=false;}
				if(ForJoin179.DoD<0.6)
				{
					if(ForJoin179.HoD.collider.name=="p1")
					{
						if(ForJoin179.HoD.collider.transform.position.x==ForJoin179.MoD.position.x)
						{FoD=true;}
						else{FoD=false;}
					}
					else{FoD=false;}
				}
				else{FoD=false;}
				if(ForJoin179.DgD<0.6)
				{
					if(ForJoin179.HgD.collider.name=="a1")
					{
						if(ForJoin179.HgD.collider.transform.position.x==ForJoin179.MgD.position.x)
						{FgD=true;}
						else{FgD=false;}
					}
					else{FgD=false;}
				}
				else{FgD=false;}
				if(ForJoin179.Da1D<0.6)
				{
					if(ForJoin179.Ha1D.collider.name=="t2")
					{
						if(ForJoin179.Ha1D.collider.transform.position.x==ForJoin179.Ma1D.position.x)
						{Fa1D=true;}
						else{Fa1D=false;}
					}
					else{Fa1D=false;}
				}
				else{Fa1D=false;}
			}
			if(noi)
			{
				if(ForJoin179.Do1D<0.6)
				{
					if(ForJoin179.Ho1D.collider.name=="i2")
					{
						if(ForJoin179.Ho1D.collider.transform.position.x==ForJoin179.Mo1D.position.x)
						{Fo1D=true;}
						else{Fo1D=false;}
					}
					else{Fo1D=false;}
				}
				else{Fo1D=false;}
				if(ForJoin179.Di2D<0.6)
				{
					if(ForJoin179.Hi2D.collider.name=="s1")
					{
						if(ForJoin179.Hi2D.collider.transform.position.x==ForJoin179.Mi2D.position.x)
						{Fi2D=true;}
						else{Fi2D=false;}
					}
					else{Fi2D=false;}
				}
				else{Fi2D=false;}
			}
			if(win)
			{
				if(ForJoin179.Di3D<0.6)
				{
					if(ForJoin179.Hi3D.collider.name=="n1")
					{
						if(ForJoin179.Hi3D.collider.transform.position.x==ForJoin179.Mi3D.position.x)
						{Fi3D=true;}
						else{Fi3D=false;}
					}
					else{Fi3D=false;}
				}
				else{Fi3D=false;}
			}

			// The pit group has one piece, so Join merges it as soon as FtR is true.
			if(pit)
			{
				if(ForJoin179.DtR<0.6)
				{
					if(ForJoin179.HtR.collider.name=="c")
					{
						if(ForJoin179.HtR.collider.transform.position.y==ForJoin179.MtR.position.y)
						{FtR=true;}
						else{FtR=false;}
					}
					else{FtR=false;}
				}
				else{FtR=false;}
			}
			if(vib)
			{
				if(ForJoin179.DbR<0.6)
				{
					if(ForJoin179.HbR.collider.name=="r1")
					{
						if(ForJoin179.HbR.collider.transform.position.y==ForJoin179.MbR.position.y)
						{FbR=true;}
						else{FbR=false;}
					}
					else{FbR=false;}
				}
				else{FbR=false;}
				if(ForJoin179.Da1R<0.6)
				{
					if(ForJoin179.Ha1R.collider.name=="t1")
					{
						if(ForJoin179.Ha1R.collider.transform.position.y==ForJoin179.Ma1R.position.y)
						{Fa1R=true;}
						else{Fa1R=false;}
					}
					else{Fa1R=false;}
				}
				else{Fa1R=false;}
				if(ForJoin179.Di2R<0.6)
				{
					if(ForJoin179.Hi2R.collider.name=="o2")
					{
						if(ForJoin179.Hi2R.collider.transform.position.y==ForJoin179.Mi2R.position.y)
						{Fi2R=true;}
						else{Fi2R=false;}
					}
					else{Fi2R=false;}
				}
				else{Fi2R=false;}
			}
	}
}

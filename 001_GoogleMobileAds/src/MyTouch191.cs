/*
 * Drives one-finger dragging of puzzle pieces and panning of the board, then joins pieces whose
 * ForJoin191 rays show them touching and aligned. Update routes each touch phase to ObjBegan,
 * ObjMove and ObjEnded on the parent of the touched collider. Six frames after a touch ends it
 * calls Join, which refreshes alignment flags through JoiningFlag and merges each ready group
 * once. When all five group flags are cleared, the level-complete sequence runs: effects, a camera
 * reset, a progress flag for soldavik_demo and a Parse sync of coin and hint totals. The group
 * flags and over/work are public statics.
 */
using UnityEngine;
using Parse;

public class MyTouch191 : MonoBehaviour 
{
	/// <summary>
	/// Each flag stays true while its group is still unjoined; Join clears it once, and when all
	/// five are false touch input is ignored.
	/// </summary>
	public static bool dou,twi,pai,twin,dup;
	/// <summary>
	/// Per-ray alignment results recomputed by JoiningFlag; a group joins only when all of its
	/// flags are true (o and b for dou, u and l1 for dup).
	/// </summary>
	bool FoR,FbR,FwR,FaR,Fw1D,FuD,Fl1D;
	/// <summary>
	/// Index into pos of the last position recorded before NewRay.flag was raised; ObjEnded walks
	/// it backwards, and -1 means no history.
	/// </summary>
	int j=-1;
	bool music,isdown;
	Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	float l;
	/// <summary>
	/// Index of the newest entry in pos; it is reset to -1 when a piece is picked up, so the
	/// history covers the current drag only.
	/// </summary>
	int i=-1;
	Transform t;
	public Transform mid;
	bool mov;
	ParticleEmitter p,p1,p2,p3;

	/// <summary>
	/// Join plays the connect clip only while count is below this, so with five groups the fifth
	/// join is silent and the success clip plays instead.
	/// </summary>
	int w1=5;
	/// <summary>
	/// Position history of the dragged piece, with one entry for each move made while NewRay.flag
	/// is false.
	/// </summary>
	Vector3[] pos=new Vector3[5000];
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame timer after completion; work set to false stops drag handling.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public static int levelno;
	/// <summary>
	/// count tallies joins; wait counts frames after a touch ends, before Join runs.
	/// </summary>
	int count,wait; 
	bool w;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	int lno,coin;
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
		dup=twin=pai=twi=dou=true;
		FoR=FbR=FwR=FaR=Fw1D=FuD=Fl1D=false;
		music=true;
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
	void Update()
	{
		// A coin request raised elsewhere pays 5 coins only when this level is the furthest
		// reached: on level 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4, so a
		// replay adds nothing. The request is cleared either way.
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
		// w is set when a touch ends; Join then runs on the sixth Update afterwards, which gives
		// ForJoin191 frames to recast rays from the dropped positions.
		if(w)
		{
			wait++;
		}
		if(wait>5)
		{
			Join ();
			wait=0;
			w=false;
		}
		// About 180 frames after completion, the level-complete panel is animated in and work is
		// turned off, which blocks further drags.
		if(over)
		{
			timer++;
		}
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		int numOfTouches=Input.touchCount;	
		// Once two or more fingers are down, dragging stays off until every finger lifts, so a
		// pinch cannot turn into a drag.
		if(numOfTouches==0)
		{
			mov=true;
		}
		if(numOfTouches>=2)
		{
			mov=false;
		}
		 // All groups are joined, so the level is finished and touches are ignored.
		 if(!dou && !twi && !pai && !twin && !dup)
		{
			
		}
		else
		{
            if (mov && work && numOfTouches == 1)
			{
				Touch fingerInfo = Input.GetTouch (0);
				if(fingerInfo.phase==TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay (fingerInfo.position);
					RaycastHit hit;

					// g is cleared before the ray, so a Began on empty space leaves the later
					// phases with nothing to act on.
					g=null;
					if (Physics.Raycast (ray, out hit))
					{
						g=hit.collider.gameObject;
						// Border pieces and buttons are never dragged; any other hit collider
						// drags its parent.
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
						{

							t=g.transform.parent;
							i=j=-1;
							print(t.name);
							// Parents that are UI panels keep their position, while a piece is
							// lifted to z -2 while held and ObjEnded sets it back to -1.
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
							}
						}
						// Touching Plane pans its parent, the board, through the same begin, move
						// and end steps.
						if(g.name=="Plane")
						{
							t=g.transform.parent;
							ObjBegan (t);
						}

					}
				}
				// Moved and Stationary both call ObjMove, so the piece tracks the finger and the
				// alignment flags keep updating.
				if(g!=null && fingerInfo.phase==TouchPhase.Moved)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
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
						ObjMove (t);
					}
					
				}
				if(g!=null && fingerInfo.phase==TouchPhase.Stationary)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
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
						ObjMove (t);
					}
				}
				if(g!=null && fingerInfo.phase==TouchPhase.Ended)
				{
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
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
						ObjEnded (t);
					}
					// Any release, including one on a UI parent, schedules a Join.
					w=true;
				}
			}
		}
 	}
	/// <summary>
	/// Stores the start position and the world-space offset between object and finger at the
	/// object's screen depth, so ObjMove keeps that offset and the object does not jump under the
	/// finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos=t1.position;
	}
	void ObjMove(Transform t1)
	{
		Vector3 sPoint1=new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 temp=Camera.main.ScreenToWorldPoint(sPoint1)+offset;

		// The board is clamped to a pan range that widens as the orthographic size shrinks: at
		// size 12.5 both axes stay within ±3, at 10.5 x stays within ±4 and y within ±5, and above
		// 14.4 the board is pinned at the origin. Sizes outside 8 to 15 leave the board where it
		// is.
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
				if(temp.x>0f)
				{
					temp.x=0;
				}
				if(temp.x<-0f)
				{
					temp.x=-0;
				}
				if(temp.y>0f)
				{
					temp.y=0f;
				}
				if(temp.y<-0f)
				{
					temp.y=-0;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(temp.x>1)
				{
					temp.x=1;
				}
				if(temp.x<-1)
				{
					temp.x=-1;
				}
				if(temp.y>1)
				{
					temp.y=1;
				}
				if(temp.y<-1)
				{
					temp.y=-1;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(temp.x>2)
				{
					temp.x=2;
				}
				if(temp.x<-2)
				{
					temp.x=-2;
				}
				if(temp.y>2)
				{
					temp.y=2;
				}
				if(temp.y<-2)
				{
					temp.y=-2;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(temp.x>3)
				{
					temp.x=3;
				}
				if(temp.x<-3)
				{
					temp.x=-3;
				}
				if(temp.y>3)
				{
					temp.y=3;
				}
				if(temp.y<-3)
				{
					temp.y=-3;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(temp.x>3)
				{
					temp.x=3;
				}
				if(temp.x<-3)
				{
					temp.x=-3;
				}
				if(temp.y>4)
				{
					temp.y=4;
				}
				if(temp.y<-4)
				{
					temp.y=-4;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(temp.x>4)
				{
					temp.x=4;
				}
				if(temp.x<-4)
				{
					temp.x=-4;
				}
				if(temp.y>5)
				{
					temp.y=5;
				}
				if(temp.y<-5)
				{
					temp.y=-5;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(temp.x>4)
				{
					temp.x=4;
				}
				if(temp.x<-4)
				{
					temp.x=-4;
				}
				if(temp.y>6)
				{
					temp.y=6;
				}
				if(temp.y<-6)
				{
					temp.y=-6;
				}
				t1.position=temp;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(temp.x>5)
				{
					temp.x=5;
				}
				if(temp.x<-5)
				{
					temp.x=-5;
				}
				if(temp.y>7)
				{
					temp.y=7;
				}
				if(temp.y<-7)
				{
					temp.y=-7;
				}
				t1.position=temp;
			}
		}
		else
		{
			// Pieces follow the finger freely, but a position is recorded only while NewRay.flag
			// is false and only when the piece actually moved, so ObjEnded can step back to it.
			t1.position=temp;
		if(!NewRay.flag)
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

		// Flags are refreshed on every move, using the ray results from the latest ForJoin191
		// update.
		JoiningFlag();
	}
	}
	void ObjEnded(Transform t1)
	{
		// Whole-number positions let the exact coordinate comparisons in JoiningFlag match.
		float tx=Mathf.Round(t1.position.x);
		float ty=Mathf.Round(t1.position.y);

		if(t1.name=="GameObject")
		{

			t1.position=new Vector3(tx,ty,t1.position.z);
		}
		
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set, the piece returns to its last recorded spot (or to its drag
			// start when nothing was recorded) instead of staying at the release point.
			if(NewRay.flag)
			{

				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round (pos[j].x),Mathf.Round (pos[j].y),-2);
				}
			}
			else
			{
				t1.position=new Vector3(tx,ty,-2);
			}
			
			// Dropping back to z -1 with NewRay.flag set steps two entries back through the
			// history: with j at 3 the piece ends at pos[1], and once j reaches -1 it ends at the
			// drag start. The second step runs only if NewRay.flag is still set.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else
				{
					j-=1;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round (pos[j].x),Mathf.Round (pos[j].y),-1);
					if(NewRay.flag)
					{ 
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j-=1;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round (pos[j].x),Mathf.Round (pos[j].y),-1);
						}

					}
					NewRay.doray=false;
				}
			}
			else
			{
				// Without the flag, the snapped x and y from above are kept and only z returns to
				// -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;

			}

		}
	}
	void Join()
	{
		// a starts as the board and is replaced by the parent used in each group that joins, so
		// the completion step gathers from the last parent used.
		Transform a=plane;
		JoiningFlag();
		JoiningFlag();
		// Each ready group plays the connect clip, then moves every descendant of the hit piece
		// under the parent of the casting piece. GetComponentsInChildren includes the hit root
		// itself, so the name test skips it, and DetachChildren flattens each child so nothing
		// stays nested. Children tagged Run (RunR or RunD for some hits) are made visible, and
		// clearing the flag keeps the group from joining twice.
		if(dou && FoR && FbR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			a=ForJoin191.MoR.parent;
			Transform[] trs = ForJoin191.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.HoR.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			trs = ForJoin191.HbR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.HbR.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			
			dou=false;
		}
		if(twi && FwR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			a=ForJoin191.MwR.parent;
			Transform[] trs = ForJoin191.HwR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.HwR.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			
			twi=false;
		}
		if(pai && FaR)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			a=ForJoin191.MaR.parent;
			Transform[] trs = ForJoin191.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.HaR.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="RunR")
						child.renderer.enabled=true;
				}
			}
			
			pai=false;
		}
		if(twin && Fw1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			a=ForJoin191.Mw1D.parent;
			Transform[] trs = ForJoin191.Hw1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.Hw1D.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			
			twin=false;
		}
		if(dup && FuD && Fl1D)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			a=ForJoin191.MuD.parent;
			Transform[] trs = ForJoin191.HuD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.HuD.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="Run")
						child.renderer.enabled=true;
				}
			}
			trs = ForJoin191.Hl1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != ForJoin191.Hl1D.transform.name)
				{
					child.DetachChildren();
					child.parent=a;
					
					if(child.tag=="RunD")
						child.renderer.enabled=true;
				}
			}
			
			dup=false;
		}
		// music guards the completion sequence so that it runs once, even though Join keeps being
		// called on later releases.
		if(!dou && !twi && !pai && !twin && !dup && music)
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
			// Everything under a except mid is moved under mid, which is then centred along with
			// the board at orthographic size 12.
			Transform[] trs = a.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in trs)
			{
				if (child.name != mid.name)
				{
					child.DetachChildren();
					child.parent=mid;
					
				}
			}
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
			// Coin awarding is deferred to soldavik_demo and only requested when this level is the
			// furthest reached.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}

			// The Parse row whose user_name matches the current user receives the stored coin and
			// hint totals.
			FlurryManager.logEvent("Level "+lno);
                     var tquery = ParseObject.GetQuery("UserDataTable")
                                            .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Totals are read from PlayerPrefs before the query, so values saved after
			// completion reach the server on a later sync.
			tquery.FirstAsync().ContinueWith(t =>
			{
				var obj = t.Result;
				obj["total_coin_count"] = totalCoins;
				obj["total_hint_used_count"] = totalHints;
				obj.SaveAsync();
			});


		}
	}

	/// <summary>
	/// For each pending group, a ray flag turns true when the hit lies closer than 0.6, the hit
	/// collider has the expected name and the two pieces line up exactly: the same y for rightward
	/// rays, the same x for downward ones. A miss leaves the distance infinite, so the test fails
	/// before the stored hit is read.
	/// </summary>
	void JoiningFlag()
	{
		if(twin)
		{
			if(ForJoin191.Dw1D<0.6 && ForJoin191.Hw1D.collider.name=="i1")
			{
				if(ForJoin191.Hw1D.collider.transform.position.x==ForJoin191.Mw1D.position.x)
				{
					Fw1D=true;
				}
				else
					Fw1D=false;
			}
			else
			{
				Fw1D=false;
			}	
		}
		if(dup)
		{
			if(ForJoin191.DuD<0.6 && ForJoin191.HuD.collider.name=="p")
			{
				if(ForJoin191.HuD.collider.transform.position.x==ForJoin191.MuD.position.x)
				{
					FuD=true;
				}
				else
					FuD=false;
			}
			else
			{
				FuD=false;
			}
			if(ForJoin191.Dl1D<0.6 && ForJoin191.Hl1D.collider.name=="e1")
			{
				if(ForJoin191.Hl1D.collider.transform.position.x==ForJoin191.Ml1D.position.x)
				{
					Fl1D=true;
				}
				else
					Fl1D=false;
			}
			else
			{
				Fl1D=false;
			}
			}
		
		if(dou)
		{
			if(ForJoin191.DoR<0.6 && ForJoin191.HoR.collider.name=="u")
			{
				if(ForJoin191.HoR.collider.transform.position.y==ForJoin191.MoR.position.y)
				{
					FoR=true;
				}
				else
					FoR=false;
			}
			else
			{
				FoR=false;
			}
			
			if(ForJoin191.DbR<0.6 && ForJoin191.HbR.collider.name=="l")
			{
				if(ForJoin191.HbR.collider.transform.position.y==ForJoin191.MbR.position.y)
				{
					FbR=true;
				}
				else
					FbR=false;
			}
			else
			{
				FbR=false;
			}
		}
		
		if(twi)
		{
			if(ForJoin191.DwR<0.6 && ForJoin191.HwR.collider.name=="i")
			{
				if(ForJoin191.HwR.collider.transform.position.y==ForJoin191.MwR.position.y)
				{
					FwR=true;
				}
				else
					FwR=false;
			}
			else
			{
				FwR=false;
			}
		}
		
		if(pai)
		{
			if(ForJoin191.DaR<0.6 && ForJoin191.HaR.collider.name=="i1")
			{
				if(ForJoin191.HaR.collider.transform.position.y==ForJoin191.MaR.position.y)
				{
					FaR=true;
				}
				else
					FaR=false;
			}
			else
			{
				FaR=false;
			}
		}
	}
}

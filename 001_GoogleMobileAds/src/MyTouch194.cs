using Parse;
using UnityEngine;


public class MyTouch194:MonoBehaviour
{
	int i=-1;
	int j;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	float l;
	Transform t,level,plane;
	public Transform mid;
	public static bool wri,loc,wal,cha,rin;
	bool FrR,FsR,FbR,Fc2R,FhD,FwD,FlD,Fl2D,FiD;
	bool mov,music;

	bool isdown;
	public static bool over,work;
	ParticleEmitter p,p1,p2,p3;
	Animator light;
	Vector3 Border;
	int timer,w1=6,lno;
	public static int levelno;
	private PinchZoom pinch;
	private GameObject g,back,hcoin,bulb,rajmudra;
	float dist;

	public AudioClip connect,success;
	int count,wait,coin;			//count -> number of joins, connect sound plays only for the first ones
	bool w;
	Vector3[] pos=new Vector3[5000];

	void Start()
	{																//finding objects with the help of their names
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

		wri=rin=cha=wal=loc=true;
		FrR=FsR=FbR=Fc2R=FhD=FwD=FlD=Fl2D=FiD=false;		//setting all flags to FALSE
		music=true;

		lno=Application.loadedLevel;						//getting index of current game scene 
		print(lno);
		
		p.enabled=false;									//disables all the particle emitters
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;

		count=0;
		mov=true;
		light.SetBool("on",false);							 //turning off special effect on image connection
		over=false;
		timer=0;
		work=true;

	}

	void Update()
	{
		if(soldavik_demo.incr_coin)
		{
			// Scene indices start at 0, so the next level's index is the current one plus 1.
			levelno = Application.loadedLevel + 1;
			
			coin = PlayerPrefs.GetInt("coins");
			// LevelCount holds the index of the next unplayed scene, so 5 coins are awarded only
			// once per level. For example, at scene 3 with LevelCount 3 the player gets 5 coins
			// and LevelCount becomes 4. A replay then tests 4 <= 3, which fails, so no coins are
			// added.
			if (PlayerPrefs.GetInt("LevelCount") <= Application .loadedLevel)
			{
				coin = coin + 5;

				PlayerPrefs.SetInt("LevelCount", levelno);

				PlayerPrefs.SetInt("coins", coin);

				

				PlayerPrefs.Save();

				level_select.go=true;

				
				
			}
			// The request is cleared even when no coins are given, so it is handled only once.
			soldavik_demo.incr_coin=false;
		}
		if(w)
		{
			wait++;
		}
		// Join runs on the sixth frame after a release, once wait reaches 6. This gives the
		// release position and the ForJoin194 values time to settle before the groups are tested.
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
		// The level-complete panel opens about 180 frames after the final join. Work is switched
		// off here, so dragging stays disabled from then on.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);			//rendering level completed option
			onhit.isadd=true;
		}
		int ts=Input.touchCount;
		
		// After a two-finger gesture, dragging stays off until every finger is lifted. This stops
		// a pinch from turning into a drag when one finger is lifted early.
		if(ts==0)
		{
			mov=true;
		}
		
		if(ts>=2)
		{
			mov=false;
		}
		
		// Once all five groups are joined (their flags become false), touches are ignored
		// altogether.
		if(!wri && !loc && !wal && !cha && !rin)   // ignore touches once every group is joined
		{
			
		}
		
		else
		if(mov && work && ts==1)
		{
			Touch touch=Input.GetTouch(0); 							//if objcts are not picked ,refuses to take actions after second finger
			
			if(touch.phase==TouchPhase.Began)
			{
				Ray r = Camera.main.ScreenPointToRay(touch.position);
				
				RaycastHit hit ;
				
				g=null;
				if(Physics.Raycast(r,out hit)) 					//includes selection criteria 
				{
					g=hit.collider.gameObject;
					// Board edges, the background plane and menu buttons are never picked as
					// pieces. The Plane is handled below, where it pans the board.
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name != "levels" && g.name !="next" && g.name!="replay"&&g.name!="play")
					{															//objects with these names are not picked
						t=g.transform.parent;
						print(t.name);
						i=j=-1;
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint"||t.name=="ref" ||t.name=="loading")
						{
							// do nothing for these gameobject
							
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							// Z is set to -2 so the dragged piece draws above the pieces resting
							// at -1.
							t.position=new Vector3(t.position.x,t.position.y,-2); //grabed objcts appears above other objcts
							ObjBegan(t);													//object is just ready to move
						}
						
					}
					
					if(hit.collider.gameObject.name=="Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			if(g!=null && touch.phase==TouchPhase.Moved)								//object moved
			{
				// These name tests use g and t from the Began phase. A Moved or Ended touch
				// therefore acts on what this touch's Began picked, or on nothing if it hit
				// nothing.
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name != "levels" && g.name !="next" && g.name!="replay"&&g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint" ||t.name=="ref" || t.name=="loading")
					{
						// do nothing for these gameobjcts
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
			if(g!=null && touch.phase==TouchPhase.Stationary)								//object stops moving
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name != "levels" && g.name !="next" && g.name!="replay"&&g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint" ||t.name=="ref" || t.name=="loading")
					{
						// do nothing for these gameobjcts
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
			if(g!=null && touch.phase==TouchPhase.Ended)						//object released
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name !="levels" && g.name !="next" && g.name!="replay"&&g.name!="play")
				{
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" ||t.name=="Question" || t.name=="Coins" || t.name=="Hint" ||t.name=="ref"  || t.name=="loading")
					{
						// do nothing for these gameobjcts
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
				
				// Only a released touch schedules a join check, so groups can snap only after a
				// drag ends, never during one.
				w=true;			//enables pair rejoin after 5 frames
			}
		}
	}
	
	/// <summary>
	/// Keeps the offset from the finger to the piece's origin, so the piece does not jump to centre
	/// under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		// The piece's own screen depth is used, so the unprojected finger point stays on the
		// piece's plane.
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z)); 
		TempPos=t1.position;      //stores current object position
	}
	
	void ObjMove(Transform t1)
	{
		
		Vector3 scanPos2=new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z);
		q=Camera.main.ScreenToWorldPoint(scanPos2)+offset;
		
		
		// The board ("GameObject") is panned within limits that widen as the camera zooms in. At
		// size 12.5 the board is held to ±3 on both axes. At size 8.5 it is held to ±5 on x and ±7
		// on y. Between 14.4 and 15 it is locked at the origin. Sizes outside 8 to 15 leave the
		// board where it is.
		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
			{
				if(q.x > 0)
					q.x = 0;
				if(q.x < -0)
					q.x = -0;
				if(q.y > 0)
					q.y = 0;
				if(q.y < -0)
					q.y = -0;
				
				t1.position=q;
			}
			
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(q.x > 1)
					q.x = 1;
				if(q.x < -1)
					q.x = -1;
				if(q.y > 1)
					q.y = 1;
				if(q.y < -1)
					q.y = -1;
				
				t1.position=q;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(q.x > 2)
					q.x = 2;
				if(q.x < -2)
					q.x = -2;
				if(q.y > 2)
					q.y = 2;
				if(q.y < -2)
					q.y = -2;
				
				t1.position=q;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(q.x > 3)
					q.x = 3;
				if(q.x < -3)
					q.x = -3;
				if(q.y > 3)
					q.y = 3;
				if(q.y < -3)
					q.y = -3;
				
				t1.position=q;
			}
			
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(q.x > 3)
					q.x = 3;
				if(q.x < -3)
					q.x = -3;
				if(q.y > 4)
					q.y = 4;
				if(q.y < -4)
					q.y = -4;
				
				t1.position=q;
			}
			
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(q.x > 4)
					q.x = 4;
				if(q.x < -4)
					q.x = -4;
				if(q.y > 5)
					q.y = 5;
				if(q.y < -5)
					q.y = -5;
				
				t1.position=q;
			}
			
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(q.x > 4)
					q.x = 4;
				if(q.x < -4)
					q.x = -4;
				if(q.y > 6)
					q.y = 6;
				if(q.y < -6)
					q.y = -6;
				
				t1.position=q;
			}
			
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(q.x > 5)
					q.x = 5;
				if(q.x < -5)
					q.x = -5;
				if(q.y > 7)
					q.y = 7;
				if(q.y < -7)
					q.y = -7;
				
				t1.position=q;
			}
			
		}
		else
		{
			t1.position=q;											//objects are on finger position & just above board level
			
			// A position is recorded only while NewRay.flag is clear. Each distinct step takes one
			// slot in pos, so a single drag can store at most 5000 steps.
			if(!NewRay.flag)										//records positions only while NewRay.flag is not set
			{
				if(i==-1)											
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				else if(t1.position!=TempPos)						//stores position of every step of movement
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
					
					
				}
				// j marks the newest recorded position, which is where ObjEnded falls back to.
				j=i;												//used for returning objects at last successful position
			}
			
			JoiningFlag();
		}
	}
	
	void ObjEnded(Transform t1)
	{														//rounds object position to whole units
		
		// Positions are rounded to whole units. For example, 2.6 becomes 3 and -1.4 becomes -1.
		// This lets JoiningFlag compare coordinates for exact equality.
		float x=Mathf.Round(t1.position.x);
		float y=Mathf.Round(t1.position.y);
		
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(x,y,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			
			// While NewRay.flag is set, the piece goes back to a recorded position instead of its
			// rounded drop point. With nothing recorded it returns to its start position, TempPos.
			if(NewRay.flag)									//if is close to any position, returns back 
			{
				if(j==-1)
				{
					t1.position=TempPos;					//TempPos -> position where object starts movement
				}
				
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);		//j -> last position object fix
				}
				
			}
			
			else
			{
				t1.position=new Vector3(x,y,-2);				//rounded position fixed for object
				
			}
			
			
			if(NewRay.flag)
			{
				if(j==-1)												//if not possible to fix at nearby position, returns to TempPos
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
					
				}
				
				else
				{
					// This steps back through at most two earlier recorded positions. If it runs
					// back past the first one, the piece returns to scanPos.
					j--;											//j--
					// The resting depth is -1, which is below dragged pieces at -2.
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);		//stops object in just below board level at the last position
					if(NewRay.flag)
					{
						if(j==-1)						//still stops at nearby position, returns -> scanPos
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
							
						}
						else
						{
							j--;						//j--
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);						//again new attempt
						}
					}
					NewRay.doray=false;						//stop raycast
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
	/// Joins each completed group once, then sets its group flag to false so the group is never
	/// joined again.
	/// </summary>
	void Join()				//pair moving at equal positions
	{
		
		Transform tt=plane;
		
		// Recomputes the flags from the current positions before any group is tested.
		JoiningFlag();								//sets up neccessary flags before moving
		JoiningFlag();
		
		if(wri==true && FrR==true && FsR==true && FbR==true)					//according to position of pair with help of flag variable, pairs moved to a common world
		{
			count++;
			// count rises by one for each joined group, so the connect sound plays only while
			// count is below 6.
			if(count<w1)							//connect sound only while count is below w1
			{
				audio.clip=connect;
				audio.Play();
			}
			tt=ForJoin194.MrR.parent;							//stores ref of rod parent
			Transform[] listt=ForJoin194.HrR.transform.GetComponentsInChildren<Transform>();
			// Each child except the holder itself is moved under the target group's parent.
			// DetachChildren runs first so that nested children are moved one by one in this loop
			// and do not travel with their old parent.
			foreach (Transform x in listt)						//moves all childs of tangram piece to common parent and sets back the initial parent of tangram piece
			{
				if(x.name!=ForJoin194.HrR.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					// Only children tagged "Run" (or "RunU" or "RunL" in the groups below) are
					// made visible when they join.
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;			//enables mate
					}
				}
			}
			listt=ForJoin194.HsR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.HsR.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			listt=ForJoin194.HbR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.HbR.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			wri=false;
		}
		
		if(loc==true && Fc2R==true)
		{
			count++;
			if(count<w1)
			{
				
				audio.clip=connect;
				audio.Play();
				
			}
			tt=ForJoin194.Mc2R.parent;
			Transform[] listt=ForJoin194.Hc2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.Hc2R.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			loc=false;
		}
		
		if(cha==true && FhD==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
				
			}
			tt=ForJoin194.MhD.parent;
			Transform[] listt=ForJoin194.HhD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.HhD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="RunU")
					{
						x.renderer.enabled=true;
					}
				}
			}
			cha=false;
		}
		
		if(wal==true && FwD==true && FlD==true && Fl2D==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
				
			}
			tt=ForJoin194.MwD.parent;
			Transform[] listt=ForJoin194.HwD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.HwD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			listt=ForJoin194.HlD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.HlD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			listt=ForJoin194.Hl2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.Hl2D.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="Run")
					{
						x.renderer.enabled=true;
					}
				}
			}
			wal=false;
		}
		
		if(rin==true && FiD==true)
		{
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
				
			}
			tt=ForJoin194.MiD.parent;
			Transform[] listt=ForJoin194.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=ForJoin194.HiD.transform.name)
				{
					x.DetachChildren();
					x.parent=tt;
					if(x.tag=="RunL")
					{
						x.renderer.enabled=true;
					}
				}
			}
			rin=false;
		}
		
		// The music flag makes this completion block run only once. It turns off zoom and the
		// back, coin, hint and bulb controls, then plays the success effects.
		if(wri==false && loc==false && cha==false && wal==false && rin==false && music==true)
		{
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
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
			
			p.enabled=true;										//enables particle emission
			p.renderer.enabled=true;
			p1.enabled=true;
			p1.renderer.enabled=true;
			p2.enabled=true;
			p2.renderer.enabled=true;
			p3.enabled=true;
			p3.renderer.enabled=true;
			
			// tt is the parent of the last group joined, so its children are gathered under mid.
			// Then the picture is re-centred at zoom size 12.
			Transform[] listt=tt.transform.GetComponentsInChildren<Transform>();
			foreach (Transform x in listt)
			{
				if(x.name!=mid.name)
				{
					x.DetachChildren();
					x.parent=mid;
				}
			}
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12f;						//zooms at fixed 12 small size level
			plane.position=new Vector3(0,0,plane.position.z);	//moves to center at perspective of camera
			
			light.SetBool("on",true);							//renders correction light effect
			over=true;
			levelno = Application.loadedLevel + 1;

			// Coins are only requested here. The award itself is made in Update when
			// soldavik_demo.incr_coin is set, and the same once-per-level test applies there.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel ) {
				
				soldavik_demo.dowork=true;   //for increment coin
			}
			FlurryManager.logEvent("Level "+lno);

			//Saving data in parse

			var query=ParseObject.GetQuery("UserDataTable")

				.WhereEqualTo("user_name",ParseUser.CurrentUser.Username);

			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The coin and hint totals in PlayerPrefs are copied to the first UserDataTable row
			// that matches the current user name.
			query.FirstAsync().ContinueWith(t =>{

				var obj=t.Result;

				
				obj["total_coin_count"]=totalCoins;
				obj["total_hint_used_count"]=totalHints;
				
				obj.SaveAsync();

			});



		}
		
	}
	
	/// <summary>
	/// A piece counts as placed when its distance is below 0.6, the expected collider was hit, and
	/// a coordinate exactly matches its mate. The groups for cha, rin and wal compare x. The groups
	/// for wri and loc compare y.
	/// </summary>
	void JoiningFlag()				//using position and collider name set flag
	{
		// A group's flags are updated only while that group is still unjoined. After joining, its
		// flags keep their last values.
		if(cha==true)
		{
			if(ForJoin194.DhD<.6 && ForJoin194.HhD.collider.name=="a")
			{
				if(ForJoin194.HhD.collider.transform.position.x==ForJoin194.MhD.position.x)
				{
					FhD=true;
				}
				else
				{
					FhD=false;
				}
			}
			else
			{
				FhD=false;
			}
		}
		if(rin==true)
		{
			if(ForJoin194.DiD<.6 && ForJoin194.HiD.collider.name=="n")
			{
				if(ForJoin194.HiD.collider.transform.position.x==ForJoin194.MiD.position.x)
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
		if(wal==true)
		{
			if(ForJoin194.DwD<.6 && ForJoin194.HwD.collider.name=="a3")
			{
				if(ForJoin194.HwD.collider.transform.position.x==ForJoin194.MwD.position.x)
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
			if(ForJoin194.DlD<.6 && ForJoin194.HlD.collider.name=="l2")
			{
				if(ForJoin194.HlD.collider.transform.position.x==ForJoin194.MlD.position.x)
				{
					FlD=true;
				}
				else
				{
					FlD=false;
				}
			}
			else
			{
				FlD=false;
			}
			if(ForJoin194.Dl2D<.6 && ForJoin194.Hl2D.collider.name=="e2")
			{
				if(ForJoin194.Hl2D.collider.transform.position.x==ForJoin194.Ml2D.position.x)
				{
					Fl2D=true;
				}
				else
				{
					Fl2D=false;
				}
			}
			else
			{
				Fl2D=false;
			}
		}
		if(wri==true)
		{
			if(ForJoin194.DrR<.6 && ForJoin194.HrR.collider.name=="i2")
			{
				if(ForJoin194.HrR.collider.transform.position.y==ForJoin194.MrR.position.y)
				{
					FrR=true;
				}
				else
				{
					FrR=false;
				}
			}
			else
			{
				FrR=false;
			}
			if(ForJoin194.DsR<.6 && ForJoin194.HsR.collider.name=="t")
			{
				if(ForJoin194.HsR.collider.transform.position.y==ForJoin194.MsR.position.y)
				{
					FsR=true;
				}
				else
				{
					FsR=false;
				}
			}
			else
			{
				FsR=false;
			}
			if(ForJoin194.DbR<.6 && ForJoin194.HbR.collider.name=="a2")
			{
				if(ForJoin194.HbR.collider.transform.position.y==ForJoin194.MbR.position.y)
				{
					FbR=true;
				}
				else
				{
					FbR=false;
				}
			}
			else
			{
				FbR=false;
			}
		}
		if(loc==true)
		{
			if(ForJoin194.Dc2R<.6 && ForJoin194.Hc2R.collider.name=="k")
			{
				if(ForJoin194.Hc2R.collider.transform.position.y==ForJoin194.Mc2R.position.y)
				{
					Fc2R=true;
				}
				else
				{
					Fc2R=false;
				}
			}
			else
			{
				Fc2R=false;
			}
		}
	}
}

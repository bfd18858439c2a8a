using UnityEngine;
using Parse;


/// <summary>
/// Drag-and-join controller for one puzzle level. Each static bool below stands for one word group
/// that is still unjoined. Once all seven are false, touch input is ignored and the completion
/// sequence runs.
/// </summary>
public class MyTouch11 : MonoBehaviour
{
	public static bool sto,pla,rev,nex,forr,exi,pau;
	bool FpR,FuR,FoR,FwR,Fa1R,Fx1R,FtD,FlD,FvD,Fe2D,FxD;
	/// <summary>
	/// i and j index into pos (-1 means nothing recorded yet). w1 caps the connect sound: it plays
	/// only while count is below 7, so for the first six joins.
	/// </summary>
	int i=-1,j,w1=7;
	bool music,isdown;
	Vector3 scanPos,offset,screenPoint,TempPos,q,Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count=0;
	/// <summary>
	/// History of distinct positions of the piece being dragged, one entry per change. It is used
	/// to step the piece back when a drop is refused.
	/// </summary>
	Vector3[] pos= new Vector3[5000];
	
	public AudioClip connect;
	public AudioClip success;
	int wait=0;
	bool w=false;
	GameObject back;
	GameObject hcoin,bulb,rajmudra;
	int lno;
	int coin;
	
	void Start(){
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		
		level= GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane= GameObject.Find ("GameObject").GetComponent<Transform>();
		p=GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts unjoined. Join clears a group's flag exactly once, when all of its
		// pieces line up.
		pau=exi=forr=nex=rev=pla=sto=true;
		FpR=FuR=FoR=FwR=Fa1R=Fx1R=FtD=FlD=FvD=Fe2D=FxD=false;
		music=true;
		// Kept for the analytics event name in Join.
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
		// Coins are awarded only if this level has never been cleared before, which means
		// LevelCount is not past it. For example, with loadedLevel 4 and LevelCount 4, coins go up
		// by 5 and LevelCount becomes 5, so a replay adds nothing.
		if( soldavik_demo.incr_coin )
		{
		
		levelno=Application.loadedLevel+1; 
		
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel ){
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			
			}
			soldavik_demo.incr_coin=false;
		}
	
		// After a release, wait counts frames. Join runs on the sixth frame after the touch ended,
		// not on the release frame itself.
		if(w){wait++;}
		if(wait>5){Join();wait=0; w=false;}
		// Once the level is over, the completion panel animates in after 180 more frames.
		// work=false then blocks further dragging.
		if(over){timer++;}
		if(timer>180){over=false;work=false;level.GetComponent<Animator>().SetBool("on",true);onhit.isadd=true;}
	
		int tc = Input.touchCount;//tc has No. of touches on device
		// A second finger (pinch) disables dragging until every finger has lifted. This keeps a
		// zoom from also moving a piece.
		if (tc == 0) {mov= true;}
		if(tc>=2){mov=false;}
		// All groups joined: no drag handling at all.
		if(sto==false && pla==false && rev==false && nex==false && forr==false && exi==false && pau==false){}
		else if(mov && work && tc == 1)
		{
			Touch touch=Input.GetTouch(0);
			
			if(touch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay (touch.position);// to get Ray from the touch position
				
				RaycastHit hit ;
				g = null;
				if (Physics.Raycast (ray,out hit ))//is set to return the RaycastHit data via out hit parameter 
				{			
					g = hit.collider.gameObject;
					// Hits on these names are not dragged as pieces. "Plane" is handled separately
					// below as a pan of the whole board.
					if ( g.name != "Plane" && g.name != "L"  && g.name!= "B"  && g.name!= "U"  && g.name!= "R"  && g.name!= "levels"  && g.name!= "next"  && g.name!= "replay"  && g.name!= "play" )
					{
						t=g.transform.parent;// t has Gameobject from hit
						i=j= -1;
						print(t.name);
						// UI parents keep their position. Every other parent is treated as a piece
						// and lifted to z -2 while held.
						if(t.name == "Pause" ||t.name == "LevelComplete" ||t.name == "Camera" ||t.name == "Question" ||t.name=="Coins" ||t.name=="Hint" ||t.name=="ref" ||t.name=="loading")
						{
							t.position= new Vector3 (t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position= new Vector3 (t.position.x,t.position.y,-2);
							ObjBegan(t);//Called to get an offset for t and set last position of t
						}
					} 
				
					if (g.name == "Plane")
					{
						t=g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			// Moved, Stationary and Ended reuse g and t from the Began frame. They skip a touch
			// whose Began hit nothing (g is null).
			if(g != null && touch.phase == TouchPhase.Moved)
			{ 
				if (g.name != "Plane" && g.name != "L"  && g.name!= "B"  && g.name!= "U"  && g.name!= "R"  && g.name!= "levels"  && g.name!= "next"  && g.name!= "replay"  && g.name!= "play" )
				{
					if(t.name == "Pause" ||t.name == "LevelComplete" ||t.name == "Camera" ||t.name == "Question" ||t.name=="Coins" ||t.name=="Hint" ||t.name=="ref" ||t.name=="loading")
					{
						t.position= new Vector3 (t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position= new Vector3 (t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				if (g.name == "Plane")
					ObjMove(t);
			}
			if(g != null && touch.phase == TouchPhase.Stationary)
			{
				if (g.name != "Plane" && g.name != "L"  && g.name!= "B"  && g.name!= "U"  && g.name!= "R"  && g.name!= "levels"  && g.name!= "next"  && g.name!= "replay"  && g.name!= "play" )
				{
					if(t.name == "Pause" ||t.name == "LevelComplete" ||t.name == "Camera" ||t.name == "Question" ||t.name=="Coins" ||t.name=="Hint" ||t.name=="ref" ||t.name=="loading")
					{
						t.position= new Vector3 (t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position= new Vector3 (t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				if (g.name == "Plane")
					ObjMove(t);
			}
			if(g != null && touch.phase == TouchPhase.Ended)
			{
				if ( g.name != "Plane"  && g.name != "L"  && g.name!= "B"  && g.name!= "U"  && g.name!= "R"  && g.name!= "levels"  && g.name!= "next"  && g.name!= "replay"  && g.name!= "play" )
				{
					if(t.name == "Pause" ||t.name == "LevelComplete" ||t.name == "Camera" ||t.name == "Question" ||t.name=="Coins" ||t.name=="Hint" ||t.name=="ref" ||t.name=="loading")
					{
						t.position= new Vector3 (t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position= new Vector3 (t.position.x,t.position.y,-2);
						ObjEnded(t);
					}
				}
				if (g.name == "Plane")
					ObjEnded(t);
				// Joining is deferred through w/wait, see above.
				w=true;
			}
		}
	}
	/// <summary>
	/// Records the grab offset so the piece keeps its relative position under the finger instead of
	/// snapping its centre to the touch.
	/// </summary>
	void ObjBegan(Transform t1)//to get an offset for t and Transform set TempPos=last position of t
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
		offset = scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos=t1.position;
	
	}
	/// <summary>
	/// Pieces follow the finger freely. The board ("GameObject") pans only within limits that widen
	/// as the camera zooms in.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z); // Touch position with screenPoint.z 
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset; // To get the new position of Gameobject(ScreenToWorld point) added with offset
		if(t1.name=="GameObject"){
			// Each orthographicSize band sets a clamp. For example, a size of 12.5 limits x and y
			// to ±3, and 8.5 limits x to ±5 and y to ±7. Outside 8 to 15 no band matches and the
			// board does not move.
			if(camera.orthographicSize>14.4&& camera.orthographicSize<=15)
			{	
				if ( curPosition.x > 0)
				{
					curPosition.x = 0;
				}
				if (curPosition.x < -0)
				{
					curPosition.x = -0;
				}
				if(curPosition.y > 0)
					curPosition.y=0;
				if(curPosition.y < -0)
					curPosition.y=-0;
				t1.position = curPosition; //To Intialize the Item to  next position specified Border
			}
		

			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
			
				if ( curPosition.x > 1)
				{
					curPosition.x = 1;
				}
				if (curPosition.x < -1)
				{
					curPosition.x = -1;
				}
				if(curPosition.y>1)
					curPosition.y=1;
				if(curPosition.y<-1)
					curPosition.y=-1;
				
				t1.position = curPosition; //To Intialize the Item to  next position
			}
			
			if (camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if (curPosition.x > 2)
				{
					curPosition.x = 2;
				}
				if (curPosition.x < -2)
				{
					curPosition.x = -2;
				}
				if(curPosition.y>2)
					curPosition.y=2;
				if(curPosition.y<-2)
					curPosition.y=-2;
				t1.position = curPosition; //To Intialize the Item to  next position 
			}
			
			if (camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if (curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if (curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				
				if(curPosition.y>3)
					curPosition.y=3;
				if(curPosition.y<-3)
					curPosition.y=-3;
				
				t1.position = curPosition; //To Intialize the Item to  next position
			}
			
			if (camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if (curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if (curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y>4)
					curPosition.y=4;
				if(curPosition.y<-4)
					curPosition.y=-4;
				t1.position = curPosition;//To Intialize the Item to  next position
			}

			if (camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if (curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if (curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y>5)
					curPosition.y=5;
				if(curPosition.y<-5)
					curPosition.y=-5;
				t1.position = curPosition; //To Intialize the Item to  next position
			}
				
			if (camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if (curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if (curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				
				if(curPosition.y>6)
					curPosition.y=6;
				if(curPosition.y<-6)
					curPosition.y=-6;
				
				t1.position = curPosition; //To Intialize the Item to  next position 
			}
			
			if (camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if (curPosition.x > 5)
				{
					curPosition.x = 5;
				}
				if (curPosition.x < -5)
				{
					curPosition.x = -5;
				}
				if(curPosition.y>7)
					curPosition.y=7;
				if(curPosition.y<-7)
					curPosition.y=-7;
				t1.position = curPosition; //To Intialize the Item to  next position 
			}
		
		}
		else
		{
			t1.position = curPosition; //To Intialize the Item to  next position
			// History is recorded only while NewRay.flag is false. Only positions that differ from
			// the last one are stored, so a stationary finger adds no entries.
			if (NewRay.flag==false){
				if (i==-1){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				
				else if (t1.position!=TempPos ){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j=i;
				
			}
			// Re-evaluates the join state on every move so ForJoin11's distances are current at
			// release.
			JoiningFlag();//Called to Calculate the distance between Flag and the gameobject which has minimum distance
		}
	}
	/// <summary>
	/// On release, a piece snaps to whole units. If NewRay.flag is set, the drop is refused and the
	/// piece steps back through pos. With no history (j == -1) it returns to where it was grabbed.
	/// </summary>
	void ObjEnded(Transform t1)//Called when the gameobject is placed never touched again
	{
		float f1 = Mathf.Round(t1.position.x); // Round to integer value
		float f2 = Mathf.Round(t1.position.y);
		
		// The board snaps to whole units too, so its offsets stay integral.
		if ( t1.name =="GameObject"){t1.position = new Vector3(f1,f2,t1.position.z);}
		if (t1.name!="GameObject" ){
			
			if (NewRay.flag==true){
				if (j==-1){
					t1.position = TempPos;
				}
				else{
					
					t1.position = new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else{t1.position= new Vector3 (f1,f2,-2);}
			
			// Refused drop: j is stepped back up to two entries, and the piece is rounded there
			// and set down at z -1, the plane's depth.
			if (NewRay.flag==true){
				
				if (j==-1){
					t1.position= new Vector3 (TempPos.x,TempPos.y,-1); // -1 is Z axis value of plane
					// doray is cleared on every release path so the ray cylinders stop.
					NewRay.doray = false; //doray boolean to control the cylinder rays
					
				}
				else
				{	
					j--;
					t1.position= j==-1 ? new Vector3 (scanPos.x,scanPos.y,-1) : new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if (NewRay.flag== true){
						
						if (j==-1){
							t1.position = new Vector3 (scanPos.x,scanPos.y,-1);
							
						}
						
						else
						{	
							j--;
							t1.position= j==-1 ? new Vector3 (scanPos.x,scanPos.y,-1) : new Vector3 (Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}
			}
			
			else{t1.position = new Vector3(t1.position.x, t.position.y, -1); NewRay.doray = false;}
			
		}
	}
	/// <summary>
	/// Called on the sixth frame after a release (see Update). For each still-open group whose
	/// pieces all line up, it moves the pieces' children under the target's parent and shows the
	/// ones with the group's run tag.
	/// </summary>
	void Join()
	{
		// gp stays as plane unless a group joins in this call. In that case it becomes the parent
		// of the last group joined, and completion later collects gp's children under mid.
		Transform gp=plane;
		//Joining Flag has been called again to check if the gameobject's minimum distance is of other 
		
		JoiningFlag();
		// Evaluated twice, so flags set from one piece's position are seen after all have settled.
		JoiningFlag();

		if(forr==true)
		{		if(FoR && FwR && Fa1R){count++;if(count < w1){audio.clip=connect;audio.Play();}			
			gp=ForJoin11.MoR.parent;
				Transform[] Objs;
				Objs= ForJoin11.HoR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HoR.transform.name)// child name is not Same like (starts with r O )
					{
						// Children are detached first so their own children (rays, lights) are not
						// carried along into gp.
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				Objs= ForJoin11.HwR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HwR.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="RunL")
							Ob.renderer.enabled=true;
					}
				}
				Objs= ForJoin11.Ha1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.Ha1R.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run"){
							Ob.renderer.enabled=true;
						}
					}
				}
				forr=false;
			}
		}
		if(exi==true)
		{	if(Fx1R){count++;if(count < w1){audio.clip=connect;audio.Play();}			
			gp=ForJoin11.Mx1R.parent;
				Transform[] Objs;
				Objs= ForJoin11.Hx1R.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.Hx1R.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="RunU")
							Ob.renderer.enabled=true;
					}
				}
				exi=false;
			}
		}
		if(pau==true)
		{	if(FpR && FuR){count++;if(count < w1){audio.clip=connect;audio.Play();}			gp=ForJoin11.MpR.parent;
				Transform[] Objs;
				Objs= ForJoin11.HpR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HpR.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				Objs= ForJoin11.HuR.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HuR.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				pau=false;
			}
		}
		if(sto==true)
		{	if(FtD){count++;if(count < w1){audio.clip=connect;audio.Play();}			
			gp=ForJoin11.MtD.parent;
				Transform[] Objs;
				Objs= ForJoin11.HtD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HtD.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				sto=false;
			}
		}
		if(pla==true)
		{	if(FlD){count++;if(count < w1){audio.clip=connect;audio.Play();}			
			gp=ForJoin11.MlD.parent;
				Transform[] Objs;
				Objs= ForJoin11.HlD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HlD.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				pla=false;
			}
		}
		if(rev==true)
		{	if(FvD && Fe2D){count++;if(count < w1){audio.clip=connect;audio.Play();}			gp=ForJoin11.MvD.parent;
				Transform[] Objs;
				Objs= ForJoin11.HvD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HvD.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				Objs= ForJoin11.He2D.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.He2D.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				rev=false;
			}
		}
		if(nex==true)
		{		if(FxD){count++;if(count < w1){audio.clip=connect;audio.Play();}		
			gp=ForJoin11.MxD.parent;
				
				Transform[] Objs;
				Objs= ForJoin11.HxD.transform.GetComponentsInChildren<Transform>();
				foreach(Transform Ob in Objs) 
				{
					
					if(Ob.name!=ForJoin11.HxD.transform.name)// child name is not Same like (starts with r O )
					{
						Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
						Ob.parent = gp; //assign parent of childs as plane
						if(Ob.tag=="Run")
							Ob.renderer.enabled=true;
					}
				}
				nex=false;
			}		
		}
		// music makes this block run only once, even though Join keeps being called after
		// completion.
		if(sto==false && pla==false && rev==false && nex==false && forr==false && exi==false && pau==false && music==true)
		{
			// Zoom, back navigation, coin, hint and bulb controls are switched off so nothing can
			// change the board during the completion effects.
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
			Transform[] Ob1;
			
			Ob1= gp.transform.GetComponentsInChildren<Transform>(); // get all the childs
			foreach(Transform Ob in Ob1) 
			{
				
				if(Ob.name!=mid.name)// another child which is mid are not child
				{
					Ob.DetachChildren(); // Detach childs Rays u light are childs of joint!!!
					Ob.parent = mid; //assign the parent as mid
				}
			}	
			// Re-centres the finished word. The camera is set to size 12, which falls in the ±3
			// pan band.
			mid.position = new Vector3 (0,0,mid.position.z);//mid mean plane which has all childs is set to middle of scene
			camera.orthographicSize=12;//for orthographic camera this value is relative to height of camera in 0 degree view
			plane.position= new Vector3 (0,0,plane.position.z);
			light.SetBool("on",true); // in complete part of animator is enabled
			over=true;
			levelno=Application.loadedLevel+1;
			// Same first-clear test as the coin award in Update, so soldavik_demo.dowork is set only on
			// a first completion.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			
			
			FlurryManager.logEvent("Level "+lno);
			
			// Pushes the locally stored coin and hint totals to the user's UserDataTable row,
			// which is found by the current user's name.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
				ParseObject a = t.Result;
				a["total_coin_count"]=totalCoins;
				a["total_hint_used_count"]=totalHints;
				a.SaveAsync();
			});
			
		}
		
	}
	/// <summary>
	/// A slot counts as filled when its hit piece is within 0.6, its collider has the expected
	/// name, and it matches the target exactly on one axis: x for the D groups, y for the R groups.
	/// Exact equality depends on the integer snapping in ObjEnded.
	/// </summary>
	void JoiningFlag()//Calculate distance between different flags and gameobject
	{
		
		if(sto==true)
		{
			// Each flag is recomputed and can turn back to false if the piece moves away before
			// Join runs.
			if(ForJoin11.DtD <0.6 && ForJoin11.HtD.collider.name=="o")
			{
				if(ForJoin11.HtD.collider.transform.position.x==ForJoin11.MtD.position.x){FtD=true;}
				else{FtD=false;}
			}
			else{FtD=false;}
		}
		if(pla==true)
		{
			if(ForJoin11.DlD <0.6 && ForJoin11.HlD.collider.name=="a1")
			{
				if(ForJoin11.HlD.collider.transform.position.x==ForJoin11.MlD.position.x){FlD=true;}
				else{FlD=false;}
			}
			else{FlD=false;}
		}
		if(rev==true)
		{
			if(ForJoin11.DvD <0.6 && ForJoin11.HvD.collider.name=="e2")
			{
				if(ForJoin11.HvD.collider.transform.position.x==ForJoin11.MvD.position.x){FvD=true;}
				else{FvD=false;}
			}
			else{FvD=false;}
			if(ForJoin11.De2D <0.6 && ForJoin11.He2D.collider.name=="r3")
			{
				if(ForJoin11.He2D.collider.transform.position.x==ForJoin11.Me2D.position.x){Fe2D=true;}
				else{Fe2D=false;}
			}
			else{Fe2D=false;}

		}
		if(nex==true)
		{
			if(ForJoin11.DxD <0.6 && ForJoin11.HxD.collider.name=="t1")
			{
				if(ForJoin11.HxD.collider.transform.position.x==ForJoin11.MxD.position.x){FxD=true;}
				else{FxD=false;}
			}
			else{FxD=false;}
		}
		if(forr==true)
		{
			if(ForJoin11.DoR <0.6 && ForJoin11.HoR.collider.name=="r1")
			{
				if(ForJoin11.HoR.collider.transform.position.y==ForJoin11.MoR.position.y){FoR=true;}
				else{FoR=false;}
			}
			else{FoR=false;}
			if(ForJoin11.DwR <0.6 && ForJoin11.HwR.collider.name=="a1")
			{
				if(ForJoin11.HwR.collider.transform.position.y==ForJoin11.MwR.position.y){FwR=true;}
				else{FwR=false;}
			}
			else{FwR=false;}
			if(ForJoin11.Da1R <0.6 && ForJoin11.Ha1R.collider.name=="r2")
			{
				if(ForJoin11.Ha1R.collider.transform.position.y==ForJoin11.Ma1R.position.y){Fa1R=true;}
				else{Fa1R=false;}
			}
			else{Fa1R=false;}
		}
		if(exi==true)
		{
			if(ForJoin11.Dx1R <0.6 && ForJoin11.Hx1R.collider.name=="i")
			{
				if(ForJoin11.Hx1R.collider.transform.position.y==ForJoin11.Mx1R.position.y){Fx1R=true;}
				else{Fx1R=false;}
			}
			else{Fx1R=false;}
		}
		if(pau==true)
		{
			if(ForJoin11.DpR <0.6 && ForJoin11.HpR.collider.name=="a")
			{
				if(ForJoin11.HpR.collider.transform.position.y==ForJoin11.MpR.position.y){FpR=true;}
				else{FpR=false;}
			}
			else{FpR=false;}
			if(ForJoin11.DuR <0.6 && ForJoin11.HuR.collider.name=="s1")
			{
				if(ForJoin11.HuR.collider.transform.position.y==ForJoin11.MuR.position.y){FuR=true;}
				else{FuR=false;}
			}
			else{FuR=false;}
		}
	}
}

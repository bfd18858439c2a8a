/*
 * Drives a touch drag-and-join puzzle level: each frame it reads a single touch, raycasts to pick
 * a piece, and drags the piece's parent or pans the board under zoom-dependent limits. On release
 * it snaps the dragged object to whole units, and six frames later Join checks, through
 * JoiningFlag and the static values in ForJoin195, which piece groups are aligned. Join reparents
 * each aligned group under a shared parent. Once all six groups are joined it plays the win
 * effects, recenters the puzzle, and records progress in PlayerPrefs and a Parse row. Static flags
 * (over, work, levelno and the six group flags) are shared with other scripts, and each group flag
 * goes from true to false once that group is joined.
 */
using UnityEngine;
using Parse;

public class MyTouch195 : MonoBehaviour {

	private Vector3 scanPos,offset,screenPoint;
	/// <summary>
	/// History of distinct positions taken during one drag while NewRay.flag is false; i is the
	/// last written index and is reset to -1 on each touch Began, so one drag can record up to 5000
	/// positions.
	/// </summary>
	private Vector3[] pos=new Vector3[5000];
	/// <summary>
	/// w1 caps the connect sound: it plays only while count is below 6.
	/// </summary>
	private int i=-1,w1=6;
	/// <summary>
	/// One flag per piece group, all set true in Start; Join clears a flag once that group is
	/// joined, and the win sequence runs only when all six are false.
	/// </summary>
	public static bool bhu,pak,nep,sri,ind,bang;
	/// <summary>
	/// Per-link alignment results written by JoiningFlag; Join reads them, and a group joins only
	/// when all of its links are true.
	/// </summary>
	private bool FhR,FuR,FaR,Fi2R,Ft1R,FeR,FlD,Fn1D,FdD,Fa3D,FgD,Fa4D,FeD;
	private Vector3 TempPos,q,Border;
	private int j;
	private float l;
	private bool music,isdown;
	private Transform t;
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;	
	private Transform level;
	private Transform plane;
	private PinchZoom pinch;	
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the 180-frame countdown to the level-complete panel; work gates all touch
	/// handling and is cleared when the panel shows.
	/// </summary>
	public static bool over,work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count tallies joined groups; wait counts frames after a release while w is set, which delays
	/// Join.
	/// </summary>
	private int count,wait;
	private bool w;
	public AudioClip connect,success;
	private GameObject back,hcoin,bulb,rajmudra;	
	private int lno;
	private int coin;

	// Use this for initialization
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
		// Every group starts unjoined and every link starts unaligned.
		bang=ind=sri=nep=pak=bhu=true;
		FhR=FuR=FaR=Fi2R=Ft1R=FeR=FlD=Fn1D=FdD=Fa3D=FgD=Fa4D=FeD=false;
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters stay hidden and inactive until Join's win branch turns
		// them on.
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
	// Update is called once per frame
	void Update () {
	
		// Pays 5 coins only the first time a level is cleared. For example, with level 3 loaded
		// and LevelCount 3, coins go up by 5 and LevelCount becomes 4. A replay then finds 4 <= 3
		// false and pays nothing. The flag is cleared either way.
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
		if(w)
		{	
			wait++;
		}
		// Join runs on the sixth frame after a touch ends, not in the release frame itself.
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		if(over){			
			timer++;
		}
		// The countdown ends about 180 frames after the win. Timer is not reset, so from then on
		// this block runs every frame, keeping work false and the panel's "on" bool set.
		if(timer>180){
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		int touch=Input.touchCount;
		// mov drops to false as soon as a second finger lands and only comes back when all fingers
		// lift, so lifting one finger of a pinch does not start a drag.
		if(touch==0)
		{
			mov=true;
		}
		if(touch>=2)
		{
			mov=false;
		}
			
		if((bhu||pak||nep||sri||ind||bang)){
			if(mov&&work)
			{
				if(touch==1){			
				  Touch Tap=Input.GetTouch(0);
				  if(Tap.phase==TouchPhase.Began){
									 
					Ray ray=Camera.main.ScreenPointToRay(Tap.position); 
					RaycastHit hitInfo;
					g=null;
					if(Physics.Raycast(ray,out hitInfo)){
						g=hitInfo.collider.gameObject;												
						// Objects with these names are never dragged. Any other hit moves its
						// parent, except parents with the UI names listed below, whose position is
						// reassigned unchanged.
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"
							&&g.name!="R"&&g.name!="levels"&&g.name!="next"
							&&g.name!="replay"&&g.name!="play")
						{
							t=g.transform.parent;
							i=j=-1;
							print(t.name);
							
							if(t.name=="Pause"||t.name=="LevelComplete"||
								t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"
								||t.name=="ref"||t.name=="loading"){
								
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else{
								// Dragged pieces are pulled to z = -2 for the length of the drag;
								// ObjEnded drops them back to z = -1.
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
							}
						}
						// Hitting "Plane" drags its parent without changing z, which is the
						// board-panning path in ObjMove.
						if(g.name=="Plane")
						{
							t=g.transform.parent;							
							ObjBegan(t);
						}
						
					}
				}
		// Moved and Stationary are handled the same way, so the piece keeps following the finger
		// even while it pauses.
		if(g!=null && Tap.phase==TouchPhase.Moved){		
			if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"
				&&g.name!="R"&&g.name!="levels"&&g.name!="next"
				&&g.name!="replay"&&g.name!="play")
			{
	
				if(t.name=="Pause"||t.name=="LevelComplete"||
					t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"
					||t.name=="ref"||t.name=="loading")
				{
							
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else{	
					t.position=new Vector3(t.position.x,t.position.y,-2);
					ObjMove(t);
				}
			}			
			if(g.name=="Plane")
			{
				ObjMove(t);
			}				
		}
	
		if(g!=null && Tap.phase==TouchPhase.Stationary){
			if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"
				&&g.name!="R"&&g.name!="levels"&&g.name!="next"
				&&g.name!="replay"&&g.name!="play")
			{
	
				if(t.name=="Pause"||t.name=="LevelComplete"||
					t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"
					||t.name=="ref"||t.name=="loading")
				{
							
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else{	
					t.position=new Vector3(t.position.x,t.position.y,-2);
					ObjMove(t);
				}
			}			
			if(g.name=="Plane")
			{
				ObjMove(t);
			}		
		}
			
		if(g!=null && Tap.phase==TouchPhase.Ended)
		{
			if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"
				&&g.name!="R"&&g.name!="levels"&&g.name!="next"
				&&g.name!="replay"&&g.name!="play")
			{
							
				if(t.name=="Pause"||t.name=="LevelComplete"||
					t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"
					||t.name=="ref"||t.name=="loading")
				{
								
					t.position=new Vector3(t.position.x,t.position.y,t.position.z);
				}
				else{
				
					t.position=new Vector3(t.position.x,t.position.y,-2);
					ObjEnded(t);
				}
			}
			
				
          	if(g.name=="Plane")
			{
				ObjEnded(t);
			}
			// Arms the delayed Join for every release that began on a hit object.
			w=true;
		}

		}
		}//work		
		}
	}

	
	/// <summary>
	/// Records where the grab started and the offset between the object and the finger. The
	/// object's screen depth is reused so that ObjMove can unproject later touches on the same
	/// plane. TempPos becomes the reference that ObjMove compares new positions against.
	/// </summary>
	void ObjBegan(Transform t1){
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
	}
	
	void ObjMove(Transform t1){
		Vector3 stf=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		// The finger's world point plus the grab offset keeps the object under the finger at the
		// same relative spot where it was grabbed.
		Vector3 curpos=Camera.main.ScreenToWorldPoint(stf)+offset;	
		// The board can only pan within limits set by the camera zoom. Example: orthographicSize
		// 12.5 falls in [12,13), so x and y are clamped to ±3. Between 14.4 and 15 both limits are
		// 0, which pins the board at the origin. Outside 8 to 15 no band matches, and the board
		// does not move.
		if(t1.name=="GameObject"){
			
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15f){
				if(curpos.x>0){curpos.x=0;}
				if(curpos.x<-0){curpos.x=-0;}
				if(curpos.y>0){curpos.y=0;}
				if(curpos.y<-0){curpos.y=-0;}
				t1.position=curpos;	
			}
			if(camera.orthographicSize>=14&&camera.orthographicSize<=14.4f){
				if(curpos.x>1){curpos.x=1;}
				if(curpos.x<-1){curpos.x=-1;}
				if(curpos.y>1){curpos.y=1;}
				if(curpos.y<-1){curpos.y=-1;}
				t1.position=curpos;	
			}
			if(camera.orthographicSize>=13&&camera.orthographicSize<14){
				if(curpos.x>2f){curpos.x=2f;}
				if(curpos.x<-2f){curpos.x=-2f;}
				if(curpos.y>2f){curpos.y=2f;}
				if(curpos.y<-2f){curpos.y=-2f;}
				t1.position=curpos;	
			}
			if(camera.orthographicSize>=12&&camera.orthographicSize<13){
				if(curpos.x>3){curpos.x=3;}
				if(curpos.x<-3){curpos.x=-3;}
				if(curpos.y>3){curpos.y=3;}
				if(curpos.y<-3){curpos.y=-3;}				
				t1.position=curpos;
			}
			if(camera.orthographicSize>=11&&camera.orthographicSize<12){
				if(curpos.x>3){curpos.x=3;}
				if(curpos.x<-3){curpos.x=-3;}
				if(curpos.y>4){curpos.y=4;}
				if(curpos.y<-4){curpos.y=-4;}				
				t1.position=curpos;
			}
			if(camera.orthographicSize>=10&&camera.orthographicSize<11){
				if(curpos.x>4){curpos.x=4;}
				if(curpos.x<-4){curpos.x=-4;}
				if(curpos.y>5){curpos.y=5;}
				if(curpos.y<-5){curpos.y=-5;}
				t1.position=curpos;
			}
			if(camera.orthographicSize>=9&&camera.orthographicSize<10){
				if(curpos.x>4){curpos.x=4;}
				if(curpos.x<-4){curpos.x=-4;}
				if(curpos.y>6){curpos.y=6;}
				if(curpos.y<-6){curpos.y=-6;}
				t1.position=curpos;
			}
			if(camera.orthographicSize>=8&&camera.orthographicSize<9){
				if(curpos.x>5){curpos.x=5;}
				if(curpos.x<-5){curpos.x=-5;}
				if(curpos.y>7){curpos.y=7;}
				if(curpos.y<-7){curpos.y=-7;}
				t1.position=curpos;
			}			
		}
		else{	
			t1.position=curpos;	
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// follows the newest entry. ObjEnded walks j back through this history.
			if(NewRay.flag==false){
				if(i==-1){					
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				else if(t1.position!=TempPos){
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				j=i;
			}
			// Alignment flags are refreshed on every drag step, not only at release.
			JoiningFlag();
		}		
	}
	
	void ObjEnded(Transform t1){
		// Rounding to whole units puts pieces on the grid that JoiningFlag's exact coordinate
		// checks rely on. For example, (2.4, -1.6) ends at (2, -2).
		float newx=Mathf.Round(t1.position.x);
		float newy=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject"){
			
			t1.position=new Vector3(newx,newy,t1.position.z);
			
		}

		if(t1.name!="GameObject"){
			// When NewRay.flag is set at release, the piece is sent back along its drag history
			// instead of snapping in place. It goes to the rounded pos[j], then steps j down by
			// one, and by a second step if the flag is still set. Once the history runs out (j ==
			// -1) it returns to the grab start scanPos, all at z = -1.
			if(NewRay.flag){
				if(j==-1){
					t1.position=TempPos;
				}
				else{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
				}
			}
			else{
				t1.position=new Vector3(newx,newy,-2);
			}
			if(NewRay.flag){
				if(j==-1){
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag){
						if(j==-1){
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
						}
						else{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray=false;
				}			
			}
			else{
				// Normal drop: the rounded x and y from above are kept and z returns to -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray=false;
			}
		}
		
	}	
	
	/// <summary>
	/// par defaults to the board and ends up as the parent of the last group joined in this call.
	/// The win branch gathers everything from it.
	/// </summary>
	void Join(){
		Transform par=plane;	
		// The alignment flags are recomputed before any group is tested, so the flags reflect the
		// snapped positions.
		JoiningFlag();
		JoiningFlag();
		// A group joins once, the first time all of its links are aligned. Every descendant of
		// each of its pieces is moved under the parent of the group's matching anchor transform.
		// The array is taken before reparenting, and each node detaches its own children first, so
		// the loop flattens the whole hierarchy into direct children of par. Only renderers with
		// the group's tag are shown.
		if(bhu&&FhR&&FuR){
			count++;
			// Each of the six groups can join only once, so count reaches 6 only on the final
			// group. On that call the success sound replaces the connect sound.
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin195.MhR.parent;
			Transform[] a=ForJoin195.HhR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HhR.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.HuR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HuR.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="RunR"){af.renderer.enabled=true;}
				}
			}			
			bhu=false;
		}
		if(pak&&FaR&&Fi2R&&Ft1R){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin195.MaR.parent;
			Transform[] a=ForJoin195.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HaR.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.Hi2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.Hi2R.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.Ht1R.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="RunL"){af.renderer.enabled=true;}
				}
			}
			pak=false;
		}
		
		if(nep&&FeR){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin195.MeR.parent;
			Transform[] a=ForJoin195.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HeR.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			nep=false;
		}
		if(sri&&FlD&&Fn1D){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin195.MlD.parent;
			Transform[] a=ForJoin195.HlD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HlD.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.Hn1D.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			sri=false;
		}
		if(ind&&FdD){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin195.MdD.parent;
			Transform[] a=ForJoin195.HdD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HdD.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="RunD"){af.renderer.enabled=true;}
				}
			}
			ind=false;
		}
		if(bang&&Fa3D&&FgD&&Fa4D&&FeD){
			count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			par=ForJoin195.Ma3D.parent;
			Transform[] a=ForJoin195.Ha3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.Ha3D.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.HgD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HgD.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.Ha4D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.Ha4D.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			a=ForJoin195.HeD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
				if(af.name!=ForJoin195.HeD.transform.name){
					af.DetachChildren();
					af.parent=par;
					if(af.tag=="Run"){af.renderer.enabled=true;}
				}
			}
			bang=false;
		}
		// The music flag makes this win sequence run at most once. It turns off pinch zoom, the
		// back, hint and coin controls, and back-click handling, then plays success and starts the
		// emitters.
		if(bhu==false&&pak==false&&nep==false&&sri==false&&ind==false&&bang==false&&music==true)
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

			// All descendants of the last joined parent are flattened under mid. mid is then
			// centred, the zoom is reset to 12, and the board is recentred so the finished puzzle
			// is framed.
			Transform[] a=par.transform.GetComponentsInChildren<Transform>();
			foreach(Transform af in a){
			if(af.name!=mid.name){
					af.DetachChildren();
					af.parent=mid;					
				}
			}
			mid.position=new Vector3(0,0,mid.position.z);
			camera.orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update that shows the level-complete panel and
			// stops input.
			over=true;
			levelno=Application.loadedLevel+1;
			// The same first-clear test as the coin reward in Update. dowork is only raised when
			// this level has not been counted yet.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
				soldavik_demo.dowork=true;
			}
			
			FlurryManager.logEvent ("Level "+lno);
			
			
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
                .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// The totals are read here on the main thread, before the async query. The
			// continuation, which may run off the Unity main thread, only uses these captured ints
			// and Parse calls.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => { 
				ParseObject obj=t.Result;
				obj["total_coin_count"]=totalCoins;
				obj["total_hint_used_count"]=totalHints;
				obj.SaveAsync();
			});
        }
	}
	
	/// <summary>
	/// For each group still unjoined, each link flag is set true only when three things hold. The
	/// ForJoin195 distance must be under 0.6, the hit collider must carry the expected name, and
	/// one coordinate must match the anchor exactly: x for the D links, y for the R links. The
	/// exact float match depends on ObjEnded snapping pieces to whole units. Groups already joined
	/// are skipped, and their flags keep their last values.
	/// </summary>
	void JoiningFlag(){
		if(sri){
			if(ForJoin195.DlD<0.6f && ForJoin195.HlD.collider.name=="a"){
				if(ForJoin195.HlD.collider.transform.position.x==ForJoin195.MlD.position.x)
					FlD=true;
				else
					FlD=false;
			}
			else
				FlD=false;
			if(ForJoin195.Dn1D<0.6f && ForJoin195.Hn1D.collider.name=="k"){
				if(ForJoin195.Hn1D.collider.transform.position.x==ForJoin195.Mn1D.position.x)
					Fn1D=true;
				else
					Fn1D=false;
			}
			else
				Fn1D=false;
		}
		
		if(ind){
			if(ForJoin195.DdD<0.6f && ForJoin195.HdD.collider.name=="i2"){
				if(ForJoin195.HdD.collider.transform.position.x==ForJoin195.MdD.position.x)
					FdD=true;
				else
					FdD=false;
			}
			else
				FdD=false;
		}
		
		
		if(bang){
			if(ForJoin195.Da3D<0.6f && ForJoin195.Ha3D.collider.name=="n3"){
				if(ForJoin195.Ha3D.collider.transform.position.x==ForJoin195.Ma3D.position.x)
					Fa3D=true;
				else
					Fa3D=false;
			}
			else
				Fa3D=false;
			
			if(ForJoin195.DgD<0.6f && ForJoin195.HgD.collider.name=="l1"){
				if(ForJoin195.HgD.collider.transform.position.x==ForJoin195.MgD.position.x)
					FgD=true;
				else
					FgD=false;
			}
			else
				FgD=false;
			
			if(ForJoin195.Da4D<0.6f && ForJoin195.Ha4D.collider.name=="d1"){
				if(ForJoin195.Ha4D.collider.transform.position.x==ForJoin195.Ma4D.position.x)
					Fa4D=true;
				else
					Fa4D=false;
			}
			else
				Fa4D=false;
			if(ForJoin195.DeD<0.6f && ForJoin195.HeD.collider.name=="s2"){
				if(ForJoin195.HeD.collider.transform.position.x==ForJoin195.MeD.position.x)
					FeD=true;
				else
					FeD=false;
			}
			else
				FeD=false;			
		}
		
		if(bhu){
			if(ForJoin195.DhR<0.6f && ForJoin195.HhR.collider.name=="u"){
				if(ForJoin195.HhR.collider.transform.position.y==ForJoin195.MhR.position.y)
					FhR=true;
				else
					FhR=false;
			}
			else
				FhR=false;
			if(ForJoin195.DuR<0.6f && ForJoin195.HuR.collider.name=="t"){
				if(ForJoin195.HuR.collider.transform.position.y==ForJoin195.MuR.position.y)
					FuR=true;
				else
					FuR=false;
			}
			else
				FuR=false;
		}
		
		if(pak){
			if(ForJoin195.DaR<0.6f && ForJoin195.HaR.collider.name=="k1"){
				if(ForJoin195.HaR.collider.transform.position.y==ForJoin195.MaR.position.y)
					FaR=true;
				else
					FaR=false;
			}
			else
				FaR=false;
			if(ForJoin195.Di2R<0.6f && ForJoin195.Hi2R.collider.name=="s1"){
				if(ForJoin195.Hi2R.collider.transform.position.y==ForJoin195.Mi2R.position.y)
					Fi2R=true;
				else
					Fi2R=false;
			}
			else
				Fi2R=false;
			if(ForJoin195.Dt1R<0.6f && ForJoin195.Ht1R.collider.name=="a4"){
				if(ForJoin195.Ht1R.collider.transform.position.y==ForJoin195.Mt1R.position.y)
					Ft1R=true;
				else
					Ft1R=false;
			}
			else
				Ft1R=false;
		}
		
		if(nep){
			if(ForJoin195.DeR<0.6f && ForJoin195.HeR.collider.name=="p1"){
				if(ForJoin195.HeR.collider.transform.position.y==ForJoin195.MeR.position.y)
					FeR=true;
				else
					FeR=false;
			}
			else
				FeR=false;
		}
	}
}

/*
 * Runs a drag-and-join puzzle level: single touches are raycast into the scene and either drag a
 * piece or pan the board, pieces snap to whole units on release, and a few frames after each
 * release nine pending joins are tested and performed. Update sends each touch phase to ObjBegan,
 * ObjMove and ObjEnded, which share the touch offset, the start position and a trail of positions.
 * JoiningFlag turns the distances and hits published by ForJoin167 into per-join ready flags. Join
 * then reparents the matched pieces, clears the public static pending flags and, once all nine are
 * clear, plays the completion sequence and syncs totals to Parse.
 */
using UnityEngine;
using Parse;

public class MyTouch167 : MonoBehaviour
{
	/// <summary>
	/// Nine pending-join flags shared with other scripts: Start sets all true, and Join sets each
	/// to false once its pieces are joined, so no join runs twice.
	/// </summary>
	public static bool aqu,vit,pis,mon,arg,vin,api,mic,flo;
	/// <summary>
	/// Ready flags recomputed by JoiningFlag; Join performs a join only when its pending flag and
	/// its ready flag are both true, and the pis join needs FpR and FcR together.
	/// </summary>
	private bool FqR,FpR,Fi1R,FcR,FoR,FrR,Fi2D,FpD,Fi5D,Fo2D;
	/// <summary>
	/// i indexes the newest entry of the pos trail and j the entry ObjEnded falls back to; -1 means
	/// nothing is recorded. w1 caps the connect sound: with 9, only joins 1 to 8 play it.
	/// </summary>
	private int j,i=-1,w1=9;
	/// <summary>
	/// music guards the completion block in Join so it runs once; isdown is never read here.
	/// </summary>
	private bool music,isdown;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	private Vector3 TempPos;
	private Vector3 q;
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	/// <summary>
	/// Trail of distinct positions a dragged piece passed through while NewRay.flag was false; i is
	/// reset to -1 on each new touch, so one drag may record at most 5000 entries.
	/// </summary>
	private Vector3[] pos=new Vector3[5000];
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame timer in Update after completion; work gates all touch handling and
	/// goes false when the level-complete panel is shown.
	/// </summary>
	public static bool over,work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of joins done so far; wait counts frames after a release before Join
	/// runs.
	/// </summary>
	private int count,wait;
	/// <summary>
	/// Set when a touch ends, so Join is deferred until pieces have been snapped by ObjEnded.
	/// </summary>
	private bool w;
	public AudioClip connect,success;
	private GameObject back,hcoin,bulb,rajmudra;

	private int lno,coin;
	
	void Start ()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level=GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		// Every join starts pending; the touch branch in Update is skipped only when all nine are
		// false.
		flo=mic=api=vin=arg=mon=pis=vit=aqu=true;
		FqR=FpR=Fi1R=FcR=FoR=FrR=Fi2D=FpD=Fi5D=Fo2D=false;
		music=true;

		// The loaded scene index is kept for the analytics event sent on completion.
		lno=Application.loadedLevel;
		print(lno);

		// Celebration particles stay hidden and inactive until Join finishes the level.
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
	
	void Update ()
	{
		// Coins are awarded only on the first completion of a level: with loadedLevel 3 and
		// LevelCount 3, coins grow by 5 and LevelCount becomes 4; a replay then finds 4 <= 3 false
		// and adds nothing.
		if(soldavik_demo.incr_coin==true)
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){	
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		if(w==true)
		{
			wait++;
		}
		// Join runs on the sixth frame after the release frame, because wait starts counting only
		// on the next Update.
		if(wait>5)
		{
			Join ();
			wait=0;
			w=false;
		}
		if(over)	
		{
			timer++;
		}	
		// 181 frames after completion the level-complete animation is switched on and work turns
		// false, which stops further dragging.
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		int Tcount = Input.touchCount;
		// mov stays false from the moment two fingers touch until every finger is lifted, so a
		// pinch does not drag a piece.
		if(Tcount==0)
		{
			mov=true;
		}
		if(Tcount>=2)
		{
			mov=false;
		}
		// With all joins done, touches are ignored entirely.
		if(aqu==false && vit==false && pis==false && mon==false && arg==false && vin==false && api==false && mic==false && flo==false)
		{}
		else if(mov && work && Tcount==1)
		{
			Touch Tc = Input.GetTouch (0);
			
			if(Tc.phase==TouchPhase.Began)
			{
				Ray Ra=Camera.main.ScreenPointToRay(Tc.position);
				RaycastHit Rh;
				
				g=null;
				// g is cleared first so that later phases of this touch do nothing when the ray
				// hits nothing.
				if(Physics.Raycast(Ra,out Rh))
				{
					g=Rh.collider.gameObject;
					// Hits on the board plane, the border colliders and the menu buttons are not
					// treated as pieces; the piece to move is the hit collider's parent.
					if(g.name!="Plane"  && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
					{
						t=g.transform.parent;
						i=j=-1;
						print(t.name);
						
						if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						{
							// Objects under these UI parents are left where they are and never
							// dragged.
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							// A dragged piece is pulled to z -2 so it sits in front of the others;
							// ObjEnded puts it back at z -1.
							t.position=new Vector3(t.position.x,t.position.y,-2f);
							ObjBegan(t);
						}
					}
					
					if(g.name=="Plane")
					{
						// Touching the plane drags its parent, the board, which ObjMove treats as
						// the object named GameObject.
						t=g.transform.parent;				
						ObjBegan(t);								
					}
				}
			}
			
			if(g!=null && Tc.phase==TouchPhase.Moved)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{				
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
	
			if(g!=null && Tc.phase==TouchPhase.Stationary)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{	
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjMove(t);
					}
				}
				
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
	
			if(g!=null && Tc.phase==TouchPhase.Ended)
			{
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
				{	
					if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
					{
						t.position=new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position=new Vector3(t.position.x,t.position.y,-2f);
						ObjEnded(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjEnded(t);
				}
				// Marks the release so Update calls Join a few frames later.
				w=true;
			}
		}
	}
	
	void ObjBegan(Transform t1)
	{
		// scanPos keeps the start position, the last fallback for ObjEnded when the trail is
		// stepped back past its first entry.
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);	
		// The offset between the object and the touch, taken at the object's screen depth, keeps
		// the object from jumping to the finger when the drag starts.
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
		if(t1.name!="GameObject"){
		}
	}
	
	void ObjMove(Transform t1)
	{
		Vector3 objpos=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		// Target position is the touch projected at the stored depth plus the grab offset.
		Vector3 finalpos=Camera.main.ScreenToWorldPoint(objpos)+offset;
		if(t1.name=="GameObject")
		{
			// The board's pan range is clamped by camera size bands: the smaller the orthographic
			// size, the wider the range. At size 12.5 both axes are limited to ±3; at size 10.5 x
			// is limited to ±4 and y to ±5; above 14.4 the board stays at 0. At a size outside 8
			// to 15 no band matches and the board is not moved.
			if(GetComponent<Camera>().orthographicSize>14.4 && GetComponent<Camera>().orthographicSize<=15){
				if(finalpos.x>0)
				{
					finalpos.x=0f;
				}
				if(finalpos.x<-0)
				{
					finalpos.x=-0f;
				}
				if(finalpos.y>0)
				{
					finalpos.y=0f;
				}
				if(finalpos.y<-0)
				{
					finalpos.y=-0f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=14 && GetComponent<Camera>().orthographicSize<=14.4){
				if(finalpos.x>1)
				{
					finalpos.x=1f;
				}
				if(finalpos.x<-1)
				{
					finalpos.x=-1f;
				}
				if(finalpos.y>1)
				{
					finalpos.y=1f;
				}
				if(finalpos.y<-1)
				{
					finalpos.y=-1f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=13 && GetComponent<Camera>().orthographicSize<14){
				if(finalpos.x>2)
				{
					finalpos.x=2f;
				}
				if(finalpos.x<-2)
				{
					finalpos.x=-2f;
				}
				if(finalpos.y>2)
				{
					finalpos.y=2f;
				}
				if(finalpos.y<-2)
				{
					finalpos.y=-2f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=12 && GetComponent<Camera>().orthographicSize<13){
				if(finalpos.x>3)
				{
					finalpos.x=3f;
				}
				if(finalpos.x<-3)
				{
					finalpos.x=-3f;
				}
				if(finalpos.y>3)
				{
					finalpos.y=3f;
				}
				if(finalpos.y<-3)
				{
					finalpos.y=-3f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=11 && GetComponent<Camera>().orthographicSize<12){
				if(finalpos.x>3)
				{
					finalpos.x=3f;
				}
				if(finalpos.x<-3)
				{
					finalpos.x=-3f;
				}
				if(finalpos.y>4)
				{
					finalpos.y=4f;
				}
				if(finalpos.y<-4)
				{
					finalpos.y=-4f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=10 && GetComponent<Camera>().orthographicSize<11){
				if(finalpos.x>4)
				{
					finalpos.x=4f;
				}
				if(finalpos.x<-4)
				{
					finalpos.x=-4f;
				}
				if(finalpos.y>5)
				{
					finalpos.y=5f;
				}
				if(finalpos.y<-5)
				{
					finalpos.y=-5f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=9 && GetComponent<Camera>().orthographicSize<10){
				if(finalpos.x>4)
				{
					finalpos.x=4f;
				}
				if(finalpos.x<-4)
				{
					finalpos.x=-4f;
				}
				if(finalpos.y>6)
				{
					finalpos.y=6f;
				}
				if(finalpos.y<-6)
				{
					finalpos.y=-6f;
				}
				t1.position=finalpos;
			}
			if(GetComponent<Camera>().orthographicSize>=8 && GetComponent<Camera>().orthographicSize<9){
				if(finalpos.x>5)
				{
					finalpos.x=5f;
				}
				if(finalpos.x<-5)
				{
					finalpos.x=-5f;
				}
				if(finalpos.y>7)
				{
					finalpos.y=7f;
				}
				if(finalpos.y<-7)
				{
					finalpos.y=-7f;
				}
				t1.position=finalpos;
			}
		}
		else
		{
			// Pieces follow the touch without any clamping.
			t1.position=finalpos;
			
			// While NewRay.flag is set no trail entries are added, so the trail holds only
			// positions reached before it became true.
			if(NewRay.flag==false)
			{	
				if(i==-1)
				{
					i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				// Only a position that differs from the last entry is appended, so a stationary
				// finger adds nothing.
				if(t1.position!=TempPos)
				{
					i++;
					TempPos=(t1.position);
					pos[i]=TempPos;
				}
				j=i;
			}
			// Ready flags are refreshed on every move so they follow the piece being dragged.
			JoiningFlag();
		}
	}
	 
	void ObjEnded(Transform t1)
	{
		// Positions are rounded to whole units so that the exact coordinate comparisons in
		// JoiningFlag can match.
		float xpos=Mathf.Round(t1.position.x);
		float ypos=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(xpos,ypos,t1.position.z);
		}
		if(t1.name!="GameObject")
		{
			// With NewRay.flag set the piece steps back along its trail. For example, with j at 3
			// it lands at pos[1]: first pos[3], then pos[2] after one decrement, then pos[1] after
			// the second. With j at 0 it ends at scanPos, and with no trail at all it returns to
			// TempPos.
			if(NewRay.flag)
			{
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
				t1.position=new Vector3(xpos,ypos,-2f);
			}
			
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
				}
				else
				{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j--;
							t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray=false;
				}
			}
			else
			{
				// Without NewRay.flag the piece keeps its rounded position and only drops back to
				// z -1; doray is cleared on every path for a piece.
				t1.position=new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
		}
	}

	void Join()
	{	
		// parent falls back to the plane when no join happens in this call; otherwise it ends up
		// as the target of the last join performed, and the completion block collects pieces from
		// it.
		Transform parent=plane;
		// The ready flags are refreshed before testing, since pieces may have been snapped or
		// moved back since the last ObjMove.
		JoiningFlag();
		JoiningFlag();
		
		if(aqu==true && FqR==true){
			count++;
			// With w1 at 9 the connect sound plays for the first eight joins; the last one is
			// covered by the success sound below.
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.MqR.parent;
			
			// GetComponentsInChildren also returns the root, which the name check skips; every
			// other descendant is first detached from its own children and then moved under the
			// target's parent, so the whole group becomes flat siblings there. Children tagged Run
			// are made visible.
			Transform[] chil=ForJoin167.HqR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.HqR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}	
			aqu=false;
		}
		
		if(vit==true && Fi1R==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.Mi1R.parent;
			
			Transform[] chil=ForJoin167.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform y in chil){
				if(y.name!=ForJoin167.Hi1R.transform.name){
					y.DetachChildren();
					y.parent=parent;
					// This join shows children tagged RunR, unlike the others, which use Run.
					if(y.tag=="RunR"){
						y.renderer.enabled=true;
					}
					
				}
			}	
			vit=false;
		}
		
		// This join moves two groups, HpR and HcR, under the same parent, and needs both ready
		// flags.
		if(pis==true && FpR==true && FcR==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.MpR.parent;
			Transform[] chil=ForJoin167.HpR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.HpR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}
			Transform[] chil1=ForJoin167.HcR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c1 in chil1){
				if(c1.name!=ForJoin167.HcR.transform.name){
					c1.DetachChildren();
					c1.parent=parent;
					if(c1.tag=="Run"){
						c1.renderer.enabled=true;
					}
					
				}
			}
			pis=false;
		}
		
		if(mon==true && FoR==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			
			parent=ForJoin167.MoR.parent;
			
			Transform[] chil=ForJoin167.HoR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform o in chil){
				if(o.name!=ForJoin167.HoR.transform.name){
					o.DetachChildren();
					o.parent=parent;
					if(o.tag=="Run"){
						o.renderer.enabled=true;
					}
					
				}
			}	
			mon=false;
		}
		if(arg==true && FrR==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.MrR.parent;
			
			Transform[] chil=ForJoin167.HrR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.HrR.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}	
			arg=false;
		}
		if(vin==true && Fi2D==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.Mi2D.parent;
			
			Transform[] chil=ForJoin167.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.Hi2D.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}	
			vin=false;
		}
		if(api==true && FpD==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.MpD.parent;
			
			Transform[] chil=ForJoin167.HpD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.HpD.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}	
			api=false;
		}
		if(mic==true && Fi5D==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.Mi5D.parent;
			
			Transform[] chil=ForJoin167.Hi5D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.Hi5D.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}	
			mic=false;
		}
		if(flo==true && Fo2D==true){
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();}
			parent=ForJoin167.Mo2D.parent;
			
			Transform[] chil=ForJoin167.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform c in chil){
				if(c.name!=ForJoin167.Ho2D.transform.name){
					c.DetachChildren();
					c.parent=parent;
					if(c.tag=="Run"){
						c.renderer.enabled=true;
					}
					
				}
			}	
			flo=false;
		}
		
		// Runs once, on the call that clears the last pending join; music is then false, so later
		// calls skip it.
		if(aqu==false && vit==false && pis==false && mon==false && arg==false && vin==false && api==false && mic==false && flo==false && music==true){
			// Pinch zoom, the back button, the hint controls and the coin display are turned off
			// so the finished picture cannot be changed.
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
			// All pieces are gathered under mid, which is centred with the plane while the camera
			// size is set to 12, so the whole result is framed.
			Transform[] chil=parent.transform.GetComponentsInChildren<Transform>();
			foreach(Transform piece in chil){
				if(piece.name!=mid.name){
					piece.DetachChildren();
					piece.parent=mid;
				}
			}
			mid.position=new Vector3(0,0,mid.position.z);
			GetComponent<Camera>().orthographicSize=12;
			plane.position=new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			// Starts the frame timer in Update that later shows the level-complete panel.
			over=true;
			levelno=Application.loadedLevel+1;
			// The first-completion check matches the coin award in Update; dowork is set only when
			// this level has not been completed before.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);

			/* ---- update data in parse ----- */
			
			ParseQuery<ParseObject> query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// This callback runs when the cloud query completes, not within this frame. It writes
			// the coin and hint totals as stored locally when the query was sent.
			query1.FirstAsync().ContinueWith(t => {
				
				ParseObject up1 = t.Result;
				up1["total_coin_count"] = totalCoins;
				up1["total_hint_used_count"] = totalHints;
				up1.SaveAsync();			
				return;
			});
		}
	}
		
/// <summary>
/// For each join still pending, the ready flag is true only when the ForJoin167 distance is below
/// 0.6, the hit collider has the expected name, and one coordinate matches exactly. The vin, api,
/// mic and flo joins compare x; the aqu, vit, pis, mon and arg joins compare y. Flags of joins
/// already done are left at their last value, and Join ignores them because their pending flag is
/// false.
/// </summary>
void JoiningFlag()
	{
		if(vin==true){
			if(ForJoin167.Di2D<0.6 && ForJoin167.Hi2D.collider.name=="n"){
				if(ForJoin167.Hi2D.collider.transform.position.x==ForJoin167.Mi2D.position.x){
				
					Fi2D=true;
				}
				else
				{
					Fi2D=false;
				}
			}
			else
			{
				Fi2D=false;
			}
		}
		if(api==true){
			if(ForJoin167.DpD<0.6 && ForJoin167.HpD.collider.name=="i"){
				if(ForJoin167.HpD.collider.transform.position.x==ForJoin167.MpD.position.x){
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
		}
		if(mic==true){
			if(ForJoin167.Di5D<0.6 && ForJoin167.Hi5D.collider.name=="c1"){
				if(ForJoin167.Hi5D.collider.transform.position.x==ForJoin167.Mi5D.position.x){
					Fi5D=true;
				}
				else
				{
					Fi5D=false;
				}
			}
			else
			{
				Fi5D=false;
			}
		}
		if(flo==true){
			if(ForJoin167.Do2D<0.6 && ForJoin167.Ho2D.collider.name=="r1"){
				if(ForJoin167.Ho2D.collider.transform.position.x==ForJoin167.Mo2D.position.x){
					Fo2D=true;
				}
				else
				{
					Fo2D=false;
				}
			}
			else
			{
				Fo2D=false;
			}
		}
		if(aqu==true){
			if(ForJoin167.DqR<0.6 && ForJoin167.HqR.collider.name=="u"){
				if(ForJoin167.HqR.collider.transform.position.y==ForJoin167.MqR.position.y){
					FqR=true;
				}
				else
				{
					FqR=false;
				}
			}
			else
			{
				FqR=false;
			}
		
		}
		if(vit==true){
			if(ForJoin167.Di1R<0.6 && ForJoin167.Hi1R.collider.name=="t"){
				if(ForJoin167.Hi1R.collider.transform.position.y==ForJoin167.Mi1R.position.y){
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
		if(pis==true){
			if(ForJoin167.DpR<0.6 && ForJoin167.HpR.collider.name=="i4"){
				
				if(ForJoin167.HpR.collider.transform.position.y==ForJoin167.MpR.position.y){
					FpR=true;
				}
				else
				{
					FpR=false;
				}
			}
			else
			{
				FpR=false;
			}
			// The second group of the pis join is checked separately, and Join requires both
			// flags.
			if(ForJoin167.DcR<0.6 && ForJoin167.HcR.collider.name=="i5"){
				if(ForJoin167.HcR.collider.transform.position.y==ForJoin167.McR.position.y){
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
		}
		if(mon==true){
			
			if(ForJoin167.DoR<0.6 && ForJoin167.HoR.collider.name=="n1"){
				if(ForJoin167.HoR.collider.transform.position.y==ForJoin167.MoR.position.y){
					FoR=true;
				}
				else
				{
					FoR=false;
				}
			}
			else
			{
				FoR=false;
			}
		}
		if(arg==true){
			if(ForJoin167.DrR<0.6 && ForJoin167.HrR.collider.name=="g"){
				if(ForJoin167.HrR.collider.transform.position.y==ForJoin167.MrR.position.y){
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
		}
	}
}

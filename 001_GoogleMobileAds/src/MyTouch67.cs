/*
 * Drives one puzzle level: single-finger touches drag pieces or pan the board, and released pieces
 * snap to whole-unit positions or step back along their recorded path when NewRay.flag is set. A
 * few frames after each release, Join reads the distances and hit colliders published by ForJoin67
 * through JoiningFlag. For each group whose link flags all hold, it merges the hit pieces under
 * the parent of the matching piece. When all six groups are merged it plays the win sequence and
 * saves progress to PlayerPrefs and Parse, and Update later shows the level-complete panel. Start
 * must run first, since it caches scene objects and resets the static group flags.
 */
using UnityEngine;

using Parse;
using System.Linq;
	
	
public class MyTouch67 : MonoBehaviour {
  
	/// <summary>
	/// One flag per piece group, true while that group is still unjoined. Join clears each one
	/// once, and Update keeps taking input while any of them is true. They are static, so their
	/// values outlast a scene load, which is why Start sets them all back to true.
	/// </summary>
	public static bool movv=true,pow=true,wor=true,ace=true,ene=true,outt=true;
	/// <summary>
	/// Link flags written by JoiningFlag: each is true only while ForJoin67 reports its pair close
	/// and aligned. Join needs every flag of a group at once; for example, pow needs FwR, Fr2R and
	/// Fi2R.
	/// </summary>
	bool FvD=false,Fm2D=false,FwR=false,Fr2R=false,Fi2R=false,Fo6R=false,Fe4D=false,FeD=false,Fn2D=false;
	bool Fo3D=false,FtD=false,Fo6D=false;
	
	/// <summary>
	/// i is the index of the last position stored in pos during the current drag, and j is the
	/// index ObjEnded steps back from; both are -1 before anything is stored.
	/// </summary>
	int i=-1 ,j;
	/// <summary>
	/// Guards the win sequence in Join so it runs once per level load.
	/// </summary>
	bool music = true;
	private bool isdown;
	private Vector3 scanPos,offset,screenPoint,TempPos;
	private Vector3 q, Border ; 
	/// <summary>
	/// Path of distinct positions a dragged piece passed through while NewRay.flag was false,
	/// filled from index 0 by ObjMove.
	/// </summary>
	private Vector3 [] pos=new Vector3[5000];
	private float l;
	private Transform t ;
	private bool mov=true ;
	private ParticleEmitter p,p1,p2,p3;
	
	private Transform level;
    
	private Transform plane;

	private PinchZoom pinch;

	private GameObject g ;

	float dist ;
	
	/// <summary>
	/// over starts the frame count toward the level-complete panel; setting work false stops all
	/// touch handling.
	/// </summary>
	public static bool over= false, work=true ;
	
	int timer=0;
	
	private Animator light;
	
	public Transform mid;
	
	public static int levelno ;
	
	private int count ;
	
	/// <summary>
	/// The connect clip plays only while count is below this value, so it plays for the first five
	/// of the six joins.
	/// </summary>
	private int w1=6;

	/// <summary>
	/// w is set when a touch ends; wait then counts frames, and Join runs once wait passes 5.
	/// </summary>
	private int wait ;
	private bool w;

	public AudioClip connect, success ;
	
	private GameObject back, hcoin, bulb, rajmudra;

	private int lno;

	private int coin;

	/// <summary>
	/// GameObject.Find returns null for a name that is not in the scene, so every object named here
	/// must exist for the later calls to work.
	/// </summary>
	void Start () {
	
	
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
        plane= GameObject.Find("GameObject").GetComponent<Transform>();
		p= GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1= GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2= GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3= GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
        // Static flags keep their values from the last played level, so they are reset here.
        movv = outt = ene = ace = wor = pow = true;
		FvD = Fm2D = FwR = Fr2R = Fi2R = Fo6R = Fe4D = FeD = Fn2D = Fo3D = FtD = Fo6D = false;
		music = true;

		lno= Application.loadedLevel;
		print(lno);
		
		// The four end-of-level emitters stay hidden until Join's win sequence turns them on.
		p.enabled= false;
		p.renderer.enabled=false;
		
		p1.enabled= false;
		p1.renderer.enabled=false;

		p2.enabled= false;
		p2.renderer.enabled=false;

		p3.enabled= false;
		p3.renderer.enabled=false;

		count= 0;
		mov=true;
		light.SetBool("on",false);
		over=false ;
		timer = 0 ;
		work= true ;
}
    void Update()
    {

        // Awards the level reward once when another script raises incr_coin. LevelCount holds the
        // first level index not yet completed: with level 7 loaded and LevelCount 7, coins rise by
        // 5 and LevelCount becomes 8, while replaying with LevelCount 8 gives nothing. The flag is
        // cleared either way.
        if (soldavik_demo.incr_coin == true)
        {
			
			levelno = Application.loadedLevel + 1;

			coin = PlayerPrefs.GetInt("coins");

			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
				
				coin = coin + 5 ;
				PlayerPrefs.SetInt("LevelCount", levelno);
            	PlayerPrefs.SetInt("coins", coin);
            	PlayerPrefs.Save();

				level_select.go = true ;
				
			}

            soldavik_demo.incr_coin = false;
        }
		
		// Join runs on the sixth frame after a release. The release frame sets w at its end, the
		// next frame makes wait 1, and wait 6 is the first value to pass the test.
		if(w== true) {wait++; } 
		if(wait>5) { Join(); wait=0; w= false;}
		
			// After Join sets over, this counts 181 frames before showing the LevelComplete panel
			// and turning off input through work. timer is not reset, so the block runs again on
			// every later frame with the same effect.
			if(over== true) { timer++; }
			if(timer> 180) 
			{
				over=false;
				work=false ;
				level.GetComponent<Animator>().SetBool("on",true);
				onhit.isadd=true ;
				
			}
		
		int FC= Input.touchCount;

  
		// mov turns false as soon as two or more fingers are down, so a pinch never drags a piece.
		// It turns true again only when no finger is down, so a finger left behind after a pinch
		// does not start a drag.
		if(FC==0) mov=true;  
		if(FC>=2)  mov =false; 
		
		// Touches are handled only while some group is still unjoined, no pinch is under way, work
		// is true and exactly one finger is down.
		if(movv || pow || wor || ace || ene || outt){ 
		if(mov && work)
		if(FC==1)
		{	
			 Touch touch=Input.GetTouch(0);
					
			if(touch.phase == TouchPhase.Began) 
			{ 
			   	// A raycast at Began picks the target for the whole gesture. g stays null on a
			   	// miss, and the later phases act only when g is set.
			   	Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;  
			 
			 	g = null;
			 	if(Physics.Raycast(ray,out hit))
			 		{ g = hit.collider.gameObject;
			 	 		// Hits on the board plane and on the named buttons are not dragged here;
			 	 		// any other collider moves its parent.
			 	 		if(g.name != "Plane" &&  g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"  && g.name != "next"  && g.name != "replay" && g.name != "play" )
			 	 			{  
								t = g.transform.parent;
								// Resetting i and j starts a fresh path record for this piece.
								i=j=-1;
								print(t.name);
                          // Children of these UI parents stay where they are, because the
                          // assignment keeps the position unchanged.
                          if  (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                          {
                             
                              t.position = new Vector3(t.position.x, t.position.y, t.position.z);
                              
                          }
                          else
                          {
                              // Dragged pieces are lifted to z = -2 while held, and ObjEnded later
                              // sets z to -1.
                              t.position = new Vector3(t.position.x, t.position.y, -2);
                              ObjBegan(t);
                          }
								
			 	 			}
							
							// Touching the plane drags its parent, and ObjMove clamps that parent
							// when it is named GameObject.
							if(g.name == "Plane") 
			 	 			{  
								t= g.transform.parent;
								ObjBegan(t);
								
			 	 			}
	 
						}
			}
							
			if(g != null && touch.phase == TouchPhase.Moved) 
					{  
				
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"  && g.name != "next"  && g.name != "replay" && g.name != "play")
						{
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {

                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else
                            {
                                t.position = new Vector3(t.position.x, t.position.y, -2);
                                ObjMove(t);
                            }
                            
						}
						if(g.name == "Plane")
						{
							
							ObjMove(t);
						}	
			
					}
						
		  // Stationary also calls ObjMove, so the piece is placed from the touch on every frame of
		  // the drag.
		  if(g!=null && touch.phase==TouchPhase.Stationary)
					{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"  && g.name != "next"  && g.name != "replay" && g.name != "play")
						{
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {

                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else
                            {
							t.position = new Vector3(t.position.x,t.position.y,-2) ;
							ObjMove(t);
                            }
						}
						if(g.name == "Plane")
						{
							ObjMove(t);
						}
		   
					}
		
				 // On release ObjEnded places the piece and w schedules Join; w is set for any
				 // hit, including the plane.
				 if(g!=null && (touch.phase==TouchPhase.Ended || touch.phase==TouchPhase.Canceled))
						{
				
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels"  && g.name != "next"  && g.name != "replay" && g.name != "play")
						{
                            if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
                            {

                                t.position = new Vector3(t.position.x, t.position.y, t.position.z);

                            }
                            else
                            {
							t.position = new Vector3(t.position.x,t.position.y,-2) ;
							ObjEnded(t);
                            }
						}
						if(g.name == "Plane")
						{
							ObjEnded(t);
						}
							
						 w= true ;

			 		}
					
				}
		
		}	
	}
	
//-----------------------------------------------------------------------------------------------------//	
		
		void ObjBegan(Transform t1)
		{
			// Stores the start position and the world offset between the piece and the finger.
			// ObjMove uses this offset to keep the piece at the same distance from the finger
			// instead of snapping its centre to it. screenPoint.z keeps the piece's depth from the
			// camera for the later conversions.
			scanPos = t1.position;

			
			screenPoint = Camera.main.WorldToScreenPoint(this.scanPos);
			 
 			offset = this.scanPos- Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
			

			// TempPos starts as the start position, and ObjEnded returns the piece here when no
			// path was recorded.
			TempPos =t1.position;	
		}
		
//---------------------------------------------------------------------------------------------------//		
		
		void ObjMove(Transform t1)
		{	
			
				
			
			// The finger's screen point at the piece's original depth, plus the offset from
			// ObjBegan, gives the new world position.
			Vector3 scanpos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
 			Vector3 newPosition = Camera.main.ScreenToWorldPoint(scanpos)+ offset ;
		
		// The board is clamped to a pan range that widens as the orthographicSize of this object's
		// Camera shrinks. At size 12.5, x and y both stay within -3 to 3; at 10.5, x stays within
		// ±4 and y within ±5; above 14.4 the board is held at 0. At a size outside 8 to 15 no
		// branch matches, so the board does not move.
		if(t1.name == "GameObject")
			{
				if(camera.orthographicSize >14.4 && camera.orthographicSize <=15)	
				{
							if( newPosition.x>0) {newPosition.x=0;} 
							if( newPosition.x<-0) {newPosition.x=-0;}
							
							if( newPosition.y>0)  {newPosition.y=0;}
							if( newPosition.y<-0) {newPosition.y=-0;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=14  && camera.orthographicSize <=14.4)	
				{
							if( newPosition.x>1) {newPosition.x=1;} 
							if( newPosition.x<-1) {newPosition.x=-1;}
							
							if( newPosition.y>1)  {newPosition.y=1;}
							if( newPosition.y<-1) {newPosition.y=-1;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=13  && camera.orthographicSize <14)	
				{
							if( newPosition.x>2) {newPosition.x=2;} 
							if( newPosition.x<-2) {newPosition.x=-2;}
							
							if( newPosition.y>2)  {newPosition.y=2;}
							if( newPosition.y<-2) {newPosition.y=-2;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=12  && camera.orthographicSize <13)	
				{
							if( newPosition.x>3) {newPosition.x=3;} 
							if( newPosition.x<-3) {newPosition.x=-3;}
							
							if( newPosition.y>3)  {newPosition.y=3;}
							if( newPosition.y<-3) {newPosition.y=-3;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=11  && camera.orthographicSize <12)	
				{
							if( newPosition.x>3) {newPosition.x=3;} 
							if( newPosition.x<-3) {newPosition.x=-3;}
							
							if( newPosition.y>4)  {newPosition.y=4;}
							if( newPosition.y<-4) {newPosition.y=-4;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=10  && camera.orthographicSize <11)	
				{
							if( newPosition.x>4) {newPosition.x=4;} 
							if( newPosition.x<-4) {newPosition.x=-4;}
							
							if( newPosition.y>5)  {newPosition.y=5;}
							if( newPosition.y<-5) {newPosition.y=-5;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=9  && camera.orthographicSize <10)	
				{
							if( newPosition.x>4) {newPosition.x=4;} 
							if( newPosition.x<-4) {newPosition.x=-4;}
							
							if( newPosition.y>6)  {newPosition.y=6;}
							if( newPosition.y<-6) {newPosition.y=-6;}
							
						t1.position = newPosition;
				}
				if(camera.orthographicSize >=8  && camera.orthographicSize <9)	
				{
							if( newPosition.x>5) {newPosition.x=5;} 
							if( newPosition.x<-5) {newPosition.x=-5;}
							
							if( newPosition.y>7)  {newPosition.y=7;}
							if( newPosition.y<-7) {newPosition.y=-7;}
							
						t1.position = newPosition;
				}
		
			}
			else
			{
		
		t1.position = newPosition;

		// While NewRay.flag is false, each change of position is appended to pos and j follows i,
		// so j points at the newest record.
		if(NewRay.flag ==false)
		{
			if(i==-1 )
			{ 
			i++ ;
			TempPos = t1.position;	
			pos[i]=TempPos;
			}
			else
			{
			if(t1.position!=TempPos)
				{
				i++;
				TempPos = t1.position;	
				pos[i]=TempPos;
				}
			}
			j=i;
		}
			// The link flags are refreshed on each drag step, so they follow the piece as it
			// moves.
			JoiningFlag();
		}
	}
		
//-------------------------------------------------------------------------------------------//		
		
		void ObjEnded(Transform t1)
		{
			// Rounding snaps a released piece or the board to whole units. JoiningFlag's exact x
			// and y equality tests can hold because of this rounding.
			float xroundpos = Mathf.Round(t1.position.x);
				float yroundpos = Mathf.Round(t1.position.y);
		
			if(t1.name == "GameObject")
			{
				 t1.position = new Vector3(xroundpos,yroundpos,t1.position.z);
			}
		
		if(t1.name != "GameObject")
		{
			
		// With NewRay.flag set on release, the piece goes back to its last recorded position, or
		// to TempPos when nothing was recorded; otherwise it snaps in place.
		if(NewRay.flag ==true)
		{
//---------------------------------------------------------------//			

			if(j==-1 )
			{ 
				t1.position = TempPos;	
			}
			else
			{
				t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -2);
			}
			
		}
		else
		{
				t1.position = new Vector3(xroundpos,yroundpos ,-2 );
		}
				
			// When the flag is still set, the piece steps back through earlier records, at most
			// two steps, and ends at z = -1. With j = 4 it moves to pos[3] and then to pos[2].
			// With j = 1 it moves to pos[0] and then to scanPos, its position when the touch
			// began.
			if(NewRay.flag==true)
			{
				if(j==-1 )
				{ 
					t1.position = new Vector3(TempPos.x,TempPos.y,-1); 
					NewRay.doray = false;
				
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					if(NewRay.flag==true)
					{
						if(j==-1 )
						{ 
							t1.position = new Vector3(scanPos.x,scanPos.y,-1); 
						
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						
						}
					}
					NewRay.doray= false;
					
				}
			}
			 			
			else {
				// Without the flag, z drops to -1. doray is cleared here as in the other non-board
				// branches.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray= false;
			} 
		}			
			

		}
		
//--------------------------------------------------------------------------------------------//

	void Join()
	{
		// p starts as the board and is replaced by the parent of each group's M piece as that
		// group joins. This local Transform hides the emitter field p, which is why the win
		// sequence writes this.p.
		Transform p= plane ;

		// Refreshes the link flags from ForJoin67's current values before the groups are tested.
		JoiningFlag();
		JoiningFlag();
		
		
		// A group joins once all its link flags hold. Each H transform's descendants are flattened
		// under p, and children tagged Run are made visible. GetComponentsInChildren includes the
		// H transform itself, so the name test skips it. The array is taken before any
		// reparenting, and DetachChildren runs first, so every descendant ends up directly under p
		// rather than moving as a subtree.
		if(pow && FwR && Fr2R && Fi2R ){
			
			count++;
 			// count reaches 6 on the sixth join, so that join gets no connect clip and the success
 			// clip follows in the same call.
 			if(count< w1) 
			{
					audio.clip = connect ;
					audio.Play();
	
			}
            p = ForJoin67.MwR.parent;

		Transform[] levels= ForJoin67.HwR.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != (ForJoin67.HwR.transform).name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
			
		levels= ForJoin67.Hr2R.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Hr2R.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
		levels= ForJoin67.Hi2R.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Hi2R.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
			// Clearing pow keeps this group from joining again and removes it from Update's input
			// test.
			pow = false  ;
		}
		
		
		if(wor && Fo6R ){
			count++;
			if(count< w1) 
			{
					audio.clip = connect ;
					audio.Play();
	
			}
            p = ForJoin67.Mo6R.parent;

		Transform[] levels= ForJoin67.Ho6R.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Ho6R.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
			wor = false  ;
		}
		
		if(ace && Fe4D )
		{
			count++;
			if(count< w1) 
			{
					audio.clip = connect ;
					audio.Play();
	
			}
            p = ForJoin67.Me4D.parent;

		Transform[] levels= ForJoin67.He4D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.He4D.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
			ace = false  ;
		}
		
		if(ene && FeD && Fn2D && Fo3D)
		{
			count++;
			if(count< w1) 
			{
					audio.clip = connect ;
					audio.Play();
	
			}
            p = ForJoin67.MeD.parent;

		Transform[] levels= ForJoin67.HeD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.HeD.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
		levels= ForJoin67.Hn2D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Hn2D.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					// This group makes pieces tagged RunU visible instead of Run.
					if(child.tag=="RunU"){child.renderer.enabled = true; }
			}
		}
		
		levels= ForJoin67.Ho3D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Ho3D.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
			ene = false  ;
		}
		
		if(outt && FtD && Fo6D)
		{ 
			count++;
			if(count< w1) 
			{
					audio.clip = connect ;
					audio.Play();
	
			}
            p = ForJoin67.MtD.parent;

		Transform[] levels= ForJoin67.HtD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.HtD.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
		levels= ForJoin67.Ho6D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Ho6D.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
			outt = false  ;
		}
		
		if(movv && FvD && Fm2D)
		{
			count++;
			if(count< w1) 
			{
					audio.clip = connect ;
					audio.Play();
	
			}
            p = ForJoin67.MvD.parent;

		Transform[] levels= ForJoin67.HvD.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.HvD.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
		levels= ForJoin67.Hm2D.transform.GetComponentsInChildren<Transform>();
		foreach(Transform child in levels)
				{
			if(child.name != ForJoin67.Hm2D.transform.name) 
			{
					child.DetachChildren();
					child.parent = p;
					if(child.tag=="Run"){child.renderer.enabled = true; }
			}
		}
		
			movv = false  ;
		}
		
		// Runs once all six groups are joined, and music limits it to once per level load.
		if(movv==false && pow==false && ace==false  && ene==false && outt==false && wor==false ) 
		{
		if(music)
		{
		
			// Pinch zoom, the back button, the hint and coin objects and BackClick are disabled,
			// so none of them respond during the win sequence.
			pinch = GetComponent<PinchZoom>();
			pinch.enabled= false;
            music = false;

			back.renderer.enabled= false;
			back.collider.enabled= false;

			hcoin.renderer.enabled= false;
			rajmudra.renderer.enabled= false;
			rajmudra.collider.enabled= false;

			bulb.renderer.enabled= false;
			bulb.collider.enabled= false;

			gameObject.GetComponent<BackClick>().enabled= false;
			
		
			audio.clip = success ;
			audio.Play();




			this.p.enabled= true;
			this.p.renderer.enabled=true;
			
			p1.enabled= true;
			p1.renderer.enabled= true;

			p2.enabled= true;
			p2.renderer.enabled=true;

			p3.enabled= true;
			p3.renderer.enabled=true;



		// Everything under p, the parent of the last joined group, is flattened under mid. mid and
		// the board are then centred, and the camera size is set to 12.
		Transform[] levels= (p.transform.GetComponentsInChildren<Transform>());
		foreach(Transform child in levels)
				{ 	
						if(child.name != mid.name) 
						{
								child.DetachChildren();
								child.parent = mid;
								
						}
				}
        	mid.position= new Vector3 (0,0, mid.position.z);
			camera.orthographicSize = 12;
        	plane.position= new Vector3 (0,0, plane.position.z);
			
			 
			light.SetBool("on",true);
			// over starts Update's 181-frame count toward the LevelComplete panel.
			over=true;

			levelno = Application.loadedLevel + 1;
			
			// dowork is raised only on the first completion, using the same LevelCount test as
			// Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
				soldavik_demo.dowork = true ;

			FlurryManager.logEvent("Level "+lno);

		  // Copies the local coin and hint totals into the first UserDataTable row whose user_name
		  // matches the current Parse user. The totals are read before the async query starts, so
		  // the callback saves the values from this moment.
		  ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
 								   .WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
 		int totalCoins = PlayerPrefs.GetInt("coins");
 		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
 		query.FirstAsync().ContinueWith(t =>
		{
   		  ParseObject name = t.Result;

		  name["total_coin_count"] = totalCoins;
		  name["total_hint_used_count"] = totalHints;
		  name.SaveAsync();
 
		});
		}
		}
	}

//-----------------------------------------------------------------------------------------------//	
   
   void JoiningFlag(){
   
   		// A link flag is true only when three tests pass. ForJoin67 must report a distance below
   		// 0.6, the H piece's hit collider must have the expected name, and the H and M positions
   		// must match exactly, on x for flags ending in D and on y for flags ending in R. A
   		// distance of 0.5 can set Fe4D, while 0.6 clears it. Groups already joined are skipped and
   		// keep their flags.
   		if(ace==true){
   		if(ForJoin67.De4D < 0.6 && ForJoin67.He4D.collider.name == "s")
		{
            if (ForJoin67.He4D.collider.transform.position.x == ForJoin67.Me4D.position.x)
			{
				Fe4D = true;
			}
			else
			Fe4D= false;
		}
		else
		Fe4D= false;
		}
	
	 // ene needs three links, FeD, Fn2D and Fo3D, all true in the same call.
	 if(ene==true){
 		if(ForJoin67.DeD < 0.6 && ForJoin67.HeD.collider.name == "n")
		{
              if (ForJoin67.HeD.collider.transform.position.x == ForJoin67.MeD.position.x)
			{
				FeD = true;
			}
					else
			FeD= false;
		}
		else 
		FeD= false;
			
			
		if(ForJoin67.Dn2D < 0.6 && ForJoin67.Hn2D.collider.name == "o3")
		{
            if (ForJoin67.Hn2D.collider.transform.position.x == ForJoin67.Mn2D.position.x)
			{
				Fn2D = true;
			}
				else
			Fn2D= false;
		}
		else 
		Fn2D= false;
		
		if( ForJoin67.Do3D < 0.6 && ForJoin67.Ho3D.collider.name == "t2")
		{
            if (ForJoin67.Ho3D.collider.transform.position.x == ForJoin67.Mo3D.position.x)
			{
				Fo3D = true;
			}
		else
			Fo3D= false;
		}
		else 
		Fo3D= false;
	}
		
	 if(outt==true){
		if(ForJoin67.DtD < 0.6 && ForJoin67.HtD.collider.name == "l")
		{
            if (ForJoin67.HtD.collider.transform.position.x == ForJoin67.MtD.position.x)
			{
				FtD = true;
			}
					else
			FtD= false;
		}
		else 
		FtD= false;
		
		if( ForJoin67.Do6D < 0.6 && ForJoin67.Ho6D.collider.name == "k2")
		{
           if (ForJoin67.Ho6D.collider.transform.position.x == ForJoin67.Mo6D.position.x)
			{
				Fo6D = true;
			}
						else
			Fo6D= false;
		}
		else 
		Fo6D= false;
	 }
	
	 if(movv==true){
		if(ForJoin67.DvD < 0.6 && ForJoin67.HvD.collider.name == "i")
		{
             if (ForJoin67.HvD.collider.transform.position.x == ForJoin67.MvD.position.x)
                
			{
				FvD = true;
			}
					else
			FvD= false;
		}
		else 
		FvD= false;
		
		if(ForJoin67.Dm2D < 0.6 && ForJoin67.Hm2D.collider.name == "a")
		{
             if (ForJoin67.Hm2D.collider.transform.position.x == ForJoin67.Mm2D.position.x)
			{
				Fm2D = true;
			}
					else
			Fm2D= false;
		}
		else 
		Fm2D= false;
	 }
	
	 // The links of this group compare y instead of x.
	 if(pow==true){
		if(ForJoin67.DwR < 0.6 && ForJoin67.HwR.collider.name == "e4")
		{
            if (ForJoin67.HwR.collider.transform.position.y == ForJoin67.MwR.position.y)
			{
				FwR = true;
			}
					else
			FwR= false;
		}
		else
		FwR= false;
		
		if(ForJoin67.Dr2R < 0.6 && ForJoin67.Hr2R.collider.name == "p2")
		{
              if (ForJoin67.Hr2R.collider.transform.position.y == ForJoin67.Mr2R.position.y)
			{
				Fr2R = true;
			}
					else
			Fr2R= false;
		}
		else 
		Fr2R= false;
		
		if(ForJoin67.Di2R < 0.6 && ForJoin67.Hi2R.collider.name == "n3")
		{  
              if (ForJoin67.Hi2R.collider.transform.position.y == ForJoin67.Mi2R.position.y)
			{
				Fi2R = true;
			}
					else
			Fi2R= false;
		}
		else 
		Fi2R= false;
	 }
	
	 // wor has the single link Fo6R, so one aligned pair is enough to join it.
	 if(wor==true){
		if(ForJoin67.Do6R < 0.6 && ForJoin67.Ho6R.collider.name == "r3")
		{
               if (ForJoin67.Ho6R.collider.transform.position.y == ForJoin67.Mo6R.position.y)
			{
				Fo6R = true;
			}
					else
			Fo6R= false;
		}
		else 
		Fo6R= false;
	}
   }
}

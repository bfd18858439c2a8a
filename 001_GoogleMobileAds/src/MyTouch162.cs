/*
 * Runs one tile-joining level driven by single-finger touch. Update routes each touch phase to
 * ObjBegan, ObjMove and ObjEnded, which drag either a tile group or the board (the transform named
 * GameObject). ObjMove and Join call JoiningFlag, which rebuilds the pair flags from ForJoin162's
 * static fields. Six frames after a touch ends, Join merges every group whose flags all hold by
 * reparenting its pieces. Once all eight static group flags are false, Join plays the end effects,
 * saves totals to Parse and sets over, and Update shows the LevelComplete animator 181 frames
 * later.
 */
using UnityEngine;
using Parse;

public class MyTouch162 : MonoBehaviour {
 
/// <summary>
/// Index of the newest entry written to pos during the current drag. A value of -1 means nothing
/// has been recorded yet, and every Began touch resets it to -1.
/// </summary>
int i=-1;
/// <summary>
/// World position of the dragged object when the touch began. ObjEnded falls back to it when
/// stepping back through the history reaches index -1.
/// </summary>
Vector3 scanPos;
/// <summary>
/// Object position minus the touch's world point at Began. ObjMove adds it back, so the object
/// keeps its grip point instead of jumping under the finger.
/// </summary>
Vector3 offset;
/// <summary>
/// Only z is used: the object's screen-space depth at Began, reused so later touch points convert
/// to world space at the same depth.
/// </summary>
Vector3 screenPoint;

/// <summary>
/// Last position stored in pos. ObjMove compares against it so repeated identical positions are not
/// recorded twice.
/// </summary>
Vector3 TempPos;

Vector3 q;
Vector3 Border;
float l;

Transform t;

/// <summary>
/// Cleared while two or more fingers are down and set again only when no finger is down, so lifting
/// one finger of a pinch does not start a drag.
/// </summary>
bool mov=false;

ParticleEmitter p,p1,p2,p3;
private Transform level;
	private Transform plane;
	private PinchZoom pinch;
	/// <summary>
	/// Positions the dragged tile passed through, in order. Entries 0 to i are valid for the
	/// current drag.
	/// </summary>
	Vector3 []pos=new Vector3[5000];
	/// <summary>
	/// One flag per tile group, all set true in Start. Join sets a group's flag false once it
	/// merges, and all eight false means the level is solved.
	/// </summary>
	public static bool vol,refr,fus,sat,abr,mol,cat,dil;
	/// <summary>
	/// Pair flags for the groups checked on y (mol, cat, dil). JoiningFlag rewrites them on each
	/// call.
	/// </summary>
	bool Ft1R,FyR,Fl3R,Fc1R,Fl2R,Fi1R,Ft4R;
	/// <summary>
	/// Pair flags for the groups checked on x (vol, refr, fus, sat). FbD and Fa1D on the next line
	/// serve abr the same way.
	/// </summary>
	bool Fl4D,Fi3D,Ff1D,Fc2D,Fs2D,Fu1D,Ft2D;
	bool FbD,Fa1D;
	/// <summary>
	/// History index ObjEnded restores from when NewRay.flag is set. ObjMove keeps it equal to i.
	/// </summary>
	int j;
	GameObject g;
	float dist;
	/// <summary>
	/// True until the completion block in Join runs, and that block clears it, so the end sequence
	/// runs once per level load.
	/// </summary>
	bool music=false,isdown;
	/// <summary>
	/// Set by Join on completion. While it is true, Update counts frames in timer.
	/// </summary>
	public static bool over=false;
	/// <summary>
	/// Update handles drag input only while this is true. It is cleared when timer passes 180.
	/// </summary>
	public static bool work;
	int timer=0;
	private Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of merges so far. wait counts frames since the last touch ended.
	/// </summary>
	int count=0,wait=0;
	/// <summary>
	/// Set at the end of each touch. It starts the frame count that delays Join.
	/// </summary>
	bool w;
	public AudioClip connect;
	public AudioClip success;
	/// <summary>
	/// The connect sound plays only while count is below this value. Example: merges 1 to 7 give
	/// count 1 to 7 and play it, but the eighth merge makes count 8, so it stays silent and the
	/// success clip is chosen instead.
	/// </summary>
	int w1=8;
	GameObject back,hcoin,bulb,rajmudra;
	// Use this for initialization
	void Start (){
		// All lookups go by exact scene object names, so the scene must contain each of these
		// objects. GetComponent is called on the result of each Find.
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
		// Every group starts unmerged and every pair flag starts false. Join cannot merge anything
		// until JoiningFlag has seen the pieces in place.
		dil=cat=mol=abr=sat=fus=refr=vol=true;
		Ft1R=FyR=Fl3R=Fc1R=Fl2R=Fi1R=Ft4R=Fl4D=Fi3D=Ff1D=Fc2D=Fs2D=Fu1D=Ft2D=FbD=Fa1D=false;
		music=true;
		// The scene build index, used later as the analytics event name.
		lno=Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters have both emission and rendering off until Join turns
		// them on at completion.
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
	int lno;
	int coin;
	// Update is called once per frame
	void Update (){
		// The coin award runs only when some other object raises soldavik_demo.incr_coin, and it pays 5
		// coins only the first time this level is beaten. For example, if LevelCount is 3 and
		// scene 3 is won, coins go up by 5 and LevelCount becomes 4. Replaying scene 3 then pays
		// nothing.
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
			// Clearing the flag here limits the award to one check each time another object raises
			// it.
			soldavik_demo.incr_coin=false;
		}
		// Together with the test below, Join runs on the sixth Update after a touch ends. The
		// frame of release sets w, the next frames count wait from 1 to 6, and 6 > 5 triggers
		// Join.
		if(w)
		{
			wait++;
		}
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
		// 181 frames after completion, input stops through work and the LevelComplete animator's
		// "on" bool is set. onhit.isadd is raised at the same point.
		if(timer>180){
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		
		// Any frame with two or more fingers blocks dragging until every finger has lifted.
		int fingerCount= Input.touchCount;
		if(fingerCount==0)
		{
			mov=true;
		}
		
		if(fingerCount>=2)
		{
			mov=false;
		}
		// Once all eight groups are merged, touches are ignored.
		if(vol==false && refr==false && fus==false && sat==false && abr==false && mol==false && cat==false && dil==false)
		{	}
		else
		{
      // Only exactly one finger is handled, and only the first touch is read.
      if( mov==true && work==true && fingerCount==1)
      {

		{
 		Touch touch = Input.GetTouch(0);
    	if(touch.phase == TouchPhase.Began)
		{
 	
				Ray ray = Camera.main.ScreenPointToRay(touch.position);  
			RaycastHit hit;
					// g and t are fields, so the object picked at Began stays the target for the
					// Moved, Stationary and Ended frames that follow.
					g=null;
					if (Physics.Raycast(ray, out hit))   
					{
						 g=hit.collider.gameObject;	
						// The colliders named here are not dragged as tiles. For everything else,
						// the object moved is the hit collider's parent, not the collider itself.
						if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" )
						{
						t=g.transform.parent;
						// Both history indices reset, so each drag starts with empty history.
						i=j=-1;
						print(t.name);
						// Parents with these names keep their position unchanged and never reach
						// ObjBegan, so these groups are not dragged.
						if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{
						// A held tile is pulled to z = -2. ObjEnded later sets its final z.
						t.position=new Vector3(t.position.x,t.position.y,-2);
		 				ObjBegan(t);
		 				}
						}
						// A hit on Plane drags Plane's parent. ObjMove clamps that move only if
						// the parent is named GameObject.
						if(g.name=="Plane")
						{t=g.transform.parent;
						ObjBegan(t);
						}
					}
		
		}
 		if(g != null && touch.phase == TouchPhase.Moved)
		{
// g and t come from the Began raycast. If the Began touch hit nothing, g is null and these
// phases do nothing.
if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" ){

 			if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{

			t.position=new Vector3(t.position.x,t.position.y,-2);

			// Moved and Stationary take the same route into ObjMove.
			ObjMove(t);}}
			if(g.name=="Plane")
			{
				
				ObjMove(t);
			}
					
		} 
 		// A still finger still calls ObjMove. The position equals TempPos, so nothing is added to
 		// the history, but JoiningFlag still runs.
 		if(g != null && touch.phase == TouchPhase.Stationary)
		{
			if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" ){

			if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{
			t.position=new Vector3(t.position.x,t.position.y,-2);
			ObjMove(t);}}
			if(g.name=="Plane")
			{
				ObjMove(t);
			}
		}
 		// Ended snaps the object in ObjEnded.
 		if(g != null && touch.phase == TouchPhase.Ended )
		{
		if(g.name != "Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play" ){

			if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading")
						{
							t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else{
			t.position=new Vector3(t.position.x,t.position.y,-2);
			ObjEnded(t);}}
			if(g.name=="Plane")
			{
				ObjEnded(t);
			}
// w is set after every ended touch that had a hit, including board and excluded-name hits, so Join
// runs after those too.
w=true;	
		}

		}
		
      }
   }
	}
	
	/// <summary>
	/// Records the drag's start. Example: a tile at (3,2) with the touch mapping to (2.5,2.2) gives
	/// offset (0.5,-0.2). A later touch at world (4.5,1.2) then places the tile at (5,1).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		
		scanPos=t1.position;
					screenPoint = Camera.main.WorldToScreenPoint(scanPos);
 	
					 offset = scanPos- Camera.main.ScreenToWorldPoint(new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z)); 


// Seeds TempPos with the start position. ObjEnded returns the tile there when NewRay.flag is set
// and no history exists.
TempPos=t1.position;
	}
	void ObjMove(Transform t1)
	{
		
		// Uses the depth saved at Began, so the conversion stays in the object's plane.
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
      	Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		// The board is clamped to a square box around the origin, and the box shrinks as
		// orthographicSize grows. If the size falls outside 8 to 15, no branch matches and the
		// board does not move. camera is the Camera component on this script's GameObject.
		if (t1.name=="GameObject")
		{
		         // For a size above 14.4 up to 15, the limit is 0, so the board is pinned at the
		         // origin. A size of exactly 14.4 falls to the next branch.
		         if(camera.orthographicSize>14.4 && camera.orthographicSize<=15){
			         if (curPosition.x >0f) 
	               	 {
		             	   curPosition.x =0f;
		             }
			         if (curPosition.x < -0f) 
		             {
		                curPosition.x = -0f;
		             }
		             if (curPosition.y >0f) 
		             {
		                curPosition.y =0f;
		             }
		             if (curPosition.y < -0f) 
		             {
		                curPosition.y = -0f;
		             }
		            t1.position=curPosition;
		         }
		         if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4){
			         if (curPosition.x >1f) 
	               	 {
		             	   curPosition.x =1f;
		             }
			         if (curPosition.x < -1f) 
		             {
		                curPosition.x = -1f;
		             }
		             if (curPosition.y >1f) 
		             {
		                curPosition.y =1f;
		             }
		             if (curPosition.y < -1f) 
		             {
		                curPosition.y = -1f;
		             }
		            t1.position=curPosition;
		         }
		         if(camera.orthographicSize>=13 && camera.orthographicSize<14){
				         if (curPosition.x >2f) 
		               	 {
			             	   curPosition.x =2f;
			             }
				         if (curPosition.x < -2f) 
			             {
			                curPosition.x = -2f;
			             }
			             if (curPosition.y >2f) 
			             {
			                curPosition.y =2f;
			             }
			             if (curPosition.y < -2f) 
			             {
			                curPosition.y = -2f;
			             }
			            t1.position=curPosition;
         			}
         		// Example: at size 12.5, a target of (5,-1) clamps to (3,-1).
         		if(camera.orthographicSize>=12 && camera.orthographicSize<13){

				         if (curPosition.x >3f) 
		               	 {
			             	   curPosition.x =3f;
			             }
				         if (curPosition.x < -3f) 
			             {
			                curPosition.x = -3f;
			             }
			             if (curPosition.y >3f) 
			             {
			                curPosition.y =3f;
			             }
			             if (curPosition.y < -3f) 
			             {
			                curPosition.y = -3f;
			             }
			            t1.position=curPosition;
         			}
     			// From size 11 downward, the y limit grows faster than the x limit: 11–12 gives x
     			// ±3 and y ±4, and 8–9 gives x ±5 and y ±7.
     			if(camera.orthographicSize>=11 && camera.orthographicSize<12){

				         if (curPosition.x >3f) 
		               	 {
			             	   curPosition.x =3f;
			             }
				         if (curPosition.x < -3f) 
			             {
			                curPosition.x = -3f;
			             }
			             if (curPosition.y >4f) 
			             {
			                curPosition.y =4f;
			             }
			             if (curPosition.y < -4f) 
			             {
			                curPosition.y = -4f;
			             }
			            t1.position=curPosition;
     			 	}
     			 if(camera.orthographicSize>=10 && camera.orthographicSize<11){

				         if (curPosition.x >4f) 
		               	 {
			             	   curPosition.x =4f;
			             }
				         if (curPosition.x < -4f) 
			             {
			                curPosition.x = -4f;
			             }
			             if (curPosition.y >5f) 
			             {
			                curPosition.y =5f;
			             }
			             if (curPosition.y < -5f) 
			             {
			                curPosition.y = -5f;
			             }
			            t1.position=curPosition;
     			 	}
     			 if(camera.orthographicSize>=9 && camera.orthographicSize<10){

				         if (curPosition.x >4f) 
		               	 {
			             	   curPosition.x =4f;
			             }
				         if (curPosition.x < -4f) 
			             {
			                curPosition.x = -4f;
			             }
			             if (curPosition.y >6f) 
			             {
			                curPosition.y =6f;
			             }
			             if (curPosition.y < -6f) 
			             {
			                curPosition.y = -6f;
			             }
			            t1.position=curPosition;
     			 	}
     			 if(camera.orthographicSize>=8 && camera.orthographicSize<9){

				         if (curPosition.x >5f) 
		               	 {
			             	   curPosition.x =5f;
			             }
				         if (curPosition.x < -5f) 
			             {
			                curPosition.x = -5f;
			             }
			             if (curPosition.y >7f) 
			             {
			                curPosition.y =7f;
			             }
			             if (curPosition.y < -7f) 
			             {
			                curPosition.y = -7f;
			             }
			            t1.position=curPosition;
     			 	}
     	   
		}
		else 
		{		
					// Tiles follow the finger without any bounds.
					t1.position=curPosition;
			// History is recorded only while NewRay.flag is false, and only distinct positions are
			// kept. Example: (1,1), (1,1), (2,1) sets i to 0 and then 1, storing two entries.
			if(!NewRay.flag){
				if(i==-1)
				{	i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				 else if(t1.position!=TempPos)
				{ 	i++;
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				j=i;
		}
		// Flags are refreshed on every move frame, so they describe the current placement.
		JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps with Mathf.Round, which rounds halves to the even neighbour. For example, 2.5 becomes
	/// 2 and 3.5 becomes 4.
	/// </summary>
	void ObjEnded(Transform t1)
	{	
		float temp1=Mathf.Round(t1.position.x);
		float temp2=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
			// The board keeps its z. Only tiles have z rewritten.
			t1.position=new Vector3(temp1,temp2,t1.position.z);
		}
		if(t1.name!="GameObject")
		{

			// With NewRay.flag set, the tile goes back to its newest recorded position rather than
			// where it was released.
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
				t1.position=new Vector3(temp1,temp2,-2);
				}
				
			// This block overrides the position just set and finishes at z = -1.
			if(NewRay.flag==true)
			{	
				if(j==-1)
				{t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray=false;
				}
				else{
					
				// Each pass steps back one or two history entries. If j drops to -1, the tile goes
				// back to where the drag began.
				j--;
				t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				if(NewRay.flag){	
				if(j==-1)
				{
					t1.position=new Vector3(scanPos.x,scanPos.y,-1);
				}
				else{
					
				// Example: j = 2 steps to 1 and then to 0, so the tile lands on rounded pos[0].
				// With j = 1, the second step gives -1 and the tile returns to scanPos.
				j--;
				t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
				}}
				
				// Every tile release clears NewRay.doray, whichever branch it takes.
				NewRay.doray=false;
		}
	}
		else
		{
			// Without NewRay.flag, the tile keeps its rounded x and y and drops from z = -2 to z =
			// -1.
			t1.position=new Vector3(t1.position.x,t. position.y,-1);
			NewRay.doray=false;
		}
	}
	}
	
	
	/// <summary>
	/// Recomputes the pair flags from the current positions, then merges each unmerged group whose
	/// flags all hold. Several groups can merge in one call.
	/// </summary>
	void Join()
	{
		// Defaults to the board. It is replaced by the parent of the last group merged in this
		// call, and the completion block gathers that transform's children.
		Transform transf= plane;
		JoiningFlag();
		JoiningFlag();
		// Merging moves every descendant of each listed piece under the parent of Ml3R.
		// DetachChildren runs first, so each transform is moved on its own and the hierarchy is
		// flattened.
		if(mol && Fl3R && Fc1R && Fl2R)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Ml3R.transform.parent;	
 			// GetComponentsInChildren includes the piece's own transform. The name test skips it,
 			// and would also skip any child with the same name.
 			Transform [] gs=ForJoin162.Hl3R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hl3R.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					
					if(child.tag=="Run")
					{	
						child.renderer.enabled=true;
					}
				}
						
			}
			gs=ForJoin162.Hc1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
			
				
				if(child.name!= ForJoin162.Hc1R.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;
					}
				}
			}
			gs=ForJoin162.Hl2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hl2R.transform.name)
				{
					child.DetachChildren();
					child.parent=transf; 
					if(child.tag=="Run")
					{					child.renderer.enabled=true;					}
				}
			}
			// Clearing the group flag makes the merge happen once and stops JoiningFlag from
			// checking these pieces again.
			mol=false;
		}
		
		
		// cat needs two flags. HyR's children reveal renderers tagged RunR instead of Run.
		if(cat && Ft1R && FyR) 
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Mt1R.transform.parent;
			Transform [] gs=ForJoin162.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Ht1R.transform.name)
				{child.DetachChildren();
				child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;
					}
				}
			}
			gs=ForJoin162.HyR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.HyR.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="RunR")
					{					child.renderer.enabled=true;		
					}
				}
			}
			cat=false;
		}
		
		// For dil, Ht4R's children reveal renderers tagged RunL.
		if(dil && Fi1R && Ft4R)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Mi1R.transform.parent;

			Transform [] gs=ForJoin162.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hi1R.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}	
				}
			}
			gs=ForJoin162.Ht4R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Ht4R.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="RunL")
					{	child.renderer.enabled=true;		
					}	
				}
			}
			dil=false;
		}
		
		if(vol && Fl4D && Fi3D)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Ml4D.transform.parent;
			Transform [] gs=ForJoin162.Hl4D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hl4D.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}
				}
			}
			gs=ForJoin162.Hi3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hi3D.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}	
				}
			}
			vol=false;
		}
		
		if(refr && Ff1D && Fc2D)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Mf1D.transform.parent;
			Transform [] gs=ForJoin162.Hf1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hf1D.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}
				}
			}
			gs=ForJoin162.Hc2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hc2D.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					if(child.tag=="Run")
					{	child.renderer.enabled=true;		
					}	
				}
				
			}
			refr=false;
		}
		
		// fus depends on a single flag.
		if(fus && Fs2D)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Ms2D.transform.parent;
			Transform [] gs=ForJoin162.Hs2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hs2D.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}
				}
			}
			fus=false;
		}
		
		// For sat, Ht2D's children reveal renderers tagged RunD.
		if(sat && Fu1D && Ft2D)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.Mu1D.transform.parent;
			Transform [] gs=ForJoin162.Hu1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Hu1D.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}
				}
			}
			gs=ForJoin162.Ht2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Ht2D.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					if(child.tag=="RunD")
					{					child.renderer.enabled=true;		
					}	
				}
			}
			sat=false;
		}
		
		if(abr && FbD && Fa1D)
		{
			count++;
			if(count<w1)
			{	audio.clip=connect;
				audio.Play();
			}
			transf=ForJoin162.MbD.transform.parent;
			Transform [] gs=ForJoin162.HbD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.HbD.transform.name)
				{
				child.DetachChildren();
				child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}
				}
			}
			gs=ForJoin162.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!= ForJoin162.Ha1D.transform.name)
				{
					child.DetachChildren();
					child.parent=transf;
					if(child.tag=="Run")
					{					child.renderer.enabled=true;		
					}	
				}
			}
			abr=false;
		}
		// The completion block. music guards it, so a later Join call does not repeat it.
		if(vol==false && refr==false && fus==false && sat==false && abr==false && mol==false && cat==false && dil==false && music==true) 
		{
			// Disables zooming, back navigation and the hcoin, rajmudra and bulb objects, then
			// plays the success clip and starts the four emitters.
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
			GetComponent<BackClick>().enabled=false;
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
		
			// Moves all transforms under transf into mid, skipping any named like mid. mid is then
			// centred on x,y = 0 with its z kept.
			Transform [] gs=transf.GetComponentsInChildren<Transform>();
			foreach(Transform child in gs)
			{
				if(child.name!=mid.name)
				{
					child.DetachChildren();
					child.parent=mid;
				}
				
			}
			mid.position=new Vector3(0,0,mid.position.z);

		// Sets a fixed zoom and recentres the board. With pinch disabled, this zoom stays.
		camera.orthographicSize=12f;//for view
		plane.position=new Vector3(0,0,plane.position.z);
		light.SetBool("on",true);
		
		// Starts the 181-frame countdown in Update.
		over=true;
		levelno=Application.loadedLevel+1;
		// Runs the same first-clear test as the coin award in Update, so only a first clear raises
		// soldavik_demo.dowork.
		if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
		{
			soldavik_demo.dowork=true;
		}
		// The event name is built from the scene index, for example "Level 5".
		FlurryManager.logEvent("Level "+lno);
		// Finds the first UserDataTable row whose user_name equals the current user's name. The
		// local totals are read before the asynchronous call, so the continuation writes those
		// values.
		var q=ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name",(string)ParseUser.CurrentUser.Username);
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		// The continuation starts the save with SaveAsync and does not wait for it.
		q.FirstAsync().ContinueWith(t => {
  
  					ParseObject g=t.Result;
  					g["total_coin_count"]=totalCoins;
  					g["total_hint_used_count"]=totalHints;
  					g.SaveAsync();
  
  			});
		}
	}
	
	/// <summary>
	/// Rebuilds each active group's pair flags. A flag is true only when the matching ForJoin162 D
	/// value is below 0.6, the H collider has the expected name and its x (or y, for mol, cat and
	/// dil) exactly equals the M position. A failure at any step writes false, so stale true values
	/// are cleared.
	/// </summary>
	void JoiningFlag()
	{
		/////***vol****////
		if(vol==true)
		{
			// The test is exact float equality. It can hold once ObjEnded has rounded both tiles
			// to whole numbers.
			if(ForJoin162.Dl4D<0.6f && ForJoin162.Hl4D.collider.name=="a6")
			{
					if(ForJoin162.Hl4D.collider.transform.position.x==ForJoin162.Ml4D.position.x)
				{
					Fl4D=true;
				}
				else
					Fl4D=false;
			}
			else
				Fl4D=false;
			
			if(ForJoin162.Di3D<0.6 && ForJoin162.Hi3D.collider.name=="l5")
			{
					if(ForJoin162.Hi3D.collider.transform.position.x==ForJoin162.Mi3D.position.x)
				{
					Fi3D=true;
				}
				else
					Fi3D=false;
			}
			else
				Fi3D=false;
		}
		
		/////*****refr ****///
		if(refr)
		{
				if(ForJoin162.Df1D<0.6f && ForJoin162.Hf1D.collider.name=="r3")
			{
					if(ForJoin162.Hf1D.collider.transform.position.x==ForJoin162.Mf1D.position.x)
				{
					Ff1D=true;
				}
				else
					Ff1D=false;
			}
			else
				Ff1D=false;
			
			if(ForJoin162.Dc2D<0.6 && ForJoin162.Hc2D.collider.name=="t5")
			{
				if(ForJoin162.Hc2D.collider.transform.position.x==ForJoin162.Mc2D.position.x)
				{
					Fc2D=true;
				}
				else
					Fc2D=false;
			}
			else
				Fc2D=false;
		}
		
		if(fus)
		{
				if(ForJoin162.Ds2D<0.6f && ForJoin162.Hs2D.collider.name=="i2")
			{
					if(ForJoin162.Hs2D.collider.transform.position.x==ForJoin162.Ms2D.position.x)
				{
					Fs2D=true;
				}
				else
					Fs2D=false;
			}
			else
				Fs2D=false;
				
		}
		
		//////////sat////////
		if(sat)
		{
			if(ForJoin162.Du1D<0.6f && ForJoin162.Hu1D.collider.name=="r1")
			{
					if(ForJoin162.Hu1D.collider.transform.position.x==ForJoin162.Mu1D.position.x)
				{
					Fu1D=true;
				}
				else
					Fu1D=false;
			}
			else
				Fu1D=false;
			
			if(ForJoin162.Dt2D<0.6 && ForJoin162.Ht2D.collider.name=="e1")
			{
					if(ForJoin162.Ht2D.collider.transform.position.x==ForJoin162.Mt2D.position.x)
				{
					Ft2D=true;
				}
				else
					Ft2D=false;
			}
			else
				Ft2D=false;
			
		}
		///////*****aber*****///////
		
		if(abr)
		{
			if(ForJoin162.DbD<0.6f && ForJoin162.HbD.collider.name=="r")
			{
					if(ForJoin162.HbD.collider.transform.position.x==ForJoin162.MbD.position.x)
				{
					FbD=true;
				}
				else
					FbD=false;
			}
			else
				FbD=false;
			if(ForJoin162.Da1D<0.6 && ForJoin162.Ha1D.collider.name=="s")
			{
					if(ForJoin162.Ha1D.collider.transform.position.x==ForJoin162.Ma1D.position.x)
				{
					Fa1D=true;
				}
				else
					Fa1D=false;
			}
			else
				Fa1D=false;
		}
		///////***mol***//////
		if(mol==true)
		{
			// mol, cat and dil compare y instead of x.
			if(ForJoin162.Dl3R<0.6f && ForJoin162.Hl3R.collider.name=="e2")
			{
					if(ForJoin162.Hl3R.collider.transform.position.y==ForJoin162.Ml3R.position.y)
				{
					Fl3R=true;
				}
				else
					Fl3R=false;
			}
			else
				Fl3R=false;
			
			if(ForJoin162.Dc1R<0.6 && ForJoin162.Hc1R.collider.name=="u2")
			{
					if(ForJoin162.Hc1R.collider.transform.position.y==ForJoin162.Mc1R.position.y)
				{
					Fc1R=true;
				}
				else
					Fc1R=false;
			}
			else
				Fc1R=false;
			
			if(ForJoin162.Dl2R<0.6 && ForJoin162.Hl2R.collider.name=="e1")
			{
					if(ForJoin162.Hl2R.collider.transform.position.y==ForJoin162.Ml2R.position.y)
				{
					Fl2R=true;
				}
				else
					Fl2R=false;
			}
			else
				Fl2R=false;
		}
		

		///////***cat***///////
		if(cat==true)
		{
			if(ForJoin162.Dt1R<0.6f && ForJoin162.Ht1R.collider.name=="a2")
			{
					if(ForJoin162.Ht1R.collider.transform.position.y==ForJoin162.Mt1R.position.y)
				{
					Ft1R=true;
				}
				else
					Ft1R=false;
			}
			else
				Ft1R=false;
			
			if(ForJoin162.DyR<0.6 && ForJoin162.HyR.collider.name=="s")
			{
					if(ForJoin162.HyR.collider.transform.position.y==ForJoin162.MyR.position.y)
				{
					FyR=true;
				}
				else
					FyR=false;
			}
			else
				FyR=false;
		}
		
		////////****dil****/////////
		if(dil==true)
		{
			if(ForJoin162.Di1R<0.6f && ForJoin162.Hi1R.collider.name=="l1")
			{
					if(ForJoin162.Hi1R.collider.transform.position.y==ForJoin162.Mi1R.position.y)
				{
					Fi1R=true;
				}
				else
					Fi1R=false;
			}
			else
				Fi1R=false;
			
			// The last check. Join reads these flags only after both calls to this method.
			if(ForJoin162.Dt4R<0.6 && ForJoin162.Ht4R.collider.name=="e")
			{
					if(ForJoin162.Ht4R.collider.transform.position.y==ForJoin162.Mt4R.position.y)
				{
					Ft4R=true;
				}
				else
					Ft4R=false;
			}
			else
				Ft4R=false;
			
		}
		
	}
}

/*
 * Runs one level of a drag-and-join puzzle: a single finger drags pieces or pans the board, and
 * groups of pieces are merged once they sit aligned. A touch begins with a raycast that picks the
 * transform to drag. Moves then follow the finger with a fixed offset, and release snaps the
 * transform to whole units, stepping back along the recorded trail when NewRay.flag is set. Six
 * frames after each release, Join refreshes the pair flags through JoiningFlag, which reads
 * distances and hits from ForJoin159, and reparents every ready group under one parent. When all
 * eight group flags are cleared, the level-complete sequence runs, and Update later shows the
 * completion panel and awards coins when soldavik_demo raises incr_coin.
 */
using UnityEngine;
using Parse;

public class MyTouch159 : MonoBehaviour 
{
	/// <summary>
	/// One flag per group of pieces still to be joined. Join clears a group's flag after merging
	/// it, and all eight false means the level is solved. Being static, they are reset in Start on
	/// each load.
	/// </summary>
	public static bool mum,exc,dei,imm,pyr,ant,art,tom;
	private bool Fm1R,Fi1R,FaR,Fi2R;//to returnresult for hori generator
	private bool Fc1R,Fa1R,Fa2R,Ft3R;//vert
	private bool Fi6R;
	private bool FiD,Fo1D,Fa1D;
	private bool FyD,FaD;
	private bool Ft3D,Fu1D;
	private bool Fr2D,Ff1D;
	private bool FoD;
	/// <summary>
	/// i is the index of the last entry written into pos during a drag, and j is the entry ObjEnded
	/// returns to; -1 means nothing recorded. Both are reset when a piece is picked up.
	/// </summary>
	private int i = -1,j;
	private bool music;
	private bool isdown;
	/// <summary>
	/// Position of the held transform when the touch began; ObjEnded falls back to it when the
	/// trail is stepped back past its first entry.
	/// </summary>
	private Vector3 scanPos;
	/// <summary>
	/// offset keeps the grab point under the finger, screenPoint.z is the depth reused for every
	/// ScreenToWorldPoint of the drag, and TempPos is the last recorded trail position.
	/// </summary>
	private Vector3 offset, screenPoint,TempPos;
    private Vector3 q, Border;
    private float l;
	private Transform t;
	/// <summary>
	/// Cleared once two or more fingers are down and set again only when every finger is lifted, so
	/// the end of a pinch cannot turn into a drag.
	/// </summary>
	private bool mov;
	
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
    private float dist;
	/// <summary>
	/// Trail of distinct positions the held piece passed through in the current drag, written from
	/// index 0; it has 5000 slots.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];

    /// <summary>
    /// GameObject.Find returns null for a name missing from the scene, and the chained GetComponent
    /// calls would then throw.
    /// </summary>
    private void Start()
    {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");

		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();

		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		// Static state survives scene loads, so every group is marked unjoined and every pair flag
		// cleared on each level start.
		tom =art=ant=pyr=imm=dei=exc=mum = true;
        Fm1R = Fi1R = FaR = Fi2R = Fc1R = Fa1R = Fa2R = Ft3R = Fi6R = FiD = Fo1D = Fa1D = FyD = FaD = Ft3D = Fu1D = Fr2D = Ff1D = FoD = false;
		music=true;
		
		lno=Application.loadedLevel;
		print (lno);
		
		// End-of-level particle emitters stay off and hidden until Join's completion block turns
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
		light.SetBool ("on",false);
		over = false;
		timer = 0;
		// work gates all dragging; Update clears it when the completion panel is shown.
		work=true;
	}




	/// <summary>
	/// over starts the 180-frame delay before the completion panel, and work allows single-touch
	/// dragging.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	/// <summary>
	/// Parent that every piece is moved under when the level is solved; it is then centred at the
	/// origin.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Index of the level after this one, stored as LevelCount when coins are awarded.
	/// </summary>
	public static int levelno;
	private void Update()
    {
// Coin award is deferred until soldavik_demo raises incr_coin. Coins are added only when LevelCount
// shows this level was not yet cleared, so replaying a cleared level awards nothing; the flag is
// cleared either way so this runs once.
if(soldavik_demo.incr_coin)
{
				// Example: on level index 3 with LevelCount 3, 3 <= 3 holds, so 5 coins are added
				// and LevelCount becomes 4. Replaying level 3 later sees 4 > 3 and adds nothing.
				levelno=Application.loadedLevel+1;	
				coin=PlayerPrefs.GetInt ("coins");
				if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
				{
				coin+=5;
				PlayerPrefs.SetInt ("LevelCount",levelno);
				PlayerPrefs.SetInt ("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
				}
soldavik_demo.incr_coin=false;
			
}
		
		// w is set on touch release. wait is incremented before the test, so Join runs on the
		// sixth frame after the release rather than in the frame of the drop.
		if(w)
			wait++;
		
		if(wait>5)
		{
			Join ();
			wait=0;
			w=false;
		}


		// timer counts frames after the puzzle is solved. Past 180 frames, the LevelComplete
		// animator is switched on and dragging stops; over is cleared so timer stops growing, and
		// this block then repeats on every later frame.
		if(over==true)
		{
			timer ++;
		}
		if(timer>180)
		{
			over =false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}
		


		
		// Touch count decides the mode. No touches re-enable dragging, and two or more leave the
		// gesture to pinch zoom and block dragging.
		int nooftouch = Input.touchCount;
		if(nooftouch==0)
		{
			mov=true;
		}
		if(nooftouch>=2)
		{
			mov=false;
		}
// With every group joined, touches are ignored entirely.
if(mum==false && exc==false && dei==false && imm==false && pyr==false && ant==false && art==false && tom==false)
{

}
		else
		{

		// Only one finger, with dragging allowed and the level still active, moves anything.
		if (mov==true&&work==true&&nooftouch==1) //One Touch
        {
            Touch touch = Input.GetTouch(0);//for 1 touch
            if (touch.phase == TouchPhase.Began)
            {
				Ray ray = Camera.main.ScreenPointToRay(touch.position);//Sending a ray & checking the cliked object
                RaycastHit hit;
                g=null;
                if (Physics.Raycast(ray, out hit))
                {
				   g=hit.collider.gameObject;
					    // Hits on the board Plane, the L, B, U and R objects and the level buttons
					    // are not dragged as pieces. Anything else drags its parent transform.
					    if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"
						   &&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
						{
					    t=g.transform.parent;
						
						// A new pickup starts a fresh trail.
						i= j =-1;
				      print(t.name);
					    // Parents that are UI panels keep their position and are not dragged; the
					    // assignment writes back the same coordinates.
					    if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"|| t.name == "Hint" || t.name == "ref" || t.name == "loading" )
						    t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					    else
					    {
						    // The held piece is raised to z -2 so it sits in front of the others
						    // while held.
						    t.position = new Vector3(t.position.x,t.position.y,-2f);
					        ObjBegan(t);
					    }
						}
						// A hit on the Plane drags its parent instead, which ObjMove clamps by
						// zoom level when that parent is named GameObject.
						if(g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}
                }
	
            }
            // g and t come from the Began phase; a drag that began on nothing leaves g null and is
            // skipped.
            if (g != null && (touch.phase == TouchPhase.Moved||touch.phase == TouchPhase.Stationary))
            {
				
                 if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R" &&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
				 {

                   if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"|| t.name == "Hint" || t.name == "ref" || t.name == "loading")  
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					 else
					 {
				      t.position = new Vector3(t.position.x,t.position.y,-2f);
						
				        ObjMove(t);
					 }
				 }
				if(g.name == "Plane")
				{
					
					ObjMove(t);
				}
            }
            // Release places the piece through ObjEnded, then w schedules Join.
            if (g != null && touch.phase == TouchPhase.Ended)
            {
				
				 if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R"
				   &&g.name!="levels"&&g.name!="next"&&g.name!="replay"&&g.name!="play")
				 {

					 if(t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"|| t.name == "Hint" || t.name == "ref" || t.name == "loading")
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					 else
					 {
				       t.position = new Vector3(t.position.x,t.position.y,-2f);
				        ObjEnded(t);
					 }
				 }
                if(g.name == "Plane")
				{
					
					ObjEnded(t);					
				}
				w=true;
            }
        }

		}


    }
	

	/// <summary>
	/// Records where the transform started and how far it sits from the world point under the
	/// finger at its own screen depth, so ObjMove can keep that offset. Example: a piece at (2,3)
	/// touched where the world point is (2.4,2.9) gets offset (-0.4,0.1).
	/// </summary>
	private void ObjBegan(Transform t1)
    {
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,
        Input.GetTouch(0).position.y, screenPoint.z));

		TempPos = t1.position;//added for joining
    }

    /// <summary>
    /// Moves the transform to the finger's world point plus the grab offset. The board is kept
    /// inside limits that widen as the camera zooms in, while a piece moves freely and extends the
    /// trail.
    /// </summary>
    private void ObjMove(Transform t1)
    {
		Vector3 curPos = new Vector3(Input.GetTouch(0).position.x,
		Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curPos) + offset;
		// camera is the Camera on this object, whose orthographicSize the pinch zoom changes. Each
		// band sets the panning limit, and sizes outside 8 to 15 match no band, so the board does
		// not move. Example: at size 10.5, a target of (6,-7) becomes (4,-5).
		if(t1.name == "GameObject")
		{if(camera.orthographicSize > 14.4 && camera.orthographicSize <= 15)
		{
			// Above size 14.4, the board is pinned at the origin.
			if(curPosition.x>0)
				curPosition.x = 0;
			
			if(curPosition.x<-0)
				curPosition.x = -0;
			
			if(curPosition.y>0)
				curPosition.y = 0;
			
			if(curPosition.y<-0)
				curPosition.y = -0;
			t1.position = curPosition;
		}
		if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
		{
			if(curPosition.x > 1)
				curPosition.x = 1;
			
			if(curPosition.x <-1)
				curPosition.x = -1;
			if(curPosition.y > 1)
				curPosition.y = 1;
			
			if(curPosition.y <-1)
				curPosition.y = -1;
			t1.position = curPosition;
		}
		if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
		{
			if(curPosition.x >2)
				curPosition.x = 2;
			
			if(curPosition.x < -2)
				curPosition.x = -2;
			if(curPosition.y > 2)
				curPosition.y = 2;
			
			if(curPosition.y <-2)
				curPosition.y =-2;
			t1.position = curPosition;
		}
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curPosition.x >3)
					curPosition.x = 3;
				
				if(curPosition.x < -3)
					curPosition.x = -3;
				if(curPosition.y > 3)
					curPosition.y = 3;
				
				if(curPosition.y <-3)
					curPosition.y = -3;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curPosition.x > 3)
					curPosition.x = 3;
				
				if(curPosition.x < -3)
					curPosition.x = -3;
				if(curPosition.y >4)
					curPosition.y = 4;
				
				if(curPosition.y <-4)
					curPosition.y =-4;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10&& camera.orthographicSize < 11)
			{
				if(curPosition.x > 4)
					curPosition.x = 4;
				
				if(curPosition.x < -4)
					curPosition.x =-4;
				if(curPosition.y > 5)
					curPosition.y = 5;
				
				if(curPosition.y <-5)
					curPosition.y =-5;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >=9 && camera.orthographicSize < 10)
			{
				if(curPosition.x >4)
					curPosition.x = 4;
				
				if(curPosition.x < -4)
					curPosition.x = -4;
				if(curPosition.y > 6)
					curPosition.y = 6;
				
				if(curPosition.y <-6)
					curPosition.y = -6;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curPosition.x >5)
					curPosition.x = 5;
				
				if(curPosition.x < -5)
					curPosition.x = -5;
				if(curPosition.y > 7)
					curPosition.y = 7;
				
				if(curPosition.y <-7)
					curPosition.y = -7;
				t1.position = curPosition;
			}
		}
		else
		{
			// A piece follows the finger without limits.
			t1.position = curPosition;
			
            // to get touched co-ordinates
            if (NewRay.flag ==false )
            {
                // The trail grows only while NewRay.flag is false. The first entry goes to index
                // 0, and later ones are added only when the position differs from the last entry,
                // so stationary frames add nothing.
                if (i == -1)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }

                else if (t1.position != TempPos)
                {
                    i++;
                    TempPos = t1.position;
                    pos[i] = TempPos;
                }
                // j follows the newest entry, the one ObjEnded returns to.
                j = i;
            }
			// Pair flags are recomputed on every drag frame from ForJoin159's current values.
			JoiningFlag();
		}
   }

    /// <summary>
    /// Places the released transform. The board snaps to whole units. A piece either snaps to whole
    /// units or, when NewRay.flag is set, goes to the last trail entry and is stepped back; it then
    /// drops to z -1 with NewRay.doray cleared.
    /// </summary>
    private void ObjEnded(Transform t1)
    {

		float x1 =Mathf.Round(t1.position.x);
		float y1=  Mathf.Round(t1.position.y);
	    if(t1.name =="GameObject")
		{
t1.position = new Vector3(x1,y1,t1.position.z);
		}

		 
		if(t1.name != "GameObject")
		{   
			if(NewRay.flag) 
           {
            // j -1 means no movement was recorded, so the piece returns to TempPos, still its
            // start position.
            if (j == -1)//i.e. if no move is there
			{
				t1.position=TempPos;
			}
			else
			t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y), -2f);
            }

           else
           {
              t1.position = new Vector3(x1,y1,-2f);
			}
            
            
        
            //using ray cast hit,if moved or not..
            if (NewRay.flag) 
			{

                
				// Steps back up to two trail entries from the last recorded position, returning to
				// scanPos if the trail runs out first. z -1 puts the tile back on the common layer
				// after the drag's -2.
				if(j == -1)
				{
					t1.position =new Vector3(TempPos.x, TempPos.y, -1f);//back at tempPos
					NewRay.doray = false;
                }

				else
				{
				// Example: with trail entries 0 to 3 and j at 3, the piece goes to pos[2] and then
				// pos[1]. With j at 0, it ends at scanPos.
				j--;
				t1.position =j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
				if (NewRay.flag) 
				{
				if(j == -1)
				{
				t1.position =new Vector3(scanPos.x, scanPos.y, -1f);//back at scanPos
				}
				else{
				j--;
				t1.position =j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
				}
				}
				NewRay.doray = false;
			   }
			}
             else
			{
				// x and y stay where they are; t is the field holding the same transform Update
				// passed in.
				t1.position =new Vector3(t1.position.x, t.position.y, -1f);//to prevent overlapping due to zPos=-2 for the clicked one
				NewRay.doray = false;
			}

		}

    }
	
	/// <summary>
	/// Refreshes the pair flags and merges every group that is still unjoined and whose pair flags
	/// are all true. The pieces under each H entry are moved under the parent of the group's M
	/// transform, and the group's flag is cleared so it merges only once.
	/// </summary>
	private void Join()
	{
		// tp defaults to plane and ends as the target parent of the last group merged in this
		// call, which the completion block then empties into mid.
		Transform tp = plane;
		
		// Flags are refreshed here because ObjEnded may have moved the piece since the last
		// ObjMove frame.
		JoiningFlag();
		JoiningFlag();
		
		Transform[] allChildren;
		if(mum==true && Fm1R==true && Fi1R==true && FaR==true && Fi2R==true)
		{
// count numbers the merged groups. The connect clip plays only while count < w1 (8), so with eight
// groups the eighth merge plays no connect clip and the success clip follows instead.
count++;					
if(count<w1){
				audio.clip=connect;
				audio.Play();
				}
				tp = ForJoin159.Mm1R.transform.parent;
				// GetComponentsInChildren includes the root itself, which the name check skips.
				// Detaching each child first sends its own children to the scene root, but they
				// are already in the array and are moved under tp later in the loop, so the whole
				// subtree ends up flat under tp. Only children tagged Run are made visible.
				allChildren = ForJoin159.Hm1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hm1R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;

					}
				}
				
				allChildren = ForJoin159.Hi1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hi1R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				allChildren = ForJoin159.HaR.transform.GetComponentsInChildren<Transform>();
                foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.HaR.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				allChildren = ForJoin159.Hi2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hi2R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
						
					}
				}		
mum=false;
		}
		
		if(exc==true && Fc1R==true && Fa1R==true && Fa2R==true && Ft3R==true)
		{
count++;
if(count<w1){
				audio.clip=connect;
				audio.Play();
							}
				tp = ForJoin159.Mc1R.transform.parent;
				allChildren = ForJoin159.Hc1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hc1R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				allChildren = ForJoin159.Ha1R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Ha1R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				allChildren = ForJoin159.Ha2R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Ha2R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				allChildren = ForJoin159.Ht3R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Ht3R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
						
					}
				}	
exc=false;
		}
		
		if(dei==true && Fi6R==true)
		{
count++;			
if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
				tp =ForJoin159.Mi6R.transform.parent;
				allChildren = ForJoin159.Hi6R.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hi6R.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						// This group shows pieces tagged RunR instead of Run.
						if(child.tag == "RunR")
						child.renderer.enabled = true;
					}
				}
				dei=false;//so that it does not get triggered again
		}
		
		if(imm==true && FiD==true && Fo1D==true && Fa1D==true)
		{
count++;					
if(count<w1){
				audio.clip=connect;
				audio.Play();
				}
				
				tp =ForJoin159.MiD.transform.parent;
				allChildren = ForJoin159.HiD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.HiD.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin159.Ho1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Ho1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						// Pieces from this entry are shown when tagged RunU.
						if(child.tag == "RunU")
						child.renderer.enabled = true;
					}
				}
				allChildren = ForJoin159.Ha1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Ha1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				imm=false;//so that it does not get triggered again
		}
		
		if(pyr==true && FyD==true && FaD==true)
		{
count++;	
if(count<w1){
				audio.clip=connect;
				audio.Play();
				}
				tp = ForJoin159.MyD.transform.parent;
				allChildren = ForJoin159.HyD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.HyD.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						// Pieces from this entry are shown when tagged RunL.
						if(child.tag == "RunL")
						child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin159.HaD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.HaD.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
pyr=false;
		}
		
		if(ant==true && Ft3D==true && Fu1D==true)
		{count++;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
				tp=ForJoin159.Mt3D.transform.parent;
				allChildren = ForJoin159.Ht3D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Ht3D.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin159.Hu1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hu1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
ant=false;		
		}
		
		if(art==true && Fr2D==true && Ff1D==true)
		{
count++;			
if(count<w1){
				audio.clip=connect;
				audio.Play();
				}
				tp=ForJoin159.Mr2D.transform.parent;
				allChildren = ForJoin159.Hr2D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hr2D.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
				
				allChildren = ForJoin159.Hf1D.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.Hf1D.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
art=false;
		}
		
		if(tom==true && FoD==true)
		{
count++;			
if(count<w1){
				audio.clip=connect;
				audio.Play();
				}
				tp = ForJoin159.MoD.transform.parent;
				allChildren = ForJoin159.HoD.transform.GetComponentsInChildren<Transform>();
				foreach (Transform child in allChildren)
				{
					if(child.name != ForJoin159.HoD.transform.name)
					{
						child.DetachChildren();
						child.parent = tp;
						if(child.tag == "Run")
						child.renderer.enabled = true;
					}
				}
tom=false;
		}


		// Runs once, when the last group is merged, since music is then cleared. It disables pinch
		// zoom and BackClick, and hides the back, hcoin, rajmudra and bulb objects. It plays the
		// success clip and starts the particles, gathers everything under mid at the origin with
		// camera size 12, and starts the over timer.
		if(mum==false&&exc==false&&dei==false&&imm==false&&pyr==false&&ant==false&&art==false&&tom==false && music ==true)
		{
			pinch =  GetComponent<PinchZoom>();

			pinch.enabled= false;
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
			
			// Same flattening as the merges: every descendant of tp except one named like mid ends
			// up a direct child of mid.
			allChildren = tp.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in allChildren)
			{
				if(child.name != mid.name)
				{
					child.DetachChildren();
					child.parent = mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);
			camera.orthographicSize = 12f;
			
			plane.position = new Vector3(0,0,plane.position.z);
			
			light.SetBool("on",true);
			over = true;
			
			levelno=Application.loadedLevel+1;	
			// Same first-clear test as the coin award in Update, so soldavik_demo.dowork is raised
			// only when this level was not cleared before.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
					soldavik_demo.dowork=true;
			
			
			FlurryManager.logEvent("Level "+lno);
			
			// Looks up the current user's row by user_name and writes the coin and hint-use totals
			// to it.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
											.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username); // FPR CURRENT USER

			// Totals are read here so the continuation only uses captured locals. t inside the
			// lambda is the query task, not the dragged Transform field.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
			{
            ParseObject gameScore = t.Result;
            gameScore["total_coin_count"] = totalCoins;// save coin count in parse object
			gameScore["total_hint_used_count"]= totalHints ;// hints used count in parse object
			gameScore.SaveAsync();
			});
		}
	}
	/// <summary>
	/// Sets each pair flag of every still-unjoined group. A flag is true only when ForJoin159's
	/// distance for that pair is below 0.6, the pair's hit is on the expected collider name, and
	/// that collider's position exactly equals the matching M transform's. Example: DiD 0.5 and a
	/// hit on m2 at x 3 with MiD at x 3 give FiD true; x 3.2 gives false.
	/// </summary>
	void JoiningFlag()
	{
		if(imm==true)
		{
			if(ForJoin159.DiD<0.6f && ForJoin159.HiD.collider.name=="m2")
			{
				if(ForJoin159.HiD.collider.transform.position.x == ForJoin159.MiD.position.x)
				{
					FiD=true;
				}
				else FiD=false;
			}
			else FiD=false;
			
			if(ForJoin159.Do1D<0.6f && ForJoin159.Ho1D.collider.name=="r1")
			{
				
				if(ForJoin159.Ho1D.collider.transform.position.x == ForJoin159.Mo1D.position.x)
				{
					Fo1D=true;
				}
				else Fo1D=false;
			}
			else Fo1D=false;
			
			if(ForJoin159.Da1D<0.6f && ForJoin159.Ha1D.collider.name=="l")
			{
				
				if(ForJoin159.Ha1D.collider.transform.position.x == ForJoin159.Ma1D.position.x)
				{
					Fa1D=true;
				}
				else Fa1D=false;
			}
			else Fa1D=false;
		}
		
		if(ant==true)
		{
			if(ForJoin159.Dt3D<0.6f && ForJoin159.Ht3D.collider.name=="t5")
			{
				if(ForJoin159.Ht3D.collider.transform.position.x == ForJoin159.Mt3D.position.x)
				{
					Ft3D=true;
				}
				else Ft3D=false;
			}
			else Ft3D=false;
			
			if(ForJoin159.Du1D<0.6f && ForJoin159.Hu1D.collider.name=="t9")
			{
				
				if(ForJoin159.Hu1D.collider.transform.position.x == ForJoin159.Mu1D.position.x)
				{
					Fu1D=true;
				}
				else Fu1D=false;
			}
			else Fu1D=false;
		}
		
		if(art==true)
		{
			if(ForJoin159.Dr2D<0.6f && ForJoin159.Hr2D.collider.name=="t6")
			{
				if(ForJoin159.Hr2D.collider.transform.position.x == ForJoin159.Mr2D.position.x)
				{
					Fr2D=true;
				}
				else Fr2D=false;
			}
			else Fr2D=false;
			
			if(ForJoin159.Df1D<0.6f && ForJoin159.Hf1D.collider.name=="a5")
			{
				
				if(ForJoin159.Hf1D.collider.transform.position.x == ForJoin159.Mf1D.position.x)
				{
					Ff1D=true;
				}
				else Ff1D=false;
			}
			else Ff1D=false;
		}

		if(tom==true)
		{
			if(ForJoin159.DoD<0.6f && ForJoin159.HoD.collider.name=="m5")
			{
				if(ForJoin159.HoD.collider.transform.position.x == ForJoin159.MoD.position.x)
				{
					FoD=true;
				}
				else FoD=false;
			}
			else FoD=false;
		}
		
		if(pyr==true)
		{
			if(ForJoin159.DyD<0.6f && ForJoin159.HyD.collider.name=="r")
			{
				if(ForJoin159.HyD.collider.transform.position.x == ForJoin159.MyD.position.x)
				{
					FyD=true;
				}
				else FyD=false;
			}
			else FyD=false;
			
			if(ForJoin159.DaD<0.6f && ForJoin159.HaD.collider.name=="m4")
			{
				
				if(ForJoin159.HaD.collider.transform.position.x == ForJoin159.MaD.position.x)
				{
					FaD=true;
				}
				else FaD=false;
			}
			else FaD=false;
		}
		
		// Pairs of the mum, exc and dei groups compare y positions, while the groups above compare
		// x.
		if(mum==true)
		{
			if(ForJoin159.Dm1R<0.6f && ForJoin159.Hm1R.collider.name=="i")
			{	
				if(ForJoin159.Hm1R.collider.transform.position.y == ForJoin159.Mm1R.position.y)
				{
					Fm1R=true;
				}
				else Fm1R=false;
			}
			else Fm1R=false;
			
			if(ForJoin159.Di1R<0.6f && ForJoin159.Hi1R.collider.name=="c")
			{	
				if(ForJoin159.Hi1R.collider.transform.position.y == ForJoin159.Mi1R.position.y)
				{
					Fi1R=true;
				}
				else Fi1R=false;
			}
			else Fi1R=false;
			
			if(ForJoin159.DaR<0.6f && ForJoin159.HaR.collider.name=="t")
			{	
				if(ForJoin159.HaR.collider.transform.position.y == ForJoin159.MaR.position.y)
				{
					FaR=true;
				}
				else FaR=false;
			}
			else FaR=false;
			
			if(ForJoin159.Di2R<0.6f && ForJoin159.Hi2R.collider.name=="o")
			{	
				if(ForJoin159.Hi2R.collider.transform.position.y == ForJoin159.Mi2R.position.y)
				{
					Fi2R=true;
				}
				else Fi2R=false;
			}
			else Fi2R=false;
		}
		
		if(exc==true)
		{
			if(ForJoin159.Dc1R<0.6f && ForJoin159.Hc1R.collider.name=="a1")
			{	
				if(ForJoin159.Hc1R.collider.transform.position.y == ForJoin159.Mc1R.position.y)
				{
					Fc1R=true;
				}
				else Fc1R=false;
			}
			else Fc1R=false;
			
			if(ForJoin159.Da1R<0.6f && ForJoin159.Ha1R.collider.name=="v")
			{	
				if(ForJoin159.Ha1R.collider.transform.position.y == ForJoin159.Ma1R.position.y)
				{
					Fa1R=true;
				}
				else Fa1R=false;
			}
			else Fa1R=false;
			
			if(ForJoin159.Da2R<0.6f && ForJoin159.Ha2R.collider.name=="t3")
			{	
				if(ForJoin159.Ha2R.collider.transform.position.y == ForJoin159.Ma2R.position.y)
				{
					Fa2R=true;
				}
				else Fa2R=false;
			}
			else Fa2R=false;
			
			if(ForJoin159.Dt3R<0.6f && ForJoin159.Ht3R.collider.name=="o2")
			{	
				if(ForJoin159.Ht3R.collider.transform.position.y == ForJoin159.Mt3R.position.y)
				{
					Ft3R=true;
				}
				else Ft3R=false;
			}
			else Ft3R=false;
		}
		
		if(dei==true)
		{
			if(ForJoin159.Di6R<0.6f && ForJoin159.Hi6R.collider.name=="t7")
			{	
				if(ForJoin159.Hi6R.collider.transform.position.y == ForJoin159.Mi6R.position.y)
				{
					Fi6R=true;
				}
				else{ Fi6R=false;}
			}
			else Fi6R=false;
		}
	}
	/// <summary>
	/// Number of groups merged so far, at most eight, since each group flag is cleared after its
	/// merge.
	/// </summary>
	int count;
int wait;
bool w;
public AudioClip connect;
public AudioClip success;
	/// <summary>
	/// Scene objects hidden when the level is solved; all but hcoin also lose their colliders.
	/// </summary>
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// w1 limits the connect sound to the first seven merges, and lno is the level index logged to
	/// Flurry.
	/// </summary>
	int w1=8,lno;
	int coin;
}

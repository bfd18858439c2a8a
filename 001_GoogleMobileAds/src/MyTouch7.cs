/*
 * Drags puzzle pieces and pans the board with one finger. When a touch ends it snaps the piece to
 * whole-unit positions, and later checks which linked pieces now sit against their partners, using
 * distances, hit colliders and transforms that ForJoin7 exposes. Update sends each touch phase to
 * ObjBegan, ObjMove or ObjEnded. The end of a touch arms a short frame delay, after which Join
 * merges each matched group under one parent and clears that group's static flag. When all ten
 * flags are cleared, Join plays the win effects, saves progress to PlayerPrefs and a Parse row,
 * and starts a frame timer that Update uses to show the completion panel.
 */
using UnityEngine;
using Parse;

public class MyTouch7 : MonoBehaviour
{
    /// <summary>
    /// Ten group flags, all set true in Start. Join clears one once its group has been merged, and
    /// once every one is false Update stops handling drags. They are public static, so other
    /// scripts can read them.
    /// </summary>
    public static bool ame,afr,ant,atl,arc,eur,aus,asi,pac,ind;
    /// <summary>
    /// Link flags recomputed by JoiningFlag. A group merges in Join only when its flag and all of
    /// its link flags are true; for example ame needs both FmR and FeR.
    /// </summary>
    bool FmR,FeR,Fa2R,Fr1R,FnR,Fc7R,Fi3R,Ft1R,Fa9R,Fc5R,Fr1D,FsD,Fn1D,Fc2D,Fi3D,Ff1D,FlD,Fr2D,Fu1D;
    /// <summary>
    /// i is the index of the last entry written to pos during a drag, and j is the entry ObjEnded
    /// steps back from. Both return to -1 whenever a new piece is touched.
    /// </summary>
    int i = -1, j;
    bool music;
    bool isdown;
    Vector3 scanPos;
    Vector3 offset;
    Vector3 screenPoint;
    Vector3 TempPos;
    /// <summary>
    /// Drag history for the current piece. i grows by one for each new distinct position and is
    /// reset only when a new piece is touched.
    /// </summary>
    Vector3[] pos = new Vector3[5000];
    Vector3 q,Border;
    float l;
    Transform t;
    bool mov;
    ParticleEmitter p,p1,p2,p3;
    /// <summary>
    /// The connect sound plays only while count is below this value. Since count is incremented
    /// first, merges 1 to 9 play it and the tenth does not.
    /// </summary>
    int w1 = 10;
    Transform level,plane;
    PinchZoom pinch;


    GameObject g;
    float dist;
    /// <summary>
    /// over makes Update count frames after a win. work gates all drag handling and is cleared when
    /// that count runs out.
    /// </summary>
    public static bool over,work;
    int timer;
    Animator light;
    public Transform mid;

    /// <summary>
    /// Set to the next scene index (current index + 1) and written to LevelCount on a first clear.
    /// </summary>
    public static int levelno;
    private int count;
    private int wait;
    private bool w;

    public AudioClip connect;
    public AudioClip success;

    GameObject back;
    GameObject hcoin;
    GameObject bulb;
    GameObject rajmudra;

    private int lno;
    private int coin;

    /// <summary>
    /// Finds scene objects by name, so every name looked up here must exist when the scene starts.
    /// It then resets all group flags to true and all link flags to false, hides the four end
    /// emitters and switches the light animator off.
    /// </summary>
    void Start ()
	{
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		ind = pac = asi = aus = eur = arc = atl = ant = afr = ame = true;
		FmR = FeR = Fa2R = Fr1R = FnR = Fc7R = Fi3R = Ft1R = Fa9R = Fc5R = Fr1D = FsD = Fn1D = Fc2D = Fi3D = Ff1D = FlD = Fr2D = Fu1D = false;

		music = true;
		// Scene index, later used in the analytics event name when the level is won.
		lno = Application.loadedLevel;
		print (lno);
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count = 0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}

    void Update()
    {
		// Runs when another script raises soldavik_demo.incr_coin. LevelCount holds the highest
		// scene index unlocked so far. For example, on scene 3 with LevelCount 3 the player gets 5
		// coins and LevelCount becomes 4; replaying scene 3 later sees 4 > 3 and grants nothing.
		// The flag is lowered either way, so each raise is handled once.
		if(soldavik_demo.incr_coin){
			levelno=Application.loadedLevel+1;
            coin = PlayerPrefs.GetInt ("coins");
            if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
                PlayerPrefs.SetInt ("LevelCount", levelno);
                PlayerPrefs.SetInt ("coins", coin);
                PlayerPrefs.Save ();
                level_select.go=true;
            }
			soldavik_demo.incr_coin = false;
		}

		// A touch end sets w. wait then counts frames, and Join runs on the sixth frame (wait >
		// 5), so the join check reads the state a few frames after the piece was placed rather
		// than in the same frame.
		if (w) {
			wait++;
		}

		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}

		// After a win, timer counts frames. At 181 frames it disables dragging, turns on the
		// LevelComplete animator and raises onhit.isadd. over is cleared but timer is not reset,
		// so the second block repeats on every later frame.
		if (over) {
						timer++;
				}
				
		if (timer > 180) {
						over = false;
						work = false;
						level.GetComponent<Animator>().SetBool ("on", true);
					onhit.isadd = true;
				}
		
		// Two or more fingers block dragging until every finger lifts and the count returns to 0.
		// Lifting one finger of a pinch therefore does not start moving a piece.
		int cnt_t = Input.touchCount;
		if(cnt_t==0)
		{
			mov=true;

		}
		if(cnt_t>=2)
		{
			mov=false;
		}

		// Once every group is merged, touches are ignored entirely.
		if(!ame && !afr && !ant && !atl && !arc && !eur && !aus && !asi && !pac && !ind)
		{
		}
		else if(mov&&work && cnt_t==1)
		{
			// On Began, a raycast picks the object under the finger. Hits on Plane, L, B, U, R,
			// levels, next, replay and play are not dragged as pieces. For other hits the parent
			// Transform is dragged, except parents named Pause, LevelComplete, Camera and the
			// like, whose position is left unchanged. Dragged pieces are brought forward to z =
			// -2. A hit on Plane drags its parent, which is the board.
			Touch touch=Input.GetTouch(0);
			if(touch.phase == TouchPhase.Began){
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;
				// Cleared so that the later phases of a touch that hit nothing do no work.
				g=null;
				if (Physics.Raycast (ray, out hit)) {
					g=hit.collider.gameObject;
					if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){
						t = g.transform.parent;
						// Touching a new piece starts a new drag history.
						i = j = -1;
						print (t.name);
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name == "Hint" || t.name == "ref" || t.name =="loading" )
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						else{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
						}
					}
					if(g.name=="Plane")
					{
						t = g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			
			// Moved and Stationary both call ObjMove. Link flags therefore keep being refreshed
			// while the finger rests on a piece.
			if(g != null && touch.phase == TouchPhase.Moved){	
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){	
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name == "Hint" || t.name == "ref" || t.name =="loading")
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					else{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjMove(t);
						}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}	
			
			if(g != null && touch.phase == TouchPhase.Stationary){
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name == "Hint" || t.name == "ref" || t.name =="loading")
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjMove(t);
				}
			}
			
			// The release snaps the piece in ObjEnded. It then arms the delayed Join call, even
			// when the touched object was a UI parent that was not moved.
			if(g != null && touch.phase == TouchPhase.Ended){
				if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!= "play"){	
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name=="Coins" || t.name == "Hint" || t.name == "ref" || t.name =="loading")
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					else{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjEnded(t);
					}
				}
				if(g.name=="Plane")
				{
					ObjEnded(t);
				}
				w = true;
					
				}
			} 
		}
    
    /// <summary>
    /// Stores the piece's screen depth and the offset between the piece and the finger's world
    /// point. ObjMove reuses both values, so the piece keeps its grip point instead of jumping to
    /// the finger's centre. TempPos starts at the piece's current position.
    /// </summary>
    void ObjBegan(Transform t1)
    {
        scanPos = t1.position;
        screenPoint = Camera.main.WorldToScreenPoint(scanPos);
        offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos=t1.position;
		if(t1.name!="GameObject")
		{
		}
    }
    

    /// <summary>
    /// Converts the finger to a world point at the stored depth and adds the grip offset. For the
    /// board, the position is clamped to limits that widen as the camera zooms in. For example,
    /// size 12.5 allows x and y within ±3, and size 8.5 allows x within ±5 and y within ±7. At
    /// sizes below 8 or above 15 no band matches and the board does not move.
    /// </summary>
    void ObjMove(Transform t1)
    {
        Vector3 curPos = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
        Vector3 touch_pos = Camera.main.ScreenToWorldPoint(curPos) + offset;
		if(t1.name=="GameObject")
		{

			// In the widest zoom band (above 14.4 up to 15) the board is held at the origin.
			if(camera.orthographicSize>14.4f&&camera.orthographicSize<=15f)
			{
				if(touch_pos.x>0)
				{
					touch_pos.x=0;
				}
				if(touch_pos.x<-0)
				{
					touch_pos.x=-0;
				}
				
				if(touch_pos.y>0)
				{
					touch_pos.y=0;
				}
				if(touch_pos.y<-0)
				{
					touch_pos.y=-0;
				}
				
				t1.position=touch_pos;
			}


			// The bands are separate ifs with touching edges. A size of exactly 14.4 falls only in
			// this one, because the previous band excludes 14.4.
			if(camera.orthographicSize>=14f&&camera.orthographicSize<=14.4f)
			{
				if(touch_pos.x>1)
				{
					touch_pos.x=1;
				}
				if(touch_pos.x<-1)
				{
					touch_pos.x=-1;
				}

				if(touch_pos.y>1)
				{
					touch_pos.y=1;
				}
				if(touch_pos.y<-1)
				{
					touch_pos.y=-1;
				}
				
				t1.position=touch_pos;
			}

			if(camera.orthographicSize>=13f&&camera.orthographicSize<14f)
			{
				if(touch_pos.x>2)
				{
					touch_pos.x=2;
				}
				if(touch_pos.x<-2)
				{
					touch_pos.x=-2;
				}
				
				if(touch_pos.y>2)
				{
					touch_pos.y=2;
				}
				if(touch_pos.y<-2)
				{
					touch_pos.y=-2;
				}
				
				t1.position=touch_pos;
			}

		    if(camera.orthographicSize>=12f&&camera.orthographicSize<13f)
			{
				if(touch_pos.x>3)
				{
					touch_pos.x=3;
				}
				if(touch_pos.x<-3)
				{
					touch_pos.x=-3;
				}
				
				if(touch_pos.y>3)
				{
					touch_pos.y=3;
				}
				if(touch_pos.y<-3)
				{
					touch_pos.y=-3;
				}
				
				t1.position=touch_pos;
			}

		    if(camera.orthographicSize>=11f&&camera.orthographicSize<12f)
			{
				if(touch_pos.x>3)
				{
					touch_pos.x=3;
				}
				if(touch_pos.x<-3)
				{
					touch_pos.x=-3;
				}
	
				if(touch_pos.y>4)
				{
					touch_pos.y=4;
				}
				if(touch_pos.y<-4)
				{
					touch_pos.y=-4;
				}
				
				t1.position=touch_pos;
			}
		
			if(camera.orthographicSize>=10f&&camera.orthographicSize<11f)
			{
				if(touch_pos.x>4)
				{
					touch_pos.x=4;
				}
				if(touch_pos.x<-4)
				{
					touch_pos.x=-4;
				}
			
				if(touch_pos.y>5)
				{
					touch_pos.y=5;
				}
				if(touch_pos.y<-5)
				{
					touch_pos.y=-5;
				}
				
				t1.position=touch_pos;
			}

			if(camera.orthographicSize>=9f&&camera.orthographicSize<10f)
			{
				if(touch_pos.x>4)
				{
					touch_pos.x=4;
				}
				if(touch_pos.x<-4)
				{
					touch_pos.x=-4;
				}
				
				if(touch_pos.y>6)
				{
					touch_pos.y=6;
				}
				if(touch_pos.y<-6)
				{
					touch_pos.y=-6;
				}
				
				t1.position=touch_pos;
			}

			if(camera.orthographicSize>=8f&&camera.orthographicSize<9f)
			{
				if(touch_pos.x>5)
				{
					touch_pos.x=5;
				}
				if(touch_pos.x<-5)
				{
					touch_pos.x=-5;
				}
				
				if(touch_pos.y>7)
				{
					touch_pos.y=7;
				}
				if(touch_pos.y<-7)
				{
					touch_pos.y=-7;
				}
				
				t1.position=touch_pos;
			}

		}
		else
		{
			// Pieces follow the finger freely. While NewRay.flag is false, each distinct new
			// position is appended to pos so ObjEnded can step back along the path. j then mirrors
			// the last entry written.
			t1.position=touch_pos;
	        if (NewRay.flag == false)
	        {
	            if (i == -1)
	            {
	                i++;
	                TempPos = t1.position;
	                pos[i] = TempPos;
	            }
	            else
	                if (t1.position != TempPos)
	                {
	                    i++;
	                    TempPos = t1.position;
	                    pos[i] = TempPos;
	                }
	            j = i;
	        }
			// Refreshes the link flags on every move, so they reflect the piece's live position,
			// not only its snapped one.
			JoiningFlag();

		}
    }
    

    /// <summary>
    /// Snaps the board to whole x and y. For a piece, if NewRay.flag is false on release, it is
    /// snapped to rounded x and y and dropped to z = -1. If the flag is set, the piece is walked
    /// back along its history and also left at z = -1. Each piece branch clears NewRay.doray.
    /// </summary>
    void ObjEnded(Transform t1)
    {
		// Rounded before branching, so both the board and pieces land on whole units. For example,
		// 2.6 becomes 3, and 2.5 becomes 2, because Mathf.Round sends halves to the even number.
		float a1=Mathf.Round (t1.position.x);
		float a2=Mathf.Round (t1.position.y);
		if(t1.name=="GameObject")
		{
			t1.position=new Vector3(a1,a2,t1.position.z);
		}

		if(t1.name!="GameObject")
		{

		// If the flag is set, the piece first goes to the last recorded entry, or to TempPos if it
		// never moved.
		if (NewRay.flag) {
						if (j == -1)
								t1.position = TempPos;
						else
								t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}

		else
		t1.position=new Vector3 (a1,a2,-2);



		// The walk back then steps j down by up to two entries, landing on scanPos, the drag's
		// start, once the history runs out. With j = 4 the piece ends at rounded pos[2]. With j =
		// 1 it passes pos[0] and ends at scanPos.
		if (NewRay.flag) {
						if (j == -1) {
								t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
								NewRay.doray = false;
						} else {
								j--;
								t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);

								if (NewRay.flag) {
										if (j == -1)
												t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
										else {
												j--;
												t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
										}
								}
								NewRay.doray = false;
						}
				} else {
						// t is the field holding the same Transform that Update passed in as t1.
						t1.position = new Vector3 (t1.position.x, t.position.y, -1);
						NewRay.doray = false;
				}

		}
    }

	/// <summary>
	/// Refreshes the link flags, then tests each group that is still unmerged. A matched group gets
	/// the connect sound. Every descendant of each of its H transforms is moved under the parent of
	/// the group's M transform, and its flag is cleared so it cannot merge twice. temp starts as
	/// the board and ends up as the parent of the last group merged in this call.
	/// </summary>
	void Join(){
		Transform temp = plane;
		JoiningFlag ();
		JoiningFlag ();

		if((ame && FmR && FeR)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.MmR.parent;
			// The array is collected before any reparenting, and the root itself is skipped by
			// name comparison.
			Transform[] trans=ForJoin7.HmR.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.HmR.transform.name)
			{
				// Detaching first flattens the hierarchy, so every collected descendant ends up
				// directly under temp.
				t1.DetachChildren();
				t1.parent=temp;
				// Only children with this link's tag are made visible. The tag differs per link
				// (Run, RunU, RunR, RunD, RunL).
				if(t1.tag=="RunU"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.HeR.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.HeR.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			ame=false;
			
		}

		if((afr && Fa2R && Fr1R)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Ma2R.parent;
			Transform[] trans=ForJoin7.Ha2R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Ha2R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Hr1R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hr1R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			afr=false;
			
		}
		if((ant && FnR && Fc7R && Fi3R)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.MnR.parent;
			Transform[] trans=ForJoin7.HnR.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.HnR.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Hc7R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hc7R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Hi3R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hi3R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			ant=false;
			
		}
		if((atl && Ft1R && Fa9R)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Mt1R.parent;
			Transform[] trans=ForJoin7.Ht1R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Ht1R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Ha9R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Ha9R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			atl=false;
			
		}
		// The arc and eur groups each need only one link.
		if((arc && Fc5R)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Mc5R.parent;
			Transform[] trans=ForJoin7.Hc5R.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hc5R.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="RunR"){
					t1.renderer.enabled=true;
				}
			}
			arc=false;
			
		}
		if((eur && Fr1D)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Mr1D.parent;
			Transform[] trans=ForJoin7.Hr1D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hr1D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			eur=false;
			
		}
		// The aus group has three links and moves three hierarchies under Mu1D's parent.
		if((aus && Fu1D && Fr2D && FlD)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Mu1D.parent;
			Transform[] trans=ForJoin7.Hu1D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hu1D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Hr2D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hr2D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="RunD"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.HlD.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.HlD.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			aus=false;
			
		}
		if((asi && FsD)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.MsD.parent;
			Transform[] trans=ForJoin7.HsD.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.HsD.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			asi=false;
			
		}
		if((pac && Fc2D && Ff1D)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Mc2D.parent;
			Transform[] trans=ForJoin7.Hc2D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hc2D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Hf1D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hf1D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			pac=false;
			
		}
		if((ind && Fn1D && Fi3D)){
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play ();}
			temp=ForJoin7.Mn1D.parent;
			Transform[] trans=ForJoin7.Hn1D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hn1D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="RunL"){
					t1.renderer.enabled=true;
				}
			}
			trans=ForJoin7.Hi3D.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=ForJoin7.Hi3D.transform.name)
			{
				t1.DetachChildren();
				t1.parent=temp;
				if(t1.tag=="Run"){
					t1.renderer.enabled=true;
				}
			}
			ind=false;
			
			
		}
		// Runs once, when the last group is cleared; music guards against repeats. Because flags
		// are only cleared by merges in this method, temp here is the parent of a group merged in
		// this same call.
		if(ame==false && afr==false && ant==false && atl==false && arc==false && eur==false && aus==false && asi==false && pac==false && ind==false && music==true)
		{
			// Stops pinch zoom and back-button handling, hides the back, coin, seal and bulb
			// controls, plays the success clip and starts the four end emitters.
			pinch = GetComponent<PinchZoom>();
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
			audio.Play ();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			
			// Gathers the last merged parent's descendants under mid, skipping any transform named
			// like mid.
			Transform[] trans=temp.transform.GetComponentsInChildren<Transform>();		
			foreach (Transform t1 in trans)
				if(t1.name!=mid.name)
			{
				t1.DetachChildren();
				t1.parent=mid;
			}
			mid.position = new Vector3(0,0,mid.position.z) ; 
			// Size 12 falls in ObjMove's ±3 band, so the centred board can still be panned
			// slightly until work is cleared.
			camera.orthographicSize=12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool ("on", true);
			over = true;
			levelno=Application.loadedLevel+1;

		    // This uses the same first-clear test as the coin grant in Update, which runs once
		    // soldavik_demo.incr_coin is raised elsewhere.
		    if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}

			// Sends an analytics event named from the scene index, for example "Level 7" on scene
			// 7.
			FlurryManager.logEvent ("Level "+lno);
			// Looks up the Parse UserDataTable row whose user_name is the current user's name.
			var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);

			// The totals are read into locals before the query. The continuation, which can run on
			// another thread, then works with captured ints instead of calling PlayerPrefs.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t =>
					{
					 // t.Result is the first matching row. The counts are written to it and saved
					 // asynchronously, and the outcome of the save is not awaited here.
					 ParseObject firstResult = t.Result;
					 firstResult["total_coin_count"]=totalCoins;
						firstResult["total_hint_used_count"]=totalHints;
						firstResult.SaveAsync();
			});
		}
	}
    
    /// <summary>
    /// Updates link flags only for groups still set; a merged group keeps its last values. A link
    /// is true only when ForJoin7's distance is below 0.6, the collider on the H object carries the
    /// expected name, and the positions match exactly: x for the D links, y for the R links. Exact
    /// float equality can hold because ObjEnded places pieces on whole-unit coordinates.
    /// </summary>
    void JoiningFlag()
    {
		if(eur){
			// For example, with Dr1D 0.4, collider "o" and both x values at 3, Fr1D is true. With
			// Dr1D exactly 0.6 it is false, since the test is strict.
			if (ForJoin7.Dr1D < 0.6 && ForJoin7.Hr1D.collider.name == "o")
			{
				if (ForJoin7.Hr1D.collider.transform.position.x == ForJoin7.Mr1D.position.x)
					Fr1D = true;
				else 
					Fr1D = false;
			}
			else
				Fr1D = false;
		}
		
		if(aus){		
			if (ForJoin7.Du1D < 0.6 && ForJoin7.Hu1D.collider.name == "s1")
			{
				if (ForJoin7.Hu1D.collider.transform.position.x == ForJoin7.Mu1D.position.x)
					Fu1D = true;
				else 
					Fu1D = false;
			}
			else
				Fu1D = false;
			   
			if (ForJoin7.Dr2D < 0.6 && ForJoin7.Hr2D.collider.name == "a8")
			{
				if (ForJoin7.Hr2D.collider.transform.position.x == ForJoin7.Mr2D.position.x)
					Fr2D = true;
				else 
					Fr2D = false;
			}
			else
				Fr2D = false;
			
			if (ForJoin7.DlD < 0.6 && ForJoin7.HlD.collider.name == "i6")
			{
				if (ForJoin7.HlD.collider.transform.position.x == ForJoin7.MlD.position.x)
					FlD = true;
				else 
					FlD = false;
			}
			else
				FlD = false;}
		
		if(asi){		
			if (ForJoin7.DsD < 0.6 && ForJoin7.HsD.collider.name == "i2")
			{
				if (ForJoin7.HsD.collider.transform.position.x == ForJoin7.MsD.position.x)
					FsD = true;
				else 
					FsD = false;
			}
			else
				FsD = false;}
		
		if(pac){		
			if (ForJoin7.Dc2D < 0.6 && ForJoin7.Hc2D.collider.name == "i9")
			{
				if (ForJoin7.Hc2D.collider.transform.position.x == ForJoin7.Mc2D.position.x)
					Fc2D = true;
				else 
					Fc2D = false;
			}
			else
				Fc2D = false;
			
			
			
			if (ForJoin7.Df1D < 0.6 && ForJoin7.Hf1D.collider.name == "i8")
			{
				if (ForJoin7.Hf1D.collider.transform.position.x == ForJoin7.Mf1D.position.x)
					Ff1D = true;
				else 
					Ff1D = false;
			}
			else
				Ff1D = false;}
		
		if(ind){	
			if (ForJoin7.Dn1D < 0.6 && ForJoin7.Hn1D.collider.name == "d")
			{
				if (ForJoin7.Hn1D.collider.transform.position.x == ForJoin7.Mn1D.position.x)
					Fn1D = true;
				else 
					Fn1D = false;
			}
			else
				Fn1D = false;
			
			
			if (ForJoin7.Di3D < 0.6 && ForJoin7.Hi3D.collider.name == "a10")
			{
				if (ForJoin7.Hi3D.collider.transform.position.x == ForJoin7.Mi3D.position.x)
					Fi3D = true;
				else 
					Fi3D = false;
			}
			else
				Fi3D = false;}
		
		// From here on the links compare y instead of x.
		if(ame){		
			if (ForJoin7.DmR <0.6 && ForJoin7.HmR.collider.name == "e")
			{
				if (ForJoin7.HmR.collider.transform.position.y == ForJoin7.MmR.position.y)
					FmR = true;
				else 
					FmR = false;
			}
			else
				FmR = false;
			
			if (ForJoin7.DeR < 0.6 && ForJoin7.HeR.collider.name == "r")
			{
				if (ForJoin7.HeR.collider.transform.position.y == ForJoin7.MeR.position.y)
					FeR = true;
				else 
					FeR = false;
			}
			else
				FeR = false;}
		
		if(afr){			
			if (ForJoin7.Da2R < 0.6 && ForJoin7.Ha2R.collider.name == "f")
			{
				if (ForJoin7.Ha2R.collider.transform.position.y == ForJoin7.Ma2R.position.y)
					Fa2R = true;
				else 
					Fa2R = false;
			}
			else
				Fa2R = false;
			
			
			
			if (ForJoin7.Dr1R < 0.6 && ForJoin7.Hr1R.collider.name == "i1")
			{
				if (ForJoin7.Hr1R.collider.transform.position.y == ForJoin7.Mr1R.position.y)
					Fr1R = true;
				else 
					Fr1R = false;
			}
			else
				Fr1R = false;}
			
	if(ant){	
			if (ForJoin7.DnR < 0.6 && ForJoin7.HnR.collider.name == "t2")
			{
				if (ForJoin7.HnR.collider.transform.position.y == ForJoin7.MnR.position.y)
					FnR = true;
				else 
					FnR = false;
			}
			else
				FnR = false;
			
			
			if (ForJoin7.Dc7R < 0.6 && ForJoin7.Hc7R.collider.name == "t3")
			{
				if (ForJoin7.Hc7R.collider.transform.position.y == ForJoin7.Mc7R.position.y)
					Fc7R = true;
				else 
					Fc7R = false;
			}
			else
				Fc7R = false;
			
			
			if (ForJoin7.Di3R < 0.6 && ForJoin7.Hi3R.collider.name == "c3")
			{
				if (ForJoin7.Hi3R.collider.transform.position.y == ForJoin7.Mi3R.position.y)
					Fi3R = true;
				else 
					Fi3R = false;
			}
			else
				Fi3R = false;}
			
	if(atl){
			if (ForJoin7.Dt1R < 0.6 && ForJoin7.Ht1R.collider.name == "l")
			{
				if (ForJoin7.Ht1R.collider.transform.position.y == ForJoin7.Mt1R.position.y)
					Ft1R = true;
				else 
					Ft1R = false;
			}
			else
				Ft1R = false;
			
			
			if (ForJoin7.Da9R < 0.6 && ForJoin7.Ha9R.collider.name == "n3")
			{
				if (ForJoin7.Ha9R.collider.transform.position.y == ForJoin7.Ma9R.position.y)
					Fa9R = true;
				else 
					Fa9R = false;
			}
			else
				Fa9R = false;}
			
	// arc is the one group whose check sets a single flag, matching its single-link test in Join.
	if(arc){		
			if (ForJoin7.Dc5R < 0.6 && ForJoin7.Hc5R.collider.name == "t4")
			{
				if (ForJoin7.Hc5R.collider.transform.position.y == ForJoin7.Mc5R.position.y)
					Fc5R = true;
				else 
					Fc5R = false;
			}
			else
				Fc5R = false;}
			
			
    }
}

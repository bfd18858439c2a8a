/*
 * Drives a drag-and-snap puzzle level. A single finger either drags the parent of the collider it
 * touches or pans the board when it touches "Plane". Update routes each touch phase to ObjBegan,
 * ObjMove and ObjEnded. These share the grab offset, the start position and a trail of recorded
 * positions, which is used to step a piece back on release. Six frames after a release, Join uses
 * JoiningFlag and the distances and hits in ForJoin150 to find which of seven piece groups are
 * aligned, then reparents each aligned group. When all seven are joined it shuts off the level
 * controls, centres the result, marks a first completion for the coin award in Update and writes
 * coin and hint totals to the Parse user row.
 */
using UnityEngine;
using Parse;

public class MyTouch150 : MonoBehaviour{
	/// <summary>
	/// Seven group flags, each true while its group is still unjoined. Join clears each one as its
	/// group joins, and Update stops handling touches once all are false. They are static, so every
	/// instance shares them, and Start sets all of them back to true.
	/// </summary>
	public static bool cry,ast,flu,diz,dis,fro,con;
	/// <summary>
	/// Per-piece readiness flags written by JoiningFlag. A group joins in Join only when all of its
	/// flags are true; for example ast needs Fs1R, Fo1R and Fs2R.
	/// </summary>
	bool FrR,Fs1R,Fo1R,Fs2R,FuR,Fi4R,FiD,FaD,Fi3D,FfD,FwD,FoD,Fn2D,FuD;
	/// <summary>
	/// Index of the trail entry in pos that ObjEnded returns to. -1 means there is no entry, and
	/// ObjEnded then falls back to TempPos or scanPos.
	/// </summary>
	int j=-1;
	/// <summary>
	/// Latch that lets the completion block in Join run only once.
	/// </summary>
	bool  music;
	bool isdown;
	Vector3 scanPos,offset,screenPoint;
	Vector3 TempPos,q,Border;
	/// <summary>
	/// Trail of distinct positions a piece passes through while NewRay.flag is false. i is the
	/// newest index, and a touch-down on a piece resets i and j to -1, so one drag can record at
	/// most 5000 entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the 180-frame countdown in Update after completion. work gates all touch
	/// handling and is cleared when that countdown ends.
	/// </summary>
	public static bool over,work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count tallies joined groups to limit the connect sound. wait counts frames since a release
	/// while w is set.
	/// </summary>
	int count,wait;
	bool w;
	/// <summary>
	/// The connect clip plays only while count is below w1. With seven groups, the seventh join
	/// reaches count 7 and is silent, leaving the success clip to play.
	/// </summary>
	int w1=7;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	// Use this for initialization
	int lno,coin;
	/// <summary>
	/// Finds scene objects by name and resets state. The four end particle emitters start disabled
	/// and hidden until the completion block in Join turns them on.
	/// </summary>
	void Start (){
		back = GameObject.Find ("previous");
		
		hcoin=GameObject.Find("hcoin");
		
		bulb=GameObject.Find("bulb");	
		
		rajmudra=GameObject.Find("hrajmudra");


		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();		
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter> ();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter> ();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter> ();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent ("Animator") as Animator;
		cry=ast=flu=diz=dis=fro=con=true;
		FrR=Fs1R=Fo1R=Fs2R=FuR=Fi4R=FiD=FaD=Fi3D=FfD=FwD=FoD=Fn2D=FuD=false;
		music=true;
		lno=Application.loadedLevel;
		print (lno);
		p.enabled=p1.enabled=p2.enabled=p3.enabled=false;
				
		p.renderer.enabled=false;
		p1.renderer.enabled=false;
		p2.renderer.enabled=false;
		p3.renderer.enabled=false;
		count=0;
		mov=true;
		light.SetBool("on",false);
		over=false;timer=0;
		work=true;

	}
	
	// Update is called once per frame
	void Update (){
	
		// Awards 5 coins once per level. Example: with loadedLevel 7 and LevelCount 7, coins rise
		// by 5 and LevelCount becomes 8; on a replay, 8 <= 7 fails and nothing is added. The flag
		// is cleared either way, so the check runs once per request.
		if (soldavik_demo.incr_coin) {
						levelno = Application.loadedLevel + 1;
						  coin=PlayerPrefs.GetInt ("coins");
							if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
								coin=coin+ 5;
								PlayerPrefs.SetInt("LevelCount",levelno);
								PlayerPrefs.SetInt ("coins", coin);
								PlayerPrefs.Save();
								level_select.go=true;
						}
						soldavik_demo.incr_coin=false;
				} 

		// A release sets w. wait then counts frames, and on the sixth frame (wait 6) Join runs and
		// the counter resets, so the join check happens a few frames after the finger lifts rather
		// than during it.
		if (w) {
			wait++;
		}
		if (wait > 5) {
			Join();
			wait=0;
			w=false;
		}
		if (over) {
			timer++;
		}
		// timer is never reset, so once it passes 180 this block repeats every later frame.
		// Clearing work here stops all further dragging.
		if (timer > 180) {
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
			}

		// mov acts as a latch: two or more fingers (a pinch) clear it, and only zero fingers set
		// it again. A single finger left over from a pinch therefore cannot drag until every
		// finger has lifted.
		int count=Input.touchCount;
		if (count == 0) {
			mov=true;
		}
		if (count >= 2) {
			mov=false;
		}
		// Once every group is joined, touches are ignored entirely.
		if (cry == false && ast == false && flu == false && diz == false && dis == false && fro == false && con == false) {
		}
		else if(mov && work && count==1) {
		
		Touch touch = Input.GetTouch (0);

			// Only touch-down raycasts. Later phases of the same touch reuse the g and t chosen
			// here.
			if (touch.phase == TouchPhase.Began) {
				Ray ray = Camera.main.ScreenPointToRay (touch.position);
				RaycastHit hit;

				g = null;
				if (Physics.Raycast (ray, out hit)) {
					
					g = hit.collider.gameObject;
					
					// Touches on these named objects are never dragged. Since none of the later
					// branches match them either, the whole touch does nothing here.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
            
						t = g.transform.parent;
						// Starts a fresh trail for this drag, so ObjEnded can only step back along
						// positions from the current drag.
						i = j = -1;
						print (t.name);
						// Pieces under these parents are reassigned their own position, so they
						// stay where they are.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
						
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);               
						
						}
					
						else {
						
							// A held piece sits at z -2; ObjEnded puts it back at z -1 on release.
							t.position = new Vector3 (t.position.x, t.position.y, -2f);
							ObjBegan (t);
						
						}
					
					}
					
					// Touching "Plane" pans its parent without changing z and without resetting
					// the trail.
					if (g.name == "Plane") {
					
						t = g.transform.parent;				
						ObjBegan (t);
					
					}
				}
			}
			

			if (g != null && touch.phase == TouchPhase.Moved) {
			
				// Moved, Stationary and Ended reuse g and t from Began; a touch whose Began hit
				// nothing leaves g null and is skipped.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
					
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);              
					
					}
					
					else {
					
						t.position = new Vector3 (t.position.x, t.position.y, -2f);
						ObjMove (t);
					
					}
				
				}

				if (g.name == "Plane") {
				
					ObjMove (t);
				
				}

			}

			// A stationary finger still calls ObjMove, so JoiningFlag keeps running. The trail
			// gains no entry because the position has not changed.
			if (g != null && touch.phase == TouchPhase.Stationary) {
			
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
					
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);              
					
					}
					
					else {
					
						t.position = new Vector3 (t.position.x, t.position.y, -2f);
						ObjMove (t);
					
					}
				
				}
				
				if (g.name == "Plane") {
				
					ObjMove (t);
				
				}
			
			}
			// Release snaps the dragged object, then sets w so that Join runs a few frames later.
			if (g != null && touch.phase == TouchPhase.Ended) {
				
		
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
					
						t.position = new Vector3 (t.position.x, t.position.y, t.position.z);              
					
					}
					
					else {
					
						t.position = new Vector3 (t.position.x, t.position.y, -2f);
						ObjEnded (t);
					
					}
				
				}
				
				if (g.name == "Plane") {
				
					ObjEnded (t);
				
				}
				
				w=true;
			
			}
		
		}
		}
	/// <summary>
	/// Index of the newest entry written to pos; -1 before the first entry of a drag.
	/// </summary>
	int i=-1;
	void ObjBegan(Transform t1){

		
		// scanPos is the piece's position at touch-down. ObjEnded returns the piece there when it
		// steps back past the start of the trail.
		scanPos = t1.position;
		// screenPoint.z keeps the piece's depth so that later ScreenToWorldPoint calls land in the
		// same plane.
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// offset is the gap between the piece and the finger's world point, so the piece keeps its
		// grab point instead of jumping under the finger.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		
		TempPos=t1.position;

	}
	void ObjMove(Transform t1){
		
		// Target position = finger's world point at the stored depth plus the grab offset.
		Vector3 temp1 = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 apos = Camera.main.ScreenToWorldPoint(temp1) + offset;
		
		// The board ("GameObject", the name Start uses to find plane) is clamped to a range that
		// shrinks as orthographicSize grows. Example: size 12.5 limits x and y to [-3, 3]. Sizes
		// below 8 or above 15 match no range, so the board does not move.
		if(t1.name=="GameObject"){
			// Between 14.4 and 15 the range is [0, 0], so the board is pinned to the origin.
			// Exactly 14.4 falls in the next range instead.
			if(camera.orthographicSize>14.4f && camera.orthographicSize <= 15f){
				if(apos.x > 0f){
					apos.x=0f;	
				}
				if(apos.x < -0f){
					apos.x=-0f;
				}
				if(apos.y > 0f){
					apos.y = 0f;
				}
				if(apos.y < -0f){
					apos.y = -0f;
				}
				t1.position=	apos;
			}
			
			if(camera.orthographicSize>=14f && camera.orthographicSize <= 14.4f){
				if(apos.x > 1f){
					apos.x=1f;	
				}
				if(apos.x < -1f){
					apos.x=-1f;
				}
				if(apos.y > 1f){
					apos.y = 1f;
				}
				if(apos.y < -1f){
					apos.y = -1f;
				}
				t1.position=	apos;
			}
			if(camera.orthographicSize>=13f && camera.orthographicSize < 14f){
				if(apos.x > 2f){
					apos.x=2f;	
				}
				if(apos.x < -2f){
					apos.x=-2f;
				}
				if(apos.y > 2f){
					apos.y = 2f;
				}
				if(apos.y < -2f){
					apos.y = -2f;
				}
				t1.position=	apos;
			}
			if(camera.orthographicSize>=12f && camera.orthographicSize < 13f){
				if(apos.x > 3f ){
					apos.x=3f;	
				}
				if(apos.x < -3f ){
					apos.x=-3f;
				}
				if(apos.y > 3f ){
					apos.y = 3f;
				}
				if(apos.y < -3f ){
					apos.y = -3f;
				}
				t1.position=	apos;
			}
			// From size 11 downward, y is allowed more range than x, for example x in [-5, 5] and
			// y in [-7, 7] at size 8.
			if(camera.orthographicSize>=11f && camera.orthographicSize < 12f){
				if(apos.x >3f ){
					apos.x=3f;	
				}
				if(apos.x < -3f){
					apos.x=-3f;
				}
				if(apos.y > 4f ){
					apos.y = 4f;
				}
				if(apos.y < -4f ){
					apos.y = -4f;
				}
				t1.position=	apos;
			}
			if(camera.orthographicSize>=10f && camera.orthographicSize < 11f){
				if(apos.x > 4f){
					apos.x=4f;	
				}
				if(apos.x < -4f ){
					apos.x=-4f;
				}
				if(apos.y > 5f){
					apos.y = 5f;
				}
				if(apos.y < -5f){
					apos.y = -5f;
				}
				t1.position=	apos;
			}
			if(camera.orthographicSize>=9f && camera.orthographicSize < 10f){
				if(apos.x > 4f ){
					apos.x=4f;	
				}
				if(apos.x < -4f ){
					apos.x=-4f;
				}
				if(apos.y > 6f ){
					apos.y = 6f;
				}
				if(apos.y < -6f){
					apos.y = -6f;
				}
				t1.position=	apos;
			}
			if(camera.orthographicSize>=8f && camera.orthographicSize < 9f){
				if(apos.x > 5f ){
					apos.x=5f;	
				}
				if(apos.x < -5f){
					apos.x=-5f;
				}
				if(apos.y > 7f ){
					apos.y = 7f;
				}
				if(apos.y < -7f){
					apos.y = -7f;
				}
				t1.position=	apos;
			}
		}

		// A piece follows the finger without any clamp. Its position is recorded only while
		// NewRay.flag is false, and only when it differs from the last recorded one.
		if (t1.name != "GameObject") {
						t1.position = apos;
						if (!NewRay.flag) {
										if (i == -1) {
												i++;
												TempPos = t1.position;
												pos [i] = TempPos;
										}
			
										else if (t1.position != TempPos) {
												i++;
												TempPos = t1.position;
												pos [i] = TempPos;
										}
	
				// j tracks the newest free position, so moves made while the flag is set leave j
				// pointing at the last position before the flag.
				j = i;
					}		    
				    // Refreshes readiness during the drag. Because positions are not yet rounded
				    // here, the exact-equality tests usually fail until ObjEnded snaps the piece.
				    JoiningFlag ();				

			}
	}
	
	/// <summary>
	/// The board snaps to whole x and y. A piece ends at z -1 and NewRay.doray is cleared on every
	/// path.
	/// </summary>
	void ObjEnded(Transform t1){
		float x1 = Mathf.Round (t1.position.x);
		float y1 = Mathf.Round (t1.position.y);
		if(t1.name=="GameObject"){
			
			t1.position = new Vector3 (x1, y1, t1.position.z);
			
		}
		
		if(t1.name!="GameObject"){
				// The first placement at z -2 is overwritten by the second NewRay.flag block
				// below, which sets the final position.
				if(NewRay.flag){
					if(j==-1){
							t1.position=TempPos;
					}else{
									t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				
					}
				}
				else
                {
					 t1.position = new Vector3 (x1, y1, -2f);
				}
				// With the flag set, the piece steps back two trail entries. Example: with j 4 it
				// ends at rounded pos[2] and j becomes 2; with j 0 or 1 it ends at scanPos. The
				// inner flag test repeats the outer one, which nothing in between changes.
				if (NewRay.flag) {
									if(j==-1){
									t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
									NewRay.doray=false;
								}
								else{
										j--;
									t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
									if (NewRay.flag) {
											if(j==-1){
													t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
											} else{
														j--;
													t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
										
								}
								}
									NewRay.doray=false;
								}
							}else{
								// Without the flag, x and y stay as rounded above (t is the same
								// transform as t1 when called from Update) and only z changes to
								// -1.
								t1.position = new Vector3 (t1.position.x, t.position.y, -1f);
								NewRay.doray=false;
							}
					}
		
	}
	/// <summary>
	/// Each pending group whose readiness flags are all true gets joined. Groups are handled in the
	/// fixed order cry, ast, flu, diz, dis, fro, con, and each one is cleared once so it cannot
	/// join twice.
	/// </summary>
	void Join(){
		// t defaults to plane and is replaced by each joined group's anchor parent. The completion
		// block uses whichever of these was set last.
		Transform t = plane;
		JoiningFlag();
		JoiningFlag();
		Transform[] c;

		// Joining bumps count, plays the connect clip, and moves every descendant of the H piece
		// under the M piece's parent.
		if (cry && FrR) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.MrR.parent;
			// GetComponentsInChildren includes the H root itself, which is skipped by name.
			// DetachChildren flattens nesting, and the detached children are still in c, so they
			// are reparented later in the same loop.
			c = ForJoin150.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HrR.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					// Only descendants tagged "Run" are made visible.
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}			
			cry=false;
			}
		
		if (ast && Fs1R && Fo1R && Fs2R) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.Ms1R.parent;
			c = ForJoin150.Hs1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.Hs1R.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.Ho1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.Ho1R.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.Hs2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.Hs2R.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			ast=false;
		}

		if (flu && FuR) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.MuR.parent;
			c = ForJoin150.HuR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HuR.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			flu=false;
		}

		if (diz && Fi4R) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.Mi4R.parent;
			c = ForJoin150.Hi4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.Hi4R.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			diz=false;
		}
		
		if (dis && FiD && FaD && Fi3D) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.MiD.parent;
			c = ForJoin150.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HiD.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.HaD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HaD.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.Hi3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.Hi3D.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			dis=false;
		}

		if (fro && FfD && FwD) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.MfD.parent;
			c = ForJoin150.HfD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HfD.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.HwD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HwD.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			fro=false;
		}

		if (con && FoD && Fn2D && FuD) {
			count++;
				if(count < w1){
						audio.clip=connect;
						audio.Play();
				}
			t=ForJoin150.MoD.parent;
			c = ForJoin150.HoD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HoD.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					// This group's first piece reveals descendants tagged "RunU" instead of "Run".
					if(t1.tag=="RunU"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.Hn2D.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			c = ForJoin150.HuD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != ForJoin150.HuD.transform.name) {
					t1.DetachChildren();
					t1.parent=t;
					if(t1.tag=="Run"){
							t1.renderer.enabled=true;
					}
					}
				
				}
			
			con=false;
		}

		// Runs on the call where the last group joins, because music is still true then. It
		// disables pinch, navigation, hint and back-click controls, then shows the end effects.
		if (cry == false && ast == false && flu == false && diz == false && dis == false && fro == false && con == false && music == true) {
			pinch=GetComponent<PinchZoom>() as PinchZoom;
			pinch.enabled=false;
			music=false;
			
			back.renderer.enabled = false;
			back.collider.enabled=false;
			
			hcoin.renderer.enabled=false;
		
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip=success;
			audio.Play();
			p.enabled=true;p1.enabled=true;p2.enabled=true;p3.enabled=true;
			p.renderer.enabled=true;
			p1.renderer.enabled=true;
			p2.renderer.enabled=true;
			p3.renderer.enabled=true;
			// Gathers everything under the last joined group's parent into mid, then centres mid
			// and the board at a fixed camera size of 12.
			c = t.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t1 in c) {
				
				if (t1.name != mid.name) {
					t1.DetachChildren();
					t1.parent=mid;
				}
				
				}
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update that shows LevelComplete.
			over=true;
			
			levelno=Application.loadedLevel+1;
			
			// Only a first completion triggers the coin award that Update performs when
			// soldavik_demo.incr_coin is set.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){
					soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent("Level "+lno);
		
			// Looks up the current user's row in UserDataTable and stores the totals on the first
			// match.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// The totals are read from PlayerPrefs here, before the query starts; the continuation
			// uses only these captured values.
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query.FirstAsync().ContinueWith(t2 => {
					
					ParseObject user = t2.Result;
					user["total_coin_count"] = totalCoins;
				user["total_hint_used_count"] = totalHints;
					user.SaveAsync();
				});
		}
		
	}
	
	/// <summary>
	/// Recomputes the readiness flag of each piece in every group that is still pending. A flag is
	/// true only when the ForJoin150 distance is under 0.6, the hit collider has the expected name,
	/// and the two pieces share a coordinate exactly.
	/// </summary>
	void JoiningFlag(){
		if(dis){
			// Groups dis, fro and con compare x. Exact float equality works because ObjEnded
			// rounds piece positions to whole numbers.
			if(ForJoin150.DiD < 0.6 && ForJoin150.HiD.collider.name=="s"){  
				if(ForJoin150.HiD.collider.transform.position.x == ForJoin150.MiD.position.x){
					FiD=true;
				}else{
					FiD=false;
				}
			}else{
				FiD=false;
			}			
			if(ForJoin150.DaD < 0.6 && ForJoin150.HaD.collider.name=="p"){  
				if(ForJoin150.HaD.collider.transform.position.x == ForJoin150.MaD.position.x){
					FaD=true;
				}else{
					FaD=false;
				}
			}else{
				FaD=false;
			}			
			if(ForJoin150.Di3D < 0.6 && ForJoin150.Hi3D.collider.name=="n3"){  
				if(ForJoin150.Hi3D.collider.transform.position.x == ForJoin150.Mi3D.position.x){
					Fi3D=true;
				}else{
					Fi3D=false;
				}
			}else{
				Fi3D=false;
			}			
		}

		if(fro){
			if(ForJoin150.DfD < 0.6 && ForJoin150.HfD.collider.name=="r1"){  
				if(ForJoin150.HfD.collider.transform.position.x == ForJoin150.MfD.position.x){
					FfD=true;
				}else{
					FfD=false;
				}
			}else{
				FfD=false;
			}			
			if(ForJoin150.DwD < 0.6 && ForJoin150.HwD.collider.name=="n1"){  
				if(ForJoin150.HwD.collider.transform.position.x == ForJoin150.MwD.position.x){
					FwD=true;
				}else{
					FwD=false;
				}
			}else{
				FwD=false;
			}			
		}
			
		if(con){
			if(ForJoin150.DoD < 0.6 && ForJoin150.HoD.collider.name=="n2"){
				if(ForJoin150.HoD.collider.transform.position.x == ForJoin150.MoD.position.x){
					FoD=true;
				}else{
					FoD=false;
				}
			}else{
				FoD=false;
			}			
			if(ForJoin150.Dn2D < 0.6 && ForJoin150.Hn2D.collider.name=="f1"){
				if(ForJoin150.Hn2D.collider.transform.position.x == ForJoin150.Mn2D.position.x){
					Fn2D=true;
				}else{
					Fn2D=false;
				}
			}else{
				Fn2D=false;
			}			
			if(ForJoin150.DuD < 0.6 && ForJoin150.HuD.collider.name=="s4"){  
				if(ForJoin150.HuD.collider.transform.position.x == ForJoin150.MuD.position.x){
					FuD=true;
				}else{
					FuD=false;
				}
			}else{
				FuD=false;
			}			
		}
		
		// Groups cry, ast, flu and diz compare y instead of x.
		if(cry){
			if(ForJoin150.DrR < 0.6 && ForJoin150.HrR.collider.name=="y"){  
				if(ForJoin150.HrR.collider.transform.position.y == ForJoin150.MrR.position.y){
					FrR=true;
				}else{
					FrR=false;
				}
			}else{
				FrR=false;
			}				
		}
		
		if(ast){
			if(ForJoin150.Ds1R < 0.6 && ForJoin150.Hs1R.collider.name=="t"){  
				if(ForJoin150.Hs1R.collider.transform.position.y == ForJoin150.Ms1R.position.y){
					Fs1R=true;
				}else{
					Fs1R=false;
				}
			}else{
				Fs1R=false;
			}			
			if(ForJoin150.Do1R < 0.6 && ForJoin150.Ho1R.collider.name=="n2"){  
				if(ForJoin150.Ho1R.collider.transform.position.y == ForJoin150.Mo1R.position.y){
					Fo1R=true;
				}else{
					Fo1R=false;
				}
			}else{
				Fo1R=false;
			}			
			if(ForJoin150.Ds2R < 0.6 && ForJoin150.Hs2R.collider.name=="h"){  
				if(ForJoin150.Hs2R.collider.transform.position.y == ForJoin150.Ms2R.position.y){
					Fs2R=true;
				}else{
					Fs2R=false;
				}
			}else{
				Fs2R=false;
			}			
		}

		if(flu){
			if(ForJoin150.DuR < 0.6 && ForJoin150.HuR.collider.name=="s3"){  
				if(ForJoin150.HuR.collider.transform.position.y == ForJoin150.MuR.position.y){
					FuR=true;
				}else{
					FuR=false;
				}
			}else{
				FuR=false;
			}			
		}
		
		if(diz){
			if(ForJoin150.Di4R < 0.6 && ForJoin150.Hi4R.collider.name=="z"){  
				if(ForJoin150.Hi4R.collider.transform.position.y == ForJoin150.Mi4R.position.y){
					Fi4R=true;
				}else{
					Fi4R=false;
				}
			}else{
				Fi4R=false;
			}			
		}
	}
}

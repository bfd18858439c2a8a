/*
 * Lets one finger drag word pieces or pan the board, then joins matched piece pairs and finishes
 * the level once all six pairs are joined. Each frame Update reads the touch: on Began it raycasts
 * and ObjBegan stores the grab offset, Moved and Stationary go through ObjMove, and Ended goes
 * through ObjEnded, which snaps the piece. Six frames after a release Join runs; it refreshes the
 * per-pair flags through JoiningFlag, which reads distances and transforms from ForJoin75. Join
 * then reparents each aligned pair and clears its static pair flag. When the last pair is joined
 * it plays the success effects and sends coin and hint totals to Parse, and Update's frame timer
 * later shows the level-complete panel.
 */
using UnityEngine;
using Parse;
using System.Threading.Tasks;

public class MyTouch75 : MonoBehaviour {

	/// <summary>
	/// Positions of the current drag, one entry per distinct position while NewRay.flag is off.
	/// ObjEnded steps back through them. i advances once per new position, so one drag fills at
	/// most 5000 slots.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// i is the index of the last written pos entry, and -1 means nothing has been recorded yet. w1
	/// caps the connect sound: a join plays it only while count &lt; 8.
	/// </summary>
	private int i = -1, w1 = 8;
	/// <summary>
	/// Start sets each pair flag true, and Join clears one when its pair is joined. Update stops
	/// handling touches once all six are false.
	/// </summary>
	public static bool gla, ice, esk, iceb, igl, pen;
	/// <summary>
	/// One alignment flag per piece, two per pair, rewritten by JoiningFlag. Join needs both flags
	/// of a pair to be true before it joins that pair.
	/// </summary>
	private bool FlR, FcR, Fc2R, Fe3R, FsR, Fi3R, Fc3R, Fb2R, Fg2D, FoD, FnD, FuD;
	private int j;
	/// <summary>
	/// music is a one-shot guard, so the completion block in Join runs only once per scene.
	/// </summary>
	bool music, isdown;
	/// <summary>
	/// scanPos is where the drag began, and offset is the gap between the piece and the touch in
	/// world space. screenPoint.z is the depth reused on every move.
	/// </summary>
	private Vector3 scanPos, offset, screenPoint, TempPos,q, Border;
	private float l;
	Transform t;
	bool mov;
	private ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;

	GameObject g;
	float dist;
	/// <summary>
	/// over starts the completion timer. work gates all dragging and becomes false when the
	/// level-complete panel appears.
	/// </summary>
	public static bool over, work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// wait counts frames after a release while w is set, and Update calls Join when it passes 5.
	/// </summary>
	int count, wait;
	bool w;

	public AudioClip connect;
	public AudioClip success;
	GameObject back, hcoin, bulb, rajmudra;

	/// <summary>
	/// Index of the loaded scene, used only for the analytics event name.
	/// </summary>
	int lno; 
	int coin;


	static System.Action<Task<ParseObject>> vi;




	// Use this for initialization
	void Start () {

			
		// The end-of-level particle emitters and their renderers are found here and kept hidden
		// until Join turns them on.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		// Resets the static pair flags, because statics keep their values from a previous scene.
		pen=igl=iceb=esk=ice=gla = true;
		FlR=FcR=Fc2R=Fe3R=FsR=Fi3R=Fc3R=Fb2R=Fg2D=FoD=FnD=FuD=false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		count = 0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;

	}
	
	// Update is called once per frame
	void Update () {
		
		// Awards 5 coins only on a first clear. For example, with scene 3 loaded and LevelCount 3,
		// coins rise by 5 and LevelCount becomes 4. A replay of scene 3 then sees 4 > 3 and awards
		// nothing. The request flag is cleared either way.
		if (soldavik_demo.incr_coin) {
				
				levelno= Application.loadedLevel+1;
				
				coin = PlayerPrefs.GetInt ("coins");		
				
				if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
					
					coin = coin + 5;
					
					PlayerPrefs.SetInt ("LevelCount", levelno);
					
					PlayerPrefs.SetInt ("coins", coin);
					
					PlayerPrefs.Save ();
					
					level_select.go = true;

					
				}
				soldavik_demo.incr_coin=false;

		}

		// The wait runs only after a touch ends. With w set at the end of a frame, wait reaches 6
		// on the sixth following frame, and Join runs on that frame.
		if (w) {
			wait++;
		}

		if (wait > 5) {
			Join ();
			wait = 0;
			w=false;
		}

		// Frames counted once the puzzle is solved. On the 181st frame touches are disabled and
		// the level-complete animator is turned on.
		if (over) {
			timer++;
		}

		if(timer>180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		
		}
		


		// This local count shadows the join counter field of the same name.
		int count = Input.touchCount;
		if (count == 0) {
			mov=true;
		}

		// Two or more fingers (pinch zoom) turn dragging off until every finger is lifted. Lifting
		// one finger of a pinch therefore does not start a drag.
		if(count>=2){
			mov=false;
		}

		// Touch handling stops once all six pairs are joined.
		if (gla||ice||esk||iceb||igl||pen){

			if (mov&&work) {
				if (count == 1) {

					Touch touch = Input.GetTouch (0);
					
					if (touch.phase == TouchPhase.Began) {
						
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;

						// g is cleared first, so a Began raycast that misses leaves nothing
						// selected for the later phases.
						g=null;
						if (Physics.Raycast (ray, out hit)) {	

							g=hit.collider.gameObject;

							// Hits on these named objects are never dragged.
							if (g.name != "Plane"&&g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&g.name != "levels" && g.name != "next" && g.name != "replay"&&g.name != "play") {
					
								t = g.transform.parent;
				
								// A new drag starts with an empty path.
								i = j = -1;

								print(t.name);
								// Parents that are UI panels keep their position and are not
								// dragged.
								if (t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								}
								else{
									// A piece is lifted to z = -2 while it is dragged, and
									// ObjEnded sets it to -1 on release.
									t.position = new Vector3 (t.position.x, t.position.y, -2f);
									ObjBegan (t);
								}
							} 
							// A hit on "Plane" drags its parent, the board object, which ObjMove
							// pans with clamping.
							if(g.name=="Plane"){

									
									t=g.transform.parent;
									ObjBegan (t);


							}

						
                        }

					}

					// Moved and Stationary touches must keep using the g and t picked on Began. A
					// touch whose Began raycast hit nothing leaves g null, and is skipped here.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane"&&g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&g.name != "levels" && g.name != "next" && g.name != "replay"&&g.name != "play") {
							
							
							if (t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove(t);
							}
						}
						if(g.name=="Plane"){
							
					
							ObjMove(t);
							
							
						}

					}
				
				if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane"&&g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&g.name != "levels" && g.name != "next" && g.name != "replay"&&g.name != "play") {
							
						
							if (t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove(t);
							}
						}
						if(g.name=="Plane"){
						
							
                                 
							ObjMove (t);
							
							
						}
				}
				
					// Only a release with something selected reaches here, and any such release,
					// even on a UI panel, sets the delayed Join below.
					if (g != null && (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)) {
						if (g.name != "Plane"&&g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" &&g.name != "levels" && g.name != "next" && g.name != "replay"&&g.name != "play") {
							
							
							if (t.name=="Pause"||t.name=="LevelComplete"||t.name=="Camera"||t.name=="Question"||t.name=="Coins"||t.name=="Hint"||t.name=="ref"||t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							}
							else{
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
							
								ObjEnded(t);

							}

						}
						if(g.name=="Plane"){
						
							
							ObjEnded (t);
							
							
						}
					
					// A set w makes Update start the wait count that calls Join.
					w=true;
				

				}


			}

				




		}
	}
}

	/// <summary>
	/// Records the touch-to-object offset and the object's screen depth, so that ObjMove keeps the
	/// same grab point under the finger.
	/// </summary>
	private void ObjBegan(Transform t1){

		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;

	}
	
	/// <summary>
	/// Moves the board or a piece under the finger. Board moves are clamped by zoom level, and
	/// piece moves are recorded into pos.
	/// </summary>
	private void ObjMove(Transform t1){

		
		Vector3 objScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 objPosition = Camera.main.ScreenToWorldPoint (objScreenPoint) + offset;
		// The board's pan limit shrinks as the orthographic size grows. Above 14.4 up to 15 it is
		// locked at the origin. In 12 to 13 the limit is ±3, so a target of (4.2, -1) becomes (3,
		// -1). At size 8 to 9 the limit is x ±5 and y ±7. A size outside 8 to 15 matches no band,
		// and the board stays still.
		if (t1.name == "GameObject") {
						
						
						if(camera.orthographicSize>14.4&&camera.orthographicSize<=15){
							if (objPosition.x > 0)  {
								objPosition.x = 0f;
							}
							if (objPosition.x <-0)  {
								objPosition.x =-0f;
							}
							if (objPosition.y > 0)  {
								objPosition.y = 0f;
							}
							if (objPosition.y <- 0)  {
								objPosition.y = -0f;
							}

							t1.position = objPosition;
							
						}
						
						
						
						// At exactly 14.4 the band above does not match (it needs more than 14.4),
						// so this one applies.
						if(camera.orthographicSize>=14&&camera.orthographicSize<=14.4){
							if (objPosition.x > 1)  {
								objPosition.x = 1f;
							}
							if (objPosition.x <-1)  {
								objPosition.x =-1f;
							}
							if (objPosition.y > 1)  {
								objPosition.y = 1f;
							}
							if (objPosition.y <- 1)  {
								objPosition.y = -1f;
							}
							
							t1.position = objPosition;
							
						}

						if(camera.orthographicSize>=13&&camera.orthographicSize<14){
							if (objPosition.x > 2)  {
								objPosition.x = 2f;
							}
							if (objPosition.x <-2)  {
								objPosition.x =-2f;
							}
							if (objPosition.y > 2)  {
								objPosition.y = 2f;
							}
							if (objPosition.y <- 2)  {
								objPosition.y = -2f;
							}
							
							t1.position = objPosition;
							
						}

						if(camera.orthographicSize>=12&&camera.orthographicSize<13){
							if (objPosition.x > 3)  {
								objPosition.x = 3f;
							}
							if (objPosition.x <-3)  {
								objPosition.x =-3f;
							}
							if (objPosition.y > 3)  {
								objPosition.y = 3f;
							}
							if (objPosition.y <- 3)  {
								objPosition.y = -3f;
							}
							
							t1.position = objPosition;
							
						}

						if(camera.orthographicSize>=11&&camera.orthographicSize<12){
							if (objPosition.x > 3)  {
								objPosition.x = 3f;
							}
							if (objPosition.x <-3)  {
								objPosition.x =-3f;
							}
							if (objPosition.y > 4)  {
								objPosition.y = 4f;
							}
							if (objPosition.y <- 4)  {
								objPosition.y = -4f;
							}
							
							t1.position = objPosition;
							
						}

						if(camera.orthographicSize>=10&&camera.orthographicSize<11){
							if (objPosition.x > 4)  {
								objPosition.x = 4f;
							}
							if (objPosition.x <-4)  {
								objPosition.x =-4f;
							}
							if (objPosition.y > 5)  {
								objPosition.y = 5f;
							}
							if (objPosition.y <- 5)  {
								objPosition.y = -5f;
							}
							
							t1.position = objPosition;
							
						}

						if(camera.orthographicSize>=9&&camera.orthographicSize<10){
							if (objPosition.x > 4)  {
								objPosition.x = 4f;
							}
							if (objPosition.x <-4)  {
								objPosition.x =-4f;
							}
							if (objPosition.y > 6)  {
								objPosition.y = 6f;
							}
							if (objPosition.y <- 6)  {
								objPosition.y = -6f;
							}
							
							t1.position = objPosition;
							
						}

						if(camera.orthographicSize>=8&&camera.orthographicSize<9){
							if (objPosition.x > 5)  {
								objPosition.x = 5f;
							}
							if (objPosition.x <-5)  {
								objPosition.x =-5f;
							}
							if (objPosition.y > 7)  {
								objPosition.y = 7f;
							}
							if (objPosition.y <- 7)  {
								objPosition.y = -7f;
							}
							
							t1.position = objPosition;
							
						}
		
				} 
		else {

			// While NewRay.flag is on, the piece still moves but no positions are recorded, so j
			// keeps the last position held while the flag was off.
			t1.position = objPosition;
			if (!NewRay.flag) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
				} else if (t1.position != TempPos) {
					i++;
					TempPos=t1.position;
					pos [i] = TempPos;
				}
				
				j = i;
			}
			// Refreshed every move, so the alignment flags follow the dragged piece.
			JoiningFlag ();


		}
	}

	/// <summary>
	/// Snaps the released object to the whole-number grid. When NewRay.flag is on, it instead steps
	/// the piece back along the recorded path.
	/// </summary>
	private void ObjEnded(Transform t1){
		
		float temp21 = Mathf.Round (t1.position.x);
		float temp24 = Mathf.Round (t1.position.y);
		// The board only rounds x and y and keeps its z.
		if (t1.name == "GameObject") {
			
			t1.position = new Vector3 (temp21,temp24, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// j == -1 means no position was recorded this drag, so the piece returns to TempPos.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				}
				else{

				t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2f);
				}
			} else {
				
				// With the flag off, the piece snaps to the rounded drop point. For example, (2.6,
				// -1.4) becomes (3, -1).
				t1.position = new Vector3 (temp21, temp24, -2f);
			}
			// This second pass overrides the placement above and sets z to -1.
			if (NewRay.flag) {
				if (j == -1) {

					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				}
				else{
				// When j is 0 there is no pos[j - 1], so the piece goes back to where the drag began.
				j--;

				// NewRay.flag does not change inside this method, so the inner check below also
				// passes, and the piece steps back two recorded positions. With entries 0 to 4
				// recorded and j = 4, the piece ends at rounded pos[2]. With j = 1, it ends at
				// scanPos.
				t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
				if(NewRay.flag){
					if(j==-1){
						
						t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
					}
					else{
						j--;
						
						t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1f) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1f);
					}
				}
				NewRay.doray = false;
				}
			} else {
				
				// The field t is the transform Update passes in as t1, so both refer to the same
				// object here.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
		
	}






	/// <summary>
	/// Joins each pair whose two alignment flags are set. It moves the descendants of both pieces
	/// under the parent of the pair's M transform, then clears the pair flag so that the pair is
	/// never joined again.
	/// </summary>
	private void Join() {



		Transform par = plane;

		
		// The flags are refreshed after the ObjEnded snap, since the snapped positions decide the
		// exact-equality tests.
		JoiningFlag ();
		JoiningFlag ();

		Transform[] rc4rt;

		int rec29 = 0;
		if (gla && FlR && FcR) {
			count++;
			// Six pairs each join at most once, so count stays below w1 and every join plays the
			// connect sound.
			if ((count) < w1)
			{
				audio.clip=connect;
				audio.Play();
			}


				par = ForJoin75.MlR.parent;
				// GetComponentsInChildren includes the root itself, which the name check skips.
				// The array is taken before reparenting, so detaching during the loop still visits
				// every descendant.
				rc4rt = ForJoin75.HlR.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.HlR.transform.name) {
							
							// Each descendant is detached from its own children before moving, so
							// the hierarchy under par ends up flat.
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}

				rc4rt = ForJoin75.HcR.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.HcR.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}


				gla = false;
		} 

		if (ice && Fc2R && Fe3R) {
			count++;
			if ((count) < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin75.Mc2R.parent;
				rc4rt = ForJoin75.Hc2R.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.Hc2R.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}
				rc4rt = ForJoin75.He3R.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.He3R.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}


				ice = false;
		} 

		if (esk && FsR && Fi3R) {
			count++;
			if ((count) < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin75.MsR.parent;
				rc4rt = ForJoin75.HsR.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.HsR.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}
				rc4rt = ForJoin75.Hi3R.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.Hi3R.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}


				esk = false;
		} 

		if (iceb && Fc3R && Fb2R) {
			count++;
			if ((count) < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin75.Mc3R.parent;
				rc4rt  = ForJoin75.Hc3R.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.Hc3R.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}
				rc4rt = ForJoin75.Hb2R.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.Hb2R.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}


				iceb = false;
		} 

		if (igl && Fg2D && FoD) {
			count++;
			if ((count) < w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin75.Mg2D.parent;
				rc4rt = ForJoin75.Hg2D.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.Hg2D.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "Run") {
								obj.renderer.enabled = true;
							}
					}
			}
				rc4rt  = ForJoin75.HoD.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.HoD.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							// The second piece of this pair shows renderers tagged "RunD", and the
							// pen pair below uses "RunU" and "RunL".
							if (obj.tag == "RunD") {
								obj.renderer.enabled = true;
							}
					}
			}


				igl = false;
		} 

		if (pen && FnD && FuD) {
			count++;
			if ((count) < w1)
			{
					audio.clip=connect;
					audio.Play();
			}
			par = ForJoin75.MnD.parent;
			rc4rt = ForJoin75.HnD.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29 ; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.HnD.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "RunU") {
								obj.renderer.enabled = true;
							}
					}
			}
			rc4rt = ForJoin75.HuD.transform.GetComponentsInChildren<Transform> ();
			for (int i = rec29; i < rc4rt.Length; i = i + 1) {
					Transform obj = rc4rt [i];
					if (obj.name != ForJoin75.HuD.transform.name) {
							
							obj.DetachChildren ();
							obj.parent = par;
							if (obj.tag == "RunL") {
								obj.renderer.enabled = true;
							}
					}
			}


				pen = false;
		} 

		// Runs in the Join call that clears the last pair flag, and music makes sure it runs only
		// once.
		if (!gla && !ice && !esk && !iceb && !igl && !pen&&music) {
			
			
			pinch=gameObject.GetComponent<PinchZoom>();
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
			// par is the parent used by the last pair joined in this call, or plane if none
			// joined. Every transform under it except mid, par included, is moved under mid.
			Transform[] rec1 = par.transform.GetComponentsInChildren<Transform> ();
			for (int i = 0; i < rec1.Length; i = i + 1) {
				Transform obj = rec1[i];
				if(obj.name!=mid.name) {
					
					
					obj.DetachChildren ();
					obj.parent=mid;
					
					
					
				}
				
			}

			// After the completion move, mid and the board return to the origin at orthographic
			// size 12, which lies in the ±3 pan band of ObjMove.
			mid.position=new Vector3 (0, 0, mid.position.z);
			this.camera.orthographicSize=12;
			plane.position = new Vector3 (0, 0, plane.position.z);

			light.SetBool("on",true);
			// Starts the 180-frame timer in Update that shows the level-complete panel.
			over = true;

			levelno= Application.loadedLevel+1;

			
			// Only a first-time clear sets soldavik_demo.dowork, which uses the same LevelCount test as
			// the coin award in Update.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {


				soldavik_demo.dowork = true;

				
			}


			FlurryManager.logEvent ("Level "+lno);

			// Looks up the current user's row by user name and overwrites the stored totals with
			// the local PlayerPrefs values.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			// The continuation runs off the main thread, so the PlayerPrefs reads happen before
			// it, and t.Result is used without checking for a failed query or a missing row.
			query.FirstAsync().ContinueWith(t =>{
				
				ParseObject scoreResult2 = t.Result;
				
				
				scoreResult2["total_coin_count"] = totalCoins;
				scoreResult2["total_hint_used_count"] = totalHints;
				scoreResult2.SaveAsync();

			});

		}
		
		
	}

	/// <summary>
	/// Recomputes the alignment flags of each pair that is not yet joined, and leaves the flags of
	/// joined pairs as they are. A flag is true only when the ForJoin75 distance is under 0.6, the
	/// hit collider has the expected name, and one coordinate matches exactly.
	/// </summary>
	private void JoiningFlag() {
		if (igl) {
			// The two pairs here (igl and pen) compare x. The four pairs below compare y.
			if (ForJoin75.Dg2D < 0.6 && ForJoin75.Hg2D.collider.name == "l2") {
				if (ForJoin75.Hg2D.collider.transform.position.x == ForJoin75.Mg2D.position.x) {
					Fg2D = true;
				} else {
					Fg2D = false;
				}
			} else {
				Fg2D = false;
			}
			if (ForJoin75.DoD < 0.6 && ForJoin75.HoD.collider.name == "o3") {
				if (ForJoin75.HoD.collider.transform.position.x == ForJoin75.MoD.position.x) {
					FoD = true;

				} else {
					FoD = false;
				}
			} else {
				FoD = false;
			}
		}
		if (pen) {
			if (ForJoin75.DnD < 0.6 && ForJoin75.HnD.collider.name == "g3") {
				if (ForJoin75.HnD.collider.transform.position.x == ForJoin75.MnD.position.x) {
					FnD = true;

				} else {
					FnD = false;
				}
			} else {
				FnD = false;
			}
			if (ForJoin75.DuD < 0.6 && ForJoin75.HuD.collider.name == "i3") {
				if (ForJoin75.HuD.collider.transform.position.x == ForJoin75.MuD.position.x) {
					FuD = true;

				} else {
					FuD = false;
				}
			} else {
				FuD = false;
			}
		}
		if (gla) {
			// For example, DlR = 0.4, a collider named "a" and both y values at 3 set FlR true. A
			// y of 3 against 2 sets it false. The test is exact float equality, so it relies on
			// the whole-number snap in ObjEnded.
			if (ForJoin75.DlR < 0.6 && ForJoin75.HlR.collider.name == "a") {
				if (ForJoin75.HlR.collider.transform.position.y == ForJoin75.MlR.position.y) {
					FlR = true;

				} else {
					FlR = false;
				}
			} else {
				FlR=false;
			}
			if (ForJoin75.DcR < 0.6 && ForJoin75.HcR.collider.name == "i") {
				if (ForJoin75.HcR.collider.transform.position.y == ForJoin75.McR.position.y) {
					FcR = true;

				} else {
					FcR = false;
				}
			} else {
				FcR=false;
			}
		}
		if (ice) {
				if (ForJoin75.Dc2R < 0.6 && ForJoin75.Hc2R.collider.name == "e2") {
						if (ForJoin75.Hc2R.collider.transform.position.y == ForJoin75.Mc2R.position.y) {
							Fc2R = true;

						} else {
							Fc2R = false;
						}
				} else {
					Fc2R=false;
				}
				if (ForJoin75.De3R < 0.6 && ForJoin75.He3R.collider.name == "r2") {
						if (ForJoin75.He3R.collider.transform.position.y == ForJoin75.Me3R.position.y) {
							Fe3R = true;

						} else {
							Fe3R = false;
						}
				} else {
					Fe3R=false;
				}
		}
		if (esk) {
			if (ForJoin75.DsR < 0.6 && ForJoin75.HsR.collider.name == "k") {
				if (ForJoin75.HsR.collider.transform.position.y == ForJoin75.MsR.position.y) {
					FsR = true;

				} else {
					FsR = false;
				}
			} else {
				FsR=false;
			}
			if (ForJoin75.Di3R < 0.6 && ForJoin75.Hi3R.collider.name == "m") {
				if (ForJoin75.Hi3R.collider.transform.position.y == ForJoin75.Mi3R.position.y) {
					Fi3R = true;

				} else {
					Fi3R = false;
				}
			} else {
				Fi3R=false;
			}
		}
		if (iceb) {
				if (ForJoin75.Dc3R < 0.6 && ForJoin75.Hc3R.collider.name == "e5") {
						if (ForJoin75.Hc3R.collider.transform.position.y == ForJoin75.Mc3R.position.y) {
							Fc3R = true;

						} else {
							Fc3R = false;
						}
				} else {
					Fc3R=false;
				}
				if (ForJoin75.Db2R < 0.6 && ForJoin75.Hb2R.collider.name == "o3") {
						if (ForJoin75.Hb2R.collider.transform.position.y == ForJoin75.Mb2R.position.y) {
							Fb2R = true;

						} else {
							Fb2R = false;
						}
				} else {
					Fb2R=false;
				}
		}
	}
}

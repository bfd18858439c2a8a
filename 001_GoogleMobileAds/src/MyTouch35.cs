/*
 * Runs a touch-driven puzzle level. A single finger raycasts to pick up a piece, or the board,
 * drags it, and on release snaps it to whole-number coordinates. A few frames after each release,
 * Join refreshes the per-piece match flags through JoiningFlag. For every open group whose flags
 * are all set, it reparents that group's pieces under a common parent and reveals tagged
 * renderers. When all six group flags (fla, kat, jaz, moo, bha, cha) are false, the finish
 * sequence runs: UI is hidden, effects and sound play, progress goes to PlayerPrefs and Parse, and
 * after a frame timer the LevelComplete animator is switched on.
 */
using UnityEngine;
using Parse;

 public class MyTouch35 : MonoBehaviour
{

	/// <summary>
	/// Open-group flags. Start sets each to true and Join clears it once that group is joined.
	/// Update only handles drags while at least one is true, and all false triggers the finish
	/// block. Because they are static, they outlive a scene load, which is why Start resets them.
	/// </summary>
	public static bool fla,kat,jaz,moo,bha,cha;
	/// <summary>
	/// Match flags for pieces whose alignment JoiningFlag checks on the y coordinate. They are
	/// recomputed on every JoiningFlag call while their group is still open.
	/// </summary>
	bool Fl1R,FmR,Fn1R,FjR,FzR,Fo1R,FwR,FtR;
	/// <summary>
	/// Match flags for pieces that JoiningFlag checks on the x coordinate instead of y.
	/// </summary>
	bool FhD,FgD,Fh1D,Fh3D;
	/// <summary>
	/// Index into pos of the last recorded drag position, copied from i in ObjMove. ObjEnded steps
	/// it back when NewRay.flag is set, and -1 means nothing was recorded.
	/// </summary>
	int 	j;
	/// <summary>
	/// Limit for the connect sound: it plays only while count &lt; 6, so only the first five joins
	/// are heard.
	/// </summary>
	int w1=6;
	/// <summary>
	/// One-shot guard so the finish block in Join runs a single time per level.
	/// </summary>
	bool music;
	private bool isdown;
	/// <summary>
	/// scanPos is the piece position at touch start. offset keeps the grab point fixed relative to
	/// the finger. screenPoint.z keeps the piece's depth when converting finger positions to world
	/// space.
	/// </summary>
	Vector3 scanPos,offset,screenPoint;
	/// <summary>
	/// History of the distinct positions visited during the current drag, holding up to 5000
	/// entries. i indexes the last entry written.
	/// </summary>
	Vector3[]pos = new Vector3[5000];

	Vector3 TempPos;
	Vector3 q;

	Vector3 Border;
	float l;
	/// <summary>
	/// -1 means the history is empty. Each new touch on a draggable piece resets it to -1.
	/// </summary>
	int i = -1;
	/// <summary>
	/// The transform being dragged: the parent of the collider hit at touch start.
	/// </summary>
	Transform t;
	/// <summary>
	/// Set to false as soon as two or more touches are seen, and back to true only once no fingers
	/// remain. This stops a pinch from turning into a drag when one finger lifts early.
	/// </summary>
	bool mov;
	
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Set by Join when the level is finished. While it is true, Update counts frames in timer.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Gates all drag input in Update. It is cleared once the completion timer expires.
	/// </summary>
	public static bool work;
	
	Animator light;
	/// <summary>
	/// Assigned outside this code. At the finish, every joined piece is moved under it and it is
	/// centered.
	/// </summary>
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups joined so far, compared against w1 to decide whether the connect sound
	/// plays.
	/// </summary>
	int count;
	/// <summary>
	/// Frames counted since a touch ended. Update calls Join once it passes 5.
	/// </summary>
	int wait;
	/// <summary>
	/// Armed when a touch ends. Because the wait check runs earlier in Update than the point where
	/// w is set, Join fires on the sixth frame after the release frame.
	/// </summary>
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back,hcoin,bulb,rajmudra; 
	
	int lno, coin;
	
	
	/// <summary>
	/// Caches scene objects by name. Each named object must exist in the scene: GameObject.Find
	/// returns null for a missing name, and calling GetComponent on that null throws.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter>();
		p3= GameObject.Find ("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
				
		
		// Resets the static flags as well, because static values persist when a scene is reloaded.
		cha = bha = moo = jaz = kat = fla = true;
		Fl1R = FmR =Fn1R= FjR = FzR =Fo1R =FwR= FtR = FhD = FgD = Fh1D = Fh3D = false;
		music = true;
		lno = Application.loadedLevel;
		
		print(lno);
		

		// The four end-of-level particle emitters stay hidden until the finish block in Join turns
		// them on.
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
		
		light.SetBool("on", false);
		
		over = false;
		timer = 0;
		work = true;
	}
	
/// <summary>
/// Frames counted while over is true.
/// </summary>
int timer;
	void Update()
	{
		// Awards coins once when soldavik_demo.incr_coin is raised. The 5 coins are added only if
		// the stored LevelCount is no higher than the current scene index. For example, LevelCount
		// 3 in scene 3 gives +5 coins and LevelCount becomes 4, while replaying scene 2 adds
		// nothing. The flag is cleared in both cases.
		if(soldavik_demo.incr_coin)
		{
		   levelno = Application.loadedLevel + 1;
		   
		   coin = PlayerPrefs.GetInt("coins");
		   if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
		     {
		        coin  = coin + 5;
		        PlayerPrefs.SetInt("LevelCount",levelno);
			  	PlayerPrefs.SetInt("coins",coin);
			  	PlayerPrefs.Save();
			    level_select.go = true;
		     }
		     soldavik_demo.incr_coin = false;
		}
		
		if(w)
		{
			wait++;
		}
		
		if(wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}
		if (over)
			timer++;

		// After 180 frames with over set, which is about three seconds at 60 fps, input is
		// disabled and LevelComplete is animated in. timer is not reset here, so this block
		// repeats on every later frame.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		
		
		int f1 = Input.touchCount;
		
		if (f1 == 0)
			mov = true;
		
		if (f1 >= 2)
			mov = false;
		if ((fla || kat || jaz || moo || bha || cha))
		{
			// Only a single finger, with no pinch in progress, drags anything.
			if (mov && work && f1 == 1) {
	
				Touch t11 = Input.GetTouch (0);
				
				if (t11.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay ((t11.position));
					RaycastHit hit;
					// Cleared before the raycast, so a touch that hits nothing leaves g null and
					// the later phase blocks skip this touch.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
						
						
						// Colliders with these names are not dragged through their parent here.
						// "Plane" is handled separately just below.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							t = g.transform.parent;
							// Starts a fresh position history for the new drag.
							i = j = -1;
							print(t.name);
							// Parents with these names stay where they are and ObjBegan is not
							// called for them.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								// Lifts a dragged piece to z = -2 while it is held. ObjEnded later
								// puts it at z = -1.
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjBegan (t);
							}
						}
	
						// A hit on "Plane" drags its parent. ObjMove applies the clamped board
						// movement when that parent is named "GameObject".
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
	
					}
				}
	
				// Moved and Stationary both call ObjMove, so a finger that is held still keeps
				// updating the position and the match flags.
				if (g != null && t11.phase == TouchPhase.Moved) 
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjMove (t);
						}
					}

					if (g.name == "Plane") {
						ObjMove (t);
					}
	
				}
	
				if (g != null && t11.phase == TouchPhase.Stationary) 
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane") {
						ObjMove (t);
					}
				}
	
				// On release the piece is settled by ObjEnded, then w is armed so Join runs a few
				// frames later.
				if (g != null && t11.phase == TouchPhase.Ended) 
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint"|| t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded (t);
						}
					}
					if (g.name == "Plane") {
						ObjEnded (t);
					}
				
					w = true;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Records where the piece is and how far it sits from the finger in world space. If the piece
	/// is at (2,3) and the finger maps to (1.5,3.2), offset is (0.5,-0.2), so the piece doesn't
	/// jump to the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x ,Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
	}
	/// <summary>
	/// Moves the piece so it follows the finger plus the grab offset. For the board the result is
	/// clamped by the zoom level. For pieces the visited positions are recorded and the match flags
	/// refreshed.
	/// </summary>
	void ObjMove(Transform t1)
	{
		
		Vector3 position = new Vector3(Input.GetTouch(0).position.x ,Input.GetTouch(0).position.y, screenPoint.z);
		Border=(Camera.main.ScreenToWorldPoint(position) + offset);
		 
				
				// The board's pan range depends on the camera's orthographic size: the smaller the
				// size, meaning the more it is zoomed in, the wider the range. For example, size
				// 10.5 allows x in [-4,4] and y in [-5,5]. Above 14.4 the board is pinned at x = y
				// = 0, and sizes outside 8–15 match no branch, so the board does not move.
				if(t1.name == "GameObject")
				{
					if(this.camera.orthographicSize > 14.4f && this.camera.orthographicSize <= 15)
					{
						if(Border.x > 0)
						{
							Border.x = 0;
						}
						if(Border.x < -0)
						{
							Border.x = -0;
						}
						if(Border.y > 0)
						{
							Border.y = 0;
						}
						if(Border.y < -0)
						{
							Border.y = -0;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 14 && this.camera.orthographicSize <= 14.4f)
					{
						if(Border.x > 1)
						{
							Border.x = 1;
						}
						if(Border.x < -1)
						{
							Border.x = -1;
						}
						if(Border.y > 1)
						{
							Border.y = 1;
						}
						if(Border.y < -1)
						{
							Border.y = -1;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 13 && this.camera.orthographicSize < 14)
					{
						if(Border.x > 2)
						{
							Border.x = 2;
						}
						if(Border.x < -2)
						{
							Border.x = -2;
						}
						if(Border.y > 2)
						{
							Border.y = 2;
						}
						if(Border.y < -2)
						{
							Border.y = -2;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 12 && this.camera.orthographicSize < 13)
					{
						if(Border.x > 3)
						{
							Border.x = 3;
						}
						if(Border.x < -3)
						{
							Border.x = -3;
						}
						if(Border.y > 3)
						{
							Border.y = 3;
						}
						if(Border.y < -3)
						{
							Border.y = -3;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 11 && this.camera.orthographicSize < 12)
					{
						if(Border.x > 3)
						{
							Border.x = 3;
						}
						if(Border.x < -3)
						{
							Border.x = -3;
						}
						if(Border.y > 4)
						{
							Border.y = 4;
						}
						if(Border.y < -4)
						{
							Border.y = -4;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 10 && this.camera.orthographicSize < 11)
					{
						if(Border.x > 4)
						{
							Border.x = 4;
						}
						if(Border.x < -4)
						{
							Border.x = -4;
						}
						if(Border.y > 5)
						{
							Border.y = 5;
						}
						if(Border.y < -5)
						{
							Border.y = -5;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 9 && this.camera.orthographicSize < 10)
					{
						if(Border.x > 4)
						{
							Border.x = 4;
						}
						if(Border.x < -4)
						{
							Border.x = -4;
						}
						if(Border.y > 6)
						{
							Border.y = 6;
						}
						if(Border.y < -6)
						{
							Border.y = -6;
						}
						
						t1.position=Border;
					}
					if(this.camera.orthographicSize >= 8 && this.camera.orthographicSize < 9)
					{
						if(Border.x > 5)
						{
							Border.x = 5;
						}
						if(Border.x < -5)
						{
							Border.x = -5;
						}
						if(Border.y > 7)
						{
							Border.y = 7;
						}
						if(Border.y < -7)
						{
							Border.y = -7;
						}
						
						t1.position=Border;
					}
					
				}
				else
				{
					// Pieces follow the finger without any clamping.
					t1.position=Border;
					
					// While NewRay.flag is false, a position is appended only when it differs from
					// the previous one. Positions A, A, B give pos[0] = A, pos[1] = B and i = 1.
					if(!NewRay.flag)
					{
						if(i == -1)
						{
							i++;
							TempPos = t1.position;
							pos[i] = TempPos;
						}
						else
						{
							if(t1.position == TempPos)
							{}
							else
							{
								i++;
								TempPos = t1.position;
								pos[i] = TempPos;
							}
						}
						j = i;
					}
				

					// Refreshes the match flags on every move, so a piece dragged out of alignment
					// loses its flag again.
					JoiningFlag();
					
				
				
		}
		
	}
	
	/// <summary>
	/// Settles a released piece. Mathf.Round rounds halves to even, so (2.6, -1.4) becomes (3, -1)
	/// and 2.5 becomes 2.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float r = Mathf.Round(t1.position.x);
		float c = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
			t1.position = new Vector3(r,c,t1.position.z);
		
		if(t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece is sent back along its drag history instead of
			// staying where it was dropped.
			if(NewRay.flag)
			{
				if(j == -1)
				{
						t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2);
					
				}
				
			}
			else
			{
				t1.position = new Vector3(r,c,-2);
			}
			
			// Steps back through the history. From j = 3 the piece ends at the rounded pos[1].
			// From j = 0 or j = 1 it returns to scanPos, its start position. If nothing was
			// recorded (j = -1) it returns to TempPos. In each case z becomes -1.
			if(NewRay.flag)
			{
				if(j == -1)
				{
						t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					j = j - 1;
					if(j != -1)
						t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					
					if(NewRay.flag)
					{
						if(j == -1)
						{
								t1.position = new Vector3(scanPos.x,scanPos.y,-1);
						}
						else
						{
							j = j - 1;
							if(j == -1)
								t1.position = new Vector3(scanPos.x,scanPos.y,-1);
							else
								t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
						}
					}
					
					NewRay.doray = false;
				}
			}
			
			else
			{
				// Without NewRay.flag the piece keeps its x, takes t's y and rests at z = -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}
			
		}
	}
	
	/// <summary>
	/// Rechecks the match flags, then joins every open group whose flags are all set and runs the
	/// finish sequence once every group is closed.
	/// </summary>
	void Join()
	{

		// Each group joined in this call overwrites t1 with its target parent. The finish block
		// therefore flattens the parent of the last group joined in that same call.
		Transform t1 = plane;
		JoiningFlag();
		JoiningFlag();
// GetComponentsInChildren collects the root and all of its descendants before anything is moved.
// The root is skipped by name, and DetachChildren is called before each child is moved under t1,
// so the moved transforms end up flat under t1. Renderers tagged "Run" are shown.
if(fla && Fl1R && FmR && Fn1R)
{
count++;

if(count < w1)
{		
	audio.clip = connect;
			audio.Play();
			}

	
	
		t1 = ForJoin35.Ml1R.parent;
	    Transform[] transform = ForJoin35.Hl1R.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in transform)
			if (child.name != ForJoin35.Hl1R.transform.name)
			{
				child.DetachChildren();
					child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;
			}
		transform = ForJoin35.HmR.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in transform)
			if (child.name != ForJoin35.HmR.transform.name)
			{
				child.DetachChildren();
					child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;
			}			
		transform = ForJoin35.Hn1R.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in transform)
			if (child.name != ForJoin35.Hn1R.transform.name)
			{
				child.DetachChildren();
					child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;
			}
			

		

		// Closing the group makes this block run only once and stops JoiningFlag from rechecking
		// the group.
		fla = false;
	}

		// Same join pattern for jaz, with two pieces moved under MjR's parent.
		if (jaz && FjR && FzR) {
			
			count++;

if(count < w1)
{		
	audio.clip = connect;
			audio.Play();
			}
			t1 = ForJoin35.MjR.parent;
			Transform[] transform = ForJoin35.HjR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.HjR.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;
				}
			transform = ForJoin35.HzR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.HzR.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;
				}
			
					
			jaz = false;
		}
		
		// kat needs only a single matched piece.
		if (kat && FtR) {
			
			count++;

if(count < w1)
{		
	audio.clip = connect;
			audio.Play();
			}
			t1 = ForJoin35.MtR.parent;
			Transform[] transform = ForJoin35.HtR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.HtR.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;	
				}
					
			kat = false;
		}
		
		// moo reveals "Run"-tagged renderers from the first piece and "RunD"-tagged renderers from
		// the second.
		if (moo && Fo1R && FwR) {
			
			count++;

if(count < w1)
{		
	audio.clip = connect;
			audio.Play();
			}
			t1 = ForJoin35.Mo1R.parent;
			Transform[] transform = ForJoin35.Ho1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.Ho1R.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;	
				}
			 transform = ForJoin35.HwR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.HwR.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "RunD")
					child.renderer.enabled = true;	
				}
					
			moo = false;
		}
		
		// bha shows "RunR" renderers on the first piece and "RunL" renderers on the second.
		if (bha && FhD && FgD) {
			
			count++;

if(count < w1)
{		
	audio.clip = connect;
			audio.Play();
			}
			t1 = ForJoin35.MhD.parent;
			Transform[] transform = ForJoin35.HhD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.HhD.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "RunR")
					child.renderer.enabled = true;	
				}
			transform = ForJoin35.HgD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.HgD.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "RunL")
					child.renderer.enabled = true;	
				}
					
			bha = false;
		}
		
		// cha shows "RunU" renderers on the first piece and "Run" renderers on the second.
		if (cha && Fh1D && Fh3D) {
			
			count++;

if(count < w1)
{		
	audio.clip = connect;
			audio.Play();
			}
			t1 = ForJoin35.Mh1D.parent;
			Transform[] transform = ForJoin35.Hh1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.Hh1D.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "RunU")
					child.renderer.enabled = true;	
				}
			transform = ForJoin35.Hh3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in transform)
				if (child.name != ForJoin35.Hh3D.transform.name) {
					child.DetachChildren ();
				child.parent = t1;
				if(child.tag == "Run")
					child.renderer.enabled = true;	
				}
					
			cha = false;
		}
		
		// The finish block, which runs once all groups are closed.
		if (!fla && !kat && !jaz && !moo && !bha && !cha && music) {
			
			// Pinch zoom is disabled so the camera stays at the size 12 set below.
			pinch = GetComponent<PinchZoom>();
			pinch.enabled=false;
			
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled=false;
			hcoin.renderer.enabled =false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
		
			audio.clip = success;
			audio.Play ();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;

			// Moves every descendant of t1 under mid and centers mid, the camera zoom and the
			// board.
			Transform[] transform = t1.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in transform)
					if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			mid.position = new Vector3 (0, 0, mid.position.z);
			this.camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool("on", true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// Same first-completion rule as the coin award in Update: dowork is raised only when
			// LevelCount is no higher than the current scene index.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			
			}
			
			FlurryManager.logEvent("Level " + lno);
			
			// Pushes the locally stored coin and hint counts to this user's row in UserDataTable.
			// The continuation runs off the main thread, so PlayerPrefs is read before it.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(task => {
				ParseObject userData = task.Result;
				userData["total_coin_count"] = totalCoins;
				userData["total_hint_used_count"] = totalHints;
				userData.SaveAsync();
			});


			
		}
}
	/// <summary>
	/// Recomputes the match flags for every open group. A flag is true only when the ForJoin35
	/// distance is below 0.6, the collider has the expected name, and its position equals the M
	/// transform's position exactly: y for R pieces, x for D pieces. The check is exact float
	/// equality, so it succeeds when both sides hold the same value, as after ObjEnded rounds a
	/// dropped piece to whole numbers. Flags of closed groups keep their last value.
	/// </summary>
	void JoiningFlag()
	{
		if (bha) {

			if (ForJoin35.DhD < 0.6f && ForJoin35.HhD.collider.name == "a") {
					if (ForJoin35.HhD.collider.transform.position.x == ForJoin35.MhD.position.x) {
						FhD = true;

					} else {
						FhD = false;
					}
				} else {
					FhD = false;
				}
				
				if (ForJoin35.DgD < 0.6f && ForJoin35.HgD.collider.name == "r") {
					if (ForJoin35.HgD.collider.transform.position.x == ForJoin35.MgD.position.x) {
						FgD = true;

					} else {
						FgD = false;
					}
				} 
				else {
						FgD = false;
					}
				

		}
		
		if (cha) {

			if (ForJoin35.Dh1D < 0.6f && ForJoin35.Hh1D.collider.name == "a3") {
					if (ForJoin35.Hh1D.collider.transform.position.x == ForJoin35.Mh1D.position.x) {
						Fh1D = true;

					} else {
						Fh1D = false;
					}
				} else {
					Fh1D = false;
				}
				
				if (ForJoin35.Dh3D < 0.6f && ForJoin35.Hh3D.collider.name == "a5") {
					if (ForJoin35.Hh3D.collider.transform.position.x == ForJoin35.Mh3D.position.x) {
						Fh3D = true;

					} else {
						Fh3D = false;
					}
				} 
				else {
						Fh3D = false;
					}
				

		}

		// fla needs all three pieces to match on y before Join will close it.
		if (fla) {

			if (ForJoin35.Dl1R < 0.6f && ForJoin35.Hl1R.collider.name == "a") {
					if (ForJoin35.Hl1R.collider.transform.position.y == ForJoin35.Ml1R.position.y) {
						Fl1R = true;

					} else {
						Fl1R = false;
					}
				} else {
					Fl1R = false;
				}
				if (ForJoin35.DmR < 0.6f && ForJoin35.HmR.collider.name == "e") {
					if (ForJoin35.HmR.collider.transform.position.y == ForJoin35.MmR.position.y) {
						FmR = true;

					} else {
						FmR = false;
					}
				} else {
						FmR = false;
					}
					
					if (ForJoin35.Dn1R < 0.6f && ForJoin35.Hn1R.collider.name == "c") {
					if (ForJoin35.Hn1R.collider.transform.position.y == ForJoin35.Mn1R.position.y) {
						Fn1R = true;

					} else {
						Fn1R = false;
					}

				} else {
						Fn1R = false;
					}
				

		}

		if (jaz) {

			if (ForJoin35.DjR < 0.6f && ForJoin35.HjR.collider.name == "a3") {
					if (ForJoin35.HjR.collider.transform.position.y == ForJoin35.MjR.position.y) {
						FjR = true;

					} else {
						FjR = false;
					}
				} else {
					FjR = false;
				}
				
				if (ForJoin35.DzR < 0.6f && ForJoin35.HzR.collider.name == "z1") {
					if (ForJoin35.HzR.collider.transform.position.y == ForJoin35.MzR.position.y) {
						FzR = true;

					} else {
						FzR = false;
					}
				} else {
						FzR = false;
					}
				

		}
		
			

		if (kat) {

			if (ForJoin35.DtR < 0.6f && ForJoin35.HtR.collider.name == "h2") {
					if (ForJoin35.HtR.collider.transform.position.y == ForJoin35.MtR.position.y) {
						FtR = true;

					} else {
						FtR = false;
					}
				} else {
					FtR = false;
				}
				

		}
		
		if (moo) {

			if (ForJoin35.Do1R < 0.6f && ForJoin35.Ho1R.collider.name == "o2") {
					if (ForJoin35.Ho1R.collider.transform.position.y == ForJoin35.Mo1R.position.y) {
						Fo1R = true;

					} else {
						Fo1R = false;
					}
				} else {
					Fo1R = false;
				}
				
				if (ForJoin35.DwR < 0.6f && ForJoin35.HwR.collider.name == "a4") {
					if (ForJoin35.HwR.collider.transform.position.y == ForJoin35.MwR.position.y) {
						FwR = true;

					} else {
						FwR = false;
					}
				} else {
						FwR = false;
					}
				

		}

	}
	
	
}

/*
 * Runs one drag-and-join puzzle level. A single touch raycasts into the scene and drags either a
 * piece, which is the parent of the hit collider, or the board, and the dragged object snaps to
 * whole units on release. Six frames after a release, Join has JoiningFlag recompute per-piece
 * alignment flags from the static values in ForJoin134, then merges every group whose pieces all
 * line up by moving their transforms under a shared parent. Five static flags, one per group,
 * record which groups are still open; when all are cleared the level ends with sound, particles
 * and a centered view, and 180 frames later the LevelComplete animator starts. The coin payout is
 * split across frames through soldavik_demo flags, and coin and hint totals are saved to a Parse
 * table.
 */
using UnityEngine;
using Parse;
public class MyTouch134 : MonoBehaviour {
	/// <summary>
	/// i is the index of the newest entry in pos, and j is the entry ObjEnded returns to; -1 means
	/// no entry yet. Both are reset when a touch begins on a piece.
	/// </summary>
	[HideInInspector]
	private int
	i = -1,
	j;
	
	/// <summary>
	/// One flag per group, true while that group is still unjoined. Start sets all five because
	/// static fields keep their values across scene loads. Join clears each flag once, and when all
	/// are false Update stops handling touches.
	/// </summary>
	public static bool
	inte,
	inv,
	ent,
	fer,
	ken;
	/// <summary>
	/// Per-piece alignment results, written only by JoiningFlag. The four ending in R belong to the
	/// inte group and compare y. The others compare x: two belong to inv, three to ent, and one
	/// each to fer and ken.
	/// </summary>
	private bool
	FnR,
	Fe2R,
	Fe4R,
	Ft3R,
	
	Fn1D,
	FlD,
	
	FtD,
	FsD,
	Fs1D,
	
	FrD,
	
	Fe6D;
	/// <summary>
	/// Drag history of a piece. Each time the piece reaches a new position while NewRay.flag is
	/// false, ObjMove increments i and stores the position there.
	/// </summary>
	[HideInInspector]
	private Vector3[]
	pos = new Vector3[5000];
	/// <summary>
	/// music is a one-shot guard so the level-end block in Join runs once; Start sets it true.
	/// </summary>
	[SerializeField]
	private bool
	music,
	isdown = false;
	
	/// <summary>
	/// scanPos is the piece position when the touch began, and offset keeps the grab point under
	/// the finger. screenPoint.z supplies the depth for later ScreenToWorldPoint calls, and TempPos
	/// is the last position recorded in pos.
	/// </summary>
	[HideInInspector]
	Vector3 
	scanPos,
	offset,
	screenPoint,
	TempPos,
	q,
	Border;
	[HideInInspector]
	float l;
	
	/// <summary>
	/// The transform being dragged, kept from the Began frame until Ended.
	/// </summary>
	private Transform t;
	/// <summary>
	/// Cleared as soon as two or more touches are down, and set again only when no touch remains,
	/// so a finger left over after a pinch cannot drag anything.
	/// </summary>
	private bool
	mov = true;
	
	private ParticleEmitter
	p,
	p1,
	p2,
	p3;
	private Transform
	level,
	plane;
	private PinchZoom pinch;
	/// <summary>
	/// Object hit on the last Began, or null if the ray hit nothing.
	/// </summary>
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the end-of-level frame count. work must be true for any touch to be handled, and
	/// it is cleared once the LevelComplete animation is triggered.
	/// </summary>
	public static bool over=false;
	public static bool work=false;
	int timer=0;
	[HideInInspector]
	private Animator light;
	/// <summary>
	/// All joined pieces are moved under mid when the level ends, and mid is then centered at x 0,
	/// y 0.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Index of the scene after the current one, the value written to LevelCount.
	/// </summary>
	public static int levelno=0;
	/// <summary>
	/// Groups joined so far. Each join adds one and plays the connect clip only while count is
	/// below w1. With five groups, joins one to four play it; the fifth makes count 5 and is
	/// followed by the success clip instead.
	/// </summary>
	int count=0;
	/// <summary>
	/// w arms a delayed Join after a touch ends, and wait counts the frames since then.
	/// </summary>
	int wait = 0;
	bool w=false;
	public AudioClip connect,success;
	GameObject back,hcoin,bulb,rajmudra;
	/// <summary>
	/// Build index of the loaded scene, printed in Start and used in the analytics event name.
	/// </summary>
	int lno;
	int w1=5;
	int coin;

	/// <summary>
	/// Looks up named scene objects, hides the end particle emitters and resets flags and counters
	/// for a fresh attempt. GameObject.Find returns null for an absent name, so the GetComponent
	/// calls need every one of these objects present.
	/// </summary>
	void Start () {
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find ("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		
		inte=inv=ent=fer=ken=true;
		FnR=Fe2R=Fe4R=Ft3R=Fn1D=FlD=FtD=FsD=Fs1D=FrD=Fe6D=false;
		
		music = true;
		
		lno = Application.loadedLevel;
		
		print (lno);
		// The emitters neither emit nor draw until the level-end block in Join turns them on.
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
		timer=0;
		// work is static and is left false after a finished level, so it has to be set again here.
		work=true;
	}
	
	// Update is called once per frame
	void Update () {
		// Paid out once per raise of incr_coin, which is cleared at the end. Example: in scene 7
		// with LevelCount 7, coins grow by 5 and LevelCount becomes 8; with LevelCount 8 or more,
		// only the flag is cleared.
		if (soldavik_demo.incr_coin == true) 
		{
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt ("LevelCount")<=Application.loadedLevel)
			{
					coin=coin+5;
					
					PlayerPrefs.SetInt ("LevelCount",levelno);
					PlayerPrefs.SetInt ("coins",coin);
					PlayerPrefs.Save ();
					level_select.go=true;
			}
			
			soldavik_demo.incr_coin=false;
			
		}
		// w is set on the frame a touch ends, after this check, so wait reaches 6 on the sixth
		// frame after release. Join runs then, and wait and w are reset.
		if (w) {
			wait++;
		}
	
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		if (over == true) 
		{
			timer++;
			
		}
		// After more than 180 counted frames, the LevelComplete animator is switched on and work
		// is cleared, which stops all touch handling.
		if (timer > 180) 
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int nooftouch = Input.touchCount;
		
		if (nooftouch == 0)
		{
			mov = true;
		}
		
		if (nooftouch >= 2)
			
		{
			mov = false;
		}
		
		// Nothing is dragged once every group has joined.
		if (inte == false && inv == false && ent == false && fer == false && ken == false) 
		{
			
		}
		
		else if (mov == true && work == true)
		{
			// Only single-touch input moves things. The phase blocks below are each checked
			// separately against the same touch.
			if (nooftouch == 1) 
			{
				Touch myTouch = Input.GetTouch(0);
				if( myTouch.phase == TouchPhase.Began )
				{
					// The object to drag is found by a physics raycast from the touch point.
					Ray ray =  Camera.main.ScreenPointToRay ((Vector3)myTouch.position);
					RaycastHit hit;
					g = null;
					if (Physics.Raycast (ray, out hit)) 
					{
						g = hit.collider.gameObject;
						// Hits on objects with these names never start a piece drag; Plane is
						// handled below as a board drag.
						if (g.name != "Plane" && g.name!="L" && g.name!="B"
						    && g.name!="U" && g.name!="R" && g.name!="levels"
						    && g.name != "next" && g.name != "replay" && g.name != "play") 
						{
							// The piece is the parent of the hit collider's object, and its drag
							// history is cleared.
							t=g.transform.parent;
							i=j=-1;
							print(t.name);
							// Parents with these names stay where they are: the position is
							// written back unchanged and ObjBegan is not called.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
							    || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else
							{
								// A held piece sits at z -2; ObjEnded later drops it to z -1.
								t.position = new Vector3(t.position.x, t.position.y,-2f);
								ObjBegan(t);
							}
						}
						// Touching the Plane drags its parent. ObjMove clamps that drag only when
						// the parent is named GameObject.
						if (g.name == "Plane")
						{
							t=g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				
				
				// The Moved, Stationary and Ended branches use g and t from the last Began. If
				// that touch missed every collider, g is null and they do nothing.
				if( g != null && myTouch.phase == TouchPhase.Moved)
				{
					// The same name filters as on Began are applied again each frame to the stored
					// g and t.
					if (g.name != "Plane" && g.name!="L" && g.name!="B" 
					    && g.name!="U" && g.name!="R" && g.name!="levels"
					    && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
						    || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y,-2f);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				// Stationary frames also call ObjMove, so the position is recomputed from the
				// touch on every held frame, not only when the finger moves.
				if( g != null && myTouch.phase == TouchPhase.Stationary)
				{
					if (g.name != "Plane" && g.name!="L" && g.name!="B"
					    && g.name!="U" && g.name!="R" && g.name!="levels"
					    && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
						    || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y,-2f);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						
						ObjMove(t);
					}
				}
				if( g != null && myTouch.phase == TouchPhase.Ended)
				{
					if (g.name != "Plane" && g.name!="L" && g.name!="B" 
					    && g.name!="U" && g.name!="R" && g.name!="levels"
					    && g.name != "next" && g.name != "replay" && g.name != "play") 
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question"
						    || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y,-2f);
							ObjEnded(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjEnded(t);
					}
					// Arms the delayed Join for any release whose Began hit something, including
					// hits on the excluded names.
					w=true;
				}
			}
			
			
			
		}
		
	}
	
	/// <summary>
	/// Records where the drag starts and the offset between the object and the touch at the
	/// object's screen depth. Example: an object at (3, 2) and a touch mapping to (2.5, 2.4) give
	/// offset (0.5, -0.4); a later touch at (4, 1) then places the object at (4.5, 0.6).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint ( scanPos );
		
		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3( 
		                                                               Input.GetTouch(0).position.x,
		                                                               Input.GetTouch(0).position.y,
		                                                               screenPoint.z));
		TempPos=t1.position;
		if (t1.name != "GameObject") 
		{
			
		}
		
	}
	
	/// <summary>
	/// Places the object at the touch's world point plus offset. The board, named GameObject, is
	/// clamped by camera zoom; other pieces move freely, log their path into pos and refresh the
	/// alignment flags.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3( Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		if (t1.name=="GameObject") {
			
			// Bands of this camera's orthographic size; the smaller the size, the wider the
			// allowed pan. Size 12.5 falls in the 12 to 13 band and clamps x and y to plus or
			// minus 3, while size 11.5 allows x plus or minus 3 and y plus or minus 4. At exactly
			// 14.4 only the second band matches. Above 15 or below 8 no band matches, so the board
			// does not move.
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				// In this band both limits are zero, which pins the board at x 0, y 0.
				if (curPosition.x > 0f) {
					curPosition.x = 0f;
				}
				if (curPosition.x < -0f) {
					curPosition.x = -0f;
				}
				if (curPosition.y > 0f) {
					curPosition.y = 0f;
				}
				if (curPosition.y < -0f) {
					curPosition.y = -0f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				if (curPosition.x > 1f) {
					curPosition.x = 1f;
				}
				if (curPosition.x < -1f) {
					curPosition.x = -1f;
				}
				if (curPosition.y > 1f) {
					curPosition.y = 1f;
				}
				if (curPosition.y < -1f) {
					curPosition.y = -1f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (curPosition.x > 2f) {
					curPosition.x = 2f;
				}
				if (curPosition.x < -2f) {
					curPosition.x = -2f;
				}
				if (curPosition.y > 2f) {
					curPosition.y = 2f;
				}
				if (curPosition.y < -2f) {
					curPosition.y = -2f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (curPosition.x > 3f) {
					curPosition.x = 3f;
				}
				if (curPosition.x < -3f) {
					curPosition.x = -3f;
				}
				if (curPosition.y > 3f) {
					curPosition.y = 3f;
				}
				if (curPosition.y < -3f) {
					curPosition.y = -3f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				if (curPosition.x > 3f) {
					curPosition.x = 3f;
				}
				if (curPosition.x < -3f) {
					curPosition.x = -3f;
				}
				if (curPosition.y > 4f) {
					curPosition.y = 4f;
				}
				if (curPosition.y < -4f) {
					curPosition.y = -4f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				if (curPosition.x > 4f) {
					curPosition.x = 4f;
				}
				if (curPosition.x < -4f) {
					curPosition.x = -4f;
				}
				if (curPosition.y > 5f) {
					curPosition.y = 5f;
				}
				if (curPosition.y < -5f) {
					curPosition.y = -5f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				if (curPosition.x > 4f) {
					curPosition.x = 4f;
				}
				if (curPosition.x < -4f) {
					curPosition.x = -4f;
				}
				if (curPosition.y > 6f) {
					curPosition.y = 6f;
				}
				if (curPosition.y < -6f) {
					curPosition.y = -6f;
				}
				t1.position=curPosition;
			}
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				if (curPosition.x > 5f) {
					curPosition.x = 5f;
				}
				if (curPosition.x < -5f) {
					curPosition.x = -5f;
				}
				if (curPosition.y > 7f) {
					curPosition.y = 7f;
				}
				if (curPosition.y < -7f) {
					curPosition.y = -7f;
				}
				t1.position=curPosition;
			}
		}
		
		else 
		{
			// Pieces follow the touch with no limits.
			t1.position=curPosition;
			
			// While NewRay.flag is false, each new distinct position is appended to pos and j
			// tracks the newest entry. While the flag is true, recording pauses, so j keeps the
			// last position logged before the flag turned true.
			if (NewRay.flag == false) 
			{
				if (i == -1)
				{
					i += 1;
					TempPos = t1.position;
					pos [i] = TempPos;
				}
				
				else
				{
					if (t1.position != TempPos) {
						i = i + 1;
						
						TempPos = t1.position;
						
						pos [i] = TempPos;
					}
				}
				
				j = i;
			}
			
			
			
			// Keeps the alignment flags current during the drag; Join recomputes them again before
			// using them.
			JoiningFlag();
		}
	}
	
	
	/// <summary>
	/// Snaps the released object. The board, and any piece dropped while NewRay.flag is false, is
	/// rounded to whole units; with the flag true, a piece is sent back along its recorded path.
	/// Pieces end at z -1, and NewRay.doray is cleared.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);
		
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(x,y,t1.position.z);
		}
		
		if (t1.name != "GameObject") 
		{
			// With the flag true, the piece first goes to the rounded last position logged before
			// the flag, or to TempPos if nothing was logged.
			if(NewRay.flag==true)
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
				t1.position = new Vector3(x,y,-2f);
			}
			
			
			// This block then steps back through pos. Example: j 5 becomes 3, placing the piece at
			// rounded pos[3]. j 1 passes pos[0] and becomes -1, and j 0 becomes -1 directly; both
			// end at scanPos, where the drag started.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=new Vector3(TempPos.x,TempPos.y,-1);
					
					NewRay.doray=false;
				}
				
				else
				{
					j--;
					
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f); 
					
					if(NewRay.flag==true)
					{
						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1);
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
				// Keeps the rounded x and y from above and drops the piece to z -1.
				t1.position=new Vector3(t1.position.x,t.position.y,-1);
				
				NewRay.doray=false;
			}
		}
	}
	/// <summary>
	/// Recomputes alignment, then merges each open group whose flags are all true. A merge detaches
	/// every transform under the group's listed ForJoin134 transforms from its children and
	/// reparents it directly under the parent of the group's M transform, which leaves the
	/// hierarchy flat. Objects with the checked tag get their renderers turned on, and the group's
	/// flag is cleared so it merges only once.
	/// </summary>
	void Join()
	{
		
		// par defaults to plane and is overwritten by each group joined in this call; the
		// level-end block gathers pieces from the last one.
		Transform par=plane;
		JoiningFlag();
		JoiningFlag();
		if (inte == true && FnR == true && Fe2R == true && Fe4R == true && Ft3R == true) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin134.MnR.parent;
			
			// GetComponentsInChildren includes the root itself, which the name check skips.
			// Because the array is built first, children detached inside the loop are still
			// visited and moved.
			Transform[] ts = ForJoin134.HnR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t1 in ts) {
				if (t1.name != ForJoin134.HnR.transform.name) {
					t1.DetachChildren ();
					t1.parent = par;
					if (t1.tag == "Run")
						t1.renderer.enabled = true;
				}
				
				
			}
			
			ts = ForJoin134.He2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t2 in ts) {
				if (t2.name != ForJoin134.He2R.transform.name) {
					t2.DetachChildren ();
					t2.parent = par;
					if (t2.tag == "Run")
						t2.renderer.enabled = true;
				}
				
				
			}
			ts = ForJoin134.He4R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in ts) {
				if (t3.name != ForJoin134.He4R.transform.name) {
					t3.DetachChildren ();
					t3.parent = par;
					if (t3.tag == "Run")
						t3.renderer.enabled = true;
				}
				
				
			}
			
			ts = ForJoin134.Ht3R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t4 in ts) {
				if (t4.name != ForJoin134.Ht3R.transform.name) {
					t4.DetachChildren ();
					t4.parent = par;
					// This piece's renderers are switched on by the tag RunR, not Run.
					if (t4.tag == "RunR")
						t4.renderer.enabled = true;
				}
				
				
			}
			inte = false;
			
		}
		if (inv == true && Fn1D == true && FlD == true) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin134.Mn1D.parent;
			
			Transform[] ts = ForJoin134.Hn1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t1 in ts) {
				if (t1.name != ForJoin134.Hn1D.transform.name) {
					t1.DetachChildren ();
					t1.parent = par;
					if (t1.tag == "Run")
						t1.renderer.enabled = true;
				}
				
				
			}
			
			ts = ForJoin134.HlD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t2 in ts) {
				if (t2.name != ForJoin134.HlD.transform.name) {
					t2.DetachChildren ();
					t2.parent = par;
					if (t2.tag == "Run")
						t2.renderer.enabled = true;
				}
				
				
			}
			
			inv = false;
		}
		if (ent == true && FtD == true && FsD == true && Fs1D == true) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin134.MtD.parent;
			
			Transform[] ts = ForJoin134.HtD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t1 in ts) {
				if (t1.name != ForJoin134.HtD.transform.name) {
					t1.DetachChildren ();
					t1.parent = par;
					if (t1.tag == "Run")
						t1.renderer.enabled = true;
				}
				
				
			}
			
			ts = ForJoin134.HsD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t2 in ts) {
				if (t2.name != ForJoin134.HsD.transform.name) {
					t2.DetachChildren ();
					t2.parent = par;
					if (t2.tag == "Run")
						t2.renderer.enabled = true;
				}
				
				
			}
			ts = ForJoin134.Hs1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t3 in ts) {
				if (t3.name != ForJoin134.Hs1D.transform.name) {
					t3.DetachChildren ();
					t3.parent = par;
					if (t3.tag == "Run")
						t3.renderer.enabled = true;
				}
				
				
			}
			
			ent = false;
		}
		if (fer == true && FrD == true) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin134.MrD.parent;
			
			Transform[] ts = ForJoin134.HrD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t1 in ts) {
				if (t1.name != ForJoin134.HrD.transform.name) {
					t1.DetachChildren ();
					t1.parent = par;
					if (t1.tag == "Run")
						t1.renderer.enabled = true;
				}
				
				
			}
			
			fer = false;
		}
		
		if (ken == true && Fe6D == true) {
			count++;
			if(count<w1)
			{
				audio.clip=connect;
				audio.Play();
			}
			par = ForJoin134.Me6D.parent;
			
			Transform[] ts = ForJoin134.He6D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform t1 in ts) {
				if (t1.name != ForJoin134.He6D.transform.name) {
					t1.DetachChildren ();
					t1.parent = par;
					if (t1.tag == "Run")
						t1.renderer.enabled = true;
				}
				
				
			}
			
			ken = false;
		}
		// Runs in the same call that clears the last open group, since music is still true then
		// and is cleared here.
		if (inte == false && inv == false && ent == false && fer == false && ken == false && music == true) {
			pinch = GetComponent<PinchZoom>();
			pinch.enabled=false;
			music= false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled = false;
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
			p2.enabled = true;
			p2.renderer.enabled=true;
			p3.enabled = true;
			p3.renderer.enabled=true;
			
			
			// Everything under par, par itself included unless it shares mid's name, is flattened
			// under mid. mid is then centered along with the board, and the zoom is reset to 12.
			Transform[] ts = par.transform.GetComponentsInChildren<Transform> ();
			
			foreach (Transform t1 in ts) {
				if (t1.name != mid.name) {
					t1.DetachChildren ();
					t1.parent = mid;
				}
				
				
			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame countdown in Update.
			over = true;
			levelno=Application.loadedLevel+1;
			// Coins are not added here. Setting soldavik_demo.dowork lets other code raise
			// soldavik_demo.incr_coin, and Update then pays out. It pays only when LevelCount has not
			// passed this scene, so replaying a cleared level awards nothing.
			if(PlayerPrefs.GetInt ("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			
			FlurryManager.logEvent("Level "+lno);
			
			// Coin and hint totals are read from PlayerPrefs before the asynchronous query, so the
			// continuation touches only the Parse object. The coin value saved is the one before
			// the payout that Update makes later.
			var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			int savedCoins = PlayerPrefs.GetInt("coins");
			int savedHints = PlayerPrefs.GetInt("total_hint_used_count");
			
			// Saves into the first row whose user_name matches the logged-in user.
			query.FirstAsync ().ContinueWith (t => {
				ParseObject o=t.Result;
					o["total_coin_count"] = savedCoins;
					o["total_hint_used_count"] = savedHints;
					
					o.SaveAsync ();
				
			});
		}
	}
	/// <summary>
	/// Sets the piece flags of each open group. A flag is true only when the matching ForJoin134
	/// distance is below 0.6, the listed transform's collider has the expected name, and its x (y
	/// for the inte group) exactly equals that of the matching M transform. Otherwise the flag is
	/// set false, so moving a piece away undoes it, and flags of joined groups are no longer
	/// updated. Exact equality can hold because ObjEnded leaves pieces on whole-number coordinates.
	/// </summary>
	void JoiningFlag()
	{
		if (inv == true) 
		{
			if (ForJoin134.Dn1D < 0.6f && ForJoin134.Hn1D.collider.name == "v") 
			{
				if (ForJoin134.Hn1D.collider.transform.position.x == ForJoin134.Mn1D.position.x) {
					Fn1D = true;
				} 
				else 
				{
					Fn1D = false;
				}
			} 
			else 
			{
				Fn1D = false;
			}
			
			if (ForJoin134.DlD < 0.6f && ForJoin134.HlD.collider.name == "v1") 
			{
				if (ForJoin134.HlD.collider.transform.position.x == ForJoin134.MlD.position.x) {
					FlD = true;
				} 
				else 
				{
					FlD = false;
				}
			} 
			else 
			{
				FlD = false;
			}
		}
		
		if (ent == true) 
		{
			
			if (ForJoin134.DtD < 0.6f && ForJoin134.HtD.collider.name == "h") 
			{
				if (ForJoin134.HtD.collider.transform.position.x == ForJoin134.MtD.position.x) {
					FtD = true;
				} 
				else 
				{
					FtD = false;
				}
			} 
			else 
			{
				FtD = false;
			}	
			if (ForJoin134.DsD < 0.6f && ForJoin134.HsD.collider.name == "i1") 
			{
				if (ForJoin134.HsD.collider.transform.position.x == ForJoin134.MsD.position.x) {
					FsD = true;
				} 
				else 
				{
					FsD = false;
				}
			} 
			else 
			{
				FsD = false;
			}	
			
			if (ForJoin134.Ds1D < 0.6f && ForJoin134.Hs1D.collider.name == "t1") 
			{
				if (ForJoin134.Hs1D.collider.transform.position.x == ForJoin134.Ms1D.position.x) {
					Fs1D = true;
				} 
				else 
				{
					Fs1D = false;
				}
			} 
			else 
			{
				Fs1D = false;
			}
		}
		
		
		if (fer == true) 
		{
			
			if (ForJoin134.DrD < 0.6f &&ForJoin134.HrD.collider.name == "v2") 
			{
				if (ForJoin134.HrD.collider.transform.position.x == ForJoin134.MrD.position.x) {
					FrD = true;
				} 
				else 
				{
					FrD = false;
				}
			} 
			else 
			{
				FrD = false;
			}
		}
		
		if (ken == true) 
		{
			
			if (ForJoin134.De6D < 0.6f &&ForJoin134.He6D.collider.name == "e7") 
			{
				if (ForJoin134.He6D.collider.transform.position.x == ForJoin134.Me6D.position.x) {
					Fe6D = true;
				} 
				else 
				{
					Fe6D = false;
				}
			} 
			else 
			{
				Fe6D = false;
			}
		}
		
		if (inte == true) 
		{
			if (ForJoin134.DnR < 0.6f &&ForJoin134.HnR.collider.name == "t") 
			{
				if (ForJoin134.HnR.collider.transform.position.y == ForJoin134.MnR.position.y) {
					FnR = true;
				} 
				else 
				{
					FnR = false;
				}
			} 
			else 
			{
				FnR = false;
			}
			if (ForJoin134.De2R < 0.6f &&ForJoin134.He2R.collider.name == "r") 
			{
				if (ForJoin134.He2R.collider.transform.position.y == ForJoin134.Me2R.position.y) {
					Fe2R = true;
				} 
				else 
				{
					Fe2R = false;
				}
			} 
			else 
			{
				Fe2R = false;
			}
			if (ForJoin134.De4R < 0.6f &&ForJoin134.He4R.collider.name == "s2") 
			{
				if (ForJoin134.He4R.collider.transform.position.y == ForJoin134.Me4R.position.y) {
					Fe4R = true;
				} 
				else 
				{
					Fe4R = false;
				}
			} 
			else 
			{
				Fe4R = false;
			}
			// This piece expects the collider name e7, the same name the ken group checks.
			if (ForJoin134.Dt3R < 0.6f &&ForJoin134.Ht3R.collider.name == "e7") 
			{
				if (ForJoin134.Ht3R.collider.transform.position.y == ForJoin134.Mt3R.position.y) {
					Ft3R = true;
				} 
				else 
				{
					Ft3R = false;
				}
			} 
			else 
			{
				Ft3R = false;
			}
		}
	}
	
}

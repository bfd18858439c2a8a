/*
 * Drives one puzzle level by touch. A single finger either drags a piece's parent or pans the
 * board ("GameObject"), and two or more fingers block dragging. When a touch ends, the piece snaps
 * to whole units, and six Updates later Join runs. Join calls JoiningFlag, which reads ForJoin190
 * distances and colliders to set one alignment flag per target, then merges every group whose
 * flags all hold into its target's hierarchy. Once all six static group flags are cleared, it
 * plays the win effects, grants progress through soldavik_demo, pushes totals to a Parse row, and
 * shows LevelComplete after a further 180 frames.
 */
using UnityEngine;
using Parse;

public class MyTouch190 : MonoBehaviour
{
	/// <summary>
	/// One flag per piece group, true until Join merges that group; they are public static, so
	/// other scripts can see whether a group is still loose.
	/// </summary>
	public static bool inva, rom, ind, per, may, egy;
	/// <summary>
	/// Alignment flags written only by JoiningFlag and read by Join; each is reset to false
	/// whenever its test fails, so moving a piece away clears it.
	/// </summary>
	private bool FnR, Fs1R, Fa1R, Fl1R, Fm1R, FnD, FeD, Fs1D, Fa1D, Fy1D, Fi3D;
	
	/// <summary>
	/// Indices into pos for the current drag: i is the last written slot and j the slot ObjEnded
	/// steps back from; both are reset to -1 at each Began that hits a piece.
	/// </summary>
	int i = -1, j;
	/// <summary>
	/// Guards the completion block in Join so it runs once, even though Join keeps being called
	/// after every release.
	/// </summary>
	bool music;
	bool isdown;
	
	/// <summary>
	/// The connect sound plays only while count is below this, i.e. for the first seven joins.
	/// </summary>
	private int w1 = 8;
	private Vector3 scanPos;
	private Vector3 offset;
	private Vector3 screenPoint;
	/// <summary>
	/// Drag history of distinct piece positions, filled in ObjMove only while NewRay.flag is clear.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];
	private Vector3 TempPos, q;
	private Vector3 Border;
	private float l;
	private Transform t;
	private bool mov;
	private ParticleEmitter p, p1, p2,p3;
	private Transform level, plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame timer in Update; work goes false once LevelComplete is shown and stops
	/// all touch handling.
	/// </summary>
	public static bool over,work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	private int count;
	/// <summary>
	/// wait counts frames after a release while w is set, delaying Join.
	/// </summary>
	private int wait;
	private bool w;
	public AudioClip connect, success;
	private GameObject back, hcoin,bulb,rajmudra;
	private int lno;
	private int coin;
	/// <summary>
	/// Caches scene objects by name; GameObject.Find returns null for a missing name, so each of
	/// these must exist or the GetComponent calls throw.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();		
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Every group starts unjoined and every alignment flag cleared, so Join cannot fire before
		// JoiningFlag has run.
		egy = may = per = ind = rom = inva = true;
		FnR = Fs1R = Fa1R = Fl1R = Fm1R = FnD = FeD = Fs1D = Fa1D = Fy1D = Fi3D =false;
		music = true;
		
		lno = Application.loadedLevel;
		
		print(lno);
		// The four end-of-level emitters stay off and invisible until Join turns them on at
		// completion.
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
		light.SetBool ("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update()
	{
		
		
		// Runs once per incr_coin signal. For example, on level 3 with LevelCount 3 it adds 5
		// coins and sets LevelCount to 4; replaying level 3 later finds 4 > 3 and adds nothing.
		// The signal is cleared either way.
		if (soldavik_demo.incr_coin) {
			        levelno = Application.loadedLevel+1;
					coin = PlayerPrefs.GetInt("coins");
					if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
					coin = coin+5;
					PlayerPrefs.SetInt("LevelCount",levelno);
					PlayerPrefs.SetInt("coins",coin);
					PlayerPrefs.Save();
					level_select.go = true;
					}
					soldavik_demo.incr_coin = false;
			}	
		
		// A release sets w. Since this check runs before the touch code, the release frame itself
		// does not count, and Join fires on the sixth Update after it, when wait reaches 6.
		if (w) {
			wait++;}
		if(wait>5)
		{
			Join();
			wait = 0;
			w = false;
		}
	 		// over is set by Join at completion; after more than 180 counted frames the panel
	 		// animates in and work blocks further dragging.
	 		if(over){
			timer++;
		}
		if(timer>180){
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
	
		// No fingers re-enables dragging, and two or more disable it. Going from two fingers down
		// to one keeps it disabled until every finger has lifted.
		int t1 = Input.touchCount;
		if(t1 == 0){
			mov = true;
		}
		if(t1 >=2){
			mov = false;
		}
		// Input is handled only while at least one group is still unjoined.
		if (inva || rom || ind || per || may || egy)
		{
			if(mov==true){
			if(work){
			if(t1 == 1)
			{
				Touch touch = Input.GetTouch(0);
				if(touch.phase == TouchPhase.Began)
				{
					
					Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					RaycastHit hit;
					g =null;
					if (Physics.Raycast(ray, out hit))//False when no collider touched
					{
						g =hit.collider.gameObject;
						// Board edges, menu buttons and "Plane" are never dragged as pieces;
						// "Plane" is handled separately below.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						t =  g.transform.parent;
						i=j=-1;
						print(t.name);
						// Parents with these names are UI; assigning their own position leaves
						// them in place. Any other parent is pulled forward to z = -2 and starts a
						// drag.
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2.0f);
							ObjBegan(t);
						}
						}
						// Touching "Plane" drags its parent, which ObjMove treats as the board
						// when it is named "GameObject".
						if(g.name == "Plane")
						{
							t =  g.transform.parent;
							ObjBegan(t);
						}
					}
				}
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					// g is set on each Began touch, to null when it hits no collider; a Moved
					// touch then does nothing.
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x, t.position.y, -2.0f);
						ObjMove(t);
					}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				// Stationary is handled like Moved, so the piece keeps being placed at the finger
				// plus offset while the finger rests.
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x, t.position.y, -2.0f);
						ObjMove(t);
					}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
				}
				// Release snaps the piece. w is set only when the Began touch hit a collider,
				// which schedules Join.
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x, t.position.y, -2.0f);
						ObjEnded(t);
					}
					}
					if(g.name == "Plane")
					{
						ObjEnded(t);
					}
					w = true;
				}
			}
			}
			}
	
		}
	}
	/// <summary>
	/// Records the piece's start position, its screen depth and the offset between it and the
	/// finger's world point, so the piece keeps that offset during the drag instead of jumping
	/// under the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}
	/// <summary>
	/// Moves the touched transform to the finger's world point plus the stored offset. The board is
	/// clamped by zoom level, while pieces move freely and log their path.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
			// The clamp shrinks as the orthographic size grows. For example, size 12.5 allows ±3
			// on both axes, size 10.5 allows x ±4 and y ±5, and above 14.4 the board is pinned at
			// 0. Below 8 or above 15 no band matches and the board does not move.
			if(t1.name == "GameObject"){
			
			if(camera.orthographicSize > 14.4 && camera.orthographicSize <=15.0f){
				if(curPosition.x > 0.0f)
				{curPosition.x = 0.0f;}
				if(curPosition.x < -0.0f)
				{curPosition.x = -0.0f;}
				if(curPosition.y > 0.0f)
				{curPosition.y = 0.0f;}
				if(curPosition.y <-0.0f)
				{curPosition.y = -0.0f;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 14.0f && camera.orthographicSize <= 14.4){
				if(curPosition.x > 1.0f)
				{curPosition.x = 1.0f;}
				if(curPosition.x < -1.0f)
				{curPosition.x = -1.0f;}
				if(curPosition.y > 1.0f)
				{curPosition.y = 1.0f;}
				if(curPosition.y <-1.0f)
				{curPosition.y = -1.0f;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 13.0f && camera.orthographicSize < 14.0f){
				if(curPosition.x > 2.0f)
				{curPosition.x = 2.0f;}
				if(curPosition.x < -2.0f)
				{curPosition.x = -2.0f;}
				if(curPosition.y > 2.0f)
				{curPosition.y = 2.0f;}
				if(curPosition.y <-2.0f)
				{curPosition.y = -2.0f;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12.0f && camera.orthographicSize < 13.0f){
				if(curPosition.x > 3.0f)
				{curPosition.x = 3.0f;}
				if(curPosition.x < -3.0f)
				{curPosition.x = -3.0f;}
				if(curPosition.y > 3.0f)
				{curPosition.y = 3.0f;}
				if(curPosition.y <-3.0f)
				{curPosition.y = -3.0f;}
				t1.position = curPosition;
			}
						if(camera.orthographicSize >= 11.0f && camera.orthographicSize < 12.0f){
				if(curPosition.x > 3.0f)
				{curPosition.x = 3.0f;}
				if(curPosition.x < -3.0f)
				{curPosition.x = -3.0f;}
				if(curPosition.y > 4.0f)
				{curPosition.y = 4.0f;}
				if(curPosition.y <-4.0f)
				{curPosition.y = -4.0f;}
				t1.position = curPosition;
			}
						if(camera.orthographicSize >= 10.0f && camera.orthographicSize < 11.0f){
				if(curPosition.x > 4.0f)
				{curPosition.x = 4.0f;}
				if(curPosition.x < -4.0f)
				{curPosition.x = -4.0f;}
				if(curPosition.y > 5.0f)
				{curPosition.y = 5.0f;}
				if(curPosition.y <-5.0f)
				{curPosition.y = -5.0f;}
				t1.position = curPosition;
			}
						if(camera.orthographicSize >= 9.0f && camera.orthographicSize < 10.0f){
				if(curPosition.x > 4.0f)
				{curPosition.x = 4.0f;}
				if(curPosition.x < -4.0f)
				{curPosition.x = -4.0f;}
				if(curPosition.y > 6.0f)
				{curPosition.y = 6.0f;}
				if(curPosition.y <-6.0f)
				{curPosition.y = -6.0f;}
				t1.position = curPosition;
			}
						if(camera.orthographicSize >= 8.0f && camera.orthographicSize < 9.0f){
				if(curPosition.x > 5.0f)
				{curPosition.x = 5.0f;}
				if(curPosition.x < -5.0f)
				{curPosition.x = -5.0f;}
				if(curPosition.y > 7.0f)
				{curPosition.y = 7.0f;}
				if(curPosition.y <-7.0f)
				{curPosition.y = -7.0f;}
				t1.position = curPosition;
			}
						
			}else{
		// Pieces follow the finger without limits.
		if(t1.name != "GameObject")
		{
		t1.position = curPosition;
			// While NewRay.flag is clear, each new distinct position is appended to pos, and j
			// follows i so ObjEnded can retreat from the last one. Positions recorded while the
			// flag is set are skipped.
			if(!NewRay.flag)
			{
				if(i==-1){
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// Alignment is re-evaluated on every move, so the flags track the piece live.
			JoiningFlag();
		}
	}
			
	}
	/// <summary>
	/// Snaps to whole units by rounding x and y. For example, (2.4, -0.6) becomes (2, -1).
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float pn1 = Mathf.Round(t1.position.x);
		float pn2 = Mathf.Round(t1.position.y);
		if(t1.name == "GameObject")
			t1.position = new Vector3(pn1,pn2,t1.position.z);
		if(t1.name != "GameObject")
		{
			// If NewRay.flag is set at release, the piece goes to the last logged position,
			// rounded, or to TempPos if nothing was logged. Otherwise it goes to its own rounded
			// position.
			if(NewRay.flag)
			{
				if(j==-1)
					t1.position = TempPos;
				else 
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2.0f);
			}
			else
				t1.position = new Vector3(pn1,pn2,-2.0f);
			// The second pass settles the piece at z = -1 and clears NewRay.doray. If the flag is
			// still set, it retreats through the history as the comment below describes.
			if(NewRay.flag)
			{
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1.0f);
					NewRay.doray = false;
				}
				else
				{
					 // Steps back through the drag history, up to two entries, to find a spot that
					 // is not flagged. When j reaches -1, the piece goes back to where the drag began.
					 j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
					if(NewRay.flag)
					{
						if(j==-1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1.0f);
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1.0f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1.0f);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				t1.position = new Vector3(t1.position.x,t.position.y,-1.0f);
				NewRay.doray = false;
			}
		}
	}
	/// <summary>
	/// Merges groups whose alignment flags all hold. It runs only from Update, six frames after a
	/// release.
	/// </summary>
	void Join()
	{
		Transform t2 = plane;
		// Flags are refreshed twice in a row before any group is tested.
		JoiningFlag();
		JoiningFlag();
		// Each merge moves every descendant of the source piece (GetComponentsInChildren also
		// returns the root, hence the name check) under the target's parent. It detaches each
		// one's children first, so transforms are moved one by one, and makes the ones tagged
		// "Run" visible.
		if(inva && FnR && Fs1R && Fa1R && Fl1R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			t2 = ForJoin190.MnR.parent;
			Transform[] child = ForJoin190.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.HnR.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			child = ForJoin190.Hs1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Hs1R.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			child = ForJoin190.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Ha1R.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			child = ForJoin190.Hl1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Hl1R.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			// Clearing the group flag stops this group from being merged again and stops
			// JoiningFlag from touching its flags.
			inva = false;
		}
		if(rom && Fm1R)
		{
			count++;
			if(count <w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			t2 = ForJoin190.Mm1R.parent;
			Transform[] child = ForJoin190.Hm1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Hm1R.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					// This group reveals children tagged "RunR" rather than "Run".
					if(t.tag == "RunR")
					{
						t.renderer.enabled = true;
					}
				}
			}
			
			rom = false;
		}
		if(ind && FnD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			t2 = ForJoin190.MnD.parent;
			Transform[] child = ForJoin190.HnD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.HnD.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			ind = false;
		}
		if(per && FeD && Fs1D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			t2 = ForJoin190.MeD.parent;
			Transform[] child = ForJoin190.HeD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.HeD.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					// Only the source piece of this group reveals "RunD"; the second piece reveals
					// "Run".
					if(t.tag == "RunD")
					{
						t.renderer.enabled = true;
					}
				}
			}
			child = ForJoin190.Hs1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Hs1D.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			per = false;
		}
		if(may && Fa1D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			t2 = ForJoin190.Ma1D.parent;
			Transform[] child = ForJoin190.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Ha1D.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			may = false;
		}
		if(egy && Fy1D && Fi3D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			t2 = ForJoin190.My1D.parent;
			Transform[] child = ForJoin190.Hy1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Hy1D.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			child = ForJoin190.Hi3D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != ForJoin190.Hi3D.transform.name)
				{
					t.DetachChildren();
					t.parent = t2;
					if(t.tag == "Run")
					{
						t.renderer.enabled = true;
					}
				}
			}
			egy = false;
		}
		
		// t2 here is the parent used by the last group merged in this call. Because every flag
		// starts true and music stays true until this block, it runs in the same call that clears
		// the last group.
		if(!inva && !rom && !ind && !per && !may && !egy && music)
		{
			// Locks the finished view: it turns off zoom, the back button, the coin and hint items
			// and BackClick, then plays success and starts the four emitters.
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent<BackClick>().enabled = false;
			audio.clip = success;
			audio.Play();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			// Everything under t2 except mid itself is moved under mid, which is then centred
			// together with the board at zoom 12.
			Transform[] child = t2.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in child)
			{
				if(t.name != mid.name)
				{
					t.DetachChildren();
					t.parent = mid;
				}
			}
			mid.position = new Vector3(0, 0, mid.position.z);
			camera.orthographicSize = 12.0f;
			plane.position = new Vector3(0, 0, plane.position.z);
			light.SetBool("on",true);
			// over starts the 180-frame countdown in Update that shows LevelComplete.
			over = true;
		levelno= Application.loadedLevel+1;
			// Only sets soldavik_demo.dowork here; the coins themselves are added in Update once
			// soldavik_demo.incr_coin is set.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel){
			soldavik_demo.dowork = true;
			}
			// The event name is built from the scene index stored in Start.
			FlurryManager.logEvent("Level " + lno);
			// Looks up the current user's row in UserDataTable by user name. The coin and hint
			// totals are read before the async call, so the continuation writes the captured ints
			// to the row and saves it.
			var query = ParseObject .GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser .CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t => {
			ParseObject x = t.Result;
			x["total_coin_count"] = totalCoins;
			x["total_hint_used_count"] = totalHints;
			x.SaveAsync();
			});
			
			
			
		}
	}
	
	/// <summary>
	/// Recomputes alignment flags for groups that are still unjoined. A flag is true only when
	/// ForJoin190's distance is under 0.6, the hit collider has the expected name, and the
	/// collider's coordinate exactly equals the target's. The check uses x for the "D" flags and y
	/// for the "R" flags.
	/// </summary>
	void JoiningFlag()
	{
		if(ind)
		{
			if(ForJoin190.DnD < 0.6 && ForJoin190.HnD.collider.name == "d")
			{
				// The comparison is an exact float equality; ObjEnded rounds dragged pieces to
				// whole units before Join runs.
				if(ForJoin190.HnD.collider.transform.position.x == ForJoin190.MnD.position.x)
					FnD = true;
				else
					FnD = false;
			}
			else
				FnD = false;
		}
			// Both flags are needed for this group to merge.
			if(per)
			{
				if(ForJoin190.DeD < 0.6 && ForJoin190.HeD.collider.name == "r")
				{
					if(ForJoin190.HeD.collider.transform.position.x == ForJoin190.MeD.position.x)
						FeD = true;
					else
						FeD = false;
				}
				else
					FeD = false;
				if(ForJoin190.Ds1D < 0.6 && ForJoin190.Hs1D.collider.name == "i2")
				{
					if(ForJoin190.Hs1D.collider.transform.position.x == ForJoin190.Ms1D.position.x)
						Fs1D = true;
					else
						Fs1D = false;
				}
				else
					Fs1D = false;
			}
			if(may)
			{
				if(ForJoin190.Da1D < 0.6 && ForJoin190.Ha1D.collider.name == "y")
				{
					if(ForJoin190.Ha1D.collider.transform.position.x == ForJoin190.Ma1D.position.x)
						Fa1D = true;
					else
						Fa1D = false;
				}
				else
					Fa1D = false;
			}
			// Both flags are needed for this group to merge.
			if(egy)
			{
				if(ForJoin190.Dy1D < 0.6 && ForJoin190.Hy1D.collider.name == "p1")
			{
				if(ForJoin190.Hy1D.collider.transform.position.x == ForJoin190.My1D.position.x)
					Fy1D = true;
				else
					Fy1D = false;
			}
			else
				Fy1D = false;
			if(ForJoin190.Di3D < 0.6 && ForJoin190.Hi3D.collider.name == "a3")
			{
				if(ForJoin190.Hi3D.collider.transform.position.x == ForJoin190.Mi3D.position.x)
					Fi3D = true;
				else
					Fi3D = false;
			}
			else
				Fi3D = false;
			}
			// All four flags are needed for this group to merge, and each is tested on y.
			if(inva)
			{
				if(ForJoin190.DnR < 0.6 && ForJoin190.HnR.collider.name == "d1")
			{
				if(ForJoin190.HnR.collider.transform.position.y == ForJoin190.MnR.position.y)
					FnR = true;
				else
					FnR = false;
			}
			else
				FnR = false;
			if(ForJoin190.Ds1R < 0.6 && ForJoin190.Hs1R.collider.name == "v")
			{
				if(ForJoin190.Hs1R.collider.transform.position.y == ForJoin190.Ms1R.position.y)
					Fs1R = true;
				else
					Fs1R = false;
			}
			else
				Fs1R = false;
			if(ForJoin190.Da1R < 0.6 && ForJoin190.Ha1R.collider.name == "l")
			{
				if(ForJoin190.Ha1R.collider.transform.position.y == ForJoin190.Ma1R.position.y)
					Fa1R = true;
				else
					Fa1R = false;
			}
			else
				Fa1R = false;
			if(ForJoin190.Dl1R < 0.6 && ForJoin190.Hl1R.collider.name == "e2")
			{
				if(ForJoin190.Hl1R.collider.transform.position.y == ForJoin190.Ml1R.position.y)
					Fl1R = true;
				else
					Fl1R = false;
			}
			else
				Fl1R = false;
			}
			// This group's single flag is tested on y, with the collider name "a3", the same name
			// used in the group above.
			if(rom)
			{
				if(ForJoin190.Dm1R < 0.6 && ForJoin190.Hm1R.collider.name == "a3")
			{
				if(ForJoin190.Hm1R.collider.transform.position.y == ForJoin190.Mm1R.position.y)
					Fm1R = true;
				else
					Fm1R = false;
			}
			else
				Fm1R = false;
			}
	}
}

/*
 * Lets the player drag puzzle pieces and pan a camera frame with one finger, and joins pieces that
 * are lined up with their targets. A touch picks the parent of whatever it hits and moves it
 * through ObjBegan, ObjMove and ObjEnded. ObjEnded snaps the piece to whole units or steps it back
 * along its recorded drag. Releasing a touch sets w, and six frames later Update calls Join. Join
 * reads link data from ForJoin140 through JoiningFlag, merges each of the eight groups once its
 * links line up, and after the last group runs the level-complete effects, saves coins and
 * progress to PlayerPrefs, and updates the user's Parse row.
 */
using UnityEngine;
using Parse;

public class MyTouch140 : MonoBehaviour
{
	/// <summary>
	/// Eight group flags, each true until Join merges that group. While any is true, touches are
	/// handled. Once all are false, Update ignores input and Join runs its completion block. They
	/// are static, so other scripts can read them, and Start sets them all back to true.
	/// </summary>
	public static bool rad, neu, numb, she, mas, vale, pro, nuc;
	/// <summary>
	/// Link flags that JoiningFlag recomputes on each call. Names ending in R are tested on y
	/// alignment and names ending in D on x alignment. Join merges a group only when every link
	/// flag belonging to it is true.
	/// </summary>
	bool FaR, FiR, FtR, Fn1R, Ft2R, FhR, Fe3R, FuR, FbR, FaD, Fa1D, FeD, Fr2D, FoD, Fc1D;
	int j;
	bool music;
	bool isdown;
	/// <summary>
	/// scanPos is the dragged transform's position when the touch began. offset is the gap between
	/// that position and the touch's world point, so the object keeps its grab point. screenPoint
	/// keeps the depth for the screen-to-world calls. TempPos is the last position stored in pos.
	/// </summary>
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	public static bool over;
	public static bool work;
	/// <summary>
	/// Index of the last entry written to pos during the current drag, with -1 meaning none. Each
	/// new touch resets it to -1. ObjMove copies it into j, and ObjEnded walks j back.
	/// </summary>
	int i = -1;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far. The connect sound plays only while count stays
	/// below w1, which is 8.
	/// </summary>
	int w1 = 8,count;
	/// <summary>
	/// Drag history of piece positions, one entry per changed position while NewRay.flag is false.
	/// i advances into its 5000 slots.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	public AudioClip connect;
	public AudioClip success;
	/// <summary>
	/// wait counts frames while w is set, and w is set when a touch ends.
	/// </summary>
	int wait;
	bool w;
	GameObject back, hcoin,bulb,rajmudra;
	int lno;
	int coin;

	// Use this for initialization
	void Start ()
	{
		// Scene objects are found by name once. GameObject.Find returns null for a name it cannot
		// find, and a later use of that reference would then throw.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// Static fields keep their values across scene loads, so each level starts with every
		// group unjoined and no link ready.
		rad=neu=numb=she=mas=vale=pro=nuc=true;
		FaR=FiR=FtR=Fn1R=Ft2R=FhR=Fe3R=FuR=FbR=FaD=Fa1D=FeD=Fr2D=FoD=Fc1D=false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// The four end-of-level particle emitters stay hidden and stopped until Join's completion
		// block turns them on.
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
		// over starts the countdown to the LevelComplete panel, and work must be true for touches
		// to be handled.
		over = false;
		timer = 0;
		work = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// Raised by soldavik_demo. LevelCount holds the next level to unlock, so the reward is
		// paid only the first time. Example: on scene 3 with LevelCount 3, coins rise by 5 and
		// LevelCount becomes 4; a replay of scene 3 then sees 4 > 3 and pays nothing. The flag is
		// cleared either way.
		if (soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// The release frame sets w. The following frames count wait up to 6, so Join runs in the
		// sixth Update after the finger lifts. Then both counters are cleared.
		if (w)
		{
			wait++;
		}
		if (wait>5)
		{
			Join();
			wait = 0;
			w = false;
		}
		// After completion, over counts frames. Past 180 frames, touches stop and the
		// LevelComplete animator is switched on.
		if (over)
		{
			timer++;
		}
		if (timer>180)
		{
			over = false;			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		// A second finger, for example during a pinch, blocks dragging until every finger has
		// lifted. This way a pinch never turns into a drag.
		int touch = Input.touchCount;
		if (touch == 0)
			mov = true;
		if (touch >= 2)
			mov = false;
		if (rad == false && neu == false && numb == false && she == false && mas == false && vale == false && pro == false && nuc == false)
		{
		}
		else if (mov == true && work && touch == 1)
		{
			Touch mytouch = Input.GetTouch (0);
			// g is chosen only on Began and stays the target for the rest of the gesture. If the
			// ray hits nothing it stays null, and the later phases do nothing.
			if (mytouch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(mytouch.position);
				RaycastHit hit;
				
				g = null;
				if(Physics.Raycast (ray, out hit))
				{  
					g = hit.collider.gameObject;

					// Colliders with these names are not dragged through this branch.
					if(g.name!= "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name!="levels" && g.name !="next" && g.name !="replay" && g.name !="play")
					{
						// The drag acts on the hit collider's parent, so a whole piece group moves
						// together. Parents named in the list below keep their position. Any other
						// parent is brought forward to z -2 and starts a drag.
						t = g.transform.parent;
						i = j = -1;
						print(t.name);
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2);
							ObjBegan(t);
						}
					}
					
					 
					// A hit on Plane drags its parent, the frame that ObjMove keeps inside
					// zoom-dependent bounds.
					if(g.name == "Plane")  // tap not upon the gameobject, move the camera frame 
					{  
						t = g.transform.parent;
						ObjBegan(t);
					}
				}  
				
			} 
			
			// Moved and Stationary both call ObjMove with the t chosen at Began, so the object
			// tracks the finger every frame the touch lasts.
			if(g != null && mytouch.phase == TouchPhase.Moved)
			{
				if(g.name!= "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name!="levels" && g.name !="next" && g.name !="replay" && g.name !="play")
				{
					
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}
				
				if(g.name == "Plane")
				{
					ObjMove(t);
				}
			}
			
			if(g != null && mytouch.phase == TouchPhase.Stationary)
			{
				if(g.name!= "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name!="levels" && g.name !="next" && g.name !="replay" && g.name !="play")
				{
					
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2);
						ObjMove(t);
					}
				}	
				
				if(g.name == "Plane")
				{ 
					ObjMove(t);
				}
			}
			// On release the object is settled by ObjEnded. Setting w then schedules Join.
			if(g != null && mytouch.phase == TouchPhase.Ended)
			{
				if(g.name!= "Plane" && g.name !="L" && g.name !="B" && g.name !="U" && g.name !="R" && g.name!="levels" && g.name !="next" && g.name !="replay" && g.name !="play")
				{
					
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x,t.position.y,t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x,t.position.y,-2);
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


	/// <summary>
	/// Stores the starting position and the finger-to-object offset that ObjMove adds back.
	/// Example: with the object at world (2,3) and the touch mapping to (2.5,3.2), offset is
	/// (-0.5,-0.2).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position; 
		screenPoint = Camera.main.WorldToScreenPoint(scanPos); 
		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
		if(t1.name!="GameObject")
		{
		}
	}
	
	void ObjMove(Transform t1)
	{
		// The touch is mapped back to world space at the depth saved in ObjBegan, then shifted by
		// offset so the grab point stays under the finger.
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);  
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		// Pans the frame within bounds that grow as camera.orthographicSize shrinks. Example: at
		// size 10.5, x is held to ±4 and y to ±5, so a drag to (6,-7) lands at (4,-5). Sizes above
		// 15 or below 8 match no band, and then the frame does not move.
		if(t1.name =="GameObject")
		{
			// At the widest zoom band the frame is pinned to the origin.
			if(camera.orthographicSize>14.4 && camera.orthographicSize<=15)
			{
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
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4)
			{
				if(curPosition.x>1)
					curPosition.x = 1;
				if(curPosition.x<-1)
					curPosition.x = -1;
				if(curPosition.y>1)
					curPosition.y = 1;
				if(curPosition.y<-1)
					curPosition.y = -1;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14)
			{
				if(curPosition.x>2)
					curPosition.x = 2;
				if(curPosition.x<-2)
					curPosition.x = -2;
				if(curPosition.y >2)
					curPosition.y = 2;
				if(curPosition.y<-2)
					curPosition.y = -2;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13)
			{
				if(curPosition.x>3)
					curPosition.x = 3;
				if(curPosition.x<-3)
					curPosition.x = -3;
				if(curPosition.y >3)
					curPosition.y = 3;
				if(curPosition.y<-3)
					curPosition.y = -3;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12)
			{
				if(curPosition.x>3)
					curPosition.x = 3;
				if(curPosition.x<-3)
					curPosition.x = -3;
				if(curPosition.y >4)
					curPosition.y = 4;
				if(curPosition.y<-4)
					curPosition.y = -4;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11)
			{
				if(curPosition.x>4)
					curPosition.x = 4;
				if(curPosition.x<-4)
					curPosition.x = -4;
				if(curPosition.y >5)
					curPosition.y = 5;
				if(curPosition.y<-5)
					curPosition.y = -5;
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10)
			{
				if(curPosition.x>4)
					curPosition.x = 4;
				if(curPosition.x<-4)
					curPosition.x = -4;
				if(curPosition.y >6)
					curPosition.y = 6;
				if(curPosition.y<-6)
					curPosition.y = -6;
				t1.position = curPosition;
			}

			if(camera.orthographicSize>=8 && camera.orthographicSize<9)
			{
				if(curPosition.x>5)
					curPosition.x = 5;
				if(curPosition.x<-5)
					curPosition.x = -5;
				if(curPosition.y >7)
					curPosition.y = 7;
				if(curPosition.y<-7)
					curPosition.y = -7;
				t1.position = curPosition;
			}

			
		}
		else
		{
			// A piece follows the finger without limits. While NewRay.flag is false, each changed
			// position is appended to pos, and j tracks the newest entry.
			t1.position = curPosition;
			if (!NewRay.flag)
			{
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if(t1.position!=TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// Refreshes the link flags on every move frame.
			JoiningFlag ();
		}
	}
	
	/// <summary>
	/// Release handling. The frame is only rounded to whole units. A piece is rounded as well, or
	/// sent back when NewRay.flag is set, and is finally left at z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject")
			t1.position = new Vector3 (x, y, t1.position.z);
		
		
		// With NewRay.flag set, the piece is not dropped where the finger lifted. It goes to
		// TempPos if nothing was recorded, or else to the rounded last entry in pos.
		if(t1.name !="GameObject" )
		{
			if (NewRay.flag)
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
				t1.position = new Vector3(x,y,-2);
			}
			// This second pass decides the final spot at z -1. Every branch clears NewRay.doray.
			if (NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					// Steps back one or two entries in the history. If j reaches 0 and then drops
					// to -1, the group goes back to where the drag began.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1);
					// NewRay.flag is read again here, so the piece can step back a second entry.
					// Example: with j = 3 it ends at rounded pos[1]. With j = 1 or j = 0 it ends
					// at scanPos.
					if (NewRay.flag)
					{
						if (j == -1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						}
					}
					NewRay.doray = false;
				} 
			}
			else
			{
				// Keeps the x rounded above and puts the piece at z -1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1);
				NewRay.doray = false;
			}

		}
	}

	/// <summary>
	/// Refreshes the link flags, then merges every group whose links are all set. Each group's H
	/// transforms give up their descendants to the parent of its M transform, and the descendants
	/// with the listed tag are made visible. par ends as the parent chosen by the last group joined
	/// in this call, or stays plane if none joined.
	/// </summary>
	void Join()
	{
			Transform par = plane;

			JoiningFlag ();
			JoiningFlag ();
			// The group flag is tested first, so a group is merged at most once. Each merge
			// increments count.
			if (rad == true && FaR == true && FiR == true && FtR == true)
			{ 
				count++;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}


				
				
				par = ForJoin140.MaR.parent;
				// GetComponentsInChildren includes the root, so the name test skips it. Detaching
				// before reparenting flattens the tree, and the loop later reaches the detached
				// grandchildren as well, so all of them become direct children of par.
				Transform[] trans = ForJoin140.HaR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HaR.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				trans = ForJoin140.HiR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans)
				{
					if (t.name != ForJoin140.HiR.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}

					}
				}
				trans = ForJoin140.HtR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HtR.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				// Clearing the flag stops JoiningFlag from checking these links and counts the
				// group as done.
				rad = false;
			}
			

			if (neu == true && Fn1R == true && Ft2R == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				
				
				par = ForJoin140.Mn1R.parent;
				Transform[] trans = ForJoin140.Hn1R.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.Hn1R.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				trans = ForJoin140.Ht2R.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.Ht2R.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				
				neu = false;
			}
			if (numb == true && FuR == true && FbR == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				par = ForJoin140.MuR.parent;
				Transform[] trans = ForJoin140.HuR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HuR.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				trans = ForJoin140.HbR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HbR.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						// This loop makes visible the children tagged RunR. Elsewhere the tag is
						// Run, except for RunL in she's first loop and RunD in pro's first loop.
						if(t.tag == "RunR")
						{
							t.renderer.enabled = true;
						}
					}
				}
				
				numb = false;
			}
			if (she == true && FhR == true && Fe3R == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				par = ForJoin140.MhR.parent;
				Transform[] trans = ForJoin140.HhR.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HhR.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "RunL")
						{
							t.renderer.enabled = true;
						}
					}
				}
				trans = ForJoin140.He3R.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.He3R.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				
				she = false;
			}
			
			// mas and nuc each depend on a single link.
			if (mas == true && FaD == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				par = ForJoin140.MaD.parent;
				Transform[] trans = ForJoin140.HaD.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HaD.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
						
					}
				}
				mas = false;
			}
			if (vale == true && Fa1D == true && FeD == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				par = ForJoin140.Ma1D.parent;
				Transform[] trans = ForJoin140.Ha1D.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.Ha1D.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				trans = ForJoin140.HeD.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HeD.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				vale = false;
			}
			if (pro == true && Fr2D == true && FoD == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				par = ForJoin140.Mr2D.parent;
				Transform[] trans = ForJoin140.Hr2D.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.Hr2D.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "RunD")
						{
							t.renderer.enabled = true;
						}
					}
				}
				trans = ForJoin140.HoD.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.HoD.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				pro = false;
			}
			if (nuc == true && Fc1D == true)
			{
				count++;
				if (count < w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				par = ForJoin140.Mc1D.parent;
				Transform[] trans = ForJoin140.Hc1D.transform.GetComponentsInChildren<Transform> ();
				
				foreach (Transform t in trans) {
					if (t.name != ForJoin140.Hc1D.transform.name) {
						t.DetachChildren ();
						t.parent = par;
						if(t.tag == "Run")
						{
							t.renderer.enabled = true;
						}
					}
				}
				nuc = false;
			}



			// music drops to false inside the block, so the completion block runs only once. Pinch
			// zoom, the back, coin, bulb and hrajmudra objects, and BackClick are turned off, and
			// the success sound and all four emitters start.
			if (rad == false && neu == false && numb == false && she == false && mas == false && vale == false && pro == false && nuc == false && music ==true)
			{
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
				
				// Everything under par is reparented to mid and centred, so the finished picture
				// appears as one object at the origin.
				Transform[] trans = par.transform.GetComponentsInChildren<Transform> ();				
				foreach (Transform t in trans) {
					if (t.name != mid.name) {
						t.DetachChildren ();
						t.parent = mid;						
					}
				}
			
				mid.position = new Vector3(0,0,mid.position.z);
				// Resets the zoom to 12 and the frame to the origin. Then over starts the
				// 180-frame wait before the LevelComplete panel appears.
				camera.orthographicSize = 12;
				plane.position = new Vector3(0,0,plane.position.z);
				light.SetBool("on",true);
				over=true;
			
			levelno = Application.loadedLevel + 1;
			// Uses the same first-completion test as the coin reward in Update.
			// soldavik_demo.dowork is raised only when this level has not been unlocked yet.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
				FlurryManager.logEvent("Level "+lno);
				// Finds the user's row by the current Parse user's name. The totals are captured
				// in locals so the continuation does not touch PlayerPrefs.
				ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", (object)ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				// Runs on a worker thread once the query completes. PlayerPrefs is read before
				// it, on the main thread, and a failed or empty query leaves Result unusable.
				query.FirstAsync().ContinueWith(t =>
				{
					ParseObject UserDataObject = t.Result;
					
					UserDataObject["total_coin_count"] = totalCoins;
				UserDataObject["total_hint_used_count"] = totalHints;
					// The save is started and not awaited, and the continuation ends at once.
					UserDataObject.SaveAsync();
				});
			}
		}
	/// <summary>
	/// Sets each link flag only when three conditions all hold: ForJoin140 reports its distance
	/// below 0.6, the H transform's collider has the expected name, and one coordinate equals the M
	/// transform's exactly. That coordinate is x for links ending in D and y for links ending in R.
	/// The comparison is exact float equality, so any fractional offset fails.
	/// </summary>
	void JoiningFlag()
	{
		// Only groups not yet joined are tested. The flags of joined groups keep their last values
		// and are not read again, because Join checks the group flag first.
		if (mas == true)
		{

			if(ForJoin140.DaD < 0.6f && ForJoin140.HaD.collider.name == "s")
			{
				if(ForJoin140.HaD.collider.transform.position.x == ForJoin140.MaD.position.x)
				{
					FaD = true;
				}
				else
				{
					FaD = false;
				}
			}
			else
			{
				FaD = false;
			}
			
		}
		if(vale == true)
		{
			if(ForJoin140.Da1D < 0.6f && ForJoin140.Ha1D.collider.name == "l")
			{
				if(ForJoin140.Ha1D.collider.transform.position.x == ForJoin140.Ma1D.position.x)
				{
					Fa1D = true;
				}
				else
				{
					Fa1D = false;
				}
			}
			else
			{
				Fa1D = false;
			}
			
			if(ForJoin140.DeD < 0.6f && ForJoin140.HeD.collider.name == "n2")
			{
				if(ForJoin140.HeD.collider.transform.position.x == ForJoin140.MeD.position.x)
				{
					FeD = true;
				}
				else
				{
					FeD = false;
				}
			}
			else
			{
				FeD = false;
			}
		}
		if(pro == true)
		{
			if(ForJoin140.Dr2D < 0.6f && ForJoin140.Hr2D.collider.name == "o")
			{
				if(ForJoin140.Hr2D.collider.transform.position.x == ForJoin140.Mr2D.position.x)
				{
					Fr2D = true;
				}
				else
				{
					Fr2D = false;
				}
			}
			else
			{
				Fr2D = false;
			}
			
			if(ForJoin140.DoD < 0.6f && ForJoin140.HoD.collider.name == "t1")
			{
				if(ForJoin140.HoD.collider.transform.position.x == ForJoin140.MoD.position.x)
				{
					FoD = true;
				}
				else
				{
					FoD = false;
				}
			}
			else
			{
				FoD = false;
			}
		}
		if(nuc == true)
		{
			if(ForJoin140.Dc1D < 0.6f && ForJoin140.Hc1D.collider.name == "l1")
			{
				if(ForJoin140.Hc1D.collider.transform.position.x == ForJoin140.Mc1D.position.x)
				{
					Fc1D = true;
				}
				else
				{
					Fc1D = false;
				}
			}
			else
			{
				Fc1D = false;
			}
		}
		
		
		
		// The R links compare y coordinates rather than x; apart from that the pattern is the
		// same.
		if (rad == true)
		{
			if(ForJoin140.DaR < 0.6f && ForJoin140.HaR.collider.name == "d")
			{
				if(ForJoin140.HaR.collider.transform.position.y == ForJoin140.MaR.position.y)
				{
					FaR = true;
				}
				else
				{
					FaR = false;
				}
			}
			else
			{
				FaR = false;
			}
			
			if(ForJoin140.DiR < 0.6f && ForJoin140.HiR.collider.name == "a1")
			{
				if(ForJoin140.HiR.collider.transform.position.y == ForJoin140.MiR.position.y)
				{
					FiR = true;
				}
				else
				{
					FiR = false;
				}
			}
			else
			{
				FiR = false;
			}
			
			if(ForJoin140.DtR < 0.6f && ForJoin140.HtR.collider.name == "i1")
			{
				if(ForJoin140.HtR.collider.transform.position.y == ForJoin140.MtR.position.y)
				{
					FtR = true;
				}
				else
				{
					FtR = false;
				}
			}
			else
			{
				FtR = false;
			}
			
		}
		
		// neu, numb and she each need two links, and rad needs three.
		if (neu == true)
		{
			if(ForJoin140.Dn1R < 0.6f && ForJoin140.Hn1R.collider.name == "e2")
			{
				if(ForJoin140.Hn1R.collider.transform.position.y == ForJoin140.Mn1R.position.y)
				{
					Fn1R = true;
				}
				else
				{
					Fn1R = false;
				}
			}
			else
			{
				Fn1R = false;
			}
			
			if(ForJoin140.Dt2R < 0.6f && ForJoin140.Ht2R.collider.name == "r3")
			{
				if(ForJoin140.Ht2R.collider.transform.position.y == ForJoin140.Mt2R.position.y)
				{
					Ft2R= true;
				}
				else
				{
					Ft2R= false;
				}
			}
			else
			{
				Ft2R= false;
			}
		}
		
		if (numb == true)
		{
			if(ForJoin140.DuR < 0.6f && ForJoin140.HuR.collider.name == "m1")
			{
				if(ForJoin140.HuR.collider.transform.position.y == ForJoin140.MuR.position.y)
				{
					FuR = true;
				}
				else
				{
					FuR = false;
				}
			}
			else
			{
				FuR = false;
			}
			
			if(ForJoin140.DbR < 0.6f && ForJoin140.HbR.collider.name == "e1")
			{
				if(ForJoin140.HbR.collider.transform.position.y == ForJoin140.MbR.position.y)
				{
					FbR = true;
				}
				else
				{
					FbR = false;
				}
			}
			else
			{
				FbR = false;
			}
		}
		
		if (she == true)
		{
			if(ForJoin140.DhR < 0.6f && ForJoin140.HhR.collider.name == "e3")
			{
				if(ForJoin140.HhR.collider.transform.position.y == ForJoin140.MhR.position.y)
				{
					FhR = true;
				}
				else
				{
					FhR = false;
				}
			}
			else
			{
				FhR = false;
			}
			
			if(ForJoin140.De3R < 0.6f && ForJoin140.He3R.collider.name == "l2")
			{
				if(ForJoin140.He3R.collider.transform.position.y == ForJoin140.Me3R.position.y)
				{
					Fe3R = true;
				}
				else
				{
					Fe3R = false;
				}
			}
			else
			{
				Fe3R = false;
			}
		}
		
		

		
	}
	}

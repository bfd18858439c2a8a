/*
 * Lets the player drag puzzle pieces and pan the board with one finger, then joins pieces that are
 * dropped into place and ends the level once all seven groups are joined. Update picks the touched
 * object on TouchPhase.Began and passes each later phase to ObjBegan, ObjMove or ObjEnded, which
 * share a drag offset and a trail of positions held in fields. Six frames after a release, Join
 * asks JoiningFlag to turn ForJoin147's static distances and hit objects into pair flags, then
 * reparents each finished group and clears that group's static flag. When no group is left it
 * stops input, plays effects, stores progress in PlayerPrefs and Parse, and Update shows the
 * LevelComplete animation 180 frames later.
 */
using UnityEngine;
using System.Threading.Tasks;
using Parse;

public class MyTouch147 : MonoBehaviour
{
	/// <summary>
	/// One flag per group, true while that group is still unjoined. Join clears each one as its
	/// group connects, and all seven being false means the level is complete and touch handling
	/// stops.
	/// </summary>
	public static bool pai, bea, emo, car, per, lap, eng;
	/// <summary>
	/// Pair flags set by JoiningFlag. Join needs every flag of a group to be true, for example FaR
	/// and FnR for pai, or FmR, Fr1R and Fd1R for emo.
	/// </summary>
	bool FaR, FnR, Fa1R, FmR, Fd1R, Fv1R, Fi2R, FrD, FmD, Fa1D, Fd2D, Fn3D, FvD, Fr1R;
	/// <summary>
	/// Index into pos of the position ObjEnded falls back to. -1 means no position was recorded for
	/// the current drag.
	/// </summary>
	int j;

	/// <summary>
	/// music is true until the completion block in Join runs, so that block runs only once per
	/// level.
	/// </summary>
	bool music, isdown;
	/// <summary>
	/// i is the index of the last entry written to pos, and -1 means empty. w1 limits the connect
	/// sound: count goes up before the count &lt; 7 test, so joins 1 to 6 play it and the seventh
	/// does not.
	/// </summary>
	int i = -1, w1 = 7;
	/// <summary>
	/// scanPos is where the piece was when it was grabbed. screenPoint keeps its screen depth, and
	/// offset is the gap between the piece and the finger's world point.
	/// </summary>
	Vector3 scanPos, offset, screenPoint;
	/// <summary>
	/// Trail of distinct positions a piece passes through while NewRay.flag is false. It is
	/// refilled from index 0 after each new grab.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// TempPos is the last position recorded in pos, or the grab position if nothing was recorded.
	/// </summary>
	Vector3 TempPos, q, Border;
	float l;
	Transform t;

	/// <summary>
	/// At completion every piece is reparented under mid, and mid is then centered at x and y 0.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Index of the next level, set to the loaded level plus one. It is set both when coins are
	/// granted and when the level completes.
	/// </summary>
	public static  int levelno;
	/// <summary>
	/// Goes false as soon as two or more fingers are down and stays false until every finger lifts,
	/// so a pinch never turns into a drag.
	/// </summary>
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over is true while the completion delay runs. work allows touch input and goes false when
	/// LevelComplete is shown.
	/// </summary>
	public static bool over, work;
	/// <summary>
	/// timer counts frames since completion, count counts group joins, and wait counts frames since
	/// a release.
	/// </summary>
	int timer, count, wait;
	/// <summary>
	/// Set when a touch ends, so that Join runs a few frames later.
	/// </summary>
	bool w;
	Animator light;
	public AudioClip connect,success;
	GameObject back,  hcoin, bulb, rajmudra;
	int lno, coin;

	static System.Action<Task<ParseObject>> aaw;

	/// <summary>
	/// Looks up scene objects by name, resets all state and hides the four end-of-level particle
	/// emitters. Each named object must be found here, or the later calls on these references fail.
	/// </summary>
	void Start ()
	{
		
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent <Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent <Transform> ();
		p = GameObject.Find ("sha_end").GetComponent <ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent <ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent <ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent <ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent <Animator> ();
		// Static fields keep their values across scene loads, so the group flags are reset to
		// "unjoined" here.
		pai = bea = emo = car = per = lap = eng = true;
		FaR = FnR = Fa1R = FmR = Fd1R = Fv1R = Fi2R = FrD = FmD = Fa1D = Fd2D = Fn3D = FvD = Fr1R = false;
		music = true;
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

	void Update ()
	{
		
		// Coin grant, requested from outside through soldavik_demo.incr_coin. For example, on
		// loaded level 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4. A replay of
		// level 3 then finds 4 > 3 and grants nothing. The request is cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin += 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Delays Join after a release. Ended sets w after this check has already run, so wait
		// reaches 6 six frames later, and Join runs then with the dropped piece at its final
		// position.
		if (w) {
			wait++;
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		if (over) {
			timer++;
		}
		// Once completion has lasted more than 180 frames, input is switched off, the
		// LevelComplete animator's "on" flag is set and onhit.isadd is raised.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent <Animator> ().SetBool ("on", true);
			onhit.isadd = true;
		}
		// A frame with no touches ends the current gesture: the selection is dropped and dragging
		// is allowed again.
		int touchcount = Input.touchCount;
		if (touchcount == 0) {
			mov = true;
			g = null;
		}
		if (touchcount >= 2) {
			mov = false;
		}
		// When every group is joined, all touch handling below is skipped.
		if (!pai && !bea && !emo && !car && !per && !lap && !eng) {

		} else {


			// Only a single finger drags, and only while no pinch has started since all fingers
			// last lifted and the level is still in play.
			if (mov && work && touchcount == 1) {
				Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Began) {
					g = null;
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
						// Only the touch that begins a gesture sets g and t; Moved, Stationary and
						// Ended reuse them and do nothing while g is unset.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							// The piece that moves is the parent of the hit collider. A new grab
							// clears both trail indices.
							t = g.transform.parent;
							i = j = -1;

							print (t.name);
							// Hits under these containers leave the position as it is, so they are
							// never dragged. Any other piece is set to z -2 while held; ObjEnded
							// sets z -1 on drop.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjBegan (t);
							}
						}
						// Touching the background plane pans its parent through the same helpers.
						// Its z is not changed, and i and j are kept.
						if (g.name == "Plane") {
		
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
				// Moved and Stationary both call ObjMove, so the held object is placed under the
				// finger every frame the finger stays down.
				if (touch.phase == TouchPhase.Moved && g != null) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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
				if (touch.phase == TouchPhase.Stationary && g != null) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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
				// On release the piece is settled by ObjEnded. In every case w is set, so Join
				// checks for connections a few frames later.
				if (touch.phase == TouchPhase.Ended && g != null) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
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
	/// Only called while exactly one touch is down, because it reads Input.GetTouch(0). The stored
	/// offset keeps the piece from jumping so that its center sits under the finger.
	/// </summary>
	void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	/// <summary>
	/// Places the object where the finger is, at the depth saved in ObjBegan, plus the grab offset.
	/// </summary>
	void ObjMove (Transform t1)
	{
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// The board's pan range depends on the orthographic size of the camera on this object. For
		// example, size 12.5 falls in [12,13) and clamps x and y to ±3, while a size above 14.4
		// and up to 15 locks the board at 0. A size below 8 or above 15 matches no band, so the
		// board does not move.
		if (t1.name == "GameObject") {
			if(camera.orthographicSize>14.4f && camera.orthographicSize<=15){
				if(curPosition.x>0) {curPosition.x=0;}if(curPosition.x<-0) {curPosition.x=-0;}
				if(curPosition.y>0) {curPosition.y=0;}if(curPosition.y<-0) {curPosition.y=-0;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=14 && camera.orthographicSize<=14.4f){
				if(curPosition.x>1) {curPosition.x=1f;}if(curPosition.x<-1) {curPosition.x=-1f;}
				if(curPosition.y>1) {curPosition.y=1f;}if(curPosition.y<-1) {curPosition.y=-1f;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=13 && camera.orthographicSize<14){
				if(curPosition.x>2) {curPosition.x=2;}if(curPosition.x<-2) {curPosition.x=-2;}
				if(curPosition.y>2) {curPosition.y=2;}if(curPosition.y<-2) {curPosition.y=-2;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=12 && camera.orthographicSize<13){
				if(curPosition.x>3) {curPosition.x=3;}if(curPosition.x<-3) {curPosition.x=-3;}
				if(curPosition.y>3) {curPosition.y=3;}if(curPosition.y<-3) {curPosition.y=-3;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=11 && camera.orthographicSize<12){
				if(curPosition.x>3) {curPosition.x=3;}if(curPosition.x<-3) {curPosition.x=-3;}
				if(curPosition.y>4) {curPosition.y=4;}if(curPosition.y<-4) {curPosition.y=-4;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=10 && camera.orthographicSize<11){
				if(curPosition.x>4) {curPosition.x=4;}if(curPosition.x<-4) {curPosition.x=-4;}
				if(curPosition.y>5) {curPosition.y=5;}if(curPosition.y<-5) {curPosition.y=-5;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=9 && camera.orthographicSize<10){
				if(curPosition.x>4) {curPosition.x=4;}if(curPosition.x<-4) {curPosition.x=-4;}
				if(curPosition.y>6) {curPosition.y=6;}if(curPosition.y<-6) {curPosition.y=-6;}
				t1.position = curPosition;
			}
			if(camera.orthographicSize>=8 && camera.orthographicSize<9){
				if(curPosition.x>5) {curPosition.x=5;}if(curPosition.x<-5) {curPosition.x=-5;}
				if(curPosition.y>7) {curPosition.y=7;}if(curPosition.y<-7) {curPosition.y=-7;}
				t1.position = curPosition;
			}
		} else {
			// Pieces follow the finger freely. While NewRay.flag is false, each new distinct
			// position is added to pos, and j follows i, so the last free position is remembered.
			t1.position = curPosition;
			if(!NewRay.flag){
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
		
				} else if (t1.position != TempPos) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
		
				}
				j = i;
			}
			// Refreshes the pair flags during the drag as well, not only in Join.
			JoiningFlag ();
		}
	}

	/// <summary>
	/// Snaps a dropped object to whole units with Mathf.Round, for example x 2.6 to 3 and y -1.4 to
	/// -1.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		float x = Mathf.Round (t1.position.x);
		float y = Mathf.Round (t1.position.y);


		if (t1.name == "GameObject") {
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		if (t1.name != "GameObject") {
			// While NewRay.flag is true, the piece first goes to the last recorded trail position,
			// or to TempPos if nothing was recorded. Otherwise it is snapped at z -2.
			if(NewRay.flag){
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
		
			}
			else{
				t1.position = new Vector3 (x, y, -2);
			}
		// Still with NewRay.flag set, the piece then steps back up to two trail entries. For
		// example, j = 5 ends at pos[3], while j = 1 goes to 0 and then -1 and ends at scanPos,
		// the grab position. In every branch the final z is -1, and NewRay.doray is cleared.
		if(NewRay.flag){
			if (j == -1) {
				t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
				NewRay.doray = false;
			} else {
				j--;
				t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
				if(NewRay.flag){
					if (j == -1) {
						t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
					} else {
						j--;
						t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					}
				}
				NewRay.doray = false;
			}
		}else{
				// Without NewRay.flag, the piece keeps its snapped x and y and only its z changes
				// to -1.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// Runs six frames after a release. For each unjoined group whose pair flags are all true, it
	/// moves the group's pieces under one parent, enables their marked renderers and clears the
	/// group's static flag. Several groups can join in a single call.
	/// </summary>
	void Join ()
	{
		// one ends up as the parent used by the last group joined in this call. The completion
		// block gathers that parent's hierarchy under mid.
		Transform one = plane;
		JoiningFlag ();
		JoiningFlag ();
		// Each descendant of the ForJoin147 hit object is detached from its own children and
		// reparented under the matching M transform's parent, which flattens the hierarchy. The
		// check on the root's name skips the root itself, since GetComponentsInChildren includes
		// it. Only children tagged "Run" become visible.
		if (pai && FaR && FnR) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.MaR.parent;
			Transform[] ti = ForJoin147.HaR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in ti) {
				if (ton.name != ForJoin147.HaR.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}

				}
			}
			ti = ForJoin147.HnR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in ti) {
				if (ton.name != ForJoin147.HnR.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}
				}
			}
			pai = false;
		}
		if (bea && Fa1R && Fi2R) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.Ma1R.parent;
			Transform[] tk = ForJoin147.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tk) {
				if (ton.name != ForJoin147.Ha1R.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}

				}
			}
			tk = ForJoin147.Hi2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tk) {
				if (ton.name != ForJoin147.Hi2R.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}
				}
			}
			bea = false;
		}
		if (emo && FmR && Fr1R && Fd1R) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.MmR.parent;
			Transform[] tl = ForJoin147.HmR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tl) {
				if (ton.name != ForJoin147.HmR.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}

				}
			}
			tl = ForJoin147.Hr1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tl) {
				if (ton.name != ForJoin147.Hr1R.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}
				}
			}
			tl = ForJoin147.Hd1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tl) {
				if (ton.name != ForJoin147.Hd1R.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}
				}
			}
			emo = false;
		}
		if (car && Fv1R) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.Mv1R.parent;
			Transform[] tm = ForJoin147.Hv1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tm) {
				if (ton.name != ForJoin147.Hv1R.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}

				}
			}
			car = false;
		}
		if (per && FrD && FmD) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.MrD.parent;
			Transform[] tl = ForJoin147.HrD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tl) {
				if (ton.name != ForJoin147.HrD.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}

				}
			}
			tl = ForJoin147.HmD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tl) {
				if (ton.name != ForJoin147.HmD.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}
				}
			}
			per = false;
		}
		if (lap && Fa1D && Fd2D) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.Ma1D.parent;
			Transform[] ton = ForJoin147.Ha1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ti in ton) {
				if (ti.name != ForJoin147.Ha1D.transform.name) {
					ti.DetachChildren ();
					ti.parent = one;
					// This group marks its visible pieces with the "RunU" tag instead of "Run",
					// and eng uses "RunD" for its second set.
					if (ti.tag == "RunU") {
						ti.renderer.enabled = true;
					}
				}
			}
			ton = ForJoin147.Hd2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ti in ton) {
				if (ti.name != ForJoin147.Hd2D.transform.name) {
					ti.DetachChildren ();
					ti.parent = one;
					if (ti.tag == "Run") {
						ti.renderer.enabled = true;
					}
				}
			}
			lap = false;

		}
		if (eng && Fn3D && FvD) {
			count++;
			if(count<w1){
			audio.clip=connect;
			audio.Play();
			}
			one = ForJoin147.Mn3D.parent;
			Transform[] tj = ForJoin147.Hn3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tj) {
				if (ton.name != ForJoin147.Hn3D.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "Run") {
						ton.renderer.enabled = true;
					}

				}
			}
			tj = ForJoin147.HvD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform ton in tj) {
				if (ton.name != ForJoin147.HvD.transform.name) {
					ton.DetachChildren ();
					ton.parent = one;
					if (ton.tag == "RunD") {
						ton.renderer.enabled = true;
					}
				}
			}
			eng = false;
		}
		// Runs once, when the last group joins. It turns off pinch zoom, the back control, the
		// hint and coin items and BackClick, then plays the success clip and starts all four
		// emitters.
		if (!pai && !bea && !emo && !car && !per && !lap && !eng && music) {
			pinch = GetComponent <PinchZoom> ();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			gameObject.GetComponent <BackClick> ().enabled = false;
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
			// Moves every piece under the last joined group's parent to mid. It then recenters mid
			// and the board and resets the zoom to 12, so the finished picture is shown whole.
			Transform[] tn = one.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform tp in tn) {

				if (tp.name != mid.name) {
					tp.DetachChildren ();
					tp.parent = mid;
				}

			}
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ("on", true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// The level counts as newly passed only if LevelCount has not gone past the loaded
			// level. Update applies the coin grant for it later.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}
			// Logs an event such as "Level 5", using the scene index saved in Start.
			FlurryManager.logEvent ("Level " + lno);
			var query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			// PlayerPrefs is read here on the main thread, before the asynchronous Parse call. The
			// continuation only writes the copied values into the user's UserDataTable row and
			// saves it.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync ().ContinueWith (t => {
				ParseObject result = t.Result;
				result["total_coin_count"]=totalCoins;
				result["total_hint_used_count"]=totalHints;
				result.SaveAsync();
			});

		}
	}

	/// <summary>
	/// For each unjoined group, a pair flag is true only when three things hold: ForJoin147's
	/// distance is below 0.6, the hit collider has the expected name, and one coordinate matches
	/// the target exactly. Groups that are already joined keep their old flags.
	/// </summary>
	void JoiningFlag ()
	{
		if (per) {
			if (ForJoin147.DrD < 0.6f && ForJoin147.HrD.collider.name == "f") {

				// per, lap and eng compare x, while pai, bea, emo and car compare y. The float
				// test is exact, so it holds only when the two coordinates are identical, as after
				// ObjEnded rounds a dropped piece to whole units.
				if (ForJoin147.HrD.collider.transform.position.x == ForJoin147.MrD.position.x) {
					FrD = true;
				} else {

					FrD = false;
				}
			} else {
				FrD = false;
			}
			if (ForJoin147.DmD < 0.6f && ForJoin147.HmD.collider.name == "e4") {

				if (ForJoin147.HmD.collider.transform.position.x == ForJoin147.MmD.position.x) {
					FmD = true;
				} else {
					FmD = false;
				}

			} else {

				FmD = false;
			}
		}
		if (lap) {
			if (ForJoin147.Da1D < 0.6f && ForJoin147.Ha1D.collider.name == "p1") {

				if (ForJoin147.Ha1D.collider.transform.position.x == ForJoin147.Ma1D.position.x) {					
					Fa1D = true;
				} else {

					Fa1D = false;
				}
			} else {
				Fa1D = false;
			}
			if (ForJoin147.Dd2D < 0.6f && ForJoin147.Hd2D.collider.name == "a2") {

				if (ForJoin147.Hd2D.collider.transform.position.x == ForJoin147.Md2D.position.x) {
					Fd2D = true;
				} else {
					Fd2D = false;
				}

			} else {
				Fd2D = false;
			}
			
		}
		if (eng) {
			if (ForJoin147.Dn3D < 0.6f && ForJoin147.Hn3D.collider.name == "g2") {

				if (ForJoin147.Hn3D.collider.transform.position.x == ForJoin147.Mn3D.position.x) {
					Fn3D = true;
				} else {

					Fn3D = false;
				}
			} else {
				Fn3D = false;
			}
			if (ForJoin147.DvD < 0.6f && ForJoin147.HvD.collider.name == "i4") {

				if (ForJoin147.HvD.collider.transform.position.x == ForJoin147.MvD.position.x) {
					FvD = true;
				} else {
					FvD = false;
				}

			} else {
				FvD = false;
			}
			
		}
		if (pai) {
			// Example: DaR 0.4 with collider "i" and matching y sets FaR. DaR exactly 0.6 fails
			// the strict test and clears it.
			if (ForJoin147.DaR < 0.6f && ForJoin147.HaR.collider.name == "i") {

				if (ForJoin147.HaR.collider.transform.position.y == ForJoin147.MaR.position.y) {
					FaR = true;
				} else {

					FaR = false;
				}
			} else {
				FaR = false;
			}
			if (ForJoin147.DnR < 0.6f && ForJoin147.HnR.collider.name == "t") {

				if (ForJoin147.HnR.collider.transform.position.y == ForJoin147.MnR.position.y) {
					FnR = true;
				} else {
					FnR = false;
				}

			} else {
				FnR = false;
			}
			
		}
		if (bea) {
			if (ForJoin147.Da1R < 0.6f && ForJoin147.Ha1R.collider.name == "d") {

				if (ForJoin147.Ha1R.collider.transform.position.y == ForJoin147.Ma1R.position.y) {					
					Fa1R = true;
				} else {

					Fa1R = false;
				}
			} else {
				Fa1R = false;
			}

			if (ForJoin147.Di2R < 0.6f && ForJoin147.Hi2R.collider.name == "n2") {

				if (ForJoin147.Hi2R.collider.transform.position.y == ForJoin147.Mi2R.position.y) {
					Fi2R = true;
				} else {
					Fi2R = false;
				}

			} else {
				Fi2R = false;
			}

		}

		if (emo) {
			if (ForJoin147.DmR < 0.6f && ForJoin147.HmR.collider.name == "b1") {

				if (ForJoin147.HmR.collider.transform.position.y == ForJoin147.MmR.position.y) {					
					FmR = true;
				} else {
					
					
					FmR = false;
				}
			} else {
				FmR = false;
			}
			if (ForJoin147.Dr1R < 0.6f && ForJoin147.Hr1R.collider.name == "o") {

				if (ForJoin147.Hr1R.collider.transform.position.y == ForJoin147.Mr1R.position.y) {
					Fr1R = true;
					
				} else {
					Fr1R = false;
				}

			} else {
				Fr1R = false;
			}
			if (ForJoin147.Dd1R < 0.6f && ForJoin147.Hd1R.collider.name == "e3") {

				if (ForJoin147.Hd1R.collider.transform.position.y == ForJoin147.Md1R.position.y) {
					Fd1R = true;
					
				} else {
					Fd1R = false;
				}

			} else {
				Fd1R = false;
			}
			
		}
		if (car) {
			if (ForJoin147.Dv1R < 0.6f && ForJoin147.Hv1R.collider.name == "i4") {

				if (ForJoin147.Hv1R.collider.transform.position.y == ForJoin147.Mv1R.position.y) {
					Fv1R = true;
					
				} else {
					
					Fv1R = false;
				}
			} else {
				Fv1R = false;
			}

		}

	}
}

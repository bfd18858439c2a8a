/*
 * Drives one level of a touch puzzle in which pieces are dragged and joined into six groups (lib,
 * gem, aqu, leo, tau, sag). Update raycasts a single finger, drags the hit piece or the background
 * through ObjBegan and ObjMove, and snaps it in ObjEnded. A few frames after the finger lifts it
 * calls Join. Join asks JoiningFlag to turn the distances and hits published by ForJoin5 into pair
 * flags, then reparents every group whose pairs all match. Once all six groups are joined it plays
 * the finish effects, records progress, and starts the countdown that Update uses to show
 * LevelComplete.
 */
using UnityEngine;

public class MyTouch5 : MonoBehaviour
{
	/// <summary>
	/// Pair flags that JoiningFlag recomputes. Join needs one, two or three of them true, depending
	/// on the group, before it merges that group.
	/// </summary>
	bool FiR = false, FeR = false, FqR = false, Fa3R = false, Fr2R = false, FlD = false, FaD = false, FgD = false, Fr1D = false, Ft2D = false, Fi4D = false;
	/// <summary>
	/// True means the group is still unjoined. These are statics, so they outlive a scene load,
	/// which is why Start sets them back to true. Once all six are false, Update ignores touches.
	/// </summary>
	public static bool lib = true, gem = true, aqu = true, leo = true, tau = true, sag = true;
	int j;
	/// <summary>
	/// music makes the finish block in Join run only once.
	/// </summary>
	bool music = true, isdown = false;
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared whenever two or more fingers are down. A single finger leaves it unchanged, so
	/// dragging stays off until every finger has lifted.
	/// </summary>
	bool mov = false;
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Join sets over to start the finish countdown. work gates all touch handling and is cleared
	/// when that countdown ends.
	/// </summary>
	public static bool over = false, work = false;
	int timer = 0;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// i and j index pos. i is the newest recorded drag position and j is where ObjEnded starts
	/// stepping back. count tallies joins, and the connect sound plays only while count &lt; w1, so
	/// only for the first 5 joins. wait counts frames before a deferred Join.
	/// </summary>
	int i = -1, w1 = 6, count = 0, wait = 0;
	/// <summary>
	/// Holds the drag path of the current touch. Update resets i to -1 on each Began, so entries
	/// from earlier drags are overwritten.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	/// <summary>
	/// Set when a touch ends, so that Join runs a few frames later.
	/// </summary>
	bool w = false;
	public AudioClip connect, success;
	GameObject back, hcoin, bulb, rajmudra;
	int lno, coin;

	// Use this for initialization
	void Start ()
	{
		
		// Every lookup is by scene object name, so each of these objects must exist in the loaded
		// scene when Start runs.
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform> ();
		plane = GameObject.Find ("GameObject").GetComponent<Transform> ();
		p = GameObject.Find ("sha_end").GetComponent<ParticleEmitter> ();
		p1 = GameObject.Find ("de_end").GetComponent<ParticleEmitter> ();
		p2 = GameObject.Find ("ko_end").GetComponent<ParticleEmitter> ();
		p3 = GameObject.Find ("bda_end").GetComponent<ParticleEmitter> ();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		sag = tau = leo = aqu = gem = lib = true;
		FiR = FeR = FqR = Fa3R = Fr2R = FlD = FaD = FgD = Fr1D = Ft2D = Fi4D = false;
		music = true;
		// lno is the build index of the current scene, and Join later reports it to Flurry.
		lno = Application.loadedLevel;
		print (lno);
		// The four finish particle emitters stay off and invisible until Join detects completion.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count = 0;
		// Input is enabled and the finish state is cleared, so replaying the scene starts fresh.
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}

	// Update is called once per frame
	void Update ()
	{
		
		// The coin award runs in Update once soldavik_demo sets incr_coin; the LevelCount check means 5
		// coins are added only when this level has not been cleared before, e.g. LevelCount 3 on
		// level 3 pays and raises it to 4.
		if (soldavik_demo.incr_coin == true) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt ("coins");
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set on the Ended frame after this check, so wait reaches 1 on the next frame. Join
		// therefore runs on the sixth frame after the finger lifts, when wait becomes 6.
		if (w == true)
			wait++;
		if (wait > 5) {
			Join ();
			wait = 0;
			w = false;
		}
		// Once over is set, timer grows by one each frame. On the 181st frame touches stop, the
		// LevelComplete animator's "on" flag is set and onhit.isadd is raised.
		if (over == true)
			timer++;
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator> ().SetBool ("on", true);
			onhit.isadd = true;
	

		}
		// This local count hides the join counter field for the rest of Update.
		int count = Input.touchCount;
		if (count == 0)
			mov = true;
		if (count >= 2)
			mov = false;
		if (lib == false && gem == false && aqu == false && leo == false && tau == false && sag == false)
			return;
		// Only a single-finger touch drags. The phases below share g and t, which are captured on
		// Began.
		if (mov && work == true) {
			if (count == 1) {
				Touch touch = Input.GetTouch (0);
				if (touch.phase == TouchPhase.Began) {
					Ray ray = Camera.main.ScreenPointToRay (touch.position);
					RaycastHit hit;
					// g is cleared first so that the Moved, Stationary and Ended branches skip a
					// touch that began on nothing.
					g = null;
					if (Physics.Raycast (ray, out hit)) {
						g = hit.collider.gameObject;
						// Touches on "Plane" go to the branch below. Hits on L, B, U, R, levels,
						// next, replay or play are never dragged.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							// The draggable unit is the hit collider's parent, not the collider
							// itself.
							t = g.transform.parent;
							i = j = -1;
							print (t.name);	
							// Parents with these UI names are left where they are. Any other piece
							// is lifted to z -2 and its drag starts.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjBegan (t);
							}
				       
						}
						// Touching the plane drags its parent. ObjMove clamps that parent to a
						// zoom-dependent box when it is named "GameObject".
						if (g.name == "Plane") {
							t = g.transform.parent;
							ObjBegan (t);
						}
					}
				}
      
				// Moved and Stationary both call ObjMove, so a piece keeps tracking the finger
				// every frame while the touch is held.
				if (g != null && touch.phase == TouchPhase.Moved) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
						ObjMove (t);
				}
      
				if (g != null && touch.phase == TouchPhase.Stationary) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						} else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove (t);
						}
					}
					if (g.name == "Plane")
						ObjMove (t);
				}
      
				// After the piece is snapped, w schedules Join. This happens for any touch that
				// began on a collider, UI included.
				if (g != null && touch.phase == TouchPhase.Ended) {
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded (t);
						}
					}
					if (g.name == "Plane")
						ObjEnded (t);
					w = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the start position in scanPos and the piece's screen depth in screenPoint.z. The
	/// offset keeps the piece from jumping under the finger. For example, a piece at (2,3) with the
	/// touch mapping to (2.5,3) gives an offset of (-0.5,0).
	/// </summary>
	void ObjBegan (Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z));
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Maps the finger back to world space at the depth stored in ObjBegan and adds the offset. For
	/// the background named "GameObject", the camera's orthographicSize selects a clamp box. For
	/// example, size 12.5 limits x and y to ±3, size 8.5 limits x to ±5 and y to ±7, and a size
	/// above 14.4 up to 15 pins it at 0. A size below 8 or above 15 matches no band, so the
	/// background does not move.
	/// </summary>
	void ObjMove (Transform t1)
	{
		
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4 && camera.orthographicSize <= 15f) {
				if (curPosition.x > 0)
					curPosition.x = 0;
				if (curPosition.x < -0)
					curPosition.x = -0;
				if (curPosition.y > 0)
					curPosition.y = 0;
				if (curPosition.y < -0)
					curPosition.y = -0;
				t1.position = curPosition;
			}

			if (camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4f) {
				if (curPosition.x > 1)
					curPosition.x = 1;
				if (curPosition.x < -1)
					curPosition.x = -1;
				if (curPosition.y > 1)
					curPosition.y = 1;
				if (curPosition.y < -1)
					curPosition.y = -1;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 13 && camera.orthographicSize < 14f) {
				if (curPosition.x > 2f)
					curPosition.x = 2;
				if (curPosition.x < -2)
					curPosition.x = -2;
				if (curPosition.y > 2)
					curPosition.y = 2;
				if (curPosition.y < -2)
					curPosition.y = -2;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 12 && camera.orthographicSize < 13f) {
				if (curPosition.x > 3f)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				if (curPosition.y > 3)
					curPosition.y = 3;
				if (curPosition.y < -3)
					curPosition.y = -3;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 11 && camera.orthographicSize < 12f) {
				if (curPosition.x > 3f)
					curPosition.x = 3;
				if (curPosition.x < -3)
					curPosition.x = -3;
				if (curPosition.y > 4)
					curPosition.y = 4;
				if (curPosition.y < -4)
					curPosition.y = -4;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 10 && camera.orthographicSize < 11f) {
				if (curPosition.x > 4f)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				if (curPosition.y > 5)
					curPosition.y = 5;
				if (curPosition.y < -5)
					curPosition.y = -5;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 9 && camera.orthographicSize < 10f) {
				if (curPosition.x > 4f)
					curPosition.x = 4;
				if (curPosition.x < -4)
					curPosition.x = -4;
				if (curPosition.y > 6)
					curPosition.y = 6;
				if (curPosition.y < -6)
					curPosition.y = -6;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 8 && camera.orthographicSize < 9f) {
				if (curPosition.x > 5f)
					curPosition.x = 5;
				if (curPosition.x < -5)
					curPosition.x = -5;
				if (curPosition.y > 7)
					curPosition.y = 7;
				if (curPosition.y < -7)
					curPosition.y = -7;
				t1.position = curPosition;
			}
		} else {
			// Any other piece follows the finger freely. While NewRay.flag is false, each new
			// distinct position is appended to pos and j follows i. Once the flag is true the
			// history freezes, so j keeps the last position recorded before the flag.
			t1.position = curPosition;
			if (NewRay.flag == false) {
				// The first move of a drag always records a point, because i was reset to -1 on
				// Began. Later moves record only when the position changed.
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
		  
			// Pair flags are refreshed on every move, so Join sees the latest alignment.
			JoiningFlag ();
		}
	}
	
	/// <summary>
	/// Snaps to whole units. For example, x 2.6 and y -1.4 become 3 and -1. The background keeps
	/// its z, while pieces settle at z -1.
	/// </summary>
	void ObjEnded (Transform t1)
	{
		
		var posx = Mathf.Round (t1.position.x);
		var posy = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (posx, posy, t1.position.z);
		}
		
		if (t1.name != "GameObject") {
			// If NewRay.flag is still set at release, the piece goes back along its recorded path
			// instead of staying where it was dropped. With no recorded move, j is -1 and TempPos
			// is used.
			if (NewRay.flag) {
				if (j == -1)
					t1.position = TempPos;
				else
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
			} else
				t1.position = new Vector3 (posx, posy, -2);
			// Steps back one or two more recorded points and falls back to the start position when
			// the history runs out. For example, with j 3 the piece ends at pos[1], and with j 1
			// it ends at scanPos. NewRay.doray is cleared on every path.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					if (NewRay.flag) {
						if (j == -1) {
							t1.position = new Vector3 (scanPos.x, scanPos.y, -1);
						} else {
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
						}
					}
					NewRay.doray = false;
				}
			} else {
				// Every call from Update passes the field t as t1, so this keeps the y that was
				// just rounded.
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
			
		}
	}
	
	/// <summary>
	/// JoiningFlag runs twice before any checks. Each group block then requires its pair flags,
	/// counts the join, and moves every descendant of the H piece except the H piece itself under
	/// the M piece's parent. DetachChildren flattens the tree, so each descendant becomes a direct
	/// child of par. Children tagged "Run" (or "RunU", "RunL" in the marked loops) become visible.
	/// Clearing the group flag makes the block run only once.
	/// </summary>
	void Join ()
	{
		// par starts as the plane. After the blocks below, it is the target parent of the last
		// group joined in this call, and the finish block gathers from it.
		Transform par = plane;
		JoiningFlag ();
		JoiningFlag ();
		if (lib == true && FiR == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin5.MiR.parent;
			Transform[] allChildren = ForJoin5.HiR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.HiR.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
      
			lib = false;
		}
    
      
		if (gem == true && FeR == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin5.MeR.parent;
			Transform[] allChildren = ForJoin5.HeR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.HeR.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
      
			gem = false;
		}
    
      
		if (aqu == true && FqR == true && Fa3R == true && Fr2R == true) { 
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin5.MqR.parent;
			Transform[] allChildren = ForJoin5.HqR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.HqR.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
      
			allChildren = ForJoin5.Ha3R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.Ha3R.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
      
			allChildren = ForJoin5.Hr2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.Hr2R.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
      
			aqu = false;
		}
		
      
		if (leo == true && FlD == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin5.MlD.parent;
			Transform[] allChildren = ForJoin5.HlD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.HlD.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
      
			leo = false;

		}
		if (tau == true && FaD == true && Fr1D == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin5.MaD.parent;
			Transform[] allChildren = ForJoin5.HaD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.HaD.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			allChildren = ForJoin5.Hr1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.Hr1D.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "RunU")
						child.renderer.enabled = true;
				}
			}
			tau = false;
		}
		
		if (sag == true && FgD == true && Ft2D == true && Fi4D == true) {
			count++;
			if (count < w1) {
				audio.clip = connect;
				audio.Play ();
			}
			par = ForJoin5.MgD.parent;
			Transform[] allChildren = ForJoin5.HgD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.HgD.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			
			allChildren = ForJoin5.Ht2D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.Ht2D.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "RunL")
						child.renderer.enabled = true;
				}
			}
			
			allChildren = ForJoin5.Hi4D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != ForJoin5.Hi4D.transform.name) {
					child.DetachChildren ();
					child.parent = par;
					if (child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			sag = false;
		}
     
		// Runs once, when the last group is cleared. It turns off pinch zoom, the back button, the
		// coin and hint icons and BackClick, then plays the success sound and starts the
		// particles.
		if (lib == false && gem == false && aqu == false && leo == false && tau == false && sag == false && music == true) {
			pinch = GetComponent<PinchZoom> ();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
            back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled = false;
            bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick>().enabled = false;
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
			// GetComponentsInChildren includes par itself, so par is also moved under mid unless
			// it shares mid's name.
			Transform[] allChildren = par.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform child in allChildren) {
				if (child.name != mid.name) {
					child.DetachChildren ();
					child.parent = mid;
				}
			}
			// Centres the joined shape and the background and sets the zoom to 12. Because 12
			// falls in the ±3 clamp band, the background is left inside its allowed box.
			mid.position = new Vector3 (0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3 (0, 0, plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame countdown in Update that leads to the LevelComplete panel.
			over = true;
			levelno = Application.loadedLevel + 1;
			// Only the first completion of this level hands reward work to soldavik_demo; replays leave
			// the saved progress unchanged.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent ("Level " + lno);

			// Looks up the current Parse user's row in UserDataTable.
			var query = Parse.ParseObject
			                 .GetQuery ("UserDataTable")
					.WhereEqualTo ("user_name", Parse.ParseUser.CurrentUser.Username);
			// The totals are read here on the calling thread, because the ContinueWith callback
			// below need not run on Unity's main thread. The lambda's t is the query task, not the
			// dragged transform.
			int totalCoins = PlayerPrefs.GetInt ("coins");
			int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
			query
					.FirstAsync ()
					.ContinueWith (t => {
				// Copies the coin and hint totals onto the row and starts a save without waiting
				// for its result.
				var s = t.Result;
				s ["total_coin_count"] = totalCoins;
			s ["total_hint_used_count"] = totalHints;
				s.SaveAsync ();
				
			});

		
		}
	}

	/// <summary>
	/// For each still-unjoined group, a pair flag becomes true only when three things hold:
	/// ForJoin5 reports a distance below 0.6, the hit collider has the expected name, and the two
	/// pieces line up exactly. The D pairs compare x and the R pairs compare y. For example, DlD
	/// 0.4, collider "e1" and x 3 against 3 sets FlD, while x 3 against 2 clears it. The exact
	/// float equality relies on the whole-unit snapping in ObjEnded. Flags of groups already joined
	/// keep their last value.
	/// </summary>
	void JoiningFlag ()
	{
		if (leo == true) { 
			if (ForJoin5.DlD < 0.6f && (ForJoin5.HlD.collider).name == "e1") {
				if ((ForJoin5.HlD.collider).transform.position.x == ForJoin5.MlD.position.x) {
					FlD = true;
				} else
					FlD = false;
			} else
				FlD = false;
		}
		
		// tau needs both of its pairs, u and u1, and Join checks FaD and Fr1D together.
		if (tau == true) {
			if (ForJoin5.DaD < 0.6f && (ForJoin5.HaD.collider).name == "u") { 
				if ((ForJoin5.HaD.collider).transform.position.x == ForJoin5.MaD.position.x) {
					FaD = true;
				} else
					FaD = false;
			} else
				FaD = false;
			if (ForJoin5.Dr1D < 0.6f && (ForJoin5.Hr1D.collider).name == "u1") { 
				if ((ForJoin5.Hr1D.collider).transform.position.x == ForJoin5.Mr1D.position.x) {
					Fr1D = true;
				} else
					Fr1D = false;  
			} else
				Fr1D = false;
		}
    
		// sag has three pairs, and Join merges it only when all three flags are true.
		if (sag == true) {
			if (ForJoin5.DgD < 0.6f && (ForJoin5.HgD.collider).name == "i3") { 
				if ((ForJoin5.HgD.collider).transform.position.x == ForJoin5.MgD.position.x) {
					FgD = true;
				} else
					FgD = false;  
			} else
				FgD = false;
			if (ForJoin5.Dt2D < 0.6f && (ForJoin5.Ht2D.collider).name == "a4") { 
				if ((ForJoin5.Ht2D.collider).transform.position.x == ForJoin5.Mt2D.position.x) {
					Ft2D = true;
				} else
					Ft2D = false;  
			} else
				Ft2D = false;
			if (ForJoin5.Di4D < 0.6f && (ForJoin5.Hi4D.collider).name == "u3") { 
				if ((ForJoin5.Hi4D.collider).transform.position.x == ForJoin5.Mi4D.position.x) {
					Fi4D = true;
				} else
					Fi4D = false;  
			} else
				Fi4D = false;
		}
    
		// The R groups join side by side, so alignment is checked on y rather than x.
		if (lib == true) {
			if (ForJoin5.DiR < 0.6f && (ForJoin5.HiR.collider).name == "b") {
				if ((ForJoin5.HiR.collider).transform.position.y == ForJoin5.MiR.position.y) {
					FiR = true;
				} else
					FiR = false;
			} else
				FiR = false;
		}
    
		if (gem == true) {
			if (ForJoin5.DeR < 0.6f && (ForJoin5.HeR.collider).name == "m") { 
				if ((ForJoin5.HeR.collider).transform.position.y == ForJoin5.MeR.position.y) {
					FeR = true;
				} else
					FeR = false;  
			} else
				FeR = false;
		}
    
		// aqu needs its three pairs, u1, r2 and i5, all true before Join merges it.
		if (aqu == true) {
			if (ForJoin5.DqR < 0.6f && (ForJoin5.HqR.collider).name == "u1") { 
				if ((ForJoin5.HqR.collider).transform.position.y == ForJoin5.MqR.position.y) {
					FqR = true;
				} else
					FqR = false;  
			} else
				FqR = false;
		
			if (ForJoin5.Da3R < 0.6f && (ForJoin5.Ha3R.collider).name == "r2") { 
				if ((ForJoin5.Ha3R.collider).transform.position.y == ForJoin5.Ma3R.position.y) {
					Fa3R = true;
				} else
					Fa3R = false;  
			} else
				Fa3R = false;
			if (ForJoin5.Dr2R < 0.6f && (ForJoin5.Hr2R.collider).name == "i5") { 
				if ((ForJoin5.Hr2R.collider).transform.position.y == ForJoin5.Mr2R.position.y) {
					Fr2R = true;
				} else
					Fr2R = false;  
			} else
				Fr2R = false;
		}
    
	}
}

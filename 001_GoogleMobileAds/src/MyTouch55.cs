/*
 * Runs one puzzle level. Update takes single-finger touches, raycasts to pick a piece's parent,
 * drags it (or pans the board root named "GameObject" within zoom-based limits), and on release
 * snaps it to whole units through ObjEnded. Six frames after each release it calls Join, which
 * refreshes per-piece flags with JoiningFlag from static distances and transforms on ForJoin55.
 * For each of seven groups whose flags are all true, Join reparents the pieces and plays a sound.
 * When all seven static group flags are false, it hides UI, shows particles, centers the board and
 * pushes totals to Parse. Update then counts 180 frames before showing the LevelComplete animator.
 */
using UnityEngine;
using Parse;

public class MyTouch55 : MonoBehaviour
{
	/// <summary>
	/// Seven group flags. Each starts true in Start and is cleared by Join once its group joins.
	/// Touch handling in Update stops once all are false. They are static, so other classes can
	/// read or set them.
	/// </summary>
	public static bool con, can, quo, jes, car, bis, fat;


	/// <summary>
	/// Per-piece join flags, one or more per group. JoiningFlag recomputes them only for groups
	/// still pending, and Join needs every flag of a group to be true.
	/// </summary>
	private bool FnR, FsR, Fs1R, Fo1R, Fa2R, Fe1R, FuR, Fo2R, Fe2R, FaD, FoD, FhD, FtD;

	/// <summary>
	/// lno is the loaded level index, used in the analytics event name. j indexes the last recorded
	/// drag position, or -1 when none is recorded.
	/// </summary>
	private int lno,j;
	private bool music;
	private bool isdown;
	Vector3 scanPos, offset, screenPoint, TempPos,q;
	/// <summary>
	/// Drag path of the held piece: ObjMove writes each new distinct position at index i, which is
	/// reset to -1 when a touch begins. ObjEnded walks back through it.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	int i = -1;
	float l;
	Transform t, level, plane;
	bool mov;
	/// <summary>
	/// Four completion emitters, kept hidden from Start until Join finishes the level.
	/// </summary>
	ParticleEmitter p, p1, p2, p3;
	PinchZoom pinch;
	GameObject g;
	int coin;
	float dist;
	Vector3 Border;
	/// <summary>
	/// Set to the loaded level plus one, both when coins are awarded and on completion.
	/// </summary>
	public static int levelno;
	/// <summary>
	/// Caches scene objects by name, so each name looked up here must exist in the loaded scene.
	/// Update and Join use these references without null checks.
	/// </summary>
	void Start()
	{		
		back = GameObject.Find ("previous");
		hcoin = GameObject.Find ("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level = GameObject.Find ("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// The group flags are static and keep their values across scene loads, so they must be
		// reset here for the level to be playable again.
		con = can = quo = jes = car = bis = fat = true;
		FnR = FsR = Fs1R = Fo1R = Fa2R = Fe1R = FuR = Fo2R = Fe2R = FaD = FoD = FhD = FtD = false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// Both the emitter and its renderer are switched off, so nothing is emitted or drawn until
		// completion turns both back on.
		p.enabled=false;
		p.renderer.enabled=false;
		p1.enabled=false;
		p1.renderer.enabled=false;
		p2.enabled=false;
		p2.renderer.enabled=false;
		p3.enabled=false;
		p3.renderer.enabled=false;
		// count is the number of groups joined so far; Join uses it to limit the connect sound.
		count = 0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}

	/// <summary>
	/// Join sets over at completion to start the frame timer. work is cleared when the timer passes
	/// 180, which stops all dragging.
	/// </summary>
	public static bool over, work;
	int timer;
	private Animator light;

	/// <summary>
	/// Set in the inspector. At completion every piece under the last joined parent is moved under
	/// it, and it is recentered.
	/// </summary>
	public Transform mid;
		
	void Update()
	{
		// The coin award runs once per raise of soldavik_demo.incr_coin, because the flag is
		// cleared at the end. Example: with level 3 loaded and LevelCount 3, 3 <= 3 holds, so
		// coins rise by 5 and LevelCount becomes 4. A later replay sees 4 > 3 and awards nothing.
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

		// w is set when a touch ends, and wait counts frames from then. wait reaches 6 on the
		// sixth following frame, so Join runs then and both are reset.
		if (w == true) {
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
		// timer is not reset here, so once it passes 180 this block runs again every later frame
		// with the same effect.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		// This local shadows the count field that counts joined groups, so that field is untouched
		// by input handling.
		int count = Input.touchCount;
		// Lifting all fingers re-enables dragging, and a second finger disables it. So a pinch
		// that drops to one finger does not start a drag until every finger has lifted.
		if (count == 0) {
			mov = true;
		}
		if (count >= 2) {
			mov = false;
		}
		// Once every group has joined, touch input is ignored entirely.
		if (con == false && can == false && quo == false && jes == false && car == false && bis == false && fat == false) {
			
		} else {
			if (mov && work) {
				if (count == 1) {
					Touch touch = Input.GetTouch (0);
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						// g is cleared only on Began. A miss therefore leaves no target, and the
						// later phase blocks skip via their g != null checks.
						g = null;
						if(Physics.Raycast(ray,out hit))
						{
							g = hit.collider.gameObject;
							// Colliders with these names are never dragged as pieces; "Plane" is
							// handled separately below to pan the board.
							if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
							{
								// The dragged object is the hit collider's parent. i and j are
								// reset so path recording starts fresh for this touch.
								t = g.transform.parent;
								i = j = -1;
								print(t.name);
								// Parents with these names stay put, since the assignment writes
								// back the same position. Any other parent is lifted to z = -2
								// while held, and ObjEnded later drops it to z = -1.
								if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
								{
									t.position=new Vector3(t.position.x,t.position.y,t.position.z);
								}
								else
								{
								t.position=new Vector3(t.position.x,t.position.y,-2);
								ObjBegan(t);
								}
							}
							// A hit on "Plane" drags its parent. ObjMove pans it within limits
							// only when that parent is named "GameObject".
							if(g.name=="Plane")
							{
								t = g.transform.parent;
								ObjBegan(t);
							}
	
						}
					}
					// Moved and Stationary both call ObjMove, so the piece tracks the finger every
					// frame. A stationary finger adds no path entries because ObjMove records only
					// changed positions.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
						  if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						  {
							 t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						  }
						  else
						  {
							 t.position=new Vector3(t.position.x,t.position.y,-2);
							 ObjMove (t);
						  }
						}
						if(g.name=="Plane")
						{
							ObjMove(t);
						}
					}
					if (g != null && touch.phase == TouchPhase.Stationary) {
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
						  if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
						  {
							 t.position=new Vector3(t.position.x,t.position.y,t.position.z);
						  }
						  else
						  {
							 t.position=new Vector3(t.position.x,t.position.y,-2);
							 ObjMove (t);
						  }
						}
						if(g.name=="Plane")
						{
							ObjMove(t);
						}
					}
					// Release snaps the piece through ObjEnded, then sets w so Join runs a few
					// frames later.
					if (g != null && touch.phase == TouchPhase.Ended) {
						if(g.name!="Plane" && g.name!="L" && g.name!="B" && g.name!="U" && g.name!="R" && g.name!="levels" && g.name!="next" && g.name!="replay" && g.name!="play")
						{
							if(t.name=="Pause" || t.name=="LevelComplete" || t.name=="Camera" || t.name=="Question" || t.name=="Coins" || t.name=="Hint" || t.name=="ref" || t.name=="loading")
							{
								t.position=new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
							  t.position=new Vector3(t.position.x,t.position.y,-2);
							  ObjEnded (t);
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
		}
	}

	/// <summary>
	/// Stores the offset between the object and the finger's world point at the object's screen
	/// depth, so the grip point stays fixed while dragging. Example: object at (3,2) and finger
	/// mapped to (2.5,2) give offset (0.5,0); a finger later at (4,1) puts the object at (4.5,1).
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch (0).position.x,Input.GetTouch (0).position.y,screenPoint.z));
		TempPos = t1.position;
		if (t1.name != "GameObject") {
		}
	}

	/// <summary>
	/// Moves the held object to the finger's world point plus the offset from ObjBegan.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, screenPoint.z);
		Vector3 pos = Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		if (t1.name == "GameObject") {
			// Board pan limits depend on the orthographicSize band of this object's camera.
			// Example: size 12.5 falls in [12,13), so x and y are clamped to ±3 and (5,-1) becomes
			// (3,-1). The bands do not overlap, and a size below 8 or above 15 matches none, so
			// the board does not move.
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15)
			{
				if(pos.x > 0) {pos.x = 0f;}
				if(pos.x < -0) {pos.x = -0f;}
				if(pos.y > 0) {pos.y = 0f;}
				if(pos.y < -0) {pos.y = -0f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				if(pos.x > 1) {pos.x = 1f;}
				if(pos.x < -1) {pos.x = -1f;}
				if(pos.y > 1) {pos.y = 1f;}
				if(pos.y < -1) {pos.y = -1f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
			{
				if(pos.x > 2) {pos.x = 2f;}
				if(pos.x < -2) {pos.x = -2f;}
				if(pos.y > 2) {pos.y = 2f;}
				if(pos.y < -2) {pos.y = -2f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
			{
				if(pos.x > 3) {pos.x = 3f;}
				if(pos.x < -3) {pos.x = -3f;}
				if(pos.y > 3) {pos.y = 3f;}
				if(pos.y < -3) {pos.y = -3f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
			{
				if(pos.x > 3) {pos.x = 3f;}
				if(pos.x < -3) {pos.x = -3f;}
				if(pos.y > 4) {pos.y = 4f;}
				if(pos.y < -4) {pos.y = -4f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
			{
				if(pos.x > 4) {pos.x = 4f;}
				if(pos.x < -4) {pos.x = -4f;}
				if(pos.y > 5) {pos.y = 5f;}
				if(pos.y < -5) {pos.y = -5f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
			{
				if(pos.x > 4) {pos.x = 4f;}
				if(pos.x < -4) {pos.x = -4f;}
				if(pos.y > 6) {pos.y = 6f;}
				if(pos.y < -6) {pos.y = -6f;}
				t1.position = pos;
			}
			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
			{
				if(pos.x > 5) {pos.x = 5f;}
				if(pos.x < -5) {pos.x = -5f;}
				if(pos.y > 7) {pos.y = 7f;}
				if(pos.y < -7) {pos.y = -7f;}
				t1.position = pos;
			}
		} else {
			// Pieces follow the finger unclamped. The path is recorded only while NewRay.flag is
			// false, but JoiningFlag is refreshed on every move either way.
			t1.position = pos;
			if(NewRay.flag==false){
			// The first sample is always stored, and later ones only when the position changed
			// since the last sample. j then mirrors i as the newest index.
			if (i == -1) {
				i++;
				TempPos = t1.position;
				this.pos[i] = TempPos;
			} else if (t1.position != TempPos) {
				i++;
				TempPos = t1.position;
				this.pos [i] = TempPos;
			}
			j=i;
			}
			JoiningFlag();
		}
	}

	/// <summary>
	/// On release the board snaps to whole units. A piece either snaps to its rounded position or,
	/// while NewRay.flag is true, steps back along its recorded path. Mathf.Round returns the even
	/// integer on .5 ties, so 2.5 becomes 2 and (3.4,-1.6) becomes (3,-2).
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float temp1,temp2;
		temp1 = Mathf.Round (t1.position.x);
		temp2 = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3 (temp1, temp2, t1.position.z);
		}

		if (t1.name != "GameObject") {
			// With NewRay.flag true, the piece moves back two samples. Example: j = 4 ends at
			// rounded pos[2] with z = -1. If j is 1, it steps to pos[0] and then, with j = -1, to
			// scanPos, where the touch began. If j is -1 at the start, it returns to TempPos.
			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
			} else {
					// With NewRay.flag false, the piece is rounded at z = -2 and then lowered to z
					// = -1 below.
					t1.position = new Vector3 (temp1, temp2, -2);
			}

			if (NewRay.flag == true) {
				if (j == -1) {
					t1.position = new Vector3 (TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				} else {
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y, -1) : new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -1);
					if (NewRay.flag == true) {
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
				t1.position = new Vector3 (t1.position.x,t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// Back button, coin display, bulb and hrajmudra objects, found by name in Start and hidden at
	/// completion.
	/// </summary>
	GameObject back, hcoin, bulb, rajmudra;	

	bool w;
	int wait;
	
	/// <summary>
	/// w1 caps the connect sound: it plays only while count &lt; 7, so the seventh group to join
	/// plays no connect clip. The success clip then plays if that finishes the level.
	/// </summary>
	int count;
	int w1 = 7;
	public AudioClip connect;
	public AudioClip success;
	/// <summary>
	/// Refreshes the piece flags, then checks each pending group. A group whose flags are all true
	/// has every descendant of its H transforms moved directly under the parent of its M transform.
	/// GetComponentsInChildren includes the root itself, which the name test skips. Children are
	/// detached first so the result is flat. Renderers with the group's tag are shown, and the
	/// group flag is cleared so the group never joins twice.
	/// </summary>
	void Join()
	{
		// temp ends up as the parent of the last group joined in this call, or plane if none
		// joined, and the completion block reparents from it.
		Transform temp = plane;
		JoiningFlag ();
		JoiningFlag ();
		if (con&& FnR && FsR && Fs1R && Fo1R) {
				count++;
				if(count<w1)
				{
				audio.clip = connect;
				audio.Play();
				}
				temp = ForJoin55.MnR.parent;
				Transform[] t = ForJoin55.HnR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HnR.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
						}
				}
				t = ForJoin55.HsR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HsR.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag== "Run")
								{
									c.renderer.enabled = true;
								}
						}
				}
				t = ForJoin55.Hs1R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.Hs1R.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
						}
				}
				t = ForJoin55.Ho1R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.Ho1R.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
					}
				}
				con = false;
		}
		if (can && Fa2R && Fe1R) {
			count++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
				temp = ForJoin55.Ma2R.parent;
				Transform[] t = ForJoin55.Ha2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.Ha2R.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
						}
				}
				t = ForJoin55.He1R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.He1R.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
					}
				}
				can = false;
		}
		if (quo && FuR && Fo2R) {
			count++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
				temp = ForJoin55.MuR.parent;
				Transform[] t = ForJoin55.HuR.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HuR.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
						}
				}
				t = ForJoin55.Ho2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.Ho2R.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
					}
				}
				quo = false;
		}
		if (jes && Fe2R) {
			count++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
				temp = ForJoin55.Me2R.parent;
				Transform[] t = ForJoin55.He2R.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.He2R.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
					}
				}
				jes = false;
		}
		if (car && FaD && FoD) {
			count++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
				temp = ForJoin55.MaD.parent;
				Transform[] t = ForJoin55.HaD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HaD.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
						}
				}
				t = ForJoin55.HoD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HoD.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								// This group shows renderers tagged "RunU", and the next group
								// shows "RunR" instead of "Run".
								if(c.tag=="RunU")
								{
									c.renderer.enabled = true;
								}
					}
				}
				car = false;
		}
		if (bis && FhD) {
			count++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
				temp = ForJoin55.MhD.parent;
				Transform[] t = ForJoin55.HhD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HhD.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="RunR")
								{
									c.renderer.enabled = true;
								}
						}
				}
				bis = false;
		}
		if (fat && FtD) {
			count++;
			if(count<w1)
			{
			audio.clip = connect;
			audio.Play();
			}
				temp = ForJoin55.MtD.parent;
				Transform[] t = ForJoin55.HtD.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != ForJoin55.HtD.transform.name) {
								c.DetachChildren ();
								c.parent = temp;
								if(c.tag=="Run")
								{
									c.renderer.enabled = true;
								}
					}
				}
				fat = false;
		}

		// music guards the completion block so it runs only once per level. It hides navigation
		// and hint UI, stops pinch zoom and back handling, and plays the success clip.
		if (con == false && can == false && quo == false && jes == false && car == false && bis == false && fat == false && music==true) {
				pinch = GetComponent<PinchZoom> ();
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

				p.enabled=true;
				p.renderer.enabled=true;
				p1.enabled=true;
				p1.renderer.enabled=true;
				p2.enabled=true;
				p2.renderer.enabled=true;
				p3.enabled=true;
				p3.renderer.enabled=true;
	
				// Moves every descendant of temp under mid. mid and plane are then recentered at
				// x,y = 0 and the zoom is set to 12.
				Transform[] t = temp.transform.GetComponentsInChildren<Transform> ();
				foreach (Transform c in t) {
						if (c.name != mid.name) {
								c.DetachChildren ();
								c.parent = mid;
						}
				}
				mid.position = new Vector3 (0, 0, mid.position.z);
				camera.orthographicSize=12;
				plane.position = new Vector3 (0, 0, plane.position.z);
				light.SetBool ("on", true);
				// Starts the 180-frame timer in Update that shows the LevelComplete animator.
				over = true;
				levelno = Application.loadedLevel + 1;
				
				// soldavik_demo.dowork is set only when this level has not yet been counted as
				// completed, the same test as the coin award.
				if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
					soldavik_demo.dowork = true;	
				}

				// Analytics event named after the loaded level index stored in Start.
				FlurryManager.logEvent("Level " + lno);

				// Looks up the current user's row by user name. The coin and hint totals are read
				// before the asynchronous query, and the continuation writes them into the found
				// row and saves it.
				ParseQuery<ParseObject> query = ParseObject.GetQuery ("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt ("coins");
				int totalHints = PlayerPrefs.GetInt ("total_hint_used_count");
				query.FirstAsync ().ContinueWith (t1 => {
				ParseObject gameScore = t1.Result;
				gameScore ["total_coin_count"] = totalCoins;
				gameScore ["total_hint_used_count"] = totalHints;
				gameScore.SaveAsync ();
				return;
				});


				
			}

	}

	 /// <summary>
	 /// Recomputes piece flags for pending groups only; flags of joined groups keep their last
	 /// values. A flag is true when the ForJoin55 distance is under 0.6, the H object's collider
	 /// has the expected name, and its x (D groups) or y (R groups) equals the M transform's
	 /// exactly. Example: DaD 0.4, collider "r" and both x = 3 set FaD; x values 3 and 4 clear it.
	 /// </summary>
	 private void JoiningFlag()
	 {
		if (car) {
			
					// Exact float equality can hold only once both positions match exactly, such
					// as after ObjEnded rounds a piece to whole units. Join runs only after a
					// release, when that rounding has already happened.
					if (ForJoin55.DaD < .6 && ForJoin55.HaD.collider.name == "r") {
						if (ForJoin55.HaD.collider.transform.position.x == ForJoin55.MaD.position.x) {
								FaD = true;
						} else
								FaD = false;
					} else {
						
								FaD = false;
					}

					if (ForJoin55.DoD < .6 && ForJoin55.HoD.collider.name == "l1") {
						if (ForJoin55.HoD.collider.transform.position.x == ForJoin55.MoD.position.x) {

								FoD = true;
						} else
								FoD = false;
					} else {
						
								FoD = false;
					}
		}
				
				if (bis) {
						if (ForJoin55.DhD < .6 && ForJoin55.HhD.collider.name == "o2") {
								if (ForJoin55.HhD.collider.transform.position.x == ForJoin55.MhD.position.x) {
										
										FhD = true;
								} else
										FhD = false;
						} else {
							
										FhD = false;
						}
				}

				if (fat) {
						if (ForJoin55.DtD < .6 && ForJoin55.HtD.collider.name == "h1") {
								if (ForJoin55.HtD.collider.transform.position.x == ForJoin55.MtD.position.x) {
										
										FtD = true;
								} else
										FtD = false;
						} else {									
										FtD = false;
						}
				}
		
				if (con) {
						if (ForJoin55.DnR < .6 && ForJoin55.HnR.collider.name == "f") {
								if (ForJoin55.HnR.collider.transform.position.y == ForJoin55.MnR.position.y) {
										
										FnR = true;
								} else
										FnR = false;
						} else {									
										FnR = false;
						}
		
						if (ForJoin55.DsR < .6 && ForJoin55.HsR.collider.name == "s1") {
								if (ForJoin55.HsR.collider.transform.position.y == ForJoin55.MsR.position.y) {
										
										FsR = true;
								} else
										FsR = false;
						} else {									
										FsR = false;
						}
		
						if (ForJoin55.Ds1R < .6 && ForJoin55.Hs1R.collider.name == "i1") {
								if (ForJoin55.Hs1R.collider.transform.position.y == ForJoin55.Ms1R.position.y) {
										
										Fs1R = true;
								} else
										Fs1R = false;
						} else {									
										Fs1R = false;
						}
			
						if (ForJoin55.Do1R < .6 && ForJoin55.Ho1R.collider.name == "n1") {
								if (ForJoin55.Ho1R.collider.transform.position.y == ForJoin55.Mo1R.position.y) {
										Fo1R = true;
								} else
										Fo1R = false;
						} else {
										Fo1R = false;
						}
				}
		
				if (can) {
						if (ForJoin55.Da2R < .6 && ForJoin55.Ha2R.collider.name == "n2") {
								if (ForJoin55.Ha2R.collider.transform.position.y == ForJoin55.Ma2R.position.y) {
										
										Fa2R = true;
								} else
										Fa2R = false;
						} else {									
										Fa2R = false;
						}
		
						if (ForJoin55.De1R < .6 && ForJoin55.He1R.collider.name == "l") {
								if (ForJoin55.He1R.collider.transform.position.y == ForJoin55.Me1R.position.y) {
										
										Fe1R = true;
								} else
										Fe1R = false;
						} else {									
										Fe1R = false;
						}
				}
		
				if (quo) {
						if (ForJoin55.DuR < .6 && ForJoin55.HuR.collider.name == "o2") {
								if (ForJoin55.HuR.collider.transform.position.y == ForJoin55.MuR.position.y) {
										
										FuR = true;
								} else
										FuR = false;
						} else {									
										FuR = false;
						}
		
						if (ForJoin55.Do2R < .6 && ForJoin55.Ho2R.collider.name == "i2") {
								if (ForJoin55.Ho2R.collider.transform.position.y == ForJoin55.Mo2R.position.y) {
										
										Fo2R = true;
								} else
										Fo2R = false;
						} else {									
										Fo2R = false;
						}
				}
		
				if (jes) {
						if (ForJoin55.De2R < .6 && ForJoin55.He2R.collider.name == "s3") {
								if (ForJoin55.He2R.collider.transform.position.y == ForJoin55.Me2R.position.y) {
										
										Fe2R = true;
								} else
										Fe2R = false;
						} else {									
										Fe2R = false;
						}
				}
		}
}

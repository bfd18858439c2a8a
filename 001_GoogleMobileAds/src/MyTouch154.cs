/*
 * Runs one puzzle level: single-finger touches drag pieces or pan the board, and six groups of
 * pieces are merged once their parts sit close enough and in line. Update raycasts each touch and
 * passes the hit object's parent through ObjBegan, ObjMove and ObjEnded. ObjMove records a drag
 * path that ObjEnded can rewind, and each release starts a short frame count after which Join
 * runs. Join calls JoiningFlag to refresh the per-piece flags from ForJoin154's static values and
 * reparents each finished group. When all six are done it plays the win effects, saves coins and
 * hints to Parse and arms a timer that shows the level-complete panel.
 */
using UnityEngine;
using Parse;
public class MyTouch154 : MonoBehaviour
{
	/// <summary>
	/// One flag per group still waiting to be merged. Join clears each one when its group joins,
	/// and Update stops handling touches once all six are false. They are static, so Start resets
	/// them, because static values outlive a scene reload.
	/// </summary>
	public static bool sou, cor, rea, hyd, iso, syn;
	/// <summary>
	/// Per-piece match flags written by JoiningFlag; a group merges only when every flag of that
	/// group is true. Flags ending in R are checked on y, those ending in D on x.
	/// </summary>
	bool FuR, FbR, Fo1R, Fr1R, Fs2R, Fa1R, Fi2R, FyD, FaD, FsD, FtD, Fy1D, Ft1D, Fe3D;
	int j;
	/// <summary>
	/// Join plays the connect sound only while count is below this. With 6, the first five merges
	/// play it and the sixth is left to the success sound.
	/// </summary>
	int w1=6;
 
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Becomes false as soon as two or more fingers are down and true again only when none are, so
	/// a pinch never turns into a drag, even after one finger lifts.
	/// </summary>
	bool mov;
	ParticleEmitter p, p1, p2, p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// over starts the frame timer for the level-complete panel; work set to false blocks all
	/// further dragging.
	/// </summary>
	public static bool over, work;
	int timer;
	/// <summary>
	/// Drag path of the current piece, one entry per changed position while NewRay.flag is false. i
	/// is the last written index and j is the one ObjEnded rewinds from; both are reset to -1 when
	/// a touch begins on a piece.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Animator light;
	int i = -1;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// Number of groups merged so far. Update declares a local of the same name for the touch
	/// count, which hides this field there.
	/// </summary>
	int count;
	int wait;
	bool w;
	public AudioClip connect;
	public AudioClip success;
	GameObject back, hcoin, bulb, rajmudra;
	int lno;
	int coin;
	// Use this for initialization
	void Start()
	{
		// GameObject.Find returns null if no active object has that name, so each of these objects
		// must be present and active when the level starts, or the following GetComponent calls
		// and later renderer calls fail.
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
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator>();
		// Reset here because static fields keep their values when a scene is reloaded.
		syn = iso = hyd = rea = cor = sou = true;
		FuR = FbR = Fo1R = Fr1R = Fs2R = Fa1R = Fi2R = FyD = FaD = FsD = FtD = Fy1D = Ft1D = Fe3D = false;
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		// The end-of-level particle emitters stay off until Join finishes the last group.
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
	
	// Update is called once per frame
	void Update()
	{
		// Awards level coins once per level. The bonus is given only if the saved LevelCount is
		// not past this scene, and LevelCount then moves to the next index, so replays give
		// nothing. Example: scene 7 with LevelCount 7 gives +5 coins and stores 8; replaying scene
		// 7 then fails 8 <= 7. The request flag is cleared either way.
		if (soldavik_demo.incr_coin) {
			levelno=Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				coin=coin+5;
				PlayerPrefs.SetInt("LevelCount",levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go=true;
			}
			soldavik_demo.incr_coin=false;
		}
		// Counts frames after a release. Join runs on the sixth Update after the touch ended, and
		// then the counter and flag reset, so Join reads ForJoin154 as it stands a few frames
		// after the drop.
		if (w) {
			wait++;		
		}
		if (wait > 5) {
			Join ();
			wait = 0;
			w=false;
		}
		// After completion, 181 frames pass before the panel animation starts. timer is not reset,
		// so this block repeats on each later frame.
		if (over) {
			timer++;
		}
		if (timer > 180) {
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);		
			onhit.isadd=true;
		}
		
		int count = Input.touchCount;
		
		if (count == 0) {
			mov = true;	
		}
		if (count >= 2) {
			mov = false;	
		}
		// Touches are handled only while a group is unmerged, exactly one finger is down, no
		// second finger has touched since all fingers were last lifted, and the level is not over.
		if (sou || cor || rea || hyd || iso || syn) {
			if (mov && work) {
				if (count == 1) {
					
					Touch touch = Input.GetTouch (0);
					
					// On Began the hit object and its parent are stored in g and t for the later
					// phases. Board edges, navigation and menu buttons are ignored. For UI parents
					// the position is rewritten unchanged and nothing else happens. Other pieces
					// are lifted to z -2 and their grab offset is taken, and a hit on Plane starts
					// a pan of its parent.
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						
						RaycastHit hit;
						g = null;
						if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
								i = j = -1;
								print (t.name);
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									t.position = new Vector3 (t.position.x, t.position.y, -2);
									ObjBegan (t);
								}
							}
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);		
							}
						}
					} else if (g != null && touch.phase == TouchPhase.Moved) {
						// Moved and Stationary reuse g and t from the Began touch, so a touch that
						// began on nothing leaves g null and is skipped.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);		
						}
					} else if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);		
						}
					} else if (g != null && touch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name=="loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjEnded (t);
							}
						}
						if (g.name == "Plane") {
							ObjEnded (t);		
						}
						// Every release, wherever it landed, schedules a Join through the frame
						// counter.
						w=true;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Stores the piece's start position and screen depth. It also stores the offset between the
	/// piece and the world point under the finger at that depth, so ObjMove keeps the same point of
	/// the piece under the finger instead of jumping its centre there.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint (scanPos);
		
		offset = scanPos - ( Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch(0).position.x, Input.GetTouch (0).position.y, screenPoint.z)));
		TempPos = t1.position;
		if (t1.name != "GameObject") {
		
		}
	}
	void ObjMove(Transform t1)
	{
		// Projects the finger back into world space at the depth saved in ObjBegan; Border is the
		// proposed new position.
		Vector3 q = new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 Border = Camera.main.ScreenToWorldPoint (q) + offset;
		// The board is panned only while the orthographic size of this object's camera is between
		// 8 and 15, with a limit that grows as the view zooms in. Example: at size 12.5, a
		// proposed (4.2, -1) becomes (3, -1). Above 14.4 the limit is 0, so the board can't move.
		// Outside 8 to 15 no range matches and the board stays where it is.
		if (t1.name == "GameObject") {
			
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				if (Border.x > 0f) {
					Border.x = 0f;
				}
				if (Border.x < -0f) {
					Border.x = -0f;
				}
				if (Border.y > 0f) {
					Border.y = 0f;
				}
				if (Border.y < -0f) {
					Border.y = -0f;
				}
				t1.position = Border;
			}
			
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				if (Border.x > 1f) {
					Border.x = 1f;
				}
				if (Border.x < -1f) {
					Border.x = -1f;
				}
				if (Border.y > 1f) {
					Border.y = 1f;
				}
				if (Border.y < -1f) {
					Border.y = -1f;
				}
				t1.position = Border;
			}
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (Border.x > 2f) {
					Border.x = 2f;
				}
				if (Border.x < -2f) {
					Border.x = -2f;
				}
				if (Border.y > 2f) {
					Border.y = 2f;
				}
				if (Border.y < -2f) {
					Border.y = -2f;
				}
				t1.position = Border;
			}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (Border.x > 3f) {
					Border.x = 3f;
				}
				if (Border.x < -3f) {
					Border.x = -3f;
				}
				if (Border.y > 3f) {
					Border.y = 3f;
				}
				if (Border.y < -3f) {
					Border.y = -3f;
				}
				t1.position = Border;
			}
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				if (Border.x > 3f) {
					Border.x = 3f;
				}
				if (Border.x < -3f) {
					Border.x = -3f;
				}
				if (Border.y > 4f) {
					Border.y = 4f;
				}
				if (Border.y < -4f) {
					Border.y = -4f;
				}
				t1.position = Border;
			}
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				if (Border.x > 4f) {
					Border.x = 4f;
				}
				if (Border.x < -4f) {
					Border.x = -4f;
				}
				if (Border.y > 5f) {
					Border.y = 5f;
				}
				if (Border.y < -5f) {
					Border.y = -5f;
				}
				t1.position = Border;
			}
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				if (Border.x > 4f) {
					Border.x = 4f;
				}
				if (Border.x < -4f) {
					Border.x = -4f;
				}
				if (Border.y > 6f) {
					Border.y = 6f;
				}
				if (Border.y < -6f) {
					Border.y = -6f;
				}
				t1.position = Border;
			}
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				if (Border.x > 5f) {
					Border.x = 5f;
				}
				if (Border.x < -5f) {
					Border.x = -5f;
				}
				if (Border.y > 7f) {
					Border.y = 7f;
				}
				if (Border.y < -7f) {
					Border.y = -7f;
				}
				t1.position = Border;
			}
		}
		else{
			// Pieces follow the finger with no limit. While NewRay.flag is false each new position
			// is appended to pos, so the path stops growing once the flag is set, and j keeps the
			// last position reached before that.
			t1.position = Border;
			if (!NewRay.flag) {
				if (i == -1) {
					i++;
					TempPos = t1.position;
					pos [i] = TempPos;
					
				} else {
					if (t1.position != TempPos) {
						i++;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
					
				}
				j = i;
			}
			
			// Match flags are refreshed on every move, though groups merge only in Join.
			JoiningFlag ();
		}
	}
	
	/// <summary>
	/// Snaps a released object to whole-number x and y. Mathf.Round sends halves to the even
	/// number, so 2.5 becomes 2 and 3.5 becomes 4. The board keeps its z, while pieces end at z -1,
	/// back from the -2 used while dragging.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float xf = Mathf.Round (t1.position.x);
		float yf = Mathf.Round (t1.position.y);
		if (t1.name == "GameObject") {
			t1.position = new Vector3(xf,yf,t1.position.z);
		}
		
		
		if (t1.name != "GameObject") {
			
			
			// When NewRay.flag is set at release, the piece is moved back along its recorded path
			// instead of being snapped where it is. With no path it returns to TempPos; otherwise
			// it steps back two entries. Example: a path pos[0..4] with j 4 ends at rounded
			// pos[2], and with j 1 it ends at scanPos, the position from the start of the touch.
			// doray is cleared on every piece release.
			if (NewRay.flag) {
				if (j == -1) {
					t1.position = TempPos;
				} else {
					t1.position = new Vector3 (Mathf.Round (pos [j].x), Mathf.Round (pos [j].y), -2);
				}
			} else {
				t1.position = new Vector3 (xf, yf, -2);
			}
			
			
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
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
		
		
	}
	
	/// <summary>
	/// Refreshes the match flags, then merges each pending group whose flags are all true. Every
	/// descendant of each of the group's pieces is flattened, reparented under the parent of the
	/// group's M transform, and shown if it carries the tag checked for that piece. A merged
	/// group's flag is cleared, so each group merges at most once.
	/// </summary>
	void Join()
	{
		// This local t hides the field. It starts as the board and ends as the parent of the last
		// group merged in this call, which the completion block below gathers under mid.
		Transform t = plane;
		
		JoiningFlag ();
		JoiningFlag ();
		if (sou && FuR && FbR) {
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			
			t = ForJoin154.MuR.parent;
			// GetComponentsInChildren includes the root itself, which the name test skips, and the
			// array is collected before the loop. Children detached from their parent in one step
			// are therefore still moved in their own later step.
			Transform[] level1 = ForJoin154.HuR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.HuR.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			level1 = ForJoin154.HbR.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.HbR.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			sou = false;
		}
		if (cor && Fo1R && Fr1R && Fs2R) {
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			t = ForJoin154.Mo1R.parent;
			Transform[] level1 = ForJoin154.Ho1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Ho1R.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			level1 = ForJoin154.Hr1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Hr1R.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			level1 = ForJoin154.Hs2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Hs2R.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			cor = false;
		}
		
		if (rea && Fa1R && Fi2R) {
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			t = ForJoin154.Ma1R.parent;
			Transform[] level1 = ForJoin154.Ha1R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Ha1R.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			level1 = ForJoin154.Hi2R.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Hi2R.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			rea = false;
		}
		
		
		
		if (hyd && FyD && FaD) {
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			t = ForJoin154.MyD.parent;
			Transform[] level1 = ForJoin154.HyD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.HyD.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "RunU") {
						children.renderer.enabled = true;
					}
				}
			}
			level1 = ForJoin154.HaD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.HaD.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			hyd = false;	
		}
		
		
		if (iso && FsD && FtD) {
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			t = ForJoin154.MsD.parent;
			Transform[] level1 = ForJoin154.HsD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.HsD.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "RunL") {
						children.renderer.enabled = true;
					}
				}
			}
			level1 = ForJoin154.HtD.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.HtD.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			iso = false;	
		}
		if (syn && Fy1D && Ft1D && Fe3D) {
			
			count++;
			if (count<w1) {
				audio.clip=connect;
				audio.Play();
			}
			t = ForJoin154.My1D.parent;
			Transform[] level1 = ForJoin154.Hy1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Hy1D.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "RunR") {
						children.renderer.enabled = true;
					}
				}
			}
			level1 = ForJoin154.Ht1D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.Ht1D.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			level1 = ForJoin154.He3D.transform.GetComponentsInChildren<Transform> ();
			foreach (Transform children in level1) {
				
				if (children.name != ForJoin154.He3D.transform.name) {
					children.DetachChildren ();
					children.parent = t;
					if (children.tag == "Run") {
						children.renderer.enabled = true;
					}
				}
			}
			
			syn = false;
			
		}
		// Runs once, when the last group has merged, with music guarding against repeats. It turns
		// off pinch zoom, back handling and the buttons found in Start, plays the success clip and
		// the particles, gathers the merged pieces under mid, centres mid and the board, and sets
		// the zoom to 12.
		if (!sou && !cor && !rea && !hyd && !iso && !syn && music) {
			pinch = this.GetComponent<PinchZoom> () ;
			pinch.enabled = false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled=false;
			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			this.gameObject.GetComponent<BackClick>().enabled=false;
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
			
			Transform[] levels = t.GetComponentsInChildren<Transform>();
			foreach(Transform children in levels)
			{
				if (children.name != mid.name) {
					children.DetachChildren();
					children.parent = mid;
				}
			}
			mid.position = new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position = new Vector3(0f,0f,plane.position.z);
			light.SetBool("on",true);
			over=true;
			levelno=Application.loadedLevel+1;
			
			// The same not-yet-passed test as the coin award in Update, here raising
			// soldavik_demo.dowork.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;
			}
			FlurryManager.logEvent ("Level "+lno);
			// Looks up the current user's row in UserDataTable and writes the stored coin and hint
			// totals. Both values are read from PlayerPrefs now, before the asynchronous query
			// returns, and the save is not awaited.
			var assets = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			assets.FirstAsync().ContinueWith(task =>
			                                 {
				ParseObject result = task.Result;
				result["total_coin_count"]=totalCoins;
				result["total_hint_used_count"]=totalHints;
				result.SaveAsync();
				
			});
			
		}
	}
	/// <summary>
	/// Recomputes the match flag of every piece in each pending group, while merged groups keep
	/// their last flags. A flag is true only if ForJoin154's distance for that piece is under 0.6,
	/// the collider of its ForJoin154 H member has the expected name, and that collider's x (D
	/// flags) or y (R flags) exactly equals the M transform's. Example: distance 0.4, a matching
	/// name and x 3 against 3 set the flag; x 3 against 2 clears it.
	/// </summary>
	void JoiningFlag()
	{
		if (hyd) {
			if (ForJoin154.DyD < 0.6f) {
				if (ForJoin154.HyD.collider.name == "d") {
					if (ForJoin154.HyD.collider.transform.position.x == ForJoin154.MyD.position.x) {
						FyD = true;
					} else {
						FyD = false;
					}
				} else {
					FyD = false;
				}
			} else {
				FyD = false;
			}
			
			if (ForJoin154.DaD < 0.6f) {
				if (ForJoin154.HaD.collider.name == "t2") {
					if (ForJoin154.HaD.collider.transform.position.x == ForJoin154.MaD.position.x) {
						FaD = true;
					} else {
						FaD = false;
					}
				} else {
					FaD = false;
				}
			} 
			else {
				FaD = false;
			}
		}
		if (iso) {
			if (ForJoin154.DsD < 0.6f) {
				if (ForJoin154.HsD.collider.name == "o2") {
					if (ForJoin154.HsD.collider.transform.position.x == ForJoin154.MsD.position.x) {
						FsD = true;
					} else {
						FsD = false;
					}
				} else {
					FsD = false;
				}
			} else {
				FsD = false;
			}
			
			if (ForJoin154.DtD < 0.6f) {
				if (ForJoin154.HtD.collider.name == "o4") {
					if (ForJoin154.HtD.collider.transform.position.x == ForJoin154.MtD.position.x) {
						FtD = true;
					} else {
						FtD = false;
					}
				} else {
					FtD = false;
				}
			} 
			else {
				FtD = false;
			}
		}
		if (syn) {
			if (ForJoin154.Dy1D < 0.6f) {
				if (ForJoin154.Hy1D.collider.name == "n") {
					if (ForJoin154.Hy1D.collider.transform.position.x == ForJoin154.My1D.position.x) {
						Fy1D = true;
					} else {
						Fy1D = false;
					}
				} else {
					Fy1D = false;
				}
			} else {
				Fy1D = false;
			}
			
			if (ForJoin154.Dt1D < 0.6f) {
				if (ForJoin154.Ht1D.collider.name == "h1") {
					if (ForJoin154.Ht1D.collider.transform.position.x == ForJoin154.Mt1D.position.x) {
						Ft1D = true;
					} else {
						Ft1D = false;
					}
				} else {
					Ft1D = false;
				}
			} 
			else {
				Ft1D = false;
			}
			
			if (ForJoin154.De3D < 0.6f) {
				if (ForJoin154.He3D.collider.name == "s3") {
					if (ForJoin154.He3D.collider.transform.position.x == ForJoin154.Me3D.position.x) {
						Fe3D = true;
					} else {
						Fe3D = false;
					}
				} else {
					Fe3D = false;
				}
			} 
			else {
				Fe3D = false;
			}
		}
		// The R groups compare y, so their pieces must sit on the same row as the target, while
		// the D groups above compare x. Exact float equality can hold because released pieces are
		// snapped to whole numbers.
		if (sou) {
			if (ForJoin154.DuR < 0.6f) {
				if (ForJoin154.HuR.collider.name == "l") {
					if (ForJoin154.HuR.collider.transform.position.y == ForJoin154.MuR.position.y) {
						FuR = true;
					} else {
						FuR = false;
					}
				} else {
					FuR = false;
				}
			} else {
				FuR = false;
			}
			if (ForJoin154.DbR < 0.6f) {
				if (ForJoin154.HbR.collider.name == "l1") {
					if (ForJoin154.HbR.collider.transform.position.y == ForJoin154.MbR.position.y) {
						FbR = true;
					} else {
						FbR = false;
					}
				} else {
					FbR = false;
				}
			} 
			else {
				FbR = false;
			}
		}
		if (cor) {
			if (ForJoin154.Do1R < 0.6f) {
				if (ForJoin154.Ho1R.collider.name == "r") {
					if (ForJoin154.Ho1R.collider.transform.position.y == ForJoin154.Mo1R.position.y) {
						Fo1R = true;
					} else {
						Fo1R = false;
					}
				} else {
					Fo1R = false;
				}
			} else {
				Fo1R = false;
			}
			if (ForJoin154.Dr1R < 0.6f) {
				if (ForJoin154.Hr1R.collider.name == "o2") {
					if (ForJoin154.Hr1R.collider.transform.position.y == ForJoin154.Mr1R.position.y) {
						Fr1R = true;
					} else {
						Fr1R = false;
					}
				} else {
					Fr1R = false;
				}
			} else {
				Fr1R = false;
			}
			if (ForJoin154.Ds2R < 0.6f) {
				if (ForJoin154.Hs2R.collider.name == "i1") {
					if (ForJoin154.Hs2R.collider.transform.position.y == ForJoin154.Ms2R.position.y) {
						Fs2R = true;
					} else {
						Fs2R = false;
					}
				} else {
					Fs2R = false;
				}
			} 
			else {
				Fs2R = false;
			}
		}
		if (rea) {
			if (ForJoin154.Da1R < 0.6f) {
				if (ForJoin154.Ha1R.collider.name == "c1") {
					if (ForJoin154.Ha1R.collider.transform.position.y == ForJoin154.Ma1R.position.y) {
						Fa1R = true;
					} else {
						Fa1R = false;
					}
				} else {
					Fa1R = false;
				}
			} else {
				Fa1R = false;
			}
			if (ForJoin154.Di2R < 0.6f) {
				if (ForJoin154.Hi2R.collider.name == "o5") {
					if (ForJoin154.Hi2R.collider.transform.position.y == ForJoin154.Mi2R.position.y) {
						Fi2R = true;
					} else {
						Fi2R = false;
					}
				} else {
					Fi2R = false;
				}
			} 
			else {
				Fi2R = false;
			}
		}
	}
}

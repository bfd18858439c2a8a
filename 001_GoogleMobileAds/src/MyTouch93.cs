/*
 * Runs a drag-and-connect puzzle level: single-finger touches drag pieces or pan the board, Join
 * attaches pieces to their targets, and a completion sequence saves progress. Update raycasts each
 * touch and sends the hit object's parent through ObjBegan, ObjMove and ObjEnded. ObjMove calls
 * JoiningFlag, which sets per-piece match flags from positions in ForJoin93. About six frames
 * after each touch ends, Join reparents every group whose flags are all true. Once all five groups
 * (mot, doc, raf, yat, sub) are joined, Join plays the finish effects, stores the coin and hint
 * totals through Parse, and starts a 180-frame timer before Update shows the LevelComplete
 * animation.
 */
using UnityEngine;
using Parse;

public class MyTouch93 : MonoBehaviour
{

	/// <summary>
	/// True while a group is still unjoined. Join sets each one to false at most once, and
	/// JoiningFlag stops refreshing that group's flags after it is false.
	/// </summary>
	public static bool mot, doc, raf, yat, sub;
	/// <summary>
	/// Per-piece match flags written by JoiningFlag and read by Join: FoR, FrR and Fo2R gate mot,
	/// and Fo4R, FkR and Fa5R gate doc.
	/// </summary>
	bool FoR, FrR, Fo2R, Fo4R, FkR, Fa5R;
	/// <summary>
	/// Fa1D alone gates raf, and Fa2D alone gates yat.
	/// </summary>
	bool Fa1D, Fa2D;
	/// <summary>
	/// All three must be true for sub to join.
	/// </summary>
	bool Fb1D, Fa5D, Fi1D;
	/// <summary>
	/// i is the index of the last entry written to pos, and j is the index that ObjEnded rewinds
	/// from; both are -1 when nothing is recorded. Join plays the connect sound only while count is
	/// below w1.
	/// </summary>
	int i = -1, j, w1 = 5;
	bool music;
	bool isdown;
	Vector3 scanPos, offset, screenPoint;
	/// <summary>
	/// Positions recorded while a piece is dragged. ObjEnded uses them to step a released piece
	/// back along its path.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	Vector3 TempPos, q, Border;
	float l;
	Transform t, level, plane;
	/// <summary>
	/// False from the moment two or more fingers are down, and true again only when no finger
	/// touches. This blocks dragging for the rest of a pinch.
	/// </summary>
	bool mov;
	PinchZoom pinch;
	/// <summary>
	/// over starts the end timer in Update. Clearing work stops all touch handling once the
	/// level-complete screen is shown.
	/// </summary>
	public static bool over, work;
	int timer;
	Animator light;

	ParticleEmitter p, p1, p2, p3;

	public Transform mid;
	GameObject g;
	public static int levelno;

	public AudioClip connect, success;

	float dist;
	/// <summary>
	/// wait counts frames after a touch ends while w is true.
	/// </summary>
	int count, wait = 0; bool w;

	/// <summary>
	/// Caches the scene objects by name and puts every group into its pending state.
	/// </summary>
	void Start()
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();

		mot = doc = raf = yat = sub = true;
		FoR = FrR = Fo2R = Fo4R = FkR = Fa5R = Fa1D = Fa2D = Fb1D = Fa5D = Fi1D = false;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters stay hidden until Join turns them on at completion.
		p.enabled = false; p.renderer.enabled = false;
		p1.enabled = false; p1.renderer.enabled = false;
		p2.enabled = false; p2.renderer.enabled = false;
		p3.enabled = false; p3.renderer.enabled = false;
		count = 0;
		mov = true;
		light.SetBool ("on", false);
		over = false;
		timer = 0;
		work = true;
	}

	GameObject back;
	GameObject hcoin,bulb,rajmudra;
	int lno,coin;

	/// <summary>
	/// Per frame: settles coin rewards, fires the delayed Join, runs the end timer, then routes a
	/// single touch to the drag methods.
	/// </summary>
	void Update()
	{
		// Only the first clear of a level pays. For loaded level 3 with LevelCount 3, coins rise
		// by 5 and LevelCount becomes 4. A replay then finds 4 > 3 and pays nothing.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin=PlayerPrefs.GetInt("coins");
						// The same check decides soldavik_demo.dowork in Join, so both use LevelCount
						// before it is raised here.
						if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel )
						{
								coin=coin+5;
								PlayerPrefs.SetInt("LevelCount", levelno);
							    PlayerPrefs.SetInt("coins", coin);
								PlayerPrefs.Save();
								level_select.go = true;
						}
						soldavik_demo.incr_coin=false;
		}
		if(w)
		{
			wait++;

		}

		// wait reaches 6 six frames after the touch ended, so Join runs then, not in the frame of
		// release.
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}

		if(over)
		{
			timer++;

		}
		// Frame 181 after completion shows the LevelComplete animation and disables further touch
		// input through work.
		if(timer>180)
		{
			over = false;
						work=false;
			level.GetComponent<Animator>().SetBool("on",true);
						onhit.isadd=true;
			

		}

		int c = Input.touchCount;

		if (c == 0)
		{
			mov = true;
		}

		if( c >= 2)
		{
			mov = false;
		}
		// All groups are joined, so touches are ignored.
		if (!mot && !doc && !raf && !yat && !sub)
		{
		}
		else if(mov && work)
		{
			if (Input.touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;

					// g is cleared on every Began, so a touch that starts on empty space is
					// ignored in its later phases.
					g = null;
					if (Physics.Raycast(ray, out hit))
					{
						g = hit.collider.gameObject;
						// Hits on these named colliders are not dragged. g still keeps them, so
						// their Ended phase still sets w.
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent;
							// A new drag starts with an empty path history.
							i = j = -1;
							print(t.name);
							// Pieces under these parents are left where they are. Only other
							// parents are lifted to z -2 and start a drag.
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								t.position = new Vector3(t.position.x, t.position.y, t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x, t.position.y, -2f);
								ObjBegan(t);
							}
						}
						// Touching the Plane drags its parent, which pans the board.
						if (g.name == "Plane")
						{
							t = g.transform.parent;
							ObjBegan(t);
						}

					}
				}



				// The Moved, Stationary and Ended phases reuse g and t from Began, and do nothing
				// unless that Began hit a collider.
				if (g != null && touch.phase == TouchPhase.Moved)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
							ObjMove(t);
						}
					}

					if (g.name == "Plane")
					{
						ObjMove(t);
					}


				}

				if (g != null && touch.phase == TouchPhase.Stationary)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
							ObjMove(t);
						}
					}

					if (g.name == "Plane")
					{
						ObjMove(t);
					}


				}
				if (g != null && touch.phase == TouchPhase.Ended)
				{
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x, t.position.y, -2f);
							ObjEnded(t);
						}
					}

					if (g.name == "Plane")
					{
						ObjEnded(t);
					}

					// Schedules Join, whatever was touched.
					w = true;

				}


			}


		}
	}

	
	/// <summary>
	/// Records the drag's start position and the gap between the object and the finger, so the
	/// object keeps its place under the finger instead of jumping to it.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// The touch is projected at the object's own screen depth, so the offset only has the
		// in-plane difference.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;

		if (t1.name != "GameObject")
		{
		}
	}

	/// <summary>
	/// Moves the dragged transform to finger plus offset. Board pans are clamped; piece moves are
	/// recorded and then re-checked for matches.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// Panning range shrinks as orthographicSize grows. At 12.5 both axes clamp to ±3, and at
		// 9.5 x clamps to ±4 and y to ±6. Above 15 or below 8, no range matches and the board does
		// not move.
		if (t1.name == "GameObject")
		{

			if (GetComponent<Camera>().orthographicSize > 14.4  && GetComponent<Camera>().orthographicSize <= 15.0f)
			{
				
				if (curPosition.x > 0.0f) curPosition.x = 0.0f;
				if (curPosition.x < -0.0f) curPosition.x = -0.0f;
				if (curPosition.y > 0.0f) curPosition.y = 0.0f;
				if (curPosition.y < -0.0f) curPosition.y = -0.0f;
				t1.position = curPosition;
				
			}
			if (GetComponent<Camera>().orthographicSize >= 14.0f  && GetComponent<Camera>().orthographicSize <= 14.4)
			{
				if (curPosition.x > 1.0f) curPosition.x = 1.0f;
				if (curPosition.x < -1.0f) curPosition.x = -1.0f;
				if (curPosition.y > 1.0f) curPosition.y = 1.0f;
				if (curPosition.y < -1.0f) curPosition.y = -1.0f;
				t1.position = curPosition;

			}
			if (GetComponent<Camera>().orthographicSize >= 13.0f  && GetComponent<Camera>().orthographicSize < 14.0f)
			{

				if (curPosition.x > 2.0f) curPosition.x = 2.0f;
				if (curPosition.x < -2.0f) curPosition.x = -2.0f;
				if (curPosition.y > 2.0f) curPosition.y = 2.0f;
				if (curPosition.y < -2.0f) curPosition.y = -2.0f;
				t1.position = curPosition;

			}
			if (GetComponent<Camera>().orthographicSize >= 12.0f  && GetComponent<Camera>().orthographicSize < 13.0f)
			{

				if (curPosition.x > 3.0f) curPosition.x = 3.0f;
				if (curPosition.x < -3.0f) curPosition.x = -3.0f;
				if (curPosition.y > 3.0f) curPosition.y = 3.0f;
				if (curPosition.y < -3.0f) curPosition.y = -3.0f;
				t1.position = curPosition;

			}
			if (GetComponent<Camera>().orthographicSize >= 11.0f  && GetComponent<Camera>().orthographicSize < 12.0f)
			{
				if (curPosition.x > 3.0f) curPosition.x = 3.0f;
				if (curPosition.x < -3.0f) curPosition.x = -3.0f;
				if (curPosition.y > 4.0f) curPosition.y = 4.0f;
				if (curPosition.y < -4.0f) curPosition.y = -4.0f;
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 10.0f  && GetComponent<Camera>().orthographicSize < 11.0f)
			{
				if (curPosition.x > 4.0f) curPosition.x = 4.0f;
				if (curPosition.x < -4.0f) curPosition.x = -4.0f;
				if (curPosition.y > 5.0f) curPosition.y = 5.0f;
				if (curPosition.y < -5.0f) curPosition.y = -5.0f;
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 9.0f  && GetComponent<Camera>().orthographicSize < 10.0f)
			{
				if (curPosition.x > 4.0f) curPosition.x = 4.0f;
				if (curPosition.x < -4.0f) curPosition.x = -4.0f;
				if (curPosition.y > 6.0f) curPosition.y = 6.0f;
				if (curPosition.y < -6.0f) curPosition.y = -6.0f;
				t1.position = curPosition;
			}
			if (GetComponent<Camera>().orthographicSize >= 8.0f  && GetComponent<Camera>().orthographicSize < 9.0f)
			{
				if (curPosition.x > 5.0f) curPosition.x = 5.0f;
				if (curPosition.x < -5.0f) curPosition.x = -5.0f;
				if (curPosition.y > 7.0f) curPosition.y = 7.0f;
				if (curPosition.y < -7.0f) curPosition.y = -7.0f;
				t1.position = curPosition;
			}

		}
		else
		{

			// The path is recorded only while NewRay.flag is false. A new entry is added only when
			// the position changed, so a stationary finger adds nothing.
			t1.position = curPosition;
			if (NewRay.flag == false)
			{
				if (i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else
				{
					if (t1.position != TempPos)
					{
						i++;
						TempPos = t1.position;
						pos[i] = TempPos;
					}
				}
				j = i;
			}
			// Match flags are refreshed on every move, so Join sees the latest positions.
			JoiningFlag();
		}

	}

	/// <summary>
	/// Settles a released object. The board snaps to whole-number x and y. A piece either snaps to
	/// whole numbers or, when NewRay.flag is true, is set back along its recorded path, and ends at
	/// z -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float x11 = Mathf.Round(t1.position.x);
		float y11 = Mathf.Round(t1.position.y);

		// Rounding to whole numbers is what lets JoiningFlag's exact coordinate equality succeed
		// for a dropped piece.
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(x11, y11, t1.position.z);
		}
		if (t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece goes to the last recorded point, or to TempPos if
			// none was recorded.
			if (NewRay.flag == true)
			{


				if (j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
				}
			} else
			{
				t1.position = new Vector3(x11, y11, -2);
			}

			if (NewRay.flag == true)
			{
				if (j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1);
					NewRay.doray = false;
				}
				else
				{
					// Steps back up to two recorded points. With j=3, the piece ends at the
					// rounded pos[1]. With j=0 or j=1 it falls back to scanPos, the drag's start
					// position.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					if (NewRay.flag == true)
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
				// The y value comes from the field t, which is the same transform that Update
				// passes in as t1. Its x is already rounded, so the piece rests at the rounded
				// position with z -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}

		}
	}

	/// <summary>
	/// Attaches every pending group whose pieces all match, then runs the completion sequence once
	/// all five are joined.
	/// </summary>
	void Join()
	{
		Transform tp = plane;
		JoiningFlag();
		JoiningFlag();
		Transform[] tt3;

		// mot joins only when all three of its pieces match at once.
		if (mot && FoR && FrR && Fo2R)
		{
			count++;
			// count grows by one for each join, so with w1 at 5 only the first four joins play the
			// connect clip.
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			// The target's parent becomes the new parent of the joined pieces and of the final
			// completion reparenting.
			tp = ForJoin93.MoR.transform.parent;
			tt3 = ForJoin93.HoR.transform.GetComponentsInChildren<Transform>();
			// GetComponentsInChildren returns a fixed array that includes the root, which is
			// skipped by name. Each descendant is detached and moved directly under tp, which
			// flattens the hierarchy, and only transforms with the matching tag are made visible.
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.HoR.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "RunR")
					{
						tx.renderer.enabled = true;
					}
				}
			}
			tt3 = ForJoin93.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.HrR.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}
			tt3 = ForJoin93.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Ho2R.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}

			// Clearing the group flag keeps this block from running a second time.
			mot = false;
		}

		if (doc && Fo4R && FkR && Fa5R)
		{
			count++;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tp = ForJoin93.Mo4R.transform.parent;
			tt3 = ForJoin93.Ho4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Ho4R.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}
			tt3 = ForJoin93.HkR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.HkR.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}
			tt3 = ForJoin93.Ha5R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Ha5R.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}

			doc = false;
		}

		// raf, like yat, has one piece, so a single flag is enough.
		if (raf && Fa1D)
		{
			count++;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tp = ForJoin93.Ma1D.transform.parent;
			tt3 = ForJoin93.Ha1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Ha1D.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "RunU")
					{
						tx.renderer.enabled = true;
					}
				}
			}

			raf = false;
		}

		if (yat && Fa2D)
		{
			count++;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tp = ForJoin93.Ma2D.transform.parent;
			tt3 = ForJoin93.Ha2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Ha2D.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}

			yat = false;
		}

		if (sub && Fb1D && Fa5D && Fi1D)
		{
			count++;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tp = ForJoin93.Mb1D.transform.parent;
			tt3 = ForJoin93.Hb1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Hb1D.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "RunD")
					{
						tx.renderer.enabled = true;
					}
				}
			}
			tt3 = ForJoin93.Ha5D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Ha5D.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}
			tt3 = ForJoin93.Hi1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform tx in tt3)
			{
				if (tx.name != ForJoin93.Hi1D.transform.name)
				{
					tx.DetachChildren();
					tx.parent = tp;
					if (tx.tag == "Run")
					{
						tx.renderer.enabled = true;
					}
				}
			}

			sub = false;
		}


		// music ensures this block runs only once. It first becomes true in the same call that
		// cleared the last group, so tp is that group's parent.
		if (!mot && !doc && !raf && !yat && !sub && music)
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
			this.gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip = success;
			audio.Play();
			p.enabled = true; p.renderer.enabled = true;
			p1.enabled = true; p1.renderer.enabled = true;
			p2.enabled = true; p2.renderer.enabled = true;
			p3.enabled = true; p3.renderer.enabled = true;
			// Everything under tp, except a transform named like mid, is moved directly under mid,
			// and mid is then centered.
			Transform[] c = tp.transform.GetComponentsInChildren<Transform>();

			foreach (Transform item in c)
			{
				if (item.name != mid.name)
				{
					item.DetachChildren();
					item.parent = mid;
				}
			}
			mid.position = new Vector3(0, 0, mid.position.z);
			// Resets zoom to 12, which falls in the ±3 pan range of ObjMove.
			GetComponent<Camera>().orthographicSize = 12;
			plane.position = new Vector3(0, 0, plane.position.z);
			light.SetBool ("on", true);
			// Starts the 180-frame countdown in Update.
			over = true;
			levelno = Application.loadedLevel+1;
			// Reads LevelCount before Update raises it for incr_coin, matching the check that
			// comment describes.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel )
			{
				soldavik_demo.dowork=true;
			}

			FlurryManager.logEvent("Level "+lno);
			// Looks up the current user's row in the Parse UserDataTable.
			var query = ParseObject.GetQuery("UserDataTable")
				.WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			// The totals are read here, before the async query, so the continuation only uses
			// these captured ints.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Inside the lambda, t is the query task and not the Transform field t.
			query.FirstAsync()
				.ContinueWith(t =>
					{
						// The result is an ParseObject with the CurrentUser's name.
						ParseObject UserData = t.Result;
						UserData["total_coin_count"]=totalCoins;
						UserData["total_hint_used_count"]=totalHints;
						UserData.SaveAsync();
					});
		}

	}

	/// <summary>
	/// Recomputes the match flags of every pending group from ForJoin93. A flag is true only when
	/// that piece's value in ForJoin93 is below 0.6, the collider reported for its H object has the
	/// expected name, and that collider's position equals the M transform's position exactly on one
	/// axis.
	/// </summary>
	void JoiningFlag()
	{
		if (raf)
		{
			// raf, yat and sub compare x coordinates, while mot and doc compare y. For example,
			// Fa1D needs Ha1D's collider named "f" at exactly Ma1D's x.
			if (ForJoin93.Da1D < 0.6 && ForJoin93.Ha1D.collider.name == "f")
			{
				if (ForJoin93.Ha1D.collider.transform.position.x == ForJoin93.Ma1D.position.x)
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
		}

		if (yat)
		{
			if (ForJoin93.Da2D < 0.6 && ForJoin93.Ha2D.collider.name == "c1")
			{

				if (ForJoin93.Ha2D.collider.transform.position.x == ForJoin93.Ma2D.position.x)
				{
					Fa2D = true;
				}
				else
				{
					Fa2D = false;
				}
			}
			else Fa2D = false;
		}

		if (sub)
		{
			if (ForJoin93.Db1D < 0.6 && ForJoin93.Hb1D.collider.name == "m1")
			{

				if (ForJoin93.Hb1D.collider.transform.position.x == ForJoin93.Mb1D.position.x)
				{
					Fb1D = true;
				}
				else
				{
					Fb1D = false;
				}
			}
			else Fb1D = false;
			if (ForJoin93.Da5D < 0.6 && ForJoin93.Ha5D.collider.name == "r4")
			{

				if (ForJoin93.Ha5D.collider.transform.position.x == ForJoin93.Ma5D.position.x)
				{
					Fa5D = true;
				}
				else
				{
					Fa5D = false;
				}
			}
			else Fa5D = false;
			if (ForJoin93.Di1D < 0.6 && ForJoin93.Hi1D.collider.name == "n")
			{

				if (ForJoin93.Hi1D.collider.transform.position.x == ForJoin93.Mi1D.position.x)
				{
					Fi1D = true;
				}
				else
				{
					Fi1D = false;
				}
			}
			else Fi1D = false;
		}

		// Flags of a group that is already joined are no longer updated, because the group's own
		// flag guards each block.
		if (mot)
		{
			if (ForJoin93.DoR < 0.6 && ForJoin93.HoR.collider.name == "t")
			{

				if (ForJoin93.HoR.collider.transform.position.y == ForJoin93.MoR.position.y)
				{
					FoR = true;
				}
				else
				{
					FoR = false;
				}
			}
			else FoR = false;
			if (ForJoin93.DrR < 0.6 && ForJoin93.HrR.collider.name == "b1")
			{

				if (ForJoin93.HrR.collider.transform.position.y == ForJoin93.MrR.position.y)
				{
					FrR = true;
				}
				else
				{
					FrR = false;
				}
			}
			else FrR = false;
			if (ForJoin93.Do2R < 0.6 && ForJoin93.Ho2R.collider.name == "a")
			{

				if (ForJoin93.Ho2R.collider.transform.position.y == ForJoin93.Mo2R.position.y)
				{
					Fo2R = true;
				}
				else
				{
					Fo2R = false;
				}
			}
			else Fo2R = false;

		}

		if (doc)
		{
			if (ForJoin93.Do4R < 0.6 && ForJoin93.Ho4R.collider.name == "c")
			{

				if (ForJoin93.Ho4R.collider.transform.position.y == ForJoin93.Mo4R.position.y)
				{
					Fo4R = true;
				}
				else
				{
					Fo4R = false;
				}
			}
			else Fo4R = false;
			if (ForJoin93.DkR < 0.6 && ForJoin93.HkR.collider.name == "y1")
			{

				if (ForJoin93.HkR.collider.transform.position.y == ForJoin93.MkR.position.y)
				{
					FkR = true;
				}
				else
				{
					FkR = false;
				}
			}
			else FkR = false;
			if (ForJoin93.Da5R < 0.6 && ForJoin93.Ha5R.collider.name == "r3")
			{

				if (ForJoin93.Ha5R.collider.transform.position.y == ForJoin93.Ma5R.position.y)
				{
					Fa5R = true;
				}
				else
				{
					Fa5R = false;
				}
			}
			else Fa5R = false;
		}
	}
}

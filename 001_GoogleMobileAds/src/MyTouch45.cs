/*
 * Drives one puzzle level from single-finger touch. Update raycasts the touch, takes the parent of
 * the hit object and passes it through ObjBegan, ObjMove and ObjEnded. These drag it: a parent
 * named "GameObject" is clamped by camera zoom, and other pieces record their path in pos. Six
 * frames after a touch ends, Update calls Join. Join refreshes the alignment flags through
 * JoiningFlag, which reads values published by ForJoin45, and reparents each group whose pieces
 * all line up. The five static group flags clear as groups join. Once all are false, Join runs the
 * completion sequence once, saving coins and pushing totals to a Parse table.
 */
using Parse;
using System.Threading.Tasks;
using UnityEngine;

public class MyTouch45 : MonoBehaviour
{
	/// <summary>
	/// Index of the last entry written to pos during the current drag; -1 means nothing recorded
	/// yet. Update resets it, and j, to -1 at each touch Began on a draggable piece.
	/// </summary>
	private int i = -1;

	/// <summary>
	/// jak, sup, jam, spi and iro are group flags. Start sets all of them true, and Join clears
	/// each one when its group joins. Update ignores touches once all five are false.
	/// </summary>
	public static bool jak;

	public static bool sup;

	public static bool jam;

	public static bool spi;

	public static bool iro;

	/// <summary>
	/// FaR through Fm2D are per-piece alignment results. JoiningFlag writes them, Join reads them,
	/// and they start false in Start.
	/// </summary>
	private bool FaR;

	private bool FkR;

	private bool FeR;

	private bool Fa1R;

	private bool FpR;

	private bool Fm1R;

	private bool Fm3R;

	private bool FbR;

	private bool FiD;

	private bool FoD;

	private bool Fe1D;

	private bool Fm2D;

	/// <summary>
	/// Index into pos that ObjEnded steps backwards from when NewRay.flag is set; ObjMove keeps it
	/// equal to i while recording.
	/// </summary>
	private int j;

	/// <summary>
	/// Stays true until the completion sequence in Join runs, so that sequence happens once per
	/// level load.
	/// </summary>
	private bool music;

	private bool isdown;

	private Vector3 scanPos;

	private Vector3 offset;

	private Vector3 screenPoint;

	private Vector3 TempPos;

	private Vector3 q;

	/// <summary>
	/// Join plays the connect clip only while count &lt; w1, so only the first four joins play it.
	/// </summary>
	private int w1 = 5;

	/// <summary>
	/// Path buffer of positions a piece passes through while dragged. An entry is appended only
	/// when the position differs from TempPos, and i indexes the last one.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];

	private Vector3 Border;

	private float l;

	private Transform t;

	private bool mov;

	private ParticleEmitter p;

	private ParticleEmitter p1;

	private ParticleEmitter p2;

	private ParticleEmitter p3;

	private Transform level;

	private Transform plane;

	private PinchZoom pinch;

	private GameObject g;

	private float dist;

	/// <summary>
	/// Set when the level is completed. Update counts timer up while it is set.
	/// </summary>
	public static bool over;

	/// <summary>
	/// Gates touch dragging in Update; cleared when the LevelComplete animator is switched on.
	/// </summary>
	public static bool work;

	private int timer;

	private Animator light;

	/// <summary>
	/// Transform that collects every piece at completion; Join moves it to x = 0, y = 0.
	/// </summary>
	public Transform mid;

	public static int levelno;

	private int count;

	/// <summary>
	/// wait counts frames while w is set. Ending a touch sets w, and Join runs when wait passes 5.
	/// </summary>
	private int wait;

	private bool w;

	public AudioClip connect;

	public AudioClip success;

	private GameObject back;

	private GameObject hcoin;

	private GameObject bulb;

	private GameObject rajmudra;

	private int lno;

	private int coin;

	private void Start()
	{
		// Each object is found by exact name, so every named object must be present in the scene
		// when the level starts.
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
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// The assignment chain sets all five static group flags to true.
		bool flag = (sup = true);
		bool flag2 = (spi = flag);
		bool flag4 = (jam = flag2);
		bool flag6 = (jak = (iro = flag4));
		// All alignment flags start false, so no group can join until JoiningFlag has checked it.
		FaR = (FkR = (FeR = (Fa1R = (FpR = (Fm1R = (Fm3R = (FbR = (FiD = (FoD = (Fe1D = (Fm2D = false)))))))))));
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// The four end-of-level particle emitters stay off and hidden until Join's completion
		// sequence enables them.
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

	private void Update()
	{
		// The reward check pays 5 coins only if the stored LevelCount is at most the current level
		// index. For example, with LevelCount 3 and loadedLevel 3, coins rise by 5 and LevelCount
		// becomes 4. Replaying level 3 later, with LevelCount 4, pays nothing.
		if (soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin += 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			// Cleared whether or not coins were paid, so the reward check runs once per raise of
			// soldavik_demo.incr_coin.
			soldavik_demo.incr_coin = false;
		}
		if (w)
		{
			wait++;
		}
		// The counter starts on the frame after a touch ends, so Join runs on the sixth frame with
		// w set, and then the counter resets.
		if (wait > 5)
		{
			Join();
			wait = 0;
			w = false;
		}
		if (over)
		{
			timer++;
		}
		// timer stops growing once over is cleared, but it is never reset. This block therefore
		// runs again on every later frame, re-setting the animator bool and onhit.isadd.
		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd = true;
		}
		// With two or more fingers down, dragging is disabled until every finger lifts, because
		// mov only returns to true at zero touches.
		int touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			mov = true;
		}
		if (touchCount >= 2)
		{
			mov = false;
		}
		// Once every group has joined, the rest of Update, including all dragging, is skipped.
		if (!(jak || sup || jam || spi || iro))
		{
			return;
		}
		if (mov && work && touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			// On Began, g is set to the hit object and kept for the whole touch. If the ray
			// misses, g stays null and the Moved, Stationary and Ended branches do nothing.
			if (touch.phase == TouchPhase.Began)
			{
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hitInfo;
				g = null;
				if (Physics.Raycast(ray, out hitInfo))
				{
					g = hitInfo.collider.gameObject;
					// Objects with these names are not dragged through this branch. For any other
					// hit, the object's parent is what moves.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						t = g.transform.parent;
						i = (j = -1);
						print(t.name);
						// Parents with these UI-like names are left where they are. Any other
						// parent is lifted to z = -2 before the drag starts.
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
					// A hit on "Plane" drags its parent without changing z; ObjMove clamps that
					// parent if it is named "GameObject".
					if (g.name == "Plane")
					{
						t = g.transform.parent;
						ObjBegan(t);
					}
				}
			}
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
			// A finger held still still calls ObjMove, so alignment flags keep being re-evaluated
			// during the hold.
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
			// Only an Ended phase with a remembered hit gets past this point, to snap the object
			// and schedule Join.
			if (!(g != null && touch.phase == TouchPhase.Ended))
			{
				return;
			}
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
			// Starts the frame counter that triggers Join in a later Update.
			w = true;
		}
	}

	/// <summary>
	/// Records the drag start in scanPos and the object's screen depth. It also stores the
	/// world-space offset between the object and the finger, so ObjMove keeps that gap instead of
	/// snapping the object's centre to the finger. TempPos starts at the drag start.
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	/// <summary>
	/// Converts the finger to world space at the stored depth and adds the offset. A parent named
	/// "GameObject" gets a clamp whose width depends on the zoom band: orthographicSize 12.5 limits
	/// x and y to ±3, and a size of 14.5 to 15 pins both to 0. If the size is below 8 or above 15,
	/// no band matches and the object does not move.
	/// </summary>
	private void ObjMove(Transform t1)
	{
		Vector3 position = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position) + offset;
		if (t1.name == "GameObject")
		{
			if ((double)camera.orthographicSize > 14.4 && (double)camera.orthographicSize <= 15.0)
			{
				if ((double)vector.x > 0.0)
				{
					vector.x = 0f;
				}
				if ((double)vector.x < 0.0 - 0.0)
				{
					vector.x = 0f - 0f;
				}
				if ((double)vector.y > 0.0)
				{
					vector.y = 0f;
				}
				if ((double)vector.y < 0.0 - 0.0)
				{
					vector.y = 0f - 0f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 14.0 && (double)camera.orthographicSize <= 14.4)
			{
				if ((double)vector.x > 1.0)
				{
					vector.x = 1f;
				}
				if ((double)vector.x < -1.0)
				{
					vector.x = -1f;
				}
				if ((double)vector.y > 1.0)
				{
					vector.y = 1f;
				}
				if ((double)vector.y < -1.0)
				{
					vector.y = -1f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 13.0 && (double)camera.orthographicSize < 14.0)
			{
				if ((double)vector.x > 2.0)
				{
					vector.x = 2f;
				}
				if ((double)vector.x < -2.0)
				{
					vector.x = -2f;
				}
				if ((double)vector.y > 2.0)
				{
					vector.y = 2f;
				}
				if ((double)vector.y < -2.0)
				{
					vector.y = -2f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 12.0 && (double)camera.orthographicSize < 13.0)
			{
				if ((double)vector.x > 3.0)
				{
					vector.x = 3f;
				}
				if ((double)vector.x < -3.0)
				{
					vector.x = -3f;
				}
				if ((double)vector.y > 3.0)
				{
					vector.y = 3f;
				}
				if ((double)vector.y < -3.0)
				{
					vector.y = -3f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 11.0 && (double)camera.orthographicSize < 12.0)
			{
				if ((double)vector.x > 3.0)
				{
					vector.x = 3f;
				}
				if ((double)vector.x < -3.0)
				{
					vector.x = -3f;
				}
				if ((double)vector.y > 4.0)
				{
					vector.y = 4f;
				}
				if ((double)vector.y < -4.0)
				{
					vector.y = -4f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 10.0 && (double)camera.orthographicSize < 11.0)
			{
				if ((double)vector.x > 4.0)
				{
					vector.x = 4f;
				}
				if ((double)vector.x < -4.0)
				{
					vector.x = -4f;
				}
				if ((double)vector.y > 5.0)
				{
					vector.y = 5f;
				}
				if ((double)vector.y < -5.0)
				{
					vector.y = -5f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 9.0 && (double)camera.orthographicSize < 10.0)
			{
				if ((double)vector.x > 4.0)
				{
					vector.x = 4f;
				}
				if ((double)vector.x < -4.0)
				{
					vector.x = -4f;
				}
				if ((double)vector.y > 6.0)
				{
					vector.y = 6f;
				}
				if ((double)vector.y < -6.0)
				{
					vector.y = -6f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 8.0 && (double)camera.orthographicSize < 9.0)
			{
				if ((double)vector.x > 5.0)
				{
					vector.x = 5f;
				}
				if ((double)vector.x < -5.0)
				{
					vector.x = -5f;
				}
				if ((double)vector.y > 7.0)
				{
					vector.y = 7f;
				}
				if ((double)vector.y < -7.0)
				{
					vector.y = -7f;
				}
				t1.position = vector;
			}
		}
		else
		{
			// Pieces other than the board follow the finger with no clamp. While NewRay.flag is
			// false, each new distinct position is appended to pos. On the first move, i goes from
			// -1 to 0 and pos[0] is stored; later moves append only if the piece actually moved.
			t1.position = vector;
			if (!NewRay.flag)
			{
				if (i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else if (t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			// Alignment is re-evaluated on every move, so the Fx flags follow the piece as it is
			// dragged.
			JoiningFlag();
		}
	}

	/// <summary>
	/// Rounds x and y to whole units. The board only has its position snapped, while pieces end at
	/// z = -1 whichever branch runs. The z = -2 set first is overwritten in every piece path.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(x, y, t1.position.z);
		}
		if (t1.name != "GameObject")
		{
			// When NewRay.flag is set, the piece is rolled back along its recorded path instead of
			// staying where it was dropped.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2f);
				}
			}
			else
			{
				t1.position = new Vector3(x, y, -2f);
			}
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}
				else
				{
					// This rollback steps back one entry, and if NewRay.flag is still set, a
					// second one. For example, j = 3 becomes j = 1, and the piece goes to the
					// rounded pos[1]. With j = 0, j reaches -1, and the piece returns to scanPos,
					// the drag start.
					j--;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
					if (NewRay.flag)
					{
						if (j == -1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1f) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1f);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// Without NewRay.flag, the piece stays at its snapped spot and only drops to z =
				// -1. Every branch clears NewRay.doray.
				t1.position = new Vector3(t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// parent starts as plane. If no group joins during this call, any completion reparenting takes
	/// plane's children. Otherwise it takes the children of the last joined group's target parent.
	/// </summary>
	private void Join()
	{
		Transform parent = plane;
		// JoiningFlag only refreshes flags for groups still flagged. It is called twice before the
		// group checks, so the flags reflect positions after the touch ended.
		JoiningFlag();
		JoiningFlag();
		// A group joins only when its flag is set and every one of its alignment flags is true.
		// The join counts toward the connect-sound limit and takes the parent of the matching
		// ForJoin45 M transform as its target.
		if (jak && FaR && FkR && FeR && Fa1R)
		{
			count++;
			if (count < w1)
			{
				base.audio.clip = connect;
				base.audio.Play();
			}
			parent = ForJoin45.MaR.parent;
			// GetComponentsInChildren includes the root itself, and the name test skips it. Each
			// descendant first detaches its own children, then moves under parent, so the
			// hierarchy is flattened into one level. Descendants tagged "Run" are made visible.
			Transform[] componentsInChildren = ForJoin45.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform in componentsInChildren)
			{
				if (transform.name != ForJoin45.HaR.transform.name)
				{
					transform.DetachChildren();
					transform.parent = parent;
					if (transform.tag == "Run")
					{
						transform.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.HkR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform2 in componentsInChildren)
			{
				if (transform2.name != ForJoin45.HkR.transform.name)
				{
					transform2.DetachChildren();
					transform2.parent = parent;
					if (transform2.tag == "Run")
					{
						transform2.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.HeR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform3 in componentsInChildren)
			{
				if (transform3.name != ForJoin45.HeR.transform.name)
				{
					transform3.DetachChildren();
					transform3.parent = parent;
					if (transform3.tag == "Run")
					{
						transform3.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform4 in componentsInChildren)
			{
				if (transform4.name != ForJoin45.Ha1R.transform.name)
				{
					transform4.DetachChildren();
					transform4.parent = parent;
					if (transform4.tag == "Run")
					{
						transform4.renderer.enabled = true;
					}
				}
			}
			// Clearing the group flag stops this group from joining again and stops JoiningFlag
			// from updating its flags.
			jak = false;
		}
		if (sup && FpR && Fm1R)
		{
			count++;
			if (count < w1)
			{
				base.audio.clip = connect;
				base.audio.Play();
			}
			parent = ForJoin45.MpR.parent;
			Transform[] componentsInChildren = ForJoin45.HpR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform5 in componentsInChildren)
			{
				if (transform5.name != ForJoin45.HpR.transform.name)
				{
					transform5.DetachChildren();
					transform5.parent = parent;
					if (transform5.tag == "Run")
					{
						transform5.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.Hm1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform6 in componentsInChildren)
			{
				if (transform6.name != ForJoin45.Hm1R.transform.name)
				{
					transform6.DetachChildren();
					transform6.parent = parent;
					if (transform6.tag == "Run")
					{
						transform6.renderer.enabled = true;
					}
				}
			}
			sup = false;
		}
		if (jam && Fm3R && FbR)
		{
			count++;
			if (count < w1)
			{
				base.audio.clip = connect;
				base.audio.Play();
			}
			parent = ForJoin45.Mm3R.parent;
			Transform[] componentsInChildren = ForJoin45.Hm3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform7 in componentsInChildren)
			{
				if (transform7.name != ForJoin45.Hm3R.transform.name)
				{
					transform7.DetachChildren();
					transform7.parent = parent;
					if (transform7.tag == "Run")
					{
						transform7.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.HbR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform8 in componentsInChildren)
			{
				if (transform8.name != ForJoin45.HbR.transform.name)
				{
					transform8.DetachChildren();
					transform8.parent = parent;
					if (transform8.tag == "Run")
					{
						transform8.renderer.enabled = true;
					}
				}
			}
			jam = false;
		}
		if (spi && FiD && Fe1D && Fm2D)
		{
			count++;
			if (count < w1)
			{
				base.audio.clip = connect;
				base.audio.Play();
			}
			parent = ForJoin45.MiD.parent;
			Transform[] componentsInChildren = ForJoin45.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform9 in componentsInChildren)
			{
				if (transform9.name != ForJoin45.HiD.transform.name)
				{
					transform9.DetachChildren();
					transform9.parent = parent;
					if (transform9.tag == "Run")
					{
						transform9.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.He1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform10 in componentsInChildren)
			{
				if (transform10.name != ForJoin45.He1D.transform.name)
				{
					transform10.DetachChildren();
					transform10.parent = parent;
					// This group reveals its pieces by different tags per source: "Run", "RunD"
					// and "RunL". The group below uses "RunU".
					if (transform10.tag == "RunD")
					{
						transform10.renderer.enabled = true;
					}
				}
			}
			componentsInChildren = ForJoin45.Hm2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform11 in componentsInChildren)
			{
				if (transform11.name != ForJoin45.Hm2D.transform.name)
				{
					transform11.DetachChildren();
					transform11.parent = parent;
					if (transform11.tag == "RunL")
					{
						transform11.renderer.enabled = true;
					}
				}
			}
			spi = false;
		}
		if (iro && FoD)
		{
			count++;
			if (count < w1)
			{
				base.audio.clip = connect;
				base.audio.Play();
			}
			parent = ForJoin45.MoD.parent;
			Transform[] componentsInChildren = ForJoin45.HoD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform12 in componentsInChildren)
			{
				if (transform12.name != ForJoin45.HoD.transform.name)
				{
					transform12.DetachChildren();
					transform12.parent = parent;
					if (transform12.tag == "RunU")
					{
						transform12.renderer.enabled = true;
					}
				}
			}
			iro = false;
		}
		// Completion runs once, when no group flags remain and music is still true. It turns off
		// pinch zoom and the back button, hides the coin, bulb and "hrajmudra" objects, and plays
		// the success clip. It then starts the four emitters, gathers pieces under mid, and
		// recentres mid and plane at zoom 12.
		if (!(jak || sup || jam || spi || iro) && music)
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
			base.audio.clip = success;
			base.audio.Play();
			p.enabled = true;
			p.renderer.enabled = true;
			p1.enabled = true;
			p1.renderer.enabled = true;
			p2.enabled = true;
			p2.renderer.enabled = true;
			p3.enabled = true;
			p3.renderer.enabled = true;
			Transform[] componentsInChildren = parent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform transform13 in componentsInChildren)
			{
				// Every transform under parent is moved to mid except those whose name matches
				// mid's, so mid is never made its own child.
				if (transform13.name != mid.name)
				{
					transform13.DetachChildren();
					transform13.parent = mid;
				}
			}
			mid.position = new Vector3(0f, 0f, mid.position.z);
			base.camera.orthographicSize = 12f;
			plane.position = new Vector3(0f, 0f, plane.position.z);
			light.SetBool("on", true);
			// Setting over starts Update's 180-frame countdown to the LevelComplete animation.
			over = true;
			levelno = Application.loadedLevel + 1;
			// The same furthest-level rule as the coin reward in Update. Only a first clear sets
			// soldavik_demo.dowork.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
			FlurryManager.logEvent("Level " + lno);
			// The row is looked up by the current Parse user's name. Coin and hint totals are read
			// before the async call, so the continuation writes the values from the moment of
			// completion. The save is started but its result is not waited on.
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(delegate(Task<ParseObject> t)
			{
				ParseObject result = t.Result;
				result["total_coin_count"] = totalCoins;
				result["total_hint_used_count"] = totalHints;
				result.SaveAsync();
			});
		}
	}

	/// <summary>
	/// For each group still flagged, each piece's flag is recomputed as true only when all three
	/// tests pass. The ForJoin45 value must be below 0.6, the collider on its H object must have
	/// the expected name, and one coordinate must exactly equal that of the matching M transform.
	/// That coordinate is x for spi and iro, and y for jak, sup and jam. Flags of groups already
	/// joined keep their last value.
	/// </summary>
	private void JoiningFlag()
	{
		if (spi)
		{
			if ((double)ForJoin45.DiD < 0.6 && ForJoin45.HiD.collider.name == "d" && (double)ForJoin45.HiD.collider.transform.position.x == (double)ForJoin45.MiD.position.x)
			{
				FiD = true;
			}
			else
			{
				FiD = false;
			}
			if ((double)ForJoin45.De1D < 0.6 && ForJoin45.He1D.collider.name == "r1" && (double)ForJoin45.He1D.collider.transform.position.x == (double)ForJoin45.Me1D.position.x)
			{
				Fe1D = true;
			}
			else
			{
				Fe1D = false;
			}
			if ((double)ForJoin45.Dm2D < 0.6 && ForJoin45.Hm2D.collider.name == "a4" && (double)ForJoin45.Hm2D.collider.transform.position.x == (double)ForJoin45.Mm2D.position.x)
			{
				Fm2D = true;
			}
			else
			{
				Fm2D = false;
			}
		}
		if (iro)
		{
			if ((double)ForJoin45.DoD < 0.6 && ForJoin45.HoD.collider.name == "n" && (double)ForJoin45.HoD.collider.transform.position.x == (double)ForJoin45.MoD.position.x)
			{
				FoD = true;
			}
			else
			{
				FoD = false;
			}
		}
		if (jak)
		{
			if ((double)ForJoin45.DaR < 0.6 && ForJoin45.HaR.collider.name == "c" && (double)ForJoin45.HaR.collider.transform.position.y == (double)ForJoin45.MaR.position.y)
			{
				FaR = true;
			}
			else
			{
				FaR = false;
			}
			if ((double)ForJoin45.DkR < 0.6 && ForJoin45.HkR.collider.name == "i" && (double)ForJoin45.HkR.collider.transform.position.y == (double)ForJoin45.MkR.position.y)
			{
				FkR = true;
			}
			else
			{
				FkR = false;
			}
			if ((double)ForJoin45.DeR < 0.6 && ForJoin45.HeR.collider.name == "c1" && (double)ForJoin45.HeR.collider.transform.position.y == (double)ForJoin45.MeR.position.y)
			{
				FeR = true;
			}
			else
			{
				FeR = false;
			}
			if ((double)ForJoin45.Da1R < 0.6 && ForJoin45.Ha1R.collider.name == "n" && (double)ForJoin45.Ha1R.collider.transform.position.y == (double)ForJoin45.Ma1R.position.y)
			{
				Fa1R = true;
			}
			else
			{
				Fa1R = false;
			}
		}
		if (sup)
		{
			if ((double)ForJoin45.DpR < 0.6 && ForJoin45.HpR.collider.name == "e2" && (double)ForJoin45.HpR.collider.transform.position.y == (double)ForJoin45.MpR.position.y)
			{
				FpR = true;
			}
			else
			{
				FpR = false;
			}
			if ((double)ForJoin45.Dm1R < 0.6 && ForJoin45.Hm1R.collider.name == "a5" && (double)ForJoin45.Hm1R.collider.transform.position.y == (double)ForJoin45.Mm1R.position.y)
			{
				Fm1R = true;
			}
			else
			{
				Fm1R = false;
			}
		}
		if (jam)
		{
			if ((double)ForJoin45.Dm3R < 0.6 && ForJoin45.Hm3R.collider.name == "e3" && (double)ForJoin45.Hm3R.collider.transform.position.y == (double)ForJoin45.Mm3R.position.y)
			{
				Fm3R = true;
			}
			else
			{
				Fm3R = false;
			}
			if ((double)ForJoin45.DbR < 0.6 && ForJoin45.HbR.collider.name == "o1" && (double)ForJoin45.HbR.collider.transform.position.y == (double)ForJoin45.MbR.position.y)
			{
				FbR = true;
			}
			else
			{
				FbR = false;
			}
		}
	}
}

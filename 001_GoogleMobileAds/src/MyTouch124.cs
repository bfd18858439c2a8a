/*
 * Drives a piece-joining puzzle level. Single-finger touches either pan the board within limits
 * set by the zoom level, or drag a tile that snaps to whole units on release. Each released touch
 * starts a six-frame delay, after which Join reads link flags that JoiningFlag computes from
 * positions and distances published by ForJoin124, and merges every group whose links all line up.
 * Eight static flags track which groups are still pending. Once all are cleared, Join plays the
 * success effects, updates progress flags and saves totals online, and Update shows the completion
 * panel 180 frames later.
 */
using System.Threading.Tasks;
using UnityEngine;

public class MyTouch124 : MonoBehaviour
{
	/// <summary>
	/// Each of these eight flags marks one group as still unmerged. Start sets all of them true and
	/// Join clears one when that group merges. When all eight are false, Update stops handling
	/// drags and Join runs the finish step.
	/// </summary>
	public static bool con;
	public static bool cus;
	public static bool coo;
	public static bool can;
	public static bool ice;
	public static bool pas;
	public static bool dou;
	public static bool cak;
	/// <summary>
	/// Per-link flags recomputed by JoiningFlag. Names ending in R are checked by matching y, names
	/// ending in D by matching x. Join requires every link flag of a group to be true before it
	/// merges that group.
	/// </summary>
	private bool Fi3R;

	private bool FoR;

	private bool FnR;

	private bool Fe2R;

	private bool FtR;

	private bool Fn1R;

	private bool Ft2R;

	private bool Fo1D;

	private bool FiD;

	private bool FnD;

	private bool Fe2D;

	private bool Fe3D;

	private bool Fa2D;

	private bool Fr1D;

	private bool FuD;

	private bool Fn2D;

	private bool Ft1D;

	private bool Fa4D;

	/// <summary>
	/// i is the index of the last entry written into pos during the current drag, and j is the
	/// entry ObjEnded falls back to. Both are -1 when nothing has been recorded since the touch
	/// began.
	/// </summary>
	private int j;

	private int i = -1;

	private bool music;

	private bool isdown;

	/// <summary>
	/// Where the dragged object sat when the touch began. ObjEnded returns the tile here once the
	/// history in pos is used up.
	/// </summary>
	private Vector3 scanPos;

	/// <summary>
	/// Object position minus the touch's world point, taken in ObjBegan, so the object keeps the
	/// point that was grabbed under the finger instead of jumping to it.
	/// </summary>
	private Vector3 offset;

	/// <summary>
	/// Screen-space depth of the object at touch start. ObjMove converts every later touch position
	/// at this same depth.
	/// </summary>
	private Vector3 screenPoint;

	/// <summary>
	/// Last position appended to pos. A new entry is added only when the object has moved away from
	/// it, so frames without movement add nothing.
	/// </summary>
	private Vector3 TempPos;

	private Vector3 q;

	private Vector3 Border;

	private float l;

	private Transform t;

	/// <summary>
	/// Becomes false as soon as two or more fingers are down, and true again only when every finger
	/// has lifted. This keeps a pinch from turning into a drag of whatever the first finger
	/// touched.
	/// </summary>
	private bool mov;

	private ParticleEmitter p;

	private ParticleEmitter p1;

	private ParticleEmitter p2;

	private ParticleEmitter p3;

	private Transform level;

	private Transform plane;

	private PinchZoom pinch;

	/// <summary>
	/// Collider object hit at touch start. It stays null when the ray misses, which makes the later
	/// touch phases ignore the touch.
	/// </summary>
	private GameObject g;

	private float dist;

	/// <summary>
	/// Set when the level is solved. Update then counts frames in timer before showing the
	/// completion panel.
	/// </summary>
	public static bool over;

	/// <summary>
	/// Allows dragging. It is cleared when the completion panel is shown.
	/// </summary>
	public static bool work;

	private int timer;

	/// <summary>
	/// The connect clip plays only while count is below this value, which means for the first seven
	/// merges.
	/// </summary>
	private int w1 = 8;

	/// <summary>
	/// Drag history of the current tile, recorded only while NewRay.flag is clear. It has room for
	/// 5000 entries.
	/// </summary>
	private Vector3[] pos = new Vector3[5000];

	private Animator light;

	public Transform mid;

	public static int levelno;

	private int count;

	/// <summary>
	/// w is raised when a touch ends. wait then counts frames, and Join runs once wait passes 5, on
	/// the sixth frame after release.
	/// </summary>
	private int wait;

	private bool w;

	public AudioClip connect;

	public AudioClip success;

	private GameObject back;

	private GameObject hcoin;

	private GameObject bulb;

	private GameObject rajmudra;

	/// <summary>
	/// Build index of the loaded scene, sent as the level number in the analytics event.
	/// </summary>
	private int lno;

	private int coin;

	/// <summary>
	/// Resolves scene objects by name, so a missing object makes the chained GetComponent calls
	/// throw. It then marks all eight groups pending, clears every link flag and hides the four
	/// end-of-level particle emitters until Join shows them.
	/// </summary>
	private void Start()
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
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		cak = (dou = (pas = (ice = (can = (coo = (cus = (con = true)))))));
		Fi3R = (FoR = (FnR = (Fe2R = (FtR = (Fn1R = (Ft2R = (Fo1D = (FiD = (FnD = (Fe2D = (Fe3D = (Fa2D = (Fr1D = (FuD = (Fn2D = (Ft1D = (Fa4D = false)))))))))))))))));
		music = true;
		lno = Application.loadedLevel;
		print(lno);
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
	/// Runs each frame in a fixed order: coin reward, delayed Join, completion timer, finger-count
	/// bookkeeping, then single-finger drag handling. The drag handling is skipped once every group
	/// has merged or while dragging is blocked.
	/// </summary>
	private void Update()
	{
		// The reward is granted only if the stored LevelCount is not past this scene. Example: on
		// scene 4 with LevelCount 4, coins rise by 5 and LevelCount becomes 5, so replaying scene
		// 4 adds nothing. incr_coin is cleared either way.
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
			soldavik_demo.incr_coin = false;
		}
		if (w)
		{
			wait++;
		}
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
		// timer is never reset and stops counting once over is cleared, so from this point these
		// three settings are reapplied every frame.
		if (timer > 180)
		{
			over = false;
			work = false;
			this.level.GetComponent<Animator>().SetBool("on", true);
			onhit.isadd = true;
		}
		int touchCount = Input.touchCount;
		if (touchCount == 0)
		{
			mov = true;
		}
		if (touchCount >= 2)
		{
			mov = false;
		}
		// Nothing is left to merge, so the method stops before any touch handling.
		if (!con && !cus && !coo && !can && !ice && !pas && !dou && !cak)
		{
			return;
		}
		if (!(mov && work && touchCount == 1))
		{
			return;
		}
		// Only the first touch is read. The phase blocks below act on the g and t chosen when the
		// touch began.
		Touch touch2 = Input.GetTouch(0);
		if (touch2.phase == TouchPhase.Began)
		{
			Ray ray = Camera.main.ScreenPointToRay(touch2.position);
			RaycastHit hitInfo;
			// Cleared before the raycast so that a miss leaves no object from an earlier touch
			// selected.
			g = null;
			if (Physics.Raycast(ray, out hitInfo))
			{
				g = hitInfo.collider.gameObject;
				// Hits on the board plane and on the named buttons are not dragged as tiles. Any
				// other hit is treated as a child of a tile, so its parent t is what moves.
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					t = g.transform.parent;
					// A new drag starts with an empty history.
					i = (j = -1);
					print(t.name);
					// Parents that belong to interface panels stay where they are; this assignment
					// writes back the same position.
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						// A held tile is lifted to z -2, in front of resting tiles, which ObjEnded
						// places at z -1.
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						ObjBegan(t);
					}
				}
				// Touching the plane drags its parent, the board, which ObjMove clamps and
				// ObjEnded snaps.
				if (g.name == "Plane")
				{
					t = g.transform.parent;
					ObjBegan(t);
				}
			}
		}
		if (g != null && touch2.phase == TouchPhase.Moved)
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
		// Stationary frames also call ObjMove. With the finger still, the computed position equals
		// the current one, so no history entry is added.
		if (g != null && touch2.phase == TouchPhase.Stationary)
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
		// On release the object is snapped, and raising w starts the countdown to Join.
		if (g != null && touch2.phase == TouchPhase.Ended)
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
			w = true;
		}
	}

	/// <summary>
	/// Example: object at (3,2,-2) with the finger mapping to (2.6,2.3,-2) gives an offset of
	/// (0.4,-0.3,0), and ObjMove keeps that gap while dragging.
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
		if (t1.name != "GameObject")
		{
		}
	}

	/// <summary>
	/// Computes the finger's world point at the object's original screen depth plus the grab
	/// offset. The board is clamped to a pan limit, while a tile follows freely and its path is
	/// recorded.
	/// </summary>
	private void ObjMove(Transform t1)
	{
		Vector3 position = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 vector = Camera.main.ScreenToWorldPoint(position) + offset;
		// The pan limit grows as the orthographic size shrinks. At 15 the board stays centred, at
		// 12.5 each axis is held to ±3, and at 10.5 x is held to ±4 and y to ±5. A size outside 8
		// to 15 matches no band, so the board does not move.
		if (t1.name == "GameObject")
		{
			if ((double)camera.orthographicSize > 14.4 && (double)camera.orthographicSize <= 15.0)
			{
				if (vector.x > 0f)
				{
					vector.x = 0f;
				}
				if (vector.x < -0f)
				{
					vector.x = -0f;
				}
				if (vector.y > 0f)
				{
					vector.y = 0f;
				}
				if (vector.y < -0f)
				{
					vector.y = -0f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 14.0 && (double)camera.orthographicSize <= 14.4)
			{
				if (vector.x > 1f)
				{
					vector.x = 1f;
				}
				if (vector.x < -1f)
				{
					vector.x = -1f;
				}
				if (vector.y > 1f)
				{
					vector.y = 1f;
				}
				if (vector.y < -1f)
				{
					vector.y = -1f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 13.0 && (double)camera.orthographicSize < 14.0)
			{
				if (vector.x > 2f)
				{
					vector.x = 2f;
				}
				if (vector.x < -2f)
				{
					vector.x = -2f;
				}
				if (vector.y > 2f)
				{
					vector.y = 2f;
				}
				if (vector.y < -2f)
				{
					vector.y = -2f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 12.0 && (double)camera.orthographicSize < 13.0)
			{
				if (vector.x > 3f)
				{
					vector.x = 3f;
				}
				if (vector.x < -3f)
				{
					vector.x = -3f;
				}
				if (vector.y > 3f)
				{
					vector.y = 3f;
				}
				if (vector.y < -3f)
				{
					vector.y = -3f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 11.0 && (double)camera.orthographicSize < 12.0)
			{
				if (vector.x > 3f)
				{
					vector.x = 3f;
				}
				if (vector.x < -3f)
				{
					vector.x = -3f;
				}
				if (vector.y > 4f)
				{
					vector.y = 4f;
				}
				if (vector.y < -4f)
				{
					vector.y = -4f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 10.0 && (double)camera.orthographicSize < 11.0)
			{
				if (vector.x > 4f)
				{
					vector.x = 4f;
				}
				if (vector.x < -4f)
				{
					vector.x = -4f;
				}
				if (vector.y > 5f)
				{
					vector.y = 5f;
				}
				if (vector.y < -5f)
				{
					vector.y = -5f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 9.0 && (double)camera.orthographicSize < 10.0)
			{
				if (vector.x > 4f)
				{
					vector.x = 4f;
				}
				if (vector.x < -4f)
				{
					vector.x = -4f;
				}
				if (vector.y > 6f)
				{
					vector.y = 6f;
				}
				if (vector.y < -6f)
				{
					vector.y = -6f;
				}
				t1.position = vector;
			}
			if ((double)camera.orthographicSize >= 8.0 && (double)camera.orthographicSize < 9.0)
			{
				if (vector.x > 5f)
				{
					vector.x = 5f;
				}
				if (vector.x < -5f)
				{
					vector.x = -5f;
				}
				if (vector.y > 7f)
				{
					vector.y = 7f;
				}
				if (vector.y < -7f)
				{
					vector.y = -7f;
				}
				t1.position = vector;
			}
		}
		else
		{
			t1.position = vector;
			// While NewRay.flag is set, positions are not recorded, so j keeps pointing at the
			// last position reached while the flag was clear.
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
			// Link flags are refreshed as the tile moves.
			JoiningFlag();
		}
	}

	/// <summary>
	/// Snaps the board to whole-unit x and y. Tiles are rounded too, which is what lets the exact
	/// coordinate comparisons in JoiningFlag succeed. A tile released while NewRay.flag is set is
	/// walked back along its recorded path instead.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		float roundedX = Mathf.Round(t1.position.x);
		float roundedY = Mathf.Round(t1.position.y);
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(roundedX, roundedY, t1.position.z);
		}
		if (t1.name != "GameObject")
		{
			// First pass, at z -2: the tile falls back to the last recorded position, rounded, or
			// to TempPos when nothing was recorded.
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
				t1.position = new Vector3(roundedX, roundedY, -2f);
			}
			// Second pass: sets the resting depth -1 and steps back one or two history entries
			// while the flag stays set. Example: pos[0]=(1.2,3.4), pos[1]=(1.7,3.4),
			// pos[2]=(2.3,3.4) with j=2 gives (2,3,-2), then j=1 gives (2,3,-1), then j=0 gives
			// (1,3,-1). When j reaches -1, the tile returns to scanPos.
			if (NewRay.flag)
			{
				if (j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}
				else
				{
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
				// With the flag clear, the tile keeps its snapped x and y (t is the same transform
				// Update passed in) and drops to the resting depth.
				t1.position = new Vector3(t1.position.x, this.t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// Merges every pending group whose link flags are all set, then finishes the level once no
	/// group remains pending.
	/// </summary>
	private void Join()
	{
		// This local hides the component's own transform property. It ends up as the parent of the
		// last group merged in this call, or stays plane if none merged, and the finish step
		// collects pieces from it.
		Transform transform = plane;
		// The flags are recomputed from current positions before they are read.
		JoiningFlag();
		JoiningFlag();
		// To merge a group: count the merge, play the connect clip, and move every descendant of
		// each link's H object under the parent of the group's M object. DetachChildren flattens
		// the subtree so each piece is reparented on its own. The array is taken before the loop,
		// so reparenting does not disturb the iteration. Pieces tagged Run become visible, and
		// clearing the group flag keeps the group from merging twice.
		if (con && FoR && FnR && Fe2R && FtR && Fn1R)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.MoR.parent;
			Transform[] hoRChildren = ForJoin124.HoR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hoRChildren)
			{
				// GetComponentsInChildren includes the H object itself. The name comparison skips
				// it, along with any descendant that shares its name.
				if (child.name != ForJoin124.HoR.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] hnRChildren = ForJoin124.HnR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hnRChildren)
			{
				if (child.name != ForJoin124.HnR.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] he2RChildren = ForJoin124.He2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in he2RChildren)
			{
				if (child.name != ForJoin124.He2R.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] htRChildren = ForJoin124.HtR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in htRChildren)
			{
				if (child.name != ForJoin124.HtR.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] hn1RChildren = ForJoin124.Hn1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hn1RChildren)
			{
				if (child.name != ForJoin124.Hn1R.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			con = false;
		}
		if (cus && Ft2R)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.Mt2R.parent;
			Transform[] ht2RChildren = ForJoin124.Ht2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in ht2RChildren)
			{
				if (child.name != ForJoin124.Ht2R.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			cus = false;
		}
		if (coo && Fo1D && FiD)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.Mo1D.parent;
			Transform[] ho1DChildren = ForJoin124.Ho1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in ho1DChildren)
			{
				if (child.name != ForJoin124.Ho1D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] hiDChildren = ForJoin124.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hiDChildren)
			{
				if (child.name != ForJoin124.HiD.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			coo = false;
		}
		if (can && FnD)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.MnD.parent;
			Transform[] hnDChildren = ForJoin124.HnD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hnDChildren)
			{
				if (child.name != ForJoin124.HnD.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			can = false;
		}
		if (ice && Fe2D && Fe3D)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.Me2D.parent;
			Transform[] he2DChildren = ForJoin124.He2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in he2DChildren)
			{
				if (child.name != ForJoin124.He2D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] he3DChildren = ForJoin124.He3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in he3DChildren)
			{
				if (child.name != ForJoin124.He3D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			ice = false;
		}
		if (pas && Fa2D && Fr1D)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.Ma2D.parent;
			Transform[] ha2DChildren = ForJoin124.Ha2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in ha2DChildren)
			{
				if (child.name != ForJoin124.Ha2D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					// This loop reveals pieces tagged RunD, while the other loops use Run.
					if (child.tag == "RunD")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] hr1DChildren = ForJoin124.Hr1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hr1DChildren)
			{
				if (child.name != ForJoin124.Hr1D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			pas = false;
		}
		if (dou && FuD && Fn2D && Ft1D)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.MuD.parent;
			Transform[] huDChildren = ForJoin124.HuD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in huDChildren)
			{
				if (child.name != ForJoin124.HuD.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] hn2DChildren = ForJoin124.Hn2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in hn2DChildren)
			{
				if (child.name != ForJoin124.Hn2D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			Transform[] ht1DChildren = ForJoin124.Ht1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in ht1DChildren)
			{
				if (child.name != ForJoin124.Ht1D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			dou = false;
		}
		if (cak && Fa4D)
		{
			count++;
			if (count < w1)
			{
				this.audio.clip = connect;
				this.audio.Play();
			}
			transform = ForJoin124.Ma4D.parent;
			Transform[] ha4DChildren = ForJoin124.Ha4D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform child in ha4DChildren)
			{
				if (child.name != ForJoin124.Ha4D.transform.name)
				{
					child.DetachChildren();
					child.parent = transform;
					if (child.tag == "Run")
					{
						child.renderer.enabled = true;
					}
				}
			}
			cak = false;
		}
		// The finish step runs once: every group must be merged and music still true. music is
		// cleared below, so later calls return here.
		if (con || cus || coo || can || ice || pas || dou || cak || !music)
		{
			return;
		}
		// Completion: pinch zoom, the back button, the hcoin, bulb and hrajmudra objects and
		// BackClick are switched off, then the success clip and the four particle emitters start.
		pinch = base.GetComponent<PinchZoom>();
		pinch.enabled = false;
		music = false;
		back.renderer.enabled = false;
		back.collider.enabled = false;
		hcoin.renderer.enabled = false;
		rajmudra.renderer.enabled = false;
		rajmudra.collider.enabled = false;
		bulb.renderer.enabled = false;
		bulb.collider.enabled = false;
		base.gameObject.GetComponent<BackClick>().enabled = false;
		this.audio.clip = success;
		this.audio.Play();
		p.enabled = true;
		p.renderer.enabled = true;
		p1.enabled = true;
		p1.renderer.enabled = true;
		p2.enabled = true;
		p2.renderer.enabled = true;
		p3.enabled = true;
		p3.renderer.enabled = true;
		// Every merged piece under the last group's parent is flattened under mid. mid and the
		// board are then recentred and shown at orthographic size 12.
		Transform[] wordChildren = transform.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in wordChildren)
		{
			if (child.name != mid.name)
			{
				child.DetachChildren();
				child.parent = mid;
			}
		}
		mid.position = new Vector3(0f, 0f, mid.position.z);
		camera.orthographicSize = 12f;
		plane.position = new Vector3(0f, 0f, plane.position.z);
		light.SetBool("on", true);
		// Starts the 180-frame countdown in Update.
		over = true;
		levelno = Application.loadedLevel + 1;
		// Only the first completion of this scene sets soldavik_demo.dowork. On replays,
		// LevelCount is already past this index.
		if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
		{
			soldavik_demo.dowork = true;
		}
		FlurryManager.logEvent("Level " + lno);
		// Looks up the current user's row in UserDataTable and writes the coin and hint totals to
		// it. Both totals are read before the query runs, so the values sent are those at
		// completion. Inside the continuation, t is the task, not the dragged transform.
		Parse.ParseQuery<Parse.ParseObject> parseQuery = Parse.ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", Parse.ParseUser.CurrentUser.Username);
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		parseQuery.FirstAsync().ContinueWith(delegate(Task<Parse.ParseObject> t)
		{
			Parse.ParseObject result = t.Result;
			result["total_coin_count"] = totalCoins;
			result["total_hint_used_count"] = totalHints;
			result.SaveAsync();
		});
	}

	/// <summary>
	/// For each pending group, a link flag becomes true only when three tests pass. ForJoin124's
	/// distance for that link must be below 0.6, the collider reported for its H object must have
	/// the expected name, and that collider's position must exactly equal the M object's on the
	/// group's axis (x for D links, y for R links). Groups already merged are skipped, so their
	/// flags keep their last values.
	/// </summary>
	private void JoiningFlag()
	{
		if (coo)
		{
			// Example: distance 0.4, collider named o2, and x 3 against an M object at x 3 give
			// Fo1D true. A distance of exactly 0.6 fails the test.
			if ((double)ForJoin124.Do1D < 0.6 && ForJoin124.Ho1D.collider.name == "o2" && ForJoin124.Ho1D.collider.transform.position.x == ForJoin124.Mo1D.position.x)
			{
				Fo1D = true;
			}
			else
			{
				Fo1D = false;
			}
			if ((double)ForJoin124.DiD < 0.6 && ForJoin124.HiD.collider.name == "e" && ForJoin124.HiD.collider.transform.position.x == ForJoin124.MiD.position.x)
			{
				FiD = true;
			}
			else
			{
				FiD = false;
			}
		}
		if (can)
		{
			if ((double)ForJoin124.DnD < 0.6 && ForJoin124.HnD.collider.name == "d1" && ForJoin124.HnD.collider.transform.position.x == ForJoin124.MnD.position.x)
			{
				FnD = true;
			}
			else
			{
				FnD = false;
			}
		}
		if (ice)
		{
			if ((double)ForJoin124.De2D < 0.6 && ForJoin124.He2D.collider.name == "c3" && ForJoin124.He2D.collider.transform.position.x == ForJoin124.Me2D.position.x)
			{
				Fe2D = true;
			}
			else
			{
				Fe2D = false;
			}
			if ((double)ForJoin124.De3D < 0.6 && ForJoin124.He3D.collider.name == "a1" && ForJoin124.He3D.collider.transform.position.x == ForJoin124.Me3D.position.x)
			{
				Fe3D = true;
			}
			else
			{
				Fe3D = false;
			}
		}
		if (pas)
		{
			if ((double)ForJoin124.Da2D < 0.6 && ForJoin124.Ha2D.collider.name == "s4" && ForJoin124.Ha2D.collider.transform.position.x == ForJoin124.Ma2D.position.x)
			{
				Fa2D = true;
			}
			else
			{
				Fa2D = false;
			}
			if ((double)ForJoin124.Dr1D < 0.6 && ForJoin124.Hr1D.collider.name == "i4" && ForJoin124.Hr1D.collider.transform.position.x == ForJoin124.Mr1D.position.x)
			{
				Fr1D = true;
			}
			else
			{
				Fr1D = false;
			}
		}
		if (dou)
		{
			if ((double)ForJoin124.DuD < 0.6 && ForJoin124.HuD.collider.name == "g" && ForJoin124.HuD.collider.transform.position.x == ForJoin124.MuD.position.x)
			{
				FuD = true;
			}
			else
			{
				FuD = false;
			}
			if ((double)ForJoin124.Dn2D < 0.6 && ForJoin124.Hn2D.collider.name == "u1" && ForJoin124.Hn2D.collider.transform.position.x == ForJoin124.Mn2D.position.x)
			{
				Fn2D = true;
			}
			else
			{
				Fn2D = false;
			}
			if ((double)ForJoin124.Dt1D < 0.6 && ForJoin124.Ht1D.collider.name == "s6" && ForJoin124.Ht1D.collider.transform.position.x == ForJoin124.Mt1D.position.x)
			{
				Ft1D = true;
			}
			else
			{
				Ft1D = false;
			}
		}
		if (cak)
		{
			if ((double)ForJoin124.Da4D < 0.6 && ForJoin124.Ha4D.collider.name == "k1" && ForJoin124.Ha4D.collider.transform.position.x == ForJoin124.Ma4D.position.x)
			{
				Fa4D = true;
			}
			else
			{
				Fa4D = false;
			}
		}
		// These groups compare y instead of x.
		if (con)
		{
			if ((double)ForJoin124.DoR < 0.6 && ForJoin124.HoR.collider.name == "n" && ForJoin124.HoR.collider.transform.position.y == ForJoin124.MoR.position.y)
			{
				FoR = true;
			}
			else
			{
				FoR = false;
			}
			if ((double)ForJoin124.DnR < 0.6 && ForJoin124.HnR.collider.name == "f" && ForJoin124.HnR.collider.transform.position.y == ForJoin124.MnR.position.y)
			{
				FnR = true;
			}
			else
			{
				FnR = false;
			}
			if ((double)ForJoin124.De2R < 0.6 && ForJoin124.He2R.collider.name == "c4" && ForJoin124.He2R.collider.transform.position.y == ForJoin124.Me2R.position.y)
			{
				Fe2R = true;
			}
			else
			{
				Fe2R = false;
			}
			if ((double)ForJoin124.DtR < 0.6 && ForJoin124.HtR.collider.name == "i5" && ForJoin124.HtR.collider.transform.position.y == ForJoin124.MtR.position.y)
			{
				FtR = true;
			}
			else
			{
				FtR = false;
			}
			if ((double)ForJoin124.Dn1R < 0.6 && ForJoin124.Hn1R.collider.name == "a4" && ForJoin124.Hn1R.collider.transform.position.y == ForJoin124.Mn1R.position.y)
			{
				Fn1R = true;
			}
			else
			{
				Fn1R = false;
			}
		}
		if (cus)
		{
			if ((double)ForJoin124.Dt2R < 0.6 && ForJoin124.Ht2R.collider.name == "a3" && ForJoin124.Ht2R.collider.transform.position.y == ForJoin124.Mt2R.position.y)
			{
				Ft2R = true;
			}
			else
			{
				Ft2R = false;
			}
		}
	}
}

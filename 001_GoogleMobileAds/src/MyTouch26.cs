/*
 * Runs single-finger input for one puzzle level: a touch picks a collider by raycast, then either
 * drags a piece (lifted to z -2) or pans the board, clamped by the camera's zoom. Each phase has
 * its own step: ObjBegan records the grab offset, ObjMove follows the finger, keeps a position
 * history and re-evaluates alignment through JoiningFlag, and ObjEnded snaps to whole units or
 * steps back through the history when NewRay.flag is set. Six frames after any release, Join
 * merges every group whose pieces line up with their ForJoin26 targets under the target's parent.
 * When all six groups are merged it runs the completion sequence: effects, a 180-frame timer to
 * the level-complete animation, a reward flag, an analytics event and a Parse save of the player's
 * totals.
 */
using UnityEngine;
using Parse;
using System;
using System.Threading.Tasks;

public class MyTouch26 : MonoBehaviour {
	
	/// <summary>
	/// Index of the last position written into pos during the current drag; -1 means none yet. It
	/// is reset to -1 on each Began, so pos holds the distinct positions of one drag, up to 5000 of
	/// them.
	/// </summary>
	int i = -1; 
	Vector3[] pos =new Vector3[5000];
	/// <summary>
	/// Threshold for the connect sound: Join plays it only while count is below this value.
	/// </summary>
	int w1 = 6;
	/// <summary>
	/// One pending flag per piece group; each is true until Join merges that group. They are
	/// static, so other scripts can read them, and Start resets them because statics keep their
	/// values across scene loads.
	/// </summary>
	public static bool mam = true,car = true,amp = true,omn = true,rep = true,her = true;
	/// <summary>
	/// Alignment flags for the row-joined groups, rewritten by JoiningFlag only while their group
	/// is still pending.
	/// </summary>
	private bool FaR = false,Fm2R = false,Fa2R = false,FrR = false,Fi1R = false,Fo2R = false,Fo3R = false,Fm3R = false,FhR = false,FbR = false,Fb1R = false,Fo5R = false;
	/// <summary>
	/// Alignment flags for the column-joined groups, also written only by JoiningFlag.
	/// </summary>
	private bool FmD = false,FiD = false,FrD = false,FeD = false,Fi2D = false;
	private int j;
	/// <summary>
	/// One-shot guard so the completion block in Join runs only once, even though Join is called
	/// again after every release.
	/// </summary>
	bool music = true;

	bool isdown = false;
	/// <summary>
	/// World position of the dragged object at touch Began; ObjEnded falls back to it when stepping
	/// back runs past the start of the history.
	/// </summary>
	Vector3 scanPos;
	/// <summary>
	/// Difference between the object and the finger's world point at grab time, added back on every
	/// move so the object does not jump to sit under the finger.
	/// </summary>
	private Vector3 offset;
	/// <summary>
	/// Screen-space position of the object at Began; its z supplies the depth for every later
	/// ScreenToWorldPoint during the drag.
	/// </summary>
	private Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q;
	
	Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// False while two or more fingers are down. A single touch does not set it back to true, so a
	/// pinch that drops to one finger stays blocked until every finger lifts.
	/// </summary>
	bool mov = true;
	ParticleEmitter p;
	ParticleEmitter p1;
	ParticleEmitter p2;
	ParticleEmitter p3;
	Transform level;
	Transform plane;
	PinchZoom pinch;
	GameObject g;
	float dist;

	/// <summary>
	/// Caches scene objects by name and resets per-level state; the Find calls assume each named
	/// object exists in the loaded scene.
	/// </summary>
	void Start () {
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

		// Static flags outlive a scene reload, so they are forced back to pending here before any
		// Update reads them.
		her = rep = omn = amp = car = mam = true;
		// The whole chain takes the value of Fi2D, which is still false from its field initializer
		// when Start runs on a new component.
		FaR = Fm2R = Fa2R = FrR = Fi1R = Fo2R = Fo3R = Fm3R = FhR = FbR = Fb1R = Fo5R = FmD = FiD = FrD = FeD = Fi2D;
		music = true;
		lno = Application.loadedLevel;
		print(lno);
		// End-of-level particle emitters stay hidden and inactive until the completion block in
		// Join turns them on.
		p.enabled = false;
		p.renderer.enabled = false;
		p1.enabled = false;
		p1.renderer.enabled = false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		// Number of groups merged so far; with six groups it ends at 6.
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
	}
	/// <summary>
	/// over starts the completion timer in Update. work gates all touch handling and is cleared
	/// when the level-complete animation starts.
	/// </summary>
	public static bool over, work;
	int timer;
	Animator light;
	public Transform mid;


		
	int coin;

	static Action<Task<ParseObject>> rp;
	public static int levelno;


int count = 0;
	/// <summary>
	/// w is raised on touch Ended; wait then counts frames until Join runs.
	/// </summary>
	int wait = 0;
	bool w = false;
	void Update () {

		// The coin award runs once per raise of soldavik_demo.incr_coin and clears it at the end.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			// Only a first clear pays out. With LevelCount 3 on loaded level 3, 3 <= 3 holds, so 5
			// coins are added and LevelCount becomes 4; replaying level 2 gives 3 <= 2, so nothing
			// changes.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
				coin = coin + 5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// Release frame sets w; the next frames push wait to 1, 2 … 6, and on the sixth frame wait
		// > 5 runs Join, so Join sees positions already snapped by ObjEnded.
		if (w) {
			wait ++;
		}
		if (wait > 5) {
			Join (); 
			wait = 0;
			w = false;
		}
		if (over) {
			timer ++;
		}
		// over is set by Join's completion block. The 181st counted frame stops input, starts the
		// LevelComplete animator and sets onhit.isadd. timer is never reset afterwards.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int touchF = Input.touchCount;
		if (touchF == 0){
			mov = true;
		}
		if (touchF >= 2){
			mov = false;
		}
		// Once every group is merged, no touch input is handled at all.
		if (!mam && !car && !amp && !omn && !rep && !her) {
		}
		else {
		// Only one finger moves anything; two or more clear mov and leave pinch zoom to other
		// code.
		if (mov && work) {
		if (touchF == 1) {
			Touch touch = Input.GetTouch (0);
			// Handle finger movements based on touch phase.
			if (touch.phase == TouchPhase.Began) {
				// Determine if the touch hit a collider
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				// g is cleared only at Began. A Began that hits nothing leaves it null, which
				// skips the later phases for that touch.
				g = null;
				if (Physics.Raycast(ray, out hit))
				{
					g = hit.collider.gameObject;
					// Hits on the listed names neither pick a transform nor reset the history. The
					// later phases filter on the same names, so those touches only lead to Join
					// after release.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
						t = g.transform.parent;
						i = -1;
						j = -1;
						print (t.name);
						// Parents with these names are left where they are; the assignment keeps
						// the same position.
						if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						} else {
							// A picked piece is lifted to z -2 while dragged; ObjEnded puts it
							// back at z -1.
							t.position = new Vector3(t.position.x, t.position.y, (-2f));
							ObjBegan (t);
						}
					}
					// A hit on the object named Plane drags its parent. ObjMove clamps that parent
					// only if it is named GameObject.
					if (g.name == "Plane"){
						t = g.transform.parent;
						ObjBegan (t);
					}
				}
			}
			// Moved and Stationary apply the same filters as Began, using the g and t chosen
			// there.
			if (g != null && touch.phase == TouchPhase.Moved) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else {
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						ObjMove(t);
					}
				}
				if (g.name == "Plane"){
					ObjMove (t);
				}
			}
			// Stationary frames also call ObjMove, so the object keeps tracking the finger even
			// when the finger is still.
			if (g != null && touch.phase == TouchPhase.Stationary) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
					if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else {
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						ObjMove(t);
					}
				}
				if (g.name == "Plane"){
					ObjMove (t);
				}
			}
			// Any release with a hit collider schedules Join through w, including releases that
			// changed no piece.
			if (g != null && touch.phase == TouchPhase.Ended) {
				if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play"){
				if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
					t.position = new Vector3(t.position.x, t.position.y, t.position.z);
				}
				else {
					t.position = new Vector3(t.position.x, t.position.y, -2f);
					ObjEnded(t);
				}
				}
				if (g.name == "Plane"){
					ObjEnded (t);
				}
				w = true;
			}
		}
	}
		}
	}
	/// <summary>
	/// Captures the grab state that ObjMove and ObjEnded rely on; it must run before them within
	/// the same touch.
	/// </summary>
	void ObjBegan(Transform t1){
		scanPos=t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint (new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		
		TempPos = t1.position;
	}
	/// <summary>
	/// Moves t1 to the finger plus the grab offset. The board is clamped by zoom level; any other
	/// object moves freely and updates its history and alignment flags.
	/// </summary>
	void ObjMove(Transform t1){
		Vector3 currentScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(currentScreenPoint) + offset;
		// Zoomed further out (larger orthographicSize) allows less panning. At size 12.5 both axes
		// clamp to ±3; at 10.5, x clamps to ±4 and y to ±5. Sizes below 8 or above 15 match no
		// band, so the board does not move.
		if (t1.name == "GameObject") {
			if (camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f) {
				if (curPosition.x > 0f)
					curPosition.x = 0f;
				if (curPosition.x < -0f)
					curPosition.x = -0f;
				if (curPosition.y > 0f)
					curPosition.y = 0f;
				if (curPosition.y < -0f)
					curPosition.y = -0f;
				t1.position = curPosition;
			}
			// Size 14.4 exactly falls in this band and not the one above, whose lower bound is
			// exclusive.
			if (camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f) {
				if (curPosition.x > 1f)
					curPosition.x = 1f;
				if (curPosition.x < -1f)
					curPosition.x = -1f;
				if (curPosition.y > 1f)
					curPosition.y = 1f;
				if (curPosition.y < -1f)
					curPosition.y = -1f;
				t1.position = curPosition;
				
			}
			if (camera.orthographicSize >= 13f && camera.orthographicSize < 14f) {
				if (curPosition.x > 2f)
					curPosition.x = 2f;
				if (curPosition.x < -2f)
					curPosition.x = -2f;
				if (curPosition.y > 2f)
					curPosition.y = 2;
				if (curPosition.y < -2f)
					curPosition.y = -2;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 12f && camera.orthographicSize < 13f) {
				if (curPosition.x > 3f)
					curPosition.x = 3f;
				if (curPosition.x < -3f)
					curPosition.x = -3f;
				if (curPosition.y > 3f)
					curPosition.y = 3;
				if (curPosition.y < -3f)
					curPosition.y = -3;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 11f && camera.orthographicSize < 12f) {
				if (curPosition.x > 3f)
					curPosition.x = 3f;
				if (curPosition.x < -3f)
					curPosition.x = -3f;
				if (curPosition.y > 4f)
					curPosition.y = 4;
				if (curPosition.y < -4f)
					curPosition.y = -4;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 10f && camera.orthographicSize < 11f) {
				if (curPosition.x > 4f)
					curPosition.x = 4f;
				if (curPosition.x < -4f)
					curPosition.x = -4f;
				if (curPosition.y > 5f)
					curPosition.y = 5;
				if (curPosition.y < -5f)
					curPosition.y = -5;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 9f && camera.orthographicSize < 10f) {
				if (curPosition.x > 4f)
					curPosition.x = 4f;
				if (curPosition.x < -4f)
					curPosition.x = -4f;
				if (curPosition.y > 6f)
					curPosition.y = 6;
				if (curPosition.y < -6f)
					curPosition.y = -6;
				t1.position = curPosition;
			}
			if (camera.orthographicSize >= 8f && camera.orthographicSize < 9f) {
				if (curPosition.x > 5f)
					curPosition.x = 5f;
				if (curPosition.x < -5f)
					curPosition.x = -5f;
				if (curPosition.y > 7f)
					curPosition.y = 7;
				if (curPosition.y < -7f)
					curPosition.y = -7;
				t1.position = curPosition;
			}
			
		}
		else {
				// Pieces follow the finger with no clamp.
				t1.position = curPosition;
				// History is recorded only while NewRay.flag is false, so pos[j] is the last
				// position reached before the flag turned on.
				if (NewRay.flag == false) {
				if (i == -1){
					i = i + 1;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else {
					// Duplicate positions are skipped, so each history step is an actual change of
					// position.
					if (t1.position != TempPos){
						i = i + 1;
						TempPos = t1.position;
						pos [i] = TempPos;
					}
				}
				j = i;
			}
				// Flags are recomputed on every move, but they hold true only when a piece lands
				// exactly on its target's row or column value.
				JoiningFlag ();
		}
	}
	/// <summary>
	/// Decides where a released object rests: the board snaps to whole units, and a piece either
	/// snaps in place or steps back through its drag history.
	/// </summary>
	void ObjEnded(Transform t1){
		float round1 = Mathf.Round(t1.position.x);
		float round2 = Mathf.Round(t1.position.y);
		// Board snap: x 2.6 and y -1.4 become 3 and -1, and z is kept.
		if (t1.name == "GameObject") {
			t1.position = new Vector3(round1, round2, t1.position.z);
		}
		if (t1.name != "GameObject"){
			// With NewRay.flag set, the piece first moves to its last free history point, or to
			// TempPos if nothing was recorded.
			if (NewRay.flag) {
				if (j == -1){
					t1.position = TempPos;
				}
				else {	
			t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else {
				t1.position = new Vector3(round1,round2,(-2f));
			}
			// This block then steps back two more history entries at z -1. Example: j=4 ends at
			// rounded pos[2]; j=1 goes to pos[0] and then to scanPos; j=0 reaches scanPos after
			// the first step.
			if (NewRay.flag){
			if (j == -1){
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					// Clearing NewRay.doray after the piece is placed back is shared state read
					// outside this class.
					NewRay.doray = false;
				}
				else {
					j = j - 1;
					t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if (NewRay.flag){
					if (j == -1){
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else {
							j = j - 1;
							t1.position = j == -1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray = false;
				}
			}
			else {
				// Update always passes the field t as t1, so this keeps the snapped x and y and
				// only lowers the piece from z -2 to z -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1f);
				NewRay.doray = false;
			}
		}
	}
	
	/// <summary>
	/// Merges each pending group whose alignment flags are all true, then runs the completion
	/// sequence once every group is merged. Update calls it six frames after each release.
	/// </summary>
	void Join() {
		Transform newparent = plane;
		// Recomputes the flags from the snapped positions, since the last ObjMove evaluated them
		// before ObjEnded rounded them.
		JoiningFlag();
		JoiningFlag();

		// Group merge pattern used by every group: count it, maybe play connect, move the pieces'
		// descendants under the target's parent, reveal tagged ones, then clear the pending flag.
		if (mam && FaR && Fm2R) {
			count ++;
			// count reaches 1 to 5 for the first five merges, so each of those plays connect. The
			// sixth gives 6 < 6 false and is heard only through the success clip.
			if (count < w1) {
			audio.clip = connect;
				audio.Play();}
			newparent = ForJoin26.MaR.parent;
			// GetComponentsInChildren collects every descendant before any DetachChildren call, so
			// flattening the hierarchy inside the loop still moves every collected transform.
			Transform[] objC = ForJoin26.HaR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				// The root is in the array too; comparing names keeps it in place. Any descendant
				// sharing the root's name is skipped as well.
				if (obj.name != ForJoin26.HaR.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					// Objects with this tag are made visible once they join.
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.Hm2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Hm2R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}

			// Clearing the pending flag stops this group from merging again and freezes its
			// alignment flags in JoiningFlag.
			mam = false;
		}
		// This group needs all five of its pieces aligned at once.
		if (car && Fa2R && FrR && Fi1R && Fo2R && Fo3R){
			count ++;
			if (count < w1) {
			audio.clip = connect;
				audio.Play();}
			newparent = ForJoin26.Ma2R.parent;
			Transform[] objC = ForJoin26.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Ha2R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.HrR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HrR.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.Hi1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Hi1R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.Ho2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Ho2R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.Ho3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Ho3R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}

			car = false;
		}
		if (amp && Fm3R && FhR && FbR){ 
			count ++;
			if (count < w1) {
			audio.clip = connect;
				audio.Play();}
			newparent = ForJoin26.Mm3R.parent;
			Transform[] objC = ForJoin26.Hm3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Hm3R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.HhR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HhR.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.HbR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HbR.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}

			amp = false;
		}
		if (her && Fb1R && Fo5R){
			count ++;
			if (count < w1) {
			audio.clip = connect;
				audio.Play();}
			newparent = ForJoin26.Mb1R.parent;
			Transform[] objC = ForJoin26.Hb1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Hb1R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					// This group reveals RunR-tagged objects for its first piece, while its second
					// piece uses Run.
					if (obj.tag == "RunR"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.Ho5R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Ho5R.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}

			her = false;
		}
		if (omn && FmD && FiD && FrD){ 
			count ++;
			if (count < w1) {
			audio.clip = connect;
				audio.Play();}
			newparent = ForJoin26.MmD.parent;
			Transform[] objC = ForJoin26.HmD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HmD.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.HiD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HiD.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					// This piece reveals RunU-tagged objects instead of Run.
					if (obj.tag == "RunU"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.HrD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HrD.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			
			omn = false;
		}
		if (rep && FeD && Fi2D){
			count ++;
			if (count < w1) {
			audio.clip = connect;
				audio.Play();}
			newparent = ForJoin26.MeD.parent;
			Transform[] objC = ForJoin26.HeD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.HeD.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					// This piece reveals RunD-tagged objects instead of Run.
					if (obj.tag == "RunD"){
						obj.renderer.enabled = true;
					}
				}
			}
			objC = ForJoin26.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != ForJoin26.Hi2D.transform.name){
					obj.DetachChildren ();
					obj.parent = newparent;
					if (obj.tag == "Run"){
						obj.renderer.enabled = true;
					}
				}
			}
			
			rep = false;
		}
		// The first Join call that finds every group merged runs this block; music then blocks
		// later calls.
		if (mam == false && car == false && amp == false && omn == false && rep == false && her == false && music) {
			// Zoom, the back handler and the on-screen buttons are turned off so the finished
			// board stays fixed.
			pinch = this.GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick>().enabled = false;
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
				// newparent is the parent of the last group merged in this call, and its
				// descendants are gathered under mid.
				Transform[] objC = newparent.transform.GetComponentsInChildren<Transform>();
			foreach (Transform obj in objC){
				if (obj.name != mid.name){
					
					obj.DetachChildren ();
						obj.parent = mid;
					}
				}
			// Board and assembled pieces are centred, and the view is reset to size 12.
			mid.position = new Vector3(0f, 0f, mid.position.z);
			camera.orthographicSize = 12f;
			plane.position = new Vector3(0f, 0f, plane.position.z);
			light.SetBool("on",true);
			// Starts the 180-frame countdown in Update that leads to the LevelComplete animation.
			over = true;
		levelno = Application.loadedLevel + 1;
		// Flags the reward only on a first clear, using the same LevelCount test as the coin award
		// in Update.
		if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel) {
			soldavik_demo.dowork = true;

		}
		FlurryManager.logEvent("Level " + lno);

		// PlayerPrefs is read here, before the async query, so the continuation only uses the
		// captured integers.
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		// Finds the first UserDataTable row for the logged-in user and writes the current coin and
		// hint totals to it.
		ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		query.FirstAsync().ContinueWith(t =>
		                              {
			ParseObject PO = t.Result;

			                                PO["total_coin_count"] = totalCoins;
			PO["total_hint_used_count"] = totalHints;
			                                PO.SaveAsync();
									
			
			return;
		});

		}
	}
	public AudioClip connect, success;

	int lno;
    GameObject back, hcoin, bulb, rajmudra;

	/// <summary>
	/// Sets each alignment flag of a pending group. A flag is true when its ForJoin26 distance is
	/// below 0.6, the piece's collider has the expected name, and its position exactly matches its
	/// target on one axis.
	/// </summary>
	void JoiningFlag(){
		if (omn) {
			// Column-joined groups (D suffix) compare x. Exact float equality can hold because
			// ObjEnded rounds pieces to whole units, for example both at x 3.
			if (ForJoin26.DmD < (0.6f) && ForJoin26.HmD.collider.name == "n" && ForJoin26.HmD.collider.transform.position.x == ForJoin26.MmD.position.x){
				FmD = true;
			}
			else {
				FmD = false;
			}
			if (ForJoin26.DiD < (0.6f) && ForJoin26.HiD.collider.name == "v" && ForJoin26.HiD.collider.transform.position.x == ForJoin26.MiD.position.x){
				FiD = true;
			}
			else {
				FiD = false;
			}
			if (ForJoin26.DrD < (0.6f) && ForJoin26.HrD.collider.name == "o4" && ForJoin26.HrD.collider.transform.position.x == ForJoin26.MrD.position.x){
				FrD = true;
			}
			else {
				FrD = false;
			}
		}
		if (rep) {
			if (ForJoin26.DeD < (0.6f) && ForJoin26.HeD.collider.name == "p1" && ForJoin26.HeD.collider.transform.position.x == ForJoin26.MeD.position.x){
				FeD = true;
			}
			else {
				FeD = false;
			}
			if (ForJoin26.Di2D < (0.6f) && ForJoin26.Hi2D.collider.name == "l1" && ForJoin26.Hi2D.collider.transform.position.x == ForJoin26.Mi2D.position.x){
				Fi2D = true;
			}
			else {
				Fi2D = false;
			}
		}
		// Row-joined groups (R suffix) compare y instead of x.
		if (mam) {
			if (ForJoin26.DaR < (0.6f) && ForJoin26.HaR.collider.name == "m1" && ForJoin26.HaR.collider.transform.position.y == ForJoin26.MaR.position.y){
				FaR = true;
			}
			else {
				FaR = false;
			}
			if (ForJoin26.Dm2R < (0.6f) && ForJoin26.Hm2R.collider.name == "a1" && ForJoin26.Hm2R.collider.transform.position.y == ForJoin26.Mm2R.position.y){
				Fm2R = true;
			}
			else {
				Fm2R = false;
			}
		}
		if (car) {
			if (ForJoin26.Da2R < (0.6f) && ForJoin26.Ha2R.collider.name == "r" && ForJoin26.Ha2R.collider.transform.position.y == ForJoin26.Ma2R.position.y){
				Fa2R = true;
			}
			else {
				Fa2R = false;
			}
			if (ForJoin26.DrR < (0.6f) && ForJoin26.HrR.collider.name == "n1" && ForJoin26.HrR.collider.transform.position.y == ForJoin26.MrR.position.y){
				FrR = true;
			}
			else {
				FrR = false;
			}
			if (ForJoin26.Di1R < (0.6f) && ForJoin26.Hi1R.collider.name == "v1" && ForJoin26.Hi1R.collider.transform.position.y == ForJoin26.Mi1R.position.y){
				Fi1R = true;
			}
			else {
				Fi1R = false;
			}
			if (ForJoin26.Do2R < (0.6f) && ForJoin26.Ho2R.collider.name == "r1" && ForJoin26.Ho2R.collider.transform.position.y == ForJoin26.Mo2R.position.y){
				Fo2R = true;
			}
			else {
				Fo2R = false;
			}
			if (ForJoin26.Do3R < (0.6f) && ForJoin26.Ho3R.collider.name == "u" && ForJoin26.Ho3R.collider.transform.position.y == ForJoin26.Mo3R.position.y){
				Fo3R = true;
			}
			else {
				Fo3R = false;
			}
		}
		if (amp) {
			if (ForJoin26.Dm3R < (0.6f) && ForJoin26.Hm3R.collider.name == "p" && ForJoin26.Hm3R.collider.transform.position.y == ForJoin26.Mm3R.position.y){
				Fm3R = true;
			}
			else {
				Fm3R = false;
			}
			if (ForJoin26.DhR < (0.6f) && ForJoin26.HhR.collider.name == "i2" && ForJoin26.HhR.collider.transform.position.y == ForJoin26.MhR.position.y){
				FhR = true;
			}
			else {
				FhR = false;
			}
			if (ForJoin26.DbR < (0.6f) && ForJoin26.HbR.collider.name == "i3" && ForJoin26.HbR.collider.transform.position.y == ForJoin26.MbR.position.y){
				FbR = true;
			}
			else {
				FbR = false;
			}
		}
		if (her) {
			if (ForJoin26.Db1R < (0.6f) && ForJoin26.Hb1R.collider.name == "i" && ForJoin26.Hb1R.collider.transform.position.y == ForJoin26.Mb1R.position.y){
				Fb1R = true;
			}
			else {
				Fb1R = false;
			}
			if (ForJoin26.Do5R < (0.6f) && ForJoin26.Ho5R.collider.name == "r3" && ForJoin26.Ho5R.collider.transform.position.y == ForJoin26.Mo5R.position.y){
				Fo5R = true;
			}
			else {
				Fo5R = false;
			}
		}
		
	}
}

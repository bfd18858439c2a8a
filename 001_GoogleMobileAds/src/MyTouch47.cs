/*
 * Drives one puzzle level: a single finger drags either the background plane or a puzzle piece,
 * and releasing snaps it to whole-number coordinates. When NewRay.flag is set on release, the
 * piece steps back along the path recorded during the drag instead. Each release arms a short
 * frame delay, after which Join re-checks the join conditions that JoiningFlag reads from
 * ForJoin47. Join then reparents each matched group into its partner and clears that group's
 * static flag. Once all six flags are false, it plays the win effects, recentres the scene and
 * pushes coin and hint totals to Parse. Update also awards coins when soldavik_demo.incr_coin is
 * raised.
 */
using UnityEngine;
using Parse;

public class MyTouch47 : MonoBehaviour 
{

	/// <summary>
	/// Per-group pending flags, set to true in Start and cleared by Join once that group has
	/// joined. Touch input is handled only while at least one is still true, and the level ends
	/// when all six are false.
	/// </summary>
	public static bool spo,kni,pla,gla,fork,bea;
	/// <summary>
	/// Join-ready conditions, recomputed by JoiningFlag and read by Join; the group spo needs both
	/// FpR and Fo1R.
	/// </summary>
	bool FpR, Fo1R, Fn1R, Fa4R;
	bool FlD, FrD, FpD, FnD, FiD, Fa3D, Fa4D, FhD;
	int j;
	/// <summary>
	/// Drag path of the current piece. i is the index of the last stored point and j is the index
	/// ObjEnded steps back from. The buffer has a fixed 5000 entries.
	/// </summary>
	Vector3[] pos = new Vector3[5000];

	/// <summary>
	/// -1 means no point has been recorded in this drag; touch Began resets both i and j to -1 for
	/// non-plane pieces.
	/// </summary>
	int i = -1;
	bool music;
	bool isdown;
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;	
	Vector3 q;
	private Vector3 Border;
	float l;
	Transform t;
	/// <summary>
	/// Cleared as soon as two or more touches are seen, and set again only when every finger has
	/// lifted. This keeps a pinch from turning into a drag when one finger lifts first.
	/// </summary>
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g;
	float dist;
	/// <summary>
	/// Set by Join on completion; Update then counts frames in timer and shows the LevelComplete
	/// animation once timer passes 180.
	/// </summary>
	public static bool over;
	public static bool work;
	int timer;
	Animator light;
	public Transform mid;
	public static int levelno;
	int count;
	/// <summary>
	/// Frame counter for the delayed Join. w starts it after a touch ends, and Join runs on the
	/// sixth counted frame.
	/// </summary>
	int wait;
	bool w;
	/// <summary>
	/// The connect sound plays only while count is below 7, so at most for the first six joins.
	/// </summary>
	int w1 = 7;
	public AudioClip connect,success;

	GameObject back, hcoin, bulb, rajmudra;
	int lno;
	int coin;
	/// <summary>
	/// Caches scene objects by name, hides the four end-of-level particle emitters, and resets
	/// every group and join flag so the level starts unsolved.
	/// </summary>
	void Start () 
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

		bea = fork = gla = pla = kni = spo = true;
		FpR = Fo1R = Fn1R = Fa4R = FlD = FrD = FnD = FiD = Fa3D = Fa4D = FhD = false;
		music= true;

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

		count=0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;
		}

	void Update () 
	{
		// Coin award: coins are added only if the stored LevelCount does not exceed this level's
		// index. Example: on level 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4;
		// replaying level 3 then finds 4 > 3 and adds nothing. The request flag is cleared either
		// way.
		if(soldavik_demo.incr_coin)
		{
			levelno = Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin+5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins",coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}	
			soldavik_demo.incr_coin = false;
		}

		if(w)
		{
			wait++;
		}
		// Join runs a few frames after release rather than at once, and the counter and w are
		// reset so it runs once per release.
		if(wait > 5)
		{
			Join ();
			wait = 0;
			w = false;	
		}
		if(over)
		{
			timer++;
		}
		// timer is not reset here, so after 180 frames this block repeats on every later frame.
		if(timer >180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}

		int touchCount = Input.touchCount;
		if(touchCount == 0)
		{
			mov = true;
		}

		if(touchCount>=2)
		{
			mov = false;
		}
		if(spo || kni || pla || gla || fork || bea)
		{
			if(mov && work && touchCount == 1)
			{
				Touch touch = Input.GetTouch(0);
				// On touch start, t becomes the parent of the hit collider. Parents with the
				// listed names get their position rewritten unchanged, so they never drag. Other
				// pieces are pulled forward to z = -2 and their grab offset is recorded. The
				// buttons and edge objects named in the first test are ignored entirely.
				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					g=null;
					if(Physics.Raycast(ray, out hit))
					{
						g=hit.collider.gameObject;
						if(g.name != "Plane" && g.name !="L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							t = g.transform.parent.GetComponent<Transform>();
							// Starts a fresh drag path for this piece.
							i = j = -1;
							print(t.name);
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
							else
							{
								t.position = new Vector3 (t.position.x, t.position.y, -2);
								ObjBegan(t);
							}
						}
						// The plane's parent is dragged without changing its z.
						if(g.name == "Plane")
						{
							t = g.transform.parent.GetComponent<Transform>();
							ObjBegan(t);
						}
					}
				}
				// g is kept from the Began frame; if that raycast missed, g is null and the later
				// phases do nothing.
				if(g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name != "Plane" && g.name !="L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else
						{
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
						ObjMove(t);
				}
				// A finger held still is handled exactly like a move, so clamping and path
				// recording still run.
				if(g != null && touch.phase == TouchPhase.Stationary)
				{
					if(g.name != "Plane" && g.name !="L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else
						{
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
						ObjMove(t);
				}
				if(g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name != "Plane" && g.name !="L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
						else
						{
							t.position = new Vector3 (t.position.x, t.position.y, -2);
							ObjEnded(t);
						}
					}
					if(g.name == "Plane")
						ObjEnded(t);
					// Schedules the delayed Join only when the touch had hit something.
					w = true;
				}
			}
		}
	}

	/// <summary>
	/// Records the offset between the object and the touch point projected at the object's screen
	/// depth, so the object does not jump under the finger. Example: object at (2, 3) and touch
	/// mapping to (1.5, 3.2) gives an offset of (0.5, -0.2).
	/// </summary>
	private void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	/// <summary>
	/// Moves t1 to the finger position plus the grab offset. The plane is clamped to a box that
	/// narrows as camera.orthographicSize grows; for example, a size of 12.5 limits x and y to ±3.
	/// Sizes below 8 or above 15 match no band, so the plane does not move.
	/// </summary>
	private void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;		

		if(t1.name=="GameObject")
		{
			if(camera.orthographicSize > 14.4f && camera.orthographicSize <= 15f)
			{
				if(curPosition.x > 0)
					curPosition.x = 0;
				
				if(curPosition.x<-0)
					curPosition.x = -0;
				
				if(curPosition.y > 0)
					curPosition.y = 0;
				
				if(curPosition.y < -0)
					curPosition.y = -0;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 14f && camera.orthographicSize <= 14.4f)
			{
				if(curPosition.x > 1)
					curPosition.x = 1;
				
				if(curPosition.x<-1)
					curPosition.x = -1;
				
				if(curPosition.y > 1)
					curPosition.y = 1;
				
				if(curPosition.y < -1)
					curPosition.y = -1;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 13f && camera.orthographicSize < 14f)
			{
				if(curPosition.x > 2)
					curPosition.x = 2;
				
				if(curPosition.x<-2)
					curPosition.x = -2;
				
				if(curPosition.y > 2)
					curPosition.y = 2;
				
				if(curPosition.y < -2)
					curPosition.y = -2;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 12f && camera.orthographicSize < 13f)
			{
				if(curPosition.x > 3)
					curPosition.x = 3;
				
				if(curPosition.x<-3)
					curPosition.x = -3;
				
				if(curPosition.y > 3)
					curPosition.y = 3;
				
				if(curPosition.y < -3)
					curPosition.y = -3;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 11f && camera.orthographicSize < 12f)
			{
				if(curPosition.x > 3)
					curPosition.x = 3;
				
				if(curPosition.x<-3)
					curPosition.x = -3;
				
				if(curPosition.y > 4)
					curPosition.y = 4;
				
				if(curPosition.y < -4)
					curPosition.y = -4;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 10f && camera.orthographicSize < 11f)
			{
				if(curPosition.x > 4)
					curPosition.x = 4;
				
				if(curPosition.x<-4)
					curPosition.x = -4;
				
				if(curPosition.y > 5)
					curPosition.y = 5;
				
				if(curPosition.y < -5)
					curPosition.y = -5;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 9f && camera.orthographicSize < 10f)
			{
				if(curPosition.x > 4)
					curPosition.x = 4;
				
				if(curPosition.x<-4)
					curPosition.x = -4;
				
				if(curPosition.y > 6)
					curPosition.y = 6;
				
				if(curPosition.y < -6)
					curPosition.y = -6;
				t1.position = curPosition;
			}
			if(camera.orthographicSize >= 8f && camera.orthographicSize < 9f)
			{
				if(curPosition.x > 5)
					curPosition.x = 5;
				
				if(curPosition.x<-5)
					curPosition.x = -5;
				
				if(curPosition.y > 7)
					curPosition.y = 7;
				
				if(curPosition.y < -7)
					curPosition.y = -7;
				t1.position = curPosition;
			}
		}
		else
		{
			// Pieces follow the finger freely. While NewRay.flag is false, each new distinct
			// position is appended to pos and j follows it. While the flag is true nothing is
			// recorded, so j keeps the last position reached without it.
			t1.position = curPosition;

				if(!NewRay.flag)
				{
					if(i == -1)
					{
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

			// Re-evaluates the join conditions on every move frame, not only at release.
			JoiningFlag();
		}
	}

	/// <summary>
	/// Snaps the released object. The plane lands on rounded x and y. A piece lands on rounded x
	/// and y at z = -1, unless NewRay.flag is set; then it is moved back to a recorded drag point,
	/// or to where it started if none remains. NewRay.doray is cleared on every piece path.
	/// </summary>
	private void ObjEnded(Transform t1)
	{
		float x = (Mathf.Round(t1.position.x));
		float y = (Mathf.Round(t1.position.y));
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3 (x, y, t1.position.z);
		}
		if(t1.name != "GameObject")
		{
			if(NewRay.flag)
			{
				if(j == -1)
					t1.position = TempPos;
				else
					t1.position = new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
			}
			else
				t1.position = new Vector3 (x, y, -2);
			// The nested check repeats the outer condition, so unless j reaches -1 the piece ends
			// two recorded points before the last one. The z of -2 set just above is then replaced
			// by -1.
			if(NewRay.flag)
			{
				if(j == -1)
				{
					t1.position = new Vector3 (TempPos.x,TempPos.y,-1);
					NewRay.doray = false;
				}
				else
				{
					// After a decrement j can reach -1; the piece then goes back to where the drag
					// began instead of reading pos[j].
					j--;
					t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y,-1) : new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);

					if(NewRay.flag)
					{
						if(j == -1)
						{
							t1.position = new Vector3 (scanPos.x,scanPos.y,-1);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3 (scanPos.x, scanPos.y,-1) : new Vector3 (Mathf.Round(pos[j].x), Mathf.Round(pos[j].y),-1);
						}
					}
					NewRay.doray = false;
				}		
			}
			else
			{
				t1.position = new Vector3 (t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}
	}

	/// <summary>
	/// JoiningFlag runs twice before the checks. Each pending group whose conditions hold moves
	/// every descendant of its ForJoin47 H object under the parent of its M object. Grandchildren
	/// are detached first so each becomes a direct child, and descendants tagged Run are shown
	/// (RunR for pla). The group flag is then cleared so each group joins only once.
	/// </summary>
	private void Join()
	{
		// Defaults to the plane, so if no group joined in this call, the completion step gathers
		// the plane's descendants instead.
		Transform par = plane;
		JoiningFlag ();
		JoiningFlag ();

		if(spo && FpR && Fo1R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin47.MpR.GetComponent<Transform>().parent;
			// GetComponentsInChildren also returns the root itself, which the name check skips.
			// The array is built before reparenting begins, so moving children does not disturb
			// the loop.
			foreach(Transform child in ForJoin47.HpR.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.HpR.transform.name)
				{
					child.DetachChildren();	
					child.parent = par;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			foreach(Transform child in ForJoin47.Ho1R.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.Ho1R.transform.name)
				{
					child.DetachChildren();
					child.parent = par;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			spo = false;
		}
		
		if(kni && Fn1R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin47.Mn1R.GetComponent<Transform>().parent;
			foreach(Transform child in ForJoin47.Hn1R.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.Hn1R.transform.name)
				{
					child.DetachChildren();	
					child.parent = par;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			kni = false;
		}

		if(pla && Fa4R)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin47.Ma4R.GetComponent<Transform>().parent;
			foreach(Transform child in ForJoin47.Ha4R.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.Ha4R.transform.name)
				{
					child.DetachChildren();
					child.parent = par;
					if(child.tag == "RunR")
						child.renderer.enabled = true;
				}
			}
			
			pla = false;
		}
		
		if(gla && FlD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin47.MlD.GetComponent<Transform>().parent;
			foreach(Transform child in ForJoin47.HlD.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.HlD.transform.name)
				{
					child.DetachChildren();	
					child.parent = par;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			gla = false;
		}
		
		if(fork && FrD)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin47.MrD.GetComponent<Transform>().parent;
			foreach(Transform child in ForJoin47.HrD.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.HrD.transform.name)
				{
					child.DetachChildren();	
					child.parent = par;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			fork = false;
		}
		
		if(bea && Fa3D)
		{
			count++;
			if(count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			par = ForJoin47.Ma3D.GetComponent<Transform>().parent;
			foreach(Transform child in ForJoin47.Ha3D.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != ForJoin47.Ha3D.transform.name)
				{
					child.DetachChildren();	
					child.parent = par;
					if(child.tag == "Run")
						child.renderer.enabled = true;
				}
			}
			bea = false;
		}

		// music is cleared inside this block, so the completion sequence runs only once per level.
		// It disables pinch zoom and the back, coin and hint controls, plays the success sound and
		// starts the particle emitters.
		if(spo == false && kni == false && pla == false && gla ==false && fork == false && bea == false && music)
		{
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;

			back.renderer.enabled=false;
			back.collider.enabled=false;

			hcoin.renderer.enabled=false;
			rajmudra.renderer.enabled=false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled=false;
			bulb.collider.enabled=false;
			GetComponent<BackClick>().enabled = false;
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

			// Detach to mid
			foreach(Transform child in par.transform.GetComponentsInChildren< Transform >())
			{
				if(child.name != mid.name)
				{
					child.DetachChildren();	
					child.parent = mid;
				}
			}
			// Recentres the gathered pieces and the plane and sets the orthographic size to 12.
			// Setting over starts the 180-frame wait in Update.
			mid.position = new Vector3(0, 0, mid.position.z);
			camera.orthographicSize = 12;
			plane.position = new Vector3(0, 0, plane.position.z);
			light.SetBool("on",true);
			over = true;

			levelno = Application.loadedLevel+1;
			// Uses the same LevelCount test as the coin award in Update.
			if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}
		
			/// FLURRY
			FlurryManager.logEvent("Level "+lno);

			///UPDATE
			ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable").WhereEqualTo ("user_name", ParseUser.CurrentUser.Username);
			
			// These locals capture the values read before the query starts.
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// The continuation runs off the main thread, so PlayerPrefs is read before it.
			// It uses t.Result without checking for a faulted query or a missing row.
			query.FirstAsync().ContinueWith (t => 
			                                 {
				ParseObject obj = t.Result;
				
				// Overwrites the server's totals with the local values instead of adding to them.
				obj["total_coin_count"]= totalCoins;
				obj["total_hint_used_count"]= totalHints;
				obj.SaveAsync();
			});
		}
	}

	/// <summary>
	/// Each pending group's flag is true only if three conditions hold: the ForJoin47 distance
	/// value is under 0.6, the hit collider has the expected name, and one coordinate matches the M
	/// object exactly. x is compared for D-suffixed flags and y for R-suffixed ones. With ==, any
	/// difference, however small, fails, so it depends on the whole-number snapping in ObjEnded.
	/// Flags of groups that have already joined are no longer updated.
	/// </summary>
	private void JoiningFlag()
	{
		// Is Gla
		if(gla)
		{
			FlD = ForJoin47.DlD < 0.6f && ForJoin47.HlD.collider.name == "a"
				&& ForJoin47.HlD.collider.GetComponent<Transform>().position.x == ForJoin47.MlD.position.x;
		}

		// For Fork
		if(fork)
		{
			FrD = ForJoin47.DrD < 0.6f && ForJoin47.HrD.collider.name == "k"
				&& ForJoin47.HrD.collider.GetComponent<Transform>().position.x == ForJoin47.MrD.position.x;
		}
		
		// For flag Bea
		if(bea)
		{
			Fa3D = ForJoin47.Da3D < 0.6f && ForJoin47.Ha3D.collider.name == "t"
				&& ForJoin47.Ha3D.collider.GetComponent<Transform>().position.x == ForJoin47.Ma3D.position.x;
		}
		
		// For flag Spo
		if(spo)
		{
			FpR = ForJoin47.DpR < 0.6f && ForJoin47.HpR.collider.name == "o"
				&& ForJoin47.HpR.collider.GetComponent<Transform>().position.y == ForJoin47.MpR.position.y;

			Fo1R = ForJoin47.Do1R < 0.6f && ForJoin47.Ho1R.collider.name == "n"
				&& ForJoin47.Ho1R.collider.GetComponent<Transform>().position.y == ForJoin47.Mo1R.position.y;
		}
		
		// For flag Kni
		if(kni)
		{
			Fn1R = ForJoin47.Dn1R < 0.6f && ForJoin47.Hn1R.collider.name == "i"
				&& ForJoin47.Hn1R.collider.GetComponent<Transform>().position.y == ForJoin47.Mn1R.position.y;
		}
		
		// For flag pla
		if(pla)
		{
			Fa4R = ForJoin47.Da4R < 0.6f && ForJoin47.Ha4R.collider.name == "t1"
				&& ForJoin47.Ha4R.collider.GetComponent<Transform>().position.y == ForJoin47.Ma4R.position.y;
		}
	} //Over-----Flags check
}

/*
 * Lets a single finger drag puzzle pieces and pan the board in one level, snaps each dropped piece
 * to whole units, and merges pieces into fixed groups once every piece of a group sits in place.
 * Update routes a touch through ObjBegan, ObjMove and ObjEnded for the object picked when the
 * touch began. Six frames after a release it calls Join, which uses JoiningFlag to set one flag
 * per piece from ForJoin25 data and then reparents each completed group. The eight public static
 * group flags start true and turn false as their groups join. Once all are false, Join plays the
 * finish effects, logs the level and uploads the user's totals to Parse; 180 frames later Update
 * shows the level-complete panel.
 */
using UnityEngine;
using Parse;

public class MyTouch25 : MonoBehaviour
{
	/// <summary>
	/// Index of the loaded scene, read in Start and sent with the analytics event when the level is
	/// finished.
	/// </summary>
	int lno;
	/// <summary>
	/// Index of the last entry written to pos during the current drag; -1 means nothing is recorded
	/// yet. Reset to -1 at each new piece touch, and it must stay below the 5000 slots of pos.
	/// </summary>
	int i = -1;
	/// <summary>
	/// Join plays the connect clip only while count is below this, so with 8 the first seven joins
	/// play it.
	/// </summary>
	int w1 =8;
	/// <summary>
	/// One flag per group of pieces: true while the group is unjoined, set false by Join when it
	/// merges. As statics they outlive a scene load and are readable from other scripts, so Start
	/// sets all eight back to true.
	/// </summary>
	public static bool the, gau, bea, ano, tri, mic, tes, bur;
	/// <summary>
	/// Positions a dragged piece passed through while NewRay.flag was false, filled from index 0 by
	/// ObjMove and read backwards by ObjEnded when it steps a piece back.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	
	/// <summary>
	/// Per-piece flags, each set by JoiningFlag when that piece is close to its match, touches the
	/// expected collider and is lined up on the shared axis. Join merges a group only when all of
	/// its flags are true.
	/// </summary>
	bool FtR, FeR, FmR, Fm2R, Ft1R, FnR, Fa1R, FbR, Fa2R;
	bool FrD, FpD, FcD, FsD, Fo1D, Fe2D, Ft2D, FuD;
	bool Fu1D, Fn1D;
	
	
	/// <summary>
	/// Index in pos that ObjEnded falls back to; ObjMove keeps it equal to i, and ObjEnded
	/// decrements it.
	/// </summary>
	int j;
	/// <summary>
	/// Guards the finishing block in Join so that it runs once per level: Start sets it true and
	/// Join clears it.
	/// </summary>
	bool music;
	bool isdown;	
	/// <summary>
	/// Position of the dragged object when the touch began; ObjEnded returns a piece here when
	/// stepping back passes pos[0].
	/// </summary>
	Vector3 scanPos;
	
	/// <summary>
	/// Difference between the object's position and the touch's world point, taken in ObjBegan and
	/// added back in ObjMove so the object keeps its grab point instead of jumping under the
	/// finger.
	/// </summary>
	Vector3 offset;
	/// <summary>
	/// Screen-space position of the object at touch begin; its z is the depth used to turn later
	/// touch points into world points.
	/// </summary>
	Vector3 screenPoint;
	/// <summary>
	/// Start position of the drag, then the last position written to pos; ObjMove compares against
	/// it so that duplicate entries are skipped.
	/// </summary>
	Vector3 TempPos;	
	Vector3 q;
	Vector3 Border;
	float l;
	/// <summary>
	/// Parent transform of the collider hit when the touch began; it is the one object that all
	/// later phases of that touch act on.
	/// </summary>
	Transform t;
	
	/// <summary>
	/// False once two or more fingers touch, and true again only when none do, so a pinch never
	/// turns into a drag until all fingers lift.
	/// </summary>
	bool mov;
	int coin;
	/// <summary>
	/// Legacy particle emitters, hidden in Start and switched on when the last group joins.
	/// </summary>
	ParticleEmitter p,p1,p2,p3;
	/// <summary>
	/// Set in the inspector; on completion every piece under the final group's parent is moved
	/// under it, and it is recentred.
	/// </summary>
	public Transform mid;
	/// <summary>
	/// Its Animator gets the "on" bool 180 frames after the level is finished.
	/// </summary>
	Transform level;	
	/// <summary>
	/// Recentred when the level is finished, and the starting value of m in Join.
	/// </summary>
	Transform plane;
	PinchZoom pinch;
	
	/// <summary>
	/// Object hit when the touch began, or null if the raycast hit nothing; while it is null, the
	/// later phases do nothing.
	/// </summary>
	GameObject g;
	float dist;



		
	/// <summary>
	/// Set by Join on completion; while it is true, Update counts timer up.
	/// </summary>
	public static bool over;
	/// <summary>
	/// Drags are handled only while this is true; it is cleared when the level-complete panel is
	/// shown.
	/// </summary>
	public static bool work;
	
	/// <summary>
	/// Frames since completion, counted only while over is true.
	/// </summary>
	int timer;
	Animator light;
		
	/// <summary>
	/// Finds its scene objects by name, so each named object must exist in the scene for the
	/// GetComponent chains to succeed.
	/// </summary>
	void Start()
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

		// Static fields keep their values across scene loads, so every group flag is set back to
		// true here before play starts.
		bur = tes = mic = tri = ano = bea = gau = the = true;
		FtR = FeR = FmR = Fm2R = Ft1R = FnR = Fa1R = FbR = Fa2R = FrD = FpD = FcD = FsD = Fo1D = Fe2D = Ft2D = FuD = Fu1D = Fn1D =  false;
		
		music = true;
		lno = Application.loadedLevel;
		print (lno);
		
		// Both the emitter and its renderer are turned off, so nothing shows until Join turns both
		// on.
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

		// The statics shared with other scripts are reset too, so a reloaded level starts with
		// input enabled and no completion countdown running.
		over = false;
		timer = 0;
		work = true;
	}
	
	void Update()
	{

		// soldavik_demo.incr_coin is a one-shot request raised elsewhere; it is cleared after handling
		// whether or not coins were added.
		if (soldavik_demo.incr_coin == true)
		{	
			// With level 3 loaded and a stored LevelCount of 3, coins go up by 5 and LevelCount
			// becomes 4; a later replay finds 4 > 3 and adds nothing.
			levelno = Application.loadedLevel + 1;
			coin = PlayerPrefs.GetInt("coins");
			
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				coin = coin + 5;
				PlayerPrefs.SetInt("LevelCount", levelno);
				PlayerPrefs.SetInt("coins", coin);
				PlayerPrefs.Save();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		
		// w is raised when a touch ends, and wait counts frames from then. Join therefore runs on
		// the sixth Update after the release, when the dropped piece already holds its rounded
		// position.
		if(w == true)
		{
			wait++;
		}
		if(wait>5)
		{
			Join();
			wait = 0;
			w = false;
		}
		
		if (over == true)
		{
			timer = timer + 1;
		}
		
		// Once 180 frames have passed after completion, dragging stops and the level-complete
		// panel animates in. timer is not reset, so this block runs on every later frame as well.
		if (timer > 180)
		{
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on", true);
			
			onhit.isadd = true;

		}
		
	  
		// The touch count decides mov: any frame with two or more touches blocks dragging until a
		// frame with no touches.
		int n = Input.touchCount;
		if( n == 0)
		{
			mov = true;
		}
		if( n >= 2)
		{
			mov = false;
		}
		
		// With every group joined, touches are ignored here; the empty branch only skips the drag
		// handling.
		if(!the && !gau && !bea && !ano && !tri && !mic && !tes && !bur)
		{
			
		}
		else
		if(mov && work && n == 1)
		{
			Touch touch = Input.GetTouch(0);
			
			// Picking happens only on Began; the other phases reuse g and t from this step.
			if(touch.phase == TouchPhase.Began)
			{
				
				Ray ray = Camera.main.ScreenPointToRay(touch.position);
				RaycastHit hit;
				g = null;
				if (Physics.Raycast(ray, out hit))
				{
					g = hit.collider.gameObject;
					
					// Hits on the board plane and on the listed button-like objects do not start a
					// piece drag.
					if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						t = g.transform.parent;
						// Resets the path record so a new drag never steps back into the previous
						// piece's positions.
						i = j = -1;
						print(t.name);
						
						// Objects under these parents are panels: writing their own position back
						// leaves them in place, and no drag starts.
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
						{
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						}
						else
						{
							// Lifts the piece to z = -2 while it is dragged; ObjEnded drops it to
							// -1.
							t.position = new Vector3(t.position.x, t.position.y, -2f);
						
							ObjBegan(t);
						}
					}
					
					// A hit on the plane drags the plane's parent, which ObjMove clamps when that
					// parent is named GameObject.
					if(g.name == "Plane")
					{
						t = g.transform.parent;
						ObjBegan(t);
					}
				}
			}
			
			// g and t are only set on a Began raycast hit, so the Moved, Stationary and Ended
			// branches act on the object picked when the touch began, or on nothing if it hit
			// nothing (g is null).
			if(g != null && touch.phase == TouchPhase.Moved)
			{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						
						ObjMove(t);
					}
				}
				
				if(g.name == "Plane")
				{
					ObjMove(t);
				}
			}
			
			// A finger held still is handled like a move, so ObjMove keeps refreshing the position
			// and the join flags.
			if(g != null && touch.phase == TouchPhase.Stationary)
			{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						
						ObjMove(t);
					}
				}
				
				if(g.name == "Plane")
				{
					ObjMove(t);
				}
			}
			
			if(g != null && touch.phase == TouchPhase.Ended)
			{
				if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
				{
					if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
					{
						t.position = new Vector3(t.position.x, t.position.y, t.position.z);
					}
					else
					{
						t.position = new Vector3(t.position.x, t.position.y, -2f);
						
						ObjEnded(t);
					}
				}
				
				if(g.name == "Plane")
				{
					ObjEnded(t);
				}
				
				// Starts the frame count in Update that ends in Join, for any touch that ends on a
				// picked object.
				w = true;
				
			}
		}
	}
	
	/// <summary>
	/// Stores the start position and the grab offset. It reads touch 0, which exists because Update
	/// only calls it with exactly one touch.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos = t1.position;
		
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
				
		TempPos = t1.position;
	}
	
	/// <summary>
	/// Places t1 at the touch point plus offset, then either clamps the board by zoom or records
	/// the piece's path.
	/// </summary>
	void ObjMove(Transform t1)
	{
		Vector3 vec = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(vec) + offset;
		
		// Board panning is limited by the orthographicSize of this object's camera. Size 12.5
		// falls in the 12 to 13 band, so x and y are clamped to -3..3. Sizes above 14.4 up to 15
		// clamp both to 0, pinning the board at the origin. Sizes above 15 or below 8 match no
		// band, so the board does not move.
		if(t1.name == "GameObject")
		{
			if((camera.orthographicSize > 14.4 && camera.orthographicSize <= 15) )
			{
				if(curPosition.x > 0)
				{
					curPosition.x = 0;
				}
				if(curPosition.x < -0)
				{
					curPosition.x = -0;
				}
				if(curPosition.y > 0)
				{
					curPosition.y = 0;
				}
				if(curPosition.y < -0)
				{
					curPosition.y = -0;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 14 && camera.orthographicSize <= 14.4)
			{
				if(curPosition.x > 1)
				{
					curPosition.x = 1;
				}
				if(curPosition.x < -1)
				{
					curPosition.x = -1;
				}
				if(curPosition.y > 1)
				{
					curPosition.y = 1;
				}
				if(curPosition.y < -1)
				{
					curPosition.y = -1;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 13 && camera.orthographicSize < 14)
			{
				if(curPosition.x > 2)
				{
					curPosition.x = 2;
				}
				if(curPosition.x < -2)
				{
					curPosition.x = -2;
				}
				if(curPosition.y > 2)
				{
					curPosition.y = 2;
				}
				if(curPosition.y < -2)
				{
					curPosition.y = -2;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 12 && camera.orthographicSize < 13)
			{
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y > 3)
				{
					curPosition.y = 3;
				}
				if(curPosition.y < -3)
				{
					curPosition.y = -3;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 11 && camera.orthographicSize < 12)
			{
				if(curPosition.x > 3)
				{
					curPosition.x = 3;
				}
				if(curPosition.x < -3)
				{
					curPosition.x = -3;
				}
				if(curPosition.y > 4)
				{
					curPosition.y = 4;
				}
				if(curPosition.y < -4)
				{
					curPosition.y = -4;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 10 && camera.orthographicSize < 11)
			{
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y > 5)
				{
					curPosition.y = 5;
				}
				if(curPosition.y < -5)
				{
					curPosition.y = -5;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 9 && camera.orthographicSize < 10)
			{
				if(curPosition.x > 4)
				{
					curPosition.x = 4;
				}
				if(curPosition.x < -4)
				{
					curPosition.x = -4;
				}
				if(curPosition.y > 6)
				{
					curPosition.y = 6;
				}
				if(curPosition.y < -6)
				{
					curPosition.y = -6;
				}
				
				t1.position = curPosition;
			}
			
			if(camera.orthographicSize >= 8 && camera.orthographicSize < 9)
			{
				if(curPosition.x > 5)
				{
					curPosition.x = 5;
				}
				if(curPosition.x < -5)
				{
					curPosition.x = -5;
				}
				if(curPosition.y > 7)
				{
					curPosition.y = 7;
				}
				if(curPosition.y < -7)
				{
					curPosition.y = -7;
				}
				
				t1.position = curPosition;
			}
		}
		else
		{
			// Pieces follow the finger without limits.
			t1.position = curPosition;
				
			// Positions are recorded only while NewRay.flag is false, and only when the position
			// changed, so a finger held still adds no entries.
			if(NewRay.flag == false)
			{		
				if(i == -1)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				else
				if(t1.position != TempPos)
				{
					i++;
					TempPos = t1.position;
					pos[i] = TempPos;
				}
				j = i;
			}
			
			// Join flags are refreshed on every move, not only on release.
			JoiningFlag();
		}
	}
	
	/// <summary>
	/// Snaps a released object to whole units. For a piece, when NewRay.flag is true it moves back
	/// along pos instead. A piece always ends at z = -1.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		// Rounding is what lets the exact x and y comparisons in JoiningFlag succeed.
		float xx = Mathf.Round(t1.position.x);
		float yy = Mathf.Round(t1.position.y);
		
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(xx, yy, t1.position.z);
		}
		
		if(t1.name != "GameObject")
		{
			// First placement: back to the start when nothing was recorded, otherwise to the last
			// recorded point, rounded.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3( Mathf.Round(pos[j].x),  Mathf.Round(pos[j].y), -2f);
				}
			}
			else
			{
				t1.position = new Vector3(xx, yy, -2f);
			}
			
			// Then steps back up to two more entries. With j = 5 the piece ends at rounded pos[3].
			// With j = 1 it goes to pos[0] and then to scanPos. With j = 0 it goes straight to
			// scanPos.
			if(NewRay.flag == true)
			{
				if(j == -1)
				{
					t1.position = new Vector3(TempPos.x, TempPos.y, -1f);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j == -1 ? new Vector3( scanPos.x,  scanPos.y, -1f) : new Vector3( Mathf.Round(pos[j].x),  Mathf.Round(pos[j].y), -1f);
					
					if(NewRay.flag == true)
					{
						if(j == -1)
						{
							t1.position = new Vector3(scanPos.x, scanPos.y, -1f);
						}
						else
						{
							j--;
							t1.position = j == -1 ? new Vector3( scanPos.x,  scanPos.y, -1f) : new Vector3( Mathf.Round(pos[j].x),  Mathf.Round(pos[j].y), -1f);	
						}	
					}
					NewRay.doray = false;
				}
			}
			else
			{
				
				// t is the field the caller passed as t1, so this keeps the rounded position and
				// only sets z to -1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1f);
				
				
				NewRay.doray = false;
			}
		}
	}
	
	/// <summary>
	/// Refreshes the piece flags and merges every pending group whose flags are all true. Once all
	/// eight groups are merged, it runs the finish.
	/// </summary>
	void Join()
	{
		// m starts as the plane and is replaced by the parent of the M anchor of each group merged
		// in this call; the finishing block gathers pieces from the last of these.
		Transform m = plane;		
		JoiningFlag();
		JoiningFlag();
			
		if(the == true && FtR == true && FeR == true && FmR == true && (Fm2R == true && Ft1R == true))
		{
					
			count = count + 1;
			// count starts at 0, so with w1 = 8 the eighth and last join plays no connect clip;
			// the success clip plays in the same call instead.
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region re
			m = ForJoin25.MtR.parent;
				
			Transform[] t;
			
			// GetComponentsInChildren includes the root itself, which the name check skips. Each
			// descendant loses its own children and moves under m, flattening the piece into the
			// group, and children tagged Run become visible.
			t = ForJoin25.HtR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HtR.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
			}
	
			t = ForJoin25.HeR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HeR.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}

			t = ForJoin25.HmR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HmR.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
			}
							
			t = ForJoin25.Hm2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Hm2R.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}
					
			t = ForJoin25.Ht1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Ht1R.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}	
			#endregion			
	      
			// Clearing the group flag stops JoiningFlag and Join from acting on this group again.
			the = false;
		}
		
		if(ano == true && FnR == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region n
			m = ForJoin25.MnR.parent;
				
			Transform[] t;
			
			t = ForJoin25.HnR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HnR.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}
			#endregion
		
			ano = false;
		
		}
		
		if(gau == true && Fa1R == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region ua
			m = ForJoin25.Ma1R.parent;
				
			Transform[] t;
			
			t = ForJoin25.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Ha1R.transform.name )
				{
					// The tag that is revealed differs per piece; this one shows children tagged
					// RunU.
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "RunU")
					{
						x.renderer.enabled = true;
					}
				}	
			}			
			#endregion		
	
		    gau = false;
		}
		
		if(bea == true && FbR == true && Fa2R == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region ab
			m = ForJoin25.MbR.parent;
				
			Transform[] t;
			
			t = ForJoin25.HbR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HbR.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "RunR")
					{
						x.renderer.enabled = true;
					}
				}	
			}

			t = ForJoin25.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Ha2R.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;		
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}
			#endregion		
	
		    bea = false;
		}
		
		if(tri == true && FrD == true && FpD == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region dp
			m = ForJoin25.MrD.parent;
				
			Transform[] t;
			
			t = ForJoin25.HrD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HrD.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}

			t = ForJoin25.HpD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HpD.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;	
					
					if(x.tag == "RunU")
					{
						x.renderer.enabled = true;
					}
				}	
			}
			#endregion		
	
		    tri = false;
		}
		
		if(mic == true && FcD == true && FsD == true && Fo1D == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region cso
			m = ForJoin25.McD.parent;
				
			Transform[] t;
			
			t = ForJoin25.HcD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HcD.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "RunD")
					{
						x.renderer.enabled = true;
					}
				}	
			}

			t = ForJoin25.HsD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HsD.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;	
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}

			t = ForJoin25.Ho1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Ho1D.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;	
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
			}
			#endregion		
	
		    mic = false;
		}
		
		if(tes == true && Fe2D == true && Ft2D == true && FuD == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region est
			m = ForJoin25.Me2D.parent;
				
			Transform[] t;
			
			t = ForJoin25.He2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.He2D.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}
			
			t = ForJoin25.Ht2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Ht2D.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "RunL")
					{
						x.renderer.enabled = true;
					}
				}	
			}

			t = ForJoin25.HuD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.HuD.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;	
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}
			#endregion		
	
		    tes = false;
		}
		
		if(bur == true && Fu1D == true && Fn1D == true)
		{
			
			count = count + 1;
			if(count < w1) { audio.clip = connect; audio.Play(); }
			
			#region ur
			m = ForJoin25.Mu1D.parent;
				
			Transform[] t;
			
			t = ForJoin25.Hu1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Hu1D.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}	
			}
			
			t = ForJoin25.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != ForJoin25.Hn1D.transform.name )
				{
					x.DetachChildren();			
					x.transform.parent = m;
					
					if(x.tag == "Run")
					{
						x.renderer.enabled = true;
					}
				}
			}
			#endregion		
	
		    bur = false;
		}
		
	
		// Runs once: music is cleared inside, so later Join calls skip this block even though all
		// group flags stay false.
		if(the == false && gau == false && bea == false && ano == false && tri == false && mic == false && tes == false && bur == false && music == true)
		{
			// Pinch zoom is turned off, and the named buttons are hidden and given no collider, so
			// the finished board can't be changed.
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
			
			// Moves every object under m, except ones named like mid, under mid. The finished
			// arrangement is then recentred as one object at the origin with a fixed zoom of 12.
			Transform[] t = m.transform.GetComponentsInChildren<Transform>();
			foreach(Transform x in t)
			{
				if(x.name != mid.name )
				{
					x.DetachChildren();			
					x.transform.parent = mid;				
				}
			}
			
			mid.position = new Vector3(0f, 0f, mid.position.z);
			camera.orthographicSize = 12f;
			
			plane.position = new Vector3(0f, 0f, plane.position.z);
			
			light.SetBool ("on", true);
			
			// Starts the 180-frame countdown in Update.
			over = true;
			levelno = Application.loadedLevel + 1;
			
			// Only the first clearing of a level, when the stored LevelCount is not past this
			// level, signals soldavik_demo; replaying an already cleared level gives no reward.
			if (PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
			{
				soldavik_demo.dowork = true;
			}

			FlurryManager.logEvent("Level " + lno);

			// Looks up the current Parse user's row and writes the locally stored totals into it;
			// the totals are read before the async call starts.
			var query = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			query.FirstAsync().ContinueWith(t1 => {
				ParseObject gameScore = t1.Result;
				
				// The totals come from PlayerPrefs, so the uploaded coin count is whatever Update
				// had saved when the query was sent.
				gameScore ["total_coin_count"] = totalCoins;
				gameScore ["total_hint_used_count"] = totalHints;
		
				gameScore.SaveAsync();
				
			});
		}
	}
	
	/// <summary>
	/// For each unjoined group, sets each piece flag true only if three checks pass: ForJoin25
	/// reports a distance below 0.60, the piece's collider has the expected name, and the piece's
	/// position equals its M anchor's exactly on one axis. Otherwise the flag is false. Example:
	/// HrD at distance 0.4 touching "i1" with x 3 while MrD has x 3 sets FrD true; an x of 3.2 sets
	/// it false.
	/// </summary>
	void JoiningFlag()
	{
		if(tri == true)
		{
			#region 
			// These groups compare x exactly, relying on the rounding in ObjEnded.
			if(ForJoin25.DrD < 0.60f && ForJoin25.HrD.collider.name == "i1")
			{
				if(ForJoin25.HrD.collider.transform.position.x == ForJoin25.MrD.position.x)
				{
					FrD = true;
				}
				else
				{
					FrD = false;
				}
			}
			else
			{
			 	FrD = false;
			}
			
			if(ForJoin25.DpD < 0.60f && ForJoin25.HpD.collider.name == "o2")
			{
				if(ForJoin25.HpD.collider.transform.position.x == ForJoin25.MpD.position.x)
				{
					FpD = true;
				}
				else
				{
					FpD = false;
				}
			}
			else
			{
			 	FpD = false;
			}
			#endregion
		}
		
		if(mic == true)
		{
			#region 
			if(ForJoin25.DcD < 0.60f && ForJoin25.HcD.collider.name == "r2")
			{
				if(ForJoin25.HcD.collider.transform.position.x == ForJoin25.McD.position.x)
				{
					FcD = true;
				}
				else
				{
					FcD = false;
				}
			}
			else
			{
			 	FcD = false;
			}
			
			if(ForJoin25.DsD < 0.60f && ForJoin25.HsD.collider.name == "c1")
			{
				if(ForJoin25.HsD.collider.transform.position.x == ForJoin25.MsD.position.x)
				{
					FsD = true;
				}
				else
				{
					FsD = false;
				}
			}
			else
			{
			 	FsD = false;
			}
			
			if(ForJoin25.Do1D < 0.60f && ForJoin25.Ho1D.collider.name == "p1")
			{
				if(ForJoin25.Ho1D.collider.transform.position.x == ForJoin25.Mo1D.position.x)
				{
					Fo1D = true;
				}
				else
				{
					Fo1D = false;
				}
			}
			else
			{
			 	Fo1D = false;
			}
			#endregion
		}
		
		if(tes == true)
		{
			#region
			if(ForJoin25.De2D < 0.60f && ForJoin25.He2D.collider.name == "s1")
			{
				if(ForJoin25.He2D.collider.transform.position.x == ForJoin25.Me2D.position.x)
				{
					Fe2D = true;
				}
				else
				{
					Fe2D = false;
				}
			}
			else
			{
			 	Fe2D = false;
			}
			
			if(ForJoin25.Dt2D < 0.60f && ForJoin25.Ht2D.collider.name == "t3")
			{
				if(ForJoin25.Ht2D.collider.transform.position.x == ForJoin25.Mt2D.position.x)
				{
					Ft2D = true;
				}
				else
				{
					Ft2D = false;
				}
			}
			else
			{
			 	Ft2D = false;
			}
			
			if(ForJoin25.DuD < 0.60f && ForJoin25.HuD.collider.name == "b1")
			{
				if(ForJoin25.HuD.collider.transform.position.x == ForJoin25.MuD.position.x)
				{
					FuD = true;
				}
				else
				{
					FuD = false;
				}
			}
			else
			{
			 	FuD = false;
			}
			#endregion
		}
		
		if(bur == true)
		{
			#region
			if(ForJoin25.Du1D < 0.60f && ForJoin25.Hu1D.collider.name == "r4")
			{
				if(ForJoin25.Hu1D.collider.transform.position.x == ForJoin25.Mu1D.position.x)
				{
					Fu1D = true;
				}
				else
				{
					Fu1D = false;
				}
			}
			else
			{
			 	Fu1D = false;
			}
			
			if(ForJoin25.Dn1D < 0.60f && ForJoin25.Hn1D.collider.name == "e8")
			{
				if(ForJoin25.Hn1D.collider.transform.position.x == ForJoin25.Mn1D.position.x)
				{
					Fn1D = true;
				}
				else
				{
					Fn1D = false;
				}
			}
			else
			{
			 	Fn1D = false;
			}
			#endregion
		}
		
		if(the == true)
		{
			#region
			// These groups compare y instead of x.
			if(ForJoin25.DtR < 0.60f && ForJoin25.HtR.collider.name == "h")
			{
				if(ForJoin25.HtR.collider.transform.position.y == ForJoin25.MtR.position.y)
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
			if(ForJoin25.DeR < 0.60f && ForJoin25.HeR.collider.name == "r1")
			{
				if(ForJoin25.HeR.collider.transform.position.y == ForJoin25.MeR.position.y)
				{
					FeR = true;
				}
				else
				{
					FeR = false;
				}
			}
			else
			{
			 	FeR = false;
			}
			if(ForJoin25.DmR < 0.60f && ForJoin25.HmR.collider.name == "o")
			{
				if(ForJoin25.HmR.collider.transform.position.y == ForJoin25.MmR.position.y)
				{
					FmR = true;
				}
				else
				{
					FmR = false;
				}
			}
			else
			{
			 	FmR = false;
			}
			if(ForJoin25.Dm2R < 0.60f && ForJoin25.Hm2R.collider.name == "e1")
			{
				if(ForJoin25.Hm2R.collider.transform.position.y == ForJoin25.Mm2R.position.y)
				{
					Fm2R = true;
				}
				else
				{
					Fm2R = false;
				}
			}
			else
			{
			 	Fm2R = false;
			}
			if(ForJoin25.Dt1R < 0.60f && ForJoin25.Ht1R.collider.name == "e3")
			{
				if(ForJoin25.Ht1R.collider.transform.position.y == ForJoin25.Mt1R.position.y)
				{
					Ft1R = true;
				}
				else
				{
					Ft1R = false;
				}
			}
			else
			{
			 	Ft1R = false;
			}
			#endregion
		}
		
		if(ano == true)
		{
			#region
			if(ForJoin25.DnR < 0.60f && ForJoin25.HnR.collider.name == "o2")
			{
				if(ForJoin25.HnR.collider.transform.position.y == ForJoin25.MnR.position.y)
				{
					FnR = true;
				}
				else
				{
					FnR = false;
				}
			}
			else
			{
			 	FnR = false;
			}
			#endregion
		}

		if(gau == true)
		{
			#region
			if(ForJoin25.Da1R < 0.60f && ForJoin25.Ha1R.collider.name == "u2")
			{
				if(ForJoin25.Ha1R.collider.transform.position.y == ForJoin25.Ma1R.position.y)
				{
					Fa1R = true;
				}
				else
				{
					Fa1R = false;
				}
			}
			else
			{
			 	Fa1R = false;
			}
			#endregion
		}

		if(bea == true)
		{
			#region
			if(ForJoin25.DbR < 0.60f && ForJoin25.HbR.collider.name == "e6")
			{
				if(ForJoin25.HbR.collider.transform.position.y == ForJoin25.MbR.position.y)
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
			if(ForJoin25.Da2R < 0.60f && ForJoin25.Ha2R.collider.name == "k")
			{
				if(ForJoin25.Ha2R.collider.transform.position.y == ForJoin25.Ma2R.position.y)
				{
					Fa2R = true;
				}
				else
				{
					Fa2R = false;
				}
			}
			else
			{
			 	Fa2R = false;
			}
			#endregion
		}
	}

	
/// <summary>
/// Set when a touch ends; Update counts wait while it is set, and clears both once Join has run.
/// </summary>
bool w;
int wait;
/// <summary>
/// Number of groups joined so far in this level; Start sets it to 0.
/// </summary>
int count;	
/// <summary>
/// Played through this object's AudioSource: connect on joins while count is below w1, success on
/// completion.
/// </summary>
public AudioClip connect;
public AudioClip success;

/// <summary>
/// Scene objects found by name in Start and hidden on completion.
/// </summary>
GameObject back;
GameObject hcoin;
GameObject bulb;
GameObject rajmudra;

/// <summary>
/// Index of the level after this one, set when coins are awarded and on completion.
/// </summary>
public static int levelno;
}

/*
 * Drives one puzzle level played by touch. Update turns a one-finger touch into a drag of the
 * touched piece's parent or of the board, and ObjBegan, ObjMove and ObjEnded move and snap it. A
 * release schedules Join six frames later. Join uses JoiningFlag's checks on ForJoin171's static
 * values, merges each matched group under a common parent and clears that group's static flag.
 * Once all eleven flags are cleared, it runs the end of the level (effects, camera reset, Flurry
 * and Parse updates) and sets over, so Update shows LevelComplete 180 frames later.
 */
using System;
using System.Threading.Tasks;
using UnityEngine;

using Parse;

public class MyTouch171 : MonoBehaviour
{
	/// <summary>
	/// i is the index of the last entry written to pos during the current drag, and j is the entry
	/// ObjEnded rolls back from; both are -1 until a position is recorded. w1 limits the connect
	/// sound: Join plays it only while count is below 11.
	/// </summary>
	int i = -1, j,w1=11;  
	bool music;    
	bool isdown;
	/// <summary>
	/// One flag per piece group, all set true in Start. Join clears a group's flag once it has
	/// joined that group, and touch input is handled only while at least one flag is still true.
	/// Being static, they are visible to other classes.
	/// </summary>
	public static bool dra, zom, sas, chi, hyd, scy, sph, uni, gho, ort, elf;
	/// <summary>
	/// JoiningFlag recomputes each of these. Groups sas, chi, scy, sph, uni, gho and ort need two
	/// of them true; dra, zom, hyd and elf need one.
	/// </summary>
	bool Fa3R, FmR, Fs1R, Fa2R, Fh4R, Fe1R, FdD, FcD, FlD, Fs1D, Fh1D, FgD, FeD, Fo1D, Fn1D, Fo2D, Fr3D, Fh5D;//For joining-> flag's
	public Transform mid;
	Vector3 scanPos, offset, screenPoint, TempPos, q, Border;               
	/// <summary>
	/// Positions a dragged piece passed through while NewRay.flag was false, one entry per change
	/// of position; ObjEnded steps back through them.
	/// </summary>
	Vector3[] pos = new Vector3[5000];
	float l;
	Transform t;
	bool mov;
	ParticleEmitter p,p1,p2,p3;
	Transform level,plane;
	PinchZoom pinch;
	GameObject g1;
	float dist;

	/// <summary>
	/// over starts the frame count in Update after completion; work gates all touch handling and is
	/// cleared when that count passes 180.
	/// </summary>
	public static bool over,work;int timer=0;
	public static int levelno;
	Animator light;
		/// <summary>
		/// count is the number of groups joined so far; w and wait form the delay between a touch
		/// release and Join.
		/// </summary>
		private int count = 0;int wait=0;bool w=false;
	public AudioClip connect,success;
		GameObject back,hcoin,bulb,rajmudra;
		int lno,coin;

		static System.Action<Task<ParseObject>> acz=null;
	// Use this for initialization
	void Start()
	{
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb=GameObject.Find("bulb");
		rajmudra=GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		// Every group starts pending and every join flag false, so each load of the level starts
		// with nothing joined.
		dra = zom = sas = chi = hyd = scy = sph = uni = gho = ort = elf = true;
		music = true;
		// lno, the loaded scene index, names the analytics event sent at completion.
		lno=Application.loadedLevel;
		print (lno);
		Fa3R = FmR = Fs1R = Fa2R = Fh4R = Fe1R = false;
		FdD = FcD = FlD = Fs1D = Fh1D = FgD = FeD = Fo1D = Fn1D = Fo2D = Fr3D = Fh5D = false;
		// The four end-of-level particle emitters stay stopped and hidden until completion.
		p.enabled = false;p.renderer.enabled=false;p1.enabled = false;p1.renderer.enabled=false;
		p2.enabled = false;p2.renderer.enabled=false;p3.enabled = false;p3.renderer.enabled=false;
		count = 0;mov = true;light.SetBool("on",false);
		over = false;timer=0;work = true;
	}
	// Update is called once per frame
	void Update()
	{
		// incr_coin is read and lowered here within one frame, whether or not coins are given.
		if (soldavik_demo.incr_coin) {
			levelno = Application.loadedLevel + 1;
			coin= PlayerPrefs.GetInt ("coins");
			// LevelCount holds the index of the next level to unlock. With loadedLevel 5 and
			// LevelCount 5, coins rise by 5 and LevelCount becomes 6; a replay then finds 6 <= 5
			// false and gives nothing.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				coin=coin+5;
				PlayerPrefs.SetInt ("LevelCount", levelno);
				PlayerPrefs.SetInt ("coins", coin);
				PlayerPrefs.Save ();
				level_select.go = true;
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set when a touch ends. wait is bumped before the test, so Join runs on the sixth
		// frame after the release frame, when wait reaches 6.
		if (w) {
			wait++;
		}
		
		if (wait > 5) {
			Join ();wait = 0;w=false;
		}

		if (over == true) {
			timer++;
		}
		
		// After completion sets over, this fires once timer passes 180 frames. over and work are
		// cleared, so timer stops at 181 and stays there, and the animator bool and onhit.isadd
		// are set again on every later frame.
		if (timer > 180) {
			over = false;
			work = false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd=true;
		}

		// mov goes false as soon as two or more fingers are down and turns true again only when
		// all are lifted, so a pinch that drops to one finger does not start a drag.
		int t1 = Input.touchCount;
		if (t1 == 0)
		{
			mov = true;
		}
		else if (t1 >= 2)
		{
			mov = false;
		}

		// Once every group flag is false after completion, touches are ignored.
		if (dra == true || zom == true || sas == true || chi == true || hyd == true || scy == true || sph == true || uni == true || gho == true || ort == true || elf == true)
		{
			if (mov == true && work == true && t1 == 1)
			{
				Touch touch = Input.GetTouch(0);

				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					// g1 is cleared first, so a missed raycast leaves it null and the Moved,
					// Stationary and Ended branches below skip this touch.
					g1 = null;
					if (Physics.Raycast(ray, out hit))
					{
						g1 = hit.collider.gameObject;

						// Hits on the board and on the named buttons are not dragged here; a hit
						// on "Plane" is handled below.
						if((g1.name!="Plane")&&(g1.name!="L")&&(g1.name!="B")&&(g1.name!="U")&&(g1.name!="R")&&(g1.name!="levels")&&(g1.name!="next")
						   &&(g1.name!="replay")&&(g1.name!="play")){
						// The parent of the hit collider is what moves. i and j are reset so that
						// a new drag starts with an empty position history.
						t = g1.transform.parent;
						i = j = -1;
								print (t.name);

						// These parents stay where they are; the assignment writes back the same
						// position.
						if ((t.name == "Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")
							||(t.name=="loading"))
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						else {
							// Other parents are lifted to z -2 while held, and ObjEnded puts them
							// back at z -1.
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjBegan(t);
									}
						}
						// A hit on "Plane" drags its parent, and ObjMove clamps it only when that
						// parent is named "GameObject". i and j are not reset on this path.
						if(g1.name=="Plane"){
							t=g1.transform.parent;
					ObjBegan(t);
						}
					}
				}
				// g1 and t keep the values set on the Began frame for the rest of the touch.
				if (g1 != null && touch.phase == TouchPhase.Moved)
				{
							if((g1.name!="Plane")&&(g1.name!="L")&&(g1.name!="B")&&(g1.name!="U")&&(g1.name!="R")&&(g1.name!="levels")&&(g1.name!="next")
						   		&&(g1.name!="replay")&&(g1.name!="play")){
						if ((t.name == "Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")
							||(t.name=="loading"))
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjMove(t);
							}
							}
							if(g1.name=="Plane"){
						ObjMove(t);
							}
				}
				// A finger held still also calls ObjMove, so the join flags keep being recomputed;
				// an unchanged position adds nothing to pos.
				if (g1 != null && touch.phase == TouchPhase.Stationary)
				{
					if((g1.name!="Plane")&&(g1.name!="L")&&(g1.name!="B")&&(g1.name!="U")&&(g1.name!="R")&&(g1.name!="levels")&&(g1.name!="next")
						   &&(g1.name!="replay")&&(g1.name!="play")){
						if ((t.name == "Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")
							||(t.name=="loading"))
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjMove(t);
						}
						}
						if(g1.name=="Plane"){
							ObjMove(t);
						}
				}

				if (g1 != null && touch.phase == TouchPhase.Ended)
				{
					if((g1.name!="Plane")&&(g1.name!="L")&&(g1.name!="B")&&(g1.name!="U")&&(g1.name!="R")&&(g1.name!="levels")&&(g1.name!="next")
						   &&(g1.name!="replay")&&(g1.name!="play")){
						if ((t.name == "Pause")||(t.name=="LevelComplete")||(t.name=="Camera")||(t.name=="Question")||(t.name=="Coins")||(t.name=="Hint")||(t.name=="ref")
							||(t.name=="loading"))
							t.position = new Vector3(t.position.x, t.position.y, t.position.z);
						else {
							t.position = new Vector3(t.position.x, t.position.y, -2);
							ObjEnded(t);
						}
						}
						if(g1.name=="Plane"){
							ObjEnded(t);
						}
					// Any ended touch whose Began hit something schedules Join, including hits on
					// buttons and UI.
					w=true;
				}


			}
		}

	}
	void ObjBegan(Transform t1)
	{
		// scanPos keeps the start position for ObjEnded's rollback. screenPoint.z gives the depth
		// used to map later touch positions back to world space.
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// offset keeps the grab point under the finger. A piece at (3, 2) touched where the screen
		// maps to (2.5, 2.4) gets offset (0.5, -0.4), so it does not jump to the finger.
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z));
		TempPos = t1.position;
	}

	void ObjMove(Transform t1)
	{
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

		// The board pans within limits that widen as the orthographic size shrinks. At size 10.5,
		// a target of (6, -7) becomes (4, -5). Above 14.4 up to 15 the board is pinned at (0, 0).
		// Outside 8 to 15 no band matches and the board does not move.
		if (t1.name == "GameObject")
		{
			if((camera.orthographicSize>14.4f)&&(camera.orthographicSize<=15)){

				if(curPosition.x>0)curPosition.x=0;if(curPosition.x<-0)curPosition.x=-0;
				if(curPosition.y>0)curPosition.y=0;if(curPosition.y<-0)curPosition.y=-0;
				t1.position = curPosition;
								}
			if((camera.orthographicSize>=14)&&(camera.orthographicSize<=14.4f)){
				if(curPosition.x>1)curPosition.x=1;if(curPosition.x<-1)curPosition.x=-1;
				if(curPosition.y>1)curPosition.y=1;if(curPosition.y<-1)curPosition.y=-1;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=13)&&(camera.orthographicSize<14)){
				if(curPosition.x>2)curPosition.x=2;if(curPosition.x<-2)curPosition.x=-2;
				if(curPosition.y>2)curPosition.y=2;if(curPosition.y<-2)curPosition.y=-2;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=12)&&(camera.orthographicSize<13)){
				if(curPosition.x>3)curPosition.x=3;if(curPosition.x<-3)curPosition.x=-3;
				if(curPosition.y>3)curPosition.y=3;if(curPosition.y<-3)curPosition.y=-3;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=11)&&(camera.orthographicSize<12)){
				if(curPosition.x>3)curPosition.x=3;if(curPosition.x<-3)curPosition.x=-3;
				if(curPosition.y>4)curPosition.y=4;if(curPosition.y<-4)curPosition.y=-4;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=10)&&(camera.orthographicSize<11)){
				if(curPosition.x>4)curPosition.x=4;if(curPosition.x<-4)curPosition.x=-4;
				if(curPosition.y>5)curPosition.y=5;if(curPosition.y<-5)curPosition.y=-5;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=9)&&(camera.orthographicSize<10)){
				if(curPosition.x>4)curPosition.x=4;if(curPosition.x<-4)curPosition.x=-4;
				if(curPosition.y>6)curPosition.y=6;if(curPosition.y<-6)curPosition.y=-6;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=8)&&(camera.orthographicSize<9)){
				if(curPosition.x>5)curPosition.x=5;if(curPosition.x<-5)curPosition.x=-5;
				if(curPosition.y>7)curPosition.y=7;if(curPosition.y<-7)curPosition.y=-7;
				t1.position = curPosition;
			}}
		else
		{
			// Pieces follow the finger without limits.
			t1.position = curPosition;
			// While NewRay.flag is false, each distinct position is appended and j follows i.
			// While it is true nothing is recorded, so j keeps pointing at the last position
			// reached with the flag false.
			if (NewRay.flag == false)
			{
				if (i == -1)
				{
					i = i + 1; TempPos = t1.position;
					pos[i] = TempPos;
				}
				else
					if (t1.position != TempPos)
					{
						i = i + 1; TempPos = t1.position;
						pos[i] = TempPos;
					}
				j = i;
			}
			// Join flags are recomputed on every drag frame, and Join recomputes them again after
			// release.
			JoiningFlag();
		}
	}
	void ObjEnded(Transform t1)
	{
		// Rounding snaps to whole world units: (2.6, -1.4) becomes (3, -1).
		float x = Mathf.Round(t1.position.x);
		float y = Mathf.Round(t1.position.y);
		if (t1.name == "GameObject")
		{
			t1.position = new Vector3(x, y, t1.position.z);
		}
		if (t1.name != "GameObject")
		{
			// With NewRay.flag set, the piece first goes to the rounded last recorded position.
			// When nothing was recorded it goes to TempPos, which then still holds the start
			// position from ObjBegan.
			if (NewRay.flag == true)
			{
				if (j == -1) { t1.position = TempPos; }
				else { t1.position = new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2); }
			}
			else { t1.position = new Vector3(x, y, -2); }
			// Trace with pos[0..3] recorded and the flag still set: the piece goes to pos[3], then
			// to pos[2] at z -1, then to pos[1], ending two entries back from the last recorded
			// one.
			if (NewRay.flag == true)
			{
				// Nothing was recorded, so the piece stays at its start position, lowered to z -1.
				if (j == -1) { t1.position = new Vector3(TempPos.x, TempPos.y, -1); NewRay.doray = false; }
				else
				{
					// Steps back one more entry, and below a second time if the flag is still set.
					// When j reaches -1, the piece goes back to where the drag began.
					j = j - 1;
					t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
					if (NewRay.flag == true)
					{
						if (j == -1) { t1.position = new Vector3(scanPos.x, scanPos.y, -1); }
						else
						{
							j = j - 1;
							t1.position = j == -1 ? new Vector3(scanPos.x, scanPos.y, -1) : new Vector3(Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
						}
					}
					// doray is lowered on each of the three release paths for a piece.
					NewRay.doray = false;            // For NewRay script 
				}
			}
			else
			{
				// Without the flag, the rounded x and y stay and z drops to -1. t is the field set
				// in Update, the same transform passed in as t1.
				t1.position = new Vector3(t1.position.x, t.position.y, -1);
				NewRay.doray = false;
			}
		}

	}
	void Join()
	{
		// parent falls back to plane, and each group that joins replaces it, so the completion
		// block below uses the parent of the last group joined in this call.
		Transform parent = plane;
		// Flags are recomputed from the current ForJoin171 values, after ObjEnded has snapped the
		// released piece.
		JoiningFlag();JoiningFlag();
		Transform[] children;
		// Each group block runs at most once per level because it clears its own flag. The first
		// ten joins play connect. The eleventh is the last of the eleven groups and stays silent,
		// since success plays in the completion block in the same call.
		if (dra == true && Fa3R == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.Ma3R.parent;
			// GetComponentsInChildren returns the root and all its descendants as a flat array
			// taken before the loop. The root is skipped by name, so any descendant with the same
			// name is skipped too. Every other piece drops its children and becomes a direct child
			// of parent, which flattens the group; pieces tagged "Run" have their renderer
			// switched on.
			children = ForJoin171.Ha3R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Ha3R.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			dra = false;
		}
		if (zom == true && FmR == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.MmR.parent;
			children = ForJoin171.HmR.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.HmR.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			zom = false;
		}
		if (sas == true && Fs1R == true && Fa2R == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.Ms1R.parent;
			children = ForJoin171.Hs1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hs1R.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			// The second part of this group shows pieces tagged "RunR" rather than "Run".
			children = ForJoin171.Ha2R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Ha2R.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "RunR") { piece.renderer.enabled = true; }
				}
			}
			sas = false;
		}
		if (chi == true && Fh4R == true && Fe1R == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.Mh4R.parent;
			children = ForJoin171.Hh4R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hh4R.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			children = ForJoin171.He1R.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.He1R.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			chi = false;
		}
		if (hyd == true && FdD == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.MdD.parent;
			children = ForJoin171.HdD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.HdD.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			hyd = false;
		}
		if (scy == true && FcD == true && FlD == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.McD.parent;
			children = ForJoin171.HcD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.HcD.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			children = ForJoin171.HlD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.HlD.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			scy = false;
		}
		if (sph == true && Fs1D == true && Fh1D == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.Ms1D.parent;
			children = ForJoin171.Hs1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hs1D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			children = ForJoin171.Hh1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hh1D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			sph = false;
		}
		if (uni == true && Fn1D == true && Fo2D == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.Mn1D.parent;
			children = ForJoin171.Hn1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hn1D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			children = ForJoin171.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Ho2D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			uni = false;
		}
		if (gho == true && FgD == true && Fo1D == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.MgD.parent;
			children = ForJoin171.HgD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.HgD.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			children = ForJoin171.Ho1D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Ho1D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			gho = false;
		}
		if (ort == true && Fr3D == true && Fh5D == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.Mr3D.parent;
			children = ForJoin171.Hr3D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hr3D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			children = ForJoin171.Hh5D.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.Hh5D.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			ort = false;
		}
		if (elf == true && FeD == true)
		{
			count = count + 1;
			if (count < w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			parent = ForJoin171.MeD.parent;
			children = ForJoin171.HeD.transform.GetComponentsInChildren<Transform>();
			foreach (Transform piece in children)
			{
				if (piece.name != ForJoin171.HeD.transform.name)
				{
					piece.DetachChildren();
					piece.parent = parent;
					if (piece.tag == "Run") { piece.renderer.enabled = true; }
				}
			}
			elf = false;
		}
		// music makes this run once: it is cleared below, so later calls with every group joined
		// do nothing here.
		if (dra == false && zom == false && sas == false && chi == false && hyd == false && scy == false && sph == false && uni == false && gho == false && ort == false && elf == false && music == true)
		{
			pinch = GetComponent<PinchZoom>();
			pinch.enabled = false;
			music = false;
			back.renderer.enabled = false;
			back.collider.enabled=false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled=false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled=false;
			gameObject.GetComponent<BackClick>().enabled=false;
			audio.clip = success;
			audio.Play();
			p.enabled = true;p.renderer.enabled=true;
			p1.enabled = true;p1.renderer.enabled=true;
			p2.enabled = true;p2.renderer.enabled=true;
			p3.enabled = true;p3.renderer.enabled=true;
			// All descendants of the last joined parent, except any with mid's name, are flattened
			// under mid. mid is then centred along with the board, and the camera zoom is set to
			// 12.
			Transform[] tran = parent.GetComponentsInChildren<Transform>();
			foreach (Transform cop1 in tran)
			{
				if (cop1.name != mid.name)
				{
					cop1.DetachChildren();
					cop1.parent = mid;
				}
			}
			mid.position = new Vector3(0,0,mid.position.z);

			camera.orthographicSize = 12;
			plane.position = new Vector3(0,0,plane.position.z);
			light.SetBool("on",true);
			
			// over starts the 180-frame count in Update that shows LevelComplete and stops input.
			over = true;
			levelno = Application.loadedLevel + 1;
			// Same first-clear test as in Update. The coin award itself happens there once
			// soldavik_demo.incr_coin is raised.
			if (PlayerPrefs.GetInt ("LevelCount") <= Application.loadedLevel) {
				soldavik_demo.dowork = true;
				}
			FlurryManager.logEvent("Level "+lno);
			// The row looked up is the one whose user_name equals the current Parse user's name.
			// The totals are read here and captured as ints, so the continuation, which
			// Task.ContinueWith may run off the main thread, calls no Unity API.
			var query1 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
			int totalCoins = PlayerPrefs.GetInt("coins");
			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
			// Inside the lambda, t is the task, not the dragged-transform field. t.Result is the
			// row found, and its coin and hint totals are overwritten and saved.
			query1.FirstAsync().ContinueWith(t=>{
				var result = t.Result;
				result["total_coin_count"]=totalCoins; 
				result["total_hint_used_count"]=totalHints; 
				result.SaveAsync();
			});
	
		}
	}
	
	void JoiningFlag()
	{

		// A flag is true only when three tests pass: its ForJoin171 distance is under 0.6 (0.59
		// passes, 0.6 fails), the hit collider has the expected name, and that collider's x
		// exactly equals the marker's x. Because this is an exact float comparison, it holds only
		// when both values are identical, such as whole units after rounding. Any failed test sets
		// the flag false, and flags of groups already joined keep their last value.
		if (hyd == true)
		{

			if ((ForJoin171.DdD < 0.6f) && (ForJoin171.HdD.collider.name == "r"))
			{
				if (ForJoin171.HdD.collider.transform.position.x == ForJoin171.MdD.position.x)
				{
					FdD = true;
				}
				else { FdD = false; }
			}
			else { FdD = false; }
		}
		if (scy == true)
		{

			if ((ForJoin171.DcD < 0.6f) && (ForJoin171.HcD.collider.name == "y1"))
			{
				if (ForJoin171.HcD.collider.transform.position.x == ForJoin171.McD.position.x)
				{
					FcD = true;
				}
				else { FcD = false; }
			}
			else { FcD = false; }
			if ((ForJoin171.DlD < 0.6f) && (ForJoin171.HlD.collider.name == "l1"))
			{
				if (ForJoin171.HlD.collider.transform.position.x == ForJoin171.MlD.position.x)
				{
					FlD = true;
				}
				else { FlD = false; }
			}
			else { FlD = false; }
		}
		if (sph == true)
		{

			if ((ForJoin171.Ds1D < 0.6f) && (ForJoin171.Hs1D.collider.name == "p"))
			{
				if (ForJoin171.Hs1D.collider.transform.position.x == ForJoin171.Ms1D.position.x)
				{
					Fs1D = true;
				}
				else { Fs1D = false; }
			}
			else { Fs1D = false; }
			if ((ForJoin171.Dh1D < 0.6f) && (ForJoin171.Hh1D.collider.name == "i"))
			{
				if (ForJoin171.Hh1D.collider.transform.position.x == ForJoin171.Mh1D.position.x)
				{
					Fh1D = true;
				}
				else { Fh1D = false; }
			}
			else { Fh1D = false; }
		}
		if (uni == true)
		{

			if ((ForJoin171.Dn1D < 0.6f) && (ForJoin171.Hn1D.collider.name == "i1"))
			{
				if (ForJoin171.Hn1D.collider.transform.position.x == ForJoin171.Mn1D.position.x)
				{
					Fn1D = true;
				}
				else { Fn1D = false; }
			}
			else { Fn1D = false; }
			if ((ForJoin171.Do2D < 0.6f) && (ForJoin171.Ho2D.collider.name == "r1"))
			{
				if (ForJoin171.Ho2D.collider.transform.position.x == ForJoin171.Mo2D.position.x)
				{
					Fo2D = true;
				}
				else { Fo2D = false; }
			}
			else { Fo2D = false; }
		}
		if (gho == true)
		{

			if ((ForJoin171.DgD < 0.6f) && (ForJoin171.HgD.collider.name == "h2"))
			{
				if (ForJoin171.HgD.collider.transform.position.x == ForJoin171.MgD.position.x)
				{
					FgD = true;
				}
				else { FgD = false; }
			}
			else { FgD = false; }
			if ((ForJoin171.Do1D < 0.6f) && (ForJoin171.Ho1D.collider.name == "s2"))
			{
				if (ForJoin171.Ho1D.collider.transform.position.x == ForJoin171.Mo1D.position.x)
				{
					Fo1D = true;
				}
				else { Fo1D = false; }
			}
			else { Fo1D = false; }
		}
		if (ort == true)
		{

			if ((ForJoin171.Dr3D < 0.6f) && (ForJoin171.Hr3D.collider.name == "t1"))
			{
				if (ForJoin171.Hr3D.collider.transform.position.x == ForJoin171.Mr3D.position.x)
				{
					Fr3D = true;
				}
				else { Fr3D = false; }
			}
			else { Fr3D = false; }
			if ((ForJoin171.Dh5D < 0.6f) && (ForJoin171.Hh5D.collider.name == "o4"))
			{
				if (ForJoin171.Hh5D.collider.transform.position.x == ForJoin171.Mh5D.position.x)
				{
					Fh5D = true;
				}
				else { Fh5D = false; }
			}
			else { Fh5D = false; }
		}
		if (elf == true)
		{

			if ((ForJoin171.DeD < 0.6f) && (ForJoin171.HeD.collider.name == "l2"))
			{
				if (ForJoin171.HeD.collider.transform.position.x == ForJoin171.MeD.position.x)
				{
					FeD = true;
				}
				else { FeD = false; }
			}
			else { FeD = false; }
		}
		// These R-suffixed checks compare y rather than x.
		if (dra == true)
		{
			if ((ForJoin171.Da3R < 0.6f) && (ForJoin171.Ha3R.collider.name == "g"))
			{
				if (ForJoin171.Ha3R.collider.transform.position.y == ForJoin171.Ma3R.position.y)
				{
					Fa3R = true;
				}
				else { Fa3R = false; }
			}
			else { Fa3R = false; }
		}
		if (zom == true)
		{
			if ((ForJoin171.DmR < 0.6f) && (ForJoin171.HmR.collider.name == "b"))
			{
				if (ForJoin171.HmR.collider.transform.position.y == ForJoin171.MmR.position.y)
				{
					FmR = true;
				}
				else { FmR = false; }
			}
			else { FmR = false; }
		}
		if (sas == true)
		{
			if ((ForJoin171.Ds1R < 0.6f) && (ForJoin171.Hs1R.collider.name == "q"))
			{
				if (ForJoin171.Hs1R.collider.transform.position.y == ForJoin171.Ms1R.position.y)
				{
					Fs1R = true;
				}
				else { Fs1R = false; }
			}
			else { Fs1R = false; }
			if ((ForJoin171.Da2R < 0.6f) && (ForJoin171.Ha2R.collider.name == "t"))
			{
				if (ForJoin171.Ha2R.collider.transform.position.y == ForJoin171.Ma2R.position.y)
				{
					Fa2R = true;
				}
				else { Fa2R = false; }
			}
			else { Fa2R = false; }
		}
		if (chi == true)
		{
			if ((ForJoin171.Dh4R < 0.6f) && (ForJoin171.Hh4R.collider.name == "i3"))
			{
				if (ForJoin171.Hh4R.collider.transform.position.y == ForJoin171.Mh4R.position.y)
				{
					Fh4R = true;
				}
				else { Fh4R = false; }
			}
			else { Fh4R = false; }
			if ((ForJoin171.De1R < 0.6f) && (ForJoin171.He1R.collider.name == "r3"))
			{
				if (ForJoin171.He1R.collider.transform.position.y == ForJoin171.Me1R.position.y)
				{
					Fe1R = true;
				}
				else { Fe1R = false; }
			}
			else { Fe1R = false; }
		}
	}
} 

/*
 * Runs one puzzle level: a single touch drags either the board (hitting its "Plane" child moves
 * the parent named "GameObject") or a piece, and six frames after a touch ends it tests which
 * pieces meet their partners and groups them. Start caches scene objects and resets the group
 * flags jea through sil to true. Update reads touches and calls ObjBegan, ObjMove and ObjEnded,
 * which share t, g, offset, screenPoint, scanPos, TempPos and the pos trail indexed by i and j.
 * JoiningFlag turns the distance, collider-name and coordinate checks on ForJoin144's fields into
 * the F flags, and Join uses those flags to reparent each matched pair and clear its group flag.
 * Once every group flag is false, Join ends the level by disabling controls, playing effects and
 * saving totals to Parse. Update shows the level-complete animation 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch144 : MonoBehaviour
	{
		/// <summary>
		/// Side flags set by JoiningFlag. A group joins only when all of its flags are true: jea
		/// needs FjR and FaR, chi needs Fh1R and Ff1R, gor needs Fr1R and Fe2R, can needs Fa1R and
		/// FvR, nyl needs FyD, cot needs Fo1D and Ft1D, woo needs Fo2D, and sil needs Fi2D.
		/// </summary>
		bool FjR=false, FaR=false;
		bool Fh1R=false, Ff1R=false;
		bool Fr1R=false, Fe2R=false;
		bool Fa1R=false, FvR=false;
		bool FoD=false, FeD=false;
		bool FyD=false;
		bool Fo1D=false, Ft1D=false;
		bool Fo2D=false;
		bool Fi2D=false;
		/// <summary>
		/// Index of the last position written to pos, where -1 means nothing has been recorded yet.
		/// Update sets it back to -1 at the start of each drag.
		/// </summary>
		int i=-1;
		/// <summary>
		/// The connect sound plays only while count, which is raised before the test, stays below
		/// this value. With 9, joins one through eight play it.
		/// </summary>
		int w1=9;
		/// <summary>
		/// Static, so other scripts can read them. Each flag stays true while its group is
		/// unjoined, and Join sets it false once. Touch input is handled only while at least one of
		/// the eight flags used in Update is true.
		/// </summary>
		public static bool jea, chi,gor,can,hoj,nyl,cot,woo,sil;

		int j;
		bool music;
		bool isdown;
		Vector3 scanPos,offset,screenPoint;
		Vector3 TempPos,q,Border;
		float l;
		Transform t;
		bool mov;
		private ParticleEmitter p,p1,p2,p3;
		Transform level;
		Transform plane;
		public Transform mid;
		PinchZoom pinch;
		GameObject g;
		float dist;
		/// <summary>
		/// Trail of distinct positions a dragged piece passes through while NewRay.flag is false.
		/// ObjEnded steps back along it when the flag is true.
		/// </summary>
		Vector3[] pos=new Vector3[5000];
		/// <summary>
		/// over starts the frame timer in Update. work gates all touch handling and is turned off
		/// when that timer passes 180.
		/// </summary>
		public static bool over;
		public static bool work;
		int timer;
		Animator light;
		public static int levelno;
		int count;
		int wait;
		bool w;
		public AudioClip connect,success;
		GameObject back;
		GameObject hcoin;
	GameObject bulb;
	GameObject rajmudra;
	int lno;
	int coin;
	
	// Use this for initialization
	void Start ()
	{
		// Each object is looked up by name in the loaded scene, and Update and Join later use
		// these references without a null check.
		back=GameObject.Find("previous");
		hcoin=GameObject.Find("hcoin");
		bulb = GameObject.Find ("bulb");
		rajmudra = GameObject.Find ("hrajmudra");
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find ("Blob Light Projector").GetComponent<Animator> ();
		// These are static, so their values outlive a scene load. They must be reset here or a
		// replayed level would start already finished.
		jea=chi=gor=can=nyl=cot=woo=sil=true;
		FjR=FaR=Fh1R=Ff1R=Fr1R=Fe2R=Fa1R=FvR=FyD=Fo1D=Ft1D=Fo2D=Fi2D=false;
		music=true;
		lno=Application.loadedLevel;
		print (lno);
		// The end-of-level particle effects stay hidden until Join enables them.
		p.enabled=false;p.renderer.enabled=false;
		p1.enabled=false;p1.renderer.enabled=false;
		p2.enabled=false;p2.renderer.enabled=false;
		p3.enabled=false;p3.renderer.enabled=false;
		count = 0;
		mov = true;
		light.SetBool("on", false);
		over = false;
		timer = 0;
		work=true;
	}



	// Update is called once per frame
	void Update ()
	{
			// soldavik_demo.incr_coin arrives from outside this class. The reward is paid only when
			// LevelCount has not yet passed this level, so replaying a cleared level adds no
			// coins. For example, with LevelCount 3 on level 3, the player gets 5 coins and
			// LevelCount becomes 4.
			if (soldavik_demo.incr_coin) {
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

			// ObjEnded's touch sets w. wait reaches 6 on the sixth frame after that, which calls
			// Join and clears both values.
			if (w) {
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
			// Counts frames after Join sets over. Past 180 it stops input through work and starts
			// the LevelComplete animator.
			if (timer > 180) {
				over = false;
				work = false;
				level.GetComponent<Animator> ().SetBool ("on", true);
				onhit.isadd = true;
			}
			// A second finger, as in a pinch, turns dragging off until every finger lifts.
			// Otherwise the finger left after a pinch would start moving objects.
			int nooftouches = Input.touchCount;
			if (nooftouches == 0) {
				mov = true;
			}
			if (nooftouches >= 2) {
				mov = false;
			}
			if (jea|| chi|| gor|| can|| nyl|| cot|| woo || sil) {
				if (mov && work && nooftouches == 1) {
					Touch touch = Input.GetTouch (0);
					if (touch.phase == TouchPhase.Began) {
						Ray ray = Camera.main.ScreenPointToRay (touch.position);
						RaycastHit hit;
						g = null;
						if (Physics.Raycast (ray, out hit)) {
							g = hit.collider.gameObject;
							// Plane, the edge objects L, B, U and R, and the menu buttons are
							// never dragged as pieces. Plane is handled below as a board drag.
							if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
								t = g.transform.parent;
								i = j = -1;
								print (t.name);
								// Parents that are UI objects are written back with the same
								// position, so they stay put. Any other parent is lifted to z -2
								// and becomes the dragged piece.
								if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
									t.position = new Vector3 (t.position.x, t.position.y, t.position.z);
								} else {
									t.position = new Vector3 (t.position.x, t.position.y, -2f);

									ObjBegan (t);

								}

							}


							// A hit on Plane drags its parent, which ObjMove recognises by the
							// name "GameObject" and clamps.
							if (g.name == "Plane") {
								t = g.transform.parent;
								ObjBegan (t);
							}
						}
					}


					// The Moved, Stationary and Ended branches use g and t from the last Began
					// hit. If the touch missed every collider, g is null and they do nothing.
					if (g != null && touch.phase == TouchPhase.Moved) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);


							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}
						}
						if (g.name == "Plane") {
							ObjMove (t);
						}
					}


					if (g != null && touch.phase == TouchPhase.Stationary) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);

							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjMove (t);
							}


						}
						if (g.name == "Plane") {
							ObjMove (t);
						}
					}



					if (g != null && touch.phase == TouchPhase.Ended) {
						if (g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play") {
							if (t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") {
								t.position = new Vector3 (t.position.x, t.position.y, t.position.z);

							} else {
								t.position = new Vector3 (t.position.x, t.position.y, -2f);
								ObjEnded (t);
							}

						}
						if (g.name == "Plane") {
							ObjEnded (t);
						}
						// Set after any ended touch that hit something, so Join runs even after a
						// tap on a UI object.
						w = true;
					}
				}
			}
	}







	

			

	/// <summary>
	/// Stores the start position in scanPos and the object's screen depth, then stores the offset
	/// between the object and the finger's world point at that depth, so the object does not jump
	/// to the finger. Example: object at x 3 and finger at x 2.5 give offset.x 0.5, so the finger
	/// at 4 later puts the object at 4.5.
	/// </summary>
	void ObjBegan(Transform t1)
	{
		scanPos=t1.position;
		screenPoint=Camera.main.WorldToScreenPoint(scanPos);
		offset=scanPos-Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos=t1.position;
		if(t1.name!="GameObject")
		{
		}

	}
	void ObjMove(Transform t1)
	{
		 q=new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 newPos=Camera.main.ScreenToWorldPoint(q)+offset;
		// The board is clamped to a box that widens as the camera's orthographic size shrinks.
		// Example: size 12.5 falls in the 12–13 band, so newPos (5, -1) becomes (3, -1). Size
		// exactly 14.4 matches only the 14–14.4 band. Above 15 or below 8 no band matches and the
		// board does not move.
		if(t1.name=="GameObject")
		{
		if(this.camera.orthographicSize>14.4f&&this.camera.orthographicSize<=15f)
		{
			if(newPos.x>0f)
				newPos.x=0f;
			if(newPos.x<-0f)
				newPos.x=-0f;
			if(newPos.y>0f)
				newPos.y=0f;
			if(newPos.y<-0f)
				newPos.y=-0f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=14f&&this.camera.orthographicSize<=14.4f)
		{
			if(newPos.x>1f)
				newPos.x=1f;
			if(newPos.x<-1f)
				newPos.x=-1f;
			if(newPos.y>1f)
				newPos.y=1f;
			if(newPos.y<-1f)
				newPos.y=-1f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=13f&&this.camera.orthographicSize<14f)
		{
			if(newPos.x>2f)
				newPos.x=2f;
			if(newPos.x<-2f)
				newPos.x=-2f;
			if(newPos.y>2f)
				newPos.y=2f;
			if(newPos.y<-2f)
				newPos.y=-2f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=12f&&this.camera.orthographicSize<13f)
		{
			if(newPos.x>3f)
				newPos.x=3f;
			if(newPos.x<-3f)
				newPos.x=-3f;
			if(newPos.y>3f)
				newPos.y=3f;
			if(newPos.y<-3f)
				newPos.y=-3f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=11f&&this.camera.orthographicSize<12f)
		{
			if(newPos.x>3f)
				newPos.x=3f;
			if(newPos.x<-3f)
				newPos.x=-3f;
			if(newPos.y>4f)
				newPos.y=4f;
			if(newPos.y<-4f)
				newPos.y=-4f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=10f&&this.camera.orthographicSize<11f)
		{
			if(newPos.x>4f)
				newPos.x=4f;
			if(newPos.x<-4f)
				newPos.x=-4f;
			if(newPos.y>5f)
				newPos.y=5f;
			if(newPos.y<-5f)
				newPos.y=-5f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=9f&&this.camera.orthographicSize<10f)
		{
			if(newPos.x>4f)
				newPos.x=4f;
			if(newPos.x<-4f)
				newPos.x=-4f;
			if(newPos.y>6f)
				newPos.y=6f;
			if(newPos.y<-6f)
				newPos.y=-6f;
			t1.position=newPos;
		}
		if(this.camera.orthographicSize>=8f&&this.camera.orthographicSize<9f)
		{
			if(newPos.x>5f)
				newPos.x=5f;
			if(newPos.x<-5f)
				newPos.x=-5f;
			if(newPos.y>7f)
				newPos.y=7f;
			if(newPos.y<-7f)
				newPos.y=-7f;
			t1.position=newPos;
		}
		}
		else
		{
			// Pieces follow the finger without clamping. While NewRay.flag is false, each new
			// distinct position is appended to pos and j follows i. While the flag is true the
			// trail stops growing, so j keeps the last point recorded before it.
			t1.position=newPos;
			if(NewRay.flag==false)
			{
				if(i==-1)
				{
					i=i+1;
					
					TempPos=t1.position;
					pos[i]=TempPos;
				}
				else
				{
					if(t1.position!=TempPos)
					{
						i=i+1;
						
						TempPos=t1.position;
						pos[i]=TempPos;
					}
				}
				j=i;
			}
			// Flags are refreshed on every move so they match the piece's current spot.
			JoiningFlag();
		}
		


	}
	/// <summary>
	/// Positions are rounded to whole units, so a drop at (2.6, -1.4) lands at (3, -1).
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float pX=Mathf.Round(t1.position.x);
		float pY=Mathf.Round(t1.position.y);
		if(t1.name=="GameObject")
		{
		t1.position=new Vector3(pX,pY,t1.position.z);
		}
		if(t1.name!="GameObject")
		{

			// The positions set in this block are overwritten by the block that starts at the next
			// NewRay.flag test, which decides the final spot at z -1.
			if(NewRay.flag==true)
			{
				if(j==-1)
				{
					t1.position=TempPos;
				}
				else
				{
					t1.position=new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else
			{
			t1.position=new Vector3(pX,pY,-2f);
			}
			// With NewRay.flag true the piece steps back two trail entries from j. Example: j 3
			// ends at rounded pos[1]. j 1 ends at scanPos. j -1 (no trail) ends at TempPos.
			if(NewRay.flag==true)
			{
				
					if(j==-1)
					{
						t1.position=new Vector3(TempPos.x,TempPos.y,-1f);
						NewRay.doray=false;
					}
					else
					{
				// If j was 0, this makes j -1 and the piece goes back to where the drag began.
				j--;
				t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
				if(NewRay.flag==true)
				{

						if(j==-1)
						{
							t1.position=new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
					j--;
					t1.position=j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					

				}
				NewRay.doray=false;
					}
			}
			else
			{
				// Keeps the rounded x and y from above and only sets z to -1. Called from Update,
				// t1 and the field t are the same transform.
				t1.position=new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray=false;
			}
		}

	}





	void Join()
	{

		Transform parentP=plane;
		
		// Flags are recomputed from the current positions before any group is tested.
		JoiningFlag();
		JoiningFlag();
		Transform[] transforms;
		// A matched group moves every descendant of both of its H pieces under the parent of its M
		// piece, shows the children tagged "Run", and clears its group flag so it joins only once.
		// GetComponentsInChildren includes the root, so the name test skips it. The array is
		// filled before DetachChildren runs, so nested children are still visited and end directly
		// under parentP.
		if(jea==true && FjR==true&& FaR==true)
		{
			
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}

			parentP = ForJoin144.MjR.parent;
			transforms=ForJoin144.HjR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.HjR.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			transforms=ForJoin144.HaR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.HaR.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;

				}
			}
			jea=false;
		}
		
		if(chi==true && Fh1R==true&& Ff1R==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.Mh1R.parent;
			transforms=ForJoin144.Hh1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Hh1R.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			transforms=ForJoin144.Hf1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Hf1R.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}

			chi=false;
		}


		if(gor==true && Fr1R==true&& Fe2R==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.Mr1R.parent;
			transforms=ForJoin144.Hr1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Hr1R.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			transforms=ForJoin144.He2R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.He2R.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			
			gor=false;
		}

		if(can==true && Fa1R==true&& FvR==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.Ma1R.parent;
			transforms=ForJoin144.Ha1R.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Ha1R.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			transforms=ForJoin144.HvR.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.HvR.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			
			can=false;
		}
		if(nyl==true && FyD==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.MyD.parent;
			transforms=ForJoin144.HyD.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.HyD.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			nyl=false;
		}


		if(cot==true && Fo1D==true&& Ft1D==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.Mo1D.parent;
			transforms=ForJoin144.Ho1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Ho1D.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					// This group shows children tagged "RunU" on one piece and "RunL" on the other
					// instead of "Run".
					if(t.tag=="RunU")
						t.renderer.enabled=true;
				}
			}
			transforms=ForJoin144.Ht1D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Ht1D.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="RunL")
						t.renderer.enabled=true;
				}
			}
			cot=false;
		}


		if(woo==true && Fo2D==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.Mo2D.parent;
			transforms=ForJoin144.Ho2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Ho2D.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			woo=false;
		}

		if(sil==true && Fi2D==true)
		{
			count=count+1;
			if(count<w1){
				audio.clip=connect;
				audio.Play();
			}
			
					parentP=ForJoin144.Mi2D.parent;
			transforms=ForJoin144.Hi2D.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=ForJoin144.Hi2D.transform.name)
				{
					t.DetachChildren();
					t.parent=parentP;
					if(t.tag=="Run")
						t.renderer.enabled=true;
				}
			}
			sil=false;
		}




		// Runs once, because music is set false inside it. parentP is the M parent of the last
		// group joined in this call, or plane if none joined. All of its descendants are moved
		// under mid, which is then centred with zoom 12, a size inside the 12–13 pan band.
		if(jea==false && chi==false && gor==false && can==false&&  nyl==false && cot==false&& woo==false&& sil==false&& music==true)
		{
			pinch=GetComponent<PinchZoom>();pinch.enabled=false;
			music=false;
			back.renderer.enabled=false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			this.gameObject.GetComponent<BackClick>().enabled =false;
			audio.clip=success;
			audio.Play();
			p.enabled=true;p.renderer.enabled=true;
			p1.enabled=true;p1.renderer.enabled=true;
			p2.enabled=true;p2.renderer.enabled=true;
			p3.enabled=true;p3.renderer.enabled=true;
			transforms=parentP.transform.GetComponentsInChildren<Transform>();
			foreach(Transform t in transforms)
			{
				if(t.name!=mid.name)
				{
					t.DetachChildren();
					t.parent=mid;
				}
			}
			mid.position=new Vector3(0f,0f,mid.position.z);
			camera.orthographicSize=12f;
			plane.position=new Vector3(0f,0f,plane.position.z);
			light.SetBool("on", true);
			over = true;
			levelno = Application.loadedLevel + 1;
			// This is the same first-clear rule used for coins in Update. soldavik_demo.dowork
			// presumably starts the award that comes back to this class through incr_coin.
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			{
				soldavik_demo.dowork=true;

			}
			FlurryManager.logEvent("Level "+lno);
				// Finds the first UserDataTable row whose user_name is the current Parse user and
				// writes the coin and hint totals to it. The totals are read before the query
				// starts, so the asynchronous continuation only uses captured values.
				ParseQuery<ParseObject> query=ParseObject.GetQuery("UserDataTable").WhereEqualTo ("user_name",ParseUser.CurrentUser.Username);
				int totalCoins = PlayerPrefs.GetInt("coins");
				int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
				query.FirstAsync().ContinueWith(t => {
				ParseObject item=t.Result;
				item["total_coin_count"]=totalCoins;
				item["total_hint_used_count"]=totalHints;
				item.SaveAsync();
				});
		}

	}





	/// <summary>
	/// For each unjoined group, a side flag is true only when ForJoin144's D value for it is under
	/// 0.6, the H object's collider has the expected name, and one coordinate of the two objects is
	/// exactly equal. That coordinate is x for nyl, cot, woo and sil, and y for jea, chi, gor and
	/// can. Example: DyD 0.4, a collider named "l" and both x values at 3 give FyD true, while DyD
	/// 0.7 gives false.
	/// </summary>
	void JoiningFlag()
	
	{
		if(nyl==true)
		{
			if(ForJoin144.DyD<0.6f && ForJoin144.HyD.collider.name=="l")
			{
				if(ForJoin144.HyD.collider.transform.position.x == ForJoin144.MyD.position.x)
				{
					FyD=true;
				}
				else
				{
					FyD=false;
				}
			}
			else
			{
				FyD=false;
			}
		}
		
		if(cot==true)
		{
			if(ForJoin144.Do1D<0.6f && ForJoin144.Ho1D.collider.name=="t")
			{
				
				if(ForJoin144.Ho1D.collider.transform.position.x == ForJoin144.Mo1D.position.x)
				{
					Fo1D=true;
				}
				else
				{
					Fo1D=false;
				}
			}
			else
			{
				Fo1D=false;
			}
			if(ForJoin144.Dt1D<0.6f && ForJoin144.Ht1D.collider.name=="o5")
			{
				
				if(ForJoin144.Ht1D.collider.transform.position.x == ForJoin144.Mt1D.position.x)
				{
					Ft1D=true;
				}
				else
				{
					Ft1D=false;
				}
				
				
			}
			else
			{
				Ft1D=false;
			}
		}
		
		if(woo==true)
		{
			if(ForJoin144.Do2D<0.6f && ForJoin144.Ho2D.collider.name=="o4")
			{
				
				if(ForJoin144.Ho2D.collider.transform.position.x == ForJoin144.Mo2D.position.x)
				{
					Fo2D=true;
				}
				else
				{
					Fo2D=false;
				}
			}
			else
			{
				Fo2D=false;
			}
		}
		
		if(sil==true)
		{
			if(ForJoin144.Di2D<0.6f && ForJoin144.Hi2D.collider.name=="l2")
			{
				
				if(ForJoin144.Hi2D.collider.transform.position.x == ForJoin144.Mi2D.position.x)
				{
					Fi2D=true;
				}
				else
				{
					Fi2D=false;
				}
			}
			else
			{
				Fi2D=false;
			}
		}
		if(jea==true)
		{
			if(ForJoin144.DjR<0.6f && ForJoin144.HjR.collider.name=="e1")
		{
			
			if(ForJoin144.HjR.collider.transform.position.y == ForJoin144.MjR.position.y)
			{
				 FjR=true;
			}
			else
			{
					FjR=false;
			}
		}
			else
			{
				FjR=false;
			}
			if(ForJoin144.DaR<0.6f && ForJoin144.HaR.collider.name=="n")
			{
				
				if(ForJoin144.HaR.collider.transform.position.y == ForJoin144.MaR.position.y)
				{
					FaR=true;

				}
				else
				{
					FaR=false;

				}
				
			
			}
			else
			{
				FaR=false;

			}
		}
		
		if(chi==true)
		{
			if(ForJoin144.Dh1R<0.6f && ForJoin144.Hh1R.collider.name=="i")
		{
			
			if(ForJoin144.Hh1R.collider.transform.position.y == ForJoin144.Mh1R.position.y)
			{
				 Fh1R=true;
			}
			else
			{
					Fh1R=false;
			}
		}
			else
			{
				Fh1R=false;
			}
			if(ForJoin144.Df1R<0.6f && ForJoin144.Hf1R.collider.name=="o2")
			{
				
				if(ForJoin144.Hf1R.collider.transform.position.y == ForJoin144.Mf1R.position.y)
				{
					Ff1R=true;
					
				}
				else
				{
					Ff1R=false;
					
				}
				
				
			}
			else
			{
				Ff1R=false;
				
			}
		}


		if(gor==true)
			{
				if(ForJoin144.Dr1R<0.6f && ForJoin144.Hr1R.collider.name=="g1")
			{
				
				if(ForJoin144.Hr1R.collider.transform.position.y == ForJoin144.Mr1R.position.y)
				{
					Fr1R=true;

				}
				else
				{
					Fr1R=false;

				}
			}
			else
			{
				Fr1R=false;

			}
				if(ForJoin144.De2R<0.6f && ForJoin144.He2R.collider.name=="t1")
				{
					
					if(ForJoin144.He2R.collider.transform.position.y == ForJoin144.Me2R.position.y)
					{
						Fe2R=true;
						
					}
					else
					{
						Fe2R=false;
						
					}
					
					
				}
				else
				{
					Fe2R=false;
					
				}
		}

		if(can==true)
		{
			if(ForJoin144.Da1R<0.6f && ForJoin144.Ha1R.collider.name=="n3")
			{
				
				if(ForJoin144.Ha1R.collider.transform.position.y == ForJoin144.Ma1R.position.y)
				{
					Fa1R=true;
					
				}
				else
				{
					Fa1R=false;
					
				}
			}
			else
			{
				Fa1R=false;
				
			}
			if(ForJoin144.DvR<0.6f && ForJoin144.HvR.collider.name=="a2")
			{
				
				if(ForJoin144.HvR.collider.transform.position.y == ForJoin144.MvR.position.y)
				{
					FvR=true;
					
				}
				else
				{
					FvR=false;
					
				}
				
				
			}
			else
			{
				FvR=false;
				
			}
		}
	}

}

/*
 * Handles one-finger dragging of puzzle tiles and panning of the board, snaps released pieces to
 * whole units, and joins tile groups once their pieces line up. Update routes each touch phase to
 * ObjBegan, ObjMove and ObjEnded, which share the offset, screen depth and drag history fields. A
 * few frames after a touch ends, Join calls JoiningFlag to recompute the per-link flags from
 * ForJoin135's distances and colliders, then reparents each group whose links are all set. When
 * all five group flags are false it plays the completion effects, saves progress to PlayerPrefs
 * and Parse, and sets over so Update raises the level-complete panel after a countdown.
 */
using UnityEngine;
using Parse;

public class MyTouch135 : MonoBehaviour 
{
	/// <summary>
	/// Group flags, true while that group is still unjoined. Join clears each one after reparenting
	/// its tiles, and touch handling stops once all five are false.
	/// </summary>
	public static  bool ela, defi, jus, cla, inte;
	/// <summary>
	/// Per-link flags for the groups whose pieces must share a y coordinate with their match.
	/// JoiningFlag recomputes them.
	/// </summary>
	bool Fl1R=false, FbR=false, Fr1R=false, Fe1R=false, FiR=false, FuR=false, Fi2R=false;
	/// <summary>
	/// Per-link flags for the groups whose pieces must share an x coordinate with their match.
	/// </summary>
	bool FlD=false, FrD=false, Fn1D=false, Fe3D=false, Fr3D=false;

	
	int  j;
	bool music;
	bool isdown=false;
	/// <summary>
	/// i is the index of the last entry written to pos in the current tile drag, with -1 meaning
	/// none. w1 caps how many joins play the connect sound.
	/// </summary>
	int i=-1,  w1=5;
	Vector3 scanPos, offset;
	Vector3 screenPoint,TempPos;
	Vector3 q;
	Vector3 Border;
	/// <summary>
	/// Distinct positions of the dragged tile, written by ObjMove while NewRay.flag is false. It
	/// has 5000 slots and refills from index 0 with each new tile drag.
	/// </summary>
	Vector3[] pos =new Vector3[5000];
	float l;
	Transform t;
	bool mov;
	
	ParticleEmitter p, p1, p2, p3;
	Transform level, plane;
	PinchZoom pinch;
	GameObject g;
	float  dist;
	/// <summary>
	/// over starts Update's frame countdown to the level-complete panel; work set to false stops
	/// all touch handling.
	/// </summary>
	public static bool over, work;
	int timer=0;
	Animator light;
	public Transform mid;
	public static int levelno;
	/// <summary>
	/// count is the number of groups joined so far; wait counts frames after a touch ends.
	/// </summary>
	int count=0,wait=0;
	/// <summary>
	/// Set when a touch ends, so Update calls Join after a short frame delay.
	/// </summary>
	bool w=false;
	public AudioClip connect, success;
	GameObject back, hcoin, bulb, rajmudra;
	int lno;
	int coin;
	void Start () 
	{
		back = GameObject.Find("previous");
		hcoin = GameObject.Find("hcoin");
		bulb = GameObject.Find("bulb");
		rajmudra = GameObject.Find("hrajmudra");
		
		level=GameObject.Find("LevelComplete").GetComponent<Transform>();
		// The object named "GameObject" is the board; ObjMove clamps it by zoom instead of
		// treating it as a tile.
		plane=GameObject.Find("GameObject").GetComponent<Transform>();
		
		p=GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1=GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2=GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3=GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		
		light=GameObject.Find("Blob Light Projector").GetComponent<Animator>(); 
		
		// Static fields keep their values across scene loads, so each level resets them here
		// before play starts.
		ela=inte=cla=jus=defi=true;
		Fl1R= FbR= Fr1R=Fe1R=FiR=FuR=Fi2R=FlD=FrD=Fn1D=Fe3D=Fr3D=false;
		
		music=true;
		lno=Application.loadedLevel;
		print(lno);
		
		// All four emitters stay hidden and inactive until Join detects completion.
		p.enabled=false;
		p.renderer.enabled=false;
		
		p1.enabled=false;
		p1.renderer.enabled=false;
		
		p2.enabled=false;
		p2.renderer.enabled=false;
		
		p3.enabled=false;
		p3.renderer.enabled=false;
		
		count=0;
		mov=true;
		
		light.SetBool("on",false);
		over=false;
		timer=0;
		work=true;
		
		
	}
	
	void Update() 
	{
		// Example: at level index 3 with LevelCount 3, coins rise by 5 and LevelCount becomes 4.
		// Replaying level 3 later finds 4 > 3 and awards nothing. The request flag is cleared
		// either way.
		if(soldavik_demo.incr_coin == true){		
			
		levelno = Application.loadedLevel + 1;
		coin =PlayerPrefs.GetInt("coins");
		if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
		{ coin+=5;
		PlayerPrefs.SetInt("LevelCount",levelno);
		PlayerPrefs.SetInt("coins",coin);
		PlayerPrefs.Save();
		level_select.go=true; }
		
		soldavik_demo.incr_coin = false;
		}
		
		// Join runs on the sixth frame after a touch ends, because wait must exceed 5; w and wait
		// are then reset.
		if(w)
			wait++;
		if(wait>5)
		{
			Join();
			wait=0;
			w=false;
		}
		
		// The countdown is counted in frames. Once timer passes 180 it is not reset, so this block
		// repeats every later frame and keeps work false.
		if(over)
			timer++;
		if(timer>180)
		{
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			
			onhit.isadd=true;
		}
		int touchmax = Input.touchCount;
		// mov stays false from the moment two fingers touch until every finger lifts, so the
		// finger left after a pinch never drags anything.
		if(touchmax==0)
			mov=true;
		if(touchmax>=2)
			mov=false;

		if(   ela==true || defi==true || jus==true || cla==true || inte==true   )
		{
			// Dragging needs an unjoined group, work still true, and exactly one finger.
			if((mov==true) && (work==true) && (touchmax==1))
			{
				Touch touch = Input.GetTouch(0);
				if (touch.phase == TouchPhase.Began)
				{
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					// g and t persist across frames, so the Moved, Stationary and Ended phases act
					// on whatever was hit at Began. A missed raycast leaves g null and the later
					// phases idle.
					g = null;
					if (Physics.Raycast(ray, out hit))
					{
						
						g = hit.collider.gameObject;
						// Hits on any of these named objects are not dragged as tiles. Anything
						// else is dragged through its parent.
						if((g.name !="Plane")&&(g.name !="L")&&(g.name !="B")&&(g.name !="U")&&(g.name !="R")&&(g.name !="levels")&&(g.name !="next")&&(g.name !="replay")&&(g.name !="play"))
						{

							t = g.transform.parent;
							// Starting a tile drag resets the history indices, so pos refills from
							// index 0.
							i=j=-1;
							print (t.name);
							// Parents with these names keep their position. Every other parent is
							// pulled to z = -2 while dragged, and ObjEnded later settles it at z =
							// -1.
							if((t.name =="Pause")||(t.name =="LevelComplete")||(t.name =="Camera")||(t.name =="Question")||(t.name =="Coins")||(t.name =="Hint")||(t.name =="ref")||(t.name =="loading"))
							{
								t.position = new Vector3( t.position.x, t.position.y, t.position.z);	
							}
							
							else 
							{
								t.position = new Vector3( t.position.x,t.position.y,-2f);
								
								ObjBegan(t);
							}
						}
						// A hit on "Plane" pans its parent without changing z and without
						// resetting the history indices.
						if(g.name =="Plane")
						{
							
							t = g.transform.parent;

							ObjBegan(t);
						}
					
						
					}
					
				}
				// Both Moved and Stationary call ObjMove, so a held finger re-applies the offset
				// and the band clamps every frame.
				if (g != null && touch.phase == TouchPhase.Moved)
				{	
					if((g.name !="Plane")&&(g.name !="L")&&(g.name !="B")&&(g.name !="U")&&(g.name !="R")&&(g.name !="levels")&&(g.name !="next")&&(g.name !="replay")&&(g.name !="play"))
					{ 
						if((t.name =="Pause")||(t.name =="LevelComplete")||(t.name =="Camera")||(t.name =="Question")||(t.name =="Coins")||(t.name =="Hint")||(t.name =="ref")||(t.name =="loading"))
						{
							t.position = new Vector3( t.position.x, t.position.y, t.position.z);	
						}
						else {
							t.position = new Vector3( t.position.x,t.position.y,-2f);
							ObjMove(t);
						}
					}
					if(g.name =="Plane")
					{
						ObjMove(t);
					}

				
					
				}
				if (g != null && touch.phase == TouchPhase.Stationary)
				{	
					if((g.name !="Plane")&&(g.name !="L")&&(g.name !="B")&&(g.name !="U")&&(g.name !="R")&&(g.name !="levels")&&(g.name !="next")&&(g.name !="replay")&&(g.name !="play"))
					{ 
						if((t.name =="Pause")||(t.name =="LevelComplete")||(t.name =="Camera")||(t.name =="Question")||(t.name =="Coins")||(t.name =="Hint")||(t.name =="ref")||(t.name =="loading"))
						{
							t.position = new Vector3( t.position.x, t.position.y, t.position.z);	
						}
						else 
						{
							t.position = new Vector3( t.position.x,t.position.y,-2f);
							ObjMove(t);
						}
					}
					if(g.name =="Plane")
					{
						ObjMove(t);
					}
				}
				if (g != null && touch.phase == TouchPhase.Ended)
				{	
					if((g.name !="Plane")&&(g.name !="L")&&(g.name !="B")&&(g.name !="U")&&(g.name !="R")&&(g.name !="levels")&&(g.name !="next")&&(g.name !="replay")&&(g.name !="play"))
					{ 
						if((t.name =="Pause")||(t.name =="LevelComplete")||(t.name =="Camera")||(t.name =="Question")||(t.name =="Coins")||(t.name =="Hint")||(t.name =="ref")||(t.name =="loading"))
						{
							t.position = new Vector3( t.position.x, t.position.y, t.position.z);	
						}
						else {
							t.position = new Vector3( t.position.x,t.position.y,-2f);
							ObjEnded(t);
						}
					}
					if(g.name =="Plane")
					{
						ObjEnded(t);
					}
					// Every ended touch on a hit object schedules Join, including pans of the
					// board.
					w=true;
				}
			}
		}
				
	}
	/// <summary>
	/// Records the grab point. Example: a tile at (2, 3) with the finger mapped to (2.4, 2.8) at
	/// the tile's depth gives offset (-0.4, 0.2). ObjMove adds that back, so the tile does not jump
	/// to the finger.
	/// </summary>
	void ObjBegan(Transform t1)
	{	
		
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		// screenPoint.z, the tile's depth in screen space, is reused by ObjMove so the finger is
		// projected to the same depth.
		offset = scanPos - Camera.main.ScreenToWorldPoint( new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));	
		TempPos=t1.position;
	}
	
	/// <summary>
	/// Follows the finger. The board is clamped to a pan range chosen by zoom; tiles move freely
	/// and feed the position history and the join check.
	/// </summary>
	void ObjMove(Transform t1)
	{
		
		Vector3 curScreenPoint = new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, screenPoint.z);
		
		Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		
		if(t1.name =="GameObject")
		{
			// camera is the Camera on this script's own GameObject. A smaller orthographic size
			// allows a wider pan. Example: size 12.5 limits x and y to [-3, 3], while size 8.5
			// allows x in [-5, 5] and y in [-7, 7]. At exactly 14.4 only the second band applies,
			// because the first needs more than 14.4.
			if((camera.orthographicSize>14.4f) && (camera.orthographicSize<=15f))
			{
				// In this band both axes clamp to 0, so the board cannot be panned at all.
				if(curPosition.x >= 0f)
				   curPosition.x=0f;
				if(curPosition.x <= -0f)
				   curPosition.x=-0f;
				if(curPosition.y >= 0f)
					curPosition.y=0f;
				if(curPosition.y <= -0f)
					curPosition.y=-0f;

				t1.position = curPosition;
			}
			if((camera.orthographicSize>=14f) && (camera.orthographicSize<=14.4f))
			{
				if(curPosition.x >= 1f)
				   curPosition.x=1f;
				if(curPosition.x <= -1f)
				   curPosition.x=-1f;
				if(curPosition.y >= 1f)
					curPosition.y=1f;
				if(curPosition.y <= -1f)
					curPosition.y=-1f;
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=13f) && (camera.orthographicSize<14f))
			{
				if(curPosition.x >= 2f)
				   curPosition.x=2f;
				if(curPosition.x <= -2f)
				   curPosition.x=-2f;
				if(curPosition.y >= 2f)
					curPosition.y=2f;
				if(curPosition.y <= -2f)
					curPosition.y=-2f;
				
				t1.position = curPosition;
			}
			
			if((camera.orthographicSize>=12f) && (camera.orthographicSize<13f))
			{
				if(curPosition.x >= 3f)
				   curPosition.x=3f;
				if(curPosition.x <= -3f)
				   curPosition.x=-3f;
				if(curPosition.y >= 3f)
					curPosition.y=3f;
				if(curPosition.y <= -3f)
					curPosition.y=-3f;
				
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=11f) && (camera.orthographicSize<12f))
			{
				if(curPosition.x >= 3f)
				   curPosition.x=3f;
				if(curPosition.x <= -3f)
				   curPosition.x=-3f;
				if(curPosition.y >= 4f)
					curPosition.y=4f;
				if(curPosition.y <= -4f)
					curPosition.y=-4f;
				
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=10f) && (camera.orthographicSize<11f))
			{
				if(curPosition.x >= 4f)
				   curPosition.x=4f;
				if(curPosition.x <= -4f)
				   curPosition.x=-4f;
				if(curPosition.y >= 5f)
					curPosition.y=5f;
				if(curPosition.y <= -5f)
					curPosition.y=-5f;
				
				t1.position = curPosition;
			}
			if((camera.orthographicSize>=9f) && (camera.orthographicSize<10f))
			{
				if(curPosition.x >= 4f)
				   curPosition.x=4f;
				if(curPosition.x <= -4f)
				   curPosition.x=-4f;
				if(curPosition.y >= 6f)
					curPosition.y=6f;
				if(curPosition.y <= -6f)
					curPosition.y=-6f;
				
				t1.position = curPosition;
			}
			// Sizes below 8 or above 15 match no band, so the board does not move for those zoom
			// levels.
			if((camera.orthographicSize>=8f) && (camera.orthographicSize<9f))
			{
				if(curPosition.x >= 5f)
				   curPosition.x=5f;
				if(curPosition.x <= -5f)
				   curPosition.x=-5f;
				if(curPosition.y >= 7f)
					curPosition.y=7f;
				if(curPosition.y <= -7f)
					curPosition.y=-7f;
				
				t1.position = curPosition;
			}
		}
		else
		{
			t1.position = curPosition;
			// History is recorded only while NewRay.flag is false. Only positions that differ from
			// the last recorded one are added, and j then tracks i. While the flag is true the
			// history freezes and j keeps its last value.
			if(NewRay.flag==false)
			{
					if(i==-1)
					{
						i++;
						TempPos=t1.position;
						pos[i]=TempPos;
					}
					else
					{
						if(t1.position!=TempPos)
						{
							i++;
							TempPos=t1.position;
							pos[i]=TempPos;
						}
					}
				j=i;
			}
			// Called on every move so the link flags follow the tile as it is dragged.
			JoiningFlag();
			
		}
	}
	
	
	/// <summary>
	/// Settles a released object. Mathf.Round rounds to the nearest integer, with halves going to
	/// the even one: 3.4 gives 3, 3.6 gives 4, 2.5 gives 2.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float touchPositionX = Mathf.Round(t1.position.x);
		float touchPositionY = Mathf.Round(t1.position.y);
		if(t1.name =="GameObject")
		{
			// The board snaps to whole units and keeps its z.
			t1.position = new Vector3(touchPositionX,touchPositionY,t1.position.z);
		}
		if(t1.name !="GameObject")
		{
			// With NewRay.flag set, the tile first goes to its last recorded history position,
			// rounded. With j = -1 nothing was recorded, so it returns to TempPos, which ObjBegan
			// saved.
			if(NewRay.flag==true)
			{
					if(j==-1)
					{
						t1.position = TempPos;
					}
				else
				{
					t1.position = new Vector3( Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -2);
				}
			}
			else
			{
						
					// Without the flag the tile snaps to the nearest whole-unit cell. The exact
					// comparisons in JoiningFlag depend on this rounding.
					t1.position = new Vector3(touchPositionX, touchPositionY, -2f);

			}
		

				// The second pass steps one or two entries further back through the history and
				// settles the tile at z = -1. With j = 0 the first step makes j -1, and the tile goes
				// back to where the drag began.
				if(NewRay.flag==true)
				{
					// With j = -1 at this point, the tile returns to TempPos at z = -1.
					if(j==-1)
					{

					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray=false;
						
					}
					else
					{
						
						j--;
// Example: with j = 3, this step gives j = 2, and the nested step then gives j = 1. The tile ends
// at the rounded pos[1], two entries before the last recorded one.
t1.position = j==-1 ? new Vector3( scanPos.x, scanPos.y, -1) : new Vector3( Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);

						if(NewRay.flag==true)
						{
							if(j==-1)
							{
								
								t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
							}
							else
							{
								j--;
								t1.position = j==-1 ? new Vector3( scanPos.x, scanPos.y, -1) : new Vector3( Mathf.Round(pos[j].x), Mathf.Round(pos[j].y), -1);
							}
						}

				NewRay.doray=false;
						
					}
				
				}
			else
			{
				// The rounded x and y set above are kept and only z moves to -1. NewRay.doray is
				// cleared on every path through this method.
				t1.position = new Vector3(t1.position.x, t.position.y, -1f);
				NewRay.doray=false;
			}
		}
	

	}

	
	/// <summary>
	/// Recomputes the link flags, then joins each unjoined group whose links are all set. It does
	/// this by moving every descendant of the group's holder transforms under the parent of its
	/// matching ForJoin135 transform.
	/// </summary>
	void Join()
	{
		// tra starts as the board and becomes the match's parent for each group joined in this
		// call. The completion block regathers tra's descendants under mid.
		Transform tra = plane;
		JoiningFlag();
		JoiningFlag();

		// This group needs three links set, not two like the next three groups.
		if((ela==true)&&(Fl1R==true)&&(FbR==true)&&(Fr1R==true))
		{
			count++;
			// Example: with w1 = 5, joins 1 to 4 play the connect sound. The fifth does not, and
			// that join also completes the level, which plays success instead.
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tra=ForJoin135.Ml1R.parent;
			// GetComponentsInChildren includes the holder itself, which is skipped by name. Any
			// descendant sharing the holder's name is skipped too. The list is collected before
			// reparenting, so calling DetachChildren on each entry flattens the whole subtree
			// directly under tra.
			Transform[] AllChildren =ForJoin135.Hl1R.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.Hl1R.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					// Only children with the tag checked for this holder get their renderer turned
					// on. The tag differs per holder: Run, RunL, RunR, RunD or RunU.
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			AllChildren =ForJoin135.HbR.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.HbR.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			AllChildren =ForJoin135.Hr1R.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.Hr1R.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="RunL")
						child.renderer.enabled =true;
				}
			}
			// Clearing the group flag makes the join happen once and stops JoiningFlag from
			// updating this group's links.
			ela = false;
		}
         if((defi==true)&&(Fe1R==true)&&(FiR==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tra=ForJoin135.Me1R.parent;
			Transform[] AllChildren =ForJoin135.He1R.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.He1R.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="RunR")
						child.renderer.enabled =true;
				}
			}
			AllChildren =ForJoin135.HiR.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.HiR.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			defi = false;
        }
		if((jus==true)&&(FuR==true)&&(Fi2R==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tra=ForJoin135.MuR.parent;
			Transform[] AllChildren =ForJoin135.HuR.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.HuR.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			 AllChildren =ForJoin135.Hi2R.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				
				if(child.name!=ForJoin135.Hi2R.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			jus = false;
        }
		if((cla==true)&&(FlD==true)&&(FrD==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tra=ForJoin135.MlD.parent;
			Transform[] AllChildren =ForJoin135.HlD.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.HlD.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="RunD")
						child.renderer.enabled =true;
				}
			}
			 AllChildren =ForJoin135.HrD.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				
				if(child.name!=ForJoin135.HrD.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			cla = false;
        }
		if((inte==true)&&(Fn1D==true)&&(Fe3D==true)&&(Fr3D==true))
		{
			count++;
			if(count<w1)
			{
				audio.clip = connect;
				audio.Play();
			}
			tra=ForJoin135.Mn1D.parent;
			Transform[] AllChildren =ForJoin135.Hn1D.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.Hn1D.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			AllChildren =ForJoin135.He3D.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				if(child.name!=ForJoin135.He3D.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="Run")
						child.renderer.enabled =true;
				}
			}
			 AllChildren =ForJoin135.Hr3D.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				
				if(child.name!=ForJoin135.Hr3D.transform.name)
				{
					child.DetachChildren();
					child.parent = tra;
					if(child.tag=="RunU")
						child.renderer.enabled =true;
				}
			}
			
			inte = false;
        }
		// music starts true and is cleared here, so the completion sequence runs only once per
		// level load.
		if((ela == false) && (defi == false) && (jus == false) && (cla == false) && (inte==false) && (music==true))
		{
			// Pinch zoom, the back, hint and coin controls, and BackClick are all switched off so
			// the finished layout cannot be changed.
			pinch=GetComponent<PinchZoom>();
			pinch.enabled=false;
			music=false;
			back.renderer.enabled = false;
			back.collider.enabled = false;
			hcoin.renderer.enabled = false;
			
			rajmudra.renderer.enabled = false;
			rajmudra.collider.enabled = false;
			bulb.renderer.enabled = false;
			bulb.collider.enabled = false;
			GetComponent<BackClick>().enabled = false;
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
			
			// Every descendant of tra except mid is moved under mid, so the recentring below
			// carries the finished pieces with it.
			Transform[] AllChildren =tra.transform.GetComponentsInChildren<Transform>() ;
			foreach(Transform child in AllChildren)
			{
				
				if(child.name!=mid.name)
				{
					child.DetachChildren();
					child.parent = mid;
				}
			}

		
			mid.position = new Vector3(0f,0f,mid.position.z);
			// The board and mid are recentred and the zoom is fixed at 12, which falls in the [-3,
			// 3] pan band.
			camera.orthographicSize=12;
			plane.position = new Vector3(0f,0f,plane.position.z);
			light.SetBool("on",true);
			// over starts the 180-frame countdown in Update that shows the level-complete panel.
			over=true;
			levelno = Application.loadedLevel + 1;
if(PlayerPrefs.GetInt("LevelCount") <= Application.loadedLevel)
{ soldavik_demo.dowork = true; }
			// The analytics event name uses the level index captured in Start.
			FlurryManager.logEvent("Level "+lno);
			
						
// Looks up the current Parse user's row in UserDataTable by user name.
ParseQuery<ParseObject> query = ParseObject.GetQuery("UserDataTable")
  								    .WhereEqualTo("user_name",ParseUser.CurrentUser.Username);

           			int totalCoins = PlayerPrefs.GetInt("coins");
           			int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
           			// The totals are read from PlayerPrefs when the level ends, not when the
           			// query returns.
           			query.FirstAsync().ContinueWith(t =>
                                                  {
                                                   
                                                    // Inside the continuation, t is the completed query
                                                    // task, which hides the t field. Its Result is the
                                                    // first matching row.
                                                    ParseObject user = t.Result;
                                                    user["total_coin_count"] = totalCoins;
                                                    user["total_hint_used_count"] = totalHints;
													 user.SaveAsync();
                                                             
                                                  });
            				
		}
	}
		
	/// <summary>
	/// Recomputes the link flags of every group that is still unjoined. A flag is true only when
	/// three things hold: the ForJoin135 distance is below 0.6, the holder's collider has the
	/// expected name, and the collider's x (for these first groups) or y (for the later ones)
	/// exactly equals its match's. Moving a tile away clears its flag on the next call.
	/// </summary>
	void JoiningFlag()
	{
		if(cla==true)
		{
			if( ForJoin135.DlD<0.6 && ForJoin135.HlD.collider.name=="a")
			{
				
				// The comparison is exact float equality. Example: 3 against 3 sets the flag,
				// while 3.0001 against 3 clears it. It relies on ObjEnded having rounded the tile.
				if(ForJoin135.HlD.collider.transform.position.x==ForJoin135.MlD.position.x)
				{
					FlD=true;
				}
				else
				{
					FlD=false;
				}
			}
			else
			{
				FlD=false;
			}
			if(ForJoin135.DrD<0.6 && ForJoin135.HrD.collider.name=="i")
			{
				
				if(ForJoin135.HrD.collider.transform.position.x==ForJoin135.MrD.position.x)
				{			
					FrD=true;	
				}
				else
				{
					FrD=false;
				}
			}
			else
			{
				FrD=false;
			}
		}
		if(inte==true)
		{
			if(ForJoin135.Dn1D<0.6 && ForJoin135.Hn1D.collider.name=="t1")
			{
				if(ForJoin135.Hn1D.collider.transform.position.x==ForJoin135.Mn1D.position.x)
				{
					Fn1D=true;
				}
				else
				{
					Fn1D=false;
				}
			}
			else
			{
				Fn1D=false;
			}
			if(ForJoin135.De3D<0.6 && ForJoin135.He3D.collider.name=="r2")
			{
				
				if(ForJoin135.He3D.collider.transform.position.x==ForJoin135.Me3D.position.x)
				{	
					Fe3D=true;	
				}
				else
				{
					Fe3D=false;
				}
			}
			else
			{
				Fe3D=false;
			}
			if(ForJoin135.Dr3D<0.6 && ForJoin135.Hr3D.collider.name=="e4")
			{
				
				if(ForJoin135.Hr3D.collider.transform.position.x==ForJoin135.Mr3D.position.x)
				{	
					Fr3D=true;	
				}
				else
				{
					Fr3D=false;
				}
			}
			else
			{
				Fr3D=false;
			}
		}
		if(ela==true)
		{
			// These groups compare y instead of x, so their pieces must end up in the same row as
			// their match.
			if(ForJoin135.Dl1R<0.6 && ForJoin135.Hl1R.collider.name=="a")
			{
							
				if(ForJoin135.Hl1R.collider.transform.position.y==ForJoin135.Ml1R.position.y)
				{
					Fl1R=true;
				}
				else
				{
					Fl1R=false;
				}
			}
			else
			{
				Fl1R=false;
			}
			if(ForJoin135.DbR<0.6 && ForJoin135.HbR.collider.name=="o")
			{	
				if(ForJoin135.HbR.collider.transform.position.y==ForJoin135.MbR.position.y)
				{			
					FbR=true;	
				}
				else
				{
					FbR=false;
				}
			}
			else
			{
				FbR=false;
			}
			if(ForJoin135.Dr1R<0.6 && ForJoin135.Hr1R.collider.name=="a1")
			{
				
				if(ForJoin135.Hr1R.collider.transform.position.y==ForJoin135.Mr1R.position.y)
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
		}
		if(defi==true)
		{
			if( ForJoin135.De1R<0.6 && ForJoin135.He1R.collider.name=="f")
			{
							
				if(ForJoin135.He1R.collider.transform.position.y==ForJoin135.Me1R.position.y)
				{
					Fe1R=true;	
				}
				else
				{
					Fe1R=false;
				}
			}
			else
			{
				Fe1R=false;
			}
			if(ForJoin135.DiR<0.6 && ForJoin135.HiR.collider.name=="n")
			{
				if(ForJoin135.HiR.collider.transform.position.y==ForJoin135.MiR.position.y)
				{			
					FiR=true;		
				}
				else
				{
					FiR=false;
				}
			}
			else
			{
				FiR=false;
			}
		}
		if(jus==true)
		{
			// Same three conditions, checked for this group's two links.
			if(ForJoin135.DuR<0.6 && ForJoin135.HuR.collider.name=="s")
			{
				
				if(ForJoin135.HuR.collider.transform.position.y==ForJoin135.MuR.position.y)
				{
					FuR=true;
				}
				else
				{
					FuR=false;
				}
			}
			else
			{
				FuR=false;
			}
			if(ForJoin135.Di2R<0.6 && ForJoin135.Hi2R.collider.name=="f2")
			{
				
				if(ForJoin135.Hi2R.collider.transform.position.y==ForJoin135.Mi2R.position.y)
				{			
					Fi2R=true;	
				}
				else
				{
					Fi2R=false;
				}
			}
			else
			{
				Fi2R=false;
			}
		}
	}
}

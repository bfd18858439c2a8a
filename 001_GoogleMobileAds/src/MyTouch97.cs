/*
 * Runs one puzzle level. A single finger drags either the board or a puzzle piece. A board drag is
 * clamped by camera zoom and snapped to whole units, while a piece drag records its path so that a
 * release can snap the piece or step it back along that path. Each touch that ends on a hit
 * schedules Join six frames later. Join asks JoiningFlag which groups now lie within 0.6 of their
 * targets on an exactly matching coordinate, and moves every descendant of each matched group
 * under its target's parent. When all six static group flags are false, Join plays the completion
 * effects, disables zoom and buttons, and sends coin and hint totals to a Parse row; Update then
 * raises LevelComplete 180 frames later.
 */
using UnityEngine;
using Parse;

public class MyTouch97 : MonoBehaviour {

	/// <summary>
	/// Each flag stays true until Join attaches its group: bio needs four matches, sta needs two
	/// and the others one each. Static fields survive a scene load, which is why Start sets them
	/// back to true.
	/// </summary>
	public static bool bio=true,tor=true,lam=true,can=true,sta=true,lum=true;

	/// <summary>
	/// Written by JoiningFlag and read by Join: FlR, FmR, FnR and Fe2R belong to bio, FoD to tor,
	/// FmD to lam, FnD to can, FsD and Fa2D to sta, and Fm1D to lum.
	/// </summary>
	bool FlR = false,FmR,FnR,Fe2R;
	bool FoD = false;
	bool FmD = false;
	bool FnD = false;
	bool FsD, Fm1D, Fa2D;
	/// <summary>
	/// i is the index of the last entry written to pos during the current drag, and j is the index
	/// ObjEnded steps back from. Update sets both to -1 when a piece is touched, meaning nothing
	/// has been recorded yet.
	/// </summary>
	int i =-1,j;
	bool music=true;
	bool isdown=false;
	
	Vector3 scanPos;
	Vector3 offset;
	Vector3 screenPoint;
	Vector3 TempPos;
	Vector3 q,Border;
	
	private float l;
	
	private Transform t;
	/// <summary>
	/// Cleared while two or more touches are down and set again only when none are, so the finger
	/// left over after a pinch cannot start a drag.
	/// </summary>
	private bool mov = true;
	/// <summary>
	/// Join plays the connect clip only while count is below this, so joins numbered 1 to 5 play it
	/// and a sixth does not.
	/// </summary>
	private int w1=6; 
	/// <summary>
	/// Path of the dragged piece, with one entry for each frame in which its position changed while
	/// NewRay.flag was false.
	/// </summary>
	private Vector3 [] pos = new Vector3[5000];
	private ParticleEmitter p,p1,p2,p3;
	private Transform level,plane;
	private PinchZoom pinch;
	private GameObject g;
	private float dist;
	/// <summary>
	/// over starts the frame countdown in Update once the level is solved; work gates all touch
	/// handling and is cleared when that countdown passes 180.
	/// </summary>
	public static bool over,work;
	private int timer;
	private Animator light;
	public Transform mid;
	public static int levelno;
	int count = 0;
	/// <summary>
	/// Frames counted since a touch ended on a hit; w arms the count.
	/// </summary>
	private int wait;
	bool w=false;
	
	public AudioClip connect,success;

	
	private GameObject back,hcoin,bulb,rajmudra;
	private int lno,coin;
	// Use this for initialization
	void Start () 
	{

		// Objects are looked up by name, so a renamed scene object makes Find return null and the
		// dereference that follows throws.
		back= GameObject.Find("previous");
		hcoin= GameObject.Find("hcoin");
		
		bulb= GameObject.Find("bulb");
		rajmudra= GameObject.Find("hrajmudra");
		level = GameObject.Find("LevelComplete").GetComponent<Transform>();
		plane = GameObject.Find("GameObject").GetComponent<Transform>();
		p = GameObject.Find("sha_end").GetComponent<ParticleEmitter>();
		p1 = GameObject.Find("de_end").GetComponent<ParticleEmitter>();
		p2 = GameObject.Find("ko_end").GetComponent<ParticleEmitter>();
		p3 = GameObject.Find("bda_end").GetComponent<ParticleEmitter>();
		light = GameObject.Find("Blob Light Projector").GetComponent<Animator>();
		lum=sta=can=lam=tor=bio=true;
		music = true;
		FlR = FmR = FnR = Fe2R = FoD = FmD = FnD = FsD = Fm1D = Fa2D = false;
		lno = Application.loadedLevel;
		print(lno);
		// The four end-of-level emitters stay off, both logic and rendering, until Join turns them
		// on at completion.
		p.enabled = false;
		p.renderer.enabled =false;
		p1.enabled = false;
		p1.renderer.enabled =false;
		p2.enabled = false;
		p2.renderer.enabled = false;
		p3.enabled = false;
		p3.renderer.enabled = false;
		count = 0;
		mov = true;
		light.SetBool("on",false);
		over = false;
		timer = 0;
		work = true;

	
	}
	void Update()
	{
		// Coins are paid only the first time a level is passed. On loaded level 3 with LevelCount
		// 3, coins rise by 5 and LevelCount becomes 4; a replay of level 3 then sees 4 > 3 and
		// pays nothing. incr_coin is cleared either way.
		if(soldavik_demo.incr_coin == true){
			levelno=Application.loadedLevel+1;
			coin = PlayerPrefs.GetInt("coins");
			if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel){	
			coin=coin+5;
			PlayerPrefs.SetInt("LevelCount",levelno);
			PlayerPrefs.SetInt("coins",coin);
			PlayerPrefs.Save();
			level_select.go=true;
			
			}
			soldavik_demo.incr_coin = false;
		}
		// w is set in the frame a touch ends, and wait then counts the following frames. On the
		// sixth one wait reaches 6, so Join runs and the counter is disarmed.
		if(w==true)
			wait++;
		if(wait>5)
		{
				Join();
				wait=0;
				w=false;
		}
		// Once Join sets over, about 180 frames pass before work stops touch input and the
		// LevelComplete animator is switched on.
		if(over == true)
			timer++;
		if(timer>180){
			over=false;
			work=false;
			level.GetComponent<Animator>().SetBool("on",true);
			onhit.isadd = true;
		}
		int tc = Input.touchCount;
		
		if(tc == 0)
			mov = true;
		
		if(tc >=2)
			mov = false;
		
		// Touch is handled only while at least one group is still unjoined.
		if(((bio==true)||(tor==true)||(lam==true)||(can==true)||(sta==true)||(lum==true)))
		{
			if((mov == true)&&(work == true))
			{
				if(tc == 1)
				{
				Touch touch = Input.GetTouch(0);
				
				if( touch.phase == TouchPhase.Began)
				{
					// g is cleared before the raycast, so a touch that hits nothing leaves g null
					// and its later phases are skipped.
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
					RaycastHit hit;
					
					g = null;
					if( Physics.Raycast(ray,out hit)){
						g = hit.collider.gameObject;
							
						// The board plane and the named buttons are not dragged through this
						// branch.
						if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
						{
							// The touched object's parent is the thing moved. For the named panels
							// the position is written back unchanged; any other parent is lifted
							// to z -2 while held, and ObjEnded sets it to z -1 on release.
							t = g.transform.parent.gameObject.GetComponent<Transform>();

							i=j=-1;
							print(t.name);
							if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera" )|| (t.name == "Question")||(t.name=="Coins") ||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
							{	
								t.position = new Vector3(t.position.x,t.position.y,t.position.z);
							}
							else
							{
								t.position = new Vector3(t.position.x,t.position.y,-2f);										
								ObjBegan(t);
							}
						}
						// A touch on Plane drags its parent; ObjMove applies the zoom clamp only
						// when that parent is named GameObject.
						if(g.name == "Plane")
						{
							t = g.transform.parent.gameObject.GetComponent<Transform>();
							ObjBegan(t);
						}
					}
				}
				// Later phases reuse the g and t chosen at Began, because only Began reassigns g.
				if( g != null && touch.phase == TouchPhase.Moved)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera" )|| (t.name == "Question")||(t.name=="Coins") ||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
						{	
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2f);									
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
					
				}
				// A held finger is handled exactly like a moving one, so the position keeps being
				// recomputed each frame.
				if( g != null && touch.phase == TouchPhase.Stationary)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera" )|| (t.name == "Question")||(t.name=="Coins") ||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
						{	
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2f);									
							ObjMove(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjMove(t);
					}
					
				}
				
				if( g != null && touch.phase == TouchPhase.Ended)
				{
					if(g.name != "Plane" && g.name != "L" && g.name != "B" && g.name != "U" && g.name != "R" && g.name != "levels" && g.name != "next" && g.name != "replay" && g.name != "play")
					{
						if((t.name == "Pause")||(t.name == "LevelComplete")||(t.name == "Camera" )|| (t.name == "Question")||(t.name=="Coins") ||(t.name=="Hint")||(t.name=="ref")||(t.name=="loading"))
						{	
							t.position = new Vector3(t.position.x,t.position.y,t.position.z);
						}
						else
						{
							t.position = new Vector3(t.position.x,t.position.y,-2f);
							ObjEnded(t);
						}
					}
					if(g.name == "Plane")
					{
						ObjEnded(t);
						
						
					}
					// Join is armed for any ended touch that hit something, buttons included.
					w = true;
					
				}
			}
		}
		}
	}
	
	/// <summary>
	/// offset is the gap between the object and the touch point at the object's screen depth.
	/// Example: an object at (2,1) with the touch mapping to (2.5,1.5) gives offset (-0.5,-0.5), so
	/// the object stays at that distance from the finger. scanPos keeps the starting position as
	/// the fallback in ObjEnded.
	/// </summary>
	void ObjBegan(Transform t1)
	 {
		scanPos = t1.position;
		screenPoint = Camera.main.WorldToScreenPoint(scanPos);
		offset = scanPos - Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z));
		TempPos = t1.position;
	}
		
	void ObjMove(Transform t1)
	{
		// The z of the object's screen point from ObjBegan is reused, so the finger maps to the
		// same depth throughout the drag.
		Vector3 curScreenPos = new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y,screenPoint.z);
		Vector3 curPos = Camera.main.ScreenToWorldPoint(curScreenPos) + offset;
		
		
		// The board is clamped more tightly as the camera zooms out. Orthographic size 12.5 allows
		// ±3 on both axes, and 10.5 allows x ±4 and y ±5. A size outside 8 to 15 matches no band
		// and leaves the board where it is. These checks read this object's camera, while the
		// conversions above use Camera.main.
		if(t1.name == "GameObject")
		{	
				
			// Above 14.4 and up to 15 both limits are zero, which pins the board at the origin.
			if((camera.orthographicSize>14.4f)&&(camera.orthographicSize<=15f))
			{
				if(curPos.x >0f)	
					curPos.x = 0f;
				if(curPos.x < -0f)	
					curPos.x = -0f;
				if(curPos.y >0f)	
					curPos.y = 0f;
				if(curPos.y < -0f)	
					curPos.y = -0f;
				t1.position = curPos;
			}
			if((camera.orthographicSize>=14f)&&(camera.orthographicSize<=14.4f))
			{	
				if(curPos.x >1f)	
					curPos.x = 1f;
				if(curPos.x < -1f)	
					curPos.x = -1f;
				if(curPos.y >1f)	
					curPos.y = 1f;
				if(curPos.y < -1f)	
					curPos.y = -1f;
				t1.position = curPos;
			}
			if((camera.orthographicSize>=13f)&&(camera.orthographicSize<14f))
			{
				if(curPos.x >2f)	
				curPos.x = 2f;
			if(curPos.x < -2f)	
				curPos.x = -2f;
			if(curPos.y >2f)	
				curPos.y = 2f;
			if(curPos.y < -2f)	
				curPos.y = -2f;
			t1.position = curPos;
			}
			if((camera.orthographicSize>=12f)&&(camera.orthographicSize<13f))
			{
				if(curPos.x >3f)	
					curPos.x = 3f;
				if(curPos.x < -3f)	
					curPos.x = -3f;
				if(curPos.y >3f)	
					curPos.y = 3f;
				if(curPos.y < -3f)	
					curPos.y = -3f;
				t1.position = curPos;
			}
			if((camera.orthographicSize>=11f)&&(camera.orthographicSize<12f))
			{
				if(curPos.x >3f)	
					curPos.x = 3f;
				if(curPos.x < -3f)	
					curPos.x = -3f;
				if(curPos.y >4f)	
					curPos.y = 4f;
				if(curPos.y < -4f)	
					curPos.y = -4f;
				t1.position = curPos;
			}
			if((camera.orthographicSize>=10f)&&(camera.orthographicSize<11f))
			{
				if(curPos.x >4f)	
					curPos.x = 4f;
				if(curPos.x < -4f)	
					curPos.x = -4f;
				if(curPos.y >5f)	
					curPos.y = 5f;
				if(curPos.y < -5f)	
					curPos.y = -5f;
				t1.position = curPos;
			}
			if((camera.orthographicSize>=9f)&&(camera.orthographicSize<10f))
			{
				if(curPos.x >4f)	
					curPos.x = 4f;
				if(curPos.x < -4f)	
					curPos.x = -4f;
				if(curPos.y >6f)	
					curPos.y = 6f;
				if(curPos.y < -6f)	
					curPos.y = -6f;
				t1.position = curPos;
			}
			if((camera.orthographicSize>=8f)&&(camera.orthographicSize<9f))
			{
				if(curPos.x >5f)	
					curPos.x = 5f;
				if(curPos.x < -5f)	
					curPos.x = -5f;
				if(curPos.y >7f)	
					curPos.y = 7f;
				if(curPos.y < -7f)	
					curPos.y = -7f;
				t1.position = curPos;
			}
			
		}
		else
		{
		// A piece follows the finger without limits.
		t1.position = curPos;
		

		if(NewRay.flag == false)
		{		
			// A new entry is added only when the position differs from the last recorded one, so
			// frames without movement add nothing. While NewRay.flag is true, the piece still
			// moves but j stays on the last recorded entry.
			if(i == -1)
			{
				i++;
				TempPos = t1.position;
				pos[i]  = TempPos;
			}
			else if((t1.position != TempPos))
			{
				i++;
				TempPos = t1.position;
				pos[i]  = TempPos;
			}
			j = i;
		}
		// Match flags are refreshed on every drag frame as well as in Join.
		JoiningFlag();
		}
}
	
	/// <summary>
	/// Mathf.Round snaps to whole units: x 2.6 becomes 3 and y -1.2 becomes -1. Halves go to the
	/// even neighbour, so 2.5 becomes 2.
	/// </summary>
	void ObjEnded(Transform t1)
	{
		float  x1 = Mathf.Round (t1.position.x);
		float y1 = Mathf.Round (t1.position.y);
		if(t1.name == "GameObject")
		{
			t1.position = new Vector3(x1,y1,t1.position.z);
		}
		if(t1.name != "GameObject")
		{		
			// With NewRay.flag set, the piece goes back to its drag start or to the rounded last
			// recorded point. The block below then overwrites this.
			if(NewRay.flag == true)
			{	
				if(j==-1)
				{
					t1.position = TempPos;
				}
				else
				{
					t1.position = new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-2f);
				}
			}
			else
			{
			t1.position = new Vector3(x1,y1,-2f);
			}

			// The final z is -1. With the flag set, j steps back one entry, and one more if the
			// flag still reads true. From j=5 the piece lands on rounded pos[3]; from j=1 the
			// index reaches -1 and the piece returns to scanPos.
			if((NewRay.flag == true))
			{
				if(j==-1)
				{
					t1.position = new Vector3(TempPos.x,TempPos.y,-1f);
					NewRay.doray = false;
				}
				else
				{
					j--;
					t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
					if(NewRay.flag == true)
					{	
						if(j==-1)
						{
							t1.position = new Vector3(scanPos.x,scanPos.y,-1f);
						}
						else
						{
							j--;
							t1.position = j==-1 ? new Vector3(scanPos.x,scanPos.y,-1f) : new Vector3(Mathf.Round(pos[j].x),Mathf.Round(pos[j].y),-1f);
						}
					}
					NewRay.doray = false;
				}
			}
			else
			{
				// Without the flag, the snapped x and y are kept. t is the same transform Update
				// passed in as t1.
				t1.position = new Vector3(t1.position.x,t.position.y,-1f);
				NewRay.doray = false;
			}			
		}
			
	}
	void Join ()
	{
		// Disc ends as the parent of the last group joined in this call, or plane if none joined.
		// The completion branch moves that subtree under mid.
		Transform Disc = plane;
		JoiningFlag();
		JoiningFlag();
		if(bio==true)
 		{ 
			// bio joins only when all four of its pieces match in the same call.
			if((FlR==true)&&(FmR==true)&&(FnR==true)&&(Fe2R==true)) 
			{
				count++;
				// count counts groups joined, so the connect clip plays for the first five only.
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				Disc = ForJoin97.MlR.parent;
				// GetComponentsInChildren includes the root itself, which the name test skips.
				// Detaching each child's own children first means every descendant becomes a
				// direct child of Disc instead of moving as a nested subtree. The same pattern
				// repeats for every group below.
				Transform[] children = ForJoin97.HlR.transform.GetComponentsInChildren<Transform>();
		    	foreach (Transform child in children) 
				{
   
	     			if (child.name != ForJoin97.HlR.transform.name) 
					{
						child.DetachChildren();
	         			child.parent = Disc;
	         			// Only children tagged Run are made visible; lum uses the RunU tag
	         			// instead.
	         			if(child.tag == "Run"){child.renderer.enabled = true;}
	     			}
				}
			
	 			Transform []children1 = ForJoin97.HmR.transform.GetComponentsInChildren<Transform>();
	      		foreach (Transform child in children1) 
				{   
	     			if (child.name != ForJoin97.HmR.transform.name) 
					{
						child.DetachChildren();
	         			child.parent = Disc;
	         			if(child.tag == "Run"){child.renderer.enabled = true;}
	     			}
				}
			
	 			Transform []children2 = ForJoin97.HnR.transform.GetComponentsInChildren<Transform>();
	      		foreach (Transform child in children2) 
				{   
	     			if (child.name != ForJoin97.HnR.transform.name) 
					{
						child.DetachChildren();
	         			child.parent = Disc;
	         			if(child.tag == "Run"){child.renderer.enabled = true;}
	     			}
				}	
			
	 			Transform []children3 = ForJoin97.He2R.transform.GetComponentsInChildren<Transform>();
	      		foreach (Transform child in children3) 
				{   
	     			if (child.name != ForJoin97.He2R.transform.name) 
					{
						child.DetachChildren();
	         			child.parent = Disc;
	         			if(child.tag == "Run"){child.renderer.enabled = true;}
	     			}
				}	
       			
			// Clearing the flag stops this group from being matched or moved again.
			bio = false;
  			} 
		} 
	 if(tor == true)
 		{ 
			if(FoD==true) 
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				Disc = ForJoin97.MoD.parent;
	 			Transform [] children4 = ForJoin97.HoD.transform.GetComponentsInChildren<Transform>();
		      	foreach (Transform child in children4) 
					{  
			     			if (child.name != ForJoin97.HoD.transform.name) 
							{
			          			child.DetachChildren();
								child.parent = Disc;
			         			if(child.tag == "Run"){child.renderer.enabled = true;}
							}
					}	
			tor = false;
  			}
 		}
	
	if(lam == true)
 		{ 
			if(FmD==true) 
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				Disc = ForJoin97.MmD.parent;
	 			Transform [] children5 = ForJoin97.HmD.transform.GetComponentsInChildren<Transform>();
		      	foreach (Transform child in children5) 
					{  
			     			if (child.name != ForJoin97.HmD.transform.name) 
							{
			          			child.DetachChildren();
								child.parent = Disc;
			         			if(child.tag == "Run"){child.renderer.enabled = true;}
							}
					}	
			lam = false;
  			}
 		}
			
	if(can == true)
 		{ 
			if(FnD==true) 
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				Disc = ForJoin97.MnD.parent;
	 			Transform [] children6 = ForJoin97.HnD.transform.GetComponentsInChildren<Transform>();
		      	foreach (Transform child in children6) 
					{  
			     			if (child.name != ForJoin97.HnD.transform.name) 
							{
			          			child.DetachChildren();
								child.parent = Disc;
			         			if(child.tag == "Run"){child.renderer.enabled = true;}
							}
					}	
			can = false;	
  			}
 		}
	
	if(sta == true)
 		{ 
			// sta needs both of its pieces to match in the same call.
			if((FsD==true)&&(Fa2D==true))
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				Disc = ForJoin97.MsD.parent;
				Transform [] children7 = ForJoin97.HsD.transform.GetComponentsInChildren<Transform>();
		      	foreach (Transform child in children7) 
					{  
			     			if (child.name != ForJoin97.HsD.transform.name) 
							{
			          			child.DetachChildren();
								child.parent = Disc;
			         			if(child.tag == "Run"){child.renderer.enabled = true;}
							}
					}	
					Transform [] children8 = ForJoin97.Ha2D.transform.GetComponentsInChildren<Transform>();
		      		foreach (Transform child in children8) 
					{  
		     			if (child.name != ForJoin97.Ha2D.transform.name) 
						{
		          			child.DetachChildren();
							child.parent = Disc;
		         			if(child.tag == "Run"){child.renderer.enabled = true;}
						}
					}	
			sta = false;
  			}
 		}
	
	if(lum == true)
 		{ 
			if(Fm1D==true)
			{
				count++;
				if(count<w1)
				{
					audio.clip = connect;
					audio.Play();
				}
				Disc = ForJoin97.Mm1D.parent;
				Transform [] children9 = ForJoin97.Hm1D.transform.GetComponentsInChildren<Transform>();
		      	foreach (Transform child in children9) 
					{  
			     			if (child.name != ForJoin97.Hm1D.transform.name) 
							{
			          			child.DetachChildren();
								child.parent = Disc;
			         			if(child.tag == "RunU"){child.renderer.enabled = true;}
							}
					}		
			lum = false;
  			}
 		}
	// music is set false inside this branch, so the completion steps run once even though the six
	// flags stay false.
	if((bio==false)&&(tor==false)&&(lam==false)&&(can==false)&&(sta==false)&&(lum==false)&&(music==true))
	{
		pinch = GetComponent<PinchZoom>();
		pinch.enabled=false;
		music = false;
		back.renderer.enabled=false;
		back.collider.enabled=false;
		hcoin.renderer.enabled=false;
		rajmudra.renderer.enabled=false;
		rajmudra.collider.enabled=false;
		
		bulb.renderer.enabled=false;
		bulb.collider.enabled=false;
		this.gameObject.GetComponent<BackClick>().enabled=false;
		audio.clip = success;
		audio.Play();
		
		p.enabled = true;
		p.renderer.enabled =true;
		p1.enabled = true;
		p1.renderer.enabled =true;
		p2.enabled = true;
		p2.renderer.enabled =true;
		p3.enabled = true;
		p3.renderer.enabled =true;
		
		// Everything under the last joined group's parent, except mid itself, is moved under mid,
		// so mid can then be recentred as one unit.
		Transform [] children = Disc.transform.GetComponentsInChildren<Transform>();
		foreach (Transform child in children)
		{
			if(child.name != mid.name)
			{
				child.DetachChildren();
				child.parent = mid;
			}
		}
		
		mid.position = new Vector3(0f,0f,mid.position.z);
		// Size 12 falls in ObjMove's 12 to 13 band, which limits board panning to ±3.
		camera.orthographicSize = 12f;
		plane.position = new Vector3(0f,0f,plane.position.z);
		light.SetBool("on",true);
		// over starts the countdown in Update that shows LevelComplete and stops input.
		over = true;
		levelno = Application.loadedLevel+1;
		// The dowork signal is sent only when this level had not been passed before, using the
		// same LevelCount test as the coin payment in Update.
		if(PlayerPrefs.GetInt("LevelCount")<=Application.loadedLevel)
			soldavik_demo.dowork=true;
		FlurryManager.logEvent("Level "+lno);
		// setting user profile
		var query2 = ParseObject.GetQuery("UserDataTable").WhereEqualTo("user_name", ParseUser.CurrentUser.Username);
		int totalCoins = PlayerPrefs.GetInt("coins");
		int totalHints = PlayerPrefs.GetInt("total_hint_used_count");
		// The Parse continuation writes the coin and hint counts that are stored in PlayerPrefs
		// when the query is sent. This lambda's t is the task, not the dragged Transform field.
		query2.FirstAsync().ContinueWith(t => {
		ParseObject obj=t.Result;
		obj["total_coin_count"] =totalCoins;
		obj["total_hint_used_count"] =totalHints;
			obj.SaveAsync();
			});
	}
	
}
private void JoiningFlag()
{
	
	if(tor==true)
 	{ 		
		// A group matches when the distance value is below 0.6, the hit collider carries the
		// expected name, and the x coordinates are identical. The comparison is exact, so
		// whole-unit values produced by the snapping in ObjEnded can match, while 2.99 against 3
		// does not.
		if((ForJoin97.DoD < 0.6f)&&(ForJoin97.HoD.collider.name =="r"))
		{
			if(ForJoin97.HoD.collider.transform.position.x == ForJoin97.MoD.position.x)
			{
				FoD = true;
			}
			else
			{
				FoD = false;
			}
		}
		else
		{
			FoD = false;
		}
	}
	
	if(lam==true)
 	{ 		
		if((ForJoin97.DmD < 0.6f)&&(ForJoin97.HmD.collider.name =="p"))
		{
			if(ForJoin97.HmD.collider.transform.position.x == ForJoin97.MmD.position.x)
			{
				FmD = true;
			}
			else
			{
				FmD = false;
			}
		}
		else
		{
			FmD = false;
		}
	}
	
	if(can==true)
 	{ 		
		if((ForJoin97.DnD < 0.6f)&&(ForJoin97.HnD.collider.name =="d"))
		{
			if(ForJoin97.HnD.collider.transform.position.x == ForJoin97.MnD.position.x)
			{
				FnD = true;
			}	
			else
			{
				FnD = false;
			}
		}
		else
		{
			FnD = false;
		}
	}
	
	// sta checks two pieces independently, and Join needs both flags.
	if(sta==true)
 	{ 	
		if((ForJoin97.DsD < 0.6f)&&(ForJoin97.HsD.collider.name =="t1"))
		{
			if(ForJoin97.HsD.collider.transform.position.x == ForJoin97.MsD.position.x)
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
		
		if((ForJoin97.Da2D < 0.6f)&&(ForJoin97.Ha2D.collider.name =="r1"))
		{
			if(ForJoin97.Ha2D.collider.transform.position.x == ForJoin97.Ma2D.position.x)
			{
				Fa2D = true;
			}
			else
			{
				Fa2D = false;
			}
		}
		else
		{
			Fa2D = false;
		}
		
	}
	
	if(lum==true)
 	{ 	
		if((ForJoin97.Dm1D < 0.6f)&&(ForJoin97.Hm1D.collider.name =="e3"))
		{
			if(ForJoin97.Hm1D.collider.transform.position.x == ForJoin97.Mm1D.position.x)
			{
				Fm1D = true;
			}
			else
			{
				Fm1D = false;
			}
		}
		else
		{
			Fm1D = false;
		}
	}
	
	if(bio==true)
 	{ 	
	
		// The four bio pieces compare y coordinates instead of x.
		if((ForJoin97.DlR < 0.6f)&&(ForJoin97.HlR.collider.name =="u"))
		{
			if(ForJoin97.HlR.collider.transform.position.y == ForJoin97.MlR.position.y)
			{
				FlR = true;
			}
			else
			{
				FlR = false;
			}
		}
		else
		{
			FlR = false;
		}
		
		if((ForJoin97.DmR < 0.6f)&&(ForJoin97.HmR.collider.name =="i1"))
		{
			if(ForJoin97.HmR.collider.transform.position.y == ForJoin97.MmR.position.y)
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
		
		if((ForJoin97.DnR < 0.6f)&&(ForJoin97.HnR.collider.name =="e1"))
		{
			if(ForJoin97.HnR.collider.transform.position.y == ForJoin97.MnR.position.y)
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
		
		if((ForJoin97.De2R < 0.6f)&&(ForJoin97.He2R.collider.name =="n1"))
		{
			if(ForJoin97.He2R.collider.transform.position.y == ForJoin97.Me2R.position.y)
			{
				Fe2R = true;
			}
			else
			{
				Fe2R = false;
			}
		}
		else
		{
			Fe2R = false;
		}
	}
}
}

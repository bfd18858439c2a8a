/*
 * Tracks the piece the player last tapped or clicked and sets the static flag when something other
 * than the board lies in front of that piece along +z. A single-touch begin or a mouse press
 * raycasts from the main camera, and the parent of the hit object becomes the target t. While
 * doray is set, each frame casts from every child of t and combines the results into flag.
 */
using UnityEngine;

public class NewRay: MonoBehaviour {

	GameObject g;
	Transform t,t1;
	RaycastHit hitC;
	public static bool doray;
	Vector3 p;
	Transform[] grp,grp1;
	int count, i, j;
	/// <summary>
	/// Holds one entry per transform under t, indexed like grp, so t's hierarchy can hold at most
	/// 200 transforms.
	/// </summary>
	bool[] c = new bool[200];
	bool mov = true;
	public static bool flag = false;
	void Start()
	{
		doray=false;

	}	

	void Update()
	{
		int n = Input.touchCount;
		// A two-finger gesture blocks picking until all fingers lift or the mouse is pressed, so a
		// pinch does not select a piece.
		if(n==0 || Input.GetMouseButtonDown(0)){
			mov = true;
		}
		if(n>=2)
		{
			mov= false;
		}
		if(mov == true){
			if(n == 1) 
			{
				Touch t0 = Input.GetTouch(0);
				
				if(t0.phase == TouchPhase.Began) 
				{
					Ray r = Camera.main.ScreenPointToRay (t0.position);
					RaycastHit hit;
					if (Physics.Raycast (r, out hit)) 
					{
						g = hit.collider.gameObject;
						// Hits on the board or on objects named L, B, U or R leave the previous
						// target and doray unchanged.
						if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R")
						{
							t = g.transform.parent;
							if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading")
							{
								doray = false;
							}
							else {
								doray=true;
							}
						}
					}
				}
			}
			if(Input.GetMouseButtonDown(0))
			{
				Ray r = Camera.main.ScreenPointToRay (Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast (r, out hit)) 
				{
					g = hit.collider.gameObject;
					if(g.name!="Plane"&&g.name!="L"&&g.name!="B"&&g.name!="U"&&g.name!="R")
					{
						t = g.transform.parent;
						if(t.name == "Pause" || t.name == "LevelComplete" || t.name == "Camera" || t.name == "Question" || t.name == "Coins" || t.name == "Hint" || t.name == "ref" || t.name == "loading") 
						{		
							doray = false;
						}
						else {
							doray=true;
						}
					}
				}
			}
		}
		// doray stays set across frames, so the scan repeats on the same target each frame until a
		// tap lands on one of the listed UI parents.
		if(doray) 
		{
			grp = t.GetComponentsInChildren<Transform> ();
			count = grp.Length;
			for (i = 0; i < count; i++) 
			{
				if(grp[i].transform.name!=t.name && grp[i].transform.name!="Shadow" && grp[i].transform.name!="FillH" && grp[i].transform.name!="FillV" && grp[i].transform.name!="RunFillH" && grp[i].transform.name!="RunFillV") 
				{ 
					if(Physics.Raycast(grp[i].transform.position,Vector3.forward,out hitC)) 
					{
						Debug.DrawRay(grp[i].transform.position,Vector3.forward,Color.cyan);
					}
					if(hitC.collider != null && hitC.collider.transform.name!="Plane") 
					{
						c[i]=true;
					}
					else{
						c[i]=false;
					}
					// j ends as the index of the last child that was tested, and the next loop
					// stops there.
					j=i;
				}
				else 
				{
					c[i] = false;
				}
			}
			for (i = 0; i <= j; i++) 
			{
				if(c[i]==true) 
				{
					flag = true; 
					break; 
				} else 
				{
					flag = false; 
				}
			}
		}
	}
}

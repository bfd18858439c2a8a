/*
 * Each frame, an object whose name matches one of nine fixed names casts a ray from its position,
 * with z moved to -1. It then stores the hit, the distance and its own transform in static fields
 * tied to that name. Four names cast to the right and five cast downward. The fields are static,
 * so any code can read them without a reference to the instance.
 */
using UnityEngine;

public class ForJoin119 : MonoBehaviour {
	/// <summary>
	/// Ray origin, rebuilt in every Update before use, so the value set in Start is only a starting
	/// one.
	/// </summary>
	private Vector3 v ;
	/// <summary>
	/// Each stays null until an object with the matching name has run Update once.
	/// </summary>
	public static Transform MmR, Ma1R, MvR, Mi1R, MaD, Ma2D, MoD, Ml2D, MeD;
	/// <summary>
	/// A hit keeps its last value when a ray misses, while its distance becomes infinite, so a
	/// neighbour that moved away no longer reads as adjacent.
	/// </summary>
	public static RaycastHit HmR, Ha1R, HvR, Hi1R, HaD, Ha2D, HoD, Hl2D, HeD;
	/// <summary>
	/// Distance to the nearest collider, or Mathf.Infinity when nothing was hit that frame.
	/// </summary>
	public static float DmR, Da1R, DvR, Di1R, DaD, Da2D, DoD, Dl2D, DeD;
	void Start () {
     v = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The test is exact float equality. For example, a position of (2, 3, 0) casts from (2, 3,
		// -1).
		if (this.transform.position.z == -1f)
		{
			 v = new Vector3 (transform.position.x ,transform.position.y , transform.position.z );
		}
		else
		{
			v = new Vector3 (transform.position.x ,transform.position.y , -1 );
		}
		// Names must match exactly. If two objects share a name, the one whose Update runs last in
		// the frame leaves its values.
		if (this.transform.name == "m")
		{
			RaycastHit hit; 
		
			if (Physics.Raycast ( v ,Vector3.right ,out hit ))
			{
				HmR = hit ; 
				DmR = hit.distance ;
				// Draws a one-unit line in the Scene view, not a line to the hit point.
				Debug.DrawRay(v,  Vector3.right, Color.red);
			
			}
			else
			{
				DmR = Mathf.Infinity;
			}
			// Set whether or not the ray hit.
			MmR = this.transform ; 
		} 
		if (this.transform.name == "a1")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.right ,out hit ))
			{
				Ha1R = hit ; 
				Da1R = hit.distance ;
				Debug.DrawRay(v,  Vector3.right, Color.red);
				
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = this.transform ; 
		}
		if (this.transform.name == "v")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.right ,out hit ))
			{
				HvR = hit ; 
				DvR = hit.distance ;
				Debug.DrawRay(v,  Vector3.right, Color.red);
				
			}
			else
			{
				DvR = Mathf.Infinity;
			}
			MvR = this.transform ; 
		}
		if (this.transform.name == "i1")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.right ,out hit ))
			{
				Hi1R = hit ; 
				Di1R = hit.distance ;
				Debug.DrawRay(v,  Vector3.right, Color.red);
				
			}
			else
			{
				Di1R = Mathf.Infinity;
			}
			Mi1R = this.transform ; 
		}
		if (this.transform.name == "l2")
		{
			RaycastHit hit; 
			
			// From here on, the five names cast downward instead of to the right.
			if (Physics.Raycast ( v ,Vector3.down ,out hit ))
			{
				Hl2D = hit ; 
				Dl2D = hit.distance ;
				Debug.DrawRay(v,  Vector3.down , Color.red);
				
			}
			else
			{
				Dl2D = Mathf.Infinity;
			}
			Ml2D = this.transform ; 
		}if (this.transform.name == "a")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.down ,out hit ))
			{
				HaD = hit ; 
				DaD = hit.distance ;
				Debug.DrawRay(v,  Vector3.down , Color.red);
				
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			MaD = this.transform ; 
		}
		if (this.transform.name == "o")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.down ,out hit ))
			{
				HoD = hit ; 
				DoD = hit.distance ;
				Debug.DrawRay(v,  Vector3.down , Color.red);
				
			}
			else
			{
				DoD = Mathf.Infinity;
			}
			MoD = this.transform ; 
		}
		if (this.transform.name == "a2")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.down ,out hit ))
			{
				Ha2D = hit ; 
				Da2D = hit.distance ;
				Debug.DrawRay(v,  Vector3.down , Color.red);
				
			}
			else
			{
				Da2D = Mathf.Infinity;
			}
			Ma2D = this.transform ; 
		}
		if (this.transform.name == "e")
		{
			RaycastHit hit; 
			
			if (Physics.Raycast ( v ,Vector3.down ,out hit ))
			{
				HeD = hit ; 
				DeD = hit.distance ;
				Debug.DrawRay(v,  Vector3.down , Color.red);
				
			}
			else
			{
				DeD = Mathf.Infinity;
			}
			MeD = this.transform ; 
		}
	
	}
}

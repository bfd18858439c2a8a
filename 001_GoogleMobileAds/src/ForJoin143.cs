/*
 * Casts physics rays from each object carrying this component and publishes the results in static
 * fields that any other code can read. Each frame Update builds a ray origin from the object's x
 * and y with z set to -1, then picks branches by the object's name. Fields suffixed R hold casts
 * along +x and fields suffixed D hold casts along -y, and an object named "r" fills both. Each
 * branch stores the hit, its distance and the object's transform under that name. Two objects with
 * the same name overwrite each other, and the later Update in a frame wins.
 */
using UnityEngine;

public class ForJoin143 : MonoBehaviour 
{
	/// <summary>
	/// Set each frame to the transform whose name matched the branch, so readers know which object
	/// produced the paired hit and distance. It stays null until such an object has run Update.
	/// </summary>
	public static Transform MrR;
	public static Transform Mc1R;
	public static Transform Mo1R;
	public static Transform MyR;
	public static Transform Mt2R;
	public static Transform Ma1R;
	public static Transform Mt3R;
	public static Transform MuR;
	public static Transform Ms3R;
	public static Transform Mr2R;
	public static Transform Mc2R;
	public static Transform MrD;
	public static Transform Me2D;
	public static Transform Mr1D;
	public static Transform MhD;
	public static Transform Ms2D;
	
	/// <summary>
	/// Ray origin for the current frame. Update rebuilds it before any cast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// On a frame where the ray hits nothing, the hit fields keep their last values and the
	/// distances become infinite. The matching transform field is refreshed every frame.
	/// </summary>
	public static RaycastHit HrR;								
	public static RaycastHit Hc1R;								
	public static RaycastHit Ho1R;								
	public static RaycastHit HyR;	
	public static RaycastHit Ht2R;	
	public static RaycastHit Ha1R;	
	public static RaycastHit Ht3R;	
	public static RaycastHit HuR;
	public static RaycastHit Hs3R;
	public static RaycastHit Hr2R;
	public static RaycastHit Hc2R;
	public static RaycastHit HrD;
	public static RaycastHit He2D;
	public static RaycastHit Hr1D;
	public static RaycastHit HhD;	
	public static RaycastHit Hs2D;						
	/// <summary>
	/// Distance from the ray origin to the hit point, or Mathf.Infinity on a miss, so a comparison
	/// against any finite threshold treats a miss as too far.
	/// </summary>
	public static float DrR;
	public static float Dc1R;
	public static float Do1R;
	public static float DyR;
	public static float Dt2R;
	public static float Da1R;
	public static float Dt3R;
	public static float DuR;
	public static float Ds3R;
	public static float Dr2R;
	public static float Dc2R;
	public static float DrD;
	public static float De2D;
	public static float Dr1D;
	public static float DhD;	
	public static float Ds2D;
	
	void Start()
	{
		// Update overwrites v before it is used, so this value only stands until the first frame.
		v = transform.position;
	}
	void Update()
	{
		// Both branches give (x, y, -1). An object at (3, 2, 0) casts from (3, 2, -1), and one
		// already at z = -1 casts from its own position, so all rays lie in one plane whatever the
		// object's depth.
		if(transform.position.z == -1f)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1f);		
		}
		// Names are compared exactly and case-sensitively. An object whose name matches no branch
		// writes nothing.
		if(transform.name == "r")  
		{
			RaycastHit hit;
			// No maximum distance is passed, so the ray is unbounded, uses the default layer mask,
			// and reports the first collider along +x.
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				HrR = hit;
				DrR = hit.distance;
				// Draws a one-unit segment in the Scene view only on a hit. It shows direction,
				// not the hit distance.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			// Assigned on hit and miss alike, so the transform is current even when the distance
			// is infinite.
			MrR = transform;
		}					
		if(transform.name == "c1")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Hc1R = hit;
				Dc1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dc1R = Mathf.Infinity;
			}
			Mc1R = transform;
		}					
		if(transform.name == "o1")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}					
		if(transform.name == "y")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				HyR = hit;
				DyR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DyR = Mathf.Infinity;
			}
			MyR = transform;
		}					
		if(transform.name == "t2")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Ht2R = hit;
				Dt2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dt2R = Mathf.Infinity;
			}
			Mt2R = transform;
		}					
		if(transform.name == "a1")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}					
		if(transform.name == "t3")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Ht3R = hit;
				Dt3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dt3R = Mathf.Infinity;
			}
			Mt3R = transform;
		}					
		if(transform.name == "u")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = transform;
		}					
		if(transform.name == "s3")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Hs3R = hit;
				Ds3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Ds3R = Mathf.Infinity;
			}
			Ms3R = transform;
		}					
		if(transform.name == "r2")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Hr2R = hit;
				Dr2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dr2R = Mathf.Infinity;
			}
			Mr2R = transform;
		}					
		if(transform.name == "c2")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit))
			{
				Hc2R = hit;
				Dc2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dc2R = Mathf.Infinity;
			}
			Mc2R = transform;
		}							
		// A second block for "r": the same object also casts downward, so it fills both the R and
		// D fields each frame.
		if(transform.name == "r")  
		{
			RaycastHit hit;
			// World -y. The object's rotation has no effect on either cast direction.
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				HrD = hit;
				DrD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}					
		if(transform.name == "e2")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				He2D = hit;
				De2D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				De2D = Mathf.Infinity;
			}
			Me2D = transform;
		}					
		if(transform.name == "h")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}					
		if(transform.name == "r1")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				Hr1D = hit;
				Dr1D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}					
		if(transform.name == "s2")  
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit))
			{
				Hs2D = hit;
				Ds2D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Ds2D = Mathf.Infinity;
			}
			// Scripts reading these fields in the same frame may see this frame's or the previous
			// frame's values, depending on which Update runs first.
			Ms2D = transform;
		}					
	}
}

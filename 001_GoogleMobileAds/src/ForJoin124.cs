/*
 * Publishes, through static fields that other scripts can read, what lies to the right of or below
 * each object carrying this component. Each frame, Update builds a ray origin from the object's
 * position with z pinned to -1. It then picks branches only by transform.name: one group of names
 * casts along +x and another along -y, and the names "n" and "e2" appear in both groups, so they
 * cast both ways. Each branch fills a shared triple of slots: the last hit, its distance (infinity
 * on a miss) and the transform that cast. Every instance writes into the same static set.
 */
using UnityEngine;

public class ForJoin124 : MonoBehaviour {
	/// <summary>
	/// There is one Transform slot per name and direction. R slots belong to the rightward casts
	/// and D slots to the downward ones, and each is set by its branch whether or not the ray hits.
	/// </summary>
	public static Transform Mi3R;
	public static Transform MoR;
	public static Transform MnR;
	public static Transform Me2R;
	public static Transform MtR;
	public static Transform Mn1R;
	public static Transform Mt2R;
	
	public static Transform Mo1D;
	public static Transform MiD;
	public static Transform MnD;
	public static Transform Me2D;
	public static Transform Me3D;
	public static Transform Ma2D;
	public static Transform Mr1D;
	public static Transform MuD;
	public static Transform Mn2D;
	public static Transform Mt1D;
	public static Transform Ma4D;

	/// <summary>
	/// Ray origin, rebuilt from the current position at the start of every Update before any cast
	/// uses it.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Last successful hit per slot. Until the first hit it holds the default struct, so readers
	/// cannot rely on it to tell a miss from a stale hit; the matching distance field shows which.
	/// </summary>
	public static RaycastHit Hi3R;
	public static RaycastHit HoR;
	public static RaycastHit HnR;
	public static RaycastHit He2R;
	public static RaycastHit HtR;
	public static RaycastHit Hn1R;
	public static RaycastHit Ht2R;
	
	public static RaycastHit Ho1D;
	public static RaycastHit HiD;
	public static RaycastHit HnD;
	public static RaycastHit He2D;
	public static RaycastHit He3D;
	public static RaycastHit Ha2D;
	public static RaycastHit Hr1D;
	public static RaycastHit HuD;
	public static RaycastHit Hn2D;
	public static RaycastHit Ht1D;
	public static RaycastHit Ha4D;
	
	
	/// <summary>
	/// Distances start at 0 until the first Update runs, so a script reading earlier sees 0, not
	/// infinity. After that, each holds either the hit distance or Mathf.Infinity.
	/// </summary>
	public static float Di3R;
	public static float DoR;
	public static float DnR;
	public static float De2R;
	public static float DtR;
	public static float Dn1R;
	public static float Dt2R;
	
	public static float Do1D;
	public static float DiD;
	public static float DnD;
	public static float De2D;
	public static float De3D;
	public static float Da2D;
	public static float Dr1D;
	public static float DuD;
	public static float Dn2D;
	public static float Dt1D;
	public static float Da4D;
	
	// Use this for initialization
	void Start () {
		v=transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {

		// Both branches give the same x and y with z equal to -1. For example, an object at (3, 2,
		// 5) casts from (3, 2, -1). Exact float equality only decides whether z is copied or
		// replaced, not the resulting vector.
		if (transform.position.z == -1f)
		{
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x,transform.position.y,-1f);
		}
		
		
		// These are separate ifs, not else-ifs, so a name that matches two branches runs both in
		// the same frame.
		if (transform.name == "i3")
		{
			RaycastHit hit;
			// With no length given, the ray is unbounded. On a miss the hit slot keeps the last
			// successful value, or its default if nothing was ever hit, and the distance becomes
			// infinite. The transform slot below is set either way.
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				Hi3R = hit;
				Di3R = hit.distance;
				
				// Draws a one-unit segment, visible only in the Scene view, not a line of the full
				// length to the hit point.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform;
			
		}
		if (transform.name == "o")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				HoR = hit;
				DoR = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR = transform;
			
		}
		
		// The name "n" also matches a downward branch further on, so this object fills both MnR
		// and MnD each frame.
		if (transform.name == "n")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				HnR = hit;
				DnR = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			MnR = transform;
			
		}
		
		// "e2" likewise appears in both groups and sets He2R and He2D in one Update.
		if (transform.name == "e2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				He2R = hit;
				De2R = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
			
		}
		
		if (transform.name == "t")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				HtR = hit;
				DtR = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DtR = Mathf.Infinity;
			}
			MtR = transform;
			
		}
		
		if (transform.name == "n1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				Hn1R = hit;
				Dn1R = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
			
		}
		if (transform.name == "t2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit))
			{
				Ht2R = hit;
				Dt2R = hit.distance;
				
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dt2R = Mathf.Infinity;
			}
			Mt2R = transform;
			
		}
		//za downa
		if (transform.name == "o1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				Ho1D = hit;
				Do1D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
			
		}
		
		if (transform.name == "i")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				HiD = hit;
				DiD = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			MiD = transform;
			
		}
		
		// Second branch for "n". It reuses the same origin v, so its right and down results come
		// from the same point in the same frame.
		if (transform.name == "n")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				HnD = hit;
				DnD = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DnD = Mathf.Infinity;
			}
			MnD = transform;
			
		}
		
		if (transform.name == "e2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				He2D = hit;
				De2D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				De2D = Mathf.Infinity;
			}
			Me2D = transform;
			
		}
		
		if (transform.name == "e3")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				He3D = hit;
				De3D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
			
		}
		
		if (transform.name == "a2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				Ha2D = hit;
				Da2D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Da2D = Mathf.Infinity;
			}
			Ma2D = transform;
			
		}
		
		if (transform.name == "r1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				Hr1D = hit;
				Dr1D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
			
		}
		
		if (transform.name == "u")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				HuD = hit;
				DuD = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DuD = Mathf.Infinity;
			}
			MuD = transform;
			
		}
		
		if (transform.name == "n2")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				Hn2D = hit;
				Dn2D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dn2D = Mathf.Infinity;
			}
			Mn2D = transform;
			
		}
		
		if (transform.name == "t1")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				Ht1D = hit;
				Dt1D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform;
			
		}
		
		// If several active objects share a name, each one's Update overwrites these slots, and
		// the values left are from whichever ran last that frame.
		if (transform.name == "a4")
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit))
			{
				Ha4D = hit;
				Da4D = hit.distance;
				
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Da4D = Mathf.Infinity;
			}
			Ma4D = transform;
			
		}
	
	}
}

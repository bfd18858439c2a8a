/*
 * Each frame, every object carrying this component casts one ray from its own x and y at depth -1,
 * either rightward or downward depending on its object name. It publishes the result in static
 * fields shared by all instances. Eleven names cast right and six cast down, and an object whose
 * name matches none of them casts nothing. Each name owns one hit, one distance and one transform
 * slot, so if two objects share a name, whichever updates later in the frame overwrites the other.
 * The statics are never reset here.
 */
using UnityEngine;

public class ForJoin61 : MonoBehaviour {
    
	/// <summary>
	/// Set to the casting object's transform on every frame it runs, whether or not its ray hit;
	/// null until an object with the matching name has updated once.
	/// </summary>
	public static Transform MtR, MnR, Mi2R, Mo2R, Mi3R, MpR;
	public static Transform Mc5R, Me4R, Mm3R, Ml4R, Mt3R;
	public static Transform Mc3D, Ml2D, Ma5D, McD, MlD, Mc4D;
	
	/// <summary>
	/// Ray origin, rebuilt at the start of each Update before any cast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit is written only when the ray hits something, so after a miss it keeps the last hit's
	/// value rather than being cleared; the distance becomes infinite.
	/// </summary>
	public static RaycastHit HtR, HnR, Hi2R, Ho2R, Hi3R, HpR;
	public static RaycastHit Hc5R, He4R, Hm3R, Hl4R, Ht3R;
	public static RaycastHit Hc3D, Hl2D, Ha5D, HcD, HlD, Hc4D;
	/// <summary>
	/// Distance from the ray origin to the hit point, or Mathf.Infinity after a miss; holds the
	/// float default 0 until the matching object first updates.
	/// </summary>
	public static float DtR, DnR, Di2R, Do2R, Di3R, DpR;
	public static float Dc5R, De4R, Dm3R, Dl4R, Dt3R;
	public static float Dc3D, Dl2D, Da5D, DcD, DlD, Dc4D;
	
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	void Update() {
		// Both branches give the same origin, with x and y following the object and z pinned to
		// -1: an object at (3, 2, 0) casts from (3, 2, -1), and one already at z -1 casts from its
		// own position.
		if (transform.position.z == -1)
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		else
			v = new Vector3(transform.position.x, transform.position.y, -1);
		
		// Names are compared exactly and case-sensitively, so at most one block matches a given
		// object per frame.
		if (transform.name == "t") 
		{
			RaycastHit hit;
			// No maximum distance or layer mask is passed, so the default layers apply, the range
			// is unlimited and only the nearest hit is reported.
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HtR = hit;
				DtR = hit.distance;
				// The drawn line is one unit long, the length of the direction vector, not the
				// distance to the hit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				// After a miss, any check of the form distance < limit comes out false.
				DtR = Mathf.Infinity;
			}
			// The transform is recorded after the cast in both outcomes, so a slot's transform can
			// be current while its hit is stale from an earlier frame.
			MtR = transform;
		}
		
		if (transform.name == "n") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HnR = hit;
				DnR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}
		
		if (transform.name == "i2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hi2R = hit;
				Di2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di2R = Mathf.Infinity;
			}
			Mi2R = transform;
		}
		
		if (transform.name == "o2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ho2R = hit;
				Do2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Do2R = Mathf.Infinity;
			}
			Mo2R = transform;
		}
		
		if (transform.name == "i3") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hi3R = hit;
				Di3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform;
		}
		
		if (transform.name == "p") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DpR = Mathf.Infinity;
			}
			MpR = transform;
		}
		
		if (transform.name == "c5") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hc5R = hit;
				Dc5R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dc5R = Mathf.Infinity;
			}
			Mc5R = transform;
		}
		
		if (transform.name == "e4") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				He4R = hit;
				De4R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De4R = Mathf.Infinity;
			}
			Me4R = transform;
		}
		
		if (transform.name == "m3") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hm3R = hit;
				Dm3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dm3R = Mathf.Infinity;
			}
			Mm3R = transform;
		}
		
		if (transform.name == "l4") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hl4R = hit;
				Dl4R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dl4R = Mathf.Infinity;
			}
			Ml4R = transform;
		}

		if (transform.name == "t3") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ht3R = hit;
				Dt3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt3R = Mathf.Infinity;
			}
			Mt3R = transform;
		}
		
		if (transform.name == "c3") 
		{
			RaycastHit hit;
			// The six blocks from here cast along Vector3.down, toward negative y, with the same
			// hit, miss and transform handling as the rightward ones.
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hc3D = hit;
				Dc3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dc3D = Mathf.Infinity;
			}
			Mc3D = transform;
		}
		
		if (transform.name == "l2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hl2D = hit;
				Dl2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dl2D = Mathf.Infinity;
			}
			Ml2D = transform;
		}
		
		if (transform.name == "a5") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Ha5D = hit;
				Da5D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Da5D = Mathf.Infinity;
			}
			Ma5D = transform;
		}
		
		if (transform.name == "c") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HcD = hit;
				DcD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DcD = Mathf.Infinity;
			}
			McD = transform;
		}

		if (transform.name == "l") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		
		if (transform.name == "c4") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hc4D = hit;
				Dc4D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dc4D = Mathf.Infinity;
			}
			// Recorded on hit or miss alike, like every other slot's transform.
			Mc4D = transform;
		}
		
	}
	
}

/*
 * Each instance casts one ray per frame from its own position, with z moved to -1, and its
 * GameObject name picks the ray. Six names cast to the right and six cast downward, and any other
 * name casts nothing. Results go into static fields shared by every instance, so other code can
 * read each named object's latest hit, distance and transform without holding a reference to it.
 */
using UnityEngine;

public class ForJoin41 : MonoBehaviour
{
	/// <summary>
	/// Transform of the object whose name matches the field's suffix, set on every Update of that
	/// object whether or not its ray hits, and null until then. Fields ending in R come from
	/// rightward casts, those ending in D from downward ones.
	/// </summary>
	public static Transform MjR, Ma1R, Mp1R, MiR, Mo1R, Ml2R;
	public static Transform MsD, MfD, MvD, Me2D, Mi1D, Mp3D;
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit is written only when the ray strikes a collider; on a miss it keeps the previous
	/// frame's value and the distance becomes infinite.
	/// </summary>
	public static RaycastHit HjR, Ha1R, Hp1R, HiR, Ho1R, Hl2R;
	public static RaycastHit HsD, HfD, HvD, He2D, Hi1D, Hp3D;
	/// <summary>
	/// Distance to the hit, or Mathf.Infinity on a miss, so a "nearer than" comparison fails on a
	/// miss without a separate check; it is 0 before the object's first Update.
	/// </summary>
	public static float DjR, Da1R, Dp1R, DiR, Do1R, Dl2R;
	public static float DsD, DfD, DvD, De2D, Di1D, Dp3D;

	void Start()
	{
		v = transform.position;
	}

	void Update () 
	{
		// Both branches give an origin with z = -1; for example, a position of (3, 2, 0) casts
		// from (3, 2, -1).
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} 
		else 
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		if (transform.name == "j") 
		{
			RaycastHit hit;
			// With no distance or layer mask given, the ray is unbounded and tests the default
			// layers.
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HjR = hit;
				DjR = hit.distance;
				// Draws only a one-unit segment in the Scene view, not a line to the hit point.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DjR = Mathf.Infinity;
			}
			MjR = transform;
		}
		if (transform.name == "a1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "p1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Hp1R = hit;
				Dp1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dp1R = Mathf.Infinity;
			}
			Mp1R = transform;
		}
		if (transform.name == "i") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HiR = hit;
				DiR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if (transform.name == "o1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		if (transform.name == "l2") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				Hl2R = hit;
				Dl2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dl2R = Mathf.Infinity;
			}
			Ml2R = transform;
		}

		// From here on, casts go downward and fill the D fields.
		if (transform.name == "s") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HsD = hit;
				DsD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DsD = Mathf.Infinity;
			}
			MsD = transform;
		}
		if (transform.name == "f") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HfD = hit;
				DfD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DfD = Mathf.Infinity;
			}
			MfD = transform;
		}
		if (transform.name == "v") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				HvD = hit;
				DvD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DvD = Mathf.Infinity;
			}
			MvD = transform;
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
		if (transform.name == "i1") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Hi1D = hit;
				Di1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}
		if (transform.name == "p3") 
		{
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) 
			{
				Hp3D = hit;
				Dp3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				// Logs the name of the struck collider on every frame that p3's ray hits.
				print (Hp3D.collider.name);
			}
			else
			{
				Dp3D = Mathf.Infinity;
			}
			Mp3D = transform;
		}
	}
}

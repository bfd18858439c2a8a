/*
 * Each instance casts one or two rays every frame, chosen by its GameObject name, and publishes
 * the results in static fields for other scripts to read. The rays start at the object's x and y
 * with z set to -1. Nine names cast a ray to the right (fields ending in R) and eight cast a ray
 * downward (fields ending in D). "r3" is in both groups. For each ray the code stores the hit, its
 * distance and the casting object's transform. The fields are static, so if two objects share a
 * name, the one whose Update runs last in a frame decides what readers see.
 */
using UnityEngine;

public class ForJoin74 : MonoBehaviour
{

	/// <summary>
	/// The transform fields are set on every frame the matching object updates, whether its ray
	/// hits or not. They stay null until that object's first Update.
	/// </summary>
	public static Transform MrR;
	public static Transform MsR;
	public static Transform Mc2R;
	public static Transform Mi2R;
	public static Transform Mr3R;
	public static Transform Mp2R;
	public static Transform MuR;
	public static Transform Ms4R;
	public static Transform Mt5R;

	public static Transform MiD;
	public static Transform MmD;
	public static Transform Mt3D;
	public static Transform Mr3D;
	public static Transform MhD;
	public static Transform MoD;
	public static Transform Mt2D;
	public static Transform Mo2D;

	/// <summary>
	/// Ray origin, rebuilt at the start of every Update.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// A hit field changes only on a frame whose ray hits. After a miss it still holds the previous
	/// hit, so read the matching distance field before trusting it.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HsR;
	public static RaycastHit Hc2R;
	public static RaycastHit Hi2R;
	public static RaycastHit Hr3R;
	public static RaycastHit Hp2R;
	public static RaycastHit HuR;
	public static RaycastHit Hs4R;
	public static RaycastHit Ht5R;
	
	public static RaycastHit HiD;
	public static RaycastHit HmD;
	public static RaycastHit Ht3D;
	public static RaycastHit Hr3D;
	public static RaycastHit HhD;
	public static RaycastHit HoD;
	public static RaycastHit Ht2D;
	public static RaycastHit Ho2D;
	
	/// <summary>
	/// Each distance is measured from the ray origin, not from the object's own position, because z
	/// is replaced by -1. On a miss the value is Mathf.Infinity, so any "distance &lt; limit" test
	/// is false.
	/// </summary>
	public static float DrR;
	public static float DsR;
	public static float Dc2R;
	public static float Di2R;
	public static float Dr3R;
	public static float Dp2R;
	public static float DuR;
	public static float Ds4R;
	public static float Dt5R;
	
	public static float DiD;
	public static float DmD;
	public static float Dt3D;
	public static float Dr3D;
	public static float DhD;
	public static float DoD;
	public static float Dt2D;
	public static float Do2D;


	// Use this for initialization
	void Start ()
	{
		// Update overwrites this before it is first read, so the Start value is never used by a
		// ray.
		v = transform.position;
	}

	void Update ()
	{
		// Both branches produce the same origin: x and y unchanged and z set to -1. For example, a
		// position of (2, 3, 0) gives the origin (2, 3, -1).
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		RaycastHit hit;
		// The name checks are separate ifs rather than else-ifs, so one object can run more than
		// one block. A name that matches no block changes no static field.
		if (name == "r")
		{
			// The ray has no length limit and uses the default layer mask. Physics.Raycast does
			// not report a collider that contains the origin. DrawRay shows only a line one unit
			// long in the Scene view, whatever the hit distance.
			if (Physics.Raycast(v,Vector3.right,out hit))
			{
				// If nothing is hit, the hit keeps its value from the last frame that did hit and
				// the distance becomes infinite.
				HrR = hit;
				DrR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			
			MrR = transform;
		}

		RaycastHit hit2;
		if (name == "s")
		{
			if (Physics.Raycast(v,Vector3.right,out hit2))
			{
				HsR = hit2;
				DsR = hit2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DsR = Mathf.Infinity;
			}
			
			MsR = transform;
		}

		RaycastHit hit3;
		if (name == "c2")
		{
			if (Physics.Raycast(v,Vector3.right,out hit3))
			{
				Hc2R = hit3;
				Dc2R = hit3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dc2R = Mathf.Infinity;
			}
			
			Mc2R = transform;
		}

		RaycastHit hit4;
		if (name == "i2")
		{
			if (Physics.Raycast(v,Vector3.right,out hit4))
			{
				Hi2R = hit4;
				Di2R = hit4.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di2R = Mathf.Infinity;
			}
			
			Mi2R = transform;
		}

		RaycastHit hit5;
		// "r3" matches this block and the downward block further on, so it fills both Dr3R and
		// Dr3D every frame.
		if (name == "r3")
		{
			if (Physics.Raycast(v,Vector3.right,out hit5))
			{
				Hr3R = hit5;
				Dr3R = hit5.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dr3R = Mathf.Infinity;
			}
			Mr3R = transform;
		}

		RaycastHit hit6;
		if (name == "p2")
		{
			if (Physics.Raycast(v,Vector3.right,out hit6))
			{
				Hp2R = hit6;
				Dp2R = hit6.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dp2R = Mathf.Infinity;
			}
			Mp2R = transform;
		}

		RaycastHit hit7;
		if (name == "u")
		{
			if (Physics.Raycast(v,Vector3.right,out hit7))
			{
				HuR = hit7;
				DuR = hit7.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = transform;
		}

		RaycastHit hit8;
		if (name == "t5")
		{
			if (Physics.Raycast(v,Vector3.right,out hit8))
			{
				Ht5R = hit8;
				Dt5R = hit8.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt5R = Mathf.Infinity;
			}
			Mt5R = transform;
		}

		RaycastHit hit9;
		if (name == "s4")
		{
			if (Physics.Raycast(v,Vector3.right,out hit9))
			{
				Hs4R = hit9;
				Ds4R = hit9.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Ds4R = Mathf.Infinity;
			}
			Ms4R = transform;
		}

		RaycastHit hitD;
		if (name == "i")
		{
			// The downward rays work like the rightward ones and have the same rules for misses.
			if (Physics.Raycast(v,Vector3.down,out hitD))
			{
				HiD = hitD;
				DiD = hitD.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			
			MiD = transform;
		}

		RaycastHit hitD2;
		if (name == "m")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD2))
			{
				HmD = hitD2;
				DmD = hitD2.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DmD = Mathf.Infinity;
			}
			
			MmD = transform;
		}

		RaycastHit hitD3;
		if (name == "t3")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD3))
			{
				Ht3D = hitD3;
				Dt3D = hitD3.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dt3D = Mathf.Infinity;
			}
			
			Mt3D = transform;
		}

		RaycastHit hitD4;
		// This is the second "r3" match. It reuses the same origin v, so both of its rays start at
		// the same point.
		if (name == "r3")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD4))
			{
				Hr3D = hitD4;
				Dr3D = hitD4.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dr3D = Mathf.Infinity;
			}
			
			Mr3D = transform;
		}

		RaycastHit hitD5;
		if (name == "h")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD5))
			{
				HhD = hitD5;
				DhD = hitD5.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DhD = Mathf.Infinity;
			}
			
			MhD = transform;
		}

		RaycastHit hitD6;
		if (name == "o")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD6))
			{
				HoD = hitD6;
				DoD = hitD6.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DoD = Mathf.Infinity;
			}
			
			MoD = transform;
		}

		RaycastHit hitD7;
		if (name == "t2")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD7))
			{
				Ht2D = hitD7;
				Dt2D = hitD7.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dt2D = Mathf.Infinity;
			}
			
			Mt2D = transform;
		}

		RaycastHit hitD8;
		if (name == "o2")
		{
			if (Physics.Raycast(v,Vector3.down,out hitD8))
			{
				Ho2D = hitD8;
				Do2D = hitD8.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Do2D = Mathf.Infinity;
			}
			
			Mo2D = transform;
		}
	}

}

/*
 * Each frame, casts one or two physics rays from this object's position, with z forced to -1, and
 * publishes the results in static fields chosen by the object's name. Objects named r, s1, o1, s2,
 * u or i4 cast to the right, and objects named i, a, i3, f, w, o, n2 or u cast downward, so "u"
 * casts both ways. Each matching branch writes a hit slot and a distance slot, which is infinite
 * on a miss, and stores the object's transform. The fields are static, so all instances share one
 * set: two objects with the same name overwrite each other, and the last Update to run in a frame
 * wins. Until a name's branch first runs, its distance reads zero and its transform is null.
 */
using UnityEngine;

public class ForJoin150 : MonoBehaviour {
	/// <summary>
	/// Fields ending in R are filled by the rightward casts and those ending in D by the downward
	/// casts, each by the branch for the matching name.
	/// </summary>
	public static Transform MrR;
	public static Transform Ms1R;
	public static Transform Mo1R;
	public static Transform Ms2R;
	public static Transform MuR;
	public static Transform Mi4R;
	public static Transform MiD;
	public static Transform MaD;
	public static Transform Mi3D;
	public static Transform MfD;
	public static Transform MwD;
	public static Transform MoD;
	public static Transform Mn2D;
	public static Transform MuD;
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update, so the value set in Start is never used
	/// for a cast.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// The hit slots are overwritten only when the ray hits. After a miss they still hold the last
	/// hit, while the distance slots become infinite.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit Hs1R;
	public static RaycastHit Ho1R;
	public static RaycastHit Hs2R;
	public static RaycastHit HuR;
	public static RaycastHit Hi4R;
	public static RaycastHit HiD;
	public static RaycastHit HaD;
	public static RaycastHit Hi3D;
	public static RaycastHit HfD;
	public static RaycastHit HwD;
	public static RaycastHit HoD;
	public static RaycastHit Hn2D;
	public static RaycastHit HuD;

	/// <summary>
	/// Hit.distance after a hit and Mathf.Infinity after a miss, so any "closer than x" test on
	/// these is false after a miss.
	/// </summary>
	public static float DrR;
	public static float Ds1R;
	public static float Do1R;
	public static float Ds2R;
	public static float DuR;
	public static float Di4R;
	public static float DiD;
	public static float DaD;
	public static float Di3D;
	public static float DfD;
	public static float DwD;
	public static float DoD;
	public static float Dn2D;
	public static float DuD;


	// Use this for initialization
	void Start () 
	{
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both branches give the same origin, with z equal to -1: position (3, 2, 0.5) gives (3,
		// 2, -1), and (3, 2, -1) is kept as is.
		if(transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		
		else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		// The name must match exactly, case included. An object whose name matches no branch casts
		// nothing and writes no field.
		if(transform.name == "r")
		{
			RaycastHit Hit;
			
			// With no maximum distance or layer mask, the ray has unlimited length and tests the
			// default raycast layers.
			if(Physics.Raycast(v, Vector3.right, out Hit))
			{
				HrR = Hit;
				DrR = Hit.distance;
				// Draws a line of length one in the ray's direction, not up to the hit point, and
				// only when the ray hits.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			
			// Stored after a miss as well, so the transform slot is set even when the distance
			// slot is infinite.
			MrR = transform;
		}

		if(transform.name == "s1")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.right, out Hit))
			{
				Hs1R = Hit;
				Ds1R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Ds1R = Mathf.Infinity;
			}
			
			Ms1R = transform;
		}

		if(transform.name == "o1")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.right, out Hit))
			{
				Ho1R = Hit;
				Do1R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Do1R = Mathf.Infinity;
			}
			
			Mo1R = transform;
		}

		if(transform.name == "s2")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.right, out Hit))
			{
				Hs2R = Hit;
				Ds2R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Ds2R = Mathf.Infinity;
			}
			
			Ms2R = transform;
		}

		// "u" also matches the downward branch near the end, so this object casts twice per frame
		// and fills both MuR and MuD.
		if(transform.name == "u")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.right, out Hit))
			{
				HuR = Hit;
				DuR = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			
			MuR = transform;
		}

		if(transform.name == "i4")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.right, out Hit))
			{
				Hi4R = Hit;
				Di4R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di4R = Mathf.Infinity;
			}
			
			Mi4R = transform;
		}
		
		if(transform.name == "i")
		{
			RaycastHit Hit;
			
			// The downward branches mirror the rightward ones but use world-space Vector3.down,
			// ignoring the object's rotation.
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				HiD = Hit;
				DiD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			
			MiD = transform;
		}

		if(transform.name == "a")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				HaD = Hit;
				DaD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			
			MaD = transform;
		}

		if(transform.name == "i3")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				Hi3D = Hit;
				Di3D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Di3D = Mathf.Infinity;
			}
			
			Mi3D = transform;
		}

		if(transform.name == "f")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				HfD = Hit;
				DfD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DfD = Mathf.Infinity;
			}
			
			MfD = transform;
		}

		if(transform.name == "w")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				HwD = Hit;
				DwD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DwD = Mathf.Infinity;
			}
			
			MwD = transform;
		}

		if(transform.name == "o")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				HoD = Hit;
				DoD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DoD = Mathf.Infinity;
			}
			
			MoD = transform;
		}

		if(transform.name == "n2")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				Hn2D = Hit;
				Dn2D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dn2D = Mathf.Infinity;
			}
			
			Mn2D = transform;
		}

		if(transform.name == "u")
		{
			RaycastHit Hit;
			
			if(Physics.Raycast(v, Vector3.down, out Hit))
			{
				HuD = Hit;
				DuD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DuD = Mathf.Infinity;
			}
			
			MuD = transform;
		}
	}
}

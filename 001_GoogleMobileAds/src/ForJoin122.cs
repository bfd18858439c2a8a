/*
 * Every GameObject with this component casts a ray from its own position, moved to z = -1, and
 * publishes the result in static fields that other scripts can read. The object's name alone picks
 * the ray: thirteen names cast along +x, ten cast along -y, and "i" and "r" cast both ways. Each
 * matching cast stores the hit, its distance (Mathf.Infinity on a miss) and the caster's
 * Transform. Because the fields are static, objects sharing a name overwrite each other, and
 * whichever runs Update last in a frame wins.
 */
using UnityEngine;

public class ForJoin122 : MonoBehaviour
{

	/// <summary>
	/// Transforms of the objects that last ran each named cast; each stays null until an object
	/// with the matching name has run Update once.
	/// </summary>
	public static Transform MiR;
	public static Transform Me3R;
	public static Transform Mi1R;
	public static Transform Mw1R;
	public static Transform MoR;
	public static Transform MvR;
	public static Transform MrR;
	public static Transform MuR;
	public static Transform Ma1R;
	public static Transform MaR;
	public static Transform Mo3R;
	public static Transform Me12R;
	public static Transform Mi3R;
	public static Transform Ms2D;
	public static Transform Me6D;
	public static Transform Mn1D;
	public static Transform MiD;
	public static Transform Mt2D;
	public static Transform MrD;
	public static Transform Mw3D;
	public static Transform Mi2D;
	public static Transform Mo1D;
	public static Transform Mo2D;

	/// <summary>
	/// Ray origin for this instance; the first Update replaces the value set in Start before any
	/// cast reads it.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Last successful hit for each cast. A miss does not clear these, so an old hit can remain;
	/// check the matching distance field for Mathf.Infinity before reading one.
	/// </summary>
	public static RaycastHit HiR;
	public static RaycastHit He3R;
	public static RaycastHit Hi1R;
	public static RaycastHit Hw1R;
	public static RaycastHit HoR;
	public static RaycastHit HvR;
	public static RaycastHit HrR;
	public static RaycastHit HuR;
	public static RaycastHit Ha1R;
	public static RaycastHit HaR;
	public static RaycastHit Ho3R;
	public static RaycastHit He12R;
	public static RaycastHit Hi3R;
	public static RaycastHit Hs2D;
	public static RaycastHit He6D;
	public static RaycastHit Hn1D;
	public static RaycastHit HiD;
	public static RaycastHit Ht2D;
	public static RaycastHit HrD;
	public static RaycastHit Hw3D;
	public static RaycastHit Hi2D;
	public static RaycastHit Ho1D;
	public static RaycastHit Ho2D;

	/// <summary>
	/// Hit distance per cast, or Mathf.Infinity when the latest cast found nothing; the default 0
	/// stays until a matching object first runs Update.
	/// </summary>
	public static float DiR;
	public static float De3R;
	public static float Di1R;
	public static float Dw1R;
	public static float DoR;
	public static float DvR;
	public static float DrR;
	public static float DuR;
	public static float Da1R;
	public static float DaR;
	public static float Do3R;
	public static float De12R;
	public static float Di3R;
	public static float Ds2D;
	public static float De6D;
	public static float Dn1D;
	public static float DiD;
	public static float Dt2D;
	public static float DrD;
	public static float Dw3D;
	public static float Di2D;
	public static float Do1D;
	public static float Do2D;

	void Start()
	{
		v = transform.position;
	}

	void Update()
	{
		// Both branches give the same point with z forced to -1: (3, 2, 0) becomes (3, 2, -1), and
		// (3, 2, -1) is kept. Every ray therefore starts at the same depth wherever the object
		// sits on z.
		if (transform.position.z == -1f)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}

		// Name checks are exact, case-sensitive string comparisons made every frame; an object
		// whose name matches no block casts nothing and updates no field.
		if (transform.name == "i")
		{
			// With no maximum distance the ray has no length limit and tests the default raycast
			// layers; a collider that already contains the origin is not reported.
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				HiR = h;
				DiR = h.distance;
				// The drawn line is one unit long, because the direction vector has length 1, and
				// it is drawn only on a hit, for a single frame in the Scene view.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				// Only the distance changes on a miss; the Transform below is stored either way.
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}

		if (transform.name == "e3")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				He3R = h;
				De3R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De3R = Mathf.Infinity;
			}
			Me3R = transform;
		}

		if (transform.name == "i1")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				Hi1R = h;
				Di1R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di1R = Mathf.Infinity;
			}
			Mi1R = transform;
		}

		if (transform.name == "w1")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				Hw1R = h;
				Dw1R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dw1R = Mathf.Infinity;
			}
			Mw1R = transform;
		}

		if (transform.name == "o")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				HoR = h;
				DoR = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR = transform;
		}

		if (transform.name == "v")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				HvR = h;
				DvR = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		// Like "i", an object named "r" also runs a downward cast further below, filling HrD, DrD
		// and MrD in the same frame.
		if (transform.name == "r")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				HrR = h;
				DrR = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if (transform.name == "u")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				HuR = h;
				DuR = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = transform;
		}
		if (transform.name == "a1")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				Ha1R = h;
				Da1R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "a")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				HaR = h;
				DaR = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		if (transform.name == "o3")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				Ho3R = h;
				Do3R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Do3R = Mathf.Infinity;
			}
			Mo3R = transform;
		}
		if (transform.name == "e12")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				He12R = h;
				De12R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De12R = Mathf.Infinity;
			}
			Me12R = transform;
		}
		if (transform.name == "i3")
		{
			if (Physics.Raycast(v, Vector3.right, out RaycastHit h))
			{
				Hi3R = h;
				Di3R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform;
		}

		// From here the casts go along -y; the fields ending in D are filled only by these blocks.
		if (transform.name == "s2")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Hs2D = h;
				Ds2D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Ds2D = Mathf.Infinity;
			}
			Ms2D = transform;
		}
		if (transform.name == "e6")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				He6D = h;
				De6D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De6D = Mathf.Infinity;
			}
			Me6D = transform;
		}
		if (transform.name == "n1")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Hn1D = h;
				Dn1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}
		// An object named "i" reaches this block as well, so its rightward and downward casts
		// share the same origin v.
		if (transform.name == "i")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				HiD = h;
				DiD = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (transform.name == "t2")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Ht2D = h;
				Dt2D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dt2D = Mathf.Infinity;
			}
			Mt2D = transform;
		}
		if (transform.name == "r")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				HrD = h;
				DrD = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}
		if (transform.name == "w3")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Hw3D = h;
				Dw3D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dw3D = Mathf.Infinity;
			}
			Mw3D = transform;
		}
		if (transform.name == "o1")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Ho1D = h;
				Do1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		if (transform.name == "o2")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Ho2D = h;
				Do2D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
		// For objects with two casts, the rightward and downward results land in separate fields,
		// so neither overwrites the other.
		if (transform.name == "i2")
		{
			if (Physics.Raycast(v, Vector3.down, out RaycastHit h))
			{
				Hi2D = h;
				Di2D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}

	}
}

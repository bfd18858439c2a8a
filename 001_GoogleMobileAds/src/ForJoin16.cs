/*
 * Each frame, the object this script is on casts one ray from its position and stores the result
 * in static fields chosen by the object's name. Objects named u, n and l cast along +x, and
 * objects named a, f, y, i2, v1, t1 and l1 cast along -y. The fields are static, so every instance
 * writes to the same set, and other code can read them without holding a reference. If two objects
 * share a name, whichever ran Update last that frame sets the values.
 */
using Parse;
using System.Threading.Tasks;//Task
using UnityEngine;

public class ForJoin16 : MonoBehaviour {
	/// <summary>
	/// Each of these holds the last object with the matching name to run Update. It stays null
	/// until such an object exists.
	/// </summary>
	public static Transform MuR;
	public static Transform MnR;
	public static Transform MlR;
	public static Transform Mv1D;
	public static Transform MaD;
	public static Transform MfD;
	public static Transform MyD;
	public static Transform Mi2D;
	public static Transform Mt1D;
	public static Transform Ml1D;
	/// <summary>
	/// This is the ray origin: the object's x and y, with z pinned to -1.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// A hit is kept only when the ray strikes something; on a miss the previous frame's hit stays
	/// unchanged and the distance becomes infinite.
	/// </summary>
	public static RaycastHit HuR;
	public static RaycastHit HnR;
	public static RaycastHit HlR;
	public static RaycastHit Hv1D;
	public static RaycastHit HaD;
	public static RaycastHit HfD;
	public static RaycastHit HyD;
	public static RaycastHit Hi2D;
	public static RaycastHit Ht1D;
	public static RaycastHit Hl1D;
	/// <summary>
	/// Each distance is measured from the z = -1 origin, not from the object itself, and is
	/// Mathf.Infinity on a miss. Before the first Update it is 0.
	/// </summary>
	public static float DuR;
	public static float DnR;
	public static float DlR;
	public static float Dv1D;
	public static float DaD;
	public static float DfD;
	public static float DyD;
	public static float Di2D;
	public static float Dt1D;
	public static float Dl1D;
	void Start () {
	v = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Both branches give the same vector. For example, a position of (3, 2, -5) becomes (3, 2,
		// -1).
		if (transform.position.z == -1)
		{
			v = new Vector3(transform.position.x, transform.position.y,
				transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y,
				-1);
		}
		RaycastHit hit;
		// The name must match exactly, including case. Any other name casts no ray, and at most
		// one branch can match.
		if (transform.name == "u")
		{
			// With no maximum distance, the ray has unlimited length and uses the default layer
			// mask.
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HuR = hit;
				DuR = hit.distance;
				// The gizmo is only one unit long whatever the hit distance, and shows only in the
				// editor.
				Debug.DrawRay(v, Vector3.right,
					Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			// This is assigned on a miss as well as a hit.
			MuR = transform;
		}
		if (transform.name == "n")
		{
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HnR = hit;
				DnR = hit.distance;
				Debug.DrawRay(v, Vector3.right,
					Color.red);
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}
		if (transform.name == "l")
		{
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HlR = hit;
				DlR = hit.distance;
				Debug.DrawRay(v, Vector3.right,
					Color.red);
			}
			else
			{
				DlR = Mathf.Infinity;
			}
			MlR = transform;
		}
		if (transform.name == "a")
		{
			// Vector3.down is -y, so this measures the gap below the object.
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		if (transform.name == "f")
		{
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HfD = hit;
				DfD = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				DfD = Mathf.Infinity;
			}
			MfD = transform;
		}
		if (transform.name == "y")
		{
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HyD = hit;
				DyD = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				DyD = Mathf.Infinity;
			}
			MyD = transform;
		}
		if (transform.name == "i2")
		{
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hi2D = hit;
				Di2D = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if (transform.name == "v1")
		{
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hv1D = hit;
				Dv1D = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				Dv1D = Mathf.Infinity;
			}
			Mv1D = transform;
		}
		if (transform.name == "t1")
		{
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Ht1D = hit;
				Dt1D = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform;
		}
		if (transform.name == "l1")
		{
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hl1D = hit;
				Dl1D = hit.distance;
				Debug.DrawRay(v, Vector3.down,
					Color.red);
			}
			else
			{
				Dl1D = Mathf.Infinity;
			}
			// The l1 branch is the last one.
			Ml1D = transform;
		}
	}
}

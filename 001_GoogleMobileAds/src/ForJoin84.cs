/*
 * Each frame, the component casts one ray (two for an object named "h") from its object's
 * position, with z forced to -1, and publishes the hit, its distance and the object's transform
 * into static fields for other code to read. The object's name picks the direction and the field
 * set: fields ending in R come from rightward casts, those ending in D from downward ones. The
 * fields are static, so if several objects share a name, the one whose Update runs last in a frame
 * wins.
 */
using UnityEngine;

public class ForJoin84 : MonoBehaviour
{
	public static Transform Ma1R;

	public static Transform MdR;

	public static Transform MhR;

	public static Transform My1R;

	public static Transform MaD;

	public static Transform MtD;

	public static Transform MhD;

	public static Transform Mr1D;

	/// <summary>
	/// Ray origin, rebuilt from the current position at the start of every Update.
	/// </summary>
	private Vector3 v;

	public static RaycastHit Ha1R;

	public static RaycastHit HdR;

	public static RaycastHit HhR;

	public static RaycastHit Hy1R;

	public static RaycastHit HaD;

	public static RaycastHit HtD;

	public static RaycastHit HhD;

	public static RaycastHit Hr1D;

	/// <summary>
	/// Distances hold Mathf.Infinity after a frame in which the cast hit nothing, so a plain "less
	/// than" test against them treats a miss as farthest.
	/// </summary>
	public static float Da1R;

	public static float DdR;

	public static float DhR;

	public static float Dy1R;

	public static float DaD;

	public static float DtD;

	public static float DhD;

	public static float Dr1D;

	private void Start()
	{
		v = base.transform.position;
	}

	private void Update()
	{
		// Both branches keep x and y and give z of -1; a position of (2, 3, 0) yields the origin
		// (2, 3, -1).
		if (base.transform.position.z == -1f)
		{
			v = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		}
		else
		{
			v = new Vector3(base.transform.position.x, base.transform.position.y, -1f);
		}
		if (base.transform.name == "a1")
		{
			// A miss leaves the hit field holding the last hit from an earlier frame and sets the
			// distance to infinity, while the transform field below is still set every frame.
			if (Physics.Raycast(v, Vector3.right, out var hitInfo))
			{
				Ha1R = hitInfo;
				Da1R = hitInfo.distance;
				// The drawn ray has unit length, since its length comes from the direction vector,
				// not from the hit distance.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = base.transform;
		}
		if (base.transform.name == "d")
		{
			if (Physics.Raycast(v, Vector3.right, out var hitInfo2))
			{
				HdR = hitInfo2;
				DdR = hitInfo2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DdR = Mathf.Infinity;
			}
			MdR = base.transform;
		}
		// The name "h" matches here and again below, so such an object fills both the rightward
		// and the downward "h" fields in one frame.
		if (base.transform.name == "h")
		{
			if (Physics.Raycast(v, Vector3.right, out var hitInfo3))
			{
				HhR = hitInfo3;
				DhR = hitInfo3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DhR = Mathf.Infinity;
			}
			MhR = base.transform;
		}
		if (base.transform.name == "y1")
		{
			if (Physics.Raycast(v, Vector3.right, out var hitInfo4))
			{
				Hy1R = hitInfo4;
				Dy1R = hitInfo4.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dy1R = Mathf.Infinity;
			}
			My1R = base.transform;
		}
		// The name test is exact, so "a" and "a1" select different blocks.
		if (base.transform.name == "a")
		{
			if (Physics.Raycast(v, Vector3.down, out var hitInfo5))
			{
				HaD = hitInfo5;
				DaD = hitInfo5.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			MaD = base.transform;
		}
		if (base.transform.name == "t")
		{
			if (Physics.Raycast(v, Vector3.down, out var hitInfo6))
			{
				HtD = hitInfo6;
				DtD = hitInfo6.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			MtD = base.transform;
		}
		if (base.transform.name == "h")
		{
			if (Physics.Raycast(v, Vector3.down, out var hitInfo7))
			{
				HhD = hitInfo7;
				DhD = hitInfo7.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DhD = Mathf.Infinity;
			}
			MhD = base.transform;
		}
		if (base.transform.name == "r1")
		{
			if (Physics.Raycast(v, Vector3.down, out var hitInfo8))
			{
				Hr1D = hitInfo8;
				Dr1D = hitInfo8.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = base.transform;
		}
	}
}

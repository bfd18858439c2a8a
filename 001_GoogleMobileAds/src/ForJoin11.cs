/*
 * Each frame, this component casts one physics ray from its object's position, with z pinned to
 * -1, and publishes the result through static fields that other code can read without a reference
 * to the component. The object's name picks both the direction and the set of fields: six names
 * cast to the right, five cast downward, and any other name casts nothing. Each slot has three
 * fields: H holds the last hit, D holds its distance (or infinity on a miss), and M holds the
 * casting transform. Because the fields are static, objects sharing a name overwrite one slot, and
 * the last one to update that frame wins.
 */
using UnityEngine;

public class ForJoin11 : MonoBehaviour
{
	/// <summary>
	/// Ray origin, which Update rebuilds every frame from the current position.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// Slots ending in R are filled by rightward rays and slots ending in D by downward rays; the
	/// text between the leading letter and that suffix is the object name that fills the slot.
	/// </summary>
	public static RaycastHit HpR;

	public static RaycastHit HuR;

	public static RaycastHit HoR;

	public static RaycastHit HwR;

	public static RaycastHit Ha1R;

	public static RaycastHit Hx1R;

	public static RaycastHit HtD;

	public static RaycastHit HlD;

	public static RaycastHit HvD;

	public static RaycastHit He2D;

	public static RaycastHit HxD;

	/// <summary>
	/// Each distance stays 0 until an object with the matching name runs Update, and is afterwards
	/// either a hit distance or positive infinity.
	/// </summary>
	public static float DpR;

	public static float DuR;

	public static float DoR;

	public static float DwR;

	public static float Da1R;

	public static float Dx1R;

	public static float DtD;

	public static float DlD;

	public static float DvD;

	public static float De2D;

	public static float DxD;

	public static Transform MpR;

	public static Transform MuR;

	public static Transform MoR;

	public static Transform MwR;

	public static Transform Ma1R;

	public static Transform Mx1R;

	public static Transform MtD;

	public static Transform MlD;

	public static Transform MvD;

	public static Transform Me2D;

	public static Transform MxD;

	private void Start()
	{
		// Update reassigns v before any raycast, so this value is never used as a ray origin.
		v = base.transform.position;
	}

	private void Update()
	{
		// Both branches produce the position with z set to -1: (3, 2, 0) becomes (3, 2, -1), and
		// (3, 2, -1) is copied unchanged.
		if (base.transform.position.z == -1f)
		{
			v = new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z);
		}
		else
		{
			v = new Vector3(base.transform.position.x, base.transform.position.y, -1f);
		}
		// Names are compared exactly and all eleven are distinct, so at most one block runs per
		// object per frame.
		if (base.transform.name == "p")
		{
			RaycastHit hitInfo;
			// No max distance is passed, so the ray runs to infinity and reports the nearest
			// collider; on a miss the previous hit is kept and the distance becomes infinite.
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				HpR = hitInfo;
				DpR = hitInfo.distance;
				// Draws only a one-unit red segment in the Scene view, whatever the hit distance,
				// because the direction vector has length 1.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DpR = Mathf.Infinity;
			}
			// The transform is stored even when nothing is hit, so it may be set while HpR still
			// holds an old value or the default.
			MpR = base.transform;
		}
		if (base.transform.name == "u")
		{
			RaycastHit hitInfo2;
			if (Physics.Raycast(v, Vector3.right, out hitInfo2))
			{
				HuR = hitInfo2;
				DuR = hitInfo2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = base.transform;
		}
		if (base.transform.name == "o")
		{
			RaycastHit hitInfo3;
			if (Physics.Raycast(v, Vector3.right, out hitInfo3))
			{
				HoR = hitInfo3;
				DoR = hitInfo3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR = base.transform;
		}
		if (base.transform.name == "w")
		{
			RaycastHit hitInfo4;
			if (Physics.Raycast(v, Vector3.right, out hitInfo4))
			{
				HwR = hitInfo4;
				DwR = hitInfo4.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DwR = Mathf.Infinity;
			}
			MwR = base.transform;
		}
		if (base.transform.name == "a1")
		{
			RaycastHit hitInfo5;
			if (Physics.Raycast(v, Vector3.right, out hitInfo5))
			{
				Ha1R = hitInfo5;
				Da1R = hitInfo5.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = base.transform;
		}
		if (base.transform.name == "x1")
		{
			RaycastHit hitInfo6;
			if (Physics.Raycast(v, Vector3.right, out hitInfo6))
			{
				Hx1R = hitInfo6;
				Dx1R = hitInfo6.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dx1R = Mathf.Infinity;
			}
			Mx1R = base.transform;
		}
		// From here the rays point down (negative y) instead of right and fill the D-suffixed
		// slots.
		if (base.transform.name == "t")
		{
			RaycastHit hitInfo7;
			if (Physics.Raycast(v, Vector3.down, out hitInfo7))
			{
				HtD = hitInfo7;
				DtD = hitInfo7.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			MtD = base.transform;
		}
		if (base.transform.name == "l")
		{
			RaycastHit hitInfo8;
			if (Physics.Raycast(v, Vector3.down, out hitInfo8))
			{
				HlD = hitInfo8;
				DlD = hitInfo8.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DlD = Mathf.Infinity;
			}
			MlD = base.transform;
		}
		if (base.transform.name == "v")
		{
			RaycastHit hitInfo9;
			if (Physics.Raycast(v, Vector3.down, out hitInfo9))
			{
				HvD = hitInfo9;
				DvD = hitInfo9.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DvD = Mathf.Infinity;
			}
			MvD = base.transform;
		}
		if (base.transform.name == "e2")
		{
			RaycastHit hitInfo10;
			if (Physics.Raycast(v, Vector3.down, out hitInfo10))
			{
				He2D = hitInfo10;
				De2D = hitInfo10.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De2D = Mathf.Infinity;
			}
			Me2D = base.transform;
		}
		// x and x1 are separate names: x casts downward into the xD slot, while x1 casts right
		// into the x1R slot.
		if (base.transform.name == "x")
		{
			RaycastHit hitInfo11;
			if (Physics.Raycast(v, Vector3.down, out hitInfo11))
			{
				HxD = hitInfo11;
				DxD = hitInfo11.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DxD = Mathf.Infinity;
			}
			MxD = base.transform;
		}
	}
}

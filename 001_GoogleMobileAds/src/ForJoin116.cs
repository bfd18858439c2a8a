/*
 * Casts a ray from each object carrying this script, toward +x or -y depending on the object's
 * name, and exposes the results through static fields that need no instance reference. Each name
 * fills its own trio: an M field with the transform, an H field with the last hit, and a D field
 * with the hit distance or infinity on a miss. The ray origin keeps the object's x and y but
 * always sits at z -1. Because the fields are static, objects sharing a name overwrite each other,
 * and the last one updated in a frame wins.
 */
using UnityEngine;

public class ForJoin116 : MonoBehaviour
{

	/// <summary>
	/// Ray origin for the current frame; Start fills it, but Update rebuilds it before every cast.
	/// </summary>
	Vector3 v;

	public static Transform MiR;
	public static Transform MaR;
	public static Transform MvR;
	public static Transform Mu1R;
	public static Transform Ma1R;
	public static Transform Ml1R;
	public static Transform Me1R;
	public static Transform Mi1D; 
	public static Transform Ml1D;
	public static Transform MuD;
	public static Transform MxD;
	public static Transform Mu1D;
	public static Transform Ms1R;

	/// <summary>
	/// A hit keeps the last successful cast: when a ray hits nothing it is not cleared, while its
	/// distance becomes infinite.
	/// </summary>
	public static RaycastHit HiR;
	public static RaycastHit HaR;
	public static RaycastHit HvR;
	public static RaycastHit Hu1R;
	public static RaycastHit Ha1R;
	public static RaycastHit Hl1R;
	public static RaycastHit He1R;
	public static RaycastHit Hi1D;
	public static RaycastHit Hl1D;
	public static RaycastHit HuD;
	public static RaycastHit HxD;
	public static RaycastHit Hu1D;
	public static RaycastHit Hs1R;

	
	public static float DiR;
	public static float DaR;
	public static float DvR;
	public static float Du1R;
	public static float Da1R;
	public static float Dl1R;
	public static float De1R;
	public static float Di1D;
	public static float Dl1D;
	public static float DuD;
	public static float DxD;
	public static float Du1D;
	public static float Ds1R;
	

	void Start ()
	{

		v = transform.position;
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both branches give z = -1: an object at (3, 2, 0) casts from (3, 2, -1), and one already
		// at z -1 keeps its position.
		if (transform.position.z == -1)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}


		// The checks are independent ifs, so an object's name selects at most one block in this
		// rightward group.
		if (transform.name == "i") {
			RaycastHit k;
			// With no distance or layer mask given, Raycast searches to infinity against the
			// default raycast layers.
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				HiR = k;
				DiR = k.distance;
				// DrawRay draws only a one-unit segment along the direction, not the full distance
				// to the hit, and shows only in the editor's Scene view or with gizmos on.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				// Infinity rather than zero marks a miss, so a check like distance below a
				// threshold fails when nothing was hit.
				DiR = Mathf.Infinity;
			}
			// The transform is recorded even when the ray missed, so a set M field does not mean
			// the matching H field is current.
			MiR = transform;
		}
		if (transform.name == "a") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				HaR = k;
				DaR = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		if (transform.name == "v") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				HvR = k;
				DvR = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		if (transform.name == "a1") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				Ha1R = k;
				Da1R = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "l1") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				Hl1R = k;
				Dl1R = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		if (transform.name == "e1") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				He1R = k;
				De1R = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				De1R = Mathf.Infinity;
			}
			Me1R = transform;
		}
		if (transform.name == "s1") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				Hs1R = k;
				Ds1R = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform;
		}
		if (transform.name == "u1") {
			RaycastHit k;
			if (Physics.Raycast(v, Vector3.right, out k))
			{
				Hu1R = k;
				Du1R = k.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Du1R = Mathf.Infinity;
			}
			Mu1R = transform;
		}



		// This group casts straight down; l1 and u1 also appear in the rightward group, so those
		// objects cast twice per frame and fill both their R and D fields.
		if (transform.name == "i1") {
			RaycastHit k;
			if (Physics.Raycast(v, -Vector3.up, out k))
			{
				Hi1D = k;
				Di1D = k.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}
		if (transform.name == "l1") {
			RaycastHit k;
			if (Physics.Raycast(v, -Vector3.up, out k))
			{
				Hl1D = k;
				Dl1D = k.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				Dl1D = Mathf.Infinity;
			}
			Ml1D = transform;
		}
		if (transform.name == "u") {
			RaycastHit k;
			if (Physics.Raycast(v, -Vector3.up, out k))
			{
				HuD = k;
				DuD = k.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		if (transform.name == "x") {
			RaycastHit k;
			if (Physics.Raycast(v, -Vector3.up, out k))
			{
				HxD = k;
				DxD = k.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				DxD = Mathf.Infinity;
			}
			MxD = transform;
		}
		if (transform.name == "u1") {
			RaycastHit k;
			if (Physics.Raycast(v, -Vector3.up, out k))
			{
				Hu1D = k;
				Du1D = k.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			}
			else
			{
				Du1D = Mathf.Infinity;
			}
			// Mu1D and Mu1R end up holding the same transform, since the object named u1 sets
			// both.
			Mu1D = transform;
		}
	}
}

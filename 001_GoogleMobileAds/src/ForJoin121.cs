/*
 * Each frame, a piece casts a ray from its position with z set to -1 and publishes the result into
 * static fields for its own name. Objects named "m", "a2" or "l1" cast to the right, and "h", "s",
 * "a1", "f", "v" and "e3" cast downward. Each of those names gets its own hit, distance and
 * transform fields, so other code can read what lies beside or below that piece. An object with
 * any other name casts nothing. Because the fields are static, if several objects share a name,
 * the last one updated in the frame overwrites the others.
 */
using UnityEngine;

public class ForJoin121 : MonoBehaviour {

	public static Transform MmR;
	public static Transform Ma2R;
	public static Transform Ml1R;

	public static Transform MhD;
	public static Transform MsD;
	public static Transform Ma1D;
	public static Transform MfD;
	public static Transform MvD;
	public static Transform Me3D;

	/// <summary>
	/// Ray origin, rebuilt at the start of every Update, so the value set in Start is never used
	/// for a cast.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// On a frame with no hit, the previous hit stays in place, so it can describe a piece that has
	/// since moved away; its distance becomes infinite.
	/// </summary>
	public static RaycastHit HmR;
	public static RaycastHit Ha2R;
	public static RaycastHit Hl1R;
	public static RaycastHit HhD;
	public static RaycastHit HsD;
	public static RaycastHit Ha1D;
	public static RaycastHit HfD;
	public static RaycastHit HvD;
	public static RaycastHit He3D;

	/// <summary>
	/// Hit distance from the ray origin, or infinity on a frame whose ray hits nothing.
	/// </summary>
	public static float DmR;
	public static float Da2R;
	public static float Dl1R;
	public static float DhD;
	public static float DsD;
	public static float Da1D;
	public static float DfD;
	public static float DvD;
	public static float De3D;


	void Start () {

		v = transform.position;

	}
	

	void Update () {
		
		// Both branches give the same vector. For example, a position of (2, 3, 0) becomes (2, 3,
		// -1), and a position already at z = -1 is copied unchanged.
		if (transform.position.z == -1)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}

		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}
		if (transform.name == "m"){
			RaycastHit hit;
			// With no maximum distance given, the ray has unlimited length, so any collider to the
			// right counts.
			if (Physics.Raycast (v, Vector3.right, out hit)){
				HmR = hit;
				DmR = hit.distance;
				// The debug line is one unit long, so it shows only the direction, not where the
				// hit is.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DmR = Mathf.Infinity;
			}
			// The transform is stored even when nothing is hit, so the distance and transform
			// always refer to the same object.
			MmR = transform;
		}
		if (transform.name == "a2"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)){
				Ha2R = hit;
				Da2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da2R = Mathf.Infinity;
			}
			Ma2R = transform;
		}
		if (transform.name == "l1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)){
				Hl1R = hit;
				Dl1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		if (transform.name == "h"){
			RaycastHit hit;
			// The downward casts follow the same pattern as the rightward ones above.
			if (Physics.Raycast (v, Vector3.down, out hit)){
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}
	if (transform.name == "s"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)){
				HsD = hit;
				DsD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DsD = Mathf.Infinity;
			}
			MsD = transform;
		}
	if (transform.name == "a1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)){
				Ha1D = hit;
				Da1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform;
		}
	if (transform.name == "f"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)){
				HfD = hit;
				DfD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DfD = Mathf.Infinity;
			}
			MfD = transform;
		}
	if (transform.name == "v"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)){
				HvD = hit;
				DvD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DvD = Mathf.Infinity;
			}
			MvD = transform;
		}
	if (transform.name == "e3"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)){
				He3D = hit;
				De3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
	}
}

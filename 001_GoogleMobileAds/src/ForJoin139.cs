/*
 * Lets objects with specific names each cast one ray per frame and publish the result through
 * static fields for other scripts. Every instance runs the same Update, and its GameObject name
 * picks which of thirteen blocks runs: seven cast right and six cast down. A matching block writes
 * the hit, the distance and the object's transform into the statics with that name's suffix. These
 * statics are shared by all instances, so two objects with the same name overwrite each other and
 * the later Update in a frame wins.
 */
using UnityEngine;

public class ForJoin139 : MonoBehaviour {

	/// <summary>
	/// Each M field stays null until its named object's first Update.
	/// </summary>
	public static Transform MsR;
	public static Transform MrR;
	public static Transform Ma1R;
	public static Transform Mt1R;
	public static Transform Mo1R;
	public static Transform Mr2R;
	public static Transform Ms1R;
	public static Transform MaD;
	public static Transform Mn1D;
	public static Transform Mn2D;
	public static Transform Mn3D;
	public static Transform Mr1D;
	public static Transform Mt3D;

	/// <summary>
	/// Ray origin, rebuilt at the top of each Update, so the value set in Start is replaced before
	/// any raycast reads it.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// H fields keep the last successful hit, so after a miss they still hold an old hit rather
	/// than being cleared; the D fields become infinite.
	/// </summary>
	public static RaycastHit HsR;
	public static RaycastHit HrR;
	public static RaycastHit Ha1R;
	public static RaycastHit Ht1R;
	public static RaycastHit Ho1R;
	public static RaycastHit Hr2R;
	public static RaycastHit Hs1R;
	public static RaycastHit HaD;
	public static RaycastHit Hn1D;
	public static RaycastHit Hn2D;
	public static RaycastHit Hn3D;
	public static RaycastHit Hr1D;
	public static RaycastHit Ht3D;
	/// <summary>
	/// D fields hold the hit distance in world units, or Mathf.Infinity after a miss; they read 0
	/// until the matching object's first Update.
	/// </summary>
	public static float DsR;
	public static float DrR;
	public static float Da1R;
	public static float Dt1R;
	public static float Do1R;
	public static float Dr2R;
	public static float Ds1R;
	public static float DaD;
	public static float Dn1D;
	public static float Dn2D;
	public static float Dn3D;
	public static float Dr1D;
	public static float Dt3D;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}

	// Update is called once per frame
	void Update () {

		// Both branches give (x, y, -1), so every ray starts on the z = -1 plane whatever the
		// object's depth; for example, a position of (3, 2, 0) casts from (3, 2, -1).
		if (transform.position.z == -1f) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		// Names are compared exactly and case-sensitively, so an object named "S" or "s (1)"
		// matches no block and publishes nothing.
		if (name == "s") {
			RaycastHit raycastHit;
			// No maximum distance is passed, so the ray's reach is unlimited.
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				HsR = raycastHit;
				DsR = raycastHit.distance;
				// The drawn line is one unit long because the direction is a unit vector, and it
				// is drawn only on a hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DsR = Mathf.Infinity;
			}
			MsR = transform;
		}

		if (name == "r") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				HrR = raycastHit;
				DrR = raycastHit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}

		if (name == "a1") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				Ha1R = raycastHit;
				Da1R = raycastHit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}

		if (name == "t1") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				Ht1R = raycastHit;
				Dt1R = raycastHit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform;
		}

		if (name == "o1") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				Ho1R = raycastHit;
				Do1R = raycastHit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}

		if (name == "r2") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				Hr2R = raycastHit;
				Dr2R = raycastHit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr2R = Mathf.Infinity;
			}
			Mr2R = transform;
		}

		if (name == "s1") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.right, out raycastHit)) {
				Hs1R = raycastHit;
				Ds1R = raycastHit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform;
		}

		// The remaining six blocks cast along Vector3.down instead of Vector3.right.
		if (name == "a") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.down, out raycastHit)) {
				HaD = raycastHit;
				DaD = raycastHit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}

		if (name == "n1") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.down, out raycastHit)) {
				Hn1D = raycastHit;
				Dn1D = raycastHit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}

		if (name == "n2") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.down, out raycastHit)) {
				Hn2D = raycastHit;
				Dn2D = raycastHit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dn2D = Mathf.Infinity;
			}
			Mn2D = transform;
		}

		if (name == "n3") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.down, out raycastHit)) {
				Hn3D = raycastHit;
				Dn3D = raycastHit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dn3D = Mathf.Infinity;
			}
			Mn3D = transform;
		}

		if (name == "r1") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.down, out raycastHit)) {
				Hr1D = raycastHit;
				Dr1D = raycastHit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}

		if (name == "t3") {
			RaycastHit raycastHit;
			if (Physics.Raycast (v, Vector3.down, out raycastHit)) {
				Ht3D = raycastHit;
				Dt3D = raycastHit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dt3D = Mathf.Infinity;
			}
			// The transform is published on a hit or a miss, so an M field can be set while its D
			// field is infinite.
			Mt3D = transform;
		}

	}

}

/*
 * Every frame, each instance casts a physics ray from its own position flattened to the plane z =
 * -1 and publishes the result into static fields picked by its exact object name. The names s, a2,
 * y, w, a and e cast rightward, and l2, b, a3 and b1 cast downward. Each name owns one hit, one
 * distance and one transform field, which other scripts can read. An object whose name matches
 * none of these writes nothing.
 */
using UnityEngine;

public class ForJoin82 : MonoBehaviour {

	/// <summary>
	/// These stay null until an object with the matching name has run Update at least once.
	/// </summary>
	public static Transform MsR;
	public static Transform Ma2R;
	public static Transform MyR;
	public static Transform MwR;
	public static Transform MaR;
	public static Transform MeR;
	public static Transform Ml2D;
	public static Transform MbD;
	public static Transform Ma3D;
	public static Transform Mb1D;
	/// <summary>
	/// The ray origin is rebuilt at the top of every Update, so the value set in Start is never
	/// used for a cast.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// RaycastHit is a struct, so before any hit each field holds its default, with a null
	/// collider.
	/// </summary>
	public static RaycastHit HsR;
	public static RaycastHit Ha2R;
	public static RaycastHit HyR;
	public static RaycastHit HwR;
	public static RaycastHit HaR;
	public static RaycastHit HeR;
	public static RaycastHit Hl2D;
	public static RaycastHit HbD;
	public static RaycastHit Ha3D;
	public static RaycastHit Hb1D;
	/// <summary>
	/// A missed ray sets these to Infinity, so a check such as D &lt; limit fails on a miss.
	/// </summary>
	public static float DsR;
	public static float Da2R;
	public static float DyR;
	public static float DwR;
	public static float DaR;
	public static float DeR;
	public static float Dl2D;
	public static float DbD;
	public static float Da3D;
	public static float Db1D;

	void Start () {
		v = transform.position;
	}
	
	void Update () {

		// Both branches give (x, y, -1); for example, position (3, 2, 0) gives origin (3, 2, -1).
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}

		if (transform.name == "s") {
			RaycastHit hit;
			// On a miss the previous hit is kept and the distance becomes infinite.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HsR = hit;
				DsR = hit.distance;
				// The direction is a unit vector, so the drawn segment is one unit long, not the
				// hit distance.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DsR = Mathf.Infinity;
			}
			// The transform is stored whether or not the ray hit.
			MsR = transform;
		}

		if (transform.name == "a2") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ha2R = hit;
				Da2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Da2R = Mathf.Infinity;
			}
			Ma2R = transform;
		}

		if (transform.name == "y") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HyR = hit;
				DyR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DyR = Mathf.Infinity;
			}
			MyR = transform;
		}

		if (transform.name == "w") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HwR = hit;
				DwR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DwR = Mathf.Infinity;
			}
			MwR = transform;
		}

		if (transform.name == "s") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HsR = hit;
				DsR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DsR = Mathf.Infinity;
			}
			MsR = transform;
		}

		if (transform.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}

		if (transform.name == "e") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HeR = hit;
				DeR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}

		if (transform.name == "l2") {
			RaycastHit hit;
			// -Vector3.up is (0, -1, 0), straight down in world space.
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				Hl2D = hit;
				Dl2D = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				Dl2D = Mathf.Infinity;
			}
			Ml2D = transform;
		}

		if (transform.name == "b") {
			RaycastHit hit;
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				HbD = hit;
				DbD = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				DbD = Mathf.Infinity;
			}
			MbD = transform;
		}

		if (transform.name == "a3") {
			RaycastHit hit;
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				Ha3D = hit;
				Da3D = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}

		if (transform.name == "b1") {
			RaycastHit hit;
			if (Physics.Raycast(v, -Vector3.up, out hit)) {
				Hb1D = hit;
				Db1D = hit.distance;
				Debug.DrawRay(v, -Vector3.up, Color.red);
			} else {
				Db1D = Mathf.Infinity;
			}
			Mb1D = transform;
		}

	}
}

/*
 * Each object with this script casts rays from its own position each frame, with z forced to -1,
 * and publishes the results in static fields so other scripts can read them by object name. Names
 * "a", "i" and "h1" cast to the right; "a", "e", "k", "n", "h", "t1" and "r1" cast downward. For
 * each name and direction there is a hit, a distance and the object's transform, and all instances
 * share them.
 */
using UnityEngine;

public class ForJoin50 : MonoBehaviour {

	/// <summary>
	/// Null until an object with the matching name runs Update at least once.
	/// </summary>
	public static Transform MaR;
	public static Transform MiR;
	public static Transform Mh1R;
	public static Transform MaD;
	public static Transform MeD;
	public static Transform MkD;
	public static Transform MnD;
	public static Transform MhD;
	public static Transform Mt1D;
	public static Transform Mr1D;

	/// <summary>
	/// Ray origin; Update rebuilds it every frame before any cast.
	/// </summary>
	private Vector3 v;

	public static RaycastHit HaR;
	public static RaycastHit HiR;
	public static RaycastHit Hh1R;
	public static RaycastHit HaD;
	public static RaycastHit HeD;
	public static RaycastHit HkD;
	public static RaycastHit HnD;
	public static RaycastHit HhD;
	public static RaycastHit Ht1D;
	public static RaycastHit Hr1D;

	/// <summary>
	/// Zero before the first cast, since static floats default to zero; Mathf.Infinity after a
	/// miss.
	/// </summary>
	public static float DaR;
	public static float DiR;
	public static float Dh1R;
	public static float DaD;
	public static float DeD;
	public static float DkD;
	public static float DnD;
	public static float DhD;
	public static float Dt1D;
	public static float Dr1D;

	private void Start () {
		v = transform.position;
	}

	private void Update () {
		// Both branches give z = -1, so every ray starts on that plane. For example, position (3,
		// 2, 0) gives origin (3, 2, -1).
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		// Names are compared exactly and are case-sensitive. An object with any other name casts
		// nothing.
		if (transform.name == "a") {
			RaycastHit Ha;
			// No maximum distance is passed, so the ray is unbounded and uses the default layer
			// mask.
			if (Physics.Raycast(v, Vector3.right, out Ha)) {
				// On a miss the hit field is left alone, so it keeps the last frame's hit, while
				// the distance becomes infinite.
				HaR = Ha;
				DaR = Ha.distance;
				// This draws only a one-unit segment in the Scene view, not the full ray.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			// The transform is stored even when the ray misses.
			MaR = transform;
		}
		if (transform.name == "i") {
			RaycastHit Hi;
			if (Physics.Raycast(v, Vector3.right, out Hi)) {
				HiR = Hi;
				DiR = Hi.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if (transform.name == "h1") {
			RaycastHit Hh1;
			if (Physics.Raycast(v, Vector3.right, out Hh1)) {
				Hh1R = Hh1;
				Dh1R = Hh1.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dh1R = Mathf.Infinity;
			}
			Mh1R = transform;
		}

		// An object named "a" also reaches this block in the same Update, so it fills both the
		// right and the down fields.
		if (transform.name == "a") {
			RaycastHit Ha;
			if (Physics.Raycast(v, Vector3.down, out Ha)) {
				HaD = Ha;
				DaD = Ha.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		if (transform.name == "e") {
			RaycastHit He;
			if (Physics.Raycast(v, Vector3.down, out He)) {
				HeD = He;
				DeD = He.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if (transform.name == "k") {
			RaycastHit Hk;
			if (Physics.Raycast(v, Vector3.down, out Hk)) {
				HkD = Hk;
				DkD = Hk.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DkD = Mathf.Infinity;
			}
			MkD = transform;
		}
		if (transform.name == "n") {
			RaycastHit Hn;
			if (Physics.Raycast(v, Vector3.down, out Hn)) {
				HnD = Hn;
				DnD = Hn.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}
		if (transform.name == "h") {
			RaycastHit Hh;
			if (Physics.Raycast(v, Vector3.down, out Hh)) {
				HhD = Hh;
				DhD = Hh.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}
		if (transform.name == "t1") {
			RaycastHit Ht1;
			if (Physics.Raycast(v, Vector3.down, out Ht1)) {
				Ht1D = Ht1;
				Dt1D = Ht1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform;
		}
		if (transform.name == "r1") {
			RaycastHit Hr1;
			if (Physics.Raycast(v, Vector3.down, out Hr1)) {
				Hr1D = Hr1;
				Dr1D = Hr1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dr1D = Mathf.Infinity;
			}
			// If several objects share a name, the one whose Update runs last in the frame
			// overwrites the others' values.
			Mr1D = transform;
		}
	}
}

/*
 * Casts rays from a game object each frame and publishes the results in shared static fields. Each
 * instance picks its branches by exact GameObject name and casts from its position with z forced
 * to -1. Objects named t, t1, t2, u, f and a5 cast down, m and h1 cast right, and a1 casts both
 * ways. Each cast stores the hit, its distance (infinity on a miss) and the object's transform.
 */
using UnityEngine;

public class ForJoin46  : MonoBehaviour{

		/// <summary>
		/// Each of these transforms is set every frame by the object whose name selects the
		/// matching branch. Fields ending in R come from rightward casts and those ending in D from
		/// downward casts.
		/// </summary>
		static public Transform Ma1R;
		static public Transform MmR;
		static public Transform Mh1R;
		static public Transform MuD;
		static public Transform MtD;
		static public Transform Ma5D;
		static public Transform Ma1D;
		static public Transform MfD;
		static public Transform Mt1D;
		static public Transform Mt2D;

		private Vector3 v;

		/// <summary>
		/// These keep the last successful hit, so read them only when the matching distance is
		/// finite.
		/// </summary>
		static public RaycastHit Ha1R;
		static public RaycastHit HmR;
		static public RaycastHit Hh1R;
		static public RaycastHit HuD;
		static public RaycastHit HtD;
		static public RaycastHit Ha5D;
		static public RaycastHit Ha1D;
		static public RaycastHit HfD;
		static public RaycastHit Ht1D;
		static public RaycastHit Ht2D;

		/// <summary>
		/// A miss sets the distance to Mathf.Infinity, so a check such as distance &lt; limit is
		/// false without a separate hit test.
		/// </summary>
		static public float Da1R;
		static public float DmR;
		static public float Dh1R;
		static public float DuD;
		static public float DtD;
		static public float Da5D;
		static public float Da1D;
		static public float DfD;
		static public float Dt1D;
		static public float Dt2D;

	void Start (){
		// The first Update replaces this value before any cast uses it.
		v = transform.position;	
	}
	void Update () {
		// Both branches give the same origin with z = -1. For example, an object at (2, 3, 0)
		// casts from (2, 3, -1).
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}

		// Name tests are exact and case-sensitive. Two objects with the same name write the same
		// statics, and the one updated last in the frame wins.
		if (transform.name == "a1") {
			RaycastHit hit;
			// A miss leaves Ha1R at the previous frame's value and sets Da1R to infinity, so
			// readers see no stale join; the transform below is still set every frame.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha1R = hit;
				Da1R = hit.distance;
				// Raycast has no length limit here, but DrawRay draws only one unit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "m") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DmR = Mathf.Infinity;
			}
			MmR = transform;
		}
		if (transform.name == "h1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hh1R = hit;
				Dh1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dh1R = Mathf.Infinity;
			}
			Mh1R = transform;
		}
		if (transform.name == "u") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		if (transform.name == "t") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}
		// The second a1 test gives that object a downward cast as well as its rightward one.
		if (transform.name == "a1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha1D = hit;
				Da1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform;
		}
		if (transform.name == "f") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HfD = hit;
				DfD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DfD = Mathf.Infinity;
			}
			MfD = transform;
		}
		if (transform.name == "t1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht1D = hit;
				Dt1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform;
		}
		if (transform.name == "t2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht2D = hit;
				Dt2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dt2D = Mathf.Infinity;
			}
			Mt2D = transform;
		}
		if (transform.name == "a5") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha5D = hit;
				Da5D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da5D = Mathf.Infinity;
			}
			Ma5D = transform;
		}
	}

}

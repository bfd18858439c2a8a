/*
 * Each instance casts a ray from its own x and y at z = -1, to the right for some names and
 * downward for others, chosen by matching the GameObject's name. It writes the hit, the distance
 * and its own transform into static fields named for that name and direction. Objects named u and
 * o2 cast both rays. Other scripts read these shared fields, so values from different instances
 * may be from this frame or the last, depending on which Update runs first.
 */
using UnityEngine;

public class ForJoin200 : MonoBehaviour {


	/// <summary>
	/// The R suffix marks fields filled by the rightward ray and the D suffix those filled by the
	/// downward ray. Each stays null until an object with the matching name runs Update, and it is
	/// set whether or not the ray hit.
	/// </summary>
	public static Transform MuR, MbR, Ml1R, Mo1R, Mg2R, Mo2R, Ma1R, Mv1R, Mg1R, MuD, MoD, MeD, Mo2D, Mn1D, MaD, Me3D, Ml2D ;
	/// <summary>
	/// Ray origin, rebuilt every frame in Update before any raycast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit keeps its last value when a later ray misses, while its distance becomes infinite, so
	/// a stale hit no longer reads as a contact.
	/// </summary>
	public static RaycastHit HuR, HbR, Hl1R, Ho1R, Hg2R, Ho2R, Ha1R, Hv1R, Hg1R, HuD, HoD, HeD, Ho2D, Hn1D, HaD, He3D, Hl2D;
	/// <summary>
	/// On a miss the distance is set to infinity. Before the first Update of the matching object,
	/// it holds the float default of 0.
	/// </summary>
	public static float DuR, DbR, Dl1R, Do1R, Dg2R, Do2R, Da1R, Dv1R, Dg1R, DuD, DoD, DeD, Do2D, Dn1D, DaD, De3D, Dl2D;

	// Use this for initialization
	void Start () {

		v = transform.position;

	}

	// Update is called once per frame
	void Update () {
		// Both branches give an origin with z = -1, so rays always travel in that plane. For
		// example, position (2, 3, 0.5) becomes origin (2, 3, -1).
		if (transform.position.z == -1f) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}else{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}
		if (transform.name == "g2") {
			RaycastHit rh;
			// No maximum distance is passed, so the ray is unbounded. DrawRay only draws a
			// one-unit segment in the Scene view and does not affect the result.
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Hg2R = rh;
				Dg2R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dg2R = Mathf.Infinity;
			}
			// The transform is published even on a miss, so readers must check the distance to
			// tell contact from no contact.
			Mg2R = transform;
		}
		if (transform.name == "u") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				HuR = rh;
				DuR = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DuR = Mathf.Infinity;
			}
			MuR = transform;
		}
		if (transform.name == "b") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				HbR = rh;
				DbR = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DbR = Mathf.Infinity;
			}
			MbR = transform;
		}
		if (transform.name == "l1") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Hl1R = rh;
				Dl1R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		if (transform.name == "o1") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Ho1R = rh;
				Do1R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		if (transform.name == "a1") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Ha1R = rh;
				Da1R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "o2") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Ho2R = rh;
				Do2R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do2R = Mathf.Infinity;
			}
			Mo2R = transform;
		}
		if (transform.name == "v1") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Hv1R = rh;
				Dv1R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dv1R = Mathf.Infinity;
			}
			Mv1R = transform;
		}
		if (transform.name == "g1") {
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.right, out rh)) {
				Hg1R = rh;
				Dg1R = rh.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dg1R = Mathf.Infinity;
			}
			Mg1R = transform;
		}
		// A second check on "u", so that object also fills the downward fields in the same frame
		// as its rightward ones.
		if (transform.name == "u") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				HuD = rh;
				DuD = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}	

		if (transform.name == "o") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				HoD = rh;
				DoD = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}


		if (transform.name == "e") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				HeD = rh;
				DeD = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		// The o2 object likewise casts a downward ray after its rightward one and fills both sets
		// of fields.
		if (transform.name == "o2") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				Ho2D = rh;
				Do2D = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
		if (transform.name == "n1") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				Hn1D = rh;
				Dn1D = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}
		if (transform.name == "a") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				HaD = rh;
				DaD = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}	
		if (transform.name == "e3") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				He3D = rh;
				De3D = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}	
		// The names tested are distinct per direction, so an object whose name matches none of
		// these leaves every static field untouched.
		if (transform.name == "l2") {			
			RaycastHit rh;
			if (Physics.Raycast (v, Vector3.down, out rh)) {
				Hl2D = rh;
				Dl2D = rh.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl2D = Mathf.Infinity;
			}
			Ml2D = transform;
		}
	}
}

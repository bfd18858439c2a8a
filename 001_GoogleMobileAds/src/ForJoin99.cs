/*
 * Each object with this script casts one ray per frame from its position, with z set to -1, and
 * publishes the result in static fields that any code can read without a reference to the object.
 * The object's name picks the slot and the direction: eleven names cast to the right into the
 * R-suffixed fields, seven cast downward into the D-suffixed fields. Because the fields are
 * static, two objects with the same name write the same slot, and the one whose Update runs last
 * in a frame wins.
 */
using UnityEngine;

public class ForJoin99 : MonoBehaviour {
	/// <summary>
	/// Transforms last seen for each slot: this line is filled by rightward casts and the next by
	/// downward casts; each stays null until an object with the matching name has run Update.
	/// </summary>
	public static Transform MoR, Mo5R, McR, Md3R, Mr2R, Mr5R, Mi1R, Ma1R, MtR, Mo1R, MwR;
	public static Transform MiD, MkD, MaD, Mh1D, Md4D, Mr1D, Me3D;
	private Vector3 v;

	/// <summary>
	/// A hit keeps its last value when a later ray misses, since the fields are only written on a
	/// hit, while its distance becomes infinite; before the first cast they hold default values
	/// (distance 0).
	/// </summary>
	public static RaycastHit HoR, Ho5R, HcR, Hd3R, Hr2R, Hr5R, Hi1R, Ha1R, HtR, Ho1R, HwR;
	public static RaycastHit HiD, HkD, HaD, Hh1D, Hd4D, Hr1D, He3D;

	/// <summary>
	/// Distances to the last hit, or Mathf.Infinity after a miss, so a miss compares as farther
	/// than any hit; they read 0 until the first Update.
	/// </summary>
	public static float DoR, Do5R, DcR, Dd3R, Dr2R, Dr5R, Di1R, Da1R, DtR, Do1R, DwR;
	public static float DiD, DkD, DaD, Dh1D, Dd4D, Dr1D, De3D;

	// Use this for initialization
	void Start () {
		// Update recomputes v before every cast, so the value set here is replaced before any ray
		// uses it.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin, the position with z forced to -1: (2, 3, 0) becomes
		// (2, 3, -1), and (2, 3, -1) stays as it is.
		if (transform.position.z == -1f) {
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else {
			v = new Vector3(transform.position.x,transform.position.y,-1f);
		}
		// The comparison is exact and case-sensitive; the names are all different, so at most one
		// block runs per object, and an unmatched name only computes v.
		if (transform.name == ("i1")) {
			RaycastHit hit;
			// The ray has no length limit and uses the default layers, so it reports the nearest
			// collider anywhere to the right; Unity does not report colliders that contain the
			// ray's origin.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi1R = hit;
				Di1R = hit.distance;
				// This draws a ray of length 1 (the length of the direction vector) and shows only
				// in the Scene view, so it marks the direction, not the hit point.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di1R = Mathf.Infinity;
			}
			// The transform is recorded every frame even when the ray misses, so a set M field does
			// not mean the matching H field is current.
			Mi1R = transform;
		}
		if (transform.name == ("a1")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == ("t")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DtR = Mathf.Infinity;
			}
			MtR = transform;
		}
		if (transform.name == ("o1")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		if (transform.name == ("o")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DoR = Mathf.Infinity;
			}
			MoR = transform;
		}
		if (transform.name == ("o5")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho5R = hit;
				Do5R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do5R = Mathf.Infinity;
			}
			Mo5R = transform;
		}
		if (transform.name == ("w")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HwR = hit;
				DwR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DwR = Mathf.Infinity;
			}
			MwR = transform;
		}
		if (transform.name == ("d3")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hd3R = hit;
				Dd3R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dd3R = Mathf.Infinity;
			}
			Md3R = transform;
		}
		if (transform.name == ("r2")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hr2R = hit;
				Dr2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr2R = Mathf.Infinity;
			}
			Mr2R = transform;
		}
		if (transform.name == ("c")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HcR = hit;
				DcR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DcR = Mathf.Infinity;
			}
			McR = transform;
		}
		if (transform.name == ("r5")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hr5R = hit;
				Dr5R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr5R = Mathf.Infinity;
			}
			Mr5R = transform;
		}
		// From here on the same pattern casts along Vector3.down and fills the D-suffixed fields.
		if (transform.name == ("i")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (transform.name == ("k")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HkD = hit;
				DkD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DkD = Mathf.Infinity;
			}
			MkD = transform;
		}
		if (transform.name == ("a")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		if (transform.name == ("h1")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hh1D = hit;
				Dh1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dh1D = Mathf.Infinity;
			}
			Mh1D = transform;
		}
		if (transform.name == ("d4")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hd4D = hit;
				Dd4D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dd4D = Mathf.Infinity;
			}
			Md4D = transform;
		}
		if (transform.name == ("r1")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hr1D = hit;
				Dr1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		if (transform.name == ("e3")) {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He3D = hit;
				De3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De3D = Mathf.Infinity;
			}
			// As in the rightward blocks, the transform is stored even after a miss.
			Me3D = transform;
		}
	}
}

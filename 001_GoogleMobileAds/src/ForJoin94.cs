/*
 * Casts rays from each object this script sits on and publishes the results through static fields
 * that other code can read. Each frame Update fixes the ray origin at the object's x and y with z
 * set to -1. It then picks rays by the object's name and writes the hit, distance and transform
 * into that name's slots. The fields are static and shared by every instance, so an object with an
 * unmatched name writes nothing. If two objects share a name, whichever updates later in a frame
 * overwrites the other.
 */
using UnityEngine;

public class ForJoin94 : MonoBehaviour {
	/// <summary>
	/// There is one slot per name and ray direction: fields ending in R are filled by the
	/// Vector3.right casts and those ending in D by the Vector3.down casts in Update.
	/// </summary>
	public static Transform Mo3R;
	public static Transform MrR;
	public static Transform MhR;
	public static Transform MvR;
	public static Transform Ms3R;
	public static Transform MeD;
	public static Transform MlD;
	public static Transform MrD;
	public static Transform Mo2D;
	public static Transform MvD;
	public static Transform MuD;
	public static Transform Mw1D;
	Vector3 v;
	/// <summary>
	/// Each hit keeps the collider struck; the matching distance below copies its distance from the
	/// ray origin, and becomes infinite on a miss.
	/// </summary>
	public static RaycastHit Ho3R;
	/// <summary>
	/// Until a cast for its name first hits, a hit field stays a default RaycastHit with no
	/// collider.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HhR;
	public static RaycastHit HvR;
	public static RaycastHit Hs3R;
	public static RaycastHit HeD;
	public static RaycastHit HlD;
	public static RaycastHit HrD;
	public static RaycastHit Ho2D;
	public static RaycastHit HvD;
	public static RaycastHit HuD;
	public static RaycastHit Hw1D;
	/// <summary>
	/// Before the named object's first Update these distances read 0, the float default, not
	/// infinity, so a reader running earlier sees a zero gap.
	/// </summary>
	public static float Do3R;
	public static float DrR;
	public static float DhR;
	public static float DvR;
	public static float Ds3R;
	public static float DeD;
	public static float DlD;
	public static float DrD;
	public static float Do2D;
	public static float DvD;
	public static float DuD;
	public static float Dw1D;
	
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin. For example, a position of (2, 3, 0) or (2, 3, -1)
		// both cast from (2, 3, -1).
		if (transform.position.z == -1f) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		// The name test is exact and case-sensitive. Raycast has no length limit here and uses the
		// default layer mask, so the nearest collider anywhere along the ray counts.
		if (transform.name == "r") {
			RaycastHit h;
			// On a miss the hit keeps its last value and the distance becomes infinite, so a tile
			// that moves away no longer reads as adjacent.
			if (Physics.Raycast(v, Vector3.right, out h)) {
				HrR = h;
				DrR = h.distance;
				// The direction has length 1, so the debug line is one unit long whatever the hit
				// distance. It is drawn only on a hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			// The transform is stored every frame, hit or miss.
			MrR = transform;
		}
		if (transform.name == "h") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.right, out h)) {
				HhR = h;
				DhR = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DhR = Mathf.Infinity;
			}
			MhR = transform;
		}
		if (transform.name == "v") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.right, out h)) {
				HvR = h;
				DvR = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		if (transform.name == "s3") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.right, out h)) {
				Hs3R = h;
				Ds3R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds3R = Mathf.Infinity;
			}
			Ms3R = transform;
		}
		if (transform.name == "o3") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.right, out h)) {
				Ho3R = h;
				Do3R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do3R = Mathf.Infinity;
			}
			Mo3R = transform;
		}

		// Objects named "r" and "v" also cast downward, so each fills both a right slot and a down
		// slot.
		if (transform.name == "r") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				HrD = h;
				DrD = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}
		if (transform.name == "w1") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				Hw1D = h;
				Dw1D = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dw1D = Mathf.Infinity;
			}
			Mw1D = transform;
		}
		if (transform.name == "e") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				HeD = h;
				DeD = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if (transform.name == "u") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				HuD = h;
				DuD = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		if (transform.name == "l") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				HlD = h;
				DlD = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		if (transform.name == "v") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				HvD = h;
				DvD = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DvD = Mathf.Infinity;
			}
			MvD = transform;
		}
		if (transform.name == "o2") {
			RaycastHit h;
			if (Physics.Raycast(v, Vector3.down, out h)) {
				Ho2D = h;
				Do2D = h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do2D = Mathf.Infinity;
			}
			// Both "o2" and "o3" are handled, but each fills a slot for only one direction.
			Mo2D = transform;
		}
	}
}

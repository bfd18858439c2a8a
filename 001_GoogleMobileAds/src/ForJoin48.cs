/*
 * Every object carrying this component casts a ray from its own position each frame, with z pinned
 * to -1, and publishes the result to shared static fields picked by the object's name. Nine names
 * cast to the right and nine cast downward. Each name fills its own hit, distance and transform
 * fields, and other code reads them. Because the fields are static, two objects with the same name
 * overwrite each other, and the last Update to run in a frame wins. An object whose name matches
 * none of the eighteen publishes nothing.
 */
using UnityEngine;

public class ForJoin48 : MonoBehaviour {

	/// <summary>
	/// Holds the transform of the matching object, set every frame whether or not its ray hit. The
	/// first row is filled by rightward rays and the second by downward ones; each stays null until
	/// that object's first Update.
	/// </summary>
	public static Transform Ml5R, MvR, Ma1R, Mc2R, Mc3R, Ma4R, Mn4R, Ms1R, Mi2R;
	public static Transform Mc1D, MoD, MuD, Ma3D, MiD, Mz1D, Ma6D, Mh1D, Mu1D;
	/// <summary>
	/// Ray origin, rebuilt from the current position at the start of every Update.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit is only written when the ray hits something; on a miss it keeps the last frame's value
	/// and the distance becomes infinite, so a tile that moved away no longer reads as joined.
	/// </summary>
	public static RaycastHit Hl5R, HvR, Ha1R, Hc2R, Hc3R, Ha4R, Hn4R, Hs1R, Hi2R;
	public static RaycastHit Hc1D, HoD, HuD, Ha3D, HiD, Hz1D, Ha6D, Hh1D, Hu1D;
	/// <summary>
	/// Hit distance in world units, or infinity on a miss. Before the object's first Update these
	/// read 0, not infinity.
	/// </summary>
	public static float Dl5R, DvR, Da1R, Dc2R, Dc3R, Da4R, Dn4R, Ds1R, Di2R;
	public static float Dc1D, DoD, DuD, Da3D, DiD, Dz1D, Da6D, Dh1D, Du1D;
	
	// Use this for initialization
	void Start () {
	v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin with z at -1. For example, a position of (3, 2, 0)
		// casts from (3, 2, -1).
		if (transform.position.z == -1){
		v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else{
		v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
	    // These are separate ifs, not else-ifs, but the eighteen names are distinct, so at most
	    // one branch runs per object.
	    if (transform.name == "l5") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Hl5R = Hit;
				Dl5R = Hit.distance;
				// Draws a one-unit line in the Scene view only, not the actual hit length.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				// Only the distance is reset on a miss. If the nearest collider 1.5 units to the
				// right moves out of the ray's path, this reads infinity while Hl5R still holds
				// the old hit.
				Dl5R = Mathf.Infinity;
			}
			// Stored after the cast, whatever its result, so readers can pair the distance with
			// the object that cast it.
			Ml5R = transform;
		}
		if (transform.name == "v") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				HvR = Hit;
				DvR = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		if (transform.name == "a1") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Ha1R = Hit;
				Da1R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "c2") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Hc2R = Hit;
				Dc2R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dc2R = Mathf.Infinity;
			}
			Mc2R = transform;
		}
		if (transform.name == "c3") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Hc3R = Hit;
				Dc3R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dc3R = Mathf.Infinity;
			}
			Mc3R = transform;
		}
		if (transform.name == "a4") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Ha4R = Hit;
				Da4R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Da4R = Mathf.Infinity;
			}
			Ma4R = transform;
		}
		if (transform.name == "n4") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Hn4R = Hit;
				Dn4R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dn4R = Mathf.Infinity;
			}
			Mn4R = transform;
		}
		if (transform.name == "s1") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Hs1R = Hit;
				Ds1R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform;
		}
		if (transform.name == "i2") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.right, out Hit)) {
				Hi2R = Hit;
				Di2R = Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Di2R = Mathf.Infinity;
			}
			Mi2R = transform;
		}
		// Downward branches cast along negative y and otherwise follow the same hit, miss and
		// store steps as the rightward ones.
		if (transform.name == "c1") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				Hc1D = Hit;
				Dc1D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dc1D = Mathf.Infinity;
			}
			Mc1D = transform;
		}
		if (transform.name == "o") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				HoD = Hit;
				DoD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}

		if (transform.name == "u") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				HuD = Hit;
				DuD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		if (transform.name == "a3") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				Ha3D = Hit;
				Da3D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		if (transform.name == "i") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				HiD = Hit;
				DiD = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (transform.name == "z1") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				Hz1D = Hit;
				Dz1D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dz1D = Mathf.Infinity;
			}
			Mz1D = transform;
		}
		if (transform.name == "a6") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				Ha6D = Hit;
				Da6D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Da6D = Mathf.Infinity;
			}
			Ma6D = transform;
		}
		if (transform.name == "h1") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				Hh1D = Hit;
				Dh1D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dh1D = Mathf.Infinity;
			}
			Mh1D = transform;
		}
		if (transform.name == "u1") {
			RaycastHit Hit;
			if (Physics.Raycast(v, Vector3.down, out Hit)) {
				Hu1D = Hit;
				Du1D = Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Du1D = Mathf.Infinity;
			}
			Mu1D = transform;
		}
	}
}

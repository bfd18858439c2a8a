/*
 * Each frame, casts a physics ray from the object this component sits on and writes the result
 * into static fields chosen by the object's exact name. The ray starts at the object's x and y
 * with z forced to -1. It points right for eleven names and down for twelve others, and any other
 * name casts nothing. For each name, three fields hold the last hit, its distance and the object's
 * transform, and all instances share them, so any code can read them without a reference to the
 * object. The values are written during Update, so a reader that runs earlier in the same frame
 * sees the previous frame's values.
 */
using UnityEngine;
using Parse;
using UnityEngine.SceneManagement;
public class ForJoin181 : MonoBehaviour {
	/// <summary>
	/// One transform slot per recognized name. The R fields are filled by right-pointing casts and
	/// the D fields by downward ones. If two objects share a name, each overwrites the slot in its
	/// own Update, so the slot holds whichever ran last.
	/// </summary>
	public static Transform MlR;
	public static Transform MsR;
	public static Transform MeR;
	public static Transform MnR;
	public static Transform Ma4R;
	public static Transform Ma2R;
	public static Transform Me2R;
	public static Transform Mm1R;
	public static Transform Mo3R;
	public static Transform Ms2R;
	public static Transform Mi4R;
	public static Transform McD;
	public static Transform MtD;
	public static Transform Ml1D;
	public static Transform Ma3D;
	public static Transform MmD;
	public static Transform MiD;
	public static Transform Ma5D;
	public static Transform Mi1D;
	public static Transform Mi2D;
	public static Transform Mp1D;
	public static Transform Mc6D;
	public static Transform Mm2D;
	/// <summary>
	/// Ray origin for this instance, rebuilt at the start of every Update before any cast uses it.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Hit result per name. RaycastHit is a struct, so a field never assigned holds a default hit
	/// whose collider is null.
	/// </summary>
	public static RaycastHit HlR;
	public static RaycastHit HsR;
	public static RaycastHit HeR;
	public static RaycastHit HnR;
	public static RaycastHit Ha4R;
	public static RaycastHit Ha2R;
	public static RaycastHit He2R;
	public static RaycastHit Hm1R;
	public static RaycastHit Ho3R;
	public static RaycastHit Hs2R;
	public static RaycastHit Hi4R;
	public static RaycastHit HcD;
	public static RaycastHit HtD;
	public static RaycastHit Hl1D;
	public static RaycastHit Ha3D;
	public static RaycastHit HmD;
	public static RaycastHit HiD;
	public static RaycastHit Ha5D;
	public static RaycastHit Hi1D;
	public static RaycastHit Hi2D;
	public static RaycastHit Hp1D;
	public static RaycastHit Hc6D;
	public static RaycastHit Hm2D;
	/// <summary>
	/// Distance along the ray to the hit, in world units. It is Mathf.Infinity after a miss, so a
	/// finite value means the last cast for that name hit something.
	/// </summary>
	public static float DlR;
	public static float DsR;
	public static float DeR;
	public static float DnR;
	public static float Da4R;
	public static float Da2R;
	public static float De2R;
	public static float Dm1R;
	public static float Do3R;
	public static float Ds2R;
	public static float Di4R;
	public static float DcD;
	public static float DtD;
	public static float Dl1D;
	public static float Da3D;
	public static float DmD;
	public static float DiD;
	public static float Da5D;
	public static float Di1D;
	public static float Di2D;
	public static float Dp1D;
	public static float Dc6D;
	public static float Dm2D;
	void Start () {
		v = transform.position;
	}
	void Update () {
		// Both branches give the same origin: the object's x and y with z at -1. For example, a
		// position of (3, 2, 5) casts from (3, 2, -1), so rays from objects at different depths
		// all start in the plane z = -1.
		if (transform.position.z == -1) {
				v = new Vector3(transform.position.x,transform.position.y,transform.position.z);;
			} else {
				v = new Vector3(transform.position.x,transform.position.y,-1);
			}
		// Exact, case-sensitive name match. The names are distinct, so at most one branch runs per
		// frame. Raycast is given no maximum distance, so the ray is unbounded and reports the
		// nearest collider on the default raycast layers.
		if (transform.name == "l") {
			RaycastHit H;
			// The hit and distance fields update on a hit; after a miss the hit is cleared and
			// the distance set to infinity, so no earlier result is kept.
			if (Physics.Raycast (v, Vector3.right, out H)) {
				HlR = H;
				DlR = H.distance;
				// DrawRay shows only a one-unit line, because the direction has length one. It
				// appears only in the Scene view, not the full ray.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				HlR = new RaycastHit ();
				DlR = Mathf.Infinity;
			}
			// The transform is published every frame even when the ray misses, so a non-null
			// transform field does not mean the matching hit field holds a hit.
			MlR = transform;
		}
		// Unlike the l branch, a miss here leaves the hit field holding the last hit. Callers
		// should therefore test the distance for Mathf.Infinity rather than the hit, and the same
		// holds for every branch below.
		if (transform.name == "s") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				HsR = H;
				DsR = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DsR = Mathf.Infinity;
			}
			// The transform is written after the cast, so the slot names the object whose ray
			// produced the stored distance.
			MsR = transform;
		}
		if (transform.name == "e") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				HeR = H;
				DeR = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}
		if (transform.name == "n") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				HnR = H;
				DnR = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}
		if (transform.name == "a4") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				Ha4R = H;
				Da4R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da4R = Mathf.Infinity;
			}
			Ma4R = transform;
		}
		if (transform.name == "a2") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				Ha2R = H;
				Da2R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da2R = Mathf.Infinity;
			}
			Ma2R = transform;
		}
		if (transform.name == "e2") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				He2R = H;
				De2R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		}
		if (transform.name == "m1") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				Hm1R = H;
				Dm1R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dm1R = Mathf.Infinity;
			}
			Mm1R = transform;
		}
		if (transform.name == "o3") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				Ho3R = H;
				Do3R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do3R = Mathf.Infinity;
			}
			Mo3R = transform;
		}
		if (transform.name == "s2") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				Hs2R = H;
				Ds2R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds2R = Mathf.Infinity;
			}
			Ms2R = transform;
		}
		if (transform.name == "i4") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.right, out H)) {
				Hi4R = H;
				Di4R = H.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di4R = Mathf.Infinity;
			}
			Mi4R = transform;
		}
		// From here on the rays point down along Vector3.down and fill the twelve D slots. The
		// steps are otherwise the same as in the right-pointing branches.
		if (transform.name == "c") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				HcD = H;
				DcD = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DcD = Mathf.Infinity;
			}
			McD = transform;
		}
		if (transform.name == "t") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				HtD = H;
				DtD = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}
		if (transform.name == "l1") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Hl1D = H;
				Dl1D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl1D = Mathf.Infinity;
			}
			Ml1D = transform;
		}
		if (transform.name == "a3") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Ha3D = H;
				Da3D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		if (transform.name == "m") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				HmD = H;
				DmD = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DmD = Mathf.Infinity;
			}
			MmD = transform;
		}
		if (transform.name == "i") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				HiD = H;
				DiD = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (transform.name == "a5") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Ha5D = H;
				Da5D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da5D = Mathf.Infinity;
			}
			Ma5D = transform;
		}
		if (transform.name == "i1") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Hi1D = H;
				Di1D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}
		if (transform.name == "i2") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Hi2D = H;
				Di2D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if (transform.name == "p1") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Hp1D = H;
				Dp1D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dp1D = Mathf.Infinity;
			}
			Mp1D = transform;
		}
		if (transform.name == "c6") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Hc6D = H;
				Dc6D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc6D = Mathf.Infinity;
			}
			Mc6D = transform;
		}
		// Last name checked. An object whose name matches none of these still rebuilds v each
		// frame but writes nothing to the shared fields.
		if (transform.name == "m2") {
			RaycastHit H;
			if (Physics.Raycast (v, Vector3.down, out H)) {
				Hm2D = H;
				Dm2D = H.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dm2D = Mathf.Infinity;
			}
			Mm2D = transform;
		}
	}
}

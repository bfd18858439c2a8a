/*
 * Lets each named tile measure the gap to its nearest collider to the right or below, and
 * publishes the result through static fields that other code can read without a reference to the
 * tile. Every frame, Update builds a ray origin from the object's x and y with z set to -1. It
 * then runs the block whose name matches: a right cast for r, n, i3, l, e1, t and n6, and a down
 * cast for m, k, n, i5, i3, u and s1. Each block writes the hit, its distance and the tile's
 * Transform. Because the fields are static, tiles sharing a name overwrite one another, and the
 * last instance to update wins.
 */
using UnityEngine;

public class ForJoin149 : MonoBehaviour {
	/// <summary>
	/// Transforms of the tiles that last ran each right-casting block. They are set every frame
	/// whether or not the ray hit, and stay null until that tile's first Update.
	/// </summary>
	public static Transform MrR;
	public static Transform MnR;
	public static Transform Mi3R;
	public static Transform MlR;
	public static Transform Me1R;
	public static Transform MtR;
	public static Transform Mn6R;

	public static Transform MmD;
	public static Transform MkD;
	public static Transform MnD;
	public static Transform Mi5D;
	public static Transform Mi3D;
	public static Transform MuD;
	public static Transform Ms1D;

	/// <summary>
	/// Ray origin, rebuilt at the top of every Update before any cast; no block reads it before
	/// that point.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Last successful hits. A miss leaves them unchanged, so check the matching distance field
	/// against Mathf.Infinity to know whether the hit is current.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HnR;
	public static RaycastHit Hi3R;
	public static RaycastHit HlR;
	public static RaycastHit He1R;
	public static RaycastHit HtR;
	public static RaycastHit Hn6R;

	public static RaycastHit HmD;
	public static RaycastHit HkD;
	public static RaycastHit HnD;
	public static RaycastHit Hi5D;
	public static RaycastHit Hi3D;
	public static RaycastHit HuD;
	public static RaycastHit Hs1D;

	/// <summary>
	/// Distances from the z = -1 origin to the hit point, along a ray with no length limit.
	/// Mathf.Infinity marks a miss, and each value is 0 until its tile first updates.
	/// </summary>
	public static float DrR;
	public static float DnR;
	public static float Di3R;
	public static float DlR;
	public static float De1R;
	public static float DtR;
	public static float Dn6R;

	public static float DmD;
	public static float DkD;
	public static float DnD;
	public static float Di5D;
	public static float Di3D;
	public static float DuD;
	public static float Ds1D;

	// Use this for initialization
	void Start () {
		v = this.gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		// Both branches give the same x and y with z = -1, so every cast starts on one depth plane
		// whatever the tile's own z. For example, a tile at (2, 3, 0) casts from (2, 3, -1).
		if (this.gameObject.transform.position.z == -1) {
			v = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, this.gameObject.transform.position.z);
		} else {
			v = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y, -1);
		}

		// The name check is exact and case-sensitive, so a tile whose name matches no block casts
		// nothing.
		if (this.gameObject.transform.name == "r") {
			RaycastHit HtempR;

			// On a miss the hit field keeps the previous frame's value and the distance becomes
			// infinite, so no stale distance remains after a neighbour moves away.
			if (Physics.Raycast(v, Vector3.right, out HtempR)) {
				HrR = HtempR;
				DrR = HtempR.distance;

				// The drawn line is one unit long whatever the hit distance, and it appears only
				// on a hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}

			MrR = this.gameObject.transform;
		}

		// The name n also matches a downward block further on, so a tile named n fills both its R
		// and D fields each frame.
		if (this.gameObject.transform.name == "n") {
			RaycastHit HtempnR;

			// Vector3.right is world +x, so the gap is measured along the world axis regardless of
			// the tile's rotation.
			if (Physics.Raycast(v, Vector3.right, out HtempnR)) {
				HnR = HtempnR;
				DnR = HtempnR.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}

			MnR = this.gameObject.transform;
		}

		// The name i3 also appears in the downward group, so this tile casts in both directions as
		// well.
		if (this.gameObject.transform.name == "i3") {
			RaycastHit HtempnR;

			if (Physics.Raycast(v, Vector3.right, out HtempnR)) {
				Hi3R = HtempnR;
				Di3R = HtempnR.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di3R = Mathf.Infinity;
			}

			Mi3R = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "l") {
			RaycastHit HtempnR;

			if (Physics.Raycast(v, Vector3.right, out HtempnR)) {
				HlR = HtempnR;
				DlR = HtempnR.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DlR = Mathf.Infinity;
			}

			MlR = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "e1") {
			RaycastHit HtempnR;

			if (Physics.Raycast(v, Vector3.right, out HtempnR)) {
				He1R = HtempnR;
				De1R = HtempnR.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De1R = Mathf.Infinity;
			}

			Me1R = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "t") {
			RaycastHit HtempnR;

			if (Physics.Raycast(v, Vector3.right, out HtempnR)) {
				HtR = HtempnR;
				DtR = HtempnR.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DtR = Mathf.Infinity;
			}

			MtR = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "n6") {
			RaycastHit HtempnR;

			if (Physics.Raycast(v, Vector3.right, out HtempnR)) {
				Hn6R = HtempnR;
				Dn6R = HtempnR.distance;

				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dn6R = Mathf.Infinity;
			}

			Mn6R = this.gameObject.transform;
		}

		// Tiles from here on cast downward; the same rule on a miss applies to their fields.
		if (this.gameObject.transform.name == "m") {
			RaycastHit HtempnD;
			
			// Vector3.down is world -y, so the measured gap lies straight below in world space.
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				HmD = HtempnD;
				DmD = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DmD = Mathf.Infinity;
			}

			MmD = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "k") {
			RaycastHit HtempnD;
			
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				HkD = HtempnD;
				DkD = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DkD = Mathf.Infinity;
			}

			MkD = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "n") {
			RaycastHit HtempnD;
			
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				HnD = HtempnD;
				DnD = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DnD = Mathf.Infinity;
			}

			MnD = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "i5") {
			RaycastHit HtempnD;
			
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				Hi5D = HtempnD;
				Di5D = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di5D = Mathf.Infinity;
			}

			Mi5D = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "i3") {
			RaycastHit HtempnD;
			
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				Hi3D = HtempnD;
				Di3D = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di3D = Mathf.Infinity;
			}
			
			Mi3D = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "u") {
			RaycastHit HtempnD;
			
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				HuD = HtempnD;
				DuD = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			
			MuD = this.gameObject.transform;
		}

		if (this.gameObject.transform.name == "s1") {
			RaycastHit HtempnD;
			
			if (Physics.Raycast(v, Vector3.down, out HtempnD)) {
				Hs1D = HtempnD;
				Ds1D = HtempnD.distance;

				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Ds1D = Mathf.Infinity;
			}
			
			// The Transform is stored after the cast, as in every block, so readers get this
			// frame's Transform even on a miss.
			Ms1D = this.gameObject.transform;

		}

	}
}

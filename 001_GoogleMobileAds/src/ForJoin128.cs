/*
 * Each instance whose GameObject name matches one of thirteen fixed names casts a ray every frame
 * from its position, moved onto the z = -1 plane. Eight names cast to the right and five cast
 * downward. The hit, its distance and the caster's transform go into static fields reserved for
 * that name. Other code reads these fields to learn what lies beside or below each named object.
 * If two objects share a name, whichever updates later in the frame overwrites the other's values.
 */
using UnityEngine;

public class ForJoin128 : MonoBehaviour {
	/// <summary>
	/// Each transform stays null until an object with the matching name has run Update once; after
	/// that it is set every frame, whether or not the ray hits.
	/// </summary>
	public static Transform MiR, MeR, MrR, MnR, Mp1R, Mu1R, Mr1R, Ms3R;
	public static Transform MqD, Ms1D, Mi1D, Ms5D, Me1D;
	/// <summary>
	/// Origin of the ray; Update rebuilds it every frame before any cast, so the value set in Start
	/// is never used.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A miss leaves these hits unchanged, so check the matching distance before using one.
	/// </summary>
	public static RaycastHit HiR, HeR, HrR, HnR, Hp1R, Hu1R, Hr1R, Hs3R;
	public static RaycastHit HqD, Hs1D, Hi1D, Hs5D, He1D;
	/// <summary>
	/// Distances stay 0 until a tile first casts, and become infinite on a miss.
	/// </summary>
	public static float DiR, DeR, DrR, DnR, Dp1R, Du1R, Dr1R, Ds3R;
	public static float DqD, Ds1D, Di1D, Ds5D, De1D;
	void Start () {
		v = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Both branches yield the same result, the current x and y with z set to -1; for example,
		// position (2, 3, 0) gives origin (2, 3, -1).
		if(transform.position.z==-1.0f) 
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		else
			v = new Vector3 (transform.position.x, transform.position.y, -1.0f);
		// Names are compared exactly and are all distinct, so at most one branch runs for a given
		// object.
		if (transform.name == "i") {
			RaycastHit hi;
			// A miss leaves HiR at the last frame's value and sets DiR to infinity, so no stale
			// distance outlives the neighbour it measured.
			if (Physics.Raycast (v, Vector3.right, out hi)) {
				HiR = hi;
				DiR = hi.distance;
				// Only a one-unit segment is drawn, not the full hit distance, and only when
				// something was hit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}

		if (transform.name == "e") {
			RaycastHit he;
			if (Physics.Raycast (v, Vector3.right, out he)) {
				HeR = he;
				DeR = he.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}

		if (transform.name == "r") {
			RaycastHit hr;
			if (Physics.Raycast (v, Vector3.right, out hr)) {
				HrR = hr;
				DrR = hr.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}

		if (transform.name == "n") {
			RaycastHit hn;
			if (Physics.Raycast (v, Vector3.right, out hn)) {
				HnR = hn;
				DnR = hn.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}

		if (transform.name == "p1") {
			RaycastHit hp1;
			if (Physics.Raycast (v, Vector3.right, out hp1)) {
				Hp1R = hp1;
				Dp1R = hp1.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dp1R = Mathf.Infinity;
			}
			Mp1R = transform;
		}

		if (transform.name == "u1") {
			RaycastHit hu1;
			if (Physics.Raycast (v, Vector3.right, out hu1)) {
				Hu1R = hu1;
				Du1R = hu1.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Du1R = Mathf.Infinity;
			}
			Mu1R = transform;
		}

		if (transform.name == "r1") {
			RaycastHit hr1;
			if (Physics.Raycast (v, Vector3.right, out hr1)) {
				Hr1R = hr1;
				Dr1R = hr1.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}

		if (transform.name == "s3") {
			RaycastHit hs3;
			if (Physics.Raycast (v, Vector3.right, out hs3)) {
				Hs3R = hs3;
				Ds3R = hs3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Ds3R = Mathf.Infinity;
			}
			Ms3R = transform;
		}

	    // The downward group follows the same pattern, using Vector3.down and the fields ending in
	    // D.
	    if (transform.name == "q") {
			RaycastHit hq;
			if (Physics.Raycast (v, Vector3.down, out hq)) {
				HqD = hq;
				DqD = hq.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DqD = Mathf.Infinity;
			}
			MqD = transform;
		}

		if (transform.name == "s1") {
			RaycastHit hs1;
			if (Physics.Raycast (v, Vector3.down, out hs1)) {
				Hs1D = hs1;
				Ds1D = hs1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Ds1D = Mathf.Infinity;
			}
			Ms1D = transform;
		}

		if (transform.name == "i1") {
			RaycastHit hi1;
			if (Physics.Raycast (v, Vector3.down, out hi1)) {
				Hi1D = hi1;
				Di1D = hi1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}

		if (transform.name == "s5") {
			RaycastHit hs5;
			if (Physics.Raycast (v, Vector3.down, out hs5)) {
				Hs5D = hs5;
				Ds5D = hs5.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Ds5D = Mathf.Infinity;
			}
			Ms5D = transform;
		}

		if (transform.name == "e1") {
			RaycastHit he1;
			if (Physics.Raycast (v, Vector3.down, out he1)) {
				He1D = he1;
				De1D = he1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				De1D = Mathf.Infinity;
			}
			Me1D = transform;
		}
	}
}

/*
 * Each instance casts a ray from its own x and y at depth z = -1, to the right or downward
 * depending on its GameObject's name, and publishes the hit, its distance and its own Transform
 * into static slots shared by every instance. Names "m" and "a1" fill both a right and a down
 * slot, each other listed name fills one, and unlisted names cast nothing. Because the slots are
 * static, two objects with the same name overwrite each other every frame, so whichever Update
 * runs last wins. Other scripts reading these slots in their own Update may see this frame's
 * values or last frame's, depending on execution order.
 */
using UnityEngine;

public class ForJoin147 : MonoBehaviour {
	public static Transform MaR;
	public static Transform MnR;
	public static Transform Ma1R;
	public static Transform MmR;
	public static Transform Md1R;
	public static Transform Mv1R;
	public static Transform Mi2R;
	public static Transform MrD;
	public static Transform MmD;
	public static Transform Ma1D;
	public static Transform Md2D;
	public static Transform Mn3D;
	public static Transform MvD;
	public static Transform Mr1R;
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any cast uses it.
	/// </summary>
	Vector3 v;
	public static RaycastHit HaR;
	public static RaycastHit HnR;
	public static RaycastHit Ha1R;
	public static RaycastHit HmR;
	public static RaycastHit Hd1R;
	public static RaycastHit Hv1R;
	public static RaycastHit Hi2R;
	public static RaycastHit HrD;
	public static RaycastHit HmD;
	public static RaycastHit Ha1D;
	public static RaycastHit Hd2D;
	public static RaycastHit Hn3D;
	public static RaycastHit HvD;
	public static RaycastHit Hr1R;
	/// <summary>
	/// Distance slots: a hit's distance in world units, or Mathf.Infinity after a miss.
	/// </summary>
	public static float DaR = 0.0f;
	public static float DnR = 0.0f;
	public static float Da1R = 0.0f;
	public static float DmR = 0.0f;
	public static float Dd1R = 0.0f;
	public static float Dv1R = 0.0f;
	public static float Di2R = 0.0f;
	public static float DrD = 0.0f;
	public static float DmD = 0.0f;
	public static float Da1D = 0.0f;
	public static float Dd2D = 0.0f;
	public static float Dn3D = 0.0f;
	public static float DvD = 0.0f;
	public static float Dr1R = 0.0f;
// use this for initialization
void Start () {
	v = transform.position;
	}

// Update is called once per frame
void Update () {
		// Either branch yields the current x and y with z = -1, so a position of (3, 2, 0) gives
		// the origin (3, 2, -1); casting in one fixed plane lets objects at other depths still
		// find each other.
		if (transform.position.z == -1.0f) { v = new Vector3(transform.position.x, transform.position.y, transform.position.z); } else { v = new Vector3(transform.position.x, transform.position.y, -1.0f); }
		if (transform.name == "a") {
			// The H slots change only on a hit; after a miss they keep the previous frame's hit,
			// while the D slots become infinite; the D slots start at 0 before the first cast.
			RaycastHit A;if (Physics.Raycast (v, Vector3.right, out A)) { HaR = A; DaR = A.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { DaR = Mathf.Infinity; }
			// The Transform is stored every frame, hit or miss, so the M slot identifies the
			// caster even when its D slot is infinite.
			MaR = transform;
		}
		if (transform.name == "n") {
			RaycastHit B;if (Physics.Raycast (v, Vector3.right, out B)) { HnR = B; DnR = B.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { DnR = Mathf.Infinity; }
			MnR = transform;
		}
		if (transform.name == "a1") {
			RaycastHit C;if (Physics.Raycast (v, Vector3.right, out C)) { Ha1R = C; Da1R = C.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { Da1R = Mathf.Infinity; }
			Ma1R = transform;
		}
		if (transform.name == "i2") {
			RaycastHit F;if (Physics.Raycast (v, Vector3.right, out F)) { Hi2R = F; Di2R = F.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { Di2R = Mathf.Infinity; }
			Mi2R = transform;
		}
		// An object named "m" also matches the downward block below, so it casts twice per frame.
		if (transform.name == "m") {
			RaycastHit G;if (Physics.Raycast (v, Vector3.right, out G)) { HmR = G; DmR = G.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { DmR = Mathf.Infinity; }
			MmR = transform;
		}
		if (transform.name == "d1") {
			RaycastHit I;if (Physics.Raycast (v, Vector3.right, out I)) { Hd1R = I; Dd1R = I.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { Dd1R = Mathf.Infinity; }
			Md1R = transform;
		}
		if (transform.name == "v1") {
			RaycastHit J;if (Physics.Raycast (v, Vector3.right, out J)) { Hv1R = J; Dv1R = J.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { Dv1R = Mathf.Infinity; }
			Mv1R = transform;
		}
		if (transform.name == "r1") {
			RaycastHit L;if (Physics.Raycast (v, Vector3.right, out L)) { Hr1R = L; Dr1R = L.distance; Debug.DrawRay (v, Vector3.right, Color.red); } else { Dr1R = Mathf.Infinity; }
			Mr1R = transform;
		}
		if (transform.name == "r") {
			// From here on the rays point down; only "m" and "a1" appear in both groups.
			RaycastHit P;if (Physics.Raycast (v, Vector3.down, out P)) { HrD = P; DrD = P.distance; Debug.DrawRay (v, Vector3.down, Color.red); } else { DrD = Mathf.Infinity; }
			MrD = transform;
		}
		if (transform.name == "m") {
			RaycastHit Q;if (Physics.Raycast (v, Vector3.down, out Q)) { HmD = Q; DmD = Q.distance; Debug.DrawRay (v, Vector3.down, Color.red); } else { DmD = Mathf.Infinity; }
			MmD = transform;
		}
		// Second cast for "a1", so its right and down results are stored separately.
		if (transform.name == "a1") {
			RaycastHit T;if (Physics.Raycast (v, Vector3.down, out T)) { Ha1D = T; Da1D = T.distance; Debug.DrawRay (v, Vector3.down, Color.red); } else { Da1D = Mathf.Infinity; }
			Ma1D = transform;
		}
		if (transform.name == "d2") {
			RaycastHit W;if (Physics.Raycast (v, Vector3.down, out W)) { Hd2D = W; Dd2D = W.distance; Debug.DrawRay (v, Vector3.down, Color.red); } else { Dd2D = Mathf.Infinity; }
			Md2D = transform;
		}
		if (transform.name == "n3") {
			RaycastHit X;if (Physics.Raycast (v, Vector3.down, out X)) { Hn3D = X; Dn3D = X.distance; Debug.DrawRay (v, Vector3.down, Color.red); } else { Dn3D = Mathf.Infinity; }
			Mn3D = transform;
		}
		// This is "v", distinct from "v1" above, which casts to the right.
		if (transform.name == "v") {
			RaycastHit Y;if (Physics.Raycast (v, Vector3.down, out Y)) { HvD = Y; DvD = Y.distance; Debug.DrawRay (v, Vector3.down, Color.red); } else { DvD = Mathf.Infinity; }
			MvD = transform;
		}
	}
}

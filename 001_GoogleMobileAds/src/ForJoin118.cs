using System.Linq;
using UnityEngine;
using Parse;

/// <summary>
/// Each instance acts only if its GameObject name matches one of the letters below; any other name
/// does nothing. All results go to static fields, so only one tile per name can report, and the
/// last one updated each frame wins.
/// </summary>
public class ForJoin118 : MonoBehaviour {

	public static Transform Mt1R;   // transform of t1 which is to be raycasted to the right
	public static Transform Mr1R;   // transform of r1 which is to be raycasted to the right
	public static Transform McR;    // transform of c which is to be raycasted to the right
	public static Transform Ms4R;   // transform of s4 which is to be raycasted to the right
	public static Transform MoR;    // transform of o which is to be raycasted to the right
	public static Transform MeR;    // transform of e which is to be raycasted to the right

	public static Transform MeD;    // transform of e which is to be raycasted down
	public static Transform MiD;    // transform of i which is to be raycasted down
	public static Transform Mr1D;    // transform of r1 which is to be raycasted down
	public static Transform Mr2D;    // transform of r2 which is to be raycasted down
	public static Transform MvD;    // transform of v which is to be raycasted down


	/// <summary>
	/// Ray origin for this frame; Start's value is always overwritten in Update before any cast.
	/// </summary>
	private Vector3 v;
	public static RaycastHit Ht1R; // casts a ray from  t1 to the right and stores the info of collision
	public static RaycastHit Hr1R; // casts a ray from r1 to the right and stores the info of collision
	public static RaycastHit HcR; // casts a ray from c to the right and stores the info of collision
	public static RaycastHit Hs4R; // casts a ray from s4 to the right and stores the info of collision
	public static RaycastHit HoR; // casts a ray from o to the right and stores the info of collision
	public static RaycastHit HeR; // casts a ray from e to the right and stores the info of collision

	public static RaycastHit HeD; // casts a ray from e to the down and stores the info of collision
	public static RaycastHit HiD; // casts a ray from i to the down and stores the info of collision
	public static RaycastHit Hr1D; // casts a ray from r1 to the down and stores the info of collision
	public static RaycastHit Hr2D; // casts a ray from r2 to the down and stores the info of collision
	public static RaycastHit HvD; // casts a ray from v to the down and stores the info of collision
	/// <summary>
	/// Distances are in world units from v at z = -1, not from the tile's own position when its z
	/// differs.
	/// </summary>
	public static float Dt1R; //  distance of t1 from nearest object in the right
	public static float Dr1R; //  distance of r1 from nearest object in the right
	public static float DcR;  //  distance of c from nearest object in the right
	public static float Ds4R; //  distance of s4 from nearest object in the right
	public static float DoR;  //  distance of o from nearest object in the right
	public static float DeR;  //  distance of e from nearest object in the right

	public static float DeD;  //  distance of e from nearest object in the down
	public static float DiD;  //  distance of i from nearest object in the down

	public static float Dr1D; //  distance of r1 from nearest object in the down
	public static float Dr2D; //  distance of r2 from nearest object in the down
	public static float DvD;  //  distance of v from nearest object in the down




	// Use this for initialization
	void Start () {
		v = transform.position;


	}
	
	// Update is called once per frame
	void Update () {

		// The ray origin is always forced onto z = -1, keeping x and y, so every tile casts in the
		// same depth plane whatever its own z.
		if (transform.position.z==-1f){
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1f);
		}

		if (name == "o") {
			RaycastHit toO;

			// When the ray hits nothing, the hit field keeps its value from the last frame that did
			// hit and the distance becomes infinite, so no stale distance remains after the
			// blocking tile moves away.
			if (Physics.Raycast (v, Vector3.right, out toO)) {
				HoR = toO;
				DoR = toO.distance;
				// The drawn ray is one unit long, whatever the hit distance, and shows only in the
				// Scene view.
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				DoR = Mathf.Infinity;
			}
			// Stored whether or not the ray hit, so the transform is set once this tile has updated
			// even if the hit has not.
			MoR = transform;
		}
		if (name == "e") {
			RaycastHit toE;

			if (Physics.Raycast (v, Vector3.right, out toE)) {
				HeR = toE;
				DeR = toE.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}
		if (name == "r1") {
			RaycastHit toR1;

			if (Physics.Raycast (v, Vector3.right, out toR1)) {
				Hr1R = toR1;
				Dr1R = toR1.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}
		// This repeats the r1 right cast above in the same frame, so r1 casts rightward twice and
		// the second result overwrites the first.
		if (name == "r1") {
			RaycastHit tor1;

			if (Physics.Raycast (v, Vector3.right, out tor1)) {
				Hr1R = tor1;
				Dr1R = tor1.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}
		if (name == "c") {
			RaycastHit toC;

			if (Physics.Raycast (v, Vector3.right, out toC)) {
				HcR = toC;
				DcR = toC.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DcR = Mathf.Infinity;
			}
			McR = transform;
		}
		if (name == "t1") {
			RaycastHit toT1;

			if (Physics.Raycast (v, Vector3.right, out toT1)) {
				Ht1R = toT1;
				Dt1R = toT1.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform; 
		}
		if (name == "s4") {
			RaycastHit toS4;

			if (Physics.Raycast (v, Vector3.right, out toS4)) {
				Hs4R = toS4;
				Ds4R = toS4.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds4R = Mathf.Infinity;
			}
			Ms4R = transform;
		}


		// "e" casts both right and down; its down results go to separate fields from the right
		// ones.
		if (name == "e") {
			RaycastHit toE;

			if (Physics.Raycast (v, Vector3.down, out toE)) {
				HeD = toE;
				DeD = toE.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if (name == "i") {
			RaycastHit toI;

			if (Physics.Raycast (v, Vector3.down, out toI)) {
				HiD = toI;
				DiD = toI.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}

		// "r1" also casts down, storing to the D fields, independent of its right casts.
		if (name == "r1") {
			RaycastHit toR1;

			if (Physics.Raycast (v, Vector3.down, out toR1)) {
				Hr1D = toR1;
				Dr1D = toR1.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		if (name == "r2") {
			RaycastHit toR2;

			if (Physics.Raycast (v, Vector3.down, out toR2)) {
				Hr2D = toR2;
				Dr2D = toR2.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr2D = Mathf.Infinity;
			}
			Mr2D = transform;
		}
		if (name == "v") {
			RaycastHit toV;

			if (Physics.Raycast (v, Vector3.down, out toV)) {
				HvD = toV;
				DvD = toV.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DvD = Mathf.Infinity;
			}
			MvD = transform;
		}

	}
}

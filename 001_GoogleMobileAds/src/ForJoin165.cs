/*
 * Each tile object carrying this component casts one ray per frame from its own position, moved to
 * z = -1, and publishes the result through static fields that other scripts can read without
 * holding a reference. The object's name picks the ray: one group of names casts right along +x,
 * the other casts down along -y, and "d" belongs to both groups, so it casts both rays. For each
 * name the component stores the latest hit, the hit distance and the object's own transform.
 * Because the fields are static, one object per name is assumed; with duplicates, whichever Update
 * runs last in the frame wins.
 */
using UnityEngine;


public class ForJoin165 : MonoBehaviour {
	/// <summary>
	/// Transforms of the right-casting objects, one per name. Each is assigned by that object's
	/// Update every frame and stays null until that object has run Update once.
	/// </summary>
	public static Transform MfR;
	public static Transform Me1R;
	public static Transform Ma2R;
	public static Transform Mi1R;
	public static Transform MuR;
	public static Transform MrR;
	public static Transform MdR;
	public static Transform Mi2R;
	public static Transform Mi3R;
	
	/// <summary>
	/// Transforms of the down-casting objects, filled the same way as the right-casting group
	/// above.
	/// </summary>
	public static Transform MnD;
	public static Transform MiD;
	public static Transform MdD;
	public static Transform Mo1D;
	public static Transform Mr4D;
	public static Transform Mo2D;
	public static Transform Mc1D;
	public static Transform MwD;
	
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any ray is cast.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// Last successful right-ray hits. A miss leaves the previous hit in place, so check the
	/// matching distance before trusting it.
	/// </summary>
	public static RaycastHit HfR;
	public static RaycastHit He1R;
	public static RaycastHit Ha2R;
	public static RaycastHit Hi1R;
	public static RaycastHit HuR;
	public static RaycastHit HrR;
	public static RaycastHit HdR;
	public static RaycastHit Hi2R;
	public static RaycastHit Hi3R;
	
	public static RaycastHit HnD;
	public static RaycastHit HiD;
	public static RaycastHit HdD;
	public static RaycastHit Ho1D;
	public static RaycastHit Hr4D;
	public static RaycastHit Ho2D;
	public static RaycastHit Hc1D;
	public static RaycastHit HwD;
	
	/// <summary>
	/// Hit distances in world units, or Mathf.Infinity after a miss. They read 0 until the named
	/// object's first Update, which cannot be told apart from a hit at zero range.
	/// </summary>
	public static float DfR;
	public static float De1R;
	public static float Da2R;
	public static float Di1R;
	public static float DuR;
	public static float DrR;
	public static float DdR;
	public static float Di2R;
	public static float Di3R;
	
	public static float DnD;
	public static float DiD;
	public static float DdD;
	public static float Do1D;
	public static float Dr4D;
	public static float Do2D;
	public static float Dc1D;
	public static float DwD;
	
	
	
	
	/// <summary>
	/// Seeds the origin with the start position; Update replaces it before every use.
	/// </summary>
	void Start () {
		v = transform.position;
	}
	
	void Update () {
		// Both branches give the object's x and y with z equal to -1. For example, a tile at (2,
		// 3, 0) casts from (2, 3, -1), so the rays run in one fixed plane whatever the tile's
		// depth.
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);	
		}
		else {
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}
		
		// Names are compared exactly and case-sensitively. An object whose name matches none of
		// these checks casts nothing and touches no field.
		if (transform.name == "f") {
			RaycastHit rhfR;
			// On a miss the hit static keeps its previous value rather than being cleared and the
			// distance becomes infinite, so no stale distance remains after tiles separate. The
			// tile reference below is refreshed on every frame.
			if (Physics.Raycast(v, Vector3.right, out rhfR)) {
				HfR = rhfR;
				DfR = rhfR.distance;
				// DrawRay draws a one-unit line only in the editor view and only on a hit, so it
				// shows the direction, not the distance to what was hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DfR = Mathf.Infinity;
			}
			
			MfR = transform;
		}
		if (transform.name == "e1") {
			RaycastHit rhe1R;
			if (Physics.Raycast(v, Vector3.right, out rhe1R)) {
				He1R = rhe1R;
				De1R = rhe1R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De1R = Mathf.Infinity;
			}
			
			Me1R = transform;
		}
		if (transform.name == "a2") {
			RaycastHit rha2R;
			if (Physics.Raycast(v, Vector3.right, out rha2R)) {
				Ha2R = rha2R;
				Da2R = rha2R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da2R = Mathf.Infinity;
			}
			
			Ma2R = transform;
		}
		if (transform.name == "i1") {
			RaycastHit rhi1R;
			if (Physics.Raycast(v, Vector3.right, out rhi1R)) {
				Hi1R = rhi1R;
				Di1R = rhi1R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di1R = Mathf.Infinity;
			}
			
			Mi1R = transform;
		}

		if (transform.name == "u") {
			RaycastHit rhuR;
			if (Physics.Raycast(v, Vector3.right, out rhuR)) {
				HuR = rhuR;
				DuR = rhuR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DuR = Mathf.Infinity;
			}
			
			MuR = transform;
		}
		if (transform.name == "r") {
			RaycastHit rhrR;
			if (Physics.Raycast(v, Vector3.right, out rhrR)) {
				HrR = rhrR;
				DrR = rhrR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			
			MrR = transform;
		}
		// "d" also matches the down-ray check further below, so this object fills both DdR and DdD
		// in the same frame.
		if (transform.name == "d") {
			RaycastHit rhdR;
			if (Physics.Raycast(v, Vector3.right, out rhdR)) {
				HdR = rhdR;
				DdR = rhdR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DdR = Mathf.Infinity;
			}
			
			MdR = transform;
		}
		if (transform.name == "i2") {
			RaycastHit rhi2R;
			if (Physics.Raycast(v, Vector3.right, out rhi2R)) {
				Hi2R = rhi2R;
				Di2R = rhi2R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di2R = Mathf.Infinity;
			}
			
			Mi2R = transform;
		}
		if (transform.name == "i3") {
			RaycastHit rhi3R;
			if (Physics.Raycast(v, Vector3.right, out rhi3R)) {
				Hi3R = rhi3R;
				Di3R = rhi3R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di3R = Mathf.Infinity;
			}
			
			Mi3R = transform;
		}


		// Down-ray group: the same pattern as above, but cast along Vector3.down, the negative y
		// direction.
		if (transform.name == "n") {
			RaycastHit rhnD;
			if (Physics.Raycast(v, Vector3.down, out rhnD)) {
				HnD = rhnD;
				DnD = rhnD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DnD = Mathf.Infinity;
			}
			
			MnD = transform;
		}
		if (transform.name == "i") {
			RaycastHit rhiD;
			if (Physics.Raycast(v, Vector3.down, out rhiD)) {
				HiD = rhiD;
				DiD = rhiD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			
			MiD = transform;
		}
		if (transform.name == "d") {
			RaycastHit rhdD;
			if (Physics.Raycast(v, Vector3.down, out rhdD)) {
				HdD = rhdD;
				DdD = rhdD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DdD = Mathf.Infinity;
			}
			
			MdD = transform;
		}
		if (transform.name == "o1") {
			RaycastHit rho1D;
			if (Physics.Raycast(v, Vector3.down, out rho1D)) {
				Ho1D = rho1D;
				Do1D = rho1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do1D = Mathf.Infinity;
			}
			
			Mo1D = transform;
		}
		if (transform.name == "r4") {
			RaycastHit rhr4D;
			if (Physics.Raycast(v, Vector3.down, out rhr4D)) {
				Hr4D = rhr4D;
				Dr4D = rhr4D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr4D = Mathf.Infinity;
			}
			
			Mr4D = transform;
		}
		if (transform.name == "o2") {
			RaycastHit rho2D;
			if (Physics.Raycast(v, Vector3.down, out rho2D)) {
				Ho2D = rho2D;
				Do2D = rho2D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do2D = Mathf.Infinity;
			}
			
			Mo2D = transform;
		}
		if (transform.name == "c1") {
			RaycastHit rhc1D;
			if (Physics.Raycast(v, Vector3.down, out rhc1D)) {
				Hc1D = rhc1D;
				Dc1D = rhc1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc1D = Mathf.Infinity;
			}
			
			Mc1D = transform;
		}
		// Last check in the chain. Each name check is independent rather than else-if, so adding a
		// name means adding another full block and its three statics.
		if (transform.name == "w") {
			RaycastHit rhwD;
			if (Physics.Raycast(v, Vector3.down, out rhwD)) {
				HwD = rhwD;
				DwD = rhwD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DwD = Mathf.Infinity;
			}
			
			MwD = transform;
		}
	}
	
}

/*
 * Each frame, publishes what lies directly right of or below a fixed set of objects, each picked
 * by its exact name, through static fields that any script can read without holding a reference.
 * Update first moves the ray origin onto the z = -1 plane. The branch matching the object's name
 * then casts one ray and stores the hit, its distance and the caster's Transform in that name's
 * group of fields. All instances share these fields, so two objects with the same name overwrite
 * each other, and whichever Update runs later in the frame wins.
 */
using UnityEngine;

public class ForJoin100 : MonoBehaviour {
		/// <summary>
		/// Transform of the object each field names, for example MmR holds the object named m; the
		/// R group is filled by rightward casts and the D group by downward ones.
		/// </summary>
		public static Transform MmR;
		public static Transform MxR;
		public static Transform MlR;
		public static Transform Mi1R;
		public static Transform Ma3R;
		public static Transform Ma5R;
		public static Transform Ml3R;
		public static Transform Ms4R;
		public static Transform MuD;
		public static Transform Ms2D;
		public static Transform MeD;
		public static Transform MiD;
		public static Transform Mo4D;
		public static Transform Ma3D;
		public static Transform Mh2D;
		public static Transform Ms3D;
		public static Transform Ml1D;
		public static Transform Me1D;
		/// <summary>
		/// Ray origin: the object's position with z forced to -1, rebuilt at the start of every
		/// Update.
		/// </summary>
		private Vector3 v;
		/// <summary>
		/// Last successful hit per name, stored as a struct copy; check the matching D field
		/// against Mathf.Infinity before relying on one of these.
		/// </summary>
		public static RaycastHit HmR;
		public static RaycastHit HxR;
		public static RaycastHit HlR;
		public static RaycastHit Hi1R;
		public static RaycastHit Ha3R;
		public static RaycastHit Ha5R;
		public static RaycastHit Hl3R;
		public static RaycastHit Hs4R;
		public static RaycastHit HuD;
		public static RaycastHit Hs2D;
		public static RaycastHit HeD;
		public static RaycastHit HiD;
		public static RaycastHit Ho4D;
		public static RaycastHit Ha3D;
		public static RaycastHit Hh2D;
		public static RaycastHit Hs3D;
		public static RaycastHit Hl1D;
		public static RaycastHit He1D;
		/// <summary>
		/// Distance in world units along the ray to the hit, or Mathf.Infinity after a miss; it
		/// stays at its default 0 until that name's object has run Update once, which reads like an
		/// adjacent hit.
		/// </summary>
		public static float DmR;
		public static float DxR;
		public static float DlR;
		public static float Di1R;
		public static float Da3R;
		public static float Da5R;
		public static float Dl3R;
		public static float Ds4R;
		public static float DuD;
		public static float Ds2D;
		public static float DeD;
		public static float DiD;
		public static float Do4D;
		public static float Da3D;
		public static float Dh2D;
		public static float Ds3D;
		public static float Dl1D;
		public static float De1D;
	void Start () {
		v = transform.position;
	}

	// Update is called once per frame
	void Update () {
		// Exact float comparison; either branch yields z = -1, so an object at (2, 3, 0) casts
		// from (2, 3, -1) and all rays share one plane whatever the object's depth.
		if (transform.position.z == -1) {
		v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);}
		else{
			v = new Vector3 (transform.position.x, transform.position.y, -1);}
		
		// These are separate, case-sensitive checks rather than else-ifs; a name matching none
		// does nothing, and the name is read every frame, so renaming an object switches its
		// branch.
		if(transform.name=="m"){
			RaycastHit hit;
			// When the ray hits nothing, the hit field keeps its value from the last frame that did
			// hit and the distance becomes infinite, so readers see no stale neighbour after a tile
			// moves away.
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				HmR = hit;
				DmR = hit.distance;
				// Draws only one unit, from v to v + (1, 0, 0), and only in the Scene view, not
				// out to the hit point.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DmR = Mathf.Infinity;
			}
			// Set after the cast whatever its result, so MmR is current even on frames where
			// nothing lies to the right.
			MmR=transform;
		}
		if(transform.name=="x"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				HxR = hit;
				DxR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DxR = Mathf.Infinity;
			}
			MxR=transform;
		}
		if(transform.name=="l"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				HlR = hit;
				DlR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DlR = Mathf.Infinity;
			}
			MlR=transform;
		}
		if(transform.name=="i1"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				Hi1R = hit;
				Di1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di1R = Mathf.Infinity;
			}
			
			Mi1R=transform;
		}
		if(transform.name=="a5"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				Ha5R = hit;
				Da5R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da5R = Mathf.Infinity;
			}
			Ma5R=transform;
		}
		if(transform.name=="l3"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				Hl3R = hit;
				Dl3R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dl3R = Mathf.Infinity;
			}
			Ml3R=transform;
		}
		if(transform.name=="s4"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				Hs4R = hit;
				Ds4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds4R = Mathf.Infinity;
			}
			Ms4R=transform;
		}
		// An object named a3 also matches the downward a3 branch below, so it fills both its R and
		// D fields each frame, and Ma3R and Ma3D hold the same Transform.
		if(transform.name=="a3"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.right, out hit)) {
				Ha3R = hit;
				Da3R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da3R = Mathf.Infinity;
			}
			Ma3R=transform;
	}
		if(transform.name=="u"){
			RaycastHit hit;
			// Downward branches mirror the rightward ones but cast along -y with Vector3.down and
			// write the D fields.
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD=transform;
	}
		if(transform.name=="s2"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				Hs2D = hit;
				Ds2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Ds2D = Mathf.Infinity;
			}
			Ms2D=transform;
	}
		if(transform.name=="e"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				HeD = hit;
				DeD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD=transform;
	}
		if(transform.name=="i"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD=transform;
	}
		if(transform.name=="o4"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				Ho4D = hit;
				Do4D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do4D = Mathf.Infinity;
			}
			Mo4D=transform;
	}
		// Reuses the same origin v as the rightward a3 cast above.
		if(transform.name=="a3"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				Ha3D = hit;
				Da3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da3D = Mathf.Infinity;
			}
			Ma3D=transform;
	}
		if(transform.name=="h2"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				Hh2D = hit;
				Dh2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dh2D = Mathf.Infinity;
			}
			Mh2D=transform;
	}
		if(transform.name=="s3"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				Hs3D = hit;
				Ds3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Ds3D = Mathf.Infinity;
			}
			Ms3D=transform;
	}
		if(transform.name=="l1"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				Hl1D = hit;
				Dl1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl1D = Mathf.Infinity;
			}
			Ml1D=transform;
	}
		// Last branch: in one frame an object writes at most two field groups, and only a3 writes
		// two.
		if(transform.name=="e1"){
			RaycastHit hit;
			if (Physics.Raycast (v , Vector3.down, out hit)) {
				He1D = hit;
				De1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De1D = Mathf.Infinity;
			}
			Me1D=transform;
	}
	}
}

/*
 * Each frame, a tile whose name is one of twelve fixed names casts a ray from its position, either
 * rightward or downward, and publishes the hit, its distance and its own transform in static
 * fields shared by every instance. Tiles named r1 and o1 cast both ways, and the rest cast one
 * way. Because the fields are static, the last tile of a given name to update wins, and reading
 * them needs no reference to any instance.
 */
using UnityEngine;

public class ForJoin40 : MonoBehaviour {

	/// <summary>
	/// Suffix R marks a rightward ray and D a downward one. Each field holds the transform of the
	/// tile that last cast that ray, and stays null until such a tile first updates.
	/// </summary>
	public static Transform Mr1R, Mo1R, Mm1R, MlR, Ma3R, Mm2R, Me2R, Mo1D, MsD, Mo4D, Mm3D, MaD, Mr1D, Mb2D;
	Vector3 v;

	/// <summary>
	/// Each hit other than Hr1R keeps its last value when a later raycast misses, while every
	/// distance becomes infinite, so separated tiles no longer read as adjacent.
	/// </summary>
	public static RaycastHit Hr1R, Ho1R, Hm1R, HlR, Ha3R, Hm2R, He2R, Ho1D, HsD, Ho4D, Hm3D, HaD, Hr1D, Hb2D;
	
	/// <summary>
	/// Distances read 0 until the matching tile's first Update. A miss sets Mathf.Infinity, because
	/// the ray has no length limit.
	/// </summary>
	public static float Dr1R, Do1R, Dm1R, DlR, Da3R, Dm2R, De2R, Do1D, DsD, Do4D, Dm3D, DaD, Dr1D, Db2D;
	
	/// <summary>
	/// The value set here is replaced on the first Update, which recomputes v every frame so that a
	/// moved tile casts from its current position.
	/// </summary>
	void Start() {
		v = transform.position;
	}
		
	void Update () {
		// The ray origin always has z = -1, whatever the tile's depth, so a tile at (2, 3, 0)
		// casts from (2, 3, -1). When z already equals -1, both branches give the same result.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x , transform.position.y , -1 );
		}
				
		// These are separate ifs rather than else-if, so a name such as r1 runs both its rightward
		// block here and its downward block further down in the same frame.
		if (transform.name == "r1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hr1R = hit;
					
				Dr1R = hit.distance;
					
				// The line is drawn only on a hit and is always one unit long, whatever
				// hit.distance is.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Hr1R = new RaycastHit ();
				Dr1R = Mathf.Infinity;
			}
			// This is set on hit and miss alike, so readers get the transform even when the ray
			// found nothing.
			Mr1R = transform;

		}
		
		if (transform.name == "o1") {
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
		
		if (transform.name == "m1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hm1R = hit;
					
				Dm1R = hit.distance;
					
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				Dm1R = Mathf.Infinity;
			}
			Mm1R = transform;
		}

		if (transform.name == "l") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HlR = hit;
					
				DlR = hit.distance;
					
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				DlR = Mathf.Infinity;
			}
			MlR = transform;
		}
		
		if (transform.name == "a3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha3R = hit;
					
				Da3R = hit.distance;
					
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da3R = Mathf.Infinity;
			}
			Ma3R = transform;
		}
		
		if (transform.name == "m2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hm2R = hit;
					
				Dm2R = hit.distance;
					
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				Dm2R = Mathf.Infinity;
			}
			Mm2R = transform;
		}
		
		if (transform.name == "e2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He2R = hit;
					
				De2R = hit.distance;
					
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			} else {
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		}
		
		// Downward rays use -Vector3.up, the negative y axis, from the same z = -1 origin.
		if (transform.name == "o1") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Ho1D = hit;
					
				Do1D = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		
		if (transform.name == "s") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				HsD = hit;
					
				DsD = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
				
			} else {
				DsD = Mathf.Infinity;
			}
			MsD = transform;
		}
		
		if (transform.name == "o4") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Ho4D = hit;
					
				Do4D = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				Do4D = Mathf.Infinity;
			}
			Mo4D = transform;
		}
		
		if (transform.name == "m3") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Hm3D = hit;
					
				Dm3D = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
				
			} else {
				Dm3D = Mathf.Infinity;
			}
			Mm3D = transform;
		}
		
		if (transform.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				HaD = hit;
					
				DaD = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		
		if (transform.name == "r1") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Hr1D = hit;
					
				Dr1D = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
				
			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		
		if (transform.name == "b2") {
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Hb2D = hit;
					
				Db2D = hit.distance;
					
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				Db2D = Mathf.Infinity;
			}
			Mb2D = transform;
		}
	}
}

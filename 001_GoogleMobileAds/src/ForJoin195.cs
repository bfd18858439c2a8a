/*
 * Each frame, the object casts a physics ray from its position, with z held at -1, either to the
 * right or downward, depending on its exact GameObject name. It publishes the result in static
 * fields that any script can read. Each name has its own set of fields: the last hit, the hit
 * distance (infinity on a miss) and the object's transform. Fields ending in R come from rightward
 * rays, and those ending in D come from downward ones. Two objects with the same name write the
 * same statics, so whichever Update runs later in a frame wins.
 */
using UnityEngine;

public class ForJoin195 : MonoBehaviour {

	//Variables and Vectors
	Vector3 v;
	public static Transform MhR;
	public static RaycastHit HhR;
	public static float DhR;
	public static Transform MuR;
	public static RaycastHit HuR;
	public static float DuR;
	public static Transform MaR;
	public static RaycastHit HaR;
	public static float DaR;
	public static Transform Mi2R;
	public static RaycastHit Hi2R;
	public static float Di2R;
	public static Transform Mt1R;
	public static RaycastHit Ht1R;
	public static float Dt1R;
	public static Transform MeR;
	public static RaycastHit HeR;
	public static float DeR;
	public static Transform MlD;
	public static RaycastHit HlD;
	public static float DlD;
	public static Transform Mn1D;
	public static RaycastHit Hn1D;
	public static float Dn1D;
	public static Transform MdD;
	public static RaycastHit HdD;
	public static float DdD;
	public static Transform Ma3D;
	public static RaycastHit Ha3D;
	public static float Da3D;
	public static Transform MgD;
	public static RaycastHit HgD;
	public static float DgD;
	public static Transform Ma4D;
	public static RaycastHit Ha4D;
	public static float Da4D;
	public static Transform MeD;
	public static RaycastHit HeD;
	public static float DeD;

	//Get Initiated
	void Start () {

		v = transform.position;
	}
	
	//Update and make it Update
	void Update () {

		//Position of this object
		if (transform.position.z == -1) {

			// Both branches leave v with a z of exactly -1. For a position of (3, 2, 0), the else
			// branch gives (3, 2, -1), so every ray starts on the same depth plane whatever the
			// object's own z is.
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);

		} else {

			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		//Raycasting

		//h
		if (transform.name == "h") {
			
			RaycastHit hit;
			
			// The hit field is overwritten only when the ray hits something; on a miss it keeps the
			// value from the last hit and the distance becomes infinite, while the transform field
			// below is still set.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				
				HhR = hit;
				
				DhR = hit.distance;
				
				// DrawRay takes the unit direction as its length, so the Scene view shows a
				// one-unit line from v, and only on frames where the ray hit; it does not reflect
				// the hit distance.
				Debug.DrawRay(v , Vector3.right, Color.red);
				
			} else {
				// Infinity makes any check of the form distance < limit false on a miss, even
				// though HhR still holds an older hit.
				DhR = Mathf.Infinity;
			}
			
			MhR = transform;
			
		}
		
		//u
		if (transform.name == "u") {
			
			RaycastHit hit;
			
			// This Raycast overload has no length limit and uses Unity's default raycast layers,
			// so the nearest collider to the right counts at any range.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				
				HuR = hit;
				
				DuR = hit.distance;
				
				Debug.DrawRay(v , Vector3.right, Color.red);
				
			} else {
				DuR = Mathf.Infinity;
			}
			
			MuR = transform;
			
		}
		
		//a
		if (transform.name == "a") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				
				HaR = hit;
				
				DaR = hit.distance;
				
				Debug.DrawRay(v , Vector3.right, Color.red);
				
			} else {
				DaR = Mathf.Infinity;
			}
			
			MaR = transform;
			
		}
		
		//i2
		if (transform.name == "i2") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				
				Hi2R = hit;
				
				Di2R = hit.distance;
				
				Debug.DrawRay(v , Vector3.right, Color.red);
				
			} else {
				Di2R = Mathf.Infinity;
			}
			
			Mi2R = transform;
			
		}
		
		//t1
		if (transform.name == "t1") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				
				Ht1R = hit;
				
				Dt1R = hit.distance;
				
				Debug.DrawRay(v , Vector3.right, Color.red);
				
			} else {
				Dt1R = Mathf.Infinity;
			}
			
			Mt1R = transform;
			
		}
		
		//e
		if (transform.name == "e") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				
				HeR = hit;
				
				DeR = hit.distance;
				
				Debug.DrawRay(v , Vector3.right, Color.red);
				
			} else {
				DeR = Mathf.Infinity;
			}
			
			MeR = transform;
			
		}
		
		//n1
		if (transform.name == "n1") {
			
			RaycastHit hit;
			
			// From n1 on, the rays go along Vector3.down (negative y) and fill the D fields,
			// starting from the same z = -1 point.
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				Hn1D = hit;
				
				Dn1D = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				Dn1D = Mathf.Infinity;
			}
			
			Mn1D = transform;
			
		}
		
		//d
		if (transform.name == "d") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				HdD = hit;
				
				DdD = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				DdD = Mathf.Infinity;
			}
			
			MdD = transform;
			
		}

		//a3
		if (transform.name == "a3") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				Ha3D = hit;
				
				Da3D = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				Da3D = Mathf.Infinity;
			}
			
			Ma3D = transform;
			
		}
		
		//g
		if (transform.name == "g") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				HgD = hit;
				
				DgD = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				DgD = Mathf.Infinity;
			}
			
			MgD = transform;
			
		}
		
		//a4
		if (transform.name == "a4") {
			
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				Ha4D = hit;
				
				Da4D = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				Da4D = Mathf.Infinity;
			}
			
			Ma4D = transform;
			
		}
		
		//e
		if (transform.name == "e") {
			
			// This is the second test of the name "e" in the same Update, after the rightward
			// block. An object named "e" therefore fills both HeR, DeR and MeR and HeD, DeD and
			// MeD every frame from the same start point v.
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				HeD = hit;
				
				DeD = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				DeD = Mathf.Infinity;
			}
			
			MeD = transform;
			
		}
		
		//l
		if (transform.name == "l") {
			
			// The l block comes last even though its fields are declared first among the D fields.
			// The order does not matter here, because each block writes only its own fields.
			RaycastHit hit;
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				
				HlD = hit;
				
				DlD = hit.distance;
				
				Debug.DrawRay(v , Vector3.down, Color.red);
				
			} else {
				DlD = Mathf.Infinity;
			}
			
			MlD = transform;
			
		}

	}
}

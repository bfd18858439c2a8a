/*
 * Each frame, every object with this component casts a ray from its own x and y at depth z = -1,
 * to the right, downward or both, depending on its exact GameObject name. It then publishes the
 * hit, the hit distance and its own Transform in static fields that other scripts read. All
 * instances share these fields, so each name's slot holds whatever the matching object that
 * updated last wrote. Before that object's first Update, its distance reads 0 and its Transform is
 * null.
 */
using UnityEngine;

public class ForJoin91 : MonoBehaviour {

	/// <summary>
	/// Each Transform is set by the matching object whether or not its ray hit.
	/// </summary>
	public static Transform MaR;
	public static Transform MiR;
	public static Transform Mr1R;
	public static Transform Mr2R;
	public static Transform Mn1R;
	public static Transform Ml1R;
	public static Transform Mr1D;
	public static Transform MaD;
	public static Transform Ml3R;
	public static Transform Mh1D;
	public static Transform MtD;
	public static Transform Mi1D;
	private Vector3 v;
	/// <summary>
	/// A hit is overwritten only when the ray hits, so after a miss it still holds an earlier
	/// result; check the matching distance for infinity first.
	/// </summary>
	public static RaycastHit HaR;
	public static RaycastHit HiR;
	public static RaycastHit Hr1R;
	public static RaycastHit Hr2R;
	public static RaycastHit Hn1R;
	public static RaycastHit Hl1R;
	public static RaycastHit Hr1D;
	public static RaycastHit HaD;
	public static RaycastHit Hl3R;
	public static RaycastHit Hh1D;
	public static RaycastHit HtD;
	public static RaycastHit Hi1D;
		
	/// <summary>
	/// Distances are world units from the ray origin at z = -1, not from the piece's own z; they
	/// become infinite on a miss.
	/// </summary>
	public static float DaR;
	/// <summary>
	/// Each distance pairs by suffix with the hit and Transform of the same suffix, such as DiR
	/// with HiR and MiR. R fields come from the rightward ray and D fields from the downward one.
	/// </summary>
	public static float DiR;
	public static float Dr1R;
	public static float Dr2R;
	public static float Dn1R;
	public static float Dl1R;
	public static float Dr1D;
	public static float DaD;
	public static float Dl3R;
	public static float Dh1D;
	public static float DtD;
	public static float Di1D;

	void Start() {
	
		v=transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Both branches give z = -1. For an object at (2, 3, 0.5) the origin is (2, 3, -1), and a
		// collider face at x = 4.5 gives DaR = 2.5.
		if(transform.position.z == -1) {
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v=new Vector3(transform.position.x,transform.position.y,-1);
		}
	
		// Names are compared exactly and case-sensitively, and the checks are separate ifs, so one
		// object can run several blocks.
		if(transform.name == "a") {
			
			RaycastHit h;
			
			// With no length or layer mask given, the ray is unlimited and h is the nearest hit on
			// the default raycast layers.
			if(Physics.Raycast(v, Vector3.right, out h)) {
				HaR = h;
				DaR = h.distance;
				// The drawn line is one unit long, not the hit distance, and shows only in the
				// editor's Scene view.
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				DaR = Mathf.Infinity;
			}
			
			MaR = transform;
		}
		
		if(transform.name == "r1") {
			
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.right, out h)) {
				Hr1R = h;
				Dr1R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				Dr1R = Mathf.Infinity;
			}
			
			Mr1R = transform;
		}
		
		if(transform.name == "r2") {
			
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.right, out h)) {
				Hr2R = h;
				Dr2R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				Dr2R = Mathf.Infinity;
			}
			
			Mr2R = transform;
		}
		
		if(transform.name == "n1") {
			
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.right, out h)) {
				Hn1R = h;
				Dn1R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				Dn1R = Mathf.Infinity;
			}
			
			Mn1R = transform;
		}
		
		if(transform.name == "l1") {
			
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.right, out h)) {
				Hl1R = h;
				Dl1R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				Dl1R = Mathf.Infinity;
			}
			
			Ml1R = transform;
		}
		
		if(transform.name == "l3") {
			
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.right, out h)) {
				Hl3R = h;
				Dl3R = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				Dl3R = Mathf.Infinity;
			}
			
			Ml3R = transform;
		}
		
		if(transform.name == "i") {
			
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.right, out h)) {
				HiR = h;
				DiR = h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);										
			} else {
				DiR = Mathf.Infinity;
			}
			
			MiR = transform;
		}

		// This object's rightward results were stored above; this block fills its separate
		// downward fields.
		if(transform.name == "r1"){
			RaycastHit h;

			if(Physics.Raycast(v, Vector3.down, out h)) {
				Hr1D = h;
				Dr1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 							
			} else {
				Dr1D = Mathf.Infinity;
			}

			Mr1D = transform;
		}

		if(transform.name == "a"){
			RaycastHit h;

			if(Physics.Raycast(v, Vector3.down, out h)) {
				HaD = h;
				DaD = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			} else {
				DaD = Mathf.Infinity;
			}

			MaD = transform;
		}

		if(transform.name == "a"){
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.down, out h)) {
				HaD = h;
				DaD = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			} else {
				DaD = Mathf.Infinity;
			}
			
			MaD = transform;
		}

		if(transform.name == "r1"){
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.down, out h)) {
				Hr1D = h;
				Dr1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 							
			} else {
				Dr1D = Mathf.Infinity;
			}
			
			Mr1D = transform;
		}

		// These names cast only downward, so they never write rightward fields.
		if(transform.name == "h1"){
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.down, out h)) {
				Hh1D = h;
				Dh1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 							
			} else {
				Dh1D = Mathf.Infinity;
			}
			
			Mh1D = transform;
		}

		if(transform.name == "t"){
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.down, out h)) {
				HtD = h;
				DtD = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			} else {
				DtD = Mathf.Infinity;
			}
			
			MtD = transform;
		}

		if(transform.name == "i1"){
			RaycastHit h;
			
			if(Physics.Raycast(v, Vector3.down, out h)) {
				Hi1D = h;
				Di1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); 
			} else {
				Di1D = Mathf.Infinity;
			}
			
			Mi1D = transform;
		}
	}
}

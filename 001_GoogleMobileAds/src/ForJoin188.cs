/*
 * Each instance, selected by its GameObject name among eight fixed names, casts a ray from its
 * position moved onto the plane z = -1 and publishes the hit, distance and its own transform into
 * static fields shared by every instance. Names e, i, u and r1 cast to the right into the R
 * fields; o, a1, t and l cast downward into the D fields. An object with any other name casts
 * nothing, and if two objects share a name, whichever updates later in a frame overwrites the
 * slot.
 */
using UnityEngine;

public class ForJoin188 : MonoBehaviour
{
	public static Transform MeR, MiR, MuR, Mr1R,
	MlD, MoD, Ma1D, MtD;
	
	/// <summary>
	/// Ray origin: the current position with z forced to -1, so every ray runs in the same plane.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// A hit keeps its last value when a later ray hits nothing, while its distance becomes
	/// infinite, so a moved-away neighbour no longer reads as present.
	/// </summary>
	public static RaycastHit HeR, HiR, HuR, Hr1R,
	HlD, HoD, Ha1D, HtD;
	
	public static float DeR, DiR, DuR, Dr1R,
	DlD, DoD, Da1D, DtD;
 
	void Start () {
		
		// Update recomputes v before any ray is cast, so this value is never used for a ray.
		v = transform.position;
	}
	
	void Update () {
		
		// Both branches yield z = -1, for example (2, 3, 0) becomes (2, 3, -1) and (2, 3, -1)
		// stays as is.
		if(transform.position.z == -1f) {
			
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		
		else {
			
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}
		
		if(transform.name == "e") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.right, out hit)) {
				
				HeR = hit;
				DeR = hit.distance;
				
				// The drawn segment is one unit long, not the hit distance, and shows only in the
				// Scene view.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			
			// The transform is published whether or not the ray hit anything.
			MeR = transform;
			
		}
		
		if(transform.name == "i") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.right, out hit)) {
				
				HiR = hit;
				DiR = hit.distance;
				
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DiR = Mathf.Infinity;
			}
			
			MiR = transform;
			
		}

		if(transform.name == "u") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.right, out hit)) {
				
				HuR = hit;
				DuR = hit.distance;
				
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DuR = Mathf.Infinity;
			}
			
			MuR = transform;
			
		}

		if(transform.name == "r1") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.right, out hit)) {
				
				Hr1R = hit;
				Dr1R = hit.distance;
				
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
			
			Mr1R = transform;
			
		}
		
		// Downward group: a miss sets the distance to infinity, leaving the previous hit in place.
		if(transform.name == "o") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.down, out hit)) {
				
				HoD = hit;
				DoD = hit.distance;
				
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DoD = Mathf.Infinity;
			}
			
			MoD = transform;
			
		}
		
		if(transform.name == "a1") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.down, out hit)) {
				
				Ha1D = hit;
				Da1D = hit.distance;
				
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Da1D = Mathf.Infinity;
			}
			
			Ma1D = transform;
			
		}
		
		if(transform.name == "t") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.down, out hit)) {
				
				HtD = hit;
				DtD = hit.distance;
				
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DtD = Mathf.Infinity;
			}
			
			MtD = transform;
			
		}
		
		if(transform.name == "l") {
			
			RaycastHit hit;
			
			if(Physics.Raycast(v, Vector3.down, out hit)) {
				
				HlD = hit;
				DlD = hit.distance;
				
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
			
			MlD = transform;
			
		}
	}
}

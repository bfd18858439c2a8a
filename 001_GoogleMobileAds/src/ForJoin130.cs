/*
 * Each frame, every object carrying this component casts a ray from its position pushed to z = -1
 * and publishes the result in static fields chosen by the object's name. Names a, u, t, e1, i, p1,
 * o2, c3 and e6 cast to the right and fill the ...R fields. Names m, t1, a3, o2, h and u1 cast
 * downward and fill the ...D fields, so an object named o2 casts both. For each name, the M field
 * holds the object's transform, the H field the last hit and the D field its distance. The fields
 * are static, so one set per name is shared by all instances, and whichever object with that name
 * runs Update last in a frame wins.
 */
using UnityEngine;

public class ForJoin130 : MonoBehaviour {
	
	
	
	
	
	/// <summary>
	/// Each is set to the object's transform in every frame its name is matched, and stays null
	/// until an object with that name has run Update.
	/// </summary>
	public static Transform MaR;
	public static Transform MuR;
	public static Transform MtR;
	public static Transform Mp1R;
	public static Transform Me1R;
	public static Transform MiR;
	public static Transform Mo2R;
	public static Transform Mc3R;
	public static Transform Me6R;
	
	public static Transform MmD;
	public static Transform Mt1D;
	public static Transform Ma3D;
	public static Transform Mo2D;
	public static Transform MhD;
	public static Transform Mu1D;
	
	/// <summary>
	/// Ray origin for this frame, rebuilt at the top of every Update before any ray is cast.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// These keep the most recent hit per name and hold a default RaycastHit until the first hit.
	/// </summary>
	public static RaycastHit HaR;
	public static RaycastHit HuR;
	public static RaycastHit HtR;
	public static RaycastHit Hp1R;
	public static RaycastHit He1R;
	public static RaycastHit HiR;
	public static RaycastHit Ho2R;
	public static RaycastHit Hc3R;
	public static RaycastHit He6R;
	
	public static RaycastHit HmD;
	public static RaycastHit Ht1D;
	public static RaycastHit Ha3D;
	public static RaycastHit Ho2D;
	public static RaycastHit HhD;
	public static RaycastHit Hu1D;
	
	/// <summary>
	/// Distances run from the ray origin v, not from the transform, to the hit point. They read 0
	/// until the first Update for that name runs, and infinity whenever the ray misses.
	/// </summary>
	public static float DaR;
	public static float DuR;
	public static float DtR;
	public static float Dp1R;
	public static float De1R;
	public static float DiR;
	public static float Do2R;
	public static float Dc3R;
	public static float De6R;
	
	public static float DmD;
	public static float Dt1D;
	public static float Da3D;
	public static float Do2D;
	public static float DhD;
	public static float Du1D;
	
	void Start  () {
	
		
		v = transform.position;
	}
	
	
	void Update () {
		
		// Both branches give the position with z set to -1. For (3, 2, 0.5) the origin becomes (3,
		// 2, -1), and at exactly z == -1 the position is used as is.
		if(transform.position.z==-1){	
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}else if(transform.position.z!=-1){
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		
		
		
		
		
		// Name checks are exact and case-sensitive, and an object whose name matches none of them
		// only computes v.
		if (transform.name == "a") {
			
			RaycastHit hit;
			
			
			// No maximum distance is given, so the ray is unbounded, and a collider that contains
			// the origin is not reported.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HaR = hit;
				// On a miss, the previous hit stays as it was and is not cleared, while the
				// distance becomes infinite.
				DaR = hit.distance;
				// Draws a one-unit red line in the Scene view only when the ray hits, not a line
				// reaching the hit point.
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DaR = Mathf.Infinity;
			}
			
			
			// Stored whether or not the ray hit, so M is set even while D is infinity.
			MaR = transform;
			
		}
		
		
		
		if (transform.name == "u") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DuR = Mathf.Infinity;
			}
			
			
			MuR = transform;
			
		}
		
		
		
		if (transform.name == "t") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DtR = Mathf.Infinity;
			}
			
			
			MtR = transform;
			
		}
		
		
		if (transform.name == "e1") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He1R = hit;
				De1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				De1R = Mathf.Infinity;
			}
			
			
			Me1R = transform;
			
		}
		
		
		
		if (transform.name == "i") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HiR = hit;
				DiR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				DiR = Mathf.Infinity;
			}
			
			
			MiR = transform;
			
		}
		
		
		
		
		if (transform.name == "p1") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hp1R = hit;
				Dp1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Dp1R = Mathf.Infinity;
			}
			
			
			Mp1R = transform;
			
		}
		
		
		
		// o2 is matched again further down, so such an object fills both Ho2R/Do2R and Ho2D/Do2D
		// in the same frame.
		if (transform.name == "o2") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho2R = hit;
				Do2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Do2R = Mathf.Infinity;
			}
			
			
			Mo2R = transform;
			
		}
		
		
		
		
		if (transform.name == "c3") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc3R = hit;
				Dc3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				Dc3R = Mathf.Infinity;
			}
			
			
			Mc3R = transform;
			
		}
		
		
		
		if (transform.name == "e6") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He6R = hit;
				De6R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
				
			} else {
				De6R = Mathf.Infinity;
			}
			
			
			Me6R = transform;
			
		}
		
		
		
		if (transform.name == "m") {
			
			RaycastHit hit;
			
			
			// Down-rays fill the D fields with the same rules as the right-rays: the last hit is
			// kept and the distance becomes infinite on a miss, and the transform is stored every
			// frame.
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HmD = hit;
				DmD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
				
			} else {
				DmD = Mathf.Infinity;
			}
			
			
			MmD = transform;
			
		}
		
		
		
		if (transform.name == "t1") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht1D = hit;
				Dt1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
				
			} else {
				Dt1D = Mathf.Infinity;
			}
			
			
			Mt1D = transform;
			
		}
		
		
		
		if (transform.name == "a3") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha3D = hit;
				Da3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
				
			} else {
				Da3D = Mathf.Infinity;
			}
			
			
			Ma3D = transform;
			
		}
		
		
		
		
		// Second match for o2, casting down from the same origin v used by its right-ray above.
		if (transform.name == "o2") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
				
			} else {
				Do2D = Mathf.Infinity;
			}
			
			
			Mo2D = transform;
			
		}
		
		
		
		if (transform.name == "h") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
				
			} else {
				DhD = Mathf.Infinity;
			}
			
			
			MhD = transform;
			
		}
		
		
		
		// The last check. The blocks are not chained with else, so every test runs each frame,
		// though only the matching ones act.
		if (transform.name == "u1") {
			
			RaycastHit hit;
			
			
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hu1D = hit;
				Du1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
				
				
			} else {
				Du1D = Mathf.Infinity;
			}
			
			
			Mu1D = transform;
			
		}
		
		
			
		
		
	}
}

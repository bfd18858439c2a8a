/*
 * Lets named scene objects probe their surroundings with rays every frame and publishes the
 * results in static fields that any script can read. In Update, each instance takes its own
 * position with z set to -1 and casts one ray only if its GameObject name matches a listed name:
 * rightward for k, t, o, k2, r3 and k3, downward for a, d, a2, c and e3. The hit, its distance and
 * the casting transform go into that name's static slots. Only one object per name is kept, so if
 * two share a name, whichever updates last in the frame wins. Objects with other names cast
 * nothing.
 */
using UnityEngine;


    public class ForJoin76 : MonoBehaviour{
	
	/// <summary>
	/// Transform that last ran Update under each name, stored every frame whether or not its ray
	/// hit; null until that object first updates. Fields ending in R belong to rightward casts,
	/// those ending in D to downward casts.
	/// </summary>
	public static Transform MkR;
	public static Transform MtR;
	public static Transform MoR;
	public static Transform Mk2R;
	public static Transform Mr3R;
	public static Transform Mk3R;
	
	public static Transform MaD;
	public static Transform MdD;
	public static Transform Ma2D;
	public static Transform McD;
	public static Transform Me3D;
	
	/// <summary>
	/// Ray origin, rebuilt at the start of each Update from the current position.
	/// </summary>
	private Vector3 v;
		
	/// <summary>
	/// A hit changes only when a ray hits; on a miss it keeps the last frame's value and the
	/// distance becomes infinite, and before the first cast they hold defaults with distance zero.
	/// </summary>
	public static RaycastHit HkR;
	public static RaycastHit HtR;
	public static RaycastHit HoR;
	public static RaycastHit Hk2R;
	public static RaycastHit Hr3R;
	public static RaycastHit Hk3R;
	
	public static RaycastHit HaD;
	public static RaycastHit HdD;
	public static RaycastHit Ha2D;
	public static RaycastHit HcD;
	public static RaycastHit He3D;
	
	/// <summary>
	/// Distance from the ray origin to the hit point, or Mathf.Infinity on a miss; zero before the
	/// first cast.
	/// </summary>
	public static float DkR;
	public static float DtR;
	public static float DoR;
	public static float Dk2R;
	public static float Dr3R;
	public static float Dk3R;
	
	public static float DaD;
	public static float DdD;
	public static float Da2D;
	public static float DcD;
	public static float De3D;
	
	
	 void Start () {
		v = transform.position; 
	}
	 void Update () {
		
		// Both branches give the position with z equal to -1, so every ray runs in the z = -1
		// plane; for example, position (3, 2, 0) gives origin (3, 2, -1).
		if(this.transform.position.z == -1) {
            v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
        }
        else {
            v = new Vector3(transform.position.x,transform.position.y,-1);
        }
		
		if(transform.name == "k") {
			RaycastHit hit;
			// With no max distance given, the ray reaches any range; the debug line is one unit
			// long and is drawn only on a hit.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
					HkR = hit;
					DkR = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					DkR = Mathf.Infinity;
			}
			// Stored after the cast, so readers get the transform even when the distance is
			// infinite.
			MkR = transform;
		}					
		
		
		if(transform.name == "t") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
					HtR = hit;
					DtR = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					DtR = Mathf.Infinity;
			}
			MtR = transform;
		}
		
		
		if(transform.name == "o") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
					HoR = hit;
					DoR = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					DoR = Mathf.Infinity;
			}
			MoR = transform;
		}
		
		
		
		if(transform.name == "k2") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
					Hk2R = hit;
					Dk2R = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					Dk2R = Mathf.Infinity;
			}
			Mk2R = transform;
		}
		
		
		if(transform.name == "r3") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
					Hr3R = hit;
					Dr3R = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					Dr3R = Mathf.Infinity;
			}
			Mr3R = transform;
		}
		
		
		if(transform.name == "k3") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
					Hk3R = hit;
					Dk3R = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
					Dk3R = Mathf.Infinity;
			}
			Mk3R = transform;
		}
		
		
			
		// From here the names cast straight down instead of right, with the same steps as above.
		if(transform.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
					HaD = hit;
					DaD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		
		
		if(transform.name == "d") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
					HdD = hit;
					DdD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					DdD = Mathf.Infinity;
			}
			MdD = transform;
		}
		
		
		if(transform.name == "a2") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
					Ha2D = hit;
					Da2D = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					Da2D = Mathf.Infinity;
			}
			Ma2D = transform;
		}
		
		
		if(transform.name == "c") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
					HcD = hit;
					DcD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					DcD = Mathf.Infinity;
			}
			McD = transform;
		}
		
		
		if(transform.name == "e3") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
					He3D = hit;
					De3D = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
					De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
		
		
	}
	
	
}

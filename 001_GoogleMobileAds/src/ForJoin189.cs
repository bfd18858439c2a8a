/*
 * Each object with this behaviour casts a ray every frame from its own position, with z pinned to
 * -1, and publishes the result in static fields chosen by its transform name. Objects named c, n1,
 * e2 and i1 cast to the right, and s, m, f, n2, p1, z and h cast downward. Each name owns three
 * static slots: its Transform (M prefix), its last hit (H prefix) and its hit distance (D prefix).
 * Other code can read any named object's neighbour without holding a reference to it. Objects with
 * any other name write nothing.
 */
using UnityEngine;

public class ForJoin189 : MonoBehaviour {

	/// <summary>
	/// Each slot stays null until the object with the matching name runs its first Update, and is
	/// then reassigned every frame.
	/// </summary>
	public static Transform McR;
	public static Transform Mn1R;
	public static Transform Me2R;
	public static Transform Mi1R;
	public static Transform MsD;
	public static Transform MmD;
	public static Transform Mn2D;
	public static Transform MfD;
	public static Transform Mp1D;
	public static Transform MzD;
	public static Transform MhD;
	/// <summary>
	/// Ray origin; the value set in Start is replaced on every Update before any cast uses it.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// A slot keeps the last hit when a later ray misses, while the distance becomes infinite, so a
	/// stale neighbour no longer reads as adjacent.
	/// </summary>
	public static RaycastHit HcR;
	public static RaycastHit Hn1R;
	public static RaycastHit He2R;
	public static RaycastHit Hi1R;
	public static RaycastHit HsD;
	public static RaycastHit HmD;
	public static RaycastHit Hn2D;
	public static RaycastHit HfD;
	public static RaycastHit Hp1D;
	public static RaycastHit HzD;
	public static RaycastHit HhD;

	/// <summary>
	/// The distances read 0 until the matching object's first Update, then hold either the hit
	/// distance or Mathf.Infinity.
	/// </summary>
	public static float DcR;
	public static float Dn1R;
	public static float De2R;
	public static float Di1R;
	public static float DsD;
	public static float DmD;
	public static float Dn2D;
	public static float DfD;
	public static float Dp1D;
	public static float DzD;
	public static float DhD;

	// Use this for initialization
	void Start () {
		v = transform.position;

	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same x and y with z set to -1, so a position of (2, 3, 0) casts
		// from (2, 3, -1).
		if(transform.position.z == -1) {
						v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
				} else {
						v = new Vector3 (transform.position.x, transform.position.y, -1);
				}
		// The name match is exact and case-sensitive, and only the first matching branch runs;
		// since the slots are static, two objects sharing a name overwrite each other, and
		// whichever updates last in a frame wins.
		if (this.transform.name == "c") {
						RaycastHit hit1;
			

			// No length or layer mask is passed, so the nearest collider anywhere along the ray
			// counts as the hit.
			if(Physics.Raycast(v,Vector3.right, out hit1)) {	
				HcR = hit1;	
				DcR = hit1.distance;
				// The direction is a unit vector, so the debug line is one unit long whatever the
				// hit distance, and it shows only in the Scene view.
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DcR = Mathf.Infinity;
			}

			McR = this.transform;
				}else if (this.transform.name == "n1") {
						RaycastHit hit2;
			
			
						if (Physics.Raycast (v, Vector3.right, out hit2)) {	
								Hn1R = hit2;	
				Dn1R = hit2.distance;

								Debug.DrawRay (v, Vector3.right, Color.red);
						} else {
				Dn1R = Mathf.Infinity;
						}
			
						Mn1R = this.transform;
				} else if (this.transform.name == "e2") {
			RaycastHit hit3;
			
			if(Physics.Raycast(v,Vector3.right, out hit3)) {	
				He2R = hit3;	
				De2R = hit3.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				De2R = Mathf.Infinity;
			}
			
			Me2R = this.transform;
				}  else if (this.transform.name == "i1") {
			RaycastHit hit4;
			
			if(Physics.Raycast(v,Vector3.right, out hit4)) {	
				Hi1R = hit4;	
				Di1R = hit4.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Di1R = Mathf.Infinity;
			}
			
			Mi1R = this.transform;
				}else if (this.transform.name == "s") {
			RaycastHit hit5;
			
			// The downward names follow the same pattern as the rightward ones, with only the
			// direction and the slots changed.
			if(Physics.Raycast(v,Vector3.down, out hit5)) {	
				HsD = hit5;	
				DsD = hit5.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DsD = Mathf.Infinity;
			}
			
			MsD = this.transform;
				}else if (this.transform.name == "m") {
			RaycastHit hit6;
			
			if(Physics.Raycast(v,Vector3.down, out hit6)) {	
				HmD = hit6;	
				DmD = hit6.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DmD = Mathf.Infinity;
			}
			
			MmD = this.transform;
				}else if (this.transform.name == "f") {
			RaycastHit hit7;
			
			if(Physics.Raycast(v,Vector3.down, out hit7)) {	
				HfD = hit7;	
				DfD = hit7.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DfD = Mathf.Infinity;
			}
			
			MfD = this.transform;
				}else if (this.transform.name == "n2") {
			RaycastHit hit8;
			
			if(Physics.Raycast(v,Vector3.down, out hit8)) {	
				Hn2D = hit8;	
				Dn2D = hit8.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Dn2D = Mathf.Infinity;
			}
			
			Mn2D = this.transform;
				}else if (this.transform.name == "p1") {
			RaycastHit hit9;
			
			if(Physics.Raycast(v,Vector3.down, out hit9)) {	
				Hp1D = hit9;	
				Dp1D = hit9.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Dp1D = Mathf.Infinity;
			}
			
			Mp1D = this.transform;
				}else if (this.transform.name == "z") {
			RaycastHit hit10;
			
			if(Physics.Raycast(v,Vector3.down, out hit10)) {	
				HzD = hit10;	
				DzD = hit10.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DzD = Mathf.Infinity;
			}
			
			MzD = this.transform;
				}else if (this.transform.name == "h") {
			RaycastHit hit11;
			
			if(Physics.Raycast(v,Vector3.down, out hit11)) {	
				HhD = hit11;	
				DhD = hit11.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DhD = Mathf.Infinity;
			}
			
			// Names that match none of the branches skip all casting and publishing.
			MhD = this.transform;
				}
	}
}

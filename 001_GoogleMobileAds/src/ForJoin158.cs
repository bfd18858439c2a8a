/*
 * Each frame, casts physics rays from this object's position, with z forced to -1, and publishes
 * the results in static fields for other scripts to read. The object's name picks the casts: "h",
 * "o1", "a", "a1", "l2", "f" and "a4" cast rightward, and "a1", "c", "n", "e3", "e", "o1", "t1"
 * and "i" cast downward. Each cast stores three values: the hit (H field), its distance (D field)
 * and the casting transform (M field). The field suffix R means the rightward cast and D means the
 * downward one. The fields are static, so every instance writes to the same slots.
 */
using UnityEngine;

public class ForJoin158 : MonoBehaviour {
	/// <summary>
	/// Static slots are shared by all instances, so if two objects have the same name, the one
	/// whose Update runs later in the frame overwrites the other's values.
	/// </summary>
	public static Transform MhR, Mo1R, MaR, Ma1R, Ml2R, MfR, Ma4R, Ma1D, McD, MnD, Me3D, MeD, Mo1D, Mt1D, MiD;

	Vector3 v;
	public static RaycastHit HhR,Ho1R,HaR,Ha1R,Hl2R,HfR,Ha4R,Ha1D,HcD,HnD,He3D,HeD,Ho1D,Ht1D,HiD;
	/// <summary>
	/// A distance holds the hit distance, or Mathf.Infinity when the ray hits nothing, so a reader
	/// can compare distances directly without checking for a hit.
	/// </summary>
	public static float DhR, Do1R, DaR, Da1R, Dl2R, DfR, Da4R, Da1D, DcD, DnD, De3D, DeD, Do1D, Dt1D, DiD;
	void Start () {
		// Update rebuilds this origin every frame, so the Start value only matters before the
		// first Update.
		v = transform.position;
	}
	void Update () {
		// Both branches give (x, y, -1). For example, position (3, 2, 0) gives origin (3, 2, -1),
		// so every ray starts on the plane z = -1.
		if (transform.position.z == -1) {
			v
				= new Vector3 (transform.position.x, transform.position.y, transform.position.z);
				} 
		else {
			v=new Vector3(transform.position.x,transform.position.y,-1);
			}
		if (transform.name == "h") {
			RaycastHit hit;
			// On a miss the H slot is cleared and the D slot is set to infinity.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HhR=hit;
				DhR=HhR.distance;
				// The direction has length 1, so the debug line is one unit long, not the hit
				// distance, and it shows only in the editor.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				HhR=new RaycastHit ();
				DhR=Mathf.Infinity;
			}
			MhR=transform;			
		}
		// The name checks are independent ifs, so "o1" and "a1" run two branches each frame: a
		// rightward cast here and a downward cast further down.
		if(transform.name=="o1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho1R=hit;
				Do1R=Ho1R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do1R=Mathf.Infinity;
			} 			
			Mo1R=transform;			
		}
		if(transform.name=="a"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HaR=hit;
				DaR=HaR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DaR=Mathf.Infinity;
			} 			
			MaR=transform;			
		}
		if(transform.name=="a1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha1R=hit;
				Da1R=Ha1R.distance;				
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R=Mathf.Infinity;
			} 			
			Ma1R=transform;			
		}
		if(transform.name=="l2"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hl2R=hit;
				Dl2R=Hl2R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				} else {
				Dl2R=Mathf.Infinity;
				} 			
			Ml2R=transform;			
		}
		if(transform.name=="f"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HfR=hit;
				DfR=HfR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				} else {
				DfR=Mathf.Infinity;
				} 
			MfR=transform;
		}
		if(transform.name=="a4"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha4R=hit;
				Da4R=Ha4R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				} else {
				Da4R=Mathf.Infinity;
				} 
			Ma4R=transform;
		}
		// This is the downward cast for "a1", kept apart from its rightward cast above.
		if(transform.name=="a1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ha1D=hit;
				Da1D=Ha1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				} else {
				Da1D=Mathf.Infinity;
				} 			
			Ma1D=transform;			
		}
		if(transform.name=="c"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HcD=hit;
				DcD=HcD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				} else {
				DcD=Mathf.Infinity;
				} 			
			McD=transform;			
		}
		if(transform.name=="n"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HnD=hit;
				DnD=HnD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				} else {
				DnD=Mathf.Infinity;
				} 
			MnD=transform;
		}
		if(transform.name=="e3"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He3D=hit;
				De3D=He3D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				} else {
				De3D=Mathf.Infinity;
				} 			
			Me3D=transform;			
		}
		if(transform.name=="e"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HeD=hit;
				DeD=HeD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				} else {
				DeD=Mathf.Infinity;
				} 			
			MeD=transform;			
		}
		if(transform.name=="o1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ho1D=hit;
				Do1D=Ho1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do1D=Mathf.Infinity;
			}
			Mo1D=transform;
		}
		if(transform.name=="t1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht1D=hit;
				Dt1D=Ht1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dt1D=Mathf.Infinity;
			}
			Mt1D=transform;
		}
		if(transform.name=="i"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HiD=hit;
				DiD=HiD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD=Mathf.Infinity;
			}
			MiD=transform;
		}
	}
}

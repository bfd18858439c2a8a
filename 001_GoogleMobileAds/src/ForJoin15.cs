/*
 * Each object carrying this script casts a ray every frame from its own x and y at depth z = -1.
 * It publishes the result through static fields shared by all instances. Its name alone picks the
 * ray and the fields: "l", "r", "i", "c1", "l2", "b1", "r2" and "a1" cast along +x, while "e",
 * "c1" and "r4" cast downward. Objects sharing a name write the same slots, so whichever Update
 * runs last in a frame wins.
 */
using UnityEngine;

public class ForJoin15 : MonoBehaviour {

	public static Transform MlR,MrR,MiR,Mc1R,Ml2R,Mb1R,Mr2R,Ma1R,MeD,Mc1D,Mr4D;
	/// <summary>
	/// Ray origin. Update rebuilds it before every cast, so the value Start sets is never used for
	/// a ray.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// On a frame where a ray misses, the hit keeps its last value and the distance becomes
	/// infinite.
	/// </summary>
	public static RaycastHit HlR,HrR,HiR,Hc1R,Hl2R,Hb1R,Hr2R,Ha1R,HeD,Hc1D,Hr4D;
	/// <summary>
	/// Hit distances from the ray origin, or Mathf.Infinity when the ray hit nothing this frame.
	/// </summary>
	public static float DlR,DrR,DiR,Dc1R,Dl2R,Db1R,Dr2R,Da1R,DeD,Dc1D,Dr4D;
	void Start () {
		v = transform.position;
	}
	void Update () {
		
		// Both branches give the same origin: x and y are kept and z is forced to -1. For example,
		// position (3, 2, 0.5) gives origin (3, 2, -1).
		if(transform.position.z == -1){
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v = new Vector3(transform.position.x,transform.position.y,-1);
		}
		// The name comparison is exact and case-sensitive. A name outside these cases updates no
		// field.
		if(transform.name == "l"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				HlR = RH;
				DlR = RH.distance;
				// This draws only a unit-length segment in the Scene view, whatever the hit
				// distance.
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DlR = Mathf.Infinity;
			}
			// The transform is recorded whether or not the ray hit.
			MlR  = transform;
		}
		if(transform.name == "r"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				HrR = RH;
				DrR = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if(transform.name == "i"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				HiR = RH;
				DiR = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if(transform.name == "c1"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				Hc1R = RH;
				Dc1R = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Dc1R = Mathf.Infinity;
			}
			Mc1R  = transform;
		}
		if(transform.name == "l2"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				Hl2R = RH;
				Dl2R = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Dl2R = Mathf.Infinity;
			}
			Ml2R = transform;
		}
		if(transform.name == "b1"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				Hb1R = RH;
				Db1R = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Db1R = Mathf.Infinity;
			}
			Mb1R = transform;
		}
		if(transform.name == "r2"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				Hr2R = RH;
				Dr2R = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Dr2R = Mathf.Infinity;
			}
			Mr2R  = transform;
		}
		if(transform.name == "a1"){
			RaycastHit RH;
			if (Physics.Raycast (v , Vector3.right , out RH)) {
				Ha1R = RH;
				Da1R = RH.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if(transform.name == "e"){
			RaycastHit RH;
			// -Vector3.up points down along -y.
			if (Physics.Raycast (v , -Vector3.up , out RH)) {
				HeD = RH;
				DeD = RH.distance;
				Debug.DrawRay(v,-Vector3.up,Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		// This is a separate if, not an else, so "c1" casts both rightward and downward into
		// separate fields.
		if(transform.name == "c1"){
			RaycastHit RH;
			if (Physics.Raycast (v , -Vector3.up , out RH)) {
				Hc1D = RH;
				Dc1D = RH.distance;
				Debug.DrawRay(v,-Vector3.up,Color.red);
			} else {
				Dc1D = Mathf.Infinity;
			}
			Mc1D = transform;
		}
		if(transform.name == "r4"){
			RaycastHit RH;
			if (Physics.Raycast (v , -Vector3.up , out RH)) {
				Hr4D = RH;
				Dr4D = RH.distance;
				Debug.DrawRay(v,-Vector3.up,Color.red);
			} else {
				Dr4D = Mathf.Infinity;
			}
			Mr4D = transform;
		}
	}
}

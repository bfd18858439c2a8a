/*
 * Each frame, an object whose name matches one of fourteen fixed strings casts a physics ray from
 * its position, with z forced to -1. Six names cast to the right and eight cast downward. Each
 * publishes the hit, the hit distance and its own transform in static fields, so other scripts can
 * read them without a reference to the object. The statics are shared by every instance, so if
 * several objects share a name, the last one to run Update in a frame wins. Objects whose name
 * matches none of the strings only compute the origin.
 */
using UnityEngine;

public class ForJoin107 : MonoBehaviour {
	
	/// <summary>
	/// Transforms of the casting objects, one per name. Each stays null until an object with the
	/// matching name runs Update once.
	/// </summary>
	public static Transform MeR, Ma1R, MrR, Mo1R, MuR, Mr3R;
	public static Transform MaD, Me1D, Mp2D, MlD, MgD, Mr4D, MsD, Ml2D;
	private Vector3 v;
	
	/// <summary>
	/// Last hit recorded per name, holding default values until that name's first hit.
	/// </summary>
	public static RaycastHit HeR, Ha1R, HrR, Ho1R, HuR, Hr3R;
	public static RaycastHit HaD, He1D, Hp2D, HlD, HgD, Hr4D, HsD, Hl2D;
	
	/// <summary>
	/// Hit distance per name, or infinity on a miss. It reads zero before the matching object's
	/// first Update.
	/// </summary>
	public static float DeR, Da1R, DrR, Do1R, DuR, Dr3R;
	public static float DaD, De1D, Dp2D, DlD, DgD, Dr4D, DsD, Dl2D;
	
	void Start () {
		v = transform.position;
	}
	
	void Update () {
		
		// The ray origin keeps x and y but always has z of -1, so an object at (3, 2, 5) casts
		// from (3, 2, -1). All rays therefore lie in one plane regardless of the object's depth.
		if(transform.position.z==-1){
			v= new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else{
			v= new Vector3(transform.position.x, transform.position.y, -1);
		}
		
		if(name=="e"){
			RaycastHit hit1;
			// On a miss the hit static keeps the last frame's value instead of being cleared and
			// the distance becomes infinite.
			if (Physics.Raycast(v, Vector3.right, out hit1)) {
				HeR = hit1;
				DeR = hit1.distance;
				// Only a unit-length segment is drawn, and only in the Scene view, while the cast
				// itself has unbounded length.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
		
			// The transform is published whether or not the ray hit.
			MeR = transform;
		}
		
		if(name=="a1"){
			RaycastHit hit2;
			if (Physics.Raycast(v, Vector3.right, out hit2)) {
				Ha1R = hit2;
				Da1R = hit2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
		
			Ma1R = transform;
		}
		
		if(name=="r"){
			RaycastHit hit3;
			if (Physics.Raycast(v, Vector3.right, out hit3)) {
				HrR = hit3;
				DrR = hit3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
		
			MrR = transform;
		}
		
		if(name=="o1"){
			RaycastHit hit4;
			if (Physics.Raycast(v, Vector3.right, out hit4)) {
				Ho1R = hit4;
				Do1R = hit4.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Do1R = Mathf.Infinity;
			}
		
			Mo1R = transform;
		}
		
		if(name=="r3"){
			RaycastHit hit5;
			if (Physics.Raycast(v, Vector3.right, out hit5)) {
				Hr3R = hit5;
				Dr3R = hit5.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dr3R = Mathf.Infinity;
			}
		
			Mr3R = transform;
		}
		
		if(name=="u"){
			RaycastHit hit6;
			if (Physics.Raycast(v, Vector3.right, out hit6)) {
				HuR = hit6;
				DuR = hit6.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DuR = Mathf.Infinity;
			}
		
			MuR = transform;
		}
		
		
		
		
		// Downward casts follow the same pattern as the rightward ones, writing to the D-suffixed
		// statics.
		if(name=="a"){
			RaycastHit hit7;
			if (Physics.Raycast(v, Vector3.down, out hit7)) {
				HaD = hit7;
				DaD = hit7.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
		
			MaD = transform;
		}
		
		if(name=="e1"){
			RaycastHit hit8;
			if (Physics.Raycast(v, Vector3.down, out hit8)) {
				He1D = hit8;
				De1D = hit8.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				De1D = Mathf.Infinity;
			}
		
			Me1D = transform;
		}
		
		if(name=="p2"){
			RaycastHit hit9;
			if (Physics.Raycast(v, Vector3.down, out hit9)) {
				Hp2D = hit9;
				Dp2D = hit9.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dp2D = Mathf.Infinity;
			}
		
			Mp2D = transform;
		}
		
		if(name=="l"){
			RaycastHit hit10;
			if (Physics.Raycast(v, Vector3.down, out hit10)) {
				HlD = hit10;
				DlD = hit10.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
		
			MlD = transform;
		}
		
		if(name=="g"){
			RaycastHit hit11;
			if (Physics.Raycast(v, Vector3.down, out hit11)) {
				HgD = hit11;
				DgD = hit11.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DgD = Mathf.Infinity;
			}
		
			MgD = transform;
		}
		
		if(name=="r4"){
			RaycastHit hit12;
			if (Physics.Raycast(v, Vector3.down, out hit12)) {
				Hr4D = hit12;
				Dr4D = hit12.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dr4D = Mathf.Infinity;
			}
		
			Mr4D = transform;
		}
		
		if(name=="s"){
			RaycastHit hit13;
			if (Physics.Raycast(v, Vector3.down, out hit13)) {
				HsD = hit13;
				DsD = hit13.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DsD = Mathf.Infinity;
			}
		
			MsD = transform;
		}
		
		// Name comparisons are exact and case-sensitive, so "L2" matches no branch.
		if(name=="l2"){
			RaycastHit hit14;
			if (Physics.Raycast(v, Vector3.down, out hit14)) {
				Hl2D = hit14;
				Dl2D = hit14.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dl2D = Mathf.Infinity;
			}
		
			Ml2D = transform;
		}
	}
}

/*
 * Each object carrying this script casts one ray per frame from its own position (with z set to
 * -1) and publishes the result in static fields that any script can read. The object's name picks
 * the ray and the fields: the seven names "u", "d", "t", "s1", "a2", "y" and "i3" cast to the
 * right, and the eight names "i", "t1", "s", "i1", "c", "r", "u1" and "h" cast downward. For its
 * name the script stores the last hit, the hit distance (or infinity on a miss) and its own
 * transform. An object with any other name casts nothing.
 */
using UnityEngine;

public class ForJoin51 : MonoBehaviour {

	/// <summary>
	/// Transforms of the objects that cast to the right, one per name, set each frame by that
	/// object's own Update.
	/// </summary>
	public static Transform MuR;
	public static Transform MdR;
	public static Transform MtR;
	public static Transform Ms1R;
	public static Transform Ma2R;
	public static Transform MyR;
	public static Transform Mi3R;

	/// <summary>
	/// Transforms of the objects that cast downward, filled the same way as the right-casting group
	/// above.
	/// </summary>
	public static Transform MiD;
	public static Transform Mt1D;
	public static Transform MsD;
	public static Transform Mi1D;
	public static Transform McD;
	public static Transform MrD;
	public static Transform Mu1D;
	public static Transform MhD;

	/// <summary>
	/// Ray origin for this frame, rebuilt at the top of every Update before any ray is cast.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// Last hit for each name. Before the first hit these hold the default RaycastHit.
	/// </summary>
	public static RaycastHit HuR;
	public static RaycastHit HdR;
	public static RaycastHit HtR;
	public static RaycastHit Hs1R;
	public static RaycastHit Ha2R;
	public static RaycastHit HyR;
	public static RaycastHit Hi3R;

	public static RaycastHit HiD;
	public static RaycastHit Ht1D;
	public static RaycastHit HsD;
	public static RaycastHit Hi1D;
	public static RaycastHit HcD;
	public static RaycastHit HrD;
	public static RaycastHit Hu1D;
	public static RaycastHit HhD;


	/// <summary>
	/// Hit distance for each name. It is 0 until that name's first Update, a finite length after a
	/// hit and Mathf.Infinity after a miss.
	/// </summary>
	public static float DuR;
	public static float DdR;
	public static float DtR;
	public static float Ds1R;
	public static float Da2R;
	public static float DyR;
	public static float Di3R;

	public static float DiD;
	public static float Dt1D;
	public static float DsD;
	public static float Di1D;
	public static float DcD;
	public static float DrD;
	public static float Du1D;
	public static float DhD;

	void Start () {
		v = transform.position;
	}

	void Update () {

		// Both branches give the same origin, the position with z set to -1: for example (3, 2, 0)
		// and (3, 2, -1) both become (3, 2, -1).
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		//-----------------------u-------------------------
		if (transform.name == "u") {
			RaycastHit hit;
			// On a miss the hit slot keeps its value from the last frame that hit and the distance
			// becomes infinite, while the transform slot below is still refreshed.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HuR = hit;
				DuR = hit.distance;
				// The direction vector has length 1, so the debug line is one unit long and does
				// not reach the hit point. It shows only in the Scene view.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DuR = Mathf.Infinity;
			}
			MuR = transform; 
		}
		//-----------------------d-------------------------
		if (transform.name == "d") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HdR = hit;
				DdR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DdR = Mathf.Infinity;
			}
			MdR = transform; 
		}
		//-----------------------t-------------------------
		if (transform.name == "t") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DtR = Mathf.Infinity;
			}
			MtR = transform; 
		}
		//---------------------s1
		if (transform.name == "s1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hs1R = hit;
				Ds1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform; 
		}
		//---------------------a2
		if (transform.name == "a2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha2R = hit;
				Da2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da2R = Mathf.Infinity;
			}
			Ma2R = transform; 
		}
		//---------------------------------y
		if (transform.name == "y") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HyR = hit;
				DyR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DyR = Mathf.Infinity;
			}
			MyR = transform; 
		}
		//---------------------i3
		if (transform.name == "i3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi3R = hit;
				Di3R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform; 
		}

		//--------------------i
		if (transform.name == "i") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD = transform; 
		}

		//--------------------t1
		if (transform.name == "t1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht1D = hit;
				Dt1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform; 
		}
		//---------------------s
		if (transform.name == "s") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HsD = hit;
				DsD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DsD = Mathf.Infinity;
			}
			MsD = transform; 
		}
		//-------------------------i1
		if (transform.name == "i1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hi1D = hit;
				Di1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform; 
		}
		//------------------------c
		if (transform.name == "c") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HcD = hit;
				DcD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DcD = Mathf.Infinity;
			}
			McD = transform; 
		}
		//--------------------r
		if (transform.name == "r") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HrD = hit;
				DrD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DrD = Mathf.Infinity;
			}
			MrD = transform; 
		}
		//---------------------u1
		if (transform.name == "u1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hu1D = hit;
				Du1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Du1D = Mathf.Infinity;
			}
			Mu1D = transform; 
		}
		//---------------------h
		if (transform.name == "h") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DhD = Mathf.Infinity;
			}
			MhD = transform; 
		}
			
	}
}

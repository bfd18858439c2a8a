/*
 * Each object carrying this script casts a ray from its own position, moved to z = -1, either to
 * the right or downward, depending on its exact name. It publishes the hit, the hit distance and
 * its own transform into static fields, one set per name and direction. Because the fields are
 * static, all instances share them. Any other script can read the latest values without holding a
 * reference to the object.
 */
using UnityEngine;

public class ForJoin2 : MonoBehaviour {


	/// <summary>
	/// The last object with the matching name to run Update sets each transform; if two objects
	/// share a name, the later one in the frame overwrites the earlier.
	/// </summary>
	public static Transform MaR;
	public static Transform MvR;
	public static Transform Ma2R;
	public static Transform Mp1R;
	
	public static Transform MrD;
	public static Transform MnD;
	public static Transform Mn1D;
	public static Transform Mp1D;
	public static Transform MtD;
	public static Transform MwD;
	public static Transform Me3D;

	/// <summary>
	/// Ray origin, rebuilt every frame from the current position.
	/// </summary>
	Vector3 v;


	public static RaycastHit HaR;
	public static RaycastHit HvR;
	public static RaycastHit Ha2R;
	public static RaycastHit Hp1R;

	public static RaycastHit HrD;
	public static RaycastHit HnD;
	public static RaycastHit Hn1D;
	public static RaycastHit Hp1D;
	public static RaycastHit HtD;
	public static RaycastHit HwD;
	public static RaycastHit He3D;

	/// <summary>
	/// Each distance reads 0 until its object's first Update, because static floats start at zero.
	/// </summary>
	public static float DaR;
	public static float DvR;
	public static float Da2R;
	public static float Dp1R;
	public static float DrD;
	public static float DnD;
	public static float Dn1D;
	public static float Dp1D;
	public static float DtD;
	public static float DwD;
	public static float De3D;
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		// Both branches give the same x and y with z equal to -1; for example, (2, 3, 0) becomes
		// (2, 3, -1).
		if (transform.position.z == -1f) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}

		// Name checks are exact, case-sensitive string comparisons, so an object matching no name
		// only updates v.
		if (transform.name == "a") {
			RaycastHit hit;
			// When the ray hits nothing, the hit keeps its value from the last frame that did hit
			// and the distance becomes infinite, so a tile that moves apart no longer reads as
			// joined.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HaR = hit;
				DaR = hit.distance;
				// The direction is not scaled, so the drawn line is one unit long whatever the hit
				// distance.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		
		if (transform.name == "v") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HvR = hit;
				DvR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		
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
		
		// The name "p1" is handled twice, so this object fills both its rightward fields here and
		// its downward fields further below.
		if (transform.name == "p1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hp1R = hit;
				Dp1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dp1R = Mathf.Infinity;
			}
			Mp1R = transform;
		}
		
		
		// From here on each named object casts downward instead of to the right.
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
		
		if (transform.name == "n") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HnD = hit;
				DnD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		} 
		
		
		if (transform.name == "n1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hn1D = hit;
				Dn1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		} 
		
		if (transform.name == "p1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hp1D = hit;
				Dp1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dp1D = Mathf.Infinity;
			}
			Mp1D = transform;
		} 
		
		if (transform.name == "t") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}
		
		if (transform.name == "w") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HwD = hit;
				DwD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DwD = Mathf.Infinity;
			}
			MwD = transform;
		} 
		
		// This downward check follows the same pattern as the ones above.
		if (transform.name == "e3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He3D = hit;
				De3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
	}

}

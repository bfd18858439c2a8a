/*
 * Each object that carries this component casts rays every frame and publishes the results in
 * static fields chosen by the object's name. The ray starts at the object's position with z forced
 * to -1, and goes right (+x), down (-y), or both for the names "r1" and "u1". Each matching name
 * stores the hit, the hit distance and the object's own Transform. Other code can read these
 * statics at any time. If two objects share a name, the one whose Update runs last in a frame
 * overwrites the other, and before a name's first Update its fields hold default values (null,
 * zero).
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ForJoin57 : MonoBehaviour {

	/// <summary>
	/// Written on every Update of the object with the matching name, whether or not its ray hit, so
	/// after the first frame each one points to that object.
	/// </summary>
	public static Transform MaR;
	public static Transform MnR;
	public static Transform Mr1R;
	public static Transform Mu1R;
	public static Transform Ma4R;
	public static Transform Me4R;
	
	public static Transform MlD;
	public static Transform MkD;
	public static Transform Mh2D;
	public static Transform Mo1D;
	public static Transform MbD;
	public static Transform MrD;
	public static Transform Mt5D;
	public static Transform Mh4D;
	public static Transform Mr1D;
	public static Transform Md1D;
	public static Transform Mu1D;
	public static Transform Mo2D;
	public static Transform Me5D;

	private Vector3 v;

	/// <summary>
	/// Updated only when the ray hits, so these can describe an earlier frame while the matching
	/// distance field is infinite.
	/// </summary>
	public static RaycastHit HaR;
	public static RaycastHit HnR;
	public static RaycastHit Hr1R;
	public static RaycastHit Hu1R;
	public static RaycastHit Ha4R;
	public static RaycastHit He4R;
	
	public static RaycastHit HlD;
	public static RaycastHit HkD;
	public static RaycastHit Hh2D;
	public static RaycastHit Ho1D;
	public static RaycastHit HbD;
	public static RaycastHit HrD;
	public static RaycastHit Ht5D;
	public static RaycastHit Hh4D;
	public static RaycastHit Hr1D;
	public static RaycastHit Hd1D;
	public static RaycastHit Hu1D;
	public static RaycastHit Ho2D;
	public static RaycastHit He5D;
	
	/// <summary>
	/// Zero until the first Update for that name, the hit distance in world units after a hit, and
	/// Mathf.Infinity after a miss. For example, a ray starting at (0,0,-1) that meets a collider
	/// surface at x = 1.5 stores 1.5.
	/// </summary>
	public static float DaR;
	public static float DnR;
	public static float Dr1R;
	public static float Du1R;
	public static float Da4R;
	public static float De4R;
	
	public static float DlD;
	public static float DkD;
	public static float Dh2D;
	public static float Do1D;
	public static float DbD;
	public static float DrD;
	public static float Dt5D;
	public static float Dh4D;
	public static float Dr1D;
	public static float Dd1D;
	public static float Du1D;
	public static float Do2D;
	public static float De5D;

	void Start () {
		v = transform.position;
	}

	void Update () {
		// Both branches give the same result: the current x and y with z = -1. For example, (2, 3,
		// 0.5) and (2, 3, -1) both yield (2, 3, -1). Every ray therefore starts in the z = -1
		// plane, whatever the object's depth.
		if (transform.position.z == -1.0f) {
			v = new Vector3 (transform.position.x,transform.position.y,transform.position.z);	
		}
		else
		{
			v = new Vector3 (transform.position.x,transform.position.y,-1.0f);	
		}
	
		if (name == "a") {
			RaycastHit hit;
			// When the ray hits nothing, the hit field keeps its value from the last frame that did
			// hit and the distance becomes infinite, so no stale distance remains after a tile is
			// moved away.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					HaR = hit;
					DaR = hit.distance;
					// The direction is a unit vector, so the debug line is one unit long whatever
					// the hit distance. It is drawn only on a hit.
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					DaR = Mathf.Infinity;
			}
			MaR = this.transform;
		}


		if (name == "n") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					HnR = hit;
					DnR = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					DnR = Mathf.Infinity;
			}
			MnR = this.transform;
		}



		// "r1" is matched again further down for the downward ray, so this object fills both its
		// right and down fields each frame.
		if (name == "r1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					Hr1R = hit;
					Dr1R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					Dr1R = Mathf.Infinity;
			}
			Mr1R = this.transform;
		}
		


		// Like "r1", "u1" also has a downward block below and fills both its right and down
		// fields.
		if (name == "u1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					Hu1R = hit;
					Du1R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					Du1R = Mathf.Infinity;
			}
			Mu1R = this.transform;
		}



		if (name == "a4") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					Ha4R = hit;
					Da4R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					Da4R = Mathf.Infinity;
			}
			Ma4R = this.transform;
		}



		if (name == "e4") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
					He4R = hit;
					De4R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
					De4R = Mathf.Infinity;
			}
			Me4R = this.transform;
		}





		// The downward casts follow the same pattern as the rightward ones, storing into the
		// fields that end in D.
		if (name == "l") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HlD = hit;
					DlD = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					DlD = Mathf.Infinity;
			}
			MlD = this.transform;
		}
		
		
		
		if (name == "k") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HkD = hit;
					DkD = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					DkD = Mathf.Infinity;
			}
			MkD = this.transform;
		}
		



		if (name == "h2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hh2D = hit;
					Dh2D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Dh2D = Mathf.Infinity;
			}
			Mh2D = this.transform;
		}
		



		if (name == "o1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Ho1D = hit;
					Do1D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Do1D = Mathf.Infinity;
			}
			Mo1D = this.transform;
		}



		if (name == "b") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HbD = hit;
					DbD = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					DbD = Mathf.Infinity;
			}
			MbD = this.transform;
		}


		


		if (name == "r") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					HrD = hit;
					DrD = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					DrD = Mathf.Infinity;
			}
			MrD = this.transform;
		}
		



		if (name == "t5") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Ht5D = hit;
					Dt5D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Dt5D = Mathf.Infinity;
			}
			Mt5D = this.transform;
		}
		



		if (name == "h4") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hh4D = hit;
					Dh4D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Dh4D = Mathf.Infinity;
			}
			Mh4D = this.transform;
		}
		
		
		
		// A second test on the same name, so this object casts a second ray each frame, this time
		// downward.
		if (name == "r1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hr1D = hit;
					Dr1D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Dr1D = Mathf.Infinity;
			}
			Mr1D = this.transform;
		}
		
		
		
		if (name == "d1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hd1D = hit;
					Dd1D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Dd1D = Mathf.Infinity;
			}
			Md1D = this.transform;
		}
		
		
		
		// The second, downward cast for "u1". It writes Mu1D, a separate field from Mu1R, although
		// both get the same Transform.
		if (name == "u1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Hu1D = hit;
					Du1D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Du1D = Mathf.Infinity;
			}
			Mu1D = this.transform;
		}
		



		if (name == "o2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					Ho2D = hit;
					Do2D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					Do2D = Mathf.Infinity;
			}
			Mo2D = this.transform;
		}
		



		// This is the last name test. A name that matches none of the tests casts no ray and
		// changes no static field.
		if (name == "e5") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
					He5D = hit;
					De5D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
					De5D = Mathf.Infinity;
			}
			Me5D = this.transform;
		}
		}
}

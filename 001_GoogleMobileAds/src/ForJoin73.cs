/*
 * Each object with this behaviour casts rays every frame from its own position and publishes the
 * hit, its distance and the object's transform into static fields that any code can read. The
 * object's name chooses the rays: "r", "d2", "g", "i3" and "w" cast right, while "e", "w", "g",
 * "l", "i2" and "n" cast down. So "g" and "w" each fill both a right set and a down set. Because
 * the fields are shared, two objects with the same name overwrite each other, and the one updated
 * last in a frame wins.
 */
using UnityEngine;

public class ForJoin73 : MonoBehaviour {
	public static Transform MrR,Md2R,MgR,Mi3R,MeD,MwD,Mi2D,MgD,MlD,MnD,MwR;
	Vector3 v;
	public static RaycastHit HrR,Hd2R,HgR,Hi3R,HeD,HwD,Hi2D,HgD,HlD,HnD,HwR;
	/// <summary>
	/// On a miss, a distance is set to infinity, so any finite hit distance compares smaller.
	/// </summary>
	public static float DrR,Dd2R,DgR,Di3R,DeD,DwD,Di2D,DgD,DlD,DnD,DwR;

	void Start () {
		v = transform.position;
	}

	void Update () {
		Vector3 pos = transform.position;
		// The ray origin keeps x and y but always uses z = -1; for example, an object at (3, 2, 0)
		// casts from (3, 2, -1).
		if (pos.z == -1f) {
			v = new Vector3(pos.x, pos.y, pos.z);
		} else {
			v = new Vector3(pos.x, pos.y, -1f);
		}

		string markerName = transform.name;

		if (markerName == "r") {
			RaycastHit hitR;
			// On a miss the hit static keeps its last value and the distance becomes infinite; the
			// marker transform is refreshed every frame.
			if (Physics.Raycast(v, Vector3.right, out hitR)) {
				HrR = hitR;
				DrR = hitR.distance;
				// The direction is a unit vector, so the debug line is one unit long, whatever the
				// hit distance.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if (markerName == "d2") {
			RaycastHit hitD2;
			if (Physics.Raycast(v, Vector3.right, out hitD2)) {
				Hd2R = hitD2;
				Dd2R = hitD2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dd2R = Mathf.Infinity;
			}
			Md2R = transform;
		}
		if (markerName == "g") {
			RaycastHit hitGRight;
			if (Physics.Raycast(v, Vector3.right, out hitGRight)) {
				HgR = hitGRight;
				DgR = hitGRight.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DgR = Mathf.Infinity;
			}
			MgR = transform;
		}
		if (markerName == "i3") {
			RaycastHit hitI3;
			if (Physics.Raycast(v, Vector3.right, out hitI3)) {
				Hi3R = hitI3;
				Di3R = hitI3.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform;
		}
		// "w" also matches the downward block further on, so it casts two rays per frame.
		if (markerName == "w") {
			RaycastHit hitWRight;
			if (Physics.Raycast(v, Vector3.right, out hitWRight)) {
				HwR = hitWRight;
				DwR = hitWRight.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DwR = Mathf.Infinity;
			}
			MwR = transform;
		}
		if (markerName == "e") {
			RaycastHit hitE;
			// From here on, each block casts straight down along negative y.
			if (Physics.Raycast(v, Vector3.down, out hitE)) {
				HeD = hitE;
				DeD = hitE.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if (markerName == "w") {
			RaycastHit hitWDown;
			if (Physics.Raycast(v, Vector3.down, out hitWDown)) {
				HwD = hitWDown;
				DwD = hitWDown.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DwD = Mathf.Infinity;
			}
			MwD = transform;
		}
		if (markerName == "g") {
			RaycastHit hitGDown;
			if (Physics.Raycast(v, Vector3.down, out hitGDown)) {
				HgD = hitGDown;
				DgD = hitGDown.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DgD = Mathf.Infinity;
			}
			MgD = transform;
		}
		if (markerName == "l") {
			RaycastHit hitL;
			if (Physics.Raycast(v, Vector3.down, out hitL)) {
				HlD = hitL;
				DlD = hitL.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		if (markerName == "i2") {
			RaycastHit hitI2;
			if (Physics.Raycast(v, Vector3.down, out hitI2)) {
				Hi2D = hitI2;
				Di2D = hitI2.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if (markerName == "n") {
			RaycastHit hitN;
			if (Physics.Raycast(v, Vector3.down, out hitN)) {
				HnD = hitN;
				DnD = hitN.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				// The "n" result follows the same pattern: the last hit is kept, and the distance
				// becomes infinite.
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}
	}
}

/*
 * Each object with this script casts one ray per frame from its own position, moved onto the plane
 * z = -1, and stores the result in static fields that every instance shares. The object's name
 * picks both the direction and the fields: r, s, b and c2 cast right, while w, l, l2, h and i cast
 * down. Other code reads the hits, distances and transforms through the class without needing an
 * instance.
 */
using UnityEngine;

public class ForJoin194 : MonoBehaviour
{
	/// <summary>
	/// Each frame this is set to the transform of the object whose name matches; if several objects
	/// share a name, the one whose Update runs last in that frame wins.
	/// </summary>
	public static Transform MrR;
	public static Transform MsR;
	public static Transform MbR;
	public static Transform Mc2R;
	public static Transform MhD;
	public static Transform MwD;
	public static Transform MlD;
	public static Transform Ml2D;
	public static Transform MiD;

	Vector3 v;

	/// <summary>
	/// Hits keep the last successful ray; when a ray misses they are not cleared, while the
	/// distances become infinite.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HsR;
	public static RaycastHit HbR;
	public static RaycastHit Hc2R;
	public static RaycastHit HhD;
	public static RaycastHit HwD;
	public static RaycastHit HlD;
	public static RaycastHit Hl2D;
	public static RaycastHit HiD;

	/// <summary>
	/// This is the distance to the hit along the ray. The raycast has no length limit, so any
	/// collider in that direction counts.
	/// </summary>
	public static float DrR;
	public static float DsR;
	public static float DbR;
	public static float Dc2R;
	public static float DhD;
	public static float DwD;
	public static float DlD;
	public static float Dl2D;
	public static float DiD;

	void Start ()
	{
		v = this.gameObject.transform.position;
	}

	// Update is called once per frame
	void Update ()
	{
		// Both branches give the same point, (x, y, -1); for example, an object at (3, 2, 0) casts
		// from (3, 2, -1).
		if (gameObject.transform.position.z == -1f) {
			v = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z);
		} else {
			v = new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, -1f);
		}
		// Names are compared exactly and case matters, so an object with any other name casts
		// nothing and changes no field.
		if (gameObject.transform.name == "r") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.right, out h)) {
				HrR = h;
				DrR = h.distance;		
				// This draws only a one-unit debug line, which is shorter than the real ray.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			// The transform is stored whether or not the ray hit.
			MrR = gameObject.transform;

		}
		if (gameObject.transform.name == "s") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.right, out h)) {
				HsR = h;
				DsR = h.distance;		
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DsR = Mathf.Infinity;
			}
			MsR = gameObject.transform;
		
	
		}
		if (gameObject.transform.name == "b") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.right, out h)) {
				HbR = h;
				DbR = h.distance;		
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DbR = Mathf.Infinity;
			}
			MbR = gameObject.transform;
		
		}
		if (gameObject.transform.name == "c2") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.right, out h)) {
				Hc2R = h;
				Dc2R = h.distance;		
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dc2R = Mathf.Infinity;
			}
			Mc2R = gameObject.transform;
		
		}
		// From here on the rays go down, so the distances measure the gap below each object.
		if (gameObject.transform.name == "w") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.down, out h)) {
				HwD = h;
				DwD = h.distance;		
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DwD = Mathf.Infinity;
			}
			MwD = gameObject.transform;
		}
		if (gameObject.transform.name == "l") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.down, out h)) {
				HlD = h;
				DlD = h.distance;		
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
			MlD = gameObject.transform;
		
		}
		if (gameObject.transform.name == "l2") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.down, out h)) {
				Hl2D = h;
				Dl2D = h.distance;		
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl2D = Mathf.Infinity;
			}
			Ml2D = gameObject.transform;
		
		}
		if (gameObject.transform.name == "h") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.down, out h)) {
				HhD = h;
				DhD = h.distance;		
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DhD = Mathf.Infinity;
			}
			MhD = gameObject.transform;
		
		}
		if (gameObject.transform.name == "i") {
			RaycastHit h;
			if (Physics.Raycast (v, Vector3.down, out h)) {
				HiD = h;
				DiD = h.distance;		
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DiD = Mathf.Infinity;
			}
			MiD = gameObject.transform;
		
		}
	}
}

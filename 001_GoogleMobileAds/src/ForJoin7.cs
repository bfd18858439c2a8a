/*
 * Measures, every frame, how far each named tile object is from the nearest collider to its right
 * or below it, and publishes the results in static fields for other code to read. Each instance
 * checks its own GameObject name: ten names cast a ray along +x, nine cast along -y, and "r1" and
 * "i3" do both. For a matching name it stores the hit, the distance and its own transform in the
 * fields for that name and direction. Because the fields are static, all instances write into one
 * shared set, and if two objects share a name, whichever ran last that frame wins.
 */
using System;
using UnityEngine;
using Parse;
using Facebook;
using Random = UnityEngine.Random;
public class ForJoin7 : MonoBehaviour
{
	/// <summary>
	/// Transform of the object that last cast each ray. Names ending in R belong to the rightward
	/// ray and names ending in D to the downward one. Each stays null until an object with the
	/// matching name has run Update.
	/// </summary>
	public static Transform MmR;
	public static Transform MeR;
	public static Transform Ma2R;
	public static Transform Mr1R;
	public static Transform MnR;
	public static Transform Mc7R;
	public static Transform Mi3R;
	public static Transform Mt1R;
	public static Transform Ma9R;
	public static Transform Mc5R;
	public static Transform Mr1D;
	public static Transform MsD;
	public static Transform Mn1D;
	public static Transform Mc2D;
	public static Transform Mi3D;
	public static Transform Mf1D;
	public static Transform MlD;
	public static Transform Mr2D;
	public static Transform Mu1D;
	/// <summary>
	/// Ray origin: the object's x and y, with z pinned to -1.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Last successful hit for each ray. A miss does not clear it, so it is only meaningful while
	/// the matching distance field is finite.
	/// </summary>
	public static RaycastHit HmR;
	public static RaycastHit HeR;
	public static RaycastHit Ha2R;
	public static RaycastHit Hr1R;
	public static RaycastHit HnR;
	public static RaycastHit Hc7R;
	public static RaycastHit Hi3R;
	public static RaycastHit Ht1R;
	public static RaycastHit Ha9R;
	public static RaycastHit Hc5R;
	public static RaycastHit Hr1D;
	public static RaycastHit HsD;
	public static RaycastHit Hn1D;
	public static RaycastHit Hc2D;
	public static RaycastHit Hi3D;
	public static RaycastHit Hf1D;
	public static RaycastHit HlD;
	public static RaycastHit Hr2D;
	public static RaycastHit Hu1D;
	/// <summary>
	/// Distance to the hit for each ray, or Mathf.Infinity after a miss. They start at 0 before any
	/// matching object has run Update.
	/// </summary>
	public static float DmR;
	public static float DeR;
	public static float Da2R;
	public static float Dr1R;
	public static float DnR;
	public static float Dc7R;
	public static float Di3R;
	public static float Dt1R;
	public static float Da9R;
	public static float Dc5R;
	public static float Dr1D;
	public static float DsD;
	public static float Dn1D;
	public static float Dc2D;
	public static float Di3D;
	public static float Df1D;
	public static float DlD;
	public static float Dr2D;
	public static float Du1D;
	/// <summary>
	/// Seeds v before the first frame. Update rebuilds it every frame from the current position.
	/// </summary>
	void Start ()
	{
		v = transform.position;
	}
	void Update ()
	{
		// Both branches give the same x and y, and only z is forced to -1, so a tile at z = 3
		// casts from (x, y, -1). The rays therefore run in the z = -1 plane whatever depth the
		// tile sits at.
		if (transform.position.z == -1f) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1f);
		}
		// Each block below follows the same pattern, keyed on an exact, case-sensitive name. An
		// object whose name matches none of them does nothing.
		if (transform.name == "m") {
			RaycastHit hit;
			// With no length given the ray is unlimited. On a miss HmR keeps the last hit and DmR
			// becomes infinite, so a tile moved away from its neighbour no longer reports the old
			// distance.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HmR = hit;
				DmR = hit.distance;
				// DrawRay treats the direction as the segment, so it draws a line one unit long in
				// the editor, not the full distance to the hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DmR = Mathf.Infinity;
			}
			// The transform is stored on a hit and on a miss alike, so MmR is set whenever an "m"
			// object has run.
			MmR = transform;
		}
		if (transform.name == "e") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HeR = hit;
				DeR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			MeR = transform;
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
		// r1 also matches a downward block further down, so one r1 object fills both its R and D
		// fields in the same frame.
		if (transform.name == "r1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hr1R = hit;
				Dr1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}
		if (transform.name == "n") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HnR = hit;
				DnR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}
		if (transform.name == "c7") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc7R = hit;
				Dc7R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dc7R = Mathf.Infinity;
			}
			Mc7R = transform;
		}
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
		if (transform.name == "t1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform;
		}
		if (transform.name == "a9") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha9R = hit;
				Da9R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da9R = Mathf.Infinity;
			}
			Ma9R = transform;
		}
		if (transform.name == "c5") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc5R = hit;
				Dc5R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dc5R = Mathf.Infinity;
			}
			Mc5R = transform;
		}
		// The downward blocks mirror the rightward ones using Vector3.down, filling the fields
		// that end in D.
		if (transform.name == "r1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hr1D = hit;
				Dr1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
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
		if (transform.name == "c2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hc2D = hit;
				Dc2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc2D = Mathf.Infinity;
			}
			Mc2D = transform;
		}
		// Second i3 block: like r1, i3 is measured in both directions.
		if (transform.name == "i3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hi3D = hit;
				Di3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di3D = Mathf.Infinity;
			}
			Mi3D = transform;
		}
		if (transform.name == "f1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hf1D = hit;
				Df1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Df1D = Mathf.Infinity;
			}
			Mf1D = transform;
		}
		if (transform.name == "l") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		if (transform.name == "r2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hr2D = hit;
				Dr2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr2D = Mathf.Infinity;
			}
			Mr2D = transform;
		}
		// These fields hold whatever this frame's Update calls have written so far. A script
		// reading them in the same frame may see this frame's values or the previous frame's,
		// depending on execution order.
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
	}
}

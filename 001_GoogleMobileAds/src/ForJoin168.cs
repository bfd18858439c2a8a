/*
 * Gives each tile a per-frame probe. An instance whose GameObject name matches one of a fixed set
 * casts a ray from its position to the right, downward, or both, and it publishes the hit, its
 * distance and its own transform in static fields. Because the fields are static, every instance
 * writes into one shared table that other scripts can read by name without holding a reference to
 * the tile. Each name owns its own slots, so two objects with the same name overwrite each other,
 * and which one wins depends on the order in which Unity runs their Update calls.
 */
using UnityEngine;

public class ForJoin168 : MonoBehaviour
{
	/// <summary>
	/// Each is set by the instance with the matching name. Those ending in R come from the
	/// rightward casts and those ending in D from the downward ones. They stay null until such an
	/// instance has run Update once.
	/// </summary>
	public static Transform MrR;
	public static Transform MtR;
	public static Transform MaR;
	public static Transform MlR;
	public static Transform MuR;
	public static Transform Ma2R;
	public static Transform Mi1R;
	public static Transform Mi2R;
	public static Transform MtD;
	public static Transform Mc1D;
	public static Transform Mp2D;
	public static Transform MlD;
	public static Transform Ml2D;
	public static Transform MuD;
	public static Transform MhD;
	public static Transform Ml3D;
	/// <summary>
	/// Ray origin, rebuilt at the top of every Update.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Last recorded hit for each name, paired with the distance fields below.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HtR;
	public static RaycastHit HaR;
	public static RaycastHit HlR;
	public static RaycastHit HuR;
	public static RaycastHit Ha2R;
	public static RaycastHit Hi1R;
	public static RaycastHit Hi2R;
	public static RaycastHit HtD;
	public static RaycastHit Hc1D;
	public static RaycastHit Hp2D;
	public static RaycastHit HlD;
	public static RaycastHit Hl2D;
	public static RaycastHit HuD;
	public static RaycastHit HhD;
	public static RaycastHit Hl3D;
	/// <summary>
	/// Distance to the nearest collider along the ray, or Mathf.Infinity after a miss. All of them
	/// start at 0 before any Update runs.
	/// </summary>
	public static float DrR;
	public static float DtR;
	public static float DaR;
	public static float DlR;
	public static float DuR;
	public static float Da2R;
	public static float Di1R;
	public static float Di2R;
	public static float DtD;
	public static float Dc1D;
	public static float Dp2D;
	public static float DlD;
	public static float Dl2D;
	public static float DuD;
	public static float DhD;
	public static float Dl3D;
	void Start ()
	{
		v = transform.position;
	}
	// Update is called once per frame
	void Update ()
	{
		// Both branches give the tile's x and y with z fixed at -1. For example, a tile at (2, 3,
		// 0) casts from (2, 3, -1), so all probes run in the same plane whatever the tile's depth.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		// These are exact, case-sensitive name tests, and an object whose name matches none of
		// them writes nothing.
		if (transform.name == "r") {
			RaycastHit hit;
			// Hit and distance are written every frame; on a miss the hit is cleared and the
			// distance is set to infinity, so a tile that moved away no longer looks joined.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HrR = hit;
				DrR = hit.distance;
				// DrawRay draws only a unit-length segment in the Scene view, not the full ray,
				// and has no effect on the hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				HrR = new RaycastHit ();
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if (transform.name == "t") {
			RaycastHit hit;
			// Unlike "r", a miss here only sets the distance, so the hit field keeps its previous
			// value and the distance is what tells a miss apart.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DtR = Mathf.Infinity;
			}
			MtR = transform;
		}
		if (transform.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		if (transform.name == "l") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HlR = hit;
				DlR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DlR = Mathf.Infinity;
			}
			MlR = transform;
		}
		if (transform.name == "u") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DuR = Mathf.Infinity;
			}
			MuR = transform;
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
		if (transform.name == "i1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi1R = hit;
				Di1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di1R = Mathf.Infinity;
			}
			Mi1R = transform;
		}
		if (transform.name == "i2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi2R = hit;
				Di2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di2R = Mathf.Infinity;
			}
			Mi2R = transform;
		}
		// "t", "u" and "l" each appear in both groups, so those tiles cast right and down in the
		// same frame and fill both sets of slots.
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
		if (transform.name == "c1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hc1D = hit;
				Dc1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc1D = Mathf.Infinity;
			}
			Mc1D = transform;
		}
		if (transform.name == "p2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hp2D = hit;
				Dp2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dp2D = Mathf.Infinity;
			}
			Mp2D = transform;
		}
		if (transform.name == "l2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hl2D = hit;
				Dl2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl2D = Mathf.Infinity;
			}
			Ml2D = transform;
		}
		if (transform.name == "u") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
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
		if (transform.name == "l3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hl3D = hit;
				Dl3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl3D = Mathf.Infinity;
			}
			Ml3D = transform;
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
	}
}

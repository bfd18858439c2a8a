/*
 * Each tile carrying this script casts one ray per frame from its own x and y at depth z = -1,
 * choosing right or down by its exact object name, and stores the result in static fields that
 * other code can read. Names a, a1, r1, o, s1, u2, p, u4 and u6 cast right; r, e1, r1, p1, p, u5
 * and t2 cast down, so r1 and p each fill two slots. A tile with any other name casts nothing.
 * Because the slots are static, two objects with the same name write to the same slot, and
 * whichever updates later in a frame wins.
 */
using UnityEngine;

public class ForJoin6 : MonoBehaviour
{

	/// <summary>
	/// All fields are static and shared by every tile. Each letter name owns one slot per
	/// direction: M is the casting tile, H the last hit, and D this frame's hit distance (infinite
	/// on a miss).
	/// </summary>
	public static Transform MaR;
	public static Transform Ma1R;
	public static Transform Mr1R;
	public static Transform MoR;
	public static Transform Ms1R;
	public static Transform Mu2R;
	public static Transform MpR;
	public static Transform Mu4R;
	public static Transform Mu6R;
	public static Transform MrD;
	public static Transform Me1D;
	public static Transform Mr1D;
	public static Transform Mp1D;
	public static Transform MpD;
	public static Transform Mu5D;
	public static Transform Mt2D;

	/// <summary>
	/// Ray origin for this frame. Update rebuilds it before every cast, so the value set in Start
	/// is never the one a ray uses.
	/// </summary>
	Vector3 v;

	public static RaycastHit HaR;
	public static RaycastHit Ha1R;
	public static RaycastHit Hr1R;
	public static RaycastHit HoR;
	public static RaycastHit Hs1R;
	public static RaycastHit Hu2R;
	public static RaycastHit HpR;
	public static RaycastHit Hu4R;
	public static RaycastHit Hu6R;
	public static RaycastHit HrD;
	public static RaycastHit He1D;
	public static RaycastHit Hr1D;
	public static RaycastHit Hp1D;
	public static RaycastHit HpD;
	public static RaycastHit Hu5D;
	public static RaycastHit Ht2D;

	public static float DaR;
	public static float Da1R;
	public static float Dr1R;
	public static float DoR;
	public static float Ds1R;
	public static float Du2R;
	public static float DpR;
	public static float Du4R;
	public static float Du6R;
	public static float DrD;
	public static float De1D;
	public static float Dr1D;
	public static float Dp1D;
	public static float DpD;
	public static float Du5D;
	public static float Dt2D;

	// Use this for initialization
	void Start ()
	{
		// Stores the full position, including its z, but Update replaces it on the first frame.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both branches give the same point in the plane z = -1: a tile at (2, 3, 0) casts from
		// (2, 3, -1), and a tile already at (2, 3, -1) casts from where it is.
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}

		/////////////////////////// Raycast Right
		if (transform.name == "a") { // "a"
			RaycastHit hit;
			// On a miss the hit field keeps its value from the last frame that did hit and the
			// distance becomes infinite, so a tile that moved away no longer reads as joined. The M
			// field is refreshed every frame.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				// The whole RaycastHit is kept, so readers get the hit collider and point as well
				// as the distance.
				HaR = hit;
				DaR = hit.distance;
				// DrawRay draws a segment one unit long rather than the hit distance, because the
				// direction vector has length one. It appears only in the Scene view and only on
				// hits.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		
		if (transform.name == "a1") { // "a1"
			RaycastHit hit;
			// With no maximum distance or layer mask, the ray has unlimited length and reports
			// only the nearest collider it meets.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		
		// r1 also casts down further on, so it fills both its R slots and its D slots every frame.
		if (transform.name == "r1") { // "r1"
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
		
		if (transform.name == "o") { // "o"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DoR = Mathf.Infinity;
			}
			MoR = transform;
		}
		
		if (transform.name == "s1") { // "s1"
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
		
		if (transform.name == "u2") { // "u2"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hu2R = hit;
				Du2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Du2R = Mathf.Infinity;
			}
			Mu2R = transform;
		}
		
		// p likewise fills a right slot here and a down slot below.
		if (transform.name == "p") { // "p"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DpR = Mathf.Infinity;
			}
			MpR = transform;
		}
		
		if (transform.name == "u4") { // "u4"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hu4R = hit;
				Du4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Du4R = Mathf.Infinity;
			}
			Mu4R = transform;
		}
		
		if (transform.name == "u6") { // "u6"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hu6R = hit;
				Du6R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Du6R = Mathf.Infinity;
			}
			Mu6R = transform;
		}

		/////////////////////////// Raycast Down
		if (transform.name == "r") { // "r"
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
		
		if (transform.name == "e1") { // "e1"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He1D = hit;
				De1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De1D = Mathf.Infinity;
			}
			Me1D = transform;
		}
		
		if (transform.name == "r1") { // "r1"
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
		
		if (transform.name == "p1") { // "p1"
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
		
		if (transform.name == "p") { // "p"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HpD = hit;
				DpD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DpD = Mathf.Infinity;
			}
			MpD = transform;
		}
		
		if (transform.name == "u5") { // "u5"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hu5D = hit;
				Du5D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Du5D = Mathf.Infinity;
			}
			Mu5D = transform;
		}
		
		// This is the last slot. A tile whose name is not listed writes no field, so code reading
		// these statics cannot see it.
		if (transform.name == "t2") { // "t2"
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ht2D = hit;
				Dt2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dt2D = Mathf.Infinity;
			}
			Mt2D = transform;
		}
		
	}
}

/*
 * Each frame, an object carrying this component picks one or two probes by its name and casts a
 * ray rightward or downward from its own x and y at z = -1. It publishes the hit, distance and
 * transform into static fields shared by all instances. If several objects share a name, whichever
 * updated last that frame holds the values.
 */
using UnityEngine;

public class ForJoin54 : MonoBehaviour {
	/// <summary>
	/// Set by an object with the matching name, as the last transform that probed; null until such
	/// an object has run Update.
	/// </summary>
	public static Transform MhR, MiR, Mt2R, Ma1R, Mc2R, MoD, MfD, Mi1D, MuD, MaD, Mr1D, Ma1D;
	/// <summary>
	/// Ray origin; Update overwrites it before every cast, so the value from Start is never used
	/// for a ray.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Hits keep their last successful values: when a ray hits nothing, the previous frame's hit
	/// stays in place, while the distance becomes infinite.
	/// </summary>
	public static RaycastHit HhR, HiR, Ht2R, Ha1R, Hc2R;
	public static RaycastHit HoD, HfD, Hi1D, HuD, HaD, Hr1D, Ha1D;
	/// <summary>
	/// Zero until the first cast; after that, either the hit distance or Mathf.Infinity on a miss.
	/// Callers can compare against infinity to detect a miss.
	/// </summary>
	public static float DhR, DiR, Dt2R, Da1R, Dc2R;
	public static float DoD, DfD, Di1D, DuD, DaD, Dr1D, Da1D;
	
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give a vector with z = -1; for example, a position of (3, 2, 0) becomes
		// the origin (3, 2, -1).
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		if (transform.name == "h") {
			RaycastHit hit0;
			// No max distance is passed, so the ray length is unlimited; DrawRay only shows a
			// one-unit red segment, and only on a hit.
			if (Physics.Raycast(v, Vector3.right, out hit0)) {
				HhR = hit0;
				DhR = hit0.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DhR = Mathf.Infinity;
			}
			MhR = transform;
		}
		if (transform.name == "i") {
			RaycastHit hit1;
			if (Physics.Raycast(v, Vector3.right, out hit1)) {
				HiR = hit1;
				DiR = hit1.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if (transform.name == "t2") {
			RaycastHit hit2;
			if (Physics.Raycast(v, Vector3.right, out hit2)) {
				Ht2R = hit2;
				Dt2R = hit2.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dt2R = Mathf.Infinity;
			}
			Mt2R = transform;
		}
		// "a1" is the only name with two probes: it casts rightward here and casts downward again
		// further down.
		if (transform.name == "a1") {
			RaycastHit hit3;
			if (Physics.Raycast(v, Vector3.right, out hit3)) {
				Ha1R = hit3;
				Da1R = hit3.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "c2") {
			RaycastHit hit4;
			if (Physics.Raycast(v, Vector3.right, out hit4)) {
				Hc2R = hit4;
				Dc2R = hit4.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dc2R = Mathf.Infinity;
			}
			Mc2R = transform;
		}
		// Names from here on cast downward and fill the D-suffixed fields.
		if (transform.name == "0") {
			RaycastHit hit5;
			if (Physics.Raycast(v, Vector3.down, out hit5)) {
				HoD = hit5;
				DoD = hit5.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}
		if (transform.name == "f") {
			RaycastHit hit6;
			if (Physics.Raycast(v, Vector3.down, out hit6)) {
				HfD = hit6;
				DfD = hit6.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DfD = Mathf.Infinity;
			}
			MfD = transform;
		}
		if (transform.name == "i1") {
			RaycastHit hit7;
			if (Physics.Raycast(v, Vector3.down, out hit7)) {
				Hi1D = hit7;
				Di1D = hit7.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}
		if (transform.name == "u") {
			RaycastHit hit8;
			if (Physics.Raycast(v, Vector3.down, out hit8)) {
				HuD = hit8;
				DuD = hit8.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		if (transform.name == "a") {
			RaycastHit hit9;
			if (Physics.Raycast(v, Vector3.down, out hit9)) {
				HaD = hit9;
				DaD = hit9.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		if (transform.name == "r1") {
			RaycastHit hit10;
			if (Physics.Raycast(v, Vector3.down, out hit10)) {
				Hr1D = hit10;
				Dr1D = hit10.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		if (transform.name == "a1") {
			RaycastHit hit11;
			if (Physics.Raycast(v, Vector3.down, out hit11)) {
				Ha1D = hit11;
				Da1D = hit11.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da1D = Mathf.Infinity;
			}
			// Checked independently of the right-cast block for "a1", so an object named "a1"
			// fills both Ma1R and Ma1D every frame.
			Ma1D = transform;
		}
	}
}

/*
 * Each object carrying this component casts a ray from its own position, moved to a depth of -1,
 * and publishes the result in static fields that other scripts can read. The object's name picks
 * the ray: some names cast to the right, others cast downward, and "o" casts both ways. For each
 * named slot the code stores the hit, its distance and the casting transform. The slot is
 * rewritten every frame. Because the fields are static, all instances share them, and two objects
 * with the same name overwrite each other's slot.
 */
using UnityEngine;

public class ForJoin49 : MonoBehaviour {

	/// <summary>
	/// The transforms are set whether or not the ray hits, so a non-null value only means an object
	/// with that name has run Update at least once.
	/// </summary>
	public static Transform MoR;
	public static Transform MhR;
	public static Transform Mr2R;
	public static Transform MnR;
	public static Transform Mc1R;
	public static Transform Me5R;
	public static Transform Mc2R;
	public static Transform MaD;
	public static Transform Mo2D;
	public static Transform Me2D;
	public static Transform Mr3D;
	public static Transform Ml2D;
	public static Transform MoD;

	/// <summary>
	/// Ray origin, rebuilt every Update before any cast uses it.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Hold the last full cast result per slot; on a miss they hold the empty result described
	/// below.
	/// </summary>
	public static RaycastHit HoR;
	public static RaycastHit HhR;
	public static RaycastHit Hr2R;
	public static RaycastHit HnR;
	public static RaycastHit Hc1R;
	public static RaycastHit He5R;
	public static RaycastHit Hc2R;
	public static RaycastHit HaD;
	public static RaycastHit Ho2D;
	public static RaycastHit He2D;
	public static RaycastHit Hr3D;
	public static RaycastHit Hl2D;
	public static RaycastHit HoD;

	/// <summary>
	/// Distances from the origin at z = -1, or Mathf.Infinity on a miss, so readers can compare
	/// against Infinity instead of checking the hit.
	/// </summary>
	public static float DoR;
	public static float DhR;
	public static float Dr2R;
	public static float DnR;
	public static float Dc1R;
	public static float De5R;
	public static float Dc2R;
	public static float DaD;
	public static float Do2D;
	public static float De2D;
	public static float Dr3D;
	public static float Dl2D;
	public static float DoD;

	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches yield an origin with z = -1: an object at (3, 2, 0) casts from (3, 2, -1).
		if(transform.position.z==-1){
			v = new Vector3( transform.position . x , transform . position . y , transform . position . z ) ;
		}
		else{
			v = new Vector3( transform.position . x , transform . position . y , -1 ) ;
		}
		// Names are matched as exact, case-sensitive strings; an object whose name matches no
		// branch does nothing.
		if (transform.name == "o") {
			RaycastHit hit;
			// When the ray misses, the hit field takes the empty result of the cast and the
			// distance becomes infinite, so no value from an earlier frame is kept.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HoR=hit;
				DoR= hit.distance;
				// The drawn line has length 1 regardless of hit distance and appears only when the
				// ray hits.
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				HoR=hit;
				DoR= Mathf.Infinity;
			}
			MoR = transform;
		}
		if (transform.name == "h") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HhR=hit;
				DhR= hit.distance;
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				HhR=hit;
				DhR= Mathf.Infinity;
			}
			MhR = transform;
		}
		if (transform.name == "r2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hr2R=hit;
				Dr2R= hit.distance;
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				Hr2R=hit;
				Dr2R= Mathf.Infinity;
			}
			Mr2R = transform;
		}
		if (transform.name == "n") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HnR=hit;
				DnR= hit.distance;
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				HnR=hit;
				DnR= Mathf.Infinity;
			}
			MnR = transform;
		}
		if (transform.name == "c1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc1R=hit;
				Dc1R= hit.distance;
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				Hc1R=hit;
				Dc1R= Mathf.Infinity;
			}
			Mc1R = transform;
		}
		if (transform.name == "e5") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He5R=hit;
				De5R= hit.distance;
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				He5R=hit;
				De5R= Mathf.Infinity;
			}
			Me5R = transform;
		}
		if (transform.name == "c2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc2R=hit;
				Dc2R= hit.distance;
				Debug.DrawRay(v,Vector3. right,Color . red );
			} else {
				Hc2R=hit;
				Dc2R= Mathf.Infinity;
			}
			Mc2R = transform;
		}
		// From here the casts go downward in world space (negative y) and fill the D slots.
		if (transform.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HaD=hit;
				DaD= hit.distance;
				Debug.DrawRay(v,Vector3. down,Color . red );
			} else {
				HaD=hit;
				DaD= Mathf.Infinity;
			}
			MaD = transform;
		}
		if (transform.name == "o2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Ho2D=hit;
				Do2D= hit.distance;
				Debug.DrawRay(v,Vector3. down,Color . red );
			} else {
				Ho2D=hit;
				Do2D= Mathf.Infinity;
			}
			Mo2D = transform;
		}
		if (transform.name == "e2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He2D=hit;
				De2D= hit.distance;
				Debug.DrawRay(v,Vector3. down,Color . red );
			} else {
				He2D=hit;
				De2D= Mathf.Infinity;
			}
			Me2D = transform;
		}
		if (transform.name == "r3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hr3D=hit;
				Dr3D= hit.distance;
				Debug.DrawRay(v,Vector3. down,Color . red );
			} else {
				Hr3D=hit;
				Dr3D= Mathf.Infinity;
			}
			Mr3D = transform;
		}
		if (transform.name == "l2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hl2D=hit;
				Dl2D= hit.distance;
				Debug.DrawRay(v,Vector3. down,Color . red );
			} else {
				Hl2D=hit;
				Dl2D= Mathf.Infinity;
			}
			Ml2D = transform;
		}
		// A second block for "o", so that object fills both the right slot (MoR/HoR/DoR) and the
		// down slot (MoD/HoD/DoD) from the same origin each frame.
		if (transform.name == "o") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HoD=hit;
				DoD= hit.distance;
				Debug.DrawRay(v,Vector3. down,Color . red );
			} else {
				HoD=hit;
				DoD= Mathf.Infinity;
			}
			MoD = transform;
		}
	}
}

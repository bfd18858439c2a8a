using UnityEngine;

/// <summary>
/// Each instance checks its GameObject's name every frame and casts a single ray for the matching
/// branch. It stores its transform, last hit and hit distance in the static fields for that name.
/// Objects named r1, t and a1 cast right, and i, o, v, o2, b1 and l cast down. Names are compared
/// exactly, and any other name does nothing.
/// </summary>
public class ForJoin146 : MonoBehaviour {

    /// <summary>
    /// Each name has one static slot, so if two objects share a name, whichever Update runs last in
    /// a frame overwrites the other's values.
    /// </summary>
    public static Transform Mr1R, MtR, Ma1R, MlD, MiD, MoD, MvD, Mo2D, Mb1D;
    Vector3 v;
    /// <summary>
    /// On a frame where the ray misses, the stored hit keeps its last value and is never cleared,
    /// while the distance becomes infinite.
    /// </summary>
    public static RaycastHit Hr1R, HtR, Ha1R, HlD, HiD, HoD, HvD, Ho2D, Hb1D; 
    /// <summary>
    /// These distances hold 0 until the first Update and are then rewritten every frame: the hit
    /// distance on a hit, Mathf.Infinity on a miss.
    /// </summary>
    public static float Dr1R, DtR, Da1R, DiD, DoD, DlD, DvD, Do2D, Db1D;

    void Start () {
        v = transform.position;
    }
	
	void Update () {
		        // Both branches build the same origin, the object's x and y with z forced to -1;
		        // for example, position (3, 2, 5) gives origin (3, 2, -1).
		        if (transform.position.z == -1) {v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);}
        else {v = new Vector3 (transform.position.x, transform.position.y, -1);}

        if (transform.name == "r1") { 
            Mr1R = transform;
            RaycastHit hit;
			// With no max distance given, the ray has unlimited length and tests colliders on the
			// default raycast layers.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hr1R = hit;
				Dr1R = hit.distance;
				// The debug line is only one unit long, whatever the hit distance, and shows only
				// in the Scene view.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dr1R = Mathf.Infinity;
			}
        }
        if (transform.name == "t") { 
            MtR = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
				DtR = Mathf.Infinity;
            }
            
        }

        if (transform.name == "a1") { 
            Ma1R = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
            } else {
				Da1R = Mathf.Infinity;
            }
        }
                

        if (transform.name == "i") { 
            MiD = transform;
            RaycastHit hit;
			// Downward rays fill the D-suffixed fields, just as the rightward rays fill the
			// R-suffixed ones.
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
				DiD = Mathf.Infinity;
            }
            
        }
                

        if (transform.name == "o") { 
            MoD = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
				DoD = Mathf.Infinity;
            }
        }
                

        if (transform.name == "v") { 
            MvD = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HvD = hit;
				DvD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
				DvD = Mathf.Infinity;
            }
        }
                

        if (transform.name == "o2") { 
            Mo2D = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
				Do2D = Mathf.Infinity;
            }
        }

        if (transform.name == "b1") { 
            Mb1D = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Hb1D = hit;
				Db1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
				Db1D = Mathf.Infinity;
            }
        }

        if (transform.name == "l") { 
            MlD = transform;
            RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
            } else {
				DlD = Mathf.Infinity;
            }
        }
	}
}

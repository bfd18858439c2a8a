/*
 * Each object carrying this component casts a ray every frame and publishes the result through
 * static fields that other code can read. The object's name picks the branch. Five names cast to
 * the right and six cast downward; any other name gets no ray. Each ray starts at the object's x
 * and y with z pinned to -1, and has no length limit. The hit, its distance and the casting
 * transform go into one static slot per name. Every instance writes to those same class-wide
 * slots, so if two objects share a name, the one whose Update runs last in the frame decides the
 * values.
 */
using UnityEngine;

public class ForJoin5 : MonoBehaviour {

    /// <summary>
    /// Transforms of the objects that cast rightward, one per name. Each stays null until an object
    /// with that name has run Update once.
    /// </summary>
    public static Transform MiR;
    public static Transform MeR;
    public static Transform MqR;
    public static Transform Ma3R;
    public static Transform Mr2R;

    /// <summary>
    /// Transforms of the objects that cast downward, filled the same way as the rightward group.
    /// </summary>
    public static Transform MlD;
    public static Transform MaD;
    public static Transform MgD;
    public static Transform Mr1D;
    public static Transform Mt2D;
    public static Transform Mi4D;
    
    /// <summary>
    /// Ray origin for the current frame, rebuilt at the start of every Update.
    /// </summary>
    Vector3 v;

    /// <summary>
    /// Last hit per name. The default struct, left after a miss, has a null collider and zero
    /// distance.
    /// </summary>
    public static RaycastHit HiR;
    public static RaycastHit HeR;
    public static RaycastHit HqR;
    public static RaycastHit Ha3R;
    public static RaycastHit Hr2R;

    public static RaycastHit HlD;
    public static RaycastHit HaD;
    public static RaycastHit HgD;
    public static RaycastHit Hr1D;
    public static RaycastHit Ht2D;
    public static RaycastHit Hi4D;
    
    /// <summary>
    /// Hit distances per name. A miss stores infinity, but before an object's first Update the
    /// value is the static default of 0, which a reader could take as an adjacent hit.
    /// </summary>
    public static float DiR;
    public static float DeR;
    public static float DqR;
    public static float Da3R;
    public static float Dr2R;

    public static float DlD;
    public static float DaD;
    public static float DgD;
    public static float Dr1D;
    public static float Dt2D;
    public static float Di4D;

	// Use this for initialization
	void Start () {
        v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        // Both branches give the position with z equal to -1: an object at (2, 3, 0) gets origin
        // (2, 3, -1), and one already at z -1 keeps its position.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // Names are compared by exact, case-sensitive equality, and since the eleven literals
        // differ, an object enters at most one branch per frame.
        if (transform.name == "i")
        {
            RaycastHit HR;
            // When the ray misses, the hit is cleared and the distance set to infinity, so a tile
            // that has moved away no longer reads as a neighbour.
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                HiR = HR;
                DiR = HR.distance;
                // The drawn debug line is only one unit long because the direction is a unit
                // vector, even when the hit is farther away.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                HiR = new RaycastHit();
                DiR = Mathf.Infinity;
            }
            // The transform is recorded on hits and misses alike, so this field only shows which
            // object last cast for this name.
            MiR = transform;
        }
        if (transform.name == "e")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                HeR = HR;
                DeR = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                HeR = new RaycastHit();
                DeR = Mathf.Infinity;
            }
            MeR = transform;
        }
        if (transform.name == "q")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                HqR = HR;
                DqR = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                HqR = new RaycastHit();
                DqR = Mathf.Infinity;
            }
            MqR = transform;
        }
        if (transform.name == "a3")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                Ha3R = HR;
                Da3R = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Ha3R = new RaycastHit();
                Da3R = Mathf.Infinity;
            }
            Ma3R = transform;
        }
        if (transform.name == "r2")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                Hr2R = HR;
                Dr2R = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Hr2R = new RaycastHit();
                Dr2R = Mathf.Infinity;
            }
            Mr2R = transform;
        }
        if (transform.name == "l")
        {
            RaycastHit HR;
            // Vector3.down is negative y in world space, so this group probes below the object,
            // not toward the camera.
            if (Physics.Raycast(v, Vector3.down, out HR))
            {
                HlD = HR;
                DlD = HR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                HlD = new RaycastHit();
                DlD = Mathf.Infinity;
            }
            MlD = transform;
        }
        if (transform.name == "a")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.down, out HR))
            {
                HaD = HR;
                DaD = HR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                HaD = new RaycastHit();
                DaD = Mathf.Infinity;
            }
            MaD = transform;
        }
        if (transform.name == "g")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.down, out HR))
            {
                HgD = HR;
                DgD = HR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                HgD = new RaycastHit();
                DgD = Mathf.Infinity;
            }
            MgD = transform;
        }
        if (transform.name == "r1")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.down, out HR))
            {
                Hr1D = HR;
                Dr1D = HR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Hr1D = new RaycastHit();
                Dr1D = Mathf.Infinity;
            }
            Mr1D = transform;
        }
        if (transform.name == "t2")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.down, out HR))
            {
                Ht2D = HR;
                Dt2D = HR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Ht2D = new RaycastHit();
                Dt2D = Mathf.Infinity;
            }
            Mt2D = transform;
        }
        if (transform.name == "i4")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.down, out HR))
            {
                Hi4D = HR;
                Di4D = HR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Hi4D = new RaycastHit();
                Di4D = Mathf.Infinity;
            }
            // Same pattern as the other downward branches; a second object named "i4" would
            // overwrite these three fields within the same frame.
            Mi4D = transform;
        }
    }
}

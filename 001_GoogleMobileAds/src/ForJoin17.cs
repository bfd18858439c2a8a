/*
 * Each frame, this casts rays from the object's x/y position on the z = -1 plane and publishes the
 * results in static fields that any script can read. Which rays run depends only on the object's
 * exact name: seven names cast rightward, four cast downward, and "e" does both. Every cast stores
 * the hit, its distance (infinity on a miss) and this object's transform into a field group
 * reserved for that name and direction. Because the fields are static, all instances share them,
 * so two objects with the same name overwrite one another and the value read is whichever Update
 * ran last.
 */
using UnityEngine;

public class ForJoin17 : MonoBehaviour {
    // Use this for initialization
    void Start () {
        v = transform.position;
	}

	// Update is called once per frame
	void Update () {

        // Both branches give the same origin, (x, y, -1). A position of (2, 3, 0.5) becomes (2, 3,
        // -1), and (2, 3, -1) is kept as it is, so the exact float comparison only decides which
        // branch builds the vector.
        if ( transform.position.z == -1 )
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z );

        }else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        // Names are compared exactly and case-sensitively, and an object whose name matches none
        // of these blocks casts nothing and leaves every field untouched.
        if (transform.name == "e")
        {
            RaycastHit hit;
            // On a miss the distance becomes infinite, so a neighbour that moved away no longer
            // reads as adjacent; the hit keeps its last value and the transform is refreshed each
            // frame.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HeR = hit;
                DeR = hit.distance;
                // The drawn line is one unit long, the length of the direction vector, not the
                // distance to the hit. It shows only in the Scene view or with gizmos enabled.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DeR = Mathf.Infinity;
            }
            MeR = transform;
        }
        if (transform.name == "s")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HsR = hit;
                DsR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DsR = Mathf.Infinity;
            }
            MsR = transform;
        }
        if (transform.name == "e1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He1R = hit;
                De1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De1R = Mathf.Infinity;
            }
            Me1R = transform;
        }
        if (transform.name == "e2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He2R = hit;
                De2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De2R = Mathf.Infinity;
            }
            Me2R = transform;
        }
        if (transform.name == "t2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ht2R = hit;
                Dt2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt2R = Mathf.Infinity;
            }
            Mt2R = transform;
        }
        if (transform.name == "e4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He4R = hit;
                De4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De4R = Mathf.Infinity;
            }
            Me4R = transform;
        }
        if (transform.name == "r2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hr2R = hit;
                Dr2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr2R = Mathf.Infinity;
            }
            Mr2R = transform;
        }
        // This is a second block for "e". Its downward cast reuses the same origin v as its
        // rightward one, so one object fills both the R and D groups for that name.
        if (transform.name == "e")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HeD = hit;
                DeD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            MeD = transform;
        }
        if (transform.name == "i")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HiD = hit;
                DiD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        if (transform.name == "p")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HpD = hit;
                DpD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DpD = Mathf.Infinity;
            }
            MpD = transform;
        }
        if (transform.name == "l")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HlD = hit;
                DlD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = transform;
        }



    }
    /// <summary>
    /// These hold the transforms of the casting objects. Each is assigned every frame whether or
    /// not the ray hit, so it is set once an object with that name has run Update.
    /// </summary>
    public static Transform MeR;
	public static Transform MsR;
	public static Transform Me1R;
	public static Transform Me2R;
	public static Transform Mt2R;
	public static Transform Me4R;
	public static Transform Mr2R;
	public static Transform MeD;
	public static Transform MiD;
	public static Transform MpD;
	public static Transform MlD;

	/// <summary>
	/// The ray origin is recomputed at the start of every Update before any cast uses it.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// RaycastHit is a struct, so until a name's first successful cast its field holds a default
	/// value with a null collider.
	/// </summary>
	public static RaycastHit HeR;
	public static RaycastHit HsR;
	public static RaycastHit He1R;
	public static RaycastHit He2R;
	public static RaycastHit Ht2R;
	public static RaycastHit He4R;
	public static RaycastHit Hr2R;
	public static RaycastHit HeD;
	public static RaycastHit HiD;
	public static RaycastHit HpD;
	public static RaycastHit HlD;
	/// <summary>
	/// Default 0 until the tile first casts; after that the hit distance, or infinity on a miss.
	/// </summary>
	public static float DeR;
	/// <summary>
	/// Before the first cast these read 0 while the matching hit still has no collider, so a check
	/// on distance alone sees a zero distance with no collider behind it.
	/// </summary>
	public static float DsR;
	public static float De1R;
	public static float De2R;
	public static float Dt2R;
	public static float De4R;
	public static float Dr2R;
	public static float DeD;
	public static float DiD;
	public static float DpD;
	public static float DlD;
}

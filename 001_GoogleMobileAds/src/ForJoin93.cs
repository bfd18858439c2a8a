/*
 * Each instance casts one or two rays every frame from its own position, choosing the direction by
 * its GameObject name, and writes the hit, the distance and its own transform into shared static
 * fields for other scripts to read. Objects named "o", "r", "o2", "o4", "k" and "a5" cast to the
 * right, and "a1", "a2", "b1", "a5" and "i1" cast down, so "a5" fills two sets of fields. Because
 * the fields are static, each name should belong to one object: if two objects share a name,
 * whichever Update runs later in the frame overwrites the other.
 */
using UnityEngine;

/// <summary>
/// An instance whose name matches none of the listed names still runs Update each frame, but it
/// writes nothing.
/// </summary>
public class ForJoin93 : MonoBehaviour
{

    /// <summary>
    /// Each transform stays null until an object with the matching name has run Update once; after
    /// that it is reassigned every frame, whether or not the ray hit.
    /// </summary>
    public static Transform MoR;
    public static Transform MrR;
    public static Transform Mo2R;
    public static Transform Mo4R;
    public static Transform MkR;
    public static Transform Ma5R;
    public static Transform Ma1D;
    public static Transform Ma2D;
    public static Transform Mb1D;
    public static Transform Ma5D;
    public static Transform Mi1D;

    /// <summary>
    /// The ray origin, rebuilt at the start of every Update, so the value set in Start is never
    /// used for a cast.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// On a miss these hits are not cleared and keep the last successful hit, so readers should
    /// check the matching distance for infinity before using them.
    /// </summary>
    public static RaycastHit HoR;
    public static RaycastHit HrR;
    public static RaycastHit Ho2R;
    public static RaycastHit Ho4R;
    public static RaycastHit HkR;
    public static RaycastHit Ha5R;
    public static RaycastHit Ha1D;
    public static RaycastHit Ha2D;
    public static RaycastHit Hb1D;
    public static RaycastHit Ha5D;
    public static RaycastHit Hi1D;

    /// <summary>
    /// Distances become infinite when a ray misses, so no stale number remains.
    /// </summary>
    public static float DoR;
    public static float DrR;
    public static float Do2R;
    public static float Do4R;
    public static float DkR;
    public static float Da5R;
    public static float Da1D;
    public static float Da2D;
    public static float Db1D;
    public static float Da5D;
    public static float Di1D;

    void Start()
    {
        v = transform.position;
    }



    // Update is called once per frame
    void Update()
    {
        
        // Both branches give (x, y, -1); for example a position of (3, 2, 0) casts from (3, 2,
        // -1), so every ray starts on the z = -1 plane whatever depth the object sits at.
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }
        if (transform.name == "o")
        {
            RaycastHit hit;
            // No maximum distance or layer mask is passed, so the ray has unlimited length and
            // tests against the default raycast layers.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HoR = hit;
                DoR = hit.distance;
                // This draws only a unit-length line in the editor Scene view, not the full ray,
                // so the drawn line does not show how far away the hit is.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            MoR = transform;
        }
        if (transform.name == "r")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HrR = hit;
                DrR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }
            MrR = transform;
        }
        if (transform.name == "o2")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho2R = hit;
                Do2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do2R = Mathf.Infinity;
            }
            Mo2R = transform;
        }
        if (transform.name == "o4")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho4R = hit;
                Do4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do4R = Mathf.Infinity;
            }
            Mo4R = transform;
        }
        if (transform.name == "k")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HkR = hit;
                DkR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DkR = Mathf.Infinity;
            }
            MkR = transform;
        }
        // "a5" appears twice in this method: this block fills the rightward fields, and a later
        // block casts downward from the same origin.
        if (transform.name == "a5")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ha5R = hit;
                Da5R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da5R = Mathf.Infinity;
            }
            Ma5R = transform;
        }
        if (transform.name == "a1")
        {
            RaycastHit hit;
            // Downward casts use Vector3.down, which is negative y, so their distances measure the
            // gap below the object.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ha1D = hit;
                Da1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da1D = Mathf.Infinity;
            }

            Ma1D = transform;
        }
        if (transform.name == "a2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ha2D = hit;
                Da2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da2D = Mathf.Infinity;
            }
            Ma2D = transform;
        }
        if (transform.name == "b1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hb1D = hit;
                Db1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Db1D = Mathf.Infinity;
            }
            Mb1D = transform;
        }
        // This is the second cast for "a5". It runs after the rightward one in the same frame, and
        // Ma5R and Ma5D end up holding the same transform.
        if (transform.name == "a5")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ha5D = hit;
                Da5D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da5D = Mathf.Infinity;
            }
            Ma5D = transform;

        }
        if (transform.name == "i1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hi1D = hit;
                Di1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di1D = Mathf.Infinity;
            }
            // Like every block, this runs each frame for its named object, so the static values
            // always reflect the most recent Update.
            Mi1D = transform;
        }
    }
}

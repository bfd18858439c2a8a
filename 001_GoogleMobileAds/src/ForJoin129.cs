/*
 * Casts one physics ray per frame from a scene object and publishes the result through static
 * fields, so other scripts can read wall and floor distances without holding a reference to the
 * object. Each instance picks its slot by its GameObject's exact name: eight names cast to the
 * right along +X, and five names cast downward. The ray origin is the object's position with z
 * forced to -1. For each name, three statics are filled: the object's Transform (M prefix), its
 * last hit (H prefix) and its hit distance (D prefix).
 */
using UnityEngine;

public class ForJoin129 : MonoBehaviour
{
    /// <summary>
    /// Set to the matching object's transform on every Update, hit or miss. Until an object with
    /// that name has run Update, the slot stays null.
    /// </summary>
    public static Transform MrR;
    public static Transform Mu1R;
    public static Transform Mm1R;
    public static Transform Ml1R;
    public static Transform Ma1R;
    public static Transform McR;
    public static Transform Mc1R;
    public static Transform Me2R;
    public static Transform MuD;
    public static Transform MbD;
    public static Transform MaD;
    public static Transform Mr2D;
    public static Transform MhD;

    /// <summary>
    /// Ray origin, rebuilt at the start of each Update before any cast uses it.
    /// </summary>
    Vector3 v;

    /// <summary>
    /// Hit data persists from the last frame whose ray struck something; a later miss leaves the
    /// old hit in place rather than clearing it, and sets the distance to infinity.
    /// </summary>
    public static RaycastHit HrR;
    public static RaycastHit Hu1R;
    public static RaycastHit Hm1R;
    public static RaycastHit Hl1R;
    public static RaycastHit Ha1R;
    public static RaycastHit HcR;
    public static RaycastHit Hc1R;
    public static RaycastHit He2R;
    public static RaycastHit HuD;
    public static RaycastHit HbD;
    public static RaycastHit HaD;
    public static RaycastHit Hr2D;
    public static RaycastHit HhD;

    /// <summary>
    /// Before the first Update these hold the C# default of 0, which a reader cannot tell apart
    /// from a hit at zero distance. After that they hold the last hit distance, or infinity on a
    /// miss.
    /// </summary>
    public static float DrR;
    public static float Du1R;
    public static float Dm1R;
    public static float Dl1R;
    public static float Da1R;
    public static float DcR;
    public static float Dc1R;
    public static float De2R;
    public static float DuD;
    public static float DbD;
    public static float DaD;
    public static float Dr2D;
    public static float DhD;

    void Start()
    {
        // Update rebuilds v before every cast, so this value is not used for any ray.
        v = transform.position;
    }

    void Update()
    {
        // Both branches give z = -1. For example, a position of (3, 2, 5) becomes an origin of (3,
        // 2, -1), so every ray runs in the z = -1 plane whatever the object's depth.
        if (this.transform.position.z == -1) { v = new Vector3(transform.position.x, transform.position.y, this.transform.position.z); }
        else { v = new Vector3(transform.position.x, transform.position.y, -1); }
        // Shared scratch output for whichever named branch matches. Each branch copies it into its
        // own static.
        RaycastHit hit;
        // The comparison is an exact, case-sensitive string match. The thirteen names are
        // distinct, so at most one branch runs per instance. If two objects share a name, the one
        // whose Update runs later in the frame overwrites that slot.
        if (transform.name == "r")
        {
            // This overload has no maximum distance, so the ray reaches any collider to the right
            // on the default raycast layers. A collider that contains the origin is not reported
            // as a hit.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HrR = hit;
                DrR = hit.distance;
                // Draws only a one-unit segment in the Scene view, whatever the actual hit
                // distance. It does not affect the result.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Infinity lets readers compare distances with the less-than operator without a
                // separate miss flag. The matching hit field is left unchanged.
                DrR = Mathf.Infinity;
            }
            MrR = this.transform;
        }

        if (transform.name == "u1")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hu1R = hit;
                Du1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Du1R = Mathf.Infinity;
            }
            Mu1R = this.transform;
        }

        if (transform.name == "m1")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hm1R = hit;
                Dm1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dm1R = Mathf.Infinity;
            }
            Mm1R = this.transform;
        }

        if (transform.name == "l1")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hl1R = hit;
                Dl1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl1R = Mathf.Infinity;
            }
            Ml1R = this.transform;
        }

        if (transform.name == "c")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HcR = hit;
                DcR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DcR = Mathf.Infinity;
            }
            McR = this.transform;
        }

        if (transform.name == "e2")
        {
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
            Me2R = this.transform;
        }

        if (transform.name == "c1")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc1R = hit;
                Dc1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dc1R = Mathf.Infinity;
            }
            Mc1R = this.transform;
        }

        if (transform.name == "a1")
        {
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ha1R = hit;
                Da1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da1R = Mathf.Infinity;
            }
            Ma1R = this.transform;
        }


        // The remaining five names cast along world down (−Y) instead of right, with the same
        // origin rule and the same miss handling.
        if (transform.name == "u")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HuD = hit;
                DuD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DuD = Mathf.Infinity;
            }
            MuD = this.transform;
        }

        if (transform.name == "b")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HbD = hit;
                DbD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DbD = Mathf.Infinity;
            }
            MbD = this.transform;
        }

        if (transform.name == "a")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HaD = hit;
                DaD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DaD = Mathf.Infinity;
            }
            MaD = this.transform;
        }

        if (transform.name == "r2")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hr2D = hit;
                Dr2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr2D = Mathf.Infinity;
            }
            Mr2D = this.transform;
        }

        if (transform.name == "h")
        {
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HhD = hit;
                DhD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DhD = Mathf.Infinity;
            }
            // Assigned after the cast, like the other M slots, so readers can pair this transform
            // with the DhD value from the same frame.
            MhD = this.transform;
        }
    }
}

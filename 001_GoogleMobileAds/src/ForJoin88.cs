/*
 * Each instance casts one ray per frame from its own position with z forced to -1, and stores the
 * result in static fields that every instance shares. The GameObject's name picks the ray and the
 * set of fields: seven names cast along +x, six cast along -y, and any other name casts nothing.
 * For a recognized name, the hit, its distance and the caster's transform are written, so other
 * code can read them without holding a reference to the caster. Because the fields are static, two
 * objects with the same name overwrite each other, and whichever updates last in a frame wins.
 */
using UnityEngine;

public class ForJoin88 : MonoBehaviour
{
    /// <summary>
    /// Fields ending in R are written by the rightward casters and those ending in D by the
    /// downward ones; each stays null until an object with the matching name has run Update.
    /// </summary>
    public static Transform MuR, Mt2R, Me2R, Me3R, MlR, Mo1R, Ma3R, MeD, Me1D, MnD, Ma4D, Mo2D, Ma5D;
    /// <summary>
    /// Ray origin, rebuilt at the start of every Update before any cast reads it.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// A hit keeps its last value when a later ray misses, while its distance becomes infinite, so
    /// a stale hit no longer reads as joined.
    /// </summary>
    public static RaycastHit HuR, Ht2R, He2R, He3R, HlR, Ho1R, Ha3R, HeD, He1D, HnD, Ha4D, Ho2D, Ha5D;
    /// <summary>
    /// Hit distances per name; Mathf.Infinity after a miss, and 0 by default before the first
    /// Update of the matching object.
    /// </summary>
    public static float DuR, Dt2R, De2R, De3R, DlR, Do1R, Da3R, DeD, De1D, DnD, Da4D, Do2D, Da5D;

    void Start()
    {
        v = transform.position;
    }

    void Update()
    {
        // Both branches give the same x and y with z equal to -1, so the origin always lies on the
        // z = -1 plane; for example, position (3, 2, 0) gives origin (3, 2, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // Names are matched exactly and case-sensitively, and since the names differ, at most one
        // of these blocks runs per instance per frame.
        if (transform.name == "u")
        {
            RaycastHit Chk;
            // With no length or layer mask given, the ray is unbounded and tests the default
            // raycast layers.
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                HuR = Chk;
                DuR = Chk.distance;
                // DrawRay draws only a unit-length line in the Scene view, not a line to the hit
                // point.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // An infinite distance makes any finite threshold test fail, so a miss never
                // counts as close.
                DuR = Mathf.Infinity;
            }
            // The transform is published whether or not the ray hit.
            MuR = transform;
        }
        if (transform.name == "t2")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                Ht2R = Chk;
                Dt2R = Chk.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt2R = Mathf.Infinity;
            }
            Mt2R = transform;
        }
        if (transform.name == "e2")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                He2R = Chk;
                De2R = Chk.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De2R = Mathf.Infinity;
            }
            Me2R = transform;
        }
        if (transform.name == "e3")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                He3R = Chk;
                De3R = Chk.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De3R = Mathf.Infinity;
            }
            Me3R = transform;
        }
        if (transform.name == "o1")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                Ho1R = Chk;
                Do1R = Chk.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do1R = Mathf.Infinity;
            }
            Mo1R = transform;
        }
        if (transform.name == "a3")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                Ha3R = Chk;
                Da3R = Chk.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da3R = Mathf.Infinity;
            }
            Ma3R = transform;
        }
        if (transform.name == "l")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.right, out Chk))
            {
                HlR = Chk;
                DlR = Chk.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DlR = Mathf.Infinity;
            }
            MlR = transform;
        }
        if (transform.name == "e")
        {
            RaycastHit Chk;
            // From here on, rays point along -y, filling the D fields instead of the R fields.
            if (Physics.Raycast(v, Vector3.down, out Chk))
            {
                HeD = Chk;
                DeD = Chk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            // As in the rightward blocks, the transform is recorded on both hit and miss.
            MeD = transform;
        }
        if (transform.name == "e1")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.down, out Chk))
            {
                He1D = Chk;
                De1D = Chk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De1D = Mathf.Infinity;
            }
            Me1D = transform;
        }
        if (transform.name == "n")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.down, out Chk))
            {
                HnD = Chk;
                DnD = Chk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }
        if (transform.name == "a4")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.down, out Chk))
            {
                Ha4D = Chk;
                Da4D = Chk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da4D = Mathf.Infinity;
            }
            Ma4D = transform;
        }
        if (transform.name == "o2")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.down, out Chk))
            {
                Ho2D = Chk;
                Do2D = Chk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do2D = Mathf.Infinity;
            }
            Mo2D = transform;
        }
        if (transform.name == "a5")
        {
            RaycastHit Chk;
            if (Physics.Raycast(v, Vector3.down, out Chk))
            {
                Ha5D = Chk;
                Da5D = Chk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da5D = Mathf.Infinity;
            }
            // The final block follows the same pattern, so a new name needs its own set of static
            // fields plus a block like this one.
            Ma5D = transform;
        }
    }
}

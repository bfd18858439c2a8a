/*
 * Each object carrying this component casts rays every frame from its own x and y at depth z = -1,
 * and writes the results into static fields so other scripts can read them without a reference.
 * The object's name decides which rays run and which slots they fill: seven names cast rightward,
 * nine cast downward, and "e1" does both. For each cast it stores the hit, the distance
 * (Mathf.Infinity on a miss) and its own transform. Because the slots are static, two live objects
 * with the same name overwrite each other, and the one whose Update runs later in the frame wins.
 */
using UnityEngine;

public class ForJoin90 : MonoBehaviour
{
    /// <summary>
    /// The first row is filled by rightward casts and the second by downward ones. Each slot stays
    /// null until an object with the matching name has run Update once.
    /// </summary>
    public static Transform Me1R, MnR, MgR, Ml1R, Mi1R, McR, Me2R;
    public static Transform MaD, Me1D, MpD, Ma2D, MwD, MiD, MuD, Mk1D, Mn2D;
    /// <summary>
    /// Update rewrites this before every cast, so the value set in Start never reaches a raycast.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// RaycastHit is a struct, so each slot holds a copy of the hit from the frame it was written.
    /// </summary>
    public static RaycastHit He1R, HnR, HgR, Hl1R, Hi1R, HcR, He2R;
    public static RaycastHit HaD, He1D, HpD, Ha2D, HwD, HiD, HuD, Hk1D, Hn2D;
    /// <summary>
    /// Distances are measured from the flattened origin, not from the object's real position. They
    /// read 0 before the first cast and Mathf.Infinity after a miss, so a miss compares as farther
    /// than any hit.
    /// </summary>
    public static float De1R, DnR, DgR, Dl1R, Di1R, DcR, De2R;
    public static float DaD, De1D, DpD, Da2D, DwD, DiD, DuD, Dk1D, Dn2D;
    void Start()
    {
        v = transform.position;
    }

    void Update()
    {
        // Both branches give (x, y, -1). For example, an object at (3, 2, 0.5) casts from (3, 2,
        // -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        // Name checks are exact and case-sensitive. Every block below is tested in turn, so an
        // object whose name matches none of them casts nothing.
        if (transform.name == "e1")
        {
            RaycastHit hit;
            // No maximum distance or layer mask is passed, so the ray has no length limit and uses
            // the default raycast layers.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                // On a miss these slots are cleared below, and the distance reads as infinite.
                He1R = hit;
                De1R = hit.distance;
                // The direction has length 1, so this debug line is one unit long whatever the hit
                // distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                He1R = new RaycastHit();
                De1R = Mathf.Infinity;
            }
            // The transform is stored on a hit and on a miss alike, so a non-null slot does not
            // mean the ray hit anything.
            Me1R = transform;
        }
        if (transform.name == "n")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HnR = hit;
                DnR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Unlike the rightward "e1" block, a miss here leaves HnR holding the last hit, so
                // only a finite DnR shows the hit is from this frame. The same holds for every
                // block below.
                DnR = Mathf.Infinity;
            }
            MnR = transform;
        }
        if (transform.name == "g")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HgR = hit;
                DgR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DgR = Mathf.Infinity;
            }
            MgR = transform;
        }
        if (transform.name == "l1")
        {
            RaycastHit hit;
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
            Ml1R = transform;
        }
        if (transform.name == "i1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi1R = hit;
                Di1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di1R = Mathf.Infinity;
            }
            Mi1R = transform;
        }
        if (transform.name == "c")
        {
            RaycastHit hit;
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
            McR = transform;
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
        // Downward casts repeat the same steps with Vector3.down and fill the D-suffixed slots.
        if (transform.name == "a")
        {
            RaycastHit hit;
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
            MaD = transform;
        }
        // "e1" was already handled in the rightward section, so that object runs two raycasts per
        // frame and fills both a rightward and a downward set.
        if (transform.name == "e1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                He1D = hit;
                De1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De1D = Mathf.Infinity;
            }
            Me1D = transform;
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
        if (transform.name == "w")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HwD = hit;
                DwD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DwD = Mathf.Infinity;
            }
            MwD = transform;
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
        if (transform.name == "u")
        {
            RaycastHit hit;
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
            MuD = transform;
        }
        if (transform.name == "k1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hk1D = hit;
                Dk1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dk1D = Mathf.Infinity;
            }
            Mk1D = transform;
        }
        if (transform.name == "n2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hn2D = hit;
                Dn2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn2D = Mathf.Infinity;
            }
            // As in every block, this slot ends the frame holding whichever object named "n2" ran
            // Update last.
            Mn2D = transform;
        }

    }
}

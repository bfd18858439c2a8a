/*
 * Every frame, each instance computes a ray origin at its own x and y with z forced to -1, then
 * casts right or down depending on its GameObject name and publishes the result. The hit, the
 * distance and the object's own Transform go into static fields tied to that name, which all
 * instances share. Eight names cast right and eight cast down; an object with any other name
 * computes the origin but casts nothing. If two objects carry the same name, the one whose Update
 * runs later in the frame overwrites the other's values.
 */
using UnityEngine;
public class ForJoin157 : MonoBehaviour
{
    /// <summary>
    /// Ray origin for this frame; Update reassigns it before every cast, so the value set in Start
    /// is never used for a ray.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// Each field is set to the object with the matching name every frame that object updates, on a
    /// hit or a miss alike, so a non-null value only shows that the object has run, not that its
    /// ray struck anything.
    /// </summary>
    public static Transform MoR, MtR, Mi4R, MmR, Ma1R, Me2R, Ml1R, Mi8R;
    public static Transform MhD, Mo4D, Mi1D, Mt1D, Mi6D, MnD, Mn1D, Mu1D;
    /// <summary>
    /// Default structs until their name first gets a hit; after that they keep the most recent hit.
    /// </summary>
    public static RaycastHit HoR, HtR, Hi4R, HmR, Ha1R, He2R, Hl1R, Hi8R;
    public static RaycastHit HhD, Ho4D, Hi1D, Ht1D, Hi6D, HnD, Hn1D, Hu1D;
    /// <summary>
    /// Hit distances from the ray origin, in world units; they stay 0 until a tile first casts, and
    /// become infinite on a miss.
    /// </summary>
    public static float DoR, DtR, Di4R, DmR, Da1R, De2R, Dl1R, Di8R;
    public static float DhD, Do4D, Di1D, Dt1D, Di6D, DnD, Dn1D, Du1D;
    void Start()
    {
        v = transform.position;
    }
    void Update ()
    {
        // Both branches give the same point when z is exactly -1, so every ray starts in the z =
        // -1 plane whatever the object's depth; for example, an object at (2, 3, 5) casts from (2,
        // 3, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // The name checks are separate ifs matched by exact, case-sensitive string equality; since
        // the names differ, at most one block runs per object per frame.
        if (transform.name == "i4")
        {
            RaycastHit hit;
            // The hit is written only when something is struck, so on a miss the statics keep the
            // last hit from an earlier frame rather than being cleared, while the distance becomes
            // infinite.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi4R = hit;
                Di4R = hit.distance;
                // The direction has length 1, so the debug line covers one unit from the origin,
                // not the whole distance to the hit, and it is drawn only when something is
                // struck.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di4R = Mathf.Infinity;
            }
            // Set after the cast in both outcomes, so this Transform and the distance always
            // belong to the same frame, while the hit may be older.
            Mi4R = transform;
        }
        // Same steps as the i4 block, writing the o fields.
        if (transform.name == "o")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HoR = hit;
                DoR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            MoR = transform;
        }
        if (transform.name == "t")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HtR = hit;
                DtR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = transform;
        }
        if (transform.name == "m")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HmR = hit;
                DmR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            MmR = transform;
        }
        // Same steps as the blocks above, writing the a1 fields; the right-cast names form a group
        // of eight that ends with i8.
        if (transform.name == "a1")
        {
            RaycastHit hit;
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
            Ma1R = transform;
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
        if (transform.name == "i8")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi8R = hit;
                Di8R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di8R = Mathf.Infinity;
            }
            Mi8R = transform;
        }
        // The first of the eight downward-cast names; Vector3.down points along negative y from
        // the same z = -1 origin.
        if (transform.name == "h")
        {
            RaycastHit hit;
            // Downward casts follow the same pattern as the right casts above, including keeping
            // the old hit and setting the distance to infinity on a miss.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HhD = hit;
                DhD = hit.distance;
                // As with the right casts, only a one-unit segment is drawn, here pointing toward
                // negative y.
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DhD = Mathf.Infinity;
            }
            // Recorded whether or not the downward ray hit, as with the right casts.
            MhD = transform;
        }
        if (transform.name == "o4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ho4D = hit;
                Do4D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do4D = Mathf.Infinity;
            }
            Mo4D = transform;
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
            Mi1D = transform;
        }
        if (transform.name == "t1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ht1D = hit;
                Dt1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt1D = Mathf.Infinity;
            }
            Mt1D = transform;
        }
        if (transform.name == "i6")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hi6D = hit;
                Di6D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di6D = Mathf.Infinity;
            }
            Mi6D = transform;
        }
        if (transform.name == "n")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HnD = hit;
                DnD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }
        if (transform.name == "n1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hn1D = hit;
                Dn1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }
            Mn1D = transform;
        }
        // The last block; an object named u1 fills the u1 down fields and nothing else.
        if (transform.name == "u1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hu1D = hit;
                Du1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Du1D = Mathf.Infinity;
            }
            // After this, Update ends with no reset, so the statics of names that no object
            // carries keep their last values.
            Mu1D = transform;
        }
    }
}

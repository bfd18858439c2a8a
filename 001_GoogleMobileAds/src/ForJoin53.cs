/*
 * Each frame, a tile-like object whose name matches one of a fixed set casts a ray right or down
 * from its position moved to z = -1, and publishes the hit, the distance and its own Transform
 * into static fields that other scripts can read. The fields are static, so all instances share
 * one slot per name and direction, and the R and D suffixes mark rightward and downward casts.
 * Names outside the set only recompute the origin. If two objects share a name, the one whose
 * Update runs later in the frame wins that slot.
 */
using UnityEngine;

public class ForJoin53 : MonoBehaviour
{
    /// <summary>
    /// Each slot stays null until an object with the matching name has run Update once, and it is
    /// then set on every frame whether or not the ray hit.
    /// </summary>
    public static Transform MpR, Me1R, Mr2R, McR, MiR, Mi2R, MaR, Ma1R, Mo1R, Me1D, Mr3D, Mn1D, Mm1D, Mi2D, Mr4D, Me5D, Ms1D;
    /// <summary>
    /// Ray origin, rebuilt in Update before any raycast reads it.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// A hit is stored only when the ray strikes a collider; on a miss the previous frame's hit
    /// stays in place and the distance becomes infinite, so readers see no stale distance.
    /// </summary>
    public static RaycastHit HpR, He1R, Hr2R, HcR, HiR, Hi2R, HaR, Ha1R, Ho1R, He1D, Hr3D, Hn1D, Hm1D, Hi2D, Hr4D, He5D, Hs1D;

    /// <summary>
    /// Static floats start at 0, so a reader that runs before the first matching Update sees 0
    /// rather than Mathf.Infinity.
    /// </summary>
    public static float DpR, De1R, Dr2R, DcR, DiR, Di2R, DaR, Da1R, Do1R, De1D, Dr3D, Dn1D, Dm1D, Di2D, Dr4D, De5D, Ds1D;

    void Start()
    {
        v = transform.position;
    }
    // Update is called once per frame
    void Update()
    {
        // Both branches give the position with z set to -1. For example, (3, 2, 0) becomes (3, 2,
        // -1), and (3, 2, -1) is copied unchanged. The exact float comparison only picks which
        // branch builds the same result.
        if (transform.position.z == -1)
        { v = new Vector3(transform.position.x, transform.position.y, transform.position.z); }
        else 
        { v = new Vector3(transform.position.x, transform.position.y, -1); }
            
        // Checks are separate ifs rather than else-ifs, so one object can fill several slots. "e1"
        // and "i2" each cast both a rightward and a downward ray. Names are compared exactly and
        // case-sensitively.
        if (transform.name == "p")
        {
            RaycastHit hit;
            // With no maximum distance or layer mask given, the ray is unbounded and tests the
            // default layers, so any collider anywhere to the right counts.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HpR = hit;
                DpR = hit.distance;
                // DrawRay draws a line as long as the direction vector, one unit, not up to the
                // hit point. It is drawn only on hits and is visible only in the Scene view or
                // with Gizmos enabled.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DpR = Mathf.Infinity;
            }
            // The Transform is published even on a miss, so a non-null slot does not imply a hit.
            MpR = transform;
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
        if (transform.name == "i")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HiR = hit;
                DiR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            MiR = transform;
        }
        if (transform.name == "a")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HaR = hit;
                DaR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            MaR = transform;
        }

        // Unlike "a", this name fills its own separate set of rightward slots.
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
        if (transform.name == "i2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi2R = hit;
                Di2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di2R = Mathf.Infinity;
            }
            Mi2R = transform;
        }
        if (transform.name == "o1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho1R = hit;
                Do1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do1R = Mathf.Infinity;
            }
            Mo1R = transform;
        }

        // Second block for "e1": the same origin is now cast downward into the D slots,
        // independent of the rightward result above.
        if (transform.name == "e1")
        {
            RaycastHit hit;
            // Vector3.down is world -Y, so the object's rotation has no effect on the cast
            // direction.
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
        if (transform.name == "r3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hr3D = hit;
                Dr3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr3D = Mathf.Infinity;
            }
            Mr3D = transform;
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
        if (transform.name == "m1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hm1D = hit;
                Dm1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dm1D = Mathf.Infinity;
            }
            Mm1D = transform;
        }
        // "i2" also reaches this downward block after its rightward one, giving it both Hi2R/Di2R
        // and Hi2D/Di2D in the same frame.
        if (transform.name == "i2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hi2D = hit;
                Di2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di2D = Mathf.Infinity;
            }
            Mi2D = transform;
        }
        if (transform.name == "r4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hr4D = hit;
                Dr4D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr4D = Mathf.Infinity;
            }
            Mr4D = transform;
        }
        if (transform.name == "e5")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                He5D = hit;
                De5D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De5D = Mathf.Infinity;
            }
            Me5D = transform;
        }
        // Unity does not order Update calls across objects by default, so another script reading
        // these statics may see this frame's or the previous frame's values.
        if (transform.name == "s1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hs1D = hit;
                Ds1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Ds1D = Mathf.Infinity;
            }
            // Like every block, the origin v is shared, so all casts from one object in a frame
            // start from the same point.
            Ms1D = transform;
        }
    }
}

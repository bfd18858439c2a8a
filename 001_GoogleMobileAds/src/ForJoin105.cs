/*
 * Each frame, every object carrying this component casts a ray from its own x and y at depth z =
 * -1 and writes the result into static fields that any other script can read. The object's name
 * picks both the slot and the direction. Nine names cast to the right and fill the ...R fields,
 * and eleven cast downward and fill the ...D fields. For its slot, the component stores its own
 * transform, the hit and the hit distance, or infinity on a miss. Because the fields are static, a
 * reader sees whatever the most recent Update wrote. Two objects with the same name overwrite each
 * other's slot, in whatever order Unity runs their Update calls.
 */
using UnityEngine;

public class ForJoin105 : MonoBehaviour {
    /// <summary>
    /// Each slot holds the transform of the object whose name matches it. The slot is set on every
    /// Update of that object, hit or miss, so it is null only until such an object has run one
    /// frame.
    /// </summary>
    public static Transform MuR, MlR, Mi1R, Ma1R, Mi3R, Mw1R, Mn3R, Ma2R, Mi5R, McD, Mc1D, MoD, MiD, Mr2D, Me1D, Mt1D, Ma3D, Mi4D, Mn4D, Mo3D;
    /// <summary>
    /// Ray origin, rebuilt at the start of every Update before any cast.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// When a cast misses, the H field for that tile is not touched, so it keeps the last hit from
    /// an earlier frame, and the D field becomes infinite. Before the first cast they hold the
    /// default RaycastHit and 0.
    /// </summary>
    public static RaycastHit HuR, HlR, Hi1R, Ha1R, Hi3R, Hw1R, Hn3R, Ha2R, Hi5R, HcD, Hc1D, HoD, HiD, Hr2D, He1D, Ht1D, Ha3D, Hi4D, Hn4D, Ho3D;
    /// <summary>
    /// Distance from the origin v to the hit point along the ray. A miss writes Mathf.Infinity, so
    /// a reader that takes the smaller of two values treats a miss as the farthest.
    /// </summary>
    public static float DuR, DlR, Di1R, Da1R, Di3R, Dw1R, Dn3R, Da2R, Di5R, DcD, Dc1D, DoD, DiD, Dr2D, De1D, Dt1D, Da3D, Di4D, Dn4D, Do3D;

    // Use this for initialization
    void Start() {
        // Copies the starting position; Update replaces it before the first cast.
        v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}

    // Update is called once per frame
    void Update() {
        // Either branch leaves v at (x, y, -1). A position (3, 2, 0) gives (3, 2, -1), and one
        // already at z = -1 is copied unchanged. Pinning z keeps every ray in the plane z = -1, so
        // only colliders that cross that plane can be hit, whatever the object's own depth.
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
           
        }


      
        // Locals that only carry the out result of each cast into the matching static slot.
        RaycastHit hitu, hitl, hiti1, hita1, hiti3, hitw1, hitn3, hita2, hiti5, hitc, hitc1, hito, hiti, hitr2, hite1, hitt1, hita3, hiti4, hitn4, hito3;

        // Names are compared exactly and case-sensitively. An object whose name matches none of
        // the twenty strings still computes v, but it casts nothing and writes no field.
        if (transform.name == "u")
        {
            // No maxDistance is passed, so the ray is unbounded and reports the nearest 3D
            // collider to the right. Physics.Raycast does not see 2D colliders.
            if (Physics.Raycast(v, Vector3.right, out hitu))
            {
                HuR = hitu;
                DuR = hitu.distance;
                // The drawn line is one unit long because the direction is a unit vector, not the
                // hit distance. It appears only in the Scene view, and only when the cast hits.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            // Set outside the hit test, so the slot names the casting object even on a miss.
            MuR = transform;
        }
        if (transform.name == "l")
        {
            if (Physics.Raycast(v, Vector3.right, out hitl))
            {
                HlR = hitl;
                DlR = hitl.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DlR = Mathf.Infinity;
            }
            MlR = transform;
        }
        if (transform.name == "i1")
        {
            if (Physics.Raycast(v, Vector3.right, out hiti1))
            {
                Hi1R = hiti1;
                Di1R = hiti1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di1R = Mathf.Infinity;
            }
            Mi1R = transform;
        }
        if (transform.name == "a1")
        {
            if (Physics.Raycast(v, Vector3.right, out hita1))
            {
                Ha1R = hita1;
                Da1R = hita1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da1R = Mathf.Infinity;
            }
            Ma1R = transform;
        }
        if (transform.name == "a2")
        {
            if (Physics.Raycast(v, Vector3.right, out hita2))
            {
                Ha2R = hita2;
                Da2R = hita2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da2R = Mathf.Infinity;
            }
            Ma2R = transform;
        }
        if (transform.name == "i3")
        {
            if (Physics.Raycast(v, Vector3.right, out hiti3))
            {
                Hi3R = hiti3;
                Di3R = hiti3.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Di3R = Mathf.Infinity;
            }
            Mi3R = transform;
        }
        // Same pattern as above: the cast result goes to Hi5R and Di5R, and the transform goes to
        // Mi5R.
        if (transform.name == "i5")
        {
            if (Physics.Raycast(v, Vector3.right, out hiti5))
            {
                Hi5R = hiti5;
                Di5R = hiti5.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di5R = Mathf.Infinity;
            }
            Mi5R = transform;
        }
        if (transform.name == "w1")
        {
            if (Physics.Raycast(v, Vector3.right, out hitw1))
            {
                Hw1R = hitw1;
                Dw1R = hitw1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dw1R = Mathf.Infinity;
            }
            Mw1R = transform;
        }
        if (transform.name == "n3")
        {
            if (Physics.Raycast(v, Vector3.right, out hitn3))
            {
                Hn3R = hitn3;
                Dn3R = hitn3.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn3R = Mathf.Infinity;
            }
            Mn3R = transform;
        }
        // From here on the same pattern repeats with Vector3.down, writing the ...D slots. A
        // downward hit distance is the drop in y from v to the surface below. For example, v at
        // (3, 2, -1) above a collider whose top is at y = 0.5 gives a distance of 1.5.
        if (transform.name == "c")
        {
            if (Physics.Raycast(v, Vector3.down, out hitc))
            {
                HcD = hitc;
                DcD = hitc.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);


            }
            else
            {
                DcD = Mathf.Infinity;
            }
            McD = transform;
        }
        if (transform.name == "c1")
        {
            if (Physics.Raycast(v, Vector3.down, out hitc1))
            {
                Hc1D = hitc1;
                Dc1D = hitc1.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc1D = Mathf.Infinity;
            }
            Mc1D = transform;
        }
        if (transform.name == "o")
        {

            if (Physics.Raycast(v, Vector3.down, out hito))
            { HoD = hito;
                DoD = hito.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                // On a miss only DoD changes. A reader that uses HoD without first checking DoD
                // against Mathf.Infinity can act on a hit from an earlier frame.
                DoD = Mathf.Infinity;
            }
            MoD = transform;
        }
        if (transform.name == "i")
        {
            if (Physics.Raycast(v, Vector3.down, out hiti))
            { HiD = hiti;
                DiD = hiti.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        if (transform.name == "r2")
        {
            if (Physics.Raycast(v, Vector3.down, out hitr2))
            {
                Hr2D = hitr2;
                Dr2D = hitr2.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr2D = Mathf.Infinity;
            }
            Mr2D = transform;
        }
        if (transform.name == "e1")
        {
            if (Physics.Raycast(v, Vector3.down, out hite1))
            {
                He1D = hite1;
                De1D = hite1.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De1D = Mathf.Infinity;
            }
            Me1D = transform;
        }
        if (transform.name == "t1")
        {
            if (Physics.Raycast(v, Vector3.down, out hitt1))
            {
                Ht1D = hitt1;
                Dt1D = hitt1.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt1D = Mathf.Infinity;
            }
            Mt1D = transform;
        }
        if (transform.name == "a3")
        {
            if (Physics.Raycast(v, Vector3.down, out hita3))
            {
                Ha3D = hita3;
                Da3D = hita3.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da3D = Mathf.Infinity;
            }
            Ma3D = transform;
        }
        if (transform.name == "i4")
        {
            if (Physics.Raycast(v, Vector3.down, out hiti4))
            {
                Hi4D = hiti4;
                Di4D = hiti4.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di4D = Mathf.Infinity;
            }
            Mi4D = transform;
        }
        if (transform.name == "n4")
        {
            if (Physics.Raycast(v, Vector3.down, out hitn4))
            {
                Hn4D = hitn4;
                Dn4D = hitn4.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn4D = Mathf.Infinity;
            }
            Mn4D = transform;
        }
        // Last of the twenty checks. The names are distinct strings, so at most one branch runs
        // per object per frame.
        if (transform.name == "o3")
        {
            if (Physics.Raycast(v, Vector3.down, out hito3))
            {
                Ho3D = hito3;
                Do3D = hito3.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do3D = Mathf.Infinity;
            }
            Mo3D = transform;
        }
    
    }
}

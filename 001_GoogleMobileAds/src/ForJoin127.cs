/*
 * Each frame, every object carrying this component casts one physics ray from its x,y position at
 * depth z = -1, to the right or downward depending on its name, and publishes the result in static
 * fields that other code can read. Eighteen names are recognised: eight cast along +x and fill the
 * fields ending in R, ten cast along -y and fill those ending in D. For a matching name the
 * component stores the hit, the hit distance (infinity on a miss) and its own Transform. All
 * instances share the static fields, so for each name the values come from whichever object with
 * that name ran Update most recently.
 */
using UnityEngine;

public class ForJoin127 : MonoBehaviour
{
    /// <summary>
    /// Each Transform slot stays null until an object with the matching name has run Update once,
    /// and after that it keeps pointing to that object even when its ray misses. Other scripts
    /// reading these fields in their own Update may get this frame's or last frame's values, since
    /// Unity does not fix the Update order between scripts unless an execution order is set.
    /// </summary>
    public static Transform MeR, MtR, MfR, MsR, MnR, Ml1R, Mt5R, Mi3R, Me1D, MaD, Mc1D, Mo1D, Me4D, Mt2D, MhD, Mr2D, Mr3D, Mn2D;
    /// <summary>
    /// Ray origin used by every branch of Update; it is rebuilt at the top of each frame before any
    /// cast, so the origin follows the object's current position.
    /// </summary>
    private Vector3 v;
    /// <summary>
    /// Hit fields keep their last value when a later ray misses, while the distances become
    /// infinite, so readers see no stale neighbour after a tile moves away.
    /// </summary>
    public static RaycastHit HeR, HtR, HfR, HsR, HnR, Hl1R, Ht5R, Hi3R, He1D, HaD, Hc1D, Ho1D, He4D, Ht2D, HhD, Hr2D, Hr3D, Hn2D;
    /// <summary>
    /// Distances are set on every cast, infinite on a miss; before the first cast they hold the
    /// float default of 0.
    /// </summary>
    public static float DeR, DtR, DfR, DsR, DnR, Dl1R, Dt5R, Di3R, De1D, DaD, Dc1D, Do1D, De4D, Dt2D, DhD, Dr2D, Dr3D, Dn2D;
    
    // Start is called before the first frame update
    void Start()
    {
        v = this.transform.position;
    }


    // Update is called once per frame
    void Update()
    {
        // Both branches give an origin with z = -1: position (3, 2, 0) becomes (3, 2, -1), and
        // position (3, 2, -1) is copied as it is, so all casts run in the same z = -1 plane
        // whatever depth the object sits at.
        if (this.transform.position.z == -1f)
        {
            v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        }
        else
        {
            v = new Vector3(this.transform.position.x, this.transform.position.y, -1f);
        }
        // The name match is exact and case sensitive; an object whose name is in neither list
        // computes the origin but casts nothing and writes no shared field. The blocks are
        // separate if statements, but since the names all differ, at most one of them runs per
        // object.
        if (this.transform.name == "e")
        {
            RaycastHit hit;
            // Physics.Raycast with no distance or layer mask searches without limit on the default
            // raycast layers and returns the nearest collider along +x; a collider that already
            // contains the origin is not reported.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HeR = hit;
                DeR = hit.distance;
                // Because the direction has length 1, the debug line is one unit long instead of
                // reaching the hit point, and it appears only in the Scene view and only on a hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Infinity makes any closer-than test on DeR fail without a separate flag, for
                // example DeR < 1.5f is false after a miss.
                DeR = Mathf.Infinity;
            }
            // The Transform is published after the cast whether or not it hit; with two objects
            // named e, the one whose Update runs later in the frame owns MeR, DeR and HeR.
            MeR = this.transform;
        }

        if (this.transform.name == "t")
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
            MtR = this.transform;
        }

        if (this.transform.name == "f")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HfR = hit;
                DfR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DfR = Mathf.Infinity;
            }
            MfR = this.transform;
        }

        if (this.transform.name == "s")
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
            MsR = this.transform;
        }

        if (this.transform.name == "n")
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
                DnR = Mathf.Infinity;
            }
            MnR = this.transform;
        }

        if (this.transform.name == "l1")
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
            Ml1R = this.transform;
        }

        if (this.transform.name == "t5")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ht5R = hit;
                Dt5R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt5R = Mathf.Infinity;
            }
            Mt5R = this.transform;
        }

        if (this.transform.name == "i3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi3R = hit;
                Di3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di3R = Mathf.Infinity;
            }
            Mi3R = this.transform;
        }

        // DOWN


        if (this.transform.name == "e1")
        {
            RaycastHit hit;
            // The down group mirrors the right group but casts along Vector3.down (-y), so from
            // origin (3, 2, -1) a hit at distance 1.5 lies at y = 0.5.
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
            Me1D = this.transform;
        }

        if (this.transform.name == "a")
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
            MaD = this.transform;
        }

        if (this.transform.name == "c1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hc1D = hit;
                Dc1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc1D = Mathf.Infinity;
            }
            Mc1D = this.transform;
        }

        if (this.transform.name == "o1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ho1D = hit;
                Do1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do1D = Mathf.Infinity;
            }
            Mo1D = this.transform;
        }

        if (this.transform.name == "e4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                He4D = hit;
                De4D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De4D = Mathf.Infinity;
            }
            Me4D = this.transform;
        }

        if (this.transform.name == "t2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ht2D = hit;
                Dt2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt2D = Mathf.Infinity;
            }
            Mt2D = this.transform;
        }

        if (this.transform.name == "h")
        {
            RaycastHit hit;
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
            MhD = this.transform;
        }

        if (this.transform.name == "r2")
        {
            RaycastHit hit;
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

        if (this.transform.name == "r3")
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
            Mr3D = this.transform;
        }

        // n2 is the last name tested; a new name needs its own Transform, hit and distance fields
        // in the declarations plus a block shaped like this one, with the direction chosen to
        // match its R or D suffix.
        if (this.transform.name == "n2")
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
            Mn2D = this.transform;
        }
    }
}

/*
 * Each object with this component casts a ray from its own position every frame and writes the
 * result into static fields, so other code can read distances without a reference to the object.
 * The object's name alone decides which ray is cast and which set of fields it fills: some names
 * cast right, some cast down, and "e5" casts both ways. All instances share the same static
 * fields, so readers see whatever the matching object wrote most recently. An object whose name
 * matches none of the checks only recomputes its ray origin.
 */
using UnityEngine;
using Parse;

public class ForJoin38 : MonoBehaviour
{
    /// <summary>
    /// Set every frame by the object with the matching name, whether or not its ray hit, and null
    /// until such an object has run Update once. Fields ending in R belong to rightward casts and
    /// those ending in D to downward casts.
    /// </summary>
    public static Transform MeR, MmR, MaR, McR, Mm2R, Me3R, Ms2R, Mh2R, Me5R, Mm3D, Me5D, Mp1D, MrD, MnD, Mt1D, MwD;
    /// <summary>
    /// A hit is stored only when the ray hits something; on a miss the previous frame's hit stays
    /// in place and the distance becomes infinite.
    /// </summary>
    public static RaycastHit HeR, HmR, HaR, HcR, Hm2R, He3R, Hs2R, Hh2R, He5R, Hm3D, He5D, Hp1D, HrD, HnD, Ht1D, HwD;
    /// <summary>
    /// Distance from the ray origin to the hit point, or positive infinity when that frame's ray
    /// hit nothing; it reads 0 before the matching object's first Update.
    /// </summary>
    public static float DeR, DmR, DaR, DcR, Dm2R, De3R, Ds2R, Dh2R, De5R, Dm3D, De5D, Dp1D, DrD, DnD, Dt1D, DwD;
    
    Vector3 v;
   
    void Start()
    {
        v = this.transform.position;
    }
    /// <summary>
    /// Runs every frame for each instance, and the name blocks are independent, so a name that
    /// matches two checks, as "e5" does, fills two sets of fields.
    /// </summary>
    void Update()
    { 
        // Both branches leave z at -1, so every ray starts on the plane z = -1 whatever the
        // object's depth; a position of (3, 2, 0) gives an origin of (3, 2, -1).
        if (this.transform.position.z == -1)
        v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        else 
        v = new Vector3(this.transform.position.x, this.transform.position.y, -1);
        // The name comparison is exact and case-sensitive, so an object named "E" or "e " casts
        // nothing.
        if (this.transform.name == "e")
        {
            RaycastHit hit;
            // No distance or layer mask is given, so this ray reports colliders at any range along
            // +x on the layers Raycast checks by default.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HeR = hit;
                DeR = hit.distance;
                // Draws a one-unit segment, shown only in the Scene view and only on a hit, so it
                // marks the direction and not the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Any finite hit distance compares smaller than this value, so a miss reads as
                // farther away than every hit.
                DeR = Mathf.Infinity;
            }
            // Assigned after the cast on every frame, hit or miss, so the stored transform can be
            // from a later frame than the stored hit.
            MeR = this.transform;
        }
        if (this.transform.name == "m")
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
            MmR = this.transform;
        }
        if (this.transform.name == "a")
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
            MaR = this.transform;
        }
        if (this.transform.name == "c")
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
            McR = this.transform;
        }
        if (this.transform.name == "m2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hm2R = hit;
                Dm2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dm2R = Mathf.Infinity;
            }
            Mm2R = this.transform;
        }
        if (this.transform.name == "e3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He3R = hit;
                De3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De3R = Mathf.Infinity;
            }
            Me3R = this.transform;
        }
        if (this.transform.name == "s2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hs2R = hit;
                Ds2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Ds2R = Mathf.Infinity;
            }
            Ms2R = this.transform;
        }
        if (this.transform.name == "h2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hh2R = hit;
                Dh2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dh2R = Mathf.Infinity;
            }
            Mh2R = this.transform;
        }
        // "e5" is the only name checked twice: this block fills the rightward fields, and the
        // later block fills the downward ones from the same origin in the same frame.
        if (this.transform.name == "e5")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He5R = hit;
                De5R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De5R = Mathf.Infinity;
            }
            Me5R = this.transform;
        }
        // From here on the casts go along Vector3.down (-y) and fill the fields ending in D, with
        // the same hit, miss and transform rules as the rightward blocks.
        if (this.transform.name == "m3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hm3D = hit;
                Dm3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dm3D = Mathf.Infinity;
            }
            Mm3D = this.transform;
        }
        if (this.transform.name == "e5")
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
            Me5D = this.transform;
        }
        if (this.transform.name == "p1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hp1D = hit;
                Dp1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dp1D = Mathf.Infinity;
            }
            Mp1D = this.transform;
        }
        if (this.transform.name == "r")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HrD = hit;
                DrD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = this.transform;
        }
        if (this.transform.name == "n")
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
            MnD = this.transform;
        }
        if (this.transform.name == "t1")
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
            Mt1D = this.transform;
        }
        // If two objects share a name such as "w", both write the same statics every frame, and
        // the values left are from whichever Update Unity ran last, an order this code does not
        // set.
        if (this.transform.name == "w")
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
            MwD = this.transform;
        }
    }
}

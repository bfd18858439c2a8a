/*
 * Each frame, every instance casts a ray from its own position with z forced to -1 and publishes
 * the result into static fields that all instances share. The object's name decides the direction:
 * c, i, i1, t1, b2, t2 and u2 cast right, while r, b1, l, r1, f2, i3, b2, o1, e5 and u3 cast down,
 * so an object named b2 casts both rays. Each name owns one transform field, one hit field and one
 * distance field, so other code can read the latest result for a name without holding a reference.
 * If two objects share a name, whichever updates later in the frame overwrites the other's values.
 */
using UnityEngine;

public class ForJoin156 : MonoBehaviour
{
/// <summary>
/// The transform of the last object with this name to update. It is null until that object's first
/// Update. R fields are filled by rightward casts and D fields by downward casts.
/// </summary>
public static Transform McR;
public static Transform MiR;
public static Transform Mi1R;
public static Transform Mt1R;
public static Transform Mb2R;
public static Transform Mt2R;
public static Transform Mu2R;
public static Transform MrD;
public static Transform Mb1D;
public static Transform MlD;
public static Transform Mr1D;
public static Transform Mb2D;
public static Transform Mo1D;
public static Transform Mf2D;
public static Transform Mi3D;
public static Transform Me5D;
public static Transform Mu3D;
/// <summary>
/// The ray origin, rebuilt at the start of every Update before any cast uses it.
/// </summary>
Vector3 v;
/// <summary>
/// The last successful hit for each name. A miss leaves these unchanged, so read the matching
/// distance field first to tell whether the hit is current.
/// </summary>
public static RaycastHit HcR;
public static RaycastHit HiR;
public static RaycastHit Hi1R;
public static RaycastHit Ht1R;
public static RaycastHit Hb2R;
public static RaycastHit Ht2R;
public static RaycastHit Hu2R;
public static RaycastHit HrD;
public static RaycastHit Hb1D;
public static RaycastHit HlD;
public static RaycastHit Hr1D;
public static RaycastHit Hb2D;
public static RaycastHit Ho1D;
public static RaycastHit Hf2D;
public static RaycastHit Hi3D;
public static RaycastHit He5D;
public static RaycastHit Hu3D;
/// <summary>
/// Distance to the hit this frame, or Mathf.Infinity if the ray missed. Before the object's first
/// Update the value is 0.
/// </summary>
public static float DcR;
public static float DiR;
public static float Di1R;
public static float Dt1R;
public static float Db2R;
public static float Dt2R;
public static float Du2R;
public static float DrD;
public static float Db1D;
public static float DlD;
public static float Dr1D;
public static float Db2D;
public static float Do1D;
public static float Df2D;
public static float Di3D;
public static float De5D;
public static float Du3D;
// Use this for initialization
void Start()
{
    v = transform.position;
}

// Update is called once per frame
void Update()
{
    // Both branches give the same result, the position with z set to -1. For example, (2, 3, -1)
    // stays as it is and (2, 3, 0) becomes (2, 3, -1), so every cast runs in the z = -1 plane.
    if (transform.position.z == -1)
    {
        v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
    }
    else
    {
        v = new Vector3(transform.position.x,transform.position.y,-1);
    }
    // The name checks are separate ifs with no else, so each matching block runs on its own. Only
    // b2 matches two blocks.
    if (transform.name == "c")
    {
        // The hit is stored only when the ray hits; on a miss the previous frame's hit stays as it
        // was and the distance becomes infinite, and before any hit they keep their default values.
        RaycastHit hit;
        // No maximum distance is given, so the ray is unlimited in length and tests the default
        // raycast layers. A collider that contains the origin is not reported by Physics.Raycast.
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            HcR = hit;
            DcR = HcR.distance;
            // The debug line is one unit long because the direction is a unit vector. It is drawn
            // only on a hit, not at the hit distance.
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            DcR = Mathf.Infinity;
        }
        // The transform is published whether or not the ray hit, so a non-null transform does not
        // mean a valid hit.
        McR = transform;
    }
    if (transform.name == "i")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            HiR = hit;
            DiR = HiR.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            DiR = Mathf.Infinity;
        }
        MiR = transform;
    }
    if (transform.name == "i1")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Hi1R = hit;
            Di1R = Hi1R.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Di1R = Mathf.Infinity;
        }
        Mi1R = transform;
    }
    if (transform.name == "t1")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Ht1R = hit;
            Dt1R = Ht1R.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Dt1R = Mathf.Infinity;
        }
        Mt1R = transform;
    }
    // This rightward b2 block and the downward b2 block further down both run for the same object,
    // filling Hb2R/Db2R and Hb2D/Db2D.
    if (transform.name == "b2")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Hb2R = hit;
            Db2R = Hb2R.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Db2R = Mathf.Infinity;
        }
        Mb2R = transform;
    }
    if (transform.name == "t2")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Ht2R = hit;
            Dt2R = Ht2R.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Dt2R = Mathf.Infinity;
        }
        Mt2R = transform;
    }
    if (transform.name == "u2")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.right, out hit))
        {
            Hu2R = hit;
            Du2R = Hu2R.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
        }
        else
        {
            Du2R = Mathf.Infinity;
        }
        Mu2R = transform;
    }
    // From here on, blocks cast along Vector3.down and fill the D fields, with the same hit, miss
    // and transform rules as the rightward blocks.
    if (transform.name == "r")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            HrD = hit;
            DrD = HrD.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            DrD = Mathf.Infinity;
        }
        MrD = transform;
    }
    if (transform.name == "b1")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hb1D = hit;
            Db1D = Hb1D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Db1D = Mathf.Infinity;
        }
        Mb1D = transform;
    }
    if (transform.name == "l")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            HlD = hit;
            DlD = HlD.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            DlD = Mathf.Infinity;
        }
        MlD = transform;
    }
    if (transform.name == "r1")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hr1D = hit;
            Dr1D = Hr1D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Dr1D = Mathf.Infinity;
        }
        Mr1D = transform;
    }
    if (transform.name == "f2")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hf2D = hit;
            Df2D = Hf2D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Df2D = Mathf.Infinity;
        }
        Mf2D = transform;
    }
    if (transform.name == "i3")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hi3D = hit;
            Di3D = Hi3D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Di3D = Mathf.Infinity;
        }
        Mi3D = transform;
    }
    // This is the second block for b2. It runs in the same frame right after the rightward b2 cast
    // and reuses the same origin v.
    if (transform.name == "b2")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hb2D = hit;
            Db2D = Hb2D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Db2D = Mathf.Infinity;
        }
        Mb2D = transform;
    }
    if (transform.name == "o1")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Ho1D = hit;
            Do1D = Ho1D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Do1D = Mathf.Infinity;
        }
        Mo1D = transform;
    }
    if (transform.name == "e5")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            He5D = hit;
            De5D = He5D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            De5D = Mathf.Infinity;
        }
        Me5D = transform;
    }
    // This is the last name checked. An object whose name matches none of the blocks casts no ray
    // and changes no shared field.
    if (transform.name == "u3")
    {
        RaycastHit hit;
        if (Physics.Raycast(v, Vector3.down, out hit))
        {
            Hu3D = hit;
            Du3D = Hu3D.distance;
            Debug.DrawRay(v, Vector3.down, Color.red);
        }
        else
        {
            Du3D = Mathf.Infinity;
        }
        Mu3D = transform;
    }
}
}

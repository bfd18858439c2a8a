/*
 * Casts one ray each frame from every object carrying this script, picking the direction and the
 * static slots to fill from the object's name, so other scripts can read the results without
 * holding a reference. Nine names ("p", "t", "s1", "u", "a", "s3", "g1", "c2", "t2") cast along +x
 * and six ("n", "l", "c", "r3", "c1", "t1") cast along -y. Each name owns a Transform field (M…),
 * a hit field (H…) and a distance field (D…). Because the slots are static and keyed by name, if
 * two objects share a name the one whose Update runs last in a frame overwrites the other, and
 * objects with any other name compute an origin but publish nothing.
 */
using UnityEngine;

public class ForJoin9 : MonoBehaviour
{
    /// <summary>
    /// Published transforms: the R suffix marks slots fed by the rightward ray and D those fed by
    /// the downward ray; each stays null until an object with the matching name has run Update at
    /// least once.
    /// </summary>
    public static Transform MpR;
    public static Transform MtR;
    public static Transform Ms1R;
    public static Transform MuR;
    public static Transform MaR;
    public static Transform Ms3R;
    public static Transform Mg1R;
    public static Transform Mc2R;
    public static Transform Mt2R;
    public static Transform MnD;
    public static Transform MlD;
    public static Transform Mr3D;
    public static Transform Mc1D;
    public static Transform Mt1D;
    public static Transform McD;
    /// <summary>
    /// Ray origin for this frame: the object's x and y with z forced to -1.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// These keep the last hit only; when a ray misses, the previous frame's hit stays in place and
    /// is never cleared, while the distance becomes infinite.
    /// </summary>
    public static RaycastHit HpR;
    public static RaycastHit HtR;
    public static RaycastHit Hs1R;
    public static RaycastHit HuR;
    public static RaycastHit HaR;
    public static RaycastHit Hs3R;
    public static RaycastHit Hg1R;
    public static RaycastHit Hc2R;
    public static RaycastHit Ht2R;
    public static RaycastHit HnD;
    public static RaycastHit HlD;
    public static RaycastHit Hr3D;
    public static RaycastHit Hc1D;
    public static RaycastHit Ht1D;
    public static RaycastHit HcD;
    /// <summary>
    /// Distance from the origin to the last hit, or Mathf.Infinity after a miss; it is 0 before the
    /// first Update, so a reader cannot tell "touching" from "not yet cast" by the value alone.
    /// </summary>
    public static float DpR;
    public static float DtR;
    public static float Ds1R;
    public static float DuR;
    public static float DaR;
    public static float Ds3R;
    public static float Dg1R;
    public static float Dc2R;
    public static float Dt2R;
    public static float DnD;
    public static float DlD;
    public static float Dr3D;
    public static float Dc1D;
    public static float Dt1D;
    public static float DcD;

    void Start()
    {
        v = transform.position;
    }

    void Update()
    {
        // Both branches produce the same vector, the position with z set to -1; for example a
        // position of (3, 2, 5) gives an origin of (3, 2, -1), so every ray starts in the z = -1
        // plane whatever the object's depth.
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        // These are separate ifs rather than else-ifs, but an object's name can equal only one
        // string, so at most one block runs per frame.
        if (transform.name == "p")
        {
            RaycastHit hit;
            // No maximum distance is passed, so the ray is unbounded and reports the nearest
            // collider to the right on the default layer mask.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HpR = hit;
                DpR = hit.distance;
                // The drawn segment is one unit long, the length of the direction vector, not the
                // hit distance; it shows only in the Scene view and only on frames with a hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Only the distance is reset on a miss, so a reader should check DpR before
                // relying on HpR.
                DpR = Mathf.Infinity;
            }
            // The transform is published whether or not the ray hit, so a non-null MpR does not
            // mean a hit exists.
            MpR = transform;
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
        if (transform.name == "s1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hs1R = hit;
                Ds1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Ds1R = Mathf.Infinity;
            }
            Ms1R = transform;
        }
        if (transform.name == "u")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HuR = hit;
                DuR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR = transform;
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
        if (transform.name == "s3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hs3R = hit;
                Ds3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Ds3R = Mathf.Infinity;
            }
            Ms3R = transform;
        }
        if (transform.name == "g1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hg1R = hit;
                Dg1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dg1R = Mathf.Infinity;
            }
            Mg1R = transform;
        }
        if (transform.name == "c2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc2R = hit;
                Dc2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dc2R = Mathf.Infinity;
            }
            Mc2R = transform;
        }
        if (transform.name == "t2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ht2R = hit;
                Dt2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt2R = Mathf.Infinity;
            }
            Mt2R = transform;
        }
        // From here the same pattern repeats with the ray cast along -y, filling the D-suffixed
        // slots instead.
        if (transform.name == "n")
        {
            RaycastHit hit;
            // The downward rays use the same origin as the rightward ones, so their hits also lie
            // on colliders crossing the z = -1 plane.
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
        if (transform.name == "l")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HlD = hit;
                DlD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = transform;
        }
        if (transform.name == "c")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HcD = hit;
                DcD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DcD = Mathf.Infinity;
            }
            McD = transform;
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
        if (transform.name == "c1")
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
            Mc1D = transform;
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
            // Like every other block, this assignment runs on each frame the name matches, so
            // renaming the object at runtime moves it to another slot while its old slot keeps the
            // stale transform.
            Mt1D = transform;
        }
    }
}

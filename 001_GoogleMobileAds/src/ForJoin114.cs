/*
 * Each object carrying this component casts one ray per frame from its position, moved onto the z
 * = -1 plane, and stores the result in static fields that any script can read. The object's name
 * alone picks the ray direction and the fields it fills: some names cast along +x and others along
 * -y, and "p1" is in both groups. All instances share the same statics, so these fields hold the
 * latest result per name, not per object.
 */
using UnityEngine;

public class ForJoin114 : MonoBehaviour
{
    //o right
    //a2
    //i1
    //r1
    //p1
    //a1
    //m down
    //i
    //a3
    //p1
    //c3
    //s
    //e3
    public static Transform MoR;
    /// <summary>
    /// Each Transform static is set every frame by the object with the matching name, hit or miss,
    /// so it stays null only until such an object has run Update. If two objects share a name,
    /// whichever updates later in the frame overwrites the other.
    /// </summary>
    public static Transform Ma2R;
    public static Transform Mi1R;
    public static Transform Mr1R;
    public static Transform Mp1R;
    public static Transform Ma1R;
    public static Transform MmD;
    public static Transform MiD;
    public static Transform Ma3D;
    public static Transform Mp1D;
    public static Transform Mc3D;
    public static Transform MsD;
    public static Transform Me3D;
    /// <summary>
    /// Ray origin, rebuilt at the top of every Update before any cast.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// H fields keep the previous hit whenever a later cast misses, while D fields become infinite,
    /// so a stale hit no longer reads as adjacent.
    /// </summary>
    public static RaycastHit HoR;
    public static RaycastHit Ha2R;
    public static RaycastHit Hi1R;
    public static RaycastHit Hr1R;
    public static RaycastHit Hp1R;
    public static RaycastHit Ha1R;
    public static RaycastHit HmD;
    public static RaycastHit HiD;
    public static RaycastHit Ha3D;
    public static RaycastHit Hp1D;
    public static RaycastHit Hc3D;
    public static RaycastHit HsD;
    public static RaycastHit He3D;
    /// <summary>
    /// Distance from v to the hit collider, or Mathf.Infinity after a miss, so a miss compares
    /// greater than any finite threshold.
    /// </summary>
    public static float DoR;
    public static float Da2R;
    public static float Di1R;
    public static float Dr1R;
    public static float Dp1R;
    public static float Da1R;
    public static float DmD;
    public static float DiD;
    public static float Da3D;
    public static float Dp1D;
    public static float Dc3D;
    public static float DsD;
    public static float De3D;
    void Start()
    {
        v = transform.position;
    }
    /// <summary>
    /// Unity does not fix the Update order between objects, so a reader elsewhere may see this
    /// frame's values or the previous frame's.
    /// </summary>
    void Update()
    {
        // Together these set v to the position with z replaced by -1: (3, 2, 0.5) becomes (3, 2,
        // -1), and (3, 2, -1) is copied as is.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        if (transform.position.z != -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }
        // Names are compared exactly and case-sensitively, so any other name casts nothing and
        // leaves every static unchanged.
        if (transform.name == "o")
        {
            RaycastHit hitR;
            // With no distance or layer mask, the cast reaches any range and reports the nearest
            // collider on the default raycast layers.
            if (Physics.Raycast(v, Vector3.right, out hitR))
            {
                HoR = hitR;
                DoR = hitR.distance;
                // Drawn only on a hit and always one unit long, so it shows direction, not the hit
                // distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Test DoR, not HoR, to tell whether the latest cast hit.
                DoR = Mathf.Infinity;
            }
            MoR = transform;
        }
        if (transform.name == "a2")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.right, out hitR))
            {
                Ha2R = hitR;
                Da2R = hitR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da2R = Mathf.Infinity;
            }
            Ma2R = transform;
        }
        if (transform.name == "i1")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.right, out hitR))
            {
                Hi1R = hitR;
                Di1R = hitR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di1R = Mathf.Infinity;
            }
            Mi1R = transform;
        }
        if (transform.name == "r1")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.right, out hitR))
            {
                Hr1R = hitR;
                Dr1R = hitR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr1R = Mathf.Infinity;
            }
            Mr1R = transform;
        }
        // "p1" is matched again in the downward section, so one object named p1 casts twice per
        // frame and sets both the R and D sets, with Mp1R and Mp1D holding the same Transform.
        if (transform.name == "p1")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.right, out hitR))
            {
                Hp1R = hitR;
                Dp1R = hitR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dp1R = Mathf.Infinity;
            }
            Mp1R = transform;
        }
        if (transform.name == "a1")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.right, out hitR))
            {
                Ha1R = hitR;
                Da1R = hitR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da1R = Mathf.Infinity;
            }
            Ma1R = transform;
        }
        // From here the branches cast along Vector3.down from the same origin and fill the
        // D-suffixed fields, and otherwise follow the same steps as the rightward branches.
        if (transform.name == "m")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                HmD = hitR;
                DmD = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DmD = Mathf.Infinity;
            }
            MmD = transform;
        }
        if (transform.name == "i")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                HiD = hitR;
                DiD = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        if (transform.name == "a3")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                Ha3D = hitR;
                Da3D = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da3D = Mathf.Infinity;
            }
            Ma3D = transform;
        }
        if (transform.name == "p1")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                Hp1D = hitR;
                Dp1D = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dp1D = Mathf.Infinity;
            }
            Mp1D = transform;
        }
        if (transform.name == "c3")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                Hc3D = hitR;
                Dc3D = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc3D = Mathf.Infinity;
            }
            Mc3D = transform;
        }
        if (transform.name == "s")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                HsD = hitR;
                DsD = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DsD = Mathf.Infinity;
            }
            MsD = transform;
        }
        // Each branch tests the name on its own rather than through else-if, which is what lets a
        // name listed twice, such as p1, run both of its casts.
        if (transform.name == "e3")
        {
            RaycastHit hitR;
            if (Physics.Raycast(v, Vector3.down, out hitR))
            {
                He3D = hitR;
                De3D = hitR.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De3D = Mathf.Infinity;
            }
            Me3D = transform;
        }
    }
}

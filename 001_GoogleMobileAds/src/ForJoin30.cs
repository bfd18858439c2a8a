/*
 * Each frame, an object whose name matches one of nine fixed names casts a ray from its x and y at
 * depth z = -1. Depending on the name it casts right or down, and it publishes the hit, the
 * distance and its own transform in static fields tied to that name. Other code can read these
 * statics to learn how far each named object is from whatever lies to its right or below. The
 * object named "a1" is handled twice and casts in both directions. Because the fields are static,
 * only one object per name is tracked; if several share a name, whichever runs Update last in a
 * frame wins.
 */
using UnityEngine;

public class ForJoin30 : MonoBehaviour
{

    /// <summary>
    /// MhR through Mr2R are filled by the rightward casts (h, i, t, a1, a3, r2), and MlD through
    /// Ml1D by the downward casts (l, r, a1, l1).
    /// </summary>
    public static Transform MhR;
    public static Transform MiR;
    public static Transform MtR;
    public static Transform Ma1R;
    public static Transform Ma3R;
    public static Transform Mr2R;
    public static Transform MlD;
    public static Transform MrD;
    public static Transform Ma1D;
    public static Transform Ml1D;
    /// <summary>
    /// Ray origin, rebuilt at the start of every Update.
    /// </summary>
    Vector3 v;


    /// <summary>
    /// A hit keeps its last successful value when a ray misses, so it may describe an earlier
    /// frame; the distance becomes infinite.
    /// </summary>
    public static RaycastHit HhR;
    public static RaycastHit HiR;
    public static RaycastHit HtR;
    public static RaycastHit Ha1R;
    public static RaycastHit Ha3R;
    public static RaycastHit Hr2R;
    public static RaycastHit HlD;
    public static RaycastHit HrD;
    public static RaycastHit Ha1D;
    public static RaycastHit Hl1D;
    /// <summary>
    /// Distance from origin to hit point, or Mathf.Infinity after a miss, so a test such as DhR
    /// &lt; 1 comes out false when nothing is there.
    /// </summary>
    public static float DhR;
    public static float DiR;
    public static float DtR;
    public static float Da1R;
    public static float Da3R;
    public static float Dr2R;
    public static float DlD;
    public static float DrD;
    public static float Da1D;
    public static float Dl1D;
    // Use this for initialization
    void Start()
    {

        v = transform.position;

    }

    // Update is called once per frame
    void Update()
    {
        // Both branches give the origin (x, y, -1); for example, position (2, 3, 0.5) yields
        // origin (2, 3, -1), so every ray is cast on the same depth plane.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }
        // The name comparison is exact and case-sensitive, and an object with any other name casts
        // nothing.
        if (this.transform.name == "h")
        {
            RaycastHit HR;
            // No maximum distance or layer mask is given, so any collider anywhere along +x
            // counts. DrawRay shows a one-unit line in the Scene view, and only when something was
            // hit.
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                HhR = HR;
                DhR = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DhR = Mathf.Infinity;
            }
            // The transform is stored whether the cast hit or missed.
            MhR = this.transform;
        }
        if (this.transform.name == "i")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                HiR = HR;
                DiR = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            MiR = this.transform;
        }
        if (this.transform.name == "t")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                HtR = HR;
                DtR = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = this.transform;
        }
        // a1 casts right here and again downward further on.
        if (this.transform.name == "a1")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                Ha1R = HR;
                Da1R = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da1R = Mathf.Infinity;
            }
            Ma1R = this.transform;
        }
        if (this.transform.name == "a3")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                Ha3R = HR;
                Da3R = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da3R = Mathf.Infinity;
            }
            Ma3R = this.transform;
        }
        if (this.transform.name == "r2")
        {
            RaycastHit HR;
            if (Physics.Raycast(v, Vector3.right, out HR))
            {
                Hr2R = HR;
                Dr2R = HR.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr2R = Mathf.Infinity;
            }
            Mr2R = this.transform;
        }
        if (this.transform.name == "l")
        {
            RaycastHit HD;
            // Vector3.down is -y, so this measures the gap to whatever lies below the origin.
            if (Physics.Raycast(v, Vector3.down, out HD))
            {
                HlD = HD;
                DlD = HD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = this.transform;
        }
        if (this.transform.name == "r")
        {
            RaycastHit HD;
            if (Physics.Raycast(v, Vector3.down, out HD))
            {
                HrD = HD;
                DrD = HD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = this.transform;
        }
        // For the same "a1" object in the same frame, this fills Ha1D, Da1D and Ma1D alongside the
        // rightward results.
        if (this.transform.name == "a1")
        {
            RaycastHit HD;
            if (Physics.Raycast(v, Vector3.down, out HD))
            {
                Ha1D = HD;
                Da1D = HD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da1D = Mathf.Infinity;
            }
            Ma1D = this.transform;
        }
        if (this.transform.name == "l1")
        {
            RaycastHit HD;
            if (Physics.Raycast(v, Vector3.down, out HD))
            {
                Hl1D = HD;
                Dl1D = HD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl1D = Mathf.Infinity;
            }
            // l1 is the last of the four downward casters.
            Ml1D = this.transform;
        }
    }
}

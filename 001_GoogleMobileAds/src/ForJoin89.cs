/*
 * Each object with this script casts a ray from its own position each frame, pulled to a depth of
 * -1. Its GameObject name picks the static fields it fills: "r", "p" and "m" cast to the right,
 * while "c1", "r1", "a", "u1", "e", "m" and "a2" cast downward. For each cast it stores the hit,
 * its distance and its own Transform in public statics shared by every instance. Any script can
 * then read the results without holding a reference to these objects.
 */
using UnityEngine;
using Parse;

public class ForJoin89 : MonoBehaviour
{
    /// <summary>
    /// Fields ending in R are written by the rightward casts and those ending in D by the downward
    /// ones. The same pairing holds for the hit and distance groups below.
    /// </summary>
    public static Transform MrR;
    public static Transform MpR;
    public static Transform MmR;
    public static Transform Mc1D;
    public static Transform Mr1D;
    public static Transform MeD;
    public static Transform MaD;
    public static Transform Mu1D;
    public static Transform MmD;
    public static Transform Ma2D;
    Vector3 v;
    /// <summary>
    /// A RaycastHit is a struct, so each field keeps its own copy of the hit from the frame it was
    /// written.
    /// </summary>
    public static RaycastHit HrR;
    public static RaycastHit HpR;
    public static RaycastHit HmR;
    public static RaycastHit Hc1D;
    public static RaycastHit Hr1D;
    public static RaycastHit HeD;
    public static RaycastHit HaD;
    public static RaycastHit Hu1D;
    public static RaycastHit HmD;
    public static RaycastHit Ha2D;
    /// <summary>
    /// On a miss a distance becomes infinite, so it reads as farther away than any real hit.
    /// </summary>
    public static float DrR;
    public static float DpR;
    public static float DmR;
    public static float Dc1D;
    public static float Dr1D;
    public static float DeD;
    public static float DaD;
    public static float Du1D;
    public static float DmD;
    public static float Da2D;
    // Start is called before the first frame update
    void Start()
    {
        // Update replaces this value before any ray is cast, so only the position at the current
        // frame matters.
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches yield the current position with z set to -1; for example, (3, 2, 0)
        // becomes (3, 2, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        // The name must match exactly, case included. If two objects share a name, they write the
        // same statics, and the values read are from whichever Update ran last that frame.
        if (transform.name == "r")
        {
            RaycastHit hit;
            // The hit changes only when the ray hits something; on a miss it keeps the last frame's
            // value and the distance becomes infinite, and the Transform below is updated anyway.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HrR = hit;
                DrR = hit.distance;
                // DrawRay draws a line from v to v plus the direction, so it always shows one unit
                // long, whatever the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }
            MrR = transform;
        }

        if (transform.name == "p")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HpR = hit;
                DpR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DpR = Mathf.Infinity;
            }
            MpR = transform;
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

        if (transform.name == "c1")
        {
            RaycastHit hit;
            // From here on, the blocks cast straight down instead of to the right, filling the D
            // fields.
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

        if (transform.name == "r1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hr1D = hit;
                Dr1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr1D = Mathf.Infinity;
            }
            Mr1D = transform;
        }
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
            Mu1D = transform;
        }
        if (transform.name == "e")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HeD = hit;
                DeD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            MeD = transform;
        }
        // "m" also matched the rightward block above, so a single object named "m" fills six
        // statics each frame: both hits, both distances and both Transform fields.
        if (transform.name == "m")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HmD = hit;
                DmD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DmD = Mathf.Infinity;
            }
            MmD = transform;
        }
        // This is the last name checked; any other name leaves every static untouched.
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
            // The Transform is stored on a hit or a miss, so it names the object that cast even
            // when only a stale hit remains.
            Ma2D = transform;
        }
    }
}

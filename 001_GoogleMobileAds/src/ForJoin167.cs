/*
 * Each frame, a MonoBehaviour casts a 3D physics ray from its object's position, with z forced to
 * -1, and publishes the result in static fields shared by every instance. Whether it casts
 * rightward, downward or both depends on its GameObject's name. For each matching name it writes
 * three fields: the last hit, the hit distance (Mathf.Infinity on a miss) and its own Transform.
 * Objects with other names only rebuild the origin.
 */
using UnityEngine;

public class ForJoin167 : MonoBehaviour
{
    /// <summary>
    /// All fields except v are static, so every instance shares them. If two objects have the same
    /// name, whichever runs Update later in the frame overwrites the other's values.
    /// </summary>
    public static Transform Mi5D;

    /// <summary>
    /// Ray origin for this instance, rebuilt at the start of every Update.
    /// </summary>
    private Vector3 v;

    public static Transform MqR;

    public static Transform MpR;

    public static Transform Mi1R;

    public static Transform McR;

    public static Transform MoR;

    public static Transform MrR;

    public static Transform Mi2D;

    public static Transform MpD;

    public static Transform Mo2D;

    /// <summary>
    /// RaycastHit is a struct, so each of these holds a copy of the hit taken when it was stored.
    /// </summary>
    public static RaycastHit HqR;

    public static RaycastHit HpR;

    public static RaycastHit Hi1R;

    public static RaycastHit HcR;

    public static RaycastHit HoR;

    public static RaycastHit HrR;

    public static RaycastHit Hi2D;

    public static RaycastHit HpD;

    public static RaycastHit Hi5D;

    public static RaycastHit Ho2D;

    /// <summary>
    /// After a miss these hold Mathf.Infinity, so a less-than comparison against them counts a miss
    /// as farther than any hit.
    /// </summary>
    public static float DqR;

    public static float DpR;

    public static float Di1R;

    public static float DcR;

    public static float DoR;

    public static float DrR;

    public static float Di2D;

    public static float DpD;

    public static float Di5D;

    public static float Do2D;

    void Start()
    {
        v = transform.position;
    }

    void Update()
    {
        // Both branches give z = -1, so every ray starts on that plane whatever the depth. For
        // example, a position of (3, 2, 0) gives an origin of (3, 2, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // Names must match exactly, case included.
        if (transform.name == "q")
        {
            RaycastHit hit;

            // On a miss the hit field keeps its last value and the distance becomes infinite, while
            // the transform field is still set below.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HqR = hit;
                DqR = hit.distance;
                // The debug line is one unit long, the length of the direction vector, not the hit
                // distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DqR = Mathf.Infinity;
            }
            MqR = transform;
        }

        if (transform.name == "i1")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi1R = hit;
                Di1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di1R = Mathf.Infinity;
            }
            Mi1R = transform;
        }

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

        if (transform.name == "r")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HrR = hit;
                DrR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }
            MrR = transform;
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

        // An object named "p" runs both this rightward block and the downward block below it, so
        // in one Update it fills the R fields and the D fields.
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

        // Downward casts use the same origin v as the rightward one, including the forced z of -1.
        if (transform.name == "p")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HpD = hit;
                DpD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DpD = Mathf.Infinity;
            }
            MpD = transform;
        }

        // The names "i2", "i5" and "o2" cast only downward and fill only their D fields.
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

        if (transform.name == "i5")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hi5D = hit;
                Di5D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di5D = Mathf.Infinity;
            }
            Mi5D = transform;
        }

        if (transform.name == "o2")
        {
            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ho2D = hit;
                Do2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do2D = Mathf.Infinity;
            }
            // The Transform is stored even after a miss, so this field stays current while the hit
            // field may hold an earlier result.
            Mo2D = transform;
        }
    }
}

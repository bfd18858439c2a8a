/*
 * Each object carrying this component checks its own name every frame and, if the name is in a
 * fixed set, casts a ray from its position moved to depth z = -1, either rightward or downward. It
 * then publishes the hit, the hit distance and its own Transform in static fields. Because all
 * those fields are static, every instance writes into one shared table that other code can read
 * without holding a reference to the object. If two objects share a name, whichever updates last
 * in a frame wins. The name "i3" is in both sets, so one such object fills both its rightward and
 * downward fields.
 */
using UnityEngine;

public class ForJoin42 : MonoBehaviour
{
    /// <summary>
    /// Filled in Update with the Transform of the object whose name matches. Each stays null until
    /// such an object has run Update at least once, and is set every frame whether or not its ray
    /// hit.
    /// </summary>
    public static Transform MrR, McR, Mn1R, Mi2R, Mu1R, Mi3R, Ma2R;
    public static Transform MaD, Mt1D, Mo1D, MoD, Ml3D, Mt4D, Mi3D;
    /// <summary>
    /// Ray origin, rebuilt at the top of every Update, so the value Start gives it is overwritten
    /// before any cast uses it.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// These hold default values (zero distance, no collider) until the matching ray first hits.
    /// </summary>
    public static RaycastHit HrR, HcR, Hn1R, Hi2R, Hu1R, Hi3R, Ha2R;
    public static RaycastHit HaD, Ht1D, Ho1D, HoD, Hl3D, Ht4D, Hi3D;
    /// <summary>
    /// Hit distances, set to Mathf.Infinity on a miss, so a reader can compare one against a
    /// threshold without first checking whether the stored hit is current.
    /// </summary>
    public static float DrR, DcR, Dn1R, Di2R, Du1R, Di3R, Da2R;
    public static float DaD, Dt1D, Do1D, DoD, Dl3D, Dt4D, Di3D;
    // Use this for initialization
    void Start()
    {
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
       
        // Both branches produce (x, y, -1). A position of (3, 2, 0) gives an origin of (3, 2, -1),
        // and a position already at z = -1 is copied unchanged. Every ray therefore starts in the
        // same depth plane whatever the object's own z.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y,transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);

        }

        // The name tests are separate ifs rather than else-ifs, so a name that appears in two
        // blocks runs both of them.
        if (transform.name == "r")
        {
            
            RaycastHit hit1;
            // The hit field is only written when the ray hits, so after a miss it keeps the
            // previous frame's value, while the distance becomes infinite.
            if (Physics.Raycast(v, Vector3.right, out hit1))
            {
                HrR = hit1;
                DrR = hit1.distance;
                // DrawRay treats the direction as the full segment, and Vector3.right has length
                // 1, so the Scene view shows a one-unit line rather than the whole ray, and only
                // on frames with a hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }

            // Assigned after the cast whether it hit or missed, so this field only tells a reader
            // that an object named "r" exists and has updated.
            MrR = transform;
             
        }
        if (transform.name == "c")
        {
           
            RaycastHit hit2;
            if (Physics.Raycast(v, Vector3.right, out hit2))
            {
                HcR = hit2;
                DcR = hit2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DcR = Mathf.Infinity;
            }

            McR = transform;

        }
        if (transform.name == "n1")
        {
            
            RaycastHit hit3;
            if (Physics.Raycast(v, Vector3.right, out hit3))
            {
                Hn1R = hit3;
                Dn1R = hit3.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn1R = Mathf.Infinity;
            }

            Mn1R = transform;

        }

        if (transform.name == "i2")
        {
           
            RaycastHit hit4;
            if (Physics.Raycast(v, Vector3.right, out hit4))
            {
                Hi2R = hit4;
                Di2R = hit4.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di2R = Mathf.Infinity;
            }

            Mi2R = transform;

        }
        if (transform.name == "u1")
        {
           
            RaycastHit hit5;
            if (Physics.Raycast(v, Vector3.right, out hit5))
            {
                Hu1R = hit5;
                Du1R = hit5.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Du1R = Mathf.Infinity;
            }

            Mu1R = transform;

        }
        if (transform.name == "i3")
        {
            
            RaycastHit hit6;
            if (Physics.Raycast(v, Vector3.right, out hit6))
            {
                Hi3R = hit6;
                Di3R = hit6.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di3R = Mathf.Infinity;
            }

            Mi3R = transform;

        }
        if (transform.name == "a2")
        {
           
            RaycastHit hit7;
            if (Physics.Raycast(v, Vector3.right, out hit7))
            {
                Ha2R = hit7;
                Da2R = hit7.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da2R = Mathf.Infinity;
            }

            Ma2R = transform;

        }
        // From here the rays point down (negative y) instead of right. The casts still have no
        // distance limit and use the default layer mask, so any collider below on those layers can
        // be reported.
        if (transform.name == "a")
        {
            
            RaycastHit hit8;
            if (Physics.Raycast(v, Vector3.down, out hit8))
            {
                HaD = hit8;
                DaD = hit8.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DaD = Mathf.Infinity;
            }

            MaD = transform;

        }
        if (transform.name == "t1")
        {
            
            RaycastHit hit10;
            if (Physics.Raycast(v, Vector3.down, out hit10))
            {
                Ht1D = hit10;
                Dt1D = hit10.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt1D = Mathf.Infinity;
            }

            Mt1D = transform;

        }
        if (transform.name == "o1")
        {
            
            RaycastHit hit11;
            if (Physics.Raycast(v, Vector3.down, out hit11))
            {
                Ho1D = hit11;
                Do1D = hit11.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do1D = Mathf.Infinity;
            }

            Mo1D = transform;

        }
        if (transform.name == "o")
        {
            
            RaycastHit hit12;
            if (Physics.Raycast(v, Vector3.down, out hit12))
            {
                HoD = hit12;
                DoD = hit12.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DoD = Mathf.Infinity;
            }

            MoD = transform;

        }
        if (transform.name == "l3")
        {
           
            RaycastHit hit13;
            if (Physics.Raycast(v, Vector3.down, out hit13))
            {
                Hl3D = hit13;
                Dl3D = hit13.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl3D = Mathf.Infinity;
            }

            Ml3D = transform;

        }
        if (transform.name == "t4")
        {
            
            RaycastHit hit14;
            if (Physics.Raycast(v, Vector3.down, out hit14))
            {
                Ht4D = hit14;
                Dt4D = hit14.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt4D = Mathf.Infinity;
            }

            Mt4D = transform;

        }
        // Second block for "i3": the same object has already filled the rightward fields above,
        // and this downward cast starts from the same origin v.
        if (transform.name == "i3")
        {
            
            RaycastHit hit15;
            if (Physics.Raycast(v, Vector3.down, out hit15))
            {
                Hi3D = hit15;
                Di3D = hit15.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di3D = Mathf.Infinity;
            }

            Mi3D = transform;

        }

    }
}

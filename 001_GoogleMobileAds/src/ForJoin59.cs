/*
 * Each frame, the object casts one ray from its position with z pinned to -1, and the object's
 * name decides the direction: "u", "e", "l" and "o1" cast right, while "c", "e", "d", "i" and "a"
 * cast down. An object named "e" therefore casts both ways. The hit, its distance and the object's
 * Transform go into static fields shared by every instance. If two objects share a name, the one
 * that updates last in a frame overwrites the other.
 */
using UnityEngine;

public class ForJoin59 : MonoBehaviour
{

    /// <summary>
    /// Each of these stays null until an object with the matching name runs Update.
    /// </summary>
    public static Transform MuR;
    public static Transform MeR;
    public static Transform MlR;
    public static Transform Mo1R;
    public static Transform McD;
    public static Transform MeD;
    public static Transform MiD;
    public static Transform MdD;
    public static Transform MaD;
    /// <summary>
    /// This is the ray origin for this instance, recomputed every frame.
    /// </summary>
    Vector3 v;


    /// <summary>
    /// Until a name's first hit, its field holds a default RaycastHit whose collider is null.
    /// </summary>
    public static RaycastHit HuR;
    public static RaycastHit HeR;
    public static RaycastHit HlR;
    public static RaycastHit Ho1R;
    public static RaycastHit HcD;
    public static RaycastHit HeD;
    public static RaycastHit HiD;
    public static RaycastHit HdD;
    public static RaycastHit HaD;

    /// <summary>
    /// Each distance is 0 before the first Update and Mathf.Infinity after a miss.
    /// </summary>
    public static float DuR;
    public static float DeR;
    public static float DlR;
    public static float Do1R;
    public static float DcD;
    public static float DeD;
    public static float DiD;
    public static float DdD;
    public static float DaD;


    // Use this for initialization
    void Start()
    {
        // Update overwrites this value before any raycast reads it.
        v = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches give the same result: x and y are kept and z becomes -1. For example, a
        // position of (2, 3, 5) gives an origin of (2, 3, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        // Names are compared as exact strings every frame, so renaming an object stops its casts.
        if (transform.name == "u")
        {
            RaycastHit hit;
            // A miss leaves HuR holding the last hit and sets DuR to infinity; MuR is refreshed
            // every frame.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HuR = hit;
                DuR = hit.distance;
                // This draws a line only one unit long, not the hit distance, and it shows only in
                // the Scene view.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // With infinity, any "less than" comparison on this distance is false after a
                // miss.
                DuR = Mathf.Infinity;
            }
            MuR = transform;
        }

        // "e" also matches the downward block below, so it fills both the right-hand and the
        // downward fields.
        if (transform.name == "e")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HeR = hit;
                DeR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DeR = Mathf.Infinity;
            }

            MeR = transform;

        }

        if (transform.name == "l")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HlR = hit;
                DlR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DlR = Mathf.Infinity;
            }
            MlR = transform;
        }

        if (transform.name == "o1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho1R = hit;
                Do1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do1R = Mathf.Infinity;
            }
            Mo1R = transform;
        }

        if (transform.name == "c")
        {
            RaycastHit hit;
            // Vector3.down is world -y and ignores the object's rotation.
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

        if (transform.name == "d")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HdD = hit;
                DdD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DdD = Mathf.Infinity;
            }
            MdD = transform;

        }
        if (transform.name == "i")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HiD = hit;
                DiD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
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
    }
}

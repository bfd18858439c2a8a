/*
 * Each frame, every object carrying this component casts rays from its own x and y at depth z = -1
 * and publishes the results in static fields shared by all instances. Which rays it casts depends
 * on its name. "e2" and "i" cast right and down, "k" casts only right, and "s", "e3" and "l3" cast
 * only down. Objects with any other name cast nothing. Because the fields are static, if several
 * objects share a name, the one updated last in a frame wins.
 */
using UnityEngine;

public class ForJoin64 : MonoBehaviour
{
    /// <summary>
    /// Each transform stays null until an object with the matching name has run Update.
    /// </summary>
    public static Transform Me2R, MiR, MkR;
    public static Transform Me2D, MsD, Me3D, MiD, Ml3D;

    private Vector3 v;
    /// <summary>
    /// A miss leaves these hit records unchanged, so readers should check the matching distance
    /// before trusting one.
    /// </summary>
    public static RaycastHit He2R, HiR, HkR;
    public static RaycastHit He2D, HsD, He3D, HiD, Hl3D;
    /// <summary>
    /// Distances become infinite after a miss, so no stale distance remains.
    /// </summary>
    public static float De2R, DiR, DkR;
    public static float De2D, DsD, De3D, DiD, Dl3D;
    
    void Start()
    {
        // This value is replaced on the first Update, so Start only matters before that.
        v = transform.position;
    }
    void Update()
    {
        // Both branches give the origin (x, y, -1). For example, a position of (3, 2, 0) casts
        // from (3, 2, -1).
        if (transform.position.z == -1)
        { v = new Vector3(transform.position.x, transform.position.y, transform.position.z); }
        else
        { v = new Vector3(transform.position.x, transform.position.y, -1); }

        if (transform.name == "e2")
        {
            RaycastHit hit;
            // No maximum distance is passed, so the ray reports the nearest collider at any range.
            // DrawRay draws a unit-length segment in the Scene view only when something is hit.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He2R = hit;
                De2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De2R = Mathf.Infinity;
            }
            Me2R = transform;
        }
        if (transform.name == "i")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HiR = hit;
                DiR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            MiR = transform;
        }
        if (transform.name == "k")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HkR = hit;
                DkR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DkR = Mathf.Infinity;
            }
            MkR = transform;
        }
        // A second check on "e2" lets that object cast its downward ray as well as the rightward
        // one above.
        if (transform.name == "e2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                He2D = hit;
                De2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De2D = Mathf.Infinity;
            }
            Me2D = transform;
        }
        if (transform.name == "s")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HsD = hit;
                DsD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DsD = Mathf.Infinity;
            }
            MsD = transform;
        }
        if (transform.name == "e3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                He3D = hit;
                De3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De3D = Mathf.Infinity;
            }
            Me3D = transform;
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
        // This is the last name checked. Later code reading these statics in the same frame may
        // see values from before this object's Update.
        if (transform.name == "l3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hl3D = hit;
                Dl3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl3D = Mathf.Infinity;
            }
            Ml3D = transform;
        }
    }
}

/*
 * Each object with this component casts one ray per frame from its own x and y, with z forced to
 * -1. The object's name selects the direction: eight names cast rightward and four cast downward.
 * The name also selects which trio of static fields receives the hit, the distance and the
 * object's own transform. The statics are the component's only output, and any class can read
 * them. Each name writes only its own fields, but two objects sharing a name overwrite each other,
 * and whichever updates last in a frame wins.
 */
using UnityEngine;
using Parse;
using Facebook;

public class ForJoin35 : MonoBehaviour
{
    /// <summary>
    /// The letters between M and the final R or D match the object name tested in Update. R fields
    /// come from rightward casts and D fields from downward casts. H and D fields follow the same
    /// naming.
    /// </summary>
    public static Transform Ml1R;
    public static Transform MmR;
    public static Transform Mn1R;
    public static Transform MjR;
    public static Transform MzR;
    public static Transform Mo1R;
    public static Transform MwR;
    public static Transform MtR;
    public static Transform MhD;
    public static Transform MgD;
    public static Transform Mh1D;
    public static Transform Mh3D;

    /// <summary>
    /// This is the ray origin, rebuilt at the start of every Update.
    /// </summary>
    private Vector3 v;

    /// <summary>
    /// RaycastHit is a struct, so each field holds its own copy of the hit data.
    /// </summary>
    public static RaycastHit Hl1R;
    public static RaycastHit HmR;
    public static RaycastHit Hn1R;
    public static RaycastHit HjR;
    public static RaycastHit HzR;
    public static RaycastHit Ho1R;
    public static RaycastHit HwR;
    public static RaycastHit HtR;
    public static RaycastHit HhD;
    public static RaycastHit HgD;
    public static RaycastHit Hh1D;
    public static RaycastHit Hh3D;

    /// <summary>
    /// These distances are in world units from v to the hit point. A miss sets them to
    /// Mathf.Infinity, so a test such as distance &lt; 1 is false when nothing was hit.
    /// </summary>
    public static float Dl1R;
    public static float DmR;
    public static float Dn1R;
    public static float DjR;
    public static float DzR;
    public static float Do1R;
    public static float DwR;
    public static float DtR;
    public static float DhD;
    public static float DgD;
    public static float Dh1D;
    public static float Dh3D;

    /// <summary>
    /// Update overwrites v before any ray is cast, so this value is only seen if another method
    /// reads v before the first frame.
    /// </summary>
    void Start()
    {
        v = transform.position;
    }


    void Update()
    {

        // Both branches give the same result, the current x and y with z = -1. For example,
        // position (2, 3, 0) becomes (2, 3, -1). Casting from a fixed depth keeps every ray in the
        // same plane.
        if (transform.position.z == -1.0f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }

        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1.0f);
        }

        // The string comparison is exact and case-sensitive. An object whose name matches none of
        // the twelve blocks writes no statics.
        if (transform.name == "l1")
        {
            RaycastHit hit;
            // On a miss the hit field keeps its last value and the distance becomes infinite, so a
            // piece whose neighbour moved away no longer reports the old spacing. The transform
            // field is refreshed every frame.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hl1R = hit;
                Dl1R = hit.distance;
                // DrawRay draws a one-unit line in the Scene view, not a line to the hit point,
                // and only when something was hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl1R = Mathf.Infinity;
            }

            // The transform is published even on a miss, so readers can check which object the
            // infinite distance belongs to.
            Ml1R = transform;
        }

        if (transform.name == "m")
        {
            RaycastHit hit;
            // With no maximum distance or layer mask, the ray is unbounded and tests the default
            // layers.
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

        if (transform.name == "n1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hn1R = hit;
                Dn1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn1R = Mathf.Infinity;
            }

            Mn1R = transform;
        }

        if (transform.name == "j")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HjR = hit;
                DjR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DjR = Mathf.Infinity;
            }

            MjR = transform;
        }

        if (transform.name == "z")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HzR = hit;
                DzR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DzR = Mathf.Infinity;
            }

            MzR = transform;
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

        if (transform.name == "w")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HwR = hit;
                DwR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DwR = Mathf.Infinity;
            }

            MwR = transform;
        }

        // From here on the blocks cast along -y, so the D distances measure the gap below the
        // object rather than to its right.
        if (transform.name == "h")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HhD = hit;
                DhD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DhD = Mathf.Infinity;
            }

            MhD = transform;
        }

        if (transform.name == "g")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HgD = hit;
                DgD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DgD = Mathf.Infinity;
            }

            MgD = transform;
        }

        if (transform.name == "h1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hh1D = hit;
                Dh1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dh1D = Mathf.Infinity;
            }

            Mh1D = transform;
        }

        // This is the last downward case; it follows the same miss and publish rules as the blocks
        // above.
        if (transform.name == "h3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hh3D = hit;
                Dh3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dh3D = Mathf.Infinity;
            }

            Mh3D = transform;
        }
    }
}

/*
 * Casts rays from each tile-like object and publishes what lies next to it, so other code can read
 * neighbours through shared static fields. Each instance's Update checks its own transform name
 * against a fixed set of strings. A matching object casts one ray, to the right or downward, from
 * its position moved onto the z = -1 plane. It then stores the hit, the distance and its own
 * transform in the static slots for that name. Because the fields are static, all instances share
 * one copy, and each slot holds whatever the last matching object wrote.
 */
using UnityEngine;

public class ForJoin66 : MonoBehaviour
{

    /// <summary>
    /// The first group is written only by the rightward casts and the second only by the downward
    /// casts, each by the object whose name matches.
    /// </summary>
    public static Transform MmR;
    public static Transform MeR;
    public static Transform Me2R;
    public static Transform MiR;
    public static Transform Mo3R;

    public static Transform MuD;
    public static Transform MoD;
    public static Transform MaD;
    public static Transform MnD;
    public static Transform Mo3D;
    public static Transform MdD;
    public static Transform Mu2D;
    /// <summary>
    /// The ray origin, rebuilt at the start of every Update, so the value set in Start is only a
    /// placeholder until the first frame.
    /// </summary>
    Vector3 v;

    /// <summary>
    /// Last successful hit for each named ray; a miss leaves the old value in place, so check the
    /// matching distance field before trusting it.
    /// </summary>
    public static RaycastHit HmR;
    public static RaycastHit HeR;
    public static RaycastHit He2R;
    public static RaycastHit HiR;
    public static RaycastHit Ho3R;


    public static RaycastHit HuD;
    public static RaycastHit HoD;
    public static RaycastHit HaD;
    public static RaycastHit HnD;
    public static RaycastHit Ho3D;
    public static RaycastHit HdD;
    public static RaycastHit Hu2D;





    /// <summary>
    /// Hit distance per named ray, set to Mathf.Infinity on a miss, which lets a caller test for a
    /// neighbour by comparing against a threshold.
    /// </summary>
    public static float DmR;
    public static float DeR;
    public static float De2R;
    public static float DiR;
    public static float Do3R;
    public static float DuD;
    public static float DoD;
    public static float DaD;
    public static float DnD;
    public static float Do3D;
    public static float DdD;
    public static float Du2D;

    // Use this for initialization

    void Start()
    {
        v = transform.position;
    }


    // Update is called once per frame
    void Update()
    {
        // Both branches give the same x and y with z equal to -1, for example position (2, 3, 0)
        // becomes origin (2, 3, -1). All rays are therefore cast on one plane whatever depth the
        // object sits at.
        if (transform.position.z == -1f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }
        // The name checks are independent ifs, not else-ifs, so one name can match more than one
        // block; only "o3" does, and it casts in both directions.
        if (transform.name == "m")
        {
            RaycastHit hit;
            // When the ray hits nothing, the stored hit keeps its previous value and the distance
            // becomes infinite, so a tile that moves out of line no longer reports its last
            // neighbour; the transform slot below is refreshed every frame.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HmR = hit;

                DmR = hit.distance;
                // DrawRay uses the unit direction as the length, so the Scene view shows a
                // one-unit line, not the full hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            // Set on hit and miss alike, so the slot always names the object whose ray produced
            // the current distance.
            MmR = transform;
        }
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
        if (transform.name == "e2")
        {
            RaycastHit hit;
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
        // First of two "o3" casts; the downward one below writes separate fields, so neither
        // direction overwrites the other.
        if (transform.name == "o3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho3R = hit;

                Do3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do3R = Mathf.Infinity;
            }
            Mo3R = transform;

        }


        // DOWN...

        if (transform.name == "u")
        {
            RaycastHit hit;
            // Downward casts follow the same pattern as the rightward ones, using Vector3.down
            // from the same z = -1 origin.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HuD = hit;

                DuD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DuD = Mathf.Infinity;
            }
            MuD = transform;
        }
        if (transform.name == "o")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HoD = hit;

                DoD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DoD = Mathf.Infinity;
            }
            MoD = transform;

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
        if (transform.name == "n")
        {
            RaycastHit hit;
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
        // Second "o3" block, which runs in the same frame as the rightward one above with the same
        // origin.
        if (transform.name == "o3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ho3D = hit;

                Do3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do3D = Mathf.Infinity;
            }
            Mo3D = transform;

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
        if (transform.name == "u2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hu2D = hit;

                Du2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Du2D = Mathf.Infinity;
            }
            // No block matches any other name, so such objects run the z adjustment each frame but
            // write no shared state.
            Mu2D = transform;

        }
    }
}

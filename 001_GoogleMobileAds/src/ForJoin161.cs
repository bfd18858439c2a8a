/*
 * Casts one ray per frame from each object whose name matches one of fifteen fixed names, and puts
 * the result in static fields that any other code can read. Eight names cast along world +x and
 * fill the fields ending in R. Seven cast along world -y and fill the fields ending in D. Each ray
 * starts at the object's x and y on the plane z = -1, whatever the object's own depth. The fields
 * are static, so every instance writes into the same set: two objects with the same name overwrite
 * each other, and the one updated last in a frame wins.
 */
using UnityEngine;

public class ForJoin161 : MonoBehaviour
{
    /// <summary>
    /// Each holds the transform of the last object that ran the matching block. It is set after the
    /// raycast whether or not the ray hit, and stays null until an object with that name has
    /// updated once.
    /// </summary>
    public static Transform MmR, MsR, Mo2R, Me2R, Mo3R, Mc1R, Me4R, Ml2R, MxD, MlD, Mo1D, Mr2D, Ms4D, Mr3D, Mo4D;

    /// <summary>
    /// Ray origin. It is rebuilt at the start of every Update, so the value set in Start is
    /// replaced before any raycast uses it.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// Each hit is paired with the distance and transform fields of the same suffix, for example
    /// HmR with DmR and MmR. Only the block for that name writes it.
    /// </summary>
    public static RaycastHit HmR, HsR, Ho2R, He2R, Ho3R, Hc1R, He4R, Hl2R, HxD, HlD, Ho1D, Hr2D, Hs4D, Hr3D, Ho4D;
    /// <summary>
    /// These are world-space distances from the z = -1 origin. They stay at 0 until the first ray
    /// for that name is cast, and become infinite on a miss; the hits stay default until a ray hits
    /// something.
    /// </summary>
    public static float DmR, DsR, Do2R, De2R, Do3R, Dc1R, De4R, Dl2R, DxD, DlD, Do1D, Dr2D, Ds4D, Dr3D, Do4D;
    void Start()
    {
        v = transform.position;
    }



    // Update is called once per frame
    void Update()
    {
        // Both branches give (x, y, -1). For example, a position of (3, 2, 5) gives an origin of
        // (3, 2, -1). Every ray therefore runs in the z = -1 plane, and only colliders that cross
        // that plane can be hit.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // The name tests are exact, case-sensitive string comparisons, and all of them are checked
        // each frame. A transform has one name, so at most one block runs. An object with any
        // other name casts nothing.
        if (transform.name == "m")
        {
            RaycastHit hit;
            // On a miss the hit from an earlier frame is kept and the distance becomes infinite,
            // but the transform is still stored. The ray has no length limit and does not report
            // the collider that holds its own origin.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HmR = hit;
                DmR = hit.distance;
                // The debug line is one unit long from the origin, not the length to the hit, and
                // it is drawn only when the ray hit something.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            // Stored after the raycast so readers can pair DmR with the object that produced it.
            // If another object named m updates later in the same frame, its values replace both
            // fields.
            MmR = transform;
        }
        if (transform.name == "s")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HsR = hit;
                DsR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DsR = Mathf.Infinity;
            }
            MsR = transform;
        }
        if (transform.name == "o2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho2R = hit;
                Do2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do2R = Mathf.Infinity;
            }
            Mo2R = transform;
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
        if (transform.name == "c1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc1R = hit;
                Dc1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dc1R = Mathf.Infinity;
            }
            Mc1R = transform;
        }
        if (transform.name == "e4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He4R = hit;
                De4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De4R = Mathf.Infinity;
            }
            Me4R = transform;
        }
        if (transform.name == "l2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hl2R = hit;
                Dl2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl2R = Mathf.Infinity;
            }
            Ml2R = transform;
        }
        // From here on, the blocks cast along -Vector3.up, world down, and fill the fields ending
        // in D. Their distances are vertical gaps below the origin, not horizontal ones.
        if (transform.name == "x")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                HxD = hit;
                DxD = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                // A miss sets DxD to infinity, for example when nothing lies below the object at z
                // = -1. A test such as DxD < 1 then fails.
                DxD = Mathf.Infinity;
            }
            MxD = transform;
        }
        if (transform.name == "o1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Ho1D = hit;
                Do1D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Do1D = Mathf.Infinity;
            }
            Mo1D = transform;
        }
        if (transform.name == "r2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Hr2D = hit;
                Dr2D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Dr2D = Mathf.Infinity;
            }
            Mr2D = transform;
        }
        if (transform.name == "s4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Hs4D = hit;
                Ds4D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Ds4D = Mathf.Infinity;
            }
            Ms4D = transform;
        }
        if (transform.name == "r3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Hr3D = hit;
                Dr3D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Dr3D = Mathf.Infinity;
            }
            Mr3D = transform;
        }
        if (transform.name == "o4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                Ho4D = hit;
                Do4D = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                Do4D = Mathf.Infinity;
            }
            Mo4D = transform;
        }
        // The comparison is exact, so l is distinct from l2 above: l2 casts right into Dl2R, and l
        // casts down into DlD.
        if (transform.name == "l")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, -Vector3.up, out hit))
            {
                HlD = hit;
                DlD = hit.distance;
                Debug.DrawRay(v, -Vector3.up, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = transform;
        }
    }
}

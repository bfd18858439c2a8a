/*
 * Each frame, an object whose name matches one of a fixed set of labels casts a ray from its own
 * position, moved to z = -1, either rightward or downward. It publishes the hit, the distance and
 * its own transform into static fields named after that label. Because the fields are static,
 * other scripts can read the latest results without a reference to the object. If two objects
 * share a name, whichever updates later in the frame overwrites the other's values. An object
 * named o6 fills both a right-facing and a down-facing set.
 */
using UnityEngine;

public class ForJoin67 : MonoBehaviour
{
    /// <summary>
    /// Each M field holds the transform of the object with the matching name. It is written every
    /// frame whether or not the ray hit, so it stays null only until such an object has run Update
    /// once.
    /// </summary>
    public static Transform MvD;
    public static Transform Mm2D;
    public static Transform MwR;
    public static Transform Mr2R;
    public static Transform Mi2R;
    public static Transform Mo6R;
    public static Transform Me4D;
    
    /// <summary>
    /// Ray origin for this frame, rebuilt at the start of every Update.
    /// </summary>
    Vector3 V;
    /// <summary>
    /// H fields keep the last successful hit, and D fields hold that hit's distance or infinity
    /// after a miss. Check the D value before trusting the H value, which can be stale.
    /// </summary>
    public static RaycastHit HvD;
    public static RaycastHit Hm2D;
    public static RaycastHit HwR;
    public static RaycastHit Hr2R;
    public static RaycastHit Hi2R;
    public static RaycastHit Ho6R;
    public static RaycastHit He4D;
    public static float DvD;
    public static float Dm2D;
    public static float DwR;
    public static float Dr2R;
    public static float Di2R;
    public static float Do6R;
    public static float De4D;
    public static Transform MeD;
    public static RaycastHit HeD;
    public static float DeD;
    public static Transform Mn2D;
    public static RaycastHit Hn2D;
    public static float Dn2D;
    public static Transform Mo3D;
    public static RaycastHit Ho3D;
    public static float Do3D;
    public static Transform MtD;
    public static RaycastHit HtD;
    public static float DtD;
    public static Transform Mo6D;
    public static RaycastHit Ho6D;
    public static float Do6D;
    void Start()
    {
        // This value is replaced in Update before any ray uses it.
        V = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Both branches leave the origin with z equal to -1, so rays always travel in that plane.
        // For example, an object at (3, 2, 0) casts from (3, 2, -1).
        if (transform.position.z == -1)
        {
            V = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            V = new Vector3(transform.position.x, transform.position.y, -1);
        }

       

        // Each block below overwrites its hit only when the ray hits. On a miss the previous
        // frame's hit stays in place and the distance becomes infinite.
        if (name == "w")
        {
            RaycastHit Ww;
            // The cast has no length limit and uses the default layer mask, so it stops at the
            // nearest collider anywhere to the right.
            if (Physics.Raycast(V, Vector3.right, out Ww))
            {
                HwR = Ww;
                DwR = Ww.distance;
                // This draws a unit-length line in the Scene view only, whatever the real hit
                // distance.
                Debug.DrawRay(V, Vector3.right, Color.red);
            }
            else
            {
                DwR = Mathf.Infinity;
            }
            // The transform is published even on a miss, so readers can't use a non-null M field
            // as a sign of a hit.
            MwR = transform;
        }

        if (name == "r2")
        {
            RaycastHit R2r;
            if (Physics.Raycast(V, Vector3.right, out R2r))
            {
                Hr2R = R2r;
                Dr2R = R2r.distance;
                Debug.DrawRay(V, Vector3.right, Color.red);
            }
            else
            {
                Dr2R = Mathf.Infinity;
            }
            Mr2R = transform;
        }

        if (name == "i2")
        {
            RaycastHit I2r;
            if (Physics.Raycast(V, Vector3.right, out I2r))
            {
                Hi2R = I2r;
                Di2R = I2r.distance;
                Debug.DrawRay(V, Vector3.right, Color.red);
            }
            else
            {
                Di2R = Mathf.Infinity;
            }
            Mi2R = transform;
        }

        if (name == "o6")
        {
            RaycastHit O6r;
            if (Physics.Raycast(V, Vector3.right, out O6r))
            {
                Ho6R = O6r;
                Do6R = O6r.distance;
                Debug.DrawRay(V, Vector3.right, Color.red);
            }
            else
            {
                Do6R = Mathf.Infinity;
            }
            Mo6R = transform;
        }

        if (name == "e4")
        {
            RaycastHit E4d;
            // From here on the blocks cast straight down instead of right, using the same
            // hit-or-infinity pattern.
            if (Physics.Raycast(V, Vector3.down, out E4d))
            {
                He4D = E4d;
                De4D = E4d.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                De4D = Mathf.Infinity;
            }
            Me4D = transform;
        }


        if (name == "e")
        {
            RaycastHit E;
            if (Physics.Raycast(V, Vector3.down, out E))
            {
                HeD = E;
                DeD = E.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            MeD = transform;
        }


        if (name == "n2")
        {
            RaycastHit N2d;
            if (Physics.Raycast(V, Vector3.down, out N2d))
            {
                Hn2D = N2d;
                Dn2D = N2d.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                Dn2D = Mathf.Infinity;
            }
            Mn2D = transform;
        }

        if (name == "o3")
        {
            RaycastHit O3d;
            if (Physics.Raycast(V, Vector3.down, out O3d))
            {
                Ho3D = O3d;
                Do3D = O3d.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                Do3D = Mathf.Infinity;
            }
            Mo3D = transform;
        }

        if (name == "t")
        {
            RaycastHit Td;
            if (Physics.Raycast(V, Vector3.down, out Td))
            {
                HtD = Td;
                DtD = Td.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                DtD = Mathf.Infinity;
            }
            MtD = transform;
        }

        // This is the same object as the o6 block above, so one Update fills both the right and
        // down fields from the same origin.
        if (name == "o6")
        {
            RaycastHit O6d;
            if (Physics.Raycast(V, Vector3.down, out O6d))
            {
                Ho6D = O6d;
                Do6D = O6d.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                Do6D = Mathf.Infinity;
            }
            Mo6D = transform;
        }

        // The v and m2 blocks follow the same down-cast pattern, and their order only matters when
        // one object matches both names, which cannot happen.
        if (name == "v")
        {
            RaycastHit Vd;
            if (Physics.Raycast(V, Vector3.down, out Vd))
            {
                HvD = Vd;
                DvD = Vd.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                DvD = Mathf.Infinity;
            }
            MvD = transform;
        }
        if (name == "m2")
        {
            RaycastHit M2d;
            if (Physics.Raycast(V, Vector3.down, out M2d))
            {
                Hm2D = M2d;
                Dm2D = M2d.distance;
                Debug.DrawRay(V, Vector3.down, Color.red);
            }
            else
            {
                // As in every block, Hm2D keeps its older hit here, so only Dm2D shows the miss.
                Dm2D = Mathf.Infinity;
            }
            Mm2D = transform;
        }
    }
}

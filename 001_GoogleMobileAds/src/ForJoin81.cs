/*
 * Each frame, a tile object whose name matches one of eleven fixed names casts a ray from its
 * position, with depth forced to -1, to find what lies beside it. Six names cast to the right and
 * five cast downward. The hit, its distance and the caster's transform go into static fields named
 * after that tile, so any code can read them without holding a reference to the component.
 */
using System.Timers;



using UnityEngine;

using Parse;


public class ForJoin81 : MonoBehaviour

{

    /// <summary>
    /// Each M field holds the transform of the tile with the matching name; it is written every
    /// frame that tile updates, whether or not its ray hits.
    /// </summary>
    public static Transform MtR;

    public static Transform Mt1R;

    public static Transform MhR;

    public static Transform Mn1R;

    public static Transform Me3R;

    public static Transform Mu1R;

    public static Transform MuD;

    public static Transform Mt2D;

    public static Transform Mk1D;

    public static Transform Mc1D;

    public static Transform MdD;

    Vector3 v;

    /// <summary>
    /// The H fields are shared by every instance of this component, so if two objects carry the
    /// same name, whichever updates last in a frame wins, and the script sets no order between
    /// them.
    /// </summary>
    public static RaycastHit HtR;

    public static RaycastHit Ht1R;

    public static RaycastHit HhR;

    public static RaycastHit Hn1R;

    public static RaycastHit He3R;

    public static RaycastHit Hu1R;

    public static RaycastHit HuD;

    public static RaycastHit Ht2D;

    public static RaycastHit Hk1D;

    public static RaycastHit Hc1D;

    public static RaycastHit HdD;


    /// <summary>
    /// D fields stay at their default of zero until the named tile first updates. After that they
    /// hold the hit distance, or infinity when nothing lies along the ray.
    /// </summary>
    public static float DtR;

    public static float Dt1R;

    public static float DhR;

    public static float Dn1R;

    public static float De3R;

    public static float Du1R;


    public static float DuD;

    public static float Dt2D;

    public static float Dk1D;

    public static float Dc1D;

    public static float DdD;


    /// <summary>
    /// Update overwrites v before using it, so this value only matters until the first frame runs.
    /// </summary>
    void Start()

    {        

        v = transform.position;

    }

    void Update()

    {


        // Both branches give the current x and y with z set to -1. For example, a tile at (2, 3,
        // 0) casts from (2, 3, -1), so all rays start in the same depth plane.
        if (transform.position.z == -1)

        {

            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        }

        else

        {

            v = new Vector3(transform.position.x, transform.position.y, -1);

        }

        // Name matching is exact and case-sensitive. An object with any other name casts no ray
        // and writes nothing.
        if (transform.name == "t")

        {

            RaycastHit hit;

            // The ray has no length limit and uses the default layer mask, so the first collider
            // anywhere to the right is reported, however far away. A collider that already
            // contains the ray's start point is not reported.
            if (Physics.Raycast(v, Vector3.right, out hit))

            {

                // On a miss the hit keeps the last value written and the distance becomes infinite,
                // so a tile that moved away no longer reads as adjacent.
                HtR = hit;

                DtR = hit.distance;

                // DrawRay shows a one-unit line in the Scene view only, whatever the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DtR = Mathf.Infinity;
            }

            // The transform is stored after the raycast, whether or not it hit anything.
            MtR = transform;

        }

        if (transform.name == "t1")

        {

            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))

            {

                Ht1R = hit;

                Dt1R = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Dt1R = Mathf.Infinity;
            }

            Mt1R = transform;

        }

        if (transform.name == "h")

        {

            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))

            {

                HhR = hit;

                DhR = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DhR = Mathf.Infinity;
            }

            MhR = transform;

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

        if (transform.name == "e3")

        {

            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))

            {

                He3R = hit;

                De3R = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                De3R = Mathf.Infinity;
            }

            Me3R = transform;

        }

        if (transform.name == "u1")

        {

            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.right, out hit))

            {

                Hu1R = hit;

                Du1R = hit.distance;

                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Du1R = Mathf.Infinity;
            }

            Mu1R = transform;

        }

        // From this block on, the named tiles cast along negative y instead of positive x, and
        // their fields end in D rather than R.
        if (transform.name == "t2")

        {

            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))

            {

                Ht2D = hit;

                Dt2D = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                Dt2D = Mathf.Infinity;
            }

            Mt2D = transform;

        }

        if (transform.name == "k1")

        {

            RaycastHit hit;

            if (Physics.Raycast(v, Vector3.down, out hit))

            {

                Hk1D = hit;

                Dk1D = hit.distance;

                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                Dk1D = Mathf.Infinity;
            }

            Mk1D = transform;

        }

        if (transform.name == "u")

        {

            RaycastHit hit;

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

        if (transform.name == "c1")

        {

            RaycastHit hit;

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

        // This is the last named case; the eleven blocks differ only in the name, the direction
        // and the fields they write.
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

            // MdD is set even when the ray missed, so a non-null transform does not mean a
            // neighbour was found below.
            MdD = transform;

        }

    }

}

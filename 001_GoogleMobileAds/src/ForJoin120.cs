/*
 * Each frame, an object carrying this component casts one ray from its own x and y at depth -1 and
 * publishes the result into static fields that every instance shares. Its exact name picks the
 * ray's direction and which trio of fields it fills: right for four names, down for seven. The
 * trio is the hit, its distance (infinite on a miss) and the caster's transform. An object whose
 * name matches no branch casts nothing. If several objects share a name, whichever updates last in
 * a frame wins.
 */
using UnityEngine;

public class ForJoin120 : MonoBehaviour {
    /// <summary>
    /// Each transform is refreshed every frame by the object with the matching name, whether or not
    /// its ray hit anything.
    /// </summary>
    public static Transform MsR;
    public static Transform MeR;
    public static Transform Mb1R;
    public static Transform MoR;
    public static Transform MrD;
    public static Transform MkD;
    public static Transform Me2D;
    public static Transform Mn1D;
    public static Transform MlD;
    public static Transform MyD;
    public static Transform Ml4D;
    /// <summary>
    /// Ray origin, recomputed at the start of every Update.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// The hit fields keep their last value when a later raycast misses, while the distances become
    /// infinite, so a tile that has moved away no longer appears joined to its old neighbour.
    /// </summary>
    public static RaycastHit HsR;
    public static RaycastHit HeR;
    public static RaycastHit Hb1R;
    public static RaycastHit HoR;
    public static RaycastHit HrD;
    public static RaycastHit HkD;
    public static RaycastHit He2D;
    public static RaycastHit Hn1D;
    public static RaycastHit HlD;
    public static RaycastHit HyD;
    public static RaycastHit Hl4D;
    /// <summary>
    /// Static floats start at 0, so before the first Update a reader sees zero distance, not
    /// infinity.
    /// </summary>
    public static float DsR;
    public static float DeR;
    public static float Db1R;
    public static float DoR;
    public static float DrD;
    public static float DkD;
    public static float De2D;
    public static float Dn1D;
    public static float DlD;
    public static float DyD;
    public static float Dl4D;

    // Use this for initialization
    void Start()
    {
        v = this.transform.position;
    }
    
    // Update is called once per frame
    void Update()
    {
        // Both branches yield the same point: the current x and y with z fixed at -1. For example,
        // a position of (2, 3, 0.5) gives an origin of (2, 3, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        //Right
        if (transform.name == "s")
        {
            RaycastHit Hit;
            // With no maximum distance given, the ray is unbounded and tests colliders on the
            // default raycast layers. A collider that already contains the origin is not reported.
            if (Physics.Raycast(v, Vector3.right, out Hit))
            {
                HsR = Hit;
                DsR = Hit.distance;
                // The debug line is only one unit long, whatever the hit distance, and appears
                // only in the editor's Scene view.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // An infinite distance makes any "closer than" comparison fail. The hit field
                // keeps its previous value.
                DsR = Mathf.Infinity;
            }
            MsR = this.transform;
        }
        if (transform.name == "e")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.right, out Hit))
            {
                HeR = Hit;
                DeR = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DeR = Mathf.Infinity;
            }
            MeR = this.transform;
        }
        if (transform.name == "b1")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.right, out Hit))
            {
                Hb1R = Hit;
                Db1R = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Db1R = Mathf.Infinity;
            }
            Mb1R = this.transform;
        }
        if (transform.name == "o")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.right, out Hit))
            {
                HoR = Hit;
                DoR = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            MoR = this.transform;
        }

        //Down1
        if (transform.name == "r")
        {
            // The down group repeats the right-hand pattern with Vector3.down (negative y).
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                HrD = Hit;
                DrD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = this.transform;
        }
        if (transform.name == "k")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                HkD = Hit;
                DkD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DkD = Mathf.Infinity;
            }
            MkD = this.transform;
        }
        if (transform.name == "e2")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                He2D = Hit;
                De2D = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                De2D = Mathf.Infinity;
            }
            Me2D = this.transform;
        }
        if (transform.name == "n1")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                Hn1D = Hit;
                Dn1D = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dn1D = Mathf.Infinity;
            }
            Mn1D = this.transform;
        }
        if (transform.name == "l")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                HlD = Hit;
                DlD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DlD = Mathf.Infinity;
            }
            MlD = this.transform;
        }
        if (transform.name == "y")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                HyD = Hit;
                DyD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DyD = Mathf.Infinity;
            }
            MyD = this.transform;
        }
        if (transform.name == "l4")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.down, out Hit))
            {
                Hl4D = Hit;
                Dl4D = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl4D = Mathf.Infinity;
            }
            // The transform is stored after the raycast, so it is written even on a miss.
            Ml4D = this.transform;
        }
    }
}

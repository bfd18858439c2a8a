/*
 * Each object carrying this component casts one or two rays every frame, chosen by its GameObject
 * name, and publishes the results into static fields shared by all instances. Objects named a, m2,
 * a2, r, i1, o2, o3, m3, h, b, b1 or o5 cast along world +x and fill the fields ending in R.
 * Objects named m, i, r, e or i2 cast along world -y and fill the fields ending in D. Each cast
 * stores the hit, its distance and the caster's Transform under the matching letter group, so
 * other code can read a named object's ray result without holding a reference to it. Because the
 * fields are static, two objects with the same name overwrite each other, and the last one updated
 * in a frame wins.
 */
using UnityEngine;

public class ForJoin26 : MonoBehaviour
{   public static Transform MaR, Mm2R, Ma2R, MrR, Mi1R, Mo2R, Mo3R, Mm3R, MhR, MbR, Mb1R, Mo5R;
    public static Transform MmD, MiD, MrD, MeD, Mi2D;
    Vector3 v;
   /// <summary>
   /// A hit is only written when the ray hits something, so after a miss it keeps the previous
   /// frame's value rather than clearing; the distance becomes infinite.
   /// </summary>
   public static RaycastHit HaR, Hm2R, Ha2R, HrR, Hi1R, Ho2R, Ho3R, Hm3R, HhR, HbR, Hb1R, Ho5R;
    public static RaycastHit HmD, HiD, HrD, HeD, Hi2D;
   /// <summary>
   /// Distance from the ray origin, which lies on z = -1, to the hit point. On a miss it is
   /// Mathf.Infinity, so a miss compares as farther than any hit.
   /// </summary>
   public static float DaR, Dm2R, Da2R, DrR, Di1R, Do2R, Do3R, Dm3R, DhR, DbR, Db1R, Do5R;
    public static float DmD, DiD, DrD, DeD, Di2D;
    /// <summary>
    /// Seeds the origin from the starting position. Update rebuilds the origin before every cast.
    /// </summary>
    void Start()
    {
        v = transform.position;
    }

    /// <summary>
    /// The static fields are written during this Update, so a script that reads them earlier in the
    /// same frame sees the previous frame's results.
    /// </summary>
    void Update()
    {
        // The origin always ends up on the plane z = -1. A position of (2, 3, 0) casts from (2, 3,
        // -1), while (2, 3, -1) is used as it is.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        // The name checks are separate ifs rather than else-if, and each compares the exact,
        // case-sensitive string. A name that matches no block casts nothing.
        if (gameObject.name == "a")
        {
            RaycastHit ha;
            // No maximum distance is passed, so the ray is unbounded and the out value holds the
            // nearest hit along +x.
            if (Physics.Raycast(v, Vector3.right, out ha))
            {
                HaR = ha;
                DaR = ha.distance;
                // DrawRay draws from v to v plus the direction, so the editor line is always one
                // unit long, whatever the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            // The Transform is stored outside the hit check, so it is refreshed even on a miss.
            MaR = transform;
        }
        if (gameObject.name == "m2")
        {
            RaycastHit hm2;
            if (Physics.Raycast(v, Vector3.right, out hm2))
            {
                Hm2R = hm2;
                Dm2R = hm2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dm2R = Mathf.Infinity;
            }
            Mm2R = transform;
        }
        if (gameObject.name == "a2")
        {
            RaycastHit ha2;
            if (Physics.Raycast(v, Vector3.right, out ha2))
            {
                Ha2R = ha2;
                Da2R = ha2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da2R = Mathf.Infinity;
            }
            Ma2R = transform;
        }
        // The name "r" also matches the downward block further on, so an object with this name
        // casts both ways and fills both DrR and DrD.
        if (gameObject.name == "r")
        {
            RaycastHit hr;
            if (Physics.Raycast(v, Vector3.right, out hr))
            {
                HrR = hr;
                DrR = hr.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }
            MrR = transform;
        }
        if (gameObject.name == "i1")
        {
            RaycastHit hi1;
            if (Physics.Raycast(v, Vector3.right, out hi1))
            {
                Hi1R = hi1;
                Di1R = hi1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Di1R = Mathf.Infinity;
            }
            Mi1R = transform;
        }
        if (gameObject.name == "o2")
        {
            RaycastHit ho2;
            if (Physics.Raycast(v, Vector3.right, out ho2))
            {
                Ho2R = ho2;
                Do2R = ho2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do2R = Mathf.Infinity;
            }
            Mo2R = transform;
        }
        if (gameObject.name == "o3")
        {
            RaycastHit ho3;
            if (Physics.Raycast(v, Vector3.right, out ho3))
            {
                Ho3R = ho3;
                Do3R = ho3.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do3R = Mathf.Infinity;
            }
            Mo3R = transform;
        }
        if (gameObject.name == "m3")
        {
            RaycastHit hm3;
            if (Physics.Raycast(v, Vector3.right, out hm3))
            {
                Hm3R = hm3;
                Dm3R = hm3.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dm3R = Mathf.Infinity;
            }
            Mm3R = transform;
        }
        if (gameObject.name == "h")
        {
            RaycastHit hh;
            if (Physics.Raycast(v, Vector3.right, out hh))
            {
                HhR = hh;
                DhR = hh.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DhR = Mathf.Infinity;
            }
            MhR = transform;
        }
        if (gameObject.name == "b")
        {
            RaycastHit hb;
            if (Physics.Raycast(v, Vector3.right, out hb))
            {
                HbR = hb;
                DbR = hb.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DbR = Mathf.Infinity;
            }
            MbR = transform;
        }
        if (gameObject.name == "b1")
        {
            RaycastHit hb1;
            if (Physics.Raycast(v, Vector3.right, out hb1))
            {
                Hb1R = hb1;
                Db1R = hb1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Db1R = Mathf.Infinity;
            }
            Mb1R = transform;
        }
        if (gameObject.name == "o5")
        {
            RaycastHit ho5;
            if (Physics.Raycast(v, Vector3.right, out ho5))
            {
                Ho5R = ho5;
                Do5R = ho5.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do5R = Mathf.Infinity;
            }
            Mo5R = transform;
        }
        // From here on, the casts go along world -y and fill the fields ending in D, keyed by the
        // second set of names.
        if (gameObject.name == "m")
        {
            RaycastHit hm;
            if (Physics.Raycast(v, Vector3.down, out hm))
            {
                HmD = hm;
                DmD = hm.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DmD = Mathf.Infinity;
            }
            MmD = transform;
        }
        if (gameObject.name == "i")
        {
            RaycastHit hi;
            if (Physics.Raycast(v, Vector3.down, out hi))
            {
                HiD = hi;
                DiD = hi.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        // This second "r" check uses the same origin v as the rightward cast, so both rays start
        // from the same point in the same frame.
        if (gameObject.name == "r")
        {
            RaycastHit hr;
            if (Physics.Raycast(v, Vector3.down, out hr))
            {
                HrD = hr;
                DrD = hr.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DrD = Mathf.Infinity;
            }
            MrD = transform;
        }
        if (gameObject.name == "e")
        {
            RaycastHit he;
            if (Physics.Raycast(v, Vector3.down, out he))
            {
                HeD = he;
                DeD = he.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            MeD = transform;
        }
        if (gameObject.name == "i2")
        {
            RaycastHit hi2;
            if (Physics.Raycast(v, Vector3.down, out hi2))
            {
                Hi2D = hi2;
                Di2D = hi2.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di2D = Mathf.Infinity;
            }
            Mi2D = transform;
        }
    }
}

/*
 * Each frame, casts one ray from the attached object and publishes the result to static fields
 * that other code can read without a reference to the object. The ray origin is the object's x and
 * y with z forced to -1. The object's name picks one slot and the direction: a, t, s, t2, m1 and
 * t3 cast right; p1, t1, o2, a2 and m cast down. Every slot has a hit, a distance and a transform
 * field. Objects sharing a name write to the same slot, so whichever updates last that frame wins.
 */
using Parse;
using UnityEngine;

public class ForJoin98 : MonoBehaviour
{

/// <summary>
/// Each slot holds the last object with that name to run Update; an object whose name matches no
/// slot is never stored.
/// </summary>
public static Transform MaR, MtR, MsR, Mt2R, Mm1R, Mt3R, Mp1D, Mt1D, Mo2D, Ma2D, MmD;
    /// <summary>
    /// Ray origin, rebuilt at the start of every Update before any cast, so the value set in Start
    /// is never used for a ray.
    /// </summary>
    Vector3 v;
/// <summary>
/// A miss does not clear these, so a stored hit can be from an earlier frame; check the matching
/// distance for infinity before reading one.
/// </summary>
public static RaycastHit HaR, HtR, HsR, Ht2R, Hm1R, Ht3R, Hp1D, Ht1D, Ho2D, Ha2D, HmD;
    /// <summary>
    /// Distances are written in the hit branch and set to infinity on a miss.
    /// </summary>
    public static float DaR, DtR, DsR, Dt2R, Dm1R, Dt3R, Dp1D, Dt1D, Do2D, Da2D, DmD;



    void Start()
    {

         v = transform.position;
    }
    void Update()
    {
        
        // Both branches end with z = -1, so the rays run in the plane z = -1 whatever depth the
        // object sits at; for example, a position of (3, 2, 0) gives an origin of (3, 2, -1).
        if (transform.position.z == -1)
        {
          
                v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }


        // Name tests are exact, case-sensitive string comparisons, and the names are all
        // different, so at most one block runs per frame.
        if (transform.name == "a")
        {   RaycastHit hit;
            // No maximum distance or layer mask is passed, so the ray has unlimited length and
            // uses the default raycast layers.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {HaR = hit; DaR = hit.distance;
                // The direction is not scaled by the hit distance, so the debug line is one unit
                // long and does not reach the hit point.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            // The transform is stored even on a miss, so a set transform slot does not mean its hit
            // is current.
            MaR = transform;
        }
        if (transform.name == "t")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            { HtR = hit; DtR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = transform;
        }
        if (transform.name == "s")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {HsR = hit; DsR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                DsR = Mathf.Infinity;
            }
            MsR = transform;
        }
        if (transform.name == "t2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {Ht2R = hit; Dt2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);

            }
            else
            {
                Dt2R = Mathf.Infinity;
            }
            Mt2R = transform;
        }

        if (transform.name == "m1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {Hm1R = hit; Dm1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
                

            }
            else
            {
                Dm1R = Mathf.Infinity;
            }
            Mm1R = transform;
        }

        if (transform.name == "t3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {Ht3R = hit; Dt3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
              

            }
            else
            {
                Dt3R = Mathf.Infinity;
            }
            Mt3R = transform;
        }

        // From here on, the blocks cast downward and fill the D slots instead of the R slots.
        if (transform.name == "p1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {Hp1D = hit; Dp1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            

            }
            else
            {
                Dp1D = Mathf.Infinity;
            }
            Mp1D = transform;
        }
  
        if (transform.name == "t1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {Ht1D = hit; Dt1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);


            }
            else
            {
                Dt1D = Mathf.Infinity;
            }
            Mt1D = transform;
        }

        if (transform.name == "o2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {Ho2D = hit; Do2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
               

            }
            else
            {
                Do2D = Mathf.Infinity;
            }
            Mo2D = transform;
        }

        if (transform.name == "a2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {Ha2D = hit; Da2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                

            }
            else
            {
                Da2D = Mathf.Infinity;
            }
            Ma2D = transform;
        }

        if (transform.name == "m")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {HmD = hit; DmD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
                

            }
            else
            {
                DmD = Mathf.Infinity;
            }
            // As in the other blocks, this is set on both hit and miss.
            MmD = transform;
        }
    }
}

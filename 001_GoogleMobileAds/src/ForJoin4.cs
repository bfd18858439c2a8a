/*
 * Each frame, every object carrying this component casts a ray from its own position, with z
 * forced to -1, and publishes the result in static fields chosen by the object's name. Objects
 * named p, i1, c2, r2, a1 or c4 cast along +x and fill the fields ending in R. Objects named r,
 * p1, c3 or r3 cast downward and fill those ending in D. Any other name only updates the origin.
 * Because the fields are static, if two objects share a name, whichever Update runs later in the
 * frame wins.
 */
using UnityEngine;

public class ForJoin4 : MonoBehaviour
{
   

    /// <summary>
    /// Each transform is null until an object with the matching name has run Update, and is then
    /// reassigned every frame, whether or not its ray hit.
    /// </summary>
    public static Transform MpR, Mi1R, Mc2R, Mr2R, Ma1R, Mc4R, MrD, Mp1D, Mc3D, Mr3D;
    /// <summary>
    /// Ray origin, rebuilt every Update before any cast.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// A hit field keeps the default struct value until that name's first hit, then keeps the
    /// latest hit.
    /// </summary>
    public static RaycastHit HpR, Hi1R, Hc2R, Hr2R, Ha1R, Hc4R, HrD, Hp1D, Hc3D, Hr3D;
    /// <summary>
    /// Static floats start at 0, so before the matching object's first Update a reader sees
    /// distance 0, not Infinity.
    /// </summary>
    public static float DpR, Di1R, Dc2R, Dr2R, Da1R, Dc4R, DrD, Dp1D, Dc3D, Dr3D;
     
    void Start()
    {
        // Update recomputes v before casting, so this only gives v a value before the first frame.
        v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
    }
    void Update()
    {
        // The float test is exact, but both branches give z = -1: position (3, 2, 0.5) yields
        // origin (3, 2, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }

        // String.Equals is case-sensitive and matches whole names, so "p" does not match "p1", and
        // at most one branch runs per object.
        if (transform.name.Equals ("p"))
        {
            RaycastHit hit;
            // On a miss the previous hit stays in the static fields and the distance becomes
            // infinite, so readers see no stale distance from an earlier frame.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HpR = hit;
                DpR = hit.distance;
                // Unit direction, so the Scene view shows a one-unit line, not the hit distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
               
                
            }
            else
            {
                DpR = Mathf.Infinity;
            }

            
            MpR = transform;



        }
        if (transform.name.Equals("i1"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hi1R = hit;
                Di1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);



            }
            else
            {
                Di1R = Mathf.Infinity;
            }

            
            Mi1R = transform;



        }
        if (transform.name.Equals("c2"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc2R = hit;
                Dc2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);



            }
            else
            {
                Dc2R = Mathf.Infinity;
            }

            Mc2R = transform;
            


        }
        if (transform.name.Equals("r2"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hr2R = hit;
                Dr2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);



            }
            else
            {
                Dr2R = Mathf.Infinity;
            }

            Mr2R = transform;
           


        }
        if (transform.name.Equals("a1"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ha1R = hit;
                Da1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);



            }
            else
            {
                Da1R = Mathf.Infinity;
            }

            
            Ma1R = transform;



        }
        if (transform.name.Equals("c4"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc4R = hit;
                Dc4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);



            }
            else
            {
                Dc4R = Mathf.Infinity;
            }

            Mc4R= transform;



        }
        if (transform.name.Equals("r"))
        {
            RaycastHit hit;
            // From here on the rays point down (-y) and fill the D fields.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HrD = hit;
                DrD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);

            }
            else
            {
                DrD = Mathf.Infinity;
            }

           
            MrD = transform;



        }
        if (transform.name.Equals("p1"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hp1D = hit;
                Dp1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
               
            }
            else
            {
                Dp1D = Mathf.Infinity;
            }

            
            Mp1D = transform;
           

        }
        if (transform.name.Equals("c3"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hc3D = hit;
                Dc3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
               
                
            }
            else
            {
                Dc3D = Mathf.Infinity;
            }

           
            Mc3D = transform;
           


        }
        if (transform.name.Equals("r3"))
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hr3D = hit;
                Dr3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
               
                
            }
            else
            {
                Dr3D = Mathf.Infinity;
            }

            // Assigned after the cast, so the stored transform is this frame's caster even on a
            // miss.
            Mr3D = transform;
            


        }
        

    }
    


}

/*
 * Each frame, an object with this component casts a ray from its own x and y at depth -1, either
 * rightward or downward depending on its GameObject name, and writes the result into static fields
 * shared by all instances. Objects named a, i, t, n1, t2, u, b, h and e3 cast right into the R
 * fields, while a, a1, e, r2, o and c1 cast down into the D fields, so a casts both ways. For each
 * name, the hit, its distance and the caster's Transform go into one matching trio of public
 * fields. Because the fields are static, two live objects with the same name overwrite each other,
 * and whichever Update runs last in the frame wins.
 */
using UnityEngine;


public class ForJoin140 : MonoBehaviour
{
    /// <summary>
    /// Transforms of the rightward-casting objects, one per name. Each is reassigned every frame
    /// its object updates, whether or not the ray hit, and stays null until that object's first
    /// Update.
    /// </summary>
    public static Transform MaR;
    public static Transform MiR;
    public static Transform MtR;
    public static Transform Mn1R;
    public static Transform Mt2R;
    public static Transform MhR;
    public static Transform Me3R;
    public static Transform MuR;
    public static Transform MbR;
    
    /// <summary>
    /// These fields do the same job for the downward casts. MaD and MaR end up holding the same
    /// Transform, because the single object named a fills both.
    /// </summary>
    public static Transform MaD;
    public static Transform Ma1D;
    public static Transform MeD;
    public static Transform Mr2D;
    public static Transform MoD;
    public static Transform Mc1D;
    
    /// <summary>
    /// This is the ray origin for every cast in one frame, and it is rebuilt from the current
    /// position before any cast uses it.
    /// </summary>
    private Vector3 v = default(Vector3);
    
    /// <summary>
    /// These hold the last successful hit for each name and direction. Unlike the distances, they
    /// are written only on a hit, so after a miss they still describe an older collider. Check the
    /// matching D field to tell whether a hit is current.
    /// </summary>
    public static RaycastHit HaR;
    public static RaycastHit HiR;
    public static RaycastHit HtR;
    public static RaycastHit Hn1R;
    public static RaycastHit Ht2R;
    public static RaycastHit HhR;
    public static RaycastHit He3R;
    public static RaycastHit HuR;
    public static RaycastHit HbR;
    
    public static RaycastHit HaD;
    public static RaycastHit Ha1D;
    public static RaycastHit HeD;
    public static RaycastHit Hr2D;
    public static RaycastHit HoD;
    public static RaycastHit Hc1D;
    /// <summary>
    /// A distance stays 0 until the tile first casts, and becomes infinite on a miss.
    /// </summary>
    public static float DaR;
    public static float DiR;
    public static float DtR;
    public static float Dn1R;
    public static float Dt2R;
    public static float DhR;
    public static float De3R;
    public static float DuR;
    public static float DbR;

    /// <summary>
    /// Downward distances follow the same rule as the rightward ones: 0 before the first cast, the
    /// hit distance on a hit, and infinity on a miss.
    /// </summary>
    public static float DaD;
    public static float Da1D;
    public static float DeD;
    public static float Dr2D;
    public static float DoD;
    public static float Dc1D;


    void Start()
    {
        // This seeds v from the starting position. Update replaces it before any raycast reads it.
        v = this.transform.position;
    }
   
    void Update()
    {
        // Both branches produce the same origin: the object's x and y with z pinned at -1. For
        // example, a position of (3, 2, 0) gives (3, 2, -1), and (3, 2, -1) is kept as it is.
        // Every ray therefore starts on the same z plane, whatever the object's own depth.
        if (this.transform.position.z == -1f)
        {
            v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
        }else{
            v = new Vector3(this.transform.position.x, this.transform.position.y, -1f);
        }
        
        // The name checks are separate ifs rather than else-ifs, so one object can match several
        // blocks. The name a does, matching here and again in the downward section below.
        if (transform.name == "a")
        {
            RaycastHit hit1;
            // When nothing is hit, HaR keeps its value from the last frame that hit and DaR becomes
            // infinite, so no stale distance survives after the piece moves into open space.
            if (Physics.Raycast(v, Vector3.right, out hit1))
            {
                //last hit declaration
                HaR = hit1;
                DaR = hit1.distance;
                // DrawRay is given a unit direction, so the debug line is one unit long rather
                // than reaching the hit point. It shows only as a debug line and does nothing in a
                // built player.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            
            // This is set after the cast whatever the outcome, so a non-null MaR only means the
            // object has run Update at least once.
            MaR = transform;
        }
        
        if (transform.name == "i")
        {
            RaycastHit hit1;
            // With no maximum distance the ray is unbounded and uses the default layer mask. A
            // collider that already encloses the origin is not reported.
            if (Physics.Raycast(v, Vector3.right, out hit1))
            {
                //last hit declaration
                HiR = hit1;
                DiR = hit1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DiR = Mathf.Infinity;
            }
            
            MiR = transform;
        }
        
        if (transform.name == "t")
        {
            RaycastHit hit1;
            if (Physics.Raycast(v, Vector3.right, out hit1))
            {
                //last hit declaration
                HtR = hit1;
                DtR = hit1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            
            MtR = transform;
        }
        
        if (transform.name == "n1")
        {
            RaycastHit hit2;
            if (Physics.Raycast(v, Vector3.right, out hit2))
            {
                //last hit declaration
                Hn1R = hit2;
                Dn1R = hit2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn1R = Mathf.Infinity;
            }
           
            Mn1R = transform;
        }
        
        if (transform.name == "t2")
        {
            RaycastHit hit3;
            if (Physics.Raycast(v, Vector3.right, out hit3))
            {
                //last hit declaration
                Ht2R = hit3;
                Dt2R = hit3.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt2R = Mathf.Infinity;
            }
           
            Mt2R = transform;
        }
        
        if (transform.name == "u")
        {
            RaycastHit hit1;
            if (Physics.Raycast(v, Vector3.right, out hit1))
            {
                //last hit declaration
                HuR = hit1;
                DuR = hit1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            
            MuR = transform;
        }    
        
        if (transform.name == "b")
        {
            RaycastHit hit1;
            if (Physics.Raycast(v, Vector3.right, out hit1))
            {
                //last hit declaration
                HbR = hit1;
                DbR = hit1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DbR = Mathf.Infinity;
            }
            
            MbR = transform;
        }
        
        if (transform.name == "h")
        {
            RaycastHit hit4;
            if (Physics.Raycast(v, Vector3.right, out hit4))
            {
                //last hit declaration
                HhR = hit4;
                DhR = hit4.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DhR = Mathf.Infinity;
            }
           
            MhR = transform;
        }
        
        if (transform.name == "e3")
        {
            RaycastHit hit5;
            if (Physics.Raycast(v, Vector3.right, out hit5))
            {
                //last hit declaration
                He3R = hit5;
                De3R = hit5.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De3R = Mathf.Infinity;
            }
           
            Me3R = transform;
        }
        
        // This is the second block for a, in which the same object casts downward into the D
        // fields after its rightward cast earlier in this frame.
        if (transform.name == "a")
        {
            RaycastHit hit1;
            // Vector3.down is world-space negative y, so rotating the object does not change the
            // cast direction. The same holds for Vector3.right above.
            if (Physics.Raycast(v, Vector3.down, out hit1))
            {
                //last hit declaration
                HaD = hit1;
                DaD = hit1.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DaD = Mathf.Infinity;
            }
            
            MaD = transform;
        }
        
        if (transform.name == "a1")
        {
            RaycastHit hit1;
            if (Physics.Raycast(v, Vector3.down, out hit1))
            {
                //last hit declaration
                Ha1D = hit1;
                Da1D = hit1.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da1D = Mathf.Infinity;
            }
            
            Ma1D = transform;
        }
        
        if (transform.name == "e")
        {
            RaycastHit hit1;
            if (Physics.Raycast(v, Vector3.down, out hit1))
            {
                //last hit declaration
                HeD = hit1;
                DeD = hit1.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DeD = Mathf.Infinity;
            }
            
            MeD = transform;
        }
        
        if (transform.name == "r2")
        {
            RaycastHit hit2;
            if (Physics.Raycast(v, Vector3.down, out hit2))
            {
                //last hit declaration
                Hr2D = hit2;
                Dr2D = hit2.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dr2D = Mathf.Infinity;
            }
            
            Mr2D = transform;
        }
        
         if (transform.name == "o")
        {
            RaycastHit hit3;
            if (Physics.Raycast(v, Vector3.down, out hit3))
            {
                //last hit declaration
                HoD = hit3;
                DoD = hit3.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DoD = Mathf.Infinity;
            }
            
            MoD = transform;
        }
        
        // c1 is the last check. An object whose name matches none of the blocks casts nothing and
        // leaves every static field untouched.
        if (transform.name == "c1")
        {
            RaycastHit hit4;
            if (Physics.Raycast(v, Vector3.down, out hit4))
            {
                //last hit declaration
                Hc1D = hit4;
                Dc1D = hit4.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc1D = Mathf.Infinity;
            }
           
            Mc1D = transform;
        }
        
    }
}

/*
 * Each frame, every object running this script that has one of the expected names casts a ray from
 * its position and writes the result into static fields, so other code can read them without a
 * reference to the object. The name picks the fields: seven names cast along +x into the fields
 * ending in R, eight cast along -y into those ending in D, and "a" does both. Each set holds the
 * last hit, the hit distance (infinity on a miss) and the casting transform. The fields are keyed
 * only by name, so two objects with the same name share one set, and whichever Update runs later
 * in a frame wins.
 */
using UnityEngine;

public class ForJoin12 : MonoBehaviour {

    /// <summary>
    /// Transforms of the objects that cast rightward, set every frame even when the ray misses, so
    /// a reader can find who cast a given distance.
    /// </summary>
    public  static Transform MaR;   
    public  static Transform MsR;   
    public  static Transform Me1R;   
    public  static Transform Me2R;   
    public  static Transform MrR;   
    public  static Transform MvR;   
    public  static Transform Mb1R;   

    /// <summary>
    /// Transforms of the objects that cast downward; "a" appears in both groups because its two
    /// checks in Update are separate ifs rather than else-ifs.
    /// </summary>
    public  static Transform MyD;
    public  static Transform MaD;
    public  static Transform Mw1D;
    public  static Transform Mt2D;
    public  static Transform MbD;
    public  static Transform Ms2D;
    public  static Transform MnD;
    public  static Transform Mi1D;


    /// <summary>
    /// Ray origin for this instance, rebuilt at the top of every Update before any cast, so the
    /// value set in Start is never used for a ray.
    /// </summary>
    Vector3 v; 

    /// <summary>
    /// A hit keeps its last value when a later ray misses, so after a tile moves away these can
    /// still describe an old neighbour; the distances tell whether it is current.
    /// </summary>
    public  static RaycastHit HaR;
    public  static RaycastHit HsR;
    public  static RaycastHit He1R;
    public  static RaycastHit He2R;
    public  static RaycastHit HrR;
    public  static RaycastHit HvR;
    public  static RaycastHit Hb1R;

    /// <summary>
    /// Downward hits, kept under the same rule as the rightward ones: only a successful cast
    /// overwrites them.
    /// </summary>
    public  static RaycastHit HyD;
    public  static RaycastHit HaD;
    public  static RaycastHit Hw1D;
    public  static RaycastHit Ht2D;
    public  static RaycastHit HbD;
    public  static RaycastHit Hs2D;
    public  static RaycastHit HnD;
    public  static RaycastHit Hi1D;


    /// <summary>
    /// Distances become infinite when a later ray misses; a value of 0 can also mean that tile has
    /// not cast yet.
    /// </summary>
    public  static float DaR;
    public  static float DsR;
    public  static float De1R;
    public  static float De2R;
    public  static float DrR;
    public  static float DvR;
    public  static float Db1R;
        
    /// <summary>
    /// Downward distances; a reader can compare them to tell whether something lies directly below
    /// and how far.
    /// </summary>
    public  static float DyD;
    public  static float DaD;
    public  static float Dw1D;
    public  static float Dt2D;
    public  static float DbD;
    public  static float Ds2D;
    public  static float DnD;
    public  static float Di1D;
   
    void Start()
    {			
		v = transform.position;
	}
	
    /// <summary>
    /// Checks the name against each block in turn; an object whose name matches none of them casts
    /// nothing and leaves every static field alone.
    /// </summary>
    void Update()
    {
		

        // Both branches give an origin with z = -1, so every ray runs in that plane whatever the
        // object's depth; for example, a position of (2, 3, 0) gives an origin of (2, 3, -1). The
        // test is an exact float comparison, but the result is the same either way.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x,transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y,-1);
        }        		


        if (transform.name == "a")
        {
            RaycastHit h;	
            // No maximum distance is passed, so the ray goes on until it hits a collider; a
            // collider that already contains the origin is not reported by Physics.Raycast.
            if(Physics.Raycast(v, Vector3.right,out h))
            {
                HaR = h;
                DaR = h.distance;
            // Draws a line only one unit long in the Scene view, whatever the hit distance, and
            // only when the ray hit.
            Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                // Infinity, not 0, marks a miss, so a reader comparing against a threshold treats
                // a missing neighbour as far away.
                DaR = Mathf.Infinity;
            }
            // Written after the cast on both hit and miss, so for one object the transform and the
            // distance always come from the same frame.
            MaR = transform;
        }
					
        if (transform.name == "s")
		{
			RaycastHit h;	
            if(Physics.Raycast(v, Vector3.right,out h))
			{
                HsR = h;
                DsR = h.distance;
            Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                DsR = Mathf.Infinity;
			}
			MsR = transform;
		}
					
				
        if(transform.name == "e1")
		{			
			RaycastHit h;	
            if(Physics.Raycast(v, Vector3.right,out h))
			{
                He1R = h;
                De1R = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);                
			}
			else
			{
                De1R = Mathf.Infinity;
			}
			Me1R = transform;
		}

        if (transform.name == "e2")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                He2R = h;
                De2R = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De2R = Mathf.Infinity;
            }
            Me2R = transform;
        }

        if (transform.name == "r")
        {			
			RaycastHit h;	
            if(Physics.Raycast(v, Vector3.right,out h))
			{
                HrR = h;
                DrR = h.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
                DrR = Mathf.Infinity;
			}
			MrR = transform;
		}


        if (transform.name == "v")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                HvR = h;
                DvR = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DvR = Mathf.Infinity;
            }
            MvR = transform;
        }


        if (transform.name == "b1")
        {

            RaycastHit h;
            if (Physics.Raycast(v, Vector3.right, out h))
            {
                Hb1R = h;
                Db1R = h.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Db1R = Mathf.Infinity;
            }
            Mb1R = transform;
        }


        // The downward blocks mirror the rightward ones, with Vector3.down as the direction and
        // the fields ending in D.
        if (transform.name == "y")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                HyD = h;
                DyD = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DyD = Mathf.Infinity;
            }
            MyD = transform;
        }


        // Second block for "a": the same object also casts downward from the same origin in the
        // same frame.
        if (transform.name == "a")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                HaD = h;
                DaD = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DaD = Mathf.Infinity;
            }
            MaD = transform;
        }		

		if (transform.name == "w1") 
		{
			RaycastHit h;
            if (Physics.Raycast(v, Vector3.down,out h))			
			{
                Hw1D = h;
                Dw1D = h.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
                Dw1D = Mathf.Infinity;
			}
			Mw1D = transform;
		}
			
					

        if (transform.name == "t2")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                Ht2D = h;
                Dt2D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dt2D = Mathf.Infinity;
            }
            Mt2D = transform;
        }


        if (transform.name == "b")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                HbD = h;
                DbD = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DbD = Mathf.Infinity;
            }
            MbD = transform;
        }	
				

        if (transform.name == "s2")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                Hs2D = h;
                Ds2D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Ds2D = Mathf.Infinity;
            }
            Ms2D = transform;
        }


        if (transform.name == "n")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                HnD = h;
                DnD = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }


        if (transform.name == "i1")
        {
            RaycastHit h;
            if (Physics.Raycast(v, Vector3.down, out h))
            {
                Hi1D = h;
                Di1D = h.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di1D = Mathf.Infinity;
            }
            // This is the last check, so on a frame where two same-named objects both run, the
            // fields end up holding the values of whichever object updated later.
            Mi1D = transform;
        }

    }
}

/*
 * Each frame, every object carrying this script casts one ray from its position, with z set to -1,
 * and publishes the result in static fields shared by all instances. The object's name decides
 * which slot it writes. The names a, n1, n, y, n2, h and k1 cast to the right, and o2 and k cast
 * downward. Each slot holds the object's Transform, its last RaycastHit and the hit distance.
 * Other scripts can then compare these values. An object with any other name casts nothing.
 */
using UnityEngine; 

public class ForJoin110 : MonoBehaviour {    
	
    /// <summary>
    /// Each Transform stays null until an object with the matching name runs its first Update.
    /// After that it is reassigned every frame, whether the ray hits or misses. If two objects
    /// share a name, the one updated later in the frame wins.
    /// </summary>
    public static Transform MaR;
    public static Transform Mn1R;
    public static Transform MnR;
    public static Transform MyR;
    public static Transform Mn2R;
    public static Transform Mo2D;
    public static Transform MkD;
    public static Transform MhR;
    public static Transform Mk1R;

    /// <summary>
    /// This is the ray origin, rebuilt at the start of every Update. The value set in Start is
    /// therefore overwritten before it is ever used.
    /// </summary>
    Vector3 v;
    /// <summary>
    /// A hit is only written when the ray hits, so after a miss it keeps the last hit, or its
    /// default before any hit; the distance becomes infinite.
    /// </summary>
    public static RaycastHit HaR;
    public static RaycastHit Hn1R;
    public static RaycastHit HnR;
    public static RaycastHit HyR;
    public static RaycastHit Hn2R;
    public static RaycastHit Ho2D;
    public static RaycastHit HkD;
    public static RaycastHit HhR;
    public static RaycastHit Hk1R;

    /// <summary>
    /// Each distance is 0 until its object first updates. It then holds the hit distance, or
    /// Mathf.Infinity on a miss, so a reader cannot tell "not yet run" apart from a zero-distance
    /// hit.
    /// </summary>
    public static float DaR;
    public static float Dn1R;
    public static float DnR;
    public static float DyR;
    public static float Dn2R;
    public static float Do2D;
    public static float DkD;
    public static float DhR;
    public static float Dk1R; 

    void Start () {
		v = transform.position;		
	}

    void Update()
    {


        // Both branches give the position's x and y with z equal to -1. For example, (3, 2, 5)
        // becomes the origin (3, 2, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }




        if (transform.name.Equals("a"))
        {
            RaycastHit Ha;
            // Physics.Raycast is called without a maximum distance or layer mask, so the ray is
            // unbounded and uses the default layers. Colliders the origin starts inside are not
            // reported.
            if (Physics.Raycast(v, Vector3.right, out Ha))
            {
                HaR = Ha;
                DaR = Ha.distance;
                // Vector3.right has length 1, so the debug line is one unit long, not as long as
                // the hit distance. It is drawn only on a hit and only appears in the Scene view.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            MaR = transform;
        }


        if (transform.name.Equals("n1"))
        {
            RaycastHit Hn1;
            if (Physics.Raycast(v, Vector3.right, out Hn1))
            {
                Hn1R = Hn1;
                Dn1R = Hn1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn1R = Mathf.Infinity;
            }
            Mn1R = transform;
        }

        
        if (transform.name.Equals("n"))
        {
            RaycastHit Hn;
            if (Physics.Raycast(v, Vector3.right, out Hn))
            {
                HnR = Hn;
                DnR = Hn.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DnR = Mathf.Infinity;
            }
            MnR = transform;
        }


        if (transform.name.Equals("y"))
        {
            RaycastHit Hy;
            if (Physics.Raycast(v, Vector3.right, out Hy))
            {
                HyR = Hy;
                DyR = Hy.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DyR = Mathf.Infinity;
            }
            MyR = transform;
        }

        
        if (transform.name.Equals("n2"))
        {
            RaycastHit Hn2;
            if (Physics.Raycast(v, Vector3.right, out Hn2))
            {
                Hn2R = Hn2;
                Dn2R = Hn2.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn2R = Mathf.Infinity;
            }
            Mn2R = transform;
        }


        if (transform.name.Equals("h"))
        {
            RaycastHit Hh;
            if (Physics.Raycast(v, Vector3.right, out Hh))
            {
                HhR = Hh;
                DhR = Hh.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DhR = Mathf.Infinity;
            }
            MhR = transform;
        }

        
        if (transform.name.Equals("k1"))
        {
            RaycastHit Hk1;
            if (Physics.Raycast(v, Vector3.right, out Hk1))
            {
                Hk1R = Hk1;
                Dk1R = Hk1.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dk1R = Mathf.Infinity;
            }
            Mk1R = transform;
        }

        
        



        
        // The o2 and k objects cast along Vector3.down instead of right. Their results go to the
        // fields ending in D, while the right-casting objects fill the fields ending in R.
        if (transform.name.Equals("o2"))
        {
            RaycastHit Ho2;
            if (Physics.Raycast(v, Vector3.down, out Ho2))
            {
                Ho2D = Ho2;
                Do2D = Ho2.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do2D = Mathf.Infinity;
            }
            Mo2D = transform;
        }

        if (transform.name.Equals("k"))
        {
            RaycastHit Hk;
            if (Physics.Raycast(v, Vector3.down, out Hk))
            {
                HkD = Hk;
                DkD = Hk.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DkD = Mathf.Infinity;
            }
            MkD = transform;
        }
                
      }
}

/*
 * Each frame, every object carrying this component casts a ray from its own position and publishes
 * the result in static fields that all instances share. The object's name picks the ray: eight
 * names cast to the right, four cast downward, and "o" does both. Every ray starts at the object's
 * x and y but at depth -1. A matched name stores three things: the last hit, the hit distance
 * (infinity on a miss), and the object's transform. Any code can read these statics without a
 * reference to the object.
 */
using UnityEngine;

public class ForJoin21 : MonoBehaviour
{
	/// <summary>
	/// Transform of the object whose name matched, set every frame that object runs; the R group is
	/// set by rightward casts and the D group by downward ones.
	/// </summary>
	public static Transform MoR;
	public static Transform Mu1R;
	public static Transform MfR;
	public static Transform Mo1R;
	public static Transform Ma2R;
	public static Transform Mn2R;
	public static Transform Ma1R;
	public static Transform Ms3R;
	
	public static Transform MoD;
	public static Transform MiD;
	public static Transform MaD;
	public static Transform Mi1D;
	
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// Last successful hit for each name and direction; a miss leaves it unchanged.
	/// </summary>
	public static RaycastHit HoR;
	public static RaycastHit Hu1R;
	public static RaycastHit HfR;
	public static RaycastHit Ho1R;
	public static RaycastHit Ha2R;
	public static RaycastHit Hn2R;
	public static RaycastHit Ha1R;
	public static RaycastHit Hs3R;
	
	public static RaycastHit HoD;
	public static RaycastHit HiD;
	public static RaycastHit HaD;
	public static RaycastHit Hi1D;
	
	/// <summary>
	/// Hit distance for each name and direction, or Mathf.Infinity after a miss, so any comparison
	/// against a finite limit is false until the next hit.
	/// </summary>
	public static float DoR;
	public static float Du1R;
	public static float DfR;
	public static float Do1R;
	public static float Da2R;
	public static float Dn2R;
	public static float Da1R;
	public static float Ds3R;
	
	public static float DoD;
	public static float DiD;
	public static float DaD;
	public static float Di1D;
	
    void Start()
    {
        v = transform.position;
    }

    /// <summary>
    /// Runs once per frame per instance; since the fields are static, if two objects share a name,
    /// whichever updates later in the frame leaves its values.
    /// </summary>
    void Update()
    {
        // Both branches give z = -1: a position (2, 3, 0) yields v = (2, 3, -1), and (2, 3, -1) is
        // kept as is.
        if (transform.position.z == -1.0f)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1f);
        }

        // Names are compared exactly and case-sensitively; an object whose name matches none of
        // the twelve casts no ray and writes nothing.
        if (transform.name == "o")   //R
        {
            RaycastHit hit;
            // On a miss the previous hit stays as it was and the distance becomes infinite, so a
            // tile that has moved away no longer reports its last neighbour as adjacent.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HoR = hit;
                DoR = hit.distance;
                // Draws a line one unit long in the Scene view, not the length of the hit
                // distance.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            // Set whether the cast hit or missed.
            MoR = transform;
        }
        if (transform.name == "u1")   //R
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
        if (transform.name == "f")   //R
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HfR = hit;
                DfR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DfR = Mathf.Infinity;
            }
            MfR = transform;
        }
        if (transform.name == "o1")   //R
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho1R = hit;
                Do1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do1R = Mathf.Infinity;
            }
            Mo1R = transform;
        }
        if (transform.name == "a2")   //R
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ha2R = hit;
                Da2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da2R = Mathf.Infinity;
            }
            Ma2R = transform;
        }
        if (transform.name == "n2")   //R
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hn2R = hit;
                Dn2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dn2R = Mathf.Infinity;
            }
            Mn2R = transform;
        }
        if (transform.name == "a1")   //R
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
        if (transform.name == "s3")   //R
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hs3R = hit;
                Ds3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Ds3R = Mathf.Infinity;
            }
            Ms3R = transform;
        }

        // The "o" object also reaches this block in the same Update, so it fills both its
        // rightward and its downward fields every frame.
        if (transform.name == "o")   //D
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HoD = hit;
                DoD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DoD = Mathf.Infinity;
            }
            MoD = transform;
        }
        // Downward casts, like the rightward ones, have no length limit and report the first
        // collider below the origin.
        if (transform.name == "i")   //D
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HiD = hit;
                DiD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DiD = Mathf.Infinity;
            }
            MiD = transform;
        }
        if (transform.name == "a")   //D
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HaD = hit;
                DaD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DaD = Mathf.Infinity;
            }
            MaD = transform;
        }
        if (transform.name == "i1")   //D
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hi1D = hit;
                Di1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di1D = Mathf.Infinity;
            }
            // Set whether the cast hit or missed, matching the other blocks.
            Mi1D = transform;
        }
    }
}

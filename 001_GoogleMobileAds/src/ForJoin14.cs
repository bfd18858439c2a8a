/*
 * Each object carrying this script casts a ray every frame from its own position, moved onto the
 * plane z = -1. The ray points right or down depending on the object's name. It stores the hit,
 * the hit distance and its own transform in static fields shared by every instance, so other
 * scripts can compare a distance with a threshold to tell whether two named objects touch. The
 * statics hold no per-instance state, so each name should belong to one object; if two objects
 * share a name, whichever updates last in a frame overwrites the values.
 */
using UnityEngine;

public class ForJoin14 : MonoBehaviour{

	/// <summary>
	/// Transform of the object that last ran the rightward check for the name these fields encode;
	/// it is set every frame, whether the ray hits or misses.
	/// </summary>
	public static Transform MrR;
    public static Transform MoR;
    public static Transform Mi1R;
    public static Transform Mu1R;
    public static Transform Mu2R;
    public static Transform Mi2R;
    public static Transform Mi4R;
    public static Transform Mi3R;
    public static Transform MgR;
    
    /// <summary>
    /// Same as the rightward group, but filled by the downward checks.
    /// </summary>
    public static Transform MfD;
    public static Transform Mp2D;
    public static Transform MmD;
    public static Transform Mh1D;
    public static Transform Ma1D;
    public static Transform Mm1D;
    public static Transform Mi2D;
    public static Transform Me1D;
    
    
    
	/// <summary>
	/// Ray origin, rebuilt in each Update from the current position.
	/// </summary>
	Vector3 v;

    /// <summary>
    /// Last hit of each rightward ray; it keeps the value from an earlier frame when the current
    /// ray misses.
    /// </summary>
    public static RaycastHit HrR;
    public static RaycastHit HoR;
    public static RaycastHit Hi1R;
    public static RaycastHit Hu1R;
    public static RaycastHit Hu2R;
    public static RaycastHit Hi2R;
    public static RaycastHit Hi4R;
    public static RaycastHit Hi3R;
    public static RaycastHit HgR;

    /// <summary>
    /// Downward counterparts; a miss also leaves these unchanged.
    /// </summary>
    public static RaycastHit HfD;
    public static RaycastHit Hp2D;
    public static RaycastHit HmD;
    public static RaycastHit Hh1D;
    public static RaycastHit Ha1D;
    public static RaycastHit Hm1D;
    public static RaycastHit Hi2D;
    public static RaycastHit He1D;


    /// <summary>
    /// Hit distance in world units from the ray origin, or Mathf.Infinity after a miss; it reads 0
    /// until the matching object's first Update runs.
    /// </summary>
    public static float DrR ;
    public static float DoR;
    public static float Di1R;
    public static float Du1R;
    public static float Du2R;
    public static float Di2R;
    public static float Di4R;
    public static float Di3R;
    public static float DgR;
    
    public static float DfD;
    public static float Dp2D;
    public static float DmD;
    public static float Dh1D;
    public static float Da1D;
    public static float Dm1D;
    public static float Di2D;
    public static float De1D;



    void Start () 
    {
		v = transform.position;
        
	}
	
	void Update () 
    {
		// Both branches yield (x, y, -1): a position of (2, 3, 0) gives an origin of (2, 3, -1),
		// so every ray starts on the same plane whatever the object's depth.
		if (transform.position.z == -1)
		{v = new Vector3(transform.position.x, transform.position.y, transform.position.z);}
		else
		{v = new Vector3(transform.position.x, transform.position.y, -1);}


		// The rightward checks leave the last hit in place when the ray misses and set the distance
		// to infinity, so a moved tile no longer reports its old neighbour as adjacent.
		if (transform.name == "r")
		{RaycastHit hitR;if (Physics.Raycast(v, Vector3.right, out hitR)){ HrR = hitR;DrR = hitR.distance;Debug.DrawRay(v, Vector3.right, Color.red);}else{ DrR = Mathf.Infinity;} MrR = transform;}

        // Each block below repeats the r pattern for another name. The ray has no length limit and
        // reports the nearest collider hit, and the red debug line is one unit long and drawn only
        // on a hit, so it shows direction, not reach.
        if (transform.name == "o")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { HoR = hitR; DoR = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DoR = Mathf.Infinity; } MoR = transform; }

        if (transform.name == "i1")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { Hi1R = hitR; Di1R = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Di1R = Mathf.Infinity; } Mi1R = transform; }

        if (transform.name == "u1")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { Hu1R = hitR; Du1R = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Du1R = Mathf.Infinity; } Mu1R = transform; }

        if (transform.name == "u2")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { Hu2R = hitR; Du2R = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Du2R = Mathf.Infinity; } Mu2R = transform; }

        if (transform.name == "i2")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { Hi2R = hitR; Di2R = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Di2R = Mathf.Infinity; } Mi2R = transform; }

        if (transform.name == "i4")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { Hi4R = hitR; Di4R = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Di4R = Mathf.Infinity; } Mi4R = transform; }

        if (transform.name == "i3")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { Hi3R = hitR; Di3R = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { Di3R = Mathf.Infinity; } Mi3R = transform; }

        if (transform.name == "g")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.right, out hitR)) { HgR = hitR; DgR = hitR.distance; Debug.DrawRay(v, Vector3.right, Color.red); } else { DgR = Mathf.Infinity; } MgR = transform; }


        
        // From here the rays point down (negative y) and fill the D fields; names such as f, p2
        // and m are checked only downward.
        if (transform.name == "f")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { HfD = hitR; DfD = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DfD = Mathf.Infinity; } MfD = transform; }

        if (transform.name == "p2")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { Hp2D = hitR; Dp2D = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dp2D = Mathf.Infinity; } Mp2D = transform; }

        if (transform.name == "m")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { HmD = hitR; DmD = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { DmD = Mathf.Infinity; } MmD = transform; }

        if (transform.name == "h1")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { Hh1D = hitR; Dh1D = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dh1D = Mathf.Infinity; } Mh1D = transform; }

        if (transform.name == "a1")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { Ha1D = hitR; Da1D = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Da1D = Mathf.Infinity; } Ma1D = transform; }

        if (transform.name == "m1")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { Hm1D = hitR; Dm1D = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Dm1D = Mathf.Infinity; } Mm1D = transform; }

        // An object named i2 matches both this block and the rightward i2 block, so it casts two
        // rays per frame and fills both the R and the D fields for i2.
        if (transform.name == "i2")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { Hi2D = hitR; Di2D = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { Di2D = Mathf.Infinity; } Mi2D = transform; }

        // Readers in other scripts see these values from this frame or the previous one, depending
        // on Unity's execution order between scripts.
        if (transform.name == "e1")
        { RaycastHit hitR; if (Physics.Raycast(v, Vector3.down, out hitR)) { He1D = hitR; De1D = hitR.distance; Debug.DrawRay(v, Vector3.down, Color.red); } else { De1D = Mathf.Infinity; } Me1D = transform; }
    }
        

}

/*
 * Each frame, a game object carrying this component casts one ray from its x and y position at
 * depth z = -1 and publishes the result in static fields shared by every instance. Nine names cast
 * to the right and ten other names cast straight down. Each name has a slot of three fields: the
 * Transform that cast, the last RaycastHit and the hit distance. The fields are public and static,
 * so other code can read a slot without a reference to the caster. All instances write the same
 * statics, and Unity does not fix the order of Update calls between objects, so a reader in the
 * same frame may see this frame's value or the previous one.
 */
using UnityEngine;

public class ForJoin25 : MonoBehaviour
{
    /// <summary>
    /// Each field holds the Transform of the object that last cast under that name. It is set on
    /// every Update of that object, hit or miss, and stays null until such an object has run Update
    /// once. If two objects share a name, whichever updates later in a frame overwrites the slot.
    /// The first nine slots belong to rightward casts and the last ten to downward casts.
    /// </summary>
    public static Transform MtR;
    public static Transform MeR;
    public static Transform MmR;
    public static Transform Mm2R;
    public static Transform Mt1R;
    public static Transform MnR;
    public static Transform Ma1R;
    public static Transform MbR;
    public static Transform Ma2R;
    public static Transform MrD;
    public static Transform MpD;
    public static Transform McD;
    public static Transform MsD;
    public static Transform Mo1D;
    public static Transform Me2D;
    public static Transform Mt2D;
    public static Transform MuD;
    public static Transform Mu1D;
    public static Transform Mn1D;

    /// <summary>
    /// Ray origin, rebuilt at the start of every Update from the current position with z forced to
    /// -1, so every cast runs in one plane whatever depth the object sits at.
    /// </summary>
    Vector3 v;

	/// <summary>
	/// Hit fields keep the last successful hit. When a raycast misses, the previous hit is left in
	/// place, so it can describe a neighbour that is no longer there; its distance is then
	/// infinite.
	/// </summary>
	public static RaycastHit HtR;
    public static RaycastHit HeR;
    public static RaycastHit HmR;
    public static RaycastHit Hm2R;
    public static RaycastHit Ht1R;
    public static RaycastHit HnR;
    public static RaycastHit Ha1R;
    public static RaycastHit HbR;
    public static RaycastHit Ha2R;
    public static RaycastHit HrD;
    public static RaycastHit HpD;
    public static RaycastHit HcD;
    public static RaycastHit HsD;
    public static RaycastHit Ho1D;
    public static RaycastHit He2D;
    public static RaycastHit Ht2D;
    public static RaycastHit HuD;
    public static RaycastHit Hu1D;
    public static RaycastHit Hn1D;

    /// <summary>
    /// Distances are in world units from the ray origin at z = -1, and infinite after a miss. Until
    /// the first cast they stay at the default of 0.
    /// </summary>
    public static float DtR;
    public static float DeR;
    public static float DmR;
    public static float Dm2R;
    public static float Dt1R;
    public static float DnR;
    public static float Da1R;
    public static float DbR;
    public static float Da2R;
    public static float DrD;
    public static float DpD;
    public static float DcD;
    public static float DsD;
    public static float Do1D;
    public static float De2D;
    public static float Dt2D;
    public static float DuD;
    public static float Du1D;
    public static float Dn1D;

    // Use this for initialization
    void Start ()
	{
        // Update overwrites v before any cast, so this value only matters before the first frame.
        v = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{

	    // Both branches give (x, y, -1): when z already equals -1 the copied position has that z,
	    // and otherwise z is replaced. For example, an object at (2, 3, 0.5) casts from (2, 3,
	    // -1). The test is an exact float comparison, so a z of -1.0001 takes the else branch,
	    // with the same result.
	    if (transform.position.z == -1)
	    {
	        v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	    }

	    else
	    {
	        v = new Vector3(transform.position.x, transform.position.y, -1);
	    }

        //--------------------------------------------------------------
	    if (transform.name == "t")
	    {
	        // The names tested in this method are all distinct, so at most one block runs per
	        // call, and an object whose name matches none only updates v. The match is exact and
	        // case sensitive.
	        RaycastHit Hit;
	        // Raycast with no distance limit and the default layer mask reports the nearest
	        // collider along the ray. For example, casting right from (2, 3, -1), a collider whose
	        // surface is at x = 5 on that line gives DtR = 3. A collider that already contains the
	        // origin is not reported, so the caster's own collider is ignored when the origin lies
	        // inside it.
	        if (Physics.Raycast(v, Vector3.right, out Hit))
	        {
	            HtR = Hit;
                DtR = Hit.distance;
                // The debug ray is drawn one unit long whatever the hit distance, only in the
                // editor's Scene view, and only when something was hit.
                Debug.DrawRay(v, Vector3.right, Color.red);
	        }
	        else
	        {
                // Infinity makes a miss compare as farther than any real hit, so a smaller-than
                // test on DtR alone rejects it.
                DtR = Mathf.Infinity;
	        }

	        // The Transform is recorded even on a miss, so a non-null MtR means an object named t
	        // has run, not that it found anything to its right.
	        MtR = transform;
	    }

        //--------------------------------------------------------------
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

	        MeR = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "m")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.right, out Hit))
	        {
                HmR = Hit;
	            DmR = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
	        }
	        else
	        {
	            DmR = Mathf.Infinity;
	        }

	        MmR = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "m2")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.right, out Hit))
            {
                Hm2R = Hit;
                Dm2R = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dm2R = Mathf.Infinity;
            }

            Mm2R = transform;
        }

        //--------------------------------------------------------------
        if (transform.name == "t1")
        {
            RaycastHit Hit;
            if (Physics.Raycast(v, Vector3.right, out Hit))
            {
                Ht1R = Hit;
                Dt1R = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt1R = Mathf.Infinity;
            }

            Mt1R = transform;
        }

        //--------------------------------------------------------------
        if (transform.name == "n")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.right, out Hit))
	        {
                HnR = Hit;
	            DnR = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
	        }
	        else
	        {
	            DnR = Mathf.Infinity;
	        }

	        MnR = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "a1")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.right, out Hit))
	        {
                Ha1R = Hit;
	            Da1R = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
	        }
	        else
	        {
	            Da1R = Mathf.Infinity;
	        }

	        Ma1R = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "b")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.right, out Hit))
	        {
                HbR = Hit;
	            DbR = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
	        }
	        else
	        {
	            DbR = Mathf.Infinity;
	        }

	        MbR = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "a2")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.right, out Hit))
	        {
                Ha2R = Hit;
	            Da2R = Hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
	        }
	        else
	        {
	            Da2R = Mathf.Infinity;
	        }

	        Ma2R = transform;
	    }

	    //--------------------------------------------------------------
	    if (transform.name == "r")
	    {
	        RaycastHit Hit;
            // From here on, the blocks cast along Vector3.down, the negative y axis, and fill the
            // fields ending in D in the same way as the rightward blocks fill those ending in R.
            // The distance is the drop from the origin to the first surface below. For example, an
            // origin of (4, 6, -1) over a collider top at y = 2 gives DrD = 4.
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

            // As with the rightward casts, this is stored every frame, so it follows the object if
            // it moves, or switches to another object named r that updates later.
            MrD = transform;
	    }

	    //--------------------------------------------------------------
	    if (transform.name == "p")
	    {
            RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                HpD = Hit;
	            DpD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
	        }
	        else
	        {
	            DpD = Mathf.Infinity;
	        }

	        MpD = transform;
	    }

	    //--------------------------------------------------------------
	    if (transform.name == "c")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                HcD = Hit;
	            DcD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
	            DcD = Mathf.Infinity;
            }

	        McD = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "s")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                HsD = Hit;
	            DsD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
	        }
	        else
	        {
	            DsD = Mathf.Infinity;
	        }

	        MsD = transform;
	    }

	    //--------------------------------------------------------------
	    if (transform.name == "o1")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                Ho1D = Hit;
	            Do1D = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
	        }
	        else
	        {
	            Do1D = Mathf.Infinity;
	        }

	        Mo1D = transform;
	    }

	    //--------------------------------------------------------------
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

	        Me2D = transform;
	    }

        //--------------------------------------------------------------
        if (transform.name == "t2")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                Ht2D = Hit;
	            Dt2D = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
	        }
	        else
	        {
	            Dt2D = Mathf.Infinity;
	        }

	        Mt2D = transform;
	    }

	    //--------------------------------------------------------------
	    if (transform.name == "u")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                HuD = Hit;
	            DuD = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
	        }
	        else
	        {
	            DuD = Mathf.Infinity;
	        }

	        MuD = transform;
	    }

	    //--------------------------------------------------------------
	    if (transform.name == "u1")
	    {
	        RaycastHit Hit;
	        if (Physics.Raycast(v, Vector3.down, out Hit))
	        {
                Hu1D = Hit;
	            Du1D = Hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
	        }
	        else
	        {
	            Du1D = Mathf.Infinity;
	        }

	        Mu1D = transform;
        }

	    //--------------------------------------------------------------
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

	        // Adding a name takes three new static fields and one more block of this shape. A name
	        // tested twice would run two blocks in one call.
	        Mn1D = transform;
	    }
    }
}

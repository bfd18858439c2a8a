/*
 * Each frame, every object carrying this script casts one ray from its own x and y at depth z =
 * -1. The object's name picks the direction: nine names cast right and five cast down. The result
 * goes into that name's slot in three parallel sets of static fields: the hit, its distance and
 * the casting Transform. The fields are static, so every instance writes to one shared set that
 * any code can read. Two objects with the same name overwrite one slot, and whichever updates last
 * in a frame wins.
 */
using UnityEngine;

public class ForJoin39 : MonoBehaviour
{

	/// <summary>
	/// The casting object's Transform for each name; names ending in R go with right-cast slots and
	/// names ending in D with down-cast slots. A slot stays null until an object with that name has
	/// run Update, and after that it is set every frame whether or not the ray hit.
	/// </summary>
	public static Transform MoR, MfR, MaR, MeR, Mi1R, Ml1R, Ma3R, Mp1R, Ma4R,
                            MhD, MtD, Ml2D, MwD, Mo1D;
    
    Vector3 v;

    /// <summary>
    /// RaycastHit is a struct, so before a name's first hit its slot holds the default value with
    /// no collider.
    /// </summary>
    public static RaycastHit HoR, HfR, HaR, HeR, Hi1R, Hl1R, Ha3R, Hp1R, Ha4R,
                            HhD, HtD, Hl2D, HwD, Ho1D;
    
	/// <summary>
	/// Before the first Update for a name these hold 0, which a reader cannot tell apart from a
	/// real hit at distance 0.
	/// </summary>
	public static float DoR, DfR, DaR, DeR, Di1R, Dl1R, Da3R, Dp1R, Da4R, 
                       DhD, DtD, Dl2D, DwD, Do1D; //I need to know distance w the obts
    // Use this for initialization
    void Start ()
	{
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{

        // Both branches give the same origin, the current x and y with z fixed at -1. For example,
        // a position of (3, 2, 0.5) gives an origin of (3, 2, -1). All rays therefore travel in
        // the z = -1 plane, whatever the object's depth.
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else { v = new Vector3(transform.position.x, transform.position.y, -1); }

        // Names are matched exactly and case-sensitively, and the fourteen names all differ, so at
        // most one branch runs. An object with any other name only recomputes v.
        if (transform.name == "o")
        {
            RaycastHit hit;
            // No maximum distance is given, so the cast reaches any collider to the right. If
            // nothing is hit, HoR keeps the value from the last frame that hit, or its default if
            // none has, and DoR becomes infinite. The same holds in every branch below.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HoR = hit;
                DoR = hit.distance;


                // The direction has length 1, so the drawn line is one unit long whatever the hit
                // distance. It shows only in the Scene view and only for this frame.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            // This is set after the cast in both the hit and miss cases, so a null MoR means no
            // object named "o" has updated yet, not that its ray missed.
            MoR = this.transform;
        }
        if (transform.name == "f")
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
            MfR = this.transform;
        }
        if (transform.name == "a")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HaR = hit;
                DaR = hit.distance;


                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DaR = Mathf.Infinity;
            }
            MaR = this.transform;
        }
        if (transform.name == "e")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                HeR = hit;
                DeR = hit.distance;


                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DeR = Mathf.Infinity;
            }
            MeR = this.transform;
        }
        // "i1" is a different name from "i"; only this exact string fills the i1 slots.
        if (transform.name == "i1")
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
            Mi1R = this.transform;
        }
        if (transform.name == "l1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Hl1R = hit;
                Dl1R = hit.distance;


                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl1R = Mathf.Infinity;
            }
            Ml1R = this.transform;
        }
        if (transform.name == "a3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Ha3R = hit;
                Da3R = hit.distance;


                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da3R = Mathf.Infinity;
            }
            Ma3R = this.transform;
        }
        if (transform.name == "p1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Hp1R = hit;
                Dp1R = hit.distance;


                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dp1R = Mathf.Infinity;
            }
            Mp1R = this.transform;
        }
        if (transform.name == "a4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {

                Ha4R = hit;
                Da4R = hit.distance;


                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Da4R = Mathf.Infinity;
            }
            Ma4R = this.transform;
        }
        // From here on, the five down-cast branches use Vector3.down, so their distances run to
        // whatever lies below the origin rather than to its right.
        if (transform.name == "h")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HhD = hit;
                DhD = hit.distance;


                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DhD = Mathf.Infinity;
            }
            MhD = this.transform;
        }
        if (transform.name == "t")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HtD = hit;
                DtD = hit.distance;


                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DtD = Mathf.Infinity;
            }
            MtD = this.transform;
        }
        if (transform.name == "l2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Hl2D = hit;
                Dl2D = hit.distance;


                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl2D = Mathf.Infinity;
            }
            Ml2D = this.transform;
        }
        if (transform.name == "w")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                HwD = hit;
                DwD = hit.distance;


                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DwD = Mathf.Infinity;
            }
            MwD = this.transform;
        }
        // "o1" does not match the "o" branch above, so its down-cast results stay separate from
        // the right-cast results of "o".
        if (transform.name == "o1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {

                Ho1D = hit;
                Do1D = hit.distance;


                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Do1D = Mathf.Infinity;
            }
            Mo1D = this.transform;
        }
    }}

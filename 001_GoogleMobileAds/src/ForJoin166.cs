/*
 * Each object carrying this script casts one ray per frame from its own position, with z pinned to
 * -1, and publishes the result into static fields chosen by the object's name. Objects named r, a,
 * l, e6, t, m, f3, e7, o4 or e9 cast to the right, and c, e3, i2, e6, n2 or o cast downward. The
 * name "e6" matches both groups, so that object fills a right set and a down set of fields.
 * Because the fields are static and shared, two objects with the same name overwrite each other,
 * and the last one updated in a frame wins.
 */
using UnityEngine;

public class ForJoin166 : MonoBehaviour
{
    /// <summary>
    /// Set to the matching object's own transform each frame its name matches, whether or not its
    /// ray hit anything.
    /// </summary>
    public static Transform MrR;
    public static Transform MaR;
    public static Transform MlR;
	public static Transform Me6R;
    public static Transform MtR;
    public static Transform MmR;
	public static Transform Mf3R;
	public static Transform Me7R;
    public static Transform Mo4R;
    public static Transform Me9R;
    public static Transform McD;
	public static Transform Me3D;
	public static Transform Mi2D;
	public static Transform Me6D;
	public static Transform Mn2D;
    public static Transform MoD;
    /// <summary>
    /// Ray origin for this frame: the object's x and y, with z forced to -1 in Update.
    /// </summary>
    private Vector3 v;


    //HIT
    public static RaycastHit HrR;
    /// <summary>
    /// Full hit data (point, normal, collider) for the most recent frame whose ray hit something.
    /// </summary>
    public static RaycastHit HaR;
    public static RaycastHit HlR;
	public static RaycastHit He6R;
    public static RaycastHit HtR;
    public static RaycastHit HmR;
	public static RaycastHit Hf3R;
	public static RaycastHit He7R;
    public static RaycastHit Ho4R;
    public static RaycastHit He9R;
    public static RaycastHit HcD;
	public static RaycastHit He3D;
	public static RaycastHit Hi2D;
	public static RaycastHit He6D;
	public static RaycastHit Hn2D;
    public static RaycastHit HoD;

    //Distance
    public static float DrR;
    /// <summary>
    /// Distance along the ray to the hit in world units, or Mathf.Infinity on a miss, so a check
    /// such as DrR &lt; limit is simply false when nothing was hit.
    /// </summary>
    public static float DaR;
    public static float DlR;
	public static float De6R;
    public static float DtR;
    public static float DmR;
	public static float Df3R;
	public static float De7R;
	public static float Do4R;
	public static float De9R;
	public static float DcD;
	public static float De3D;
	public static float Di2D;
	public static float De6D;
	public static float Dn2D;
	public static float DoD;

    void Start()
    {  
        v = transform.position;
    }

    void Update()
    {
		// Both branches give z = -1. For example, a position of (2, 3, 5) gives an origin of (2,
		// 3, -1), and a position of (2, 3, -1) gives the same value.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

        // The name must match exactly and case-sensitively, so an object named "r (1)" or "R"
        // fills none of these fields.
        if (transform.name == "r")
        {
            RaycastHit hit;
            // A miss leaves HrR holding the value from the last frame that hit, or its default if
            // no frame has hit yet, and sets DrR to infinity. The same holds for every branch
            // below.
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HrR = hit;
                DrR = hit.distance;
                // The direction is a unit vector, so this debug line is only 1 unit long and does
                // not reach the hit point when the hit is farther away.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }
            MrR = transform;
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
            MaR = transform;
        }

        if (transform.name == "l")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HlR = hit;
                DlR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DlR = Mathf.Infinity;
            }
            MlR = transform;
        }

		// This is the first of two "e6" branches. The downward one further on writes separate
		// fields (He6D, De6D, Me6D).
		if (transform.name == "e6")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				He6R = hit;
				De6R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De6R = Mathf.Infinity;
			}
			Me6R = transform;
		}

        if (transform.name == "t")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HtR = hit;
                DtR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DtR = Mathf.Infinity;
            }
            MtR = transform;
        }

        if (transform.name == "m")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HmR = hit;
                DmR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DmR = Mathf.Infinity;
            }
            MmR = transform;
        }

		if (transform.name == "f3")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hf3R = hit;
				Df3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Df3R = Mathf.Infinity;
			}
			Mf3R = transform;
		}

		if (transform.name == "e7")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				He7R = hit;
				De7R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De7R = Mathf.Infinity;
			}
			Me7R = transform;
		}

        if (transform.name == "o4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ho4R = hit;
                Do4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Do4R = Mathf.Infinity;
            }
            Mo4R = transform;
        }

        if (transform.name == "e9")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                He9R = hit;
                De9R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                De9R = Mathf.Infinity;
            }
            Me9R = transform;
        }

        // downward rays start here


        if (transform.name == "c")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HcD = hit;
                DcD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DcD = Mathf.Infinity;
            }
            // McD is refreshed every frame the name matches, even on a miss, just as the rightward
            // transform fields are.
            McD = transform;
        }

		if (transform.name == "e3")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				He3D = hit;
				De3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}

		if (transform.name == "i2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hi2D = hit;
				Di2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}

		// This is the second match for "e6". It runs in the same Update after the rightward cast,
		// so both distances come from the same origin.
		if (transform.name == "e6")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				He6D = hit;
				De6D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De6D = Mathf.Infinity;
			}
			Me6D = transform;
		}

		if (transform.name == "n2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hn2D = hit;
				Dn2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dn2D = Mathf.Infinity;
			}
			Mn2D = transform;
		}
		
        // The name "o" is distinct from "o4", so this branch only fills the downward fields HoD,
        // DoD and MoD.
        if (transform.name == "o")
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
                // This matches the rightward branches: a miss keeps the previous HoD but resets
                // DoD to Mathf.Infinity.
                DoD = Mathf.Infinity;
            }
            MoD = transform;
        }
    }
}

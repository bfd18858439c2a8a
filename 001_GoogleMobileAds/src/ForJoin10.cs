/*
 * Every frame, each GameObject with this component casts one ray from its position, with z set to
 * -1. Its exact name decides whether the ray goes along +x or -y. The ray's hit, its distance and
 * the object's Transform go into static fields named after that object. Eight names cast right,
 * six cast down, and any other name does nothing. All instances write to the same static fields,
 * so if two objects share a name, whichever updates last in a frame sets the values.
 */
using UnityEngine;

/// <summary>
/// No result is kept per instance; each static field holds its last value until a matching object's
/// Update writes it again.
/// </summary>
public class ForJoin10 : MonoBehaviour
{

	/// <summary>
	/// Written on each Update of a matching object whether or not its ray hit, so a non-null value
	/// only shows that such an object has run at least once.
	/// </summary>
	public static Transform MrR;
    public static Transform MnR;
    public static Transform Mr3R;
    public static Transform MlR;
    public static Transform MoR;
    public static Transform MuR;
    public static Transform Mc2R;
    public static Transform Mn2R;
    public static Transform McD;
    public static Transform Mt1D;
    public static Transform MsD;
    public static Transform Mc1D;
    public static Transform MgD;
    public static Transform Mn3D;

    /// <summary>
    /// Ray origin, rebuilt by Update before any cast, so every cast starts with z equal to -1.
    /// </summary>
    Vector3 v;
	
	/// <summary>
	/// Written only when the ray hits, so after a miss the last hit is kept rather than cleared;
	/// the distance becomes infinite.
	/// </summary>
	public static RaycastHit HrR;
    /// <summary>
    /// As with HrR, each is overwritten only on a hit, so check the matching D field to know
    /// whether it belongs to the latest cast.
    /// </summary>
    public static RaycastHit HnR;
    public static RaycastHit Hr3R;
    public static RaycastHit HlR;
    public static RaycastHit HoR;
    public static RaycastHit HuR;
    public static RaycastHit Hc2R;
    public static RaycastHit Hn2R;
    public static RaycastHit HcD;
    public static RaycastHit Ht1D;
    public static RaycastHit HsD;
    public static RaycastHit Hc1D;
    public static RaycastHit HgD;
    public static RaycastHit Hn3D;

    /// <summary>
    /// Hit distance from the ray origin, or Mathf.Infinity after a miss; it is 0 before any
    /// matching object has cast, so a finite value alone does not prove a hit.
    /// </summary>
    public static float DrR;
    public static float DnR;
    public static float Dr3R;
    public static float DlR;
    public static float DoR;
	public static float DuR;
	public static float Dc2R;
	public static float Dn2R;
	
	public static float DcD;
	public static float Dt1D;
	public static float DsD;
	public static float Dc1D;
	public static float DgD;
	public static float Dn3D;

    // Use this for initialization
    void Start()
    {
        v = transform.position;
	}

	// Update is called once per frame
	void Update()
    {
        // Both branches take the position's x and y with z equal to -1; an object at (2, 5, 0)
        // casts from (2, 5, -1).
        if (transform.position.z == -1)
        {
            v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
        else
        {
            v = new Vector3(transform.position.x, transform.position.y, -1);
        }
        //////////test direction//////////

        if (transform.name == 'r'.ToString()) // right
        {
            RaycastHit hit;
            // With no maximum distance, the cast has no length limit and reports the nearest
            // collider along +x; from (2, 5, -1) to a collider face at x = 4.5 the distance is
            // 2.5.
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
            {
                HrR = hit;
                DrR = hit.distance;
                // Draws a one-unit red line in the Scene view, not a line of the hit's length.
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DrR = Mathf.Infinity;
            }
            MrR = transform;
        }

        if (transform.name == 'n'.ToString()) // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
            {
                HnR = hit;
                DnR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DnR = Mathf.Infinity;
            }
            MnR = transform;
        }

        if (transform.name == 'u'.ToString()) // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
            {
                HuR = hit;
                DuR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DuR = Mathf.Infinity;
            }
            MuR = transform;
        }

        // Two-letter names are compared as strings and single letters through char ToString; both
        // are exact, case-sensitive matches, so "R" matches no block.
        if (transform.name == "r3") // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
            {
                Hr3R = hit;
                Dr3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dr3R = Mathf.Infinity;
            }
            Mr3R = transform;
        }

        if (transform.name == 'l'.ToString()) // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // new Vector3(1,0,0)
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

        if (transform.name == 'o'.ToString()) // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
            {
                HoR = hit;
                DoR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DoR = Mathf.Infinity;
            }
            MoR = transform;
        }

        if (transform.name == "c2") // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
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

        if (transform.name == "n2") // right
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit)) // Vector3.right = new Vector3 (1,0,0)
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


        // The remaining six names cast along Vector3.down, so their D values give the gap below
        // the object, not to its right.
        if (transform.name == 'c'.ToString()) // down
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit)) // Vector3.down = new Vector3 (0,-1,0)
            {
                HcD = hit;
                DcD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red); // Debug
            }
            else
            {
                DcD = Mathf.Infinity;
            }
            McD = transform;
        }
		
		if (transform.name == "t1") // down
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) // Vector3.down = new Vector3 (0,-1,0)
			{
				Ht1D = hit;
				Dt1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); // Debug
			}
			else
			{
				Dt1D = Mathf.Infinity;
			}
			Mt1D = transform;
		}
		
		if (transform.name == 's'.ToString()) // down
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) // Vector3.down = new Vector3 (0,-1,0)
			{
				HsD = hit;
				DsD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); // Debug
			}
			else
			{
				DsD = Mathf.Infinity;
			}
			MsD = transform;
		}
		
		if (transform.name == "c1") // down
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) // Vector3.down = new Vector3 (0,-1,0)
			{
				Hc1D = hit;
				Dc1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); // Debug
			}
			else
			{
				Dc1D = Mathf.Infinity;
			}
			Mc1D = transform;
		}
		
		if (transform.name == 'g'.ToString()) // down
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) // Vector3.down = new Vector3 (0,-1,0)
			{
				HgD = hit;
				DgD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); // Debug
			}
			else
			{
				DgD = Mathf.Infinity;
			}
			MgD = transform;
		}
		
		if (transform.name == "n3") // down
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) // Vector3.down = new Vector3 (0,-1,0)
			{
				Hn3D = hit;
				Dn3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red); // Debug
			}
			else
			{
				Dn3D = Mathf.Infinity;
			}
			// The blocks are separate ifs, not else-ifs, but a name can match at most one, so each
			// object updates at most one set of fields per frame.
			Mn3D = transform;
		}

    }
}

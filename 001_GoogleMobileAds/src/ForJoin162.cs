/*
 * Each instance picks one of sixteen cases by its exact GameObject name and casts a ray from its
 * own position, moved to the z = -1 plane, every frame. It casts rightward for seven names and
 * downward for nine. It writes the hit, the distance and its own transform into that name's static
 * fields, which any other script can read without a reference to the instance. A name that matches
 * no case casts nothing and writes no fields. If two objects share a name, they write the same
 * fields, and the later Update in a frame overwrites the earlier one.
 */
using UnityEngine;
public class ForJoin162 : MonoBehaviour {

	/// <summary>
	/// An M field is assigned on every frame its named object updates, hit or miss. A non-null
	/// value means that object has run Update at least once.
	/// </summary>
	public static Transform Mt1R;
    public static Transform MyR;
    public static Transform Ml3R;
    public static Transform Mc1R;
    public static Transform Ml2R;
    public static Transform Mi1R;
    public static Transform Mt4R;
    public static Transform Ml4D;
    public static Transform Mi3D;
    public static Transform Mf1D;
    public static Transform Mc2D;
    public static Transform Ms2D;
    public static Transform Mu1D;
    public static Transform Mt2D;
    public static Transform MbD;
    public static Transform Ma1D;
    /// <summary>
    /// Ray origin. Update rebuilds it every frame before any cast reads it.
    /// </summary>
    private Vector3 v;
    /// <summary>
    /// An H field is written only when its cast hits. After a miss it keeps the previous hit, while
    /// the matching D field already reads infinity. Until the first hit it holds a default
    /// RaycastHit. Check D before trusting H.
    /// </summary>
    public static RaycastHit Ht1R;
    public static RaycastHit HyR;
    public static RaycastHit Hl3R;
    public static RaycastHit Hc1R;
    public static RaycastHit Hl2R;
    public static RaycastHit Hi1R;
    public static RaycastHit Ht4R;
    public static RaycastHit Hl4D;
    public static RaycastHit Hi3D;
    public static RaycastHit Hf1D;
    public static RaycastHit Hc2D;
    public static RaycastHit Hs2D;
    public static RaycastHit Hu1D;
    public static RaycastHit Ht2D;
    public static RaycastHit HbD;
    public static RaycastHit Ha1D;
    /// <summary>
    /// A D field changes on every cast: the hit distance, or infinity after a miss. It reads 0
    /// until the first cast.
    /// </summary>
    public static float Dt1R;
    public static float DyR;
    public static float Dl3R;
    public static float Dc1R;
    public static float Dl2R;
    public static float Di1R;
    public static float Dt4R;
    public static float Dl4D;
    public static float Di3D;
    public static float Df1D;
    public static float Dc2D;
    public static float Ds2D;
    public static float Du1D;
    public static float Dt2D;
    public static float DbD;
    public static float Da1D;

    // Use this for initialization
    void Start () {
		// Update overwrites this value before every cast.
		v=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give (x, y, -1). For example, a position of (3, 2, 0) gives an origin of
		// (3, 2, -1), and (3, 2, -1) is copied unchanged. The exact float comparison therefore
		// never changes the outcome.
		if(transform.position.z==-1)
		{
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else
		{
			v=new Vector3(transform.position.x,transform.position.y,-1);
		}
		// Name matching is exact and case-sensitive. The checks are independent ifs, but a name
		// can equal only one literal, so at most one cast runs per frame per instance.
		if(transform.name=="t1")
		{
			RaycastHit hit;
			// Without a max distance, the ray is unlimited in length. It uses the default layer
			// mask and reports the nearest collider along +x.
			if (Physics.Raycast(v, Vector3.right,out hit)) {
				// The whole hit is stored so readers can get the collider, point and normal, not
				// just the distance.
				Ht1R=hit;
				Dt1R=hit.distance;
				// DrawRay uses the direction vector as its length, so the Scene view shows only a
				// one-unit red line. It appears only on a hit, not the full distance to the
				// collider.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				// Infinity makes any "is something nearer than d" comparison false after a miss,
				// without a separate flag.
				Dt1R=Mathf.Infinity;
			}
            // The transform is published after the cast, so a reader sees an object and its latest
            // distance together once this frame's Update has run.
            Mt1R = transform;
        }
        if (transform.name == "y")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                HyR = hit;
                DyR = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                DyR = Mathf.Infinity;
            }
            MyR = transform;
        }
        if (transform.name == "l3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hl3R = hit;
                Dl3R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl3R = Mathf.Infinity;
            }
            Ml3R = transform;
        }
        if (transform.name == "c1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hc1R = hit;
                Dc1R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dc1R = Mathf.Infinity;
            }
            Mc1R = transform;
        }
        if (transform.name == "l2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Hl2R = hit;
                Dl2R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dl2R = Mathf.Infinity;
            }
            Ml2R = transform;
        }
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
            Mi1R = transform;
        }
        if (transform.name == "t4")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.right, out hit))
            {
                Ht4R = hit;
                Dt4R = hit.distance;
                Debug.DrawRay(v, Vector3.right, Color.red);
            }
            else
            {
                Dt4R = Mathf.Infinity;
            }
            Mt4R = transform;
        }
        // From here the cases cast along Vector3.down (-y) instead of +x, and their fields end in
        // D rather than R. Otherwise each follows the same hit, miss and publish steps as the
        // rightward cases.
        if (transform.name == "l4")
        {
            RaycastHit hit;
            // The origin still sits at z = -1, so a downward ray finds only colliders that reach
            // that z plane below the object.
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hl4D = hit;
                Dl4D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dl4D = Mathf.Infinity;
            }
            Ml4D = transform;
        }
        if (transform.name == "i3")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hi3D = hit;
                Di3D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Di3D = Mathf.Infinity;
            }
            Mi3D = transform;
        }
        if (transform.name == "f1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hf1D = hit;
                Df1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Df1D = Mathf.Infinity;
            }
            Mf1D = transform;
        }
        if (transform.name == "c2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hc2D = hit;
                Dc2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Dc2D = Mathf.Infinity;
            }
            Mc2D = transform;
        }
        if (transform.name == "s2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hs2D = hit;
                Ds2D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Ds2D = Mathf.Infinity;
            }
            Ms2D = transform;
        }
        if (transform.name == "u1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Hu1D = hit;
                Du1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Du1D = Mathf.Infinity;
            }
            Mu1D = transform;
        }
        if (transform.name == "t2")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ht2D = hit;
                Dt2D = hit.distance;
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
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                HbD = hit;
                DbD = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DbD = Mathf.Infinity;
            }
            MbD = transform;
        }
        // The last case: a1 casts downward like the eight cases before it.
        if (transform.name == "a1")
        {
            RaycastHit hit;
            if (Physics.Raycast(v, Vector3.down, out hit))
            {
                Ha1D = hit;
                Da1D = hit.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                Da1D = Mathf.Infinity;
            }
            // As in every case, the transform is published even when the ray misses. A reader
            // should not infer a hit from a non-null M field.
            Ma1D = transform;
        }


    }
}

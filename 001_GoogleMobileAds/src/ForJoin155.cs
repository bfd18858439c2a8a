/*
 * Each frame, every instance of this component fires one or two rays from its own position, chosen
 * by its transform's name, and writes the results into static fields shared by all instances. The
 * names e, i, d, s, i2, t3, a4, l1 and n7 cast along +x, while i1, o1, n, s, m, e1, n4, d1 and n6
 * cast along -y, so an object named s fills both a right and a down slot. Each name has a
 * transform, a last hit and a hit distance. Because these are static, two objects with the same
 * name overwrite each other in whatever order Update runs, and any other name casts nothing.
 */
using UnityEngine;

public class ForJoin155 : MonoBehaviour {
	
	/// <summary>
	/// There is one transform slot per name, where the suffix R marks a rightward cast and D a
	/// downward one. Each stays null until an object with the matching name has run Update once.
	/// </summary>
	public static Transform MeR;
	public static Transform MiR;
	public static Transform MdR;
	public static Transform MsR;
	
	public static Transform Mi2R;
	public static Transform Mt3R;
	public static Transform Ma4R;
	public static Transform Ml1R;
	public static Transform Mn7R;
	
	public static Transform Mi1D;
	public static Transform Mo1D;
    public static Transform MnD;
    public static Transform MsD;
    public static Transform MmD;
	
	public static Transform Me1D;
	public static Transform Mn4D;
	public static Transform Md1D;
	public static Transform Mn6D;
	
	/// <summary>
	/// Ray origin for this instance, rebuilt at the start of every Update before any cast reads it.
	/// </summary>
	private Vector3 v;
	
	/// <summary>
	/// Last successful hit per name. RaycastHit is a struct, so before the first hit these hold
	/// default values with a null collider.
	/// </summary>
	public static RaycastHit HeR;
	public static RaycastHit HiR;
	public static RaycastHit HdR;
	public static RaycastHit HsR;
	
	public static RaycastHit Hi2R;
	public static RaycastHit Ht3R;
	public static RaycastHit Ha4R;
	public static RaycastHit Hl1R;
	public static RaycastHit Hn7R;
	
	public static RaycastHit Hi1D;
	public static RaycastHit Ho1D;
	public static RaycastHit HnD;
	public static RaycastHit HsD;
	public static RaycastHit HmD;
	
	public static RaycastHit He1D;
	public static RaycastHit Hn4D;
	public static RaycastHit Hd1D;
	public static RaycastHit Hn6D;
	
	/// <summary>
	/// Distance from the ray origin to the hit point, or infinity after a miss. Static floats start
	/// at 0, so a slot reads 0 until its object has run Update.
	/// </summary>
	public static float DeR;
	public static float DiR;
	public static float DdR;
	public static float DsR;
	
	public static float Di2R;
	public static float Dt3R;
	public static float Da4R;
	public static float Dl1R;
	public static float Dn7R;
	
	public static float Di1D;
	public static float Do1D;
    public static float DnD;
    public static float DsD;
    public static float DmD;
	
	public static float De1D;
	public static float Dn4D;
	public static float Dd1D;
	public static float Dn6D;
	
	void Start () {
		// This only seeds v. Update replaces it before any use, so this value never reaches a
		// raycast.
		v = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the object's x and y with a z of -1, so every ray starts on the plane
		// z = -1 whatever the object's depth. For example, an object at (3, 2, 0) casts from (3,
		// 2, -1).
		if(this.transform.position.z==-1)
		{
			v = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
			
		} 
		else {
			v = new Vector3(this.transform.position.x,this.transform.position.y,-1);
		}
		// On a miss, the hit slots keep their values from the last successful cast and the distance
		// slots become infinite, but the transform slot is still refreshed.
		if(this.transform.name=="e")
		{
			RaycastHit hitR;
			// With no distance argument, Physics.Raycast searches without a length limit against
			// the default layers. The hit distance is measured from v, not from the object's real
			// position.
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				HeR = hitR;
				DeR = hitR.distance;
				// The debug line is one unit long because the direction is a unit vector, and it
				// is drawn only on a hit.
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				DeR = Mathf.Infinity;
			}
			MeR=transform;
		}
		
		if(this.transform.name=="i")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				HiR = hitR;
				DiR = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}
			MiR=transform;
		}
		
		if(this.transform.name=="d")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				HdR = hitR;
				DdR = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				DdR = Mathf.Infinity;
			}
			MdR=transform;
		}
		
		// The name s also matches a downward block further on, so this object runs two casts per
		// frame.
		if(this.transform.name=="s")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				HsR = hitR;
				DsR = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				DsR = Mathf.Infinity;
			}
			MsR=transform;
		}
		
		if(this.transform.name=="i2")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				Hi2R = hitR;
				Di2R = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				Di2R = Mathf.Infinity;
			}
			Mi2R=transform;
		}
		if(this.transform.name=="t3")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				Ht3R = hitR;
				Dt3R = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				Dt3R = Mathf.Infinity;
			}
			Mt3R=transform;
		}
		if(this.transform.name=="a4")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				Ha4R = hitR;
				Da4R = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				Da4R = Mathf.Infinity;
			}
			Ma4R=transform;
		}
		if(this.transform.name=="l1")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				Hl1R = hitR;
				Dl1R = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				Dl1R = Mathf.Infinity;
			}
			Ml1R=transform;
		}
		if(this.transform.name=="n7")
		{
			RaycastHit hitR;
			if (Physics.Raycast (v,Vector3.right, out hitR)) 
			{
				Hn7R = hitR;
				Dn7R = hitR.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			}
			else
			{
				Dn7R = Mathf.Infinity;
			}
			Mn7R=transform;
		}
		
		// The downward casts start here, where the distance is the drop from v to the first
		// collider below. For example, from (3, 2, -1) with a surface at y = 0.5 under that point,
		// Di1D becomes 1.5.
		if(this.transform.name=="i1")
		{
			RaycastHit hitD;
			if (Physics.Raycast (v,Vector3.down, out hitD)) 
			{
				Hi1D = hitD;
				Di1D = hitD.distance;
				Debug.DrawRay (v, Vector3.down,Color.red);
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			Mi1D=transform;
		}
		if(this.transform.name=="o1")
		{
			RaycastHit hitD;
			if (Physics.Raycast (v,Vector3.down, out hitD)) 
			{
				Ho1D = hitD;
				Do1D = hitD.distance;
				Debug.DrawRay (v, Vector3.down,Color.red);
			}
			else
			{
				Do1D = Mathf.Infinity;
			}
			Mo1D=transform;
		}
        if (this.transform.name == "n")
        {
            RaycastHit hitD;
            if (Physics.Raycast(v, Vector3.down, out hitD))
            {
                HnD = hitD;
                DnD = hitD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DnD = Mathf.Infinity;
            }
            MnD = transform;
        }
        // This is the second branch for the name s. It writes the D slots separately from the R
        // slots filled earlier in the same frame.
        if (this.transform.name == "s")
        {
            RaycastHit hitD;
            if (Physics.Raycast(v, Vector3.down, out hitD))
            {
                HsD = hitD;
                DsD = hitD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DsD = Mathf.Infinity;
            }
            MsD = transform;
        }
        if (this.transform.name == "m")
        {
            RaycastHit hitD;
            if (Physics.Raycast(v, Vector3.down, out hitD))
            {
                HmD = hitD;
                DmD = hitD.distance;
                Debug.DrawRay(v, Vector3.down, Color.red);
            }
            else
            {
                DmD = Mathf.Infinity;
            }
            MmD = transform;
        }
		if(this.transform.name=="e1")
		{
			RaycastHit hitD;
			if (Physics.Raycast (v,Vector3.down, out hitD)) 
			{
				He1D = hitD;
				De1D = hitD.distance;
				Debug.DrawRay (v, Vector3.down,Color.red);
			}
			else
			{
				De1D = Mathf.Infinity;
			}
			Me1D=transform;
		}
		if(this.transform.name=="n4")
		{
			RaycastHit hitD;
			if (Physics.Raycast (v,Vector3.down, out hitD)) 
			{
				Hn4D = hitD;
				Dn4D = hitD.distance;
				Debug.DrawRay (v, Vector3.down,Color.red);
			}
			else
			{
				Dn4D = Mathf.Infinity;
			}
			Mn4D=transform;
		}
		if(this.transform.name=="d1")
		{
			RaycastHit hitD;
			if (Physics.Raycast (v,Vector3.down, out hitD)) 
			{
				Hd1D = hitD;
				Dd1D = hitD.distance;
				Debug.DrawRay (v, Vector3.down,Color.red);
			}
			else
			{
				Dd1D = Mathf.Infinity;
			}
			Md1D=transform;
		}
		// The ifs are not chained with else, so every name test runs each frame even after an
		// earlier one has matched.
		if(this.transform.name=="n6")
		{
			RaycastHit hitD;
			if (Physics.Raycast (v,Vector3.down, out hitD)) 
			{
				Hn6D = hitD;
				Dn6D = hitD.distance;
				Debug.DrawRay (v, Vector3.down,Color.red);
			}
			else
			{
				Dn6D = Mathf.Infinity;
			}
			Mn6D=transform;
		}
	}
}

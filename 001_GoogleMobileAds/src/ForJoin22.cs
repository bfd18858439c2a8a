/*
 * Each object carrying this component casts a ray every frame from its own x and y at depth z =
 * -1, either rightward or downward depending on its name, and publishes the result in static slots
 * that any other script can read. Each recognised name fills one trio: the transform that cast
 * (M...), the last RaycastHit (H...) and the hit distance (D...), which is infinite on a miss. The
 * slots are static and shared by every instance, so only one object per name is tracked; if two
 * objects share a name, whichever updates later in the frame overwrites the other. Objects with
 * unlisted names cast nothing.
 */
using UnityEngine;

public class ForJoin22 : MonoBehaviour {

	/// <summary>
	/// Transform slots stay null until an object with the matching name has run Update. Fields
	/// ending in R are filled by rightward casts and fields ending in D by downward casts.
	/// </summary>
	public static Transform MoR;
	public static Transform MkR;
	public static Transform MaR;
	public static Transform MpR;
	public static Transform Mv1R;
	public static Transform Ms1R;
	public static Transform Mr1R;
	public static Transform Me3R;
	public static Transform Ml1R;
	public static Transform MuR;
	public static Transform MeD;
	public static Transform MbD;
	public static Transform Me1D;
	public static Transform Mv2D;
	public static Transform MvD;
	public static Transform MuD;
	public static Transform Mi1D;
	
	/// <summary>
	/// Ray origin for this instance, rebuilt at the top of every Update so its z is always -1.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Hit slots keep their previous value on a miss, and hold a default RaycastHit with no
	/// collider until the first hit.
	/// </summary>
	public static RaycastHit HoR;
	public static RaycastHit HkR;
	public static RaycastHit HaR;
	public static RaycastHit HpR;
	public static RaycastHit Hv1R;
	public static RaycastHit Hs1R;
	public static RaycastHit Hr1R;
	public static RaycastHit He3R;
	public static RaycastHit Hl1R;
	public static RaycastHit HuR;
	public static RaycastHit HeD;
	public static RaycastHit HbD;
	public static RaycastHit He1D;
	public static RaycastHit Hv2D;
	public static RaycastHit HvD;
	public static RaycastHit HuD;
	public static RaycastHit Hi1D;
	/// <summary>
	/// A distance slot becomes infinite when a later ray misses, so a stale hit no longer reads as
	/// adjacent.
	/// </summary>
	public static float DoR;
	/// <summary>
	/// Before the matching object's first Update every distance reads 0, the float default, which
	/// looks the same as a hit at zero range; the matching M... slot is still null then.
	/// </summary>
	public static float DkR;
	public static float DaR;
	public static float DpR;
	public static float Dv1R;
	public static float Ds1R;
	public static float Dr1R;
	public static float De3R;
	public static float Dl1R;
	public static float DuR;
	public static float DeD;
	public static float DbD;
	public static float De1D;
	public static float Dv2D;
	public static float DvD;
	public static float DuD;
	public static float Di1D;
	// Use this for initialization
	void Start () {

		// Update rebuilds v before any cast, so this start value is never used for a ray.
		v = transform.position;
		
	}
	
	// Update is called once per frame
	void Update () {

		// Both branches give the same result: v keeps x and y and takes z = -1. For example, a
		// position of (3, 2, 0) gives an origin of (3, 2, -1), and (3, 2, -1) is copied unchanged.
		if (transform.position.z == -1) 
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}


		// Names are matched exactly and case-sensitively against the GameObject name, so a renamed
		// object, or an instantiated one whose name gains "(Clone)", publishes nothing.
		if (this.transform.name == "p") 
		{
			RaycastHit hit;
			// The hit is stored only when the ray strikes a collider, while the transform slot
			// below is set either way, so M... can be current while H... is left over from an
			// earlier frame (D... is then infinite).
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HpR = hit;
				DpR = hit.distance;
				// DrawRay shows a one-unit line in the Scene view only, because the direction
				// vector has length 1; the raycast itself has no length limit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				// Physics.Raycast also reports no hit for a collider that already contains the
				// origin, so an overlapping neighbour yields Infinity here too.
				DpR = Mathf.Infinity;
			}
			MpR = this.transform;
		}
		
		
		if (this.transform.name == "p") 
		{
			
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DpR = Mathf.Infinity;
			}
			MpR = this.transform;
		}
		
		
		if (this.transform.name == "p") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DpR = Mathf.Infinity;
			}
			MpR = this.transform;
		}
		
		
		if (this.transform.name == "o") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DoR = Mathf.Infinity;
			}
			MoR = this.transform;
		}
		
		
		if (this.transform.name == "k") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HkR = hit;
				DkR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DkR = Mathf.Infinity;
			}
			MkR = this.transform;
		}
		
		
		if (this.transform.name == "a") 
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
		
		
		if (this.transform.name == "p") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DpR = Mathf.Infinity;
			}
			MpR = this.transform;
		}
		
		
		if (this.transform.name == "v1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hv1R = hit;
				Dv1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dv1R = Mathf.Infinity;
			}
			Mv1R = this.transform;
		}
		if (this.transform.name == "s1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hs1R = hit;
				Ds1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Ds1R = Mathf.Infinity;
			}
			Ms1R = this.transform;
		}
		if (this.transform.name == "r1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hr1R = hit;
				Dr1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dr1R = Mathf.Infinity;
			}
			Mr1R = this.transform;
		}
		
		
		if (this.transform.name == "e3") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				He3R = hit;
				De3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De3R = Mathf.Infinity;
			}
			Me3R = this.transform;
		}
		
		
		if (this.transform.name == "l1") 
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
		
		
		// An object named u fills two trios from the same origin in the same frame: this rightward
		// one and a downward one further on.
		if (this.transform.name == "u") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = this.transform;
		}
		
		
		// From here on the rays point down (negative y), so the D distances measure the gap below
		// the object rather than to its right.
		if (this.transform.name == "e") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HeD = hit;
				DeD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DeD = Mathf.Infinity;
			}
			MeD = this.transform;
		}
		
		
		if (this.transform.name == "b") 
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
			MbD = this.transform;
		}
		
		
		if (this.transform.name == "e1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				He1D = hit;
				De1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De1D = Mathf.Infinity;
			}
			Me1D = this.transform;
		}
		
		
		if (this.transform.name == "v2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hv2D = hit;
				Dv2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dv2D = Mathf.Infinity;
			}
			Mv2D = this.transform;
		}
		
		
		if (this.transform.name == "v") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HvD = hit;
				DvD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DvD = Mathf.Infinity;
			}
			MvD = this.transform;
		}
		
		
		// HuD and DuD are separate from HuR and DuR, so a miss in one direction leaves the other
		// direction's result intact.
		if (this.transform.name == "u") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DuD = Mathf.Infinity;
			}
			MuD = this.transform;
		}

		
		if (this.transform.name == "i1") 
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
			Mi1D = this.transform;
		}

	}
}

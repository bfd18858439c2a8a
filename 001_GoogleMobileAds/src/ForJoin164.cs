/*
 * Casts one ray each frame from each tile object with a known name, and publishes the result
 * through public static fields that any code can read without a reference to the component. Update
 * builds the ray origin from the object's x and y at z = -1, then picks a case by the object's
 * name: eight names cast along +x and six cast along -y. Each case writes the hit, its distance
 * (infinity on a miss) and the object's transform into the static fields for that name. The fields
 * are static, so all instances share them, and two objects with the same name overwrite each
 * other's values in whatever order their Update runs.
 */
using UnityEngine;

public class ForJoin164 : MonoBehaviour {
	
	/// <summary>
	/// Fields ending in R are filled by the cases that cast along +x, and fields ending in D by the
	/// cases that cast along -y. Each field holds the transform of the object whose name matches
	/// the rest of the field name.
	/// </summary>
	public static Transform MuR;
	public static Transform MyR;
	public static Transform Mk1R;
	public static Transform Ml1R;
	public static Transform Me3R;
	public static Transform Mt1R;
	public static Transform Mi2R;
	public static Transform MvR;
	
	public static Transform MaD;
	public static Transform Mu1D;
	public static Transform Mr1D;
	public static Transform MtD;
	public static Transform Mi1D;
	public static Transform Ma1D;
	
	/// <summary>
	/// The ray origin, rebuilt at the start of every Update before any cast reads it.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// The last RaycastHit stored for each name; until a tile first hits something, it is the
	/// default struct.
	/// </summary>
	public static RaycastHit HuR;
	public static RaycastHit HyR;
	public static RaycastHit Hk1R;
	public static RaycastHit Hl1R;
	public static RaycastHit He3R;
	public static RaycastHit Ht1R;
	public static RaycastHit Hi2R;
	public static RaycastHit HvR;
	
	public static RaycastHit HaD;
	public static RaycastHit Hu1D;
	public static RaycastHit Hr1D;
	public static RaycastHit HtD;
	public static RaycastHit Hi1D;
	public static RaycastHit Ha1D;
	
	/// <summary>
	/// These are distances along the ray in world units, taken from RaycastHit.distance. They stay
	/// 0 until the matching tile first casts, and become infinite on a miss.
	/// </summary>
	public static float DuR;
	public static float DyR;
	public static float Dk1R;
	public static float Dl1R;
	public static float De3R;
	public static float Dt1R;
	public static float Di2R;
	public static float DvR;
	
	public static float DaD;
	public static float Du1D;
	public static float Dr1D;
	public static float DtD;
	public static float Di1D;
	public static float Da1D;
	
	// Use this for initialization
	void Start () {
		// Update replaces this value before its first cast, so what Start stores here is never
		// cast from.
		v = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Both branches give the same result: the origin always sits at z = -1. For example, a
		// position of (2, 3, 0) gives (2, 3, -1), and (2, 3, -1) stays unchanged.
		if(this.transform.position.z == -1) 
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z );
		}
		
		else
		{			
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}

		// Names are compared exactly, so they are case-sensitive. An object whose name matches no
		// case casts nothing.
		if(transform.name  == "u")
		{
			RaycastHit hit;
			// The hit is cleared and the distance set to infinity each frame, and both are written
			// again when the ray strikes something. When it misses, they stay so, and a tile that
			// has moved away does not look joined.
			HuR = new RaycastHit();
			DuR = Mathf.Infinity;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			
			// The transform is stored every frame even when nothing is hit. Readers cannot tell
			// from MuR alone whether HuR holds a hit.
			MuR = transform;
		}
		
		// Unlike the "u" case, a miss here sets only DyR to infinity. HyR keeps the last hit it
		// held. The remaining cases follow this same pattern.
		if(transform.name  == "y")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HyR = hit;
				DyR = hit.distance;
				// The drawn line uses the unit direction, so it is one unit long whatever the hit
				// distance. It is drawn only on a hit.
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				DyR = Mathf.Infinity;
			}
			
			MyR = transform;
		}
		
		if(transform.name  == "k1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hk1R = hit;
				Dk1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				Dk1R = Mathf.Infinity;
			}
			
			Mk1R = transform;
		}
		
		if(transform.name  == "l1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hl1R = hit;
				Dl1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				Dl1R = Mathf.Infinity;
			}
			
			Ml1R = transform;
		}
		
		if(transform.name  == "e3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				He3R = hit;
				De3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				De3R = Mathf.Infinity;
			}
			
			Me3R = transform;
		}
		
		if(transform.name  == "t1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				Dt1R = Mathf.Infinity;
			}
			
			Mt1R = transform;
		}
		
		if(transform.name  == "i2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hi2R = hit;
				Di2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				Di2R = Mathf.Infinity;
			}
			
			Mi2R = transform;
		}
		
		if(transform.name  == "v")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HvR = hit;
				DvR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
				
			}
			else
			{
				DvR = Mathf.Infinity;
			}
			
			MvR = transform;
		}
		
		// From here on, the cases cast straight down along -y from the same z = -1 origin, filling
		// the D fields.
		if(transform.name  == "a")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}
			else
			{
				DaD = Mathf.Infinity;
			}
			
			MaD = transform;
		}
		
		if(transform.name  == "a1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Ha1D = hit;
				Da1D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}
			else
			{
				Da1D = Mathf.Infinity;
			}
			
			Ma1D = transform;
		}
		
		if(transform.name  == "u1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hu1D = hit;
				Du1D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}
			else
			{
				Du1D = Mathf.Infinity;
			}
			
			Mu1D = transform;
		}
		
		if(transform.name  == "r1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hr1D = hit;
				Dr1D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			
			Mr1D = transform;
		}
		
		if(transform.name  == "i1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hi1D = hit;
				Di1D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			
			Mi1D = transform;
		}
		
		// This is the last name case. After it, Update ends, and the statics keep their values
		// until the next cast for each name.
		if(transform.name  == "t")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
				
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			
			MtD = transform;
		}
		
	}
}

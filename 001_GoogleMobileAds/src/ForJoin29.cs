/*
 * Each object carrying this script casts one ray per frame from its own position, moved onto the
 * plane z = -1, if its name is in a fixed set. The ray points right for one group of names and
 * down for another. Its hit, distance and the object's transform go into static fields keyed by
 * that name, which any other code can read. The name "a1" is in both groups, so it fills a right
 * slot and a down slot. Since the slots are static, two objects with the same name overwrite each
 * other, and whichever updates last in a frame wins.
 */
using Parse;
using UnityEngine;


public class ForJoin29 : MonoBehaviour {
	/// <summary>
	/// Transforms of the objects whose rays point right (Vector3.right). Each is reassigned every
	/// frame its object updates, whether or not the ray hit.
	/// </summary>
	public static Transform MuR;
	public static Transform MaR;
	public static Transform Mt1R;
	public static Transform McR;
	public static Transform Ma1R;
	public static Transform Mi2R;
	public static Transform Mu2R;
	public static Transform MlR;
	public static Transform Mo2R;
	public static Transform Ms4R;
	public static Transform Mr1R;
	public static Transform Mi5R;
	
	/// <summary>
	/// Transforms of the objects whose rays point down (Vector3.down). Only "a1" also has a slot in
	/// the right group.
	/// </summary>
	public static Transform Mr2D;
	public static Transform MnD;
	public static Transform Mo1D;
	public static Transform Ma1D;
	public static Transform Me2D;
	public static Transform Mn2D;
	
	/// <summary>
	/// Ray origin for this instance. Update rebuilds it every frame, so the value set in Start only
	/// matters until then.
	/// </summary>
	Vector3 v; 
	
	/// <summary>
	/// These static hits keep the last successful ray result. When a ray misses, the old hit is not
	/// cleared, so it can be stale; the distance becomes infinite.
	/// </summary>
	public static RaycastHit HuR ;
	public static RaycastHit HaR ;
	public static RaycastHit Ht1R ;
	public static RaycastHit HcR ;
	public static RaycastHit Ha1R ;
	public static RaycastHit Hi2R ;
	public static RaycastHit Hu2R ;
	public static RaycastHit HlR ;
	public static RaycastHit Ho2R ;
	public static RaycastHit Hs4R ;
	public static RaycastHit Hr1R ;
	public static RaycastHit Hi5R ;
	public static RaycastHit Hr2D ;
	public static RaycastHit HnD ;
	public static RaycastHit Ho1D ;
	public static RaycastHit Ha1D ;
	public static RaycastHit He2D ;
	public static RaycastHit Hn2D ;
	
	/// <summary>
	/// Each distance starts at 0 and stays 0 until that tile first casts; after that it is the hit
	/// distance, or infinite when the ray hits nothing.
	/// </summary>
	public static float DuR = 0 ;
	public static float DaR = 0 ;
	public static float Dt1R = 0 ;
	public static float DcR = 0 ;
	public static float Da1R = 0 ;
	public static float Di2R = 0 ;
	public static float Du2R = 0 ;
	public static float DlR = 0 ;
	public static float Do2R = 0 ;
	public static float Ds4R = 0 ;
	public static float Dr1R = 0 ;
	public static float Di5R = 0 ;
	public static float Dr2D = 0 ;
	public static float DnD = 0 ;
	public static float Do1D = 0 ;
	public static float Da1D = 0 ;
	public static float De2D = 0 ;
	public static float Dn2D = 0 ;
	
	

	// Use this for initialization
	void Start () {
		
		// Update replaces this before any ray is cast, so no raycast uses the unflattened
		// position.
		v = transform.position ;
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Both branches give the same result: x and y are kept and z becomes -1. For example, (3,
		// 2, 0) and (3, 2, -1) both give an origin of (3, 2, -1).
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x,transform.position.y,transform.position.z );
		}
		
		else
		{
			v = new Vector3 (transform.position.x,transform.position.y,-1 );
		}
		
		// Every check below is a separate if, not an else-if, and matches the exact,
		// case-sensitive object name. A name outside the set casts nothing and writes nothing.
		if (transform.name == "u")
		{
			RaycastHit UpRight ;
			
			// With no maximum distance or layer mask, the ray has unlimited length and tests the
			// default raycast layers. A collider the origin starts inside is not reported.
			if ( Physics.Raycast( v , Vector3.right , out UpRight ))
			{
				HuR = UpRight ;
				DuR = UpRight.distance ;
			
				// The direction has length one, so the editor-only debug line is one unit long no
				// matter how far away the hit is. It is drawn only on a hit.
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
				
			}
			else
			{
				// An infinite distance is the miss signal. Readers can compare against it
				// directly, because the stored hit in HuR still holds the previous frame's data.
				DuR = Mathf.Infinity;
			}
			// This is set after the raycast on every frame, hit or miss, so MuR stays null until
			// an object named "u" has updated at least once.
			MuR = transform ;
		}
		
		if (transform.name == "a")
		{
			RaycastHit Almaqarr ;
			
			if ( Physics.Raycast( v , Vector3.right , out Almaqarr ))
			{
				HaR = Almaqarr ;
				DaR = Almaqarr.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = transform ;
		}
		
		if (transform.name == "t1")
		{
			RaycastHit tarr ;
			
			if ( Physics.Raycast( v , Vector3.right , out tarr ))
			{
				Ht1R = tarr ;
				Dt1R = tarr.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
			}
			else
			{
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform ;
		}
		
		if (transform.name == "c")
		{
			RaycastHit C ;
			
			if ( Physics.Raycast( v , Vector3.right , out C ))
			{
				HcR = C ;
				DcR = C.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				DcR = Mathf.Infinity;
			}
			McR = transform ;
		}
		
		// "a1" is handled here for the right ray and again further down for the downward ray, so
		// one object fills Ha1R/Da1R and Ha1D/Da1D in the same frame.
		if (transform.name == "a1")
		{
			RaycastHit A1 ;
			
			if ( Physics.Raycast( v , Vector3.right , out A1 ))
			{
				Ha1R = A1 ;
				Da1R = A1.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform ;
		}
		
		if (transform.name == "i2")
		{
			RaycastHit I2 ;
			
			if ( Physics.Raycast( v , Vector3.right , out I2 ))
			{
				Hi2R = I2 ;
				Di2R = I2.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Di2R = Mathf.Infinity;
			}
			Mi2R = transform ;
		}
		
		if (transform.name == "u2")
		{
			RaycastHit U2 ;
			
			if ( Physics.Raycast( v , Vector3.right , out U2 ))
			{
				Hu2R = U2 ;
				Du2R = U2.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Du2R = Mathf.Infinity;
			}
			Mu2R = transform ;
		}
		
		if (transform.name == "o2")
		{
			RaycastHit o2 ;
			
			if ( Physics.Raycast( v , Vector3.right , out o2 ))
			{
				Ho2R = o2 ;
				Do2R = o2.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Do2R = Mathf.Infinity;
			}
			Mo2R = transform ;
		}
		
		if (transform.name == "s4")
		{
			RaycastHit S4 ;
			
			if ( Physics.Raycast( v , Vector3.right , out S4 ))
			{
				Hs4R = S4 ;
				Ds4R = S4.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Ds4R = Mathf.Infinity;
			}
			Ms4R = transform ;
		}
		
		if (transform.name == "l")
		{
			RaycastHit L ;
			
			if ( Physics.Raycast( v , Vector3.right , out L ))
			{
				HlR = L ;
				DlR = L.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				DlR = Mathf.Infinity;
			}
			MlR = transform ;
		}
		
		if (transform.name == "r1")
		{
			RaycastHit R1 ;
			
			if ( Physics.Raycast( v , Vector3.right , out R1 ))
			{
				Hr1R = R1 ;
				Dr1R = R1.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform ;
		}
		
		if (transform.name == "i5")
		{
			RaycastHit I5 ;
			
			if ( Physics.Raycast( v , Vector3.right , out I5 ))
			{
				Hi5R = I5 ;
				Di5R = I5.distance ;
			
				Debug.DrawRay ( v , Vector3.right , Color.red );
				
				
				
			}
			else
			{
				Di5R = Mathf.Infinity;
			}
			Mi5R = transform ;
		}
		
		// From this block on, rays point down (negative y) and fill the fields ending in D. The
		// origin is the same z = -1 point used for the right rays.
		if (transform.name == "r2")
		{
			RaycastHit R2 ;
			
			if ( Physics.Raycast( v , Vector3.down , out R2 ))
			{
				Hr2D = R2 ;
				Dr2D = R2.distance ;
			
				Debug.DrawRay ( v , Vector3.down , Color.red );
				
				
				
			}
			else
			{
				Dr2D = Mathf.Infinity;
			}
			Mr2D = transform ;
		}
		
		if (transform.name == "n")
		{
			RaycastHit N ;
			
			if ( Physics.Raycast( v , Vector3.down , out N ))
			{
				HnD = N ;
				DnD = N.distance ;
			
				Debug.DrawRay ( v , Vector3.down , Color.red );
				
				
				
			}
			else
			{
				DnD = Mathf.Infinity;
			}
			MnD = transform ;
		}
		
		if (transform.name == "o1")
		{
			RaycastHit O1 ;
			
			if ( Physics.Raycast( v , Vector3.down , out O1 ))
			{
				Ho1D = O1 ;
				Do1D = O1.distance ;
			
				Debug.DrawRay ( v , Vector3.down , Color.red );
				
				
				
			}
			else
			{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform ;
		}
		
		// This is the second "a1" block, so the downward cast runs after the right cast within the
		// same Update. The local A1 here is a different variable from the earlier one.
		if (transform.name == "a1")
		{
			RaycastHit A1 ;
			
			if ( Physics.Raycast( v , Vector3.down , out A1 ))
			{
				Ha1D = A1 ;
				Da1D = A1.distance ;
			
				Debug.DrawRay ( v , Vector3.down , Color.red );
				
				
				
			}
			else
			{
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform ;
		}
		
		if (transform.name == "e2")
		{
			RaycastHit E2 ;
			
			if ( Physics.Raycast( v , Vector3.down , out E2 ))
			{
				He2D = E2 ;
				De2D = E2.distance ;
			
				Debug.DrawRay ( v , Vector3.down , Color.red );
				
				
				
			}
			else
			{
				De2D = Mathf.Infinity;
			}
			Me2D = transform ;
		}
		
		if (transform.name == "n2")
		{
			RaycastHit N2 ;
			
			if ( Physics.Raycast( v , Vector3.down , out N2 ))
			{
				Hn2D = N2 ;
				Dn2D = N2.distance ;
			
				Debug.DrawRay ( v , Vector3.down , Color.red );
				
				
				
			}
			else
			{
				// As with the right-pointing slots, a miss sets only the distance. Hn2D and Mn2D
				// are then handled as in every other block.
				Dn2D = Mathf.Infinity;
			}
			Mn2D = transform ;
		}
	}
}

/*
 * Every frame, each object with this script whose name is one of thirteen fixed names casts a ray
 * from its position, moved onto the z = -1 plane, along either world right or world down, and
 * publishes the result in static fields. Names whose fields end in R cast right; names whose
 * fields end in D cast down. Because the fields are static, other scripts can read the latest hit,
 * distance and transform through the class without a reference to any instance, and each name
 * writes only its own three slots.
 */
using UnityEngine;

public class ForJoin34 : MonoBehaviour {

	/// <summary>
	/// The object with the matching name writes its slot every frame, and the slot stays null until
	/// that object first runs Update; if two objects share a name, whichever updates last in the
	/// frame wins.
	/// </summary>
	public static Transform MrR;
	public static Transform MmR;
	public static Transform MiR;
	public static Transform Mn1R;
	public static Transform Mr1R;
	public static Transform MeR;
	public static Transform Mn2R;
	public static Transform Mm2D;
	public static Transform MlD;
	public static Transform Mp1D;
	public static Transform Mb1D;
	public static Transform Ml1D;
	public static Transform Mi1D;
	
	/// <summary>
	/// The ray origin is rebuilt at the start of every Update before any cast uses it.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// These hold the last successful hit for each name; before any hit they hold the default
	/// RaycastHit.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HmR;
	public static RaycastHit HiR;
	public static RaycastHit Hn1R;
	public static RaycastHit Hr1R;
	public static RaycastHit HeR;
	public static RaycastHit Hn2R;
	public static RaycastHit Hm2D;
	public static RaycastHit HlD;
	public static RaycastHit Hp1D;
	public static RaycastHit Hb1D;
	public static RaycastHit Hl1D;
	public static RaycastHit Hi1D;
	/// <summary>
	/// Each is the hit distance in world units, or Mathf.Infinity after a miss, and 0 until the
	/// first Update; for example, an origin at (2, 0, -1) casting right onto a collider face at x =
	/// 5 gives 3.
	/// </summary>
	public static float DrR;
	public static float DmR;
	public static float DiR;
	public static float Dn1R;
	public static float Dr1R;
	public static float DeR;
	public static float Dn2R;
	public static float Dm2D;
	public static float DlD;
	public static float Dp1D;
	public static float Db1D;
	public static float Dl1D;
	public static float Di1D;
	// Use this for initialization
	void Start () {
	
		v = transform.position;

	}
	
	// Update is called once per frame
	void Update () {
		// Either branch yields the position with z set to -1, so an object at (2, 0, 0) casts from
		// (2, 0, -1).
		if(transform.position.z == -1f)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else 
		{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}
		// The name checks are exact and case-sensitive; an object with any other name computes v
		// and does nothing else.
		if(transform.name == "r")
		{

			RaycastHit HR;
			// A miss leaves HrR holding the last frame's hit and sets DrR to infinity, so no stale
			// distance survives; MrR is refreshed every frame.
			if(Physics.Raycast(v,Vector3.right, out HR))
			{
				HrR = HR;
				DrR = HR.distance;
				// This draws a one-unit red segment in the Scene view, only on hits, whatever the
				// real hit distance.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if(transform.name == "m")
		{
			
			RaycastHit HR;
			// No maximum distance or layer mask is passed, so the ray is unbounded and tests the
			// default layers.
			if(Physics.Raycast(v,Vector3.right, out HR))
			{
				HmR = HR;
				DmR = HR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DmR = Mathf.Infinity;
			}
			MmR = transform;
		}	
		if(transform.name == "i")
		{
			
			RaycastHit HR;
			if(Physics.Raycast(v,Vector3.right, out HR))
			{
				HiR = HR;
				DiR = HR.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if(transform.name == "n1")
		{

			RaycastHit H;
			if(Physics.Raycast(v,Vector3.right, out H))
			{
				Hn1R = H;
				Dn1R = H.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
		}
		if(transform.name == "r1")
		{
			
			RaycastHit H;
			if(Physics.Raycast(v,Vector3.right, out H))
			{
				Hr1R = H;
				Dr1R = H.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}	
		if(transform.name == "e")
		{
			
			RaycastHit H;
			if(Physics.Raycast(v,Vector3.right, out H))
			{
				HeR = H;
				DeR = H.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}
		if(transform.name == "n2")
		{
			
			RaycastHit H;
			if(Physics.Raycast(v,Vector3.right, out H))
			{
				Hn2R = H;
				Dn2R = H.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dn2R = Mathf.Infinity;
			}
			Mn2R = transform;
		}
		// From here the casts go along world down instead of right, with the same miss and publish
		// handling.
		if(transform.name == "m2")
		{
			
			RaycastHit HD;
			if(Physics.Raycast(v,Vector3.down, out HD))
			{
				Hm2D = HD;
				Dm2D = HD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Dm2D = Mathf.Infinity;
			}
			Mm2D = transform;
		}
		if(transform.name == "l")
		{
			
			RaycastHit HD;
			if(Physics.Raycast(v,Vector3.down, out HD))
			{
				HlD = HD;
				DlD = HD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}	
		if(transform.name == "p1")
		{
			
			RaycastHit HD;
			if(Physics.Raycast(v,Vector3.down, out HD))
			{
				Hp1D = HD;
				Dp1D = HD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Dp1D = Mathf.Infinity;
			}

			Mp1D = transform;
		}
		if(transform.name == "b1")
		{
			
			RaycastHit HD;
			if(Physics.Raycast(v,Vector3.down, out HD))
			{
				Hb1D = HD;
				Db1D = HD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Db1D = Mathf.Infinity;
			}
			Mb1D = transform;
		}
		if(transform.name == "l1")
		{
			
			RaycastHit HD;
			if(Physics.Raycast(v,Vector3.down, out HD))
			{
				Hl1D = HD;
				Dl1D = HD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Dl1D = Mathf.Infinity;
			}
			Ml1D = transform;
		}
		if(transform.name == "i1")
		{
			
			RaycastHit HD;
			if(Physics.Raycast(v,Vector3.down, out HD))
			{
				Hi1D = HD;
				Di1D = HD.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}

	}
}

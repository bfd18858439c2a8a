/*
 * Each frame, a GameObject carrying this component checks its own name against twelve fixed names
 * and, on a match, casts a ray from its position with z forced to -1. Eight names cast to the
 * right and four cast down. The hit, its distance and the object's transform go into static fields
 * named for that name. Because the fields are static, every instance writes into one shared set
 * that other code can read. If two objects share a name, whichever updates last in a frame wins.
 */
using UnityEngine;
using Parse;

public class ForJoin45 : MonoBehaviour {
	/// <summary>
	/// Each is set every frame to the matching named object's transform and stays null until such
	/// an object has run Update.
	/// </summary>
	public static Transform MaR; 
	public static Transform MkR; 
	public static Transform MeR; 
	public static Transform Ma1R; 
	public static Transform MpR; 
	public static Transform Mm1R; 
	public static Transform Mm3R; 
	public static Transform MbR; 
	public static Transform MiD; 
	public static Transform MoD; 
	public static Transform Me1D; 
	public static Transform Mm2D; 
	/// <summary>
	/// Ray origin: the object's x and y, with z always -1.
	/// </summary>
	Vector3 v; 	
	public static RaycastHit HaR; 
	public static RaycastHit HkR; 
	public static RaycastHit HeR; 
	public static RaycastHit Ha1R; 
	public static RaycastHit HpR; 
	public static RaycastHit Hm1R; 
	public static RaycastHit Hm3R; 
	public static RaycastHit HbR; 
	public static RaycastHit HiD; 
	public static RaycastHit HoD; 
	public static RaycastHit He1D; 
	public static RaycastHit Hm2D; 
	/// <summary>
	/// Hit distance from the origin, or Mathf.Infinity on a miss, so a check such as distance &lt;
	/// limit is false when nothing was hit.
	/// </summary>
	public static float DaR; 
	public static float DkR; 
	public static float DeR; 
	public static float Da1R; 
	public static float DpR; 
	public static float Dm1R; 
	public static float Dm3R; 
	public static float DbR; 
	public static float DiD; 
	public static float DoD; 
	public static float De1D; 
	public static float Dm2D; 
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give z = -1; for example, position (3, 2, 0) casts from (3, 2, -1), and
		// (3, 2, -1) casts from the same point. The comparison is an exact float match.
		if (transform.position.z == -1) {
				v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
				v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		if(transform.name == "a")
		{
			RaycastHit h;
			// On a miss the fields keep the last hit and the distance becomes infinite, so a tile
			// that has moved away no longer reports its old neighbour.
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HaR = h;
				DaR=h.distance;
				// The direction is unit length, so only a one-unit segment is drawn, in the Scene
				// view, for one frame.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DaR=Mathf.Infinity;
			}
			// The transform is published whether or not the ray hit.
			MaR=transform;

		}
		if(transform.name == "k")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HkR = h;
				DkR=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DkR=Mathf.Infinity;
			}
			MkR=transform;

		}
		if(transform.name == "e")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HeR = h;
				DeR=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DeR=Mathf.Infinity;
			}
			MeR=transform;
			
		}
		if(transform.name == "a1")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				Ha1R = h;
				Da1R=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Da1R=Mathf.Infinity;
			}
			Ma1R=transform;

		}
		if(transform.name == "p")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HpR = h;
				DpR=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DpR=Mathf.Infinity;
			}
			MpR=transform;

		}
		if(transform.name == "m1")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				Hm1R = h;
				Dm1R=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dm1R=Mathf.Infinity;
			}
			Mm1R=transform;

		}
		if(transform.name == "m3")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				Hm3R = h;
				Dm3R=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dm3R=Mathf.Infinity;
			}
			Mm3R=transform;

		}
		if(transform.name == "b")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HbR = h;
				DbR=h.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DbR=Mathf.Infinity;
			}
			MbR=transform;

		}
		// From here on, the four remaining names cast downward instead of right and fill the
		// D-suffixed fields.
		if(transform.name == "i")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				HiD = h;
				DiD=h.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DiD=Mathf.Infinity;
			}
			MiD=transform;

		}
		if(transform.name == "o")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				HoD = h;
				DoD=h.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DoD=Mathf.Infinity;
			}
			MoD=transform;

		}
		if(transform.name == "e1")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				He1D = h;
				De1D=h.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				De1D=Mathf.Infinity;
			}
			Me1D=transform;

		}
		if(transform.name == "m2")
		{
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				Hm2D = h;
				Dm2D=h.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Dm2D=Mathf.Infinity;
			}
			Mm2D=transform;

		}
	}


}

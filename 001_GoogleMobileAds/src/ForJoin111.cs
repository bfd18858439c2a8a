using UnityEngine;

public class ForJoin111 : MonoBehaviour 
{
	
	/// <summary>
	/// Each static slot is shared by every instance and filled by whichever object carries the
	/// matching name; if two objects share a name, the one whose Update runs last in a frame wins.
	/// </summary>
	public static Transform MnR;
	public static Transform MrR;
	public static Transform MaR;
	public static Transform Ma1R;
	public static Transform Ml1R;
	public static Transform Mi5R;
	
	/// <summary>
	/// Transforms of the objects whose ray is cast downward (−y), as opposed to the rightward group
	/// above.
	/// </summary>
	public static Transform Ma2D;
	public static Transform Mr1D;
	public static Transform Mb2D;
	public static Transform Mi2D;
	
	/// <summary>
	/// Origin of this frame's ray. It is recomputed at the start of every Update, so the value from
	/// Start only lasts until the first frame.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// Last successful hit per named object. On a miss the hit field keeps its previous value, and
	/// only the matching distance changes.
	/// </summary>
	public static RaycastHit HnR;
	public static RaycastHit HrR;
	public static RaycastHit HaR;
	public static RaycastHit Ha1R;
	public static RaycastHit Hl1R;
	public static RaycastHit Hi5R;
	
	public static RaycastHit Ha2D;
	public static RaycastHit Hr1D;
	public static RaycastHit Hb2D;
	public static RaycastHit Hi2D;
	
	/// <summary>
	/// Hit distance per named object, or Mathf.Infinity when the ray found no collider.
	/// </summary>
	public static float DnR;
	public static float DrR;
	public static float DaR;
	public static float Da1R;
	public static float Dl1R;
	public static float Di5R;
	
	public static float Da2D;
	public static float Dr1D;
	public static float Db2D;
	public static float Di2D;
	
	void Start () 
	{
		v = transform.position;
	}
	
	void Update () 
	{
		// Both branches give the same result: the ray starts at the object's x and y with z fixed
		// at −1. For example, position (3, 2, 0) gives the origin (3, 2, −1).
		if (transform.position.z == -1)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}
		
		// Objects with other names cast no ray and leave the static fields untouched.
		if (transform.name == "n")
		{
			RaycastHit hitInfo;
			// No maximum distance is passed, so the ray is unbounded. DrawRay shows only one unit
			// of it, in the Scene view.
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				HnR = hitInfo;
				DnR = hitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DnR = Mathf.Infinity;
			}
			// The transform is stored every frame, even when the ray misses.
			MnR = transform;
		}
		
		if (transform.name == "r")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				HrR = hitInfo;
				DrR = hitInfo.distance;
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
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				HaR = hitInfo;
				DaR = hitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		
		if (transform.name == "a1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				Ha1R = hitInfo;
				Da1R = hitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		
		if (transform.name == "l1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				Hl1R = hitInfo;
				Dl1R = hitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		
		if (transform.name == "i5")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo))
			{
				Hi5R = hitInfo;
				Di5R = hitInfo.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di5R = Mathf.Infinity;
			}
			Mi5R = transform;
		}
		
		if (transform.name == "a2")
		{
			RaycastHit hitInfo;
			// From here on the rays point down instead of right.
			if (Physics.Raycast(v, Vector3.down, out hitInfo))
			{
				Ha2D = hitInfo;
				Da2D = hitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Da2D = Mathf.Infinity;
			}
			Ma2D = transform;
		}
		
		if (transform.name == "r1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.down, out hitInfo))
			{
				Hr1D = hitInfo;
				Dr1D = hitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		
		if (transform.name == "b2")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.down, out hitInfo))
			{
				Hb2D = hitInfo;
				Db2D = hitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Db2D = Mathf.Infinity;
			}
			Mb2D = transform;
		}
		
		if (transform.name == "i2")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.down, out hitInfo))
			{
				Hi2D = hitInfo;
				Di2D = hitInfo.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
	}
}

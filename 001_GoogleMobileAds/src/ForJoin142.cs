/*
 * Each frame, a scene object whose name matches one of eighteen fixed names casts a ray from its
 * own position, with z pinned to -1, to the right for eight names or downward for the other ten.
 * It publishes the result in static fields for other code to read. Each name has a trio: the M
 * field holds the object's transform, the H field the raycast hit, and the D field the hit
 * distance, or infinity when nothing was found. Because the fields are static and shared by all
 * instances, two objects with the same name overwrite each other, and the later Update in the
 * frame wins.
 */
using UnityEngine;

public class ForJoin142 : MonoBehaviour
{
	public static Transform MlR;
	public static Transform Ma1R;
	public static Transform MzR;
	public static Transform Mt1R;
	public static Transform Ml2R;
	public static Transform Ml5R;
	public static Transform MmR;
	public static Transform Mn4R;
	
	public static Transform Me1D;
	public static Transform MrD;
	public static Transform Mp1D;
	public static Transform Ma5D;
	public static Transform Mi4D;
	public static Transform Mn1D;
	public static Transform Ml1D;
	public static Transform MhD;
	public static Transform MdD;
	public static Transform Mt2D;
	
	/// <summary>
	/// Ray origin, rebuilt at the top of every Update, so the value set in Start is replaced before
	/// any ray is cast.
	/// </summary>
	Vector3 v;
	
	public static RaycastHit HlR;
	public static RaycastHit Ha1R;
	public static RaycastHit HzR;
	public static RaycastHit Ht1R;
	public static RaycastHit Hl2R;
	public static RaycastHit Hl5R;
	public static RaycastHit HmR;
	public static RaycastHit Hn4R;
	
	public static RaycastHit He1D;
	public static RaycastHit HrD;
	public static RaycastHit Hp1D;
	public static RaycastHit Ha5D;
	public static RaycastHit Hi4D;
	public static RaycastHit Hn1D;
	public static RaycastHit Hl1D;
	public static RaycastHit HhD;
	public static RaycastHit HdD;
	public static RaycastHit Ht2D;
	
	/// <summary>
	/// Distance in world units from the ray origin to the first collider hit, or Mathf.Infinity
	/// when the object's latest ray found nothing.
	/// </summary>
	public static float DlR;
	public static float Da1R;
	public static float DzR;
	public static float Dt1R;
	public static float Dl2R;
	public static float Dl5R;
	public static float DmR;
	public static float Dn4R;
	
	public static float De1D;
	public static float DrD;
	public static float Dp1D;
	public static float Da5D;
	public static float Di4D;
	public static float Dn1D;
	public static float Dl1D;
	public static float DhD;
	public static float DdD;
	public static float Dt2D;

	void Start ()
	{
		v = transform.position;

	}
	
	void Update ()
	{
		// Both branches leave z at -1: a position already at z == -1 is copied as is, otherwise x
		// and y are kept and z is replaced, so a tile at (3, 2, 0) casts from (3, 2, -1). Every
		// ray therefore runs in the same z plane, whatever the object's depth.
		if(transform.position.z == -1)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}
		
		// Names are compared exactly and case-sensitively, so an object enters at most one block
		// below; an object with any other name casts no ray and writes nothing.
		if(name == "l")
		{
			RaycastHit hit;
			// When the ray hits nothing, the hit is cleared and the distance set to infinity, so
			// a tile that has moved apart no longer reads as joined.
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HlR = hit;
				DlR =  hit.distance;
				// The drawn line is one unit long because the direction has length 1, so it does
				// not show the hit distance; it appears only in the editor's Scene view.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				HlR = hit;
				DlR = Mathf.Infinity;
			}
			// The transform is published whether or not the ray hit, so readers can still find
			// this tile when its distance is infinity.
			MlR = this.transform;
		}
		if(name == "a1")
		{
			RaycastHit hit;
			// No maximum distance is given, so any collider to the right counts: an origin at x =
			// 2 with a neighbour's face at x = 3 gives a distance of 1.
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Ha1R = hit;
				Da1R =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				// Unlike the "l" block, a miss here and in every later block only resets the
				// distance, and the H field keeps the last hit found. The distance is therefore
				// what shows whether that hit is current.
				Da1R =  Mathf.Infinity;
			}
			Ma1R = this.transform;
		}
		if(name == "z")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HzR = hit;
				DzR =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DzR =  Mathf.Infinity;
			}
			MzR = this.transform;
		}
		if(name == "t1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Ht1R = hit;
				Dt1R =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt1R =  Mathf.Infinity;
			}
			Mt1R = this.transform;
		}
		if(name == "l2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hl2R = hit;
				Dl2R =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dl2R =  Mathf.Infinity;
			}
			Ml2R = this.transform;
		}
		if(name == "l5")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hl5R = hit;
				Dl5R =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dl5R =  Mathf.Infinity;
			}
			Ml5R = this.transform;
		}
		if(name == "m")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				HmR = hit;
				DmR =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DmR =  Mathf.Infinity;
			}
			MmR = this.transform;
		}
		if(name == "n4")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit))
			{
				Hn4R = hit;
				Dn4R =  hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dn4R =  Mathf.Infinity;
			}
			Mn4R = this.transform;
		}
		
		//down
		if(name == "e1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				He1D = hit;
				De1D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De1D =  Mathf.Infinity;
			}
			Me1D = this.transform;
		}
		if(name == "r")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HrD = hit;
				DrD =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DrD =  Mathf.Infinity;
			}
			MrD = this.transform;
		}
		if(name == "p1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hp1D = hit;
				Dp1D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dp1D =  Mathf.Infinity;
			}
			Mp1D = this.transform;
		}
		if(name == "a5")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Ha5D = hit;
				Da5D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Da5D =  Mathf.Infinity;
			}
			Ma5D = this.transform;
		}
		if(name == "i4")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hi4D = hit;
				Di4D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Di4D =  Mathf.Infinity;
			}
			Mi4D = this.transform;
		}
		if(name == "n1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hn1D = hit;
				Dn1D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dn1D =  Mathf.Infinity;
			}
			Mn1D = this.transform;
		}
		if(name == "l1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Hl1D = hit;
				Dl1D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dl1D =  Mathf.Infinity;
			}
			Ml1D = this.transform;
		}
		if(name == "h")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HhD = hit;
				DhD =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DhD =  Mathf.Infinity;
			}
			MhD = this.transform;
		}
		if(name == "d")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				HdD = hit;
				DdD =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DdD =  Mathf.Infinity;
			}
			MdD = this.transform;
		}
		if(name == "t2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit))
			{
				Ht2D = hit;
				Dt2D =  hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				// When nothing lies below, only the distance becomes infinity; Ht2D still holds
				// the last hit, and Mt2D is set on the next line either way.
				Dt2D =  Mathf.Infinity;
			}
			Mt2D = this.transform;
		}
	}
}

/*
 * Lets up to ten named objects each look for a neighbour with a physics ray and publish the result
 * in static fields that other scripts can read. Every frame, each instance moves its cast origin
 * to z = -1. If its GameObject name is one of ten fixed names, it casts one unbounded ray: five
 * names cast along +x and five along -y. A hit stores the RaycastHit and its distance, a miss sets
 * the distance to infinity, and the object's transform is stored in either case. Unity does not
 * fix the Update order between objects, so a reader may see this frame's values or the previous
 * frame's.
 */
using UnityEngine;

public class ForJoin141 : MonoBehaviour
{
	/// <summary>
	/// Each is null until its named object has run Update once. If two objects share a name, the
	/// one that updates last wins.
	/// </summary>
	public static Transform Me1R;
	public static Transform Ml1R;
	public static Transform Ma2R;
	public static Transform MtR;
	public static Transform Ma3R;
	public static Transform MlD;
	public static Transform Ma1D;
	public static Transform MrD;
	public static Transform Mo1D;
	public static Transform Ma5D;

	Vector3 v;

	/// <summary>
	/// Default RaycastHit until the first hit for that tile; the distance is zero until the tile
	/// first casts and infinite after a miss.
	/// </summary>
	public static RaycastHit He1R;
	public static RaycastHit Hl1R;
	public static RaycastHit Ha2R;
	public static RaycastHit HtR;
	public static RaycastHit Ha3R;
	public static RaycastHit HlD;
	public static RaycastHit Ha1D;
	public static RaycastHit HrD;
	public static RaycastHit Ho1D;
	public static RaycastHit Ha5D;

	/// <summary>
	/// Distance in world units from the z = -1 origin to the hit point.
	/// </summary>
	public static float De1R;
	public static float Dl1R;
	public static float Da2R;
	public static float DtR;
	public static float Da3R;
	public static float DlD;
	public static float Da1D;
	public static float DrD;
	public static float Do1D;
	public static float Da5D;

	// Use this for initialization
	void Start () 
	{
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches give (x, y, -1), so a position of (2, 3, 0) casts from (2, 3, -1).
		if(transform.position.z == -1)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}
		

		// Names are compared exactly and case-sensitively. Because the ten names differ, at most
		// one block runs per object.
		if(transform.name == "e1")
		{
			// A miss leaves the previous frame's hit in place, so the hit slot keeps the last value
			// seen and is not cleared; the distance becomes infinite.
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.right,out R))
			{
				He1R = R;
				De1R = R.distance;
				// Draws a one-unit segment in the Scene view, not the full distance to the hit.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				De1R = Mathf.Infinity;
			}

			Me1R = transform;
		}

		if(transform.name == "l1")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.right,out R))
			{
				Hl1R = R;
				Dl1R = R.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dl1R = Mathf.Infinity;
			}

			Ml1R = transform;
		}

		if(transform.name == "a2")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.right,out R))
			{
				Ha2R = R;
				Da2R = R.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Da2R = Mathf.Infinity;
			}

			Ma2R = transform;
		}

		if(transform.name == "t")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.right,out R))
			{
				HtR = R;
				DtR = R.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DtR = Mathf.Infinity;
			}

			MtR = transform;
		}

		if(transform.name == "a3")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.right,out R))
			{
				Ha3R = R;
				Da3R = R.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Da3R = Mathf.Infinity;
			}

			Ma3R = transform;
		}

		// From here the casts point down (-y) and fill the fields ending in D.
		if(transform.name == "l")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.down,out R))
			{
				HlD = R;
				DlD = R.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DlD = Mathf.Infinity;
			}

			MlD = transform;
		}

		if(transform.name == "a1")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.down,out R))
			{
				Ha1D = R;
				Da1D = R.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Da1D = Mathf.Infinity;
			}

			Ma1D = transform;
		}

		if(transform.name == "r")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.down,out R))
			{
				HrD = R;
				DrD = R.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DrD = Mathf.Infinity;
			}

			MrD = transform;
		}

		if(transform.name == "o1")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.down,out R))
			{
				Ho1D = R;
				Do1D = R.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Do1D = Mathf.Infinity;
			}

			Mo1D = transform;
		}

		if(transform.name == "a5")
		{
			RaycastHit R;
			if(Physics.Raycast(v,Vector3.down,out R))
			{
				Ha5D = R;
				Da5D = R.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Da5D = Mathf.Infinity;
			}

			Ma5D = transform;
		}
	}
}

/*
 * Each object with this script casts rays from its own position, with depth pinned to -1, and
 * stores the results in static fields chosen by the object's name. Names a, w, r1, g2, o2, b2, i,
 * o1 and l1 cast to the right, and a, n1, a1, a3 and g4 cast down, so an object named a fills both
 * sets. Each name gets its hit, its distance and the object's transform, so other code can read
 * them without a reference to this instance. The values refresh every frame, and if two objects
 * share a name, whichever updates later in the frame overwrites the slot.
 */
using UnityEngine;

public class ForJoin169 : MonoBehaviour
{
	/// <summary>
	/// Transforms of the objects that last wrote each slot. Fields ending in R are fed by rightward
	/// rays and those ending in D by downward rays.
	/// </summary>
	static public Transform MaR, MwR,Mr1R, Mg2R, Mo2R, Mb2R, MiR, Mo1R, Ml1R,
	Ma3D, Mg4D,MaD,Mn1D;
	private Vector3 v;
	static public RaycastHit HaR, HwR,Hr1R,Hg2R,Ho2R,Hb2R,HiR,Ho1R,Hl1R
		,Ha3D,Hg4D,HaD,Hn1D;
	/// <summary>
	/// Hit distances along each ray. Mathf.Infinity means the last cast found nothing.
	/// </summary>
	static public float DaR, DwR, Dr1R, Dg2R, Do2R, Db2R, DiR, Do1R, Dl1R,
	Da3D,Dg4D,DaD,Dn1D,Da1D;
	static public Transform Ma1D;
	static public RaycastHit Ha1D;
	void Start ()
	{
		// Update recomputes v before every raycast, so the casts never use this starting value.
		v = transform.position;
	}

	void Update ()
	{
		// Both branches give the same origin with z set to -1. For example, position (2, 3, 0)
		// gives (2, 3, -1), so every cast runs in one depth plane.
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		if (transform.name == "a")
		{
			RaycastHit hitInfo;
			// On a miss the hit field is cleared and the distance set to infinity, so readers see
			// no neighbour.
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				HaR = hitInfo;
				DaR = hitInfo.distance;
				// The direction vector is not scaled, so the debug line is one unit long whatever
				// the hit distance.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				HaR = new RaycastHit ();
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		if (transform.name == "w")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				HwR = hitInfo;
				DwR = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				// On a miss only the distance changes and HwR keeps its last hit. The same holds
				// for every branch except a's rightward one, so readers should test the distance.
				DwR = Mathf.Infinity;
			}		
			MwR = transform;
		}
		if (transform.name == "r1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				Hr1R = hitInfo;
				Dr1R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				Dr1R = Mathf.Infinity;
			}	
			Mr1R = transform;
		}
		if (transform.name == "g2")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				Hg2R = hitInfo;
				Dg2R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				Dg2R = Mathf.Infinity;
			}	
			Mg2R = transform;
		}
		if (transform.name == "o2")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				Ho2R = hitInfo;
				Do2R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				Do2R = Mathf.Infinity;
			}	
			Mo2R = transform;
		}
		if (transform.name == "b2")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				Hb2R = hitInfo;
				Db2R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				Db2R = Mathf.Infinity;
			}		
			Mb2R = transform;
		}
		if (transform.name == "i")
		{
			RaycastHit hitInfo;

			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				HiR = hitInfo;
				DiR = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}		
			MiR = transform;
		}
		if (transform.name == "o1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				Ho1R = hitInfo;
				Do1R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				Do1R = Mathf.Infinity;
			}		
			Mo1R = transform;
		}if (transform.name == "l1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.right, out hitInfo))
			{
				Hl1R = hitInfo;
				Dl1R = hitInfo.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);

			}
			else
			{
				Dl1R = Mathf.Infinity;
			}		
			Ml1R = transform;
		}//Dir2
		// Downward pass. An object named a runs both passes each frame.
		if (transform.name == "a")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.down, out hitInfo))
			{
				HaD = hitInfo;
				DaD = hitInfo.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);		

			}
			else
			{
				DaD = Mathf.Infinity;
			}		
			MaD = transform;
		}
		if (transform.name == "n1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.down, out hitInfo))
			{
				Hn1D = hitInfo;
				Dn1D = hitInfo.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);		

			}
			else
			{
				Dn1D = Mathf.Infinity;
			}		
			Mn1D = transform;
		}
		// Ha1D, Da1D and Ma1D are declared apart from the other fields but follow the same
		// pattern.
		if (transform.name == "a1")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.down, out hitInfo))
			{
				Ha1D = hitInfo;
				Da1D = hitInfo.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);		

			}
			else
			{
				Da1D = Mathf.Infinity;
			}		
			Ma1D = transform;
		}
		if (transform.name == "a3")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.down, out hitInfo))
			{
				Ha3D = hitInfo;
				Da3D = hitInfo.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);		

			}
			else
			{
				Da3D = Mathf.Infinity;
			}		
			Ma3D = transform;
		}
		if (transform.name == "g4")
		{
			RaycastHit hitInfo;
			if (Physics.Raycast (v, Vector3.down, out hitInfo))
			{
				Hg4D = hitInfo;
				Dg4D = hitInfo.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);		

			}
			else
			{
				Dg4D = Mathf.Infinity;
			}		
			Mg4D = transform;
		}
	}
}

/*
 * Each frame, an object carrying this behaviour casts one or two rays from its own x and y at
 * depth z = -1, choosing the direction by its exact name. It writes the hit, the distance and its
 * own transform into static slots for that name and direction. Names i, t1, a, l1, r, h2 and t4
 * cast right; t, c, a1, l2, i5, e, w1, p2, t4 and p cast down. Because the slots are static, all
 * instances share them, and if two objects have the same name, whichever updates last in a frame
 * wins.
 */
using UnityEngine;
using Parse;

public class ForJoin148: MonoBehaviour {
	/// <summary>
	/// Each slot holds the transform that last wrote it: R slots for rightward casts, D slots for
	/// downward ones. A slot stays null until an object with the matching name has run Update.
	/// </summary>
	public static Transform MiR, Mt1R, MaR, Ml1R, MrR, Mh2R, Mt4R, MtD, McD, Ma1D, Ml2D, Mi5D, MeD, Mw1D, Mp2D, Mt4D, MpD;
	Vector3 v;
	/// <summary>
	/// Last recorded hit per slot; a missed cast does not overwrite it.
	/// </summary>
	public static RaycastHit HiR,Ht1R,HaR, Hl1R, HrR, Hh2R, Ht4R, HtD, HcD, Ha1D, Hl2D, Hi5D, HeD, Hw1D, Hp2D, Ht4D, HpD;
	/// <summary>
	/// Distance to the hit per slot; Mathf.Infinity means the latest cast hit nothing.
	/// </summary>
	public static float DiR, Dt1R, DaR, Dl1R, DrR, Dh2R, Dt4R, DtD, DcD, Da1D, Dl2D, Di5D, DeD, Dw1D, Dp2D, Dt4D, DpD;

	void Start () {
		v = transform.position;
	}//Start

	void Update () {
		// Both branches give an origin with z = -1, so every ray starts on that plane whatever the
		// object's depth: a position of (3, 2, 0) casts from (3, 2, -1).
		if(transform.position.z == -1)
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		else
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		// Each name test is a separate if, not an else-if chain, so one object can fill several
		// slots. Names that match no test write nothing.
		if(transform.name == "i")
		{
			RaycastHit hit;
			// On a miss the hit keeps the previous frame's value and the distance becomes infinite,
			// so readers see no stale neighbour.
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				HiR = hit;
				DiR = hit.distance;
				// The drawn line is only one unit long, the length of the direction vector, not
				// the length to the hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}
			// The transform is stored on a hit or a miss alike.
			MiR = transform;
		}
		if(transform.name == "t1")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform;
		}
		if(transform.name == "a")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		if(transform.name == "l1")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				Hl1R = hit;
				Dl1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}
		if(transform.name == "r")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				HrR = hit;
				DrR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if(transform.name == "h2")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				Hh2R = hit;
				Dh2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dh2R = Mathf.Infinity;
			}
			Mh2R = transform;
		}
		if(transform.name == "t4")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit))
			{
				Ht4R = hit;
				Dt4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dt4R = Mathf.Infinity;
			}
			Mt4R = transform;
		}


		// Downward casts start here and record into the D slots.
		if(transform.name == "t")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}
		if(transform.name == "c")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				HcD = hit;
				DcD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DcD = Mathf.Infinity;
			}
			McD = transform;
		}
		if(transform.name == "a1")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				Ha1D = hit;
				Da1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform;
		}
		if(transform.name == "l2")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				Hl2D = hit;
				Dl2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dl2D = Mathf.Infinity;
			}
			Ml2D = transform;
		}
		if(transform.name == "i5")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				Hi5D = hit;
				Di5D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Di5D = Mathf.Infinity;
			}
			Mi5D = transform;
		}
		if(transform.name == "e")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				HeD = hit;
				DeD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if(transform.name == "w1")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				Hw1D = hit;
				Dw1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dw1D = Mathf.Infinity;
			}
			Mw1D = transform;
		}
		if(transform.name == "p2")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				Hp2D = hit;
				Dp2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dp2D = Mathf.Infinity;
			}
			Mp2D = transform;
		}
		// "t4" is also matched above for the rightward cast, so an object with that name fills
		// both Ht4R/Dt4R and Ht4D/Dt4D every frame.
		if(transform.name == "t4")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				Ht4D = hit;
				Dt4D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dt4D = Mathf.Infinity;
			}
			Mt4D = transform;
		}
		if(transform.name == "p")
		{
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit))
			{
				HpD = hit;
				DpD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DpD = Mathf.Infinity;
			}
			MpD = transform;
		}
	}//Update
}

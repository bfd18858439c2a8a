/*
 * Each object with this component casts one ray per frame from its own x and y at depth z = -1 and
 * publishes what the ray found into static fields. Its name picks the ray direction and the field
 * set, with "r1" casting both ways. The H field holds the last hit, the D field the distance, and
 * the M field the caster's transform. Because the fields are static, all instances share one set
 * per name. If two objects share a name, the one whose Update runs later in the frame wins.
 */
using UnityEngine;

public class ForJoin101 : MonoBehaviour {

	public static Transform MmR,Mp1R,Mr1R,Mc1R,Me2R,Ms3R,Me3R,Mt2R,MtD,MoD,Mr1D,Mr3D,Ms2D,Ma4D,Mg1D,Mo2D;
	/// <summary>
	/// Ray origin, rebuilt from the current position at the start of every Update, so the value set
	/// in Start is never used for a cast.
	/// </summary>
	private Vector3 v;
	public static RaycastHit HmR,Hp1R,Hr1R,Hc1R,He2R,Hs3R,He3R,Ht2R,HtD,HoD,Hr1D,Hr3D,Hs2D,Ha4D,Hg1D,Ho2D;
	/// <summary>
	/// Become infinite when the ray misses, so a reader sees no stale distance; they stay 0 until
	/// the tile first casts.
	/// </summary>
	public static float DmR,Dp1R,Dr1R,Dc1R,De2R,Ds3R,De3R,Dt2R,DtD,DoD,Dr1D,Dr3D,Ds2D,Da4D,Dg1D,Do2D;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same result, the current position with z forced to -1, for
		// example (2, 3, 0) becomes (2, 3, -1).
		if(transform.position.z == -1.0f)
		{
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x, transform.position.y, -1.0f);
		}
		if (transform.name == "m")
		{
			RaycastHit hit;
			// The cast has no length limit, so it hits the first collider anywhere to the right.
			// DrawRay shows only a unit-length line in the editor, not the full path to the hit.
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				// On a miss only the distance is reset, and HmR keeps the hit from an earlier
				// frame, so readers should test DmR before using HmR.
				DmR = Mathf.Infinity;
			}
			// The transform is published every frame whether or not the ray hit.
			MmR = transform;
		}
		if (transform.name == "p1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				Hp1R = hit;
				Dp1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dp1R = Mathf.Infinity;
			}
			Mp1R = transform;
		}
		if (transform.name == "r1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				Hr1R = hit;
				Dr1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}
		if (transform.name == "c1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				Hc1R = hit;
				Dc1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dc1R = Mathf.Infinity;
			}
			Mc1R = transform;
		}
		if (transform.name == "e2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				He2R = hit;
				De2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		}
		if (transform.name == "s3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				Hs3R = hit;
				Ds3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Ds3R = Mathf.Infinity;
			}
			Ms3R = transform;
		}
		if (transform.name == "e3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				He3R = hit;
				De3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De3R = Mathf.Infinity;
			}
			Me3R = transform;
		}
		if (transform.name == "t2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.right, out hit))
			{
				Ht2R = hit;
				Dt2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt2R = Mathf.Infinity;
			}
			Mt2R = transform;
		}
		// From here on, the named objects cast downward and fill the fields ending in D instead of
		// R.
		if (transform.name == "t")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}
		if (transform.name == "o")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}
		// "r1" also matched the rightward check above, so that object fills both Hr1R/Dr1R and
		// Hr1D/Dr1D each frame.
		if (transform.name == "r1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				Hr1D = hit;
				Dr1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		if (transform.name == "r3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				Hr3D = hit;
				Dr3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dr3D = Mathf.Infinity;
			}
			Mr3D = transform;
		}
		if (transform.name == "s2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				Hs2D = hit;
				Ds2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Ds2D = Mathf.Infinity;
			}
			Ms2D = transform;
		}
		if (transform.name == "a4")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				Ha4D = hit;
				Da4D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Da4D = Mathf.Infinity;
			}
			Ma4D = transform;
		}
		if (transform.name == "g1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				Hg1D = hit;
				Dg1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dg1D = Mathf.Infinity;
			}
			Mg1D = transform;
		}
		// The last name in the chain. An object whose name matches none of these checks still
		// moves v each frame but casts nothing and leaves every static untouched.
		if (transform.name == "o2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,  Vector3.down, out hit))
			{
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
	}
}

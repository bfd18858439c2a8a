/*
 * Each frame, every object with this component casts rays from its position, moved to z = -1, and
 * stores the results in static fields chosen by the GameObject's name. Names "o", "i1", "d", "i2",
 * "a2" and "a3" cast right, and names "o", "r1", "r2", "d1", "l1" and "a1" cast down; any other
 * name casts nothing. For each name it keeps the hit, the distance and the casting transform, so
 * other code can read them without a reference to this object. If several objects share a name,
 * the last one updated in a frame overwrites that name's fields.
 */
using UnityEngine;

public class ForJoin23 : MonoBehaviour
{

	/// <summary>
	/// These are static, so all instances share them; each stays null until an object with the
	/// matching name has run Update.
	/// </summary>
	public static Transform MoR, Mi1R, MdR, Mi2R, Ma2R, Ma3R, MoD, Mr1D, Mr2D, Md1D, Ml1D, Ma1D;
	Vector3 v;
	public static RaycastHit HoR, Hi1R, HdR, Hi2R, Ha2R, Ha3R, HoD, Hr1D, Hr2D, Hd1D, Hl1D, Ha1D;
	/// <summary>
	/// Distances start at 0 before the first update of the matching name, not at infinity.
	/// </summary>
	public static float DoR, Di1R, DdR, Di2R, Da2R, Da3R, DoD, Dr1D, Dr2D, Dd1D, Dl1D, Da1D;
	
	
	void Start()
	{
		v = this.transform.position;

	}
	void Update()
	{
				// Both branches give (x, y, -1), since the first runs only when z is already -1;
				// for example, a position of (3, 2, 0) casts from (3, 2, -1). Only colliders that
				// reach the plane z = -1 can be hit.
				if (this.transform.position.z == -1) 
				{
						v = new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z);
				} 
				else 
				{
						v = new Vector3 (this.transform.position.x, this.transform.position.y, -1);
				}


//RIGHT RAYS

		if (this.transform.name == "o") 
		{
			RaycastHit hit;
			// On a miss the previous hit stays in the statics unchanged and the distance becomes
			// infinite, so readers see no stale distance from an earlier frame.
			if (Physics.Raycast(v, Vector3.right, out hit))
				{
				HoR = hit;
				DoR = hit.distance;
				// Draws a unit-length segment in the Scene view, not the full distance to the hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
				}
				else
				{
				DoR = Mathf.Infinity;
				}
			// Stored even on a miss, so having this reference does not mean the ray hit.
			MoR = this.transform;
		}
		if (this.transform.name == "i1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
				{
					Hi1R = hit;
					Di1R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
				}
				else
				{
					Di1R = Mathf.Infinity;
				}
			Mi1R = this.transform;
		}
		if (this.transform.name == "d") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
				{
				HdR = hit;
				DdR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				}
				else
				{
				DdR = Mathf.Infinity;
				}
			MdR = this.transform;
		}
		if (this.transform.name == "i2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
				{
				Hi2R = hit;
				Di2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				}
				else
				{
				Di2R = Mathf.Infinity;
				}
			Mi2R = this.transform;
		}
		if (this.transform.name == "a2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
				{
			Ha2R = hit;
			Da2R = hit.distance;
			Debug.DrawRay (v, Vector3.right, Color.red);
				}
				else
				{
			Da2R = Mathf.Infinity;
				}
			Ma2R = this.transform;
		}
		if (this.transform.name == "a3") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
				{
					Ha3R = hit;
					Da3R = hit.distance;
					Debug.DrawRay (v, Vector3.right, Color.red);
				}
				else
				{
					Da3R = Mathf.Infinity;
				}
			Ma3R = this.transform;
		}
		

		///DOWN RAYS
		

		
		if (this.transform.name == "o") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
				{
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				}
				else
				{
				DoD = Mathf.Infinity;
				}
			MoD = this.transform;
		}
		if (this.transform.name == "r1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
				{
					Hr1D = hit;
					Dr1D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
				}
				else
				{
					Dr1D = Mathf.Infinity;
				}
			Mr1D = this.transform;
		}
		if (this.transform.name == "r2") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
				{
					Hr2D = hit;
					Dr2D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
				}
				else
				{
					Dr2D = Mathf.Infinity;
				}
			Mr2D = this.transform;
		}
		if (this.transform.name == "d1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
				{
				Hd1D = hit;
				Dd1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
				}
				else
				{
				Dd1D = Mathf.Infinity;
				}
			Md1D = this.transform;
		}
		if (this.transform.name == "l1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
				{
					Hl1D = hit;
					Dl1D = hit.distance;
					Debug.DrawRay (v, Vector3.down, Color.red);
				}
				else
				{
					Dl1D = Mathf.Infinity;
				}
			Ml1D = this.transform;
		}
		if (this.transform.name == "a1") 
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
				{
			Ha1D = hit;
			Da1D = hit.distance;
			Debug.DrawRay (v, Vector3.down, Color.red);
				}
				else
				{
			Da1D = Mathf.Infinity;
				}
			Ma1D = this.transform;
		}

		
	}
}

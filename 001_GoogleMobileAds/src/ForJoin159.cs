/*
 * Each instance casts a ray every frame from its own x and y, picking the direction by its object
 * name: rightward for one group of names and downward for another. Results go into static fields
 * shared by all instances, so other code can read any named tile's latest hit, distance and
 * transform. Objects named "a", "a1" and "t3" appear in both groups and cast both ways in the same
 * frame. A name outside both groups casts nothing. The order in which instances run Update is not
 * fixed here, so a reader in the same frame may see this frame's or the last frame's values.
 */
using UnityEngine;
public class ForJoin159 : MonoBehaviour 
{
	/// <summary>
	/// Each slot stays null until an object with the matching name has run Update. If two objects
	/// share a name, the one updated last in a frame overwrites the other's values.
	/// </summary>
	public static Transform Mm1R,Mi1R,MaR,Mi2R,Mc1R,Ma1R,Ma2R,Mt3R,Mi6R,MiD,Mo1D,Ma1D,MyD,MaD,Mt3D,Mu1D,Mr2D,Mf1D,MoD;
	/// <summary>
	/// The value set in Start is always replaced in Update before any ray is cast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// Hit slots keep their previous values when a cast misses, so a stale hit can outlive the tile
	/// that caused it; the distance slots become infinite, which tells a miss from an old hit.
	/// </summary>
	public static RaycastHit Hm1R,Hi1R,HaR,Hi2R,Hc1R,Ha1R,Ha2R,Ht3R,Hi6R,HiD,Ho1D,Ha1D,HyD,HaD,Ht3D,Hu1D,Hr2D,Hf1D,HoD;
	/// <summary>
	/// Distances read 0 until the first cast for that name runs, so a 0 seen early does not show a
	/// real hit.
	/// </summary>
	public static float Dm1R,Di1R,DaR,Di2R,Dc1R,Da1R,Da2R,Dt3R,Di6R,DiD,Do1D,Da1D,DyD,DaD,Dt3D,Du1D,Dr2D,Df1D,DoD;
	// Use this for initialization
	void Start () 
	{
		v=transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Both branches give the same point, the object's x and y with z set to -1, so every ray
		// runs in that plane whatever the object's depth. For example, an object at (2,3,0) casts
		// from (2,3,-1).
		if(transform.position.z==-1f)
		{
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else
		{
			v=new Vector3(transform.position.x,transform.position.y,-1f);
		}

		//left to right
		if(transform.name=="m1")
		{
			RaycastHit hit;
			// With no length limit or layer mask, the first collider anywhere to the right is
			// taken as the hit.
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Hm1R=hit;Dm1R=hit.distance;
				// DrawRay only draws a line of length one for debugging and does not change any
				// stored value.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dm1R=Mathf.Infinity;
			}
			// The transform is stored whether the cast hit or missed.
			Mm1R=transform;
		}

		if(transform.name=="i1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Hi1R=hit;Di1R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di1R=Mathf.Infinity;
			}
			Mi1R=transform;
		}

		// This name also matches the downward block further on, so this tile fills both its
		// rightward and its downward slots each frame.
		if(transform.name=="a")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				HaR=hit;DaR=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DaR=Mathf.Infinity;
			}
			MaR=transform;
		}

		if(transform.name=="i2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Hi2R=hit;Di2R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di2R=Mathf.Infinity;
			}
			Mi2R=transform;
		}

		if(transform.name=="c1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Hc1R=hit;Dc1R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dc1R=Mathf.Infinity;
			}
			Mc1R=transform;
		}

		if(transform.name=="a1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Ha1R=hit;Da1R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Da1R=Mathf.Infinity;
			}
			Ma1R=transform;
		}

		if(transform.name=="a2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Ha2R=hit;Da2R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Da2R=Mathf.Infinity;
			}
			Ma2R=transform;
		}

		if(transform.name=="t3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Ht3R=hit;Dt3R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt3R=Mathf.Infinity;
			}
			Mt3R=transform;
		}

		if(transform.name=="i6")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit ))
			{
				Hi6R=hit;Di6R=hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Di6R=Mathf.Infinity;
			}
			Mi6R=transform;
		}

		//up to down
		if(transform.name=="i")
		{
			RaycastHit hit;
			// The downward blocks repeat the rightward pattern with Vector3.down, keeping their
			// own hit, distance and transform slots.
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				HiD=hit;DiD=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DiD=Mathf.Infinity;
			}
			MiD=transform;
		}

		if(transform.name=="o1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				Ho1D=hit;Do1D=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Do1D=Mathf.Infinity;
			}
			Mo1D=transform;
		}

		if(transform.name=="a1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				Ha1D=hit;Da1D=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Da1D=Mathf.Infinity;
			}
			Ma1D=transform;
		}

		if(transform.name=="y")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				HyD=hit;DyD=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DyD=Mathf.Infinity;
			}
			MyD=transform;
		}

		// These are the downward slots for "a". They are separate from HaR and DaR filled above,
		// so the two directions never overwrite each other.
		if(transform.name=="a")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				HaD=hit;DaD=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DaD=Mathf.Infinity;
			}
			MaD=transform;
		}

		if(transform.name=="t3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				Ht3D=hit;Dt3D=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dt3D=Mathf.Infinity;
			}
			Mt3D=transform;
		}

		if(transform.name=="u1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				Hu1D=hit;Du1D=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Du1D=Mathf.Infinity;
			}
			Mu1D=transform;
		}

		if(transform.name=="r2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				Hr2D=hit;Dr2D=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dr2D=Mathf.Infinity;
			}
			Mr2D=transform;
		}

		if(transform.name=="f1")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				Hf1D=hit;Df1D=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Df1D=Mathf.Infinity;
			}
			Mf1D=transform;
		}

		if(transform.name=="o")
		{
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit ))
			{
				HoD=hit;DoD=hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				// A miss here leaves HoD holding its previous hit. Only DoD marks that the hit is
				// stale.
				DoD=Mathf.Infinity;
			}
			MoD=transform;
		}
	}
}

/*
 * Each object carrying this component casts a ray every frame from its own x and y at depth z =
 * -1. Its object name picks which of eighteen groups of static slots it writes. Nine names cast
 * along +x and fill the fields ending in R, and the other nine cast along -y and fill those ending
 * in D. Each group holds the transform, the last hit and the hit distance, which is infinity on a
 * miss, so other code can read any tile's state through the class without a reference.
 */
using UnityEngine;

public class ForJoin172 : MonoBehaviour {
	
	/// <summary>
	/// These are static, so all instances share them. A slot stays null until an object with the
	/// matching name runs Update once, and if two objects share a name, the one updated last in a
	/// frame owns the slot.
	/// </summary>
	public static Transform MeR, MdR, MuR, MaR, Mo1R, Mi3R, Mn1R, Mr2R, Mt3R, Me3D, Mu1D, Mi1D, McD, Mt2D, Mr1D, Me1D, MiD, Mi2D; 
	/// <summary>
	/// Ray origin for the current frame, rebuilt at the start of every Update.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit is only stored when the ray hits something; on a miss the previous frame's hit stays
	/// in place, except for the "e" tile, whose hit is cleared, and the distance becomes infinite.
	/// </summary>
	public static RaycastHit HeR, HdR, HuR, HaR, Ho1R, Hi3R, Hn1R, Hr2R, Ht3R, He3D, Hu1D, Hi1D, HcD, Ht2D, Hr1D, He1D, HiD, Hi2D;
	/// <summary>
	/// As floats these start at 0, so before a tile's first Update its distance reads as 0 rather
	/// than infinity.
	/// </summary>
	public static float DeR, DdR, DuR, DaR, Do1R, Di3R, Dn1R, Dr2R, Dt3R, De3D, Du1D, Di1D, DcD, Dt2D, Dr1D, De1D, DiD, Di2D;

	// Use this for initialization
	void Start () 
	{
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches give z = -1. For example, a tile at (3, 2, 0) casts from (3, 2, -1), and
		// one already at z = -1 casts from its own position. Distances are measured from that
		// origin, not from the tile itself.
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		else 
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}
		// The name checks are separate ifs with exact, case-sensitive matches, so an object whose
		// name matches none of them only computes v.
		if (this.transform.name == "e") 
		{
			RaycastHit hit;
			// No maximum distance is given, so the ray runs without limit and reports the nearest
			// collider it hits.
			if (Physics.Raycast (v, Vector3.right, out hit)) 
			{
				HeR = hit;
				DeR = hit.distance;
				// The drawn debug line is one unit long whatever the hit distance, because the
				// direction vector has length 1, and it lasts one frame.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				// A default RaycastHit has a null collider, so a null HeR.collider also marks a
				// miss.
				HeR = new RaycastHit ();
				DeR = Mathf.Infinity;
			}
			// Set every frame even when the ray misses, so the tile slot can be filled while its
			// hit slot is cleared or unset.
			MeR = this.transform;
		}
		if (this.transform.name == "d") 
		{
			RaycastHit hit2;
			if (Physics.Raycast (v, Vector3.right, out hit2)) 
			{
				HdR = hit2;
				DdR = hit2.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				// HdR is not reset here, so DdR, not HdR, is what tells a miss from a stale hit;
				// the same holds for every branch below.
				DdR = Mathf.Infinity;
			}
			MdR = this.transform;
		}
		if (this.transform.name == "u") 
		{
			RaycastHit hit3;
			if (Physics.Raycast (v, Vector3.right, out hit3)) 
			{
				HuR = hit3;
				DuR = hit3.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = this.transform;
		}
		if (this.transform.name == "a") 
		{
			RaycastHit hit4;
			if (Physics.Raycast (v, Vector3.right, out hit4)) 
			{
				HaR = hit4;
				DaR = hit4.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
				
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = this.transform;
		}
		if (this.transform.name == "o1") 
		{
			RaycastHit hit5;
			if (Physics.Raycast (v, Vector3.right, out hit5)) 
			{
				Ho1R = hit5;
				Do1R = hit5.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Do1R = Mathf.Infinity;
			}
			Mo1R = this.transform;
		}
		if (this.transform.name == "i3") 
		{
			RaycastHit hit6;
			if (Physics.Raycast (v, Vector3.right, out hit6)) 
			{
				Hi3R = hit6;
				Di3R = hit6.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Di3R = Mathf.Infinity;
			}
			Mi3R = this.transform;
		}
		if (this.transform.name == "n1") 
		{
			RaycastHit hit7;
			if (Physics.Raycast (v, Vector3.right, out hit7)) 
			{
				Hn1R = hit7;
				Dn1R = hit7.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = this.transform;
		}
		if (this.transform.name == "r2") 
		{
			RaycastHit hit8;
			if (Physics.Raycast (v, Vector3.right, out hit8)) 
			{
				Hr2R = hit8;
				Dr2R = hit8.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dr2R = Mathf.Infinity;
			}
			Mr2R = this.transform;
		}
		if (this.transform.name == "t3") 
		{
			RaycastHit hit9;
			if (Physics.Raycast (v, Vector3.right, out hit9)) 
			{
				Ht3R = hit9;
				Dt3R = hit9.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				Dt3R = Mathf.Infinity;
			}
			Mt3R = this.transform;
		}
		// From here on the rays go along -y, so these distances are how far below each tile the
		// nearest collider lies.
		if (this.transform.name == "e3") 
		{
			RaycastHit hit10;
			if (Physics.Raycast (v, Vector3.down, out hit10)) 
			{
				He3D = hit10;
				De3D = hit10.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				De3D = Mathf.Infinity;
			}
			Me3D = this.transform;
		}
		if (this.transform.name == "u1") 
		{
			RaycastHit hit11;
			if (Physics.Raycast (v, Vector3.down, out hit11)) 
			{
				Hu1D = hit11;
				Du1D = hit11.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Du1D = Mathf.Infinity;
			}
			Mu1D = this.transform;
		}
		if (this.transform.name == "i1") 
		{
			RaycastHit hit12;
			if (Physics.Raycast (v, Vector3.down, out hit12)) 
			{
				Hi1D = hit12;
				Di1D = hit12.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Di1D = Mathf.Infinity;
			}
			Mi1D = this.transform;
		}
		if (this.transform.name == "c") 
		{
			RaycastHit hit13;
			if (Physics.Raycast (v, Vector3.down, out hit13)) 
			{
				HcD = hit13;
				DcD = hit13.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DcD = Mathf.Infinity;
			}
			McD = this.transform;
		}
		if (this.transform.name == "t2") 
		{
			RaycastHit hit14;
			if (Physics.Raycast (v, Vector3.down, out hit14)) 
			{
				Ht2D = hit14;
				Dt2D = hit14.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dt2D = Mathf.Infinity;
			}
			Mt2D = this.transform;
		}
		if (this.transform.name == "r1") 
		{
			RaycastHit hit15;
			if (Physics.Raycast (v, Vector3.down, out hit15)) 
			{
				Hr1D = hit15;
				Dr1D = hit15.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = this.transform;
		}
		if (this.transform.name == "e1") 
		{
			RaycastHit hit16;
			if (Physics.Raycast (v, Vector3.down, out hit16)) 
			{
				He1D = hit16;
				De1D = hit16.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				De1D = Mathf.Infinity;
			}
			Me1D = this.transform;
		}
		if (this.transform.name == "i") 
		{
			RaycastHit hit17;
			if (Physics.Raycast (v, Vector3.down, out hit17)) 
			{
				HiD = hit17;
				DiD = hit17.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			MiD = this.transform;
		}
		if (this.transform.name == "i2") 
		{
			RaycastHit hit18;
			if (Physics.Raycast (v, Vector3.down, out hit18)) 
			{
				Hi2D = hit18;
				Di2D = hit18.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Di2D = Mathf.Infinity;
			}
			Mi2D = this.transform;
		}

	}
}

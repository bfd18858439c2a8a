/*
 * Lets each tile publish through static fields what lies next to it. Each object carrying this
 * component checks its own name against nineteen fixed names every frame. Eleven names cast a
 * physics ray to the right and nine cast one downward, and u1 is in both sets. Each ray starts at
 * the tile's position with z set to -1. The first collider hit goes into a RaycastHit static, its
 * distance into a float static, and the caster's Transform into a Transform static, so other
 * scripts can read neighbour data without holding references. All fields are static, so every
 * instance shares one slot per name, and if two objects share a name, whichever updates later in
 * the frame overwrites the other.
 */
using UnityEngine;

public class ForJoin151 : MonoBehaviour {

	/// <summary>
	/// Each holds the Transform of the tile whose rightward ray fills the matching hit and distance
	/// fields. It is assigned every frame whether or not the ray hits, and stays null until that
	/// tile first runs Update.
	/// </summary>
	public static Transform Me1R;
	public static Transform MaR;
	public static Transform Mp1R;
	public static Transform MuR;
	public static Transform Mu1R;
	public static Transform Mn1R;
	public static Transform Mt1R;
	public static Transform Mo5R;
	public static Transform Ml2R;
	public static Transform Me8R;
	public static Transform Mw1R;
	
	/// <summary>
	/// Same role as the set above, for tiles that cast downward.
	/// </summary>
	public static Transform MrD;
	public static Transform MiD;
	public static Transform MlD;
	public static Transform Mo1D;
	public static Transform Me3D;
	public static Transform Mc3D;
	public static Transform Mo2D;
	public static Transform Ml1D;
	public static Transform Mu1D;
	
	/// <summary>
	/// Ray origin. It is rebuilt at the start of every Update, so the value Start stores here is
	/// never used by a raycast.
	/// </summary>
	Vector3 v;
	
	/// <summary>
	/// Read each hit together with its matching distance. An infinite distance means the stored hit
	/// came from an earlier frame, and the struct stays at its default until the first hit.
	/// </summary>
	public static RaycastHit He1R;
	public static RaycastHit HaR;
	public static RaycastHit Hp1R;
	public static RaycastHit HuR;
	public static RaycastHit Hu1R;
	public static RaycastHit Hn1R;
	public static RaycastHit Ht1R;
	public static RaycastHit Ho5R;
	public static RaycastHit Hl2R;
	public static RaycastHit He8R;
	public static RaycastHit Hw1R;
	
	public static RaycastHit HrD;
	public static RaycastHit HiD;
	public static RaycastHit HlD;
	public static RaycastHit Ho1D;
	public static RaycastHit He3D;
	public static RaycastHit Hc3D;
	public static RaycastHit Ho2D;
	public static RaycastHit Hl1D;
	public static RaycastHit Hu1D;
	
	/// <summary>
	/// Distance from the ray origin to the hit point; infinite after a miss, and 0 until the tile
	/// first casts.
	/// </summary>
	public static float De1R;
	public static float DaR;
	public static float Dp1R;
	public static float DuR;
	public static float Du1R;
	public static float Dn1R;
	public static float Dt1R;
	public static float Do5R;
	public static float Dl2R;
	public static float De8R;
	public static float Dw1R;
	
	public static float DrD;
	public static float DiD;
	public static float DlD;
	public static float Do1D;
	public static float De3D;
	public static float Dc3D;
	public static float Do2D;
	public static float Dl1D;
	public static float Du1D;
	
	// Use this for initialization
	void Start () 
	{
		// Overwritten by the first Update before any ray is cast.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches give v this tile's x and y with a z of -1, so every ray lies in the plane
		// z = -1 whatever the tile's depth. For example, a tile at (3, 2, 0) casts from (3, 2,
		// -1).
		if (transform.position.z == -1)
		{
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else
		{
			v = new Vector3(transform.position.x,transform.position.y,-1);
		}
		
		// Each name is tested with its own if rather than else-if, so a name in both lists runs
		// both casts in the same frame. A name in neither list casts nothing and leaves every
		// static unchanged.
		if (transform.name == "e1")
		{
			RaycastHit hit;
			// When the ray hits nothing, the hit static keeps its value from an earlier frame and
			// the distance becomes infinite, so no stale distance outlives the neighbour that
			// produced it.
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				He1R = hit;
				De1R= hit.distance;
				// Draws a one-unit line in the Scene view for this frame only, and only on a hit;
				// it does not show the ray's actual length.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De1R= Mathf.Infinity;
			}
			// Set outside the hit test, so this slot names the caster even on a frame where the
			// ray missed.
			Me1R = transform;
		}

		if (transform.name == "a")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DaR = Mathf.Infinity;
			}
			MaR = transform;
		}
		
		if (transform.name == "p1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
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
		
		if (transform.name == "u")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				HuR = hit;
				DuR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				DuR = Mathf.Infinity;
			}
			MuR = transform;
		}
		
		if (transform.name == "u1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hu1R = hit;
				Du1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Du1R = Mathf.Infinity;
			}
			Mu1R = transform;
		}
		
		if (transform.name == "n1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hn1R = hit;
				Dn1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
		}
		
		if (transform.name == "t1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform;
		}
		
		if (transform.name == "o5")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Ho5R = hit;
				Do5R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Do5R = Mathf.Infinity;
			}
			Mo5R = transform;
		}
		
		if (transform.name == "l2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hl2R = hit;
				Dl2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dl2R = Mathf.Infinity;
			}
			Ml2R = transform;
		}
		
		if (transform.name == "e8")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				He8R = hit;
				De8R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				De8R = Mathf.Infinity;
			}
			Me8R = transform;
		}
		
		if (transform.name == "w1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit))
			{
				Hw1R = hit;
				Dw1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}
			else
			{
				Dw1R = Mathf.Infinity;
			}
			Mw1R = transform;
		}
		
		// From here on the rays point down (negative y) instead of right, and the results go into
		// the D set of fields.
		if (transform.name == "r")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HrD = hit;
				DrD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}
		
		if (transform.name == "i")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		
		if (transform.name == "l")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		
		if (transform.name == "o1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Ho1D = hit;
				Do1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		
		if (transform.name == "e3")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				He3D = hit;
				De3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
		
		if (transform.name == "c3")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hc3D = hit;
				Dc3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dc3D = Mathf.Infinity;
			}
			Mc3D = transform;
		}
		
		if (transform.name == "o2")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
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
		
		if (transform.name == "l1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hl1D = hit;
				Dl1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Dl1D = Mathf.Infinity;
			}
			Ml1D = transform;
		}
		
		// A tile named u1 has already run the rightward branch above. It therefore fills both
		// Hu1R/Du1R/Mu1R and Hu1D/Du1D/Mu1D every frame from the same origin v.
		if (transform.name == "u1")
		{
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit))
			{
				Hu1D = hit;
				Du1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}
			else
			{
				Du1D = Mathf.Infinity;
			}
			Mu1D = transform;
		}
	}
}

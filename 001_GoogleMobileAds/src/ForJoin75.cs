/*
 * Each object with this behaviour casts one ray per frame from its own position and publishes the
 * result to shared static fields. Which fields it writes is chosen by its GameObject name. Objects
 * named l, c, c2, e3, c3, b2, s or i3 cast along +x, and g2, o, n or u cast along -y; any other
 * name casts nothing. For each name, the object's transform, the last hit and the hit distance are
 * stored. Because the fields are static, if several objects share a name, the one whose Update
 * runs last in a frame decides the values.
 */
using UnityEngine;
using Parse;

public class ForJoin75 : MonoBehaviour {
	
	/// <summary>
	/// Each transform field stays null until an object with the matching name has run Update once.
	/// After that it is set again every frame, whether or not the ray hit.
	/// </summary>
	public static Transform  MlR;
	public static Transform  McR;
	public static Transform  Mc2R;
	public static Transform  Me3R;
	public static Transform  MsR;
	public static Transform  Mi3R;
	public static Transform  Mc3R;
	public static Transform  Mb2R;
	public static Transform  Mg2D;
	public static Transform  MoD;
	public static Transform  MnD;
	public static Transform  MuD;
	
	/// <summary>
	/// Ray origin. It is recomputed at the start of every Update, so the value set in Start is
	/// always replaced before it is used.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// Each hit field holds a default RaycastHit until its ray first hits something.
	/// </summary>
	public static RaycastHit HlR;
	public static RaycastHit HcR;
	public static RaycastHit Hc2R;
	public static RaycastHit He3R;
	public static RaycastHit HsR;
	public static RaycastHit Hi3R;
	public static RaycastHit Hc3R;
	public static RaycastHit Hb2R;
	public static RaycastHit Hg2D;
	public static RaycastHit HoD;
	public static RaycastHit HnD;
	public static RaycastHit HuD;
	
	/// <summary>
	/// Distances default to 0 until the tile first casts, and become infinite on a miss.
	/// </summary>
	public static float DlR;
	public static float DcR;
	public static float Dc2R;
	public static float De3R;
	public static float DsR;
	public static float Di3R;
	public static float Dc3R;
	public static float Db2R;
	public static float Dg2D;
	public static float DoD;
	public static float DnD;
	public static float DuD;
	void  Start ()
	{
		v = transform.position;
	}
	
	void  Update(){
		// Both branches give an origin with z equal to -1. For example, an object at (2, 3, 0)
		// casts from (2, 3, -1), which can differ from its real position.
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else
		v = new Vector3(transform.position.x,transform.position.y,-1);
		
		// Names are compared exactly and case-sensitively. The listed names are all distinct, so
		// at most one block runs per frame.
		if (transform.name == "l")
		{
			RaycastHit hit;
			// A miss leaves the hit field untouched, so it keeps the previous frame's value, while
			// the distance becomes infinite.
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				HlR = hit;
				DlR = hit.distance;
				// Vector3.right has length one, so this draws a one-unit segment in the editor
				// whatever the hit distance is.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				// An infinite distance makes any finite "closer than" check fail on a miss.
				DlR = Mathf.Infinity;
			}
			MlR = transform;
		}
		
		if (transform.name == "c")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				HcR = hit;
				DcR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DcR = Mathf.Infinity;
			}
			McR = transform;
		}
		
		if (transform.name == "c2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				Hc2R = hit;
				Dc2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dc2R = Mathf.Infinity;
			}
			Mc2R = transform;
		}
		
		if (transform.name == "e3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				He3R = hit;
				De3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				De3R = Mathf.Infinity;
			}
			Me3R = transform;
		}

		if (transform.name == "c3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				Hc3R = hit;
				Dc3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Dc3R = Mathf.Infinity;
			}
			Mc3R = transform;
		}
		
		if (transform.name == "b2")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				Hb2R = hit;
				Db2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Db2R = Mathf.Infinity;
			}
			Mb2R = transform;
		}

		if (transform.name == "s")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				HsR = hit;
				DsR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DsR = Mathf.Infinity;
			}
			MsR = transform;
		}
		if (transform.name == "i3")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))
			{
				Hi3R = hit;
				Di3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				Di3R = Mathf.Infinity;
			}
			Mi3R = transform;
		}

		if (transform.name == "g2")
		{
			RaycastHit hit;
			// Vector3.down is (0, -1, 0), so these four names probe below the object instead of to
			// its right.
			if(Physics.Raycast(v,Vector3.down, out hit))
			{
				Hg2D = hit;
				Dg2D = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				Dg2D = Mathf.Infinity;
			}
			Mg2D = transform;
		}
		
		if (transform.name == "o")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down, out hit))
			{
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}
		
		if (transform.name == "n")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down, out hit))
			{
				HnD = hit;
				DnD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}
		
		if (transform.name == "u")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down, out hit))
			{
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		
	}
}

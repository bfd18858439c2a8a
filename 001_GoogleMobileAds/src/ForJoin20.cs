/*
 * Each object running this script casts rays from its own position, with z forced to -1, and
 * publishes the results in static fields that any other script can read. Objects named in the
 * first set cast to the right and objects named in the second set cast downward; "l" and "b1" are
 * in both sets and cast both ways. For its name, each object writes the last hit, the hit distance
 * (or infinity on a miss) and its own transform. Values are refreshed every frame in Update. If
 * two objects share a name, they write the same slots, and whichever updates last in a frame wins.
 */
using UnityEngine;

public class ForJoin20 : MonoBehaviour 
{
	/// <summary>
	/// These statics are shared by every instance. Fields ending in R are written only by the
	/// right-ray blocks, and fields ending in D only by the down-ray blocks.
	/// </summary>
	public static Transform MlR;
	public static Transform MkR;
	public static Transform Ma2R;
	public static Transform Mo1R;
	public static Transform Mb1R;
	public static Transform Mn2R;
	public static Transform Mp1R;

	public static Transform MlD;
	public static Transform MaD;
	public static Transform MzD;
	public static Transform Ml1D;
	public static Transform Mb1D;


	/// <summary>
	/// This is the ray origin, rebuilt at the top of every Update before any cast uses it.
	/// </summary>
	Vector3 v;
	
	public static RaycastHit HlR;
	public static RaycastHit HkR;
	public static RaycastHit Ha2R;
	public static RaycastHit Ho1R;
	public static RaycastHit Hb1R;
	public static RaycastHit Hn2R;
	public static RaycastHit Hp1R;

	public static RaycastHit HlD;
	public static RaycastHit HaD;
	public static RaycastHit HzD;
	public static RaycastHit Hl1D;
	public static RaycastHit Hb1D;

	public static float DlR;
	public static float DkR;
	public static float Da2R;
	public static float Do1R;
	public static float Db1R;
	public static float Dn2R;
	public static float Dp1R;
	
	public static float DlD;
	public static float DaD;
	public static float DzD;
	public static float Dl1D;
	public static float Db1D;


	// Use this for initialization
	void Start () 
	{
		// Update overwrites this before any raycast runs, so this value is never used for a cast.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both branches give the current x and y with z equal to -1. For example, (3, 2, 0.5)
		// becomes (3, 2, -1) and (3, 2, -1) stays as it is. All rays therefore travel in the z =
		// -1 plane.
		if (transform.position.z == -1)
			{
				v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
			}
			else
				{
					v = new Vector3(transform.position.x, transform.position.y, -1);
				}

		//finding right collisions

		if (name == "l")
			{
				RaycastHit hit;
				// No max distance is passed, so any collider along the ray counts, however far
				// away.
				if (Physics.Raycast(v, Vector3.right, out hit))
				{
					// The hit is written only when the ray hits. On a miss it keeps the last
					// frame's value while the distance becomes infinite, so a piece that moved
					// clear no longer reads as adjacent.
					HlR = hit;
					DlR = hit.distance;
					// The direction has length 1, so this draws a one-unit debug line in the
					// editor and has no effect on the result.
					Debug.DrawRay(v, Vector3.right, Color.red);
				}
				else
				{
					DlR = Mathf.Infinity;
				}
				// The transform is published every frame, whether or not the ray hit.
				MlR = transform;	
			}

		if (name == "k")
			{
				RaycastHit hit;
				if (Physics.Raycast(v, Vector3.right, out hit))
				{
					HkR = hit;
					DkR = hit.distance;
					Debug.DrawRay(v, Vector3.right, Color.red);
				}
				else
				{
					DkR = Mathf.Infinity;
				}
				MkR = transform;
			}

		if (name == "a2")
				{
					RaycastHit hit;
					if (Physics.Raycast(v, Vector3.right, out hit))
					{
						Ha2R = hit;
						Da2R = hit.distance;
						Debug.DrawRay(v, Vector3.right, Color.red);
					}
					else
					{
						Da2R = Mathf.Infinity;
					}
					Ma2R = transform;
				}

		if (name == "o1")
				{
					RaycastHit hit;
					if (Physics.Raycast(v, Vector3.right, out hit))
					{
						Ho1R = hit;
						Do1R = hit.distance;
						Debug.DrawRay(v, Vector3.right, Color.red);
					}
					else
					{
						Do1R = Mathf.Infinity;
					}
					Mo1R = transform;
				}

		if (name == "n2")
				{
					RaycastHit hit;
					if (Physics.Raycast(v, Vector3.right, out hit))
					{
						Hn2R = hit;
						Dn2R = hit.distance;
						Debug.DrawRay(v, Vector3.right, Color.red);
					}
					else
					{
						Dn2R = Mathf.Infinity;
					}
					Mn2R = transform;
				}
		
		if (name == "p1")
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

		// "b1" also has a down block further on, so it fills both its R and D slots each frame.
		if (name == "b1")
				{
					RaycastHit hit;
					if (Physics.Raycast(v, Vector3.right, out hit))
					{
						Hb1R = hit;
						Db1R = hit.distance;
						Debug.DrawRay(v, Vector3.right, Color.red);
					}
					else
					{
						Db1R = Mathf.Infinity;
					}
					Mb1R = transform;
				}


//down

		if (name == "l")
			{
				// The down pass starts here. The name set differs from the right pass, so objects
				// such as "k" or "a2" get no down readings.
				RaycastHit hit;
				if (Physics.Raycast(v, Vector3.down, out hit))
				{
					HlD = hit;
					DlD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
				}
				else
				{
					// An infinite distance makes any "closer than" comparison on DlD false until a
					// later hit.
					DlD = Mathf.Infinity;
				}
				MlD = transform;	
			}
		
		if (name == "a")
			{
				RaycastHit hit;
				if (Physics.Raycast(v, Vector3.down, out hit))
				{
					HaD = hit;
					DaD = hit.distance;
					Debug.DrawRay(v, Vector3.down, Color.red);
				}
				else
				{
					DaD = Mathf.Infinity;
				}
				MaD = transform;
			}

		if (name == "z")
				{
					RaycastHit hit;
					if (Physics.Raycast(v, Vector3.down, out hit))
					{
						HzD = hit;
						DzD = hit.distance;
						Debug.DrawRay(v, Vector3.down, Color.red);
					}
					else
					{
						DzD = Mathf.Infinity;
					}
					MzD = transform;
				}

		if (name == "l1")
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

		if (name == "b1")
				{
					RaycastHit hit;
					if (Physics.Raycast(v, Vector3.down, out hit))
					{
						Hb1D = hit;
						Db1D = hit.distance;
						Debug.DrawRay(v, Vector3.down, Color.red);
					}
					else
					{
						Db1D = Mathf.Infinity;
					}
					// As with the other names, the transform is stored even when the downward ray
					// misses.
					Mb1D = transform;
				}
		 

	}
}

/*
 * Each object with this component casts one or two rays every frame from its own x and y, with the
 * origin's z held at -1. Objects named "i", "h" and "o" cast right, and "m", "h", "e" and "o" cast
 * down. The hit, its distance and the caster's transform go into static slots that
 * MyTouch123.JoiningFlag and Join read. The slots are static, so if several objects share a name,
 * whichever updates last in a frame fills the slot.
 */
using UnityEngine;

public class ForJoin123 : MonoBehaviour
{
	public static Transform MiR;
	public static Transform MhR;
	public static Transform MoR;
	public static Transform MmD;
	public static Transform MhD;
	public static Transform MeD;
	public static Transform MoD;
	Vector3 v;
	
	/// <summary>
	/// A slot is overwritten only when its ray hits something, so after a miss it still holds the
	/// previous hit.
	/// </summary>
	public static RaycastHit HiR;
	public static RaycastHit HhR;
	public static RaycastHit HoR;
	public static RaycastHit HmD;
	public static RaycastHit HhD;
	public static RaycastHit HeD;
	public static RaycastHit HoD;

	/// <summary>
	/// On a miss the distance becomes Mathf.Infinity, which fails JoiningFlag's "&lt; 0.6" test
	/// before the stale hit slot is read.
	/// </summary>
	public static  float DiR;
	public static  float DhR;
	public static  float DoR;
	public static  float DmD;
	public static  float DhD;
	public static  float DeD;
	public static  float DoD;

	void Start ()
	{
		v = transform.position ;
	}

	void Update ()
	{
		// Either branch gives z = -1, so the ray stays at that depth even while MyTouch123 holds a
		// dragged tile at z -2.
		if (transform.position.z == -1)
		{
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}
		
		else
		{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		if (transform.name == "i")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))	
			{
				HiR = hit;
				DiR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DiR = Mathf.Infinity;
			}
			
			MiR = transform;
		}

		// "h" and "o" each match two blocks, so those objects fill both a right slot and a down
		// slot in the same frame.
		if (transform.name == "h")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))	
			{
				HhR = hit;
				DhR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}
			else
			{
				DhR = Mathf.Infinity;
			}
			
			MhR = transform;
		}

		if (transform.name == "o")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right, out hit))	
			{
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);

			}
			else
			{
				DoR = Mathf.Infinity;
			}
			
			MoR = transform;
		}

		if (transform.name == "m")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down, out hit))	
			{
				HmD = hit;
				DmD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DmD = Mathf.Infinity;
			}
			
			MmD = transform;
		}

		if (transform.name == "h")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down, out hit))	
			{
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);

			}
			else
			{
				DhD = Mathf.Infinity;
			}
			
			MhD = transform;
		}

		if (transform.name == "e")
		{
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down, out hit))	
			{
				HeD = hit;
				DeD = hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}
			else
			{
				DeD = Mathf.Infinity;
			}
			
			MeD = transform;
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
	}
}

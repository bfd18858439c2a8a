/*
 * Each tile named "o", "h", "i" or "e1" casts a ray to the right every frame, and each tile named
 * "n", "o", "a", "a1" or "p1" casts one downward. The results go into static fields shared by
 * every instance: the hit, its distance and the casting tile's own transform. A name matching no
 * block writes nothing. If two objects share a name, whichever updates last in the frame wins.
 */
using UnityEngine;

public class ForJoin19 : MonoBehaviour {

	/// <summary>
	/// These stay null until a tile with the matching name has run Update once.
	/// </summary>
	public static Transform MoR;
	public static Transform MhR;
	public static Transform MiR;
	public static Transform Me1R;
	public static Transform MnD;
	public static Transform MoD;
	public static Transform MaD;
	public static Transform Ma1D;
	public static Transform Mp1D;
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any cast.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// RaycastHit is a struct, so each slot holds its default value until its first hit.
	/// </summary>
	public static RaycastHit HoR;
	public static RaycastHit HhR;
	public static RaycastHit HiR;
	public static RaycastHit He1R;
	public static RaycastHit HnD;
	public static RaycastHit HoD;
	public static RaycastHit HaD;
	public static RaycastHit Ha1D;
	public static RaycastHit Hp1D;
	public static float DoR;
	public static float DhR;
	public static float DiR;
	public static float De1R;
	public static float DnD;
	public static float DoD;
	public static float DaD;
	public static float Da1D;
	public static float Dp1D;

	void Start () {
		v = transform.position;
	}


	void Update () {

		// Both branches leave v at the tile's x and y with z equal to -1, so every cast runs in
		// one plane. For example, position (2, 3, 0) gives v = (2, 3, -1).
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		if (transform.name == "o") {
			RaycastHit h;
			// On a miss the H slot keeps the previous hit and the D slot becomes infinite, so a
			// tile pulled apart no longer reports its last neighbour as adjacent.
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HoR=h;
				DoR=h.distance;
				// Vector3.right has length 1, so the debug line is one unit long whatever the hit
				// distance.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DoR=Mathf.Infinity;
			}
			// The transform is stored whether the ray hit or missed.
			MoR = transform;
		}

		if (transform.name == "h") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HhR=h;
				DhR=h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DhR=Mathf.Infinity;
			}
			MhR = transform;
		}

		if (transform.name == "i") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				HiR=h;
				DiR=h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				DiR=Mathf.Infinity;
			}
			MiR = transform;
		}

		if (transform.name == "e1") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.right,out h))
			{
				He1R=h;
				De1R=h.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}
			else
			{
				De1R=Mathf.Infinity;
			}
			Me1R = transform;
		}

		if (transform.name == "n") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				HnD=h;
				DnD=h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DnD=Mathf.Infinity;
			}
			MnD = transform;
		}

		// "o" is the only name in both groups, so one such tile fills the rightward and the
		// downward slots.
		if (transform.name == "o") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				HoD=h;
				DoD=h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DoD=Mathf.Infinity;
			}
			MoD = transform;
		}

		if (transform.name == "a") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				HaD=h;
				DaD=h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				DaD=Mathf.Infinity;
			}
			MaD = transform;
		}

		if (transform.name == "a1") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				Ha1D=h;
				Da1D=h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Da1D=Mathf.Infinity;
			}
			Ma1D = transform;
		}

		if (transform.name == "p1") {
			RaycastHit h;
			if(Physics.Raycast(v,Vector3.down,out h))
			{
				Hp1D=h;
				Dp1D=h.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}
			else
			{
				Dp1D=Mathf.Infinity;
			}
			Mp1D = transform;
		}
	}
}

/*
 * Each frame, a tile whose object name matches one of eleven letter-and-direction slots casts a
 * ray from its position, with z set to -1, either rightward or downward. It then publishes the
 * hit, its distance and its own transform into static fields for that slot. Because the fields are
 * static, all instances share them, and each slot is written only by the instance with the
 * matching name. If two objects share a name, the one that updates last in a frame wins. The
 * object named o2 fills two slots, one per direction.
 */
using UnityEngine;

public class ForJoin113 : MonoBehaviour
{
	/// <summary>
	/// Transform of the tile that last wrote each slot. It is set every frame whether or not the
	/// ray hit, so it stays non-null once the named tile has updated.
	/// </summary>
	public static Transform Mp1R;
	public static Transform Mo3R;
	public static Transform Mo2R;
	public static Transform MnR;
	public static Transform Ms1R;
	public static Transform Mn1R;
	public static Transform MhD;
	public static Transform MmD;
	public static Transform MuD;
	public static Transform MtD;
	public static Transform Mo2D;
	/// <summary>
	/// Ray origin for the current frame. The value set in Start is replaced in Update before it is
	/// ever used.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// A hit, its distance and its tile are kept per letter and direction. A failed raycast leaves
	/// the previous hit in place and sets the distance to infinity, so a neighbour that moved away
	/// no longer reads as adjacent.
	/// </summary>
	public static RaycastHit Hp1R;
	public static RaycastHit Ho3R;
	public static RaycastHit Ho2R;
	public static RaycastHit HnR;
	public static RaycastHit Hs1R;
	public static RaycastHit Hn1R;
	public static RaycastHit HhD;
	public static RaycastHit HmD;
	public static RaycastHit HuD;
	public static RaycastHit HtD;
	public static RaycastHit Ho2D;
	public static float Dp1R;
	public static float Do3R;
	public static float Do2R;
	public static float DnR;
	public static float Ds1R;
	public static float Dn1R;
	public static float DhD;
	public static float DmD;
	public static float DuD;
	public static float DtD;
	public static float Do2D;
	void Start ()
	{
		v = transform.position;
	}
	void Update ()
	{
		// The origin keeps x and y but pins z to -1. For example, a tile at (3, 2, 0) casts from
		// (3, 2, -1), and a tile already at z = -1 is copied unchanged.
		if(transform.position.z == -1){
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}
		else{
			v = new Vector3(transform.position.x,transform.position.y,-1);
		}



		if(transform.name == "p1"){
			RaycastHit hit;
			// With no length or layer mask, the ray runs without limit and can report any
			// collider. DrawRay only shows a line one unit long in the Scene view, not the ray's
			// real reach.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hp1R = hit;
				Dp1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dp1R = Mathf.Infinity;
			}
			Mp1R = transform;
		}

		if(transform.name == "o3"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ho3R = hit;
				Do3R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do3R = Mathf.Infinity;
			}
			Mo3R = transform;
		}

		if(transform.name == "n"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HnR = hit;
				DnR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}

		if(transform.name == "s1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hs1R = hit;
				Ds1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform;
		}

		if(transform.name == "n1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Hn1R = hit;
				Dn1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
		}

		if(transform.name == "o2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				Ho2R = hit;
				Do2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Do2R = Mathf.Infinity;
			}
			Mo2R = transform;
		}


		// The remaining slots cast downward instead of right, using the same origin.
		if(transform.name == "h"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}

		if(transform.name == "m"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HmD = hit;
				DmD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DmD = Mathf.Infinity;
			}
			MmD = transform;
		}

		if(transform.name == "u"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}

		if(transform.name == "t"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}

		// This second check on o2 is separate from the rightward one above, so this tile records
		// both directions each frame.
		if(transform.name == "o2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}

	}
}

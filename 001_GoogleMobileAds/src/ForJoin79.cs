/*
 * Casts rays each frame from a tile object and publishes the results in static fields that any
 * other script can read. Update first builds a ray origin at the object's x and y with z forced to
 * -1. It then compares the object's name against fixed strings and casts rightward, downward or
 * both. Each matching name owns one hit, distance and transform slot per direction. All instances
 * share these statics, so an object whose name matches none of the strings casts nothing and
 * writes nothing.
 */
using UnityEngine;

public class ForJoin79 : MonoBehaviour
{

	/// <summary>
	/// Fields ending in R are written only by the rightward blocks, and fields ending in D only by
	/// the downward blocks. Each stays null until an object with the matching name has run Update.
	/// If two objects share a name, whichever updates last in the frame wins.
	/// </summary>
	public static Transform MrR;
	public static Transform MiR;
	public static Transform Mn2R;
	public static Transform Mr4R;
	public static Transform Me2R;
	public static Transform MhR;
	public static Transform Mi4R;
	public static Transform Mk3R;
	public static Transform Me5R;
	public static Transform MrD;
	public static Transform Ms2D;
	public static Transform Ma2D;
	public static Transform Me2D;
	public static Transform Ml3D;
	public static Transform Ma5D;
	public static Transform Mc2D;
	public static Transform Me4D;

	/// <summary>
	/// Ray origin for this object, rebuilt at the start of every Update before any cast reads it.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// A hit is written only when the ray hits, so after a miss it keeps the last hit's value while
	/// the distance becomes infinite, and the transform field is set regardless.
	/// </summary>
	public static RaycastHit HrR;
	public static RaycastHit HiR;
	public static RaycastHit Hn2R;
	public static RaycastHit Hr4R;
	public static RaycastHit He2R;
	public static RaycastHit HhR;
	public static RaycastHit Hi4R;
	public static RaycastHit Hk3R;
	public static RaycastHit He5R;
	public static RaycastHit HrD;
	public static RaycastHit Hs2D;
	public static RaycastHit Ha2D;
	public static RaycastHit He2D;
	public static RaycastHit Hl3D;
	public static RaycastHit Ha5D;
	public static RaycastHit Hc2D;
	public static RaycastHit He4D;

	/// <summary>
	/// Distance from the tile's origin at z = -1 to the first collider hit; infinite when the ray
	/// hits nothing.
	/// </summary>
	public static float DrR;
	public static float DiR;
	public static float Dn2R;
	public static float Dr4R;
	public static float De2R;
	public static float DhR;
	public static float Di4R;
	public static float Dk3R;
	public static float De5R;
	public static float DrD;
	public static float Ds2D;
	public static float Da2D;
	public static float De2D;
	public static float Dl3D;
	public static float Da5D;
	public static float Dc2D;
	public static float De4D;

	void Start ()
	{
		v = this.transform.position;
	}

	// Update is called once per frame
	void Update ()
	{
		// Both branches give the same x and y and a z of -1, so the origin always sits on the z =
		// -1 plane whatever the object's depth. For example, position (3, 2, 0) gives origin (3,
		// 2, -1). The exact float comparison only picks which branch builds that vector.
		if (this.transform.position.z == -1) 
		{
			v = new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z);
		}
		else {
			v = new Vector3 (this.transform.position.x, this.transform.position.y, -1);
		}
		//sets the Raycasts by getting
		// the name of this object
		if (transform.name == "r") {
			// Only the name is checked, so renaming an object in the scene silently moves it to
			// another slot or out of all of them. The checks are independent ifs, so one name can
			// enter more than one block.
			RaycastHit ifr;
			// No maximum distance is passed, so a collider at any distance along +x counts, using
			// the default layer mask. A collider that already contains the origin is not reported
			// by a Unity raycast.
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				HrR = ifr;
				DrR = ifr.distance;
				// The direction has length 1, so the debug line is one unit long whatever the hit
				// distance. It appears only in the Scene view and only on frames with a hit.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if (transform.name == "i") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				HiR = ifr;
				DiR = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if (transform.name == "r4") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				Hr4R = ifr;
				Dr4R = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dr4R = Mathf.Infinity;
			}
			Mr4R = transform;
		}
		if (transform.name == "e2") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				He2R = ifr;
				De2R = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		}
		if (transform.name == "h") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				HhR = ifr;
				DhR = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DhR = Mathf.Infinity;
			}
			MhR = transform;
		}
		if (transform.name == "i4") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				Hi4R = ifr;
				Di4R = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di4R = Mathf.Infinity;
			}
			Mi4R = transform;
		}
		if (transform.name == "k3") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				Hk3R = ifr;
				Dk3R = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dk3R = Mathf.Infinity;
			}
			Mk3R = transform;
		}
		if (transform.name == "e5") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				He5R = ifr;
				De5R = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De5R = Mathf.Infinity;
			}
			Me5R = transform;
		}
		// This block sits after "e5" but touches only its own slots, so the order of these blocks
		// does not change any result.
		if (transform.name == "n2") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.right, out ifr)) {
				Hn2R = ifr;
				Dn2R = ifr.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dn2R = Mathf.Infinity;
			}
			Mn2R = transform;
		}
		// Down rays follow the same rule as right rays: only hits update the hit, and a miss sets
		// the distance to infinity.
		if (transform.name == "r") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				HrD = ifr;
				DrD = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}
		if (transform.name == "s2") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				Hs2D = ifr;
				Ds2D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Ds2D = Mathf.Infinity;
			}
			Ms2D = transform;
		}
		if (transform.name == "a2") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				Ha2D = ifr;
				Da2D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da2D = Mathf.Infinity;
			}
			Ma2D = transform;
		}
		if (transform.name == "e2") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				He2D = ifr;
				De2D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De2D = Mathf.Infinity;
			}
			Me2D = transform;
		}
		if (transform.name == "l3") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				Hl3D = ifr;
				Dl3D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dl3D = Mathf.Infinity;
			}
			Ml3D = transform;
		}
		if (transform.name == "a5") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				Ha5D = ifr;
				Da5D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Da5D = Mathf.Infinity;
			}
			Ma5D = transform;
		}
		if (transform.name == "c2") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				Hc2D = ifr;
				Dc2D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc2D = Mathf.Infinity;
			}
			Mc2D = transform;
		}
		// Last downward check, after which Update ends.
		if (transform.name == "e4") {
			RaycastHit ifr;
			if (Physics.Raycast (v, Vector3.down, out ifr)) {
				He4D = ifr;
				De4D = ifr.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De4D = Mathf.Infinity;
			}
			Me4D = transform;
		}
	}
}

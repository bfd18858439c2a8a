/*
 * Each frame, a component whose GameObject has one of fourteen exact names casts a ray from its
 * position and publishes the results in static fields named after that object. The ray starts from
 * the object's x and y with z set to -1. Seven names cast to the right and seven cast downward.
 * Each cast stores the hit, its distance (or Infinity on a miss) and the object's transform, so
 * other code can read these shared fields without holding references to the objects.
 */
using UnityEngine;

public class ForJoin37 : MonoBehaviour {

	/// <summary>
	/// Each M field holds the transform of the object whose name it matches, and is null until that
	/// object's first Update. Because the fields are static, two objects with the same name
	/// overwrite each other, and the last one to update wins.
	/// </summary>
	public static Transform Mo2R;
	public static Transform MoR;
	public static Transform Ma1R;
	public static Transform Mn1R;
	public static Transform MsR;
	public static Transform MuR;
	public static Transform MiR;
	public static Transform MaD;
	public static Transform Ma3D;
	public static Transform MtD;
	public static Transform Me3D;
	public static Transform MeD;
	public static Transform Ma2D;
	public static Transform Mr1D;
	/// <summary>
	/// Ray origin. It is rebuilt at the start of every Update, so the value set in Start is never
	/// used for a cast.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// A hit keeps its last value when a ray misses, while its distance becomes infinite, so tiles
	/// pulled apart no longer read as adjacent.
	/// </summary>
	public static RaycastHit Ho2R;
	public static RaycastHit HoR;
	public static RaycastHit Ha1R;
	public static RaycastHit Hn1R;
	public static RaycastHit HsR;
	public static RaycastHit HuR;
	public static RaycastHit HiR;
	public static RaycastHit HaD;
	public static RaycastHit Ha3D;
	public static RaycastHit HtD;
	public static RaycastHit He3D;
	public static RaycastHit HeD;
	public static RaycastHit Ha2D;
	public static RaycastHit Hr1D;
	/// <summary>
	/// Each D field holds the distance from the ray origin to the first collider hit, and is set to
	/// Infinity on a miss. Until the matching object first updates, it keeps the default 0.
	/// </summary>
	public static float Do2R;
	public static float DoR;
	public static float Da1R;
	public static float Dn1R;
	public static float DsR;
	public static float DuR;
	public static float DiR;
	public static float DaD;
	public static float Da3D;
	public static float DtD;
	public static float De3D;
	public static float DeD;
	public static float Da2D;
	public static float Dr1D;

	void Start(){

		v = transform.position;
	}


	// Update is called once per frame
	void Update () {

		// Together the two checks always give an origin at z = -1: for example, a position of (2,
		// 3, 0) gives (2, 3, -1), and (2, 3, -1) is kept as is.
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		if (transform.position.z != -1) {
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}


		// Names are compared exactly and case-sensitively, and an object with any other name casts
		// nothing. Unity does not promise an order between objects' Updates, so a reader may see
		// this frame's or the previous frame's values.
		if (transform.name == "o2") {
		
			RaycastHit hitRon;

			// With no length or mask given, the ray has unlimited length and uses the default
			// layers. Unity does not report a collider that contains the origin.
			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				Ho2R = hitRon;
				Do2R = hitRon.distance;
				// The direction is a unit vector, so this draws only a one-unit line, in the Scene
				// view only, and not the ray's full reach.
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				Do2R = Mathf.Infinity;
			}
			// The transform is stored whether or not the ray hit.
			Mo2R = transform;
		}
		if (transform.name == "o") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				HoR = hitRon;
				DoR = hitRon.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				DoR = Mathf.Infinity;
			}
			MoR = transform;
		}
		if (transform.name == "a1") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				Ha1R = hitRon;
				Da1R = hitRon.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "n1") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				Hn1R = hitRon;
				Dn1R = hitRon.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
		}
		if (transform.name == "s") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				HsR = hitRon;
				DsR = hitRon.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				DsR = Mathf.Infinity;
			}
			MsR = transform;
		}
		if (transform.name == "u") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				HuR = hitRon;
				DuR = hitRon.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				DuR = Mathf.Infinity;
			}
			MuR = transform;
		}
		if (transform.name == "i") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.right, out hitRon)) {
				HiR = hitRon;
				DiR = hitRon.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);

			} else {
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		// From here on, the seven remaining names cast along Vector3.down instead of right,
		// writing to their own D-suffixed fields in the same hit, distance and transform pattern.
		if (transform.name == "a") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				HaD = hitRon;
				DaD = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		if (transform.name == "a3") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				Ha3D = hitRon;
				Da3D = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		if (transform.name == "t") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				HtD = hitRon;
				DtD = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				DtD = Mathf.Infinity;
			}
			MtD = transform;
		}
		if (transform.name == "e3") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				He3D = hitRon;
				De3D = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
		if (transform.name == "e") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				HeD = hitRon;
				DeD = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if (transform.name == "a2") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				Ha2D = hitRon;
				Da2D = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				Da2D = Mathf.Infinity;
			}
			Ma2D = transform;
		}
		// This is the last named branch, and an object named r1 fills only the r1 fields.
		if (transform.name == "r1") {

			RaycastHit hitRon;

			if (Physics.Raycast (v, Vector3.down, out hitRon)) {
				Hr1D = hitRon;
				Dr1D = hitRon.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);

			} else {
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}

	



}


}

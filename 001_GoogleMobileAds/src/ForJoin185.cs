/*
 * Each object carrying this script casts a ray every frame from its own position, with z forced to
 * -1, and publishes the result into static fields chosen by its object name. Names "e", "e1", "t",
 * "r2", "g", "n4", "i3" and "e4" cast to the right and fill the R fields. Names "t", "a1", "r5",
 * "n1", "s" and "i2" cast downward and fill the D fields. Other code can read the hit, the
 * distance and the caster's transform from the matching H, D and M statics. Two objects with the
 * same name overwrite each other, so the last Update to run in a frame wins, and objects with
 * other names write nothing.
 */
using UnityEngine;

public class ForJoin185 : MonoBehaviour {

	public static Transform MeR, Me1R, MtR, Mr2R, MgR, Mn4R, Mi3R, Me4R;
	public static Transform MtD, Ma1D, Mn1D, Mr5D, MsD, Mi2D;

	/// <summary>
	/// v is the ray origin; the value set in Start is replaced at the top of every Update before it
	/// is used.
	/// </summary>
	private Vector3 v;
	public static RaycastHit HeR, He1R, HtR, Hr2R, HgR, Hn4R, Hi3R, He4R;
	public static RaycastHit HtD, Ha1D, Hn1D, Hr5D, HsD, Hi2D;

	/// <summary>
	/// After a miss, each distance is Mathf.Infinity, so a check such as distance &lt; threshold
	/// stays false until something is hit.
	/// </summary>
	public static float DeR, De1R, DtR, Dr2R, DgR, Dn4R, Di3R, De4R;
	public static float DtD, Da1D, Dn1D, Dr5D, DsD, Di2D;

	void Start() {
		v = transform.position;
	}
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin: x and y are kept and z is always -1. For example, a
		// position of (3, 2, 0) gives an origin of (3, 2, -1).
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1.0f);
		}

		if (transform.name == "e") {
			RaycastHit hitInfo;
			// The hit field is assigned only on a hit, so after a miss it keeps the last hit's
			// value, while the distance becomes infinite.
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				HeR = hitInfo;
				DeR = hitInfo.distance;
				// DrawRay draws only a unit-length segment in the Scene view, and only on a hit,
				// so it does not show how far the cast reached.
				Debug.DrawRay (v, Vector3.right, Color.red); } else { DeR = Mathf.Infinity; }
			// The transform is stored on a hit and on a miss, so after one frame it names the
			// caster even while its distance is infinite.
			MeR = transform;
		}
		if (transform.name == "e1") {
			RaycastHit hitInfo;
			// With no maximum distance or layer mask, the ray is unbounded and tests the default
			// raycast layers; a ray that starts inside a collider does not report that collider.
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				He1R = hitInfo;
				De1R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { De1R = Mathf.Infinity; }
			Me1R = transform;
		}
		if (transform.name == "t") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				HtR = hitInfo;
				DtR = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { DtR = Mathf.Infinity; }
			MtR = transform;
		}
		if (transform.name == "r2") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				Hr2R = hitInfo;
				Dr2R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { Dr2R = Mathf.Infinity; }
			Mr2R = transform;
		}
		if (transform.name == "g") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				HgR = hitInfo;
				DgR = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { DgR = Mathf.Infinity; }
			MgR = transform;
		}
		if (transform.name == "n4") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				Hn4R = hitInfo;
				Dn4R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { Dn4R = Mathf.Infinity; }
				Mn4R = transform;
		}
		if (transform.name == "i3") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				Hi3R = hitInfo;
				Di3R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { Di3R = Mathf.Infinity; }
			Mi3R = transform;
		}
		if (transform.name == "e4") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, Vector3.right, out hitInfo)) {
				He4R = hitInfo;
				De4R = hitInfo.distance;
				Debug.DrawRay (v, Vector3.right, Color.red); } else { De4R = Mathf.Infinity; }
			Me4R = transform;
		}

		// The name "t" also matched above, so that object fills both its rightward and its
		// downward fields in the same frame.
		if (transform.name == "t") {
			RaycastHit hitInfo;
			// -Vector3.up is world down; the rays are in world space, so the object's rotation
			// does not change them.
			if (Physics.Raycast(v, -Vector3.up, out hitInfo)) {
				HtD = hitInfo;
				DtD = hitInfo.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red); } else { DtD = Mathf.Infinity; }
			MtD = transform;
		}
		if (transform.name == "a1") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, -Vector3.up, out hitInfo)) {
				Ha1D = hitInfo;
				Da1D = hitInfo.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red); } else { Da1D = Mathf.Infinity; }
			Ma1D = transform;
		}
		if (transform.name == "r5") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, -Vector3.up, out hitInfo)) {
				Hr5D = hitInfo;
				Dr5D = hitInfo.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red); } else { Dr5D = Mathf.Infinity; }
			Mr5D = transform;
		}
		if (transform.name == "n1") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, -Vector3.up, out hitInfo)) {
				Hn1D = hitInfo;
				Dn1D = hitInfo.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red); } else { Dn1D = Mathf.Infinity; }
			Mn1D = transform;
		}
		if (transform.name == "s") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, -Vector3.up, out hitInfo)) {
				HsD = hitInfo;
				DsD = hitInfo.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red); } else { DsD = Mathf.Infinity; }
			MsD = transform;
		}
		if (transform.name == "i2") {
			RaycastHit hitInfo;
			if (Physics.Raycast(v, -Vector3.up, out hitInfo)) {
				Hi2D = hitInfo;
				Di2D = hitInfo.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red); } else { Di2D = Mathf.Infinity; }
			Mi2D = transform;
		}
	}
}

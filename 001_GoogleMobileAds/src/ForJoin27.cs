/*
 * Each instance casts rays every frame from its own x and y, with z pinned to -1, and publishes
 * the results into static fields that all instances share. The GameObject's name picks the work:
 * names "i", "c", "v", "n2", "k", "d1" and "t5" cast along +x into the R fields, and "d", "r",
 * "o2", "n2", "w", "e1", "r2", "i3", "l1", "l3" and "n6" cast along -y into the D fields. For each
 * matching name it stores the hit, its distance (infinity on a miss) and its own transform.
 * Because the fields are static, two objects with the same name overwrite each other, and the last
 * Update to run in a frame wins.
 */
using UnityEngine;

public class ForJoin27 : MonoBehaviour {

	/// <summary>
	/// Each field is set to the transform of the object whose name matched, on every frame whether
	/// or not its ray hit, and stays null until such an object has run Update.
	/// </summary>
	public static Transform MiR, McR, MvR, Mn2R, MkR, Md1R, Mt5R, MdD, MrD, Mo2D, Mn2D, MwD, Me1D, Mr2D, Mi3D, Ml1D, Ml3D, Mn6D;
	/// <summary>
	/// Ray origin for this instance; every Update recomputes it before any raycast reads it.
	/// </summary>
	private Vector3 v;
	/// <summary>
	/// HiR is cleared and every distance becomes infinite when a ray misses; the other hit fields
	/// are only assigned when a ray hits, so after a miss they keep the last hit rather than
	/// clearing.
	/// </summary>
	public static RaycastHit HiR, HcR, HvR, Hn2R, HkR, Hd1R, Ht5R, HdD, HrD, Ho2D, Hn2D, HwD, He1D, Hr2D, Hi3D, Hl1D, Hl3D, Hn6D;
	/// <summary>
	/// Being static floats, these read 0 until the matching object's first Update, not infinity.
	/// </summary>
	public static float DiR, DcR, DvR, Dn2R, DkR, Dd1R, Dt5R, DdD, DrD, Do2D, Dn2D, DwD, De1D, Dr2D, Di3D, Dl1D, Dl3D, Dn6D;
	
	// Use this for initialization
	void Start () {
		// Overwritten at the top of every Update, so this value never reaches a raycast.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same origin: position (3, 2, 5) becomes (3, 2, -1), and (3, 2,
		// -1) stays (3, 2, -1).
		if (transform.position.z == -1)
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		else
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		//R
		if (transform.name == "i") {
			RaycastHit hit;
			// With no distance argument the ray is unbounded and reports the nearest collider on
			// the default layers; DrawRay shows only a one-unit segment in the Scene view, not the
			// full path to the hit.
			if(Physics.Raycast (v, Vector3.right, out hit)){
				HiR = hit;
				DiR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				// A default RaycastHit has no collider, so readers can detect a miss from HiR as
				// well as from the infinite distance.
				HiR = new RaycastHit ();
				DiR = Mathf.Infinity;
			}
			MiR = transform;
		}
		if (transform.name == "c") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit)){
				HcR = hit;
				DcR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DcR = Mathf.Infinity;
			}
			McR = transform;
		}
		if (transform.name == "v") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit)){
				HvR = hit;
				DvR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DvR = Mathf.Infinity;
			}
			MvR = transform;
		}
		// "n2" also matches the downward block further on, so that one object fills both its R and
		// its D fields in the same frame.
		if (transform.name == "n2") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit)){
				Hn2R = hit;
				Dn2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dn2R = Mathf.Infinity;
			}
			Mn2R = transform;
		}
		if (transform.name == "k") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit)){
				HkR = hit;
				DkR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DkR = Mathf.Infinity;
			}
			MkR = transform;
		}
		if (transform.name == "d1") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit)){
				Hd1R = hit;
				Dd1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dd1R = Mathf.Infinity;
			}
			Md1R = transform;
		}
		if (transform.name == "t5") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.right, out hit)){
				Ht5R = hit;
				Dt5R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dt5R = Mathf.Infinity;
			}
			Mt5R = transform;
		}
		//D
		if (transform.name == "d") {
			// From here the same pattern repeats with Vector3.down, so each distance is measured
			// straight down from the pinned origin.
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				HdD = hit;
				DdD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DdD = Mathf.Infinity;
			}
			MdD = transform;
		}
		if (transform.name == "r") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				HrD = hit;
				DrD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DrD = Mathf.Infinity;
			}
			MrD = transform;
		}
		if (transform.name == "o2") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
		// Second block for "n2", using the same origin v as its rightward ray.
		if (transform.name == "n2") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Hn2D = hit;
				Dn2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn2D = Mathf.Infinity;
			}
			Mn2D = transform;
		}
		if (transform.name == "w") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				HwD = hit;
				DwD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DwD = Mathf.Infinity;
			}
			MwD = transform;
		}
		if (transform.name == "e1") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				He1D = hit;
				De1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De1D = Mathf.Infinity;
			}
			Me1D = transform;
		}
		if (transform.name == "r2") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Hr2D = hit;
				Dr2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dr2D = Mathf.Infinity;
			}
			Mr2D = transform;
		}
		if (transform.name == "i3") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Hi3D = hit;
				Di3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di3D = Mathf.Infinity;
			}
			Mi3D = transform;
		}
		if (transform.name == "l1") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Hl1D = hit;
				Dl1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dl1D = Mathf.Infinity;
			}
			Ml1D = transform;
		}
		if (transform.name == "l3") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Hl3D = hit;
				Dl3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dl3D = Mathf.Infinity;
			}
			Ml3D = transform;
		}
		// An object whose name matches no block does nothing in Update, apart from recomputing v.
		if (transform.name == "n6") {
			RaycastHit hit;
			if(Physics.Raycast (v, Vector3.down, out hit)){
				Hn6D = hit;
				Dn6D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn6D = Mathf.Infinity;
			}
			Mn6D = transform;
		}
	}
}

/*
 * Each instance, every frame, casts one physics ray from its own position and publishes the result
 * in static fields shared by all instances, so other scripts can read them. The object's name
 * picks the direction: right for a3, m, s1, a2, h4 and e1, and down for d, c, s1, h1, n1, o2, r3,
 * h5, g, e, o1 and l; any other name casts nothing. A matching name stores the hit, the hit
 * distance (Infinity when the ray meets nothing) and the object's transform. Because the fields
 * are static, two objects with the same name overwrite each other, and the one whose Update runs
 * later in the frame wins.
 */
using UnityEngine;

public class ForJoin171 : MonoBehaviour {

	/// <summary>
	/// Transform of the object that last ran the matching cast, null until such an object has
	/// updated. Fields ending in R are set by rightward casts and those ending in D by downward
	/// ones.
	/// </summary>
	public static Transform Ma3R;
	public static Transform MmR;
	public static Transform Ms1R;
	public static Transform Ma2R;
	public static Transform Mh4R;
	public static Transform Me1R;
	public static Transform MdD;
	public static Transform McD;
	public static Transform MlD;
	public static Transform Ms1D;
	public static Transform Mh1D;
	public static Transform MgD;
	public static Transform MeD;
	public static Transform Mo1D;
	public static Transform Mn1D;
	public static Transform Mo2D;
	public static Transform Mr3D;
	public static Transform Mh5D;

	/// <summary>
	/// Ray origin: the object's x and y with z fixed at -1, rebuilt each frame before any cast.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// Last hit of each cast; these hold a default value until the first hit.
	/// </summary>
	public static RaycastHit Ha3R;
	public static RaycastHit HmR;
	public static RaycastHit Hs1R;
	public static RaycastHit Ha2R;
	public static RaycastHit Hh4R;
	public static RaycastHit He1R;
	public static RaycastHit HdD;
	public static RaycastHit HcD;
	public static RaycastHit HlD;
	public static RaycastHit Hs1D;
	public static RaycastHit Hh1D;
	public static RaycastHit HgD;
	public static RaycastHit HeD;
	public static RaycastHit Ho1D;
	public static RaycastHit Hn1D;
	public static RaycastHit Ho2D;
	public static RaycastHit Hr3D;
	public static RaycastHit Hh5D;

	/// <summary>
	/// Distance from the origin to the hit point. It is 0 until the matching object first updates
	/// and Mathf.Infinity after a miss, so readers can compare distances without checking for a
	/// hit.
	/// </summary>
	public static float Da3R;
	public static float DmR;
	public static float Ds1R;
	public static float Da2R;
	public static float Dh4R;
	public static float De1R;
	public static float DdD;
	public static float DcD;
	public static float DlD;
	public static float Ds1D;
	public static float Dh1D;
	public static float DgD;
	public static float DeD;
	public static float Do1D;
	public static float Dn1D;
	public static float Do2D;
	public static float Dr3D;
	public static float Dh5D;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give z = -1: for example, position (2, 3, 0) gives origin (2, 3, -1).
		// Casting from one fixed depth keeps every ray in the same plane whatever the object's own
		// z.
		if(transform.position.z == -1f) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else {
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}

		// Names are compared exactly and case-sensitively. The branches are separate ifs, not
		// else-ifs, so a name that matches two branches runs both.
		if(transform.name == "a3"){
			RaycastHit hit;
			// With no maximum distance or layer mask, the ray is unbounded against the default
			// raycast layers. For example, a collider face at x = 5 hit from origin x = 2 gives a
			// distance of 3.
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ha3R = hit;
				// The hit field is only written on a hit, so after a miss it keeps the previous
				// frame's value, while the distance becomes infinite.
				Da3R = hit.distance;
				// The drawn line is one unit long in the Scene view, not the length to the hit,
				// and it is drawn only on a hit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da3R = Mathf.Infinity;
			}
			// Stored on a hit and a miss alike, so readers can tell which object produced the
			// current distance.
			Ma3R = transform;
		}
		if(transform.name == "m"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DmR = Mathf.Infinity;
			}
			MmR = transform;
		}
		// s1 also matches the downward branch below, so it fills both its R and D fields each
		// frame, the right cast first.
		if(transform.name == "s1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hs1R = hit;
				Ds1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Ds1R = Mathf.Infinity;
			}
			Ms1R = transform;
		}
		if(transform.name == "a2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ha2R = hit;
				Da2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da2R = Mathf.Infinity;
			}
			Ma2R = transform;
		}
		if(transform.name == "h4"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hh4R = hit;
				Dh4R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dh4R = Mathf.Infinity;
			}
			Mh4R = transform;
		}
		if(transform.name == "e1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				He1R = hit;
				De1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				De1R = Mathf.Infinity;
			}
			Me1R = transform;
		}
		// Downward casts follow the same pattern, using Vector3.down and the D fields.
		if(transform.name == "d"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HdD = hit;
				DdD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DdD = Mathf.Infinity;
			}
			MdD = transform;
		}
		if(transform.name == "c"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HcD = hit;
				DcD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DcD = Mathf.Infinity;
			}
			McD = transform;
		}
		if(transform.name == "s1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hs1D = hit;
				Ds1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Ds1D = Mathf.Infinity;
			}
			Ms1D = transform;
		}
		if(transform.name == "h1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hh1D = hit;
				Dh1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dh1D = Mathf.Infinity;
			}
			Mh1D = transform;
		}
		if(transform.name == "n1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hn1D = hit;
				Dn1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}
		if(transform.name == "o2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
		if(transform.name == "r3"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hr3D = hit;
				Dr3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dr3D = Mathf.Infinity;
			}
			Mr3D = transform;
		}
		if(transform.name == "h5"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hh5D = hit;
				Dh5D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dh5D = Mathf.Infinity;
			}
			Mh5D = transform;
		}
		if(transform.name == "g"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HgD = hit;
				DgD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DgD = Mathf.Infinity;
			}
			MgD = transform;
		}
		if(transform.name == "e"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HeD = hit;
				DeD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DeD = Mathf.Infinity;
			}
			MeD = transform;
		}
		if(transform.name == "o1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ho1D = hit;
				Do1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		if(transform.name == "l"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DlD = Mathf.Infinity;
			}
			// As in every branch, this is set even on a miss; a name not listed leaves every
			// static field unchanged this frame.
			MlD = transform;
		}
	}
}

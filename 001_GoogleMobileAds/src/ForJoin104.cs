/*
 * Every frame, each object carrying this script casts a ray from its own x and y at depth -1,
 * either to the right or straight down depending on its name, and publishes the result through
 * static fields so other scripts can read it without holding a reference to the object. Ten names
 * cast right and eleven cast down, and n casts both ways. Each name owns one transform field, one
 * hit field and one distance field per direction. Whether a reader sees this frame's values or the
 * previous frame's depends on Unity's script execution order.
 */
using UnityEngine;

/// <summary>
/// Attach to objects whose name equals one of the literals in Update; an object with any other name
/// runs no block and writes nothing.
/// </summary>
public class ForJoin104 : MonoBehaviour {

	/// <summary>
	/// Rightward group: the transform of the object that last ran the matching cast, assigned on
	/// every update hit or miss, and null before that.
	/// </summary>
	public static Transform MnR;
	public static Transform MsR;
	public static Transform MpR;
	public static Transform MhR;
	public static Transform MmR;
	public static Transform Mm1R;
	public static Transform Mt3R;
	public static Transform Ma4R;
	public static Transform Mn1R;
	public static Transform MlR;


	/// <summary>
	/// Downward group, filled the same way, with n writing MnD here as well as MnR above.
	/// </summary>
	public static Transform MnD;
	public static Transform Mi2D;
	public static Transform Mc1D;
	public static Transform Ms2D;
	public static Transform Ma3D;
	public static Transform Mo2D;
	public static Transform Mt6D;
	public static Transform MwD;
	public static Transform Me8D;
	public static Transform Me3D;
	public static Transform Mr2D;

	/// <summary>
	/// Ray origin for the current frame: the object's position with z replaced by -1.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// Last rightward hit per name; it holds the struct's default value until that name's first
	/// hit.
	/// </summary>
	public static RaycastHit HnR;
	public static RaycastHit HsR;
	public static RaycastHit HpR;
	public static RaycastHit HhR;
	public static RaycastHit HmR;
	public static RaycastHit Hm1R;
	public static RaycastHit Ht3R;
	public static RaycastHit Ha4R;
	public static RaycastHit Hn1R;
	public static RaycastHit HlR;


	/// <summary>
	/// Same as above, for the downward casts.
	/// </summary>
	public static RaycastHit HnD;
	public static RaycastHit Hi2D;
	public static RaycastHit Hc1D;
	public static RaycastHit Hs2D;
	public static RaycastHit Ha3D;
	public static RaycastHit Ho2D;
	public static RaycastHit Ht6D;
	public static RaycastHit HwD;
	public static RaycastHit He8D;
	public static RaycastHit He3D;
	public static RaycastHit Hr2D;

	/// <summary>
	/// Distances start at 0 and stay 0 until that tile first casts; after a miss they are infinite.
	/// </summary>
	public static float DnR = 0;
	public static float DsR = 0;
	public static float DpR = 0;
	public static float DhR = 0;
	public static float DmR = 0;
	public static float Dm1R = 0;
	public static float Dt3R = 0;
	public static float Da4R = 0;
	public static float Dn1R = 0;
	public static float DlR = 0;

	public static float DnD = 0;
	public static float Di2D = 0;
	public static float Dc1D = 0;
	public static float Ds2D = 0;
	public static float Da3D = 0;
	public static float Do2D = 0;
	public static float Dt6D = 0;
	public static float DwD = 0;
	public static float De8D = 0;
	public static float De3D = 0;
	public static float Dr2D = 0;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give z = -1: a position of (3, 2, 0) yields the origin (3, 2, -1), and a
		// position already at z = -1 is copied unchanged, so every ray runs in the plane z = -1.
		if(transform.position.z == -1){
			v = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		}else{
			v = new Vector3(transform.position.x,transform.position.y,-1);
		}
		// Only a block whose literal equals the object's name runs; string == is an exact ordinal
		// match, so case and trailing spaces matter.
		if(transform.name=="n"){
			RaycastHit hit;
			// On a miss the hit field is left untouched, so it keeps the last hit from an earlier
			// frame, and the distance becomes infinite.
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HnR = hit;
				DnR = hit.distance;
				// Draws a one-unit segment in the ray's direction, visible in the editor, and only
				// when something was hit; its length does not show the hit distance.
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				DnR = Mathf.Infinity;
			}
			// Set whether or not the ray hit, so readers can find the caster even when its
			// distance is infinite.
			MnR = transform;
		}
		if(transform.name=="s"){
			RaycastHit hit;
			// With no maximum distance or layer mask, the ray is unbounded and stops at the first
			// collider on the default raycast layers; a collider that already contains the origin
			// is not reported.
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HsR = hit;
				DsR = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				DsR = Mathf.Infinity;
			}
			MsR = transform;
		}
		if(transform.name=="p"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				DpR = Mathf.Infinity;
			}
			MpR = transform;
		}
		if(transform.name == "h"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HhR = hit;
				DhR = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				DhR = Mathf.Infinity;
			}
			MhR = transform;
		}
		if(transform.name == "m"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				DmR = Mathf.Infinity;
			}
			MmR = transform;
		}
		if(transform.name == "m1"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Hm1R = hit;
				Dm1R = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				Dm1R = Mathf.Infinity;
			}
			Mm1R = transform;
		}
		if(transform.name == "t3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ht3R = hit;
				Dt3R = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				Dt3R = Mathf.Infinity;
			}
			Mt3R = transform;
		}
		if(transform.name == "a4"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ha4R = hit;
				Da4R = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				Da4R = Mathf.Infinity;
			}
			Ma4R = transform;
		}
		if(transform.name == "n1"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Hn1R = hit;
				Dn1R = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				Dn1R = Mathf.Infinity;
			}
			Mn1R = transform;
		}
		if(transform.name == "l"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HlR = hit;
				DlR = hit.distance;
				Debug.DrawRay(v,Vector3.right, Color.red);
			}else{
				DlR = Mathf.Infinity;
			}
			MlR = transform;
		}

		// Downward pass using -Vector3.up; n reaches this block too, after its rightward cast, so
		// it fills both sets in the same frame.
		if(transform.name=="n"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				HnD = hit;
				DnD = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}
		if(transform.name=="i2"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Hi2D = hit;
				Di2D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if(transform.name=="c1"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Hc1D = hit;
				Dc1D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Dc1D = Mathf.Infinity;
			}
			Mc1D = transform;
		}
		if(transform.name == "s2"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Hs2D = hit;
				Ds2D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Ds2D = Mathf.Infinity;
			}
			Ms2D = transform;
		}
		if(transform.name == "a3"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Ha3D = hit;
				Da3D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		if(transform.name == "o2"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Ho2D = hit;
				Do2D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
		if(transform.name == "t6"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Ht6D = hit;
				Dt6D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Dt6D = Mathf.Infinity;
			}
			Mt6D = transform;
		}
		if(transform.name == "w"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				HwD = hit;
				DwD = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				DwD = Mathf.Infinity;
			}
			MwD = transform;
		}
		if(transform.name == "e8"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				He8D = hit;
				De8D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				De8D = Mathf.Infinity;
			}
			Me8D = transform;
		}
		if(transform.name == "e3"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				He3D = hit;
				De3D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
		if(transform.name == "r2"){
			RaycastHit hit;
			if(Physics.Raycast(v,-Vector3.up,out hit)){
				Hr2D = hit;
				Dr2D = hit.distance;
				Debug.DrawRay(v,-Vector3.up, Color.red);
			}else{
				Dr2D = Mathf.Infinity;
			}
			// These fields are static, so a second object also named r2 would overwrite this
			// transform and the r2 distance in the same frame, and whichever Update runs later
			// wins.
			Mr2D = transform;
		}
	}
}

/*
 * Each object carrying this component casts one ray every frame from its own position, with z
 * forced to -1, and publishes the result into static slots picked by the object's name. Six names
 * cast rightward, into the fields ending in R, and eight cast downward, into those ending in D.
 * Each slot trio holds the last hit, its distance and the casting transform, so other code can
 * read them without references. If two objects share a name, whichever updates later in a frame
 * overwrites the slots.
 */
using UnityEngine;

public class ForJoin180 : MonoBehaviour {
	/// <summary>
	/// Set every frame by the object with the matching name, hit or not, so these stay null until
	/// that object has run Update once.
	/// </summary>
	public static Transform Ma3R;
	public static Transform Mu1R;
	public static Transform Mc1R;
	public static Transform Mr1R;
	public static Transform Mi5R;
	public static Transform Mi6R;
	public static Transform MlD;
	public static Transform Ma2D;
	public static Transform Mn5D;
	public static Transform MaD;
	public static Transform Mi3D;
	public static Transform Mw1D;
	public static Transform MsD;
	public static Transform Mi1D;

	Vector3 v;

	public static RaycastHit Ha3R;
	public static RaycastHit Hu1R;
	public static RaycastHit Hc1R;
	public static RaycastHit Hr1R;
	public static RaycastHit Hi5R;
	public static RaycastHit Hi6R;
	public static RaycastHit HlD;
	public static RaycastHit Ha2D;
	public static RaycastHit Hn5D;
	public static RaycastHit HaD;
	public static RaycastHit Hi3D;
	public static RaycastHit Hw1D;
	public static RaycastHit HsD;
	public static RaycastHit Hi1D;

	/// <summary>
	/// A miss stores Mathf.Infinity, so any finite hit distance compares smaller than a missed ray.
	/// </summary>
	public static float Da3R;
	public static float Du1R;
	public static float Dc1R;
	public static float Dr1R;
	public static float Di5R;
	public static float Di6R;
	public static float DlD;
	public static float Da2D;
	public static float Dn5D;
	public static float DaD;
	public static float Di3D;
	public static float Dw1D;
	public static float DsD;
	public static float Di1D;


	// Use this for initialization
	void Start () {
		// Update replaces this before any ray is cast, so this value is never used as an origin.
		v=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Either branch gives the position with z equal to -1, so the ray origin always lies on
		// that plane.
		if (transform.position.z == -1){
			v=new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else{
			v=new Vector3(transform.position.x, transform.position.y, -1f);
		}

		// Names are matched exactly and are all distinct, so at most one branch runs per object;
		// any other name casts nothing and leaves every slot untouched.
		if (transform.name == "i5"){
			RaycastHit r;
			// The hit slot changes only when the ray hits something; after a miss it keeps the last
			// hit, while the distance becomes infinite.
			if (Physics.Raycast(v, Vector3.right, out r)){
				Hi5R=r;
				Di5R=r.distance;
				// The cast has no length limit, but this debug line is one unit long because the
				// direction is a unit vector.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Di5R=Mathf.Infinity;
			}
			Mi5R=transform;
		}
		if (transform.name == "i6"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.right, out r)){
				Hi6R=r;
				Di6R=r.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Di6R=Mathf.Infinity;
			}
			Mi6R=transform;
		}
		if (transform.name == "a3"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.right, out r)){
				Ha3R=r;
				Da3R=r.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da3R=Mathf.Infinity;
			}
			Ma3R=transform;
		}
		if (transform.name == "u1"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.right, out r)){
				Hu1R=r;
				Du1R=r.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Du1R=Mathf.Infinity;
			}
			Mu1R=transform;
		}
		if (transform.name == "c1"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.right, out r)){
				Hc1R=r;
				Dc1R=r.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dc1R=Mathf.Infinity;
			}
			Mc1R=transform;
		}
		if (transform.name == "r1"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.right, out r)){
				Hr1R=r;
				Dr1R=r.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dr1R=Mathf.Infinity;
			}
			Mr1R=transform;
		}
		// From here on the rays point down, along negative y, and fill the D slots.
		if (transform.name == "a2"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				Ha2D=r;
				Da2D=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da2D=Mathf.Infinity;
			}
			Ma2D=transform;
		}
		if (transform.name == "n5"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				Hn5D=r;
				Dn5D=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn5D=Mathf.Infinity;
			}
			Mn5D=transform;
		}
		if (transform.name == "a"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				HaD=r;
				DaD=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DaD=Mathf.Infinity;
			}
			MaD=transform;
		}
		if (transform.name == "i3"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				Hi3D=r;
				Di3D=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di3D=Mathf.Infinity;
			}
			Mi3D=transform;
		}
		if (transform.name == "l"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				HlD=r;
				DlD=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DlD=Mathf.Infinity;
			}
			MlD=transform;
		}
		if (transform.name == "w1"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				Hw1D=r;
				Dw1D=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dw1D=Mathf.Infinity;
			}
			Mw1D=transform;
		}
		if (transform.name == "s"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				HsD=r;
				DsD=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DsD=Mathf.Infinity;
			}
			MsD=transform;
		}
		// This is the last name checked; with no match the frame ends without any raycast.
		if (transform.name == "i1"){
			RaycastHit r;
			if (Physics.Raycast(v, Vector3.down, out r)){
				Hi1D=r;
				Di1D=r.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di1D=Mathf.Infinity;
			}
			Mi1D=transform;
		}
	}
}

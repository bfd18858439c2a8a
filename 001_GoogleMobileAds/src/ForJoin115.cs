/*
 * Each frame, an object running this behaviour casts a ray from its own x and y at depth -1 and
 * publishes the result in static fields. The ray goes right or down depending on the object's
 * name. Fourteen names are recognised: five cast right and nine cast down, and each name owns one
 * transform, hit and distance field. Because the statics are shared by all instances, other
 * scripts can read any named object's probe without holding a reference to it. A value read before
 * this object's Update runs in a frame is still the previous frame's.
 */
using UnityEngine;

public class ForJoin115 : MonoBehaviour {


	/// <summary>
	/// Each of these is written only by the instance whose name matches its branch in Update. If
	/// two objects share a name, whichever updates later in the frame overwrites the other.
	/// </summary>
	public static Transform MdR;
	public static Transform MeR;
	public static Transform MbR;
	public static Transform Mr4R;
	public static Transform Mr5R;
	public static Transform Mo1D;
	public static Transform MoD;
	public static Transform Ma1D;
	public static Transform Me2D;
	public static Transform MiD;
	public static Transform MqD;
	public static Transform Ma3D;
	public static Transform Mi2D;
	public static Transform Me3D;
	private Vector3 v;

	/// <summary>
	/// Each holds the default RaycastHit, with no collider, until the matching object's ray first
	/// hits something.
	/// </summary>
	public static RaycastHit HdR;
	public static RaycastHit HeR;
	public static RaycastHit HbR;
	public static RaycastHit Hr4R;
	public static RaycastHit Hr5R;
	public static RaycastHit Ho1D;
	public static RaycastHit HoD;
	public static RaycastHit Ha1D;
	public static RaycastHit He2D;
	public static RaycastHit HiD;
	public static RaycastHit HqD;
	public static RaycastHit Ha3D;
	public static RaycastHit Hi2D;
	public static RaycastHit He3D;

	/// <summary>
	/// Distances stay 0 until the tile first casts, and become infinite on a miss.
	/// </summary>
	public static float DdR;
	public static float DeR;
	public static float DbR;
	public static float Dr4R;
	public static float Dr5R;
	public static float Do1D;
	public static float DoD;
	public static float Da1D;
	public static float De2D;
	public static float DiD;
	public static float DqD;
	public static float Da3D;
	public static float Di2D;
	public static float De3D;

	// Use this for initialization
	void Start () {
			v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same point: the current x and y with z set to -1. For example, a
		// position of (2, 3, 0) casts from (2, 3, -1).
		if (transform.position.z == -1) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}

		// Names are compared exactly and all fourteen differ, so at most one branch runs per
		// frame; an object with any other name casts nothing.
		if (name == "d"){
			RaycastHit hitdR;
			// On a miss the hit static keeps the last successful value and the distance becomes
			// infinite.
			if (Physics.Raycast(v, Vector3.right, out hitdR)){
				HdR = hitdR;
				DdR = hitdR.distance;
				// DrawRay draws a debug segment one unit long in the ray's direction, not a line
				// reaching the hit point.
				Debug.DrawRay (v, Vector3.right, Color.red);
			}else{
				DdR = Mathf.Infinity;
			}
			// The transform is published every frame even when the ray misses, so a non-null
			// transform does not mean the hit field is current.
			MdR = transform;
		}
		if (name == "e"){
			RaycastHit heR;
			// The rays have no length limit and use the default layer mask, so the distance is to
			// the nearest such collider on that side of the origin, at any range.
			if (Physics.Raycast(v, Vector3.right, out heR)){
				HeR = heR;
				DeR = heR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}else{
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}
		if (name == "b"){
			RaycastHit hbR;
			if (Physics.Raycast(v, Vector3.right, out hbR)){
				HbR = hbR;
				DbR = hbR.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}else{
				DbR = Mathf.Infinity;
			}
			MbR = transform;
		}
		if (name == "r5"){
			RaycastHit hr5R;
			if (Physics.Raycast(v, Vector3.right, out hr5R)){
				Hr5R = hr5R;
				Dr5R = hr5R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}else{
				Dr5R = Mathf.Infinity;
			}
			Mr5R = transform;
		}
		if (name == "r4"){
			RaycastHit hr4R;
			if (Physics.Raycast(v, Vector3.right, out hr4R)){
				Hr4R = hr4R;
				Dr4R = hr4R.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			}else{
				Dr4R = Mathf.Infinity;
			}
			Mr4R = transform;
		}
		// From here on, every branch casts along Vector3.down, the negative y axis, and fills the
		// fields ending in D.
		if (name == "o1"){
			RaycastHit ho1D;
			if (Physics.Raycast(v, Vector3.down, out ho1D)){
				Ho1D = ho1D;
				Do1D = ho1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		if (name == "o"){
			RaycastHit hoD;
			if (Physics.Raycast(v, Vector3.down, out hoD)){
				HoD = hoD;
				DoD = hoD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}
		if (name == "a1"){
			RaycastHit ha1D;
			if (Physics.Raycast(v, Vector3.down, out ha1D)){
				Ha1D = ha1D;
				Da1D = ha1D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				Da1D = Mathf.Infinity;
			}
			Ma1D = transform;
		}
		if (name == "e2"){
			RaycastHit he2D;
			if (Physics.Raycast(v, Vector3.down, out he2D)){
				He2D = he2D;
				De2D = he2D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				De2D = Mathf.Infinity;
			}
			Me2D = transform;
		}
		if (name == "i"){
			RaycastHit hiD;
			if (Physics.Raycast(v, Vector3.down, out hiD)){
				HiD = hiD;
				DiD = hiD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (name == "q"){
			RaycastHit hqD;
			if (Physics.Raycast(v, Vector3.down, out hqD)){
				HqD = hqD;
				DqD = hqD.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				DqD = Mathf.Infinity;
			}
			MqD = transform;
		}
		if (name == "a3"){
			RaycastHit ha3D;
			if (Physics.Raycast(v, Vector3.down, out ha3D)){
				Ha3D = ha3D;
				Da3D = ha3D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		if (name == "i2"){
			RaycastHit hi2D;
			if (Physics.Raycast(v, Vector3.down, out hi2D)){
				Hi2D = hi2D;
				Di2D = hi2D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if (name == "e3"){
			RaycastHit he3D;
			if (Physics.Raycast(v, Vector3.down, out he3D)){
				He3D = he3D;
				De3D = he3D.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			}else{
				// Mathf.Infinity compares larger than any real distance, so code that compares
				// these fields ranks a miss after every hit.
				De3D = Mathf.Infinity;
			}
			Me3D = transform;
		}
	}
}

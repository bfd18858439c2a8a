/*
 * Every frame, each object carrying this component casts a ray from its position with z forced to
 * -1, rightward or downward depending on its name. It stores the hit, the distance and its own
 * transform in static fields. Because the fields are static, all instances write into one shared
 * set, and if two objects share a name, the one updated last in a frame wins.
 */
using UnityEngine;

public class ForJoin65 : MonoBehaviour {

	/// <summary>
	/// These fields receive the casting object's transform; names ending in R are set by rightward
	/// casts and names ending in D by downward ones.
	/// </summary>
	public static Transform MoR;
	public static Transform MrR;
	public static Transform MfR;
	public static Transform MaR;
	public static Transform MeD;
	public static Transform Mi2D;
	public static Transform MaD;
	public static Transform Ma3D;
	public static Transform MoD;
	public static Transform Me2D;
	Vector3 v;
	public static RaycastHit HoR;
	public static RaycastHit HrR;
	public static RaycastHit HfR;
	public static RaycastHit HaR;
	public static RaycastHit HeD;
	public static RaycastHit Hi2D;
	public static RaycastHit HaD;
	public static RaycastHit Ha3D;
	public static RaycastHit HoD;
	public static RaycastHit He2D;
	/// <summary>
	/// Distances are 0 until a first cast and Mathf.Infinity after a miss.
	/// </summary>
	public static float DoR;
	public static float DrR;
	public static float DfR;
	public static float DaR;
	public static float DeD;
	public static float Di2D;
	public static float DaD;
	public static float Da3D;
	public static float DoD;
	public static float De2D;
	void Start () {
		v = transform.position;
	}
	void Update () {
		// Both branches keep x and y and set z to -1, so a position of (2, 3, 0) gives an origin
		// of (2, 3, -1) and every ray runs in the z = -1 plane.
		if(transform.position.z == -1f){
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}else{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}
		if(transform.name == "o"){
			RaycastHit hit;
			// The hit fields keep their last values when a ray misses, while the distance fields
			// become infinite, so a neighbouring tile that moved away no longer reads as adjacent.
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HoR = hit;
				DoR = hit.distance;
				// This draws only a one-unit segment in the editor, while the cast itself has no
				// length limit.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DoR = Mathf.Infinity;
			}
			// The transform is published every frame, whether or not the ray hit.
			MoR = transform;
		}
		if(transform.name == "r"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HrR = hit;
				DrR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DrR = Mathf.Infinity;
			}
			MrR = transform;
		}
		if(transform.name == "f"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HfR = hit;
				DfR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DfR = Mathf.Infinity;
			}
			MfR = transform;
		}
		if(transform.name == "a"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DaR = Mathf.Infinity;
			}
			MaR = transform;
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
		if(transform.name == "i2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hi2D = hit;
				Di2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		// The name a is checked a second time, so one object fills both its rightward and downward
		// slots each frame.
		if(transform.name == "a"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HaD = hit;
				DaD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		}
		if(transform.name == "a3"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ha3D = hit;
				Da3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da3D = Mathf.Infinity;
			}
			Ma3D = transform;
		}
		// The name o also has two branches, and this downward cast pairs with its rightward one.
		if(transform.name == "o"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}
		if(transform.name == "e2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				He2D = hit;
				De2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				De2D = Mathf.Infinity;
			}
			Me2D = transform;
		}
	}
}

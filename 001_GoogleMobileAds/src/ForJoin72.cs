/*
 * Each object carrying this script casts rays from its own position each frame and publishes the
 * result into static fields chosen by its GameObject name, so other scripts can read which
 * collider lies to the right of or below that object and how far away it is. The name picks the
 * direction: a name matched only in the first group casts right, one matched only after the DOWN
 * marker casts down, and "e" and "e2" cast both ways. Because the fields are static, each name
 * slot holds whatever the most recent matching instance wrote.
 */
using UnityEngine;

public class ForJoin72 : MonoBehaviour {

	//transformed object
	public static Transform MeR;
	public static Transform MiR;
	public static Transform Me2R;
	public static Transform MtR;
	public static Transform Me3R;
	public static Transform Ma2R;
	public static Transform Mr6R;
	public static Transform MeD;
	public static Transform Me2D;
	public static Transform Mi2D;
	public static Transform Ml2D;
	public static Transform MnD;
	public static Transform Mo2D;

	/// <summary>
	/// Ray origin for this frame: the object's x and y with z pinned to -1.
	/// </summary>
	private Vector3 v;

	//hit point
	public static RaycastHit HeR;
	public static RaycastHit HiR;
	public static RaycastHit He2R;
	public static RaycastHit HtR;
	public static RaycastHit He3R;
	public static RaycastHit Ha2R;
	public static RaycastHit Hr6R;
	public static RaycastHit HeD;
	public static RaycastHit He2D;
	public static RaycastHit Hi2D;
	public static RaycastHit Hl2D;
	public static RaycastHit HnD;
	public static RaycastHit Ho2D;

	//ray distance
	public static float DeR;
	public static float DiR;
	public static float De2R;
	public static float DtR;
	public static float De3R;
	public static float Da2R;
	public static float Dr6R;
	public static float DeD;
	public static float De2D;
	public static float Di2D;
	public static float Dl2D;
	public static float DnD;
	public static float Do2D;

	// Use this for initialization
	void Start () {
		// Every Update rebuilds v before casting, so this value is never used for a ray.
		v=transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give the same vector, for example position (2, 3, 0) becomes origin (2, 3,
		// -1), and (2, 3, -1) stays as it is.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		}else{
			v = new Vector3 (transform.position.x, transform.position.y, -1);
		}

		// Names are compared exactly and case-sensitively, so an object named "E" or "e " matches
		// no block and casts nothing.
		if(this.transform.name == "e"){
			RaycastHit hit;
			// The hit keeps last frame's value when the ray misses, while the distance becomes
			// infinite, so a neighbour no longer reads as present after tiles separate.
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HeR = hit;
				DeR = hit.distance;

				// DrawRay is given the unit direction, so the editor line is one unit long
				// whatever the hit distance is.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DeR = Mathf.Infinity;
			}
			MeR=this.transform;
		}
		
		// "i" only casts right; the downward slot uses the different name "i2".
		if(this.transform.name == "i"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HiR = hit;
				DiR = hit.distance;

				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DiR = Mathf.Infinity;
			}
			MiR=this.transform;
		}
		
		if(this.transform.name == "e2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				He2R = hit;
				De2R = hit.distance;
				
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				De2R = Mathf.Infinity;
			}
			Me2R=this.transform;
		}
		
		if(this.transform.name == "t"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				HtR = hit;
				DtR = hit.distance;
				
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DtR = Mathf.Infinity;
			}
			MtR=this.transform;
		}
		
		if(this.transform.name == "e3"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				He3R = hit;
				De3R = hit.distance;
				
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				De3R = Mathf.Infinity;
			}
			Me3R=this.transform;
		}
		
		if(this.transform.name == "a2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Ha2R = hit;
				Da2R = hit.distance;
				
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Da2R = Mathf.Infinity;
			}
			Ma2R=this.transform;
		}
		
		if(this.transform.name == "r6"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.right,out hit)){
				Hr6R = hit;
				Dr6R = hit.distance;
				
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dr6R = Mathf.Infinity;
			}
			Mr6R=this.transform;
		}
		
		//DOWN
		
		if(this.transform.name == "e"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HeD = hit;
				DeD = hit.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DeD = Mathf.Infinity;
			}
			MeD=this.transform;
		}
		
		if(this.transform.name == "e2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				He2D = hit;
				De2D = hit.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				De2D = Mathf.Infinity;
			}
			Me2D=this.transform;
		}
		
		if(this.transform.name == "i2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Hi2D = hit;
				Di2D = hit.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Di2D = Mathf.Infinity;
			}
			Mi2D=this.transform;
		}
		
		if(this.transform.name == "l2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Hl2D = hit;
				Dl2D = hit.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Dl2D = Mathf.Infinity;
			}
			Ml2D=this.transform;
		}
		
		if(this.transform.name == "n"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				HnD = hit;
				DnD = hit.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DnD = Mathf.Infinity;
			}
			MnD=this.transform;
		}
		
		if(this.transform.name == "o2"){
			RaycastHit hit;
			if(Physics.Raycast(v,Vector3.down,out hit)){
				Ho2D = hit;
				Do2D = hit.distance;
				
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Do2D = Mathf.Infinity;
			}
			// If two objects share a name, the one whose Update runs later in the frame overwrites
			// all three fields for that slot.
			Mo2D=this.transform;
		}
		
	}
	
}

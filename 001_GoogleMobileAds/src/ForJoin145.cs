/*
 * Each frame, every object carrying this component casts one ray from its own x and y at z = -1
 * and stores the result in static fields chosen by its name. Objects named t, m, c1, o1, e and t1
 * cast to the right; r, l, i3 and a2 cast downward. Because the fields are static, other code can
 * read the latest hit, distance and transform for each name without a reference to the object. If
 * two objects share a name, whichever updates last in a frame overwrites the other's values.
 * Objects with any other name only compute the origin.
 */
using UnityEngine;

public class ForJoin145 : MonoBehaviour {

	/// <summary>
	/// These stay null until an object with the matching name has run Update once.
	/// </summary>
	public static Transform MtR;
	public static Transform MmR;
	public static Transform Mc1R;
	public static Transform Mo1R;
	public static Transform MeR;
	public static Transform Mt1R;
	public static Transform MrD;
	public static Transform MlD;
	public static Transform Mi3D;
	public static Transform Ma2D;
	/// <summary>
	/// Ray origin, rebuilt at the start of every Update before any cast uses it.
	/// </summary>
	private Vector3 v;
	public static RaycastHit HtR;
	public static RaycastHit HmR;
	public static RaycastHit Hc1R;
	public static RaycastHit Ho1R;
	public static RaycastHit HeR;
	public static RaycastHit Ht1R;
	public static RaycastHit HrD;
	public static RaycastHit HlD;
	public static RaycastHit Hi3D;
	public static RaycastHit Ha2D;	
	/// <summary>
	/// Distances read 0 before the first Update, hold the hit distance while the ray hits, and
	/// become infinity on a miss.
	/// </summary>
	public static float DtR;
	public static float DmR;
	public static float Dc1R;
	public static float Do1R;
	public static float DeR;
	public static float Dt1R;
	public static float DrD;
	public static float DlD;
	public static float Di3D;
	public static float Da2D;	

	void Start () {
		v = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches keep x and y and give z = -1; for example, position (2, 3, 0) gives origin
		// (2, 3, -1).
		if(this.transform.position.z == -1){
			v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		}else{
			v = new Vector3(this.transform.position.x, this.transform.position.y, -1);
		}
		if(this.transform.name == "t"){
			RaycastHit hit;
			// The hit stays in its static field only while the ray hits something. On a miss, HtR
			// keeps the previous frame's value, or its default if it never hit, and DtR becomes
			// infinite.
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HtR = hit;
				DtR = hit.distance;
				// Draws only a one-unit segment along the ray, visible in the Scene view, not a
				// line reaching the hit point.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DtR = Mathf.Infinity;
			}
			// The transform is stored whether or not the ray hit anything.
			MtR = this.transform;
		}
		
		if(this.transform.name == "m"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HmR = hit;
				DmR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DmR = Mathf.Infinity;
			}
			MmR = this.transform;
		}
		
		if(this.transform.name == "c1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hc1R = hit;
				Dc1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dc1R = Mathf.Infinity;
			}
			Mc1R = this.transform;
		}
		
		if(this.transform.name == "o1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do1R = Mathf.Infinity;
			}
			Mo1R = this.transform;
		}
		
		if(this.transform.name == "e"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HeR = hit;
				DeR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DeR = Mathf.Infinity;
			}
			MeR = this.transform;
		}
		
		if(this.transform.name == "t1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dt1R = Mathf.Infinity;
			}
			Mt1R = this.transform;
		}
		
		// From here on, the rays point down instead of right, but otherwise follow the same
		// pattern.
		if(this.transform.name == "r"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HrD = hit;
				DrD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DrD = Mathf.Infinity;
			}
			MrD = this.transform;
		}
		
		if(this.transform.name == "l"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HlD = hit;
				DlD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DlD = Mathf.Infinity;
			}
			MlD = this.transform;
		}
		
		if(this.transform.name == "i3"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Hi3D = hit;
				Di3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di3D = Mathf.Infinity;
			}
			Mi3D = this.transform;
		}
		
		if(this.transform.name == "a2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ha2D = hit;
				Da2D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da2D = Mathf.Infinity;
			}
			Ma2D = this.transform;
		}																								
	}
}

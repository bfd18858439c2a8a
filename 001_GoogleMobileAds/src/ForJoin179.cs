/*
 * Each object with this component casts a ray every frame from its own x and y at z = -1,
 * rightward or downward depending on its object name. It writes the hit, the hit distance and its
 * own Transform into static fields that every instance shares. Objects named "a1" and "i2" cast
 * both ways, other listed names cast one way, and any other name writes nothing. Because the
 * fields are static, if several objects share a name, whichever updates last in a frame wins.
 */
using UnityEngine;

public class ForJoin179 : MonoBehaviour {

	/// <summary>
	/// Transform of the object that last ran the matching cast; suffix R marks the rightward ray
	/// and D the downward one.
	/// </summary>
	public static Transform MtR;
	public static Transform MbR;
	public static Transform Ma1R;
	public static Transform Mi2R;
	public static Transform MpD;
	public static Transform MoD;
	public static Transform MgD;
	public static Transform Ma1D;
	public static Transform MuD;
	public static Transform Mo1D;
	public static Transform Mi2D;
	public static Transform Mi3D;
	
	/// <summary>
	/// Ray origin, rebuilt at the top of every Update, so the value from Start is never used for a
	/// cast.
	/// </summary>
	Vector3 v;

	/// <summary>
	/// Hit fields keep their last values when a ray misses, so a stale hit can outlive the tile it
	/// named until another hit overwrites it; the distance becomes infinite.
	/// </summary>
	public static RaycastHit HtR;
	public static RaycastHit HbR;
	public static RaycastHit Ha1R;
	public static RaycastHit Hi2R;
	public static RaycastHit HpD;
	public static RaycastHit HoD;
	public static RaycastHit HgD;
	public static RaycastHit Ha1D;
	public static RaycastHit HuD;
	public static RaycastHit Ho1D;
	public static RaycastHit Hi2D;
	public static RaycastHit Hi3D;

	/// <summary>
	/// Set to Mathf.Infinity on a miss, so a check such as DtR &lt; 1 stays false until that ray
	/// hits something.
	/// </summary>
	public static float DtR;
	public static float DbR;
	public static float Da1R;
	public static float Di2R;
	public static float DpD;
	public static float DoD;
	public static float DgD;
	public static float Da1D;
	public static float DuD;
	public static float Do1D;
	public static float Di2D;
	public static float Di3D;
	
	void Start () {
		v = transform.position;
	}
	
	void Update () {
		// Both branches keep x and y and force z to -1, so a position of (3, 2, 0) casts from (3,
		// 2, -1).
		if(transform.position.z == -1){
			v = new Vector3(transform.position.x,transform.position.y, transform.position.z);
		}
		else{
			v = new Vector3(transform.position.x,transform.position.y, -1);
		}
		if(transform.name == "b"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HbR = hit;
				DbR = hit.distance;
				// Draws a segment only one unit long in the ray's direction, not the hit distance,
				// and only when the ray hits.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DbR = Mathf.Infinity;
			}
			// The Transform is recorded whether or not the ray hit.
			MbR = this.transform;
		}
		if(transform.name == "t"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DtR = Mathf.Infinity;
			}
			MtR = this.transform;
		}
		// "a1" also matches the downward block below, so it fills both the R and the D fields each
		// frame.
		if(transform.name == "a1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da1R = Mathf.Infinity;
			}
			Ma1R = this.transform;
		}
		if(transform.name == "i2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hi2R = hit;
				Di2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Di2R = Mathf.Infinity;
			}
			Mi2R = this.transform;
		}
		// From here on, each block casts with Vector3.down instead of Vector3.right.
		if(transform.name == "p"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HpD = hit;
				DpD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DpD = Mathf.Infinity;
			}
			MpD = this.transform;
		}
		if(transform.name == "o"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HoD = hit;
				DoD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DoD = Mathf.Infinity;
			}
			MoD = this.transform;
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
			MgD = this.transform;
		}
		if(transform.name == "a1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				Ha1D = hit;
				Da1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Da1D = Mathf.Infinity;
			}
			Ma1D = this.transform;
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
			Mo1D = this.transform;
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
			Mi2D = this.transform;
		}
		if(transform.name == "i3"){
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
		// The order of the blocks does not matter, because each name writes only its own fields.
		if(transform.name == "u"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.down, out hit)){
				HuD = hit;
				DuD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DuD = Mathf.Infinity;
			}
			MuD = this.transform;
		}
	}
}

/*
 * Each object carrying this component casts one ray per frame from its own position, moved to z =
 * -1, and publishes the result through static fields so other code can read it without a reference
 * to the object. The object's name picks which set of fields is written: seven names cast to the
 * right and three cast downward. For each matched name, the hit, its distance and the casting
 * transform are written together. Because the fields are static, two objects with the same name
 * overwrite each other, and the last one updated in a frame wins.
 */
using UnityEngine;

public class ForJoin174 : MonoBehaviour {

	/// <summary>
	/// Set each frame by the object whose name matches the field, whether its ray hits or not.
	/// </summary>
	public static Transform MeR;
	public static Transform MiR;
	public static Transform MaR;
	public static Transform Mr2R;
	public static Transform Mi2R;
	public static Transform Me2R;
	public static Transform Mo1R;
	public static Transform Mr1D;
	public static Transform Mi1D;
	public static Transform MoD;

	Vector3 v;
	/// <summary>
	/// RaycastHit is a struct, so these hold copies of the hit; before the first hit each one holds
	/// the default value.
	/// </summary>
	public static RaycastHit HeR;
	public static RaycastHit HiR;
	public static RaycastHit HaR;
	public static RaycastHit Hr2R;
	public static RaycastHit Hi2R;
	public static RaycastHit He2R;
	public static RaycastHit Ho1R;
	public static RaycastHit Hr1D;
	public static RaycastHit Hi1D;
	public static RaycastHit HoD;
	/// <summary>
	/// Distances stay 0 until the tile first casts, and become infinite on a miss; 0 also matches a
	/// ray that starts inside a collider.
	/// </summary>
	public static float DeR;
	public static float DiR;
	public static float DaR;
	public static float Dr2R;
	public static float Di2R;
	public static float De2R;
	public static float Do1R;
	public static float Dr1D;
	public static float Di1D;
	public static float DoD;

	// Use this for initialization
	void Start () {
		v = transform.position; 
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give (x, y, -1), so rays always start in the z = -1 plane; for a position
		// of (3, 2, 0) the origin is (3, 2, -1).
		if(transform.position.z == -1f){
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}else{
			v = new Vector3(transform.position.x, transform.position.y, -1f);
		}

		// Names are matched exactly, and an object whose name matches none of the ten casts
		// nothing.
		if(transform.name == "e"){
			RaycastHit hite;
			// On a miss the previous hit is kept, not cleared, and the distance becomes infinite.
			if(Physics.Raycast(v, Vector3.right, out hite)){
				HeR = hite;
				DeR = hite.distance;
				// Draws a one-unit line in the Scene view only, showing the direction, not where
				// the hit lies.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DeR = Mathf.Infinity;
			}
			MeR = transform;
		}
		if(transform.name == "i"){
			RaycastHit hiti;
			if(Physics.Raycast(v, Vector3.right, out hiti)){
				HiR = hiti;
				DiR = hiti.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DiR = Mathf.Infinity;
			}
			MiR = transform;

		}
		if(transform.name == "a"){
			RaycastHit hita;
			if(Physics.Raycast(v, Vector3.right, out hita)){
				HaR = hita;
				DaR = hita.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DaR = Mathf.Infinity;
			}
			MaR = transform;

		}
		if(transform.name == "r2"){
			RaycastHit hitr2;
			if(Physics.Raycast(v, Vector3.right, out hitr2)){
				Hr2R = hitr2;
				Dr2R = hitr2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dr2R = Mathf.Infinity;
			}
			Mr2R = transform;
		}
		if(transform.name == "i2"){
			RaycastHit hiti2;
			if(Physics.Raycast(v, Vector3.right, out hiti2)){
				Hi2R = hiti2;
				Di2R = hiti2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Di2R = Mathf.Infinity;
			}
			Mi2R = transform;
		}
		if(transform.name == "e2"){
			RaycastHit hite2;
			if(Physics.Raycast(v, Vector3.right, out hite2)){
				He2R = hite2;
				De2R = hite2.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		}
		if(transform.name == "o1"){
			RaycastHit hito1;
			if(Physics.Raycast(v, Vector3.right, out hito1)){
				Ho1R = hito1;
				Do1R = hito1.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		if(transform.name == "r1"){
			RaycastHit hitr1;
			// The names r1, i1 and o cast downward, and their fields end in D rather than R.
			if(Physics.Raycast(v, Vector3.down, out hitr1)){
				Hr1D = hitr1;
				Dr1D = hitr1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dr1D = Mathf.Infinity;
			}
			Mr1D = transform;
		}
		if(transform.name == "i1"){
			RaycastHit hiti1;
			if(Physics.Raycast(v, Vector3.down, out hiti1)){
				Hi1D = hiti1;
				Di1D = hiti1.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Di1D = Mathf.Infinity;
			}
			Mi1D = transform;
		}
		if(transform.name == "o"){
			RaycastHit hito;
			if(Physics.Raycast(v, Vector3.down, out hito)){
				HoD = hito;
				DoD = hito.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DoD = Mathf.Infinity;
			}
			MoD = transform;
		}
	}
}

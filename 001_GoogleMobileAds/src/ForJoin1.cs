/*
 * Each object with this script, chosen by its exact name, casts a ray every frame from its
 * position with z forced to -1, rightward for "n", "u", "a" and "k" and downward for "o1" and "y",
 * and publishes its transform, hit and distance in static fields for other scripts to read.
 * Because these fields are shared, two objects with the same name write the same slots and the
 * later Update in a frame wins.
 */
using UnityEngine;

public class ForJoin1 : MonoBehaviour {
	public static Transform MnR;
	public static Transform MuR;
	public static Transform MaR;
	public static Transform MkR;
	public static Transform Mo1D;
	public static Transform MyD;
	private Vector3 v;
	public static RaycastHit HnR;
	public static RaycastHit HuR;
	public static RaycastHit HaR;
	public static RaycastHit HkR;
	public static RaycastHit Ho1D;
	public static RaycastHit HyD;
	public static float DnR;
	public static float DuR;
	public static float DaR;
	public static float DkR;
	public static float Do1D;
	public static float DyD;
	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give a ray origin at z = -1; for example a position of (3, 2, 0) yields
		// (3, 2, -1), keeping every ray in one plane.
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y, -1f);
		}
		if (transform.name == "n") {
			RaycastHit hit;
			// When nothing is hit, HnR keeps the value from the last hit and DnR becomes infinite,
			// while MnR is set every frame.
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HnR=hit;
				DnR=hit.distance;
				
				// The drawn line is one unit long because the direction is a unit vector, so in
				// the Scene view it shows direction, not the hit distance.
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DnR=Mathf.Infinity;
			}
			MnR = transform;
		}
		
		if (transform.name == "u") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HuR=hit;
				DuR=hit.distance;
				
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DuR=Mathf.Infinity;
			}
			MuR = transform;
		}
		
		if (transform.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HaR=hit;
				DaR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DaR=Mathf.Infinity;
			}
			MaR = transform;
		}
		
		if (transform.name == "k") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)) {
				HkR=hit;
				DkR=hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			} else {
				DkR=Mathf.Infinity;
			}
			MkR = transform;
		}
		if (transform.name == "o1") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				Ho1D=hit;
				Do1D=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Do1D=Mathf.Infinity;
			}
			Mo1D = transform;
		}
		
		if (transform.name == "y") {
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)) {
				HyD=hit;
				DyD=hit.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				DyD=Mathf.Infinity;
			}
			MyD = transform;
		}
	}
}

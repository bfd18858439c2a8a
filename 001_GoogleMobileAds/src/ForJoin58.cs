/*
 * Each frame, every object carrying this script casts a ray from its own x and y, with z held at
 * -1, to the right, downward, or both, depending on its name. For each matched name it stores the
 * hit, the distance and its own transform in that name's static fields, where any instance or
 * other class can read them. Objects named "a" and "o" fill both a right and a down set; names not
 * listed cast nothing.
 */
using UnityEngine;

public class ForJoin58 : MonoBehaviour {

    /// <summary>
    /// Field names follow a pattern: M holds the transform, H the hit and D the distance, then the
    /// object name, then R for a ray cast right or D for a ray cast down.
    /// </summary>
    public static Transform MoR, MeR, MaR, MpR, Me1R, Mp2R, Mt1R, Mo2R, Mr3R, Mo3R; //ray go to right
    public static Transform MaD, Ma1D, Mt4D, MoD, MjD, MuD, Mi1D; // ray go to down
    /// <summary>
    /// Ray origin, rebuilt at the start of every Update before any cast uses it.
    /// </summary>
    Vector3 v;

	public static RaycastHit HoR, HeR, HaR, HpR, He1R, Hp2R, Ht1R, Ho2R, Hr3R, Ho3R;
	public static RaycastHit HaD, Ha1D, Ht4D, HoD,HjD,HuD,Hi1D;
	public static float DoR, DeR, DaR, DpR, De1R, Dp2R, Dt1R, Do2R, Dr3R, Do3R;
	public static float DaD, Da1D, Dt4D, DoD,DjD,DuD,Di1D;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}

	// Update is called once per frame
	void Update () {
			
		// Both branches give an origin in the z = -1 plane; for example, a position of (3, 2, 0)
		// casts from (3, 2, -1).
		if(transform.position.z == -1)
				v = new Vector3 (transform.position.x, transform.position.y, transform.position.z);
		   
		   else 
				v = new Vector3 (transform.position.x, transform.position.y, -1);
			   
				// These checks are separate ifs with no else, so one object can run more than one
				// block, as "a" and "o" do further down.
				if (transform.name == "o") {
					RaycastHit hit;
					// With no maximum distance given, the ray has unlimited length and uses the
					// default layer mask.
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			// On a miss, the hit keeps its last value and the distance becomes infinite, while the
			// transform is still stored below.
			HoR = hit;
						DoR=hit.distance;
						// The drawn line is one unit long and only shows in the Scene view, so it
						// marks the direction and not the distance to the hit.
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						// Infinity makes a miss compare as farther than any real hit for code that
						// reads these distances.
						DoR=Mathf.Infinity;
					}
			// Each name has a single static slot, so if several objects share a name, whichever
			// updates last in the frame overwrites the others.
			MoR = transform;        
			}
				if (transform.name == "e") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			HeR = hit;
						DeR=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						DeR=Mathf.Infinity;
					}
			MeR = transform;        
				}

				if (transform.name == "a") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			HaR = hit;
						DaR=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						DaR=Mathf.Infinity;
					}
			MaR = transform;        
				}

				if (transform.name == "p") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			HpR = hit;
						DpR=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						DpR=Mathf.Infinity;
					}
			MpR = transform;        
				}

				if (transform.name == "e1") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			He1R = hit;
						De1R=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						De1R=Mathf.Infinity;
					}
			Me1R = transform;        
				}

				if (transform.name == "p2") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			Hp2R = hit;
						Dp2R=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						Dp2R=Mathf.Infinity;
					}
			Mp2R = transform;        
				}

				if (transform.name == "t1") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			Ht1R = hit;
						Dt1R=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						Dt1R=Mathf.Infinity;
					}
			Mt1R = transform;        
				}
				if (transform.name == "o2") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			Ho2R = hit;
						Do2R=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						Do2R=Mathf.Infinity;
					}
			Mo2R = transform;        
				}
				
				if (transform.name == "r3") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			Hr3R = hit;
						Dr3R=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						Dr3R=Mathf.Infinity;
					}
			Mr3R = transform;        
				}
				
				if (transform.name == "o3") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.right, out hit)) {
			Ho3R = hit;
						Do3R=hit.distance;
						Debug.DrawRay (v, Vector3.right, Color.red);
					} else {
						Do3R=Mathf.Infinity;
					}
			Mo3R = transform;        
				}

				// "a" also filled the right-facing set above; this second block adds its downward
				// ray.
				if (transform.name == "a") {
					RaycastHit hit;
					// Vector3.down is in world space, so the ray points straight down whatever the
					// object's rotation.
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			HaD = hit;
						DaD=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						DaD=Mathf.Infinity;
					}
			MaD = transform;        
				}
				if (transform.name == "a1") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			Ha1D = hit;
						Da1D=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						Da1D=Mathf.Infinity;
					}
			Ma1D = transform;        
				}
				if (transform.name == "t4") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			Ht4D = hit;
						Dt4D=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						Dt4D=Mathf.Infinity;
					}
			Mt4D = transform;        
				}
				// As with "a", "o" fills both sets, so a miss in one direction leaves the other
				// direction's values untouched.
				if (transform.name == "o") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			HoD = hit;
						DoD=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						DoD=Mathf.Infinity;
					}
			MoD = transform;        
				}
					if (transform.name == "j") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			HjD = hit;
						DjD=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						DjD=Mathf.Infinity;
					}
			MjD = transform;        
				}
					if (transform.name == "u") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			HuD = hit;
						DuD=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						DuD=Mathf.Infinity;
					}
			MuD = transform;        
				}
					// The last name in the down set; any name not checked above leaves every
					// static field as it was.
					if (transform.name == "i1") {
					RaycastHit hit;
					if (Physics.Raycast (v, Vector3.down, out hit)) {
			Hi1D = hit;
						Di1D=hit.distance;
						Debug.DrawRay (v, Vector3.down, Color.red);
					} else {
						Di1D=Mathf.Infinity;
					}
			Mi1D = transform;        
				}

	}
}

/*
 * Each frame, casts a ray from this object's position with z forced to -1 and stores the
 * transform, hit and distance in static fields picked by the object's name. Names n, o, a1, a2 and
 * o2 cast right; l, v1, n1, r1 and a cast down. Any other name casts nothing. All instances share
 * these statics, so other scripts read them by name.
 */
using UnityEngine;

public class ForJoin96 : MonoBehaviour {
	/// <summary>
	/// Each field is set every frame by the object with that name, whether or not its ray hit.
	/// </summary>
	public static Transform Mo2R,Ma2R,Ma1R,MnR,MoR,MlD,Mv1D,Mn1D,Mr1D,MaD;
	private Vector3 v;

	/// <summary>
	/// Static, so the last writer wins and any other script can read them; a hit is only refreshed
	/// when the ray hits, so after a miss it keeps the previous frame's value, while its distance
	/// becomes infinite.
	/// </summary>
	public static RaycastHit Ho2R,Ha2R,Ha1R,HnR,HoR,HlD,Hv1D,Hn1D,Hr1D,HaD;

	/// <summary>
	/// Distance from the ray origin to the hit, or Mathf.Infinity after a miss, so any finite
	/// threshold test fails then.
	/// </summary>
	public static float Do2R,Da2R,Da1R,DnR,DoR,DlD,Dv1D,Dn1D,Dr1D,DaD;


	// Use this for initialization
	void Start () {

		// Update overwrites this before any ray is cast.
		v=transform.position;

	}
	
	// Update is called once per frame
	void Update () {

		// Both branches give the same origin: a position of (3, 4, 0) becomes (3, 4, -1), and (3,
		// 4, -1) stays as it is.
		if (transform.position.z == -1) {
			v=new Vector3(transform.position.x,transform.position.y,transform.position.z);
		} else {
			v=new Vector3(transform.position.x,transform.position.y,-1);
		}
		if (transform.name == "n") {

			RaycastHit h;
			// No maximum distance is given, so the ray is unbounded.
			if (Physics.Raycast (v,Vector3.right, out h)) {
				HnR = h;
				DnR=h.distance;
				// Draws a ray one unit long in the Scene view, and only on a hit.
				Debug.DrawRay(v,Vector3.right, Color.red);
			} else {
				DnR=Mathf.Infinity;
			}
			MnR=transform;
		}


		if (transform.name == "o") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.right, out h)) {
				HoR = h;
				DoR=h.distance;
				
				Debug.DrawRay(v,Vector3.right, Color.red);
			} else {
				DoR=Mathf.Infinity;
			}
			MoR=transform;
		}
		if (transform.name == "a1") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.right, out h)) {
				Ha1R = h;
				Da1R=h.distance;
				
				Debug.DrawRay(v,Vector3.right, Color.red);
			} else {
				Da1R=Mathf.Infinity;
			}
			Ma1R=transform;
		}
		if (transform.name == "a2") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.right, out h)) {
				Ha2R = h;
				Da2R=h.distance;
				
				Debug.DrawRay(v,Vector3.right, Color.red);
			} else {
				Da2R=Mathf.Infinity;
			}
			Ma2R=transform;
		}
		if (transform.name == "o2") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.right, out h)) {
				Ho2R = h;
				Do2R=h.distance;
				
				Debug.DrawRay(v,Vector3.right, Color.red);
			} else {
				Do2R=Mathf.Infinity;
			}
			Mo2R=transform;
		}

		// Downward casts start here.
		if (transform.name == "l") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.down, out h)) {
				HlD = h;
				DlD=h.distance;
				Debug.DrawRay(v,Vector3.down, Color.red);
			} else {
				DlD=Mathf.Infinity;
			}
			MlD=transform;
		}


		if (transform.name == "v1") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.down, out h)) {
				Hv1D = h;
				Dv1D=h.distance;
				
				Debug.DrawRay(v,Vector3.down, Color.red);
			} else {
				Dv1D=Mathf.Infinity;
			}
			Mv1D=transform;
		}
		if (transform.name == "n1") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.down, out h)) {
				Hn1D = h;
				Dn1D=h.distance;
				
				Debug.DrawRay(v,Vector3.down, Color.red);
			} else {
				Dn1D=Mathf.Infinity;
			}
			Mn1D=transform;
		}
		if (transform.name == "r1") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.down, out h)) {
				Hr1D = h;
				Dr1D=h.distance;
				
				Debug.DrawRay(v,Vector3.down, Color.red);
			} else {
				Dr1D=Mathf.Infinity;
			}
			Mr1D=transform;
		}
		if (transform.name == "a") {
			
			RaycastHit h;
			if (Physics.Raycast (v,Vector3.down, out h)) {
				HaD = h;
				DaD=h.distance;
				
				Debug.DrawRay(v,Vector3.down, Color.red);
			} else {
				DaD=Mathf.Infinity;
			}
			MaD=transform;
		}
	}
}

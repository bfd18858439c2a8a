/*
 * Each frame, objects with certain names cast a ray from their position, with z forced to -1, to
 * the right and/or downward. The hit, its distance and the caster's transform go into static
 * fields chosen by that name, so other code can read what lies beside a named object without a
 * reference to it. The right rays come from e1, a, c1, l2, c4, o, i2, e4 and i4, and the down rays
 * from e1, t, c3 and v. Objects with any other name cast nothing. Because the fields are static,
 * two live objects with the same name share one slot, and whichever updates later in a frame wins.
 */
using UnityEngine;

public class ForJoin196 : MonoBehaviour {
	
	//Transform
	public static Transform Me1R;
	public static Transform MaR;
	public static Transform Mc1R;
	public static Transform Ml2R;
	public static Transform Mc4R;
	public static Transform MoR;
	public static Transform Mi2R;
	public static Transform Me4R;
	public static Transform Mi4R;

	public static Transform Me1D;
	public static Transform MtD;
	public static Transform Mc3D;
	public static Transform MvD;

	/// <summary>
	/// This is the ray origin, and Update rebuilds it before each cast, so the value from Start is
	/// never used by a raycast.
	/// </summary>
	private Vector3 v;

	//RaycastHit
	public static RaycastHit He1R;
	public static RaycastHit HaR;
	public static RaycastHit Hc1R;
	public static RaycastHit Hl2R;
	public static RaycastHit Hc4R;
	public static RaycastHit HoR;
	public static RaycastHit Hi2R;
	public static RaycastHit He4R;
	public static RaycastHit Hi4R;

	public static RaycastHit He1D;
	public static RaycastHit HtD;
	public static RaycastHit Hc3D;
	public static RaycastHit HvD;



	//FLOAT
	public static float De1R;
	public static float DaR;
	public static float Dc1R;
	public static float Dl2R;
	public static float Dc4R;
	public static float DoR;
	public static float Di2R;
	public static float De4R;
	public static float Di4R;

	public static float De1D;
	public static float DtD;
	public static float Dc3D;
	public static float DvD;
	
	void Start(){
		v = transform.position;	}

	void Update()
	{
		// Both branches give (x, y, -1). For example, a position of (2, 3, 0) gives an origin of
		// (2, 3, -1).
		if (this.transform.position.z == -1) {
			v = new Vector3 (this.transform.position.x, this.transform.position.y, this.transform.position.z);		
		} else {
			v = new Vector3 (this.transform.position.x, this.transform.position.y, -1);		
		}
		// Both methods only read v, so their order does not change the results.
		RightDirection ();
		DownDirection ();
	}

	void RightDirection () {
	
		// The match is an exact, case-sensitive string comparison, so renaming an object silently
		// stops its slots from updating.
		if (this.name == "e1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				// On a miss, the previous hit is kept, not cleared, and the distance becomes
				// infinite, so a tile that moved away no longer reports its old neighbour.
				He1R = hit;
				De1R = hit.distance;
				// The direction has length one, so the debug line is one unit long rather than
				// reaching the hit point.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De1R = Mathf.Infinity;
			}
			// The transform is stored even on a miss, so readers must check the distance, not this
			// field, to know whether a neighbour exists.
			Me1R = this.transform;
		}
		if (this.name == "a") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HaR = hit;
				DaR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DaR = Mathf.Infinity;
			}
			MaR = this.transform;
		}
		if (this.name == "c1") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc1R = hit;
				Dc1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dc1R = Mathf.Infinity;
			}
			Mc1R = this.transform;
		}
		if (this.name == "l2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hl2R = hit;
				Dl2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dl2R = Mathf.Infinity;
			}
			Ml2R = this.transform;
		}
		if (this.name == "c4") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hc4R = hit;
				Dc4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Dc4R = Mathf.Infinity;
			}
			Mc4R = this.transform;
		}
		if (this.name == "o") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HoR = hit;
				DoR = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				DoR = Mathf.Infinity;
			}
			MoR = this.transform;
		}
		if (this.name == "i2") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi2R = hit;
				Di2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di2R = Mathf.Infinity;
			}
			Mi2R = this.transform;
		}
		if (this.name == "e4") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				He4R = hit;
				De4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				De4R = Mathf.Infinity;
			}
			Me4R = this.transform;
		}
		if (this.name == "i4") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi4R = hit;
				Di4R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Di4R = Mathf.Infinity;
			}
			Mi4R = this.transform;
		}

	}

	//DOWN Direction
	void DownDirection()
	{
		// e1 also casts right above, so it is the one name that fills both a right slot and a down
		// slot.
		if (this.name == "e1") {
			RaycastHit hit;
			// Vector3.down is world -y, whatever the object's rotation.
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				He1D = hit;
				De1D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				De1D = Mathf.Infinity;
			}
			Me1D = this.transform;
		}

		if (this.name == "t") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HtD = hit;
				DtD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DtD = Mathf.Infinity;
			}
			MtD = this.transform;
		}

		if (this.name == "c3") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				Hc3D = hit;
				Dc3D = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				Dc3D = Mathf.Infinity;
			}
			Mc3D = this.transform;
		}

		if (this.name == "v") {
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.down, out hit)) {
				HvD = hit;
				DvD = hit.distance;
				Debug.DrawRay (v, Vector3.down, Color.red);
			} else {
				DvD = Mathf.Infinity;
			}
			MvD = this.transform;
		}
	}
}

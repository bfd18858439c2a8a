/*
 * Each object carrying this component casts one ray per frame from its position and publishes the
 * result into static slots chosen by its exact name. Five names cast toward +x and five toward −y,
 * and each name fills its own hit, distance and transform fields. Other code can read these
 * statics to learn what lies right of or below each named object. A name matching none of the ten
 * casts nothing. Two objects sharing a name write the same slots, so whichever updates last in a
 * frame wins.
 */
using UnityEngine;

public class ForJoin117 : MonoBehaviour {
	/// <summary>
	/// Set to the casting object every frame, whether or not its ray hit.
	/// </summary>
	public static Transform MnR, Mi1R, Me1R, Mo1R, Ml3R, MlD, McD, Mi2D, Mn1D, Mo2D;
	Vector3 v;
	public static RaycastHit HnR,Hi1R,He1R,Ho1R,Hl3R,HlD,HcD,Hi2D,Hn1D,Ho2D;
	/// <summary>
	/// Mathf.Infinity marks a miss this frame; before any Update has run these read 0, which looks
	/// like contact.
	/// </summary>
	public static float DnR, Di1R, De1R, Do1R, Dl3R, DlD, DcD, Di2D, Dn1D, Do2D;

	// Use this for initialization
	void Start () {
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Both branches give (x, y, −1): an object at (3, 2, 0) casts from (3, 2, −1), so every
		// ray travels in the z = −1 plane.
		if (transform.position.z == -1f) {
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		} else
			v = new Vector3 (transform.position.x, transform.position.y, -1);


		if (transform.name == "n") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.right, out _Hit)) {
				// A miss leaves the previous hit in the slot and sets the distance to infinity.
				HnR = _Hit;
				DnR = _Hit.distance;
				// Draws only a unit-length segment in the Scene view, not the full hit distance.
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				DnR = Mathf.Infinity;
			}
			MnR = transform;
		}
		if (transform.name == "i1") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.right, out _Hit)) {
				Hi1R = _Hit;
				Di1R = _Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Di1R = Mathf.Infinity;
			}
			Mi1R = transform;
		}
		if (transform.name == "e1") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.right, out _Hit)) {
				He1R = _Hit;
				De1R = _Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				De1R = Mathf.Infinity;
			}
			Me1R = transform;
		}
		if (transform.name == "o1") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.right, out _Hit)) {
				Ho1R = _Hit;
				Do1R = _Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		
		if (transform.name == "l3") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.right, out _Hit)) {
				Hl3R = _Hit;
				Dl3R = _Hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			} else {
				Dl3R = Mathf.Infinity;
			}
			Ml3R = transform;
		}
		// The names are compared exactly, so "l" and "l3" never trigger each other's block; from
		// here on, rays point down.
		if (transform.name == "l") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.down, out _Hit)) {
				HlD = _Hit;
				DlD = _Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DlD = Mathf.Infinity;
			}
			MlD = transform;
		}
		if (transform.name == "c") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.down, out _Hit)) {
				HcD = _Hit;
				DcD = _Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				DcD = Mathf.Infinity;
			}
			McD = transform;
		}
		if (transform.name == "i2") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.down, out _Hit)) {
				Hi2D = _Hit;
				Di2D = _Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if (transform.name == "n1") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.down, out _Hit)) {
				Hn1D = _Hit;
				Dn1D = _Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}
		if (transform.name == "o2") {
			RaycastHit _Hit;
			if (Physics.Raycast(v, Vector3.down, out _Hit)) {
				Ho2D = _Hit;
				Do2D = _Hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			} else {
				Do2D = Mathf.Infinity;
			}
			Mo2D = transform;
		}
	}
}

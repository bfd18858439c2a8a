/*
 * Every object carrying this component casts one physics ray each frame from its position, with z
 * forced to -1. Objects named o, o1, a1, i1, t1 and f2 cast rightwards, and e1, i, h, n1, i2 and
 * f1 cast downwards. Each result goes into static fields that match the name, so other scripts can
 * read hits, distances and transforms without holding references. All instances share these
 * statics, so two objects with the same name overwrite each other, and the last Update to run
 * wins.
 */
using UnityEngine;

public class ForJoin3 : MonoBehaviour {
	
	/// <summary>
	/// One transform per name, set each frame by the object with that name whether or not its ray
	/// hit; it stays null until that object's first Update.
	/// </summary>
	public static Transform MoR, Mo1R, Ma1R, Mi1R, Mt1R, Mf2R, Me1D, MiD, MhD, Mn1D, Mi2D, Mf1D;
	/// <summary>
	/// Ray origin. Update recomputes it before every use, so the value set in Start is never read.
	/// </summary>
	Vector3 v;
	/// <summary>
	/// When a later ray misses, the hit returns to its default (unset) value and the distance
	/// becomes infinite, so a tile moved away no longer reads as joined.
	/// </summary>
	public static RaycastHit HoR, Ho1R, Ha1R, Hi1R, Ht1R, Hf2R, He1D, HiD, HhD, Hn1D, Hi2D, Hf1D;
	/// <summary>
	/// Hit distances. A miss sets Mathf.Infinity, and each stays 0 until its object first updates.
	/// </summary>
	public static float DoR, Do1R, Da1R, Di1R, Dt1R, Df2R, De1D, DiD, DhD, Dn1D, Di2D, Df1D;
	
	void Start() {
		v = transform.position;
	}
	
	void Update() {
		// Both branches give (x, y, -1); for example, a position of (2, 3, 0) casts from (2, 3,
		// -1).
		if (transform.position.z == -1){
			v = new Vector3(transform.position.x, transform.position.y, transform.position.z);
		}
		else {
			v = new Vector3(transform.position.x, transform.position.y, -1);
		}
		// Names are compared exactly and case-sensitively, and a name not listed here casts no
		// ray.
		if (transform.name == "o"){
			RaycastHit hit;
			// No maximum distance or layer mask is passed, so the first collider anywhere along
			// the ray counts.
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				HoR = hit;
				DoR = hit.distance;
				// Draws only a one-unit line in the Scene view, whatever the hit distance.
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				HoR = hit;
				DoR = Mathf.Infinity;
			}
			MoR = transform;
		}
		if (transform.name == "o1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ho1R = hit;
				Do1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ho1R = hit;
				Do1R = Mathf.Infinity;
			}
			Mo1R = transform;
		}
		if (transform.name == "a1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ha1R = hit;
				Da1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ha1R = hit;
				Da1R = Mathf.Infinity;
			}
			Ma1R = transform;
		}
		if (transform.name == "i1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hi1R = hit;
				Di1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Hi1R = hit;
				Di1R = Mathf.Infinity;
			}
			Mi1R = transform;
		}
		if (transform.name == "t1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Ht1R = hit;
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform;
		}
		if (transform.name == "f2"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right, out hit)) {
				Hf2R = hit;
				Df2R = hit.distance;
				Debug.DrawRay (v, Vector3.right, Color.red);
			} else {
				Hf2R = hit;
				Df2R = Mathf.Infinity;
			}
			Mf2R = transform;
		}
		
		// These blocks cast along -Vector3.up and fill the D-suffixed fields.
		if (transform.name == "e1"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				He1D = hit;
				De1D = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				He1D = hit;
				De1D = Mathf.Infinity;
			}
			Me1D = transform;
		}
		if (transform.name == "i"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				HiD = hit;
				DiD = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				HiD = hit;
				DiD = Mathf.Infinity;
			}
			MiD = transform;
		}
		if (transform.name == "h"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				HhD = hit;
				DhD = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				HhD = hit;
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}
		if (transform.name == "n1"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Hn1D = hit;
				Dn1D = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				Hn1D = hit;
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}
		if (transform.name == "i2"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Hi2D = hit;
				Di2D = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				Hi2D = hit;
				Di2D = Mathf.Infinity;
			}
			Mi2D = transform;
		}
		if (transform.name == "f1"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up, out hit)) {
				Hf1D = hit;
				Df1D = hit.distance;
				Debug.DrawRay (v, -Vector3.up, Color.red);
			} else {
				Hf1D = hit;
				Df1D = Mathf.Infinity;
			}
			Mf1D = transform;
		}
	}
}

/*
 * Each object carrying this script picks, by its GameObject name, one of ten static slots and
 * every frame casts a ray from its own position, pushed to z = -1, either right (three names) or
 * down (seven names). It then writes the hit, the distance and its own transform into that slot's
 * static fields, where any other script can read them. If two objects share a name, whichever
 * Update runs later in the frame wins.
 */
using UnityEngine;

public class ForJoin43 : MonoBehaviour {

	/// <summary>
	/// Fields ending in R are filled by the rightward casts, those ending in D by the downward
	/// ones. Until the matching object's first Update they stay null, default hits or 0.
	/// </summary>
	public static Transform MeR;
	public static Transform MoR;
	public static Transform Me2R;
	public static Transform MaD;
	public static Transform Mo1D;
	public static Transform Mt2D;
	public static Transform MnD;
	public static Transform Mm1D;
	public static Transform Me6D;
	public static Transform Ma2D;

	/// <summary>
	/// Ray origin, rebuilt at the start of every Update.
	/// </summary>
	private Vector3 v;

	public static RaycastHit HeR;
	public static RaycastHit HoR;
	public static RaycastHit He2R;
	public static RaycastHit HaD;
	public static RaycastHit Ho1D;
	public static RaycastHit Ht2D;
	public static RaycastHit HnD;
	public static RaycastHit Hm1D;
	public static RaycastHit He6D;
	public static RaycastHit Ha2D;

	public static float DeR;
	public static float DoR;
	public static float De2R;
	public static float DaD;
	public static float Do1D;
	public static float Dt2D;
	public static float DnD;
	public static float Dm1D;
	public static float De6D;
	public static float Da2D;

	void Start(){
		v = transform.position;
	}
	void Update(){
		// Both branches give the same result, an origin with z forced to -1; for example a
		// position of (2, 3, 0) becomes (2, 3, -1).
		if (transform.position.z == -1f) {
			v = new Vector3 (transform.position.x,transform.position.y,transform.position.z);
		}
		else {
			v = new Vector3 (transform.position.x,transform.position.y,-1f);
		}

		// These checks are independent, so an object whose name matches none of them casts no ray
		// and writes nothing.
		if (name == "e") {
			RaycastHit resE;
			// On a miss the hit static keeps the previous frame's value and the distance becomes
			// infinite, so a tile that moved away no longer reads as adjacent.
			if (Physics.Raycast (v, Vector3.right, out resE)) {
				HeR = resE;
				DeR = resE.distance;
				// The drawn line is one unit long and shows only in the Scene view, while the cast
				// itself has unlimited length.
				Debug.DrawRay (v, Vector3.right,Color.red);
			} else {
				DeR = Mathf.Infinity;
			}
			// The transform is published on every frame, hit or miss.
			MeR = transform;
		} 

		if (name == "o") {
			RaycastHit resO;
			if (Physics.Raycast (v, Vector3.right, out resO)) {
				HoR = resO;
				DoR = resO.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			} else {
				DoR = Mathf.Infinity;
			}
			MoR = transform;
		} 

		if (name == "e2") {
			RaycastHit resE2;
			if (Physics.Raycast (v, Vector3.right, out resE2)) {
				He2R = resE2;
				De2R = resE2.distance;
				Debug.DrawRay (v, Vector3.right,Color.red);
			} else {
				De2R = Mathf.Infinity;
			}
			Me2R = transform;
		} 

		if (name == "a") {
			RaycastHit resA;
			// The downward casts follow the same pattern as the rightward ones.
			if (Physics.Raycast(v, Vector3.down, out resA)){
				HaD = resA;
				DaD = resA.distance;
				Debug.DrawRay(v, Vector3.down,Color.red);
			}else{
				DaD = Mathf.Infinity;
			}
			MaD = transform;
		} 

		if (name == "o1") {
			RaycastHit resO1;
			if (Physics.Raycast(v, Vector3.down,out resO1)) {
				Ho1D = resO1;
				Do1D = resO1.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			} else {
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		} 

		if (name == "t2") {
			RaycastHit reDt2;
			if (Physics.Raycast (v, Vector3.down,out reDt2)) {
				Ht2D = reDt2;
				Dt2D = reDt2.distance;
				Debug.DrawRay (v,Vector3.down,Color.red);
			} else {
				Dt2D = Mathf.Infinity;
			}
			Mt2D = transform;
		} 

		if (name == "n") {
			RaycastHit resN;
			if (Physics.Raycast (v, Vector3.down,out resN)) {
				HnD = resN;
				DnD = resN.distance;
				Debug.DrawRay (v,Vector3.down,Color.red);
			} else {
				DnD = Mathf.Infinity;
			}
			MnD = transform;
		}

		if (name == "m1") {
			RaycastHit resM1;
			if (Physics.Raycast (v,Vector3.down,out resM1)) {
				Hm1D = resM1;
				Dm1D = resM1.distance;
				Debug.DrawRay (v,Vector3.down,Color.red);
			} else {
				Dm1D = Mathf.Infinity;
			}
			Mm1D = transform;
		}

		if (name == "e6") {
			RaycastHit resE6;
			if (Physics.Raycast (v,Vector3.down,out resE6)) {
				He6D = resE6;
				De6D = resE6.distance;
				Debug.DrawRay (v,Vector3.down,Color.red);
			} else {
				De6D = Mathf.Infinity;
			}
			Me6D = transform;
		}

		if (name == "a2") {
			RaycastHit resA2;
			if(Physics.Raycast (v,Vector3.down,out resA2)) {
				Ha2D = resA2;
				Da2D = resA2.distance;
				Debug.DrawRay (v,Vector3.down,Color.red);
			} else {
				Da2D = Mathf.Infinity;
			}
			Ma2D = transform;
		}
	}
}

/*
 * Each object carrying this component casts one ray per frame from its own position, pushed to z =
 * -1. Its name decides whether the ray goes right or down and which static slot takes the result.
 * The slot holds the last hit, the hit distance (infinity on a miss) and the object's transform.
 * Because the slots are static, any other code can read a named piece's nearest neighbour without
 * holding a reference to it. An object whose name matches no branch only updates its private
 * origin.
 */
using UnityEngine;

public class ForJoin176 : MonoBehaviour {
	/// <summary>
	/// Transforms of the right-casting pieces, set every frame by the branch whose name matches;
	/// they stay null until an object with that name has run Update once.
	/// </summary>
	public static Transform MtR;
	public static Transform MpR;
	public static Transform Mt1R;
	public static Transform Ms2R;
	public static Transform Mh2R;
	public static Transform Mi1R;
	public static Transform Mp3R;
	public static Transform Me4R;


	/// <summary>
	/// Transforms of the down-casting pieces; Mr2R sits here but is filled by the "r2" branch,
	/// which casts right.
	/// </summary>
	public static Transform MhD;
	public static Transform MdD;
	public static Transform Ms3D;
	public static Transform Me5D;
	public static Transform MuD;
	public static Transform Mo3D;
	public static Transform Mo1D;
	public static Transform Mr2R;



	/// <summary>
	/// Ray origin, rebuilt at the start of every Update, so the value set in Start is never used
	/// for a cast.
	/// </summary>
	private Vector3 v;

	/// <summary>
	/// Last successful hit for each slot; on a miss it is left unchanged, so check the matching
	/// distance before trusting it.
	/// </summary>
	public static RaycastHit HtR;
	public static RaycastHit HpR;
	public static RaycastHit Ht1R;
	public static RaycastHit Hs2R;
	public static RaycastHit Hh2R;
	public static RaycastHit Hi1R;
	public static RaycastHit Hp3R;
	public static RaycastHit He4R;

	public static RaycastHit HhD;
	public static RaycastHit HdD;
	public static RaycastHit Hs3D;
	public static RaycastHit He5D;
	public static RaycastHit HuD;
	public static RaycastHit Ho3D;
	public static RaycastHit Ho1D;
	public static RaycastHit Hr2R;

	/// <summary>
	/// Hit distance for each slot along the ray, or Mathf.Infinity when the ray hit nothing.
	/// </summary>
	public static float DtR;
	public static float DpR;
	public static float Dt1R;
	public static float Ds2R;
	public static float Dh2R;
	public static float Di1R;
	public static float Dp3R;
	public static float De4R;


	public static float DhD;
	public static float DdD;
	public static float Ds3D;
	public static float De5D;
	public static float DuD;
	public static float Do3D;
	public static float Do1D;
	public static float Dr2R;


	void Start () {
		v = transform.position;
	}

	void Update () {

		// Both branches give the same result, the position with z set to -1; for example (3, 2, 0)
		// becomes (3, 2, -1).
		if (transform.position.z == -1) {
			v = new Vector3 (transform.position.x, transform.position.y,transform.position.z);
		} else {
			v = new Vector3 (transform.position.x, transform.position.y,-1);}

		// Name checks are exact and case-sensitive, and each name selects one block. If two
		// objects share a name, the one updated later in the frame overwrites the shared slot.
		if(name=="t"){
			RaycastHit hit;
			// The hit keeps its last value when the ray misses and the distance becomes infinite,
			// so a piece that moved out of line no longer reports its old neighbour.
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HtR = hit;
				DtR = hit.distance;
				// The drawn line is one unit long and only shows in the Scene view; the cast
				// itself uses Raycast's default unlimited distance.
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DtR = Mathf.Infinity;
			}
			MtR = transform;
		}
		if(name=="p"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				HpR = hit;
				DpR = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				DpR = Mathf.Infinity;
			}
			MpR = transform;
		}
		if(name=="t1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Ht1R = hit;
				Dt1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dt1R = Mathf.Infinity;
			}
			Mt1R = transform;
		}
		if(name=="s2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hs2R = hit;
				Ds2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Ds2R = Mathf.Infinity;
			}
			Ms2R = transform;
		}
		if(name=="h2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hh2R = hit;
				Dh2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dh2R = Mathf.Infinity;
			}
			Mh2R = transform;
		}
		if(name=="i1"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hi1R = hit;
				Di1R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Di1R = Mathf.Infinity;
			}
			Mi1R = transform;
		}
		if(name=="p3"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hp3R = hit;
				Dp3R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dp3R = Mathf.Infinity;
			}
			Mp3R = transform;
		}
		if(name=="e4"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				He4R = hit;
				De4R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				De4R = Mathf.Infinity;
			}
			Me4R = transform;
		}
		// Despite its place among the down-facing fields, r2 casts right like the blocks above.
		if(name=="r2"){
			RaycastHit hit;
			if(Physics.Raycast(v, Vector3.right, out hit)){
				Hr2R = hit;
				Dr2R = hit.distance;
				Debug.DrawRay(v,Vector3.right,Color.red);
			}else{
				Dr2R = Mathf.Infinity;
			}
			Mr2R = transform;
		}


		// These blocks repeat the right-facing pattern using Vector3.down, filling the D slots.
		if(name=="h"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				HhD = hit2;
				DhD = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DhD = Mathf.Infinity;
			}
			MhD = transform;
		}
		if(name=="d"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				HdD = hit2;
				DdD = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DdD = Mathf.Infinity;
			}
			MdD = transform;
		}
		if(name=="s3"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				Hs3D = hit2;
				Ds3D = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Ds3D = Mathf.Infinity;
			}
			Ms3D = transform;
		}
		if(name=="e5"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				He5D = hit2;
				De5D = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				De5D = Mathf.Infinity;
			}
			Me5D = transform;
		}
		if(name=="o1"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				Ho1D = hit2;
				Do1D = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Do1D = Mathf.Infinity;
			}
			Mo1D = transform;
		}
		if(name=="u"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				HuD = hit2;
				DuD = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				DuD = Mathf.Infinity;
			}
			MuD = transform;
		}
		// This block writes the o3 slots; Ho1D, Do1D and Mo1D are written by the "o1" block above.
		if(name=="o3"){
			RaycastHit hit2;
			if(Physics.Raycast(v, Vector3.down, out hit2)){
				Ho3D = hit2;
				Do3D = hit2.distance;
				Debug.DrawRay(v,Vector3.down,Color.red);
			}else{
				Do3D = Mathf.Infinity;
			}
			Mo3D = transform;
		}




	}
}

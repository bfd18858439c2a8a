using UnityEngine;

/// <summary>
/// Each instance casts one ray per frame from its own position, picked by its GameObject name. It
/// then writes the hit, the distance and its own transform into static fields shared by all
/// instances, where other code can read them.
/// </summary>
public class ForJoin132 : MonoBehaviour {
	/// <summary>
	/// Transform of the object that last cast each ray. Suffix R marks a ray cast to the right and
	/// D a ray cast downward. Each field stays null until an object with that name has run Update.
	/// </summary>
	public static Transform MhR, MtR, Ml1R, Mr1R, Mn3R, Ma2R, Mo3D, Mr3D, Mn1D, MsD, MdD, Mu1D;
	private Vector3 v;
	/// <summary>
	/// A miss leaves the previous hit here, so read it only when the matching distance is finite.
	/// </summary>
	public static RaycastHit HhR, HtR, Hl1R, Hr1R, Hn3R, Ha2R, Ho3D, Hr3D, Hn1D, HsD, HdD, Hu1D;
	/// <summary>
	/// Distance to the hit, or Mathf.Infinity when the latest cast missed. Each is 0 until the
	/// first Update.
	/// </summary>
	public static float DhR, DtR, Dl1R, Dr1R, Dn3R, Da2R, Do3D, Dr3D, Dn1D, DsD, DdD, Du1D;

	// Use this for initialization
	void Start () {
		// Update overwrites v before it is used, so this value is never read.
		v = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// The ray origin always lands at z = -1. Example: position (3, 2, 0) gives origin (3, 2,
		// -1).
		if (transform.position.z == -1){
			v = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
		}else{
			v = new Vector3(this.transform.position.x, this.transform.position.y, -1);
		}

		// The name chooses which statics to write, and a name matching no block casts nothing. If
		// two objects share a name, the one updated last wins.
		if (gameObject.name == "h"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				HhR = hit;
				DhR = hit.distance;
				// Draws only a one-unit line in the Scene view and has no effect on the cast.
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DhR = Mathf.Infinity;
			}
			MhR = transform;
		}

		if (gameObject.name == "t"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				HtR = hit;
				DtR = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DtR = Mathf.Infinity;
			}
			MtR = transform;
		}

		if (gameObject.name == "l1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				Hl1R = hit;
				Dl1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dl1R = Mathf.Infinity;
			}
			Ml1R = transform;
		}

		if (gameObject.name == "r1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				Hr1R = hit;
				Dr1R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dr1R = Mathf.Infinity;
			}
			Mr1R = transform;
		}

		if (gameObject.name == "n3"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				Hn3R = hit;
				Dn3R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dn3R = Mathf.Infinity;
			}
			Mn3R = transform;
		}

		if (gameObject.name == "a2"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.right, out hit)){
				Ha2R = hit;
				Da2R = hit.distance;
				Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da2R = Mathf.Infinity;
			}
			Ma2R = transform;
		}

		if (gameObject.name == "o3"){
			RaycastHit hit;
			// This and the later blocks cast down instead of right and are otherwise the same.
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Ho3D = hit;
				Do3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Do3D = Mathf.Infinity;
			}
			Mo3D = transform;
		}

		if (gameObject.name == "r3"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hr3D = hit;
				Dr3D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dr3D = Mathf.Infinity;
			}
			Mr3D = transform;
		}

		if (gameObject.name == "u1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hu1D = hit;
				Du1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Du1D = Mathf.Infinity;
			}
			Mu1D = transform;
		}

		if (gameObject.name == "n1"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				Hn1D = hit;
				Dn1D = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				Dn1D = Mathf.Infinity;
			}
			Mn1D = transform;
		}

		if (gameObject.name == "s"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				HsD = hit;
				DsD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DsD = Mathf.Infinity;
			}
			MsD = transform;
		}

		if (gameObject.name == "d"){
			RaycastHit hit;
			if (Physics.Raycast(v, Vector3.down, out hit)){
				HdD = hit;
				DdD = hit.distance;
				Debug.DrawRay(v, Vector3.down, Color.red);
			}else{
				DdD = Mathf.Infinity;
			}
			// The transform is stored each frame whether or not the cast hit.
			MdD = transform;
		}
	}
}

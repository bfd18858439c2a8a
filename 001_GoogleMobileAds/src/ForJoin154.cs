/*
 * Each instance casts one ray per frame from its own position, and its GameObject name picks which
 * block runs: seven names cast to the right (+x) and seven cast downward. The result goes into
 * static fields that all instances share: the last hit, its distance (infinity on a miss) and the
 * transform that cast it, all readable by any code without a reference to the object. An object
 * whose name matches none of the fourteen casts nothing and updates no field. Fields are refreshed
 * in Update, so a reader sees this frame's or last frame's value depending on script execution
 * order.
 */
using UnityEngine;

public class ForJoin154 : MonoBehaviour {

	/// <summary>
	/// Suffix R marks a rightward caster and D a downward one; if several objects share a name,
	/// whichever runs Update last in a frame wins.
	/// </summary>
	public static Transform  MuR;
	public static Transform  MbR;
	public static Transform  Mo1R;
	public static Transform  Mr1R;
	public static Transform  Ms2R;
	public static Transform  Ma1R;
	public static Transform  Mi2R;
	public static Transform  MyD;
	public static Transform  MaD;
	public static Transform  MsD;
	public static Transform  MtD;
	public static Transform  My1D;
	public static Transform  Mt1D;
	public static Transform  Me3D;
	/// <summary>
	/// Ray origin: this object's x and y with z forced to -1.
	/// </summary>
	private Vector3 v;
	public static RaycastHit HuR;
	public static RaycastHit HbR;
	public static RaycastHit Ho1R;
	public static RaycastHit Hr1R;
	public static RaycastHit Hs2R;
	public static RaycastHit Ha1R;
	public static RaycastHit Hi2R;
	public static RaycastHit HyD;
	public static RaycastHit HaD;
	public static RaycastHit HsD;
	public static RaycastHit HtD;
	public static RaycastHit Hy1D;
	public static RaycastHit Ht1D;
	public static RaycastHit He3D;
	/// <summary>
	/// Mathf.Infinity after a miss makes any check such as D &lt; 1 false rather than reading an
	/// old distance.
	/// </summary>
	public static  float DuR;
	public static float DbR;
	public static float Do1R;
	public static float Dr1R;
	public static float Ds2R;
	public static float Da1R;
	public static float Di2R;
	public static float DyD;
	public static float DaD;
	public static float DsD;
	public static float DtD;
	public static float Dy1D;
	public static float Dt1D;
	public static float De3D;

	void Start () {
	// Overwritten at the top of every Update before any ray uses it.
	v= transform.position;
	}

	void Update () {
	// Both branches give the same origin; e.g. position (2, 3, 0) becomes (2, 3, -1), so every
	// cast runs in the z = -1 plane whatever the object's depth.
	if(transform.position.z==-1){v = new Vector3(transform.position.x, transform.position.y, transform.position.z);}
	else{v = new Vector3(transform.position.x, transform.position.y, -1f);}


			if(transform.name =="u"){
			RaycastHit hit;
			// The hit is written only when the ray hits something; on a miss it keeps the value
			// from the last hit and the distance becomes infinite, so no stale result remains after
			// a tile is moved away.
			if (Physics.Raycast (v, Vector3.right,out hit)){HuR = hit; DuR= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DuR= Mathf.Infinity;
			}
			// The transform is stored on a miss too, so it shows which object last cast, not that
			// it hit.
			MuR=transform;
			}


			if(transform.name =="b"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)){HbR = hit; DbR= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				DbR= Mathf.Infinity;
			}
			MbR=transform;
			}


			if(transform.name =="o1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)){Ho1R = hit; Do1R= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Do1R= Mathf.Infinity;
			}
			Mo1R=transform;
			}


			if(transform.name =="r1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)){Hr1R = hit; Dr1R= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Dr1R= Mathf.Infinity;
			}
			Mr1R=transform;
			}


			if(transform.name =="s2"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)){Hs2R = hit; Ds2R= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Ds2R= Mathf.Infinity;
			}
			Ms2R=transform;
			}


			if(transform.name =="a1"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)){Ha1R = hit; Da1R= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Da1R= Mathf.Infinity;
			}
			Ma1R=transform;
			}


			if(transform.name =="i2"){
			RaycastHit hit;
			if (Physics.Raycast (v, Vector3.right,out hit)){Hi2R = hit; Di2R= hit.distance; Debug.DrawRay(v, Vector3.right, Color.red);
			}else{
				Di2R= Mathf.Infinity;
			}
			Mi2R=transform;
			}



	        // -Vector3.up is (0, -1, 0); downward blocks follow the same hit, distance and
	        // transform pattern as the rightward ones.
	        if(transform.name  =="y"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){HyD = hit; DyD=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				DyD=Mathf.Infinity;
			}
			MyD=transform;
			}


			if(transform.name  =="a"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){HaD = hit; DaD=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				DaD=Mathf.Infinity;
			}
			MaD=transform;
			}


			if(transform.name  =="s"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){HsD = hit; DsD=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				DsD=Mathf.Infinity;
			}
			MsD=transform;
			}


			if(transform.name  =="t"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){HtD = hit; DtD=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				DtD=Mathf.Infinity;
			}
			MtD=transform;
			}


			if(transform.name  =="y1"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){Hy1D = hit; Dy1D=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				Dy1D=Mathf.Infinity;
			}
			My1D=transform;
			}


			if(transform.name  =="t1"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){Ht1D = hit; Dt1D=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				Dt1D=Mathf.Infinity;
			}
			Mt1D=transform;
			}


			if(transform.name  =="e3"){
			RaycastHit hit;
			if (Physics.Raycast (v, -Vector3.up,out hit)){He3D = hit; De3D=hit.distance; Debug.DrawRay(v, -Vector3.up, Color.red);
			}else{
				De3D=Mathf.Infinity;
			}
			// The fourteen name checks are independent ifs, so exactly one block runs for any
			// matching name.
			Me3D=transform;
			}

	}
}
